/*
 * Marked serializable, it carries two integer counts, PlateStressDistributionCount and
 * OptimizeThicknessCount, with no behavior of its own.
 */
using System;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Core;

namespace DALRONO.TORMEREX.BusinessLogic.Models.CBP
{
    [Serializable]
    public class FEAAnalytics
   {
      public int PlateStressDistributionCount { get; set; }
      public int OptimizeThicknessCount { get; set; }


   }
}
