// Stand-in helper for the Eyeshot 2023 geometry kernel: tessellation, plane fitting, curve
// intersection and the hand-over of planar polygon work to Clipper2.
using System;
using System.Collections.Generic;
using System.Linq;
using Clipper2Lib;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    internal static class Kernel
    {
        /// <summary>Segments of a full circle when it is tessellated.</summary>
        internal const int CircleSegments = 128;
        /// <summary>Decimal places kept by Clipper2.</summary>
        internal const int Precision = 6;
        internal const double Eps = 1e-9;

        internal static List<Point3D> Points(ICurve c) => ((CurveEntity)c).Tessellate();

        /// <summary>Newell's normal of a closed polyline (zero for a straight one).</summary>
        internal static Vector3D Normal(IList<Point3D> pts)
        {
            double x = 0, y = 0, z = 0;
            for (int i = 0; i < pts.Count; i++)
            {
                var a = pts[i];
                var b = pts[(i + 1) % pts.Count];
                x += (a.Y - b.Y) * (a.Z + b.Z);
                y += (a.Z - b.Z) * (a.X + b.X);
                z += (a.X - b.X) * (a.Y + b.Y);
            }
            return new Vector3D(x, y, z);
        }

        /// <summary>The plane of the contours: the given one when they lie parallel to it (moved onto
        /// them), else one fitted to the first contour.</summary>
        internal static Plane FitPlane(IList<ICurve> contours, Plane given)
        {
            var pts = contours.Count > 0 ? Points(contours[0]) : new List<Point3D>();
            if (pts.Count == 0) return given ?? Plane.XY;
            var n = Normal(pts);
            if (n.Length < Eps)
                return given ?? Plane.XY;
            n.Normalize();
            if (given != null && Math.Abs(Vector3D.Dot(n, given.AxisZ)) > 1 - 1e-6)
            {
                var shift = given.AxisZ * given.DistanceTo(pts[0]);
                return new Plane(given.Origin + shift, given.AxisX, given.AxisY);
            }
            // face the fitted plane towards +Z (or +Y, +X) whatever the contour's turning
            if (n.Z < -Eps || (Math.Abs(n.Z) <= Eps && (n.Y < -Eps || (Math.Abs(n.Y) <= Eps && n.X < 0)))) n.Negate();
            if (Math.Abs(n.Z) > 1 - 1e-9) return new Plane(new Point3D(0, 0, pts[0].Z), Vector3D.AxisX, Vector3D.AxisY);
            return new Plane(pts[0], n);
        }

        internal static PathD ToPath(IEnumerable<Point3D> pts, Plane plane)
        {
            var path = new PathD();
            foreach (var p in pts)
            {
                var q = plane.Project(p);
                path.Add(new PointD(q.X, q.Y));
            }
            if (path.Count > 1 && Math.Abs(path[0].x - path[^1].x) < Eps && Math.Abs(path[0].y - path[^1].y) < Eps)
                path.RemoveAt(path.Count - 1);
            return path;
        }

        internal static List<Point3D> ToPoints(PathD path, Plane plane, bool close)
        {
            var pts = path.Select(p => plane.PointAt(p.x, p.y)).ToList();
            if (close && pts.Count > 0) pts.Add(plane.PointAt(path[0].x, path[0].y));
            return pts;
        }

        /// <summary>Points where two polylines meet (in space, within a small tolerance).</summary>
        internal static Point3D[] Intersect(IList<Point3D> a, IList<Point3D> b)
        {
            var found = new List<Point3D>();
            for (int i = 0; i + 1 < a.Count; i++)
                for (int j = 0; j + 1 < b.Count; j++)
                {
                    var p = SegmentIntersection(a[i], a[i + 1], b[j], b[j + 1]);
                    if (p != null && !found.Any(f => f.DistanceTo(p) < 1e-7)) found.Add(p);
                }
            return found.ToArray();
        }

        static Point3D SegmentIntersection(Point3D p1, Point3D p2, Point3D q1, Point3D q2)
        {
            var d1 = new Vector3D(p1, p2);
            var d2 = new Vector3D(q1, q2);
            var r = new Vector3D(q1, p1);
            double a = Vector3D.Dot(d1, d1), e = Vector3D.Dot(d2, d2), f = Vector3D.Dot(d2, r);
            double c = Vector3D.Dot(d1, r), b = Vector3D.Dot(d1, d2);
            double denom = a * e - b * b;
            double scale = Math.Max(1e-12, Math.Sqrt(Math.Max(a, e)));
            if (a < Eps * Eps || e < Eps * Eps) return null;
            if (Math.Abs(denom) < 1e-14 * a * e)
            {
                // parallel: an overlap counts at the first shared end point
                foreach (var p in new[] { q1, q2 })
                    if (DistanceToSegment(p, p1, p2) < 1e-9 * scale) return new Point3D(p.X, p.Y, p.Z);
                foreach (var p in new[] { p1, p2 })
                    if (DistanceToSegment(p, q1, q2) < 1e-9 * scale) return new Point3D(p.X, p.Y, p.Z);
                return null;
            }
            double s = (b * f - c * e) / denom;
            double t = (a * f - b * c) / denom;
            double tol = 1e-9;
            if (s < -tol || s > 1 + tol || t < -tol || t > 1 + tol) return null;
            s = Math.Clamp(s, 0, 1);
            t = Math.Clamp(t, 0, 1);
            var pa = p1 + d1 * s;
            var pb = q1 + d2 * t;
            return pa.DistanceTo(pb) < 1e-7 * scale ? pa : null;
        }

        static double DistanceToSegment(Point3D p, Point3D a, Point3D b)
        {
            var ab = new Vector3D(a, b);
            double t = Math.Clamp(Vector3D.Dot(new Vector3D(a, p), ab) / Vector3D.Dot(ab, ab), 0, 1);
            return p.DistanceTo(a + ab * t);
        }

        /// <summary>Outer contours with their holes from a Clipper2 tree (islands in holes come out on their own).</summary>
        internal static List<PathsD> Shapes(PolyPathD node, List<PathsD> into = null)
        {
            into ??= new List<PathsD>();
            for (int i = 0; i < node.Count; i++)
            {
                var outer = node[i];
                var shape = new PathsD { outer.Polygon };
                for (int j = 0; j < outer.Count; j++)
                {
                    var hole = outer[j];
                    shape.Add(hole.Polygon);
                    Shapes(hole, into);
                }
                into.Add(shape);
            }
            return into;
        }

        internal static List<PathsD> Boolean(ClipType op, PathsD subject, PathsD clip)
        {
            var clipper = new ClipperD(Precision);
            clipper.AddSubject(subject);
            if (clip != null) clipper.AddClip(clip);
            var tree = new PolyTreeD();
            clipper.Execute(op, FillRule.EvenOdd, tree);
            return Shapes(tree);
        }

        /// <summary>Triangles covering the polygons (even-odd), as index triples into the flattened points.</summary>
        internal static List<PointD[]> Triangulate(PathsD paths)
        {
            var result = new List<PointD[]>();
            try
            {
                if (Clipper.Triangulate(paths, Precision, out PathsD tris, true) == TriangulateResult.success)
                {
                    foreach (var t in tris) if (t.Count == 3) result.Add(t.ToArray());
                    return result;
                }
            }
            catch (Exception) { }
            // fans: overlapping fans still cover every inside point an odd number of times
            foreach (var p in paths)
                for (int i = 1; i + 1 < p.Count; i++) result.Add(new[] { p[0], p[i], p[i + 1] });
            return result;
        }
    }
}
