/*
 * Drives the installation-conditions panel of the base-mounted equipment preset. It loads the
 * option lists, holds the user's selections, validates numeric and temperature inputs, and copies
 * each change into two shared singletons: the 3D view's value holder
 * (`userControl3DBME.Instance._bMEValuesTo3D`) and the base-mounted business object. The
 * constructor builds the commands, subscribes to language reloads and fills the lists through
 * `LoadValues`; the other message handlers are registered only when `LoadedCommand` runs, and each
 * of them acts only while the base-mounted preset is selected. Validation results are kept per
 * property name in `_PropertyErrors`, exposed through `INotifyDataErrorInfo`, and also published
 * on the shared warning/error channel. Two flags coordinate the setters: `isLangChange` mutes side
 * effects while translated lists are rebuilt, and
 * `_isNotificationToCalculateHefHminCminAndSminHandled` batches the
 * "ChangesTriggeredForCastInPlaceBolts" message.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using BusinessObjects.Messages.ErrorMessage;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.Validations;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.View;
using DALRONO.TORMEREX.UIPresentation.Utility;
using RectangularSlabLoadState = DALRONO.TORMEREX.BusinessLogic.Messages.LoadStateRectangularSlab;

using State = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.States.State;
using AnchorType = DALRONO.TORMEREX.BusinessLogic.Messages.AnchorType;
namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted.Installation.ViewModel
{
    using Edge = DALRONO.TORMEREX.BusinessLogic.Models.Edge;
    using BaseMounted = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted;

    public class userControlBaseMountedInstallationViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo,
            UserControls.CBP.Interfaces.RectangularSlab.IuserControlRectangularSlabInstallationViewModel
    {
        #region Instantiation
        #region Fields
        /// <summary>
        /// True only while `OnLanguageReload` rebuilds the lists. Selection setters check it to
        /// skip writing to the 3D holder and business object. Several collection setters use it to
        /// re-pick the current selection by `Value` from the freshly translated items.
        /// </summary>
        private bool isLangChange = false;
        private bool _isTorquedAnchor;
        private ObservableCollection<BaseCondition> _baseConditions;
        /// <summary>
        /// Suppression flag for the "ChangesTriggeredForCastInPlaceBolts" message.
        /// `IsTorquedAnchor` and `SelectedBaseCondition` raise it before they change
        /// `CoverBase`/`CoverEdge`, so those two setters do not each send the message. The outer
        /// setter then sends it once and lowers the flag. When the flag is false, every `CoverBase`
        /// or `CoverEdge` assignment sends the message itself.
        /// </summary>
        private bool _isNotificationToCalculateHefHminCminAndSminHandled;
        /// <summary>
        /// `IsTorquedAnchor` reads `.Value` from this field without a null check, so a base
        /// condition must already be selected. `LoadValues` ensures this through the
        /// `BaseConditions` setter.
        /// </summary>
        private BaseCondition? _selectedBaseCondition;
        private double _coverBase;
        private bool _isCoverBaseVisible;
        private bool _isCoverBaseEnable;
        private double _coverEdge;
        private bool _isBaseConditionEnable;
        private bool _isCoverEdgeEnable;
        private bool _isCoverEdgeVisible;
        private ObservableCollection<BaseMaterialType> _types;
        private BaseMaterialType? _selectedType;
        private ObservableCollection<State> _states;
        private State? _selectedState;
        private ObservableCollection<Edge> _edges;
        private Edge? _selectedEdge;
        private bool _isEdgeVisible;
        private bool _isSupplemental;
        private bool _issupplementalVisible;
        private ObservableCollection<SpacingTension> _spacingTensions;
        private SpacingTension? _selectedSpacingTension;
        private ObservableCollection<SpacingShear> _spacingShears;
        private SpacingShear? _selectedSpacingShear;
        private ObservableCollection<TemperatureRange> _temperatureRanges;
        private TemperatureRange? _selectedTemperatureRange;
        private ObservableCollection<Method> _methods;
        private Method? _previousSelectedMethod;
        private Method? _selectedMethod;
        private ObservableCollection<Direction> _directions;
        private Direction? _selectedDirection;
        private ObservableCollection<HoleCondition> _holeConditions;
        private HoleCondition? _selectedHoleCondition;
        private double _strength;
        private double _padStrength;
        private bool _isHouseKeepingPadChecked;
        private bool _isPadStrengthEnabled;
        private bool _isAnchorToEnabled;
        private ObservableCollection<AnchorTo> _anchorToItems;
        private AnchorTo? _selectedAnchorTo;
        private bool _isAnchorTension;
        private bool _isAnchorShear;
        private string? _shortTerm;
        private string? _longTerm;
        private ObservableCollection<Location> _locations;
        private string? _selectedLocation;
        private bool _isCloslySpaced;
        private bool _isReducedTorque;
        private bool _isShortTermLongTermEnabled;
        private bool _isTemperatureServiceRangeGroupEnabled;
        private bool _isMethodVisible;
        private bool _isStateEnabled;
        private bool _isCloslyspacedEnabled;
        private bool _isAnchorTensionEnabled;
        private bool _isAnchorShearEnabled;
        private bool _is_EQ_Location_Rooftop;
        private bool _is_EQ_Location_Rooftop_Enabled;
        private double _buildingLength;
        private bool _is_EQ_Location_RooftopFieldsEnable;
        private double _buildingWidth;
        private double _meanRoofHeight;
        private double _equipmentElevation;
        #endregion Fields

        /// <summary>
        /// Set true by `OnUserControlLoaded` and never set back to false in this class. Before it
        /// is set, `SelectedMethod` and `SelectedHoleCondition` accept changes silently (initial
        /// load). Afterwards, each change to a non-null previous selection asks the user for
        /// confirmation.
        /// </summary>
        public bool _IsUserControlLoaded
        {
            get;
            set;
        }

        /// <summary>
        /// Initialised with an empty handler, so `RaisePropertyChanged` can invoke the event
        /// without a null check even when nothing is bound.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = (a, b) => { };
        /// <summary>
        /// Maps a property name to its current list of error messages. Each validating setter or
        /// handler replaces the whole entry rather than appending to it, so a stored list can also
        /// be null or empty. `GetErrors`, `HasErrors` and the two presence checks read from here.
        /// </summary>
        private ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();
        /// <summary>
        /// Also starts with an empty handler so the setters can raise `ErrorsChanged`
        /// unconditionally.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = (a, b) => { };

        /// <summary>
        /// Commands are created before `LoadValues` because the loaded command must exist when the
        /// view binds. The language topic is unregistered for the same token just before it is
        /// registered. `LoadValues` runs with `isLangChange` false, so the default selections it
        /// makes are pushed to `userControl3DBME.Instance` and `BaseMounted.Instance`. Both
        /// singletons must therefore be usable by the time this view model is built.
        /// </summary>
        public userControlBaseMountedInstallationViewModel(IApplicationLogger logger) : base(logger)
        {
            InitializeCommands();
            Messenger.Default.Unregister("ChangeLanguageBMEInstallationRegister", "OnLanguageChange");
            Messenger.Default.Register<bool>("ChangeLanguageBMEInstallationRegister", OnLanguageReload, "OnLanguageChange");

            // Fills every list and the initial selections; see `LoadValues` for the order it
            // relies on.
            LoadValues();
        }

        #endregion Instantiation

        #region Message Handlers
        /// <summary>
        /// Called from `OnUserControlLoaded`, so it runs each time the control's `Loaded` command
        /// executes. For the anchor family, short-term and long-term topics, each subscription is
        /// first removed under the same topic and token and then added again. This keeps at most
        /// one subscription per pair.
        /// </summary>
        private void RegisterMessages()
        {
            Logger.DebugAsync("Registering message handlers for BaseMountedInstallation");
            
            Messenger.Default.Unregister("userControlRectangularSlabInstallationViewModel");
            Messenger.Default.Register<RectangularSlabLoadState>("userControlRectangularSlabInstallationViewModel" + new Random().Next(1, 5).ToString(), OnSelectedLoadStateReceived);
            Messenger.Default.Register<AnchorType>("userControlRectangularSlabInstallationViewModel" + new Random().Next(6, 10).ToString(), OnAnchorTypeReceived);
            Messenger.Default.Unregister("userControlSelectedAnchorForCBPInstallationConditions", "SelectedAnchorForCBPInstallationConditions");
            Messenger.Default.Register<AnchorFamily>("userControlSelectedAnchorForCBPInstallationConditions",
                             OnSelectedAnchorForCBPInstallationConditions, "SelectedAnchorForCBPInstallationConditions");
            Messenger.Default.Unregister("BMEShortTerm", "BMEShortTermComplete");
            Messenger.Default.Register<string>("BMEShortTerm", OnBMEShortTerm, "BMEShortTermComplete");
            Messenger.Default.Unregister("BMELongTerm", "BMELongTermComplete");
            Messenger.Default.Register<string>("BMELongTerm", OnBMELongTerm, "BMELongTermComplete");
            
            Logger.DebugAsync("Message handlers registered successfully");
        }
        /// <summary>
        /// Handles a "BMEShortTerm" message by re-running only the short-term limit check. Unlike
        /// the `ShortTerm` setter, it overwrites the "ShortTerm" error entry outright instead of
        /// keeping earlier format errors. Messages that arrive while another design preset is
        /// active are ignored.
        /// </summary>
        private void OnBMEShortTerm(string shortTerm)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
            {
                Logger.DebugAsync("Processing BME short term temperature value", new Dictionary<string, object>
                {
                    { "ShortTerm", shortTerm },
                    { "AnchorGroupId", BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor?.AnchorGroupId.ToString() ?? "null" }
                });
                
                try
                {
                    // Limits are taken from the selected insert size only for anchor group 2 with
                    // an insert size chosen; any other case validates without limits. Index 0
                    // requires the adhesive-properties list to have at least one entry; an empty
                    // list throws and is logged by the catch below.
                    if (BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor?.AnchorGroupId == 2 && BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize != null)
                    {
                        var insertSize = BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0];
                        var errors = CommonValidations.ValidateShortTerm(shortTerm, insertSize, "ShortTermLimitErrorMessage");
                        // The entry is stored before `ErrorsChanged` is raised, so a bound control
                        // re-reading `GetErrors` sees the new list.
                        _PropertyErrors["ShortTerm"] = errors.Result.ErrorMessages;
                        ErrorsChanged(this, new DataErrorsChangedEventArgs("ShortTerm"));
                        
                        Logger.DebugAsync("Short term temperature validation result", new Dictionary<string, object>
                        {
                            { "ErrorKey", errors.Result.Key },
                            { "ErrorCount", errors.Result.ErrorMessages?.Count ?? 0 }
                        });
                        
                        // Besides the inline error entry, the validation key, its parameters and
                        // value are forwarded to the shared warnings/errors channel used by the
                        // rest of the application.
                        Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errors.Result.Key, errors.Result.Errorparamters, errors.Result.Value));
                    }
                    else
                    {
                        // Passing null for the insert size means the check runs with no
                        // insert-specific limits.
                        var errors = CommonValidations.ValidateShortTerm(shortTerm, null, "ShortTermLimitErrorMessage");
                        _PropertyErrors["ShortTerm"] = errors.Result.ErrorMessages;
                        ErrorsChanged(this, new DataErrorsChangedEventArgs("ShortTerm"));
                        Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errors.Result.Key, errors.Result.Errorparamters, errors.Result.Value));
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error validating short term temperature", ex, new Dictionary<string, object>
                    {
                        { "ShortTerm", shortTerm }
                    });
                }
            }
        }
        /// <summary>
        /// Mirror of `OnBMEShortTerm` for "BMELongTerm" messages. It uses the "LongTerm" error key
        /// and the long-term limit check, with the same anchor-group-2 and insert-size condition
        /// and the same index-0 requirement.
        /// </summary>
        private void OnBMELongTerm(string longTerm)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
            {
                Logger.DebugAsync("Processing BME long term temperature value", new Dictionary<string, object>
                {
                    { "LongTerm", longTerm },
                    { "AnchorGroupId", BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor?.AnchorGroupId.ToString() ?? "null" }
                });
                
                try
                {
                    // Same selection rule as the short-term handler: insert limits apply only to
                    // anchor group 2 with an insert size chosen.
                    if (BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor?.AnchorGroupId == 2 && BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize != null)
                    {
                        var insertSize = BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0];
                        var errors = CommonValidations.ValidateLongTerm(longTerm, insertSize, "LongTermLimitErrorMessage");
                        _PropertyErrors["LongTerm"] = errors.Result.ErrorMessages;
                        ErrorsChanged(this, new DataErrorsChangedEventArgs("LongTerm"));
                        
                        Logger.DebugAsync("Long term temperature validation result", new Dictionary<string, object>
                        {
                            { "ErrorKey", errors.Result.Key },
                            { "ErrorCount", errors.Result.ErrorMessages?.Count ?? 0 }
                        });
                        
                        Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errors.Result.Key, errors.Result.Errorparamters, errors.Result.Value));
                    }
                    else
                    {
                        var errors = CommonValidations.ValidateLongTerm(longTerm, null, "LongTermLimitErrorMessage");
                        _PropertyErrors["LongTerm"] = errors.Result.ErrorMessages;
                        ErrorsChanged(this, new DataErrorsChangedEventArgs("LongTerm"));
                        Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errors.Result.Key, errors.Result.Errorparamters, errors.Result.Value));
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error validating long term temperature", ex, new Dictionary<string, object>
                    {
                        { "LongTerm", longTerm }
                    });
                }
            }
        }
        /// <summary>
        /// Reacts to a newly selected anchor family. Anchor group 2 enables the state selector and
        /// the closely-spaced option; any other group disables both. `OnAnchorTypeReceived` sets
        /// the same two flags from `IsAdhesive`, so whichever message arrives last decides their
        /// state.
        /// </summary>
        private void OnSelectedAnchorForCBPInstallationConditions(AnchorFamily obj)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
            {
                Logger.DebugAsync("Processing selected anchor for BME installation conditions", new Dictionary<string, object>
                {
                    { "AnchorFamilyId", obj.AnchorFamilyID }, 
                    { "AnchorFamilyName", obj.AnchorFamilyName },
                    { "AnchorGroupId", obj.AnchorGroupId }
                });

                if (obj.AnchorGroupId == 2)
                {
                    IsStateEnabled = true;
                    IsCloslyspacedEnabled = true;
                }
                else
                {
                    IsStateEnabled = false;
                    IsCloslyspacedEnabled = false;
                }
            }
        }
        /// <summary>
        /// Maps the anchor type onto the enablement of the panel. Example: `IsAdhesive` true and
        /// `IsCastInplace` false enables the temperature group, state and closely-spaced; disables
        /// tension and shear; and shows the method selector. `IsShortTermLongTermEnabled` depends
        /// on the temperature-group flag but is only recomputed in `SelectedTemperatureRange`'s
        /// setter, so it does not change here.
        /// </summary>
        private void OnAnchorTypeReceived(AnchorType obj)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
            {
                Logger.DebugAsync("Processing anchor type update for BME", new Dictionary<string, object>
                {
                    { "IsAdhesive", obj.IsAdhesive },
                    { "IsCastInplace", obj.IsCastInplace }
                });
                
                try
                {
                    IsTemperatureServiceRangeGroupEnabled = obj.IsAdhesive;
                    IsAnchorTensionEnabled = obj.IsCastInplace;
                    IsAnchorShearEnabled = obj.IsCastInplace;
                    
                    // Method visibility is the inverse of cast-in-place: cast-in-place hides the
                    // method selector, every other anchor type shows it.
                    if (obj.IsCastInplace)
                    {
                        Logger.DebugAsync("Setting method visibility for cast-in-place anchor");
                        IsMethodVisible = false;
                    }
                    else
                    {
                        Logger.DebugAsync("Setting method visibility for non-cast-in-place anchor");
                        IsMethodVisible = true;
                    }
                    
                    IsStateEnabled = obj.IsAdhesive;
                    IsCloslyspacedEnabled = obj.IsAdhesive;
                    
                    Logger.DebugAsync("Anchor type settings applied successfully");
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error in processing AnchorTypeReceived", ex);
                }
            }
        }

        /// <summary>
        /// Stores the received load state, then either forces the installation state or
        /// re-validates the current one against it. A null message or a null `SelectedLoadState`
        /// throws at the conversion below and is logged by the catch.
        /// </summary>
        private void OnSelectedLoadStateReceived(RectangularSlabLoadState loadState)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
            {
                try
                {
                    Logger.DebugAsync("Processing selected load state for BME", new Dictionary<string, object>
                    {
                        { "LoadStateValue", loadState?.SelectedLoadState?.Value.ToString() ?? "null" }
                    });

                    // Assigned before `SelectedState` is touched so that the `SelectedState`
                    // setter validates against the new load state, not the previous one.
                    SelectedLoadState = loadState.SelectedLoadState;
                    var loadStateValue = Convert.ToInt32(loadState.SelectedLoadState.Value);
                    Logger.DebugAsync($"Load state value: {loadStateValue}", new Dictionary<string, object>
                    {
                        { "IsSeismic", loadStateValue == 2 || loadStateValue == 4 || loadStateValue == 6 || loadStateValue == 8 }
                    });

                    // Load-state values 2, 4, 6 and 8 force the state whose value converts to 1.
                    // Example: value 6 selects the state "1", and that setter then validates,
                    // shows the edge selector and hides the supplemental option. If no state has
                    // value 1, null is assigned and the setter's dereference throws into the
                    // catch.
                    if (loadStateValue == 2 || loadStateValue == 4 || loadStateValue == 6 || loadStateValue == 8)
                    {
                        var state = States.FirstOrDefault(t => Convert.ToInt32(t.Value) == 1);
                        SelectedState = state;
                    }
                    else
                    {
                        // For other load states the current state is kept but re-validated against
                        // the new load state, and its errors replace the "SelectedState" entry.
                        if (SelectedLoadState != null)
                        {
                            var errorMessages = RectangularSlabValidations.ValidateSelectedLoadState(SelectedState, SelectedLoadState);
                            _PropertyErrors[nameof(SelectedState)] = errorMessages.Result.ErrorMessages;
                            ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(SelectedState)));
                            // The message key gets "SelectedLoadState" appended, so this warning
                            // is keyed separately from other results of the same validator.
                            Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errorMessages.Result.Key + nameof(SelectedLoadState), errorMessages.Result.Value));
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error in processing SelectedLoadStateReceived", ex, new Dictionary<string, object>
                    {
                        { "LoadState", loadState?.SelectedLoadState?.ToString() ?? "null" }
                    });
                }
            }
        }
        #endregion Message Handlers

        #region COMMANDS 
        public ICommand LoadedCommand { get; set; }
        /// <summary>
        /// Bound to source-updated notifications from the view; the parameter is a `BMEProperties`
        /// value naming which input changed, and `OnSourceUpdate` decides how much to recalculate.
        /// </summary>
        public ICommand OnSourceUpdated { get; set; }
        /// <summary>
        /// Rebuilds every option list so item texts are retranslated, while keeping the user's
        /// choices. With `isLangChange` raised, selection setters only store and notify, and the
        /// collection setters re-pick selections by `Value`. Scalar inputs are then reassigned to
        /// themselves, which re-raises change notifications and re-runs their validations, so
        /// messages reappear in the new language. The flag is lowered at the end; a `false`
        /// argument does nothing.
        /// </summary>
        public void OnLanguageReload(bool isLang)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
            {
                try
                {
                    Logger.DebugAsync("Processing language reload for BME installation", new Dictionary<string, object>
                    {
                        { "IsLanguageChange", isLang }
                    });
                    
                    isLangChange = isLang;
                    if (isLangChange)
                    {
                        Logger.DebugAsync("Reloading value collections for language change");
                        
                        // List order here matches `LoadValues`. `SelectedType` is re-picked by
                        // `Types`, but under the flag it does not reset `Strength` to the type
                        // minimum, so the user's strength survives.
                        Types = BaseMaterialType.GetTypes();
                        AnchorToItems = AnchorTo.GetAnchorToItems();
                        States = State.GetStates(false);
                        Edges = Edge.GetEdges(Globals.Default.SelectedDesignMethod.Value);
                        SpacingTensions = SpacingTension.GetSpacingTensions(Globals.Default.SelectedDesignMethod.Value);
                        SpacingShears = SpacingShear.GetSpacingShears(Globals.Default.SelectedDesignMethod.Value);
                        TemperatureRanges = TemperatureRange.GetTemperatureRanges();
                        Methods = Method.GetMethods(DesignPresets.RectangularSlab);
                        Directions = Direction.GetDirections();
                        Locations = Location.GetLocations(DesignPresets.RectangularSlab);
                        HoleConditions = HoleCondition.GetHoleConditions(Globals.Default.SelectedDesignMethod.Value);
                        BaseConditions = BaseCondition.GetBaseConditions();
                        
                        // Self-assignment is deliberate: each of these setters raises change
                        // notification and re-validates even when the value is unchanged,
                        // refreshing translated error texts.
                        Strength = _strength;
                        ShortTerm = _shortTerm != string.Empty ? _shortTerm : string.Empty;
                        LongTerm = _longTerm != string.Empty ? _longTerm : string.Empty;
                        BuildingLength = _buildingLength;
                        BuildingWidth = _buildingWidth;
                        MeanRoofHeight = _meanRoofHeight;
                        EquipmentElevation = _equipmentElevation;
                        CoverBase = _coverBase;
                        CoverEdge = _coverEdge;
                        // Help text has no setter and reads the localized string on every get, so
                        // raising its name is the only way to show the new language.
                        // `HelpAnchorTo` is refreshed by the `SelectedAnchorTo` setter when
                        // `AnchorToItems` is rebuilt.
                        RaisePropertyChanged("HelpHouseKeepingPadToggle");
                        
                        isLangChange = false;
                        Logger.DebugAsync("Language reload completed successfully");
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error in processing of LanguageReload", ex);
                }
            }
        }

        /// <summary>
        /// `LoadedCommand` goes through the base class's `CreateCommand` with an always-true
        /// predicate. `OnSourceUpdated` is a `CustomCommand` whose predicate also always returns
        /// true.
        /// </summary>
        private void InitializeCommands()
        {
            Logger.DebugAsync("Initializing commands for BaseMountedInstallation", new Dictionary<string, object>
            {
                { "ViewModelType", GetType().FullName }
            });
            
            LoadedCommand = CreateCommand(() =>
            {
                OnUserControlLoaded();
            }, () =>
            {
                return true;
            }, "LoadedCommand");
            
            OnSourceUpdated = new CustomCommand(OnSourceUpdate, e => true);
            
            Logger.DebugAsync("Commands initialized successfully");
        }

        private bool CanSourceUpdateExecute(object obj)
        {
            return true;
        }

        /// <summary>
        /// Chooses the recalculation depth per changed input. `SelectedState`, `IsSupplemental`,
        /// `BaseMaterialStrength` and `PadStrength` run the full base-mounted calculation.
        /// `IsReducedTorque` goes through `TriggerCminCalculation`. Any other property is only
        /// forwarded to the 3D view. Example: `PadStrength` recalculates, `CoverBase` only redraws.
        /// A parameter that is not a `BMEProperties` fails the cast and is logged.
        /// </summary>
        private void OnSourceUpdate(object obj)
        {
            try
            {
                var property = (BMEProperties)obj;
                Logger.DebugAsync($"Source update triggered for property: {property}", new Dictionary<string, object>
                {
                    { "Property", property.ToString() }
                });
                
                switch (property)
                {
                    case BMEProperties.SelectedState:
                        Logger.DebugAsync("Recalculating for SelectedState change");
                        BaseMounted.Instance.CalculateBaseMounted();
                        break;
                    case BMEProperties.IsSupplemental:
                        Logger.DebugAsync("Recalculating for IsSupplemental change");
                        BaseMounted.Instance.CalculateBaseMounted();
                        break;
                    case BMEProperties.BaseMaterialStrength:
                        Logger.DebugAsync("Recalculating for BaseMaterialStrength change");
                        BaseMounted.Instance.CalculateBaseMounted();
                        break;
                    case BMEProperties.PadStrength:
                        Logger.DebugAsync("Recalculating for PadStrength change");
                        BaseMounted.Instance.CalculateBaseMounted();
                        break;
                    case BMEProperties.IsReducedTorque:
                        Logger.DebugAsync("Recalculating for IsReducedTorque change");
                        TriggerCminCalculation();
                        break;
                    default:
                        Logger.DebugAsync($"Recalculating for other property change: {property}");
                        userControl3DBME.Instance.OnVauesReceived(property);
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in processing OnSourceUpdate", ex, new Dictionary<string, object>
                {
                    { "PropertyType", obj?.ToString() ?? "null" }
                });
            }
        }

        /// <summary>
        /// Message registration happens here, not in the constructor, so handlers exist only once
        /// the control is in the visual tree. The flag set afterwards turns on the confirmation
        /// dialogs of `SelectedMethod` and `SelectedHoleCondition`.
        /// </summary>
        private void OnUserControlLoaded()
        {
            Logger.DebugAsync("Loading BaseMountedInstallation control");
            RegisterMessages();
            _IsUserControlLoaded = true; // rapid maximize and minize issue fix
            Logger.DebugAsync("BaseMountedInstallation control loaded successfully");
        }
        #endregion COMMANDS

        #region General       

        /// <summary>
        /// On an actual change, sets the enablement and defaults of base condition and covers,
        /// mirrors the value to the 3D holder and business object, and sends one
        /// "ChangesTriggeredForCastInPlaceBolts" message. The suppression flag is raised first so
        /// the `CoverBase`/`CoverEdge` assignments below do not send their own copies.
        /// `_selectedBaseCondition` must already be set, because its `Value` is read without a null
        /// check.
        /// </summary>
        public bool IsTorquedAnchor
        {
            set
            {
                if (value != _isTorquedAnchor)
                {
                    _isNotificationToCalculateHefHminCminAndSminHandled = true;
                    _isTorquedAnchor = value;
                    userControl3DBME.Instance._bMEValuesTo3D.IsTorquedAnchor = value;
                    // Not torqued: base condition 6 enables the base condition and both cover
                    // inputs; any other condition ends with all three disabled, overriding the
                    // enable on the line above. Only this branch notifies the 3D view directly.
                    if (!value)
                    {
                        IsBaseConditionEnable = true;
                        if (_selectedBaseCondition.Value == 6)
                        {
                            IsBaseConditionEnable = true;
                            IsCoverBaseEnable = true;
                            IsCoverEdgeEnable = true;
                        }
                        else
                        {
                            IsBaseConditionEnable = false;
                            IsCoverBaseEnable = false;
                            IsCoverEdgeEnable = false;
                        }
                        userControl3DBME.Instance.OnVauesReceived(BMEProperties.IsTorquedAnchor);
                    }
                    else
                    {
                        // Torqued: all three inputs are locked and the covers get fixed defaults:
                        // 0.25 for base condition 6, otherwise 3. Example: torqued with condition
                        // 2 sets both covers to 3, and the cover setters round and validate them.
                        IsBaseConditionEnable = false;
                        IsCoverBaseEnable = false;
                        IsCoverEdgeEnable = false;
                        if(_selectedBaseCondition.Value == 6)
                        {
                            CoverBase = 0.25;
                            CoverEdge = 0.25;
                        }
                        else
                        {
                            CoverBase = 3;
                            CoverEdge = 3;
                        }
                    }
                    RaisePropertyChanged("IsTorquedAnchor");
                    //rapid maximize and minize issue fix
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                    {
                        BaseMounted.Instance._baseMountedBusinessObject.IsTorquedAnchor = value;
                    }

                    // Single recalculation message for this change; clearing the flag afterwards
                    // lets later independent cover edits send their own message again.
                    Messenger.Default.Send(true, "ChangesTriggeredForCastInPlaceBolts");
                    _isNotificationToCalculateHefHminCminAndSminHandled = false;
                }
            }
            get
            {
                return _isTorquedAnchor;
            }
        }
        /// <summary>
        /// After storing the list, re-picks the selection by the current `Value`, or value 1 when
        /// nothing is selected yet. This happens on first load and on language reload alike.
        /// Example: with condition 6 selected, a rebuilt list yields its own item with value 6.
        /// That is a new reference, so the `SelectedBaseCondition` setter accepts it.
        /// </summary>
        public ObservableCollection<BaseCondition> BaseConditions
        {
            set
            {
                if (value != _baseConditions)
                {
                    _baseConditions = value;
                }
                SelectedBaseCondition = _baseConditions.FirstOrDefault(a => a.Value == (SelectedBaseCondition != null ? SelectedBaseCondition.Value : 1));
                RaisePropertyChanged("BaseConditions");
            }
            get
            {
                return _baseConditions;
            }
        }

        /// <summary>
        /// Acts only when the reference differs. Outside a language reload it mirrors the condition
        /// to the 3D holder and business object and sets the cover inputs. By the time the send
        /// check is reached the suppression flag is always true, so exactly one
        /// "ChangesTriggeredForCastInPlaceBolts" message is sent per change and the flag is
        /// cleared. During a language reload it only stores and notifies.
        /// </summary>
        public BaseCondition? SelectedBaseCondition
        {
            set
            {
                if (value != _selectedBaseCondition)
                {
                    _selectedBaseCondition = value;
                    if (!isLangChange)
                    {
                        userControl3DBME.Instance._bMEValuesTo3D.SelectedBaseCondition = value;
                        // Raising the flag before the cover assignments keeps the
                        // `CoverBase`/`CoverEdge` setters from sending the recalculation message
                        // twice.
                        if (!_isNotificationToCalculateHefHminCminAndSminHandled)
                        {
                            //triggerworkflow to calculateHefHminCminAndSminHandled
                            _isNotificationToCalculateHefHminCminAndSminHandled = true;
                        }

                        // Condition 6 enables both cover inputs and defaults them by design unit:
                        // 0.25 when `CurrentDesignUnit` is 1, otherwise 7. Every other condition
                        // disables them and sets 3. Example: unit 2 with condition 6 gives covers
                        // of 7; condition 1 gives 3 in either unit.
                        if (value.Value == 6)
                        {
                            IsCoverBaseEnable = true;
                            IsCoverEdgeEnable = true;
                            if (Globals.Default.CurrentDesignUnit == 1)
                            {
                                CoverBase = 0.25;
                                CoverEdge = 0.25;
                            }
                            else
                            {
                                CoverBase = 7;
                                CoverEdge = 7;
                            }
                        }
                        else
                        {
                            IsCoverBaseEnable = false;
                            IsCoverEdgeEnable = false;
                            CoverBase = 3;
                            CoverEdge = 3;
                        }

                        if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                        {
                            BaseMounted.Instance._baseMountedBusinessObject.SelectedBaseCondition = value;
                        }

                        if (_isNotificationToCalculateHefHminCminAndSminHandled)
                        {
                            Messenger.Default.Send(true, "ChangesTriggeredForCastInPlaceBolts");
                            _isNotificationToCalculateHefHminCminAndSminHandled = false;
                        }
                    }
                    RaisePropertyChanged("SelectedBaseCondition");
                }
            }
            get
            {
                return _selectedBaseCondition;
            }
        }
        /// <summary>
        /// A new value is rounded to two decimals, then raised to at least 0.25, stored and passed
        /// to the 3D holder. Example: 0.1 becomes 0.25 and 3.456 becomes 3.46. The remaining steps
        /// run even when the value is unchanged: notify, write to the business object, validate,
        /// publish, and send the recalculation message unless suppressed.
        /// </summary>
        public double CoverBase
        {
            set
            {
                if (value != _coverBase)
                {
                    value = Math.Round(value, 2);
                    value = ValueforCustom(value);
                    _coverBase = value;
                    userControl3DBME.Instance._bMEValuesTo3D.CoverBase = value;
                }
                // Notifying after the adjustment makes the bound field re-read the stored value,
                // so an input of 0.1 is displayed as 0.25.
                RaisePropertyChanged("CoverBase");
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    BaseMounted.Instance._baseMountedBusinessObject.CoverBase = value;
                }
                // Validation receives the adjusted value, so the 0.25 floor is applied before the
                // validator sees the number.
                var errors = RectangularSlabValidations.ValidateCoverBase(value);
                _PropertyErrors["CoverBase"] = errors.Result.ErrorMessages;
                ErrorsChanged(this, new DataErrorsChangedEventArgs("CoverBase"));
                Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errors.Result.Key, errors.Result.Errorparamters, errors.Result.Value));
                //rapid maximize and minize issue fix
                if (!_isNotificationToCalculateHefHminCminAndSminHandled)
                {
                    Messenger.Default.Send(true, "ChangesTriggeredForCastInPlaceBolts");
                }
            }
            get
            {
                return _coverBase;
            }
        }
        public bool IsCoverBaseVisible
        {
            set
            {
                if (value != _isCoverBaseVisible)
                {
                    _isCoverBaseVisible = value;
                }
                RaisePropertyChanged("IsCoverBaseVisible");
            }
            get
            {
                return _isCoverBaseVisible;
            }
        }
        public bool IsCoverBaseEnable
        {
            set
            {
                if (value != _isCoverBaseEnable)
                {
                    _isCoverBaseEnable = value;
                }
                RaisePropertyChanged("IsCoverBaseEnable");
            }
            get
            {
                return _isCoverBaseEnable;
            }
        }
        /// <summary>
        /// Same rounding, 0.25 floor, validation and message rule as `CoverBase`. The one
        /// difference is that the 3D holder is updated on every assignment, including unchanged
        /// ones.
        /// </summary>
        public double CoverEdge
        {
            set
            {
                if (value != _coverEdge)
                {
                    // Round first, then floor: 0.2 becomes 0.2 after rounding, then 0.25.
                    value = Math.Round(value, 2);
                    value = ValueforCustom(value);
                    _coverEdge = value;
                }
                RaisePropertyChanged("CoverEdge");
                userControl3DBME.Instance._bMEValuesTo3D.CoverEdge = value;
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    BaseMounted.Instance._baseMountedBusinessObject.CoverEdge = value;
                }

                var errors = RectangularSlabValidations.ValidateCoverEdge(value);
                _PropertyErrors["CoverEdge"] = errors.Result.ErrorMessages;
                ErrorsChanged(this, new DataErrorsChangedEventArgs("CoverEdge"));
                Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errors.Result.Key, errors.Result.Errorparamters, errors.Result.Value));
                //rapid maximize and minize issue fix
                if (!_isNotificationToCalculateHefHminCminAndSminHandled)
                {
                    Messenger.Default.Send(true, "ChangesTriggeredForCastInPlaceBolts");
                }
            }
            get
            {
                return _coverEdge;
            }
        }
        public bool IsBaseConditionEnable
        {
            set
            {
                if (value != _isBaseConditionEnable)
                {
                    _isBaseConditionEnable = value;
                }
                RaisePropertyChanged("IsBaseConditionEnable");
            }
            get
            {
                return _isBaseConditionEnable;
            }
        }
        public bool IsCoverEdgeEnable
        {
            set
            {
                if (value != _isCoverEdgeEnable)
                {
                    _isCoverEdgeEnable = value;
                }
                RaisePropertyChanged("IsCoverEdgeEnable");
            }
            get
            {
                return _isCoverEdgeEnable;
            }
        }
        public bool IsCoverEdgeVisible
        {
            set
            {
                if (value != _isCoverEdgeVisible)
                {
                    _isCoverEdgeVisible = value;
                }
                RaisePropertyChanged("IsCoverEdgeVisible");
            }
            get
            {
                return _isCoverEdgeVisible;
            }
        }
        /// <summary>
        /// Applies the lower bound shared by both cover inputs: anything below 0.25, including zero
        /// and negatives, becomes 0.25. There is no upper bound. NaN fails the comparison and
        /// passes through unchanged.
        /// </summary>
        private double ValueforCustom(double value)
        {
            double result = value;
            try
            {
                if (value < 0.25)
                    result = 0.25;
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while converting CoverBase/CoverEdge value for custom selection", ex);
            }
            return result;
        }
        public int DefaultIndex { get; set; }

        /// <summary>
        /// Re-picks `SelectedType` by the current `Value`, or 1 on first load, every time the list
        /// is assigned. On first load this also sets `Strength` to that type's minimum, through the
        /// `SelectedType` setter.
        /// </summary>
        public ObservableCollection<BaseMaterialType> Types
        {
            set
            {
                if (value != _types)
                {
                    _types = value;
                }
                SelectedType = _types.Where(a => a.Value == (SelectedType != null ? SelectedType.Value : 1))
                                .Select(a => a).FirstOrDefault();
                RaisePropertyChanged("Types");
            }
            get
            {
                return _types;
            }
        }

        /// <summary>
        /// Stores and notifies on every call. Outside a language reload it resets `Strength` to the
        /// type's minimum and mirrors the type to the 3D holder and business object. The field is
        /// assigned before `Strength` is set, so `ValidateStrength` checks the new strength against
        /// the new type. A null value throws at `StrengthMinimum`.
        /// </summary>
        public BaseMaterialType? SelectedType
        {
            set
            {
                if (value != _selectedType)
                {
                    _selectedType = value;
                }
                RaisePropertyChanged("SelectedType");
                if (!isLangChange)
                {
                    Strength = value.StrengthMinimum;
                    userControl3DBME.Instance._bMEValuesTo3D.SelectedBaseMaterialType = value;

                    if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                    {
                        BaseMounted.Instance._baseMountedBusinessObject.SelectedBaseMaterialType = value;
                    }
                }
            }
            get
            {
                return _selectedType;
            }
        }

        /// <summary>
        /// Stores the list without selecting anything on first load, so `SelectedState` stays null
        /// until a load-state message or the user picks one. During a language reload with an
        /// existing selection, it re-picks by string `Value`. It then writes to the business object
        /// directly, because the `SelectedState` setter skips that step while the flag is raised.
        /// </summary>
        public ObservableCollection<State> States
        {
            set
            {
                _states = value;
                if (isLangChange && _states != null && _states.Count > 0 && SelectedState != null)
                {
                    SelectedState = _states.FirstOrDefault(a => a.Value == (SelectedState?.Value ?? "1"));
                    BaseMounted.Instance._baseMountedBusinessObject.SelectedState = SelectedState;
                }
                RaisePropertyChanged("States");
            }
            get
            {
                return _states;
            }
        }

        /// <summary>
        /// Last load state received by `OnSelectedLoadStateReceived`; while it is null,
        /// `SelectedState` skips its load-state validation.
        /// </summary>
        public LoadState SelectedLoadState { get; set; }

        /// <summary>
        /// Has no equality guard, so every assignment notifies and, outside a language reload,
        /// re-validates and re-applies visibility. The state value must convert to an integer: a
        /// non-numeric string throws `FormatException`, and null throws at `.Value`.
        /// </summary>
        public State? SelectedState
        {
            set
            {
                _selectedState = value;
                RaisePropertyChanged("SelectedState");
                if (isLangChange == false)
                {
                    userControl3DBME.Instance._bMEValuesTo3D.SelectedState = value;
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                    {
                        BaseMounted.Instance._baseMountedBusinessObject.SelectedState = value;
                    }

                    // When a load state is known, its validation result replaces the
                    // "SelectedState" entry. The same suffix as the message handler is appended to
                    // the published key.
                    if (SelectedLoadState != null)
                    {
                        var errorMessages = RectangularSlabValidations.ValidateSelectedLoadState(value, SelectedLoadState);
                        _PropertyErrors[nameof(SelectedState)] = errorMessages.Result.ErrorMessages;
                        ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(SelectedState)));
                        Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errorMessages.Result.Key + nameof(SelectedLoadState), errorMessages.Result.Value));
                    }

                    // State 2 shows the supplemental option; any other state hides it and forces
                    // `IsSupplemental` to false, which also clears it in the 3D holder and
                    // business object. Independently, state 1 is the only one that shows the edge
                    // selector. Example: state "2" shows supplemental and hides edge.
                    if (Convert.ToInt32(value.Value) == 2)
                    {
                        IsSupplementalVisible = true;
                    }
                    else
                    {
                        IsSupplementalVisible = false;
                        IsSupplemental = false;
                    }
                    if (Convert.ToInt32(value.Value) == 1)
                    {
                        IsEdgeVisible = true;
                    }
                    else
                    {
                        IsEdgeVisible = false;
                    }
                }
            }
            get
            {
                return _selectedState;
            }
        }
        /// <summary>
        /// During a language reload, re-picks the edge by `Value` (default 1) and writes it to the
        /// business object directly, since the `SelectedEdge` setter skips pushes under the flag.
        /// On first load no edge is selected here.
        /// </summary>
        public ObservableCollection<Edge> Edges
        {
            set
            {
                if (value != _edges)
                {
                    _edges = value;
                }
                if (isLangChange && Edges != null && Edges.Count > 0)
                {
                    SelectedEdge = _edges.FirstOrDefault(a => a.Value == (SelectedEdge?.Value ?? 1));
                    BaseMounted.Instance._baseMountedBusinessObject.SelectedEdge = SelectedEdge;
                }
                RaisePropertyChanged("Edges");
            }
            get
            {
                return _edges;
            }
        }

        /// <summary>
        /// Notifies on every call but mirrors to the 3D holder and business object only outside a
        /// language reload; the collection setter covers the business object during reloads.
        /// </summary>
        public Edge? SelectedEdge
        {
            set
            {
                if (value != _selectedEdge)
                {
                    _selectedEdge = value;
                }
                RaisePropertyChanged("SelectedEdge");
                if (!isLangChange)
                {
                    userControl3DBME.Instance._bMEValuesTo3D.SelectedEdge = value;
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                    {
                        BaseMounted.Instance._baseMountedBusinessObject.SelectedEdge = value;
                    }
                }
            }
            get
            {
                return _selectedEdge;
            }
        }

        public bool IsEdgeVisible
        {
            set
            {
                if (value != _isEdgeVisible)
                {
                    _isEdgeVisible = value;
                }
                RaisePropertyChanged("IsEdgeVisible");
            }
            get
            {
                return _isEdgeVisible;
            }
        }
        /// <summary>
        /// Unlike most selections, it mirrors to the 3D holder and business object on every call,
        /// even during a language reload. `SelectedState` relies on this when it forces the value
        /// to false.
        /// </summary>
        public bool IsSupplemental
        {
            set
            {
                if (value != _isSupplemental)
                {
                    _isSupplemental = value;
                }
                RaisePropertyChanged("IsSupplemental");
                userControl3DBME.Instance._bMEValuesTo3D.IsSupplemental = value;
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    BaseMounted.Instance._baseMountedBusinessObject.IsSupplemental = value;
                }
            }
            get
            {
                return _isSupplemental;
            }
        }
        public bool IsSupplementalVisible
        {
            set
            {
                if (value != _issupplementalVisible)
                {
                    _issupplementalVisible = value;
                }
                RaisePropertyChanged("IsSupplementalVisible");
            }
            get
            {
                return _issupplementalVisible;
            }
        }
        /// <summary>
        /// Same reload pattern as `Edges`: only a language reload re-picks by `Value` (default 1)
        /// and pushes the result to the business object itself.
        /// </summary>
        public ObservableCollection<SpacingTension> SpacingTensions
        {
            set
            {
                if (value != _spacingTensions)
                {
                    _spacingTensions = value;
                }
                if (isLangChange && _spacingTensions != null && _spacingTensions.Count > 0)
                {
                    SelectedSpacingTension = _spacingTensions.Where(a => a.Value == (SelectedSpacingTension != null ? SelectedSpacingTension.Value : 1))
                                    .Select(a => a).FirstOrDefault();
                    BaseMounted.Instance._baseMountedBusinessObject.SelectedSpacingTension = SelectedSpacingTension;
                }
                RaisePropertyChanged("SpacingTensions");
            }
            get
            {
                return _spacingTensions;
            }
        }

        /// <summary>
        /// Mirrors to the 3D view and business object only outside a language reload.
        /// </summary>
        public SpacingTension? SelectedSpacingTension
        {
            set
            {
                if (value != _selectedSpacingTension)
                {
                    _selectedSpacingTension = value;
                }
                RaisePropertyChanged("SelectedSpacingTension");
                if (!isLangChange)
                {
                    userControl3DBME.Instance._bMEValuesTo3D.SelectedSpacingTension = value;
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                    {
                        BaseMounted.Instance._baseMountedBusinessObject.SelectedSpacingTension = value;
                    }
                }
            }
            get
            {
                return _selectedSpacingTension;
            }
        }

        /// <summary>
        /// Same reload-only re-selection as `SpacingTensions`, with the shear list.
        /// </summary>
        public ObservableCollection<SpacingShear> SpacingShears
        {
            set
            {
                if (value != _spacingShears)
                {
                    _spacingShears = value;
                }
                if (isLangChange && _spacingShears != null && _spacingShears.Count > 0)
                {
                    SelectedSpacingShear = _spacingShears.Where(a => a.Value == (SelectedSpacingShear != null ? SelectedSpacingShear.Value : 1))
                                    .Select(a => a).FirstOrDefault();
                    BaseMounted.Instance._baseMountedBusinessObject.SelectedSpacingShear = SelectedSpacingShear;
                }
                RaisePropertyChanged("SpacingShears");
            }
            get
            {
                return _spacingShears;
            }
        }

        /// <summary>
        /// Mirrors to the 3D view and business object only outside a language reload.
        /// </summary>
        public SpacingShear? SelectedSpacingShear
        {
            set
            {
                if (value != _selectedSpacingShear)
                {
                    _selectedSpacingShear = value;
                }
                RaisePropertyChanged("SelectedSpacingShear");
                if (!isLangChange)
                {
                    userControl3DBME.Instance._bMEValuesTo3D.SelectedSpacingShear = value;
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                    {
                        BaseMounted.Instance._baseMountedBusinessObject.SelectedSpacingShear = value;
                    }
                }
            }
            get
            {
                return _selectedSpacingShear;
            }
        }
        /// <summary>
        /// Always re-picks the range by `ID`, keeping the current one or defaulting to `ID` 4, on
        /// first load as well as on reload.
        /// </summary>
        public ObservableCollection<TemperatureRange> TemperatureRanges
        {
            set
            {
                if (value != _temperatureRanges)
                {
                    _temperatureRanges = value;
                }
                SelectedTemperatureRange = _temperatureRanges.FirstOrDefault(a => a.ID == (SelectedTemperatureRange != null ? SelectedTemperatureRange.ID : 4));
                RaisePropertyChanged("TemperatureRanges");
            }
            get
            {
                return _temperatureRanges;
            }
        }

        /// <summary>
        /// Outside a language reload, short/long-term inputs are enabled only when the range `ID`
        /// is 4 and the temperature group is enabled. Example: `ID` 4 with an adhesive anchor
        /// enables them, and `ID` 2 disables them. `LoadValues` assigns `TemperatureRanges` before
        /// it enables the temperature group, so the first evaluation still sees the flag false.
        /// </summary>
        public TemperatureRange? SelectedTemperatureRange
        {
            set
            {
                if (value != _selectedTemperatureRange)
                {
                    _selectedTemperatureRange = value;
                }
                RaisePropertyChanged("SelectedTemperatureRange");
                if (!isLangChange)
                {
                    userControl3DBME.Instance._bMEValuesTo3D.SelectedTemperatureRange = value;
                    if (_selectedTemperatureRange != null && _selectedTemperatureRange.ID == 4 && IsTemperatureServiceRangeGroupEnabled)
                    {
                        IsShortTermLongTermEnabled = true;
                    }
                    else
                    {
                        IsShortTermLongTermEnabled = false;
                    }
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                    {
                        BaseMounted.Instance._baseMountedBusinessObject.SelectedTemperatureRange = value;
                    }
                }
            }
            get
            {
                return _selectedTemperatureRange;
            }
        }
        /// <summary>
        /// The list is replaced, and a reload re-selection made, only when a different list
        /// instance arrives. On first load no method is selected, so the first user choice goes
        /// through without confirmation.
        /// </summary>
        public ObservableCollection<Method> Methods
        {
            set
            {
                if (value != _methods)
                {
                    _methods = value;
                    if (isLangChange && _methods != null && _methods.Count > 0)
                    {
                        SelectedMethod = _methods.Where(a => a.Value == (SelectedMethod != null ? SelectedMethod.Value : 1))
                                        .Select(a => a).FirstOrDefault();
                        BaseMounted.Instance._baseMountedBusinessObject.SelectedMethod = SelectedMethod;
                    }
                }
                RaisePropertyChanged("Methods");
            }
            get
            {
                return _methods;
            }
        }
        public Method? PreviousSelectedMethod
        {
            set
            {
                if (value != _previousSelectedMethod)
                {
                    _previousSelectedMethod = value;
                }
                RaisePropertyChanged("PreviousSelectedMethod");
            }
            get
            {
                return _previousSelectedMethod;
            }
        }

        /// <summary>
        /// Takes one of three paths. During a language reload it only stores and notifies. Before
        /// the control is loaded, or with no previous method, it stores, notifies and mirrors to
        /// the 3D holder and business object synchronously. Once loaded with a previous method, a
        /// change is stored tentatively and confirmed through a Yes/No dialog. Assigning the same
        /// instance returns without notification on every path.
        /// </summary>
        public Method? SelectedMethod
        {
            set
            {
                var selectedValue = value;
                if (!isLangChange)
                {
                    if (_IsUserControlLoaded == true && _selectedMethod != null)
                    {
                        var originalValue = _selectedMethod;
                        if (selectedValue == _selectedMethod)
                        {
                            return;
                        }
                        else
                        {
                            _selectedMethod = selectedValue;
                        }
                        // Blocks until the user answers. The new value is already in
                        // `_selectedMethod` during the dialog, so any getter read meanwhile sees
                        // it.
                        var alertResult = WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.DrillWarning, WPFMessageBoxButtons.YesNo);
                        switch (alertResult)
                        {
                            case WPFMessageBoxResult.Yes:
                                RaisePropertyChanged("SelectedMethod");
                                {
                                    userControl3DBME.Instance._bMEValuesTo3D.SelectedMethod = selectedValue;
                                }
                                // The business object write runs on a thread-pool task, so it may
                                // complete after the `Method?` message below is sent; receivers of
                                // that message cannot rely on the business object already holding
                                // the method.
                                Task.Run(() =>
                                {
                                    if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                                    {
                                        BaseMounted.Instance._baseMountedBusinessObject.SelectedMethod = selectedValue;
                                    }
                                });
                                Messenger.Default.Send<Method?>(selectedValue);
                                break;
                            case WPFMessageBoxResult.No:
                                // The revert is queued on the dispatcher instead of done inline,
                                // so it runs after the current setter call has returned and the
                                // bound selector re-reads the restored method.
                                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    _selectedMethod = originalValue;
                                    RaisePropertyChanged("SelectedMethod");
                                }), DispatcherPriority.Send);
                                break;
                            case WPFMessageBoxResult.Cancel:
                                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    _selectedMethod = originalValue;
                                    RaisePropertyChanged("SelectedMethod");
                                }), DispatcherPriority.Send);
                                break;
                            default:
                                break;
                        }
                        return;
                    }
                    // Path for the initial load or the first selection: no prompt and no message
                    // broadcast, only mirroring.
                    if (selectedValue == _selectedMethod)
                    {
                        return;
                    }
                    _selectedMethod = selectedValue;
                    RaisePropertyChanged("SelectedMethod");
                    {
                        userControl3DBME.Instance._bMEValuesTo3D.SelectedMethod = selectedValue;
                    }
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                    {
                        BaseMounted.Instance._baseMountedBusinessObject.SelectedMethod = selectedValue;
                    }
                }
                else
                {
                    if (selectedValue == _selectedMethod)
                    {
                        return;
                    }
                    _selectedMethod = selectedValue;
                    RaisePropertyChanged("SelectedMethod");
                }
            }
            get
            {
                return _selectedMethod;
            }
        }

        /// <summary>
        /// Always re-picks the direction by `Value`, defaulting to 1.
        /// </summary>
        public ObservableCollection<Direction> Directions
        {
            set
            {
                if (value != _directions)
                {
                    _directions = value;
                }

                SelectedDirection = _directions.Where(a => a.Value == (SelectedDirection != null ? SelectedDirection.Value : 1))
                                .Select(a => a).FirstOrDefault();
                RaisePropertyChanged("Directions");
            }
            get
            {
                return _directions;
            }
        }

        /// <summary>
        /// Outside a language reload it updates the 3D holder directly and writes the business
        /// object from a thread-pool task, so that write can land after this setter returns.
        /// </summary>
        public Direction? SelectedDirection
        {
            set
            {
                if (value != _selectedDirection)
                {
                    _selectedDirection = value;
                }
                RaisePropertyChanged("SelectedDirection");
                if (!isLangChange)
                {
                    userControl3DBME.Instance._bMEValuesTo3D.SelectedDirection = value;
                    Task.Run(() =>
                    {
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                        {
                            BaseMounted.Instance._baseMountedBusinessObject.SelectedDirection = value;
                        }
                    });
                }
            }
            get
            {
                return _selectedDirection;
            }
        }
        /// <summary>
        /// Reload-only re-selection as for `Edges`, except hole condition values are strings, so
        /// the default match is "1".
        /// </summary>
        public ObservableCollection<HoleCondition> HoleConditions
        {
            set
            {
                if (value != _holeConditions)
                {
                    _holeConditions = value;
                }
                if (isLangChange && _holeConditions != null && _holeConditions.Count > 0)
                {
                    SelectedHoleCondition = _holeConditions.Where(a => a.Value == (SelectedHoleCondition != null ? SelectedHoleCondition.Value : "1"))
                                .Select(a => a).FirstOrDefault();
                    BaseMounted.Instance._baseMountedBusinessObject.SelectedHoleCondition = SelectedHoleCondition;
                }
                RaisePropertyChanged("HoleConditions");
            }
            get
            {
                return _holeConditions;
            }
        }

        /// <summary>
        /// Same confirmation scheme as `SelectedMethod`: once the control is loaded and a condition
        /// already exists, a change is stored tentatively and a Yes/No dialog decides. The change
        /// is kept and broadcast as a `HoleCondition?` message, or the original is restored through
        /// the dispatcher. The silent path notifies and mirrors even when the value is unchanged.
        /// The closing log line is skipped when the same instance is reassigned after loading.
        /// </summary>
        public HoleCondition? SelectedHoleCondition
        {
            set
            {
                var selectedValue = value;
                if (!isLangChange)
                {
                    if (_IsUserControlLoaded && _selectedHoleCondition != null)
                    {
                        var originalValue = _selectedHoleCondition;

                        Logger.InfoAsync("Start SelectedHoleCondition - Popup issue StartTime - UserControlLoaded" + _IsUserControlLoaded.ToString() + originalValue?.ToString());
                        if (selectedValue == _selectedHoleCondition)
                        {
                            return;
                        }
                        else
                        {
                            _selectedHoleCondition = selectedValue;
                        }
                        var alertResult = WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.SelectedHoleConditionWarning, WPFMessageBoxButtons.YesNo);
                        switch (alertResult)
                        {
                            case WPFMessageBoxResult.Yes:
                                RaisePropertyChanged("SelectedHoleCondition");
                                {
                                    userControl3DBME.Instance._bMEValuesTo3D.SelectedHoleCondition = selectedValue;
                                }
                                // As with `SelectedMethod`, the business object is written on a
                                // thread-pool task and may trail the message sent next.
                                Task.Run(() =>
                                {
                                    if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                                    {
                                        BaseMounted.Instance._baseMountedBusinessObject.SelectedHoleCondition = selectedValue;
                                    }
                                });
                                Messenger.Default.Send<HoleCondition?>(selectedValue);
                                break;
                            case WPFMessageBoxResult.No:
                                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    _selectedHoleCondition = originalValue;
                                    RaisePropertyChanged("SelectedHoleCondition");
                                }), DispatcherPriority.Send);
                                break;
                            case WPFMessageBoxResult.Cancel:
                                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    _selectedHoleCondition = originalValue;
                                    RaisePropertyChanged("SelectedHoleCondition");
                                }), DispatcherPriority.Send);
                                break;
                            default:
                                break;
                        }
                        Logger.InfoAsync("Start SelectedHoleCondition - Popup issue EndTime - UserControlLoaded" + _IsUserControlLoaded.ToString() + originalValue?.ToString());
                    }
                    else
                    {
                        if (selectedValue != _selectedHoleCondition)
                        {
                            _selectedHoleCondition = selectedValue;
                        }
                        RaisePropertyChanged("SelectedHoleCondition");
                        {
                            userControl3DBME.Instance._bMEValuesTo3D.SelectedHoleCondition = selectedValue;
                        }
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                        {
                            BaseMounted.Instance._baseMountedBusinessObject.SelectedHoleCondition = selectedValue;
                        }
                    }
                }
                else
                {
                    if (selectedValue != _selectedHoleCondition)
                    {
                        _selectedHoleCondition = selectedValue;
                    }
                    RaisePropertyChanged("SelectedHoleCondition");
                }
                Logger.InfoAsync("End SelectedHoleCondition - Popup issue EndTime - UserControlLoaded" + _IsUserControlLoaded.ToString());
            }
            get
            {
                return _selectedHoleCondition;
            }
        }

        /// <summary>
        /// Stores, validates against the currently selected material type, then notifies and
        /// mirrors. The error entry is replaced before notification so the bound field shows the
        /// new state. It runs on every call, including the self-assignment made during a language
        /// reload.
        /// </summary>
        public double Strength
        {
            set
            {
                if (value != _strength)
                {
                    _strength = value;
                }
                var errorMessage = CommonValidations.ValidateStrength(value, SelectedType);
                _PropertyErrors["Strength"] = errorMessage.Result.ErrorMessages;
                ErrorsChanged(this, new DataErrorsChangedEventArgs("Strength"));

                RaisePropertyChanged("Strength");
                userControl3DBME.Instance._bMEValuesTo3D.BaseMaterialStrength = value;
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    BaseMounted.Instance._baseMountedBusinessObject.BaseMaterialStrength = value;
                }

                // The published key gets "Strength" appended to keep strength warnings distinct
                // from other results of the same validator.
                Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errorMessage.Result.Key + nameof(Strength), errorMessage.Result.Value));
            }
            get
            {
                return _strength;
            }
        }
        /// <summary>
        /// Not validated here; the value is mirrored to the 3D holder and business object on every
        /// call, including 0 when the pad is switched off.
        /// </summary>
        public double PadStrength
        {
            set
            {
                if (value != _padStrength)
                {
                    _padStrength = value;
                }
                RaisePropertyChanged("PadStrength");
                userControl3DBME.Instance._bMEValuesTo3D.PadStrength = value;
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    BaseMounted.Instance._baseMountedBusinessObject.PadStrength = value;
                }
            }
            get
            {
                return _padStrength;
            }
        }

        /// <summary>
        /// Checking the housekeeping pad enables pad strength and anchor-to, and sets pad strength
        /// to 2500; unchecking disables both and sets it to 0. Pad strength reaches the business
        /// object synchronously through its setter, while the checked flag itself is written there
        /// from a thread-pool task. The "OnHouseKeepingPadChange" message carries the new value;
        /// notification is raised last.
        /// </summary>
        public bool IsHouseKeepingPadChecked
        {
            set
            {
                if (value != _isHouseKeepingPadChecked)
                {
                    _isHouseKeepingPadChecked = value;
                }
                userControl3DBME.Instance._bMEValuesTo3D.IsHouseKeepingPadChecked = value;
                if (value)
                {
                    IsPadStrengthEnabled = true;
                    IsAnchorToEnabled = true;
                    PadStrength = 2500;
                }
                else
                {
                    IsPadStrengthEnabled = false;
                    IsAnchorToEnabled = false;
                    PadStrength = 0;
                }
                Task.Run(() =>
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                    {
                        BaseMounted.Instance._baseMountedBusinessObject.IsHouseKeepingPadChecked = value;
                    }
                });
                Messenger.Default.Send(value, "OnHouseKeepingPadChange");
                RaisePropertyChanged("IsHouseKeepingPadChecked");
            }
            get
            {
                return _isHouseKeepingPadChecked;
            }
        }
        public bool IsPadStrengthEnabled
        {
            set
            {
                if (value != _isPadStrengthEnabled)
                {
                    _isPadStrengthEnabled = value;
                }
                RaisePropertyChanged("IsPadStrengthEnabled");
            }
            get
            {
                return _isPadStrengthEnabled;
            }
        }
        public bool IsAnchorToEnabled
        {
            set
            {
                if (value != _isAnchorToEnabled)
                {
                    _isAnchorToEnabled = value;
                }
                RaisePropertyChanged("IsAnchorToEnabled");
            }
            get
            {
                return _isAnchorToEnabled;
            }
        }
        /// <summary>
        /// Always re-picks the anchor-to item by `Value`, defaulting to 1, which also refreshes
        /// `HelpAnchorTo` through the `SelectedAnchorTo` setter.
        /// </summary>
        public ObservableCollection<AnchorTo> AnchorToItems
        {
            set
            {
                if (value != _anchorToItems)
                {
                    _anchorToItems = value;
                }
                SelectedAnchorTo = _anchorToItems.Where(a => a.Value == (SelectedAnchorTo != null ? SelectedAnchorTo.Value : 1))
                             .Select(a => a).FirstOrDefault();
                RaisePropertyChanged("AnchorToItems");
            }
            get
            {
                return _anchorToItems;
            }
        }
        /// <summary>
        /// Logs only real changes but notifies on every call, including for `HelpAnchorTo`. Outside
        /// a language reload it mirrors to the 3D holder, writes the business object from a
        /// thread-pool task, and sends the selected `Value` under "OnAnchorToChange". A null
        /// selection throws at `value.Value` in that path.
        /// </summary>
        public AnchorTo? SelectedAnchorTo
        {
            set
            {
                if (value != _selectedAnchorTo)
                {
                    Logger.DebugAsync("Changing selected anchor to", new Dictionary<string, object>
                    {
                        { "OldValue", _selectedAnchorTo?.Value.ToString() ?? "null" },
                        { "NewValue", value?.Value.ToString() ?? "null" },
                        { "Name", value?.Name ?? "null" }
                    });
                    
                    _selectedAnchorTo = value;
                }
                RaisePropertyChanged("SelectedAnchorTo");
                RaisePropertyChanged("HelpAnchorTo");
                if (!isLangChange)
                {
                    userControl3DBME.Instance._bMEValuesTo3D.SelectedAnchorTo = value;
                    Task.Run(() =>
                    {
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                        {
                            Logger.DebugAsync("Updating business object with selected anchor to");
                            BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorTo = value;
                        }
                    });
                    
                    Logger.DebugAsync("Sending anchor to change notification");
                    Messenger.Default.Send(value.Value, "OnAnchorToChange");
                }
            }
            get
            {
                return _selectedAnchorTo;
            }
        }

        /// <summary>
        /// Mirrored to the 3D view and business object on every call; `OnAnchorTypeReceived` only
        /// toggles whether it is enabled, not its value.
        /// </summary>
        public bool IsAnchorTension
        {
            set
            {
                if (value != _isAnchorTension)
                {
                    _isAnchorTension = value;
                }
                RaisePropertyChanged("IsAnchorTension");
                userControl3DBME.Instance._bMEValuesTo3D.IsAnchorTension = value;
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    BaseMounted.Instance._baseMountedBusinessObject.IsAnchorTension = value;
                }
            }
            get
            {
                return _isAnchorTension;
            }
        }
        /// <summary>
        /// Same unconditional mirroring as `IsAnchorTension`.
        /// </summary>
        public bool IsAnchorShear
        {
            set
            {
                if (value != _isAnchorShear)
                {
                    _isAnchorShear = value;
                }
                RaisePropertyChanged("IsAnchorShear");
                userControl3DBME.Instance._bMEValuesTo3D.IsAnchorShear = value;
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    BaseMounted.Instance._baseMountedBusinessObject.IsAnchorShear = value;
                }
            }
            get
            {
                return _isAnchorShear;
            }
        }
        /// <summary>
        /// The getter strips trailing '°' and 'F' characters, so a stored "120°F" reads as "120".
        /// The setter behaves differently depending on the previous value. If one exists, the input
        /// is trimmed and stored rounded to two decimals: "72.456°F" is stored as "72.46". If there
        /// is none, the input is stored as given. Conversion failures are swallowed, leaving the
        /// stored text unchanged.
        /// </summary>
        public string ShortTerm
        {
            get
            {
                return !String.IsNullOrEmpty(_shortTerm) ? _shortTerm.TrimEnd('°', 'F') : string.Empty;
            }

            set
            {
                try
                {
                    if (value != _shortTerm)
                    {
                        if (!String.IsNullOrEmpty(_shortTerm))
                        {
                            value = (value).TrimEnd('°', 'F');
                            _shortTerm = (Math.Round(Convert.ToDouble(value), 2)).ToString();
                        }
                        else
                        {
                            _shortTerm = value;
                        }
                        // The 3D holder receives the trimmed but unrounded text, while
                        // `_shortTerm` holds the rounded one.
                        userControl3DBME.Instance._bMEValuesTo3D.ShortTerm = value;
                    }
                }
                catch (Exception)
                {
                }
                RaisePropertyChanged("ShortTerm");
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    // Written on every call with the possibly trimmed input, even when the stored
                    // value did not change or conversion failed.
                    BaseMounted.Instance._baseMountedBusinessObject.ShortTerm = value;
                }

                var errorMessage = RectangularSlabValidations.ValidateTemperature(value, "ShortTermTemperatureErrorMessage");
                // The general check raises `ErrorsChanged` before its entry is stored. The limit
                // branch below stores the final entry and raises it again, so listeners end up
                // reading the current list.
                ErrorsChanged(this, new DataErrorsChangedEventArgs("ShortTerm"));
                _PropertyErrors["ShortTerm"] = errorMessage.Result.ErrorMessages;
                Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errorMessage.Result.Key, errorMessage.Result.Errorparamters, errorMessage.Result.Value));
                // The limit check is stored only when the general temperature check above found
                // no errors under "ShortTerm". Limits come from the first
                // adhesive property entry of the selected insert size, but only when the anchor
                // group is 2 and an insert size is chosen; otherwise the check runs without
                // limits.
                if (BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor?.AnchorGroupId == 2 && BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize != null)
                {
                    // No try/catch surrounds this indexer, so an empty adhesive-properties list
                    // throws out of the setter instead of being logged.
                    var insertSize = BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0];
                    errorMessage = CommonValidations.ValidateShortTerm(value, insertSize, "ShortTermLimitErrorMessage");
                    // Example: if the format check left one message, that list is kept and the
                    // limit result is discarded; if it left an empty or null list, the limit
                    // result replaces it.
                    _PropertyErrors["ShortTerm"] = _PropertyErrors["ShortTerm"]?.Count > 0 ? _PropertyErrors["ShortTerm"] : errorMessage.Result.ErrorMessages;
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("ShortTerm"));
                    Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errorMessage.Result.Key, errorMessage.Result.Errorparamters, errorMessage.Result.Value));
                }
                else
                {
                    errorMessage = CommonValidations.ValidateShortTerm(value, null, "ShortTermLimitErrorMessage");
                    _PropertyErrors["ShortTerm"] = _PropertyErrors["ShortTerm"]?.Count > 0 ? _PropertyErrors["ShortTerm"] : errorMessage.Result.ErrorMessages;
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("ShortTerm"));
                    Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errorMessage.Result.Key, errorMessage.Result.Errorparamters, errorMessage.Result.Value));
                }
            }
        }
        /// <summary>
        /// Same trimming and rounding rules as `ShortTerm`: stripped '°'/'F' on read, two-decimal
        /// rounding only when a previous value exists, and silent failure on unparsable input.
        /// </summary>
        public string LongTerm
        {
            get
            {
                return !String.IsNullOrEmpty(_longTerm) ? _longTerm.TrimEnd('°', 'F') : string.Empty;
            }

            set
            {
                try
                {
                    if (value != _longTerm)
                    {
                        if (!String.IsNullOrEmpty(_longTerm))
                        {
                            value = (value).TrimEnd('°', 'F');
                            _longTerm = (Math.Round(Convert.ToDouble(value), 2)).ToString();
                        }
                        else
                        {
                            _longTerm = value;
                        }
                        userControl3DBME.Instance._bMEValuesTo3D.LongTerm = value;
                    }
                }
                catch (Exception)
                {
                }
                RaisePropertyChanged("LongTerm");
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    BaseMounted.Instance._baseMountedBusinessObject.LongTerm = value;
                }
                var errorMessage = RectangularSlabValidations.ValidateTemperature(value, "LongTermTemperatureErrorMessage");
                // As in `ShortTerm`, `ErrorsChanged` is raised again after the limit branch stores
                // the final "LongTerm" entry.
                ErrorsChanged(this, new DataErrorsChangedEventArgs("LongTerm"));
                _PropertyErrors["LongTerm"] = errorMessage.Result.ErrorMessages;
                Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errorMessage.Result.Key, errorMessage.Result.Errorparamters, errorMessage.Result.Value));
                // The limit check result is stored only when the general temperature check found
                // no errors for "LongTerm".
                // Insert limits apply only to anchor group 2 with an insert size chosen.
                if (BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor?.AnchorGroupId == 2 && BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize != null)
                {
                    var insertSize = BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0];
                    errorMessage = CommonValidations.ValidateLongTerm(value, insertSize, "LongTermLimitErrorMessage");
                    _PropertyErrors["LongTerm"] = _PropertyErrors["LongTerm"]?.Count > 0 ? _PropertyErrors["LongTerm"] : errorMessage.Result.ErrorMessages;
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("LongTerm"));
                    Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errorMessage.Result.Key, errorMessage.Result.Errorparamters, errorMessage.Result.Value));

                }
                else
                {
                    errorMessage = CommonValidations.ValidateLongTerm(value, null, "LongTermLimitErrorMessage");
                    _PropertyErrors["LongTerm"] = _PropertyErrors["LongTerm"]?.Count > 0 ? _PropertyErrors["LongTerm"] : errorMessage.Result.ErrorMessages;
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("LongTerm"));
                    Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errorMessage.Result.Key, errorMessage.Result.Errorparamters, errorMessage.Result.Value));
                }
            }
        }
        /// <summary>
        /// Selected location is a plain string, not an item of this list. After a new list arrives,
        /// a non-empty selection is reassigned to itself so the view re-matches it and, outside a
        /// reload, it is mirrored again.
        /// </summary>
        public ObservableCollection<Location> Locations
        {
            set
            {
                if (value != _locations)
                {
                    _locations = value;
                }
                if (!String.IsNullOrEmpty(_selectedLocation))
                {
                    SelectedLocation = _selectedLocation;
                }
                RaisePropertyChanged("Locations");
            }
            get
            {
                return _locations;
            }
        }
        /// <summary>
        /// Notifies on every call; mirrors to the 3D view and business object only outside a
        /// language reload.
        /// </summary>
        public string? SelectedLocation
        {
            set
            {
                if (value != _selectedLocation)
                {
                    _selectedLocation = value;
                }
                RaisePropertyChanged("SelectedLocation");
                if (!isLangChange)
                {
                    userControl3DBME.Instance._bMEValuesTo3D.SelectedLocation = value;
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                    {
                        BaseMounted.Instance._baseMountedBusinessObject.SelectedLocation = value;
                    }
                }
            }
            get
            {
                return _selectedLocation;
            }
        }

        /// <summary>
        /// The 3D holder is updated immediately; the business object write happens on a thread-pool
        /// task.
        /// </summary>
        public bool IsCloslySpaced
        {
            set
            {
                if (value != _isCloslySpaced)
                {
                    _isCloslySpaced = value;
                }
                RaisePropertyChanged("IsCloslySpaced");
                userControl3DBME.Instance._bMEValuesTo3D.IsCloslySpaced = value;
                Task.Run(() =>
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                    {
                        BaseMounted.Instance._baseMountedBusinessObject.IsCloslySpaced = value;
                    }
                });
            }
            get
            {
                return _isCloslySpaced;
            }
        }
        /// <summary>
        /// Notifies and writes only on an actual change. The recalculation is not started here; it
        /// comes from `OnSourceUpdate` with `BMEProperties.IsReducedTorque`, which calls
        /// `TriggerCminCalculation`.
        /// </summary>
        public bool IsReducedTorque
        {
            set
            {
                if (value != _isReducedTorque)
                {
                    _isReducedTorque = value;
                    RaisePropertyChanged("IsReducedTorque");
                    try
                    {
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                        {
                            BaseMounted.Instance._baseMountedBusinessObject.IsReducedTorque = value;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorAsync("Error occured in IsReducedTorque",ex);
                    }
                }
            }
            get
            {
                return _isReducedTorque;
            }
        }
        /// <summary>
        /// No equality guard: every assignment from `SelectedTemperatureRange` re-raises
        /// notification.
        /// </summary>
        public bool IsShortTermLongTermEnabled
        {
            set
            {
                _isShortTermLongTermEnabled = value;
                RaisePropertyChanged("IsShortTermLongTermEnabled");
            }
            get
            {
                return _isShortTermLongTermEnabled;
            }
        }
        /// <summary>
        /// Only stores and notifies. Dependent short/long-term enablement is recomputed when
        /// `SelectedTemperatureRange` is next assigned.
        /// </summary>
        public bool IsTemperatureServiceRangeGroupEnabled
        {
            set
            {
                if (value != _isTemperatureServiceRangeGroupEnabled)
                {
                    _isTemperatureServiceRangeGroupEnabled = value;
                }
                RaisePropertyChanged("IsTemperatureServiceRangeGroupEnabled");
            }
            get
            {
                return _isTemperatureServiceRangeGroupEnabled;
            }
        }
        public bool IsMethodVisible
        {
            set
            {
                if (value != _isMethodVisible)
                {
                    _isMethodVisible = value;
                }
                RaisePropertyChanged("IsMethodVisible");
            }
            get
            {
                return _isMethodVisible;
            }
        }
        public bool IsStateEnabled
        {
            set
            {
                if (value != _isStateEnabled)
                {
                    _isStateEnabled = value;
                }
                RaisePropertyChanged("IsStateEnabled");
            }
            get
            {
                return _isStateEnabled;
            }
        }

        public bool IsCloslyspacedEnabled
        {
            set
            {
                if (value != _isCloslyspacedEnabled)
                {
                    _isCloslyspacedEnabled = value;
                }
                RaisePropertyChanged("IsCloslyspacedEnabled");
            }
            get
            {
                return _isCloslyspacedEnabled;
            }
        }
        public bool IsAnchorTensionEnabled
        {
            set
            {
                if (value != _isAnchorTensionEnabled)
                {
                    _isAnchorTensionEnabled = value;
                }
                RaisePropertyChanged("IsAnchorTensionEnabled");
            }
            get
            {
                return _isAnchorTensionEnabled;
            }
        }
        public bool IsAnchorShearEnabled
        {
            set
            {
                if (value != _isAnchorShearEnabled)
                {
                    _isAnchorShearEnabled = value;
                }
                RaisePropertyChanged("IsAnchorShearEnabled");
            }
            get
            {
                return _isAnchorShearEnabled;
            }
        }
        /// <summary>
        /// Mirrors the rooftop flag (business object via a thread-pool task) and keeps
        /// `Is_EQ_Location_RooftopFieldsEnable` equal to it, so building dimensions are editable
        /// only for rooftop locations.
        /// </summary>
        public bool Is_EQ_Location_Rooftop
        {
            get
            {
                return _is_EQ_Location_Rooftop;
            }
            set
            {
                if (value != _is_EQ_Location_Rooftop)
                {
                    _is_EQ_Location_Rooftop = value;
                }
                RaisePropertyChanged("Is_EQ_Location_Rooftop");
                userControl3DBME.Instance._bMEValuesTo3D.Is_EQ_Location_Rooftop = value;
                Task.Run(() =>
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                    {
                        BaseMounted.Instance._baseMountedBusinessObject.Is_EQ_Location_Rooftop = value;
                    }
                });
                if (value)
                {
                    Is_EQ_Location_RooftopFieldsEnable = true;
                }
                else
                {
                    Is_EQ_Location_RooftopFieldsEnable = false;
                }
            }
        }
        public bool Is_EQ_Location_Rooftop_Enabled
        {
            get
            {
                return _is_EQ_Location_Rooftop_Enabled;
            }
            set
            {
                if (value != _is_EQ_Location_Rooftop_Enabled)
                {
                    _is_EQ_Location_Rooftop_Enabled = value;
                }
                RaisePropertyChanged("Is_EQ_Location_Rooftop_Enabled");
            }
        }
        /// <summary>
        /// Every call notifies, mirrors to the 3D holder, validates and publishes under a key with
        /// "BuildingLength" appended, then writes the business object. No rounding or floor is
        /// applied, unlike the cover inputs.
        /// </summary>
        public double BuildingLength
        {
            get
            {
                return _buildingLength;
            }
            set
            {
                if (value != _buildingLength)
                {
                    _buildingLength = value;
                }
                RaisePropertyChanged("BuildingLength");
                userControl3DBME.Instance._bMEValuesTo3D.BuildingLength = value;
                var errorMessage = BaseMountedValidations.ValidateBuildingLengthValue(value);
                _PropertyErrors["BuildingLength"] = errorMessage.Result.ErrorMessages;
                ErrorsChanged(this, new DataErrorsChangedEventArgs("BuildingLength"));
                Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errorMessage.Result.Key + nameof(BuildingLength), errorMessage.Result.Value));
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    BaseMounted.Instance._baseMountedBusinessObject.BuildingLength = value;
                }
            }
        }
        public bool Is_EQ_Location_RooftopFieldsEnable
        {
            get
            {
                return _is_EQ_Location_RooftopFieldsEnable;
            }
            set
            {
                if (value != _is_EQ_Location_RooftopFieldsEnable)
                {
                    _is_EQ_Location_RooftopFieldsEnable = value;
                }
                RaisePropertyChanged("Is_EQ_Location_RooftopFieldsEnable");
            }
        }
        /// <summary>
        /// Same flow as `BuildingLength`, using the width validator and a key with "BuildingWidth"
        /// appended.
        /// </summary>
        public double BuildingWidth
        {
            get
            {
                return _buildingWidth;
            }
            set
            {
                if (value != _buildingWidth)
                {
                    _buildingWidth = value;
                }
                RaisePropertyChanged("BuildingWidth");
                userControl3DBME.Instance._bMEValuesTo3D.BuildingWidth = value;
                var errorMessage = BaseMountedValidations.ValidateBuildingWidthValue(value);
                _PropertyErrors["BuildingWidth"] = errorMessage.Result.ErrorMessages;
                ErrorsChanged(this, new DataErrorsChangedEventArgs("BuildingWidth"));
                Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errorMessage.Result.Key + nameof(BuildingWidth), errorMessage.Result.Value));
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    BaseMounted.Instance._baseMountedBusinessObject.BuildingWidth = value;
                }
            }
        }
        /// <summary>
        /// Same flow as `BuildingLength`, using the mean-roof validator and a key with
        /// "MeanRoofHeight" appended.
        /// </summary>
        public double MeanRoofHeight
        {
            get
            {
                return _meanRoofHeight;
            }
            set
            {
                if (value != _meanRoofHeight)
                {
                    _meanRoofHeight = value;
                }
                RaisePropertyChanged("MeanRoofHeight");
                userControl3DBME.Instance._bMEValuesTo3D.MeanRoofHeight = value;
                var errorMessage = BaseMountedValidations.ValidateMeanRoofValue(value);
                _PropertyErrors["MeanRoofHeight"] = errorMessage.Result.ErrorMessages;
                ErrorsChanged(this, new DataErrorsChangedEventArgs("MeanRoofHeight"));
                Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errorMessage.Result.Key + nameof(MeanRoofHeight), errorMessage.Result.Value));
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    BaseMounted.Instance._baseMountedBusinessObject.MeanRoofHeight = value;
                }
            }
        }
        /// <summary>
        /// Same flow as `BuildingLength`, using the elevation validator and a key with
        /// "EquipmentElevation" appended.
        /// </summary>
        public double EquipmentElevation
        {
            get
            {
                return _equipmentElevation;
            }
            set
            {
                if (value != _equipmentElevation)
                {
                    _equipmentElevation = value;
                }
                RaisePropertyChanged("EquipmentElevation");
                userControl3DBME.Instance._bMEValuesTo3D.EquipmentElevation = value;
                var errorMessage = BaseMountedValidations.ValidateEquipmentElevationValue(value);
                _PropertyErrors["EquipmentElevation"] = errorMessage.Result.ErrorMessages;
                ErrorsChanged(this, new DataErrorsChangedEventArgs("EquipmentElevation"));
                Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errorMessage.Result.Key  + nameof(EquipmentElevation), errorMessage.Result.Value));
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    BaseMounted.Instance._baseMountedBusinessObject.EquipmentElevation = value;
                }
            }
        }

        /// <summary>
        /// Read from the localized texts on every get, so the displayed help follows the current
        /// language once change notification is raised.
        /// </summary>
        public string HelpHouseKeepingPadToggle
        {
            get
            {
                return LocalizedText.HelpHouseKeepingPadToggle;
            }
        }
        /// <summary>
        /// Joins the slab and pad help texts with a blank line between them.
        /// </summary>
        public string HelpAnchorTo
        {
            get
            {
                return LocalizedText.HelpAnchorToSlab + "\n\n" + LocalizedText.HelpAnchorToPad;
            }
        }
        #endregion General

        /// <summary>
        /// Fills every list and sets the initial enablement. Order matters. `BaseConditions`
        /// selects condition 1, whose setter disables the cover inputs, and the three enable
        /// assignments afterwards turn them back on. `TemperatureRanges` is set before the
        /// temperature group is enabled. `Methods` and `Locations` are requested with
        /// `DesignPresets.RectangularSlab` as the argument. Any exception stops the remaining steps
        /// and is only logged.
        /// </summary>
        private void LoadValues()
        {
            try
            {
                Logger.DebugAsync("Loading installation values for BME", new Dictionary<string, object>
                {
                    { "DesignMethod", Globals.Default.SelectedDesignMethod.Value },
                    { "IsLanguageChange", isLangChange }
                });
                
                Types = BaseMaterialType.GetTypes();
                AnchorToItems = AnchorTo.GetAnchorToItems();
                States = State.GetStates(false);
                Edges = Edge.GetEdges(Globals.Default.SelectedDesignMethod.Value);
                SpacingTensions = SpacingTension.GetSpacingTensions(Globals.Default.SelectedDesignMethod.Value);
                SpacingShears = SpacingShear.GetSpacingShears(Globals.Default.SelectedDesignMethod.Value);
                TemperatureRanges = TemperatureRange.GetTemperatureRanges();
                Methods = Method.GetMethods(DesignPresets.RectangularSlab);
                Directions = Direction.GetDirections();
                Locations = Location.GetLocations(DesignPresets.RectangularSlab);
                HoleConditions = HoleCondition.GetHoleConditions(Globals.Default.SelectedDesignMethod.Value);
                BaseConditions = BaseCondition.GetBaseConditions();
                // These defaults hold until an anchor-type message adjusts them.
                IsTemperatureServiceRangeGroupEnabled = true;
                IsMethodVisible = true;
                IsAnchorTensionEnabled = true;
                IsAnchorShearEnabled = true;
                Is_EQ_Location_Rooftop_Enabled = true;
                if (!isLangChange)
                {
                    IsBaseConditionEnable = true;
                    IsCoverBaseEnable = true;
                    IsCoverEdgeEnable = true;
                }
                
                Logger.DebugAsync("Installation values loaded successfully", new Dictionary<string, object>
                {
                    { "TypesCount", Types?.Count.ToString() ?? "0" },
                    { "StatesCount", States?.Count.ToString() ?? "0" },
                    { "MethodsCount", Methods?.Count.ToString() ?? "0" }
                });
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in processing in LoadValues.", ex);
            }
        }

        /// <summary>
        /// Sends "ChangesTriggeredForAdhesiveAnchorsWithTorqueChecked" first, then runs the full
        /// base-mounted calculation synchronously on the calling thread, so listeners of that
        /// message act before the calculation.
        /// </summary>
        private void TriggerCminCalculation()
        {
            try
            {
                Logger.DebugAsync("Starting Cmin calculation for reduced torque change");
                Messenger.Default.Send(true, "ChangesTriggeredForAdhesiveAnchorsWithTorqueChecked");
                BaseMounted.Instance.CalculateBaseMounted();
                Logger.InfoAsync("Cmin calculation completed successfully");
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in processing in TriggerCminCalculation", ex);
            }
        }

        /// <summary>
        /// Names are passed as strings, so they must match the bound property names exactly; a
        /// misspelt name raises an event that no binding listens for.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Reports two different checks. The count-based `ErrorsPresent` result goes to `Globals`
        /// for the base-mounted condition type, while the return value comes from
        /// `PropertyErrorsPresent`, which counts any non-null list. Example: an entry holding an
        /// empty list makes this return true while `Globals` receives false.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                bool errorMessages = ErrorsPresent();
                Globals.OnErrorsAndWarningsChanged(DesignConditionTypes.BaseMountedEquipment, errorMessages);
                return PropertyErrorsPresent();

            }
        }

        /// <summary>
        /// Returns the stored list for a known name, which may itself be null or empty, and null
        /// for a name that was never validated.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            if (_PropertyErrors.ContainsKey(propertyName))
            {
                return _PropertyErrors[propertyName];
            }
            return null;
        }
        /// <summary>
        /// True as soon as any entry holds at least one message; null and empty lists are ignored.
        /// </summary>
        private bool ErrorsPresent()
        {
            bool hasErrors = false;
            foreach (var key in _PropertyErrors.Values)
            {
                if (key != null && key.Count > 0)
                {
                    hasErrors = true;
                    break;
                }
            }
            return hasErrors;
        }
        /// <summary>
        /// True as soon as any key maps to a non-null list, whether or not the list contains
        /// messages.
        /// </summary>
        private bool PropertyErrorsPresent()
        {
            bool hasErrors = false;
            foreach (var key in _PropertyErrors.Keys)
            {
                if (_PropertyErrors[key] != null)
                {
                    hasErrors = true;
                    break;
                }
            }
            return hasErrors;
        }
    }

}
