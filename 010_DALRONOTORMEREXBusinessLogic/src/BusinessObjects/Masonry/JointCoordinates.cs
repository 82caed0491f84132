using System;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry
{
    /// <summary>
    /// The extent of one head joint of the modelled wall: its X position, the course's Y range, the
    /// Z range and the length of the block beside it.
    /// </summary>
    [Serializable]
    public class JointCoordinates
    {
        public double LowX { get; set; }
        public double MinY { get; set; }
        public double MaxY { get; set; }
        public double MinZ { get; set; }
        public double MaxZ { get; set; }
        public double BlockLength { get; set; }
    }
}
