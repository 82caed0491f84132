/*
 * Supplies the equation images, equation texts, clause references, symbol labels and φ factors
 * that a printed report shows for the tension checks (bond strength, sustained load, side-face
 * blowout) and the shear checks (steel, lever arm, concrete breakout). Each property reads the
 * shared Globals.Default.SelectedDesignMethod value on every get. Most split only on whether that
 * value is 4 or 57, the branch the code calls CSA; the clause references pick per method value.
 * Some also branch on the design unit, SelectedState, anchor grouping, seismic actions or the
 * selected anchor's group id. Nothing is cached, so a change to the global settings shows on the
 * next read.
 */
using System.Drawing;
using BusinessObjects;
using System.Xml.Serialization;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.DataObjects;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry
{
    public partial class CMUWallBusinessObjectDTO
    {
        #region Report IMAGE

        /// <summary>
        /// Picks the first bond strength image: method 4 or 57 loads the CSA file, any other value
        /// the ReportCalcEquations one. Image.FromFile opens a new Image on each read and throws if
        /// the file is missing. The file stays locked until that Image is disposed, so the caller
        /// owns the returned object.
        /// </summary>
        [XmlIgnore]
        public Image Report_Tension_BondStrength_Equation1
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Tension_BondStrength_Eq1.png");
                else
                    return Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportAdhesivBondCalcEquation30.png");

            }
        }

        /// <summary>
        /// Text form of the formula in Report_Tension_BondStrength_Equation1, kept in step with it
        /// by the same 4-or-57 test. The CSA form uses N~{ar} and N~{bar}; the other uses N~{a} and
        /// N~{ba}.
        /// </summary>
        public string Report_Tension_BondStrength_EquationText1
        {
            get
            {
                // CSA starts false, so any method other than 4 or 57 falls through to the second
                // text.
                bool CSA = false;

                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    CSA = true;

                if (CSA)
                    return "N~{ar}  = ( A~{Na} / A~{Na0} ) . ψ~{ed,Na} . ψ~{cp,Na} . N~{bar}";
                else
                    return "N~{a}  = ( A~{Na} / A~{Na0} ) . ψ~{ed,Na} . ψ~{cp,Na} . N~{ba}";
            }
        }

        /// <summary>
        /// Second bond strength image, chosen by the same 4-or-57 test as the first. It pairs with
        /// Report_Tension_BondStrength_EquationText2, whose formula adds ψ~{ec,Na} to the first
        /// one.
        /// </summary>
        [XmlIgnore]
        public Image Report_Tension_BondStrength_Equation2
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Tension_BondStrength_Eq2.png");
                else
                    return Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportAdhesivBondCalcEquation31.png");

            }
        }

        public string Report_Tension_BondStrength_EquationText2
        {
            get
            {
                bool CSA = false;

                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    CSA = true;

                if (CSA)
                    return "N~{agr}  = ( A~{Na} / A~{Na0} ) . ψ~{ec,Na} . ψ~{ed,Na} . ψ~{cp,Na} . N~{bar}";
                else
                    return "N~{ag}  = ( A~{Na} / A~{Na0} ) . ψ~{ec,Na} . ψ~{ed,Na} . ψ~{cp,Na} . N~{ba}";
            }
        }

        /// <summary>
        /// The third image depends on both the design method and SelectedState.Value. "2" loads Eq3
        /// or Equation32, and "1" loads Eq4 or Equation33. Any other state leaves image null, so
        /// callers must handle a missing picture.
        /// </summary>
        [XmlIgnore]
        public Image Report_Tension_BondStrength_Equation3
        {
            get
            {
                Image image = null;

                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    if (SelectedState.Value == "2")
                        image = Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Tension_BondStrength_Eq3.png");
                    else if (SelectedState.Value == "1")
                        image = Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Tension_BondStrength_Eq4.png");
                }
                else
                {
                    if (SelectedState.Value == "2")
                        image = Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportAdhesivBondCalcEquation32.png");
                    else if (SelectedState.Value == "1")
                        image = Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportAdhesivBondCalcEquation33.png");
                }

                return image;
            }
        }

        /// <summary>
        /// Text pair of Report_Tension_BondStrength_Equation3, but tested the other way round. "1"
        /// returns the τKcrLabel form, and every other state, "2" included, returns the τKuncrLabel
        /// form. An unmatched state therefore still yields text while the image is null. The CSA
        /// forms add φ~{c} and R to the product.
        /// </summary>
        public string Report_Tension_BondStrength_EquationText3
        {
            get
            {
                bool CSA = false;

                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    CSA = true;

                if (CSA)
                {
                    if (SelectedState.Value == "1")
                        return "N~{bar}  = λ~{a} . φ~{c} . " + τKcrLabel + " . π . d~{a} . h~{ef} . R";
                    else
                        return "N~{bar}  = λ~{a} . φ~{c} . " + τKuncrLabel + " . π . d~{a} . h~{ef} . R";
                }
                else
                {
                    if (SelectedState.Value == "1")
                        return "N~{ba}  = λ~{a} . " + τKcrLabel + " . π . d~{a} . h~{ef}";
                    else
                        return "N~{ba}  = λ~{a} . " + τKuncrLabel + " . π . d~{a} . h~{ef}";
                }
            }
        }

        /// <summary>
        /// Symbol label shown beside the bond strength result: NbarLabel for 4 or 57, NbaLabel
        /// otherwise.
        /// </summary>
        public string Nbar_Report_Tension_BondStrength
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return NbarLabel;
                else
                    return NbaLabel;
            }
        }

        /// <summary>
        /// Two-level choice: the design method picks the pair of labels and design.Anchor.Grouping
        /// picks within it. False gives NarLabel or φNaLabel; true gives NagrLabel or φNagLabel.
        /// design and its Anchor must be non-null before this is read, or the get throws.
        /// </summary>
        public string Nar_Report_Tension_BondStrength
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    if (this.design.Anchor.Grouping == false)
                        return NarLabel;
                    else
                        return NagrLabel;
                }
                else
                {
                    if (this.design.Anchor.Grouping == false)
                        return φNaLabel;
                    else
                        return φNagLabel;
                }
            }
        }

        /// <summary>
        /// φc printed with the bond strength check. Both branches return 0.65, so the value does
        /// not vary with the design method.
        /// </summary>
        public double PhiC_Tension_BondStrength_Value
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return 0.65;
                else
                    return 0.65;
            }
        }


        /// <summary>
        /// Clause reference per method value, tested in the order 4, 57, 1, 40. Every other value,
        /// 2 included, falls to the ACI 318-14 reference.
        /// </summary>
        public string Report_Tension_SustainedLoad_RefText
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4)
                    return "CSA A23.3-14 D.1.3";
                else if (Globals.Default.SelectedDesignMethod.Value == 57)
                    return "CSA A23.3-19 D.1.3";
                else if (Globals.Default.SelectedDesignMethod.Value == 1)
                    return "ACI 318-11 D.4.1.2";
                else if (Globals.Default.SelectedDesignMethod.Value == 40)
                    return "ACI 318-19 17.5.2.2";
                else
                    return "ACI 318-14 17.3.1.2";
            }
        }

        /// <summary>
        /// Equation number for the sustained load check: 4 and 57 share Eqn. D.24, 1 and 40 each
        /// have their own, and any other value gets Eqn. 17.4.5.2.
        /// </summary>
        public string D1E_Report_Tension_SustainedLoad_RefEq
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return "Eqn. D.24";
                else if (Globals.Default.SelectedDesignMethod.Value == 1)
                    return "Eqn. D-1";
                else if (Globals.Default.SelectedDesignMethod.Value == 40)
                    return "Eqn. 17.5.2.2";
                else
                    return "Eqn. 17.4.5.2";
            }
        }

        /// <summary>
        /// Sustained load image, with the same 4-or-57 split as the bond strength images.
        /// </summary>
        [XmlIgnore]
        public Image Report_Tension_SustainedLoad_Equation1
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Tension_SustainLoad_Eq1.png");
                else
                    return Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportAdhesivSustainedCalcEquation34.png");

            }
        }

        /// <summary>
        /// Inequality printed for the sustained load check. With φ = 0.65 and N~{ba} = 20, the left
        /// side is 0.55 × 0.65 × 20 = 7.15, so the check holds while N~{ua,s} is at most 7.15. The
        /// CSA form has no separate φ; its N~{bar} text in
        /// Report_Tension_BondStrength_EquationText3 already carries φ~{c}.
        /// </summary>
        public string Report_Tension_SustainedLoad_EquationText1
        {
            get
            {
                bool CSA = false;

                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    CSA = true;

                if (CSA)
                    return "0.55 . N~{bar} >= N~{fa,s}";
                else
                    return "0.55 . φ . N~{ba} >= N~{ua,s}";

            }
        }

        [XmlIgnore]
        public Image Report_Tension_SustainedLoad_Equation2
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Tension_SustainLoad_Eq2.png");
                else
                    return Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportAdhesivSustainedCalcEquation35.png");

            }
        }


        /// <summary>
        /// Sustained part of the tension, as the report states it: the load times the sustained
        /// percentage. For example, N~{ua} = 10 at %~{sust} = 40 % gives N~{ua,s} = 4, the value
        /// compared in Report_Tension_SustainedLoad_EquationText1.
        /// </summary>
        public string Report_Tension_SustainedLoad_EquationText2
        {
            get
            {
                bool CSA = false;

                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    CSA = true;

                if (CSA)
                    return "N~{fa,s} = N~{fa} . %~{sust}";
                else
                    return "N~{ua,s} = N~{ua} . %~{sust}";

            }
        }


        /// <summary>
        /// Side-face blowout reference. Unlike the sustained load reference, this chain tests 1, 4,
        /// 57 and 2, so 40 and any other unmatched value fall to ACI 318-19 17.6.4.
        /// </summary>
        public string Report_Tension_SideFaceBlowout_RefText
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 1)
                    return "ACI 318-11 D.5.4";
                else if (Globals.Default.SelectedDesignMethod.Value == 4)
                    return "CSA A23.3-14 D.6.4";
                else if (Globals.Default.SelectedDesignMethod.Value == 57)
                    return "CSA A23.3-19 D.6.4";
                else if (Globals.Default.SelectedDesignMethod.Value == 2)
                    return "ACI 318-14 17.4.4";
                else
                    return "ACI 318-19 17.6.4";
            }
        }

        /// <summary>
        /// Four-way image choice: design method first, then Globals.Default.ToCurrentDesignUnit.
        /// Only an exact match with (int)EnumDesignUnits.Imperial selects the imperial file; every
        /// other unit value takes the metric one. For the non-CSA branch, the metric file sits
        /// under MetricEquations.
        /// </summary>
        [XmlIgnore]
        public Image Report_Tension_SideFaceBlowout_Equation1
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)EnumDesignUnits.Imperial)
                        return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Tension_SidefaceBlowout_Eq1_Imperial.png");
                    else
                        return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Tension_SidefaceBlowout_Eq1.png");
                }
                else
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)EnumDesignUnits.Imperial)
                        return Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportCIPBlowoutCalcEquation43.png");
                    else
                        return Image.FromFile(path + "/Images/PrintImages/CBP/MetricEquations/Metric_Tension_SidefaceBlowout_Equation.png");
                }

            }
        }

        /// <summary>
        /// Text form of the single-anchor side-face blowout strength. The leading constant follows
        /// the unit: 160 for imperial, and for metric 13.3 in the CSA branch and 13 otherwise.
        /// λaLabel and fcLabel are spliced in rather than written literally. The CSA forms add
        /// φ~{c} and R.
        /// </summary>
        public string Report_Tension_SideFaceBlowout_EquationText1
        {
            get
            {
                bool CSA = false;

                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    CSA = true;

                if (CSA)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)EnumDesignUnits.Imperial)
                        return "N~{sbr} = ( 160 . c~{a1} . (A~{brg})^{0.5} ) . φ~{c} . " + λaLabel + " . (" + fcLabel + ")^{0.5} . R";
                    else
                        return "N~{sbr} = ( 13.3 . c~{a1} . (A~{brg})^{0.5} ) . φ~{c} . " + λaLabel + " . (" + fcLabel + ")^{0.5} . R";
                }
                else
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)EnumDesignUnits.Imperial)
                        return "N~{sb} = ( 160 . c~{a1} . (A~{brg})^{0.5} ) . " + λaLabel + " . (" + fcLabel + ")^{0.5}";
                    else
                        return "N~{sb} = ( 13 . c~{a1} . (A~{brg})^{0.5} ) . " + λaLabel + " . (" + fcLabel + ")^{0.5}";
                }


            }
        }

        /// <summary>
        /// Second blowout image, with the same method and unit branching as the first. It pairs
        /// with the formula carrying the c~{a2} / c~{a1} factor in
        /// Report_Tension_SideFaceBlowout_EquationText2.
        /// </summary>
        [XmlIgnore]
        public Image Report_Tension_SideFaceBlowout_Equation2
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)EnumDesignUnits.Imperial)
                        return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Tension_SidefaceBlowout_Eq2_Imperial.png");
                    else
                        return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Tension_SidefaceBlowout_Eq2.png");
                }
                else
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)EnumDesignUnits.Imperial)
                        return Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportCIPBlowoutCalcEquation44.png");
                    else
                        return Image.FromFile(path + "/Images/PrintImages/CBP/MetricEquations/Metric_Tension_SidefaceBlowout_Equation2.png");
                }

            }
        }

        /// <summary>
        /// Same product as Report_Tension_SideFaceBlowout_EquationText1, times ( 1 + c~{a2} /
        /// c~{a1} ) / 4. With c~{a2} = c~{a1} the factor is (1 + 1) / 4 = 0.5. With c~{a2} = 3 .
        /// c~{a1} it is (1 + 3) / 4 = 1, leaving the first formula's value unchanged.
        /// </summary>
        public string Report_Tension_SideFaceBlowout_EquationText2
        {
            get
            {
                bool CSA = false;

                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    CSA = true;

                if (CSA)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)EnumDesignUnits.Imperial)
                        return "N~{sbr} = ( 160 . c~{a1} . (A~{brg})^{0.5} ) . φ~{c} . " + λaLabel + " . (" + fcLabel + ")^{0.5} . R . ( 1 + ( c~{a2} / c~{a1} ) ) / 4";
                    else
                        return "N~{sbr} = ( 13.3 . c~{a1} . (A~{brg})^{0.5} ) . φ~{c} . " + λaLabel + " . (" + fcLabel + ")^{0.5} . R . ( 1 + ( c~{a2} / c~{a1} ) ) / 4";
                }
                else
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)EnumDesignUnits.Imperial)
                        return "N~{sb} = ( 160 . c~{a1} . (A~{brg})^{0.5} ) . " + λaLabel + " . (" + fcLabel + ")^{0.5} . ( 1 + ( c~{a2} / c~{a1} ) ) / 4";
                    else
                        return "N~{sb} = ( 13 . c~{a1} . (A~{brg})^{0.5} ) . " + λaLabel + " . (" + fcLabel + ")^{0.5} . ( 1 + ( c~{a2} / c~{a1} ) ) / 4";

                }


            }
        }

        /// <summary>
        /// Group blowout image, split on the design method only; no imperial or metric variant is
        /// chosen here.
        /// </summary>
        [XmlIgnore]
        public Image Report_Tension_SideFaceBlowout_Equation3
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Tension_SidefaceBlowout_Eq3.png");
                else
                    return Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportCIPBlowoutCalcEquation45.png");
            }
        }

        /// <summary>
        /// The group text scales the single-anchor symbol by ( 1 + s / (6 . c~{a1}) ). For s = 3 .
        /// c~{a1} the factor is 1 + 3/6 = 1.5; for s = 6 . c~{a1} it is 2.
        /// </summary>
        public string Report_Tension_SideFaceBlowout_EquationText3
        {
            get
            {
                bool CSA = false;

                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    CSA = true;

                if (CSA)
                    return "N~{sbgr} = ( 1 + ( s / (6 . c~{a1}) ) ). N~{sbr}";
                else
                    return "N~{sbg} = ( 1 + ( s / (6 . c~{a1}) ) ). N~{sb}";

            }
        }

        public string D18_Report_Tension_SideFaceBlowout_RefEq
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return "Eqn. D.18";
                else if (Globals.Default.SelectedDesignMethod.Value == 1)
                    return "Eqn. D.16";
                else
                    return "Eqn. 17.4.4.1";

            }
        }

        /// <summary>
        /// Companion to D18_Report_Tension_SideFaceBlowout_RefEq for the second equation, with the
        /// same three-way split on 4 or 57, on 1, and on the rest.
        /// </summary>
        public string D19_Report_Tension_SideFaceBlowout_RefEq
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return "Eqn. D.19";
                else if (Globals.Default.SelectedDesignMethod.Value == 1)
                    return "Eqn. D.17";
                else
                    return "Eqn. 17.4.4.2";

            }
        }



        /// <summary>
        /// Label for the side-face blowout result, chosen like Nar_Report_Tension_BondStrength: the
        /// method picks the pair and design.Anchor.Grouping picks the member. False gives NsbrLabel
        /// or φNsbLabel; true gives NsbgrLabel or φNsbgLabel.
        /// </summary>
        public string Nsbr_Report_Tension_SideFaceBlowout
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    if (this.design.Anchor.Grouping == false)
                        return NsbrLabel;
                    else
                        return NsbgrLabel;
                }
                else
                {
                    if (this.design.Anchor.Grouping == false)
                        return φNsbLabel;
                    else
                        return φNsbgLabel;
                }
            }
        }

        /// <summary>
        /// φc for side-face blowout: 0.65 from both branches, the same as
        /// PhiC_Tension_BondStrength_Value.
        /// </summary>
        public double PhiC_Tension_SideFaceBlowout_Value
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return 0.65;
                else
                    return 0.65;
            }
        }

        /// <summary>
        /// Steel shear reference, with the same 4, 57, 1, 40 order and ACI 318-14 fallback as
        /// Report_Tension_SustainedLoad_RefText.
        /// </summary>
        public string Report_Shear_SteelStrength_RefText
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4)
                    return "CSA A23.3-14 D.7.1";
                else if (Globals.Default.SelectedDesignMethod.Value == 57)
                    return "CSA A23.3-19 D.7.1";
                else if (Globals.Default.SelectedDesignMethod.Value == 1)
                    return "ACI 318-11 D.6.1";
                else if (Globals.Default.SelectedDesignMethod.Value == 40)
                    return "ACI 318-19 17.7.1";
                else
                    return "ACI 318-14 17.5.1";
            }
        }

        /// <summary>
        /// Label for steel shear strength. The seismic label is used only when
        /// design.Actions.IsSeismic is true and SeismicConditionV is not "None". The == compare on
        /// strings is ordinal and case-sensitive.
        /// </summary>
        public string Vsar_Report_Shear_SteelStrength
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    if (this.design.Actions.IsSeismic && this.design.Actions.SeismicConditionV != "None")
                        return VsareqLabel;
                    else
                        return VsarLabel;
                }
                else
                {
                    if (this.design.Actions.IsSeismic && this.design.Actions.SeismicConditionV != "None")
                        return φvsaeqLabel;
                    else
                        return φvsaLabel;
                }
            }
        }



        /// <summary>
        /// φ for steel in shear: 0.85 for 4 or 57 and 0.65 for every other method value. This
        /// differs from the tension φc properties, which give 0.65 in both branches.
        /// </summary>
        public double PhiS_Shear_SteelStrength_Value
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return 0.85;
                else
                    return 0.65;
            }
        }


        /// <summary>
        /// Fixed reference text for every design method. Report_Shear_LeverArm_EquationText3 to 5
        /// likewise return one text regardless of the method.
        /// </summary>
        public string Report_Shear_LeverArm_RefText
        {
            get
            {
                return "(bending per EN 1992-4:2018)";
            }
        }

        /// <summary>
        /// Lever arm image, with the same 4-or-57 split; it pairs with
        /// Report_Shear_LeverArm_EquationText1.
        /// </summary>
        [XmlIgnore]
        public Image Report_Shear_LeverArm_Equation1
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_SteelLeverArm_Eq1.png");
                else
                    return Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportShearCalcEquation8.png");

            }
        }

        /// <summary>
        /// Steel shear from bending, ( α~{m} . M~{s} ) / ℓ. Only the left-hand label changes with
        /// the method: VsarLabel for 4 or 57, VsaLabel otherwise. For example, α~{m} = 2, M~{s} =
        /// 50 and ℓ = 25 give 4.
        /// </summary>
        public string Report_Shear_LeverArm_EquationText1
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return VsarLabel + " = ( α~{m} . M~{s} ) / " + ℓLabel;
                else
                    return VsaLabel + " = ( α~{m} . M~{s} ) / " + ℓLabel;
            }
        }

        [XmlIgnore]
        public Image Report_Shear_LeverArm_Equation2
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_SteelLeverArm_Eq2.png");
                else
                    return Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportShearCalcEquation9.png");

            }
        }


        /// <summary>
        /// The bending moment is reduced by the tension ratio. With N~{ua} at half of φN~{sa},
        /// M~{s} = 0.5 . M^{0}~{s}; at N~{ua} = 0 it stays M^{0}~{s}. Method 4 or 57 swaps in
        /// N~{fa} and φN~{sar}.
        /// </summary>
        public string Report_Shear_LeverArm_EquationText2
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return "M~{s} = M^{0}~{s} . ( 1 - ( N~{fa} / φN~{sar} ) )";
                else
                    return "M~{s} = M^{0}~{s} . ( 1 - ( N~{ua} / φN~{sa} ) )";
            }
        }

        /// <summary>
        /// Edge labels for the report. Each getter passes the matching LocalizedText member through
        /// unchanged on every read, so the wording is set in LocalizedText, not here.
        /// </summary>
        public string EdgeCxminusReportLabel
        {
            get
            {
                return LocalizedText.EdgeCxMinus;
            }
        }


        public string EdgeCyminusReportLabel
        {
            get
            {
                return LocalizedText.EdgeCyMinus;
            }
        }

        public string EdgeCxplusReportLabel
        {
            get
            {
                return LocalizedText.EdgeCxPlus;
            }
        }


        public string EdgeCyplusReportLabel
        {
            get
            {
                return LocalizedText.EdgeCyPlus;
            }
        }

        /// <summary>
        /// Same pass-through pattern for the C labels without the Edge prefix, also read from
        /// LocalizedText on each get.
        /// </summary>
        public string CxminusReportLabel
        {
            get
            {
                return LocalizedText.CxMinus;
            }
        }

        public string CyminusReportLabel
        {
            get
            {
                return LocalizedText.CyMinus;
            }
        }

        public string CxplusReportLabel
        {
            get
            {
                return LocalizedText.CxPlus;
            }
        }

        public string CyplusReportLabel
        {
            get
            {
                return LocalizedText.CyPlus;
            }
        }


        public string Report_hslabLabel
        {
            get
            {
                return "h~{slab}";
            }
        }

        /// <summary>
        /// Each branch returns the same string, so the text does not depend on the design method.
        /// ℓLabel is spliced into the W~{e} subscript. For example, W = 0.785 and f~{u,min} = 100
        /// give M^{0}~{s} = 1.2 × 0.785 × 100 = 94.2.
        /// </summary>
        public string Report_Shear_LeverArm_EquationText3
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 1)
                    return "M^{0}~{s} = 1.2 . W~{e" + ℓLabel + "} . f~{u,min}";
                else if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return "M^{0}~{s} = 1.2 . W~{e" + ℓLabel + "} . f~{u,min}";

                return "M^{0}~{s} = 1.2 . W~{e" + ℓLabel + "} . f~{u,min}";
            }
        }

        /// <summary>
        /// Also method-independent. For d = 2 the formula gives π × 8 / 32 ≈ 0.785, and doubling d
        /// multiplies the result by 8.
        /// </summary>
        public string Report_Shear_LeverArm_EquationText4
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 1)
                    return "W~{e" + ℓLabel + "} = ( π . d^{3} ) / 32";
                else if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return "W~{e" + ℓLabel + "} = ( π . d^{3} ) / 32";

                return "W~{e" + ℓLabel + "} = ( π . d^{3} ) / 32";
            }
        }

        /// <summary>
        /// Length as the sum a~{3} + e~{1}, the same text in every branch. It is the ℓ that divides
        /// in Report_Shear_LeverArm_EquationText1.
        /// </summary>
        public string Report_Shear_LeverArm_EquationText5
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 1)
                    return ℓLabel + " = a~{3} + e~{1}";
                else if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return ℓLabel + " = a~{3} + e~{1}";

                return ℓLabel + " = a~{3} + e~{1}";
            }
        }

        /// <summary>
        /// Fixed symbol texts for the seismic factors on tension and shear, with no branching.
        /// </summary>
        public string Alpha_seismic_N
        {
            get
            {
                return "α~{N,Seismic}";
            }
        }
        public string Alpha_seismic_V
        {
            get
            {
                return "α~{V,Seismic}";
            }
        }

        /// <summary>
        /// Shear label next to the lever arm check: vfaLabel for 4 or 57, vuaLabel otherwise. This
        /// matches the N~{fa} / N~{ua} swap in Report_Shear_LeverArm_EquationText2.
        /// </summary>
        public string Vfa_Report_Shear_LeverArm
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return vfaLabel;
                else
                    return vuaLabel;
            }
        }


        /// <summary>
        /// Same 0.85 / 0.65 split as PhiS_Shear_SteelStrength_Value. The two are separate
        /// properties, so changing one does not carry over to the other.
        /// </summary>
        public double PhiS_Shear_LeverArm_Value
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return 0.85;
                else
                    return 0.65;
            }
        }



        /// <summary>
        /// Concrete breakout shear reference, again the 4, 57, 1, 40 chain with ACI 318-14 for
        /// other values.
        /// </summary>
        public string Report_Shear_ConcreteBreakout_RefText
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4)
                    return "CSA A23.3-14 D.7.2";
                else if (Globals.Default.SelectedDesignMethod.Value == 57)
                    return "CSA A23.3-19 D.7.2";
                else if (Globals.Default.SelectedDesignMethod.Value == 1)
                    return "ACI 318-11 D.6.2";
                else if (Globals.Default.SelectedDesignMethod.Value == 40)
                    return "ACI 318-19 17.7.2";
                else
                    return "ACI 318-14 17.5.2";
            }
        }

        /// <summary>
        /// First concrete breakout image, with the same 4-or-57 split; it pairs with
        /// Report_Shear_ConcreteBreakout_EquationText1.
        /// </summary>
        [XmlIgnore]
        public Image Report_Shear_ConcreteBreakout_Equation1
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_ConcreteBreakout_Eq1.png");
                else
                    return Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportShearCalcEquation14.png");

            }
        }

        /// <summary>
        /// Single-anchor breakout text: area ratio times the ψ factors times V~{br} for CSA or
        /// V~{b} otherwise. For example, A~{Vc} / A~{Vc0} = 0.75 with every ψ at 1 and a last
        /// factor of 40 gives 30.
        /// </summary>
        public string Report_Shear_ConcreteBreakout_EquationText1
        {
            get
            {
                bool CSA = false;

                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    CSA = true;

                if (CSA)
                    return "V~{cbr} = ( A~{Vc} / A~{Vc0} ) . ψ~{ed,V} . ψ~{c,V} . ψ~{h,V} . V~{br}";
                else
                    return "V~{cb} = ( A~{Vc} / A~{Vc0} ) . ψ~{ed,V} . ψ~{c,V} . ψ~{h,V} . V~{b}";
            }
        }

        [XmlIgnore]
        public Image Report_Shear_ConcreteBreakout_Equation2
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_ConcreteBreakout_Eq2.png");
                else
                    return Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportShearCalcEquation15.png");
            }
        }

        /// <summary>
        /// The group text adds ψ~{ec,V}. Both branches start with V~{cbg}; only the last symbol
        /// differs, V~{br} or V~{b}.
        /// </summary>
        public string Report_Shear_ConcreteBreakout_EquationText2
        {
            get
            {
                bool CSA = false;

                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    CSA = true;

                if (CSA)
                    return "V~{cbg} = ( A~{Vc} / A~{Vc0} ) .  ψ~{ec,V} . ψ~{ed,V} . ψ~{c,V} . ψ~{h,v} . V~{br}";
                else
                    return "V~{cbg} = ( A~{Vc} / A~{Vc0} ) .  ψ~{ec,V} . ψ~{ed,V} . ψ~{c,V} . ψ~{h,v} . V~{b}";
            }
        }

        /// <summary>
        /// For 4 or 57 in imperial units, SelectedAnchor.AnchorGroupId == 3 picks the Eq7 image and
        /// any other id picks Eq5. CSA in metric loads Eq3 without looking at the anchor, so
        /// SelectedAnchor is read only on the CSA imperial path. The other methods split on units
        /// alone.
        /// </summary>
        [XmlIgnore]
        public Image Report_Shear_ConcreteBreakout_Equation3
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)EnumDesignUnits.Imperial)
                    {
                        if (this.SelectedAnchor.AnchorGroupId == 3)
                            return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_ConcreteBreakout_Eq7_Imperial.png");
                        else
                            return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_ConcreteBreakout_Eq5_Imperial.png");
                    }
                    else
                        return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_ConcreteBreakout_Eq3.png");
                }
                else
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)EnumDesignUnits.Imperial)
                        return Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportShearCalcEquation16.png");
                    else
                        return Image.FromFile(path + "/Images/PrintImages/CBP/MetricEquations/Metric_Shear_ConcreteBreakout_Equation2.png");
                }
            }
        }

        #endregion

    }
}
