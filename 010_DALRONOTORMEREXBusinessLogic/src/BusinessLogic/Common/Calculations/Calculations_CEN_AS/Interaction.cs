/*
 * Combines tension and shear demand-to-capacity ratios from a finished CalculationResult into
 * interaction values for a Design. The constructor stores the design, creates the result object
 * and runs Calculate at once, so result is filled as soon as the object exists. Calculate picks
 * exponents from the seismic category and member settings. It writes the concrete interaction into
 * result, and when the steel lever ratio is not positive it also writes the worst per-anchor steel
 * interaction.
 */
using System;
using System.ComponentModel;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations;
using InteractionResult = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.InterctionResult.Interaction;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Core;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_CEN_AS
{
    [Serializable]
    public class Interaction : INotifyPropertyChanged
    {
        private readonly Design design;
        public readonly InteractionResult result;
 
        private IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
        public int Interact { get; private set; }
        public Interaction(Design design, CalculationResult calculationResult)
        {
            this.design = design;
            result = new InteractionResult();
            // Calculate reads this.design, so the design must be stored before this call.
            Calculate(calculationResult);
        }
        public void Calculate(CalculationResult calculationResult)
        {
            try
            {

                double interactionvalue = 0;
                double maxinteractionvalue = 0;
                double negdcrnsvalue = 0;
                double posdcrvsvalue = 0;
                double dcrn = 0;
                double dcrv = 0;
                double kt = 0;
                double kv = 0;
                // Categories 9 and 10 use kt = 1, and kv is 0 or 1 depending on
                // IsReinforcedSupplemental; every other category uses kt = 2 and kv = 1.5.
                if (this.design.Actions.SeismicCategoryId == 9 || this.design.Actions.SeismicCategoryId == 10)
                {
                    kt = 1;
                    if (this.design.Member.IsReinforcedSupplemental == true)
                    {
                        kv = 0;
                    }
                    else
                    {
                        kv = 1;
                    }
                }
                else
                {
                    kt = 2;
                    kv = 1.5;
                }

                // The governing ratios are the largest tension mode and the largest shear mode;
                // for example, breakout 0.4, pullout 0.6, bond 0.3 and split 0.2 give dcrn = 0.6.
                dcrn = Math.Max(calculationResult.Tension.Breakout.DCR, Math.Max(calculationResult.Tension.Pullout.DCR, Math.Max(calculationResult.Tension.Bond.DCR, calculationResult.Tension.Split.DCR)));
                dcrv = Math.Max(calculationResult.Shear.Breakout.DCR, calculationResult.Shear.Pryout.DCR);

                // With dcrn = 0.6, dcrv = 0.8 and kv = 1.5, this is about 0.465 + 0.716 = 1.18.
                double final = (Math.Pow(dcrn, kv) + Math.Pow(dcrv, kv));
                this.result.Exponent = kv;
                this.result.DCRNMaxInteraction = dcrn;
                this.result.DCRVMaxInteraction = dcrv;
                // When either governing ratio is zero, the interaction is reported as 0 rather
                // than as the sum.
                if ((this.result.DCRNMaxInteraction == 0 || this.result.DCRVMaxInteraction == 0))
                {
                    this.result.Interact = 0;
                }
                else
                {
                    this.result.Interact = final;

                }

                // Per-anchor steel interaction is computed only when the steel lever ratio is zero
                // or negative; otherwise DCRNS, DCRVS and DCRIS are not written here.
                if (calculationResult.Shear.SteelLever.DCR <= 0)
                {
                    for (int i = 0; i < design.Anchor.Coordinates.Count; i++)
                    {

                        // Both DCR lists are indexed by anchor position, so each needs at least
                        // one entry per coordinate.
                        if (calculationResult.Tension.Steel.DCRList != null && calculationResult.Shear.Steel.DCRList != null)
                        {

                            interactionvalue = Math.Pow(calculationResult.Tension.Steel.DCRList[i], kt) + Math.Pow(calculationResult.Shear.Steel.DCRList[i], kt);
                            // The strict comparison, starting from 0, keeps the first anchor with
                            // the highest value; with kt = 2, ratios 0.6 and 0.5 give 0.61. If
                            // every value is 0, the three results stay 0.
                            if (interactionvalue > maxinteractionvalue)
                            {
                                maxinteractionvalue = interactionvalue;
                                negdcrnsvalue = calculationResult.Tension.Steel.DCRList[i];
                                posdcrvsvalue = calculationResult.Shear.Steel.DCRList[i];
                            }
                        }

                    }
                    result.DCRNS = negdcrnsvalue;
                    result.DCRVS = posdcrvsvalue;
                    result.DCRIS = maxinteractionvalue;
                }
            }
            catch (Exception e)
            {
                // The error is logged and then rethrown with its original stack, so the caller
                // still sees the failure.
                applicationLogger.ErrorAsync("Exception in function Calculate in Interaction class: ", e);
                throw;
            }
        }
        /// <summary>
        /// The event field is excluded from serialization, so subscribers are not serialized along
        /// with the object.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
