namespace DALRONO.TORMEREX.Data.Models.Conditions.Fixtures
{
    /// <summary>
    /// Encapsulates an empty fixture.
    /// </summary>
    public class FixtureNull : TFixture
    {
        /// <summary>
        /// An empty fixture has no thickness, so this always returns Zero.
        /// </summary>
        public override UnitsNet.Length GetThickness()
        {
            return UnitsNet.Length.Zero;
        }
    }

    /// <summary>
    /// Encapsulates a profiled fixture.
    /// </summary>
    public partial class FixtureProfile : TFixture
    {
        /// <summary>
        /// A profile carries no plate, so like an empty fixture it has no thickness.
        /// </summary>
        public override UnitsNet.Length GetThickness()
        {
            return UnitsNet.Length.Zero;
        }
    }
}
