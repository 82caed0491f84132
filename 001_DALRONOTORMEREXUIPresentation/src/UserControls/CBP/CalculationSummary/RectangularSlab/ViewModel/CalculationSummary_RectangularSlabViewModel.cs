/*
 * Turns one finished rectangular-slab anchor calculation into rounded display values for a
 * calculation summary view, and keeps those values current. The constructor subscribes
 * OnCBPResultReceived to calculation results and SummarySwitch to unit switches, and both act only
 * while the global design preset is one of the two rectangular baseplate presets.
 * OnCBPResultReceived fills one of two property sets, chosen by the selected design method, then
 * sets the visibility flags and DesignValid. SummarySwitch assigns stored values back to their own
 * properties so that bound views read them again. DesignValid drives a validation call whose
 * messages are exposed through INotifyDataErrorInfo, and every property reports its changes
 * through INotifyPropertyChanged.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;

using BusinessObjects.Messages.ErrorMessage;

using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.BusinessLogic.Utility;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.Shared.Utility;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.CalculationSummary.RectangularSlab.ViewModel
{
    /// <summary>
    /// Keeps every displayed value in its own backing field and never stores the business object,
    /// so the summary changes only when another result message arrives or SummarySwitch raises the
    /// values again. The class implements INotifyPropertyChanged itself, with its own event and two
    /// RaisePropertyChanged overloads. It implements INotifyDataErrorInfo through a dictionary that
    /// only DesignValid fills. Doubles start at zero and the string properties start as null, so
    /// the view shows zeros and empty percentage text until the first qualifying message is
    /// handled.
    /// </summary>
    public class CalculationSummary_RectangularSlabViewModel: LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        #region Constructor
        /// <summary>
        /// Runs the base constructor with the logger first; the catch block in OnCBPResultReceived
        /// later reaches that logger through Logger. Both subscriptions are made here rather than
        /// on first display, so an instance reacts to results and unit switches as soon as it
        /// exists. It keeps reacting until the same strings are unregistered again.
        /// </summary>
        public CalculationSummary_RectangularSlabViewModel(IApplicationLogger logger) : base(logger)
        {
            // Clears any handler held for this message and key pair before registering, insofar as
            // Unregister removes by these two strings. A second instance then leaves the messenger
            // with its own handler rather than two handlers that would both rebuild the summary
            // for one result.
            Messenger.Default.Unregister("CBPCalculationResultForCalculationSummary", "CBPCalculationCompleted");

            // Each RectangularSlabBusinessObject sent under this message and key reaches
            // OnCBPResultReceived. The handler reads from the object once and keeps no reference
            // to it, so the summary does not follow later changes to that object.
            Messenger.Default.Register<RectangularSlabBusinessObject>("CBPCalculationResultForCalculationSummary", OnCBPResultReceived, "CBPCalculationCompleted");

            // The unit switch sends "AllUnitConversions" after every input panel has converted.
            Messenger.Default.Unregister("CBPCalculationSummaryUnitSwitch", "AllUnitConversions");
            // Uses the same unregister-then-register pairing as the result subscription, keyed by
            // the unit-switch message, so each broadcast runs SummarySwitch once for the instance
            // registered last.
            Messenger.Default.Register<bool>("CBPCalculationSummaryUnitSwitch", SummarySwitch, "AllUnitConversions");
        }

        /// <summary>
        /// Copies the result and design data of one calculation into the bound properties, rounded
        /// for display, then sets the visibility flags and DesignValid. Work happens only under the
        /// two rectangular baseplate presets, and the selected design method decides which of two
        /// property sets is filled; the other set keeps its values from an earlier message. All
        /// reads run inside one try block, so the first exception stops the copy at that point.
        /// Properties assigned before it show the new result, those after it still show the
        /// previous one, and the error is only logged.
        /// </summary>
        private void OnCBPResultReceived(RectangularSlabBusinessObject obj)
        {
            // Under any other preset the method returns without touching a property. The summary
            // then keeps whatever the last rectangular result put there, and no DesignValid
            // validation runs for that message.
            if (Shared.Globals.Default.SelectedDesignPreset == Shared.DesignPresets.RectangularBaseplateElastic || Shared.Globals.Default.SelectedDesignPreset == Shared.DesignPresets.RectangularBaseplateLimit)
            {
                try
                {
                    Design design = new Design();

                    // Design method values 3 and 38 fill the first property set: the steel,
                    // breakout, pullout, splitting, bond, lever and pryout detail properties.
                    // Every other value falls to the else branch, which fills the NSA, Shear*,
                    // Bond* and Blowout* set. Apart from the shared percentage strings and
                    // DesignValid the two sets do not overlap, so a change of method leaves the
                    // hidden set holding values from the last message that filled it.
                    if (obj.SelectedDesignMethod.Value == 3 || obj.SelectedDesignMethod.Value == 38)
                    {
                        // The pair is always written with opposite values, "Visible" for one and
                        // "Collapsed" for the other, as strings rather than Visibility values. The
                        // else branch writes the reverse pair, so after each handled message one
                        // summary layout is marked visible and the other collapsed.
                        IsCENOrTSDesignVisible = "Visible";
                        IsNotCENOrTSDesignVisible = "Collapsed";
                        // An AnchorGroupId of 1 shows the mechanical check and hides the adhesive
                        // one. Any other id shows the adhesive check instead, including the ids 2
                        // and 3 that the else branch handles separately.
                        if (obj.SelectedAnchor.AnchorGroupId == 1)
                        {
                            CENIsAnchorCheckMechanical = Visibility.Visible;
                            CENIsAnchorCheckAdhesive = Visibility.Collapsed;
                        }
                        else
                        {
                            CENIsAnchorCheckMechanical = Visibility.Collapsed;
                            CENIsAnchorCheckAdhesive = Visibility.Visible;
                        }

                        // Every numeric display value passes through Math.Round with three digits,
                        // which by default rounds midpoints to the even digit. For example,
                        // 12.34567 becomes 12.346, and an exactly stored 0.0625 becomes 0.062, not
                        // 0.063. Rounding happens once per result here, so the properties hold
                        // rounded numbers and SummarySwitch later raises those same rounded values
                        // again unchanged.
                        N_ED_NSteel = Math.Round(obj.result.Tension.Steel.Demand, 3);
                        N_RD_NSteel = Math.Round(obj.result.Tension.Steel.Capacity, 3);
                        N_RK_F_NSteel = Math.Round(obj.result.Tension.Steel.NRKF, 3);
                        N_RK_F_SSteel = Math.Round(obj.result.Tension.Steel.StrengthNominal, 3);
                        // Anchor families 58, 59 and 60 show GammaNInv instead of GammaN as the
                        // steel tension factor. The same three-id test is repeated for breakout
                        // tension, pryout and shear breakout below, so changing the family list in
                        // one test but not the others would mix factor kinds in a single summary.
                        if (obj.design.Anchor.Classification.AnchorFamilyId == 58 || obj.design.Anchor.Classification.AnchorFamilyId == 59 || obj.design.Anchor.Classification.AnchorFamilyId == 60)
                        {
                            Gamma_NSteel = Math.Round(obj.result.Tension.Steel.GammaNInv, 3);
                        }
                        else
                        {
                            Gamma_NSteel = Math.Round(obj.result.Tension.Steel.GammaN, 3);
                        }
                        // SeismicCondition is copied as the raw category id without rounding. Its
                        // setter is private, so this line is the only place in the class that
                        // changes it.
                        SeismicCondition = obj.design.Actions.SeismicCategoryId;
                        AlphaEq_NSteel = Math.Round(obj.result.Tension.Steel.AlphaEQN, 3);
                        // DisplacementN from the design actions and DispDlsN from the anchor
                        // attributes are copied into one pair of properties per tension check:
                        // steel here, then breakout, pullout and split. With DisplacementN at
                        // 1.23456, all four Disp_Dls_N_* action properties of the tension checks
                        // show 1.235.
                        Disp_Dls_N_NSteel = Math.Round(obj.design.Actions.DisplacementN, 3);
                        Disp_Dls_N_Anc_NSteel = Math.Round(obj.design.Anchor.Attributes.DispDlsN, 3);

                        // Breakout tension values come from result.Tension.Breakout. The
                        // exceptions are F_CK_NBreakout, which reads the design member's Strength,
                        // and Tau, which reads Tau_RK_Pryout from result.Shear.Pryout. All of them
                        // are plain copies with no arithmetic beyond rounding.
                        N_ED_NBreakout = Math.Round(obj.result.Tension.Breakout.Demand, 3);
                        N_RD_NBreakout = Math.Round(obj.result.Tension.Breakout.Capacity, 3);
                        N_RK_F_NBreakout = Math.Round(obj.result.Tension.Breakout.StrengthNominal, 3);
                        if (obj.design.Anchor.Classification.AnchorFamilyId == 58 || obj.design.Anchor.Classification.AnchorFamilyId == 59 || obj.design.Anchor.Classification.AnchorFamilyId == 60)
                        {
                            Gamma_NBreakout = Math.Round(obj.result.Tension.Breakout.GammaNBreakoutInv, 3);
                        }
                        else
                        {
                            Gamma_NBreakout = Math.Round(obj.result.Tension.Breakout.GammaN, 3);
                        }
                        AlphaEq_NBreakout = Math.Round(obj.result.Tension.Breakout.AlphaEQN, 3);
                        Disp_Dls_N_NBreakout = Math.Round(obj.design.Actions.DisplacementN, 3);
                        Disp_Dls_N_Anc_NBreakout = Math.Round(obj.design.Anchor.Attributes.DispDlsN, 3);
                        Area_Act_NBreakout = Math.Round(obj.result.Tension.Breakout.AreaAct, 3);
                        Area_Ref_NBreakout = Math.Round(obj.result.Tension.Breakout.AreaRef, 3);
                        PSI_N_S_NBreakout = Math.Round(obj.result.Tension.Breakout.PsiNS, 3);
                        PSI_N_RE_NBreakout = Math.Round(obj.result.Tension.Breakout.PsiNRE, 3);
                        PSI_N_EC_NBreakout = Math.Round(obj.result.Tension.Breakout.PsiNEC, 3);
                        PSI_N_M_NBreakout = Math.Round(obj.result.Tension.Breakout.PsiNM, 3);
                        S_CR_N_NBreakout = Math.Round(obj.result.Tension.Breakout.SCRNBreakout, 3);
                        C_CR_N_NBreakout = Math.Round(obj.result.Tension.Breakout.CCRNBreakout, 3);
                        K1_NBreakout = Math.Round(obj.result.Tension.Breakout.K1, 3);
                        F_CK_NBreakout = Math.Round(obj.design.Member.Strength, 3);
                        H_Eff_Prime_NBreakout = Math.Round(obj.result.Tension.Breakout.EffectiveEmbedmentPrime, 3);
                        Tau = Math.Round(obj.result.Shear.Pryout.Tau_RK_Pryout, 3);
                        N_RK_0_NBreakout = Math.Round(obj.result.Tension.Breakout.StrengthBasic, 3);

                        // Pullout demand, capacity and the seismic factor come from
                        // result.Tension.Pullout, and N_RK_F_NPullout shows its StrengthBasic.
                        // NExp shows the anchor's NormalizationExponetUC attribute. None of these
                        // pass through the anchor-family test used for steel and breakout.
                        N_ED_NPullout = Math.Round(obj.result.Tension.Pullout.Demand, 3);
                        N_RD_NPullout = Math.Round(obj.result.Tension.Pullout.Capacity, 3);
                        AlphaEq_NPullout = Math.Round(obj.result.Tension.Pullout.AlphaEQN, 3);
                        Disp_Dls_N_NPullout = Math.Round(obj.design.Actions.DisplacementN, 3);
                        Disp_Dls_N_Anc_NPullout = Math.Round(obj.design.Anchor.Attributes.DispDlsN, 3);
                        N_RK_F_NPullout = Math.Round(obj.result.Tension.Pullout.StrengthBasic, 3);
                        Gamma_NPullout = Math.Round(obj.result.Tension.Breakout.GammaN, 3);
                        NExp = Math.Round(obj.design.Anchor.Attributes.NormalizationExponetUC, 3);

                        // The splitting block takes its demand from result.Tension.Breakout.Demand
                        // and its gamma from Breakout.GammaN. Resistances, areas, PSI factors and
                        // critical distances come from result.Tension.Split.
                        N_ED_Split = Math.Round(obj.result.Tension.Breakout.Demand, 3);
                        N_RD_Split = Math.Round(obj.result.Tension.Split.N_RD_Split, 3);
                        N_RK_F_Split = Math.Round(obj.result.Tension.Split.N_RK_Split, 3);
                        N_RK_0_Split = Math.Round(obj.result.Tension.Split.N_RK_0_Split, 3);
                        Gamma_Split = Math.Round(obj.result.Tension.Breakout.GammaN, 3);
                        AlphaEq_Split = Math.Round(obj.result.Tension.Split.Alpha_EQ_N_Split, 3);
                        Disp_Dls_N_Split = Math.Round(obj.design.Actions.DisplacementN, 3);
                        Disp_Dls_N_Anc_Split = Math.Round(obj.design.Anchor.Attributes.DispDlsN, 3);
                        Area_Act_Split = Math.Round(obj.result.Tension.Split.Area_ACT_Split, 3);
                        Area_Ref_Split = Math.Round(obj.result.Tension.Split.Area_REF_Split, 3);
                        PSI_N_S_Split = Math.Round(obj.result.Tension.Split.PSI_S_Split, 3);
                        PSI_N_RE_Split = Math.Round(obj.result.Tension.Split.PSI_RE_Split, 3);
                        PSI_N_EC_Split = Math.Round(obj.result.Tension.Split.PSI_EC_Split, 3);
                        PSI_H_Split = Math.Round(obj.result.Tension.Split.PSI_H_Split, 3);
                        S_CR_Split = Math.Round(obj.result.Tension.Split.S_CR_SP_Split, 3);
                        C_CR_Split = Math.Round(obj.result.Tension.Split.C_CR_SP_Split, 3);

                        // Bond values come from result.Tension.Bond and are filled whatever the
                        // anchor group is; the else branch, by contrast, fills its Bond*
                        // properties only for AnchorGroupId 2. Camin_Bond and Hef_Bond come from
                        // the design geometry and the anchor attributes rather than from the bond
                        // result.
                        N_ED_Bond = Math.Round(obj.result.Tension.Bond.Demand, 3);
                        N_RD_Bond = Math.Round(obj.result.Tension.Bond.Capacity, 3);
                        N_RK_Bond = Math.Round(obj.result.Tension.Bond.StrengthNominal, 3);
                        N_RK_0_Bond = Math.Round(obj.result.Tension.Bond.StrengthBasic, 3);
                        Area_ACT_Bond = Math.Round(obj.result.Tension.Bond.AreaAct, 3);
                        Area_REF_Bond = Math.Round(obj.result.Tension.Bond.AreaRef, 3);
                        PSI_G_Bond = Math.Round(obj.result.Tension.Bond.PSIG, 3);
                        PSI_S_Bond = Math.Round(obj.result.Tension.Bond.PSIS, 3);
                        PSI_RE_Bond = Math.Round(obj.result.Tension.Bond.PSIRE, 3);
                        PSI_EC_Bond = Math.Round(obj.result.Tension.Bond.PSIEC, 3);
                        PSI_SUS_Bond = Math.Round(obj.result.Tension.Bond.PSISUS, 3);
                        Alpha_Sus_Bond = Math.Round(obj.result.Tension.Bond.AlphaSus, 3);
                        Tau_RK_Pryout_BO = Math.Round(obj.result.Tension.Bond.TauRK, 3);
                        Alpha_EQ_N_Bond = Math.Round(obj.result.Tension.Bond.AlphaEQN, 3);
                        Gamma_N_Bond = Math.Round(obj.result.Tension.Bond.GammaN, 3);
                        C_CR_NP_Bond = Math.Round(obj.result.Tension.Bond.CCRNP, 3);
                        Camin_Bond = Math.Round(obj.design.Geometry.CminGlobal, 3);
                        Hef_Bond = Math.Round(obj.design.Anchor.Attributes.EmbedmentEffective, 3);
                        Hef_Prime_Bond = Math.Round(obj.result.Tension.Bond.EmbedmentEffectivePrime, 3);

            
                        // H_Eff_Prime_VPryout and H_Eff_Pryout, which is set further down, both
                        // show result.Shear.Pryout.EmbedmentEffectivePrime.
                        H_Eff_Prime_VPryout = Math.Round(obj.result.Shear.Pryout.EmbedmentEffectivePrime, 3);

                        // Each utilisation string is the ratio times 100, rounded to three places
                        // and followed by a space and a percent sign. A DCR of 0.123456 gives
                        // 12.3456, then 12.346, shown as "12.346 %". The double is formatted with
                        // the current culture, so the decimal separator follows user settings, and
                        // a DCR above 1 simply yields a number above 100.
                        DCR_N_TensionSteel = Math.Round(obj.result.Tension.Steel.DCR * 100, 3).ToString() + " %";
                        DCR_N_Breakout = Math.Round(obj.result.Tension.Breakout.DCR * 100, 3).ToString() + " %";
                        DCR_N_Pullout = Math.Round(obj.result.Tension.Pullout.DCR * 100, 3).ToString() + " %";
                        DCR_Split = Math.Round(obj.result.Tension.Split.DCR * 100, 3).ToString() + " %";
                        DCR_Bond = Math.Round(obj.result.Tension.Bond.DCR * 100, 3).ToString() + " %";



                        // Shear steel values come from result.Shear.Steel. The displacement pair
                        // uses the design's DisplacementV and the anchor's DispDlsV, so these
                        // values differ from the tension ones, which use DisplacementN and
                        // DispDlsN.
                        V_ED_VSteel = Math.Round(obj.result.Shear.Steel.Demand, 3);
                        V_RD_VSteel = Math.Round(obj.result.Shear.Steel.Capacity, 3);
                        V_RK_F_VSteel = Math.Round(obj.result.Shear.Steel.StrengthNominal, 3);
                        Gamma_VSteel = Math.Round(obj.result.Shear.Steel.GammaVSteel, 3);
                        AlphaEq_VSteel = Math.Round(obj.result.Shear.Steel.AlphaEQV, 3);
                        Disp_Dls_N_VSteel = Math.Round(obj.design.Actions.DisplacementV, 3);
                        Disp_Dls_N_Anc_VSteel = Math.Round(obj.design.Anchor.Attributes.DispDlsV, 3);
                        Alpha_Gap_VSteel = Math.Round(obj.result.Shear.Steel.AlphaGapV, 3);
                        K7_VSteel = Math.Round(obj.result.Shear.Steel.K7V, 3);
                        V_RK_0_VSteel = Math.Round(obj.result.Shear.Steel.V0RKSteel, 3);


                        // Lever-arm values all come from result.Shear.SteelLever. N_ED_Lever and
                        // N_RD_Lever show that result's own NEDLever and NRDLever, not the steel
                        // tension demand and capacity copied above.
                        V_ED_Lever = Math.Round(obj.result.Shear.SteelLever.Demand, 3);
                        V_RD_Lever = Math.Round(obj.result.Shear.SteelLever.Capacity, 3);
                        Gamma_Lever = Math.Round(obj.result.Shear.SteelLever.GammaLever, 3);
                        N_ED_Lever = Math.Round(obj.result.Shear.SteelLever.NEDLever, 3);
                        N_RD_Lever = Math.Round(obj.result.Shear.SteelLever.NRDLever, 3);
                        M_RK_S_0_Lever = Math.Round(obj.result.Shear.SteelLever.M0RKLever, 3);
                        M_RK_S_Lever = Math.Round(obj.result.Shear.SteelLever.MRKLever, 3);
                        Alpha_M_Lever = Math.Round(obj.result.Shear.SteelLever.AlphaM, 3);
                        L_A_Lever = Math.Round(obj.result.Shear.SteelLever.LengthA, 3);
                        A_3_Lever = Math.Round(obj.result.Shear.SteelLever.VarA3, 3);
                        E_1_Lever = Math.Round(obj.result.Shear.SteelLever.VarE1, 3);

                        DCR_V_Steel = Math.Round(obj.result.Shear.Steel.DCR * 100, 3).ToString() + " %";
                        DCR_V_Lever = Math.Round(obj.result.Shear.SteelLever.DCR * 100, 3).ToString() + " %";

                        // This reads Shear.Breakout only when a breakout result exists.
                        if (obj.result.Shear.Breakout != null)
                        {
                            DCR_V_Breakout = Math.Round(obj.result.Shear.Breakout.DCR *100, 3).ToString() + " %";
                        }

                        // The pryout block mixes values whose names end in BR with values whose
                        // names end in BO, plus K1, K8 and the PSI_N_* factors, and reads all of
                        // them from result.Shear.Pryout.
                        DCR_V_Pryout = Math.Round(obj.result.Shear.Pryout.DCR * 100, 3).ToString() + " %";
                        V_ED_Pryout = Math.Round(obj.result.Shear.Pryout.Demand, 3);
                        V_RD_Pryout = Math.Round(obj.result.Shear.Pryout.Capacity, 3);
                        PSI_N_S_Pryout = Math.Round(obj.result.Shear.Pryout.PSINSPryoutBR, 3);
                        PSI_N_RE_Pryout = Math.Round(obj.result.Shear.Pryout.PSINREPryoutBR, 3);
                        PSI_N_EC_Pryout = Math.Round(obj.result.Shear.Pryout.PSINECPryoutBR, 3);
                        PSI_N_M_Pryout = Math.Round(obj.result.Shear.Pryout.PSINMPryoutBR, 3);
                        S_CR_NP_Pryout_BR = Math.Round(obj.result.Shear.Pryout.SCRNPPryoutBR, 3);
                        C_CR_N_Pryout_BR = Math.Round(obj.result.Shear.Pryout.CCRNPryoutBR, 3);
                        K1_Pryout = Math.Round(obj.result.Shear.Pryout.K1BR, 3);
                        N_RK_0_Pryout = Math.Round(obj.result.Shear.Pryout.N_RK_0_Pryout, 3);
                        Area_ACT_Pryout = Math.Round(obj.result.Shear.Pryout.AreaACTBR, 3);
                        Area_REF_Pryout = Math.Round(obj.result.Shear.Pryout.AreaREFBR, 3);
                        PSI_G_Pryout_BO = Math.Round(obj.result.Shear.Pryout.PSIGBO, 3);
                        PSI_S_Pryout_BO = Math.Round(obj.result.Shear.Pryout.PSISBO, 3);
                        PSI_RE_Pryout_BO = Math.Round(obj.result.Shear.Pryout.PSIREBO, 3);
                        PSI_EC_Pryout_BO = Math.Round(obj.result.Shear.Pryout.PSIECBO, 3);
                        Alpha_Sus_Pryout_BO = Math.Round(obj.result.Shear.Pryout.AlphaSusBO, 3);
                        PSI_SUS_Pryout_BO = Math.Round(obj.result.Shear.Pryout.PSISUSBO, 3);
                        H_Eff_Pryout = Math.Round(obj.result.Shear.Pryout.EmbedmentEffectivePrime, 3);
                        C_CR_NP_Pryout_BO = Math.Round(obj.result.Shear.Pryout.CCRNPBO, 3);
                        S_CR_NP_Pryout_BO = Math.Round(obj.result.Shear.Pryout.SCRNPBO, 3);
                        N_RK_0_Pryout_BO = Math.Round(obj.result.Shear.Pryout.N_RK_0_Pryout, 3);
                        N_RK_Pryout = Math.Round(obj.result.Shear.Pryout.N_RK_Pryout, 3);
                        K8_Pryout = Math.Round(obj.result.Shear.Pryout.K8Pryout, 3);
                        // For family ids 58 to 60 the pryout factor shown is GammaInv; for every
                        // other family it is Gamma. With family 59 and a GammaInv of 0.66667, the
                        // view shows 0.667.
                        if (obj.design.Anchor.Classification.AnchorFamilyId == 58 || obj.design.Anchor.Classification.AnchorFamilyId == 59 || obj.design.Anchor.Classification.AnchorFamilyId == 60)
                        {
                            Gamma_Pryout = Math.Round(obj.result.Shear.Pryout.GammaInv, 3);
                        }
                        else
                        {
                            Gamma_Pryout = Math.Round(obj.result.Shear.Pryout.Gamma, 3);
                        }
                        Alpha_EQ_Pryout = Math.Round(obj.result.Shear.Pryout.AlphaEQ, 3);
                        V_RK_CP_Pryout = Math.Round(obj.result.Shear.Pryout.StrenghtNominal, 3);
                        // When result.Shear.Breakout is null this whole block is skipped, and
                        // nothing resets its values to zero. Avc, Avco, the PSI_*_V factors, V_RK,
                        // V_RK_0, Gamma, V_ED, V_RD, Alpha_Gap, Alpha_EQ_Shear, K9 and
                        // Diameter_V_Breakout keep the values of the last result that had a
                        // breakout.
                        if (obj.result.Shear.Breakout != null)
                        {
                            Avc = Math.Round(obj.result.Shear.Breakout.Avc, 3);
                            Avco = Math.Round(obj.result.Shear.Breakout.Avco, 3);
                            PSI_S_V = Math.Round(obj.result.Shear.Breakout.PSISV, 3);
                            PSI_H_V = Math.Round(obj.result.Shear.Breakout.PSIHV, 3);
                            PSI_EC_V = Math.Round(obj.result.Shear.Breakout.PSIECV, 3);
                            PSI_Alpha_V = Math.Round(obj.result.Shear.Breakout.PSIAlphaV, 3);
                            PSI_RE_Breakout = Math.Round(obj.result.Shear.Breakout.PSIREBreakout, 3);
                            Alpha_V_Breakout = Math.Round(obj.result.Shear.Breakout.AlphaV, 3);
                            Beta_V_Breakout = Math.Round(obj.result.Shear.Breakout.BetaV, 3);
                            Caone_Min_Prime = Math.Round(obj.result.Shear.Breakout.CaoneMinPrime, 3);
                            V_RK = Math.Round(obj.result.Shear.Breakout.VRK, 3);
                            // V_RK_0 is the one value here rounded to two places instead of three.
                            // A raw 45.6789 shows as 45.68, while V_RK with the same raw value
                            // would show 45.679.
                            V_RK_0 = Math.Round(obj.result.Shear.Breakout.VRK0, 2);
                            // The shear breakout factor follows the same family rule as the other
                            // gamma values: GammaInv for families 58, 59 and 60, Gamma otherwise.
                            if (obj.design.Anchor.Classification.AnchorFamilyId == 58 || obj.design.Anchor.Classification.AnchorFamilyId == 59 || obj.design.Anchor.Classification.AnchorFamilyId == 60)
                            {
                                Gamma = Math.Round(obj.result.Shear.Breakout.GammaInv, 3);
                            }
                            else
                            {
                                Gamma = Math.Round(obj.result.Shear.Breakout.Gamma, 3);
                            }
                            Disp_DLS_V = Math.Round(obj.design.Actions.DisplacementV, 3);
                            Disp_DLS_V_Anc = Math.Round(obj.design.Anchor.Attributes.DispDlsV, 3);
                            V_ED = Math.Round(obj.result.Shear.Breakout.VED, 3);
                            V_RD = Math.Round(obj.result.Shear.Breakout.VRD, 3);
                            Alpha_Gap = Math.Round(obj.result.Shear.Breakout.AlphaGap, 3);
                            Alpha_EQ_Shear = Math.Round(obj.result.Shear.Breakout.AlphaEQ, 3);
                            K9 = Math.Round(obj.result.Shear.Breakout.K9, 3);
                            Diameter_V_Breakout = Math.Round(obj.result.Shear.Breakout.DiameterVBreakout, 3);
                        }
                        // AnchorLengthEffective is set outside the breakout guard, so it updates
                        // even when the shear breakout result is null.
                        AnchorLengthEffective = Math.Round(obj.design.Anchor.Attributes.LengthEffective, 3);

                        // In this branch the rounded percentage is cast to decimal before
                        // formatting, so the text comes from decimal formatting rather than double
                        // formatting. For example, an Interact of 0.98765 becomes 98.765 and
                        // prints as "98.765 %".
                        DCR_Interaction = ((decimal)Math.Round(obj.result.Interaction.Interact * 100, 3)).ToString() + " %";
                        InteractionTension = ((decimal)Math.Round(obj.result.Tension.DCR * 100, 3)).ToString() + " %";
                        InteractionShear = ((decimal)Math.Round(obj.result.Shear.DCR * 100, 3)).ToString() + " %";
                        // DesignValid becomes false as soon as any of the three ratios exceeds 100
                        // percent, and is true otherwise. Exactly 100 counts as valid: Tension.DCR
                        // 1.0 keeps it true, while 1.001 (100.1) makes it false. The test uses the
                        // unrounded ratios, not the rounded strings, and assigning DesignValid
                        // runs the validation in its setter.
                        DesignValid = !(obj.result.Tension.DCR * 100 > 100.0 || obj.result.Shear.DCR * 100 > 100.0 || obj.result.Interaction.Interact * 100 > 100.0);
                    }
                    else
                    {
                        // Method values other than 3 and 38 land here. The two layout strings are
                        // written the other way round, and the method value also decides the two
                        // phi visibility strings and which lever capacity is shown.
                        IsCENOrTSDesignVisible = "Collapsed";
                        IsNotCENOrTSDesignVisible = "Visible";
                        // Method value 4 hides both phi-related rows, and every other value in
                        // this branch shows them. The two checks test the same condition, so the
                        // two strings always agree.
                        if (obj.SelectedDesignMethod.Value == 4)
                        {
                            IsphisignVisible = "Collapsed";
                        }
                        else
                        {
                            IsphisignVisible = "Visible";
                        }
                        if (obj.SelectedDesignMethod.Value == 4)
                        {
                            IsphiseisVisible = "Collapsed";
                        }
                        else
                        {
                            IsphiseisVisible = "Visible";
                        }
                        // Multiplying by 200 and dividing by 2 gives the ratio in percent, on the
                        // same scale as the other branch; a Tension.DCR of 0.75 gives 150 / 2 =
                        // 75. The three percentages are compared with 100 exactly as above, so
                        // 100.0 still counts as valid.
                        double tension = obj.result.Tension.DCR * 200 / 2;
                        double shear = obj.result.Shear.DCR * 200 / 2;
                        double interaction = obj.result.Interaction.Interact * 200 / 2;
                        DesignValid = !(tension > 100.0 || shear > 100.0 || interaction > 100.0);
                        // The labels in this branch use a different naming scheme (NSA, NUAI, ANC
                        // and so on), but they are still plain rounded copies. NSA is the steel
                        // tension capacity and NUAI its demand, and PSNUAI further down repeats
                        // the same demand.
                        NSA = Math.Round(obj.result.Tension.Steel.Capacity, 3);
                        NUAI = Math.Round(obj.result.Tension.Steel.Demand, 3);
                        ANC = Math.Round(obj.result.Tension.Breakout.AreaAct, 3);
                        ANCO = Math.Round(obj.result.Tension.Breakout.AreaRef, 3);
                        PhiECNX = Math.Round(obj.result.Tension.Breakout.PsiECN, 3);
                        PhiEDN = Math.Round(obj.result.Tension.Breakout.PsiEDN, 3);
                        PhiCN = Math.Round(obj.result.Tension.Breakout.PsiCN, 3);
                        PhiCPN = Math.Round(obj.result.Tension.Breakout.PsiCPN, 3);
                        // KC is not read from the result. SelectKc on the design's anchor is
                        // called with the member's StateId, so the value depends on the member
                        // state at the moment the message is handled.
                        KC = Math.Round(obj.design.Anchor.SelectKc(obj.design.Member.StateId), 3);
                        LambdaA = Math.Round(obj.result.Tension.Breakout.LambdaA, 3);
                        HEF = Math.Round(obj.design.Anchor.Attributes.EmbedmentEffective, 3);
                        HEFP = Math.Round(obj.result.Tension.Breakout.EffectiveEmbedmentPrime, 3);
                        // NCB and NCBG both show Tension.Breakout.Capacity, and NUA and NUAG both
                        // show its Demand. NCB and NUA use the generic setter, which is why
                        // SummarySwitch raises them by name instead of assigning them to
                        // themselves.
                        NCB = Math.Round(obj.result.Tension.Breakout.Capacity, 3);
                        NCBG = Math.Round(obj.result.Tension.Breakout.Capacity, 3);
                        NUA = Math.Round(obj.result.Tension.Breakout.Demand, 3);
                        NUAG = Math.Round(obj.result.Tension.Breakout.Demand, 3);
                        // NPN shows the pullout's StrengthBasicNorm. PSNPUNCR, PSNPCR and PSNPEQ
                        // all show the same StrengthBasic value, and PSNPN shows the pullout
                        // capacity.
                        NPN = Math.Round(obj.result.Tension.Pullout.StrengthBasicNorm, 3);
                        PSNUAI = Math.Round(obj.result.Tension.Steel.Demand, 3);
                        PSICP = Math.Round(obj.result.Tension.Pullout.PSI_CP, 3);
                        // BlowoutAbrg receives the anchor's bearing area here, but the
                        // anchor-group test below writes it again. Group 3 stores the same area
                        // and any other group stores 0, so when the method runs to the end this
                        // first assignment is always replaced.
                        BlowoutAbrg = Math.Round(obj.design.Anchor.Attributes.AreaBearing, 3);
                        PSNPUNCR = Math.Round(obj.result.Tension.Pullout.StrengthBasic, 3);
                        PSNPCR = Math.Round(obj.result.Tension.Pullout.StrengthBasic, 3);
                        PSNPEQ = Math.Round(obj.result.Tension.Pullout.StrengthBasic, 3);
                        PSNPN = Math.Round(obj.result.Tension.Pullout.Capacity, 3);
                        // TensionBaseMaterialStrength is taken from the business object's
                        // BaseMaterialStrength, not from the design member's Strength that
                        // F_CK_NBreakout uses in the other branch.
                        TensionBaseMaterialStrength = Math.Round(obj.BaseMaterialStrength, 3);
                        DCR_N_TensionSteel = (Math.Round(obj.result.Tension.Steel.DCR * 100, 3)).ToString() + " %";
                        DCR_N_Breakout = (Math.Round(obj.result.Tension.Breakout.DCR * 100, 3)).ToString() + " %";
                        DCR_N_Pullout = (Math.Round(obj.result.Tension.Pullout.DCR * 100, 3)).ToString() + " %";
                        ShearVSA = Math.Round(obj.result.Shear.Steel.Capacity, 3);
                        ShearVUAI = Math.Round(obj.result.Shear.Steel.Demand, 3);
                        // For method values 4 and 57 the lever value shown is SteelLever.Capacity;
                        // for every other value reaching this branch it is SteelLever.VRKS.
                        // V_Capacity_Steel_Lever below always shows Capacity, so for 4 and 57 the
                        // two properties hold the same number.
                        ShearLever_VSA = ((obj.SelectedDesignMethod.Value == 4) || (obj.SelectedDesignMethod.Value == 57)) ? Math.Round(obj.result.Shear.SteelLever.Capacity, 3) : Math.Round(obj.result.Shear.SteelLever.VRKS, 3);
                        ShearLB = Math.Round(obj.result.Shear.SteelLever.ArmLength, 3);
                        // ShearAM is the fixture's Restraint copied without rounding. Its generic
                        // setter raises nothing when the same restraint value arrives twice.
                        ShearAM = obj.design.Fixture.Restraint;
                        ShearMS = Math.Round(obj.result.Shear.SteelLever.MRKS, 3);
                        V_Capacity_Steel_Lever = Math.Round(obj.result.Shear.SteelLever.Capacity, 3);
                        ShearBreakoutControlCases = Convert.ToDouble(obj.result.Shear.Breakout.ControllingCase);
                        DCR_V_Steel = (Math.Round(obj.result.Shear.Steel.DCR * 100, 3)).ToString() + " %";
                        DCR_V_Steel_Lever = (Math.Round(obj.result.Shear.SteelLever.DCR * 100, 3)).ToString() + " %";
                        DCR_V_Breakout = (Math.Round(obj.result.Shear.Breakout.DCR * 100, 3)).ToString() + " %";
                        ShearPHI_Vcbg = Math.Round(obj.result.Shear.Breakout.Capacity, 3);
                        ShearVu1 = Math.Round(obj.result.Shear.Breakout.Demand, 3);
                        ShearAvc = Math.Round(obj.result.Shear.Breakout.AreaAct, 3);
                        ShearAvco = Math.Round(obj.result.Shear.Breakout.AreaRef, 3);
                        ShearPSI_EC_V = Math.Round(obj.result.Shear.Breakout.PsiECV, 3);
                        ShearPSI_ED_V = Math.Round(obj.result.Shear.Breakout.PsiEDV, 3);
                        ShearPSI_C_V = Math.Round(obj.result.Shear.Breakout.PsiCV, 3);
                        ShearPSI_H_V = Math.Round(obj.result.Shear.Breakout.PsiHV, 3);
                        ShearA_Length_B = Math.Round(obj.result.Shear.Breakout.ALengthB, 3);
                        ShearLambda_A = Math.Round(obj.result.Shear.Breakout.LambdaA, 3);
                        ShearCaone_Min_Prime = Math.Round(obj.result.Shear.Breakout.CaonePrime, 3);
                        // ShearCrit holds the name of the critical edge as text, copied without
                        // change.
                        ShearCrit = obj.result.Shear.Breakout.CriticalEdgeName;
                        ShearVCBG = Math.Round(obj.result.Shear.Breakout.StrengthNominal, 3);
                        // ShearPSI_alpha_V shows the breakout's CapacityFactor.
                        ShearPSI_alpha_V = Math.Round(obj.result.Shear.Breakout.CapacityFactor, 3);
                        DCR_V_Pryout = (Math.Round(obj.result.Shear.Pryout.DCR * 100, 3)).ToString() + " %";
                        ShearPryoutPsiVCPG = Math.Round(obj.result.Shear.Pryout.Capacity, 3);
                        ShearPryoutVUAG = Math.Round(obj.result.Shear.Pryout.Demand, 3);
                        ShearPryoutKCP = Math.Round(obj.result.Shear.Pryout.Kcp, 3);
                        // ShearPryoutNCBG is read from result.Tension.Bond.StrengthNominal, a
                        // tension bond value, while ShearPryoutNCNA just below reads the pryout's
                        // StrenghtNominal.
                        ShearPryoutNCBG = Math.Round(obj.result.Tension.Bond.StrengthNominal, 3);
                        ShearPryoutNCNA = Math.Round(obj.result.Shear.Pryout.StrenghtNominal, 3);
                        // Here the percentages are formatted directly from the double, without the
                        // decimal cast used in the other branch.
                        DCR_Interaction = (Math.Round(obj.result.Interaction.Interact * 100, 3)).ToString() + " %";
                        InteractionTension = (Math.Round(obj.result.Tension.DCR * 100, 3)).ToString() + " %";
                        InteractionShear = (Math.Round(obj.result.Shear.DCR * 100, 3)).ToString() + " %";

                        // Only AnchorGroupId 2 fills the Bond* properties from
                        // result.Tension.Bond. Every other group writes zeros to the bond
                        // capacity, ratio and factor properties.
                        if (obj.SelectedAnchor.AnchorGroupId == 2)
                        {
                            BondTension_Capacity = Math.Round(obj.result.Tension.Bond.Capacity, 3);
                            BondTension_Demand = Math.Round(obj.result.Tension.Bond.Demand, 3);
                            BondDCR_N_Bond = (Math.Round(obj.result.Tension.Bond.DCR * 100, 3)).ToString() + " %";
                            BondC_Na = Math.Round(obj.result.Tension.Bond.CNa, 3);
                            BondAna = Math.Round(obj.result.Tension.Bond.AreaAct, 3);
                            BondAnao = Math.Round(obj.result.Tension.Bond.AreaRef, 3);
                            BondPSI_EC_NA = Math.Round(obj.result.Tension.Bond.PsiEC, 3);
                            BondPSI_ED_NA = Math.Round(obj.result.Tension.Bond.PsiED, 3);
                            // BondCamin comes from the design geometry's CminGlobal, and
                            // BondTau_Final from the anchor attributes' Tau, not from the bond
                            // result.
                            BondCamin = Math.Round(obj.design.Geometry.CminGlobal, 3);
                            BondPSI_CP_NA = Math.Round(obj.result.Tension.Bond.PsiCP, 3);
                            BondPSI_G_NA = Math.Round(obj.result.Tension.Bond.PsiG, 3);
                            BondTau_Final = Math.Round(obj.design.Anchor.Attributes.Tau, 3);
                            // BondInsertDiameter is the selected insert size's nominal diameter
                            // only when both SelectedInsertSize and its adhesive-anchor properties
                            // are present. Otherwise 0 is stored, so an absent insert size shows 0
                            // instead of causing an exception.
                            BondInsertDiameter = obj.SelectedInsertSize != null && obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors != null ? Math.Round(obj.SelectedInsertSize.NominalDiameter, 3) : 0;
                        }
                        else
                        {
                            // Math.Round(0.00, 3) is just 0, so each of these lines stores zero.
                            // The utilisation text becomes "0 %" because 0 formats as "0".
                            BondTension_Capacity = Math.Round(0.00, 3);
                            BondDCR_N_Bond = Math.Round(0.00, 3).ToString() + " %";
                            BondC_Na = Math.Round(0.00, 3);
                            BondAna = Math.Round(0.00, 3);
                            BondAnao = Math.Round(0.00, 3);
                            BondPSI_EC_NA = Math.Round(0.00, 3);
                            BondPSI_ED_NA = Math.Round(0.00, 3);
                            BondCamin = Math.Round(0.00, 3);
                            BondPSI_CP_NA = Math.Round(0.00, 3);
                            BondPSI_G_NA = Math.Round(0.00, 3);
                            BondTau_Final = Math.Round(0.00, 3);
                            BondInsertDiameter = Math.Round(0.00, 3);
                        }
              

                        // Only AnchorGroupId 3 fills the Blowout* properties. Other groups get
                        // zeros and a "0 %" utilisation, following the same pattern as the bond
                        // block above.
                        if (obj.SelectedAnchor.AnchorGroupId == 3)
                        {
                            Blowout_Capacity = Math.Round(obj.result.Tension.Blowout.Capacity, 3);
                            Blowout_Demand = Math.Round(obj.result.Tension.Blowout.Demand, 3);
                            Blowout_Utilization = (Math.Round(obj.result.Tension.Blowout.DCR * 100, 3)).ToString() + " %";
                            BlowoutCaone = Math.Round(obj.result.Tension.Blowout.Caone, 3);
                            BlowoutCatwo = Math.Round(obj.result.Tension.Blowout.Catwo, 3);
                            BlowoutAbrg = Math.Round(obj.design.Anchor.Attributes.AreaBearing, 3);
                            BlowoutLambdaA = Math.Round(obj.result.Tension.Blowout.Lambda, 3);
                            // Blowoutfc stores BaseMaterialStrength unrounded, unlike the other
                            // blowout values; the else branch stores 0 through Math.Round.
                            Blowoutfc = obj.BaseMaterialStrength;
                            BlowoutPsi = Math.Round(obj.result.Tension.Blowout.PhiConcrete, 3);
                            BlowoutPsiSeiemic = Math.Round(obj.result.Tension.Blowout.PhiSeismic, 3);
                            BlowoutR = Math.Round(obj.result.Tension.Blowout.RCSA, 3);
                        }
                        else
                        {
                            Blowout_Capacity = Math.Round(0.00, 3);
                            Blowout_Demand = Math.Round(0.00, 3);
                            Blowout_Utilization = Math.Round(0.00, 3).ToString() + " %";
                            BlowoutCaone = Math.Round(0.00, 3);
                            BlowoutCatwo = Math.Round(0.00, 3);
                            BlowoutAbrg = Math.Round(0.00, 3);
                            BlowoutLambdaA = Math.Round(0.00, 3);
                            Blowoutfc = Math.Round(0.00, 3);
                            BlowoutPsi = Math.Round(0.00, 3);
                            BlowoutPsiSeiemic = Math.Round(0.00, 3);
                            BlowoutR = Math.Round(0.00, 3);
                        }
                    }
                    // An anchor Count of 0 or 1 shows the single-anchor layout, and anything
                    // larger shows the group layout. This runs after both method branches, so it
                    // applies whatever method was selected, but only if no exception occurred
                    // earlier in the try block.
                    if (obj.Count <= 1)
                    {
                        IsSingleAnchorVisible = Visibility.Visible;
                        IsAnchorGroupVisible = Visibility.Collapsed;
                    }
                    else
                    {
                        IsSingleAnchorVisible = Visibility.Collapsed;
                        IsAnchorGroupVisible = Visibility.Visible;
                    }

                }
                catch (Exception ex)
                {
                    // ErrorAsync is called without being awaited, so the handler returns at once
                    // and the message sender learns nothing of the failure. The properties stay
                    // partly updated as described for this method.
                    Logger.ErrorAsync("Error occured in OnCBPResultReceived()", ex);

                }
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Stays 0 until the first message for methods 3 or 38; the other branch never writes it.
        /// </summary>
        private int _seismicCondition = 0;


        /// <summary>
        /// Read-only from outside: only OnCBPResultReceived sets it. The setter raises
        /// PropertyChanged even when the id is unchanged.
        /// </summary>
        public int SeismicCondition
        {
            get
            {
                return _seismicCondition;
            }
            private set
            {
                _seismicCondition = value;
                RaisePropertyChanged("SeismicCondition");
            }
        }

        /// <summary>
        /// Backing fields for the else-branch tension values start at 0.000, which is simply 0; the
        /// trailing zeros have no effect on the double.
        /// </summary>
        private double _nsa = 0.000;

        public double NSA
        {
            get
            {
                return _nsa;
            }
            // This setter style stores the value and always raises PropertyChanged by name, even
            // when the new value equals the old one. SummarySwitch relies on that: assigning NSA
            // to itself still notifies the view, so the bound text is formatted again after a unit
            // change.
            set
            {
                _nsa = value;
                RaisePropertyChanged("NSA");
            }
        }




        private double _nUAI = 0.000;

        public double NUAI
        {
            get
            {
                return _nUAI;
            }
            set
            {
                _nUAI = value;
                RaisePropertyChanged("NUAI");
            }
        }

        private double _aNC = 0.000;

        /// <summary>
        /// ANC and ANCO show the actual and reference breakout areas from result.Tension.Breakout.
        /// Both use the always-raising setter and are among the values SummarySwitch raises again
        /// after a unit change.
        /// </summary>
        public double ANC
        {
            get
            {
                return _aNC;
            }
            set
            {
                _aNC = value;
                RaisePropertyChanged("ANC");
            }
        }
        private double _aNCO = 0.000;

        public double ANCO
        {
            get
            {
                return _aNCO;
            }
            set
            {
                _aNCO = value;
                RaisePropertyChanged("ANCO");
            }
        }

        private double _phiECNX = 0.000;
        /// <summary>
        /// PhiECNX, PhiEDN, PhiCN and PhiCPN are set from PsiECN, PsiEDN, PsiCN and PsiCPN of
        /// result.Tension.Breakout. They are not among the properties SummarySwitch raises again.
        /// </summary>
        public double PhiECNX
        {
            get { return _phiECNX; }
            // The generic RaisePropertyChanged stores the value and raises the event only when
            // object.Equals reports a difference, taking the property name from CallerMemberName.
            // Setting PhiECNX to its current value therefore raises nothing.
            set { RaisePropertyChanged(value, ref _phiECNX); }
        }

        private double _phiEDN = 0.000;
        public double PhiEDN
        {
            get { return _phiEDN; }
            set { RaisePropertyChanged(value, ref _phiEDN); }
        }

        private double _phiCN = 0.000;
        public double PhiCN
        {
            get { return _phiCN; }
            set { RaisePropertyChanged(value, ref _phiCN); }
        }

        private double _phiCPN = 0.000;
        public double PhiCPN
        {
            get { return _phiCPN; }
            set { RaisePropertyChanged(value, ref _phiCPN); }
        }

        private double _kC = 0.000;
        /// <summary>
        /// KC holds the value returned by the anchor's SelectKc for the member state, rounded to
        /// three places, and notifies only when that value changes.
        /// </summary>
        public double KC
        {
            get { return _kC; }
            set { RaisePropertyChanged(value, ref _kC); }
        }


        private double _lambdaA = 0.000;
        public double LambdaA
        {
            get { return _lambdaA; }
            set { RaisePropertyChanged(value, ref _lambdaA); }
        }


        private double _hEF = 0.000;

        /// <summary>
        /// HEF shows the anchor's EmbedmentEffective attribute and HEFP the breakout's
        /// EffectiveEmbedmentPrime. Both use the always-raising setter, so the self-assignments in
        /// SummarySwitch reach the view; HEF is assigned twice there.
        /// </summary>
        public double HEF
        {
            get
            {
                return _hEF;
            }
            set
            {
                _hEF = value;
                RaisePropertyChanged("HEF");
            }
        }
        private double _hEFP = 0.000;

        public double HEFP
        {
            get
            {
                return _hEFP;
            }
            set
            {
                _hEFP = value;
                RaisePropertyChanged("HEFP");
            }
        }




        private double _nCB = 0.000;
        /// <summary>
        /// With the generic setter an unchanged value raises nothing, which is why SummarySwitch
        /// calls RaisePropertyChanged("NCB") directly instead of assigning NCB to itself.
        /// </summary>
        public double NCB
        {
            get { return _nCB; }
            set { RaisePropertyChanged(value, ref _nCB); }
        }


        private double _nCBG = 0.000;

        public double NCBG
        {
            get
            {
                return _nCBG;
            }
            set
            {
                _nCBG = value;
                RaisePropertyChanged("NCBG");
            }
        }


        private double _nua = 0.000;

        /// <summary>
        /// Shares that rule with NCB: SummarySwitch raises NUA by name, because assigning it to
        /// itself would not notify.
        /// </summary>
        public double NUA
        {
            get { return _nua; }
            set { RaisePropertyChanged(value, ref _nua); }
        }

        private double _nUAG = 0.000;

        public double NUAG
        {
            get
            {
                return _nUAG;
            }
            set
            {
                _nUAG = value;
                RaisePropertyChanged("NUAG");
            }
        }


        private double _nPN = 0.000;

        /// <summary>
        /// Pullout StrengthBasicNorm rounded to three places; the always-raising setter lets
        /// SummarySwitch refresh it.
        /// </summary>
        public double NPN
        {
            get
            {
                return _nPN;
            }
            set
            {
                _nPN = value;
                RaisePropertyChanged("NPN");
            }
        }

        private double _pSNUAI = 0.000;

        public double PSNUAI
        {
            get
            {
                return _pSNUAI;
            }
            set
            {
                _pSNUAI = value;
                RaisePropertyChanged("PSNUAI");
            }
        }


        private double _pSICP = 0.000;
        /// <summary>
        /// Shows the pullout's PSI_CP factor. Its generic setter notifies only on a change, and
        /// SummarySwitch does not touch it.
        /// </summary>
        public double PSICP
        {
            get { return _pSICP; }
            set { RaisePropertyChanged(value, ref _pSICP); }
        }

        private double _pSNPUNCR = 0.000;
        /// <summary>
        /// One of three properties that show the same pullout StrengthBasic. Only PSNPUNCR is
        /// raised again by SummarySwitch; PSNPCR and PSNPEQ use the generic setter and are not
        /// listed there.
        /// </summary>
        public double PSNPUNCR
        {
            get
            {
                return _pSNPUNCR;
            }
            set
            {
                _pSNPUNCR = value;
                RaisePropertyChanged("PSNPUNCR");
            }
        }

        private double _pSNPCR = 0.000;
        public double PSNPCR
        {
            get { return _pSNPCR; }
            set { RaisePropertyChanged(value, ref _pSNPCR); }
        }

        private double _pSNPEQ = 0.000;
        public double PSNPEQ
        {
            get { return _pSNPEQ; }
            set { RaisePropertyChanged(value, ref _pSNPEQ); }
        }


        private double _pSNPN = 0.000;
        public double PSNPN
        {
            get
            {
                return _pSNPN;
            }
            set
            {
                _pSNPN = value;
                RaisePropertyChanged("PSNPN");
            }
        }


        private string _dCR_N_TensionSteel;
        /// <summary>
        /// Utilisation strings start as null and stay null until a message of the matching kind
        /// sets them. DCR_N_TensionSteel, DCR_N_Breakout and DCR_N_Pullout are written by both
        /// method branches in the same format.
        /// </summary>
        public string DCR_N_TensionSteel
        {
            get { return _dCR_N_TensionSteel; }
            set { RaisePropertyChanged(value, ref _dCR_N_TensionSteel); }
        }

        private string _dCR_N_Breakout;
        public string DCR_N_Breakout
        {
            get { return _dCR_N_Breakout; }
            set { RaisePropertyChanged(value, ref _dCR_N_Breakout); }
        }
        private string _dCR_N_Pullout;
        public string DCR_N_Pullout
        {
            get { return _dCR_N_Pullout; }
            set { RaisePropertyChanged(value, ref _dCR_N_Pullout); }
        }

        private string _dCR_Split;
        /// <summary>
        /// Set only for methods 3 and 38, from result.Tension.Split.DCR; under other methods it
        /// keeps its last value or null.
        /// </summary>
        public string DCR_Split
        {
            get { return _dCR_Split; }
            set { RaisePropertyChanged(value, ref _dCR_Split); }
        }

        private string _dCR_Bond;
        public string DCR_Bond
        {
            get { return _dCR_Bond; }
            set { RaisePropertyChanged(value, ref _dCR_Bond); }
        }



        private string _dCR_V_Steel;
        /// <summary>
        /// Written by both branches from result.Shear.Steel.DCR as a percentage string.
        /// </summary>
        public string DCR_V_Steel
        {
            get { return _dCR_V_Steel; }
            set { RaisePropertyChanged(value, ref _dCR_V_Steel); }
        }



        private string _dCR_V_Lever;
        /// <summary>
        /// The lever ratio goes into DCR_V_Lever for methods 3 and 38 and into DCR_V_Steel_Lever
        /// for the other methods, although both read SteelLever.DCR.
        /// </summary>
        public string DCR_V_Lever
        {
            get { return _dCR_V_Lever; }
            set { RaisePropertyChanged(value, ref _dCR_V_Lever); }
        }


        private double _tensionBaseMaterialStrength = 0.000;

        /// <summary>
        /// Set only in the branch for methods other than 3 and 38. SummarySwitch assigns it to
        /// itself twice, which raises the event twice.
        /// </summary>
        public double TensionBaseMaterialStrength
        {
            get
            {
                return _tensionBaseMaterialStrength;
            }
            set
            {
                _tensionBaseMaterialStrength = value;
                RaisePropertyChanged("TensionBaseMaterialStrength");
            }
        }

        private double _shearVSA = 0.000;

        public double ShearVSA
        {
            get
            {
                return _shearVSA;
            }
            set
            {
                _shearVSA = value;
                RaisePropertyChanged("ShearVSA");
            }
        }

        private double _shearVUAI = 0.000;

        public double ShearVUAI
        {
            get
            {
                return _shearVUAI;
            }
            set
            {
                _shearVUAI = value;
                RaisePropertyChanged("ShearVUAI");
            }
        }

        private double _shearLever_VSA = 0.000;

        /// <summary>
        /// Holds either SteelLever.Capacity or SteelLever.VRKS, depending on the method value as
        /// chosen in OnCBPResultReceived; the property itself does not record which one it holds.
        /// </summary>
        public double ShearLever_VSA
        {
            get
            {
                return _shearLever_VSA;
            }
            set
            {
                _shearLever_VSA = value;
                RaisePropertyChanged("ShearLever_VSA");
            }
        }

        private double _shearLB = 0.000;

        public double ShearLB
        {
            get
            {
                return _shearLB;
            }
            set
            {
                _shearLB = value;
                RaisePropertyChanged("ShearLB");
            }
        }

        private double _shearAM = 0.000;


        /// <summary>
        /// Unrounded fixture Restraint. Its generic setter makes the self-assignment in
        /// SummarySwitch raise nothing for this property.
        /// </summary>
        public double ShearAM
        {
            get { return _shearAM; }
            set { RaisePropertyChanged(value, ref _shearAM); }
        }

        private double _shearMS = 0.000;

        public double ShearMS
        {
            get
            {
                return _shearMS;
            }
            set
            {
                _shearMS = value;
                RaisePropertyChanged("ShearMS");
            }
        }

        private string _dCR_V_Steel_Lever;
        public string DCR_V_Steel_Lever
        {
            get { return _dCR_V_Steel_Lever; }
            set { RaisePropertyChanged(value, ref _dCR_V_Steel_Lever); }
        }


        private string _dCR_V_Breakout;
        /// <summary>
        /// For methods 3 and 38 it is written only when a breakout result exists, so after a result
        /// without one it still shows the earlier percentage.
        /// </summary>
        public string DCR_V_Breakout
        {
            get { return _dCR_V_Breakout; }
            set { RaisePropertyChanged(value, ref _dCR_V_Breakout); }
        }

        private double _shearPryoutPsiVCPG = 0.000;

        public double ShearPryoutPsiVCPG
        {
            get
            {
                return _shearPryoutPsiVCPG;
            }
            set
            {
                _shearPryoutPsiVCPG = value;
                RaisePropertyChanged("ShearPryoutPsiVCPG");
            }
        }

        private double _shearPryoutVUAG = 0.000;

        public double ShearPryoutVUAG
        {
            get
            {
                return _shearPryoutVUAG;
            }
            set
            {
                _shearPryoutVUAG = value;
                RaisePropertyChanged("ShearPryoutVUAG");
            }
        }

        private double _shearPryoutKCP = 0.000;

        public double ShearPryoutKCP
        {
            get { return _shearPryoutKCP; }
            set { RaisePropertyChanged(value, ref _shearPryoutKCP); }
        }

        private double _shearPryoutNCBG = 0.000;

        /// <summary>
        /// Uses the generic setter and is not among the properties SummarySwitch raises again.
        /// </summary>
        public double ShearPryoutNCBG
        {
            get { return _shearPryoutNCBG; }
            set { RaisePropertyChanged(value, ref _shearPryoutNCBG); }
        }

        private double _shearPryoutNCNA = 0.000;

        public double ShearPryoutNCNA
        {
            get
            {
                return _shearPryoutNCNA;
            }
            set
            {
                _shearPryoutNCNA = value;
                RaisePropertyChanged("ShearPryoutNCNA");
            }
        }


        private string _dCR_V_Pryout;
        public string DCR_V_Pryout
        {
            get { return _dCR_V_Pryout; }
            set { RaisePropertyChanged(value, ref _dCR_V_Pryout); }
        }

        private double _v_Capacity_Steel_Lever = 0.00;

        /// <summary>
        /// Always the SteelLever capacity, whatever the method value, unlike ShearLever_VSA.
        /// </summary>
        public double V_Capacity_Steel_Lever
        {
            get
            {
                return _v_Capacity_Steel_Lever;
            }
            set
            {
                _v_Capacity_Steel_Lever = value;
                RaisePropertyChanged("V_Capacity_Steel_Lever");
            }
        }

        private double _area_ACT_Pryout = 0.000;
        public double Area_ACT_Pryout
        {
            get
            {
                return _area_ACT_Pryout;
            }
            set
            {
                _area_ACT_Pryout = value;
                RaisePropertyChanged("Area_ACT_Pryout");
            }
        }

        private double _area_REF_Pryout = 0.000;

        public double Area_REF_Pryout
        {
            get
            {
                return _area_REF_Pryout;
            }
            set
            {
                _area_REF_Pryout = value;
                RaisePropertyChanged("Area_REF_Pryout");
            }
        }


        private double _shearPHI_Vcbg = 0.000;

        /// <summary>
        /// Breakout capacity and demand for shear in the else branch, shown through ShearPHI_Vcbg
        /// and ShearVu1; both are always-raising and refreshed by SummarySwitch.
        /// </summary>
        public double ShearPHI_Vcbg
        {
            get
            {
                return _shearPHI_Vcbg;
            }
            set
            {
                _shearPHI_Vcbg = value;
                RaisePropertyChanged("ShearPHI_Vcbg");
            }
        }


        private double _shearVu1 = 0.000;
        public double ShearVu1
        {
            get
            {
                return _shearVu1;
            }
            set
            {
                _shearVu1 = value;
                RaisePropertyChanged("ShearVu1");
            }
        }

        private double _shearAvc = 0.000;

        public double ShearAvc
        {
            get
            {
                return _shearAvc;
            }
            set
            {
                _shearAvc = value;
                RaisePropertyChanged("ShearAvc");
            }
        }

        private double _shearAvco = 0.000;

        public double ShearAvco
        {
            get
            {
                return _shearAvco;
            }
            set
            {
                _shearAvco = value;
                RaisePropertyChanged("ShearAvco");
            }
        }

        private double _shearPSI_EC_V = 0.000;
        /// <summary>
        /// The ShearPSI_* factors come from result.Shear.Breakout in the else branch, use the
        /// generic setter and are not raised again by SummarySwitch.
        /// </summary>
        public double ShearPSI_EC_V
        {
            get { return _shearPSI_EC_V; }
            set { RaisePropertyChanged(value, ref _shearPSI_EC_V); }
        }

        private double _shearPSI_ED_V = 0.000;
        public double ShearPSI_ED_V
        {
            get { return _shearPSI_ED_V; }
            set { RaisePropertyChanged(value, ref _shearPSI_ED_V); }
        }

        private double _shearPSI_C_V = 0.000;
        public double ShearPSI_C_V
        {
            get { return _shearPSI_C_V; }
            set { RaisePropertyChanged(value, ref _shearPSI_C_V); }
        }

        private double _shearPSI_alpha_V = 0.000;
        public double ShearPSI_alpha_V
        {
            get { return _shearPSI_alpha_V; }
            set { RaisePropertyChanged(value, ref _shearPSI_alpha_V); }
        }

        private double _shearPSI_H_V = 0.000;
        public double ShearPSI_H_V
        {
            get { return _shearPSI_H_V; }
            set { RaisePropertyChanged(value, ref _shearPSI_H_V); }
        }


        private double _shearA_Length_B = 0.000;

        public double ShearA_Length_B
        {
            get
            {
                return _shearA_Length_B;
            }
            set
            {
                _shearA_Length_B = value;
                RaisePropertyChanged("ShearA_Length_B");
            }
        }

        private double _shearLambda_A = 0.000;
        public double ShearLambda_A
        {
            get { return _shearLambda_A; }
            set { RaisePropertyChanged(value, ref _shearLambda_A); }
        }

        private double _shearCaone_Min_Prime = 0.000;

        public double ShearCaone_Min_Prime
        {
            get
            {
                return _shearCaone_Min_Prime;
            }
            set
            {
                _shearCaone_Min_Prime = value;
                RaisePropertyChanged("ShearCaone_Min_Prime");
            }
        }

        private string _shearCrit;
        /// <summary>
        /// The only free-text value in the shear block. Its generic setter compares strings by
        /// content, so receiving the same edge name twice raises the event once.
        /// </summary>
        public string ShearCrit
        {
            get { return _shearCrit; }
            set { RaisePropertyChanged(value, ref _shearCrit); }
        }
        private double _shearVCBG = 0.000;
        public double ShearVCBG
        {
            get { return _shearVCBG; }
            set { RaisePropertyChanged(value, ref _shearVCBG); }
        }

        private double _K9 = 0.000;
        /// <summary>
        /// Set only inside the breakout guard for methods 3 and 38.
        /// </summary>
        public double K9
        {
            get { return _K9; }
            set { RaisePropertyChanged(value, ref _K9); }
        }

        private double _diameter_V_Breakout = 0.000;

        public double Diameter_V_Breakout
        {
            get
            {
                return _diameter_V_Breakout;
            }
            set
            {
                _diameter_V_Breakout = value;
                RaisePropertyChanged("Diameter_V_Breakout");
            }
        }

        private double _anchorLengthEffective = 0.000;

        public double AnchorLengthEffective
        {
            get
            {
                return _anchorLengthEffective;
            }
            set
            {
                _anchorLengthEffective = value;
                RaisePropertyChanged("AnchorLengthEffective");
            }
        }

        private double _shearBreakoutControlCases = 0.00;
        /// <summary>
        /// Holds the controlling case converted to double, and stays 0.00 until the else branch
        /// first reaches it without an exception.
        /// </summary>
        public double ShearBreakoutControlCases
        {
            get { return _shearBreakoutControlCases; }
            set { RaisePropertyChanged(value, ref _shearBreakoutControlCases); }
        }

        private string _dCR_Interaction;
        /// <summary>
        /// Both branches write the interaction percentage here: the branch for methods 3 and 38
        /// formats it through decimal, the other through double.
        /// </summary>
        public string DCR_Interaction
        {
            get { return _dCR_Interaction; }
            set { RaisePropertyChanged(value, ref _dCR_Interaction); }
        }

        private string _interactionTension;
        public string InteractionTension
        {
            get { return _interactionTension; }
            set { RaisePropertyChanged(value, ref _interactionTension); }
        }

        private string _interactionShear;
        public string InteractionShear
        {
            get { return _interactionShear; }
            set { RaisePropertyChanged(value, ref _interactionShear); }
        }


        private double _bondTension_Capacity = 0.000;

        /// <summary>
        /// Filled from the bond result only for AnchorGroupId 2 in the branch for methods other
        /// than 3 and 38, and set to zero for other groups there.
        /// </summary>
        public double BondTension_Capacity
        {
            get
            {
                return _bondTension_Capacity;
            }
            set
            {
                _bondTension_Capacity = value;
                RaisePropertyChanged("BondTension_Capacity");
            }
        }

        private double _bondTension_Demand = 0.000;

        public double BondTension_Demand
        {
            get
            {
                return _bondTension_Demand;
            }
            set
            {
                _bondTension_Demand = value;
                RaisePropertyChanged("BondTension_Demand");
            }
        }

        private string _bondDCR_N_Bond;
        public string BondDCR_N_Bond
        {
            get { return _bondDCR_N_Bond; }
            set { RaisePropertyChanged(value, ref _bondDCR_N_Bond); }
        }

        private double _bondC_Na = 0.000;

        public double BondC_Na
        {
            get
            {
                return _bondC_Na;
            }
            set
            {
                _bondC_Na = value;
                RaisePropertyChanged("BondC_Na");
            }
        }

        private double _bondAna = 0.000;

        public double BondAna
        {
            get
            {
                return _bondAna;
            }
            set
            {
                _bondAna = value;
                RaisePropertyChanged("BondAna");
            }
        }

        private double _bondAnao = 0.000;

        public double BondAnao
        {
            get
            {
                return _bondAnao;
            }
            set
            {
                _bondAnao = value;
                RaisePropertyChanged("BondAnao");
            }
        }

        private double _bondPSI_EC_NA = 0.000;
        public double BondPSI_EC_NA
        {
            get { return _bondPSI_EC_NA; }
            set { RaisePropertyChanged(value, ref _bondPSI_EC_NA); }
        }

        private double _bondPSI_ED_NA = 0.000;
        public double BondPSI_ED_NA
        {
            get { return _bondPSI_ED_NA; }
            set { RaisePropertyChanged(value, ref _bondPSI_ED_NA); }
        }

        private double _bondCamin = 0.000;

        public double BondCamin
        {
            get
            {
                return _bondCamin;
            }
            set
            {
                _bondCamin = value;
                RaisePropertyChanged("BondCamin");
            }
        }

        private double _bondPSI_CP_NA = 0.000;
        public double BondPSI_CP_NA
        {
            get { return _bondPSI_CP_NA; }
            set { RaisePropertyChanged(value, ref _bondPSI_CP_NA); }
        }


        private double _bondPSI_G_NA = 0.000;
        public double BondPSI_G_NA
        {
            get { return _bondPSI_G_NA; }
            set { RaisePropertyChanged(value, ref _bondPSI_G_NA); }
        }

        private double _bondTau_Final = 0.000;

        public double BondTau_Final
        {
            get
            {
                return _bondTau_Final;
            }
            set
            {
                _bondTau_Final = value;
                RaisePropertyChanged("BondTau_Final");
            }
        }

        private double _bondInsertDiameter = 0.00;

        /// <summary>
        /// A value of 0.00 means no insert diameter was available or the anchor group was not 2.
        /// </summary>
        public double BondInsertDiameter
        {
            get
            {
                return _bondInsertDiameter;
            }
            set
            {
                _bondInsertDiameter = value;
                RaisePropertyChanged("BondInsertDiameter");
            }
        }

        private double _blowout_Capacity = 0.00;

        /// <summary>
        /// Blowout values are non-zero only for AnchorGroupId 3 in the branch for methods other
        /// than 3 and 38.
        /// </summary>
        public double Blowout_Capacity
        {
            get
            {
                return _blowout_Capacity;
            }
            set
            {
                _blowout_Capacity = value;
                RaisePropertyChanged("Blowout_Capacity");
            }
        }

        private double _blowout_Demand = 0.00;

        public double Blowout_Demand
        {
            get
            {
                return _blowout_Demand;
            }
            set
            {
                _blowout_Demand = value;
                RaisePropertyChanged("Blowout_Demand");
            }
        }

        private string _blowout_Utilization;
        /// <summary>
        /// Reads "0 %" for other anchor groups, and null before the first such message.
        /// </summary>
        public string Blowout_Utilization
        {
            get { return _blowout_Utilization; }
            set { RaisePropertyChanged(value, ref _blowout_Utilization); }
        }

        private double _blowoutCaone = 0.000;

        public double BlowoutCaone
        {
            get
            {
                return _blowoutCaone;
            }
            set
            {
                _blowoutCaone = value;
                RaisePropertyChanged("BlowoutCaone");
            }
        }

        private double _blowoutCatwo = 0.000;

        public double BlowoutCatwo
        {
            get
            {
                return _blowoutCatwo;
            }
            set
            {
                _blowoutCatwo = value;
                RaisePropertyChanged("BlowoutCatwo");
            }
        }

        private double _blowoutAbrg = 0.000;

        public double BlowoutAbrg
        {
            get
            {
                return _blowoutAbrg;
            }
            set
            {
                _blowoutAbrg = value;
                RaisePropertyChanged("BlowoutAbrg");
            }
        }

        private double _blowoutLambdaA = 0.000;
        public double BlowoutLambdaA
        {
            get { return _blowoutLambdaA; }
            set { RaisePropertyChanged(value, ref _blowoutLambdaA); }
        }

        private double _blowoutfc = 0.000;

        /// <summary>
        /// Unrounded BaseMaterialStrength for group 3, unlike TensionBaseMaterialStrength, which
        /// shows the same source rounded to three places.
        /// </summary>
        public double Blowoutfc
        {
            get
            {
                return _blowoutfc;
            }
            set
            {
                _blowoutfc = value;
                RaisePropertyChanged("Blowoutfc");
            }
        }

        private double _blowoutPsi = 0.00;
        public double BlowoutPsi
        {
            get { return _blowoutPsi; }
            set { RaisePropertyChanged(value, ref _blowoutPsi); }
        }

        private double _blowoutPsiSeiemic = 0.000;

        public double BlowoutPsiSeiemic
        {
            get
            {
                return _blowoutPsiSeiemic;
            }
            set
            {
                _blowoutPsiSeiemic = value;
                RaisePropertyChanged("BlowoutPsiSeiemic");
            }
        }


        private double _blowoutR = 0.000;

        public double BlowoutR
        {
            get
            {
                return _blowoutR;
            }
            set
            {
                _blowoutR = value;
                RaisePropertyChanged("BlowoutR");
            }
        }


        /// <summary>
        /// The short field names (_ned, _nrd, _ved, _vrd, _nrkf, _nrks, _vrkf) each back exactly
        /// one property. Bindings see the property name passed to RaisePropertyChanged, not the
        /// field name.
        /// </summary>
        private double _ned = 0.000;

        public double N_ED_NSteel
        {
            get
            {
                return _ned;
            }
            set
            {
                _ned = value;
                RaisePropertyChanged("N_ED_NSteel");
            }
        }

        private double _ved = 0.000;

        public double V_ED_VSteel
        {
            get
            {
                return _ved;
            }
            set
            {
                _ved = value;
                RaisePropertyChanged("V_ED_VSteel");
            }
        }

        private double _nrd = 0.000;

        public double N_RD_NSteel
        {
            get
            {
                return _nrd;
            }
            set
            {
                _nrd = value;
                RaisePropertyChanged("N_RD_NSteel");
            }
        }

        private double _vrd = 0.000;

        public double V_RD_VSteel
        {
            get
            {
                return _vrd;
            }
            set
            {
                _vrd = value;
                RaisePropertyChanged("V_RD_VSteel");
            }
        }

        private double _nrkf = 0.000;

        /// <summary>
        /// Uses the generic setter and is not listed in SummarySwitch, unlike N_RK_F_SSteel just
        /// below, which is listed and always raises.
        /// </summary>
        public double N_RK_F_NSteel
        {
            get { return _nrkf; }
            set { RaisePropertyChanged(value, ref _nrkf); }
        }

        private double _nrks = 0.000;

        public double N_RK_F_SSteel
        {
            get
            {
                return _nrks;
            }
            set
            {
                _nrks = value;
                RaisePropertyChanged("N_RK_F_SSteel");
            }
        }

        private double _vrkf = 0.000;

        /// <summary>
        /// Shows result.Shear.Steel.StrengthNominal; always raises and is refreshed by
        /// SummarySwitch.
        /// </summary>
        public double V_RK_F_VSteel
        {
            get
            {
                return _vrkf;
            }
            set
            {
                _vrkf = value;
                RaisePropertyChanged("V_RK_F_VSteel");
            }
        }

        private double _gammaNSteel = 0.000;
        /// <summary>
        /// Holds GammaNInv or GammaN according to the anchor family test in OnCBPResultReceived.
        /// </summary>
        public double Gamma_NSteel
        {
            get { return _gammaNSteel; }
            set { RaisePropertyChanged(value, ref _gammaNSteel); }
        }

        private double _gammaVSteel = 0.000;
        public double Gamma_VSteel
        {
            get { return _gammaVSteel; }
            set { RaisePropertyChanged(value, ref _gammaVSteel); }
        }



        private double _alphaEq = 0.000;
        /// <summary>
        /// The seismic alpha factors such as this one use the generic setter and are not raised
        /// again by SummarySwitch.
        /// </summary>
        public double AlphaEq_NSteel
        {
            get { return _alphaEq; }
            set { RaisePropertyChanged(value, ref _alphaEq); }
        }

        private double _alphaEqVSteel = 0.000;
        public double AlphaEq_VSteel
        {
            get { return _alphaEqVSteel; }
            set { RaisePropertyChanged(value, ref _alphaEqVSteel); }
        }

        private double _alphaGapVSteel = 0.000;
        public double Alpha_Gap_VSteel
        {
            get { return _alphaGapVSteel; }
            set { RaisePropertyChanged(value, ref _alphaGapVSteel); }
        }

        private double _dispDlsN = 0.000;

        /// <summary>
        /// Shows the design's DisplacementN. The breakout, pullout and split counterparts hold the
        /// same number.
        /// </summary>
        public double Disp_Dls_N_NSteel
        {
            get
            {
                return _dispDlsN;
            }
            set
            {
                _dispDlsN = value;
                RaisePropertyChanged("Disp_Dls_N_NSteel");
            }
        }


        private double _dispDlsNVSteel = 0.000;

        /// <summary>
        /// Shows the design's DisplacementV for the steel shear check; SummarySwitch assigns it to
        /// itself twice.
        /// </summary>
        public double Disp_Dls_N_VSteel
        {
            get
            {
                return _dispDlsNVSteel;
            }
            set
            {
                _dispDlsNVSteel = value;
                RaisePropertyChanged("Disp_Dls_N_VSteel");
            }
        }

        private double _dispDlsNAncVSteel = 0.000;

        public double Disp_Dls_N_Anc_VSteel
        {
            get
            {
                return _dispDlsNAncVSteel;
            }
            set
            {
                _dispDlsNAncVSteel = value;
                RaisePropertyChanged("Disp_Dls_N_Anc_VSteel");
            }
        }

        private double _dispDlsNAncNteel = 0.000;

        public double Disp_Dls_N_Anc_NSteel
        {
            get
            {
                return _dispDlsNAncNteel;
            }
            set
            {
                _dispDlsNAncNteel = value;
                RaisePropertyChanged("Disp_Dls_N_Anc_NSteel");
            }
        }


        private double _nedNBreakout = 0.000;

        public double N_ED_NBreakout
        {
            get
            {
                return _nedNBreakout;
            }
            set
            {
                _nedNBreakout = value;
                RaisePropertyChanged("N_ED_NBreakout");
            }
        }

        private double _nrdNBreakout = 0.000;

        public double N_RD_NBreakout
        {
            get
            {
                return _nrdNBreakout;
            }
            set
            {
                _nrdNBreakout = value;
                RaisePropertyChanged("N_RD_NBreakout");
            }
        }

        private double _nrkfNBreakout = 0.000;

        public double N_RK_F_NBreakout
        {
            get
            {
                return _nrkfNBreakout;
            }
            set
            {
                _nrkfNBreakout = value;
                RaisePropertyChanged("N_RK_F_NBreakout");
            }
        }


        private double _gammaNBreakout = 0.000;
        /// <summary>
        /// GammaNBreakoutInv for anchor families 58 to 60, GammaN otherwise.
        /// </summary>
        public double Gamma_NBreakout
        {
            get { return _gammaNBreakout; }
            set { RaisePropertyChanged(value, ref _gammaNBreakout); }
        }


        private double _alphaEqNBreakout = 0.000;
        public double AlphaEq_NBreakout
        {
            get { return _alphaEqNBreakout; }
            set { RaisePropertyChanged(value, ref _alphaEqNBreakout); }
        }

        private double _dispDLSNNBreakout = 0.000;

        public double Disp_Dls_N_NBreakout
        {
            get
            {
                return _dispDLSNNBreakout;
            }
            set
            {
                _dispDLSNNBreakout = value;
                RaisePropertyChanged("Disp_Dls_N_NBreakout");
            }
        }

        private double _dispDLSNAncNBreakout = 0.000;

        public double Disp_Dls_N_Anc_NBreakout
        {
            get
            {
                return _dispDLSNAncNBreakout;
            }
            set
            {
                _dispDLSNAncNBreakout = value;
                RaisePropertyChanged("Disp_Dls_N_Anc_NBreakout");
            }
        }

        private double _areaActNBreakout = 0.000;

        /// <summary>
        /// Actual and reference breakout areas for the tension breakout check of methods 3 and 38,
        /// both refreshed by SummarySwitch.
        /// </summary>
        public double Area_Act_NBreakout
        {
            get
            {
                return _areaActNBreakout;
            }
            set
            {
                _areaActNBreakout = value;
                RaisePropertyChanged("Area_Act_NBreakout");
            }
        }

        private double _areaRefNBreakout = 0.000;

        public double Area_Ref_NBreakout
        {
            get
            {
                return _areaRefNBreakout;
            }
            set
            {
                _areaRefNBreakout = value;
                RaisePropertyChanged("Area_Ref_NBreakout");
            }
        }

        private double _psiNSNBreakout = 0.000;
        /// <summary>
        /// The four PSI_N_*_NBreakout values are copied from PsiNS, PsiNRE, PsiNEC and PsiNM of
        /// result.Tension.Breakout and notify only when they change.
        /// </summary>
        public double PSI_N_S_NBreakout
        {
            get { return _psiNSNBreakout; }
            set { RaisePropertyChanged(value, ref _psiNSNBreakout); }
        }
        private double _psiNRENBreakout = 0.000;
        public double PSI_N_RE_NBreakout
        {
            get { return _psiNRENBreakout; }
            set { RaisePropertyChanged(value, ref _psiNRENBreakout); }
        }
        private double _psiNECNBreakout = 0.000;
        public double PSI_N_EC_NBreakout
        {
            get { return _psiNECNBreakout; }
            set { RaisePropertyChanged(value, ref _psiNECNBreakout); }
        }
        private double _psiNMBreakout = 0.000;
        public double PSI_N_M_NBreakout
        {
            get { return _psiNMBreakout; }
            set { RaisePropertyChanged(value, ref _psiNMBreakout); }
        }

        private double _sCRNNBreakout = 0.000;

        public double S_CR_N_NBreakout
        {
            get
            {
                return _sCRNNBreakout;
            }
            set
            {
                _sCRNNBreakout = value;
                RaisePropertyChanged("S_CR_N_NBreakout");
            }
        }


        private double _cCRNNBreakout = 0.000;

        public double C_CR_N_NBreakout
        {
            get
            {
                return _cCRNNBreakout;
            }
            set
            {
                _cCRNNBreakout = value;
                RaisePropertyChanged("C_CR_N_NBreakout");
            }
        }

        private double _k1NBreakout = 0.000;
        public double K1_NBreakout
        {
            get { return _k1NBreakout; }
            set { RaisePropertyChanged(value, ref _k1NBreakout); }
        }

        private double _k7VSteel = 0.000;
        /// <summary>
        /// K7_VSteel comes from result.Shear.Steel.K7V, uses the generic setter and is not
        /// refreshed by SummarySwitch.
        /// </summary>
        public double K7_VSteel
        {
            get { return _k7VSteel; }
            set { RaisePropertyChanged(value, ref _k7VSteel); }
        }
        private double _vrk0VSteel = 0.00;

        public double V_RK_0_VSteel
        {
            get
            {
                return _vrk0VSteel;
            }
            set
            {
                _vrk0VSteel = value;
                RaisePropertyChanged("V_RK_0_VSteel");
            }
        }

        private double _vedLever = 0.00;

        /// <summary>
        /// Lever demand from result.Shear.SteelLever.Demand. SummarySwitch raises it together with
        /// the other lever values, except Gamma_Lever and Alpha_M_Lever.
        /// </summary>
        public double V_ED_Lever
        {
            get
            {
                return _vedLever;
            }
            set
            {
                _vedLever = value;
                RaisePropertyChanged("V_ED_Lever");
            }
        }

        private double _vrdLever = 0.00;

        public double V_RD_Lever
        {
            get
            {
                return _vrdLever;
            }
            set
            {
                _vrdLever = value;
                RaisePropertyChanged("V_RD_Lever");
            }
        }

        private double _gammaLever = 0.00;
        /// <summary>
        /// Gamma_Lever and Alpha_M_Lever use the generic setter and are absent from the
        /// SummarySwitch list.
        /// </summary>
        public double Gamma_Lever
        {
            get { return _gammaLever; }
            set { RaisePropertyChanged(value, ref _gammaLever); }
        }

        private double _nedLever = 0.00;

        public double N_ED_Lever
        {
            get
            {
                return _nedLever;
            }
            set
            {
                _nedLever = value;
                RaisePropertyChanged("N_ED_Lever");
            }
        }

        private double _nrdLever = 0.00;

        public double N_RD_Lever
        {
            get
            {
                return _nrdLever;
            }
            set
            {
                _nrdLever = value;
                RaisePropertyChanged("N_RD_Lever");
            }
        }

        private double _mrks0Lever = 0.00;

        public double M_RK_S_0_Lever
        {
            get
            {
                return _mrks0Lever;
            }
            set
            {
                _mrks0Lever = value;
                RaisePropertyChanged("M_RK_S_0_Lever");
            }
        }

        private double _mrksLever = 0.00;

        public double M_RK_S_Lever
        {
            get
            {
                return _mrksLever;
            }
            set
            {
                _mrksLever = value;
                RaisePropertyChanged("M_RK_S_Lever");
            }
        }

        private double _alphaMLever = 0.000;
        public double Alpha_M_Lever
        {
            get { return _alphaMLever; }
            set { RaisePropertyChanged(value, ref _alphaMLever); }
        }

        private double _laLever = 0.00;

        public double L_A_Lever
        {
            get
            {
                return _laLever;
            }
            set
            {
                _laLever = value;
                RaisePropertyChanged("L_A_Lever");
            }
        }

        private double _a3Lever = 0.00;

        public double A_3_Lever
        {
            get
            {
                return _a3Lever;
            }
            set
            {
                _a3Lever = value;
                RaisePropertyChanged("A_3_Lever");
            }
        }

        private double _e1Lever = 0.00;

        public double E_1_Lever
        {
            get
            {
                return _e1Lever;
            }
            set
            {
                _e1Lever = value;
                RaisePropertyChanged("E_1_Lever");
            }
        }

        private double _fckNBreakout = 0.00;

        /// <summary>
        /// The design member's Strength, shown in the breakout block. SummarySwitch assigns it to
        /// itself four times, and each assignment raises the event again.
        /// </summary>
        public double F_CK_NBreakout
        {
            get
            {
                return _fckNBreakout;
            }
            set
            {
                _fckNBreakout = value;
                RaisePropertyChanged("F_CK_NBreakout");
            }
        }

        private double _hefNBreakout = 0.00;

        public double H_Eff_Prime_NBreakout
        {
            get
            {
                return _hefNBreakout;
            }
            set
            {
                _hefNBreakout = value;
                RaisePropertyChanged("H_Eff_Prime_NBreakout");
            }
        }

        private double _h_Eff_Prime_VPryout = 0.00;

        /// <summary>
        /// Filled for methods 3 and 38 from the pryout result, with the same source as
        /// H_Eff_Pryout.
        /// </summary>
        public double H_Eff_Prime_VPryout
        {
            get
            {
                return _h_Eff_Prime_VPryout;
            }
            set
            {
                _h_Eff_Prime_VPryout = value;
                RaisePropertyChanged("H_Eff_Prime_VPryout");
            }
        }

        private double _nrk0NBreakout = 0.00;

        /// <summary>
        /// Breakout StrengthBasic rounded to three places; always raises.
        /// </summary>
        public double N_RK_0_NBreakout
        {
            get
            {
                return _nrk0NBreakout;
            }
            set
            {
                _nrk0NBreakout = value;
                RaisePropertyChanged("N_RK_0_NBreakout");
            }
        }

        private double _nedNPullout = 0.000;

        public double N_ED_NPullout
        {
            get
            {
                return _nedNPullout;
            }
            set
            {
                _nedNPullout = value;
                RaisePropertyChanged("N_ED_NPullout");
            }
        }


        private double _nrdNPullout = 0.000;

        public double N_RD_NPullout
        {
            get
            {
                return _nrdNPullout;
            }
            set
            {
                _nrdNPullout = value;
                RaisePropertyChanged("N_RD_NPullout");
            }
        }

        private double _alphaEqNPullout = 0.000;
        public double AlphaEq_NPullout
        {
            get { return _alphaEqNPullout; }
            set { RaisePropertyChanged(value, ref _alphaEqNPullout); }
        }

        private double _dispDLSNNPullout = 0.000;

        public double Disp_Dls_N_NPullout
        {
            get
            {
                return _dispDLSNNPullout;
            }
            set
            {
                _dispDLSNNPullout = value;
                RaisePropertyChanged("Disp_Dls_N_NPullout");
            }
        }

        private double _dispDLSNAncNPullout = 0.000;

        public double Disp_Dls_N_Anc_NPullout
        {
            get
            {
                return _dispDLSNAncNPullout;
            }
            set
            {
                _dispDLSNAncNPullout = value;
                RaisePropertyChanged("Disp_Dls_N_Anc_NPullout");
            }
        }



        private double _nRKFNPullout = 0.000;

        public double N_RK_F_NPullout
        {
            get
            {
                return _nRKFNPullout;
            }
            set
            {
                _nRKFNPullout = value;
                RaisePropertyChanged("N_RK_F_NPullout");
            }
        }


        private double _gammaNPullout = 0.000;
        /// <summary>
        /// Reads Breakout.GammaN in OnCBPResultReceived and passes through no family test.
        /// </summary>
        public double Gamma_NPullout
        {
            get { return _gammaNPullout; }
            set { RaisePropertyChanged(value, ref _gammaNPullout); }
        }

        private double _nExp = 0.00;

        /// <summary>
        /// The anchor attribute NormalizationExponetUC rounded to three places; refreshed by
        /// SummarySwitch.
        /// </summary>
        public double NExp
        {
            get
            {
                return _nExp;
            }
            set
            {
                _nExp = value;
                RaisePropertyChanged("NExp");
            }
        }

        private double _nedSplit = 0.000;

        /// <summary>
        /// Shows the breakout demand, result.Tension.Breakout.Demand, in the splitting block.
        /// </summary>
        public double N_ED_Split
        {
            get
            {
                return _nedSplit;
            }
            set
            {
                _nedSplit = value;
                RaisePropertyChanged("N_ED_Split");
            }
        }

        private double _nrdSplit = 0.000;

        public double N_RD_Split
        {
            get
            {
                return _nrdSplit;
            }
            set
            {
                _nrdSplit = value;
                RaisePropertyChanged("N_RD_Split");
            }
        }

        private double _nrkfSplit = 0.000;

        public double N_RK_F_Split
        {
            get
            {
                return _nrkfSplit;
            }
            set
            {
                _nrkfSplit = value;
                RaisePropertyChanged("N_RK_F_Split");
            }
        }

        private double _nrk0Split = 0.00;

        public double N_RK_0_Split
        {
            get
            {
                return _nrk0Split;
            }
            set
            {
                _nrk0Split = value;
                RaisePropertyChanged("N_RK_0_Split");
            }
        }


        private double _gammaSplit = 0.000;
        /// <summary>
        /// Gamma_Split and AlphaEq_Split use the generic setter and are not raised again by
        /// SummarySwitch.
        /// </summary>
        public double Gamma_Split
        {
            get { return _gammaSplit; }
            set { RaisePropertyChanged(value, ref _gammaSplit); }
        }


        private double _alphaEqSplit = 0.000;
        public double AlphaEq_Split
        {
            get { return _alphaEqSplit; }
            set { RaisePropertyChanged(value, ref _alphaEqSplit); }
        }

        private double _dispDlsNSplit = 0.00;

        public double Disp_Dls_N_Split
        {
            get
            {
                return _dispDlsNSplit;
            }
            set
            {
                _dispDlsNSplit = value;
                RaisePropertyChanged("Disp_Dls_N_Split");
            }
        }

        private double _dispDlsNAncSplit = 0.00;

        public double Disp_Dls_N_Anc_Split
        {
            get
            {
                return _dispDlsNAncSplit;
            }
            set
            {
                _dispDlsNAncSplit = value;
                RaisePropertyChanged("Disp_Dls_N_Anc_Split");
            }
        }

        private double _areaActSplit = 0.000;

        public double Area_Act_Split
        {
            get
            {
                return _areaActSplit;
            }
            set
            {
                _areaActSplit = value;
                RaisePropertyChanged("Area_Act_Split");
            }
        }

        private double _areaRefSplit = 0.000;

        public double Area_Ref_Split
        {
            get
            {
                return _areaRefSplit;
            }
            set
            {
                _areaRefSplit = value;
                RaisePropertyChanged("Area_Ref_Split");
            }
        }

        private double _psiNSSplit = 0.000;
        /// <summary>
        /// The PSI_*_Split factors are copied from result.Tension.Split and notify only when they
        /// change.
        /// </summary>
        public double PSI_N_S_Split
        {
            get { return _psiNSSplit; }
            set { RaisePropertyChanged(value, ref _psiNSSplit); }
        }

        private double _psiNRESplit = 0.000;
        public double PSI_N_RE_Split
        {
            get { return _psiNRESplit; }
            set { RaisePropertyChanged(value, ref _psiNRESplit); }
        }
        private double _psiNECSplit = 0.000;
        public double PSI_N_EC_Split
        {
            get { return _psiNECSplit; }
            set { RaisePropertyChanged(value, ref _psiNECSplit); }
        }
        private double _psiHSplit = 0.000;
        public double PSI_H_Split
        {
            get { return _psiHSplit; }
            set { RaisePropertyChanged(value, ref _psiHSplit); }
        }


        private double _scrnSplit = 0.000;

        /// <summary>
        /// Critical spacing and edge distance for splitting, taken from S_CR_SP_Split and
        /// C_CR_SP_Split; both are refreshed by SummarySwitch.
        /// </summary>
        public double S_CR_Split
        {
            get
            {
                return _scrnSplit;
            }
            set
            {
                _scrnSplit = value;
                RaisePropertyChanged("S_CR_Split");
            }
        }


        private double _ccrnSplit = 0.00;

        public double C_CR_Split
        {
            get
            {
                return _ccrnSplit;
            }
            set
            {
                _ccrnSplit = value;
                RaisePropertyChanged("C_CR_Split");
            }
        }

        private double _nEDBond = 0.00;

        /// <summary>
        /// Bond demand for methods 3 and 38; unlike BondTension_Demand, it is filled whatever the
        /// anchor group is.
        /// </summary>
        public double N_ED_Bond
        {
            get
            {
                return _nEDBond;
            }
            set
            {
                _nEDBond = value;
                RaisePropertyChanged("N_ED_Bond");
            }
        }

        private double _nRDBond = 0.00;

        public double N_RD_Bond
        {
            get
            {
                return _nRDBond;
            }
            set
            {
                _nRDBond = value;
                RaisePropertyChanged("N_RD_Bond");
            }
        }

        private double _nRKBond = 0.00;

        public double N_RK_Bond
        {
            get
            {
                return _nRKBond;
            }
            set
            {
                _nRKBond = value;
                RaisePropertyChanged("N_RK_Bond");
            }
        }

        private double _nRK0Bond = 0.00;

        public double N_RK_0_Bond
        {
            get
            {
                return _nRK0Bond;
            }
            set
            {
                _nRK0Bond = value;
                RaisePropertyChanged("N_RK_0_Bond");
            }
        }

        private double _areaACTBond = 0.000;

        public double Area_ACT_Bond
        {
            get
            {
                return _areaACTBond;
            }
            set
            {
                _areaACTBond = value;
                RaisePropertyChanged("Area_ACT_Bond");
            }
        }

        private double _areaRefBond = 0.000;

        public double Area_REF_Bond
        {
            get
            {
                return _areaRefBond;
            }
            set
            {
                _areaRefBond = value;
                RaisePropertyChanged("Area_REF_Bond");
            }
        }

        private double _psiGBond = 0.000;
        /// <summary>
        /// The PSI_*_Bond factors come from result.Tension.Bond and use the generic setter.
        /// </summary>
        public double PSI_G_Bond
        {
            get { return _psiGBond; }
            set { RaisePropertyChanged(value, ref _psiGBond); }
        }

        private double _psiSBond = 0.000;
        public double PSI_S_Bond
        {
            get { return _psiSBond; }
            set { RaisePropertyChanged(value, ref _psiSBond); }
        }

        private double _psiREBond = 0.000;
        public double PSI_RE_Bond
        {
            get { return _psiREBond; }
            set { RaisePropertyChanged(value, ref _psiREBond); }
        }
        private double _psiECBond = 0.000;
        public double PSI_EC_Bond
        {
            get { return _psiECBond; }
            set { RaisePropertyChanged(value, ref _psiECBond); }
        }

        private double _psiSusBond = 0.000;
        public double PSI_SUS_Bond
        {
            get { return _psiSusBond; }
            set { RaisePropertyChanged(value, ref _psiSusBond); }
        }

        private double _tauRkCBond = 0.000;
        public double Tau_RK_C_Bond
        {
            get { return _tauRkCBond; }
            set { RaisePropertyChanged(value, ref _tauRkCBond); }
        }

        private double _tau_RK_Pryout_BO = 0.00;

        /// <summary>
        /// Set from result.Tension.Bond.TauRK in the bond block.
        /// </summary>
        public double Tau_RK_Pryout_BO
        {
            get
            {
                return _tau_RK_Pryout_BO;
            }
            set
            {
                _tau_RK_Pryout_BO = value;
                RaisePropertyChanged("Tau_RK_Pryout_BO");
            }
        }

        private double _alphaSusBond = 0.000;
        public double Alpha_Sus_Bond
        {
            get { return _alphaSusBond; }
            set { RaisePropertyChanged(value, ref _alphaSusBond); }
        }

        private double _alphaEqNBond = 0.000;
        public double Alpha_EQ_N_Bond
        {
            get { return _alphaEqNBond; }
            set { RaisePropertyChanged(value, ref _alphaEqNBond); }
        }

        private double _gammaNBond = 0.000;
        public double Gamma_N_Bond
        {
            get { return _gammaNBond; }
            set { RaisePropertyChanged(value, ref _gammaNBond); }
        }

        private double _ccrNPBond = 0.000;

        public double C_CR_NP_Bond
        {
            get
            {
                return _ccrNPBond;
            }
            set
            {
                _ccrNPBond = value;
                RaisePropertyChanged("C_CR_NP_Bond");
            }
        }

        private double _caminBond = 0.000;

        /// <summary>
        /// Compact setter with the same always-raise behaviour as the long form. It shows the
        /// design geometry's CminGlobal, as BondCamin does in the other branch.
        /// </summary>
        public double Camin_Bond
        {
            get { return _caminBond; }
            set { _caminBond = value; RaisePropertyChanged("Camin_Bond"); }
        }

        private double _hefBond = 0.000;

        public double Hef_Bond
        {
            get { return _hefBond; }
            set { _hefBond = value; RaisePropertyChanged("Hef_Bond"); }
        }

        private double _hefPrimeBond = 0.000;

        public double Hef_Prime_Bond
        {
            get { return _hefPrimeBond; }
            set { _hefPrimeBond = value; RaisePropertyChanged("Hef_Prime_Bond"); }
        }


        private Visibility _cENIsAnchorCheckMechanical;

        /// <summary>
        /// Third setter style: the field is written only when the value differs, yet
        /// PropertyChanged is raised every time. It therefore behaves like the always-raising
        /// setters, and self-assignment still notifies.
        /// </summary>
        public Visibility CENIsAnchorCheckMechanical
        {
            get { return _cENIsAnchorCheckMechanical; }
            set { if (value != _cENIsAnchorCheckMechanical) { _cENIsAnchorCheckMechanical = value; } RaisePropertyChanged("CENIsAnchorCheckMechanical"); }
        }

        private Visibility _cENIsAnchorCheckAdhesive;

        public Visibility CENIsAnchorCheckAdhesive
        {
            get { return _cENIsAnchorCheckAdhesive; }
            set { if (value != _cENIsAnchorCheckAdhesive) { _cENIsAnchorCheckAdhesive = value; } RaisePropertyChanged("CENIsAnchorCheckAdhesive"); }
        }

        private double _K1_Pryout;

        /// <summary>
        /// K1_Pryout shows the pryout's K1BR value and is not refreshed by SummarySwitch.
        /// </summary>
        public double K1_Pryout
        {
            get { return _K1_Pryout; }
            set { if (value != _K1_Pryout) { _K1_Pryout = value; } RaisePropertyChanged("K1_Pryout"); }
        }

        private double _v_ED_Pryout;

        /// <summary>
        /// Pryout demand and capacity for methods 3 and 38; both always raise and are refreshed by
        /// SummarySwitch.
        /// </summary>
        public double V_ED_Pryout
        {
            get { return _v_ED_Pryout; }
            set { if (value != _v_ED_Pryout) { _v_ED_Pryout = value; } RaisePropertyChanged("V_ED_Pryout"); }
        }

        private double _v_RD_Pryout;

        public double V_RD_Pryout
        {
            get { return _v_RD_Pryout; }
            set { if (value != _v_RD_Pryout) { _v_RD_Pryout = value; } RaisePropertyChanged("V_RD_Pryout"); }
        }

        private double _pSI_G_Pryout_BO;

        /// <summary>
        /// PSI_G_Pryout_BO and the neighbouring *_Pryout_BO factors are copied from
        /// result.Shear.Pryout and are not refreshed by SummarySwitch; the C_CR and S_CR
        /// *_Pryout_BO distances are.
        /// </summary>
        public double PSI_G_Pryout_BO
        {
            get { return _pSI_G_Pryout_BO; }
            set { if (value != _pSI_G_Pryout_BO) { _pSI_G_Pryout_BO = value; } RaisePropertyChanged("PSI_G_Pryout_BO"); }
        }

        private double _pSI_S_Pryout_BO;

        public double PSI_S_Pryout_BO
        {
            get { return _pSI_S_Pryout_BO; }
            set { if (value != _pSI_S_Pryout_BO) { _pSI_S_Pryout_BO = value; } RaisePropertyChanged("PSI_S_Pryout_BO"); }
        }

        private double _pSI_RE_Pryout_BO;

        public double PSI_RE_Pryout_BO
        {
            get { return _pSI_RE_Pryout_BO; }
            set { if (value != _pSI_RE_Pryout_BO) { _pSI_RE_Pryout_BO = value; } RaisePropertyChanged("PSI_RE_Pryout_BO"); }
        }

        private double _pSI_EC_Pryout_BO;

        public double PSI_EC_Pryout_BO
        {
            get { return _pSI_EC_Pryout_BO; }
            set { if (value != _pSI_EC_Pryout_BO) { _pSI_EC_Pryout_BO = value; } RaisePropertyChanged("PSI_EC_Pryout_BO"); }
        }

        private double _alpha_Sus_Pryout_BO;

        public double Alpha_Sus_Pryout_BO
        {
            get { return _alpha_Sus_Pryout_BO; }
            set { if (value != _alpha_Sus_Pryout_BO) { _alpha_Sus_Pryout_BO = value; } RaisePropertyChanged("Alpha_Sus_Pryout_BO"); }
        }

        private double _pSI_SUS_Pryout_BO;

        public double PSI_SUS_Pryout_BO
        {
            get { return _pSI_SUS_Pryout_BO; }
            set { if (value != _pSI_SUS_Pryout_BO) { _pSI_SUS_Pryout_BO = value; } RaisePropertyChanged("PSI_SUS_Pryout_BO"); }
        }

        private double _tau;

        /// <summary>
        /// Shows result.Shear.Pryout.Tau_RK_Pryout, which is set in the tension breakout block for
        /// methods 3 and 38.
        /// </summary>
        public double Tau
        {
            get { return _tau; }
            set { if (value != _tau) { _tau = value; } RaisePropertyChanged("Tau"); }
        }

        private double _h_EffPryout;

        /// <summary>
        /// Shares its source with H_Eff_Prime_VPryout; both are refreshed by SummarySwitch.
        /// </summary>
        public double H_Eff_Pryout
        {
            get { return _h_EffPryout; }
            set { if (value != _h_EffPryout) { _h_EffPryout = value; } RaisePropertyChanged("H_Eff_Pryout"); }
        }

        private double _c_CR_NP_Pryout_BO;

        public double C_CR_NP_Pryout_BO
        {
            get { return _c_CR_NP_Pryout_BO; }
            set { if (value != _c_CR_NP_Pryout_BO) { _c_CR_NP_Pryout_BO = value; } RaisePropertyChanged("C_CR_NP_Pryout_BO"); }
        }

        private double _s_CR_NP_Pryout_BO;

        public double S_CR_NP_Pryout_BO
        {
            get { return _s_CR_NP_Pryout_BO; }
            set { if (value != _s_CR_NP_Pryout_BO) { _s_CR_NP_Pryout_BO = value; } RaisePropertyChanged("S_CR_NP_Pryout_BO"); }
        }

        private double _b_Cmin;

        public double B_Cmin
        {
            get { return _b_Cmin; }
            set { if (value != _b_Cmin) { _b_Cmin = value; } RaisePropertyChanged("B_Cmin"); }
        }

        private double _n_RK_0_Pryout;

        public double N_RK_0_Pryout
        {
            get { return _n_RK_0_Pryout; }
            set { if (value != _n_RK_0_Pryout) { _n_RK_0_Pryout = value; } RaisePropertyChanged("N_RK_0_Pryout"); }
        }

        private double _n_RK_0_Pryout_BO;

        public double N_RK_0_Pryout_BO
        {
            get { return _n_RK_0_Pryout_BO; }
            set { if (value != _n_RK_0_Pryout_BO) { _n_RK_0_Pryout_BO = value; } RaisePropertyChanged("N_RK_0_Pryout_BO"); }
        }

        private double _n_RK_Pryout;

        /// <summary>
        /// N_RK_Pryout is assigned to itself twice in SummarySwitch, so each refresh raises it
        /// twice.
        /// </summary>
        public double N_RK_Pryout
        {
            get { return _n_RK_Pryout; }
            set { if (value != _n_RK_Pryout) { _n_RK_Pryout = value; } RaisePropertyChanged("N_RK_Pryout"); }
        }

        private double _v_RK_cp_Pryout;

        public double V_RK_CP_Pryout
        {
            get { return _v_RK_cp_Pryout; }
            set { if (value != _v_RK_cp_Pryout) { _v_RK_cp_Pryout = value; } RaisePropertyChanged("V_RK_CP_Pryout"); }
        }

        private double _pSI_N_S_Pryout;

        public double PSI_N_S_Pryout
        {
            get { return _pSI_N_S_Pryout; }
            set { if (value != _pSI_N_S_Pryout) { _pSI_N_S_Pryout = value; } RaisePropertyChanged("PSI_N_S_Pryout"); }
        }

        private double _pSI_N_RE_Pryout;

        public double PSI_N_RE_Pryout
        {
            get { return _pSI_N_RE_Pryout; }
            set { if (value != _pSI_N_RE_Pryout) { _pSI_N_RE_Pryout = value; } RaisePropertyChanged("PSI_N_RE_Pryout"); }
        }

        private double _pSI_N_EC_Pryout;

        public double PSI_N_EC_Pryout
        {
            get { return _pSI_N_EC_Pryout; }
            set { if (value != _pSI_N_EC_Pryout) { _pSI_N_EC_Pryout = value; } RaisePropertyChanged("PSI_N_EC_Pryout"); }
        }

        private double _pSI_N_M_Pryout;

        public double PSI_N_M_Pryout
        {
            get { return _pSI_N_M_Pryout; }
            set { if (value != _pSI_N_M_Pryout) { _pSI_N_M_Pryout = value; } RaisePropertyChanged("PSI_N_M_Pryout"); }
        }

        private double _s_CR_NP_Pryout_BR;

        public double S_CR_NP_Pryout_BR
        {
            get { return _s_CR_NP_Pryout_BR; }
            set { if (value != _s_CR_NP_Pryout_BR) { _s_CR_NP_Pryout_BR = value; } RaisePropertyChanged("S_CR_NP_Pryout_BR"); }
        }

        private double _c_CR_N_Pryout_BR;

        public double C_CR_N_Pryout_BR
        {
            get { return _c_CR_N_Pryout_BR; }
            set { if (value != _c_CR_N_Pryout_BR) { _c_CR_N_Pryout_BR = value; } RaisePropertyChanged("C_CR_N_Pryout_BR"); }
        }

        private double _k8_Pryout;

        public double K8_Pryout
        {
            get { return _k8_Pryout; }
            set { if (value != _k8_Pryout) { _k8_Pryout = value; } RaisePropertyChanged("K8_Pryout"); }
        }

        private double _gamma_Pryout;

        /// <summary>
        /// GammaInv or Gamma from the pryout result, chosen by anchor family.
        /// </summary>
        public double Gamma_Pryout
        {
            get { return _gamma_Pryout; }
            set { if (value != _gamma_Pryout) { _gamma_Pryout = value; } RaisePropertyChanged("Gamma_Pryout"); }
        }

        private double _alpha_Gap;

        public double Alpha_Gap
        {
            get { return _alpha_Gap; }
            set { if (value != _alpha_Gap) { _alpha_Gap = value; } RaisePropertyChanged("Alpha_Gap"); }
        }

        private double _alpha_EQ_Pryout;

        public double Alpha_EQ_Pryout
        {
            get { return _alpha_EQ_Pryout; }
            set { if (value != _alpha_EQ_Pryout) { _alpha_EQ_Pryout = value; } RaisePropertyChanged("Alpha_EQ_Pryout"); }
        }

        private double _alpha_EQ_Shear;

        public double Alpha_EQ_Shear
        {
            get { return _alpha_EQ_Shear; }
            set { if (value != _alpha_EQ_Shear) { _alpha_EQ_Shear = value; } RaisePropertyChanged("Alpha_EQ_Shear"); }
        }

        private double _avc;

        /// <summary>
        /// Avc and Avco are copied from the breakout result's Avc and Avco only when that result
        /// exists; SummarySwitch raises both again.
        /// </summary>
        public double Avc
        {
            get { return _avc; }
            set { if (value != _avc) { _avc = value; } RaisePropertyChanged("Avc"); }
        }

        private double _avco;

        public double Avco
        {
            get { return _avco; }
            set { if (value != _avco) { _avco = value; } RaisePropertyChanged("Avco"); }
        }

        private double _pSI_S_V;

        /// <summary>
        /// PSI_S_V is the one shear breakout PSI factor listed in SummarySwitch; PSI_H_V, PSI_EC_V
        /// and PSI_Alpha_V are not.
        /// </summary>
        public double PSI_S_V
        {
            get { return _pSI_S_V; }
            set { if (value != _pSI_S_V) { _pSI_S_V = value; } RaisePropertyChanged("PSI_S_V"); }
        }

        private double _pSI_H_V;

        public double PSI_H_V
        {
            get { return _pSI_H_V; }
            set { if (value != _pSI_H_V) { _pSI_H_V = value; } RaisePropertyChanged("PSI_H_V"); }
        }

        private double _pSI_EC_V;

        public double PSI_EC_V
        {
            get { return _pSI_EC_V; }
            set { if (value != _pSI_EC_V) { _pSI_EC_V = value; } RaisePropertyChanged("PSI_EC_V"); }
        }

        private double _pSI_Alpha_V;

        public double PSI_Alpha_V
        {
            get { return _pSI_Alpha_V; }
            set { if (value != _pSI_Alpha_V) { _pSI_Alpha_V = value; } RaisePropertyChanged("PSI_Alpha_V"); }
        }

        private double _pSI_RE_Breakout;

        public double PSI_RE_Breakout
        {
            get { return _pSI_RE_Breakout; }
            set { if (value != _pSI_RE_Breakout) { _pSI_RE_Breakout = value; } RaisePropertyChanged("PSI_RE_Breakout"); }
        }

        private double _alpha_V_Breakout;

        public double Alpha_V_Breakout
        {
            get { return _alpha_V_Breakout; }
            set { if (value != _alpha_V_Breakout) { _alpha_V_Breakout = value; } RaisePropertyChanged("Alpha_V_Breakout"); }
        }

        private double _beta_V_Breakout;

        public double Beta_V_Breakout
        {
            get { return _beta_V_Breakout; }
            set { if (value != _beta_V_Breakout) { _beta_V_Breakout = value; } RaisePropertyChanged("Beta_V_Breakout"); }
        }

        private double _caone_Min_Prime;

        public double Caone_Min_Prime
        {
            get { return _caone_Min_Prime; }
            set { if (value != _caone_Min_Prime) { _caone_Min_Prime = value; } RaisePropertyChanged("Caone_Min_Prime"); }
        }

        private double _v_RK;

        public double V_RK
        {
            get { return _v_RK; }
            set { if (value != _v_RK) { _v_RK = value; } RaisePropertyChanged("V_RK"); }
        }

        private double _v_RK_F;

        public double V_RK_F
        {
            get { return _v_RK_F; }
            set { if (value != _v_RK_F) { _v_RK_F = value; } RaisePropertyChanged("V_RK_F"); }
        }

        private double _v_RK_0;

        /// <summary>
        /// Rounded to two places in OnCBPResultReceived, unlike the other breakout values.
        /// </summary>
        public double V_RK_0
        {
            get { return _v_RK_0; }
            set { if (value != _v_RK_0) { _v_RK_0 = value; } RaisePropertyChanged("V_RK_0"); }
        }

        private double _gamma;

        /// <summary>
        /// The shear breakout factor, GammaInv or Gamma depending on anchor family; it is separate
        /// from Gamma_Pryout and the other Gamma_* properties.
        /// </summary>
        public double Gamma
        {
            get { return _gamma; }
            set { if (value != _gamma) { _gamma = value; } RaisePropertyChanged("Gamma"); }
        }

        private double _disp_DLS_V;

        public double Disp_DLS_V
        {
            get { return _disp_DLS_V; }
            set { if (value != _disp_DLS_V) { _disp_DLS_V = value; } RaisePropertyChanged("Disp_DLS_V"); }
        }

        private double _disp_DLS_V_Anc;

        public double Disp_DLS_V_Anc
        {
            get { return _disp_DLS_V_Anc; }
            set { if (value != _disp_DLS_V_Anc) { _disp_DLS_V_Anc = value; } RaisePropertyChanged("Disp_DLS_V_Anc"); }
        }

        private double _v_ed;

        /// <summary>
        /// Demand and resistance of the shear breakout check (Breakout.VED and VRD), separate from
        /// V_ED_VSteel and V_RD_VSteel of the steel check.
        /// </summary>
        public double V_ED
        {
            get { return _v_ed; }
            set { if (value != _v_ed) { _v_ed = value; } RaisePropertyChanged("V_ED"); }
        }

        private double _v_rd;

        public double V_RD
        {
            get { return _v_rd; }
            set { if (value != _v_rd) { _v_rd = value; } RaisePropertyChanged("V_RD"); }
        }


        private bool _designValid;
        /// <summary>
        /// The only property with validation: its setter records messages from
        /// RectangularSlabValidations under the DesignValid key before notifying. Every assignment,
        /// even an unchanged one, replaces the stored messages and raises ErrorsChanged.
        /// PropertyChanged follows only when the flag actually flips, because the last step uses
        /// the generic setter.
        /// </summary>
        public bool DesignValid
        {
            get
            {
                return _designValid;
            }

            set
            {
                // ValidateDesign receives the new flag before it is stored, and the messages are
                // read from the Result of what it returns. ErrorsPresent treats a null or empty
                // list as no error.
                var results = RectangularSlabValidations.ValidateDesign(value);
                // ErrorsChanged is raised after the new messages are stored, so a listener that
                // calls GetErrors immediately sees the new messages.
                _PropertyErrors[nameof(DesignValid)] = results.Result.ErrorMessages;
                ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(nameof(DesignValid)));
                RaisePropertyChanged(value, ref _designValid);
            }
        }


        private string _isCENOrTSVisible;

        /// <summary>
        /// String-typed visibility that holds "Visible" or "Collapsed" once a message has been
        /// handled, and null before that.
        /// </summary>
        public string IsCENOrTSDesignVisible
        {
            get { return _isCENOrTSVisible; }
            set { if (value != _isCENOrTSVisible) { _isCENOrTSVisible = value; } RaisePropertyChanged("IsCENOrTSDesignVisible"); }
        }


        private string _isNotCENOrTSVisible;

        public string IsNotCENOrTSDesignVisible
        {
            get { return _isNotCENOrTSVisible; }
            set { if (value != _isNotCENOrTSVisible) { _isNotCENOrTSVisible = value; } RaisePropertyChanged("IsNotCENOrTSDesignVisible"); }
        }

        private string _isphisignVisible;

        /// <summary>
        /// Written only in the branch for methods other than 3 and 38: "Collapsed" for method 4,
        /// "Visible" otherwise. It is left unchanged when methods 3 or 38 run.
        /// </summary>
        public string IsphisignVisible
        {
            get { return _isphisignVisible; }
            set { RaisePropertyChanged(value, ref _isphisignVisible); }
        }

        private string _isphiseisVisible;

        public string IsphiseisVisible
        {
            get { return _isphiseisVisible; }
            set { RaisePropertyChanged(value, ref _isphiseisVisible); }
        }

        private Visibility _isSingleAnchorVisible;

        /// <summary>
        /// Set together with IsAnchorGroupVisible as opposite Visibility values from the anchor
        /// Count. Before the first message both hold default(Visibility), which is
        /// Visibility.Visible.
        /// </summary>
        public Visibility IsSingleAnchorVisible
        {
            get { return _isSingleAnchorVisible; }
            set { if (value != _isSingleAnchorVisible) { _isSingleAnchorVisible = value; } RaisePropertyChanged("IsSingleAnchorVisible"); }
        }

        private Visibility _isAnchorGroupVisible;

        public Visibility IsAnchorGroupVisible
        {
            get { return _isAnchorGroupVisible; }
            set { if (value != _isAnchorGroupVisible) { _isAnchorGroupVisible = value; } RaisePropertyChanged("IsAnchorGroupVisible"); }
        }

        

        #endregion

        /// <summary>
        /// Announces stored values again after a unit switch by assigning each property to itself.
        /// No number is converted here; the setters only raise PropertyChanged again, so bound
        /// views read and format the same stored values anew. Like OnCBPResultReceived, it does
        /// nothing outside the two rectangular baseplate presets. Properties with the generic
        /// setter do not notify on self-assignment, so the two of them that this method needs are
        /// raised by name.
        /// </summary>
        public void SummarySwitch(bool UnitSwitch)
        {
            if (Shared.Globals.Default.SelectedDesignPreset == Shared.DesignPresets.RectangularBaseplateElastic || Shared.Globals.Default.SelectedDesignPreset == Shared.DesignPresets.RectangularBaseplateLimit)
            {

                // Each self-assignment goes through the property setter, which for these
                // properties raises PropertyChanged whether or not the value changed. A repeated
                // line, such as the second HEF or TensionBaseMaterialStrength assignment, just
                // raises the event once more.
                ANC = ANC;
                ANCO = ANCO;
                TensionBaseMaterialStrength = TensionBaseMaterialStrength;
                HEF = HEF;

                TensionBaseMaterialStrength = TensionBaseMaterialStrength;
                BondC_Na = BondC_Na;
                BondAna = BondAna;
                BondAnao = BondAnao;
                BondCamin = BondCamin;
                BondTau_Final = BondTau_Final;
                BondInsertDiameter = BondInsertDiameter;

                HEF = HEF;
                HEFP = HEFP;
                BlowoutCaone = BlowoutCaone;
                BlowoutCatwo = BlowoutCatwo;
                BlowoutAbrg = BlowoutAbrg;
                Blowoutfc = Blowoutfc;
                BlowoutR = BlowoutR;
                ShearLB = ShearLB;
                ShearAvc = ShearAvc;
                ShearAvco = ShearAvco;
                ShearA_Length_B = ShearA_Length_B;
                ShearCaone_Min_Prime = ShearCaone_Min_Prime;


                PSNPUNCR = PSNPUNCR;
                NPN = NPN;


                BlowoutPsiSeiemic = BlowoutPsiSeiemic;
                ShearLever_VSA = ShearLever_VSA;
                ShearPryoutNCNA = ShearPryoutNCNA;
                ShearMS = ShearMS;


                // The detail properties for methods 3 and 38 are refreshed whatever method
                // produced the current values, so properties of the hidden layout are raised too.
                N_ED_NSteel = N_ED_NSteel;
                N_RD_NSteel = N_RD_NSteel;
                N_RK_F_SSteel = N_RK_F_SSteel;
                Disp_Dls_N_NSteel = Disp_Dls_N_NSteel;
                Disp_Dls_N_Anc_NSteel = Disp_Dls_N_Anc_NSteel;
                N_ED_NBreakout = N_ED_NBreakout;
                N_RD_NBreakout = N_RD_NBreakout;
                N_RK_F_NBreakout = N_RK_F_NBreakout;
                Disp_Dls_N_NBreakout = Disp_Dls_N_NBreakout;
                Disp_Dls_N_Anc_NBreakout = Disp_Dls_N_Anc_NBreakout;
                Area_Act_NBreakout = Area_Act_NBreakout;
                Area_Ref_NBreakout = Area_Ref_NBreakout;
                S_CR_N_NBreakout = S_CR_N_NBreakout;
                C_CR_N_NBreakout = C_CR_N_NBreakout;
                F_CK_NBreakout = F_CK_NBreakout;
                H_Eff_Prime_NBreakout = H_Eff_Prime_NBreakout;
                N_RK_0_NBreakout = N_RK_0_NBreakout;


                N_ED_NPullout = N_ED_NPullout;
                N_RD_NPullout = N_RD_NPullout;
                N_RK_F_NPullout = N_RK_F_NPullout;
                Disp_Dls_N_NPullout = Disp_Dls_N_NPullout;
                Disp_Dls_N_Anc_NPullout = Disp_Dls_N_Anc_NPullout;
                F_CK_NBreakout = F_CK_NBreakout;

                NExp = NExp;



                N_RD_Split = N_RD_Split;
                N_RK_F_Split = N_RK_F_Split;
                N_RK_0_Split = N_RK_0_Split;
                Disp_Dls_N_Split = Disp_Dls_N_Split;
                Disp_Dls_N_Anc_Split = Disp_Dls_N_Anc_Split;
                Area_Act_Split = Area_Act_Split;
                Area_Ref_Split = Area_Ref_Split;
                S_CR_Split = S_CR_Split;
                C_CR_Split = C_CR_Split;


                N_ED_Bond = N_ED_Bond;
                N_RD_Bond = N_RD_Bond;
                Area_ACT_Bond = Area_ACT_Bond;
                Area_REF_Bond = Area_REF_Bond;
                Tau_RK_Pryout_BO = Tau_RK_Pryout_BO;
                Hef_Bond = Hef_Bond;
                C_CR_NP_Bond = C_CR_NP_Bond;
                Camin_Bond = Camin_Bond;
                Hef_Prime_Bond = Hef_Prime_Bond;


                Disp_Dls_N_Split = Disp_Dls_N_Split;
                Disp_Dls_N_Anc_Split = Disp_Dls_N_Anc_Split;



                V_ED_VSteel = V_ED_VSteel;
                V_RD_VSteel = V_RD_VSteel;
                V_RK_F_VSteel = V_RK_F_VSteel;
                Disp_Dls_N_VSteel = Disp_Dls_N_VSteel;
                Disp_Dls_N_Anc_VSteel = Disp_Dls_N_Anc_VSteel;
                V_RK_0_VSteel = V_RK_0_VSteel;


                V_ED_Lever = V_ED_Lever;
                V_RD_Lever = V_RD_Lever;
                N_ED_Lever = N_ED_Lever;
                N_RD_Lever = N_RD_Lever;
                M_RK_S_0_Lever = M_RK_S_0_Lever;
                M_RK_S_Lever = M_RK_S_Lever;
                L_A_Lever = L_A_Lever;
                A_3_Lever = A_3_Lever;

                Area_ACT_Pryout = Area_ACT_Pryout;
                Area_REF_Pryout = Area_REF_Pryout;
                S_CR_NP_Pryout_BR = S_CR_NP_Pryout_BR;
                C_CR_N_Pryout_BR = C_CR_N_Pryout_BR;
                F_CK_NBreakout = F_CK_NBreakout;
                H_Eff_Pryout = H_Eff_Pryout;
                N_RK_0_Pryout = N_RK_0_Pryout;
                N_RK_Pryout = N_RK_Pryout;
                Disp_Dls_N_VSteel = Disp_Dls_N_VSteel;
                V_RK_CP_Pryout = V_RK_CP_Pryout;

                Avc = Avc;
                Avco = Avco;
                PSI_S_V = PSI_S_V;
                Diameter_V_Breakout = Diameter_V_Breakout;
                AnchorLengthEffective = AnchorLengthEffective;
                F_CK_NBreakout = F_CK_NBreakout;
                Caone_Min_Prime = Caone_Min_Prime;
                V_RK_0 = V_RK_0;
                V_RK = V_RK;

                Disp_DLS_V = Disp_DLS_V;
                Disp_DLS_V_Anc = Disp_DLS_V_Anc;
                V_RD = V_RD;
                V_ED = V_ED;

                E_1_Lever = E_1_Lever;
                Tau = Tau;
                C_CR_NP_Pryout_BO = C_CR_NP_Pryout_BO;
                S_CR_NP_Pryout_BO = S_CR_NP_Pryout_BO;
                N_RK_0_Pryout_BO = N_RK_0_Pryout_BO;
                N_RK_Pryout = N_RK_Pryout;


                H_Eff_Prime_VPryout = H_Eff_Prime_VPryout;


                // Capacity and demand values of both layouts follow; ShearVUAI appears twice and
                // is raised twice.
                NSA = NSA;
                NUAI = NUAI;
                NCBG = NCBG;
                NUAG = NUAG;
                // NCB and NUA use the generic setter, which skips equal values, so a
                // self-assignment would raise nothing. Calling the string overload directly
                // notifies bindings for them.
                RaisePropertyChanged("NCB");
                RaisePropertyChanged("NUA");
                PSNPN = PSNPN;
                PSNUAI = PSNUAI;
                BondTension_Capacity = BondTension_Capacity;
                BondTension_Demand = BondTension_Demand;
                Blowout_Capacity = Blowout_Capacity;
                Blowout_Demand = Blowout_Demand;
                ShearVSA = ShearVSA;
                ShearVUAI = ShearVUAI;
                V_Capacity_Steel_Lever = V_Capacity_Steel_Lever;
                ShearVUAI = ShearVUAI;
                ShearPHI_Vcbg = ShearPHI_Vcbg;
                ShearVu1 = ShearVu1;

                ShearPryoutPsiVCPG = ShearPryoutPsiVCPG;
                ShearPryoutVUAG = ShearPryoutVUAG;
                V_ED_Pryout = V_ED_Pryout;
                V_RD_Pryout = V_RD_Pryout;

                N_ED_Split = N_ED_Split;
                N_RK_0_Bond = N_RK_0_Bond;
                N_RK_Bond = N_RK_Bond;


            }
        }

        #region PropertyChanged
        /// <summary>
        /// Raised by both RaisePropertyChanged overloads with the property name as its only
        /// payload; no old or new value is passed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Compares with object.Equals, so for doubles NaN counts as equal to NaN and 0.0 equals
        /// -0.0, and neither case raises anything; strings are compared by content. The field is
        /// written only when they differ, and the name comes from CallerMemberName, which inside a
        /// property setter is the property's own name.
        /// </summary>
        private void RaisePropertyChanged<T>(T value, ref T field, [CallerMemberName] string propertyName = "")
        {
            if (!object.Equals(value, field))
            {
                field = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Raises for the given name without comparing or storing anything; the callers write their
        /// field first.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region INotifyDataErrorInfo
        /// <summary>
        /// Raised only from the DesignValid setter, with DesignValid as the property name.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;
        /// <summary>
        /// Maps a property name to its current error messages. Only the DesignValid setter writes
        /// to it, so it holds at most one entry.
        /// </summary>
        private ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();
        /// <summary>
        /// Returns the stored list for a known property name and null for any other name. A null
        /// name makes ConcurrentDictionary.ContainsKey throw ArgumentNullException.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            if (_PropertyErrors.ContainsKey(propertyName))
            {
                return _PropertyErrors[propertyName];
            }
            return null;
        }

        /// <summary>
        /// Recomputes the result on every read and also reports it to
        /// Shared.Globals.OnErrorsAndWarningsChanged under the UIPresenation condition type. Each
        /// read of HasErrors, by code or by a binding engine, therefore pushes the current state to
        /// the global error handling.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                bool hasErrors = ErrorsPresent();
                Shared.Globals.OnErrorsAndWarningsChanged(Shared.DesignConditionTypes.UIPresenation, hasErrors);
                return hasErrors;
            }
        }

        /// <summary>
        /// Scans the stored lists and stops at the first non-empty one. With DesignValid mapped to
        /// an empty list it returns false; with one message it returns true. A null list counts as
        /// no error.
        /// </summary>
        private bool ErrorsPresent()
        {
            bool hasErrors = false;
            foreach (var items in _PropertyErrors.Values)
            {
                if (items != null && items.Count > 0)
                {
                    hasErrors = true;
                    break;
                }
            }
            return hasErrors;
        }

        #endregion


    }
}
