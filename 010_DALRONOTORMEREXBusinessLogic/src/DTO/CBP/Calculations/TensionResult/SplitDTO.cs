/*
 * Holds the splitting check: critical edge and spacing, areas, psi and gamma factors,
 * characteristic, design and acting forces, and the ratio. Most numeric setters round using the
 * design unit read from Globals.Default when the value is assigned. Distances and areas keep two
 * decimals under metric and none under imperial. Every force property keeps two decimals under
 * either unit. Unlike the sibling result holders, it has no Validations list or IsValid flag.
 */
using DALRONO.TORMEREX.Shared;
using System;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.Calculations.TensionResult
{
    public class SplitDTO
    {
        private double c_CR_SP_Split;
        /// <summary>
        /// Whole numbers under imperial and two decimals otherwise. An imperial 7.6 becomes 8, and
        /// a metric 0.456 becomes 0.46.
        /// </summary>
        public double C_CR_SP_Split
        {
            get { return c_CR_SP_Split; }
            set
            {
                if (value != c_CR_SP_Split)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)Enums.eUnits.imperial)
                    {
                        c_CR_SP_Split = Math.Round(value, 0);
                    }
                    else
                    {
                        c_CR_SP_Split = Math.Round(value, 2);
                    }
                }
            }
        }

        private double s_CR_SP_Split;
        /// <summary>
        /// Rounds exactly like C_CR_SP_Split.
        /// </summary>
        public double S_CR_SP_Split
        {
            get { return s_CR_SP_Split; }
            set
            {
                if (value != s_CR_SP_Split)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)Enums.eUnits.imperial)
                    {
                        s_CR_SP_Split = Math.Round(value, 0);
                    }
                    else
                    {
                        s_CR_SP_Split = Math.Round(value, 2);
                    }
                }
            }
        }

        public double Alpha_EQ_N_Split { get; set; }

        private double n_RK_0_Split;
        /// <summary>
        /// Both branches round to two decimals, so the design unit does not matter; 25.678 becomes
        /// 25.68.
        /// </summary>
        public double N_RK_0_Split
        {
            get { return n_RK_0_Split; }
            set
            {
                if (value != n_RK_0_Split)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)Enums.eUnits.imperial)
                    {
                        n_RK_0_Split = Math.Round(value, 2);
                    }
                    else
                    {
                        n_RK_0_Split = Math.Round(value, 2);
                    }
                }
            }
        }

        private double area_ACT_Split;
        /// <summary>
        /// An imperial 150.5 becomes 150, since halves round to even, and a metric 150.567 becomes
        /// 150.57.
        /// </summary>
        public double Area_ACT_Split
        {
            get { return area_ACT_Split; }
            set
            {
                if (value != area_ACT_Split)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)Enums.eUnits.imperial)
                    {
                        area_ACT_Split = Math.Round(value, 0);
                    }
                    else
                    {
                        area_ACT_Split = Math.Round(value, 2);
                    }
                }
            }
        }

        private double area_REF_Split;
        /// <summary>
        /// Rounds exactly like Area_ACT_Split.
        /// </summary>
        public double Area_REF_Split
        {
            get { return area_REF_Split; }
            set
            {
                if (value != area_REF_Split)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)Enums.eUnits.imperial)
                    {
                        area_REF_Split = Math.Round(value, 0);
                    }
                    else
                    {
                        area_REF_Split = Math.Round(value, 2);
                    }
                }
            }
        }

        public double PSI_S_Split { get; set; }

        public double PSI_RE_Split { get; set; }

        public double PSI_H_Split { get; set; }

        public double Ecc_N_Split { get; set; }

        public double PSI_EC_Split { get; set; }

        /// <summary>
        /// Gamma_Split and its three inverse values are stored as given; none is computed from
        /// another here.
        /// </summary>
        public double Gamma_Split { get; set; }

        public double Gamma_Split_Inv { get; set; }

        public double Gamma_Inst_Split_Inv { get; set; }

        public double Gamma_C_Split_Inv { get; set; }

        private double n_RK_Split;
        /// <summary>
        /// Two decimals under either unit, like N_RK_0_Split.
        /// </summary>
        public double N_RK_Split
        {
            get { return n_RK_Split; }
            set
            {
                if (value != n_RK_Split)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)Enums.eUnits.imperial)
                    {
                        n_RK_Split = Math.Round(value, 2);
                    }
                    else
                    {
                        n_RK_Split = Math.Round(value, 2);
                    }
                }
            }
        }

        private double n_RK_F_Split;
        /// <summary>
        /// Two decimals under either unit.
        /// </summary>
        public double N_RK_F_Split
        {
            get { return n_RK_F_Split; }
            set
            {
                if (value != n_RK_F_Split)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)Enums.eUnits.imperial)
                    {
                        n_RK_F_Split = Math.Round(value, 2);
                    }
                    else
                    {
                        n_RK_F_Split = Math.Round(value, 2);
                    }
                }
            }
        }

        private double n_RD_Split;
        /// <summary>
        /// Two decimals under either unit, so the design and acting forces carry the same
        /// precision.
        /// </summary>
        public double N_RD_Split
        {
            get { return n_RD_Split; }
            set
            {
                if (value != n_RD_Split)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)Enums.eUnits.imperial)
                    {
                        n_RD_Split = Math.Round(value, 2);
                    }
                    else
                    {
                        n_RD_Split = Math.Round(value, 2);
                    }
                }
            }
        }

        private double n_ED_Split;
        /// <summary>
        /// Two decimals under either unit.
        /// </summary>
        public double N_ED_Split
        {
            get { return n_ED_Split; }
            set
            {
                if (value != n_ED_Split)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)Enums.eUnits.imperial)
                    {
                        n_ED_Split = Math.Round(value, 2);
                    }
                    else
                    {
                        n_ED_Split = Math.Round(value, 2);
                    }
                }
            }
        }

        /// <summary>
        /// Stored as given; it is not derived here from N_ED_Split or N_RD_Split.
        /// </summary>
        public double DCR { get; set; }

        public bool IsReported { get; set; }
    }
}
