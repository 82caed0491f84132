// Stand-in for Eyeshot 2023's WPF viewport control (devDept.Eyeshot.Control and .Labels): a plain
// WPF Control that holds the scene (entities, labels, materials, styles) and does no rendering.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Color = System.Drawing.Color;
using Point = System.Drawing.Point;
using Brush = System.Windows.Media.Brush;
using Brushes = System.Windows.Media.Brushes;

[assembly: XmlnsDefinition("http://schemas.devdept.com/winfx/2008/xaml/control", "devDept.Eyeshot.Control")]
[assembly: XmlnsPrefix("http://schemas.devdept.com/winfx/2008/xaml/control", "ddes")]

namespace devDept.Eyeshot.Control
{
    public enum rendererType { Native, OpenGL, DirectX, Direct3D, OpenTK, Optimized }
    public enum mouseButtonsZPR { None, Left, Middle, Right }
    public enum modifierKeys { None, Shift, Ctrl, Alt }

    public class MouseButton
    {
        public mouseButtonsZPR Button { get; set; }
        public modifierKeys Modifier { get; set; }
        public MouseButton(mouseButtonsZPR button) { Button = button; }
        public MouseButton(mouseButtonsZPR button, modifierKeys modifier) { Button = button; Modifier = modifier; }
    }

    public class SelectionChangedEventArgs : EventArgs
    {
        public IList<Entity> AddedItems { get; } = new List<Entity>();
        public IList<Entity> RemovedItems { get; } = new List<Entity>();
    }
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
    public delegate void CameraAnglesChangedEventHandler(object sender, EventArgs e);

    public enum ItemLocation { TopLeft, TopRight, BottomLeft, BottomRight, CenterLeft, CenterRight }

    public class ToolBarButton
    {
        public enum styleType { PushButton, ToggleButton, Button, Check, Separator }
        public delegate void ClickEventHandler(object sender, System.ComponentModel.HandledEventArgs e);

        public ImageSource Image { get; set; }
        public ImageSource HoverImage { get; set; }
        public ImageSource DownImage { get; set; }
        public string Name { get; set; }
        public string ToolTipText { get; set; }
        public styleType Style { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool Pushed { get; set; }
        public event ClickEventHandler Click;

        public ToolBarButton() { }
        public ToolBarButton(ImageSource image, string name, string toolTipText, styleType style, bool visible)
        { Image = image; Name = name; ToolTipText = toolTipText; Style = style; Visible = visible; }
        public ToolBarButton(ImageSource image, string name, string toolTipText, styleType style, bool visible, bool enabled, ImageSource hoverImage, ImageSource downImage)
            : this(image, name, toolTipText, style, visible) { Enabled = enabled; HoverImage = hoverImage; DownImage = downImage; }

        /// <summary>Raises Click, as pressing the button would.</summary>
        public void PerformClick() => Click?.Invoke(this, new System.ComponentModel.HandledEventArgs());
    }

    public class HomeToolBarButton : ToolBarButton { }
    public class ZoomWindowToolBarButton : ToolBarButton { }

    public class ToolBarButtonList : ObservableCollection<ToolBarButton>
    {
        public ToolBarButtonList() { }
        public ToolBarButtonList(ToolBar owner, IEnumerable<ToolBarButton> buttons) : base(buttons) { }
    }

    public class ToolBar : FrameworkElement
    {
        public ToolBarButtonList Buttons { get; set; } = new ToolBarButtonList();
    }

    public class Legend : FrameworkElement
    {
        public static Color[] RedToBlue9 => new[] { Color.Red, Color.OrangeRed, Color.Orange, Color.Yellow, Color.GreenYellow, Color.Lime, Color.Cyan, Color.DodgerBlue, Color.Blue };
        public bool Visible { get; set; }
        public System.Drawing.Size ItemSize { get; set; }
        public Point Position { get; set; }
        public float TitleFontSize { get; set; }
        public float FontSize { get; set; }
        public FontWeight FontWeight { get; set; }
        public System.Windows.Media.FontFamily FontFamily { get; set; }
        public Color[] ColorTable { get; set; }
        public string FormatString { get; set; }
        public string Title { get; set; }
        public string Subtitle { get; set; }
        public double Min { get; set; }
        public double Max { get; set; }
    }

    public class CoordinateSystemIcon
    {
        public bool Visible { get; set; } = true;
        public string LabelAxisX { get; set; } = "X";
        public string LabelAxisY { get; set; } = "Y";
        public string LabelAxisZ { get; set; } = "Z";
        public EntityList Entities { get; } = new EntityList();
    }

    public class ViewCubeIcon { public bool Visible { get; set; } = true; }

    public class BackgroundSettings
    {
        public Brush TopColor { get; set; }
        public Brush BottomColor { get; set; }
    }

    public class Grid
    {
        public double Step { get; set; } = 10;
        public bool AutoSize { get; set; }
        public bool AutoStep { get; set; }
        public bool Visible { get; set; } = true;
        public bool AlwaysBehind { get; set; }
        public int MaxNumberOfLines { get; set; }
        public Plane Plane { get; set; } = Plane.XY;
        public Point2D Min { get; set; } = new Point2D(-100, -100);
        public Point2D Max { get; set; } = new Point2D(100, 100);
    }

    public class MouseSettings
    {
        public bool Enabled { get; set; } = true;
        public MouseButton MouseButton { get; set; }
        public rotationType RotationMode { get; set; }
    }

    public class LabelList : List<Labels.Label>
    {
        public void Regen() { }
    }

    public class Viewport : FrameworkElement
    {
        public LabelList Labels { get; } = new LabelList();
        public ToolBar ToolBar { get; set; } = new ToolBar();
        public ObservableCollection<ToolBar> ToolBars { get; } = new ObservableCollection<ToolBar>();
        public ObservableCollection<Legend> Legends { get; } = new ObservableCollection<Legend>();
        public Camera Camera { get; set; } = new Camera();
        public Grid Grid { get; set; } = new Grid();
        public BackgroundSettings Background { get; set; } = new BackgroundSettings();
        public MouseSettings Rotate { get; } = new MouseSettings();
        public MouseSettings Pan { get; } = new MouseSettings();
        public MouseSettings Zoom { get; } = new MouseSettings();
        public CoordinateSystemIcon CoordinateSystemIcon { get; } = new CoordinateSystemIcon();
        public ViewCubeIcon ViewCubeIcon { get; } = new ViewCubeIcon();
        public displayType DisplayMode { get; set; } = displayType.Shaded;
        public new bool IsInitialized { get; set; }
        public new void InvalidateVisual() { }
        public void Invalidate() { }
        public void SetView(viewType view, bool zoomFit = false, bool animate = false) { }
        public void SetView(Vector3D direction, bool zoomFit = false, bool animate = false) { }
        public void ZoomFit() { }
    }

    public class ViewportList : ObservableCollection<Viewport> { }

    /// <summary>The state shared by the viewport controls.</summary>
    public class Workspace : System.Windows.Controls.Control
    {
        public class ViewChangedEventArgs : EventArgs { public viewType ViewType { get; set; } }
        public class ErrorOccurredEventArgs : EventArgs
        {
            public string Message { get; set; }
            public string StackTrace { get; set; }
        }

        public EntityList Entities { get; } = new EntityList();
        public ViewportList Viewports { get; } = new ViewportList();
        public Viewport ActiveViewport => Viewports.Count == 0 ? AddViewport() : Viewports[0];
        Viewport AddViewport() { var v = new Viewport(); Viewports.Add(v); return v; }

        public event EventHandler<ErrorOccurredEventArgs> ErrorOccurred;
        public event EventHandler InitializeScene;
        public DisplayModeSettingsRendered Rendered { get; } = new DisplayModeSettingsRendered();

        public void Invalidate() { }
        public void Refresh() { }
        public void ZoomFit() { }
        public void ZoomFit(IList<Entity> entities, bool selectedOnly, int margin = 0) { }
        public void ZoomFit(int margin) { }
        public void SetView(viewType view, bool zoomFit = false, bool animate = false, int margin = 0, bool keepTarget = false) { }
        public void SetView(Vector3D direction, bool zoomFit = false, int margin = 0, bool animate = false) { }
        public void RotateUp(double angle = 10) { }
        public void CompileUserInterfaceElements() { }
        public void CreateControl() { }
        public void Clear() { Entities.Clear(); ActiveViewport.Labels.Clear(); }
    }

    /// <summary>One of the scene's lights, switched on or off.</summary>
    public class LightSettings
    {
        public bool Active { get; set; } = true;
    }

    /// <summary>The 3-D design control; it keeps what is added and draws nothing.</summary>
    public class Design : Workspace
    {
        public LineTypeKeyedCollection LineTypes { get; } = new LineTypeKeyedCollection();
        public MaterialKeyedCollection Materials { get; } = new MaterialKeyedCollection();
        public KeyedTextStyles TextStyles { get; } = new KeyedTextStyles();
        public BlockKeyedCollection Blocks { get; } = new BlockKeyedCollection();
        public LayerKeyedCollection Layers { get; } = new LayerKeyedCollection();
        public actionType ActionMode { get; set; }
        public rendererType Renderer { get; set; }
        public string RendererName => Renderer.ToString();
        public bool AskForHardwareAcceleration { get; set; }
        public bool AccurateTransparency { get; set; }
        public int MinimumFramerate { get; set; }
        public ButtonStyle ButtonStyle { get; set; } = new ButtonStyle();
        public ShortcutKeysSettings ShortcutKeys { get; set; } = new ShortcutKeysSettings();
        public event SelectionChangedEventHandler SelectionChanged;
        public LightSettings Light1 { get; } = new LightSettings();
        public LightSettings Light2 { get; } = new LightSettings();
        public LightSettings Light3 { get; } = new LightSettings();
        public LightSettings Light4 { get; } = new LightSettings();
        public LightSettings Light5 { get; } = new LightSettings();
        public LightSettings Light6 { get; } = new LightSettings();
        public LightSettings Light7 { get; } = new LightSettings();
        public LightSettings Light8 { get; } = new LightSettings();

        public void AddEntity(Entity entity) => Entities.Add(entity);
        public void EnableToolTip(bool enable) { }
        public void ShowError(Exception ex) { }
        /// <summary>A blank bitmap of the requested size (nothing is rendered).</summary>
        public Bitmap RenderToBitmap(double scale) => new Bitmap(Math.Max(1, (int)(Math.Max(ActualWidth, 1) * scale)), Math.Max(1, (int)(Math.Max(ActualHeight, 1) * scale)));
        public Bitmap RenderToBitmap(System.Drawing.Size size) => new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height));
        public System.Windows.Point GetMousePosition(System.Windows.Input.MouseEventArgs e) => e.GetPosition(this);
        /// <summary>No entity is picked: nothing is drawn on screen.</summary>
        public int GetEntityUnderMouseCursor(Point mousePosition, bool firstOnly = false) => -1;
        public int GetEntityUnderMouseCursor(System.Windows.Point mousePosition, bool firstOnly = false) => -1;
        public int GetLabelUnderMouseCursor(Point mousePosition, bool firstOnly = false) => -1;
        public int GetLabelUnderMouseCursor(System.Windows.Point mousePosition, bool firstOnly = false) => -1;
        /// <summary>No point is found: nothing is on screen. Callers pass the point either out or ref.</summary>
        public bool ScreenToPlane(Point mousePosition, Plane plane, out Point3D point) { point = null; return false; }
        public bool ScreenToPlane<T>(Point mousePosition, Plane plane, ref T point) where T : Point3D => false;
        protected virtual void OnSelectionChanged(SelectionChangedEventArgs e) => SelectionChanged?.Invoke(this, e);
        protected virtual void OnGotFocus(EventArgs e) { }
        protected virtual void PaintBackBuffer() { }
        protected virtual void SwapBuffers() { }
    }

    public class KeyedTextStyles : KeyedCollection<string, TextStyle>
    {
        protected override string GetKeyForItem(TextStyle item) => item.Name;
        public void Add(string name, TextStyle style) { style.Name = name; Add(style); }
    }

    public class BlockKeyedCollection : KeyedCollection<string, Block>
    {
        protected override string GetKeyForItem(Block item) => item.Name;
    }

    public class LayerKeyedCollection : KeyedCollection<string, Layer>
    {
        protected override string GetKeyForItem(Layer item) => item.Name;
    }

    public class ButtonStyle
    {
        public int Size { get; set; }
        public Brush HighlightColor { get; set; }
    }

    public class ShortcutKeysSettings
    {
        public System.Windows.Forms.Keys CopySelection { get; set; }
        public System.Windows.Forms.Keys CutSelection { get; set; }
        public System.Windows.Forms.Keys PasteSelection { get; set; }
        public System.Windows.Forms.Keys DeleteSelection { get; set; }
        public System.Windows.Forms.Keys SelectAll { get; set; }
        public System.Windows.Forms.Keys InvertSelection { get; set; }
        public System.Windows.Forms.Keys GroupSelection { get; set; }
        public System.Windows.Forms.Keys UngroupSelection { get; set; }
    }

    public static class Extensions
    {
        public static Material CreateMaterial(Bitmap texture, string name) => new Material(name);
        public static byte[] ToByteArray(Image bitmap)
        {
            using var ms = new System.IO.MemoryStream();
            bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            return ms.ToArray();
        }
    }
}

namespace devDept.Eyeshot.Control.Labels
{
    public abstract class Label : IDisposable
    {
        public string Uid { get; set; }
        public bool Visible { get; set; } = true;
        public bool Selectable { get; set; } = true;
        public bool Selected { get; set; }
        public bool AutoHide { get; set; }
        public ContentAlignment Alignment { get; set; }
        public Brush Color { get; set; } = Brushes.Black;
        public Color FillColor { get; set; } = System.Drawing.Color.White;
        public Point3D AnchorPoint { get; set; }
        public string Text { get; set; }
        public Font Font { get; set; }
        public int MaxWidth { get; set; }
        public float BorderWidth { get; set; }
        public bool WordWrap { get; set; }
        public void Dispose() { }
        protected static Brush ToBrush(Color c) => new SolidColorBrush(System.Windows.Media.Color.FromArgb(c.A, c.R, c.G, c.B));
    }

    public class TextOnly : Label
    {
        public TextOnly(Point3D anchorPoint, string text, Font font, Color color)
        { AnchorPoint = anchorPoint; Text = text; Font = font; Color = ToBrush(color); }
        public TextOnly(double x, double y, double z, string text, Font font, Color color) : this(new Point3D(x, y, z), text, font, color) { }
    }

    public class LeaderAndText : Label
    {
        public Vector2D Offset { get; set; }
        public LeaderAndText(Point3D anchorPoint, string text, Font font, Color color, Vector2D offset = null)
        { AnchorPoint = anchorPoint; Text = text; Font = font; Color = ToBrush(color); Offset = offset ?? new Vector2D(0, 0); }
        public LeaderAndText(Point3D anchorPoint, string text, Font font, Color color, double offsetX, double offsetY)
            : this(anchorPoint, text, font, color, new Vector2D(offsetX, offsetY)) { }
        public LeaderAndText(double x, double y, double z, string text, Font font, Color color, Vector2D offset = null)
            : this(new Point3D(x, y, z), text, font, color, offset) { }
    }
}
