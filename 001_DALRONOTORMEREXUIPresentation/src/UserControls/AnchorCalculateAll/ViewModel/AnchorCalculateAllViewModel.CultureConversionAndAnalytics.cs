/*
 * Translates the text properties of an object graph in place, builds the base-mounted anchor
 * comparison report, formats timestamps and sends design and anchor analytics to a remote API.
 * Convert2Eng and Convert2Culture walk an object's public read/write reference-type properties by
 * reflection. Each looks values up through the localization repository, which is fetched lazily
 * into _localizationRepository, writes translated strings back and recurses into nested objects.
 * The Assign*Request methods fill a FileDetailsAPI request and send it through InsertFileDetails;
 * only if the reply text parses as a GUID do they store it as FileAnalyticsID on the
 * DesignAnalyticsRequest, the type SendDesignAnalyticsData posts with a fresh access token. Every
 * remote call is skipped when the Environment app setting equals "Beta".
 */
using DevExpress.Mvvm.Native;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorageIntoDeckMembers;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using static DALRONO.TORMEREX.BusinessLogic.Enums;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Services;
using DALRONO.TORMEREX.Services.Request;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel
{
    public partial class AnchorCalculateAllViewModel : AnchorCalculateAllViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Method to execute English Methode
        /// </summary>
        /// <param name="loopObj"></param>
        private void Convert2Eng(object loopObj)
        {
            // Generic objects are skipped whole, so a List<T> or other generic instance passed
            // here is neither translated nor walked. A null loopObj throws here, before the try,
            // but the recursive call below never passes null because the filter drops properties
            // whose value converts to an empty string.
            if (!loopObj.GetType().IsGenericType)
            {
                try
                {

                    // NonPublic and Static widen the search, but the filter below still keeps only
                    // properties whose getter and setter are public, since GetGetMethod and
                    // GetSetMethod without arguments return public accessors only.
                    BindingFlags flag = BindingFlags.Public |
                              BindingFlags.NonPublic |
                              BindingFlags.Instance |
                              BindingFlags.Static;

                    // Keeps reference-type properties that meet all of these conditions: not byte
                    // arrays or images, current value gives a non-empty string, publicly readable
                    // and writable, not ObservableCollection<T>, and not one of the five excluded
                    // names. Null values and empty strings drop out because Convert.ToString
                    // yields an empty string for them; a nested object without a ToString override
                    // passes, since its text is its type name. ForEach is the sequence extension
                    // from the Mvvm native namespace.
                    loopObj.GetType().GetProperties(flag).Where(pi =>
                    (pi.PropertyType.IsClass && pi.PropertyType != typeof(byte) &&
                    pi.PropertyType != typeof(byte[]) && pi.PropertyType != typeof(System.Drawing.Image)
                    && !string.IsNullOrEmpty(Convert.ToString(pi.GetValue(loopObj))))
                    && (pi.GetGetMethod() != null && pi.GetSetMethod() != null) &&
                    ((!pi.PropertyType.IsGenericType || !(pi.PropertyType.GetGenericTypeDefinition() == typeof(ObservableCollection<>))) &&
                        (pi.Name != "WarningsandRemarksforReport" && pi.Name != "ListLoadwizardDataCollectionfromBO" &&
                        pi.Name != "OutputValue1" && pi.Name != "OutputValue2" && pi.Name != "OutputValue3"))).ForEach(delegate (PropertyInfo property)
                        {
                            try
                            {
                                // The repository is resolved once and cached in the field, so
                                // later properties and every recursive call reuse it.
                                if (_localizationRepository == null)
                                {
                                    _localizationRepository = ServiceLocator.GetRequiredService<ILocalizationRepository>();
                                }

                                var stopwatch = Stopwatch.StartNew();
                                stopwatch.Start();
                                // The lookup runs for every kept property, strings and nested
                                // objects alike, using the value's text as the key.
                                var dt = _localizationRepository.LoadDataToTraslate(Convert.ToString(property.GetValue(loopObj)));
                                stopwatch.Stop();

                                // No rows means the property is left as it is and the walk moves
                                // to the next one; for a nested object this also means it is not
                                // recursed into, so its inner strings stay untranslated unless its
                                // own text has rows.
                                if (dt == null || !dt.Any())
                                {
                                    return;
                                }

                                if (property.PropertyType == typeof(string))
                                {
                                    // Takes the first row that has an English value; if every
                                    // row's English is null the string keeps its current value.
                                    var userSelecteddata = dt.FirstOrDefault(t => t.English != null);
                                    if (userSelecteddata != null)
                                    {
                                        property.SetValue(loopObj, Convert.ChangeType(userSelecteddata.English, property.PropertyType));
                                    }
                                }
                                else
                                {
                                    // The nested object is re-read by name and translated in
                                    // place; being a reference, its changes show through the
                                    // parent without setting the property again.
                                    var newLoopObj = loopObj.GetType().GetProperty(property.Name).GetValue(loopObj);
                                    Convert2Eng(newLoopObj);
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failure on one property is logged and swallowed, so the walk
                                // carries on with the remaining properties.
                                applicationLogger.ErrorAsync("Error in method processing translation for property: " + property.Name, ex);
                            }
                        });
                }
                catch (Exception ex)
                {
                    // Reached by errors outside the per-property handler, such as a property
                    // getter throwing while the filter is enumerated; these are logged and
                    // rethrown to the caller.
                    applicationLogger.ErrorAsync("Error while Convert2Eng :", ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Execute Convert2Culture method
        /// </summary>
        /// <param name="loopObj"></param>
        /// <param name="culture"></param>
        private void Convert2Culture(object loopObj, string culture)
        {
            // Same entry rule and property filter as Convert2Eng; the differences are in how rows
            // are looked up and how errors are handled.
            if (!loopObj.GetType().IsGenericType)
            {
                try
                {
                    BindingFlags flag = BindingFlags.Public |
                              BindingFlags.NonPublic |
                              BindingFlags.Instance |
                              BindingFlags.Static;

                    loopObj.GetType().GetProperties(flag).Where(pi =>
                    (pi.PropertyType.IsClass && pi.PropertyType != typeof(byte) &&
                    pi.PropertyType != typeof(byte[]) && pi.PropertyType != typeof(System.Drawing.Image)
                    && !string.IsNullOrEmpty(Convert.ToString(pi.GetValue(loopObj))))
                    && (pi.GetGetMethod() != null && pi.GetSetMethod() != null) &&
                    ((!pi.PropertyType.IsGenericType || !(pi.PropertyType.GetGenericTypeDefinition() == typeof(ObservableCollection<>))) &&
                    (pi.Name != "WarningsandRemarksforReport" && pi.Name != "ListLoadwizardDataCollectionfromBO" &&
                    pi.Name != "OutputValue1" && pi.Name != "OutputValue2" && pi.Name != "OutputValue3"))).ForEach(delegate (PropertyInfo property)
                    {
                        try
                        {
                            if (_localizationRepository == null)
                            {
                                _localizationRepository = ServiceLocator.GetRequiredService<ILocalizationRepository>();
                            }

                            var stopwatch = Stopwatch.StartNew();
                            stopwatch.Start();

                            if (property.PropertyType == typeof(string))
                            {
                                // Only string properties are looked up, through the culture
                                // lookup; nested objects are recursed into without any lookup of
                                // their own text.
                                var dt = _localizationRepository.LoadDataToTraslateToCulture(Convert.ToString(property.GetValue(loopObj)));
                                stopwatch.Stop();

                                if (dt != null && dt.Any())
                                {
                                    // The first row is used even if its value for this culture is
                                    // null; Convert.ChangeType turns null into null for a string
                                    // target, so the property would be cleared.
                                    var userSelecteddata = dt.FirstOrDefault();
                                    // culture must be the exact name of a public instance property
                                    // on the row type; otherwise GetProperty returns null, the
                                    // GetValue call throws, and the catch below rethrows, ending
                                    // the whole walk.
                                    var translatedValue = userSelecteddata.GetType().GetProperty(culture).GetValue(userSelecteddata, null);
                                    property.SetValue(loopObj, Convert.ChangeType(translatedValue, property.PropertyType));
                                }
                            }
                            else
                            {
                                // Unlike Convert2Eng, every kept non-string property is walked,
                                // whether or not its text has translation rows.
                                var newLoopObj = loopObj.GetType().GetProperty(property.Name).GetValue(loopObj);
                                Convert2Culture(newLoopObj, culture);
                                stopwatch.Stop();

                                // The time logged covers the whole recursive walk of the nested
                                // object, including any deeper levels.
                                applicationLogger.InfoAsync($"Custom translation for property {property.Name} took {stopwatch.ElapsedMilliseconds} ms");
                            }
                        }
                        catch (Exception ex)
                        {
                            // Each level logs the failing property and its value and rethrows, so
                            // one bad property stops the remaining properties at this level and at
                            // every enclosing level, and the caller receives the exception.
                            applicationLogger.ErrorAsync("Error in translating property " + property.Name, ex);

                            //*****for Logging*****
                            if (property.PropertyType == typeof(string))
                            {
                                //property is of string type
                                object value = property.GetValue(loopObj);
                                applicationLogger.ErrorAsync($"Failed to translate string property '{property.Name}' with value: {value}");
                            }
                            else
                            {
                                // For a nested object the logged value is the object's ToString
                                // text.
                                object newLoopObj = loopObj.GetType().GetProperty(property.Name).GetValue(loopObj);
                                applicationLogger.ErrorAsync($"Failed to translate non-string property '{property.Name}' with value: {newLoopObj}");
                            }
                            //*****END*****

                            throw;
                        }
                    });
                }
                catch (Exception ex)
                {
                    // Also reached by the rethrow above, so a failure is logged by the property
                    // handler and again here, once per recursion level.
                    applicationLogger.ErrorAsync("Error while Convert2Culture :", ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Generates the PDF for Anchor Comparison BME.
        /// </summary>
        private async void GeneratePDFforAnchorComparisonBME(List<global::BusinessObjects.BusinessObjects.AnchorData> SelectedAnchorsLst)
        {
            // The report steps run as a chain of task continuations after an empty task; the
            // caller regains control at the await, and because the method is async void its
            // outcome is reported only through the log and message boxes.
            try
            {
                applicationLogger.DebugAsync("Generate report for Generate PDF for BME Anchor Comparison has started");
                string filePath = string.Empty;
                var compareAnchorResult = new CompareAnchorResult();
                compareAnchorResult.AnchorCompareResultObj = new List<AnchorCompareResultObject>();
                CalculationResult FinalResult = new CalculationResult();
                Force Finalforce = new Force();
                CompetitorCalculationResult compCalcResult = new CompetitorCalculationResult();
                AnchorCompareResultObject anchorCompareObj = new AnchorCompareResultObject();
                List<int> pagenumberlist = new List<int>();
                // The file name joins the temp folder, the current design name and a timestamp
                // down to milliseconds, with a 12-hour 'hh' and trailing zero fractions dropped by
                // 'FFF'; both paths are built the same way and passed to the report step.
                string mergedPdfPath = Path.GetTempPath() + Globals.Default.DesignName + "_" + DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf";
                List<string> filepaths = new List<string>();
                string mergedfilePath = Path.GetTempPath() + Globals.Default.DesignName + "_" + DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf";
                List<DevExpress.XtraPrinting.Caching.CachedReportSource> listCachedReport = new List<DevExpress.XtraPrinting.Caching.CachedReportSource>();
                // Each ContinueWith runs when the previous step finishes, whether or not that step
                // returned early, so the early returns below end only their own step and never
                // stop the report step.
                await Task.Run(() =>
                {
                }).ContinueWith((result) =>
                {
                    if (pagenumberlist == null || pagenumberlist.Count == 0)
                    {
                        // If the list is empty, don't continue processing.
                        return;
                    }

                }).ContinueWith((result) =>
                {
                    if (pagenumberlist == null || pagenumberlist.Count == 0)
                    {
                        // If the list is empty, don't continue processing.
                        return;
                    }

                }).ContinueWith((result) =>
                {
                    try
                    {
                        // Report errors are caught inside the continuation, so the awaited chain
                        // completes normally and the outer catch sees only failures from the setup
                        // above.
                        GenerateCAAReport(compareAnchorResult, FinalResult, Finalforce, compCalcResult, anchorCompareObj, mergedPdfPath, mergedfilePath, listCachedReport);
                    }
                    catch (Exception ex)
                    {
                        applicationLogger.ErrorAsync("Error while genarating design pdf:", ex);
                        WPFMessageBox.Show(LocalizedText.Reports, LocalizedText.ReportGenerationError, ex.Message.ToString(), WPFMessageBoxButtons.OK);
                    }
                });
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while genarating design pdf for GeneratePDFforAnchorComparisonBME:", ex);
                WPFMessageBox.Show(LocalizedText.Reports, LocalizedText.ReportGenerationError, ex.Message.ToString(), WPFMessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// Builds the base-mounted comparison report: the rows are those collected for the compared
        /// anchors (this view model's comparison), and the combined PDF is made from them and the
        /// per-anchor reports in listBME.
        /// </summary>
        private void GenerateCAAReport(CompareAnchorResult compareAnchorResult, CalculationResult finalResult, Force finalforce, CompetitorCalculationResult compCalcResult,
            AnchorCompareResultObject anchorCompareObj, string mergedPdfPath, string mergedfilePath, List<DevExpress.XtraPrinting.Caching.CachedReportSource> listCachedReport)
        {
            // this. selects the view model's field rather than the parameter of the same name; the
            // rows are copied into the fresh result object, so the report works on its own list
            // and later additions or removals on the field's list do not reach it.
            compareAnchorResult.AnchorCompareResultObj.AddRange(this.compareAnchorResult.AnchorCompareResultObj);
            GeneratePDFforAnchorComparison(compareAnchorResult);
        }

        /// <summary>
        /// Invokes the ConvertData helper to convert datetimeInfo into date string
        /// </summary>       
        public string ConvertData(System.DateTime datetimeInfo)
        {
            try
            {
                System.DateTime date = datetimeInfo;
                // Builds month/day/year hour:minute:second offset with fixed '/' and ':'
                // separators and a 24-hour clock; for 09:05:03 on a machine at UTC+05:30 the time
                // part reads "09:05:03 +05:30". The 'zzz' offset comes from the local time zone,
                // whatever the Kind of the value.
                return string.Format("{0}/{1}/{2} {3}:{4}:{5} {6}", new object[] {
                            date.ToString("MM"),
                            date.ToString("dd"),
                            date.ToString("yyyy"),
                            date.ToString("HH"),
                            date.ToString("mm"),
                            date.ToString("ss"),
                            date.ToString("zzz")});
            }
            catch (Exception ex)
            {
                // On any formatting error the caller gets an empty string rather than an
                // exception.
                applicationLogger.ErrorAsync("Error occurred during ConvertData", ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// This method is used to assign the RectangularSlabBusinessObject object to Design analytics request object
        /// </summary>
        /// <param name="rectSlabObj"></param>
        /// <param name="ObjDesignAnalyticsModel"></param>
        /// <returns></returns>
        public bool AssignCBPRequest(RectangularSlabBusinessObject rectSlabObj, DesignAnalyticsRequest ObjDesignAnalyticsModel)
        {
            // Starts true and turns false on the beta setting, on a reply that is not a GUID, or
            // on any exception, such as a null SelectedDesignMethod or SelectedDesignPreset; so
            // true means FileAnalyticsID was set.
            bool isDesignAnalyticsFileReadySent = true;
            try
            {
                // A missing Environment setting reads as null, which is not "Beta", so it takes
                // the sending path.
                if (System.Configuration.ConfigurationManager.AppSettings["Environment"] != "Beta")
                {

                    FileDetailsAPI fileDetailRequest = new FileDetailsAPI();
                    fileDetailRequest.DesignFileName = rectSlabObj.DesignName;
                    fileDetailRequest.DesignMethod = rectSlabObj.SelectedDesignMethod.Name.ToString(); // preset 1 or 2
                    fileDetailRequest.DesignPreset = rectSlabObj.SelectedDesignPreset.ToString(); //UI CODE (or) AASHTO
                    fileDetailRequest.DesignType = Globals.Default.DesignType.ToString(); // Concrete/Industrial/steel
                    fileDetailRequest.DesignUnit = Globals.Default.CurrentDesignUnit.ToString();// CURRENT SELECTED UNIT
                    fileDetailRequest.VersionNumber = Globals.Default.ApplicationVersion.ToString();//CURRENT VERSION
                    fileDetailRequest.UserID = rectSlabObj.Email;

                    // InsertFileDetails returns the reply body whatever the status, or an empty
                    // string offline or on error; only a body that parses as a GUID is taken as
                    // the design ID.
                    var designID = InsertFileDetails(fileDetailRequest);
                    if ((IsGuid(designID)))
                    {
                        ObjDesignAnalyticsModel.FileAnalyticsID = designID;
                    }
                    else
                    {
                        applicationLogger.ErrorAsync("DesignID not generated" + rectSlabObj.Email);
                        isDesignAnalyticsFileReadySent = false;
                    }
                }
                else
                {
                    applicationLogger.ErrorAsync("DesignID not generated for beta version" + rectSlabObj.Email);
                    isDesignAnalyticsFileReadySent = false;
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in PrintDesign-AssignCBPRequest:", ex);
                isDesignAnalyticsFileReadySent = false;
            }

            return isDesignAnalyticsFileReadySent;
        }

        /// <summary>
        /// Assigns the BMER equest.
        /// </summary>
        /// <param name="baseMounted"></param>
        /// <param name="ObjDesignAnalyticsModel">The object design analytics model.</param>
        public bool AssignBMERequest(BaseMountedBusinessObject baseMounted, DesignAnalyticsRequest ObjDesignAnalyticsModel)
        {
            // Same flow as AssignCBPRequest, with design name, method, preset and e-mail taken
            // from the base-mounted object; returns true only when FileAnalyticsID was set.
            bool isDesignAnalyticsFileReadySent = true;
            try
            {
                if (System.Configuration.ConfigurationManager.AppSettings["Environment"] != "Beta")
                {

                    FileDetailsAPI fileDetailRequest = new FileDetailsAPI();
                    fileDetailRequest.DesignFileName = baseMounted.DesignName;
                    fileDetailRequest.DesignMethod = baseMounted.SelectedDesignMethod.Name.ToString(); // preset 1 or 2
                    fileDetailRequest.DesignPreset = baseMounted.SelectedDesignPreset.ToString(); //UI CODE (or) AASHTO
                    fileDetailRequest.DesignType = Globals.Default.DesignType.ToString(); // Concrete/Industrial/steel
                    fileDetailRequest.DesignUnit = Globals.Default.CurrentDesignUnit.ToString();// CURRENT SELECTED UNIT
                    fileDetailRequest.VersionNumber = Globals.Default.ApplicationVersion.ToString();//CURRENT VERSION
                    fileDetailRequest.UserID = baseMounted.Email;

                    var designID = InsertFileDetails(fileDetailRequest);
                    if ((IsGuid(designID)))
                    {
                        ObjDesignAnalyticsModel.FileAnalyticsID = designID;
                    }
                    else
                    {
                        applicationLogger.ErrorAsync("DesignID not generated" + baseMounted.Email);
                        isDesignAnalyticsFileReadySent = false;
                    }
                }
                else
                {
                    applicationLogger.ErrorAsync("DesignID not generated for beta version" + baseMounted.Email);
                    isDesignAnalyticsFileReadySent = false;
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in PrintDesign-AssignBMERequest:", ex);
                isDesignAnalyticsFileReadySent = false;
            }

            return isDesignAnalyticsFileReadySent;
        }

        /// <summary>
        /// Determines whether the specified value is unique identifier.
        /// </summary>
        public static bool IsGuid(string value)
        {
            Guid x;
            // Guid.TryParse accepts the standard formats, with or without hyphens, braces or
            // parentheses; null, empty or any other text gives false, so an error message in a
            // reply body counts as failure in the Assign methods.
            return Guid.TryParse(value, out x);
        }

        /// <summary>
        /// Sends the design analytics data.
        /// </summary>
        public void SendDesignAnalyticsData(DesignAnalyticsRequest ObjDesignAnalyticsModel)
        {
            try
            {
                // No internet check is made first, unlike InsertFileDetails; an offline or failed
                // call ends in the catch, which only logs, and nothing is returned, so the caller
                // cannot tell whether the data arrived.
                if (System.Configuration.ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    ApplicationAccessToken designanalyticstokenresult = new ApplicationAccessToken();
                    RequestHandler designanalyticsrequestHandler = new RequestHandler();
                    // A new access token is fetched on every send from the signed-in profile's
                    // e-mail and password; its Id becomes the request's UserId, replacing any
                    // value the caller set.
                    designanalyticstokenresult = designanalyticsrequestHandler.GetAccessToken(Globals.Default.ProfileInformation.PrimaryEmail, Globals.Default.ProfileInformation.Password);
                    designanalyticsrequestHandler.AccessToken = designanalyticstokenresult.access_token;
                    ObjDesignAnalyticsModel.UserId = designanalyticstokenresult.Id;

                    var designAnalyticsResponse = designanalyticsrequestHandler.SendDesignAnalyticInfo(ObjDesignAnalyticsModel);
                    // Only these two status codes with their expected content codes are logged;
                    // any other status or content leaves no log entry.
                    if (designAnalyticsResponse.StatusCode == HttpStatusCode.OK)
                    {
                        if (designAnalyticsResponse.Content != null && designAnalyticsResponse.Content.Contains("SC6001"))
                        {
                            applicationLogger.DebugAsync("Design Analytic data sent Success");
                        }

                    }
                    else if (designAnalyticsResponse.StatusCode == HttpStatusCode.BadRequest)
                    {
                        if (designAnalyticsResponse.Content != null && designAnalyticsResponse.Content.Contains("EC5006"))
                        {
                            applicationLogger.DebugAsync("Design Analytic data sent Failed");

                        }
                    }
                }
                else
                {
                    applicationLogger.DebugAsync("Design Analytic data is not sent to API for beta users");
                }

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occurred during SendDesignAnalyticsData", ex);
            }

        }

        /// <summary>
        /// Returns the reply body as the design ID candidate; the string is empty for the beta
        /// setting, with no connection, or when the call throws.
        /// </summary>
        public string InsertFileDetails(FileDetailsAPI ObjfileDetailsRequest)
        {
            string designID = string.Empty;
            try
            {
                if (System.Configuration.ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    RequestHandler requestHandler = new RequestHandler();

                    if (Utilities.IsActiveInternetConnection())
                    {
                        var designAnalyticsResponse = requestHandler.InsertFileInfo(ObjfileDetailsRequest);
                        // The body is taken before the status is checked, so an error reply's text
                        // is returned as well; callers separate success from failure with IsGuid.
                        designID = designAnalyticsResponse.Content;
                        if (designAnalyticsResponse.StatusCode == HttpStatusCode.OK)
                        {
                            if (designAnalyticsResponse.Content != null && designAnalyticsResponse.Content.Contains("SC6001"))
                            {
                                applicationLogger.DebugAsync("FileDetails API data sent Success");
                            }

                        }
                        else if (designAnalyticsResponse.StatusCode == HttpStatusCode.BadRequest)
                        {
                            if (designAnalyticsResponse.Content != null && designAnalyticsResponse.Content.Contains("EC5006"))
                            {
                                applicationLogger.DebugAsync("FileDetails API data sent Failed");
                            }
                        }

                    }
                    else
                    {
                        // Offline, designID stays empty, which fails the GUID check in the Assign
                        // methods.
                        applicationLogger.DebugAsync("FileDetails API data sent Failed due to No InternetConnection");
                    }

                }
                else
                {
                    applicationLogger.DebugAsync("File Details API data is not sent to API for beta users");
                }

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occurred during InsertFileDetails", ex);
            }
            return designID;
        }

        public bool InsertAnchorDetails(CompareAnchorDetails ObjfileDetailsRequest)
        {
            // Starts true and stays true on the beta path and on replies that match none of the
            // failure checks, such as OK without the success code or BadRequest without the error
            // code; it turns false for other status codes, no connection, or an exception.
            bool sendComapreAnchor = true;
            try
            {
                if (System.Configuration.ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    RequestHandler requestHandler = new RequestHandler();

                    if (Utilities.IsActiveInternetConnection())
                    {
                        var compareanchorResponse = requestHandler.SendAnchorDetails(ObjfileDetailsRequest);

                        if (compareanchorResponse.StatusCode == HttpStatusCode.OK)
                        {
                            if (compareanchorResponse.Content != null && compareanchorResponse.Content.Contains("SC6001"))
                            {
                                applicationLogger.DebugAsync("Compare AnchorDetails data sent Success");
                                sendComapreAnchor = true;
                            }

                        }
                        else if (compareanchorResponse.StatusCode == HttpStatusCode.BadRequest)
                        {
                            if (compareanchorResponse.Content != null && compareanchorResponse.Content.Contains("EC5006"))
                            {

                                applicationLogger.DebugAsync("Compare AnchorDetails data sent Failed");
                                sendComapreAnchor = false;
                            }
                        }
                        else
                        {
                            sendComapreAnchor = false;
                            applicationLogger.DebugAsync("Compare AnchorDetails data sent Failed");
                        }
                    }
                    else
                    {
                        sendComapreAnchor = false;
                        applicationLogger.DebugAsync("Compare AnchorDetails data sent Failed due to No InternetConnection");
                    }

                }
                else
                {
                    // The beta path returns true here, whereas the Assign methods return false for
                    // beta.
                    applicationLogger.DebugAsync("Compare Anchor Details  is not sent to API for beta users");
                }

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occurred during InsertAnchorDetails", ex);
                sendComapreAnchor = false;
            }
            return sendComapreAnchor;
        }

        /// <summary>
        /// Invokes the AssignSODMRequest helper to assgin design analytics
        /// </summary>       
        public bool AssignSODMRequest(SoffitOfDeckMemberBusinessObject soffitData, DesignAnalyticsRequest ObjDesignAnalyticsModel)
        {
            // Same flow as AssignCBPRequest, with design name, method, preset and e-mail taken
            // from the soffit object; returns true only when FileAnalyticsID was set.
            bool isDesignAnalyticsFileReadySent = true;
            try
            {
                if (System.Configuration.ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    FileDetailsAPI fileDetailRequest = new FileDetailsAPI();
                    fileDetailRequest.DesignFileName = soffitData.DesignName;
                    fileDetailRequest.DesignMethod = soffitData.SelectedDesignMethod.Name.ToString(); // preset 1 or 2
                    fileDetailRequest.DesignPreset = soffitData.SelectedDesignPreset.ToString(); //UI CODE (or) AASHTO
                    fileDetailRequest.DesignType = Globals.Default.DesignType.ToString(); // Concrete/Industrial/steel
                    fileDetailRequest.DesignUnit = Globals.Default.CurrentDesignUnit.ToString();// CURRENT SELECTED UNIT
                    fileDetailRequest.VersionNumber = Globals.Default.ApplicationVersion.ToString();//CURRENT VERSION
                    fileDetailRequest.UserID = soffitData.Email;

                    var designID = InsertFileDetails(fileDetailRequest);
                    if ((IsGuid(designID)))
                    {
                        ObjDesignAnalyticsModel.FileAnalyticsID = designID;
                    }
                    else
                    {
                        applicationLogger.ErrorAsync("DesignID not generated" + soffitData.Email);
                        isDesignAnalyticsFileReadySent = false;
                    }
                }
                else
                {
                    applicationLogger.ErrorAsync("DesignID not generated for beta version" + soffitData.Email);
                    isDesignAnalyticsFileReadySent = false;
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in AssignSODMRequest: ", ex);
                isDesignAnalyticsFileReadySent = false;
            }
            return isDesignAnalyticsFileReadySent;
        }
    }
}
