/*
 * Declares text-formatting options for report content, and adds no members to the
 * XtraReport-derived CalculationReportControl class.
 */
using DevExpress.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.Collections.Concurrent;
using System.Drawing.Drawing2D;
using System.Windows.Interop;

namespace DALRONO.TORMEREX.UIPresentation.Reports
{
    public enum SpecialTextFormatting
    {
        None, Subscript, Superscript, SuperAndSubscirpt, Accent, NewLine
    }
    public partial class CalculationReportControl : XtraReport
    {

    }
}
