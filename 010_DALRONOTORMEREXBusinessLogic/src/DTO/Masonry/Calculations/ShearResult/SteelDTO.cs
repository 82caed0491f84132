/*
 * Stores the inputs and results of one steel shear check. StrengthNominal always keeps two
 * decimals. Demand and Capacity round to two decimals or to whole numbers, depending on a unit
 * code read from Globals.Default when they are assigned.
 */
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.Calculations.ShearResult
{
    public class SteelDTO
    {
        private double _strengthNominal;
        private double demand;
        private double capacity;
        /// <summary>
        /// Rounded on every set, with no equality guard or unit check, e.g. 12.345678 becomes
        /// 12.35.
        /// </summary>
        public double StrengthNominal
        {
            get => _strengthNominal;
            set { _strengthNominal = Math.Round(value, 2); }

        }
        public double PhiSteel { get; set; }
        public double PhiGrout { get; set; }
        public double Demand
        {
            get => demand;
            set
            {
                if (value != demand)
                {
                    // Demand normally follows CurrentDesignUnit, but while ToCurrentDesignUnit
                    // differs from TempCurrentDesignUnit it follows ToCurrentDesignUnit. Example:
                    // current 1, to 2 and temp 1 give unit 2, so 48.756 is stored as 48.76; when
                    // to equals temp, the unit stays 1 and the value becomes 49.
                    var thisUnit = Globals.Default.CurrentDesignUnit;
                    if (Globals.Default.ToCurrentDesignUnit != Globals.Default.TempCurrentDesignUnit)
                    {
                        thisUnit = Globals.Default.ToCurrentDesignUnit;
                    }
                    if (thisUnit == 2)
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
        public double RCSA { get; set; }
        public double Capacity
        {
            get => capacity;
            set
            {
                if (value != capacity)
                {
                    // Capacity checks only ToCurrentDesignUnit, so Demand and Capacity can round
                    // to different precisions when the globals disagree.
                    if (Globals.Default.ToCurrentDesignUnit == 2)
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

        public List<string> Validations { get; set; } = new List<string>();
        public bool IsValid { get; set; }
        /// <summary>
        /// Set to true by ShearDTO.UtilizationForReport when steel governs.
        /// </summary>
        public bool IsReported { get; set; }
        public double FutaV { get; set; }
        public double FAseV { get; set; }
        public double AlphaEQV { get; set; }
        public double AlphaGapV { get; set; }
        public double AlphaSeismic_V { get; set; }
        public double DispRatioV { get; set; }
        public double K7V { get; set; }
        public double GammaVSteel { get; set; }
        public double GammaVSteelInv { get; set; }
        public double VRKFSteel { get; set; }
        public double V0RKSteel { get; set; }
        /// <summary>
        /// Has no initializer and stays null until assigned.
        /// </summary>
        public List<double> DCRList { get; set; }
    }
}
