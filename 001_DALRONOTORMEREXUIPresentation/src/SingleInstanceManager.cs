/*
 * Wraps launch in crash handling. HandleGlobalException sets tooltip timing and a first-chance
 * exception hook, records the launch time, hands startup to SingleInstanceApplication and saves
 * Globals.Default. When one of these steps throws, a type-specific catch logs it and
 * HandleCatchBlock runs. HandleCatchBlock saves the settings, sends crash data or shows a crash
 * report window, then ends any FEASolverApp processes. FindNavBar and FindVisualChild search the
 * open windows' visual trees for a navigation bar control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Runtime.ExceptionServices;
using Microsoft.Extensions.DependencyInjection;
using DevExpress.Xpf.NavBar;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Services;
using DALRONO.TORMEREX.Shared;
using static DALRONO.TORMEREX.Shared.Utilities;
using DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML;
using DALRONO.TORMEREX.UIPresentation.UserControls;
using System.Security.Policy;
using static DALRONO.TORMEREX.Shared.Constants;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;

namespace DALRONO.TORMEREX.UIPresentation
{
    /// <summary>
    /// SingleInstanceManager handles single instance application logic.
    /// </summary>
    public class SingleInstanceManager
    {
        /// <summary>
        /// Created anew in each HandleGlobalException call, which hands it the startup arguments.
        /// </summary>
        SingleInstanceApplication _app;

        // Service provider for dependency injection
        private ServiceProvider _serviceProvider;

        // Logger service
        private IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        /// <summary>
        /// Constructor for SingleInstanceManager.
        /// </summary>
        public SingleInstanceManager()
        {
        }

        private NavBarControl FindNavBar()
        {
            foreach (Window window in Application.Current.Windows)
            {
                // Windows are tried in Application.Current.Windows order; the first one containing
                // a NavBarControl wins, and null means none was found.
                var navBar = FindVisualChild<NavBarControl>(window);
                if (navBar != null) return navBar;
            }
            return null;
        }

        /// <summary>
        /// Depth-first pre-order search: each child is tested, then its whole subtree, before the
        /// next sibling. The parent itself is never tested, and a leaf returns null.
        /// </summary>
        private static T FindVisualChild<T>(DependencyObject parent) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child is T typedChild)
                    return typedChild;

                var childResult = FindVisualChild<T>(child);
                if (childResult != null)
                    return childResult;
            }
            return null;
        }

        /// <summary>
        /// Sends the crash report or shows the crash report window
        /// </summary>
        private void ShowCrashReportInfo()
        {
            try
            {

                // When the setting is true, a dump file is written and crash data sent without any
                // UI; otherwise a modal window is shown.
                if (Properties.Settings.Default.SEND_CRASH_REPORT)
                {
                    Utilities.GetCreateCarshDumpFile();
                    //Send Crash report mail
                    RequestHandler requestHandler = new();
                    requestHandler.SendCarshData();
                }
                else
                {
                    string AppFolder = Utilities.GetApplicationFolder();
                    // ShowDialog blocks until this window closes, so HandleCatchBlock's process
                    // cleanup waits for the user. The icon path joins the application folder with
                    // a relative image path.
                    Window win = new()
                    {
                        Content = new CrashReport(),
                        WindowStartupLocation = WindowStartupLocation.CenterScreen,
                        WindowStyle = WindowStyle.None,
                        SizeToContent = SizeToContent.WidthAndHeight,
                        ResizeMode = ResizeMode.NoResize,
                        Owner = Application.Current.MainWindow,
                        Icon = new BitmapImage(new Uri(AppFolder + "/Images/braterio-icon_fav.png", UriKind.RelativeOrAbsolute)),
                        Title = LocalizedText.CrashReport

                    };
                    win.ShowDialog();
                }
                return;
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed so that HandleCatchBlock still reaches its
                // process cleanup.
                applicationLogger.ErrorAsync("Error occurred during ShowCrashReportInfo", ex);
                return;
            }
        }

        /// <summary>
        /// Runs three steps in order: save the settings, report the crash, kill the solver
        /// processes. A save failure is logged and does not stop the later steps.
        /// </summary>
        private void HandleCatchBlock()
        {
            try
            {
                //Save application the properties.
                var saveProps = new Repository();
                saveProps.Save(Globals.Default);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occurred during HandleCatchBlock : ", ex);
            }

            // Show Application crash report window
            ShowCrashReportInfo();

            // Matching is by process name only, and every match on the machine is killed.
            Process[] localByName = Process.GetProcessesByName("FEASolverApp");
            if (localByName.Length >= 1)
                foreach (Process p in localByName)
                {
                    p.Kill();
                }
        }

        /// <summary>
        /// Handles global exceptions and initializes the application.
        /// </summary>
        /// <param name="e">Startup event arguments</param>
        public bool HandleGlobalException(StartupEventArgs e)
        {
            try
            {
                // The tooltip duration below applies to every UIElement. OverrideMetadata can be
                // applied only once per type in a process, so a second call to this method throws
                // there and ends in the generic catch.
                applicationLogger.InfoAsync("Application has launched");

                // Set how long tool tips stay open
                ToolTipService.ShowDurationProperty.OverrideMetadata(
                typeof(UIElement), new FrameworkPropertyMetadata(10000));

                // Handle exceptions
                AppDomain.CurrentDomain.FirstChanceException += (sender, args) =>
                {
                    // Add diagnostic information to debug the issue
                    if (args.Exception is IndexOutOfRangeException
                        && args.Exception.StackTrace.Contains("NavBarGroupItemsControlAutomationPeer"))
                    {
                        // Reached only for an IndexOutOfRangeException whose stack trace mentions
                        // the nav bar automation peer. The handler runs on every first-chance
                        // exception, including ones that are later caught.
                        var navBar = FindNavBar();
                    }
                };


                // Start Application
                _app = new SingleInstanceApplication();

                //Store the Start time of the Application    
                DALRONO.TORMEREX.Shared.Globals.Default.SoftwareLaunch = DateTime.Now;

                // Handle global exceptions
                _app.HandleGlobalExceptions(e);

                //Save application the properties.
                using (var saveProps = new Repository())
                {
                    // Settings are saved only after the startup call returns, and the using block
                    // disposes the Repository.
                    saveProps.Save(Globals.Default);
                }
            }
            catch (devDept.EyeshotMemoryLeakException ex)
            {
                // Specific types come before the general catch, and each logs its own message
                // before running HandleCatchBlock.
                // SingleInstanceApplication.HandleGlobalExceptions catches all of its own
                // exceptions, so these catch failures from the other steps here.
                applicationLogger.ErrorAsync("Application Crashed - EyeshotMemoryLeakException.", ex);
                HandleCatchBlock();
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Application Crashed - EyeshotException.", ex);
                HandleCatchBlock();
            }
            catch (OutOfMemoryException ex)
            {
                applicationLogger.ErrorAsync("Application Crashed - OutOfMemoryException.", ex);
                HandleCatchBlock();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Application Crashed.", ex);
                HandleCatchBlock();
            }
            // Returns false on every path, after success or after a crash.
            return false;
        }
    }
}
