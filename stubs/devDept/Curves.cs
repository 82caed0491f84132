// Stand-in for Eyeshot 2023's curve entities (devDept.Eyeshot.Entities): lines, circles, arcs,
// polylines and composite curves with real geometry (tessellated for regions and intersections).
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    /// <summary>
    /// Curves here keep their exact values, but length, points along the curve and intersections
    /// are all worked out on the polyline from Tessellate, so they come out approximate where the
    /// library works on the exact curve.
    /// </summary>
    public interface ICurve
    {
        Point3D StartPoint { get; }
        Point3D EndPoint { get; }
        Interval Domain { get; }
        bool IsClosed { get; }
        double Length();
        Point3D PointAt(double t);
        /// <summary>Points where this curve meets the other one; empty when they do not meet.</summary>
        Point3D[] IntersectWith(ICurve other);
        void Translate(double dx, double dy, double dz);
        void TransformBy(Transformation t);
    }

    /// <summary>Common base of the curve stand-ins: a curve is handled through its polyline.</summary>
    public abstract class CurveEntity : Entity, ICurve
    {
        protected CurveEntity() { }
        protected CurveEntity(Entity another) : base(another) { }

        /// <summary>Points along the curve, first to last (a closed curve repeats its first point).</summary>
        internal abstract List<Point3D> Tessellate();

        internal override IEnumerable<Point3D> BoxPoints() => Tessellate();

        public virtual Point3D StartPoint => Tessellate()[0];
        public virtual Point3D EndPoint => Tessellate().Last();
        public virtual bool IsClosed => StartPoint.DistanceTo(EndPoint) < 1e-9;
        public virtual Interval Domain => new Interval(0, 1);

        /// <summary>
        /// Sums the chord lengths of the polyline, so an arc or circle comes out a little short of
        /// radius times swept angle, which the library returns exactly.
        /// </summary>
        public virtual double Length()
        {
            var pts = Tessellate();
            double l = 0;
            for (int i = 1; i < pts.Count; i++) l += pts[i - 1].DistanceTo(pts[i]);
            return l;
        }

        /// <summary>The point at a parameter of the domain, taken by arc length along the curve.</summary>
        public virtual Point3D PointAt(double t)
        {
            var pts = Tessellate();
            double target = (t - Domain.Low) / (Domain.High - Domain.Low) * Length();
            for (int i = 1; i < pts.Count; i++)
            {
                double seg = pts[i - 1].DistanceTo(pts[i]);
                if (target <= seg || i == pts.Count - 1)
                {
                    double f = seg > 0 ? Math.Min(1, Math.Max(0, target / seg)) : 0;
                    return pts[i - 1] + (pts[i] - pts[i - 1]) * f;
                }
                target -= seg;
            }
            return pts[0];
        }

        /// <summary>
        /// Crossings are found between the two polylines, so on arcs and circles they lie only near
        /// the true points, while the library intersects the curves themselves.
        /// </summary>
        public Point3D[] IntersectWith(ICurve other) => Kernel.Intersect(Tessellate(), Kernel.Points(other));

        /// <summary>
        /// Empty here, and CompositeCurve does not override it, so reversing a composite curve
        /// leaves it as it was, unlike the library, which flips its direction.
        /// </summary>
        public virtual void Reverse() { }
    }

    public class Line : CurveEntity
    {
        public Point3D StartPt, EndPt;

        public Line(Point3D start, Point3D end) { StartPt = Copy(start); EndPt = Copy(end); }
        public Line(double x1, double y1, double x2, double y2) : this(new Point3D(x1, y1), new Point3D(x2, y2)) { }
        public Line(double x1, double y1, double z1, double x2, double y2, double z2) : this(new Point3D(x1, y1, z1), new Point3D(x2, y2, z2)) { }
        public Line(Segment2D segment) : this(new Point3D(segment.P0.X, segment.P0.Y), new Point3D(segment.P1.X, segment.P1.Y)) { }
        public Line(Plane plane, Point2D start, Point2D end) : this(plane.PointAt(start.X, start.Y), plane.PointAt(end.X, end.Y)) { }
        public Line(Line another) : base(another) { StartPt = Copy(another.StartPt); EndPt = Copy(another.EndPt); }

        public override Point3D StartPoint => StartPt;
        public override Point3D EndPoint => EndPt;
        internal override List<Point3D> Tessellate() => new List<Point3D> { StartPt, EndPt };
        public override void TransformBy(Transformation t) { StartPt = t * StartPt; EndPt = t * EndPt; }
        public override void Reverse() { var s = StartPt; StartPt = EndPt; EndPt = s; }
        public override object Clone() => new Line(this);
    }

    public class Arc : CurveEntity
    {
        public Plane Plane { get; set; }
        public double Radius { get; set; }
        /// <summary>Start and end angle in radians, measured in the plane from its X axis.</summary>
        public double StartAngle, EndAngle;
        public Point3D Center => Plane.Origin;

        public Arc(Plane plane, double radius, double startAngle, double endAngle)
        { Plane = plane.Clone(); Radius = radius; StartAngle = startAngle; EndAngle = endAngle; }
        public Arc(Point3D center, double radius, double startAngle, double endAngle)
            : this(new Plane(center, Vector3D.AxisX, Vector3D.AxisY), radius, startAngle, endAngle) { }
        public Arc(double x, double y, double z, double radius, double startAngle, double endAngle)
            : this(new Point3D(x, y, z), radius, startAngle, endAngle) { }
        public Arc(Plane plane, Point3D center, double radius, double startAngle, double endAngle)
            : this(new Plane(center, plane.AxisX, plane.AxisY), radius, startAngle, endAngle) { }
        /// <summary>The shorter arc about a centre from a start point to an end point.</summary>
        public Arc(Point3D center, Point3D start, Point3D end)
        {
            var a = new Vector3D(center, start);
            var b = new Vector3D(center, end);
            var n = Vector3D.Cross(a, b);
            if (n.Length < 1e-12) n = Vector3D.AxisZ;
            Plane = new Plane(center, a, Vector3D.Cross(n, a));
            Radius = a.Length;
            StartAngle = 0;
            EndAngle = Math.Acos(Math.Max(-1, Math.Min(1, Vector3D.Dot(a, b) / (a.Length * b.Length))));
        }
        public Arc(Arc another) : base(another)
        { Plane = another.Plane.Clone(); Radius = another.Radius; StartAngle = another.StartAngle; EndAngle = another.EndAngle; }

        internal override List<Point3D> Tessellate()
        {
            int n = Math.Max(2, (int)Math.Ceiling(Math.Abs(EndAngle - StartAngle) / (2 * Math.PI) * Kernel.CircleSegments));
            var pts = new List<Point3D>(n + 1);
            for (int i = 0; i <= n; i++)
            {
                double a = StartAngle + (EndAngle - StartAngle) * i / n;
                pts.Add(Plane.PointAt(Radius * Math.Cos(a), Radius * Math.Sin(a)));
            }
            return pts;
        }
        public override void TransformBy(Transformation t) => Plane.TransformBy(t);
        public override void Reverse() { var s = StartAngle; StartAngle = EndAngle; EndAngle = s; }
        public override object Clone() => new Arc(this);
    }

    public class Circle : Arc
    {
        public Circle(Plane plane, double radius) : base(plane, radius, 0, 2 * Math.PI) { }
        public Circle(Point3D center, double radius) : base(center, radius, 0, 2 * Math.PI) { }
        public Circle(double x, double y, double z, double radius) : base(new Point3D(x, y, z), radius, 0, 2 * Math.PI) { }
        public Circle(Plane plane, Point3D center, double radius) : base(plane, center, radius, 0, 2 * Math.PI) { }
        public Circle(Circle another) : base(another) { }

        public override bool IsClosed => true;
        public double Diameter => 2 * Radius;
        public override object Clone() => new Circle(this);

        /// <summary>
        /// tolerance is not used: the circle is cut into a number of segments taken from
        /// Kernel.CircleSegments whatever its value, where the library uses it as the chordal error
        /// of the mesh.
        /// </summary>
        public Mesh ExtrudeAsMesh(double amount, double tolerance, Mesh.natureType nature) =>
            new Region(this).ExtrudeAsMesh(amount, tolerance, nature);
        public Mesh ExtrudeAsMesh(double amount, double tolerance) => ExtrudeAsMesh(amount, tolerance, Mesh.natureType.Smooth);

        /// <summary>The circle swept about an axis: a tube (display only; its surface is meshed for real).</summary>
        public Mesh RevolveAsMesh(double startAngle, double angle, Vector3D axis, Point3D center, int slices, double tolerance, Mesh.natureType nature = Mesh.natureType.Smooth)
        {
            // tolerance is ignored here too, so the ring has the same number of points however
            // fine the tube is asked to be.
            var ring = Tessellate();
            var verts = new List<Point3D>();
            for (int s = 0; s <= slices; s++)
            {
                var rot = new Rotation(startAngle + angle * s / slices, axis, center);
                verts.AddRange(ring.Select(p => rot * p));
            }
            var tris = new List<IndexTriangle>();
            int m = ring.Count;
            for (int s = 0; s < slices; s++)
                for (int i = 0; i < m - 1; i++)
                {
                    int a = s * m + i, b = a + 1, c = a + m, d = c + 1;
                    tris.Add(new IndexTriangle(a, b, d));
                    tris.Add(new IndexTriangle(a, d, c));
                }
            return new Mesh(verts.ToArray(), tris.ToArray(), nature);
        }
    }

    public class LinearPath : CurveEntity
    {
        public Point3D[] Vertices { get; set; }

        public LinearPath(IList<Point3D> points) { Vertices = points.Select(Copy).ToArray(); }
        public LinearPath(params Point3D[] points) : this((IList<Point3D>)points) { }
        public LinearPath(Plane plane, IList<Point2D> points) : this(points.Select(p => plane.PointAt(p.X, p.Y)).ToList()) { }
        public LinearPath(LinearPath another) : base(another) { Vertices = another.Vertices.Select(Copy).ToArray(); }

        internal override List<Point3D> Tessellate() => Vertices.ToList();
        public override void TransformBy(Transformation t) { Vertices = Vertices.Select(p => t * p).ToArray(); }
        public override void Reverse() => Vertices = Vertices.Reverse().ToArray();
        public override object Clone() => new LinearPath(this);
    }

    public class CompositeCurve : CurveEntity
    {
        public List<ICurve> CurveList { get; set; }

        public CompositeCurve(IList<ICurve> curves) { CurveList = curves.ToList(); }
        public CompositeCurve(params ICurve[] curves) : this((IList<ICurve>)curves) { }
        public CompositeCurve(IList<Line> lines) : this(lines.Cast<ICurve>().ToList()) { }
        /// <summary>
        /// tolerance, sort and merge are ignored and the pieces keep the order given, where the
        /// library can sort and join them; Tessellate only turns a piece round when its end meets
        /// the path.
        /// </summary>
        public CompositeCurve(IList<ICurve> curves, double tolerance, bool sort, bool merge) : this(curves) { }
        public CompositeCurve(CompositeCurve another) : base(another)
        { CurveList = another.CurveList.Select(c => (ICurve)((Entity)c).Clone()).ToList(); }

        /// <summary>The pieces joined end to end (a piece is turned round when its end meets the path).</summary>
        internal override List<Point3D> Tessellate()
        {
            var pts = new List<Point3D>();
            foreach (var c in CurveList)
            {
                var p = Kernel.Points(c);
                if (pts.Count > 0)
                {
                    var last = pts[pts.Count - 1];
                    if (last.DistanceTo(p[p.Count - 1]) < last.DistanceTo(p[0])) p.Reverse();
                    if (last.DistanceTo(p[0]) < 1e-9) p.RemoveAt(0);
                }
                pts.AddRange(p);
            }
            return pts;
        }

        public override void TransformBy(Transformation t) { foreach (var c in CurveList) c.TransformBy(t); }
        public CurveEntity[] Explode() => CurveList.Cast<CurveEntity>().ToArray();
        public override object Clone() => new CompositeCurve(this);

        /// <summary>A straight slot (stadium) on a plane: its centre line runs from the plane origin
        /// along the plane X axis for the given length, with round ends of the given radius.</summary>
        public static CompositeCurve CreateSlot(Plane plane, double length, double radius, bool centered = false)
        {
            double x0 = centered ? -length / 2 : 0, x1 = x0 + length;
            var c0 = plane.PointAt(x0, 0);
            var c1 = plane.PointAt(x1, 0);
            return new CompositeCurve(
                new Line(plane.PointAt(x0, -radius), plane.PointAt(x1, -radius)),
                new Arc(plane, c1, radius, -Math.PI / 2, Math.PI / 2),
                new Line(plane.PointAt(x1, radius), plane.PointAt(x0, radius)),
                new Arc(plane, c0, radius, Math.PI / 2, 3 * Math.PI / 2));
        }

        /// <summary>A slot bent along a circle about the plane origin: it spans the given angle (degrees),
        /// its centre line has the given radius and its ends the given half width.</summary>
        public static CompositeCurve CreateCircularSlot(Plane plane, double angle, double radius, double halfWidth)
        {
            double a = Utility.DegToRad(angle);
            var end0 = plane.PointAt(radius, 0);
            var end1 = plane.PointAt(radius * Math.Cos(a), radius * Math.Sin(a));
            return new CompositeCurve(
                new Arc(plane, plane.Origin, radius + halfWidth, 0, a),
                new Arc(plane, end1, halfWidth, a, a + Math.PI),
                new Arc(plane, plane.Origin, radius - halfWidth, a, 0),
                new Arc(plane, end0, halfWidth, Math.PI, 2 * Math.PI));
        }
    }
}
