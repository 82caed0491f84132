/*
 * Holds two integer counters, both zero on construction, with no behaviour beyond getting and
 * setting them.
 */
namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    public class FEAAnalyticsDTO
    {
        public int PlateStressDistributionCount { get; set; }
        public int OptimizeThicknessCount { get; set; }
        public FEAAnalyticsDTO()
        {
        } 
    }
}
