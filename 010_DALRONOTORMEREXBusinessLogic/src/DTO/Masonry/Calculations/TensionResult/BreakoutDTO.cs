using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.Calculations.TensionResult
{
    /// <summary>
    /// DTO class for Breakout results with tension utilization
    /// </summary>
    public class BreakoutDTO
    {
        /// <summary>
        /// Area Basic Hef2
        /// </summary>
        public double LambdaA { get; set; }

        private double areaAct;
        /// <summary>
        /// Area Actual
        /// </summary>
        public double AreaAct
        {
            get { return areaAct; }
            set
            {
                // In English units this rounds to a whole number. In metric it keeps three
                // decimals, so 0.04567 becomes 0.046.
                if (value != areaAct)
                {
                    // Current design unit is English.
                    if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnits.EnglishInch)
                    {
                        areaAct = Math.Round(value, 0);
                    }
                    // Current design unit is Metric.
                    else
                    {
                        areaAct = Math.Round(value, 3);
                    }
                }
            }
        }

        /// <summary>
        /// Area reference
        /// </summary>
        private double areaRef;
        /// <summary>
        /// AreaRef Cone Failure
        /// </summary>
        public double AreaRef
        {
            get { return areaRef; }
            set
            {
                // Same rounding as AreaAct, so the ratio of the two areas uses equally rounded
                // inputs.
                if (value != areaRef)
                {
                    // Current design unit is English.
                    if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnits.EnglishInch)
                    {
                        areaRef = Math.Round(value, 0);
                    }
                    // Current design unit is Metric.
                    else
                    {
                        areaRef = Math.Round(value, 3);
                    }
                }
            }
        }

        /// <summary>
        /// Calculate effective embedment depth
        /// </summary>
        public double EffectiveEmbedmentPrime { get; set; }

        private double strengthBasic;
        /// <summary>
        /// Basic Concrete Breakout strength
        /// </summary>
        public double StrengthBasic
        {
            get { return strengthBasic; }
            set
            {
                // Both units keep two decimals.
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
                        strengthBasic = Math.Round(value, 2);
                    }
                }
            }
        }

        /// <summary>
        /// Breakout modification factors for spacing for nominal
        /// </summary>
        public double PsiECN { get; set; }

        /// <summary>
        /// Breakout modification factors for edge distance for nominal
        /// </summary>
        public double PsiEDN { get; set; }

        /// <summary>
        /// Is Valid for analysis or throw warnings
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

        private double strengthNominal;
        /// <summary>
        /// Concrete Breakout Nominal strength
        /// </summary>
        public double StrengthNominal
        {
            get { return strengthNominal; }
            set
            {
                // Both units keep two decimals.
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
                        strengthNominal = Math.Round(value, 2);
                    }
                }
            }
        }

        /// <summary>
        /// Phi value for concrete.
        /// </summary>
        public double PhiConcrete { get; set; }

        /// <summary>
        /// Phi value for seismic location category
        /// </summary>
        public double PhiSeismic { get; set; }

        private double demand;
        /// <summary>
        /// Demand or user input value for N or V
        /// </summary>
        public double Demand
        {
            get { return demand; }
            set
            {
                // Two decimals in English units, whole numbers in metric. For example, 812.5
                // becomes 812, because midpoints round to even.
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

        private double capacity;
        /// <summary>
        /// Capacity for breakout
        /// </summary>
        public double Capacity
        {
            get { return capacity; }
            set
            {
                // Rounded the same way as Demand in this class.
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
        /// Shear DCR from Tension utilization
        /// </summary>
        public double RCSA { get; set; }

        /// <summary>
        /// Calculated DCR_N_Breakout_1 as a convenience
        /// </summary>
        public double DCRNBreakout1 { get; set; }

        /// <summary>
        /// Ccr Nominal Breakout
        /// </summary>
        private double cCRNBreakout;
        /// <summary>
        /// Ccr Nominal Breakout
        /// </summary>
        public double CCRNBreakout
        {
            get { return cCRNBreakout; }
            set
            {
                // In English units this rounds to a whole number. In metric it keeps three
                // decimals.
                if (value != cCRNBreakout)
                {
                    // Current design unit is English.
                    if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnits.EnglishInch)
                    {
                        cCRNBreakout = Math.Round(value, 0);
                    }
                    // Current design unit is Metric.
                    else
                    {
                        cCRNBreakout = Math.Round(value, 3);
                    }
                }
            }
        }

        /// <summary>
        /// Scr Nominal NBreakout
        /// </summary>
        private double sCRNBreakout;
        /// <summary>
        /// Scr Nominal NBreakout
        /// </summary>
        public double SCRNBreakout
        {
            get { return sCRNBreakout; }
            set
            {
                // Same rule as CCRNBreakout: whole numbers in English units, three decimals in
                // metric.
                if (value != sCRNBreakout)
                {
                    // Current design unit is English.
                    if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnits.EnglishInch)
                    {
                        sCRNBreakout = Math.Round(value, 0);
                    }
                    // Current design unit is Metric.
                    else
                    {
                        sCRNBreakout = Math.Round(value, 3);
                    }
                }
            }
        }

        /// <summary>
        /// k1 for combined pullout and concrete breakout NBreakout
        /// </summary>
        public double K1 { get; set; }

        /// <summary>
        /// psiNs for NBreakout NBreakout
        /// </summary>
        public double PsiNS { get; set; }

        /// <summary>
        /// psiNre for NBreakout NBreakout
        /// </summary>
        public double PsiNRE { get; set; }

        /// <summary>
        /// psiNec_nBreakout for NBreakout NBreakout
        /// </summary>
        public double PsiNECx { get; set; }

        /// <summary>
        /// psiNec_nBreakout for NBreakout NBreakout
        /// </summary>
        public double PsiNECy { get; set; }

        /// <summary>
        /// psiNec_nBreakout for NBreakout NBreakout
        /// </summary>
        public double PsiNEC { get; set; }

        /// <summary>
        /// rn_NBreakout for NBreakout NBreakout
        /// </summary>
        public double PsiNM { get; set; }

        /// <summary>
        /// Seismic multiplier on nominal tensile anchor capacity
        /// </summary>
        public double AlphaEQN { get; set; }

        /// <summary>
        /// DispRatioBreakout
        /// </summary>
        public double DispRatioBreakout { get; set; }

        /// <summary>
        /// GammaN
        /// </summary>
        public double GammaN { get; set; }

        /// <summary>
        /// gamma_N_Breakout_Inv = gamma_N
        /// </summary>
        public double GammaNBreakoutInv { get; set; }

        /// <summary>
        /// gammaInstPulloutInv
        /// </summary>
        public double GammaInstNBreakoutInv { get; set; }

        /// <summary>
        /// gamma_C_Breakout_Inv
        /// </summary>
        public double GammaCNBreakoutInv { get; set; }

        /// <summary>
        /// Validation string array
        /// </summary>
        public List<string> Validations { get; set; } = new List<string>();
    }
}
