/*
 * Picks a concrete cover length for bundled bars from the exposure category and the bundle
 * diameter dbb.
 */
using DALRONO.TORMEREX.Data.Models;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters
{
    /**
     * <summary>
     * ACI 318-19 Chapter 20: Member Strength Design Requirements.
     * </summary>
     */
    public static class ACI31819CH20
    {
        /**
         * <summary>ACI 318-19 CH 20.6.1.3.2.</summary>
         */
        public static Length SelectConcreteCoverForBundled(ConcreteExposure ce, Length dbb)
        {
            if (ce == ConcreteExposure.A) return Length.FromInches(3);
            var size = Length.FromInches(2);
            // For any other exposure, returns the smaller of 2 in and dbb: dbb = 1.5 in gives 1.5
            // in, and 2.5 in gives 2 in.
            return (size < dbb) ? size : dbb;
        }
    }
}
