/*
 * Builds a comparison PDF for anchor designs, then reports each selected anchor to an analytics
 * service. The slab reports are rendered in parallel on a background task, and each finished
 * document is kept in memory at its slab's index. When that task ends, a continuation builds the
 * comparison report and appends the slab pages in slab order. It then exports one temporary PDF,
 * opens it on the UI thread, and disposes every cached document. Only after that work completes
 * does the method send one analytics record per selected anchor, unless the Environment app
 * setting is "Beta".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using BusinessObjects.BusinessObjects;
using DevExpress.Mvvm;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Caching;
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Services.Request;
using System.Text.Json;
using System.Windows.Forms;
using Application = System.Windows.Application;
using static System.Windows.Forms.AxHost;
using DevExpress.Xpf.Core;
using Point = System.Windows.Point;
using myApplication = System.Windows.Application;
using DevExpress.Drawing.Printing.Internal;
using DevExpress.XtraReports.Parameters;
using DALRONO.TORMEREX.UIPresentation.Reports.CBP;
using List = DevExpress.XtraPrinting.Native.Behavior.List;
using UnitsNet;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel
{
    using CIPAnchorGroup = global::DALRONO.TORMEREX.BusinessLogic.Codes.CIPAnchorGroup;
    public partial class AnchorCalculateAllViewModel : AnchorCalculateAllViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Produces and opens the comparison PDF from compareAnchorResult and the slabs in
        /// listRectangularSlab, then sends analytics; awaiting it waits for both the PDF and the
        /// analytics calls.
        /// </summary>
        private async Task GeneratePDFforAnchorComparisonCBP(CompareAnchorResult compareAnchorResult)
        {
            List<CachedReportSource> listCachedReport = new List<CachedReportSource>();
            // Report rendering runs on a thread-pool task so the caller is not blocked while the
            // documents are created.
            Task task1 = Task.Factory.StartNew(delegate ()
            {
                // Exceptions from Parallel.For arrive wrapped in an AggregateException and are
                // caught here, so task1 completes without faulting and the merge step still runs
                // with whatever slots were filled.
                try
                {
                    // Slabs are rendered in parallel, and each entry is stored at its slab's index,
                    // so the merge loop below pairs listCachedReport[i] with listRectangularSlab[i].
                    listCachedReport.AddRange(new CachedReportSource[this.listRectangularSlab.Count]);
                    Parallel.For(0, this.listRectangularSlab.Count, (int count) =>
                    {
                        RectangularSlabBusinessObject rectangularSlabBusinessObject = this.listRectangularSlab[count];
                        // A null slab leaves its slot in listCachedReport null, and the merge loop
                        // below skips that slot.
                        if (rectangularSlabBusinessObject != null)
                        {
                            // Each iteration gets its own report instance, so parallel iterations
                            // share no report object; the report is disposed once its pages exist
                            // in memory storage.
                            using (XtraReport xtraReport = this.GetRectangularSlabSubXtraReport())
                            {
                                xtraReport.DataSource = this.CreateObjectDataSource(rectangularSlabBusinessObject);
                                this.ConfigureWatermark(xtraReport);
                                // A slab whose export options fail validation is skipped, and its
                                // slot in listCachedReport stays null.
                                IList<string> list3 = this.ConfigurePdfExportOptions(xtraReport).Validate();
                                if (list3.Count > 0)
                                {
                                    Console.WriteLine(string.Join(Environment.NewLine, list3));
                                    return;
                                }
                                XtraReport reportToExport = xtraReport;
                                CachedReportSource cachedReportSource = new CachedReportSource(reportToExport, new MemoryDocumentStorage
                                {
                                    ClearOnDispose = true
                                });
                                cachedReportSource.AllowSingleFileExport = false;
                                // Pages are generated here, while xtraReport is still alive, so
                                // the cached source keeps usable pages after the using block
                                // disposes the report.
                                cachedReportSource.CreateDocument();
                                // List<T> is not thread-safe, so concurrent writes from Parallel.For
                                // must be serialized.
                                lock (listCachedReport)
                                {
                                    listCachedReport[count] = cachedReportSource;
                                }
                             }
                        }
                    });
                }
                catch (Exception ex)
                {
                    // The returned logging task is not awaited, so logging happens alongside the
                    // rest of the work.
                    this.applicationLogger.ErrorAsync("Error while creating compare reports - GeneratePDFforAnchorComparisonCBP() ", ex, null);
                }
                
                
            });

            // The continuation runs once task1 ends in any state; because it is started from a
            // task, opening the viewer needs the dispatcher below.
            await task1.ContinueWith(delegate (Task a)
            {
                // Both tables are built from the full result list before the list is trimmed
                // below, so every compared anchor appears in them.
                XRTable xrtable = this.CreateCompareDataTable(compareAnchorResult.AnchorCompareResultObj);
                XRTable xrtable2 = this.BuildGraphData(compareAnchorResult.AnchorCompareResultObj);
                XRTable footerNotes = this.GetFooterNotes();
                if (xrtable != null && compareAnchorResult != null && compareAnchorResult.AnchorCompareResultObj.Count > 0)
                {
                    // Trimming keeps only the first result; for example, 3 results give
                    // RemoveRange(1, 2), which leaves index 0 as the report's data source. This
                    // changes the caller's list.
                    if (compareAnchorResult.AnchorCompareResultObj.Count > 1)
                    {
                        compareAnchorResult.AnchorCompareResultObj.RemoveRange(1, compareAnchorResult.AnchorCompareResultObj.Count - 1);
                    }

                    using (CBPMultipleAnchorsCompareXtraReport cbpMultipleAnchorsCompareXtraReport = new CBPMultipleAnchorsCompareXtraReport(xrtable, xrtable2, footerNotes))
                    {
                        // The report's header fields are read from the one remaining result.
                        cbpMultipleAnchorsCompareXtraReport.DataSource = this.CreateObjectDataSource(compareAnchorResult.AnchorCompareResultObj);
                        
                        this.ConfigureWatermarkCompareReport(cbpMultipleAnchorsCompareXtraReport);

                        // The file name is the temp folder, the design name, an underscore, a
                        // timestamp and ".pdf". FFF adds up to three fraction-of-second digits and
                        // drops trailing zeros, so exports made within the same second usually get
                        // different names.
                        string compareReportPath = string.Concat(new string[]
                        {
                            Path.GetTempPath(),
                            Globals.Default.DesignName,
                            "_",
                            DateTime.Now.ToString("yyyyMMddhhmmssFFF"),
                            ".pdf"
                        });

                        this.applicationLogger.DebugAsync("CBP - Compare anchor PDF file path: " + compareReportPath, null);

                        // If the detailed export options fail validation, the messages go to the
                        // console, no PDF is written, no cached source is disposed, and execution
                        // falls through to the loading-panel reset.
                        IList<string> list = this.ConfigureDetailedPdfExportOptions(cbpMultipleAnchorsCompareXtraReport).Validate();
                        if (list.Count > 0)
                        {
                            Console.WriteLine(string.Join(Environment.NewLine, list));
                        }
                        else
                        {
                            XtraReport reportToExport = cbpMultipleAnchorsCompareXtraReport;
                            CachedReportSource cachedReportSource = new CachedReportSource(reportToExport, new MemoryDocumentStorage
                            {
                                ClearOnDispose = true
                            });
                            cachedReportSource.Report = cbpMultipleAnchorsCompareXtraReport;
                            cachedReportSource.AllowSingleFileExport = false;
                            // The comparison pages are generated first, so they lead the PDF and
                            // the slab pages follow.
                            cachedReportSource.CreateDocument();
                            // Pages are appended in slab index order; for example, with three
                            // slabs where slot 1 is null, only the pages of slabs 0 and 2 are
                            // added, in that order.
                            for (int i = 0; i < listCachedReport.Count; i++)
                            {
                                CachedReportSource cachedReportSource2 = listCachedReport[i];
                                if (this.listRectangularSlab[i] != null && cachedReportSource2 != null)
                                {
                                    cachedReportSource.ModifyDocument(delegate (IDocumentModifier x)
                                    {
                                        // The delegate captures this iteration's cached source.
                                        x.AddPages(cachedReportSource2.PrintingSystem.Pages);
                                    });
                                }
                            }

                            // Exports from cachedReportSource.PrintingSystem, the document the slab
                            // pages were added to.
                            cachedReportSource.PrintingSystem.ExportToPdf(compareReportPath);
                            // Invoke blocks this background thread until the viewer has been
                            // opened on the UI thread, so the PDF is fully written before it is
                            // opened.
                            Application.Current.Dispatcher.Invoke(delegate ()
                            {
                                this.OpenDocumentContainerPDF(compareReportPath);
                            });
                            // The slab list is emptied only after a successful export, so the next
                            // comparison starts without stale slabs.
                            this.listRectangularSlab.Clear();
                            // Slab sources are disposed only after their pages have been copied,
                            // and ClearOnDispose frees each in-memory page store.
                            for (int i = 0; i < listCachedReport.Count; i++)
                            {
                                CachedReportSource cachedReportSource2 = listCachedReport[i];
                                if (cachedReportSource2 != null)
                                {
                                    cachedReportSource2.Dispose();
                                }
                            }
                            if (cachedReportSource != null)
                            {
                                cachedReportSource.Dispose();
                            }
                
                        }
                    }
                }

                // The loading panel is reset whether or not a PDF was produced.
                this.ShowLoadingPanel = false;
                // The notification is raised explicitly, so bindings on Calculating refresh after
                // the reset.
                this.Calculating = LocalizedText.Calculating;
                this.RaisePropertyChanged("Calculating");
            });

            #region "Send compare data to Analytics module"
            // A missing Environment key reads as null, which is not "Beta", so analytics are still
            // sent.
            if (ConfigurationManager.AppSettings["Environment"] != "Beta")
            {
                CompareAnchorDetails compareAnchorDetails = new CompareAnchorDetails();
                DesignAnalyticsRequest designAnalyticsRequest = new DesignAnalyticsRequest();
                DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML.Repository serializeObjectToXML = new DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML.Repository();
                // One CompareID is shared by every anchor record sent in this loop, which ties the
                // records to this single comparison.
                compareAnchorDetails.CompareID = Guid.NewGuid().ToString();
                if (compareAnchorDetails.CompareID != null)
                {
                    // The same compareAnchorDetails and designAnalyticsRequest instances are
                    // overwritten and sent once per selected anchor.
                    for (int i = 0; i < SelectedAnchorsLst.Count; i++)
                    {
                        // The shared design object is cloned before serialization, so the snapshot
                        // sent is a copy and not the live instance.
                        BaseMountedBusinessObject baseMountedBusinessObject = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject;
                        baseMountedBusinessObject = ObjectCopier.Clone(baseMountedBusinessObject);
                        string designDetails = serializeObjectToXML.SerializeToXml(baseMountedBusinessObject);
                        string email = baseMountedBusinessObject.Email;
                        designAnalyticsRequest.DesignFileId = baseMountedBusinessObject.FileUniqueID;
                        // The XML text is encoded with Encoding.Default, so the bytes depend on
                        // the runtime's default encoding.
                        var fileDataBytes = Encoding.Default.GetBytes(designDetails);
                        designAnalyticsRequest.DesignFile = fileDataBytes;
                        designAnalyticsRequest.CreatedOn = ConvertData(baseMountedBusinessObject.FileCreatedDate);
                        designAnalyticsRequest.UpdatedOn = ConvertData(baseMountedBusinessObject.FileUpdatedDate);
                        designAnalyticsRequest.DesignFileName = baseMountedBusinessObject.DesignName;
                        designAnalyticsRequest.TriggerPoint = 4;
                        designAnalyticsRequest.ApplicationName = "TORMEREX";
                        designAnalyticsRequest.CompareID = compareAnchorDetails.CompareID;
                        // When the lowercased email contains the literal checked here, the request
                        // is flagged as testing, IsRead is set to 2 and FileAnalyticsID is
                        // blanked, and AssignBMERequest is not called.
                        if (email.ToLower().Contains("examplevendor"))
                        {
                            designAnalyticsRequest.IsTesting = true;
                            designAnalyticsRequest.IsRead = 2;
                            designAnalyticsRequest.FileAnalyticsID = string.Empty;
                        }
                        else
                        {
                            if (ConfigurationManager.AppSettings["Environment"] != "Beta")
                            {
                                AssignBMERequest(baseMountedBusinessObject, designAnalyticsRequest);
                            }
                            
                            // IsRead becomes null when AssignBMERequest left a FileAnalyticsID on
                            // the request, and 0 when it left none.
                            if (!string.IsNullOrEmpty(designAnalyticsRequest.FileAnalyticsID))
                            {
                                designAnalyticsRequest.IsRead = null;
                            }
                            else
                            {
                                designAnalyticsRequest.IsRead = 0;
                            }
                        }

                        compareAnchorDetails.AnchorBrandId = SelectedAnchorsLst[i].AnchorBrandId;
                        compareAnchorDetails.AnchorBrandName = SelectedAnchorsLst[i].AnchorBrand;
                        compareAnchorDetails.AnchorFamilyID = SelectedAnchorsLst[i].AnchorFamilyId;
                        compareAnchorDetails.AnchorFamilyName = SelectedAnchorsLst[i].AnchorFamily;
                        compareAnchorDetails.AnchorGroupId = SelectedAnchorsLst[i].AnchorGroupId;
                        compareAnchorDetails.AnchorGroupName = SelectedAnchorsLst[i].AnchorGroup;
                        compareAnchorDetails.AnchorTypeID = SelectedAnchorsLst[i].AnchorTypeId;
                        compareAnchorDetails.AnchorTypeName = SelectedAnchorsLst[i].AnchorType;
                        compareAnchorDetails.AnchorDisplaySize = SelectedAnchorsLst[i].AnchorDisplaySize;
                        compareAnchorDetails.Diameter = SelectedAnchorsLst[i].Diameter;
                        // Only digits and a decimal point are allowed, using the current culture's
                        // separator; "3.25" parses to 3.25 where '.' is the separator, while "-1"
                        // or " 3" throws a FormatException.
                        compareAnchorDetails.Embedment = double.Parse(SelectedAnchorsLst[i].Embedment, System.Globalization.NumberStyles.AllowDecimalPoint);
                        // For the listed family IDs the anchor's A_Hmin is reported as Hmin; every
                        // other family reports its own Hmin.
                        if(SelectedAnchorsLst[i].AnchorFamilyId == 20|| SelectedAnchorsLst[i].AnchorFamilyId == 36 || 
                            SelectedAnchorsLst[i].AnchorFamilyId == 37 || SelectedAnchorsLst[i].AnchorFamilyId == 38 || 
                            SelectedAnchorsLst[i].AnchorFamilyId == 72)
                        {
                            compareAnchorDetails.Hmin = SelectedAnchorsLst[i].A_Hmin;
                        }
                        else
                        {
                        compareAnchorDetails.Hmin = SelectedAnchorsLst[i].Hmin;
                            }
                        // For screw anchors, Cmin and Smin come from selectedCIPAanchorForce
                        // rather than from the list entry, so every screw anchor in this loop gets
                        // the same two values.
                        if (SelectedAnchorsLst[i].AnchorGroupId == (int)CIPAnchorGroup.Screw)
                        {
                            compareAnchorDetails.Cmin = selectedCIPAanchorForce.Anchor.Attributes.MinSpacing;
                            compareAnchorDetails.Smin = selectedCIPAanchorForce.Anchor.Attributes.MinEdging;
                        }
                        else
                        {
                            compareAnchorDetails.Cmin = SelectedAnchorsLst[i].Cmin;
                            compareAnchorDetails.Smin = SelectedAnchorsLst[i].Smin;
                        }
                        if (ConfigurationManager.AppSettings["Environment"] != "Beta")
                        {
                            // The anchor details are stored before the design request is sent,
                            // once for each selected anchor.
                            InsertAnchorDetails(compareAnchorDetails);
                            SendDesignAnalyticsData(designAnalyticsRequest);
                        }
                    }
                }
                else
                {
                    applicationLogger.ErrorAsync("CompareID not generated", null, null);
                }
            }
            #endregion
        }
        /// <summary>
        /// Walks the whole list and returns the entry at the last index, which may itself be null;
        /// an empty list returns null. For example, a list of three returns listCachedReport[2].
        /// </summary>
        private CachedReportSource GetCachedReport(List<CachedReportSource> listCachedReport)
        {
            CachedReportSource cachedReport = null;

            for (int j = 0; j < listCachedReport.Count; j++)
            {
                cachedReport = listCachedReport[j];
            }

            return cachedReport;
        }
    }
}
