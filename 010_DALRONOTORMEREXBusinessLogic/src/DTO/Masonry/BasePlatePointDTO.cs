namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry
{
    /// <summary>
    /// BasePlate By Points (DTO object)
    /// </summary>
    public class BasePlatePointDTO
    {
        /// <summary>
        /// Gets or Sets PointX
        /// </summary>
        public double PointX { get; set; }

        /// <summary>
        /// Gets or Sets PointY
        /// </summary>
        public double PointY { get; set; }

        /// <summary>
        /// Gets or Sets PointZ
        /// </summary>
        public double PointZ { get; set; }
    }
}
