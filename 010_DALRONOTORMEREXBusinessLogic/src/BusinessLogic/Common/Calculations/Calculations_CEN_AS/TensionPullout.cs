/*
 * Runs a tension check for an anchor design during construction, against a demand the caller
 * supplies instead of one read from the force. The constructor stores the inputs and SteelDemand,
 * then calls Calculate. Calculate derives a basic strength from anchor test data for AnchorGroupId
 * 1 and passes it through the seismic helper. It divides the result by GammaC times a pullout
 * installation gamma and compares SteelDemand with that capacity. Intermediate values go onto
 * result, and Validate, run from finally, marks it valid or overutilized.
 */
using AutoMapper;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using System;
using System.ComponentModel;
using BO = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.TensionResult;
using Anchor = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Anchor;
using Design = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects.Design;
using Force = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects.Force;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_CEN_AS
{
    [Serializable]
    public class TensionPullout : INotifyPropertyChanged
    {
        private readonly Design design;
        private readonly Force force;
        /// <summary>
        /// Demand for this check, taken from the constructor argument.
        /// </summary>
        private double SteelDemand { get; set; }
        public BO.Pullout result;

        readonly IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
        public TensionPullout(Design design, Force force, double SteelDemand)
        {
            this.design = design;
            this.force = force;
            result = new BO.Pullout();
            // Must be set before Calculate, which divides it by the capacity.
            this.SteelDemand = SteelDemand;
            Calculate();
        }

        public void Calculate()
        {
            try
            {
                double AlphaEQN = 0;

                double StrengthBasic = 0; double StrengthNominal = 0;
                double NRKPullout;

                double StrengthTested;
                double GammaInst;

                double GammaC_N = 0;
                double GammaInst_N = 0;
                double LambdaCalc = 0;
                double DCR;
                double nExp = 0;

                // One anchor gives 1.0; any other count, including zero, gives 0.85.
                if (design.Anchor.Coordinates.Count == 1)
                    AlphaEQN = 1.0; // Default, however for single anchors this value shall be based on test data, Section 13.4.3 of CEN EN 1992-4:2018
                else
                    AlphaEQN = 0.85;


                // Only group 1 computes StrengthBasic, from the selected N0RK, StrengthTested and
                // nExp; any other group leaves StrengthBasic and nExp at 0.
                if (design.Anchor.Classification.AnchorGroupId == 1)
                {
                    StrengthTested = design.Anchor.Attributes.StrengthTested;
                    nExp = design.Anchor.Attributes.NormalizationExponetUC;
                    NRKPullout = GeneralRequirements.CENSelectN0RKPullout(design, design.Member.StateId.ToString(), design.Actions.SeismicCategoryId);

                    StrengthBasic = GeneralRequirements.CENComputeNRKPullout(design, NRKPullout, StrengthTested, nExp);
                }

                StrengthNominal = GeneralRequirements.CENComputeSeismic(design, StrengthBasic, AlphaEQN, design.Anchor.Attributes.DispRatioN);

                double GammaC = GeneralRequirements.CENSelectGammaC("Permanent");
                double GammaInst_Pullout = GeneralRequirements.CENSelectGammaInstPullout(design, design.Member.StateId.ToString());

                // A zero nominal strength returns before anything is written to result, which
                // keeps Capacity from dividing by zero; finally still runs Validate on the
                // result's initial values.
                if (StrengthNominal == 0)
                    return;

                GammaInst_N = GammaC;
                GammaInst = GammaInst_Pullout;

                // GammaInst_N holds GammaC here, so LambdaCalc is GammaC times the pullout
                // installation gamma; 1.5 times 1.2 gives 1.8, and StrengthNominal 36 then gives
                // Capacity 20.
                LambdaCalc = GammaInst_N * GammaInst;

                GammaC_N = GammaInst_N;

                double Capacity = StrengthNominal / LambdaCalc;

                // SteelDemand 15 against capacity 20 gives 0.75, rounded to six decimals with
                // midpoints away from zero.
                DCR = Math.Round(SteelDemand / Capacity, 6, MidpointRounding.AwayFromZero);

                result.AlphaEQN = AlphaEQN;
                result.DispRatio = design.Anchor.Attributes.DispRatioN;
                result.nExp = nExp;
                result.StrengthNominal = StrengthNominal;
                result.StrengthBasic = StrengthBasic;
                result.Gamma = LambdaCalc;
                result.GammaInv = 1 / LambdaCalc;
                result.GammaInstPulloutInv = 1 / GammaInst_Pullout;
                result.GammaCPulloutInv = 1 / GammaC_N;
                result.Demand = SteelDemand;
                result.Capacity = Capacity;
                result.DCR = DCR;

            }
            catch (Exception ex)
            {
                // Logged without awaiting and rethrown after finally has run Validate.
                applicationLogger.ErrorAsync("Error Occoured in Calculate() in TensionPullout: ", ex);
                throw;
            }
            finally
            {
                Validate();
            }
        }

        private void Validate()
        {
            // A DCR of exactly 1 still passes.
            if (result.DCR <= 1)
            {
                result.IsValid = true;
            }
            else
            {
                result.IsValid = false;
                result.Validations.Add("Warning: Tension Pullout Capacity is Overutilized.");
            }
        }

        #region INotifyPropertyChanged Members
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
