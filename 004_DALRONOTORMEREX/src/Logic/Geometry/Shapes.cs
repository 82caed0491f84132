using System;
using System.Collections.Generic;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Geometry
{
    public static class Shapes
    {
        /// <summary>
        /// Creates a rectangle, angled vertically, centered at X = 0
        /// </summary>
        /// <param name="width">X length</param>
        /// <param name="height">Y length</param>
        /// <returns></returns>
        public static List<PointXY> DrawRectangular(Length width, Length height)
        {
            // Corners are added clockwise starting at (+w/2, +h/2); for a 4 by 2 shape that is
            // (2,1), (2,-1), (-2,-1), (-2,1).
            List<PointXY> output = [];
            Length x = width / 2;
            Length y = height / 2;
            output.Add(new PointXY(x, y));
            y = y - height;
            output.Add(new PointXY(x, y));
            x = x - width;
            output.Add(new PointXY(x, y));
            y = y + height;
            output.Add(new PointXY(x, y));

            // Reversing turns the order counterclockwise, so ComputeArea gives a positive area for
            // this shape.
            output.Reverse();//use CCW direction

            return output;
        }

        /// <summary>
        /// Creates a circle
        /// </summary>
        /// <param name="diameter"></param>
        /// <returns></returns>
        public static List<PointXY> DrawCircular(Length diameter)
        {
            List<PointXY> output = [];
            Length radius = diameter / 2;
            output = DrawCircle(radius);
            return output;
        }

        /// <summary>
        /// Draws a regular polygon
        /// </summary>
        /// <param name="NodeCount">3=triangle, 4=square, 5=pentagon, etc...</param>
        /// <param name="Side"></param>
        /// <param name="Rotation"></param>
        /// <param name="Translation"></param>
        /// <returns></returns>
        public static List<PointXY> DrawPolygon(int NodeCount, Length Side, Angle Rotation, PointXY Translation)
        {
            // Circumradius of a regular polygon: R = s / (2 sin(pi/n)). For a square with side 2
            // this gives 2 / (2 sin 45°), about 1.414.
            Length RadiusExternal = Side / (2 * Math.Sin(Math.PI / NodeCount));
            Angle r_offset = Angle.Zero;
            // The checks run in order, so a count divisible by both 3 and 4, such as 12, takes the
            // first offset. Counts matching none of the three, such as 7, start at angle zero.
            if (NodeCount % 3 == 0)//triangles, hexagons, etc...
            {
                // For a triangle the offset is 3*pi/2/3 = pi/2, which puts one vertex straight up.
                r_offset = Angle.FromRadians(3 * Math.PI / 2 / NodeCount);
            }
            else if (NodeCount % 4 == 0)//squares, octagons, etc...
            {
                r_offset = Angle.FromRadians(Math.PI / NodeCount);
            }
            else if (NodeCount % 5 == 0)//pentagons, decagons, etc...
            {
                r_offset = Angle.FromRadians(Math.PI / 2 / NodeCount);
            }
            List<PointXY> output = PlotCircular(RadiusExternal, NodeCount, r_offset, true);

            // Rotate and Translate change the points in place, so rotation happens about the
            // origin before the shape is moved.
            output.ForEach(p => Spatial.Rotate(p, Rotation));
            output.ForEach(p => Spatial.Translate(p, Translation));

            return output;
        }

        /// <summary>
        /// Creates a circle of xx nodes
        /// </summary>
        /// <param name="Radius"></param>
        /// <param name="NodeCount"></param>
        /// <returns></returns>
        public static List<PointXY> DrawCircle(Length Radius, int NodeCount = 180)
        {
            return PlotCircular(Radius, NodeCount, Angle.Zero, true);
        }

        /// <summary>
        /// The step is 2*pi/NodeCount, so NodeCount must be positive. The first point sits at the
        /// starting rotation, and the shape is not closed by repeating the first point.
        /// </summary>
        private static List<PointXY> PlotCircular(Length Radius, int NodeCount, Angle Rotation, bool CCW)
        {
            List<PointXY> output = [];
            double angle = Rotation.Radians;
            for (int i = 0; i < NodeCount; i++)
            {
                Length X = Radius * Math.Cos(angle);
                Length Y = Radius * Math.Sin(angle);

                output.Add(new PointXY(X, Y));
                if (CCW)
                {
                    angle += 2 * Math.PI / NodeCount;
                }
                else
                {
                    angle -= 2 * Math.PI / NodeCount;
                }
            }

            return output;
        }
    }
}
