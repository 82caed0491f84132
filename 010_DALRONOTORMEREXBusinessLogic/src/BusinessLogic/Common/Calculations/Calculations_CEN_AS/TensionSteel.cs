/*
 * Checks steel tension capacity per anchor and stores the governing values in a Steel result. Up
 * to two capacity paths are evaluated. One uses the stored steel strength and GammaMsN (group 1).
 * The other computes them from effective steel area, ultimate strength and yield strength (group
 * 2, and group 1 with ConnectionStyleId 2). Each path divides every anchor's Nz by its design
 * capacity, keeping the largest ratio and that anchor's force. When both paths run, the one with
 * the larger maximum ratio governs. The constructor runs Calculate at once, and Validate runs in
 * finally, so IsValid and any warning are set even when Calculate throws.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.TensionResult;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Core;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_CEN_AS
{
    [Serializable]
    public class TensionSteel : INotifyPropertyChanged
    {
        private readonly Design design;
        private readonly Force force;

        /// <summary>
        /// Created once by the constructor; Calculate writes its results into this same object.
        /// </summary>
        public Steel result;
        private IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        public TensionSteel(Design design, Force force)
        {
            this.design = design;
            this.force = force;
            result = new Steel();
            Calculate();
        }

        public void Calculate()
        {
            try
            {
                double alphaEQN, gammaN, steelNRk, nrkF, demand, capacity, dcr;
                double value6_1, value19_1, value19_2, value19_3, value16, value23_1;
                double value20_2, value20_3, value20_5, value20_6, value22, value23, value19_4, value26_1;
                // All outputs start at zero; if neither path is active, as for a group other than
                // 1 or 2, they stay zero.
                alphaEQN = gammaN = steelNRk = nrkF = demand = capacity = dcr = 0;
                value6_1 = value19_1 = value19_2 = value19_3 = value16 = value23_1 = 0;
                value20_2 = value20_3 = value20_5 = value20_6 = value22 = value23 = value19_4 = value26_1 = 0;
                List<double> dcrList = new List<double>();
                List<double> value27_2 = new List<double>();
                List<double> value26 = new List<double>();
                var CenGroupInput = false;
                var CenSteelInput = false;

                // The seismic reduction factor is fixed at 1 for steel in both paths.
                alphaEQN = 1;

                // The ratio lists are sized to Coordinates.Count, and force.Nz is indexed with the
                // same i. Nz must therefore hold at least that many entries, or the indexing
                // throws and the exception is logged and rethrown.
                for (var i = 0; i < design.Anchor.Coordinates.Count; ++i)
                {
                    value27_2.Add(0);
                }

                if (design.Anchor.Classification.AnchorGroupId == 1) // Mechanical
                {
                    CenGroupInput = true;
                    value6_1 = design.Anchor.Attributes.StrengthSteelN;
                    value19_1 = design.Anchor.Attributes.GammaMsN;
                }
                else if (design.Anchor.Classification.AnchorGroupId == 2) //E1
                {
                    CenGroupInput = false;
                    value6_1 = 0;
                    value19_1 = 0;
                }

                if (CenGroupInput)
                {
                    value19_2 = GeneralRequirements.CENComputeSeismic(design, value6_1, alphaEQN, design.Anchor.Attributes.DispRatioN);

                    // Design capacity per anchor is the seismic-adjusted characteristic strength
                    // divided by GammaMsN.
                    value19_3 = value19_2 / value19_1;

                    for (var i = 0; i < design.Anchor.Coordinates.Count; ++i)
                    {
                        // For example, Nz 10 over a capacity of 25 gives 0.4. The running maximum
                        // starts at 0 and rises only on a strictly larger ratio, so ties keep the
                        // earlier anchor. If every ratio is zero or negative, both the maximum and
                        // its force stay 0.
                        value27_2[i] = Math.Round(force.Nz[i] / value19_3, 6, MidpointRounding.AwayFromZero);

                        if (value27_2[i] > value16)
                        {
                            value16 = value27_2[i];
                            value23_1 = force.Nz[i];
                        }
                    }
                }

                for (var i = 0; i < design.Anchor.Coordinates.Count; ++i)
                {
                    value26.Add(0);
                }

                if (design.Anchor.Classification.AnchorGroupId == 1) // Mechanical
                {
                    if (design.Anchor.Classification.ConnectionStyleId == 2) // "Embedment w/ G5-C+ Sleeve"
                    {
                        double value20_4;
                        CenSteelInput = true;
                        value20_4 = design.Anchor.Attributes.EffectiveSteelArea;
                        // Both strengths are divided by 1000 before they reach the NRk and
                        // GammaMsN helpers.
                        value20_5 = design.Anchor.Attributes.MaterialUltimate / 1000;
                        value20_6 = design.Anchor.Attributes.MaterialYield / 1000;
                        value20_2 = GeneralRequirements.CENComputeNRKSteel(value20_4, value20_5);
                        value20_3 = GeneralRequirements.CENComputeGammaMsN(value20_5, value20_6);
                    }
                }
                else if (design.Anchor.Classification.AnchorGroupId == 2) //E1
                {
                    CenSteelInput = true;
                    double value20_4;
                    value20_4 = design.Anchor.Attributes.EffectiveSteelArea;
                    value20_5 = design.Anchor.Attributes.MaterialUltimate / 1000;
                    value20_6 = design.Anchor.Attributes.MaterialYield / 1000;
                    value20_2 = GeneralRequirements.CENComputeNRKSteel(value20_4, value20_5);
                    value20_3 = GeneralRequirements.CENComputeGammaMsN(value20_5, value20_6);
                }

                if (CenSteelInput)
                {
                    value23 = GeneralRequirements.CENComputeSeismic(design, value20_2, alphaEQN, design.Anchor.Attributes.DispRatioN);

                    // Same division as the first path, but using the computed NRk and partial
                    // factor.
                    value19_4 = value23 / value20_3;

                    for (var i = 0; i < design.Anchor.Coordinates.Count; ++i)
                    {
                        value26[i] = Math.Round(force.Nz[i] / value19_4, 6, MidpointRounding.AwayFromZero);

                        if (value26[i] > value22)
                        {
                            value22 = value26[i];
                            value26_1 = force.Nz[i];
                        }
                    }
                }

                // When both paths ran, the larger maximum ratio governs and a tie goes to the
                // material path. For example, 0.8 against 0.6 selects the material values.
                if (CenGroupInput && CenSteelInput)
                {
                    if (value22 >= value16)
                    {
                        gammaN = value20_3;
                        steelNRk = value20_2;
                        nrkF = value23;
                        demand = value26_1;
                        capacity = value19_4;
                        dcr = value22;
                        // dcrList now refers to the chosen list itself, not a copy of it.
                        dcrList = value26;
                    }
                    else if (value22 < value16)
                    {
                        gammaN = value19_1;
                        steelNRk = value6_1;
                        nrkF = value19_2;
                        demand = value23_1;
                        capacity = value19_3;
                        dcr = value16;
                        dcrList = value27_2;
                    }
                }
                else if (CenGroupInput)
                {
                    gammaN = value19_1;
                    steelNRk = value6_1;
                    nrkF = value19_2;
                    demand = value23_1;
                    capacity = value19_3;
                    dcr = value16;
                    dcrList = value27_2;
                }
                else if (CenSteelInput)
                {
                    gammaN = value20_3;
                    steelNRk = value20_2;
                    nrkF = value23;
                    demand = value26_1;
                    capacity = value19_4;
                    dcr = value22;
                    dcrList = value26;
                }

                result.AlphaEQN = alphaEQN;
                result.DispRatioN = design.Anchor.Attributes.DispRatioN;
                result.GammaN = gammaN;
                result.GammaNInv = 1 / gammaN;

                result.StrengthNominal = steelNRk;
                result.NRKF = nrkF;
                result.Demand = demand;
                result.Capacity = capacity;
                result.DCR = dcr;
                result.DCRList = dcrList;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error Occoured in Calculate() in TensionSteel: ", ex);
                throw;
            }
            finally
            {
                // Runs after success and after an exception alike; on failure it judges whatever
                // DCR the result already holds.
                Validate();
            }
        }

        /// <summary>
        /// A DCR of exactly 1 still passes; anything above marks the result invalid and appends a
        /// warning. Validations is only appended to, so repeated Calculate calls can add the
        /// warning more than once.
        /// </summary>
        private void Validate()
        {
            if (result.DCR <= 1)
            {
                result.IsValid = true;
            }
            else
            {
                result.IsValid = false;
                result.Validations.Add("Warning: Tension Steel Capacity is Overutilized.");
            }
        }

        #region Notify
        /// <summary>
        /// Keeps the event's subscribers out of the serialized data of this Serializable class.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion Notify
    }
}
