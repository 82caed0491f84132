/*
 * Builds a report table for an anchor comparison from one list of compared anchors: the first row
 * holds tension and shear charts side by side, and the second row holds a capacity indicator
 * table. Separately, it opens a PDF in a docked panel of the main window, replacing any earlier
 * comparison panel. If the PDF viewer cannot open the file, it falls back to a web browser
 * control. Both methods log failures instead of throwing, and BuildGraphData then returns null, so
 * callers must check its result.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Docking;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.PDFViewer;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel
{
    public partial class AnchorCalculateAllViewModel : AnchorCalculateAllViewModelBase, INotifyPropertyChanged
    {
        public DevExpress.XtraReports.UI.XRTable BuildGraphData(List<AnchorCompareResultObject> lstCompetitorObject)
        {
            try
            {
                // One padding value, 5 on each side, is shared by all three cells so the charts
                // and the indicator get equal margins.
                var padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5);

                DevExpress.XtraReports.UI.XRTable table = new DevExpress.XtraReports.UI.XRTable()
                {
                    Borders = DevExpress.XtraPrinting.BorderSide.None,
                };

                // Initialization stays open until EndInit below, after both rows are added and the
                // size is adjusted.
                table.BeginInit();

                DevExpress.XtraReports.UI.XRTableRow row = new DevExpress.XtraReports.UI.XRTableRow();

                //Tension
                DevExpress.XtraReports.UI.XRTableCell tensionCell = new DevExpress.XtraReports.UI.XRTableCell();
                // CanGrow lets the cell expand to the chart's height rather than clipping it.
                tensionCell.CanGrow = true;
                tensionCell.Padding = padding;

                DevExpress.XtraReports.UI.XRChart tensionChart = new DevExpress.XtraReports.UI.XRChart();
                tensionChart = CreateTensionChart(lstCompetitorObject);

                // Add the chart to the table cell.
                tensionCell.Controls.Add(tensionChart);
                row.Cells.Add(tensionCell);

                //Shear
                DevExpress.XtraReports.UI.XRTableCell shearCell = new DevExpress.XtraReports.UI.XRTableCell();
                shearCell.CanGrow = true;
                shearCell.Padding = padding;

                DevExpress.XtraReports.UI.XRChart shearChart = new DevExpress.XtraReports.UI.XRChart();
                shearChart = CreateShearChart(lstCompetitorObject);

                // Add the chart to the table cell.
                shearCell.Controls.Add(shearChart);
                row.Cells.Add(shearCell);


                // Add the row to the table.
                table.Rows.Add(row);

                //Capacity indicator
                DevExpress.XtraReports.UI.XRTableRow capacityIndRow = new DevExpress.XtraReports.UI.XRTableRow();
                DevExpress.XtraReports.UI.XRTableCell capacityIndCell = new DevExpress.XtraReports.UI.XRTableCell();
                capacityIndCell.CanGrow = true;
                capacityIndCell.Padding = padding;

                // The capacity indicator is itself a table, nested inside the single cell of the
                // second row.
                DevExpress.XtraReports.UI.XRTable capacityIndChart = BuildCapacityIndicator(lstCompetitorObject);

                // Add the chart to the table cell.
                capacityIndCell.Controls.Add(capacityIndChart);
                capacityIndRow.Cells.Add(capacityIndCell);

                // Add the row to the table.
                table.Rows.Add(capacityIndRow);

                // AdjustSize fits the table to its finished content before EndInit closes
                // initialization.
                table.AdjustSize();
                table.EndInit();
                return table;
            }
            catch (Exception ex)
            {
                // The logging call is not awaited, so null is returned at once and the caller gets
                // no exception.
                applicationLogger.ErrorAsync("Error in BuildGraphData()", ex);
                return null;
            }
        }

        private void OpenDocumentContainerPDF(string documentPath)
        {
            try
            {
                // The cast gives null if the first window is not a MainWindow, and the next line
                // then throws into the outer handler, which only logs.
                MainWindow mainWindow = Application.Current.Windows[0] as MainWindow;

                // Any earlier comparison panel is found by its name; the new panel below reuses
                // that name, so the next call finds and closes it.
                List<BaseLayoutItem> layoutItems = (mainWindow.DocumentConatainer.Items.Where(x => x.Name == "CompareAnchorsView")).ToList();

                if (layoutItems.Count > 0)
                {
                    // Only the first panel with that name is marked closed.
                    mainWindow.DocumentConatainer.Items.Where(p => p.Name == ("CompareAnchorsView")).FirstOrDefault().Closed = true;
                }

                DocumentPanel newPanel = new DocumentPanel();
                newPanel.Caption = LocalizedText.CompareHeader;

                newPanel.Name = "CompareAnchorsView";
                newPanel.IsActive = true;
                newPanel.ShowCloseButton = true;
                newPanel.AllowFloat = false;
                newPanel.FloatOnDoubleClick = false;
                // Inactive tabs get a black background; the active tab gets its own background
                // with black text.
                newPanel.Appearance.Normal.TabBackgroundColor = System.Windows.Media.Color.FromRgb(0, 0, 0);
                newPanel.Appearance.Active.TabBackgroundColor = System.Windows.Media.Color.FromRgb(254, 189, 23);
                newPanel.Appearance.Active.Foreground = Brushes.Black;

                Frame frame = new Frame();
                frame.BorderBrush = Brushes.Black;
                frame.BorderThickness = new Thickness(0);

                try
                {
                    PDFDocumentViewer pdfDocumentViewer = new PDFDocumentViewer();
                    // If the viewer throws while opening the path, the catch below shows the same
                    // file in a WebBrowser instead.
                    pdfDocumentViewer.pdfViewer.OpenDocument(documentPath);
                    frame.Content = pdfDocumentViewer;
                }
                catch (Exception ex)
                {

                    applicationLogger.ErrorAsync("Error while opening Compare PDF File", ex);

                    WebBrowser customWebBrowser = new WebBrowser();
                    // The Uri constructor needs an absolute path; a relative one throws here, and
                    // the outer handler catches and logs it.
                    customWebBrowser.Navigate(new Uri(documentPath));
                    frame.Content = customWebBrowser;
                }

                newPanel.Content = frame;

                // The panel is added only after its frame content is set, so it appears with the
                // viewer already in place.
                mainWindow.DocumentConatainer.Add(newPanel);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in OpenDocumentContainerPDF", ex);
            }
        }
    }
}
