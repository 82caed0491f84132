/*
 * Supplies localized headings, labels and captions for slab anchorage reports as read-only
 * properties on RectangularSlabBusinessObject, so report layouts can read them by name. Each
 * getter looks up its text in LocalizedText every time it is read and caches nothing, so a change
 * in what LocalizedText returns shows up on the next read. These getters hold no state and need no
 * call order. Most names ending in Label append a colon, and a few captions without that suffix do
 * too. Two section headings prepend a fixed number, and Demand and Capacity append a units text.
 * XmlIgnore marks some properties so XmlSerializer skips them.
 */
using System.Xml.Serialization;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP
{
    public partial class RectangularSlabBusinessObject
    {
        /// <summary>
        /// Plain captions like this one return the localized text unchanged, with no colon. Compare
        /// them with the Label forms below, which append ':' directly after the text.
        /// </summary>
        public string MessageReports => LocalizedText.MessageReports;
        public string PostInstalledReinforcementBar => LocalizedText.PostInstalledReinforcementBar;
        /// <summary>
        /// The + operator treats a null string as empty, so a null localized text still yields ":"
        /// here. A property that has no suffix would pass the null straight through.
        /// </summary>
        public string PEngineerLabel => LocalizedText.PEngineer + ":";
        /// <summary>
        /// DesignerAddressLabel, DesignerPhoneLabel and DesignerEmailLabel read the same texts as
        /// the CoverProject address, phone and email labels further down. Both sets therefore
        /// produce identical strings, and editing one source text changes both.
        /// </summary>
        public string DesignerAddressLabel => LocalizedText.DesignerAddress + ":";
        public string DesignerPhoneLabel => LocalizedText.DesignerPhone + ":";
        public string DesignerEmailLabel => LocalizedText.DesignerEmail + ":";
        public string ProjectNameLabel => LocalizedText.ProjectName + ":";
        public string ProjectAddressReportLabel => LocalizedText.ProjectAddressReport + ":";
        public string ProjectAddressLabel => LocalizedText.ProjectAddress + ":";
        /// <summary>
        /// Reads CompanyCoverReport, while the other CoverProject labels around it read Designer
        /// texts.
        /// </summary>
        public string CoverProjectCompanyLabel => LocalizedText.CompanyCoverReport + ":";
        public string ProjectCommentsLabel => LocalizedText.ProjectComments + ":";
        /// <summary>
        /// These cover labels reuse Designer texts. For example, CoverProjectAddressLabel returns
        /// exactly what DesignerAddressLabel returns, and CoverProjectNameLabel reads DesignerName.
        /// </summary>
        public string CoverProjectAddressLabel => LocalizedText.DesignerAddress + ":";
        public string CoverProjectPhoneLabel => LocalizedText.DesignerPhone + ":";
        public string CoverProjectNameLabel => LocalizedText.DesignerName + ":";
        public string CoverProjectEmailLabel => LocalizedText.DesignerEmail + ":";
        public string CoverProjectRefLabel => LocalizedText.DesignerRefNumber + ":";
        /// <summary>
        /// Appends a colon even though the name lacks the Label suffix, so the suffix is not a
        /// reliable guide to the output; check the expression before relying on it.
        /// </summary>
        public string LocationAddress => LocalizedText.LocationAddressReport + ":";
        public string AdditionalNotesLabel => LocalizedText.AdditionalNotes + ":";
        public string SelectedAnchorReportsLabel => LocalizedText.SelectedAnchorReports + ":";
        public string BrandHeaderLabel => LocalizedText.BrandHeader + ":";
        /// <summary>
        /// MaterialLabel and MaterialNameLabel read the same text, and only MaterialLabel adds the
        /// colon. A text "Material" gives "Material:" here and "Material" on the next line.
        /// </summary>
        public string MaterialLabel => LocalizedText.Material + ":";
        public string MaterialNameLabel => LocalizedText.Material;
        public string EmbedmentHeaderLabel => LocalizedText.EmbedmentHeader + ":";
        public string ApprovalLabel => LocalizedText.Approval + ":";
        public string IssuedRevisionLabel => LocalizedText.IssuedRevision + ":";
        public string DrillMethodReportsLabel => LocalizedText.DrillMethodReports + ":";
        public string DesignMethodReportsLabel => LocalizedText.DesignMethodReports + ":";
        public string LoadCombinationsReportsLabel => LocalizedText.LoadCombinationsReports + ":";
        /// <summary>
        /// This is the colon form of the ShearLabel text; the property named ShearLabel further
        /// down returns the same text bare. TensionLabelLabel and TensionLabel pair up the same
        /// way.
        /// </summary>
        public string ShearLabelLabel => LocalizedText.ShearLabel + ":";
        public string TensionLabelLabel => LocalizedText.TensionLabel + ":";
        public string SeismicLoadingReportsLabel => LocalizedText.SeismicLoadingReports + ":";
        /// <summary>
        /// Edge and EdgeReinforcementReports carry no colon, so whatever places them must supply
        /// any separator itself.
        /// </summary>
        public string EdgeReinforcementReports => LocalizedText.EdgeReinforcementReports;
        public string Edge => LocalizedText.Edge;
        public string ReinforcementReportsLabel => LocalizedText.ReinforcementReports + ":";

        #region Analysis Report

        /// <summary>
        /// XmlIgnore tells XmlSerializer to skip this property when the object is written out; it
        /// does not change the text returned.
        /// </summary>
        [XmlIgnore] public string StressCheck => LocalizedText.StressCheck;
        [XmlIgnore] public string YieldStress => LocalizedText.YieldStress;
        [XmlIgnore] public string ElasticModulus => LocalizedText.ElasticModulus;
        [XmlIgnore] public string PoissonsRatioLabel => LocalizedText.PoissonsRatio;
        /// <summary>
        /// Unlike most properties in this region, this one has no XmlIgnore attribute.
        /// BasePlateThicknessLabel is the same.
        /// </summary>
        public string ProfileTypeLabel => LocalizedText.ProfileType;

        [XmlIgnore] public string SafetyFactorLabel => LocalizedText.SafetyFactor;
        [XmlIgnore] public string MaxStress => LocalizedText.MaxStress;
        public string BasePlateThicknessLabel => LocalizedText.BasePlateThickness;

        [XmlIgnore] public string BasePlateUtilization => LocalizedText.BasePlateUtilization;

        #endregion Analysis Report

        /// <summary>
        /// Prefixes a fixed section number with no space, so a text "Base Plate Analysis" becomes
        /// "10.Base Plate Analysis". The number is written into this expression, so reordering
        /// report sections means editing it here.
        /// </summary>
        [XmlIgnore] public string BasePlateAnalysis => "10." + LocalizedText.BasePlateAnalysis;

        /// <summary>
        /// Returns the text bare and, like the property above, is skipped by XmlSerializer.
        /// </summary>
        [XmlIgnore] public string StressDistribution => LocalizedText.StressDistribution;

        /// <summary>
        /// Colon form. A null text yields ":" alone because of how string concatenation treats
        /// null.
        /// </summary>
        public string TypeLabel => LocalizedText.Type + ":";

        public string Spacing => LocalizedText.Spacing;

        /// <summary>
        /// Bare partner of ShearLabelLabel: same source text, no colon.
        /// </summary>
        public string ShearLabel => LocalizedText.ShearLabel;

        public string TensionLabel => LocalizedText.TensionLabel;

        /// <summary>
        /// Appends a colon despite its caption-style name.
        /// </summary>
        public string ConcreteCoversReports => LocalizedText.ConcreteCoversReports + ":";

        public string ControlsBreakoutReports => LocalizedText.ControlsBreakoutReports;

        public string BasePlateReportsLabel => LocalizedText.BasePlateReports + ":";

        public string SizingReports => LocalizedText.SizingReports;

        public string Thickness => LocalizedText.Thickness;

        public string Length => LocalizedText.Length;
        public string Width => LocalizedText.Width;

        public string StandoffReports => LocalizedText.StandoffReports;
        public string Height => LocalizedText.Height;
        /// <summary>
        /// StrengthL and StrengthLabel read the same text. StrengthL returns it bare, and
        /// StrengthLabel adds ':'.
        /// </summary>
        public string StrengthL => LocalizedText.Strength;
        public string ProfileReportsLabel => LocalizedText.ProfileReports + ":";



        public string StrengthLabel => LocalizedText.Strength + ":";

        public string ConcreteReportsLabel => LocalizedText.ConcreteReports + ":";

        public string TorquedAnchorBoltReportsLabel => LocalizedText.TorquedAnchorBoltReports + ":";


        public string EndCoverReportsLabel => LocalizedText.EndCoverReports + ":";

        public string BaseCoverReportsLabel => LocalizedText.BaseCoverReports + ":";

        public string HoleConditionLabel => LocalizedText.HoleCondition + ":";

        public string MaxServiceTemperatureReportsLabel => LocalizedText.MaxServiceTemperatureReports + ":";

        public string LongTermLabel => LocalizedText.LongTerm + ":";

        public string ShortTermLabel => LocalizedText.ShortTerm + ":";

        public string Supplemental => LocalizedText.Supplemental;

        public string ControlsReports => LocalizedText.ControlsReports;

        public string NotokReports => LocalizedText.NotokReports;

        public string TensionLoadingReports => LocalizedText.TensionLoadingReports;

        public string DesignProof => LocalizedText.DesignProof;

        /// <summary>
        /// Joins the units text directly with no separator, so any space or brackets must already
        /// be part of UnitsCBP. Capacity below is built the same way.
        /// </summary>
        public string Demand => LocalizedText.Demand + LocalizedText.UnitsCBP;

        public string Capacity => LocalizedText.Capacity + LocalizedText.UnitsCBP;

        /// <summary>
        /// Appends a space and a percent marker, so a text "Utilization" gives "Utilization (%)".
        /// The Utilization property below returns the text alone.
        /// </summary>
        public string UtilizationReport => LocalizedText.Utilization + " (%)";

        public string Utilization => LocalizedText.Utilization;

        public string StatusReports => LocalizedText.StatusReports;

        public string CriticalReports => LocalizedText.CriticalReports;

        /// <summary>
        /// Appends a colon although the name has no Label suffix.
        /// </summary>
        public string WorkingLife => LocalizedText.WorkingLife + ":";

        public string BtnOk => LocalizedText.BtnOk;

        public string SteelStrength => LocalizedText.SteelStrength;

        public string SteelVerification => LocalizedText.SteelVerification;

        public string VerificationOfModes => LocalizedText.VerificationOfModes;

        public string ConcreteBreakoutStrength => LocalizedText.ConcreteBreakoutStrength;

        public string SteelDuctilityRequirementReports => LocalizedText.SteelDuctilityRequirementReports;

        public string PulloutStrength => LocalizedText.PulloutStrength;

        public string ShearLoadingReports => LocalizedText.ShearLoadingReports;

        public string SteelStrengthLeverReports => LocalizedText.SteelStrengthLeverReports;

        public string PryoutStrength => LocalizedText.PryoutStrength;

        public string ShearLoadReports => LocalizedText.ShearLoadReports;

        public string Y => LocalizedText.Y;

        public string ShearYReports => LocalizedText.ShearYReports;

        public string ShearXReports => LocalizedText.ShearXReports;

        public string ResultingAnchorReports => LocalizedText.ResultingAnchorReports;

        public string AnchorCoordinates => LocalizedText.AnchorCoordinates;

        public string ComponentShearReports => LocalizedText.ComponentShearReports;

        public string TensionLoadReports => LocalizedText.TensionLoadReports;

        public string X => LocalizedText.X;

        /// <summary>
        /// Colon form, even though the name ends in Reports rather than Label.
        /// </summary>
        public string AnchorDuctilityRequirementsReports => LocalizedText.AnchorDuctilityRequirementsReports + ":";

        public string DuctilityCheckSatisfiedReports => LocalizedText.DuctilityCheckSatisfiedReports;

        public string DuctilityCheckNotSatisfiedReports => LocalizedText.DuctilityCheckNotSatisfiedReports;

        public string AnchorReports => LocalizedText.AnchorReports;

        public string ResultsReport => LocalizedText.ResultsReport;

        public string EquationsReports => LocalizedText.EquationsReports;

        public string R => LocalizedText.R;

        public string CombinedPullOutConcreteStrengthReports => LocalizedText.CombinedPullOutConcreteStrengthReports;

        public string SplittingReports => LocalizedText.SplittingReports;

        public string SustainedLoadingReportsLabel => LocalizedText.SustainedLoadingReports + ":";

        public string SeismicDesignCategoryReportsLabel => LocalizedText.SeismicDesignCategoryReports + ":";

        public string SeismicDesignTypeReportsLabel => LocalizedText.SeismicDesignTypeReports + ":";

        public string VariablesReports => LocalizedText.VariablesReports;

        /// <summary>
        /// Colon form of SteelStrength. PulloutStrength, BondStrength, ConcreteBreakoutStrength and
        /// PryoutStrength each have the same pair of a bare property and a colon property reading
        /// one text.
        /// </summary>
        public string SteelStrengthLabel => LocalizedText.SteelStrength + ":";

        public string PulloutStrengthLabel => LocalizedText.PulloutStrength + ":";

        public string BondStrengthLabel => LocalizedText.BondStrength + ":";

        public string BondStrength => LocalizedText.BondStrength;

        public string SustainedLoadBondStrengthReports => LocalizedText.SustainedLoadBondStrengthReports;

        /// <summary>
        /// Colon form of the sustained tension load caption.
        /// </summary>
        public string SustainedTensionLoadReportsLabel => LocalizedText.SustainedTensionLoadReports + ":";

        public string DReports => LocalizedText.DReports;

        public string NuReports => LocalizedText.NuReports;

        public string ExReports => LocalizedText.ExReports;

        public string EyReports => LocalizedText.EyReports;

        public string SideFaceBlowoutReports => LocalizedText.SideFaceBlowoutReports;

        public string WelReports => LocalizedText.WelReports;

        public string SteelStrengthLeverArmReports => LocalizedText.SteelStrengthLeverArmReports;

        public string ConcreteBreakoutStrengthLabel => LocalizedText.ConcreteBreakoutStrength + ":";

        public string SplitCEN => LocalizedText.SplitCEN;

        public string Direction => LocalizedText.Direction;

        public string PryoutStrengthLabel => LocalizedText.PryoutStrength + ":";

        public string DimensionsLabel => LocalizedText.Dimensions + ":";

        public string SurfaceLabel => LocalizedText.Surface + ":";

        public string CenterofGravityLabel => LocalizedText.CenterofGravity + ":";

        public string NotRecommendedReports => LocalizedText.NotRecommendedReports;

        public string XxReports => LocalizedText.XxReports;

        public string AnchorDesignCriteriaReports => LocalizedText.AnchorDesignCriteriaReports;

        public string AnchorDesignReports => LocalizedText.AnchorDesignReports;

        public string OnlyShortTermReportsLabel => LocalizedText.OnlyShortTermReports + ":";
        /// <summary>
        /// Prefixes section number 5 the way BasePlateAnalysis prefixes 10, with no space between
        /// the number and the text.
        /// </summary>
        public string EquipmentInformation => "5." + LocalizedText.EquipmentInformation;
        public string ShortInchMeasurementImp => LocalizedText.ShortInchMeasurementImp;

        /// <summary>
        /// SelectedAnchorApprovalLabel and ApprovalReportLabel read different texts, and both
        /// append a colon.
        /// </summary>
        public string SelectedAnchorApprovalLabel => LocalizedText.SelectedAnchorApproval + ":";
        public string ApprovalReportLabel => LocalizedText.ApprovalReport + ":";

        public string OnlyFrontRowReports => LocalizedText.OnlyFrontRowReports;

        public string Yreports => LocalizedText.Yreports;

        public string XDirectionReports => LocalizedText.XDirectionReports;

        public string ConsiderLoadReversalReports => LocalizedText.ConsiderLoadReversalReports;

        public string MsReports => LocalizedText.MsReports;

        public string DesignLoadsReports => LocalizedText.DesignLoadsReports;

        public string LoadReversal => LocalizedText.LoadReversal;

        public string ControllingReports => LocalizedText.ControllingReports;

        public string ConsiderSustainedLoadingReports => LocalizedText.ConsiderSustainedLoadingReports;

        /// <summary>
        /// MaxconcretestressReportsLabel and MaxConcreteReportsLabel further down read different
        /// texts despite their similar names.
        /// </summary>
        public string MaxconcretestressReportsLabel => LocalizedText.MaxconcretestressReports + ":";

        public string AnchorEccentricityReports => LocalizedText.AnchorEccentricityReports;

        public string SeismicForceParameters => LocalizedText.SeismicForceParameters;

        public string ResponseModificationFactor => LocalizedText.ResponseModificationFactor;
        public string ComponentAmplificationFactor => LocalizedText.ComponentAmplificationFactor;
        public string NormalizedComponentHeight => LocalizedText.NormalizedComponentHeight;
        public string OverstrengthFactorReports => LocalizedText.OverstrengthFactorReports;
        public string HorizontalSeismicDesignForce => LocalizedText.HorizontalSeismicDesignForce;
        
        public string HorizontalSeismicDesignAcceleration => LocalizedText.HorizontalSeismicDesignAcceleration;
        public string VerticalSeismicDesignForce => LocalizedText.VerticalSeismicDesignForce;
        public string VerticalSeismicDesignAcceleration => LocalizedText.VerticalSeismicDesignAcceleration;
        public string WindForceParameters => LocalizedText.WindForceParameters;
        public string Exposure => LocalizedText.Exposure;
        /// <summary>
        /// The property name is lower-case, but the text it returns comes from LocalizedText.G, so
        /// callers must use the lower-case name.
        /// </summary>
        public string g => LocalizedText.G;
        public string BasisWindSpeed => LocalizedText.BasisWindSpeed;
        public string HeightofTopographical => LocalizedText.HeightofTopographical;
        public string VelocityPressureExposure => LocalizedText.VelocityPressureExposure;
        public string VelocityPressure => LocalizedText.VelocityPressure;
        public string NetForceCoefficient => LocalizedText.NetForceCoefficient;
        public string HorizontalWindDesignForce => LocalizedText.HorizontalWindDesignForce;
        public string HorizontalWindDesignPressure => LocalizedText.HorizontalWindDesignPressure;
        public string VerticalWindDesignForce => LocalizedText.VerticalWindDesignForce;
        public string VerticalWindDesignPressure => LocalizedText.VerticalWindDesignPressure;
        public string WindDirectionalityFactor => LocalizedText.WindDirectionalityFactor;
        public string ComponentImportanceFactor => LocalizedText.ComponentImportanceFactor;
        public string SpectralAccelerationReports => LocalizedText.SpectralAccelerationReports;

        public string MaxConcreteReportsLabel => LocalizedText.MaxConcreteReports + ":";

        /// <summary>
        /// Appends a colon although the name lacks the Label suffix.
        /// ResultingCompressionReportsLabel below also ends in a colon.
        /// </summary>
        public string ResultingTensionReports => LocalizedText.ResultingTensionReports + ":";

        public string ProfileEccentricityReports => LocalizedText.ProfileEccentricityReports;
        

        /// <summary>
        /// Last colon-form label in this part of the class; like the others, it re-reads its text
        /// on every access.
        /// </summary>
        public string ResultingCompressionReportsLabel => LocalizedText.ResultingCompressionReports + ":";
    }
}
