namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry
{
    /// <summary>
    /// Anchor Spacing DTO (Data Transfer Object).
    /// </summary>
    public class AnchorSpacingDTO
    {
        /// <summary>
        /// From and To hold the two anchor numbers this spacing is measured between, and SpacingX
        /// and SpacingY are its components along each axis.
        /// </summary>
        public int From { get; set; }

        public int To { get; set; }

        public double Spacing { get; set; }

        /// <summary>
        /// Get or Set SpacingGreaterThanA_Smin
        /// </summary>
        public bool SpacingGreaterThanA_Smin { get; set; }

        /// <summary>
        /// Get or Set SpacingX
        /// </summary>
        public double SpacingX { get; set; }

        /// <summary>
        /// Get or Set SpacingY
        /// </summary>
        public double SpacingY { get; set; }
    }
}
