// Left out of the build (csproj group `Left out`): the List form of the CMU wall comparison, moved verbatim from
// AnchorCalculateAllViewModel.CBPCompareCharts.cs. It runs a masonry indicator engine (CalculateIndicator, RunDesign, SelectionParamsBusinessObject...)
// of another version that exists nowhere; the comparison the program runs is GeneratePDFforAnchorComparisonCMUWall() in AnchorCalculateAllViewModel.CMUWallComparison.cs.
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
        /// <summary>
        /// To Generate PDF for anchor comparison: CMU Wall
        /// </summary>
        /// <param name="SelectedAnchorsLst"></param>
        private async void GeneratePDFforAnchorComparisonCMUWall(List<AnchorData> SelectedAnchorsLst)
        {
            // Exceptions that reach this try, including any that surface from the awaited last
            // continuation, are logged and shown in a message box; finally clears ShowLoadingPanel
            // on every way out of the method.
            try
            {
                CompetitorCalculationResult competitorCalculationResult = new CompetitorCalculationResult();
                // _compareAnchorResObj gathers the comparison across anchors. Each
                // GetCompetitorObject call receives the object the previous call returned and
                // replaces it. After the loops it is added once, as a single entry, to
                // compareAnchorResult.
                AnchorCompareResultObject _compareAnchorResObj = new AnchorCompareResultObject();
                CMUWallBusinessObject selectionParam = ObjectCopier.Clone(MasonryCMUWall.Instance._CMUWallBusinessObject);
                applicationLogger.DebugAsync("Generate report for GeneratePDFforAnchorComparisonCMUWall has started");
                var reportFormat = string.Empty;
                CompareAnchorResult compareAnchorResult = new CompareAnchorResult();
                // The list starts empty and gets at most one entry, added only when every design
                // below passes the selection check.
                compareAnchorResult.AnchorCompareResultObj = new List<AnchorCompareResultObject>();
                Force _forces = new Force();
                List<int> resultFilled = new List<int>();
                // The path is the temp folder, the design name, an underscore, a timestamp and
                // .pdf. The format uses hh, a 12-hour clock, and FFF, which drops trailing zeros,
                // so 14:05:09.120 gives the timestamp tail 020509 followed by 12.
                string filePath = Path.GetTempPath() + Globals.Default.DesignName.ToString() + "_" + DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf";
                List<string> listFilePath = new List<string>();
                string filePath1 = Path.GetTempPath() + Globals.Default.DesignName.ToString() + "_" + DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf";
                // The first continuation fills listCachedReport and the second passes it to
                // CreateCompositeReport. The ContinueWith chain runs them one after the other, so
                // the second sees what the first added.
                List<CachedReportSource> listCachedReport = new List<CachedReportSource>();
                // The flag is raised only around the indicator calculation. The first continuation
                // clears it straight away, before any anchor is designed.
                MasonryCMUWall.Instance._CMUWallBusinessObject.IsCompareAnchorClicked = true;
                // CalculateIndicator(false) runs on a pool thread. Neither ContinueWith gets
                // options, so each continuation runs once the task before it ends, whether that
                // task finished, faulted or returned early. The outer await waits only for the
                // second continuation.
                await Task.Run(() => MasonryCMUWall.Instance.CalculateIndicator(false)).ContinueWith((t_calculateIndicator) =>
                {
                    // _isFilled is true only when an indicator result exists and its
                    // TensionDesignProof is anything other than NA in any letter case; na, Na and
                    // NA all count as not filled.
                    bool _isFilled = (MasonryCMUWall.Instance._CMUWallBusinessObject.IndicatorResult != null && MasonryCMUWall.Instance._CMUWallBusinessObject.IndicatorResult.TensionDesignProof.ToUpper() != "NA") ? true : false;
                    MasonryCMUWall.Instance._CMUWallBusinessObject.IsCompareAnchorClicked = false;
                    bool _validData = true;
                    // Only point-type walls stop here when no indicator result was filled: the
                    // hole-condition message is shown and this continuation returns without
                    // queuing a report. Other wall types go on to design the anchors anyway.
                    if (Globals.Default.CMUWallType == CMUWallType.Point && !_isFilled)
                    {
                        ReportHoleConditionError();
                        return;
                    }
                    // The selected count picks the path. Three anchors are each designed in turn.
                    // Two anchors are designed and then a third entry is designed from
                    // _CMUWallBusinessObject.AnchorData. A null list or any other count, such as
                    // one or four, is logged as an error and nothing is queued.
                    if (SelectedAnchorsLst != null && SelectedAnchorsLst.Count == 3)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            // A new SelectionParamsBusinessObject is built for each anchor, so
                            // thickness, flute and cover values never pass from one anchor to the
                            // next.
                            SelectionParamsBusinessObject selParams = new SelectionParamsBusinessObject();
                            selParams.anchorData = SelectedAnchorsLst[i];
                            // The Imperial unit picks the US slab thickness, top-flute and
                            // top-cover values; any other unit value falls to the metric ones.
                            if (Globals.Default.CurrentDesignUnit == (int)AnchorUnit.Imperial)// Imperial
                            {
                                selParams.thickness = Globals.Default.SlabThicknessUS;
                                selParams.floorTopFlute = Globals.Default.SlabThicknessFTUS;
                                selParams.floorTopCover = Globals.Default.SlabThicknessFCUS;
                            }
                            else// Metric
                            {
                                selParams.thickness = Globals.Default.SlabThicknessMetric;
                                selParams.floorTopFlute = Globals.Default.SlabThicknessFTMetric;
                                selParams.floorTopCover = Globals.Default.SlabThicknessFCMetric;
                            }
                            selParams.isFromCompare = false;
                            // Six result fields of the shared business object are cleared before
                            // each anchor is loaded. The next UpdateSelectionChanged,
                            // LoadSelectedAnchorData, GenerateDatatable and RunDesign sequence
                            // then starts without the previous anchor's outputs on the object.
                            MasonryCMUWall.Instance._CMUWallBusinessObject.AnchorreportOutput = null;
                            MasonryCMUWall.Instance._CMUWallBusinessObject.IndicatorResult = null;
                            MasonryCMUWall.Instance._CMUWallBusinessObject.DataSetAnchorSchedule = null;
                            MasonryCMUWall.Instance._CMUWallBusinessObject.ForceTable = null;
                            MasonryCMUWall.Instance._CMUWallBusinessObject.ReportinputAnchorData = null;
                            MasonryCMUWall.Instance._CMUWallBusinessObject.AnchorDesign = null;
                            // The selection is written into the shared object, its anchor data
                            // loaded and its data table generated, in this order, before
                            // IsValidSelection is read.
                            MasonryCMUWall.Instance.UpdateSelectionChanged(MasonryCMUWall.Instance._CMUWallBusinessObject, selParams, false);
                            MasonryCMUWall.Instance.LoadSelectedAnchorData(null);
                            MasonryCMUWall.Instance.GenerateDatatable();

                            // One invalid selection marks the whole comparison invalid and leaves
                            // the loop. The remaining anchors are not designed and no report is
                            // queued; the error is only logged, with no message to the user.
                            if (!MasonryCMUWall.Instance.IsValidSelection)
                            {
                                _validData = false;
                                break;
                            }
                            MasonryCMUWall.Instance.RunDesign(MasonryCMUWall.Instance._CMUWallBusinessObject);
                            _compareAnchorResObj = GetCompetitorObject(MasonryCMUWall.Instance._CMUWallBusinessObject, _compareAnchorResObj);
                        }
                    }
                    else if (SelectedAnchorsLst != null && SelectedAnchorsLst.Count == 2)
                    {
                        foreach (var anchor in SelectedAnchorsLst)
                        {
                            SelectionParamsBusinessObject selParams = new SelectionParamsBusinessObject();
                            selParams.anchorData = anchor;
                            selParams.isFromCompare = false;
                            if (Globals.Default.CurrentDesignUnit == 1)// Imperial
                            {
                                selParams.thickness = Globals.Default.SlabThicknessUS;
                                selParams.floorTopFlute = Globals.Default.SlabThicknessFTUS;
                                selParams.floorTopCover = Globals.Default.SlabThicknessFCUS;
                            }
                            else// Metric
                            {
                                selParams.thickness = Globals.Default.SlabThicknessMetric;
                                selParams.floorTopFlute = Globals.Default.SlabThicknessFTMetric;
                                selParams.floorTopCover = Globals.Default.SlabThicknessFCMetric;
                            }
                            MasonryCMUWall.Instance._CMUWallBusinessObject.AnchorreportOutput = null;
                            MasonryCMUWall.Instance._CMUWallBusinessObject.IndicatorResult = null;
                            MasonryCMUWall.Instance._CMUWallBusinessObject.DataSetAnchorSchedule = null;
                            MasonryCMUWall.Instance._CMUWallBusinessObject.ForceTable = null;
                            MasonryCMUWall.Instance._CMUWallBusinessObject.ReportinputAnchorData = null;
                            MasonryCMUWall.Instance._CMUWallBusinessObject.AnchorDesign = null;
                            MasonryCMUWall.Instance.UpdateSelectionChanged(MasonryCMUWall.Instance._CMUWallBusinessObject, selParams, false);
                            MasonryCMUWall.Instance.LoadSelectedAnchorData(null);
                            MasonryCMUWall.Instance.GenerateDatatable();

                            if (!MasonryCMUWall.Instance.IsValidSelection)
                            {
                                _validData = false;
                                break;
                            }
                            MasonryCMUWall.Instance.RunDesign(MasonryCMUWall.Instance._CMUWallBusinessObject);
                            _compareAnchorResObj = GetCompetitorObject(MasonryCMUWall.Instance._CMUWallBusinessObject, _compareAnchorResObj);
                        }
                        //Fill Third Data
                        int indexTofill = 2;
                        // resultFilled records index 2, the third comparison slot, as filled from
                        // the current design instead of the user's selection.
                        resultFilled.Add(2);
                        // The third design uses the anchor held in
                        // _CMUWallBusinessObject.AnchorData, with the same unit-based thickness,
                        // flute and cover values as the selected anchors.
                        SelectionParamsBusinessObject selParamsnew = new SelectionParamsBusinessObject();
                        selParamsnew.anchorData = _CMUWallBusinessObject.AnchorData;
                        selParamsnew.isFromCompare = false;
                        if (Globals.Default.CurrentDesignUnit == 1)// Imperial
                        {
                            selParamsnew.thickness = Globals.Default.SlabThicknessUS;
                            selParamsnew.floorTopFlute = Globals.Default.SlabThicknessFTUS;
                            selParamsnew.floorTopCover = Globals.Default.SlabThicknessFCUS;
                        }
                        else// Metric
                        {
                            selParamsnew.thickness = Globals.Default.SlabThicknessMetric;
                            selParamsnew.floorTopFlute = Globals.Default.SlabThicknessFTMetric;
                            selParamsnew.floorTopCover = Globals.Default.SlabThicknessFCMetric;
                        }
                        MasonryCMUWall.Instance._CMUWallBusinessObject.AnchorreportOutput = null;
                        MasonryCMUWall.Instance._CMUWallBusinessObject.IndicatorResult = null;
                        MasonryCMUWall.Instance._CMUWallBusinessObject.DataSetAnchorSchedule = null;
                        MasonryCMUWall.Instance._CMUWallBusinessObject.ForceTable = null;
                        MasonryCMUWall.Instance._CMUWallBusinessObject.ReportinputAnchorData = null;
                        MasonryCMUWall.Instance._CMUWallBusinessObject.AnchorDesign = null;
                        MasonryCMUWall.Instance.UpdateSelectionChanged(MasonryCMUWall.Instance._CMUWallBusinessObject, selParamsnew, false);
                        MasonryCMUWall.Instance.LoadSelectedAnchorData(null);
                        MasonryCMUWall.Instance.GenerateDatatable();

                        // This step also runs after the loop above has left early. An invalid
                        // third selection only clears _validData; RunDesign and
                        // GetCompetitorObject still run before the validity check decides the
                        // outcome.
                        if (!MasonryCMUWall.Instance.IsValidSelection)
                        {
                            _validData = false;
                        }
                        MasonryCMUWall.Instance.RunDesign(MasonryCMUWall.Instance._CMUWallBusinessObject);
                        _compareAnchorResObj = GetCompetitorObject(MasonryCMUWall.Instance._CMUWallBusinessObject, _compareAnchorResObj);

                    }
                    else
                    {
                        applicationLogger.ErrorAsync("Error while Anchor comparison Masonry CMU Wall");
                        return;
                    }
                    // Only a fully valid comparison is queued. Otherwise the error is logged, the
                    // continuation returns and listCachedReport stays empty for the next step.
                    if (_validData)
                    {
                        compareAnchorResult.AnchorCompareResultObj.Add(_compareAnchorResObj);
                        // The report receives the shared business object as the last RunDesign
                        // left it, plus the result list. CachedReportSource with
                        // MemoryDocumentStorage keeps the generated pages in memory.
                        var cachedSource = new CachedReportSource(new ReportAnchorComparison(MasonryCMUWall.Instance._CMUWallBusinessObject, compareAnchorResult.AnchorCompareResultObj, true), new MemoryDocumentStorage());
                        listCachedReport.Add(cachedSource);
                    }
                    else
                    {
                        applicationLogger.ErrorAsync("Error while Anchor comparison Masonry CMU Wall");
                        return;
                    }
                }).ContinueWith((t) =>
                {
                    // CreateCompositeReport receives the cached sources and the design name and
                    // returns a format string. This step also runs when the previous continuation
                    // returned early, and then the list it receives is empty.
                    reportFormat = ReportAnchorComparison.CreateCompositeReport(listCachedReport, Globals.Default.DesignName.ToString());
                    listFilePath.Add(filePath);
                    listFilePath.Add(filePath1);
                    DevExpress.Xpf.Docking.DockLayoutManager dockLayoutManager = new DevExpress.Xpf.Docking.DockLayoutManager();
                    // Only a PDF result clears IsPDFBusy and opens the first listed path in a
                    // browser hosted through a new DockLayoutManager. An empty or other format
                    // leaves IsPDFBusy as it is and opens nothing.
                    if (!string.IsNullOrEmpty(reportFormat) && reportFormat == "PDF")
                    {
                        MasonryAnchorCompareViewModel.Instance.IsPDFBusy = false;
                        CommonFunction.CreateWebBrowser(listFilePath[0], dockLayoutManager, false);
                    }
                });
            }
            catch (Exception ex)
            {
                ShowLoadingPanel = false;
                applicationLogger.ErrorAsync("Error while genarating design pdf for GeneratePDFforAnchorComparisonCMUWall:", ex);
                WPFMessageBox.Show(LocalizedText.Reports, LocalizedText.ReportGenerationError, ex.Message.ToString(), WPFMessageBoxButtons.OK);
            }
            finally
            {
                ShowLoadingPanel = false;
            }
        }


        /// <summary>
        /// Shows the localized hole-condition error with a single OK button; it is called when a
        /// point-type wall has no filled indicator result.
        /// </summary>
        private void ReportHoleConditionError()
        {
            WPFMessageBox.Show(LocalizedText.Reports, LocalizedText.ReportGenerationHoleConditionError, WPFMessageBoxButtons.OK);
        }
    }
}
