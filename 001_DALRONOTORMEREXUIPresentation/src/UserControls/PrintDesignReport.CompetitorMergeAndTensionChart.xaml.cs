/*
 * Fills and lays out the competitor comparison section of the design report, and gathers extra
 * documents to merge with it. AssignValuestoMasonaryCompetitorObject reads the current wall design
 * from the MasonryCMUWall singleton and a competitor design from its argument, storing each value
 * as a pair in one result object. GetReportDiameter chooses which diameter each side shows.
 * BuildGraphData arranges a tension chart, a shear chart and a capacity indicator into a two-row
 * table, and CreateTensionChart draws one bar per side from a single result object.
 * AddDocumentsToMerge appends existing document paths to a caller's list according to the check
 * boxes, which checkValidation and the check box handlers also use to enable the generate button.
 */
using DevExpress.Xpf.Core;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DevExpress.XtraCharts;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.Drawing;
using DevExpress.Entity.Model.Metadata;
using DALRONO.TORMEREX.UIPresentation.UIPresentation.Windows.ViewModels;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    public partial class PrintDesignReport : UserControl
    {

        /// <summary>
        /// Builds the result object with the current design in the plain fields and the competitor
        /// in the Competitor-prefixed ones, so each row of the comparison reads one pair. Any
        /// exception is logged and gives null, for example a null anchor, size, load state or
        /// result on either design. Callers must therefore check for null.
        /// </summary>
        private DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.CompetitorResultObject AssignValuestoMasonaryCompetitorObject(DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.CompetitorCalculationResult competitorCalculationResult)
        {
            try
            {
                DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.CompetitorResultObject competitorResultObject = new DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.CompetitorResultObject();
                // The left-hand side of every pair comes from the shared MasonryCMUWall instance,
                // so that design must be loaded and calculated before this runs; the competitor
                // side comes only from the argument.
                competitorResultObject.DesignName = MasonryCMUWall.Instance._CMUWallBusinessObject.DesignName;
                competitorResultObject.DesignDate = MasonryCMUWall.Instance._CMUWallBusinessObject.DesignDateforReport;
                competitorResultObject.AnchorImage = MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.Image;
                competitorResultObject.AnchorName = MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorFamilyName;
                competitorResultObject.AnchorMaterial = MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchorMaterial.AnchorTypeName;
                competitorResultObject.AnchorType = MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorTypeName;

                // A design matching none of the helper's branches gives 0, the value Diameter and
                // CompetitorDiameter already hold on the new object.
                competitorResultObject.Diameter = GetReportDiameter(MasonryCMUWall.Instance._CMUWallBusinessObject);
                // The same helper runs on both designs, so each side picks its diameter by its own
                // anchor group. For example, a current design in group 2 shows an insert nominal
                // diameter while a group 1 competitor shows AnchorDiameter.
                competitorResultObject.CompetitorDiameter = GetReportDiameter(competitorCalculationResult.CMUWallBusinessObject);

                competitorResultObject.Embedment = MasonryCMUWall.Instance._CMUWallBusinessObject.Hef;
                competitorResultObject.CompetitorEmbedment = competitorCalculationResult.CMUWallBusinessObject.Hef;

                competitorResultObject.Approval = MasonryCMUWall.Instance._CMUWallBusinessObject.Approval;
                competitorResultObject.CompetitorApproval = competitorCalculationResult.CMUWallBusinessObject.Approval;

                competitorResultObject.Issued = MasonryCMUWall.Instance._CMUWallBusinessObject.ValidFromDate;
                competitorResultObject.CompetitorIssued = competitorCalculationResult.CMUWallBusinessObject.ValidFromDate;

                competitorResultObject.Hmin = MasonryCMUWall.Instance._CMUWallBusinessObject.Hmin;
                competitorResultObject.CompetitorHmin = competitorCalculationResult.CMUWallBusinessObject.Hmin;

                competitorResultObject.Cmin = MasonryCMUWall.Instance._CMUWallBusinessObject.A_Cmin;
                competitorResultObject.CompetitorCmin = competitorCalculationResult.CMUWallBusinessObject.A_Cmin;

                competitorResultObject.Smin = MasonryCMUWall.Instance._CMUWallBusinessObject.A_Smin;
                competitorResultObject.CompetitorSmin = competitorCalculationResult.CMUWallBusinessObject.A_Smin;

                // Tension and shear take the controlling utilization of their check, while the
                // combined value below takes the interaction result's own utilization. A value
                // such as 0.8 against a competitor's 0.65 is copied as is, with no scaling.
                competitorResultObject.TensionUtilizitaion = MasonryCMUWall.Instance._CMUWallBusinessObject.Result.crResult.Tension.ControllingUtilizationData.Utilization;
                competitorResultObject.CompetitorTensionUtilizitaion = competitorCalculationResult.CMUWallBusinessObject.Result.crResult.Tension.ControllingUtilizationData.Utilization;

                competitorResultObject.ShearUtilizitaion = MasonryCMUWall.Instance._CMUWallBusinessObject.Result.crResult.Shear.ControllingUtilizationData.Utilization;
                competitorResultObject.CompetitorShearUtilizitaion = competitorCalculationResult.CMUWallBusinessObject.Result.crResult.Shear.ControllingUtilizationData.Utilization;

                competitorResultObject.CombinationUtilizitaion = MasonryCMUWall.Instance._CMUWallBusinessObject.Result.crResult.Interaction.UtilizationData.Utilization;
                competitorResultObject.CompetitorCombinationUtilizitaion = competitorCalculationResult.CMUWallBusinessObject.Result.crResult.Interaction.UtilizationData.Utilization;

                // The seismic fields hold the name of each design's selected load state, not a
                // yes/no flag.
                competitorResultObject.SeismicDesign = MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLoadState.Name;
                competitorResultObject.CompetitorSeismicDesign = competitorCalculationResult.CMUWallBusinessObject.SelectedLoadState.Name;

                // Validity is copied on its own, apart from the utilizations, so the report
                // receives both independently for each side.
                competitorResultObject.IsDesignValid = MasonryCMUWall.Instance._CMUWallBusinessObject.design.IsDesignValid;
                competitorResultObject.CompetitorDesignValid = competitorCalculationResult.CMUWallBusinessObject.design.IsDesignValid;

                // Nominal embedment comes from each design's selected value, alongside the
                // effective embedment Hef copied above.
                competitorResultObject.NominalEmbedment = MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedHnom.Value;
                competitorResultObject.CompetitorNominalEmbedment = competitorCalculationResult.CMUWallBusinessObject.SelectedHnom.Value;

                // The flag depends only on the competitor design's brand id: 3 sets it and any
                // other brand clears it; the current design's brand is not consulted.
                if (competitorCalculationResult.CMUWallBusinessObject.SelectedAnchor.AnchorBrandId == 3 || competitorCalculationResult.CMUWallBusinessObject.SelectedAnchor.AnchorBrandId == 3)
                {
                    competitorResultObject.IsHiltiAnchorSelected = true;
                }
                else
                {
                    competitorResultObject.IsHiltiAnchorSelected = false;
                }


                return competitorResultObject;
            }
            catch (Exception ex)
            {

                // Null here means no comparison object could be built; the exception itself is
                // only logged.
                logger.ErrorAsync("Error while Assigning Values to Competitor Object", ex);
                return null;
            }
        }

        /// <summary>
        /// The diameter shown in the comparison table for one design; the source depends on the
        /// anchor group. Group 2 reads the insert-size nominal diameter for adhesive anchors.
        /// Group 3 families 20, 36, 37, 38 and 72 read the cast-in-place bolt property. Other group 3
        /// families and group 1 read AnchorDiameter, except that group 1 with connection style 2
        /// uses a positive mechanical insert diameter when one exists. Any other group gives 0.
        /// </summary>
        private static double GetReportDiameter(CMUWallBusinessObject design)
        {
            // Branches are tried in order and only the first match returns, so group 2 uses the
            // adhesive insert diameter whatever its family is.
            if (design.SelectedAnchor.AnchorGroupId == 2)
            {
                return design.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.NominalDiameter;
            }
            else if (design.SelectedAnchor.AnchorGroupId == 3 && (design.SelectedAnchor.AnchorFamilyID == 20 || design.SelectedAnchor.AnchorFamilyID == 36 || design.SelectedAnchor.AnchorFamilyID == 37 || design.SelectedAnchor.AnchorFamilyID == 38 || design.SelectedAnchor.AnchorFamilyID == 72))
            {
                return design.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.NominalDiameter;
            }
            else if (design.SelectedAnchor.AnchorGroupId == 1 && design.SelectedAnchorSize.ConnectionStyleID == 2)
            {
                // A missing mechanical properties object and a zero insert diameter both end as 0
                // here. For example, an insert diameter of 0.5 is returned, while null or 0 falls
                // back to AnchorDiameter on the next line.
                double insertDiameter = design.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors?.AnchorDiameterInsert ?? 0d;
                return (insertDiameter > 0) ? insertDiameter : design.SelectedAnchorSize.AnchorDiameter;
            }
            else if (design.SelectedAnchor.AnchorGroupId == 1 && design.SelectedAnchorSize.ConnectionStyleID != 2)
            {
                return design.SelectedAnchorSize.AnchorDiameter;
            }
            else if (design.SelectedAnchor.AnchorGroupId == 3 && design.SelectedAnchor.AnchorFamilyID != 20 && design.SelectedAnchor.AnchorFamilyID != 36 && design.SelectedAnchor.AnchorFamilyID != 37 && design.SelectedAnchor.AnchorFamilyID != 38 && design.SelectedAnchor.AnchorFamilyID != 72)
            {
                return design.SelectedAnchorSize.AnchorDiameter;
            }

            // Only reached for an anchor group other than 1, 2 or 3, since every group 1 and group
            // 3 case is matched above; the caller stores this 0 as the diameter.
            return 0d;
        }

        /// <summary>
        /// Appends to the caller's list, in this order, the approval report, the technical
        /// literature and the instruction card. Each is added only when its check box is ticked,
        /// its brand condition holds and the file exists on disk. Returns true once at least one
        /// path is added. An exception returns false even though earlier paths may already be in
        /// the list.
        /// </summary>
        private bool AddDocumentsToMerge(ref List<string> reportsToMerge, string approvalNumber, string brandName, int anchorBrandId, int anchorFamilyId)
        {
            try
            {
                bool isAdditionalReportAddedToMerge = false;
                // Every resolved path is the application folder joined by plain string
                // concatenation, so each relative path has to begin with a separator, as the
                // instruction card paths below do.
                string appFolder = Utilities.GetApplicationFolder();
                string docPath = string.Empty;
                if (ChkApprovalReport.IsChecked.Value)
                {
                    if (anchorBrandId == 1 || anchorBrandId == 2)
                    {
                        // With an approval number, the resolver builds the path from that number,
                        // the design method, the family and the culture. Without one, only the DDI
                        // family has a fixed per-culture document, and any other family adds
                        // nothing.
                        if (approvalNumber != null)
                        {
                            string approvalReportRelativePath = AnchorDocumentPathResolver.GetApprovalReportRelativePath(
                                approvalNumber, 
                                Globals.Default.SelectedDesignMethod.Value, 
                                anchorFamilyId, 
                                Globals.Default.CurrentCulture.ToString());
                            
                            docPath = appFolder + approvalReportRelativePath;
                            
                            // The existence check drops documents that are not on disk, so a
                            // missing file is left out of the merge instead of raising an error.
                            if (!string.IsNullOrEmpty(docPath) && System.IO.File.Exists(docPath))
                            {
                                reportsToMerge.Add(docPath);
                                isAdditionalReportAddedToMerge = true;
                            }
                        }
                        else if (anchorFamilyId == (int)AnchorFamilyID.DDI)
                        {
                            string ddiApprovalReportRelativePath = AnchorDocumentPathResolver.GetDdiApprovalReportRelativePath(Globals.Default.CurrentCulture.ToString());
                            docPath = appFolder + ddiApprovalReportRelativePath;
                            if (!string.IsNullOrEmpty(docPath) && System.IO.File.Exists(docPath))
                            {
                                reportsToMerge.Add(docPath);
                                isAdditionalReportAddedToMerge = true;
                            }
                        }
                    }
                }

                // Technical literature follows the same brand, approval-number and DDI rules as
                // the approval report, but through its own resolver methods. When both boxes are
                // ticked, the list can gain two paths from these blocks.
                if (ChkTechnicalLiterature.IsChecked.Value)
                {
                    if (anchorBrandId == 1 || anchorBrandId == 2)
                    {
                        if (approvalNumber != null)
                        {
                            string techLiteratureRelativePath = AnchorDocumentPathResolver.GetTechnicalLiteratureRelativePath(
                                approvalNumber, 
                                Globals.Default.SelectedDesignMethod.Value, 
                                anchorFamilyId, 
                                Globals.Default.CurrentCulture.ToString());
                            
                            docPath = appFolder + techLiteratureRelativePath;
                            
                            if (!string.IsNullOrEmpty(docPath) && System.IO.File.Exists(docPath))
                            {
                                reportsToMerge.Add(docPath);
                                isAdditionalReportAddedToMerge = true;
                            }
                        }
                        else if (anchorFamilyId == (int)AnchorFamilyID.DDI)
                        {
                            string ddiTechLiteratureRelativePath = AnchorDocumentPathResolver.GetDdiTechnicalLiteratureRelativePath(Globals.Default.CurrentCulture.ToString());
                            docPath = appFolder + ddiTechLiteratureRelativePath;
                            if (!string.IsNullOrEmpty(docPath) && System.IO.File.Exists(docPath))
                            {
                                reportsToMerge.Add(docPath);
                                isAdditionalReportAddedToMerge = true;
                            }
                        }
                    }
                }

                // Instruction cards are added only for brand 1, not brand 2, and need neither an
                // approval number nor a family.
                if (ChkInstructionCard.IsChecked.Value && anchorBrandId == 1)
                {
                    // Uses the card for the current culture if that file exists, otherwise the
                    // Cultures.enUS card. For example, a culture without its own card falls back
                    // to that file, which is then checked for existence like the others.
                    string instructionCardPath = System.IO.File.Exists(appFolder + "\\Resources\\Documents\\InstructionCard_" + Globals.Default.CurrentCulture.ToString() + ".pdf")
                        ? "\\Resources\\Documents\\InstructionCard_" + Globals.Default.CurrentCulture.ToString() + ".pdf"
                        : "\\Resources\\Documents\\InstructionCard_" + Cultures.enUS.ToString() + ".pdf";

                    docPath = appFolder + instructionCardPath;
                    if (!string.IsNullOrEmpty(docPath) && System.IO.File.Exists(docPath))
                    {
                        reportsToMerge.Add(docPath);
                        isAdditionalReportAddedToMerge = true;
                    }
                }

                // Stays false when no box was ticked or no candidate file existed, so the caller
                // can tell whether there is anything to merge.
                return isAdditionalReportAddedToMerge;
            }
            catch (Exception ex)
            {
                logger.ErrorAsync("Error while adding docs to merge", ex);
                return false;
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                logger.LogEvent("User cancelled the current action.");
                // Closes whichever application window is active, not necessarily the one hosting
                // this control. SingleOrDefault throws if more than one window reports itself
                // active, and the catch logs that; with no active window the method simply
                // returns.
                var currentWindow = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                if (currentWindow == null)
                {
                    return;
                }
                currentWindow.Close();
            }
            catch (Exception ex)
            {
                logger.ErrorAsync("Error while closing window", ex);
            }
        }

        /// <summary>
        /// Runs the shared button check, and when the short summary radio is selected also enables
        /// the generate button directly.
        /// </summary>
        private void ChkProjectdataandSummary_Checked(object sender, RoutedEventArgs e)
        {
            checkValidation();
            if (ShortSummaryRadio.IsChecked == true)
                btnGenerate.IsEnabled = true;
        }

        /// <summary>
        /// Enables the generate button when any of the six content check boxes is ticked and
        /// disables it when all six are unticked. A null IsChecked matches neither test, so
        /// indeterminate boxes with none ticked leave the button as it was.
        /// </summary>
        private void checkValidation()
        {
            if (ChkProjectdataandSummary.IsChecked == false && ChkGeometryandLoadinformation.IsChecked == false && ChkDetailedResults.IsChecked == false
                && ChkInstructionCard.IsChecked == false && ChkTechnicalLiterature.IsChecked == false && ChkApprovalReport.IsChecked == false)
            {
                btnGenerate.IsEnabled = false;
            }
            else if (ChkProjectdataandSummary.IsChecked == true || ChkGeometryandLoadinformation.IsChecked == true || ChkDetailedResults.IsChecked == true
                || ChkInstructionCard.IsChecked == true || ChkTechnicalLiterature.IsChecked == true || ChkApprovalReport.IsChecked == true)
            {
                btnGenerate.IsEnabled = true;
            }
        }


        /// <summary>
        /// These two handlers only keep IncludeCompetitorReport in step with the check box; the
        /// generate button state does not depend on this option.
        /// </summary>
        private void ChkIncludeCompetitorReport_Checked(object sender, RoutedEventArgs e)
        {
            IncludeCompetitorReport = true;
        }

        private void ChkIncludeCompetitorReport_Unchecked(object sender, RoutedEventArgs e)
        {
            IncludeCompetitorReport = false;
        }
        #region Competitor Report creation

        /// <summary>
        /// Lays out the comparison as a table. The first row holds the tension chart and the shear
        /// chart side by side, and the second row holds a single cell with the capacity indicator
        /// table. Returns null after logging if building any part throws.
        /// </summary>
        public XRTable BuildGraphData(DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.CompetitorResultObject CompetitorObject)
        {
            try
            {

                // A padding of 5 on each side is shared by all three cells, and each cell can grow
                // to fit its chart or table.
                PaddingInfo padding = new PaddingInfo(5, 5, 5, 5);
                XRTable compareDataTable = new XRTable();
                compareDataTable.Borders = DevExpress.XtraPrinting.BorderSide.None;
                // Rows and cells are added between BeginInit and EndInit, and AdjustSize runs
                // before EndInit so the size is computed with all three cells in place.
                compareDataTable.BeginInit();
                XRTableRow tableRow = new XRTableRow();
                XRTableCell cell0 = new XRTableCell();
                cell0.CanGrow = true;
                cell0.Padding = padding;


                XRChart tensionChart = new XRChart();
                tensionChart = CreateTensionChart(CompetitorObject);
                cell0.Controls.Add(tensionChart);
                tableRow.Cells.Add(cell0);

                XRTableCell cell1 = new XRTableCell();
                cell1.CanGrow = true;
                cell1.Padding = padding;
                XRChart shearChart = new XRChart();
                shearChart = CreateShearChart(CompetitorObject);
                cell1.Controls.Add(shearChart);
                tableRow.Cells.Add(cell1);

                //Add Row 1 to the Table
                compareDataTable.Rows.Add(tableRow);
                
                // The second row has one cell, against the first row's two.
                XRTableRow tableRow1 = new XRTableRow();
                XRTableCell cell2 = new XRTableCell();
                cell2.CanGrow = true;
                cell2.Padding = padding;

                XRTable builtCapacityIndicator = BuildCapacityIndicator(CompetitorObject);
                cell2.Controls.Add(builtCapacityIndicator);
                tableRow1.Cells.Add(cell2);
                compareDataTable.Rows.Add(tableRow1);

                compareDataTable.AdjustSize();
                compareDataTable.EndInit();
                return compareDataTable;

            }
            catch (Exception ex)
            {
                logger.ErrorAsync("Error in CreateCompareDataTable", ex);
                return null;

            }
        }

        /// <summary>
        /// Draws two bars from one result object. series1 takes its argument from AnchorName and
        /// its value from TensionCapacity, and series2 takes them from CompetitorAnchorName and
        /// CompetitorTensionCapacity.
        /// </summary>
        public XRChart CreateTensionChart(DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.CompetitorResultObject CompetitorObject)
        {
            try
            {
                XRChart chart = new XRChart();
                List<Series> series = new List<Series>();
                ChartTitle title = new ChartTitle();
                chart.BeginInit();
                Series series1 = new Series();

                // Wrapping the object in a one-item list gives the series exactly one point;
                // series2 wraps the same object again.
                series1.DataSource = new List<DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.CompetitorResultObject> { CompetitorObject };
                series1.ArgumentDataMember = "AnchorName";
                series1.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
                // Values are read by property name through data binding, so renaming
                // TensionCapacity or CompetitorTensionCapacity on the result type breaks the chart
                // without a compile error.
                series1.ValueDataMembersSerializable = "TensionCapacity";
                SideBySideBarSeriesView sideBySideBarSeriesView1 = new SideBySideBarSeriesView();
                sideBySideBarSeriesView1.BarWidth = 0.5;
                // Both bars use the same solid grey and a width of 0.5, so the two sides differ
                // only by their argument labels and values.
                sideBySideBarSeriesView1.Color = System.Drawing.Color.FromArgb(165, 165, 165);
                sideBySideBarSeriesView1.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
                series1.View = sideBySideBarSeriesView1;
                series.Add(series1);

                Series series2 = new Series();
                series2.DataSource = new List<DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.CompetitorResultObject> { CompetitorObject };
                series2.ArgumentDataMember = "CompetitorAnchorName";
                series2.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
                series2.ValueDataMembersSerializable = "CompetitorTensionCapacity";
                SideBySideBarSeriesView sideBySideBarSeriesView2 = new SideBySideBarSeriesView();
                sideBySideBarSeriesView2.BarWidth = 0.5;
                sideBySideBarSeriesView2.Color = System.Drawing.Color.FromArgb(165, 165, 165);
                sideBySideBarSeriesView2.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
                series2.View = sideBySideBarSeriesView2;
                series.Add(series2);

                // Both series are attached together from the list, between BeginInit and EndInit.
                chart.SeriesSerializable = series.ToArray();

                title.Dock = ChartTitleDockStyle.Top;
                title.Font = new Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                title.Text = "Factored Tension Loads";
                chart.Titles.AddRange(new ChartTitle[] { title });
                // When anything in this method throws, callers receive null instead of a chart.
                chart.EndInit();
                return chart;

            }
            catch (Exception ex)
            {
                logger.ErrorAsync("Error in CreateTensionChart", ex);
                return null;
            }
        }
        #endregion
    }
}
