/*
 * Holds the demand, capacity, ratio and messages of a sustained bond check. Only Capacity is
 * rounded, to 2 decimals on assignment; Demand keeps the value it is given.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.TensionResult
{
    [Serializable]
    public class BondSustained
    {
        private double capacity;

        public double Demand { get; set; }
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

        public bool IsValid { get; set; }

        public bool IsReported { get; set; }
        /// <summary>
        /// Not initialized, so it is null until assigned.
        /// </summary>
        public List<string> Validations { get; set; }
    }
}
