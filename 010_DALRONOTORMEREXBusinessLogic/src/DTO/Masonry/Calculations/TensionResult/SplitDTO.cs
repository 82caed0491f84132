using DALRONO.TORMEREX.Shared;
using System;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.Calculations.TensionResult
{
    /// <summary>
    /// DTO class for Split results for tension utilization
    /// </summary>
    public class SplitDTO
    {
        /// <summary>
        /// CCRNSplit
        /// </summary>
        private double c_CR_SP_Split;
        /// <summary>
        /// CCRNSplit
        /// </summary>
        public double C_CR_SP_Split
        {
            get { return c_CR_SP_Split; }
            set
            {
                // In English units this rounds to a whole number, so 7.6 becomes 8. In metric it
                // keeps two decimals.
                if (value != c_CR_SP_Split)
                {
                    // Current design unit is English.
                    if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnits.EnglishInch)
                    {
                        c_CR_SP_Split = Math.Round(value, 0);
                    }
                    // Current design unit is Metric.
                    else
                    {
                        c_CR_SP_Split = Math.Round(value, 2);
                    }
                }
            }
        }

        /// <summary>
        /// SCRNSplit
        /// </summary>
        private double s_CR_SP_Split;
        /// <summary>
        /// Scr Nominal NSplit
        /// </summary>
        public double S_CR_SP_Split
        {
            get { return s_CR_SP_Split; }
            set
            {
                // Same rule as C_CR_SP_Split.
                if (value != s_CR_SP_Split)
                {
                    // Current design unit is English.
                    if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnits.EnglishInch)
                    {
                        s_CR_SP_Split = Math.Round(value, 0);
                    }
                    // Current design unit is Metric.
                    else
                    {
                        s_CR_SP_Split = Math.Round(value, 2);
                    }
                }
            }
        }

        /// <summary>
        /// Seismic multiplier on nominal tensile anchor capacity
        /// </summary>
        public double Alpha_EQ_N_Split { get; set; }

        #region AlphaEQN Calculated Values

        /// <summary>
        /// N_RK_0_Split is the characteristic nominal tension strength of the anchor in cracked concrete
        /// </summary>
        private double n_RK_0_Split;
        /// <summary>
        /// N_RK_0_Split is the characteristic nominal tension strength of the anchor in cracked concrete
        /// </summary>
        public double N_RK_0_Split
        {
            get { return n_RK_0_Split; }
            set
            {
                // Both units keep two decimals.
                if (value != n_RK_0_Split)
                {
                    // Current design unit is English.
                    if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnits.EnglishInch)
                    {
                        n_RK_0_Split = Math.Round(value, 2);
                    }
                    // Current design unit is Metric.
                    else
                    {
                        n_RK_0_Split = Math.Round(value, 2);
                    }
                }
            }
        }

        private double area_ACT_Split;
        /// <summary>
        /// Area_ACT_Split
        /// </summary>
        public double Area_ACT_Split
        {
            get { return area_ACT_Split; }
            set
            {
                // Areas round to whole numbers in English units and keep two decimals in metric.
                if (value != area_ACT_Split)
                {
                    // Current design unit is English.
                    if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnits.EnglishInch)
                    {
                        area_ACT_Split = Math.Round(value, 0);
                    }
                    // Current design unit is Metric.
                    else
                    {
                        area_ACT_Split = Math.Round(value, 2);
                    }
                }
            }
        }

        private double area_REF_Split;
        /// <summary>
        /// Area_REF_Split
        /// </summary>
        public double Area_REF_Split
        {
            get { return area_REF_Split; }
            set
            {
                // Same rounding as Area_ACT_Split, so the two areas compare at equal precision.
                if (value != area_REF_Split)
                {
                    // Current design unit is English.
                    if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnits.EnglishInch)
                    {
                        area_REF_Split = Math.Round(value, 0);
                    }
                    // Current design unit is Metric.
                    else
                    {
                        area_REF_Split = Math.Round(value, 2);
                    }
                }
            }
        }

        /// <summary>
        /// Psis_Split
        /// </summary>
        public double PSI_S_Split { get; set; }

        /// <summary>
        /// Psire_Split
        /// </summary>
        public double PSI_RE_Split { get; set; }

        /// <summary>
        /// PsiH_Split
        /// </summary>
        public double PSI_H_Split { get; set; }

        /// <summary>
        /// EccN_Split
        /// </summary>
        public double Ecc_N_Split { get; set; }

        /// <summary>
        /// Psiec_NSplit
        /// </summary>
        public double PSI_EC_Split { get; set; }

        /// <summary>
        /// gamma_N_Split
        /// </summary>
        public double Gamma_Split { get; set; }

        /// <summary>
        /// gamma_N_Split_Inv
        /// </summary>
        public double Gamma_Split_Inv { get; set; }

        /// <summary>
        /// gamma inst
        /// </summary>
        public double Gamma_Inst_Split_Inv { get; set; }

        /// <summary>
        /// gamma c
        /// </summary>
        public double Gamma_C_Split_Inv { get; set; }

        /// <summary>
        /// N_RK_Split from line 7130
        /// </summary>
        private double n_RK_Split;
        /// <summary>
        /// N_RK_Split from line 7130
        /// </summary>
        public double N_RK_Split
        {
            get { return n_RK_Split; }
            set
            {
                // Both units keep two decimals.
                if (value != n_RK_Split)
                {
                    // Current design unit is English.
                    if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnits.EnglishInch)
                    {
                        n_RK_Split = Math.Round(value, 2);
                    }
                    // Current design unit is Metric.
                    else
                    {
                        n_RK_Split = Math.Round(value, 2);
                    }
                }
            }
        }

        /// <summary>
        /// N_RK_F_Split
        /// </summary>
        private double n_RK_F_Split;
        /// <summary>
        /// N_RK_F_Split
        /// </summary>
        public double N_RK_F_Split
        {
            get { return n_RK_F_Split; }
            set
            {
                // Both units keep two decimals.
                if (value != n_RK_F_Split)
                {
                    // Current design unit is English.
                    if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnits.EnglishInch)
                    {
                        n_RK_F_Split = Math.Round(value, 2);
                    }
                    // Current design unit is Metric.
                    else
                    {
                        n_RK_F_Split = Math.Round(value, 2);
                    }
                }
            }
        }

        /// <summary>
        /// N_RD_Split
        /// </summary>
        private double n_RD_Split;
        /// <summary>
        /// N_RD_Split
        /// </summary>
        public double N_RD_Split
        {
            get { return n_RD_Split; }
            set
            {
                // Both units keep two decimals.
                if (value != n_RD_Split)
                {
                    // Current design unit is English.
                    if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnits.EnglishInch)
                    {
                        n_RD_Split = Math.Round(value, 2);
                    }
                    // Current design unit is Metric.
                    else
                    {
                        n_RD_Split = Math.Round(value, 2);
                    }
                }
            }
        }

        /// <summary>
        /// N_ED_Split
        /// </summary>
        private double n_ED_Split;
        /// <summary>
        /// N_ED_Split
        /// </summary>
        public double N_ED_Split
        {
            get { return n_ED_Split; }
            set
            {
                // Both units keep two decimals.
                if (value != n_ED_Split)
                {
                    // Current design unit is English.
                    if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnits.EnglishInch)
                    {
                        n_ED_Split = Math.Round(value, 2);
                    }
                    // Current design unit is Metric.
                    else
                    {
                        n_ED_Split = Math.Round(value, 2);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Calculated DCR as a convenience
        /// </summary>
        public double DCR { get; set; }

        /// <summary>
        /// Is Reportable if capacity is not zero
        /// </summary>
        public bool IsReported { get; set; }
    }
}
