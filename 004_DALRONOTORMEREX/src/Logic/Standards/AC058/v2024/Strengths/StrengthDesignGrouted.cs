/*
 * Holds tension, shear, seismic and interaction strength objects for grouted design as settable
 * properties.
 */
namespace DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Strengths
{
    public class StrengthDesignGrouted
    {
        public StrengthTension Tension { get; set; }
        public StrengthShear Shear { get; set; }
        /// <summary>
        /// Seismic and interaction types are reused from the ACI 318 v2019 strengths.
        /// </summary>
        public DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Strengths.StrengthSeismic Seismic { get; set; }
        public DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Strengths.InteractionEffects Interaction { get; set; }


        protected void Evaluate()
        {
        }
    }
}
