/*
 * Runs a seismic ductility check on tension results that were already computed for steel,
 * breakout, pullout, blowout and bond. It acts only for a fixed set of seismic condition IDs, and
 * only when the design's actions are seismic. It raises the steel nominal strength by a factor,
 * forms the steel DCR against it, and compares that with the largest DCR of the concrete and bond
 * modes. When that largest DCR is not below the steel DCR, it adds a method-specific localized
 * error and its key to the design. The constructor runs the check at once, so the Tension result
 * passed in must already be filled.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;

using Result = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.TensionResult;
using Method = DALRONO.TORMEREX.BusinessLogic.Codes.Method;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_ACI_CSA
{
    [Serializable]
   public class TensionSeismic :INotifyPropertyChanged
    {
        readonly Design design;
        readonly Force force;
        readonly Result.Tension tension;
        public Result.Seismic result;

        public double Capacity { get; set; }

        public double DCR { get; set; }

        public double DCRMax { get; set; }

        #region Constructor
        /// <summary>
        /// The Tension argument is read only, never changed; the output goes to result and to the
        /// design's error lists.
        /// </summary>
        public TensionSeismic(Design design, Force force, Result.Tension tension)
        {
            this.design = design;
            this.force = force;
            this.tension = tension;
            this.result = new Result.Seismic();
            Calculate();

        }

        #endregion

        public void Calculate()
        {
           
            // Condition IDs outside this list, or designs that are not seismic, leave result as a
            // freshly constructed Seismic object.
            if(design.Actions.SeismicConditionNId == 2 || design.Actions.SeismicConditionNId == 23 || design.Actions.SeismicConditionNId == 7 || design.Actions.SeismicConditionNId == 12 || design.Actions.SeismicConditionNId == 28)
            {
                if (design.Actions.IsSeismic)
                {
                    // The factor is 1.2 by default and 1.1 for CSA designs.
                    double alpha_reduction = 1.2;
                    var isCsa = design.Details.IsCSA();
                    if (isCsa)
                    {
                        alpha_reduction = 1.1;
                    }
                    // This is the seismic design capacity for the steel capacity
                    var seismicDesignCapacity = alpha_reduction * tension.Steel.StrengthNominal;
                    // For example, a steel nominal of 20 and a demand of 12 give an ACI seismic
                    // capacity of 1.2*20 = 24 and a DCR of 12/24 = 0.5.
                    var seismicDesignDcr = tension.Steel.Demand / seismicDesignCapacity;

                    // Dcr values to see which mode of failure governs.
                    var allDcrs = new List<double>();
                    // A mode whose nominal strength is zero or less is left out, so it never adds
                    // a DCR or divides by zero.
                    if (tension.Breakout.StrengthNominal > 0)
                    {
                       if(isCsa)
                        {
                            // For CSA, breakout and bond strengths are divided by their phi before
                            // the DCR is taken. Pullout and blowout use their stored nominal
                            // values for both methods.
                            allDcrs.Add(tension.Breakout.Demand / (tension.Breakout.StrengthNominal / tension.Breakout.PhiConcrete));
                        }
                        else
                        {
                            allDcrs.Add(tension.Breakout.Demand / tension.Breakout.StrengthNominal);
                        }
                        
                    }

                    if (tension.Pullout.StrengthNominal > 0)
                    {
                        allDcrs.Add(tension.Pullout.Demand / tension.Pullout.StrengthNominal);
                    }

                    if(tension.Blowout.NominalCapacity > 0)
                    {
                        allDcrs.Add(tension.Blowout.Demand / tension.Blowout.NominalCapacity);
                    }

                    if (tension.Bond.StrengthNominal > 0)
                    {
                        if(isCsa)
                        {
                            allDcrs.Add(tension.Bond.Demand / (tension.Bond.StrengthNominal / tension.Bond.PhiBond));
                        }
                        else
                        {
                            allDcrs.Add(tension.Bond.Demand / tension.Bond.StrengthNominal);
                        }
                       
                    }
                    // With no modes collected, maxDcr is 0. The error is then added only if the
                    // steel DCR is also zero or less.
                    var maxDcr = allDcrs.Any() ? allDcrs.Max() : 0;

                    // if a concrete failure mode dcr is not below the steel mode dcr, steel failure does not govern.
                    if (maxDcr >= seismicDesignDcr)
                    {
                        // A tie counts as steel not governing. For example, a steel DCR of 0.5 and
                        // a breakout DCR of 0.6 add the error. Methods with no case here add
                        // nothing.
                        switch (design.Details.MethodId)
                        {
                            case ((int)Method.ACI_318_11):
                                //Validation
                                design.Errors.Add(LocalizedText.SteelFailureDoesNotGovernErrorMessageforACI11);
                                // Each message and its key are appended together, so Errors and
                                // Errorskeys stay in step.
                                design.Errorskeys.Add("SteelFailureDoesNotGovernErrorMessageforACI11");
                                break;
                            case ((int)Method.ACI_318_14):
                                //Validation
                                design.Errors.Add(LocalizedText.SteelFailureDoesNotGovernErrorMessageforACI14);
                                design.Errorskeys.Add("SteelFailureDoesNotGovernErrorMessageforACI14");
                                break;
                            case ((int)Method.ACI_318_19):
                                //Validation
                                design.Errors.Add(LocalizedText.SteelFailureDoesNotGovernErrorMessageforACI19);
                                design.Errorskeys.Add("SteelFailureDoesNotGovernErrorMessageforACI19");
                                break;
                            // Both CSA methods share one message and key.
                            case ((int)Method.CSA_A23_3_14):
                            case ((int)Method.CSA_A23_3_24):
                                //Validation
                                design.Errors.Add(LocalizedText.SteelFailureDoesNotGovernErrorMessageforCSA);
                                design.Errorskeys.Add("SteelFailureDoesNotGovernErrorMessageforCSA");
                                break;
                        }
                    }

                    // These values are stored whether or not an error was added.
                    result.Capacity = seismicDesignCapacity;
                    result.DCR = seismicDesignDcr;
                    result.DCRMax = maxDcr;
                }
            }
          
            
            

        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        
        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

    }
}
