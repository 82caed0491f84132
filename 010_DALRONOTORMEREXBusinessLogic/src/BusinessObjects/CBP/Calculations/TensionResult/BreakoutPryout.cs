/*
 * Holds the inputs and result of a breakout pryout check. Only EffectiveEmbedmentPrime and
 * Capacity are rounded, both to 2 decimals in either unit system. Every other value, including
 * Demand and the areas, is kept as given.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.TensionResult
{
    [Serializable]
    public class BreakoutPryout
    {
        private double _effectiveEmbedmentPrime;
        private double capacity;

        public double LambdaA { get; set; }
        public double AreaAct { get; set; }
        public double AreaRef { get; set; }

        /// <summary>
        /// Both unit branches round to 2 decimals, so 6.6667 is stored as 6.67 whatever
        /// Globals.Default.ToCurrentDesignUnit holds. The guard skips the write only when the value
        /// exactly equals the stored one.
        /// </summary>
        public double EffectiveEmbedmentPrime
        {
            get => _effectiveEmbedmentPrime;
            set
            {
                if (value != _effectiveEmbedmentPrime)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)Unit.English)
                    {
                        _effectiveEmbedmentPrime = Math.Round(value, 2);
                    }
                    else
                    {
                        _effectiveEmbedmentPrime = Math.Round(value, 2);
                    }
                }
            }
        }

        public double StrengthBasic { get; set; }
        public double PsiECN { get; set; }
        public double PsiEDN { get; set; }

        public bool IsValid { get; set; }

        public bool IsReported { get; set; }
        public double PsiCN { get; set; }
        public double PsiCPN { get; set; }
        public double StrengthNominal { get; set; }
        public double PhiConcrete { get; set; }
        public double PhiSeismic { get; set; }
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
        /// <summary>
        /// Starts as an empty list, so messages can be added without a null check.
        /// </summary>
        public List<string> Validations { get; set; } = new List<string>();
    }
}
