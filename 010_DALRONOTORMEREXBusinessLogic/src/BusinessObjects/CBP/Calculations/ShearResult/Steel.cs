/*
 * Serializable, XML-rootable result record for the steel shear check, carrying design, seismic and
 * validation data. Demand, Capacity and StrengthNominal round on assignment, and Demand and
 * Capacity choose their precision from the Globals.Default unit settings at the time of the set.
 * Shear reads DCR by reflection and sets IsReported.
 */
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.ShearResult
{
    [Serializable]
    [XmlRootAttribute("Steel", Namespace = "DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.ShearResult")]
    public class Steel
    {
        private double _strengthNominal;

        /// <summary>
        /// Always rounds to 2 decimals, regardless of unit.
        /// </summary>
        public double StrengthNominal
        {
            get { return _strengthNominal; }
            set { _strengthNominal = Math.Round(value, 2); }
        }
        public double PhiSteel { get; set; }
        public double PhiGrout { get; set; }
        private double demand;
        /// <summary>
        /// Uses CurrentDesignUnit unless ToCurrentDesignUnit differs from TempCurrentDesignUnit, in
        /// which case the target unit wins. Metric keeps 2 decimals and other units round to whole
        /// numbers; for example, 98.765 becomes 98.77 or 99.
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
                    var currentUnit = Globals.Default.CurrentDesignUnit;
                    if (Globals.Default.ToCurrentDesignUnit != Globals.Default.TempCurrentDesignUnit)
                    {
                        currentUnit = Globals.Default.ToCurrentDesignUnit;
                    }
                    if (currentUnit == (int)DesignUnitEnum.Metric)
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
        public double RCSA { get; set; }
        private double capacity;
        /// <summary>
        /// Unlike Demand, this reads ToCurrentDesignUnit directly, so Demand and Capacity can be
        /// rounded under different units when CurrentDesignUnit and ToCurrentDesignUnit differ.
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
        /// Shear locates this by reflection by name, so it must remain a public double called DCR.
        /// </summary>
        public double DCR { get; set; }
        public bool IsValid { get; set; }
        public bool IsReported { get; set; }
        public List<string> Validations { get; set; } = new List<string>();

        //Seismic Properties
        public double FutaV { get; set; }
        public double FAseV { get; set; }
        public double AlphaEQV { get; set; }
        public double AlphaGapV { get; set; }
        public double AlphaSeismic_V { get; set; }
        public double DispRatioV { get; set; }
        public double K7V { get; set; }
        public double GammaVSteel { get; set; }
        public double GammaVSteelInv { get; set; }
        public double VRKFSteel { get; set; }

        public double V0RKSteel { get; set; }
        /// <summary>
        /// Has no initializer, so it is null until assigned.
        /// </summary>
        public List<double> DCRList { get; set; }
    }
}
