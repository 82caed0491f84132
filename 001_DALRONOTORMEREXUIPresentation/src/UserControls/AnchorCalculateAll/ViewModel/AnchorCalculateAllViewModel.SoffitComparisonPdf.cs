/*
 * Builds one PDF that compares several anchor results and appends a detailed report for each
 * soffit-of-deck member, then opens it on the UI thread; it also sends design analytics for a set
 * of selected anchors. Member reports are rendered in parallel into a list whose slots match the
 * positions in listSODM. A continuation then renders the comparison report, appends the member
 * pages, exports to a temporary file and clears listSODM. Both methods do their work on
 * thread-pool tasks and return before that work finishes, sharing listSODM, the current
 * rectangular slab business object and selectedCIPAanchorForce.
 */
using BusinessObjects.BusinessObjects;

using DevExpress.Mvvm.UI;
using DevExpress.XtraCharts;
using DevExpress.XtraPrinting.Caching;
using DevExpress.XtraReports.UI;
using DevExpress.XtraRichEdit.Layout.Engine;

using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorageIntoDeckMembers;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.Services.Request;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML;
using DALRONO.TORMEREX.UIPresentation.Reports.CBP;
using DALRONO.TORMEREX.UIPresentation.Reports.Deck;

using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection.Emit;
using System.Text;
using System.Threading.Tasks;
using System.Windows;

using Point = System.Windows.Point;
using RectangularSlabBusinessLogic = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel
{
    /// <summary>
    /// Anchor Calculate All View Model Class
    /// </summary>
    public partial class AnchorCalculateAllViewModel : AnchorCalculateAllViewModelBase, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Returns at once; the PDF and the loading-panel reset happen later in the continuation.
        /// listSODM must already hold the calculations to print and must stay unchanged until the
        /// continuation has run, because both tasks read it by position.
        /// </summary>
        private void GeneratePDFforAnchorComparisonSODM(CompareAnchorResult compareAnchorResult)
        {
            // Pre-sized with nulls so each parallel iteration assigns its own index instead of
            // adding; for example, three members give slots 0, 1 and 2, filled in whatever order
            // the iterations finish.
            var listCachedReport = new List<CachedReportSource>(new CachedReportSource[listSODM.Count]);
            var tasksAnchorCalculationSODMReport = Task.Factory.StartNew(() =>
            {
                // An exception from Parallel.For arrives as an AggregateException and is only
                // logged, so the continuation still runs and builds the comparison from whichever
                // slots were filled.
                try
                {
                    // Each member report is built on its own worker thread; only the shared list
                    // is touched under a lock. A member whose export options fail validation is
                    // skipped, so the cached list holds a null entry at that member's index.
                    Parallel.For(0, listSODM.Count, (int count) =>
                    {
                        var calculationSODM = listSODM[count];

                        // A null calculation leaves its slot null, so it contributes no pages
                        // later.
                        if (calculationSODM != null)
                        {
                            using (var reportSODM = new SoffitOfDeckMemberXtraReport())
                            {
                                reportSODM.DataSource = CreateObjectDataSource(calculationSODM);
                                ConfigureWatermark(reportSODM);
                                // Options are checked before rendering; any validation message
                                // means this member gets no cached document.
                                var options = this.ConfigurePdfExportOptions(reportSODM);
                                var devMessages = options.Validate();

                                if (devMessages.Count > 0)
                                {
                                    Console.WriteLine(string.Join(Environment.NewLine, devMessages));

                                    // Leaves only this iteration of the loop body, so the other
                                    // members are still processed.
                                    return;
                                }

                                var storage = new MemoryDocumentStorage { ClearOnDispose = true };

                                var source = new CachedReportSource(reportSODM, storage) { AllowSingleFileExport = false };

                                // Renders the pages now on this worker thread, so the continuation
                                // only has to copy finished pages.
                                source.CreateDocument();

                                // List<T> is not thread-safe, so writes from the parallel iterations
                                // are serialized here.
                                lock (listCachedReport)
                                {
                                    listCachedReport[count] = source;
                                }
                            }
                        }
                    });
                }
                catch (Exception ex)
                {
                    applicationLogger.ErrorAsync("Error while creating compare reports - GeneratePDFforAnchorComparisonSODM() ", ex);
                }
            });

            // No continuation options are passed, so this runs after the first task ends whether
            // it completed or faulted.
            var tasksAnchorComparisonPDF = tasksAnchorCalculationSODMReport.ContinueWith(t =>
            {
                // Table, graph data and footer notes are computed from the whole result list
                // before the checks below.
                var compareReportTable = CreateCompareDataTable(compareAnchorResult.AnchorCompareResultObj);

                var comparedata = BuildGraphData(compareAnchorResult.AnchorCompareResultObj);

                var footerNotes = GetFooterNotes();

                // The table and graph data are built from the full result list before it is cut
                // down below.
                if (compareReportTable != null && compareAnchorResult != null && compareAnchorResult.AnchorCompareResultObj.Count > 0)
                {
                    if (compareAnchorResult.AnchorCompareResultObj.Count > 1)
                    {
                        // Keeps only the first result as the report's data source; for example,
                        // five results become one by removing four items starting at index 1. This
                        // changes the caller's list in place.
                        compareAnchorResult.AnchorCompareResultObj.RemoveRange(1, compareAnchorResult.AnchorCompareResultObj.Count - 1);
                    }

                    // The report receives the table, graph data and footer notes built from all
                    // results, while its data source holds the single remaining result.
                    using (var reportAnchorComparison = new CBPMultipleAnchorsCompareXtraReport(compareReportTable, comparedata, footerNotes))
                    {
                        reportAnchorComparison.DataSource = CreateObjectDataSource(compareAnchorResult.AnchorCompareResultObj);

                        ConfigureWatermarkCompareReport(reportAnchorComparison);

                        // Name is the temp folder, the design name, an underscore and a timestamp
                        // whose hour uses the 12-hour clock and whose fraction has up to three
                        // digits.
                        string compareReportPath = Path.GetTempPath() + Globals.Default.DesignName + "_" + DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf";

                        applicationLogger.DebugAsync("SODM - Compare anchor PDF file path: " + compareReportPath, null);

                        var compareReportOptions = this.ConfigureDetailedPdfExportOptions(reportAnchorComparison);

                        var devmessages = compareReportOptions.Validate();

                        // When validation fails nothing is exported or opened, but the loading
                        // panel is still cleared below.
                        if (devmessages.Count > 0)
                        {
                            Console.WriteLine(string.Join(Environment.NewLine, devmessages));
                        }
                        else
                        {
                            var storage = new MemoryDocumentStorage { ClearOnDispose = true };

                            var source = new CachedReportSource(reportAnchorComparison, storage) { Report = reportAnchorComparison, AllowSingleFileExport = false };

                            // The comparison pages are rendered first, so member pages follow them
                            // in the final document.
                            source.CreateDocument();

                            // Member pages are appended in the order of listSODM, since each cached
                            // source sits at its member's index; a null member or a skipped member
                            // adds no pages.
                            for (int i = 0; i < listCachedReport.Count; i++)
                            {
                                CachedReportSource caching = listCachedReport[i];

                                var list = listSODM[i];

                                // A slot is used only when both the member and its cached source
                                // are present.
                                if (list != null && caching != null)
                                {
                                    // ModifyDocument appends the member's rendered pages to the
                                    // comparison document.
                                    source.ModifyDocument(x => x.AddPages(caching.PrintingSystem.Pages));
                                }
                            }

                            // Exported only after all member pages have been appended.
                            source.PrintingSystem.ExportToPdf(compareReportPath);

                            // Opening the document touches the UI, so it is marshalled to the
                            // dispatcher thread and this continuation waits for it.
                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                OpenDocumentContainerPDF(compareReportPath);
                            });

                            //dispose the cached calculation reports
                            listSODM.Clear();

                            // Null slots left by skipped members are passed over by the
                            // null-conditional call.
                            for (int i = 0; i < listCachedReport.Count; i++)
                            {
                                listCachedReport[i]?.Dispose();
                            }

                            source?.Dispose();
                        }
                    }
                }

                // Also reached when validation failed or no table was built, so the panel is
                // hidden and the Calculating text reset in those cases too.
                ShowLoadingPanel = false;

                Calculating = DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.Calculating;

                // Raised by name so bindings to Calculating pick up the reset text.
                RaisePropertyChanged("Calculating");
            });
        }

        /// <summary>
        /// Starts a background task that, outside the Beta environment, sends one analytics request
        /// and one anchor detail record per selected anchor, all sharing one new CompareID.
        /// </summary>
        private void SendDesignAnalyticsInfo(List<AnchorData> SelectedAnchorsLst, TORMEREXMessageBox Msg = null)
        {
            var SendAnalyticsInfo = Task.Factory.StartNew(() =>
            {
                // The environment setting is read from the application configuration; with "Beta"
                // nothing at all is sent.
                if (ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    CompareAnchorDetails AnchorDataItem = new CompareAnchorDetails();

                    DesignAnalyticsRequest designAnalyticsRequest = new DesignAnalyticsRequest();
                    Repository _repository = new Repository();

                    // One GUID per call groups every anchor of this comparison.
                    AnchorDataItem.CompareID = Guid.NewGuid().ToString();

                    if (AnchorDataItem.CompareID != null)
                    {
                        for (int i = 0; i < SelectedAnchorsLst.Count; i++)
                        {
                            var rectangularSlab = RectangularSlabBusinessLogic.Instance._rectangularSlabBusinessObject;
                            // The slab is cloned and serialized to XML on each iteration; since
                            // the same slab is read each time, every request carries the same
                            // design file.
                            RectangularSlabBusinessObject rectanglarslab = ObjectCopier.Clone(RectangularSlabBusinessLogic.Instance._rectangularSlabBusinessObject);
                            string serializedrectanglarslabPayload = _repository.SerializeToXml(rectanglarslab);

                            var Email = rectangularSlab.Email;

                            designAnalyticsRequest.DesignFileId = rectangularSlab.FileUniqueID;

                            // The bytes use Encoding.Default, so the payload's encoding depends on
                            // the machine's default.
                            byte[] designFileByteArray = Encoding.Default.GetBytes(serializedrectanglarslabPayload);

                            designAnalyticsRequest.DesignFile = designFileByteArray;

                            designAnalyticsRequest.CreatedOn = ConvertData(rectangularSlab.FileCreatedDate);

                            designAnalyticsRequest.UpdatedOn = ConvertData(rectangularSlab.FileUpdatedDate);

                            designAnalyticsRequest.DesignFileName = rectangularSlab.DesignName;

                            // The request object is reused across iterations, and each field set
                            // here is overwritten on every pass before sending.
                            designAnalyticsRequest.TriggerPoint = 4;
                            designAnalyticsRequest.ApplicationName = "TORMEREX";

                            designAnalyticsRequest.CompareID = AnchorDataItem.CompareID;

                            // An email containing this text in any case marks the request as
                            // testing and clears FileAnalyticsID; otherwise AssignCBPRequest fills
                            // the request and IsRead becomes null when an ID was set, else 0.
                            if (Email.ToLower().Contains("examplevendor"))
                            {
                                designAnalyticsRequest.IsTesting = true;
                                designAnalyticsRequest.IsRead = 2;
                                designAnalyticsRequest.FileAnalyticsID = string.Empty;
                            }
                            else
                            {
                                if (ConfigurationManager.AppSettings["Environment"] != "Beta")
                                {
                                    AssignCBPRequest(rectangularSlab, designAnalyticsRequest);
                                    if (!string.IsNullOrEmpty(designAnalyticsRequest.FileAnalyticsID))
                                    {
                                        designAnalyticsRequest.IsRead = null;
                                    }
                                    else
                                    {
                                        designAnalyticsRequest.IsRead = 0;
                                    }
                                }

                            }

                            // The same detail object is reused, so its fields are overwritten for
                            // each anchor before it is inserted.
                            AnchorDataItem.AnchorBrandId = SelectedAnchorsLst[i].AnchorBrandId;
                            AnchorDataItem.AnchorBrandName = SelectedAnchorsLst[i].AnchorBrand;
                            AnchorDataItem.AnchorFamilyID = SelectedAnchorsLst[i].AnchorFamilyId;
                            AnchorDataItem.AnchorFamilyName = SelectedAnchorsLst[i].AnchorFamily;
                            AnchorDataItem.AnchorGroupId = SelectedAnchorsLst[i].AnchorGroupId;
                            AnchorDataItem.AnchorGroupName = SelectedAnchorsLst[i].AnchorGroup;
                            AnchorDataItem.AnchorTypeID = SelectedAnchorsLst[i].AnchorTypeId;
                            AnchorDataItem.AnchorTypeName = SelectedAnchorsLst[i].AnchorType;
                            AnchorDataItem.AnchorDisplaySize = SelectedAnchorsLst[i].AnchorDisplaySize;
                            AnchorDataItem.Diameter = SelectedAnchorsLst[i].Diameter;
                            // Parsing uses the current culture and allows only digits and a
                            // decimal point; for example, "12.5" gives 12.5 where '.' is the
                            // separator, while a sign or thousands separator makes Parse throw
                            // inside the task.
                            AnchorDataItem.Embedment = double.Parse(SelectedAnchorsLst[i].Embedment, System.Globalization.NumberStyles.AllowDecimalPoint);
                            // For these family IDs the minimum thickness comes from A_Hmin instead
                            // of Hmin.
                            if (SelectedAnchorsLst[i].AnchorFamilyId == 20 || SelectedAnchorsLst[i].AnchorFamilyId == 36 || SelectedAnchorsLst[i].AnchorFamilyId == 37 || SelectedAnchorsLst[i].AnchorFamilyId == 38 || SelectedAnchorsLst[i].AnchorFamilyId == 72)
                            {
                                AnchorDataItem.Hmin = SelectedAnchorsLst[i].A_Hmin;
                            }
                            else
                            {
                                AnchorDataItem.Hmin = SelectedAnchorsLst[i].Hmin;
                            }
                            // For group 3 both minimums come from the selected CIP anchor's
                            // attributes instead of the list item.
                            if (SelectedAnchorsLst[i].AnchorGroupId == 3)
                            {
                                AnchorDataItem.Cmin = selectedCIPAanchorForce.Anchor.Attributes.MinSpacing;
                                AnchorDataItem.Smin = selectedCIPAanchorForce.Anchor.Attributes.MinEdging;
                            }
                            else
                            {
                                AnchorDataItem.Cmin = SelectedAnchorsLst[i].Cmin;
                                AnchorDataItem.Smin = SelectedAnchorsLst[i].Smin;
                            }
                            if (ConfigurationManager.AppSettings["Environment"] != "Beta")
                            {
                                // The anchor details are stored before the analytics request for
                                // the same anchor is sent.
                                InsertAnchorDetails(AnchorDataItem);

                                SendDesignAnalyticsData(designAnalyticsRequest);
                            }
                        }

                    }
                    else
                    {
                        // Logged without a thrown error, so the task ends quietly.
                        applicationLogger.ErrorAsync("CompareID not generated");
                    }
                }

            });

        }
    }
}
