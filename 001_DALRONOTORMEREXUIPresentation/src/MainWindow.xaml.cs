/*
 * Builds and runs the application's main WPF window. The constructor loads RGB colour codes from
 * an XML resource, registers and applies a DevExpress theme, prepares the settings folder under
 * Documents, adds TextBox class handlers, loads the user profile and fills the fixed containers.
 * Messenger subscriptions let other parts of the program close report, FEA and compare tabs, show
 * the calculation splash screen and swap the selected-anchor control. Globals.DesignPresetChanged
 * drives the main rebuild: each handled preset replaces the selected-anchor, visual-model, result
 * and warnings controls and works on a shared business-object singleton. Closing asks the active
 * preset's singleton whether it is dirty and offers a save before the whole application shuts
 * down. Much of the state lives in Globals.Default and in singleton Instance members rather than
 * in fields of this window.
 */
using DevExpress.Mvvm;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Docking.Base;
using DevExpress.Xpf.Docking.VisualElements;
using DevExpress.Xpf.RichEdit;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using RestSharp;
using DALRONO.TORMEREX.AutoUpdate;
using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.DataAccess.LookupServices;
using DALRONO.TORMEREX.DataAccess.Model;
using DALRONO.TORMEREX.DataAccess.Repository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Services;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Messages;
using DALRONO.TORMEREX.UIPresentation.UserControls;
using DALRONO.TORMEREX.UIPresentation.UserControls.Activation.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using DALRONO.TORMEREX.UIPresentation.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Deployment.Application;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Xml.Serialization;
using Window = System.Windows.Window;

namespace DALRONO.TORMEREX.UIPresentation
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Private variables

        /// <summary>
        /// Menu bar resolved from the service locator in LoadConditinalUserControl and added to
        /// MenuUIContainer.
        /// </summary>
        public Control _topMenu;
        /// <summary>
        /// ProjectInputInformation control created in LoadConditinalUserControl.
        /// Globals_DesignPresetChanged and SetupProjectInputCMUWall cast it back to forward every
        /// preset change, so it has to exist before the first preset change arrives; if it were
        /// null the cast call would throw into their catch blocks.
        /// </summary>
        internal Control _projectCondition;
        /// <summary>
        /// Result-panel control currently shown in ResultContainer; each handled preset branch
        /// replaces it with a new instance.
        /// </summary>
        Control _resultControl;
        /// <summary>
        /// Visual-model control shown in VisualModelContainer. The preset handlers assign shared
        /// Instance views rather than creating new objects, so the same view object can come back
        /// on a later preset change.
        /// </summary>
        Control _visualModel;
        Control _anchorPlateLayout;
        Control _anchorTree;
        /// <summary>
        /// Selected-anchor control held in PIRSelectedAnchorElement. OnLanguageReload,
        /// SetEnableSelectedAnchor and the preset handlers replace it, and
        /// SetEnableSelectedAnchor(false) removes whichever control this field points at.
        /// </summary>
        public Control _selectedAnchor;
        Control _tabControl;
        Control _anchorPlateLayoutControls;
        Control _visualFEAModel;
        /// <summary>
        /// Backing store for StartFile. When it is not empty, Window_Loaded and OnExternalFileLoad
        /// open it as a project.
        /// </summary>
        string _startFileName;
        /// <summary>
        /// Set to true in the save-on-exit branch of Window_Closing just before FileSaveOnexit is
        /// called.
        /// </summary>
        bool _IsFileLoaded;
        /// <summary>
        /// Flipped in Window_Closing together with Globals.Default.IsApplicationStart; when it is
        /// true at the moment Filepath is chosen, the current Filepath is kept as the save target.
        /// </summary>
        bool _IsFileNamed;
        /// <summary>
        /// Filled by SetupApplicationDataLocation from Globals.Default.SDFLocalPathName; that
        /// method deletes and recreates this folder.
        /// </summary>
        string _sdfFilePath;
        private bool isMaximized = true;
        private string _sdfFolderName = "SDF";
        public const int UpdateCheckDealyinSec = 10;        
        private ServiceProvider _serviceProvider;
        /// <summary>
        /// Last preset received by Globals_DesignPresetChanged; it is only read to build log
        /// messages, including the error message in SetupProjectInputCMUWall.
        /// </summary>
        private DesignPresets _designPreset;
        #endregion

        #region Public Properties

        /// <summary>
        /// Save target chosen in Window_Closing and passed to FileSaveOnexit.
        /// </summary>
        public string Filepath { get; set; }

        /// <summary>
        /// Path of a project to open at start or on an external request. The constructor sets it to
        /// string.Empty, so the comparisons with string.Empty in Window_Loaded and
        /// OnExternalFileLoad open nothing unless a path is set.
        /// </summary>
        public string StartFile
        {
            get
            {
                return _startFileName;
            }
            set
            {
                _startFileName = value;
            }
        }

        #endregion

        /// <summary>
        /// Resolved first in the constructor so that every later step, including failures inside
        /// the constructor itself, can be logged.
        /// </summary>
        IApplicationLogger applicationLogger;

        /// <summary>
        /// ctor
        /// </summary>
        public MainWindow()
        {
            applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
            // The window title is the Environment setting; SetupApplicationDataLocation counts
            // running instances by comparing main-window titles with this same value.
            this.Title = ConfigurationManager.AppSettings["Environment"];
            // External file requests on this token open the project through OnExternalFileLoad.
            DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Register<OpenExternalFile>("ShowMainWindowAfterFileLoad", OnExternalFileLoad);
            // Both the calculation-completed message and the profile-save message below go to
            // OnReportPreviewClose, which decides what to close from Globals.Default flags rather
            // than from the message payload.
            DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Register<bool>("ClosePreviewReportwhenCalculationsTriggers", OnReportPreviewClose, "CalculationsCompleted");
            // A calculation start shows the splash screen through OnCalculationsStarted.
            DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Register<bool>("CalculationStartedTrigger", OnCalculationsStarted, "CalculationsStarted");
            DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Unregister("SelectedAnchor", "SetEnableSelectedAnchor");
            DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Register<bool>("SelectedAnchor", SetEnableSelectedAnchor, "SetEnableSelectedAnchor");
            DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Register<bool>("ClosePreviewReportwhenSaveProfileTriggers", OnReportPreviewClose, "OnSaveProfileCompleted");
            DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Unregister("CampareReportPreviewTriggerClose", "CampareReportPreviewClose");
            DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Register<bool>("CampareReportPreviewTriggerClose", OnCampareReportPreviewClose, "CampareReportPreviewClose");
            // Any exception below is only logged, so the window can appear partly built; for
            // example a failure before LoadConditinalUserControl leaves it without the menu bar
            // and project input controls.
            try
            {
                // The RGB colour table is read from Resources\Documents\RGBData.xml under the
                // application folder and shared through Globals.Default.RGBCodes. A missing or
                // malformed file throws straight to the outer catch, skipping everything after it,
                // including InitializeComponent.
                XmlSerializer serializer = new XmlSerializer(typeof(RGBdata));
                using (StreamReader reader = new StreamReader(Path.Combine(Utilities.GetApplicationFolder(), "Resources", "Documents", "RGBData.xml")))
                {
                    RGBdata obj = (RGBdata)serializer.Deserialize(reader);
                    Globals.Default.RGBCodes = obj.RgbCode;
                }

                // Manual sizing keeps the window from resizing itself to fit its content.
                this.SizeToContent = SizeToContent.Manual;

                #region Theme changes for BraterioLight

                // The theme is registered by name and assembly, then applied to this window
                // through ThemeManager.SetTheme.
                Theme BraterioLight = new Theme("BraterioLight", "DevExpress.Xpf.Themes.BraterioLight.v23.2", "Standard Themes", null, null, null);
                BraterioLight.AssemblyName = "DevExpress.Xpf.Themes.BraterioLight.v23.2";
                Theme.RegisterTheme(BraterioLight);
                ThemeManager.SetTheme(this, BraterioLight);
                #endregion

                try
                {
                    // AppSettings returns null for a missing key, so a missing
                    // UserSettingsFileName leaves the global value null.
                    Globals.Default.UserSettingsFileName = ConfigurationManager.AppSettings["UserSettingsFileName"];
                    string appSettingsFolder = ConfigurationManager.AppSettings["AppSettingsFolder"];
                    string caAppSettingsFolder = ConfigurationManager.AppSettings["CAAppSettingsFolder"];

                    // Validate appSettingsFolder before constructing paths
                    if (string.IsNullOrWhiteSpace(appSettingsFolder))
                    {
                        applicationLogger.WarningAsync("AppSettingsFolder app setting is missing or empty. Falling back to default folder name 'TORMEREX'.");
                        appSettingsFolder = "TORMEREX";
                    }
                    // The settings folder lives under the user's Personal (Documents) folder, e.g.
                    // "<Documents>\TORMEREX" when the setting is absent.
                    Globals.Default.AppSettingsFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), appSettingsFolder);

                    // caAppSettingsFolder is optional
                    if (!string.IsNullOrWhiteSpace(caAppSettingsFolder))
                    {
                        // The optional folder sits inside the main settings folder, e.g.
                        // "<Documents>\<AppSettingsFolder>\<CAAppSettingsFolder>".
                        // Directory.CreateDirectory creates every missing parent, so this works
                        // even though the main folder is only created on the next statement.
                        Globals.Default.CAAppSettingsFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), appSettingsFolder, caAppSettingsFolder);
                        Directory.CreateDirectory(Globals.Default.CAAppSettingsFolderPath);
                    }

                    // CreateDirectory does nothing when the folder already exists, so it can run
                    // on every launch without checking first.
                    Directory.CreateDirectory(Globals.Default.AppSettingsFolderPath);
                    Globals.Default.AppSettingsFolder = appSettingsFolder;
                }
                catch (Exception ex)
                {                               
                    // After any failure the path is reset to "<Documents>\TORMEREX". AppSettingsFolder
                    // and CAAppSettingsFolderPath are left as the failed attempt set them.
                    applicationLogger.ErrorAsync("Failed to create TORMEREX Folder in MyDocuments. Falling back to a default AppSettingsFolderPath.", ex);

                    // Fallback - ensure we still have a usable path
                    try
                    {
                        Globals.Default.AppSettingsFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "TORMEREX");
                        Directory.CreateDirectory(Globals.Default.AppSettingsFolderPath);
                    }
                    catch (Exception ex2)
                    {                   
                        applicationLogger.ErrorAsync("Failed to create fallback AppSettingsFolderPath.", ex2);
                    }
                }

                // InitializeComponent comes after the theme and folder setup and before anything
                // below touches named XAML elements such as MenuUIContainer,
                // ProjectConditionContainer or DocumentConatainer.
                InitializeComponent();

                // With an empty StartFile, Window_Loaded opens nothing unless the public StartFile
                // setter is used between construction and the Loaded event.
                StartFile = string.Empty;

                // Class handlers apply to every TextBox of the application, not only to those in
                // this window. Together they make the first click into an unfocused editable box
                // select its whole text instead of placing the caret, and a double-click also
                // selects everything.
                EventManager.RegisterClassHandler(typeof(TextBox),
              TextBox.PreviewMouseLeftButtonDownEvent,
              new MouseButtonEventHandler(SelectivelyIgnoreMouseButton));
                EventManager.RegisterClassHandler(typeof(TextBox),
                      TextBox.GotKeyboardFocusEvent,
                      new RoutedEventHandler(SelectAllText));
                EventManager.RegisterClassHandler(typeof(TextBox),
                      TextBox.MouseDoubleClickEvent,
                      new RoutedEventHandler(SelectAllText));



                #region Load File or Launch Startup Screen

                // Whether constructing the XML Repository succeeds or throws, IsApplicationStart
                // ends up true; Window_Closing reads and flips this flag when it saves on exit.
                try
                {
                    DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML.Repository repository = new DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML.Repository();
                    DALRONO.TORMEREX.Shared.Globals.Default.IsApplicationStart = true;
                }
                catch (Exception)
                {
                    DALRONO.TORMEREX.Shared.Globals.Default.IsApplicationStart = true;
                }

                // Profile loading is skipped only when Environment is exactly "Beta"; a missing
                // setting is null, which is not equal to "Beta", so the profile is loaded.
                if (System.Configuration.ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    GetProfileInformation();
                }

                // Adds the start-up controls; the preset-specific ones arrive only later through
                // Globals_DesignPresetChanged.
                LoadConditinalUserControl();


                #endregion


                #region Localization
                // The whole window binds to the shared localized text object;
                // LocalizedTexts_GlobalPropertyChanged assigns it again after a language change.
                this.DataContext = LocalizedTexts.LocalizedText;
                LocalizedTexts.GlobalPropertyChanged += LocalizedTexts_GlobalPropertyChanged;
                #endregion

                // The static Globals events keep references to this window's handlers. They are
                // subscribed last, so they are only attached when nothing above threw.
                Globals.StartDesignClick += Globals_StartDesignClick;
                Globals.DesignPresetChanged += Globals_DesignPresetChanged;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occurred during MainWindow()", ex);
            }
            
        }


        /// <summary>
        /// Rebuilds the selected-anchor panel with a new control so its texts are created again in
        /// the current language. The CMU wall preset gets the masonry control; every other preset,
        /// PIR ones included, gets the CBP control.
        /// </summary>
        public void OnLanguageReload(bool isLang)
        {
            try
            {
                // Clearing first makes sure the panel holds only the new control and not the old
                // one as well.
                PIRSelectedAnchorElement.Children.Clear();
                _selectedAnchor = null;
                if (Globals.Default.SelectedDesignPreset == DesignPresets.Masonry_CMUWall)
                {
                    _selectedAnchor = new DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.SelectedAnchor.userControlSelectedAnchorMasonry();
                }
                else
                {
                    _selectedAnchor = new DALRONO.TORMEREX.UIPresentation.UserControls.CBP.SelectedAnchor.userControlSelectedAnchorCBP();

                }
                PIRSelectedAnchorElement.Children.Add(_selectedAnchor);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occurred during OnLanguageReload()", ex);
            }
        }

        /// <summary>
        /// Depth-first search of the visual tree that returns the first descendant of type T, or
        /// null when there is none. Each child is tested before its own subtree is searched and
        /// before the next sibling, so a T nested under the first child wins over a T that is the
        /// second child.
        /// </summary>
        private static T FindVisualChild<T>(DependencyObject parent)
     where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);

                T correctlyTyped = child as T;
                if (correctlyTyped != null)
                {
                    return correctlyTyped;
                }

                T descendent = FindVisualChild<T>(child);
                if (descendent != null)
                {
                    return descendent;
                }
            }

            return null;
        }

        /// <summary>
        /// Ctrl+S, Ctrl+N and Ctrl+O are forwarded to the menu bar's save, new and open, but only
        /// once the startup screen is no longer loaded. Keyboard.Modifiers must be exactly Control,
        /// so Ctrl+Shift+S does nothing here. The menu bar is looked up with a full visual-tree
        /// search on each key press, and the null-conditional call does nothing when it is not
        /// found.
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (!Globals.Default.StartupScreenLoaded)
                {
                    if ((Keyboard.Modifiers == ModifierKeys.Control) && e.Key == Key.S)
                    {
                        TORMEREXMenuBar objmenu = FindVisualChild<TORMEREXMenuBar>(this);
                        objmenu?.FileSave(3);
                    }
                    else if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.N)
                    {
                        TORMEREXMenuBar objmenu = FindVisualChild<TORMEREXMenuBar>(this);
                        objmenu?.FileNew();
                    }
                    else if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.O)
                    {
                        TORMEREXMenuBar objmenu = FindVisualChild<TORMEREXMenuBar>(this);
                        objmenu?.FileOpen();
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occurred during Window_KeyDown()", ex);
            }
        }

        /// <summary>
        /// Every mouse-up anywhere in the window sends true on the ShowOrHidePopupOnCBPLoaded
        /// token; the receivers decide what to show or hide.
        /// </summary>
        private void Window_MouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Send<bool>(true, "ShowOrHidePopupOnCBPLoaded");
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occurred during Window_MouseUp()", ex);
            }
        }

        /// <summary>
        /// Shows the splash screen on the UI thread at background priority when a calculation
        /// starts; the bool payload is not read.
        /// </summary>
        private void OnCalculationsStarted(bool obj)
        {
            try
            {
                this.InvokeOnUIThreadIfRequired(() =>
                {
                    // The IsActive check keeps a second start message from calling
                    // ShowSplashScreen while one is already showing.
                    if (!(bool)DXSplashScreen.IsActive)
                    {
                        ((ISplashScreenService)splashService).ShowSplashScreen(string.Empty);
                    }
                }, DispatcherPriority.Background);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in OnCalculationsStarted() - MainWindow.Xaml.cs", ex);
            }
        }
        /// <summary>
        /// Opens a project named in an incoming message: the path goes into StartFile and then to
        /// BrowseProject as a Project-type RecentFileContent with preset StarterBar and false as
        /// the second argument. A null ExternalFilePath is not equal to string.Empty, so it passes
        /// the check and is handed on as well.
        /// </summary>
        public void OnExternalFileLoad(OpenExternalFile ObjMessage)
        {
            try
            {
                StartFile = ObjMessage.ExternalFilePath;

                if (StartFile != string.Empty)
                {
                    var objStartupScreen = ServiceLocator.GetRequiredService<DALRONO.TORMEREX.UIPresentation.UserControls.StartupProjectViewModel>();
                    objStartupScreen.BrowseProject(new RecentFileContent() { DesignType = "Project", FilePath = _startFileName, Presets = DesignPresets.StarterBar }, false);
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occurred during OnExternalFileLoad()", ex);
            }
        }

        /// <summary>
        /// Auto-hides the anchor-selection, validation and result panels, changing only those that
        /// are not auto-hidden yet. CloseTabToggleLayoutPanel docks them back.
        /// </summary>
        public void ToggleLayoutPanel()
        {
            try
            {
                if (AnchorSelectionLayoutPanel.IsAutoHidden == false)
                {
                    AnchorSelectionLayoutPanel.AutoHidden = true;
                }
                if (ValidationLayoutPanel.IsAutoHidden == false)
                {
                    ValidationLayoutPanel.AutoHidden = true;
                }
                if (ResultLayout.IsAutoHidden == false)
                {
                    ResultLayout.AutoHidden = true;
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occurred during ToggleLayoutPanel()", ex);
            }
        }

        /// <summary>
        /// Docks the three side panels back when they are auto-hidden, but returns early while a
        /// document tab named AnchorPlate or BasePlate is still open in DocumentConatainer, so the
        /// panels stay hidden for those tabs.
        /// </summary>
        public void CloseTabToggleLayoutPanel()
        {
            try
            {
                // ToList takes a snapshot of the container's items before the name test runs.
                if ((((LayoutGroup)DocumentConatainer).Items.ToList().Any(panel => panel.Name == "AnchorPlate" || panel.Name == "BasePlate")))
                {
                    return;
                }

                if (AnchorSelectionLayoutPanel.IsAutoHidden == true)
                {
                    LayoutItemsHelper.GetDockLayoutManager(AnchorSelectionLayoutPanel).DockController.Dock(AnchorSelectionLayoutPanel);
                }
                if (ValidationLayoutPanel.IsAutoHidden == true)
                {
                    LayoutItemsHelper.GetDockLayoutManager(ValidationLayoutPanel).DockController.Dock(ValidationLayoutPanel);
                }
                if (ResultLayout.IsAutoHidden == true)
                {
                    LayoutItemsHelper.GetDockLayoutManager(ResultLayout).DockController.Dock(ResultLayout);
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occurred during CloseTabToggleLayoutPanel()", ex);
            }
        }

        /// <summary>
        /// Closes secondary document tabs after a calculation or a profile save. The bool argument
        /// is overwritten by Globals.Default.CloseReport, and both CloseReport and CloseFEAModel
        /// are read and then reset to true before any UI work, so another component can suppress
        /// one close by setting a flag to false just before the message is sent.
        /// </summary>
        public void OnReportPreviewClose(bool canReportPreviewClose)
        {
            canReportPreviewClose = Globals.Default.CloseReport;
            var canFEAModelClose = Globals.Default.CloseFEAModel;
            // Resetting here, outside the dispatched lambda, means a suppression set by a sender
            // lasts for exactly one message.
            Globals.Default.CloseReport = true;
            Globals.Default.CloseFEAModel = true;
            try
            {
                // The tab work runs on the UI thread at background priority, using the local
                // copies of the flags read above.
                this.InvokeOnUIThreadIfRequired(() =>
                {
                    if (canReportPreviewClose)
                    {
                        // Any close also marks the 2D layout as not saved.
                        Globals.Default.is2DLayoutSaved = false;
                        var conatiner = ((LayoutGroup)DocumentConatainer).Items;
                        // The loop below searches the document container of the first application
                        // window, cast to MainWindow.
                        var mainwindow = Application.Current.Windows[0] as MainWindow;
                        // FEA state is reset here only when FEAEnabled is the string "true", FEA
                        // closing was not suppressed, and the preset is CBP or Masonry.
                        if (ConfigurationManager.AppSettings["FEAEnabled"] == "true" && canFEAModelClose)
                        {
                            if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.Masonry)
                            {
                                // FEAResult is cleared and NotPassed is broadcast only while
                                // IsFEAStatusChange is false; the flag then stays true, so later
                                // closes skip the broadcast until other code sets it back.
                                if (!Globals.Default.IsFEAStatusChange)
                                {
                                    Globals.Default.FEAResult = null;
                                    DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Send(FEAStatus.NotPassed, "FEAStatus");
                                    Globals.Default.IsFEAStatusChange = true;
                                }
                                // The three FEA display options are switched back on.
                                Globals.Default.IsFEAMeshOutlinesChecked = true;
                                Globals.Default.IsFEAAnchorNumberingChecked = true;
                                Globals.Default.IsFEAMaxStressIndicatorChecked = true;
                                // Each FEA-related warning or error key is sent as a
                                // RandomErrorMessage, some with two null arguments and some with
                                // none; what happens to each key is decided by
                                // SendWarningsAndErrorMessages.
                                DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("MaxStressLimitErrorMessage", null, null));
                                DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("BPThicknessErrorMessage", null, null));
                                DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("ProfileTooCloseToBasePlateEdgeErrorMessage"));
                                DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("FEATimeoutErrorMessage", null, null));
                                DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("BasePlatethicknessErrorMessageFEA"));
                                DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("AnchorPlatethicknessErrorMessageFEA"));
                                DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("AnchorOutsideErrorMessage"));
                                DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("ProdileOutsideAnchorErrorMessage"));
                                DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("ProdileAnchorInvalidErrorMessage"));
                                DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("PlateThicknessNotCalculatedErrorMessage"));
                                DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("BasePlateDimesionErrorMessage"));
                                DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("ProfileCloseToBPErrorMessage"));
                                DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("PlateCloseToBMErrorMessage"));
                                DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("NoLoadsForTentionToFEACalculation"));
                                DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("ProcessArgumentInputLimit"));
                                DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("StandOffTypePermittedFEAErrorMessage"));
                                DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("ProfileRequiredErrorMessage"));
                                DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("BasePlateRequiredErrorMessage"));
                            }
                        }
                        // count is taken before any tab closes, so the loop makes count - 1 passes
                        // and each pass closes at most one tab. For example, with the visual-model
                        // tab and three other tabs, count is 4 and up to three tabs are closed.
                        int count = conatiner.Count;
                        if (count > 1)
                        {
                            for (int i = 1; i < count; i++)
                            {
                                // When FEA closing was suppressed, a tab named FEAModel is added
                                // to the kept tabs; otherwise the last name test compares against
                                // an empty string.
                                string feaModel = "FEAModel";
                                if (canFEAModelClose)
                                {
                                    feaModel = string.Empty;
                                }
                                // The tab closed is the first one that is not the visual model
                                // (matched by its localized caption) and not ApprovalReport,
                                // AnchorsTab, TechnicalLiterature or the kept FEA name.
                                var objToRemove = ((LayoutGroup)mainwindow.DocumentConatainer).Items.FirstOrDefault(p => p.ActualCaption != LocalizedTexts.LocalizedText.VisualModel && p.Name != "ApprovalReport" && p.Name != "AnchorsTab" && p.Name != "TechnicalLiterature" && p.Name != feaModel);
                                if (objToRemove != null)
                                {
                                    objToRemove.Closed = true;
                                    // The FEA reset is repeated for each closed tab. This check
                                    // does not consult canFEAModelClose, and its message list
                                    // leaves out the FEA timeout and
                                    // plate-thickness-not-calculated keys.
                                    if (ConfigurationManager.AppSettings["FEAEnabled"] == "true")
                                    {
                                        if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.Masonry)
                                        {
                                            if (!Globals.Default.IsFEAStatusChange)
                                            {
                                                Globals.Default.FEAResult = null;
                                                DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Send(FEAStatus.NotPassed, "FEAStatus");
                                                Globals.Default.IsFEAStatusChange = true;
                                            }
                                            Globals.Default.IsFEAMeshOutlinesChecked = true;
                                            Globals.Default.IsFEAAnchorNumberingChecked = true;
                                            Globals.Default.IsFEAMaxStressIndicatorChecked = true;
                                            DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("MaxStressLimitErrorMessage", null, null));
                                            DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("BPThicknessErrorMessage", null, null));
                                            DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("ProfileTooCloseToBasePlateEdgeErrorMessage"));
                                            DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("BasePlatethicknessErrorMessageFEA"));
                                            DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("AnchorPlatethicknessErrorMessageFEA"));
                                            DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("AnchorOutsideErrorMessage"));
                                            DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("ProdileOutsideAnchorErrorMessage"));
                                            DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("ProdileAnchorInvalidErrorMessage"));
                                            DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("BasePlateDimesionErrorMessage"));
                                            DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("ProfileCloseToBPErrorMessage"));
                                            DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("PlateCloseToBMErrorMessage"));
                                            DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("NoLoadsForTentionToFEACalculation"));
                                            DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("ProcessArgumentInputLimit"));
                                            DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("StandOffTypePermittedFEAErrorMessage"));
                                            DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("ProfileRequiredErrorMessage"));
                                            DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("BasePlateRequiredErrorMessage"));
                                        }
                                    }
                                }
                                // While a custom anchor is active, the CustomAnchor item is
                                // removed from the container outright on every pass, rather than
                                // being marked closed.
                                if (Globals.Default.IsCustomAnchorActive)
                                {
                                    var objCAToRemove = ((LayoutGroup)mainwindow.DocumentConatainer).Items.FirstOrDefault(p => p.Name == "CustomAnchor");
                                    ((LayoutGroup)mainwindow.DocumentConatainer).Items.Remove(objCAToRemove);
                                }
                            }
                        }
                    }

                }, DispatcherPriority.Background);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in OnReportPreviewClose() - MainWindow.Xaml.cs", ex);
            }
        }

        /// <summary>
        /// Closes the Compare tab when Globals.Default.CloseReport allows it. The flag replaces the
        /// bool argument and is reset to true at once, so a suppression lasts for one message only.
        /// Nothing is searched while the container holds a single item.
        /// </summary>
        public void OnCampareReportPreviewClose(bool canCompareReportPreviewClose)
        {
            canCompareReportPreviewClose = Globals.Default.CloseReport;
            Globals.Default.CloseReport = true;
            try
            {
                this.InvokeOnUIThreadIfRequired(() =>
                {
                    if (canCompareReportPreviewClose)
                    {
                        var conatiner = ((LayoutGroup)DocumentConatainer).Items;
                        if (conatiner.Count > 1)
                        {
                            // Both captions are upper-cased, so the Compare tab is found whatever
                            // the case of its localized caption.
                            BaseLayoutItem baseLayoutItem =
                                conatiner.FirstOrDefault(t => t.ActualTabCaption.ToUpper() == LocalizedTexts.LocalizedText.Compare.ToUpper());
                            if (baseLayoutItem != null)
                            {
                                baseLayoutItem.Closed = true;
                            }                    
                        }
                    }

                }, DispatcherPriority.Background);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in OnReportPreviewClose() - MainWindow.Xaml.cs", ex);
            }
        }



        /// <summary>
        /// Sizes the warnings list so the validation column fills the height of the visual model
        /// plus the results, minus the anchor-selection group. Example: visual 500 + result 300 =
        /// 800; minus anchor selection 200 gives 600 for WarningErrorsGroup; with a description
        /// label of 40 the list gets 600 - 40 - 14.62 = 545.38. Any failure, such as a first child
        /// that is not a WarningsandErrors control, is swallowed without logging.
        /// </summary>
        private void ResizeValidationWindow(DesignPresets designPreset)
        {
            double fixedHeight = 14.62;
            try
            {
                double visualHeight = Convert.ToDouble(VisualModelContainer.ActualHeight);
                double resultHeight = Convert.ToDouble(ResultContainer.ActualHeight);
                double mainHeight = visualHeight + resultHeight;
                double selectedAnchorHegiht;
                double descriptionHeight = 0;

                AnchorSelectionLayoutGroup.Refresh();
                WarningErrorsGroup.Refresh();

                selectedAnchorHegiht = Convert.ToDouble(AnchorSelectionLayoutGroup.ActualHeight);
                double validationHegiht = mainHeight - selectedAnchorHegiht;
                // The first child of WarningErrorsGroup is expected to be the WarningsandErrors
                // control the preset handlers add; the casts below throw otherwise.
                UIElement objChild = WarningErrorsGroup.Children[0];

                double warningErrorGroupHeight = Convert.ToDouble(ValidationLayoutGroup.ActualHeight);
                descriptionHeight = ((DALRONO.TORMEREX.UIPresentation.UserControls.WarningsandErrors)objChild).lblDescription.ActualHeight;

                double listViewHeight = validationHegiht - descriptionHeight - fixedHeight;
                ((DALRONO.TORMEREX.UIPresentation.UserControls.WarningsandErrors)objChild).lstvew.Height = listViewHeight;
                WarningErrorsGroup.Height = validationHegiht;
            }
            catch (Exception)
            {
            }
        }

        #region Widnow Event Handlers

        /// <summary>
        /// Rebuilds the preset-dependent parts of the window when the design preset changes. The
        /// rebuild is dispatched to the UI thread at background priority under the splash screen
        /// and a wait cursor, and a second background dispatch then hides the splash screen. Each
        /// handled branch forwards the event to ProjectInputInformation and replaces the
        /// selected-anchor, visual-model, result and warnings controls; CBP, TopOfDeckMember and
        /// CMU wall also restore their business object from a stored copy and recalculate.
        /// </summary>
        private void Globals_DesignPresetChanged(object sender, System.EventArgs eargs)
        {
            var designPreset = ((Globals.args)eargs).DesignPresets;
            _designPreset = ((Globals.args)eargs).DesignPresets;     
            // The timing runs from here until just after the hide request is queued; the hide
            // itself runs later, because BeginInvoke only queues it.
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Reset();
            stopwatch.Start();

            this.InvokeOnUIThreadIfRequired(() =>
            {
                try
                {
                    // Show splash screen
                    if (!(bool)DXSplashScreen.IsActive)
                    {
                        applicationLogger.DebugAsync($"Showing splash screen");
                        ((ISplashScreenService)splashService).ShowSplashScreen(string.Empty);
                    }

                    // The wait cursor stays until the using block ends, after every control for
                    // the preset is in place.
                    using (new WaitCursor())
                    {
                        // Each branch creates its own new WarningsandErrors block; the CMU wall
                        // branch receives this variable while it is still null.
                        WarningsandErrors objWarningErrorBlock = null;

                        applicationLogger.DebugAsync($"Creating controls for DesignPreset: {designPreset}");

                        switch (designPreset)
                        {
                            // The PIR presets share one layout: the anchor tree is hidden, the
                            // selection group stacks vertically, the selected-anchor control comes
                            // from the service locator and the visual model is the shared
                            // PIR_Layout view.
                            case DesignPresets.StarterBar:
                            case DesignPresets.SpecialStructuralWall:
                            case DesignPresets.ShearDowels:
                            case DesignPresets.LapSplice:
                            case DesignPresets.SpecialMomentFrame:
                                applicationLogger.DebugAsync($"Setting up for {designPreset}");
                                // isPIRLoaded is set to false before ProjectInputInformation
                                // handles the change.
                                Globals.Default.isPIRLoaded = false;

                                applicationLogger.DebugAsync($"Calling Globals_DesignPresetChanged on ProjectInputInformation");
                                ((ProjectInputInformation)_projectCondition).Globals_DesignPresetChanged(sender, eargs);

                                applicationLogger.DebugAsync($"Clearing and setting up PIRSelectedAnchorElement");
                                PIRSelectedAnchorElement.Children.Clear();
                                _selectedAnchor = null;
                                _selectedAnchor = ServiceLocator.GetRequiredService<DALRONO.TORMEREX.UIPresentation.UserControls.PIR.SelectedAnchor.userControlSelectedAnchor>();
                                PIRSelectedAnchorElement.Children.Add(_selectedAnchor);

                                applicationLogger.DebugAsync($"Setting up Visual Model");
                                VisualModelContainer.Children.Clear();
                                // Clearing the container first matters because the shared Instance
                                // may already be its child, and WPF does not let an element be
                                // added to a second parent.
                                _visualModel = DALRONO.TORMEREX.UIPresentation.UserControls.Modeling.PIR_Layout.Instance;
                                VisualModelContainer.Children.Add(_visualModel);

                                VisualModelContainer.VerticalAlignment = VerticalAlignment.Stretch;
                                VisualModelContainer.HorizontalAlignment = HorizontalAlignment.Stretch;

                                applicationLogger.DebugAsync($"Setting up Result Section");
                                ResultContainer.Children.Clear();
                                _resultControl = new DALRONO.TORMEREX.UIPresentation.UserControls.PIR.PIR_ResultContainer();
                                ResultContainer.Children.Add(_resultControl);

                                applicationLogger.DebugAsync($"Hiding Anchor Tree for PIR");
                                // Unlike the other presets, PIR collapses the anchor-tree group
                                // and stacks the anchor-selection group vertically.
                                AnchorTreeLayoutGroup.Visibility = Visibility.Collapsed;
                                AnchorSelectionLayoutGroup.Orientation = System.Windows.Controls.Orientation.Vertical;

                                applicationLogger.DebugAsync($"Setting up Warnings and Errors");
                                WarningErrorsGroup.Children.Clear();
                                objWarningErrorBlock = null;
                                objWarningErrorBlock = new DALRONO.TORMEREX.UIPresentation.UserControls.WarningsandErrors();
                                WarningErrorsGroup.Children.Add(objWarningErrorBlock);
                                
                                break;
                            // CBP and TopOfDeckMember share the rectangular-slab business logic
                            // and views.
                            case DesignPresets.CBP:
                            case DesignPresets.TopOfDeckMember:

                                applicationLogger.DebugAsync($"Setting up for {designPreset}");

                                applicationLogger.DebugAsync($"Cloning RectangularSlabBusinessObject");
                                // The working business object is replaced by ObjectCopier.Clone of
                                // _rectangularSlabBusinessObjectCopy before any control is built,
                                // so later edits to the working object do not reach the stored
                                // copy.
                                BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject = ObjectCopier.Clone(BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObjectCopy);

                                applicationLogger.DebugAsync($"Calling Globals_DesignPresetChanged on ProjectInputInformation");
                                ((ProjectInputInformation)_projectCondition).Globals_DesignPresetChanged(sender, eargs);

                                applicationLogger.DebugAsync($"Showing Anchor Tree for CBP");
                                AnchorTreeLayoutGroup.Visibility = Visibility.Visible;
                                AnchorTreeElement.Children.Clear();
                                // A new AnchorTree is built for this preset with the logger,
                                // replacing any tree from an earlier preset.
                                AnchorTreeElement.Children.Add(new DALRONO.TORMEREX.UIPresentation.UserControls.AnchorTree(designPreset, applicationLogger));
                                AnchorSelectionLayoutGroup.Orientation = System.Windows.Controls.Orientation.Horizontal;

                                applicationLogger.DebugAsync($"Setting up PIRSelectedAnchorElement");
                                PIRSelectedAnchorElement.Children.Clear();

                                // The CBP selected-anchor control is added only for a standard
                                // anchor; with a custom anchor PIRSelectedAnchorElement stays
                                // empty.
                                if (BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.IsCustomAnchor == false)
                                {
                                    _selectedAnchor = null;
                                    _selectedAnchor = new DALRONO.TORMEREX.UIPresentation.UserControls.CBP.SelectedAnchor.userControlSelectedAnchorCBP();
                                    PIRSelectedAnchorElement.Children.Add(_selectedAnchor);
                                }

                                applicationLogger.DebugAsync($"Setting up Visual Model");
                                VisualModelContainer.Children.Clear();
                                _visualModel = DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View.CBP_Layout.Instance;
                                VisualModelContainer.Children.Add(_visualModel);

                                VisualModelContainer.VerticalAlignment = VerticalAlignment.Stretch;
                                VisualModelContainer.HorizontalAlignment = HorizontalAlignment.Stretch;

                                applicationLogger.DebugAsync($"Setting up Result Section");
                                ResultContainer.Children.Clear();
                                _resultControl = new DALRONO.TORMEREX.UIPresentation.UserControls.CBP.CBP_ResultContainer();
                                ResultContainer.Children.Add(_resultControl);

                                applicationLogger.DebugAsync($"Setting RectangularSlab IsDataPopulationComplete");
                                // IsDataPopulationComplete is set after the controls exist and
                                // before the calculation runs.
                                BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.IsDataPopulationComplete = true;

                                // Both branches run CalculateRectangularSlab; the custom-anchor
                                // branch also sends the recalculated object on the
                                // SetCustomAnchorForm token.
                                if (BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.IsCustomAnchor)
                                {
                                    applicationLogger.DebugAsync($"Calculating RectangularSlab for CustomAnchor");
                                    BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance.CalculateRectangularSlab();
                                    DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Send<RectangularSlabBusinessObject>(BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject, "SetCustomAnchorForm");
                                }
                                else
                                if (BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.IsCustomAnchor == false)
                                {
                                    applicationLogger.DebugAsync($"Calculating RectangularSlab");
                                    BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance.CalculateRectangularSlab();
                                }

                                applicationLogger.DebugAsync($"Setting up Warnings and Errors");
                                WarningErrorsGroup.Children.Clear();
                                objWarningErrorBlock = null;
                                objWarningErrorBlock = new DALRONO.TORMEREX.UIPresentation.UserControls.WarningsandErrors();
                                WarningErrorsGroup.Children.Add(objWarningErrorBlock);

                                break;
                            // The soffit preset neither clones nor recalculates. It makes the
                            // anchor-tree group visible without refilling AnchorTreeElement, so
                            // that element keeps whatever tree it already holds.
                            case DesignPresets.SoffitOfDeckMember:
                                applicationLogger.DebugAsync($"Setting up for {designPreset}");

                                applicationLogger.DebugAsync($"Calling Globals_DesignPresetChanged on ProjectInputInformation");
                                ((ProjectInputInformation)_projectCondition).Globals_DesignPresetChanged(sender, eargs);

                                applicationLogger.DebugAsync($"Showing Anchor Tree for SoffitOfDeckMember");
                                AnchorTreeLayoutGroup.Visibility = Visibility.Visible;
                                AnchorSelectionLayoutGroup.Orientation = System.Windows.Controls.Orientation.Horizontal;

                                applicationLogger.DebugAsync($"Setting up PIRSelectedAnchorElement");
                                PIRSelectedAnchorElement.Children.Clear();
                                _selectedAnchor = null;
                                // A new soffit selected-anchor control is created on every preset
                                // change.
                                _selectedAnchor = new DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember.SelectedAnchor.SelectedAnchor.View.userControlSelectedAnchorSODM();
                                PIRSelectedAnchorElement.Children.Add(_selectedAnchor);

                                applicationLogger.DebugAsync($"Setting up Visual Model");
                                VisualModelContainer.Children.Clear();
                                // The 3D view is a shared Instance, so the container is cleared
                                // before it is added again.
                                _visualModel = DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember._3DVisualModel.View.userControl3DSODM.Instance;
                                VisualModelContainer.Children.Add(_visualModel);

                                VisualModelContainer.VerticalAlignment = VerticalAlignment.Stretch;
                                VisualModelContainer.HorizontalAlignment = HorizontalAlignment.Stretch;

                                applicationLogger.DebugAsync($"Setting up Result Section");
                                ResultContainer.Children.Clear();
                                _resultControl = new DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember.ResultSection.View.userControlSODMResultContainer();
                                ResultContainer.Children.Add(_resultControl);

                                applicationLogger.DebugAsync($"Setting SoffitOfDeckMember IsDataPopulationComplete");
                                // Only the data-population flag is set on the soffit business
                                // singleton; nothing is calculated here.
                                BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.IsDataPopulationComplete = true;

                                applicationLogger.DebugAsync($"Setting up Warnings and Errors");
                                WarningErrorsGroup.Children.Clear();
                                objWarningErrorBlock = null;
                                objWarningErrorBlock = new DALRONO.TORMEREX.UIPresentation.UserControls.WarningsandErrors();
                                WarningErrorsGroup.Children.Add(objWarningErrorBlock);

                                break;
                            // Base-mounted equipment follows the soffit pattern: the
                            // selected-anchor control comes from the service locator, the 3D view
                            // is a shared Instance, the result container is new, and nothing is
                            // recalculated.
                            case DesignPresets.BaseMountedEquipment:
                                applicationLogger.DebugAsync($"Setting up for {designPreset}");

                                applicationLogger.DebugAsync($"Calling Globals_DesignPresetChanged on ProjectInputInformation");
                                ((ProjectInputInformation)_projectCondition).Globals_DesignPresetChanged(sender, eargs);

                                applicationLogger.DebugAsync($"Showing Anchor Tree for BaseMounted");
                                // As with the soffit preset, the anchor-tree group is shown but
                                // AnchorTreeElement is not refilled.
                                AnchorTreeLayoutGroup.Visibility = Visibility.Visible;
                                AnchorSelectionLayoutGroup.Orientation = System.Windows.Controls.Orientation.Horizontal;

                                applicationLogger.DebugAsync($"Setting up PIRSelectedAnchorElement");
                                PIRSelectedAnchorElement.Children.Clear();
                                _selectedAnchor = null;
                                _selectedAnchor = ServiceLocator.GetRequiredService<DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted.userControlSelectedAnchorBME>();
                                PIRSelectedAnchorElement.Children.Add(_selectedAnchor);

                                applicationLogger.DebugAsync($"Setting up Visual Model");
                                VisualModelContainer.Children.Clear();
                                _visualModel = DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.View.userControl3DBME.Instance;
                                VisualModelContainer.Children.Add(_visualModel);

                                VisualModelContainer.VerticalAlignment = VerticalAlignment.Stretch;
                                VisualModelContainer.HorizontalAlignment = HorizontalAlignment.Stretch;

                                applicationLogger.DebugAsync($"Setting up Result Section");
                                ResultContainer.Children.Clear();
                                _resultControl = new DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted.ResultSection.View.BME_ResultContainer();

                                ResultContainer.Children.Add(_resultControl);

                                applicationLogger.DebugAsync($"Setting BaseMounted IsDataPopulationComplete");
                                BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.IsDataPopulationComplete = true;

                                applicationLogger.DebugAsync($"Setting up Warnings and Errors");
                                WarningErrorsGroup.Children.Clear();
                                objWarningErrorBlock = null;
                                objWarningErrorBlock = new DALRONO.TORMEREX.UIPresentation.UserControls.WarningsandErrors();
                                WarningErrorsGroup.Children.Add(objWarningErrorBlock);
                                break;
                            // The CMU wall setup is in SetupProjectInputCMUWall, which catches and
                            // logs its own errors, so a failure there does not reach the catch
                            // below.
                            case DesignPresets.Masonry_CMUWall:
                                SetupProjectInputCMUWall(sender, eargs, objWarningErrorBlock, designPreset);
                                break;
                            // Presets not listed here, such as Masonry, are only logged, and the
                            // previous controls stay in place.
                            default:
                                applicationLogger.DebugAsync($"Unhandled DesignPreset: {designPreset}");
                                break;
                        }
                    }
                }
                catch (Exception a)
                {

                    // Only the exception message text is logged, together with the design method
                    // name and the preset.
                    applicationLogger.ErrorAsync("Error occured in Globals_DesignPresetChanged() when " + Globals.Default.SelectedDesignMethod.Name + " Design method and " + _designPreset.ToString() + " Design loading: " + a.Message);
                }
            }, DispatcherPriority.Background);

            #region Hide SplashScreen

            // The hide request is queued at the same background priority after the rebuild, so it
            // runs once the rebuild and earlier work at that priority are done.
            Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() =>
            {
                applicationLogger.InfoAsync($"Hiding splash screen");
                ((ISplashScreenService)splashService).HideSplashScreen();
            }));

            stopwatch.Stop();

            // The performance entry records the design method, the preset, the current time and
            // the elapsed milliseconds measured above.
            applicationLogger.InfoAsync("Performance logging - For " + Globals.Default.SelectedDesignMethod.Name + " Design method and " + _designPreset.ToString() + " Design load complete at " + DateTime.Now.ToString() + " Design load ellapsed time in milliseconds " + stopwatch.ElapsedMilliseconds);

            #endregion
        }

        /// <summary>
        /// Does for the CMU wall preset what the CBP branch does for the rectangular slab: restores
        /// MasonryCMUWall's working object from its stored copy, forwards the preset change, builds
        /// the masonry selected-anchor control, the shared CMUWall_Layout view and a new result
        /// container, marks data population complete and recalculates. The warnings-block argument
        /// is replaced by a new control, so the caller's variable is not changed. Errors are logged
        /// without the exception object.
        /// </summary>
        private void SetupProjectInputCMUWall(object sender, System.EventArgs eargs, DALRONO.TORMEREX.UIPresentation.UserControls.WarningsandErrors _warningErrorsBlock, DesignPresets designPreset)
        {
            try
            {
                applicationLogger.DebugAsync($"Setting up for {designPreset}");

                applicationLogger.DebugAsync($"Cloning CMUWallBusinessObject");
                // The clone is taken before ProjectInputInformation sees the change, so the input
                // control works on the restored object.
                MasonryCMUWall.Instance._CMUWallBusinessObject = ObjectCopier.Clone(MasonryCMUWall.Instance._CMUWallBusinessObjectCopy);

                applicationLogger.DebugAsync($"Calling Globals_DesignPresetChanged on ProjectInputInformation");
                ((ProjectInputInformation)_projectCondition).Globals_DesignPresetChanged(sender, eargs);

                applicationLogger.DebugAsync($"Showing Anchor Tree for CMUWall");
                AnchorTreeLayoutGroup.Visibility = Visibility.Visible;
                AnchorSelectionLayoutGroup.Orientation = System.Windows.Controls.Orientation.Horizontal;

                applicationLogger.DebugAsync($"Setting up PIRSelectedAnchorElement");
                PIRSelectedAnchorElement.Children.Clear();
                _selectedAnchor = null;
                _selectedAnchor = new DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.SelectedAnchor.userControlSelectedAnchorMasonry();
                PIRSelectedAnchorElement.Children.Add(_selectedAnchor);

                applicationLogger.DebugAsync($"Setting up Visual Model");
                VisualModelContainer.Children.Clear();
                // CMUWall_Layout.Instance is shared, so VisualModelContainer is cleared before it
                // is added.
                _visualModel = DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View.CMUWall_Layout.Instance;
                VisualModelContainer.Children.Add(_visualModel);

                VisualModelContainer.VerticalAlignment = VerticalAlignment.Stretch;
                VisualModelContainer.HorizontalAlignment = HorizontalAlignment.Stretch;

                applicationLogger.DebugAsync($"Setting up Result Section");
                ResultContainer.Children.Clear();
                _resultControl = new DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.Masonry_ResultContainer();
                ResultContainer.Children.Add(_resultControl);

                applicationLogger.DebugAsync($"Setting CMUWall IsDataPopulationComplete");
                MasonryCMUWall.Instance._CMUWallBusinessObject.IsDataPopulationComplete = true;

                // Both branches run CalculateCMUWall; the custom-anchor branch also sends the CMU
                // wall object on the SetCustomAnchorForm token.
                if (MasonryCMUWall.Instance._CMUWallBusinessObject.IsCustomAnchor)
                {
                    applicationLogger.DebugAsync($"Calculating CMUWall for CustomAnchor");
                    MasonryCMUWall.Instance.CalculateCMUWall();
                    DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Send<CMUWallBusinessObject>(MasonryCMUWall.Instance._CMUWallBusinessObject, "SetCustomAnchorForm");
                }
                else
                if (MasonryCMUWall.Instance._CMUWallBusinessObject.IsCustomAnchor == false)
                {
                    applicationLogger.DebugAsync($"Calculating CalculateCMUWall");
                    MasonryCMUWall.Instance.CalculateCMUWall();
                }

                applicationLogger.DebugAsync($"Setting up Warnings and Errors");
                WarningErrorsGroup.Children.Clear();
                _warningErrorsBlock = null;
                _warningErrorsBlock = new DALRONO.TORMEREX.UIPresentation.UserControls.WarningsandErrors();
                WarningErrorsGroup.Children.Add(_warningErrorsBlock);
            }
            catch(Exception)
            {
                applicationLogger.ErrorAsync("Got the error while running SetupProjectInputCMUWall - For " + Globals.Default.SelectedDesignMethod.Name + " Design method and " + _designPreset.ToString());
            }
        }


        /// <summary>
        /// Walks up from the clicked element to the enclosing TextBox. If that box is editable and
        /// does not have keyboard focus yet, it is focused and the click is marked handled, so the
        /// click does not place the caret and undo the select-all done by SelectAllText. Read-only
        /// boxes and boxes that already have focus get normal click handling.
        /// </summary>
        public void SelectivelyIgnoreMouseButton(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Find the TextBox
                DependencyObject parent = e.OriginalSource as UIElement;
                while (parent != null && !(parent is TextBox))
                    parent = VisualTreeHelper.GetParent(parent);

                if (parent != null)
                {
                    var textBox = (TextBox)parent;
                    if (!textBox.IsKeyboardFocusWithin && !textBox.IsReadOnly)
                    {
                        // If the text box is not yet focused, give it the focus and
                        // stop further processing of this click event.
                        textBox.Focus();
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occurred during SelectivelyIgnoreMouseButton", ex);
            }
        }

        /// <summary>
        /// Selects all text when a TextBox gains keyboard focus or is double-clicked; when the
        /// original source is not itself a TextBox, nothing happens.
        /// </summary>
        public void SelectAllText(object sender, RoutedEventArgs e)
        {
            try
            {
                var textBox = e.OriginalSource as TextBox;
                textBox?.SelectAll();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occurred during SelectAllText", ex);
            }
        }

        /// <summary>
        /// The window becomes resizable once a design is started.
        /// </summary>
        void Globals_StartDesignClick(object sender, EventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("Globals_StartDesignClick", null);
                this.ResizeMode = ResizeMode.CanResize;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occurred during Globals_StartDesignClick", ex);
            }
        }

        /// <summary>
        /// Assigns LocalizedTexts.LocalizedText to DataContext again on every localized-text
        /// change, so the window's bindings use the current text object.
        /// </summary>
        private void LocalizedTexts_GlobalPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            applicationLogger.LogEvent("LocalizedTexts_GlobalPropertyChanged", null);
            this.DataContext = LocalizedTexts.LocalizedText;
        }

        #endregion

        #region Private Functions / Event Handlers

        /// <summary>
        /// Fills the fixed containers at start-up: the menu bar from the service locator, a new
        /// ProjectInputInformation that later receives the preset changes, the shared CBP layout as
        /// the first visual model, and an empty DockPanel in the results area. The controls are
        /// added without clearing the containers first.
        /// </summary>
        public void LoadConditinalUserControl()
        {
            try
            {
                _topMenu = ServiceLocator.GetRequiredService<TORMEREXMenuBar>();
                MenuUIContainer.Children.Add(_topMenu);
                _projectCondition = new DALRONO.TORMEREX.UIPresentation.UserControls.ProjectInputInformation();
                ProjectConditionContainer.Children.Add(_projectCondition);
                _visualModel = DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View.CBP_Layout.Instance;
                VisualModelContainer.Children.Add(_visualModel);
                ResultContainer.Children.Add(new DockPanel());
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occurred during LoadConditinalUserControl", ex);
            }
        }
        /// <summary>
        /// Opens StartFile the same way OnExternalFileLoad does, when a path was set before the
        /// window finished loading.
        /// </summary>
        private void Window_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                if (StartFile != string.Empty)
                {
                    var startupScreen = ServiceLocator.GetRequiredService<DALRONO.TORMEREX.UIPresentation.UserControls.StartupProjectViewModel>();                    
                    startupScreen.BrowseProject(new RecentFileContent() { DesignType = "Project", FilePath = _startFileName, Presets = DesignPresets.StarterBar }, false);
                }

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occurred during Window_Loaded", ex);
            }

        }

        /// <summary>
        /// Stores the pending update location, then decides whether the window may close. The
        /// change check runs only when closeAnyway is false and the startup screen is not loaded;
        /// otherwise the application shuts down at once. The preset selects whose IsDirty is asked:
        /// CBP and Masonry share the rectangular-slab check, while TopOfDeckMember and any preset
        /// not listed count as unchanged.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                //Auto update Rollback logic
                if (DALRONO.TORMEREX.AutoUpdate.AutoUpdater.UpdateDuringNextLaunch)
                {
                    DALRONO.TORMEREX.UIPresentation.Properties.Settings.Default.LAST_UPDATE_LOCATION = DALRONO.TORMEREX.AutoUpdate.AutoUpdater.UpdateLocation;
                    DALRONO.TORMEREX.UIPresentation.Properties.Settings.Default.Save();
                }
                else
                {
                    DALRONO.TORMEREX.UIPresentation.Properties.Settings.Default.LAST_UPDATE_LOCATION = String.Empty;
                    DALRONO.TORMEREX.UIPresentation.Properties.Settings.Default.Save();
                }

                // closeAnyway lets other code force a close without asking about unsaved changes.
                if (!Globals.Default.closeAnyway)
                {
                    // While the startup screen is loaded the window closes without a change check.
                    if (!Globals.Default.StartupScreenLoaded)
                    {
                        bool isDirty = false;

                        if (Globals.Default.SelectedDesignPreset == DesignPresets.LapSplice)
                        {
                            isDirty = BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance.IsDirty();
                        }
                        else
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.ShearDowels)
                        {
                            isDirty = BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance.IsDirty();
                        }
                        else
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.SpecialMomentFrame)
                        {
                            isDirty = BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance.IsDirty();
                        }
                        else
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.SpecialStructuralWall)
                        {
                            isDirty = BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance.IsDirty();
                        }
                        else
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.StarterBar)
                        {
                            isDirty = BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance.IsDirty();
                        }
                        else
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.Masonry)
                        {
                            isDirty = BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance.IsDirty();
                        }
                        else
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMember)
                        {
                            isDirty = BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance.IsDirty();
                        }
                        else
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                        {
                            isDirty = BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance.IsDirty();
                        }
                        else
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.Masonry_CMUWall)
                        {
                            isDirty = BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance.IsDirty();
                        }
                        // Yes saves and then shuts down, No shuts down without saving, and Cancel
                        // or a dismissed dialog (Close) keeps the window open.
                        if (isDirty)
                        {
                            DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox.WPFMessageBoxResult result = DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox.WPFMessageBox.Show(LocalizedTexts.LocalizedText.ZalleVo, LocalizedTexts.LocalizedText.SaveError, DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox.WPFMessageBoxButtons.YesNoCancel);
                            switch (result)
                            {
                                case DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox.WPFMessageBoxResult.Yes:
                                    DALRONO.TORMEREX.UIPresentation.UserControls.TORMEREXMenuBar objTORMEREXMenubar;
                                    objTORMEREXMenubar = ServiceLocator.GetRequiredService<TORMEREXMenuBar>();
                                    SerializedContent.Instance.DesignName = Globals.Default.DesignName;
                                    // A named file keeps the current Filepath. Otherwise the
                                    // stored FilePathName is used. When that is empty, the design
                                    // name goes under the settings folder, e.g. DesignName "Wall1"
                                    // gives "<Documents>\TORMEREX\Wall1.tormerex".
                                    Filepath = _IsFileNamed ? Filepath : (string.IsNullOrEmpty(Globals.Default.FilePathName) ? Path.Combine(new string[] { Path.Combine(Globals.Default.AppSettingsFolderPath, SerializedContent.Instance.DesignName + ".tormerex") }) : Globals.Default.FilePathName);          
                                    // _IsFileLoaded is always true when FileSaveOnexit is called
                                    // from here.
                                    _IsFileLoaded = true;
                                    // IsApplicationStart and _IsFileNamed are flipped against each
                                    // other: if IsApplicationStart was false the save is told the
                                    // file is not named and the flag becomes true; if it was true
                                    // the file counts as named and the flag becomes false.
                                    // Filepath above was chosen with the value _IsFileNamed had
                                    // before this flip.
                                    if (Globals.Default.IsApplicationStart == false)
                                    {
                                        _IsFileNamed = false;
                                        Globals.Default.IsApplicationStart = true;
                                    }
                                    else
                                    {
                                        _IsFileNamed = true;
                                        Globals.Default.IsApplicationStart = false;
                                    }
                                    // A save that does not complete keeps the window open.
                                    if (!objTORMEREXMenubar.FileSaveOnexit(_IsFileLoaded, _IsFileNamed, Filepath))
                                    {
                                        e.Cancel = true;
                                        break;
                                    }
                                    // Shutdown ends the whole application, not only this window.
                                    Application.Current.Shutdown();
                                    break;
                                case DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox.WPFMessageBoxResult.No:
                                    e.Cancel = false;
                                    Application.Current.Shutdown();
                                    break;
                                case DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox.WPFMessageBoxResult.Cancel:
                                    e.Cancel = true;
                                    break;
                                case DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox.WPFMessageBoxResult.Close:
                                    e.Cancel = true;
                                    break;
                            }
                        }
                        else
                        {
                            e.Cancel = false;
                            Application.Current.Shutdown();
                        }
                    }
                    else
                    {
                        e.Cancel = false;
                        Application.Current.Shutdown();
                    }
                }
                else
                {
                    e.Cancel = false;
                    Application.Current.Shutdown();
                }
            }
            catch (Exception ex)
            {
                // On an exception e.Cancel keeps the value it had at that point; if it was never
                // set, the window closes without a save prompt.
                applicationLogger.ErrorAsync("Error occurred during Window_Closing", ex);
            }
        }
       
        /// <summary>
        /// Reports whether a file is locked by trying to open it for reading while sharing only
        /// read access. Any IOException returns true, which includes a missing file because
        /// FileNotFoundException derives from IOException; a successful open returns false. Other
        /// exceptions, such as UnauthorizedAccessException, propagate to the caller.
        /// </summary>
        public bool restcallercheck(string path) //check wenther the file is in use or not
        {
            FileInfo fileInfo = new FileInfo(path);
            try
            {
                using (FileStream fl = fileInfo.Open(System.IO.FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    if (fl != null)
                    {
                        fl.Close();
                    }
                }
            }
            catch (System.IO.IOException ex)
            {
                applicationLogger.ErrorAsync("Error in restcallercheck():", ex);
                return true;
            }
            return false;
        }

        /// <summary>
        /// get the information from the RestCaller.xml which will be used during the trial
        /// </summary>
        private void GetProfileInformation_Old() //used during the trial
        {
            try
            {
                DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML.Repository repository = new DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML.Repository();
                var RcPath = Globals.Default.RestCallerLocalPathName;
                if (File.Exists(RcPath))
                {
                    ApplicationProfile _ommitProfileInformation = repository.DecryptProfile<ApplicationProfile>(RcPath);
                    // Each launch raises the count by one, e.g. a stored 4 becomes 5.
                    _ommitProfileInformation.NoOfLaunches = _ommitProfileInformation.NoOfLaunches + 1;
                    _ommitProfileInformation.LastDateOfUse = DateTime.Now;
                    _ommitProfileInformation.LastUpdateInstalled = DateTime.Now;
                    _ommitProfileInformation.CurrentApplicationVersion = Globals.Default.ApplicationVersion;
                    RequestHandler apiCalling = new RequestHandler();
                    if (System.Configuration.ConfigurationManager.AppSettings["RemoveRegistration"] == "true")
                    {
                        string userId = _ommitProfileInformation != null ? _ommitProfileInformation.Id : string.Empty;

                        if (!string.IsNullOrEmpty(userId))
                        {
                            // The token is requested with the stored email and password and is put
                            // on both the profile and the request handler before GetUserInfoById
                            // is called.
                            var accessToken = apiCalling.GetAccessToken(_ommitProfileInformation.PrimaryEmail, _ommitProfileInformation.Password);

                            _ommitProfileInformation.access_token = accessToken.access_token;
                            apiCalling.AccessToken = _ommitProfileInformation.access_token;
                            IRestResponse getUserResponse = apiCalling.GetUserInfoById(userId);
                            if (getUserResponse.StatusCode == System.Net.HttpStatusCode.OK)
                            {
                                if (getUserResponse.Content != null)
                                {
                                    ApplicationProfile getWebUserInfo = JsonConvert.DeserializeObject<ApplicationProfile>(getUserResponse.Content);

                                    // For an active web user whose preferred language differs from
                                    // the current culture: when the web record is not marked
                                    // updated, the current culture is sent to the API; when it is
                                    // marked updated, the web profile is applied through
                                    // SetApplicationProfileInformation. When the languages match,
                                    // nothing from the web record is used.
                                    if (getWebUserInfo.IsActive)
                                    {
                                        if (getWebUserInfo.PreferredLanguage != Globals.Default.CurrentCulture.ToString())
                                        {
                                            if (!getWebUserInfo.IsWebUserUpdated)
                                            {
                                                if (!string.IsNullOrEmpty(userId))
                                                {
                                                    if (!string.IsNullOrEmpty(Globals.Default.CurrentCulture.ToString()))
                                                    {
                                                        IRestResponse updateLanguageResponse = apiCalling.UpdateUserLanguageInfo(userId, Globals.Default.CurrentCulture.ToString());
                                                        if (updateLanguageResponse.StatusCode == System.Net.HttpStatusCode.OK)
                                                        {
                                                            // A successful update is recognised by the SC5000
                                                            // marker in the response body and is logged through
                                                            // ErrorAsync.
                                                            if (updateLanguageResponse.Content != null && updateLanguageResponse.Content.Contains("SC5000"))
                                                            {
                                                                applicationLogger.ErrorAsync("MainWindow Page- Updated UserLanguage to API database,  UserId: " + userId);
                                                            }
                                                        }
                                                        else if (updateLanguageResponse.StatusCode == System.Net.HttpStatusCode.BadRequest)
                                                        {
                                                            applicationLogger.ErrorAsync("MainWindow Page - BadRequest,  UserId: " + userId);
                                                        }
                                                        else if (updateLanguageResponse.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                                                        {
                                                            applicationLogger.ErrorAsync("MainWindow Page - UnAuthorized,  UserId: " + userId);
                                                        }
                                                        else
                                                        {
                                                            applicationLogger.ErrorAsync("MainWindow Page - Update UserLanguage to API database is Unsuccessful,  UserId: " + userId);
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                apiCalling.SetApplicationProfileInformation(getWebUserInfo);
                                                applicationLogger.DebugAsync("MainWindow Page -Data is updated from API. UserId: " + userId);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (getUserResponse.StatusCode == System.Net.HttpStatusCode.BadRequest)
                            {
                                // A BadRequest is logged only when its body contains the EC5002
                                // marker; other BadRequest bodies pass without a log entry.
                                if (getUserResponse.Content != null && getUserResponse.Content.Contains("EC5002"))
                                {
                                    applicationLogger.ErrorAsync("MainWindow class UserId check  - GetUserInfoByID method BadRequest,  UserId: " + userId);
                                }
                            }
                            else if (getUserResponse.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                            {
                                // Resolving ActivationProcess from the service locator is the only
                                // action here besides the log entry.
                                ActivationProcess objRegWinP2 = ServiceLocator.GetRequiredService<ActivationProcess>();
                                applicationLogger.DebugAsync("MainWindow class GetUserInfoByID method :: Unauthorized Access!, so redirect to Sign In Page");
                            }
                            else if (getUserResponse.StatusCode == System.Net.HttpStatusCode.PreconditionFailed)
                            {
                                applicationLogger.ErrorAsync(LocalizedTexts.LocalizedText.InternetConnectionError);
                            }
                            else
                            {
                                applicationLogger.ErrorAsync("MainWindow class UserId check - GetUserInfoByID method , UserId :" + userId);
                            }
                        }
                        else
                        {
                            ActivationProcess objRegWinP2 = ServiceLocator.GetRequiredService<ActivationProcess>();
                            applicationLogger.DebugAsync("MainWindow class GetUserInfoByID method ::UserId is null or empty, so redirect to Sign In Page");
                        }
                    }
                    // Whatever the API steps did, the locally refreshed profile is applied last
                    // and becomes Globals.Default.ProfileInformation, so a web profile applied
                    // above is followed by the local one.
                    apiCalling.SetApplicationProfileInformation(_ommitProfileInformation);
                    Globals.Default.ProfileInformation = _ommitProfileInformation;                    
                    applicationLogger.DebugAsync("Mainwindow 1st try " + Globals.Default.ProfileInformation.FirstName + " " + Globals.Default.ProfileInformation.LastName);
                    applicationLogger.DebugAsync("Mainwindow 1st try Profile info " + Globals.Default.ProfileInformation.ProfileName);
                }
                else
                {

                    var RestCaller1c = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"RestCaller.xml"); //restcaller-old versions backward compatibility
                    var RCPath = Globals.Default.RestCallerLocalPathName;

                    if (File.Exists(RestCaller1c))
                    {
                        ApplicationProfile RCProfileInformation = new ApplicationProfile();
                        Globals.Default.ProfileInformation = repository.DecryptProfile<ApplicationProfile>(RestCaller1c);
                        // RCProfileInformation is the same object as
                        // Globals.Default.ProfileInformation, so the edits below also change the
                        // global profile.
                        RCProfileInformation = Globals.Default.ProfileInformation;
                        RCProfileInformation.NoOfLaunches = 1;
                        RCProfileInformation.LastDateOfUse = DateTime.Now;
                        RCProfileInformation.LastUpdateInstalled = DateTime.Now;
                        RCProfileInformation.CurrentApplicationVersion = Globals.Default.ApplicationVersion;
                        // The profile is written to the new path before the old file is deleted,
                        // so the move happens only once and a failed write keeps the old file.
                        repository.EncryptProfile<ApplicationProfile>(RCProfileInformation, RCPath, "ApplicationProfile");

                        System.IO.File.Delete(RestCaller1c);
                        applicationLogger.DebugAsync("Main window(old instances- part 1): 856 else" + Globals.Default.ProfileInformation.ProfileName);
                    }
                    else //if not exist create a new  profie
                    {
                        // A new profile records the install time, the CPU id, a new GUID as
                        // ApplicationId and a launch count of 1.
                        ApplicationProfile _profileInformation = new ApplicationProfile();
                        _profileInformation.AppInstallDate = DateTime.Now;
                        _profileInformation.MachineCPUId = Utilities.GetCpuId();
                        _profileInformation.ApplicationId = Utilities.NewGuid().ToString();
                        _profileInformation.NoOfLaunches = 1;
                        _profileInformation.LastDateOfUse = DateTime.Now;
                        _profileInformation.LastUpdateInstalled = DateTime.Now;
                        _profileInformation.CurrentApplicationVersion = Globals.Default.ApplicationVersion;
                        repository.EncryptProfile<ApplicationProfile>(_profileInformation, RCPath, "ApplicationProfile");

                        Globals.Default.ProfileInformation = _profileInformation;
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occurred during GetProfileInformation, UserId:" + (Globals.Default.ProfileInformation != null ? Globals.Default.ProfileInformation.Id : string.Empty), ex);
                // Blocks the calling thread for 5000 ms before replacing the stored profile.
                System.Threading.Thread.Sleep(5000);
                try
                {
                    var RCPath = Globals.Default.RestCallerLocalPathName;
                    if (File.Exists(RCPath))
                    {
                        // The stored profile file is deleted and a new profile with a new
                        // ApplicationId is written in its place, so the launch count and install
                        // date start again.
                        File.Delete(RCPath);                        
                    }

                    DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML.Repository repository = new DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML.Repository();
                    ApplicationProfile _profileInformation = new ApplicationProfile();
                    _profileInformation.AppInstallDate = DateTime.Now;
                    _profileInformation.MachineCPUId = Utilities.GetCpuId();
                    _profileInformation.ApplicationId = Utilities.NewGuid().ToString();
                    _profileInformation.NoOfLaunches = 1;
                    _profileInformation.LastDateOfUse = DateTime.Now;
                    _profileInformation.LastUpdateInstalled = DateTime.Now;
                    _profileInformation.CurrentApplicationVersion = Globals.Default.ApplicationVersion;
                    repository.EncryptProfile<ApplicationProfile>(_profileInformation, RCPath, "ApplicationProfile");       
                    Globals.Default.ProfileInformation = _profileInformation;
                }
                catch (Exception exp)
                {
                    applicationLogger.ErrorAsync("Error occurred during GetProfileInformation 2nd attempt ", exp);
                }
            }
        }


        /// <summary>
        /// Loads the application profile stored as JSON under the ApplicationProfile tag through
        /// JsonDataRepository, or creates one when none is stored. A stored profile has its launch
        /// count raised and its dates and version refreshed; when RemoveRegistration is "true" it
        /// also fetches a token and the web user record. Every path ends by passing a profile
        /// through SetApplicationProfileInformation and storing the returned value in
        /// Globals.Default.ProfileInformation. The constructor calls it unless Environment is
        /// "Beta".
        /// </summary>
        private void GetProfileInformation()
        {
            // One RequestHandler serves both the normal path and the fallback in the catch block.
            RequestHandler apiCalling = new RequestHandler();
            try
            {
                JsonDataRepository _jsonDataRepository = new JsonDataRepository(false);
                string apptag = "ApplicationProfile";
                JsonData applicationProfileEntity = _jsonDataRepository.GetJsonData(apptag);

                // A missing record or an empty JSON string counts as no profile, and a new one is
                // created.
                if (applicationProfileEntity != null && !String.IsNullOrEmpty(applicationProfileEntity.JsonDataString))
                {
                    var RCD = applicationProfileEntity.JsonDataString;
                    ApplicationProfile _ommitProfileInformation = JsonConvert.DeserializeObject<ApplicationProfile>(RCD);
                    // The count includes this start, e.g. a stored 7 becomes 8. If the stored JSON
                    // is the literal null, this line throws and the catch creates a new profile.
                    _ommitProfileInformation.NoOfLaunches = _ommitProfileInformation.NoOfLaunches + 1;
                    _ommitProfileInformation.LastDateOfUse = DateTime.Now;
                    _ommitProfileInformation.LastUpdateInstalled = DateTime.Now;
                    _ommitProfileInformation.CurrentApplicationVersion = Globals.Default.ApplicationVersion;
                    if (System.Configuration.ConfigurationManager.AppSettings["RemoveRegistration"] == "true")
                    {
                        string userId = _ommitProfileInformation != null ? _ommitProfileInformation.Id : string.Empty;

                        if (!string.IsNullOrEmpty(userId))
                        {
                            var accessToken = apiCalling.GetAccessToken(_ommitProfileInformation.PrimaryEmail, _ommitProfileInformation.Password);

                            // The null-conditional leaves access_token null when no token is
                            // returned; the user lookup still runs with it.
                            _ommitProfileInformation.access_token = accessToken?.access_token;
                            apiCalling.AccessToken = _ommitProfileInformation.access_token;
                            IRestResponse getUserResponse = apiCalling.GetUserInfoById(userId);

                            if (getUserResponse.StatusCode == System.Net.HttpStatusCode.OK && getUserResponse.Content != null)
                            {
                                ApplicationProfile getWebUserInfo = JsonConvert.DeserializeObject<ApplicationProfile>(getUserResponse.Content);

                                if (getWebUserInfo.IsActive)
                                {
                                    // For an active web user: if the web language differs from the
                                    // current culture and the record is not marked updated, the
                                    // current culture is sent to the API; if it differs and the
                                    // record is marked updated, nothing is taken; if the languages
                                    // match, the web profile replaces the local one.
                                    if (getWebUserInfo.PreferredLanguage != Globals.Default.CurrentCulture.ToString())
                                    {
                                        if (!getWebUserInfo.IsWebUserUpdated)
                                        {
                                            IRestResponse updateLanguageResponse = apiCalling.UpdateUserLanguageInfo(userId, Globals.Default.CurrentCulture.ToString());
                                            // Success needs both status OK and the SC5000 marker
                                            // in the body; both outcomes are logged at error
                                            // level.
                                            if (updateLanguageResponse.StatusCode == System.Net.HttpStatusCode.OK &&
                                                updateLanguageResponse.Content?.Contains("SC5000") == true)
                                            {
                                                applicationLogger.ErrorAsync("Language updated in API, UserId: " + userId);
                                            }
                                            else
                                            {
                                                applicationLogger.ErrorAsync("Failed language update, Status: " + updateLanguageResponse.StatusCode);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // The local object with the raised launch count and fresh
                                        // dates is replaced by what
                                        // SetApplicationProfileInformation returns for the web
                                        // record, and that result is passed through it again
                                        // below.
                                        _ommitProfileInformation = apiCalling.SetApplicationProfileInformation(getWebUserInfo);
                                        applicationLogger.DebugAsync("Updated profile from API, UserId: " + userId);
                                    }

                                }
                            }
                            else
                            {
                                // Only a BadRequest whose body contains EC5002 gets its own
                                // message; any other BadRequest falls to the final branch.
                                if (getUserResponse.StatusCode == System.Net.HttpStatusCode.BadRequest &&
                                   getUserResponse.Content?.Contains("EC5002") == true)
                                {
                                    applicationLogger.ErrorAsync("BadRequest from GetUserInfoById, UserId: " + userId);
                                }
                                else if (getUserResponse.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                                {
                                    applicationLogger.DebugAsync("Unauthorized – redirecting to sign-in");
                                    // Resolving ActivationProcess from the service locator is the
                                    // only action here besides the log entry.
                                    ActivationProcess objRegWinP2 = ServiceLocator.GetRequiredService<ActivationProcess>();
                                }
                                else if (getUserResponse.StatusCode == System.Net.HttpStatusCode.PreconditionFailed)
                                {
                                    applicationLogger.ErrorAsync(LocalizedTexts.LocalizedText.InternetConnectionError);
                                }
                                else
                                {
                                    applicationLogger.ErrorAsync("Unhandled status code from GetUserInfoById, UserId: " + userId);
                                }
                            }

                        }
                        else
                        {
                            applicationLogger.DebugAsync("UserId is empty – redirecting to sign-in");
                            ActivationProcess objRegWinP2 = ServiceLocator.GetRequiredService<ActivationProcess>();
                        }
                    }
                    // The profile returned by SetApplicationProfileInformation, not the one passed
                    // in, becomes the global profile.
                    _ommitProfileInformation = apiCalling.SetApplicationProfileInformation(_ommitProfileInformation);
                    Globals.Default.ProfileInformation = _ommitProfileInformation;
                    applicationLogger.DebugAsync("Loaded profile: " + _ommitProfileInformation.ProfileName);
                }
                else
                {
                    //No License, then create new.
                    ApplicationProfile _profileInformation = new ApplicationProfile();
                    // A first-run profile records the install time, the CPU id, a new GUID as
                    // ApplicationId and a launch count of 1.
                    _profileInformation.AppInstallDate = DateTime.Now;
                    _profileInformation.MachineCPUId = Utilities.GetCpuId();
                    _profileInformation.ApplicationId = Utilities.NewGuid().ToString();
                    _profileInformation.NoOfLaunches = 1;
                    _profileInformation.LastDateOfUse = DateTime.Now;
                    _profileInformation.LastUpdateInstalled = DateTime.Now;
                    _profileInformation.CurrentApplicationVersion = Globals.Default.ApplicationVersion;                    
                    _profileInformation = apiCalling.SetApplicationProfileInformation(_profileInformation);
                    Globals.Default.ProfileInformation = _profileInformation;
                    applicationLogger.DebugAsync("Created new profile.");
                }

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in GetProfileInformation", ex);
                // On any failure the calling thread, which is the UI thread during construction,
                // sleeps 5000 ms before a new profile is created. The stored JSON record is not
                // deleted here.
                System.Threading.Thread.Sleep(5000);
                try
                {
                    AnalyticsRepository analyticsRepository = new AnalyticsRepository();
                    ApplicationProfile _profileInformation = new ApplicationProfile();
                    _profileInformation.AppInstallDate = DateTime.Now;
                    _profileInformation.MachineCPUId = Utilities.GetCpuId();
                    _profileInformation.ApplicationId = Utilities.NewGuid().ToString();
                    _profileInformation.NoOfLaunches = 1;
                    _profileInformation.LastDateOfUse = DateTime.Now;
                    _profileInformation.LastUpdateInstalled = DateTime.Now;
                    _profileInformation.CurrentApplicationVersion = Globals.Default.ApplicationVersion;                
                    _profileInformation = apiCalling.SetApplicationProfileInformation(_profileInformation);
                    Globals.Default.ProfileInformation = _profileInformation;
                }
                catch (Exception exp)
                {
                    applicationLogger.ErrorAsync("Fallback failed in GetProfileInformation", exp);
                }
            }
        }

        /// <summary>
        /// Show crash report
        /// </summary>
        private void ShowCrashReportInfo()
        {
            try
            {
                var applicationFolder = Utilities.GetApplicationFolder();
                Window wind;
                wind = new Window();
                wind.Content = new CrashReport();
                wind.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                wind.WindowStyle = WindowStyle.None;
                wind.SizeToContent = SizeToContent.WidthAndHeight;
                wind.ResizeMode = ResizeMode.NoResize;
                wind.Owner = Application.Current.MainWindow;
                // The icon path is the application folder with "/Images/..." appended;
                // UriKind.RelativeOrAbsolute accepts the result in either form.
                Uri iconUri = new Uri(applicationFolder + "/Images/braterio-icon_fav.png", UriKind.RelativeOrAbsolute);
                wind.Icon = new BitmapImage(iconUri);
                wind.Title = LocalizedTexts.LocalizedText.ActivationProcess;

                wind.ShowDialog();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occurred during ShowCrashReportInfo : ", ex);
            }
        }

        /// <summary>
        /// to set the application folders to save documents and others
        /// </summary>
        private void SetupApplicationDataLocation()
        {
            try
            {
                string pathCommonApplicationData = Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
                string CompanyFolderPath = System.IO.Path.Combine(pathCommonApplicationData, @"Northwind Tooling");
                string ApplicationFolderPath = Globals.Default.EnvironmentPath;
                string CrashReportsLocalPathName = Globals.Default.CrashReportsLocalPathName;
                string LogsLocalPathName = Globals.Default.LogsLocalPathName;
                // The SDF path is stored both in Globals.Default.SdfFilePath and in _sdfFilePath;
                // ConfigureServices puts Lookups.db under Globals.Default.SdfFilePath when the
                // application is not network deployed.
                Globals.Default.SdfFilePath = _sdfFilePath = Globals.Default.SDFLocalPathName;

                applicationLogger.InfoAsync("Paths For Application Data:: ", new Dictionary<string, object>()
                {
                    ["PathCommonApplicationData"] = pathCommonApplicationData,
                    [nameof(CompanyFolderPath)] = CompanyFolderPath,
                    [nameof(ApplicationFolderPath)] = ApplicationFolderPath,
                });

                if (!Directory.Exists(CompanyFolderPath))
                {
                    Directory.CreateDirectory(CompanyFolderPath);
                }
                if (!Directory.Exists(ApplicationFolderPath))
                {
                    Directory.CreateDirectory(ApplicationFolderPath);
                }
                if (!Directory.Exists(CrashReportsLocalPathName))
                {
                    Directory.CreateDirectory(CrashReportsLocalPathName);
                }
                if (!Directory.Exists(LogsLocalPathName))
                {
                    Directory.CreateDirectory(LogsLocalPathName);
                }
                if (Directory.Exists(_sdfFilePath))
                {
                    // Counts running processes named like the entry assembly whose main window
                    // title equals the Environment setting. This window's title is set to that
                    // value in the constructor, so a count of 1 means this instance alone; with a
                    // second instance open the count is 2 and the folder is kept.
                    int windowCount = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location)).Where(x => x.MainWindowTitle == ConfigurationManager.AppSettings["Environment"]).Count();
                    if (windowCount <= 1)
                    {
                        Directory.Delete(_sdfFilePath, true);
                    }
                }
                // CreateDirectory recreates the folder after deletion and does nothing when it was
                // kept.
                Directory.CreateDirectory(_sdfFilePath);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occurred during SetupApplicationDataLocation : ", ex);
            }
        }

        /// <summary>
        /// adds or removes the selected anchor control
        /// </summary>
        /// <param name="obj"></param>
        private void SetEnableSelectedAnchor(bool obj)
        {
            try
            {
                if (obj)
                {
                    _selectedAnchor = null;
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.Masonry_CMUWall)
                    {
                        _selectedAnchor = new DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.SelectedAnchor.userControlSelectedAnchorMasonry();
                    }
                    else
                    {
                        _selectedAnchor = new DALRONO.TORMEREX.UIPresentation.UserControls.CBP.SelectedAnchor.userControlSelectedAnchorCBP();
                    }
                    PIRSelectedAnchorElement.Children.Add(_selectedAnchor);
                }
                else
                {
                    PIRSelectedAnchorElement.Children.Remove(_selectedAnchor);
                }

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occurred during SetEnableSelectedAnchor  : ", ex);
            }
        }

        /// <summary>
        /// Handles mouse-down in the dock layout. A single click on an auto-hidden panel docks it
        /// in place, and the click is marked handled for any click count.
        /// IsAccordianPanelVisibilityChanged becomes true only for the DesignConditions or
        /// AnchorSelectionLayoutPanel panels, compared ignoring case; on a docked panel it is set
        /// that way only while the mouse is over the pin button, and false otherwise.
        /// </summary>
        private void DockLayoutManager_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The clicked element is mapped to its layout item; clicks that map to no item
                // change nothing.
                BaseLayoutItem layoutItem = DockLayoutManager.GetLayoutItem((DependencyObject)e.OriginalSource);
                if (layoutItem != null && layoutItem.IsAutoHidden)
                {
                    if (e.ClickCount == 1)
                    {
                        if (layoutItem.Name.Equals("DesignConditions", StringComparison.CurrentCultureIgnoreCase) || layoutItem.Name.Equals("AnchorSelectionLayoutPanel", StringComparison.CurrentCultureIgnoreCase))
                        {
                            Globals.Default.IsAccordianPanelVisibilityChanged = true;
                        }
                        else
                        {
                            Globals.Default.IsAccordianPanelVisibilityChanged = false;
                        }
                        LayoutItemsHelper.GetDockLayoutManager(layoutItem).DockController.Dock(layoutItem);
                    }
                    e.Handled = true;
                }
                else
                {
                    if (layoutItem != null)
                    {
                        // The pin button is found by its PART_PinButton name through FindChild.
                        var cbButton = this.FindChild<ControlBoxButtonPresenter>(layoutItem, "PART_PinButton");
                        if ((cbButton != null) && cbButton.IsMouseOver == true)
                        {
                            if (layoutItem.Name.Equals("DesignConditions", StringComparison.CurrentCultureIgnoreCase) || layoutItem.Name.Equals("AnchorSelectionLayoutPanel", StringComparison.CurrentCultureIgnoreCase))
                            {
                                Globals.Default.IsAccordianPanelVisibilityChanged = true;
                            }
                            else
                            {
                                Globals.Default.IsAccordianPanelVisibilityChanged = false;
                            }
                        }
                        else
                        {
                            Globals.Default.IsAccordianPanelVisibilityChanged = false;
                        } 
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occurred during DockLayoutManager_PreviewMouseDown : ", ex);
            }
        }

        /// <summary>
        /// While a panel is dragged over DocumentConatainer, the centre, top and bottom dock guides
        /// are hidden and the visual model gets a left margin of 30;
        /// DockLayoutManager_DockItemEndDocking sets the margin back to zero.
        /// </summary>
        private void DockLayoutManager_ShowingDockHints(object sender, ShowingDockHintsEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("DockLayoutManager_ShowingDockHints", null);
                if (Equals(e.DraggingTarget, (object)DocumentConatainer))
                {
                    VisualModelContainer.Margin = new Thickness(30, 0, 0, 0);
                    e.Hide(DockGuide.Center);
                    e.Hide(DockGuide.Top);
                    e.Hide(DockGuide.Bottom);
                }

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occurred during DockLayoutManager_ShowingDockHints : ", ex);
            }
        }

        private void DockLayoutManager_DockItemEndDocking(object sender, DockItemDockingEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("DockLayoutManager_DockItemEndDocking", null);
                // Undoes the margin added in DockLayoutManager_ShowingDockHints once docking ends.
                VisualModelContainer.Margin = new Thickness(0, 0, 0, 0);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occurred during DockLayoutManager_DockItemEndDocking : ", ex);
            }
        }

        private void cmbLanguage_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Builds a DataTable with double columns RGB_ID, R, G and B from the first sheet of
        /// Resources\Documents\Gradient_Colors.xlsx through Excel automation, reading columns 1 to
        /// 4 of each used row from row 2 on, so row 1 is treated as a header. Example: a used range
        /// of 11 rows gives 10 data rows. The Excel application object is created before the try,
        /// so a failure to start Excel goes to the caller; later errors are logged and the partly
        /// filled table is returned.
        /// </summary>
        public DataTable GetGradientCodes()
        {
            Microsoft.Office.Interop.Excel.Application excelApplication = new Microsoft.Office.Interop.Excel.Application();

            // Create a MyDataTable
            DataRow objRGBRow;
            DataTable RGBtbl = new DataTable("MyDataTable");
            DataTable RGBDatatbl = new DataTable();

            try
            {
                Microsoft.Office.Interop.Excel.Workbook excelWorkbook = excelApplication.Workbooks.Open(Utilities.GetApplicationFolder() + @"\Resources\Documents\Gradient_Colors.xlsx", Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
        Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                Microsoft.Office.Interop.Excel._Worksheet excelWorksheet = (Microsoft.Office.Interop.Excel._Worksheet)excelWorkbook.Sheets[1];
                Microsoft.Office.Interop.Excel.Range excelRange = excelWorksheet.UsedRange;

                int totalRows = excelRange.Rows.Count;
                int totalColumns = excelRange.Columns.Count;

                //Create columns for table
                RGBtbl.Columns.Add("RGB_ID", Type.GetType("System.Double"));
                RGBtbl.Columns.Add("R", Type.GetType("System.Double"));
                RGBtbl.Columns.Add("G", Type.GetType("System.Double"));
                RGBtbl.Columns.Add("B", Type.GetType("System.Double"));
                //Populate data into MyDataTable (Read data from Excel)
                for (int rowCount = 2; rowCount <= totalRows; rowCount++)
                {
                    objRGBRow = RGBtbl.NewRow();
                    objRGBRow["RGB_ID"] = Convert.ToDouble(Convert.ToString(((Microsoft.Office.Interop.Excel.Range)excelRange.Cells[rowCount, 1]).Value2));
                    objRGBRow["R"] = Convert.ToDouble(Convert.ToString(((Microsoft.Office.Interop.Excel.Range)excelRange.Cells[rowCount, 2]).Value2));
                    objRGBRow["G"] = Convert.ToDouble(Convert.ToString(((Microsoft.Office.Interop.Excel.Range)excelRange.Cells[rowCount, 3]).Value2));
                    objRGBRow["B"] = Convert.ToDouble(Convert.ToString(((Microsoft.Office.Interop.Excel.Range)excelRange.Cells[rowCount, 4]).Value2));
                    RGBtbl.Rows.Add(objRGBRow);
                }
                excelApplication.Quit();
                Marshal.ReleaseComObject(excelApplication);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occurred during GetGradientCodes : ", ex);
            }

            return RGBtbl;
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {            
           
        }

        /// <summary>
        /// After the window closes, when FEAEnabled is "true" and the preset is CBP or Masonry,
        /// every running process named FEASolverApp is killed.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            try
            {            
                applicationLogger.LogEvent("Window_Closed", null);

                if (ConfigurationManager.AppSettings["FEAEnabled"] == "true")
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.Masonry)
                    {
                        Process[] proc = Process.GetProcessesByName("FEASolverApp");
                        if (proc != null && proc.Length >= 1)
                        {
                            foreach (Process process in proc)
                            {
                                process.Kill();
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occurred during Window_Closed : ", ex);
            }
        }

        #endregion
        /// <summary>
        /// Depth-first search for a descendant of type T whose Name equals childName, testing each
        /// child before searching its subtree; returns null for a null parent or when nothing
        /// matches. A child of type T with another name is still searched below. A T that is not a
        /// FrameworkElement makes the cast throw, which is logged at that level of the recursion,
        /// and that level then returns null.
        /// </summary>
        T FindChild<T>(DependencyObject parent, string childName) where T : DependencyObject
        {
            // Confirm parent is valid.
            if (parent == null) return null;

            T foundChild = null;

            try
            {
                int childrenCount = VisualTreeHelper.GetChildrenCount(parent);
                for (int i = 0; i < childrenCount; i++)
                {
                    var child = VisualTreeHelper.GetChild(parent, i);
                    // If the child is of the requested type and has the requested name
                    if (child is T && ((FrameworkElement)child).Name == childName)
                    {
                        foundChild = (T)child;
                        break;
                    }

                    // recursively drill down the tree
                    foundChild = FindChild<T>(child, childName);

                    // If the child is found, break so we do not overwrite the found child. 
                    if (foundChild != null) break;
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occurred during FindChild<T> : ", ex);
            }

            return foundChild;
        }

        /// <summary>
        /// Registers the SQLite AppDbContext, the repositories and ActivationProcessViewModel as
        /// singletons. The database is Lookups.db in the SQLite folder of the deployment data
        /// directory when ApplicationDeployment reports a network deployment, otherwise it sits
        /// under Globals.Default.SdfFilePath, which must already be set.
        /// </summary>
        private void ConfigureServices(IServiceCollection services)
        {
            String SqliteCon;

            if (ApplicationDeployment.IsNetworkDeployed)
            {
                SqliteCon = System.IO.Path.Combine(ApplicationDeployment.CurrentDeployment.DataDirectory, "SQLite", "Lookups.db");
            }
            else
            {
                SqliteCon = System.IO.Path.Combine(Globals.Default.SdfFilePath, "Lookups.db");
            }
            // The path is quoted inside the connection string so that folder names containing
            // spaces stay in one value.
            string connectionString = $"Data Source=\"{SqliteCon}\";";

            // The factory creates a single AppDbContext with this connection string, which lasts
            // as long as the container.
            services.AddSingleton<AppDbContext>(_ => new AppDbContext(connectionString));

            services.AddSingleton<IDesignRepository, DesignRepository>();
            services.AddSingleton<IGeometryRepository, GeometryRepository>();
            services.AddSingleton<ILoadRepository, LoadRepository>();
            services.AddSingleton<IOpenLibraryRepository, OpneLibraryRepository>();
            services.AddSingleton<IInstallationsRepository, InstallationsRepository>();
            services.AddSingleton<IAnchorRepository, AnchorRepository>();

            services.AddSingleton<ActivationProcessViewModel>();
        }

    }
}
