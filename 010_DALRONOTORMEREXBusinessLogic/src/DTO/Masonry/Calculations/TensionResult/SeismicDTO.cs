using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.Calculations.TensionResult
{
    /// <summary>
    /// DTO class for Seismic results with tension utilization
    /// </summary>
    public class SeismicDTO
    {
        public SeismicDTO()
        {
            // Validations starts empty, not null, so callers can add messages right away.
            Validations = new List<string>();
        }

        /// <summary>
        /// Capacity for seismic
        /// </summary>
        private double capacity;
        /// <summary>
        /// Capacity for seismic
        /// </summary>
        public double Capacity
        {
            get { return capacity; }
            set
            {
                // Two decimals in English units, whole numbers in metric. A set equal to the
                // stored value is ignored.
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
        /// Calculated DCR Max as a convenience
        /// </summary>
        public double DCRMax { get; set; }

        /// <summary>
        /// Is Reportable if capacity is not zero
        /// </summary>
        public bool IsReported { get; set; }

        /// <summary>
        /// Validation string array
        /// </summary>
        public List<string> Validations { get; set; }

        #region Properties/fields of SeismicDTO for report generation

        /// <summary>
        /// Is seismic ductility enabled for anchor
        /// </summary>
        public bool SeismicDuctility { get; set; }

        /// <summary>
        /// The seismic reduction factor for the anchor in tension in accordance with Section 2.1.5
        /// </summary>
        public double NRKS { get; set; }
       
        /// <summary>
        /// The seismic reduction factor for the anchor in tension in accordance with Section 2.1.6
        /// </summary>
        public double NRKC { get; set; }
        
        /// <summary>
        /// The seismic reduction factor for the anchor in tension in accordance with Section 2.1.6.1
        /// </summary>
        public double NRKCA { get; set; }
        
        /// <summary>
        /// The seismic reduction factor for the anchor in tension in accordance with Section 2.1.6.2
        /// </summary>
        public double NRKCB { get; set; }

        #endregion
    }
}
