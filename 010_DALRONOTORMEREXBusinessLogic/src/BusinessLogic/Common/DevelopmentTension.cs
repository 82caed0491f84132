/*
 * Computes a tension development length for one bar by combining the confinement term cb, the
 * strength ratio, a capped product of modification factors and a capped confinement ratio, scaling
 * by the area ratio, then zeroing the length for one drill and anchor combination or flooring it
 * at a minimum. The out parameters expose the confinement ratio, the unfloored length and cb for
 * reporting.
 */
using DALRONO.TORMEREX.Shared;
using System;
using System.Linq;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common
{
    public static class DevelopmentTension
    {
        public static double Development_Tension(string drillBitType, int AnchorID, double pI_Diameter, int pI_Yield, double pI_Spacing, double pI_Edge_Distance, 
                                double transverse_K_Factor, double pI_Psi_T, double pI_Psi_S, double pI_Psi_E, double pI_Area_Ratio, double lambdaA, double baseMaterialStrength, out double varc, out double developmentLengthIntr, out double cb)
        {
            double Development_Tension = 0;

            double cb_Intr, lambda_A, A, B, C, D, developmentLength;

            // Example: spacing 6 and edge distance 2 give cb = min(3, 2) = 2.
            cb_Intr = cb = Math.Min(pI_Spacing / 2, pI_Edge_Distance);

            double k_cc_1 = Constants.DevelopmentTension_Const0();
            lambda_A = lambdaA; // This value is dynamically based on user selection Base Material

            if (baseMaterialStrength == 0)
            {
                baseMaterialStrength = 1;
            }

            A = pI_Yield / (lambda_A * Math.Sqrt(baseMaterialStrength));
            B = Math.Min(pI_Psi_T * pI_Psi_E, 1.7) * pI_Psi_S;

            // varc is assigned before the zero guard, so it can report 0 while the division uses
            // 1; cb 2, Ktr 0.5 and diameter 0.5 give 5, capped to 2.5.
            varc = C = Math.Min(2.5, (cb_Intr + transverse_K_Factor) / pI_Diameter);
            if (C == 0)
            {
                C = 1;
            }

            D = k_cc_1 * pI_Diameter * A * (B / C);
            developmentLengthIntr = developmentLength = D * pI_Area_Ratio;


            if (drillBitType == "3") //Vdrill
            {
                if (AnchorID == 22 || AnchorID == 24)
                {
                    return 0;
                }
            }

            Development_Tension = Math.Max(developmentLength, Constants.DevelopmentTension_Const1());

            return Development_Tension;
        }
    }
}
