/*
 * Collects the inputs and results of a shear breakout check. Most members are plain
 * auto-properties stored as given. Several setters round the incoming value using
 * Globals.Default.CurrentDesignUnit as read at assignment time, so the precision kept depends on
 * the unit active when the value was set, not when it is read. Math.Round here uses its default
 * midpoint rule, rounding halves to even: 12345.5 becomes 12346 but 12344.5 becomes 12344.
 */
using DALRONO.TORMEREX.Shared;
using System;


namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP
{
    public class BreakoutDTO
    {
        public double Caone_Max_Prime { get; set; }

        private double avco;
        /// <summary>
        /// Metric keeps whole units and any other unit keeps two decimals: metric 1234.56 is stored
        /// as 1235, and otherwise 12.3456 is stored as 12.35.
        /// </summary>
        public double Avco
        {
            get { return avco; }
            set
            {
                // The comparison is against the already-rounded stored value, so only an exactly
                // equal value skips the write. Assigning 0 to a new object stores nothing, which
                // leaves the default 0.
                if (value != avco)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)ConcreteLibrary.ConcreteStrengthDesignUnit.Metric)
                    {
                        avco = Math.Round(value, 0);
                    }
                    else
                    {
                        avco = Math.Round(value, 2);
                    }
                }

            }
        }

        private double avc;
        /// <summary>
        /// Rounds the same way as Avco: whole units for metric, two decimals otherwise.
        /// </summary>
        public double Avc
        {
            get { return avc; }
            set
            {
                if (value != avc)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)ConcreteLibrary.ConcreteStrengthDesignUnit.Metric)
                    {
                        avc = Math.Round(value, 0);
                    }
                    else
                    {
                        avc = Math.Round(value, 2);
                    }

                }
            }
        }



        private double vu;
        /// <summary>
        /// The precision is reversed compared with Avco: two decimals for metric and whole units
        /// otherwise, so an imperial 1520.7 is stored as 1521.
        /// </summary>
        public double Vu
        {
            get { return vu; }
            set
            {
                if (value != vu)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)ConcreteLibrary.ConcreteStrengthDesignUnit.Metric)
                    {
                        vu = Math.Round(value, 2);
                    }
                    else
                    {
                        vu = Math.Round(value, 0);
                    }
                }
            }
        }

        /// <summary>
        /// These values are stored exactly as assigned, with no unit-based rounding. This means
        /// Vcbg keeps full precision while PHI_Vcbg below is rounded.
        /// </summary>
        public double Vb { get; set; }
        public double PSI_EC_V { get; set; }

        public double PSI_ED_V { get; set; }
        public double PSI_C_V { get; set; }
        public double PSI_H_V { get; set; }
        public double Vcbg { get; set; }

        private double pHI_Vcbg;
        /// <summary>
        /// Rounds like Vu: two decimals for metric and whole units otherwise.
        /// </summary>
        public double PHI_Vcbg
        {
            get { return pHI_Vcbg; }
            set
            {
                if (value != pHI_Vcbg)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)ConcreteLibrary.ConcreteStrengthDesignUnit.Metric)
                    {
                        pHI_Vcbg = Math.Round(value, 2);
                    }
                    else
                    {
                        pHI_Vcbg = Math.Round(value, 0);
                    }

                }
            }
        }

        public double PHI_V_Breakout { get; set; }
        public double DCR_V_Breakout { get; set; }
        public int Critical_Edge { get; set; }
        public double A_Length_B { get; set; }
        public double Vb_Strength_1 { get; set; }

        private double caone_Min_Prime;
        /// <summary>
        /// Rounds like Avco: whole units for metric and two decimals otherwise. Caone_Min next to
        /// it is not rounded.
        /// </summary>
        public double Caone_Min_Prime
        {
            get { return caone_Min_Prime; }
            set
            {
                if (value != caone_Min_Prime)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)ConcreteLibrary.ConcreteStrengthDesignUnit.Metric)
                    {
                        caone_Min_Prime = Math.Round(value, 0);
                    }
                    else
                    {
                        caone_Min_Prime = Math.Round(value, 2);
                    }
                }
            }
        }
        public double Caone_Min { get; set; }
        public int Capacity_Factor { get; set; }
        public double PSI_S_V { get; set; }
        public double Gamma { get; set; }
        public double Alpha_EQ { get; set; }
        public double Alpha_Gap { get; set; }
        public double Disp_DLS_V { get; set; }
        public double Disp_DLS_V_Anc { get; set; }
        public double PSI_Alpha_V { get; set; }




        private double v_RD;
        /// <summary>
        /// Both branches round to two decimals, so the unit has no effect on the stored value;
        /// V_ED, V_RK and V_RK_0 behave the same way.
        /// </summary>
        public double V_RD
        {
            get { return v_RD; }
            set
            {
                if (value != v_RD)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)ConcreteLibrary.ConcreteStrengthDesignUnit.Metric)
                    {
                        v_RD = Math.Round(value, 2);
                    }
                    else
                    {
                        v_RD = Math.Round(value, 2);
                    }
                }
            }
        }

        private double v_ED;

        public double V_ED
        {
            get { return v_ED; }
            set
            {
                if (value != v_ED)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)ConcreteLibrary.ConcreteStrengthDesignUnit.Metric)
                    {
                        v_ED = Math.Round(value, 2);
                    }
                    else
                    {
                        v_ED = Math.Round(value, 2);
                    }
                }

            }
        }


        private double v_RK_F;
        /// <summary>
        /// Unlike its neighbours, this one is unit-dependent: whole units for metric and two
        /// decimals otherwise.
        /// </summary>
        public double V_RK_F
        {
            get { return v_RK_F; }
            set
            {
                if (value != v_RK_F)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)ConcreteLibrary.ConcreteStrengthDesignUnit.Metric)
                    {
                        v_RK_F = Math.Round(value, 0);
                    }
                    else
                    {
                        v_RK_F = Math.Round(value, 2);
                    }
                }
            }
        }


        private double v_RK;
        public double V_RK
        {
            get { return v_RK; }
            set
            {
                if (value != v_RK)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)ConcreteLibrary.ConcreteStrengthDesignUnit.Metric)
                    {
                        v_RK = Math.Round(value, 2);
                    }
                    else
                    {
                        v_RK = Math.Round(value, 2);
                    }
                }
            }
        }

        private double v_RK_0;
        public double V_RK_0
        {
            get { return v_RK_0; }
            set
            {
                if (value != v_RK_0)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)ConcreteLibrary.ConcreteStrengthDesignUnit.Metric)
                    {
                        v_RK_0 = Math.Round(value, 2);
                    }
                    else
                    {
                        v_RK_0 = Math.Round(value, 2);
                    }
                }
            }
        }

        /// <summary>
        /// These factors are stored as assigned, without rounding.
        /// </summary>
        public double PSI_RE_Breakout { get; set; }
        public double Alpha_V_Breakout { get; set; }
        public double Beta_V_Breakout { get; set; }
        public double Gamma_Inv { get; set; }
        public double Gamma_Inst_Inv { get; set; }
        public double Gamma_C_Inv { get; set; }
    }

}
