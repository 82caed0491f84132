// Stand-in for Eyeshot 2023's scene model (devDept, devDept.Eyeshot, devDept.Graphics,
// devDept.Eyeshot.Translators): entity lists, materials, styles, camera, draw parameters and
// render context. Nothing is drawn; LicenseManager.Unlock does nothing.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Color = System.Drawing.Color;

namespace devDept
{
    public class EyeshotException : Exception
    {
        public EyeshotException() { }
        public EyeshotException(string message) : base(message) { }
        public EyeshotException(string message, Exception inner) : base(message, inner) { }
    }

    public class EyeshotMemoryLeakException : EyeshotException
    {
        public EyeshotMemoryLeakException() { }
        public EyeshotMemoryLeakException(string message) : base(message) { }
    }

    /// <summary>The product's licence unlock: the stand-in has no licence and does nothing.</summary>
    public static class LicenseManager
    {
        public static void Unlock(string key) { }
    }
}

namespace devDept.Eyeshot
{
    public enum viewType { Top, Bottom, Front, Back, Left, Right, Isometric, Trimetric, Dimetric, Axonometric, TopLeftFront, ISO_2, Other }
    public enum actionType { None, SelectByPick, SelectByBox, SelectVisibleByPick, SelectVisibleByBox, Pan, Rotate, Zoom, ZoomWindow }
    public enum projectionType { Perspective, Orthographic, Parallel }
    public enum displayType { Wireframe, Shaded, Rendered, Flat, HiddenLines, ShadedWithEdges }
    public enum silhouettesDrawingType { Never, None, Disabled, Always, LastFrame }
    public enum selectionFilterType { Entity, Face, Edge, Vertex }
    public enum fontStyle { Regular, Bold, Italic, BoldItalic }
    public enum rotationType { Trackball, Turntable, Spherical }

    /// <summary>The entities of a scene.</summary>
    public class EntityList : List<Entity>
    {
        /// <summary>
        /// Regen and RegenAllCurved do nothing here and ignore their tolerance, start index and
        /// progress arguments, whereas Eyeshot uses these calls to rebuild the entities' display
        /// data.
        /// </summary>
        public void Regen() { }
        public void RegenAllCurved(double tolerance = 0, int startIndex = 0, object progress = null) { }
        public void Add(Entity entity, string layerName) { if (layerName != null) entity.LayerName = layerName; Add(entity); }
        public void Add(Entity entity, Color color) { entity.Color = color; entity.ColorMethod = colorMethodType.byEntity; Add(entity); }
        public void Add(Entity entity, string layerName, Color color) { entity.Color = color; entity.ColorMethod = colorMethodType.byEntity; Add(entity, layerName); }
        /// <summary>
        /// The layer index is ignored in this stub, so the entity keeps whatever layer it already
        /// had and only its colour is set; in Eyeshot this overload also places the entity on the
        /// layer at that index.
        /// </summary>
        public void Add(Entity entity, int layerIndex, Color color) { entity.Color = color; entity.ColorMethod = colorMethodType.byEntity; Add(entity); }
        public void ClearSelection() { foreach (var e in this) e.Selected = false; }
    }

    public class Material
    {
        public string Name { get; set; }
        public Color Ambient { get; set; }
        public Color Diffuse { get; set; }
        public Color Specular { get; set; }
        public float Shininess { get; set; }
        public float Environment { get; set; }
        public Material() { }
        public Material(string name) { Name = name; }
        public Material(string name, Color color) { Name = name; Diffuse = Ambient = color; }
        public static Material StructuralSteel => new Material("StructuralSteel", Color.SlateGray);
        public static Material Chrome => new Material("Chrome", Color.Silver);
        public static Material Aluminium => new Material("Aluminium", Color.Gainsboro);
    }

    public class MaterialKeyedCollection : KeyedCollection<string, Material>
    {
        protected override string GetKeyForItem(Material item) => item.Name;
    }

    public class TextStyle
    {
        public string Name { get; set; }
        public string FontFamilyName { get; set; }
        public fontStyle Style { get; set; }
        public double Height { get; set; }
        public TextStyle(string name) { Name = name; }
        public TextStyle(string fontFamilyName, fontStyle style, double height) { Name = fontFamilyName; FontFamilyName = fontFamilyName; Style = style; Height = height; }
        public TextStyle(string name, string fontFamilyName, fontStyle style, double height) : this(fontFamilyName, style, height) { Name = name; }
    }

    public class LineTypeStyle
    {
        public string Name { get; set; }
        public float[] Pattern { get; set; }
        public LineTypeStyle(string name, float[] pattern) { Name = name; Pattern = pattern; }
    }

    public class LineTypeKeyedCollection : KeyedCollection<string, LineTypeStyle>
    {
        protected override string GetKeyForItem(LineTypeStyle item) => item.Name;
        public void Add(string name, float[] pattern) => Add(new LineTypeStyle(name, pattern));
    }

    public class Layer
    {
        public string Name { get; set; }
        public Color Color { get; set; }
        public bool Visible { get; set; } = true;
        public Layer(string name) { Name = name; }
    }

    public class Camera
    {
        public Point3D Target { get; set; } = new Point3D();
        public Point3D Location { get; set; } = new Point3D(0, 0, 1);
        public projectionType ProjectionMode { get; set; }
        public double ZoomFactor { get; set; } = 1;
        public Camera Clone() => (Camera)MemberwiseClone();
    }

    public class View { }

    public class DisplayModeSettingsShaded
    {
        public devDept.Graphics.shadowType ShadowMode { get; set; }
    }

    public class DisplayModeSettingsRendered : DisplayModeSettingsShaded
    {
        public bool ShowEdges { get; set; } = true;
        public bool PlanarReflections { get; set; }
        public silhouettesDrawingType SilhouettesDrawingMode { get; set; }
    }

    public class ShaderParameters
    {
        public bool Lighting { get; set; } = true;
    }

    public class DrawParams
    {
        public devDept.Graphics.RenderContextBase RenderContext { get; set; } = new devDept.Graphics.RenderContextBase();
        public ShaderParameters ShaderParams { get; set; } = new ShaderParameters();
        public bool Selected { get; set; }
    }

    public class RenderParams : DrawParams { }
}

namespace devDept.Eyeshot.Translators
{
    public static class DataExchange { }
}

namespace devDept.Graphics
{
    public enum rasterizerStateType { CCW_PolygonFill_CullFaceBack_PolygonOffset, WireFrame, SolidPolygonOffset }
    public enum depthStencilStateType { Default, ZTestOffZWriteOffStencilOff }
    public enum shadowType { None, Realistic }
    public enum FontStretch { Normal }
    public enum MouseButtons { None, Left, Right, Middle }

    public class Material { }
    public class TextureBase { }

    /// <summary>The drawing context: every call does nothing.</summary>
    public class RenderContextBase
    {
        public void SetState(rasterizerStateType state) { }
        public void SetState(depthStencilStateType state) { }
        public void PushRasterizerState() { }
        public void PopRasterizerState() { }
        public void PushDepthStencilState() { }
        public void PopDepthStencilState() { }
        public void SetLineSize(float size) { }
        public void SetColorWireframe(Color color) { }
        public void CloseEnvironment() { }
        public void DrawMulticolorPlainTriangles(IndexTriangle[] triangles, Point3D[] vertices, Vector3D[] normals, byte alpha) { }
        public void DrawMulticolorSmoothTriangles(IndexTriangle[] triangles, Point3D[] vertices, Vector3D[] normals, byte alpha) { }
    }

    public static class RenderContextUtility
    {
        public static System.Drawing.Point ConvertPoint(System.Windows.Point p) => new System.Drawing.Point((int)p.X, (int)p.Y);
    }
}
