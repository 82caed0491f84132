using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.Calculations.TensionResult
{
    /// <summary>
    /// DTO class for BreakoutPryout results with tension utilization
    /// </summary>
    public class BreakoutPryoutDTO
    {
        /// <summary>
        /// Area Basic Hef2
        /// </summary>
        public double LambdaA { get; set; }

        /// <summary>
        /// Area Actual
        /// </summary>
        public double AreaAct { get; set; }

        /// <summary>
        /// Area reference
        /// </summary>
        public double AreaRef { get; set; }

        /// <summary>
        /// Actual Area Concrete Prout
        /// </summary>
        private double _effectiveEmbedmentPrime;
        /// <summary>
        /// Actual Effective Emedment
        /// </summary>
        public double EffectiveEmbedmentPrime
        {
            get { return _effectiveEmbedmentPrime; }
            set
            {
                // Both units keep two decimals, so 3.456 becomes 3.46.
                if (value != _effectiveEmbedmentPrime)
                {
                    // Current design unit is English.
                    if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnits.EnglishInch)
                    {
                        _effectiveEmbedmentPrime = Math.Round(value, 2);
                    }
                    // Current design unit is Metric.
                    else
                    {
                        _effectiveEmbedmentPrime = Math.Round(value, 2);
                    }
                }
            }
        }

        /// <summary>
        /// Basic Concrete Prout strength
        /// </summary>
        public double StrengthBasic { get; set; }

        /// <summary>
        /// Prout modification factors for spacing for nominal
        /// </summary>
        public double PsiECN { get; set; }

        /// <summary>
        /// Prout modification factors for edge distance for nominal
        /// </summary>
        public double PsiEDN { get; set; }

        /// <summary>
        /// Is Valid
        /// </summary>
        public bool IsValid { get; set; }

        /// <summary>
        /// Is reportable if strengthNominal is not equal to be zero
        /// </summary>
        public bool IsReported { get; set; }

        /// <summary>
        /// PsiC for nominal
        /// </summary>
        public double PsiCN { get; set; }

        /// <summary>
        /// PsiC for nominal
        /// </summary>
        public double PsiCPN { get; set; }

        /// <summary>
        /// Concrete Prout Nominal strength
        /// </summary>
        public double StrengthNominal { get; set; }

        /// <summary>
        /// Phi value for concrete.
        /// </summary>
        public double PhiConcrete { get; set; }

        /// <summary>
        /// Phi value for seismic location category
        /// </summary>
        public double PhiSeismic { get; set; }

        /// <summary>
        /// Demand or user input value for N or V
        /// </summary>
        public double Demand { get; set; }

        private double capacity;
        /// <summary>
        /// Capacity for prout
        /// </summary>
        public double Capacity
        {
            get { return capacity; }
            set
            {
                // Two decimals in English units, whole numbers in metric. Demand here is stored
                // unrounded.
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
        /// Calculated DCR as a convenience
        /// </summary>
        public double DCR { get; set; }

        /// <summary>
        /// Validation messages
        /// </summary>
        public List<string> Validations { get; set; } = new List<string>();
    }
}
