/*
 * Serializable, XML-rootable result record for a shear concrete breakout check, holding geometry,
 * modification factors, seismic factors, demand, capacity and validation data. Most members are
 * plain auto-properties. Demand, Capacity, VRK, VRD and VED round on assignment, and they read the
 * shared Globals.Default.ToCurrentDesignUnit at the moment of the set. As a result, the stored
 * precision depends on which unit is active then, and values already stored are not re-rounded
 * when the unit changes later. Shear reads DCR by reflection and sets IsReported.
 */
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.ShearResult
{
    [Serializable]
    [XmlRootAttribute("Breakout", Namespace = "DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.ShearResult")]
    public class Breakout
    {
        //New properties used in calculating Concrete Edge Break-out Strength per CSA A23.3-14 Annex D
        public double AreaRef { get; set; } //resulting projected area of the edge
        public double AreaAct { get; set; } //resulting projected area of the edge
        public double StrengthBasic { get; set; }
        public ShearConcreteBreakoutStrengthEquation StrengthBasicEquation { get; set; }
        public double PsiECV { get; set; }
        public double PsiEDV { get; set; }
        public double PsiCV { get; set; }
        public double PsiHV { get; set; }
        public double LambdaA { get; set; }
        public double StrengthNominal { get; set; } //ConcreteBreakoutStrengthN_RefShear in FastenerForm
        public double CapacityFactor { get; set; }
        public double PhiBreakout { get; set; }
        public double Caone { get; set; }
        public double CaonePrimeMax { get; set; }
        public double CaonePrime { get; set; } //CdvCalculations
        private double demand;
        /// <summary>
        /// Rounds to 2 decimals when the target unit is Metric and to a whole number for any other
        /// unit; for example, 1234.567 becomes 1234.57 or 1235. The raw value is compared with the
        /// stored rounded one, so assigning a value equal to what is stored does nothing.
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
        private double capacity;
        /// <summary>
        /// Uses the same rounding rule as Demand: 2 decimals for Metric and 0 otherwise, decided by
        /// the unit active at the moment of assignment.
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
        /// <summary>
        /// Shear finds this through reflection by the name DCR, so it must stay a public double
        /// property with that name.
        /// </summary>
        public double DCR { get; set; }
        public double RCSA { get; set; }
        public string ShearCase { get; set; }
        public string CriticalEdgeName { get; set; }
        public string ControllingCase { get; set; }
        public int CriticalEdge { get; set; }
        public double ALengthB { get; set; }
        public bool IsEdgeActive { get; set; }
        public bool IsValid { get; set; }
        /// <summary>
        /// Shear.UtilizationForReport sets this to true when this DCR equals the shear maximum.
        /// Nothing here clears it.
        /// </summary>
        public bool IsReported { get; set; }
        public double DiameterVBreakout { get; set; }
        public double DCRVBreakout1 { get; set; }
        public double Avco { get; set; }
        public double Avc { get; set; }

        private double _caoneMinPrime;
        /// <summary>
        /// Always rounds to a whole number, with no unit check and no equality check. Math.Round
        /// rounds halves to even, so 2.5 stores 2 and 3.5 stores 4.
        /// </summary>
        public double CaoneMinPrime
        {
            get { return _caoneMinPrime; }
            set { this._caoneMinPrime = Math.Round(value, 0); }
        }

        public double CaoneMin { get; set; }


        //Seismic Properties
        public double Gamma { get; set; }
        public double GammaInv { get; set; }
        public double GammaInstInv { get; set; }
        public double GammaCInv { get; set; }
        public double AlphaEQ { get; set; }
        public double AlphaGap { get; set; }
        public double DispDLSV { get; set; }
        public double DispDLSVAnc { get; set; }


        public double PSISV { get; set; } //CdVcalculations  - used in concrete breakout demand
        public double PSIECV { get; set; }  //CdVcalculations  - used in concrete breakout demand
        public double PSIHV { get; set; } //CdVcalculations  - used in concrete breakout demand      
        public double PSIAlphaV { get; set; }//CdVcalculations  - used in concrete breakout demand      
        public double PSIREBreakout { get; set; }//CdVcalculations  - used in concrete breakout demand      
        public double K9 { get; set; }

        private double vRK;
        /// <summary>
        /// Both branches round to 2 decimals, so the result is the same whichever unit is active.
        /// </summary>
        public double VRK
        {
            get
            {
                return this.vRK;
            }
            set
            {
                if (value != this.vRK)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnitEnum.Metric)
                    {
                        this.vRK = Math.Round(value, 2);
                    }
                    else
                    {
                        this.vRK = Math.Round(value, 2);
                    }
                }
            }
        }
        public double VRKF { get; set; }

        public double VRK0 { get; set; }

        public double AlphaV { get; set; }
        public double BetaV { get; set; }

        private double vRD;
        /// <summary>
        /// Uses the same 2-decimal rounding as VRK in either unit.
        /// </summary>
        public double VRD
        {
            get
            {
                return this.vRD;
            }
            set
            {
                if (value != this.vRD)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnitEnum.Metric)
                    {
                        this.vRD = Math.Round(value, 2);
                    }
                    else
                    {
                        this.vRD = Math.Round(value, 2);
                    }
                }
            }
        }
        private double vED;
        /// <summary>
        /// Uses the same 2-decimal rounding as VRK and VRD in either unit.
        /// </summary>
        public double VED
        {
            get
            {
                return this.vED;
            }
            set
            {
                if (value != this.vED)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnitEnum.Metric)
                    {
                        this.vED = Math.Round(value, 2);
                    }
                    else
                    {
                        this.vED = Math.Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// Starts as an empty list, so messages can be added without a null check.
        /// </summary>
        public List<string> Validations { get; set; } = new List<string>();

    }
}
