/*
 * Holds three plain numeric values with no rounding, checks or behaviour of its own.
 */
namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations
{
    public class Computations
    {
        public double FutaV { get; set; }
        public double Diameter { get; set; }
        public double CriticalEdge { get; set; }
    }
}
