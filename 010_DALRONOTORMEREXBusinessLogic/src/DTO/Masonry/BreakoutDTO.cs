using System;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry
{
    /// <summary>
    /// Breakout DTO (Data Transfer Object).
    /// </summary>
    public class BreakoutDTO
    {
        /// <summary>
        /// Rounded fields below keep only the rounded value, so reading a property back can differ
        /// from what was assigned; the digits depend on the unit system at the moment of the set,
        /// not at read time.
        /// </summary>
        private double avco;
        private double pHI_Vcbg;
        private double caone_Min_Prime;
        private double v_RD;
        private double v_ED;
        private double v_RK_F;
        private double v_RK;
        private double v_RK_0;
        private double avc;
        private double vu;

        /// <summary>
        /// Get or Set Caone_Max_Prime
        /// </summary>
        public double Caone_Max_Prime { get; set; }

        /// <summary>
        /// Get or Set Avco
        /// </summary>
        public double Avco
        {
            get { return avco; }
            set
            {
                // Equal values skip re-rounding. Changing CurrentDesignUnit later does not
                // re-round values already stored.
                if (value != avco)
                {
                    // Unit system 2 stores whole numbers here, for example 1234.567 becomes 1235;
                    // any other unit system keeps two decimals, giving 1234.57.
                    if (Shared.Globals.Default.CurrentDesignUnit == 2)
                    {
                        avco = Math.Round(value, 0);
                        return;
                    }

                    avco = Math.Round(value, 2);
                }
            }
        }

        /// <summary>
        /// Get or Set Avc
        /// </summary>
        public double Avc
        {
            get { return avc; }
            set
            {
                if (value != avc)
                {
                    if (Shared.Globals.Default.CurrentDesignUnit == 2)
                    {
                        avc = Math.Round(value, 0);
                        return;
                    }

                    avc = Math.Round(value, 2);
                }
            }
        }

        /// <summary>
        /// Get or Set Vu
        /// </summary>
        public double Vu
        {
            get { return vu; }
            set
            {
                // Vu rounds the opposite way to Avco: unit system 2 keeps two decimals, others
                // round to whole numbers, so 12.345 becomes 12.35 or 12.
                if (value != vu)
                {
                    if (Shared.Globals.Default.CurrentDesignUnit == 2)
                    {
                        vu = Math.Round(value, 2);
                        return;
                    }

                    vu = Math.Round(value, 0);
                }
            }
        }

        /// <summary>
        /// Get or Set Vb
        /// </summary>
        public double Vb { get; set; }

        /// <summary>
        /// Get or Set PSI_EC_V
        /// </summary>
        public double PSI_EC_V { get; set; }

        /// <summary>
        /// Get or Set PSI_ED_V
        /// </summary>
        public double PSI_ED_V { get; set; }

        /// <summary>
        /// Get or Set PSI_C_V
        /// </summary>
        public double PSI_C_V { get; set; }

        /// <summary>
        /// Get or Set PSI_H_V
        /// </summary>
        public double PSI_H_V { get; set; }

        /// <summary>
        /// Get or Set Vcbg
        /// </summary>
        public double Vcbg { get; set; }

        /// <summary>
        /// Get or Set PHI_V_Breakout
        /// </summary>
        public double PHI_V_Breakout { get; set; }

        /// <summary>
        /// Get or Set PHI_Vcbg
        /// </summary>
        public double PHI_Vcbg
        {
            get { return pHI_Vcbg; }
            set
            {
                // Like Vu, unit system 2 keeps two decimals and other systems store whole numbers.
                if (value != pHI_Vcbg)
                {
                    if (Shared.Globals.Default.CurrentDesignUnit == 2)
                    {
                        pHI_Vcbg = Math.Round(value, 2);
                        return;
                    }

                    pHI_Vcbg = Math.Round(value, 0);
                }
            }
        }

        /// <summary>
        /// Get or Set DCR_V_Breakout
        /// </summary>
        public double DCR_V_Breakout { get; set; }

        /// <summary>
        /// Get or Set Critical_Edge
        /// </summary>
        public int Critical_Edge { get; set; }

        /// <summary>
        /// Get or Set A_Length_B
        /// </summary>
        public double A_Length_B { get; set; }

        /// <summary>
        /// Get or Set Vb_Strength_1
        /// </summary>
        public double Vb_Strength_1 { get; set; }

        /// <summary>
        /// Get or Set Caone_Min_Prime
        /// </summary>
        public double Caone_Min_Prime
        {
            get { return caone_Min_Prime; }
            set
            {
                if (value != caone_Min_Prime)
                {
                    // Rounding matches Avco: whole numbers under unit system 2, two decimals
                    // otherwise. Caone_Max_Prime and Caone_Min are stored unrounded.
                    if (Shared.Globals.Default.CurrentDesignUnit == 2)
                    {
                        caone_Min_Prime = Math.Round(value, 0);
                        return;
                    }

                    caone_Min_Prime = Math.Round(value, 2);
                }
            }
        }

        /// <summary>
        /// Get or Set Caone_Min
        /// </summary>
        public double Caone_Min { get; set; }

        /// <summary>
        /// Get or Set Capacity_Factor
        /// </summary>
        public int Capacity_Factor { get; set; }

        /// <summary>
        /// Get or Set PSI_S_V
        /// </summary>
        public double PSI_S_V { get; set; }

        /// <summary>
        /// Get or Set Gamma
        /// </summary>
        public double Gamma { get; set; }

        /// <summary>
        /// Get or Set Alpha_EQ
        /// </summary>
        public double Alpha_EQ { get; set; }

        /// <summary>
        /// Get or Set Alpha_Gap
        /// </summary>
        public double Alpha_Gap { get; set; }

        /// <summary>
        /// Get or Set Disp_DLS_V
        /// </summary>
        public double Disp_DLS_V { get; set; }

        /// <summary>
        /// Get or Set Disp_DLS_V_Anc
        /// </summary>
        public double Disp_DLS_V_Anc { get; set; }

        /// <summary>
        /// Get or Set PSI_Alpha_V
        /// </summary>
        public double PSI_Alpha_V { get; set; }

        /// <summary>
        /// Get or Set V_RD
        /// </summary>
        public double V_RD
        {
            get { return v_RD; }
            set
            {
                // Both branches round to two decimals, so the result does not depend on the unit
                // system; 3.14159 is stored as 3.14.
                if (value != v_RD)
                {
                    if (Shared.Globals.Default.CurrentDesignUnit == 2)
                        v_RD = Math.Round(value, 2);
                    else
                        v_RD = Math.Round(value, 2);
                }
            }
        }

        /// <summary>
        /// Get or Set V_ED
        /// </summary>
        public double V_ED
        {
            get { return v_ED; }
            set
            {
                if (value != v_ED)
                {
                    if (Shared.Globals.Default.CurrentDesignUnit == 2)
                        v_ED = Math.Round(value, 2);
                    else
                        v_ED = Math.Round(value, 2);
                }
            }
        }

        /// <summary>
        /// Get or Set V_RK_F
        /// </summary>
        public double V_RK_F
        {
            get { return v_RK_F; }
            set
            {
                if (value != v_RK_F)
                {
                    // Only V_RK_F of the V_RK group drops decimals under unit system 2, for
                    // example 987.6 becomes 988; otherwise two decimals are kept.
                    if (Shared.Globals.Default.CurrentDesignUnit == 2)
                        v_RK_F = Math.Round(value, 0);
                    else
                        v_RK_F = Math.Round(value, 2);
                }
            }
        }

        /// <summary>
        /// Get or Set V_RK
        /// </summary>
        public double V_RK
        {
            get { return v_RK; }
            set
            {
                if (value != v_RK)
                {
                    if (Shared.Globals.Default.CurrentDesignUnit == 2)
                        v_RK = Math.Round(value, 2);
                    else
                        v_RK = Math.Round(value, 2);
                }
            }
        }

        /// <summary>
        /// Get or Set V_RK_0
        /// </summary>
        public double V_RK_0
        {
            get { return v_RK_0; }
            set
            {
                if (value != v_RK_0)
                {
                    if (Shared.Globals.Default.CurrentDesignUnit == 2)
                        v_RK_0 = Math.Round(value, 2);
                    else
                        v_RK_0 = Math.Round(value, 2);
                }
            }
        }

        /// <summary>
        /// Get or Set PSI_RE_Breakout
        /// </summary>
        public double PSI_RE_Breakout { get; set; }

        /// <summary>
        /// Get or Set Alpha_V_Breakout
        /// </summary>
        public double Alpha_V_Breakout { get; set; }

        /// <summary>
        /// Get or Set Beta_V_Breakout
        /// </summary>
        public double Beta_V_Breakout { get; set; }

        /// <summary>
        /// Get or Set Gamma_Inv
        /// </summary>
        public double Gamma_Inv { get; set; }

        /// <summary>
        /// Get or Set Gamma_Inst_Inv
        /// </summary>
        public double Gamma_Inst_Inv { get; set; }

        /// <summary>
        /// Get or Set Gamma_C_Inv
        /// </summary>
        public double Gamma_C_Inv { get; set; }
    }
}
