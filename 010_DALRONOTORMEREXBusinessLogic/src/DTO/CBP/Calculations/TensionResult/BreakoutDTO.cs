/*
 * Holds the concrete breakout check in tension: the actual and reference areas, basic and nominal
 * strengths, psi, alpha and gamma factors, critical distances, demand, capacity and ratios. Most
 * numeric setters round using the design unit read from Globals.Default at assignment time. Areas
 * and critical distances keep three decimals under metric and none under imperial. Demand and
 * Capacity keep two decimals under imperial and none under metric. The strengths keep two decimals
 * under either unit.
 */
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.Calculations.TensionResult
{
    public class BreakoutDTO
    {
        public double LambdaA { get; set; }

        private double areaAct;
        /// <summary>
        /// An imperial 1234.5 becomes 1234, since halves round to even, and a metric 1234.5678
        /// becomes 1234.568.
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
                        areaAct = Math.Round(value, 3);
                    }
                }
            }
        }

        private double areaRef;
        /// <summary>
        /// Rounds exactly like AreaAct.
        /// </summary>
        public double AreaRef
        {
            get { return areaRef; }
            set
            {
                if (value != areaRef)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)Enums.eUnits.imperial)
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

        private double strengthBasic;
        /// <summary>
        /// Both branches round to two decimals, so the design unit does not affect the stored
        /// value; 18.756 becomes 18.76.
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

        public double PsiECN { get; set; }

        public double PsiEDN { get; set; }

        public bool IsValid { get; set; }

        public bool IsReported { get; set; }

        public double PsiCN { get; set; }

        public double PsiCPN { get; set; }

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

        public double PhiConcrete { get; set; }

        public double PhiSeismic { get; set; }

        private double demand;
        /// <summary>
        /// Two decimals under imperial and whole numbers otherwise. A metric 13.5 becomes 14.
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
        /// No initializer, so it starts at 0, unlike BondDTO where it starts at 1.0.
        /// </summary>
        public double RCSA { get; set; }

        public double DCRNBreakout1 { get; set; }

        /// <summary>
        /// Created empty at construction, so messages can be added without a null check.
        /// </summary>
        public List<string> Validations { get; set; } = new List<string>();

        private double cCRNBreakout;
        /// <summary>
        /// Whole numbers under imperial and three decimals otherwise. An imperial 9.4 becomes 9,
        /// and a metric 0.37456 becomes 0.375.
        /// </summary>
        public double CCRNBreakout
        {
            get { return cCRNBreakout; }
            set
            {
                if (value != cCRNBreakout)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)Enums.eUnits.imperial)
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

        private double sCRNBreakout;
        /// <summary>
        /// Rounds exactly like CCRNBreakout.
        /// </summary>
        public double SCRNBreakout
        {
            get { return sCRNBreakout; }
            set
            {
                if (value != sCRNBreakout)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)Enums.eUnits.imperial)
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

        public double K1 { get; set; }

        public double PsiNS { get; set; }

        public double PsiNRE { get; set; }

        /// <summary>
        /// PsiNECx, PsiNECy and PsiNEC are independent properties, and none is derived from the
        /// others here, so each must be set.
        /// </summary>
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
    }
}
