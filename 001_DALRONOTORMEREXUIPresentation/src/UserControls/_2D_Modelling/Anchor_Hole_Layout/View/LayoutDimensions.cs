using System;
using System.Collections.Generic;
using DALRONO.TORMEREX.Shared;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace DALRONO.TORMEREX.UIPresentation.UserControls._2D_Modelling.Anchor_Hole_Layout.View
{
    /// <summary>
    /// Horizontal dimension from the plate edge to the outermost anchor of the hole layout.
    /// </summary>
    public class AnchorDimHorizontal : LinearDim
    {
        public AnchorDimHorizontal(Plane plane, Point3D extLine1, Point3D extLine2, Point3D dimLinePosition, double textHeight)
            : base(plane, extLine1, extLine2, dimLinePosition, textHeight)
        {
        }
    }

    /// <summary>
    /// Vertical dimension from the plate edge to the outermost anchor; it measures along the
    /// plane's Y axis.
    /// </summary>
    public class AnchorDimVertical : LinearDim
    {
        public AnchorDimVertical(Plane plane, Point3D extLine1, Point3D extLine2, Point3D dimLinePosition, double textHeight)
            : base(plane, extLine1, extLine2, dimLinePosition, textHeight)
        {
        }

        public override double Distance => Math.Abs(Plane.Project(ExtLine2).Y - Plane.Project(ExtLine1).Y);
    }

    /// <summary>
    /// Spacing between two anchor columns of the pattern; editing it moves the holes of the left
    /// or right column.
    /// </summary>
    public class MatrixDimHorizontal : LinearDim
    {
        public List<AnchorPoint> m_listLeftColAnchorPoints = new List<AnchorPoint>();
        public List<AnchorPoint> m_listRightColAnchorPoints = new List<AnchorPoint>();

        public MatrixDimHorizontal(Plane plane, Point3D extLine1, Point3D extLine2, Point3D dimLinePosition, double textHeight)
            : base(plane, extLine1, extLine2, dimLinePosition, textHeight)
        {
        }
    }

    /// <summary>
    /// Spacing between two anchor rows of the pattern, measured along the plane's Y axis; editing
    /// it moves the holes of the upper or lower row.
    /// </summary>
    public class MatrixDimVertical : LinearDim
    {
        public List<AnchorPoint> m_listUpperRowAnchorPoints = new List<AnchorPoint>();
        public List<AnchorPoint> m_listLowerRowAnchorPoints = new List<AnchorPoint>();

        public MatrixDimVertical(Plane plane, Point3D extLine1, Point3D extLine2, Point3D dimLinePosition, double textHeight)
            : base(plane, extLine1, extLine2, dimLinePosition, textHeight)
        {
        }

        public override double Distance => Math.Abs(Plane.Project(ExtLine2).Y - Plane.Project(ExtLine1).Y);
    }
}
