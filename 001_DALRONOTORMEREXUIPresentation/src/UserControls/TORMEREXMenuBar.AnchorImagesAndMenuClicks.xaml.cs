/*
 * Compresses the selected anchor and insert-material images of the active design preset into byte
 * arrays on that preset's business object, and handles the menu bar's click events. Each handler
 * logs the click, then builds and shows a document tab or an owned modal window, switches the
 * culture, closes document tabs, or closes the hosting window. State is shared through
 * Globals.Default (selected preset, culture, custom-anchor flag, report value) and through each
 * preset's Instance business object. Exceptions are logged through _applicationLogger, and a few
 * handlers also show a WPFMessageBox.
 */
using DevExpress.Data.Export;
using DevExpress.Office.History;
using DevExpress.Office.Utils;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.FilteringUI;
using DevExpress.XtraCharts;
using DevExpress.XtraReports.UI;
using FontAwesome.WPF;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.CustomAnchor;
using DALRONO.TORMEREX.UIPresentation.UserControls.CustomAnchor.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.GeneralNotes.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using DALRONO.TORMEREX.UIPresentation.UserControls.ReportSummary.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.SpecificationText.View;
using SevenZip;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using Image = System.Drawing.Image;
namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    /// <summary>
    /// Interaction logic for TORMEREXMenuBar.xaml
    /// </summary>
    public partial class TORMEREXMenuBar : UserControl
    {
        /// <summary>
        /// Stores a compressed copy of the selected images for the current
        /// Globals.Default.SelectedDesignPreset. A preset with no matching case changes nothing,
        /// because the switch has no default. Each image is handled only when its Image bytes are
        /// non-null, so a missing image leaves the earlier stored value in place.
        /// </summary>
        private void SaveAnchorImages()
        {
            // A null SelectedAnchor or SelectedInsertMaterial throws inside the case and lands in
            // the catch below. Any images later in that case are then skipped for this call.
            try
            {
                switch (Globals.Default.SelectedDesignPreset)
                {
                    // LapSplice reads its insert image from SelectedPIRInsertMaterial, while the
                    // other two-image presets read it from SelectedInsertMaterial.
                    case DesignPresets.LapSplice:
                        if (LapSplice.Instance._lapspliceBusinessObject.SelectedAnchor.Image != null)
                        {
                            // The source stream wraps the image byte array directly. The output of
                            // SevenZip.Helper.Compress goes into the separate compressedMS stream.
                            using (Stream stream = new MemoryStream(LapSplice.Instance._lapspliceBusinessObject.SelectedAnchor.Image))
                            {
                                using (Stream compressedMS = new MemoryStream())
                                {
                                    SevenZip.Helper.Compress(stream, compressedMS);
                                    // MemoryStream.ToArray copies the whole content whatever the
                                    // current Position is. The stored array therefore holds every
                                    // byte written by Compress.
                                    LapSplice.Instance._lapspliceBusinessObject.SelectedAnchorImage = ((MemoryStream)compressedMS).ToArray();
                                    // This runs after ToArray, so shortening the buffer does not
                                    // touch the array just stored on the business object.
                                    compressedMS.SetLength(0);
                                }
                                // Runs only after the inner using block has stored the result and
                                // disposed compressedMS.
                                stream.SetLength(0);
                            }
                        }

                        // The second image is compressed on its own, so a null insert image does
                        // not stop the anchor image above from being saved.
                        if (LapSplice.Instance._lapspliceBusinessObject.SelectedPIRInsertMaterial.Image != null)
                        {
                            using (Stream stream = new MemoryStream(LapSplice.Instance._lapspliceBusinessObject.SelectedPIRInsertMaterial.Image))
                            {
                                using (Stream compressedMS = new MemoryStream())
                                {
                                    SevenZip.Helper.Compress(stream, compressedMS);
                                    // The insert result goes to SelectedInsertImage, a different
                                    // property from SelectedAnchorImage, so the two images never
                                    // overwrite each other.
                                    LapSplice.Instance._lapspliceBusinessObject.SelectedInsertImage = ((MemoryStream)compressedMS).ToArray();
                                    compressedMS.SetLength(0);
                                }
                                stream.SetLength(0);
                            }
                        }
                        break;
                    // Same two-image sequence as LapSplice, against the ShearDowels singleton
                    // business object.
                    case DesignPresets.ShearDowels:
                        if (ShearDowels.Instance._shearDowelsBusinessObject.SelectedAnchor.Image != null)
                        {
                            using (Stream stream = new MemoryStream(ShearDowels.Instance._shearDowelsBusinessObject.SelectedAnchor.Image))
                            {
                                using (Stream compressedMS = new MemoryStream())
                                {
                                    SevenZip.Helper.Compress(stream, compressedMS);
                                    ShearDowels.Instance._shearDowelsBusinessObject.SelectedAnchorImage = ((MemoryStream)compressedMS).ToArray();
                                    compressedMS.SetLength(0);
                                }
                                stream.SetLength(0);
                            }
                        }

                        if (ShearDowels.Instance._shearDowelsBusinessObject.SelectedInsertMaterial.Image != null)
                        {
                            using (Stream stream = new MemoryStream(ShearDowels.Instance._shearDowelsBusinessObject.SelectedInsertMaterial.Image))
                            {
                                using (Stream compressedMS = new MemoryStream())
                                {
                                    SevenZip.Helper.Compress(stream, compressedMS);
                                    ShearDowels.Instance._shearDowelsBusinessObject.SelectedInsertImage = ((MemoryStream)compressedMS).ToArray();
                                    compressedMS.SetLength(0);
                                }
                                stream.SetLength(0);
                            }
                        }
                        break;

                    // Same two-image sequence, against the SpecialMomentFrame singleton.
                    case DesignPresets.SpecialMomentFrame:
                        if (SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedAnchor.Image != null)
                        {
                            using (Stream stream = new MemoryStream(SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedAnchor.Image))
                            {
                                using (Stream compressedMS = new MemoryStream())
                                {
                                    SevenZip.Helper.Compress(stream, compressedMS);
                                    SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedAnchorImage = ((MemoryStream)compressedMS).ToArray();
                                    compressedMS.SetLength(0);
                                }
                                stream.SetLength(0);
                            }
                        }

                        if (SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedInsertMaterial.Image != null)
                        {
                            using (Stream stream = new MemoryStream(SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedInsertMaterial.Image))
                            {
                                using (Stream compressedMS = new MemoryStream())
                                {
                                    SevenZip.Helper.Compress(stream, compressedMS);
                                    SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedInsertImage = ((MemoryStream)compressedMS).ToArray();
                                    compressedMS.SetLength(0);
                                }
                                stream.SetLength(0);
                            }
                        }
                        break;
                    // Same two-image sequence, against the SpecialStructuralWall singleton.
                    case DesignPresets.SpecialStructuralWall:

                        if (SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedAnchor.Image != null)
                        {
                            using (Stream stream = new MemoryStream(SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedAnchor.Image))
                            {
                                using (Stream compressedMS = new MemoryStream())
                                {
                                    SevenZip.Helper.Compress(stream, compressedMS);
                                    SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedAnchorImage = ((MemoryStream)compressedMS).ToArray();
                                    compressedMS.SetLength(0);
                                }
                                stream.SetLength(0);
                            }
                        }

                        if (SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedInsertMaterial.Image != null)
                        {
                            using (Stream stream = new MemoryStream(SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedInsertMaterial.Image))
                            {
                                using (Stream compressedMS = new MemoryStream())
                                {
                                    SevenZip.Helper.Compress(stream, compressedMS);
                                    SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedInsertImage = ((MemoryStream)compressedMS).ToArray();
                                    compressedMS.SetLength(0);
                                }
                                stream.SetLength(0);
                            }
                        }
                        break;
                    // Same two-image sequence, against the StarterBar singleton.
                    case DesignPresets.StarterBar:
                        if (StarterBar.Instance._starterBarBusinessObject.SelectedAnchor.Image != null)
                        {
                            using (Stream stream = new MemoryStream(StarterBar.Instance._starterBarBusinessObject.SelectedAnchor.Image))
                            {
                                using (Stream compressedMS = new MemoryStream())
                                {
                                    SevenZip.Helper.Compress(stream, compressedMS);
                                    StarterBar.Instance._starterBarBusinessObject.SelectedAnchorImage = ((MemoryStream)compressedMS).ToArray();
                                    compressedMS.SetLength(0);
                                }
                                stream.SetLength(0);
                            }
                        }

                        if (StarterBar.Instance._starterBarBusinessObject.SelectedInsertMaterial.Image != null)
                        {
                            using (Stream stream = new MemoryStream(StarterBar.Instance._starterBarBusinessObject.SelectedInsertMaterial.Image))
                            {
                                using (Stream compressedMS = new MemoryStream())
                                {
                                    SevenZip.Helper.Compress(stream, compressedMS);
                                    StarterBar.Instance._starterBarBusinessObject.SelectedInsertImage = ((MemoryStream)compressedMS).ToArray();
                                    compressedMS.SetLength(0);
                                }
                                stream.SetLength(0);
                            }
                        }
                        break;
                    // RectangularSlab stores only the anchor image. There is no insert-material
                    // step for this preset.
                    case DesignPresets.RectangularSlab:
                        if (DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.Image != null)
                        {
                            using (Stream stream = new MemoryStream(DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.Image))
                            {
                                using (Stream compressedMS = new MemoryStream())
                                {
                                    SevenZip.Helper.Compress(stream, compressedMS);
                                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorImage = ((MemoryStream)compressedMS).ToArray();
                                    compressedMS.SetLength(0);
                                }
                                stream.SetLength(0);
                            }
                        }
                        break;
                    // SoffitOfDeckMember also stores only the anchor image.
                    case DesignPresets.SoffitOfDeckMember:
                        if (SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor.Image != null)
                        {
                            using (Stream stream = new MemoryStream(SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor.Image))
                            {
                                using (Stream compressedMS = new MemoryStream())
                                {
                                    SevenZip.Helper.Compress(stream, compressedMS);
                                    SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorImage = ((MemoryStream)compressedMS).ToArray();
                                    compressedMS.SetLength(0);
                                }
                                stream.SetLength(0);
                            }
                        }
                        break;
                    // The group preset reads and writes the same RectangularSlab.Instance business
                    // object as the single RectangularSlab case. Saving under either preset
                    // therefore updates the same SelectedAnchorImage.
                    case DesignPresets.RectangularSlabGroup:
                        if (DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.Image != null)
                        {
                            using (Stream stream = new MemoryStream(DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.Image))
                            {
                                using (Stream compressedMS = new MemoryStream())
                                {
                                    SevenZip.Helper.Compress(stream, compressedMS);
                                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorImage = ((MemoryStream)compressedMS).ToArray();
                                    compressedMS.SetLength(0);
                                }
                                stream.SetLength(0);
                            }
                        }

                        break;
                    // BaseMounted stores only the anchor image, from its own singleton.
                    case DesignPresets.BaseMounted:
                        if (BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.Image != null)
                        {
                            using (Stream stream = new MemoryStream(BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.Image))
                            {
                                using (Stream compressedMS = new MemoryStream())
                                {
                                    SevenZip.Helper.Compress(stream, compressedMS);
                                    BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorImage = ((MemoryStream)compressedMS).ToArray();
                                    compressedMS.SetLength(0);
                                }
                                stream.SetLength(0);
                            }
                        }
                        break;
                    // MasonryCMUWall stores only the anchor image. Unlike the other cases, it does
                    // not reset the stream lengths before disposal.
                    case DesignPresets.MasonryCMUWall:

                        if (DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.Image != null)
                        {
                            using (Stream stream = new MemoryStream(DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.Image))
                            {
                                using (Stream compressedMS = new MemoryStream())
                                {
                                    SevenZip.Helper.Compress(stream, compressedMS);
                                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchorImage = ((MemoryStream)compressedMS).ToArray();
                                }

                            }
                        }

                        break;


                }
            }
            catch (Exception ex)
            {
                // Errors are only logged. The caller gets no exception and no message, and any
                // images not yet processed keep their previous stored values.
                _applicationLogger.ErrorAsync("Error in SaveAnchorImages()", ex);
            }
        }
        /// <summary>
        /// Opens the General Notes document tab, or brings it forward if a tab named "GeneralNotes"
        /// already exists in the main window's document container.
        /// </summary>
        private void GeneralNotes_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                _applicationLogger.LogEvent("General Notes button clicked.");
                // Assumes the first entry in Application.Current.Windows is the MainWindow. Any
                // other window type fails the cast and is reported through the catch below.
                MainWindow Form = (MainWindow)Application.Current.Windows[0];
                // The existence check matches on the panel Name, which never changes. The tab to
                // reactivate is then found by comparing its caption with the current
                // LocalizedText.GeneralNotes.
                if (((LayoutGroup)Form.DocumentConatainer).Items.Where(x => x.Name == "GeneralNotes").ToList().Count() > 0)
                    ((LayoutGroup)Form.DocumentConatainer).Items.Where(p => p.TabCaption.ToString() == LocalizedText.GeneralNotes).FirstOrDefault().IsActive = true;
                else
                {
                    // Floating is disabled, both by setting and by double-click, so the panel
                    // always stays docked as a tab. Stretch alignments and automatic vertical
                    // scrolling let the notes fill the tab.
                    var item = new DocumentPanel()
                    {
                        Caption = LocalizedText.GeneralNotes,
                        Name = "GeneralNotes",
                        IsActive = true,
                        ShowCloseButton = true,
                        AllowFloat = false,
                        FloatOnDoubleClick = false,
                        HorizontalAlignment = HorizontalAlignment.Stretch,
                        VerticalAlignment = VerticalAlignment.Stretch,
                        VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                        VerticalContentAlignment = VerticalAlignment.Stretch,
                        HorizontalContentAlignment = HorizontalAlignment.Stretch,
                        Appearance =
                        {
                            Normal =
                            {
                                 TabBackgroundColor = Color.FromRgb(0, 0, 0)
                            },
                            Active =
                            {
                                 TabBackgroundColor = Color.FromRgb(254, 189, 23),
                                 Foreground = Brushes.Black
                            },
                        },

                    };
                    // A Frame hosts the notes view so the document panel can stretch it to full
                    // size.
                    Frame frame = new Frame();
                    // The notes file name depends on the culture. For example, if CurrentCulture's
                    // string form were "EN_US", the view would receive "GeneralNotes_EN_US.docx".
                    frame.Content = new GeneralNotes.View.GeneralNotes("GeneralNotes_" + Globals.Default.CurrentCulture.ToString() + ".docx");
                    frame.HorizontalAlignment = HorizontalAlignment.Stretch;
                    frame.VerticalAlignment = VerticalAlignment.Stretch;
                    item.Content = frame;
                    ((LayoutGroup)Form.DocumentConatainer).Add(item);
                }
            }
            catch (Exception ex)
            {
                // Unlike most handlers here, this one also shows the error message to the user,
                // with localized heading and error texts.
                _applicationLogger.ErrorAsync("Error while general notes click", ex);
                WPFMessageBox.Show(LocalizedText.GeneralNotesHeading, LocalizedText.GeneralNotesError, ex.Message.ToString(), WPFMessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// Shows the specification text view in an owned, borderless, fixed-size modal window sized
        /// to its content.
        /// </summary>
        private void SpecificationText_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                _applicationLogger.LogEvent("Specification text button clicked.");
                // Only the application folder path is taken here. It is used to build the window
                // icon's path below.
                string SelectedImagePath = Utilities.GetApplicationFolder();
                Window GeneralWindow = new Window
                {
                    Content = new SpecificationText.View.SpecificationText(),
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    WindowStyle = WindowStyle.None,
                    SizeToContent = SizeToContent.WidthAndHeight,
                    ResizeMode = ResizeMode.NoResize,
                    Owner = Application.Current.MainWindow,
                    Icon = new BitmapImage(new Uri(SelectedImagePath + "/Images/braterio-icon_fav.png", UriKind.RelativeOrAbsolute)),
                    Title = LocalizedText.SpecificationText
                };
                // ShowDialog blocks until the dialog closes, so the handler returns only after the
                // user dismisses it.
                GeneralWindow.ShowDialog();

            }
            catch (Exception ex)
            {
                // Errors here are logged only, and no message is shown to the user.
                _applicationLogger.ErrorAsync("Error while specificationText click", ex);
            }
        }
        /// <summary>
        /// Opens the design report view in the same borderless, owned, content-sized modal window
        /// used by the other dialogs.
        /// </summary>
        private void PrintDesign_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                _applicationLogger.LogEvent("Print design button clicked.");
                string SelectedImagePath = Utilities.GetApplicationFolder();
                Window GeneralWindow = new Window
                {
                    Content = new PrintDesignReport(),
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    WindowStyle = WindowStyle.None,
                    SizeToContent = SizeToContent.WidthAndHeight,
                    ResizeMode = ResizeMode.NoResize,
                    Owner = Application.Current.MainWindow,
                    Icon = new BitmapImage(new Uri(SelectedImagePath + "/Images/braterio-icon_fav.png", UriKind.RelativeOrAbsolute)),
                    Title = LocalizedText.PrintDesign
                };
                // Blocks until the report window is closed.
                GeneralWindow.ShowDialog();
            }
            catch (Exception ex)
            {
                _applicationLogger.ErrorAsync("Error while printDesign click", ex);
            }
        }
        /// <summary>
        /// Unlike the other dialogs, the project report uses its own window type. That window is
        /// disposed once it has closed.
        /// </summary>
        private void PrintProject_Click(object sender, RoutedEventArgs e)
        {
            _applicationLogger.LogEvent("Print project button clicked.");
            string SelectedImagePath = Utilities.GetApplicationFolder();
            // Declared outside the try so the finally block can still reach it if construction or
            // ShowDialog throws.
            PrintProjectReportWindow projectReportWindow = null;
            try
            {
                projectReportWindow = new PrintProjectReportWindow();
                projectReportWindow.ShowDialog();

            }
            catch (Exception ex)
            {
                _applicationLogger.ErrorAsync("Error while PrintProject click", ex);
                // The user sees a generic loading error here, not the exception text.
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK);
            }
            finally
            {
                // The null check covers a failure inside the constructor, where no instance was
                // ever assigned.
                if (projectReportWindow != null)
                {
                    // Dispose runs whether the dialog closed normally or threw. It follows
                    // ShowDialog because ShowDialog blocks until the window closes.
                    projectReportWindow.Dispose();
                    projectReportWindow = null;
                }

            }
        }
        /// <summary>
        /// Opens the About view as an owned modal window with the same borderless, content-sized
        /// setup as the other dialogs.
        /// </summary>
        private void AboutTORMEREX_Click(object sender, RoutedEventArgs e)
        {

            try
            {
                _applicationLogger.LogEvent("About TORMEREX button clicked.");
                string SelectedImagePath = Utilities.GetApplicationFolder();
                Window GeneralWindow = new Window
                {
                    Content = new About(),
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    WindowStyle = WindowStyle.None,
                    SizeToContent = SizeToContent.WidthAndHeight,
                    ResizeMode = ResizeMode.NoResize,
                    Owner = Application.Current.MainWindow,
                    Icon = new BitmapImage(new Uri(SelectedImagePath + "/Images/braterio-icon_fav.png", UriKind.RelativeOrAbsolute)),
                    Title = LocalizedText.AboutTORMEREXHeading
                };
                GeneralWindow.ShowDialog();
            }
            catch (Exception ex)
            {
                _applicationLogger.ErrorAsync("Error while AboutTORMEREX click", ex);
            }
        }
        /// <summary>
        /// Chooses the culture from the text of the clicked menu item's Header, so the switch
        /// labels must match the menu headers exactly.
        /// </summary>
        private void HandleCulture_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                _applicationLogger.LogEvent("Culture change button clicked.");
                // A null Header throws at ToString and is caught and logged below, leaving the
                // culture unchanged.
                switch (((MenuItem)sender).Header.ToString())
                {
                    // Only the exact header "Chinese" selects ZH_CN.
                    case "Chinese":
                        Globals.Default.CurrentCulture = Cultures.ZH_CN;
                        break;
                    // "English" and every other header text fall through to EN_US. An unknown or
                    // misspelled header therefore silently resets the culture to English.
                    case "English":
                    default:
                        Globals.Default.CurrentCulture = Cultures.EN_US;
                        break;
                }
                // The localized heading is read once, after Globals.Default.CurrentCulture has
                // been set.
                var temp = DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.AboutTORMEREXHeading;
            }
            catch (Exception ex)
            {
                _applicationLogger.ErrorAsync("Error while HandleCulture click", ex);
            }
        }
        /// <summary>
        /// Closes whatever window hosts this menu bar control, so the window's own closing logic
        /// runs from here.
        /// </summary>
        private void Exit(object sender, RoutedEventArgs e)
        {
            try
            {
                _applicationLogger.LogEvent("Exit button clicked.");
                // If the control is not hosted in a window, GetWindow returns null and the call
                // throws into the catch.
                Window.GetWindow(this).Close();
            }
            catch (Exception ex)
            {
                _applicationLogger.ErrorAsync("Error while Exit", ex);
            }
        }
        /// <summary>
        /// Closes document tabs other than the Visual Model tab. If the custom anchor is active, it
        /// also removes the "CustomAnchor" item from Form.DocumentConatainer.
        /// </summary>
        public void closePanel()
        {
            try
            {
                // The item count is read once, before the loop, so changes to the collection
                // during the loop do not change how many passes run.
                int count = Form.DocumentConatainer.Items.Count;
                // The inner try only logs a failure during closing. The outer catch, which also
                // shows a message, is therefore reached only when reading the container or its
                // count fails.
                try
                {
                    // Starting at 1 runs count − 1 passes, which leaves room for the one tab that
                    // is kept. For example, with 4 items the loop runs 3 times.
                    for (int i = 1; i < count; i++)
                    {
                        // Each pass picks the first item whose caption differs from the localized
                        // Visual Model caption. The kept tab is recognised by its caption text,
                        // not by its Name.
                        var lapspliceClose = Form.DocumentConatainer.Items.FirstOrDefault(p => p.ActualCaption != LocalizedText.VisualModel);
                        if (lapspliceClose != null)
                        {
                            // The item is marked closed through its Closed property, not removed
                            // from the collection directly.
                            lapspliceClose.Closed = true;
                        }
                        // The flag is checked on every pass, so the custom anchor panel is removed
                        // during the first pass.
                        if (Globals.Default.IsCustomAnchorActive)
                        {
                            var customAnchorClose = Form.DocumentConatainer.Items.FirstOrDefault(p => p.Name == "CustomAnchor");
                            Form.DocumentConatainer.Items.Remove(customAnchorClose);
                        }
                    }
                }
                catch (Exception ex)
                {
                    _applicationLogger.ErrorAsync("Error while closing in TORMEREXClosing", ex);
                }
            }
            catch (Exception ex)
            {
                _applicationLogger.ErrorAsync("Error while closing in TORMEREXMenuBar", ex);
                // The user sees the exception message under the localized Reports heading.
                WPFMessageBox.Show(LocalizedText.Reports, LocalizedText.ReportCloseError, ex.Message.ToString(), WPFMessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// Opens the report summary view as an owned, borderless, fixed-size modal window.
        /// </summary>
        private void ReportSummary_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                _applicationLogger.LogEvent("Report summary button clicked.");
                // Globals.Default.Hnom_US_Report is reset to 0.0 every time, before the summary
                // view is built, so the view starts from zero and not from a previous run's value.
                Globals.Default.Hnom_US_Report = 0.0;
                string SelectedImagePath = Utilities.GetApplicationFolder();
                Window GeneralWindow = new Window
                {
                    Content = new ReportSummary.View.ReportSummary(),
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    WindowStyle = WindowStyle.None,
                    SizeToContent = SizeToContent.WidthAndHeight,
                    ResizeMode = ResizeMode.NoResize,
                    Owner = Application.Current.MainWindow,
                    Icon = new BitmapImage(new Uri(SelectedImagePath + "/Images/braterio-icon_fav.png", UriKind.RelativeOrAbsolute)),
                    Title = LocalizedText.ReportHeading
                };
                // Blocks until the report summary window is closed.
                GeneralWindow.ShowDialog();
            }
            catch (Exception ex)
            {
                _applicationLogger.ErrorAsync("Error while reportSummary click", ex);
            }
        }


        /// <summary>
        /// Opens the CBP calculation view in the same owned, borderless, content-sized modal window
        /// used by the other dialogs.
        /// </summary>
        private void CalculateCBP_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                _applicationLogger.LogEvent("Calculate CBP button clicked.");
                string SelectedImagePath = Utilities.GetApplicationFolder();
                // The view type is written with its full namespace, and its title comes from
                // LocalizedText.Calculate.
                Window GeneralWindow = new Window
                {
                    Content = new DALRONO.TORMEREX.UIPresentation.UserControls.CBP.CalculationDummy.View.Calculate(),
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    WindowStyle = WindowStyle.None,
                    SizeToContent = SizeToContent.WidthAndHeight,
                    ResizeMode = ResizeMode.NoResize,
                    Owner = Application.Current.MainWindow,
                    Icon = new BitmapImage(new Uri(SelectedImagePath + "/Images/braterio-icon_fav.png", UriKind.RelativeOrAbsolute)),
                    Title = LocalizedText.Calculate
                };
                // Blocks until the calculation window is closed. Any failure while building or
                // showing it is logged only.
                GeneralWindow.ShowDialog();
             }
            catch (Exception ex)
            {
                _applicationLogger.ErrorAsync("Error while CalculateCBP click", ex);
            }
        }
    }
}
