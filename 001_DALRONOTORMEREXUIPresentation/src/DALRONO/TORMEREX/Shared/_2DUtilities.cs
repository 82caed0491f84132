using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot.Control;
using devDept.Geometry;

namespace DALRONO.TORMEREX.Shared
{
    /// <summary>
    /// Geometry shared by the 2D plate and hole layout viewports: rotating a point about a centre,
    /// the area centroid of the plate outline and the reference axes through a point.
    /// </summary>
    public class _2DUtilities
    {
        private readonly Design m_viewport;
        private readonly double m_dScaleFactor;
        private RefAxes m_xAxis;
        private RefAxes m_yAxis;

        public _2DUtilities(Design viewport, double scaleFactor)
        {
            m_viewport = viewport;
            m_dScaleFactor = scaleFactor;
        }

        /// <summary>
        /// Rotates the point about the centre (the origin when none is given) by the angle in
        /// degrees, counter-clockwise.
        /// </summary>
        public Point3D RotatePoint(double dAngleInDegree, Point3D point, Point3D center = null)
        {
            center = center ?? new Point3D();
            double angle = devDept.Geometry.Utility.DegToRad(dAngleInDegree);
            double dx = point.X - center.X;
            double dy = point.Y - center.Y;
            return new Point3D(center.X + dx * Math.Cos(angle) - dy * Math.Sin(angle),
                               center.Y + dx * Math.Sin(angle) + dy * Math.Cos(angle),
                               point.Z);
        }

        /// <summary>
        /// Area centroid (X, Y) of a closed outline whose last point repeats the first.
        /// </summary>
        public List<double> Calc_Area_Centroids(List<Point3D> listPoints)
        {
            double area = 0, sumX = 0, sumY = 0;
            for (int i = 0; i < listPoints.Count - 1; i++)
            {
                double cross = listPoints[i].X * listPoints[i + 1].Y - listPoints[i + 1].X * listPoints[i].Y;
                area += cross;
                sumX += (listPoints[i].X + listPoints[i + 1].X) * cross;
                sumY += (listPoints[i].Y + listPoints[i + 1].Y) * cross;
            }
            area /= 2;
            if (area == 0)
            {
                return new List<double> { listPoints.Average(p => p.X), listPoints.Average(p => p.Y) };
            }
            return new List<double> { sumX / (6 * area), sumY / (6 * area) };
        }

        /// <summary>
        /// Draws the X and Y reference axes through the point (the origin when none is given),
        /// replacing the axes drawn before.
        /// </summary>
        public void ShowRefAxis(Point3D ptOrigin)
        {
            Point3D origin = ptOrigin ?? Point3D.Origin;
            double length = 20 * m_dScaleFactor;
            if (m_xAxis != null)
            {
                m_viewport.Entities.Remove(m_xAxis);
                m_viewport.Entities.Remove(m_yAxis);
            }
            m_xAxis = new RefAxes(new AnchorPoint(origin.X, origin.Y), new AnchorPoint(origin.X + length, origin.Y));
            m_yAxis = new RefAxes(new AnchorPoint(origin.X, origin.Y), new AnchorPoint(origin.X, origin.Y + length));
            m_viewport.Entities.Add(m_xAxis);
            m_viewport.Entities.Add(m_yAxis);
            m_viewport.Invalidate();
        }
    }
}
