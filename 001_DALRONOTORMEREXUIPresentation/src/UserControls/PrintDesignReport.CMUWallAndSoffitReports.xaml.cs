/*
 * Builds PDF design reports for a CMU wall anchor design and a soffit-of-deck-member design with
 * DevExpress reporting, merges them with extra documents and opens the result in a viewer. Each
 * method binds a business object held by a singleton to a report through an ObjectDataSource. It
 * then turns the dialog's radio buttons and checkboxes into a page-range string, checks the export
 * options and the design name, and exports to a timestamped file. Exported file paths are
 * collected in a list whose order sets the page order of the merged PDF, and AddDocumentsToMerge
 * may append further files before Utilities.MergePDFs joins them. The CMU wall method can also
 * compute a competitor anchor and produce a comparison report and a competitor design report,
 * passing data between steps through the competitorCalculationResult field and Globals.Default.
 * Each method closes its host window when it finishes or fails.
 */
using DevExpress.Data;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.XtraCharts;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraReports.UI;
using FontAwesome.WPF;
using Newtonsoft.Json;
using RestSharp;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.DataAccess;
using DALRONO.TORMEREX.DataAccess.Helper;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.Reports.Deck;
using DALRONO.TORMEREX.UIPresentation.Reports.Masonary;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DALRONO.TORMEREX.UIPresentation.UIPresentation.Windows.ViewModels;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    /// <summary>
    /// Interaction logic for PrintDesignReport.xaml
    /// </summary>
    public partial class PrintDesignReport : UserControl
    {
        /// <summary>
        /// For CMU Wall and Slab anchor
        /// </summary>
        private async void GeneratePDFforCMUWallSlab()
        {
            bool value = ShortSummaryRadio.IsChecked.Value;
            try
            {
                logger.DebugAsync("Generate report for CMU Wall has started");
                string pages = string.Empty;
                BusinessLogic.BusinessObjects.CBP.CompetitorResultObject competitorModel = new BusinessLogic.BusinessObjects.CBP.CompetitorResultObject();
                // competitorResultObject starts as a default instance and is replaced by mapped
                // competitor values only when a competitor result exists; the comparison report
                // later binds to whichever instance it ends up as.
                BusinessLogic.BusinessObjects.Masonry.CompetitorResultObject competitorResultObject = new BusinessLogic.BusinessObjects.Masonry.CompetitorResultObject();

                // All report work runs synchronously inside the application dispatcher, so the
                // dialog's controls can be read and the window closed from the UI thread; nothing
                // in the method is awaited.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    // To  get Masonry Competitor Calculation result if user has select competitor anchor from Product search
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.CmuWallAnchorDesignPreset)
                    {
                        // Failures in the competitor branch are caught here, so they show a
                        // message but do not stop the main CMU wall report that follows.
                        try
                        {
                            // Only when this holds are the competitor calculation and both sets of
                            // graph data built; for any other anchor the code goes straight to the
                            // warning check below.
                            if (DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorGroupId == 2)// check it is a competitor anchor
                            {
                                // competitorCalculationResult is a field, so when ACIChemicalId is
                                // zero or negative no new calculation runs and the null checks
                                // below see whatever value the field already holds.
                                if (ACIChemicalId > 0)
                                {
                                    // To get the competitor anchor computed result
                                    this.Dispatcher.Invoke(() =>
                                    {
                                        // This nested Invoke is made on the control's dispatcher
                                        // while already on the UI thread, so the calculation runs
                                        // in place before the next statement.
                                        competitorCalculationResult = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance.DoCalculationForCompetitorAnchor(ACIChemicalId);
                                    });
                                }

                                // To Initialize the values as default in CompetitorResultObject
                                if (competitorCalculationResult != null)
                                {
                                    // Maps the calculation result into the object the comparison
                                    // report binds to; its tension and shear capacity and design
                                    // proof values are then set from the graph rows below.
                                    competitorResultObject = AssignValuestoMasonaryCompetitorObject(competitorCalculationResult);
                                }

                                // To generate the graph data for Competitor anchor
                                if (competitorCalculationResult != null)
                                {
                                    GetMasonryCompetitorTensionGraphdata(competitorCalculationResult);
                                    GetMasonryCompetitorShearGraphdata(competitorCalculationResult);

                                    // Max throws InvalidOperationException on an empty collection;
                                    // that lands in the catch below and shows the competitor error
                                    // message instead of filling the comparison figures.
                                    double MaxTensionUtilization = CompetitorTensionGraphdataProperties.Max(t => t.Utilization);
                                    double MaxShearUtilization = CompetitorShearGraphdataProperties.Max(t => t.Utilization);

                                    // To get the Tension and Shear Capacity from Competitor anchor computed result for Report Compare page
                                    foreach (var item in CompetitorTensionGraphdataProperties)
                                    {
                                        // Exact equality with the maximum picks the governing row,
                                        // and if several rows share it the last one wins. Example:
                                        // utilizations 0.42, 0.87, 0.87 take capacity and design
                                        // proof from the third row.
                                        if (item.Utilization == MaxTensionUtilization)
                                        {
                                            competitorResultObject.CompetitorTensionCapacity = item.Capacity;
                                            competitorResultObject.CompetitorTensionDesignProof = item.DesignProof;
                                        }

                                    }

                                    // Same selection for shear: the row with the highest shear
                                    // utilization supplies the shear capacity and design proof
                                    // shown on the compare page.
                                    foreach (var item in CompetitorShearGraphdataProperties)
                                    {
                                        if (item.Utilization == MaxShearUtilization)
                                        {
                                            competitorResultObject.CompetitorShearCapacity = item.Capacity;
                                            competitorResultObject.CompetitorShearDesignProof = item.DesignProof;
                                        }
                                    }
                                }

                                // Graph data for the selected CMU wall design itself is built
                                // inside the competitor-anchor branch, so this method produces it
                                // only when that branch is taken.
                                GetMasonryTensionGraphdata(DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject);
                                GetMasonryShearGraphdata(DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject);

                            }


                            // To collect the warnings for Competitor anchor
                            if (competitorCalculationResult != null)
                            {
                                // This runs whenever the field is non-null, even when the anchor
                                // group check above did not pass, because it tests only the field.
                                DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.WarningsandRemarksforReport.WarningsandRemarksforMasonry(competitorCalculationResult.CMUWallBusinessObject);
                            }

                        }
                        catch (Exception ex)
                        {
                            // After logging and showing the message, execution continues with the
                            // main report below.
                            logger.ErrorAsync("Error while calculating for Competitor Anchor in PrintDesignReport. ", ex);
                            WPFMessageBox.Show(LocalizedText.Error, LocalizedText.CompetitorReportError, "Competitor Report", WPFMessageBoxButtons.OK);
                        }

                    }

                    // CloseReport is cleared for the duration of CalculateCMUWall and set again
                    // afterwards; if the calculation throws, control leaves for the outer catch
                    // and the flag stays false.
                    Globals.Default.CloseReport = false;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance.CalculateCMUWall();
                    Globals.Default.CloseReport = true;
                    // Warnings for the main design are collected after the recalculation so they
                    // reflect the freshly computed business object.
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.WarningsandRemarksforReport.WarningsandRemarksforMasonry(DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject);
                    XtraReport xtraReport = new XtraReport();
                    // Only ACI and CSA get a MasonaryReport; for any other method the blank
                    // XtraReport created above is what gets bound and exported.
                    if (Globals.Default.SelectedDesignMethod.Value == (int)Method.ACI
                        || Globals.Default.SelectedDesignMethod.Value == (int)Method.CSA)
                    {
                        xtraReport = new MasonaryReport();
                    }
                    ObjectDataSource objectDataSource = new ObjectDataSource();
                    objectDataSource.Constructor = new ObjectConstructorInfo();
                    // The report binds to the singleton's business object, so the values
                    // CalculateCMUWall just computed are what the report shows.
                    objectDataSource.DataSource =
                        BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject;
                    xtraReport.DataSource = objectDataSource;


                    // hh is a 12-hour clock and FFF drops trailing zeros, so a time of
                    // 14:05:09.120 contributes 02050912 after the date digits. fullPath is later
                    // replaced by the merged file path when a merge runs.
                    string fullPath = Path.Combine(ReportPath, Globals.Default.DesignName + "_" +
                            DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf");

                    // This path receives the competitor's own masonry design report at the export
                    // further down, not the comparison report.
                    string fullPathCompetitor = Path.Combine(ReportPath, Globals.Default.DesignName + "_" +
                            DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf");

                    // Holds file paths, not streams. The order of the Add calls is the page order
                    // of the merged PDF: comparison report, main report, competitor design report,
                    // then anything AddDocumentsToMerge appends.
                    List<string> pdfStreams = new List<string>();

                    if (competitorCalculationResult != null)
                    {
                        logger.DebugAsync("Competitor Calculation Result has data to create Competitor report");

                        // To create the Competitor report
                        Reports.CBP.CBPCompareAnchorsXtraReport competitorXtraReport = new Reports.CBP.CBPCompareAnchorsXtraReport(BuildGraphData(competitorModel));
                        // The comparison report is built from BuildGraphData(competitorModel) and
                        // bound to competitorResultObject, which carries the capacities chosen
                        // above.
                        ObjectDataSource objectDataSourceDesignCompare = new ObjectDataSource();
                        objectDataSourceDesignCompare.Constructor = new ObjectConstructorInfo();
                        objectDataSourceDesignCompare.DataSource =
                            competitorResultObject;
                        competitorXtraReport.DataSource = objectDataSourceDesignCompare;

                        // The watermark applies only when the Environment app setting equals Beta
                        // exactly. Its font family comes from the main report's watermark at size
                        // 160, and PageRange limits it to pages 1 and 2.
                        if (System.Configuration.ConfigurationManager.AppSettings["Environment"] == "Beta")
                        {
                            competitorXtraReport.Watermark.Text = "BETA";
                            competitorXtraReport.Watermark.TextDirection = DirectionMode.ForwardDiagonal;
                            competitorXtraReport.Watermark.Font = new System.Drawing.Font(xtraReport.Watermark.Font.Name, 160);
                            competitorXtraReport.Watermark.ForeColor = System.Drawing.Color.Gray;
                            competitorXtraReport.Watermark.TextTransparency = 150;
                            competitorXtraReport.Watermark.ShowBehind = true;
                            competitorXtraReport.Watermark.PageRange = "1-2";
                        }

                        // To create the Print page for Competitor anchor
                        MasonaryReport masonaryReport = new MasonaryReport();
                        // The competitor design page reuses the masonry report layout but binds
                        // the competitor's CMU wall business object instead of the singleton's.
                        ObjectDataSource objectDataSourceDesgnPage = new ObjectDataSource();
                        objectDataSourceDesgnPage.Constructor = new ObjectConstructorInfo();
                        objectDataSourceDesgnPage.DataSource = competitorCalculationResult.CMUWallBusinessObject;
                        masonaryReport.DataSource = objectDataSourceDesgnPage;

                        // Anchor Brand,FamilyId,ApprovalReportNumber detail are to select Provision to render for CSA method
                        Globals.Default.ApprovalReportNumber =
                            competitorCalculationResult.CMUWallBusinessObject.SelectedAnchor.ApprovalReportNumber;
                        // These global values are read back further down when the selected
                        // anchor's brand is not one of the two values tested there. That is how
                        // competitor details reach AddDocumentsToMerge.
                        Globals.Default.AnchorBrandName =
                            competitorCalculationResult.CMUWallBusinessObject.SelectedAnchor.AnchorBrandName;
                        Globals.Default.AnchorFamilyId =
                            competitorCalculationResult.CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID;


                        if (System.Configuration.ConfigurationManager.AppSettings["Environment"] == "Beta")
                        {
                            masonaryReport.Watermark.Text = "BETA";
                            masonaryReport.Watermark.TextDirection = DirectionMode.ForwardDiagonal;
                            masonaryReport.Watermark.Font = new System.Drawing.Font(xtraReport.Watermark.Font.Name, 160);
                            masonaryReport.Watermark.ForeColor = System.Drawing.Color.Gray;
                            masonaryReport.Watermark.TextTransparency = 150;
                            masonaryReport.Watermark.ShowBehind = true;
                            // Same watermark settings, covering pages 1 to 12 of the competitor
                            // design report.
                            masonaryReport.Watermark.PageRange = "1-12";
                        }
                        // The page range uses DevExpress syntax: pages are separated by commas,
                        // and an open range such as 4- means page 4 to the last page. Short
                        // summary gives pages 1 to 3 for every method, and full summary gives 1-,
                        // which is all pages.
                        if (ShortSummaryRadio.IsChecked.GetValueOrDefault())
                        {
                            pages = Globals.Default.SelectedDesignMethod.Value == (int)Method.ACI
                         || Globals.Default.SelectedDesignMethod.Value == (int)Method.CSA
                         ? "1-3" : "1-3";
                        }
                        else if (FullSummaryRadio.IsChecked.GetValueOrDefault())
                        {
                            pages = "1-";
                        }

                        else if (CustomSummaryRadio.IsChecked.GetValueOrDefault())
                        {
                            // Custom pages build up with trailing commas. Example: project data
                            // plus detailed results gives 1,4-; geometry alone gives 2, which the
                            // trim below turns into 2.
                            if (ChkProjectdataandSummary.IsChecked.GetValueOrDefault())
                            {
                                pages = "1,";
                            }

                            if (ChkGeometryandLoadinformation.IsChecked.GetValueOrDefault())
                            {
                                pages += "2,";
                            }

                            if (ChkDetailedResults.IsChecked.GetValueOrDefault())
                            {
                                pages += (Globals.Default.SelectedDesignMethod.Value == (int)Method.ACI
                                 || Globals.Default.SelectedDesignMethod.Value == (int)Method.CSA
                                ? "4-" : "4-");
                            }
                        }

                        // TrimEnd removes all trailing commas at once. If custom was chosen with
                        // no box checked, pages stays empty, which DevExpress treats as exporting
                        // all pages.
                        pages = pages.TrimEnd(',');
                        pages = pages.TrimEnd(',');

                        // fullPathMasonry names the comparison report file, which becomes the
                        // first path in pdfStreams.
                        string fullPathMasonry = Path.Combine(ReportPath, Globals.Default.DesignName + "_" +
                                    DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf");

                        using (competitorXtraReport)
                        {
                            PdfExportOptions pdfExportOptions = competitorXtraReport.ExportOptions.Pdf;

                            pdfExportOptions.ConvertImagesToJpeg = false;
                            pdfExportOptions.ImageQuality = PdfJpegImageQuality.Highest;
                            // Validate returns a list of problems with the export options. When
                            // any exist, they are written to the console only, and this report is
                            // neither exported nor added to pdfStreams.
                            IList<string> validFontName = pdfExportOptions.Validate();
                            if (validFontName.Count > 0)
                            {
                                Console.WriteLine(string.Join(Environment.NewLine, validFontName));
                            }
                            else if (Globals.Default.DesignName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                            {
                                // A design name with characters that are invalid in file names
                                // closes the window, shows a message and skips this export; each
                                // later export repeats the same check.
                                Window.GetWindow(this).Close();
                                WPFMessageBox.Show(LocalizedText.Reports, LocalizedText.DesignNameValidErrorMessage,
                                  LocalizedText.DesignNameValidErrorMessage.ToString(), WPFMessageBoxButtons.OK);
                            }
                            else
                            {
                                competitorXtraReport.ExportToPdf(fullPathMasonry, pdfExportOptions);
                                pdfStreams.Add(fullPathMasonry);
                                logger.DebugAsync("Compare report has created");
                            }
                        }
                        using (masonaryReport)
                        {
                            PdfExportOptions pdfExportOptions = masonaryReport.ExportOptions.Pdf;
                            pdfExportOptions.ConvertImagesToJpeg = false;
                            pdfExportOptions.ImageQuality = PdfJpegImageQuality.Highest;
                            // Unlike the comparison report, this export applies the page selection
                            // built above and sets PDF document properties; Producer records the
                            // current Windows user name.
                            pdfExportOptions.PageRange = pages;
                            pdfExportOptions.DocumentOptions.Application = "TORMEREX";
                            pdfExportOptions.DocumentOptions.Author = "BrateRio DESIGN TOOLS";
                            pdfExportOptions.DocumentOptions.Keywords = "BrateRio, Reporting, PDF";
                            pdfExportOptions.DocumentOptions.Producer = Environment.UserName.ToString();
                            pdfExportOptions.DocumentOptions.Subject = "ZalleVo";
                            pdfExportOptions.DocumentOptions.Title = "ZalleVo";

                            IList<string> validFontName = pdfExportOptions.Validate();
                            if (validFontName.Count > 0)
                            {
                                Console.WriteLine(string.Join(Environment.NewLine, validFontName));
                            }
                            else if (Globals.Default.DesignName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                            {
                                Window.GetWindow(this).Close();
                                WPFMessageBox.Show(LocalizedText.Reports, LocalizedText.DesignNameValidErrorMessage,
                                  LocalizedText.DesignNameValidErrorMessage.ToString(), WPFMessageBoxButtons.OK);
                            }
                            else
                            {
                                // The competitor design file is written here but joins pdfStreams
                                // only later, when IncludeCompetitorReport is set.
                                masonaryReport.ExportToPdf(fullPathCompetitor, pdfExportOptions);
                            }
                        }
                    }

                    if (System.Configuration.ConfigurationManager.AppSettings["Environment"] == "Beta")
                    {
                        // The main report gets the same watermark only under the Beta setting,
                        // covering pages 1 to 12; the font keeps its own family at size 160.
                        xtraReport.Watermark.Text = "BETA";
                        xtraReport.Watermark.TextDirection = DirectionMode.ForwardDiagonal;
                        xtraReport.Watermark.Font = new System.Drawing.Font(xtraReport.Watermark.Font.Name, 160);
                        xtraReport.Watermark.ForeColor = System.Drawing.Color.Gray;
                        xtraReport.Watermark.TextTransparency = 150;
                        xtraReport.Watermark.ShowBehind = true;
                        xtraReport.Watermark.PageRange = "1-12";
                    }
                    // The page selection is rebuilt for the main report and clears the value
                    // used for the competitor pages.
                    pages = string.Empty;
                    // For the main report, checking geometry adds pages 2 and 3. Example: project
                    // data and geometry give 1,2,3, which trims to 1,2,3; all three boxes give
                    // 1,2,3,4-.
                    if (ShortSummaryRadio.IsChecked.GetValueOrDefault())
                    {
                        pages = Globals.Default.SelectedDesignMethod.Value == (int)Method.ACI
                         || Globals.Default.SelectedDesignMethod.Value == (int)Method.CSA
                         ? "1-3" : "1-3";
                    }
                    else if (FullSummaryRadio.IsChecked.GetValueOrDefault())
                    {
                        pages = "1-";
                    }

                    else if (CustomSummaryRadio.IsChecked.GetValueOrDefault())
                    {
                        if (ChkProjectdataandSummary.IsChecked.GetValueOrDefault())
                        {
                            pages = "1,";
                        }

                        if (ChkGeometryandLoadinformation.IsChecked.GetValueOrDefault())
                        {
                            pages += (Globals.Default.SelectedDesignMethod.Value == (int)Method.ACI
                            || Globals.Default.SelectedDesignMethod.Value == (int)Method.CSA
                            ? "2,3," : "2,3,");
                        }

                        if (ChkDetailedResults.IsChecked.GetValueOrDefault())
                        {
                            pages += (Globals.Default.SelectedDesignMethod.Value == (int)Method.ACI
                             || Globals.Default.SelectedDesignMethod.Value == (int)Method.CSA
                            ? "4-" : "4-");
                        }
                    }
                    // An empty result again means DevExpress exports every page of the main
                    // report.
                    pages = pages.TrimEnd(',');

                    // fullPathDerivation names the main CMU wall report file.
                    string fullPathDerivation = Path.Combine(ReportPath, Globals.Default.DesignName + "_" +
                            DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf");
                    using (xtraReport)
                    {
                        PdfExportOptions pdfExportOptions = xtraReport.ExportOptions.Pdf;

                        pdfExportOptions.ConvertImagesToJpeg = false;
                        pdfExportOptions.ImageQuality = PdfJpegImageQuality.Highest;
                        pdfExportOptions.PageRange = pages;
                        // RasterizationResolution is set to 4 for this export only; the competitor
                        // exports keep their default value.
                        pdfExportOptions.RasterizationResolution = 4;
                        pdfExportOptions.DocumentOptions.Application = "TORMEREX";
                        pdfExportOptions.DocumentOptions.Author = "BRATERIO DESIGN TOOLS";
                        pdfExportOptions.DocumentOptions.Keywords = "BrateRio, Reporting, PDF";
                        pdfExportOptions.DocumentOptions.Producer = Environment.UserName.ToString();
                        pdfExportOptions.DocumentOptions.Subject = "ZALLEVO";
                        pdfExportOptions.DocumentOptions.Title = "ZALLEVO";

                        // A validation problem or an invalid design name skips the main export,
                        // the merge and the viewer; the window still closes afterwards.
                        IList<string> validFontName = pdfExportOptions.Validate();
                        if (validFontName.Count > 0)
                        {
                            Console.WriteLine(string.Join(Environment.NewLine, validFontName));
                        }
                        else if (Globals.Default.DesignName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                        {
                            Window.GetWindow(this).Close();
                            WPFMessageBox.Show(LocalizedText.Reports, LocalizedText.DesignNameValidErrorMessage,
                              LocalizedText.DesignNameValidErrorMessage.ToString(), WPFMessageBoxButtons.OK);
                        }
                        else
                        {
                            xtraReport.ExportToPdf(fullPathDerivation, pdfExportOptions);

                            // && binds tighter than ||, so the FEAEnabled setting and the
                            // rectangular slab FEA status only qualify ChkFEAAnalysis, and any of
                            // the other options alone is enough. Example: only ChkFEAAnalysis
                            // checked, FEAEnabled true but IsFEAStatusValid false leaves the main
                            // report out of pdfStreams.
                            if (ShortSummaryRadio.IsChecked.GetValueOrDefault() ||
                        FullSummaryRadio.IsChecked.GetValueOrDefault() ||
                        ChkProjectdataandSummary.IsChecked.GetValueOrDefault() ||
                        ChkGeometryandLoadinformation.IsChecked.GetValueOrDefault() ||
                        ChkDetailedResults.IsChecked.GetValueOrDefault() ||
                        ChkFEAAnalysis.IsChecked.GetValueOrDefault() &&
                        System.Configuration.ConfigurationManager.AppSettings["FEAEnabled"] == "true" && BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.IsFEAStatusValid)
                            {
                                // The main report is added after the comparison report, so a
                                // merged file opens with the comparison pages.
                                pdfStreams.Add(fullPathDerivation);
                                // The competitor design report is included only when
                                // IncludeCompetitorReport is set and a competitor result exists.
                                if (IncludeCompetitorReport && competitorCalculationResult != null)
                                {
                                    pdfStreams.Add(fullPathCompetitor);
                                    logger.DebugAsync("Competitor report is ready to Print");
                                }

                                // fullPath becomes the path MergePDFs returns, so the viewer opens
                                // the merged file rather than a single export.
                                fullPath = Utilities.MergePDFs(pdfStreams, Globals.Default.DesignName + "_" +
                      DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf");

                            }

                            // These four values select the approval documents to append. For the
                            // two brand values tested below, they come from the selected anchor
                            // itself; otherwise they come from Globals.Default, including the
                            // values written from the competitor result above.
                            string compReportNbr = string.Empty;
                            string compBrandName = string.Empty;
                            int compBrandID = 0;
                            int compFamDKey = 0;
                            if ((MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorBrandId == (int)AnchorBrand.HILTI_AB) || (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorBrandId == (int)AnchorBrand.HILTI_CB))
                            {
                                compReportNbr = MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.ApprovalReportNumber;
                                compBrandName = MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorBrandName;
                                compBrandID = MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorBrandId;
                                compFamDKey = MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID;
                            }
                            else
                            {
                                // Globals.Default.AnchorBrandId is not assigned in this method, so
                                // it carries whatever an earlier step stored.
                                compReportNbr = Globals.Default.ApprovalReportNumber;
                                compBrandName = Globals.Default.AnchorBrandName;
                                compBrandID = Globals.Default.AnchorBrandId;
                                compFamDKey = Globals.Default.AnchorFamilyId;
                            }

                            // AddDocumentsToMerge can append paths to pdfStreams through ref. When
                            // it returns true, the whole list is merged again into a new file, so
                            // the result covers the report files as well as the added documents.
                            if (AddDocumentsToMerge(ref pdfStreams, compReportNbr, compBrandName, compBrandID, compFamDKey))
                            {
                                fullPath = Utilities.MergePDFs(pdfStreams, Globals.Default.DesignName + "_" +
                                    DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf");

                            }

                            // ShowPDFViewer opens whichever path fullPath holds after the merges
                            // above.
                            ShowPDFViewer(fullPath);
                            logger.DebugAsync("Report generated successfully");
                        }
                    }
                    // The host window closes once the dispatched work ends, whether or not an
                    // export ran.
                    Window.GetWindow(this).Close();
                }));
            }
            catch (Exception ex)
            {
                // Errors that reach this catch are logged, the window closes and the exception
                // message appears in the dialog.
                logger.ErrorAsync("Error while genarating design pdf for RectangularSlab", ex);
                Window.GetWindow(this).Close();
                WPFMessageBox.Show(LocalizedText.Reports, LocalizedText.ReportGenerationError, ex.Message.ToString(), WPFMessageBoxButtons.OK);
            }
        }


        /// <summary>
        /// For SOFFIT - Anchorage Into Deck Member
        /// </summary>
        private void GeneratePDFforSoffitOfDeckMember()
        {
            try
            {
                // Unlike the CMU wall method, this one runs without a dispatcher call,
                // recalculation or competitor handling.
                string pages = string.Empty;
                SoffitOfDeckMemberXtraReport soffitOfDeckMemberXtraReport = new SoffitOfDeckMemberXtraReport();
                ObjectDataSource objectDataSource = new ObjectDataSource();
                objectDataSource.Constructor = new ObjectConstructorInfo();
                // The report binds the singleton's soffit business object as it stands; nothing
                // here recalculates it first.
                objectDataSource.DataSource = BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject;
                soffitOfDeckMemberXtraReport.DataSource = objectDataSource;


                // Under the Beta setting the watermark covers pages 1 to 10, using the report's
                // own font family at size 160.
                if (System.Configuration.ConfigurationManager.AppSettings["Environment"] == "Beta")
                {
                    soffitOfDeckMemberXtraReport.Watermark.Text = "BETA";
                    soffitOfDeckMemberXtraReport.Watermark.TextDirection = DirectionMode.ForwardDiagonal;
                    soffitOfDeckMemberXtraReport.Watermark.Font = new System.Drawing.Font(soffitOfDeckMemberXtraReport.Watermark.Font.Name, 160);
                    soffitOfDeckMemberXtraReport.Watermark.ForeColor = System.Drawing.Color.Gray;
                    soffitOfDeckMemberXtraReport.Watermark.TextTransparency = 150;
                    soffitOfDeckMemberXtraReport.Watermark.ShowBehind = true;
                    soffitOfDeckMemberXtraReport.Watermark.PageRange = "1-10";
                }

                // This path names the exported soffit report and is replaced by the merged file
                // path if a merge runs.
                string fullPath = Path.Combine(ReportPath, Globals.Default.DesignName + "_" +
                       DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf");

                // Short summary covers pages 1 to 4. Under custom, geometry adds 2,3,4 and
                // detailed results start at 5. Example: project data with detailed results gives
                // 1,5-; geometry alone gives 2,3,4 after the trim.
                if (ShortSummaryRadio.IsChecked.GetValueOrDefault())
                {
                    pages = "1-4";
                }
                else if (FullSummaryRadio.IsChecked.GetValueOrDefault())
                {
                    pages = "1-";
                }

                else if (CustomSummaryRadio.IsChecked.GetValueOrDefault())
                {
                    if (ChkProjectdataandSummary.IsChecked.GetValueOrDefault())
                    {
                        pages = "1,";
                    }

                    if (ChkGeometryandLoadinformation.IsChecked.GetValueOrDefault())
                    {
                        pages += "2,3,4,";
                    }

                    if (ChkDetailedResults.IsChecked.GetValueOrDefault())
                    {
                        pages += "5-";
                    }
                }
                // If custom is chosen with no box checked, the empty range exports every page.
                pages = pages.TrimEnd(',');

                using (soffitOfDeckMemberXtraReport)
                {
                    PdfExportOptions pdfExportOptions = soffitOfDeckMemberXtraReport.ExportOptions.Pdf;
                    pdfExportOptions.ConvertImagesToJpeg = false;
                    pdfExportOptions.ImageQuality = PdfJpegImageQuality.Highest;
                    pdfExportOptions.PageRange = pages;
                    pdfExportOptions.DocumentOptions.Application = "TORMEREX";
                    pdfExportOptions.DocumentOptions.Author = "BRATERIO DESIGN TOOLS";
                    pdfExportOptions.DocumentOptions.Keywords = "BRATERIO, Reporting, PDF";
                    pdfExportOptions.DocumentOptions.Producer = Environment.UserName.ToString();
                    pdfExportOptions.DocumentOptions.Subject = "ZALLEVO";
                    pdfExportOptions.DocumentOptions.Title = "ZALLEVO";

                    // Any validation problem goes to the console only and skips the export, merge
                    // and viewer.
                    IList<string> validFontName = pdfExportOptions.Validate();
                    if (validFontName.Count > 0)
                    {
                        Console.WriteLine(string.Join(Environment.NewLine, validFontName));
                    }
                    else if (Globals.Default.DesignName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                    {
                        // An invalid design name closes the window, shows the message and skips
                        // the export.
                        Window.GetWindow(this).Close();
                        WPFMessageBox.Show(LocalizedText.Reports, LocalizedText.DesignNameValidErrorMessage,
                          LocalizedText.DesignNameValidErrorMessage.ToString(), WPFMessageBoxButtons.OK);
                    }
                    else
                    {
                        soffitOfDeckMemberXtraReport.ExportToPdf(fullPath, pdfExportOptions);
                        // pdfStreams starts with this report only when some option is selected;
                        // with custom and no box checked it starts empty, and only appended
                        // documents can enter it.
                        List<string> pdfStreams = new List<string>();
                        if (ShortSummaryRadio.IsChecked.GetValueOrDefault() ||
                        FullSummaryRadio.IsChecked.GetValueOrDefault() ||
                        ChkProjectdataandSummary.IsChecked.GetValueOrDefault() ||
                        ChkGeometryandLoadinformation.IsChecked.GetValueOrDefault() ||
                        ChkDetailedResults.IsChecked.GetValueOrDefault())
                        {
                            pdfStreams.Add(fullPath);
                        }


                        // The anchor details come straight from the soffit object's selected
                        // anchor, with no brand branch as in the CMU wall method.
                        string compReportNbr = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor.ApprovalReportNumber;
                        string compBrandName = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor.AnchorBrandName;
                        int compFamDKey = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor.AnchorFamilyID;
                        int compBrandID = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor.AnchorBrandId;
                        // If AddDocumentsToMerge returns false, fullPath stays the single exported
                        // report and that file is shown.
                        if (AddDocumentsToMerge(ref pdfStreams, compReportNbr, compBrandName, compBrandID, compFamDKey))
                        {
                            fullPath = Utilities.MergePDFs(pdfStreams, Globals.Default.DesignName + "_" +
                                DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf");
                        }

                        ShowPDFViewer(fullPath);
                    }
                }
                // The window closes after a normal run, including when validation skipped the
                // export.
                Window.GetWindow(this).Close();

            }
            catch (Exception ex)
            {
                // Any exception is logged, the window closes and the message text is shown to the
                // user.
                logger.ErrorAsync("Error while generating design pdf for SoffitOfDeckMember", ex);
                Window.GetWindow(this).Close();
                WPFMessageBox.Show(LocalizedText.Reports, LocalizedText.ReportGenerationError, ex.Message.ToString(), WPFMessageBoxButtons.OK);
            }
        }
    }
}
