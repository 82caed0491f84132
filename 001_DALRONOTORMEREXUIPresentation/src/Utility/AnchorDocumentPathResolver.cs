/*
 * Resolves which bundled PDF to open for an anchor's approval report or technical literature, from
 * its approval number, design method value, anchor family id and UI culture. The public Get
 * methods pick a lookup table by design method. Each table maps an exact approval-number string,
 * sometimes narrowed by family id, to a path stem, and GetLocalizedOrEnglishRelativePath adds a
 * culture suffix and checks the disk. The Has methods reuse the same resolution, so a document
 * counts as available only when its file exists under the application folder, and unknown numbers,
 * unmatched families and missing files all give null.
 */
using System.IO;
using DALRONO.TORMEREX.Shared;
using DesignMethod = DALRONO.TORMEREX.BusinessLogic.Results.DesignMethod;
using AnchorFamilyEnum = DALRONO.TORMEREX.BusinessLogic.Codes.AnchorFamilyEnum;

namespace DALRONO.TORMEREX.UIPresentation.Utility
{
    /// <summary>
    /// Maps calculation-result context to relative PDF paths (under the application folder) for Approval report
    /// and Technical literature.
    /// </summary>
    internal static class AnchorDocumentPathResolver
    {
        /// <summary>
        /// Roots and stems are relative to the application folder and begin with a backslash
        /// because they are appended straight onto that folder string; each finished stem ends just
        /// before the culture code and the extension.
        /// </summary>
        private const string RootApprovalReport = @"\Resources\Documents\ApprovalReport\";
        private const string RootApprovalReportCenAs = @"\Resources\Documents\ApprovalReport\CEN-AS\";
        private const string RootTechnicalLiterature = @"\Resources\Documents\TechnicalLiterature\";
        private const string RootTechnicalLiteratureAs = @"\Resources\Documents\TechnicalLiterature\AS\";
        /// <summary>
        /// The DDI stems serve both the dedicated DDI getters and the ESR-3958 entries in the two
        /// ESR tables, so renaming one of these files affects both routes.
        /// </summary>
        private const string DdiApprovalReportStem = @"\Resources\Documents\ApprovalReport\ESR-3958_EN_";
        private const string DdiTechnicalLiteratureStem = @"\Resources\Documents\TechnicalLiterature\DDI__G_EN_";

        /// <summary>
        /// Returns a relative PDF path or null. The two design methods tested below share the
        /// CEN-AS table; every other value, including one not defined in DesignMethod, goes to the
        /// second table, which is the only approval table that reads anchorFamilyId.
        /// </summary>
        public static string GetApprovalReportRelativePath(
            string? approvalNumber,
            int designMethodValue,
            int anchorFamilyId,
            string currentCulture)
        {
            // A null, empty or whitespace approval number returns before any table lookup or disk
            // access.
            if (string.IsNullOrWhiteSpace(approvalNumber))
            {
                return null;
            }

            if (designMethodValue == (int)DesignMethod.AS_4540 ||
                designMethodValue == (int)DesignMethod.CEN_205)
            {
                return GetCenAsApprovalRelativePath(approvalNumber, currentCulture);
            }

            return GetAciCsaApprovalRelativePath(approvalNumber, anchorFamilyId, currentCulture);
        }

        /// <summary>
        /// Unlike the approval report, only AS_4540 uses the AS table here. CEN_205 goes to the
        /// second table, whose keys are all ESR numbers, so an ETA number under CEN_205 resolves to
        /// null.
        /// </summary>
        public static string GetTechnicalLiteratureRelativePath(
            string? approvalNumber,
            int designMethodValue,
            int anchorFamilyId,
            string currentCulture)
        {
            if (string.IsNullOrWhiteSpace(approvalNumber))
            {
                return null;
            }

            if (designMethodValue == (int)DesignMethod.AS_4540)
            {
                return GetAsTechnicalLiteratureRelativePath(approvalNumber, currentCulture);
            }

            return GetAciCsaTechnicalLiteratureRelativePath(approvalNumber, anchorFamilyId, currentCulture);
        }

        /// <summary>
        /// Bypasses the approval-number tables and resolves the DDI files straight from their
        /// stems, still with the culture fallback and the existence check.
        /// </summary>
        public static string GetDdiApprovalReportRelativePath(string currentCulture) =>
            GetLocalizedOrEnglishRelativePath(DdiApprovalReportStem, currentCulture);

        public static string GetDdiTechnicalLiteratureRelativePath(string currentCulture) =>
            GetLocalizedOrEnglishRelativePath(DdiTechnicalLiteratureStem, currentCulture);

        /// <summary>
        /// Runs the full resolution, including the file existence probes, on every call, so
        /// checking availability and then fetching the path touches the disk twice.
        /// </summary>
        public static bool HasApprovalReport(
            string? approvalNumber,
            int designMethodValue,
            int anchorFamilyId,
            string currentCulture)
        {
            string relative = GetApprovalReportRelativePath(
                approvalNumber,
                designMethodValue,
                anchorFamilyId,
                currentCulture);
            // IsNullOrEmpty is enough because the resolver returns either null or a non-empty path
            // built from a stem.
            return !string.IsNullOrEmpty(relative);
        }

        public static bool HasTechnicalLiterature(
            string? approvalNumber,
            int designMethodValue,
            int anchorFamilyId,
            string currentCulture)
        {
            string relative = GetTechnicalLiteratureRelativePath(
                approvalNumber,
                designMethodValue,
                anchorFamilyId,
                currentCulture);
            return !string.IsNullOrEmpty(relative);
        }

        /// <summary>
        /// Tries the localized file first. For example, stem ...\ESR-4027_EN_ with culture fr tries
        /// ESR-4027_EN_fr.pdf, then ESR-4027_EN_en.pdf. The result is the relative path, not the
        /// absolute path that was checked.
        /// </summary>
        private static string GetLocalizedOrEnglishRelativePath(string relativePathStem, string currentCulture)
        {
            // currentCulture is appended verbatim, so its text and case must match the file name
            // suffix; a null culture yields stem plus ".pdf". Cultures.en.ToString() gives the
            // member name "en".
            string localizedRelative = relativePathStem + currentCulture + ".pdf";
            string englishRelative = relativePathStem + Cultures.en.ToString() + ".pdf";
            string folder = Utilities.GetApplicationFolder();

            // The localized file wins when it exists, and the English file is probed only as a
            // fallback; when currentCulture is "en", both probes check the same file.
            if (File.Exists(folder + localizedRelative))
            {
                return localizedRelative;
            }

            if (File.Exists(folder + englishRelative))
            {
                return englishRelative;
            }

            // Null when neither language variant exists, which the Has methods report as
            // unavailable.
            return null;
        }

        private static string GetCenAsApprovalRelativePath(string approvalNumber, string currentCulture)
        {
            // Keys must match exactly, including case, spaces and slashes. The combined
            // ETA-13/0057 / ETA-19/0070 key matches only that whole string, never either number
            // alone.
            string stem = approvalNumber switch
            {
                "ETA-13/0258" => RootApprovalReportCenAs + "AC_100_Pro-Option_1_ETA13-0258_EN_",
                "ETA-13/0397" => RootApprovalReportCenAs + "PURE_110-Pro_Option_1_ETA-13-0397_EN_",
                "ETA-12/0605" => RootApprovalReportCenAs + "Pure150-Pro_Option_1_ETA-12_0605_EN_",
                "ETA-13/0061" => RootApprovalReportCenAs + "PV_45-PRO_Option_7_ETA_13-0061_EN_",
                "ETA-16/0905" => RootApprovalReportCenAs + "AC200+_ETA 16-0905_EN_",
                "ETA-11/0473" => RootApprovalReportCenAs + "SC-PRO_Option_7_ETA_11-0473_EN_",
                "ETA-13/0036" => RootApprovalReportCenAs + "PTB-PRO___PTB-G-PRO_ETA_13-0036_EN_",
                "ETA-13/0058" => RootApprovalReportCenAs + "PTB-SS-ETA1-Pro_ETA-13-0058__EN_",
                "ETA-13/0060" => RootApprovalReportCenAs + "PB-PRO_Option_1_ETA__13-0060_EN_2017-09-15_",
                "ETA-13/0054" => RootApprovalReportCenAs + "Snake-PRO_Option_1_ETA_13-0054_EN_2018_19_11_",
                "ETA-16/0867" => RootApprovalReportCenAs + "ETA_16_0867_EN_2020_01_02_",
                "ETA-12/0607" => RootApprovalReportCenAs + "BT_Screwbolt_Option_1_ETA12-0607_EN_",
                "ETA-13/0057 / ETA-19/0070" => RootApprovalReportCenAs + "DM-PRO_Option_7_ETA_13-0057_EN_",
                "ETA-08/0290" => RootApprovalReportCenAs + "AC100-PRO_ETA 08-0290_EN_",
                "ETA-08/0376" => RootApprovalReportCenAs + "Pure150-PRO_ETA 08-0376_EN_",
                "ETA-16/0389" => RootApprovalReportCenAs + "EA70_PRO_ETA 16-0389_EN_",
                "ETA-20/1287" => RootApprovalReportCenAs + "PURE500+_ETA 20-1287_EN_",
                "ETA-23/0208" => RootApprovalReportCenAs + "PV60-PRO_EN_",
                _ => null
            };

            // An unknown number returns null without touching the disk, while a known number still
            // returns null if neither language variant of its file exists.
            return stem is null ? null : GetLocalizedOrEnglishRelativePath(stem, currentCulture);
        }

        private static string GetAciCsaApprovalRelativePath(string approvalNumber, int anchorFamilyId, string currentCulture)
        {
            // ESR-3958 shares the DDI approval stem. ESR-5144 is the only entry here gated by
            // family: any family other than R_PURE220_CARBON_EN gives null even though the number
            // is known.
            string stem = approvalNumber switch
            {
                "ESR-4027" => RootApprovalReport + "ESR-4027_EN_",
                "ESR-2583" => RootApprovalReport + "ESR-2583_EN_",
                "ESR-3298" => RootApprovalReport + "ESR-3298_EN_",
                "ESR-3576" => RootApprovalReport + "ESR-3576_EN_",
                "ESR-2582" => RootApprovalReport + "ESR-2582_EN_",
                "ESR-3200" => RootApprovalReport + "ESR-3200_EN_",
                "ESR-3958" => DdiApprovalReportStem,
                "ESR-3657" => RootApprovalReport + "ESR-3657_EN_",
                "ESR-2502" => RootApprovalReport + "ESR-2502_EN_",
                "ESR-2818" => RootApprovalReport + "ESR-2818_EN_",
                "ESR-3889" => RootApprovalReport + "ESR-3889_EN_",
                "ESR-3912" => RootApprovalReport + "ESR-3912_EN_",
                "ESR-3260" => RootApprovalReport + "ESR-3260_EN_",
                "ESR-2272" => RootApprovalReport + "ESR-2272_EN_",
                "ESR-3067 (carbon steel only)" => RootApprovalReport + "ESR-3067 (carbon steel only)_EN_",
                "ESR-3068" => RootApprovalReport + "ESR-3068_EN_",
                "ESR-4810" => RootApprovalReport + "ESR-4810_EN_",
                "ESR-2966" => RootApprovalReport + "ESR-2966_EN_",
                "ESR-5144" => anchorFamilyId == (int)AnchorFamilyEnum.R_PURE220_CARBON_EN
                    ? RootApprovalReport + "ESR-5144_EN_"
                    : null,
                _ => null
            };

            return stem is null ? null : GetLocalizedOrEnglishRelativePath(stem, currentCulture);
        }

        /// <summary>
        /// Serves only AS_4540. Here the single ETA-13/0057 key and the combined key map to the
        /// same manual, whereas the CEN-AS approval table accepts only the combined key.
        /// </summary>
        private static string GetAsTechnicalLiteratureRelativePath(string approvalNumber, string currentCulture)
        {
            string stem = approvalNumber switch
            {
                "ETA-11/0473" => RootTechnicalLiteratureAs + "SC-PRO_MANUAL_",
                "ETA-13/0258" => RootTechnicalLiteratureAs + "AC100-PRO_MANUAL_",
                "ETA-12/0605" => RootTechnicalLiteratureAs + "Pure150-PRO_MANUAL_",
                "ETA-13/0061" => RootTechnicalLiteratureAs + "PV45-PRO_MANUAL_",
                "ETA-14/0155" => RootTechnicalLiteratureAs + "AC100e_MANUAL_",
                "ETA-16/0905" => RootTechnicalLiteratureAs + "AC200_MANUAL_May2019_",
                "ETA-13/0054" => RootTechnicalLiteratureAs + "SNAKE-PRO_MANUAL_",
                "ETA-13/0058" => RootTechnicalLiteratureAs + "PTB-SS-ETA1-PRO_MANUAL_",
                "ETA-13/0060" => RootTechnicalLiteratureAs + "PB-PRO-S_MANUAL_",
                "ETA-13/0036" => RootTechnicalLiteratureAs + "PTB-ETA1-PRO_MANUAL_",
                "ETA-16/0867" => RootTechnicalLiteratureAs + "BT2_Oct2019_EN_",
                "ETA-12/0607" => RootTechnicalLiteratureAs + "BT_(BLUE-TIP)_SCREWBOLT_MANUAL_",
                "ETA-13/0057" or "ETA-13/0057 / ETA-19/0070" => RootTechnicalLiteratureAs + "DM-PRO_MANUAL_",
                _ => null
            };

            return stem is null ? null : GetLocalizedOrEnglishRelativePath(stem, currentCulture);
        }

        private static string GetAciCsaTechnicalLiteratureRelativePath(
            string approvalNumber,
            int anchorFamilyId,
            string currentCulture)
        {
            // Arms with when guards are tried in order. If ESR-3657, ESR-2502, ESR-3889, ESR-4810
            // or ESR-5144 arrives with a family that none of its guards lists, every guard fails
            // and the discard arm returns null. ESR-2582 and ESR-3200 share one document.
            string stem = approvalNumber switch
            {
                "ESR-4027" => RootTechnicalLiterature + "AC200+_N_EN_",
                "ESR-2583" => RootTechnicalLiterature + "PE1000__f_EN_",
                "ESR-3298" => RootTechnicalLiterature + "Pure110__I_EN_",
                "ESR-3576" => RootTechnicalLiterature + "Pure50__H_EN_",
                "ESR-2582" or "ESR-3200" => RootTechnicalLiterature + "AC100+Gold_K_EN_",
                "ESR-3958" => DdiTechnicalLiteratureStem,
                "ESR-3068" => RootTechnicalLiterature + "UltraCon__G_EN_",
                "ESR-2818" => RootTechnicalLiterature + "Power-Stud__SD1_F_EN_",
                "ESR-3912" => RootTechnicalLiterature + "Mini-Undercut__H_EN_",
                "ESR-3260" => RootTechnicalLiterature + "Power-Bolt__E_EN_",
                "ESR-2272" => RootTechnicalLiterature + "Snake__d_EN_",
                "ESR-3067 (carbon steel only)" => RootTechnicalLiterature + "Atomic__Undercut_d_EN_",
                "ESR-2966" => RootTechnicalLiterature + "POWERSTUD+ SD1_G_EN_",
                "ESR-3657" when anchorFamilyId == (int)AnchorFamilyEnum.Bang_It_Plus ||
                                  anchorFamilyId == (int)AnchorFamilyEnum.R_WOOD_KNOCKER =>
                    RootTechnicalLiterature + "Bang-it+_I_EN_",
                "ESR-3657" when anchorFamilyId == (int)AnchorFamilyEnum.Wood_Knocker_1_4 ||
                                     anchorFamilyId == (int)AnchorFamilyEnum.Wood_Knocker_3_8 ||
                                     anchorFamilyId == (int)AnchorFamilyEnum.Wood_Knocker_1_2 ||
                                     anchorFamilyId == (int)AnchorFamilyEnum.Wood_Knocker_5_8 ||
                                     anchorFamilyId == (int)AnchorFamilyEnum.Wood_Knocker_3_4 ||
                                     anchorFamilyId == (int)AnchorFamilyEnum.Wood_Knocker_7_8 =>
                    RootTechnicalLiterature + "Wood-Knocker_II_L_EN_",
                "ESR-2502" when anchorFamilyId == (int)AnchorFamilyEnum.D_PSUD_SD2 =>
                    RootTechnicalLiterature + "Power-Stud__SD2_D_EN_",
                "ESR-2502" when anchorFamilyId == (int)AnchorFamilyEnum.E_PSUD_SD4 ||
                                     anchorFamilyId == (int)AnchorFamilyEnum.E_PSUD_SD6 ||
                                     anchorFamilyId == (int)AnchorFamilyEnum.Stainless_E_PSUD_SD4 ||
                                     anchorFamilyId == (int)AnchorFamilyEnum.Stainless_E_PSUD_SD6 =>
                    RootTechnicalLiterature + "Power-Stud__SD4_SD6_H_EN_",
                "ESR-3889" when anchorFamilyId == (int)AnchorFamilyEnum.R_TITEN_BOLT_36 ||
                                     anchorFamilyId == (int)AnchorFamilyEnum.R_TITEN_BOLT_39 =>
                    RootTechnicalLiterature + "Screw-Bolt__H_EN_",
                "ESR-3889" when anchorFamilyId == (int)AnchorFamilyEnum.Hangermate_PostInstallable ||
                                     anchorFamilyId == (int)AnchorFamilyEnum.Hangermate_PreInstalled =>
                    RootTechnicalLiterature + "Hangermate+_J_EN_",
                "ESR-4810" when anchorFamilyId == (int)AnchorFamilyEnum.CCU_Post_Impact ||
                                     anchorFamilyId == (int)AnchorFamilyEnum.CCU_Pre_Impact =>
                    RootTechnicalLiterature + "CCU+_D_EN_",
                "ESR-5144" when anchorFamilyId == (int)AnchorFamilyEnum.R_PURE220_CARBON_EN =>
                    RootTechnicalLiterature + "Pure220+_C_EN_",
                _ => null
            };

            return stem is null ? null : GetLocalizedOrEnglishRelativePath(stem, currentCulture);
        }
    }
}
