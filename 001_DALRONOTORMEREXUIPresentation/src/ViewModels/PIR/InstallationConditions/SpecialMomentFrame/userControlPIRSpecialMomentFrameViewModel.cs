/*
 * Backs a WPF screen of installation inputs for the special moment frame design preset: material,
 * lambda, concrete state, strength, temperatures, drill bit, hole condition, coating and location
 * factor. Each property setter stores its value, raises PropertyChanged and copies the value into
 * the shared SpecialMomentFrame.Instance business object, which the messenger handlers and
 * validations read back. Several setters also run a PIRValidations check and report the results
 * through INotifyDataErrorInfo. The validations store the full result dictionary in one map and
 * the "Values" list in another, and HasErrors publishes both maps. Messenger handlers re-run
 * validation when the anchor or load condition changes, reload lists on language change and
 * convert strength on unit switch.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.Validations;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.SpecialMomentFrames;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.Utility;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Input;

using State = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.States.State;
using ErrorMessages = DALRONO.TORMEREX.BusinessLogic.Messages.ErrorMessages;
namespace DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.InstallationConditions.SpecialMomentFrame
{
    using SpecialMomentFrame = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame;

    /// <summary>
    /// Implements INotifyDataErrorInfo itself: GetErrors serves the per-property lists, HasErrors
    /// reports the state to Globals and sends it out by message, and ErrorsChanged prompts the
    /// bindings to query GetErrors again.
    /// </summary>
    public class userControlPIRSpecialMomentFrameViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        #region variables
        /// <summary>
        /// True only while OnLanguageReload reloads the lists. While it is set, the collection
        /// setters reselect the matching item in the new list, SelectedMaterial sends no message
        /// and LocationFactor is not written to the business object.
        /// </summary>
        bool isLangChange;

        int _defaultIndex;
        ObservableCollection<Material> _materials;
        Material _selectedMaterial;
        double _lambdaA;

        ObservableCollection<State> _states;
        State _selectedState;
        double _strength;
        double _materialTemperature;

        ObservableCollection<DrillBitType> _drillBitTypes;
        DrillBitType _selectedDrillBitType;
        ObservableCollection<HoleCondition> _holeConditions;
        HoleCondition _selectedHoleCondition;

        int _adhesiveTemp;
        bool _rpiRebarCoating;

        ObservableCollection<LocationFactor> _rpiLocationFactors;
        LocationFactor _locationFactor;
        /// <summary>
        /// Property name mapped to the message list that GetErrors returns. Each validated setter
        /// overwrites its own key, so a property keeps its last result until it is validated again.
        /// </summary>
        ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();
        /// <summary>
        /// Property name mapped to the whole dictionary returned by a PIRValidations call. Only its
        /// "Values" entry is copied into _PropertyErrors, but HasErrors sends the full dictionary
        /// with each message.
        /// </summary>
        ConcurrentDictionary<string, Dictionary<string, List<string>>> _PropertyErrors1 = new ConcurrentDictionary<string, Dictionary<string, List<string>>>();
        #endregion
        #region constructor
        /// <summary>
        /// Exceptions during setup are caught and logged here, so a failure part way through leaves
        /// later handlers unregistered and, if it happens before InitializeCommands, leaves
        /// LoadedCommand null.
        /// </summary>
        public userControlPIRSpecialMomentFrameViewModel(IApplicationLogger logger) : base(logger)
        {
            try
            {
                Logger.DebugAsync("Initializing PIR Shear Dowels installation view model",
                    new Dictionary<string, object>
                    {
                    { "DesignPreset", Globals.Default.SelectedDesignPreset }
                    });

                // Lists are loaded before any handler is registered, with isLangChange false, so
                // the setters only assign and notify; no item is preselected.
                LoadValues();

                // Each registration is preceded by an Unregister with the same token (and the same
                // second key where one is given). This keeps one handler per token when the view
                // model is created again.
                Messenger.Default.Unregister("userControlPIRSpecialMomentFrameViewModelMaterial");
                Messenger.Default.Register<Material>("userControlPIRSpecialMomentFrameViewModelMaterial", OnMaterialLambdaValue);

                Messenger.Default.Unregister("OnSelectedAnchorReceived");
                Messenger.Default.Register<AnchorModel>("OnSelectedAnchorReceived", OnSelectedAnchorReceived);

                Messenger.Default.Unregister("OnPIRLoadConditionReceivedforSMF");
                Messenger.Default.Register<PIRSelectedLoadCondition1>("OnPIRLoadConditionReceivedforSMF", OnPIRLoadConditionReceivedSMF, "SelectedLoadConditionforSMF");

                Messenger.Default.Unregister("ChangeLanguagePIRSpecialMomentInstallationRegister", "OnLanguageChange");
                Messenger.Default.Register<bool>("ChangeLanguagePIRSpecialMomentInstallationRegister", OnLanguageReload, "OnLanguageChange");

                Messenger.Default.Unregister("UnitSwitch", "InstallationSwitch");
                Messenger.Default.Register<bool>("UnitSwitch", InstallationSwitch, "InstallationSwitch");

                InitializeCommands();
            }
            catch (Exception excep)
            {
                logger.ErrorAsync("Error in userControlPIRSpecialMomentFrameViewModel constructor", excep);
            }
        }

        /// <summary>
        /// Handles the "UnitSwitch" message. Strength is the only value on this screen that this
        /// handler converts, and only when the special moment frame preset is active.
        /// </summary>
        public void InstallationSwitch(bool UnitSwitch)
        {
            try
            {
                // Unit switches reach every registered screen, so only the special moment frame
                // preset converts its value here.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.SpecialMomentFrame)
                {
                    Logger.DebugAsync("Starting unit conversion for PIR Shear Dowels",
                        new Dictionary<string, object>
                        {
                        { "UnitSwitch", UnitSwitch },
                        { "CurrentUnit", Globals.Default.ToCurrentDesignUnit },
                        { "OriginalStrength", Strength }
                        });

                    var converter = new DynamicUnitsConversions();
                    // The value goes through a string into the pressure conversion and back to
                    // double. The Strength setter then validates it again and stores it in the
                    // business object.
                    Strength = Convert.ToDouble(converter.Conversion3D(
                        Strength.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Strength));

                    Logger.DebugAsync("Unit conversion completed for PIR Shear Dowels",
                        new Dictionary<string, object>
                        {
                        { "ConvertedStrength", Strength }
                        });
                }
            }
            catch (Exception excep)
            {
                Logger.ErrorAsync("Error in InstallationSwitch", excep,
                    new Dictionary<string, object>
                    {
                    { "UnitSwitch", UnitSwitch },
                    { "CurrentUnit", Globals.Default.ToCurrentDesignUnit },
                    { "DesignPreset", Globals.Default.SelectedDesignPreset }
                    });
            }
        }

        /// <summary>
        /// Handles the language-change message. When isLang is true it rebuilds every list with
        /// isLangChange set, so each collection setter keeps the current selection by matching
        /// Value rather than by object identity.
        /// </summary>
        public void OnLanguageReload(bool isLang)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.SpecialMomentFrame)
                {
                    Logger.DebugAsync("Processing language reload for PIR Shear Dowels",
                        new Dictionary<string, object>
                        {
                        { "IsLanguageChange", isLang },
                        { "CurrentLanguage", Thread.CurrentThread.CurrentUICulture.Name }
                        });

                    isLangChange = isLang;
                    if (isLangChange)
                    {
                        // The new lists are fetched with isLangChange still true, which triggers
                        // the reselection logic in the Materials, States, DrillBitTypes,
                        // HoleConditions and RPILocationFactors setters.
                        LoadValues();
                        // Assigning the field back to the property re-runs the LambdaA validation
                        // against the reselected SelectedMaterial, refreshing messages that may be
                        // language dependent, and writes the value to the business object again.
                        LambdaA = _lambdaA;
                        // Reset after the reload so later user selections send messages and update
                        // the location factor in the business object again.
                        isLangChange = false;

                        Logger.DebugAsync("Language reload completed for PIR Shear Dowels");
                    }
                }
            }
            catch (Exception excep)
            {
                Logger.ErrorAsync("Error in OnLanguageReload", excep,
                    new Dictionary<string, object>
                    {
                    { "IsLanguageChange", isLang },
                    { "DesignPreset", Globals.Default.SelectedDesignPreset },
                    { "CurrentCulture", Thread.CurrentThread.CurrentCulture.Name }
                    });
            }
        }
        /// <summary>
        /// Fills every selectable list from its static source inside a performance scope. The
        /// lookups run in order, so an exception in one is logged and the lists after it keep their
        /// previous contents.
        /// </summary>
        private void LoadValues()
        {
            using (Logger.BeginPerformanceScope(nameof(LoadValues),
                new Dictionary<string, object>
                {
                    { "IsLanguageChange", isLangChange },
                    { "DesignPreset", Globals.Default.SelectedDesignPreset }
                }))
            {
                try
                {
                    DefaultIndex = 0;
                    Materials = Material.GetMaterials();
                    States = State.GetStates(true);

                    DrillBitTypes = DrillBitType.GetDrillBitTypes();
                    // The hole conditions depend on the design method selected at the time of the
                    // call, so a language reload also picks up a changed design method.
                    HoleConditions = HoleCondition.GetHoleConditions(Globals.Default.SelectedDesignMethod.Value);

                    RPILocationFactors = LocationFactor.GetLocationFactors();
                }
                catch (Exception excep)
                {
                    Logger.ErrorAsync("Error in LoadValues()", excep,
                        new Dictionary<string, object>
                        {
                                { "DesignPreset", Globals.Default.SelectedDesignPreset },
                                { "DesignMethod", Globals.Default.SelectedDesignMethod?.Value }
                        });
                }
            }
        }
        /// <summary>
        /// Sets LambdaA from the material's English name so the match does not depend on the
        /// display language. For example, "Sand-Lightweight" gives 0.75 and "Normalweight" gives
        /// 1.0; any other name leaves LambdaA unchanged, and a null material only logs a warning.
        /// </summary>
        private void OnMaterialLambdaValue(Material materialSelected)
        {
            if (materialSelected == null)
            {
                Logger.WarningAsync("Received null material in OnMaterialLambdaValue", new Dictionary<string, object>
        {
            { "DesignPreset", Globals.Default.SelectedDesignPreset }
        });
                return;
            }

            Logger.DebugAsync("Processing material selection for PIR Shear Dowels",
                new Dictionary<string, object>
                {
            { "MaterialName", materialSelected.Name },
            { "MaterialValue", materialSelected.Value },
            { "DesignPreset", Globals.Default.SelectedDesignPreset }
                });

            // Assigning through the property, not the field, validates the value and stores it in
            // the business object.
            if (materialSelected.EngName == "Sand-Lightweight")
            {
                LambdaA = 0.75;
            }
            else if (materialSelected.EngName == "Normalweight")
            {
                LambdaA = 1.0;
            }
        }
        /// <summary>
        /// A new anchor changes the rules for strength and drill bit type. The values are therefore
        /// checked again against the anchor already stored in the business object; the message
        /// payload itself is only logged.
        /// </summary>
        private void OnSelectedAnchorReceived(AnchorModel obj)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.SpecialMomentFrame)
                {
                    Logger.DebugAsync("Processing selected anchor for PIR Shear Dowels",
                        new Dictionary<string, object>
                        {
                        { "AnchorFamilyName", obj?.AnchorFamilyName ?? "null" },
                        { "AnchorFamilyID", obj?.AnchorFamilyID.ToString() ?? "null" }
                        });

                    ValidateStrength(Strength);
                    // Validates the drill bit stored in the business object, not the view model
                    // field. During construction the two match, because the setter writes both.
                    ValidateDrillType(SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedDrillBitType?.Value);
                }
            }
            catch (Exception excep)
            {
                Logger.ErrorAsync("Error in OnSelectedAnchorReceived", excep,
                    new Dictionary<string, object>
                    {
                    { "AnchorFamilyName", obj?.AnchorFamilyName ?? "null" },
                    { "AnchorFamilyID", obj?.AnchorFamilyID.ToString() ?? "null" }
                    });
            }
        }
        /// <summary>
        /// Unlike the anchor handler, this one does not check the design preset. It revalidates
        /// whenever a load condition arrives on its token, because ValidateStrength depends on the
        /// selected load condition.
        /// </summary>
        private void OnPIRLoadConditionReceivedSMF(PIRSelectedLoadCondition1 obj)
        {
            try
            {
                Logger.DebugAsync("Processing PIR load condition for SMF",
                    new Dictionary<string, object>
                    {
                        { "LoadConditionValue", obj?.SelectedLoadCondition?.Value.ToString() ?? "null" },
                        { "DesignPreset", Globals.Default.SelectedDesignPreset }
                    });

                ValidateStrength(Strength);
                ValidateDrillType(SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedDrillBitType?.Value);
            }
            catch (Exception excep)
            {
                Logger.ErrorAsync("Error in OnPIRLoadConditionReceivedSMF", excep);
            }
        }
        #endregion
        #region Commands

        public ICommand LoadedCommand { get; set; }
        private void InitializeCommands()
        {
            // The command can always execute, and its handler does nothing.
            LoadedCommand = new CustomCommand(OnUserControlLoaded, CanUserControlLoadedExecute);
        }
        private bool CanUserControlLoadedExecute(object obj)
        {
            return true;
        }
        private void OnUserControlLoaded(object obj)
        {
            //Do Nothing
        }

        #endregion
        #region Properties
        /// <summary>
        /// Set during LoadValues only. It raises no PropertyChanged, so later changes do not reach
        /// the view.
        /// </summary>
        public int DefaultIndex
        {
            get { return _defaultIndex; }
            set { _defaultIndex = value; }
        }

        /// <summary>
        /// On a language reload with a non-empty list, the setter picks the material whose Value
        /// matches the previous selection, or Value 1 when nothing was selected. For example, a
        /// previous selection with Value 2 selects the new item with Value 2, and if no item
        /// matches, the selection becomes null.
        /// </summary>
        public ObservableCollection<Material> Materials
        {
            get { return _materials; }
            set
            {
                try
                {
                    _materials = value;
                    if (isLangChange && (_materials != null && _materials.Count > 0))
                    {
                        SelectedMaterial = _materials.Where(a => a.Value == (SelectedMaterial == null ? 1 : SelectedMaterial.Value)).Select(a => a).FirstOrDefault();
                        // Repeats the business object assignment that the SelectedMaterial setter
                        // has just made, so the business object holds the item from the reloaded
                        // list.
                        SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedMaterial = SelectedMaterial;
                    }
                    RaisePropertyChanged("Materials");
                }
                catch (Exception excep)
                {
                    Logger.ErrorAsync("Error in Materials", excep);
                }
            }
        }
        /// <summary>
        /// Stores the material locally and in the business object. Outside a language reload it
        /// also broadcasts the material so other listeners can react to the user's choice.
        /// </summary>
        public Material SelectedMaterial
        {
            get { return _selectedMaterial; }
            set
            {

                try
                {
                    _selectedMaterial = value;
                    RaisePropertyChanged("SelectedMaterial");

                    SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedMaterial = value;

                    // Suppressed during a reload, because the reselected material has the same
                    // Value as before and should not be treated as a new user choice.
                    if (!isLangChange)
                    {
                        Messenger.Default.Send<Material>(SelectedMaterial);
                    }
                }
                catch (Exception excep)
                {
                    Logger.ErrorAsync("Error in SelectedMaterial setter", excep,
                        new Dictionary<string, object>
                        {
                        { "NewMaterial", value?.Name ?? "null" },
                        { "NewValue", value?.Value.ToString() ?? "null" }
                        });
                }
            }
        }

        /// <summary>
        /// The value is validated against SelectedMaterial, so a new material should be set before
        /// lambda is reassigned. OnLanguageReload and OnMaterialLambdaValue both follow that order.
        /// </summary>
        public double LambdaA
        {
            get { return _lambdaA; }
            set
            {
                try
                {
                    _lambdaA = value;
                    RaisePropertyChanged("LambdaA");
                    // The property getter returns the field assigned just above, so the value
                    // being set is the one validated.
                    _PropertyErrors1["LambdaA"] = PIRValidations.ValidateLambdaA(SelectedMaterial, LambdaA);
                    // If the result holds no "Values" key, _PropertyErrors keeps its previous
                    // LambdaA list, but ErrorsChanged is still raised.
                    foreach (var item in _PropertyErrors1["LambdaA"])
                    {
                        if (item.Key == "Values")
                        {
                            _PropertyErrors["LambdaA"] = item.Value;
                        }
                    }
                    this.ErrorsChanged(this, new DataErrorsChangedEventArgs("LambdaA"));
                    SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.LambdaA = value;
                }
                catch (Exception excep)
                {
                    Logger.ErrorAsync("Error in LambdaA setter", excep,
                        new Dictionary<string, object>
                        {
                    { "Value", value }
                        });
                }
            }
        }
        /// <summary>
        /// On reload, the setter reselects the state whose string Value equals the old one, or "1"
        /// when none was selected. A null list makes Where throw, and the catch below logs it.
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
                    {
                        SelectedState = _states.Where(a => a.Value == (SelectedState == null ? "1" : SelectedState.Value)).Select(a => a).FirstOrDefault();
                    }
                    RaisePropertyChanged("States");
                }
                catch (Exception excep)
                {
                    Logger.ErrorAsync("Error in States", excep);
                }

            }
        }
        /// <summary>
        /// Not validated here. The new state is only mirrored into the business object.
        /// </summary>
        public State SelectedState
        {
            get { return _selectedState; }
            set
            {
                _selectedState = value;
                RaisePropertyChanged("SelectedState");
                SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedState = value;
            }
        }

        /// <summary>
        /// Validates before writing the business object. ValidateStrength reads the load condition
        /// and anchor from the business object, not the strength stored there.
        /// </summary>
        public double Strength
        {
            get { return _strength; }
            set
            {
                _strength = value;
                RaisePropertyChanged("Strength");
                ValidateStrength(value);
                SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.Strength = value;
            }
        }
        /// <summary>
        /// Validated on its own with PIRValidations.ValidateMaterialTemperature, so it does not
        /// depend on material, anchor or load condition.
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
                    foreach (var item in _PropertyErrors1["MaterialTemperature"])
                    {
                        if (item.Key == "Values")
                        {
                            _PropertyErrors["MaterialTemperature"] = item.Value;
                        }
                    }
                    this.ErrorsChanged(this, new DataErrorsChangedEventArgs("MaterialTemperature"));
                    SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.MaterialTemperature = value;
                }
                catch (Exception excep)
                {
                    Logger.ErrorAsync("Error in MaterialTemperature", excep);
                }
            }
        }
        #endregion
        #region validation
        /// <summary>
        /// Does nothing until the business object has an anchor. Until then, any earlier drill bit
        /// errors stay in both maps unchanged.
        /// </summary>
        private void ValidateDrillType(string value)
        {
            try
            {
                if (SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedAnchor != null)
                {
                    // The check depends on the drill bit value and the anchor family. A null
                    // value, as from a cleared selection, is passed through to the validation as
                    // is.
                    _PropertyErrors1["SelectedDrillBitType"] = PIRValidations.ValidateDrillBitType(value, SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedAnchor.AnchorFamilyID);
                    foreach (var item in _PropertyErrors1["SelectedDrillBitType"])
                    {
                        if (item.Key == "Values")
                        {
                            _PropertyErrors["SelectedDrillBitType"] = item.Value;
                        }
                    }
                    this.ErrorsChanged(this, new DataErrorsChangedEventArgs("SelectedDrillBitType"));
                }
            }
            catch (Exception excep)
            {
                Logger.ErrorAsync("Error in ValidateDrillType", excep);
            }
        }
        /// <summary>
        /// Runs the strength check only when the business object, its load condition and its anchor
        /// are all present. Otherwise it only logs, and the previous "Strength" errors remain in
        /// place.
        /// </summary>
        private void ValidateStrength(double value)
        {
            try
            {
                var canValidate = SpecialMomentFrame.Instance._specialMomentFrameBusinessObject != null &&
                                SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedLoadCondition != null &&
                                SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedAnchor != null;

                Logger.DebugAsync("Beginning strength validation",
                    new Dictionary<string, object>
                    {
                        { "Strength", value },
                        { "CanValidate", canValidate },
                        { "SelectedLoadCondition", SpecialMomentFrame.Instance._specialMomentFrameBusinessObject?.SelectedLoadCondition?.Value.ToString() ?? "null" },
                        { "SelectedAnchor", SpecialMomentFrame.Instance._specialMomentFrameBusinessObject?.SelectedAnchor?.AnchorFamilyName ?? "null" }
                    });

                if (canValidate)
                {
                    // GetValueOrDefault turns a load condition with no value into the default of
                    // its underlying type instead of throwing.
                    var loadType = SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedLoadCondition.Value.GetValueOrDefault();
                    var anchorFamilyID = SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedAnchor.AnchorFamilyID;

                    _PropertyErrors1["Strength"] = PIRValidations.ValidateStrength(value, loadType, anchorFamilyID);

                    foreach (var item in _PropertyErrors1["Strength"])
                    {
                        if (item.Key == "Values")
                        {
                            _PropertyErrors["Strength"] = item.Value;
                        }
                    }
                    this.ErrorsChanged(this, new DataErrorsChangedEventArgs("Strength"));

                    Logger.DebugAsync("Strength validation completed");
                }
            }
            catch (Exception excep)
            {
                Logger.ErrorAsync("Error in ValidateStrength", excep,
                    new Dictionary<string, object>
                    {
                        { "Strength", value },
                        { "DesignPreset", Globals.Default.SelectedDesignPreset }
                    });
            }
        }
        #endregion
        #region for IRC     
        /// <summary>
        /// On reload, the setter reselects the drill bit type with the same string Value as before,
        /// or "1" if none was selected. If no item matches, the selection becomes null.
        /// </summary>
        public ObservableCollection<DrillBitType> DrillBitTypes
        {
            get { return _drillBitTypes; }
            set
            {
                try
                {
                    _drillBitTypes = value;
                    if (isLangChange)
                    {
                        SelectedDrillBitType = _drillBitTypes.Where(a => a.Value == (SelectedDrillBitType == null ? "1" : SelectedDrillBitType.Value)).Select(a => a).FirstOrDefault();
                    }
                    RaisePropertyChanged("DrillBitTypes");
                }
                catch (Exception excep)
                {
                    Logger.ErrorAsync("Error in DrillBitTypes", excep);
                }
            }
        }
        /// <summary>
        /// Writes the business object before validating. ValidateDrillType reads the anchor from
        /// there and receives the drill bit value directly.
        /// </summary>
        public DrillBitType SelectedDrillBitType
        {
            get { return _selectedDrillBitType; }
            set
            {
                _selectedDrillBitType = value;
                RaisePropertyChanged("SelectedDrillBitType");
                SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedDrillBitType = value;
                ValidateDrillType(value?.Value);
            }
        }
        /// <summary>
        /// On reload with a non-empty list, the setter keeps the previous hole condition by Value.
        /// When nothing was selected, it falls back to the first item's Value, so the first entry
        /// is selected rather than a fixed value.
        /// </summary>
        public ObservableCollection<HoleCondition> HoleConditions
        {
            get { return _holeConditions; }
            set
            {
                try
                {
                    _holeConditions = value;
                    if (isLangChange && _holeConditions != null && _holeConditions.Count > 0)
                    {
                        SelectedHoleCondition = _holeConditions.Where(a => a.Value == (SelectedHoleCondition == null ? _holeConditions[0].Value : SelectedHoleCondition.Value)).Select(a => a).FirstOrDefault();
                    }
                    RaisePropertyChanged("HoleConditions");
                }
                catch (Exception excep)
                {
                    Logger.ErrorAsync("Error in HoleConditions", excep);
                }
            }
        }
        /// <summary>
        /// Mirrors the selection into the business object with no validation.
        /// </summary>
        public HoleCondition SelectedHoleCondition
        {
            get { return _selectedHoleCondition; }
            set
            {
                _selectedHoleCondition = value;
                RaisePropertyChanged("SelectedHoleCondition");
                SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedHoleCondition = value;
            }
        }

        /// <summary>
        /// Validated on its own with PIRValidations.ValidateAdhesiveTemperature, following the same
        /// two-map pattern as MaterialTemperature, before the business object is updated.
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
                    foreach (var item in _PropertyErrors1["AdhesiveTemp"])
                    {
                        if (item.Key == "Values")
                        {
                            _PropertyErrors["AdhesiveTemp"] = item.Value;
                        }
                    }
                    this.ErrorsChanged(this, new DataErrorsChangedEventArgs("AdhesiveTemp"));

                    SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.AdhesiveTemp = value;
                }
                catch (Exception excep)
                {
                    Logger.ErrorAsync("Error in AdhesiveTemp", excep);
                }
            }
        }

        /// <summary>
        /// A plain flag mirrored into the business object with no validation.
        /// </summary>
        public bool RPIRebarCoating
        {
            get { return _rpiRebarCoating; }
            set
            {
                _rpiRebarCoating = value;
                RaisePropertyChanged("RPIRebarCoating");
                SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.RPIRebarCoating = value;
            }
        }

        /// <summary>
        /// On reload, the setter reselects the location factor with the same numeric Value, or
        /// Value 1 when none was selected.
        /// </summary>
        public ObservableCollection<LocationFactor> RPILocationFactors
        {
            get { return _rpiLocationFactors; }
            set
            {
                try
                {
                    _rpiLocationFactors = value;
                    if (isLangChange)
                    {
                        LocationFactor = _rpiLocationFactors.Where(a => a.Value == (LocationFactor == null ? 1 : LocationFactor.Value)).Select(a => a).FirstOrDefault();
                    }
                    RaisePropertyChanged("RPILocationFactors");
                }
                catch (Exception excep)
                {
                    Logger.ErrorAsync("Error in RPILocationFactors", excep);
                }
            }
        }
        /// <summary>
        /// During a reload the new item is only held locally. The business object keeps the
        /// instance it had before the reload until the user selects again.
        /// </summary>
        public LocationFactor LocationFactor
        {
            get { return _locationFactor; }
            set
            {
                _locationFactor = value;
                RaisePropertyChanged("LocationFactor");
                if (!isLangChange)
                {
                    SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.LocationFactor = value;
                }
            }
        }
        #endregion
        #region Property Changed Event

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Copies the event to a local check with no temporary variable, so it raises only when
        /// there is at least one subscriber.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {

            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Starts with an empty delegate, so the validation code can raise it without a null check.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = delegate { };
        /// <summary>
        /// Each read has side effects: it logs, sets the installation-conditions flag in Globals
        /// and sends both error maps in an ErrorMessages message. A failure in sending is logged
        /// and rethrown to the caller of the getter.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                Logger.DebugAsync("Checking PIR Shear Dowels for errors",
                    new Dictionary<string, object>
                    {
            { "ErrorCount", _PropertyErrors.Count(p => p.Value != null && p.Value.Count > 0) },
            { "ErrorTypes", string.Join(", ", _PropertyErrors.Keys.Where(k => _PropertyErrors[k]?.Count > 0)) },
            { "DesignPreset", Globals.Default.SelectedDesignPreset }
                    });

                var hasErrors = ErrorsPresent();
                // Globals receives the result of ErrorsPresent, which needs at least one non-empty
                // list.
                Globals.OnErrorsAndWarningsChanged(DesignConditionTypes.installationConditions, hasErrors);

                try
                {
                    Messenger.Default.Send(new ErrorMessages() { ErrorMessage = this._PropertyErrors, ErrorMessagePIR = this._PropertyErrors1, ErrorMessageType = ErrorMessageType.Single });
                }
                catch (Exception excep)
                {
                    Logger.ErrorAsync("Error in HasErrors()", excep);
                    throw;
                }
                // The value returned comes from PropertyErrorsPresent, which counts any key whose
                // list is non-null, even an empty one. It can therefore be true while the flag
                // passed to Globals is false.
                return PropertyErrorsPresent();
            }
        }

        /// <summary>
        /// Returns the "Values" list last copied for the property, or null for a property that has
        /// never been validated, such as SelectedState.
        /// </summary>
        public System.Collections.IEnumerable GetErrors(string propertyName)
        {
            if (_PropertyErrors.ContainsKey(propertyName))
                return _PropertyErrors[propertyName];
            else
                return null;
        }
        /// <summary>
        /// Stops at the first non-null, non-empty list. With an empty map or only empty lists it
        /// returns false.
        /// </summary>
        private bool ErrorsPresent()
        {
            var errorsPresent = false;
            foreach (List<string> item in _PropertyErrors.Values)
            {
                if (item != null && item.Count > 0)
                {
                    errorsPresent = true;
                    break;
                }
            }
            return errorsPresent;
        }
        /// <summary>
        /// Checks only that a list exists, not its count. After any validation has stored a list
        /// for some key, it returns true even if that list is empty.
        /// </summary>
        private bool PropertyErrorsPresent()
        {
            var errorsPresent = false;
            foreach (var item in _PropertyErrors.Keys)
            {
                if (_PropertyErrors[item] != null)
                {
                    errorsPresent = true;
                    break;
                }
            }
            return errorsPresent;
        }
        #endregion
    }
}
