using devDept.Geometry;

namespace DALRONO.TORMEREX.Shared
{
    /// <summary>
    /// An anchor hole position of the 2D layout; the two flags tell whether the hole is slotted
    /// along X and/or Y.
    /// </summary>
    [System.Serializable]
    public class AnchorPoint : Point3D
    {
        public AnchorPoint() : base()
        {
        }

        public AnchorPoint(double x, double y, double z = 0, bool bIsSlottAlongX = false, bool bIsSlottAlongY = false)
        {
            this.X = x;
            this.Y = y;
            this.Z = z;
            m_bIsSlottAlongX = bIsSlottAlongX;
            m_bIsSlottAlongY = bIsSlottAlongY;
        }

        public AnchorPoint(Point3D pInpoint) : this(pInpoint.X, pInpoint.Y, pInpoint.Z)
        {
        }

        public AnchorPoint(AnchorPoint pInpoint) : this(pInpoint.X, pInpoint.Y, pInpoint.Z, pInpoint.m_bIsSlottAlongX, pInpoint.m_bIsSlottAlongY)
        {
        }

        public bool m_bIsSlottAlongY { get; set; }
        public bool m_bIsSlottAlongX { get; set; }

        public bool IsSlotted()
        {
            return m_bIsSlottAlongX || m_bIsSlottAlongY;
        }
    }
}
