/*
 * Computes compression development lengths for a bar from its diameter, yield strength and base
 * material strength. Development_Compression takes the larger of a strength-based term and a
 * yield-based term, scales it by the area ratio and optionally by 0.75, then returns 0 for one
 * drill and anchor combination or floors the length at a minimum; its out parameter holds the
 * length before that last step. Development_Compression_B picks one of two yield-based formulas,
 * floors the result, and raises it by a third for weaker material.
 */
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System;
using System.Linq;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common
{
    public static class DevelopmentCompression
    {
        /// <summary>
        /// Resolved once for the class; only Development_Compression_B logs through it.
        /// </summary>
        private static IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        /// <summary>
        /// Worked example: if max(B, C) is 20 and the area ratio is 0.8, the length is 16, or 12
        /// with ties, and the result is max(12, Const2).
        /// </summary>
        public static double Development_Compression(string drillBitType,int AnchorID,double Diameter, double Yield,double Area_Ratio,double lambdaA,double base_Material_Strength, bool tie_Reinforcement, out double developmentLengthIntr)
        {
            double Development_Compression = 0;
            double lambda_A = lambdaA;
            double fy = Yield;
            double db = Diameter;
            double areaRatio = Area_Ratio;
            double fc = base_Material_Strength;

            // A zero lambdaA or fc makes this division give infinity or NaN rather than throw, and
            // that value flows through to the result.
            double A = fy / (lambda_A * Math.Sqrt(fc));
            double B = Constants.DevelopmentCompression_Const0() * db * A;
            double C = Constants.DevelopmentCompression_Const1() * db * fy;
            double MaxBC = Math.Max(B, C);
            double developmentLength;
            developmentLengthIntr = developmentLength = MaxBC * areaRatio;

            if(tie_Reinforcement) 
            {
                developmentLengthIntr = developmentLength = developmentLength * 0.75;
            }
            // The zero return skips the minimum floor, but developmentLengthIntr already holds the
            // computed length.
            if (drillBitType == "3") //Vdrill
            {
                if (AnchorID == 22 || AnchorID == 24)
                {
                    return 0;
                }
            }
            Development_Compression = Math.Max(developmentLength, Constants.DevelopmentCompression_Const2());

            return Development_Compression;
        }

        public static double Development_Compression_B(double Diameter, double Yield, double base_Material_Strength)
        {
            double Development_Compression_B = 0;

            double fy = Yield;
            double db = Diameter;
            double fc = base_Material_Strength;

            try
            {
                if (fy <= Constants.DevelopmentCompressionB_Const0())
                {
                    Development_Compression_B = Math.Max(Constants.DevelopmentCompressionB_Const1() * fy * db, Constants.DevelopmentCompressionB_Const3());
                }
                else
                {
                    Development_Compression_B = Math.Max(((Constants.DevelopmentCompressionB_Const2() * fy) - 24) * db, Constants.DevelopmentCompressionB_Const3());
                }

                if(fc < Constants.DevelopmentCompressionB_Const4())
                {
                    // Example: 30 becomes 40 when fc is below the threshold.
                    Development_Compression_B = 4.0 / 3.0 * Development_Compression_B;
                }
            }
            catch (Exception ex)
            {
                // Logging is not awaited; the method then returns whatever was assigned before the
                // failure, or 0.
                _ = applicationLogger.ErrorAsync("Error Occured in Development_Compression_B() in DevelopmentCompression : ", ex);
            }

            return Development_Compression_B;
        }
    }
}
