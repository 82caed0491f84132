/*
 * Holds the result of one blowout check for a named edge: factors, nominal capacity, demand,
 * capacity, demand/capacity ratio, validity flags and validation messages. Demand and Capacity
 * round each assigned value according to the global design-unit setting as it stands at the time
 * of assignment.
 */
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.Calculations
{
    [Serializable]
    public class Blowout
    {
        #region Properties

        public double Caone { get; set; }
        public double Catwo { get; set; }

        public string EdgeName { get; set; }

        public double PhiConcrete { get; set; }
        public double PhiSeismic { get; set; }
        public double NominalCapacity { get; set; }

        private double demand;
        public double Demand
        {
            get
            {
                return demand;
            }
            set
            {
                // An assigned value equal to the stored one is skipped without rounding. Rounding
                // keeps two decimals when Globals.Default.ToCurrentDesignUnit is 2 and whole
                // numbers otherwise, with Math.Round's default to-even rule: 1234.567 stores
                // 1234.57 or 1235, and 1234.5 stores 1234. Values already stored are not rounded
                // again if the unit setting changes later.
                if (value != demand)
                {
                    if (Shared.Globals.Default.ToCurrentDesignUnit == 2)//In
                        demand = Math.Round(value, 2);
                    else
                        demand = Math.Round(value, 0);
                }
            }
        }

        private double capacity;
        public double Capacity
        {
            get
            {
                return capacity;
            }
            set
            {
                // This uses the same rule as Demand: two decimals when the unit setting is 2,
                // whole numbers otherwise, with midpoints rounding to even.
                if (value != capacity)
                {
                    if (Shared.Globals.Default.ToCurrentDesignUnit ==2)
                        capacity = Math.Round(value, 2);
                    else
                        capacity = Math.Round(value, 0);
                }
            }
        }
        public double DCR { get; set; }
        public double RCSA { get; set; }

        public bool IsValid { get; set; }
        public bool IsReported { get; set; }
        public bool IsSideFaceBlowoutCalculated { get; set; }
        public bool IsSideFaceBlowoutEquation { get; set; }
        public List<string> Validations { get; set; }
        public double Lambda { get; set; }

        #endregion
    }
}
