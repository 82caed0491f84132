/*
 * Holds the inputs, factors and result of a bond strength check, rounding several values as they
 * are set. Areas and the critical distance get a precision chosen from
 * Globals.Default.ToCurrentDesignUnit at assignment time. Strengths, demand and capacity use 2
 * decimals in either unit. A value set before the unit changes therefore keeps its old precision.
 * Validations starts as an empty list and RCSA starts at 1.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.TensionResult
{
    [Serializable]
    public class Bond
    {
        /// <summary>
        /// Backing fields hold already-rounded values; reading a property never rounds again.
        /// </summary>
        private double areaRef;
        private double areaAct;
        private double strengthBasic;
        private double strengthNominal;
        private double demand;
        private double capacity;
        private double tauRK;
        private double cCRNP;
        private double _alphaSeismic_N;

        public double LambdaA { get; set; }
        public double CNa { get; set; }
        public double AreaRef
        {
            get => areaRef;
            set
            {
                // The write is skipped only when the incoming value exactly equals the stored one.
                // A raw value that merely rounds to it is still rounded and written, giving the
                // same result.
                if (value != areaRef)
                {
                    // Any unit value other than English takes the else branch. In English an area
                    // of 1234.5 is stored as 1234, because Math.Round sends midpoints to the even
                    // neighbour by default. Otherwise 1234.567 becomes 1234.57.
                    if (Globals.Default.ToCurrentDesignUnit == (int)Unit.English)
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

        public double AreaAct
        {
            get => areaAct;
            set
            {
                if (value != areaAct)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)Unit.English)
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

        /// <summary>
        /// Rounds to 2 decimals whichever unit is current, e.g. 5432.678 becomes 5432.68.
        /// </summary>
        public double StrengthBasic
        {
            get => strengthBasic;
            set
            {
                if (value != strengthBasic)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)Unit.English)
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

        /// <summary>
        /// Same 2-decimal rounding as StrengthBasic in either unit.
        /// </summary>
        public double StrengthNominal
        {
            get => strengthNominal;
            set
            {
                if (value != strengthNominal)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)Unit.English)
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

        /// <summary>
        /// Rounded to 2 decimals in both unit systems (lb, kN). For example,
        /// 12.345 is kept as 12.35 (rounding the binary value).
        /// </summary>
        public double Demand
        {
            get => demand;
            set
            {
                if (value != demand)
                {
                    demand = Math.Round(value, 2);
                }
            }
        }

        /// <summary>
        /// Rounded like Demand: 2 decimals in both unit systems.
        /// </summary>
        public double Capacity
        {
            get => capacity;
            set
            {
                if (value != capacity)
                {
                    capacity = Math.Round(value, 2);
                }
            }
        }

        public double DCR { get; set; }

        public bool IsValid { get; set; }

        public bool IsReported { get; set; }

        public double EmbedmentEffectivePrime { get; set; }

        /// <summary>
        /// Stored to 2 decimals in English and 3 otherwise, so 12.3456 becomes 12.35 or 12.346.
        /// </summary>
        public double TauRK
        {
            get => tauRK;
            set
            {
                if (value != tauRK)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)Unit.English)
                    {
                        tauRK = Math.Round(value,2);
                    }
                    else
                    {
                        tauRK = Math.Round(value,3);
                    }
                }
            }
        }
        public double AlphaEQN { get; set; }
        public double AlphaSus { get; set; }
        public double PSISUS0 { get; set; }
        public double PSISUS { get; set; }
        public double SCRNP { get; set; }
        /// <summary>
        /// Whole numbers in English and 3 decimals otherwise: 153.4567 becomes 153 or 153.457.
        /// </summary>
        public double CCRNP
        {
            get => cCRNP;
            set
            {
                if (value != cCRNP)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)Unit.English)
                    {
                        cCRNP = Math.Round(value,0);
                    }
                    else
                    {
                        cCRNP = Math.Round(value, 3);
                    }
                }

            }
        }

        /// <summary>
        /// Stored exactly as given, with no rounding; the guard does not change the outcome.
        /// </summary>
        public double AlphaSeismic_N
        {
            get => _alphaSeismic_N;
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
        public double PSIEC { get; set; }
        public double GammaN { get; set; }
        public double GammaNInv { get; set; }
        public double GammaInstNInv { get; set; }
        public double GammaCNInv { get; set; }
        /// <summary>
        /// Starts as an empty list, so messages can be added without a null check.
        /// </summary>
        public List<string> Validations { get; set; } = new List<string>();

        /// <summary>
        /// Defaults to 1 rather than 0, so a Bond whose RCSA is never assigned reads 1.
        /// </summary>
        public double RCSA { get; set; } = 1;
    }
}
