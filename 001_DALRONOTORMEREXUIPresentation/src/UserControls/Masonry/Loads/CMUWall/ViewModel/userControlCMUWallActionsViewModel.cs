/*
 * Backs the loads panel of the CMU wall screen. It holds the force and moment inputs, the load
 * combination, the load state, the seismic condition choices and several loading flags, and each
 * setter writes its value into two shared singletons:
 * MasonryCMUWall.Instance._CMUWallBusinessObject, which the calculation reads, and
 * CMUWall_Layout.Instance._valuesTo3D, which feeds the 3D view. The constructor fills the option
 * lists through LoadValues and sets section visibility from the design method. It then registers
 * messenger handlers for unit switches, layout edits, load wizard results, fixture type changes
 * and language reloads. The moment setters run validations and keep the messages in
 * _PropertyErrors, which the INotifyDataErrorInfo members read back. The isLangChange flag is
 * raised only inside OnLanguageReload; while it is set, the option-list setters reselect the
 * previous item by Value and the selection setters skip the 3D view and the seismic logic.
 */
#region ========================================== NameSpaces ===================================================

using BusinessObjects;
using BusinessObjects.Messages.ErrorMessage;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Core;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP.PopupWindow.LoadWizard;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.Construction.CMUWall;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.PopupWindow.LoadWizard.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.PopupWindow.LoadWizard.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View;
using DALRONO.TORMEREX.UIPresentation.Utility;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;

#endregion ======================================= NameSpaces ============================================================

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.Loads.CMUWall.ViewModel
{
    using DesignMethod = DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod;

    /// <summary>
    /// View model that both edits loads and relays them. Most setters copy the new value to the
    /// business object and the 3D values on every assignment, even when the value is unchanged, so
    /// assigning a property to itself is a way to re-send it.
    /// </summary>
    public class userControlCMUWallActionsViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        #region Variables

        /// <summary>
        /// Holds the masonry type Value from the most recent ComboSelectionChangedMessage, and
        /// stays 0 until the first one arrives. OnCMUWallLayoutMessageReceived reads it to send an
        /// X force from the layout to FxLedger when it equals Ledger, and to Fx in every other
        /// case.
        /// </summary>
        private int selectedFixtureTypeValue { get; set; }
        /// <summary>
        /// Set to true by OnUserControlLoaded when LoadedCommand runs. This class never sets it
        /// back to false.
        /// </summary>
        public bool _IsUserControlLoaded { get; set; }
        // Is Language Changed or not
        private bool isLangChange = false;

        private ObservableCollection<LoadCombination> _loadCombinationOptions;
        private LoadCombination _loadCombinationSelected;

        private double _fx;
        private double _fxLedger;
        /// <summary>
        /// Metric and imperial designs start with matching default loads: -0.445 kN against -100 lb
        /// for Fy, and 0.445 kN against 100 lb for Fz.
        /// </summary>
        private double _fy = DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == (int)(DALRONO.TORMEREX.Shared.UnitSystems.ImperialUnits) ? -0.445 : -100;
        /// <summary>
        /// Uses the same unit check as _fy, with the sign reversed.
        /// </summary>
        private double _fz = DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == (int)(DALRONO.TORMEREX.Shared.UnitSystems.ImperialUnits) ? 0.445 : 100;
        private double _mx;
        private double _my;
        private double _mz;

        /// <summary>
        /// The load wizard button starts enabled. OnComboSelectionChanged disables it for every
        /// masonry type except Reinforced and Unreinforced.
        /// </summary>
        private bool _isButtonLoadwizardEnabled = true;

        /// <summary>
        /// Text of the combination shown to the user. It is either a localized default set by
        /// LoadValues or a formula such as "U =1.2(D) +1.6(L) " built from load wizard results.
        /// </summary>
        private string _combinationSet;

        private ObservableCollection<LoadState> _loadStateOptions;
        private LoadState _loadStateSelected;

        private ObservableCollection<SeismicConditionN> _seismicConditionNOptions;
        private SeismicConditionN _seismicConditionNSelected;
        /// <summary>
        /// Public backing field of IsSeismicConditionNVisible. Writing it directly skips the change
        /// notification.
        /// </summary>
        public bool _isSeismicConditionNVisible;
        private bool _isSeismicConditionNEnable;
        private bool _isCheckSeismicReversal;

        private ObservableCollection<SeismicConditionV> _seismicConditionVOptions;
        private SeismicConditionV _seismicConditionVSelected;
        /// <summary>
        /// The string-typed visibility fields hold "Visible" or "Collapsed" and are bound to
        /// element Visibility in the view.
        /// </summary>
        private string _isSeismicConditionVVisible;
        private bool _isSeismicConditionVEnable;
        /// <summary>
        /// The default linear load also depends on the unit system: -0.73 kN/m metric, -50 lb/ft imperial.
        /// </summary>
        private double _fyLinear = DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == (int)(DALRONO.TORMEREX.Shared.UnitSystems.ImperialUnits) ? -0.73 : -50;

        private string _isCombinationSetVisible;
        private string _isResultantLoadsGridVisible;
        public string _isFyLinearVisible;
        public string _isFxLedgerVisible;

        private string _isSustainedLoadNVisible;
        private bool _isSustainedLoadNEnable;

        /// <summary>
        /// Starts true, apart from _isconsiderSeismicReversal. Both matching setters write the same
        /// business-object flag IsSesimicReversal, so whichever setter ran last decides its value.
        /// </summary>
        private bool _considerSeismicReversal = true;
        private bool _isconsiderSeismicReversal;
        private bool _isconsiderSustainedLoading;
        private bool _isShorttermLoading;

        /// <summary>
        /// Both trilinear setters write IsTrilinearInteraction on the business object. LoadValues
        /// restores only IsTrilinearInteraction.
        /// </summary>
        private bool _isTrilinear;
        private bool _isTrilinearInteraction;

        private string _isShorttermLoadingVisible;
        private bool _isShorttermLoadingEnable;

        private string _isDesignLoadsVisible;

        private System.Windows.Visibility _isLoadsButtonVisible;

        private string _isHelpHoverTextVisible;

        /// <summary>
        /// Starts as an empty delegate, so RaisePropertyChanged can invoke the event without a null
        /// check even before the view subscribes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        /// <summary>
        /// Maps a property name ("Mx", "My" or "Mz") to its latest validation messages. Each
        /// validation replaces the entry, and nothing here removes a key once it is added.
        /// PropertyErrorsPresent counts any non-null list, while ErrorsPresent counts only
        /// non-empty lists.
        /// </summary>
        private ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();
        /// <summary>
        /// Starts as an empty delegate, so the moment setters can raise it directly.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = delegate { };


        #endregion Variables

        #region Constructor

        /// <summary>
        /// The steps run in a fixed order: commands first, then the option lists and default
        /// selections, then section visibility, then the message handlers. The handlers come last,
        /// so that no outside message reaches a half-filled instance. Each registration follows an
        /// Unregister for the same message name. Any exception is logged with the design method and
        /// preset and is not rethrown, so the instance is still returned even if later
        /// registrations never ran.
        /// </summary>
        public userControlCMUWallActionsViewModel(IApplicationLogger logger) : base(logger)
        {
            try
            {
                // Method to initialize all the commands
                InitializeCommands();
                LoadValues();

                // Both prescriptive horizontal masonry joint methods collapse the design loads,
                // the V seismic condition and the short-term loading sections. Every other method
                // shows all three.
                if (Globals.Default.SelectedDesignMethod.Value == (Int16)DesignMethod.PrescriptiveHorizontalMasonryJoint || Globals.Default.SelectedDesignMethod.Value == (Int16)DesignMethod.PrescriptiveHorizontalMasonryJoint2022)
                {
                    IsDesignLoadsVisible = "Collapsed";
                    IsSeismicConditionVVisible = "Collapsed";
                    IsShorttermLoadingVisible = "Collapsed";
                }
                else
                {
                    IsDesignLoadsVisible = "Visible";
                    IsSeismicConditionVVisible = "Visible";
                    IsShorttermLoadingVisible = "Visible";
                }
               
                // A unit switch runs LoadingSwitch, which converts every load held here into the
                // new unit.
                Messenger.Default.Unregister("UnitSwitch", "LoadingSwitch");
                Messenger.Default.Register<bool>("UnitSwitch", LoadingSwitch, "LoadingSwitch");

                Messenger.Default.Unregister("CMUWall_LayoutValues");
                // Single-value edits made in the layout arrive as CMUWall_LayoutInput and are
                // routed by input name in OnCMUWallLayoutMessageReceived.
                Messenger.Default.Register<CMUWall_LayoutInput>("CMUWall_LayoutValues", OnCMUWallLayoutMessageReceived);

                Messenger.Default.Unregister("LoadWizardLoadValues");
                // Results from the load wizard dialog arrive here and replace all six resultant
                // loads together with the combination text.
                Messenger.Default.Register<LoadWizardModel>("LoadWizardLoadValues", OnLoadWizardLoadValuesReceived);

                Messenger.Default.Unregister("LoadsCombination");
                // Masonry type changes come from the construction view model. Unlike the other
                // registrations, this one passes this view model as the recipient.
                Messenger.Default.Register<userControlCMUWallConstructionViewModel.ComboSelectionChangedMessage>(this, OnComboSelectionChanged, "LoadsCombination");

                // Unregister any existing registration for this message
                Messenger.Default.Unregister("ChangeLanguageMasonryLoads", "OnLanguageChange");

                // Register the language change message
                Messenger.Default.Register<bool>("ChangeLanguageMasonryLoads", OnLanguageReload, "OnLanguageChange");

                Logger.DebugAsync("userControlCMUWallActionsViewModel initialization complete");
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error initializing userControlCMUWallActionsViewModel", ex, new Dictionary<string, object>
                {
                    { "DesignMethod", Globals.Default.SelectedDesignMethod?.Value },
                    { "DesignPreset", Globals.Default.SelectedDesignPreset }
                });
            }
        }

        #endregion

        #region Command Properties & Method

        public ICommand LoadedCommand { get; set; }
        public ICommand OnSourceUpdated { get; set; }

        public ICommand OpenButtonCommand { get; set; }

        /// <summary>
        /// Initializes all ICommand properties.
        /// </summary>
        private void InitializeCommands()
        {
            // CanOpen returns true in every case, so the open button can always run. Enabling is
            // controlled only through IsButtonLoadwizardEnabled.
            OpenButtonCommand = new CustomCommand(OnOpenButtonClick, CanOpen);
            Logger.DebugAsync("Initializing commands for CMUWall Loads", new Dictionary<string, object>
            {
                { "ViewModelType", GetType().FullName }
            });

            LoadedCommand = CreateCommand(() => { OnUserControlLoaded(); }, () => true, nameof(LoadedCommand));
            // The command parameter must be a MasonryProperties value, because OnSourceUpdate
            // casts it to that type.
            OnSourceUpdated = new CustomCommand(obj => OnSourceUpdate(obj), obj => true);

            Logger.DebugAsync("Commands initialized successfully");
        }


        /// <summary>
        /// Open button on load wizard is clicked
        /// </summary>
        /// <param name="obj"></param>
        private void OnOpenButtonClick(object obj)
        {
            // Builds a borderless, fixed-size modal window that hosts the masonry load wizard,
            // seeded with the current load combination. The window is owned by the main window and
            // placed 10 units below its top and 300 units right of its left edge. ShowDialog
            // blocks until the user closes it. Values the wizard produces are handled by
            // OnLoadWizardLoadValuesReceived when the LoadWizardLoadValues message arrives. Any
            // failure, such as a missing main window, is logged and the dialog does not open.
            try
            {
                Logger.LogEvent("Load wizard open button clicked");

                using (Logger.BeginScopeAsync("OpenLoadWizard", true))
                {
                    Logger.DebugAsync("Opening load wizard", new Dictionary<string, object> {
                        { "SelectedLoadCombination", LoadCombinationSelected?.Value }
                    });

                    // The icon path is built from the application folder, so the image must be
                    // present under its Images subfolder.
                    string appfolder = Utilities.GetApplicationFolder();
                    var dialog = new Window
                    {
                        Content = new popUpLoadWizardMasonary(LoadCombinationSelected),
                        WindowStyle = WindowStyle.None,
                        WindowStartupLocation = WindowStartupLocation.CenterOwner,
                        SizeToContent = SizeToContent.WidthAndHeight,
                        ResizeMode = ResizeMode.NoResize,
                        Owner = Application.Current.MainWindow,
                        Icon = new BitmapImage(new Uri(appfolder + "/Images/braterio-icon_fav.png", UriKind.RelativeOrAbsolute)),
                        Title = DataAccess.Helper.LocalizedTexts.LocalizedText.LoadWizard,
                        Top = Application.Current.MainWindow.Top + 10,
                        Left = Application.Current.MainWindow.Left + 300,
                    };

                    dialog.ShowDialog();
                    Logger.DebugAsync("Opened dialog box from OpenClick on Rectangular Slab View Model");
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error opening load wizard", ex);
            }
        }

        /// <summary>
        /// Checks whether the dialog can be opened.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanOpen(object obj)
        {
            return true;
        }

        /// <summary>
        /// Switches the panel between two input modes. Reinforced and Unreinforced walls use
        /// resultant loads: the wizard is enabled, the combination set and resultant grid are
        /// shown, the linear and ledger inputs are hidden, and Fx and the moments are reloaded from
        /// the business object. Every other type shows FyLinear and FxLedger and hides the
        /// resultant inputs. Reloading goes through the setters, so the values are sent to the 3D
        /// view again and Mx is revalidated.
        /// </summary>
        private void OnComboSelectionChanged(userControlCMUWallConstructionViewModel.ComboSelectionChangedMessage msg)
        {
            this.selectedFixtureTypeValue = msg.SelectedValue;

            if (msg.SelectedValue == (int)MasonryType.Reinforced || msg.SelectedValue == (int)MasonryType.Unreinforced)
            {
                IsButtonLoadwizardEnabled = true;
                IsCombinationSetVisible = IsResultantLoadsGridVisible = "Visible";

                IsFyLinearVisible = IsFxLedgerVisible = "Collapsed";
                Fx = MasonryCMUWall.Instance._CMUWallBusinessObject.LoadFx;
                Mx = MasonryCMUWall.Instance._CMUWallBusinessObject.LoadMx;
                My = MasonryCMUWall.Instance._CMUWallBusinessObject.LoadMy;
                Mz = MasonryCMUWall.Instance._CMUWallBusinessObject.LoadMz;
            }
            else
            {
                FyLinear = MasonryCMUWall.Instance._CMUWallBusinessObject.LoadFyLinear;
                // FxLedger is assigned first and Fx then gets the same value. For example, if
                // LoadFxLedger is 5, both properties become 5 and the business object's LoadFx is
                // also set to 5.
                Fx = FxLedger = MasonryCMUWall.Instance._CMUWallBusinessObject.LoadFxLedger;

                IsButtonLoadwizardEnabled = false;
                IsCombinationSetVisible = IsResultantLoadsGridVisible = "Collapsed";
                IsFyLinearVisible = IsFxLedgerVisible = "Visible";
            }


        }

        #endregion

        #region Properties

        /// <summary>
        /// Runs only for the Masonry preset and only when isLang is true. LoadValues rebuilds the
        /// option lists from localized data, and because isLangChange is set, each list setter
        /// picks the item whose Value matches the old selection. The property-changed calls make
        /// the view read the help texts again, and the moment self-assignments rerun validation so
        /// that error messages come back in the new language.
        /// </summary>
        public void OnLanguageReload(bool isLang)
        {
            try
            {
                Logger.DebugAsync("Processing language reload", new Dictionary<string, object> {
                    { "IsLanguageChange", isLang },
                    { "SelectedDesignPreset", Globals.Default.SelectedDesignPreset }
                });

                if (Globals.Default.SelectedDesignPreset == DesignPresets.Masonry)
                {
                    // Set language change bool
                    this.isLangChange = isLang;

                    if (isLangChange)
                    {
                        LoadValues();

                        RaisePropertyChanged("HelpResultantLoadWizardButton");
                        RaisePropertyChanged("HelpResultantLoadCombinationSet");
                        RaisePropertyChanged("HelpResultantLoadAxial");
                        RaisePropertyChanged("HelpResultantLoadAppliedMoment");
                        RaisePropertyChanged("HelpLoadingFyD");
                        RaisePropertyChanged("HelpResultantLoadingFactorSeismicDesign");
                        RaisePropertyChanged("HelpSeismicDuctilityN");
                        RaisePropertyChanged("HelpSeismicDuctilityV");
                        RaisePropertyChanged("HelpResultantLoadingFactorShortTerm");
                        RaisePropertyChanged("TrilinearTooltip");
                        RaisePropertyChanged("HoverSeismicReversal");

                        // Assigning each moment to its own field runs the full setter: the 3D
                        // push, the validation when a fixture type is chosen, and the error
                        // refresh.
                        Mz = _mz;
                        Mx = _mx;
                        My = _my;

                        // Must be cleared before the reassignment below; otherwise the
                        // LoadCombinationSelected setter would skip its 3D update.
                        isLangChange = false;

                        // After a reload the combination chosen before stays selected and is sent
                        // to the 3D view again.
                        LoadCombinationSelected = LoadCombinationSelected;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error processing language reload", ex, new Dictionary<string, object>
                {
                    { "IsLanguageChange", isLang }
                });
            }
        }

        #region Common Properties 

        /// <summary>
        /// Casts the parameter to MasonryProperties and forwards it to
        /// CMUWall_Layout.Instance.OnVauesReceived, which tells the layout which value changed. A
        /// parameter of any other type fails the cast, and the exception is logged.
        /// </summary>
        private void OnSourceUpdate(object prop)
        {
            try
            {
                MasonryProperties temProp = (MasonryProperties)prop;
                Logger.DebugAsync($"Source updated for property: {temProp}", new Dictionary<string, object>
                {
                    { "PropertyType", temProp.ToString() }
                });

                CMUWall_Layout.Instance.OnVauesReceived(temProp);
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error processing OnSourceUpdate", ex, new Dictionary<string, object>
                {
                    { "PropertyObject", prop.ToString() ?? "null" }
                });
            }
        }

        /// <summary>
        /// On user control laod event is called
        /// </summary>
        private void OnUserControlLoaded()
        {
            using (Logger.BeginScopeAsync("OnUserControlLoaded"))
            {
                Logger.DebugAsync("Loading CMUWall Construction control");
                _IsUserControlLoaded = true;
                Logger.DebugAsync("CMUWall Construction control loaded successfully");
            }
        }

        /// <summary>
        /// Gets or sets the load combination options.
        /// </summary>
        /// <value>
        /// The load combination options.
        /// </value>
        public ObservableCollection<LoadCombination> LoadCombinations
        {
            get { return _loadCombinationOptions; }
            set
            {
                if (value != _loadCombinationOptions)
                {
                    _loadCombinationOptions = value;
                }

                if (isLangChange && _loadCombinationOptions != null)
                {
                    LoadCombinationSelected = _loadCombinationOptions.Where(a => a.Value == (LoadCombinationSelected != null ? LoadCombinationSelected.Value : 1)).Select(a => a).FirstOrDefault();
                }
                RaisePropertyChanged(nameof(LoadCombinations));
            }
        }

        /// <summary>
        /// Gets or sets the selected load combination.
        /// </summary>
        /// <value>
        /// The selected load combination.
        /// </value>
        public LoadCombination LoadCombinationSelected
        {
            get { return _loadCombinationSelected; }
            set
            {
                if (value != _loadCombinationSelected)
                {
                    _loadCombinationSelected = value;
                }
                RaisePropertyChanged(nameof(LoadCombinationSelected));

                if (!isLangChange)
                {
                    // Update Valus in 3D Model
                    CMUWall_Layout.Instance._valuesTo3D.SelectedLoadcombination = value;

                }

                try
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.Masonry)
                    {
                        MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLoadcombination = value;
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting SelectedLoadcombination property", ex, new Dictionary<string, object>
                    {
                        { "AttemptedValue", value?.ToString() },
                        { "CurrentValue", _loadCombinationSelected?.ToString() }
                    });
                }
            }
        }

        /// <summary>
        /// Gets or sets the fx.
        /// </summary>
        /// <value>
        /// The fx.
        /// </value>
        public double Fx
        {
            get { return _fx; }
            set
            {
                if (value != _fx)
                {
                    _fx = value;
                }
                CMUWall_Layout.Instance._valuesTo3D.Fx = value;

                MasonryCMUWall.Instance._CMUWallBusinessObject.LoadFx = value;
                RaisePropertyChanged(nameof(Fx));
            }
        }

        public double FxLedger
        {
            get { return _fxLedger; }
            set
            {
                if (value != _fxLedger)
                {
                    _fxLedger = value;
                }
                CMUWall_Layout.Instance._valuesTo3D.FxLedger = value;
                MasonryCMUWall.Instance._CMUWallBusinessObject.LoadFxLedger = value;
                RaisePropertyChanged(nameof(FxLedger));
            }
        }

        /// <summary>
        /// Gets or sets the fy.
        /// </summary>
        /// <value>
        /// The fy..
        /// </value>
        public double Fy
        {
            get { return _fy; }
            set
            {
                if (value != _fy)
                {
                    _fy = value;
                }
                CMUWall_Layout.Instance._valuesTo3D.Fy = value;
                MasonryCMUWall.Instance._CMUWallBusinessObject.LoadFy = value;
                RaisePropertyChanged(nameof(Fy));
            }
        }

        /// <summary>
        /// Gets or sets the fz.
        /// </summary>
        /// <value>
        /// The fz.
        /// </value>
        public double Fz
        {
            get { return _fz; }
            set
            {
                if (value != _fz)
                {
                    _fz = value;
                }

                CMUWall_Layout.Instance._valuesTo3D.Fz = value;
                MasonryCMUWall.Instance._CMUWallBusinessObject.LoadFz = value;
                RaisePropertyChanged(nameof(Fz));
            }
        }

        /// <summary>
        /// Gets or sets the mx.
        /// </summary>
        /// <value>
        /// The mx.
        /// </value>
        public double Mx
        {
            get { return _mx; }
            set
            {
                if (value != _mx)
                {
                    _mx = value;
                }
                CMUWall_Layout.Instance._valuesTo3D.Mx = value;
                try
                {
                    MasonryCMUWall.Instance._CMUWallBusinessObject.LoadMx = value;
                    if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedFixtureType != null)
                    {
                        var errors = RectangularSlabValidations.ValidateMomentX(value).Result;

                        this._PropertyErrors["Mx"] = errors.ErrorMessages;
                        this.ErrorsChanged(this, new DataErrorsChangedEventArgs("Mx"));
                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errors.Key, errors.Errorparamters, errors.Value));
                    }
                    RaisePropertyChanged(nameof(Mx));
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting Mx property", ex, new Dictionary<string, object>
                    {
                        { "AttemptedValue", value },
                        { "CurrentValue", _mx }
                    });
                }
                
            }
        }

        /// <summary>
        /// Gets or sets the my.
        /// </summary>
        /// <value>
        /// The my.
        /// </value>
        public double My
        {
            get { return _my; }
            set
            {
                if (value != _my)
                {
                    _my = value;
                }
                CMUWall_Layout.Instance._valuesTo3D.My = value;
                try
                {
                    if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedFixtureType != null)
                    {
                        var errors = RectangularSlabValidations.ValidateMomentY(value).Result;

                        this._PropertyErrors["My"] = errors.ErrorMessages;
                        this.ErrorsChanged(this, new DataErrorsChangedEventArgs("My"));
                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errors.Key, errors.Errorparamters, errors.Value));
                    }
                    MasonryCMUWall.Instance._CMUWallBusinessObject.LoadMy = value;
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting MomentXAxis property", ex, new Dictionary<string, object>
                    {
                        { "AttemptedValue", value },
                        { "CurrentValue", _my }
                    });
                }
                RaisePropertyChanged(nameof(My));
            }
        }

        /// <summary>
        /// Gets or sets the mz.
        /// </summary>
        /// <value>
        /// The mz.
        /// </value>
        public double Mz
        {
            get { return _mz; }
            set
            {
                if (value != _mz)
                {
                    _mz = value;
                }
                CMUWall_Layout.Instance._valuesTo3D.Mz = value;
                try
                {
                    if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedFixtureType != null)
                    {
                        var errors = RectangularSlabValidations.ValidateMomentZ(value).Result;

                        this._PropertyErrors["Mz"] = errors.ErrorMessages;
                        this.ErrorsChanged(this, new DataErrorsChangedEventArgs("Mz"));
                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errors.Key, errors.Errorparamters, errors.Value));
                    }
                    MasonryCMUWall.Instance._CMUWallBusinessObject.LoadMz = value;
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting Mz property", ex, new Dictionary<string, object>
                    {
                        { "AttemptedValue", value },
                        { "CurrentValue", _mz }
                    });
                }
                RaisePropertyChanged(nameof(Mz));
            }
        }

        /// <summary>
        /// Linear vertical load, used in the mode for non-Reinforced and non-Unreinforced types.
        /// OnComboSelectionChanged and LoadingSwitch both reassign it.
        /// </summary>
        public double FyLinear
        {
            get { return _fyLinear; }
            set
            {
                if (value != _fyLinear)
                {
                    _fyLinear = value;
                }
                CMUWall_Layout.Instance._valuesTo3D.FyLinear = value; ;
                MasonryCMUWall.Instance._CMUWallBusinessObject.LoadFyLinear = value;
                RaisePropertyChanged(nameof(FyLinear));
            }
        }

        // Combination Set Selected
        public string CombinationSet
        {
            get { return _combinationSet; }
            set
            {
                if (value != _combinationSet && value != null)
                {
                    _combinationSet = value;
                }

                MasonryCMUWall.Instance._CMUWallBusinessObject.CombinationSet = value;
                RaisePropertyChanged(nameof(CombinationSet));
            }
        }

        /// <summary>
        /// Uses the same reselection-by-Value rule as LoadCombinations: the current load state's
        /// Value is matched, with Value 1 used when none is selected.
        /// </summary>
        public ObservableCollection<LoadState> LoadStateOptions
        {
            get { return _loadStateOptions; }
            set
            {
                if (value != _loadStateOptions)
                {
                    _loadStateOptions = value;
                }
                if (isLangChange && _loadStateOptions != null)
                {
                    LoadStateSelected = _loadStateOptions.Where(a => a.Value == (LoadStateSelected != null ? LoadStateSelected.Value : 1)).Select(a => a).FirstOrDefault();
                }
                RaisePropertyChanged(nameof(LoadStateOptions));
            }
        }

        /// <summary>
        /// The business object always gets the new state. The rest runs only outside a language
        /// change: the 3D push, two switches on the state's Value, and two outgoing messages. The
        /// first switch affects states 2, 3, 4, 5, 6 and 8 under the Masonry preset. If CLOmega
        /// still holds the localized UserDefined text, it is replaced by the CLOmega of the load
        /// wizard view model taken from the service locator.
        /// </summary>
        public LoadState LoadStateSelected
        {
            get { return _loadStateSelected; }
            set
            {
                if (value != _loadStateSelected)
                {
                    _loadStateSelected = value;
                }
                RaisePropertyChanged(nameof(LoadStateSelected));

                MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLoadState = value;
                if (!isLangChange)
                {
                    CMUWall_Layout.Instance._valuesTo3D.SelectedLoadState = value;
                    int loadState = Convert.ToInt32(_loadStateSelected.Value);
                    switch (loadState)
                    {
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                        case 6:
                        case 8:
                            if (Globals.Default.SelectedDesignPreset == DesignPresets.Masonry)
                            {
                                if (DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.CLOmega == LocalizedText.UserDefined)
                                {
                                    var popUpLoadWizardViewModel = Core.ServiceLocator.GetRequiredService<PopupLoadWizardMasonaryViewModel>();
                                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.CLOmega = popUpLoadWizardViewModel.CLOmega.ToString();
                                }
                            }
                            break;
                    }

                    // States 2, 4, 6 and 8 lock both seismic combos, enable the reversal checkbox
                    // and preselect fixed option Values for each method: ASD 5/4, LRFD 10/8,
                    // MSJC2022ASD 14/11, MSJC2013ASD 26/16, TMS402ASD 30/19. Any other method
                    // keeps its current selection. For example, LRFD with state 4 selects N Value
                    // 10 and V Value 8. FirstOrDefault gives null when the filtered list lacks
                    // that Value.
                    switch (loadState)
                    {
                        case 2:
                        case 4:
                        case 6:
                        case 8:
                            IsSeismicConditionNEnable = false;
                            IsSeismicConditionVEnable = false;

                            IsCheckSeismicReversal = true;

                            if (Globals.Default.SelectedDesignMethod.Value == (Int16)DesignMethod.ASD)
                            {
                                SeismicConditionNSelected = SeismicConditionNOptions.Where(t => t.Value == 5).FirstOrDefault();
                                SeismicConditionVSelected = SeismicConditionVOptions.Where(t => t.Value == 4).FirstOrDefault();
                            }
                            else if (Globals.Default.SelectedDesignMethod.Value == (Int16)DesignMethod.LRFD)
                            {
                                SeismicConditionNSelected = SeismicConditionNOptions.Where(t => t.Value == 10).FirstOrDefault();
                                SeismicConditionVSelected = SeismicConditionVOptions.Where(t => t.Value == 8).FirstOrDefault();
                            }
                            else if (Globals.Default.SelectedDesignMethod.Value == (Int16)DesignMethod.MSJC2022ASD)
                            {
                                SeismicConditionNSelected = SeismicConditionNOptions.Where(t => t.Value == 14).FirstOrDefault();
                                SeismicConditionVSelected = SeismicConditionVOptions.Where(t => t.Value == 11).FirstOrDefault();
                            }
                            else if (Globals.Default.SelectedDesignMethod.Value == (Int16)DesignMethod.MSJC2013ASD)
                            {
                                SeismicConditionNSelected = SeismicConditionNOptions.Where(t => t.Value == 26).FirstOrDefault();
                                SeismicConditionVSelected = SeismicConditionVOptions.Where(t => t.Value == 16).FirstOrDefault();
                            }

                            else if (Globals.Default.SelectedDesignMethod.Value == (Int16)DesignMethod.TMS402ASD)
                            {
                                SeismicConditionNSelected = SeismicConditionNOptions.Where(t => t.Value == 30).FirstOrDefault();
                                SeismicConditionVSelected = SeismicConditionVOptions.Where(t => t.Value == 19).FirstOrDefault();
                            }
                            break;
                        // States 9 and 10 lock only the N combo. The V selection, its enable flag
                        // and the reversal checkbox keep their previous values.
                        case 9:
                        case 10:
                            IsSeismicConditionNEnable = false;
                            break;
                        // Every other state, including 3 and 5, resets both combos to their first
                        // option, locks them, and disables and unchecks seismic reversal.
                        // Unchecking it also clears IsSesimicReversal on the business object.
                        default:
                            SeismicConditionNSelected = SeismicConditionNOptions.FirstOrDefault();
                            SeismicConditionVSelected = SeismicConditionVOptions.FirstOrDefault();
                            IsSeismicConditionNEnable = false;
                            IsSeismicConditionVEnable = false;
                            IsCheckSeismicReversal = false;
                            IsconsiderSeismicReversal = false;
                            break;
                    }
                    // Broadcasts the new state to other listeners, and sends the raw Value under
                    // "LoadsComboSelectionSesimicChanged" wrapped in the nested
                    // ComboSelectionChangedSesimic type.
                    Messenger.Default.Send(new LoadStateCMUWall { SelectedLoadState = LoadStateSelected });
                    Messenger.Default.Send(new ComboSelectionChangedSesimic(value.Value), "LoadsComboSelectionSesimicChanged");
                }
            }
        }

        /// <summary>
        /// During a language change, the setter reselects the N condition with the same Value as
        /// before, or Value 1 when none was selected.
        /// </summary>
        public ObservableCollection<SeismicConditionN> SeismicConditionNOptions
        {
            get { return _seismicConditionNOptions; }
            set
            {
                if (value != _seismicConditionNOptions)
                {
                    _seismicConditionNOptions = value;
                }
                if (isLangChange && _seismicConditionNOptions != null)
                {
                    SeismicConditionNSelected = _seismicConditionNOptions.Where(a => a.Value == (SeismicConditionNSelected != null ? SeismicConditionNSelected.Value : 1)).Select(a => a).FirstOrDefault();
                }
                RaisePropertyChanged(nameof(SeismicConditionNOptions));
            }
        }

        /// <summary>
        /// Notifies first and then writes the business object, so listeners run before
        /// SelectedSeismicConditionN changes. A null value is passed through unchanged.
        /// </summary>
        public SeismicConditionN SeismicConditionNSelected
        {
            get { return _seismicConditionNSelected; }
            set
            {
                if (value != _seismicConditionNSelected)
                {
                    _seismicConditionNSelected = value;
                }
                RaisePropertyChanged(nameof(SeismicConditionNSelected));

                MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedSeismicConditionN = value;
            }
        }

        /// <summary>
        /// This and the other Is...Visible and Is...Enable properties below only store, notify and
        /// feed bindings; they never touch the business object.
        /// </summary>
        public bool IsSeismicConditionNVisible
        {
            get { return _isSeismicConditionNVisible; }
            set
            {
                if (value != _isSeismicConditionNVisible)
                {
                    _isSeismicConditionNVisible = value;
                }
                RaisePropertyChanged(nameof(IsSeismicConditionNVisible));
            }
        }

        public bool IsSeismicConditionNEnable
        {
            get { return _isSeismicConditionNEnable; }
            set
            {
                if (value != _isSeismicConditionNEnable)
                {
                    _isSeismicConditionNEnable = value;
                }
                RaisePropertyChanged(nameof(IsSeismicConditionNEnable));
            }
        }

        /// <summary>
        /// LoadStateSelected enables this for states 2, 4, 6 and 8 and disables it in its default
        /// case. States 9 and 10 leave it unchanged.
        /// </summary>
        public bool IsCheckSeismicReversal
        {
            get { return _isCheckSeismicReversal; }
            set
            {
                if (value != _isCheckSeismicReversal)
                {
                    _isCheckSeismicReversal = value;
                }
                RaisePropertyChanged(nameof(IsCheckSeismicReversal));
            }
        }

        /// <summary>
        /// Same reselection rule as the N options, with Value 1 as the fallback when nothing is
        /// selected.
        /// </summary>
        public ObservableCollection<SeismicConditionV> SeismicConditionVOptions
        {
            get { return _seismicConditionVOptions; }
            set
            {
                if (value != _seismicConditionVOptions)
                {
                    _seismicConditionVOptions = value;
                }
                if (isLangChange && _seismicConditionVOptions != null)
                {
                    SeismicConditionVSelected = _seismicConditionVOptions.Where(a => a.Value == (SeismicConditionVSelected != null ? SeismicConditionVSelected.Value : 1)).Select(a => a).FirstOrDefault();
                }
                RaisePropertyChanged(nameof(SeismicConditionVOptions));
            }
        }

        /// <summary>
        /// Unlike the N selection, this writes the business object before the notification.
        /// </summary>
        public SeismicConditionV SeismicConditionVSelected
        {
            get { return _seismicConditionVSelected; }
            set
            {
                if (value != _seismicConditionVSelected)
                {
                    _seismicConditionVSelected = value;
                }
                MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedSeismicConditionV = value;
                RaisePropertyChanged(nameof(SeismicConditionVSelected));
            }
        }

        public string IsSeismicConditionVVisible
        {
            get { return _isSeismicConditionVVisible; }
            set
            {
                if (value != _isSeismicConditionVVisible)
                {
                    _isSeismicConditionVVisible = value;
                }
                RaisePropertyChanged(nameof(IsSeismicConditionVVisible));
            }
        }

        public bool IsSeismicConditionVEnable
        {
            get { return _isSeismicConditionVEnable; }
            set
            {
                if (value != _isSeismicConditionVEnable)
                {
                    _isSeismicConditionVEnable = value;
                }
                RaisePropertyChanged(nameof(IsSeismicConditionVEnable));
            }
        }

        /// <summary>
        /// Turned off by OnComboSelectionChanged for non-resultant masonry types and back on for
        /// Reinforced and Unreinforced.
        /// </summary>
        public bool IsButtonLoadwizardEnabled
        {
            get { return _isButtonLoadwizardEnabled; }
            set
            {
                if (value != _isButtonLoadwizardEnabled)
                {
                    _isButtonLoadwizardEnabled = value;
                }
                RaisePropertyChanged(nameof(IsButtonLoadwizardEnabled));
            }
        }

        public string IsCombinationSetVisible
        {
            get { return _isCombinationSetVisible; }
            set
            {
                if (value != _isCombinationSetVisible)
                {
                    _isCombinationSetVisible = value;
                }
                RaisePropertyChanged(nameof(IsCombinationSetVisible));
            }
        }

        public string IsResultantLoadsGridVisible
        {
            get { return _isResultantLoadsGridVisible; }
            set
            {
                if (value != _isResultantLoadsGridVisible)
                {
                    _isResultantLoadsGridVisible = value;
                }
                RaisePropertyChanged(nameof(IsResultantLoadsGridVisible));
            }
        }

        public string IsFyLinearVisible
        {
            get { return _isFyLinearVisible; }
            set
            {
                if (value != _isFyLinearVisible)
                {
                    _isFyLinearVisible = value;
                }
                RaisePropertyChanged(nameof(IsFyLinearVisible));
            }
        }

        public string IsFxLedgerVisible
        {
            get { return _isFxLedgerVisible; }
            set
            {
                if (value != _isFxLedgerVisible)
                {
                    _isFxLedgerVisible = value;
                }
                RaisePropertyChanged(nameof(IsFxLedgerVisible));
            }
        }

        public string IsSustainedLoadNVisible
        {
            get { return _isSustainedLoadNVisible; }
            set
            {
                if (value != _isSustainedLoadNVisible)
                {
                    _isSustainedLoadNVisible = value;
                }
                RaisePropertyChanged(nameof(IsSustainedLoadNVisible));
            }
        }

        public bool IsSustainedLoadNEnable
        {
            get { return _isSustainedLoadNEnable; }
            set
            {
                if (value != _isSustainedLoadNEnable)
                {
                    _isSustainedLoadNEnable = value;
                }
                RaisePropertyChanged(nameof(IsSustainedLoadNEnable));
            }
        }

        /// <summary>
        /// Writes the same IsSesimicReversal flag as ConsiderSeismicReversal. LoadValues restores
        /// it from the saved copy for existing designs and sets it to false for new ones.
        /// </summary>
        public bool IsconsiderSeismicReversal
        {
            get { return _isconsiderSeismicReversal; }
            set
            {
                if (value != _isconsiderSeismicReversal)
                {
                    _isconsiderSeismicReversal = value;
                }
                RaisePropertyChanged(nameof(IsconsiderSeismicReversal));
                MasonryCMUWall.Instance._CMUWallBusinessObject.IsSesimicReversal = value;
            }
        }

        /// <summary>
        /// The business object is written only for the Masonry preset. An exception from that write
        /// is logged, and the field keeps the new value.
        /// </summary>
        public bool IsconsiderSustainedLoading
        {
            get { return _isconsiderSustainedLoading; }
            set
            {
                if (value != _isconsiderSustainedLoading)
                {
                    _isconsiderSustainedLoading = value;
                }
                RaisePropertyChanged(nameof(IsconsiderSustainedLoading));

                try
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.Masonry)
                    {
                        MasonryCMUWall.Instance._CMUWallBusinessObject.IsSustainedLoading = value;
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting IsconsiderSustainedLoading property", ex, new Dictionary<string, object>
                    { 
                        { "AttemptedValue", value },
                        { "CurrentValue", _isconsiderSustainedLoading }
                    });
                }
            }
        }

        /// <summary>
        /// LoadValues restores this from the saved copy only for existing designs. A new design
        /// keeps whatever value the field already holds.
        /// </summary>
        public bool IsShorttermLoading
        {
            get { return _isShorttermLoading; }
            set
            {
                if (value != _isShorttermLoading)
                {
                    _isShorttermLoading = value;
                }
                RaisePropertyChanged(nameof(IsShorttermLoading));
                MasonryCMUWall.Instance._CMUWallBusinessObject.IsShorttermLoading = value;
            }
        }

        /// <summary>
        /// Also notifies TrilinearTooltip so the tooltip refreshes, and writes the same business
        /// flag as IsTrilinearInteraction.
        /// </summary>
        public bool IsTrilinear
        {
            get { return _isTrilinear; }
            set
            {
                if (value != _isTrilinear)
                {
                    _isTrilinear = value;
                }
                RaisePropertyChanged(nameof(IsTrilinear));
                RaisePropertyChanged(nameof(TrilinearTooltip));
                MasonryCMUWall.Instance._CMUWallBusinessObject.IsTrilinearInteraction = value;
            }
        }

        /// <summary>
        /// Restored from the saved copy for existing designs and cleared for new ones in
        /// LoadValues.
        /// </summary>
        public bool IsTrilinearInteraction
        {
            get { return _isTrilinearInteraction; }
            set
            {
                if (value != _isTrilinearInteraction)
                {
                    _isTrilinearInteraction = value;
                }
                RaisePropertyChanged(nameof(IsTrilinearInteraction));
                MasonryCMUWall.Instance._CMUWallBusinessObject.IsTrilinearInteraction = value;
            }
        }

        public string IsShorttermLoadingVisible
        {
            get { return _isShorttermLoadingVisible; }
            set
            {
                if (value != _isShorttermLoadingVisible)
                {
                    _isShorttermLoadingVisible = value;
                }
                RaisePropertyChanged(nameof(IsShorttermLoadingVisible));
            }
        }

        public bool IsShorttermLoadingEnable
        {
            get { return _isShorttermLoadingEnable; }
            set
            {
                if (value != _isShorttermLoadingEnable)
                {
                    _isShorttermLoadingEnable = value;
                }
                RaisePropertyChanged(nameof(IsShorttermLoadingEnable));
            }
        }

        /// <summary>
        /// Notifies through OnPropertyChanged instead of this class's RaisePropertyChanged. The
        /// constructor sets it from the design method.
        /// </summary>
        public string IsDesignLoadsVisible
        {
            get { return _isDesignLoadsVisible; }
            set
            {
                if (value != _isDesignLoadsVisible)
                {
                    _isDesignLoadsVisible = value;
                }
                OnPropertyChanged(nameof(IsDesignLoadsVisible));
            }
        }

        /// <summary>
        /// Gets or sets the is loads button visible.
        /// </summary>
        /// <value>
        /// The is loads button visible.
        /// </value>
        public System.Windows.Visibility IsLoadsButtonVisible
        {
            get { return _isLoadsButtonVisible; }
            set
            {
                if (value != _isLoadsButtonVisible)
                {
                    _isLoadsButtonVisible = value;
                }
                OnPropertyChanged(nameof(IsLoadsButtonVisible));
            }
        }

        /// <summary>
        /// Writes the same IsSesimicReversal flag as IsconsiderSeismicReversal. The backing field
        /// starts true.
        /// </summary>
        public bool ConsiderSeismicReversal
        {
            get { return _considerSeismicReversal; }
            set
            {
                if (value != _considerSeismicReversal)
                {
                    _considerSeismicReversal = value;

                }
                RaisePropertyChanged("IsSeismicReversal");
                MasonryCMUWall.Instance._CMUWallBusinessObject.IsSesimicReversal = value;
            }
        }

        public string IsHelpHoverTextVisible
        {
            get { return _isHelpHoverTextVisible; }
            set
            {
                if (value != _isHelpHoverTextVisible)
                {
                    _isHelpHoverTextVisible = value;
                }
                RaisePropertyChanged(nameof(IsHelpHoverTextVisible));
            }
        }

        /// <summary>
        /// Rebuilt on every read from two localized messages separated by a blank line, so a change
        /// notification after a language switch is enough to refresh it.
        /// </summary>
        public string TrilinearTooltip
        {
            get
            {
                return LocalizedText.InteractionYesMessage + "\n\n" + LocalizedText.InteractionNoMessage;
            }
        }

        /// <summary>
        /// This and the help properties below read LocalizedText on every get. They store nothing,
        /// which is why OnLanguageReload only has to raise their names.
        /// </summary>
        public string HoverSeismicReversal
        {
            get
            {
                return LocalizedText.HoverSeismicReversal;
            }
        }

        public string HelpResultantLoadWizardButton
        {
            get
            {
                return LocalizedText.HelpResultantLoadWizardButton;
            }
        }

        public string HelpResultantLoadAxial
        {
            get
            {
                return LocalizedText.HelpResultantLoadAxial;
            }
        }

        public string HelpResultantLoadAppliedMoment
        {
            get
            {

                return LocalizedText.HelpResultantLoadAppliedMoment;
            }
        }

        public string HelpResultantFyLinear
        {
            get
            {
                return LocalizedText.HelpResultantFyLinear;
            }
        }

        public string HelpResultantLoadingFactorSeismicDesign
        {
            get
            {
                return LocalizedText.HelpResultantLoadingFactorSeismicDesign;
            }
        }

        public string HelpResultantLoadingFactorShortTerm
        {
            get
            {
                return LocalizedText.HelpResultantLoadingFactorShortTerm;
            }
        }

        /// <summary>
        /// Runs for the Masonry preset only. Each load goes through
        /// DynamicUnitsConversions.Conversion3D as a string, tagged Force, Moment or
        /// ForceOn1Meters, and is assigned back through its setter. The 3D view and business object
        /// therefore receive the converted numbers, and the moments are revalidated. Each call
        /// converts the current values once more, so it must run exactly once for each unit change.
        /// The UnitSwitch argument is only logged. An exception stops the remaining conversions
        /// partway through.
        /// </summary>
        public void LoadingSwitch(bool UnitSwitch)
        {
            try
            {
                Logger.DebugAsync("Processing unit switch", new Dictionary<string, object> {
                    { "UnitSwitch", UnitSwitch },
                    { "CurrentDesignUnit", Globals.Default.ToCurrentDesignUnit },
                    { "SelectedDesignPreset", Globals.Default.SelectedDesignPreset }
                });

                if (Globals.Default.SelectedDesignPreset == DesignPresets.Masonry)
                {
                    DynamicUnitsConversions dynamicUnits = new DynamicUnitsConversions();
                    Fx = Convert.ToDouble(dynamicUnits.Conversion3D(this.Fx.ToString(), QuantityAttribute.QuantityType.Force));
                    FxLedger = Convert.ToDouble(dynamicUnits.Conversion3D(this.FxLedger.ToString(), QuantityAttribute.QuantityType.Force));
                    Fy = Convert.ToDouble(dynamicUnits.Conversion3D(this.Fy.ToString(), QuantityAttribute.QuantityType.Force));
                    Fz = Convert.ToDouble(dynamicUnits.Conversion3D(this.Fz.ToString(), QuantityAttribute.QuantityType.Force));
                    Mx = Convert.ToDouble(dynamicUnits.Conversion3D(this.Mx.ToString(), QuantityAttribute.QuantityType.Moment));
                    My = Convert.ToDouble(dynamicUnits.Conversion3D(this.My.ToString(), QuantityAttribute.QuantityType.Moment));
                    Mz = Convert.ToDouble(dynamicUnits.Conversion3D(this.Mz.ToString(), QuantityAttribute.QuantityType.Moment));
                    FyLinear = Convert.ToDouble(dynamicUnits.Conversion3D(this.FyLinear.ToString(), QuantityAttribute.QuantityType.ForceOn1Meters));

                    Logger.DebugAsync("Unit switch processed successfully");
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error processing unit switch", ex, new Dictionary<string, object>
                {
                    { "UnitSwitch", UnitSwitch }
                });
            }
        }

        #endregion Common Properties

        #endregion Properties

        #region Methods

        /// <summary>
        /// Loads the values.
        /// </summary>
        private void LoadValues()
        {
            try
            {
                Logger.DebugAsync("Loading values for userControlCMUWallActionsViewModel", new Dictionary<string, object>
                {
                    { "DesignMethod", Globals.Default.SelectedDesignMethod?.Value },
                    { "DesignPreset", Globals.Default.SelectedDesignPreset }
                });

                LoadCombinations = LoadCombination.GetLoadCombinations(Globals.Default.SelectedDesignMethod.Value);

                // MSJC2013ASD removes N options 23 and 24 and V options 14 and 15. Every other
                // method removes N options 7 and 8 and V options 6 and 7. The assignment goes
                // through the setters, so a language change reselects by Value.
                if (Globals.Default.SelectedDesignMethod.Value == (Int16)DesignMethod.MSJC2013ASD)
                {
                    SeismicConditionNOptions = SeismicConditionN.GetSeismicConditionsN(Globals.Default.SelectedDesignMethod.Value).Where(v => v.Value != 23 && v.Value != 24).ToObservableCollection();
                    SeismicConditionVOptions = SeismicConditionV.GetSeismicConditionsV(Globals.Default.SelectedDesignMethod.Value).Where(v => v.Value != 14 && v.Value != 15).ToObservableCollection();
                }
                else
                {
                    SeismicConditionNOptions = SeismicConditionN.GetSeismicConditionsN(Globals.Default.SelectedDesignMethod.Value).Where(v => v.Value != 7 && v.Value != 8).ToObservableCollection();
                    SeismicConditionVOptions = SeismicConditionV.GetSeismicConditionsV(Globals.Default.SelectedDesignMethod.Value).Where(v => v.Value != 6 && v.Value != 7).ToObservableCollection();
                }

                LoadStateOptions = LoadState.GetLoadStates();

                // Outside the two prescriptive methods, the combination text defaults to
                // LocalizedText.UserDefinedLoad for the Masonry preset and to
                // LocalizedText.UserDefined for the LearningCenter preset. The prescriptive
                // methods keep whatever text is already there.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.Masonry)
                {
                    if (Globals.Default.SelectedDesignMethod.Value != (int)(DesignMethod.PrescriptiveHorizontalMasonryJoint) && Globals.Default.SelectedDesignMethod.Value != (int)(DesignMethod.PrescriptiveHorizontalMasonryJoint2022))
                    {
                        CombinationSet = LocalizedText.UserDefinedLoad;
                    }
                }

                if (Globals.Default.SelectedDesignPreset == DesignPresets.LearningCenter)
                {
                    if (Globals.Default.SelectedDesignMethod.Value != (int)(DesignMethod.PrescriptiveHorizontalMasonryJoint) && Globals.Default.SelectedDesignMethod.Value != (int)(DesignMethod.PrescriptiveHorizontalMasonryJoint2022))
                    {
                       CombinationSet = LocalizedText.UserDefined;
                        
                    }
                }

                // For no language change
                if (!isLangChange)
                {
                    // To enable sustained load combination
                    IsSustainedLoadNEnable = true;
                    IsShorttermLoadingEnable = true;
                }

                // Only the first load restores the selection from the saved business-object copy.
                // On a language reload, the LoadCombinations setter has already reselected an
                // item. The match is by Value, because every load builds new option objects.
                if (LoadCombinationSelected == null)
                {
                    LoadCombinationSelected = LoadCombinations.Where(v => v.Value == MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedLoadcombination.Value).FirstOrDefault();
                }

                // Existing designs take reversal, short-term and trilinear flags from the saved
                // copy. New designs clear reversal and trilinear and leave short-term loading
                // untouched.
                if (!Globals.Default.IsNewDesign)
                {
                    IsconsiderSeismicReversal = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.IsSesimicReversal;
                    IsShorttermLoading = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.IsShorttermLoading;
                    IsTrilinearInteraction = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.IsTrilinearInteraction;
                }
                else
                {
                    IsconsiderSeismicReversal = IsTrilinearInteraction = false;
                }

                Logger.DebugAsync("Values loaded successfully");
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error loading values", ex);
            }
        }

        #region Method to Recieve Message
        /// <summary>
        /// Dispatches one edited value by its input name. X forces go to FxLedger when the last
        /// masonry type was Ledger, and to Fx otherwise. When isCallBackRequired is set, the 3D
        /// value is written again and OnSourceUpdate tells the layout which property changed. For
        /// example, name Const_MomentYAxis with value 12 and a callback sets My to 12 (with
        /// validation), sets _valuesTo3D.My to 12, and calls OnVauesReceived(MomentYAxis).
        /// </summary>
        private void OnCMUWallLayoutMessageReceived(CMUWall_LayoutInput _objCMUWallLayoutValues)
        {
            if (_objCMUWallLayoutValues._CMUWall_LayoutInputName == Constants.Const_ForceXAxis)
            {
                if (selectedFixtureTypeValue == (int)MasonryType.Ledger)
                {
                    FxLedger = _objCMUWallLayoutValues._CMUWall_LayoutInputValue;
                }
                else
                {
                    Fx = _objCMUWallLayoutValues._CMUWall_LayoutInputValue;
                }

                if (_objCMUWallLayoutValues.isCallBackRequired)
                {
                    if (selectedFixtureTypeValue == (int)MasonryType.Ledger)
                    {
                        CMUWall_Layout.Instance._valuesTo3D.FxLedger = this.FxLedger;
                    }
                    else
                    {
                        CMUWall_Layout.Instance._valuesTo3D.Fx = this.Fx;
                    }
                    OnSourceUpdate(MasonryProperties.ForceXAxis);
                }
            }

            if (_objCMUWallLayoutValues._CMUWall_LayoutInputName == Constants.Const_ForceYAxis)
            {
                Fy = _objCMUWallLayoutValues._CMUWall_LayoutInputValue;

                if (_objCMUWallLayoutValues.isCallBackRequired)
                {
                    CMUWall_Layout.Instance._valuesTo3D.Fy = this.Fy;
                    OnSourceUpdate(MasonryProperties.ForceYAxis);
                }
            }

            if (_objCMUWallLayoutValues._CMUWall_LayoutInputName == Constants.Const_ForceZAxis)
            {
                Fz = _objCMUWallLayoutValues._CMUWall_LayoutInputValue;

                if (_objCMUWallLayoutValues.isCallBackRequired)
                {
                    CMUWall_Layout.Instance._valuesTo3D.Fz = this.Fz;
                    OnSourceUpdate(MasonryProperties.ForceZAxis);
                }
            }

            if (_objCMUWallLayoutValues._CMUWall_LayoutInputName == Constants.Const_ForceYAxisLinear)
            {
                FyLinear = _objCMUWallLayoutValues._CMUWall_LayoutInputValue;

                if (_objCMUWallLayoutValues.isCallBackRequired)
                {
                    CMUWall_Layout.Instance._valuesTo3D.FyLinear = this.FyLinear;
                    OnSourceUpdate(MasonryProperties.ForceYAxisLinear);
                }
            }

            if (_objCMUWallLayoutValues._CMUWall_LayoutInputName == Constants.Const_MomentXAxis)
            {
                Mx = _objCMUWallLayoutValues._CMUWall_LayoutInputValue;

                if (_objCMUWallLayoutValues.isCallBackRequired)
                {
                    CMUWall_Layout.Instance._valuesTo3D.Mx = this.Mx;
                    OnSourceUpdate(MasonryProperties.MomentXAxis);
                }
            }

            if (_objCMUWallLayoutValues._CMUWall_LayoutInputName == Constants.Const_MomentYAxis)
            {
                My = _objCMUWallLayoutValues._CMUWall_LayoutInputValue;

                if (_objCMUWallLayoutValues.isCallBackRequired)
                {
                    CMUWall_Layout.Instance._valuesTo3D.My = this.My;
                    OnSourceUpdate(MasonryProperties.MomentYAxis);
                }
            }

            if (_objCMUWallLayoutValues._CMUWall_LayoutInputName == Constants.Const_MomentZAxis)
            {
                Mz = _objCMUWallLayoutValues._CMUWall_LayoutInputValue;

                if (_objCMUWallLayoutValues.isCallBackRequired)
                {
                    CMUWall_Layout.Instance._valuesTo3D.Mz = this.Mz;
                    OnSourceUpdate(MasonryProperties.MomentZAxis);
                }
            }
        }


        /// <summary>
        /// Maps the wizard's results to this panel: Nuz to Fz, Vux to Fx, Vuy to Fy, Muz to Mz, Mux
        /// to Mx and Muy to My. It then turns LoadDefinition into the combination text, notifies
        /// the layout for the combination and all six resultants, and runs CalculateCMUWall once.
        /// FyLinear and FxLedger are left unchanged.
        /// </summary>
        private void OnLoadWizardLoadValuesReceived(LoadWizardModel LoadValues)
        {
            // If design preset is not masonry get out
            if (Globals.Default.SelectedDesignPreset != DesignPresets.Masonry)
                return;

            try
            {
                Logger.DebugAsync("Processing load wizard values", new Dictionary<string, object> {
                    { "Nuz", LoadValues.Nuz },
                    { "Vux", LoadValues.Vux },
                    { "Vuy", LoadValues.Vuy }
                });

                // CanCalculate is cleared while the six loads and the combination text are
                // written, and set again just before the explicit CalculateCMUWall call below.
                MasonryCMUWall.Instance._CMUWallBusinessObject.CanCalculate = false;

                Fz = LoadValues.Nuz;
                Fx = LoadValues.Vux;
                Fy = LoadValues.Vuy;
                Mz = LoadValues.Muz;
                Mx = LoadValues.Mux;
                My = LoadValues.Muy;
                // A pipe-separated definition holds "name,factor" pairs. Only pairs with a nonzero
                // factor are added to the "U =" formula, and names not listed are skipped. E is
                // appended without a trailing plus. A pair with a missing or non-numeric factor
                // throws, and the raw definition is used instead. A definition without a pipe is
                // used unchanged.
                if (LoadValues.LoadDefinition.Contains('|'))
                {
                    try
                    {
                        var loaddefinition = LoadValues.LoadDefinition.Split('|');

                        StringBuilder LCStringBuilder = new StringBuilder("U =");
                        string lc = string.Empty;

                        LoadWizardComponentLoadsModel loadWizardComponentLoadsModel = new LoadWizardComponentLoadsModel();
                        foreach (var loadcomponents in loaddefinition)
                        {
                            var loadcomponent = loadcomponents.Split(',');

                            switch (loadcomponent[0])
                            {
                                case "D":
                                    if (Convert.ToDouble(loadcomponent[1]) != 0)
                                        LCStringBuilder.Append(loadcomponent[1] + "(D) +");
                                    break;
                                case "F":
                                    if (Convert.ToDouble(loadcomponent[1]) != 0)
                                        LCStringBuilder.Append(loadcomponent[1] + "(F) +");
                                    break;
                                case "T":
                                    if (Convert.ToDouble(loadcomponent[1]) != 0)
                                        LCStringBuilder.Append(loadcomponent[1] + "(T) +");
                                    break;
                                case "L":
                                    if (Convert.ToDouble(loadcomponent[1]) != 0)
                                        LCStringBuilder.Append(loadcomponent[1] + "(L) +");
                                    break;
                                case "H":
                                    if (Convert.ToDouble(loadcomponent[1]) != 0)
                                        LCStringBuilder.Append(loadcomponent[1] + "(H) +");
                                    break;
                                case "Lr":
                                    if (Convert.ToDouble(loadcomponent[1]) != 0)
                                        LCStringBuilder.Append(loadcomponent[1] + "(Lr) +");
                                    break;
                                case "S":
                                    if (Convert.ToDouble(loadcomponent[1]) != 0)
                                        LCStringBuilder.Append(loadcomponent[1] + "(S) +");
                                    break;
                                case "R":
                                    if (Convert.ToDouble(loadcomponent[1]) != 0)
                                        LCStringBuilder.Append(loadcomponent[1] + "(R) +");
                                    break;
                                case "W":
                                    if (Convert.ToDouble(loadcomponent[1]) != 0)
                                        LCStringBuilder.Append(loadcomponent[1] + "(W) +");
                                    break;
                                case "LXC":
                                    if (Convert.ToDouble(loadcomponent[1]) != 0)
                                        LCStringBuilder.Append(loadcomponent[1] + "(LXC) +");
                                    break;
                                case "C":
                                    if (Convert.ToDouble(loadcomponent[1]) != 0)
                                        LCStringBuilder.Append(loadcomponent[1] + "(C) +");
                                    break;
                                case "C7":
                                    if (Convert.ToDouble(loadcomponent[1]) != 0)
                                        LCStringBuilder.Append(loadcomponent[1] + "(C7) +");
                                    break;
                                case "E":
                                    if (Convert.ToDouble(loadcomponent[1]) != 0)
                                        LCStringBuilder.Append(loadcomponent[1] + "(E)");
                                    break;
                                default:
                                    break;
                            }
                        }

                        lc = LCStringBuilder.ToString();
                        // The builder and lc have the same length, so this drops only the final
                        // plus. For example, "D,1.2|L,1.6|W,0" gives "U =1.2(D) +1.6(L) +", which
                        // becomes "U =1.2(D) +1.6(L) ". If every factor is zero, the text stays "U
                        // =".
                        if (lc.EndsWith("+"))
                            lc = lc.Substring(0, LCStringBuilder.Length - 1);

                        CombinationSet = lc;
                    }
                    catch (Exception)
                    {
                        CombinationSet = LoadValues.LoadDefinition;
                    }
                }
                else
                    CombinationSet = LoadValues.LoadDefinition;

                MasonryCMUWall.Instance._CMUWallBusinessObject.CanCalculate = true;

                // The layout is told about the combination and the six resultants before the
                // calculation runs, so it holds the new values first.
                OnSourceUpdate(MasonryProperties.SelectedLoadcombination);
                OnSourceUpdate(MasonryProperties.ForceXAxis);
                OnSourceUpdate(MasonryProperties.ForceYAxis);
                OnSourceUpdate(MasonryProperties.ForceZAxis);
                OnSourceUpdate(MasonryProperties.MomentXAxis);
                OnSourceUpdate(MasonryProperties.MomentYAxis);
                OnSourceUpdate(MasonryProperties.MomentZAxis);
                MasonryCMUWall.Instance.CalculateCMUWall();

                Logger.DebugAsync("Load wizard values processed successfully");
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error processing load wizard values", ex, new Dictionary<string, object>
                {
                    { "LoadDefinition", LoadValues.LoadDefinition }
                });
            }
        }
        #endregion Method to Recieve Message

        /// <summary>
        /// Raises the event directly; the empty delegate assigned at declaration means at least one
        /// handler is always attached.
        /// </summary>
        private void RaisePropertyChanged(String propertyName)
        {

            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));


        }

        #region ErrorHandling

        #region Helper Methods

        /// <summary>
        /// Reading this has a side effect. It reports the ErrorsPresent result, which ignores
        /// Ledger fixtures and empty lists, to Globals.OnErrorsAndWarningsChanged for the Loads
        /// section. It then returns PropertyErrorsPresent, which counts any non-null entry. A key
        /// holding an empty list therefore counts for the returned value but not for the reported
        /// one.
        /// </summary>
        public bool HasErrors
        {
            get
            {

                var errors = ErrorsPresent();
                Globals.OnErrorsAndWarningsChanged(DesignConditionTypes.Loads, errors);
                return PropertyErrorsPresent();
            }


        }

        /// <summary>
        /// Returns the stored message list for the property, or null when that property has never
        /// been validated.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            if (this._PropertyErrors.ContainsKey(propertyName))
                return this._PropertyErrors[propertyName];
            else
                return null;
        }

        /// <summary>
        /// True as soon as one non-empty message list is found while the selected fixture type is
        /// not Ledger. SelectedFixtureType.Value is read only when a non-empty list exists, so a
        /// null fixture type is touched only in that case.
        /// </summary>
        private bool ErrorsPresent()
        {
            bool errorsPresent = false;

            foreach (var item in _PropertyErrors.Values)
            {
                if (item != null)
                {
                    if (item.Count > 0 && MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedFixtureType.Value != (int)MasonryType.Ledger)
                    {
                        errorsPresent = true;
                        break;
                    }
                }
            }

            return errorsPresent;
        }

        /// <summary>
        /// True when any key maps to a non-null list, whether or not the list has messages.
        /// </summary>
        private bool PropertyErrorsPresent()
        {
            bool errorsPresentInProperties = false;
            foreach (var item in _PropertyErrors.Keys)
            {
                if (_PropertyErrors[item] != null)
                {
                    errorsPresentInProperties = true;
                    break;
                }

            }
            return errorsPresentInProperties;
        }

        #endregion

        #endregion
        /// <summary>
        /// Message payload sent by LoadStateSelected with the chosen load state's Value under
        /// "LoadsComboSelectionSesimicChanged". The value is fixed at construction.
        /// </summary>
        public class ComboSelectionChangedSesimic
        {
            public int SelectedValue { get; }

            public ComboSelectionChangedSesimic(int value)
            {
                SelectedValue = value;
            }
        }
        #endregion
    }

}
