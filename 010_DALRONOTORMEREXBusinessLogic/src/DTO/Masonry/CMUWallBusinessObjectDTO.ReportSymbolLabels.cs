/*
 * Supplies the display strings that a report places beside computed values: clause and table
 * references, variable symbols, ratio captions and whole equation texts, written in the ~{…} and
 * ^{…} markup used throughout. Most members are auto-properties with initializers, fixed once per
 * instance. A smaller set are expression-bodied and re-read Shared.Globals.Default on every get,
 * so their text follows the design method or unit setting current at read time. Those switches
 * compare SelectedDesignMethod.Value with 3 (or with 4 and 57 for one label) and
 * ToCurrentDesignUnit with 1, and every other value falls to the else branch. No call order is
 * needed.
 */
using MoreLinq;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry
{
    public partial class CMUWallBusinessObjectDTO
    {

        #region Variable

        public string CEN_Tension_ConcreteBreakout_Ref3 => Shared.Globals.Default.SelectedDesignMethod.Value == 3 ? "Table 7.1" : "Table 3.4.2.1";
        /// <summary>
        /// Returns the same two literals as CEN_Tension_ConcreteBreakout_Ref3, but as a separate
        /// getter, so editing one pair leaves the other unchanged.
        /// </summary>
        public string CEN_Tension_Pullout_Ref => Shared.Globals.Default.SelectedDesignMethod.Value == 3 ? "Table 7.1" : "Table 3.4.2.1";
        /// <summary>
        /// These two bond references return the same literal pairs as CEN_Shear_Pryout2_Ref3 and
        /// Ref4 further down; each copy must be edited on its own.
        /// </summary>
        public string CEN_Tension_Bond_Ref1 => Shared.Globals.Default.SelectedDesignMethod.Value == 3 ? "Eqn. 7.13" : "Eqn. 6.2.5.1";
        public string CEN_Tension_Bond_Ref2 => Shared.Globals.Default.SelectedDesignMethod.Value == 3 ? "Eqn. 7.14" : "Eqn. 6.2.5.2";
        public string CEN_Tension_Bond_Ref3 => Shared.Globals.Default.SelectedDesignMethod.Value == 3 ? "Table 17.3.1.1" : "Table 3.4.2.1";
        public string CEN_Tension_Splitting_Ref1 => Shared.Globals.Default.SelectedDesignMethod.Value == 3 ? "Eqn. 7.23" : "Eqn. 6.2.6.2(2)";
        public string CEN_Tension_Splitting_Ref2 => Shared.Globals.Default.SelectedDesignMethod.Value == 3 ? "Eqn. 7.1" : "Table 3.4.2.1";

        public string CEN_Shear_SteelStrength_Ref1 => Shared.Globals.Default.SelectedDesignMethod.Value == 3 ? "Eqn. 7.2" : "Eqn. 7.2.2.2(1)";
        public string CEN_Shear_SteelStrength_Ref2 => Shared.Globals.Default.SelectedDesignMethod.Value == 3 ? "Table 7.2" : "Table 3.4.3.1";
        public string CEN_Shear_LeverArm_Ref1 => Shared.Globals.Default.SelectedDesignMethod.Value == 3 ? "Eqn. 7.37" : "Eqn. 7.2.2.3(1)";
        public string CEN_Shear_LeverArm_Ref2 => Shared.Globals.Default.SelectedDesignMethod.Value == 3 ? "Eqn. 7.38" : "Eqn. 7.2.2.3(2)";
        public string CEN_Shear_LeverArm_Ref3 => Shared.Globals.Default.SelectedDesignMethod.Value == 3 ? "Eqn. 6.2" : " ";
        public string CEN_Shear_LeverArm_Ref4 => Shared.Globals.Default.SelectedDesignMethod.Value == 3 ? " " : "Table 3.4.3.1";

        /// <summary>
        /// Under method 3, Pryout1 and Pryout2 give identical Ref1 and Ref2 ("Eqn. 7.39a", "Eqn.
        /// 7.39b"). Under any other value they differ: Pryout1 cites the (1) and (2) forms and
        /// Pryout2 the (3) and (4) forms.
        /// </summary>
        public string CEN_Shear_Pryout1_Ref1 => Shared.Globals.Default.SelectedDesignMethod.Value == 3 ? "Eqn. 7.39a" : "Eqn. 7.2.4.1(1)";
        public string CEN_Shear_Pryout1_Ref2 => Shared.Globals.Default.SelectedDesignMethod.Value == 3 ? "Eqn. 7.39b" : "Eqn. 7.2.4.1(2)";
        public string CEN_Shear_Pryout1_Ref3 => Shared.Globals.Default.SelectedDesignMethod.Value == 3 ? "Eqn. 7.1" : "Eqn. 6.2.3.1";
        public string CEN_Shear_Pryout1_Ref4 => Shared.Globals.Default.SelectedDesignMethod.Value == 3 ? "Eqn. 7.2" : "Eqn. 6.2.3.2";
        public string CEN_Shear_Pryout1_Ref5 => Shared.Globals.Default.SelectedDesignMethod.Value == 3 ? "Table 7.2" : "Table 3.4.3.1";

        public string CEN_Shear_Pryout2_Ref1 => Shared.Globals.Default.SelectedDesignMethod.Value == 3 ? "Eqn. 7.39a" : "Eqn. 7.2.4.1(3)";
        public string CEN_Shear_Pryout2_Ref2 => Shared.Globals.Default.SelectedDesignMethod.Value == 3 ? "Eqn. 7.39b" : "Eqn. 7.2.4.1(4)";
        public string CEN_Shear_Pryout2_Ref3 => Shared.Globals.Default.SelectedDesignMethod.Value == 3 ? "Eqn. 7.13" : "Eqn. 6.2.5.1";
        public string CEN_Shear_Pryout2_Ref4 => Shared.Globals.Default.SelectedDesignMethod.Value == 3 ? "Eqn. 7.14" : "Eqn. 6.2.5.2";
        public string CEN_Shear_Pryout2_Ref5 => Shared.Globals.Default.SelectedDesignMethod.Value == 3 ? "Table 7.2" : "Table 3.4.3.1";


        public string CEN_Shear_ConcreteBreakout_Ref1 => Shared.Globals.Default.SelectedDesignMethod.Value == 3 ? "Eqn. 7.40" : "Eqn. 7.2.3.1";
        public string CEN_Shear_ConcreteBreakout_Ref2 => Shared.Globals.Default.SelectedDesignMethod.Value == 3 ? "Eqn. 7.41" : "Eqn. 7.2.3.2(1)";
        public string CEN_Shear_ConcreteBreakout_Ref3 => Shared.Globals.Default.SelectedDesignMethod.Value == 3 ? "Eqn. 7.42" : "Eqn. 7.2.3.2(2)";
        public string CEN_Shear_ConcreteBreakout_Ref4 => Shared.Globals.Default.SelectedDesignMethod.Value == 3 ? "Eqn. 7.43" : "Eqn. 7.2.3.2(3)";
        public string CEN_Shear_ConcreteBreakout_Ref5 => Shared.Globals.Default.SelectedDesignMethod.Value == 3 ? "Table 7.2" : "Table 3.4.3.1";

        /// <summary>
        /// Outside method 3 this returns a single space, so only Ref2 carries a citation in that
        /// case.
        /// </summary>
        public string CEN_Interaction_Ref1 => Shared.Globals.Default.SelectedDesignMethod.Value == 3 ? "Eqn. 7.54" : " ";
        public string CEN_Interaction_Ref2 => Shared.Globals.Default.SelectedDesignMethod.Value == 3 ? "Eqn. 7.55" : "Eqn. 8.2.1(1)";





        /// <summary>
        /// From here on, most labels are get-only auto-properties. The initializer runs once per
        /// instance and there is no setter, so the design-method switch has no effect on them.
        /// </summary>
        public string AncLabel { get; } = "A~{Nc}";
        public string Anc0Label { get; } = "A~{Nc0}";
        public string AbrgLabel { get; } = "A~{brg}";
        public string ANaLabel { get; } = "A~{Na}";
        
        public string ANa0Label { get; } = "A~{Na0}";

        public string AVcLabel { get; } = "A~{Vc}";
        
        public string AVc0Label { get; } = "A~{Vc0}";
        
        public string a3Label { get; } = "a~{3}";

        /// <summary>
        /// C# identifiers are case-sensitive, so CminLabel, CaminLabel and caminLabel are three
        /// distinct members. CaminLabel ("C~{amin}") and caminLabel ("c~{a,min}") hold different
        /// text.
        /// </summary>
        public string CminLabel { get; } = "c~{min}";
        
        public string CLabel { get; } = "c";
      
        public string CaminLabel { get; } = "C~{amin}";

        public string CacLabel { get; } = "c~{ac}";

        public string cNaLabel { get; } = "c~{Na}";
        
        public string caminLabel { get; } = "c~{a,min}";
        
        public string ca1Label { get; } = "c~{a1}";
        
        public string ca2Label { get; } = "c~{a2}";
        
        /// <summary>
        /// The two primed forms place the prime differently: ca1NewLabel puts it before the group
        /// ("c'~{a1}"), while ca1PLabel puts it inside the group ("c~{a1'}").
        /// </summary>
        public string ca1NewLabel { get; } = "c'~{a1}";
        
        public string ca1PLabel { get; } = "c~{a1'}";
        
        public string daLabel { get; } = "d~{a}";
        
        public string ehLabel { get; } = "e~{h}";
        
        public string e1Label { get; } = "e~{1}";
        
        public string fcLabel { get; } = "f'~{c}";
        
        public string fuminLabel { get; } = "f~{u,min}";
        
        /// <summary>
        /// Uses the typographic apostrophe ’, whereas fcLabel uses the ASCII apostrophe ', so the
        /// two prime characters are not the same character.
        /// </summary>
        public string hef2Label { get; } = "h’~{ef}";
        
        public string HefLabel { get; } = "h~{ef}";
        
        public string HnomLabel { get; } = "h~{nom}";

        public string HminLabel { get; } = "h~{min}";
        
        public string kcLabel { get; } = "k~{c}";
        
        public string kcpLabel { get; } = "k~{cp}";
        
        public string leLabel { get; } = "l~{e}";
        
        public string MsLabel { get; } = "M~{s}";
        /// <summary>
        /// Carries both a ~{s} group and a trailing ^{0} group. The zero-labelled symbols further
        /// down put ^{0} before the ~{…} group instead, as in A^{0}~{c,N}.
        /// </summary>
        public string Ms0Label { get; } = "M~{s}^{0}";
       
        public string NbLabel { get; } = "N~{b}";
        
        public string NbaLabel { get; } = "N~{ba}";
        
        /// <summary>
        /// Switches on a different set of values than the references above. Value 4 or 57 gives
        /// "N~{sar}" (the same text as NsarLabel), and every other value, including 3, gives
        /// "N~{n}". Like the references, it is re-read on every get.
        /// </summary>
        public string NnLabel => Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57
            ? "N~{sar}"
            : "N~{n}";
       
        /// <summary>
        /// The 1.2 factor is part of the text. AnchorDuctilityEqu1 repeats "1.2N~{sa}" in its own
        /// literal, so changing this label does not change that equation.
        /// </summary>
        public string NsLabel { get; } = "1.2N~{sa}";
        
        public string NsaLabel { get; } = "N~{sa}";
        public string NuaLabel { get; } = "N~{ua}";
        
        public string NcbgLabel { get; } = "φN~{cbg}";
        
        public string NpuncrLabel { get; } = "N~{p,uncr}";
        
        public string NpcrLabel { get; } = "N~{p,cr}";
        
        public string NpeqLabel { get; } = "N~{p,eq}";
        
        public string NpnLabel { get; } = "N~{pn}";
        
        public string NcbLabel { get; } = "N~{cb}";
        
        public string NaLabel { get; } = "N~{a}";
        
        public string NagLabel { get; } = "N~{ag}";

        public string NuasLabel { get; } = "N~{ua,s}";
        public string NsbLabel { get; } = "N~{sb}";
        public string NsbgLabel { get; } = "N~{sbg}";
        public string NcpLabel { get; } = "N~{cp}";
        public string NcpgLabel { get; } = "N~{cpg}";
        /// <summary>
        /// The percent sign is plain text ahead of the group, so the whole label reads "%" followed
        /// by the sust group.
        /// </summary>
        public string PercentsustLabel { get; } = "%~{sust}";
        public string SminLabel { get; } = "s~{min}";
        public string VbLabel { get; } = "V~{b}";
        public string vuaLabel { get; } = "V~{ua}";
        public string VsaLabel { get; } = "V~{sa}";
        public string VsaeqLabel { get; } = "V~{sa,eq}";
        public string VcbLabel { get; } = "V~{cb}";
        public string VcbgLabel { get; } = "V~{cbg}";
        public string VcpLabel { get; } = "V~{cp}";
        public string VcpgLabel { get; } = "V~{cpg}";

        /// <summary>
        /// C# accepts Unicode letters in identifiers, so these Ψ-prefixed members must be
        /// referenced with the Greek capital letter exactly as declared.
        /// </summary>
        public string ΨecNLabel { get; } = "Ψ~{ec,N}";

        public string ΨedNLabel { get; } = "Ψ~{ed,N}";

        public string ΨcNLabel { get; } = "Ψ~{c,N}";

        public string ΨcpNLabel { get; } = "Ψ~{cp,N}";

        public string ΨecNaLabel { get; } = "Ψ~{ec,Na}";

        public string ΨedNaLabel { get; } = "Ψ~{ed,Na}";

        public string ΨcpNaLabel { get; } = "Ψ~{cp,Na}";

        public string ΨgNaLabel { get; } = "Ψ~{g,Na}";

        public string ΨcPLabel { get; } = "Ψ~{c,P}";

        public string ΨecVLabel { get; } = "Ψ~{ec,V}";

        public string ΨedVLabel { get; } = "Ψ~{ed,V}";

        public string ΨcVLabel { get; } = "Ψ~{c,V}";

        public string ΨhVLabel { get; } = "Ψ~{h,V}";

        /// <summary>
        /// λaLabel and the φ-prefixed labels below use lowercase Greek in their member names. Those
        /// names are distinct identifiers from the Φ-prefixed names declared later.
        /// </summary>
        public string λaLabel { get; } = "λ~{a}";
        public string φNcbLabel { get; } = "φN~{cb}";
        
        public string φNcbgLabel { get; } = "φN~{cbg}";

        public string φNpnLabel { get; } = "φN~{pn}";

        public string φNaLabel { get; } = "φN~{a}";
        
        public string φNagLabel { get; } = "φN~{ag}";

        public string φNsbLabel { get; } = "φN~{sb}";
        
        public string φNsbgLabel { get; } = "φN~{sbg}";
        
        public string φvsaLabel { get; } = "φv~{sa}";
        
        public string φvsaeqLabel { get; } = "φV~{sa,eq}";

        public string φVcbLabel { get; } = "φV~{cb}";
        
        public string φVcbgLabel { get; } = "φV~{cbg}";
        public string φVcpLabel { get; } = "φV~{cp}";
        
        public string φVcpgLabel { get; } = "φV~{cpg}";
        public string φNsaLabel { get; } = "φN~{sa}";
        
        public string φseisLabel { get; } = "φs~{eis}";
        
        public string φNbaLabel { get; } = "φN~{ba}";
        
        public string φgroutLabel { get; } = "φ~{grout}";
        
        public string τKLabel { get; } = "τ~{K}";
        public string τKuncrLabel { get; } = "τ~{K,uncr}";
        public string τKcrLabel { get; } = "τ~{K,cr}";
        /// <summary>
        /// The only symbol label here with no markup group: a single ℓ character.
        /// </summary>
        public string ℓLabel { get; } = "ℓ";
        
    #endregion

    #region Variable for Anchor results listing

    /// <summary>
    /// Every label in this region is a fixed auto-property, independent of the selected design
    /// method.
    /// </summary>
    public string NsarLabel { get; } = "N~{sar}";
    
    public string NfaLabel { get; } = "N~{fa}";
    
    /// <summary>
    /// The member name starts with capital Φ, but the text uses lowercase φ. C# treats Φ and φ as
    /// different identifier characters, so ΦsLabel cannot be reached as φsLabel.
    /// </summary>
    public string ΦsLabel { get; } = "φ~{s}";
    
    public string NbrLabel { get; } = "N~{br}";
    
    public string ΦcLabel { get; } = "φ~{c}";
    
    public string RseisLabel { get; } = "R~{seis}";
    
    public string NcbrLabel { get; } = "N~{cbr}";
    
    public string NcbgrLabel { get; } = "N~{cbgr}";
    
    public string NpruncrLabel { get; } = "N~{pr,uncr}";
    
    public string NprcrLabel { get; } = "N~{pr,cr}";

    public string NprLabel { get; } = "N~{cpr}";

    public string VsarLabel { get; } = "V~{sar}";
    
    public string VsareqLabel { get; } = "V~{sar,eq}";
    
    public string vfaLabel { get; } = "V~{fa}";
    
    public string VbrLabel { get; } = "V~{br}";
    
    public string VcbrLabel { get; } = "V~{cbr}";
    
    public string VcbgrLabel { get; } = "V~{cbgr}";
    
    public string VcprLabel { get; } = "V~{cpr}";

   public string VcpgrLabel { get; } = "V~{cpgr}";

    /// <summary>
    /// This label and NcpLabelForReport sit next to each other but differ: this one uses the
    /// "N~{cpr}" group form, while the other holds plain "Ncp".
    /// </summary>
    public string NcprLabel { get; } = "N~{cpr}";

    /// <summary>
    /// Holds plain text with no ~{…} group, unlike NcpLabel ("N~{cp}"), so it carries no markup for
    /// a caller to interpret.
    /// </summary>
    public string NcpLabelForReport { get; } = "Ncp";
    public string NcpgrLabel { get; } = "N~{cpgr}";
    
    public string NbarLabel { get; } = "N~{bar}";

    public string NarLabel { get; } = "N~{ar}";
    
    public string NagrLabel { get; } = "N~{agr}";
    
    public string NsbrLabel { get; } = "N~{sbr}";

    public string NsbgrLabel { get; } = "N~{sbgr}";
    
    #endregion


    #region Variables for Bearing Bearing Strength
    /// <summary>
    /// The only symbol label whose text ends with an equals sign, so text placed after it directly
    /// follows "=".
    /// </summary>
    public string OmegaLabel { get; } = "Ω~{o}=";
    /// <summary>
    /// Two symbol-and-group pairs are joined in one string with no separator between them.
    /// </summary>
    public string RdRoLabel { get; } = "R~{d}R~{o}";
        
    public string RkseqLabel { get; } = "R~{k,s,eq}";
    /// <summary>
    /// Keeps a space after the comma inside the group ("Rk, s"), as does M0RksLabel. Most other
    /// labels, such as NRdsLabel, have no space there.
    /// </summary>
    public string NRksLabel { get; } = "N~{Rk, s}";

    public string M0RksLabel { get; } = "M^{0}~{Rk, s}";

    public string γMsLabel { get; } = "γ~{Ms}";

    public string αeqLabel { get; } = "α~{eq}";
    public string γNreqDLSLabel { get; } = "δ~{N,req(DLS)}";
    public string γNseiDLSLabel { get; } = "δ~{N,sei(DLS)}";
    public string NRdsLabel { get; } = "N~{Rd,s}";

    /// <summary>
    /// NedLabel and NEdLabel (further down) differ only in case, so they are separate members that
    /// hold the same text "N~{Ed}".
    /// </summary>
    public string NedLabel { get; } = "N~{Ed}";
    public string ExLabel { get; } = "e~{x}";
    public string EyLabel { get; } = "e~{y}";
    
    #endregion

    #region Report_Base Plate

    /// <summary>
    /// The base-plate strings are fixed auto-properties and follow the same markup as the symbol
    /// labels.
    /// </summary>
    public string Report_YieldStress_variable { get; } = "f~{y}";

    public string Report_BasePlateThickness_variable { get; } = "t~{p}";
    /// <summary>
    /// Unlike the single-symbol labels, this holds a whole expression and starts with a leading
    /// space: Σ divided by the product of f~{y} and γ.
    /// </summary>
    public string Report_BasePlateUtilization_variable { get; } = " Σ / (f~{y} * γ)";
    #endregion




    #region Used in Variable For CEN_Bearing_Tension, CEN_Bearing_Shear
    /// <summary>
    /// The tension and shear labels below are fixed, except FckLabel and FckcylLabel, which are
    /// expression-bodied and re-evaluate the design-method switch on each read.
    /// </summary>
    public string AcNLabel { get; } = "A~{c,N}";
    public string A0cNLabel { get; } = "A^{0}~{c,N}";
    public string ΨsNLabel { get; } = "Ψ~{s,N}";
    public string ΨreNLabel { get; } = "Ψ~{re,N}";
    public string ΨMNLabel { get; } = "Ψ~{M,N}";
    public string ScrNLabel { get; } = "s~{cr,N}";
    public string CcrNLabel { get; } = "c~{cr,N}";

    public string K1Label { get; } = "k~{1}";
    /// <summary>
    /// Method 3 gives "f~{ck}". Any other value gives "f ’~{c}", which has a space and the
    /// typographic apostrophe, unlike fcLabel's "f'~{c}".
    /// </summary>
    public string FckLabel => Shared.Globals.Default.SelectedDesignMethod.Value == 3 ? "f~{ck}" : "f ’~{c}";
    /// <summary>
    /// Uses the same switch as FckLabel, so for a given setting both labels come from the same
    /// branch.
    /// </summary>
    public string FckcylLabel => Shared.Globals.Default.SelectedDesignMethod.Value == 3 ? "f~{ck,cyl}" : "f ’~{c,cyl}";
    public string N0RkcLabel { get; } = "N^{0}~{Rk,c}";
    public string NRkcLabel { get; } = "N~{Rk,c}";
    public string NRkspLabel { get; } = "N~{Rk,sp}";
    public string γMcLabel { get; } = "γ~{Mc}";
    public string NRdcLabel { get; } = "N~{Rd,c}";
    public string NEdLabel { get; } = "N~{Ed}";
    public string NRkpLabel { get; } = "N~{Rk,p}";
    public string γMpLabel { get; } = "γ~{Mp}";
    public string NRdpLabel { get; } = "N~{Rd,p}";
    public string ApNLabel { get; } = "A~{p,N}";
    public string A0pNLabel { get; } = "A^{0}~{p,N}";
    public string ΨsNaLabel { get; } = "Ψ~{s,Na}";
    public string ΨreNaLabel { get; } = "Ψ~{re,Na}";
    public string αsusLabel { get; } = "α~{sus}";
    public string ΨsusLabel { get; } = "Ψ~{sus}";
    public string τRkLabel { get; } = "τ~{Rk}";
    public string CcrNpLabel { get; } = "c~{cr,Np}";
    public string N0RkpLabel { get; } = "N^{0}~{Rk,p}";
    public string N0RkspLabel { get; } = "N^{0}~{Rk,sp}";
    public string ΨhspLabel { get; } = "Ψ~{h,sp}";
    public string ScrspLabel { get; } = "s~{cr,sp}";
    public string CcrspLabel { get; } = "c~{cr,sp}";
    public string γMspLabel { get; } = "δ~{Msp}";
    public string NRdspLabel { get; } = "N~{Rd,sp}";

    /// <summary>
    /// Shear-side labels that pair with the steel and lever-arm equation texts near the end of the
    /// class. Those equation texts carry their own literal copies of the symbols.
    /// </summary>
    public string V0RksLabel { get; } = "V^{0}~{Rk,s}";
    public string K7Label { get; } = "k~{7}";
    public string VRksLabel { get; } = "V~{Rk,s}";
    public string αgapLabel { get; } = "α~{gap}";
    public string γVreqDLSLabel { get; } = "δ~{V,req(DLS)}";
    public string γVseiDLSLabel { get; } = "δ~{V,sei(DLS)}";
    public string VRdsLabel { get; } = "V~{Rd,s}";
    public string VEdLabel { get; } = "V~{Ed}";
    public string αmLabel { get; } = "α~{m}";
    public string WelLabel { get; } = "W~{el}";
    public string FukLabel { get; } = "f~{uk}";
    public string LaLabel { get; } = "l~{a}";
    public string MRksLabel { get; } = "M~{Rk,s}";
    public string K8Label { get; } = "k~{8}";
    public string VRkcpLabel { get; } = "V~{Rk,cp}";
    public string VRdcpLabel { get; } = "V~{Rd,cp}";


    public string ScrNpLabel { get; } = "s~{cr,Np}";
    public string AcVLabel { get; } = "A~{c,V}";
    public string A0cVLabel { get; } = "A^{0}~{c,V}";
    public string ΨsVLabel { get; } = "Ψ~{s,V}";
    public string ΨαVLabel { get; } = "Ψ~{α,V}";
    public string ΨreVLabel { get; } = "Ψ~{re,V}";
    public string K9Label { get; } = "k~{9}";
    public string LfLabel { get; } = "l~{f}";
    public string C1Label { get; } = "c~{1}";
    public string V0RkcLabel { get; } = "V^{0}~{Rk,c}";
    public string VRkcLabel { get; } = "V~{Rk,c}";
    public string VRdcLabel { get; } = "V~{Rd,c}";
    #endregion

    #region CEN_Results Brg
    public string VEdxLabel { get; } = "V~{Ed,x}";
    
    public string VEdyLabel { get; } = "V~{Ed,y}";

    public string MEdzLabel { get; } = "M~{Ed,z}";
    public string MEdxLabel { get; } = "M~{Ed,x}";
    public string MEdyLabel { get; } = "M~{Ed,y}";

    /// <summary>
    /// Each ratio caption is one literal with both symbols joined by " / ". It is not built from
    /// NEdLabel and NRdsLabel at read time, so editing either of those leaves the captions
    /// unchanged.
    /// </summary>
    public string NEdNRdsLabel { get; } = "N~{Ed} / N~{Rd,s}";
    public string NEdNRdseqLabel { get; } = "N~{Ed} / N~{Rd,s,eq}";
    public string VEdVRdsLabel { get; } = "V~{Ed} / V~{Rd,s}";
    public string VEdVRdseqLabel { get; } = "V~{Ed} / V~{Rd,s,eq}";
    public string NEdNRdiLabel { get; } = "N~{Ed} / N~{Rd,i}";
    public string NEdNRdieqLabel { get; } = "N~{Ed} / N~{Rd,i.eq}";
    public string VEdVRdiLabel { get; } = "V~{Ed} / V~{Rd,i}";
    public string VEdVRdieqLabel { get; } = "V~{Ed} / V~{Rd,i,eq}";
    
        /// <summary>
        /// These three fragments reappear inside Report_AnchorDuctility_EquationText1 and
        /// EquationText2 as separate literals, so a change to one string is not carried into the
        /// others.
        /// </summary>
        public string CEN_AnchorDuctility_Result1 { get; } = "0.7 ∙ (R~{k,conc,eq} / γ~{inst})";
        public string CEN_AnchorDuctility_Result2 { get; } = "R~{k,s,eq} / E^{h}~{d}";
        public string CEN_AnchorDuctility_Result3 { get; } = "0.7 ∙ (R~{k,conc,eq}) / (E^{g}~{d} ∙ γ~{inst})";

    #endregion
        #region Variables for CEN_Brg
        /// <summary>
        /// Capital-Φ names are separate identifiers from the lowercase φ labels earlier, even where
        /// the symbols look alike.
        /// </summary>
        public string ΦMsLabel { get; } = "φ~{Ms}";
        public string ΦMcLabel { get; } = "φ~{Mc}";
        public string ΦMpLabel { get; } = "φ~{Mp}";
        public string ΦMspLabel { get; } = "φ~{Msp}";
        #endregion

        #region Details
        /// <summary>
        /// The two ductility ratios are fixed text. The CSA-prefixed pair that follows uses a 1.1
        /// factor with N~{sar} and N~{fa} instead of 1.2 with N~{sa} and N~{ua}.
        /// </summary>
        public string AnchorDuctilityEqu1 { get; } = "N~{ua}/1.2N~{sa}";
        public string AnchorDuctilityEqu2 { get; } = "N~{ua}/N~{n}";

        public string CSAAnchorDuctilityEqu1 { get; } = "N~{fa}/1.1N~{sar}";
        public string CSAAnchorDuctilityEqu2 { get; } = "N~{f}/N~{n}";

        public string Report_AnchorDuctility_EquationText1 { get; } = "R~{k,s,eq} ≤ 0.7 ∙ (R~{k,conc,eq} / γ~{inst})";
        /// <summary>
        /// Read once, when the instance is constructed, through the static import of
        /// LocalizedTexts. Unlike the expression-bodied members, it is not re-read on later gets.
        /// </summary>
        public string DetailsLabel { get; } = LocalizedText.DetailsLabel;


        /// <summary>
        /// Combines the text of CEN_AnchorDuctility_Result2 on the left with a denominator
        /// E^{g}~{d} ∙ γ~{inst} on the right. It is typed out in full rather than composed from
        /// those properties.
        /// </summary>
        public string Report_AnchorDuctility_EquationText2 { get; } = "(R~{k,s,eq} / E^{h}~{d}) ≤ 0.7 ∙ (R~{k,conc,eq} / E^{g}~{d} ∙ γ~{inst})";
        

        public string Report_CEN_Tension_ConcreteBreakout_EquationText1 { get; } = "N~{Rk,c} = N^{0}~{Rk,c} ∙ (A~{c,N} / A^{0}~{c,N}) · ψ~{s,N} · ψ~{re,N} · ψ~{ec,N} · ψ~{M,N}";
        /// <summary>
        /// This CEN form and the AS form below differ only in the strength symbol: f~{ck} here,
        /// f'~{c} there. Both are fixed and do not follow the FckLabel switch.
        /// </summary>
        public string Report_CEN_Tension_ConcreteBreakout_EquationText2 { get; } = "N^{0}~{Rk,c} = k~{1} · (f~{ck})^{0.5} · h~{ef}^{1.5}";
        public string Report_AS_Tension_ConcreteBreakout_EquationText3 { get; } = "N^{0}~{Rk,c} = k~{1} · (f'~{c})^{0.5} · h~{ef}^{1.5}";

        /// <summary>
        /// Switches on ToCurrentDesignUnit rather than on the design method. A value of exactly 1
        /// selects the 2900.75 divisor text, and any other value selects the 20 divisor. The
        /// symbols are the same in both branches.
        /// </summary>
        public string Report_CEN_Tension_PulloutStrength_EquationText1 => 
            Shared.Globals.Default.ToCurrentDesignUnit == 1 
                ? "N~{Rk,p} = N~{Rk,p,20} ∙ (f~{ck} / 2900.75)^{n}" 
                : "N~{Rk,p} = N~{Rk,p,20} ∙ (f~{ck} / 20)^{n}";
        /// <summary>
        /// When ToCurrentDesignUnit is 1, this returns the same string as the CEN version,
        /// including f~{ck}. For any other unit value it differs from the CEN version only by using
        /// f'~{c} in place of f~{ck}.
        /// </summary>
        public string Report_AS_Tension_PulloutStrength_EquationText2 => 
            Shared.Globals.Default.ToCurrentDesignUnit == 1 
                ? "N~{Rk,p} = N~{Rk,p,20} ∙ (f~{ck} / 2900.75)^{n}" 
                : "N~{Rk,p} = N~{Rk,p,20} ∙ (f'~{c} / 20)^{n}";


        /// <summary>
        /// The base strength from EquationText2 appears here as N~{Rk,p}^{0}, with the superscript
        /// after the subscript. The concrete-breakout texts write the same kind of term as
        /// N^{0}~{Rk,c}.
        /// </summary>
        public string Report_CEN_Tension_CombinedPulloutandConcreteStrength_EquationText1 { get; } = "N~{Rk,p} = N~{Rk,p}^{0} ∙ (A~{p,N} / A~{p,N}^{0}) ∙ ψ~{g,Np} ∙ ψ~{s,Np} ∙ ψ~{re,N} ∙ ψ~{ec,Np}";
        public string Report_CEN_Tension_CombinedPulloutandConcreteStrength_EquationText2 { get; } = "N~{Rk,p}^{0} = ψ~{sus} · τ~{Rk} · π ∙ d ∙ h~{ef}";

        /// <summary>
        /// Has the same structure as the concrete-breakout text, except that ψ~{h,sp} replaces
        /// ψ~{M,N} as the last factor. EquationText2 below defines its base value as the smaller of
        /// the two zero-superscript strengths.
        /// </summary>
        public string Report_CEN_Tension_ConcreteSplitting_EquationText1 { get; } = "N~{Rk,sp} = N^{0}~{Rk,sp} ∙ (A~{c,N} / A^{0}~{c,N}) · ψ~{s,N} · ψ~{re,N}· ψ~{ec,N} · ψ~{h,sp}";

        public string Report_CEN_Tension_ConcreteSplitting_EquationText2 { get; } = "N^{0}~{Rk,sp} = min [N^{0}~{Rk,p} , N^{0}~{Rk,c}]";

        public string Report_CEN_Shear_SteelStrength_EquationText1 { get; } = "V~{Rk,s} = k~{7} ∙ V^{0}~{Rk,s}";

        public string Report_CEN_Shear_SteelStrengthLeverArm_EquationText1 { get; } = "V~{Rk,s,M} = (α~{m} ∙ M~{Rk,s}) / l~{a}";


        /// <summary>
        /// N~{Ed} and N~{Rd,s} appear here as literal text. They do not come from NEdLabel or
        /// NRdsLabel, so changing those labels does not update this equation.
        /// </summary>
        public string Report_CEN_Shear_SteelStrengthLeverArm_EquationText2 { get; } = "M~{Rk,s} = M~{Rk,s}^{0} ∙ (1 - (N~{Ed} / N~{Rd,s}))";





        #endregion
    }
}
