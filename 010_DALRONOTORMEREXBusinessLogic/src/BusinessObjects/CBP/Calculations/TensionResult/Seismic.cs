/*
 * Holds the seismic tension check's capacity, ratios, characteristic values and messages. Capacity
 * rounds to 2 decimals on assignment; the rest are stored as given.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.TensionResult
{
    [Serializable]
    public class Seismic
    {
        private double capacity;

        /// <summary>
        /// Creating the list here means Validations is non-null on any instance built through this
        /// constructor.
        /// </summary>
        public Seismic()
        {
            Validations = new List<string>();
        }

        /// <summary>
        /// Rounded to 2 decimals in both unit systems (lb, kN).
        /// </summary>
        public double Capacity
        {
            get => capacity;
            set
            {
                if (value != capacity)
                {
                    capacity = Math.Round(value, 2);
                }
            }
        }

        public double DCR { get; set; }
        /// <summary>
        /// DCRMax and DCR are independent values; neither is derived from the other here.
        /// </summary>
        public double DCRMax { get; set; }
        public bool IsReported { get; set; }
        public List<string> Validations { get; set; }
        public bool SeismicDuctility { get; set; }
        public double NRKS { get; set; }
        public double NRKC { get; set; }
        public double NRKCA { get; set; }
        public double NRKCB { get; set; }
    }
}
