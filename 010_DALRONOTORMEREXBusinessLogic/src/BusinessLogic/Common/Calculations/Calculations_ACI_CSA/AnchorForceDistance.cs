using System.Collections.Generic;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_ACI_CSA
{
    /// <summary>
    /// Pairs one anchor force with that anchor's distances to each base material edge.
    /// </summary>
    public struct AnchorForceDistance
    {
        public double Force;

        /// <summary>
        /// This dictionary contains the distances from the anchor to
        /// the edges of the base material.
        /// Keys: YP, XP, YM, XM (as in EdgeEnum)
        /// </summary>
        public Dictionary<EdgeEnum, double> Distances;
    }
}
