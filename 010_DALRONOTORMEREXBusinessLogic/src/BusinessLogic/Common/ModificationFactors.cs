/*
 * Computes multipliers from a bar's diameter, coating, spacing and edge distance, from required
 * versus provided area, from transverse area, spacing and count, and from a design class. Every
 * method is a pure static function of its arguments, so calls can come in any order.
 */
using System;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.BusinessLogic.Models;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common
{
    public static class ModificationFactors
    {
        /// <summary>
        /// Returns 0.8 for diameters at or below the threshold from Constants and 1 above it.
        /// </summary>
        public static double Psi_S(double pI_Diameter)
        {
            if (pI_Diameter <= Constants.PSI_S_Const0())
            {
                return 0.8;
            }
            return 1;        
        }

        public static double Psi_E(bool pI_Coated, double pI_Spacing, double pI_Diameter, double pI_Edge_Distance)
        {
            if (pI_Coated)
            {
                // The first test compares spacing minus one diameter with six diameters. The
                // second compares edge distance minus half a diameter with three diameters. For
                // example, diameter 20 with spacing 120 gives 100 < 120, so the result is 1.5.
                if ((Double)(pI_Spacing - pI_Diameter) < (Double)(6 * pI_Diameter) ||
                    (Double)(pI_Edge_Distance - (pI_Diameter / 2.0)) < (Double)(3 * pI_Diameter))
                {
                    return 1.5;
                }
                return 1.2;
            }
            return 1;
        }

        public static double Area_Ratio(bool pI_Excess_Reinforcement, double pI_Area_Required, double pI_Area_Provided)
        {
            if (pI_Excess_Reinforcement)
            {
                // Returning 1 on a zero avoids dividing by zero. Otherwise 300 required over 400
                // provided gives 0.75.
                if (pI_Area_Required == 0 || pI_Area_Provided == 0)
                {
                    return 1;
                }
                return pI_Area_Required / pI_Area_Provided;
            }
            return 1;
        }

        public static double Transverse_K(bool Transverse_K_Calculate, double Transverse_Area, double Transverse_Spacing, double Transverse_Count)
        {
            Double retVal = 0;
            if (Transverse_K_Calculate)
            {
                // For example, area 2, spacing 10 and count 4 give 40·2/(10·4) = 2. When the flag
                // is off, the result stays 0.
                retVal = 40 * Transverse_Area / (Transverse_Spacing * Transverse_Count);
            }
            return retVal;
        }

        public static double Class_Factor(DesignClass2 Design_Class)
        {
            switch (Design_Class.Value)
            {
                case ClassEnum.ClassFactorType.ClassA:
                    return 1.0;
                case ClassEnum.ClassFactorType.ClassB:
                    return 1.3;
                
            }
            // Reached for any class value other than ClassA or ClassB.
            throw new ArgumentException("Invalid DesignClass2");
        }
    }
}
