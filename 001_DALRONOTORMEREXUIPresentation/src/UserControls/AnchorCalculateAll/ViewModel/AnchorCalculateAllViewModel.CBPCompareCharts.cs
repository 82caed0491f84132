/*
 * Builds the DevExpress report pieces for an anchor comparison report, and prepares the analytics
 * request for a CMU wall comparison. BuildGraphData is the entry point for the graphics. It passes
 * one list of compared anchors to CreateTensionChart, CreateShearChart and BuildCapacityIndicator.
 * It stacks their output in a two-row layout table: the two charts side by side, then a value
 * strip under them. GetFooterNotes builds the note table and reads and clears three cover-page
 * footer flags on Globals.Default, so when it is called changes its output. Each builder logs a
 * caught exception through applicationLogger and returns null.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DevExpress.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Caching;
using DevExpress.XtraReports.UI;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.DataAccess.Helper;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Services.Request;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using DevExpress.XtraCharts;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using BusinessObjects.BusinessObjects;
using System.Windows.Markup;
using System.Windows;
using DevExpress.XtraCharts.Native;
using ObjectCopier = DALRONO.TORMEREX.Shared.ObjectCopier;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel
{
    public partial class AnchorCalculateAllViewModel : AnchorCalculateAllViewModelBase, System.ComponentModel.INotifyPropertyChanged
    {
        #region Anchor Comparison Report
        /// <summary>
        /// To Build graph data
        /// </summary>
        /// <param name="lstCompetitorObject"></param>
        /// <returns></returns>
        public XRTable BuildGraphData(List<DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.AnchorCompareResultObject> lstCompetitorObject)
        {
            // A null or empty list gives an empty table, not null. A null result from this method
            // therefore always means an exception was caught below.
            if (lstCompetitorObject == null || lstCompetitorObject.Count == 0)
            {
                return new XRTable();
            }
            try
            {
                // This padding object is shared by the shear cell and the indicator cell. The
                // tension cell builds its own instance with the same values.
                PaddingInfo PdfPaddingMedium = new PaddingInfo(1, 1, 0, 0);
                XRTable Table3 = new XRTable();
                Table3.Borders = BorderSide.None;
                // BeginInit is paired with EndInit at the end, and rows and cells are added
                // between them. AdjustSize runs just before EndInit so the table takes the size of
                // the charts and the nested table.
                Table3.BeginInit();
                ////Gragh First Row - TensionLoads Graph
                XRTableRow XRrow6 = new XRTableRow();
                XRTableCell XrCell8 = new XRTableCell();
                XrCell8.CanGrow = true;
                XrCell8.Padding = new PaddingInfo(1, 1, 0, 0);
                // The XRChart made here is replaced at once by the call's result. The list is
                // already known to be non-empty, so CreateTensionChart yields either a built chart
                // or null after a logged exception.
                XRChart xrTensionChart = new XRChart();
                xrTensionChart = CreateTensionChart(lstCompetitorObject);
                // Tension goes in the left cell and shear in the right cell of the first row.
                // BuildCapacityIndicator puts its tension columns before its shear columns to
                // match this.
                XrCell8.Controls.Add(xrTensionChart);
                XRrow6.Cells.Add(XrCell8);
                XRTableCell XrCell16 = new XRTableCell();
                XrCell16.CanGrow = true;
                XrCell16.Padding = PdfPaddingMedium;
                XRChart xrShearChart = new XRChart();
                xrShearChart = CreateShearChart(lstCompetitorObject);
                XrCell16.Controls.Add(xrShearChart);
                XRrow6.Cells.Add(XrCell16);
                Table3.Rows.Add(XRrow6);

                ////Indicator Row
                XRTableRow XRrowIndicator = new XRTableRow();
                // The second row has a single cell holding a nested table. That table spreads one
                // column per anchor under each chart, for example six columns for three anchors.
                XRTableCell XrCellIndicator = new XRTableCell();
                XrCellIndicator.CanGrow = true;
                XrCellIndicator.Padding = PdfPaddingMedium;
                XRTable indicatorTable = BuildCapacityIndicator(lstCompetitorObject);
                XrCellIndicator.Controls.Add(indicatorTable);
                XRrowIndicator.Cells.Add(XrCellIndicator);
                Table3.Rows.Add(XRrowIndicator);

                Table3.AdjustSize();
                Table3.EndInit();
                return Table3;
            }
            catch (Exception ex)
            {
                // ErrorAsync is not awaited, so null is returned at once, whether or not the log
                // write has finished.
                applicationLogger.ErrorAsync("Error in BuildGraphData", ex);
                return null;
            }
        }

        /// <summary>
        /// To Crete Tension Chart
        /// </summary>
        /// <param name="lstCompetitorObject"></param>
        /// <returns></returns>
        public XRChart CreateTensionChart(List<DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.AnchorCompareResultObject> lstCompetitorObject)
        {
            if (lstCompetitorObject == null || lstCompetitorObject.Count == 0)
            {
                return new XRChart();
            }
            try
            {
                // A new chart is built on each call. Nothing is cached or shared between the
                // tension and shear charts.
                XRChart chart2 = new XRChart();
                List<DevExpress.XtraCharts.Series> series = new List<DevExpress.XtraCharts.Series>();
                ChartTitle TittleSeries = new ChartTitle();
                chart2.BeginInit();
                // Each anchor becomes its own series with one point. For three anchors, the chart
                // holds three series, each with one bar labelled by that anchor's name.
                for (int i = 0; i < lstCompetitorObject.Count; i++)
                {
                    DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
                    // A one-item list is the data source, so the series binds one point. The member
                    // names below must match property names on AnchorCompareResultObject, because
                    // they are resolved by reflection when the chart binds.
                    series2.DataSource = new List<DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.AnchorCompareResultObject> { lstCompetitorObject[i] };
                    series2.ArgumentDataMember = "AnchorNameWithBrand";
                    series2.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
                    // The value member is the numeric TensionCapacity property. The bar heights
                    // are the same numbers the indicator table prints below as text.
                    series2.ValueDataMembersSerializable = "TensionCapacity";
                    // A qualitative scale treats each anchor name as a category, not a number or a
                    // date.
                    series2.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Qualitative;
                    SideBySideBarSeriesView sideBySideView = new SideBySideBarSeriesView();
                    sideBySideView.BarWidth = 0.5;
                    // Every bar gets the same solid gray, so bars are told apart only by their
                    // axis label, not by colour.
                    sideBySideView.Color = System.Drawing.Color.FromArgb(165, 165, 165);
                    sideBySideView.FillStyle.FillMode = FillMode.Solid;
                    series2.View = sideBySideView;
                    series.Add(series2);
                }
                // The series are assigned as one array after the loop, inside the
                // BeginInit/EndInit bracket.
                chart2.SeriesSerializable = series.ToArray();
                TittleSeries.Dock = ChartTitleDockStyle.Bottom;
                // The title font is 9.75 pt Times New Roman, in points.
                TittleSeries.Font = new System.Drawing.Font("Times New Roman", 9.75f, (System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular), (System.Drawing.GraphicsUnit)(System.Drawing.GraphicsUnit.Point), ((byte)(0)));
                // The title sits under the plot and is taken from the localized text resources.
                TittleSeries.Text = LocalizedText.FactoredTensionLoads;
                chart2.Padding = new PaddingInfo(1, 1, 1, 1);
                chart2.Titles.AddRange(new ChartTitle[] {
            TittleSeries });
                // The axis label width is set after EndInit through the chart's XYDiagram. The
                // cast depends on the series using a bar view, which gives the chart an XY
                // diagram.
                chart2.EndInit();
                ((XYDiagram)chart2.Diagram).AxisX.Label.MaxWidth = 82;
                // The size is fixed at 322 by 170. Two charts side by side take 644 units, close
                // to the 650 width of the footer rows.
                chart2.HeightF = 170f;
                chart2.WidthF = 322f;
                return chart2;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in CreateTensionChart", ex);
                return null;
            }
        }

        /// <summary>
        /// To Create Shear Chart
        /// </summary>
        /// <param name="lstCompetitorObject"></param>
        /// <returns></returns>
        public XRChart CreateShearChart(List<DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.AnchorCompareResultObject> lstCompetitorObject)
        {
            // This method mirrors CreateTensionChart line for line except for the value member and
            // the title. A layout change to one chart usually has to be copied to the other to
            // keep the pair matching.
            if (lstCompetitorObject == null || lstCompetitorObject.Count == 0)
            {
                return new XRChart();
            }
            try
            {
                XRChart chart2 = new XRChart();
                List<DevExpress.XtraCharts.Series> series = new List<DevExpress.XtraCharts.Series>();
                ChartTitle TittleSeries = new ChartTitle();
                chart2.BeginInit();
                for (int i = 0; i < lstCompetitorObject.Count; i++)
                {
                    DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
                    series2.DataSource = new List<DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.AnchorCompareResultObject> { lstCompetitorObject[i] };
                    series2.ArgumentDataMember = "AnchorNameWithBrand";
                    series2.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
                    // The bar heights come from ShearCapacity on each AnchorCompareResultObject,
                    // resolved by name when the chart binds.
                    series2.ValueDataMembersSerializable = "ShearCapacity";
                    series2.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Qualitative;
                    SideBySideBarSeriesView sideBySideView = new SideBySideBarSeriesView();
                    sideBySideView.BarWidth = 0.5;
                    sideBySideView.Color = System.Drawing.Color.FromArgb(165, 165, 165);
                    sideBySideView.FillStyle.FillMode = FillMode.Solid;
                    series2.View = sideBySideView;
                    series.Add(series2);
                }
                chart2.SeriesSerializable = series.ToArray();
                TittleSeries.Dock = ChartTitleDockStyle.Bottom;
                TittleSeries.Font = new System.Drawing.Font("Times New Roman", 9.75f, (System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular), (System.Drawing.GraphicsUnit)(System.Drawing.GraphicsUnit.Point), ((byte)(0)));
                // The shear chart's bottom title.
                TittleSeries.Text = LocalizedText.FactoredShearLoads;
                chart2.Padding = new PaddingInfo(1, 1, 1, 1);
                chart2.Titles.AddRange(new ChartTitle[] {
            TittleSeries });
                chart2.EndInit();
                ((XYDiagram)chart2.Diagram).AxisX.Label.MaxWidth = 82;
                chart2.HeightF = 170f;
                chart2.WidthF = 322f;
                return chart2;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in CreateShearChart", ex);
                return null;
            }
        }

        /// <summary>
        /// To Build Capacity Indicator
        /// </summary>
        /// <param name="lstCompetitorObject"></param>
        /// <returns></returns>
        public XRTable BuildCapacityIndicator(List<DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.AnchorCompareResultObject> lstCompetitorObject)
        {
            try
            {
                // There is no null check here. A null list throws inside the try, so the method
                // logs and returns null. When exactly two anchors are given, the column count is
                // raised to three and the third column is left blank. This keeps the columns the
                // same width as in a three-anchor report. Other counts are used unchanged.
                int _lstCount = lstCompetitorObject.Count;
                bool noData = false;
                if (_lstCount == 2)
                {
                    _lstCount = _lstCount + 1;
                    noData = true;
                }
                PaddingInfo PdfPaddingMedium = new PaddingInfo(1, 1, 0, 0);
                XRTable Table2 = new XRTable();
                Table2.Borders = BorderSide.None;
                Table2.Font = new System.Drawing.Font("Times New Roman", 8.5f, (System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular), (System.Drawing.GraphicsUnit)(System.Drawing.GraphicsUnit.Point), ((byte)(0)));
                Table2.LocationF = new System.Drawing.PointF(0, 20);
                Table2.BeginInit();
                // There are always exactly three rows: design-proof text, a row of lines, then the
                // formatted capacities. Each row holds 2 × _lstCount cells.
                for (int i = 0; i < 3; i++)//3 row for indicator
                {
                    XRTableRow XRRow = new XRTableRow();
                    // In each row, the first loop fills the tension columns and the second fills
                    // the shear columns. Example with two anchors: cells are T0, T1, blank, S0,
                    // S1, blank.
                    if (i == 0)//Tension Design proof loads row
                    {
                        XRRow.HeightF = 5;
                        for (int j = 0; j < _lstCount; j++)
                        {
                            XRTableCell XrCell = new XRTableCell();
                            XrCell.Padding = PdfPaddingMedium;
                            XRLabel XrLabel1 = new XRLabel();
                            // This check keeps index 2 from being read when the list was padded.
                            // Without it, lstCompetitorObject[2] would throw on a two-item list.
                            // The non-short-circuit & is harmless here because both sides are
                            // plain bools.
                            if (j == 2 & noData)
                            {
                                XrLabel1.Text = "";
                            }
                            else
                            {
                                XrLabel1.Text = lstCompetitorObject[j].TensionDesignProof;
                            }
                            XrLabel1.BorderWidth = 0;
                            XrLabel1.Padding = new PaddingInfo(1, 1, 1, 0);
                            XrCell.Controls.Add(XrLabel1);
                            XRRow.Cells.Add(XrCell);
                        }
                        for (int j = 0; j < _lstCount; j++)
                        {
                            XRTableCell XrCell = new XRTableCell();
                            XrCell.Padding = PdfPaddingMedium;
                            XRLabel XrLabel1 = new XRLabel();
                            if (j == 2 & noData)
                            {
                                XrLabel1.Text = "";
                            }
                            else
                            {
                                XrLabel1.Text = lstCompetitorObject[j].ShearDesignProof;
                            }
                            XrLabel1.BorderWidth = 0;
                            XrLabel1.Padding = new PaddingInfo(1, 1, 1, 0);
                            XrCell.Controls.Add(XrLabel1);
                            XRRow.Cells.Add(XrCell);
                        }
                    }
                    if (i == 1)//Indicator line Row
                    {
                        // This row draws a short XRLine in each cell as a visual tick. The fixed
                        // heights and CanGrow false keep the row thin.
                        XRRow.HeightF = 8;
                        for (int j = 0; j < _lstCount; j++)
                        {
                            XRTableCell XrCell = new XRTableCell();
                            XrCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
                            XrCell.HeightF = 5;
                            XrCell.CanGrow = false;
                            XRLine XrLine1 = new XRLine();
                            // The padded blank column still gets an XRLine, only with zero
                            // padding. Anchor columns use the 1, 3, 0, 8 padding instead.
                            if (j == 2 & noData)
                            {
                                XrLine1.Padding = new PaddingInfo(0, 0, 0, 0);
                            }
                            else
                            {
                                XrLine1.Padding = new PaddingInfo(1, 3, 0, 8);
                            }
                            XrCell.Controls.Add(XrLine1);
                            XRRow.Cells.Add(XrCell);
                        }
                        for (int j = 0; j < _lstCount; j++)
                        {
                            XRTableCell XrCell = new XRTableCell();
                            XrCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
                            XrCell.HeightF = 5;
                            XrCell.CanGrow = false;
                            XRLine XrLine1 = new XRLine();
                            if (j == 2 & noData)
                            {
                                XrLine1.Padding = new PaddingInfo(0, 0, 0, 0);
                            }
                            else
                            {
                                XrLine1.Padding = new PaddingInfo(1, 3, 0, 8);
                            }
                            XrCell.Controls.Add(XrLine1);
                            XRRow.Cells.Add(XrCell);
                        }
                    }
                    if (i == 2)//Tension and Shear Force
                    {
                        for (int j = 0; j < _lstCount; j++)
                        {
                            XRTableCell XrCell = new XRTableCell();
                            XrCell.Padding = PdfPaddingMedium;
                            XRLabel XrLabel1 = new XRLabel();
                            if (j == 2 & noData)
                            {
                                XrLabel1.Text = "";
                            }
                            else
                            {
                                // The "#0.000" format always shows three decimals and at least one
                                // integer digit. For example, 1234.5 becomes "1234.500 lb" when
                                // CurrentDesignUnit is 1, and "1234.500 kN" for any other unit
                                // value. The decimal separator follows the current culture.
                                XrLabel1.Text = lstCompetitorObject[j].TensionCapacity.ToString("#0.000") +
                                    " " + (Globals.Default.CurrentDesignUnit == 1 ? "lb" : "kN");
                            }
                            XrLabel1.BorderWidth = 0;
                            XrCell.Controls.Add(XrLabel1);
                            XRRow.Cells.Add(XrCell);
                        }
                        for (int j = 0; j < _lstCount; j++)
                        {
                            XRTableCell XrCell = new XRTableCell();
                            XrCell.Padding = PdfPaddingMedium;
                            XRLabel XrLabel1 = new XRLabel();
                            if (j == 2 & noData)
                            {
                                XrLabel1.Text = "";
                            }
                            else
                            {
                                // Shear values follow the same three-decimal format and unit
                                // choice as the tension values above.
                                XrLabel1.Text = lstCompetitorObject[j].ShearCapacity.ToString("#0.000") +
                                                    " " + (Globals.Default.CurrentDesignUnit == 1 ? "lb" : "kN");
                            }
                            XrLabel1.BorderWidth = 0;
                            XrCell.Controls.Add(XrLabel1);
                            XRRow.Cells.Add(XrCell);
                        }
                    }
                    Table2.Rows.Add(XRRow);
                }

                // Sizes are computed from the added rows before EndInit closes initialization.
                Table2.AdjustSize();
                Table2.EndInit();
                return Table2;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in BuildCapacityIndicator", ex);
                return null;
            }
        }

        /// <summary>
        /// To Get footer note
        /// </summary>
        /// <returns></returns>
        public XRTable GetFooterNotes()
        {
            try
            {
                // This footer table uses its own wider padding and a smaller 7.5 pt font, separate
                // from the chart tables.
                PaddingInfo PdfPaddingMedium = new PaddingInfo(5, 5, 1, 3);
                XRTable FooterTable = new XRTable();
                FooterTable.Borders = BorderSide.None;
                FooterTable.Font = new System.Drawing.Font("Times New Roman", 7.5f, (System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular), (System.Drawing.GraphicsUnit)(System.Drawing.GraphicsUnit.Point), ((byte)(0)));
                FooterTable.LocationF = new System.Drawing.PointF(0, 10);
                FooterTable.BeginInit();
                XRTableRow XrRow11 = new XRTableRow();
                XrRow11.HeightF = 5;
                XRTableCell XrCell11 = new XRTableCell();
                XrCell11.Padding = PdfPaddingMedium;
                // The cell and its label are both fixed at 650 wide, so the note text wraps within
                // that width.
                XrCell11.WidthF = 650;
                XRLabel XrLbl1 = new XRLabel();
                XrLbl1.BorderWidth = 0;
                XrLbl1.WidthF = 650;
                // The first row always shows the general reports message.
                XrLbl1.Text = LocalizedText.MessageReports;
                XrCell11.Controls.Add(XrLbl1);
                XrRow11.Cells.Add(XrCell11);
                FooterTable.Rows.Add(XrRow11);

                //Hilti Footer
                XRTableRow XrRow1 = new XRTableRow();
                XrRow1.HeightF = 5;
                XRTableCell XrCell1 = new XRTableCell();
                XrCell1.Padding = PdfPaddingMedium;
                XrCell1.WidthF = 650;
                XRLabel XrLbl = new XRLabel();
                XrLbl.BorderWidth = 0;
                XrLbl.WidthF = 650;
                // If any of the three cover-page flags is set, the second message is shown and all
                // three flags are cleared. So only the first footer built after a flag is set
                // shows it, and later calls show a single space until another flag is set again.
                if (Globals.Default.IsHiltiFooteronCoverPage1 || Globals.Default.IsHiltiFooteronCoverPage2 || Globals.Default.IsHiltiFooteronCoverPage3)
                {
                    XrLbl.Text = LocalizedText.Message1Reports;
                    Globals.Default.IsHiltiFooteronCoverPage1 = false;
                    Globals.Default.IsHiltiFooteronCoverPage2 = false;
                    Globals.Default.IsHiltiFooteronCoverPage3 = false;
                }
                else
                    XrLbl.Text = " ";
                // The else branch puts a single space in the label rather than leaving it empty.
                XrCell1.Controls.Add(XrLbl);
                XrRow1.Cells.Add(XrCell1);
                FooterTable.Rows.Add(XrRow1);

                FooterTable.AdjustSize();
                FooterTable.EndInit();
                return FooterTable;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in GetFooterNotes() from Compare report", ex);
                return null;
            }
        }

        /// <summary>
        /// To Byte Array to Image
        /// </summary>
        /// <param name="byteArrayIn"></param>
        /// <returns></returns>
        public System.Drawing.Image byteArrayToImage(byte[] byteArrayIn)
        {
            try
            {
                // A null array makes the MemoryStream constructor throw. Data that is not a
                // readable image makes FromStream throw. Both are caught and give null.
                using (MemoryStream memoryStream = new MemoryStream(byteArrayIn))
                {
                    System.Drawing.Image image = System.Drawing.Image.FromStream(memoryStream);
                    memoryStream.SetLength(0);
                    return image;
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in byteArrayToImage", ex);
                return null;
            }
        }

        /// <summary>
        /// To Assign request for anchor comaprison: CMU Wall
        /// </summary>
        /// <param name="cmuWallObj"></param>
        /// <param name="ObjDesignAnalyticsModel"></param>
        /// <returns></returns>
        public bool AssignMasonryRequest(CMUWallBusinessObject cmuWallObj, DesignAnalyticsRequest ObjDesignAnalyticsModel)
        {
            // isValid starts true and stays true only when a GUID id is obtained and stored on the
            // request. Every other path sets it false.
            bool isValid = true;
            try
            {
                // Any Environment value other than "Beta", including a missing key that reads as
                // null, goes on to register the file details.
                if (System.Configuration.ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    FileDetailsAPI fileDetailAPI = new FileDetailsAPI();
                    fileDetailAPI.DesignFileName = cmuWallObj.DesignName;
                    // The design method name and preset are read from cmuWallObj. If either is
                    // null, a NullReferenceException is thrown, caught below, and false is
                    // returned.
                    fileDetailAPI.DesignMethod = cmuWallObj.SelectedDesignMethod.Name.ToString();
                    fileDetailAPI.DesignPreset = cmuWallObj.SelectedDesignPreset.ToString();
                    fileDetailAPI.DesignType = Globals.Default.DesignType.ToString();
                    fileDetailAPI.DesignUnit = Globals.Default.CurrentDesignUnit.ToString();
                    fileDetailAPI.VersionNumber = Globals.Default.ApplicationVersion.ToString();
                    fileDetailAPI.UserID = cmuWallObj.Email;
                    // The id is stored on the request only when IsGuid accepts it. Otherwise the
                    // request's FileAnalyticsID is left as it was and false is returned.
                    var id = InsertFileDetails(fileDetailAPI);
                    if (IsGuid(id) == true)
                    {
                        ObjDesignAnalyticsModel.FileAnalyticsID = id.ToString();
                    }
                    else
                    {
                        // The email is appended to the message with no separator.
                        applicationLogger.ErrorAsync("DesignID not generated" + cmuWallObj.Email);
                        isValid = false;
                    }
                }
                else
                {
                    // In the Beta environment no file details are sent, and the call always
                    // returns false.
                    applicationLogger.ErrorAsync("DesignID not generated for beta version" + cmuWallObj.Email);
                    isValid = false;
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in AssignMasonryRequest()", ex);
                isValid = false;
            }
            // The result tells only whether the analytics id was assigned. Exceptions never reach
            // the caller from this method.
            return isValid;
        }
        #endregion Anchor Comparison Report


    }
}
