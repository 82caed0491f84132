using System.Collections.Generic;
using devDept.Geometry;

namespace DALRONO.TORMEREX.Shared
{
    /// <summary>
    /// The plate and anchor hole layout drawn in the 2D editor, kept in
    /// Globals.PlateAndAnchorData and in each design's business object.
    /// </summary>
    public class _2DLayoutData
    {
        public PlateLayoutData plateData = new PlateLayoutData();
        public AnchorHoleLayoutData holeData = new AnchorHoleLayoutData();

        /// <summary>
        /// Radius of the steel shape.
        /// </summary>
        public double Radius { get; set; }

        public bool CustomStandardAnchorPlate { get; set; }

        public bool CustomStandardAnchorLayout { get; set; }
    }

    /// <summary>
    /// The plate outline of the layout; for a square plate the corners run top left, top right,
    /// bottom right, bottom left.
    /// </summary>
    public class PlateLayoutData
    {
        public List<Point3D> listPlateCoordiantes { get; set; }
    }

    /// <summary>
    /// The anchor holes of the layout.
    /// </summary>
    public class AnchorHoleLayoutData
    {
        public List<AnchorPoint> listAnchorPoints { get; set; }
    }
}
