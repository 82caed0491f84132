/*
 * Builds the numbered report section headings for the slab object by putting a fixed number in
 * front of a localized title, and picks the localized text for the controlling shear breakout
 * case. Sections 1 to 10 keep fixed numbers. The tension proof, shear proof and tension
 * interaction sections are numbered 10, 11 and 12 when the FEA-related condition holds, and 11, 12
 * and 13 otherwise. The IsBendingCheck setter stores its flag and then asks for a recalculation.
 */
namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP
{
    using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations;
    using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
    using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;

    public partial class RectangularSlabBusinessObject
    {
        /// <summary>
        /// The condition is true when forces exist but IsFEAStatusValid is false, or when either
        /// FEA print or compare mode is on. The same test appears in the two properties below, so
        /// all three must be changed together to keep their numbers in step.
        /// </summary>
        public string InteractionofTensionReports
        {
            get
            {
                if (((this.force != null) && !IsFEAStatusValid) || PrintDesignFEA || CompareReportFEA)
                    return "12." + LocalizedText.InteractionofTensionReports;
                else
                    return "13." + LocalizedText.InteractionofTensionReports;
            }
        }
        /// <summary>
        /// This follows the same condition as the interaction heading, but sits one number lower:
        /// 11 or 12.
        /// </summary>
        public string DesignProofShearLoadingReports
        {
            get
            {
                if (((this.force != null) && !IsFEAStatusValid) || PrintDesignFEA || CompareReportFEA)
                    return "11." + LocalizedText.DesignProofShearLoadingReports;
                else
                    return "12." + LocalizedText.DesignProofShearLoadingReports;
            }
        }
        /// <summary>
        /// This uses the same condition again and is the lowest of the three: 10 or 11.
        /// </summary>
        public string DesignProofTensionLoadingReports
        {
            get
            {
                if (((this.force != null) && !IsFEAStatusValid) || PrintDesignFEA || CompareReportFEA)
                    return "10." + LocalizedText.DesignProofTensionLoadingReports;
                else
                    return "11." + LocalizedText.DesignProofTensionLoadingReports;
            }
        }
        /// <summary>
        /// These headings have fixed numbers that don't depend on the FEA state.
        /// </summary>
        public string LoadDistributionReports { get { return "9." + LocalizedText.LoadDistributionReports; } }
        public string EquipmentLoadingReports { get { return "10." + LocalizedText.EquipmentLoadingReports; } }
        public string LoadCondition { get { return "8." + LocalizedText.LoadCondition; } }
        public string WarningsandRemarksReports { get { return "7." + LocalizedText.WarningsandRemarksReports; } }
        public string SummaryResultsReports { get { return "6." + LocalizedText.SummaryResultsReports; } }
        public string GeometricConditionsReports { get { return "5." + LocalizedText.GeometricConditionsReports; } }
        public string BaseMaterialInfoReports { get { return "4." + LocalizedText.BaseMaterialInfoReports; } }
        public string DesignPrinciplesReports { get { return "3." + LocalizedText.DesignPrinciplesReports; } }
        public string SelectedAnchorInformation { get { return "2." + LocalizedText.SelectedAnchorInformation; } }
        public string ProjectInformationReport { get { return "1." + LocalizedText.ProjectInformationReport; } }
        /// <summary>
        /// Both labels are the localized word followed by a colon, ready to sit before a value.
        /// </summary>
        public string DCompanyLabel { get { return LocalizedText.DCompany + ":"; } }
        public string CompanyLabel { get { return LocalizedText.Company + ":"; } }
        /// <summary>
        /// ControllingCase is compared as a string. "1" and "2" pick their own texts, and every
        /// other value, null included, falls through to case 3.
        /// </summary>
        public string ShearBreakoutControlCases
        {
            get
            {
                if (this.result.Shear.Breakout.ControllingCase == "1")
                    return ShearBreakoutCase1Control;
                else if (this.result.Shear.Breakout.ControllingCase == "2")
                    return ShearBreakoutCase2Control;
                else
                    return ShearBreakoutCase3Control;
            }
        }

        public string ShearBreakoutCase3Control
        {
            get
            {
                return LocalizedText.ShearBreakoutCase3;
            }
        }
        public string ShearBreakoutCase2Control
        {
            get
            {
                return LocalizedText.ShearBreakoutCase2;
            }
        }
        public string ShearBreakoutCase1Control
        {
            get
            {
                return LocalizedText.ShearBreakoutCase1;
            }
        }

        public int SavedDesignUnitValue { get; set; }

        /// <summary>
        /// The setter stores the new value and then starts a calculation, passing the stored value
        /// back through the getter.
        /// </summary>
        public bool IsBendingCheck
        {
            get
            {
                return this._isBendingCheck;
            }
            set
            {
                if (value != this._isBendingCheck)
                {
                    this._isBendingCheck = value;
                }

                // This runs on every assignment, even when the value did not change, so setting
                // the same flag again still starts a calculation.
                TriggerCalculation("IsBendingCheck", IsBendingCheck);


            }
        }
    }
}
