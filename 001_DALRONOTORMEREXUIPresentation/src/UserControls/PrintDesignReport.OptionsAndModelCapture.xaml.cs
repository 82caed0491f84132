/*
 * Drives the report options panel and, when a report is generated, captures a picture of the
 * active design model for the PDF. The radio-button and checkbox handlers decide which report
 * sections are checked and whether the user may change them. The FEA checkbox handlers write a
 * flag on the shared rectangular slab business object. The Generate button swaps the options panel
 * for a processing panel, and GenerateReports then branches on
 * Globals.Default.SelectedDesignPreset: it renders the matching layout's Design viewport to a
 * bitmap, stores the bytes on that preset's singleton business object, and calls the preset's PDF
 * method. The 3D capture methods change the viewport's camera, background and icons for the
 * snapshot, then put them back.
 */
using DevExpress.XtraPrinting.Native;
using DevExpress.XtraRichEdit.Layout;
using DevExpress.XtraRichEdit.Layout.Export;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.Modeling;
using System;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Mail;
using System.Net.Mime;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Brushes = System.Windows.Media.Brushes;
using FontFamily = System.Windows.Media.FontFamily;
using Point = System.Windows.Point;
using Size = System.Drawing.Size;
namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    /// <summary>
    /// Interaction logic for PrintDesignReport.xaml
    /// </summary>
    public partial class PrintDesignReport : UserControl
    {
        /// <summary>
        /// Short summary fixes the selection: project data and geometry are forced on, the
        /// detailed, approval, literature, instruction card and FEA sections are forced off, and
        /// the section boxes are disabled so the user cannot alter that choice.
        /// </summary>
        private void ShortSummaryRadio_Checked(object sender, RoutedEventArgs e)
        {
            FullSummaryRadio.IsChecked = false;
            CustomSummaryRadio.IsChecked = false;
            ChkProjectdataandSummary.IsChecked = true;
            ChkGeometryandLoadinformation.IsChecked = true;
            ChkDetailedResults.IsChecked = false;
            ChkApprovalReport.IsChecked = false;
            ChkTechnicalLiterature.IsChecked = false;
            ChkInstructionCard.IsChecked = false;
            ChkDetailedResults.IsChecked = false;
            ChkFEAAnalysis.IsChecked = false;
            // Disabling comes after the IsChecked assignments, so the forced values stay as set
            // and the user cannot toggle them while short summary is active.
            ChkProjectdataandSummary.IsEnabled = false;
            ChkGeometryandLoadinformation.IsEnabled = false;
            ChkDetailedResults.IsEnabled = false;
            // Generate is enabled here because a short summary always has at least the two forced
            // sections selected.
            btnGenerate.IsEnabled = true;
            ChkDetailedResults.IsEnabled = false;
            ChkFEAAnalysis.IsEnabled = false;
        }
        /// <summary>
        /// Leaving short summary re-checks all four section boxes and keeps them disabled. This
        /// undoes the sections that the short mode switched off.
        /// </summary>
        private void ShortSummaryRadio_Unchecked(object sender, RoutedEventArgs e)
        {
            ChkProjectdataandSummary.IsChecked = true;
            ChkGeometryandLoadinformation.IsChecked = true;
            ChkDetailedResults.IsChecked = true;
            ChkFEAAnalysis.IsChecked = true;
            ChkProjectdataandSummary.IsEnabled = false;
            ChkGeometryandLoadinformation.IsEnabled = false;
            ChkDetailedResults.IsEnabled = false;
            ChkFEAAnalysis.IsEnabled = false;
        }
        /// <summary>
        /// Custom summary starts with all four sections checked but enabled, so each one can then
        /// be cleared by the user. Only FullSummaryRadio is cleared explicitly here.
        /// </summary>
        private void CustomSummaryRadio_Checked(object sender, RoutedEventArgs e)
        {
            FullSummaryRadio.IsChecked = false;
            ChkProjectdataandSummary.IsChecked = true;
            ChkGeometryandLoadinformation.IsChecked = true;
            ChkDetailedResults.IsChecked = true;
            ChkFEAAnalysis.IsChecked = true;
            ChkProjectdataandSummary.IsEnabled = true;
            ChkGeometryandLoadinformation.IsEnabled = true;
            ChkDetailedResults.IsEnabled = true;
            ChkFEAAnalysis.IsEnabled = true;
        }
        /// <summary>
        /// Leaving custom summary puts the four section boxes back into the same checked and locked
        /// state that ShortSummaryRadio_Unchecked produces.
        /// </summary>
        private void CustomSummaryRadio_Unchecked(object sender, RoutedEventArgs e)
        {
            ChkProjectdataandSummary.IsChecked = true;
            ChkGeometryandLoadinformation.IsChecked = true;
            ChkDetailedResults.IsChecked = true;
            ChkFEAAnalysis.IsChecked = true;
            ChkProjectdataandSummary.IsEnabled = false;
            ChkGeometryandLoadinformation.IsEnabled = false;
            ChkDetailedResults.IsEnabled = false;
            ChkFEAAnalysis.IsEnabled = false;
        }
        /// <summary>
        /// Only rectangular slab and top-of-deck presets use the FEA flag. The setting must be the
        /// exact string "true", so a missing key (null) or "True" leaves the flag unchanged.
        /// Checking the box stores false in PrintDesignFEA.
        /// </summary>
        private void ChkFEAAnalysis_Checked(object sender, RoutedEventArgs e)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP_RectSlab || Globals.Default.SelectedDesignPreset == DesignPresets.CBP_TopOfDeckMember)
            {
                if (ConfigurationManager.AppSettings["FEAEnabled"] == "true")
                {
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.PrintDesignFEA = false;
                }
            }
        }
        /// <summary>
        /// Mirror of the checked handler: under the same preset and setting conditions, unchecking
        /// the box stores true in PrintDesignFEA.
        /// </summary>
        private void ChkFEAAnalysis_Unchecked(object sender, RoutedEventArgs e)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP_RectSlab || Globals.Default.SelectedDesignPreset == DesignPresets.CBP_TopOfDeckMember)
            {
                if (ConfigurationManager.AppSettings["FEAEnabled"] == "true")
                {
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.PrintDesignFEA = true;
                }
            }
        }
        /// <summary>
        /// Runs the whole generation synchronously on the UI thread. The panel swap is made before
        /// GenerateReports is called, and the radio is reset to full summary afterwards so the
        /// options start from the full selection next time.
        /// </summary>
        private void btnGenerate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                logger.LogEvent("Generate button clicked — generating report.");
                // Visibility.Hidden keeps the options panel's layout space reserved while the
                // processing panel is shown in its place.
                PrintDesignPanelBorder.Visibility = Visibility.Hidden;
                PrintDesignPanel.Visibility = Visibility.Hidden;
                ProcessingPanelBorder.Visibility = Visibility.Visible;
                ProcessingPanel.Visibility = Visibility.Visible;
                GenerateReports();
                // Setting FullSummaryRadio raises its Checked event. Any radio that is cleared as
                // a result also runs its Unchecked handler above.
                FullSummaryRadio.IsChecked = true;
            }
            catch (Exception ex)
            {
                logger.ErrorAsync("Error while design report generation click", ex);
            }
        }
        /// <summary>
        /// Dispatches on the selected preset. In each branch the image capture runs before the PDF
        /// method, so the image bytes are already on the business object when the PDF is built. A
        /// preset that matches no branch does nothing. Any exception is logged and swallowed, so
        /// the caller carries on.
        /// </summary>
        private void GenerateReports()
        {
            try
            {
                // The five PIR presets share GetVisualModel. Its switch picks which business
                // object receives the image.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.PIR_LapSplice)
                {
                    GetVisualModel();
                    GeneratePDFforLapSplice();
                }
                else if (Globals.Default.SelectedDesignPreset == DesignPresets.PIR_ShearDowels)
                {
                    GetVisualModel();
                    GeneratePDFforShearDowels();
                }
                else if (Globals.Default.SelectedDesignPreset == DesignPresets.PIR_SpecialMomentFrame)
                {
                    GetVisualModel();
                    GeneratePDFforSpecialMomentFrame();
                }
                else if (Globals.Default.SelectedDesignPreset == DesignPresets.PIR_SpecialStructuralWall)
                {
                    GetVisualModel();
                    GeneratePDFforSpecialStructuralWall();
                }
                else if (Globals.Default.SelectedDesignPreset == DesignPresets.PIR_StarterBar)
                {
                    GetVisualModel();
                    GeneratePDFforStarterBars();
                }
                else if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP_RectSlab)
                {
                    // The plain model image is always captured. The FEA heat-map image is added
                    // only when FEA is enabled in config and the slab object reports a valid FEA
                    // status.
                    Get3DModel();
                    if (ConfigurationManager.AppSettings["FEAEnabled"] == "true" && DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.IsFEAStatusValid)
                    {
                        GetFEA3DModel();
                    }
                    GeneratePDFforRectangularSlab();
                }
                else if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP_SoffitOfDeckMember)
                {
                    // Soffit-of-deck builds its warnings and remarks from its own business object
                    // after the model capture and before the PDF is generated.
                    GetDeck3DModel();
                    WarningsandRemarksforReport.WarningsandRemarksforSODM(DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject);
                    GeneratePDFforSoffitOfDeckMember();
                }
                else if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP_TopOfDeckMember)
                {
                    // Top-of-deck reuses the rectangular slab capture and business object,
                    // including the optional FEA image, and then builds CBP warnings from that
                    // same object.
                    Get3DModel();
                    if (ConfigurationManager.AppSettings["FEAEnabled"] == "true" && DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.IsFEAStatusValid)
                    {
                        GetFEA3DModel();
                    }
                    WarningsandRemarksforReport.WarningsandRemarksforCBP(DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject);
                    GeneratePDFforTopOfDeckMember();
                }
                else if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    // Base-mounted equipment captures through GetBMEModel and builds its warnings
                    // from the base-mounted business object before generating the PDF.
                    GetBMEModel();
                    WarningsandRemarksforReport.WarningsandRemarksforBME(DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject);
                    GeneratePDFforBaseMounted();
                }
                else if (Globals.Default.SelectedDesignPreset == DesignPresets.Mas_CMUWallSlab)
                {
                    GetMasonry3DModel();
                    GeneratePDFforCMUWallSlab();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorAsync("Error while generating printDesign reports", ex);
            }
        }
        /// <summary>
        /// Builds a "MM/dd/yyyy HH:mm:ss zzz" string one field at a time. The slashes, colons and
        /// spaces come from the composite format string, so they do not follow the culture's
        /// separators. The zzz field is the UTC offset as sign, hours and minutes.
        /// </summary>
        public string ConvertData(DateTime datetimeInfo)
        {
            var datetimeInfo2 = datetimeInfo;
            // Each ToString call takes a two- or three-letter custom specifier, giving zero-padded
            // month, day, 24-hour hour, minute and second, plus a four-digit year.
            var datetimeInfo2ToString = String.Format("{0}/{1}/{2} {3}:{4}:{5} {6}", datetimeInfo2.ToString("MM"), datetimeInfo2.ToString("dd"), datetimeInfo2.ToString("yyyy"), datetimeInfo2.ToString("HH"), datetimeInfo2.ToString("mm"), datetimeInfo2.ToString("ss"), datetimeInfo2.ToString("zzz"));
            return datetimeInfo2ToString;
        }
        /// <summary>
        /// Has the RunWorkerCompleted handler signature but an empty body, so attaching it causes
        /// no action.
        /// </summary>
        public void Trigger(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
        }
        /// <summary>
        /// Snapshots the PIR layout at a fixed 800 by 800 size as PNG. Unlike the 3D captures
        /// below, it does not change the camera, background or icons first.
        /// </summary>
        public void GetVisualModel()
        {
            try
            {
                var window = PIR_Layout.Instance;
                // Expects the layout's Content to be a Grid whose second child is the Design
                // control. Any other structure makes a cast throw; the catch logs it and no image
                // is stored.
                var activeWorkspaceGrid = (Design)((System.Windows.Controls.Grid)PIR_Layout.Instance.Content).Children[1];
                var renderedImage = activeWorkspaceGrid.RenderToBitmap(new System.Drawing.Size(800, 800));

                if (renderedImage != null)
                {
                    byte[] ImageByteArray = null;
                    using (MemoryStream ms = new MemoryStream())
                    {
                        renderedImage.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                        ImageByteArray = ms.ToArray();
                        // ToArray has already copied the bytes, so clearing the stream does not
                        // affect ImageByteArray.
                        ms.SetLength(0);
                    }

                    if (ImageByteArray != null)
                    {
                        // Only the five PIR presets have a case. For any other preset the encoded
                        // bytes are dropped.
                        switch (Globals.Default.SelectedDesignPreset)
                        {
                            case DesignPresets.PIR_LapSplice:
                                DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.VisualImage = ImageByteArray;
                                break;
                            case DesignPresets.PIR_ShearDowels:
                                DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.VisualImage = ImageByteArray;
                                break;
                            case DesignPresets.PIR_SpecialMomentFrame:
                                DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.VisualImage = ImageByteArray;
                                break;
                            case DesignPresets.PIR_SpecialStructuralWall:
                                DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.VisualImage = ImageByteArray;
                                break;
                            case DesignPresets.PIR_StarterBar:
                                DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.VisualImage = ImageByteArray;
                                break;
                        }
                    }
                }
            }
            catch (Exception errExp)
            {
                logger.ErrorAsync("Error in PrintDesignReport - GetVisualModel() in reports ", errExp);
            }
        }
        /// <summary>
        /// Produces an isometric, orthographic snapshot of the CBP model. It saves the background
        /// top color and a clone of the camera, applies the print view, renders at the control's
        /// current size, stores BMP bytes on the rectangular slab object, then restores the camera
        /// and color.
        /// </summary>
        public void Get3DModel()
        {
            try
            {
                var window = CBP_Layout.Instance;
                var design = (Design)((System.Windows.Controls.Grid)window.Content).Children[1];
                var prevTopColor = design.ActiveViewport.Background.TopColor;
                design.ActiveViewport.Background.TopColor = Brushes.White;
                design.ActiveViewport.CoordinateSystemIcon.Visible = false;
                // A clone is needed because SetView, RotateUp and ZoomFit change the live camera
                // in place; keeping only the reference would lose the user's view.
                var bckPrvCamera = (Camera)design.ActiveViewport.Camera.Clone();
                design.SetView(viewType.Isometric, true);
                // The isometric view is tilted up by 10, and ZoomFit then fits all entities using
                // a margin argument of 10.
                design.RotateUp(10);
                design.ZoomFit(design.Entities, false, 10);
                // Orthographic mode is set on the live camera. Assigning the saved clone back
                // afterwards also restores the user's projection mode.
                design.ActiveViewport.Camera.ProjectionMode = projectionType.Orthographic;
                design.Invalidate();
                // ActualWidth and ActualHeight are truncated to int, so the image matches the
                // on-screen pixel size of the control.
                var renderedImage = design.RenderToBitmap(new System.Drawing.Size((int)design.ActualWidth, (int)design.ActualHeight));
                design.Invalidate();
                if (renderedImage != null)
                {
                    byte[] ImageByteArray = null;
                    using (MemoryStream ms = new MemoryStream())
                    {
                        renderedImage.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                        ImageByteArray = ms.ToArray();
                        ms.SetLength(0);
                    }
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.VisualImage = ImageByteArray;

                }
                // The coordinate icon is made visible regardless of its state before the capture.
                design.ActiveViewport.Camera = bckPrvCamera;
                design.ActiveViewport.Background.TopColor = prevTopColor;
                design.ActiveViewport.CoordinateSystemIcon.Visible = true;
                design.Invalidate();
            }
            catch (Exception errExp)
            {
                logger.ErrorAsync("Error in PrintDesignReport - Get3DModel() in reports ", errExp);
            }
        }

        /// <summary>
        /// Same capture sequence as Get3DModel, but for the CMU wall layout. It uses a front view
        /// with a larger ZoomFit margin of 40, and stores the BMP bytes on the masonry business
        /// object.
        /// </summary>
        public void GetMasonry3DModel()
        {
            try
            {
                var window = CMUWall_Layout.Instance;
                var design = (Design)((System.Windows.Controls.Grid)window.Content).Children[1];
                var prevTopColor = design.ActiveViewport.Background.TopColor;
                design.ActiveViewport.Background.TopColor = Brushes.White;
                design.ActiveViewport.CoordinateSystemIcon.Visible = false;
                var bckPrvCamera = (Camera)design.ActiveViewport.Camera.Clone();
                design.SetView(viewType.Front);
                design.RotateUp(10);
                design.ZoomFit(design.Entities, false, 40);
                design.ActiveViewport.Camera.ProjectionMode = projectionType.Orthographic;
                design.Invalidate();
                var renderedImage = design.RenderToBitmap(new System.Drawing.Size((int)design.ActualWidth, (int)design.ActualHeight));
                design.Invalidate();
                if (renderedImage != null)
                {
                    MemoryStream ms = new MemoryStream();
                    renderedImage.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                    byte[] ImageByteArray = ms.ToArray();
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.VisualImage = ImageByteArray;
                }
                design.ActiveViewport.Camera = bckPrvCamera;
                design.ActiveViewport.Background.TopColor = prevTopColor;
                design.ActiveViewport.CoordinateSystemIcon.Visible = true;
                design.Invalidate();
            }
            catch (Exception errExp)
            {
                logger.ErrorAsync("Error in PrintDesignReport - GetMasonry3DModel() in reports ", errExp);
            }
        }
        /// <summary>
        /// Captures the FEA heat-map viewport for the report. It hides the grid, uses a white
        /// background, a top view and perspective projection, and enlarges the first legend.
        /// Shading and label visibility follow the Globals FEA toggles. After rendering into
        /// VisualFEAImage it restores the camera, color and legend layout, then closes the plate
        /// stress window.
        /// </summary>
        public void GetFEA3DModel()
        {
            try
            {
                var currentHeatMapWindow = HeatMapContent;
                var prinWindow = Application.Current.Windows[0];
                // The dynamic access resolves Content.Content at runtime. The result must be a
                // Grid whose second child is the Design, otherwise the casts throw and the catch
                // logs the error.
                var window = (System.Windows.Controls.Grid)(currentHeatMapWindow as dynamic).Content.Content;
                var design = (Design)((System.Windows.Controls.Grid)window).Children[1];
                // The viewport grid is hidden for the snapshot, and nothing later in this method
                // shows it again.
                design.ActiveViewport.Grid.Visible = false;
                var prevTopColor = design.ActiveViewport.Background.TopColor;
                design.ActiveViewport.Background.TopColor = Brushes.White;
                var prevCamera = (Camera)design.ActiveViewport.Camera.Clone();
                design.SetView(viewType.Top, false, false);
                design.Invalidate();

                design.ActiveViewport.CoordinateSystemIcon.Visible = false;
                design.ActiveViewport.Camera.ProjectionMode = projectionType.Perspective;

                // Only the first legend in the viewport is restyled. Its item size is saved so it
                // can be restored after the capture.
                var legend = (design.ActiveViewport.Legends.ToList()).FirstOrDefault();
                var myFontWeight = legend.FontWeight;
                // Larger fonts and item size keep the legend readable in the printed image. After
                // the render, the font sizes are reset to 11 and the position to (8,42), not to
                // values read beforehand.
                legend.Position = new System.Drawing.Point(5,10);
                var legendItemSize = legend.ItemSize;
                legend.ItemSize = new System.Drawing.Size(12, 25);
                legend.TitleFontSize = 20;
                legend.FontSize = 18;
                legend.FontFamily = new System.Windows.Media.FontFamily("Tahoma");
                // The mesh-outline option picks Shaded mode, otherwise Rendered. Refresh redraws
                // right away so the render below uses the chosen mode.
                if (Globals.Default.IsFEAMeshOutlinesChecked)
                {
                    design.ActiveViewport.DisplayMode = displayType.Shaded;
                    design.Refresh();
                }
                else
                {
                    design.ActiveViewport.DisplayMode = displayType.Rendered;
                    design.Refresh();
                }

                // Every label whose Uid is "anchorNumber" is shown or hidden to match the toggle.
                // Both branches skip the loop when the label collection is null or empty.
                if (Globals.Default.IsFEAAnchorNumberingChecked && design.ActiveViewport.Labels != null && design.ActiveViewport.Labels.Count() > 0)
                {
                    foreach (var label in design.ActiveViewport.Labels)
                    {
                        if (label.Uid == "anchorNumber")
                        {
                            label.Visible = true;
                        }
                    }
                }
                else
                {
                    if (!Globals.Default.IsFEAAnchorNumberingChecked && design.ActiveViewport.Labels != null && design.ActiveViewport.Labels.Count() > 0)
                    {
                        foreach (var label in design.ActiveViewport.Labels)
                        {
                            if (label.Uid == "anchorNumber")
                            {
                                label.Visible = false;
                            }
                        }
                    }
                }
                // Only the first label with Uid "maxStressPoint" is toggled. Its visibility
                // follows the max-stress indicator option.
                if (Globals.Default.IsFEAMaxStressIndicatorChecked && design.ActiveViewport.Labels != null && design.ActiveViewport.Labels.Count() > 0)
                {
                    var label = design.ActiveViewport.Labels.FirstOrDefault(l => l.Uid == "maxStressPoint");
                    label.Visible = true;
                }
                else
                {
                    if (!Globals.Default.IsFEAMaxStressIndicatorChecked && design.ActiveViewport.Labels != null && design.ActiveViewport.Labels.Count() > 0)
                    {
                        var label = design.ActiveViewport.Labels.FirstOrDefault(l => l.Uid == "maxStressPoint");
                        label.Visible = false;
                    }
                }
                // Rendering happens after all the display changes above, so the captured image
                // reflects them.
                var renderedImage = design.RenderToBitmap(new System.Drawing.Size((int)design.ActualWidth, (int)design.ActualHeight));
                design.Invalidate();
                if (renderedImage != null)
                {
                    byte[] ImageByteArray = null;
                    using (MemoryStream ms = new MemoryStream())
                    {
                        renderedImage.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                        ImageByteArray = ms.ToArray();
                        ms.SetLength(0);
                    }
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.VisualFEAImage = ImageByteArray;
                }
                design.ActiveViewport.Camera = prevCamera;
                design.ActiveViewport.Background.TopColor = prevTopColor;
                design.ActiveViewport.CoordinateSystemIcon.Visible = true;
                legend.TitleFontSize = 11;
                legend.FontSize = 11;
                legend.Position = new System.Drawing.Point(8,42);
                legend.ItemSize = legendItemSize;
                design.Invalidate();

                // Once captured, every open window whose title equals the localized plate stress
                // model text is closed.
                if (currentHeatMapWindow != null)
                {
                    foreach (System.Windows.Window window1 in Application.Current.Windows)
                    {
                        if (window1.Title == LocalizedText.PlateStressModel)
                        {
                            window1.Close();
                        }
                    }
                }
            }
            catch (Exception errExp)
            {
                logger.ErrorAsync("Error in PrintDesignReport - GetFEA3DModel() in reports ", errExp);
            }
        }
        /// <summary>
        /// Fits an image into a print rectangle while keeping its aspect ratio. It first scales to
        /// the rectangle's width and shrinks again if the height then overflows. For a 600 by 400
        /// rectangle and an 800 by 800 image: the width scale of 0.75 gives 600 by 600; 600 exceeds
        /// 400, so the height scale of about 0.667 gives 400 by 400. Smaller images are scaled up.
        /// </summary>
        private void ScaleImageSizeToPrintRect(RectangleF printRect, System.Drawing.Size imageSize, out System.Drawing.Size scaledSize)
        {
            double outWidth, outHeight;
            double widthScale = printRect.Width / imageSize.Width;
            outWidth = imageSize.Width * widthScale;
            outHeight = imageSize.Height * widthScale;
            if (outHeight > printRect.Height)
            {
                double heightScale = printRect.Height / outHeight;
                outWidth *= heightScale;
                outHeight *= heightScale;
            }
            // The scaled width and height are truncated toward zero when cast to int, so the
            // result never exceeds the rectangle.
            scaledSize = new System.Drawing.Size((int)outWidth, (int)outHeight);
        }
    }
}
