using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.Calculations.TensionResult
{
    /// <summary>
    /// DTO class for Pullout results with tension utilization
    /// </summary>
    public class PulloutDTO
    {
        private double strengthBasic;
        /// <summary>
        /// Basic Pullout strength
        /// </summary>
        public double StrengthBasic
        {
            get { return strengthBasic; }
            set
            {
                // Two decimals in English units, whole numbers in metric. For example, 1523.7
                // becomes 1524.
                if (value != strengthBasic)
                {
                    // Current design unit is English.
                    if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnits.EnglishInch)
                    {
                        strengthBasic = Math.Round(value, 2);
                    }
                    // Current design unit is Metric.
                    else
                    {
                        strengthBasic = Math.Round(value, 0);
                    }
                }
            }
        }

        /// <summary>
        /// psiCP for nominal pullout
        /// </summary>
        public double PSI_CP { get; set; }

        private double strengthNominal;
        /// <summary>
        /// Concrete pullout Nominal strength
        /// </summary>
        public double StrengthNominal
        {
            get { return strengthNominal; }
            set
            {
                // Same rounding as StrengthBasic.
                if (value != strengthNominal)
                {
                    // Current design unit is English.
                    if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnits.EnglishInch)
                    {
                        strengthNominal = Math.Round(value, 2);
                    }
                    // Current design unit is Metric.
                    else
                    {
                        strengthNominal = Math.Round(value, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Phi value for pullout.
        /// </summary>
        public double PhiPullout { get; set; }

        private double capacity;
        /// <summary>
        /// Capacity for pullout
        /// </summary>
        public double Capacity
        {
            get { return capacity; }
            set
            {
                // Same rounding as StrengthNominal and Demand, so the DCR inputs share one
                // precision.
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
        /// Calculated DCR
        /// </summary>
        public double DCR { get; set; }

        /// <summary>
        /// Shear DCR from Tension utilization
        /// </summary>
        public double RCSA { get; set; }

        /// <summary>
        /// Seismic Phi for seismic location category
        /// </summary>
        public double PhiSeismic { get; set; }

        /// <summary>
        /// Strength of basic normalized
        /// </summary>
        public double StrengthBasicNorm { get; set; }

        /// <summary>
        /// PS
        /// </summary>
        public double StrengthPullout { get; set; }

        private double demand;
        /// <summary>
        /// Demand or user input value for N
        /// </summary>
        public double Demand
        {
            get { return demand; }
            set
            {
                // Two decimals in English units, whole numbers in metric.
                if (value != demand)
                {
                    // Current design unit is English.
                    if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnits.EnglishInch)
                    {
                        demand = Math.Round(value, 2);
                    }
                    // Current design unit is Metric.
                    else
                    {
                        demand = Math.Round(value, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Is Valid for analysis or throw warnings
        /// </summary>
        public bool IsValid { get; set; }

        /// <summary>
        /// Is reportable if strengthNominal is not equal to be zero
        /// </summary>
        public bool IsReported { get; set; }

        /// <summary>
        /// Seismic multiplier on nominal normalized tensile anchor capacity
        /// </summary>
        public double AlphaEQN { get; set; }

        /// <summary>
        /// DispRatioPullout
        /// </summary>
        public double DispRatio { get; set; }

        /// <summary>
        /// DispRatioPullout
        /// </summary>
        public double nExp { get; set; }

        /// <summary>
        /// GammaN
        /// </summary>
        public double Gamma { get; set; }

        /// <summary>
        /// gammaNPoinv
        /// </summary>
        public double GammaInv { get; set; }

        /// <summary>
        /// Gamma_Inst_N_Pullout_Inv
        /// </summary>
        public double GammaInstPulloutInv { get; set; }

        /// <summary>
        /// Gamma_C_N_Pullout_Inv
        /// </summary>
        public double GammaCPulloutInv { get; set; }

        /// <summary>
        /// Validation string array
        /// </summary>
        public List<string> Validations { get; set; } = new List<string>();
    }
}
