/*
 * Carries FutaV, a diameter and a critical edge as plain values with no logic.
 */
namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.Calculations
{
    public class ComputationsDTO
    {
        public double FutaV { get; set; }

        public double Diameter { get; set; }

        public double CriticalEdge { get; set; }
    }
}
