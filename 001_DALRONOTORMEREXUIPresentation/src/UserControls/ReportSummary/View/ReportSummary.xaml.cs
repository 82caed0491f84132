/*
 * Builds a design report as a PDF and opens it as a tab in the main window, choosing the work by
 * Globals.Default.SelectedDesignPreset. The constructor starts a two-second DispatcherTimer. Its
 * tick calls GetReportSummary, which captures the matching 3D view into the preset's
 * business-object singleton, runs the warnings step for the non-PIR presets, then calls one
 * ReportSummaryfor method. That method binds an XtraReport, exports it under ReportPath, closes
 * any earlier tab with the same name and adds a new one. The tick then stops the timer and closes
 * the hosting window, while Messenger registrations supply the FEA heat-map window and react to
 * language changes.
 */
#region USING DIRECTIVES
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.Core;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Reports;
using DALRONO.TORMEREX.UIPresentation.Reports.BME;
using DALRONO.TORMEREX.UIPresentation.Reports.CBP;
using DALRONO.TORMEREX.UIPresentation.Reports.Deck;
using DALRONO.TORMEREX.UIPresentation.UserControls.FEA.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.Modeling;
using DALRONO.TORMEREX.UIPresentation.UserControls.PDFViewer;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Web.Script.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using XtraPrinting = DevExpress.XtraPrinting;
using XtraReport = DevExpress.XtraReports.UI.XtraReport;
using DirectionMode = DevExpress.XtraPrinting.Drawing.DirectionMode;
using BaseLayoutItem = DevExpress.Xpf.Docking.BaseLayoutItem;
using DocumentPanel = DevExpress.Xpf.Docking.DocumentPanel;
using Design = devDept.Eyeshot.Control.Design;
using Legend = devDept.Eyeshot.Control.Legend;
using Camera = devDept.Eyeshot.Camera;
using viewType = devDept.Eyeshot.viewType;
using projectionType = devDept.Eyeshot.projectionType;
using displayType = devDept.Eyeshot.displayType;
using Vector3D = devDept.Geometry.Vector3D;
#endregion

using DALRONO.TORMEREX.UIPresentation.Reports.Masonary;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.ReportSummary.View;

/// <summary>
/// Interaction logic for ReportSummary.xaml
/// </summary>
public partial class ReportSummary : UserControl
{
    /// <summary>
    /// Read once, when the control is created. Every export in this class writes into this folder
    /// through Path.Combine, and the constructor creates the folder if it is missing.
    /// </summary>
    public string ReportPath = Globals.Default.ReportsLocalPathName;
    /// <summary>
    /// To control main visual models.
    /// </summary>
    private Control _visualModel;
    private bool isLangChange;
    /// <summary>
    /// Kept as a field so timer_Elapsed can stop this same timer after its first tick. Without that
    /// Stop call the report would be rebuilt every two seconds.
    /// </summary>
    private DispatcherTimer timer;
    /// <summary>
    /// Holds the FEA heat-map window passed to OnInitialFEAPopupLoad. It is typed dynamic so
    /// GetFEA3DModel can walk Content.Content without compile-time casts. It stays null when no
    /// such message arrives, and GetFEA3DModel then fails at its first member access and only logs.
    /// </summary>
    private dynamic HeatMapContent;
    /// <summary>
    /// Resolved in the constructor before the timer is scheduled. Every catch block in this class
    /// logs through it, so it must be set before the first tick runs.
    /// </summary>
    private IApplicationLogger applicationLogger;
    private bool isHeatMapOpen = true;

    public ReportSummary()
    {
        // Copies the current preset before anything else runs. GetReportSummary branches on
        // SelectedDesignPreset itself, not on this copy.
        Globals.Default.PrintProjectSelectedDesign = Globals.Default.SelectedDesignPreset;
        InitializeComponent();
        applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
        // Created here because every export later writes straight into this folder.
        // Directory.CreateDirectory also creates any missing parent folders.
        if (!Directory.Exists(ReportPath))
            Directory.CreateDirectory(ReportPath);
        // The report is not built in the constructor. StartTimer is handed to the dispatcher
        // helper at Background priority, and the only report run happens on the timer's first
        // tick, two seconds after the timer starts.
        ExtensionMethods.InvokeOnUIThreadIfRequired(this, () =>
        {
            StartTimer();
        }, DispatcherPriority.Background);

        // Unregisters this key and token before this instance registers OnLanguageReload under the
        // same pair. This keeps a handler left by an earlier ReportSummary from staying registered
        // beside the new one.
        Messenger.Default.Unregister("ChangeLanguageReportSummaryRegister", "OnLanguageChange");
        Messenger.Default.Register<bool>("ChangeLanguageReportSummaryRegister", OnLanguageReload, "OnLanguageChange");

        // The FEA window key is unregistered for every preset but registered again only when the
        // slab presets and both FEA checks hold. For every other preset HeatMapContent therefore
        // stays null.
        Messenger.Default.Unregister("InitialFEAWindowLoad", "InitialFEAPopupLoad");
        // FEA capture applies only to the two rectangular-slab presets. These are also the only
        // branches of GetReportSummary that call GetFEA3DModel.
        if (Globals.Default.SelectedDesignPreset == DesignPresets.RectangularSlabLayout || Globals.Default.SelectedDesignPreset == DesignPresets.CBPOTDRectangularSlab)
        {
            // Both conditions must hold. The FEAEnabled app setting must equal the string true
            // (ordinal, case-sensitive), and the slab business object must report a valid FEA
            // status. The same two checks later guard GetFEA3DModel and the plate utilization
            // step.
            if ((ConfigurationManager.AppSettings["FEAEnabled"] == "true" && RectangularSlab.Instance._rectangularSlabBusinessObject.IsFEAStatusValid))
            {
                // Registered before LoadHeatMapWindow is called. A Window message sent while the
                // heat map loads then reaches OnInitialFEAPopupLoad and is kept in HeatMapContent
                // for GetFEA3DModel.
                Messenger.Default.Register<Window>("InitialFEAWindowLoad", OnInitialFEAPopupLoad, "InitialFEAPopupLoad");
                ServiceLocator.GetRequiredService<FEALayoutViewModel>().LoadHeatMapWindow();
            }
        }
    }

    /// <summary>
    /// Starts the timer that generates the report.
    /// </summary>
    private void StartTimer()
    {
        // A DispatcherTimer raises Tick on the dispatcher of the thread that creates it. That is
        // why the capture and tab code in the tick can touch WPF and Eyeshot controls directly.
        timer = new DispatcherTimer();
        // Two seconds pass before the first report run. Because the tick stops the timer, this
        // interval acts as a one-time delay and not as a repeat rate.
        timer.Interval = TimeSpan.FromSeconds(2);
        timer.Tick += new EventHandler(timer_Elapsed);
        timer.Start();
    }
    /// <summary>
    /// Runs the whole report once. GetReportSummary logs its own failures and returns normally, so
    /// the Stop and Close below still run after a failed report. Any exception that reaches this
    /// catch comes from those later steps; it is logged and rethrown to the dispatcher.
    /// </summary>
    private void timer_Elapsed(object sender, EventArgs e)
    {
        try
        {
            GetReportSummary();
            // Stopping here makes the timer one-shot. Without it GetReportSummary would run again
            // on every tick.
            timer.Stop();
            // Window.GetWindow returns the window that hosts this control, or null when the
            // control is in none. A null here throws on Close and ends in the catch below. Once
            // the report tab exists in the main window, the hosting window is closed.
            var msgBoxWindow = Window.GetWindow(this);
            msgBoxWindow.Close();
        }
        catch (Exception ex)
        {
            applicationLogger.ErrorAsync("Error while timer elapsed", ex);
            throw;
        }
    }

    /// <summary>
    /// Dispatches on the selected preset, and at most one branch runs. In each branch the
    /// screenshot is captured into the preset's business object before the report step. A preset
    /// not listed here does nothing, and timer_Elapsed still stops the timer and closes the window.
    /// </summary>
    public void GetReportSummary()
    {
        try
        {
            // Reset to 0 at the start of every run, before any capture or report code, so this run
            // starts from 0 whatever an earlier run left in it.
            Globals.Default.Hnom_US_Report = 0;

            // The five PIR presets all use GetVisualModel, which picks its target business object
            // by this same preset. Unlike the other presets, they skip the warnings step.
            if (Globals.Default.SelectedDesignPreset == DesignPresets.LapSpliceLayout)
            {
                GetVisualModel();
                ReportSummaryforLapSplice();
            }
            else if (Globals.Default.SelectedDesignPreset == DesignPresets.ShearDowelsLayout)
            {
                GetVisualModel();
                ReportSummaryforShearDowels();
            }
            else if (Globals.Default.SelectedDesignPreset == DesignPresets.SpecialMomentFrameLayout)
            {
                GetVisualModel();
                ReportSummaryforSpecialMomentFrame();
            }
            else if (Globals.Default.SelectedDesignPreset == DesignPresets.SpecialStructuralWallLayout)
            {
                GetVisualModel();
                ReportSummaryforSpecialStructuralWall();
            }
            else if (Globals.Default.SelectedDesignPreset == DesignPresets.StarterBarsLayout)
            {
                GetVisualModel();
                ReportSummaryforStarterBars();
            }
            else if (Globals.Default.SelectedDesignPreset == DesignPresets.RectangularSlabLayout)
            {
                // Order matters here. Get3DModel and GetFEA3DModel write VisualImage and
                // VisualFEAImage on the slab business object. The warnings step then runs on that
                // object, and only after that is the report bound to it.
                Get3DModel(); // get 3D model screenshot for print report
                // These are the same two checks the constructor used when it requested the
                // heat-map window. GetFEA3DModel reads the window kept in HeatMapContent and only
                // logs if that window is missing.
                if ((ConfigurationManager.AppSettings["FEAEnabled"] == "true" && RectangularSlab.Instance._rectangularSlabBusinessObject.IsFEAStatusValid))
                {
                    GetFEA3DModel(); // get Plate impact area 3D model screenshot for print report
                }
                WarningsandRemarksforReport.WarningsandRemarksforCBP(RectangularSlab.Instance._rectangularSlabBusinessObject);
                ReportSummaryforRectangularSlab();
            }
            else if (Globals.Default.SelectedDesignPreset == DesignPresets.SODMLayout)
            {
                // The deck view is captured with its own camera direction. This happens before the
                // warnings step and the report for the soffit business object.
                GetDeck3DModel();
                WarningsandRemarksforReport.WarningsandRemarksforSODM(SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject);
                ReportSummaryforSoffitOfDeckMember();
            }
            else if (Globals.Default.SelectedDesignPreset == DesignPresets.CBPOTDRectangularSlab)
            {
                // Capture and warnings match the rectangular-slab preset; only the report method
                // differs. ReportSummaryforTopOfDeckMember always uses
                // CBPRectangularSlabXtraReportNew, whatever design method is selected.
                Get3DModel(); // get 3D model screenshot for print report
                if ((ConfigurationManager.AppSettings["FEAEnabled"] == "true" && RectangularSlab.Instance._rectangularSlabBusinessObject.IsFEAStatusValid))
                {
                    GetFEA3DModel(); // get Plate impact area 3D model screenshot for print report
                }
                WarningsandRemarksforReport.WarningsandRemarksforCBP(RectangularSlab.Instance._rectangularSlabBusinessObject);
                ReportSummaryforTopOfDeckMember();
            }
            else if (Globals.Default.SelectedDesignPreset == DesignPresets.BMELayout)
            {
                // The capture, warnings and report steps all work on
                // BaseMounted.Instance._baseMountedBusinessObject, so the image stored by
                // GetBMEModel sits on the object the report binds.
                GetBMEModel();
                WarningsandRemarksforReport.WarningsandRemarksforBME(BaseMounted.Instance._baseMountedBusinessObject);
                ReportSummaryforBaseMounted();
            }
            else if (Globals.Default.SelectedDesignPreset == DesignPresets.CMUWallSlabLayout)
            {
                // The warnings step runs on the singleton's business object.
                // ReportSummaryforCMUWallSlab binds its report to an ObjectCopier.Clone of that
                // object, taken after this call.
                GetMasonry3DModel();
                WarningsandRemarksforReport.WarningsandRemarksforMasonry(MasonryCMUWall.Instance._CMUWallBusinessObject);
                ReportSummaryforCMUWallSlab();
            }
        }
        catch (Exception ex)
        {
            // Each capture and report method has its own try/catch, so this catch only sees
            // failures outside them, such as in the warnings calls. It logs without rethrowing, so
            // timer_Elapsed still stops the timer and closes the window.
            applicationLogger.ErrorAsync("Error while getting summary report", ex);
        }
    }

    /// <summary>
    /// Removes at most one report tab from the main window's DocumentConatainer, because
    /// FirstOrDefault stops at the first item whose Name is in the list. isLangChange holds the
    /// argument only while this call runs and is reset to false at the end. The removal happens
    /// whatever the argument's value is.
    /// </summary>
    public void OnLanguageReload(bool isLang)
    {
        isLangChange = isLang;

        // Precondition: the first window in Application.Current.Windows is the MainWindow. For any
        // other window type the as-cast yields null, and the DocumentConatainer access below then
        // throws; that exception is not caught in this method.
        MainWindow window = Application.Current.Windows[0] as MainWindow;

        // Matches by tab Name, the same strings the ReportSummaryfor methods assign to their
        // DocumentPanel. The order of the names does not matter; the first item in container order
        // that matches any of them is the one chosen.
        BaseLayoutItem itemToRemove = window.DocumentConatainer.Items.FirstOrDefault(p => p.Name == "RectangularSlabReport"
                                  || p.Name == "BaseMountedReport" || p.Name == "SoffitOfDeckMemberReport" || p.Name == "TopOfDeckMemberReport"
                                  || p.Name == "LapSpliceReport" || p.Name == "ShearDowelsReport" || p.Name == "LapSpliceReport" || p.Name == "SpecialStructuralWallReport"
                                  || p.Name == "SpecialMomentFrameReport");
        // itemToRemove is null when no open tab has a listed name, and then nothing is removed.
        if (itemToRemove != null)
        {
            // Remove takes the panel out of the container. The report methods do not do this; they
            // set Closed on an earlier tab instead.
            window.DocumentConatainer.Remove(itemToRemove);
        }
        isLangChange = false;
    }

    /// <summary>
    /// Get visual model report
    /// </summary>
    public void GetVisualModel()
    {
        try
        {
            PIR_Layout VisualModel = PIR_Layout.Instance;
            // Precondition: PIR_Layout.Instance.Content is a Grid whose second child is the
            // Eyeshot Design. Any other layout fails the cast and lands in the catch, leaving
            // VisualImage as it was. Unlike the other captures, this one does not move the camera,
            // and the bitmap is a fixed 800 by 800 pixels rather than the control's size.
            System.Drawing.Bitmap screenShot = ((Design)((Grid)PIR_Layout.Instance.Content).Children[1]).RenderToBitmap(new System.Drawing.Size(800, 800));
            if (screenShot != null)
            {
                byte[] blob = null;
                using (var ms = new MemoryStream())
                {
                    // Encoded as PNG; every other capture method in this class saves BMP.
                    screenShot.Save(ms, ImageFormat.Png);
                    // ToArray returns a copy of the stream's bytes, so truncating the stream
                    // afterwards leaves blob intact. The using block then disposes the stream.
                    blob = ms.ToArray();
                    ms.SetLength(0);
                }
                if (blob != null)
                {
                    // Writes the bytes to the business object of the active PIR preset. Any other
                    // preset matches no case and the image is discarded, although GetReportSummary
                    // only calls this method for the five presets listed.
                    switch (Globals.Default.SelectedDesignPreset)
                    {
                        case DesignPresets.LapSpliceLayout:
                            LapSplice.Instance._lapspliceBusinessObject.VisualImage = blob;
                            break;

                        case DesignPresets.ShearDowelsLayout:
                            ShearDowels.Instance._shearDowelsBusinessObject.VisualImage = blob;
                            break;

                        case DesignPresets.SpecialMomentFrameLayout:
                            SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.VisualImage = blob;
                            break;

                        case DesignPresets.SpecialStructuralWallLayout:
                            SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.VisualImage = blob;
                            break;

                        case DesignPresets.StarterBarsLayout:
                            StarterBar.Instance._starterBarBusinessObject.VisualImage = blob;
                            break;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // The error is logged, not rethrown, so GetReportSummary still goes on to build the
            // PIR report without a fresh screenshot.
            applicationLogger.ErrorAsync("Error in ReportSummary - GetVisualModel() in reports : ", ex);
        }
    }

    /// <summary>
    /// Get 3D Model Image to print on the report - StandAlone CBP.
    /// </summary>
    public void Get3DModel()
    {
        try
        {
            // Reaches the slab view through its singleton. Like the other captures, this assumes
            // the view's Content is a Grid and that the Design is its second child.
            var VisualModel = DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View.CBP_Layout.Instance;
            var design = (Design)((Grid)VisualModel.Content).Children[1];

            // The camera is cloned before the view changes, so the saved copy keeps the user's
            // pose whatever SetView, RotateUp and ZoomFit do to the active camera.
            var previousCamera = (Camera)design.ActiveViewport.Camera.Clone();
            // Sets up the report pose: an axonometric view, tilted up by 10 and zoomed to fit
            // every entity. Invalidate then asks the control to redraw with that pose before it is
            // rendered.
            design.SetView(viewType.Axonometric, true);
            design.RotateUp(10);
            design.ZoomFit(design.Entities, false, 10);
            design.Invalidate();

            // Renders at the control's current on-screen size. The double sizes are truncated by
            // the int cast, so an 812.6 by 450.9 control gives an 812 by 450 bitmap.
            var screenShot = design.RenderToBitmap(new System.Drawing.Size((int)design.ActualWidth, (int)design.ActualHeight));
            // Puts the saved camera back right after rendering. If any step between the clone and
            // this line throws, the catch below logs it and the view keeps the report pose.
            design.ActiveViewport.Camera = previousCamera;

            design.Invalidate();

            if (screenShot != null)
            {
                byte[] blob = null;
                using (var ms = new MemoryStream())
                {
                    // Saved as BMP, which the System.Drawing encoder writes uncompressed, so this
                    // blob is larger than a PNG of the same pixels.
                    screenShot.Save(ms, ImageFormat.Bmp);
                    blob = ms.ToArray();
                    ms.SetLength(0);
                }
                // Stored on the slab business object, which both ReportSummaryforRectangularSlab
                // and ReportSummaryforTopOfDeckMember bind as their data source. When screenShot
                // is null the earlier image stays in place.
                RectangularSlab.Instance._rectangularSlabBusinessObject.VisualImage = blob;
            }
        }
        catch (Exception ex)
        {
            applicationLogger.ErrorAsync("Error in ReportSummary - Get3DModel() in reports : ", ex);
        }
    }


    /// <summary>
    /// Captures the plate-stress heat map from the window held in HeatMapContent into
    /// VisualFEAImage. It hides the grid and coordinate icon, whitens the background, switches to
    /// an orthographic top view and enlarges the legend, then applies the label and display-mode
    /// options from Globals. After rendering it restores the camera, background, icon and legend
    /// layout, and closes every window titled with LocalizedText.PlateStressModel.
    /// </summary>
    public void GetFEA3DModel()
    {
        try
        {
            // HeatMapContent is dynamic, so Content.Content is bound at run time. If it is null,
            // or its content is not shaped as expected, the run-time binder throws, the catch logs
            // it, and no FEA image is stored.
            var contentField = HeatMapContent;
            var heatMapContent = System.Windows.Application.Current.Windows[0];
            var FEAGridContent = contentField.Content.Content;

            // The heat-map window must hold, two Content levels down, a Grid whose second child is
            // the Design.
            var design = (Design)((Grid)FEAGridContent).Children[1];
            design.ActiveViewport.Grid.Visible = false;

            // The background colour is saved here and restored after the render, along with the
            // camera cloned two lines below.
            var previousBgColor = design.ActiveViewport.Background.TopColor;
            design.ActiveViewport.Background.TopColor = System.Windows.Media.Brushes.White;
            var previousCamera = (Camera)design.ActiveViewport.Camera.Clone();

            // Combined with the orthographic projection set below, the top view gives a plan image
            // of the plate without perspective foreshortening.
            design.SetView(viewType.Top, false);

            design.Invalidate();

            design.ActiveViewport.CoordinateSystemIcon.Visible = false;
            design.ActiveViewport.Camera.ProjectionMode = projectionType.Orthographic;
            // The first legend is reset for print: moved to (5, 10), item size 12 by 25, title
            // size 20 and text size 18 in Tahoma. With no legend, FirstOrDefault returns null and
            // the next line throws into the catch. ItemSize is saved and restored exactly, while
            // the two font sizes are later set back to 11, not to saved values.
            Legend legend = design.ActiveViewport.Legends.ToList().FirstOrDefault();
            var fontWeight = legend.FontWeight;
            legend.Position = new System.Drawing.Point(5, 10);
            var ItemSize = legend.ItemSize;
            legend.ItemSize = new System.Drawing.Size(12, 25);
            legend.TitleFontSize = 20;
            legend.FontSize = 18;
            legend.FontFamily = new System.Windows.Media.FontFamily("Tahoma");

            // Set Reference Points and Numbering
            if (Globals.Default.IsFEAMeshOutlinesChecked)
                design.ActiveViewport.DisplayMode = displayType.Shaded;
            else
                design.ActiveViewport.DisplayMode = displayType.Rendered;

            // Labels whose Uid is anchorNumber are shown or hidden to match the anchor-numbering
            // option, and other labels are left alone. When the viewport has no labels, neither
            // loop runs and the labels keep their current visibility.
            if (Globals.Default.IsFEAAnchorNumberingChecked && design.ActiveViewport.Labels != null && design.ActiveViewport.Labels.Count() > 0)
            {
                foreach (devDept.Eyeshot.Control.Labels.Label label in design.ActiveViewport.Labels)
                {
                    if (label.Uid == "anchorNumber")
                        label.Visible = true;
                }
            }
            else
            {
                if (!Globals.Default.IsFEAAnchorNumberingChecked && design.ActiveViewport.Labels != null && design.ActiveViewport.Labels.Count() > 0)
                {
                    foreach (devDept.Eyeshot.Control.Labels.Label label in design.ActiveViewport.Labels)
                    {
                        if (label.Uid == "anchorNumber")
                            label.Visible = false;
                    }
                }
            }
            // Redraws after the display-mode and anchor-label changes, before the max-stress label
            // is set.
            design.Invalidate();
            // When labels exist, one of them must have the Uid maxStressPoint. Otherwise
            // FirstOrDefault returns null, setting Visible throws into the catch, and no FEA image
            // is stored.
            if (Globals.Default.IsFEAMaxStressIndicatorChecked && design.ActiveViewport.Labels != null && design.ActiveViewport.Labels.Count() > 0)
                design.ActiveViewport.Labels.FirstOrDefault(l => l.Uid == "maxStressPoint").Visible = true;
            else
                if (!Globals.Default.IsFEAMaxStressIndicatorChecked && design.ActiveViewport.Labels != null && design.ActiveViewport.Labels.Count() > 0)
                design.ActiveViewport.Labels.FirstOrDefault(l => l.Uid == "maxStressPoint").Visible = false;
            // Rendered at the control's current size, truncated to whole pixels, as in the other
            // captures.
            var screenShot = design.RenderToBitmap(new System.Drawing.Size((int)design.ActualWidth, (int)design.ActualHeight));
            design.Invalidate();

            if (screenShot != null)
            {
                byte[] blob = null;
                using (var ms = new MemoryStream())
                {
                    screenShot.Save(ms, ImageFormat.Bmp);
                    blob = ms.ToArray();
                    ms.SetLength(0);
                }
                // Written to VisualFEAImage, a property separate from the VisualImage that
                // Get3DModel writes, so the slab business object carries both images into the
                // report.
                RectangularSlab.Instance._rectangularSlabBusinessObject.VisualFEAImage = blob;
            }
            // Restores the view after the render. The legend keeps Tahoma; its sizes return to 11,
            // its position to (8, 42) and its item size to the saved value. If a step above threw,
            // none of these restores run.
            design.ActiveViewport.Camera = previousCamera;
            design.ActiveViewport.Background.TopColor = previousBgColor;
            design.ActiveViewport.CoordinateSystemIcon.Visible = true;
            legend.TitleFontSize = 11;
            legend.FontSize = 11;
            legend.Position = new System.Drawing.Point(8, 42);
            legend.ItemSize = ItemSize;
            design.Invalidate();

            // Closes every open window whose Title equals the localized PlateStressModel text,
            // compared by exact string equality.
            if (contentField != null)
            {
                foreach (Window stressWindow in Application.Current.Windows)
                {
                    if (stressWindow.Title == LocalizedText.PlateStressModel)
                        stressWindow.Close();
                }
            }
        }
        catch (Exception ex)
        {
            applicationLogger.ErrorAsync("Error in ReportSummary - GetFEA3DModel() in reports : ", ex);
        }
    }

    /// <summary>
    /// Captures the CMU wall view into the masonry business object's VisualImage. It uses a white
    /// background, hides the coordinate icon and sets a perspective axonometric pose, then restores
    /// the background, icon and camera.
    /// </summary>
    public void GetMasonry3DModel()
    {
        try
        {
            var VisualModel = CMUWall_Layout.Instance;
            var design = (Design)((Grid)VisualModel.Content).Children[1];
            var previousBgColor = design.ActiveViewport.Background.TopColor;
            design.ActiveViewport.Background.TopColor = System.Windows.Media.Brushes.White;
            design.ActiveViewport.CoordinateSystemIcon.Visible = false;

            // Cloned after the background and icon changes but before SetView. ProjectionMode is a
            // camera property, so restoring this clone also undoes the switch to perspective made
            // below.
            var previousCamera = (Camera)design.ActiveViewport.Camera.Clone();
            design.SetView(viewType.Axonometric);
            design.RotateUp(10);
            // The fit argument here is 20, compared with 10 for the slab and BME captures and 60
            // for the deck capture.
            design.ZoomFit(design.Entities, false, 20);
            design.ActiveViewport.Camera.ProjectionMode = projectionType.Perspective;
            design.Invalidate();

            var screenShot = design.RenderToBitmap(new System.Drawing.Size((int)design.ActualWidth, (int)design.ActualHeight));
            design.Invalidate();

            if (screenShot != null)
            {
                MemoryStream ms = new MemoryStream();
                screenShot.Save(ms, ImageFormat.Bmp);

                // ToArray returns the whole encoded BMP as a new array, independent of the
                // stream's later state.
                byte[] blob = ms.ToArray();


                // Set on the singleton's object before ReportSummaryforCMUWallSlab takes its
                // clone, an order GetReportSummary guarantees by calling this method first.
                MasonryCMUWall.Instance._CMUWallBusinessObject.VisualImage = blob;
            }

            // Revert the view settings
            design.ActiveViewport.Camera = previousCamera;
            // These restores run only when every step above succeeded. After a failure the catch
            // only logs, and the view keeps the white background and the hidden icon.
            design.ActiveViewport.Background.TopColor = previousBgColor;
            design.ActiveViewport.CoordinateSystemIcon.Visible = true;
            design.Invalidate();
        }
        catch (Exception ex)
        {

            applicationLogger.ErrorAsync("Error in PrintDesignReport - GetMasonry3DModel() in reports ", ex);
        }
    }
    /// <summary>
    /// Captures the soffit-of-deck view into the SoffitOfDeckMember business object. It aims the
    /// camera with a fixed direction vector instead of a named view type, and saves and restores
    /// the camera around the render in the same way as Get3DModel.
    /// </summary>
    public void GetDeck3DModel()
    {
        try
        {
            var VisualModel = DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember._3DVisualModel.View.userControl3DSODM.Instance;
            var design = (Design)((Grid)VisualModel.Content).Children[1];

            var previousCamera = (Camera)design.ActiveViewport.Camera.Clone();
            // SetView receives a direction vector here, and the fit argument is 60; both values
            // are used as written.
            design.SetView(new Vector3D(7.5, -7.0, -4.00), true);
            design.RotateUp(10);
            design.ZoomFit(design.Entities, false, 60);
            design.Invalidate();

            var screenShot = design.RenderToBitmap(new System.Drawing.Size((int)design.ActualWidth, (int)design.ActualHeight));
            design.ActiveViewport.Camera = previousCamera;

            design.Invalidate();

            if (screenShot != null)
            {
                byte[] blob = null;
                using (var ms = new MemoryStream())
                {
                    screenShot.Save(ms, ImageFormat.Bmp);
                    blob = ms.ToArray();
                    ms.SetLength(0);
                }
                // Assigned only when rendering produced a bitmap. A failure anywhere above is
                // logged and leaves the earlier VisualImage in place.
                SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.VisualImage = blob;
            }
        }
        catch (Exception ex)
        {
            applicationLogger.ErrorAsync("Error in ReportSummary - GetDeck3DModel() in reports : ", ex);
        }
    }

    /// <summary>
    /// Get BME 3D Model Image -to print on the report.
    /// </summary>
    private void GetBMEModel()
    {
        try
        {
            // Follows the same capture sequence as the deck capture, but uses its own view
            // direction, false as the second SetView argument and a fit argument of 10. The image
            // goes to BaseMounted's business object.
            var VisualModel = DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.View.userControl3DBME.Instance;
            var design = (Design)((Grid)VisualModel.Content).Children[1];

            var previousCamera = (Camera)design.ActiveViewport.Camera.Clone();
            design.SetView(new Vector3D(2.81, -4.88, 2.55), false);
            design.RotateUp(10);
            design.ZoomFit(design.Entities, false, 10);
            design.Invalidate();

            var screenShot = design.RenderToBitmap(new System.Drawing.Size((int)design.ActualWidth, (int)design.ActualHeight));
            design.ActiveViewport.Camera = previousCamera;

            design.Invalidate();

            if (screenShot != null)
            {
                byte[] blob = null;
                using (var ms = new MemoryStream())
                {
                    screenShot.Save(ms, ImageFormat.Bmp);
                    blob = ms.ToArray();
                    ms.SetLength(0);
                }
                // ReportSummaryforBaseMounted binds this same business object as its data source.
                BaseMounted.Instance._baseMountedBusinessObject.VisualImage = blob;
            }
        }
        catch (Exception ex)
        {
            applicationLogger.ErrorAsync("Error in ReportSummary - GetBMEModel() in reports : ", ex);
        }
    }

    /// <summary>
    /// Builds the lap-splice PDF and shows it in a tab. It binds LapSpliceXtraReport to the
    /// business object's PirResultMessage, adds a watermark on Beta, exports to a timestamped file
    /// under ReportPath, closes the earlier LapSpliceReport tab, and adds a new DocumentPanel. That
    /// panel shows a PDF viewer, or a WebBrowser when the viewer fails. The other PIR report
    /// methods follow the same steps with their own report class and tab name.
    /// </summary>
    private void ReportSummaryforLapSplice()
    {
        try
        {
            // An empty PageRange is passed to the PDF export options below, where it means every
            // page is exported.
            string PageRange = string.Empty;
            LapSpliceXtraReport report = new LapSpliceXtraReport();
            DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource();
            objectDataSource1.Constructor = new DevExpress.DataAccess.ObjectBinding.ObjectConstructorInfo();
            // The ObjectDataSource's DataSource is the PirResultMessage object itself, paired with
            // an empty ObjectConstructorInfo, so the report reads its fields from that object.
            objectDataSource1.DataSource = LapSplice.Instance._lapspliceBusinessObject.PirResultMessage;
            report.DataSource = objectDataSource1;
            var pirReportResult = new JavaScriptSerializer { MaxJsonLength = Int32.MaxValue };
            string serializedPirReportResult = pirReportResult.Serialize(LapSplice.Instance._lapspliceBusinessObject.PirResultMessage);

            // The Environment app setting is compared exactly and case-sensitively. Any other
            // value, or a missing key, gives a report without a watermark.
            if (ConfigurationManager.AppSettings["Environment"] == "Beta")
            {
                report.Watermark.Text = "BETA";
                report.Watermark.TextDirection = DirectionMode.ForwardDiagonal;
                // Keeps the current watermark font family and sets its size to 160 points. With
                // the forward-diagonal direction, gray colour, transparency 150 on a 0 to 255
                // scale and ShowBehind, the text sits diagonally behind the page content.
                report.Watermark.Font = new System.Drawing.Font(report.Watermark.Font.Name, 160);
                report.Watermark.ForeColor = System.Drawing.Color.Gray;
                report.Watermark.TextTransparency = 150;
                report.Watermark.ShowBehind = true;
                // Only pages 1 to 5 carry the watermark; any later pages of a longer report have
                // none.
                report.Watermark.PageRange = "1-5";
            }
            // The file name is DesignName, an underscore, then year, month, day, hour on the
            // 12-hour clock (hh), minutes, seconds and up to three fraction digits (FFF drops
            // trailing zeros), then .pdf. Each run writes a new file, and earlier files are not
            // deleted here. A DesignName that Path.Combine rejects throws into the outer catch.
            var pdfFilePath = Path.Combine(ReportPath, Globals.Default.DesignName + "_" + DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf");
            // Disposing the report at the end of this block releases it once the file is written;
            // the rest of the method only needs the file path.
            using (report)
            {
                //Apply PDF AppearanceOptions
                XtraPrinting.PdfExportOptions pdfExportOptions = new XtraPrinting.PdfExportOptions();
                // The freshly created options object is replaced at once by the report's own PDF
                // options. Every setting below is therefore made on report.ExportOptions.Pdf, and
                // ExportToPdf receives that same object.
                pdfExportOptions = report.ExportOptions.Pdf;
                // Images keep their original encoding instead of being re-encoded as JPEG. The
                // quality setting on the next line applies only where JPEG is used.
                pdfExportOptions.ConvertImagesToJpeg = false;
                pdfExportOptions.ImageQuality = XtraPrinting.PdfJpegImageQuality.Highest;
                pdfExportOptions.PageRange = PageRange;

                // These are document properties written into the PDF. Producer is the Windows user
                // name of the account running the process.
                pdfExportOptions.DocumentOptions.Application = "TORMEREX";
                pdfExportOptions.DocumentOptions.Author = "BRATERIO DESIGN TOOLS";
                pdfExportOptions.DocumentOptions.Keywords = "BrateRio, Reporting, PDF";
                pdfExportOptions.DocumentOptions.Producer = Environment.UserName.ToString();
                pdfExportOptions.DocumentOptions.Subject = "ZALLEVO";
                pdfExportOptions.DocumentOptions.Title = "ZALLEVO";

                //Export it
                IList<String> exportErrors = pdfExportOptions.Validate();
                // When Validate returns any messages, they only go to the console and no file is
                // written. The code below still runs and points the new tab at this path.
                if (exportErrors.Count > 0)
                {
                    Console.WriteLine(String.Join(Environment.NewLine, exportErrors));
                }
                else
                {
                    report.ExportToPdf(pdfFilePath, pdfExportOptions);
                }
            }

            // Same precondition as in OnLanguageReload: window 0 must be the MainWindow, or the
            // access below throws into the outer catch.
            MainWindow window = Application.Current.Windows[0] as MainWindow;

            // Finds earlier tabs by the Name this method gives its panel. Where followed by ToList
            // never returns null, so the count alone decides whether a tab is closed.
            List<BaseLayoutItem> listLapSpliceReport = window.DocumentConatainer.Items.Where(x => x.Name == "LapSpliceReport").ToList();

            // Only the first match is marked closed. If two earlier tabs were somehow present, the
            // second one would stay.
            if (listLapSpliceReport != null && listLapSpliceReport.Count() > 0)
            {
                // Closes the earlier lap-splice tab found above by its name.
                listLapSpliceReport[0].Closed = true;
            }

            // The new panel gets the same Name, so the next run and OnLanguageReload can find it.
            // It opens active, shows a close button, and cannot float, not even on double-click.
            DocumentPanel document = new DocumentPanel();
            document.Caption = LocalizedText.Report;
            document.Name = "LapSpliceReport";
            document.IsActive = true;
            document.ShowCloseButton = true;
            document.AllowFloat = false;
            document.FloatOnDoubleClick = false;
            // When inactive the tab has a black background; when active it has a fixed RGB colour.
            // The text is black in both states.
            document.Appearance.Normal.TabBackgroundColor = System.Windows.Media.Color.FromRgb(0, 0, 0);
            document.Appearance.Active.TabBackgroundColor = System.Windows.Media.Color.FromRgb(254, 189, 23);
            document.Appearance.Active.Foreground = System.Windows.Media.Brushes.Black;
            document.Appearance.Normal.Foreground = System.Windows.Media.Brushes.Black;
            // The Frame, with a 2-unit black border, wraps whichever viewer ends up showing the
            // PDF.
            Frame frame = new Frame();
            frame.BorderBrush = System.Windows.Media.Brushes.Black;
            frame.BorderThickness = new System.Windows.Thickness(2);
            // The PDF viewer is tried first. Any exception while creating it or opening the file
            // switches to the fallback in the catch, so the tab is still added.
            try
            {
                var viewPdf = new PDFDocumentViewer();
                viewPdf.pdfViewer.OpenDocument(pdfFilePath);
                frame.Content = viewPdf;
            }
            catch (Exception ex)
            {
                // The log text says updating when an earlier tab was found and displaying on a
                // first run. The fallback WebBrowser navigates to the file as a URI. new Uri needs
                // an absolute path, so a relative ReportPath would throw here into the outer
                // catch.
                applicationLogger.ErrorAsync(listLapSpliceReport.Count() > 0 ? "Error while updating LapSpliceReport.pdf" : "Error while displaying LapSpliceReport.pdf", ex);
                WebBrowser webbrowser = new WebBrowser();
                webbrowser.Navigate(new Uri(pdfFilePath));
                frame.Content = webbrowser;
            }

            // The panel is added to the container last, with IsActive already set, after the
            // earlier tab was marked closed.
            document.Content = frame;
            window.DocumentConatainer.Add(document);
        }
        catch (Exception ex)
        {
            // Any failure in the steps above lands here. It is logged, the window hosting this
            // control is closed, and the exception message is shown in a message box. After this
            // method returns, timer_Elapsed still looks up the hosting window and calls Close on
            // it.
            applicationLogger.ErrorAsync("Error while genarating summary report lapslice", ex);
            Window window = Window.GetWindow(this);
            window.Close();
            MessageBox.WPFMessageBox.Show(LocalizedText.Reports, LocalizedText.ReportGenerationError, ex.Message.ToString(), MessageBox.WPFMessageBoxButtons.OK);
        }
    }

    /// <summary>
    /// Follows the same steps as ReportSummaryforLapSplice, with ShearDowelsXtraReport, the
    /// ShearDowels PirResultMessage and the tab name ShearDowelsReport. The PDF metadata strings
    /// differ from the other methods only in letter case.
    /// </summary>
    private void ReportSummaryforShearDowels()
    {
        try
        {
            string PageRange = string.Empty;
            ShearDowelsXtraReport report = new ShearDowelsXtraReport();
            DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource();
            objectDataSource1.Constructor = new DevExpress.DataAccess.ObjectBinding.ObjectConstructorInfo();
            // Like the other PIR reports, this binds the PirResultMessage object, not the whole
            // business object that GetVisualModel wrote the image to.
            objectDataSource1.DataSource = ShearDowels.Instance._shearDowelsBusinessObject.PirResultMessage;
            report.DataSource = objectDataSource1;
            if (ConfigurationManager.AppSettings["Environment"] == "Beta")
            {
                report.Watermark.Text = "BETA";
                report.Watermark.TextDirection = DirectionMode.ForwardDiagonal;
                report.Watermark.Font = new System.Drawing.Font(report.Watermark.Font.Name, 160);
                report.Watermark.ForeColor = System.Drawing.Color.Gray;
                report.Watermark.TextTransparency = 150;
                report.Watermark.ShowBehind = true;
                // The watermark covers pages 1 to 5, as in the other PIR reports.
                report.Watermark.PageRange = "1-5";
            }
            // Uses the same timestamped naming as the other methods, so a shear-dowel file can
            // only be told apart from other presets' files by its DesignName and time.
            var pdfFilePath = Path.Combine(ReportPath, Globals.Default.DesignName + "_" + DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf");
            using (report)
            {
                //Apply PDF AppearanceOptions
                XtraPrinting.PdfExportOptions pdfExportOptions = new XtraPrinting.PdfExportOptions();
                pdfExportOptions = report.ExportOptions.Pdf;
                pdfExportOptions.ConvertImagesToJpeg = false;
                pdfExportOptions.ImageQuality = XtraPrinting.PdfJpegImageQuality.Highest;
                pdfExportOptions.PageRange = PageRange;

                pdfExportOptions.DocumentOptions.Application = "TORMEREX";
                pdfExportOptions.DocumentOptions.Author = "BrateRio DESIGN TOOLS";
                pdfExportOptions.DocumentOptions.Keywords = "BrateRio, Reporting, PDF";
                pdfExportOptions.DocumentOptions.Producer = Environment.UserName.ToString();
                pdfExportOptions.DocumentOptions.Subject = "ZalleVo";
                pdfExportOptions.DocumentOptions.Title = "ZalleVo";

                //Export it
                IList<String> exportErrors = pdfExportOptions.Validate();
                if (exportErrors.Count > 0)
                {
                    Console.WriteLine(String.Join(Environment.NewLine, exportErrors));
                }
                else
                {
                    report.ExportToPdf(pdfFilePath, pdfExportOptions);
                }
            }

            MainWindow window = Application.Current.Windows[0] as MainWindow;
            // Matches ShearDowelsReport, the Name set on the panel below. A first run finds
            // nothing and closes nothing.
            List<BaseLayoutItem> listShearDowelsReport = window.DocumentConatainer.Items.Where(x => x.Name == "ShearDowelsReport").ToList();

            if (listShearDowelsReport != null && listShearDowelsReport.Count() > 0)
            {
                listShearDowelsReport[0].Closed = true;
            }

            DocumentPanel document = new DocumentPanel();
            document.Caption = LocalizedText.Report;
            document.Name = "ShearDowelsReport";
            document.IsActive = true;
            document.ShowCloseButton = true;
            document.AllowFloat = false;
            document.FloatOnDoubleClick = false;
            document.Appearance.Normal.TabBackgroundColor = System.Windows.Media.Color.FromRgb(0, 0, 0);
            document.Appearance.Active.TabBackgroundColor = System.Windows.Media.Color.FromRgb(254, 189, 23);
            document.Appearance.Active.Foreground = System.Windows.Media.Brushes.Black;
            document.Appearance.Normal.Foreground = System.Windows.Media.Brushes.Black;
            Frame frame = new Frame();
            frame.BorderBrush = System.Windows.Media.Brushes.Black;
            frame.BorderThickness = new System.Windows.Thickness(2);
            try
            {
                var viewPdf = new PDFDocumentViewer();
                // Opens the file by path, as the lap-splice method does. The rectangular-slab and
                // CMU methods instead give the viewer a FileStream.
                viewPdf.pdfViewer.OpenDocument(pdfFilePath);
                frame.Content = viewPdf;
            }
            catch (Exception ex)
            {
                // Writes the updating or displaying message depending on whether an earlier
                // ShearDowelsReport tab was found, then falls back to the WebBrowser.
                applicationLogger.ErrorAsync(listShearDowelsReport.Count() > 0 ? "Error while updating ShearDowelsReport.pdf" : "Error while displaying ShearDowelsReport.pdf", ex);
                WebBrowser webbrowser = new WebBrowser();
                webbrowser.Navigate(new Uri(pdfFilePath));
                frame.Content = webbrowser;
            }

            document.Content = frame;
            window.DocumentConatainer.Add(document);
        }
        catch (Exception ex)
        {
            // Logs the error, closes the hosting window and shows the error message box, in the
            // same order as the other report methods.
            applicationLogger.ErrorAsync("Error while genarating report summary shearDowels", ex);
            Window window = Window.GetWindow(this);
            window.Close();
            MessageBox.WPFMessageBox.Show(LocalizedText.Reports, LocalizedText.ReportGenerationError, ex.Message.ToString(), MessageBox.WPFMessageBoxButtons.OK);
        }
    }

    /// <summary>
    /// Follows the same flow for the special structural wall report. It binds
    /// SpecialStructuralWall's PirResultMessage and shows the PDF in a tab named
    /// SpecialStructuralWallReport.
    /// </summary>
    private void ReportSummaryforSpecialStructuralWall()
    {
        try
        {
            string PageRange = string.Empty;
            SpecialStructuralWallXtraReport report = new SpecialStructuralWallXtraReport();
            DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource();
            objectDataSource1.Constructor = new DevExpress.DataAccess.ObjectBinding.ObjectConstructorInfo();
            objectDataSource1.DataSource = SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.PirResultMessage;
            report.DataSource = objectDataSource1;
            if (ConfigurationManager.AppSettings["Environment"] == "Beta")
            {
                report.Watermark.Text = "BETA";
                report.Watermark.TextDirection = DirectionMode.ForwardDiagonal;
                report.Watermark.Font = new System.Drawing.Font(report.Watermark.Font.Name, 160);
                report.Watermark.ForeColor = System.Drawing.Color.Gray;
                report.Watermark.TextTransparency = 150;
                report.Watermark.ShowBehind = true;
                // On Beta only pages 1 to 5 carry the watermark.
                report.Watermark.PageRange = "1-5";
            }
            var pdfFilePath = Path.Combine(ReportPath, Globals.Default.DesignName + "_" + DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf");
            using (report)
            {
                //Apply PDF AppearanceOptions
                XtraPrinting.PdfExportOptions pdfExportOptions = new XtraPrinting.PdfExportOptions();
                pdfExportOptions = report.ExportOptions.Pdf;
                pdfExportOptions.ConvertImagesToJpeg = false;
                pdfExportOptions.ImageQuality = XtraPrinting.PdfJpegImageQuality.Highest;
                pdfExportOptions.PageRange = PageRange;

                pdfExportOptions.DocumentOptions.Application = "TORMEREX";
                pdfExportOptions.DocumentOptions.Author = "BRATERIO DESIGN TOOLS";
                pdfExportOptions.DocumentOptions.Keywords = "BRATERIO, Reporting, PDF";
                pdfExportOptions.DocumentOptions.Producer = Environment.UserName.ToString();
                pdfExportOptions.DocumentOptions.Subject = "ZALLEVO";
                pdfExportOptions.DocumentOptions.Title = "ZALLEVO";

                //Export it
                IList<String> exportErrors = pdfExportOptions.Validate();
                if (exportErrors.Count > 0)
                {
                    Console.WriteLine(String.Join(Environment.NewLine, exportErrors));
                }
                else
                {
                    report.ExportToPdf(pdfFilePath, pdfExportOptions);
                }
            }

            MainWindow window = Application.Current.Windows[0] as MainWindow;

            // Looks up earlier tabs named SpecialStructuralWallReport, which is also one of the
            // names OnLanguageReload matches.
            List<BaseLayoutItem> listSpecialStructuralWallReport = window.DocumentConatainer.Items.Where(x => x.Name == "SpecialStructuralWallReport").ToList();

            if (listSpecialStructuralWallReport != null && listSpecialStructuralWallReport.Count() > 0)
            {
                listSpecialStructuralWallReport[0].Closed = true;
            }

            DocumentPanel document = new DocumentPanel();
            document.Caption = LocalizedText.Report;
            document.Name = "SpecialStructuralWallReport";
            document.IsActive = true;
            document.ShowCloseButton = true;
            document.AllowFloat = false;
            document.FloatOnDoubleClick = false;
            document.Appearance.Normal.TabBackgroundColor = System.Windows.Media.Color.FromRgb(0, 0, 0);
            document.Appearance.Active.TabBackgroundColor = System.Windows.Media.Color.FromRgb(254, 189, 23);
            document.Appearance.Active.Foreground = System.Windows.Media.Brushes.Black;
            document.Appearance.Normal.Foreground = System.Windows.Media.Brushes.Black;
            Frame frame = new Frame();
            frame.BorderBrush = System.Windows.Media.Brushes.Black;
            frame.BorderThickness = new System.Windows.Thickness(2);
            try
            {
                var viewPdf = new PDFDocumentViewer();
                viewPdf.pdfViewer.OpenDocument(pdfFilePath);
                frame.Content = viewPdf;
            }
            catch (Exception ex)
            {
                // Falls back to a WebBrowser pointed at the same file after logging which case
                // applied.
                applicationLogger.ErrorAsync(listSpecialStructuralWallReport.Count() > 0 ? "Error while updating SpecialStructuralWallReport.pdf" : "Error while displaying SpecialStructuralWallReport.pdf", ex);
                WebBrowser webbrowser = new WebBrowser();
                webbrowser.Navigate(new Uri(pdfFilePath));
                frame.Content = webbrowser;
            }

            document.Content = frame;
            window.DocumentConatainer.Add(document);
        }
        catch (Exception ex)
        {
            // Same handling as the other report methods: log, close the hosting window, then show
            // the message box.
            applicationLogger.ErrorAsync("Error while getting reportSummary SSW", ex);
            Window window = Window.GetWindow(this);
            window.Close();
            MessageBox.WPFMessageBox.Show(LocalizedText.Reports, LocalizedText.ReportGenerationError, ex.Message.ToString(), MessageBox.WPFMessageBoxButtons.OK);
        }
    }

    /// <summary>
    /// Follows the same flow for the special moment frame report. It binds SpecialMomentFrame's
    /// PirResultMessage, watermarks pages 1 to 5 on Beta, and shows the PDF in a tab named
    /// SpecialMomentFrameReport.
    /// </summary>
    private void ReportSummaryforSpecialMomentFrame()
    {
        try
        {
            string PageRange = string.Empty;
            SpecialMomentFrameXtraReport report = new SpecialMomentFrameXtraReport();
            DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource();
            objectDataSource1.Constructor = new DevExpress.DataAccess.ObjectBinding.ObjectConstructorInfo();
            objectDataSource1.DataSource = SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.PirResultMessage;
            report.DataSource = objectDataSource1;
            if (ConfigurationManager.AppSettings["Environment"] == "Beta")
            {
                report.Watermark.Text = "BETA";
                report.Watermark.TextDirection = DirectionMode.ForwardDiagonal;
                report.Watermark.Font = new System.Drawing.Font(report.Watermark.Font.Name, 160);
                report.Watermark.ForeColor = System.Drawing.Color.Gray;
                report.Watermark.TextTransparency = 150;
                report.Watermark.ShowBehind = true;
                report.Watermark.PageRange = "1-5";
            }
            var pdfFilePath = Path.Combine(ReportPath, Globals.Default.DesignName + "_" + DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf");
            using (report)
            {
                //Apply PDF AppearanceOptions
                XtraPrinting.PdfExportOptions pdfExportOptions = new XtraPrinting.PdfExportOptions();
                pdfExportOptions = report.ExportOptions.Pdf;
                pdfExportOptions.ConvertImagesToJpeg = false;
                pdfExportOptions.ImageQuality = XtraPrinting.PdfJpegImageQuality.Highest;
                pdfExportOptions.PageRange = PageRange;

                pdfExportOptions.DocumentOptions.Application = "TORMEREX";
                pdfExportOptions.DocumentOptions.Author = "BRATERIO DESIGN TOOLS";
                pdfExportOptions.DocumentOptions.Keywords = "BRATERIO, Reporting, PDF";
                pdfExportOptions.DocumentOptions.Producer = Environment.UserName.ToString();
                pdfExportOptions.DocumentOptions.Subject = "ZALLEVO";
                pdfExportOptions.DocumentOptions.Title = "ZALLEVO";

                //Export it
                IList<String> exportErrors = pdfExportOptions.Validate();
                if (exportErrors.Count > 0)
                {
                    Console.WriteLine(String.Join(Environment.NewLine, exportErrors));
                }
                else
                {
                    report.ExportToPdf(pdfFilePath, pdfExportOptions);
                }
            }

            MainWindow window = Application.Current.Windows[0] as MainWindow;
            // Only the first earlier SpecialMomentFrameReport tab, if any, is marked closed below.
            List<BaseLayoutItem> listSpecialMomentFrameReport = window.DocumentConatainer.Items.Where(x => x.Name == "SpecialMomentFrameReport").ToList();

            if (listSpecialMomentFrameReport != null && listSpecialMomentFrameReport.Count() > 0)
            {
                listSpecialMomentFrameReport[0].Closed = true;
            }

            DocumentPanel document = new DocumentPanel();
            document.Caption = LocalizedText.Report;
            document.Name = "SpecialMomentFrameReport";
            document.IsActive = true;
            document.ShowCloseButton = true;
            document.AllowFloat = false;
            document.FloatOnDoubleClick = false;
            document.Appearance.Normal.TabBackgroundColor = System.Windows.Media.Color.FromRgb(0, 0, 0);
            document.Appearance.Active.TabBackgroundColor = System.Windows.Media.Color.FromRgb(254, 189, 23);
            document.Appearance.Active.Foreground = System.Windows.Media.Brushes.Black;
            document.Appearance.Normal.Foreground = System.Windows.Media.Brushes.Black;
            Frame frame = new Frame();
            frame.BorderBrush = System.Windows.Media.Brushes.Black;
            frame.BorderThickness = new System.Windows.Thickness(2);
            try
            {
                var viewPdf = new PDFDocumentViewer();
                viewPdf.pdfViewer.OpenDocument(pdfFilePath);
                frame.Content = viewPdf;
            }
            catch (Exception ex)
            {
                // Logs either the update or the display message and swaps in a WebBrowser pointed
                // at the file.
                applicationLogger.ErrorAsync(listSpecialMomentFrameReport.Count() > 0 ? "Error while updating SpecialMomentFrameReport.pdf" : "Error while displaying SpecialMomentFrameReport.pdf", ex);
                WebBrowser webbrowser = new WebBrowser();
                webbrowser.Navigate(new Uri(pdfFilePath));
                frame.Content = webbrowser;
            }
            document.Content = frame;
            window.DocumentConatainer.Add(document);
        }
        catch (Exception ex)
        {
            // Same failure handling as the other report methods.
            applicationLogger.ErrorAsync("Error while getting reportSummary SMF", ex);
            Window window = Window.GetWindow(this);
            window.Close();
            MessageBox.WPFMessageBox.Show(LocalizedText.Reports, LocalizedText.ReportGenerationError, ex.Message.ToString(), MessageBox.WPFMessageBoxButtons.OK);
        }
    }

    /// <summary>
    /// Follows the same flow for starter bars, with StarterBarsXtraReport, StarterBar's
    /// PirResultMessage and a tab named StarterBarsReport.
    /// </summary>
    private void ReportSummaryforStarterBars()
    {
        try
        {
            string PageRange = string.Empty;
            StarterBarsXtraReport report = new StarterBarsXtraReport();
            DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource();
            objectDataSource1.Constructor = new DevExpress.DataAccess.ObjectBinding.ObjectConstructorInfo();
            objectDataSource1.DataSource = StarterBar.Instance._starterBarBusinessObject.PirResultMessage;
            report.DataSource = objectDataSource1;
            if (ConfigurationManager.AppSettings["Environment"] == "Beta")
            {
                report.Watermark.Text = "BETA";
                report.Watermark.TextDirection = DirectionMode.ForwardDiagonal;
                report.Watermark.Font = new System.Drawing.Font(report.Watermark.Font.Name, 160);
                report.Watermark.ForeColor = System.Drawing.Color.Gray;
                report.Watermark.TextTransparency = 150;
                report.Watermark.ShowBehind = true;
                report.Watermark.PageRange = "1-5";
            }
            var pdfFilePath = Path.Combine(ReportPath, Globals.Default.DesignName + "_" + DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf");
            using (report)
            {
                //Apply PDF AppearanceOptions
                XtraPrinting.PdfExportOptions pdfExportOptions = new XtraPrinting.PdfExportOptions();
                pdfExportOptions = report.ExportOptions.Pdf;
                pdfExportOptions.ConvertImagesToJpeg = false;
                pdfExportOptions.ImageQuality = XtraPrinting.PdfJpegImageQuality.Highest;
                pdfExportOptions.PageRange = PageRange;

                pdfExportOptions.DocumentOptions.Application = "TORMEREX";
                pdfExportOptions.DocumentOptions.Author = "BRATERIO DESIGN TOOLS";
                pdfExportOptions.DocumentOptions.Keywords = "BRATERIO, Reporting, PDF";
                pdfExportOptions.DocumentOptions.Producer = Environment.UserName.ToString();
                pdfExportOptions.DocumentOptions.Subject = "ZALLEVO";
                pdfExportOptions.DocumentOptions.Title = "ZALLEVO";

                //Export it
                IList<String> exportErrors = pdfExportOptions.Validate();
                if (exportErrors.Count > 0)
                {
                    Console.WriteLine(String.Join(Environment.NewLine, exportErrors));
                }
                else
                {
                    report.ExportToPdf(pdfFilePath, pdfExportOptions);
                }
            }

            MainWindow window = Application.Current.Windows[0] as MainWindow;

            // Finds earlier tabs named StarterBarsReport so the first one can be marked closed.
            List<BaseLayoutItem> listStarterBarsReport = window.DocumentConatainer.Items.Where(x => x.Name == "StarterBarsReport").ToList();

            if (listStarterBarsReport != null && listStarterBarsReport.Count() > 0)
            {
                listStarterBarsReport[0].Closed = true;
            }

            DocumentPanel document = new DocumentPanel();
            document.Caption = LocalizedText.Report;
            document.Name = "StarterBarsReport";
            document.IsActive = true;
            document.ShowCloseButton = true;
            document.AllowFloat = false;
            document.FloatOnDoubleClick = false;
            // Unlike the lap-splice, shear-dowel, structural-wall and moment-frame tabs, the
            // inactive background here uses the same RGB colour as the active one.
            document.Appearance.Normal.TabBackgroundColor = System.Windows.Media.Color.FromRgb(254, 189, 23);
            document.Appearance.Active.TabBackgroundColor = System.Windows.Media.Color.FromRgb(254, 189, 23);
            document.Appearance.Active.Foreground = System.Windows.Media.Brushes.Black;
            document.Appearance.Normal.Foreground = System.Windows.Media.Brushes.Black;
            Frame frame = new Frame();
            frame.BorderBrush = System.Windows.Media.Brushes.Black;
            frame.BorderThickness = new System.Windows.Thickness(2);
            try
            {
                var viewPdf = new PDFDocumentViewer();
                viewPdf.pdfViewer.OpenDocument(pdfFilePath);
                frame.Content = viewPdf;
            }
            catch (Exception ex)
            {
                // Logs either the update or the display message, then uses the WebBrowser
                // fallback.
                applicationLogger.ErrorAsync(listStarterBarsReport.Count() > 0 ? "Error while updating StarterBarsReport.pdf" : "Error while displaying StarterBarsReport.pdf", ex);
                WebBrowser webbrowser = new WebBrowser();
                webbrowser.Navigate(new Uri(pdfFilePath));
                frame.Content = webbrowser;
            }

            document.Content = frame;
            window.DocumentConatainer.Add(document);
        }
        catch (Exception ex)
        {
            applicationLogger.ErrorAsync("Error while getting reportSummary starterbars", ex);
            Window window = Window.GetWindow(this);
            window.Close();
            MessageBox.WPFMessageBox.Show(LocalizedText.Reports, LocalizedText.ReportGenerationError, ex.Message.ToString(), MessageBox.WPFMessageBoxButtons.OK);
        }
    }

    /// <summary>
    /// Builds the rectangular-slab report. It differs from the PIR methods in three ways. The
    /// report class depends on the selected design method. The FEA plate utilization is computed on
    /// the business object before binding. The tab is created only when export validation passes,
    /// inside the using block, and the viewer reads a FileStream.
    /// </summary>
    private void ReportSummaryforRectangularSlab()
    {
        try
        {
            string PageRange = string.Empty;
            // This instance is only a placeholder; both branches below replace it.
            DevExpress.XtraReports.UI.XtraReport report = new XtraReport();
            // Design method values 3 and 38 select CBPRectangularSlabforCENXtraReport. Any other
            // value selects CBPRectangularSlabXtraReportNew.
            if (Globals.Default.SelectedDesignMethod.Value == 3 || Globals.Default.SelectedDesignMethod.Value == 38)
            {
                report = new CBPRectangularSlabforCENXtraReport();
            }
            else
            {
                report = new CBPRectangularSlabXtraReportNew();
            }
            DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource();
            objectDataSource1.Constructor = new DevExpress.DataAccess.ObjectBinding.ObjectConstructorInfo();

            // The utilization is computed only when FEA is enabled and the status is valid.
            // Otherwise BasePlateUtilizationValue keeps whatever value it already had.
            if (ConfigurationManager.AppSettings["FEAEnabled"] == "true" && RectangularSlab.Instance._rectangularSlabBusinessObject.IsFEAStatusValid)
            {
                // Utilization is the maximum yield stress divided by strength times safety factor.
                // For example, 180 / (250 × 0.9) = 180 / 225 = 0.8. The status flag set on the
                // next line was already true for the code to enter this block.
                RectangularSlab.Instance._rectangularSlabBusinessObject.BasePlateUtilizationValue = RectangularSlab.Instance._rectangularSlabBusinessObject.MaxYieldStress /
                    (RectangularSlab.Instance._rectangularSlabBusinessObject.Strength * RectangularSlab.Instance._rectangularSlabBusinessObject.SafetyFactor);
                RectangularSlab.Instance._rectangularSlabBusinessObject.IsFEAStatusValid = true;
            }

            // The whole slab business object is the data source, so the VisualImage and
            // VisualFEAImage set by the capture methods are part of what the report binds.
            objectDataSource1.DataSource = RectangularSlab.Instance._rectangularSlabBusinessObject;
            report.DataSource = objectDataSource1;

            JavaScriptSerializer js = new JavaScriptSerializer();

            js.MaxJsonLength = Int32.MaxValue;

            if (ConfigurationManager.AppSettings["Environment"] == "Beta")
            {
                report.Watermark.Text = "BETA";
                report.Watermark.TextDirection = DirectionMode.ForwardDiagonal;
                report.Watermark.Font = new System.Drawing.Font(report.Watermark.Font.Name, 160);
                report.Watermark.ForeColor = System.Drawing.Color.Gray;
                report.Watermark.TextTransparency = 150;
                report.Watermark.ShowBehind = true;
                // This report watermarks pages 1 to 13 on Beta.
                report.Watermark.PageRange = "1-13";
            }
            // Uses the same timestamped naming under ReportPath as the other methods.
            var pdfFilePath = Path.Combine(ReportPath, Globals.Default.DesignName + "_" + DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf");
            using (report)
            {
                //Apply PDF AppearanceOptions
                XtraPrinting.PdfExportOptions pdfExportOptions = new XtraPrinting.PdfExportOptions();
                pdfExportOptions = report.ExportOptions.Pdf;
                pdfExportOptions.ConvertImagesToJpeg = false;
                pdfExportOptions.ImageQuality = XtraPrinting.PdfJpegImageQuality.Highest;
                pdfExportOptions.PageRange = PageRange;

                pdfExportOptions.DocumentOptions.Application = "TORMEREX";
                pdfExportOptions.DocumentOptions.Author = "BRATERIO DESIGN TOOLS";
                pdfExportOptions.DocumentOptions.Keywords = "BRATERIO, Reporting, PDF";
                pdfExportOptions.DocumentOptions.Producer = Environment.UserName.ToString();
                pdfExportOptions.DocumentOptions.Subject = "ZALLEVO";
                pdfExportOptions.DocumentOptions.Title = "ZALLEVO";

                //Export it
                IList<String> exportErrors = pdfExportOptions?.Validate();
                // The null-conditional call and the null check guard against a missing options
                // object. Validation errors go to the application log, not the console, and in
                // that case no file is written and no tab is created.
                if (exportErrors != null && exportErrors.Count > 0)
                {
                    applicationLogger.ErrorAsync(String.Join(Environment.NewLine, exportErrors));
                }
                else
                {
                    report.ExportToPdf(pdfFilePath, pdfExportOptions);

                    // Tab handling sits inside the export branch here, so a tab appears only after
                    // ExportToPdf has returned.
                    MainWindow window = Application.Current.Windows[0] as MainWindow;

                    List<BaseLayoutItem> listRectangularSlabReport = window.DocumentConatainer.Items.Where(x => x.Name == "RectangularSlabReport").ToList();

                    if (listRectangularSlabReport != null && listRectangularSlabReport.Count > 0)
                    {
                        // Only the first earlier RectangularSlabReport tab is marked closed.
                        listRectangularSlabReport[0].Closed = true;
                    }

                    // The panel is set up as in the other methods, with the same colour for
                    // inactive and active tab backgrounds.
                    DocumentPanel document = new DocumentPanel();
                    document.Caption = LocalizedText.Report;
                    document.Name = "RectangularSlabReport";
                    document.IsActive = true;
                    document.ShowCloseButton = true;
                    document.AllowFloat = false;
                    document.FloatOnDoubleClick = false;
                    document.Appearance.Normal.TabBackgroundColor = System.Windows.Media.Color.FromRgb(254, 189, 23);
                    document.Appearance.Active.TabBackgroundColor = System.Windows.Media.Color.FromRgb(254, 189, 23);
                    document.Appearance.Active.Foreground = System.Windows.Media.Brushes.Black;
                    document.Appearance.Normal.Foreground = System.Windows.Media.Brushes.Black;
                    Frame frame = new Frame();
                    frame.BorderBrush = System.Windows.Media.Brushes.Black;
                    frame.BorderThickness = new System.Windows.Thickness(2);
                    try
                    {
                        var viewPdf = new PDFDocumentViewer();
                        // A newly constructed object is never null, so only the pdfViewer check
                        // can skip the assignment. If it does, the tab is added with an empty
                        // frame.
                        if (viewPdf != null && viewPdf.pdfViewer != null)
                        {
                            // DetachStreamOnLoadComplete is set before DocumentSource so that it
                            // applies to this load. The document is read through a read-only
                            // FileStream rather than a path.
                            viewPdf.pdfViewer.DetachStreamOnLoadComplete = true;
                            viewPdf.pdfViewer.DocumentSource = new System.IO.FileStream(pdfFilePath, FileMode.Open, FileAccess.Read);
                            frame.Content = viewPdf;
                        }
                    }
                    catch (Exception ex)
                    {
                        // The message here always says updating, whether or not an earlier tab
                        // existed. The fallback is the same WebBrowser navigation as in the other
                        // methods.
                        applicationLogger.ErrorAsync("Error while updating RectangularSlabReport.pdf", ex);
                        WebBrowser webbrowser = new WebBrowser();
                        webbrowser.Navigate(new Uri(pdfFilePath));
                        frame.Content = webbrowser;
                    }

                    document.Content = frame;
                    window.DocumentConatainer.Add(document);
                }
            }
        }
        catch (Exception ex)
        {
            // Logs the error, closes the hosting window and shows the error message box.
            applicationLogger.ErrorAsync("Error while getting reportSummary RectangularSlab", ex);
            Window window = Window.GetWindow(this);
            window.Close();
            MessageBox.WPFMessageBox.Show(LocalizedText.Reports, LocalizedText.ReportGenerationError, ex.Message.ToString(), MessageBox.WPFMessageBoxButtons.OK);
        }
    }

    /// <summary>
    /// Builds the soffit-of-deck report. It binds SoffitOfDeckMemberXtraReport to the whole soffit
    /// business object and watermarks pages 1 to 10 on Beta. Like the PIR methods, it builds the
    /// tab after the using block, so a failed validation still leads to a tab.
    /// </summary>
    private void ReportSummaryforSoffitOfDeckMember()
    {
        try
        {
            string PageRange = string.Empty;
            SoffitOfDeckMemberXtraReport report = new SoffitOfDeckMemberXtraReport();
            DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource();
            objectDataSource1.Constructor = new DevExpress.DataAccess.ObjectBinding.ObjectConstructorInfo();
            // Binding the whole object puts the VisualImage from GetDeck3DModel and the output of
            // the earlier warnings step in the data source.
            objectDataSource1.DataSource = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject;
            report.DataSource = objectDataSource1;
            if (ConfigurationManager.AppSettings["Environment"] == "Beta")
            {
                report.Watermark.Text = "BETA";
                report.Watermark.TextDirection = DirectionMode.ForwardDiagonal;
                report.Watermark.Font = new System.Drawing.Font(report.Watermark.Font.Name, 160);
                report.Watermark.ForeColor = System.Drawing.Color.Gray;
                report.Watermark.TextTransparency = 150;
                report.Watermark.ShowBehind = true;
                report.Watermark.PageRange = "1-10";
            }
            var pdfFilePath = Path.Combine(ReportPath, Globals.Default.DesignName + "_" + DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf");
            using (report)
            {
                //Apply PDF AppearanceOptions
                XtraPrinting.PdfExportOptions pdfExportOptions = new XtraPrinting.PdfExportOptions();
                pdfExportOptions = report.ExportOptions.Pdf;
                pdfExportOptions.ConvertImagesToJpeg = false;
                pdfExportOptions.ImageQuality = XtraPrinting.PdfJpegImageQuality.Highest;
                pdfExportOptions.PageRange = PageRange;

                pdfExportOptions.DocumentOptions.Application = "TORMEREX";
                pdfExportOptions.DocumentOptions.Author = "BRATERIO DESIGN TOOLS";
                pdfExportOptions.DocumentOptions.Keywords = "BRATERIO, Reporting, PDF";
                pdfExportOptions.DocumentOptions.Producer = Environment.UserName.ToString();
                pdfExportOptions.DocumentOptions.Subject = "ZALLEVO";
                pdfExportOptions.DocumentOptions.Title = "ZALLEVO";

                //Export it
                IList<String> exportErrors = pdfExportOptions?.Validate();
                // exportErrors is null-checked because of the null-conditional call above. Any
                // errors go to the console only.
                if (exportErrors != null && exportErrors.Count > 0)
                {
                    Console.WriteLine(String.Join(Environment.NewLine, exportErrors));
                }
                else
                {
                    report.ExportToPdf(pdfFilePath, pdfExportOptions);
                }
            }

            MainWindow window = Application.Current.Windows[0] as MainWindow;

            // Looks for earlier tabs named SoffitOfDeckMemberReport.
            List<BaseLayoutItem> listSoffitOfDeckMemberReport = window.DocumentConatainer.Items.Where(x => x.Name == "SoffitOfDeckMemberReport").ToList();

            if (listSoffitOfDeckMemberReport != null && listSoffitOfDeckMemberReport.Count > 0)
            {
                listSoffitOfDeckMemberReport[0].Closed = true;
            }

            DocumentPanel document = new DocumentPanel();
            document.Caption = LocalizedText.Report;
            document.Name = "SoffitOfDeckMemberReport";
            document.IsActive = true;
            document.ShowCloseButton = true;
            document.AllowFloat = false;
            document.FloatOnDoubleClick = false;
            document.Appearance.Normal.TabBackgroundColor = System.Windows.Media.Color.FromRgb(254, 189, 23);
            document.Appearance.Active.TabBackgroundColor = System.Windows.Media.Color.FromRgb(254, 189, 23);
            document.Appearance.Active.Foreground = System.Windows.Media.Brushes.Black;
            document.Appearance.Normal.Foreground = System.Windows.Media.Brushes.Black;
            Frame frame = new Frame();
            frame.BorderBrush = System.Windows.Media.Brushes.Black;
            frame.BorderThickness = new System.Windows.Thickness(2);
            try
            {
                var viewPdf = new PDFDocumentViewer();
                // Opens the file by path. If that throws, the catch logs it and falls back to the
                // WebBrowser.
                viewPdf.pdfViewer.OpenDocument(pdfFilePath);
                frame.Content = viewPdf;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync(listSoffitOfDeckMemberReport.Count > 0 ? "Error while updating SoffitOfDeckMemberReport.pdf" : "Error while displaying SoffitOfDeckMemberReport.pdf", ex);
                WebBrowser webbrowser = new WebBrowser();
                webbrowser.Navigate(new Uri(pdfFilePath));
                frame.Content = webbrowser;
            }

            document.Content = frame;
            window.DocumentConatainer.Add(document);
        }
        catch (Exception ex)
        {
            // Same failure handling as the other report methods.
            applicationLogger.ErrorAsync("Error while getting reportSummary of SoffitOfDeckMember", ex);
            Window window = Window.GetWindow(this);
            window.Close();
            MessageBox.WPFMessageBox.Show(LocalizedText.Reports, LocalizedText.ReportGenerationError, ex.Message.ToString(), MessageBox.WPFMessageBoxButtons.OK);
        }
    }

    /// <summary>
    /// Uses the slab business object and the same FEA utilization step as
    /// ReportSummaryforRectangularSlab. It always binds CBPRectangularSlabXtraReportNew, whatever
    /// the design method, and opens the PDF by path in a tab named TopOfDeckMemberReport that is
    /// built after the using block.
    /// </summary>
    private void ReportSummaryforTopOfDeckMember()
    {
        try
        {
            string PageRange = string.Empty;
            CBPRectangularSlabXtraReportNew report = new CBPRectangularSlabXtraReportNew();

            DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource();
            objectDataSource1.Constructor = new DevExpress.DataAccess.ObjectBinding.ObjectConstructorInfo();

            if (ConfigurationManager.AppSettings["FEAEnabled"] == "true" && RectangularSlab.Instance._rectangularSlabBusinessObject.IsFEAStatusValid)
            {
                // Same formula as in the rectangular-slab method, computed again from the current
                // values on every run; for example, 180 / (250 × 0.9) gives 0.8.
                RectangularSlab.Instance._rectangularSlabBusinessObject.BasePlateUtilizationValue = RectangularSlab.Instance._rectangularSlabBusinessObject.MaxYieldStress /
                    (RectangularSlab.Instance._rectangularSlabBusinessObject.Strength * RectangularSlab.Instance._rectangularSlabBusinessObject.SafetyFactor);
                RectangularSlab.Instance._rectangularSlabBusinessObject.IsFEAStatusValid = true;
            }
            // Binds the whole slab business object, which holds VisualImage and, with FEA enabled
            // and a valid status, VisualFEAImage.
            objectDataSource1.DataSource = RectangularSlab.Instance._rectangularSlabBusinessObject;
            report.DataSource = objectDataSource1;
            if (ConfigurationManager.AppSettings["Environment"] == "Beta")
            {
                report.Watermark.Text = "BETA";
                report.Watermark.TextDirection = DirectionMode.ForwardDiagonal;
                report.Watermark.Font = new System.Drawing.Font(report.Watermark.Font.Name, 160);
                report.Watermark.ForeColor = System.Drawing.Color.Gray;
                report.Watermark.TextTransparency = 150;
                report.Watermark.ShowBehind = true;
                // Pages 1 to 10 carry the watermark on Beta.
                report.Watermark.PageRange = "1-10";
            }

            var pdfFilePath = Path.Combine(ReportPath, Globals.Default.DesignName + "_" + DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf");
            using (report)
            {
                //Apply PDF AppearanceOptions
                XtraPrinting.PdfExportOptions pdfExportOptions = new XtraPrinting.PdfExportOptions();
                pdfExportOptions = report.ExportOptions.Pdf;
                pdfExportOptions.ConvertImagesToJpeg = false;
                pdfExportOptions.ImageQuality = XtraPrinting.PdfJpegImageQuality.Highest;
                pdfExportOptions.PageRange = PageRange;

                pdfExportOptions.DocumentOptions.Application = "TORMEREX";
                pdfExportOptions.DocumentOptions.Author = "BRATERIO DESIGN TOOLS";
                pdfExportOptions.DocumentOptions.Keywords = "BRATERIO, Reporting, PDF";
                pdfExportOptions.DocumentOptions.Producer = Environment.UserName.ToString();
                pdfExportOptions.DocumentOptions.Subject = "ZALLEVO";
                pdfExportOptions.DocumentOptions.Title = "ZALLEVO";

                //Export it
                IList<String> exportErrors = pdfExportOptions?.Validate();
                // A failed validation is only written to the console; the tab below still opens
                // this path.
                if (exportErrors != null && exportErrors.Count > 0)
                {
                    Console.WriteLine(String.Join(Environment.NewLine, exportErrors));
                }
                else
                {
                    report.ExportToPdf(pdfFilePath, pdfExportOptions);
                }
            }
            MainWindow window = Application.Current.Windows[0] as MainWindow;

            // Looks for earlier tabs named TopOfDeckMemberReport, one of the names
            // OnLanguageReload also removes.
            List<BaseLayoutItem> listTopOfDeckMemberReport = window.DocumentConatainer.Items.Where(x => x.Name == "TopOfDeckMemberReport").ToList();

            if (listTopOfDeckMemberReport != null && listTopOfDeckMemberReport.Count > 0)
            {
                listTopOfDeckMemberReport[0].Closed = true;
            }
            DocumentPanel document = new DocumentPanel();
            document.Caption = LocalizedText.Report;
            document.Name = "TopOfDeckMemberReport";
            document.IsActive = true;
            document.ShowCloseButton = true;
            document.AllowFloat = false;
            document.FloatOnDoubleClick = false;
            document.Appearance.Normal.TabBackgroundColor = System.Windows.Media.Color.FromRgb(254, 189, 23);
            document.Appearance.Active.TabBackgroundColor = System.Windows.Media.Color.FromRgb(254, 189, 23);
            document.Appearance.Active.Foreground = System.Windows.Media.Brushes.Black;
            document.Appearance.Normal.Foreground = System.Windows.Media.Brushes.Black;
            Frame frame = new Frame();
            frame.BorderBrush = System.Windows.Media.Brushes.Black;
            frame.BorderThickness = new System.Windows.Thickness(2);
            try
            {
                var viewPdf = new PDFDocumentViewer();
                viewPdf.pdfViewer.OpenDocument(pdfFilePath);
                frame.Content = viewPdf;
            }
            catch (Exception ex)
            {
                // Logs either the update or the display message, then uses the WebBrowser
                // fallback.
                applicationLogger.ErrorAsync(listTopOfDeckMemberReport.Count > 0 ? "Error while updating TopOfDeckMemberReport.pdf" : "Error while displaying TopOfDeckMemberReport.pdf", ex);
                WebBrowser webbrowser = new WebBrowser();
                webbrowser.Navigate(new Uri(pdfFilePath));
                frame.Content = webbrowser;
            }

            document.Content = frame;
            window.DocumentConatainer.Add(document);
        }
        catch (Exception ex)
        {
            // Same failure handling as the other report methods.
            applicationLogger.ErrorAsync("Error while getting reportSummary of TopOfDeckMember", ex);
            Window window = Window.GetWindow(this);
            window.Close();
            MessageBox.WPFMessageBox.Show(LocalizedText.Reports, LocalizedText.ReportGenerationError, ex.Message.ToString(), MessageBox.WPFMessageBoxButtons.OK);
        }
    }

    /// <summary>
    /// Builds the base-mounted equipment report from the whole BaseMounted business object, in the
    /// same steps as the soffit method, with a tab named BaseMountedReport.
    /// </summary>
    private void ReportSummaryforBaseMounted()
    {
        try
        {
            string PageRange = string.Empty;
            BaseMountedXtraReport report = new BaseMountedXtraReport();
            DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource();
            objectDataSource1.Constructor = new DevExpress.DataAccess.ObjectBinding.ObjectConstructorInfo();
            // Binds the object where GetBMEModel stored the image and where the BME warnings step
            // ran.
            objectDataSource1.DataSource = BaseMounted.Instance._baseMountedBusinessObject;
            report.DataSource = objectDataSource1;
            if (ConfigurationManager.AppSettings["Environment"] == "Beta")
            {
                report.Watermark.Text = "BETA";
                report.Watermark.TextDirection = DirectionMode.ForwardDiagonal;
                report.Watermark.Font = new System.Drawing.Font(report.Watermark.Font.Name, 160);
                report.Watermark.ForeColor = System.Drawing.Color.Gray;
                report.Watermark.TextTransparency = 150;
                report.Watermark.ShowBehind = true;
                // Pages 1 to 10 carry the watermark on Beta.
                report.Watermark.PageRange = "1-10";
            }
            var pdfFilePath = Path.Combine(ReportPath, Globals.Default.DesignName + "_" + DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf");
            using (report)
            {
                //Apply PDF AppearanceOptions
                XtraPrinting.PdfExportOptions pdfExportOptions = new XtraPrinting.PdfExportOptions();
                pdfExportOptions = report.ExportOptions.Pdf;
                pdfExportOptions.ConvertImagesToJpeg = false;
                pdfExportOptions.ImageQuality = XtraPrinting.PdfJpegImageQuality.Highest;
                pdfExportOptions.PageRange = PageRange;

                pdfExportOptions.DocumentOptions.Application = "TORMEREX";
                pdfExportOptions.DocumentOptions.Author = "BRATERIO DESIGN TOOLS";
                pdfExportOptions.DocumentOptions.Keywords = "BRATERIO, Reporting, PDF";
                pdfExportOptions.DocumentOptions.Producer = Environment.UserName.ToString();
                pdfExportOptions.DocumentOptions.Subject = "ZALLEVO";
                pdfExportOptions.DocumentOptions.Title = "ZALLEVO";

                //Export it
                IList<String> exportErrors = pdfExportOptions?.Validate();
                if (exportErrors != null && exportErrors.Count > 0)
                {
                    Console.WriteLine(String.Join(Environment.NewLine, exportErrors));
                }
                else
                {
                    report.ExportToPdf(pdfFilePath, pdfExportOptions);
                }
            }

            MainWindow window = Application.Current.Windows[0] as MainWindow;

            // Finds an earlier BaseMountedReport tab. The count found here also decides, further
            // down, whether the viewer's save command runs.
            List<BaseLayoutItem> listBaseMountedReport = window.DocumentConatainer.Items.Where(x => x.Name == "BaseMountedReport").ToList();

            if (listBaseMountedReport != null && listBaseMountedReport.Count > 0)
            {
                listBaseMountedReport[0].Closed = true;
            }

            DocumentPanel document = new DocumentPanel();
            document.Caption = LocalizedText.Report;
            document.Name = "BaseMountedReport";
            document.IsActive = true;
            document.ShowCloseButton = true;
            document.AllowFloat = false;
            document.FloatOnDoubleClick = false;
            document.Appearance.Normal.TabBackgroundColor = System.Windows.Media.Color.FromRgb(254, 189, 23);
            document.Appearance.Active.TabBackgroundColor = System.Windows.Media.Color.FromRgb(254, 189, 23);
            document.Appearance.Active.Foreground = System.Windows.Media.Brushes.Black;
            document.Appearance.Normal.Foreground = System.Windows.Media.Brushes.Black;
            Frame frame = new Frame();
            frame.BorderBrush = System.Windows.Media.Brushes.Black;
            frame.BorderThickness = new System.Windows.Thickness(2);
            try
            {
                var viewPdf = new PDFDocumentViewer();
                viewPdf.pdfViewer.OpenDocument(pdfFilePath);
                // On a regeneration, meaning an earlier BaseMountedReport tab was found, the
                // viewer's SaveAsCommand runs right after the new file is opened. On a first run
                // it does not run.
                if (listBaseMountedReport.Count > 0)
                    viewPdf.pdfViewer.SaveAsCommand.Execute(null);
                frame.Content = viewPdf;
            }
            catch (Exception ex)
            {
                // An exception from opening the file or from the save command leads here and to
                // the WebBrowser fallback.
                applicationLogger.ErrorAsync(listBaseMountedReport.Count > 0 ? "Error while updating BaseMountedReport.pdf" : "Error while displaying BaseMountedReport.pdf", ex);
                WebBrowser webbrowser = new WebBrowser();
                webbrowser.Navigate(new Uri(pdfFilePath));
                frame.Content = webbrowser;
            }

            document.Content = frame;
            window.DocumentConatainer.Add(document);
        }
        catch (Exception ex)
        {
            // Same failure handling as the other report methods.
            applicationLogger.ErrorAsync("Error while getting reportSummary of BaseMounted", ex);
            Window window = Window.GetWindow(this);
            window.Close();
            MessageBox.WPFMessageBox.Show(LocalizedText.Reports, LocalizedText.ReportGenerationError, ex.Message.ToString(), MessageBox.WPFMessageBoxButtons.OK);
        }
    }

    /// <summary>
    /// Builds the masonry report from a clone of the CMU business object, filling in the
    /// calculation result on that clone when it is missing. It shows the report the same way as the
    /// rectangular-slab method: the tab is created only after a valid export, the viewer reads a
    /// FileStream, and the tab is named CMUWallReport.
    /// </summary>
    private void ReportSummaryforCMUWallSlab()
    {
        try
        {
            string PageRange = string.Empty;
            // Only design method values 2 and 40 replace this instance with MasonaryReport. For
            // any other value, this plain XtraReport is what gets bound and exported.
            DevExpress.XtraReports.UI.XtraReport report = new XtraReport();
            if (Globals.Default.SelectedDesignMethod.Value == 2 || Globals.Default.SelectedDesignMethod.Value == 40)
            {
                report = new MasonaryReport();
            }
            DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource();
            objectDataSource1.Constructor = new DevExpress.DataAccess.ObjectBinding.ObjectConstructorInfo();
            // The report binds to the object returned by ObjectCopier.Clone, and crResult is
            // filled in on that object below, not on the singleton's field.
            CMUWallBusinessObject cmuWallBusinessObject = ObjectCopier.Clone(MasonryCMUWall.Instance._CMUWallBusinessObject);
            // Precondition: Result on the clone is non-null, because only its crResult is checked.
            // When crResult is missing, a new MasonryCalculator computes the masonry for the
            // clone, and only the crResult of that computation is copied over.
            if (cmuWallBusinessObject.Result.crResult == null)
            {
                var result = new DALRONO.TORMEREX.Data.MasonryCalculations.MasonryCalculator().ComputeMasonry(cmuWallBusinessObject);
                cmuWallBusinessObject.Result.crResult = result.crResult;
            }

            objectDataSource1.DataSource = cmuWallBusinessObject;
            report.DataSource = objectDataSource1;
            JavaScriptSerializer js = new JavaScriptSerializer();
            js.MaxJsonLength = Int32.MaxValue;

            if (ConfigurationManager.AppSettings["Environment"] == "Beta")
            {
                report.Watermark.Text = "BETA";
                report.Watermark.TextDirection = DirectionMode.ForwardDiagonal;
                report.Watermark.Font = new System.Drawing.Font(report.Watermark.Font.Name, 160);
                report.Watermark.ForeColor = System.Drawing.Color.Gray;
                report.Watermark.TextTransparency = 150;
                report.Watermark.ShowBehind = true;
                // Pages 1 to 13 carry the watermark on Beta, the same range as the
                // rectangular-slab report.
                report.Watermark.PageRange = "1-13";
            }
            var pdfFilePath = Path.Combine(ReportPath, Globals.Default.DesignName + "_" + DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf");
            using (report)
            {
                //Apply PDF AppearanceOptions
                XtraPrinting.PdfExportOptions pdfExportOptions = new XtraPrinting.PdfExportOptions();
                pdfExportOptions = report.ExportOptions.Pdf;
                pdfExportOptions.ConvertImagesToJpeg = false;
                pdfExportOptions.ImageQuality = XtraPrinting.PdfJpegImageQuality.Highest;
                pdfExportOptions.PageRange = PageRange;

                pdfExportOptions.DocumentOptions.Application = "TORMEREX";
                pdfExportOptions.DocumentOptions.Author = "BRATERIO DESIGN TOOLS";
                pdfExportOptions.DocumentOptions.Keywords = "BRATERIO, Reporting, PDF";
                pdfExportOptions.DocumentOptions.Producer = Environment.UserName.ToString();
                pdfExportOptions.DocumentOptions.Subject = "ZALLEVO";
                pdfExportOptions.DocumentOptions.Title = "ZALLEVO";

                //Export it
                IList<String> exportErrors = pdfExportOptions?.Validate();
                // Validation errors are logged, and the method then ends without a file or a tab,
                // as in the rectangular-slab method.
                if (exportErrors != null && exportErrors.Count > 0)
                {
                    applicationLogger.ErrorAsync(String.Join(Environment.NewLine, exportErrors));
                }
                else
                {
                    report.ExportToPdf(pdfFilePath, pdfExportOptions);

                    MainWindow window = Application.Current.Windows[0] as MainWindow;

                    // Looks for earlier tabs named CMUWallReport, the Name given to the panel
                    // below.
                    List<BaseLayoutItem> listCMUWallReport = window.DocumentConatainer.Items.Where(x => x.Name == "CMUWallReport").ToList();

                    if (listCMUWallReport != null && listCMUWallReport.Count > 0)
                    {
                        listCMUWallReport[0].Closed = true;
                    }

                    DocumentPanel document = new DocumentPanel();
                    document.Caption = LocalizedText.Report;
                    document.Name = "CMUWallReport";
                    document.IsActive = true;
                    document.ShowCloseButton = true;
                    document.AllowFloat = false;
                    document.FloatOnDoubleClick = false;
                    document.Appearance.Normal.TabBackgroundColor = System.Windows.Media.Color.FromRgb(254, 189, 23);
                    document.Appearance.Active.TabBackgroundColor = System.Windows.Media.Color.FromRgb(254, 189, 23);
                    document.Appearance.Active.Foreground = System.Windows.Media.Brushes.Black;
                    document.Appearance.Normal.Foreground = System.Windows.Media.Brushes.Black;
                    Frame frame = new Frame();
                    frame.BorderBrush = System.Windows.Media.Brushes.Black;
                    frame.BorderThickness = new System.Windows.Thickness(2);
                    try
                    {
                        var viewPdf = new PDFDocumentViewer();
                        if (viewPdf != null && viewPdf.pdfViewer != null)
                        {
                            // As in the rectangular-slab method, this is set before
                            // DocumentSource, and the viewer reads the file through a read-only
                            // FileStream.
                            viewPdf.pdfViewer.DetachStreamOnLoadComplete = true;
                            viewPdf.pdfViewer.DocumentSource = new System.IO.FileStream(pdfFilePath, FileMode.Open, FileAccess.Read);
                            frame.Content = viewPdf;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logs a fixed updating message and falls back to the WebBrowser.
                        applicationLogger.ErrorAsync("Error while updating CMUWallReport.pdf", ex);
                        WebBrowser webbrowser = new WebBrowser();
                        webbrowser.Navigate(new Uri(pdfFilePath));
                        frame.Content = webbrowser;
                    }

                    document.Content = frame;
                    window.DocumentConatainer.Add(document);
                }
            }
        }
        catch (Exception ex)
        {
            // Same failure handling as the other report methods.
            applicationLogger.ErrorAsync("Error while getting reportSummary CMUWallReport", ex);
            Window window = Window.GetWindow(this);
            window.Close();
            MessageBox.WPFMessageBox.Show(LocalizedText.Reports, LocalizedText.ReportGenerationError, ex.Message.ToString(), MessageBox.WPFMessageBoxButtons.OK);
        }
    }

    /// <summary>
    /// The constructor registers this as the handler for the FEA window key. It only stores the
    /// window; GetFEA3DModel reads it later, during the report run. A later message replaces the
    /// stored window.
    /// </summary>
    private void OnInitialFEAPopupLoad(Window obj)
    {
        HeatMapContent = obj;
    }
}
