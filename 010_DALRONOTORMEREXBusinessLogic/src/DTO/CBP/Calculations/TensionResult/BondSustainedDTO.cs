/*
 * Holds the sustained-load bond check: demand, capacity, ratio and validation state. Only Capacity
 * rounds on set, to two decimals under imperial and to whole numbers otherwise; for example, a
 * metric 4.5 becomes 4. Demand is stored as given.
 */
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.Calculations.TensionResult
{
    public class BondSustainedDTO
    {
        public double Demand { get; set; }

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

        public bool IsValid { get; set; }

        public bool IsReported { get; set; }

        /// <summary>
        /// This list has no initializer, so it is null until assigned.
        /// </summary>
        public List<string> Validations { get; set; }
    }
}
