/*
 * Prepares PDF output for the project print dialog: it builds a DevExpress page-range string from
 * the selected design preset and report options, exports an XtraReport to a timestamped PDF under
 * ReportPath, and collects the paths of supporting PDFs under the application folder so they can
 * be merged. The page-range builder also sets PrintDesignFEA on the slab object it is given, as a
 * side effect. Helpers close or drag the active WPF window. Failures in these methods are logged
 * and swallowed. Callers receive false, an empty string or null instead of an exception.
 */
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.Utility;
using DesignMethod = DALRONO.TORMEREX.Shared.Enums.DesignMethod;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    public partial class PrintProjectReportViewModel : LoggingViewModelBase
    {
        public string ConvertData(DateTime datetimeInfo)
        {
            DateTime current = datetimeInfo;
            // Each component is formatted on its own and joined with literal slashes, colons and
            // spaces, so the culture's date separator never applies. The result is
            // month/day/four-digit year, a 24-hour time, and the offset from "zzz", such as
            // "+02:00".
            var resultTime = $"{current.ToString("MM")}/{current.ToString("dd")}/{current.ToString("yyyy")} {current.ToString("HH")}:{current.ToString("mm")}:{current.ToString("ss")} {current.ToString("zzz")}";
            return resultTime;
        }
        public static bool IsGuid(string value)
        {
            Guid x;
            // Accepts any format Guid.TryParse understands, with or without braces or hyphens. A
            // null or empty string gives false.
            return Guid.TryParse(value, out x);
        }
        public void CloseWindow()
        {
            try
            {
                // SingleOrDefault yields null when no window of the application is active. It
                // throws if more than one window reports IsActive, and the catch below logs that
                // case.
                var window = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                if (window == null)
                    return;
                window.Close();
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while close window PrintProjectVM", ex);
            }
        }
        // CanDrag Function For Dragging
        private bool CanDrag(object obj)
        {
            // Returns a constant, so a command built on this predicate never disables dragging.
            return true;
        }
        // Functions For Dragging calling from Command
        private void OnDragClick(object obj)
        {
            try
            {
                var window = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                // WPF's DragMove throws InvalidOperationException unless the left mouse button is
                // down. That exception ends up in the catch below rather than reaching the caller.
                window?.DragMove();
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while drag in PrintProjectVM", ex);
            }
        }

        // Functions For Closing Window calling from Command
        private void OnCloseButtonClick()
        {
            try
            {
                Logger.DebugAsync("PrintProjectVM close button clicked");
                var window = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                if (window == null)
                    return;
                window.Close();
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while close click PrintProjectVM", ex);
            }
        }

        /// <summary>
        /// Appends approval, technical-literature and instruction-card PDF paths to reportsToMerge,
        /// in that order, for the BRATERIO brand only. A path is added only when its file exists.
        /// Returns true if at least one path was added, and false on an exception even if some
        /// paths were already added.
        /// </summary>
        private bool AddDocumentsToMerge(ref List<string> reportsToMerge,string approvalNumber,string brandName, int anchorFamilyId)
        {
            
            try
            {
                #region Variable Declaration
                bool success = false;
                // Relative document paths are appended to this folder by plain string
                // concatenation, not Path.Combine. They must therefore carry their own leading
                // separator, like the "\Resources\Documents" paths below.
                String filePath = Shared.Utilities.GetApplicationFolder();
                String FilePath = String.Empty;
                #endregion

                #region Approval/Literature PDF Path

                    // An approval number selects a document specific to that approval, design
                    // method, anchor family and culture. Without a number, only anchor family 15
                    // has a fallback, which depends on culture alone. Any other family adds
                    // nothing.
                    if (IsApprovalReport && brandName == "BRATERIO")
                    {
                        if (approvalNumber != null)
                        {
                            string approvalRelativePath = AnchorDocumentPathResolver.GetApprovalReportRelativePath(approvalNumber, Globals.Default.SelectedDesignMethod.Value, anchorFamilyId, Globals.Default.CurrentCulture.ToString());
                            FilePath = filePath + approvalRelativePath;
                            if (!string.IsNullOrEmpty(FilePath) && File.Exists(FilePath))
                            {
                                reportsToMerge.Add(FilePath);
                                success = true;
                            }
                        }
                        else if (anchorFamilyId == 15)
                        {
                            // The DDI path depends only on the current culture, not on the design
                            // method or approval number.
                            String filePathDDI = AnchorDocumentPathResolver.GetDdiApprovalReportRelativePath(Globals.Default.CurrentCulture.ToString());
                            FilePath = filePath + filePathDDI;
                            if (!string.IsNullOrEmpty(FilePath) && File.Exists(FilePath))
                            {
                                reportsToMerge.Add(FilePath);
                                success = true;
                            }
                        }
                    }
                    // This follows the same approval-number and family-15 rules as the approval
                    // report. Because it runs afterwards, literature is always merged after the
                    // approval report.
                    if (IsTechnicalLiterature && brandName == "BRATERIO")
                    {
                        if (approvalNumber != null)
                        {
                            string literatureRelativePath = AnchorDocumentPathResolver.GetTechnicalLiteratureRelativePath(approvalNumber, Globals.Default.SelectedDesignMethod.Value, anchorFamilyId, Globals.Default.CurrentCulture.ToString());
                            FilePath = filePath + literatureRelativePath;
                            if (!string.IsNullOrEmpty(FilePath) && File.Exists(FilePath))
                            {
                                reportsToMerge.Add(FilePath);
                                success = true;
                            }
                        }
                        else if (anchorFamilyId == 15)
                        {
                            String filePathDDI = AnchorDocumentPathResolver.GetDdiTechnicalLiteratureRelativePath(Globals.Default.CurrentCulture.ToString());
                            FilePath = filePath + filePathDDI;
                            if (!string.IsNullOrEmpty(FilePath) && File.Exists(FilePath))
                            {
                                reportsToMerge.Add(FilePath);
                                success = true;
                            }
                        }
                    }
                #endregion
                #region InstructionCard PDF Path
                if (IsInstructionCard && brandName == "BRATERIO")
                {
                    // The localized instruction card is preferred. For culture "de-DE" the file
                    // "InstructionCard_de-DE.pdf" is used if it exists, and otherwise the name
                    // built from Cultures.English. The fallback file is checked again below, so a
                    // missing English card adds nothing.
                    string instructionCardPath = File.Exists(filePath + @"\Resources\Documents\InstructionCard_" + Globals.Default.CurrentCulture.ToString() + ".pdf") ?
                                                  @"\Resources\Documents\InstructionCard_" + Globals.Default.CurrentCulture.ToString() + ".pdf"
                                                  : @"\Resources\Documents\InstructionCard_" + Cultures.English.ToString() + ".pdf";

                    FilePath = filePath + instructionCardPath;
                    if (!string.IsNullOrEmpty(FilePath) && File.Exists(FilePath))
                    {
                        reportsToMerge.Add(FilePath);
                        success = true;
                    }
                }
                #endregion
                // This is true if any one of the three blocks added a path.
                return success;
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while adding docs to merge", ex);
                return false;
            }
        }


        private string GeneratePDFReportandReturnPath(string pages, XtraReport xtraReport)
        {
            #region Variable Declaration
            // The target path is fixed before export begins. It is returned unchanged when
            // validation fails, and is cleared only if an exception occurs.
            string PDF_PATH = GetTemporaryReportPath();
            #endregion
            #region Export2Pdf
            try
            {
                // The using block disposes the report that was passed in. The caller must not use
                // that XtraReport after this call.
                using (xtraReport)
                {
                    PdfExportOptions pdfExportOptions = xtraReport.ExportOptions.Pdf;
                    //For Compromising with Quality
                    pdfExportOptions.ConvertImagesToJpeg = false;
                    pdfExportOptions.ImageQuality = PdfJpegImageQuality.Highest;

                    // The value comes in the form built by GetPageNumbersBasedOnUserChoice, such
                    // as "1,2,4-", where a trailing dash means through the last page. An empty
                    // range exports every page.
                    pdfExportOptions.PageRange = pages;
                    pdfExportOptions.DocumentOptions.Application = "TORMEREX";
                    pdfExportOptions.DocumentOptions.Author = "BRATERIO DESIGN TOOLS";
                    pdfExportOptions.DocumentOptions.Keywords = "BRATERIO, Reporting, PDF";
                    // The PDF Producer metadata field is set to the current Windows user name.
                    pdfExportOptions.DocumentOptions.Producer = Environment.UserName.ToString();
                    pdfExportOptions.DocumentOptions.Subject = "ZALLEVO";
                    pdfExportOptions.DocumentOptions.Title = "ZALLEVO";

                    // Validate returns a list of option errors, for example an unparseable page
                    // range. When the list is non-empty the errors are logged and no file is
                    // written.
                    var list = pdfExportOptions.Validate();
                    if (list.Count > 0)
                    {
                        Logger.ErrorAsync("Error in OnGenerateReportClick: " + string.Join(Environment.NewLine, list));
                    }
                    else
                        xtraReport.ExportToPdf(PDF_PATH, pdfExportOptions);
                }
                #endregion

            }
            catch (Exception ex)
            {
                // An empty string signals failure to the caller. Any file that may already have
                // been partly written is not removed.
                PDF_PATH = string.Empty;
                Logger.ErrorAsync("Error while genarating design pdf & returning path PrintProjectVM", ex);
            }
            return PDF_PATH;
        }
        private string GetTemporaryReportPath()
        {
            // "hh" is a 12-hour clock, so 02 and 14 o'clock give the same digits. "FFF" drops
            // trailing zeros, so 120 ms is written as "12".
            return Path.Combine(ReportPath, Globals.Default.DesignName + "_" + DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf");

        }
        /// <summary>
        /// Returns a comma-separated page range for the export options, "" when no summary mode is
        /// set or the preset is unlisted, or null on an exception. For the EN1992 and stand-off
        /// presets it may also change rectangularBo.PrintDesignFEA.
        /// </summary>
        private string GetPageNumbersBasedOnUserChoice(DesignPresets selectedpreset, RectangularSlabBusinessObject rectangularBo = null)
        {
            bool chkIsPrintFEAImages = false;
            // FEA pages count only when the FEAEnabled app setting is exactly "true" and the slab
            // has a VisualFEAImage. For these two presets with FEA enabled, rectangularBo must be
            // supplied, because it is read here before the try block.
            if (selectedpreset == DesignPresets.EN1992_Edge_Distance_Spacing || selectedpreset == DesignPresets.Stand_Off)
            {
                if (ConfigurationManager.AppSettings["FEAEnabled"] == "true")
                {
                    chkIsPrintFEAImages = rectangularBo.VisualFEAImage != null;
                }
            }
            try
            {
                string pages = string.Empty;
                switch (selectedpreset)
                {
                    case DesignPresets.Edge_Distance_Spacing:
                    case DesignPresets.Anchor_Load_Adjustment:
                    case DesignPresets.Beam_Bending:
                    case DesignPresets.Tension_Zone:
                    case DesignPresets.Base_Plate:
                        {
                            // Short, full and custom modes are tested in that order, so only the
                            // first flag that is set takes effect.
                            if (IsShortSummaryReport)
                            {
                                // Base_Plate has one more page in its front section than the other
                                // presets in this group. Its short report is therefore "1-3", and
                                // its detailed results begin on page 4.
                                pages = selectedpreset == DesignPresets.Base_Plate ? "1-3" : "1-2";
                            }
                            else if (IsFullSummaryReport)
                            {
                                pages = "1-";
                            }
                            else if (IsCustomSummaryReport)
                            {
                                // In custom mode each chosen section appends its pages. For
                                // Base_Plate with project data and detailed results chosen, "1,"
                                // plus "4-" gives "1,4-". Skipped sections simply leave gaps in
                                // the range.
                                if (IsChkProjectDataSummary)
                                {
                                    pages = "1,";
                                }
                                if (IsChkGeometryAndLoadInformation)
                                {
                                    pages += selectedpreset == DesignPresets.Base_Plate ? "2,3," : "2,";
                                }
                                if (IsChkDetailedResults)
                                {
                                    pages += selectedpreset == DesignPresets.Base_Plate ? "4-" : "3-";
                                }
                            }
                            break;
                        }
                    case DesignPresets.EN1992_Edge_Distance_Spacing:
                    case DesignPresets.EN1992_Anchor_Load_Adjustment:
                    case DesignPresets.Stand_Off:
                        {
                            if (IsShortSummaryReport)
                            {
                                // Each of these two design methods adds a front page, which shifts
                                // every later page number by one.
                                pages = Globals.Default.SelectedDesignMethod.Value == (int)DesignMethod.CRSI_Provisional_UploadANAFICTile ||
                                Globals.Default.SelectedDesignMethod.Value == (int)DesignMethod.Scalable_American_Institute_of_Steel_Construction_AISC_360
                                    ? "1-5" : "1-4";
                            }
                            else if (IsFullSummaryReport)
                            {
                                if (selectedpreset == DesignPresets.EN1992_Edge_Distance_Spacing)
                                {
                                    // A full report of this preset turns PrintDesignFEA off, and
                                    // every page ("1-") is exported.
                                    rectangularBo.PrintDesignFEA = false;
                                }
                                pages = "1-";
                            }
                            else if (IsCustomSummaryReport)
                            {
                                // Custom mode turns PrintDesignFEA on for this preset, but the
                                // check after the section list may turn it back off. The last
                                // assignment is the one that stands.
                                if (selectedpreset == DesignPresets.EN1992_Edge_Distance_Spacing)
                                {
                                    rectangularBo.PrintDesignFEA = true;
                                }
                                if (IsChkProjectDataSummary)
                                {
                                    pages = "1,";
                                }
                                if (IsChkGeometryAndLoadInformation)
                                {
                                    pages += Globals.Default.SelectedDesignMethod.Value == (int)DesignMethod.CRSI_Provisional_UploadANAFICTile ||
                                        Globals.Default.SelectedDesignMethod.Value == (int)DesignMethod.Scalable_American_Institute_of_Steel_Construction_AISC_360
                                        ? "2,3,4,5," : "2,3,4,";
                                }
                                if (IsChkFEAResults && ConfigurationManager.AppSettings["FEAEnabled"] == "true")
                                {
                                    if (chkIsPrintFEAImages == true)
                                    {
                                        // The FEA image page sits right after the geometry pages,
                                        // so detailed results start one page later when it is
                                        // included. With CRSI, all sections chosen and an FEA
                                        // image, the range is "1,2,3,4,5,6,7-". Without FEA
                                        // results it is "1,2,3,4,5,6-".
                                        pages += Globals.Default.SelectedDesignMethod.Value == (int)DesignMethod.CRSI_Provisional_UploadANAFICTile ||
                                        Globals.Default.SelectedDesignMethod.Value == (int)DesignMethod.Scalable_American_Institute_of_Steel_Construction_AISC_360
                                        ? "6," : "5,";
                                    }
                                }
                                if (IsChkDetailedResults)
                                {
                                    if (ConfigurationManager.AppSettings["FEAEnabled"] == "true" &&
                                        chkIsPrintFEAImages != false &&
                                        IsChkFEAResults)
                                    {
                                        pages += Globals.Default.SelectedDesignMethod.Value == (int)DesignMethod.CRSI_Provisional_UploadANAFICTile ||
                                        Globals.Default.SelectedDesignMethod.Value == (int)DesignMethod.Scalable_American_Institute_of_Steel_Construction_AISC_360
                                        ? "7-" : "6-";
                                    }
                                    else
                                    {
                                        pages += Globals.Default.SelectedDesignMethod.Value == (int)DesignMethod.CRSI_Provisional_UploadANAFICTile ||
                                        Globals.Default.SelectedDesignMethod.Value == (int)DesignMethod.Scalable_American_Institute_of_Steel_Construction_AISC_360
                                        ? "6-" : "5-";
                                    }
                                }
                                // When the FEA images are printed as their own page,
                                // PrintDesignFEA is turned off for both presets in this group. For
                                // the EN1992 preset this undoes the assignment made above.
                                if (chkIsPrintFEAImages == true && IsChkFEAResults)
                                {
                                    rectangularBo.PrintDesignFEA = false;
                                }
                            }
                            break;
                        }

                    case DesignPresets.Masonry_Unreinforced:
                        {
                            if (IsShortSummaryReport)
                            {
                                // The masonry report has a fixed six-page front section. Choosing
                                // geometry plus detailed results in custom mode gives
                                // "2,3,4,5,6,7-".
                                pages = "1-6";
                            }
                            else if (IsFullSummaryReport)
                            {
                                pages = "1-";
                            }
                            else if (IsCustomSummaryReport)
                            {
                                if (IsChkProjectDataSummary)
                                {
                                    pages = "1,";
                                }
                                if (IsChkGeometryAndLoadInformation)
                                {
                                    pages += "2,3,4,5,6,";
                                }
                                if (IsChkDetailedResults)
                                {
                                    pages += "7-";
                                }
                            }
                            break;
                        }
                    case DesignPresets.Masonry_Selection_CBP_EN:
                        {
                            if (IsShortSummaryReport)
                            {
                                // Both branches yield "1-3", so the design method does not change
                                // this result. The same holds for the custom sections below.
                                pages = Globals.Default.SelectedDesignMethod.Value == (int)DesignMethod.IMS_ICC_ES_3027_UploadTile ||
                                Globals.Default.SelectedDesignMethod.Value == (int)DesignMethod.UploadTile_HIT8
                                    ? "1-3" : "1-3";
                            }
                            else if (IsFullSummaryReport)
                            {
                                pages = "1-";
                            }
                            else if (IsCustomSummaryReport)
                            {
                                if (IsChkProjectDataSummary)
                                {
                                    pages = "1,";
                                }
                                if (IsChkGeometryAndLoadInformation)
                                {
                                    pages += Globals.Default.SelectedDesignMethod.Value == (int)DesignMethod.IMS_ICC_ES_3027_UploadTile ||
                                Globals.Default.SelectedDesignMethod.Value == (int)DesignMethod.UploadTile_HIT8
                                        ? "2,3," : "2,3,";
                                }
                                if (IsChkDetailedResults)
                                {
                                    pages += Globals.Default.SelectedDesignMethod.Value == (int)DesignMethod.IMS_ICC_ES_3027_UploadTile ||
                                Globals.Default.SelectedDesignMethod.Value == (int)DesignMethod.UploadTile_HIT8
                                        ? "4-" : "4-";
                                }
                            }
                            break;
                        }
                }
                // Section strings end with commas so that later sections can be appended. The
                // trailing comma is trimmed here, turning "1,2,3," into "1,2,3", while "4-" is
                // left unchanged.
                return pages = pages.TrimEnd(',');
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while generating page numbers on user choice", ex);
                // A null return marks a failure, which callers can tell apart from the empty
                // string meaning no pages were chosen.
                return null;
            }
        }
    }
}
