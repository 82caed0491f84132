using System;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace DALRONO.TORMEREX.Shared
{
    /// <summary>
    /// Width (or radius) dimension of the anchor plate in the 2D layouts.
    /// </summary>
    public class AnchorPlateDimHorizontal : LinearDim
    {
        public AnchorPlateDimHorizontal(Plane plane, Point3D extLine1, Point3D extLine2, Point3D dimLinePosition, double textHeight)
            : base(plane, extLine1, extLine2, dimLinePosition, textHeight)
        {
        }
    }

    /// <summary>
    /// Height dimension of the anchor plate in the 2D layouts, measured along the plane's Y axis.
    /// </summary>
    public class AnchorPlateDimVertical : LinearDim
    {
        public AnchorPlateDimVertical(Plane plane, Point3D extLine1, Point3D extLine2, Point3D dimLinePosition, double textHeight)
            : base(plane, extLine1, extLine2, dimLinePosition, textHeight)
        {
        }

        public override double Distance => Math.Abs(Plane.Project(ExtLine2).Y - Plane.Project(ExtLine1).Y);
    }

    /// <summary>
    /// The point cloud drawn in one quadrant of the 2D layouts.
    /// </summary>
    public class MyFastPointCloud : Entity
    {
    }
}
