/*
 * Prepares the per-user data folders at startup and seeds the local SDF folder.
 * SetupApplicationDataLocation first records the culture, then reads the saved language from the
 * JSON repository and falls back to en_US on any problem. It then creates the application,
 * CrashReports, Logs and SDF folders where missing, and on a first launch copies the bundled SDF
 * file over the local copy unless a matching window from another process is found. The SDF folder
 * is published through Globals.Default.SdfFilePath when this method runs. Failures are logged and
 * swallowed; an outer failure skips all later steps.
 */
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Repository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;

namespace DALRONO.TORMEREX.UIPresentation.Utility
{
    public class Common
    {
        #region Private variables
        /// <summary>
        /// The same folder name is used for the local destination and for the source folder under
        /// the startup path.
        /// </summary>
        string _sdfFolderName = "SDF";
        private string _sdfFilePath;
        private readonly IApplicationLogger applicationLogger = Core.ServiceLocator.GetRequiredService<IApplicationLogger>();
        #endregion
        /// <summary>
        /// Setup the folder, the sdf file and the crash report folder we use to save the crash report information if anything happens
        /// </summary>
        public void SetupApplicationDataLocation()
        {
            try
            {
                if (Globals.CurrentCultureInfo == null)
                {
                    // The culture is cloned once; later calls keep the first snapshot, and later
                    // changes to the current culture do not alter it.
                    Globals.CurrentCultureInfo = (System.Globalization.CultureInfo)System.Globalization.CultureInfo.CurrentCulture.Clone();
                }
                string commonApplicationData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                string companyFolderPath = System.IO.Path.Combine(commonApplicationData, "Northwind Tooling");
                // The application folder comes from Globals.Default.EnvironmentPath, not from the
                // folder above it. CrashReports, Logs and SDF are created inside it.
                string applicationFolderPath = Globals.Default.EnvironmentPath;
                string crashReportFolderPath = System.IO.Path.Combine(applicationFolderPath, "CrashReports");
                string logFolderPath = System.IO.Path.Combine(applicationFolderPath, "Logs");
                Globals.Default.SdfFilePath = _sdfFilePath = System.IO.Path.Combine(applicationFolderPath, _sdfFolderName);
                #region temperory to sync the language value in setting and local json
                try
                {
                    // en_US is set first, so a missing record, an empty string or any exception
                    // all end in en_US. A null result from deserialization throws when Culture is
                    // read, and the catch handles it the same way.
                    Globals.Default.CurrentCulture = Cultures.en_US;
                    var jsonRepo = new JsonDataRepository(false);
                    JsonData jsonData = jsonRepo.GetJsonData("LangSettings");
                    if (jsonData != null && !string.IsNullOrEmpty(jsonData.JsonDataString))
                    {
                        var selectedSetting = JsonConvert.DeserializeObject<LanguageSettings>(jsonData.JsonDataString);
                        Globals.Default.CurrentCulture = selectedSetting.Culture;
                    }
                    else
                    {
                        Globals.Default.CurrentCulture = Cultures.en_US;
                    }
                }
                catch (Exception)
                {
                    Globals.Default.CurrentCulture = Cultures.en_US;
                }
                #endregion
                applicationLogger.InfoAsync("Path Common Application Data:: ", new System.Collections.Generic.Dictionary<string, object>()
                {
                    ["PathCommonApplicationData"] = commonApplicationData,
                    ["CompanyFolderPath"] = companyFolderPath,
                    ["ApplicationFolderPath"] = applicationFolderPath
                });
                // A failure to create any folder jumps to the outer catch, which also skips the
                // first-launch copy.
                if (!System.IO.Directory.Exists(companyFolderPath)) //create the company folder if it is not exist, 
                {
                    System.IO.Directory.CreateDirectory(companyFolderPath);
                }

                if (!System.IO.Directory.Exists(applicationFolderPath)) //create the application folder if it is not exist, 
                {
                    System.IO.Directory.CreateDirectory(applicationFolderPath);
                }

                if (!System.IO.Directory.Exists(crashReportFolderPath)) //create the CrashReports folder if it is not exist, 
                {
                    System.IO.Directory.CreateDirectory(crashReportFolderPath);
                }

                if (!System.IO.Directory.Exists(logFolderPath)) //create the log folder if it is not exist, 
                {
                    System.IO.Directory.CreateDirectory(logFolderPath);
                }
                if (!System.IO.Directory.Exists(_sdfFilePath)) //create the SDF folder if it is not exist, 
                {
                    System.IO.Directory.CreateDirectory(_sdfFilePath);
                }
                if (Properties.Settings.Default.IsFirstLaunch)
                {
                    // Counts processes with this executable's name whose main window title equals
                    // the Environment app setting. One or more such processes skips the copy and
                    // leaves IsFirstLaunch true, so the copy is tried again on the next launch.
                    var getRunningProcessCount = Process.GetProcessesByName(System.IO.Path.GetFileNameWithoutExtension(System.Reflection.Assembly.GetEntryAssembly().Location)).Where(x => x.MainWindowTitle == System.Configuration.ConfigurationManager.AppSettings["Environment"]).Count();
                    if (getRunningProcessCount >= 1)
                    {
                        applicationLogger.InfoAsync("Another instance of TORMEREX is opened - SDF will not be replaced ");
                    }
                    else
                    {
                        try
                        {
                            string sdfSourcePath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, _sdfFolderName, Globals.Default.SdfFileName);
                            string destinationSdfPath = System.IO.Path.Combine(Globals.Default.SdfFilePath, Globals.Default.SdfFileName);
                            applicationLogger.InfoAsync("SDF Source Path:: ", new System.Collections.Generic.Dictionary<string, object>()
                            {
                                ["sdfSourcePath"] = sdfSourcePath,
                                ["destinationSdfPath"] = destinationSdfPath
                            });
                            // Overwrite is true, so an existing local SDF is replaced.
                            System.IO.File.Copy(sdfSourcePath, destinationSdfPath, true);
                            applicationLogger.InfoAsync("Exit : Copy SDF ");
                            // When the startup path contains \bin\, the flag stays true and the
                            // copy repeats on every run.
                            if(!System.Windows.Forms.Application.StartupPath.Contains(@"\bin\"))
                            {
                                Properties.Settings.Default.IsFirstLaunch = false;
                                Properties.Settings.Default.Save();
                                applicationLogger.InfoAsync("SDF copy complete - isFirstLaunch value set to False");
                            }                            
                        }
                        catch (Exception ex)
                        {
                            // The flag is cleared only after a successful copy, so a failed copy
                            // is retried on the next launch.
                            applicationLogger.ErrorAsync("Error copying SDF file to LocalApplicationData: ", ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occurred during SetupApplicationDataLocation", ex);
            }
        }
    }
}
