namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry
{
    /// <summary>
    /// Edge Spacing DTO (Data Transfer Object).
    /// </summary>
    public class EdgeSpacingDTO
    {
        /// <summary>
        /// Gets or sets From
        /// </summary>
        public int From { get; set; }

        /// <summary>
        /// Gets or sets To
        /// </summary>
        public EdgePoints To { get; set; }

        /// <summary>
        /// Gets or sets Spacing
        /// </summary>
        public double Spacing { get; set; }

        /// <summary>
        /// Gets or sets IsEdgeSpacingGreaterThanA_Cmin
        /// </summary>
        public bool IsEdgeSpacingGreaterThanA_Cmin { get; set; }
    }
}
