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
    }
}
