/*
 * Computes the nominal concrete breakout strength in tension that feeds a pryout check; unlike
 * TensionBreakout it produces no demand, resistance factor or DCR. The constructor stores the
 * design and force, creates the BreakoutPryout result, and runs Calculate with the torsional flag.
 * The embedment, area and eccentricity helpers receive true as their flag. A torsional run skips
 * the projected-area and eccentricity terms. Every computed value is copied into result; errors
 * are logged and rethrown.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using System;
using System.ComponentModel;
using System.Windows;
using DALRONO.TORMEREX.Shared;
using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations;
using TensionResult = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.TensionResult;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_ACI_CSA 
{
    /// <summary>
    /// TensionBreakoutToCalculatePryout class containing calculations for Tension(Breakout) to calulate Pryout
    /// </summary>
    [Serializable]
    public class TensionBreakoutToCalculatePryout : INotifyPropertyChanged
    {
        /// <summary>
        /// private fields
        /// </summary>
        private readonly Design design;
        /// <summary>
        /// Provides the axial values passed to the embedment, area and eccentricity helpers.
        /// </summary>
        private readonly Force force;

        /// <summary>
        /// public members
        /// </summary>
        public TensionResult.BreakoutPryout result;


        /// <summary>
        /// properties
        /// </summary>
        public double LambdaA { get; set; }

        public double EffectiveEmbedmentPrime { get; set; }

        public double AreaAct { get; set; }

        public double AreaRef { get; set; }

        public double StrengthBasic { get; set; }

        public double PsiECN { get; set; }

        public double PsiEDN { get; set; }

        public double PsiCN { get; set; }

        public double PsiCPN { get; set; }

        public double StrengthNominal { get; set; }


        /// <summary>
        /// Created by the field initializer before the constructor body runs, so the catch block
        /// can use it during construction.
        /// </summary>
        private IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="design"></param>
        /// <param name="force"></param>
        /// <param name="torsional"></param>
        public TensionBreakoutToCalculatePryout(Design design, Force force, bool torsional)
        {
            this.design = design;
            this.force = force;
            result = new TensionResult.BreakoutPryout();
            // Calculate is public and can be called again; each call overwrites the properties and
            // the fields of the same result object.
            Calculate(torsional);
        }

        #region Methods
        public void Calculate(bool torsional = false)
        {
            try
            {
                // The eccentricity factor actually used in StrengthNominal; it starts at 1 so that
                // a torsional run leaves it neutral.
                double psiECB = 1.0;
                // (5.2.3.2a)
                LambdaA = GeneralRequirements.ComputeLambdaA(design, false);

                EffectiveEmbedmentPrime = GeneralRequirements.ComputeEffectiveEmbedmentPrime(design.Anchor.Attributes.EmbedmentEffective, design, force, true);

                AreaRef = GeneralRequirements.ComputeAreaRef(EffectiveEmbedmentPrime);

                // Non-torsional runs use the projected slab area and the eccentricity factor
                // computed from the force.
                if (!torsional)
                {
                    AreaAct = GeneralRequirements.ComputeAreaActSlab(design, force, 1.5 * EffectiveEmbedmentPrime, true);

                    psiECB = GeneralRequirements.ComputePsiECN(design, force, EffectiveEmbedmentPrime, true, false);
                }
                else
                {
                    // With AreaAct equal to AreaRef, the ratio min(AreaRef, n * AreaRef) / AreaRef
                    // is 1 for any anchor count n of at least 1, and 0 when there are no
                    // coordinates.
                    AreaAct = AreaRef;
                    psiECB = 1.0;
                }

                StrengthBasic = GeneralRequirements.ComputeStrengthBasic(design.Anchor.SelectKc(design.Member.StateId), LambdaA, EffectiveEmbedmentPrime,
                   design.Member.Strength, design.Anchor.Classification.AnchorGroupId, Globals.Default.ToCurrentDesignUnit);
               
                // Computed even for torsional runs, so the reported PsiECN can differ from psiECB,
                // which stays 1 there.
                PsiECN = GeneralRequirements.ComputePsiECN(design, force, EffectiveEmbedmentPrime, true, false);

                // A NaN from the eccentricity helper is replaced by 1 so the reported factor stays
                // usable. psiECB, which holds the same value, is replaced in the same way.
                if (double.IsNaN(PsiECN))
                {
                    PsiECN = 1;
                    psiECB = 1.0;
                }

                PsiEDN = GeneralRequirements.ComputePsiEd(design, 1.5 * EffectiveEmbedmentPrime);

                PsiCN = GeneralRequirements.ComputePsiCN(design);

                PsiCPN = GeneralRequirements.ComputePsiCPN(design, EffectiveEmbedmentPrime);

                // Uses psiECB, not PsiECN, e.g. a torsional run with PsiECN 0.8 still multiplies
                // by 1.
                StrengthNominal = (Math.Min(AreaAct, (design.Anchor.Coordinates.Count) * AreaRef) / AreaRef) * psiECB * PsiEDN * PsiCN * PsiCPN * StrengthBasic;    // (5.2.3a)


                result.LambdaA = LambdaA;
                result.EffectiveEmbedmentPrime = EffectiveEmbedmentPrime;
                result.AreaRef = AreaRef;
                result.AreaAct = AreaAct;
                result.StrengthBasic = StrengthBasic; 
                result.PsiECN = PsiECN;
                result.PsiEDN = PsiEDN;
                result.PsiCN = PsiCN;
                result.PsiCPN = PsiCPN;
                // Only nominal strength and its factors are stored; capacity and demand are left
                // to the caller's pryout calculation.
                result.StrengthNominal = StrengthNominal; 
            }
            catch (Exception ex)
            {
                #region Logging
                // The error is logged, then rethrown with its original stack trace, so a failure
                // in the constructor's call still aborts construction.
                applicationLogger.ErrorAsync("Error Occoured in DCR_Tension_Breakout_ToCalculate_Pryout(): " + ex.Message, ex);
                #endregion

                throw;
            }
        }
        #endregion

        #region event handler
        /// <summary>
        /// event handler
        /// </summary>
        /// <param name="propertyName"></param>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The event's backing field is NonSerialized, so handlers are not serialized with the
        /// object; unlike in TensionBreakout, this raiser is public.
        /// </summary>
        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
