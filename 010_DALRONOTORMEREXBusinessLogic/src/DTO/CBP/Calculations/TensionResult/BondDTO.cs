/*
 * Holds the bond check: areas, basic and nominal strengths, the psi, alpha and gamma factors,
 * demand, capacity, ratio and validation state. Several setters round the incoming value using the
 * design unit read from Globals.Default at set time, so a stored value keeps the precision of the
 * unit in force when it was written. The precision differs per property: areas and CCRNP lose
 * decimals under imperial, while Demand and Capacity lose them under metric. RCSA starts at 1.0,
 * and Validations starts as an empty list.
 */
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.Calculations.TensionResult
{
    public class BondDTO
    {
        private double areaRef;

        public double LambdaA { get; set; }

        public double CNa { get; set; }

        /// <summary>
        /// Areas round to whole numbers under imperial and to two decimals otherwise. An imperial
        /// 152.6 becomes 153, and a metric 152.678 becomes 152.68.
        /// </summary>
        public double AreaRef
        {
            get { return areaRef; }
            set
            {
                // The guard compares the raw value with the already rounded field. Under metric,
                // assigning 2.004 stores 2.0, and assigning 2.004 again passes the guard and
                // stores 2.0 once more.
                if (value != areaRef)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)Enums.eUnits.imperial)
                    {
                        areaRef = Math.Round(value, 0);
                    }
                    else
                    {
                        areaRef = Math.Round(value, 2);
                    }
                }
            }
        }

        private double areaAct;
        /// <summary>
        /// Rounds exactly like AreaRef.
        /// </summary>
        public double AreaAct
        {
            get { return areaAct; }
            set
            {
                if (value != areaAct)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)Enums.eUnits.imperial)
                    {
                        areaAct = Math.Round(value, 0);
                    }
                    else
                    {
                        areaAct = Math.Round(value, 2);
                    }
                }
            }
        }

        private double strengthBasic;
        /// <summary>
        /// Both branches round to two decimals, so the stored value does not depend on the design
        /// unit; 41.237 becomes 41.24.
        /// </summary>
        public double StrengthBasic
        {
            get { return strengthBasic; }
            set
            {
                if (value != strengthBasic)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)Enums.eUnits.imperial)
                    {
                        strengthBasic = Math.Round(value, 2);
                    }
                    else
                    {
                        strengthBasic = Math.Round(value, 2);
                    }
                }
            }
        }

        public double PsiEC { get; set; }

        public double PsiED { get; set; }

        public double PsiG { get; set; }

        public double PsiCP { get; set; }

        private double strengthNominal;
        /// <summary>
        /// Also two decimals under either unit setting.
        /// </summary>
        public double StrengthNominal
        {
            get { return strengthNominal; }
            set
            {
                if (value != strengthNominal)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)Enums.eUnits.imperial)
                    {
                        strengthNominal = Math.Round(value, 2);
                    }
                    else
                    {
                        strengthNominal = Math.Round(value, 2);
                    }
                }
            }
        }

        public double PhiBond { get; set; }

        public double PhiSeismic { get; set; }

        private double demand;
        /// <summary>
        /// Two decimals under imperial, whole numbers otherwise. A metric 12.5 becomes 12 because
        /// halves round to even.
        /// </summary>
        public double Demand
        {
            get { return demand; }
            set
            {
                if (value != demand)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)Enums.eUnits.imperial)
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

        private double capacity;
        /// <summary>
        /// Rounds exactly like Demand.
        /// </summary>
        public double Capacity
        {
            get { return capacity; }
            set
            {
                if (value != capacity)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)Enums.eUnits.imperial)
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

        /// <summary>
        /// Starts at 1.0 rather than 0, so a result that never sets it carries a factor of one.
        /// </summary>
        public double RCSA { get; set; } = 1.0;

        public bool IsValid { get; set; }

        public bool IsReported { get; set; }

        /// <summary>
        /// Created empty at construction, so messages can be added without a null check.
        /// </summary>
        public List<string> Validations { get; set; } = new List<string>();

        public double EmbedmentEffectivePrime { get; set; }

        private double tauRK;
        /// <summary>
        /// Keeps two decimals under imperial and three otherwise. An imperial 1.2345 becomes 1.23,
        /// and a metric 9.87654 becomes 9.877.
        /// </summary>
        public double TauRK
        {
            get { return tauRK; }
            set
            {
                if (value != tauRK)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)Enums.eUnits.imperial)
                    {
                        tauRK = Math.Round(value, 2);
                    }
                    else
                    {
                        tauRK = Math.Round(value, 3);
                    }
                }
            }
        }

        public double AlphaEQN { get; set; }

        public double AlphaSus { get; set; }

        public double PSISUS0 { get; set; }

        public double PSISUS { get; set; }

        public double SCRNP { get; set; }

        private double cCRNP;
        /// <summary>
        /// Whole numbers under imperial and three decimals otherwise. An imperial 10.6 becomes 11,
        /// and a metric 0.12345 becomes 0.123.
        /// </summary>
        public double CCRNP
        {
            get { return cCRNP; }
            set
            {
                if (value != cCRNP)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)Enums.eUnits.imperial)
                    {
                        cCRNP = Math.Round(value, 0);
                    }
                    else
                    {
                        cCRNP = Math.Round(value, 3);
                    }
                }
            }
        }

        private double _alphaSeismic_N;
        /// <summary>
        /// Stores the value as given, with no rounding. The inequality check only skips assigning
        /// an equal value.
        /// </summary>
        public double AlphaSeismic_N
        {
            get { return _alphaSeismic_N; }
            set
            {
                if (value != _alphaSeismic_N)
                {
                    _alphaSeismic_N = value;
                }
            }
        }

        public double K3 { get; set; }

        public double TauRKC { get; set; }

        public double PSIG0 { get; set; }

        public double PSIG { get; set; }

        public double PSIS { get; set; }

        public double PSIRE { get; set; }

        /// <summary>
        /// This is separate storage from PsiEC; setting one leaves the other unchanged.
        /// </summary>
        public double PSIEC { get; set; }

        public double GammaN { get; set; }

        public double GammaNInv { get; set; }

        public double GammaInstNInv { get; set; }

        public double GammaCNInv { get; set; }
    }
}
