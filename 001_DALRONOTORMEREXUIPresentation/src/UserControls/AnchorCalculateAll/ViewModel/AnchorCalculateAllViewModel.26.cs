using DevExpress.Xpf.Core;
using DevExpress.Xpf.Docking;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Fastenings;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Project;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.SuitabilityCheck.LoginToken;
using DALRONO.TORMEREX.Core.Enums;
using DALRONO.TORMEREX.DataAccess.GenericRepository;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.ConstantData;
using DALRONO.TORMEREX.UIPresentation.UserControls.Attributes;
using DALRONO.TORMEREX.UIPresentation.UserControls.Models;
using DALRONO.TORMEREX.UIPresentation.UserControls.PDFViewer;
using DALRONO.TORMEREX.UIPresentation.UserControls.ReportView;
using DALRONO.TORMEREX.UIPresentation.UserControls.SuitabilityCheck.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Configuration = DALRONO.TORMEREX.UIPresentation.ConstantData.Configuration;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel
{
    public partial class AnchorCalculateAllViewModel : AnchorCalculateAllViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Builds the side-by-side comparison table as 18 rows. Column 0 holds the row caption and
        /// each following column holds one product from lstCompetitorObject, in list order. Any
        /// exception is logged and null is returned, so callers must handle a null table.
        /// </summary>
        public DevExpress.XtraReports.UI.XRTable CreateCompareDataTable(List<AnchorCompareResultObject> lstCompetitorObject)
        {
            try
            {
                // The number of products sets the column count and switches the widths between a
                // wide layout (more than two products) and a narrow one.
                int count = lstCompetitorObject.Count;
                var padding = new DevExpress.XtraPrinting.PaddingInfo(3, 3, 3, 3);

                // This cell is never added to the table. It only holds the width that every
                // product cell copies. With more than two products that width is 200; otherwise
                // the cell's default width is used.
                DevExpress.XtraReports.UI.XRTableCell firstColumnCell = new DevExpress.XtraReports.UI.XRTableCell();
                if (count > 2)
                {
                    firstColumnCell.WidthF = 200;
                }

                DevExpress.XtraReports.UI.XRTable table = new DevExpress.XtraReports.UI.XRTable();
                table.Borders = DevExpress.XtraPrinting.BorderSide.All;
                table.WidthF = 800f;
                // Layout is suspended between BeginInit and EndInit so that adding cells does not
                // re-run the table layout each time.
                table.BeginInit();

                // The position of each caption is its row index, and the data branches below
                // select their content by that same index. Inserting or reordering a caption
                // shifts every row after it, including the unit suffixes on rows 5, 7 and 9 to 13.
                List<string> headerRowData = new List<string>
                {
                    LocalizedText.AnchorImage, LocalizedText.AnchorName, LocalizedText.AnchorTypeText, LocalizedText.Approval, LocalizedText.IssuedText,
                    LocalizedText.Diameter, LocalizedText.BaseMaterialConcreteState, LocalizedText.ConcreteStrength, LocalizedText.LoadState,
                    LocalizedText.NominalEmbedment + ", ", LocalizedText.InstallationEffectiveEmbedment + ", ", LocalizedText.Hmin, LocalizedText.Cmin, LocalizedText.Smin,
                    LocalizedText.DesignValid, LocalizedText.TensionCompareReport, LocalizedText.ShearLabel, LocalizedText.InteractionCompareReport
                };

                for (int row = 0; row < headerRowData.Count; row++)
                {
                    DevExpress.XtraReports.UI.XRTableRow tableRow = new DevExpress.XtraReports.UI.XRTableRow();

                    DevExpress.XtraReports.UI.XRTableCell tableCell = new DevExpress.XtraReports.UI.XRTableCell();
                    tableCell.Padding = padding;
                    if (count > 2)
                    {
                        // The caption column is 310 wide next to more than two products and 130
                        // otherwise.
                        tableCell.WidthF = 310;
                    }
                    else
                    {
                        tableCell.WidthF = 130;
                    }

                    if (row == 0)
                    {
                        tableCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
                    }

                    // The match is on the literal "Issued", so this only applies when the
                    // localized caption contains that word. When it does, all whitespace in the
                    // caption is removed.
                    if (headerRowData[row].Contains("Issued"))
                    {
                        headerRowData[row] = Regex.Replace(headerRowData[row], @"\s+", string.Empty);
                    }

                    // These rows carry a unit: inches for the size and distance rows, and PSI for
                    // concrete strength.
                    if (row == 5 || row == 7 || row == 9 || row == 10 || row == 11 || row == 12 || row == 13)
                    {
                        string yaxisInch = LocalizedText.ShortInchMeasurement;
                        string yaxisPSI = LocalizedText.PSI;

                        if (row == 5)
                        {
                            tableCell.Text = headerRowData[row].ToString() + " (" + yaxisInch + ")";
                        }
                        if (row == 7)
                        {
                            tableCell.Text = headerRowData[row].ToString() + " (" + yaxisPSI + ")";
                        }

                        // Rows 9 to 13 need subscripts, so the caption is placed in a
                        // markup-enabled label inside the cell instead of being set as the cell
                        // text.
                        if (row == 9)
                        {
                            DevExpress.XtraReports.UI.XRLabel hnomLabel = new DevExpress.XtraReports.UI.XRLabel()
                            {
                                AllowMarkupText = true,
                                WordWrap = true,
                                AutoWidth = true,
                            };

                            // This markup is overwritten again below. The caption text plus the
                            // markup becomes the final label text.
                            hnomLabel.Text = "<size=11>h<sub>nom</sub></size>";
                            hnomLabel.BorderWidth = 0;

                            hnomLabel.Text = headerRowData[row].ToString() + hnomLabel.Text + " (" + yaxisInch + ")";
                            hnomLabel.WordWrap = true;
                            tableCell.Controls.Add(hnomLabel);
                        }

                        if (row == 10)
                        {
                            DevExpress.XtraReports.UI.XRLabel hefLabel = new DevExpress.XtraReports.UI.XRLabel()
                            {
                                AllowMarkupText = true,
                                WordWrap = true,
                                AutoWidth = true,
                            };

                            hefLabel.Text = "<size=11>h<sub>ef</sub></size>";
                            hefLabel.BorderWidth = 0;

                            hefLabel.Text = headerRowData[row].ToString() + hefLabel.Text + " (" + yaxisInch + ")";
                            tableCell.Controls.Add(hefLabel);
                        }

                        // For rows 11 to 13 the label shows only the subscripted symbol and the
                        // unit. The localized caption text is not prepended.
                        if (row == 11)
                        {
                            DevExpress.XtraReports.UI.XRLabel hminLabel = new DevExpress.XtraReports.UI.XRLabel()
                            {
                                AllowMarkupText = true,
                                WordWrap = true
                            };
                            hminLabel.Text = "<size=11>h<sub>min</sub></size>";
                            hminLabel.BorderWidth = 0;

                            hminLabel.Text = hminLabel.Text + " (" + yaxisInch + ")";
                            tableCell.Controls.Add(hminLabel);
                        }

                        if (row == 12)
                        {
                            DevExpress.XtraReports.UI.XRLabel cminLabel = new DevExpress.XtraReports.UI.XRLabel()
                            {
                                AllowMarkupText = true,
                                WordWrap = true,
                            };

                            cminLabel.Text = "<size=11>c<sub>min</sub></size>";
                            cminLabel.BorderWidth = 0;

                            cminLabel.Text = cminLabel.Text + " (" + yaxisInch + ")";
                            tableCell.Controls.Add(cminLabel);
                        }

                        if (row == 13)
                        {
                            DevExpress.XtraReports.UI.XRLabel sminLabel = new DevExpress.XtraReports.UI.XRLabel()
                            {
                                AllowMarkupText = true,
                                WordWrap = true,
                            };

                            sminLabel.Text = "<size=11>s<sub>min</sub></size>";
                            sminLabel.BorderWidth = 0;

                            sminLabel.Text = sminLabel.Text + " (" + yaxisInch + ")";
                            tableCell.Controls.Add(sminLabel);
                        }
                    }
                    else
                    {
                        tableCell.Text = headerRowData[row].ToString();
                    }

                    tableRow.Cells.Add(tableCell);

                    // For each row, exactly one branch below runs and appends one cell per
                    // product. This keeps the number of cells equal in every row.
                    for (int j = 0; j < count; j++)
                    {
                        if (row == 0) //Anchor Image
                        {
                            DevExpress.XtraReports.UI.XRTableCell tableCellAnchorImage = new DevExpress.XtraReports.UI.XRTableCell();
                            // The cell is always added, even when the product has no image, so the
                            // product columns stay aligned.
                            tableCellAnchorImage.CanGrow = true;

                            if (lstCompetitorObject[j].AnchorImage != null)
                            {
                                var picture = new DevExpress.XtraReports.UI.XRPictureBox();
                                picture.BorderWidth = 0;
                                picture.WidthF = 140;
                                picture.HeightF = 64;
                                picture.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
                                picture.Image = byteArrayToImage(lstCompetitorObject[j].AnchorImage);
                                picture.ImageAlignment = DevExpress.XtraPrinting.ImageAlignment.MiddleCenter;

                                tableCellAnchorImage.Controls.Add(picture);
                                tableCellAnchorImage.WidthF = firstColumnCell.WidthF;
                                // The picture's x-offset is half the cell width minus half the
                                // picture width, shifted a further 50 to the left. The picture is
                                // placed at the top of the cell.
                                picture.LocationF = new System.Drawing.PointF(((tableCellAnchorImage.WidthF / 2) - (picture.WidthF / 2)) - 50, 0);
                            }

                            tableRow.Cells.Add(tableCellAnchorImage);
                        }

                        if (row == 1) //AnchorName
                        {
                            DevExpress.XtraReports.UI.XRTableCell productCell = new DevExpress.XtraReports.UI.XRTableCell();
                            productCell.Text = lstCompetitorObject[j].AnchorName;
                            productCell.Padding = padding;
                            productCell.WidthF = firstColumnCell.WidthF;

                            tableRow.Cells.Add(productCell);
                        }
                        if (row == 2) //Anchor MaterialType
                        {
                            DevExpress.XtraReports.UI.XRTableCell anchorMaterialCell = new DevExpress.XtraReports.UI.XRTableCell();
                            anchorMaterialCell.Text = lstCompetitorObject[j].AnchorMaterial;
                            anchorMaterialCell.Padding = padding;
                            anchorMaterialCell.WidthF = firstColumnCell.WidthF;

                            tableRow.Cells.Add(anchorMaterialCell);
                        }
                        if (row == 3) //Approval
                        {
                            DevExpress.XtraReports.UI.XRTableCell approvalNumberCell = new DevExpress.XtraReports.UI.XRTableCell();

                            // A null or empty approval is printed as "-".
                            if (!string.IsNullOrEmpty(lstCompetitorObject[j].Approval))
                            {
                                approvalNumberCell.Text = lstCompetitorObject[j].Approval;
                            }
                            else
                            {
                                approvalNumberCell.Text = "-";
                            }
                            approvalNumberCell.Padding = padding;
                            approvalNumberCell.WidthF = firstColumnCell.WidthF;

                            tableRow.Cells.Add(approvalNumberCell);
                        }
                        if (row == 4) //Issued 
                        {
                            DevExpress.XtraReports.UI.XRTableCell issuedCell = new DevExpress.XtraReports.UI.XRTableCell();

                            // DateTime.MinValue is treated as "no issue date" and printed as "-".
                            // Other dates print as an abbreviated month name, a comma, and a
                            // four-digit year, using the current culture.
                            if (lstCompetitorObject[j].Issued != DateTime.MinValue)
                            {
                                issuedCell.Text = lstCompetitorObject[j].Issued.ToString("MMM,yyyy");
                            }
                            else
                            {
                                issuedCell.Text = "-";
                            }
                            issuedCell.Padding = padding;
                            issuedCell.WidthF = firstColumnCell.WidthF;

                            tableRow.Cells.Add(issuedCell);
                        }
                        if (row == 5) //DisplaySize 
                        {
                            DevExpress.XtraReports.UI.XRTableCell anchorDisplaySizeCell = new DevExpress.XtraReports.UI.XRTableCell();

                            // Numeric values in rows 5 to 13 use the default ToString of their
                            // type and the current culture, with no fixed number of decimals.
                            anchorDisplaySizeCell.Text = lstCompetitorObject[j].AnchorDisplaySize.ToString();
                            anchorDisplaySizeCell.Padding = padding;
                            anchorDisplaySizeCell.WidthF = firstColumnCell.WidthF;

                            tableRow.Cells.Add(anchorDisplaySizeCell);
                        }
                        if (row == 6) //ConcreteState
                        {
                            DevExpress.XtraReports.UI.XRTableCell asstConcreteStateCell = new DevExpress.XtraReports.UI.XRTableCell();
                            asstConcreteStateCell.Text = lstCompetitorObject[j].ConcreteState;
                            asstConcreteStateCell.Padding = padding;
                            asstConcreteStateCell.WidthF = firstColumnCell.WidthF;

                            tableRow.Cells.Add(asstConcreteStateCell);
                        }
                        if (row == 7) //ConcreteStrength
                        {
                            DevExpress.XtraReports.UI.XRTableCell asstConcreteStrengthCell = new DevExpress.XtraReports.UI.XRTableCell();
                            asstConcreteStrengthCell.Text = lstCompetitorObject[j].ConcreteStrength.ToString();
                            asstConcreteStrengthCell.Padding = padding;
                            asstConcreteStrengthCell.WidthF = firstColumnCell.WidthF;

                            tableRow.Cells.Add(asstConcreteStrengthCell);
                        }
                        if (row == 8) //Load States
                        {
                            // The Load State row is filled from SeismicDesign.
                            DevExpress.XtraReports.UI.XRTableCell seismicDesignCell = new DevExpress.XtraReports.UI.XRTableCell();
                            seismicDesignCell.Text = lstCompetitorObject[j].SeismicDesign;
                            seismicDesignCell.Padding = padding;
                            seismicDesignCell.WidthF = firstColumnCell.WidthF;

                            tableRow.Cells.Add(seismicDesignCell);
                        }
                        if (row == 9) //NominalEmbedment
                        {
                            DevExpress.XtraReports.UI.XRTableCell nominalEmbedmentCell = new DevExpress.XtraReports.UI.XRTableCell();
                            nominalEmbedmentCell.Text = lstCompetitorObject[j].NominalEmbedment.ToString();
                            nominalEmbedmentCell.Padding = padding;
                            nominalEmbedmentCell.WidthF = firstColumnCell.WidthF;

                            tableRow.Cells.Add(nominalEmbedmentCell);
                        }
                        if (row == 10) //Installation Effective Embedment
                        {
                            DevExpress.XtraReports.UI.XRTableCell effectiveEmbedmentCell = new DevExpress.XtraReports.UI.XRTableCell();
                            effectiveEmbedmentCell.Text = lstCompetitorObject[j].EffectiveEmbedment.ToString();
                            effectiveEmbedmentCell.Padding = padding;
                            effectiveEmbedmentCell.WidthF = firstColumnCell.WidthF;

                            tableRow.Cells.Add(effectiveEmbedmentCell);
                        }
                        if (row == 11) //Hmin
                        {
                            DevExpress.XtraReports.UI.XRTableCell heffCell = new DevExpress.XtraReports.UI.XRTableCell();
                            heffCell.Text = lstCompetitorObject[j].Hmin.ToString();
                            heffCell.Padding = padding;
                            heffCell.WidthF = firstColumnCell.WidthF;

                            tableRow.Cells.Add(heffCell);
                        }
                        if (row == 12) //Cmin
                        {
                            DevExpress.XtraReports.UI.XRTableCell cminCell = new DevExpress.XtraReports.UI.XRTableCell();
                            cminCell.Text = lstCompetitorObject[j].Cmin.ToString();
                            cminCell.Padding = padding;
                            cminCell.WidthF = firstColumnCell.WidthF;

                            tableRow.Cells.Add(cminCell);
                        }
                        if (row == 13) //Smin
                        {
                            DevExpress.XtraReports.UI.XRTableCell sminCell = new DevExpress.XtraReports.UI.XRTableCell();
                            sminCell.Text = lstCompetitorObject[j].Smin.ToString();
                            sminCell.Padding = padding;
                            sminCell.WidthF = firstColumnCell.WidthF;

                            tableRow.Cells.Add(sminCell);
                        }
                        if (row == 14) //design valid
                        {
                            DevExpress.XtraReports.UI.XRTableCell designValidCell = new DevExpress.XtraReports.UI.XRTableCell();
                            designValidCell.Padding = padding;

                            DevExpress.XtraReports.UI.XRLabel lblValid = new DevExpress.XtraReports.UI.XRLabel()
                            {
                                AutoWidth = true,
                            };

                            lblValid.BorderWidth = 0;

                            DevExpress.XtraReports.UI.XRPictureBox designValid = new DevExpress.XtraReports.UI.XRPictureBox();

                            // The icon and the text label are chosen together from IsDesignValid.
                            // The icon is placed at x = 90 so that it sits to the right of the
                            // text.
                            if (!lstCompetitorObject[j].IsDesignValid)
                            {
                                designValid.Image = byteArrayToImage(_invalidImage);
                                lblValid.Text = LocalizedText.NotSatisfied;
                            }
                            else
                            {
                                designValid.Image = byteArrayToImage(_validImage);
                                lblValid.Text = LocalizedText.Satisfied;
                            }

                            designValidCell.Controls.Add(lblValid);
                            designValid.BorderWidth = 0;
                            designValid.WidthF = 40;
                            designValid.HeightF = 25;
                            designValid.LocationF = new System.Drawing.PointF(90, 0);

                            designValidCell.Controls.Add(designValid);
                            designValidCell.WidthF = firstColumnCell.WidthF;
                            tableRow.Cells.Add(designValidCell);
                        }
                        if (row == 15) //Tension Compare report
                        {
                            DevExpress.XtraReports.UI.XRTableCell interactionGraphCell = new DevExpress.XtraReports.UI.XRTableCell();
                            interactionGraphCell.Padding = padding;

                            DevExpress.XtraReports.UI.XRLabel lblInteractionGraph = new DevExpress.XtraReports.UI.XRLabel();

                            lblInteractionGraph.BorderWidth = 0;
                            lblInteractionGraph.WidthF = 120;
                            // The format uses group separators and three decimals, for example
                            // 1234.5 becomes "1,234.500%". Unlike the shear and combined rows,
                            // there is no space before the percent sign here.
                            lblInteractionGraph.Text = string.Format("{0:#,0.000}%", lstCompetitorObject[j].TensionUtilizitaion);

                            interactionGraphCell.Controls.Add(lblInteractionGraph);

                            interactionGraphCell.WidthF = firstColumnCell.WidthF;
                            tableRow.Cells.Add(interactionGraphCell);
                        }

                        if (row == 16) //Shear Compare report
                        {
                            DevExpress.XtraReports.UI.XRTableCell shearInteractionGraphCell = new DevExpress.XtraReports.UI.XRTableCell();
                            shearInteractionGraphCell.Padding = padding;

                            DevExpress.XtraReports.UI.XRLabel lblShearInteractionGraph = new DevExpress.XtraReports.UI.XRLabel();

                            lblShearInteractionGraph.BorderWidth = 0;
                            lblShearInteractionGraph.WidthF = 120;
                            // The value is printed with three decimals and a space before the
                            // percent sign, for example 87.25 becomes "87.250 %".
                            lblShearInteractionGraph.Text = string.Format("{0:#,0.000} %", lstCompetitorObject[j].ShearUtilizitaion);

                            shearInteractionGraphCell.Controls.Add(lblShearInteractionGraph);

                            shearInteractionGraphCell.WidthF = firstColumnCell.WidthF;
                            tableRow.Cells.Add(shearInteractionGraphCell);
                        }

                        if (row == 17) //Combined tension and shear interaction coefficient
                        {
                            DevExpress.XtraReports.UI.XRTableCell comboInteractionGraphCell = new DevExpress.XtraReports.UI.XRTableCell();
                            comboInteractionGraphCell.Padding = padding;

                            DevExpress.XtraReports.UI.XRLabel lblComboInteractionGraph = new DevExpress.XtraReports.UI.XRLabel();

                            lblComboInteractionGraph.BorderWidth = 0;
                            lblComboInteractionGraph.WidthF = 120;
                            lblComboInteractionGraph.Text = string.Format("{0:#,0.000} %", lstCompetitorObject[j].CombinationUtilizitaion);

                            comboInteractionGraphCell.Controls.Add(lblComboInteractionGraph);

                            DevExpress.XtraReports.UI.XRPictureBox combiInteractionGraph = new DevExpress.XtraReports.UI.XRPictureBox();
                            // The success icon is chosen only when the combined utilisation is
                            // greater than 0 and at most 100. A value of zero, a negative value,
                            // or anything above 100 selects the error icon.
                            if (lstCompetitorObject[j].CombinationUtilizitaion <= 100 && lstCompetitorObject[j].CombinationUtilizitaion > 0)
                            {
                                combiInteractionGraph.Image = byteArrayToImage(Utilities.LoadImage("\\Images\\GroupValidation-Success.png"));
                            }
                            else
                            {
                                combiInteractionGraph.Image = byteArrayToImage(Utilities.LoadImage("\\Images\\GroupValidation-Error.png"));
                            }
                            combiInteractionGraph.BorderWidth = 0;
                            combiInteractionGraph.WidthF = 40;
                            combiInteractionGraph.HeightF = 40;
                            combiInteractionGraph.LocationF = new System.Drawing.PointF(80, 0);

                            comboInteractionGraphCell.WidthF = firstColumnCell.WidthF;
                            tableRow.Cells.Add(comboInteractionGraphCell);
                        }
                    }

                    table.Rows.Add(tableRow);
                }

                // AdjustSize runs before EndInit so that the final size reflects every row and
                // cell added above.
                table.AdjustSize();
                table.EndInit();
                return table;
            }
            catch (Exception ex)
            {
                // ErrorAsync is not awaited, so the method returns null without waiting for the
                // log write to finish.
                applicationLogger.ErrorAsync("Error in CreateCompareDataTable", ex);
                return null;
            }
        }

        /// <summary>
        /// Builds the charts section. The first row holds the tension chart and the shear chart
        /// side by side. The second row holds the capacity indicator in a single cell. Any
        /// exception is logged and null is returned.
        /// </summary>
        public DevExpress.XtraReports.UI.XRTable BuildGraphData(List<AnchorCompareResultObject> lstCompetitorObject)
        {
            try
            {
                var padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5);

                DevExpress.XtraReports.UI.XRTable table = new DevExpress.XtraReports.UI.XRTable()
                {
                    Borders = DevExpress.XtraPrinting.BorderSide.None,
                };

                table.BeginInit();

                DevExpress.XtraReports.UI.XRTableRow row = new DevExpress.XtraReports.UI.XRTableRow();

                //Tension
                DevExpress.XtraReports.UI.XRTableCell tensionCell = new DevExpress.XtraReports.UI.XRTableCell();
                tensionCell.CanGrow = true;
                tensionCell.Padding = padding;

                DevExpress.XtraReports.UI.XRChart tensionChart = new DevExpress.XtraReports.UI.XRChart();
                // The chart created on the previous line is replaced by the one CreateTensionChart
                // returns. Only the returned chart is placed in the cell.
                tensionChart = CreateTensionChart(lstCompetitorObject);

                // Add the chart to the table cell.
                tensionCell.Controls.Add(tensionChart);
                row.Cells.Add(tensionCell);

                //Shear
                DevExpress.XtraReports.UI.XRTableCell shearCell = new DevExpress.XtraReports.UI.XRTableCell();
                shearCell.CanGrow = true;
                shearCell.Padding = padding;

                DevExpress.XtraReports.UI.XRChart shearChart = new DevExpress.XtraReports.UI.XRChart();
                // The same applies here: the chart from CreateShearChart replaces the new instance
                // above.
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

                // The capacity indicator is itself a table, nested inside this cell.
                DevExpress.XtraReports.UI.XRTable capacityIndChart = BuildCapacityIndicator(lstCompetitorObject);

                // Add the chart to the table cell.
                capacityIndCell.Controls.Add(capacityIndChart);
                capacityIndRow.Cells.Add(capacityIndCell);

                // Add the row to the table.
                table.Rows.Add(capacityIndRow);

                // The size is adjusted before EndInit so that the outer table fits both rows.
                table.AdjustSize();
                table.EndInit();
                return table;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in BuildGraphData()", ex);
                return null;
            }
        }

        /// <summary>
        /// Shows the comparison PDF in a docked tab named "CompareAnchorsView". Every failure is
        /// logged here and is not rethrown to the caller.
        /// </summary>
        private void OpenDocumentContainerPDF(string documentPath)
        {
            try
            {
                // The first open window is taken as the main window. If it is not a MainWindow,
                // the cast yields null and the outer catch logs the resulting exception.
                MainWindow mainWindow = Application.Current.Windows[0] as MainWindow;

                List<BaseLayoutItem> layoutItems = (mainWindow.DocumentConatainer.Items.Where(x => x.Name == "CompareAnchorsView")).ToList();

                // Any existing comparison tab is closed first, so that repeated comparisons do not
                // pile up tabs under the same name.
                if (layoutItems.Count > 0)
                {
                    mainWindow.DocumentConatainer.Items.Where(p => p.Name == ("CompareAnchorsView")).FirstOrDefault().Closed = true;
                }

                DocumentPanel newPanel = new DocumentPanel();
                newPanel.Caption = LocalizedText.CompareHeader;

                // The name must stay identical to the one searched for above, or older comparison
                // tabs will no longer be found and closed.
                newPanel.Name = "CompareAnchorsView";
                newPanel.IsActive = true;
                newPanel.ShowCloseButton = true;
                // Floating is disabled so the comparison always stays docked inside the document
                // container.
                newPanel.AllowFloat = false;
                newPanel.FloatOnDoubleClick = false;
                newPanel.Appearance.Normal.TabBackgroundColor = System.Windows.Media.Color.FromRgb(0, 0, 0);
                newPanel.Appearance.Active.TabBackgroundColor = System.Windows.Media.Color.FromRgb(254, 189, 23);
                newPanel.Appearance.Active.Foreground = Brushes.Black;

                Frame frame = new Frame();
                frame.BorderBrush = Brushes.Black;
                frame.BorderThickness = new Thickness(0);

                // If the PDF viewer fails to create or to open the file, the same path is shown in
                // a WebBrowser instead. In that case the tab is still added.
                try
                {
                    PDFDocumentViewer pdfDocumentViewer = new PDFDocumentViewer();
                    pdfDocumentViewer.pdfViewer.OpenDocument(documentPath);
                    frame.Content = pdfDocumentViewer;
                }
                catch (Exception ex)
                {

                    applicationLogger.ErrorAsync("Error while opening Compare PDF File", ex);

                    WebBrowser customWebBrowser = new WebBrowser();
                    // The path must be absolute for new Uri to succeed. If it is not, the
                    // exception reaches the outer catch and no tab is added.
                    customWebBrowser.Navigate(new Uri(documentPath));
                    frame.Content = customWebBrowser;
                }

                newPanel.Content = frame;

                // The panel is added only after its content is set, so the tab never appears
                // empty.
                mainWindow.DocumentConatainer.Add(newPanel);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in OpenDocumentContainerPDF", ex);
            }
        }
    }
}
