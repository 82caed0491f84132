/*
 * Supplies the text that a rectangular slab design report shows: equation and table references,
 * symbol labels, full equation lines and a few localized captions, all as read-only string
 * properties. Most values are fixed literals, but a few getters switch on the global
 * Globals.Default.SelectedDesignMethod.Value or Globals.Default.ToCurrentDesignUnit. They re-read
 * those globals on every get and cache nothing, so a report built after a change picks up the new
 * selection. Labels use a small markup of ~{…} and ^{…} groups that is passed through as-is for
 * the report renderer to interpret. The private TriggerCalculation helper reruns the slab
 * calculation only when its three guard conditions allow it.
 */
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP
{
    public partial class RectangularSlabBusinessObject
    {
        public string CEN_Shear_ConcreteBreakout_Ref1
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 3)
                {
                    return "Eqn. 7.40";
                }

                return "Eqn. 7.2.3.1";
            }
        }

        public string CEN_Shear_ConcreteBreakout_Ref2
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 3)
                {
                    return "Eqn. 7.41";
                }

                return "Eqn. 7.2.3.2(1)";
            }
        }

        public string CEN_Shear_ConcreteBreakout_Ref3
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 3)
                {
                    return "Eqn. 7.42";
                }

                return "Eqn. 7.2.3.2(2)";
            }
        }

        public string CEN_Shear_ConcreteBreakout_Ref4
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 3)
                {
                    return "Eqn. 7.43";
                }

                return "Eqn. 7.2.3.2(3)";
            }
        }

        public string CEN_Shear_ConcreteBreakout_Ref5
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 3)
                {
                    return "Table 7.2";
                }

                return "Table 3.4.3.1";
            }
        }

        /// <summary>
        /// Only method 3 has a reference here ("Eqn. 7.54"). Every other method gets a single
        /// space, not an empty string, so callers always receive a non-empty value even when there
        /// is nothing to cite.
        /// </summary>
        public string CEN_Interaction_Ref1
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 3)
                {
                    return "Eqn. 7.54";
                }

                return " ";
            }
        }

        /// <summary>
        /// Method 3 gives "Eqn. 7.55". Unlike Ref1, the fallback is a real reference, "Eqn.
        /// 8.2.1(1)", so both branches return text.
        /// </summary>
        public string CEN_Interaction_Ref2
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 3)
                {
                    return "Eqn. 7.55";
                }

                return "Eqn. 8.2.1(1)";
            }
        }

        /// <summary>
        /// From here the symbol labels are constant expression-bodied properties. They never read
        /// state, so every instance and every design method gets the same text. The ~{…} group
        /// holds the text set after the base letter, for example A~{Nc} pairs "A" with "Nc".
        /// </summary>
        public string AncLabel => "A~{Nc}";

        public string Anc0Label => "A~{Nc0}";

        public string AbrgLabel => "A~{brg}";

        public string ANaLabel => "A~{Na}";

        public string ANa0Label => "A~{Na0}";

        public string AVcLabel => "A~{Vc}";

        public string AVc0Label => "A~{Vc0}";

        public string a3Label => "a~{3}";

        public string CminLabel => "c~{min}";

        public string CLabel => "c";

        public string CaminLabel => "C~{amin}";

        public string CacLabel => "c~{ac}";

        public string cNaLabel => "c~{Na}";

        public string caminLabel => "c~{a,min}";

        public string ca1Label => "c~{a1}";

        public string ca2Label => "c~{a2}";

        /// <summary>
        /// Two similar labels differ only in where the prime sits: this one puts it on the base
        /// letter (c'~{a1}), and ca1PLabel puts it inside the group (c~{a1'}).
        /// </summary>
        public string ca1NewLabel => "c'~{a1}";

        public string ca1PLabel => "c~{a1'}";

        public string daLabel => "d~{a}";

        public string ehLabel => "e~{h}";

        public string e1Label => "e~{1}";

        public string fcLabel => "f'~{c}";

        public string fuminLabel => "f~{u,min}";

        /// <summary>
        /// Uses a typographic right quote (’) as the prime, while fcLabel uses a straight
        /// apostrophe, so a text search for one form will not find the other.
        /// </summary>
        public string hef2Label => "h’~{ef}";

        public string HefLabel => "h~{ef}";

        public string HnomLabel => "h~{nom}";

        public string HminLabel => "h~{min}";

        public string kcLabel => "k~{c}";

        public string kcpLabel => "k~{cp}";

        public string leLabel => "l~{e}";

        public string MsLabel => "M~{s}";

        /// <summary>
        /// Combines a subscript group with a superscript group (^{0}). Other labels in this file
        /// use the same ^{…} form for the zero-superscript basic values.
        /// </summary>
        public string Ms0Label => "M~{s}^{0}";

        public string NbLabel => "N~{b}";

        public string NbaLabel => "N~{ba}";

        /// <summary>
        /// The only symbol label that depends on the design method. A value of 4 or 57 gives
        /// "N~{sar}", the same text NsarLabel returns, and any other value gives "N~{n}". A method
        /// value of 3 therefore falls into the "N~{n}" branch.
        /// </summary>
        public string NnLabel
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "N~{sar}";
                }

                return "N~{n}";
            }
        }

        /// <summary>
        /// The factor 1.2 is part of the label text itself. The same "1.2N~{sa}" term appears as
        /// the denominator in AnchorDuctilityEqu1.
        /// </summary>
        public string NsLabel => "1.2N~{sa}";

        public string NsaLabel => "N~{sa}";

        public string NuaLabel => "N~{ua}";

        /// <summary>
        /// Includes the φ prefix even though the name has none, and returns exactly the same string
        /// as φNcbgLabel.
        /// </summary>
        public string NcbgLabel => "φN~{cbg}";

        public string NpuncrLabel => "N~{p,uncr}";

        public string NpcrLabel => "N~{p,cr}";

        public string NpeqLabel => "N~{p,eq}";

        public string NpnLabel => "N~{pn}";

        public string NcbLabel => "N~{cb}";

        public string NaLabel => "N~{a}";

        public string NagLabel => "N~{ag}";

        public string NuasLabel => "N~{ua,s}";

        public string NsbLabel => "N~{sb}";

        public string NsbgLabel => "N~{sbg}";

        public string NcpLabel => "N~{cp}";

        public string NcpgLabel => "N~{cpg}";

        public string PercentsustLabel => "%~{sust}";

        public string SminLabel => "s~{min}";

        public string VbLabel => "V~{b}";

        public string vuaLabel => "V~{ua}";

        public string VsaLabel => "V~{sa}";

        public string VsaeqLabel => "V~{sa,eq}";

        public string VcbLabel => "V~{cb}";

        public string VcbgLabel => "V~{cbg}";

        public string VcpLabel => "V~{cp}";

        public string VcpgLabel => "V~{cpg}";

        /// <summary>
        /// The Ψ-named labels below return their factor symbols with the subscript split by commas,
        /// for example Ψ~{ec,N}. In that output the part before the comma is the effect and the
        /// part after it is the load direction or anchor kind.
        /// </summary>
        public string ΨecNLabel => "Ψ~{ec,N}";

        public string ΨedNLabel => "Ψ~{ed,N}";

        public string ΨcNLabel => "Ψ~{c,N}";

        public string ΨcpNLabel => "Ψ~{cp,N}";

        public string ΨecNaLabel => "Ψ~{ec,Na}";

        public string ΨedNaLabel => "Ψ~{ed,Na}";

        public string ΨcpNaLabel => "Ψ~{cp,Na}";

        public string ΨgNaLabel => "Ψ~{g,Na}";

        public string ΨcPLabel => "Ψ~{c,P}";

        public string ΨecVLabel => "Ψ~{ec,V}";

        public string ΨedVLabel => "Ψ~{ed,V}";

        public string ΨcVLabel => "Ψ~{c,V}";

        public string ΨhVLabel => "Ψ~{h,V}";

        public string λaLabel => "λ~{a}";

        public string φNcbLabel => "φN~{cb}";

        public string φNcbgLabel => "φN~{cbg}";

        public string φNpnLabel => "φN~{pn}";

        public string φNaLabel => "φN~{a}";

        public string φNagLabel => "φN~{ag}";

        public string φNsbLabel => "φN~{sb}";

        public string φNsbgLabel => "φN~{sbg}";

        public string φvsaLabel => "φv~{sa}";

        public string φvsaeqLabel => "φV~{sa,eq}";

        public string φVcbLabel => "φV~{cb}";

        public string φVcbgLabel => "φV~{cbg}";

        public string φVcpLabel => "φV~{cp}";

        public string φVcpgLabel => "φV~{cpg}";

        public string φNsaLabel => "φN~{sa}";

        public string φseisLabel => "φs~{eis}";

        public string φNbaLabel => "φN~{ba}";

        public string φgroutLabel => "φ~{grout}";

        public string τKLabel => "τ~{K}";

        public string τKuncrLabel => "τ~{K,uncr}";

        public string τKcrLabel => "τ~{K,cr}";

        public string ℓLabel => "ℓ";

        public string NsarLabel => "N~{sar}";

        public string NfaLabel => "N~{fa}";

        public string ΦsLabel => "φ~{s}";

        public string NbrLabel => "N~{br}";

        public string ΦcLabel => "φ~{c}";

        public string RseisLabel => "R~{seis}";

        public string NcbrLabel => "N~{cbr}";

        public string NcbgrLabel => "N~{cbgr}";

        public string NpruncrLabel => "N~{pr,uncr}";

        public string NprcrLabel => "N~{pr,cr}";

        public string NprLabel => "N~{cpr}";

        public string VsarLabel => "V~{sar}";

        public string VsareqLabel => "V~{sar,eq}";

        public string vfaLabel => "V~{fa}";

        public string VbrLabel => "V~{br}";

        public string VcbrLabel => "V~{cbr}";

        public string VcbgrLabel => "V~{cbgr}";

        public string VcprLabel => "V~{cpr}";

        public string VcpgrLabel => "V~{cpgr}";

        public string NcprLabel => "N~{cpr}";

        /// <summary>
        /// Unlike the surrounding labels, this returns plain "Ncp" with no ~{…} markup, so the
        /// renderer shows it without a subscript group.
        /// </summary>
        public string NcpLabelForReport => "Ncp";

        public string NcpgrLabel => "N~{cpgr}";

        public string NbarLabel => "N~{bar}";

        public string NarLabel => "N~{ar}";

        public string NagrLabel => "N~{agr}";

        public string NsbrLabel => "N~{sbr}";

        public string NsbgrLabel => "N~{sbgr}";

        /// <summary>
        /// Includes a trailing "=" in the label itself, so callers should not add their own equals
        /// sign after it.
        /// </summary>
        public string OmegaLabel => "Ω~{o}=";

        public string RdRoLabel => "R~{d}R~{o}";

        public string RkseqLabel => "R~{k,s,eq}";

        public string NRksLabel => "N~{Rk, s}";

        public string M0RksLabel => "M^{0}~{Rk, s}";

        public string γMsLabel => "γ~{Ms}";

        public string αeqLabel => "α~{eq}";

        /// <summary>
        /// The returned text begins with δ, not γ, and carries a "(DLS)" note inside the subscript.
        /// γNseiDLSLabel below follows the same pattern.
        /// </summary>
        public string γNreqDLSLabel => "δ~{N,req(DLS)}";

        public string γNseiDLSLabel => "δ~{N,sei(DLS)}";

        public string NRdsLabel => "N~{Rd,s}";

        public string NedLabel => "N~{Ed}";

        public string ExLabel => "e~{x}";

        public string EyLabel => "e~{y}";

        public string Report_YieldStress_variable => "f~{y}";

        public string Report_BasePlateThickness_variable => "t~{p}";

        /// <summary>
        /// Starts with a leading space and builds the utilization ratio from the yield stress
        /// symbol f~{y} and γ as one string.
        /// </summary>
        public string Report_BasePlateUtilization_variable => " Σ / (f~{y} * γ)";

        public string AcNLabel => "A~{c,N}";

        public string A0cNLabel => "A^{0}~{c,N}";

        public string ΨsNLabel => "Ψ~{s,N}";

        public string ΨreNLabel => "Ψ~{re,N}";

        public string ΨMNLabel => "Ψ~{M,N}";

        public string ScrNLabel => "s~{cr,N}";

        public string CcrNLabel => "c~{cr,N}";

        public string K1Label => "k~{1}";

        /// <summary>
        /// Method 3 gives "f~{ck}". Any other method gives "f ’~{c}", which has a space and a
        /// typographic quote. That text differs from fcLabel's "f'~{c}", so the two are not
        /// interchangeable in string comparisons.
        /// </summary>
        public string FckLabel
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 3)
                {
                    return "f~{ck}";
                }

                return "f ’~{c}";
            }
        }

        /// <summary>
        /// Follows the same method-3 switch as FckLabel, with ",cyl" added inside the subscript in
        /// both branches.
        /// </summary>
        public string FckcylLabel
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 3)
                {
                    return "f~{ck,cyl}";
                }

                return "f ’~{c,cyl}";
            }
        }

        public string N0RkcLabel => "N^{0}~{Rk,c}";

        public string NRkcLabel => "N~{Rk,c}";

        public string NRkspLabel => "N~{Rk,sp}";

        public string γMcLabel => "γ~{Mc}";

        public string NRdcLabel => "N~{Rd,c}";

        public string NEdLabel => "N~{Ed}";

        public string NRkpLabel => "N~{Rk,p}";

        public string γMpLabel => "γ~{Mp}";

        public string NRdpLabel => "N~{Rd,p}";

        public string ApNLabel => "A~{p,N}";

        public string A0pNLabel => "A^{0}~{p,N}";

        public string ΨsNaLabel => "Ψ~{s,Na}";

        public string ΨreNaLabel => "Ψ~{re,Na}";

        public string αsusLabel => "α~{sus}";

        public string ΨsusLabel => "Ψ~{sus}";

        public string τRkLabel => "τ~{Rk}";

        public string CcrNpLabel => "c~{cr,Np}";

        public string N0RkpLabel => "N^{0}~{Rk,p}";

        public string N0RkspLabel => "N^{0}~{Rk,sp}";

        public string ΨhspLabel => "Ψ~{h,sp}";

        public string ScrspLabel => "s~{cr,sp}";

        public string CcrspLabel => "c~{cr,sp}";

        /// <summary>
        /// As with the DLS labels, the text uses δ although the property name starts with γ.
        /// </summary>
        public string γMspLabel => "δ~{Msp}";

        public string NRdspLabel => "N~{Rd,sp}";

        public string V0RksLabel => "V^{0}~{Rk,s}";

        public string K7Label => "k~{7}";

        public string VRksLabel => "V~{Rk,s}";

        public string αgapLabel => "α~{gap}";

        public string γVreqDLSLabel => "δ~{V,req(DLS)}";

        public string γVseiDLSLabel => "δ~{V,sei(DLS)}";

        public string VRdsLabel => "V~{Rd,s}";

        public string VEdLabel => "V~{Ed}";

        public string αmLabel => "α~{m}";

        public string WelLabel => "W~{el}";

        public string FukLabel => "f~{uk}";

        public string LaLabel => "l~{a}";

        public string MRksLabel => "M~{Rk,s}";

        public string K8Label => "k~{8}";

        public string VRkcpLabel => "V~{Rk,cp}";

        public string VRdcpLabel => "V~{Rd,cp}";

        public string ScrNpLabel => "s~{cr,Np}";

        public string AcVLabel => "A~{c,V}";

        public string A0cVLabel => "A^{0}~{c,V}";

        public string ΨsVLabel => "Ψ~{s,V}";

        public string ΨαVLabel => "Ψ~{α,V}";

        public string ΨreVLabel => "Ψ~{re,V}";

        public string K9Label => "k~{9}";

        public string LfLabel => "l~{f}";

        public string C1Label => "c~{1}";

        public string V0RkcLabel => "V^{0}~{Rk,c}";

        public string VRkcLabel => "V~{Rk,c}";

        public string VRdcLabel => "V~{Rd,c}";

        public string VEdxLabel => "V~{Ed,x}";

        public string VEdyLabel => "V~{Ed,y}";

        public string MEdzLabel => "M~{Ed,z}";

        public string MEdxLabel => "M~{Ed,x}";

        public string MEdyLabel => "M~{Ed,y}";

        /// <summary>
        /// The ratio labels from here pair a design action with a resistance as one "A / B" string.
        /// The ",eq" variants feed the seismic interaction texts further down.
        /// </summary>
        public string NEdNRdsLabel => "N~{Ed} / N~{Rd,s}";

        public string NEdNRdseqLabel => "N~{Ed} / N~{Rd,s,eq}";

        public string VEdVRdsLabel => "V~{Ed} / V~{Rd,s}";

        public string VEdVRdseqLabel => "V~{Ed} / V~{Rd,s,eq}";

        public string NEdNRdiLabel => "N~{Ed} / N~{Rd,i}";

        public string NEdNRdieqLabel => "N~{Ed} / N~{Rd,i.eq}";

        public string VEdVRdiLabel => "V~{Ed} / V~{Rd,i}";

        public string VEdVRdieqLabel => "V~{Ed} / V~{Rd,i,eq}";

        /// <summary>
        /// The three ductility result strings are pieces of the two full ductility inequalities
        /// given by Report_AnchorDuctility_EquationText1 and EquationText2.
        /// </summary>
        public string CEN_AnchorDuctility_Result1 => "0.7 ∙ (R~{k,conc,eq} / γ~{inst})";

        public string CEN_AnchorDuctility_Result2 => "R~{k,s,eq} / E^{h}~{d}";

        public string CEN_AnchorDuctility_Result3 => "0.7 ∙ (R~{k,conc,eq}) / (E^{g}~{d} ∙ γ~{inst})";

        public string ΦMsLabel => "φ~{Ms}";

        public string ΦMcLabel => "φ~{Mc}";

        public string ΦMpLabel => "φ~{Mp}";

        public string ΦMspLabel => "φ~{Msp}";

        /// <summary>
        /// Ductility ratio texts: the first compares against 1.2N~{sa} and the second against
        /// N~{n}. The CSA pair below instead uses N~{fa} against 1.1N~{sar}.
        /// </summary>
        public string AnchorDuctilityEqu1 => "N~{ua}/1.2N~{sa}";

        public string AnchorDuctilityEqu2 => "N~{ua}/N~{n}";

        public string CSAAnchorDuctilityEqu1 => "N~{fa}/1.1N~{sar}";

        public string CSAAnchorDuctilityEqu2 => "N~{f}/N~{n}";

        public string Report_AnchorDuctility_EquationText1 => "R~{k,s,eq} ≤ 0.7 ∙ (R~{k,conc,eq} / γ~{inst})";

        /// <summary>
        /// Unlike the fixed symbol strings, this forwards to LocalizedText on each read, so the
        /// caption follows whatever language LocalizedText currently serves.
        /// </summary>
        public string DetailsLabel => LocalizedText.DetailsLabel;

        public string Report_AnchorDuctility_EquationText2 => "(R~{k,s,eq} / E^{h}~{d}) ≤ 0.7 ∙ (R~{k,conc,eq} / E^{g}~{d} ∙ γ~{inst})";

        /// <summary>
        /// Full equation lines start here. Each is a single literal that the report prints as-is.
        /// No values are substituted into them, so changing a factor in the text does not change
        /// any calculation.
        /// </summary>
        public string Report_CEN_Tension_ConcreteBreakout_EquationText1 => "N~{Rk,c} = N^{0}~{Rk,c} ∙ (A~{c,N} / A^{0}~{c,N}) · ψ~{s,N} · ψ~{re,N} · ψ~{ec,N} · ψ~{M,N}";

        /// <summary>
        /// The CEN form uses f~{ck}. The AS form below is the same equation with f'~{c} in its
        /// place.
        /// </summary>
        public string Report_CEN_Tension_ConcreteBreakout_EquationText2 => "N^{0}~{Rk,c} = k~{1} · (f~{ck})^{0.5} · h~{ef}^{1.5}";

        public string Report_AS_Tension_ConcreteBreakout_EquationText3 => "N^{0}~{Rk,c} = k~{1} · (f'~{c})^{0.5} · h~{ef}^{1.5}";

        /// <summary>
        /// The only branch is on Globals.Default.ToCurrentDesignUnit. A value of 1 gives the text
        /// dividing f~{ck} by 2900.75, and any other value gives the text dividing by 20. The
        /// subscript ",20" appears in both.
        /// </summary>
        public string Report_CEN_Tension_PulloutStrength_EquationText1
        {
            get
            {
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    return "N~{Rk,p} = N~{Rk,p,20} ∙ (f~{ck} / 2900.75)^{n}";
                }
                else
                {
                    return "N~{Rk,p} = N~{Rk,p,20} ∙ (f~{ck} / 20)^{n}";
                }
            }
        }

        /// <summary>
        /// When ToCurrentDesignUnit is 1 this returns exactly the CEN text with f~{ck}. Only the
        /// other branch switches the symbol to f'~{c}.
        /// </summary>
        public string Report_AS_Tension_PulloutStrength_EquationText2
        {
            get
            {
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    return "N~{Rk,p} = N~{Rk,p,20} ∙ (f~{ck} / 2900.75)^{n}";
                }
                else
                {
                    return "N~{Rk,p} = N~{Rk,p,20} ∙ (f'~{c} / 20)^{n}";
                }
            }
        }

        /// <summary>
        /// Combined pullout and concrete text. The next property gives the basic value N~{Rk,p}^{0}
        /// that this equation scales.
        /// </summary>
        public string Report_CEN_Tension_CombinedPulloutandConcreteStrength_EquationText1 => "N~{Rk,p} = N~{Rk,p}^{0} ∙ (A~{p,N} / A~{p,N}^{0}) ∙ ψ~{g,Np} ∙ ψ~{s,Np} ∙ ψ~{re,N} ∙ ψ~{ec,Np}";

        public string Report_CEN_Tension_CombinedPulloutandConcreteStrength_EquationText2 => "N~{Rk,p}^{0} = ψ~{sus} · τ~{Rk} · π ∙ d ∙ h~{ef}";

        public string Report_CEN_Tension_ConcreteSplitting_EquationText1 => "N~{Rk,sp} = N^{0}~{Rk,sp} ∙ (A~{c,N} / A^{0}~{c,N}) · ψ~{s,N} · ψ~{re,N}· ψ~{ec,N} · ψ~{h,sp}";

        /// <summary>
        /// The basic splitting value is shown as the smaller of the basic pullout and basic
        /// breakout values. Both of those are defined by the other equation texts here.
        /// </summary>
        public string Report_CEN_Tension_ConcreteSplitting_EquationText2 => "N^{0}~{Rk,sp} = min [N^{0}~{Rk,p} , N^{0}~{Rk,c}]";

        public string Report_CEN_Shear_SteelStrength_EquationText1 => "V~{Rk,s} = k~{7} ∙ V^{0}~{Rk,s}";

        /// <summary>
        /// The lever-arm shear texts form a chain of five: V~{Rk,s,M} uses M~{Rk,s}, which uses
        /// M~{Rk,s}^{0}, which uses W~{el}, and l~{a} is given last.
        /// </summary>
        public string Report_CEN_Shear_SteelStrengthLeverArm_EquationText1 => "V~{Rk,s,M} = (α~{m} ∙ M~{Rk,s}) / l~{a}";

        public string Report_CEN_Shear_SteelStrengthLeverArm_EquationText2 => "M~{Rk,s} = M~{Rk,s}^{0} ∙ (1 - (N~{Ed} / N~{Rd,s}))";

        public string Report_CEN_Shear_SteelStrengthLeverArm_EquationText3 => "M~{Rk,s}^{0} = 1.2 ∙ W~{el} ∙ f~{uk}";

        public string Report_CEN_Shear_SteelStrengthLeverArm_EquationText4 => "W~{el} = ((π ∙ d^{3}) / 32)";

        public string Report_CEN_Shear_SteelStrengthLeverArm_EquationText5 => "l~{a} = a~{3} + e~{1}";

        /// <summary>
        /// There are two pryout forms, one without and one with a 0.75 factor. EquationText6 and
        /// EquationText7 repeat these same two strings.
        /// </summary>
        public string Report_CEN_Shear_PryoutStrength_EquationText1 => "V~{Rk,cp} = k~{8} ∙ N~{Rk,c}";

        public string Report_CEN_Shear_PryoutStrength_EquationText2 => "V~{Rk,cp} = 0.75 ∙ k~{8} ∙ N~{Rk,c}";

        /// <summary>
        /// Repeats the tension concrete breakout text (CEN EquationText1) with ∙ in place of ·. A
        /// change to one does not update the other.
        /// </summary>
        public string Report_CEN_Shear_PryoutStrength_EquationText3 => "N~{Rk,c} = N^{0}~{Rk,c} ∙ (A~{c,N} / A^{0}~{c,N}) ∙ ψ~{s,N} ∙ ψ~{re,N} ∙ ψ~{ec,N} ∙ ψ~{M,N}";

        public string Report_CEN_Shear_PryoutStrength_EquationText4 => "N^{0}~{Rk,c} = k~{1} · (f~{ck})^{0.5} · h~{ef}^{1.5}";

        public string Report_AS_Shear_PryoutStrength_EquationText5 => "N^{0}~{Rk,c} = k~{1} · (f'~{c})^{0.5} · h~{ef}^{1.5}";

        public string Report_CEN_Shear_PryoutStrength_EquationText6 => "V~{Rk,cp} = k~{8} ∙ N~{Rk,c}";

        public string Report_CEN_Shear_PryoutStrength_EquationText7 => "V~{Rk,cp} = 0.75 ∙ k~{8} ∙ N~{Rk,c}";

        /// <summary>
        /// Repeats the combined pullout text and its basic value (EquationText9) for use in the
        /// pryout section.
        /// </summary>
        public string Report_CEN_Shear_PryoutStrength_EquationText8 => "N~{Rk,p} = N~{Rk,p}^{0} ∙ (A~{p,N} / A~{p,N}^{0}) ∙ ψ~{g,Np} ∙ ψ~{s,Np} ∙ ψ~{re,N} ∙ ψ~{ec,Np}";

        public string Report_CEN_Shear_PryoutStrength_EquationText9 => "N~{Rk,p}^{0} = ψ~{sus} ∙ τ~{Rk} ∙ π ∙ d ∙ h~{ef}";

        /// <summary>
        /// The shear breakout text uses α and β as exponents. Their own definitions follow in
        /// EquationText4 and EquationText5, both in terms of c~{1}.
        /// </summary>
        public string Report_CEN_Shear_ConcreteBreakout_EquationText1 => "V~{Rk,c} = V^{0}~{Rk,c} ∙ (A~{c,V} / A~{c,V}^{0}) ∙ ψ~{s,V} ∙ ψ~{h,V} ∙ ψ~{ec,v} ∙ ψ~{α,V} ∙ ψ~{re,V}";

        public string Report_CEN_Shear_ConcreteBreakout_EquationText2 => "V^{0}~{Rk,c} = k~{9} ∙ d^{α}~{nom} ∙ l^{β}~{f} ∙ f~{ck}^{0.5} ∙ (c~{1})^{1.5}";

        public string Report_AS_Shear_ConcreteBreakout_EquationText3 => "V^{0}~{Rk,c} = k~{9} ∙ d^{α}~{nom} ∙ l^{β}~{f} ∙ f'~{c}^{0.5} ∙ (c1)^{1.5}";

        public string Report_CEN_Shear_ConcreteBreakout_EquationText4 => "α = 0.1 ∙ (l~{f} / c~{1})^{0.5}";

        public string Report_CEN_Shear_ConcreteBreakout_EquationText5 => "β = 0.1 ∙ (d~{nom} / c~{1})^{0.2}";

        /// <summary>
        /// The non-seismic steel check squares both ratios. The seismic versions replace the
        /// exponent with k~{15}, and the non-steel form (EquationText3) uses 1.5.
        /// </summary>
        public string Report_CEN_Interaction_TensionandShearLoads_NonSesimic_EquationText1 => "(N~{Ed} / N~{Rd,s})^{2} + (V~{Ed} / V~{Rd,s})^{2} ≤ 1.0";

        public string Report_CEN_Interaction_TensionandShearLoads_Sesimic_EquationText2 => "(N~{Ed} / N~{Rd,s,eq})^{k}~{15} + (V~{Ed} / V~{Rd,s,eq})^{k}~{15} ≤ 1.0";

        public string Report_CEN_Interaction_TensionandShearLoads_NonSesimic_EquationText3 => "(N~{Ed} / N~{Rd,i})^{1.5} + (V~{Ed} / V~{Rd,i})^{1.5} ≤ 1.0";

        public string Report_CEN_Interaction_TensionandShearLoads_Sesimic_EquationText4 => "(N~{Ed} / N~{Rd,i,eq})^{k}~{15} + (V~{Ed} / V~{Rd,i,eq})^{k}~{15}) ≤ 1.0";

        /// <summary>
        /// Reruns the slab calculation through the shared RectangularSlab.Instance singleton, but
        /// only if CanCalculate is true and neither global flag is set. A language change or a
        /// main-unit switch therefore does not recalculate, even when CanCalculate is true.
        /// </summary>
        private void TriggerCalculation(string name, object v)
        {
            if (CanCalculate && !Globals.Default.IsLangChanged && !Globals.Default.MainUnitSwitched)
            {
                BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance.CalculateRectangularSlab();
            }
        }

        /// <summary>
        /// Like DetailsLabel, this and the next two captions read LocalizedText on every get rather
        /// than storing a value.
        /// </summary>
        public string BraterioDesignAssist
        {
            get
            {
                return LocalizedText.BraterioDesignAssist;
            }
        }

        public string ProjectNumberReport
        {
            get
            {
                return LocalizedText.ProjectNumberReport;
            }
        }

        public string Message1Reports
        {
            get
            {
                return LocalizedText.Message1Reports;
            }
        }
    }
}
