/*
 * Builds DevExpress report elements that set one result object's values beside its competitor's
 * values: a two-bar shear chart and a three-row table of design-proof texts and capacities. Both
 * builders read only the passed object, the logger and, for the table,
 * `Globals.Default.ToCurrentDesignUnit`; they share no other state and can be called in any order.
 * Each catches every exception, logs it and returns null, so a caller must check the result before
 * placing it in a report. A small handler at the end stores a window in `HeatMapContent`.
 */
using DevExpress.XtraCharts;
using DevExpress.XtraReports.UI;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    /// <summary>
    /// Interaction logic for PrintDesignReport.xaml
    /// </summary>
    public partial class PrintDesignReport : System.Windows.Controls.UserControl
    {
        #region Methods
        /// <summary>
        /// Returns a chart with two series bound to the same single object: the first takes its
        /// argument from `AnchorName` and its value from `ShearCapacity`, the second from
        /// `CompetitorAnchorName` and `CompetitorShearCapacity`. Each series therefore yields one
        /// bar, and the two bars sit at their own argument names on the axis.
        /// </summary>
        public XRChart CreateShearChart(CompetitorResultObject CompetitorObject)
        {
            try
            {
                XRChart chart = new XRChart();
                List<Series> Allseries = new List<Series>();
                ChartTitle ctitle = new ChartTitle();
                // Setup runs between `BeginInit` and `EndInit`; if anything throws in between,
                // `EndInit` is skipped and the half-built chart is dropped in favour of null.
                chart.BeginInit();
                Series series1 = new Series();
                // The object is wrapped in a one-element list so it can serve as a data source;
                // the member names below are matched as strings when the data is bound, so
                // renaming those properties breaks the chart without a compile error.
                series1.DataSource = new List<CompetitorResultObject> { CompetitorObject };
                series1.ArgumentDataMember = "AnchorName";
                series1.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
                series1.ValueDataMembersSerializable = "ShearCapacity";
                SideBySideBarSeriesView barView = new SideBySideBarSeriesView();
                // Both views use the same width, gray and solid fill, so the two bars differ only
                // by their argument labels.
                barView.BarWidth = 0.5;
                barView.Color = System.Drawing.Color.FromArgb(165, 165, 165);
                barView.FillStyle.FillMode = FillMode.Solid;
                series1.View = barView;
                Allseries.Add(series1);

                Series series2 = new Series();
                series2.DataSource = new List<CompetitorResultObject> { CompetitorObject };
                series2.ArgumentDataMember = "CompetitorAnchorName";
                series2.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
                series2.ValueDataMembersSerializable = "CompetitorShearCapacity";

                SideBySideBarSeriesView barView1 = new SideBySideBarSeriesView();
                barView1.BarWidth = 0.5;
                barView1.Color = System.Drawing.Color.FromArgb(165, 165, 165);
                barView1.FillStyle.FillMode = FillMode.Solid;
                series2.View = barView1;
                Allseries.Add(series2);

                // Add the series to the chart.
                chart.SeriesSerializable = Allseries.ToArray();

                ctitle.Dock = ChartTitleDockStyle.Bottom;
                ctitle.Font = new System.Drawing.Font("Times New Roman", 9.75f, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, 0);
                ctitle.Text = "Factored Shear Loads";

                chart.Titles.AddRange(new ChartTitle[] { ctitle });
                chart.EndInit();
                return chart;
            }
            catch (Exception ex)
            {
                // Null goes back to the caller as soon as the log call is made.
                logger.ErrorAsync("Error in CreateShearChart", ex);
                return null;
            }
        }
        /// <summary>
        /// Returns a borderless table of three rows with four cells each, in the column order own
        /// tension, competitor tension, own shear, competitor shear. Row 0 holds the design-proof
        /// texts, row 1 holds separator lines, and row 2 holds the formatted capacities.
        /// </summary>
        public XRTable BuildCapacityIndicator(CompetitorResultObject CompetitorObject)
        {
            try
            {
                // Row 1 runs two loops of `cols` cells, giving the four cells that match rows 0
                // and 2; changing this value alone would misalign that row.
                int cols = 2;

                // Shared left and right padding of 5 with no top or bottom padding, reused by the
                // text cells of rows 0 and 2.
                var xpadding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0);

                XRTable table = new XRTable();
                table.Borders = DevExpress.XtraPrinting.BorderSide.None;
                table.Font = new System.Drawing.Font("Times New Roman", 8.5f, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, 0);
                // This first position is overwritten once the table is built.
                table.LocationF = new PointF(0, 20);
                table.BeginInit();
                // Each pass creates one row, and the `i` checks decide its content; rows are added
                // in pass order, so the text row stays above the lines and the capacities.
                for (int i = 0; i < 3; i++)
                {
                    XRTableRow row = new XRTableRow();
                    if (i == 0)
                    {
                        row.HeightF = 5;
                        XRTableCell tableCell = new XRTableCell();
                        tableCell.Padding = xpadding;
                        XRLabel label = new XRLabel();
                        label.Text = CompetitorObject.TensionDesignProof;
                        label.BorderWidth = 0;
                        // A top padding of 15 moves the proof text down inside its short cell.
                        label.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 15, 0);
                        tableCell.Controls.Add(label);
                        row.Cells.Add(tableCell);

                        XRTableCell tableCell1 = new XRTableCell();
                        tableCell1.Padding = xpadding;
                        XRLabel label1 = new XRLabel();
                        label1.Text = CompetitorObject.CompetitorTensionDesignProof;
                        label1.BorderWidth = 0;
                        label1.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 15, 0);
                        tableCell1.Controls.Add(label1);
                        row.Cells.Add(tableCell1);

                        XRTableCell tableCell2 = new XRTableCell();
                        tableCell2.Padding = xpadding;
                        XRLabel label2 = new XRLabel();
                        label2.Text = CompetitorObject.ShearDesignProof;
                        label2.BorderWidth = 0;
                        label2.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 15, 0);
                        tableCell2.Controls.Add(label2);
                        row.Cells.Add(tableCell2);

                        XRTableCell tableCell3 = new XRTableCell();
                        tableCell3.Padding = xpadding;
                        XRLabel label3 = new XRLabel();
                        label3.Text = CompetitorObject.CompetitorShearDesignProof;
                        label3.BorderWidth = 0;
                        label3.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 15, 0);
                        tableCell3.Controls.Add(label3);
                        row.Cells.Add(tableCell3);
                    }
                    if (i == 1)
                    {
                        // Each cell holds an `XRLine`, and `CanGrow` false stops it from
                        // stretching this thin divider row.
                        row.HeightF = 8;
                        for (int j = 0; j < cols; j++)
                        {
                            XRTableCell tableCell = new XRTableCell();
                            tableCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
                            tableCell.HeightF = 5;
                            tableCell.CanGrow = false;
                            XRLine line = new XRLine();
                            line.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 12);
                            tableCell.Controls.Add(line);
                            row.Cells.Add(tableCell);
                        }
                        for (int j = 0; j < cols; j++)
                        {
                            XRTableCell tableCell = new XRTableCell();
                            tableCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
                            tableCell.HeightF = 5;
                            tableCell.CanGrow = false;
                            XRLine line = new XRLine();
                            line.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 12);
                            tableCell.Controls.Add(line);
                            row.Cells.Add(tableCell);
                        }
                    }
                    if (i == 2)
                    {
                        XRTableCell tableCell = new XRTableCell();
                        tableCell.Padding = xpadding;
                        XRLabel label = new XRLabel();
                        // `#0.000` always prints three decimals and at least one integer digit: a
                        // `TensionCapacity` of 12.3456 with unit setting 1 prints "12.346 lb", and
                        // 0.5 with any other setting prints "0.500 kN".
                        label.Text = $"{CompetitorObject.TensionCapacity.ToString("#0.000")} {(Globals.Default.ToCurrentDesignUnit == 1 ? "lb" : "kN")}";
                        label.BorderWidth = 0;
                        tableCell.Controls.Add(label);
                        row.Cells.Add(tableCell);

                        XRTableCell tableCell1 = new XRTableCell();
                        tableCell1.Padding = xpadding;
                        XRLabel label1 = new XRLabel();
                        label1.Text = $"{CompetitorObject.CompetitorTensionCapacity.ToString("#0.000")} {(Globals.Default.ToCurrentDesignUnit == 1 ? "lb" : "kN")}";
                        label1.BorderWidth = 0;
                        tableCell1.Controls.Add(label1);
                        row.Cells.Add(tableCell1);

                        XRTableCell tableCell2 = new XRTableCell();
                        tableCell2.Padding = xpadding;
                        XRLabel label2 = new XRLabel();
                        label2.Text = $"{CompetitorObject.ShearCapacity.ToString("#0.000")} {(Globals.Default.ToCurrentDesignUnit == 1 ? "lb" : "kN")}";
                        label2.BorderWidth = 0;
                        tableCell2.Controls.Add(label2);
                        row.Cells.Add(tableCell2);

                        XRTableCell tableCell3 = new XRTableCell();
                        tableCell3.Padding = xpadding;
                        XRLabel label3 = new XRLabel();
                        label3.Text = $"{CompetitorObject.CompetitorShearCapacity.ToString("#0.000")} {(Globals.Default.ToCurrentDesignUnit == 1 ? "lb" : "kN")}";
                        label3.BorderWidth = 0;
                        tableCell3.Controls.Add(label3);
                        row.Cells.Add(tableCell3);
                    }
                    table.Rows.Add(row);
                }
                // The width and position are set after `AdjustSize` and `EndInit`, so the fixed
                // 610 width and the (35, 10) location override whatever size was computed.
                table.AdjustSize();
                table.EndInit();
                table.WidthF = 610;
                table.LocationF = new PointF(35, 10);
                return table;
            }
            catch (Exception ex)
            {
                // Failures from this method are logged under the text "CreateCompareDataTable", so
                // search the logs for that name.
                logger.ErrorAsync("Error in CreateCompareDataTable", ex);
                return null;
            }
        }
        /// <summary>
        /// Keeps the given window in `HeatMapContent` and replaces any window stored there before.
        /// </summary>
        private void OnInitialFEAPopupLoad(Window obj)
        {
            HeatMapContent = obj;
        }
        #endregion

    }
}
