/*
 * Backs a PIR special-structural-wall input form: it loads the pick lists, holds the user's
 * material, state, strength, temperature, drill-bit, hole-condition, yield and location-factor
 * choices, and copies each accepted value into the shared SpecialStructuralWall.Instance business
 * object. Several setters pass the new value to PIRValidations, keep the whole result per property
 * in one dictionary and copy its "Values" list into a second dictionary that serves
 * INotifyDataErrorInfo. Messenger handlers registered in the constructor react to material,
 * anchor, load-condition, language and unit-switch messages by re-running validation, reloading
 * lists or converting strength. A language reload sets a flag that makes the collection setters
 * reselect the previous item by Value in the freshly loaded lists. HasErrors reports the error
 * state to Globals and broadcasts both error dictionaries.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.Validations;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Logging.ExtensionMethods;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using State = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.States.State;
using ErrorMessages = DALRONO.TORMEREX.BusinessLogic.Messages.ErrorMessages;
namespace DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.InstallationConditions.SpecialStructuralWall
{
    using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall;

    /// <summary>
    /// Most setters write through to
    /// SpecialStructuralWall.Instance._specialStructuralWallBusinessObject, so that object must
    /// exist before any of them runs; the view model keeps its own copy of each value for binding.
    /// </summary>
    public class userControlPIRSpecialstructuralWallViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        /// <summary>
        /// True only while OnLanguageReload runs LoadValues; it keeps DefaultIndex from being
        /// reset, makes the collection setters reselect the current item, and stops
        /// LocationFactorYE from writing to the business object.
        /// </summary>
        bool isLangChange;
        /// <summary>
        /// Set to 0 on every LoadValues call made outside a language reload; nothing else in this
        /// class changes it.
        /// </summary>
        int _defaultIndex;
        private ObservableCollection<Material> _materials;
        private Material _selectedMaterial;
        private double _lambdaA;
        private ObservableCollection<State> _states;
        private State _selectedState;
        private double _strength;
        private double _materialTemperature;
        private ObservableCollection<DrillBitType> _drillBitTypes;
        private DrillBitType _selectedDrillBitType;
        private ObservableCollection<HoleCondition> _holeConditions;
        private HoleCondition _selectedHoleCondition;
        private int _adhesiveTemp;
        private bool _yieldExpected;
        /// <summary>
        /// Error lists keyed by property name; GetErrors, ErrorsPresent and PropertyErrorsPresent
        /// read only this dictionary, and an entry is replaced only when a validation result
        /// contains a "Values" key.
        /// </summary>
        private ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();
        /// <summary>
        /// Starts with an empty handler so the setters can invoke it directly without a null check,
        /// even when the view has not subscribed.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = (a, b) => { };
        private bool _rpiRebarCoatingYE;

        private ObservableCollection<LocationFactor> _rpiLocationFactorsYE;
        private LocationFactor _locationFactorYE;

        /// <summary>
        /// Holds the full dictionary returned by each PIRValidations call, keyed by property name;
        /// only its "Values" entry is copied into _PropertyErrors, but the whole dictionary is
        /// broadcast from HasErrors.
        /// </summary>
        private ConcurrentDictionary<string, Dictionary<string, List<string>>> _PropertyErrors1 = new ConcurrentDictionary<string, Dictionary<string, List<string>>>();
        /// <summary>
        /// Any exception from loading or registration is logged and swallowed, so construction
        /// always completes even if the lists or handlers are missing.
        /// </summary>
        public userControlPIRSpecialstructuralWallViewModel(IApplicationLogger logger) : base(logger)
        {
            using var scope = Logger.BeginMethodScope(nameof(userControlPIRSpecialstructuralWallViewModel));
            try
            {
                Logger.DebugAsync("Initializing PIR Special Structural Wall installation view model", new Dictionary<string, object> {
                ["DesignPreset"] = Globals.Default.SelectedDesignPreset,
                ["DesignMethod"] = Globals.Default.SelectedDesignMethod?.Value ?? 0
                }).ConfigureAwait(false);

                // Lists are loaded before the handlers are registered; isLangChange is still false
                // here, so DefaultIndex is reset and no collection setter tries to reselect an
                // item.
                LoadValues();
                RegisterMessengers();

                Logger.DebugAsync("PIR Special Structural Wall view model initialized successfully")
                    .ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in userControlPIRSpecialstructuralWallViewModel constructor", ex,
                    new Dictionary<string, object> {
                    ["DesignPreset"] = Globals.Default.SelectedDesignPreset
                    })
                    .ConfigureAwait(false);
            }

        }
        /// <summary>
        /// Each token is unregistered before it is registered again, so repeated construction of
        /// this view model replaces the handler for a token rather than adding another.
        /// </summary>
        private void RegisterMessengers()
        {
            using var scope = Logger.BeginMethodScope(nameof(RegisterMessengers));
            try
            {
                Messenger.Default.Unregister("userControlPIRSpecialstructuralWallViewModelMaterial");
                Messenger.Default.Register<Material>("userControlPIRSpecialstructuralWallViewModelMaterial", OnMaterialLambdaValue);

                Messenger.Default.Unregister("OnSelectedAnchorReceived");
                Messenger.Default.Register<AnchorModel>("OnSelectedAnchorReceived", OnSelectedAnchorReceived);

                Messenger.Default.Unregister("OnPIRLoadConditionReceivedforSSW");
                // The load-condition, language and unit-switch registrations also pass a second
                // key, and their Unregister calls name the same pair, so both must change
                // together.
                Messenger.Default.Register<PIRSelectedLoadCondition1>("OnPIRLoadConditionReceivedforSSW", OnPIRLoadConditionReceivedSSW, "SelectedLoadConditionforSSW");

                Messenger.Default.Unregister("ChangeLanguageuserControlPIRSpecialstructuralWallViewModel", "OnLanguageChange");
                Messenger.Default.Register<bool>("ChangeLanguageuserControlPIRSpecialstructuralWallViewModel", OnLanguageReload, "OnLanguageChange");

                Messenger.Default.Unregister("UnitSwitch", "InstallationSwitch");
                Messenger.Default.Register<bool>("UnitSwitch", InstallationSwitch, "InstallationSwitch");
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error registering message handlers", ex);
            }
        }
        /// <summary>
        /// Only strength is converted; the UnitSwitch argument is logged but does not affect the
        /// conversion.
        /// </summary>
        public void InstallationSwitch(bool UnitSwitch)
        {

            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.EngineersWorkspacePIR)
                {
                    Logger.DebugAsync("Starting unit conversion for PIR Special Structural Wall", new Dictionary<string, object>
                    {
                        ["UnitSwitch"] = UnitSwitch,
                        ["CurrentUnit"] = Globals.Default.ToCurrentDesignUnit,
                        ["OriginalStrength"] = Strength
                    }).ConfigureAwait(false);

                    DynamicUnitsConversions dy = new DynamicUnitsConversions();
                    // The value goes through its string form into Conversion3D and back to double;
                    // assigning through the Strength property re-runs strength validation and
                    // updates the business object with the converted number.
                    Strength = Convert.ToDouble(dy.Conversion3D(Strength.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Strength));

                    Logger.DebugAsync("Unit conversion completed", new Dictionary<string, object>
                    {
                        ["ConvertedStrength"] = Strength
                    }).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in InstallationSwitch",
                    ex,
                    new Dictionary<string, object> {
                        ["UnitSwitch"] = UnitSwitch,
                        ["CurrentUnit"] = Globals.Default.ToCurrentDesignUnit,
                        ["DesignPreset"] = Globals.Default.SelectedDesignPreset
                    })
                    .ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Reloads the localized lists while keeping the user's current selections and numbers; it
        /// runs only for the EngineersWorkspacePIR preset and only when the message carries true.
        /// </summary>
        public void OnLanguageReload(bool isLang)
        {
            using var scope = Logger.BeginPerformanceScope("OnLanguageReload", new Dictionary<string, object>
            {
                ["IsLanguageChange"] = isLang,
                ["DesignPreset"] = Globals.Default.SelectedDesignPreset
            });

            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.EngineersWorkspacePIR)
                {
                    Logger.DebugAsync("Processing language reload for PIR Special Structural Wall", new Dictionary<string, object>
                    {
                        ["IsLanguageChange"] = isLang,
                        ["CurrentCulture"] = System.Threading.Thread.CurrentThread.CurrentUICulture.Name
                    }).ConfigureAwait(false);

                    // The flag must be set before LoadValues so each collection setter reselects
                    // the current item by Value instead of leaving it unselected.
                    isLangChange = isLang;
                    if (isLangChange)
                    {
                        // For example, if Materials is reloaded while a material with Value 2 is
                        // selected, the setter picks the new list's item with Value 2, or null if
                        // no item has that Value.
                        LoadValues();
                        // Reassigning the stored value re-runs the LambdaA validation, so its
                        // error text is rebuilt after the language change, and writes the value
                        // back to the business object.
                        LambdaA = _lambdaA;

                        // Same reason as for LambdaA: the Strength setter re-validates and pushes
                        // the unchanged number.
                        Strength = _strength;

                        // Cleared only after the reassignments above, because LocationFactorYE
                        // skips its business-object write while the flag is true.
                        isLangChange = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in OnLanguageReload",
                    ex,
                    new Dictionary<string, object> {
                        ["IsLanguageChange"] = isLang,
                        ["DesignPreset"] = Globals.Default.SelectedDesignPreset,
                        ["CurrentCulture"] = System.Threading.Thread.CurrentThread.CurrentUICulture.Name
                    })
                    .ConfigureAwait(false);
            }
        }
        /// <summary>
        /// Every list is replaced on each call; on a language reload the collection setters then
        /// choose the matching item, otherwise they only store the list.
        /// </summary>
        private void LoadValues()
        {
            try
            {
                Logger.DebugAsync("Loading values for PIR Special Structural Wall", new Dictionary<string, object>
                {
                    ["IsLanguageChange"] = isLangChange,
                    ["DesignMethod"] = Globals.Default.SelectedDesignMethod.Value
                }).ConfigureAwait(false);

                // Keeps the user's index on a language reload; on first load the index starts at
                // 0.
                if (!isLangChange)
                    DefaultIndex = 0;

                Materials = Material.GetMaterials();
                States = State.GetStates(true);
                DrillBitTypes = DrillBitType.GetDrillBitTypes();
                // Unlike the other lists, hole conditions depend on the selected design method, so
                // an exception from reading it here is caught below and leaves the lists assigned
                // so far in place.
                HoleConditions = HoleCondition.GetHoleConditions(Globals.Default.SelectedDesignMethod.Value);
                RPILocationFactorsYE = LocationFactor.GetLocationFactors();

            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in LoadValues",
                    ex,
                    new Dictionary<string, object> {
                        ["DesignPreset"] = Globals.Default.SelectedDesignPreset,
                        ["DesignMethod"] = Globals.Default.SelectedDesignMethod?.Value
                    })
                    .ConfigureAwait(false);
            }

        }
        /// <summary>
        /// Handler for the material message; it sets LambdaA only for the two English names checked
        /// below, and any other material leaves LambdaA unchanged.
        /// </summary>
        private void OnMaterialLambdaValue(Material materialSelected)
        {

            Logger.DebugAsync("Setting lambda value based on material", new Dictionary<string, object>
            {
                ["Material"] = materialSelected?.Name ?? "null",
                ["MaterialValue"] = materialSelected?.Value.ToString() ?? "null",
                ["CurrentLambdaA"] = LambdaA
            }).ConfigureAwait(false);

            // The comparison is an exact, case-sensitive match on the English name. The logging
            // above tolerates null, but this line dereferences materialSelected.
            if (materialSelected.EngName == "Sand-Lightweight")
            {
                // Assigning through LambdaA validates the factor against SelectedMaterial, the
                // view model's own selection, not the materialSelected argument.
                LambdaA = 0.75;
            }
            else if (materialSelected.EngName == "Normalweight")
            {
                LambdaA = 1;
            }
        }

        /// <summary>
        /// An anchor change affects both the strength and drill-bit rules, so both are re-run with
        /// the current values; nothing runs outside the EngineersWorkspacePIR preset.
        /// </summary>
        private void OnSelectedAnchorReceived(AnchorModel obj)
        {

            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.EngineersWorkspacePIR)
                {
                    Logger.DebugAsync("Processing selected anchor for validation", new Dictionary<string, object>
                    {
                        ["AnchorFamilyName"] = obj?.AnchorFamilyName ?? "null",
                        ["AnchorFamilyID"] = obj?.AnchorFamilyID.ToString() ?? "null"
                    }).ConfigureAwait(false);

                    // Strength is validated first, so it is checked even if reading
                    // SelectedDrillBitType.Value on the next line throws because no drill bit is
                    // selected; that exception is caught and logged below.
                    ValidateStrength(Strength);
                    ValidateDrillType(SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedDrillBitType.Value);

                    Logger.DebugAsync("Validation completed after anchor selection").ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in OnSelectedAnchorReceived", ex,
                    new Dictionary<string, object> {
                        ["AnchorFamilyName"] = obj?.AnchorFamilyName ?? "null",
                        ["AnchorFamilyID"] = obj?.AnchorFamilyID.ToString() ?? "null"
                    })
                    .ConfigureAwait(false);
            }


        }

        /// <summary>
        /// Unlike the anchor handler this one has no preset check of its own; ValidateStrength
        /// applies the preset check, ValidateDrillType does not.
        /// </summary>
        private void OnPIRLoadConditionReceivedSSW(PIRSelectedLoadCondition1 obj)
        {
            try
            {
                Logger.DebugAsync("Processing load condition received", new Dictionary<string, object>
                {
                    ["LoadConditionValue"] = obj?.SelectedLoadCondition?.Value.ToString() ?? "null",
                    ["DesignPreset"] = Globals.Default.SelectedDesignPreset
                }).ConfigureAwait(false);

                // Same order as in OnSelectedAnchorReceived, so strength validation is not skipped
                // when the drill-bit read fails.
                ValidateStrength(Strength);
                ValidateDrillType(SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedDrillBitType.Value);

                Logger.DebugAsync("Validation completed after load condition update").ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in OnPIRLoadConditionReceivedSSW", ex,
                    new Dictionary<string, object> {
                        ["LoadConditionValue"] = obj?.SelectedLoadCondition?.Value.ToString() ?? "null"
                    })
                    .ConfigureAwait(false);
            }
        }
        /// <summary>
        /// Plain storage with no change notification, so a bound view does not see updates made
        /// after binding.
        /// </summary>
        public int DefaultIndex
        {
            get { return _defaultIndex; }
            set { _defaultIndex = value; }
        }


        /// <summary>
        /// Outside a language reload the setter only stores the list and notifies; selections are
        /// left as they were.
        /// </summary>
        public ObservableCollection<Material> Materials
        {
            get { return _materials; }
            set
            {
                try
                {
                    _materials = value;
                    if (isLangChange)
                        if (_materials != null && _materials.Count > 0)
                        {
                            // Keeps the selected material's Value, or the first item's Value if
                            // nothing is selected; FirstOrDefault yields null when the new list
                            // has no item with that Value.
                            SelectedMaterial = _materials.Where(a => a.Value == (SelectedMaterial == null ? _materials[0].Value : SelectedMaterial.Value)).Select(a => a).FirstOrDefault();
                            // The SelectedMaterial setter has already written this value to the
                            // business object; this line assigns the same value again.
                            SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedMaterial = SelectedMaterial;
                        }

                    RaisePropertyChanged("Materials");
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error in Materials", ex)
                        .ConfigureAwait(false);
                }

            }
        }

        /// <summary>
        /// Every assignment, including null, is stored, written to the business object and
        /// broadcast as a Material message.
        /// </summary>
        public Material SelectedMaterial
        {
            get { return _selectedMaterial; }
            set
            {
                _selectedMaterial = value;
                RaisePropertyChanged("SelectedMaterial");
                SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedMaterial = value;
                Messenger.Default.Send<Material>(SelectedMaterial);
            }
        }

        /// <summary>
        /// Validation runs against SelectedMaterial, so a material change should come before
        /// setting LambdaA for the check to use the new material.
        /// </summary>
        public double LambdaA
        {
            get
            { return _lambdaA; }
            set
            {
                try
                {
                    _lambdaA = value;
                    RaisePropertyChanged("LambdaA");
                    // The result dictionary is stored whole for the HasErrors broadcast; only its
                    // "Values" list becomes the error text bound to this property.
                    _PropertyErrors1["LambdaA"] = PIRValidations.ValidateLambdaA(SelectedMaterial, LambdaA);
                    foreach (KeyValuePair<string, List<string>> pair in _PropertyErrors1["LambdaA"])
                    {
                        if (pair.Key == "Values")
                        {
                            _PropertyErrors["LambdaA"] = pair.Value;
                        }
                    }
                    // Raised even when no "Values" key was found, in which case GetErrors still
                    // returns the previous list for LambdaA.
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("LambdaA"));
                    SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.LambdaA = value;
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error in LambdaA", ex)
                        .ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Same reselection rule as Materials; unlike Materials the business object receives the
        /// choice only through the SelectedState setter.
        /// </summary>
        public ObservableCollection<State> States
        {
            get { return _states; }
            set
            {
                try
                {
                    _states = value;
                    if (isLangChange)
                        if (_states != null && _states.Count > 0)
                            SelectedState = _states.Where(a => a.Value == (SelectedState == null ? _states[0].Value : SelectedState.Value)).Select(a => a).FirstOrDefault();
                    RaisePropertyChanged("States");
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error in States", ex)
                        .ConfigureAwait(false);
                }
            }
        }


        public State SelectedState
        {
            get { return _selectedState; }
            set
            {
                _selectedState = value;
                RaisePropertyChanged("SelectedState");
                SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedState = value;
            }
        }

        /// <summary>
        /// Validation receives the new value as an argument, so it does not matter that the
        /// business object is updated only afterwards.
        /// </summary>
        public double Strength
        {
            get { return _strength; }
            set
            {
                _strength = value;
                RaisePropertyChanged("Strength");
                ValidateStrength(value);
                SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.Strength = value;
            }
        }

        /// <summary>
        /// Stores, validates and writes through in the same pattern as LambdaA; the check depends
        /// only on the temperature value itself.
        /// </summary>
        public double MaterialTemperature
        {
            get { return _materialTemperature; }
            set
            {
                try
                {
                    _materialTemperature = value;
                    RaisePropertyChanged("MaterialTemperature");
                    _PropertyErrors1["MaterialTemperature"] = PIRValidations.ValidateMaterialTemperature(value);
                    foreach (KeyValuePair<string, List<string>> pair in _PropertyErrors1["MaterialTemperature"])
                    {
                        if (pair.Key == "Values")
                        {
                            _PropertyErrors["MaterialTemperature"] = pair.Value;
                        }
                    }
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("MaterialTemperature"));
                    SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.MaterialTemperature = value;
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error in MaterialTemperature", ex)
                        .ConfigureAwait(false);
                }

            }
        }

        /// <summary>
        /// Drill-bit rules depend on the anchor family, so nothing is validated while no anchor is
        /// selected, and any earlier error list for the drill bit stays in _PropertyErrors.
        /// </summary>
        private void ValidateDrillType(string value)
        {

            try
            {
                Logger.DebugAsync("Starting drill bit type validation", new Dictionary<string, object>
                {
                    ["DrillBitType"] = value,
                    ["SelectedAnchor"] = SpecialStructuralWall.Instance._specialStructuralWallBusinessObject?.SelectedAnchor?.AnchorFamilyName ?? "null",
                    ["AnchorFamilyID"] = SpecialStructuralWall.Instance._specialStructuralWallBusinessObject?.SelectedAnchor?.AnchorFamilyID.ToString() ?? "null",
                    ["CanValidate"] = SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedAnchor != null
                }).ConfigureAwait(false);

                // Checked on the business object's anchor, which is set elsewhere; the
                // OnSelectedAnchorReceived handler only re-runs validation after that change.
                if (SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedAnchor != null)
                {
                    _PropertyErrors1["SelectedDrillBitType"] = PIRValidations.ValidateDrillBitType(value, SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedAnchor.AnchorFamilyID);
                    foreach (KeyValuePair<string, List<string>> pair in _PropertyErrors1["SelectedDrillBitType"])
                    {
                        if (pair.Key == "Values")
                        {
                            _PropertyErrors["SelectedDrillBitType"] = pair.Value;
                        }
                    }
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("SelectedDrillBitType"));
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in ValidateDrillType", ex,
                    new Dictionary<string, object> { ["DrillBitType"] = value })
                    .ConfigureAwait(false);
            }


        }

        /// <summary>
        /// Validation needs a load condition and an anchor family, both read from the business
        /// object; if any condition fails the previous Strength errors are left unchanged.
        /// </summary>
        private void ValidateStrength(double value)
        {

            try
            {
                // The null checks on the business object come before its members are read, so this
                // expression does not throw when the object or its selections are missing.
                var validationConditionsMet = Globals.Default.SelectedDesignPreset == DesignPresets.EngineersWorkspacePIR &&
                    SpecialStructuralWall.Instance._specialStructuralWallBusinessObject != null &&
                    SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedLoadCondition != null &&
                    SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedAnchor != null;

                Logger.DebugAsync("Starting strength validation", new Dictionary<string, object>
                {
                    ["Strength"] = value,
                    ["ValidationConditionsMet"] = validationConditionsMet,
                    ["DesignPreset"] = Globals.Default.SelectedDesignPreset,
                    ["HasBusinessObject"] = SpecialStructuralWall.Instance._specialStructuralWallBusinessObject != null,
                    ["HasLoadCondition"] = SpecialStructuralWall.Instance._specialStructuralWallBusinessObject?.SelectedLoadCondition != null,
                    ["HasSelectedAnchor"] = SpecialStructuralWall.Instance._specialStructuralWallBusinessObject?.SelectedAnchor != null
                }).ConfigureAwait(false);

                if (validationConditionsMet)
                {
                    // A load condition whose Value is null is passed as 0, since GetValueOrDefault
                    // returns the default of int.
                    int selectedLoad = SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedLoadCondition.Value.GetValueOrDefault();
                    int selectedAnchorFamilyId = SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedAnchor.AnchorFamilyID;

                    Logger.DebugAsync("Performing strength validation", new Dictionary<string, object>
                    {
                        ["SelectedLoad"] = selectedLoad,
                        ["SelectedAnchorFamilyId"] = selectedAnchorFamilyId
                    }).ConfigureAwait(false);

                    _PropertyErrors1["Strength"] = PIRValidations.ValidateStrength(value, selectedLoad, selectedAnchorFamilyId);
                    foreach (KeyValuePair<string, List<string>> pair in _PropertyErrors1["Strength"])
                    {
                        if (pair.Key == "Values")
                        {
                            _PropertyErrors["Strength"] = pair.Value;
                        }
                    }
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("Strength"));
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in ValidateStrength", ex,
                    new Dictionary<string, object> {
                        ["Strength"] = value,
                        ["DesignPreset"] = Globals.Default.SelectedDesignPreset
                    })
                    .ConfigureAwait(false);
            }


        }

        /// <summary>
        /// On a language reload there is no null check on the list, so a null collection throws
        /// here and is caught and logged below.
        /// </summary>
        public ObservableCollection<DrillBitType> DrillBitTypes
        {
            get { return _drillBitTypes; }
            set
            {
                try
                {
                    _drillBitTypes = value;
                    // With nothing selected the string Value "1" is looked for; otherwise the
                    // current Value is kept, and the result is null if the new list has no such
                    // item.
                    if (isLangChange)
                        SelectedDrillBitType = _drillBitTypes.Where(a => a.Value == (SelectedDrillBitType == null ? "1" : SelectedDrillBitType.Value)).Select(a => a).FirstOrDefault();
                    RaisePropertyChanged("DrillBitTypes");
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error in DrillBitTypes", ex)
                        .ConfigureAwait(false);
                }

            }
        }


        /// <summary>
        /// Stores the selection before validating it. A null selection is not validated.
        /// </summary>
        public DrillBitType SelectedDrillBitType
        {
            get { return _selectedDrillBitType; }
            set
            {
                _selectedDrillBitType = value;
                RaisePropertyChanged("SelectedDrillBitType");
                SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedDrillBitType = value;
                if (value != null)
                {
                    ValidateDrillType(value.Value);
                }
            }
        }

        /// <summary>
        /// Same reselection rule as Materials, with the first item's Value used when nothing is
        /// selected.
        /// </summary>
        public ObservableCollection<HoleCondition> HoleConditions
        {
            get { return _holeConditions; }
            set
            {
                try
                {
                    _holeConditions = value;
                    if (isLangChange)
                        if (_holeConditions != null && _holeConditions.Count > 0)
                            SelectedHoleCondition = _holeConditions.Where(a => a.Value == (SelectedHoleCondition == null ? _holeConditions[0].Value : SelectedHoleCondition.Value)).Select(a => a).FirstOrDefault();
                    RaisePropertyChanged("HoleConditions");
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error in HoleConditions", ex)
                        .ConfigureAwait(false);
                }

            }
        }


        /// <summary>
        /// Stored and written to the business object with no validation.
        /// </summary>
        public HoleCondition SelectedHoleCondition
        {
            get { return _selectedHoleCondition; }
            set
            {
                _selectedHoleCondition = value;
                RaisePropertyChanged("SelectedHoleCondition");
                SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedHoleCondition = value;
            }
        }
        /// <summary>
        /// Stores, validates and writes through in the same pattern as MaterialTemperature.
        /// </summary>
        public int AdhesiveTemp
        {
            get { return _adhesiveTemp; }
            set
            {
                try
                {
                    _adhesiveTemp = value;
                    RaisePropertyChanged("AdhesiveTemp");
                    _PropertyErrors1["AdhesiveTemp"] = PIRValidations.ValidateAdhesiveTemperature(value);
                    foreach (KeyValuePair<string, List<string>> pair in _PropertyErrors1["AdhesiveTemp"])
                    {
                        if (pair.Key == "Values")
                        {
                            _PropertyErrors["AdhesiveTemp"] = pair.Value;
                        }
                    }
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("AdhesiveTemp"));
                    SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.AdhesiveTemp = value;
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error in AdhesiveTemp", ex)
                        .ConfigureAwait(false);
                }
            }
        }
        /// <summary>
        /// The change notification, the business-object write and the YieldExpected message all
        /// happen on every assignment, even when the value is unchanged.
        /// </summary>
        public bool YieldExpected
        {
            get { return _yieldExpected; }
            set
            {
                try
                {
                    // Only the field write depends on the comparison; assigning the same value
                    // still triggers everything below.
                    if (value != _yieldExpected)
                    {
                        _yieldExpected = value;
                    }
                    RaisePropertyChanged("YieldExpected");
                    SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.YieldExpected = value;
                    Messenger.Default.Send<YieldExpected>(new YieldExpected { IsYieldExpected = value });
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error in YieldExpected setter", ex,
                        new Dictionary<string, object> { ["NewValue"] = value })
                        .ConfigureAwait(false);
                }
            }
        }
        /// <summary>
        /// Stored and written to the business object with no validation or message.
        /// </summary>
        public bool RPIRebarCoatingYE
        {
            get { return _rpiRebarCoatingYE; }
            set
            {
                _rpiRebarCoatingYE = value;
                RaisePropertyChanged("RPIRebarCoatingYE");
                SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.RPIRebarCoatingYE = value;
            }
        }

        /// <summary>
        /// On a language reload this picks the item whose Value equals the current factor's Value,
        /// or 1 when none is selected; there is no null check on the list, so a null collection is
        /// caught and logged.
        /// </summary>
        public ObservableCollection<LocationFactor> RPILocationFactorsYE
        {
            get { return _rpiLocationFactorsYE; }
            set
            {
                try
                {
                    _rpiLocationFactorsYE = value;
                    if (isLangChange) LocationFactorYE = _rpiLocationFactorsYE.Where(a => a.Value == (LocationFactorYE == null ? 1 : LocationFactorYE.Value)).Select(a => a).FirstOrDefault();
                    RaisePropertyChanged("RPILocationFactorsYE");
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error in RPILocationFactorsYE", ex)
                        .ConfigureAwait(false);
                }

            }
        }
        /// <summary>
        /// Unlike the other selections, this one is not written to the business object while
        /// isLangChange is true, so reselection during a language reload leaves the business
        /// object's factor as it was.
        /// </summary>
        public LocationFactor LocationFactorYE
        {
            get { return _locationFactorYE; }
            set
            {
                _locationFactorYE = value;
                RaisePropertyChanged("LocationFactorYE");
                if (!isLangChange) SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.LocationFactorYE = value;
            }
        }
        /// <summary>
        /// Raised by the setters through RaisePropertyChanged; the view model also lists
        /// INotifyPropertyChanged in its interfaces for binding.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Reading this property has side effects: it notifies Globals and sends the error
        /// dictionaries on each read.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                // Get all properties that have errors
                var propertiesWithErrors = string.Join(", ", _PropertyErrors
                    .Where(p => p.Value != null && p.Value.Count > 0).Select(p => p.Key));

                // Get count of errors
                int errorCount = _PropertyErrors.Count(p => p.Value != null && p.Value.Count > 0);
                Logger.DebugAsync($"Checking for errors in PIR Special Structural Wall", new Dictionary<string, object>
                {
                    ["ErrorCount"] = errorCount,
                    ["PropertiesWithErrors"] = propertiesWithErrors
                }).ConfigureAwait(false);

                // ErrorsPresent counts only non-empty lists, so a property whose validation
                // produced an empty "Values" list does not count here.
                bool bol = ErrorsPresent();
                // The state is reported under the SlabConditions category even though this form
                // handles special structural walls.
                Globals.OnErrorsAndWarningsChanged(DesignConditionTypes.SlabConditions, bol);

                try
                {
                    // Both dictionaries are sent as live references, so a receiver sees later
                    // changes made by this view model.
                    Messenger.Default.Send<ErrorMessages>(new ErrorMessages
                    {
                        ErrorMessage = _PropertyErrors,
                        ErrorMessagePIR = _PropertyErrors1,
                        ErrorMessageType = ErrorMessageType.PIRError
                    });
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error in HasErrors()", ex)
                        .ConfigureAwait(false);
                    // After logging, the exception is rethrown, so a failing send makes the
                    // HasErrors read itself throw.
                    throw;
                }
                // PropertyErrorsPresent returns true for any non-null list, even an empty one, so
                // after any validation has stored a list this returns true.
                return PropertyErrorsPresent();
            }
        }

        /// <summary>
        /// Returns the stored list for a known property, or null for a property never validated,
        /// such as SelectedState.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            if (_PropertyErrors.ContainsKey(propertyName))
            {
                return _PropertyErrors[propertyName];
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// True as soon as one list has at least one entry; an empty dictionary or only empty lists
        /// give false.
        /// </summary>
        private bool ErrorsPresent()
        {
            bool val = false;
            foreach (List<string> li in _PropertyErrors.Values)
            {
                if (li != null && li.Count > 0)
                {
                    val = true;
                    break;
                }
            }
            return val;
        }
        /// <summary>
        /// True as soon as one key maps to a non-null list, whether or not that list has entries;
        /// only an empty dictionary gives false.
        /// </summary>
        private bool PropertyErrorsPresent()
        {
            bool val = false;
            foreach (string propName in _PropertyErrors.Keys)
            {
                if (_PropertyErrors[propName] != null)
                {
                    val = true;
                    break;
                }
            }
            return val;
        }
    }
}
