/*
 * Holds the inputs, factors and result of a pullout check in tension. StrengthBasic,
 * StrengthNominal, Capacity and Demand each round to 2 decimals on assignment without reading the
 * design unit, so a value is stored the same way in English and metric work. The other strengths
 * and factors are kept unrounded.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.TensionResult
{
    [Serializable]
    public class Pullout
    {
        /// <summary>
        /// Backing fields for the four rounded properties; the getters return them unchanged.
        /// </summary>
        private double strengthBasic;
        private double strengthNominal;
        private double capacity;
        private double demand;

        /// <summary>
        /// Rounded to 2 decimals in both unit systems (lb, kN). For example,
        /// 5432.678 is kept as 5432.68.
        /// </summary>
        public double StrengthBasic
        {
            get => strengthBasic;
            set
            {
                if (value != strengthBasic)
                {
                    strengthBasic = Math.Round(value, 2);
                }
            }
        }

        public double PSI_CP { get; set; }

        /// <summary>
        /// Rounded like StrengthBasic: 2 decimals in both unit systems.
        /// </summary>
        public double StrengthNominal
        {
            get => strengthNominal;
            set
            {
                if (value != strengthNominal)
                {
                    strengthNominal = Math.Round(value, 2);
                }
            }
        }

        public double PhiPullout { get; set; }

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
        public double RCSA { get; set; }
        public double PhiSeismic { get; set; }
        /// <summary>
        /// StrengthBasicNorm and StrengthPullout are not rounded, unlike StrengthBasic and
        /// StrengthNominal. A raw value and its 2-decimal rounded counterpart can therefore differ
        /// by up to 0.005.
        /// </summary>
        public double StrengthBasicNorm { get; set; }
        public double StrengthPullout { get; set; }

        /// <summary>
        /// Rounded to 2 decimals in both unit systems (lb, kN).
        /// </summary>
        public double Demand
        {
            get => demand;
            set
            {
                // A value equal to the stored one skips the write; otherwise, for example, 2.348
                // is stored as 2.35.
                if (value != demand)
                {
                    demand = Math.Round(value, 2);
                }
            }
        }

        public bool IsValid { get; set; }

        public bool IsReported { get; set; }
        /// <summary>
        /// Starts empty, so messages can be added without a null check.
        /// </summary>
        public List<string> Validations { get; set; } = new List<string>();
        public double AlphaEQN { get; set; }
        public double DispRatio { get; set; }
        public double nExp { get; set; }
        public double Gamma { get; set; }
        public double GammaInv { get; set; }
        public double GammaInstPulloutInv { get; set; }
        public double GammaCPulloutInv { get; set; }
    }
}
