/*
 * Holds the inputs, modification factors and result of a concrete breakout check in tension. Areas
 * and the critical edge and spacing values are rounded with a precision taken from
 * Globals.Default.ToCurrentDesignUnit when they are set. Strengths, demand and capacity round to 2
 * decimals in either unit. The remaining factors are stored as given, and Validations starts as an
 * empty list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.TensionResult
{
    /// <summary>
    /// XmlRoot fixes the element name and XML namespace that XmlSerializer uses when a Breakout is
    /// serialized as the root object.
    /// </summary>
    [Serializable]
    [XmlRoot("Breakout", Namespace = "DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.TensionResult")]
    public class Breakout
    {
        /// <summary>
        /// Backing fields keep the already-rounded values that the getters return.
        /// </summary>
        private double areaAct;
        private double areaRef;
        private double strengthBasic;
        private double strengthNominal;
        private double demand;
        private double capacity;
        private double cCRNBreakout;
        private double sCRNBreakout;

        public double LambdaA { get; set; }
        public double AreaAct
        {
            get => areaAct;
            set
            {
                // Only an exact match with the stored value skips the write; any other value is
                // rounded and written.
                if (value != areaAct)
                {
                    // English areas become whole numbers, with midpoints going to the even
                    // neighbour (1234.5 becomes 1234). Any other unit value keeps 3 decimals
                    // (1234.5678 becomes 1234.568).
                    if (Globals.Default.ToCurrentDesignUnit == (int)Unit.English)
                    {
                        areaAct = Math.Round(value, 0);
                    }
                    else
                    {
                        areaAct = Math.Round(value, 3);
                    }
                }
            }
        }

        public double AreaRef
        {
            get => areaRef;
            set
            {
                if (value != areaRef)
                {
                    // Same rule as AreaAct: English areas become whole numbers, others keep 3
                    // decimals.
                    if (Globals.Default.ToCurrentDesignUnit == (int) Unit.English)
                    {
                        areaRef = Math.Round(value, 0);
                    }
                    else
                    {
                        areaRef = Math.Round(value, 3);
                    }
                }
            }
        }
        public double EffectiveEmbedmentPrime { get; set; }

        /// <summary>
        /// Rounded to 2 decimals whichever unit is current, as is StrengthNominal below.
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

        public double PsiECN { get; set; }
        public double PsiEDN { get; set; }

        public bool IsValid { get; set; }

        public bool IsReported { get; set; }
        public double PsiCN { get; set; }
        public double PsiCPN { get; set; }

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

        public double PhiConcrete { get; set; }
        public double PhiSeismic { get; set; }

        /// <summary>
        /// Rounded to 2 decimals in both unit systems (lb, kN).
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
        public double RCSA { get; set; }
        public double DCRNBreakout1 { get; set; }
        /// <summary>
        /// The critical edge distance follows the area rule: whole numbers in English, 3 decimals
        /// otherwise. So 7.84 is kept as 8 or as 7.84.
        /// </summary>
        public double CCRNBreakout
        {
            get => cCRNBreakout;
            set
            {
                if (value != cCRNBreakout)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)Unit.English)
                    {
                        cCRNBreakout = Math.Round(value, 0);
                    }
                    else
                    {
                        cCRNBreakout = Math.Round(value, 3);
                    }
                }
            }
        }

        /// <summary>
        /// The critical spacing rounds the same way as CCRNBreakout, using the unit active at the
        /// moment of assignment.
        /// </summary>
        public double SCRNBreakout
        {
            get => sCRNBreakout;
            set
            {
                if (value != sCRNBreakout)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)Unit.English)
                    {
                        sCRNBreakout = Math.Round(value, 0);
                    }
                    else
                    {
                        sCRNBreakout = Math.Round(value, 3);
                    }
                }
            }
        }

        /// <summary>
        /// From here on, the factors are stored unrounded.
        /// </summary>
        public double K1 { get; set; }
        public double PsiNS { get; set; }
        public double PsiNRE { get; set; }
        public double PsiNECx { get; set; }
        public double PsiNECy { get; set; }
        public double PsiNEC { get; set; }
        public double PsiNM { get; set; }
        public double AlphaEQN { get; set; }
        public double DispRatioBreakout { get; set; }
        public double GammaN { get; set; }
        public double GammaNBreakoutInv { get; set; }
        public double GammaInstNBreakoutInv { get; set; }
        public double GammaCNBreakoutInv { get; set; }
        
        /// <summary>
        /// Starts as an empty list, so callers can add messages directly.
        /// </summary>
        public List<string> Validations { get; set; } = new List<string>();
    }
}
