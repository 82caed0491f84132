/*
 * Backs the installation-conditions panel of a rectangular-slab design. It fills the option lists,
 * holds the user's choices, and copies each change into two shared singletons:
 * CBP_Layout.Instance._valuesTo3D always, and
 * RectangularSlab.Instance._rectangularSlabBusinessObject only while the design preset is CBP or
 * RB. The constructor loads the lists and sets visibility words from the selected design method.
 * Messenger subscriptions for anchor, load-state, temperature, language and unit-switch messages
 * start only when LoadedCommand runs. Validation results go into a per-property error dictionary
 * exposed through INotifyDataErrorInfo and are also broadcast with
 * Utilities.SendWarningsAndErrorMessages. The isLangChange flag, raised by OnLanguageReloadCBP,
 * makes list setters re-select items by Value and makes most selection setters skip their side
 * effects.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using BusinessObjects;
using BusinessObjects.Messages.ErrorMessage;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP.Interfaces.RectangularSlab;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using DALRONO.TORMEREX.UIPresentation.Utility;

using State = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.States.State;
using AnchorType = DALRONO.TORMEREX.BusinessLogic.Messages.AnchorType;
namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.Installation.RectangularSlab
{
    using Edge = DALRONO.TORMEREX.BusinessLogic.Models.Edge;
    using RectangularSlab = global::DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab;
    using Validations = global::DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations;

    /// <summary>
    /// ViewModel for the Rectangular Slab Installation Conditions user control.
    /// Manages all installation-related properties including base materials, environmental conditions, 
    /// reinforcement settings, hole conditions, and various validation rules.
    /// </summary>
    public class userControlRectangularSlabInstallationViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo, IuserControlRectangularSlabInstallationViewModel
    {
        /// <summary>
        /// Set to true by OnUserControlLoaded and never reset here. SelectedMethod and
        /// SelectedHoleCondition show their confirmation dialogs only when this is true and a
        /// previous selection exists, so values assigned while the constructor runs apply without a
        /// prompt.
        /// </summary>
        public bool _IsUserControlLoaded { get; set; }

        #region Private Fields
        /// <summary>
        /// True only while OnLanguageReloadCBP reloads the lists. List setters use it to re-select
        /// the item with the same Value. Selection setters use it to skip 3D updates, cover resets,
        /// visibility updates and dialogs. OnLanguageReloadCBP sets it back to false when its
        /// reload finishes.
        /// </summary>
        private bool isLangChange = false;
        /// <summary>
        /// Holds a visibility word such as "Visible" or "Collapsed". LoadValues sets "Collapsed"
        /// first, and the constructor then overwrites it based on the design method.
        /// </summary>
        private string _isReducedTorqueVisible;
        private bool _isReducedTorqueEnable;
        
        // Base Material Types Collection
        private ObservableCollection<BaseMaterialType> _types;
        /// <summary>
        /// Read by the Strength setter when it validates, so Strength is always checked against the
        /// type held here at that moment. SelectedType stores the new type before it resets
        /// Strength, so the reset is validated against the new type.
        /// </summary>
        private BaseMaterialType _selectedType;
        
        // Material Properties
        private double _strength;
        /// <summary>
        /// Replaced as a whole by States, LodStates and LoadValues. Only during a language reload
        /// does replacing it carry the current selection over to the matching new item.
        /// </summary>
        private ObservableCollection<State> _states;
        /// <summary>
        /// Its Value is a string. The SelectedState background task converts it with
        /// Convert.ToInt32 to decide the supplemental and edge visibility.
        /// </summary>
        private State _selectedState;
        
        // Supplemental and Advanced Options
        private bool _isSupplemental;
        /// <summary>
        /// The constructor sets this to false for design methods 3 and 38 through the property.
        /// That also pushes false to the 3D values and, under CBP or RB, to the business object.
        /// </summary>
        private bool _isCENSupplemental;
        /// <summary>
        /// Written only from the SelectedState background task: true for state Value "2", false
        /// otherwise.
        /// </summary>
        private bool _issupplementalVisible;
        /// <summary>
        /// Written only from the SelectedState background task: true for state Value "1", false
        /// otherwise.
        /// </summary>
        private bool _isEdgeVisible;
        
        // Edge and Spacing Configuration
        private ObservableCollection<Edge> _edges;
        private Edge _selectedEdge;
        private ObservableCollection<SpacingTension> _spacingTensions;
        private SpacingTension _selectedSpacingTension;
        private ObservableCollection<SpacingShear> _spacingShears;
        private SpacingShear _selectedSpacingShear;
        
        // Anchor Options
        private bool _isAnchorTension;
        private bool _isAnchorTensionEnabled;
        private bool _isAnchorShear;
        private bool _isCornerReinforced;
        private bool _isAnchorShearEnabled;
        
        // Temperature and Service Conditions
        private bool _isTemperatureServiceRangeGroupEnabled;
        /// <summary>
        /// Temperature ranges are matched by ID, not by Value, both in the reload re-selection and
        /// in the ID 4 check that enables the short-term and long-term inputs.
        /// </summary>
        private ObservableCollection<TemperatureRange> _temperatureRanges;
        private TemperatureRange _selectedTemperatureRange;
        /// <summary>
        /// Keeps the text as entered, possibly with a trailing '°' or 'F'. The ShortTerm getter
        /// strips those characters on every read.
        /// </summary>
        private string _shortTerm;
        private string _longTerm;
        
        // Methods and Directions
        private ObservableCollection<Method> _methods;
        private Method _previousSelectedMethod;
        private Method _selectedMethod;
        private ObservableCollection<Direction> _directions;
        private Direction _selectedDirection;
        private ObservableCollection<Location> _locations;
        /// <summary>
        /// A plain string rather than a Location item. Re-selection after a language reload
        /// therefore reassigns the same text and does not look it up in the new list.
        /// </summary>
        private string _selectedLocation;
        
        // Hole and Base Conditions
        private ObservableCollection<HoleCondition> _holeConditions;
        private HoleCondition _selectedHoleCondition;
        private bool _isReducedTorque;
        private bool _isCloslySpaced;
        
        // UI Control States
        private bool _isShortTermLongTermEnabled;
        private bool _isMethodVisible;
        private bool _isStateEnabled;
        private bool _isCloslyspacedEnabled;
        /// <summary>
        /// The string fields from here down hold visibility words for string-typed properties. Some
        /// have Enable-style names but back Visible-named properties, for example
        /// _isTorquedanchorEnable behind IsTorquedanchorVisible.
        /// </summary>
        private string _isSpacingShearVisible;
        private string _isAnchorTensionVisible;
        private string _isAnchorShearVisible;
        private string _isCornerReinforcedVisible;
        private string _isCENSupplementalVisible;
        private string _isCloslySpacedVisible;
        private string _isHelpHoverTextVisible;
        private string _isTorquedanchorEnable;
        /// <summary>
        /// Driven by IsTorquedAnchor: true when the anchor is not torqued and false when it is.
        /// </summary>
        private bool _isBaseConditionEnable;
        private string _isBaseconditionEnable;
        private bool _isBaseConditionVisible;
        private bool _isCoverBaseVisible;
        private bool _isCoverEdgeVisible;
        private string _isCoverbaseEnable;
        private bool _isCoverBaseEnable;
        private string _isCoveredgeEnable;
        private bool _isCoverEdgeEnable;
        
        // Cover and Torque Settings
        private bool _isTorquedAnchor;
        private ObservableCollection<BaseCondition> _baseConditions;
        /// <summary>
        /// A Value of 6 is the only case that makes the cover inputs editable and resets them to
        /// fixed defaults. Any other condition copies its own CoverBase and CoverEdge.
        /// </summary>
        private BaseCondition _selectedBaseCondition;
        /// <summary>
        /// After any set that changes it, this is at least 0.25, because CoverBase passes new
        /// values through ValueforCustom. Its starting value of 0 stays in place until a different
        /// value arrives.
        /// </summary>
        private double _coverBase;
        private double _coverEdge;

        // Help Text Messages
        private readonly string _helpEnvironmentalShortTerm;
        private readonly string _helpEnvironmentalLongTerm;
        private readonly string _helpHoleConditionsMethod;
        private readonly string _helpHoleConditionsDirection;
        private readonly string _helpHoleConditionsState;
        private readonly string _helpHoleConditionsCloselySpacedToggle;
        private readonly string _helpReducedTorque;
        private readonly string _helpResultantLoadingFactorTorqued;
        private readonly string _helpResultantLoadingFactorCoverBase;
        private readonly string _helpResultantLoadingFactorCoverEdge;

        #endregion

        /// <summary>
        /// Starts with an empty handler, so RaisePropertyChanged can invoke the event directly even
        /// when no view has subscribed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = (a, b) => { };

        /// <summary>
        /// Maps a property name such as "ShortTerm" to its current error list. Setters write it
        /// both on the UI thread and inside Task.Factory.StartNew bodies, and the concurrent
        /// dictionary lets both do so without a lock. A key with an empty list still counts in
        /// PropertyErrorsPresent.
        /// </summary>
        private readonly ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();
        /// <summary>
        /// Like PropertyChanged, starts with an empty handler, so the null-conditional invokes
        /// always have a target.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = (a, b) => { };

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the Rectangular Slab Installation ViewModel.
        /// Sets up commands, loads initial values, and configures UI visibility based on design method.
        /// </summary>
        /// <param name="logger">Application logger for tracking operations and debugging</param>
        public userControlRectangularSlabInstallationViewModel(IApplicationLogger logger) : base(logger)
        {
            // Only creates the two commands. Messenger registration happens later in
            // OnUserControlLoaded, so no message handler in this class runs before the control has
            // loaded.
            InitializeCommands();
            // Runs with isLangChange false. The list setters therefore store the lists without
            // choosing any selection, and the Selected* properties stay null until a binding or
            // handler sets them. The default enable flags are also set here.
            LoadValues();
            
            // Configure UI visibility based on design method
            bool isCENMethod = Globals.Default.SelectedDesignMethod.Value == 3 || 
                              Globals.Default.SelectedDesignMethod.Value == 38;
            
            // Method values 3 and 38 are the same pair that LoadValues uses to reduce the material
            // types to Value 1, so the visibility here and the type list stay in step.
            if (isCENMethod)
            {
                // CEN method specific settings - hide controls not supported by CEN
                IsSpacingShearVisible = "Collapsed";
                IsAnchorTensionVisible = "Collapsed";
                IsAnchorShearVisible = "Collapsed";
                IsCENSupplementalVisible = "Visible";
                // Goes through the setter, which raises PropertyChanged and starts a background
                // push of false to the 3D values and the business object. The other branch leaves
                // the flag at its default without any push.
                IsCENSupplemental = false;
                IsCloslySpacedVisible = "Collapsed";
                IsHelpHoverTextVisible = "Collapsed";
                IsReducedTorqueVisible = "Collapsed";
                IsCornerReinforcedVisible = "Collapsed";
                IsTorquedanchorVisible = "Collapsed";
                IsBaseconditionVisible = "Collapsed";
                IsCoverbaseVisible = "Collapsed";
                IsCoveredgeVisible = "Collapsed";
            }
            else
            {
                // Other methods - show all available options
                IsSpacingShearVisible = "Visible";
                IsAnchorTensionVisible = "Visible";
                IsAnchorShearVisible = "Visible";
                IsCENSupplementalVisible = "Collapsed";
                IsCloslySpacedVisible = "Visible";
                IsHelpHoverTextVisible = "Visible";
                // Overrides the "Collapsed" that LoadValues just wrote. The reduced-torque control
                // ends up visible for every design method except 3 and 38.
                IsReducedTorqueVisible = "Visible";
                IsCornerReinforcedVisible = "Visible";
                IsTorquedanchorVisible = "Visible";
                IsBaseconditionVisible = "Visible";
                IsCoverbaseVisible = "Visible";
                IsCoveredgeVisible = "Visible";
            }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the reduced torque visibility state
        /// </summary>
        public string IsReducedTorqueVisible
        {
            get => _isReducedTorqueVisible;
            // As in most properties of this class, the field is written only when the value
            // differs, but PropertyChanged is raised on every set. Assigning the same value still
            // makes the bindings re-read it.
            set
            {
                if (value != _isReducedTorqueVisible)
                {
                    _isReducedTorqueVisible = value;
                }
                RaisePropertyChanged(nameof(IsReducedTorqueVisible));
            }
        }

        /// <summary>
        /// Gets or sets whether reduced torque is enabled
        /// </summary>
        public bool IsReducedTorqueEnable
        {
            get => _isReducedTorqueEnable;
            set
            {
                if (value != _isReducedTorqueEnable)
                {
                    _isReducedTorqueEnable = value;
                }
                RaisePropertyChanged(nameof(IsReducedTorqueEnable));
            }
        }

        /// <summary>
        /// Handles language change for CBP installation module
        /// Reloads all help texts with the new language
        /// </summary>
        /// <param name="isLang">Whether this is a language change event</param>
        public void OnLanguageReloadCBP(bool isLang)
        {
            // Runs when a bool arrives on "ChangeLanguageCBPInstallationRegister" with key
            // "OnLanguageChange", which is registered in RegisterMessages. Under any preset other
            // than CBP or RB it does nothing. With isLang false it only stores false in
            // isLangChange.
            if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.RB)
            {
                Logger.DebugAsync("Processing language change for RectangularSlabInstallation", new Dictionary<string, object>
                {
                    ["IsLanguageChange"] = isLang
                });
                this.isLangChange = isLang;
                if (this.isLangChange)
                {
                    this.isLangChange = isLang;
                    if (this.isLangChange)
                    {
                        // Because isLangChange is true, each list setter takes the newly localized
                        // items and re-selects the one whose Value matches the old selection.
                        // Temperature ranges match by ID. When nothing was selected, most lists
                        // fall back to Value 1 and hole conditions to their first item. For
                        // example, an edge with Value 3 becomes the new list's item with Value 3,
                        // or null if the new list has none.
                        LoadValues();
                        // The help properties read LocalizedText on every get and have no backing
                        // fields. Raising PropertyChanged for their names is all a binding needs
                        // to show the new language.
                        RaisePropertyChanged(nameof(HelpReinforcementEdge));
                        RaisePropertyChanged(nameof(HelpReinforcementBreakout_N_Toggle));
                        RaisePropertyChanged(nameof(HelpReinforcementBreakout_V_Toggle));
                        RaisePropertyChanged(nameof(HelpReducedTorque));
                        RaisePropertyChanged(nameof(HelpHoleConditionsCloselySpacedToggle));
                        RaisePropertyChanged(nameof(HelpHoleConditionsState));
                        RaisePropertyChanged(nameof(HelpHoleConditionsDirection));
                        RaisePropertyChanged(nameof(HelpHoleConditionsMethod));
                        RaisePropertyChanged(nameof(HelpEnvironmentalLongTerm));
                        RaisePropertyChanged(nameof(HelpEnvironmentalShortTerm));
                        RaisePropertyChanged(nameof(HelpReinforcementAnchorShearToggle));
                        RaisePropertyChanged(nameof(HelpReinforcementAnchorTensionToggle));
                        RaisePropertyChanged(nameof(HelpReinforcementSplittingToggle));
                        RaisePropertyChanged(nameof(HelpMaterialState));
                        RaisePropertyChanged(nameof(HelpMaterialStrength));
                        RaisePropertyChanged(nameof(HelpMaterialType));
                        RaisePropertyChanged(nameof(HelpResultantLoadingFactorTorqued));

                        // Re-apply property changes to ensure proper UI refresh for language change
                        var strength = _strength;
                        Strength = strength;
                        // Hands the raw field back: a non-empty field is passed as is, an empty
                        // one as empty, and a null field as null because null differs from
                        // string.Empty. The ShortTerm setter then revalidates in its background
                        // task.
                        ShortTerm = _shortTerm != string.Empty ? _shortTerm : string.Empty;
                        LongTerm = _longTerm != string.Empty ? _longTerm : string.Empty;
                        var coverBase = _coverBase;
                        CoverBase = coverBase;
                        var coverEdge = _coverEdge;
                        CoverEdge = coverEdge;
                        // Reset only here, after the lists and values are reassigned. Any
                        // selection change made from now on goes through the normal path,
                        // including dialogs and 3D updates.
                        isLangChange = false;
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// Loads all available states from business logic
        /// </summary>
        public void LodStates()
        {
            // Replaces the list without touching SelectedState. Outside a language reload the
            // States setter does no re-matching, so the current selection may no longer be an item
            // of the new list.
            States = State.GetStates(false);
        }

        /// <summary>
        /// Handles short-term temperature input updates
        /// Applies temperature limits based on anchor selection
        /// </summary>
        /// <param name="shortTerm">Short-term temperature value</param>
        private void OnShortTerm(string shortTerm)
        {
            // Handles the "ShortTerm" message with key "ShortTermComplete". Unlike the ShortTerm
            // setter, it runs only the limit check, not the general temperature check. Its result
            // replaces whatever the setter last stored under "ShortTerm", including an error from
            // the general check.
            if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.RB)
            {
                try
                {
                    Logger.DebugAsync("Processing ShortTerm value", new Dictionary<string, object>
                    {
                        ["ShortTermValue"] = shortTerm ?? "null"
                    });
                    
                    // Limits come from the selected insert size only when the selected anchor's
                    // group id is 2 and an insert size is chosen. Otherwise ValidateShortTerm
                    // receives null limits.
                    if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor?.AnchorGroupId == 2 && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize != null)
                    {
                        // Takes the first element of
                        // InsertSizeAdditionalPropertiesForAdhesiveAnchors. If that list is empty
                        // the read throws, the catch logs it, and the previous "ShortTerm" errors
                        // stay in place.
                        InsertSizeAdditionalPropertiesForAdhesiveAnchors installationLimits = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0];
                        
                        var validationResult = CommonValidations.ValidateShortTerm(shortTerm, installationLimits, "ShortTermLimitErrorMessage");
                        // The list is stored before ErrorsChanged is raised, so a binding that
                        // calls GetErrors in response already gets the new list.
                        _PropertyErrors["ShortTerm"] = validationResult.Result.ErrorMessages;
                        ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs("ShortTerm"));
                        
                        // The message is built and sent whether or not the validation found an
                        // error. Utilities.SendWarningsAndErrorMessages receives one message per
                        // check.
                        RandomErrorMessage randomErrorMessage = new RandomErrorMessage(validationResult.Result.Key, validationResult.Result.Errorparamters, validationResult.Result.Value);
                        
                        Logger.DebugAsync("ShortTerm validation generated messages", new Dictionary<string, object>
                        {
                            ["ErrorKey"] = validationResult.Result.Key,
                            ["ErrorCount"] = validationResult.Result.ErrorMessages?.Count ?? 0
                        });
                        
                        Utilities.SendWarningsAndErrorMessages(randomErrorMessage);
                    }
                    else
                    {
                        var validationResult = CommonValidations.ValidateShortTerm(shortTerm, null, "ShortTermLimitErrorMessage");
                        _PropertyErrors["ShortTerm"] = validationResult.Result.ErrorMessages;
                        ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs("ShortTerm"));
                        
                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validationResult.Result.Key, validationResult.Result.Errorparamters, validationResult.Result.Value));
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error processing ShortTerm value", ex);
                }
            }
        }

        /// <summary>
        /// Handles long-term temperature input updates
        /// Applies temperature limits based on anchor selection
        /// </summary>
        /// <param name="longTerm">Long-term temperature value</param>
        private void OnLongTerm(string longTerm)
        {
            // Mirrors OnShortTerm for the "LongTerm" message with key "LongTermComplete". It uses
            // ValidateLongTerm and the "LongTerm" error entry, takes limits from the same first
            // insert-size element, and replaces any entry the LongTerm setter stored.
            if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.RB)
            {
                try
                {
                    Logger.DebugAsync("Processing LongTerm value", new Dictionary<string, object>
                    {
                        ["LongTermValue"] = longTerm ?? "null"
                    });
                    
                    if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor?.AnchorGroupId == 2 && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize != null)
                    {
                        InsertSizeAdditionalPropertiesForAdhesiveAnchors installationLimits = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0];
                        
                        var validationResult = CommonValidations.ValidateLongTerm(longTerm, installationLimits, "LongTermLimitErrorMessage");
                        _PropertyErrors["LongTerm"] = validationResult.Result.ErrorMessages;
                        ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs("LongTerm"));
                        
                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validationResult.Result.Key, validationResult.Result.Errorparamters, validationResult.Result.Value));
                    }
                    else
                    {
                        var validationResult = CommonValidations.ValidateLongTerm(longTerm, null, "LongTermLimitErrorMessage");
                        _PropertyErrors["LongTerm"] = validationResult.Result.ErrorMessages;
                        ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs("LongTerm"));
                        
                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validationResult.Result.Key, validationResult.Result.Errorparamters, validationResult.Result.Value));
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error processing OnLongTerm value", ex);
                }
            }
        }
        /// <summary>
        /// Registers message handlers for cross-component communication
        /// Sets up subscriptions for load state changes, anchor selection, and unit conversions
        /// </summary>
        private void RegisterMessages()
        {
            // Called from OnUserControlLoaded, so it runs again every time the Loaded command
            // fires. Each subscription below except the first two is preceded by an Unregister on
            // the same name and key.
            Logger.DebugAsync("Registering message handlers for RectangularSlabInstallation");
            
            // Clear previous registrations
            Messenger.Default.Unregister("userControlRectangularSlabInstallationViewModel");
            
            // Register for load state changes
            Messenger.Default.Register<LoadStateRectangularSlab>(
                "userControlRectangularSlabInstallationViewModel" + new Random().Next(1,5),
                OnSelectedLoadStateReceived);
            
            // Register for anchor type changes
            Messenger.Default.Register<AnchorType>(
                "userControlRectangularSlabInstallationViewModel" + new Random().Next(6,10),
                OnAnchorTypeReceived);
            
            // Register for selected anchor changes
            Messenger.Default.Unregister("userControlSelectedAnchorForCBPInstallationConditions", "SelectedAnchorForCBPInstallationConditions");
            // Routes AnchorFamily messages keyed "SelectedAnchorForCBPInstallationConditions" to
            // OnSelectedAnchorForCBPInstallationConditions, which sets the state and
            // closely-spaced enable flags.
            Messenger.Default.Register<AnchorFamily>(
                "userControlSelectedAnchorForCBPInstallationConditions",
                OnSelectedAnchorForCBPInstallationConditions,
                "SelectedAnchorForCBPInstallationConditions");
            
            // Register for language changes
            Messenger.Default.Unregister("ChangeLanguageCBPInstallationRegister", "OnLanguageChange");
            // Routes bool messages keyed "OnLanguageChange" to OnLanguageReloadCBP, which reloads
            // the lists and re-raises the help texts.
            Messenger.Default.Register<bool>("ChangeLanguageCBPInstallationRegister", OnLanguageReloadCBP, "OnLanguageChange");
            
            // Register for short term temperature changes
            Messenger.Default.Unregister("ShortTerm", "ShortTermComplete");
            // Routes string messages keyed "ShortTermComplete" to OnShortTerm, which runs the
            // limit check on the sent text. The OnLongTerm registration below works the same way
            // for long-term values.
            Messenger.Default.Register<string>("ShortTerm", OnShortTerm, "ShortTermComplete");
            
            // Register for long term temperature changes
            Messenger.Default.Unregister("LongTerm", "LongTermComplete");
            Messenger.Default.Register<string>("LongTerm", OnLongTerm, "LongTermComplete");
            
            // Register for unit switch (metric/imperial)
            Messenger.Default.Unregister("UnitSwitch", "InstallationSwitch");
            // Routes bool messages keyed "InstallationSwitch" to InstallationSwitch, which
            // converts strength, temperatures and covers to the current unit.
            Messenger.Default.Register<bool>("UnitSwitch", InstallationSwitch, "InstallationSwitch");
            
            Logger.DebugAsync("Message handlers registered successfully");
        }

        /// <summary>
        /// Handles anchor family selection for CBP installation conditions
        /// Configures UI controls based on whether the anchor is adhesive or mechanical
        /// </summary>
        private void OnSelectedAnchorForCBPInstallationConditions(AnchorFamily obj)
        {
            // Sets the same two flags as OnAnchorTypeReceived: there from IsAdhesive, here from
            // the group id. Whichever of the two messages arrives last decides the state and
            // closely-spaced enablement.
            if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.RB)
            {
                Logger.DebugAsync("Processing selected anchor for CBP installation conditions", new Dictionary<string, object>
                {
                    ["AnchorGroupId"] = obj?.AnchorGroupId.ToString() ?? "null",
                    ["AnchorFamilyID"] = obj?.AnchorFamilyID.ToString() ?? "null",
                    ["AnchorFamilyName"] = obj?.AnchorFamilyName ?? "null"
                });
                
                // Group ID 2 = Adhesive anchors, Group ID 3 = Cast-in-place anchors
                if(obj.AnchorGroupId == 2)
                {
                    // For group id 2 both controls are enabled. Every other group id, including 3,
                    // disables both.
                    Logger.DebugAsync("Setting installation options for adhesive anchor");
                    IsStateEnabled = true;
                    IsCloslyspacedEnabled = true;
                }
                else
                {
                    Logger.DebugAsync("Setting installation options for non-adhesive anchor");
                    IsStateEnabled = false;
                    IsCloslyspacedEnabled = false;
                }
            }
        }
        private void OnAnchorTypeReceived(AnchorType obj)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.RB)
            {
                try
                {
                    Logger.DebugAsync("Processing anchor type update", new Dictionary<string, object>
                    {
                        ["IsAdhesive"] = obj.IsAdhesive,
                        ["IsCastInplace"] = obj.IsCastInplace,
                        ["AnchorType"] = obj.ToString()
                    });
                    
                    // The temperature group follows IsAdhesive, tension and shear reinforcement
                    // follow IsCastInplace, and the method list is shown exactly when
                    // IsCastInplace is false. For a cast-in-place, non-adhesive type,
                    // temperatures, state and closely spaced are disabled, tension and shear are
                    // enabled, and the method list is hidden. IsShortTermLongTermEnabled is not
                    // recalculated here; only SelectedTemperatureRange recalculates it.
                    IsTemperatureServiceRangeGroupEnabled = obj.IsAdhesive;
                    IsAnchorTensionEnabled = obj.IsCastInplace;
                    IsAnchorShearEnabled = obj.IsCastInplace;
                    if(obj.IsCastInplace)
                    {
                        IsMethodVisible = false;
                    }
                    else
                    {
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
        /// Handles load state selection from other components
        /// Updates validation when load state changes
        /// </summary>
        private void OnSelectedLoadStateReceived(LoadStateRectangularSlab loadState)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.RB)
            {
                try
                {
                    Logger.DebugAsync("Processing selected load state", new Dictionary<string, object>
                    {
                        ["LoadStateValue"] = loadState.SelectedLoadState?.Value.ToString() ?? "null"
                    });
                    
                    // Stored so that later SelectedState changes can validate against it.
                    SelectedLoadState = loadState.SelectedLoadState;
                    // Convert.ToInt32 on the load state's Value. If SelectedLoadState is null this
                    // throws and the catch only logs it, with the load state already stored as
                    // null.
                    var loadStateValue = Convert.ToInt32(loadState.SelectedLoadState.Value);
                    
                    // The 2, 4, 6 and 8 test only changes the logged flag and which branch runs.
                    // Both branches run the same validation and store the result under
                    // "SelectedState".
                    Logger.DebugAsync($"Load state value determined: {loadStateValue}", new Dictionary<string, object>
                    {
                        ["IsSeismic"] = loadStateValue == 2 || loadStateValue == 4 || 
                                       loadStateValue == 6 || loadStateValue == 8
                    });
                    
                    // Check if current state selection is compatible with load state
                    if (loadStateValue == 2 || loadStateValue == 4 || 
                        loadStateValue == 6 || loadStateValue == 8)
                    {
                        if (SelectedLoadState != null)
                        {
                            var validationResult = Validations.RectangularSlabValidations.ValidateSelectedLoadState(SelectedState, SelectedLoadState);
                            _PropertyErrors["SelectedState"] = validationResult.Result.ErrorMessages;
                            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs("SelectedState"));
                            // The message key is the validation key with "SelectedLoadState"
                            // appended. The two-argument constructor sends no error parameters.
                            // SelectedState's background task builds the same message.
                            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validationResult.Result.Key + "SelectedLoadState", validationResult.Result.Value));
                        }
                    }
                    else
                    {
                        // For non-seismic load states, validate the same way
                        if (SelectedLoadState != null)
                        {
                            var validationResult = Validations.RectangularSlabValidations.ValidateSelectedLoadState(SelectedState, SelectedLoadState);
                            _PropertyErrors["SelectedState"] = validationResult.Result.ErrorMessages;
                            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs("SelectedState"));
                            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validationResult.Result.Key + "SelectedLoadState", validationResult.Result.Value));
                        }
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
        #region Commands
        /// <summary>
        /// Bound to the control's load. It runs OnUserControlLoaded, which registers the messenger
        /// handlers and switches SelectedMethod and SelectedHoleCondition to their confirmation
        /// path.
        /// </summary>
        public ICommand LoadedCommand { get; set; }

        /// <summary>
        /// Command fired when a bound source updates. Its parameter is cast to CBPProperties, and
        /// only ReducedTorque leads to a recalculation.
        /// </summary>
        public ICommand OnSourceUpdated { get; set; }

        /// <summary>
        /// Initializes commands for user interactions including loading and source updates
        /// </summary>
        private void InitializeCommands()
        {
            Logger.DebugAsync("Initializing commands for RectangularSlabInstallation", new Dictionary<string, object>
            {
                ["ViewModelType"] = GetType().FullName
            });
            
            // CreateCommand comes from the base class. The can-execute delegate always returns
            // true, so the command is always available.
            LoadedCommand = CreateCommand(() => OnUserControlLoaded(), () => true, "LoadedCommand");
            OnSourceUpdated = new CustomCommand((obj) => { OnSourceUpdate(obj); }, (obj) => { return true; });
            
            Logger.DebugAsync("Commands initialized successfully");
        }

        /// <summary>
        /// Handles source updates from UI controls
        /// Triggers calculations when specific properties change
        /// </summary>
        /// <param name="obj">The updated property object</param>
        private void OnSourceUpdate(Object obj)
        {
            try
            {
                // A parameter that is not a CBPProperties fails this cast. The catch only logs it,
                // so nothing is recalculated.
                var propertyObject = (CBPProperties)obj;
                Logger.DebugAsync($"Source updated for property: {propertyObject}", new Dictionary<string, object>
                {
                    ["PropertyType"] = propertyObject.ToString()
                });
                
                // Only ReducedTorque starts TriggerCminCalculation. Any other value is logged and
                // ignored.
                if (propertyObject == CBPProperties.ReducedTorque)
                {
                    Logger.DebugAsync("Triggering Cmin calculation due to IsReducedTorque change");
                    TriggerCminCalculation();
                }
            }
            catch (Exception EX)
            {
                Logger.ErrorAsync("Error processing OnSourceUpdate", EX, new Dictionary<string, object>
                {
                    ["PropertyObject"] = obj?.ToString() ?? "null"
                });
            }
        }

        /// <summary>
        /// Handles user control loaded event
        /// Registers message handlers and marks the control as loaded
        /// </summary>
        private void OnUserControlLoaded()
        {
            Logger.DebugAsync("Loading RectangularSlabInstallation control");
            
            // Registers before the flag is set, so the subscriptions are active by the time any
            // selection prompts a dialog.
            RegisterMessages();
            // From here on, changing an existing method or hole condition asks for confirmation
            // instead of applying silently.
            _IsUserControlLoaded = true;
            
            Logger.DebugAsync("RectangularSlabInstallation control loaded successfully");
        }
        #endregion
        /// <summary>
        /// Gets or sets the default index
        /// </summary>
        public int DefaultIndex { get; set; }

        /// <summary>
        /// Gets or sets the torqued anchor visibility state
        /// </summary>
        public string IsTorquedanchorVisible
        {
            // Backed by _isTorquedanchorEnable. The constructor writes "Visible" or "Collapsed" to
            // it from the design method.
            get => _isTorquedanchorEnable;
            set
            {
                if (value != _isTorquedanchorEnable)
                {
                    _isTorquedanchorEnable = value;
                }
                RaisePropertyChanged(nameof(IsTorquedanchorVisible));
            }
        }

        /// <summary>
        /// Gets or sets whether base condition is enabled
        /// </summary>
        public bool IsBaseConditionEnable
        {
            get => _isBaseConditionEnable;
            set
            {
                if (value != _isBaseConditionEnable)
                {
                    _isBaseConditionEnable = value;
                }
                RaisePropertyChanged(nameof(IsBaseConditionEnable));
            }
        }

        /// <summary>
        /// Gets or sets the base condition visibility state
        /// </summary>
        public string IsBaseconditionVisible
        {
            get => _isBaseconditionEnable;
            set
            {
                if (value != _isBaseconditionEnable)
                {
                    _isBaseconditionEnable = value;
                }
                RaisePropertyChanged(nameof(IsBaseconditionVisible));
            }
        }

        /// <summary>
        /// Gets or sets whether base condition controls are visible
        /// </summary>
        public bool IsBaseConditionVisible
        {
            get => _isBaseConditionVisible;
            set
            {
                if (value != _isBaseConditionVisible)
                {
                    _isBaseConditionVisible = value;
                }
                RaisePropertyChanged(nameof(IsBaseConditionVisible));
            }
        }

        /// <summary>
        /// Gets or sets whether cover base controls are visible
        /// </summary>
        public bool IsCoverBaseVisible
        {
            get => _isCoverBaseVisible;
            set
            {
                if (value != _isCoverBaseVisible)
                {
                    _isCoverBaseVisible = value;
                }
                RaisePropertyChanged(nameof(IsCoverBaseVisible));
            }
        }

        /// <summary>
        /// Gets or sets whether cover edge controls are visible
        /// </summary>
        public bool IsCoverEdgeVisible
        {
            get => _isCoverEdgeVisible;
            set
            {
                if (value != _isCoverEdgeVisible)
                {
                    _isCoverEdgeVisible = value;
                }
                RaisePropertyChanged(nameof(IsCoverEdgeVisible));
            }
        }

        /// <summary>
        /// Gets or sets the cover base visibility state
        /// </summary>
        public string IsCoverbaseVisible
        {
            get => _isCoverbaseEnable;
            set
            {
                if (value != _isCoverbaseEnable)
                {
                    _isCoverbaseEnable = value;
                }
                RaisePropertyChanged(nameof(IsCoverbaseVisible));
            }
        }

        /// <summary>
        /// Gets or sets whether cover base is enabled
        /// </summary>
        public bool IsCoverBaseEnable
        {
            get => _isCoverBaseEnable;
            set
            {
                if (value != _isCoverBaseEnable)
                {
                    _isCoverBaseEnable = value;
                }
                RaisePropertyChanged(nameof(IsCoverBaseEnable));
            }
        }

        /// <summary>
        /// Gets or sets the cover edge visibility state
        /// </summary>
        public string IsCoveredgeVisible
        {
            get => _isCoveredgeEnable;
            set
            {
                if (value != _isCoveredgeEnable)
                {
                    _isCoveredgeEnable = value;
                }
                RaisePropertyChanged(nameof(IsCoveredgeVisible));
            }
        }

        /// <summary>
        /// Gets or sets whether cover edge is enabled
        /// </summary>
        public bool IsCoverEdgeEnable
        {
            get => _isCoverEdgeEnable;
            set
            {
                if (value != _isCoverEdgeEnable)
                {
                    _isCoverEdgeEnable = value;
                }
                RaisePropertyChanged(nameof(IsCoverEdgeEnable));
            }
        }

        /// <summary>
        /// Gets or sets whether this is a torqued anchor
        /// Controls enablement of base condition and cover settings
        /// </summary>
        public bool IsTorquedAnchor
        {
            get => _isTorquedAnchor;
            set
            {
                if (value != _isTorquedAnchor)
                {
                    _isTorquedAnchor = value;
                }
                // Not torqued: base condition is editable, and the cover inputs are editable only
                // when the base condition Value is 6. Torqued: base condition and both covers are
                // locked, and with base condition 6 the covers are reset. With a null base
                // condition, ?.Value compares as not 6.
                if (!value)
                {
                    IsBaseConditionEnable = true;
                    if (SelectedBaseCondition?.Value == 6)
                    {
                        IsCoverBaseEnable = true;
                        IsCoverEdgeEnable = true;
                    }
                    else
                    {
                        IsCoverBaseEnable = false;
                        IsCoverEdgeEnable = false;
                    }
                }
                else
                {
                    IsBaseConditionEnable = false;
                    IsCoverBaseEnable = false;
                    IsCoverEdgeEnable = false;
                    if (SelectedBaseCondition?.Value == 6)
                    {
                        // The reset values depend on Globals.Default.ToCurrentDesignUnit: 0.25
                        // when it is 1 and 7 otherwise. For example, torqued with base condition 6
                        // and a unit value of 2 gives CoverBase = CoverEdge = 7. Each assignment
                        // runs the full cover setter, including clamping, both pushes and
                        // validation.
                        if (Globals.Default.ToCurrentDesignUnit == 1)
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
                }
                
                // Raised after the enable flags and covers have been updated, so a view refreshing
                // IsTorquedAnchor sees them already in their final state.
                RaisePropertyChanged(nameof(IsTorquedAnchor));
                try
                {
                    // The 3D value is written under every preset. The business object and the
                    // cast-in-place message follow only under CBP or RB. An exception from either
                    // singleton is caught and logged.
                    CBP_Layout.Instance._valuesTo3D.IsTorquedAnchor = value;
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.RB)
                    {
                        RectangularSlab.Instance._rectangularSlabBusinessObject.IsTorquedAnchor = value;
                        var selectedAnchor = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor;
                        
                        // Special handling for Cast-In-Place bolts with torqued installation
                        if (selectedAnchor != null && selectedAnchor.AnchorGroupId == 3)
                        {
                            // Group id 3 together with family IDs 20, 36, 37, 38 or 72 is the only
                            // combination that sends the message. Any other anchor, or no anchor,
                            // sends nothing.
                            if (selectedAnchor.AnchorFamilyID == 20 || selectedAnchor.AnchorFamilyID == 36 || 
                                selectedAnchor.AnchorFamilyID == 37 || selectedAnchor.AnchorFamilyID == 38 || selectedAnchor.AnchorFamilyID == 72)
                            {
                                // Sent after the business object has received IsTorquedAnchor, so
                                // a receiver reading it sees the new value.
                                Messenger.Default.Send(true, "ChangesTriggeredForCastInPlaceBolts");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error processing IsTorquedAnchor", ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the collection of available base conditions
        /// </summary>
        public ObservableCollection<BaseCondition> BaseConditions
        {
            get => _baseConditions;
            set
            {
                if (value != _baseConditions)
                {
                    _baseConditions = value;
                }
                // During a language reload, re-selects the condition with the old Value, or Value
                // 1 if none was selected. The resulting SelectedBaseCondition set sees
                // isLangChange true and leaves the covers as they were.
                if (isLangChange && _baseConditions != null)
                {
                    SelectedBaseCondition = _baseConditions.Where(a => a.Value == (SelectedBaseCondition != null ? SelectedBaseCondition.Value : 1)).Select(a => a).FirstOrDefault();
                }
                RaisePropertyChanged(nameof(BaseConditions));
            }
        }

        /// <summary>
        /// Gets or sets the selected base condition
        /// </summary>
        public BaseCondition SelectedBaseCondition
        {
            get => _selectedBaseCondition;
            set
            {
                if (value != _selectedBaseCondition)
                {
                    _selectedBaseCondition = value;
                }
                RaisePropertyChanged(nameof(SelectedBaseCondition));
                
                // Outside a reload, Value 6 unlocks the covers and resets them to 0.25 or 7
                // depending on ToCurrentDesignUnit. Any other value locks them and copies the
                // condition's own CoverBase and CoverEdge. A null value makes value.Value throw,
                // and nothing in this setter catches it.
                if (!isLangChange)
                {
                    if (value.Value == 6)
                    {
                        IsCoverBaseEnable = true;
                        IsCoverEdgeEnable = true;
                        if (Globals.Default.ToCurrentDesignUnit == 1)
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
                        // Goes through the CoverBase setter, so a copied cover below 0.25 is
                        // raised to 0.25 if it differs from the current field. With the field
                        // still at its starting 0, copying a 0 stores 0, because the clamp runs
                        // only on changed values.
                        CoverBase = value.CoverBase;
                        CoverEdge = value.CoverEdge;
                    }
                    try
                    {
                        CBP_Layout.Instance._valuesTo3D.SelectedBaseCondition = value;
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorAsync("Error processing SelectedBaseCondition", ex);
                    }
                }
                
                if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.RB)
                {
                    // Runs even during a language reload, so the business object always holds the
                    // item from the current list.
                    RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedBaseCondition = value;
                }
            }
        }
        /// <summary>
        /// Gets or sets the cover base distance
        /// Automatically enforces a minimum value
        /// </summary>
        public double CoverBase
        {
            get => _coverBase;
            set
            {
                // The clamp runs only when the value differs from the field. Setting 0.1 stores
                // 0.25, setting 7 stores 7, and setting 0 while the field is already 0 leaves 0.
                // Because value is reassigned, the later pushes and validation use the clamped
                // number.
                if (value != _coverBase)
                {
                    value = ValueforCustom(value);
                    _coverBase = value;
                }
                RaisePropertyChanged(nameof(CoverBase));
                
                try
                {
                    // Unlike most setters here, the 3D and business-object updates run
                    // synchronously on the caller's thread.
                    CBP_Layout.Instance._valuesTo3D.CoverBase = value;
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.RB)
                    {
                        RectangularSlab.Instance._rectangularSlabBusinessObject.CoverBase = value;
                    }
                    // Validation runs on every set, including a repeated equal value, and its
                    // result replaces the "CoverBase" error entry.
                    var validationResult = Validations.RectangularSlabValidations.ValidateCoverBase(value);
                    _PropertyErrors["CoverBase"] = validationResult.Result.ErrorMessages;
                    ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs("CoverBase"));
                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validationResult.Result.Key, validationResult.Result.Errorparamters, validationResult.Result.Value));
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error processing CoverBase", ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the cover edge distance
        /// Automatically enforces a minimum value
        /// </summary>
        public double CoverEdge
        {
            get => _coverEdge;
            set
            {
                if (value != _coverEdge)
                {
                    // Same clamp as CoverBase: a changed value below 0.25 becomes 0.25 before it
                    // is stored, pushed and validated.
                    value = ValueforCustom(value);
                    _coverEdge = value;
                }
                RaisePropertyChanged(nameof(CoverEdge));
                try
                {
                    CBP_Layout.Instance._valuesTo3D.CoverEdge = value;
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.RB)
                    {
                        RectangularSlab.Instance._rectangularSlabBusinessObject.CoverEdge = value;
                    }
                    // Validated on every set, like CoverBase. The result replaces the "CoverEdge"
                    // entry and is broadcast as a warning or error message.
                    var validationResult = Validations.RectangularSlabValidations.ValidateCoverEdge(value);
                    _PropertyErrors["CoverEdge"] = validationResult.Result.ErrorMessages;
                    ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs("CoverEdge"));
                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validationResult.Result.Key, validationResult.Result.Errorparamters, validationResult.Result.Value));
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error processing CoverEdge", ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the collection of available base material types
        /// </summary>
        public ObservableCollection<BaseMaterialType> Types
        {
            get => _types;
            set
            {
                if (value != _types)
                {
                    _types = value;
                }
                // During a language reload, re-selects the type whose Value matches the current
                // SelectedType. Unlike the other lists, there is no fallback Value here.
                if (isLangChange && _types != null && _types.Count > 0)
                {
                    SelectedType = _types.Where(a => a.Value == SelectedType.Value).Select(a => a).FirstOrDefault();
                }
                RaisePropertyChanged(nameof(Types));
            }
        }

        /// <summary>
        /// Gets or sets the selected base material type
        /// Resets the strength to the material type's minimum strength
        /// </summary>
        public BaseMaterialType SelectedType
        {
            get => _selectedType;
            set
            {
                if (value != _selectedType)
                {
                    _selectedType = value;
                }
                RaisePropertyChanged(nameof(SelectedType));
                
                // Outside a reload, updates the 3D type and resets Strength to the type's
                // StrengthMinimum. For example, a type whose StrengthMinimum is 2500 sets Strength
                // to 2500, validated against the new type. The business object receives the type
                // afterwards on a background task, possibly after Strength has already been
                // pushed.
                if (!isLangChange)
                {
                    CBP_Layout.Instance._valuesTo3D.SelectedBaseMaterialType = value;
                    Strength = value.StrengthMinimum;

                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.RB)
                            {
                                RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedBaseMaterialType = value;
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.ErrorAsync("Error processing SelectedType", ex);
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Gets or sets the base material strength
        /// Applies validation based on material type
        /// </summary>
        public double Strength
        {
            get => _strength;
            set
            {
                if (value != _strength)
                {
                    _strength = value;
                }
                RaisePropertyChanged(nameof(Strength));

                // Validation runs synchronously on every set, so the error entry and ErrorsChanged
                // are up to date before the setter returns. Only the pushes to the singletons are
                // deferred to a background task.
                var validationResult = CommonValidations.ValidateStrength(value, SelectedType);
                _PropertyErrors["Strength"] = validationResult.Result.ErrorMessages;

                ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs("Strength"));
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        CBP_Layout.Instance._valuesTo3D.BaseMaterialStrength = value;
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.RB)
                        {
                            RectangularSlab.Instance._rectangularSlabBusinessObject.BaseMaterialStrength = value;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorAsync("Error processing Strength", ex);
                    }
                });

                // Sent after the background task has been started but not awaited, so the message
                // may go out before or after the singletons hold the new strength.
                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validationResult.Result.Key,
                    validationResult.Result.Errorparamters, validationResult.Result.Value));
            }
        }
        /// <summary>
        /// Gets or sets the collection of available states
        /// </summary>
        public ObservableCollection<State> States
        {
            get => _states;
            set
            {
                // Always stores the new list. During a reload with a current selection, it
                // re-selects by Value and writes that selection straight to the business object,
                // because SelectedState itself skips the business object while isLangChange is
                // true.
                _states = value;
                if (isLangChange && _states != null && _states.Count > 0 && SelectedState != null)
                {
                    SelectedState = _states.Where(a => a.Value == SelectedState.Value).Select(a => a).FirstOrDefault();
                    RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedState = SelectedState;
                }
                RaisePropertyChanged(nameof(States));
            }
        }

        /// <summary>
        /// Gets or sets the selected state
        /// Shows/hides supplemental and edge options based on selection
        /// </summary>
        public State SelectedState
        {
            get => _selectedState;
            set
            {
                // Stored on every set without an equality check. During a reload, only the field
                // and the notification change, so the supplemental and edge visibility keep their
                // earlier values.
                _selectedState = value;
                RaisePropertyChanged(nameof(SelectedState));
                if (!isLangChange)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            // This background task validates against SelectedLoadState when one
                            // has arrived from OnSelectedLoadStateReceived, then sets the
                            // visibility from the state's Value. A Value that Convert.ToInt32
                            // cannot read throws, and the catch logs it.
                            CBP_Layout.Instance._valuesTo3D.SelectedState = value;

                            // Validate against load state if available
                            if (SelectedLoadState != null)
                            {
                                var validationResult = Validations.RectangularSlabValidations.ValidateSelectedLoadState(value, SelectedLoadState);
                                _PropertyErrors["SelectedState"] = validationResult.Result.ErrorMessages;
                                ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs("SelectedState"));
                                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validationResult.Result.Key + "SelectedLoadState", validationResult.Result.Value));
                            }

                            // Show supplemental reinforcement only for state value 2
                            if (Convert.ToInt32(value.Value) == 2)
                            {
                                // State "2" shows supplemental reinforcement. Any other state
                                // hides it and also clears IsSupplemental, which pushes false to
                                // both singletons.
                                IsSupplementalVisible = true;
                            }
                            else
                            {
                                IsSupplementalVisible = false;
                                IsSupplemental = false;
                            }

                            // Show edge settings only for state value 1
                            if (Convert.ToInt32(value.Value) == 1)
                            {
                                // State "1" alone shows the edge options. For example, state "3"
                                // hides both the edge options and supplemental reinforcement.
                                IsEdgeVisible = true;
                            }
                            else
                            {
                                IsEdgeVisible = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.ErrorAsync("Error processing SelectedState", ex);
                        }
                    });
                    // Written synchronously right after the task starts, so the business object
                    // can hold the new state before the task has updated the 3D values.
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.RB)
                    {
                        RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedState = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected load state
        /// </summary>
        public LoadState SelectedLoadState { get; set; }

        /// <summary>
        /// Gets or sets whether supplemental reinforcement is used
        /// </summary>
        public bool IsSupplemental
        {
            get => _isSupplemental;
            set
            {
                if (value != _isSupplemental)
                {
                    _isSupplemental = value;
                }
                // The pushes run on a background task. A set from SelectedState's task therefore
                // starts a second task rather than writing directly.
                RaisePropertyChanged(nameof(IsSupplemental));
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        CBP_Layout.Instance._valuesTo3D.IsSupplemental = value;
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.RB)
                        {
                            RectangularSlab.Instance._rectangularSlabBusinessObject.IsSupplemental = value;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorAsync("Error processing IsSupplemental", ex);
                    }
                });
            }
        }

        /// <summary>
        /// Gets or sets whether CEN supplemental reinforcement is used
        /// </summary>
        public bool IsCENSupplemental
        {
            get => _isCENSupplemental;
            set
            {
                if (value != _isCENSupplemental)
                {
                    _isCENSupplemental = value;
                }
                // Pushed on a background task like IsSupplemental. The constructor's assignment
                // for design methods 3 and 38 reaches this path too.
                RaisePropertyChanged(nameof(IsCENSupplemental));
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        CBP_Layout.Instance._valuesTo3D.IsCENSupplemental = value;
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.RB)
                        {
                            RectangularSlab.Instance._rectangularSlabBusinessObject.IsCENSupplemental = value;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorAsync("Error processing IsCENSupplemental", ex);
                    }
                });
            }
        }

        /// <summary>
        /// Gets or sets whether supplemental reinforcement options are visible
        /// </summary>
        public bool IsSupplementalVisible
        {
            get => _issupplementalVisible;
            set
            {
                if (value != _issupplementalVisible)
                {
                    _issupplementalVisible = value;
                }
                RaisePropertyChanged(nameof(IsSupplementalVisible));
            }
        }

        /// <summary>
        /// Gets or sets whether edge reinforcement options are visible
        /// </summary>
        public bool IsEdgeVisible
        {
            get => _isEdgeVisible;
            set
            {
                if (value != _isEdgeVisible)
                {
                    _isEdgeVisible = value;
                }
                RaisePropertyChanged(nameof(IsEdgeVisible));
            }
        }

        /// <summary>
        /// Gets or sets the collection of available edges
        /// </summary>
        public ObservableCollection<Edge> Edges
        {
            get => _edges;
            set
            {
                if (value != _edges)
                {
                    _edges = value;
                }
                // During a reload, re-selects by Value (falling back to 1) and writes the result
                // to the business object directly as well. SelectedEdge already does that under
                // CBP or RB, so under those presets the business object is written twice.
                if (isLangChange && _edges != null && _edges.Count > 0)
                {
                    SelectedEdge = _edges.Where(a => a.Value == (SelectedEdge != null ? SelectedEdge.Value : 1)).Select(a => a).FirstOrDefault();
                    RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedEdge = SelectedEdge;
                }
                RaisePropertyChanged(nameof(Edges));
            }
        }

        /// <summary>
        /// Gets or sets the selected edge
        /// </summary>
        public Edge SelectedEdge
        {
            get => _selectedEdge;
            set
            {
                if (value != _selectedEdge)
                {
                    _selectedEdge = value;
                }
                RaisePropertyChanged(nameof(SelectedEdge));
                // The business object is updated synchronously even during a reload. Only the 3D
                // update is skipped then, and outside a reload it runs on a background task.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.RB)
                {
                    RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedEdge = value;
                }
                if (!isLangChange)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            CBP_Layout.Instance._valuesTo3D.SelectedEdge = value;
                        }
                        catch (Exception ex)
                        {
                            Logger.ErrorAsync("Error processing SelectedEdge", ex);
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Gets or sets the collection of spacing tension options
        /// </summary>
        public ObservableCollection<SpacingTension> SpacingTensions
        {
            get => _spacingTensions;
            set
            {
                if (value != _spacingTensions)
                {
                    _spacingTensions = value;
                }
                if (isLangChange && _spacingTensions != null && _spacingTensions.Count > 0)
                {
                    SelectedSpacingTension = _spacingTensions.Where(a => a.Value == (SelectedSpacingTension != null ? SelectedSpacingTension.Value : 1)).Select(a => a).FirstOrDefault();
                    RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedSpacingTension = SelectedSpacingTension;
                }
                RaisePropertyChanged(nameof(SpacingTensions));
            }
        }

        /// <summary>
        /// Gets or sets the selected spacing tension
        /// </summary>
        public SpacingTension SelectedSpacingTension
        {
            get => _selectedSpacingTension;
            set
            {
                if (value != _selectedSpacingTension)
                {
                    _selectedSpacingTension = value;
                }
                RaisePropertyChanged(nameof(SelectedSpacingTension));
                if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.RB)
                {
                    RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedSpacingTension = value;
                }
                // Unlike SelectedSpacingShear, the 3D update runs synchronously here. An exception
                // from it is caught and logged.
                if (!isLangChange)
                {
                    try
                    {
                        CBP_Layout.Instance._valuesTo3D.SelectedSpacingTension = value;
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorAsync("Error processing SelectedSpacingTension", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the collection of spacing shear options
        /// </summary>
        public ObservableCollection<SpacingShear> SpacingShears
        {
            get => _spacingShears;
            set
            {
                if (value != _spacingShears)
                {
                    _spacingShears = value;
                }
                // During a reload, re-selects by Value with fallback 1. The business object is
                // updated only through SelectedSpacingShear's own CBP/RB check.
                if (isLangChange && _spacingShears != null && _spacingShears.Count > 0)
                {
                    SelectedSpacingShear = _spacingShears.Where(a => a.Value == (SelectedSpacingShear != null ? SelectedSpacingShear.Value : 1)).Select(a => a).FirstOrDefault();
                }
                RaisePropertyChanged(nameof(SpacingShears));
            }
        }

        /// <summary>
        /// Gets or sets the selected spacing shear
        /// </summary>
        public SpacingShear SelectedSpacingShear
        {
            get => _selectedSpacingShear;
            set
            {
                if (value != _selectedSpacingShear)
                {
                    _selectedSpacingShear = value;
                }
                RaisePropertyChanged(nameof(SelectedSpacingShear));
                if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.RB)
                {
                    RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedSpacingShear = value;
                }
                if (!isLangChange)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            CBP_Layout.Instance._valuesTo3D.SelectedSpacingShear = value;
                        }
                        catch (Exception ex)
                        {
                            Logger.ErrorAsync("Error processing SelectedSpacingShear", ex);
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Gets or sets whether anchor tension reinforcement is used
        /// </summary>
        public bool IsAnchorTension
        {
            get => _isAnchorTension;
            set
            {
                if (value != _isAnchorTension)
                {
                    _isAnchorTension = value;
                }
                RaisePropertyChanged(nameof(IsAnchorTension));
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        CBP_Layout.Instance._valuesTo3D.IsAnchorTension = value;
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.RB)
                        {
                            RectangularSlab.Instance._rectangularSlabBusinessObject.IsAnchorTension = value;
                            // Also stores LocalizedText.True or LocalizedText.False as text. That
                            // text is the string in effect at the moment of the set, so after a
                            // language change it keeps the old wording until the toggle is set
                            // again.
                            if (value)
                                RectangularSlab.Instance._rectangularSlabBusinessObject.IsAnchorTensionstr = LocalizedText.True;
                            else
                                RectangularSlab.Instance._rectangularSlabBusinessObject.IsAnchorTensionstr = LocalizedText.False;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorAsync("Error processing IsAnchorTension", ex);
                    }
                });
            }
        }

        /// <summary>
        /// Gets or sets whether anchor tension is enabled
        /// </summary>
        public bool IsAnchorTensionEnabled
        {
            get => _isAnchorTensionEnabled;
            set
            {
                if (value != _isAnchorTensionEnabled)
                {
                    _isAnchorTensionEnabled = value;
                }
                RaisePropertyChanged(nameof(IsAnchorTensionEnabled));
            }
        }

        /// <summary>
        /// Gets or sets whether anchor shear reinforcement is used
        /// </summary>
        public bool IsAnchorShear
        {
            get => _isAnchorShear;
            set
            {
                if (value != _isAnchorShear)
                {
                    _isAnchorShear = value;
                }
                RaisePropertyChanged(nameof(IsAnchorShear));
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        CBP_Layout.Instance._valuesTo3D.IsAnchorShear = value;
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.RB)
                        {
                            RectangularSlab.Instance._rectangularSlabBusinessObject.IsAnchorShear = value;
                            // Same as IsAnchorTension: the boolean and a localized True/False text
                            // are both written to the business object on a background task.
                            if (value)
                                RectangularSlab.Instance._rectangularSlabBusinessObject.IsAnchorShearstr = LocalizedText.True;
                            else
                                RectangularSlab.Instance._rectangularSlabBusinessObject.IsAnchorShearstr = LocalizedText.False;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorAsync("Error processing IsAnchorShear", ex);
                    }
                });
            }
        }

        /// <summary>
        /// Gets or sets whether corner reinforcement is used
        /// </summary>
        public bool IsCornerReinforced
        {
            get => _isCornerReinforced;
            set
            {
                if (value != _isCornerReinforced)
                {
                    _isCornerReinforced = value;
                }
                RaisePropertyChanged(nameof(IsCornerReinforced));
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // Only the CBP preset is checked here, so under RB the business object
                        // does not receive this flag. There is also no 3D update for it.
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP)
                        {
                            RectangularSlab.Instance._rectangularSlabBusinessObject.IsCornerReinforced = value;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorAsync("Error processing IsCornerReinforced", ex);
                    }
                });
            }
        }

        /// <summary>
        /// Gets or sets whether anchor shear is enabled
        /// </summary>
        public bool IsAnchorShearEnabled
        {
            get => _isAnchorShearEnabled;
            set
            {
                if (value != _isAnchorShearEnabled)
                {
                    _isAnchorShearEnabled = value;
                }
                RaisePropertyChanged(nameof(IsAnchorShearEnabled));
            }
        }

        /// <summary>
        /// Gets or sets whether temperature service range group is enabled
        /// </summary>
        public bool IsTemperatureServiceRangeGroupEnabled
        {
            get => _isTemperatureServiceRangeGroupEnabled;
            set
            {
                if (value != _isTemperatureServiceRangeGroupEnabled)
                {
                    _isTemperatureServiceRangeGroupEnabled = value;
                }
                RaisePropertyChanged(nameof(IsTemperatureServiceRangeGroupEnabled));
            }
        }

        /// <summary>
        /// Gets or sets the collection of available temperature ranges
        /// </summary>
        public ObservableCollection<TemperatureRange> TemperatureRanges
        {
            get => _temperatureRanges;
            set
            {
                if (value != _temperatureRanges)
                {
                    _temperatureRanges = value;
                }
                if (isLangChange && _temperatureRanges != null && _temperatureRanges.Count > 0)
                {
                    // Matched by ID, falling back to ID 1 when nothing was selected.
                    SelectedTemperatureRange = _temperatureRanges.FirstOrDefault(a => a.ID == (SelectedTemperatureRange != null ? SelectedTemperatureRange.ID : 1));
                }
                RaisePropertyChanged(nameof(TemperatureRanges));
            }
        }

        /// <summary>
        /// Gets or sets the selected temperature range
        /// </summary>
        public TemperatureRange SelectedTemperatureRange
        {
            get => _selectedTemperatureRange;
            set
            {
                if (value != _selectedTemperatureRange)
                {
                    _selectedTemperatureRange = value;
                }
                RaisePropertyChanged(nameof(SelectedTemperatureRange));
                if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.RB)
                {
                    // The business object is updated synchronously even during a reload. The 3D
                    // update and the short/long-term enablement run only outside a reload.
                    RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedTemperatureRange = value;
                }
                if (!isLangChange)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            CBP_Layout.Instance._valuesTo3D.SelectedTemperatureRange = value;

                            // Enable short/long term input for temperature range ID 4
                            if (_selectedTemperatureRange != null)
                            {
                                if (_selectedTemperatureRange.ID == 4 && IsTemperatureServiceRangeGroupEnabled)
                                {
                                    IsShortTermLongTermEnabled = true;
                                }
                                else
                                {
                                    IsShortTermLongTermEnabled = false;
                                }
                            }
                            else
                            {
                                IsShortTermLongTermEnabled = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.ErrorAsync("Error processing SelectedTemperatureRange", ex);
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Gets or sets the short-term temperature value
        /// </summary>
        public string ShortTerm
        {
            // TrimEnd removes any trailing run of '°' and 'F' characters, so "75°F" reads back as
            // "75". Null and empty both read as string.Empty.
            get => string.IsNullOrEmpty(_shortTerm) ? string.Empty : _shortTerm.TrimEnd('°', 'F');
            set
            {
                try
                {
                    if (value != _shortTerm)
                    {
                        // Trimming applies only when the field already held text, so the first
                        // non-empty value is stored exactly as given. A null value arriving after
                        // non-empty text throws at TrimEnd. The catch logs it and leaves the field
                        // unchanged, but the notification and background task below still run.
                        if (!string.IsNullOrEmpty(_shortTerm))
                        {
                            value = value.TrimEnd('°', 'F');
                            _shortTerm = value;
                        }
                        else
                        {
                            _shortTerm = value;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error processing ShortTerm", ex);
                }
                RaisePropertyChanged(nameof(ShortTerm));
                // The task uses value, which is trimmed only on the trimming path. On a first set
                // of "75°F", the 3D values, business object and validations all receive "75°F"
                // even though the getter shows "75".
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        CBP_Layout.Instance._valuesTo3D.ShortTerm = value;
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.RB)
                        {
                            RectangularSlab.Instance._rectangularSlabBusinessObject.ShortTerm = value;
                        }

                        // Two checks follow: the general temperature check here, then the limit
                        // check below. Each sends its own message, and the error entry first holds
                        // the general result.
                        var result = Validations.RectangularSlabValidations.ValidateTemperature(value, "ShortTermTemperatureErrorMessage");
                        ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs("ShortTerm"));
                        _PropertyErrors["ShortTerm"] = result.Result.ErrorMessages;
                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(result.Result.Key,
                            result.Result.Errorparamters, result.Result.Value));
                        // The limit check is stored only when the general temperature check above
                        // found no errors.
                        if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor?.AnchorGroupId == 2 && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize != null)
                        {
                            InsertSizeAdditionalPropertiesForAdhesiveAnchors installationLimits = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0];
                            var Res = CommonValidations.ValidateShortTerm(value, installationLimits, "ShortTermLimitErrorMessage");
                            // Worked example: if the general check returned one message, that list
                            // is kept. If it returned an empty or null list, the ?. comparison is
                            // false and the limit check's list is stored instead.
                            _PropertyErrors["ShortTerm"] = result.Result.ErrorMessages?.Count > 0 ? result.Result.ErrorMessages : Res.Result.ErrorMessages;
                            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs("ShortTerm"));
                            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(Res.Result.Key,
                            Res.Result.Errorparamters, Res.Result.Value));
                        }
                        else
                        {
                            var Res = CommonValidations.ValidateShortTerm(value, null, "ShortTermLimitErrorMessage");
                            _PropertyErrors["ShortTerm"] = result.Result.ErrorMessages?.Count > 0 ? result.Result.ErrorMessages : Res.Result.ErrorMessages;
                            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs("ShortTerm"));
                            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(Res.Result.Key,
                            Res.Result.Errorparamters, Res.Result.Value));
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorAsync("Error processing ShortTerm", ex);
                    }
                });
            }
        }

        /// <summary>
        /// Gets or sets the long-term temperature value
        /// </summary>
        public string LongTerm
        {
            // Same trimming rule as ShortTerm: trailing '°' and 'F' are removed on read, and null
            // or empty reads as string.Empty.
            get => string.IsNullOrEmpty(_longTerm) ? string.Empty : _longTerm.TrimEnd('°', 'F');
            set
            {
                try
                {
                    if (value != _longTerm)
                    {
                        // As in ShortTerm, only a value arriving after non-empty text is trimmed
                        // before storing. The first value is stored unchanged.
                        if (!string.IsNullOrEmpty(_longTerm))
                        {
                            value = value.TrimEnd('°', 'F');
                            _longTerm = value;
                        }
                        else
                        {
                            _longTerm = value;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error processing LongTerm", ex);
                }
                RaisePropertyChanged(nameof(LongTerm));
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        CBP_Layout.Instance._valuesTo3D.LongTerm = value;
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.RB)
                        {
                            RectangularSlab.Instance._rectangularSlabBusinessObject.LongTerm = value;
                        }

                        // General temperature check, then the limit check, with the same rule for
                        // which list ends in "LongTerm": a non-empty general list wins, otherwise
                        // the limit list is stored.
                        var result = Validations.RectangularSlabValidations.ValidateTemperature(value, "LongTermTemperatureErrorMessage");
                        ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs("LongTerm"));

                        _PropertyErrors["LongTerm"] = result.Result.ErrorMessages;
                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(result.Result.Key,
                            result.Result.Errorparamters, result.Result.Value));
                        if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor?.AnchorGroupId == 2 && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize != null)
                        {
                            InsertSizeAdditionalPropertiesForAdhesiveAnchors installationLimits = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0];
                            var Res = CommonValidations.ValidateLongTerm(value, installationLimits, "LongTermLimitErrorMessage");
                            _PropertyErrors["LongTerm"] = result.Result.ErrorMessages?.Count > 0 ? result.Result.ErrorMessages : Res.Result.ErrorMessages;
                            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs("LongTerm"));
                            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(Res.Result.Key,
                            Res.Result.Errorparamters, Res.Result.Value));
                        }
                        else
                        {
                            var Res = CommonValidations.ValidateLongTerm(value, null, "LongTermLimitErrorMessage");
                            _PropertyErrors["LongTerm"] = result.Result.ErrorMessages?.Count > 0 ? result.Result.ErrorMessages : Res.Result.ErrorMessages;
                            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs("LongTerm"));
                            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(Res.Result.Key,
                            Res.Result.Errorparamters, Res.Result.Value));
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorAsync("Error processing LongTerm", ex);
                    }
                });
            }
        }

        /// <summary>
        /// Gets or sets the collection of available methods
        /// </summary>
        public ObservableCollection<Method> Methods
        {
            get => _methods;
            set
            {
                try
                {
                    // Works only when a different list reference arrives. During a reload it
                    // re-selects by Value with fallback 1 and writes the result to the business
                    // object, which SelectedMethod skips while isLangChange is true.
                    if (value != _methods)
                    {
                        _methods = value;
                        Logger.InfoAsync("Start Methods" + _methods.Count.ToString());

                        if (isLangChange && _methods != null && _methods.Count > 0)
                        {
                            Logger.InfoAsync("Start Methods Language True" + _methods.Count.ToString());
                            SelectedMethod = _methods.Where(a => a.Value == (SelectedMethod != null ? SelectedMethod.Value : 1)).Select(a => a).FirstOrDefault();
                            RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedMethod = SelectedMethod;
                        }
                    }
                    Logger.InfoAsync("Completed Methods");
                    RaisePropertyChanged(nameof(Methods));
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Got the error in Methods - StartTime", ex);
                }
            }
        }
        /// <summary>
        /// Gets or sets the previously selected method
        /// </summary>
        public Method PreviousSelectedMethod
        {
            get => _previousSelectedMethod;
            set
            {
                if (value != _previousSelectedMethod)
                {
                    _previousSelectedMethod = value;
                }
                RaisePropertyChanged(nameof(PreviousSelectedMethod));
            }
        }

        /// <summary>
        /// Gets or sets the selected method
        /// Asks for confirmation when an existing selection is changed after the control has loaded
        /// </summary>
        public Method SelectedMethod
        {
            get => _selectedMethod;
            set
            {
                try
                {
                    // Three paths. During a reload the field is only stored and announced. After
                    // load, with an earlier method, a confirmation dialog decides. Otherwise the
                    // method is stored, announced and pushed in the background. A set with the
                    // same Value as the current method returns early on both non-reload paths
                    // without any notification.
                    if (!isLangChange)
                    {
                        Stopwatch stopwatch = Stopwatch.StartNew();
                        if (_IsUserControlLoaded && _selectedMethod != null)
                        {
                            var ogValue = _selectedMethod;
                            Logger.InfoAsync("Start SelectedMethod - Popup issue StartTime - UserControlLoaded" + _IsUserControlLoaded + ogValue);
                            if (value != null && _selectedMethod != null && value.Value == _selectedMethod.Value)
                            {
                                return;
                            }
                            // The field changes before the dialog opens, so the getter returns the
                            // new method while the user decides.
                            _selectedMethod = value;

                            // Show confirmation dialog when changing methods
                            WPFMessageBoxResult D = MessageBox.WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.DrillWarning, WPFMessageBoxButtons.YesNo);
                            switch (D)
                            {
                                // On Yes, the business object gets the method and it is broadcast
                                // with Messenger.Default.Send without a key. This path does not
                                // update the 3D values, unlike the before-load path.
                                case WPFMessageBoxResult.Yes:
                                    RaisePropertyChanged(nameof(SelectedMethod));
                                    if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.RB)
                                    {
                                        RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedMethod = value;
                                    }
                                    Messenger.Default.Send(value);
                                    break;
                                case WPFMessageBoxResult.No:
                                    // The restore is queued with BeginInvoke, so it runs after
                                    // this setter returns. The control pushing the new value then
                                    // re-reads the earlier one from ogValue. Only the field and
                                    // notification are restored, because neither singleton
                                    // received the rejected method.
                                    Application.Current.Dispatcher.BeginInvoke((System.Action)(() =>
                                    {
                                        _selectedMethod = ogValue;
                                        RaisePropertyChanged(nameof(SelectedMethod));
                                    }), DispatcherPriority.Send);
                                    break;
                                // Handled exactly like No: the earlier selection is put back on
                                // the dispatcher.
                                case WPFMessageBoxResult.Cancel:
                                    Application.Current.Dispatcher.BeginInvoke((System.Action)(() =>
                                    {
                                        _selectedMethod = ogValue;
                                        RaisePropertyChanged(nameof(SelectedMethod));
                                    }), DispatcherPriority.Send);
                                    break;
                                default:
                                    break;
                            }
                            Logger.InfoAsync("Completed SelectedMethod- Popup issue StopTime - UserControlLoaded Yes took " + stopwatch.ElapsedMilliseconds + " ms");
                        }
                        else
                        {
                            if (value != null && _selectedMethod != null && value.Value == _selectedMethod.Value && !isLangChange)
                            {
                                return;
                            }
                            _selectedMethod = value;
                            RaisePropertyChanged(nameof(SelectedMethod));
                            Task.Factory.StartNew(() =>
                            {
                                try
                                {
                                    CBP_Layout.Instance._valuesTo3D.SelectedMethod = value;
                                    if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.RB)
                                    {
                                        RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedMethod = value;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Logger.ErrorAsync("Error processing SelectedMethod", ex);
                                }
                            });
                        }
                        // The stopwatch covers the whole setter, including the time the dialog
                        // stays open.
                        stopwatch.Stop();
                        Logger.InfoAsync("Completed SelectedMethod- Popup issue StopTime - UserControlLoaded Not  took " + stopwatch.ElapsedMilliseconds + " ms");
                    }
                    else
                    {
                        if (value != null && _selectedMethod != null && value.Value == _selectedMethod.Value && !isLangChange)
                        {
                            return;
                        }
                        _selectedMethod = value;
                        RaisePropertyChanged(nameof(SelectedMethod));
                    }
                }
                catch(Exception ex)
                {
                    Logger.ErrorAsync("Got the error message in SelectedMethod", ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the collection of available directions
        /// </summary>
        public ObservableCollection<Direction> Directions
        {
            get => _directions;
            set
            {
                if (value != _directions)
                {
                    _directions = value;
                }
                // During a reload, re-selects by Value with fallback 1. For the RB preset,
                // LoadValues has already reduced the list to Value 1, so the fallback and any
                // match come from that single item.
                if (isLangChange && _directions != null && _directions.Count > 0)
                {
                    SelectedDirection = _directions.Where(a => a.Value == (SelectedDirection != null ? SelectedDirection.Value : 1)).Select(a => a).FirstOrDefault();
                }
                RaisePropertyChanged(nameof(Directions));
            }
        }

        /// <summary>
        /// Gets or sets the selected direction
        /// </summary>
        public Direction SelectedDirection
        {
            get => _selectedDirection;
            set
            {
                if (value != _selectedDirection)
                {
                    _selectedDirection = value;
                }
                RaisePropertyChanged(nameof(SelectedDirection));
                // Both the 3D update and the business object update run on a background task, and
                // only outside a reload.
                if (!isLangChange)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            CBP_Layout.Instance._valuesTo3D.SelectedDirection = value;
                            if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.RB)
                            {
                                RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedDirection = value;
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.ErrorAsync("Error processing in SelectedDirection", ex);
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Gets or sets the collection of available locations
        /// </summary>
        public ObservableCollection<Location> Locations
        {
            get => _locations;
            set
            {
                if (value != _locations)
                {
                    _locations = value;
                }
                // Reassigns the same location text during a reload, which re-raises
                // SelectedLocation while the singletons stay untouched.
                if (isLangChange && _locations != null && !string.IsNullOrEmpty(_selectedLocation))
                {
                    SelectedLocation = _selectedLocation;
                }
                RaisePropertyChanged(nameof(Locations));
            }
        }

        /// <summary>
        /// Gets or sets the selected location
        /// </summary>
        public string SelectedLocation
        {
            get => _selectedLocation;
            set
            {
                if (value != _selectedLocation)
                {
                    _selectedLocation = value;
                }
                RaisePropertyChanged(nameof(SelectedLocation));
                // Outside a reload, pushes the text to both singletons on a background task.
                // During a reload, only the notification is raised.
                if(!isLangChange)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            CBP_Layout.Instance._valuesTo3D.SelectedLocation = value;
                            if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.RB)
                            {
                                RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedLocation = value;
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.ErrorAsync("Error processing in SelectedLocation", ex);
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Gets or sets the collection of available hole conditions
        /// </summary>
        public ObservableCollection<HoleCondition> HoleConditions
        {
            get => _holeConditions;
            set
            {
                if (value != _holeConditions)
                {
                    _holeConditions = value;
                }
                if (isLangChange && _holeConditions != null && _holeConditions.Count > 0)
                {
                    // Falls back to the first item's Value, not 1. For example, a new list whose
                    // first hole condition has Value 5 selects that item when nothing was selected
                    // before. The result also goes to the business object directly.
                    SelectedHoleCondition = _holeConditions.FirstOrDefault(a => a.Value == (SelectedHoleCondition != null ? SelectedHoleCondition.Value : _holeConditions[0].Value));
                    RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedHoleCondition = SelectedHoleCondition;
                }
                RaisePropertyChanged(nameof(HoleConditions));
            }
        }

        /// <summary>
        /// Gets or sets the selected hole condition
        /// Shows a confirmation dialog when an existing selection is changed
        /// </summary>
        public HoleCondition SelectedHoleCondition
        {
            get => _selectedHoleCondition;
            set
            {
                // Same three-path scheme as SelectedMethod, using the SelectedHoleConditionWarning
                // dialog text. Yes updates the business object and broadcasts the HoleCondition.
                // No or Cancel restores the earlier value from ogValue on the dispatcher. A
                // repeated Value returns before any notification.
                if (!isLangChange)
                {
                    if(_IsUserControlLoaded && _selectedHoleCondition != null)
                    {
                        Logger.InfoAsync("Start SelectedHoleCondition - Popup issue StartTime - UserControlLoaded" + _IsUserControlLoaded);
                        var ogValue = _selectedHoleCondition;

                        if (value != null && _selectedHoleCondition != null && value.Value == _selectedHoleCondition.Value)
                        {
                            return;
                        }
                        // Stored before the dialog, so during the prompt the getter already
                        // returns the new hole condition.
                        _selectedHoleCondition = value;
                        WPFMessageBoxResult D = MessageBox.WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.SelectedHoleConditionWarning, WPFMessageBoxButtons.YesNo);
                        switch (D)
                        {
                            case WPFMessageBoxResult.Yes:
                                RaisePropertyChanged(nameof(SelectedHoleCondition));
                                if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.RB)
                                {
                                    RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedHoleCondition = value;
                                }
                                Messenger.Default.Send(value);
                                break;
                            case WPFMessageBoxResult.No:
                                Application.Current.Dispatcher.BeginInvoke((System.Action)(() =>
                                {
                                    _selectedHoleCondition = ogValue;
                                    RaisePropertyChanged(nameof(SelectedHoleCondition));
                                }), DispatcherPriority.Send);
                                break;
                            case WPFMessageBoxResult.Cancel:
                                Application.Current.Dispatcher.BeginInvoke((System.Action)(() =>
                                {
                                    _selectedHoleCondition = ogValue;
                                    RaisePropertyChanged(nameof(SelectedHoleCondition));
                                }), DispatcherPriority.Send);
                                break;
                            default:
                                break;
                        }
                        Logger.InfoAsync("Start SelectedHoleCondition - Popup issue EndTime - UserControlLoaded" + _IsUserControlLoaded + ogValue);
                    }
                    else
                    {
                        if (value != null && _selectedHoleCondition != null && value.Value == _selectedHoleCondition.Value)
                        {
                            return;
                        }
                        _selectedHoleCondition = value;
                        RaisePropertyChanged(nameof(SelectedHoleCondition));
                        Task.Factory.StartNew(() =>
                        {
                            try
                            {
                                CBP_Layout.Instance._valuesTo3D.SelectedHoleCondition = value;
                                if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.RB)
                                {
                                    RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedHoleCondition = value;
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.ErrorAsync("Error occured in " +  nameof(SelectedHoleCondition), ex);
                            }
                        });
                    }
                }
                else
                {
                    // During a reload, only the field and notification change. HoleConditions
                    // writes the business object itself.
                    _selectedHoleCondition = value;
                    RaisePropertyChanged(nameof(SelectedHoleCondition));
                }
                Logger.InfoAsync("End SelectedHoleCondition - Popup issue EndTime - UserControlLoaded" + _IsUserControlLoaded);
            }
        }

        /// <summary>
        /// Gets or sets whether reduced torque is applied
        /// </summary>
        public bool IsReducedTorque
        {
            get => _isReducedTorque;
            set
            {
                if (value != _isReducedTorque)
                {
                    _isReducedTorque = value;
                }
                RaisePropertyChanged(nameof(IsReducedTorque));
                // Only the business object is updated, and there is no 3D update. The calculation
                // for this flag starts separately, through OnSourceUpdate with
                // CBPProperties.ReducedTorque.
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.RB)
                        {
                            RectangularSlab.Instance._rectangularSlabBusinessObject.IsReducedTorque = value;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorAsync("Error occured in " + nameof(IsReducedTorque), ex);
                    }
                });
            }
        }

        /// <summary>
        /// Gets or sets whether anchors are closely spaced
        /// </summary>
        public bool IsCloslySpaced
        {
            get => _isCloslySpaced;
            set
            {
                if (value != _isCloslySpaced)
                {
                    _isCloslySpaced = value;
                }
                RaisePropertyChanged(nameof(IsCloslySpaced));
                // Pushed to the 3D values and, under CBP or RB, the business object on a
                // background task.
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        CBP_Layout.Instance._valuesTo3D.IsCloslySpaced = value;
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.RB)
                        {
                            RectangularSlab.Instance._rectangularSlabBusinessObject.IsCloslySpaced = value;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorAsync("Error occured in " + nameof(IsCloslySpaced), ex);
                    }
                });
            }
        }

        /// <summary>
        /// Gets or sets whether short-term/long-term temperature input is enabled
        /// </summary>
        public bool IsShortTermLongTermEnabled
        {
            get => _isShortTermLongTermEnabled;
            set
            {
                // Stored and announced on every set without an equality check. It is written from
                // SelectedTemperatureRange's background task.
                _isShortTermLongTermEnabled = value;
                RaisePropertyChanged(nameof(IsShortTermLongTermEnabled));
            }
        }

        /// <summary>
        /// Gets or sets whether method selection is visible
        /// </summary>
        public bool IsMethodVisible
        {
            get => _isMethodVisible;
            set
            {
                if (value != _isMethodVisible)
                {
                    _isMethodVisible = value;
                }
                RaisePropertyChanged(nameof(IsMethodVisible));
            }
        }

        /// <summary>
        /// Gets or sets whether state selection is enabled
        /// </summary>
        public bool IsStateEnabled
        {
            get => _isStateEnabled;
            set
            {
                if (value != _isStateEnabled)
                {
                    _isStateEnabled = value;
                }
                RaisePropertyChanged(nameof(IsStateEnabled));
            }
        }

        /// <summary>
        /// Gets or sets whether closely spaced option is enabled
        /// </summary>
        public bool IsCloslyspacedEnabled
        {
            get => _isCloslyspacedEnabled;
            set
            {
                if (value != _isCloslyspacedEnabled)
                {
                    _isCloslyspacedEnabled = value;
                }
                RaisePropertyChanged(nameof(IsCloslyspacedEnabled));
            }
        }

        /// <summary>
        /// Gets or sets the spacing shear visibility state
        /// </summary>
        public string IsSpacingShearVisible
        {
            get => _isSpacingShearVisible;
            set
            {
                if (value != _isSpacingShearVisible)
                {
                    _isSpacingShearVisible = value;
                }
                RaisePropertyChanged(nameof(IsSpacingShearVisible));
            }
        }

        /// <summary>
        /// Gets or sets the anchor tension visibility state
        /// </summary>
        public string IsAnchorTensionVisible
        {
            get => _isAnchorTensionVisible;
            set
            {
                if (value != _isAnchorTensionVisible)
                {
                    _isAnchorTensionVisible = value;
                }
                RaisePropertyChanged(nameof(IsAnchorTensionVisible));
            }
        }

        /// <summary>
        /// Gets or sets the anchor shear visibility state
        /// </summary>
        public string IsAnchorShearVisible
        {
            get => _isAnchorShearVisible;
            set
            {
                if (value != _isAnchorShearVisible)
                {
                    _isAnchorShearVisible = value;
                }
                RaisePropertyChanged(nameof(IsAnchorShearVisible));
            }
        }

        /// <summary>
        /// Gets or sets the corner reinforced visibility state
        /// </summary>
        public string IsCornerReinforcedVisible
        {
            get => _isCornerReinforcedVisible;
            set
            {
                if (value != _isCornerReinforcedVisible)
                {
                    _isCornerReinforcedVisible = value;
                }
                RaisePropertyChanged(nameof(IsCornerReinforcedVisible));
            }
        }

        /// <summary>
        /// Gets or sets the CEN supplemental visibility state
        /// </summary>
        public string IsCENSupplementalVisible
        {
            get => _isCENSupplementalVisible;
            set
            {
                if (value != _isCENSupplementalVisible)
                {
                    _isCENSupplementalVisible = value;
                }
                RaisePropertyChanged(nameof(IsCENSupplementalVisible));
            }
        }

        /// <summary>
        /// Gets or sets the closely spaced visibility state
        /// </summary>
        public string IsCloslySpacedVisible
        {
            get => _isCloslySpacedVisible;
            set
            {
                if (value != _isCloslySpacedVisible)
                {
                    _isCloslySpacedVisible = value;
                }
                RaisePropertyChanged(nameof(IsCloslySpacedVisible));
            }
        }

        /// <summary>
        /// Gets or sets the help hover text visibility state
        /// </summary>
        public string IsHelpHoverTextVisible
        {
            get => _isHelpHoverTextVisible;
            set
            {
                if (value != _isHelpHoverTextVisible)
                {
                    _isHelpHoverTextVisible = value;
                }
                RaisePropertyChanged(nameof(IsHelpHoverTextVisible));
            }
        }

        #region Helper Methods

        /// <summary>
        /// Enforces a minimum of 0.25 for cover values
        /// </summary>
        /// <param name="value">Value to validate</param>
        /// <returns>Value with minimum enforcement applied</returns>
        private double ValueforCustom(double value)
        {
            // Clamps anything below 0.25 up to 0.25 and returns everything else unchanged: 0.1 and
            // -3 give 0.25, while 0.25 and 7 come back as they are. NaN compares false with 0.25
            // and passes through.
            double newvalue = value;

            try
            {
                if (value < 0.25)
                {
                    newvalue = 0.25;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while converting CoverBase/CoverEdge value for custom selection", ex);
            }

            return newvalue;
        }
        #endregion      
        // Help text properties for UI guidance
        public string HelpMaterialType => LocalizedText.HelpMaterialType;
        /// <summary>
        /// Each help property reads LocalizedText on every get and keeps nothing. After a language
        /// switch, a PropertyChanged for its name is enough to show the new text.
        /// </summary>
        public string HelpMaterialStrength => LocalizedText.HelpMaterialStrength;
        public string HelpMaterialState => LocalizedText.HelpMaterialState;
        public string HelpReinforcementSplittingToggle => LocalizedText.HelpReinforcementSplittingToggle;
        public string HelpReinforcementEdge => LocalizedText.HelpReinforcementEdge;
        public string HelpReinforcementAnchorTensionToggle => LocalizedText.HelpReinforcementAnchorTensionToggle;
        public string HelpReinforcementBreakout_N_Toggle => LocalizedText.HelpReinforcementBreakout_N_Toggle;
        public string HelpReinforcementAnchorShearToggle => LocalizedText.HelpReinforcementAnchorShearToggle;
        public string HelpReinforcementToggle => LocalizedText.HelpReinforcementToggle;
        public string HelpReinforcementBreakout_V_Toggle => LocalizedText.HelpReinforcementBreakout_V_Toggle;
        public string HelpEnvironmentalShortTerm => LocalizedText.HelpEnvironmentalShortTerm;
        public string HelpEnvironmentalLongTerm => LocalizedText.HelpEnvironmentalLongTerm;
        public string HelpHoleConditionsMethod => LocalizedText.HelpHoleConditionsMethod;
        public string HelpHoleConditionsDirection => LocalizedText.HelpHoleConditionsDirection;
        public string HelpHoleConditionsState => LocalizedText.HelpHoleConditionsState;
        public string HelpHoleConditionsCloselySpacedToggle => LocalizedText.HelpHoleConditionsCloselySpacedToggle;
        public string HelpReducedTorque => LocalizedText.HelpReducedTorque;
        public string HelpResultantLoadingFactorTorqued => LocalizedText.HelpResultantLoadingFactorTorqued;
        public string HelpResultantLoadingFactorCoverBase => LocalizedText.HelpResultantLoadingFactorCoverBase;
        public string HelpResultantLoadingFactorCoverEdge => LocalizedText.HelpResultantLoadingFactorCoverEdge;

        /// <summary>
        /// Handles unit system switching
        /// Converts all dimensional values between units
        /// </summary>
        /// <param name="UnitSwitch">Unit switch flag</param>
        public void InstallationSwitch(bool UnitSwitch)
        {
            // Runs on the "InstallationSwitch" message. The UnitSwitch flag is only logged, and
            // the direction of conversion depends on the global unit state that
            // LocalizedText.AllUnitConversions and DynamicUnitsConversions use.
            if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.RB)
            {
                try
                {
                    Logger.DebugAsync("Performing unit conversion for installation values", new Dictionary<string, object>
                    {
                        ["UnitSwitch"] = UnitSwitch,
                        ["CurrentUnit"] = Globals.Default.ToCurrentDesignUnit
                    });
                    
                    // Called before the conversions so that the shared unit texts are updated
                    // first.
                    LocalizedText.AllUnitConversions();
                    DynamicUnitsConversions conversion = new DynamicUnitsConversions();
                    var originalValues = new Dictionary<string, object>
                    {
                        ["Strength"] = Strength,
                        ["ShortTerm"] = ShortTerm,
                        ["LongTerm"] = LongTerm,
                        ["CoverBase"] = CoverBase,
                        ["CoverEdge"] = CoverEdge
                    };
                    
                    // Convert all dimensional values
                    Strength = Convert.ToDouble(conversion.Conversion3D(Strength.ToString(), QuantityAttribute.QuantityType.Strength));
                    // Temperatures are rounded to whole numbers with Math.Round's default to-even
                    // rule. A converted 48.6 becomes "49", 48.5 becomes "48" and 49.5 becomes
                    // "50".
                    ShortTerm = Math.Round(Convert.ToDouble(conversion.Conversion3D(ShortTerm, QuantityAttribute.QuantityType.Temperature))).ToString();
                    LongTerm = Math.Round(Convert.ToDouble(conversion.Conversion3D(LongTerm, QuantityAttribute.QuantityType.Temperature))).ToString();
                    // Each assignment runs the full setter: Strength and the covers revalidate and
                    // push immediately, and a converted cover below 0.25 is clamped. If any
                    // conversion throws, the values after it keep their old unit while earlier
                    // ones are already converted.
                    CoverBase = Convert.ToDouble(conversion.Conversion3D(CoverBase.ToString(), QuantityAttribute.QuantityType.LengthForce));
                    CoverEdge = Convert.ToDouble(conversion.Conversion3D(CoverEdge.ToString(), QuantityAttribute.QuantityType.LengthForce));
                    
                    Logger.DebugAsync("Unit conversion completed", new Dictionary<string, object>
                    {
                        ["ConvertedStrength"] = Strength,
                        ["ConvertedShortTerm"] = ShortTerm,
                        ["ConvertedLongTerm"] = LongTerm,
                        ["ConvertedCoverBase"] = CoverBase,
                        ["ConvertedCoverEdge"] = CoverEdge
                    });
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error in process InstallationSwitch", ex, new Dictionary<string, object>
                    {
                        ["UnitSwitch"] = UnitSwitch
                    });
                }
            }
        }

        /// <summary>
        /// Loads all initial values for dropdowns and selection options
        /// Filters options based on design method and current settings
        /// </summary>
        private void LoadValues()
        {
            Logger.DebugAsync("Loading installation values", new Dictionary<string, object>
            {
                ["DesignMethod"] = Globals.Default.SelectedDesignMethod.Value,
                ["IsLanguageChange"] = isLangChange
            });
            
            // Types is assigned twice for design methods 3 and 38, first with the full list and
            // then with only Value 1. Each assignment raises PropertyChanged, and during a reload
            // each one re-selects by Value.
            Types = BaseMaterialType.GetTypes();
            if (Globals.Default.SelectedDesignMethod.Value == 3 ||
                Globals.Default.SelectedDesignMethod.Value == 38)
            {
                // CEN method only supports concrete base material type
                Types = Types.Where(x => x.Value == 1).ToObservableCollection();
            }
            else
            {
                Types = Types;
            }
            // Edges, spacing and hole-condition lists are fetched for the selected design method,
            // so their contents change with it.
            States = State.GetStates(false);
            Edges = Edge.GetEdges(Globals.Default.SelectedDesignMethod.Value);
            SpacingTensions = SpacingTension.GetSpacingTensions(Globals.Default.SelectedDesignMethod.Value);
            SpacingShears = SpacingShear.GetSpacingShears(Globals.Default.SelectedDesignMethod.Value);
            TemperatureRanges = TemperatureRange.GetTemperatureRanges();
            // Methods and Locations always come from the CBP preset lists, including when the RB
            // preset is active.
            Methods = Method.GetMethods(DesignPresets.CBP);
            var directions = Direction.GetDirections();
            if (Globals.Default.SelectedDesignPreset == DesignPresets.RB)
            {
                // RB preset only offers direction value 1
                Directions = directions.Where(x => x.Value == 1).ToObservableCollection();
            }
            else
            {
                Directions = directions;
            }
            Locations = Location.GetLocations(DesignPresets.CBP);
            HoleConditions = HoleCondition.GetHoleConditions(Globals.Default.SelectedDesignMethod.Value);
            BaseConditions = BaseCondition.GetBaseConditions();
            // The enable flags get their defaults only on the first load. A language reload keeps
            // whatever the anchor-type and anchor-family handlers have set since.
            if (!isLangChange)
            {
                IsTemperatureServiceRangeGroupEnabled = true;
                IsMethodVisible = true;
                IsAnchorTensionEnabled = true;
                IsAnchorShearEnabled = true;
                IsReducedTorqueEnable = true;
                IsReducedTorqueVisible = "Collapsed";
            }
            Logger.DebugAsync("Installation values loaded successfully", new Dictionary<string, object>
            {
                ["TypesCount"] = Types?.Count.ToString() ?? "0",
                ["StatesCount"] = States?.Count.ToString() ?? "0",
                ["MethodsCount"] = Methods?.Count.ToString() ?? "0"
            });
        }

        /// <summary>
        /// Sets default values for common installation options
        /// </summary>
        private void SetDefaultValues()
        {
            try
            {
                // Order matters: setting SelectedType resets Strength to that type's minimum, and
                // the next line then replaces it with 3000. The empty catch means a null list
                // stops the remaining defaults without any log.
                SelectedType = Types.FirstOrDefault(t => t.Value == 1);
                Strength = 3000;
                // State Value "2" shows supplemental reinforcement. Temperature range ID 4 enables
                // the short/long-term inputs only while the temperature group is enabled.
                SelectedState = States.FirstOrDefault(t => t.Value == "2");
                SelectedTemperatureRange = TemperatureRanges.FirstOrDefault(t => t.ID == 4);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Triggers Cmin recalculation when reduced torque setting changes
        /// </summary>
        private void TriggerCminCalculation()
        {
            try
            {
                Logger.DebugAsync("Starting Cmin calculation for reduced torque change");
                // The message goes out before the calculation starts. CalculateRectangularSlab
                // then runs synchronously on the caller's thread, usually the UI thread when
                // reached through OnSourceUpdated.
                Messenger.Default.Send(true, "ChangesTriggeredForAdhesiveAnchorsWithTorqueChecked");
                RectangularSlab.Instance.CalculateRectangularSlab();
                Logger.InfoAsync("TriggerCminCalculation - Calculation execution completed.");
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error occured in TriggerCminCalculation", ex);
            }
        }

        /// <summary>
        /// Raises property change notification
        /// </summary>
        /// <param name="propertyName">Name of the changed property</param>
        private void RaisePropertyChanged(string propertyName)
        {
            // Invoked directly because the event starts with an empty handler. Handlers run on
            // whichever thread called the setter, including the background tasks started by other
            // setters.
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #region Validation
        /// <summary>
        /// Gets whether there are any validation errors
        /// </summary>
        public bool HasErrors
        {
            get
            {
                // Every read notifies Globals for the Installation category using ErrorsPresent,
                // which needs a non-empty list. The returned value comes from
                // PropertyErrorsPresent, which needs only a non-null list. With {"Strength": []},
                // Globals receives false and HasErrors returns true.
                bool errorsFound = ErrorsPresent();
                Globals.OnErrorsAndWarningsChanged(DesignConditionTypes.Installation, errorsFound);
                return PropertyErrorsPresent();
            }
        }

        /// <summary>
        /// Gets validation errors for a specific property
        /// </summary>
        /// <param name="propertyName">Name of the property to get errors for</param>
        /// <returns>Collection of error messages</returns>
        public System.Collections.IEnumerable GetErrors(string propertyName)
        {
            // Returns null for a property that has never been validated. Otherwise it returns the
            // stored list, which may be empty or null depending on the last validation.
            return _PropertyErrors.ContainsKey(propertyName) ? _PropertyErrors[propertyName] : null;
        }

        /// <summary>
        /// Checks if there are any validation errors
        /// </summary>
        /// <returns>True if errors are present</returns>
        private bool ErrorsPresent()
        {
            bool hasErrors = false;
            // True as soon as any entry holds a non-null, non-empty list. Null entries and empty
            // lists count as no error.
            foreach (var error in _PropertyErrors.Values)
            {
                if (error != null && error.Count > 0)
                {
                    hasErrors = true;
                    break;
                }
            }
            return hasErrors;
        }

        /// <summary>
        /// Checks if property errors are present
        /// </summary>
        /// <returns>True if property errors exist</returns>
        private bool PropertyErrorsPresent()
        {
            bool hasErrors = false;
            // True as soon as any key maps to a non-null list, even an empty one. Because of the
            // indexed read, an entry replaced between the key enumeration and the lookup is
            // checked with its newest list.
            foreach (var property in _PropertyErrors.Keys)
            {
                if (_PropertyErrors[property] != null)
                {
                    hasErrors = true;
                    break;
                }
            }
            return hasErrors;
        }
        #endregion

    }
}
