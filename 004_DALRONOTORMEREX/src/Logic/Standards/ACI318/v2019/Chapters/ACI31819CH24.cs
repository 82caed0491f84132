using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters
{
    /**
     * <summary>
     * ACI 318-19 Chapter 24: Serviceability Requirements.
     * </summary>
     */
    public class ACI31819CH24
    {
        /**
         * <summary>ACI 318-19 Ch. 24.3.2.</summary>
         * <param name="stress">Calculated compressive stress in concrete, psi.</param>
         * <param name="cc">Least distance from surface of reinforcement or prestressing tendon to tension face.</param>
         */
        public static Length ComputeMaximumReinforcementSpacing(Pressure stress, Length cc)
        {
            // Both arguments are ignored, so the returned spacing is always zero.
            return Length.Zero;
        }
    }
}
