namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.DataObjects.Product
{
    /// <summary>
    /// Thread DTO class
    /// </summary>
    public class ThreadDTO
    {
        /// <summary>
        /// Thread type
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// TPI
        /// </summary>
        public float TPI { get; set; }
    }
}
