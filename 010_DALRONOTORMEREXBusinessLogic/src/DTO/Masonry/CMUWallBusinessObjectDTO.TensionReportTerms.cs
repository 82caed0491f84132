/*
 * Supplies the labels, code-reference strings, factor values, equation text and equation images
 * that a report prints for the tension checks of an anchor design: steel strength, concrete
 * breakout, pullout and bond strength. Every getter reads
 * Shared.Globals.Default.SelectedDesignMethod.Value, and some also read ToCurrentDesignUnit, at
 * the moment it is called, so nothing is cached and each result follows the current global
 * selection. Method values 4 and 57 take the branch whose reference strings name CSA A23.3, values
 * 1 and 40 get their own ACI 318 strings, and every other value falls through to ACI 318-14 text.
 * Image getters join the class's path member with fixed relative file names and load a fresh image
 * from disk on each call.
 */
using System.Xml.Serialization;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry
{
    public partial class CMUWallBusinessObjectDTO
    {
        /// <summary>
        /// Each unit label is read through the statically imported LocalizedText on every get, with
        /// no caching. The property name and the LocalizedText member it returns do not always
        /// match (InlbMetric returns Unitftlb, PsiNMetric returns UnitPSI), so check the right-hand
        /// side before relying on a name.
        /// </summary>
        public string InchMetricX => LocalizedText.ShortInchMeasurementX;
        public string InchMetricY => LocalizedText.ShortInchMeasurementY;
        public string UnitlbsImp => LocalizedText.UnitlbsImp;
        public string MasonryUnitftlbs => LocalizedText.MasonryUnitftlbs;
        public string Unitlbf => LocalizedText.Unitlbf;
        public string UnitftlbsImpReport => LocalizedText.UnitftlbsImpReport;
        public string InchMetricInBrace => LocalizedText.ShortInchMeasurementinBrace;
        public string InchSquareMetric => LocalizedText.InchSquareMesurement;
        public string InchSquareMetricInBrace => LocalizedText.InchSquareMesurementInBrace;
        public string InchCubeMeasurementInBrace => LocalizedText.InchCubeMesurementInBrace;
        public string PsiMetric => LocalizedText.PSI;
        public string PsiMetricInBrace => LocalizedText.PSIInBrace;
        public string PsiNMetric => LocalizedText.UnitPSI;
        public string PsiNMetricInBrace => LocalizedText.UnitPSIInBrace;
        public string LbMetric => LocalizedText.Unitlb;
        public string LbMetricInBrace => LocalizedText.UnitlbInBrace;
        public string InlbMetric => LocalizedText.Unitftlb;
        public string InlbMetricInBrace => LocalizedText.UnitftlbInBrace;

        /// <summary>
        /// Passes the localized Farenheit text through unchanged, keeping the LocalizedText
        /// member's spelling.
        /// </summary>
        public string Farenheit => LocalizedText.Farenheit;

        /// <summary>
        /// Unlike the unit labels above, this text is fixed and not taken from LocalizedText; it
        /// uses the same ^{...} wrapping that the equation strings below use for exponents.
        /// </summary>
        public string mm3Label => "(mm^{3})";

        /// <summary>
        /// Check design method whether it is CSA version or not.
        /// </summary>
        
        public bool IsCSADesignMethod
        {
            // True only when the method value is exactly 4 or 57. The getters below repeat this
            // same 4-or-57 test inline instead of calling this property, so changing which methods
            // take the CSA branch means editing each of them as well.
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Chooses the steel-strength symbol: NsarLabel for methods 4 and 57, φNsaLabel for every
        /// other method.
        /// </summary>
        public string Nsar_Report_Tension_SteelStrength
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return NsarLabel;
                }
                return φNsaLabel;
            }
        }
        /// <summary>
        /// For methods 4 and 57 the factored tension symbol is NfaLabel; every other method gets
        /// NuaLabel.
        /// </summary>
        public string Nfa_Report_Tension_SteelStrength
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return NfaLabel;
                }
                return NuaLabel;
            }
        }
        /// <summary>
        /// Methods 4 and 57 get the ΦsLabel member; all other methods get a literal lowercase φ
        /// string.
        /// </summary>
        public string Phis_Report_Tension_SteelStrength
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return ΦsLabel;
                }
                return "φ";
            }
        }
        public string D1_Report_Tension_SteelStrength_RefEq
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "Table D.1";
                }
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 1)
                {
                    return "Table D.4.1.1";
                }
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 40)
                {
                    return "Table 17.5.2";
                }
                return "Table 17.3.1.1";
            }
        }
        /// <summary>
        /// Unlike the equation-reference getters, methods 4 and 57 are tested separately here
        /// because their texts differ by edition (A23.3-14 versus A23.3-19). The five values are
        /// distinct, so the order of the checks does not change the result.
        /// </summary>
        public string Report_Tension_SteelStrength_RefText
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4)
                {
                    return "CSA A23.3-14 D.6.1";
                }
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "CSA A23.3-19 D.6.1";
                }
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 1)
                {
                    return "ACI 318-11 D.5.1";
                }
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 40)
                {
                    return "ACI 318-19 17.6.1";
                }
                return "ACI 318-14 17.4.1";
            }
        }
        /// <summary>
        /// Steel-strength factor shown in the report. Methods 4 and 57 always give 0.85. For any
        /// other method the value depends on the result member: 0.85 when it is not null and 0 when
        /// it is, so a report built before result is set shows 0 here.
        /// </summary>
        public double PhiS_Tension_SteelStrength_Value
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return 0.85;
                }
                if (result!=null)
                {
                    return 0.85;
                }
                return 0;
            }
        }

        /// <summary>
        /// Section reference for concrete breakout; same five-way split as the steel-strength text,
        /// with ACI 318-14 17.4.2 as the fallback for unlisted methods.
        /// </summary>
        public string Report_Tension_ConcreteBreakout_RefText
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4)
                {
                    return "CSA A23.3-14 D.6.2";
                }
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "CSA A23.3-19 D.6.2";
                }
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 1)
                {
                    return "ACI 318-11 D.5.2";
                }
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 40)
                {
                    return "ACI 318-19 17.6.2";
                }
                return "ACI 318-14 17.4.2";
            }
        }
        /// <summary>
        /// Equation reference for the single-anchor breakout formula. Methods 4 and 57 use a dotted
        /// form ("Eqn. D.3") while method 1 uses a hyphen ("Eqn. D-3"), so both styles appear
        /// depending on the method.
        /// </summary>
        public string D3_Report_Tension_ConcreteBreakout_RefEq
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "Eqn. D.3";
                }
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 1)
                {
                    return "Eqn. D-3";
                }
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 40)
                {
                    return "Eqn. 17.6.2.1a";
                }
                return "Eqn. 17.4.2.1a";
            }
        }
        public string D4_Report_Tension_ConcreteBreakout_RefEq
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "Eqn. D.4";
                }
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 1)
                {
                    return "Eqn. D-4";
                }
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 40)
                {
                    return "Eqn. 17.6.2.1b";
                }
                return "Eqn. 17.4.2.1b";
            }
        }
        public string D6_Report_Tension_ConcreteBreakout_RefEq
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "Eqn. D.6";
                }
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 1)
                {
                    return "Eqn. D-6";
                }
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 40)
                {
                    return "Eqn. 17.6.2.2.1";
                }
                return "Eqn. 17.4.2.2a";
            }
        }
        public string D7_Report_Tension_ConcreteBreakout_RefEq
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "Eqn. D.7";
                }
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 1)
                {
                    return "Eqn. D-7";
                }
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 40)
                {
                    return "Eqn. 17.6.2.2.3";
                }
                return "Eqn. 17.4.2.2b";
            }
        }
        /// <summary>
        /// XmlIgnore keeps XmlSerializer from including this property, so serializing the DTO
        /// neither calls this getter nor reads image files. Each get builds a new Image from disk
        /// through Image.FromFile, which throws if the file under path is absent.
        /// </summary>
        [XmlIgnore]
        public System.Drawing.Image Report_Tension_ConcreteBreakout_Equation1
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    // The relative file name is appended to path with a forward slash, so path is
                    // expected to have no trailing separator.
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Tension_ConcreteBreakout_Eq1.png");
                }
                return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportTensionCalcEquation3.png");
            }
        }
        /// <summary>
        /// Text version of the single-anchor breakout equation. The CSA branch writes N~{cbr},
        /// A~{Nc} and A~{Nc0} as literals and ends with NbrLabel, whereas the other branch builds
        /// the same terms from NcbLabel, AncLabel, Anc0Label and ends with NbLabel.
        /// </summary>
        public string Report_Tension_ConcreteBreakout_EquationText1
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "N~{cbr} = " + "( A~{Nc} / A~{Nc0} ) . " + ΨedNLabel + " . " + ΨcNLabel + " . "+ΨcpNLabel+" . "+NbrLabel;
                }
                return NcbLabel + " = ( " + AncLabel + " / " + Anc0Label + " ) . " + ΨedNLabel + " . " + ΨcNLabel + " . " + ΨcpNLabel + " . " + NbLabel;
            }
        }

        /// <summary>
        /// Group breakout equation image; CSA methods load CSA_Tension_ConcreteBreakout_Eq2.png,
        /// others ReportTensionCalcEquation4.png. Excluded from XML serialization like the other
        /// images.
        /// </summary>
        [XmlIgnore]
        public System.Drawing.Image Report_Tension_ConcreteBreakout_Equation2
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Tension_ConcreteBreakout_Eq2.png");
                }
                return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportTensionCalcEquation4.png");
            }
        }
        /// <summary>
        /// Group breakout text adds ΨecNLabel ahead of the edge, cracking and splitting factors.
        /// Only the leading symbol (N~{cbgr} versus N~{cbg}) and the final basic-strength label
        /// (NbrLabel versus NbLabel) change with the method.
        /// </summary>
        public string Report_Tension_ConcreteBreakout_EquationText2
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "N~{cbgr} = ( " + AncLabel + " / " + Anc0Label + " ) . " + ΨecNLabel + " . " + ΨedNLabel + " . " + ΨcNLabel + " . "+ ΨcpNLabel+" . " + NbrLabel;
                }
                return "N~{cbg} = ( " + AncLabel + " / " + Anc0Label + " ) . " + ΨecNLabel + " . " + ΨedNLabel + " . " + ΨcNLabel + " . " + ΨcpNLabel + " . " + NbLabel;
            }
        }
        /// <summary>
        /// Image for the basic breakout strength equation, selected only by method, not by unit.
        /// </summary>
        [XmlIgnore]
        public System.Drawing.Image Report_Tension_ConcreteBreakout_Equation3
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Tension_ConcreteBreakout_Eq3.png");
                }
                return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportTensionCalcEquation5.png");
            }
        }
        /// <summary>
        /// Basic breakout strength with a 1.5 exponent on h~{ef}. The CSA form adds φ~{c} and a
        /// trailing R factor, which the other form leaves out.
        /// </summary>
        public string Report_Tension_ConcreteBreakout_EquationText3
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return NbrLabel + " = " + kcLabel + " . φ~{c} . " + λaLabel + " .  ( " + fcLabel + " )^{0.5} . h~{ef}^{1.5} . R";
                }
                return NbLabel + " = " + kcLabel + " . " + λaLabel + " .  ( " + fcLabel + " )^{0.5} . h~{ef}^{1.5}";
            }
        }

        /// <summary>
        /// Chooses by method first and then by unit: ToCurrentDesignUnit equal to 1 picks the files
        /// named Imperial or from ReportCalcEquations, and any other unit value picks the second
        /// file of the pair.
        /// </summary>
        [XmlIgnore]
        public System.Drawing.Image Report_Tension_ConcreteBreakout_Equation4
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    // Only unit value 1 is tested; 2 or any other value falls to the file after
                    // this block.
                    if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                    {
                        return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Tension_ConcreteBreakout_Eq4_Imperial.png");
                    }
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Tension_ConcreteBreakout_Eq4.png");
                }
                else
                {
                    if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                    {
                        return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportShearCalcEquation23.png");
                    }
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/MetricEquations/Metric_Shear_Pryout_Equation.png");
                }
            }
        }
        /// <summary>
        /// Alternative basic breakout text with a 5/3 exponent on h~{ef}; it pairs with
        /// TensionConcreteBreakoutEquation4 below. The leading coefficient is 16 for unit value 1
        /// and 3.9 for any other unit value.
        /// </summary>
        public string Report_Tension_ConcreteBreakout_EquationText4
        {
            get
            {
                // Methods 4 and 57 enter this branch. Every other method uses the text from the
                // else branch below.
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                    {
                        return NbLabel + " = 16 . φ~{c} . " + λaLabel + " .  ( " + fcLabel + " )^{0.5} . h~{ef}^{5/3} . R";
                    }
                    return NbrLabel + " = 3.9 . φ~{c} . " + λaLabel + " .  ( " + fcLabel + " )^{0.5} . h~{ef}^{5/3} . R";
                }
                else
                {
                    // Without the CSA terms the text keeps only the coefficient, λa, the square
                    // root of f'c and h~{ef}^{5/3}.
                    if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                    {
                        return NbLabel + " = 16 . " + λaLabel + " .  ( " + fcLabel + " )^{0.5} . h~{ef}^{5/3}";
                    }
                    return NbLabel + " = 3.9 . " + λaLabel + " .  ( " + fcLabel + " )^{0.5} . h~{ef}^{5/3}";
                }
            }
        }
        /// <summary>
        /// Decides whether the report shows the 1.5-exponent breakout equation. Anchor groups 1 and
        /// 2 always do. Group 3 does when the nominal embedment exceeds EmbedmentEffectiveMax, or
        /// otherwise when the embedment lies outside the unit's range. Every other group, and group
        /// 3 with an unlisted unit value and embedment within the maximum, gives false.
        /// </summary>
        public bool TensionConcreteBreakoutEquation3
        {
            get
            {
                // The explicit parentheses make the embedment comparison apply only to group 3.
                // Example: group 3, nominal 12, EffectiveMax 10 returns true here before the range
                // test is reached, even though 12 lies inside 11 to 25.
                if ((SelectedAnchor.AnchorGroupId == 1 || SelectedAnchor.AnchorGroupId == 2) || (SelectedAnchor.AnchorGroupId == 3 &&
                (design.Anchor.Attributes.EmbedmentNominal > design.Anchor.Attributes.EmbedmentEffectiveMax)))
                {
                    return true;
                }
                else if (SelectedAnchor.AnchorGroupId == 3)
                {
                    // Reached only for group 3 with nominal embedment at or below
                    // EmbedmentEffectiveMax.
                    if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                    {
                        // Both bounds are inclusive: with unit 1, nominal 11 or 25 returns false
                        // and 10.9 returns true.
                        if (design.Anchor.Attributes.EmbedmentNominal >= 11 && design.Anchor.Attributes.EmbedmentNominal <= 25)
                        {
                            return false;
                        }
                        return true;
                    }
                    else if (Shared.Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        // The bounds 279.4 and 635 are 11 and 25 multiplied by 25.4, so unit 2
                        // uses the same range scaled by that factor; both ends are inclusive.
                        if (design.Anchor.Attributes.EmbedmentNominal >= 279.4 && design.Anchor.Attributes.EmbedmentNominal <= 635)
                        {
                            return false;
                        }
                        return true;
                    }
                    // A unit value other than 1 or 2 shows neither range-based choice.
                    return false;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Decides whether the report shows the 5/3-exponent breakout equation: true only for
        /// anchor group 3 whose nominal embedment lies in the inclusive unit range (11 to 25 for
        /// unit 1, 279.4 to 635 for unit 2). It does not check EmbedmentEffectiveMax, so it can be
        /// true together with TensionConcreteBreakoutEquation3. Example: group 3, unit 1, nominal
        /// 12, EffectiveMax 10 makes both true; with EffectiveMax 15 only this one is true.
        /// </summary>
        public bool TensionConcreteBreakoutEquation4
        {
            get
            {
                // Starts false, so group 3 with a unit value other than 1 or 2 leaves it false
                // because neither inner branch runs.
                bool result = false;
                if (SelectedAnchor.AnchorGroupId == 3)
                {
                    if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                    {
                        if (design.Anchor.Attributes.EmbedmentNominal >= 11 && design.Anchor.Attributes.EmbedmentNominal <= 25)
                        {
                            result = true;
                        }
                        else
                            result = false;
                    }
                    else if (Shared.Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        if (design.Anchor.Attributes.EmbedmentNominal >= 279.4 && design.Anchor.Attributes.EmbedmentNominal <= 635)
                        {
                            result = true;
                        }
                        else
                            result = false;
                    }
                }
                else
                    result = false;


                // This local result shadows the class member named result that
                // PhiS_Tension_SteelStrength_Value tests.
                return result;
            }
        }

        /// <summary>
        /// Pullout strength image chosen only by unit: unit 1 loads
        /// ReportTensionDeckPulloutCalcEquation8.png and any other unit the metric file, whatever
        /// the design method.
        /// </summary>
        [XmlIgnore]
        public System.Drawing.Image Report_Tension_PullOutStrength_Equation
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportTensionDeckPulloutCalcEquation8.png");
                }
                return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/MetricEquations/Metric_Tension_Pullout_Equation2.png");
            }
        }
        /// <summary>
        /// Basic breakout symbol for the report rows: NbrLabel for methods 4 and 57, NbLabel
        /// otherwise.
        /// </summary>
        public string Nbr_Report_Tension_ConcreteBreakout
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return NbrLabel;
                }
                return NbLabel;
            }
        }
        /// <summary>
        /// Concrete factor symbol: ΦcLabel for methods 4 and 57, the literal φ string for every
        /// other method.
        /// </summary>
        public string Phic_Report_Tension_ConcreteBreakout
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return ΦcLabel;
                }
                return "φ";
            }
        }
        /// <summary>
        /// Seismic symbol: RseisLabel for methods 4 and 57, φseisLabel for all others.
        /// </summary>
        public string PhiSeis_Report_Tension_ConcreteBreakout
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return RseisLabel;
                }
                return φseisLabel;
            }
        }
        /// <summary>
        /// Chooses the breakout result symbol from two inputs. Methods 4 and 57 give NcbgrLabel
        /// when design.Anchor.Grouping is true and NcbrLabel when false; other methods give
        /// NcbgLabel or φNcbLabel in the same way.
        /// </summary>
        public string Ncbr_Report_Tension_ConcreteBreakout
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    // Grouping decides between the group and single-anchor symbols in both
                    // branches.
                    if (design.Anchor.Grouping)
                    {
                        return NcbgrLabel;
                    }
                    return NcbrLabel;
                }
                else
                {
                    if (design.Anchor.Grouping)
                    {
                        return NcbgLabel;
                    }
                    return φNcbLabel;
                }
            }
        }
        /// <summary>
        /// Concrete breakout factor; every branch returns 0.65, so the value is the same for all
        /// design methods.
        /// </summary>
        public double PhiC_Tension_ConcreteBreakout_Value
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4)
                {
                    return 0.65;
                }
                else if (Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return 0.65;
                }
                else
                    return 0.65;
            }
        }
        /// <summary>
        /// Pullout section reference with the same five-way split; unlisted methods get ACI 318-14
        /// 17.4.3.
        /// </summary>
        public string Report_Tension_Pullout_RefText
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4)
                {
                    return "CSA A23.3-14 D.6.3";
                }
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "CSA A23.3-19 D.6.3";
                }
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 1)
                {
                    return "ACI 318-11 D.5.3";
                }
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 40)
                {
                    return "ACI 318-19 17.6.3";
                }
                return "ACI 318-14 17.4.3";
            }
        }

        /// <summary>
        /// Pullout equation image chosen by method and then by unit; unit 1 takes the Imperial or
        /// ReportCalcEquations file, other units the second file of the pair.
        /// </summary>
        [XmlIgnore]
        public System.Drawing.Image Report_Tension_Pullout_Equation1
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                    {
                        return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Tension_Pullout_Eq4_Imperial.png");
                    }
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Tension_Pullout_Eq1.png");
                }
                else
                {
                    if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                    {
                        return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportTensionCalcEquation7.png");
                    }
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/MetricEquations/Metric_Tension_Pullout_Equation.png");
                }
            }
        }
        /// <summary>
        /// Pullout text divides f'c by a unit-dependent constant: 2,500 (CSA) or 2500 for unit
        /// value 1, and 17.24 for any other unit value; the rest of the expression depends on the
        /// method.
        /// </summary>
        public string Report_Tension_Pullout_EquationText1
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    // The CSA forms start with NcprLabel and include φ~{c}, N~{pr} and R; the
                    // other forms start with NpnLabel and use N~{p} only.
                    if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                    {
                        return NcprLabel + " = " + ΨcPLabel + " . φ~{c} . N~{pr} . R . ( " + fcLabel + " / 2,500 )^{n}";
                    }
                    return NcprLabel + " = " + ΨcPLabel + " . φ~{c} . N~{pr} . R . ( " + fcLabel + " / 17.24 )^{n}";
                }
                else
                {
                    if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                    {
                        return NpnLabel + " = " + ΨcPLabel + " . N~{p} . ( " + fcLabel + " / 2500 )^{n}";
                    }
                    return NpnLabel + " = " + ΨcPLabel + " . N~{p} . ( " + fcLabel + " / 17.24 )^{n}";
                }
            }
        }

        public string D15_Report_Tension_Pullout_RefEq
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "Eqn. D.15";
                }
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 1)
                {
                    return "Eqn. D-13";
                }
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 40)
                {
                    return "Eqn. 17.6.3.1";
                }
                return "Eqn. 17.4.3.1";
            }
        }
        public string D16_Report_Tension_Pullout_RefEq
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "Eqn. D.16";
                }
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 1)
                {
                    return "Eqn. D-14";
                }
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 40)
                {
                    return "Eqn. 17.6.3.2.2a";
                }
                return "Eqn. 17.4.3.4";
            }
        }
        public string D17_Report_Tension_Pullout_RefEq
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "Eqn. D.17";
                }
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 1)
                {
                    return "Eqn. D-15";
                }
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 40)
                {
                    return "Eqn. 17.6.3.2.2b";
                }
                return "Eqn. 17.4.3.5";
            }
        }
        /// <summary>
        /// Chooses the pullout symbol from SelectedState and SelectedLoadState. State "1" or "2"
        /// with a load state other than 1 gives NpeqLabel; otherwise state "1" gives the cracked
        /// label and "2" the uncracked one. Any other state returns the empty string from the
        /// start. Example: method 4, state "1", load state 1 gives NprcrLabel.
        /// </summary>
        public string Nprcr_Report_Tension_Pullout
        {
            get
            {
                var result = string.Empty;
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    // This test runs first, so for states "1" and "2" the load-state check takes
                    // priority over the state-specific labels below.
                    if ((SelectedState.Value == "2" || SelectedState.Value == "1") &&
                        SelectedLoadState.Value != 1)
                    {
                        result = NpeqLabel;
                    }
                    else
                    {
                        // Only load state 1 reaches here for states "1" and "2"; any other state
                        // string leaves result empty.
                        if (SelectedState.Value == "1")
                        {
                            result = NprcrLabel;
                        }
                        else if (SelectedState.Value == "2")
                        {
                            result = NpruncrLabel;
                        }

                    }
                }
                else
                {
                    // Same decision as the CSA branch, with NpcrLabel and NpuncrLabel as the
                    // cracked and uncracked labels.
                    if ((SelectedState.Value == "2" || SelectedState.Value == "1") &&
                        SelectedLoadState.Value != 1)
                    {
                        result = NpeqLabel;
                    }
                    else
                    {
                        if (SelectedState.Value == "1")
                        {
                            result = NpcrLabel;
                        }
                        else if (SelectedState.Value == "2")
                        {
                            result = NpuncrLabel;
                        }

                    }
                }
                // The caller gets string.Empty when SelectedState is neither "1" nor "2".
                return result;
            }
        }
        /// <summary>
        /// Nominal pullout symbol: NprLabel for methods 4 and 57, φNpnLabel for every other method.
        /// </summary>
        public string Npr_Report_Tension_Pullout
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return NprLabel;
                }
                return φNpnLabel;
            }
        }
        /// <summary>
        /// Cast-in pullout image; CSA methods load CSA_Tension_Pullout_Eq2.png, others
        /// ReportCIPPryoutCalcEquation40.png.
        /// </summary>
        [XmlIgnore]
        public System.Drawing.Image Report_Tension_PulloutCIP_Equation2
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Tension_Pullout_Eq2.png");
                }
                return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportCIPPryoutCalcEquation40.png");
            }
        }

        /// <summary>
        /// Cast-in pullout text: ΨcP times N~{pr} for methods 4 and 57, ΨcP times N~{p} for others;
        /// the left side is a literal rather than a label member.
        /// </summary>
        public string Report_Tension_PulloutCIP_EquationText2
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "N~{cpr} = " + ΨcPLabel + " . N~{pr}";
                }
                return "N~{pn} = " + ΨcPLabel + " . N~{p}";
            }
        }

        [XmlIgnore]
        public System.Drawing.Image Report_Tension_PulloutCIP_Equation3
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Tension_Pullout_Eq3.png");
                }
                return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportCIPPryoutCalcEquation41.png");
            }
        }
        /// <summary>
        /// Returns the same N~{p} text for every design method, unlike its neighbours.
        /// </summary>
        public string Report_Tension_PulloutCIP_EquationText3
        {
            get
            {
                return "N~{p} = 0.9 . " + fcLabel + " . e~{h} . d~{a}";
            }
        }
        /// <summary>
        /// Bearing-area pullout text: 8 times AbrgLabel and f'c, with φ~{c} and R added for methods
        /// 4 and 57.
        /// </summary>
        public string Report_Tension_PulloutCIP_EquationText4
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "N~{pr} = 8 . " + AbrgLabel + " . φ~{c} . " + fcLabel + " . R";
                }
                return "N~{p} = 8 . " + AbrgLabel + " . " + fcLabel;
            }
        }
        /// <summary>
        /// Pullout factor; all three branches return 0.65, so every method gets the same value.
        /// </summary>
        public double PhiC_Tension_Pullout_Value
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4)
                {
                    return 0.65;
                }
                else if (Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return 0.65;
                }
                else
                    return 0.65;
            }
        }
        /// <summary>
        /// Bond strength section reference; same split as the other section texts, with ACI 318-14
        /// 17.4.5 for unlisted methods.
        /// </summary>
        public string Report_Tension_BondStrength_RefText
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4)
                {
                    return "CSA A23.3-14 D.6.5";
                }
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "CSA A23.3-19 D.6.5";
                }
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 1)
                {
                    return "ACI 318-11 D.5.5";
                }
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 40)
                {
                    return "ACI 318-19 17.6.5";
                }
                return "ACI 318-14 17.4.5";
            }
        }
        public string D20_Report_Tension_BondStrength_RefEq
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "Eqn. D.20";
                }
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 1)
                {
                    return "Eqn. D-18";
                }
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 40)
                {
                    return "Eqn. 17.6.5.1a";
                }
                return "Eqn. 17.4.5.1a";
            }
        }
        public string D21_Report_Tension_BondStrength_RefEq
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "Eqn. D.21";
                }
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 1)
                {
                    return "Eqn. D-19";
                }
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 40)
                {
                    return "Eqn. 17.6.5.1b";
                }
                return "Eqn. 17.4.5.1b";
            }
        }
        public string D24_Report_Tension_BondStrength_RefEq
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "Eqn. D.24";
                }
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 1)
                {
                    return "Eqn. D-22";
                }
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 40)
                {
                    return "Eqn. 17.6.5.2.1";
                }
                return "Eqn. 17.4.5.2";
            }
        }


    }
}
