using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.Calculations
{
    /// <summary>
    /// Summary for Blowout DTO results
    /// </summary>
    public class BlowoutDTO
    {
        /// <summary>
        /// static value for Ca one
        /// </summary>
        public double Caone { get; set; }

        /// <summary>
        /// Catwo static value ca two
        /// </summary>
        public double Catwo { get; set; }

        /// <summary>
        /// Name of edge name based off of caOne
        /// </summary>
        public string EdgeName { get; set; }

        /// <summary>
        /// Pkphi
        /// </summary>
        public double PhiConcrete { get; set; }

        /// <summary>
        /// Phiseismic value
        /// </summary>
        public double PhiSeismic { get; set; }

        /// <summary>
        /// Nominal Steel Capacity
        /// </summary>
        public double NominalCapacity { get; set; }

        /// <summary>
        /// Demand for blowout
        /// </summary>
        private double demand;
        /// <summary>
        /// Demand for blowout N and V
        /// </summary>
        public double Demand
        {
            // Returns the value already rounded when it was set, not the raw input.
            get { return demand; }
            set
            {
                // A value equal to the stored one is ignored. The incoming value is compared
                // unrounded, so 12.346 and 12.35 both end up storing 12.35.
                if (value != demand)
                {
                    // Current design unit is English.
                    if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnits.EnglishInch)
                    {
                        // In English units this keeps two decimals, so 12.346 becomes 12.35.
                        // Math.Round rounds midpoints to even, so 0.125 can become 0.12.
                        demand = Math.Round(value, 2);
                    }
                    // Current design unit is Metric.
                    else
                    {
                        // In metric units this rounds to a whole number, so 1234.6 becomes 1235
                        // and 2.5 becomes 2 (midpoints go to even).
                        demand = Math.Round(value, 0);
                    }
                }

            }
        }

        /// <summary>
        /// Capacity for blowout
        /// </summary>
        private double capacity;
        /// <summary>
        /// Capacity of blowout N and V
        /// </summary>
        public double Capacity
        {
            get { return capacity; }
            set
            {
                // Same rule as Demand: two decimals in English units, whole numbers in metric.
                // Both sides of the DCR therefore use the same precision.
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
        /// Calculated DCR as a convenience
        /// </summary>
        public double DCR { get; set; }

        /// <summary>
        /// RCSA ratio
        /// </summary>
        public double RCSA { get; set; }

        /// <summary>
        /// Is the checks valid for blowout
        /// </summary>
        public bool IsValid { get; set; }

        /// <summary>
        /// Is Reportable if capacity is not zero
        /// </summary>
        public bool IsReported { get; set; }

        /// <summary>
        /// Is the side face blowout calculated?
        /// </summary>
        public bool IsSideFaceBlowoutCalculated { get; set; }

        /// <summary>
        /// Is the side face blowout equation
        /// </summary>
        public bool IsSideFaceBlowoutEquation { get; set; }

        /// <summary>
        /// Validation checks array
        /// </summary>
        public List<string> Validations { get; set; }

        /// <summary>
        /// Lambda
        /// </summary>
        public double Lambda { get; set; }
    }
}
