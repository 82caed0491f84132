/*
 * Turns the designs ticked in the project summary into one merged PDF and shows it in a document
 * tab of the main window. For each ticked row, the saved XML is loaded through Repository and the
 * shared Globals.Default unit and design-method values are pointed at that design. The design is
 * then recalculated by its calculator, and its images are decompressed, bound to a report,
 * rendered and recompressed. Rendered paths and each new anchor family's approval documents
 * collect in one ordered list, and a project summary page is put first before merging. Globals,
 * rebar singletons and the processing panel are restored after the try/catch, on success and
 * failure alike.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.LapSplice;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.StarterBars;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.SpecialMomentFrames;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.SpecialStructuralWalls;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Services.Request;
using DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.Reports;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Configuration;
using DALRONO.TORMEREX.UIPresentation.UserControls.PDFViewer;
using DevExpress.XtraReports.UI;
using System.IO;
using DALRONO.TORMEREX.Shared;
using DevExpress.Xpf.Docking;
using System.Collections.Generic;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorageIntoDeckMembers;
using DALRONO.TORMEREX.Data.MasonryCalculations;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
	public partial class PrintProjectReportViewModel: LoggingViewModelBase, INotifyPropertyChanged, IDisposable
	{
		/// <summary>
		/// Builds one merged PDF from every selected saved design. Each design is reloaded from its
		/// XML, recalculated with its own design method and unit, rendered as report pages, and
		/// followed by its anchor family's approval documents. Global settings are changed for each
		/// design and restored at the end of the method. That restore runs after the try/catch, so
		/// it also happens when report generation fails.
		/// </summary>
		private void OnGenerateReportClick()
		{
			// The logged unit is ToCurrentDesignUnit, the same value that is snapshotted below as
			// currentDesignUnit. The log therefore shows the unit the restore after the try/catch
			// writes back. Both logged values are read before any design in the loop changes the
			// globals.
			Logger.DebugAsync("PrintProjectVM generate report button clicked", new Dictionary<string, object>()
			{
				{ "PreviousDesignUnit", Globals.Default.ToCurrentDesignUnit },
				{ "CurrentDesignMethod", Globals.Default.SelectedDesignMethod.Value }
			});

			// The panels are switched before the long synchronous loop starts. The restore section
			// after the try/catch collapses the processing panel again, but nothing in this method
			// makes the project design panel visible. It therefore stays collapsed after the
			// report is shown or fails.
			this.ProjectDesignPanelVisibility = Visibility.Collapsed;
			this.ProcessingPanelVisibility = Visibility.Visible;

			// These are snapshots of the global design unit and design method taken before the
			// loop changes them. They are written back after the try/catch.
			int currentDesignUnit = Globals.Default.ToCurrentDesignUnit;
			// defaultDesignMethodValue is written back at the very end, and also after each
			// rectangular-slab design and each masonry design inside the loop. The other presets
			// leave SelectedDesignMethod.Value at the printed design's value until the next design
			// or the final restore overwrites it.
			int defaultDesignMethodValue = Globals.Default.SelectedDesignMethod.Value;

			if (Globals.Default.PlateAndAnchorData != null && Globals.Default.PlateAndAnchorData.holeData != null)
			{
				var listAnchorPoints = Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints;
			}

			if (Globals.Default.PlateAndAnchorData != null && Globals.Default.PlateAndAnchorData.plateData != null)
			{
				var listPlateCoordiantes = Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes;
			}

			// The mesh, edge flags and design method value are saved here because the per-design
			// calculations can change these globals. They are restored at the end of the method.
			var meshBase = Globals.Default.BasePlateMesh;

			// The four edge flags are copied as plain values and written back one by one after the
			// try/catch. None of them is assigned in this method itself. Whatever the calculation
			// calls in the loop leave in them, the restore puts these copies back.
			var isCxPlusInfinityEdge = Globals.Default.IsEdgeCxPlusInfinity;
			var isCxMinusInfinityEdge = Globals.Default.IsEdgeCxMinusInfinity;
			var isCyPlusInfinityEdge = Globals.Default.IsEdgeCyPlusInfinity;
			var isCyMinusInfinityEdge = Globals.Default.IsEdgeCyMinusInfinity;
			// Two separate globals hold the design method: CurrentDesignMethodValue, saved here,
			// and SelectedDesignMethod.Value, saved above. Every case in the loop sets both from
			// the loaded design, and the restore puts each back from its own copy.
			var backupDesignMethodValue = Globals.Default.CurrentDesignMethodValue;

			// Clearing must happen before the loop, because the all-failed test after the loop
			// compares this list's count with the number of ticked rows. Entries left from an
			// earlier click would skew it. For example, with 2 ticked rows and 1 stale entry, a
			// single new failure would already make the counts equal and suppress the PDF.
			FileContainingErrors.Clear();
			// These defaults exist so the restore switch at the end always has an object to
			// assign. For a rebar preset, the block below replaces them with the live objects.
			StarterBarBusinessObject starterBarBusinessObject = new StarterBarBusinessObject();
			LapSpliceBusinessObject lapspliceBusinessObject = new LapSpliceBusinessObject();
			ShearDowelsBusinessObject shearDowelsBusinessObject = new ShearDowelsBusinessObject();
			SpecialMomentFrameBusinessObject specialMomentFrameBusinessObject = new SpecialMomentFrameBusinessObject();
			SpecialStructuralWallBusinessObject specialStructuralWallBusinessObject = new SpecialStructuralWallBusinessObject();
			try
			{
				// One Repository is shared by the loop. Only the special moment frame case swaps
				// in a new instance, and the variable then keeps that instance for every later
				// row.
				Repository repository = new Repository();
				// fileList fixes the page order of the merged PDF. It holds each design's rendered
				// pages, followed by its anchor family's approval documents when that family is
				// new, in the order of the ticked rows. The project summary page is inserted at
				// the front after the loop.
				List<string> fileList = new List<string>();
				// respath and merge are reused by every case, and each case assigns both before
				// reading them. After the loop, merge is overwritten once more with the merged
				// PDF's path, which the viewer then opens.
				string respath = string.Empty;
				string merge = string.Empty;

				string existinganchorFamilyKey = string.Empty;
				string anchorFamilyKey = string.Empty;
				int anchorFamilyId = 0;
				// anchorFamilyDic maps an approval report number to its anchor family id for every
				// family whose documents were already queued. The check before each Add tests both
				// the key and the value, so Add never meets a key it already holds.
				Dictionary<string, int> anchorFamilyDic = new Dictionary<string, int>();

				// The rebar calculators are singletons, and the loop points each one at the design
				// being printed. The object that is open now is kept here and put back on its
				// singleton afterwards, so the open design is not replaced.
				if (Globals.Default.CurrentDesignTypeName == "Post Installed Rebar")
				{
					// The loop below sets only PrintProjectSelectedDesign, not
					// SelectedDesignPreset. The restore switch at the end of the method therefore
					// reads the same preset value as this switch and puts back the object captured
					// in the matching case.
					switch (Globals.Default.SelectedDesignPreset)
					{
						case DesignPresets.PostInstallLongitudinalRebar:

							// Only the reference is kept, not a copy. The loop assigns other
							// objects to the singleton field rather than changing this one through
							// it, so assigning this reference back returns the singleton to the
							// open design.
							starterBarBusinessObject = BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject;
							break;

						case DesignPresets.PostInstallTransverseRebar:

							lapspliceBusinessObject = BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject;

							break;

						case DesignPresets.PostInstallShearDowels:

							shearDowelsBusinessObject = BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject;

							break;

						case DesignPresets.SpecialMomentFrame:

							specialMomentFrameBusinessObject = BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject;

							break;

						case DesignPresets.SpecialStructuralWall:

							specialStructuralWallBusinessObject = BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject;

							break;
					}
				}

				DevExpress.XtraReports.UI.XtraReport reportClass = new DevExpress.XtraReports.UI.XtraReport();
				// Only rows ticked in the project summary are printed.
				var selectedItems = ProjectSummaryDetails.Where(t => t.IsSelected).ToList();

				// The number of selected rows is compared with the failure count later. If every
				// selected file failed to load, no PDF is built.
				int totalCount = selectedItems.Count;
				// Rows are handled in the order ProjectSummaryDetails yields them. A row whose
				// preset matches none of the cases below is neither printed nor added to
				// FileContainingErrors. It is left out of the merged PDF and does not count toward
				// the all-failed test.
				foreach (var fileProject in selectedItems)
				{
					var serializedData = SerializedContent.Instance;
					var designAnalyticsRequest = new DesignAnalyticsRequest();

					// PrintProject tells the calculation code it is running for a project print.
					// It is set on every pass and cleared to false at the end of the method.
					Globals.Default.PrintProject = true;
					// PrintProjectSelectedDesign is set to each row's preset before its case runs.
					// Unlike PrintProject, it is not reset after the loop, so it keeps the preset
					// of the last ticked row.
					Globals.Default.PrintProjectSelectedDesign = fileProject.Preset;

					// Every case follows the same sequence: load, set the unit and method globals,
					// recalculate, bind, render, queue pages and approval documents, recompress
					// images, and put ToCurrentDesignUnit back. The five rebar presets bind
					// PirResultMessage, and the other presets bind the design object itself.
					switch (fileProject.Preset)
					{
						case DesignPresets.PostInstallLongitudinalRebar:
							// A null result means the XML could not be loaded. The file is listed
							// as an error and skipped, and the other designs still print.
							StarterBarBusinessObject starterBarBusinessObj = repository.Load<StarterBarBusinessObject>(fileProject.FileContent.XML);
							if (starterBarBusinessObj == null)
							{
								FileContainingErrors.Add(fileProject.FileName);
							}
							else
							{
								// ToCurrentDesignUnit is put back to this value at the end of the
								// case, so after a completed pass it is as it was before the pass.
								// CurrentDesignUnit is not put back per design. It keeps the
								// printed design's unit until the next row or the restore after
								// the loop.
								int previousToDesignUnit = Globals.Default.ToCurrentDesignUnit;
								// The design method is set before the unit and before the
								// singleton is pointed at the object. Both method globals
								// therefore hold the loaded design's method by the time
								// CalculateStarterBars runs.
								Globals.Default.SelectedDesignMethod.Value = starterBarBusinessObj.SelectedDesignMethod.Value;

								// The design unit is resolved in order: unit saved on the object,
								// then unit stored with the file, then the unit in use before
								// printing. A value of 0 means none was saved. For example, if the
								// file holds 2 and the object holds 0, the result is 2. If the
								// object holds 1, the result is 1.
								int designUnitValue = fileProject.FileContent.DesignUnitValue == 0 ? currentDesignUnit : fileProject.FileContent.DesignUnitValue;
								Globals.Default.CurrentDesignUnit = starterBarBusinessObj.SavedDesignUnitValue == 0 ? designUnitValue : starterBarBusinessObj.SavedDesignUnitValue;
								Globals.Default.ToCurrentDesignUnit = starterBarBusinessObj.SavedDesignUnitValue == 0 ? designUnitValue : starterBarBusinessObj.SavedDesignUnitValue;
								Globals.Default.CurrentDesignMethodValue = starterBarBusinessObj.SelectedDesignMethod.Value;

								// From here until the restore after the loop, the singleton refers
								// to printed designs, and each later starter-bar row replaces it
								// again.
								StarterBar.Instance._starterBarBusinessObject = starterBarBusinessObj;

								// The saved error and warning state is captured before
								// recalculation and written back after it. The report therefore
								// shows the messages saved with the design, not the ones the
								// recalculation produces.
								var isHavingErrorwarning = starterBarBusinessObj.PirResultMessage.HasErrorsAndWarnings;
								var listErroWarning = starterBarBusinessObj.PirResultMessage.ErrorsAndWarnings;

								StarterBar.Instance.CalculateStarterBars();

								starterBarBusinessObj.PirResultMessage.HasErrorsAndWarnings = isHavingErrorwarning;
								starterBarBusinessObj.PirResultMessage.ErrorsAndWarnings = listErroWarning;

								// The report binds to PirResultMessage, so the design name and
								// date are copied onto it.
								starterBarBusinessObj.PirResultMessage.DesignName = starterBarBusinessObj.DesignName;
								starterBarBusinessObj.PirResultMessage.DesignDate = starterBarBusinessObj.DesignDate;
								// StarterBarsXtraReport is bound to the result message object, not
								// to the whole business object. That is why the images are
								// decompressed onto PirResultMessage below and why the name and
								// date were copied onto it above.
								XtraReport xtraReport = new StarterBarsXtraReport();
								DevExpress.DataAccess.ObjectBinding.ObjectDataSource od = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource();
								// Every case builds its data source in these same two steps and
								// assigns DataSource only after its images and messages are
								// prepared.
								od.Constructor = new DevExpress.DataAccess.ObjectBinding.ObjectConstructorInfo();

								// decompress image data and assign
								if (starterBarBusinessObj.VisualImage != null)
								{
									// Stored images are 7-Zip compressed, and the decompressed
									// bytes go only onto the PirResultMessage copy. A null image
									// skips this block, so PirResultMessage keeps whatever
									// VisualImage it already held.
									using (var ms = new MemoryStream(starterBarBusinessObj.VisualImage))
									{
										using (var outStream = new MemoryStream())
										{
											SevenZip.Helper.Decompress(ms, outStream);
											starterBarBusinessObj.PirResultMessage.VisualImage = outStream.ToArray();
											// ToArray has already copied the bytes, so emptying
											// the stream here does not affect the array just
											// assigned. The using blocks dispose both streams
											// right afterwards.
											outStream.SetLength(0);
										}
										ms.SetLength(0);
									}
								}

								// decompress selected anchor image data and assign
								if (starterBarBusinessObj.SelectedAnchorImage != null)
								{
									// The anchor picture saved with the design is decompressed
									// onto PirResultMessage.AnchorImage. The base-plate, deck and
									// masonry cases put it onto SelectedAnchor.Image instead.
									using (var ms = new MemoryStream(starterBarBusinessObj.SelectedAnchorImage))
									{
										using (var outStream = new MemoryStream())
										{
											SevenZip.Helper.Decompress(ms, outStream);
											starterBarBusinessObj.PirResultMessage.AnchorImage = outStream.ToArray();
											outStream.SetLength(0);
										}
										ms.SetLength(0);
									}
								}

								//decompress user inserted image
								if (starterBarBusinessObj.SelectedInsertImage != null)
								{
									// The user's inserted image is only decompressed in this case.
									// Unlike the visual and anchor images, it has no compression
									// step later on, and SelectedInsertImage itself is left
									// unchanged.
									using (var ms = new MemoryStream(starterBarBusinessObj.SelectedInsertImage))
									{
										using (var outStream = new MemoryStream())
										{
											SevenZip.Helper.Decompress(ms, outStream);
											starterBarBusinessObj.PirResultMessage.InsertImage = outStream.ToArray();
											outStream.SetLength(0);
										}
										ms.SetLength(0);
									}
								}

								// The data source is assigned only after all three images are in
								// place, so the report has the decompressed bytes when it renders.
								od.DataSource = starterBarBusinessObj.PirResultMessage;

								xtraReport.DataSource = od;

								// Rebar presets pass null as the design object. Only the two
								// rectangular-slab presets hand their object to the page
								// selection.
								respath = GetPageNumbersBasedOnUserChoice(DesignPresets.PostInstallLongitudinalRebar, null);
								// The page selection string from the line above and the bound
								// report go to GeneratePDFReportandReturnPath, and the returned
								// path is tested for blank just below.
								merge = GeneratePDFReportandReturnPath(respath, xtraReport);

								// The rendered pages are merged only when at least one report
								// section is ticked. An empty or whitespace path means no pages
								// were produced.
								if (!String.IsNullOrWhiteSpace(merge))
								{
									// IsChkFEAResults is not part of this test. Ticking only the
									// FEA section therefore adds no pages for rebar, deck,
									// base-mounted or masonry designs.
									if (IsShortSummaryReport || IsFullSummaryReport || IsChkProjectDataSummary || IsChkGeometryAndLoadInformation || IsChkDetailedResults)
										fileList.Add(merge);
								}

								// The anchor key variables are declared outside the loop. If this
								// design has no selected anchor, they keep the previous design's
								// values, and the duplicate check below then skips them.
								if (starterBarBusinessObj.SelectedAnchor != null)
								{
									// The approval report number becomes the dictionary key. The
									// brand name is passed only to AddDocumentsToMerge, and the
									// family id is the value checked for duplicates.
									anchorFamilyKey = starterBarBusinessObj.SelectedAnchor.ApprovalReportNumber;
									existinganchorFamilyKey = starterBarBusinessObj.SelectedAnchor.AnchorBrandName;
									anchorFamilyId = starterBarBusinessObj.SelectedAnchor.AnchorFamilyID;
								}
								// Approval documents are attached once per anchor family. They are
								// skipped when either the approval report number or the family id
								// has already been added, so designs that share a family do not
								// repeat the documents.
								if (anchorFamilyDic != null && anchorFamilyKey != null && anchorFamilyDic.ContainsKey(anchorFamilyKey) == false && anchorFamilyDic.ContainsValue(anchorFamilyId) == false)
								{
									// fileList is passed by reference, so AddDocumentsToMerge can
									// append to the list or replace it. Whatever it appends
									// follows this design's report pages.
									AddDocumentsToMerge(ref fileList, anchorFamilyKey, existinganchorFamilyKey, anchorFamilyId);
									// The pair is recorded only after the documents were queued.
									// For example, rows A and B share approval number X with
									// family 5. A queues X's documents and stores X→5, and B then
									// fails the ContainsKey test and adds nothing.
									anchorFamilyDic.Add(anchorFamilyKey, anchorFamilyId);
								}

								//compressing image data - visual image
								if (starterBarBusinessObj.VisualImage != null)
								{
									using (var ms = new MemoryStream(starterBarBusinessObj.VisualImage))
									{
										using (var outStream = new MemoryStream())
										{
											SevenZip.Helper.Compress(ms, outStream);
											starterBarBusinessObj.VisualImage = outStream.ToArray();
											outStream.SetLength(0);
										}
										ms.SetLength(0);
									}

								}

								//compressing image data - selected anchor image
								if (starterBarBusinessObj.SelectedAnchor != null && starterBarBusinessObj.SelectedAnchor.Image != null)
								{
									using (var ms = new MemoryStream(starterBarBusinessObj.SelectedAnchor.Image))
									{
										using (var outStream = new MemoryStream())
										{
											SevenZip.Helper.Compress(ms, outStream);
											starterBarBusinessObj.SelectedAnchorImage = outStream.ToArray();
											outStream.SetLength(0);
										}
										ms.SetLength(0);
									}

								}


								//re-assaign
								Globals.Default.ToCurrentDesignUnit = previousToDesignUnit;
							}
							break;

						case DesignPresets.PostInstallTransverseRebar:
							// Lap-splice designs follow the starter-bar sequence step for step,
							// with LapSplice.Instance and LapSpliceXtraReport in place of the
							// starter-bar singleton and report.
							LapSpliceBusinessObject lapSpliceBusinessObject = repository.Load<LapSpliceBusinessObject>(fileProject.FileContent.XML);
							if (lapSpliceBusinessObject == null)
							{
								FileContainingErrors.Add(fileProject.FileName);
							}
							else
							{
								int previousToDesignUnit = Globals.Default.ToCurrentDesignUnit;
								Globals.Default.SelectedDesignMethod.Value = lapSpliceBusinessObject.SelectedDesignMethod.Value;

								int designUnitValue = fileProject.FileContent.DesignUnitValue == 0 ? currentDesignUnit : fileProject.FileContent.DesignUnitValue;
								Globals.Default.CurrentDesignUnit = lapSpliceBusinessObject.SavedDesignUnitValue == 0 ? designUnitValue : lapSpliceBusinessObject.SavedDesignUnitValue;
								Globals.Default.ToCurrentDesignUnit = lapSpliceBusinessObject.SavedDesignUnitValue == 0 ? designUnitValue : lapSpliceBusinessObject.SavedDesignUnitValue;
								// As for the other rebar presets, the design method and unit are
								// taken from the loaded design before it is recalculated.
								Globals.Default.CurrentDesignMethodValue = lapSpliceBusinessObject.SelectedDesignMethod.Value;

								LapSplice.Instance._lapspliceBusinessObject = lapSpliceBusinessObject;

								var isHavingErrorwarning = lapSpliceBusinessObject.PirResultMessage.HasErrorsAndWarnings;
								var listErroWarning = lapSpliceBusinessObject.PirResultMessage.ErrorsAndWarnings;

								// Recalculation runs on the singleton, which was just pointed at
								// the loaded object. The assignment must therefore come first.
								LapSplice.Instance.CalculateLapSplice();

								lapSpliceBusinessObject.PirResultMessage.HasErrorsAndWarnings = isHavingErrorwarning;
								lapSpliceBusinessObject.PirResultMessage.ErrorsAndWarnings = listErroWarning;

								lapSpliceBusinessObject.PirResultMessage.DesignName = lapSpliceBusinessObject.DesignName;
								lapSpliceBusinessObject.PirResultMessage.DesignDate = lapSpliceBusinessObject.DesignDate;

								XtraReport xtraReport = new LapSpliceXtraReport();
								DevExpress.DataAccess.ObjectBinding.ObjectDataSource od = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource();
								od.Constructor = new DevExpress.DataAccess.ObjectBinding.ObjectConstructorInfo();

								//decompress the data
								if (lapSpliceBusinessObject.VisualImage != null)
								{
									using (var ms = new MemoryStream(lapSpliceBusinessObject.VisualImage))
									{
										using (var outStream = new MemoryStream())
										{
											SevenZip.Helper.Decompress(ms, outStream);
											lapSpliceBusinessObject.PirResultMessage.VisualImage = outStream.ToArray();
											outStream.SetLength(0);
										}
										ms.SetLength(0);
									}
								}

								//decompress the data of anchor image
								if (lapSpliceBusinessObject.SelectedAnchorImage != null)
								{
									using (var ms = new MemoryStream(lapSpliceBusinessObject.SelectedAnchorImage))
									{
										using (var outStream = new MemoryStream())
										{
											SevenZip.Helper.Decompress(ms, outStream);
											lapSpliceBusinessObject.PirResultMessage.AnchorImage = outStream.ToArray();
											outStream.SetLength(0);
										}
										ms.SetLength(0);
									}
								}
								//decompress user inserted image 
								if (lapSpliceBusinessObject.SelectedInsertImage != null)
								{
									using (var ms = new MemoryStream(lapSpliceBusinessObject.SelectedInsertImage))
									{
										using (var outStream = new MemoryStream())
										{
											SevenZip.Helper.Decompress(ms, outStream);
											lapSpliceBusinessObject.PirResultMessage.InsertImage = outStream.ToArray();
											outStream.SetLength(0);
										}
										ms.SetLength(0);
									}
								}

								od.DataSource = lapSpliceBusinessObject.PirResultMessage;

								xtraReport.DataSource = od;

								respath = GetPageNumbersBasedOnUserChoice(DesignPresets.PostInstallTransverseRebar, null);
								merge = GeneratePDFReportandReturnPath(respath, xtraReport);
								if (!String.IsNullOrWhiteSpace(merge))
								{
									if (IsShortSummaryReport || IsFullSummaryReport || IsChkProjectDataSummary || IsChkGeometryAndLoadInformation || IsChkDetailedResults)
										fileList.Add(merge);
								}

								if (lapSpliceBusinessObject.SelectedAnchor != null)
								{
									anchorFamilyKey = lapSpliceBusinessObject.SelectedAnchor.ApprovalReportNumber;
									existinganchorFamilyKey = lapSpliceBusinessObject.SelectedAnchor.AnchorBrandName;
									anchorFamilyId = lapSpliceBusinessObject.SelectedAnchor.AnchorFamilyID;
								}
								if (anchorFamilyDic != null && anchorFamilyKey != null && anchorFamilyDic.ContainsKey(anchorFamilyKey) == false && anchorFamilyDic.ContainsValue(anchorFamilyId) == false)
								{
									AddDocumentsToMerge(ref fileList, anchorFamilyKey, existinganchorFamilyKey, anchorFamilyId);
									anchorFamilyDic.Add(anchorFamilyKey, anchorFamilyId);
								}

								//compressing image data - visual image
								if (lapSpliceBusinessObject.VisualImage != null)
								{
									using (var ms = new MemoryStream(lapSpliceBusinessObject.VisualImage))
									{
										using (var outStream = new MemoryStream())
										{
											SevenZip.Helper.Compress(ms, outStream);
											lapSpliceBusinessObject.VisualImage = outStream.ToArray();
											outStream.SetLength(0);
										}
										ms.SetLength(0);
									}
								}

								//compressing image data - selected anchor image
								if (lapSpliceBusinessObject.SelectedAnchor != null && lapSpliceBusinessObject.SelectedAnchor.Image != null)
								{
									using (var ms = new MemoryStream(lapSpliceBusinessObject.SelectedAnchor.Image))
									{
										using (var outStream = new MemoryStream())
										{
											SevenZip.Helper.Compress(ms, outStream);
											lapSpliceBusinessObject.SelectedAnchorImage = outStream.ToArray();
											outStream.SetLength(0);
										}
										ms.SetLength(0);
									}
								}

								//reassign to previous values
								Globals.Default.ToCurrentDesignUnit = previousToDesignUnit;
							}
							break;

						case DesignPresets.PostInstallShearDowels:
							// Shear-dowel designs use the same sequence with ShearDowels.Instance,
							// CalculateShearDowels and ShearDowelsXtraReport.
							ShearDowelsBusinessObject shearDowelsObj = repository.Load<ShearDowelsBusinessObject>(fileProject.FileContent.XML);
							if (shearDowelsObj == null)
							{
								FileContainingErrors.Add(fileProject.FileName);
							}
							else
							{
								int previousToDesignUnit = Globals.Default.ToCurrentDesignUnit;
								Globals.Default.SelectedDesignMethod.Value = shearDowelsObj.SelectedDesignMethod.Value;

								int designUnitValue = fileProject.FileContent.DesignUnitValue == 0 ? currentDesignUnit : fileProject.FileContent.DesignUnitValue;
								Globals.Default.CurrentDesignUnit = shearDowelsObj.SavedDesignUnitValue == 0 ? designUnitValue : shearDowelsObj.SavedDesignUnitValue;
								Globals.Default.ToCurrentDesignUnit = shearDowelsObj.SavedDesignUnitValue == 0 ? designUnitValue : shearDowelsObj.SavedDesignUnitValue;
								Globals.Default.CurrentDesignMethodValue = shearDowelsObj.SelectedDesignMethod.Value;

								ShearDowels.Instance._shearDowelsBusinessObject = shearDowelsObj;

								var isHavingErrorwarning = shearDowelsObj.PirResultMessage.HasErrorsAndWarnings;
								var listErroWarning = shearDowelsObj.PirResultMessage.ErrorsAndWarnings;

								// The saved flag and error list are restored after this
								// calculation, so the report shows the saved messages.
								ShearDowels.Instance.CalculateShearDowels();

								shearDowelsObj.PirResultMessage.HasErrorsAndWarnings = isHavingErrorwarning;
								shearDowelsObj.PirResultMessage.ErrorsAndWarnings = listErroWarning;

								shearDowelsObj.PirResultMessage.DesignName = shearDowelsObj.DesignName;
								shearDowelsObj.PirResultMessage.DesignDate = shearDowelsObj.DesignDate;

								XtraReport xtraReport = new ShearDowelsXtraReport();
								DevExpress.DataAccess.ObjectBinding.ObjectDataSource od = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource();
								od.Constructor = new DevExpress.DataAccess.ObjectBinding.ObjectConstructorInfo();

								//decompress the data
								if (shearDowelsObj.VisualImage != null)
								{
									using (var ms = new MemoryStream(shearDowelsObj.VisualImage))
									{
										using (var outStream = new MemoryStream())
										{
											SevenZip.Helper.Decompress(ms, outStream);
											shearDowelsObj.PirResultMessage.VisualImage = outStream.ToArray();
											outStream.SetLength(0);
										}
										ms.SetLength(0);
									}
								}

								//decompress the data
								if (shearDowelsObj.SelectedAnchorImage != null)
								{
									using (var ms = new MemoryStream(shearDowelsObj.SelectedAnchorImage))
									{
										using (var outStream = new MemoryStream())
										{
											SevenZip.Helper.Decompress(ms, outStream);
											shearDowelsObj.PirResultMessage.AnchorImage = outStream.ToArray();
											outStream.SetLength(0);
										}
										ms.SetLength(0);
									}
								}
								//decompress the data
								if (shearDowelsObj.SelectedInsertImage != null)
								{
									using (var ms = new MemoryStream(shearDowelsObj.SelectedInsertImage))
									{
										using (var outStream = new MemoryStream())
										{
											SevenZip.Helper.Decompress(ms, outStream);
											shearDowelsObj.PirResultMessage.InsertImage = outStream.ToArray();
											outStream.SetLength(0);
										}
										ms.SetLength(0);
									}
								}


								od.DataSource = shearDowelsObj.PirResultMessage;

								xtraReport.DataSource = od;

								respath = GetPageNumbersBasedOnUserChoice(DesignPresets.PostInstallShearDowels, null);
								merge = GeneratePDFReportandReturnPath(respath, xtraReport);

								if (!String.IsNullOrWhiteSpace(merge))
								{
									if (IsShortSummaryReport || IsFullSummaryReport || IsChkProjectDataSummary || IsChkGeometryAndLoadInformation || IsChkDetailedResults)
										fileList.Add(merge);
								}

								if (shearDowelsObj.SelectedAnchor != null)
								{
									anchorFamilyKey = shearDowelsObj.SelectedAnchor.ApprovalReportNumber;
									existinganchorFamilyKey = shearDowelsObj.SelectedAnchor.AnchorBrandName;
									anchorFamilyId = shearDowelsObj.SelectedAnchor.AnchorFamilyID;
								}
								if (anchorFamilyDic != null && anchorFamilyKey != null && anchorFamilyDic.ContainsKey(anchorFamilyKey) == false && anchorFamilyDic.ContainsValue(anchorFamilyId) == false)
								{
									AddDocumentsToMerge(ref fileList, anchorFamilyKey, existinganchorFamilyKey, anchorFamilyId);
									anchorFamilyDic.Add(anchorFamilyKey, anchorFamilyId);
								}

								//compressing image data - visual image
								if (shearDowelsObj.VisualImage != null)
								{
									using (var ms = new MemoryStream(shearDowelsObj.VisualImage))
									{
										using (var outStream = new MemoryStream())
										{
											SevenZip.Helper.Compress(ms, outStream);
											shearDowelsObj.VisualImage = outStream.ToArray();
											outStream.SetLength(0);
										}
										ms.SetLength(0);
									}
								}

								//compressing image data - selected anchor image
								if (shearDowelsObj.SelectedAnchor != null && shearDowelsObj.SelectedAnchor.Image != null)
								{
									using (var ms = new MemoryStream(shearDowelsObj.SelectedAnchor.Image))
									{
										var outStream = new MemoryStream();
										{
											SevenZip.Helper.Compress(ms, outStream);
											shearDowelsObj.SelectedAnchorImage = outStream.ToArray();
											outStream.SetLength(0);
										}
									}
								}

								//reassign to previous values
								Globals.Default.ToCurrentDesignUnit = previousToDesignUnit;
							}
							break;

						case DesignPresets.SpecialMomentFrame:
							// A new Repository replaces the shared one before this load, and the
							// variable keeps it. Later rows of any preset then load through this
							// new instance.
							repository = new Repository();
							SpecialMomentFrameBusinessObject specialMomentFrameObj = repository.Load<SpecialMomentFrameBusinessObject>(fileProject.FileContent.XML);
							if (specialMomentFrameObj == null)
							{
								FileContainingErrors.Add(fileProject.FileName);
							}
							else
							{
								int previousToDesignUnit = Globals.Default.ToCurrentDesignUnit;
								Globals.Default.SelectedDesignMethod.Value = specialMomentFrameObj.SelectedDesignMethod.Value;

								int designUnitValue = fileProject.FileContent.DesignUnitValue == 0 ? currentDesignUnit : fileProject.FileContent.DesignUnitValue;
								Globals.Default.CurrentDesignUnit = specialMomentFrameObj.SavedDesignUnitValue == 0 ? designUnitValue : specialMomentFrameObj.SavedDesignUnitValue;
								Globals.Default.ToCurrentDesignUnit = specialMomentFrameObj.SavedDesignUnitValue == 0 ? designUnitValue : specialMomentFrameObj.SavedDesignUnitValue;
								Globals.Default.CurrentDesignMethodValue = specialMomentFrameObj.SelectedDesignMethod.Value;

								SpecialMomentFrame.Instance._specialMomentFrameBusinessObject = specialMomentFrameObj;

								var isHavingErrorwarning = specialMomentFrameObj.PirResultMessage.HasErrorsAndWarnings;
								var listErroWarning = specialMomentFrameObj.PirResultMessage.ErrorsAndWarnings;

								SpecialMomentFrame.Instance.CalculateSpecialMomentFrame();

								specialMomentFrameObj.PirResultMessage.HasErrorsAndWarnings = isHavingErrorwarning;
								specialMomentFrameObj.PirResultMessage.ErrorsAndWarnings = listErroWarning;

								specialMomentFrameObj.PirResultMessage.DesignName = specialMomentFrameObj.DesignName;
								specialMomentFrameObj.PirResultMessage.DesignDate = specialMomentFrameObj.DesignDate;

								XtraReport xtraReport = new SpecialMomentFrameXtraReport();
								DevExpress.DataAccess.ObjectBinding.ObjectDataSource od = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource();
								od.Constructor = new DevExpress.DataAccess.ObjectBinding.ObjectConstructorInfo();

								//decompress the data
								if (specialMomentFrameObj.VisualImage != null)
								{
									using (var ms = new MemoryStream(specialMomentFrameObj.VisualImage))
									{
										using (var outStream = new MemoryStream())
										{
											SevenZip.Helper.Decompress(ms, outStream);
											specialMomentFrameObj.PirResultMessage.VisualImage = outStream.ToArray();
											outStream.SetLength(0);
										}
										ms.SetLength(0);
									}
								}
								//decompress the data selected anchor image
								if (specialMomentFrameObj.SelectedAnchorImage != null)
								{
									using (var ms = new MemoryStream(specialMomentFrameObj.SelectedAnchorImage))
									{
										using (var outStream = new MemoryStream())
										{
											SevenZip.Helper.Decompress(ms, outStream);
											specialMomentFrameObj.PirResultMessage.AnchorImage = outStream.ToArray();
											outStream.SetLength(0);
										}
										ms.SetLength(0);
									}
								}
								if (specialMomentFrameObj.SelectedInsertImage != null)
								{
									using (var ms = new MemoryStream(specialMomentFrameObj.SelectedInsertImage))
									{
										using (var outStream = new MemoryStream())
										{
											SevenZip.Helper.Decompress(ms, outStream);
											specialMomentFrameObj.PirResultMessage.InsertImage = outStream.ToArray();
											outStream.SetLength(0);
										}
										ms.SetLength(0);
									}
								}
								od.DataSource = specialMomentFrameObj.PirResultMessage;

								xtraReport.DataSource = od;

								respath = GetPageNumbersBasedOnUserChoice(DesignPresets.SpecialMomentFrame, null);
								merge = GeneratePDFReportandReturnPath(respath, xtraReport);

								if (!String.IsNullOrWhiteSpace(merge))
								{
									if (IsShortSummaryReport || IsFullSummaryReport || IsChkProjectDataSummary || IsChkGeometryAndLoadInformation || IsChkDetailedResults)
										fileList.Add(merge);
								}

								if (specialMomentFrameObj.SelectedAnchor != null)
								{
									anchorFamilyKey = specialMomentFrameObj.SelectedAnchor.ApprovalReportNumber;
									existinganchorFamilyKey = specialMomentFrameObj.SelectedAnchor.AnchorBrandName;
									anchorFamilyId = specialMomentFrameObj.SelectedAnchor.AnchorFamilyID;
								}
								if (anchorFamilyDic != null && anchorFamilyKey != null && anchorFamilyDic.ContainsKey(anchorFamilyKey) == false && anchorFamilyDic.ContainsValue(anchorFamilyId) == false)
								{
									AddDocumentsToMerge(ref fileList, anchorFamilyKey, existinganchorFamilyKey, anchorFamilyId);
									anchorFamilyDic.Add(anchorFamilyKey, anchorFamilyId);
								}

								//compressing image data - visual image
								if (specialMomentFrameObj.VisualImage != null)
								{
									using (var ms = new MemoryStream(specialMomentFrameObj.VisualImage))
									{
										using (var outStream = new MemoryStream())
										{
											SevenZip.Helper.Compress(ms, outStream);
											specialMomentFrameObj.VisualImage = outStream.ToArray();
											outStream.SetLength(0);
										}
										ms.SetLength(0);
									}
								}

								//compressing image data - selected anchor image
								if (specialMomentFrameObj.SelectedAnchor != null && specialMomentFrameObj.SelectedAnchor.Image != null)
								{
									using (var ms = new MemoryStream(specialMomentFrameObj.SelectedAnchor.Image))
									{
										using (var outStream = new MemoryStream())
										{
											SevenZip.Helper.Compress(ms, outStream);
											specialMomentFrameObj.SelectedAnchorImage = outStream.ToArray();
											outStream.SetLength(0);
										}
										ms.SetLength(0);
									}
								}

								Globals.Default.ToCurrentDesignUnit = previousToDesignUnit;
							}
							break;

						case DesignPresets.SpecialStructuralWall:
							// Structural-wall designs use the same sequence, except that
							// CurrentDesignMethodValue is set first and SelectedDesignMethod.Value
							// last. Both still hold the loaded design's method before
							// CalculateSpecialStructuralWall runs.
							SpecialStructuralWallBusinessObject specialStructuralWallObj = repository.Load<SpecialStructuralWallBusinessObject>(fileProject.FileContent.XML);
							if (specialStructuralWallObj == null)
							{
								FileContainingErrors.Add(fileProject.FileName);
							}
							else
							{
								int previousToDesignUnit = Globals.Default.ToCurrentDesignUnit;
								Globals.Default.CurrentDesignMethodValue = specialStructuralWallObj.SelectedDesignMethod.Value;

								int designUnitValue = fileProject.FileContent.DesignUnitValue == 0 ? currentDesignUnit : fileProject.FileContent.DesignUnitValue;
								Globals.Default.CurrentDesignUnit = specialStructuralWallObj.SavedDesignUnitValue == 0 ? designUnitValue : specialStructuralWallObj.SavedDesignUnitValue;
								Globals.Default.ToCurrentDesignUnit = specialStructuralWallObj.SavedDesignUnitValue == 0 ? designUnitValue : specialStructuralWallObj.SavedDesignUnitValue;
								Globals.Default.SelectedDesignMethod.Value = specialStructuralWallObj.SelectedDesignMethod.Value;

								SpecialStructuralWall.Instance._specialStructuralWallBusinessObject = specialStructuralWallObj;

								var isHavingErrorwarning = specialStructuralWallObj.PirResultMessage.HasErrorsAndWarnings;
								var listErroWarning = specialStructuralWallObj.PirResultMessage.ErrorsAndWarnings;

								SpecialStructuralWall.Instance.CalculateSpecialStructuralWall();

								specialStructuralWallObj.PirResultMessage.HasErrorsAndWarnings = isHavingErrorwarning;
								specialStructuralWallObj.PirResultMessage.ErrorsAndWarnings = listErroWarning;

								specialStructuralWallObj.PirResultMessage.DesignName = specialStructuralWallObj.DesignName;
								specialStructuralWallObj.PirResultMessage.DesignDate = specialStructuralWallObj.DesignDate;

								XtraReport xtraReport = new SpecialStructuralWallXtraReport();
								DevExpress.DataAccess.ObjectBinding.ObjectDataSource od = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource();
								od.Constructor = new DevExpress.DataAccess.ObjectBinding.ObjectConstructorInfo();

								//Decompress image data and assign
								if (specialStructuralWallObj.VisualImage != null)
								{
									using (var ms = new MemoryStream(specialStructuralWallObj.VisualImage))
									{
										using (var outStream = new MemoryStream())
										{
											SevenZip.Helper.Decompress(ms, outStream);
											specialStructuralWallObj.PirResultMessage.VisualImage = outStream.ToArray();
											outStream.SetLength(0);
										}
										ms.SetLength(0);
									}
								}

								//Decompress selected anchor image data and assign
								if (specialStructuralWallObj.SelectedAnchorImage != null)
								{
									using (var ms = new MemoryStream(specialStructuralWallObj.SelectedAnchorImage))
									{
										using (var outStream = new MemoryStream())
										{
											SevenZip.Helper.Decompress(ms, outStream);
											specialStructuralWallObj.PirResultMessage.AnchorImage = outStream.ToArray();
											outStream.SetLength(0);
										}
										ms.SetLength(0);
									}
								}

								//Decompress user inserted image
								if (specialStructuralWallObj.SelectedInsertImage != null)
								{
									using (var ms = new MemoryStream(specialStructuralWallObj.SelectedInsertImage))
									{
										using (var outStream = new MemoryStream())
										{
											SevenZip.Helper.Decompress(ms, outStream);
											specialStructuralWallObj.PirResultMessage.InsertImage = outStream.ToArray();
											outStream.SetLength(0);
										}
										ms.SetLength(0);
									}
								}
								od.DataSource = specialStructuralWallObj.PirResultMessage;

								xtraReport.DataSource = od;

								respath = GetPageNumbersBasedOnUserChoice(DesignPresets.SpecialStructuralWall, null);
								merge = GeneratePDFReportandReturnPath(respath, xtraReport);

								if (!String.IsNullOrWhiteSpace(merge))
								{
									if (IsShortSummaryReport || IsFullSummaryReport || IsChkProjectDataSummary || IsChkGeometryAndLoadInformation || IsChkDetailedResults)
										fileList.Add(merge);
								}

								if (specialStructuralWallObj.SelectedAnchor != null)
								{
									anchorFamilyKey = specialStructuralWallObj.SelectedAnchor.ApprovalReportNumber;
									existinganchorFamilyKey = specialStructuralWallObj.SelectedAnchor.AnchorBrandName;
									anchorFamilyId = specialStructuralWallObj.SelectedAnchor.AnchorFamilyID;
								}
								if (anchorFamilyDic != null && anchorFamilyKey != null && anchorFamilyDic.ContainsKey(anchorFamilyKey) == false && anchorFamilyDic.ContainsValue(anchorFamilyId) == false)
								{
									AddDocumentsToMerge(ref fileList, anchorFamilyKey, existinganchorFamilyKey, anchorFamilyId);
									anchorFamilyDic.Add(anchorFamilyKey, anchorFamilyId);
								}

								//Compressing image data - visual image
								if (specialStructuralWallObj.VisualImage != null)
								{
									using (var ms = new MemoryStream(specialStructuralWallObj.VisualImage))
									{
										using (var outStream = new MemoryStream())
										{
											SevenZip.Helper.Compress(ms, outStream);
											specialStructuralWallObj.VisualImage = outStream.ToArray();
											outStream.SetLength(0);
										}
										ms.SetLength(0);
									}
								}

								//Compressing image data - selected anchor image
								if (specialStructuralWallObj.SelectedAnchor != null && specialStructuralWallObj.SelectedAnchor.Image != null)
								{
									using (var ms = new MemoryStream(specialStructuralWallObj.SelectedAnchor.Image))
									{
										using (var outStream = new MemoryStream())
										{
											SevenZip.Helper.Compress(ms, outStream);
											specialStructuralWallObj.SelectedAnchorImage = outStream.ToArray();
											outStream.SetLength(0);
										}
										ms.SetLength(0);
									}
								}

								//re-assigning
								Globals.Default.ToCurrentDesignUnit = previousToDesignUnit;
							}
							break;

						case DesignPresets.CBPRectangularSlabFixedBasePlate:
							// Rectangular-slab base plates are recalculated through
							// SetupCalculations instead of a rebar singleton. The whole business
							// object, not a result message, becomes the report's data source.
							RectangularSlabBusinessObject cbpSlabobj = repository.Load<RectangularSlabBusinessObject>(fileProject.FileContent.XML);
							if (cbpSlabobj == null)
							{
								FileContainingErrors.Add(fileProject.FileName);
							}
							else
							{
								int previousToDesignUnit = Globals.Default.ToCurrentDesignUnit;
								Globals.Default.SelectedDesignMethod.Value = cbpSlabobj.SelectedDesignMethod.Value;

								int designUnitValue = fileProject.FileContent.DesignUnitValue == 0 ? currentDesignUnit : fileProject.FileContent.DesignUnitValue;

								Globals.Default.CurrentDesignUnit = cbpSlabobj.SavedDesignUnitValue == 0 ? designUnitValue : cbpSlabobj.SavedDesignUnitValue;
								Globals.Default.ToCurrentDesignUnit = cbpSlabobj.SavedDesignUnitValue == 0 ? designUnitValue : cbpSlabobj.SavedDesignUnitValue;
								Globals.Default.CurrentDesignMethodValue = cbpSlabobj.SelectedDesignMethod.Value;

								// Base-plate designs are recalculated here, after the design
								// method and unit globals are set, because the calculation reads
								// those globals.
								this.SetupCalculations(cbpSlabobj);

								XtraReport xtraReport = new XtraReport();
								// Design method values 3 and 38 use the CEN layout of the slab
								// report. All other methods use the standard layout.
								if (cbpSlabobj.SelectedDesignMethod.Value == 3 || cbpSlabobj.SelectedDesignMethod.Value == 38)
									xtraReport = new DALRONO.TORMEREX.UIPresentation.Reports.CBP.CBPRectangularSlabforCENXtraReport();
								else
									xtraReport = new DALRONO.TORMEREX.UIPresentation.Reports.CBP.CBPRectangularSlabXtraReportNew();

								DevExpress.DataAccess.ObjectBinding.ObjectDataSource od = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource();
								od.Constructor = new DevExpress.DataAccess.ObjectBinding.ObjectConstructorInfo();

								// Report warnings and remarks are built from the recalculated
								// object, before the FEA-related entries are pruned below.
								WarningsandRemarksforReport.WarningsandRemarksforCBP(cbpSlabobj);

								//decompress the data
								if (cbpSlabobj.VisualImage != null)
								{
									using (var ms = new MemoryStream(cbpSlabobj.VisualImage))
									{
										using (var outStream = new MemoryStream())
										{
											SevenZip.Helper.Decompress(ms, outStream);
											// For base-plate designs the image is decompressed in
											// place on the object itself. It is compressed again
											// after the report is rendered.
											cbpSlabobj.VisualImage = outStream.ToArray();
											outStream.SetLength(0);
										}
										ms.SetLength(0);
									}
								}

								// FEA results appear only when the app setting is exactly "true",
								// an FEA image exists and the saved status is valid. In every
								// other case the flag is forced to false, and that flag decides
								// below whether an FEA-only selection still produces pages.
								if (ConfigurationManager.AppSettings["FEAEnabled"] == "true" && cbpSlabobj.VisualFEAImage != null && cbpSlabobj.IsFEAStatusValid)
								{
									// SPIFEAFailed and SPIFEAPassed both count as a finished run
									// whose results can be reported. Only with one of these
									// statuses is the utilization computed and the FEA image
									// prepared.
									if (cbpSlabobj.FEAStatus == TORMEREX.Shared.FEAStatus.SPIFEAFailed || cbpSlabobj.FEAStatus == TORMEREX.Shared.FEAStatus.SPIFEAPassed)
									{
										// Utilization is max yield stress divided by strength
										// times safety factor. For example, 200 / (250 × 1.2)
										// gives about 0.67.
										cbpSlabobj.BasePlateUtilizationValue = cbpSlabobj.MaxYieldStress / (cbpSlabobj.Strength * cbpSlabobj.SafetyFactor);

										// FEA images stored as BMP were saved uncompressed, so
										// decompressing them is skipped.
										if (cbpSlabobj.VisualFEAImage != null && ImageHelper.IsBmpImage(cbpSlabobj.VisualFEAImage) == false) //if image is in bitmap skip decompression
										{
											//decompress the data
											using (var ms = new MemoryStream(cbpSlabobj.VisualFEAImage))
											{
												using (var outStream = new MemoryStream())
												{
													SevenZip.Helper.Decompress(ms, outStream);
													// The decompressed FEA image replaces the stored
													// bytes on the object, and unlike VisualImage it is
													// not compressed again later in this case.
													cbpSlabobj.VisualFEAImage = outStream.ToArray();
													outStream.SetLength(0);
												}
												ms.SetLength(0);
											}
										}
										// IsFEAStatusValid was already true to reach this branch.
										// It is set again so that all three outcomes end with an
										// explicit value, which the test before fileList.Add then
										// reads.
										cbpSlabobj.IsFEAStatusValid = true;
									}
									else
									{
										cbpSlabobj.IsFEAStatusValid = false;
									}
								}
								else
								{
									cbpSlabobj.IsFEAStatusValid = false;
								}

								// When FEA is switched off by the setting being exactly "false",
								// the FEA-related messages are dropped so the report does not list
								// them. A missing setting matches neither "true" nor "false", so
								// these messages are kept.
								if (ConfigurationManager.AppSettings["FEAEnabled"] == "false" && cbpSlabobj.design != null && cbpSlabobj.design.ErrorsAndWarnings != null && cbpSlabobj.design.ErrorsAndWarnings.Count > 0)
								{
									// ToList takes a copy, so items can be removed from the
									// collection while looping.
									foreach (var item in cbpSlabobj.design.ErrorsAndWarnings.Where(T => T.Key == "MaxStressLimitErrorMessage"
																			|| T.Key == "SafetyFactorErrorMessage"
																				|| T.Key == "YieldStrengthErrorMessage"
																				|| T.Key == "YieldStrengthLimitErrorMessage"
																				|| T.Key == "StressAnalayzeErrorMessage"
																				|| T.Key == "ErrormessagefromFEA"
																				|| T.Key == "ErrorMessageListFEAElasticModulus"
																				|| T.Key == "FEAForceResErrorMessage"
																				|| T.Key == "FEATimeoutErrorMessage"
																				|| T.Key == "FEAReportRemark").ToList())
									{
										// Each matching entry is removed from the loaded object's
										// own list, and that object is bound to the report below.
										cbpSlabobj.design.ErrorsAndWarnings.Remove(item);
									}
								}

								if (ConfigurationManager.AppSettings["FEAEnabled"] == "false" && cbpSlabobj.WarningsandRemarksforReport != null && cbpSlabobj.WarningsandRemarksforReport.Count > 0)
								{
									// Only the first entry with the key FEAReportRemark is found
									// and removed from the report warnings. A second entry with
									// the same key would remain.
									var warningItem = cbpSlabobj.WarningsandRemarksforReport.FirstOrDefault(T => T.Key == "FEAReportRemark");
									cbpSlabobj.WarningsandRemarksforReport.Remove(warningItem);
								}

								// Each message text is rebuilt from its key through UpdateErrors.
								if (cbpSlabobj.design.ErrorsAndWarnings.Count > 0)
								{
									// Each entry's Value is overwritten with the localized text
									// for its Key. Keys that errorMessages does not contain get an
									// empty string, so such an entry prints with a blank message
									// instead of its old text.
									foreach (var item in cbpSlabobj.design.ErrorsAndWarnings)
									{
										item.Value = UpdateErrors(item.Key);
									}
								}

								//decompress the data
								if (cbpSlabobj.SelectedAnchorImage != null)
								{
									using (var ms = new MemoryStream(cbpSlabobj.SelectedAnchorImage))
									{
										using (var outStream = new MemoryStream())
										{
											SevenZip.Helper.Decompress(ms, outStream);
											// The decompressed anchor image goes onto
											// SelectedAnchor.Image, which is what the base-plate
											// report reads.
											cbpSlabobj.SelectedAnchor.Image = outStream.ToArray();
											outStream.SetLength(0);
										}
										ms.SetLength(0);
									}
								}

								// The report binds to the recalculated design object itself. The
								// decompressed images, utilization, FEA flag and rebuilt messages
								// set above are all on that object when the report reads it.
								od.DataSource = cbpSlabobj;

								xtraReport.DataSource = od;

								// Base-plate presets pass the object, so the page selection can
								// depend on that design, for example on its FEA pages.
								respath = GetPageNumbersBasedOnUserChoice(DesignPresets.CBPRectangularSlabFixedBasePlate, cbpSlabobj);
								merge = GeneratePDFReportandReturnPath(respath, xtraReport);

								if (!String.IsNullOrWhiteSpace(merge))
								{
									// && binds tighter than ||. Ticking only FEA results therefore
									// adds the pages only when the FEA status is valid.
									if (IsShortSummaryReport || IsFullSummaryReport || IsChkProjectDataSummary || IsChkGeometryAndLoadInformation || IsChkDetailedResults || IsChkFEAResults && cbpSlabobj.IsFEAStatusValid)
									{
										fileList.Add(merge);
									}
								}

								if (cbpSlabobj.SelectedAnchor != null)
								{
									anchorFamilyKey = cbpSlabobj.SelectedAnchor.ApprovalReportNumber;
									existinganchorFamilyKey = cbpSlabobj.SelectedAnchor.AnchorBrandName;
									anchorFamilyId = cbpSlabobj.SelectedAnchor.AnchorFamilyID;
								}
								if (anchorFamilyDic != null && anchorFamilyKey != null && anchorFamilyDic.ContainsKey(anchorFamilyKey) == false && anchorFamilyDic.ContainsValue(anchorFamilyId) == false)
								{
									AddDocumentsToMerge(ref fileList, anchorFamilyKey, existinganchorFamilyKey, anchorFamilyId);
									anchorFamilyDic.Add(anchorFamilyKey, anchorFamilyId);
								}

								//compressing image data - visual image
								if (cbpSlabobj.VisualImage != null)
								{
									using (var ms = new MemoryStream(cbpSlabobj.VisualImage))
									{
										using (var outStream = new MemoryStream())
										{
											SevenZip.Helper.Compress(ms, outStream);
											cbpSlabobj.VisualImage = outStream.ToArray();
											outStream.SetLength(0);
										}
										ms.SetLength(0);
									}
								}

								//compressing image data - selected anchor image
								if (cbpSlabobj.SelectedAnchor != null && cbpSlabobj.SelectedAnchor.Image != null)
								{
									using (var ms = new MemoryStream(cbpSlabobj.SelectedAnchor.Image))
									{
										using (var outStream = new MemoryStream())
										{
											SevenZip.Helper.Compress(ms, outStream);
											// SelectedAnchor.Image holds the decompressed bytes at
											// this point. Their compressed form goes back into
											// SelectedAnchorImage, which reverses the decompress
											// step done before binding.
											cbpSlabobj.SelectedAnchorImage = outStream.ToArray();
											outStream.SetLength(0);
										}
										ms.SetLength(0);
									}
								}

								//reassign to previous values
								Globals.Default.SelectedDesignMethod.Value = defaultDesignMethodValue;
								Globals.Default.ToCurrentDesignUnit = previousToDesignUnit;
							}
							break;

						case DesignPresets.AnchorageToSOfDeckMemberPresetName:
							// Deck-soffit designs are recalculated with SetupCalculations like the
							// base plates, but they have no FEA step and always use
							// SoffitOfDeckMemberXtraReport.
							SoffitOfDeckMemberBusinessObject soffitOfDeckMemberBusinessObject = repository.Load<SoffitOfDeckMemberBusinessObject>(fileProject.FileContent.XML);
							if (soffitOfDeckMemberBusinessObject == null)
							{
								FileContainingErrors.Add(fileProject.FileName);
							}
							else
							{
								int previousToDesignUnit = Globals.Default.ToCurrentDesignUnit;

								XtraReport xtraReport = new Reports.Deck.SoffitOfDeckMemberXtraReport();
								DevExpress.DataAccess.ObjectBinding.ObjectDataSource od = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource();
								od.Constructor = new DevExpress.DataAccess.ObjectBinding.ObjectConstructorInfo();
								// The deck report's data source is created before the globals are
								// set. Only the later SetupCalculations call depends on them.
								Globals.Default.CurrentDesignMethodValue = soffitOfDeckMemberBusinessObject.SelectedDesignMethod.Value;

								int designUnitValue = fileProject.FileContent.DesignUnitValue == 0 ? currentDesignUnit : fileProject.FileContent.DesignUnitValue;

								Globals.Default.CurrentDesignUnit = soffitOfDeckMemberBusinessObject.SavedDesignUnitValue == 0 ? designUnitValue : soffitOfDeckMemberBusinessObject.SavedDesignUnitValue;
								Globals.Default.ToCurrentDesignUnit = soffitOfDeckMemberBusinessObject.SavedDesignUnitValue == 0 ? designUnitValue : soffitOfDeckMemberBusinessObject.SavedDesignUnitValue;
								Globals.Default.SelectedDesignMethod.Value = soffitOfDeckMemberBusinessObject.SelectedDesignMethod.Value;

								// SetupCalculations runs after both unit globals and both method
								// globals hold this design's values.
								this.SetupCalculations(soffitOfDeckMemberBusinessObject);

								// The report warnings are built right after recalculation and
								// before any image is decompressed.
								WarningsandRemarksforReport.WarningsandRemarksforSODM(soffitOfDeckMemberBusinessObject);

								//decompress the data
								if (soffitOfDeckMemberBusinessObject.VisualImage != null)
								{
									using (var ms = new MemoryStream(soffitOfDeckMemberBusinessObject.VisualImage))
									{
										using (var outStream = new MemoryStream())
										{
											SevenZip.Helper.Decompress(ms, outStream);
											soffitOfDeckMemberBusinessObject.VisualImage = outStream.ToArray();
											outStream.SetLength(0);
										}
										ms.SetLength(0);
									}
								}

								// These are the deck design's own messages. No FEA keys are
								// filtered out of them first, because this case has no FEA step.
								if (soffitOfDeckMemberBusinessObject.design.ErrorsAndWarnings.Count > 0)
								{
									foreach (var item in soffitOfDeckMemberBusinessObject.design.ErrorsAndWarnings)
									{
										item.Value = UpdateErrors(item.Key);
									}
								}

								//decompress the data
								if (soffitOfDeckMemberBusinessObject.SelectedAnchorImage != null)
								{
									using (var ms = new MemoryStream(soffitOfDeckMemberBusinessObject.SelectedAnchorImage))
									{
										using (var outStream = new MemoryStream())
										{
											SevenZip.Helper.Decompress(ms, outStream);
											soffitOfDeckMemberBusinessObject.SelectedAnchor.Image = outStream.ToArray();
											outStream.SetLength(0);
										}
										ms.SetLength(0);
									}
								}

								od.DataSource = soffitOfDeckMemberBusinessObject;

								xtraReport.DataSource = od;

								respath = GetPageNumbersBasedOnUserChoice(DesignPresets.AnchorageToSOfDeckMemberPresetName, null);
								merge = GeneratePDFReportandReturnPath(respath, xtraReport);
								if (!String.IsNullOrWhiteSpace(merge))
								{
									if (IsShortSummaryReport || IsFullSummaryReport || IsChkProjectDataSummary || IsChkGeometryAndLoadInformation || IsChkDetailedResults)
										fileList.Add(merge);
								}

								if (soffitOfDeckMemberBusinessObject.SelectedAnchor != null)
								{
									anchorFamilyKey = soffitOfDeckMemberBusinessObject.SelectedAnchor.ApprovalReportNumber;
									existinganchorFamilyKey = soffitOfDeckMemberBusinessObject.SelectedAnchor.AnchorBrandName;
									anchorFamilyId = soffitOfDeckMemberBusinessObject.SelectedAnchor.AnchorFamilyID;
								}
								if (anchorFamilyDic != null && anchorFamilyKey != null && anchorFamilyDic.ContainsKey(anchorFamilyKey) == false && anchorFamilyDic.ContainsValue(anchorFamilyId) == false)
								{
									AddDocumentsToMerge(ref fileList, anchorFamilyKey, existinganchorFamilyKey, anchorFamilyId);
									anchorFamilyDic.Add(anchorFamilyKey, anchorFamilyId);
								}

								//compressing image data - visual image
								if (soffitOfDeckMemberBusinessObject.VisualImage != null)
								{
									using (var ms = new MemoryStream(soffitOfDeckMemberBusinessObject.VisualImage))
									{
										using (var outStream = new MemoryStream())
										{
											SevenZip.Helper.Compress(ms, outStream);
											soffitOfDeckMemberBusinessObject.VisualImage = outStream.ToArray();
											outStream.SetLength(0);
										}
										ms.SetLength(0);
									}
								}

								//compressing image data - selected anchor image
								if (soffitOfDeckMemberBusinessObject.SelectedAnchor != null && soffitOfDeckMemberBusinessObject.SelectedAnchor.Image != null)
								{
									using (var ms = new MemoryStream(soffitOfDeckMemberBusinessObject.SelectedAnchor.Image))
									{
										using (var outStream = new MemoryStream())
										{
											SevenZip.Helper.Compress(ms, outStream);
											soffitOfDeckMemberBusinessObject.SelectedAnchorImage = outStream.ToArray();
											outStream.SetLength(0);
										}
										ms.SetLength(0);
									}
								}

								//re-assign values to previous
								Globals.Default.ToCurrentDesignUnit = previousToDesignUnit;
							}
							break;

						case DesignPresets.AnchorageToSteelPresetName:
							// Anchorage-to-steel designs load the same
							// RectangularSlabBusinessObject type and repeat the slab steps, with
							// three differences. The warnings are built before the report is
							// created, and CBPRectangularSlabXtraReportNew is used for every
							// design method. SelectedDesignMethod.Value is also left at this
							// design's value until the next row or the final restore.
							RectangularSlabBusinessObject cbpSlab = repository.Load<RectangularSlabBusinessObject>(fileProject.FileContent.XML);
							if (cbpSlab == null)
							{
								FileContainingErrors.Add(fileProject.FileName);
							}
							else
							{
								int previousToDesignUnit = Globals.Default.ToCurrentDesignUnit;

								Globals.Default.SelectedDesignMethod.Value = cbpSlab.SelectedDesignMethod.Value;

								int designUnitValue = fileProject.FileContent.DesignUnitValue == 0 ? currentDesignUnit : fileProject.FileContent.DesignUnitValue;

								Globals.Default.CurrentDesignUnit = cbpSlab.SavedDesignUnitValue == 0 ? designUnitValue : cbpSlab.SavedDesignUnitValue;
								Globals.Default.ToCurrentDesignUnit = cbpSlab.SavedDesignUnitValue == 0 ? designUnitValue : cbpSlab.SavedDesignUnitValue;

								Globals.Default.CurrentDesignMethodValue = cbpSlab.SelectedDesignMethod.Value;

								this.SetupCalculations(cbpSlab);

								WarningsandRemarksforReport.WarningsandRemarksforCBP(cbpSlab);

								XtraReport xtraReport = new DALRONO.TORMEREX.UIPresentation.Reports.CBP.CBPRectangularSlabXtraReportNew();
								DevExpress.DataAccess.ObjectBinding.ObjectDataSource od = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource();
								od.Constructor = new DevExpress.DataAccess.ObjectBinding.ObjectConstructorInfo();

								//decompress the data
								if (cbpSlab.VisualImage != null)
								{
									using (var ms = new MemoryStream(cbpSlab.VisualImage))
									{
										using (var outStream = new MemoryStream())
										{
											SevenZip.Helper.Decompress(ms, outStream);
											cbpSlab.VisualImage = outStream.ToArray();
											outStream.SetLength(0);
										}
										ms.SetLength(0);
									}
								}

								if (ConfigurationManager.AppSettings["FEAEnabled"] == "true" && cbpSlab.VisualFEAImage != null && cbpSlab.IsFEAStatusValid)
								{
									if (cbpSlab.FEAStatus == TORMEREX.Shared.FEAStatus.SPIFEAFailed || cbpSlab.FEAStatus == TORMEREX.Shared.FEAStatus.SPIFEAPassed)
									{
										cbpSlab.BasePlateUtilizationValue = cbpSlab.MaxYieldStress / (cbpSlab.Strength * cbpSlab.SafetyFactor);

										if (cbpSlab.VisualFEAImage != null && ImageHelper.IsBmpImage(cbpSlab.VisualFEAImage) == false) //if image is in bitmap skip decompression
										{
											//decompress the data
											using (var ms = new MemoryStream(cbpSlab.VisualFEAImage))
											{
												using (var outStream = new MemoryStream())
												{
													SevenZip.Helper.Decompress(ms, outStream);
													cbpSlab.VisualFEAImage = outStream.ToArray();
													outStream.SetLength(0);
												}
												ms.SetLength(0);
											}
										}
										cbpSlab.IsFEAStatusValid = true;
									}
									else
									{
										cbpSlab.IsFEAStatusValid = false;
									}
								}
								else
								{
									cbpSlab.IsFEAStatusValid = false;
								}
								if (ConfigurationManager.AppSettings["FEAEnabled"] == "false" && cbpSlab.design != null && cbpSlab.design.ErrorsAndWarnings != null && cbpSlab.design.ErrorsAndWarnings.Count > 0)
								{
									foreach (var item in cbpSlab.design.ErrorsAndWarnings.Where(T => T.Key == "MaxStressLimitErrorMessage"
																			|| T.Key == "SafetyFactorErrorMessage"
																				|| T.Key == "YieldStrengthErrorMessage"
																				|| T.Key == "YieldStrengthLimitErrorMessage"
																				|| T.Key == "StressAnalayzeErrorMessage"
																				|| T.Key == "ErrormessagefromFEA"
																				|| T.Key == "ErrorMessageListFEAElasticModulus"
																				|| T.Key == "FEAForceResErrorMessage"
																				|| T.Key == "FEATimeoutErrorMessage"
																				|| T.Key == "FEAReportRemark").ToList())
									{
										cbpSlab.design.ErrorsAndWarnings.Remove(item);
									}
								}

								if (ConfigurationManager.AppSettings["FEAEnabled"] == "false" && cbpSlab.WarningsandRemarksforReport != null && cbpSlab.WarningsandRemarksforReport.Count > 0)
								{
									var warningItem = cbpSlab.WarningsandRemarksforReport.FirstOrDefault(T => T.Key == "FEAReportRemark");
									cbpSlab.WarningsandRemarksforReport.Remove(warningItem);
								}

								if (cbpSlab.design.ErrorsAndWarnings.Count > 0)
								{
									foreach (var item in cbpSlab.design.ErrorsAndWarnings)
									{
										item.Value = UpdateErrors(item.Key);
									}
								}

								//decompress the data
								if (cbpSlab.SelectedAnchorImage != null)
								{
									using (var ms = new MemoryStream(cbpSlab.SelectedAnchorImage))
									{
										using (var outStream = new MemoryStream())
										{
											SevenZip.Helper.Decompress(ms, outStream);
											cbpSlab.SelectedAnchor.Image = outStream.ToArray();
											outStream.SetLength(0);
										}
										ms.SetLength(0);
									}
								}

								od.DataSource = cbpSlab;

								xtraReport.DataSource = od;

								respath = GetPageNumbersBasedOnUserChoice(DesignPresets.AnchorageToSteelPresetName, cbpSlab);
								merge = GeneratePDFReportandReturnPath(respath, xtraReport);

								if (!String.IsNullOrWhiteSpace(merge))
								{
									if (IsShortSummaryReport || IsFullSummaryReport || IsChkProjectDataSummary || IsChkGeometryAndLoadInformation || IsChkDetailedResults || IsChkFEAResults && cbpSlab.IsFEAStatusValid)
									{
										fileList.Add(merge);
									}
								}

								if (cbpSlab.SelectedAnchor != null)
								{
									anchorFamilyKey = cbpSlab.SelectedAnchor.ApprovalReportNumber;
									existinganchorFamilyKey = cbpSlab.SelectedAnchor.AnchorBrandName;
									anchorFamilyId = cbpSlab.SelectedAnchor.AnchorFamilyID;
								}
								if (anchorFamilyDic != null && anchorFamilyKey != null && anchorFamilyDic.ContainsKey(anchorFamilyKey) == false && anchorFamilyDic.ContainsValue(anchorFamilyId) == false)
								{
									AddDocumentsToMerge(ref fileList, anchorFamilyKey, existinganchorFamilyKey, anchorFamilyId);
									anchorFamilyDic.Add(anchorFamilyKey, anchorFamilyId);
								}

								//compressing image data - visual image
								if (cbpSlab.VisualImage != null)
								{
									using (var ms = new MemoryStream(cbpSlab.VisualImage))
									{
										using (var outStream = new MemoryStream())
										{
											SevenZip.Helper.Compress(ms, outStream);
											cbpSlab.VisualImage = outStream.ToArray();
											outStream.SetLength(0);
										}
										ms.SetLength(0);
									}
								}

								//compressing image data - selected anchor image
								if (cbpSlab.SelectedAnchor != null && cbpSlab.SelectedAnchor.Image != null)
								{
									using (var ms = new MemoryStream(cbpSlab.SelectedAnchor.Image))
									{
										using (var outStream = new MemoryStream())
										{
											SevenZip.Helper.Compress(ms, outStream);
											cbpSlab.SelectedAnchorImage = outStream.ToArray();
											outStream.SetLength(0);
										}
										ms.SetLength(0);
									}
								}

								//reassign to previous values
								Globals.Default.ToCurrentDesignUnit = previousToDesignUnit;
							}
							break;
						case DesignPresets.BaseMountedPresetName:
							// Base-mounted designs go through SetupCalculations and
							// WarningsandRemarksforBME with no FEA step, and they always use
							// BaseMountedXtraReport.
							BaseMountedBusinessObject baseMountedBusinessObject = repository.Load<BaseMountedBusinessObject>(fileProject.FileContent.XML);
							if (baseMountedBusinessObject == null)
							{
								FileContainingErrors.Add(fileProject.FileName);
							}
							else
							{

								int previousToDesignUnit = Globals.Default.ToCurrentDesignUnit;

								XtraReport xtraReport = new Reports.BME.BaseMountedXtraReport();
								DevExpress.DataAccess.ObjectBinding.ObjectDataSource od = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource();
								od.Constructor = new DevExpress.DataAccess.ObjectBinding.ObjectConstructorInfo();

								Globals.Default.SelectedDesignMethod.Value = baseMountedBusinessObject.SelectedDesignMethod.Value;

								int designUnitValue = fileProject.FileContent.DesignUnitValue == 0 ? currentDesignUnit : fileProject.FileContent.DesignUnitValue;


								Globals.Default.CurrentDesignUnit = baseMountedBusinessObject.SavedDesignUnitValue == 0 ? designUnitValue : baseMountedBusinessObject.SavedDesignUnitValue;
								Globals.Default.ToCurrentDesignUnit = baseMountedBusinessObject.SavedDesignUnitValue == 0 ? designUnitValue : baseMountedBusinessObject.SavedDesignUnitValue;

								Globals.Default.CurrentDesignMethodValue = baseMountedBusinessObject.SelectedDesignMethod.Value;

								this.SetupCalculations(baseMountedBusinessObject);

								WarningsandRemarksforReport.WarningsandRemarksforBME(baseMountedBusinessObject);

								//decompress the data
								if (baseMountedBusinessObject.VisualImage != null)
								{
									using (var ms = new MemoryStream(baseMountedBusinessObject.VisualImage))
									{
										using (var outStream = new MemoryStream())
										{
											SevenZip.Helper.Decompress(ms, outStream);
											baseMountedBusinessObject.VisualImage = outStream.ToArray();
											outStream.SetLength(0);
										}
										ms.SetLength(0);
									}
								}

								if (baseMountedBusinessObject.design.ErrorsAndWarnings.Count > 0)
								{
									foreach (var item in baseMountedBusinessObject.design.ErrorsAndWarnings)
									{
										item.Value = UpdateErrors(item.Key);
									}
								}

								//decompress the data
								if (baseMountedBusinessObject.SelectedAnchorImage != null)
								{
									using (var ms = new MemoryStream(baseMountedBusinessObject.SelectedAnchorImage))
									{
										using (var outStream = new MemoryStream())
										{
											SevenZip.Helper.Decompress(ms, outStream);
											baseMountedBusinessObject.SelectedAnchor.Image = outStream.ToArray();
											outStream.SetLength(0);
										}
										ms.SetLength(0);
									}
								}

								od.DataSource = baseMountedBusinessObject;

								xtraReport.DataSource = od;

								respath = GetPageNumbersBasedOnUserChoice(DesignPresets.BaseMountedPresetName, null);
								merge = GeneratePDFReportandReturnPath(respath, xtraReport);

								if (!String.IsNullOrWhiteSpace(merge))
								{
									if (IsShortSummaryReport || IsFullSummaryReport || IsChkProjectDataSummary || IsChkGeometryAndLoadInformation || IsChkDetailedResults)
									{
										fileList.Add(merge);
									}
								}

								if (baseMountedBusinessObject.SelectedAnchor != null)
								{
									anchorFamilyKey = baseMountedBusinessObject.SelectedAnchor.ApprovalReportNumber;
									existinganchorFamilyKey = baseMountedBusinessObject.SelectedAnchor.AnchorBrandName;
									anchorFamilyId = baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID;
								}
								if (anchorFamilyDic != null && anchorFamilyKey != null && anchorFamilyDic.ContainsKey(anchorFamilyKey) == false && anchorFamilyDic.ContainsValue(anchorFamilyId) == false)
								{
									AddDocumentsToMerge(ref fileList, anchorFamilyKey, existinganchorFamilyKey, anchorFamilyId);
									anchorFamilyDic.Add(anchorFamilyKey, anchorFamilyId);
								}

								//compressing image data - visual image
								if (baseMountedBusinessObject.VisualImage != null)
								{
									using (var ms = new MemoryStream(baseMountedBusinessObject.VisualImage))
									{
										using (var outStream = new MemoryStream())
										{
											SevenZip.Helper.Compress(ms, outStream);
											baseMountedBusinessObject.VisualImage = outStream.ToArray();
											outStream.SetLength(0);
										}
										ms.SetLength(0);
									}
								}

								//compressing image data - selected anchor image
								if (baseMountedBusinessObject.SelectedAnchor != null && baseMountedBusinessObject.SelectedAnchor.Image != null)
								{
									using (var ms = new MemoryStream(baseMountedBusinessObject.SelectedAnchor.Image))
									{
										using (var outStream = new MemoryStream())
										{
											SevenZip.Helper.Compress(ms, outStream);
											baseMountedBusinessObject.SelectedAnchorImage = outStream.ToArray();
											outStream.SetLength(0);
										}
										ms.SetLength(0);
									}
								}

								//reassign to previous values
								Globals.Default.ToCurrentDesignUnit = previousToDesignUnit;
							}
							break;
						case DesignPresets.MasonryCMUWallPresetName:
							// Masonry walls are recalculated by a MasonryCalculator created for
							// each design, not by SetupCalculations or a singleton.
							CMUWallBusinessObject cmuWallBusinessObject = repository.Load<CMUWallBusinessObject>(fileProject.FileContent.XML);
							if (cmuWallBusinessObject == null)
							{
								FileContainingErrors.Add(fileProject.FileName);
							}
							else
							{

								MasonryCalculator masonryCalculator = new MasonryCalculator();

								int previousToDesignUnit = Globals.Default.ToCurrentDesignUnit;
								Globals.Default.SelectedDesignMethod.Value = cmuWallBusinessObject.SelectedDesignMethod.Value;

								int designUnitValue = fileProject.FileContent.DesignUnitValue == 0 ? currentDesignUnit : fileProject.FileContent.DesignUnitValue;

								Globals.Default.CurrentDesignUnit = cmuWallBusinessObject.SavedDesignUnitValue == 0 ? designUnitValue : cmuWallBusinessObject.SavedDesignUnitValue;

								Globals.Default.ToCurrentDesignUnit = cmuWallBusinessObject.SavedDesignUnitValue == 0 ? designUnitValue : cmuWallBusinessObject.SavedDesignUnitValue;
								Globals.Default.CurrentDesignMethodValue = cmuWallBusinessObject.SelectedDesignMethod.Value;
								// The masonry result replaces Result only when the calculator
								// returns data. Otherwise the previously stored result is
								// reported.
								var data = masonryCalculator.ComputeMasonry(cmuWallBusinessObject);
								if (data != null)
								{
									cmuWallBusinessObject.ErrorsAndWarnings = cmuWallBusinessObject.ErrorsAndWarnings;
									cmuWallBusinessObject.WarningsandRemarksforReport = cmuWallBusinessObject.WarningsandRemarksforReport;
									cmuWallBusinessObject.IsDesignValid = cmuWallBusinessObject.IsDesignValid;
									cmuWallBusinessObject.Result = data;
								}
								XtraReport xtraReport = new XtraReport();
								if (cmuWallBusinessObject.SelectedDesignMethod.Value == 2 || cmuWallBusinessObject.SelectedDesignMethod.Value == 40)
									xtraReport = new DALRONO.TORMEREX.UIPresentation.Reports.Masonary.MasonaryReport();
								else
									xtraReport = new DALRONO.TORMEREX.UIPresentation.Reports.Masonary.MasonaryReport();

								DevExpress.DataAccess.ObjectBinding.ObjectDataSource od = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource();
								od.Constructor = new DevExpress.DataAccess.ObjectBinding.ObjectConstructorInfo();

								// Warnings are built after Result may have been replaced above and
								// before the images are decompressed.
								WarningsandRemarksforReport.WarningsandRemarksforMasonry(cmuWallBusinessObject);

								//decompress the data
								if (cmuWallBusinessObject.VisualImage != null)
								{
									// Masonry images are decompressed in place with plain streams,
									// and are compressed again after rendering.
									MemoryStream sourceStream = new MemoryStream(cmuWallBusinessObject.VisualImage);
									Stream destStream = new MemoryStream();
									SevenZip.Helper.Decompress(sourceStream, destStream);
									// The cast back to MemoryStream is needed because destStream
									// is declared as Stream, which has no ToArray.
									cmuWallBusinessObject.VisualImage = ((MemoryStream)destStream).ToArray();
								}
								//decompress the data
								if (cmuWallBusinessObject.SelectedAnchorImage != null)
								{
									MemoryStream sourceStream = new MemoryStream(cmuWallBusinessObject.SelectedAnchorImage);
									Stream destStream = new MemoryStream();
									SevenZip.Helper.Decompress(sourceStream, destStream);
									// The anchor picture goes onto SelectedAnchor.Image, as in the
									// base-plate cases, and is compressed back into
									// SelectedAnchorImage after rendering.
									cmuWallBusinessObject.SelectedAnchor.Image = ((MemoryStream)destStream).ToArray();
								}

								od.DataSource = cmuWallBusinessObject;

								xtraReport.DataSource = od;

								respath = GetPageNumbersBasedOnUserChoice(DesignPresets.MasonryCMUWallPresetName, null);
								merge = GeneratePDFReportandReturnPath(respath, xtraReport);

								if (!String.IsNullOrWhiteSpace(merge))
								{
									if (IsShortSummaryReport || IsFullSummaryReport || IsChkProjectDataSummary || IsChkGeometryAndLoadInformation || IsChkDetailedResults)
										fileList.Add(merge);
								}

								if (cmuWallBusinessObject.SelectedAnchor != null)
								{
									anchorFamilyKey = cmuWallBusinessObject.SelectedAnchor.ApprovalReportNumber;
									existinganchorFamilyKey = cmuWallBusinessObject.SelectedAnchor.AnchorBrandName;
									anchorFamilyId = cmuWallBusinessObject.SelectedAnchor.AnchorFamilyID;
								}
								if (anchorFamilyDic != null && anchorFamilyKey != null && anchorFamilyDic.ContainsKey(anchorFamilyKey) == false && anchorFamilyDic.ContainsValue(anchorFamilyId) == false)
								{
									AddDocumentsToMerge(ref fileList, anchorFamilyKey, existinganchorFamilyKey, anchorFamilyId);
									anchorFamilyDic.Add(anchorFamilyKey, anchorFamilyId);
								}

								//compressing image data - visual image
								if (cmuWallBusinessObject.VisualImage != null)
								{
									MemoryStream sourceStream = new MemoryStream(cmuWallBusinessObject.VisualImage);
									Stream destStream = new MemoryStream();
									SevenZip.Helper.Compress(sourceStream, destStream);
									// Compression reads the decompressed bytes written to
									// VisualImage above, so after rendering the object again holds
									// its compressed bytes.
									cmuWallBusinessObject.VisualImage = ((MemoryStream)destStream).ToArray();

								}

								//compressing image data - selected anchor image
								if (cmuWallBusinessObject.SelectedAnchor != null && cmuWallBusinessObject.SelectedAnchor.Image != null)
								{
									MemoryStream sourceStream = new MemoryStream(cmuWallBusinessObject.SelectedAnchor.Image);
									Stream destStream = new MemoryStream();
									SevenZip.Helper.Compress(sourceStream, destStream);
									cmuWallBusinessObject.SelectedAnchorImage = ((MemoryStream)destStream).ToArray();

								}
								// Like the slab case, masonry puts SelectedDesignMethod.Value back
								// to its value from before the click after each design.
								Globals.Default.SelectedDesignMethod.Value = defaultDesignMethodValue;
								Globals.Default.ToCurrentDesignUnit = previousToDesignUnit;
							}
							break;
					} // End of switch
				}

				// The file names are shown and no PDF is built when every selected file failed to
				// load.
				if (totalCount == FileContainingErrors.Count)
				{
					// For example, with 2 ticked rows that both failed, the message lists "1. a"
					// and "2. b", nothing is merged and no tab opens. With no ticked rows, both
					// counts are 0 and the same message appears with an empty list.
					string fileNamesCSV = DisplayProjectFileNamesContainingErrorMessage();
					WPFMessageBox.Show(LocalizedText.ZalleVo, fileNamesCSV, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
				}
				else
				{
					// The project summary page is bound to this view model, so it lists the
					// project's own properties.
					XtraReport xtraReportPrintProjectDetails = new Reports.ProjectSummaryXtraReport();
					DevExpress.DataAccess.ObjectBinding.ObjectDataSource odPrintProjectDetails = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource();
					odPrintProjectDetails.Constructor = new DevExpress.DataAccess.ObjectBinding.ObjectConstructorInfo();
					odPrintProjectDetails.DataSource = this;

					xtraReportPrintProjectDetails.DataSource = odPrintProjectDetails;

					// Page selection "1" renders only the first page of the summary. It is
					// inserted at index 0 so it leads the merged file.
					string printProjectPagePath = GeneratePDFReportandReturnPath("1", xtraReportPrintProjectDetails);
					// From here on fileList holds at least this entry, whether or not any design
					// produced pages.
					fileList.Insert(0, printProjectPagePath);

					if (fileList.Count > 0)
					{
						// The date-time suffix gives each run a different file name, down to the
						// second.
						merge = Utilities.MergePDFs(fileList, ProjectName + "_" + DateTime.Now.ToString("yyyyMMddhhmmss") + ".pdf");

						// The first open window is taken as the main window that holds the
						// document tabs.
						MainWindow mainWindow = Application.Current.Windows[0] as MainWindow;

						// Any earlier project print tab is closed first, so only one tab named
						// "PrintProject" stays open.
						var existingViewlist = (mainWindow.DocumentConatainer.Items).Where(x => x.Name == "PrintProject").ToList();
						// The lookup runs before the new panel is added, so it can only find an
						// earlier one. Only the first match is closed, by setting its Closed
						// property.
						if (existingViewlist.Count > 0)
						{
							BaseLayoutItem parentQLD = (((mainWindow.DocumentConatainer.Items).FirstOrDefault(p => p.Name.ToString() == "PrintProject")));
							parentQLD.Closed = true;
						}

						// The Name must match the "PrintProject" string searched for above, or the
						// next print will not find and close this tab. The panel can be closed by
						// the user but cannot float.
						DocumentPanel newDocumentPanel = new DocumentPanel { Caption = LocalizedText.PrintProjectHeader, Name = "PrintProject", IsActive = true, ShowCloseButton = true, AllowFloat = false, FloatOnDoubleClick = false, Appearance = { Normal = { TabBackgroundColor = (System.Windows.Media.Color)(System.Windows.Media.Color.FromRgb((byte)0, (byte)0, (byte)0)) }, Active = { TabBackgroundColor = (System.Windows.Media.Color)(System.Windows.Media.Color.FromRgb((byte)254, (byte)189, (byte)23)), Foreground = System.Windows.Media.Brushes.Black } } };

						// The contents of the document panel
						System.Windows.Controls.Frame frame = new System.Windows.Controls.Frame { BorderBrush = System.Windows.Media.Brushes.Black, BorderThickness = new System.Windows.Thickness(0) };
						// If the PDF viewer cannot open the merged file, the error is logged and
						// the file is shown in a WebBrowser instead.
						try
						{
							PDFDocumentViewer pdfViewer = new PDFDocumentViewer();

							// OpenDocument is the call that can throw here. The viewer is placed
							// in the frame only after it succeeds.
							pdfViewer.pdfViewer.OpenDocument(merge);

							frame.Content = pdfViewer;
						}
						catch (Exception ex)
						{
							Logger.ErrorAsync("Error while opening Print Project PDF File", ex);
							System.Windows.Controls.WebBrowser webBrowser = new WebBrowser();
							// The fallback builds a Uri from the merged path. If that or the
							// navigation throws, the exception leaves this inner catch and reaches
							// the outer one, which shows the generic report error.
							webBrowser.Navigate(new Uri(merge));
							frame.Content = webBrowser;
						}

						newDocumentPanel.Content = frame;
						// The panel is added after its content is set, so it enters the main
						// window's document area already holding the viewer or the browser.
						mainWindow.DocumentConatainer.Add(newDocumentPanel);
					}
					else
					{
						// This branch cannot be reached, because the summary page was just added
						// to the list.
						throw new Exception("Reports not available");
					}

					// Files that failed to load are reported after the merged PDF is shown, so a
					// partial result is still delivered.
					if (FileContainingErrors.Count > 0)
					{
						// The same list builder is used as in the all-failed case, so only the
						// failed files are listed, numbered from 1.
						string fileNamesCSV = DisplayProjectFileNamesContainingErrorMessage();
						WPFMessageBox.Show(LocalizedText.ZalleVo, fileNamesCSV, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure is logged and shown as one generic message. Execution then continues
				// to the restore steps below.
				Logger.ErrorAsync("Error while generating report PrintProjectVM", ex);
				// The outer catch covers the whole loop and the viewer setup, so an exception in
				// one design stops every later design. Only loads that return null are handled
				// file by file.
				WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.ReportGenerationError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
			}

			// Everything from here runs whether the try block succeeded or failed. It puts back
			// the globals saved before the loop.
			this.ProcessingPanelVisibility = System.Windows.Visibility.Collapsed;

			//re-assigning Globals values as before invoking save project function
			Globals.Default.CurrentDesignUnit = currentDesignUnit;
			// Both unit globals receive the snapshot of ToCurrentDesignUnit, so CurrentDesignUnit
			// ends equal to that value even if the two differed before the click.
			Globals.Default.ToCurrentDesignUnit = currentDesignUnit;
			// The mesh reference saved at the start is put back, whatever the base-plate
			// recalculations assigned in between.
			Globals.Default.BasePlateMesh = meshBase;

			Globals.Default.IsEdgeCxPlusInfinity = isCxPlusInfinityEdge;
			Globals.Default.IsEdgeCxMinusInfinity = isCxMinusInfinityEdge;
			Globals.Default.IsEdgeCyPlusInfinity = isCyPlusInfinityEdge;
			Globals.Default.IsEdgeCyMinusInfinity = isCyMinusInfinityEdge;
			Globals.Default.CurrentDesignMethodValue = backupDesignMethodValue;
			// The slab and masonry cases already reset SelectedDesignMethod.Value after each
			// design. This final write covers every other preset and the case where an exception
			// cut a design short.
			Globals.Default.SelectedDesignMethod.Value = defaultDesignMethodValue;
			// Clearing the flag ends project-print mode for later calculations.
			Globals.Default.PrintProject = false;
			// The rebar singleton for the preset that is open now gets back the object captured
			// before the loop. Without this, it would still point at the last printed design.
			switch (Globals.Default.SelectedDesignPreset)
			{
				// Only the preset that is open now is restored. For a non-rebar preset none of
				// these cases match, and each rebar singleton keeps the last printed design of its
				// kind.
				case DesignPresets.PostInstallLongitudinalRebar:
					BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject = starterBarBusinessObject;
					break;

				case DesignPresets.PostInstallTransverseRebar:
					BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject = lapspliceBusinessObject;
					break;

				case DesignPresets.PostInstallShearDowels:
					BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject = shearDowelsBusinessObject;
					break;

				case DesignPresets.SpecialMomentFrame:
					BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject = specialMomentFrameBusinessObject;
					break;

				case DesignPresets.SpecialStructuralWall:
					BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject = specialStructuralWallBusinessObject;
					break;
			}
		}
	}
}
