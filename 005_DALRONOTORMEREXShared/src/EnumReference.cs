namespace DALRONO.TORMEREX.Shared
{
    /// <summary>
    /// Lookup ids that Utilities compares with fixture, anchor family and design method values.
    /// </summary>
    public static class EnumReference
    {
        /// <summary>
        /// Masonry fixture locations (vw_MS_FixtureLocation): the face shell, the top of the wall, the
        /// wall's end.
        /// </summary>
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

        /// <summary>
        /// Masonry design methods; their ids are apart from the concrete methods (1-4, 38, 40, 57).
        /// </summary>
        public enum CBPDesignMethodType
        {
            Masonry = 58,
            MasonryANDEmbedmentANDProfile = 59,
        }
    }
}
