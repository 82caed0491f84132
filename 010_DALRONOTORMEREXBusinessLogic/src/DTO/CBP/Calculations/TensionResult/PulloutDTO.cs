/*
 * Holds the pullout check: basic and nominal strengths, reduction and gamma factors, demand,
 * capacity, ratio and validation state. StrengthBasic, StrengthNominal, Capacity and Demand all
 * round the same way on set: two decimals under imperial and whole numbers otherwise, using the
 * design unit read from Globals.Default at the moment of assignment. The remaining properties
 * store values unchanged.
 */
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.Calculations.TensionResult
{
    public class PulloutDTO
    {
        private double strengthBasic;
        /// <summary>
        /// An imperial 8.456 becomes 8.46, and a metric 8456.7 becomes 8457. The unit in force at
        /// set time decides the precision.
        /// </summary>
        public double StrengthBasic
        {
            get { return strengthBasic; }
            set
            {
                if (value != strengthBasic)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)Enums.eUnits.imperial)
                    {
                        strengthBasic = Math.Round(value, 2);
                    }
                    else
                    {
                        strengthBasic = Math.Round(value, 0);
                    }
                }
            }
        }

        public double PSI_CP { get; set; }

        private double strengthNominal;
        /// <summary>
        /// Rounds exactly like StrengthBasic.
        /// </summary>
        public double StrengthNominal
        {
            get { return strengthNominal; }
            set
            {
                if (value != strengthNominal)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)Enums.eUnits.imperial)
                    {
                        strengthNominal = Math.Round(value, 2);
                    }
                    else
                    {
                        strengthNominal = Math.Round(value, 0);
                    }
                }
            }
        }

        public double PhiPullout { get; set; }

        private double capacity;
        /// <summary>
        /// Rounds exactly like StrengthBasic. A metric 6.5 becomes 6 because halves round to even.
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

        public double PhiSeismic { get; set; }

        /// <summary>
        /// StrengthBasicNorm and StrengthPullout are plain properties and are not rounded, unlike
        /// StrengthBasic.
        /// </summary>
        public double StrengthBasicNorm { get; set; }

        public double StrengthPullout { get; set; }

        private double demand;
        /// <summary>
        /// Rounds exactly like Capacity.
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

        public bool IsValid { get; set; }

        public bool IsReported { get; set; }

        public double AlphaEQN { get; set; }

        public double DispRatio { get; set; }

        public double nExp { get; set; }

        public double Gamma { get; set; }

        public double GammaInv { get; set; }

        public double GammaInstPulloutInv { get; set; }

        public double GammaCPulloutInv { get; set; }

        /// <summary>
        /// Created empty at construction, so messages can be added without a null check.
        /// </summary>
        public List<string> Validations { get; set; } = new List<string>();
    }
}
