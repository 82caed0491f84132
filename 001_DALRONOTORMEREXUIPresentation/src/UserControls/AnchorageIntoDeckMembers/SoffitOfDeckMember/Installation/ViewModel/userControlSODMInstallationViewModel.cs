/*
 * Backs the installation panel of the soffit-of-deck-member design preset. LoadValues fills the
 * option lists and picks a default in each. Every selection setter then passes its value to the
 * userControl3DSODM singleton and, while the SODM preset is active, to the SoffitOfDeckMemberLogic
 * business object, mostly on background tasks. Strength and state changes run validations whose
 * messages go into _PropertyErrors, are announced through ErrorsChanged and are also forwarded to
 * Utilities.SendWarningsAndErrorMessages. Messenger handlers react to load-state changes, language
 * reloads and unit switches. The isLangChange flag is shared by all setters: while it is true they
 * keep the current choices and skip the 3D updates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.Validations;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.Models;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Logging.ExtensionMethods;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember._3DVisualModel.View;
using DALRONO.TORMEREX.UIPresentation.Utility;
using BusinessObjects.Messages.ErrorMessage;
using static BusinessObjects.QuantityAttribute;
using DALRONO.TORMEREX.UIPresentation.Base;
using SoffitOfDeckMemberLogic = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember;

using State = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.States.State;
namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember.Installation.ViewModel
{
    public class userControlSODMInstallationViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        #region Variables
        /// <summary>
        /// Set to true by OnUserControlLoaded once the control's loaded command has run; it is
        /// never reset in this class.
        /// </summary>
        public bool _IsUserControlLoaded { get; set; }
        /// <summary>
        /// Maps a property name to its current validation messages; GetErrors, ErrorsPresent and
        /// PropertyErrorsPresent all read from it. A ConcurrentDictionary is used because the
        /// SelectedState setter writes to it from a background task while the UI thread may read
        /// it.
        /// </summary>
        private ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();
        /// <summary>
        /// True only during OnLanguageReloadSODM. While it is set, selection setters keep the
        /// existing choice, skip the 3D updates and do not reset Strength to the material minimum.
        /// </summary>
        private bool isLangChange;

        #endregion
        #region Constructor
        public userControlSODMInstallationViewModel(IApplicationLogger logger) : base(logger)
        {
            try
            {
                // Commands are created before LoadValues runs, so they exist even if loading the
                // lists throws and is only logged.
                InitializeCommands();
                Messenger.Default.Register<LoadStateSoffitofDeck>("userControlSODMInstallationViewModel", OnSelectedLoadStateReceived);
                // Each Unregister uses the same token and key as the Register call that follows
                // it.
                Messenger.Default.Unregister("ChangeLanguageSODMInstallationRegister", "OnLanguageChange");
                Messenger.Default.Register<bool>("ChangeLanguageSODMInstallationRegister", OnLanguageReloadSODM, "OnLanguageChange");
                Messenger.Default.Unregister("UnitSwitch", "InstallationSwitch");
                Messenger.Default.Register<bool>("UnitSwitch", InstallationSwitch, "InstallationSwitch");
                // Runs last so the list setters can already rely on the message handlers and
                // commands being in place; isLangChange is false here, so the initial defaults are
                // applied and pushed to the 3D view.
                LoadValues();
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in initialization of userControlSODMInstallationViewModel", ex);
            }
        }

        #endregion // Constructor


        #region Methods


        /// <summary>
        /// Handles a load-state message. When the SODM preset is active, it stores the load state
        /// and checks it against the currently selected state. If loadState.SelectedLoadState is
        /// null, reading its Value throws; the catch block only logs that.
        /// </summary>
        private void OnSelectedLoadStateReceived(LoadStateSoffitofDeck loadState)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMembers)
            {
                try
                {
                    Logger.DebugAsync("Processing selected load state", new Dictionary<string, object>
                    {
                        ["LoadStateValue"] = loadState.SelectedLoadState?.Value.ToString() ?? "null"
                    });

                    SelectedLoadState = loadState.SelectedLoadState;

                    // The numeric load-state value; 2, 4, 6 and 8 are logged as seismic. For
                    // example, a value of 4 logs IsSeismic true and 3 logs false.
                    int dcv = Convert.ToInt32(loadState.SelectedLoadState.Value);
                    Logger.DebugAsync($"Load state value determined: {dcv}", new Dictionary<string, object>
                    {
                        ["IsSeismic"] = (dcv == 2 || dcv == 4 || dcv == 6 || dcv == 8)
                    });

                    // Both branches run the same validation of SelectedState against
                    // SelectedLoadState. The even values listed only change what was logged above.
                    switch (dcv)
                    {
                        case 2:
                        case 4:
                        case 6:
                        case 8:
                            if (SelectedLoadState != null)
                            {
                                // Blocks on .Result until the validation finishes. The returned
                                // messages replace any earlier ones stored under "SelectedState".
                                var status = SoffitOfDeckMemberValidations.ValidateSelectedLoadState(SelectedState, SelectedLoadState).Result;
                                _PropertyErrors["SelectedState"] = status.ErrorMessages;
                                ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(SelectedState)));
                                // Adds the suffix "SelectedLoadState" to the status key, so this
                                // message is keyed apart from other messages that use the same
                                // status key.
                                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(
                                    status.Key + "SelectedLoadState", status.Value));
                            }
                            break;
                        default:
                            if (SelectedLoadState != null)
                            {
                                var status = SoffitOfDeckMemberValidations.ValidateSelectedLoadState(SelectedState, SelectedLoadState).Result;
                                _PropertyErrors["SelectedState"] = status.ErrorMessages;
                                ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(SelectedState)));
                                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(
                                    status.Key + "SelectedLoadState", status.Value));
                            }
                            break;
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error in processing SelectedLoadStateReceived", ex, new Dictionary<string, object>
                    {
                        ["LoadState"] = loadState?.SelectedLoadState?.ToString() ?? "null"
                    });
                }
            }
        }
        /// <summary>
        /// Handles the UnitSwitch message by converting Strength as a pressure value into the
        /// current design unit. Assigning the converted number to Strength runs that setter, so
        /// validation, the 3D view and the business object are all refreshed.
        /// </summary>
        public void InstallationSwitch(bool UnitSwitch)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMembers)
            {
                Logger.DebugAsync("Performing unit conversion for SODM installation", new Dictionary<string, object>
                {
                    ["UnitSwitch"] = UnitSwitch,
                    ["CurrentUnit"] = Globals.Default.ToCurrentDesignUnit,
                    ["OriginalStrength"] = Strength
                });

                // Refreshes the localized unit data before the conversion below uses it.
                LocalizedText.AllUnitConversions();
                DynamicUnitsConversions dynamicUnitsConversions = new DynamicUnitsConversions();
                Strength = Convert.ToDouble(
                    dynamicUnitsConversions.Conversion3D(Strength.ToString(),
                    QuantityType.Pressure));

                Logger.DebugAsync("Unit conversion completed", new Dictionary<string, object>
                {
                    ["ConvertedStrength"] = Strength
                });
            }
        }

        private void RegisterMessages()
        {
        }

        /// <summary>
        /// Handles a language change by reloading every option list while isLangChange is set. The
        /// list setters then match new items against the old selections by Value, instead of
        /// resetting to defaults.
        /// </summary>
        public void OnLanguageReloadSODM(bool isLang)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMembers)
            {
                Logger.DebugAsync("Processing language reload for SODM installation", new Dictionary<string, object>
                {
                    ["IsLanguageChange"] = isLang
                });

                isLangChange = isLang;
                if (isLangChange)
                {
                    Logger.DebugAsync("Reloading values for language change");
                    // With isLangChange true, LoadValues keeps SelectedMethod and IsMethodEnabled
                    // as they are, and the selection setters skip the 3D push.
                    LoadValues();
                    // Reassigns the current strength to run the Strength setter again. That setter
                    // ignores isLangChange, so validation and error messages are raised afresh
                    // after the reload.
                    var strengthTemp = _strength;
                    Strength = strengthTemp;
                    // Cleared only after the strength refresh, so that later user selections
                    // update the 3D view and reset strength again.
                    isLangChange = false;
                    Logger.DebugAsync("Language reload for SODM completed");
                }
            }

        }


        #region Commands
        public ICommand SODMInstallationLoadedCommand { get; set; }
        public ICommand OnSourceUpdated { get; set; }

        /// <summary>
        /// To Initialize Commands
        /// </summary>
        private void InitializeCommands()
        {
            Logger.DebugAsync("Initializing commands for SODM Installation", new Dictionary<string, object>
            {
                ["ViewModelType"] = GetType().FullName
            });

            // The loaded command can always execute and only marks the control as loaded.
            SODMInstallationLoadedCommand = CreateCommand(
                () => OnUserControlLoaded(),
                () => true,
                "SODMInstallationLoadedCommand"
            );
            // Can always execute. Its parameter must be a SODMProperties value, because
            // OnSourceUpdate casts it directly.
            OnSourceUpdated = new CustomCommand(OnSourceUpdate, obj => true);

            Logger.DebugAsync("SODM Installation commands initialized successfully");
        }

        #endregion


        #region Command Handlers

        /// <summary>
        /// To Handle UserControl loaded event
        /// </summary>
        private void OnUserControlLoaded()
        {
            Logger.DebugAsync("Loading SODM Installation control");
            RegisterMessages();
            _IsUserControlLoaded = true;
            Logger.DebugAsync("SODM Installation control loaded successfully");
        }

        /// <summary>
        /// To Handle User Control value update
        /// </summary>
        /// <param name="obj"></param>
        private void OnSourceUpdate(object obj)
        {
            try
            {
                // A parameter that is not a SODMProperties value makes this cast throw; the catch
                // block below only logs it.
                SODMProperties Property = (SODMProperties)obj;

                Logger.DebugAsync($"Source update triggered for SODM property: {Property}", new Dictionary<string, object>
                {
                    ["Property"] = Property.ToString()
                });



                switch (Property)
                {
                    // A location change is the only property that triggers a follow-up here. It
                    // sends true on the "TriggerDummySelectedHNom" token; every other property is
                    // ignored.
                    case SODMProperties.SelectedLocation:
                        Logger.DebugAsync("Triggering dummy HNom selection for location change");
                        Messenger.Default.Send<bool>(true, "TriggerDummySelectedHNom");
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in processing SODM OnSourceUpdate", ex, new Dictionary<string, object>
                {
                    ["PropertyObject"] = obj?.ToString() ?? "null"
                });
            }
        }


        #endregion // Command Handlers
        #region Dynamic values from SOQBOXCON Data

        /// <summary>
        /// The last load state received through OnSelectedLoadStateReceived. It stays null until
        /// the first message arrives, and the state validations are skipped while it is null.
        /// </summary>
        public LoadState SelectedLoadState { get; set; }
        #endregion
        #region Dynamic values from Data

        public int DefaultIndex { get; set; }

        private ObservableCollection<BaseMaterialType> _types;
        /// <summary>
        /// Assigning the list always reassigns SelectedBaseMaterialType, even when the matching
        /// item is unchanged, so that setter runs on every load.
        /// </summary>
        public ObservableCollection<BaseMaterialType> Types
        {
            get
            {
                return _types;
            }
            set
            {
                if (value != _types)
                {
                    _types = value;
                }

                if (_types != null && _types.Count > 0)
                {
                    // Keeps the item whose Value matches the previous selection. On first load
                    // there is no selection, so the Concrete value is looked up. If nothing
                    // matches, FirstOrDefault yields null.
                    SelectedBaseMaterialType = _types.Where(a => a.Value == (SelectedBaseMaterialType?.Value ?? (int)BaseMaterial.Concrete)).Select(a => a).FirstOrDefault();
                }
                RaisePropertyChanged("Types");
            }
        }

        private BaseMaterialType _selectedBaseMaterialType;
        /// <summary>
        /// Outside a language reload, the setter writes StrengthMinimum on the value, so it needs a
        /// non-null value there. It then resets Strength to that minimum and passes the material to
        /// the 3D view.
        /// </summary>
        public BaseMaterialType SelectedBaseMaterialType
        {
            get
            {
                return _selectedBaseMaterialType;
            }
            set
            {
                if (value != _selectedBaseMaterialType)
                {
                    _selectedBaseMaterialType = value;
                }
                RaisePropertyChanged("SelectedBaseMaterialType");

                if (!isLangChange)
                {
                    // The minimum comes from Shared.Constants, not from the material list, so it
                    // replaces whatever minimum the item carried.
                    value.StrengthMinimum = Shared.Constants.LS_CompressiveStrength();
                    // Assigning Strength runs its validation against the material just stored in
                    // _selectedBaseMaterialType. This only works because the field is set before
                    // this line.
                    Strength = value.StrengthMinimum;
                    userControl3DSODM.Instance._sODMValuesTo3D.SelectedBaseMaterialType = value;

                }
                // The business-object update runs on a thread-pool task. It happens even during a
                // language reload, and it is not awaited, so it may finish after the setter
                // returns.
                Task.Run(() =>
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMembers)
                    {
                        SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedBaseMaterialType = value;
                    }
                });
            }
        }
        private double _strength;
        /// <summary>
        /// Every assignment, even an unchanged one, raises PropertyChanged, revalidates against
        /// SelectedBaseMaterialType, pushes to the 3D view and the business object, and forwards
        /// the validation message.
        /// </summary>
        public double Strength
        {
            get
            {
                return _strength;
            }
            set
            {
                if (value != _strength)
                {
                    _strength = value;
                }
                RaisePropertyChanged("Strength");

                // The validation task is read through .Result, which blocks the calling thread
                // until the check finishes.
                Task<RandomErrorMessage> r = CommonValidations.ValidateStrength(value, SelectedBaseMaterialType);
                // Replaces the stored Strength messages, so an empty or null list clears earlier
                // errors for this property.
                _PropertyErrors["Strength"] = r.Result.ErrorMessages;
                ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(Strength)));
                if (r.Result.ErrorMessages?.Count > 0)
                {
                    Logger.DebugAsync("Strength validation errors detected", new Dictionary<string, object>
                    {
                        ["ErrorKey"] = r.Result.Key,
                        ["ErrorCount"] = r.Result.ErrorMessages.Count
                    });
                }


                // Passed to the 3D view whatever the validation result was, including values that
                // failed validation.
                userControl3DSODM.Instance._sODMValuesTo3D.Strength = value;
                userControl3DSODM.Instance.OnVauesReceived(SODMProperties.Strength);
                // The business-object and Globals update runs through the logger wrapper, and the
                // returned task is not awaited.
                Logger.ExecuteWithLoggingAsync(async () =>
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMembers)
                    {
                        SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.BaseMaterialStrength = value;
                        // The report's strength check reads it from here (BaseMaterialStrengthUS).
                        Globals.Default.SODM_Installation_Strength = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    }
                }, "UpdateBaseMaterialStrength",
"Strength").ConfigureAwait(true);

                // Always sent, whether or not there were errors, together with the error
                // parameters returned by the validation.
                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(r.Result.Key, r.Result.Errorparamters, r.Result.Value));
            }
        }

        private ObservableCollection<State> _states;
        /// <summary>
        /// Unlike the other lists, this one is assigned without an equality check. State values are
        /// strings, and the default looked up when nothing is selected is "1".
        /// </summary>
        public ObservableCollection<State> States
        {
            get
            {
                return _states;
            }
            set
            {
                _states = value;
                if (_states != null && _states.Count > 0)
                {
                    SelectedState = _states.Where(a => a.Value == (SelectedState?.Value ?? "1")).Select(a => a).FirstOrDefault();

                }
                RaisePropertyChanged("States");
            }
        }

        private State _selectedState;
        /// <summary>
        /// Has no equality check, so assigning the same state still runs the background validation
        /// and the business-object update.
        /// </summary>
        public State SelectedState
        {
            get
            {
                return _selectedState;
            }
            set
            {
                _selectedState = value;

                RaisePropertyChanged("SelectedState");
                if (!isLangChange)
                {
                    // The 3D push and the load-state validation run together on a background task.
                    // This means ErrorsChanged for SelectedState may be raised off the UI thread,
                    // and any exception in the task is only logged.
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            userControl3DSODM.Instance._sODMValuesTo3D.SelectedState = value;
                            userControl3DSODM.Instance.OnVauesReceived(SODMProperties.SelectedState);

                            if (SelectedLoadState != null)
                            {
                                // Validates the new state against the last received load state.
                                // This is the same check OnSelectedLoadStateReceived runs when the
                                // load state changes.
                                var status = SoffitOfDeckMemberValidations.ValidateSelectedLoadState(value, SelectedLoadState).Result;
                                _PropertyErrors["SelectedState"] = status.ErrorMessages;
                                ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(SelectedState)));
                                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(
                                    status.Key + "SelectedLoadState", status.Value));
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.ErrorAsync("Error processing SODM SelectedState", ex);
                        }
                    });
                }
                // Runs even during a language reload, so the business object gets the re-matched
                // state instance.
                Task.Run(() =>
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMembers)
                    {
                        SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedState = value;
                    }
                });
            }
        }
        private ObservableCollection<SpacingTension> _spacingTensions;

        public ObservableCollection<SpacingTension> SpacingTensions
        {
            get
            {
                return _spacingTensions;
            }
            set
            {
                if (value != _spacingTensions)
                {
                    _spacingTensions = value;
                }

                if (_spacingTensions != null && _spacingTensions.Count > 0)
                {
                    // Keeps the previous spacing by Value, or Staggered when nothing is selected
                    // yet.
                    SelectedSpacingTension = _spacingTensions.Where(a => a.Value == (SelectedSpacingTension?.Value ?? (int)TensionSpacing.Staggered)).Select(a => a).FirstOrDefault();
                }
                RaisePropertyChanged("SpacingTensions");
            }
        }

        private SpacingTension _selectedSpacingTension;
        /// <summary>
        /// Outside a language reload, the setter passes the spacing to the 3D view synchronously on
        /// the calling thread; the business object is updated on a background task.
        /// </summary>
        public SpacingTension SelectedSpacingTension
        {
            get
            {
                return _selectedSpacingTension;
            }
            set
            {
                if (value != _selectedSpacingTension)
                {
                    _selectedSpacingTension = value;
                }
                RaisePropertyChanged("SelectedSpacingTension");
                if (!isLangChange)
                {
                    userControl3DSODM.Instance._sODMValuesTo3D.SelectedSpacingTension = value;
                    userControl3DSODM.Instance.OnVauesReceived(SODMProperties.SelectedSpacingTension);
                }

                Task.Run(() =>
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMembers)
                    {
                        SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedSpacingTension = value;
                    }
                });
            }
        }
        private ObservableCollection<SpacingShear> _spacingShears;

        public ObservableCollection<SpacingShear> SpacingShears
        {
            get
            {
                return _spacingShears;
            }
            set
            {
                if (value != _spacingShears)
                {
                    _spacingShears = value;
                }

                if (_spacingShears != null && _spacingShears.Count > 0)
                {
                    // Keeps the previous shear spacing by Value, or Single when nothing is
                    // selected yet.
                    SelectedSpacingShear = _spacingShears.Where(a => a.Value == (SelectedSpacingShear?.Value ?? (int)ShearSpacing.Single)).Select(a => a).FirstOrDefault();
                }
                RaisePropertyChanged("SpacingShears");
            }
        }

        private SpacingShear _selectedSpacingShear;
        public SpacingShear SelectedSpacingShear
        {
            get
            {
                return _selectedSpacingShear;
            }
            set
            {
                if (value != _selectedSpacingShear)
                {
                    _selectedSpacingShear = value;
                }

                RaisePropertyChanged("SelectedSpacingShear");
                if (!isLangChange)
                {
                    userControl3DSODM.Instance._sODMValuesTo3D.SelectedSpacingShear = value;
                    userControl3DSODM.Instance.OnVauesReceived(SODMProperties.SelectedSpacingShear);
                }
                Task.Run(() =>
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMembers)
                    {
                        SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedSpacingShear = value;
                    }
                });
            }
        }
        private ObservableCollection<Method> _methods;

        public ObservableCollection<Method> Methods
        {
            get
            {
                return _methods;
            }
            set
            {
                if (value != _methods)
                {
                    _methods = value;
                }

                if (_methods != null && _methods.Count > 0)
                {
                    // Keeps the previous method by Value, or the InchLb value when nothing is
                    // selected yet.
                    SelectedMethod = _methods.Where(a => a.Value == (SelectedMethod?.Value ?? (int)MethodType.InchLb)).Select(a => a).FirstOrDefault();
                }
                RaisePropertyChanged("Methods");
            }
        }

        private Method _selectedMethod;
        /// <summary>
        /// Unlike the other selection setters, it returns early when the same instance is assigned,
        /// so nothing is raised or pushed for a repeated selection.
        /// </summary>
        public Method SelectedMethod
        {
            get
            {
                return _selectedMethod;
            }
            set
            {
                if (value == _selectedMethod)
                {
                    return;
                }
                Logger.DebugAsync("SODM selected method changing", new Dictionary<string, object>
                {
                    ["OldMethod"] = _selectedMethod?.Name ?? "null",
                    ["RegisterMessengers"] = value?.Name ?? "null"
                });

                _selectedMethod = value;
                RaisePropertyChanged("SelectedMethod");
                if (!isLangChange)
                {
                    userControl3DSODM.Instance._sODMValuesTo3D.SelectedMethod = value;
                    userControl3DSODM.Instance.OnVauesReceived(SODMProperties.SelectedMethod);
                }
                Task.Run(() =>
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMembers)
                    {
                        Logger.DebugAsync("Updating business object with selected method");
                        SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedMethod = value;
                    }
                });
            }
        }

        private bool _isMethodEnabled;
        /// <summary>
        /// Set to false by LoadValues whenever it chooses the default method, outside a language
        /// reload.
        /// </summary>
        public bool IsMethodEnabled
        {
            get
            {
                return _isMethodEnabled;
            }
            set
            {
                _isMethodEnabled = value;
                RaisePropertyChanged("IsMethodEnabled");
            }
        }

        private ObservableCollection<BusinessLogic.Models.Direction> _directions;
        public ObservableCollection<BusinessLogic.Models.Direction> Directions
        {
            get
            {
                return _directions;
            }
            set
            {
                if (value != _directions)
                {
                    _directions = value;
                }

                if (_directions != null && _directions.Count > 0)
                {
                    // Keeps the previous direction by Value, or Towards when nothing is selected
                    // yet.
                    SelectedDirection = _directions.Where(a => a.Value == (SelectedDirection?.Value ?? (int)DirectionType.Towards)).Select(a => a).FirstOrDefault();

                }
                RaisePropertyChanged("Directions");
            }
        }

        private BusinessLogic.Models.Direction _selectedDirection;
        public BusinessLogic.Models.Direction SelectedDirection
        {
            get
            {
                return _selectedDirection;
            }
            set
            {
                if (value != _selectedDirection)
                {
                    _selectedDirection = value;
                }
                RaisePropertyChanged("SelectedDirection");
                if (!isLangChange)
                {
                    userControl3DSODM.Instance._sODMValuesTo3D.SelectedDirection = value;
                    userControl3DSODM.Instance.OnVauesReceived(SODMProperties.SelectedDirection);
                }
                Task.Run(() =>
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMembers)
                    {
                        SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedDirection = value;
                    }
                });
            }
        }


        private ObservableCollection<Location> _locations;
        public ObservableCollection<Location> Locations
        {
            get
            {
                return _locations;
            }
            set
            {
                if (value != _locations)
                {
                    _locations = value;
                }

                if (_locations != null && _locations.Count > 0)
                {
                    // Keeps the previous location by Value, or Center_of_Flange when nothing is
                    // selected yet.
                    SelectedLocation = _locations.Where(a => a.Value == (SelectedLocation?.Value ?? (int)Location.Center_of_Flange)).Select(a => a).FirstOrDefault();
                }
                RaisePropertyChanged("Locations");
            }
        }
        private Location _selectedLocation;

        /// <summary>
        /// Unlike the other selections, the location is written to the business object
        /// synchronously on the calling thread, so it is in place before the setter returns.
        /// </summary>
        public Location SelectedLocation
        {
            get
            {
                return _selectedLocation;
            }
            set
            {
                if (value != _selectedLocation)
                {
                    Logger.DebugAsync("SODM selected location changing", new Dictionary<string, object>
                    {
                        ["OldLocation"] = $"{_selectedLocation?.Value.ToString() ?? "null"}",
                        ["NewLocation"] = $"{value?.Value.ToString() ?? "null"}"
                    });
                    _selectedLocation = value;
                }

                RaisePropertyChanged("SelectedLocation");

                if (!isLangChange)
                {
                    userControl3DSODM.Instance._sODMValuesTo3D.SelectedLocation = value;
                    userControl3DSODM.Instance.OnVauesReceived(SODMProperties.SelectedLocation);
                }
                if (Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMembers)
                {
                    Logger.DebugAsync("Updating business object with selected location");
                    SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedLocation = value;
                }


            }
        }
        #endregion
        /// <summary>
        /// Builds every option list in a fixed order. Types comes before the others because its
        /// setter resets Strength, and the later SelectedState validation depends on these values.
        /// Spacing lists depend on the selected design method, and location and method lists depend
        /// on the selected preset.
        /// </summary>
        private void LoadValues()
        {
            try
            {
                Logger.DebugAsync("Loading installation values for SODM", new Dictionary<string, object>
                {
                    ["DesignMethod"] = Globals.Default.SelectedDesignMethod.Value,
                    ["IsLanguageChange"] = isLangChange
                });

                Types = BaseMaterialType.GetTypes();
                States = State.GetStates(true);
                SpacingTensions = SpacingTension.GetSpacingTensions(Globals.Default.SelectedDesignMethod.Value);
                SpacingShears = SpacingShear.GetSpacingShears(Globals.Default.SelectedDesignMethod.Value);
                Locations = BusinessLogic.Models.Location.GetLocations(Globals.Default.SelectedDesignPreset);
                Methods = Method.GetMethods(Globals.Default.SelectedDesignPreset);
                // On a first load, this forces the InchLb method even if the Methods setter
                // already matched another one, then turns method selection off. During a language
                // reload both are left as they were.
                if (!isLangChange && Methods != null && Methods.Count > 0)
                {
                    SelectedMethod = Methods.FirstOrDefault(x => x.Value == (int)MethodType.InchLb);
                    IsMethodEnabled = false;
                }
                Directions = BusinessLogic.Models.Direction.GetDirections();
                Logger.DebugAsync("SODM installation values loaded successfully", new Dictionary<string, object>
                {
                    ["TypesCount"] = Types?.Count.ToString() ?? "0",
                    ["StatesCount"] = States?.Count.ToString() ?? "0",
                    ["MethodsCount"] = Methods?.Count.ToString() ?? "0"
                });
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("SODM - Error in LoadValues", ex);
            }

        }
        /// <summary>
        /// Sets a base material with Value 1, a strength of 3000 and the state with Value "2". The
        /// material must come first because its setter resets Strength to the minimum, and the 3000
        /// assignment then overrides that.
        /// </summary>
        private void SetDefaultValues()
        {
            try
            {
                SelectedBaseMaterialType = Types.FirstOrDefault(t => t.Value == 1);
                Strength = 3000;
                SelectedState = States.FirstOrDefault(t => t.Value == "2");
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("SODM - Error in SetDefaultValues", ex);
            }
        }
        #endregion
        #region RaiseProppertyChanged
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        private void RaisePropertyChanged(string propertyName)
        {
            // The event starts with an empty delegate, so raising it needs no null check even when
            // nothing has subscribed.
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
        #region Errors
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = delegate { };

        /// <summary>
        /// Returns the stored list for a known property, which may be empty or null, and returns
        /// null for a name that was never validated.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            if (_PropertyErrors.ContainsKey(propertyName))
                return _PropertyErrors[propertyName];
            return null;
        }

        /// <summary>
        /// Each read reports to Globals whether any property has at least one message. The return
        /// value is true as soon as any key holds a non-null list, even an empty one.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                var r = ErrorsPresent();
                Globals.OnErrorsAndWarningsChanged(DesignConditionTypes.Error, r);
                return PropertyErrorsPresent();

            }
        }
        /// <summary>
        /// True when at least one stored list has one or more messages. For example, {"Strength":
        /// [], "SelectedState": ["x"]} gives true, and {"Strength": []} gives false.
        /// </summary>
        private bool ErrorsPresent()
        {
            bool returnval = false;
            foreach (List<string> l in _PropertyErrors.Values)
            {
                if (l != null && l.Count > 0)
                {
                    returnval = true;
                    break;
                }
            }
            return returnval;
        }
        /// <summary>
        /// True when any key holds a non-null list, whatever its count. For example, {"Strength":
        /// []} gives true here, while ErrorsPresent gives false.
        /// </summary>
        private bool PropertyErrorsPresent()
        {
            bool returnval = false;
            foreach (string prop in _PropertyErrors.Keys)
            {
                if (_PropertyErrors[prop] != null)
                {
                    returnval = true;
                    break;
                }

            }
            return returnval;
        }
        #endregion
    }
}
