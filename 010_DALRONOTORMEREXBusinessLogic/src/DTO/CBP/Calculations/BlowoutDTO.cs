/*
 * Holds the inputs and results of one blowout check: the two Ca values, the governing edge name,
 * the reduction factors, nominal strength, demand, capacity, ratio and validation state. Only
 * Demand and Capacity change what they are given. Each rounds according to
 * Globals.Default.ToCurrentDesignUnit at the moment of assignment: two decimals under imperial and
 * whole numbers otherwise. Every other property stores its value as given.
 */
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.Calculations
{
    public class BlowoutDTO
    {
        public double Caone { get; set; }

        public double Catwo { get; set; }

        public string EdgeName { get; set; }

        public double PhiConcrete { get; set; }

        public double PhiSeismic { get; set; }

        public double NominalCapacity { get; set; }

        private double demand;
        /// <summary>
        /// The unit is read when the value is set, so changing the design unit later does not
        /// re-round a stored value. Math.Round rounds halves to even. A metric 12.5 is stored as 12
        /// and 13.5 as 14. An imperial 3.14159 becomes 3.14.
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
                        demand = Math.Round(value, 0);
                    }
                }
            }
        }

        private double capacity;
        /// <summary>
        /// Rounds exactly like Demand. An imperial 7.456 becomes 7.46, and a metric 7.5 becomes 8.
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

        public double DCR { get; set; }

        public double RCSA { get; set; }

        public bool IsValid { get; set; }

        public bool IsReported { get; set; }

        public bool IsSideFaceBlowoutCalculated { get; set; }

        public bool IsSideFaceBlowoutEquation { get; set; }

        /// <summary>
        /// This list has no initializer, so it is null until a caller assigns one.
        /// </summary>
        public List<string> Validations { get; set; }

        public double Lambda { get; set; }
    }
}
