/*
 * Supplies the text, equation images and numbers that a printed calculation report shows for
 * anchor shear pryout, tension-shear interaction and the sectional-view result table, all as
 * read-only properties. Every getter reads Globals.Default.SelectedDesignMethod.Value when it is
 * called and branches on it. Nothing is cached, so changing the selected method changes the next
 * read at once, and each image getter opens a fresh file. Images and equation strings come in
 * pairs for each step. One branch covers method values 4 and 57, and the other branch covers every
 * other value. Numeric results come from the shared result object, and pryout labels also depend
 * on design.Anchor.Grouping.
 */
using System.Drawing;
using System.Xml.Serialization;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations;


namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP
{
    public partial class RectangularSlabBusinessObject
    {
        #region Results for Calc Statment


        #region Image
        #region Shear Pryout

        /// <summary>
        /// Loads the picture of the first pryout equation. XmlIgnore keeps XmlSerializer from
        /// trying to write or read the System.Drawing.Image, which has no public parameterless
        /// constructor. Each read calls Image.FromFile again and returns a new Image. The file
        /// stays locked until that Image is disposed, so disposing it belongs to the caller.
        /// </summary>
        [XmlIgnore]
        public System.Drawing.Image Report_Shear_Pryout_Equation1
        {
            get
            {
                // Values 4 and 57 are the two that Report_Interaction_RefText below labels with
                // CSA A23.3 references, so they share the CSA image folder. Every other value,
                // including ones with no explicit case, falls through to the generic
                // ReportCalcEquations image.
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 4 || DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    // The file name is joined to the path member with a forward slash.
                    // Image.FromFile throws if the file is missing or is not a readable image, and
                    // nothing here catches that.
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_Pryout_Eq1.png");
                }
                else
                {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportShearCalcEquation18.png");
                }

            }
        }

        /// <summary>
        /// Equation text for the first pryout line, written with &lt;sub&gt; markup that the report
        /// renders. The 4/57 branch uses the r-suffixed symbols V cgr and N cpr, and other methods
        /// use V cp and N cp.
        /// </summary>
        public string Report_Shear_Pryout_EquationText1
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 4 || DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "V<sub>cgr</sub> = k<sub>cp</sub> . N<sub>cpr</sub>";
                }
                else
                {
                    return "V<sub>cp</sub> = k<sub>cp</sub> . N<sub>cp</sub>";
                }
            }
        }
        /// <summary>
        /// Image for the second pryout equation, following the same 4/57 test. The CSA folder
        /// numbering (Eq2) and the generic numbering (Equation19) advance together across Equation1
        /// to Equation5, so the two folders stay aligned step by step.
        /// </summary>
        [XmlIgnore]
        public System.Drawing.Image Report_Shear_Pryout_Equation2
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 4 || DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_Pryout_Eq2.png");
                }
                else
                {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportShearCalcEquation19.png");
                }
            }
        }
        /// <summary>
        /// Group form of the pryout equation text. Both branches multiply the same k cp factor by
        /// the grouped tension term: N cpgr for 4/57 and N cpg otherwise.
        /// </summary>
        public string Report_Shear_Pryout_EquationText2
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 4 || DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "V<sub>cgpr</sub> = k<sub>cp</sub> . N<sub>cpgr</sub>";
                }
                else
                {
                    return "V<sub>cpg</sub> = k<sub>cp</sub> . N<sub>cpg</sub>";
                }

            }
        }
        /// <summary>
        /// Image for the third pryout step, loaded from CSA_Shear_Pryout_Eq3 or
        /// ReportShearCalcEquation20 with the same branch rule as the first two.
        /// </summary>
        [XmlIgnore]
        public System.Drawing.Image Report_Shear_Pryout_Equation3
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 4 || DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_Pryout_Eq3.png");
                }
                else
                {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportShearCalcEquation20.png");
                }

            }
        }
        /// <summary>
        /// Third equation text. It returns exactly the same two strings as
        /// Report_Shear_Pryout_EquationText1, so editing one does not change the other.
        /// </summary>
        public string Report_Shear_Pryout_EquationText3
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 4 || DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "V<sub>cgr</sub> = k<sub>cp</sub> . N<sub>cpr</sub>";
                }
                else
                {
                    return "V<sub>cp</sub> = k<sub>cp</sub> . N<sub>cp</sub>";
                }

            }
        }
        /// <summary>
        /// Fourth pryout image. No EquationText4 property stands beside it here, so for this step
        /// the report gets only the picture from this file.
        /// </summary>
        [XmlIgnore]
        public System.Drawing.Image Report_Shear_Pryout_Equation4
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 4 || DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_Pryout_Eq4.png");
                }
                else
                {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportShearCalcEquation21.png");
                }

            }
        }
        /// <summary>
        /// Fifth pryout image. It uses the same two-way choice, with CSA Eq5 against generic
        /// Equation22.
        /// </summary>
        [XmlIgnore]
        public System.Drawing.Image Report_Shear_Pryout_Equation5
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 4 || DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_Pryout_Eq5.png");
                }
                else
                {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportShearCalcEquation22.png");
                }

            }
        }
        /// <summary>
        /// Unlike the other pryout images, this one branches twice: first on the design method and
        /// then on ToCurrentDesignUnit. That gives four possible files. For example, method 57 with
        /// unit value 1 loads CSA_Shear_Pryout_Eq11_Imperial, and method 1 with unit value 0 loads
        /// Metric_Shear_Pryout_Equation.
        /// </summary>
        [XmlIgnore]
        public System.Drawing.Image Report_Shear_Pryout_Equation6
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 4 || DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    // In the CSA branch, unit value 1 selects the file whose name carries
                    // Imperial. Any other unit value falls to CSA_Shear_Pryout_Eq6.
                    if (DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == 1)
                    {
                        return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_Pryout_Eq11_Imperial.png");
                    }
                    else
                    {
                        return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_Pryout_Eq6.png");
                    }

                }
                else
                {
                    // In the generic branch, unit value 1 keeps the ReportCalcEquations numbering
                    // (Equation23). Any other unit value switches to the MetricEquations folder.
                    if (DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == 1)
                    {
                        return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportShearCalcEquation23.png");
                    }
                    else
                    {
                        return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/MetricEquations/Metric_Shear_Pryout_Equation.png");
                    }

                }
            }
        }
        /// <summary>
        /// Reference label for the single-anchor pryout equation. Four outcomes are tested in
        /// order: 4 or 57, then 1, then 40. Any remaining value, 3 included, gets the final string.
        /// </summary>
        public string D44_Report_Shear_Pryout_RefEq
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 4 || DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "Eqn. D.44";
                }
                else if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 1)
                {
                    return "Eqn. D-40";
                }

                else if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 40)
                {
                    return "Eqn. 17.7.3.1a";
                }
                else
                {
                    // Catch-all reference. Every method value not tested above reaches this label,
                    // so adding a method needs its own branch before this one.
                    return "Eqn. 17.5.3.1a";
                }

            }
        }
        /// <summary>
        /// Reference label for the group pryout equation. It mirrors D44_Report_Shear_Pryout_RefEq
        /// branch for branch, with each string one number or letter later (D.44→D.45, D-40→D-41,
        /// a→b).
        /// </summary>
        public string D45_Report_Shear_Pryout_RefEq
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 4 || DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "Eqn. D.45";
                }
                else if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 1)
                {
                    return "Eqn. D-41";
                }

                else if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 40)
                {
                    return "Eqn. 17.7.3.1b";
                }
                else
                {
                    return "Eqn. 17.5.3.1b";
                }

            }
        }
        /// <summary>
        /// Picks which tension-capacity label the pryout line shows. The 4/57 branch chooses
        /// between the r-suffixed labels, other methods choose between the plain ones, and
        /// design.Anchor.Grouping decides group or single. The four label members are defined
        /// elsewhere in the class.
        /// </summary>
        public string Ncpr_Report_Shear_Pryout
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 4 || DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    // Reads design.Anchor.Grouping directly, so design and its Anchor must already
                    // be set when this property is read.
                    if (design.Anchor.Grouping)
                    {
                        return NcpgrLabel;
                    }
                    else
                    {
                        return NcprLabel;
                    }

                }
                else
                {
                    if (design.Anchor.Grouping)
                    {
                        return NcpgLabel;
                    }
                    else
                    {
                        return NcpLabel;
                    }

                }
            }
        }

        /// <summary>
        /// Same four-way choice as Ncpr_Report_Shear_Pryout, for the shear pryout capacity label.
        /// </summary>
        public string Vcpr_Report_Shear_Pryout
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 4 || DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    if (design.Anchor.Grouping)
                    {
                        return VcpgrLabel;
                    }
                    else
                    {
                        return VcprLabel;
                    }
                }

                else
                {
                    // In the non-4/57 branch the returned labels are the φ-prefixed ones. The 4/57
                    // labels carry no φ.
                    if (design.Anchor.Grouping)
                    {
                        return φVcpgLabel;
                    }

                    else
                    {
                        return φVcpLabel;
                    }
                }
            }
        }

        #endregion

        #region Nac

        /// <summary>
        /// Image for the single-anchor tension term that feeds pryout. The CSA folder keeps
        /// counting (Eq7), while the generic side switches to the ReportAdhesivPryoutCalcEquation
        /// series at 36.
        /// </summary>
        [XmlIgnore]
        public System.Drawing.Image Report_Shear_Pryout_Equation7
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 4 || DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_Pryout_Eq7.png");
                }
                else
                {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportAdhesivPryoutCalcEquation36.png");
                }

            }
        }
        /// <summary>
        /// Second image of that single-anchor block: CSA Eq8 or generic Equation37.
        /// </summary>
        [XmlIgnore]
        public System.Drawing.Image Report_Shear_Pryout_Equation8
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 4 || DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_Pryout_Eq8.png");
                }
                else
                {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportAdhesivPryoutCalcEquation37.png");
                }

            }
        }
        /// <summary>
        /// Text form of the single-anchor tension expression. It is an area ratio times the ψ ed
        /// and ψ cp factors times the basic value. The 4/57 branch writes N ar and N bar, and other
        /// methods write N a and N ba.
        /// </summary>
        public string Report_Shear_Pryout_EquationText7
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 4 || DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "N<sub>ar</sub> = ( A<sub>Na</sub> / A<sub>Na0</sub> ) . ψ<sub>ed,Na</sub> . ψ<sub>cp,Na</sub> . N<sub>bar</sub>";
                }
                else
                {
                    return "N<sub>a</sub> = ( A<sub>Na</sub> / A<sub>Na0</sub> ) . ψ<sub>ed,Na</sub> . ψ<sub>cp,Na</sub> . N<sub>ba</sub>";
                }

            }
        }

        #endregion

        #region Nag

        /// <summary>
        /// Group tension image, CSA Eq9 or generic Equation38.
        /// </summary>
        [XmlIgnore]
        public System.Drawing.Image Report_Shear_Pryout_Equation9
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 4 || DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_Pryout_Eq9.png");
                }
                else
                {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportAdhesivPryoutCalcEquation38.png");
                }

            }
        }
        /// <summary>
        /// Group tension expression text. It adds the ψ ec,Na eccentricity factor that the
        /// single-anchor text in EquationText7 lacks.
        /// </summary>
        public string Report_Shear_Pryout_EquationText8
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 4 || DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "N<sub>agr</sub> = ( A<sub>Na</sub> / A<sub>Na0</sub> ) . ψ<sub>ec,Na</sub> .ψ<sub>ed,Na</sub> . ψ<sub>cp,Na</sub> . N<sub>bar</sub>";
                }
                else
                {
                    return "N<sub>ag</sub> = ( A<sub>Na</sub> / A<sub>Na0</sub> ) . ψ<sub>ec,Na</sub> .ψ<sub>ed,Na</sub> . ψ<sub>cp,Na</sub> . N<sub>ba</sub>";
                }

            }
        }

        #endregion

        /// <summary>
        /// One more group-block image, CSA Eq10 or generic Equation39. The numbering is independent
        /// of the EquationText suffixes: Equation10 sits next to EquationText9.
        /// </summary>
        [XmlIgnore]
        public System.Drawing.Image Report_Shear_Pryout_Equation10
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 4 || DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_Pryout_Eq10.png");
                }
                else
                {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportAdhesivPryoutCalcEquation39.png");
                }
            }
        }
        /// <summary>
        /// Returns the same two strings as Report_Shear_Pryout_EquationText8.
        /// </summary>
        public string Report_Shear_Pryout_EquationText9
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 4 || DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "N<sub>agr</sub> = ( A<sub>Na</sub> / A<sub>Na0</sub> ) . ψ<sub>ec,Na</sub> .ψ<sub>ed,Na</sub> . ψ<sub>cp,Na</sub> . N<sub>bar</sub>";
                }
                else
                {
                    return "N<sub>ag</sub> = ( A<sub>Na</sub> / A<sub>Na0</sub> ) . ψ<sub>ec,Na</sub> .ψ<sub>ed,Na</sub> . ψ<sub>cp,Na</sub> . N<sub>ba</sub>";
                }

            }
        }

        /// <summary>
        /// Concrete strength-reduction factor printed with the pryout result. For 4/57 it is a
        /// fixed number; for every other method it is read from the calculation result.
        /// </summary>
        public double PhiC_Shear_Pryout_Value
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 4 || DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    // Fixed at 0.65 for the 4/57 branch whatever the calculation stored.
                    return 0.65;

                }
                else
                {
                    // Unlike the Gamma_Phi_* properties below, this dereferences
                    // result.Shear.Pryout with no null test. Reading it under a method other than
                    // 4 or 57 therefore requires those objects to exist.
                    return result.Shear.Pryout.PhiConcrete;
                }
            }
        }
        #endregion

        #region Interaction for Tension and shear

        /// <summary>
        /// Code-section heading for the interaction check. Here 4 and 57 are tested separately
        /// because their headings differ by edition, and any value other than 4, 57, 1 or 40 gets
        /// the last heading.
        /// </summary>
        public string Report_Interaction_RefText
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 4)
                { return "CSA A23.3-14 D.8"; }
                else if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                { return "CSA A23.3-19 D.8"; }
                else if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 1)
                {
                    return "ACI 318-11 D.7";

                }

                else if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 40)
                {
                    return "ACI 318-19 17.8";
                }
                else
                {
                    return "ACI 318-14 17.6";
                }
            }
        }
        /// <summary>
        /// Equation reference for the interaction check, with the same branch order as the pryout
        /// references: 4/57 first, then 1, then 40, then the catch-all.
        /// </summary>
        public string D46_Report_Interaction_RefEq
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 4 || DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "Eqn. D.46";
                }
                else if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 1)
                {
                    return "Eqn. D-42";
                }

                else if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 40)
                {
                    return "Eqn. 17.8.3";
                }
                else
                {
                    return "Eqn. 17.6.3";
                }
            }
        }

        /// <summary>
        /// First interaction image. The CSA side uses CSA_Interaction_Eq1 and the generic side
        /// ReportInteractionCalcEquation24, and the pairs continue in step through Equation6.
        /// </summary>
        [XmlIgnore]
        public System.Drawing.Image Report_Interaction_Equation1
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 4 || DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Interaction_Eq1.png");
                }
                else
                {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportInteractionCalcEquation24.png");
                }

            }
        }
        /// <summary>
        /// The 5/3-power interaction written out. It is only display text and no value is computed
        /// here. As it reads, a tension ratio of 0.6 and a shear ratio of 0.5 give about 0.427 +
        /// 0.315 = 0.742, which is at most 1.0.
        /// </summary>
        public string Report_Interaction_ACI_CSA_EquationText1
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 4 || DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "( N<sub>f</sub> / N<sub>r</sub> )<sup>5/3</sup> + ( V<sub>f</sub> / V<sub>r</sub> )<sup>5/3</sup> <= 1.0";
                }
                else
                {
                    return "( N<sub>ua</sub> / φ ∙ N<sub>n</sub> )<sup>5/3</sup> + ( V<sub>ua</sub> / φ ∙ V<sub>n</sub> )<sup>5/3</sup> <= 1.0";
                }

            }
        }

        /// <summary>
        /// The linear interaction written out, again as text only. With the same ratios, (0.6 +
        /// 0.5) / 1.2 ≈ 0.917, which is at most 1.0. The 4/57 form uses factored over resisting
        /// symbols, and other methods use demand over φ times nominal.
        /// </summary>
        public string Report_Interaction_EquationText1
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 4 || DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "( ( N<sub>f</sub> / N<sub>r</sub> ) + ( V<sub>f</sub> / V<sub>r</sub> ) ) / 1.2 <= 1.0";
                }
                else
                {
                    return "( ( ( N<sub>ua</sub> / φ . N<sub>n</sub> ) + ( V<sub>ua</sub> / φ . V<sub>n</sub> ) ) / 1.2 ) <= 1.0";
                }

            }
        }
        /// <summary>
        /// Second interaction image, CSA Eq2 or generic Equation25.
        /// </summary>
        [XmlIgnore]
        public System.Drawing.Image Report_Interaction_Equation2
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 4 || DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Interaction_Eq2.png");

                }
                else
                {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportInteractionCalcEquation25.png");
                }
            }
        }
        /// <summary>
        /// Tension ratio alone, with the same symbol split as the full expressions above.
        /// </summary>
        public string Report_Interaction_EquationText2
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 4 || DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "N<sub>f</sub> / N<sub>r</sub>";
                }
                else
                {
                    return "N<sub>ua</sub> / φ ∙ N<sub>n</sub>";
                }

            }
        }
        /// <summary>
        /// Third interaction image, CSA Eq3 or generic Equation26.
        /// </summary>
        [XmlIgnore]
        public System.Drawing.Image Report_Interaction_Equation3
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 4 || DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Interaction_Eq3.png");
                }
                else
                {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportInteractionCalcEquation26.png");
                }
            }
        }
        /// <summary>
        /// Shear ratio alone, the counterpart of EquationText2.
        /// </summary>
        public string Report_Interaction_EquationText3
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 4 || DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "V<sub>f</sub> / V<sub>r</sub>";
                }
                else
                {
                    return "V<sub>ua</sub> / φ ∙ V<sub>n</sub>";
                }
            }
        }
        /// <summary>
        /// Fourth interaction image. As with pryout Equation4, no matching text property follows
        /// it.
        /// </summary>
        [XmlIgnore]
        public System.Drawing.Image Report_Interaction_Equation4
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 4 || DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Interaction_Eq4.png");
                }
                else
                {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportInteractionCalcEquation27.png");
                }
            }
        }
        /// <summary>
        /// Fifth interaction image, CSA Eq5 or generic Equation28.
        /// </summary>
        [XmlIgnore]
        public System.Drawing.Image Report_Interaction_Equation5
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 4 || DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Interaction_Eq5.png");
                }
                else
                {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportInteractionCalcEquation28.png");
                }
            }
        }
        /// <summary>
        /// Tension ratio with an exponent. Only the 4/57 text raises it to the ς power, and the
        /// other text is the bare ratio in parentheses.
        /// </summary>
        public string Report_Interaction_EquationText5
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 4 || DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "( N<sub>f</sub> / N<sub>r</sub> )<sup>ς</sup>";
                }
                else
                {
                    return "( N<sub>ua</sub> / φ ∙ N<sub>n</sub> )";
                }
            }
        }
        /// <summary>
        /// Sixth interaction image, CSA Eq6 or generic Equation29.
        /// </summary>
        [XmlIgnore]
        public System.Drawing.Image Report_Interaction_Equation6
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 4 || DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Interaction_Eq6.png");
                }
                else
                {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportInteractionCalcEquation29.png");
                }
            }
        }
        /// <summary>
        /// Shear counterpart of EquationText5. Again only the 4/57 text carries the ς exponent.
        /// </summary>
        public string Report_Interaction_EquationText6
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 4 || DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "( V<sub>f</sub> / V<sub>r</sub> )<sup>ς</sup>";
                }
                else
                {
                    return "V<sub>ua</sub> / φ ∙ V<sub>n</sub>";
                }
            }
        }
       
        #endregion

        #endregion

        #region Result for Sectional View

        /// <summary>
        /// Label for the overstrength factor column in the sectional view. The 4/57 branch uses
        /// RdRoLabel and all others OmegaLabel, both defined elsewhere in the class.
        /// </summary>
        public string Omega_Report_Factor
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 4 || DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {

                    return RdRoLabel;
                }
                else
                {
                    return OmegaLabel;
                }
            }
        }

       
        /// <summary>
        /// First of eight numeric factor properties that share one shape. Each returns 0 unless
        /// result and the needed sub-result exist. When they do, method value 3 gets the plain
        /// gamma value and any other value gets the Inv value stored next to it.
        /// </summary>
        public double Gamma_Phi_N_Steel_Value
        {
            get
            {
                // The checks run left to right and stop at the first null, so a report built
                // before any calculation shows 0 instead of throwing.
                if (result != null && result.Tension != null && result.Tension.Steel != null)
                {
                    if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                    {
                        return result.Tension.Steel.GammaN;
                    }
                    else
                    {
                        return result.Tension.Steel.GammaNInv;
                    }
                }
                else
                {
                    // A zero here means no result was available, not a computed factor of zero.
                    return 0;
                }
            }
        }

        /// <summary>
        /// Tension breakout factor. Under a method other than 3 it reads GammaNBreakoutInv, not a
        /// field named GammaNInv.
        /// </summary>
        public double Gamma_Phi_N_Breakout_Value
        {
            get
            {
                if (result != null && result.Tension != null && result.Tension.Breakout != null)
                {
                    if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                    {
                        return result.Tension.Breakout.GammaN;
                    }
                    else
                    {
                        return result.Tension.Breakout.GammaNBreakoutInv;
                    }
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Tension pullout factor, from Pullout.Gamma or Pullout.GammaInv with the same null guard.
        /// </summary>
        public double Gamma_Phi_N_Pullout_Value
        {
            get
            {
                if (result != null && result.Tension != null && result.Tension.Pullout != null)
                {
                    if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                    {
                        return result.Tension.Pullout.Gamma;
                    }
                    else
                    {
                        return result.Tension.Pullout.GammaInv;
                    }
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Bond factor, from Bond.GammaN or Bond.GammaNInv. It is 0 when result.Tension.Bond is
        /// null.
        /// </summary>
        public double Gamma_Phi_N_Bond_Value
        {
            get
            {
                if (result != null && result.Tension != null && result.Tension.Bond != null)
                {
                    if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                    {
                        return result.Tension.Bond.GammaN;
                    }
                    else
                    {
                        return result.Tension.Bond.GammaNInv;
                    }
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Splitting factor, read from result.Tension.Split through its underscore-named
        /// Gamma_Split and Gamma_Split_Inv fields.
        /// </summary>
        public double Gamma_Phi_N_Splitting_Value
        {
            get
            {
                if (result != null && result.Tension != null && result.Tension.Split != null)
                {
                    if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                    {
                        return result.Tension.Split.Gamma_Split;
                    }
                    else
                    {
                        return result.Tension.Split.Gamma_Split_Inv;
                    }
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Shear steel factor. It switches the guard to result.Shear and reads the GammaVSteel
        /// pair.
        /// </summary>
        public double Gamma_Phi_V_Steel_Value
        {
            get
            {
                if (result != null && result.Shear != null && result.Shear.Steel != null)
                {
                    if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                    {
                        return result.Shear.Steel.GammaVSteel;
                    }
                    else
                    {
                        return result.Shear.Steel.GammaVSteelInv;
                    }
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Shear steel factor with lever arm, guarded on result.Shear.SteelLever.
        /// </summary>
        public double Gamma_Phi_V_Lever_Value
        {
            get
            {
                if (result != null && result.Shear != null && result.Shear.SteelLever != null)
                {
                    if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                    {
                        return result.Shear.SteelLever.GammaLever;
                    }
                    else
                    {
                        return result.Shear.SteelLever.GammaLeverInv;
                    }
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Shear pryout factor, guarded on result.Shear.Pryout. This is the same object
        /// PhiC_Shear_Pryout_Value reads without a guard.
        /// </summary>
        public double Gamma_Phi_V_Pryout_Value
        {
            get
            {
                if (result != null && result.Shear != null && result.Shear.Pryout != null)
                {
                    if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                    {
                        return result.Shear.Pryout.Gamma;
                    }
                    else
                    {
                        return result.Shear.Pryout.GammaInv;
                    }
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Shear concrete breakout factor, guarded on result.Shear.Breakout.
        /// </summary>
        public double Gamma_Phi_V_ConcreteBreakout_Value
        {
            get
            {
                if (result != null && result.Shear != null && result.Shear.Breakout != null)
                {
                    if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                    {
                        return result.Shear.Breakout.Gamma;
                    }
                    else
                    {
                        return result.Shear.Breakout.GammaInv;
                    }
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Column label paired with the steel factors. Method 3 gets the γ-prefixed label and every
        /// other value the Φ-prefixed one, which matches the value switch in the Gamma_Phi_*_Value
        /// properties.
        /// </summary>
        public string Gamma_Phi_Ms
        {
            get
            {

                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                {
                    return γMsLabel;
                }
                else
                {
                    return ΦMsLabel;
                }
            }
        }
        /// <summary>
        /// Concrete-factor label, with the same method-3 switch between the γ and Φ forms.
        /// </summary>
        public string Gamma_Phi_Mc
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                {
                    return γMcLabel;
                }
                else
                {
                    return ΦMcLabel;
                }
            }
        }

        /// <summary>
        /// Pullout-factor label, with the same method-3 switch.
        /// </summary>
        public string Gamma_Phi_Mp
        {
            get
            {

                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                {
                    return γMpLabel;
                }
                else
                {
                    return ΦMpLabel;
                }
            }
        }

        /// <summary>
        /// Splitting-factor label, with the same method-3 switch.
        /// </summary>
        public string Gamma_Phi_Msp
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                {
                    return γMspLabel;
                }
                else
                {
                    return ΦMspLabel;
                }
            }
        }

        /// <summary>
        /// Start of the reference strings for the sectional view. Each one returns one string for
        /// method value 3 and another for any other value, with no separate case for 1, 4, 40 or
        /// 57.
        /// </summary>
        public string CEN_Tension_SteelStrength_Ref
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                {
                    return "Table 7.1";
                }
                else
                {
                    return "Table 3.4.2.1";
                }

            }
        }

        /// <summary>
        /// First concrete-breakout reference in tension.
        /// </summary>
        public string CEN_Tension_ConcreteBreakout_Ref1
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                {
                    return "Eqn. 7.1";
                }
                else
                {
                    return "Eqn. 6.2.3.1";
                }

            }
        }

        /// <summary>
        /// Second concrete-breakout reference in tension.
        /// </summary>
        public string CEN_Tension_ConcreteBreakout_Ref2
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                {
                    return "Eqn. 7.2";
                }
                else
                {
                    return "Eqn. 6.2.3.2";
                }

            }
        }

        /// <summary>
        /// Table reference for tension breakout. It returns the same strings as
        /// CEN_Tension_SteelStrength_Ref.
        /// </summary>
        public string CEN_Tension_ConcreteBreakout_Ref3
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                {
                    return "Table 7.1";
                }
                else
                {
                    return "Table 3.4.2.1";
                }
            }
        }

        /// <summary>
        /// Pullout table reference. It also matches CEN_Tension_SteelStrength_Ref.
        /// </summary>
        public string CEN_Tension_Pullout_Ref
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                {
                    return "Table 7.1";
                }
                else
                {
                    return "Table 3.4.2.1";
                }
            }
        }

        /// <summary>
        /// First bond reference. CEN_Shear_Pryout2_Ref3 returns these same strings.
        /// </summary>
        public string CEN_Tension_Bond_Ref1
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                {
                    return "Eqn. 7.13";
                }
                else
                {
                    return "Eqn. 6.2.5.1";
                }
            }
        }

        /// <summary>
        /// Second bond reference. CEN_Shear_Pryout2_Ref4 returns these same strings.
        /// </summary>
        public string CEN_Tension_Bond_Ref2
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                {
                    return "Eqn. 7.14";
                }
                else
                {
                    return "Eqn. 6.2.5.2";
                }
            }
        }

        /// <summary>
        /// Bond table reference. For method 3 it gives a different table label from the other
        /// tension table references.
        /// </summary>
        public string CEN_Tension_Bond_Ref3
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                {
                    return "Table 17.3.1.1";
                }
                else
                {
                    return "Table 3.4.2.1";
                }
            }
        }

        /// <summary>
        /// First splitting reference.
        /// </summary>
        public string CEN_Tension_Splitting_Ref1
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                {
                    return "Eqn. 7.23";
                }
                else
                {
                    return "Eqn. 6.2.6.2(2)";
                }
            }
        }

        /// <summary>
        /// Second splitting reference. For method 3 it is an equation, and otherwise it is the
        /// shared tension table.
        /// </summary>
        public string CEN_Tension_Splitting_Ref2
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                {
                    return "Eqn. 7.1";
                }
                else
                {
                    return "Table 3.4.2.1";
                }
            }
        }

        /// <summary>
        /// First shear steel reference.
        /// </summary>
        public string CEN_Shear_SteelStrength_Ref1
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                {
                    return "Eqn. 7.2";
                }
                else
                {
                    return "Eqn. 7.2.2.2(1)";
                }
            }
        }

        /// <summary>
        /// Shear steel table reference. The shear pryout Ref5 properties return the same strings.
        /// </summary>
        public string CEN_Shear_SteelStrength_Ref2
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                {
                    return "Table 7.2";
                }
                else
                {
                    return "Table 3.4.3.1";
                }
            }
        }

        /// <summary>
        /// First lever-arm reference.
        /// </summary>
        public string CEN_Shear_LeverArm_Ref1
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                {
                    return "Eqn. 7.37";
                }
                else
                {
                    return "Eqn. 7.2.2.3(1)";
                }
            }
        }

        /// <summary>
        /// Second lever-arm reference.
        /// </summary>
        public string CEN_Shear_LeverArm_Ref2
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                {
                    return "Eqn. 7.38";
                }
                else
                {
                    return "Eqn. 7.2.2.3(2)";
                }
            }
        }

        /// <summary>
        /// Third lever-arm reference. It has text only for method 3.
        /// </summary>
        public string CEN_Shear_LeverArm_Ref3
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                {
                    return "Eqn. 6.2";
                }
                else
                {
                    // Returns a single space rather than an empty string when the method is not 3.
                    return " ";
                }
            }
        }

        /// <summary>
        /// Fourth lever-arm reference, the reverse of Ref3: it has text only when the method is not
        /// 3.
        /// </summary>
        public string CEN_Shear_LeverArm_Ref4
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                {
                    // Under method 3 this slot holds a single space, so Ref3 and Ref4 never both
                    // carry text.
                    return " ";
                }
                else
                {
                    return  "Table 3.4.3.1";
                }
            }
        }

        /// <summary>
        /// First single-anchor shear pryout reference. For method 3 both pryout sets start with the
        /// same 7.39a label.
        /// </summary>
        public string CEN_Shear_Pryout1_Ref1
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                {
                    return "Eqn. 7.39a";
                }
                else
                {
                    return "Eqn. 7.2.4.1(1)";
                }
            }
        }

        /// <summary>
        /// Second single-anchor pryout reference. For method 3 it matches CEN_Shear_Pryout2_Ref2.
        /// </summary>
        public string CEN_Shear_Pryout1_Ref2
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                {
                    return "Eqn. 7.39b";
                }
                else
                {
                    return "Eqn. 7.2.4.1(2)";
                }
            }
        }

        /// <summary>
        /// Breakout equation reference inside pryout. It returns the same strings as
        /// CEN_Tension_ConcreteBreakout_Ref1.
        /// </summary>
        public string CEN_Shear_Pryout1_Ref3
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                {
                    return "Eqn. 7.1";
                }
                else
                {
                    return "Eqn. 6.2.3.1";
                }
            }
        }

        /// <summary>
        /// Second breakout reference inside pryout, the same as CEN_Tension_ConcreteBreakout_Ref2.
        /// </summary>
        public string CEN_Shear_Pryout1_Ref4
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                {
                    return "Eqn. 7.2";
                }
                else
                {
                    return "Eqn. 6.2.3.2";
                }
            }
        }

        /// <summary>
        /// Table reference closing the first pryout set.
        /// </summary>
        public string CEN_Shear_Pryout1_Ref5
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                {
                    return "Table 7.2";
                }
                else
                {
                    return "Table 3.4.3.1";
                }
            }
        }

        /// <summary>
        /// Second pryout set. It differs from the first only in the non-3 branch, (3) against (1).
        /// </summary>
        public string CEN_Shear_Pryout2_Ref1
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                {
                    return "Eqn. 7.39a";
                }
                else
                {
                    return "Eqn. 7.2.4.1(3)";
                }
            }
        }

        /// <summary>
        /// Second reference of the second pryout set, (4) in the non-3 branch.
        /// </summary>
        public string CEN_Shear_Pryout2_Ref2
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                {
                    return "Eqn. 7.39b";
                }
                else
                {
                    return "Eqn. 7.2.4.1(4)";
                }
            }
        }

        /// <summary>
        /// Bond equation inside the second pryout set, the same strings as CEN_Tension_Bond_Ref1.
        /// </summary>
        public string CEN_Shear_Pryout2_Ref3
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                {
                    return "Eqn. 7.13";
                }
                else
                {
                    return "Eqn. 6.2.5.1";
                }
            }
        }

        /// <summary>
        /// Second bond equation inside the second pryout set, the same as CEN_Tension_Bond_Ref2.
        /// </summary>
        public string CEN_Shear_Pryout2_Ref4
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                {
                    return "Eqn. 7.14";
                }
                else
                {
                    return "Eqn. 6.2.5.2";
                }
            }
        }

        /// <summary>
        /// Table reference closing the second pryout set. It returns the same strings as
        /// CEN_Shear_Pryout1_Ref5.
        /// </summary>
        public string CEN_Shear_Pryout2_Ref5
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                {
                    return "Table 7.2";
                }
                else
                {
                    return "Table 3.4.3.1";
                }
            }
        }


        #endregion


    }

}
