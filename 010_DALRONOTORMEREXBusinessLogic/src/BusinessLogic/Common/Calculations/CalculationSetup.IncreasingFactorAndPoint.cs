/*
 * Computes a strength-based scaling factor and derives minimum S and C values for a design's
 * anchor from a straight line through the points (SminC, Cmin) and (Smin, CminS). ComputePoint
 * writes its results straight into design.Anchor.Attributes and logs exceptions instead of
 * rethrowing them.
 */
using System;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations
{
    public partial class CalculationSetup
    {
        /// <summary>
        /// A strength equal to the unit's reference value gives 1 for any exponent.
        /// </summary>
        private double ComputeIncreasingFactor(double Strength, double nExpUncr)
        {
            if (Globals.Default.ToCurrentDesignUnit == UnitMarker.US)
            {
                return Math.Pow(Strength / 2500, nExpUncr);
            }
            else
            {
                return Math.Pow(Strength / 17.24, nExpUncr);
            }
        }

        private void ComputePoint(Design design, double Cmin, double Smin, double SminC, double CminS)
        {
            try
            {
                if (Cmin != 0 || SminC != 0)
                {
                    // Only a negative run (Smin below SminC) is interpolated, which also keeps the
                    // divisor non-zero; otherwise both attributes keep their prior values.
                    if (Smin - SminC < 0)
                    {
                        // Example: Cmin=2, CminS=4, Smin=3, SminC=5 gives rc=-1 and nolr=7.
                        // SminGlobal=4 then gives res=3, and CminGlobal=3 gives res1=4.
                        var rc = ((CminS - Cmin) / (Smin - SminC));
                        var nolr = (Cmin - (rc * SminC));
                        var res = Math.Round(rc * design.Geometry.SminGlobal + nolr, 3);
                        var res1 = Math.Round((design.Geometry.CminGlobal - nolr) / rc, 3);



                        // Clamps res1 into the range [Smin, SminC].
                        if (design.Geometry.SminGlobal < Smin)
                            design.Anchor.Attributes.MinEdging = Smin;
                        else if (res1 < SminC && res1 >= Smin)
                            design.Anchor.Attributes.MinEdging = res1;
                        else if (res1 >= SminC)
                            design.Anchor.Attributes.MinEdging = SminC;
                        else if (res1 < Smin)
                            design.Anchor.Attributes.MinEdging = Smin;


                        // Clamps res into the range [Cmin, CminS].
                        if (design.Geometry.CminGlobal < Cmin)
                            design.Anchor.Attributes.MinSpacing = Cmin;
                        else if (res < CminS && res >= Cmin)
                            design.Anchor.Attributes.MinSpacing = res;
                        else if (res >= CminS)
                            design.Anchor.Attributes.MinSpacing = CminS;
                        else if (res < Cmin)
                            design.Anchor.Attributes.MinSpacing = Cmin;
                    }
                }
                else
                {
                    // Reached only when Cmin and SminC are both zero.
                    design.Anchor.Attributes.MinSpacing = CminS;
                    design.Anchor.Attributes.MinEdging = Smin;
                }
            }
            catch (Exception e)
            {

                // A failure can leave one attribute updated and the other unchanged.
                applicationLogger.ErrorAsync("Error Occoured in ComputePoint() in CalculationSetup: ", e);
            }
        }
    }
}
