namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry
{
    /// <summary>
    /// Matrix3D
    /// </summary>
    public class Matrix3D
    {
        /// <summary>
        /// Get or Set X
        /// </summary>
        public double X { get; set; }

        /// <summary>
        /// Get or Set Y
        /// </summary>
        public double Y { get; set; }

        /// <summary>
        /// Get or Set Z
        /// </summary>
        public double Z { get; set; }
    }
}
