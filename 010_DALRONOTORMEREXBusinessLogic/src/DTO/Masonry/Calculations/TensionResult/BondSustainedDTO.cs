using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.Calculations.TensionResult
{
    /// <summary>
    /// DTO class for Bond Sustained for tension utilization
    /// </summary>
    public class BondSustainedDTO
    {
        /// <summary>
        /// Arguments from users for tension and axial load
        /// </summary>
        public double Demand { get; set; }

        private double capacity;
        /// <summary>
        /// Nominal sustained load (retained pull-out resistance) - the force that a sustained load may apply without slipping
        /// the bond within the mortar and concrete. Retained pull-out resistance is the residual resistance associated with
        /// microsliding after the ultimate pull-out resistance is achieved under short-term loading. The retained pull-out resistance
        /// is the load resistance at which loading cycles reach a stable state. Retained pull-out resistance is the lowest
        /// resistance that can occur within the mortar and concrete tested.
        /// </summary>
        public double Capacity
        {
            get { return capacity; }
            set
            {
                // Two decimals in English units, whole numbers in metric. Demand in this class is
                // stored unrounded, so the two sides can differ in precision.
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
        /// Is Valid for analysis or throw warnings
        /// </summary>
        public bool IsValid { get; set; }

        /// <summary>
        /// Is reportable if strengthNominal is not equal to be zero
        /// </summary>
        public bool IsReported { get; set; }

        /// <summary>
        /// Validation array for notifications to users
        /// </summary>
        public List<string> Validations { get; set; }
    }
}
