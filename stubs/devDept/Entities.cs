// Stand-in for Eyeshot 2023's entity model (devDept.Eyeshot.Entities): the entity base, planar
// regions (booleans, offset, point-inside and extrusion through Clipper2), triangle meshes
// (primitives, transforms, bounding box, point-inside) and solids. Drawing does nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using Clipper2Lib;
using devDept.Geometry;
using devDept.Graphics;
using Color = System.Drawing.Color;

namespace devDept.Eyeshot.Entities
{
    /// <summary>
    /// Entities keep plain geometry: regions as contour curves worked through Clipper2 polygons,
    /// meshes as vertex and triangle arrays, solids as a mesh. Boxes, areas and point tests are
    /// computed from it, while drawing, texture mapping and regeneration do nothing and materials
    /// only store a name.
    /// </summary>
    public enum colorMethodType { byLayer, byEntity, byParent }
    public enum colorMethod { byLayer, byEntity, byParent }

    public abstract class Entity : IDisposable
    {
        protected Entity() { }
        protected Entity(Entity another)
        {
            Color = another.Color; ColorMethod = another.ColorMethod; LineTypeName = another.LineTypeName;
            LineTypeMethod = another.LineTypeMethod; LineWeight = another.LineWeight; LineWeightMethod = another.LineWeightMethod;
            Selectable = another.Selectable; Visible = another.Visible; MaterialName = another.MaterialName;
            LayerName = another.LayerName; EntityData = another.EntityData;
        }

        public Color Color { get; set; } = Color.Black;
        public colorMethodType ColorMethod { get; set; } = colorMethodType.byLayer;
        public string LineTypeName { get; set; }
        public colorMethodType LineTypeMethod { get; set; } = colorMethodType.byLayer;
        public float LineWeight { get; set; } = 1;
        public colorMethodType LineWeightMethod { get; set; } = colorMethodType.byLayer;
        public bool Selectable { get; set; } = true;
        public bool Selected { get; set; }
        public bool Visible { get; set; } = true;
        public string MaterialName { get; set; }
        public string LayerName { get; set; }
        public object EntityData { get; set; }
        public bool IsValid => true;

        /// <summary>Points whose box bounds the entity.</summary>
        internal virtual IEnumerable<Point3D> BoxPoints() => Enumerable.Empty<Point3D>();

        /// <summary>
        /// Computed from BoxPoints on every read, and null for an entity with no points; the
        /// library fills the box when the entity is regenerated, so no Regen is needed here.
        /// </summary>
        public Point3D BoxMin
        {
            get
            {
                var pts = BoxPoints().ToList();
                return pts.Count == 0 ? null : new Point3D(pts.Min(p => p.X), pts.Min(p => p.Y), pts.Min(p => p.Z));
            }
        }
        public Point3D BoxMax
        {
            get
            {
                var pts = BoxPoints().ToList();
                return pts.Count == 0 ? null : new Point3D(pts.Max(p => p.X), pts.Max(p => p.Y), pts.Max(p => p.Z));
            }
        }
        public Size3D BoxSize
        {
            get
            {
                var min = BoxMin; var max = BoxMax;
                return min == null ? new Size3D() : new Size3D(max.X - min.X, max.Y - min.Y, max.Z - min.Z);
            }
        }

        public virtual void TransformBy(Transformation t) { }
        public void Translate(double dx, double dy, double dz = 0) => TransformBy(new Translation(dx, dy, dz));
        public void Translate(Vector3D v) => TransformBy(new Translation(v));
        public void Rotate(double angle, Vector3D axis) => TransformBy(new Rotation(angle, axis));
        public void Rotate(double angle, Vector3D axis, Point3D center) => TransformBy(new Rotation(angle, axis, center));
        public void Scale(double factor) => TransformBy(new Scaling(Point3D.Origin, factor, factor, factor));
        public void Scale(double sx, double sy, double sz) => TransformBy(new Scaling(Point3D.Origin, sx, sy, sz));
        public void Scale(Point3D center, double factor) => TransformBy(new Scaling(center, factor, factor, factor));

        /// <summary>
        /// A shallow copy: entities that do not override Clone, such as texts, dimensions and
        /// leaders, share their point objects with the original. Because PlacedEntity moves those
        /// points in place, transforming the copy moves the original too, unlike the library's deep
        /// copy.
        /// </summary>
        public virtual object Clone() => MemberwiseClone();
        public virtual void Regen(double tolerance) { }
        public void Dispose() => Dispose(true);
        protected virtual void Dispose(bool disposing) { }

        protected virtual void Draw(DrawParams data) { }
        protected virtual void DrawEdges(DrawParams data) { }
        protected virtual void Render(RenderParams data) { }
        protected virtual void SetShader(DrawParams data) { }

        internal static Point3D Copy(Point3D p) => p == null ? null : new Point3D(p.X, p.Y, p.Z);
    }

    /// <summary>A planar region bounded by closed curves (the first is the outer one, the others holes).</summary>
    public class Region : Entity
    {
        public Plane Plane { get; set; }
        public List<ICurve> ContourList { get; set; } = new List<ICurve>();

        public Region() { }
        public Region(ICurve contour) : this(new[] { contour }, null) { }
        public Region(ICurve contour, Plane plane) : this(new[] { contour }, plane) { }
        /// <summary>
        /// simplify is ignored here and in the other constructor that takes it, where the library
        /// simplifies the contours.
        /// </summary>
        public Region(ICurve contour, Plane plane, bool simplify) : this(new[] { contour }, plane) { }
        public Region(IList<ICurve> contours) : this(contours, null) { }
        public Region(IList<ICurve> contours, Plane plane, bool simplify) : this(contours, plane) { }
        public Region(IList<ICurve> contours, Plane plane)
        {
            ContourList = contours.ToList();
            Plane = Kernel.FitPlane(ContourList, plane);
        }
        public Region(Region another) : base(another)
        {
            ContourList = another.ContourList.Select(c => (ICurve)((Entity)c).Clone()).ToList();
            Plane = another.Plane?.Clone();
        }
        internal Region(PathsD shape, Plane plane)
        {
            Plane = plane.Clone();
            ContourList = shape.Select(p => (ICurve)new LinearPath(Kernel.ToPoints(p, plane, true))).ToList();
        }

        internal override IEnumerable<Point3D> BoxPoints() => ContourList.SelectMany(Kernel.Points);

        /// <summary>The contours in plane coordinates.</summary>
        internal PathsD Paths(Plane plane = null)
        {
            plane ??= Plane ?? Plane.XY;
            var paths = new PathsD();
            foreach (var c in ContourList) paths.Add(Kernel.ToPath(Kernel.Points(c), plane));
            return paths;
        }

        public override void TransformBy(Transformation t)
        {
            foreach (var c in ContourList) c.TransformBy(t);
            Plane?.TransformBy(t);
        }
        public override object Clone() => new Region(this);

        /// <summary>The index-th separate piece of the region (an outer contour with its holes).</summary>
        public Region this[int index] => new Region(Kernel.Boolean(ClipType.Union, Paths(), null)[index], Plane);

        public bool IsPointInside(Point3D point)
        {
            var q = Plane.Project(point);
            int inside = 0;
            foreach (var path in Paths())
            {
                var r = Clipper.PointInPolygon(new PointD(q.X, q.Y), path, Kernel.Precision);
                if (r == PointInPolygonResult.IsOn) return true;
                if (r == PointInPolygonResult.IsInside) inside++;
            }
            return inside % 2 == 1;
        }

        public double Area => Math.Abs(Kernel.Boolean(ClipType.Union, Paths(), null).Sum(s => Clipper.Area(s)));

        static Region[] Combine(ClipType op, Region a, IEnumerable<Region> others)
        {
            var clip = new PathsD();
            foreach (var b in others) clip.AddRange(Kernel.Boolean(ClipType.Union, b.Paths(a.Plane), null).SelectMany(s => s));
            var subject = new PathsD(Kernel.Boolean(ClipType.Union, a.Paths(), null).SelectMany(s => s));
            return Kernel.Boolean(op, subject, clip).Select(s => new Region(s, a.Plane)).ToArray();
        }

        /// <summary>The parts shared by both regions; empty when they do not overlap.</summary>
        public static Region[] Intersection(Region a, Region b) => Combine(ClipType.Intersection, a, new[] { b });
        public static Region[] Union(Region a, Region b) => Combine(ClipType.Union, a, new[] { b });
        /// <summary>The region less all the holes, as one region (its pieces and holes as contours).</summary>
        public static Region Difference(Region a, params Region[] holes)
        {
            var parts = Combine(ClipType.Difference, a, holes);
            return new Region(new PathsD(parts.SelectMany(p => p.Paths())), a.Plane);
        }

        /// <summary>The outline moved outwards by the amount (inwards when negative), round at corners.</summary>
        public CurveEntity[] Offset(double amount, double tolerance, bool sharp = false)
        {
            var normalized = new PathsD(Kernel.Boolean(ClipType.Union, Paths(), null).SelectMany(s => s));
            var result = Clipper.InflatePaths(normalized, amount, sharp ? JoinType.Miter : JoinType.Round, EndType.Polygon,
                2, Kernel.Precision, Math.Max(Math.Abs(tolerance), 1e-5));
            // Every result is a polyline, so round corners come back as chains of short segments
            // where the library returns arcs.
            return result.Select(p => (CurveEntity)new LinearPath(Kernel.ToPoints(p, Plane, true))).ToArray();
        }

        /// <summary>A prism: the region swept along its plane normal by the amount (negative goes the other way).</summary>
        public Mesh ExtrudeAsMesh(double amount, double tolerance, Mesh.natureType nature)
        {
            // tolerance is not used; the contours are already polylines when they reach this
            // point.
            var shapes = Kernel.Boolean(ClipType.Union, Paths(), null);
            var verts = new List<Point3D>();
            var tris = new List<IndexTriangle>();
            var up = Plane.AxisZ * amount;
            foreach (var shape in shapes)
            {
                foreach (var t in Kernel.Triangulate(shape))
                {
                    int b = verts.Count;
                    foreach (var p in t) verts.Add(Plane.PointAt(p.x, p.y));
                    foreach (var p in t) verts.Add(Plane.PointAt(p.x, p.y) + up);
                    tris.Add(new IndexTriangle(b, b + 2, b + 1));
                    tris.Add(new IndexTriangle(b + 3, b + 4, b + 5));
                }
                foreach (var path in shape)
                    for (int i = 0; i < path.Count; i++)
                    {
                        var p0 = Plane.PointAt(path[i].x, path[i].y);
                        var p1 = Plane.PointAt(path[(i + 1) % path.Count].x, path[(i + 1) % path.Count].y);
                        int b = verts.Count;
                        verts.AddRange(new[] { p0, p1, p1 + up, p0 + up });
                        tris.Add(new IndexTriangle(b, b + 1, b + 2));
                        tris.Add(new IndexTriangle(b, b + 2, b + 3));
                    }
            }
            return new Mesh(verts.ToArray(), tris.ToArray(), nature) { Color = Color, ColorMethod = ColorMethod };
        }
        public Mesh ExtrudeAsMesh(double amount, double tolerance) => ExtrudeAsMesh(amount, tolerance, Mesh.natureType.Smooth);
        public Mesh ExtrudeAsMesh(Vector3D direction, double tolerance, Mesh.natureType nature)
        {
            // Only the part of direction along the plane normal is kept. A slanted direction still
            // gives a straight prism, shorter by the cosine of its tilt, whereas the library
            // extrudes along the direction itself.
            var m = ExtrudeAsMesh(Vector3D.Dot(direction, Plane.AxisZ), tolerance, nature);
            return m;
        }

        public Solid ExtrudeAsSolid(double amount, double tolerance) => new Solid(ExtrudeAsMesh(amount, tolerance));
        public Solid ExtrudeAsSolid(Vector3D direction, double tolerance) => new Solid(ExtrudeAsMesh(direction, tolerance, Mesh.natureType.Smooth));

        /// <summary>Triangles of the region (null when it has no area).</summary>
        public Mesh Triangulate()
        {
            var tris = Kernel.Boolean(ClipType.Union, Paths(), null).SelectMany(Kernel.Triangulate).ToList();
            if (tris.Count == 0) return null;
            var verts = tris.SelectMany(t => t.Select(p => Plane.PointAt(p.x, p.y))).ToArray();
            return new Mesh(verts, Enumerable.Range(0, tris.Count).Select(i => new IndexTriangle(3 * i, 3 * i + 1, 3 * i + 2)).ToArray(), Mesh.natureType.Plain);
        }

        /// <summary>A rectangle on the XY plane with a corner at the origin (or centred on it).</summary>
        public static Region CreateRectangle(double width, double height, bool centered = false) =>
            CreateRectangle(Plane.XY, width, height, centered);
        public static Region CreateRectangle(Plane plane, double width, double height, bool centered = false)
        {
            double x0 = centered ? -width / 2 : 0, y0 = centered ? -height / 2 : 0;
            return new Region(new LinearPath(plane.PointAt(x0, y0), plane.PointAt(x0 + width, y0),
                plane.PointAt(x0 + width, y0 + height), plane.PointAt(x0, y0 + height), plane.PointAt(x0, y0)), plane);
        }
        public static Region CreateRectangle(double x, double y, double width, double height) =>
            CreateRectangle(new Plane(new Point3D(x, y), Vector3D.AxisX, Vector3D.AxisY), width, height);

        /// <summary>A rectangle with rounded corners on the XY plane, corner at the origin (or centred on it).</summary>
        public static Region CreateRoundedRectangle(double width, double height, double radius, bool centered = false) =>
            CreateRoundedRectangle(Plane.XY, width, height, radius, centered);
        public static Region CreateRoundedRectangle(Plane plane, double width, double height, double radius, bool centered = false)
        {
            double x0 = centered ? -width / 2 : 0, y0 = centered ? -height / 2 : 0;
            double r = Math.Min(radius, Math.Min(width, height) / 2);
            var c = new[] { (x0 + width - r, y0 + r, -Math.PI / 2), (x0 + width - r, y0 + height - r, 0.0),
                            (x0 + r, y0 + height - r, Math.PI / 2), (x0 + r, y0 + r, Math.PI) };
            var curves = new List<ICurve>();
            for (int i = 0; i < 4; i++)
            {
                var (cx, cy, a) = c[i];
                var arc = new Arc(plane, plane.PointAt(cx, cy), r, a, a + Math.PI / 2);
                if (curves.Count > 0) curves.Add(new Line(((ICurve)curves.Last()).EndPoint, arc.StartPoint));
                curves.Add(arc);
            }
            curves.Add(new Line(((ICurve)curves.Last()).EndPoint, ((ICurve)curves[0]).StartPoint));
            return new Region(new CompositeCurve(curves), plane);
        }

        /// <summary>A regular hexagon about the plane origin with the given corner radius.</summary>
        public static Region CreateHexagon(Plane plane, double radius, bool flat = false)
        {
            double a0 = flat ? Math.PI / 6 : 0;
            var pts = Enumerable.Range(0, 7).Select(i => plane.PointAt(radius * Math.Cos(a0 + i * Math.PI / 3), radius * Math.Sin(a0 + i * Math.PI / 3))).ToList();
            return new Region(new LinearPath(pts), plane);
        }

        public static Region CreateCircle(Plane plane, Point2D center, double radius) =>
            new Region(new Circle(plane, plane.PointAt(center.X, center.Y), radius), plane);
        public static Region CreateCircle(Plane plane, double radius) => new Region(new Circle(plane, radius), plane);
    }

    public class Mesh : Entity
    {
        public enum natureType { Plain, Smooth, ColorPlain, ColorSmooth, MulticolorPlain, MulticolorSmooth, RichPlain, RichSmooth, Basic, BodyColor, PlainMesh, Plastic, PlasticGlossy, ShinyPlastic, ShrinkWrap, SmoothPlain, SmoothPlasticWithWireframe }
        public enum edgeStyleType { None, Sharp, Free, FreeEdges, Boundaries, Default, Edges, Feature, HiddenAsDashed, NoSharpEdges, Silhouette, Simple, Simplified, Smooth, Visible }

        public Point3D[] Vertices { get; set; } = new Point3D[0];
        public IndexTriangle[] Triangles { get; set; } = new IndexTriangle[0];
        public Vector3D[] Normals { get; set; } = new Vector3D[0];
        public natureType MeshNature { get; set; } = natureType.Plain;
        public edgeStyleType EdgeStyle { get; set; } = edgeStyleType.Default;
        public selectionFilterType SelectionMode { get; set; } = selectionFilterType.Entity;

        public Mesh() { }
        public Mesh(natureType nature) { MeshNature = nature; }
        public Mesh(Point3D[] vertices, IndexTriangle[] triangles, natureType nature = natureType.Plain)
        { Vertices = vertices; Triangles = triangles; MeshNature = nature; }
        public Mesh(Mesh another) : base(another)
        {
            Vertices = another.Vertices.Select(Copy).ToArray();
            Triangles = another.Triangles.Select(t => new IndexTriangle(t.V1, t.V2, t.V3)).ToArray();
            Normals = another.Normals.ToArray();
            MeshNature = another.MeshNature;
            EdgeStyle = another.EdgeStyle;
        }

        internal override IEnumerable<Point3D> BoxPoints() => Vertices;
        /// <summary>
        /// Only vertices move; Normals keep their old directions, whereas the library turns them
        /// with the mesh.
        /// </summary>
        public override void TransformBy(Transformation t) { Vertices = Vertices.Select(p => t * p).ToArray(); }
        public override object Clone() => new Mesh(this);

        /// <summary>Whether a point lies inside the closed surface (rays in three skew directions, majority wins).</summary>
        public bool IsPointInside(Point3D p)
        {
            var min = BoxMin; var max = BoxMax;
            if (min == null || p.X < min.X || p.Y < min.Y || p.Z < min.Z || p.X > max.X || p.Y > max.Y || p.Z > max.Z) return false;
            var dirs = new[] { new Vector3D(0.5773, 0.5821, 0.5727), new Vector3D(-0.6133, 0.4127, 0.6731), new Vector3D(0.2987, -0.8111, 0.5027) };
            int votes = dirs.Count(d => Crossings(p, d) % 2 == 1);
            return votes >= 2;
        }

        int Crossings(Point3D o, Vector3D d)
        {
            int n = 0;
            foreach (var t in Triangles)
            {
                Point3D a = Vertices[t.V1], b = Vertices[t.V2], c = Vertices[t.V3];
                var e1 = new Vector3D(a, b); var e2 = new Vector3D(a, c);
                var h = Vector3D.Cross(d, e2);
                double det = Vector3D.Dot(e1, h);
                if (Math.Abs(det) < 1e-15) continue;
                var s = new Vector3D(a, o);
                double u = Vector3D.Dot(s, h) / det;
                if (u < 0 || u > 1) continue;
                var q = Vector3D.Cross(s, e1);
                double v = Vector3D.Dot(d, q) / det;
                if (v < 0 || u + v > 1) continue;
                if (Vector3D.Dot(e2, q) / det > 1e-12) n++;
            }
            return n;
        }

        public void MergeWith(Mesh other, bool weldVertices = false, bool mergeNormals = false)
        {
            int b = Vertices.Length;
            // weldVertices and mergeNormals are ignored: the other mesh's vertices are always
            // appended unwelded, and Normals is left as it was.
            Vertices = Vertices.Concat(other.Vertices.Select(Copy)).ToArray();
            Triangles = Triangles.Concat(other.Triangles.Select(t => new IndexTriangle(t.V1 + b, t.V2 + b, t.V3 + b))).ToArray();
        }

        public Solid ConvertToSolid() => new Solid(this);
        /// <summary>
        /// Only the name is stored; mapping and scales are ignored, and ApplyTextureMapping below
        /// does nothing, so no texture coordinates are made, unlike in the library.
        /// </summary>
        public void ApplyMaterial(string materialName, textureMappingType mapping = textureMappingType.Default, double scaleU = 1, double scaleV = 1) => MaterialName = materialName;
        public void ApplyTextureMapping(textureMappingType mapping, double scaleU = 1, double scaleV = 1) { }
        public void RemoveMaterial() => MaterialName = null;
        protected virtual void DrawEntity(RenderContextBase context, object myParams) { }

        /// <summary>Surface of revolution of a profile (radius, z) about Z, closed by caps.</summary>
        static Mesh Revolve(IList<(double r, double z)> profile, int slices, natureType nature)
        {
            slices = Math.Max(3, slices);
            var verts = new List<Point3D>();
            foreach (var (r, z) in profile)
                for (int i = 0; i < slices; i++)
                {
                    double a = 2 * Math.PI * i / slices;
                    verts.Add(new Point3D(r * Math.Cos(a), r * Math.Sin(a), z));
                }
            var tris = new List<IndexTriangle>();
            for (int k = 0; k + 1 < profile.Count; k++)
                for (int i = 0; i < slices; i++)
                {
                    int a = k * slices + i, b = k * slices + (i + 1) % slices, c = a + slices, d = b + slices;
                    tris.Add(new IndexTriangle(a, b, d));
                    tris.Add(new IndexTriangle(a, d, c));
                }
            int top = (profile.Count - 1) * slices;
            for (int i = 1; i + 1 < slices; i++)
            {
                tris.Add(new IndexTriangle(0, i + 1, i));
                tris.Add(new IndexTriangle(top, top + i, top + i + 1));
            }
            return new Mesh(verts.ToArray(), tris.ToArray(), nature);
        }

        /// <summary>A closed cylinder about the Z axis from z = 0 to z = height.</summary>
        public static Mesh CreateCylinder(double radius, double height, int slices, natureType nature = natureType.Plain) =>
            Revolve(new[] { (radius, 0.0), (radius, height) }, slices, nature);

        /// <summary>A closed cone (frustum) about the Z axis: base radius at z = 0, top radius at z = height.</summary>
        public static Mesh CreateCone(double baseRadius, double topRadius, double height, int slices, natureType nature = natureType.Plain, edgeStyleType edgeStyle = edgeStyleType.Default) =>
            Revolve(new[] { (baseRadius, 0.0), (topRadius, height) }, slices, nature);

        public static Mesh CreateSphere(double radius, int slices, int stacks, natureType nature = natureType.Plain)
        {
            stacks = Math.Max(2, stacks);
            var profile = Enumerable.Range(0, stacks + 1).Select(k =>
            {
                double a = -Math.PI / 2 + Math.PI * k / stacks;
                return (radius * Math.Cos(a), radius * Math.Sin(a));
            }).ToList();
            return Revolve(profile, slices, nature);
        }

        /// <summary>A box with a corner at the origin.</summary>
        public static Mesh CreateBox(double x, double y, double z, natureType nature = natureType.Plain) =>
            Region.CreateRectangle(x, y).ExtrudeAsMesh(z, 0, nature);

        /// <summary>An arrow from a point along a direction: a rod then a cone head.</summary>
        public static Mesh CreateArrow(Point3D start, Vector3D direction, double rodRadius, double rodLength, double headRadius, double headLength, int slices, natureType nature = natureType.Plain, edgeStyleType edgeStyle = edgeStyleType.Default)
        {
            // edgeStyle is not used here, nor in CreateCone, so the mesh keeps the default
            // EdgeStyle.
            var m = Revolve(new[] { (rodRadius, 0.0), (rodRadius, rodLength), (headRadius, rodLength), (0.0, rodLength + headLength) }, slices, nature);
            var z = Vector3D.AxisZ;
            var dir = (Vector3D)direction.Clone(); dir.Normalize();
            var axis = Vector3D.Cross(z, dir);
            double angle = Math.Acos(Math.Clamp(Vector3D.Dot(z, dir), -1, 1));
            if (axis.Length > 1e-12) m.Rotate(angle, axis);
            else if (dir.Z < 0) m.Rotate(Math.PI, Vector3D.AxisX);
            m.Translate(start.X, start.Y, start.Z);
            return m;
        }
    }

    /// <summary>A closed body; its geometry is kept as a mesh. Its booleans only serve the drawing: they
    /// judge by bounding boxes and hand back the first body whole (or nothing).</summary>
    public class Solid : Entity
    {
        internal Mesh Body;

        public Solid() { Body = new Mesh(); }
        internal Solid(Mesh body) { Body = new Mesh(body); }
        public Solid(Solid another) : base(another) { Body = new Mesh(another.Body); }

        internal override IEnumerable<Point3D> BoxPoints() => Body.Vertices;
        public override void TransformBy(Transformation t) => Body.TransformBy(t);
        public override object Clone() => new Solid(this);

        public static Solid CreateBox(double x, double y, double z) => new Solid(Mesh.CreateBox(x, y, z));
        public static Solid[] Difference(Solid a, Solid b, double tolerance = 0) => Inside(a, b) ? new Solid[0] : new[] { (Solid)a.Clone() };
        public static Solid[] Intersection(Solid a, Solid b, double tolerance = 0) => Overlap(a, b) ? new[] { (Solid)a.Clone() } : new Solid[0];
        /// <summary>
        /// b is dropped and the result is a copy of a alone, while the library returns the joined
        /// body; tolerance goes unused in all three booleans.
        /// </summary>
        public static Solid[] Union(Solid a, Solid b, double tolerance = 0) => new[] { (Solid)a.Clone() };

        static bool Overlap(Solid a, Solid b)
        {
            Point3D a0 = a.BoxMin, a1 = a.BoxMax, b0 = b.BoxMin, b1 = b.BoxMax;
            return a0 != null && b0 != null && a0.X < b1.X && b0.X < a1.X && a0.Y < b1.Y && b0.Y < a1.Y && a0.Z < b1.Z && b0.Z < a1.Z;
        }

        static bool Inside(Solid a, Solid b)
        {
            Point3D a0 = a.BoxMin, a1 = a.BoxMax, b0 = b.BoxMin, b1 = b.BoxMax;
            return a0 != null && b0 != null && b0.X <= a0.X && a1.X <= b1.X && b0.Y <= a0.Y && a1.Y <= b1.Y && b0.Z <= a0.Z && a1.Z <= b1.Z;
        }

        /// <summary>
        /// tolerance, angle and weld are ignored; a copy of the stored mesh comes back unchanged
        /// apart from its nature.
        /// </summary>
        public Mesh ConvertToMesh(double tolerance = 0, double angle = 0, Mesh.natureType nature = Mesh.natureType.Plain, bool weld = false) => new Mesh(Body) { MeshNature = nature };
        public void ApplyMaterial(string materialName, textureMappingType mapping = textureMappingType.Default, double scaleU = 1, double scaleV = 1) => MaterialName = materialName;
        public void RemoveMaterial() => MaterialName = null;
        public bool IsPointInside(Point3D p) => Body.IsPointInside(p);
    }
}
