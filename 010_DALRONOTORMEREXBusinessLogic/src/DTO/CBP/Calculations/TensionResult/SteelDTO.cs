/*
 * Holds the steel check in tension: nominal strength, reduction and gamma factors, demand,
 * capacity, ratios and validation state. Capacity keeps two decimals under imperial and none
 * otherwise. Demand keeps two decimals under either unit, with the unit read from Globals.Default
 * when each value is set.
 */
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.Calculations.TensionResult
{
    public class SteelDTO
    {
        public double DCR { get; set; }

        public double StrengthNominal { get; set; }

        public double PhiSteel { get; set; }

        private double capacity;
        /// <summary>
        /// An imperial 10.456 becomes 10.46, and a metric 10.5 becomes 10 because halves round to
        /// even.
        /// </summary>
        public double Capacity
        {
            get { return capacity; }
            set
            {
                if (value != capacity)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)Enums.eUnits.imperial)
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

        private double demand;
        /// <summary>
        /// Both branches round to two decimals, so a metric demand keeps its decimals here; 12.346
        /// becomes 12.35.
        /// </summary>
        public double Demand
        {
            get { return demand; }
            set
            {
                if (value != demand)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)Enums.eUnits.imperial)
                    {
                        demand = Math.Round(value, 2);
                    }
                    else
                    {
                        demand = Math.Round(value, 2);
                    }
                }
            }
        }

        public double RCSA { get; set; }

        public bool IsValid { get; set; }

        public bool IsReported { get; set; }

        /// <summary>
        /// Created empty at construction, so messages can be added without a null check.
        /// </summary>
        public List<string> Validations { get; set; } = new List<string>();

        public double AlphaEQN { get; set; }

        public double DispRatioN { get; set; }

        public double GammaN { get; set; }

        public double GammaNInv { get; set; }

        public double NRKF { get; set; }

        /// <summary>
        /// This list has no initializer, so it is null until a caller assigns one.
        /// </summary>
        public List<double> DCRList { get; set; }
    }
}
