/*
 * Holds tension, shear, seismic and interaction strength objects for hollow unit design as
 * settable properties.
 */
namespace DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Strengths
{
    public class StrengthDesignHollow
    {
        //Unreinforced Hollow Unit Masonry


        public StrengthTension Tension { get; set; }
        public StrengthShear Shear { get; set; }
        public DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Strengths.StrengthSeismic Seismic { get; set; }
        public DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Strengths.InteractionEffects Interaction { get; set; }


        /// <summary>
        /// Public, unlike the grouted class, so callers outside the class hierarchy can invoke it.
        /// </summary>
        public void Evaluate()
        {
        }
    }
}
