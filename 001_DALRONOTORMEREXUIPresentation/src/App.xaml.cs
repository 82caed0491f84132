/*
 * Starts the WPF desktop application and handles its whole lifetime. A named mutex limits it to
 * one instance unless configuration allows more. A dependency-injection container is then built
 * and handed to ServiceLocator, local folders are set up and cleaned, and global exception
 * handlers are attached. The visible start runs later on the dispatcher: a splash screen covers a
 * minimum delay, the main window is resolved, and then either a file named on the command line
 * opens or the activation or start screen appears. The licence agreement follows activation.
 * Shared state lives in static Globals and in this instance's dialog, window and splash fields,
 * and OnExit saves Globals, disposes services and releases the mutex only when this process
 * created it.
 */
using DevExpress.DataProcessing;
using DevExpress.Mvvm;
using devDept.Eyeshot;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic.Utility;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.DataAccess.Repository;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Logging.Implementations;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Services;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Helpers;
using DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls;
using DALRONO.TORMEREX.UIPresentation.UserControls.Activation.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.EULAScreen.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using DALRONO.TORMEREX.UIPresentation.Utility;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace DALRONO.TORMEREX.UIPresentation
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Set only by the dispatcher exception handler, just before the save-on-crash call, and
        /// passed to the menu bar's save method with the named flag.
        /// </summary>
        private bool _IsFileLoaded = false;
        /// <summary>
        /// True when Globals holds a file path, so the crash save writes back to that file instead
        /// of to a generated name.
        /// </summary>
        private bool _IsFileNamed = false;
        /// <summary>
        /// Command-line file kept when activation must come first. The licence agreement screen
        /// receives it, and whether it is empty decides if that screen leads to the start screen or
        /// to the file.
        /// </summary>
        private string StartFilePath = string.Empty;
        /// <summary>
        /// Target path chosen by the crash-save branch of the dispatcher exception handler.
        /// </summary>
        public string Filepath { get; set; }
        /// <summary>
        /// Static, so the same handle lives for the whole process; OnExit releases and disposes it.
        /// </summary>
        private static System.Threading.Mutex mutex;
        /// <summary>
        /// True only when this process created the mutex. A second instance allowed by
        /// configuration runs without owning it and must not call ReleaseMutex, which throws for a
        /// thread that does not own the mutex.
        /// </summary>
        private static bool ownsMutex;

        // Service dependencies
        private INetworkStatusService? _networkStatusService;
        /// <summary>
        /// Kept so OnExit can dispose the container and the singletons it created.
        /// </summary>
        private ServiceProvider? _serviceProvider;
        /// <summary>
        /// Null until InitializeServices resolves it, so every use goes through ?. and anything
        /// that runs earlier, or after a failed build, logs nothing.
        /// </summary>
        private ILoggingService? logger;

        // Constants
        private const string mutexName = "ZalleVo_Mutex";
        /// <summary>
        /// Milliseconds the splash stays up before the main window is resolved, even when startup
        /// work finishes sooner.
        /// </summary>
        private const int MINIMUM_SPLASH_TIME = 1000;
        /// <summary>
        /// Written into the stored profile only in the QA environment and only when the profile has
        /// no primary email.
        /// </summary>
        private const string TormerexQaDummyEmail = "tormerex.qa.user@example.com";

        /// <summary>
        /// The one dialog currently on screen. Each screen builder's result replaces it, and the
        /// StartDesignClick handler closes and clears it.
        /// </summary>
        private ICustomContentDialog dialog;
        /// <summary>
        /// Resolved from ServiceLocator once the splash delay has passed. It is null before that,
        /// which DebugSplashScreenState reports as WindowNull.
        /// </summary>
        private MainWindow window;

        // Splash screen tracking
        private bool _splashScreenVisible = false;
        /// <summary>
        /// Set once startup has failed or the app is exiting. The splash methods check it, so no
        /// new splash window appears during shutdown.
        /// </summary>
        private bool _isShuttingDown = false;
        /// <summary>
        /// Created only when the DevExpress splash cannot be shown. It is set back to null on close
        /// so ShowFallbackSplashScreen can build a new one.
        /// </summary>
        private Window? _fallbackSplashWindow = null;

        /// <summary>
        /// Runs before OnStartup, so the theme name is set before any window or DevExpress control
        /// is created.
        /// </summary>
        public App()
        {
            DevExpress.Xpf.Core.ApplicationThemeHelper.ApplicationThemeName = "BraterioLight";
            // With OnExplicitShutdown, closing the splash window or a dialog before the main
            // window exists does not end the process. The startup flow switches to
            // OnMainWindowClose once a screen is shown.
            ShutdownMode = ShutdownMode.OnExplicitShutdown;
        }

        /// <summary>
        /// The steps run in a fixed order. Services come first because the later steps log through
        /// the resolved logger and use the JSON store set up there. Paths are set before cleanup
        /// because cleanup deletes under those paths. Handlers are attached before the deferred UI
        /// start. Any exception escaping these steps goes to HandleCriticalStartupError, which
        /// shuts the application down.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            // Initialize core components
            AutoMapperConfiguration.Initialize();
            // Runs before the instance check, so it also runs in a second instance that then
            // exits.
            AutoUpdateRegistryRepairService.EnsureRegistryUpToDate();

            // Check for existing instances
            mutex = new System.Threading.Mutex(true, mutexName, out bool createdNew);
            // The mutex is created with initiallyOwned true, but the calling thread owns it only
            // when it was newly created, so createdNew alone tells whether OnExit may release it.
            ownsMutex = createdNew;
            // The setting must be exactly the string "true"; a missing key, "True" or "1" all
            // count as not allowed. When it is allowed, a second instance carries on without
            // owning the mutex.
            if (!createdNew && ConfigurationManager.AppSettings["IsMultipleInstanceAllow"] != "true")
            {
                WPFMessageBox.Show("Another instance is already running. Please close the existing instance before proceeding.");
                // ownsMutex is false here, so OnExit disposes the handle without releasing it.
                Shutdown();
                return;
            }

            try
            {
                // Initialize services with enhanced logging
                InitializeServices();

                // Seed a profile for the QA environment
                SeedTormerexQaDummyUser();

                // Perform pre-startup checks
                if (!PerformEntryPointChecks(e))
                {
                    // False covers both a failed installation check and any exception during the
                    // checks, which is logged first.
                    Shutdown();
                    return;
                }

                // Setup global exception handlers
                SetupExceptionHandlers();

                // Unlock Eyeshot license
                try
                {
                    // A failure here is only logged, and startup continues.
                    devDept.LicenseManager.Unlock("<EYESHOT_LICENSE_KEY>");
                }
                catch (Exception ex)
                {
                    logger?.ErrorAsync("Error unlocking DevExpress license", ex);
                }

                // Record startup time
                Globals.Default.SoftwareLaunch = DateTime.Now;

                // Initialize main window and handle startup flow
                this.Dispatcher.BeginInvoke(new Action(async () =>
                {
                    // Queued at Loaded priority, so this runs after OnStartup has returned and the
                    // dispatcher is processing messages. The lambda is async void, which is why
                    // InitializeApplicationAsync catches everything itself.
                    await InitializeApplicationAsync(e);
                }), System.Windows.Threading.DispatcherPriority.Loaded);

                // Raises the Startup event while the deferred UI work is still only queued.
                base.OnStartup(e);
            }
            catch (Exception ex)
            {
                logger?.ErrorAsync("Critical error during application startup", ex);
                // Shows an error box and calls Shutdown; the process does not go on after a
                // startup exception.
                HandleCriticalStartupError(ex);
            }
        }

        /// <summary>
        /// Acts only when the Environment setting equals "DDAQA", ignoring case. It takes the
        /// profile from Globals, else from the stored "ApplicationProfile" JSON, else a new empty
        /// one, and on success the result is placed in Globals. Because this runs before the
        /// registration check, a QA install has an email there, so the check moves on to token
        /// expiry. Errors are logged and startup continues.
        /// </summary>
        private void SeedTormerexQaDummyUser()
        {
            try
            {
                if (!string.Equals(ConfigurationManager.AppSettings["Environment"], "DDAQA", StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                var objJsonRepository = new JsonDataRepository(false);
                var profile = Globals.Default.ProfileInformation;

                if (profile == null)
                {
                    var objData = objJsonRepository.GetJsonData("ApplicationProfile");
                    // A stored record that is empty or whitespace is treated as no record.
                    if (objData != null && !string.IsNullOrWhiteSpace(objData.JsonDataString))
                    {
                        profile = JsonConvert.DeserializeObject<DALRONO.TORMEREX.Shared.ApplicationProfile>(objData.JsonDataString);
                    }
                }

                if (profile == null)
                {
                    profile = new DALRONO.TORMEREX.Shared.ApplicationProfile();
                }

                if (string.IsNullOrWhiteSpace(profile.PrimaryEmail))
                {
                    profile.PrimaryEmail = TormerexQaDummyEmail;
                    // Written back only when the email was filled in here; an existing email
                    // leaves storage untouched.
                    objJsonRepository.AddOrUpdateJson(JsonConvert.SerializeObject(profile), "ApplicationProfile");
                }

                Globals.Default.ProfileInformation = profile;
            }
            catch (Exception ex)
            {
                logger?.ErrorAsync("Error seeding TORMEREX QA dummy user", ex);
            }
        }

        /// <summary>
        /// Order matters: splash first, then the fixed delay, then the main window, then the choice
        /// of screen, so the splash covers the time the container takes to build MainWindow. A null
        /// window becomes an exception so it reaches the same critical-error path as any other
        /// failure.
        /// </summary>
        private async Task InitializeApplicationAsync(StartupEventArgs e)
        {
            try
            {
                // Show splash screen with guaranteed ownership
                ShowSplashScreen();

                // Ensure minimum splash time for better UX
                await Task.Delay(MINIMUM_SPLASH_TIME);

                // Debug splash screen state
                DebugSplashScreenState();

                // Initialize main window using centralized service locator
                window = ServiceLocator.GetService<MainWindow>();

                if (window == null)
                {
                    throw new InvalidOperationException("Failed to create MainWindow from ServiceLocator");
                }

                // Handle application flow after main window is ready
                await HandleApplicationFlowAsync(e);
            }
            catch (Exception ex)
            {
                logger?.ErrorAsync("Error during application initialization", ex);
                HandleCriticalStartupError(ex);
            }
        }

        /// <summary>
        /// Builds the container from the logging, business-logic and visual-model registrations
        /// plus the transients added by type below, which ServiceConfigurator receives as
        /// additional services. ServiceLocator.Initialize must run before any ServiceLocator
        /// lookup, including the logger lookup right after it and the later MainWindow resolve.
        /// </summary>
        private void InitializeServices()
        {
            var services = new ServiceCollection();
            LoggingServiceRegistration.ConfigureLoggingServices(services);
            services.ConfigureBusinessLogicServices();
            // Fetched by its own type from the start screen and the menu bar; its name follows none
            // of the conventions ServiceConfigurator registers by.
            services.AddTransient<BindDesignNameInTitle>();
            // The anchor selector and selected-anchor panels fetch their view models by type; these names end
            // in the module's name, not "ViewModel".
            services.AddTransient<UserControls.CBP.SelectedAnchor.userControlAnchorSelectorViewModelCBP>()
                .AddTransient<UserControls.CBP.SelectedAnchor.userControlSelectedAnchorViewModelCBP>()
                .AddTransient<UserControls.BaseMountedEquipment.BaseMounted.userControlAnchorSelectorViewModelBME>()
                .AddTransient<UserControls.BaseMountedEquipment.BaseMounted.userControlSelectedAnchorViewModelBME>()
                .AddTransient<UserControls.Masonry.SelectedAnchor.userControlAnchorSelectorViewModelMasonry>()
                .AddTransient<UserControls.Masonry.SelectedAnchor.userControlSelectedAnchorViewModelMasonry>()
                .AddTransient<UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember.SelectedAnchor.SelectedAnchor.ViewModel.userControlSelectedAnchorViewModelSODM>();
            services.ConfigureVisualModelServices();
            _serviceProvider = ServiceConfigurator.BuildServiceProvider(
                additionalServices: services);

            // Get services
            _networkStatusService = _serviceProvider.GetRequiredService<INetworkStatusService>();

            ServiceLocator.Initialize(_serviceProvider);

            // If this lookup throws, OnStartup's catch runs with logger still null, so that
            // failure is shown but not logged.
            logger = ServiceLocator.GetRequiredService<ILoggingService>();

            // Initialize and start monitoring
            JsonDataDBHelper.InitializeJsonDB();

            // Set network service for logging
            if (logger is LoggingService loggingService)
            {
                // Only the concrete LoggingService receives the network service; any other
                // ILoggingService implementation runs without it.
                loggingService.SetNetworkStatusService(_networkStatusService);
            }
            // The returned task is not awaited, so monitoring carries on without holding up
            // startup.
            _networkStatusService.StartMonitoringAsync().ConfigureAwait(false);

            // Logs the executing assembly's four-part version string.
            logger.LogApplicationStartup(
                Assembly.GetExecutingAssembly().GetName().Version.ToString());
        }

        /// <summary>
        /// Runs the folder setup and cleanup steps in order, then returns the installation check's
        /// result. An exception in any step skips the remaining steps and returns false, and
        /// OnStartup then shuts down.
        /// </summary>
        private bool PerformEntryPointChecks(StartupEventArgs e)
        {
            try
            {
                // Setup application paths
                SetupApplicationPaths();

                // Handle VirtualStore cleanup
                HandleVirtualStoreCleanup();

                // Cleanup test data
                CleanupTestData();

                // Clear cache
                ClearCache.ClearCacheFiles();

                // Setup application data location
                new Common().SetupApplicationDataLocation();

                // Entry point installation check
                return EntryPoint.CheckAndForceInstallation();
            }
            catch (Exception ex)
            {
                logger?.ErrorAsync("Error during entry point checks", ex);
                return false;
            }
        }

        /// <summary>
        /// Builds every per-environment path under LocalApplicationData, then CompanyLocalPathName,
        /// then the Environment setting; for an environment named "Beta" the logs folder ends in
        /// Beta\Logs. Only strings are set here; no folder is created. A missing Environment
        /// setting makes Path.Combine throw ArgumentNullException, which PerformEntryPointChecks
        /// turns into a shutdown.
        /// </summary>
        private void SetupApplicationPaths()
        {
            string WindowsLocalPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                Globals.Default.CompanyLocalPathName);

            Globals.Default.EnvironmentPath = Path.Combine(
                WindowsLocalPath,
                ConfigurationManager.AppSettings["Environment"]);

            Globals.Default.CrashReportsLocalPathName = Path.Combine(Globals.Default.EnvironmentPath, "CrashReports");
            Globals.Default.LogsLocalPathName = Path.Combine(Globals.Default.EnvironmentPath, "Logs");
            Globals.Default.ReportsLocalPathName = Path.Combine(Globals.Default.EnvironmentPath, "Reports");
            Globals.Default.CultureSettingsLocalPathName = Path.Combine(Globals.Default.EnvironmentPath, "CultureSettings");
            Globals.Default.SDFLocalPathName = Path.Combine(Globals.Default.EnvironmentPath, "SDF");
            Globals.Default.RestCallerLocalPathName = Path.Combine(Globals.Default.EnvironmentPath, "RestCaller.xml");
            Globals.Default.AccessTokenLocalPathName = Path.Combine(Globals.Default.EnvironmentPath, "AccessToken.xml");
        }

        /// <summary>
        /// Acts only on a first launch, and only when at most one process with this executable's
        /// name has a main window titled with the Environment setting. It then deletes the Reports
        /// folder set by SetupApplicationPaths and, if present, the VirtualStore copy of the
        /// install folder.
        /// </summary>
        private void HandleVirtualStoreCleanup()
        {
            logger?.InfoAsync("Is FirstLaunch: " + DALRONO.TORMEREX.UIPresentation.Properties.Settings.Default.IsFirstLaunch.ToString());

            if (DALRONO.TORMEREX.UIPresentation.Properties.Settings.Default.IsFirstLaunch)
            {
                // Counts processes of this executable whose main window title equals the
                // Environment setting.
                var entryProcess = Process
                    .GetProcessesByName(Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location))
                    .Where(x => x.MainWindowTitle == ConfigurationManager.AppSettings["Environment"]).Count();

                // The deletes below run only when no second such instance is counted.
                if (entryProcess <= 1)
                {
                    string virtualStorePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "VirtualStore");
                    FileInfo fileInfo = new FileInfo(Assembly.GetEntryAssembly().Location);
                    string destFolder = fileInfo.Directory.Name;

                    // The Reports folder is removed before the VirtualStore check, so it goes on
                    // any first launch that passes the process count.
                    if (Directory.Exists(Globals.Default.ReportsLocalPathName))
                    {
                        Directory.Delete(Globals.Default.ReportsLocalPathName, true);
                    }

                    if (Directory.Exists(virtualStorePath))
                    {
                        // The last segment of the ProgramFiles environment variable, for example
                        // "Program Files" from "C:\Program Files". With the executable in
                        // "C:\Program Files\Tool", the folder removed is VirtualStore\Program
                        // Files\Tool.
                        string ProgramFilesFoldername = Path.GetFileName(
                            Environment.GetEnvironmentVariable(Environment.SpecialFolder.ProgramFiles.ToString()));

                        string virtualStorePathAppFolder = Path.Combine(virtualStorePath, ProgramFilesFoldername, destFolder);

                        if (Directory.Exists(virtualStorePathAppFolder))
                        {
                            Directory.Delete(virtualStorePathAppFolder, true);
                        }
                        // Printed whenever the VirtualStore folder exists, even if the app
                        // subfolder was absent and nothing was deleted.
                        Console.WriteLine("Virtualstore path for TORMEREX has been removed");
                    }
                }
            }
        }

        /// <summary>
        /// Picks the first screen from two facts: whether the first command-line argument gives a
        /// file, and whether IsUserRegistrationCompletedAsync allows the start screen. A file plus
        /// completed registration opens the file directly in the main window; every other case
        /// shows the activation or start screen as a dialog. Each branch switches ShutdownMode to
        /// OnMainWindowClose, so closing the main window then ends the process. Errors are logged
        /// and shown in a message box without shutting down.
        /// </summary>
        private async Task HandleApplicationFlowAsync(StartupEventArgs e)
        {
            try
            {
                if (e.Args.Length != 0)
                {
                    if (await IsUserRegistrationCompletedAsync())
                    {
                        window.StartFile = e.Args[0];
                        CloseSplashScreen();
                        ShutdownMode = ShutdownMode.OnMainWindowClose;
                        // ShowDialog keeps this async method waiting until the main window closes.
                        // Only this branch skips the screen builders, which is why it closes the
                        // splash itself.
                        window.ShowDialog();
                    }
                    else
                    {
                        // Kept for the licence agreement that follows activation, which opens it.
                        StartFilePath = e.Args[0];
                        dialog = GetActivationScreen(window);
                        ShutdownMode = ShutdownMode.OnMainWindowClose;
                        dialog.Show();
                    }
                }
                else
                {
                    if (await IsUserRegistrationCompletedAsync())
                    {
                        dialog = GetStartupActionScreen(window);
                        ShutdownMode = ShutdownMode.OnMainWindowClose;
                        dialog.Show();
                    }
                    else
                    {
                        dialog = GetActivationScreen(window);
                        ShutdownMode = ShutdownMode.OnMainWindowClose;
                        dialog.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                logger?.ErrorAsync("Error occurred during application flow handling", ex);
                WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.StartUpError,
                   WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }

        #region Splash Screen Management

        /// <summary>
        /// Tries the DevExpress splash first and falls back to a plain window. Either way the
        /// visible flag is set so CloseSplashScreen knows to act. Nothing happens when a splash is
        /// already marked visible or shutdown has begun, and a failure clears the flag.
        /// </summary>
        private void ShowSplashScreen()
        {
            try
            {
                if (!_splashScreenVisible && !_isShuttingDown)
                {
                    // Try DevExpress splash screen first
                    if (TryShowDevExpressSplashScreen())
                    {
                        _splashScreenVisible = true;
                        logger?.DebugAsync("DevExpress splash screen shown successfully");
                    }
                    else
                    {
                        // Fallback: Create simple splash window
                        ShowFallbackSplashScreen();
                        _splashScreenVisible = true;
                        logger?.DebugAsync("Fallback splash screen shown");
                    }
                }
            }
            catch (Exception ex)
            {
                logger?.ErrorAsync("Error showing splash screen", ex);
                _splashScreenVisible = false;
            }
        }

        /// <summary>
        /// Returns true only when it showed the splash itself. An already active DevExpress splash
        /// also gives false, which sends the caller to the fallback window.
        /// </summary>
        private bool TryShowDevExpressSplashScreen()
        {
            try
            {
                if (!DevExpress.Xpf.Core.DXSplashScreen.IsActive)
                {
                    DevExpress.Xpf.Core.DXSplashScreen.Show<TORMEREXSplashScreen>(
                        WindowStartupLocation.CenterScreen); return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                logger?.ErrorAsync($"DevExpress splash screen failed: {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// Builds a borderless, topmost, transparent window with a rounded black panel and white
        /// text, kept off the taskbar. Nothing is created when a window is already held in the
        /// field or shutdown is in progress. Errors are only logged, so ShowSplashScreen still
        /// marks the splash as visible.
        /// </summary>
        private void ShowFallbackSplashScreen()
        {
            try
            {
                if (_fallbackSplashWindow == null && !_isShuttingDown)
                {
                    _fallbackSplashWindow = new Window()
                    {
                        Title = "TORMEREX Loading...",
                        Width = 400,
                        Height = 200,
                        WindowStartupLocation = WindowStartupLocation.CenterScreen,
                        WindowStyle = WindowStyle.None,
                        AllowsTransparency = true,
                        Background = System.Windows.Media.Brushes.Transparent,
                        Topmost = true,
                        ShowInTaskbar = false,
                        Content = new Border()
                        {
                            Background = new System.Windows.Media.SolidColorBrush(
                                System.Windows.Media.Color.FromRgb(0, 0, 0)),
                            CornerRadius = new CornerRadius(10),
                            Child = new TextBlock()
                            {
                                Text = "ZalleVo\nLoading...",
                                FontSize = 18,
                                FontWeight = FontWeights.Bold,
                                Foreground = System.Windows.Media.Brushes.White,
                                Padding = new Thickness(20),
                                TextAlignment = TextAlignment.Center,
                                VerticalAlignment = VerticalAlignment.Center,
                                HorizontalAlignment = HorizontalAlignment.Center
                            }
                        }
                    };

                    _fallbackSplashWindow.Show();
                    _fallbackSplashWindow.Activate();
                    logger?.DebugAsync("Fallback splash screen shown successfully");
                }
            }
            catch (Exception ex)
            {
                logger?.ErrorAsync("Error showing fallback splash screen", ex);
            }
        }

        /// <summary>
        /// Does nothing unless a splash is marked visible. Each kind of splash is closed in its own
        /// try, so a failure with one does not keep the other open. The fields are reset even after
        /// errors, so later calls do not retry a broken window.
        /// </summary>
        private void CloseSplashScreen()
        {
            try
            {
                if (_splashScreenVisible)
                {
                    // Try to close DevExpress splash screen
                    try
                    {
                        if (DevExpress.Xpf.Core.DXSplashScreen.IsActive)
                        {
                            DevExpress.Xpf.Core.DXSplashScreen.Close();
                            logger?.DebugAsync("DevExpress splash screen closed successfully");
                        }
                    }
                    catch (Exception dxEx)
                    {
                        logger?.DebugAsync($"Error closing DevExpress splash screen: {dxEx.Message}");
                    }

                    // Close fallback splash window
                    if (_fallbackSplashWindow != null)
                    {
                        try
                        {
                            _fallbackSplashWindow.Close();
                            _fallbackSplashWindow = null;
                            logger?.DebugAsync("Fallback splash screen closed successfully");
                        }
                        catch (Exception fallbackEx)
                        {
                            logger?.DebugAsync($"Error closing fallback splash screen: {fallbackEx.Message}");
                            _fallbackSplashWindow = null;
                        }
                    }

                    _splashScreenVisible = false;
                }
            }
            catch (Exception ex)
            {
                logger?.ErrorAsync("Error closing splash screen", ex);
                _splashScreenVisible = false;
                _fallbackSplashWindow = null;
            }
        }

        /// <summary>
        /// Only reads state and logs it at debug level, changing nothing, so calling it before each
        /// screen has no side effects. Before the main window is resolved, the window values fall
        /// back to WindowNull and false.
        /// </summary>
        private void DebugSplashScreenState()
        {
            try
            {
                bool isDXSplashActive = false;
                try
                {
                    // Reading IsActive has its own try, so a failure leaves false and the other
                    // values are still logged.
                    isDXSplashActive = DevExpress.Xpf.Core.DXSplashScreen.IsActive;
                }
                catch (Exception dxEx)
                {
                    logger?.DebugAsync($"Error checking DXSplashScreen.IsActive: {dxEx.Message}");
                }

                var windowState = window != null ? window.WindowState.ToString() : "WindowNull";
                var isWindowVisible = window?.IsVisible ?? false;
                var isWindowLoaded = window?.IsLoaded ?? false;

                logger?.DebugAsync("Splash Screen Debug Info", new Dictionary<string, object>
                {
                    { "IsDXSplashActive", isDXSplashActive },
                    { "_splashScreenVisible", _splashScreenVisible },
                    { "_fallbackSplashWindow", _fallbackSplashWindow != null ? "Created" : "Null" },
                    { "CurrentThread", System.Threading.Thread.CurrentThread.ManagedThreadId },
                    { "IsUIThread", this.Dispatcher.CheckAccess() },
                    { "WindowState", windowState },
                    { "IsWindowVisible", isWindowVisible },
                    { "IsWindowLoaded", isWindowLoaded },
                    { "ShutdownMode", ShutdownMode.ToString() }
                });
            }
            catch (Exception ex)
            {
                logger?.ErrorAsync("Error checking splash screen state", ex);
            }
        }

        #endregion

        #region Startup Screens

        /// <summary>
        /// Checks whether the startup screen can be shown instead of the activation screen
        /// </summary>
        /// <returns>True if a profile exists, the offline login has not expired and no registration info is stored locally</returns>
        private async Task<bool> IsUserRegistrationCompletedAsync()
        {
            // Beta skips every check below, including the Datadog key setup.
            try
            {
                // Skip registration for Beta environment
                if (ConfigurationManager.AppSettings["Environment"] == "Beta")
                {
                    return true;
                }

                var primaryEmail = string.Empty;

                var objData = new JsonData();
                var objJsonRepository = new JsonDataRepository(false);

                // Initialize Datadog API key
                try
                {
                    // Runs before the profile checks, so the key is set up even when this method
                    // returns false. A failure clears DataDogConfig.ApiKey and the check
                    // continues.
                    var keyManager = new DataDogKeyManager(objJsonRepository);
                    keyManager?.InitializeKey();
                }
                catch (Exception ex)
                {
                    logger?.ErrorAsync("Failed to initialize Datadog API key", ex);
                    DALRONO.TORMEREX.Logging.DataDogConfig.ApiKey = null;
                }

                // The email in Globals wins; the stored JSON is read only when Globals has no
                // profile or no email.
                if (Globals.Default?.ProfileInformation != null && Globals.Default?.ProfileInformation?.PrimaryEmail != null)
                {
                    primaryEmail = Globals.Default?.ProfileInformation?.PrimaryEmail;
                }
                else
                {
                    objData = objJsonRepository.GetJsonData("ApplicationProfile");

                    if (objData != null && !string.IsNullOrEmpty(objData.JsonDataString))
                    {
                        var profileData = JsonConvert.DeserializeObject<DALRONO.TORMEREX.Shared.ApplicationProfile>(objData.JsonDataString);
                        primaryEmail = profileData?.PrimaryEmail;

                        // Copies the profile read from storage into Globals field by field, only
                        // when Globals holds no profile at all; a profile in Globals that lacks an
                        // email is left unchanged.
                        if (Globals.Default?.ProfileInformation == null && Globals.Default?.ProfileInformation?.PrimaryEmail == null)
                        {
                            var appProfile = new Shared.ApplicationProfile();
                            appProfile.PrimaryEmail = primaryEmail;
                            appProfile.FirstName = profileData?.FirstName;
                            appProfile.LastName = profileData?.LastName;
                            appProfile.ApplicationId = profileData?.ApplicationId;
                            appProfile.Country = profileData?.Country;
                            appProfile.State = profileData?.State;
                            appProfile.Zip = profileData?.Zip;
                            appProfile.Id = profileData?.Id;
                            Globals.Default.ProfileInformation = appProfile;
                        }
                    }
                }

                // A null or empty email sends the user to registration before any token check.
                if (string.IsNullOrEmpty(primaryEmail))
                {
                    // No user info -> show registration
                    return false;
                }

                // Check for refresh-token expiry (authoritative offline policy).
                var policyHelper = new DALRONO.TORMEREX.UIPresentation.Utility.LoginPolicyHelper();
                // Example: a stored email whose refresh token has expired returns false even
                // though a profile exists, so the activation screen is shown again.
                if (await policyHelper.IsRefreshTokenExpiredAsync(primaryEmail))
                {
                    logger?.InfoAsync("Offline login expired.", new Dictionary<string, object>
                    {
                       { "Email", primaryEmail }
                    });
                    return false; //Registration
                }

                // Registration info stored in local storage
                var jwtTokenDataResponse = objJsonRepository.GetJsonData("IDPRegistrationInfo");
                // Any non-empty "IDPRegistrationInfo" record routes to activation, even with a
                // valid email and an unexpired token.
                if (jwtTokenDataResponse != null && !string.IsNullOrEmpty(jwtTokenDataResponse.JsonDataString))
                {
                    return false; // Registration info present -> go through activation flow
                }
                return true; // No registration info -> show startup screen
            }
            catch (Exception ex)
            {
                logger?.ErrorAsync("Error checking user registration completion", ex);
                return false; // Safe fallback -> assume not registered
            }
        }

        /// <summary>
        /// Hides the new-country panel on the ActivationProcessViewModel resolved from
        /// ServiceLocator, waits 100 ms, then shows the licence agreement. EULAScreen shows it at
        /// most once.
        /// </summary>
        public async Task InvokeStartupFlowAfterRegistration()
        {
            var view = ServiceLocator.GetRequiredService<ActivationProcessViewModel>();
            view.CountryNewPanelVisibility = Visibility.Hidden;
            await Task.Delay(100); // Small UI delay
            EULAScreen();
        }

        /// <summary>
        /// The three screen builders share one shape. Each logs splash state, closes the splash and
        /// shows the main window if it is hidden. It queues Activate and Focus at Input priority so
        /// they run after pending work, then wraps a view in a cancel-mode dialog from a
        /// DialogManager bound to the main window. Exceptions are logged and rethrown to the
        /// caller's catch.
        /// </summary>
        private ICustomContentDialog GetActivationScreen(MainWindow objWindow)
        {
            try
            {
                DebugSplashScreenState();
                CloseSplashScreen();

                // Show main window first to ensure it's visible
                if (!objWindow.IsVisible)
                {
                    objWindow.Show();
                }

                // Bring main window to front
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    objWindow.Activate();
                    objWindow.Focus();
                }), System.Windows.Threading.DispatcherPriority.Input);

                var activationProcess = ServiceLocator.GetRequiredService<ActivationProcess>();
                IDialogManager manager = new DialogManager(objWindow, this.Dispatcher);

                // Each builder adds this same handler again, so one StartDesignClick can call it
                // several times. After the first call dialog is null, so the later calls do
                // nothing.
                Globals.StartDesignClick += Globals_StartDesignClick;
                var objActivationScreen = manager.CreateCustomContentDialog(activationProcess, DialogMode.Cancel);
                // Stored in application resources under "ActivationDialog" so it can be found by
                // that key without a reference to this class.
                System.Windows.Application.Current.Resources["ActivationDialog"] = objActivationScreen;

                logger?.DebugAsync("Activation screen dialog created successfully");
                return objActivationScreen;
            }
            catch (Exception ex)
            {
                logger?.ErrorAsync("Error creating activation screen", ex);
                throw;
            }
        }

        /// <summary>
        /// Same steps as GetActivationScreen, but wraps the StartupProject view and does not store
        /// the dialog in application resources.
        /// </summary>
        private ICustomContentDialog GetStartupActionScreen(MainWindow objWindow)
        {
            try
            {
                DebugSplashScreenState();
                CloseSplashScreen();

                // Show main window first to ensure it's visible
                if (!objWindow.IsVisible)
                {
                    objWindow.Show();
                }

                // Bring main window to front
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    objWindow.Activate();
                    objWindow.Focus();
                }), System.Windows.Threading.DispatcherPriority.Input);

                var objStartupProject = ServiceLocator.GetRequiredService<StartupProject>();
                IDialogManager manager = new DialogManager(objWindow, this.Dispatcher);

                Globals.StartDesignClick += Globals_StartDesignClick;
                var objStartupActionScreen = manager.CreateCustomContentDialog(objStartupProject, DialogMode.Cancel);

                logger?.DebugAsync("Startup action screen dialog created successfully");
                return objStartupActionScreen;
            }
            catch (Exception ex)
            {
                logger?.ErrorAsync("Error creating startup action screen", ex);
                throw;
            }
        }

        /// <summary>
        /// Unlike the other two builders, this one creates the EULAScreen view with new instead of
        /// from the container. The view gets whether the start screen should follow and the stored
        /// command-line file, and the dialog is stored under "EULAScreenDialog".
        /// </summary>
        private ICustomContentDialog GetEULAScreenScreen(MainWindow objWindow, bool isStartupRequired)
        {
            try
            {
                DebugSplashScreenState();
                CloseSplashScreen();

                // Show main window first to ensure it's visible
                if (!objWindow.IsVisible)
                {
                    objWindow.Show();
                }

                // Bring main window to front
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    objWindow.Activate();
                    objWindow.Focus();
                }), System.Windows.Threading.DispatcherPriority.Input);

                var objEULAScreen = new EULAScreen(isStartupRequired, StartFilePath);
                IDialogManager manager = new DialogManager(objWindow, this.Dispatcher);

                Globals.StartDesignClick += Globals_StartDesignClick;
                var objEULAScreenScreen = manager.CreateCustomContentDialog(objEULAScreen, DialogMode.Cancel);

                System.Windows.Application.Current.Resources["EULAScreenDialog"] = objEULAScreenScreen;

                logger?.DebugAsync("EULA screen dialog created successfully");
                return objEULAScreenScreen;
            }
            catch (Exception ex)
            {
                logger?.ErrorAsync("Error creating EULA screen", ex);
                throw;
            }
        }

        /// <summary>
        /// Closes the current dialog when a design is started and clears the field, so repeated
        /// events find null.
        /// </summary>
        private void Globals_StartDesignClick(object sender, EventArgs e)
        {
            if (dialog != null)
            {
                dialog.Close();
                dialog = null;
            }
        }

        /// <summary>
        /// Guarded by the static EULAControl.IsEULAShown flag, so the agreement appears at most
        /// once per process; the flag is set only after Show returns. For example, a launch with a
        /// file before activation passes false for isStartupRequired, and a launch without
        /// arguments passes true.
        /// </summary>
        private void EULAScreen()
        {
            if (DALRONO.TORMEREX.Shared.EULAControl.IsEULAShown)
            {
                return;
            }

            // A file named on the command line is opened after the agreement instead of the start screen.
            dialog = GetEULAScreenScreen(window, string.IsNullOrEmpty(StartFilePath));
            ShutdownMode = ShutdownMode.OnMainWindowClose;
            dialog.Show();
            DALRONO.TORMEREX.Shared.EULAControl.IsEULAShown = true;
        }

        #endregion

        #region Exception Handling

        /// <summary>
        /// Registers three last-chance handlers: the AppDomain handler for unhandled exceptions on
        /// any thread, the dispatcher handler for UI-thread exceptions, and the task scheduler
        /// handler for faulted tasks nobody observed. It also sets the default tooltip display time
        /// for every UIElement to 10000 ms.
        /// </summary>
        private void SetupExceptionHandlers()
        {
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            this.DispatcherUnhandledException += App_DispatcherUnhandledException;
            TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException;

            // WPF allows metadata to be overridden only once per type, so this method must run
            // only once per process.
            ToolTipService.ShowDurationProperty.OverrideMetadata(
                typeof(UIElement),
                new FrameworkPropertyMetadata(10000));

            AppDomain.CurrentDomain.FirstChanceException += (sender, args) =>
            {
                if (args.Exception is IndexOutOfRangeException)
                {
                    var s = args.Exception.StackTrace.Contains("NavBarGroupItemsControlAutomationPeer");
                }
            };
        }

        /// <summary>
        /// Marks shutdown first so no splash can reopen, then reports the error. If the custom
        /// message box itself throws, the standard WPF MessageBox is used instead. Shutdown runs in
        /// finally, so the application ends whichever box appeared.
        /// </summary>
        private void HandleCriticalStartupError(Exception ex)
        {
            try
            {
                _isShuttingDown = true;
                CloseSplashScreen();

                WPFMessageBox.Show("Critical Error",
                    $"A critical error occurred during application startup: {ex.Message}",
                    WPFMessageBoxButtons.OK, WPFMessageBoxImage.Error);
            }
            catch
            {
                System.Windows.MessageBox.Show($"Critical startup error: {ex.Message}", "Error",
                    System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
            finally
            {
                Shutdown();
            }
        }

        /// <summary>
        /// Logs the exception, saves Globals through Repository, shows or sends the crash report,
        /// then kills every process named FEASolverApp. Any error from the save is swallowed so the
        /// later steps still run.
        /// </summary>
        private void TaskScheduler_UnobservedTaskException(object? sender, UnobservedTaskExceptionEventArgs e)
        {
            var ex = e.Exception;
            logger?.ErrorAsync("Unobserved task exception", ex);

            try
            {
                new Repository().Save<Globals>(Globals.Default);
            }
            catch { }

            ShowCrashReportInfo();

            var processesToKill = Process.GetProcessesByName("FEASolverApp");
            if (processesToKill.Length >= 1)
            {
                foreach (var process in processesToKill)
                {
                    process.Kill();
                }
            }
        }

        /// <summary>
        /// Runs the same steps as the unobserved-task handler. ExceptionObject need not be an
        /// Exception; in that case ex is null and only the fixed message text is logged.
        /// </summary>
        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            var ex = e.ExceptionObject as Exception;
            logger?.ErrorAsync($"Unhandled UI Exception: {ex?.Message}", ex);

            try
            {
                new Repository().Save<Globals>(Globals.Default);
            }
            catch { }

            ShowCrashReportInfo();

            var processesToKill = Process.GetProcessesByName("FEASolverApp");
            if (processesToKill.Length >= 1)
            {
                foreach (var process in processesToKill)
                {
                    process.Kill();
                }
            }
        }

        /// <summary>
        /// With SEND_CRASH_REPORT set, a dump is written and sent without asking. Otherwise a
        /// modal, borderless CrashReport window owned by the main window is shown, with its icon
        /// loaded from the Images folder under the application folder. Any error is only logged.
        /// </summary>
        private void ShowCrashReportInfo()
        {
            try
            {
                if (DALRONO.TORMEREX.UIPresentation.Properties.Settings.Default.SEND_CRASH_REPORT)
                {
                    Utilities.GetCreateCarshDumpFile();
                    new RequestHandler().SendCarshData();
                }
                else
                {
                    string ICONPATH = Utilities.GetApplicationFolder();
                    Window objWindow = new Window()
                    {
                        Content = new CrashReport(),
                        WindowStartupLocation = WindowStartupLocation.CenterScreen,
                        WindowStyle = WindowStyle.None,
                        SizeToContent = SizeToContent.WidthAndHeight,
                        ResizeMode = ResizeMode.NoResize,
                        Owner = Application.Current.MainWindow,
                        Icon = new BitmapImage(new Uri(ICONPATH + @"/Images/braterio-icon_fav.png", UriKind.RelativeOrAbsolute)),
                        Title = LocalizedText.CrashReport
                    };
                    objWindow.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                logger?.ErrorAsync("Error occurred during ShowCrashReportInfo", ex);
            }
        }

        /// <summary>
        /// Asks whether to save. Yes saves through the menu bar's FileSaveOnexit; No and Cancel do
        /// nothing further.
        /// </summary>
        private void App_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            var ex = e.Exception;
            logger?.ErrorAsync("Dispatcher unhandled exception", ex);

            var result = WPFMessageBox.Show(
                LocalizedText.ZalleVo, LocalizedText.SaveError,
                WPFMessageBoxButtons.YesNoCancel, WPFMessageBoxImage.Alert);

            switch (result)
            {
                case WPFMessageBoxResult.Cancel:
                    break;
                case WPFMessageBoxResult.Yes:
                    var tormerexMenuBar = ServiceLocator.GetRequiredService<TORMEREXMenuBar>();
                    // Saves to the current file path when one is set. Otherwise it saves to the
                    // app settings folder as "<DesignName>.tormerex", and the file is then treated
                    // as unnamed.
                    Filepath = !string.IsNullOrEmpty(Globals.Default.FilePathName) ? Globals.Default.FilePathName : Path.Combine(Path.Combine(Globals.Default.AppSettingsFolderPath, SerializedContent.Instance.DesignName + ".tormerex"));
                    _IsFileNamed = !string.IsNullOrEmpty(Globals.Default.FilePathName) ? true : false;
                    _IsFileLoaded = true;
                    tormerexMenuBar.FileSaveOnexit(_IsFileLoaded, _IsFileNamed, Filepath);
                    break;
                case WPFMessageBoxResult.No:
                    break;
            }
        }

        #endregion
        /// <summary>
        /// Marks shutdown, closes any splash, saves Globals and logs the shutdown. It then stops
        /// network monitoring and disposes the container and the logger. Even when one of these
        /// throws, the finally block still releases the mutex if this process owns it, disposes it
        /// and calls base.OnExit.
        /// </summary>
        protected override void OnExit(ExitEventArgs e)
        {
            try
            {
                _isShuttingDown = true;
                CloseSplashScreen();

                var rep = new Repository();
                rep.Save<Globals>(Globals.Default);

                logger?.LogApplicationShutdown("Application is shutting down.");

                // Cleanup services
                _networkStatusService?.StopMonitoring();
                _serviceProvider?.Dispose();

                (logger as IDisposable)?.Dispose();
            }
            catch (Exception)
            {
                // Ignore errors during shutdown
            }
            finally
            {
                // Skipped for a second instance allowed by configuration, since that instance
                // never owned the mutex.
                if (ownsMutex)
                {
                    mutex?.ReleaseMutex();
                }
                mutex?.Dispose();
                base.OnExit(e);
            }
        }

        /// <summary>
        /// Removes TestData\&lt;Program Files folder name&gt;\&lt;executable's folder name&gt;
        /// under Utilities.GetApplicationFolder(), with the path built the same way as the
        /// VirtualStore path. With the executable in "C:\Program Files\Tool", that is
        /// TestData\Program Files\Tool.
        /// </summary>
        private void CleanupTestData()
        {
            var testPath = Path.Combine(Utilities.GetApplicationFolder(), "TestData");
            FileInfo fileInfo = new FileInfo(Assembly.GetEntryAssembly().Location);
            var destFolder = fileInfo.Directory.Name;
            Console.WriteLine("TestData path :" + testPath);

            if (Directory.Exists(testPath))
            {
                var ProgramFilesFoldername = Path.GetFileName(Environment.GetEnvironmentVariable(Environment.SpecialFolder.ProgramFiles.ToString()));
                Console.WriteLine("ProgramFilesFoldername path :" + ProgramFilesFoldername);

                var testPathAppFolderPath = Path.Combine(testPath, ProgramFilesFoldername, destFolder);

                if (Directory.Exists(testPathAppFolderPath))
                {
                    Directory.Delete(testPathAppFolderPath, true);
                }
                // Printed whenever the TestData folder exists, even when the app subfolder was
                // absent and nothing was deleted.
                Console.WriteLine("TestData path for TORMEREX has been removed");
            }
        }
    }
}
