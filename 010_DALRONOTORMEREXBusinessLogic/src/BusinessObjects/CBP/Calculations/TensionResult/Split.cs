/*
 * Holds the inputs, factors and result of a splitting check in tension. The critical edge and
 * spacing distances and the two areas round to whole numbers in English units and to 2 decimals
 * otherwise. The unit is read from Globals.Default.ToCurrentDesignUnit at the moment each value is
 * set. The four forces round to 2 decimals in either unit, and the factors keep their raw values.
 * It carries no Validations list or IsValid flag.
 */
using System;
using System.Xml.Serialization;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.TensionResult
{
    [Serializable]
    public class Split
    {
        /// <summary>
        /// Backing fields store already-rounded values; nothing rounds them again if the design
        /// unit changes afterwards.
        /// </summary>
        private double c_CR_SP_Split;
        private double s_CR_SP_Split;
        private double n_RK_0_Split;
        private double area_ACT_Split;
        private double area_REF_Split;
        private double n_RK_Split;
        private double n_RK_F_Split;
        private double n_RD_Split;
        private double n_ED_Split;

        public double C_CR_SP_Split
        {
            get => c_CR_SP_Split;
            set
            {
                // Only an exact match with the stored value skips the write; any other input is
                // rounded and written.
                if (value != c_CR_SP_Split)
                {
                    // In English 152.5 becomes 152, since Math.Round sends midpoints to the even
                    // neighbour by default. For any other unit value, 152.456 becomes 152.46.
                    if (Globals.Default.ToCurrentDesignUnit == (int)Unit.English)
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

        /// <summary>
        /// The critical spacing follows the same whole-number or 2-decimal rule as C_CR_SP_Split.
        /// </summary>
        public double S_CR_SP_Split
        {
            get => s_CR_SP_Split;
            set
            {
                if (value != s_CR_SP_Split)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)Unit.English)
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

        /// <summary>
        /// Rounded to 2 decimals in either unit, as are N_RK_Split, N_RK_F_Split, N_RD_Split and
        /// N_ED_Split.
        /// </summary>
        public double N_RK_0_Split
        {
            get => n_RK_0_Split;
            set
            {
                if (value != n_RK_0_Split)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)Unit.English)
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

        /// <summary>
        /// Areas use the distance rule: 3104.6 is stored as 3105 in English, or kept as 3104.6
        /// otherwise.
        /// </summary>
        public double Area_ACT_Split
        {
            get => area_ACT_Split;
            set
            {
                if (value != area_ACT_Split)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)Unit.English)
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

        /// <summary>
        /// Same rounding as Area_ACT_Split, so any value later derived from the two uses the
        /// rounded areas.
        /// </summary>
        public double Area_REF_Split
        {
            get => area_REF_Split;
            set
            {
                if (value != area_REF_Split)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)Unit.English)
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

        /// <summary>
        /// The factors and partial-safety values from here to N_RK_Split are stored exactly as
        /// given.
        /// </summary>
        public double PSI_S_Split { get; set; }
        public double PSI_RE_Split { get; set; }
        public double PSI_H_Split { get; set; }
        public double Ecc_N_Split { get; set; }
        public double PSI_EC_Split { get; set; }
        public double Gamma_Split { get; set; }
        public double Gamma_Split_Inv { get; set; }
        public double Gamma_Inst_Split_Inv { get; set; }
        public double Gamma_C_Split_Inv { get; set; }

        public double N_RK_Split
        {
            get => n_RK_Split;
            set
            {
                if (value != n_RK_Split)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int) Unit.English)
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

        public double N_RK_F_Split
        {
            get => n_RK_F_Split;
            set
            {
                if (value != n_RK_F_Split)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int) Unit.English)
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

        public double N_RD_Split
        {
            get => n_RD_Split;
            set
            {
                if (value != n_RD_Split)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)Unit.English)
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

        /// <summary>
        /// A demand of 12.3456 is stored as 12.35 in either unit.
        /// </summary>
        public double N_ED_Split
        {
            get => n_ED_Split;
            set
            {
                if (value != n_ED_Split)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)Unit.English)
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
        /// A plain property; it is not computed from N_ED_Split and N_RD_Split here.
        /// </summary>
        public double DCR { get; set; }

        public bool IsReported { get; set; }
    }
}
