namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.Calculations
{
    /// <summary>
    /// Container for Computations results
    /// </summary>
    public class ComputationsDTO
    {
        /// <summary>
        /// User input Va
        /// </summary>
        public double FutaV { get; set; }

        /// <summary>
        /// Anchor Diameter based off of Shear or Tension
        /// </summary>
        public double Diameter { get; set; }

        /// <summary>
        /// Perendicular Edge Distance value
        /// </summary>
        public double CriticalEdge { get; set; }
    }
}
