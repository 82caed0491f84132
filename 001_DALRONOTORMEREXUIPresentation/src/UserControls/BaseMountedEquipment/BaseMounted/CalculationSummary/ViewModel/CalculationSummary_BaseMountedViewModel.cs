/*
 * Receives finished base-mounted anchor calculation results over the messenger and turns them into
 * rounded, bindable values for a calculation summary view. The constructor subscribes
 * OnBMEResultReceived. When the AISC360_22 preset is selected, each received
 * BaseMountedBusinessObject is copied value by value into properties for the tension, shear,
 * interaction, bond and blowout checks. A DesignValid flag is derived from the three overall
 * utilizations. Every setter goes through RaisePropertyChanged, so the view is notified only for
 * values that actually change, and bond and blowout values are filled only for anchor groups 2 and
 * 3 and zeroed otherwise.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows.Documents;
using static DALRONO.TORMEREX.Shared.Globals;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted.CalculationSummary.ViewModel
{
    /// <summary>
    /// View model holding one snapshot of the latest result. All state lives in the private fields
    /// below, and the view binds to the public properties that wrap them. INotifyPropertyChanged
    /// and INotifyDataErrorInfo are implemented by the members at the end of the class.
    /// </summary>
    public class CalculationSummary_BaseMountedViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        /// <summary>
        /// Subscribes at construction, so an instance is ready for results as soon as it exists.
        /// </summary>
        public CalculationSummary_BaseMountedViewModel(IApplicationLogger logger) : base(logger)
        {
            // Unregister is called with the same two strings as the Register call that follows, so
            // whatever is held under that pair is asked to drop before this instance's handler is
            // added.
            Messenger.Default.Unregister("BMECalculationResultForCalculationSummary", "CBPCalculationCompleted");
            // The handler receives the BaseMountedBusinessObject published under the first string.
            // The third argument matches the one given to Unregister above.
            Messenger.Default.Register<BaseMountedBusinessObject>("BMECalculationResultForCalculationSummary", OnBMEResultReceived, "CBPCalculationCompleted");
        }

        /// <summary>
        /// Copies one calculation result into the bound properties. If the preset is not
        /// AISC360_22, nothing happens and every property keeps the value from the previous result.
        /// Each assignment goes through its setter, so the view is notified property by property as
        /// the method runs, not once at the end.
        /// </summary>
        void OnBMEResultReceived(BaseMountedBusinessObject obj)
        {
            // The preset is read from Globals.Default when each result arrives. Switching presets
            // later does not clear values already shown.
            if (Globals.Default.SelectedDesignPreset == DesignPresets.AISC360_22)
            {
                // Any exception while reading the result, such as a missing sub-object, jumps to
                // the catch. Properties assigned before that point already hold the new values
                // while later ones keep the old ones, so the summary can mix two results.
                try
                {
                    #region Breadcrumb Values

                    // DCR * 200 / 2 equals DCR * 100 and turns a ratio into a percentage: a
                    // tension DCR of 0.85 gives 85.
                    var TensionDCR = obj.result.Tension.DCR * 200 / 2;
                    var ShearDCR = obj.result.Shear.DCR * 200 / 2;
                    var InteractDCR = obj.result.Interaction.Interact * 200 / 2;

                    // The design counts as valid only when tension, shear and interaction are all
                    // at or below 100. A DCR of exactly 1.0 gives 100 and still passes, while
                    // 1.001 gives 100.1 and fails. The individual check DCRs formatted below are
                    // not tested here.
                    if (TensionDCR > 100 || ShearDCR > 100 || InteractDCR > 100)
                    {
                        DesignValid = false;
                    }
                    else
                    {
                        DesignValid = true;
                    }
                    #endregion
                    #region Tension Values
                    // Numbers are rounded to three decimals for display; the business object
                    // itself is only read. Math.Round with no mode argument rounds midpoints to
                    // the even digit.
                    NSA = Math.Round(obj.result.Tension.Steel.Capacity, 3);
                    NUAI = Math.Round(obj.result.Tension.Steel.Demand, 3);

                    ANC = Math.Round(obj.result.Tension.Breakout.AreaAct, 3);
                    ANCO = Math.Round(obj.result.Tension.Breakout.AreaRef, 3);
                    PhiECNX = Math.Round(obj.result.Tension.Breakout.PsiECN, 3);
                    PhiEDN = Math.Round(obj.result.Tension.Breakout.PsiEDN, 3);
                    PhiCN = Math.Round(obj.result.Tension.Breakout.PsiCN, 3);
                    PhiCPN = Math.Round(obj.result.Tension.Breakout.PsiCPN, 3);
                    // KC and HEF come from obj.design.Anchor, the design input, rather than from
                    // obj.result.
                    KC = Math.Round(obj.design.Anchor.Kc, 3);
                    LambdaA = Math.Round(obj.result.Tension.Breakout.LambdaA, 3);
                    HEF = Math.Round(obj.design.Anchor.Attributes.EmbedmentEffective, 3);
                    HEFP = Math.Round(obj.result.Tension.Breakout.EffectiveEmbedmentPrime, 3);


                    // NCB and NCBG receive the same breakout capacity, and NUA and NUAG the same
                    // breakout demand, so each pair shows one number twice.
                    NCB = Math.Round(obj.result.Tension.Breakout.Capacity, 3);
                    NCBG = Math.Round(obj.result.Tension.Breakout.Capacity, 3);
                    NUA = Math.Round(obj.result.Tension.Breakout.Demand, 3);
                    NUAG = Math.Round(obj.result.Tension.Breakout.Demand, 3);

                    NPN = Math.Round(obj.result.Tension.Pullout.StrengthNominal, 3);
                    // PSNUAI repeats the steel tension demand already shown as NUAI.
                    PSNUAI = Math.Round(obj.result.Tension.Steel.Demand, 3);
                    PSICP = Math.Round(obj.result.Tension.Pullout.PSI_CP, 3);
                    // BlowoutAbrg is set here for every anchor group, but the blowout region below
                    // assigns it again. It keeps this bearing area only for group 3 and is reset
                    // to 0 for any other group.
                    BlowoutAbrg = Math.Round(obj.design.Anchor.Attributes.AreaBearing, 3);
                    // PSNPUNCR, PSNPCR and PSNPEQ all take the pullout StrengthBasic, so all three
                    // display the same value.
                    PSNPUNCR = Math.Round(obj.result.Tension.Pullout.StrengthBasic, 3);
                    PSNPCR = Math.Round(obj.result.Tension.Pullout.StrengthBasic, 3);
                    PSNPEQ = Math.Round(obj.result.Tension.Pullout.StrengthBasic, 3);
                    PSNPN = Math.Round(obj.result.Tension.Pullout.Capacity, 3);
                    // The base material strength is copied without rounding.
                    TensionBaseMaterialStrength = obj.BaseMaterialStrength;
                    // Utilization strings multiply the ratio by 100, round to three decimals and
                    // append " %". For example, a DCR of 0.456789 becomes 45.679 and the text
                    // "45.679 %". ToString() with no format uses the current culture, so the
                    // decimal separator follows the user's regional settings.
                    DCR_N_TensionSteel = Math.Round((obj.result.Tension.Steel.DCR * 100), 3).ToString() + " %";
                    DCR_N_Breakout = Math.Round((obj.result.Tension.Breakout.DCR * 100), 3).ToString() + " %";
                    DCR_N_Pullout = Math.Round((obj.result.Tension.Pullout.DCR * 100), 3).ToString() + " %";
                    #endregion

                    #region Shear Values

                    // ShearVSA and ShearVUAI come from the plain steel check. ShearVSM, ShearLB,
                    // ShearMS and V_Capacity_Steel_Lever come from the steel-with-lever-arm check.
                    ShearVSA = Math.Round(obj.result.Shear.Steel.Capacity, 3);
                    ShearVUAI = Math.Round(obj.result.Shear.Steel.Demand, 3);
                    ShearVSM = Math.Round(obj.result.Shear.SteelLever.VRKS, 3);
                    ShearLB = Math.Round(obj.result.Shear.SteelLever.ArmLength, 3);
                    // ShearAM takes the fixture restraint from the design input and, unlike its
                    // neighbours, is not rounded.
                    ShearAM = obj.design.Fixture.Restraint;
                    ShearMS = Math.Round(obj.result.Shear.SteelLever.MRKS, 3);
                    V_Capacity_Steel_Lever = Math.Round(obj.result.Shear.SteelLever.Capacity, 3);

                    // Shear utilization strings use the same ratio-to-percent formatting as the
                    // tension ones.
                    DCR_V_Steel = Math.Round((obj.result.Shear.Steel.DCR * 100), 3).ToString() + " %";
                    DCR_V_Steel_Lever = Math.Round((obj.result.Shear.SteelLever.DCR * 100), 3).ToString() + " %";
                    DCR_V_Breakout = Math.Round((obj.result.Shear.Breakout.DCR * 100), 3).ToString() + " %";

                    // ShearPHI_Vcbg holds the breakout capacity and ShearVu1 the breakout demand.
                    // ShearVCBG further down holds the nominal breakout strength.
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
                    // The critical edge is copied as its name, a string, and is not rounded.
                    ShearCrit = obj.result.Shear.Breakout.CriticalEdgeName;
                    ShearVCBG = Math.Round(obj.result.Shear.Breakout.StrengthNominal, 3);
                    // ShearPSI_alpha_V takes the breakout CapacityFactor.
                    ShearPSI_alpha_V = Math.Round(obj.result.Shear.Breakout.CapacityFactor, 3);

                    DCR_V_Pryout = Math.Round((obj.result.Shear.Pryout.DCR * 100), 3).ToString() + " %";
                    ShearPryoutPsiVCPG = Math.Round(obj.result.Shear.Pryout.Capacity, 3);
                    ShearPryoutVUAG = Math.Round(obj.result.Shear.Pryout.Demand, 3);
                    ShearPryoutNCPG = Math.Round(obj.result.Shear.Pryout.StrenghtNominal, 3);
                    // Pryout also shows two tension nominal strengths, breakout and bond. These
                    // are read for every anchor group, although the bond properties further down
                    // are filled only for group 2.
                    ShearPryoutNCBG = Math.Round(obj.result.Tension.Breakout.StrengthNominal, 3);
                    ShearPryoutNCNA = Math.Round(obj.result.Tension.Bond.StrengthNominal, 3);
                    ShearPryoutKCP = Math.Round(obj.result.Shear.Pryout.Kcp, 3);
                    #endregion

                    #region Group Action
                    // The group-action strings reuse the overall tension and shear DCRs that the
                    // validity check above used, here as text. For example, a shear DCR of 0.6
                    // gives "60 %".
                    DCR_Interaction = Math.Round((obj.result.Interaction.Interact * 100), 3).ToString() + " %";
                    InteractionTension = Math.Round((obj.result.Tension.DCR * 100), 3).ToString() + " %";
                    InteractionShear = Math.Round((obj.result.Shear.DCR * 100), 3).ToString() + " %";
                    #endregion

                    #region Bond Strength CalcSummary

                    // Bond values are filled only when the selected anchor belongs to group 2. Any
                    // other group shows zeros, so figures from an earlier group-2 result do not
                    // remain on screen. BondCamin and BondTau_Final come from the design input
                    // rather than the result.
                    if (obj.SelectedAnchor.AnchorGroupId == 2)
                    {
                        BondTension_Capacity = Math.Round(obj.result.Tension.Bond.Capacity, 3);
                        BondDCR_N_Bond = Math.Round((obj.result.Tension.Bond.DCR * 100), 3).ToString() + " %";
                        BondC_Na = Math.Round(obj.result.Tension.Bond.CNa, 3);
                        BondAna = Math.Round(obj.result.Tension.Bond.AreaAct, 3);
                        BondAnao = Math.Round(obj.result.Tension.Bond.AreaRef, 3);
                        BondPSI_EC_NA = Math.Round(obj.result.Tension.Bond.PsiEC, 3);
                        BondPSI_ED_NA = Math.Round(obj.result.Tension.Bond.PsiED, 3);
                        BondCamin = Math.Round(obj.design.Geometry.CminGlobal, 3);
                        BondPSI_CP_NA = Math.Round(obj.result.Tension.Bond.PsiCP, 3);
                        BondPSI_G_NA = Math.Round(obj.result.Tension.Bond.PsiG, 3);
                        BondTau_Final = Math.Round(obj.design.Anchor.Attributes.Tau, 3);

                        // When SelectedInsertSize is null, BondInsertDiameter is not assigned and
                        // keeps whatever it held before, unlike the other bond properties.
                        if (obj.SelectedInsertSize != null)
                        {
                            // The nominal diameter is shown only when the insert's adhesive-anchor
                            // additional properties exist; otherwise the value is 0.
                            BondInsertDiameter = Math.Round(obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors == null
                                ? 0 : obj.SelectedInsertSize.NominalDiameter, 3);
                        }
                    }
                    else
                    {
                        // Math.Round(0F, 3) is 0, with the float widened to double. The DCR text
                        // becomes "0 %".
                        BondTension_Capacity = Math.Round(0F, 3);
                        BondDCR_N_Bond = Math.Round(0F, 3).ToString() + " %";
                        BondC_Na = Math.Round(0F, 3);
                        BondAna = Math.Round(0F, 3);
                        BondAnao = Math.Round(0F, 3);
                        BondPSI_EC_NA = Math.Round(0F, 3);
                        BondPSI_ED_NA = Math.Round(0F, 3);
                        BondCamin = Math.Round(0F, 3);
                        BondPSI_CP_NA = Math.Round(0F, 3);
                        BondPSI_G_NA = Math.Round(0F, 3);
                        BondTau_Final = Math.Round(0F, 3);
                        BondInsertDiameter = Math.Round(0F, 3);
                    }
                    #endregion

                    #region Blowout Values
                    // Blowout values are filled only for anchor group 3 and zeroed for all others.
                    // BlowoutLambdaA reuses the tension breakout lambda.
                    if (obj.SelectedAnchor.AnchorGroupId == 3)
                    {
                        Blowout_Capacity = Math.Round(obj.result.Tension.Blowout.Capacity, 3);
                        Blowout_Demand = Math.Round(obj.result.Tension.Blowout.Demand, 3);
                        // Blowout utilization is formatted like the other DCR strings: a DCR of
                        // 1.2 gives "120 %". This check does not feed DesignValid.
                        Blowout_Utilization = Math.Round(obj.result.Tension.Blowout.DCR * 100, 3).ToString() + " %";
                        BlowoutCaone = Math.Round(obj.result.Tension.Blowout.Caone, 3);
                        BlowoutCatwo = Math.Round(obj.result.Tension.Blowout.Catwo, 3);
                        BlowoutAbrg = Math.Round(obj.design.Anchor.Attributes.AreaBearing, 3);
                        BlowoutLambdaA = Math.Round(obj.result.Tension.Breakout.LambdaA, 3);
                        // Blowoutfc takes the same unrounded base material strength as
                        // TensionBaseMaterialStrength.
                        Blowoutfc = obj.BaseMaterialStrength;
                        BlowoutPsi = Math.Round(obj.result.Tension.Blowout.PhiConcrete, 3);
                        BlowoutPsiSeiemic = Math.Round(obj.result.Tension.Blowout.PhiSeismic, 3);
                    }
                    else
                    {
                        Blowout_Capacity = Math.Round(0F, 3);
                        Blowout_Demand = Math.Round(0F, 3);
                        // The zeroed utilization shows "0 %", matching the bond branch.
                        Blowout_Utilization = Math.Round(0F, 3).ToString() + " %";
                        BlowoutCaone = Math.Round(0F, 3);
                        BlowoutCatwo = Math.Round(0F, 3);
                        BlowoutAbrg = Math.Round(0F, 3);
                        BlowoutLambdaA = Math.Round(0F, 3);
                        Blowoutfc = Math.Round(0F, 3);
                        BlowoutPsi = Math.Round(0F, 3);
                        BlowoutPsiSeiemic = Math.Round(0F, 3);
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    // The exception is logged together with a fixed message and is not rethrown,
                    // so it does not reach the messenger's caller. Properties stay as last set.
                    this.Logger.ErrorAsync(
                                $"Error occured in " +
                                $"OnBMEResultReceived() for Calculation Summary "
                                , ex);
                }
            }
        }


        #region Private Fields

        /// <summary>
        /// These are the backing fields for the bound properties. Numeric fields start at 0 and
        /// string fields at null until the first AISC360_22 result arrives, so the view shows those
        /// defaults before any calculation.
        /// </summary>
        private double _nsa;
        private double _nUAI;
        private double _aNC;
        private double _aNCO;
        private double _phiECNX;
        private double _phiEDN;
        private double _phiCN;
        private double _phiCPN;
        private double _kC;
        private double _lambdaA;
        private double _hEF;
        private double _hEFP;
        private double _nCB;
        private double _nCBG;
        private double _nua;
        private double _nUAG;
        private double _nPN;
        private double _pSNUAI;
        private double _pSICP;
        private double _pSNPUNCR;
        private double _pSNPCR;
        private double _pSNPEQ;
        private double _pSNPN;
        /// <summary>
        /// The utilization fields hold text that is already formatted with a trailing " %", not
        /// numbers.
        /// </summary>
        private string _dCR_N_TensionSteel;
        private string _dCR_N_Breakout;
        private string _dCR_N_Pullout;
        private double _tensionBaseMaterialStrength;

        private double _shearVSA;
        private double _shearVUAI;
        private double _shearVSM;
        private double _shearLB;
        private double _shearAM;
        private double _shearMS;
        private string _dCR_V_Steel;
        private string _dCR_V_Steel_Lever;
        private string _dCR_V_Breakout;

        private double _shearPryoutPsiVCPG;
        private double _shearPryoutVUAG;
        private double _shearPryoutKCP;
        private double _shearPryoutNCBG;
        private double _shearPryoutNCPG;
        private double _shearPryoutNCNA;
        private string _dCR_V_Pryout;

        private double _v_Capacity_Steel_Lever;
        private double _shearPHI_Vcbg;
        private double _shearVu1;
        private double _shearAvc;
        private double _shearAvco;
        private double _shearPSI_EC_V;
        private double _shearPSI_ED_V;
        private double _shearPSI_C_V;
        private double _shearPSI_H_V;
        private double _shearA_Length_B;
        private double _shearLambda_A;
        private double _shearCaone_Min_Prime;
        private string _shearCrit;
        private double _shearVCBG;
        private double _shearPSI_alpha_V;
        private string _dCR_Interaction;
        private string _dCR_Interactiondisplay;
        private string _interactionTension;
        private string _interactionShear;


        private double _bondTension_Capacity;
        private double _bondTension_Demand;
        private string _bondDCR_N_Bond;
        private double _bondC_Na;
        private double _bondAna;
        private double _bondAnao;
        private double _bondPSI_EC_NA;
        private double _bondPSI_ED_NA;
        private double _bondCamin;
        private double _bondPSI_CP_NA;
        private double _bondPSI_G_NA;
        private double _bondTau_Final;
        private double _bondInsertDiameter;

        private double _blowout_Capacity;
        private double _blowout_Demand;
        private string _blowout_Utilization;
        private double _blowoutCaone;
        private double _blowoutCatwo;
        private double _blowoutAbrg;
        private double _blowoutLambdaA;
        private double _blowoutfc;
        private double _blowoutPsi;
        private double _blowoutPsiSeiemic;

        /// <summary>
        /// Starts false, so the design reads as invalid until a result arrives with all three
        /// totals at or below 100.
        /// </summary>
        private bool _designValid;

        #endregion


        #region Tension Properties
        /// <summary>
        /// Every setter routes through RaisePropertyChanged, which stores the value and raises
        /// PropertyChanged under the property's own name only when the value differs from the
        /// stored one.
        /// </summary>
        public double NSA
        {
            get { return this._nsa; }
            set { this.RaisePropertyChanged<double>(value, ref this._nsa); }
        }

        public double NUAI
        {
            get { return this._nUAI; }
            set { this.RaisePropertyChanged<double>(value, ref this._nUAI); }
        }

        public double ANC
        {
            get { return this._aNC; }
            set { this.RaisePropertyChanged<double>(value, ref this._aNC); }
        }

        public double ANCO
        {
            get { return this._aNCO; }
            set { this.RaisePropertyChanged<double>(value, ref this._aNCO); }
        }

        public double PhiECNX
        {
            get { return this._phiECNX; }
            set { this.RaisePropertyChanged<double>(value, ref this._phiECNX); }
        }

        public double PhiEDN
        {
            get { return this._phiEDN; }
            set { this.RaisePropertyChanged<double>(value, ref this._phiEDN); }
        }

        public double PhiCN
        {
            get { return this._phiCN; }
            set { this.RaisePropertyChanged<double>(value, ref this._phiCN); }
        }

        public double PhiCPN
        {
            get { return this._phiCPN; }
            set { this.RaisePropertyChanged<double>(value, ref this._phiCPN); }
        }

        public double KC
        {
            get { return this._kC; }
            set { this.RaisePropertyChanged<double>(value, ref this._kC); }
        }

        public double LambdaA
        {
            get { return this._lambdaA; }
            set { this.RaisePropertyChanged<double>(value, ref this._lambdaA); }
        }

        public double HEF
        {
            get { return this._hEF; }
            set { this.RaisePropertyChanged<double>(value, ref this._hEF); }
        }
        public double HEFP
        {
            get { return this._hEFP; }
            set { this.RaisePropertyChanged<double>(value, ref this._hEFP); }
        }

        public double NCB
        {
            get { return this._nCB; }
            set { this.RaisePropertyChanged<double>(value, ref this._nCB); }
        }
        public double NCBG
        {
            get { return this._nCBG; }
            set { this.RaisePropertyChanged<double>(value, ref this._nCBG); }
        }

        public double NUA
        {
            get { return this._nua; }
            set { this.RaisePropertyChanged<double>(value, ref this._nua); }
        }
        public double NUAG
        {
            get { return this._nUAG; }
            set { this.RaisePropertyChanged<double>(value, ref this._nUAG); }
        }

        public double NPN
        {
            get { return this._nPN; }
            set { this.RaisePropertyChanged<double>(value, ref this._nPN); }
        }
        public double PSNUAI
        {
            get { return this._pSNUAI; }
            set { this.RaisePropertyChanged<double>(value, ref this._pSNUAI); }
        }

        public double PSICP
        {
            get { return this._pSICP; }
            set { this.RaisePropertyChanged<double>(value, ref this._pSICP); }
        }
        public double PSNPUNCR
        {
            get { return this._pSNPUNCR; }
            set { this.RaisePropertyChanged<double>(value, ref this._pSNPUNCR); }
        }
        public double PSNPCR
        {
            get { return this._pSNPCR; }
            set { this.RaisePropertyChanged<double>(value, ref this._pSNPCR); }
        }
        public double PSNPEQ
        {
            get { return this._pSNPEQ; }
            set { this.RaisePropertyChanged<double>(value, ref this._pSNPEQ); }
        }
        public double PSNPN
        {
            get { return this._pSNPN; }
            set { this.RaisePropertyChanged<double>(value, ref this._pSNPN); }
        }
        public string DCR_N_TensionSteel
        {
            get { return this._dCR_N_TensionSteel; }
            set { this.RaisePropertyChanged<string>(value, ref this._dCR_N_TensionSteel); }
        }
        public string DCR_N_Breakout
        {
            get { return this._dCR_N_Breakout; }
            set { this.RaisePropertyChanged<string>(value, ref this._dCR_N_Breakout); }
        }
        public string DCR_N_Pullout
        {
            get { return this._dCR_N_Pullout; }
            set { this.RaisePropertyChanged<string>(value, ref this._dCR_N_Pullout); }
        }
        /// <summary>
        /// Holds the base material strength exactly as received, without the three-decimal rounding
        /// the other tension values get.
        /// </summary>
        public double TensionBaseMaterialStrength
        {
            get { return this._tensionBaseMaterialStrength; }
            set { this.RaisePropertyChanged<double>(value, ref this._tensionBaseMaterialStrength); }
        }

        #endregion

        #region Shear Properties

        public double ShearVSA
        {
            get { return this._shearVSA; }
            set { this.RaisePropertyChanged<double>(value, ref this._shearVSA); }
        }

        public double ShearVUAI
        {
            get { return this._shearVUAI; }
            set { this.RaisePropertyChanged<double>(value, ref this._shearVUAI); }
        }

        public double ShearVSM
        {
            get { return this._shearVSM; }
            set { this.RaisePropertyChanged<double>(value, ref this._shearVSM); }
        }

        public double ShearLB
        {
            get { return this._shearLB; }
            set { this.RaisePropertyChanged<double>(value, ref this._shearLB); }
        }

        /// <summary>
        /// Declared as double but filled from the fixture restraint. The assignment compiles only
        /// because that member converts implicitly to double.
        /// </summary>
        public double ShearAM
        {
            get { return this._shearAM; }
            set { this.RaisePropertyChanged<double>(value, ref this._shearAM); }
        }

        public double ShearMS
        {
            get { return this._shearMS; }
            set { this.RaisePropertyChanged<double>(value, ref this._shearMS); }
        }

        public string DCR_V_Steel
        {
            get { return this._dCR_V_Steel; }
            set { this.RaisePropertyChanged<string>(value, ref this._dCR_V_Steel); }
        }

        public string DCR_V_Steel_Lever
        {
            get { return this._dCR_V_Steel_Lever; }
            set { this.RaisePropertyChanged<string>(value, ref this._dCR_V_Steel_Lever); }
        }

        public string DCR_V_Breakout
        {
            get { return this._dCR_V_Breakout; }
            set { this.RaisePropertyChanged<string>(value, ref this._dCR_V_Breakout); }
        }

        public double ShearPryoutPsiVCPG
        {
            get { return this._shearPryoutPsiVCPG; }
            set { this.RaisePropertyChanged<double>(value, ref this._shearPryoutPsiVCPG); }
        }
        public double ShearPryoutVUAG
        {
            get { return this._shearPryoutVUAG; }
            set { this.RaisePropertyChanged<double>(value, ref this._shearPryoutVUAG); }
        }
        public double ShearPryoutKCP
        {
            get { return this._shearPryoutKCP; }
            set { this.RaisePropertyChanged<double>(value, ref this._shearPryoutKCP); }
        }
        public double ShearPryoutNCBG
        {
            get { return this._shearPryoutNCBG; }
            set { this.RaisePropertyChanged<double>(value, ref this._shearPryoutNCBG); }
        }
        public double ShearPryoutNCPG
        {
            get { return this._shearPryoutNCPG; }
            set { this.RaisePropertyChanged<double>(value, ref this._shearPryoutNCPG); }
        }

        public double ShearPryoutNCNA
        {
            get { return this._shearPryoutNCNA; }
            set { this.RaisePropertyChanged<double>(value, ref this._shearPryoutNCNA); }
        }

        public string DCR_V_Pryout
        {
            get { return this._dCR_V_Pryout; }
            set { this.RaisePropertyChanged<string>(value, ref this._dCR_V_Pryout); }
        }

        public double V_Capacity_Steel_Lever
        {
            get { return this._v_Capacity_Steel_Lever; }
            set { this.RaisePropertyChanged<double>(value, ref this._v_Capacity_Steel_Lever); }
        }

        public double ShearPHI_Vcbg
        {
            get { return this._shearPHI_Vcbg; }
            set { this.RaisePropertyChanged<double>(value, ref this._shearPHI_Vcbg); }
        }


        public double ShearVu1
        {
            get { return this._shearVu1; }
            set { this.RaisePropertyChanged<double>(value, ref this._shearVu1); }
        }

        public double ShearAvc
        {
            get { return this._shearAvc; }
            set { this.RaisePropertyChanged<double>(value, ref this._shearAvc); }
        }


        public double ShearAvco
        {
            get { return this._shearAvco; }
            set { this.RaisePropertyChanged<double>(value, ref this._shearAvco); }
        }

        public double ShearPSI_EC_V
        {
            get { return this._shearPSI_EC_V; }
            set { this.RaisePropertyChanged<double>(value, ref this._shearPSI_EC_V); }
        }
        public double ShearPSI_ED_V
        {
            get { return this._shearPSI_ED_V; }
            set { this.RaisePropertyChanged<double>(value, ref this._shearPSI_ED_V); }
        }
        public double ShearPSI_C_V
        {
            get { return this._shearPSI_C_V; }
            set { this.RaisePropertyChanged<double>(value, ref this._shearPSI_C_V); }
        }

        public double ShearPSI_H_V
        {
            get { return this._shearPSI_H_V; }
            set { this.RaisePropertyChanged<double>(value, ref this._shearPSI_H_V); }
        }

        public double ShearA_Length_B
        {
            get { return this._shearA_Length_B; }
            set { this.RaisePropertyChanged<double>(value, ref this._shearA_Length_B); }
        }

        public double ShearLambda_A
        {
            get { return this._shearLambda_A; }
            set { this.RaisePropertyChanged<double>(value, ref this._shearLambda_A); }
        }

        public double ShearCaone_Min_Prime
        {
            get { return this._shearCaone_Min_Prime; }
            set { this.RaisePropertyChanged<double>(value, ref this._shearCaone_Min_Prime); }
        }

        /// <summary>
        /// The only string among the shear breakout values. A null edge name from the result is
        /// stored as null.
        /// </summary>
        public string ShearCrit
        {
            get { return this._shearCrit; }
            set { this.RaisePropertyChanged<string>(value, ref this._shearCrit); }
        }

        public double ShearVCBG
        {
            get { return this._shearVCBG; }
            set { this.RaisePropertyChanged<double>(value, ref this._shearVCBG); }
        }

        public double ShearPSI_alpha_V
        {
            get { return this._shearPSI_alpha_V; }
            set { this.RaisePropertyChanged<double>(value, ref this._shearPSI_alpha_V); }
        }
        public string DCR_Interaction
        {
            get { return this._dCR_Interaction; }
            set { this.RaisePropertyChanged<string>(value, ref this._dCR_Interaction); }
        }
        public string DCR_Interactiondisplay
        {
            get { return this._dCR_Interactiondisplay; }
            set { this.RaisePropertyChanged<string>(value, ref this._dCR_Interactiondisplay); }
        }

        public string InteractionTension
        {
            get { return this._interactionTension; }
            set { this.RaisePropertyChanged<string>(value, ref this._interactionTension); }
        }

        public string InteractionShear
        {
            get { return this._interactionShear; }
            set { this.RaisePropertyChanged<string>(value, ref this._interactionShear); }
        }
        #endregion

        #region Bond Strength Properties
        /// <summary>
        /// The bond properties are zero for every anchor group except 2.
        /// </summary>
        public double BondTension_Capacity
        {
            get { return _bondTension_Capacity; }
            set { RaisePropertyChanged<double>(value, ref this._bondTension_Capacity); }
        }

        public double BondTension_Demand
        {
            get { return _bondTension_Demand; }
            set { RaisePropertyChanged<double>(value, ref this._bondTension_Demand); }
        }


        public string BondDCR_N_Bond
        {
            get { return this._bondDCR_N_Bond; }
            set { RaisePropertyChanged<string>(value, ref this._bondDCR_N_Bond); }
        }

        public double BondC_Na
        {
            get { return _bondC_Na; }
            set { RaisePropertyChanged<double>(value, ref this._bondC_Na); }
        }


        public double BondAna
        {
            get { return _bondAna; }
            set { RaisePropertyChanged<double>(value, ref this._bondAna); }
        }

        public double BondAnao
        {
            get { return _bondAnao; }
            set { RaisePropertyChanged<double>(value, ref this._bondAnao); }
        }

        public double BondPSI_EC_NA
        {
            get { return _bondPSI_EC_NA; }
            set { RaisePropertyChanged<double>(value, ref this._bondPSI_EC_NA); }
        }

        public double BondPSI_ED_NA
        {
            get { return _bondPSI_ED_NA; }
            set { RaisePropertyChanged<double>(value, ref this._bondPSI_ED_NA); }
        }

        public double BondCamin
        {
            get { return _bondCamin; }
            set { RaisePropertyChanged<double>(value, ref this._bondCamin); }
        }
        public double BondPSI_CP_NA
        {
            get { return this._bondPSI_CP_NA; }
            set { this.RaisePropertyChanged<double>(value, ref this._bondPSI_CP_NA); }
        }


        public double BondPSI_G_NA
        {
            get { return this._bondPSI_G_NA; }
            set { this.RaisePropertyChanged<double>(value, ref this._bondPSI_G_NA); }
        }

        public double BondTau_Final
        {
            get { return this._bondTau_Final; }
            set { this.RaisePropertyChanged<double>(value, ref this._bondTau_Final); }
        }

        /// <summary>
        /// Unlike the other bond properties, this one can keep a previous result's value when a
        /// group-2 result has no insert size.
        /// </summary>
        public double BondInsertDiameter
        {
            get { return _bondInsertDiameter; }
            set { RaisePropertyChanged<double>(value, ref this._bondInsertDiameter); }
        }
        #endregion

        #region Blowout Properties

        /// <summary>
        /// The blowout properties are zero for every anchor group except 3.
        /// </summary>
        public double Blowout_Capacity
        {
            get { return _blowout_Capacity; }
            set { RaisePropertyChanged<double>(value, ref this._blowout_Capacity); }
        }
        public double Blowout_Demand
        {
            get { return _blowout_Demand; }
            set { RaisePropertyChanged<double>(value, ref this._blowout_Demand); }
        }
        public string Blowout_Utilization
        {
            get { return _blowout_Utilization; }
            set { RaisePropertyChanged<string>(value, ref this._blowout_Utilization); }
        }

        public double BlowoutCaone
        {
            get { return _blowoutCaone; }
            set { RaisePropertyChanged<double>(value, ref this._blowoutCaone); }
        }
        public double BlowoutCatwo
        {
            get { return _blowoutCatwo; }
            set { RaisePropertyChanged<double>(value, ref this._blowoutCatwo); }
        }
        /// <summary>
        /// Written twice per result, first in the tension region and then in the blowout region.
        /// The second write decides what the view shows.
        /// </summary>
        public double BlowoutAbrg
        {
            get { return _blowoutAbrg; }
            set { RaisePropertyChanged<double>(value, ref this._blowoutAbrg); }
        }
        public double BlowoutLambdaA
        {
            get { return _blowoutLambdaA; }
            set { RaisePropertyChanged<double>(value, ref this._blowoutLambdaA); }
        }
        public double Blowoutfc
        {
            get { return _blowoutfc; }
            set { RaisePropertyChanged<double>(value, ref this._blowoutfc); }
        }

        public double BlowoutPsi
        {
            get { return _blowoutPsi; }
            set { RaisePropertyChanged<double>(value, ref this._blowoutPsi); }
        }
        public double BlowoutPsiSeiemic
        {
            get { return _blowoutPsiSeiemic; }
            set { RaisePropertyChanged<double>(value, ref this._blowoutPsiSeiemic); }
        }
        #endregion

        #region CalcSummary Breadcrumb



        /// <summary>
        /// Assigned first on every AISC360_22 result, before any other property. It therefore
        /// reflects the new result even if a later read fails and the catch is taken.
        /// </summary>
        public bool DesignValid
        {
            get { return this._designValid; }
            set { this.RaisePropertyChanged<bool>(value, ref this._designValid); }
        }

        #endregion


        #region INotifyPropertyChanged Implementation

        /// <summary>
        /// Declared on this class; RaisePropertyChanged below is the only code here that raises it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Compares through the static object.Equals, so value types are boxed and compared by
        /// value. For doubles, NaN counts as equal to NaN, so storing NaN again raises nothing.
        /// CallerMemberName fills propertyName with the calling property's name, which lets every
        /// setter call this without naming itself.
        /// </summary>
        private void RaisePropertyChanged<T>(T value, [NotNull] ref T field, [CallerMemberName] string propertyName = "")
        {
            if (!Equals(value, field))
            {
                // The field is written before the event fires, so handlers that read the property
                // back see the new value.
                field = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region INotifyDataErrorInfo Implementation

        /// <summary>
        /// Maps a property name to its list of error messages. A ConcurrentDictionary allows reads
        /// while other threads modify it.
        /// </summary>
        private ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        /// <summary>
        /// Returns the stored list for a property, or null when the name has no entry. A present
        /// but empty list is returned as it is, not turned into null.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            if (_PropertyErrors.ContainsKey(propertyName))
            {
                return _PropertyErrors[propertyName];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Reading HasErrors has a side effect. Each read recomputes the state and passes it to
        /// OnErrorsAndWarningsChanged under DesignConditionTypes.CalculationSummary, so every
        /// caller or binding that reads HasErrors triggers that call again, even when nothing
        /// changed.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                var errorsPresent = ErrorsPresent();
                OnErrorsAndWarningsChanged(DesignConditionTypes.CalculationSummary, errorsPresent);

                return errorsPresent;
            }
        }

        /// <summary>
        /// Stops at the first list that holds at least one message. Null and empty lists count as
        /// no errors, so an empty dictionary, or one with only empty entries, gives false.
        /// </summary>
        private bool ErrorsPresent()
        {
            var errPresent = false;
            foreach (var list in _PropertyErrors.Values)
            {
                if (list != null && list.Count > 0)
                {
                    errPresent = true;
                    break;
                }
            }
            return errPresent;
        }

        #endregion
    }
}
