namespace DALRONO.TORMEREX.Data.Models.Conditions.Actions
{
    //5.3.1.A
    public partial class LoadCombination531A : LoadCombinationBase
    {
        /// <summary>
        /// Both strings are empty here.
        /// </summary>
        public override string Reference => "";

        public override string Defsetion => "";

        /// <summary>
        /// ACI 318-19 Eq. 5.3.1a, U = 1.4 D: every component of the dead load resultant is
        /// factored by 1.4. Without a D entry the result is zero.
        /// </summary>
        public override Resultant RequiredStrength(System.Collections.Generic.Dictionary<LoadComponent, Resultant> values)
        {
            values.TryGetValue(LoadComponent.D, out Resultant d);
            return new Resultant { Fx = 1.4 * d.Fx, Fy = 1.4 * d.Fy, Fz = 1.4 * d.Fz, Mx = 1.4 * d.Mx, My = 1.4 * d.My, Mz = 1.4 * d.Mz, Dy = 1.4 * d.Dy };
        }
    }
}
