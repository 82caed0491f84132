/*
 * Drives startup from the splash screen to the first dialog. HandleGlobalExceptions shows the
 * splash for a fixed delay and resolves the main window. It then opens the EULA dialog when the
 * registration checks pass, or the activation dialog when they fail. Each screen builder closes
 * the splash, shows the window and builds a cancel-mode dialog over it, storing the dialog in the
 * shared dialog field. Globals_StartDesignClick closes that field's dialog when the global
 * StartDesignClick event fires. A command-line argument is kept in StartFilePath for the EULA
 * screen, and Activate lets a later launch bring the existing window forward.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Threading;
using System.Windows;
using DevExpress.Xpf.Core;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using static DALRONO.TORMEREX.Shared.Utilities;
using DALRONO.TORMEREX.UIPresentation.UserControls;
using DALRONO.TORMEREX.UIPresentation.UserControls.Activation.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.EULAScreen.View;
using DALRONO.TORMEREX.UIPresentation.Utility;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;

namespace DALRONO.TORMEREX.UIPresentation
{
    /// <summary>
    /// SingleInstanceApplication - Class
    /// </summary>
    public class SingleInstanceApplication
    {
        // Logger service
        private IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        /// <summary>
        /// Blocking delay in milliseconds, slept on the startup thread after the splash appears and
        /// before the main window is resolved.
        /// </summary>
        private const Int32 MINIMUM_SPLASH_TIME = 1000; // Miliseconds

        private const Int32 SPLASH_FADE_TIME = 0; // Miliseconds

        // Window
        ICustomContentDialog dialog;

        /// <summary>
        /// Stays null until HandleGlobalExceptions resolves it from the service locator, which is
        /// why Activate checks for null.
        /// </summary>
        private MainWindow window;


        /// <summary>
        /// Default Constructor
        /// </summary>
        public SingleInstanceApplication()
        {
        }
        /// <summary>
        /// Whenever back to home window it close the existing window
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void Globals_StartDesignClick(object sender, EventArgs e)
        {
            // Closes whichever dialog was built last, since every screen builder overwrites the
            // field; before any dialog exists the event is ignored.
            if (dialog != null)
                dialog.Close();
        }


        /// <summary>
        /// Whenever new project consoles is called, Same Window brings up
        /// </summary>
        public void Activate()
        {
            try
            {
                // A null window is skipped, and any failure while activating is logged rather than
                // rethrown to the caller.
                if (window != null)
                    window.Activate();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occurred in Activate Method",ex);
            }

        }

        /// <summary>
        /// when application launch for first time, it identify user details are provided or not.
        /// </summary>
        /// <returns></returns>
        private bool IsUserRegistrationCompleted()
        {
            // A missing setting reads as null, which differs from "Beta", so the checks still run;
            // only an exact "Beta" value skips them and reports registration as complete.
            if(ConfigurationManager.AppSettings["Environment"] !="Beta")
            {
                // Null-conditional access makes a missing profile count as no email, so it leads
                // to activation instead of throwing. Email uses IsNullOrEmpty but password uses
                // IsNullOrWhiteSpace, so a password of only spaces fails while an email of only
                // spaces passes.
                if (string.IsNullOrEmpty(DALRONO.TORMEREX.Shared.Globals.Default.ProfileInformation?.PrimaryEmail) || 
                    string.IsNullOrWhiteSpace(DALRONO.TORMEREX.Shared.Globals.Default.ProfileInformation?.Password))
                {
                    applicationLogger.InfoAsync("Email or Password is null.",new Dictionary<string, object>() { { "PrimaryEmail", DALRONO.TORMEREX.Shared.Globals.Default.ProfileInformation?.PrimaryEmail } });
                    return false;
                }
                //if success message not display during activation then show the activation dialog again.
                else if (string.IsNullOrEmpty(DALRONO.TORMEREX.Shared.Globals.Default.ProfileInformation?.LicenseKey))
                {
                    // Email and password present but no license key still count as incomplete, so
                    // activation is shown again.
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Check application is in trial mode.
        /// </summary>
        /// <returns></returns>
        private bool IsApplicationInTrialMode()
        {
            // Added to the install date to get the expiry date; at 0, an install five days ago
            // gives -5 remaining days, which is stored as "00".
            int appTrialDays = 0;
            
            Boolean showTrialScreen = false;
            try
            {
                // This reads the profile without null-conditional access, so a missing profile
                // throws and the catch returns false; only a null key means trial, and an empty
                // string key does not.
                if (DALRONO.TORMEREX.Shared.Globals.Default.ProfileInformation.LicenseKey == null)
                {
                    int RemainingDays = 0;

                    ApplicationProfile ap = DALRONO.TORMEREX.Shared.Globals.Default.ProfileInformation;

                    // Get Remaining days
                    RemainingDays = ap.AppInstallDate.AddDays(appTrialDays).Subtract(System.DateTime.Now).Days;

                    // Positive counts are padded to two digits, so 7 becomes "07"; zero or
                    // negative counts become "00".
                    if (RemainingDays > 0)
                        ap.RemainingDays = RemainingDays.ToString("D2");
                    else
                        ap.RemainingDays = "00";

                    // Any null key asks for the trial screen, even when the remaining days are
                    // "00".
                    showTrialScreen = true;
                }
                else
                {
                    showTrialScreen = false;
                }

                return showTrialScreen;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occurred during setting Startup Action", ex);
                return false;
            }
        }

        /// <summary>
        /// Returns the activation screen.
        /// </summary>
        /// <param name="ObjWindow">ObjWindow</param>
        /// <returns></returns>
        private ICustomContentDialog GetActivationScreen(MainWindow ObjWindow)
        {
            // Each builder follows the same order: close the splash, show the main window, then
            // create the dialog against that window.
            DXSplashScreen.Close();

            ObjWindow.Show();

            ActivationProcess _activationPage = ServiceLocator.GetRequiredService<ActivationProcess>();
            IDialogManager dialogManager = new DialogManager(ObjWindow, Application.Current.Dispatcher);
            Globals.StartDesignClick += new EventHandler(Globals_StartDesignClick);
            dialog = dialogManager.CreateCustomContentDialog(_activationPage, DialogMode.Cancel);
            // Stored under a resource key so other code can reach this dialog through
            // Application.Current.Resources; the startup-action builder does not store its dialog
            // this way.
            Application.Current.Resources["ActivationDialog"] = dialog;
            
            return dialog;
        }


        /// <summary>
        /// Returns the Startup Action screen.
        /// </summary>
        /// <param name="ObjWindow">Window</param>
        /// <returns></returns>
        private ICustomContentDialog GetStarupActionScreen(MainWindow ObjWindow)
        {
            DXSplashScreen.Close();

            ObjWindow.Show();

            // Resolved from the service locator, like the activation page, whereas the EULA screen
            // is constructed directly.
            StartupProject _startupScreen = ServiceLocator.GetRequiredService<StartupProject>();
            IDialogManager dialogManager = new DialogManager(ObjWindow, Application.Current.Dispatcher);
            Globals.StartDesignClick += new EventHandler(Globals_StartDesignClick);
            dialog = dialogManager.CreateCustomContentDialog(_startupScreen, DialogMode.Cancel);

            return dialog;
        }


        /// <summary>
        /// Returns the EULA screen.
        /// </summary>
        /// <param name="ObjWindow">Window</param>
        /// <returns></returns>
        private ICustomContentDialog GetEULAScreenScreen(MainWindow ObjWindow, bool IsStartupRequired)
        {
            DXSplashScreen.Close();

            ObjWindow.Show();

            // StartFilePath is read here, so it must already hold the argument; IsStartupRequired
            // is false when a file was passed on the command line and true otherwise.
            EULAScreen _EULAScreen = new EULAScreen(IsStartupRequired, StartFilePath);
            IDialogManager dialogManager = new DialogManager(ObjWindow, Application.Current.Dispatcher);
            Globals.StartDesignClick += new EventHandler(Globals_StartDesignClick);
            dialog = dialogManager.CreateCustomContentDialog(_EULAScreen, DialogMode.Cancel);
            Application.Current.Resources["EULAScreenDialog"] = dialog;

            return dialog;
        }

        /// <summary>
        /// Holds the first command-line argument when one is given and stays empty otherwise.
        /// </summary>
        string StartFilePath = string.Empty;

        /// <summary>
        /// Handles global exceptions and initializes the application startup.
        /// </summary>
        /// <param name="e">Startup event arguments</param>
        public void HandleGlobalExceptions(StartupEventArgs e)
        {
            try
            {
                //Unlock Eyeshot.
                devDept.LicenseManager.Unlock("EYESHOT-LICENSE-KEY-PLACEHOLDER");
                // Show Splash screen
                DXSplashScreen.Show<TORMEREXSplashScreen>(WindowStartupLocation.CenterScreen,
                                    owner: null,
                                    closingMode: SplashScreenClosingMode.Default);
                // Pretend I'm loading
                Thread.Sleep(MINIMUM_SPLASH_TIME);

                // The dialog builders show this window, so it must be resolved before any of them
                // runs.
                window = ServiceLocator.GetService<MainWindow>();

                try
                {
                    // Check environment and user registration status
                    if (e.Args.Length != 0)
                    {
                        if (IsUserRegistrationCompleted())
                        {
                            // Assigned before the EULA screen is built because its constructor
                            // takes this path.
                            StartFilePath = e.Args[0];
                            dialog = GetEULAScreenScreen(window,false);
                            dialog.Show();
                        }
                        else
                        {
                            // On this path the argument is never copied into StartFilePath, so the
                            // file path is dropped.
                            dialog = GetActivationScreen(window);
                            dialog.Show();
                        }
                    }
                    else
                    {
                        // Check user registration status
                        if (IsUserRegistrationCompleted())
                        {
                            dialog = GetEULAScreenScreen(window,true);
                            dialog.Show();
                        }
                        else
                        {
                            // Launch activation screen
                            dialog = GetActivationScreen(window);
                            dialog.Show();
                        }
                    }
                }
                catch(Exception ex)
                {
                    // Failures while choosing or showing the first dialog are logged and reported
                    // in a message box. Failures in the earlier unlock and splash steps reach only
                    // the outer catch.
                    applicationLogger.ErrorAsync("Error occurred during HandleGlobalExceptions Action", ex);

                    WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.StartUpError,
                        WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
                }

            }
            catch (Exception ex)
            {
                // Exceptions are logged here and not rethrown, so SingleInstanceManager's crash
                // catches never see failures from this method.
                applicationLogger.ErrorAsync("Error occurred during HandleGlobalExceptions Action", ex);
            }
        }
    }
}
