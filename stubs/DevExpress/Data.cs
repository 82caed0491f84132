// Stand-in for DevExpress.DataAccess.ObjectBinding, DevExpress.Drawing and DevExpress.Utils: the object data source
// of a report (it holds the object it is given), fonts, margins and points.
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.DataAccess.ObjectBinding
{
    public class ObjectConstructorInfo
    {
    }

    public class ObjectDataSource : Component, ISupportInitialize
    {
        public ObjectDataSource()
        {
        }

        public ObjectDataSource(IContainer container)
        {
            container?.Add(this);
        }

        public string Name { get; set; }

        public object DataSource { get; set; }

        /// <summary>
        /// DataSource and Constructor are only stored here, so a type given as DataSource is never
        /// built through Constructor, unlike DevExpress, which uses Constructor to create the data
        /// object.
        /// </summary>
        public ObjectConstructorInfo Constructor { get; set; }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}

namespace DevExpress.Drawing
{
    public class DXFont
    {
        public DXFont(string name, float size) : this(name, size, FontStyle.Regular)
        {
        }

        public DXFont(string name, float size, FontStyle style)
        {
            Name = name;
            Size = size;
            Style = style;
        }

        public string Name { get; }

        public float Size { get; }

        public FontStyle Style { get; }

        public static implicit operator DXFont(Font font)
        {
            return font == null ? null : new DXFont(font.Name, font.SizeInPoints, font.Style);
        }
    }

    public class DXMargins
    {
        public DXMargins(float left, float right, float top, float bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public float Left { get; set; }

        public float Right { get; set; }

        public float Top { get; set; }

        public float Bottom { get; set; }
    }
}

namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        True,
        False,
        Default
    }

    public struct PointFloat
    {
        public PointFloat(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }

        public float Y { get; set; }

        public static implicit operator PointFloat(PointF point)
        {
            return new PointFloat(point.X, point.Y);
        }
    }
}
