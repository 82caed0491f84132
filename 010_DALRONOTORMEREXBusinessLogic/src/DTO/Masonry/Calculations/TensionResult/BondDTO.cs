using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.Calculations.TensionResult
{
    /// <summary>
    /// DTO class for Bond results for tension utilization
    /// </summary>
    public class BondDTO
    {
        /// <summary>
        /// Determine relationship between concrete specifications for simulated combined bond/breakout tests.
        /// </summary>
        public double LambdaA { get; set; }

        /// <summary>
        /// Calculate critical spacing for splitting with adhesive anchors
        /// </summary>
        public double CNa { get; set; }

        /// <summary>
        /// Actual reference area for a group of adhesive anchors confirmed through bond strength testing
        /// </summary>
        private double areaRef;
        /// <summary>
        /// Adhesive Anchor Avgust Area 
        /// </summary>
        public double AreaRef
        {
            // Stores the value rounded to the precision set below.
            get { return areaRef; }
            set
            {
                // A value equal to the stored one is skipped. Otherwise the unit in effect at this
                // moment decides the rounding.
                if (value != areaRef)
                {
                    // Current design unit is English.
                    if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnits.EnglishInch)
                    {
                        // Unlike demands and capacities, areas round to whole numbers in English
                        // units, so 36.4 becomes 36.
                        areaRef = Math.Round(value, 0);
                    }
                    // Current design unit is Metric.
                    else
                    {
                        // In metric units areas keep two decimals. This is the reverse of the
                        // Demand and Capacity pattern.
                        areaRef = Math.Round(value, 2);
                    }
                }
            }
        }

        /// <summary>
        /// Area Act
        /// </summary>
        private double areaAct;
        /// <summary>
        /// Adhesive Anchor Tension Area 
        /// </summary>
        public double AreaAct
        {
            get { return areaAct; }
            set
            {
                // Same rounding as AreaRef: whole numbers in English units, two decimals in
                // metric. A ratio of AreaAct to AreaRef is then built from equally rounded values.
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
                        areaAct = Math.Round(value, 2);
                    }
                }
            }
        }

        /// <summary>
        /// Basic Bond Strength with mode (cracked/uncracked normal weight/LW)
        /// </summary>
        private double strengthBasic;
        /// <summary>
        /// Adhesive Anchor Basic Bond Strength
        /// </summary>
        public double StrengthBasic
        {
            get { return strengthBasic; }
            set
            {
                // Both units keep two decimals, so the unit branch has no effect on this value.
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
        /// Edge distance value for Bond
        /// </summary>
        public double PsiEC { get; set; }

        /// <summary>
        /// Spacing in branch for Bond
        /// </summary>
        public double PsiED { get; set; }

        /// <summary>
        /// Modification factor
        /// </summary>
        public double PsiG { get; set; }

        /// <summary>
        /// Modification factor when cracking is prevented by reinf.
        /// </summary>
        public double PsiCP { get; set; }

        private double strengthNominal;
        /// <summary>
        /// Nominal Bond Strength
        /// </summary>
        public double StrengthNominal
        {
            get { return strengthNominal; }
            set
            {
                // Both branches round to two decimals in every unit.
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
        /// PhiBond
        /// </summary>
        public double PhiBond { get; set; }

        /// <summary>
        /// Phi value for seismic location category
        /// </summary>
        public double PhiSeismic { get; set; }

        private double demand;
        /// <summary>
        /// Demand or user input value for N
        /// </summary>
        public double Demand
        {
            get { return demand; }
            set
            {
                // Two decimals in English units, whole numbers in metric. For example, 4.567
                // becomes 4.57, and 2040.4 becomes 2040.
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
        /// Capacity for bond
        /// </summary>
        public double Capacity
        {
            get { return capacity; }
            set
            {
                // Rounded the same way as Demand, so a DCR formed from these two values uses the
                // same precision on both sides.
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
        /// Are calculations valid based on checks?
        /// </summary>
        public bool IsValid { get; set; }

        /// <summary>
        /// Is Reportable if capacity is not zero
        /// </summary>
        public bool IsReported { get; set; }

        /// <summary>
        /// Effective embedment depth
        /// </summary>
        public double EmbedmentEffectivePrime { get; set; }

        private double tauRK;
        /// <summary>
        /// TauRK 
        /// </summary>
        public double TauRK
        {
            get { return tauRK; }
            set
            {
                // In English units this keeps two decimals. In metric it keeps three, so 1.2345
                // becomes 1.234 (midpoint to even).
                if (value != tauRK)
                {
                    // Current design unit is English.
                    if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnits.EnglishInch)
                    {
                        tauRK = Math.Round(value, 2);
                    }
                    // Current design unit is Metric.
                    else
                    {
                        tauRK = Math.Round(value, 3);
                    }
                }
            }
        }
        /// <summary>
        /// AlphaEQN
        /// </summary>
        public double AlphaEQN { get; set; }

        /// <summary>
        /// Line 7200 value
        /// </summary>
        public double AlphaSus { get; set; }

        /// <summary>
        /// PsiSUS0 from 746
        /// </summary>
        public double PSISUS0 { get; set; }

        /// <summary>
        /// PsiSUS from 7209
        /// </summary>
        public double PSISUS { get; set; }

        /// <summary>
        /// SCRNP from line 746
        /// </summary>
        public double SCRNP { get; set; }

        /// <summary>
        /// CCPNP
        /// </summary>
        private double cCRNP;
        /// <summary>
        /// CCPNP from line 746
        /// </summary>
        public double CCRNP
        {
            get { return cCRNP; }
            set
            {
                // In English units this rounds to a whole number. In metric it keeps three
                // decimals, so 0.1875 becomes 0.188.
                if (value != cCRNP)
                {
                    // Current design unit is English.
                    if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnits.EnglishInch)
                    {
                        cCRNP = Math.Round(value, 0);
                    }
                    // Current design unit is Metric.
                    else
                    {
                        cCRNP = Math.Round(value, 3);
                    }
                }
            }
        }

        private double _alphaSeismic_N;
        /// <summary>
        /// Seismic multiplier on nominal tensile anchor capacity
        /// </summary>
        public double AlphaSeismic_N
        {
            get { return _alphaSeismic_N; }
            set
            {
                // Stored without rounding. The equality check only skips assigning the same value
                // again.
                if (value != _alphaSeismic_N)
                {
                    _alphaSeismic_N = value;
                }
            }
        }

        /// <summary>
        /// K3
        /// </summary>
        public double K3 { get; set; }

        /// <summary>
        /// TauRKC
        /// </summary>
        public double TauRKC { get; set; }

        /// <summary>
        /// Psig0
        /// </summary>
        public double PSIG0 { get; set; }

        /// <summary>
        /// PsiG
        /// </summary>
        public double PSIG { get; set; }

        /// <summary>
        /// Psis - PsiS
        /// </summary>
        public double PSIS { get; set; }

        /// <summary>
        /// PsiRE
        /// </summary>
        public double PSIRE { get; set; }

        /// <summary>
        /// PsiEC - Edge Distance Modifier 
        /// </summary>
        public double PSIEC { get; set; }

        /// <summary>
        /// GammaN
        /// </summary>
        public double GammaN { get; set; }

        /// <summary>
        /// GammaNInv
        /// </summary>
        public double GammaNInv { get; set; }

        /// <summary>
        /// GammaInstNInv = GammaN * GammaInstPulloutInv * GammaCPulloutInv;
        /// </summary>
        public double GammaInstNInv { get; set; }

        /// <summary>
        /// GammaCNInv = GammaN * GammaCPulloutInv;
        /// </summary>
        public double GammaCNInv { get; set; }

        /// <summary>
        /// RCSA Ratio
        /// </summary>
        public double RCSA { get; set; } = 1.0;

        /// <summary>
        /// Validation messages
        /// </summary>
        public List<string> Validations { get; set; } = new List<string>();
    }
}
