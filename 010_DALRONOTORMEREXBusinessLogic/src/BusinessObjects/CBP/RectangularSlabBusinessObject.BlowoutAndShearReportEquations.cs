/*
 * Supplies the text, equation images, code-clause references and resistance factors for the report
 * sections on tension side-face blowout and on shear steel, lever-arm, concrete breakout and
 * pryout checks. Most getters branch on Globals.Default.SelectedDesignMethod to choose between the
 * CSA A23.3 variants and the ACI 318 variants. Many also branch on ToCurrentDesignUnit,
 * design.Anchor.Grouping, SelectedAnchor.AnchorGroupId or
 * result.Shear.Breakout.StrengthBasicEquation. Nothing is cached: each get re-reads the globals
 * and the design and result objects, so values follow whatever selection is current when the
 * report reads them. CSA branches return fixed resistance factors, while ACI branches read them
 * from the computed result.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.BusinessObject;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Helpers;
using System.Drawing;
using System.Xml.Serialization;
using AnchorGroup = DALRONO.TORMEREX.BusinessLogic.Codes.AnchorGroup;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP
{
    public partial class RectangularSlabBusinessObject
    {
        #region Tension, Side-Face Blowout

        /// <summary>
        /// XmlIgnore keeps this Image-typed property out of the class's XML serialization. Each get
        /// calls Image.FromFile, which builds a new Image from the file on disk. That Image holds a
        /// lock on the file until it is disposed, and the call throws if the file is missing.
        /// </summary>
        [XmlIgnore]
        public Image Report_Tension_SideFaceBlowout_Equation1
        {
            get
            {
                // Both CSA editions share one image set. Every other method value, ACI or
                // otherwise, takes the else branch.
                if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_14 || Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_19)
                {
                    // Unit setting 1 selects the file named Imperial in the CSA folder and the
                    // ReportCalcEquations file in the ACI branch. Any other value selects the
                    // metric file.
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                        return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Tension_SidefaceBlowout_Eq1_Imperial.png");
                    else
                        return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Tension_SidefaceBlowout_Eq1.png");
                }
                else
                {
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                        return Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportCIPBlowoutCalcEquation43.png");
                    else
                        return Image.FromFile(path + "/Images/PrintImages/CBP/MetricEquations/Metric_Tension_SidefaceBlowout_Equation.png");
                }
            }
        }

        /// <summary>
        /// Text form of the first blowout equation. It matches the image above for the same method
        /// and unit choice. The markup uses ~{…} for subscripts and ^{…} for exponents, and " . "
        /// stands for multiplication.
        /// </summary>
        public string Report_Tension_SideFaceBlowout_EquationText1
        {
            get
            {
                // The CSA text names the factored resistance N_sbr and adds the φ_c and R factors.
                // The ACI text has neither factor and names the result N_sb.
                if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_14 || Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_19)
                {
                    // The unit setting only changes the leading coefficient: 160 when the setting
                    // is 1, 13.3 otherwise. λaLabel and fcLabel are spliced in so the symbols
                    // match the rest of the report.
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                        return "N~{sbr} = ( 160 . c~{a1} . (A~{brg})^{0.5} ) . φ~{c} . " + λaLabel + " . (" + fcLabel + ")^{0.5} . R";
                    else
                        return "N~{sbr} = ( 13.3 . c~{a1} . (A~{brg})^{0.5} ) . φ~{c} . " + λaLabel + " . (" + fcLabel + ")^{0.5} . R";
                }
                else
                {
                    // The ACI metric coefficient is 13, against 13.3 in the CSA metric text above.
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                        return "N~{sb} = ( 160 . c~{a1} . (A~{brg})^{0.5} ) . " + λaLabel + " . (" + fcLabel + ")^{0.5}";
                    else
                        return "N~{sb} = ( 13 . c~{a1} . (A~{brg})^{0.5} ) . " + λaLabel + " . (" + fcLabel + ")^{0.5}";
                }
            }
        }

        /// <summary>
        /// Second blowout image: the same four-way choice of method family and unit setting as the
        /// first image, but loading the Eq2 / Equation44 / Equation2 files.
        /// </summary>
        [XmlIgnore]
        public Image Report_Tension_SideFaceBlowout_Equation2
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_14 || Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_19)
                {
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                        return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Tension_SidefaceBlowout_Eq2_Imperial.png");
                    else
                        return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Tension_SidefaceBlowout_Eq2.png");
                }
                else
                {
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                        return Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportCIPBlowoutCalcEquation44.png");
                    else
                        return Image.FromFile(path + "/Images/PrintImages/CBP/MetricEquations/Metric_Tension_SidefaceBlowout_Equation2.png");
                }
            }
        }

        /// <summary>
        /// Extends the single-anchor text with the corner factor (1 + c_a2 / c_a1) / 4. For
        /// example, c_a2 = c_a1 gives (1 + 1) / 4 = 0.5, and c_a2 = 3·c_a1 gives (1 + 3) / 4 = 1.0.
        /// </summary>
        public string Report_Tension_SideFaceBlowout_EquationText2
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_14 || Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_19)
                {
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                        return "N~{sbr} = ( 160 . c~{a1} . (A~{brg})^{0.5} ) . φ~{c} . " + λaLabel + " . (" + fcLabel + ")^{0.5} . R . ( 1 + ( c~{a2} / c~{a1} ) ) / 4";
                    else
                        return "N~{sbr} = ( 13.3 . c~{a1} . (A~{brg})^{0.5} ) . φ~{c} . " + λaLabel + " . (" + fcLabel + ")^{0.5} . R . ( 1 + ( c~{a2} / c~{a1} ) ) / 4";
                }
                else
                {
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                        return "N~{sb} = ( 160 . c~{a1} . (A~{brg})^{0.5} ) . " + λaLabel + " . (" + fcLabel + ")^{0.5} . ( 1 + ( c~{a2} / c~{a1} ) ) / 4";
                    else
                        return "N~{sb} = ( 13 . c~{a1} . (A~{brg})^{0.5} ) . " + λaLabel + " . (" + fcLabel + ")^{0.5} . ( 1 + ( c~{a2} / c~{a1} ) ) / 4";
                }
            }
        }

        /// <summary>
        /// Group blowout image. No unit branch here, so both unit settings load the same file for a
        /// given method family.
        /// </summary>
        [XmlIgnore]
        public Image Report_Tension_SideFaceBlowout_Equation3
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_14 || Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_19)
                    return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Tension_SidefaceBlowout_Eq3.png");
                else
                    return Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportCIPBlowoutCalcEquation45.png");
            }
        }


        /// <summary>
        /// Group blowout text: the single-anchor value is scaled by 1 + s / (6·c_a1). For example,
        /// s = 150 and c_a1 = 100 give 1 + 150 / 600 = 1.25.
        /// </summary>
        public string Report_Tension_SideFaceBlowout_EquationText3
        {
            get
            {
                // CSA uses the r-suffixed symbols N_sbgr and N_sbr, and the other methods use
                // N_sbg and N_sb.
                if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_14 || Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_19)
                    return "N~{sbgr} = ( 1 + ( s / (6 . c~{a1}) ) ). N~{sbr}";
                else
                    return "N~{sbg} = ( 1 + ( s / (6 . c~{a1}) ) ). N~{sb}";
            }
        }

        /// <summary>
        /// Clause reference printed beside the first blowout equation. Both CSA editions give D.18
        /// and ACI318_11 gives D.16. Every other method value falls through to 17.4.4.1.
        /// </summary>
        public string D18_Report_Tension_SideFaceBlowout_RefEq
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_14 || Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_19)
                    return "Eqn. D.18";
                else if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.ACI318_11)
                    return "Eqn. D.16";
                else
                    return "Eqn. 17.4.4.1";
            }
        }

        public string D19_Report_Tension_SideFaceBlowout_RefEq
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_14 || Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_19)
                    return "Eqn. D.19";
                else if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.ACI318_11)
                    return "Eqn. D.17";
                else
                    return "Eqn. 17.4.4.2";
            }
        }

        /// <summary>
        /// Picks the result label for the blowout line. The grouped label is used when
        /// design.Anchor.Grouping is set, and the single-anchor label otherwise. CSA uses the
        /// unprefixed r-labels and the ACI branch uses the φ-prefixed labels.
        /// </summary>
        public string Nsbr_Report_Tension_SideFaceBlowout
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_14 || Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_19)
                {
                    if (design.Anchor.Grouping)
                        return NsbgrLabel;
                    else
                        return NsbrLabel;
                }
                else
                {
                    if (design.Anchor.Grouping)
                        return φNsbgLabel;
                    else
                        return φNsbLabel;
                }
            }
        }

        /// <summary>
        /// Resistance factor shown for blowout. CSA always reports 0.65. Other methods read
        /// PhiConcrete from result.Tension.Blowout, so that result object must exist before this is
        /// read.
        /// </summary>
        public double PhiC_Tension_SideFaceBlowout_Value
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_14 || Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_19)
                    return 0.65;
                else
                    return result.Tension.Blowout.PhiConcrete;
            }
        }

        #endregion

        #region Shear, Steel Strength

        /// <summary>
        /// Heading reference for the shear steel check. Each known method has its own clause text.
        /// Any value not listed, ACI318_14 included, falls to the ACI 318-14 17.5.1 text.
        /// </summary>
        public string Report_Shear_SteelStrength_RefText
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_14)
                    return "CSA A23.3-14 D.7.1";
                else if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_19)
                    return "CSA A23.3-19 D.7.1";
                else if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.ACI318_11)
                    return "ACI 318-11 D.6.1";
                else if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.ACI318M_19)
                    return "ACI 318-19 17.7.1";
                else
                    return "ACI 318-14 17.5.1";
            }
        }

        /// <summary>
        /// Label for the shear steel result line. The seismic variant is used only when the design
        /// is seismic and SeismicConditionV is not the exact string "None". The comparison is
        /// ordinal and case-sensitive.
        /// </summary>
        public string Vsar_Report_Shear_SteelStrength
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_14 || Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_19)
                {
                    // CSA returns the r-suffixed labels, and the ACI branch below returns the
                    // φ-prefixed labels with the same seismic test.
                    if (design.Actions.IsSeismic && design.Actions.SeismicConditionV != "None")
                        return VsareqLabel;
                    else
                        return VsarLabel;
                }
                else
                {
                    if (design.Actions.IsSeismic && design.Actions.SeismicConditionV != "None")
                        return φvsaeqLabel;
                    else
                        return φvsaLabel;
                }
            }
        }

        /// <summary>
        /// CSA reports a fixed 0.85 for steel in shear. Other methods read PhiSteel from
        /// result.Shear.Steel.
        /// </summary>
        public double PhiS_Shear_SteelStrength_Value
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_14 || Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_19)
                    return 0.85;
                else
                    return result.Shear.Steel.PhiSteel;
            }
        }
        #endregion

        #region Shear, Lever Arm

        /// <summary>
        /// Constant reference text. It is the same for every design method because the lever-arm
        /// bending model follows EN 1992-4 regardless of the selected code.
        /// </summary>
        public string Report_Shear_LeverArm_RefText
        {
            get
            {
                return "(bending per EN 1992-4:2018)";
            }
        }

        /// <summary>
        /// Lever-arm image: the CSA file for either CSA edition, otherwise
        /// ReportShearCalcEquation8. The unit setting is not consulted.
        /// </summary>
        [XmlIgnore]
        public Image Report_Shear_LeverArm_Equation1
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_14 || Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_19)
                    return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_SteelLeverArm_Eq1.png");
                else
                    return Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportShearCalcEquation8.png");
            }
        }

        /// <summary>
        /// Shear resistance from bending over the lever arm: α_m·M_s divided by the length label.
        /// For example, α_m = 2, M_s = 100 and ℓ = 50 give 4. Only the result label differs between
        /// CSA (Vsar) and the rest (Vsa).
        /// </summary>
        public string Report_Shear_LeverArm_EquationText1
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_14 || Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_19)
                    return VsarLabel + " = ( α~{m} . M~{s} ) / " + ℓLabel;
                else
                    return VsaLabel + " = ( α~{m} . M~{s} ) / " + ℓLabel;
            }
        }


        /// <summary>
        /// Second lever-arm image, split by method family only, like the first.
        /// </summary>
        [XmlIgnore]
        public Image Report_Shear_LeverArm_Equation2
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_14 || Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_19)
                    return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_SteelLeverArm_Eq2.png");
                else
                    return Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportShearCalcEquation9.png");
            }
        }

        /// <summary>
        /// The characteristic bending moment is reduced by the tension utilisation. For example, a
        /// load-to-resistance ratio of 0.25 gives M_s = 0.75·M^0_s, and a ratio of 1 leaves zero
        /// bending capacity.
        /// </summary>
        public string Report_Shear_LeverArm_EquationText2
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_14)
                    return "M~{s} = M^{0}~{s} . ( 1 - ( N~{fa} / φN~{sar} ) )";
                else
                    return "M~{s} = M^{0}~{s} . ( 1 - ( N~{ua} / φN~{sa} ) )";
            }
        }

        /// <summary>
        /// Edge-distance captions come straight from the localized text resources, so they follow
        /// the UI language rather than the design method.
        /// </summary>
        public string EdgeCxminusReportLabel => LocalizedText.EdgeCxMinus;
        public string EdgeCyminusReportLabel => LocalizedText.EdgeCyMinus;
        public string EdgeCxplusReportLabel => LocalizedText.EdgeCxPlus;
        public string EdgeCyplusReportLabel => LocalizedText.EdgeCyPlus;

        /// <summary>
        /// Fixed symbol for slab thickness in the report markup.
        /// </summary>
        public string Report_hslabLabel => "h~{slab}";

        /// <summary>
        /// Plastic moment text: 1.2 times the elastic section modulus times the minimum ultimate
        /// strength. ℓLabel is spliced inside the subscript braces, so the modulus symbol carries
        /// the lever-arm label.
        /// </summary>
        public string Report_Shear_LeverArm_EquationText3
        {
            get
            {
                var DesignMethod = Globals.Default.SelectedDesignMethod.Value;

                if (DesignMethod == (int)CodeDesignMethod.ACI318_11 || DesignMethod == (int)CodeDesignMethod.ACI318_14 || DesignMethod == (int)CodeDesignMethod.ACI318M_19)
                    return "M^{0}~{s} = 1.2 . W~{e" + ℓLabel + "} . f~{u,min}";
                else
                    return "M^{0}~{s} = 1.2 . W~{e" + ℓLabel + "} . f~{u,min}";
            }
        }

        /// <summary>
        /// Section modulus of a solid round bar. For example, d = 16 gives π·4096 / 32 ≈ 402.1 in
        /// cubed length units.
        /// </summary>
        public string Report_Shear_LeverArm_EquationText4
        {
            get
            {
                var DesignMethod = Globals.Default.SelectedDesignMethod.Value;

                if (DesignMethod == (int)CodeDesignMethod.ACI318_11 || DesignMethod == (int)CodeDesignMethod.ACI318_14 || DesignMethod == (int)CodeDesignMethod.ACI318M_19)
                    return "W~{e" + ℓLabel + "} = ( π . d^{3} ) / 32";
                else
                    return "W~{e" + ℓLabel + "} = ( π . d^{3} ) / 32";
            }
        }

        /// <summary>
        /// Lever-arm length is the sum of a_3 and the eccentricity e_1. For example, a_3 = 8 and
        /// e_1 = 20 give 28.
        /// </summary>
        public string Report_Shear_LeverArm_EquationText5
        {
            get
            {
                var DesignMethod = Globals.Default.SelectedDesignMethod.Value;

                if (DesignMethod == (int)CodeDesignMethod.ACI318_11 || DesignMethod == (int)CodeDesignMethod.ACI318_14 || DesignMethod == (int)CodeDesignMethod.ACI318M_19)
                    return ℓLabel + " = a~{3} + e~{1}";
                else
                    return ℓLabel + " = a~{3} + e~{1}";
            }
        }

        /// <summary>
        /// Fixed symbols for the seismic reduction factors on tension (N) and shear (V).
        /// </summary>
        public string Alpha_seismic_N => "α~{N,Seismic}";
        public string Alpha_seismic_V => "α~{V,Seismic}";

        /// <summary>
        /// Applied shear label: CSA uses the factored-load symbol and the other methods use the
        /// ultimate-load symbol.
        /// </summary>
        public string Vfa_Report_Shear_LeverArm
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_14 || Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_19)
                    return vfaLabel;
                else
                    return vuaLabel;
            }
        }

        /// <summary>
        /// CSA reports a fixed 0.85. Other methods read PhiSteel from result.Shear.SteelLever,
        /// which is a separate result from the plain steel check above.
        /// </summary>
        public double PhiS_Shear_LeverArm_Value
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_14 || Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_19)
                    return 0.85;
                else
                    return result.Shear.SteelLever.PhiSteel;
            }
        }
        #endregion

        #region Shear, Concrete Breakout

        /// <summary>
        /// Heading reference for shear concrete breakout. It follows the same method-to-clause
        /// pattern as the steel strength heading, and unknown values fall to ACI 318-14.
        /// </summary>
        public string Report_Shear_ConcreteBreakout_RefText
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_14)
                    return "CSA A23.3-14 D.7.2";
                else if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_19)
                    return "CSA A23.3-19 D.7.2";
                else if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.ACI318_11)
                    return "ACI 318-11 D.6.2";
                else if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.ACI318M_19)
                    return "ACI 318-19 17.7.2";
                else
                    return "ACI 318-14 17.5.2";
            }
        }

        /// <summary>
        /// Single-anchor breakout image, chosen by method family only.
        /// </summary>
        [XmlIgnore]
        public Image Report_Shear_ConcreteBreakout_Equation1
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_14 || Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_19)
                    return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_ConcreteBreakout_Eq1.png");
                else
                    return Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportShearCalcEquation14.png");
            }
        }

        /// <summary>
        /// Single-anchor breakout: the area ratio A_Vc / A_Vc0 times the edge, cracking and
        /// thickness modifiers times the basic strength. CSA names the basic strength V_br and the
        /// others V_b.
        /// </summary>
        public string Report_Shear_ConcreteBreakout_EquationText1
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_14 || Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_19)
                    return "V~{cbr} = ( A~{Vc} / A~{Vc0} ) . ψ~{ed,V} . ψ~{c,V} . ψ~{h,V} . V~{br}";
                else
                    return "V~{cb} = ( A~{Vc} / A~{Vc0} ) . ψ~{ed,V} . ψ~{c,V} . ψ~{h,V} . V~{b}";
            }
        }


        /// <summary>
        /// Group breakout image, chosen by method family only.
        /// </summary>
        [XmlIgnore]
        public Image Report_Shear_ConcreteBreakout_Equation2
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_14 || Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_19)
                    return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_ConcreteBreakout_Eq2.png");
                else
                    return Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportShearCalcEquation15.png");
            }
        }

        /// <summary>
        /// Group breakout text adds the eccentricity modifier ψ_ec,V to the single-anchor product.
        /// </summary>
        public string Report_Shear_ConcreteBreakout_EquationText2
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_14 || Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_19)
                    return "V~{cbg} = ( A~{Vc} / A~{Vc0} ) .  ψ~{ec,V} . ψ~{ed,V} . ψ~{c,V} . ψ~{h,v} . V~{br}";
                else
                    return "V~{cbg} = ( A~{Vc} / A~{Vc0} ) .  ψ~{ec,V} . ψ~{ed,V} . ψ~{c,V} . ψ~{h,v} . V~{b}";
            }
        }


        /// <summary>
        /// Basic breakout image. In CSA imperial units the anchor group decides the file: Ferrule
        /// anchors get Eq7 and all others Eq5. CSA metric always gets Eq3. ACI splits by unit
        /// setting only.
        /// </summary>
        [XmlIgnore]
        public Image Report_Shear_ConcreteBreakout_Equation3
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_14 || Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_19)
                {
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                    {
                        // This Ferrule check matches the D.37 / D.35 choice in
                        // D35_Report_Shear_ConcreteBreakout_RefEq, so the image and its reference
                        // stay paired.
                        if (SelectedAnchor.AnchorGroupId == (int)AnchorGroup.Ferrule)
                            return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_ConcreteBreakout_Eq7_Imperial.png");
                        else
                            return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_ConcreteBreakout_Eq5_Imperial.png");
                    }
                    else
                        return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_ConcreteBreakout_Eq3.png");
                }

                else
                {
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                        return Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportShearCalcEquation16.png");
                    else
                        return Image.FromFile(path + "/Images/PrintImages/CBP/MetricEquations/Metric_Shear_ConcreteBreakout_Equation2.png");
                }
            }
        }

        /// <summary>
        /// Basic breakout strength text. The breakout grows with c_a1^1.5. For example, c_a1 = 100
        /// contributes 100^1.5 = 1000 and c_a1 = 400 contributes 8000, so quadrupling the edge
        /// distance multiplies it by 8.
        /// </summary>
        public string Report_Shear_ConcreteBreakout_EquationText3
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_14 || Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_19)
                {
                    // For CSA, Ferrule anchors print V_b with coefficient 8 (imperial) and all
                    // others print V_br with 7. Both use 0.58 in metric units.
                    if (SelectedAnchor.AnchorGroupId == (int)AnchorGroup.Ferrule)
                    {
                        if (Globals.Default.ToCurrentDesignUnit == 1)
                            return "V~{b} = ( 8 . ( l~{e} / d~{a} )^{0.2} . (d~{a})^{0.5} ) . φ~{c} . λ~{a} . (" + fcLabel + ")^{0.5} . (c~{a1})^{1.5} . R";
                        else
                            return "V~{b} = ( 0.58 . ( l~{e} / d~{a} )^{0.2} . (d~{a})^{0.5} ) . φ~{c} . λ~{a} . (" + fcLabel + ")^{0.5} . (c~{a1})^{1.5} . R";
                    }
                    else
                    {
                        if (Globals.Default.ToCurrentDesignUnit == 1)
                            return "V~{br} = ( 7 . ( l~{e} / d~{a} )^{0.2} . (d~{a})^{0.5} ) . φ~{c} . λ~{a} . (" + fcLabel + ")^{0.5} . (c~{a1})^{1.5} . R";
                        else
                            return "V~{br} = ( 0.58 . ( l~{e} / d~{a} )^{0.2} . (d~{a})^{0.5} ) . φ~{c} . λ~{a} . (" + fcLabel + ")^{0.5} . (c~{a1})^{1.5} . R";
                    }
                }
                else
                {
                    // For ACI, the equation recorded in
                    // result.Shear.Breakout.StrengthBasicEquation picks the text: coefficients
                    // 7/0.6 for Eqn17_5_2_2a and 8/0.66 for Eqn17_7_2_3_1. Anything else gets the
                    // simplified form.
                    if (result.Shear.Breakout.StrengthBasicEquation == ShearConcreteBreakoutStrengthEquation.Eqn17_5_2_2a)
                    {
                        if (Globals.Default.ToCurrentDesignUnit == 1)
                            return "V~{b} = ( 7 . ( l~{e} / d~{a} )^{0.2} . (d~{a})^{0.5} ) . λ~{a} . (" + fcLabel + ")^{0.5} . (c~{a1})^{1.5}";
                        else
                            return "V~{b} = ( 0.6 . ( l~{e} / d~{a} )^{0.2} . (d~{a})^{0.5} ) . λ~{a} . (" + fcLabel + ")^{0.5} . (c~{a1})^{1.5}";
                    }
                    else if (result.Shear.Breakout.StrengthBasicEquation == ShearConcreteBreakoutStrengthEquation.Eqn17_7_2_3_1)
                    {
                        if (Globals.Default.ToCurrentDesignUnit == 1)
                            return "V~{b} = ( 8 . ( l~{e} / d~{a} )^{0.2} . (d~{a})^{0.5} ) . λ~{a} . (" + fcLabel + ")^{0.5} . (c~{a1})^{1.5}";
                        else
                            return "V~{b} = ( 0.66 . ( l~{e} / d~{a} )^{0.2} . (d~{a})^{0.5} ) . λ~{a} . (" + fcLabel + ")^{0.5} . (c~{a1})^{1.5}";
                    }
                    else
                    {
                        // The simplified form drops the embedment and diameter terms and keeps
                        // only the constant, λ_a, √f'c and c_a1^1.5.
                        if (Globals.Default.ToCurrentDesignUnit == 1)
                            return "V~{b} = 9 . λ~{a} . (" + fcLabel + ")^{0.5} . (c~{a1})^{1.5}";
                        else
                            return "V~{b} = 3.75 . λ~{a} . (" + fcLabel + ")^{0.5} . (c~{a1})^{1.5}";
                    }
                }
            }
        }

        /// <summary>
        /// Second basic-strength image. CSA picks by unit setting. For other methods a file is
        /// returned only when the unit setting is 2, and null otherwise, so callers must handle a
        /// null Image.
        /// </summary>
        [XmlIgnore]
        public Image Report_Shear_ConcreteBreakout_Equation4
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_14 || Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_19)
                {
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                        return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_ConcreteBreakout_Eq6_Imperial.png");
                    else
                        return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_ConcreteBreakout_Eq4.png");
                }

                else
                {
                    // Here the metric test is == 2. The other image getters treat any value other
                    // than 1 as metric.
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                        return Image.FromFile(path + "/Images/PrintImages/CBP/MetricEquations/Metric_Shear_ConcreteBreakout_Equation3.png");
                    else
                        return null;
                }
            }
        }

        /// <summary>
        /// Simplified CSA basic strength with coefficient 9 (setting 1) or 3.75 (otherwise),
        /// including φ_c and R. Non-CSA methods get an empty string.
        /// </summary>
        public string Report_Shear_ConcreteBreakout_EquationText4
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_14 || Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_19)
                {
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                        return "V~{b} = 9 . φ~{c} . λ~{a} . (" + fcLabel + ")^{0.5} . (c~{a1})^{1.5} . R";
                    else
                        return "V~{b} = 3.75 . φ~{c} . λ~{a} . (" + fcLabel + ")^{0.5} . (c~{a1})^{1.5} . R";
                }
                else
                    return string.Empty;
            }
        }

        public string D32_Report_Shear_ConcreteBreakout_RefEq
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_14 || Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_19)
                    return "Eqn. D.32";
                else if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.ACI318_11)
                    return "Eqn. D-30";
                else if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.ACI318M_19)
                    return "Eqn. 17.7.2.1a";
                else
                    return "Eqn. 17.5.2.1a";
            }
        }

        /// <summary>
        /// Reference for the group breakout equation, with the same split as D32, ending in b
        /// instead of a.
        /// </summary>
        public string D33_Report_Shear_ConcreteBreakout_RefEq
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_14 || Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_19)
                    return "Eqn. D.33";
                else if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.ACI318_11)
                    return "Eqn. D-31";
                else if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.ACI318M_19)
                    return "Eqn. 17.7.2.1b";
                else
                    return "Eqn. 17.5.2.1b";
            }
        }

        /// <summary>
        /// Reference for the basic breakout strength. It must follow the same choices as the text
        /// and image getters above so the printed equation and its clause agree.
        /// </summary>
        public string D35_Report_Shear_ConcreteBreakout_RefEq
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_14 || Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_19)
                {
                    // CSA imperial with a Ferrule anchor gives D.37. Every other CSA case, metric
                    // included, gives D.35.
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                    {
                        if (SelectedAnchor.AnchorGroupId == (int)AnchorGroup.Ferrule)
                            return "Eqn. D.37";
                        else
                            return "Eqn. D.35";
                    }
                    else
                        return "Eqn. D.35";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.ACI318_11)
                {
                    // For each ACI edition the recorded StrengthBasicEquation selects between the
                    // a-, b- and simplified-form clause numbers. Values other than the two tested
                    // ones fall to the last clause.
                    if (result.Shear.Breakout.StrengthBasicEquation == ShearConcreteBreakoutStrengthEquation.Eqn17_5_2_2a)
                        return "Eqn. D-33";
                    else if (result.Shear.Breakout.StrengthBasicEquation == ShearConcreteBreakoutStrengthEquation.Eqn17_7_2_2_1b)
                        return "Eqn. D-34";
                    else
                        return "Eqn. D-35";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.ACI318M_19)
                {
                    if (result.Shear.Breakout.StrengthBasicEquation == ShearConcreteBreakoutStrengthEquation.Eqn17_5_2_2a)
                        return "Eqn. 17.7.2.2.1a";
                    else if (result.Shear.Breakout.StrengthBasicEquation == ShearConcreteBreakoutStrengthEquation.Eqn17_7_2_2_1b)
                        return "Eqn. 17.7.2.2.1b";
                    else
                        return "Eqn. 17.7.2.2.2";
                }
                else
                {
                    if (result.Shear.Breakout.StrengthBasicEquation == ShearConcreteBreakoutStrengthEquation.Eqn17_5_2_2a)
                        return "Eqn. 17.5.2.2a";
                    else if (result.Shear.Breakout.StrengthBasicEquation == ShearConcreteBreakoutStrengthEquation.Eqn17_7_2_2_1b)
                        return "Eqn. 17.5.2.2b";
                    else
                        return "Eqn. 17.5.2.3";
                }
            }
        }

        /// <summary>
        /// Only the CSA methods produce a reference (D.36). The other branches return an empty
        /// string or null.
        /// </summary>
        public string D36_Report_Shear_ConcreteBreakout_RefEq
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_14 || Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_19)
                    return "Eqn. D.36";
                else if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.ACI318_11)
                    return string.Empty;
                else if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.ACI318M_19)
                    return string.Empty;
                else if (Globals.Default.ToCurrentDesignUnit == 2)
                    return string.Empty;
                else
                    return null;
            }
        }

        public string Vbr_Report_Shear_ConcreteBreakout
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_14
                    || Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_19
                    && result.Shear.Breakout.StrengthBasicEquation == ShearConcreteBreakoutStrengthEquation.Eqn17_5_2_2a)
                    return VbrLabel;
                else
                    return VbLabel;
            }
        }

        /// <summary>
        /// Factored breakout result label: the grouped form when design.Anchor.Grouping is set. CSA
        /// uses the r-suffixed labels and the others the φ-prefixed labels.
        /// </summary>
        public string Vcbr_Report_Shear_ConcreteBreakout
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_14 || Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_19)
                {
                    if (design.Anchor.Grouping)
                        return VcbgrLabel;
                    else
                        return VcbrLabel;
                }
                else
                {
                    if (design.Anchor.Grouping)
                        return φVcbgLabel;
                    else
                        return φVcbLabel;
                }
            }
        }

        /// <summary>
        /// Unfactored breakout label. It depends only on grouping, not on the design method.
        /// </summary>
        public string Vcbg_Report_Shear_ConcreteBreakout
        {
            get
            {
                if (design.Anchor.Grouping)
                    return VcbgLabel;
                else
                    return VcbLabel;
            }
        }

        /// <summary>
        /// Breakout resistance factor. CSA returns a fixed 0.65. CheckIT_ETAG and SIDA return 0, as
        /// does any ACI case whose Breakout result is null, so reading this never dereferences a
        /// missing result.
        /// </summary>
        public double PhiC_Shear_ConcreteBreakout_Value
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_14 || Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_19)
                    return 0.65;
                else if (Globals.Default.SelectedDesignMethod.Value != (int)CodeDesignMethod.CheckIT_ETAG && Globals.Default.SelectedDesignMethod.Value != (int)CodeDesignMethod.SIDA)
                {
                    // The null test guards ACI designs where no breakout result was computed. 0 is
                    // returned in place of a factor.
                    if (result.Shear.Breakout == null)
                        return 0;
                    else
                        return result.Shear.Breakout.PhiBreakout;
                }
                else
                    return 0;
            }
        }



        #endregion

        #region Shear, Pryout Strength

        /// <summary>
        /// Heading reference for shear pryout. It uses the same method-to-clause pattern as the
        /// other shear headings, and values not listed fall to the ACI 318-14 text.
        /// </summary>
        public string Report_Shear_Pryout_RefText
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_14)
                    return "CSA A23.3-14 D.7.3";
                else if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.CSA23_19)
                    return "CSA A23.3-19 D.7.3";
                else if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.ACI318_11)
                    return "ACI 318-11 D.6.3";
                else if (Globals.Default.SelectedDesignMethod.Value == (int)CodeDesignMethod.ACI318M_19)
                    return "ACI 318-19 17.7.3";
                else
                    return "ACI 318-14 17.5.3";
            }
        }
        #endregion
    }
}
