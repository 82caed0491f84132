/*
 * Supplies the report text, equation images and clause references for the shear concrete-breakout,
 * pryout, interaction and partial-factor sections of an anchor calculation report. Most getters
 * read the shared Globals.Default.SelectedDesignMethod value. Some also read
 * Globals.Default.ToCurrentDesignUnit, SelectedAnchor.AnchorGroupId or design.Anchor.Grouping.
 * From these they return a fixed string, a label property defined elsewhere in the class, or an
 * image loaded from files under path. Methods 4 and 57 take the branches whose reference texts
 * name CSA A23.3, and method 3 gets its own partial-factor labels and references. Nothing is
 * cached, so every read reflects the current global settings and every image getter goes back to
 * disk.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using Globals = DALRONO.TORMEREX.Shared.Globals;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry
{
    public partial class CMUWallBusinessObjectDTO
    {
        #region Report Terms

        #region Eqn. D.32 & 35
        /// <summary>
        /// Builds the basic concrete-breakout strength equation shown in the report, with the
        /// current fcLabel value spliced into the text. The ~{…} and ^{…} groups in the returned
        /// strings are kept exactly as written. The result depends on three things: the design
        /// method, the unit setting and, for methods 4 and 57 only, the selected anchor's group id.
        /// </summary>
        public string Report_Shear_ConcreteBreakout_EquationText3
        {
            get
            {
                // Methods 4 and 57 are tested first. SelectedAnchor is dereferenced only inside
                // this branch, so for other methods a missing selected anchor is never touched
                // here.
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    // Anchor group 3 keeps the symbol V~{b}. Its coefficient is 8 under unit 1 and
                    // 0.58 under any other unit, and both forms end in φ~{c} and the factor R.
                    if (SelectedAnchor.AnchorGroupId == 3)
                    {
                        if (Globals.Default.ToCurrentDesignUnit == 1)
                            return "V~{b} = ( 8 . ( l~{e} / d~{a} )^{0.2} . (d~{a})^{0.5} ) . φ~{c} . λ~{a} . (" + fcLabel + ")^{0.5} . (c~{a1})^{1.5} . R";
                        else
                            return "V~{b} = ( 0.58 . ( l~{e} / d~{a} )^{0.2} . (d~{a})^{0.5} ) . φ~{c} . λ~{a} . (" + fcLabel + ")^{0.5} . (c~{a1})^{1.5} . R";
                    }
                    else
                    {
                        // Any other anchor group switches the symbol to V~{br} and uses
                        // coefficient 7 under unit 1. Under other units it still uses 0.58, the
                        // same as group 3.
                        if (Globals.Default.ToCurrentDesignUnit == 1)
                            return "V~{br} = ( 7 . ( l~{e} / d~{a} )^{0.2} . (d~{a})^{0.5} ) . φ~{c} . λ~{a} . (" + fcLabel + ")^{0.5} . (c~{a1})^{1.5} . R";
                        else
                            return "V~{br} = ( 0.58 . ( l~{e} / d~{a} )^{0.2} . (d~{a})^{0.5} ) . φ~{c} . λ~{a} . (" + fcLabel + ")^{0.5} . (c~{a1})^{1.5} . R";
                    }
                }

                // Reached by every method other than 4 and 57, whatever the anchor group. These
                // texts drop φ~{c} and R. For example, method 1 with unit 2 returns "V~{b} = 3.75
                // . λ~{a} . (" + fcLabel + ")^{0.5} . (c~{a1})^{1.5}".
                if (Globals.Default.ToCurrentDesignUnit == 1)
                    return "V~{b} = 9 . λ~{a} . (" + fcLabel + ")^{0.5} . (c~{a1})^{1.5}";
                else
                    return "V~{b} = 3.75 . λ~{a} . (" + fcLabel + ")^{0.5} . (c~{a1})^{1.5}";
            }
        }

        /// <summary>
        /// Each get loads a new Image from disk, and XmlIgnore keeps the property out of XML
        /// serialization. Image.FromFile throws if the file is missing and keeps the file open
        /// until the returned image is disposed, so each caller owns the image it receives.
        /// </summary>
        [XmlIgnore]
        public Image Report_Shear_ConcreteBreakout_Equation4
        {
            get
            {
                // For methods 4 and 57 the unit setting chooses between two files in the CSA
                // folder.
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    // Unit 1 loads the file numbered Eq6 with the _Imperial suffix rather than
                    // Eq4, so the two CSA variants are not just unit-suffixed copies of one name.
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                        return Image.FromFile(path + @"/Images/PrintImages/CBP/CSA/CSA_Shear_ConcreteBreakout_Eq6_Imperial.png");
                    else
                        return Image.FromFile(path + @"/Images/PrintImages/CBP/CSA/CSA_Shear_ConcreteBreakout_Eq4.png");
                }
                else
                {
                    // Other methods have an image only when unit is 2. For any other unit the
                    // getter returns null, so consumers of this image must handle null.
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                        return Image.FromFile(path + @"/Images/PrintImages/CBP/MetricEquations/Metric_Shear_ConcreteBreakout_Equation3.png");
                    else
                        return null;
                }
            }
        }

        /// <summary>
        /// Text for the second breakout equation under methods 4 and 57. It includes φ~{c} and R,
        /// with coefficient 9 under unit 1 and 3.75 otherwise.
        /// </summary>
        public string Report_Shear_ConcreteBreakout_EquationText4
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                        return "V~{b} = 9 . φ~{c} . λ~{a} . (" + fcLabel + ")^{0.5} . (c~{a1})^{1.5} . R";
                    else
                        return "V~{b} = 3.75 . φ~{c} . λ~{a} . (" + fcLabel + ")^{0.5} . (c~{a1})^{1.5} . R";
                }
                // Every other method gets an empty string, not null.
                return String.Empty;
            }
        }

        public string D32_Report_Shear_ConcreteBreakout_RefEq
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return "Eqn. D.32";
                else if (Globals.Default.SelectedDesignMethod.Value == 1)
                    return "Eqn. D-30";
                else if (Globals.Default.SelectedDesignMethod.Value == 40)
                    return "Eqn. 17.7.2.1a";
                else
                    return "Eqn. 17.5.2.1a";
            }
        }

        public string D33_Report_Shear_ConcreteBreakout_RefEq
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return "Eqn. D.33";
                else if (Globals.Default.SelectedDesignMethod.Value == 1)
                    return "Eqn. D-31";
                else if (Globals.Default.SelectedDesignMethod.Value == 40)
                    return "Eqn. 17.7.2.1b";
                else
                    return "Eqn. 17.5.2.1b";
            }
        }

        /// <summary>
        /// The only combination that yields "Eqn. D.37" is method 4 or 57 together with unit 1 and
        /// anchor group 3. For example, method 57 with unit 2 and group 3 still returns "Eqn.
        /// D.35". The anchor group is read only when the method and unit checks have already
        /// passed.
        /// </summary>
        public string D35_Report_Shear_ConcreteBreakout_RefEq
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                    {
                        if (SelectedAnchor.AnchorGroupId == 3)
                            return "Eqn. D.37";
                        else
                            return "Eqn. D.35";
                    }
                    else
                        return "Eqn. D.35";
                }
                // Every method other than 4 and 57 returns "Eqn. D.35" without reading the unit or
                // the anchor.
                return "Eqn. D.35";
            }
        }

        /// <summary>
        /// Methods 4 and 57 return "Eqn. D.36", and methods 1 and 40 return an empty string.
        /// </summary>
        public string D36_Report_Shear_ConcreteBreakout_RefEq
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return "Eqn. D.36";
                else if (Globals.Default.SelectedDesignMethod.Value == 1)
                    return String.Empty;
                else if (Globals.Default.SelectedDesignMethod.Value == 40)
                    return String.Empty;
                else
                {
                    // For any remaining method the result is an empty string when unit is 2 and
                    // null otherwise, so report bindings reading this property must accept both.
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                        return String.Empty;
                    else
                        return null;
                }
            }
        }

        /// <summary>
        /// VbrLabel is used for methods 4 and 57, and VbLabel for every other method.
        /// </summary>
        public string Vbr_Report_Shear_ConcreteBreakout
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return VbrLabel;
                return VbLabel;
            }
        }

        /// <summary>
        /// Chooses one of four labels. For methods 4 and 57 it takes the grouped or single label
        /// with the r suffix; for other methods it takes the φ-prefixed grouped or single label.
        /// design.Anchor.Grouping makes the grouped or single choice, so design and its Anchor must
        /// be set before this is read.
        /// </summary>
        public string Vcbr_Report_Shear_ConcreteBreakout
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    // Vcbr
                    if (design.Anchor.Grouping)
                        return VcbgrLabel;
                    else
                        return VcbrLabel;
                }
                else
                {
                    // Non-CSA branches return the φ-prefixed labels, matching the pattern of
                    // Vcpr_Report_Shear_Pryout.
                    if (design.Anchor.Grouping)
                        return φVcbgLabel;
                    else
                        return φVcbLabel;
                }
            }
        }

        /// <summary>
        /// Unlike the neighbouring getters, this one ignores the design method and depends only on
        /// design.Anchor.Grouping.
        /// </summary>
        public string Vcbg_Report_Shear_ConcreteBreakout
        {
            get
            {
                // Vcbg
                if (design.Anchor.Grouping)
                    return VcbgLabel;
                else
                    return VcbLabel;
            }
        }

        /// <summary>
        /// Returns the constant 0.65 for methods 4 and 57.
        /// </summary>
        public double PhiC_Shear_ConcreteBreakout_Value
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return 0.65;
                else if (Globals.Default.SelectedDesignMethod.Value == 3)
                    return 0;
                // Every other method, including 3, receives 0.
                return 0;
            }
        }
        #endregion
        #region Eqn. D.44 & 45

        /// <summary>
        /// Pryout clause heading. Unlike the equation getters, it separates method 4 ("CSA A23.3-14
        /// D.7.3") from method 57 ("CSA A23.3-19 D.7.3"). Method 1 gives the ACI 318-11 text and
        /// method 40 the ACI 318-19 text.
        /// </summary>
        public string Report_Shear_Pryout_RefText
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4)
                    return "CSA A23.3-14 D.7.3";
                else if (Globals.Default.SelectedDesignMethod.Value == 57)
                    return "CSA A23.3-19 D.7.3";
                else if (Globals.Default.SelectedDesignMethod.Value == 1)
                    return "ACI 318-11 D.6.3";
                else if (Globals.Default.SelectedDesignMethod.Value == 40)
                    return "ACI 318-19 17.7.3";
                // Any unmatched method value, 3 included, falls through to the ACI 318-14 heading.
                return "ACI 318-14 17.5.3";
            }
        }

        /// <summary>
        /// The pryout and interaction image getters below share one pattern. Methods 4 and 57 load
        /// a numbered file from the CSA folder, and any other method loads a numbered file from
        /// ReportCalcEquations. None of them returns null, but Image.FromFile throws if the file is
        /// absent.
        /// </summary>
        [XmlIgnore]
        public Image Report_Shear_Pryout_Equation1
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return Image.FromFile(path + @"/Images/PrintImages/CBP/CSA/CSA_Shear_Pryout_Eq1.png");
                return Image.FromFile(path + @"/Images/PrintImages/CBP/ReportCalcEquations/ReportShearCalcEquation18.png");
            }
        }

        /// <summary>
        /// Text for the first pryout equation: the r-suffixed V~{cgr}/N~{cpr} form for methods 4
        /// and 57, and V~{cp}/N~{cp} otherwise. Report_Shear_Pryout_EquationText3 returns these
        /// same two strings.
        /// </summary>
        public string Report_Shear_Pryout_EquationText1
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return "V~{cgr} = k~{cp} . N~{cpr}";
                else
                    return "V~{cp} = k~{cp} . N~{cp}";
            }
        }

        [XmlIgnore]
        public Image Report_Shear_Pryout_Equation2
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return Image.FromFile(path + @"/Images/PrintImages/CBP/CSA/CSA_Shear_Pryout_Eq2.png");
                return Image.FromFile(path + @"/Images/PrintImages/CBP/ReportCalcEquations/ReportShearCalcEquation19.png");
            }
        }

        /// <summary>
        /// Text for grouped-anchor pryout: V~{cgpr} = k~{cp} . N~{cpgr} for methods 4 and 57, and
        /// the V~{cpg}/N~{cpg} form otherwise.
        /// </summary>
        public string Report_Shear_Pryout_EquationText2
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return "V~{cgpr} = k~{cp} . N~{cpgr}";
                else
                    return "V~{cpg} = k~{cp} . N~{cpg}";
            }
        }

        [XmlIgnore]
        public Image Report_Shear_Pryout_Equation3
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return Image.FromFile(path + @"/Images/PrintImages/CBP/CSA/CSA_Shear_Pryout_Eq3.png");
                return Image.FromFile(path + @"/Images/PrintImages/CBP/ReportCalcEquations/ReportShearCalcEquation20.png");
            }
        }

        public string Report_Shear_Pryout_EquationText3
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return "V~{cgr} = k~{cp} . N~{cpr}";
                else
                    return "V~{cp} = k~{cp} . N~{cp}";
            }
        }

        [XmlIgnore]
        public Image Report_Shear_Pryout_Equation4
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return Image.FromFile(path + @"/Images/PrintImages/CBP/CSA/CSA_Shear_Pryout_Eq4.png");
                return Image.FromFile(path + @"/Images/PrintImages/CBP/ReportCalcEquations/ReportShearCalcEquation21.png");
            }
        }

        [XmlIgnore]
        public Image Report_Shear_Pryout_Equation5
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return Image.FromFile(path + @"/Images/PrintImages/CBP/CSA/CSA_Shear_Pryout_Eq5.png");
                return Image.FromFile(path + @"/Images/PrintImages/CBP/ReportCalcEquations/ReportShearCalcEquation22.png");
            }
        }

        /// <summary>
        /// This is the only pryout image that also depends on the unit setting. Under methods 4 and
        /// 57, unit 1 loads the Eq11_Imperial file and any other unit loads Eq6.
        /// </summary>
        [XmlIgnore]
        public Image Report_Shear_Pryout_Equation6
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                        return Image.FromFile(path + @"/Images/PrintImages/CBP/CSA/CSA_Shear_Pryout_Eq11_Imperial.png");
                    return Image.FromFile(path + @"/Images/PrintImages/CBP/CSA/CSA_Shear_Pryout_Eq6.png");
                }
                else
                {
                    // Under other methods, unit 1 loads ReportShearCalcEquation23 and any other
                    // unit loads the metric pryout image.
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                        return Image.FromFile(path + @"/Images/PrintImages/CBP/ReportCalcEquations/ReportShearCalcEquation23.png");
                    else
                        return Image.FromFile(path + @"/Images/PrintImages/CBP/MetricEquations/Metric_Shear_Pryout_Equation.png");
                }
            }

        }

        public string D44_Report_Shear_Pryout_RefEq
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return "Eqn. D.44";
                else if (Globals.Default.SelectedDesignMethod.Value == 1)
                    return "Eqn. D-40";
                else if (Globals.Default.SelectedDesignMethod.Value == 40)
                    return "Eqn. 17.7.3.1a";
                else
                    return "Eqn. 17.5.3.1a";
            }
        }

        public string D45_Report_Shear_Pryout_RefEq
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return "Eqn. D.45";
                else if (Globals.Default.SelectedDesignMethod.Value == 1)
                    return "Eqn. D-41";
                else if (Globals.Default.SelectedDesignMethod.Value == 40)
                    return "Eqn. 17.7.3.1b";
                else
                    return "Eqn. 17.5.3.1b";
            }
        }

        /// <summary>
        /// Picks the tension-side label that feeds the pryout equations. design.Anchor.Grouping
        /// selects the grouped or single label, and methods 4 and 57 use the r-suffixed pair while
        /// other methods use the plain pair.
        /// </summary>
        public string Ncpr_Report_Shear_Pryout
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    if (design.Anchor.Grouping)
                        return NcpgrLabel;
                    else
                        return NcprLabel;
                }
                else
                {
                    if (design.Anchor.Grouping)
                        return NcpgLabel;
                    else
                        return NcpLabel;
                }
            }
        }

        /// <summary>
        /// Pryout resistance label. Methods 4 and 57 get the r-suffixed grouped or single label,
        /// and other methods get the φ-prefixed one, in the same way as
        /// Vcbr_Report_Shear_ConcreteBreakout.
        /// </summary>
        public string Vcpr_Report_Shear_Pryout
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    if (design.Anchor.Grouping)
                        return VcpgrLabel;
                    else
                        return VcprLabel;
                }
                else
                {
                    if (design.Anchor.Grouping)
                        return φVcpgLabel;
                    else
                        return φVcpLabel;
                }
            }
        }
        #endregion
        #region Eqn. D.46 - 50

        /// <summary>
        /// For methods other than 4 and 57, images 7 to 10 come from the
        /// ReportAdhesivPryoutCalcEquation36–39 files, not from the ReportShearCalcEquation series
        /// used by images 1 to 6.
        /// </summary>
        [XmlIgnore]
        public Image Report_Shear_Pryout_Equation7
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return Image.FromFile(path + @"/Images/PrintImages/CBP/CSA/CSA_Shear_Pryout_Eq7.png");
                return Image.FromFile(path + @"/Images/PrintImages/CBP/ReportCalcEquations/ReportAdhesivPryoutCalcEquation36.png");
            }
        }

        [XmlIgnore]
        public Image Report_Shear_Pryout_Equation8
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return Image.FromFile(path + @"/Images/PrintImages/CBP/CSA/CSA_Shear_Pryout_Eq8.png");
                return Image.FromFile(path + @"/Images/PrintImages/CBP/ReportCalcEquations/ReportAdhesivPryoutCalcEquation37.png");
            }
        }

        /// <summary>
        /// Single-anchor text built from the area ratio A~{Na}/A~{Na0}, ψ~{ed,Na}, ψ~{cp,Na} and
        /// the basic strength. It carries no ψ~{ec,Na} term, which the grouped texts that follow do
        /// include.
        /// </summary>
        public string Report_Shear_Pryout_EquationText7
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return "N~{ar} = ( A~{Na} / A~{Na0} ) . ψ~{ed,Na} . ψ~{cp,Na} . N~{bar}";
                // Outside methods 4 and 57 the symbols lose the r suffix: N~{a} and N~{ba} replace
                // N~{ar} and N~{bar}.
                return "N~{a} = ( A~{Na} / A~{Na0} ) . ψ~{ed,Na} . ψ~{cp,Na} . N~{ba}";
            }
        }

        [XmlIgnore]
        public Image Report_Shear_Pryout_Equation9
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return Image.FromFile(path + @"/Images/PrintImages/CBP/CSA/CSA_Shear_Pryout_Eq9.png");
                return Image.FromFile(path + @"/Images/PrintImages/CBP/ReportCalcEquations/ReportAdhesivPryoutCalcEquation38.png");
            }
        }

        /// <summary>
        /// Grouped form that adds ψ~{ec,Na}, with N~{agr}/N~{bar} for methods 4 and 57 and
        /// N~{ag}/N~{ba} otherwise. Report_Shear_Pryout_EquationText9 returns the same strings.
        /// </summary>
        public string Report_Shear_Pryout_EquationText8
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return "N~{agr} = ( A~{Na} / A~{Na0} ) . ψ~{ec,Na} .ψ~{ed,Na} . ψ~{cp,Na} . N~{bar}";
                else
                    return "N~{ag} = ( A~{Na} / A~{Na0} ) . ψ~{ec,Na} .ψ~{ed,Na} . ψ~{cp,Na} . N~{ba}";
            }
        }

        [XmlIgnore]
        public Image Report_Shear_Pryout_Equation10
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return Image.FromFile(path + @"/Images/PrintImages/CBP/CSA/CSA_Shear_Pryout_Eq10.png");
                return Image.FromFile(path + @"/Images/PrintImages/CBP/ReportCalcEquations/ReportAdhesivPryoutCalcEquation39.png");
            }
        }

        public string Report_Shear_Pryout_EquationText9
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return "N~{agr} = ( A~{Na} / A~{Na0} ) . ψ~{ec,Na} .ψ~{ed,Na} . ψ~{cp,Na} . N~{bar}";
                else
                    return "N~{ag} = ( A~{Na} / A~{Na0} ) . ψ~{ec,Na} .ψ~{ed,Na} . ψ~{cp,Na} . N~{ba}";
            }
        }

        /// <summary>
        /// Returns 0.65 whatever method is selected, for both units.
        /// </summary>
        public double PhiC_Shear_Pryout_Value
        {
            get
            {
                // designed for CSA both metric and imperial
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return 0.65;

                return 0.65;
            }
        }
        #endregion
        #region Interaction

        /// <summary>
        /// Interaction clause heading: 4 gives CSA A23.3-14 D.8 and 57 gives CSA A23.3-19 D.8.
        /// Method 1 gives ACI 318-11 D.7 and 40 gives ACI 318-19 17.8.
        /// </summary>
        public string Report_Interaction_RefText
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4)
                    return "CSA A23.3-14 D.8";
                else if (Globals.Default.SelectedDesignMethod.Value == 57)
                    return "CSA A23.3-19 D.8";
                else if (Globals.Default.SelectedDesignMethod.Value == 1)
                    return "ACI 318-11 D.7";
                else if (Globals.Default.SelectedDesignMethod.Value == 40)
                    return "ACI 318-19 17.8";
                // Any other value falls through to ACI 318-14 17.6.
                return "ACI 318-14 17.6";
            }
        }

        /// <summary>
        /// Interaction equation label: 4 or 57 gives D.46, 1 gives D-42, 40 gives 17.8.3, and
        /// anything else gives 17.6.3.
        /// </summary>
        public string D46_Report_Interaction_RefEq
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return "Eqn. D.46";
                else if (Globals.Default.SelectedDesignMethod.Value == 1)
                    return "Eqn. D-42";
                else if (Globals.Default.SelectedDesignMethod.Value == 40)
                    return "Eqn. 17.8.3";
                else
                    return "Eqn. 17.6.3";
            }
        }

        [XmlIgnore]
        public Image Report_Interaction_Equation1
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return Image.FromFile(path + @"/Images/PrintImages/CBP/CSA/CSA_Interaction_Eq1.png");
                return Image.FromFile(path + @"/Images/PrintImages/CBP/ReportCalcEquations/ReportInteractionCalcEquation24.png");
            }
        }

        /// <summary>
        /// Interaction text with both ratios raised to 5/3. Methods 4 and 57 use the
        /// factored-to-resistance ratios N~{f}/N~{r} and V~{f}/V~{r}, and other methods use
        /// N~{ua}/φ ∙ N~{n} and V~{ua}/φ ∙ V~{n}.
        /// </summary>
        public string Report_Interaction_ACI_CSA_EquationText1
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return "( N~{f} / N~{r} )^{5/3} + ( V~{f} / V~{r} )^{5/3} <= 1.0";
                return "( N~{ua} / φ ∙ N~{n} )^{5/3} + ( V~{ua} / φ ∙ V~{n} )^{5/3} <= 1.0";
            }
        }

        /// <summary>
        /// Linear interaction text: the sum of the two ratios divided by 1.2 must not exceed 1.0.
        /// The non-CSA form wraps the whole quotient in one extra pair of parentheses and writes
        /// "." between φ and N rather than the "∙" used in the other interaction texts.
        /// </summary>
        public string Report_Interaction_EquationText1
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return "( ( N~{f} / N~{r} ) + ( V~{f} / V~{r} ) ) / 1.2 <= 1.0";
                return "( ( ( N~{ua} / φ . N~{n} ) + ( V~{ua} / φ . V~{n} ) ) / 1.2 ) <= 1.0";
            }
        }

        [XmlIgnore]
        public Image Report_Interaction_Equation2
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return Image.FromFile(path + @"/Images/PrintImages/CBP/CSA/CSA_Interaction_Eq2.png");
                return Image.FromFile(path + @"/Images/PrintImages/CBP/ReportCalcEquations/ReportInteractionCalcEquation25.png");
            }
        }

        /// <summary>
        /// Tension ratio on its own: N~{f}/N~{r} for methods 4 and 57, N~{ua}/φ ∙ N~{n} otherwise.
        /// </summary>
        public string Report_Interaction_EquationText2
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return "N~{f} / N~{r}";
                return "N~{ua} / φ ∙ N~{n}";
            }
        }

        [XmlIgnore]
        public Image Report_Interaction_Equation3
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return Image.FromFile(path + @"/Images/PrintImages/CBP/CSA/CSA_Interaction_Eq3.png");
                return Image.FromFile(path + @"/Images/PrintImages/CBP/ReportCalcEquations/ReportInteractionCalcEquation26.png");
            }
        }

        /// <summary>
        /// Shear ratio on its own: V~{f}/V~{r} for methods 4 and 57, V~{ua}/φ ∙ V~{n} otherwise.
        /// </summary>
        public string Report_Interaction_EquationText3
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return "V~{f} / V~{r}";
                return "V~{ua} / φ ∙ V~{n}";
            }
        }

        [XmlIgnore]
        public Image Report_Interaction_Equation4
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return Image.FromFile(path + @"/Images/PrintImages/CBP/CSA/CSA_Interaction_Eq4.png");
                return Image.FromFile(path + @"/Images/PrintImages/CBP/ReportCalcEquations/ReportInteractionCalcEquation27.png");
            }
        }

        [XmlIgnore]
        public Image Report_Interaction_Equation5
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return Image.FromFile(path + @"/Images/PrintImages/CBP/CSA/CSA_Interaction_Eq5.png");
                return Image.FromFile(path + @"/Images/PrintImages/CBP/ReportCalcEquations/ReportInteractionCalcEquation28.png");
            }
        }

        /// <summary>
        /// For methods 4 and 57 the tension ratio is raised to the exponent ς inside parentheses.
        /// Other methods return the bare parenthesised ratio with no exponent.
        /// </summary>
        public string Report_Interaction_EquationText5
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return "( N~{f} / N~{r} )^{ς}";
                return "( N~{ua} / φ ∙ N~{n} )";
            }
        }

        [XmlIgnore]
        public Image Report_Interaction_Equation6
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return Image.FromFile(path + @"/Images/PrintImages/CBP/CSA/CSA_Interaction_Eq6.png");
                return Image.FromFile(path + @"/Images/PrintImages/CBP/ReportCalcEquations/ReportInteractionCalcEquation29.png");
            }
        }

        /// <summary>
        /// Shear counterpart to EquationText5. In the non-CSA form the ratio has no enclosing
        /// parentheses, unlike the tension text.
        /// </summary>
        public string Report_Interaction_EquationText6
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return "( V~{f} / V~{r} )^{ς}";
                return "V~{ua} / φ ∙ V~{n}";
            }
        }
        #endregion
        #region Partial Factors

        /// <summary>
        /// RdRoLabel is used for methods 4 and 57, and OmegaLabel for every other method.
        /// </summary>
        public string Omega_Report_Factor
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                    return RdRoLabel;
                return OmegaLabel;
            }
        }

        /// <summary>
        /// Each Gamma_Phi_*_Value getter from here to Gamma_Phi_V_ConcreteBreakout_Value returns
        /// the constant 0, independent of method, unit or anchor.
        /// </summary>
        public double Gamma_Phi_N_Steel_Value
        {
            get
            {
                return 0;
            }
        }

        public double Gamma_Phi_N_Breakout_Value
        {
            get
            {
                return 0;
            }
        }

        public double Gamma_Phi_N_Pullout_Value
        {
            get
            {
                return 0;
            }
        }

        public double Gamma_Phi_N_Bond_Value
        {
            get
            {
                return 0;
            }
        }

        public double Gamma_Phi_N_Splitting_Value
        {
            get
            {
                return 0;
            }
        }

        public double Gamma_Phi_V_Steel_Value
        {
            get
            {
                return 0;
            }
        }

        public double Gamma_Phi_V_Lever_Value
        {
            get
            {
                return 0;
            }
        }

        public double Gamma_Phi_V_Pryout_Value
        {
            get
            {
                return 0;
            }
        }

        public double Gamma_Phi_V_ConcreteBreakout_Value
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Method 3 gets the γ-prefixed label and every other method, including 4 and 57, gets the
        /// Φ-prefixed one. Gamma_Phi_Mc, Gamma_Phi_Mp and Gamma_Phi_Msp below follow the same rule.
        /// </summary>
        public string Gamma_Phi_Ms
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 3)
                    return γMsLabel;
                return ΦMsLabel;
            }
        }

        public string Gamma_Phi_Mc
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 3)
                    return γMcLabel;
                return ΦMcLabel;
            }
        }

        public string Gamma_Phi_Mp
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 3)
                    return γMpLabel;
                return ΦMpLabel;
            }
        }

        public string Gamma_Phi_Msp
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 3)
                    return γMspLabel;
                return ΦMspLabel;
            }
        }

        public string CEN_Tension_SteelStrength_Ref
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 3)
                    return "Table 7.1";
                return "Table 3.4.2.1";
            }
        }

        public string CEN_Tension_ConcreteBreakout_Ref1
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 3)
                    return "Eqn. 7.1";
                return "Eqn. 6.2.3.1";
            }
        }

        public string CEN_Tension_ConcreteBreakout_Ref2
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 3)
                    return "Eqn. 7.2";
                return "Eqn. 6.2.3.2";
            }
        }
        #endregion
        #endregion
    }
}
