/*
 * Serializable result record for shear pryout, with three groups of members: those without a
 * suffix or with a Pryout suffix, those ending in BO, and those ending in BR. Several properties
 * round on assignment using Globals.Default.ToCurrentDesignUnit at the time of the set, and the
 * precision differs per property. Demand and Capacity keep 2 decimals for Metric and none
 * otherwise, SCRNPBO and CCRNPBO do the reverse, and the N and Tau values keep 2 decimals either
 * way. Shear reads DCR by reflection and sets IsReported when this result governs.
 */
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.ShearResult
{
    [Serializable]
    public class Pryout
    {
        /// <summary>
        /// Pryout Properties
        /// </summary>
        public double Demand
        {
            get
            {
                return this.demand;
            }
            set
            {
                if (value != this.demand)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnitEnum.Metric)
                    {
                        this.demand = Math.Round(value, 2);
                    }
                    else
                    {
                        this.demand = Math.Round(value, 0);
                    }
                }
            }
        }
        private double demand;
        /// <summary>
        /// Uses the same rounding as Demand, based on the unit active at assignment. A later unit
        /// change does not re-round the stored value.
        /// </summary>
        public double Capacity
        {
            get
            {
                return this.capacity;
            }
            set
            {
                if (value != this.capacity)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnitEnum.Metric)
                    {
                        this.capacity = Math.Round(value, 2);
                    }
                    else
                    {
                        this.capacity = Math.Round(value, 0);
                    }
                }
            }
        }
        private double capacity;
        /// <summary>
        /// Shear finds this through reflection by name, so it must remain a public double property
        /// called DCR.
        /// </summary>
        public double DCR { get; set; }
        public double RCSA { get; set; }
        public double PhiConcrete { get; set; }
        public double NominalPryout { get; set; }
        public double StrenghtNominal { get; set; }
        public double StrengthBasic { get; set; }
        public double Kcp { get; set; }
        public bool IsValid { get; set; }
        /// <summary>
        /// Shear.UtilizationForReport sets this to true when this DCR equals the shear maximum. It
        /// is never cleared here.
        /// </summary>
        public bool IsReported { get; set; }
        /// <summary>
        /// Has no initializer, so it is null until assigned, and code that adds messages has to
        /// create the list first.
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
        private double area_ACT_Pryout;
        /// <summary>
        /// Rounded to a whole number on every set, with no unit or equality check. Halves round to
        /// even, so 1250.5 stores 1250.
        /// </summary>
        public double Area_ACT_Pryout
        {
            get
            {
                return this.area_ACT_Pryout;
            }
            set { this.area_ACT_Pryout = Math.Round(value, 0); }
        }
        private double area_REF_Pryout;
        /// <summary>
        /// Uses the same whole-number rounding as Area_ACT_Pryout.
        /// </summary>
        public double Area_REF_Pryout
        {
            get
            {
                return this.area_REF_Pryout;
            }
            set { this.area_REF_Pryout = Math.Round(value, 0); }
        }
        public double PSI_N_S_Pryout { get; set; }
        public double PSI_N_RE_Pryout { get; set; }
        public double PSI_N_ECx_Pryout { get; set; }
        public double PSI_N_ECy_Pryout { get; set; }
        public double PSI_N_EC_Pryout { get; set; }
        public double PSI_N_M_Pryout { get; set; }

        private double n_RK_Pryout;
        /// <summary>
        /// Rounds to 2 decimals in both unit branches, so the active unit makes no difference.
        /// </summary>
        public double N_RK_Pryout
        {
            get
            {
                return this.n_RK_Pryout;
            }
            set
            {
                if (value != this.n_RK_Pryout)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnitEnum.Metric)
                    {
                        this.n_RK_Pryout = Math.Round(value, 2);
                    }
                    else
                    {
                        this.n_RK_Pryout = Math.Round(value, 2);
                    }
                }
            }
        }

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

        public double EffectiveEmbedmentPrime { get; set; }

        
        private double tauRKBO;
        /// <summary>
        /// Keeps 2 decimals in either unit, as N_RK_Pryout does.
        /// </summary>
        public double TauRKBO
        {
            get
            {
                return this.tauRKBO;
            }
            set
            {
                if (value != this.tauRKBO)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnitEnum.Metric)
                    {
                        this.tauRKBO = Math.Round(value, 2);
                    }
                    else
                    {
                        this.tauRKBO = Math.Round(value, 2);
                    }
                }
            }
        }
        public double AlphaSusBO { get; set; }
        public double PSISUS0BO { get; set; }
        public double PSISUSBO { get; set; }

        private double nRK0BO;
        /// <summary>
        /// Keeps 2 decimals in either unit.
        /// </summary>
        public double NRK0BO
        {
            get
            {
                return this.nRK0BO;
            }
            set
            {
                if (value != this.nRK0BO)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnitEnum.Metric)
                    {
                        this.nRK0BO = Math.Round(value, 2);
                    }
                    else
                    {
                        this.nRK0BO = Math.Round(value, 2);
                    }
                }
            }
        }

        private double sCRNPBO;
        /// <summary>
        /// The precision is the reverse of Demand's: Metric rounds to a whole number and any other
        /// unit keeps 2 decimals. For example, 152.4 stores 152 under Metric, and 6.257 stores 6.26
        /// otherwise.
        /// </summary>
        public double SCRNPBO
        {
            get
            {
                return this.sCRNPBO;
            }
            set
            {
                if (value != this.sCRNPBO)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnitEnum.Metric)
                    {
                        this.sCRNPBO = Math.Round(value, 0);
                    }
                    else
                    {
                        this.sCRNPBO = Math.Round(value, 2);
                    }
                }
            }
        }

        private double cCRNPBO;
        /// <summary>
        /// Uses the same reversed precision as SCRNPBO: whole numbers for Metric and 2 decimals for
        /// other units.
        /// </summary>
        public double CCRNPBO
        {
            get
            {
                return this.cCRNPBO;
            }
            set
            {
                if (value != this.cCRNPBO)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnitEnum.Metric)
                    {
                        this.cCRNPBO = Math.Round(value, 0);
                    }
                    else
                    {
                        this.cCRNPBO = Math.Round(value, 2);
                    }
                }
            }
        }



        /// <summary>
        /// These are plain properties with no rounding, unlike Area_ACT_Pryout and Area_REF_Pryout.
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
        public double NRKBO { get; set; }

        /// <summary>
        /// Breakout-Pryout Properties
        /// </summary>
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

        private double nRK0PryoutBR;
        /// <summary>
        /// Rounds to 2 decimals in either unit, while the other BR members around it are stored
        /// without rounding.
        /// </summary>
        public double NRK0PryoutBR
        {
            get
            {
                return this.nRK0PryoutBR;
            }
            set
            {
                if (value != this.nRK0PryoutBR)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnitEnum.Metric)
                    {
                        this.nRK0PryoutBR = Math.Round(value, 2);
                    }
                    else
                    {
                        this.nRK0PryoutBR = Math.Round(value, 2);
                    }
                }
            }
        }

        /// <summary>
        /// Stored exactly as given, with no rounding.
        /// </summary>
        public double NRKPryoutBR { get; set; }
    }
}
