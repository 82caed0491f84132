/*
 * Static planar geometry helpers over PointXY coordinates held as UnitsNet lengths. They cover
 * centroids, distances, midpoints, signed polygon area, three-point angles, proximity grouping and
 * edge distance. The Rotate and Translate extension methods change the given point objects in
 * place instead of returning new ones, which is how Shapes.DrawPolygon moves a whole list through
 * ForEach. Several methods convert to inches, do plain double math and wrap the answer back up as
 * an inch-based unit.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using UnitsNet;
using UnitsNet.Units;

namespace DALRONO.TORMEREX.Logic.Geometry
{
    public static class Spatial
    {
        /// <summary>
        /// Computes the centroid of a set of points
        /// </summary>
        /// <param name="points"></param>
        /// <returns></returns>
        public static PointXY ComputeCentroid(ICollection<PointXY> points)
        {
            // This is the unweighted mean of the coordinates, and at least one point is needed
            // because both sums are divided by the count. E.g. (0,0), (4,0) and (4,2) give (8/3,
            // 2/3).
            int count = points.Count;
            Length sumX = Length.Zero;
            Length sumY = Length.Zero;

            foreach (var point in points)
            {
                sumX += point.X;
                sumY += point.Y;
            }

            return new PointXY(sumX / count, sumY / count);
        }

        /// <summary>
        /// Groups a collection of points such that each point is connected to another point in the group
        /// </summary>
        /// <param name="points"></param>
        /// <param name="distance"></param>
        /// <returns></returns>
        public static List<List<PointXY>> GroupPoints(List<PointXY> points, Length distance)
        {
            List<List<PointXY>> groups = [];
            // The set starts with every point and loses each one as it joins a group, so the outer
            // loop ends once all are placed. PointXY has no equality override, so the same
            // instance listed twice is grouped once.
            HashSet<PointXY> visited = new(points);

            while (visited.Count > 0)
            {
                List<PointXY> group = [];
                Queue<PointXY> queue = new();

                // A group is seeded with whichever point the set yields first. HashSet order is
                // not specified, so group order does not follow the input order.
                var first = visited.First();
                queue.Enqueue(first);
                visited.Remove(first);
                group.Add(first);

                while (queue.Count > 0)
                {
                    var currentPoint = queue.Dequeue();
                    // This is breadth-first, so links chain: with distance 4, points at x = 0, 3
                    // and 6 form one group although 0 and 6 are 6 apart. ToList collects the
                    // matches before the loop below removes them from the set being queried.
                    var connectedPoints = visited
                        .Where(p => ComputeDistance(currentPoint, p) <= distance)
                        .ToList();

                    foreach (var connectedPoint in connectedPoints)
                    {
                        queue.Enqueue(connectedPoint);
                        visited.Remove(connectedPoint);
                        group.Add(connectedPoint);
                    }
                }

                groups.Add(group);
            }

            return groups;
        }

        /// <summary>
        /// Creates a dictionary containing each point, and the point's group ID.
        /// </summary>
        /// <param name="points"></param>
        /// <param name="groupSpacing"></param>
        /// <returns></returns>
        public static Dictionary<PointXY, int> MapPointGroupings(List<PointXY> points, Length groupSpacing)
        {
            Dictionary<PointXY, int> dict = [];
            if (points == null || points.Count < 1)
            {
                return dict;
            }

            foreach (var point in points)
            {
                // Every point starts at 0, meaning no group yet. Dictionary.Add throws if the same
                // PointXY instance appears twice in the list.
                dict.Add(point, 0);
            }

            // IDs start at 1 and only grow, so 0 always means unassigned. After merges, some IDs
            // may no longer be in use.
            int id = 1;
            dict[points[0]] = id;
            id++;
            if (points.Count == 1)
            {
                return dict;
            }

            // Each point pushes its ID onto every later point within groupSpacing. If that point
            // already had an ID, every point sharing the old ID is moved to the new one.
            for (int i = 0; i < points.Count - 1; i++)
            {
                // A point that no earlier point reached gets a fresh ID before it spreads its own.
                if (dict[points[i]] == 0)
                {
                    dict[points[i]] = id;
                    id++;
                }
                for (int j = i + 1; j < points.Count; j++)
                {
                    if (ComputeDistance(points[i], points[j]) <= groupSpacing)
                    {
                        int oldId = dict[points[j]];
                        int newId = dict[points[i]];
                        // Trace with spacing 6 and A at x=0, B at 10, C at 5. A gets 1, and A
                        // reaches C, so C gets 1. B gets 2, and B reaches C, whose old ID 1
                        // differs, so A and C are relabelled 2 and all three share ID 2.
                        if (oldId != 0 && oldId != newId)
                        {
                            foreach (var q in points.Where(r => dict[r] == oldId).ToList())
                            {
                                dict[q] = newId;
                            }
                        }
                        dict[points[j]] = newId;
                    }
                }
            }

            return dict;
        }

        /// <summary>
        /// Computes the average value
        /// </summary>
        /// <param name="points"></param>
        /// <returns></returns>
        public static Length ComputeEccentricity(IEnumerable<Length> points)
        {
            // Arithmetic mean of the lengths, which needs at least one item. The sequence is
            // enumerated twice, once to sum and once to count. E.g. 2, 4 and 9 in give 5 in.
            Length total = Length.Zero;
            foreach (var item in points)
            {
                total += item;
            }

            return total / points.Count();
        }

        /// <summary>
        /// Computes the total moment of multiple point loads
        /// </summary>
        /// <param name="pointLoads"></param>
        /// <returns></returns>
        public static Length ComputeMomentArms(ICollection<(Length armLength, Force load)> pointLoads)
        {
            // Gives the force-weighted mean arm, Σ(L·F)/ΣF, where Length times Force is a Torque
            // and Torque over Force is a Length again. E.g. 2 in at 10 lbf and 6 in at 30 lbf give
            // (20 + 180)/40 = 5 in. The total force must not be zero.
            Torque sumProducts = Torque.Zero;
            Force totalForce = Force.Zero;
            foreach (var pl in pointLoads)
            {
                var length = pl.armLength;
                var force = pl.load;
                sumProducts += length * force;
                totalForce += force;
            }

            var output = sumProducts / totalForce;

            return output;
        }

        /// <summary>
        /// Euclidean distance worked in inches as doubles; e.g. (0,0) to (3,4) in gives 5 in.
        /// GroupPoints and MapPointGroupings use it for their spacing tests.
        /// </summary>
        public static Length ComputeDistance(PointXY pointA, PointXY pointB)
        {
            var dx = pointA.X.Inches - pointB.X.Inches;
            var dy = pointA.Y.Inches - pointB.Y.Inches;
            return Length.FromInches(Math.Sqrt((dx * dx) + (dy * dy)));
        }

        /// <summary>
        /// Squaring a Length difference yields an Area, so the sum of squares is read in square
        /// inches before the root is taken.
        /// </summary>
        public static Length ComputeDistance(PointXYZ pointA, PointXYZ pointB)
        {
            var dx = pointA.X - pointB.X;
            var dy = pointA.Y - pointB.Y;
            var dz = pointA.Z - pointB.Z;
            var sor = (dx * dx) + (dy * dy) + (dz * dz);
            return Length.FromInches(Math.Sqrt(sor.SquareInches));
        }

        public static PointXY ComputeMidpoint(PointXY pointA, PointXY pointB)
        {
            var output = new PointXY((pointA.X + pointB.X) / 2, (pointA.Y + pointB.Y) / 2);
            return output;
        }

        public static PointXYZ ComputeMidpoint(PointXYZ pointA, PointXYZ pointB)
        {
            var output = new PointXYZ((pointA.X + pointB.X) / 2, (pointA.Y + pointB.Y) / 2, (pointA.Z + pointB.Z) / 2);
            return output;
        }

        public static Area ComputeArea(List<PointXY> Coordinates)
        {
            //trapezoidal summation method
            Area output = Area.Zero;
            if (Coordinates.Count < 3)
            {
                return output;
            }

            for (int i = 0; i < Coordinates.Count; i++)
            {
                Length x0 = Coordinates[i].X;
                Length y0 = Coordinates[i].Y;
                Length x1;
                Length y1;
                if (i == Coordinates.Count - 1)//last point
                {
                    x1 = Coordinates[0].X;
                    y1 = Coordinates[0].Y;
                }
                else
                {
                    x1 = Coordinates[i + 1].X;
                    y1 = Coordinates[i + 1].Y;
                }
                // This is the shoelace term for the edge from point i to the next, wrapping back
                // to point 0. The sum is signed: positive when points run counter-clockwise, as
                // Shapes produces them, and negative when clockwise. E.g. the square
                // (0,0),(1,0),(1,1),(0,1) gives 0 + 0.5 + 0.5 + 0 = 1.
                output += 0.5 * (x0 * y1 - y0 * x1);
            }

            return output;
        }

        /// <summary>
        /// Returns the angle P1-to-P2-to-P3, given that P2 is the vertex of the angle. Always returns the smallest interior angle.
        /// </summary>
        /// <param name="P1"></param>
        /// <param name="P2"></param>
        /// <param name="P3"></param>
        /// <returns></returns>
        public static Angle ComputeAngle(PointXY P1, PointXY P2, PointXY P3)
        {
            //https://math.stackexchange.com/questions/361412/finding-the-angle-between-three-points

            double d1sq = Math.Pow(P1.X.Inches - P2.X.Inches, 2) + Math.Pow(P1.Y.Inches - P2.Y.Inches, 2);
            double d2sq = Math.Pow(P2.X.Inches - P3.X.Inches, 2) + Math.Pow(P2.Y.Inches - P3.Y.Inches, 2);
            double d3sq = Math.Pow(P1.X.Inches - P3.X.Inches, 2) + Math.Pow(P1.Y.Inches - P3.Y.Inches, 2);

            // Law of cosines with the vertex at P2, where d1sq and d2sq are the squared arms and
            // d3sq the squared opposite side. E.g. P1 (1,0), P2 (0,0), P3 (0,1) give (1 + 1 − 2)/2
            // = 0, so 90°.
            double innerTop = d1sq + d2sq - d3sq;
            // If P1 or P3 coincides with P2 this is zero and Acos yields NaN. Otherwise Acos keeps
            // the result within 0 to 180°.
            double innerBottom = 2 * Math.Sqrt(d1sq) * Math.Sqrt(d2sq);

            return Angle.FromRadians(Math.Acos(innerTop / innerBottom));
        }

        public static void Rotate(this PointXY P, Angle angle)
        {
            //https://academo.org/demos/rotation-about-point/
            double cosine = Math.Cos(angle.Radians);
            double sine = Math.Sin(angle.Radians);
            // The original X is kept because the Y update needs it after X is overwritten.
            // Rotation is about (0,0) and counter-clockwise for positive angles, so (1,0) turned
            // by 90° becomes (0,1).
            Length x = P.X;
            P.X = (x * cosine) - (P.Y * sine);
            P.Y = (P.Y * cosine) + (x * sine);
        }

        public static void Rotate(this List<PointXY> pList, Angle angle)
        {
            pList.ForEach(P => Rotate(P, angle));
        }

        public static void Rotate(this PointXY P, double radians, PointXY origin)
        {
        }

        /// <summary>
        /// Moves the point object itself, so a caller that needs the original position must copy it
        /// first, for example with the PointXY copy constructor.
        /// </summary>
        public static void Translate(this PointXY P, PointXY Offset)
        {
            P.X += Offset.X;
            P.Y += Offset.Y;
        }

        public static void Translate(this PointXY P, Length X, Length Y)
        {
            P.X += X;
            P.Y += Y;
        }

        public static void Translate(this List<PointXY> plist, PointXY Offset)
        {
            plist.ForEach(P => Spatial.Translate(P, Offset));
        }

        public static void Translate(this PointXYZ P, PointXYZ Offset)
        {
            P.X += Offset.X;
            P.Y += Offset.Y;
            P.Z += Offset.Z;
        }

        public static void Translate(this PointXYZ P, Length X, Length Y, Length Z)
        {
            P.X += X;
            P.Y += Y;
            P.Z += Z;
        }

        public static Length ComputeMinimumEdge(IEnumerable<PointXY> loadedAnchorPositions, Boundry edges)
        {
            // The 100 ft start caps the result at 100 ft, and an empty anchor list returns exactly
            // that.
            Length min = Length.FromFeet(100);
            foreach (var anchor in loadedAnchorPositions)
            {
                // Distance from the anchor to the nearest of the four bounding-box sides, which is
                // negative for an anchor outside the box. E.g. a box of ±10 in and anchor (7, −2)
                // give min(3, 12, 17, 8) = 3 in.
                Length dist = new Collection<Length> { edges.XMax - anchor.X, edges.YMax - anchor.Y, anchor.X - edges.XMin, anchor.Y - edges.YMin }.Min();
                min = min > dist ? dist : min;
            }


            return min;
        }
    }
}
