/*
 * Holds the steel tension check's strength, factors, demand, capacity and messages. Capacity and
 * Demand round to 2 decimals on assignment in either unit, and the rest are stored as given.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.TensionResult
{
    [Serializable]
    public class Steel
    {
        private double capacity;
        private double demand;
        public double DCR { get; set; }
        public double StrengthNominal { get; set; }
        public double PhiSteel { get; set; }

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

        public double Demand
        {
            get => demand;
            set
            {
                // Both branches round to 2 decimals, so 845.678 is stored as 845.68 whatever the
                // design unit. An exact match with the stored value skips the write.
                if (value != demand)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)Unit.English)
                    {
                        demand = Math.Round(value, 2);
                    }
                    else
                    {
                        demand = Math.Round(value, 2);
                    }
                }
            }
        }

        public double RCSA { get; set; }
        /// <summary>
        /// Starts empty, so messages can be added directly.
        /// </summary>
        public List<string> Validations { get; set; } = new List<string>();

        public bool IsValid { get; set; }

        public bool IsReported { get; set; }
        public double AlphaEQN { get; set; }
        public double DispRatioN { get; set; }
        public double GammaN { get; set; }
        public double GammaNInv { get; set; }

        public double NRKF { get; set; }
        /// <summary>
        /// Unlike Validations, it is not initialized, so it is null until assigned.
        /// </summary>
        public List<double> DCRList { get; set; }
    }
}
