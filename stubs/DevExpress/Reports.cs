// Stand-in for DevExpress.XtraReports.UI: report, band and control objects that hold what the code sets on them.
// Nothing is laid out or rendered: creating the document fills the controls' bound texts from the data source, and
// exporting writes a blank one-page PDF (see PdfPlaceholder).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using DevExpress.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Native;

namespace DevExpress.XtraReports.UI
{
    public enum ReportUnit
    {
        HundredthsOfAnInch,
        TenthsOfAMillimeter
    }

    [Flags]
    public enum VerticalAnchorStyles
    {
        None = 0,
        Top = 1,
        Bottom = 2,
        Both = Top | Bottom
    }

    public class XRControlCollection : List<XRControl>
    {
        private readonly XRControl _owner;

        public XRControlCollection(XRControl owner)
        {
            _owner = owner;
        }

        public new void Add(XRControl control)
        {
            control.Parent = _owner;
            base.Add(control);
        }

        public void AddRange(XRControl[] controls)
        {
            foreach (XRControl control in controls)
            {
                Add(control);
            }
        }
    }

    public class StylePriority
    {
        public bool UseFont { get; set; } = true;

        public bool UsePadding { get; set; } = true;

        public bool UseTextAlignment { get; set; } = true;
    }

    public class ExpressionBinding
    {
        public ExpressionBinding(string eventName, string propertyName, string expression)
        {
            EventName = eventName;
            PropertyName = propertyName;
            Expression = expression;
        }

        public string EventName { get; }

        public string PropertyName { get; }

        public string Expression { get; }
    }

    public class ExpressionBindingCollection : List<ExpressionBinding>
    {
    }

    public class XRControl : Component
    {
        private Color _foreColor = Color.Black;

        public XRControl()
        {
            Controls = new XRControlCollection(this);
        }

        /// <summary>Never raised: reports are not printed.</summary>
        public event CancelEventHandler BeforePrint
        {
            add { }
            remove { }
        }

        public XRControl Parent { get; internal set; }

        public XRControlCollection Controls { get; }

        public string Name { get; set; } = string.Empty;

        public virtual string Text { get; set; } = string.Empty;

        public string TextFormatString { get; set; }

        public DXFont Font { get; set; } = new DXFont("Times New Roman", 9.75f);

        public Color ForeColor
        {
            get => _foreColor;
            set
            {
                _foreColor = value;
                OnForeColorChanged();
            }
        }

        public Color BackColor { get; set; } = Color.Transparent;

        public BorderSide Borders { get; set; }

        public float BorderWidth { get; set; } = 1;

        public PaddingInfo Padding { get; set; }

        public TextAlignment TextAlignment { get; set; } = TextAlignment.TopLeft;

        public StylePriority StylePriority { get; } = new StylePriority();

        public ExpressionBindingCollection ExpressionBindings { get; } = new ExpressionBindingCollection();

        public bool WordWrap { get; set; } = true;

        public bool Multiline { get; set; }

        public bool CanGrow { get; set; } = true;

        public bool AutoWidth { get; set; }

        public bool AllowMarkupText { get; set; }

        public float Angle { get; set; }

        public bool Visible { get; set; } = true;

        public PointFloat LocationFloat { get; set; }

        public PointFloat LocationF
        {
            get => LocationFloat;
            set => LocationFloat = value;
        }

        public float WidthF { get; set; }

        public float HeightF { get; set; }

        public SizeF SizeF
        {
            get => new SizeF(WidthF, HeightF);
            set
            {
                WidthF = value.Width;
                HeightF = value.Height;
            }
        }

        public XtraReport RootReport
        {
            get
            {
                XRControl control = this;
                while (control.Parent != null)
                {
                    control = control.Parent;
                }
                return control as XtraReport;
            }
        }

        public ReportUnit ReportUnit { get; set; }

        protected virtual void OnForeColorChanged()
        {
        }

        protected virtual VisualBrick CreateBrick(VisualBrick[] childrenBricks)
        {
            return new VisualBrick(NullBrickOwner.Instance);
        }

        protected virtual void PutStateToBrick(VisualBrick brick, PrintingSystemBase ps)
        {
            brick.BackColor = BackColor;
            brick.Sides = Borders;
        }
    }

    public class XRLabel : XRControl
    {
    }

    public class XRPageInfo : XRLabel
    {
    }

    public class XRLine : XRControl
    {
    }

    public class XRPanel : XRControl
    {
    }

    public class XRTableCell : XRLabel
    {
    }

    public class XRTableRow : XRControl
    {
        public List<XRTableCell> Cells { get; } = new List<XRTableCell>();
    }

    public class XRTable : XRControl
    {
        public List<XRTableRow> Rows { get; } = new List<XRTableRow>();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void AdjustSize()
        {
        }
    }

    public class XRPictureBox : XRControl
    {
        public Image Image { get; set; }

        public DevExpress.XtraPrinting.Drawing.ImageSource ImageSource { get; set; }

        public ImageAlignment ImageAlignment { get; set; }

        public ImageSizeMode Sizing { get; set; }
    }

    public class XRChart : XRControl
    {
        public DevExpress.XtraCharts.Series[] SeriesSerializable { get; set; } = Array.Empty<DevExpress.XtraCharts.Series>();

        public DevExpress.XtraCharts.ChartTitleCollection Titles { get; } = new DevExpress.XtraCharts.ChartTitleCollection();

        public DevExpress.XtraCharts.Diagram Diagram { get; set; } = new DevExpress.XtraCharts.XYDiagram();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class XRCrossBandControl : XRControl
    {
        public Band StartBand { get; set; }

        public Band EndBand { get; set; }

        public PointFloat StartPointFloat { get; set; }

        public PointFloat EndPointFloat { get; set; }
    }

    public class XRCrossBandBox : XRCrossBandControl
    {
        public VerticalAnchorStyles AnchorVertical { get; set; }
    }

    public class XRControlStyle
    {
        public DXFont Font { get; set; }
    }

    public class Formatting
    {
        public DefaultBoolean Visible { get; set; }

        public DXFont Font { get; set; }
    }

    public class FormattingRule
    {
        public string Name { get; set; }

        public string Condition { get; set; }

        public Formatting Formatting { get; } = new Formatting();
    }

    public class XRWatermark
    {
        public string Id { get; set; }

        public string Text { get; set; }

        private Font _font;

        /// <summary>Made when first read: a font needs GDI+, which nothing else in a report needs.</summary>
        public Font Font
        {
            get => _font ??= new Font(FontFamily.GenericSansSerif, 60);
            set => _font = value;
        }

        public Color ForeColor { get; set; }

        public DevExpress.XtraPrinting.Drawing.DirectionMode TextDirection { get; set; }

        public int TextTransparency { get; set; }

        public bool ShowBehind { get; set; }

        public string PageRange { get; set; }
    }

    public class Band : XRControl
    {
    }

    public class BandCollection : List<Band>
    {
        private readonly XRControl _owner;

        public BandCollection(XRControl owner)
        {
            _owner = owner;
        }

        public void AddRange(Band[] bands)
        {
            foreach (Band band in bands)
            {
                band.Parent = _owner;
                Add(band);
            }
        }
    }

    public class DetailBand : Band
    {
        public List<SubBand> SubBands { get; } = new List<SubBand>();

        public MultiColumn MultiColumn { get; } = new MultiColumn();
    }

    public class MultiColumn
    {
        public int ColumnCount { get; set; }

        public ColumnLayout Layout { get; set; }
    }

    public class SubBand : Band
    {
        public bool Expanded { get; set; } = true;
    }

    public class TopMarginBand : Band
    {
    }

    public class BottomMarginBand : Band
    {
    }

    public class PageHeaderBand : Band
    {
    }

    public class PageFooterBand : Band
    {
    }

    public class ReportHeaderBand : Band
    {
    }

    public class DetailReportBand : Band
    {
        public DetailReportBand()
        {
            Bands = new BandCollection(this);
        }

        public BandCollection Bands { get; }

        public object DataSource { get; set; }

        public string DataMember { get; set; }

        public int Level { get; set; }
    }

    public class ExportOptions
    {
        public PdfExportOptions Pdf { get; } = new PdfExportOptions();
    }

    public class XtraReport : Band, ISupportInitialize
    {
        public XtraReport()
        {
            Bands = new BandCollection(this);
            PrintingSystem = new PrintingSystemBase();
        }

        public BandCollection Bands { get; }

        public List<XRCrossBandControl> CrossBandControls { get; } = new List<XRCrossBandControl>();

        public List<object> ComponentStorage { get; } = new List<object>();

        public object DataSource { get; set; }

        public string Version { get; set; }

        public DXMargins Margins { get; set; } = new DXMargins(100, 100, 100, 100);

        public XRWatermark Watermark { get; } = new XRWatermark();

        public List<XRWatermark> Watermarks { get; } = new List<XRWatermark>();

        public ExportOptions ExportOptions { get; } = new ExportOptions();

        public PrintingSystemBase PrintingSystem { get; }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        /// <summary>
        /// Fills each control's Text from its "Text" expression binding where the expression names a member path
        /// of the data source's object, such as [Design.Name]; other expressions are not evaluated. Nothing is laid out.
        /// A detail report band prints its bands once for each item of the list its DataMember names: a text bound
        /// there reads the item and holds one line for each.
        /// </summary>
        public void CreateDocument()
        {
            object data = DataSource is DevExpress.DataAccess.ObjectBinding.ObjectDataSource source ? source.DataSource : DataSource;
            if (data == null || data is Type)
            {
                return;
            }
            foreach (Band band in Bands)
            {
                Bind(band, data);
            }
        }

        private static void Bind(XRControl control, object data, bool nextItem = false)
        {
            foreach (ExpressionBinding binding in control.ExpressionBindings)
            {
                if (binding.PropertyName == "Text" && TryRead(data, binding.Expression, out object value))
                {
                    string text = string.Format(control.TextFormatString ?? "{0}", value);
                    control.Text = nextItem ? control.Text + Environment.NewLine + text : text;
                }
            }
            if (control is DetailReportBand { DataMember: not null } list)
            {
                TryRead(data, "[" + list.DataMember + "]", out object items);
                int index = 0;
                foreach (object item in items as System.Collections.IEnumerable ?? Array.Empty<object>())
                {
                    list.Bands.ForEach(band => Bind(band, item, index > 0));
                    index++;
                }
                return;
            }
            var children = new List<XRControl>(control.Controls);
            if (control is DetailBand detail)
            {
                children.AddRange(detail.SubBands);
            }
            if (control is DetailReportBand detailReport)
            {
                children.AddRange(detailReport.Bands);
            }
            if (control is XRTable table)
            {
                children.AddRange(table.Rows);
            }
            if (control is XRTableRow row)
            {
                children.AddRange(row.Cells);
            }
            foreach (XRControl child in children)
            {
                Bind(child, data, nextItem);
            }
        }

        /// <summary>Reads a member path in square brackets; a null on the way reads as null.</summary>
        private static bool TryRead(object data, string expression, out object value)
        {
            value = null;
            if (expression == null || !expression.StartsWith("[") || !expression.EndsWith("]") || expression.IndexOf('[', 1) >= 0)
            {
                return false;
            }
            value = data;
            foreach (string member in expression.Substring(1, expression.Length - 2).Split('.'))
            {
                if (value == null)
                {
                    return true;
                }
                System.Reflection.PropertyInfo property = value.GetType().GetProperty(member);
                if (property == null)
                {
                    return false;
                }
                value = property.GetValue(value);
            }
            return true;
        }

        public void ModifyDocument(Action<IDocumentModifier> callback)
        {
            callback(PrintingSystem);
        }

        public void ExportToPdf(string path, PdfExportOptions options = null)
        {
            CreateDocument();
            PrintingSystem.ExportToPdf(path, options);
        }

        public void ExportToPdf(Stream stream, PdfExportOptions options = null)
        {
            CreateDocument();
            PrintingSystem.ExportToPdf(stream, options);
        }
    }
}
