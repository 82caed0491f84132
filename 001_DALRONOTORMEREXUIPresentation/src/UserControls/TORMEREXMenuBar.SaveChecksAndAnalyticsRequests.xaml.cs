/*
 * Validates a target path before a design file is saved, and reports design and file metadata to a
 * remote analytics service. ValidateFilePathForSave runs a fixed chain of checks, from existence
 * and length through write access, locking, read-only state and cloud-folder sync, using the
 * private probe helpers below it. It stops at the first failure after showing a localized message
 * box. Convert2Eng walks an object's properties by reflection and looks each value up through a
 * lazily fetched localization repository. The Assign*Request methods write a GUID returned by the
 * file-details API into the shared DesignAnalyticsRequest. Send/UpdateDesignAnalyticsData fetch an
 * access token and stamp the same request type with the user id before posting it.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Bars;
using Newtonsoft.Json;
using RestSharp;
using DALRONO.TORMEREX.AutoUpdate;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorageIntoDeckMembers;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.SpecialMomentFrames;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.SpecialStructuralWalls;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.StarterBars;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Services;
using DALRONO.TORMEREX.Services.Request;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    /// <summary>
    /// Interaction logic for TORMEREXMenuBar.xaml
    /// </summary>
    public partial class TORMEREXMenuBar : System.Windows.Controls.UserControl
    {
        #region private methods
        /// <summary>
        /// Returns true only when every check passes; each failing check shows its own message and
        /// returns at once, so later checks never run. When isSaveAs is true a path to a file that
        /// does not exist yet is accepted, because Save As may create a new file. The only change
        /// to disk is that a missing parent directory is created, and this happens before the
        /// permission, lock, read-only and cloud checks, so the directory stays even if one of them
        /// then rejects the path.
        /// </summary>
        private bool ValidateFilePathForSave(string filepath, bool isSaveAs)
        {
            // Check path existence
            /* General validations */
            if (!File.Exists(filepath) && !isSaveAs)
            {
                // For a plain save the file is overwritten in place, so it must already exist.
                WPFMessageBox.Show(DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.ZalleVo, $"File path {filepath} doesn't exists", WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
                return false;
            }


            // Empty or null
            if (string.IsNullOrWhiteSpace(filepath))
            {
                // A path made only of whitespace, such as "   ", is rejected here as well as an
                // empty one.
                WPFMessageBox.Show(DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.ZalleVo, DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.InvalidFilePathMessage, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
                return false;
            }
            // Path length
            if (filepath.Length >= 260)
            {
                // Paths of 260 characters or more are rejected, matching the classic Windows
                // MAX_PATH limit. For example, a 259-character path passes and a 260-character
                // path fails, because the test is >= rather than >.
                WPFMessageBox.Show(DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.ZalleVo, DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.FilePathLengthMessage, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
                return false;
            }

            // Create directory if not exists
            var directory = Path.GetDirectoryName(filepath);
            // The directory must exist before HasWritePermission runs, because that probe creates
            // a temporary file inside it.
            if (!Directory.Exists(directory))
            {
                // CreateDirectory also creates any missing intermediate folders, so a path such as
                // D:\a\b\c\file gets a, b and c in one call.
                Directory.CreateDirectory(directory);
            }

            // Check for write permissions
            if (!HasWritePermission(directory))
            {
                // Write access is tested by actually creating a file in the directory, not by
                // reading access-control lists, so any failure to create that file counts as no
                // permission.
                WPFMessageBox.Show(DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.ZalleVo, DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.WritePermissionMessage, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
                return false;
            }

            // Check file locking
            if (File.Exists(filepath) && IsFileLocked(filepath))
            {
                // The lock test runs only for a file that already exists; for a new Save As target
                // there is nothing to open.
                WPFMessageBox.Show(DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.ZalleVo, DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.FilelockMessage, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
                return false;
            }

            // Check read-only
            if (File.Exists(filepath) && new FileInfo(filepath).IsReadOnly)
            {
                // Read-only is checked after locking because IsFileLocked reports an access-denied
                // open as not locked, which leaves read-only files to be caught here.
                WPFMessageBox.Show(DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.ZalleVo, DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.FileReadonlyMessage, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
                return false;
            }




            // Cloud sync check
            if (IsSavingToCloud(filepath) && !IsAnyCloudServiceRunning())
            {
                WPFMessageBox.Show(DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.ZalleVo, DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.FileCloudSyncErrorMessage, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
                return false;
            }
            // Reaching this point means every check above passed in order.
            return true;
        }


        /// <summary>
        /// Checks write permission for the directory.
        /// </summary>
        /// <param name="directoryPath"></param>
        /// <returns></returns>
        private bool HasWritePermission(string directoryPath)
        {
            // The probe file is opened with a buffer size of 1 and FileOptions.DeleteOnClose, so
            // disposing the empty using block closes the handle and the OS deletes the file,
            // leaving nothing behind on success.
            try
            {
                using (File.Create(Path.Combine(directoryPath, "temp_file.tmp"), 1, FileOptions.DeleteOnClose))
                {
                }
                return true;
            }
            catch
            {
                // Every exception, including a missing directory, an access denial or an invalid
                // path, is reported as no write permission.
                return false;
            }
        }

        /// <summary>
        /// Checks if the file is locked.
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private bool IsFileLocked(string filePath)
        {
            try
            {
                // Opening with FileAccess.ReadWrite and FileShare.None fails with IOException when
                // any other handle to the file is open, which is what marks the file as locked.
                using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                    // The handle is released by the using block as soon as this returns, so the
                    // probe itself never holds the file.
                    return false;
                }
            }
            catch (IOException)
            {
                return true;
            }
            catch (UnauthorizedAccessException)
            {
                // An access denial, for example on a read-only file, is deliberately not treated
                // as a lock; the read-only check in ValidateFilePathForSave handles that case.
                // Exceptions of other types are not caught here and reach the caller.
                return false;
            }
        }

        /// <summary>
        /// Checks if the specified directory has enough free disk space.
        /// </summary>
        /// <param name="directory">The path to the directory to check. Must not be null.</param>
        /// <param name="requiredBytes">The minimum required free space, in bytes.</param>
        /// <returns>
        /// <c>true</c> if the drive containing the directory has more free space than the required bytes; otherwise, <c>false</c>.
        /// Returns <c>false</c> if the drive information cannot be retrieved.
        /// </returns>
        private bool HasEnoughDiskSpace(string directory, long requiredBytes)
        {
            try
            {
                // Path.GetPathRoot reduces a path such as C:\Designs\Job1 to C:\, and DriveInfo is
                // built from that root. Any failure here, such as an empty root from a relative
                // path, lands in the catch block and returns false.
                var drive = new DriveInfo(Path.GetPathRoot(directory));
                // The comparison is strict, so exactly requiredBytes of free space counts as not
                // enough. For example, 1,048,576 bytes free against 1,048,576 required returns
                // false.
                return drive.AvailableFreeSpace > requiredBytes;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Checks if any cloud service is running based on the list of process names.
        /// </summary>
        /// <returns></returns>
        private bool IsAnyCloudServiceRunning()
        {
            try
            {
                // ConfigurationManager.AppSettings returns null for a missing key, so an absent
                // CloudKeywords setting is handled by the empty check below.
                var cloudKeywords = ConfigurationManager.AppSettings["CloudKeywords"];

                // With no keywords configured, no service can be found running, so this returns
                // false. IsSavingToCloud also returns false in that case, so
                // ValidateFilePathForSave still lets the save through.
                if (string.IsNullOrEmpty(cloudKeywords))
                {
                    return false;
                }

                // The same comma-separated CloudKeywords list is reused here as process names. For
                // example, "SyncA, SyncB " becomes ["SyncA", "SyncB"] after trimming.
                string[] cloudServiceProcesses = cloudKeywords.Split(',').Select(p => p.Trim().Replace(" ", " ")).ToArray();

                foreach (var serviceName in cloudServiceProcesses)
                {
                    // GetProcessesByName expects the name without the .exe extension and matches
                    // the whole process name, so a keyword that is only part of a process name
                    // finds nothing.
                    var processes = Process.GetProcessesByName(serviceName);
                    if (processes.Any())
                    {
                        // The first keyword with at least one running process is enough to return
                        // true, and the remaining keywords are not checked.
                        return true;
                    }
                }
                return false;
            }
            catch
            {
                // After an exception this reports that no service is running. For a cloud path,
                // that makes ValidateFilePathForSave reject the save with the cloud-sync message.
                _applicationLogger.ErrorAsync("Could not found:Error checking cloud service processes.");
                return false;
            }
        }

        /// <summary>
        /// Determines whether the specified file path is likely within a cloud-synced folder.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private bool IsSavingToCloud(string path)
        {
            // Matching is a case-insensitive substring test on the whole path. For example, a
            // keyword "Drive" also matches "C:\Drivers\x.tormerex". An empty entry, such as one from a
            // trailing comma, matches every path because IndexOf with an empty string returns 0.
            var cloudKeywords = ConfigurationManager.AppSettings["CloudKeywords"];
            // With no CloudKeywords configured no path is treated as cloud-synced, so the cloud
            // check in ValidateFilePathForSave is skipped.
            if (string.IsNullOrEmpty(cloudKeywords))
            {
                return false;
            }

            string[] cloudFolders = cloudKeywords.Split(',').Select(x => x.Trim()).ToArray();
            return cloudFolders.Any(keyword => path.IndexOf(keyword, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        /// <summary>
        /// Converts all string properties of the specified object to their English equivalents using localization
        /// mapping.
        /// </summary>
        /// <remarks>Only non-primitive, non-indexed string properties with values are processed; other
        /// property types are skipped. If a property value does not exist in the localization mapping, it remains
        /// unchanged. This method is intended for use with objects whose string properties may require localization to
        /// English for backend processing or reporting.</remarks>
        /// <param name="loopObj">The object whose string properties are to be converted to English using the available localization mappings.
        /// Must not be null.If a property value does not have an English equivalent, it remains unchanged.
        /// </param>
        private void Convert2Eng(object loopObj)
        {
            // Generic types are skipped entirely, so passing a List<T> or another generic object
            // does nothing.
            if (!loopObj.GetType().IsGenericType)
            {
                try
                {
                    // Static and non-public properties are included as well as public instance
                    // ones.
                    BindingFlags flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
                    var properties = loopObj.GetType().GetProperties(flags);
                    // A property is processed only when its type is a reference type, its current
                    // value converts to a non-empty string, it has both a public getter and a
                    // public setter, it is not an ObservableCollection<T>, and it is not one of
                    // the two named report or wizard collections. Convert.ToString on an object
                    // that does not override ToString gives its type name, so any non-null nested
                    // object passes the non-empty test.
                    properties.Where(pi => pi.PropertyType.IsClass && pi.PropertyType != typeof(byte) && pi.PropertyType != typeof(byte[]) && pi.PropertyType != typeof(System.Drawing.Image) && !string.IsNullOrEmpty(Convert.ToString(pi.GetValue(loopObj))) && pi.GetGetMethod() != null && pi.GetSetMethod() != null &&
                    ((pi.PropertyType.IsGenericType && pi.PropertyType.GetGenericTypeDefinition() == typeof(ObservableCollection<>)) == false) && (pi.Name != "WarningsandRemarksforReport") && (pi.Name != "ListLoadwizardDataCollectionfromBO")).ForEach(property =>
                   {
                       try
                       {
                           // The repository is fetched from the ServiceLocator on first use and
                           // kept in the field, so later properties and recursive calls reuse the
                           // same instance.
                           if (_localizationRepository == null)
                           {
                               _localizationRepository = ServiceLocator.GetRequiredService<ILocalizationRepository>();
                           }
                           // The lookup is keyed by the property's current text. A null or empty
                           // result leaves the property unchanged and moves on to the next one,
                           // because this return only exits the lambda.
                           var loadDataToTraslatesList = _localizationRepository.LoadDataToTraslate(Convert.ToString(property.GetValue(loopObj)));
                           if (loadDataToTraslatesList == null || !loadDataToTraslatesList.Any())
                           {
                               return;
                           }
                           // Among the returned rows, only the one whose English column equals the
                           // current text exactly is used; a case or whitespace difference gives
                           // no match.
                           LoadDataToTraslateView matchedWithLocalise = loadDataToTraslatesList.FirstOrDefault(t => t.English == Convert.ToString(property.GetValue(loopObj)));
                           if (matchedWithLocalise != null)
                           {
                               if (property.PropertyType == typeof(string))
                               {
                                   // Only properties declared as string are assigned; the value
                                   // written is the matched row's English text.
                                   property.SetValue(loopObj, matchedWithLocalise.English);//convert to english
                               }
                               else
                               {
                                   // For a non-string class property that matched, the nested
                                   // object is read again by name and processed with the same
                                   // filter rules, which carries the conversion down through
                                   // nested business objects.
                                   object propertyValue = loopObj.GetType().GetProperty(property.Name).GetValue(loopObj);
                                   Convert2Eng(propertyValue);
                               }

                           }
                       }
                       catch (Exception ex)
                       {
                           // A failure on one property is logged with its name, and the ForEach
                           // loop continues with the remaining properties.
                           _applicationLogger.ErrorAsync("Error in method processing translation for property: ", ex, new Dictionary<string, object>
                           {
                               ["PropertyName"] = property?.Name
                           });
                       }
                   });
                }
                catch (Exception)
                {
                    // Errors from reflecting the property list itself are rethrown with their
                    // original stack trace; per-property errors never reach this point.
                    throw;
                }
            }
        }

        /// <summary>
        /// Static function to to know given input is Guid.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsGuid(string value)
        {
            // Guid.TryParse returns false for null, empty or malformed input and accepts the
            // standard formats, for example with or without hyphens or braces. This lets the
            // Assign*Request methods test a raw API response without risking an exception.
            return Guid.TryParse(value, out _);
        }
        /// <summary>
        /// Returns true only when the service answers 200 OK with a body containing the code
        /// SC6001. Every other outcome returns false: the Beta environment, no internet, another
        /// status code, a 200 response without that code, or any exception. As a side effect,
        /// UserId on the caller's request object is overwritten with the id from the access token.
        /// </summary>
        public bool SendDesignAnalyticsData(DesignAnalyticsRequest ObjDesignAnalyticsModel)
        {
            bool isAPIExecutedSuccess = false;
            try
            {
                // A missing Environment setting is null, which is not "Beta", so the data is sent
                // in that case.
                if (System.Configuration.ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    ApplicationAccessToken appAccessTokenObj = new ApplicationAccessToken();
                    RequestHandler _requestHandlerObj = new RequestHandler();
                    // Connectivity is checked before the token request, so offline use fails fast
                    // without a network exception.
                    if (Utilities.IsActiveInternetConnection())
                    {

                        // A new access token is requested on every call using the stored profile
                        // email and password. The token must be applied to the handler before the
                        // request that follows, which is sent with it.
                        appAccessTokenObj = _requestHandlerObj.GetAccessToken(Globals.Default.ProfileInformation.PrimaryEmail, Globals.Default.ProfileInformation.Password);
                        _requestHandlerObj.AccessToken = appAccessTokenObj.access_token;
                        // The caller's request object is modified here, so the server-side user id
                        // is still set on it after this method returns.
                        ObjDesignAnalyticsModel.UserId = appAccessTokenObj.Id;
                        IRestResponse updateAnalyticsUserInfoResponse = _requestHandlerObj.SendDesignAnalyticInfo(ObjDesignAnalyticsModel);
                        if (updateAnalyticsUserInfoResponse.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            // A 200 OK response alone is not success; without the SC6001 code in
                            // the body the result stays false and nothing is logged.
                            if (updateAnalyticsUserInfoResponse.Content != null && updateAnalyticsUserInfoResponse.Content.Contains("SC6001"))
                            {
                                isAPIExecutedSuccess = true;
                                _applicationLogger.DebugAsync("Design Analytic data sent Success");
                            }
                        }
                        else if (updateAnalyticsUserInfoResponse.StatusCode == System.Net.HttpStatusCode.BadRequest)
                        {
                            // Only a 400 response whose body contains EC5006 is logged; other 400
                            // responses return false silently.
                            if (updateAnalyticsUserInfoResponse.Content != null && updateAnalyticsUserInfoResponse.Content.Contains("EC5006"))
                            {
                                isAPIExecutedSuccess = false;
                                _applicationLogger.DebugAsync("Bad Request - Design Analytic data sent Failed");                           
                            }
                        }
                        else
                        {
                            isAPIExecutedSuccess = false;
                            _applicationLogger.DebugAsync("Design Analytic data sent Failed");
                        }
                    }
                    else
                    {
                        isAPIExecutedSuccess = false;
                        _applicationLogger.DebugAsync("Design Analytic data sent Failed due to No InternetConnection");
                    }
                }
                else
                {
                    isAPIExecutedSuccess = false;
                    _applicationLogger.DebugAsync("Design Analytic data is not sent to API for beta users");
                }
            }
            catch (Exception ex)
            {
                // Any exception, from the token call or the send, is logged and turned into false,
                // so callers never see it thrown.
                isAPIExecutedSuccess = false;
                _applicationLogger.ErrorAsync("Error occurred during SendDesignAnalyticsData", ex);
            }
            return isAPIExecutedSuccess;
        }

        /// <summary>
        /// Follows the same gating, token and response rules as SendDesignAnalyticsData, but sends
        /// through UpdateDesignAnalyticInfo instead. It also overwrites UserId on the caller's
        /// request object.
        /// </summary>
        public bool UpdateDesignAnalyticsData(DesignAnalyticsRequest ObjDesignAnalyticsModel)
        {
            bool isAPIExecutedSuccess = false;
            try
            {
                if (System.Configuration.ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    ApplicationAccessToken appAccessTokenObj = new ApplicationAccessToken();
                    RequestHandler _requestHandlerObj = new RequestHandler();
                    if (Utilities.IsActiveInternetConnection())
                    {
                        appAccessTokenObj = _requestHandlerObj.GetAccessToken(Globals.Default.ProfileInformation.PrimaryEmail, Globals.Default.ProfileInformation.Password);
                        _requestHandlerObj.AccessToken = appAccessTokenObj.access_token;
                        ObjDesignAnalyticsModel.UserId = appAccessTokenObj.Id;
                        // The token and user id must be set before this call, just as in the send
                        // path, because the request goes out with them.
                        IRestResponse updateAnalyticsUserInfoResponse = _requestHandlerObj.UpdateDesignAnalyticInfo(ObjDesignAnalyticsModel);
                        if (updateAnalyticsUserInfoResponse.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            // Success again requires both a 200 status and the SC6001 code in the
                            // body.
                            if (updateAnalyticsUserInfoResponse.Content != null && updateAnalyticsUserInfoResponse.Content.Contains("SC6001"))
                            {
                                isAPIExecutedSuccess = true;
                                _applicationLogger.DebugAsync("Design Analytic data sent Success");
                            }
                        }
                        else if (updateAnalyticsUserInfoResponse.StatusCode == System.Net.HttpStatusCode.BadRequest)
                        {
                            // Only a 400 response containing EC5006 writes a log entry; other 400
                            // bodies fall through with false and no log.
                            if (updateAnalyticsUserInfoResponse.Content != null && updateAnalyticsUserInfoResponse.Content.Contains("EC5006"))
                            {
                                isAPIExecutedSuccess = false;
                                _applicationLogger.DebugAsync("BadRequest - Update Design Analytics data sent Failed");

                            }
                        }
                        else
                        {
                            isAPIExecutedSuccess = false;
                            _applicationLogger.DebugAsync("Update Design Analytics data sent Failed");
                        }
                    }
                    else
                    {
                        isAPIExecutedSuccess = false;
                        _applicationLogger.DebugAsync("Design Analytic data sent Failed due to No InternetConnection");
                    }
                }
                else
                {
                    isAPIExecutedSuccess = false;
                    _applicationLogger.DebugAsync("Update DesignAnalytics Data is not sent to API for beta users");
                }
            }
            catch (Exception ex)
            {
                // As in the send path, exceptions are logged here and never reach the caller.
                isAPIExecutedSuccess = false;
                _applicationLogger.ErrorAsync("Error occurred during UpdateDesignAnalyticsData", ex);
            }
            return isAPIExecutedSuccess;
        }

        /// <summary>
        /// True means a GUID came back and was stored in
        /// FileAnalyticsID. False covers beta, a non-GUID response and any exception. Save As
        /// inserts a new file record; a plain save updates the existing one using the analytics
        /// request.
        /// </summary>
        public bool AssignCBPRequest(RectangularSlabBusinessObject rectSlabObj, DesignAnalyticsRequest ObjDesignAnalyticsModel, bool isSaveAs)
        {
            // The result starts as true and is only switched to false by the Beta branch, a
            // non-GUID response or an exception.
            bool isAPIExecutedSuccess = true;
            try
            {
                if (System.Configuration.ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    FileDetailsAPI ObjFileDetailsAPI = new FileDetailsAPI();
                    ObjFileDetailsAPI.DesignFileName = rectSlabObj.DesignName;
                    // A null SelectedDesignMethod or SelectedDesignPreset throws here; the catch
                    // block logs it and returns false before any API call is made.
                    ObjFileDetailsAPI.DesignMethod = rectSlabObj.SelectedDesignMethod.Name.ToString();
                    ObjFileDetailsAPI.DesignPreset = rectSlabObj.SelectedDesignPreset.ToString();
                    // Type, unit and version come from the application-wide Globals, while name,
                    // method, preset and user come from the slab object.
                    ObjFileDetailsAPI.DesignType = Globals.Default.DesignType.ToString();
                    ObjFileDetailsAPI.DesignUnit = Globals.Default.CurrentDesignUnit.ToString();
                    ObjFileDetailsAPI.VersionNumber = Globals.Default.ApplicationVersion.ToString();
                    ObjFileDetailsAPI.UserID = rectSlabObj.Email;
                    string saveResponse = null;
                    if (isSaveAs)
                    {
                        saveResponse = InsertFileDetails(ObjFileDetailsAPI);
                    }
                    else
                    {
                        saveResponse = UpdateFileDetails(ObjFileDetailsAPI, ObjDesignAnalyticsModel);
                    }
                    // A null or empty response fails IsGuid as well, so a call that returned
                    // nothing is treated like a rejected one.
                    if (IsGuid(saveResponse))
                    {
                        // FileAnalyticsID is replaced only on success; after a failure the request
                        // keeps whatever id it already had.
                        ObjDesignAnalyticsModel.FileAnalyticsID = saveResponse;
                    }
                    else
                    {
                        _applicationLogger.WarningAsync("DesignID not generated for User : " + rectSlabObj.Email);
                        isAPIExecutedSuccess = false;
                    }

                }
                else
                {
                    _applicationLogger.DebugAsync("DesignID not generated for beta version user" + rectSlabObj.Email);
                    isAPIExecutedSuccess = false;
                }
            }
            catch (Exception ex)
            {
                _applicationLogger.ErrorAsync("Error in Save-AssignCBPRequest:", ex);
                isAPIExecutedSuccess = false;
            }
            return isAPIExecutedSuccess;
        }

        /// <summary>
        /// Builds the same file-details record from a CMU wall object and uses the same
        /// insert-or-update and GUID rules as AssignCBPRequest.
        /// </summary>
        public bool AssignMasonryRequest(CMUWallBusinessObject cmuWallObj, DesignAnalyticsRequest ObjDesignAnalyticsModel, bool isSaveAs)
        {
            bool isAPIExecutedSuccess = true;
            try
            {
                if (System.Configuration.ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    FileDetailsAPI ObjFileDetailsAPI = new FileDetailsAPI();
                    ObjFileDetailsAPI.DesignFileName = cmuWallObj.DesignName;
                    // Method and preset are read without null checks, so a wall with no selected
                    // method throws and ends in the catch block with false.
                    ObjFileDetailsAPI.DesignMethod = cmuWallObj.SelectedDesignMethod.Name.ToString();
                    ObjFileDetailsAPI.DesignPreset = cmuWallObj.SelectedDesignPreset.ToString();
                    ObjFileDetailsAPI.DesignType = Globals.Default.DesignType.ToString();
                    ObjFileDetailsAPI.DesignUnit = Globals.Default.CurrentDesignUnit.ToString();
                    ObjFileDetailsAPI.VersionNumber = Globals.Default.ApplicationVersion.ToString();
                    ObjFileDetailsAPI.UserID = cmuWallObj.Email;
                    string saveResponse = null;
                    if (isSaveAs)
                    {
                        // Save As always asks for a new record, so a fresh GUID replaces the id
                        // the request held before.
                        saveResponse = InsertFileDetails(ObjFileDetailsAPI);
                    }
                    else
                    {
                        saveResponse = UpdateFileDetails(ObjFileDetailsAPI, ObjDesignAnalyticsModel);
                    }
                    // The returned string must parse as a GUID to count as success.
                    if (IsGuid(saveResponse))
                    {
                        ObjDesignAnalyticsModel.FileAnalyticsID = saveResponse;
                    }
                    else
                    {
                        // Unlike most of the sibling methods, a non-GUID response here is logged
                        // as an error rather than as a warning.
                        _applicationLogger.ErrorAsync("DesignID not generated for User : " + cmuWallObj.Email);
                        isAPIExecutedSuccess = false;
                    }
                }
                else
                {
                    // In the Beta environment no API call is made at all and the result is false.
                    _applicationLogger.DebugAsync("DesignID not generated for beta version user" + cmuWallObj.Email);
                    isAPIExecutedSuccess = false;
                }
            }
            catch (Exception ex)
            {
                _applicationLogger.ErrorAsync("Error in Save-AssignMasonryRequest:", ex);
                isAPIExecutedSuccess = false;
            }
            return isAPIExecutedSuccess;
        }


        /// <summary>
        /// Applies the insert-or-update and GUID rules of AssignCBPRequest to a
        /// soffit-of-deck-member object.
        /// </summary>
        public bool AssignSODMRequest(SoffitOfDeckMemberBusinessObject soffitData, DesignAnalyticsRequest ObjDesignAnalyticsModel, bool isSaveAs)
        {
            bool isAPIExecutedSuccess = true;
            try
            {
                if (System.Configuration.ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    FileDetailsAPI ObjFileDetailsAPI = new FileDetailsAPI();
                    ObjFileDetailsAPI.DesignFileName = soffitData.DesignName;
                    ObjFileDetailsAPI.DesignMethod = soffitData.SelectedDesignMethod.Name.ToString();
                    ObjFileDetailsAPI.DesignPreset = soffitData.SelectedDesignPreset.ToString();
                    ObjFileDetailsAPI.DesignType = Globals.Default.DesignType.ToString();
                    ObjFileDetailsAPI.DesignUnit = Globals.Default.CurrentDesignUnit.ToString();
                    ObjFileDetailsAPI.VersionNumber = Globals.Default.ApplicationVersion.ToString();
                    // UserID is the object's Email property, not the signed-in profile email used
                    // by the analytics calls, so the two can differ.
                    ObjFileDetailsAPI.UserID = soffitData.Email;
                    string saveResponse = null;
                    if (isSaveAs)
                    {
                        saveResponse = InsertFileDetails(ObjFileDetailsAPI);
                    }
                    else
                    {
                        // A plain save passes the analytics request along so the existing record
                        // can be found and updated.
                        saveResponse = UpdateFileDetails(ObjFileDetailsAPI, ObjDesignAnalyticsModel);
                    }
                    if (IsGuid(saveResponse))
                    {
                        // Only a GUID response is stored; the request object is changed nowhere
                        // else in this method.
                        ObjDesignAnalyticsModel.FileAnalyticsID = saveResponse;
                    }
                    else
                    {
                        _applicationLogger.WarningAsync("DesignID not generated for User :" + soffitData.Email);
                        isAPIExecutedSuccess = false;
                    }
                }
                else
                {
                    _applicationLogger.DebugAsync("DesignID not generated for beta version users" + soffitData.Email);
                    isAPIExecutedSuccess = false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged with only the exception and a generic message here; the
                // result becomes false.
                _applicationLogger.ErrorAsync("Error", ex);
                isAPIExecutedSuccess = false;
            }
            return isAPIExecutedSuccess;
        }

        /// <summary>
        /// Builds the file-details record from a base-mounted object and follows the same
        /// insert-or-update and GUID flow.
        /// </summary>
        public bool AssignBMERequest(BaseMountedBusinessObject baseMounted, DesignAnalyticsRequest ObjDesignAnalyticsModel, bool isSaveAs)
        {
            bool isAPIExecutedSuccess = true;
            try
            {
                if (System.Configuration.ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    FileDetailsAPI ObjFileDetailsAPI = new FileDetailsAPI();
                    ObjFileDetailsAPI.DesignFileName = baseMounted.DesignName;
                    // SelectedDesignMethod.Name is converted with ToString, so a null Name throws
                    // and is caught below.
                    ObjFileDetailsAPI.DesignMethod = baseMounted.SelectedDesignMethod.Name.ToString();
                    ObjFileDetailsAPI.DesignPreset = baseMounted.SelectedDesignPreset.ToString();
                    ObjFileDetailsAPI.DesignType = Globals.Default.DesignType.ToString();
                    ObjFileDetailsAPI.DesignUnit = Globals.Default.CurrentDesignUnit.ToString();
                    ObjFileDetailsAPI.VersionNumber = Globals.Default.ApplicationVersion.ToString();
                    ObjFileDetailsAPI.UserID = baseMounted.Email;
                    string saveResponse = null;
                    if (isSaveAs)
                    {
                        // Save As inserts a new record whose returned id then becomes the
                        // request's FileAnalyticsID.
                        saveResponse = InsertFileDetails(ObjFileDetailsAPI);
                    }
                    else
                    {
                        saveResponse = UpdateFileDetails(ObjFileDetailsAPI, ObjDesignAnalyticsModel);
                    }
                    if (IsGuid(saveResponse))
                    {
                        // On success the caller's DesignAnalyticsRequest carries the new id back
                        // to the caller.
                        ObjDesignAnalyticsModel.FileAnalyticsID = saveResponse;
                    }
                    else
                    {
                        _applicationLogger.WarningAsync("DesignID not generated for User :" + baseMounted.Email);
                        isAPIExecutedSuccess = false;
                    }

                }
                else
                {
                    // Beta users skip the API entirely, and false is returned with a debug-level
                    // log entry.
                    _applicationLogger.DebugAsync("DesignID not generated for beta version users" + baseMounted.Email);
                    isAPIExecutedSuccess = false;
                }
            }
            catch (Exception ex)
            {
                _applicationLogger.ErrorAsync("Error in PrintDesign-AssignBMERequest:", ex);
                isAPIExecutedSuccess = false;
            }
            return isAPIExecutedSuccess;
        }

        /// <summary>
        /// Reports a special moment frame design through the same insert-or-update call and applies
        /// the GUID test to the reply.
        /// </summary>
        public bool AssignPIRSMFRequest(SpecialMomentFrameBusinessObject SMFData, DesignAnalyticsRequest ObjDesignAnalyticsModel, bool isSaveAs)
        {
            bool isAPIExecutedSuccess = true;
            try
            {
                if (System.Configuration.ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    FileDetailsAPI ObjFileDetailsAPI = new FileDetailsAPI();
                    ObjFileDetailsAPI.DesignFileName = SMFData.DesignName;
                    ObjFileDetailsAPI.DesignMethod = SMFData.SelectedDesignMethod.Name.ToString();
                    // The preset is recorded through ToString, so the text sent is whatever that
                    // type's ToString returns.
                    ObjFileDetailsAPI.DesignPreset = SMFData.SelectedDesignPreset.ToString();
                    ObjFileDetailsAPI.DesignType = Globals.Default.DesignType.ToString();
                    ObjFileDetailsAPI.DesignUnit = Globals.Default.CurrentDesignUnit.ToString();
                    ObjFileDetailsAPI.VersionNumber = Globals.Default.ApplicationVersion.ToString();
                    ObjFileDetailsAPI.UserID = SMFData.Email;
                    string saveResponse = null;
                    if (isSaveAs)
                    {
                        saveResponse = InsertFileDetails(ObjFileDetailsAPI);
                    }
                    else
                    {
                        // A plain save sends both the new file details and the existing analytics
                        // request to the update call.
                        saveResponse = UpdateFileDetails(ObjFileDetailsAPI, ObjDesignAnalyticsModel);
                    }
                    if (IsGuid(saveResponse))
                    {
                        // The request is changed only when the reply parses as a GUID.
                        ObjDesignAnalyticsModel.FileAnalyticsID = saveResponse;
                    }
                    else
                    {
                        _applicationLogger.WarningAsync("DesignID not generated for User :" + SMFData.Email);
                        isAPIExecutedSuccess = false;
                    }

                }
                else
                {
                    _applicationLogger.DebugAsync("DesignID not generated for beta version" + SMFData.Email);
                    isAPIExecutedSuccess = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from reading the design object, becomes false here.
                _applicationLogger.ErrorAsync("Error in PrintDesign-AssignPIRSMFRequest:", ex);
                isAPIExecutedSuccess = false;
            }
            return isAPIExecutedSuccess;
        }

        /// <summary>
        /// Reports a special structural wall design through the same insert-or-update flow and GUID
        /// rule.
        /// </summary>
        public bool AssignPIRSSWRequest(SpecialStructuralWallBusinessObject SSWData, DesignAnalyticsRequest ObjDesignAnalyticsModel, bool isSaveAs)
        {
            bool isAPIExecutedSuccess = true;
            try
            {
                if (System.Configuration.ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    FileDetailsAPI ObjFileDetailsAPI = new FileDetailsAPI();
                    ObjFileDetailsAPI.DesignFileName = SSWData.DesignName;
                    ObjFileDetailsAPI.DesignMethod = SSWData.SelectedDesignMethod.Name.ToString();
                    ObjFileDetailsAPI.DesignPreset = SSWData.SelectedDesignPreset.ToString();
                    ObjFileDetailsAPI.DesignType = Globals.Default.DesignType.ToString();
                    ObjFileDetailsAPI.DesignUnit = Globals.Default.CurrentDesignUnit.ToString();
                    ObjFileDetailsAPI.VersionNumber = Globals.Default.ApplicationVersion.ToString();
                    // The user id sent with the file record is the wall object's Email.
                    ObjFileDetailsAPI.UserID = SSWData.Email;
                    string saveResponse = null;
                    if (isSaveAs)
                    {
                        saveResponse = InsertFileDetails(ObjFileDetailsAPI);
                    }
                    else
                    {
                        // The update path receives the current analytics request, which may
                        // already hold an earlier FileAnalyticsID.
                        saveResponse = UpdateFileDetails(ObjFileDetailsAPI, ObjDesignAnalyticsModel);
                    }
                    if (IsGuid(saveResponse))
                    {
                        // A valid GUID reply replaces any previous FileAnalyticsID.
                        ObjDesignAnalyticsModel.FileAnalyticsID = saveResponse;
                    }
                    else
                    {
                        _applicationLogger.WarningAsync("DesignID not generated for User : " + SSWData.Email);
                        isAPIExecutedSuccess = false;
                    }

                }
                else
                {
                    _applicationLogger.DebugAsync("DesignID not generated for beta version users" + SSWData.Email);
                    isAPIExecutedSuccess = false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged with the method name and turned into false, so a reporting
                // failure does not stop the caller.
                _applicationLogger.ErrorAsync("Error in PrintDesign-AssignPIRSSWRequest:", ex);
                isAPIExecutedSuccess = false;
            }
            return isAPIExecutedSuccess;
        }

        /// <summary>
        /// Reports a starter bar design through the same insert-or-update call and GUID check as
        /// the other Assign methods.
        /// </summary>
        public bool AssignPIRStaterBarsRequest(StarterBarBusinessObject SBData, DesignAnalyticsRequest ObjDesignAnalyticsModel, bool isSaveAs)
        {
            bool isAPIExecutedSuccess = true;
            try
            {
                if (System.Configuration.ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    FileDetailsAPI ObjFileDetailsAPI = new FileDetailsAPI();
                    ObjFileDetailsAPI.DesignFileName = SBData.DesignName;
                    // Reading the selected method and preset can throw for an incomplete design,
                    // and that case ends in the catch block.
                    ObjFileDetailsAPI.DesignMethod = SBData.SelectedDesignMethod.Name.ToString();
                    ObjFileDetailsAPI.DesignPreset = SBData.SelectedDesignPreset.ToString();
                    ObjFileDetailsAPI.DesignType = Globals.Default.DesignType.ToString();
                    ObjFileDetailsAPI.DesignUnit = Globals.Default.CurrentDesignUnit.ToString();
                    ObjFileDetailsAPI.VersionNumber = Globals.Default.ApplicationVersion.ToString();
                    ObjFileDetailsAPI.UserID = SBData.Email;
                    string saveResponse = null;
                    if (isSaveAs)
                    {
                        // Save As requests a new file record.
                        saveResponse = InsertFileDetails(ObjFileDetailsAPI);
                    }
                    else
                    {
                        saveResponse = UpdateFileDetails(ObjFileDetailsAPI, ObjDesignAnalyticsModel);
                    }
                    if (IsGuid(saveResponse))
                    {
                        // Only a GUID reply is written into the request.
                        ObjDesignAnalyticsModel.FileAnalyticsID = saveResponse;
                    }
                    else
                    {
                        _applicationLogger.WarningAsync("DesignID not generated for User : " + SBData.Email);
                        isAPIExecutedSuccess = false;
                    }
                }
                else
                {
                    _applicationLogger.DebugAsync("DesignID not generated for beta version users" + SBData.Email);
                    isAPIExecutedSuccess = false;
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and reported as false rather than thrown.
                _applicationLogger.ErrorAsync("Error in PrintDesign-AssignPIRStaterBarsRequest:", ex);
                isAPIExecutedSuccess = false;
            }
            return isAPIExecutedSuccess;
        }

        /// <summary>
        /// Reports a shear dowel design through the same insert-or-update call and GUID test on the
        /// reply.
        /// </summary>
        public bool AssignShearDowelsRequest(ShearDowelsBusinessObject shearDowels, DesignAnalyticsRequest ObjDesignAnalyticsModel, bool isSaveAs)
        {
            bool isAPIExecutedSuccess = true;
            try
            {
                if (System.Configuration.ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    FileDetailsAPI ObjFileDetailsAPI = new FileDetailsAPI();
                    ObjFileDetailsAPI.DesignFileName = shearDowels.DesignName;
                    ObjFileDetailsAPI.DesignMethod = shearDowels.SelectedDesignMethod.Name.ToString();
                    ObjFileDetailsAPI.DesignPreset = shearDowels.SelectedDesignPreset.ToString();
                    ObjFileDetailsAPI.DesignType = Globals.Default.DesignType.ToString();
                    ObjFileDetailsAPI.DesignUnit = Globals.Default.CurrentDesignUnit.ToString();
                    ObjFileDetailsAPI.VersionNumber = Globals.Default.ApplicationVersion.ToString();
                    // As in the other Assign methods, the record's user is the design object's
                    // Email.
                    ObjFileDetailsAPI.UserID = shearDowels.Email;
                    string saveResponse = null;
                    if (isSaveAs)
                    {
                        saveResponse = InsertFileDetails(ObjFileDetailsAPI);
                    }
                    else
                    {
                        saveResponse = UpdateFileDetails(ObjFileDetailsAPI, ObjDesignAnalyticsModel);
                    }
                    // A reply that is not a GUID leaves FileAnalyticsID unchanged and sets the
                    // result to false.
                    if (IsGuid(saveResponse))
                    {
                        ObjDesignAnalyticsModel.FileAnalyticsID = saveResponse;
                    }
                    else
                    {
                        _applicationLogger.WarningAsync("DesignID not generated for User : " + shearDowels.Email);
                        isAPIExecutedSuccess = false;
                    }

                }
                else
                {
                    _applicationLogger.DebugAsync("DesignID not generated for beta version" + shearDowels.Email);
                    isAPIExecutedSuccess = false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions during building or sending the record are logged and returned as
                // false.
                _applicationLogger.ErrorAsync("Error in PrintDesign-AssignShearDowelsRequest:", ex);
                isAPIExecutedSuccess = false;
            }
            return isAPIExecutedSuccess;
        }
        #endregion

    }
}
