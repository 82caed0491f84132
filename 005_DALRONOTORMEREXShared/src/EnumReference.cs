namespace DALRONO.TORMEREX.Shared
{
    /// <summary>
    /// Lookup ids that Utilities compares with fixture, anchor family and design method values.
    /// </summary>
    public static class EnumReference
    {
        public enum FixtureLocationType
        {
            SCSide = 1,
            CurtainWallSide = 2,
            Backup = 3,
        }

        public enum FixtureType
        {
            SlabFixture = 1,
        }

        public enum AnchorFamilyType
        {
            Embedment = 1,
            ConcreteWithMetallicHSS = 2,
        }

        public enum CBPDesignMethodType
        {
            Masonry = 38,
            MasonryANDEmbedmentANDProfile = 40,
        }
    }
}
