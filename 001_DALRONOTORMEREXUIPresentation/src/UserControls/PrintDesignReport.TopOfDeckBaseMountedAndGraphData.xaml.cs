/*
 * Builds and shows PDF design reports for two kinds of designs, and prepares ordered chart rows
 * from tension and shear results, as part of the PrintDesignReport user control. Each PDF method
 * binds a DevExpress report to a singleton business object through an ObjectDataSource. It turns
 * the radio button and checkbox choices into a page-range string and exports to a timestamped file
 * under ReportPath. It then lets AddDocumentsToMerge add further documents and possibly merge
 * them, and passes the final path to ShowPDFViewer, which replaces any open panel named
 * PrintDesign in the main window's document group. The tension and shear graph methods copy
 * demand, capacity and DCR values into GraphData rows and store the list in properties of this
 * control.
 */
using DevExpress.ClipboardSource.SpreadsheetML;
using DevExpress.DataAccess.JsonSource;
using DevExpress.Drawing;
using Microsoft.Identity.Client;
using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.ShearResult;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.TensionResult;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.Reports.BME;
using DALRONO.TORMEREX.UIPresentation.Reports.CBP;
using DALRONO.TORMEREX.UIPresentation.UserControls;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using DALRONO.TORMEREX.UIPresentation.UserControls.PDFViewer;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using DevExpress.DataAccess.Json;
using DevExpress.DataAccess.Native.LiveData;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.Xpf.Docking;
using DevExpress.XtraPivotGrid.ExcelCommand;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.Text.Json;
using SevenZip;
using DALRONO.TORMEREX.UIPresentation.UIPresentation.Windows.ViewModels;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    /// <summary>
    /// Interaction logic for PrintDesignReport.xaml
    /// </summary>
    public partial class PrintDesignReport : UserControl
    {
        #region Private Methods

        /// <summary>
        /// Method to generate pdf design
        /// </summary>
        private void GeneratePDFforTopOfDeckMember()
        {
            // Any exception below, whether from binding, export, merging or opening the viewer, is
            // logged in the catch block, which also closes the hosting window and shows the
            // exception message to the user.
            try
            {
                // Accumulates the page range handed to the PDF exporter. It stays empty when none
                // of the three radio buttons is checked.
                string a = string.Empty;
                // The report gets a new ObjectDataSource here. The cast a few lines below assumes
                // it is still that type, and its DataSource is then pointed at the slab business
                // object instance.
                XtraReport report = new CBPRectangularSlabXtraReportNew();
                report.DataSource = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource()
                {
                    Constructor = new DevExpress.DataAccess.ObjectBinding.ObjectConstructorInfo()
                };
                // Runs only when the FEAEnabled setting is exactly "true" and the business object
                // reports a valid FEA status. The utilization is set before the report is bound,
                // so the report shows the new value. Example: MaxYieldStress 180, Strength 300 and
                // SafetyFactor 1.2 give 180 / (300 × 1.2) = 0.5.
                if (ConfigurationManager.AppSettings["FEAEnabled"] == "true" && RectangularSlab.Instance._rectangularSlabBusinessObject.IsFEAStatusValid == true)
                {
                    RectangularSlab.Instance._rectangularSlabBusinessObject.BasePlateUtilizationValue = RectangularSlab.Instance._rectangularSlabBusinessObject.MaxYieldStress / (RectangularSlab.Instance._rectangularSlabBusinessObject.Strength * RectangularSlab.Instance._rectangularSlabBusinessObject.SafetyFactor);
                }
                // Binds the report to the live singleton slab business object, so the report reads
                // its current values at export time.
                ObjectDataSource objectDataSource = (ObjectDataSource)report.DataSource;
                objectDataSource.DataSource = RectangularSlab.Instance._rectangularSlabBusinessObject;
                // The watermark is added only when the Environment setting is exactly "Beta". It
                // is drawn diagonally behind the content on pages 1 to 10.
                if (ConfigurationManager.AppSettings["Environment"] == "Beta")
                {
                    report.Watermark.Text = "BETA";
                    report.Watermark.TextDirection = DevExpress.XtraPrinting.Drawing.DirectionMode.ForwardDiagonal;
                    // Keeps the watermark's current font family and only raises its size to 160.
                    report.Watermark.Font = new Font(report.Watermark.Font.Name, 160);
                    report.Watermark.ForeColor = System.Drawing.Color.Gray;
                    report.Watermark.TextTransparency = 150;
                    report.Watermark.ShowBehind = true;
                    report.Watermark.PageRange = "1-10";
                }
                // The file name is the design name plus a timestamp in yyyyMMddhhmmssFFF form.
                // Here hh is the 12-hour clock and FFF drops trailing zeros, so the length of the
                // name can vary between runs.
                string reportPath = System.IO.Path.Combine(ReportPath, Globals.Default.DesignName + "_" + DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf");
                // Page ranges follow the exporter's syntax: commas separate items, and "N-" runs
                // from page N to the last page. A short summary exports pages 1 to 4, and a full
                // summary exports every page from 1.
                if (ShortSummaryRadio.IsChecked == true)
                {
                    a = "1-4";
                }
                else if (FullSummaryRadio.IsChecked == true)
                {
                    a = "1-";
                }
                else if (CustomSummaryRadio.IsChecked == true)
                {
                    // Custom sections are appended with a trailing comma. For example, project
                    // data plus geometry gives "1,2,3,4,", which becomes "1,2,3,4" after the trim
                    // below.
                    if (ChkProjectdataandSummary.IsChecked == true)
                    {
                        a = "1,";
                    }
                    if (ChkGeometryandLoadinformation.IsChecked == true)
                    {
                        a = a + "2,3,4,";
                    }
                    // Page 5 is the FEA page. It is included only when its checkbox is ticked and
                    // FEA is both enabled in settings and valid on the business object.
                    if (ChkFEAAnalysis.IsChecked == true && ConfigurationManager.AppSettings["FEAEnabled"] == "true" && RectangularSlab.Instance._rectangularSlabBusinessObject.IsFEAStatusValid == true)
                    {
                        a += "5,";
                    }
                    // Detailed results always run to the end of the report. They start at page 6
                    // when the FEA page is exported and at page 5 otherwise. Example: project
                    // data, FEA and detailed results with FEA valid give "1,5,6-".
                    if (ChkDetailedResults.IsChecked == true)
                    {
                        if (ConfigurationManager.AppSettings["FEAEnabled"] == "true" && RectangularSlab.Instance._rectangularSlabBusinessObject.IsFEAStatusValid == true)
                        {
                            if (ChkFEAAnalysis.IsChecked == true)
                            {
                                a += "6-";
                            }
                            else
                            {
                                a += "5-";
                            }
                        }
                        else
                        {
                            a += "5-";
                        }
                    }
                }
                // Removes the trailing comma left by the custom branch. Ranges ending in "N-"
                // carry no comma and are unchanged.
                a = a.TrimEnd(',');
                // The report is disposed when this block ends, which is after export, merging and
                // the ShowPDFViewer call have all finished.
                using (report)
                {
                    PdfExportOptions pdfOptions = report.ExportOptions.Pdf;
                    // Keeps images in their original format at the highest quality instead of
                    // recompressing them to JPEG.
                    pdfOptions.ConvertImagesToJpeg = false;
                    pdfOptions.ImageQuality = PdfJpegImageQuality.Highest;
                    pdfOptions.PageRange = a;

                    // Sets the metadata written into the exported PDF. Producer takes the name of
                    // the current Windows user.
                    pdfOptions.DocumentOptions.Application = "TORMEREX";
                    pdfOptions.DocumentOptions.Author = "BRATERIO DESIGN TOOLS";
                    pdfOptions.DocumentOptions.Keywords = "BRATERIO, Reporting, PDF";
                    pdfOptions.DocumentOptions.Producer = Environment.UserName.ToString();
                    pdfOptions.DocumentOptions.Subject = "ZALLEVO";
                    pdfOptions.DocumentOptions.Title = "ZALLEVO";
                    // When validation finds errors, they are only written to the console. Nothing
                    // is exported or shown, but the window is still closed after this block.
                    IList<string> validationErrors = pdfOptions.Validate();
                    if (validationErrors.Count > 0)
                    {
                        Console.WriteLine(String.Join(Environment.NewLine, validationErrors));
                    }
                    else
                    {
                        // A design name containing any character that is invalid in file names
                        // stops the export. The hosting window is closed before the message box
                        // appears.
                        if (Globals.Default.DesignName.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0)
                        {
                            Window.GetWindow(this).Close();
                            WPFMessageBox.Show(LocalizedText.Reports, LocalizedText.DesignNameValidErrorMessage, LocalizedText.DesignNameValidErrorMessage.ToString(), WPFMessageBoxButtons.OK);
                        }
                        else
                        {
                            // Writes the report to disk first, because the merge step works from
                            // file paths.
                            report.ExportToPdf(reportPath, pdfOptions);

                            // The order of this list is the order in which documents are merged,
                            // so the design report, when added, comes first.
                            List<string> listOfDocumentsToBeMerged = new List<string>();

                            // Add design report to the merged PDF only if any of these checkbox is checked
                            if (ShortSummaryRadio.IsChecked == true || FullSummaryRadio.IsChecked == true || ChkProjectdataandSummary.IsChecked == true || ChkGeometryandLoadinformation.IsChecked == true || ChkDetailedResults.IsChecked == true || (ChkFEAAnalysis.IsChecked == true && ConfigurationManager.AppSettings["FEAEnabled"] == "true" && RectangularSlab.Instance._rectangularSlabBusinessObject.IsFEAStatusValid == true))
                            {
                                // The condition matches the checks made for the page range. The
                                // exported file stays on disk even when it is left out of this
                                // list.
                                listOfDocumentsToBeMerged.Add(reportPath);
                            }

                            // Identifiers of the selected anchor are passed to
                            // AddDocumentsToMerge. That method receives the list by ref, so it can
                            // add further documents after the report.
                            var approvalReportNumber = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.ApprovalReportNumber;
                            var anchorBrandName = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorBrandName;
                            int anchorFamilyID = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID;
                            int anchorBrandId = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorBrandId; 

                            // The returned flag chooses between opening the merged file and
                            // opening the exported report as it is.
                            var isMergeNeeded = AddDocumentsToMerge(ref listOfDocumentsToBeMerged, approvalReportNumber, anchorBrandName, anchorBrandId, anchorFamilyID);

                            // MergePDFs returns the path of the merged file, which replaces
                            // reportPath. Its name takes a fresh timestamp, so it can differ from
                            // the name of the exported file.
                            if (isMergeNeeded == true)
                            {
                                // merging the files
                                reportPath = DALRONO.TORMEREX.Shared.Utilities.MergePDFs(listOfDocumentsToBeMerged, Globals.Default.DesignName + "_" + DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf");
                            }

                            // Opens whichever path is final at this point in a panel of the main
                            // window.
                            ShowPDFViewer(reportPath);
                        }
                    }
                }
                // Runs on every path that does not throw, including the validation-failure and
                // invalid-name paths.
                Window.GetWindow(this).Close();
            }
            catch (Exception ex)
            {
                // Logs the exception with a method-specific message before the window closes and
                // the user sees the exception message.
                logger.ErrorAsync("Error while generating design pdf for TopOfDeckMember", ex);
                Window.GetWindow(this).Close();
                WPFMessageBox.Show(LocalizedText.Reports, LocalizedText.ReportGenerationError, ex.Message.ToString(), WPFMessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Method to generate pdf design
        /// </summary>
        private void GeneratePDFforBaseMounted()
        {
            // Follows the same steps as GeneratePDFforTopOfDeckMember, but binds the base-mounted
            // singleton and has no FEA utilization step and no FEA page.
            try
            {
                // Collects the page range. It stays empty when no radio button is checked.
                string a = string.Empty;
                XtraReport report = new BaseMountedXtraReport();
                report.DataSource = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource()
                {
                    Constructor = new DevExpress.DataAccess.ObjectBinding.ObjectConstructorInfo()
                };
                ObjectDataSource objectDataSource = (ObjectDataSource)report.DataSource;
                // The report reads the live base-mounted business object instance at export time.
                objectDataSource.DataSource = BaseMounted.Instance._baseMountedBusinessObject;
                // Adds the same "BETA" watermark as the slab report, on pages 1 to 10, only when
                // Environment is exactly "Beta".
                if (ConfigurationManager.AppSettings["Environment"] == "Beta")
                {
                    report.Watermark.Text = "BETA";
                    report.Watermark.TextDirection = DevExpress.XtraPrinting.Drawing.DirectionMode.ForwardDiagonal;
                    report.Watermark.Font = new Font(report.Watermark.Font.Name, 160);
                    report.Watermark.ForeColor = System.Drawing.Color.Gray;
                    report.Watermark.TextTransparency = 150;
                    report.Watermark.ShowBehind = true;
                    report.Watermark.PageRange = "1-10";
                }
                // The name uses the same timestamp format as the slab report: the 12-hour hh and a
                // variable-length FFF.
                string reportPath = System.IO.Path.Combine(ReportPath, Globals.Default.DesignName + "_" + DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf");
                // The short summary covers pages 1 to 6 in this report, and the full summary
                // covers every page.
                if (ShortSummaryRadio.IsChecked == true)
                {
                    a = "1-6";
                }
                else if (FullSummaryRadio.IsChecked == true)
                {
                    a = "1-";
                }
                else if (CustomSummaryRadio.IsChecked == true)
                {
                    // Geometry and loads take pages 2 to 6, and detailed results run from page 7
                    // to the end. Example: project data plus detailed results gives "1,7-".
                    if (ChkProjectdataandSummary.IsChecked == true)
                    {
                        a = "1,";
                    }
                    if (ChkGeometryandLoadinformation.IsChecked == true)
                    {
                        a = a + "2,3,4,5,6,";
                    }
                    if (ChkDetailedResults.IsChecked == true)
                    {
                        a += "7-";
                    }
                }
                // Strips the trailing comma left by the custom branch, for example turning
                // "1,2,3,4,5,6," into "1,2,3,4,5,6".
                a = a.TrimEnd(',');
                // The report is disposed only after export, merging and display have finished.
                using (report)
                {
                    PdfExportOptions pdfOptions = report.ExportOptions.Pdf;
                    pdfOptions.ConvertImagesToJpeg = false;
                    pdfOptions.ImageQuality = PdfJpegImageQuality.Highest;
                    pdfOptions.PageRange = a;

                    pdfOptions.DocumentOptions.Application = "TORMEREX";
                    pdfOptions.DocumentOptions.Author = "BRATERIO DESIGN TOOLS";
                    pdfOptions.DocumentOptions.Keywords = "BRATERIO, Reporting, PDF";
                    pdfOptions.DocumentOptions.Producer = Environment.UserName.ToString();
                    pdfOptions.DocumentOptions.Subject = "ZALLEVO";
                    pdfOptions.DocumentOptions.Title = "ZALLEVO";
                    // Validation errors go only to the console. Nothing is exported, and the
                    // window is closed afterwards.
                    IList<string> validationErrors = pdfOptions.Validate();
                    if (validationErrors.Count > 0)
                    {
                        Console.WriteLine(String.Join(Environment.NewLine, validationErrors));
                    }
                    else
                    {
                        // Rejects design names that contain characters invalid in file names, and
                        // closes the window before showing the message.
                        if (Globals.Default.DesignName.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0)
                        {
                            Window.GetWindow(this).Close();
                            WPFMessageBox.Show(LocalizedText.Reports, LocalizedText.DesignNameValidErrorMessage, LocalizedText.DesignNameValidErrorMessage.ToString(), WPFMessageBoxButtons.OK);
                        }
                        else
                        {
                            // The export must exist on disk before it can be listed for merging.
                            report.ExportToPdf(reportPath, pdfOptions);

                            List<string> listOfDocumentsToBeMerged = new List<string>();

                            // Add base equipment report to the merged PDF only if any of these checkbox is checked
                            if (ShortSummaryRadio.IsChecked == true || FullSummaryRadio.IsChecked == true || ChkProjectdataandSummary.IsChecked == true || ChkGeometryandLoadinformation.IsChecked == true || ChkDetailedResults.IsChecked == true)
                            {
                                // Unlike the slab method, this condition has no FEA term, because
                                // this report has no FEA section.
                                listOfDocumentsToBeMerged.Add(reportPath);
                            }

                            // The anchor values are read from the base-mounted object's selected
                            // anchor and passed, together with the list by ref, to
                            // AddDocumentsToMerge.
                            var approvalReportNumber = BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.ApprovalReportNumber;
                            var anchorBrandName = BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorBrandName;
                            int anchorFamilyID = BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID;
                            int anchorBrandId = BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorBrandId; 

                            // When the result is false, the viewer opens the exported report
                            // itself.
                            var isMergeNeeded = AddDocumentsToMerge(ref listOfDocumentsToBeMerged, approvalReportNumber, anchorBrandName, anchorBrandId, anchorFamilyID);

                            if (isMergeNeeded == true)
                            {
                                // merging the files
                                reportPath = DALRONO.TORMEREX.Shared.Utilities.MergePDFs(listOfDocumentsToBeMerged, Globals.Default.DesignName + "_" + DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf");
                            }

                            // Shows the merged file or the exported report, whichever reportPath
                            // now holds.
                            ShowPDFViewer(reportPath);
                        }
                    }
                }
                // Closes the hosting window once the report has been handed to the viewer, or
                // after a validation or name failure.
                Window.GetWindow(this).Close();
            }
            catch (Exception ex)
            {
                // Logs the exception before the window is closed and the exception message is
                // shown.
                logger.ErrorAsync("Error while generating design pdf for BaseMounted", ex);
                Window.GetWindow(this).Close();
                WPFMessageBox.Show(LocalizedText.Reports, LocalizedText.ReportGenerationError, ex.Message.ToString(), WPFMessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Method to display the generated report 
        /// </summary>
        /// <param name="reportPath"></param>
        private void ShowPDFViewer(string reportPath)
        {
            #region Close existing report panel if it exists to refresh
            // Takes the first application window with an "as" cast, which gives null if that
            // window is not a MainWindow. The next line then dereferences it, so this method
            // expects the main window to be the first one.
            MainWindow window = System.Windows.Application.Current.Windows[0] as MainWindow;
            DevExpress.Xpf.Docking.LayoutGroup documentGroup = (DevExpress.Xpf.Docking.LayoutGroup)window.DocumentConatainer;
            // Looks for earlier report panels by the fixed name "PrintDesign". Only the first
            // match is closed, so the fresh panel replaces it rather than sitting beside it.
            List<DevExpress.Xpf.Docking.BaseLayoutItem> item = documentGroup.Items.Where(x => x.Name == "PrintDesign").ToList();
            if (item.Count > 0)
            {
                DevExpress.Xpf.Docking.BaseLayoutItem layoutControlItem = documentGroup.Items.Where(p => p.Name.ToString() == "PrintDesign").FirstOrDefault();
                // Setting Closed removes the old panel from view before the new one is added.
                layoutControlItem.Closed = true;
            }

            #endregion
            // The new panel reuses the name "PrintDesign", so the next call to this method finds
            // and closes it. It is created active, so it gets focus once added.
            DocumentPanel documentPanel = new DocumentPanel { Caption = LocalizedText.PrintDesignReportCaption, Name = "PrintDesign", IsActive = true, ShowCloseButton = true };
            // Floating is turned off, including on double-click, so the panel stays docked in the
            // document group.
            documentPanel.AllowFloat = false;
            documentPanel.FloatOnDoubleClick = false;
            // Normal tabs get a black background. The active tab gets a yellow-orange background
            // with black text.
            documentPanel.Appearance.Normal.TabBackgroundColor = System.Windows.Media.Color.FromRgb(0, 0, 0);
            documentPanel.Appearance.Active.TabBackgroundColor = System.Windows.Media.Color.FromRgb(254, 189, 23);
            documentPanel.Appearance.Active.Foreground = (System.Windows.Media.Brush)System.Windows.Media.Brushes.Black;
            Frame xrf = new Frame();
            xrf.BorderBrush = (System.Windows.Media.Brush)System.Windows.Media.Brushes.Black;
            xrf.BorderThickness = new Thickness(0);
            // If the embedded PDF viewer throws while opening the file, the error is logged and a
            // WebBrowser navigates to the same path instead.
            try
            {
                PDFDocumentViewer pDFDocumentViewer = new PDFDocumentViewer();
                pDFDocumentViewer.pdfViewer.OpenDocument(reportPath);
                xrf.Content = pDFDocumentViewer;
            }
            catch (Exception ex)
            {
                logger.ErrorAsync("Error while opening Print Design PDF File", ex);
                WebBrowser browser = new WebBrowser();
                // The Uri constructor needs an absolute path. An exception here is not caught in
                // this method and reaches the caller's catch block.
                browser.Navigate(new System.Uri(reportPath));
                xrf.Content = browser;
            }
            documentPanel.Content = xrf;
            // Adding the panel to the document group is what makes the report visible to the user.
            documentGroup.Add(documentPanel);
        }

        /// <summary>
        /// Method to compose the graph data for Tension
        /// </summary>
        /// <param name="rectangularSlabBusinessObject"></param>
        private void GetTensionGraphdata(RectangularSlabBusinessObject rectangularSlabBusinessObject)
        {
            // Exceptions are logged and swallowed, which leaves TensionGraphdataProperties at its
            // previous value.
            try
            {
                // rectangularSlabBusinessObject and its result must not be null. A null Tension
                // result only produces an empty list.
                Tension tensionResult = rectangularSlabBusinessObject.result.Tension;
                List<GraphData> listSource = new List<GraphData>();
                if (tensionResult != null)
                {
                    // All seven candidate rows are built before the anchor group is checked. Each
                    // row copies Demand and Capacity and puts DCR into Utilization. Every
                    // sub-result read here must therefore be non-null for any anchor group, or the
                    // catch block is reached.
                    var steel = new GraphData
                    {
                        DesignProof = LocalizedText.SteelStrength,
                        Demand = tensionResult.Steel.Demand,
                        Capacity = tensionResult.Steel.Capacity,
                        Utilization = tensionResult.Steel.DCR
                    };

                    var breakout = new GraphData
                    {
                        DesignProof = LocalizedText.ConcreteBreakoutStrength,
                        Demand = tensionResult.Breakout.Demand,
                        Capacity = tensionResult.Breakout.Capacity,
                        Utilization = tensionResult.Breakout.DCR
                    };

                    var pullout = new GraphData
                    {
                        DesignProof = LocalizedText.PulloutStrength,
                        Demand = tensionResult.Pullout.Demand,
                        Capacity = tensionResult.Pullout.Capacity,
                        Utilization = tensionResult.Pullout.DCR
                    };

                    // This row is added to the list only under the state and seismic condition
                    // checked below.
                    var dalrono = new GraphData
                    {
                        DesignProof = LocalizedText.SteelDuctilityRequirementReports,
                        Demand = tensionResult.Steel.Demand,
                        Capacity = tensionResult.Steel.Capacity,
                        Utilization = tensionResult.Steel.DCR
                    };
                    var bs = new GraphData
                    {
                        DesignProof = LocalizedText.BondStrength,
                        Demand = tensionResult.Bond.Demand,
                        Capacity = tensionResult.Bond.Capacity,
                        Utilization = tensionResult.Bond.DCR
                    };
                    var sls = new GraphData
                    {
                        DesignProof = LocalizedText.SustainedLoadBondStrengthReports,
                        Demand = tensionResult.BondSustained.Demand,
                        Capacity = tensionResult.BondSustained.Capacity,
                        Utilization = tensionResult.BondSustained.DCR
                    };
                    var sfbo = new GraphData
                    {
                        DesignProof = LocalizedText.SideFaceBlowoutReports,
                        Demand = tensionResult.Blowout.Demand,
                        Capacity = tensionResult.Blowout.Capacity,
                        Utilization = tensionResult.Blowout.DCR
                    };
                    // The anchor group id decides which rows appear and in what order. An id other
                    // than 1, 2 or 3 leaves the list empty. Example: group 1 with the condition
                    // met gives steel, breakout, pullout, then the ductility row.
                    if (rectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId == 1)
                    {
                        listSource.Add(steel);
                        listSource.Add(breakout);
                        listSource.Add(pullout);
                        // The ductility row needs SelectedState.Value to equal "2" and the seismic
                        // condition name to match exactly. Both are ordinal, case-sensitive string
                        // comparisons.
                        if (rectangularSlabBusinessObject.SelectedState.Value == "2" && rectangularSlabBusinessObject.SelectedSeismicConditionN.Name == "17.2.3.4.3 (a)")
                        {
                            listSource.Add(dalrono);
                        }
                    }
                    else if (rectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId == 2)
                    {
                        listSource.Add(steel);
                        listSource.Add(breakout);
                        if (rectangularSlabBusinessObject.SelectedState.Value == "2" && rectangularSlabBusinessObject.SelectedSeismicConditionN.Name == "17.2.3.4.3 (a)")
                        {
                            listSource.Add(dalrono);
                        }
                        // In group 2, the two bond rows come after the optional ductility row.
                        // Example: steel, breakout, ductility, bond, sustained bond.
                        listSource.Add(bs);
                        listSource.Add(sls);
                    }
                    else if (rectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId == 3)
                    {
                        listSource.Add(steel);
                        listSource.Add(breakout);
                        if (rectangularSlabBusinessObject.SelectedState.Value == "2" && rectangularSlabBusinessObject.SelectedSeismicConditionN.Name == "17.2.3.4.3 (a)")
                        {
                            listSource.Add(dalrono);
                        }
                        // In group 3, the side-face blowout row is always last.
                        listSource.Add(sfbo);
                    }
                }
                // Assigns the list even when it is empty, and the rows keep the order in which
                // they were added.
                TensionGraphdataProperties = listSource;
            }
            catch (Exception ex)
            {
                logger.ErrorAsync("Error in GetTensionGraphdata:", ex);
            }
        }

        /// <summary>
        /// Method to compose the graph data for Shear
        /// </summary>
        /// <param name="rectangularSlabBusinessObject"></param>
        private void GetShearGraphdata(RectangularSlabBusinessObject rectangularSlabBusinessObject)
        {
            // Exceptions are logged and swallowed, which leaves ShearGraphdataProperties
            // unchanged.
            try
            {
                // A null Shear result gives an empty list. The business object and its result must
                // themselves be non-null.
                Shear shearResult = rectangularSlabBusinessObject.result.Shear;
                List<GraphData> listSource = new List<GraphData>();
                if (shearResult != null)
                {
                    var steel = new GraphData
                    {
                        DesignProof = LocalizedText.SteelStrength,
                        Demand = shearResult.Steel.Demand,
                        Capacity = shearResult.Steel.Capacity,
                        Utilization = shearResult.Steel.DCR
                    };
                    // The steel row is always first whenever a shear result exists.
                    listSource.Add(steel);

                    // Breakout is the only shear sub-result checked for null. Pryout and
                    // SteelLever are read unconditionally, so they must be present.
                    if (shearResult.Breakout != null)
                    {
                        var breakout = new GraphData
                        {
                            DesignProof = LocalizedText.ConcreteBreakoutStrength,
                            Demand = shearResult.Breakout.Demand,
                            Capacity = shearResult.Breakout.Capacity,
                            Utilization = shearResult.Breakout.DCR
                        };
                        listSource.Add(breakout);
                    }

                    var pryout = new GraphData
                    {
                        DesignProof = LocalizedText.PryoutStrength,
                        Demand = shearResult.Pryout.Demand,
                        Capacity = shearResult.Pryout.Capacity,
                        Utilization = shearResult.Pryout.DCR
                    };
                    // This row is always built, but it is added only when a standoff type other
                    // than "None" is selected. That means SelectedStandoffType must be non-null.
                    var steelLever = new GraphData
                    {
                        DesignProof = LocalizedText.SteelStrengthLeverArm,
                        Demand = shearResult.SteelLever.Demand,
                        Capacity = shearResult.SteelLever.Capacity,
                        Utilization = shearResult.SteelLever.DCR
                    };

                    // Resulting order: steel, optional breakout, pryout, then the optional
                    // lever-arm row. Example: no breakout with standoff "None" gives steel and
                    // pryout only.
                    listSource.Add(pryout);
                    if (rectangularSlabBusinessObject.SelectedStandoffType.Name != "None")
                    {
                        listSource.Add(steelLever);
                    }
                }
                // Replaces the property with the new list, which may be empty.
                ShearGraphdataProperties = listSource;
            }
            catch (Exception ex)
            {
                logger.ErrorAsync("Error in GetShearGraphdata:", ex);
            }
        }

        /// <summary>
        /// Method to compose the graph data for Masonry Tension
        /// </summary>
        /// <param name="CMUWallBusinessObject"></param>
        private void GetMasonryTensionGraphdata(CMUWallBusinessObject CMUWallBusinessObject)
        {

        }

        /// <summary>
        /// Method to compose the graph data for Masonry Shear
        /// </summary>
        /// <param name="CMUWallBusinessObject"></param>
        private void GetMasonryShearGraphdata(CMUWallBusinessObject CMUWallBusinessObject)
        {

        }

        /// <summary>
        /// Method to compose the graph data for competitor Tension
        /// </summary>
        /// <param name="CompetitorResult"></param>
        private void GetCompetitorTensionGraphdata(DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.CompetitorCalculationResult CompetitorResult)
        {
            // Mirrors GetTensionGraphdata, but reads the slab business object held inside the
            // competitor result and stores rows in CompetitorTensionGraphdataProperties.
            try
            {
                // CompetitorResult, its RectangularSlabBusinessObject and that object's result
                // must all be non-null. Only a null Tension is handled, and it produces an empty
                // list.
                Tension tensionResult = CompetitorResult.RectangularSlabBusinessObject.result.Tension;
                List<GraphData> listSource = new List<GraphData>();
                if (tensionResult != null)
                {
                    // As in the main tension method, every candidate row is built before
                    // selection, so each tension sub-result must be non-null.
                    var steel = new GraphData
                    {
                        DesignProof = LocalizedText.SteelStrength,
                        Demand = tensionResult.Steel.Demand,
                        Capacity = tensionResult.Steel.Capacity,
                        Utilization = tensionResult.Steel.DCR
                    };

                    var breakout = new GraphData
                    {
                        DesignProof = LocalizedText.ConcreteBreakoutStrength,
                        Demand = tensionResult.Breakout.Demand,
                        Capacity = tensionResult.Breakout.Capacity,
                        Utilization = tensionResult.Breakout.DCR
                    };

                    var pullout = new GraphData
                    {
                        DesignProof = LocalizedText.PulloutStrength,
                        Demand = tensionResult.Pullout.Demand,
                        Capacity = tensionResult.Pullout.Capacity,
                        Utilization = tensionResult.Pullout.DCR
                    };

                    var dalrono = new GraphData
                    {
                        DesignProof = LocalizedText.SteelDuctilityRequirementReports,
                        Demand = tensionResult.Steel.Demand,
                        Capacity = tensionResult.Steel.Capacity,
                        Utilization = tensionResult.Steel.DCR
                    };
                    var bs = new GraphData
                    {
                        DesignProof = LocalizedText.BondStrength,
                        Demand = tensionResult.Bond.Demand,
                        Capacity = tensionResult.Bond.Capacity,
                        Utilization = tensionResult.Bond.DCR
                    };
                    var sls = new GraphData
                    {
                        DesignProof = LocalizedText.SustainedLoadBondStrengthReports,
                        Demand = tensionResult.BondSustained.Demand,
                        Capacity = tensionResult.BondSustained.Capacity,
                        Utilization = tensionResult.BondSustained.DCR
                    };
                    var sfbo = new GraphData
                    {
                        DesignProof = LocalizedText.SideFaceBlowoutReports,
                        Demand = tensionResult.Blowout.Demand,
                        Capacity = tensionResult.Blowout.Capacity,
                        Utilization = tensionResult.Blowout.DCR
                    };
                    // Uses the same group rules and row order as GetTensionGraphdata, taken from
                    // the competitor's selected anchor, state and seismic condition.
                    if (CompetitorResult.RectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId == 1)
                    {
                        listSource.Add(steel);
                        listSource.Add(breakout);
                        listSource.Add(pullout);
                        if (CompetitorResult.RectangularSlabBusinessObject.SelectedState.Value == "2" && CompetitorResult.RectangularSlabBusinessObject.SelectedSeismicConditionN.Name == "17.2.3.4.3 (a)")
                        {
                            listSource.Add(dalrono);
                        }
                    }
                    else if (CompetitorResult.RectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId == 2)
                    {
                        listSource.Add(steel);
                        listSource.Add(breakout);
                        if (CompetitorResult.RectangularSlabBusinessObject.SelectedState.Value == "2" && CompetitorResult.RectangularSlabBusinessObject.SelectedSeismicConditionN.Name == "17.2.3.4.3 (a)")
                        {
                            listSource.Add(dalrono);
                        }
                        listSource.Add(bs);
                        listSource.Add(sls);
                    }
                    else if (CompetitorResult.RectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId == 3)
                    {
                        listSource.Add(steel);
                        listSource.Add(breakout);
                        if (CompetitorResult.RectangularSlabBusinessObject.SelectedState.Value == "2" && CompetitorResult.RectangularSlabBusinessObject.SelectedSeismicConditionN.Name == "17.2.3.4.3 (a)")
                        {
                            listSource.Add(dalrono);
                        }
                        listSource.Add(sfbo);
                    }
                }
                // Assigns the competitor rows, possibly empty. On an exception the previous value
                // stays in place.
                CompetitorTensionGraphdataProperties = listSource;
            }
            catch (Exception ex)
            {
                // Logs the exception and lets the method return without rethrowing.
                logger.ErrorAsync("Error in GetCompetitorTensionGraphdata:", ex);
            }
        }

        #endregion
    }
}
