/*
 * Exposes the CMU wall DTO's calculation report captions and one design flag. Each label getter
 * returns text from the statically imported LocalizedText helper. Some getters add a trailing
 * colon, and the section titles add a number prefix from 1 to 10. The IsBendingCheck setter stores
 * its value and then hands the property name and the stored value to TriggerCalculation.
 */
namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry
{
    using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;

    public partial class CMUWallBusinessObjectDTO
    {

        #region Common Calculation Report 

        /// <summary>
        /// Report labels read LocalizedText on every get, so they follow the current UI language
        /// without being stored or copied.
        /// </summary>
        public string MsReports { get { return LocalizedText.MsReports; } }
        public string DesignLoadsReports { get { return LocalizedText.DesignLoadsReports; } }
        public string LoadReversal { get { return LocalizedText.LoadReversal; } }
        public string ControllingReports { get { return LocalizedText.ControllingReports; } }
        public string ConsiderSustainedLoadingReports { get { return LocalizedText.ConsiderSustainedLoadingReports; } }
        /// <summary>
        /// Label variants append a colon for use as a caption before a value; the plain variants do
        /// not.
        /// </summary>
        public string MaxconcretestressReportsLabel { get { return LocalizedText.MaxconcretestressReports + ":"; } }
        public string AnchorEccentricityReports { get { return LocalizedText.AnchorEccentricityReports; } }
        public string SeismicForceParameters { get { return LocalizedText.SeismicForceParameters; } }
        public string ResponseModificationFactor { get { return LocalizedText.ResponseModificationFactor; } }
        public string ComponentAmplificationFactor { get { return LocalizedText.ComponentAmplificationFactor; } }
        public string NormalizedComponentHeight { get { return LocalizedText.NormalizedComponentHeight; } }
        public string OverstrengthFactorReports { get { return LocalizedText.OverstrengthFactorReports; } }
        public string HorizontalSeismicDesignForce { get { return LocalizedText.HorizontalSeismicDesignForce; } }
        public string HorizontalSeismicDesignAcceleration { get { return LocalizedText.HorizontalSeismicDesignAcceleration; } }
        public string VerticalSeismicDesignForce { get { return LocalizedText.VerticalSeismicDesignForce; } }
        public string VerticalSeismicDesignAcceleration { get { return LocalizedText.VerticalSeismicDesignAcceleration; } }
        public string WindForceParameters { get { return LocalizedText.WindForceParameters; } }
        public string Exposure { get { return LocalizedText.Exposure; } }
        /// <summary>
        /// The property is named lowercase g, while the text it returns comes from LocalizedText.G,
        /// so anything that looks this label up by name must use g.
        /// </summary>
        public string g { get { return LocalizedText.G; } }
        public string BasisWindSpeed { get { return LocalizedText.BasisWindSpeed; } }
        public string HeightofTopographical { get { return LocalizedText.HeightofTopographical; } }
        public string VelocityPressureExposure { get { return LocalizedText.VelocityPressureExposure; } }
        public string VelocityPressure { get { return LocalizedText.VelocityPressure; } }
        public string NetForceCoefficient { get { return LocalizedText.NetForceCoefficient; } }
        public string HorizontalWindDesignForce { get { return LocalizedText.HorizontalWindDesignForce; } }
        public string HorizontalWindDesignPressure { get { return LocalizedText.HorizontalWindDesignPressure; } }
        public string VerticalWindDesignForce { get { return LocalizedText.VerticalWindDesignForce; } }
        public string VerticalWindDesignPressure { get { return LocalizedText.VerticalWindDesignPressure; } }
        public string WindDirectionalityFactor { get { return LocalizedText.WindDirectionalityFactor; } }
        public string ComponentImportanceFactor { get { return LocalizedText.ComponentImportanceFactor; } }
        public string SpectralAccelerationReports { get { return LocalizedText.SpectralAccelerationReports; } }
        public string MaxConcreteReportsLabel { get { return LocalizedText.MaxConcreteReports + ":"; } }
        /// <summary>
        /// This getter has no Label suffix but still appends a colon, so it renders like the Label
        /// variants around it rather than like the plain entries.
        /// </summary>
        public string ResultingTensionReports { get { return LocalizedText.ResultingTensionReports + ":"; } }
        public string ProfileEccentricityReports { get { return LocalizedText.ProfileEccentricityReports; } }
        public string ResultingCompressionReportsLabel { get { return LocalizedText.ResultingCompressionReports + ":"; } }
        /// <summary>
        /// Section titles carry their report number as a prefix with no space, e.g. "9." plus the
        /// localized title; reordering report sections means renumbering these strings.
        /// </summary>
        public string LoadDistributionReports { get { return "9." + LocalizedText.LoadDistributionReports; } }
        public string EquipmentLoadingReports { get { return "10." + LocalizedText.EquipmentLoadingReports; } }
        /// <summary>
        /// The declaration order here does not follow the section numbers. Only the literal prefix
        /// in each string decides a title's number, so LoadCondition yields "8." followed by its
        /// localized text even though it sits after section 10.
        /// </summary>
        public string LoadCondition { get { return "8." + LocalizedText.LoadCondition; } }
        public string WarningsandRemarksReports { get { return "7." + LocalizedText.WarningsandRemarksReports; } }
        public string SummaryResultsReports { get { return "6." + LocalizedText.SummaryResultsReports; } }
        public string GeometricConditionsReports { get { return "5." + LocalizedText.GeometricConditionsReports; } }
        public string BaseMaterialInfoReports { get { return "4." + LocalizedText.BaseMaterialInfoReports; } }
        public string DesignPrinciplesReports { get { return "3." + LocalizedText.DesignPrinciplesReports; } }
        public string SelectedAnchorInformation { get { return "2." + LocalizedText.SelectedAnchorInformation; } }
        /// <summary>
        /// Section 1 is project information; numbers run 1 to 10 across these properties.
        /// </summary>
        public string ProjectInformationReport { get { return "1." + LocalizedText.ProjectInformationReport; } }
        /// <summary>
        /// DCompanyLabel and CompanyLabel read two different localized entries, DCompany and
        /// Company, and both get the same trailing colon.
        /// </summary>
        public string DCompanyLabel { get { return LocalizedText.DCompany + ":"; } }
        public string CompanyLabel { get { return LocalizedText.Company + ":"; } }
        /// <summary>
        /// Always returns the case 3 text, read through ShearBreakoutCase3Control.
        /// </summary>
        public string ShearBreakoutControlCases { get { return ShearBreakoutCase3Control; } }
        /// <summary>
        /// Each case control returns the localized text with its own case number, 3, 2 and 1 in
        /// turn. Only case 3 is also reachable through ShearBreakoutControlCases.
        /// </summary>
        public string ShearBreakoutCase3Control { get { return LocalizedText.ShearBreakoutCase3; } }
        public string ShearBreakoutCase2Control { get { return LocalizedText.ShearBreakoutCase2; } }
        public string ShearBreakoutCase1Control { get { return LocalizedText.ShearBreakoutCase1; } }


        #endregion



        /// <summary>
        /// This is a plain auto-property with no range check or calculation trigger, so any int is
        /// stored as given. Setting it does not start a recalculation the way IsBendingCheck does.
        /// </summary>
        public int SavedDesignUnitValue { get; set; }

        /// <summary>
        /// Setting this always calls TriggerCalculation, even when the value is unchanged, so
        /// assigning the same value still recalculates.
        /// </summary>
        public bool IsBendingCheck
        {
            get { return _isBendingCheck; }
            set
            {
                // The comparison only skips a redundant write to the backing field. It has no
                // bearing on whether the calculation below runs.
                if (value != _isBendingCheck)
                {
                    _isBendingCheck = value;
                }
                // The name is passed as a string literal, so renaming the property leaves the old
                // name in this call. The value is read back through the getter after the store, so
                // it always equals the assigned value. For example, setting true when the field is
                // already true still sends ("IsBendingCheck", true).
                TriggerCalculation("IsBendingCheck", IsBendingCheck);
            }
        }




    }
}
