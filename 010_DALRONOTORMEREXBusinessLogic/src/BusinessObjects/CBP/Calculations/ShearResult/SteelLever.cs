/*
 * Serializable result record for the steel shear check with a lever arm, holding arm geometry,
 * moment and force resistances, partial factors and the demand-to-capacity ratio. Capacity, VarE1,
 * M0RKLever and MRKLever round when assigned, while Demand and the remaining values are stored as
 * given. Shear reads DCR by reflection and sets IsReported when this check governs.
 */
using DALRONO.TORMEREX.Shared;
using System;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.ShearResult
{
    [Serializable]
    public class SteelLever
    {
        public double Elastic { get; set; }
        public double Restraint { get; set; }
        public double ArmLength { get; set; }
        public double PhiSteel { get; set; }
        /// <summary>
        /// Stored exactly as given, with no rounding, unlike Capacity.
        /// </summary>
        public double Demand { get; set; }
        private double capacity;
        /// <summary>
        /// Metric keeps 2 decimals, and other units round to whole numbers with halves going to
        /// even, so outside Metric 40.5 stores 40 and 41.5 stores 42.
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
        /// Shear finds this through reflection by name, so it must stay a public double called DCR.
        /// </summary>
        public double DCR { get; set; }
        public double SpallingFactor { get; set; }
        public double M0RKS { get; set; }
        public double MRKS { get; set; }
        public double VRKS { get; set; }
        public bool IsReported { get; set; }

        public double AlphaM { get; set; }
        public double VarA3 { get; set; }
        private double varE1;
        /// <summary>
        /// Keeps 3 decimals in both unit branches; for example, 0.12345 becomes 0.123.
        /// </summary>
        public double VarE1
        {
            get
            {
                return this.varE1;
            }
            set
            {
                if (value != this.varE1)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnitEnum.Metric)
                    {
                        this.varE1 = Math.Round(value, 3);
                    }
                    else
                    {
                        this.varE1 = Math.Round(value, 3);
                    }
                }
            }
        }
        public double LengthA { get; set; }
        public double NEDLever { get; set; }
        public double NRDLever { get; set; }

        private double m0RKLever;
        /// <summary>
        /// Keeps 2 decimals whichever unit is active.
        /// </summary>
        public double M0RKLever
        {
            get
            {
                return this.m0RKLever;
            }
            set
            {
                if (value != this.m0RKLever)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnitEnum.Metric)
                    {
                        this.m0RKLever = Math.Round(value, 2);
                    }
                    else
                    {
                        this.m0RKLever = Math.Round(value, 2);
                    }
                }
            }
        }
        private double mRKLever;
        /// <summary>
        /// Keeps 2 decimals whichever unit is active, like M0RKLever.
        /// </summary>
        public double MRKLever
        {
            get
            {
                return this.mRKLever;
            }
            set
            {
                if (value != this.mRKLever)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnitEnum.Metric)
                    {
                        this.mRKLever = Math.Round(value, 2);
                    }
                    else
                    {
                        this.mRKLever = Math.Round(value, 2);
                    }
                }
            }
        }
        public double VRKLever { get; set; }
        public double GammaLever { get; set; }
        public double GammaLeverInv { get; set; }

        public double FutaV { get; set; }
    }
}
