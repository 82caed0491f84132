/*
 * Builds a combined anchor comparison PDF and stores comparison and design analytics records.
 * GeneratePDFforAnchorComparison renders one cached report for each entry of listBME in parallel
 * on a background task. A continuation then builds a compare report, appends those pages in
 * listBME order, exports to a temp PDF, opens it on the UI thread, clears listBME and resets the
 * loading state. SaveAnchorCalculateAll runs on its own background task and, unless the
 * Environment app setting is "Beta", sends one anchor record and one design analytics record for
 * each entry of SelectedAnchorsLst, all sharing one CompareID.
 */
using BusinessObjects.BusinessObjects;
using DevExpress.Mvvm;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.DocumentViewer;
using DevExpress.Xpo.DB.Helpers;
using DevExpress.XtraCharts;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Caching;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraPrinting.Preview.Native;
using DevExpress.XtraPrinting.Watermark;
using DevExpress.XtraReports.Design;
using DevExpress.XtraReports.Extensions;
using DevExpress.XtraReports.UI;
using Microsoft.Extensions.DependencyInjection;
using RestSharp;
using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using static DALRONO.TORMEREX.BusinessLogic.Enums;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML;
using DALRONO.TORMEREX.UIPresentation.Reports.BME;
using DALRONO.TORMEREX.UIPresentation.Reports.CBP;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Xsl;
using DevExpress.XtraPrinting.Drawing;


namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel
{
    using ReadType = global::DALRONO.TORMEREX.BusinessLogic.Codes.ReadType;
    using BusinessLogic.BusinessObjects;
    using static DALRONO.TORMEREX.BusinessLogic.Enums;
    using BusinessLogic.Models.CBP;
    using DevExpress.Utils.Extensions;
    using DevExpress.Xpf.Docking;
    using DevExpress.XtraCharts;
    using DevExpress.XtraCharts.Native;
    using DevExpress.XtraCharts.Printing;
    using DevExpress.XtraReports.UI;
    using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
    using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common;
    using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
    using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
    using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
    using DALRONO.TORMEREX.BusinessLogic.Models;
    using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
    using DALRONO.TORMEREX.DataAccess.Helper;
    using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
    using DALRONO.TORMEREX.Services.Request;
    using DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML;
    using DevExpress.XtraReports.Parameters;
    using DevExpress.XtraPrinting;
    using DevExpress.XtraPrinting.Preview;
    using System.Windows.Threading;
    using DevExpress.XtraPrinting.Drawing;
    using Image = System.Windows.Controls.Image;

    public partial class AnchorCalculateAllViewModel : AnchorCalculateAllViewModelBase, INotifyPropertyChanged
    {
        #region Private Member
        /// <summary>
        /// Fills a list that has one slot per entry of listBME, then builds the compare report from
        /// compareAnchorResult and appends the filled slots' pages after the compare report's own
        /// pages in the exported PDF.
        /// </summary>
        private void GeneratePDFforAnchorComparison(DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.CompareAnchorResult compareAnchorResult)
        {
            // Parallel.For writes to this list from several threads, so every write is done under a
            // lock on the list itself. Each report is stored at the index of its item in listBME.
            List<CachedReportSource> listCachedReport = new List<CachedReportSource>(new CachedReportSource[this.listBME.Count]);

            Task t = Task.Run(() =>
            {
                // Logic for generating PDF

                try
                {
                    // Runs once for each index from 0 to listBME.Count - 1, and runs may overlap.
                    // listBME is read from several threads here, so it must not be changed until
                    // this loop ends.
                    Parallel.For(0, this.listBME.Count, count =>
                    {
                        BaseMountedBusinessObject baseMountedBusinessObject = this.listBME[count];
                        // Null entries are skipped, so their slot in listCachedReport stays null.
                        if (baseMountedBusinessObject != null)
                        {
                            // The using block disposes the report at the end of each item.
                            // CreateDocument below runs inside the block, so the report is still
                            // alive while its pages are built.
                            using (BaseMountedXtraReport baseMountedXtraReportBME = new BaseMountedXtraReport())
                            {
                                baseMountedXtraReportBME.DataSource = this.CreateObjectDataSource(baseMountedBusinessObject);
                                this.ConfigureWatermark(baseMountedXtraReportBME);



                                // Validate returns a list of problem messages. Any message skips
                                // this item: the return leaves only this iteration of the lambda,
                                // and the item's slot stays null.
                                IList<string> exportOptionsBtr = this.ConfigurePdfExportOptions(baseMountedXtraReportBME).Validate();
                                if (exportOptionsBtr.Count > 0)
                                {
                                    Console.WriteLine(String.Join(Environment.NewLine, exportOptionsBtr));
                                    return;
                                }
                                //Do not clear up the storage right away because this document will be used slightly later.
                                CachedReportSource document = new CachedReportSource(baseMountedXtraReportBME, new MemoryDocumentStorage() { ClearOnDispose = true }) { AllowSingleFileExport = false };
                                // Builds the pages into the memory storage now, on this worker
                                // thread, so the continuation only copies finished pages.
                                document.CreateDocument();
                                // List<T> is not thread-safe, so writes are done under this lock.
                                lock (listCachedReport)
                                {
                                    listCachedReport[count] = document;
                                }
                            }

                        }

                    });
                }
                catch (Exception ex1)
                {
                    // Parallel.For wraps failures from its iterations in an AggregateException,
                    // which is caught and logged here. The task then completes normally, and the
                    // continuation still runs with whatever slots were filled.
                    this.applicationLogger.ErrorAsync("Error while creating compare reports - GeneratePDFforAnchorComparison() ", ex1);
                }
            }).ContinueWith(a =>
            {
                // Logic for generating compare reports

                DevExpress.XtraReports.UI.XRTable compareDataTable = this.CreateCompareDataTable(compareAnchorResult.AnchorCompareResultObj);
                // The compare table, graph table and footer are all built from the full result
                // list, before the list is cut to one entry below.
                DevExpress.XtraReports.UI.XRTable graphModelData = this.BuildGraphData(compareAnchorResult.AnchorCompareResultObj);
                XRTable footerByNote = this.GetFooterNotes();

                // A report is made only when a compare table was built and there is at least one
                // result. Otherwise the code jumps straight to resetting the loading state.
                if (compareDataTable != null && compareAnchorResult != null && compareAnchorResult.AnchorCompareResultObj.Count > 0)
                {
                    if (compareAnchorResult.AnchorCompareResultObj.Count > 1)
                    {
                        // Keeps only the first result. For example, with 4 results RemoveRange(1,
                        // 3) leaves index 0. This changes the caller's list in place.
                        compareAnchorResult.AnchorCompareResultObj.RemoveRange(1, compareAnchorResult.AnchorCompareResultObj.Count - 1);
                    }
                    // The report receives the tables that were built before the trim, so its body
                    // still shows every compared anchor.
                    using (CBPMultipleAnchorsCompareXtraReport cbpMultipleAnchorsCompareXtraReport = new CBPMultipleAnchorsCompareXtraReport(compareDataTable, graphModelData, footerByNote))
                    {
                        // The report's header fields are read from the one remaining result.
                        cbpMultipleAnchorsCompareXtraReport.DataSource = this.CreateObjectDataSource(compareAnchorResult.AnchorCompareResultObj);
                        // The compare report uses its own watermark setup, separate from the
                        // per-item ConfigureWatermark above.
                        this.ConfigureWatermarkCompareReport(cbpMultipleAnchorsCompareXtraReport);
                        // The file name is the temp folder path, then Globals.Default.DesignName,
                        // an underscore, a timestamp and ".pdf". The timestamp's "hh" is the
                        // 12-hour hour, and "FFF" drops trailing zero digits of the milliseconds.
                        var compareReportPath = (System.IO.Path.GetTempPath() + Globals.Default.DesignName + "_" + DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf");
                        this.applicationLogger.DebugAsync("BME - Compare anchor PDF file path: " + compareReportPath);
                        // The compare report is checked with ConfigureDetailedPdfExportOptions,
                        // not the per-item options. If any message comes back, no PDF is written,
                        // but the loading state is still reset at the end.
                        var exportOptionsMultiAnchor = this.ConfigureDetailedPdfExportOptions(cbpMultipleAnchorsCompareXtraReport).Validate();
                        if (exportOptionsMultiAnchor.Count > 0)
                        {
                            Console.WriteLine(String.Join(Environment.NewLine, exportOptionsMultiAnchor));
                        }
                        else
                        {

                            using (CachedReportSource documentCompare = new CachedReportSource(cbpMultipleAnchorsCompareXtraReport, new MemoryDocumentStorage() { ClearOnDispose = true }) { Report = cbpMultipleAnchorsCompareXtraReport, AllowSingleFileExport = false })
                            {

                                // Builds the compare report's own pages first, so they come before
                                // every appended page in the PDF.
                                documentCompare.CreateDocument();
                                // The loop runs over listCachedReport in listBME order. Slots of
                                // skipped or dropped entries are null and are passed over.
                                for (int i = 0; i < listCachedReport.Count; i++)
                                {
                                    var cachedReportSource = listCachedReport[i];

                                    if (cachedReportSource != null)
                                    {
                                        // Pages are added to documentCompare's own document, so
                                        // they end up in the PDF exported below.
                                        documentCompare.ModifyDocument(x => x.AddPages(listCachedReport[i].PrintingSystem.Pages));
                                    }
                                }
                                // Writes every page of documentCompare to the temp path, with the
                                // appended pages of each cached report after the compare pages.
                                documentCompare.PrintingSystem.ExportToPdf(compareReportPath);
                                // Invoke blocks this background thread until the UI thread has
                                // opened the file. The viewer belongs to the UI thread and cannot
                                // be touched from here.
                                Application.Current.Dispatcher.Invoke(() =>
                                {
                                    this.OpenDocumentContainerPDF(compareReportPath);
                                    // Code to open or interact with the file using the correct thread
                                });
                                // listBME is emptied only on the path that exported a PDF, so the
                                // next comparison starts from an empty list.
                                this.listBME.Clear();
                                for (int i = 0; i < listCachedReport.Count; i++)
                                {
                                    // Disposes each per-item source. Their storages were created
                                    // with ClearOnDispose, so their cached pages are released
                                    // here.
                                    listCachedReport[i]?.Dispose();

                                }
                                documentCompare?.Dispose();
                            }
                        }
                    }
                }
                // Runs on every path through the continuation, whether or not a PDF was made, so
                // the loading panel is always hidden.
                this.ShowLoadingPanel = false;
                this.Calculating = LocalizedText.Calculating;
                // The name is passed as a string, so the bindings on Calculating are told to read
                // the new text.
                RaisePropertyChanged("Calculating");
            });

        }
        #endregion

        #region Mail Body
        /// <summary>
        /// Starts a background task and returns at once. The task is not awaited, so callers cannot
        /// see when sending ends or whether it failed.
        /// </summary>
        private void SaveAnchorCalculateAll()
        {
            Task.Run(() =>
            {
                // Nothing is built or sent when the Environment app setting equals "Beta".
                if (ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    CompareAnchorDetails compareAnchorRequests = new CompareAnchorDetails();
                    DesignAnalyticsRequest designAnalyticsRequest = new DesignAnalyticsRequest();
                    Repository serializeObjectToXml = new Repository();

                    // One new GUID per call. Every anchor sent by this loop carries it, and so
                    // does every design analytics request, so all records of one run can be
                    // grouped.
                    compareAnchorRequests.CompareID = Guid.NewGuid().ToString();
                    if (compareAnchorRequests.CompareID != null)
                    {
                        // compareAnchorRequests and designAnalyticsRequest are single objects.
                        // Each pass overwrites their fields and sends them again, so each send
                        // reflects only the current anchor.
                        for (int i = 0; i < SelectedAnchorsLst.Count; i++)
                        {
                            // Each pass reads the same CMU wall object from
                            // MasonryCMUWall.Instance. The clone is serialized, and the original
                            // supplies the email, IDs, dates and name.
                            CMUWallBusinessObject _BusinessObject = MasonryCMUWall.Instance._CMUWallBusinessObject;
                            CMUWallBusinessObject _BusinessObjectattached = ObjectCopier.Clone(MasonryCMUWall.Instance._CMUWallBusinessObject);


                            var xml = serializeObjectToXml.SerializeToXml(_BusinessObjectattached);
                            string email = _BusinessObject.Email;
                            designAnalyticsRequest.DesignFileId = _BusinessObject.FileUniqueID;
                            // Encoding.Default is used, so the bytes depend on the platform's
                            // default text encoding.
                            var designByte = Encoding.Default.GetBytes(xml);
                            designAnalyticsRequest.DesignFile = designByte;
                            designAnalyticsRequest.CreatedOn = ConvertData(_BusinessObject.FileCreatedDate);
                            designAnalyticsRequest.UpdatedOn = ConvertData(_BusinessObject.FileUpdatedDate);
                            designAnalyticsRequest.DesignFileName = _BusinessObject.DesignName;
                            designAnalyticsRequest.TriggerPoint = 4;
                            designAnalyticsRequest.ApplicationName = "TORMEREX";
                            designAnalyticsRequest.CompareID = compareAnchorRequests.CompareID;
                            // Emails that contain "zenbetix", checked without regard to case, are
                            // sent as test records with an empty FileAnalyticsID.
                            if (email.ToLower().Contains("zenbetix"))
                            {
                                designAnalyticsRequest.IsTesting = true;
                                // Test records store ReadType.Test as its integer value.
                                designAnalyticsRequest.IsRead = Convert.ToInt32(ReadType.Test);
                                designAnalyticsRequest.FileAnalyticsID = String.Empty;
                            }
                            else
                            {
                                if (ConfigurationManager.AppSettings["Environment"] != "Beta")
                                {
                                    // AssignMasonryRequest fills the request from the wall object.
                                    // The FileAnalyticsID it leaves behind decides the IsRead
                                    // value below.
                                    AssignMasonryRequest(_BusinessObject, designAnalyticsRequest);

                                    // IsRead stays null when a FileAnalyticsID is present.
                                    // Otherwise it is set to ReadType.Read.
                                    if (!String.IsNullOrEmpty(designAnalyticsRequest.FileAnalyticsID))
                                    {
                                        designAnalyticsRequest.IsRead = null;
                                    }
                                    else
                                    {
                                        designAnalyticsRequest.IsRead = (int)ReadType.Read;
                                    }
                                }

                            }
                            compareAnchorRequests.AnchorBrandId = SelectedAnchorsLst[i].AnchorBrandId;
                            compareAnchorRequests.AnchorBrandName = SelectedAnchorsLst[i].AnchorBrand;
                            compareAnchorRequests.AnchorFamilyID = SelectedAnchorsLst[i].AnchorFamilyId;
                            compareAnchorRequests.AnchorFamilyName = SelectedAnchorsLst[i].AnchorFamily;
                            compareAnchorRequests.AnchorGroupId = SelectedAnchorsLst[i].AnchorGroupId;
                            compareAnchorRequests.AnchorGroupName = SelectedAnchorsLst[i].AnchorGroup;
                            compareAnchorRequests.AnchorTypeID = SelectedAnchorsLst[i].AnchorTypeId;
                            compareAnchorRequests.AnchorTypeName = SelectedAnchorsLst[i].AnchorType;
                            compareAnchorRequests.AnchorDisplaySize = SelectedAnchorsLst[i].AnchorDisplaySize;
                            compareAnchorRequests.Diameter = SelectedAnchorsLst[i].Diameter;
                            // Parses with the current culture and allows only digits and a decimal
                            // point. For example, "12.5" gives 12.5 under a culture that uses "."
                            // as its decimal separator. A sign, a thousands separator or an empty
                            // string throws FormatException, which ends the loop for the remaining
                            // anchors.
                            compareAnchorRequests.Embedment = double.Parse(SelectedAnchorsLst[i].Embedment, NumberStyles.AllowDecimalPoint);
                            // Anchors of these five family IDs report A_Hmin as Hmin. Anchors of
                            // every other family report Hmin.
                            if (SelectedAnchorsLst[i].AnchorFamilyId == 20 || SelectedAnchorsLst[i].AnchorFamilyId == 36 || SelectedAnchorsLst[i].AnchorFamilyId == 37 || SelectedAnchorsLst[i].AnchorFamilyId == 38 || SelectedAnchorsLst[i].AnchorFamilyId == 72)
                            {
                                compareAnchorRequests.Hmin = SelectedAnchorsLst[i].A_Hmin;
                            }
                            else
                            {
                                compareAnchorRequests.Hmin = SelectedAnchorsLst[i].Hmin;
                            }
                            // For group 3, Cmin and Smin come from the attributes of
                            // selectedCIPAanchorForce.Anchor, not from the list entry. Every
                            // group-3 anchor in the loop therefore gets the same two values.
                            if (SelectedAnchorsLst[i].AnchorGroupId == 3)
                            {
                                compareAnchorRequests.Cmin = selectedCIPAanchorForce.Anchor.Attributes.MinSpacing;
                                compareAnchorRequests.Smin = Convert.ToDouble(selectedCIPAanchorForce.Anchor.Attributes.MinEdging);
                            }
                            else
                            {
                                compareAnchorRequests.Cmin = SelectedAnchorsLst[i].Cmin;
                                compareAnchorRequests.Smin = SelectedAnchorsLst[i].Smin;
                            }
                            if (ConfigurationManager.AppSettings["Environment"] != "Beta")
                            {
                                // For each anchor, the anchor details are sent first, then the
                                // design analytics data.
                                InsertAnchorDetails(compareAnchorRequests);
                                SendDesignAnalyticsData(designAnalyticsRequest);
                            }
                        }
                    }
                    else
                    {
                        // Logs the failure and sends nothing for any anchor.
                        applicationLogger.ErrorAsync("CompareID not generated");
                    }
                }
            });
        }
        #endregion
    }
}
