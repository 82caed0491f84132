// Stand-in for Eyeshot 2023's annotation and display entities (texts, dimensions, leaders,
// pictures, blocks): they keep their values and move with Translate; drawing does nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    /// <summary>
    /// Annotations keep their settings and their points, and a transform moves only those stored
    /// points, leaving planes, rotation angles and text settings as they were; nothing is drawn.
    /// </summary>
    public enum arrowheadType { None, NoArrow, NoArrowhead, Invisible, Arrow, ArrowFilled, OpenArrow, Closed, ClosedFilled, closedArrow, Filled, StandardClosed, Simple, ArchTick }
    public enum elementPositionType { Above, Center, Centered, Outside, External, DimLineAside, MarginalMedium, beforeDimText }
    public enum TextAlignment { TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight, Center }

    /// <summary>An entity placed at points that move with it.</summary>
    public abstract class PlacedEntity : Entity
    {
        protected PlacedEntity() { }
        protected PlacedEntity(Entity another) : base(another) { }
        internal abstract Point3D[] Anchors { get; }
        internal override IEnumerable<Point3D> BoxPoints() => Anchors.Where(p => p != null);
        /// <summary>
        /// Points move in place, but the Plane of a text, dimension, leader or picture is never
        /// transformed, while the library turns the plane with the entity, so rotated text keeps
        /// its old orientation here.
        /// </summary>
        public override void TransformBy(Transformation t)
        {
            foreach (var p in Anchors.Where(p => p != null)) p.TransformBy(t);
        }
    }

    public class Text : PlacedEntity
    {
        public enum alignmentType { TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight, BaselineLeft, BaselineCenter, BaselineRight }

        public Plane Plane { get; set; }
        public Point3D InsertionPoint { get; set; }
        public string TextString { get; set; }
        public double Height { get; set; }
        public alignmentType Alignment { get; set; } = alignmentType.BaselineLeft;
        public bool Billboard { get; set; }
        public string StyleName { get; set; }
        internal override Point3D[] Anchors => new[] { InsertionPoint };

        public Text(Plane plane, Point3D insertionPoint, string text, double height)
        { Plane = plane; InsertionPoint = Copy(insertionPoint); TextString = text; Height = height; }
        public Text(Point3D insertionPoint, string text, double height) : this(Plane.XY, insertionPoint, text, height) { }
        public Text(double x, double y, double z, string text, double height) : this(Plane.XY, new Point3D(x, y, z), text, height) { }
        public Text(Plane plane, Point3D insertionPoint, string text, double height, alignmentType alignment)
            : this(plane, insertionPoint, text, height) { Alignment = alignment; }
        public Text(Point3D insertionPoint, string text, double height, alignmentType alignment)
            : this(Plane.XY, insertionPoint, text, height) { Alignment = alignment; }

        /// <summary>Whether the shown string begins with value (a dimension's text is read this way too).</summary>
        public bool StartsWith(string value) => TextString != null && TextString.StartsWith(value);
    }

    public abstract class Dimension : PlacedEntity
    {
        public Plane Plane { get; set; }
        public Point3D DimLinePosition { get; set; }
        public elementPositionType TextLocation { get; set; }
        public string TextOverride { get; set; }
        public string TextPrefix { get; set; }
        public string TextSuffix { get; set; }
        public double TextHeight { get; set; }
        public double TextGap { get; set; }
        public double ArrowheadSize { get; set; }
        public arrowheadType LeftArrowhead { get; set; }
        public arrowheadType RightArrowhead { get; set; }
        public elementPositionType ArrowsLocation { get; set; }
        public bool Billboard { get; set; }
        public bool UpsideDown { get; set; }
        public abstract double Distance { get; }
        /// <summary>The text shown: the override, or the measured value with prefix and suffix.</summary>
        public string TextString => !string.IsNullOrEmpty(TextOverride) ? TextOverride
            : (TextPrefix ?? "") + Distance.ToString("0.###", System.Globalization.CultureInfo.CurrentCulture) + (TextSuffix ?? "");
        Text label;
        /// <summary>The dimension's text as an entity (display settings only).</summary>
        public Text Text => label ??= new Text(Plane ?? Plane.XY, DimLinePosition ?? new Point3D(), TextString, TextHeight);
    }

    public class LinearDim : Dimension
    {
        public Point3D ExtLine1 { get; set; }
        public Point3D ExtLine2 { get; set; }
        internal override Point3D[] Anchors => new[] { ExtLine1, ExtLine2, DimLinePosition };

        public LinearDim(Plane plane, Point3D extLine1, Point3D extLine2, Point3D dimLinePosition, double textHeight)
        {
            Plane = plane; ExtLine1 = Copy(extLine1); ExtLine2 = Copy(extLine2);
            DimLinePosition = Copy(dimLinePosition); TextHeight = textHeight;
        }

        public LinearDim(Plane plane, Point2D extLine1, Point2D extLine2, Point2D dimLinePosition, double textHeight)
            : this(plane, plane.PointAt(extLine1.X, extLine1.Y), plane.PointAt(extLine2.X, extLine2.Y), plane.PointAt(dimLinePosition.X, dimLinePosition.Y), textHeight) { }

        /// <summary>The length measured along the plane's X axis.</summary>
        public override double Distance => Math.Abs(Plane.Project(ExtLine2).X - Plane.Project(ExtLine1).X);
    }

    public class OrdinateDim : Dimension
    {
        public Point3D DefiningPoint { get; set; }
        public bool IsXType { get; set; }
        internal override Point3D[] Anchors => new[] { DefiningPoint, DimLinePosition };

        public OrdinateDim(Plane plane, Point3D definingPoint, Point3D leaderEndPoint, bool isXType, double textHeight)
        {
            Plane = plane; DefiningPoint = Copy(definingPoint); DimLinePosition = Copy(leaderEndPoint);
            IsXType = isXType; TextHeight = textHeight;
        }

        public override double Distance
        {
            get
            {
                var p = Plane.Project(DefiningPoint);
                return IsXType ? p.X : p.Y;
            }
        }
    }

    public class Leader : PlacedEntity
    {
        public Plane Plane { get; set; }
        public Point3D[] Vertices { get; set; }
        public double ArrowheadSize { get; set; }
        public arrowheadType Arrowhead { get; set; }
        internal override Point3D[] Anchors => Vertices;

        public Leader(Plane plane, IList<Point3D> vertices) { Plane = plane; Vertices = vertices.Select(Copy).ToArray(); }
        public Leader(Plane plane, params Point3D[] vertices) : this(plane, (IList<Point3D>)vertices) { }
        public Leader(Plane plane, double x1, double y1, double x2, double y2)
            : this(plane, plane.PointAt(x1, y1), plane.PointAt(x2, y2)) { }
    }

    public class Picture : PlacedEntity
    {
        public Plane Plane { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public byte[] Image { get; set; }
        public bool DrawEdge { get; set; }
        public bool Lighted { get; set; }
        internal override Point3D[] Anchors => new[] { Plane.Origin };

        public Picture(Plane plane, double width, double height, byte[] image)
        { Plane = plane; Width = width; Height = height; Image = image; }
        /// <summary>
        /// The bitmap is dropped and Image is left null, whereas the library keeps the picture.
        /// </summary>
        public Picture(Plane plane, double width, double height, System.Drawing.Bitmap image) : this(plane, width, height, (byte[])null) { }
    }

    public class Quad : PlacedEntity
    {
        public Point3D[] Vertices { get; set; }
        internal override Point3D[] Anchors => Vertices;
        public Quad(Point3D p1, Point3D p2, Point3D p3, Point3D p4) { Vertices = new[] { Copy(p1), Copy(p2), Copy(p3), Copy(p4) }; }
    }

    public class Triangle : PlacedEntity
    {
        public Point3D[] Vertices { get; set; }
        internal override Point3D[] Anchors => Vertices;
        public Triangle(Point3D p1, Point3D p2, Point3D p3) { Vertices = new[] { Copy(p1), Copy(p2), Copy(p3) }; }
    }

    public class Rectangle : PlacedEntity
    {
        public Point3D[] Vertices { get; set; } = new Point3D[0];
        internal override Point3D[] Anchors => Vertices;
    }

    public class Surface : Entity
    {
        internal Mesh Body;
        internal override IEnumerable<Point3D> BoxPoints() => Body.Vertices;
        public override void TransformBy(Transformation t) => Body.TransformBy(t);

        public static Surface CreateEllipsoid(double rx, double ry, double rz)
        {
            // Built as a sphere mesh of fixed density scaled on each axis, not as the smooth
            // surface the library creates.
            var m = Mesh.CreateSphere(1, 24, 12);
            m.Scale(rx, ry, rz);
            return new Surface { Body = m };
        }
    }

    /// <summary>A named group of entities that block references place.</summary>
    public class Block
    {
        public string Name { get; set; }
        public EntityList Entities { get; } = new EntityList();
        public Block(string name) { Name = name; }
    }

    public class BlockReference : PlacedEntity
    {
        public string BlockName { get; set; }
        public Point3D InsertionPoint { get; set; }
        public double Rotation { get; set; }
        /// <summary>
        /// Rotating or scaling the reference moves only its insertion point; Rotation keeps the
        /// value it was given, while the library folds every transform into the reference.
        /// </summary>
        internal override Point3D[] Anchors => new[] { InsertionPoint };

        public BlockReference(double x, double y, double z, string blockName, double rotation)
        { InsertionPoint = new Point3D(x, y, z); BlockName = blockName; Rotation = rotation; }
        public BlockReference(Point3D insertionPoint, string blockName, double rotation)
            : this(insertionPoint.X, insertionPoint.Y, insertionPoint.Z, blockName, rotation) { }
    }

    public class Container { }
}
