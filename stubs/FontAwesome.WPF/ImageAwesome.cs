// Stand-in for FontAwesome.WPF, which is not served: ImageAwesome takes the icon the views name and draws no glyph.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.fontawesome.io/icons/", "FontAwesome.WPF")]
[assembly: XmlnsPrefix("http://schemas.fontawesome.io/icons/", "fa")]

namespace FontAwesome.WPF
{
    /// <summary>The icons the views name.</summary>
    public enum FontAwesomeIcon
    {
        None,
        AngleDoubleRight,
        AngleLeft,
        AngleRight,
        Book,
        FilePdfOutline,
        Search
    }

    public class ImageAwesome : Control
    {
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register(
            nameof(Icon), typeof(FontAwesomeIcon), typeof(ImageAwesome), new FrameworkPropertyMetadata(FontAwesomeIcon.None));

        public FontAwesomeIcon Icon
        {
            get => (FontAwesomeIcon)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }
    }
}

// Namespaces that code files import without using a type from them.
namespace FontAwesome
{
    internal static class NamespaceMarker
    {
    }
}

namespace FontAwesome.WPF.Internal.Resources
{
    internal static class NamespaceMarker
    {
    }
}
