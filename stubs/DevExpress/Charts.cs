// Stand-in for DevExpress.XtraCharts: series, views, titles and the XY diagram of a report chart, holding what the
// code sets on them; no chart is drawn.
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    public enum ScaleType
    {
        Auto,
        Qualitative,
        DateTime
    }

    public enum FillMode
    {
        Empty,
        Solid,
        Hatch
    }

    public enum ChartTitleDockStyle
    {
        Top,
        Bottom,
        Left,
        Right
    }

    public class FillStyle
    {
        public FillMode FillMode { get; set; }
    }

    public class SeriesViewBase
    {
        public Color Color { get; set; }
    }

    public class SideBySideBarSeriesView : SeriesViewBase
    {
        /// <summary>
        /// BarWidth starts at 0 in this stub, whereas DevExpress gives a new side-by-side bar view
        /// a bar width of 0.6 of the argument interval.
        /// </summary>
        public double BarWidth { get; set; }

        public FillStyle FillStyle { get; } = new FillStyle();
    }

    public class Series
    {
        public Series()
        {
        }

        public object DataSource { get; set; }

        public string ArgumentDataMember { get; set; }

        public string ValueDataMembersSerializable { get; set; }

        public DefaultBoolean LabelsVisibility { get; set; }

        public SeriesViewBase View { get; set; }

        public ScaleType ArgumentScaleType { get; set; }
    }

    public class ChartTitle
    {
        public string Text { get; set; }

        public Font Font { get; set; }

        public ChartTitleDockStyle Dock { get; set; }
    }

    public class ChartTitleCollection : List<ChartTitle>
    {
    }

    public class Diagram
    {
    }

    public class AxisLabel
    {
        public int MaxWidth { get; set; }
    }

    public class AxisX
    {
        public AxisLabel Label { get; } = new AxisLabel();
    }

    public class XYDiagram : Diagram
    {
        public AxisX AxisX { get; } = new AxisX();
    }
}
