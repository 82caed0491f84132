/*
 * Builds one PDF that compares several selected anchors on a masonry CMU wall design. A background
 * task calculates each anchor on its own cloned wall object, validates it, and collects one
 * comparison row in compareAnchorResult and one wall object in the shared listCMUWall. A first
 * continuation renders each collected wall into a cached detail report in parallel, keeping anchor
 * order by index. A second continuation builds the comparison tables, appends the detail pages
 * after the comparison pages, exports to a temp PDF, opens it on the UI thread and finally hides
 * the loading panel.
 */
using BusinessObjects.BusinessObjects;
using DevExpress.XtraPrinting.Caching;
using DevExpress.XtraReports.UI;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CalculateAll;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.Calculations;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.DataAccess.Helper;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.Reports.Masonary;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using Validators = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations.CommonValidations;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel
{
    using Utility = global::DALRONO.TORMEREX.DataAccess.Helper.Utility;
    public partial class AnchorCalculateAllViewModel : AnchorCalculateAllViewModelBase, INotifyPropertyChanged
    {
        #region Masonry
        /// <summary>
        /// Returns at once; the three steps are chained with ContinueWith, so each starts after the
        /// previous one ends, even if that one faulted. compareAnchorResult and listCachedReport
        /// are captured by the lambdas and carry data from step to step.
        /// </summary>
        public void GeneratePDFforAnchorComparisonCMUWall()
        {
            CompareAnchorResult compareAnchorResult = new CompareAnchorResult();
            List<CachedReportSource> listCachedReport = new List<CachedReportSource>();

            // Runs off the UI thread; the call that builds the report object is sent back to the
            // UI thread through the dispatcher.
            Task task = Task.Factory.StartNew(() =>
            {
                for (int i = 0; i < SelectedAnchorsLst.Count; i++)
                {
                    // An exception for one anchor is logged and shown, and the loop moves on to
                    // the next anchor, which gets no comparison row.
                    try
                    {
                        bool isModified = false;
                        AnchorCompareResultObject compareResult = new AnchorCompareResultObject();
                        // The calculation runs on the result of ObjectCopier.Clone instead of on
                        // the object held by the shared MasonryCMUWall instance.
                        CMUWallBusinessObject cmuWallBusinessObject = ObjectCopier.Clone(MasonryCMUWall.Instance._CMUWallBusinessObject);

                        // ComputeAll takes a collection, so a one-item collection holds just the
                        // current anchor.
                        ObservableCollection<AnchorData> SelectedAnchorsCollection = new ObservableCollection<AnchorData>();
                        SelectedAnchorsCollection.Add(SelectedAnchorsLst[i]);
                        // The ComputeAll instance is not kept; only the work its constructor does
                        // is used.
                        new ComputeAll(cmuWallBusinessObject, SelectedAnchorsCollection, _designM, _force);
                        // calculationResult is kept so its crResult can be copied onto the report
                        // object later, after that object has been replaced.
                        CalculationResult calculationResult = new Mappings().MapVariables(SelectedAnchorsLst[i], _designM, cmuWallBusinessObject);

                        if (!isModified)
                        {
                            Validators.DoMasonryValidationAndErrorChecks(cmuWallBusinessObject);

                            // An invalid design adds a generic InvalidDesign error together with
                            // its key, so Errors and Errorskeys keep the same length and index
                            // order.
                            if (!cmuWallBusinessObject.IsDesignValid)
                            {
                                cmuWallBusinessObject.Errors.Add(DataAccess.Helper.LocalizedTexts.LocalizedText.InvalidDesign);
                                cmuWallBusinessObject.Errorskeys.Add("InvalidDesign");
                            }

                            //add all errors and warnings into one list for display
                            for (int count = 0; count < cmuWallBusinessObject.Errors.Count; count++)
                            {
                                // Errors are merged into ErrorsAndWarnings by text, and an error
                                // whose text is already there is skipped. Errorskeys is read at
                                // the same index, so it must have at least as many entries as
                                // Errors.
                                if (!cmuWallBusinessObject.ErrorsAndWarnings.Any(e => e.Value == cmuWallBusinessObject.Errors[count]))
                                {
                                    // Number continues the existing numbering: with two entries
                                    // already present, the new one gets Number 3.
                                    Warnings warning = new Warnings { Number = cmuWallBusinessObject.ErrorsAndWarnings.Count + 1, Value = cmuWallBusinessObject.Errors[count], Errorparamters = new List<string>(), Key = cmuWallBusinessObject.Errorskeys[count] };
                                    cmuWallBusinessObject.ErrorsAndWarnings.Add(warning);
                                }
                            }

                        }

                        // Design name and date are overwritten for each anchor, so the values from
                        // the last processed anchor remain.
                        compareAnchorResult.DesignName = cmuWallBusinessObject.DesignName;
                        compareAnchorResult.DesignDate = cmuWallBusinessObject.DesignDate;

                        compareResult.AnchorNameWithBrand = SelectedAnchorsLst[i].AnchorBrand + Environment.NewLine + SelectedAnchorsLst[i].AnchorFamily;
                        compareResult.AnchorName = SelectedAnchorsLst[i].AnchorFamily;
                        compareResult.AnchorMaterial = SelectedAnchorsLst[i].AnchorType;
                        compareResult.AnchorDisplaySize = SelectedAnchorsLst[i].AnchorDisplaySize;
                        compareResult.Diameter = SelectedAnchorsLst[i].Diameter;
                        // AllowDecimalPoint accepts only digits and a decimal point, parsed with
                        // the current culture. "12.5" gives 12.5, while a sign, a thousands
                        // separator or an empty string throws and sends this anchor to the catch
                        // block.
                        compareResult.NominalEmbedment = double.Parse(SelectedAnchorsLst[i].Embedment, System.Globalization.NumberStyles.AllowDecimalPoint);
                        compareResult.EffectiveEmbedment = SelectedAnchorsLst[i].Hef;
                        compareResult.ConcreteState = cmuWallBusinessObject.IsMasonryCracking == true ? LocalizedText.Cracked : LocalizedText.UnCracked;
                        // Validity comes from the anchor's own IsValidAnchor text compared with
                        // the localized Valid text, not from the validation just run.
                        compareResult.IsDesignValid = SelectedAnchorsLst[i].IsValidAnchor == LocalizedText.Valid ? true : false;

                        // Takes the first run of digits and dots in the unit strength name: "1500
                        // psi" gives 1500. With no match, or with a run that doesn't parse, the
                        // strength stays 0.
                        var match = Regex.Match(cmuWallBusinessObject.SelectedMasonryUnitStrength.Name, @"[\d.]+");
                        var concreteStrength = 0.0;
                        if (match.Success)
                        {
                            double.TryParse(match.Value, out concreteStrength);
                        }

                        compareResult.ConcreteStrength = concreteStrength;
                        compareResult.SeismicDesign = cmuWallBusinessObject.SelectedLoadState.Name;

                        // Group id 1 takes Hmin and the edge and spacing minimums from the wall
                        // object, and reads approval data from the mechanical properties. It
                        // prefers the properties on the selected anchor size and falls back to the
                        // anchor's own.
                        if (SelectedAnchorsLst[i].AnchorGroupId == 1)
                        {
                            var mechanicalAnchorProperties = cmuWallBusinessObject.SelectedAnchorSize?.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors ?? SelectedAnchorsLst[i].MechanicalAdditionalProperties;
                            compareResult.Hmin = cmuWallBusinessObject.Hmin;

                            compareResult.Cmin = cmuWallBusinessObject.A_Cmin;
                            compareResult.Smin = cmuWallBusinessObject.A_Smin;
                            // The effective embedment set earlier from Hef is replaced by
                            // EmbedmentEffective when mechanical properties exist.
                            compareResult.EffectiveEmbedment = mechanicalAnchorProperties?.EmbedmentEffective ?? SelectedAnchorsLst[i].Hef;

                            if (mechanicalAnchorProperties is not null)
                            {
                                // Tabs are removed from the abbreviation and the joined text is
                                // trimmed: "ABC\t" with number "123" gives "ABC 123", and if both
                                // are missing Approval is an empty string.
                                var division = mechanicalAnchorProperties.OrganizationAbbreviation?.Replace("\t", string.Empty) ?? string.Empty;

                                var number = (mechanicalAnchorProperties.Approval ?? mechanicalAnchorProperties.ApprovalReportNumber) ?? string.Empty;

                                compareResult.Approval = $"{division} {number}".Trim();
                                compareResult.Issued = mechanicalAnchorProperties.ApprovalStartDate;
                                compareResult.AnchorImageId = mechanicalAnchorProperties.ImageId;
                                compareResult.AnchorImage = CommonDBHelper.LoadImageOnImageId(compareResult.AnchorImageId);
                            }
                        }
                        else if (SelectedAnchorsLst[i].AnchorGroupId == 2)
                        {
                            // Group id 2 needs adhesive properties. If the anchor has none,
                            // GetAdditionalValuesForAdhesive is called on the one-anchor
                            // collection and the list is read again.
                            var additionalProperties = SelectedAnchorsLst[i].AdhesiveAdditionalPropertiesList;
                            if (additionalProperties is null || additionalProperties.Count == 0)
                            {
                                GetAdditionalValuesForAdhesive(SelectedAnchorsCollection);
                                additionalProperties = SelectedAnchorsLst[i].AdhesiveAdditionalPropertiesList;
                            }

                            // If the list is still empty, the anchor is skipped after a message:
                            // no comparison row and no wall object are added for it, so it gets no
                            // detail pages.
                            if (additionalProperties is null || additionalProperties.Count == 0)
                            {
                                WPFMessageBox.Show(LocalizedText.Reports, LocalizedText.ReportGenerationHoleConditionError, WPFMessageBoxButtons.OK);
                                continue;
                            }
                            // Picks the entry whose hole condition matches the wall's borehole
                            // moisture level, or else the first entry, and stores that choice back
                            // on the anchor.
                            var temp = additionalProperties.FirstOrDefault(x => x.HoleConditionID == cmuWallBusinessObject.SelectedBoreholeMoistureLevel.Value) ?? additionalProperties.First();
                            SelectedAnchorsLst[i].AdhesiveAdditionalProperties = temp;
                            compareResult.Cmin = temp.EdgeMin;
                            compareResult.Smin = temp.SpacingMin;
                            compareResult.Hmin = Utility.Calc_Hmins_ADH_Masonry(temp.DrillBitID, compareResult.NominalEmbedment, temp.NominalDiameter);
                            // The effective embedment is the nominal embedment rounded to two
                            // places, so 3.256 gives 3.26.
                            compareResult.EffectiveEmbedment = Math.Round(compareResult.NominalEmbedment, 2);
                            var division = temp.OrganizationAbbreviation?.Replace("\t", string.Empty) ?? string.Empty;

                            compareResult.Approval = $"{division} {temp.Approval ?? string.Empty}".Trim();
                            compareResult.Issued = temp.ApprovalStartDate;
                            compareResult.AnchorImageId = temp.ImageId;
                            compareResult.AnchorImage = CommonDBHelper.LoadImageOnImageId(compareResult.AnchorImageId);
                        }

                        // Utilization texts end in a percent sign that is stripped before parsing,
                        // so "85.3%" gives 85.3. An empty text, or one that is only "%", gives
                        // positive infinity; any other non-numeric text throws into the catch
                        // block.
                        compareResult.TensionUtilizitaion = SelectedAnchorsLst[i].OutputValue1.TrimEnd('%') != string.Empty ? Double.Parse(SelectedAnchorsLst[i].OutputValue1.TrimEnd('%')) : Double.PositiveInfinity;
                        compareResult.ShearUtilizitaion = SelectedAnchorsLst[i].OutputValue2.TrimEnd('%') != string.Empty ? Double.Parse(SelectedAnchorsLst[i].OutputValue2.TrimEnd('%')) : Double.PositiveInfinity;
                        compareResult.CombinationUtilizitaion = SelectedAnchorsLst[i].OutputValue3.TrimEnd('%') != string.Empty ? Double.Parse(SelectedAnchorsLst[i].OutputValue3.TrimEnd('%')) : Double.PositiveInfinity;
                        // A brand id of 3 also sets a global footer flag; with several anchors,
                        // the last processed anchor decides its value.
                        compareResult.IsHiltiAnchorSelected = SelectedAnchorsLst[i].AnchorBrandId == 3;
                        Globals.Default.IsHiltiFooteronCoverPage2 = compareResult.IsHiltiAnchorSelected;
                        // GetBusinessObjectforAttahedReportCMUWall runs on the UI thread, and its
                        // result replaces the working object. The lines below write this anchor's
                        // values onto that returned object.
                        cmuWallBusinessObject = Application.Current.Dispatcher.Invoke(() => GetBusinessObjectforAttahedReportCMUWall(SelectedAnchorsLst[i], cmuWallBusinessObject));

                        cmuWallBusinessObject.SelectedAnchor.Image = compareResult.AnchorImage;
                        cmuWallBusinessObject.SelectedHnom.Value = double.Parse(SelectedAnchorsLst[i].Embedment, System.Globalization.NumberStyles.AllowDecimalPoint);
                        cmuWallBusinessObject.Hef = Math.Round(double.Parse(SelectedAnchorsLst[i].Embedment, System.Globalization.NumberStyles.AllowDecimalPoint), 2);
                        cmuWallBusinessObject.IsDesignValid = SelectedAnchorsLst[i].IsValidAnchor == LocalizedText.Valid ? true : false;
                        cmuWallBusinessObject.Result.crResult = calculationResult.crResult;
                        // A valid anchor's report carries no errors or warnings; an invalid one
                        // keeps the merged list built above.
                        if (cmuWallBusinessObject.IsDesignValid)
                        {
                            cmuWallBusinessObject.ErrorsAndWarnings.Clear();
                        }

                        // listCMUWall is shared with the rendering step, and its index order sets
                        // the order of the detail pages in the PDF.
                        listCMUWall.Add(cmuWallBusinessObject);

                        WarningsandRemarksforReport.WarningsandRemarksforMasonry(cmuWallBusinessObject);

                        var tensionGraphDataList = SelectedAnchorsLst[i].TensionGraphdataProperties;
                        var shearGraphDataList = SelectedAnchorsLst[i].ShearGraphdataProperties;

                        // Takes the maximum utilization of each graph list, or 0 when the list is
                        // null or empty.
                        var maxTensionUtilization = tensionGraphDataList?.Count > 0 ? tensionGraphDataList?.Max(t => t.Utilization) : 0;
                        var maxShearUtilization = shearGraphDataList?.Count > 0 ? shearGraphDataList?.Max(t => t.Utilization) : 0;

                        if (SelectedAnchorsLst[i].TensionGraphdataProperties != null)
                        {
                            foreach (var tension in SelectedAnchorsLst[i].TensionGraphdataProperties)
                            {
                                // Every entry equal to the maximum overwrites the capacity and
                                // design proof, so with ties the last such entry wins. An infinite
                                // capacity is reported as 0.
                                if (tension.Utilization == maxTensionUtilization)
                                {
                                    var capacity = tension.Capacity == double.PositiveInfinity || tension.Capacity == Double.PositiveInfinity ? 0 : tension.Capacity;
                                    compareResult.TensionCapacity = capacity;
                                    compareResult.TensionDesignProof = tension.DesignProof;
                                }
                            }
                        }
                        if (SelectedAnchorsLst[i].ShearGraphdataProperties != null)
                        {
                            foreach (var shear in SelectedAnchorsLst[i].ShearGraphdataProperties)
                            {
                                if (shear.Utilization == maxShearUtilization)
                                {
                                    var capacity = shear.Capacity == double.PositiveInfinity || shear.Capacity == Double.PositiveInfinity ? 0 : shear.Capacity;
                                    compareResult.ShearCapacity = capacity;
                                    compareResult.ShearDesignProof = shear.DesignProof;
                                }
                            }
                        }

                        compareAnchorResult.ProductVersion = Globals.Default.ApplicationVersion;
                        // The row is added only after every step above has succeeded, so the rows
                        // cover just the anchors that finished.
                        compareAnchorResult.AnchorCompareResultObj.Add(compareResult);
                    }
                    catch (Exception ex)
                    {
                        applicationLogger.ErrorAsync($"Error while calculating compare anchor in GeneratePDFforAnchorComparisonCMUWall. {SelectedAnchorsLst[i].CastInPlaceBoltAdditionalProperties?.OrganizationAbbreviation}", ex);

                        WPFMessageBox.Show(LocalizedText.Error, LocalizedText.CompareAnchorReportError, WPFMessageBoxButtons.OK);
                    }
                }
            }).ContinueWith(a =>
            {
                try
                {
                    // Detail reports are rendered in parallel; each cached report is stored at its
                    // wall's index, so the list keeps anchor order. The lock guards the shared list.
                    listCachedReport.AddRange(new CachedReportSource[listCMUWall.Count]);
                    Parallel.For(0, listCMUWall.Count, count =>
                    {
                        var item = listCMUWall[count];

                        // A null wall leaves its slot in listCachedReport null.
                        if (item is null)
                            return;

                        using (XtraReport rep = GetMasonryCompareAnchorReport())
                        {
                            rep.DataSource = CreateObjectDataSource(item);
                            ConfigureWatermark(rep);
                            var exportOptionsErrors = ConfigurePdfExportOptions(rep).Validate();

                            // If the export options fail validation, the errors go to the console
                            // and this wall's slot stays null, so its pages are left out of the
                            // PDF.
                            if (exportOptionsErrors.Count > 0)
                            {
                                Console.WriteLine(string.Join(Environment.NewLine, exportOptionsErrors));
                                return;
                            }
                            var cachedReport = new CachedReportSource(rep, new MemoryDocumentStorage() { ClearOnDispose = true }) { AllowSingleFileExport = false };
                            // CreateDocument renders the pages now, so the later merge can take
                            // them from the cached report's memory storage.
                            cachedReport.CreateDocument();

                            lock (listCachedReport)
                            {
                                listCachedReport[count] = cachedReport;
                            }
                        }
                    });
                }
                catch (Exception ex)
                {
                    // A failure here can leave some slots null; the final step still runs and
                    // merges whatever was rendered.
                    applicationLogger.ErrorAsync("Error while creating compare reports - GeneratePDFforAnchorComparisonCMUWall() ", ex);
                }
            }).ContinueWith(x =>
            {
                try
                {
                // The comparison and graph tables are built from all rows before the list is
                // trimmed below.
                XRTable compareTable = CreateCompareDataTable(compareAnchorResult.AnchorCompareResultObj);
                XRTable graphTable = BuildGraphData(compareAnchorResult.AnchorCompareResultObj);
                XRTable footerNotes = GetFooterNotes();

                if (compareTable != null && compareAnchorResult != null && compareAnchorResult.AnchorCompareResultObj.Count > 0)
                {
                    // Once the tables are built, only the first row is kept, and that one-row
                    // object becomes the comparison report's data source.
                    if (compareAnchorResult.AnchorCompareResultObj.Count > 1)
                    {
                        compareAnchorResult.AnchorCompareResultObj.RemoveRange(1, compareAnchorResult.AnchorCompareResultObj.Count - 1);
                    }

                    using (MasonryCompareAnchorTable designCompareReport = new MasonryCompareAnchorTable(compareTable, graphTable, footerNotes))
                    {
                        designCompareReport.DataSource = CreateObjectDataSource(compareAnchorResult);

                        ConfigureWatermarkCompareReport(designCompareReport);

                        // The file path is the temp folder, the global design name and a
                        // timestamp; hh is a 12-hour clock and FFF drops trailing zeros.
                        var compareReportPath = Path.GetTempPath() +
                                                DALRONO.TORMEREX.Shared.Globals.Default.DesignName +
                                                "_" +
                                                DateTime.Now.ToString("yyyyMMddhhmmssFFF") +
                                                ".pdf";
                        applicationLogger.DebugAsync($"CBP - Compare anchor PDF file path: {compareReportPath}");

                        var exportOptionsErrors = ConfigureDetailedPdfExportOptions(designCompareReport).Validate();

                        // Invalid export options mean no PDF is written; the errors only reach the
                        // console, and finally still hides the panel.
                        if (exportOptionsErrors.Count > 0)
                        {
                            Console.WriteLine(string.Join(Environment.NewLine, exportOptionsErrors));
                        }
                        else
                        {
                            //Concatenate PDF using the Printing System Document
                            using (CachedReportSource cachedReport = new CachedReportSource(designCompareReport, new MemoryDocumentStorage() { ClearOnDispose = true }))
                            {
                                cachedReport.Report = designCompareReport;
                                cachedReport.AllowSingleFileExport = false;
                                cachedReport.CreateDocument();

                                for (int i = 0; i < listCachedReport.Count; i++)
                                {
                                    // listCachedReport[i] belongs to listCMUWall[i]; a skipped
                                    // report leaves a null slot.
                                    if (listCMUWall[i] is not null && listCachedReport[i] is not null)
                                    {
                                        // The pages of each rendered detail report are appended
                                        // after the comparison pages, in anchor order.
                                        cachedReport.ModifyDocument(x =>
                                        {
                                            x.AddPages(listCachedReport[i].PrintingSystem.Pages);
                                        });
                                    }
                                }

                                // The merged document is exported once, to the temp path built
                                // above.
                                cachedReport.PrintingSystem.ExportToPdf(compareReportPath);

                                //Open the existing PDF document
                                Application.Current.Dispatcher.Invoke(new Action(() => OpenDocumentContainerPDF(compareReportPath)));

                                // Clearing listCMUWall means the next run starts with no walls
                                // from this one. The detail reports are disposed next, since their
                                // pages are already exported.
                                listCMUWall.Clear();

                                for (int i = 0; i < listCachedReport.Count; i++)
                                {
                                    listCachedReport[i]?.Dispose();
                                }
                            }
                        }
                    }

                }
                }
                catch (Exception ex)
                {
                    // Logs the error and shows the error message; no PDF is opened.
                    applicationLogger.ErrorAsync("Error while exporting compare report - GeneratePDFforAnchorComparisonCMUWall() ", ex);

                    WPFMessageBox.Show(LocalizedText.Error, LocalizedText.CompareAnchorReportError, WPFMessageBoxButtons.OK);
                }
                finally
                {
                    // The loading panel is hidden once this step ends, whether or not a PDF was
                    // produced.
                    ShowLoadingPanel = false;
                    // Resets the Calculating text and notifies bindings through the base class's
                    // RaisePropertyChanged.
                    Calculating = LocalizedText.Calculating;
                    RaisePropertyChanged("Calculating");
                }
            });
        }
        #endregion
    }
}
