/*
 * Builds the PDF design report for a rectangular slab and, when requested, a competitor
 * comparison, then merges the files and shows the result. GeneratePDFforRectangularSlab does all
 * of its work inside one Dispatcher.Invoke on the UI thread. It can run a competitor calculation
 * through RectangularSlab.Instance and fill a CompetitorResultObject from the peak-utilization
 * points of the tension and shear graph data. It then binds the shared slab business object and
 * that result to DevExpress reports through ObjectDataSource, with page ranges taken from the
 * summary radio buttons and section checkboxes. The exported files are collected in a list, merged
 * by Utilities.MergePDFs, possibly extended by AddDocumentsToMerge, and on success the final file
 * opens in the PDF viewer before the hosting window closes.
 */
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraPrinting.Links;
using DevExpress.XtraReports.UI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using UnitsNet;
using UnitsNet.Units;
using DALRONO.TORMEREX.Shared.Helpers;
using DALRONO.TORMEREX.UIPresentation.Reports.CBP;
using DALRONO.TORMEREX.UIPresentation.UIPresentation.Windows.ViewModels;
using Common = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common;


namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
	/// <summary>
	/// Interaction logic for PrintDesignReport.xaml
	/// </summary>
	public partial class PrintDesignReport : UserControl
	{
		#region Rectangular Slab
		/// <summary>
		/// Takes no arguments and reads its input from the dialog's radio buttons and checkboxes,
		/// Globals.Default, the app settings and the RectangularSlab singleton. It returns nothing
		/// and reports failures only through the logger and message boxes.
		/// </summary>
		private async void GeneratePDFforRectangularSlab()
		{
			// Page range string handed to the PDF export options. It is built twice: once for the
			// competitor's detailed report and once for the main report.
			string pages = string.Empty;
			// Stays null unless a competitor calculation runs and returns a result. Later steps
			// test it to decide whether the comparison and competitor reports are produced.
			DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.CompetitorCalculationResult competitorCalculationResult = null;
			// Starts empty and is replaced by AssignValuestoCompetitorObject when a competitor
			// result exists. The slab's own capacities are written into it in either case.
			CompetitorResultObject competitorObject = new();
			_ = ShortSummaryRadio.IsChecked.Value;

			try
			{
				logger.DebugAsync("Generate report for RectangularSlab has started");

				// Dispatcher.Invoke runs the delegate synchronously on the UI thread, so the
				// controls and report objects can be used directly. Exceptions thrown inside
				// propagate out of Invoke to the outer catch.
				Application.Current.Dispatcher.Invoke(() =>
				{
					// The competitor comparison is attempted only for the RetrofitMech preset and
					// only when the user asked for it. For any other preset
					// competitorCalculationResult stays null and only the main report is produced.
					if (Globals.Default.SelectedDesignPreset == DesignPresets.RetrofitMech && IncludeCompetitorReport)
					{
						// This inner try keeps a competitor failure from stopping the main report.
						// Its catch logs the error and warns the user, then execution continues
						// with the main report steps.
						try
						{
							logger.DebugAsync("Include Competitor Report checkbox has checked");
							// Group 1 uses CompetitorACIMechanicalEmbedmentID as the competitor
							// anchor and group 2 uses ACIChemicalId. For any other group no
							// competitor calculation is made.
							if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId == 1)
							{
								// An id of zero or less skips the calculation and leaves the
								// result null, yet the slab's own graph data below is still
								// gathered.
								if (CompetitorACIMechanicalEmbedmentID > 0)
								{
									this.Dispatcher.Invoke(() =>
									{
										competitorCalculationResult = RectangularSlab.Instance.DoCalculationForCompetitorAnchor(CompetitorACIMechanicalEmbedmentID);
									});
								}

								double tensionUtil = 0;
								double shearUtil = 0;

								if (competitorCalculationResult != null)
								{
									competitorObject = AssignValuestoCompetitorObject(competitorCalculationResult);

									GetCompetitorTensionGraphdata(competitorCalculationResult);
									GetCompetitorShearGraphdata(competitorCalculationResult);

									// The largest utilization across the competitor's tension
									// points is found first, and the loop below copies capacity
									// and design proof from the point that reached it. If several
									// points tie, the last one in the list wins. An empty list
									// makes Max throw, which the inner catch handles.
									tensionUtil = CompetitorTensionGraphdataProperties.Max(t => t.Utilization);
									shearUtil = CompetitorShearGraphdataProperties.Max(t => t.Utilization);

									foreach (var tension in CompetitorTensionGraphdataProperties)
									{
										if (tension.Utilization == tensionUtil)
										{
											competitorObject.CompetitorTensionCapacity = tension.Capacity;
											competitorObject.CompetitorTensionDesignProof = tension.DesignProof;
										}
									}

									foreach (var shear in CompetitorShearGraphdataProperties)
									{
										if (shear.Utilization == shearUtil)
										{
											competitorObject.CompetitorShearCapacity = shear.Capacity;
											competitorObject.CompetitorShearDesignProof = shear.DesignProof;
										}
									}
								}

								// The same peak selection runs on the current slab design and
								// fills the non-competitor fields of competitorObject, so the
								// comparison report can show both anchors side by side.
								GetTensionGraphdata(RectangularSlab.Instance._rectangularSlabBusinessObject);
								GetShearGraphdata(RectangularSlab.Instance._rectangularSlabBusinessObject);

								tensionUtil = TensionGraphdataProperties.Max(t => t.Utilization);
								shearUtil = ShearGraphdataProperties.Max(t => t.Utilization);

								foreach (var tension in TensionGraphdataProperties)
								{
									if (tension.Utilization == tensionUtil)
									{
										competitorObject.TensionCapacity = tension.Capacity;
										competitorObject.TensionDesignProof = tension.DesignProof;
									}
								}

								foreach (var shear in ShearGraphdataProperties)
								{
									if (shear.Utilization == shearUtil)
									{
										competitorObject.ShearCapacity = shear.Capacity;
										competitorObject.ShearDesignProof = shear.DesignProof;
									}
								}
							}
							else if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId == 2)
							{
								// Same sequence as the group 1 branch, with ACIChemicalId as the
								// competitor embedment.
								if (ACIChemicalId > 0)
								{
									this.Dispatcher.Invoke(() =>
									{
										competitorCalculationResult = RectangularSlab.Instance.DoCalculationForCompetitorAnchor(ACIChemicalId);
									});
								}

								double tensionUtil = 0;
								double shearUtil = 0;

								if (competitorCalculationResult != null)
								{
									competitorObject = AssignValuestoCompetitorObject(competitorCalculationResult);

									GetCompetitorTensionGraphdata(competitorCalculationResult);
									GetCompetitorShearGraphdata(competitorCalculationResult);

									tensionUtil = CompetitorTensionGraphdataProperties.Max(t => t.Utilization);
									shearUtil = CompetitorShearGraphdataProperties.Max(t => t.Utilization);

									foreach (var tension in CompetitorTensionGraphdataProperties)
									{
										if (tension.Utilization == tensionUtil)
										{
											competitorObject.CompetitorTensionCapacity = tension.Capacity;
											competitorObject.CompetitorTensionDesignProof = tension.DesignProof;
										}
									}

									foreach (var shear in CompetitorShearGraphdataProperties)
									{
										if (shear.Utilization == shearUtil)
										{
											competitorObject.CompetitorShearCapacity = shear.Capacity;
											competitorObject.CompetitorShearDesignProof = shear.DesignProof;
										}
									}
								}

								GetTensionGraphdata(RectangularSlab.Instance._rectangularSlabBusinessObject);
								GetShearGraphdata(RectangularSlab.Instance._rectangularSlabBusinessObject);

								tensionUtil = TensionGraphdataProperties.Max(t => t.Utilization);
								shearUtil = ShearGraphdataProperties.Max(t => t.Utilization);
								foreach (var tension in TensionGraphdataProperties)
								{
									if (tension.Utilization == tensionUtil)
									{
										competitorObject.TensionCapacity = tension.Capacity;
										competitorObject.TensionDesignProof = tension.DesignProof;
									}
								}

								foreach (var shear in ShearGraphdataProperties)
								{
									if (shear.Utilization == shearUtil)
									{
										competitorObject.ShearCapacity = shear.Capacity;
										competitorObject.ShearDesignProof = shear.DesignProof;
									}
								}
							}
							// Warnings and remarks are computed for the competitor's business
							// object here, before those for the main slab object below.
							if (competitorCalculationResult != null)
							{
								Common.WarningsandRemarksforReport.WarningsandRemarksforCBP(competitorCalculationResult.RectangularSlabBusinessObject);
							}
						}
						catch (Exception ex)
						{
							// If the failure happens after competitorCalculationResult was
							// assigned, the value stays non-null, so the comparison and competitor
							// reports below are still attempted.
							logger.ErrorAsync("Error while calculating for Competitor Anchor in PrintDesignReport. ", ex);
							WPFMessageBox.Show(LocalizedText.Error, LocalizedText.CompetitorReportError, "Competitor Report", WPFMessageBoxButtons.OK);
						}
					}

					// Runs for every preset, so the main report's warnings and remarks reflect the
					// current slab before it is bound as a data source.
					Common.WarningsandRemarksforReport.WarningsandRemarksforCBP(RectangularSlab.Instance._rectangularSlabBusinessObject);

					XtraReport report1 = new();
					// Design method values 3 and 38 select the CEN layout. That layout has one
					// more geometry page, which is why every page number chosen below is shifted
					// by one for these methods.
					if (Globals.Default.SelectedDesignMethod.Value == 3 || Globals.Default.SelectedDesignMethod.Value == 38)
					{
						report1 = new CBPRectangularSlabforCENXtraReport();
					}
					else
					{
						report1 = new CBPRectangularSlabXtraReportNew();
					}

					ObjectDataSource ds1 = new ObjectDataSource();
					ds1.Constructor = new DevExpress.DataAccess.ObjectBinding.ObjectConstructorInfo();
					// With FEA enabled and a valid FEA status, base plate utilization is set
					// before binding to maximum yield stress divided by strength times safety
					// factor. For example, 200 / (250 × 1.0) gives 0.8.
					if (ConfigurationManager.AppSettings["FEAEnabled"] == "true" && RectangularSlab.Instance._rectangularSlabBusinessObject.IsFEAStatusValid)
					{
						RectangularSlab.Instance._rectangularSlabBusinessObject.BasePlateUtilizationValue = RectangularSlab.Instance._rectangularSlabBusinessObject.MaxYieldStress / (RectangularSlab.Instance._rectangularSlabBusinessObject.Strength * RectangularSlab.Instance._rectangularSlabBusinessObject.SafetyFactor);
					}
					// The report reads the shared singleton business object directly, so any value
					// changed above appears in the PDF.
					ds1.DataSource = RectangularSlab.Instance._rectangularSlabBusinessObject;
					report1.DataSource = ds1;

					// File names are the design name plus a timestamp down to milliseconds.
					// competitReportPath is the target for the competitor's detailed report
					// export.
					string reportPath = System.IO.Path.Combine(ReportPath, Globals.Default.DesignName + "_" + DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf");
					string competitReportPath = System.IO.Path.Combine(ReportPath, Globals.Default.DesignName + "_" + DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf");

					// Holds the exported PDF paths in merge order: the comparison report first,
					// then the main design report, then the competitor's detailed report.
					List<string> reports = new List<string>();


					if (competitorCalculationResult != null)
					{
						logger.DebugAsync("Competitor Calculation Result has data to create Competitor report");
						// The comparison report receives chart data built from competitorObject
						// and binds to that same object for its fields.
						CBPCompareAnchorsXtraReport compareReport = new(BuildGraphData(competitorObject));

						ObjectDataSource ds3 = new ObjectDataSource();
						ds3.Constructor = new DevExpress.DataAccess.ObjectBinding.ObjectConstructorInfo();
						ds3.DataSource = competitorObject;
						compareReport.DataSource = ds3;
						if (ConfigurationManager.AppSettings["Environment"] == "Beta")
						{
							compareReport.Watermark.Text = "BETA";
							compareReport.Watermark.TextDirection = DirectionMode.ForwardDiagonal;
							// The beta watermark borrows report1's font name at size 160. It
							// covers pages 1-2 on the comparison report and 1-12 on the full
							// reports.
							compareReport.Watermark.Font = new System.Drawing.Font(report1.Watermark.Font.Name, 160);
							compareReport.Watermark.ForeColor = System.Drawing.Color.Gray;
							compareReport.Watermark.TextTransparency = 150;
							compareReport.Watermark.ShowBehind = true;
							compareReport.Watermark.PageRange = "1-2";
						}

						CBPRectangularSlabXtraReportNew report2 = new();

						ObjectDataSource ds4 = new ObjectDataSource();
						ds4.Constructor = new DevExpress.DataAccess.ObjectBinding.ObjectConstructorInfo();
						ds4.DataSource = competitorCalculationResult.RectangularSlabBusinessObject;
						report2.DataSource = ds4;
						// Globals.Default is overwritten with the competitor anchor's approval
						// number, brand name and family id. The attachment lookup further down
						// reads these back when the slab's own brand id is neither 1 nor 2.
						Globals.Default.ApprovalReportNumber = competitorCalculationResult.RectangularSlabBusinessObject.SelectedAnchor.ApprovalReportNumber;
						Globals.Default.AnchorBrandName = competitorCalculationResult.RectangularSlabBusinessObject.SelectedAnchor.AnchorBrandName;
						Globals.Default.AnchorFamilyId = competitorCalculationResult.RectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID;

						if (ConfigurationManager.AppSettings["Environment"] == "Beta")
						{

							report2.Watermark.Text = "BETA";
							report2.Watermark.TextDirection = DirectionMode.ForwardDiagonal;
							report2.Watermark.Font = new System.Drawing.Font(report1.Watermark.Font.Name, 160);
							report2.Watermark.ForeColor = System.Drawing.Color.Gray;
							report2.Watermark.TextTransparency = 150;
							report2.Watermark.ShowBehind = true;
							report2.Watermark.PageRange = "1-12";
						}

						// Short summary keeps the first 5 pages for methods 3 and 38 and the first
						// 4 otherwise. Full summary passes 1-, and custom summary joins
						// comma-terminated pieces.
						if (ShortSummaryRadio.IsChecked.GetValueOrDefault())
						{
							pages = Globals.Default.SelectedDesignMethod.Value == 3 || Globals.Default.SelectedDesignMethod.Value == 38 ? "1-5" : "1-4";
						}

						else if (FullSummaryRadio.IsChecked.GetValueOrDefault())
						{
							pages = "1-";
						}

						else if (CustomSummaryRadio.IsChecked.GetValueOrDefault())
						{
							// Worked example for method 3, with project data, geometry and
							// detailed results checked and FEA off: 1, then 2,3,4,5, then 6- gives
							// 1,2,3,4,5,6-.
							if (ChkProjectdataandSummary.IsChecked.GetValueOrDefault())
							{
								pages = "1,";
							}
							if (ChkGeometryandLoadinformation.IsChecked.GetValueOrDefault())
							{
								pages += Globals.Default.SelectedDesignMethod.Value == 3 || Globals.Default.SelectedDesignMethod.Value == 38 ? "2,3,4,5," : "2,3,4,";
							}
							// The FEA page is added only when its checkbox, the FEAEnabled setting
							// and a valid FEA status all agree. It sits right after the geometry
							// pages.
							if (ChkFEAAnalysis.IsChecked.GetValueOrDefault() && ConfigurationManager.AppSettings["FEAEnabled"] == "true" && RectangularSlab.Instance._rectangularSlabBusinessObject.IsFEAStatusValid)
							{
								pages += Globals.Default.SelectedDesignMethod.Value == 3 || Globals.Default.SelectedDesignMethod.Value == 38 ? "6," : "5,";
							}
							if (ChkDetailedResults.IsChecked.GetValueOrDefault())
							{
								// With FEA available, the detailed-results range starts at 7- or
								// 6- when the FEA box is ticked and at 6- or 5- when it is not.
								// Without FEA it uses 6- or 5-.
								if (ConfigurationManager.AppSettings["FEAEnabled"] == "true" && RectangularSlab.Instance._rectangularSlabBusinessObject.IsFEAStatusValid)
								{
									if (ChkFEAAnalysis.IsChecked.GetValueOrDefault())
									{
										pages += Globals.Default.SelectedDesignMethod.Value == 3 || Globals.Default.SelectedDesignMethod.Value == 38 ? "7-" : "6-";

									}
									else
									{
										pages += Globals.Default.SelectedDesignMethod.Value == 3 || Globals.Default.SelectedDesignMethod.Value == 38 ? "6-" : "5-";
									}
								}
								else
								{
									pages += Globals.Default.SelectedDesignMethod.Value == 3 || Globals.Default.SelectedDesignMethod.Value == 38 ? "6-" : "5-";
								}
							}
						}
						// Removes the trailing comma left by the custom pieces, so 1,2,3,4,
						// becomes 1,2,3,4. If no custom box is ticked the range stays empty.
						pages = pages.TrimEnd(',');
						string reportFilePath = System.IO.Path.Combine(ReportPath, Globals.Default.DesignName + "_" + DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf"); ;
						// The report is disposed after export. The comparison PDF joins the merge
						// list only when it was actually written.
						using (compareReport)
						{
							var options1 = compareReport.ExportOptions.Pdf;
							options1.ConvertImagesToJpeg = false;
							options1.ImageQuality = DevExpress.XtraPrinting.PdfJpegImageQuality.Highest;
							// Validation errors are written to the console and the export is
							// skipped, with no message to the user.
							IList<string> errors1 = options1.Validate();
							if (errors1.Count > 0)
							{
								Console.WriteLine(string.Join(Environment.NewLine, errors1));
							}
							else
							{
								// IndexOfAny returns -1 when the design name contains none of the
								// characters that are invalid in file names. Otherwise the window
								// is closed and the user is told the name is invalid.
								if (Globals.Default.DesignName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0)
								{
									compareReport.ExportToPdf(reportFilePath, options1);
									reports.Add(reportFilePath);
									logger.DebugAsync("Compare report has created");
								}
								else
								{
									Window.GetWindow(this).Close();
									WPFMessageBox.Show(LocalizedText.Reports, LocalizedText.DesignNameValidErrorMessage, LocalizedText.DesignNameValidErrorMessage.ToString(), WPFMessageBoxButtons.OK);
								}
							}
						}

						using (report2)
						{
							var options2 = report2.ExportOptions.Pdf;
							options2.ConvertImagesToJpeg = false;
							options2.ImageQuality = DevExpress.XtraPrinting.PdfJpegImageQuality.Highest;
							// The competitor's detailed report uses the page range built above, so
							// the user's section choice applies to both anchors.
							options2.PageRange = pages;
							options2.DocumentOptions.Application = "TORMEREX";
							options2.DocumentOptions.Author = "BrateRio DESIGN TOOLS";
							options2.DocumentOptions.Keywords = "BrateRio, Reporting, PDF";
							options2.DocumentOptions.Producer = Environment.UserName.ToString();
							options2.DocumentOptions.Subject = "ZalleVo";
							options2.DocumentOptions.Title = "ZalleVo";
							IList<string> errors2 = options2.Validate();
							if (errors2.Count > 0)
							{
								Console.WriteLine(string.Join(Environment.NewLine, errors2));
							}
							else
							{
								if (Globals.Default.DesignName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0)
								{
									// This file is not added to reports here. It is appended after
									// the main design report further down, so it follows the main
									// report in the merged file.
									report2.ExportToPdf(competitReportPath, options2);
								}
								else
								{
									Window.GetWindow(this).Close();
									WPFMessageBox.Show(LocalizedText.Reports, LocalizedText.DesignNameValidErrorMessage, LocalizedText.DesignNameValidErrorMessage.ToString(), WPFMessageBoxButtons.OK);
								}
							}
						}
					}


					if (ConfigurationManager.AppSettings["Environment"] == "Beta")
					{
						report1.Watermark.Text = "BETA";
						report1.Watermark.TextDirection = DirectionMode.ForwardDiagonal;
						report1.Watermark.Font = new System.Drawing.Font(report1.Watermark.Font.Name, 160);
						report1.Watermark.ForeColor = System.Drawing.Color.Gray;
						report1.Watermark.TextTransparency = 150;
						report1.Watermark.ShowBehind = true;
						report1.Watermark.PageRange = "1-12";
					}

					// The main report uses the same page selection rules as the competitor's
					// detailed report. The variable pages is cleared and then rebuilt here.
					pages = string.Empty;
					if (ShortSummaryRadio.IsChecked.GetValueOrDefault())
					{
						pages = Globals.Default.SelectedDesignMethod.Value == 3 || Globals.Default.SelectedDesignMethod.Value == 38 ? "1-5" : "1-4";
					}

					else if (FullSummaryRadio.IsChecked.GetValueOrDefault())
					{
						pages = "1-";
					}
					else if (CustomSummaryRadio.IsChecked.GetValueOrDefault())
					{
						if (ChkProjectdataandSummary.IsChecked.GetValueOrDefault())
						{
							pages = "1,";
						}
						if (ChkGeometryandLoadinformation.IsChecked.GetValueOrDefault())
						{
							pages += Globals.Default.SelectedDesignMethod.Value == 3 || Globals.Default.SelectedDesignMethod.Value == 38 ? "2,3,4,5," : "2,3,4,";
						}
						if (ChkFEAAnalysis.IsChecked.GetValueOrDefault() && ConfigurationManager.AppSettings["FEAEnabled"] == "true" && RectangularSlab.Instance._rectangularSlabBusinessObject.IsFEAStatusValid)
						{
							pages += Globals.Default.SelectedDesignMethod.Value == 3 || Globals.Default.SelectedDesignMethod.Value == 38 ? "6," : "5,";
						}
						if (ChkDetailedResults.IsChecked.GetValueOrDefault())
						{
							if (ConfigurationManager.AppSettings["FEAEnabled"] == "true" && RectangularSlab.Instance._rectangularSlabBusinessObject.IsFEAStatusValid)
							{
								if (ChkFEAAnalysis.IsChecked.GetValueOrDefault())
								{
									pages += Globals.Default.SelectedDesignMethod.Value == 3 || Globals.Default.SelectedDesignMethod.Value == 38 ? "7-" : "6-";

								}
								else
								{
									pages += Globals.Default.SelectedDesignMethod.Value == 3 || Globals.Default.SelectedDesignMethod.Value == 38 ? "6-" : "5-";
								}
							}
							else
							{
								pages += Globals.Default.SelectedDesignMethod.Value == 3 || Globals.Default.SelectedDesignMethod.Value == 38 ? "6-" : "5-";
							}
						}
					}
					pages = pages.TrimEnd(',');
					string designReportPath = System.IO.Path.Combine(ReportPath, Globals.Default.DesignName + "_" + DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf");


					using (report1)
					{
						var options1 = report1.ExportOptions.Pdf;
						options1.ConvertImagesToJpeg = false;
						options1.ImageQuality = DevExpress.XtraPrinting.PdfJpegImageQuality.Highest;
						options1.PageRange = pages;
						options1.RasterizationResolution = 4;
						options1.DocumentOptions.Application = "TORMEREX";
						options1.DocumentOptions.Author = "BRATERIO DESIGN TOOLS";
						options1.DocumentOptions.Keywords = "BrateRio, Reporting, PDF";
						options1.DocumentOptions.Producer = Environment.UserName.ToString();
						options1.DocumentOptions.Subject = "ZALLEVO";
						options1.DocumentOptions.Title = "ZALLEVO";
						IList<string> errors = options1.Validate();
						if (errors.Count > 0)
						{
							Console.WriteLine(string.Join(Environment.NewLine, errors));
						}
						else
						{
							if (Globals.Default.DesignName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0)
							{
								report1.ExportToPdf(designReportPath, options1);
								// The main PDF joins the merge list only if at least one section
								// was selected. With the custom option and nothing ticked, this
								// merge is skipped and reportPath keeps the path built earlier in
								// the delegate.
								if (ShortSummaryRadio.IsChecked.GetValueOrDefault() || FullSummaryRadio.IsChecked.GetValueOrDefault() || ChkProjectdataandSummary.IsChecked.GetValueOrDefault() || ChkGeometryandLoadinformation.IsChecked.GetValueOrDefault() || ChkDetailedResults.IsChecked.GetValueOrDefault() || (ChkFEAAnalysis.IsChecked.GetValueOrDefault() && ConfigurationManager.AppSettings["FEAEnabled"] == "true" && RectangularSlab.Instance._rectangularSlabBusinessObject.IsFEAStatusValid))
								{
									reports.Add(designReportPath);

									if (IncludeCompetitorReport && competitorCalculationResult != null)
									{
										// Checking competitorCalculationResult again means the
										// competitor path is appended only when the competitor
										// branch above ran.
										reports.Add(competitReportPath);
										logger.DebugAsync("Competitor report is ready to Print");
									}
									// The merged file gets its own timestamped name, and
									// reportPath now points to it for the viewer.
									reportPath = Utilities.MergePDFs(reports, Globals.Default.DesignName + "_" + DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf");
								}

								string brandName = string.Empty;
								string anchorName = string.Empty;
								int anchorBrandId = 0;
								int anchorFamilyId = 0;

								// Brand ids 1 and 2 take the attachment details from the slab's
								// selected anchor. Any other id falls back to Globals.Default,
								// which holds the competitor anchor's values when a competitor
								// report was built above.
								if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorBrandId == 1 || RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorBrandId == 2)
								{
									brandName = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.ApprovalReportNumber;
									anchorName = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorBrandName;
									anchorBrandId = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorBrandId;
									anchorFamilyId = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID;
								}
								else
								{
									brandName = Globals.Default.ApprovalReportNumber;
									anchorName = Globals.Default.AnchorBrandName;
									anchorBrandId = Globals.Default.AnchorBrandId;
									anchorFamilyId = Globals.Default.AnchorFamilyId;
								}

								// AddDocumentsToMerge receives the list by ref and can append
								// documents to it. When it returns true, the whole list is merged
								// again and reportPath is replaced.
								if (AddDocumentsToMerge(ref reports, brandName, anchorName, anchorBrandId, anchorFamilyId))
								{
									reportPath = Utilities.MergePDFs(reports, Globals.Default.DesignName + "_" + DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf");
								}

								ShowPDFViewer(reportPath);

								logger.DebugAsync("Report generated successfully");
							}
							else
							{
								Window.GetWindow(this).Close();
								WPFMessageBox.Show(LocalizedText.Reports, LocalizedText.DesignNameValidErrorMessage, LocalizedText.DesignNameValidErrorMessage.ToString(), WPFMessageBoxButtons.OK);
							}
						}
					}

					// Runs after a successful export and after the invalid-name branches, so the
					// dialog ends closed once the delegate finishes without an exception.
					Window.GetWindow(this).Close();
				});
			}
			catch (Exception ex)
			{
				// Catches failures inside the Invoke that the inner competitor catch does not
				// cover, including report export and merging. The window is closed before the
				// message with the exception text is shown.
				logger.ErrorAsync("Error while genarating design pdf for RectangularSlab", ex);
				Window.GetWindow(this).Close();
				WPFMessageBox.Show(LocalizedText.Reports, LocalizedText.ReportGenerationError, ex.Message.ToString(),  WPFMessageBoxButtons.OK);
			}
		}
	}
	#endregion
}
