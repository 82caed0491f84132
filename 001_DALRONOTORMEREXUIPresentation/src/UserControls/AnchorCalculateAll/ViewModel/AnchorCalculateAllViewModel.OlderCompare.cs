// Left out of the build (csproj group `Left out`): the List forms of the soffit-of-deck and slab comparisons, moved
// verbatim from AnchorCalculateAllViewModel.CustomAnchorAndRowCalculation.cs. They call, by reflection, slab methods that exist nowhere
// (PrepareCalculateAnchorObject, GetReportTemplate, UpdateWarningsCalc, RebindReinforcementEdit, SetSummaryMessage);
// the comparisons the compare button runs are the forms in .SoffitComparison/.SoffitComparisonPdf and .SlabComparison/.SlabComparisonPdf.
using BusinessObjects.BusinessObjects;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Nodes;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using DevExpress.Mvvm;
using DevExpress.Xpo.DB.Helpers;
using DevExpress.Xpf.Docking;
using DevExpress.XtraCharts;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Caching;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CalculateAll;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using static DALRONO.TORMEREX.BusinessLogic.Enums;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.Data.Models.Conditions;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP;
using DALRONO.TORMEREX.UIPresentation.UserControls.CustomAnchor.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel
{
    using AnchorLocation = global::DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.AnchorLocation;
    using CompareAnchorResult = global::DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.CompareAnchorResult;
    using AnchorCompareResultObject = global::DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.AnchorCompareResultObject;
    using CompetitorCalculationResult = global::DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.CompetitorCalculationResult;
    public partial class AnchorCalculateAllViewModel : AnchorCalculateAllViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Builds the comparison report as an ordered chain. A worker task checks warnings,
        /// computes every selected anchor, orders the results by group and writes the HTML report
        /// to reportPath. A continuation passes that path, the legend list and the report to
        /// GlobalUtil.ReportingLibrarian. Another refreshes the shared MasonryCMUWall business
        /// object, and the last hides the loader. Each step runs once the one before it ends,
        /// whether or not that step faulted.
        /// </summary>
        private async void GeneratePDFforAnchorComparisonSODM(List<AnchorData> SelectedAnchorsLst)
        {
            // The catch logs and shows the error. This form has no finally and does not touch
            // ShowLoadingPanel, so hiding the loader is left to the HideLoaderAsync continuation.
            try
            {
                applicationLogger.DebugAsync("Generate report for GeneratePDFforAnchorComparisonSODM has started");

                // pdfCachedReport is still empty when it is passed to CreateHTMLReport, and is set
                // to reportPath only afterwards.
                var pdfCachedReport = string.Empty;
                var compareAnchorResult = new CompareAnchorResult();
                compareAnchorResult.AnchorCompareResultObj = new List<AnchorCompareResultObject>();
                var FinalResult = new CalculationResult();
                var Finalforce = new Force();
                var competitorResults = new CompetitorCalculationResult();
                var calculationResult = new AnchorCompareResultObject();
                var highestlegend = new List<int>();
                // reportPath is the temp folder, design name, underscore, timestamp and .pdf. With
                // hh as a 12-hour clock and FFF dropping trailing zeros, 14:05:09.120 yields the
                // tail 020509 followed by 12.
                var reportPath = Path.GetTempPath() + Globals.Default.DesignName + "_" +
                                            DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf";
                var envReportPath = new List<string>();
                string pdfPath = Path.GetTempPath() + Globals.Default.DesignName + "_" +
                                DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf";
                // report is assigned through CreateHTMLReport's out parameter on the worker
                // thread. The ReportingLibrarian continuation reads it after that task ends; if
                // the task faults first, report is still null there.
                ReportDocument report = null;


                List<CachedReportSource> listCachedReport = new List<CachedReportSource>();

                await Task.Run(() =>
                {
                    // When CheckWarnings reports a count above zero, one warning entry is put
                    // first in the list. CreateWarnings builds it from the count, resultDt.Value
                    // and the failing parameters, and it carries CurrentBoltMaterial as its
                    // anchor. The group ordering below keeps it only if that anchor's
                    // AnchorGroupId is 1, 2 or 3.
                    var resultDt = CalculateAllFactory.CheckWarnings(out Force effectiveForces, out BaseMetal effectiveBaseMetal, out int count, out List<string> errorParameters);
                    if (count > 0)
                    {
                        var warning = CreateWarnings(count, resultDt.Value, errorParameters);
                        compareAnchorResult.AnchorCompareResultObj.Add(new AnchorCompareResultObject
                        {
                            Warnings = new List<Warnings> { warning },
                            IsEdgeDistance = false,
                            AnchorData = Globals.Default.CurrentBoltMaterial,
                            IsReinforcementChecked = false,

                        });
                    }

                    // Each selected anchor is prepared by MasonryCMUWall's
                    // ProcessAndLoadCompareAnchorData, invoked with the anchor and false. The
                    // returned object is cast to AnchorData and computed by a new ComputeAll. The
                    // method is found by its name string, so renaming it is not caught at compile
                    // time.
                    foreach (var itm in SelectedAnchorsLst)
                    {                       
                            int type = GlobalUtil.GetConnectionStyleType(itm.ConnectionStyleId);
                        var AnchorCopy = typeof(MasonryCMUWall).GetMethod("ProcessAndLoadCompareAnchorData").Invoke(
                            MasonryCMUWall.Instance, new object[] { itm, false });


                        calculationResult = new ComputeAll().CalculateCompareAnchorData((AnchorData)AnchorCopy);

                        // The selected item's display size and specification notes, from
                        // GetSpecificationNotes, are written onto the computed result's AnchorData
                        // before it is listed.
                        calculationResult.AnchorData.AnchorDisplaySize = itm.AnchorDisplaySize;
                        calculationResult.AnchorData.SpecificationNote = GetSpecificationNotes(itm);
                        compareAnchorResult.AnchorCompareResultObj.Add(calculationResult);
                    }

                    #region Sorting for CheckList

                    // Three passes append entries with AnchorGroupId 1, then 2, then 3, keeping
                    // each group's original order and dropping any other group id. For example,
                    // anchors A, B, C, D with groups 3, 1, 2, 1 come out as B, D, C, A.
                    var allListData = new List<AnchorCompareResultObject>();

                    foreach (var itm in compareAnchorResult.AnchorCompareResultObj)
                    {
                        if (itm.AnchorData.AnchorGroupId == 1)
                        {
                            allListData.Add(itm);
                        }
                    }

                    foreach (var itm in compareAnchorResult.AnchorCompareResultObj)
                    {
                        if (itm.AnchorData.AnchorGroupId == 2)
                        {
                            allListData.Add(itm);
                        }
                    }

                    foreach (var itm in compareAnchorResult.AnchorCompareResultObj)
                    {
                        if (itm.AnchorData.AnchorGroupId == 3)
                        {
                            allListData.Add(itm);
                        }
                    }

                    compareAnchorResult.AnchorCompareResultObj = allListData;

                    #endregion



                    // The report template string comes from MasonryCMUWall's GetReportTemplate,
                    // again called by name. highestlegend is then read from CalculateAllFactory
                    // right after the report is built, on the same thread.
                    CalculateAllFactory.CreateHTMLReport(pdfCachedReport, reportPath, out report, compareAnchorResult,
                        (string)typeof(MasonryCMUWall).GetMethod("GetReportTemplate").Invoke(MasonryCMUWall.Instance, new object[] { }));
                    highestlegend = CalculateAllFactory.highestlegend;
                    pdfCachedReport = reportPath;
                }).ContinueWith(t => GlobalUtil.ReportingLibrarian(reportPath, highestlegend, report, false))
                .ContinueWith(t =>
                {
                    // After the report, the shared wall business object's localized resources and
                    // tooltips are refreshed first. UpdateWarningsCalc, RebindAttachmentEdit and
                    // SetSummaryMessage are then called by name, in that order.
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.UpdateLocalizedResources();
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.UpdateLocalizedTooltips();
                    typeof(MasonryCMUWall).GetMethod("UpdateWarningsCalc").Invoke(MasonryCMUWall.Instance, new object[] { });
                    typeof(MasonryCMUWall).GetMethod("RebindAttachmentEdit").Invoke(MasonryCMUWall.Instance, new object[] { });
                    typeof(MasonryCMUWall).GetMethod("SetSummaryMessage").Invoke(MasonryCMUWall.Instance, new object[] { });
                })
                .ContinueWith(t => { HideLoaderAsync(); });
            }
            catch (Exception ex)
            {
                // The message box shows the localized report title and error text with the
                // exception's own message.
                applicationLogger.ErrorAsync($"Error while genarating design pdf for GeneratePDFforAnchorComparisonSODM:" , ex);

                WPFMessageBox.Show(LocalizedText.Reports,
                    LocalizedText.ReportGenerationError, ex.Message.ToString(),
                    WPFMessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Runs the same chain for the rectangular slab. Each anchor is prepared through
        /// RectangularSlab's PrepareCalculateAnchorObject and computed with
        /// CalculateComapreAnchorForCBPAndCIVDM, with the same group ordering. ReportingLibrarian,
        /// a slab refresh and HideLoaderAsync follow. Unlike the masonry form, no warning entry is
        /// added and ShowLoadingPanel is cleared in catch and finally. Finally runs once the
        /// awaited chain ends, after HideLoaderAsync has been called.
        /// </summary>
        private async void GeneratePDFforAnchorComparisonCBP(List<AnchorData> SelectedAnchorsLst)
        {
            try
            {
                applicationLogger.DebugAsync("Generate report for GeneratePDFforAnchorComparisonCBP has started");

                    var pdfCachedReport = string.Empty;
                    var compareAnchorResult = new CompareAnchorResult();
                    compareAnchorResult.AnchorCompareResultObj = new List<AnchorCompareResultObject>();
                    var FinalResult = new CalculationResult();
                    var Finalforce = new Force();
                    var competitorResults = new CompetitorCalculationResult();
                    var calculationResult = new AnchorCompareResultObject();
                    var highestlegend = new List<int>();
                    var reportPath = Path.GetTempPath() + Globals.Default.DesignName + "_" +
                                                DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf";
                    var envReportPath = new List<string>();
                    string pdfPath = Path.GetTempPath() + Globals.Default.DesignName + "_" +
                                    DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf";
                    ReportDocument report = null;

                    List<CachedReportSource> listCachedReport = new List<CachedReportSource>();

                    await Task.Run(() =>
                    {
                        // Warnings are checked, but this form adds no warning entry to the list,
                        // whatever count is returned.
                        var resultDt = CalculateAllFactory.CheckWarnings(out Force _, out BaseMetal _, out int count, out List<string> errorParameters);

                        foreach (var itm in SelectedAnchorsLst)
                        {
                            int type = GlobalUtil.GetConnectionStyleType(itm.ConnectionStyleId);
                            
                                // PrepareCalculateAnchorObject is looked up by name on
                                // RectangularSlab and invoked on its instance with the selected
                                // anchor and false. Its result is cast to AnchorData for the
                                // computation.
                                var CalcAnchorData = typeof(RectangularSlab).GetMethod("PrepareCalculateAnchorObject")
                                        .Invoke(RectangularSlab.Instance, new object[] { itm, false });
                                calculationResult = new ComputeAll().CalculateComapreAnchorForCBPAndCIVDM((AnchorData)CalcAnchorData);

                                // The selected item's display size and notes are copied onto the
                                // result, as in the masonry form.
                                calculationResult.AnchorData.AnchorDisplaySize = itm.AnchorDisplaySize;
                                calculationResult.AnchorData.SpecificationNote = GetSpecificationNotes(itm);

                                compareAnchorResult.AnchorCompareResultObj.Add(calculationResult);
                        }

                        #region Sorting for CheckList

                        // The ordering is the same: groups 1, 2, 3 in turn, original order kept
                        // inside a group, other group ids dropped. Entries with groups 2, 1, 1
                        // come out as the second, third, then first entry.
                        var allListData = new List<AnchorCompareResultObject>();

                        foreach (var itm in compareAnchorResult.AnchorCompareResultObj)
                        {
                            if (itm.AnchorData.AnchorGroupId == 1)
                            {
                                allListData.Add(itm);
                            }
                        }

                        foreach (var itm in compareAnchorResult.AnchorCompareResultObj)
                        {
                            if (itm.AnchorData.AnchorGroupId == 2)
                            {
                                allListData.Add(itm);
                            }
                        }

                        foreach (var itm in compareAnchorResult.AnchorCompareResultObj)
                        {
                            if (itm.AnchorData.AnchorGroupId == 3)
                            {
                                allListData.Add(itm);
                            }
                        }

                        compareAnchorResult.AnchorCompareResultObj = allListData;

                        #endregion

                        // The template string comes from RectangularSlab's GetReportTemplate, and
                        // highestlegend is read from CalculateAllFactory straight afterwards.
                        CalculateAllFactory.CreateHTMLReport(pdfCachedReport, reportPath, out report, compareAnchorResult,
                            (string)typeof(RectangularSlab).GetMethod("GetReportTemplate").Invoke(RectangularSlab.Instance, new object[] { }));
                        highestlegend = CalculateAllFactory.highestlegend;

                        pdfCachedReport = reportPath;
                    }).ContinueWith(t => GlobalUtil.ReportingLibrarian(reportPath, highestlegend, report, false))
                 .ContinueWith(t =>
                 {
                     // The slab business object's localized resources and tooltips are refreshed,
                     // then UpdateWarningsCalc, RebindReinforcementEdit and SetSummaryMessage run
                     // by name, in that order.
                     RectangularSlab.Instance._rectangularSlabBusinessObject.UpdateLocalizedResources();
                     RectangularSlab.Instance._rectangularSlabBusinessObject.UpdateLocalizedTooltips();
                     typeof(RectangularSlab).GetMethod("UpdateWarningsCalc").Invoke(RectangularSlab.Instance, new object[] { });
                     typeof(RectangularSlab).GetMethod("RebindReinforcementEdit").Invoke(RectangularSlab.Instance, new object[] { });
                     typeof(RectangularSlab).GetMethod("SetSummaryMessage").Invoke(RectangularSlab.Instance, new object[] { });
                 })
                 .ContinueWith(t => { HideLoaderAsync(); });
            }
            catch (Exception ex)
            {
                // ShowLoadingPanel is cleared here and again in finally.
                ShowLoadingPanel = false;
                applicationLogger.ErrorAsync($"Error while genarating design pdf for GeneratePDFforAnchorComparisonCBP:", ex);

                WPFMessageBox.Show(LocalizedText.Reports,
                    LocalizedText.ReportGenerationError, ex.Message.ToString(),
                    WPFMessageBoxButtons.OK);
            }
            finally
            {
                ShowLoadingPanel = false;
            }
        }
    }
}
