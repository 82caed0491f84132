/*
 * Stores the inputs, factors and results of one shear pryout check, mostly as plain properties,
 * including parallel groups of values suffixed Pryout, BO and BR. Several setters round when
 * assigned, based on Globals.Default.ToCurrentDesignUnit as read at that moment. Demand and
 * Capacity keep two decimals under unit code 2 and whole numbers otherwise, SCRNPBO and CCRNPBO do
 * the reverse, and the rounded N and tau values keep two decimals either way. The two
 * Area_*_Pryout properties are always whole numbers. The unit global must therefore be set before
 * results are written, and stored values are not re-rounded if it changes later.
 */
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.Calculations.ShearResult
{
    public class PryoutDTO
    {
        /// <summary>
        /// Backing fields for the rounding setters; all start at 0.
        /// </summary>
        private double demand;
        private double capacity;
        private double area_ACT_Pryout;
        private double area_REF_Pryout;
        private double n_RK_Pryout;
        private double tauRKBO;
        private double nRK0BO;
        private double sCRNPBO;
        private double cCRNPBO;
        private double nRK0PryoutBR;
        public double Demand
        {
            get => demand;
            set
            {
                // A value equal to the stored one is ignored, so setting 0 on a fresh object
                // changes nothing.
                if (value != demand)
                {
                    // Example: 48.756 becomes 48.76 under unit code 2 and 49 otherwise. Midpoints
                    // round to even, so 0.125 to two decimals gives 0.12.
                    if (Globals.Default.ToCurrentDesignUnit == 2)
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
        /// <summary>
        /// Same guard and rounding as Demand. DCR is a plain property and is not computed from
        /// Demand and Capacity here.
        /// </summary>
        public double Capacity
        {
            get => capacity;
            set
            {
                if (value != capacity)
                {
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
        public double RCSA { get; set; }
        public double PhiConcrete { get; set; }
        public double NominalPryout { get; set; }
        public double StrenghtNominal { get; set; }
        public double StrengthBasic { get; set; }
        public double Kcp { get; set; }
        public bool IsValid { get; set; }
        /// <summary>
        /// Set to true by ShearDTO.UtilizationForReport when pryout governs, and never reset there.
        /// </summary>
        public bool IsReported { get; set; }
        /// <summary>
        /// Unlike the lists in BreakoutDTO and SteelDTO, this one has no initializer, so it is null
        /// until a caller assigns one, and adding to it before then throws.
        /// </summary>
        public List<string> Validations { get; set; }
        public double RFactor { get; set; }
        public double K8Pryout { get; set; }
        public double AlphaEQ { get; set; }
        public double AlphaGap { get; set; }
        public double DispRatio { get; set; }
        public double VRKF { get; set; }
        public double GammaInst { get; set; }
        public double GammaC { get; set; }
        public double Gamma { get; set; }
        public double GammaInstInv { get; set; }
        public double GammaCInv { get; set; }
        public double GammaInv { get; set; }
        public double EmbedmentEffectivePrime { get; set; }
        public double K1_Pryout { get; set; }
        /// <summary>
        /// Rounded to a whole number on every assignment, with no unit check and no equality guard:
        /// 1520.5 becomes 1520 because midpoints go to even.
        /// </summary>
        public double Area_ACT_Pryout
        {
            get => area_ACT_Pryout;
            set => area_ACT_Pryout = Math.Round(value, 0);
        }
        /// <summary>
        /// Same whole-number rounding as Area_ACT_Pryout.
        /// </summary>
        public double Area_REF_Pryout
        {
            get => area_REF_Pryout;
            set => area_REF_Pryout = Math.Round(value, 0);
        }
        public double PSI_N_S_Pryout { get; set; }
        public double PSI_N_RE_Pryout { get; set; }
        public double PSI_N_ECx_Pryout { get; set; }
        public double PSI_N_ECy_Pryout { get; set; }
        public double PSI_N_EC_Pryout { get; set; }
        public double PSI_N_M_Pryout { get; set; }
        public double N_RK_0_Pryout { get; set; }
        public double Tau_RK_Pryout { get; set; }
        public double Alpha_Sus_Pryout { get; set; }
        public double PSI_SUS_0_pryout { get; set; }
        public double PSI_SUS_Pryout { get; set; }
        public double S_CR_NP_Pryout { get; set; }
        public double C_CR_NP_Pryout { get; set; }
        public double Tau_RK_C_Pryout { get; set; }
        public double PSI_G_0_Pryout { get; set; }
        public double PSI_G_Pryout { get; set; }
        public double PSI_S_Pryout { get; set; }
        public double PSI_RE_Pryout { get; set; }
        public double PSI_EC_Pryout { get; set; }
        /// <summary>
        /// Both unit branches round to two decimals, so the unit code has no effect on the stored
        /// value; TauRKBO, NRK0BO and NRK0PryoutBR work the same way.
        /// </summary>
        public double N_RK_Pryout
        {
            get => n_RK_Pryout;
            set
            {
                if (value != n_RK_Pryout)
                {
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        n_RK_Pryout = Math.Round(value, 2);
                    }
                    else
                    {
                        n_RK_Pryout = Math.Round(value, 2);
                    }
                }
            }
        }
        public double EffectiveEmbedmentPrime { get; set; }
        public double TauRKBO
        {
            get => tauRKBO;
            set
            {
                if (value != tauRKBO)
                {
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        tauRKBO = Math.Round(value, 2);
                    }
                    else
                    {
                        tauRKBO = Math.Round(value, 2);
                    }
                }
            }
        }
        public double AlphaSusBO { get; set; }
        public double PSISUS0BO { get; set; }
        public double PSISUSBO { get; set; }
        public double NRK0BO
        {
            get => nRK0BO;
            set
            {
                if (value != nRK0BO)
                {
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        nRK0BO = Math.Round(value, 2);
                    }
                    else
                    {
                        nRK0BO = Math.Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// The precision is the reverse of Demand's: whole numbers under unit code 2 and two
        /// decimals otherwise, so 87.456 is stored as 87 or as 87.46.
        /// </summary>
        public double SCRNPBO
        {
            get => sCRNPBO;
            set
            {
                if (value != sCRNPBO)
                {
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        sCRNPBO = Math.Round(value, 0);
                    }
                    else
                    {
                        sCRNPBO = Math.Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// Same reversed rounding as SCRNPBO.
        /// </summary>
        public double CCRNPBO
        {
            get => cCRNPBO;
            set
            {
                if (value != cCRNPBO)
                {
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        cCRNPBO = Math.Round(value, 0);
                    }
                    else
                    {
                        cCRNPBO = Math.Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// AreaACTBO and AreaREFBO, like the BR areas, are stored unrounded, unlike Area_ACT_Pryout
        /// and Area_REF_Pryout.
        /// </summary>
        public double AreaACTBO { get; set; }
        public double AreaREFBO { get; set; }
        public double K3BO { get; set; }
        public double TauRKCBO { get; set; }
        public double PSIG0BO { get; set; }
        public double PSIGBO { get; set; }
        public double PSISBO { get; set; }
        public double PSIREBO { get; set; }
        public double PSIECBO { get; set; }
        /// <summary>
        /// NRKBO is stored as given, unlike NRK0BO.
        /// </summary>
        public double NRKBO { get; set; }
        public double CCRNPryoutBR { get; set; }
        public double SCRNPPryoutBR { get; set; }
        public double EffectiveEmbedmentBR { get; set; }
        public double K1BR { get; set; }
        public double AreaACTBR { get; set; }
        public double AreaREFBR { get; set; }
        public double PSINSPryoutBR { get; set; }
        public double PSINREPryoutBR { get; set; }
        public double PSINECxPryoutBR { get; set; }
        public double PSINECyPryoutBR { get; set; }
        public double PSINECPryoutBR { get; set; }
        public double PSINMPryoutBR { get; set; }
        public double NRK0PryoutBR
        {
            get => nRK0PryoutBR;
            set
            {
                if (value != nRK0PryoutBR)
                {
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        nRK0PryoutBR = Math.Round(value, 2);
                    }
                    else
                    {
                        nRK0PryoutBR = Math.Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// NRKPryoutBR is stored as given, while NRK0PryoutBR above is rounded.
        /// </summary>
        public double NRKPryoutBR { get; set; }
    }
}
