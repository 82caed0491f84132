// Stand-in for the DevExpress namespaces that code files import (or alias, or import statically) without using
// a member from them: each namespace holds one internal marker so that it exists; the statically imported classes
// are empty.

namespace DevExpress { internal static class NamespaceMarker { } }
namespace DevExpress.Charts.Model { internal static class NamespaceMarker { } }
namespace DevExpress.Charts.Native { internal static class NamespaceMarker { } }
namespace DevExpress.ClipboardSource.SpreadsheetML { internal static class NamespaceMarker { } }
namespace DevExpress.CodeParser { internal static class NamespaceMarker { } }
namespace DevExpress.CodeParser.CSharp.Annotation { internal static class NamespaceMarker { } }
namespace DevExpress.Data { internal static class NamespaceMarker { } }
namespace DevExpress.Data.Export { internal static class NamespaceMarker { } }
namespace DevExpress.Data.Filtering { internal static class NamespaceMarker { } }
namespace DevExpress.Data.TreeList { internal static class NamespaceMarker { } }
namespace DevExpress.DataAccess.Json { internal static class NamespaceMarker { } }
namespace DevExpress.DataAccess.JsonSource { internal static class NamespaceMarker { } }
namespace DevExpress.DataAccess.JsonSource.Native { internal static class NamespaceMarker { } }
namespace DevExpress.DataAccess.Native { internal static class NamespaceMarker { } }
namespace DevExpress.DataAccess.Native.DataFederation { internal static class NamespaceMarker { } }
namespace DevExpress.DataAccess.Native.Excel { internal static class NamespaceMarker { } }
namespace DevExpress.DataAccess.Native.Json { internal static class NamespaceMarker { } }
namespace DevExpress.DataAccess.Native.LiveData { internal static class NamespaceMarker { } }
namespace DevExpress.DataProcessing { internal static class NamespaceMarker { } }
namespace DevExpress.DocumentView { internal static class NamespaceMarker { } }
namespace DevExpress.Drawing.DXColor { internal static class NamespaceMarker { } }
namespace DevExpress.Drawing.Internal.Fonts { internal static class NamespaceMarker { } }
namespace DevExpress.Drawing.Internal.Text.Implementation { internal static class NamespaceMarker { } }
namespace DevExpress.Drawing.Printing.Internal { internal static class NamespaceMarker { } }
namespace DevExpress.Entity.Model.Metadata { internal static class NamespaceMarker { } }
namespace DevExpress.Internal.WinApi.Windows.UI.Notifications { internal static class NamespaceMarker { } }
namespace DevExpress.Mvvm.DataAnnotations { internal static class NamespaceMarker { } }
namespace DevExpress.Mvvm.POCO { internal static class NamespaceMarker { } }
namespace DevExpress.Mvvm.UI.Native { internal static class NamespaceMarker { } }
namespace DevExpress.Mvvm.UI.Native.ViewGenerator { internal static class NamespaceMarker { } }
namespace DevExpress.Mvvm.Xpf { internal static class NamespaceMarker { } }
namespace DevExpress.Office.History { internal static class NamespaceMarker { } }
namespace DevExpress.Office.Utils { internal static class NamespaceMarker { } }
namespace DevExpress.Pdb { internal static class NamespaceMarker { } }
namespace DevExpress.Pdf { internal static class NamespaceMarker { } }
namespace DevExpress.Pdf.Drawing { internal static class NamespaceMarker { } }
namespace DevExpress.Pdf.Native { internal static class NamespaceMarker { } }
namespace DevExpress.Printing.Core { internal static class NamespaceMarker { } }
namespace DevExpress.Printing.Core.PdfExport.Metafile { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.Behaviors.Common { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.CommonDialogs.Internal { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.Drawing { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.Drawing.Internal { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.Extensions { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.Serializing { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.Svg { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf.BuiltInExtensions { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf.Charts { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf.Core.Behavior { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf.Core.ConditionalFormatting { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf.Core.DataSources { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf.Core.MessageBoxResult { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf.Core.Native { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf.Core.Native.Binding { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf.Core.SelectionChangedEventArgs { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf.Core.ServerMode { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf.Core.SimpleButton { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf.DemoBase { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf.Docking.VisualElements { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf.EditForm.ColumnsEditorForm { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf.Editors.Helpers { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf.Editors.Settings { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf.Grid.FilteringUI { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf.Grid.HitTesting { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf.Grid.LookUp { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf.Grid.Native { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf.LayoutControl.Core { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf.Navigation { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf.PdfViewer.Themes { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf.Printing { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf.Ribbon.Customization { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf.Ribbon.Helpers { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf.Scheduling.UI { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf.Utils { internal static class NamespaceMarker { } }
namespace DevExpress.Xpo { internal static class NamespaceMarker { } }
namespace DevExpress.Xpo.DB { internal static class NamespaceMarker { } }
namespace DevExpress.Xpo.DB.Helpers { internal static class NamespaceMarker { } }
namespace DevExpress.Xpo.Logger { internal static class NamespaceMarker { } }
namespace DevExpress.Xpo.Logger.Transport { internal static class NamespaceMarker { } }
namespace DevExpress.XtraCharts.Drawing { internal static class NamespaceMarker { } }
namespace DevExpress.XtraCharts.Native { internal static class NamespaceMarker { } }
namespace DevExpress.XtraCharts.Printing { internal static class NamespaceMarker { } }
namespace DevExpress.XtraPdfViewer { internal static class NamespaceMarker { } }
namespace DevExpress.XtraPivotGrid.ExcelCommand { internal static class NamespaceMarker { } }
namespace DevExpress.XtraPrinting.BarCode { internal static class NamespaceMarker { } }
namespace DevExpress.XtraPrinting.Links { internal static class NamespaceMarker { } }
namespace DevExpress.XtraPrinting.Native.Behavior.List { internal static class NamespaceMarker { } }
namespace DevExpress.XtraPrinting.Native.LayoutAdjustment { internal static class NamespaceMarker { } }
namespace DevExpress.XtraPrinting.Preview { internal static class NamespaceMarker { } }
namespace DevExpress.XtraPrinting.Preview.Native { internal static class NamespaceMarker { } }
namespace DevExpress.XtraPrinting.WPF { internal static class NamespaceMarker { } }
namespace DevExpress.XtraPrinting.Watermark { internal static class NamespaceMarker { } }
namespace DevExpress.XtraPrintingLinks { internal static class NamespaceMarker { } }
namespace DevExpress.XtraReports.Design { internal static class NamespaceMarker { } }
namespace DevExpress.XtraReports.Extensions { internal static class NamespaceMarker { } }
namespace DevExpress.XtraReports.Native { internal static class NamespaceMarker { } }
namespace DevExpress.XtraReports.Parameters { internal static class NamespaceMarker { } }
namespace DevExpress.XtraReports.UserDesigner { internal static class NamespaceMarker { } }
namespace DevExpress.XtraRichEdit.API.Native { internal static class NamespaceMarker { } }
namespace DevExpress.XtraRichEdit.Commands { internal static class NamespaceMarker { } }
namespace DevExpress.XtraRichEdit.Fields { internal static class NamespaceMarker { } }
namespace DevExpress.XtraRichEdit.Fields.Expression { internal static class NamespaceMarker { } }
namespace DevExpress.XtraRichEdit.Import.Doc { internal static class NamespaceMarker { } }
namespace DevExpress.XtraRichEdit.Import.OpenXml { internal static class NamespaceMarker { } }
namespace DevExpress.XtraRichEdit.Layout { internal static class NamespaceMarker { } }
namespace DevExpress.XtraRichEdit.Layout.Engine { internal static class NamespaceMarker { } }
namespace DevExpress.XtraRichEdit.Layout.Export { internal static class NamespaceMarker { } }
namespace DevExpress.XtraRichEdit.Model { internal static class NamespaceMarker { } }
namespace DevExpress.XtraSpellChecker { internal static class NamespaceMarker { } }
namespace DevExpress.XtraSpellChecker.Native { internal static class NamespaceMarker { } }
namespace DevExpress.XtraSpreadsheet { internal static class NamespaceMarker { } }

namespace DevExpress.Charts.Native
{
    public static class ChartLocalizer
    {
    }
}

namespace DevExpress.Dialogs.Core.View
{
    public static class LookUp
    {
    }
}

namespace DevExpress.Utils
{
    public static class ConsoleUtils
    {
    }
}

namespace DevExpress.Utils.Svg
{
    public static class CommonSvgImages
    {
    }
    public static class CommonSvgPalettes
    {
    }
}

namespace DevExpress.Xpo.DB
{
    public static class DataStoreLongrunnersWatch
    {
    }
}

namespace DevExpress.XtraPrinting.BarCode.Native
{
    public static class BarCodeTextParameters
    {
    }
}
