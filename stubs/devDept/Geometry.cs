// Stand-in for Eyeshot 2023's geometry kernel (devDept.Geometry): points, vectors, planes and
// transformations with real arithmetic, written from the program's calls.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace devDept.Geometry
{
    [Serializable]
    public class Point3D : Point2D, IComparable<Point3D>
    {
        public double Z { get; set; }

        public Point3D() { }
        public Point3D(double x, double y) : this(x, y, 0) { }
        public Point3D(double x, double y, double z) : base(x, y) { Z = z; }
        public Point3D(double[] xyz) : this(xyz[0], xyz[1], xyz.Length > 2 ? xyz[2] : 0) { }

        public static new readonly Point3D Origin = new Point3D(0, 0, 0);

        public double DistanceTo(Point3D other) => Distance(this, other);
        public static double Distance(Point3D a, Point3D b)
        {
            double dx = a.X - b.X, dy = a.Y - b.Y, dz = a.Z - b.Z;
            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        public override object Clone() => new Point3D(X, Y, Z);
        public void TransformBy(Transformation t) { var p = t * this; X = p.X; Y = p.Y; Z = p.Z; }
        public double[] ToArray() => new[] { X, Y, Z };

        public static Point3D operator +(Point3D a, Point3D b) => new Point3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Point3D operator +(Point3D a, Vector3D b) => new Point3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Point3D operator -(Point3D a, Point3D b) => new Point3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Point3D operator -(Point3D a, Vector3D b) => new Point3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Point3D operator -(Point3D a) => new Point3D(-a.X, -a.Y, -a.Z);
        public static Point3D operator *(Point3D a, double k) => new Point3D(a.X * k, a.Y * k, a.Z * k);
        public static Point3D operator *(double k, Point3D a) => a * k;
        public static Point3D operator /(Point3D a, double k) => new Point3D(a.X / k, a.Y / k, a.Z / k);

        public static bool operator ==(Point3D a, Point3D b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (a is null || b is null) return false;
            return a.X == b.X && a.Y == b.Y && a.Z == b.Z;
        }
        public static bool operator !=(Point3D a, Point3D b) => !(a == b);
        public override bool Equals(object obj) => obj is Point3D p && this == p;
        public override int GetHashCode() => HashCode.Combine(X, Y, Z);
        public int CompareTo(Point3D other)
        {
            int c = X.CompareTo(other.X);
            if (c == 0) c = Y.CompareTo(other.Y);
            return c == 0 ? Z.CompareTo(other.Z) : c;
        }

        public override string ToString() =>
            string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", X, Y, Z);
        public Point3D(Point2D p) : this(p.X, p.Y, 0) { }
    }

    [Serializable]
    public class PointRGB : Point3D
    {
        public byte R, G, B;
        public PointRGB(double x, double y, double z, byte r, byte g, byte b) : base(x, y, z) { R = r; G = g; B = b; }
    }

    [Serializable]
    public class Point2D
    {
        public double X { get; set; }
        public double Y { get; set; }

        public Point2D() { }
        public Point2D(double x, double y) { X = x; Y = y; }
        public Point2D(Point3D p) : this(p.X, p.Y) { }

        public static readonly Point2D Origin = new Point2D(0, 0);
        public virtual object Clone() => new Point2D(X, Y);
        public double DistanceTo(Point2D other) => Distance(this, other);
        public static double Distance(Point2D a, Point2D b) => Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));
        public static Point2D operator +(Point2D a, Point2D b) => new Point2D(a.X + b.X, a.Y + b.Y);
        public static Point2D operator -(Point2D a, Point2D b) => new Point2D(a.X - b.X, a.Y - b.Y);
        public static Point2D operator *(Point2D a, double k) => new Point2D(a.X * k, a.Y * k);
        public static Point2D operator /(Point2D a, double k) => new Point2D(a.X / k, a.Y / k);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "{0}, {1}", X, Y);
    }

    [Serializable]
    public class Vector3D : Point3D
    {
        public Vector3D() { }
        public Vector3D(double x, double y, double z) : base(x, y, z) { }
        public Vector3D(double x, double y) : base(x, y, 0) { }
        /// <summary>The vector from one point to another.</summary>
        public Vector3D(Point3D from, Point3D to) : base(to.X - from.X, to.Y - from.Y, to.Z - from.Z) { }

        public static readonly Vector3D AxisX = new Vector3D(1, 0, 0);
        public static readonly Vector3D AxisY = new Vector3D(0, 1, 0);
        public static readonly Vector3D AxisZ = new Vector3D(0, 0, 1);
        public static readonly Vector3D AxisMinusX = new Vector3D(-1, 0, 0);
        public static readonly Vector3D AxisMinusY = new Vector3D(0, -1, 0);
        public static readonly Vector3D AxisMinusZ = new Vector3D(0, 0, -1);

        public double Length => Math.Sqrt(X * X + Y * Y + Z * Z);
        public void Normalize() { double l = Length; if (l > 0) { X /= l; Y /= l; Z /= l; } }
        public void Negate() { X = -X; Y = -Y; Z = -Z; }
        public static Vector3D Cross(Vector3D a, Vector3D b) =>
            new Vector3D(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        public static double Dot(Vector3D a, Vector3D b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;
        internal Vector3D Unit() { var v = new Vector3D(X, Y, Z); v.Normalize(); return v; }

        public override object Clone() => new Vector3D(X, Y, Z);
        public static Vector3D operator +(Vector3D a, Vector3D b) => new Vector3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Vector3D operator -(Vector3D a, Vector3D b) => new Vector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Vector3D operator -(Vector3D a) => new Vector3D(-a.X, -a.Y, -a.Z);
        public static Vector3D operator *(Vector3D a, double k) => new Vector3D(a.X * k, a.Y * k, a.Z * k);
        public static Vector3D operator *(double k, Vector3D a) => a * k;
        public static Vector3D operator /(Vector3D a, double k) => new Vector3D(a.X / k, a.Y / k, a.Z / k);
    }

    [Serializable]
    public class Vector2D : Point2D
    {
        public Vector2D() { }
        public Vector2D(double x, double y) : base(x, y) { }
        public Vector2D(Point2D from, Point2D to) : base(to.X - from.X, to.Y - from.Y) { }
    }

    public class Segment2D
    {
        public Point2D P0, P1;
        public Segment2D(Point2D p0, Point2D p1) { P0 = p0; P1 = p1; }
        public Point2D MidPoint => new Point2D((P0.X + P1.X) / 2, (P0.Y + P1.Y) / 2);
        public double Length => Point2D.Distance(P0, P1);
    }

    public class Size3D
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public Size3D() { }
        public Size3D(double x, double y, double z) { X = x; Y = y; Z = z; }
    }

    /// <summary>A parameter range of a curve.</summary>
    public class Interval
    {
        public double Low { get; set; }
        public double High { get; set; }
        public Interval(double low, double high) { Low = low; High = high; }
        public double Length => High - Low;
        public double ParameterAt(double fraction) => Low + fraction * (High - Low);
    }

    public class IndexTriangle
    {
        public int V1 { get; set; }
        public int V2 { get; set; }
        public int V3 { get; set; }
        public IndexTriangle() { }
        public IndexTriangle(int v1, int v2, int v3) { V1 = v1; V2 = v2; V3 = v3; }
    }

    public class SmoothTriangle : IndexTriangle
    {
        public SmoothTriangle(int v1, int v2, int v3) : base(v1, v2, v3) { }
    }

    public class Plane
    {
        public Point3D Origin { get; set; }
        public Vector3D AxisX { get; set; }
        public Vector3D AxisY { get; set; }
        public Vector3D AxisZ => Vector3D.Cross(AxisX, AxisY).Unit();

        public Plane() : this(new Point3D(), Vector3D.AxisX, Vector3D.AxisY) { }
        /// <summary>The plane through three points: origin, a point along X and a point in the plane.</summary>
        public Plane(Point3D origin, Point3D pointOnX, Point3D pointOnPlane)
            : this(origin, new Vector3D(origin, pointOnX), new Vector3D(origin, pointOnPlane)) { }
        public Plane(Point3D origin, Vector3D xAxis, Vector3D yAxis)
        {
            Origin = new Point3D(origin.X, origin.Y, origin.Z);
            AxisX = xAxis.Unit();
            var n = Vector3D.Cross(AxisX, yAxis).Unit();
            AxisY = Vector3D.Cross(n, AxisX).Unit();
        }
        /// <summary>The plane through a point with the given normal.</summary>
        public Plane(Point3D origin, Vector3D normal)
        {
            Origin = new Point3D(origin.X, origin.Y, origin.Z);
            var n = normal.Unit();
            var helper = Math.Abs(n.Z) > 0.9 ? Vector3D.AxisX : Vector3D.AxisZ;
            if (Math.Abs(n.Z) > 0.9)
            {
                // keep the X axis along world X for planes facing up or down
                AxisY = Vector3D.Cross(n, helper).Unit();
                AxisX = Vector3D.Cross(AxisY, n).Unit();
            }
            else
            {
                AxisX = Vector3D.Cross(helper, n).Unit();
                AxisY = Vector3D.Cross(n, AxisX).Unit();
            }
        }

        public static Plane XY => new Plane(Point3D.Origin, Vector3D.AxisX, Vector3D.AxisY);
        public static Plane YX => new Plane(Point3D.Origin, Vector3D.AxisY, Vector3D.AxisX);
        public static Plane XZ => new Plane(Point3D.Origin, Vector3D.AxisX, Vector3D.AxisZ);
        public static Plane ZX => new Plane(Point3D.Origin, Vector3D.AxisZ, Vector3D.AxisX);
        public static Plane YZ => new Plane(Point3D.Origin, Vector3D.AxisY, Vector3D.AxisZ);
        public static Plane ZY => new Plane(Point3D.Origin, Vector3D.AxisZ, Vector3D.AxisY);

        public void Rotate(double angle, Vector3D axis) => Rotate(angle, axis, Point3D.Origin);
        public void Rotate(double angle, Vector3D axis, Point3D center) => TransformBy(new Rotation(angle, axis, center));
        public void Translate(double dx, double dy, double dz) => TransformBy(new Translation(dx, dy, dz));
        public void TransformBy(Transformation t)
        {
            var x = t.Apply(AxisX);
            var y = t.Apply(AxisY);
            Origin = t * Origin;
            AxisX = x.Unit();
            AxisY = y.Unit();
        }
        public Plane Clone() => new Plane(Origin, AxisX, AxisY);

        public Point3D PointAt(double u, double v) => Origin + AxisX * u + AxisY * v;
        public Point2D Project(Point3D p)
        {
            var d = new Vector3D(Origin, p);
            return new Point2D(Vector3D.Dot(d, AxisX), Vector3D.Dot(d, AxisY));
        }
        public double DistanceTo(Point3D p) => Vector3D.Dot(new Vector3D(Origin, p), AxisZ);

        public static bool operator ==(Plane a, Plane b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (a is null || b is null) return false;
            return a.Origin == b.Origin && Near(a.AxisX, b.AxisX) && Near(a.AxisY, b.AxisY);
        }
        public static bool operator !=(Plane a, Plane b) => !(a == b);
        public override bool Equals(object obj) => obj is Plane p && this == p;
        public override int GetHashCode() => Origin.GetHashCode();
        static bool Near(Vector3D a, Vector3D b) => Math.Abs(a.X - b.X) < 1e-12 && Math.Abs(a.Y - b.Y) < 1e-12 && Math.Abs(a.Z - b.Z) < 1e-12;
    }

    /// <summary>An affine transformation as a 4x4 matrix (last row 0 0 0 1).</summary>
    public class Transformation
    {
        protected double[,] M = new double[4, 4];

        public Transformation() { M[0, 0] = M[1, 1] = M[2, 2] = M[3, 3] = 1; }
        public Transformation(double[,] matrix) { M = (double[,])matrix.Clone(); }

        public double this[int row, int col] { get => M[row, col]; set => M[row, col] = value; }

        public void Identity() { M = new double[4, 4]; M[0, 0] = M[1, 1] = M[2, 2] = M[3, 3] = 1; }

        public Point3D Apply(Point3D p) => this * p;
        public Vector3D Apply(Vector3D v) => new Vector3D(
            M[0, 0] * v.X + M[0, 1] * v.Y + M[0, 2] * v.Z,
            M[1, 0] * v.X + M[1, 1] * v.Y + M[1, 2] * v.Z,
            M[2, 0] * v.X + M[2, 1] * v.Y + M[2, 2] * v.Z);

        public static Point3D operator *(Transformation t, Point3D p)
        {
            var m = t.M;
            return new Point3D(
                m[0, 0] * p.X + m[0, 1] * p.Y + m[0, 2] * p.Z + m[0, 3],
                m[1, 0] * p.X + m[1, 1] * p.Y + m[1, 2] * p.Z + m[1, 3],
                m[2, 0] * p.X + m[2, 1] * p.Y + m[2, 2] * p.Z + m[2, 3]);
        }

        public static Transformation operator *(Transformation a, Transformation b)
        {
            var r = new double[4, 4];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++)
                        r[i, j] += a.M[i, k] * b.M[k, j];
            return new Transformation(r);
        }
    }

    public class Translation : Transformation
    {
        public Translation(double dx, double dy, double dz) { M[0, 3] = dx; M[1, 3] = dy; M[2, 3] = dz; }
        public Translation(double dx, double dy) : this(dx, dy, 0) { }
        public Translation(Vector3D v) : this(v.X, v.Y, v.Z) { }
    }

    /// <summary>Rotation by an angle in radians about an axis through a point (right-hand rule).</summary>
    public class Rotation : Transformation
    {
        public Rotation(double angle, Vector3D axis) : this(angle, axis, Point3D.Origin) { }
        public Rotation(double angle, Vector3D axis, Point3D center)
        {
            var u = axis.Unit();
            double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
            double x = u.X, y = u.Y, z = u.Z;
            M[0, 0] = t * x * x + c; M[0, 1] = t * x * y - s * z; M[0, 2] = t * x * z + s * y;
            M[1, 0] = t * x * y + s * z; M[1, 1] = t * y * y + c; M[1, 2] = t * y * z - s * x;
            M[2, 0] = t * x * z - s * y; M[2, 1] = t * y * z + s * x; M[2, 2] = t * z * z + c;
            // keep the centre fixed: T = C + R (p - C)
            M[0, 3] = center.X - (M[0, 0] * center.X + M[0, 1] * center.Y + M[0, 2] * center.Z);
            M[1, 3] = center.Y - (M[1, 0] * center.X + M[1, 1] * center.Y + M[1, 2] * center.Z);
            M[2, 3] = center.Z - (M[2, 0] * center.X + M[2, 1] * center.Y + M[2, 2] * center.Z);
        }
    }

    public class Scaling : Transformation
    {
        public Scaling(Point3D center, double sx, double sy, double sz)
        {
            M[0, 0] = sx; M[1, 1] = sy; M[2, 2] = sz;
            M[0, 3] = center.X * (1 - sx); M[1, 3] = center.Y * (1 - sy); M[2, 3] = center.Z * (1 - sz);
        }
    }

    public static class Utility
    {
        public static double DegToRad(double degrees) => degrees * Math.PI / 180.0;
        public static double RadToDeg(double radians) => radians * 180.0 / Math.PI;
    }

    public static class Tolerance { }

    public class Vec3 { }

    /// <summary>Only a name that a using-alias points at.</summary>
    public class Point { }

    public enum textureMappingType { Default, NoChange, Plane, Planar, Box, Cube, Cubic, Cubical, Spherical, Cylindrical, Triplanar, triPlanar }
}
