/*
 * Supplies the tension section of the printed report for a slab design: equation texts in the
 * ~{}/^{} markup, equation images, clause and equation references, symbol labels and resistance
 * factors. These cover concrete breakout, pull-out (including the cast-in forms), adhesive bond,
 * sustained load and side-face blowout. Every getter reads Globals.Default.SelectedDesignMethod,
 * and where units matter Globals.Default.ToCurrentDesignUnit, at the moment it is called, so the
 * output follows the current global method and unit set rather than anything stored on the object.
 * Text getters join label properties defined elsewhere in the class with fixed markup, image
 * getters load a PNG from below path, and the factor getters read result from the last
 * calculation. The Image properties are XmlIgnore, so XmlSerializer never calls them when the
 * object is written.
 */
using DALRONO.TORMEREX.Shared;
using System.Drawing;
using System.Xml.Serialization;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP
{
    public partial class RectangularSlabBusinessObject
    {
        #region Metric Report Tension Calculation

        #region Equation 3

        /// <summary>
        /// The labels use a markup where "~{x}" is a subscript and "^{x}" is a superscript, and " .
        /// " separates the multiplied factors.
        /// </summary>
        public string Report_Tension_ConcreteBreakout_EquationText1
        {
            // This is the single-anchor breakout text. It differs from EquationText2 in its left
            // side and in lacking the ΨecNLabel factor. The CSA branch writes A~{Nc} and A~{Nc0}
            // as literal markup, while the ACI branch takes them from AncLabel and Anc0Label. The
            // last term is NbrLabel for CSA or NbLabel for ACI, the same choice
            // Nbr_Report_Tension_ConcreteBreakout makes.
            get
            {
                string _value = "";
                // Design methods 4 and 57 are the CSA editions, as the reference texts below show.
                // Every property in this file tests for this pair to pick the CSA factored form
                // (the "r" subscripts, φ~{c} and R) over the ACI form. A new CSA method value
                // would have to be added to every one of these checks.
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    _value = "N~{cbr} = ( A~{Nc} / A~{Nc0} ) . " + ΨedNLabel  + " . " + ΨcNLabel + " . " + ΨcpNLabel  + " . " + NbrLabel;
                else
                    _value = NcbLabel + " = ( " + AncLabel + " / " + Anc0Label + " ) . " + ΨedNLabel +
                    " . " + ΨcNLabel + " . " + ΨcpNLabel + " . " + NbLabel;

                return _value;
            }
        }

        /// <summary>
        /// The CSA file is Eq2 in the CSA folder and the ACI file is ReportTensionCalcEquation4, so
        /// the file numbers do not line up across the two sets. Equation3 pairs Eq3 with
        /// ReportTensionCalcEquation5 in the same way. Each path is built by appending a
        /// forward-slash relative path to path.
        /// </summary>
        [XmlIgnore]
        public Image Report_Tension_ConcreteBreakout_Equation2
        {
            get
            {
                // Image.FromFile throws when the file is missing. It also holds the file open
                // until the returned Image is disposed, so each get loads a new copy the caller
                // has to dispose.
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return Image.FromFile(path + @"/Images/PrintImages/CBP/CSA/CSA_Tension_ConcreteBreakout_Eq2.png");
                else
                    return Image.FromFile(path + @"/Images/PrintImages/CBP/ReportCalcEquations/ReportTensionCalcEquation4.png");
            }
        }

        /// <summary>
        /// This is the group breakout text: the factors of EquationText1 with ΨecNLabel placed
        /// before ΨedNLabel. Both branches use AncLabel and Anc0Label here. The left side is
        /// literal markup, N~{cbgr} or N~{cbg}, not the NcbgrLabel or NcbgLabel that
        /// Ncbr_Report_Tension_ConcreteBreakout returns for a grouped anchor.
        /// </summary>
        public string Report_Tension_ConcreteBreakout_EquationText2
        {
            get
            {
                string _value = "";
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    _value = "N~{cbgr} = ( " + AncLabel + " / " + Anc0Label + " ) . " + ΨecNLabel + " . " + ΨedNLabel + " . "
                       + ΨcNLabel  + " . " + ΨcpNLabel  + " . " + NbrLabel;
                else
                    _value = "N~{cbg} = ( " + AncLabel + " / " + Anc0Label + " ) . " + ΨecNLabel + " . " + ΨedNLabel
                    + " . " + ΨcNLabel + " . " + ΨcpNLabel + " . " + NbLabel;

                return _value;
            }
        }

        /// <summary>
        /// This is the image for the group text above. Like Equation2, it varies by method only,
        /// not by unit set.
        /// </summary>
        [XmlIgnore]
        public Image Report_Tension_ConcreteBreakout_Equation3
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return Image.FromFile(path + @"/Images/PrintImages/CBP/CSA/CSA_Tension_ConcreteBreakout_Eq3.png");
                else
                    return Image.FromFile(path + @"/Images/PrintImages/CBP/ReportCalcEquations/ReportTensionCalcEquation5.png");
            }
        }

        /// <summary>
        /// This is the basic breakout strength with h~{ef} raised to 1.5.
        /// TensionConcreteBreakoutEquation3 and TensionConcreteBreakoutEquation4 decide whether the
        /// report shows this text or the 5/3-power EquationText4.
        /// </summary>
        public string Report_Tension_ConcreteBreakout_EquationText3
        {
            get
            {
                string _value = "";
                // The CSA form multiplies by φ~{c} and R, while the ACI form leaves them out
                // because there the φ factor is shown apart, through
                // Phic_Report_Tension_ConcreteBreakout.
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    _value = NbrLabel + " = " + kcLabel + " . φ~{c} . " +
                        λaLabel + " .  ( " + fcLabel + " )^{0.5} . h~{ef}^{1.5} . R";
                else
                    _value = NbLabel + " = " + kcLabel + " . " +
                        λaLabel + " .  ( " + fcLabel + " )^{0.5} . h~{ef}^{1.5}";

                return _value;
            }
        }

        #region Equation 4
        /// <summary>
        /// Unlike Equations 2 and 3, this image also depends on the unit set. ToCurrentDesignUnit 1
        /// picks the imperial file, and every other unit value, not only 2, falls through to the
        /// metric one.
        /// </summary>
        [XmlIgnore]
        public Image Report_Tension_ConcreteBreakout_Equation4
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                        return Image.FromFile(path + @"/Images/PrintImages/CBP/CSA/CSA_Tension_ConcreteBreakout_Eq4_Imperial.png");
                    else
                        return Image.FromFile(path + @"/Images/PrintImages/CBP/CSA/CSA_Tension_ConcreteBreakout_Eq4.png");
                }
                else
                {
                    // The non-CSA Equation 4 images come from the shear folders, even though the
                    // text in Report_Tension_ConcreteBreakout_EquationText4 gives the tension
                    // breakout formula.
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                        return Image.FromFile(path + @"/Images/PrintImages/CBP/ReportCalcEquations/ReportShearCalcEquation23.png");
                    else
                        return Image.FromFile(path + @"/Images/PrintImages/CBP/MetricEquations/Metric_Shear_Pryout_Equation.png");
                }
            }
        }

        public string Report_Tension_ConcreteBreakout_EquationText4
        {
            get
            {
                string _value = "";

                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    // Design unit 1 is the imperial unit set, as the 2,500 psi and 11 to 25 values
                    // in this file show. The coefficient is 16 in imperial and 3.9 in metric. The
                    // exponent is 5/3 in both, against 1.5 in Equation 3.
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                        _value = NbLabel + " = 16 . φ~{c} . " + λaLabel + 
                            " .  ( " + fcLabel + " )^{0.5} . h~{ef}^{5/3} . R";
                    else
                        _value = NbrLabel + " = 3.9 . φ~{c} . " + λaLabel +
                            " .  ( " + fcLabel + " )^{0.5} . h~{ef}^{5/3} . R";
                }
                else
                {
                    // As in the CSA branch, any unit value other than 1 takes the metric
                    // coefficient. The ACI text leaves out φ~{c} and R.
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                        _value = NbLabel + " = 16 . " + λaLabel +
                            " .  ( " + fcLabel + " )^{0.5} . h~{ef}^{5/3}";
                    else
                        _value = NbLabel + " = 3.9 . " + λaLabel +
                            " .  ( " + fcLabel + " )^{0.5} . h~{ef}^{5/3}";
                }

                return _value;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// SelectedAnchor, design.Anchor and its Attributes are dereferenced without null checks,
        /// so this flag can only be read once an anchor is selected and a design is set. Anchor
        /// groups other than 1, 2 and 3 fall through to the final else and get false.
        /// </summary>
        public bool TensionConcreteBreakoutEquation3
        {
            get
            {
                // Returns true when the basic breakout equation (Equation 3) applies. Anchor
                // groups 1 and 2 always use it. Group 3 uses it when the nominal embedment exceeds
                // the effective maximum, or when it falls outside the band handled by
                // TensionConcreteBreakoutEquation4.
                if ((SelectedAnchor.AnchorGroupId == 1) || (SelectedAnchor.AnchorGroupId == 2) || ((SelectedAnchor.AnchorGroupId == 3) && (design.Anchor.Attributes.EmbedmentNominal > design.Anchor.Attributes.EmbedmentEffectiveMax)))
                {
                    return true;
                }
                else if (SelectedAnchor.AnchorGroupId == 3)
                {
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                    {
                        // Trace in imperial for group 3 with EmbedmentEffectiveMax 14: a nominal
                        // of 12 fails the first test (12 is not above 14) and lies within 11 to
                        // 25, so this returns false and the 5/3-power text is used. A nominal of 8
                        // lies outside the band and returns true. This band test is reached only
                        // when the nominal embedment does not exceed EmbedmentEffectiveMax.
                        if (design.Anchor.Attributes.EmbedmentNominal >= 11 && design.Anchor.Attributes.EmbedmentNominal <= 25)
                            return false;
                        else
                            return true; ;
                    }
                    else if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        // The metric band is 279.4 to 635 (5 × 127.00). This is the imperial band
                        // of 11 to 25 scaled by 25.4, since 11 × 25.4 = 279.4 and 25 × 25.4 = 635.
                        // Both ends are inclusive, so it must stay the exact complement of the
                        // matching test in TensionConcreteBreakoutEquation4.
                        if (design.Anchor.Attributes.EmbedmentNominal >= 279.4 && design.Anchor.Attributes.EmbedmentNominal <= 5 * 127.00)
                            return false;
                        else
                            return true;
                    }
                    // A group 3 anchor with a design unit other than 1 or 2 gets false here.
                    // TensionConcreteBreakoutEquation4 also gives false in that case, so neither
                    // breakout equation is selected.
                    return false;
                }
                else
                    return false;

            }
        }

        /// <summary>
        /// Returns true when the 5/3-power breakout equation (Equation 4) applies. This happens
        /// only for anchor group 3 with a nominal embedment inside the inclusive band: 11 to 25 in
        /// imperial, or 279.4 to 635 in metric. Changing the band here without changing
        /// TensionConcreteBreakoutEquation3 would make both flags true, or both false.
        /// </summary>
        public bool TensionConcreteBreakoutEquation4
        {
            get
            {
                bool _value = false;

                if (SelectedAnchor.AnchorGroupId == 3)
                {
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                    {
                        if (design.Anchor.Attributes.EmbedmentNominal >= 11 && design.Anchor.Attributes.EmbedmentNominal <= 25)
                            _value = true;
                        else
                            _value = false;
                    }
                    else if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        // Metric trace: a nominal of 300 lies within 279.4 to 635 and gives true,
                        // while 250 or 700 gives false. The upper bound is written as 5 * 127.00,
                        // which evaluates to 635.
                        if (design.Anchor.Attributes.EmbedmentNominal >= 279.4 && design.Anchor.Attributes.EmbedmentNominal <= 5 * 127.00)
                            _value = true;
                        else
                            _value = false;
                    }
                }
                else
                    _value = false;

                return _value;
            }
        }

        #region Pull Out Strength

        #region Equation 8
        [XmlIgnore]
        public Image Report_Tension_PullOutStrength_Equation
        {
            get
            {
                // The pull-out image depends only on units, not on the design method.
                if (Globals.Default.ToCurrentDesignUnit == 1)
                    return Image.FromFile(path + @"/Images/PrintImages/CBP/ReportCalcEquations/ReportTensionDeckPulloutCalcEquation8.png");
                else
                    return Image.FromFile(path + @"/Images/PrintImages/CBP/MetricEquations/Metric_Tension_Pullout_Equation2.png");
            }
        }
        #endregion

        /// <summary>
        /// This is the symbol for the basic breakout strength in the report body. It makes the same
        /// CSA/ACI choice as the last term of EquationText1 and EquationText2.
        /// </summary>
        public string Nbr_Report_Tension_ConcreteBreakout
        {
            get
            {
                string _value = "";

                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    _value = NbrLabel;
                else
                    _value = NbLabel;

                return _value;
            }
        }

        /// <summary>
        /// CSA returns the ΦcLabel property and ACI returns the literal φ character. The number
        /// printed beside it comes from PhiC_Tension_ConcreteBreakout_Value, which makes the same
        /// method test.
        /// </summary>
        public string Phic_Report_Tension_ConcreteBreakout
        {
            get
            {
                string _value = "";

                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    _value = ΦcLabel;
                else
                    _value = "φ";

                return _value;
            }
        }

        /// <summary>
        /// The CSA branch returns RseisLabel rather than a φ symbol, and ACI returns φseisLabel.
        /// </summary>
        public string PhiSeis_Report_Tension_ConcreteBreakout
        {
            get
            {
                string _value = "";

                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    _value = RseisLabel;
                else
                    _value = φseisLabel;

                return _value;
            }
        }

        /// <summary>
        /// Four outcomes come from the method and design.Anchor.Grouping. ACI with Grouping false
        /// gives φNcbLabel, the only one whose name carries φ. ACI grouped gives NcbgLabel, and CSA
        /// gives NcbgrLabel or NcbrLabel. design and design.Anchor must be set before this is read.
        /// </summary>
        public string Ncbr_Report_Tension_ConcreteBreakout
        {
            get
            {
                string _value = "";

                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    if (design.Anchor.Grouping)
                        _value = NcbgrLabel;
                    else
                        _value = NcbrLabel;
                }
                else
                {
                    if (design.Anchor.Grouping)
                        _value = NcbgLabel;
                    else
                        _value = φNcbLabel;
                }

                return _value;
            }
        }

        /// <summary>
        /// For CSA methods the concrete resistance factor is fixed at 0.65. For ACI it is read from
        /// the computed breakout result.
        /// </summary>
        public double PhiC_Tension_ConcreteBreakout_Value
        {
            get
            {
                // Only the ACI branch reads result, so result.Tension.Breakout must hold a
                // calculated breakout before an ACI report asks for this. Under CSA the getter
                // returns 0.65 even when result is null.
                double _value = 0;

                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    _value = 0.65;
                else
                    _value = result.Tension.Breakout.PhiConcrete;

                return _value;
            }
        }
        #endregion

        /// <summary>
        /// Each code edition has its own clause numbering: CSA 14 and 19 share D.6.3, and ACI
        /// 318-11 uses D.5.3, 318-19 uses 17.6.3, and 318-14 uses 17.4.3. Any method value not
        /// listed here falls through to the ACI 318-14 text.
        /// </summary>
        public string Report_Tension_Pullout_RefText
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4)
                    return "CSA A23.3-14 D.6.3";
                else if (Globals.Default.SelectedDesignMethod.Value == 57)
                    return "CSA A23.3-19 D.6.3";
                else if (Globals.Default.SelectedDesignMethod.Value == 1)
                    return "ACI 318-11 D.5.3";
                else if (Globals.Default.SelectedDesignMethod.Value == 40)
                    return "ACI 318-19 17.6.3";
                else
                    return "ACI 318-14 17.4.3";
            }
        }

        #region Equation 1
        [XmlIgnore]
        public Image Report_Tension_Pullout_Equation1
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    // The CSA imperial image is named Eq4_Imperial, while the metric one is named
                    // Eq1.
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                        return Image.FromFile(path + @"/Images/PrintImages/CBP/CSA/CSA_Tension_Pullout_Eq4_Imperial.png");
                    else
                        return Image.FromFile(path + @"/Images/PrintImages/CBP/CSA/CSA_Tension_Pullout_Eq1.png");
                }
                else
                {
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                        return Image.FromFile(path + @"/Images/PrintImages/CBP/ReportCalcEquations/ReportTensionCalcEquation7.png");
                    else
                        return Image.FromFile(path + @"/Images/PrintImages/CBP/MetricEquations/Metric_Tension_Pullout_Equation.png");
                }
            }
        }

        public string Report_Tension_Pullout_EquationText1
        {
            get
            {
                string _value = "";

                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    // The f'c normalizer has to match the unit set. It is 2,500 in imperial and
                    // 17.24 in metric (2,500 psi ≈ 17.24 MPa), so that the ratio raised to n comes
                    // out dimensionless.
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                        _value = NcprLabel + " = " + ΨcPLabel + " . φ~{c} . N~{pr} . R . ( " + fcLabel + " / 2,500 )^{n}";
                    else
                        _value = NcprLabel + " = " + ΨcPLabel + " . φ~{c} . N~{pr} . R . ( " + fcLabel + " / 17.24 )^{n}";
                }
                else
                {
                    // The ACI form names the result through NpnLabel, using N~{p} with no φ~{c} or
                    // R. The CSA form uses NcprLabel and N~{pr}. The choice of normalizer by unit
                    // is the same in both.
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                        _value = NpnLabel + " = " + ΨcPLabel + " . N~{p} . ( " + fcLabel + " / 2500 )^{n}";
                    else
                        _value = NpnLabel + " = " + ΨcPLabel + " . N~{p} . ( " + fcLabel + " / 17.24 )^{n}";
                }

                return _value;
            }
        }
        #endregion

        /// <summary>
        /// CSA uses dotted equation numbers (D.15) and ACI 318-11 uses hyphenated ones (D-13). The
        /// 318-19 and 318-14 numbers follow the chapter 17 clauses. The fallback is 318-14.
        /// </summary>
        public string D15_Report_Tension_Pullout_RefEq
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return "Eqn. D.15";
                else if (Globals.Default.SelectedDesignMethod.Value == 1)
                    return "Eqn. D-13";
                else if (Globals.Default.SelectedDesignMethod.Value == 40)
                    return "Eqn. 17.6.3.1";
                else
                    return "Eqn. 17.4.3.1";
            }
        }

        public string D16_Report_Tension_Pullout_RefEq
        {
            // This follows the same method order as D15_Report_Tension_Pullout_RefEq. Method 40
            // gives Eqn. 17.6.3.2.2a, method 1 gives Eqn. D-14, and an unlisted value such as 2
            // falls through to Eqn. 17.4.3.4.
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return "Eqn. D.16";
                else if (Globals.Default.SelectedDesignMethod.Value == 1)
                    return "Eqn. D-14";
                else if (Globals.Default.SelectedDesignMethod.Value == 40)
                    return "Eqn. 17.6.3.2.2a";
                else
                    return "Eqn. 17.4.3.4";
            }
        }

        /// <summary>
        /// This is the companion of D16. Method 40 gives the b form, Eqn. 17.6.3.2.2b, method 1
        /// gives Eqn. D-15, and the 318-14 fallback is Eqn. 17.4.3.5.
        /// </summary>
        public string D17_Report_Tension_Pullout_RefEq
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return "Eqn. D.17";
                else if (Globals.Default.SelectedDesignMethod.Value == 1)
                    return "Eqn. D-15";
                else if (Globals.Default.SelectedDesignMethod.Value == 40)
                    return "Eqn. 17.6.3.2.2b";
                else
                    return "Eqn. 17.4.3.5";
            }
        }

        public string Nprcr_Report_Tension_Pullout
        {
            get
            {
                // Trace: state "1" with load state 2 gives NpeqLabel under either method family.
                // State "1" with load state 1 gives NprcrLabel under CSA or NpcrLabel under ACI.
                // SelectedState and SelectedLoadState are read without null checks.
                string _value = string.Empty;

                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    // Method values 1 and 2 are compared as strings. For state 1 or 2, a load
                    // state other than 1 shows the Npeq label. Load state 1 shows the cracked
                    // label for state 1 or the uncracked label for state 2. Any other state gives
                    // an empty string.
                    if ((SelectedState.Value == "2" || SelectedState.Value == "1") && (SelectedLoadState.Value != 1))
                    {
                        _value = NpeqLabel;
                    }
                    else
                    {
                        if (SelectedState.Value == "1")
                        {
                            _value = NprcrLabel;
                        }
                        else if (SelectedState.Value == "2")
                        {
                            _value = NpruncrLabel;
                        }
                    }
                }
                else
                {
                    // The ACI branch repeats the CSA tests exactly and differs only in the labels
                    // it returns.
                    if ((SelectedState.Value == "2" || SelectedState.Value == "1") && (SelectedLoadState.Value != 1))
                    {
                        _value = NpeqLabel;
                    }
                    else
                    {
                        if (SelectedState.Value == "1")
                        {
                            _value = NpcrLabel;
                        }
                        else if (SelectedState.Value == "2")
                        {
                            _value = NpuncrLabel;
                        }
                    }
                }

                return _value;
            }
        }

        /// <summary>
        /// CSA prints NprLabel. ACI prints φNpnLabel, which matches the N~{pn} left side of the ACI
        /// text in Report_Tension_Pullout_EquationText1.
        /// </summary>
        public string Npr_Report_Tension_Pullout
        {
            get
            {
                string _value = string.Empty;

                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    _value = NprLabel;
                else
                    _value = φNpnLabel;

                return _value;
            }
        }

        #region CIP
        #region Equation 2
        /// <summary>
        /// This is the cast-in pull-out image, CSA Eq2 or ReportCIPPryoutCalcEquation40, chosen by
        /// method only.
        /// </summary>
        [XmlIgnore]
        public Image Report_Tension_PulloutCIP_Equation2
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return Image.FromFile(path + @"/Images/PrintImages/CBP/CSA/CSA_Tension_Pullout_Eq2.png");
                else
                    return Image.FromFile(path + @"/Images/PrintImages/CBP/ReportCalcEquations/ReportCIPPryoutCalcEquation40.png");
            }
        }

        /// <summary>
        /// Here the left sides are literal markup, N~{cpr} or N~{pn}, whereas
        /// Report_Tension_Pullout_EquationText1 takes NcprLabel or NpnLabel for the same symbols.
        /// This text has no f'c normalizer term and no unit test.
        /// </summary>
        public string Report_Tension_PulloutCIP_EquationText2
        {
            get
            {
                string _value = "";

                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    _value = "N~{cpr} = " + ΨcPLabel + " . N~{pr}";
                else
                    _value = "N~{pn} = " + ΨcPLabel  + " . N~{p}";

                return _value;
            }
        }
        #endregion

        #region Equation 3
        /// <summary>
        /// This is the cast-in image for the N~{p} formula in EquationText3 below: CSA Eq3 or
        /// ReportCIPPryoutCalcEquation41.
        /// </summary>
        [XmlIgnore]
        public Image Report_Tension_PulloutCIP_Equation3
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return Image.FromFile(path + @"/Images/PrintImages/CBP/CSA/CSA_Tension_Pullout_Eq3.png");
                else
                    return Image.FromFile(path + @"/Images/PrintImages/CBP/ReportCalcEquations/ReportCIPPryoutCalcEquation41.png");
            }
        }

        public string Report_Tension_PulloutCIP_EquationText3
        {
            get
            {
                string _value = "";

                // This text has no CSA or ACI branch, so the same N~{p} formula is printed for
                // both.
                _value = "N~{p} = 0.9 . " + fcLabel + " . e~{h} . d~{a}";

                return _value;
            }
        }
        #endregion

        /// <summary>
        /// This is the bearing-area form, built from AbrgLabel and fcLabel with the fixed
        /// coefficient 8. It has no unit test, so the same text prints in imperial and metric.
        /// </summary>
        public string Report_Tension_PulloutCIP_EquationText4
        {
            get
            {
                string _value = "";

                // The CSA text multiplies by φ~{c} and R, while the ACI text does not.
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    _value = "N~{pr} = 8 . " + AbrgLabel + " . φ~{c} . " + fcLabel + " . R";
                else
                    _value = "N~{p} = 8 . " + AbrgLabel + " . " + fcLabel;

                return _value;
            }
        }

        #endregion

        /// <summary>
        /// This follows the same pattern as PhiC_Tension_ConcreteBreakout_Value. It gives 0.65 for
        /// CSA and otherwise result.Tension.Pullout.PhiPullout, which needs a calculated result.
        /// </summary>
        public double PhiC_Tension_Pullout_Value
        {
            get
            {
                double _value = 0;

                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    _value = 0.65;
                else
                    _value = result.Tension.Pullout.PhiPullout;

                return _value;
            }
        }

        /// <summary>
        /// The bond clause follows the five-way order of Report_Tension_Pullout_RefText. Method 57
        /// gives CSA A23.3-19 D.6.5, method 1 gives ACI 318-11 D.5.5, and any unlisted value gives
        /// ACI 318-14 17.4.5.
        /// </summary>
        public string Report_Tension_BondStrength_RefText
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4)
                    return "CSA A23.3-14 D.6.5";
                else if (Globals.Default.SelectedDesignMethod.Value == 57)
                    return "CSA A23.3-19 D.6.5";
                else if (Globals.Default.SelectedDesignMethod.Value == 1)
                    return "ACI 318-11 D.5.5";
                else if (Globals.Default.SelectedDesignMethod.Value == 40)
                    return "ACI 318-19 17.6.5";
                else
                    return "ACI 318-14 17.4.5";
            }
        }

        public string D20_Report_Tension_BondStrength_RefEq
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return "Eqn. D.20";
                else if (Globals.Default.SelectedDesignMethod.Value == 1)
                    return "Eqn. D-18";
                else if (Globals.Default.SelectedDesignMethod.Value == 40)
                    return "Eqn. 17.6.5.1a";
                else
                    return "Eqn. 17.4.5.1a";
            }
        }

        public string D21_Report_Tension_BondStrength_RefEq
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return "Eqn. D.21";
                else if (Globals.Default.SelectedDesignMethod.Value == 1)
                    return "Eqn. D-19";
                else if (Globals.Default.SelectedDesignMethod.Value == 40)
                    return "Eqn. 17.6.5.1b";
                else
                    return "Eqn. 17.4.5.1b";
            }
        }

        /// <summary>
        /// Method 1 gives Eqn. D-22 and method 40 gives Eqn. 17.6.5.2.1. The 318-14 fallback is
        /// Eqn. 17.4.5.2.
        /// </summary>
        public string D24_Report_Tension_BondStrength_RefEq
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return "Eqn. D.24";
                else if (Globals.Default.SelectedDesignMethod.Value == 1)
                    return "Eqn. D-22";
                else if (Globals.Default.SelectedDesignMethod.Value == 40)
                    return "Eqn. 17.6.5.2.1";
                else
                    return "Eqn. 17.4.5.2";
            }
        }

        #region Bond Strength
        #region Equation 1
        /// <summary>
        /// This is the single-anchor bond image: CSA Eq1 or ReportAdhesivBondCalcEquation30.
        /// </summary>
        [XmlIgnore]
        public Image Report_Tension_BondStrength_Equation1
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return Image.FromFile(path + @"/Images/PrintImages/CBP/CSA/CSA_Tension_BondStrength_Eq1.png");
                else
                    return Image.FromFile(path + @"/Images/PrintImages/CBP/ReportCalcEquations/ReportAdhesivBondCalcEquation30.png");
            }
        }

        /// <summary>
        /// The single-anchor bond text is written as literal markup rather than through label
        /// properties. The CSA branch ends in N~{bar} and the ACI branch in N~{ba}, the symbols
        /// that Nbar_Report_Tension_BondStrength returns as labels.
        /// </summary>
        public string Report_Tension_BondStrength_EquationText1
        {
            get
            {
                string _value = "";

                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)                
                    _value = "N~{ar}  = ( A~{Na} / A~{Na0} ) . ψ~{ed,Na} . ψ~{cp,Na} . N~{bar}";                
                else
                    _value = "N~{a}  = ( A~{Na} / A~{Na0} ) . ψ~{ed,Na} . ψ~{cp,Na} . N~{ba}";

                return _value;
            }
        }
        #endregion

        #region Equation 2
        [XmlIgnore]
        public Image Report_Tension_BondStrength_Equation2
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return Image.FromFile(path + @"/Images/PrintImages/CBP/CSA/CSA_Tension_BondStrength_Eq2.png");
                else
                    return Image.FromFile(path + @"/Images/PrintImages/CBP/ReportCalcEquations/ReportAdhesivBondCalcEquation31.png");
            }
        }

        /// <summary>
        /// This is the group bond text: the single-anchor factors of EquationText1 with ψ~{ec,Na}
        /// placed first.
        /// </summary>
        public string Report_Tension_BondStrength_EquationText2
        {
            get
            {
                string _value = "";

                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)                
                    _value = "N~{agr}  = ( A~{Na} / A~{Na0} ) . ψ~{ec,Na} . ψ~{ed,Na} . ψ~{cp,Na} . N~{bar}";                
                else
                    _value = "N~{ag}  = ( A~{Na} / A~{Na0} ) . ψ~{ec,Na} . ψ~{ed,Na} . ψ~{cp,Na} . N~{ba}";

                return _value;
            }
        }
        #endregion

        #region Equation 3
        /// <summary>
        /// This returns null when SelectedState is neither "1" nor "2", so callers must handle a
        /// missing image.
        /// </summary>
        [XmlIgnore]
        public Image Report_Tension_BondStrength_Equation3
        {
            get
            {
                Image _img = null;

                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    // State "2" loads image Eq3 (or 32), and state "1" loads Eq4 (or 33).
                    if (SelectedState.Value == "2")
                        _img = Image.FromFile(path + @"/Images/PrintImages/CBP/CSA/CSA_Tension_BondStrength_Eq3.png");
                    else if (SelectedState.Value == "1")
                        _img = Image.FromFile(path + @"/Images/PrintImages/CBP/CSA/CSA_Tension_BondStrength_Eq4.png");
                }
                else
                {
                    if (SelectedState.Value == "2")
                        _img = Image.FromFile(path + @"/Images/PrintImages/CBP/ReportCalcEquations/ReportAdhesivBondCalcEquation32.png");
                    else if (SelectedState.Value == "1")
                        _img = Image.FromFile(path + @"/Images/PrintImages/CBP/ReportCalcEquations/ReportAdhesivBondCalcEquation33.png");
                }

                return _img;
            }
        }

        public string Report_Tension_BondStrength_EquationText3
        {
            get
            {
                string _value = "";

                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    // State "1" uses the cracked bond stress τKcr. Every other state, including an
                    // unset one, uses the uncracked τKuncr. The image property has no image in
                    // that case.
                    if (SelectedState.Value == "1")
                        _value = "N~{bar}  = λ~{a} . φ~{c} . " + τKcrLabel + " . π . d~{a} . h~{ef} . R";
                    else
                        _value = "N~{bar}  = λ~{a} . φ~{c} . " + τKuncrLabel + " . π . d~{a} . h~{ef} . R";
                }
                else
                {
                    if (SelectedState.Value == "1")
                        _value = "N~{ba}  = λ~{a} . " + τKcrLabel + " . π . d~{a} . h~{ef}";
                    else
                        _value = "N~{ba}  = λ~{a} . " + τKuncrLabel + " . π . d~{a} . h~{ef}";
                }

                return _value;
            }
        }
        #endregion

        /// <summary>
        /// This returns NbarLabel for CSA or NbaLabel for ACI, matching the left side of
        /// EquationText3.
        /// </summary>
        public string Nbar_Report_Tension_BondStrength
        {
            get
            {
                string _value = "";

                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    _value = NbarLabel;
                else
                    _value = NbaLabel;

                return _value;
            }
        }

        /// <summary>
        /// CSA with Grouping true gives NagrLabel, and ACI with Grouping false gives φNaLabel.
        /// design.Anchor is dereferenced without a null check.
        /// </summary>
        public string Nar_Report_Tension_BondStrength
        {
            get
            {
                string _value = "";

                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    if (design.Anchor.Grouping)
                        _value = NagrLabel;
                    else
                        _value = NarLabel;
                }
                else
                {
                    if (design.Anchor.Grouping)
                        _value = φNagLabel;
                    else
                        _value = φNaLabel;
                }

                return _value;
            }
        }

        /// <summary>
        /// This gives 0.65 for CSA and otherwise result.Tension.Bond.PhiBond from the last
        /// calculation.
        /// </summary>
        public double PhiC_Tension_BondStrength_Value
        {
            get
            {
                double _value = 0;

                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    _value = 0.65;
                else
                    _value = result.Tension.Bond.PhiBond;

                return _value;
            }
        }

        #endregion

        /// <summary>
        /// Method 1 gives ACI 318-11 D.4.1.2 and method 40 gives ACI 318-19 17.5.2.2. Any value not
        /// listed, such as 2, gives ACI 318-14 17.3.1.2.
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
        /// Method 1 gives Eqn. D-1 and method 40 gives Eqn. 17.5.2.2.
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

        #region Sustained Load
        #region Equation 1
        /// <summary>
        /// This is the sustained-load image: CSA SustainLoad Eq1 or
        /// ReportAdhesivSustainedCalcEquation34, chosen by method only.
        /// </summary>
        [XmlIgnore]
        public Image Report_Tension_SustainedLoad_Equation1
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return Image.FromFile(path + @"/Images/PrintImages/CBP/CSA/CSA_Tension_SustainLoad_Eq1.png");
                else
                    return Image.FromFile(path + @"/Images/PrintImages/CBP/ReportCalcEquations/ReportAdhesivSustainedCalcEquation34.png");
            }
        }

        public string Report_Tension_SustainedLoad_EquationText1
        {
            get
            {
                string _value = "";

                // The ACI text puts φ in the 0.55 check, while the CSA text leaves it out because
                // N~{bar} already contains φ~{c}, as Report_Tension_BondStrength_EquationText3
                // shows.
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    _value = "0.55 . N~{bar} >= N~{fa,s}";
                else
                    _value = "0.55 . φ . N~{ba} >= N~{ua,s}";

                return _value;
            }
        }
        #endregion

        #region Equation 2
        [XmlIgnore]
        public Image Report_Tension_SustainedLoad_Equation2
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return Image.FromFile(path + @"/Images/PrintImages/CBP/CSA/CSA_Tension_SustainLoad_Eq2.png");
                else
                    return Image.FromFile(path + @"/Images/PrintImages/CBP/ReportCalcEquations/ReportAdhesivSustainedCalcEquation35.png");
            }
        }

        /// <summary>
        /// The sustained share is the tension times %~{sust}. CSA names the result N~{fa,s}, from
        /// N~{fa}, and ACI names it N~{ua,s}, from N~{ua}. These are the same symbols the 0.55
        /// check in EquationText1 compares against.
        /// </summary>
        public string Report_Tension_SustainedLoad_EquationText2
        {
            get
            {
                string _value = "";

                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    _value = "N~{fa,s} = N~{fa} . %~{sust}";
                else
                    _value = "N~{ua,s} = N~{ua} . %~{sust}";

                return _value;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Method 2 gives ACI 318-14 17.4.4, while method 40 and any other unlisted value give ACI
        /// 318-19 17.6.4.
        /// </summary>
        public string Report_Tension_SideFaceBlowout_RefText
        {
            get
            {
                // Unlike the other reference texts, this one tests method 2 for ACI 318-14 and
                // falls back to ACI 318-19 for any unlisted value.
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

        #endregion
    }
}
