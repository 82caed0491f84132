using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.Calculations.TensionResult
{
    /// <summary>
    /// DTO Class for Steel
    /// </summary>
    public class SteelDTO
    {
        /// <summary>
        /// DCR Calculated value for Steel in Tension
        /// </summary>
        public double DCR { get; set; }

        /// <summary>
        /// StrengthNominal for N
        /// </summary>
        public double StrengthNominal { get; set; }

        /// <summary>
        /// PhiSteel for N
        /// </summary>
        public double PhiSteel { get; set; }

        private double capacity;
        /// <summary>
        /// Capacity for steel
        /// </summary>
        public double Capacity
        {
            get { return capacity; }
            set
            {
                // Two decimals in English units, whole numbers in metric. For example, 5321.5
                // becomes 5322 (midpoint to even).
                if (value != capacity)
                {
                    // Current design unit is English.
                    if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnits.EnglishInch)
                    {
                        capacity = Math.Round(value, 2);
                    }
                    // Current design unit is Metric.
                    else
                    {
                        capacity = Math.Round(value, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Demand or user input value for N or V
        /// </summary>
        private double demand;
        /// <summary>
        /// Demand or user input value for N or V
        /// </summary>
        public double Demand
        {
            get { return demand; }
            set
            {
                // Unlike Capacity, Demand keeps two decimals in both units. In metric the DCR
                // therefore pairs a two-decimal demand with a whole-number capacity.
                if (value != demand)
                {
                    // Current design unit is English.
                    if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnits.EnglishInch)
                    {
                        demand = Math.Round(value, 2);
                    }
                    // Current design unit is Metric.
                    else
                    {
                        demand = Math.Round(value, 2);
                    }
                }
            }
        }

        /// <summary>
        /// Shear DCR from Tension utilization
        /// </summary>
        public double RCSA { get; set; }

        /// <summary>
        /// Is Valid for analysis or throw warnings
        /// </summary>
        public bool IsValid { get; set; }

        /// <summary>
        /// Is reportable if strengthNominal is not equal to be zero
        /// </summary>
        public bool IsReported { get; set; }

        /// <summary>
        /// Seismic multiplier on nominal tensile anchor capacity
        /// </summary>
        public double AlphaEQN { get; set; }

        /// <summary>
        /// DispRatioSteel
        /// </summary>
        public double DispRatioN { get; set; }

        /// <summary>
        /// GammaN
        /// </summary>
        public double GammaN { get; set; }

        /// <summary>
        /// GammaN_INV
        /// </summary>
        public double GammaNInv { get; set; }

        /// <summary>
        /// N_RKF
        /// </summary>
        public double NRKF { get; set; }

        /// <summary>
        /// DCR list of values
        /// </summary>
        public List<double> DCRList { get; set; }

        /// <summary>
        /// Validation string array
        /// </summary>
        public List<string> Validations { get; set; } = new List<string>();
    }
}
