/*
 * Holds the breakout pryout values: areas, strengths, psi factors, reduction factors, demand,
 * capacity and validation state. Only EffectiveEmbedmentPrime and Capacity round on set. Every
 * other property, including Demand, keeps its value as given.
 */
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.Calculations.TensionResult
{
    public class BreakoutPryoutDTO
    {
        public double LambdaA { get; set; }

        public double AreaAct { get; set; }

        private double _effectiveEmbedmentPrime;
        /// <summary>
        /// Both branches round to two decimals, so the design unit does not change the result;
        /// 5.678 becomes 5.68.
        /// </summary>
        public double EffectiveEmbedmentPrime
        {
            get { return _effectiveEmbedmentPrime; }
            set
            {
                if (value != _effectiveEmbedmentPrime)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)Enums.eUnits.imperial)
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

        public double AreaRef { get; set; }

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

        private double capacity;
        /// <summary>
        /// Two decimals under imperial and whole numbers otherwise, read from Globals.Default at
        /// set time. A metric 2.5 becomes 2 because halves round to even.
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

        /// <summary>
        /// Created empty at construction, so messages can be added without a null check.
        /// </summary>
        public List<string> Validations { get; set; } = new List<string>();
    }
}
