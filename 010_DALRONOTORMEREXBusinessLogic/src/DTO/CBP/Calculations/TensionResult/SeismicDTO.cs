/*
 * Holds the seismic tension check: capacity, ratio, maximum ratio, a ductility flag and four
 * characteristic resistances. Only Capacity rounds on set, to two decimals under imperial and
 * whole numbers otherwise, using the unit read from Globals.Default at that moment.
 */
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.Calculations.TensionResult
{
    public class SeismicDTO
    {
        /// <summary>
        /// Creates Validations so the list is non-null from construction. The public setter can
        /// still replace it.
        /// </summary>
        public SeismicDTO()
        {
            Validations = new List<string>();
        }

        private double capacity;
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

        public double DCR { get; set; }

        public double DCRMax { get; set; }

        public bool IsReported { get; set; }

        public List<string> Validations { get; set; }

        public bool SeismicDuctility { get; set; }

        /// <summary>
        /// NRKS, NRKC, NRKCA and NRKCB are stored as given, with no rounding.
        /// </summary>
        public double NRKS { get; set; }

        public double NRKC { get; set; }

        public double NRKCA { get; set; }

        public double NRKCB { get; set; }
    }
}
