/*
 * Stores the inputs and results of a steel shear check with a lever arm. Capacity rounds by
 * Globals.Default.ToCurrentDesignUnit at assignment time: to two decimals under unit code 2 and to
 * whole numbers otherwise. VarE1 always keeps three decimals, and the two lever moment values keep
 * two. Everything else, Demand included, is stored as given.
 */
using DALRONO.TORMEREX.Shared;
using System;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.Calculations.ShearResult
{
    public class SteelLeverDTO
    {
        private double capacity;
        private double varE1;
        private double m0RKLever;
        private double mRKLever;
        public double Elastic { get; set; }
        public double Restraint { get; set; }
        public double ArmLength { get; set; }
        public double PhiSteel { get; set; }
        /// <summary>
        /// Demand has no rounding, so a demand of 12.3456 is stored as is, while Capacity would be
        /// rounded.
        /// </summary>
        public double Demand { get; set; }
        public double Capacity
        {
            get => capacity;
            set
            {
                // A value equal to the stored one is ignored, so setting 0 on a fresh object
                // leaves the initial 0.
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
        /// <summary>
        /// Read and zeroed by ShearDTO through reflection, which requires this property to stay a
        /// public double named DCR.
        /// </summary>
        public double DCR { get; set; }
        public double SpallingFactor { get; set; }
        public double M0RKS { get; set; }
        public double MRKS { get; set; }
        public double VRKS { get; set; }
        /// <summary>
        /// Set to true by ShearDTO.UtilizationForReport when the lever mode governs.
        /// </summary>
        public bool IsReported { get; set; }
        public double AlphaM { get; set; }
        public double VarA3 { get; set; }
        public double VarE1
        {
            get => varE1;
            set
            {
                // Both branches keep three decimals, e.g. 0.12345 becomes 0.123 under any unit
                // code.
                if (value != varE1)
                {
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        varE1 = Math.Round(value, 3);
                    }
                    else
                    {
                        varE1 = Math.Round(value, 3);
                    }
                }
            }
        }
        public double LengthA { get; set; }
        public double NEDLever { get; set; }
        public double NRDLever { get; set; }
        public double M0RKLever
        {
            get => m0RKLever;
            set
            {
                // Both branches keep two decimals; MRKLever works the same way.
                if (value != m0RKLever)
                {
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        m0RKLever = Math.Round(value, 2);
                    }
                    else
                    {
                        m0RKLever = Math.Round(value, 2);
                    }
                }
            }
        }
        public double MRKLever
        {
            get => mRKLever;
            set
            {
                if (value != mRKLever)
                {
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        mRKLever = Math.Round(value, 2);

                    }
                    else
                    {
                        mRKLever = Math.Round(value, 2);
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
