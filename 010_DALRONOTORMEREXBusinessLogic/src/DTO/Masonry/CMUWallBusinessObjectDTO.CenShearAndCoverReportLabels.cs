/*
 * Exposes read-only string properties that a CMU wall report or view can bind to: fixed equation
 * texts for the CEN shear, pryout, concrete-breakout and tension/shear interaction checks,
 * followed by a long run of captions read from LocalizedText. Most captions add a trailing colon,
 * and a few add a section-number prefix, a percent suffix or a units suffix. No getter stores its
 * result, so each read builds the string again from its sources. The single method,
 * TriggerCalculation, starts the CMU wall calculation on the MasonryCMUWall singleton only while
 * calculation is allowed and no language change or main-unit switch is flagged.
 */
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using System;
using System.Xml.Serialization;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using System.Windows;
using Application = System.Windows.Application;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry
{
    public partial class CMUWallBusinessObjectDTO
    {
        /// <summary>
        /// Returns the same fixed formula in every language, since it does not go through
        /// LocalizedText. The ~{…} and ^{…} groups are returned exactly as written, and nothing in
        /// this class reads or converts them.
        /// </summary>
        public string Report_CEN_Shear_SteelStrengthLeverArm_EquationText3
        {
            get
            {
                return "M~{Rk,s}^{0} = 1.2 ∙ W~{el} ∙ f~{uk}";
            }
        }

        /// <summary>
        /// Supplies the W~{el} term that EquationText3 multiplies, written in terms of the diameter
        /// d.
        /// </summary>
        public string Report_CEN_Shear_SteelStrengthLeverArm_EquationText4
        {
            get
            {
                return "W~{el} = ((π ∙ d^{3}) / 32)";
            }
        }

        /// <summary>
        /// Lever arm l~{a} as the sum of a~{3} and e~{1}; the steel-strength lever-arm texts above
        /// and this one share the Report_CEN_Shear_SteelStrengthLeverArm_ prefix.
        /// </summary>
        public string Report_CEN_Shear_SteelStrengthLeverArm_EquationText5
        {
            get
            {
                return "l~{a} = a~{3} + e~{1}";
            }
        }

        /// <summary>
        /// Base pryout formula, with N~{Rk,c} as its input; EquationText3 and EquationText4 below
        /// supply the terms that make up that value.
        /// </summary>
        public string Report_CEN_Shear_PryoutStrength_EquationText1
        {
            get
            {
                return "V~{Rk,cp} = k~{8} ∙ N~{Rk,c}";
            }
        }

        /// <summary>
        /// Same relation as EquationText1 with an extra 0.75 factor. A value of 10 for k~{8} ∙
        /// N~{Rk,c} would read 7.5 under this text and 10 under EquationText1.
        /// </summary>
        public string Report_CEN_Shear_PryoutStrength_EquationText2
        {
            get
            {
                return "V~{Rk,cp} = 0.75 ∙ k~{8} ∙ N~{Rk,c}";
            }
        }

        /// <summary>
        /// Expands N~{Rk,c} into the characteristic value N^{0}~{Rk,c}, the area ratio A~{c,N} /
        /// A^{0}~{c,N} and four ψ factors. All of these terms are multiplied together.
        /// </summary>
        public string Report_CEN_Shear_PryoutStrength_EquationText3
        {
            get
            {
                return "N~{Rk,c} = N^{0}~{Rk,c} ∙ (A~{c,N} / A^{0}~{c,N}) ∙ ψ~{s,N} ∙ ψ~{re,N} ∙ ψ~{ec,N} ∙ ψ~{M,N}";
            }
        }

        /// <summary>
        /// Gives N^{0}~{Rk,c}, the first factor in EquationText3, using the square root of f~{ck}
        /// and h~{ef} raised to 1.5.
        /// </summary>
        public string Report_CEN_Shear_PryoutStrength_EquationText4
        {
            get
            {
                return "N^{0}~{Rk,c} = k~{1} · (f~{ck})^{0.5} · h~{ef}^{1.5}";
            }
        }

        /// <summary>
        /// Same expression as Report_CEN_Shear_PryoutStrength_EquationText4, with f'~{c} in place
        /// of f~{ck}. Its name starts with Report_AS_ even though it sits in the CEN pryout
        /// sequence, so a search by prefix must include both.
        /// </summary>
        public string Report_AS_Shear_PryoutStrength_EquationText5
        {
            get
            {
                return "N^{0}~{Rk,c} = k~{1} · (f'~{c})^{0.5} · h~{ef}^{1.5}";
            }
        }

        /// <summary>
        /// Returns the same text as EquationText1. The two are separate properties, so editing one
        /// does not change the other.
        /// </summary>
        public string Report_CEN_Shear_PryoutStrength_EquationText6
        {
            get
            {
                return "V~{Rk,cp} = k~{8} ∙ N~{Rk,c}";
            }
        }

        /// <summary>
        /// Returns the same text as EquationText2. Like EquationText6, it must be edited on its own
        /// if the wording changes.
        /// </summary>
        public string Report_CEN_Shear_PryoutStrength_EquationText7
        {
            get
            {
                return "V~{Rk,cp} = 0.75 ∙ k~{8} ∙ N~{Rk,c}";
            }
        }

        /// <summary>
        /// Pryout based on N~{Rk,p} rather than N~{Rk,c}: the characteristic value times the area
        /// ratio A~{p,N} / A~{p,N}^{0} and four ψ factors.
        /// </summary>
        public string Report_CEN_Shear_PryoutStrength_EquationText8
        {
            get
            {
                return "N~{Rk,p} = N~{Rk,p}^{0} ∙ (A~{p,N} / A~{p,N}^{0}) ∙ ψ~{g,Np} ∙ ψ~{s,Np} ∙ ψ~{re,N} ∙ ψ~{ec,Np}";
            }
        }

        /// <summary>
        /// Characteristic value N~{Rk,p}^{0} that EquationText8 starts from: ψ~{sus} ∙ τ~{Rk} ∙ π ∙
        /// d ∙ h~{ef}.
        /// </summary>
        public string Report_CEN_Shear_PryoutStrength_EquationText9
        {
            get
            {
                return "N~{Rk,p}^{0} = ψ~{sus} ∙ τ~{Rk} ∙ π ∙ d ∙ h~{ef}";
            }
        }

        /// <summary>
        /// Shear breakout built as a product of V^{0}~{Rk,c}, the area ratio A~{c,V} / A~{c,V}^{0}
        /// and five ψ factors.
        /// </summary>
        public string Report_CEN_Shear_ConcreteBreakout_EquationText1
        {
            get
            {
                return "V~{Rk,c} = V^{0}~{Rk,c} ∙ (A~{c,V} / A~{c,V}^{0}) ∙ ψ~{s,V} ∙ ψ~{h,V} ∙ ψ~{ec,v} ∙ ψ~{α,V} ∙ ψ~{re,V}";
            }
        }

        /// <summary>
        /// Characteristic breakout value. Its exponents α and β are given by EquationText4 and
        /// EquationText5 below, and c~{1} is raised to 1.5.
        /// </summary>
        public string Report_CEN_Shear_ConcreteBreakout_EquationText2
        {
            get
            {
                return "V^{0}~{Rk,c} = k~{9} ∙ d^{α}~{nom} ∙ l^{β}~{f} ∙ f~{ck}^{0.5} ∙ (c~{1})^{1.5}";
            }
        }

        /// <summary>
        /// Same expression as ConcreteBreakout_EquationText2, with f'~{c} in place of f~{ck}, and
        /// named with the Report_AS_ prefix.
        /// </summary>
        public string Report_AS_Shear_ConcreteBreakout_EquationText3
        {
            get
            {
                return "V^{0}~{Rk,c} = k~{9} ∙ d^{α}~{nom} ∙ l^{β}~{f} ∙ f'~{c}^{0.5} ∙ (c1)^{1.5}";
            }
        }

        /// <summary>
        /// Exponent α used on d~{nom} in EquationText2 and the AS variant, taken from the ratio
        /// l~{f} / c~{1}.
        /// </summary>
        public string Report_CEN_Shear_ConcreteBreakout_EquationText4
        {
            get
            {
                return "α = 0.1 ∙ (l~{f} / c~{1})^{0.5}";
            }
        }

        /// <summary>
        /// Exponent β used on l~{f} in EquationText2 and the AS variant, taken from the ratio
        /// d~{nom} / c~{1}.
        /// </summary>
        public string Report_CEN_Shear_ConcreteBreakout_EquationText5
        {
            get
            {
                return "β = 0.1 ∙ (d~{nom} / c~{1})^{0.2}";
            }
        }

        /// <summary>
        /// Non-seismic steel interaction with both ratios squared. For example, ratios of 0.6 and
        /// 0.7 give 0.36 + 0.49 = 0.85, which meets the ≤ 1.0 limit shown.
        /// </summary>
        public string Report_CEN_Interaction_TensionandShearLoads_NonSesimic_EquationText1
        {
            get
            {
                return "(N~{Ed} / N~{Rd,s})^{2} + (V~{Ed} / V~{Rd,s})^{2} ≤ 1.0";
            }
        }

        /// <summary>
        /// Seismic steel interaction. It uses the eq resistances and the k~{15} exponent in place
        /// of the fixed square in EquationText1.
        /// </summary>
        public string Report_CEN_Interaction_TensionandShearLoads_Sesimic_EquationText2
        {
            get
            {
                return "(N~{Ed} / N~{Rd,s,eq})^{k}~{15} + (V~{Ed} / V~{Rd,s,eq})^{k}~{15} ≤ 1.0";
            }
        }

        /// <summary>
        /// Non-seismic interaction on the N~{Rd,i} and V~{Rd,i} resistances with exponent 1.5. For
        /// example, ratios of 0.6 and 0.7 give about 0.465 + 0.586 = 1.05, which is above 1.0.
        /// </summary>
        public string Report_CEN_Interaction_TensionandShearLoads_NonSesimic_EquationText3
        {
            get
            {
                return "(N~{Ed} / N~{Rd,i})^{1.5} + (V~{Ed} / V~{Rd,i})^{1.5} ≤ 1.0";
            }
        }

        /// <summary>
        /// Seismic counterpart of EquationText3, using the eq resistances and the k~{15} exponent.
        /// </summary>
        public string Report_CEN_Interaction_TensionandShearLoads_Sesimic_EquationText4
        {
            get
            {
                return "(N~{Ed} / N~{Rd,i,eq})^{k}~{15} + (V~{Ed} / V~{Rd,i,eq})^{k}~{15}) ≤ 1.0";
            }
        }

        /// <summary>
        /// Whether the calculation runs depends only on CanCalculate and the two global flags. The
        /// name and value passed in do not change that outcome.
        /// </summary>
        private void TriggerCalculation(string name, object v)
        {
            // All three checks must pass. If CanCalculate is false, or a language change or
            // main-unit switch is flagged in Shared.Globals.Default, the call returns without
            // doing anything.
            if (CanCalculate && !Shared.Globals.Default.IsLangChanged &&
                !Shared.Globals.Default.MainUnitSwitched)
            {
                // Runs the whole CMU wall calculation on the shared MasonryCMUWall instance rather
                // than on this DTO. Any result therefore comes from that singleton's own state.
                MasonryCMUWall.Instance.CalculateCMUWall();
            }
        }

        /// <summary>
        /// From here on, each getter reads LocalizedText when it is called and keeps nothing. The
        /// caption reflects whatever text LocalizedText returns at the moment of the read.
        /// </summary>
        public string BraterioDesignAssist
        {
            get { return LocalizedText.BraterioDesignAssist; }
        }

        public string ProjectNumberReport
        {
            get { return LocalizedText.ProjectNumberReport; }
        }

        public string Message1Reports
        {
            get { return LocalizedText.Message1Reports; }
        }

        public string MessageReports
        {
            get { return LocalizedText.MessageReports; }
        }

        /// <summary>
        /// Returned without a colon, unlike the cover-report labels that follow.
        /// </summary>
        public string PostInstalledReinforcementBar
        {
            get { return LocalizedText.PostInstalledReinforcementBar; }
        }

        #region Cover Report

        /// <summary>
        /// Cover-report captions add ":" to the localized text. If LocalizedText.PEngineer were
        /// "Engineer", this would return "Engineer:".
        /// </summary>
        public string PEngineerLabel
        {
            get { return LocalizedText.PEngineer + ":"; }
        }

        public string DesignerAddressLabel
        {
            get { return LocalizedText.DesignerAddress + ":"; }
        }

        public string DesignerPhoneLabel
        {
            get { return LocalizedText.DesignerPhone + ":"; }
        }

        public string DesignerEmailLabel
        {
            get { return LocalizedText.DesignerEmail + ":"; }
        }

        public string ProjectNameLabel
        {
            get { return LocalizedText.ProjectName + ":"; }
        }

        /// <summary>
        /// Reads ProjectAddressReport, while ProjectAddressLabel below reads ProjectAddress. These
        /// are two separate localized entries.
        /// </summary>
        public string ProjectAddressReportLabel
        {
            get { return LocalizedText.ProjectAddressReport + ":"; }
        }
        public string ProjectAddressLabel
        {
            get { return LocalizedText.ProjectAddress + ":"; }
        }
        /// <summary>
        /// Reads CompanyCoverReport, so its text differs from its property name.
        /// </summary>
        public string CoverProjectCompanyLabel
        {
            get { return LocalizedText.CompanyCoverReport + ":"; }
        }
        public string ProjectCommentsLabel
        {
            get { return LocalizedText.ProjectComments + ":"; }
        }
        /// <summary>
        /// Reads DesignerAddress, so it returns the same text as DesignerAddressLabel.
        /// </summary>
        public string CoverProjectAddressLabel
        {
            get { return LocalizedText.DesignerAddress + ":"; }
        }
        /// <summary>
        /// Reads DesignerPhone, so it returns the same text as DesignerPhoneLabel.
        /// </summary>
        public string CoverProjectPhoneLabel
        {
            get { return LocalizedText.DesignerPhone + ":"; }
        }
        /// <summary>
        /// Reads DesignerName; no other property in this class reads that entry.
        /// </summary>
        public string CoverProjectNameLabel
        {
            get { return LocalizedText.DesignerName + ":"; }
        }
        /// <summary>
        /// Reads DesignerEmail, so it returns the same text as DesignerEmailLabel.
        /// </summary>
        public string CoverProjectEmailLabel
        {
            get { return LocalizedText.DesignerEmail + ":"; }
        }
        public string CoverProjectRefLabel
        {
            get { return LocalizedText.DesignerRefNumber + ":"; }
        }

        #endregion

        /// <summary>
        /// Adds a colon even though the name does not end in Label.
        /// </summary>
        public string LocationAddress
        {
            get { return LocalizedText.LocationAddressReport + ":"; }
        }

        public string AdditionalNotesLabel
        {
            get { return LocalizedText.AdditionalNotes + ":"; }
        }

        public string SelectedAnchorReportsLabel
        {
            get { return LocalizedText.SelectedAnchorReports + ":"; }
        }

        public string BrandHeaderLabel
        {
            get { return LocalizedText.BrandHeader + ":"; }
        }

        /// <summary>
        /// MaterialLabel and MaterialNameLabel read the same entry; only this one adds the colon.
        /// </summary>
        public string MaterialLabel
        {
            get { return LocalizedText.Material + ":"; }
        }

        public string MaterialNameLabel
        {
            get { return LocalizedText.Material; }
        }

        public string EmbedmentHeaderLabel
        {
            get { return LocalizedText.EmbedmentHeader + ":"; }
        }

        public string ApprovalLabel
        {
            get { return LocalizedText.Approval + ":"; }
        }

        public string IssuedRevisionLabel
        {
            get { return LocalizedText.IssuedRevision + ":"; }
        }

        #region Management Joint

        public string DrillMethodReportsLabel
        {
            get { return LocalizedText.DrillMethodReports + ":"; }
        }

        public string DesignMethodReportsLabel
        {
            get { return LocalizedText.DesignMethodReports + ":"; }
        }

        public string LoadCombinationsReportsLabel
        {
            get { return LocalizedText.LoadCombinationsReports + ":"; }
        }

        /// <summary>
        /// Adds a colon to ShearLabel. The ShearLabel property further down returns the same entry
        /// without one.
        /// </summary>
        public string ShearLabelLabel
        {
            get { return LocalizedText.ShearLabel + ":"; }
        }

        /// <summary>
        /// Adds a colon to TensionLabel. The TensionLabel property further down returns the same
        /// entry without one.
        /// </summary>
        public string TensionLabelLabel
        {
            get { return LocalizedText.TensionLabel + ":"; }
        }

        public string SeismicLoadingReportsLabel
        {
            get { return LocalizedText.SeismicLoadingReports + ":"; }
        }

        /// <summary>
        /// EdgeReinforcementReports and Edge are returned without a colon, unlike the labels around
        /// them.
        /// </summary>
        public string EdgeReinforcementReports
        {
            get { return LocalizedText.EdgeReinforcementReports; }
        }

        public string Edge
        {
            get { return LocalizedText.Edge; }
        }

        public string ReinforcementReportsLabel
        {
            get { return LocalizedText.ReinforcementReports + ":"; }
        }

        #endregion
        #region Post Installed Anchor

        /// <summary>
        /// [XmlIgnore] makes XmlSerializer leave this caption out when the DTO is serialized. The
        /// other properties marked this way in the region behave the same.
        /// </summary>
        [XmlIgnore]
        public string StressCheck
        {
            get { return LocalizedText.StressCheck; }
        }

        [XmlIgnore]
        public string YieldStress
        {
            get { return LocalizedText.YieldStress; }
        }

        [XmlIgnore]
        public string ElasticModulus
        {
            get { return LocalizedText.ElasticModulus; }
        }

        [XmlIgnore]
        public string PoissonsRatioLabel
        {
            // Reads PoissonsRatio; the Label suffix exists only on the property name.
            get { return LocalizedText.PoissonsRatio; }
        }

        /// <summary>
        /// Carries no [XmlIgnore], unlike most of its neighbours, and returns the text without a
        /// colon.
        /// </summary>
        public string ProfileTypeLabel
        {
            get { return LocalizedText.ProfileType; }
        }

        [XmlIgnore]
        public string SafetyFactorLabel
        {
            get { return LocalizedText.SafetyFactor; }
        }

        [XmlIgnore]
        public string MaxStress
        {
            get { return LocalizedText.MaxStress; }
        }

        /// <summary>
        /// Also has no [XmlIgnore] and returns BasePlateThickness without a colon.
        /// </summary>
        public string BasePlateThicknessLabel
        {
            get { return LocalizedText.BasePlateThickness; }
        }

        [XmlIgnore]
        public string BasePlateUtilization
        {
            get { return LocalizedText.BasePlateUtilization; }
        }

        [XmlIgnore]
        public string BasePlateAnalysis
        {
            // Puts "10." directly in front of the localized text with no space. If the text were
            // "Base plate analysis", this would return "10.Base plate analysis".
            get { return "10." + LocalizedText.BasePlateAnalysis; }
        }

        [XmlIgnore]
        public string StressDistribution
        {
            get { return LocalizedText.StressDistribution; }
        }

        /// <summary>
        /// Adds a colon to the Type entry.
        /// </summary>
        public string TypeLabel
        {
            get { return LocalizedText.Type + ":"; }
        }

        public string Spacing
        {
            get { return LocalizedText.Spacing; }
        }

        /// <summary>
        /// Returns the same entry as ShearLabelLabel but without the colon, so the two can be bound
        /// in different places.
        /// </summary>
        public string ShearLabel
        {
            get { return LocalizedText.ShearLabel; }
        }

        public string TensionLabel
        {
            get { return LocalizedText.TensionLabel; }
        }

        /// <summary>
        /// Adds a colon even though the name does not end in Label.
        /// </summary>
        public string ConcreteCoversReports
        {
            get { return LocalizedText.ConcreteCoversReports + ":"; }
        }

        public string ControlsBreakoutReports
        {
            get { return LocalizedText.ControlsBreakoutReports; }
        }

        #region Base Plate
        /// <summary>
        /// Base-plate block: only this first caption adds a colon. Sizing, thickness, length,
        /// width, standoff and height are returned as they are.
        /// </summary>
        public string BasePlateReportsLabel
        {
            get { return LocalizedText.BasePlateReports + ":"; }
        }

        public string SizingReports
        {
            get { return LocalizedText.SizingReports; }
        }

        public string Thickness
        {
            get { return LocalizedText.Thickness; }
        }

        public string Length
        {
            get { return LocalizedText.Length; }
        }

        public string Width
        {
            get { return LocalizedText.Width; }
        }

        public string StandoffReports
        {
            get { return LocalizedText.StandoffReports; }
        }

        public string Height
        {
            get { return LocalizedText.Height; }
        }

        /// <summary>
        /// StrengthL returns Strength without a colon. StrengthLabel below returns the same entry
        /// with one.
        /// </summary>
        public string StrengthL
        {
            get { return LocalizedText.Strength; }
        }
        #endregion
        #region Profile
        public string ProfileReportsLabel
        {
            get { return LocalizedText.ProfileReports + ":"; }
        }

        /// <summary>
        /// Adds a colon to the Strength entry that StrengthL returns bare.
        /// </summary>
        public string StrengthLabel
        {
            get { return LocalizedText.Strength + ":"; }
        }

        public string ConcreteReportsLabel
        {
            get { return LocalizedText.ConcreteReports + ":"; }
        }

        #endregion

        #region Anchoring System

        /// <summary>
        /// Anchoring-system captions in this block all add a colon.
        /// </summary>
        public string TorquedAnchorBoltReportsLabel
        {
            get { return LocalizedText.TorquedAnchorBoltReports + ":"; }
        }

        public string EndCoverReportsLabel
        {
            get { return LocalizedText.EndCoverReports + ":"; }
        }

        public string BaseCoverReportsLabel
        {
            get { return LocalizedText.BaseCoverReports + ":"; }
        }

        public string HoleConditionLabel
        {
            get { return LocalizedText.HoleCondition + ":"; }
        }

        #endregion
        #region Temperature
        /// <summary>
        /// Temperature captions: the maximum, long-term and short-term captions add a colon, but
        /// Supplemental does not.
        /// </summary>
        public string MaxServiceTemperatureReportsLabel
        {
            get { return LocalizedText.MaxServiceTemperatureReports + ":"; }
        }

        public string LongTermLabel
        {
            get { return LocalizedText.LongTerm + ":"; }
        }
        public string ShortTermLabel
        {
            get { return LocalizedText.ShortTerm + ":"; }
        }
        public string Supplemental
        {
            get { return LocalizedText.Supplemental; }
        }
        #endregion


        public string ControlsReports
        {
            get { return LocalizedText.ControlsReports; }
        }

        public string NotokReports
        {
            get { return LocalizedText.NotokReports; }
        }



        public string TensionLoadingReports
        {
            get { return LocalizedText.TensionLoadingReports; }
        }
        public string DesignProof
        {
            get { return LocalizedText.DesignProof; }
        }

        public string Demand
        {
            // Joins Demand and UnitsCBP with no separator between them, so any space or bracket
            // must already be part of UnitsCBP.
            get { return LocalizedText.Demand + LocalizedText.UnitsCBP; }
        }

        public string Capacity
        {
            // Built the same way as Demand, so both column headers end with the same UnitsCBP
            // text.
            get { return LocalizedText.Capacity + LocalizedText.UnitsCBP; }
        }

        public string UtilizationReport
        {
            // Adds " (%)" with a leading space. If the text were "Utilization", this would return
            // "Utilization (%)". The Utilization property below returns the entry alone.
            get { return LocalizedText.Utilization + " (%)"; }
        }

        public string Utilization
        {
            get { return LocalizedText.Utilization; }
        }

        public string StatusReports
        {
            get { return LocalizedText.StatusReports; }
        }

        public string CriticalReports
        {
            get { return LocalizedText.CriticalReports; }
        }

        /// <summary>
        /// Adds a colon even though the name does not end in Label.
        /// </summary>
        public string WorkingLife
        {
            get { return LocalizedText.WorkingLife + ":"; }
        }
        public string BtnOk
        {
            get { return LocalizedText.BtnOk; }
        }
        #region
        /// <summary>
        /// Verification captions are returned as they are. SteelStrengthLabel and
        /// PulloutStrengthLabel further down add a colon to the same entries.
        /// </summary>
        public string SteelStrength
        {
            get { return LocalizedText.SteelStrength; }
        }

        public string SteelVerification
        {
            get { return LocalizedText.SteelVerification; }
        }

        public string VerificationOfModes
        {
            get { return LocalizedText.VerificationOfModes; }
        }

        public string ConcreteBreakoutStrength
        {
            get { return LocalizedText.ConcreteBreakoutStrength; }
        }



        public string SteelDuctilityRequirementReports
        {
            get { return LocalizedText.SteelDuctilityRequirementReports; }
        }

        public string PulloutStrength
        {
            get { return LocalizedText.PulloutStrength; }
        }



        public string ShearLoadingReports
        {
            get { return LocalizedText.ShearLoadingReports; }
        }
        #region Steel Strength Lever Arm
        /// <summary>
        /// SteelStrengthLeverReports and SteelStrengthLeverArmReports below read two different
        /// localized entries.
        /// </summary>
        public string SteelStrengthLeverReports
        {
            get { return LocalizedText.SteelStrengthLeverReports; }
        }
        #endregion

        #region Pryout Streng
        public string PryoutStrength
        {
            get { return LocalizedText.PryoutStrength; }
        }
        #endregion

        #region Concrete BreakOut

        public string ShearLoadReports
        {
            get { return LocalizedText.ShearLoadReports; }
        }

        /// <summary>
        /// Returns the localized entry named Y, separate from Yreports further down.
        /// </summary>
        public string Y
        {
            get { return LocalizedText.Y; }
        }

        public string ShearYReports
        {
            get { return LocalizedText.ShearYReports; }
        }

        public string ShearXReports
        {
            get { return LocalizedText.ShearXReports; }
        }

        public string ResultingAnchorReports
        {
            get { return LocalizedText.ResultingAnchorReports; }
        }

        public string AnchorCoordinates
        {
            get { return LocalizedText.AnchorCoordinates; }
        }






        public string ComponentShearReports
        {
            get { return LocalizedText.ComponentShearReports; }
        }



        public string TensionLoadReports
        {
            get { return LocalizedText.TensionLoadReports; }
        }

        /// <summary>
        /// Returns the localized entry named X.
        /// </summary>
        public string X
        {
            get { return LocalizedText.X; }
        }

        #endregion
        #endregion
        #region Anchor Ductility
        /// <summary>
        /// Only this first anchor-ductility caption adds a colon. The satisfied and not-satisfied
        /// messages and AnchorReports do not.
        /// </summary>
        public string AnchorDuctilityRequirementsReports
        {
            get { return LocalizedText.AnchorDuctilityRequirementsReports + ":"; }
        }

        public string DuctilityCheckSatisfiedReports
        {
            get { return LocalizedText.DuctilityCheckSatisfiedReports; }
        }

        public string DuctilityCheckNotSatisfiedReports
        {
            get { return LocalizedText.DuctilityCheckNotSatisfiedReports; }
        }

        public string AnchorReports
        {
            get { return LocalizedText.AnchorReports; }
        }
        #endregion
        #region Combined PullOut Concrete Strength
        public string ResultsReport
        {
            get { return LocalizedText.ResultsReport; }
        }

        public string EquationsReports
        {
            get { return LocalizedText.EquationsReports; }
        }
        /// <summary>
        /// Returns the localized entry named R with no change.
        /// </summary>
        public string R
        {
            get { return LocalizedText.R; }
        }
        public string CombinedPullOutConcreteStrengthReports
        {
            get { return LocalizedText.CombinedPullOutConcreteStrengthReports; }
        }

        #endregion

        #region Splitting

        public string SplittingReports
        {
            get { return LocalizedText.SplittingReports; }
        }
        #endregion
        #region Anchor Design Reports
        /// <summary>
        /// Anchor-design criteria captions in this block add a colon, except VariablesReports.
        /// </summary>
        public string SustainedLoadingReportsLabel
        {
            get { return LocalizedText.SustainedLoadingReports + ":"; }
        }

        public string SeismicDesignCategoryReportsLabel
        {
            get { return LocalizedText.SeismicDesignCategoryReports + ":"; }
        }

        public string SeismicDesignTypeReportsLabel
        {
            get { return LocalizedText.SeismicDesignTypeReports + ":"; }
        }

        public string VariablesReports
        {
            get { return LocalizedText.VariablesReports; }
        }

        /// <summary>
        /// Same entry as SteelStrength above, with a colon added.
        /// </summary>
        public string SteelStrengthLabel
        {
            get { return LocalizedText.SteelStrength + ":"; }
        }

        /// <summary>
        /// Same entry as PulloutStrength above, with a colon added.
        /// </summary>
        public string PulloutStrengthLabel
        {
            get { return LocalizedText.PulloutStrength + ":"; }
        }

        /// <summary>
        /// Colon form of BondStrength. The bare form is returned by the next property.
        /// </summary>
        public string BondStrengthLabel
        {
            get { return LocalizedText.BondStrength + ":"; }
        }
        #endregion
        #region Bond Sustained Load
        public string BondStrength
        {
            get { return LocalizedText.BondStrength; }
        }

        public string SustainedLoadBondStrengthReports
        {
            get { return LocalizedText.SustainedLoadBondStrengthReports; }
        }

        /// <summary>
        /// Only this caption in the bond-sustained-load block adds a colon, apart from the Label
        /// properties further down.
        /// </summary>
        public string SustainedTensionLoadReportsLabel
        {
            get { return LocalizedText.SustainedTensionLoadReports + ":"; }
        }

        public string DReports
        {
            get { return LocalizedText.DReports; }
        }

        public string NuReports
        {
            get { return LocalizedText.NuReports; }
        }

        public string ExReports
        {
            get { return LocalizedText.ExReports; }
        }

        public string EyReports
        {
            get { return LocalizedText.EyReports; }
        }

        public string SideFaceBlowoutReports
        {
            get { return LocalizedText.SideFaceBlowoutReports; }
        }

        public string WelReports
        {
            get { return LocalizedText.WelReports; }
        }

        public string SteelStrengthLeverArmReports
        {
            get { return LocalizedText.SteelStrengthLeverArmReports; }
        }

        /// <summary>
        /// Colon form of the ConcreteBreakoutStrength entry, which the property without the Label
        /// suffix returns bare.
        /// </summary>
        public string ConcreteBreakoutStrengthLabel
        {
            get { return LocalizedText.ConcreteBreakoutStrength + ":"; }
        }

        public string SplitCEN
        {
            get { return LocalizedText.SplitCEN; }
        }

        public string Direction
        {
            get { return LocalizedText.Direction; }
        }



        /// <summary>
        /// Colon form of the PryoutStrength entry, which the property without the Label suffix
        /// returns bare.
        /// </summary>
        public string PryoutStrengthLabel
        {
            get { return LocalizedText.PryoutStrength + ":"; }
        }

        public string DimensionsLabel
        {
            get { return LocalizedText.Dimensions + ":"; }
        }

        public string SurfaceLabel
        {
            get { return LocalizedText.Surface + ":"; }
        }

        public string CenterofGravityLabel
        {
            get { return LocalizedText.CenterofGravity + ":"; }
        }

        public string NotRecommendedReports
        {
            get { return LocalizedText.NotRecommendedReports; }
        }

        public string XxReports
        {
            get { return LocalizedText.XxReports; }
        }
        #endregion
        public string AnchorDesignCriteriaReports
        {
            get { return LocalizedText.AnchorDesignCriteriaReports; }
        }

        public string AnchorDesignReports
        {
            get { return LocalizedText.AnchorDesignReports; }
        }

        /// <summary>
        /// Adds a colon even though the entry name ends in Reports.
        /// </summary>
        public string OnlyShortTermReportsLabel
        {
            get { return LocalizedText.OnlyShortTermReports + ":"; }
        }

        public string EquipmentInformation
        {
            // Puts "5." in front of the localized text with no space, in the same way that
            // BasePlateAnalysis uses "10.".
            get { return "5." + LocalizedText.EquipmentInformation; }
        }

        /// <summary>
        /// The three ShortInchMeasurement captions return their entries as they are, with no colon
        /// or units added here.
        /// </summary>
        public string ShortInchMeasurementImp
        {
            get { return LocalizedText.ShortInchMeasurementImp; }
        }

        public string ShortInchMeasurementXImp
        {
            get { return LocalizedText.ShortInchMeasurementXImp; }
        }

        public string ShortInchMeasurementYImp
        {
            get { return LocalizedText.ShortInchMeasurementYImp; }
        }

        /// <summary>
        /// Reads SelectedAnchorApproval, while ApprovalReportLabel below reads ApprovalReport. Both
        /// add a colon.
        /// </summary>
        public string SelectedAnchorApprovalLabel
        {
            get { return LocalizedText.SelectedAnchorApproval + ":"; }
        }

        public string ApprovalReportLabel
        {
            get { return LocalizedText.ApprovalReport + ":"; }
        }
        public string OnlyFrontRowReports
        {
            get { return LocalizedText.OnlyFrontRowReports; }
        }

        /// <summary>
        /// Reads Yreports, a separate entry from Y and ShearYReports above.
        /// </summary>
        public string Yreports
        {
            get { return LocalizedText.Yreports; }
        }

        public string XDirectionReports
        {
            get { return LocalizedText.XDirectionReports; }
        }

        /// <summary>
        /// Returned without a colon, like the other direction and load-reversal captions near the
        /// end.
        /// </summary>
        public string ConsiderLoadReversalReports
        {
            get { return LocalizedText.ConsiderLoadReversalReports; }
       
        }
        #endregion
    }
}
