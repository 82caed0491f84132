/*
 * Stores the inputs, factors and results of one shear breakout check, mostly as plain properties.
 * Demand and Capacity round when assigned: to two decimals when
 * Globals.Default.ToCurrentDesignUnit is 2, and to whole numbers otherwise. VRK, VRD and VED
 * always keep two decimals, and CaoneMinPrime is always a whole number. Rounding uses the global
 * as read at set time, so the unit global must be set before results are assigned, and changing it
 * later does not re-round stored values.
 */
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.Calculations.ShearResult
{
    public class BreakoutDTO
    {
        /// <summary>
        /// Backing fields for the rounding setters; each starts at 0.
        /// </summary>
        private double demand;
        private double capacity;
        private double _caoneMinPrime;
        private double vRK;
        private double vRD;
        private double vED;
        public double AreaRef { get; set; }
        public double AreaAct { get; set; }
        public double StrengthBasic { get; set; }
        public ShearConcreteBreakoutStrengthEquation StrengthBasicEquation { get; set; }
        public double PsiECV { get; set; }
        public double PsiEDV { get; set; }
        public double PsiCV { get; set; }
        public double PsiHV { get; set; }
        public double LambdaA { get; set; }
        public double StrengthNominal { get; set; }
        public double CapacityFactor { get; set; }
        public double PhiBreakout { get; set; }
        public double Caone { get; set; }
        public double CaonePrimeMax { get; set; }
        public double CaonePrime { get; set; }

        /// <summary>
        /// Starts empty, so checks can append messages without a null check.
        /// </summary>
        public List<string> Validations { get; set; } = new List<string>();

        public double Demand
        {
            get => demand;
            set
            {
                // A value equal to the stored one leaves it untouched, and because 0 is the
                // initial value, setting 0 on a fresh object does nothing.
                if (value != demand)
                {
                    // Example: 1234.567 is stored as 1234.57 under unit code 2 and as 1235
                    // otherwise. Math.Round rounds midpoints to even, so 2.5 becomes 2.
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        demand = Math.Round(value, 2);
                    }
                    else
                    {
                        demand = Math.Round(value, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same guard and rounding as Demand. DCR is a plain property and is not derived
        /// from these two here, so it must be set separately.
        /// </summary>
        public double Capacity
        {
            get => capacity;
            set
            {
                if (value != capacity)
                {
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        capacity = Math.Round(value, 2);
                    }
                    else
                    {
                        capacity = Math.Round(value, 0);
                    }
                }
            }
        }
        public double DCR { get; set; }
        public double RCSA { get; set; }
        public string ShearCase { get; set; }
        public string CriticalEdgeName { get; set; }
        public string ControllingCase { get; set; }
        public int CriticalEdge { get; set; }
        public double ALengthB { get; set; }
        public bool IsEdgeActive { get; set; }

        public bool IsValid { get; set; }

        /// <summary>
        /// Set to true by ShearDTO.UtilizationForReport when breakout governs; that method never
        /// sets it back to false.
        /// </summary>
        public bool IsReported { get; set; }
        public double DiameterVBreakout { get; set; }
        public double DCRVBreakout1 { get; set; }
        public double Avco { get; set; }
        public double Avc { get; set; }
        /// <summary>
        /// Every assignment is rounded to a whole number, with no equality guard, e.g. 152.6
        /// becomes 153.
        /// </summary>
        public double CaoneMinPrime
        {
            get => _caoneMinPrime;
            set => _caoneMinPrime = Math.Round(value, 0);
        }
        public double CaoneMin { get; set; }
        public double Gamma { get; set; }
        public double GammaInv { get; set; }
        public double GammaInstInv { get; set; }
        public double GammaCInv { get; set; }
        public double AlphaEQ { get; set; }
        public double AlphaGap { get; set; }
        public double DispDLSV { get; set; }
        public double DispDLSVAnc { get; set; }
        public double PSISV { get; set; }
        public double PSIECV { get; set; }
        public double PSIHV { get; set; }
        public double PSIAlphaV { get; set; }
        public double PSIREBreakout { get; set; }
        public double K9 { get; set; }
        /// <summary>
        /// Both unit branches round to two decimals, so the stored value does not depend on the
        /// unit code; VRD and VED behave the same way.
        /// </summary>
        public double VRK
        {
            get => vRK;
            set
            {
                if (value != vRK)
                {
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        vRK = Math.Round(value, 2);
                    }
                    else
                    {
                        vRK = Math.Round(value, 2);
                    }
                }
            }
        }
        public double VRKF { get; set; }
        public double VRK0 { get; set; }
        public double VRD
        {
            get => vRD;
            set
            {
                if (value != vRD)
                {
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        vRD = Math.Round(value, 2);
                    }
                    else
                    {
                        vRD = Math.Round(value, 2);
                    }
                }
            }
        }
        public double VED
        {
            get => vED;
            set
            {
                if (value != vED)
                {
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        vED = Math.Round(value, 2);
                    }
                    else
                    {
                        vED = Math.Round(value, 2);
                    }
                }
            }
        }
        public double AlphaV { get; set; }
        public double BetaV { get; set; }
    }
}
