/*
 * Copies the results of one finished anchor calculation into bindable properties for display. A
 * SoffitOfDeckMemberBusinessObject arrives through the messenger, and its tension, shear,
 * interaction and bond results are rounded to three decimals and assigned one property at a time.
 * Each assignment raises PropertyChanged, and the anchor group decides which result sections are
 * shown. A second subscription re-raises notifications for a fixed set of properties after a unit
 * switch, but only under the steel-decking preset. Two notification helpers differ in whether an
 * unchanged value still notifies, and that decides which properties the unit refresh can reach.
 * The class also answers INotifyDataErrorInfo from a per-property error dictionary, and reading
 * HasErrors reports its result to Globals.
 */
using System;
using System.Windows.Media;
using DevExpress.Xpf.Printing;
using System.ComponentModel;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Reflection;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorageIntoDeckMembers;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.Shared;
using DevExpress.Xpf.Core;
using System.Windows;
using System.Windows.Threading;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember.CalculationSummary.ViewModel
{
    /// <summary>
    /// Declares its own PropertyChanged and ErrorsChanged events. Every setter below goes through
    /// one of the two private RaisePropertyChanged overloads in the Events region.
    /// </summary>
    public class userControlCalculationSummarySODMViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {        
        #region Private Field Definitions
        /// <summary>
        /// Visibility flags for the breakout and pullout sections, set from the anchor group on
        /// each received result.
        /// </summary>
        private bool _isbreakoutStrengthVisible;
        private bool _isPulloutVisible;
        /// <summary>
        /// Tension results, held already rounded to three decimals by OnSODMResultReceived.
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
        /// The DCR fields hold finished display text such as "87.65 %", not numbers, so the view
        /// shows them without formatting.
        /// </summary>
        private string _dCR_N_TensionSteel;
        private string _dCR_N_Breakout;
        private string _dCR_N_Pullout;
        private double _tensionBaseMaterialStrength;
        private double _rvalue;
        private double _phiCValue;
        /// <summary>
        /// Shear results (steel, steel with lever arm, breakout and pryout), filled from
        /// obj.result.Shear. The pryout values also read two tension nominal strengths.
        /// </summary>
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
        private double _shearCrit;
        private double _shearVCBG;
        private string _dCR_Interaction;
        private string _interactionTension;
        private string _interactionShear;
        /// <summary>
        /// Bond values are non-zero only while the received anchor has AnchorGroupId 2. Every other
        /// group writes zeros to them.
        /// </summary>
        private double _bondTension_Capacity;
        private double _bondDCR_N_Bond;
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
        #endregion
        #region Constructor
        /// <summary>
        /// Subscribes to two messenger channels: finished results go to OnSODMResultReceived, and
        /// the unit-switch signal goes to SummarySwitch.
        /// </summary>
        public userControlCalculationSummarySODMViewModel(IApplicationLogger logger) : base(logger)
        {
            // Unregister with the same key and tag runs before Register, so any registration under
            // that pair is cleared before this instance's handler is added.
            Messenger.Default.Unregister("SODMCalculationResultForCalculationSummary",
              "SODMCalculationCompleted");
            Messenger.Default.Register<SoffitOfDeckMemberBusinessObject>(
              "SODMCalculationResultForCalculationSummary", this.OnSODMResultReceived,
              "SODMCalculationCompleted");

            // The unit switch sends "AllUnitConversions" after every input panel has converted.
            Messenger.Default.Unregister("SODMCalculationSummaryUnitSwitch", "AllUnitConversions");
            Messenger.Default.Register<bool>("SODMCalculationSummaryUnitSwitch", this.SummarySwitch, "AllUnitConversions");
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Forces bindings to re-read a fixed set of values after the units change. The values
        /// themselves are not changed here.
        /// </summary>
        public void SummarySwitch(bool UnitSwitch)
        {
            // Under any other design preset the call does nothing.
            if (Globals.Default.SelectedDesignPreset == DesignPresets.SteelDecking)
            {



                // Each self-assignment works only because these setters call
                // RaisePropertyChanged(string), which notifies even when the value is equal. A
                // property using the generic overload would compare equal and stay silent, so
                // moving any of these setters to that overload stops its refresh. Properties
                // missing from this list, such as PhiECNX or the DCR strings, are not re-notified
                // on a unit switch.
                PSNPUNCR = PSNPUNCR; TensionBaseMaterialStrength = TensionBaseMaterialStrength; NPN = NPN; ANC = ANC; ANCO = ANCO; TensionBaseMaterialStrength = TensionBaseMaterialStrength; HEF = HEF; HEFP = HEFP; NCB = NCB; NCBG = NCBG; NSA = NSA; NUAI = NUAI; PSNPN = PSNPN; PSNUAI = PSNUAI; ShearVSA = ShearVSA; ShearVUAI = ShearVUAI; NCBG = NCBG; NUAG = NUAG;

            }
        }

        /// <summary>
        /// Fills every summary property from one result object. An exception anywhere, such as a
        /// null SelectedAnchor or result section, is logged and swallowed. Every summary property is
        /// then reset to its default, so values from two calculations are never shown together.
        /// </summary>
        private void OnSODMResultReceived(SoffitOfDeckMemberBusinessObject obj)
        {
            // Read the data from SODM  Business Calculation Result Object. 

            //Read the values from Result object and is displayed in Xaml window for each input changes
            try
            {
                // Group 3 shows the breakout section and group 1 shows the pullout section. Every
                // other group hides both, including group 2, which fills the bond values further
                // down.
                if (obj.SelectedAnchor.AnchorGroupId == 3)
                {
                    IsBreakoutstrengthVisible = true;
                }
                else
                {
                    IsBreakoutstrengthVisible = false;
                }
                if (obj.SelectedAnchor.AnchorGroupId == 1)
                {
                    IsPulloutVisible = true;
                }
                else
                {
                    IsPulloutVisible = false;
                }

                // Math.Round(x, 3) keeps three decimals: for example, 12.34567 becomes 12.346. A
                // null result, section or SelectedAnchor throws here and goes to the catch block.
                // Properties assigned before the failure have already notified by then, and the
                // catch resets them.
                NSA = Math.Round(obj.result.Tension.Steel.Capacity, 3);
                NUAI = Math.Round(obj.result.Tension.Steel.Demand, 3);
                ANC = Math.Round(obj.result.Tension.Breakout.AreaAct, 3);
                ANCO = Math.Round(obj.result.Tension.Breakout.AreaRef, 3);
                PhiECNX = Math.Round(obj.result.Tension.Breakout.PsiECN, 3);
                PhiEDN = Math.Round(obj.result.Tension.Breakout.PsiEDN, 3);
                PhiCN = Math.Round(obj.result.Tension.Breakout.PsiCN, 3);
                PhiCPN = Math.Round(obj.result.Tension.Breakout.PsiCPN, 3);
                // Kc and the effective embedment come from obj.design rather than obj.result.
                KC = Math.Round(obj.design.Anchor.Kc, 3);
                LambdaA = Math.Round(obj.result.Tension.Breakout.LambdaA, 3);
                HEF = Math.Round(obj.design.Anchor.Attributes.EmbedmentEffective, 3);
                HEFP = Math.Round(obj.result.Tension.Breakout.EffectiveEmbedmentPrime, 3);
                NCB = Math.Round(obj.result.Tension.Breakout.Capacity, 3);
                // NCB and NCBG both show Tension.Breakout.Capacity, and NUA and NUAG below both
                // show Tension.Breakout.Demand.
                NCBG = Math.Round(obj.result.Tension.Breakout.Capacity, 3);
                NUA = Math.Round(obj.result.Tension.Breakout.Demand, 3);
                NUAG = Math.Round(obj.result.Tension.Breakout.Demand, 3);
                NPN = Math.Round(obj.result.Tension.Pullout.StrengthNominal, 3);
                // PSNUAI repeats the steel demand already shown as NUAI.
                PSNUAI = Math.Round(obj.result.Tension.Steel.Demand, 3);
                PSICP = Math.Round(obj.result.Tension.Pullout.PSI_CP, 3);
                // All three pullout strength properties show the same StrengthBasic value.
                PSNPUNCR = Math.Round(obj.result.Tension.Pullout.StrengthBasic, 3);
                PSNPCR = Math.Round(obj.result.Tension.Pullout.StrengthBasic, 3);
                PSNPEQ = Math.Round(obj.result.Tension.Pullout.StrengthBasic, 3);
                PSNPN = Math.Round(obj.result.Tension.Pullout.Capacity, 3);
                // Assigned unrounded, unlike its neighbours.
                TensionBaseMaterialStrength = obj.BaseMaterialStrength;
                RValue = Math.Round(obj.result.Tension.Pullout.RCSA, 3);
                PhiCValue = Math.Round(obj.result.Tension.Pullout.PhiPullout, 3);
                // The ratio is scaled to a percentage, rounded, and concatenated with
                // double-to-string formatting, which uses the current culture. For example, a DCR
                // of 0.8765 becomes 87.65 and is shown as "87.65 %". A NaN ratio gives "NaN %".
                DCR_N_TensionSteel = Math.Round(obj.result.Tension.Steel.DCR * 100, 3) + " %";
                DCR_N_Breakout = Math.Round(obj.result.Tension.Breakout.DCR * 100, 3) + " %";
                DCR_N_Pullout = Math.Round(obj.result.Tension.Pullout.DCR * 100, 3) + " %";
                ShearVSA = Math.Round(obj.result.Shear.Steel.Capacity, 3);
                ShearVUAI = Math.Round(obj.result.Shear.Steel.Demand, 3);
                ShearVSM = Math.Round(obj.result.Shear.SteelLever.VRKS, 3);
                ShearLB = Math.Round(obj.result.Shear.SteelLever.ArmLength, 3);
                // Restraint is assigned unrounded, through its implicit conversion to double.
                ShearAM = obj.design.Fixture.Restraint;
                ShearMS = Math.Round(obj.result.Shear.SteelLever.MRKS, 3);
                V_Capacity_Steel_Lever = Math.Round(obj.result.Shear.SteelLever.Capacity, 3);
                // These percentages pass through decimal before formatting, so the text keeps
                // plain decimal digits. A NaN or infinite ratio makes the decimal cast throw
                // OverflowException, which sends the whole result into the catch block and its
                // reset.
                DCR_V_Steel = (decimal)Math.Round(obj.result.Shear.Steel.DCR * 100, 3) + " %";
                DCR_V_Steel_Lever = (decimal)Math.Round(obj.result.Shear.SteelLever.DCR * 100, 3) + " %";
                DCR_V_Breakout = (decimal)Math.Round(obj.result.Shear.Breakout.DCR * 100, 3) + " %";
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
                // CriticalEdge is shown unrounded.
                ShearCrit = obj.result.Shear.Breakout.CriticalEdge;
                ShearVCBG = Math.Round(obj.result.Shear.Breakout.StrengthNominal, 3);
                DCR_V_Pryout = Math.Round(obj.result.Shear.Pryout.DCR * 100, 3) + " %";
                ShearPryoutPsiVCPG = Math.Round(obj.result.Shear.Pryout.Capacity, 3);
                ShearPryoutVUAG = Math.Round(obj.result.Shear.Pryout.Demand, 3);
                // The pryout row also shows two tension-side nominal strengths, from breakout and
                // from bond, read from obj.result.Tension.
                ShearPryoutKCP = Math.Round(obj.result.Shear.Pryout.StrenghtNominal, 3);
                ShearPryoutNCBG = Math.Round(obj.result.Tension.Breakout.StrengthNominal, 3);
                ShearPryoutNCNA = Math.Round(obj.result.Tension.Bond.StrengthNominal, 3);
                // The overall interaction and the combined tension and shear ratios use the same
                // percent-plus-suffix format as the DCRs above.
                DCR_Interaction = (decimal)Math.Round(obj.result.Interaction.Interact * 100, 3) + " %";
                InteractionTension = (decimal)Math.Round(obj.result.Tension.DCR * 100, 3) + " %";
                InteractionShear = (decimal)Math.Round(obj.result.Shear.DCR * 100, 3) + " %";
                // Bond values are read only for group 2. For other groups, obj.result.Tension.Bond
                // is not touched apart from the pryout line above.
                if (obj.SelectedAnchor.AnchorGroupId == 2)
                {
                    BondTension_Capacity = Math.Round(obj.result.Tension.Bond.Capacity, 3);
                    // Kept as a number: scaled by 100 and rounded, with no " %" suffix. A DCR of
                    // 0.42 is stored as 42.
                    BondDCR_N_Bond = Math.Round(obj.result.Tension.Bond.DCR * 100, 3);
                    BondC_Na = Math.Round(obj.result.Tension.Bond.CNa, 3);
                    BondAna = Math.Round(obj.result.Tension.Bond.AreaAct, 3);
                    BondAnao = Math.Round(obj.result.Tension.Bond.AreaRef, 3);
                    BondPSI_EC_NA = Math.Round(obj.result.Tension.Bond.PsiEC, 3);
                    BondPSI_ED_NA = Math.Round(obj.result.Tension.Bond.PsiED, 3);
                    // The minimum edge distance comes from design geometry, and Tau comes from the
                    // anchor attributes, not from the bond result.
                    BondCamin = Math.Round(obj.design.Geometry.CminGlobal, 3);
                    BondPSI_CP_NA = Math.Round(obj.result.Tension.Bond.PsiCP, 3);
                    BondPSI_G_NA = Math.Round(obj.result.Tension.Bond.PsiG, 3);
                    BondTau_Final = Math.Round(obj.design.Anchor.Attributes.Tau, 3);
                    // With no adhesive-anchor properties on the insert size, the diameter shows 0
                    // instead of throwing. A null SelectedInsertSize itself would still throw and
                    // reach the catch.
                    BondInsertDiameter = Math.Round((obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors == null) ? 0 : obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.NominalDiameter, 3);
                }
                else
                {
                    // Zeroing here keeps a group 2 result's bond values from staying on screen
                    // after a result for another group arrives.
                    BondTension_Capacity = 0;
                    BondDCR_N_Bond = 0;
                    BondC_Na = 0;
                    BondAna = 0;
                    BondAnao = 0;
                    BondPSI_EC_NA = 0;
                    BondPSI_ED_NA = 0;
                    BondCamin = 0;
                    BondPSI_CP_NA = 0;
                    BondPSI_G_NA = 0;
                    BondTau_Final = 0;
                    BondInsertDiameter = 0;
                }
            }
            catch (Exception ex)
            {
                // The ErrorsAsync call is not awaited, so the reset below starts without waiting
                // for logging to finish.
                Logger.ErrorAsync("Error occoured in OnSODMResultReceived()", ex);
                // DeclaredOnly limits the reset to properties declared in this class. Base-class
                // properties keep their values, and HasErrors has no setter, so it is skipped.
                foreach (PropertyInfo property in typeof(userControlCalculationSummarySODMViewModel).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    // CanWrite is also true for a non-public setter, but GetSetMethod() returns
                    // null for one, so only public setters are called. Value types get their
                    // default, so doubles become 0 and both visibility flags become false. Strings
                    // become null, and each reset notifies through the normal setter.
                    if (property.CanWrite && property.GetSetMethod() != null)
                        property.SetValue(this, property.PropertyType.IsValueType ? Activator.CreateInstance(property.PropertyType) : null);
                }
            }
        }


        #endregion
        #region Public Properties
        /// <summary>
        /// Bound to the breakout section's visibility. True only for AnchorGroupId 3.
        /// </summary>
        public bool IsBreakoutstrengthVisible
        {
            get { return _isbreakoutStrengthVisible; }
            set { RaisePropertyChanged(value, ref _isbreakoutStrengthVisible); }
        }
        /// <summary>
        /// True only for AnchorGroupId 1.
        /// </summary>
        public bool IsPulloutVisible
        {
            get { return _isPulloutVisible; }
            set { RaisePropertyChanged(value, ref _isPulloutVisible); }
        }

        /// <summary>
        /// Assigns, then notifies on every set, even when the value is unchanged. SummarySwitch's
        /// self-assignment depends on this.
        /// </summary>
        public double NSA
        {
            get { return _nsa; }
            set
            {
                _nsa = value; RaisePropertyChanged("NSA");
            }
        }
        public double NUAI
        {
            get { return _nUAI; }
            set
            {
                _nUAI = value; RaisePropertyChanged("NUAI");
            }
        }
        public double ANC
        {
            get { return _aNC; }
            set
            {
                _aNC = value; RaisePropertyChanged("ANC");
            }
        }

        public double ANCO
        {
            get { return _aNCO; }
            set
            {
                _aNCO = value; RaisePropertyChanged("ANCO");
            }
        }
        /// <summary>
        /// Notifies only when the new value differs, so a self-assignment has no effect on
        /// bindings.
        /// </summary>
        public double PhiECNX
        {
            get { return _phiECNX; }
            set
            {
                RaisePropertyChanged(value, ref _phiECNX);
            }
        }
        public double PhiEDN
        {
            get { return _phiEDN; }
            set
            {
                RaisePropertyChanged(value, ref _phiEDN);
            }
        }
        public double PhiCN
        {
            get { return _phiCN; }
            set
            {

                RaisePropertyChanged(value, ref _phiCN);
            }
        }
        public double PhiCPN
        {
            get { return _phiCPN; }
            set
            {

                RaisePropertyChanged(value, ref _phiCPN);
            }
        }
        public double KC
        {
            get { return _kC; }
            set
            {

                RaisePropertyChanged(value, ref _kC);
            }
        }
        public double LambdaA
        {
            get { return _lambdaA; }
            set
            {
                RaisePropertyChanged(value, ref _lambdaA);
            }
        }
        public double HEF
        {
            get { return _hEF; }
            set
            {
                _hEF = value; RaisePropertyChanged("HEF");
            }
        }
        public double HEFP
        {
            get { return _hEFP; }
            set
            {
                _hEFP = value; RaisePropertyChanged("HEFP");
            }
        }
        public double NCB
        {
            get { return _nCB; }
            set
            {
                _nCB = value; RaisePropertyChanged("NCB");
            }
        }
        /// <summary>
        /// Holds the same source value as NCB, and SummarySwitch assigns it twice, so one switch
        /// raises two notifications for it.
        /// </summary>
        public double NCBG
        {
            get { return _nCBG; }
            set
            {
                _nCBG = value; RaisePropertyChanged("NCBG");
            }
        }
        public double NUA
        {
            get { return _nua; }
            set
            {
                RaisePropertyChanged(value, ref _nua);
            }
        }
        /// <summary>
        /// Same source as NUA, but with the always-notify setter, so unlike NUA it is refreshed by
        /// SummarySwitch.
        /// </summary>
        public double NUAG
        {
            get { return _nUAG; }
            set
            {
                _nUAG = value; RaisePropertyChanged("NUAG");
            }
        }
        public double NPN
        {
            get { return _nPN; }
            set
            {
                _nPN = value; RaisePropertyChanged("NPN");
            }
        }
        public double PSNUAI
        {
            get { return _pSNUAI; }
            set
            {
                _pSNUAI = value; RaisePropertyChanged("PSNUAI");
            }
        }
        public double PSICP
        {
            get { return _pSICP; }
            set
            {
                RaisePropertyChanged(value, ref _pSICP);
            }
        }
        /// <summary>
        /// One of three properties showing StrengthBasic. Only this one is refreshed by
        /// SummarySwitch.
        /// </summary>
        public double PSNPUNCR
        {
            get { return _pSNPUNCR; }
            set
            {
                _pSNPUNCR = value; RaisePropertyChanged("PSNPUNCR");
            }
        }
        public double PSNPCR
        {
            get { return _pSNPCR; }
            set
            {
                RaisePropertyChanged(value, ref _pSNPCR);
            }
        }
        public double PSNPEQ
        {
            get { return _pSNPEQ; }
            set
            {
                RaisePropertyChanged(value, ref _pSNPEQ);
            }
        }
        public double PSNPN
        {
            get { return _pSNPN; }
            set
            {
                _pSNPN = value; RaisePropertyChanged("PSNPN");
            }
        }
        /// <summary>
        /// Text such as "87.65 %". Null after a failed result, because the reset writes null to
        /// strings.
        /// </summary>
        public string DCR_N_TensionSteel
        {
            get { return _dCR_N_TensionSteel; }
            set
            {
                RaisePropertyChanged(value, ref _dCR_N_TensionSteel);
            }
        }
        public string DCR_N_Breakout
        {
            get { return _dCR_N_Breakout; }
            set
            {
                RaisePropertyChanged(value, ref _dCR_N_Breakout);
            }
        }
        public string DCR_N_Pullout
        {
            get { return _dCR_N_Pullout; }
            set
            {
                RaisePropertyChanged(value, ref _dCR_N_Pullout);
            }
        }
        /// <summary>
        /// The only tension value stored without rounding. SummarySwitch self-assigns it twice.
        /// </summary>
        public double TensionBaseMaterialStrength
        {
            get { return _tensionBaseMaterialStrength; }
            set { _tensionBaseMaterialStrength = value; RaisePropertyChanged("TensionBaseMaterialStrength"); }
        }
        public double RValue
        {
            get { return _rvalue; }
            set
            {
                RaisePropertyChanged(value, ref _rvalue);
            }
        }
        public double PhiCValue
        {
            get { return _phiCValue; }
            set
            {
                RaisePropertyChanged(value, ref _phiCValue);
            }
        }
        public double ShearVSA
        {
            get { return _shearVSA; }
            set
            {
                _shearVSA = value; RaisePropertyChanged("ShearVSA");
            }
        }
        public double ShearVUAI
        {
            get { return _shearVUAI; }
            set
            {
                _shearVUAI = value; RaisePropertyChanged("ShearVUAI");
            }
        }
        public double ShearVSM
        {
            get { return _shearVSM; }
            set
            {
                RaisePropertyChanged(value, ref _shearVSM);
            }
        }
        public double ShearLB
        {
            get { return _shearLB; }
            set
            {
                RaisePropertyChanged(value, ref _shearLB);
            }
        }
        /// <summary>
        /// Fed from obj.design.Fixture.Restraint without rounding.
        /// </summary>
        public double ShearAM
        {
            get { return _shearAM; }
            set
            {
                RaisePropertyChanged(value, ref _shearAM);
            }
        }
        public double ShearMS
        {
            get { return _shearMS; }
            set
            {
                RaisePropertyChanged(value, ref _shearMS);
            }
        }
        /// <summary>
        /// Built through a decimal cast, so a non-finite DCR fails before this setter is reached.
        /// </summary>
        public string DCR_V_Steel
        {
            get { return _dCR_V_Steel; }
            set
            {
                RaisePropertyChanged(value, ref _dCR_V_Steel);
            }
        }
        public string DCR_V_Steel_Lever
        {
            get { return _dCR_V_Steel_Lever; }
            set
            {
                RaisePropertyChanged(value, ref _dCR_V_Steel_Lever);
            }
        }
        public string DCR_V_Breakout
        {
            get { return _dCR_V_Breakout; }
            set
            {
                RaisePropertyChanged(value, ref _dCR_V_Breakout);
            }
        }
        public double ShearPryoutPsiVCPG
        {
            get { return _shearPryoutPsiVCPG; }
            set
            {
                RaisePropertyChanged(value, ref _shearPryoutPsiVCPG);
            }
        }
        public double ShearPryoutVUAG
        {
            get { return _shearPryoutVUAG; }
            set
            {
                RaisePropertyChanged(value, ref _shearPryoutVUAG);
            }
        }
        public double ShearPryoutKCP
        {
            get { return _shearPryoutKCP; }
            set
            {
                RaisePropertyChanged(value, ref _shearPryoutKCP);
            }
        }
        public double ShearPryoutNCBG
        {
            get { return _shearPryoutNCBG; }
            set
            {
                RaisePropertyChanged(value, ref _shearPryoutNCBG);
            }
        }
        public double ShearPryoutNCNA
        {
            get { return _shearPryoutNCNA; }
            set
            {
                RaisePropertyChanged(value, ref _shearPryoutNCNA);
            }
        }
        /// <summary>
        /// Formatted straight from double, unlike the decimal-cast shear DCR strings.
        /// </summary>
        public string DCR_V_Pryout
        {
            get { return _dCR_V_Pryout; }
            set
            {
                RaisePropertyChanged(value, ref _dCR_V_Pryout);
            }
        }
        public double V_Capacity_Steel_Lever
        {
            get { return _v_Capacity_Steel_Lever; }
            set
            {
                RaisePropertyChanged(value, ref _v_Capacity_Steel_Lever);
            }
        }
        public double ShearPHI_Vcbg
        {
            get { return _shearPHI_Vcbg; }
            set
            {
                RaisePropertyChanged(value, ref _shearPHI_Vcbg);
            }
        }
        public double ShearVu1
        {
            get { return _shearVu1; }
            set
            {
                RaisePropertyChanged(value, ref _shearVu1);
            }
        }
        public double ShearAvc
        {
            get { return _shearAvc; }
            set
            {
                RaisePropertyChanged(value, ref _shearAvc);
            }
        }
        public double ShearAvco
        {
            get { return _shearAvco; }
            set
            {
                RaisePropertyChanged(value, ref _shearAvco);
            }
        }
        public double ShearPSI_EC_V
        {
            get { return _shearPSI_EC_V; }
            set
            {
                RaisePropertyChanged(value, ref _shearPSI_EC_V);
            }
        }
        public double ShearPSI_ED_V
        {
            get { return _shearPSI_ED_V; }
            set
            {
                RaisePropertyChanged(value, ref _shearPSI_ED_V);
            }
        }
        public double ShearPSI_C_V
        {
            get { return _shearPSI_C_V; }
            set
            {
                RaisePropertyChanged(value, ref _shearPSI_C_V);
            }
        }
        public double ShearPSI_H_V
        {
            get { return _shearPSI_H_V; }
            set
            {
                RaisePropertyChanged(value, ref _shearPSI_H_V);
            }
        }
        public double ShearA_Length_B
        {
            get { return _shearA_Length_B; }
            set
            {
                RaisePropertyChanged(value, ref _shearA_Length_B);
            }
        }
        public double ShearLambda_A
        {
            get { return _shearLambda_A; }
            set
            {
                RaisePropertyChanged(value, ref _shearLambda_A);
            }
        }
        public double ShearCaone_Min_Prime
        {
            get { return _shearCaone_Min_Prime; }
            set
            {
                RaisePropertyChanged(value, ref _shearCaone_Min_Prime);
            }
        }
        /// <summary>
        /// Stored unrounded.
        /// </summary>
        public double ShearCrit
        {
            get { return _shearCrit; }
            set
            {
                RaisePropertyChanged(value, ref _shearCrit);
            }
        }
        public double ShearVCBG
        {
            get { return _shearVCBG; }
            set
            {
                RaisePropertyChanged(value, ref _shearVCBG);
            }
        }
        /// <summary>
        /// Interaction ratio as percent text. A NaN Interact value throws at the decimal cast.
        /// </summary>
        public string DCR_Interaction
        {
            get { return _dCR_Interaction; }
            set
            {
                RaisePropertyChanged(value, ref _dCR_Interaction);
            }
        }
        public string InteractionTension
        {
            get { return _interactionTension; }
            set
            {
                RaisePropertyChanged(value, ref _interactionTension);
            }
        }
        public string InteractionShear
        {
            get { return _interactionShear; }
            set
            {
                RaisePropertyChanged(value, ref _interactionShear);
            }
        }
        public double BondTension_Capacity
        {
            get { return _bondTension_Capacity; }
            set
            {
                RaisePropertyChanged(value, ref _bondTension_Capacity);
            }
        }
        /// <summary>
        /// A percentage number with no suffix, unlike the DCR strings above. Zero outside group 2.
        /// </summary>
        public double BondDCR_N_Bond
        {
            get { return _bondDCR_N_Bond; }
            set
            {
                RaisePropertyChanged(value, ref _bondDCR_N_Bond);
            }
        }
        public double BondC_Na
        {
            get { return _bondC_Na; }
            set
            {
                RaisePropertyChanged(value, ref _bondC_Na);
            }
        }
        public double BondAna
        {
            get { return _bondAna; }
            set
            {
                RaisePropertyChanged(value, ref _bondAna);
            }
        }
        public double BondAnao
        {
            get { return _bondAnao; }
            set
            {
                RaisePropertyChanged(value, ref _bondAnao);
            }
        }
        public double BondPSI_EC_NA
        {
            get { return _bondPSI_EC_NA; }
            set
            {
                RaisePropertyChanged(value, ref _bondPSI_EC_NA);
            }
        }
        public double BondPSI_ED_NA
        {
            get { return _bondPSI_ED_NA; }
            set
            {
                RaisePropertyChanged(value, ref _bondPSI_ED_NA);
            }
        }
        public double BondCamin
        {
            get { return _bondCamin; }
            set
            {
                RaisePropertyChanged(value, ref _bondCamin);
            }
        }
        public double BondPSI_CP_NA
        {
            get { return _bondPSI_CP_NA; }
            set
            {
                RaisePropertyChanged(value, ref _bondPSI_CP_NA);
            }
        }
        public double BondPSI_G_NA
        {
            get { return _bondPSI_G_NA; }
            set
            {
                RaisePropertyChanged(value, ref _bondPSI_G_NA);
            }
        }
        public double BondTau_Final
        {
            get { return _bondTau_Final; }
            set
            {
                RaisePropertyChanged(value, ref _bondTau_Final);
            }
        }
        /// <summary>
        /// 0 when the insert has no adhesive-anchor properties or the group is not 2.
        /// </summary>
        public double BondInsertDiameter
        {
            get { return _bondInsertDiameter; }
            set
            {
                RaisePropertyChanged(value, ref _bondInsertDiameter);
            }
        }

        #endregion
        #region Events
        /// <summary>
        /// Raised by both helpers below with the property name.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// [CallerMemberName] fills propertyName with the calling property's name, so this must be
        /// called directly from that property's setter. Called from anywhere else, it would notify
        /// under the wrong name.
        /// </summary>
        private void RaisePropertyChanged<T>(T value, ref T field, [CallerMemberName] string propertyName = "")
        {
            // Equals boxes both values and compares them by value. For doubles, NaN equals NaN
            // here, so setting NaN twice notifies once.
            if (!Equals(value, field))
            {
                // The field changes only when the value differs, so an equal value leaves both the
                // field and listeners untouched.
                field = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Notifies unconditionally. The setters that use it have already written their field.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        }
        #endregion
        #region To Notifyerrors
        /// <summary>
        /// Nothing in this class raises ErrorsChanged. Listeners learn of error state only by
        /// reading HasErrors or GetErrors.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;
        /// <summary>
        /// Maps a property name to its messages. A null list or an empty list both count as no
        /// error in ErrorsPresent.
        /// </summary>
        ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();
        /// <summary>
        /// Returns the stored list for the name, or null when the name has no entry. A null
        /// propertyName makes ConcurrentDictionary.ContainsKey throw ArgumentNullException.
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
        /// Every read has a side effect: it passes the current result to
        /// Globals.OnErrorsAndWarningsChanged under DesignConditionTypes.Anchor. Each binding or
        /// caller that reads it sends that report again.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                bool hasErros = ErrorsPresent();
                Globals.OnErrorsAndWarningsChanged(DesignConditionTypes.Anchor, hasErros);
                return hasErros;
            }
        }

        /// <summary>
        /// True as soon as one list holds a message. For example, {"NSA": empty, "ANC": ["x"]}
        /// gives true, and an empty dictionary gives false.
        /// </summary>
        private bool ErrorsPresent()
        {
            bool isError = false;
            foreach (List<string> errors in _PropertyErrors.Values)
            {
                // Null lists are skipped rather than throwing.
                if (errors != null && errors.Count > 0)
                {
                    isError = true;
                    break;
                }
            }

            return isError;
        }
        #endregion
    }
}
