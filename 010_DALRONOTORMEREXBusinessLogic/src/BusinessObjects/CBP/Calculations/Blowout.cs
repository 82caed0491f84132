/*
 * Carries one blowout check's inputs and outcome: factors, nominal capacity, demand, capacity,
 * ratio, flags and messages. Demand and Capacity round as they are assigned. Demand's precision
 * depends on Globals.Default.ToCurrentDesignUnit at the moment it is set, so changing the unit
 * later does not re-round a stored value.
 */
using System;
using System.Collections.Generic;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations
{
    [Serializable]
    public class Blowout
    {
        private double demand;
        private double capacity;
        public double Caone { get; set; }
        public double Catwo { get; set; }
        public string EdgeName { get; set; }
        public double PhiConcrete { get; set; }
        public double PhiSeismic { get; set; }
        public double NominalCapacity { get; set; }
        public double Demand
        {
            get => demand;
            set
            {
                // The write is skipped only when the incoming value exactly equals the stored one.
                // A raw value that merely rounds to the stored one is still rounded and written,
                // with the same result.
                if (value != demand)
                {
                    // Any unit value other than English takes the else branch. In English units
                    // 1234.567 is stored as 1234.57. Otherwise it becomes 1235, a whole number
                    // rather than 2 decimals.
                    if (Globals.Default.ToCurrentDesignUnit == (int)Unit.English)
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
        /// Rounded in the same way as Demand: 2 decimals in both unit systems.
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
        public double RCSA { get; set; }

        public bool IsValid { get; set; }

        public bool IsReported { get; set; }

        public bool IsSideFaceBlowoutCalculated { get; set; }
        public bool IsSideFaceBlowoutEquation { get; set; }

        /// <summary>
        /// Not initialized here, so it is null until a caller assigns a list.
        /// </summary>
        public List<string> Validations { get; set; }
        public double Lambda { get; set; }
    }
}
