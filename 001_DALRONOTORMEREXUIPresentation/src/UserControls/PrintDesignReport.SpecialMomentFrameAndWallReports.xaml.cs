/*
 * Produces the design-report PDF for a special moment frame or a special structural wall, using
 * two methods that follow the same steps. Each method binds a DevExpress report to the
 * PirResultMessage of its business-object singleton and adds a BETA watermark when configured. It
 * turns the summary radio buttons and checkboxes into a PDF page range and exports to a
 * timestamped file under ReportPath. The export is then passed with the selected anchor's data to
 * AddDocumentsToMerge, merged when that returns true, and opened in ShowPDFViewer before the host
 * window closes. Any exception is logged, the window is closed and a localized error dialog shows
 * the exception message.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    /// <summary>
    /// Interaction logic for PrintDesignReport.xaml
    /// </summary>
    public partial class PrintDesignReport : UserControl
    {
        #region Generate Design pdf for SpecialMomentFrame

        /// <summary>
        /// GeneratePDFforSpecialMomentFrame
        /// </summary>
        private void GeneratePDFforSpecialMomentFrame()
        {
            // Every step below is inside this try, including building the report, exporting,
            // merging and opening the viewer, so any failure ends in the catch block.
            try
            {
                // This stays empty when no radio button is checked, or when Custom is checked with
                // no boxes ticked. The empty value is then passed to the exporter as the page
                // range.
                string reportSumaries = string.Empty;

                var xtraReport1 = new Reports.SpecialMomentFrameXtraReport();
                var objSource = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource();
                objSource.Constructor = new DevExpress.DataAccess.ObjectBinding.ObjectConstructorInfo();
                // The report reads its data from the result message held by the moment-frame
                // singleton, so that object must already hold results before this runs.
                objSource.DataSource = BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.PirResultMessage;
                xtraReport1.DataSource = objSource;
                // AppSettings returns null for a missing key, so the watermark is added only when
                // the Environment setting is exactly "Beta".
                if (System.Configuration.ConfigurationManager.AppSettings["Environment"] == "Beta")
                {
                    xtraReport1.Watermark.Text = "BETA";
                    xtraReport1.Watermark.TextDirection = DevExpress.XtraPrinting.Drawing.DirectionMode.ForwardDiagonal;
                    // Keeps the watermark's current font family and sets its size to 160.
                    xtraReport1.Watermark.Font = new Font(xtraReport1.Watermark.Font.Name, 160);
                    xtraReport1.Watermark.ForeColor = System.Drawing.Color.Gray;
                    xtraReport1.Watermark.TextTransparency = 150;
                    xtraReport1.Watermark.ShowBehind = true;
                    // Limits the watermark to pages 1 through 5 of the report.
                    xtraReport1.Watermark.PageRange = "1-5";
                }

                // The name is DesignName, an underscore and a timestamp. In that timestamp "hh" is
                // the hour on a 12-hour clock and "FFF" drops trailing zero digits of the
                // fraction.
                string outputPdfFile1 = System.IO.Path.Combine(ReportPath, Shared.Globals.Default.DesignName + "_" + DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf");

                // For the moment frame, Short exports pages 1-2 and Full exports from page 1 to
                // the last page ("1-").
                if (ShortSummaryRadio.IsChecked == true)
                {
                    reportSumaries = "1-2";
                }
                else if (FullSummaryRadio.IsChecked == true)
                {
                    reportSumaries = "1-";
                }
                else if (CustomSummaryRadio.IsChecked == true)
                {
                    // Custom builds a comma list from the ticked sections. Project data only gives
                    // "1,", and adding geometry gives "1,2,". Project data with detailed results
                    // gives "1,3-", which runs from page 3 to the end.
                    if (ChkProjectdataandSummary.IsChecked == true)
                    {
                        reportSumaries = "1,";
                    }
                    if (ChkGeometryandLoadinformation.IsChecked == true)
                    {
                        reportSumaries = reportSumaries + "2,";
                    }
                    if (ChkDetailedResults.IsChecked == true)
                    {
                        reportSumaries = reportSumaries + "3-";
                    }
                }

                // Removes the trailing separator, so "1,2," becomes "1,2". A range that ends in
                // "3-" is left unchanged.
                reportSumaries = reportSumaries.TrimEnd(',');

                // report and xtraReport1 are the same instance, so the report is disposed when
                // this block ends, after export and viewing.
                using (Reports.SpecialMomentFrameXtraReport report = xtraReport1)
                {
                    // These options belong to the report, so the settings below apply to its
                    // ExportToPdf call.
                    DevExpress.XtraPrinting.PdfExportOptions options = report.ExportOptions.Pdf;

                    options.ConvertImagesToJpeg = false;
                    options.ImageQuality = DevExpress.XtraPrinting.PdfJpegImageQuality.Highest;

                    options.PageRange = reportSumaries;

                    // These values are written into the PDF's document properties. Producer is set
                    // to the Windows user name of the current process.
                    options.DocumentOptions.Application = "TORMEREX";
                    options.DocumentOptions.Author = "BRATERIO DESIGN TOOLS";
                    options.DocumentOptions.Keywords = "BRATERIO, Reporting, PDF";
                    options.DocumentOptions.Producer = Environment.UserName.ToString();
                    options.DocumentOptions.Subject = "ZALLEVO";
                    options.DocumentOptions.Title = "ZALLEVO";

                    // When validation reports problems, the messages go only to the console. No
                    // PDF is written and no viewer opens, but the window still closes after this
                    // block.
                    IList<string> opitonsResult1 = options.Validate();
                    if (opitonsResult1.Count > 0)
                    {
                        Console.WriteLine(string.Join(Environment.NewLine, opitonsResult1));
                    }
                    else if (Shared.Globals.Default.DesignName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                    {
                        // A design name that contains characters not allowed in file names stops
                        // the export. The window closes and a localized error dialog opens, and
                        // the window is closed again after this block.
                        Window.GetWindow(this).Close();
                        UserControls.MessageBox.WPFMessageBox.Show(DataAccess.Helper.LocalizedTexts.LocalizedText.Reports, DataAccess.Helper.LocalizedTexts.LocalizedText.DesignNameValidErrorMessage,
                            DataAccess.Helper.LocalizedTexts.LocalizedText.DesignNameValidErrorMessage.ToString(), UserControls.MessageBox.WPFMessageBoxButtons.OK);
                    }
                    else
                    {
                        // Writes only the pages in the computed range to the timestamped file
                        // under ReportPath.
                        report.ExportToPdf(outputPdfFile1, options);
                        List<string> pdfFiles = new List<string>();
                        // The export joins the merge list only when at least one section was
                        // chosen. With Custom and no boxes ticked the file is still written but is
                        // left out of the list.
                        if (ShortSummaryRadio.IsChecked == true || FullSummaryRadio.IsChecked == true || ChkProjectdataandSummary.IsChecked == true ||
                            ChkGeometryandLoadinformation.IsChecked == true || ChkDetailedResults.IsChecked == true)
                        {
                            pdfFiles.Add(outputPdfFile1);
                        }

                        // The selected anchor's approval report number, brand name, brand id and
                        // family id come from the same singleton and are passed to
                        // AddDocumentsToMerge.
                        var approvalReportNumber = BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedAnchor.ApprovalReportNumber;
                        var anchorbrandName = BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedAnchor.AnchorBrandName;
                        var anchorFamilyID = BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedAnchor.AnchorFamilyID;
                        var anchorBrandID = BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedAnchor.AnchorBrandId;

                        // The list is passed by ref, so AddDocumentsToMerge can change its
                        // contents. A true result means the list should be merged.
                        bool compareresult = AddDocumentsToMerge(ref pdfFiles, approvalReportNumber, anchorbrandName, anchorBrandID, anchorFamilyID);

                        if (compareresult)
                        {
                            // MergePDFs gets a bare file name with a fresh timestamp rather than a
                            // path under ReportPath. Its return value replaces the path that the
                            // viewer will open.
                            outputPdfFile1 = Shared.Utilities.MergePDFs(pdfFiles, Shared.Globals.Default.DesignName + "_" + DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf");
                        }

                        // Opens either the single export or the merged file, depending on the
                        // merge decision above.
                        ShowPDFViewer(outputPdfFile1);
                    }
                }              

                // Closes the host window once the export attempt ends, whether the options failed
                // validation or the PDF was shown.
                Window.GetWindow(this).Close();
            }
            catch (Exception ex)
            {
                // The failure is logged before the window closes, and the dialog then shows the
                // exception's message.
                logger.ErrorAsync("Error while generating design pdf for SpecialMomentFrame", ex);
                Window.GetWindow(this).Close();
                UserControls.MessageBox.WPFMessageBox.Show(DataAccess.Helper.LocalizedTexts.LocalizedText.Reports, DataAccess.Helper.LocalizedTexts.LocalizedText.ReportGenerationError,
                    ex.Message.ToString(), UserControls.MessageBox.WPFMessageBoxButtons.OK);
            }
        }

        #endregion Generate Design pdf for SpecialMomentFrame

        #region Generate Design pdf for SpecialStructuralWall

        /// <summary>
        /// GeneratePDFforSpecialStructuralWall
        /// </summary>
        private void GeneratePDFforSpecialStructuralWall()
        {
            // Follows the same flow as the moment-frame method, with different data and page
            // numbers.
            try
            {
                string reportSumaries = string.Empty;

                var xtraReport1 = new Reports.SpecialStructuralWallXtraReport();
                var objSource = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource();
                objSource.Constructor = new DevExpress.DataAccess.ObjectBinding.ObjectConstructorInfo();
                // Binds the wall report to the result message of the structural-wall singleton,
                // which must already hold results.
                objSource.DataSource = BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.PirResultMessage;
                xtraReport1.DataSource = objSource;
                // The watermark is added under the same exact "Beta" setting, for pages 1 through
                // 5.
                if (System.Configuration.ConfigurationManager.AppSettings["Environment"] == "Beta")
                {
                    xtraReport1.Watermark.Text = "BETA";
                    xtraReport1.Watermark.TextDirection = DevExpress.XtraPrinting.Drawing.DirectionMode.ForwardDiagonal;
                    xtraReport1.Watermark.Font = new Font(xtraReport1.Watermark.Font.Name, 160);
                    xtraReport1.Watermark.ForeColor = System.Drawing.Color.Gray;
                    xtraReport1.Watermark.TextTransparency = 150;
                    xtraReport1.Watermark.ShowBehind = true;
                    xtraReport1.Watermark.PageRange = "1-5";
                }

                // The file is named in the same way, DesignName plus a 12-hour timestamp, inside
                // ReportPath.
                string outputPdfFile1 = System.IO.Path.Combine(ReportPath, Shared.Globals.Default.DesignName + "_" + DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf");

                if (ShortSummaryRadio.IsChecked == true)
                {
                    // For walls, the geometry and load section covers pages 2 and 3, so Short
                    // covers pages 1-3.
                    reportSumaries = "1-3";
                }
                else if (FullSummaryRadio.IsChecked == true)
                {
                    reportSumaries = "1-";
                }
                else if (CustomSummaryRadio.IsChecked == true)
                {
                    // With all three boxes ticked, the range is "1,2,3,4-". Geometry only gives
                    // "2,3,", which is trimmed to "2,3".
                    if (ChkProjectdataandSummary.IsChecked == true)
                    {
                        reportSumaries = "1,";
                    }
                    if (ChkGeometryandLoadinformation.IsChecked == true)
                    {
                        reportSumaries = reportSumaries + "2,3,";
                    }
                    if (ChkDetailedResults.IsChecked == true)
                    {
                        reportSumaries = reportSumaries + "4-";
                    }
                }

                // Strips the trailing comma left by the project or geometry sections, and leaves
                // an open "4-" range unchanged.
                reportSumaries = reportSumaries.TrimEnd(',');

                using (Reports.SpecialStructuralWallXtraReport report = xtraReport1)
                {
                    DevExpress.XtraPrinting.PdfExportOptions options = report.ExportOptions.Pdf;

                    options.ConvertImagesToJpeg = false;
                    options.ImageQuality = DevExpress.XtraPrinting.PdfJpegImageQuality.Highest;

                    options.PageRange = reportSumaries;

                    options.DocumentOptions.Application = "TORMEREX";
                    options.DocumentOptions.Author = "BRATERIO DESIGN TOOLS";
                    options.DocumentOptions.Keywords = "BRATERIO, Reporting, PDF";
                    options.DocumentOptions.Producer = Environment.UserName.ToString();
                    options.DocumentOptions.Subject = "ZALLEVO";
                    options.DocumentOptions.Title = "ZALLEVO";

                    // When options fail validation, the messages are written only to the console
                    // and no file is exported.
                    IList<string> opitonsResult1 = options.Validate();
                    if (opitonsResult1.Count > 0)
                    {
                        Console.WriteLine(string.Join(Environment.NewLine, opitonsResult1));
                    }
                    else if (Shared.Globals.Default.DesignName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                    {
                        // An invalid design name closes the window and shows the localized name
                        // error, so nothing is exported.
                        Window.GetWindow(this).Close();
                        UserControls.MessageBox.WPFMessageBox.Show(DataAccess.Helper.LocalizedTexts.LocalizedText.Reports, DataAccess.Helper.LocalizedTexts.LocalizedText.DesignNameValidErrorMessage,
                            DataAccess.Helper.LocalizedTexts.LocalizedText.DesignNameValidErrorMessage.ToString(), UserControls.MessageBox.WPFMessageBoxButtons.OK);
                    }
                    else
                    {
                        report.ExportToPdf(outputPdfFile1, options);
                        List<string> pdfFiles = new List<string>();
                        // The wall export is added to the merge list only when a summary mode or
                        // at least one section was selected.
                        if (ShortSummaryRadio.IsChecked == true || FullSummaryRadio.IsChecked == true || ChkProjectdataandSummary.IsChecked == true ||
                            ChkGeometryandLoadinformation.IsChecked == true || ChkDetailedResults.IsChecked == true)
                        {
                            pdfFiles.Add(outputPdfFile1);
                        }

                        // Reads the anchor data from the structural-wall singleton rather than the
                        // moment-frame one.
                        var approvalReportNumber = BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedAnchor.ApprovalReportNumber;
                        var anchorbrandName = BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedAnchor.AnchorBrandName;
                        var anchorFamilyID = BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedAnchor.AnchorFamilyID;
                        var anchorBrandID = BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedAnchor.AnchorBrandId;

                        bool compareresult = AddDocumentsToMerge(ref pdfFiles, approvalReportNumber, anchorbrandName, anchorBrandID, anchorFamilyID);

                        if (compareresult)
                        {
                            // As for frames, the merged file name has no ReportPath directory, and
                            // the path returned by MergePDFs is what gets viewed.
                            outputPdfFile1 = Shared.Utilities.MergePDFs(pdfFiles, Shared.Globals.Default.DesignName + "_" + DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf");
                        }

                        ShowPDFViewer(outputPdfFile1);
                    }
                }

                // Closes the host window after every path through the export block.
                Window.GetWindow(this).Close();
            }
            catch (Exception ex)
            {
                // Logs the failure, closes the window, then shows the exception message in the
                // localized dialog.
                logger.ErrorAsync("Error while generating design pdf for specialStructuralWall", ex);
                Window.GetWindow(this).Close();
                UserControls.MessageBox.WPFMessageBox.Show(DataAccess.Helper.LocalizedTexts.LocalizedText.Reports, DataAccess.Helper.LocalizedTexts.LocalizedText.ReportGenerationError,
                    ex.Message.ToString(), UserControls.MessageBox.WPFMessageBoxButtons.OK);
            }
        }

        #endregion Generate Design pdf for SpecialStructuralWall
    }
}
