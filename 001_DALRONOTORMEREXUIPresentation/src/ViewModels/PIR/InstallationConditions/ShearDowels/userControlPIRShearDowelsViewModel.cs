/*
 * Backs the shear dowel installation-conditions screen. It fills lookup lists of materials,
 * states, drill bit types, hole conditions and location factors, keeps the user's selections and
 * numeric inputs, and writes them through to the shared shear dowel business object reached via
 * ShearDowels.Instance. Numeric setters call PIRValidations, copy the returned "Values" messages
 * into the error map that GetErrors serves, and raise ErrorsChanged. Messenger broadcasts drive
 * the rest: a material message sets LambdaA, anchor and load condition messages recheck strength
 * and drill type, a language message reloads the lists while keeping selections, and a unit
 * message converts strength and areas. The isLangChange flag is raised during a language reload
 * and changes how the collection and selection setters behave.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.Validations;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.UIPresentation.Base;

using State = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.States.State;
using ErrorMessages = DALRONO.TORMEREX.BusinessLogic.Messages.ErrorMessages;
namespace DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.InstallationConditions.ShearDowels
{
    /// <summary>
    /// Implements INotifyPropertyChanged and INotifyDataErrorInfo with its own PropertyChanged and
    /// ErrorsChanged events and its own error maps, while Logger comes from the base class it is
    /// passed to. Most validated setters follow one order: store the field, raise PropertyChanged,
    /// validate, raise ErrorsChanged, then assign the business object.
    /// </summary>
    public class userControlPIRShearDowelsViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        #region Fields
        /// <summary>
        /// True while OnLanguageReload rebuilds the lists. While it is set, collection setters
        /// reselect by Value, SelectedMaterial does not broadcast, and LocationFactor is not
        /// written to the business object.
        /// </summary>
        bool isLangChange;
        private int _defaultIndex = 0;
        private ObservableCollection<Material> _materials;
        private Material _selectedMaterial;
        /// <summary>
        /// Lambda factor, set to 0.75 or 1 by OnMaterialLambdaValue from the material's EngName,
        /// and validated together with the selected material.
        /// </summary>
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
        private bool _rpiRebarCoating;
        private ObservableCollection<LocationFactor> _rpiLocationFactors;
        private LocationFactor _locationFactor;
        private bool _rpiExcess;
        /// <summary>
        /// Required and provided reinforcement areas, validated against each other; switching
        /// RpiExcess resets both to 0.
        /// </summary>
        private double _rpiAsReq;
        private double _rpiAsProv;
        #endregion // Fields
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="userControlPIRShearDowelsViewModel"/> class.
        /// </summary>
        /// <param name="logger">The application logger</param>
        public userControlPIRShearDowelsViewModel(DALRONO.TORMEREX.Logging.Interfaces.IApplicationLogger logger) : base(logger)
        {
            // A failure anywhere here is only logged, so the instance is still created, possibly
            // with empty lists or without some message handlers.
            try
            {
                Logger.DebugAsync("Initializing PIR Shear Dowels installation view model", new Dictionary<string, object>
                {
                    ["DesignPreset"] = DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignPreset
                });
                // The lists are filled before any handler is registered, so a broadcast handled by
                // this instance finds them already loaded.
                LoadValues();

                // Each key is unregistered right before it is registered, dropping whatever
                // handler was left under that key before this instance registers its own.
                Messenger.Default.Unregister("userControlPIRShearDowelsViewModelMaterial");
                Messenger.Default.Register<Material>("userControlPIRShearDowelsViewModelMaterial", OnMaterialLambdaValue);
                Messenger.Default.Unregister("OnSelectedAnchorReceived");
                Messenger.Default.Register<AnchorModel>("OnSelectedAnchorReceived", OnSelectedAnchorReceived);
                Messenger.Default.Unregister("OnPIRLoadConditionReceivedforSD");
                Messenger.Default.Register<PIRSelectedLoadCondition1>("OnPIRLoadConditionReceivedforSD", OnPIRLoadConditionReceivedSD, "SelectedLoadConditionforSD");
                //Registering the Language change Message
                Messenger.Default.Unregister("ChangeLanguagePIRSherbowelInstallationRegister", "OnLanguageChange");
                Messenger.Default.Register<Boolean>("ChangeLanguagePIRSherbowelInstallationRegister", OnLanguageReload, "OnLanguageChange");
                Messenger.Default.Unregister("UnitSwitch", "InstallationSwitch");
                // The bool carried by the unit message is only logged; InstallationSwitch converts
                // the same way whatever its value.
                Messenger.Default.Register<bool>("UnitSwitch", InstallationSwitch, "InstallationSwitch");
                Logger.DebugAsync("PIR Shear Dowels installation view model initialized successfully");
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in userControlPIRShearDowelsViewModel constructor", ex);
            }
        }
        #endregion

        #region Commands

        #endregion

        #region Methods
        /// <summary>
        /// Converts the three unit-bearing inputs in place when the unit system changes; LambdaA,
        /// both temperatures and the selections are left as they are.
        /// </summary>
        public void InstallationSwitch(bool UnitSwitch)
        {
            try
            {
                // Unit-switch messages are broadcast to every design preset, so this screen
                // converts only while the shear dowel preset is active. Otherwise values would be
                // converted twice or for the wrong screen.
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignPreset == DALRONO.TORMEREX.Shared.DesignPresets.ShearDowels)
                {
                    Logger.DebugAsync("Converting units for PIR Shear Dowels installation", new Dictionary<string, object>
                    {
                        ["UnitSwitch"] = UnitSwitch,
                        ["CurrentUnit"] = DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit,
                        ["OriginalStrength"] = Strength,
                        ["OriginalRPIAsReq"] = RPIAsReq,
                        ["OriginalRPIAsProv"] = RPIAsProv
                    });

                    var converter = new DALRONO.TORMEREX.Shared.Utility.DynamicUnitsConversions();

                    // Each value goes through its setter, so it is revalidated in the new unit and
                    // pushed to the business object. Strength is converted as a pressure and
                    // both areas as Area quantities.
                    Strength = Convert.ToDouble(converter.Conversion3D(
                        Strength.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Strength));

                    // RPIAsReq is converted first, so its setter validates it against RPIAsProv
                    // while that is still in the old unit; the RPIAsProv assignment below runs the
                    // same check again with both values converted, so the errors left at the end
                    // reflect the new unit.
                    RPIAsReq = Convert.ToDouble(converter.Conversion3D(
                        RPIAsReq.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Area));

                    RPIAsProv = Convert.ToDouble(converter.Conversion3D(
                        RPIAsProv.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Area));

                    Logger.DebugAsync("Unit conversion completed for PIR Shear Dowels");
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in InstallationSwitch", ex);
            }
        }

        /// <summary>
        /// Handler for the language-change broadcast. It runs only for the shear dowel preset and only when
        /// the flag sent with the message is true.
        /// </summary>
        public void OnLanguageReload(bool isLang)
        {
            try
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignPreset == DALRONO.TORMEREX.Shared.DesignPresets.ShearDowels)
                {
                    Logger.DebugAsync("Processing language reload for PIR Shear Dowels", new Dictionary<string, object>
                    {
                        ["IsLanguageChange"] = isLang
                    });

                    // The flag is stored before the check so that LoadValues and the collection
                    // setters it triggers see it.
                    isLangChange = isLang;

                    if (isLangChange == true)
                    {
                        // With the flag set, each collection setter looks up the previous
                        // selection by Value in the freshly loaded list, so the user's choices
                        // survive the reload.
                        LoadValues();
                        // Assigning each value back to its own property re-runs its setter, which
                        // raises PropertyChanged and validates again; MaterialTemperature and
                        // AdhesiveTemp are not reassigned here.
                        double _lambdaA0 = _lambdaA;
                        LambdaA = _lambdaA0;
                        double _strength0 = _strength;
                        Strength = _strength0;
                        double _rpiAsReq0 = _rpiAsReq;
                        RPIAsReq = _rpiAsReq0;
                        double _rpiAsProv0 = _rpiAsProv;
                        RPIAsProv = _rpiAsProv0;
                        // Cleared afterwards so that later selections broadcast again and
                        // LocationFactor is written through again.
                        isLangChange = false;
                        Logger.DebugAsync("Language reload completed for PIR Shear Dowels");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in OnLanguageReload", ex);
            }
        }

        /// <summary>
        /// Replaces each lookup list through its property setter, so the setters' reselection and
        /// change notifications run. An exception that escapes a setter is logged here and the
        /// lists after it are not loaded.
        /// </summary>
        private void LoadValues()
        {
            try
            {
                Logger.DebugAsync("Loading values for PIR Shear Dowels installation", new Dictionary<string, object>
                {
                    ["IsLanguageChange"] = isLangChange,
                    ["DesignMethod"] = DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value
                });

                if (isLangChange == false)
                {
                    // Only the first load resets the index; during a language reload it keeps its
                    // value.
                    DefaultIndex = 0;
                }
                Materials = Material.GetMaterials();
                States = State.GetStates(true);
                DrillBitTypes = DrillBitType.GetDrillBitTypes();
                // Hole conditions depend on the selected design method, and they are only loaded
                // here, so a change of method shows up on the next load or language reload.
                HoleConditions = HoleCondition.GetHoleConditions(DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value);
                RPILocationFactors = LocationFactor.GetLocationFactors();
                
                Logger.DebugAsync("Values loaded successfully for PIR Shear Dowels", new Dictionary<string, object>
                {
                    ["MaterialsCount"] = Materials?.Count.ToString() ?? "0",
                    ["StatesCount"] = States?.Count.ToString() ?? "0",
                    ["DrillBitTypesCount"] = DrillBitTypes?.Count.ToString() ?? "0"
                });
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in LoadValues()", ex);
            }
        }

        /// <summary>
        /// Chooses the lambda factor by matching EngName rather than Name. For example, EngName
        /// "Sand-Lightweight" gives LambdaA = 0.75 and "Normalweight" gives 1; any other value
        /// leaves LambdaA unchanged.
        /// </summary>
        private void OnMaterialLambdaValue(Material materialSelected)
        {
            Logger.DebugAsync("Setting lambda value based on material", new Dictionary<string, object>
            {
                ["Material"] = materialSelected.Name,
                ["LambdaValue"] = materialSelected.EngName == "Sand-Lightweight" ? 0.75 : 1.0
            });

            if (materialSelected.EngName == "Sand-Lightweight")
            {
                // Setting through the property validates the new factor against the currently
                // selected material and writes it to the business object.
                LambdaA = 0.75;
            }
            else if (materialSelected.EngName == "Normalweight")
            {
                LambdaA = 1;
            }
        }

        /// <summary>
        /// The anchor in the message is only logged; both checks read the anchor and load condition
        /// from the business object. Strength and drill type are checked again because their rules
        /// take the anchor family.
        /// </summary>
        private void OnSelectedAnchorReceived(AnchorModel obj)
        {
            try
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignPreset == DALRONO.TORMEREX.Shared.DesignPresets.ShearDowels)
                {
                    Logger.DebugAsync("Processing selected anchor for PIR Shear Dowels", new Dictionary<string, object>
                    {
                        ["AnchorFamilyName"] = obj?.AnchorFamilyName ?? "null",
                        ["AnchorFamilyID"] = obj?.AnchorFamilyID.ToString() ?? "null"
                    });

                    ValidateStrength(Strength);
                    ValidateDrillType(BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.SelectedDrillBitType.Value);
                    
                    Logger.DebugAsync("Validating strength and drill type for selected anchor");
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in OnSelectedAnchorReceived", ex);
            }
        }

        /// <summary>
        /// Runs the same checks as for an anchor change, since strength validation also depends on
        /// the load condition.
        /// </summary>
        private void OnPIRLoadConditionReceivedSD(PIRSelectedLoadCondition1 obj)
        {
            try
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignPreset == DALRONO.TORMEREX.Shared.DesignPresets.ShearDowels)
                {
                    Logger.DebugAsync("Processing load condition for PIR Shear Dowels", new Dictionary<string, object>
                    {
                        ["LoadConditionValue"] = obj?.SelectedLoadCondition?.Value?.ToString() ?? "null"
                    });

                    ValidateStrength(Strength);
                    ValidateDrillType(BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.SelectedDrillBitType.Value);
                    
                    Logger.DebugAsync("Validating strength and drill type for load condition");
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in OnPIRLoadConditionReceivedSD", ex);
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Raises no PropertyChanged, so a binding sees a new value only when it reads the property
        /// again.
        /// </summary>
        public int DefaultIndex
        {
            get
            {
                return _defaultIndex;
            }
            set
            {
                _defaultIndex = value;
            }
        }
        public ObservableCollection<Material> Materials
        {
            get
            {
                return _materials;
            }
            set
            {
                try
                {
                    _materials = value;

                    if (isLangChange == true)
                    {
                        // During a reload this picks the entry whose Value matches the current
                        // selection, or Value 1 when nothing is selected; with no match the
                        // selection becomes null. For example, a selection with Value 2 is
                        // replaced by the Value 2 entry of the new list. A null list makes Where
                        // throw, which is logged, and no PropertyChanged is raised.
                        SelectedMaterial = _materials.Where(a => a.Value == (SelectedMaterial == null ? 1 : SelectedMaterial.Value)).Select(a => a).FirstOrDefault();
                        BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.SelectedMaterial = SelectedMaterial;
                    }
                    RaisePropertyChanged(nameof(Materials));
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error in Materials", ex);
                }
            }
        }
        public Material SelectedMaterial
        {
            get
            {
                return _selectedMaterial;
            }
            set
            {
                Logger.DebugAsync("Selected material changed", new Dictionary<string, object>
                {
                    ["Material"] = value?.Name ?? "null",
                    ["MaterialValue"] = value?.Value.ToString() ?? "null"
                });

                // The order is store, notify, write to the business object, then broadcast, so
                // receivers of the broadcast find the business object already updated.
                _selectedMaterial = value;
                RaisePropertyChanged(nameof(SelectedMaterial));
                BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.SelectedMaterial = value;

                // During a reload the selection is not broadcast, so a language change alone does
                // not re-trigger receivers of the material message.
                if (!isLangChange)
                {
                    Messenger.Default.Send(SelectedMaterial);
                }
            }
        }

        public double LambdaA
        {
            get
            {
                return _lambdaA;
            }
            set
            {
                try
                {
                    _lambdaA = value;
                    RaisePropertyChanged(nameof(LambdaA));
                    // The validator takes the selected material as well as the factor, so the
                    // result depends on which material is selected at the moment LambdaA is set.
                    _PropertyErrors1[nameof(LambdaA)] = PIRValidations.ValidateLambdaA(SelectedMaterial, LambdaA);
                    // Only the "Values" entry reaches _PropertyErrors and GetErrors; other entries
                    // stay in _PropertyErrors1 and travel with the ErrorMessages message. If no
                    // "Values" entry comes back, the previous list for the property stays in
                    // place.
                    foreach (var item in _PropertyErrors1[nameof(LambdaA)])
                    {
                        if (item.Key == "Values")
                        {
                            _PropertyErrors[nameof(LambdaA)] = item.Value;
                        }
                    }
                    ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(LambdaA)));
                    // The business object is updated after validation whether or not errors were
                    // found.
                    BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.LambdaA = value;
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error in LambdaA", ex);
                }
            }
        }

        public ObservableCollection<State> States
        {
            get
            {
                return _states;
            }
            set
            {
                try
                {
                    _states = value;
                    if (isLangChange == true)
                    {
                        // State values are strings, so the fallback is "1" rather than 1; with no
                        // matching entry the selection becomes null.
                        SelectedState = _states.Where(a => a.Value == (SelectedState == null ? "1" : SelectedState.Value)).Select(a => a).FirstOrDefault();
                    }
                    RaisePropertyChanged(nameof(States));
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error in States", ex);
                }
            }
        }
        public State SelectedState
        {
            get
            {
                return _selectedState;
            }
            set
            {
                // Stored and written through without validation.
                _selectedState = value;
                RaisePropertyChanged(nameof(SelectedState));
                BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.SelectedState = value;
            }
        }

        public double Strength
        {
            get
            {
                return _strength;
            }
            set
            {
                _strength = value;
                RaisePropertyChanged(nameof(Strength));
                // ValidateStrength does nothing unless the shear dowel preset is active and a load
                // condition and anchor are chosen; otherwise any earlier strength errors remain as
                // they were.
                ValidateStrength(value);
                BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.Strength = value;
            }
        }
        public double MaterialTemperature
        {
            get
            {
                return _materialTemperature;
            }
            set
            {

                try
                {
                    _materialTemperature = value;
                    RaisePropertyChanged(nameof(MaterialTemperature));
                    // Validated on its own value alone, then copied to _PropertyErrors in the same
                    // way as LambdaA.
                    _PropertyErrors1[nameof(MaterialTemperature)] = PIRValidations.ValidateMaterialTemperature(value);
                    foreach (var item in _PropertyErrors1[nameof(MaterialTemperature)])
                    {
                        if (item.Key == "Values")
                        {
                            _PropertyErrors[nameof(MaterialTemperature)] = item.Value;
                        }
                    }
                    ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(MaterialTemperature)));
                    BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.MaterialTemperature = value;
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error in MaterialTemperature", ex);
                }
            }
        }
        /// <summary>
        /// Checks a drill bit Value against the selected anchor family. With no anchor selected
        /// nothing is validated and earlier drill bit errors remain. Errors are stored under the
        /// SelectedDrillBitType key, so a binding on that property shows them.
        /// </summary>
        private void ValidateDrillType(string value)
        {
            try
            {
                if (BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.SelectedAnchor != null)
                {
                    Logger.DebugAsync("Validating drill bit type", new Dictionary<string, object>
                    {
                        ["DrillBitType"] = value,
                        ["AnchorFamilyID"] = BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.SelectedAnchor?.AnchorFamilyID.ToString() ?? "null"
                    });

                    _PropertyErrors1[nameof(SelectedDrillBitType)] = PIRValidations.ValidateDrillBitType(value, BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.SelectedAnchor.AnchorFamilyID);

                    foreach (var item in _PropertyErrors1[nameof(SelectedDrillBitType)])
                    {
                        if (item.Key == "Values")
                        {
                            _PropertyErrors[nameof(SelectedDrillBitType)] = item.Value;
                        }
                    }

                    ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(SelectedDrillBitType)));
                    
                    Logger.DebugAsync("Drill bit type validation completed", new Dictionary<string, object>
                    {
                        ["ErrorCount"] = _PropertyErrors[nameof(SelectedDrillBitType)]?.Count.ToString() ?? "0"
                    });
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in ValidateDrillType", ex);
            }
        }

        private void ValidateStrength(double value)
        {
            try
            {
                // The && chain stops at the first false test, so the business object is checked
                // for null before its load condition and anchor are read; if any test fails the
                // error maps are left unchanged.
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignPreset == DALRONO.TORMEREX.Shared.DesignPresets.ShearDowels
                    && BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject != null
                    && BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.SelectedLoadCondition != null
                    && BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.SelectedAnchor != null)
                {
                    Logger.DebugAsync("Validating strength for PIR Shear Dowels", new Dictionary<string, object>
                    {
                        ["Strength"] = value,
                        ["SelectedLoad"] = BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.SelectedLoadCondition?.Value?.ToString() ?? "null",
                        ["AnchorFamilyID"] = BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.SelectedAnchor?.AnchorFamilyID.ToString() ?? "null"
                    });

                    // GetValueOrDefault turns a load condition without a value into the default of
                    // its type, and that default is validated like any other load condition.
                    var _loadCondition = BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.SelectedLoadCondition.Value.GetValueOrDefault();
                    var _anchorFamilyID = BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.SelectedAnchor.AnchorFamilyID;
                    _PropertyErrors1[nameof(Strength)] = PIRValidations.ValidateStrength(value, _loadCondition, _anchorFamilyID);

                    foreach (var item in _PropertyErrors1[nameof(Strength)])
                    {
                        if (item.Key == "Values")
                        {
                            _PropertyErrors[nameof(Strength)] = item.Value;
                        }
                    }

                    ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(Strength)));
                    
                    Logger.DebugAsync("Strength validation completed", new Dictionary<string, object>
                    {
                        ["ErrorCount"] = _PropertyErrors[nameof(Strength)]?.Count.ToString() ?? "0"
                    });
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in ValidateStrength", ex);
            }
        }

        public ObservableCollection<DrillBitType> DrillBitTypes
        {
            get
            {
                return _drillBitTypes;
            }
            set
            {
                try
                {
                    _drillBitTypes = value;
                    // Reselection runs only during a reload; at other times a new list simply
                    // replaces the old one and the selection is kept as is.
                    if (isLangChange == true)
                    {
                        // With no previous selection the fallback looks up the string Value "1".
                        // If nothing matches, the selection becomes null.
                        SelectedDrillBitType = _drillBitTypes.Where(a => a.Value == (SelectedDrillBitType == null ? "1" : SelectedDrillBitType.Value)).Select(a => a).FirstOrDefault();

                    }
                    RaisePropertyChanged(nameof(DrillBitTypes));
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error in DrillBitTypes", ex);
                }
            }
        }
        public DrillBitType SelectedDrillBitType
        {
            get
            {
                return _selectedDrillBitType;
            }
            set
            {
                Logger.DebugAsync("Selected drill bit type changed", new Dictionary<string, object>
                {
                    ["DrillBitType"] = value?.Name ?? "null",
                    ["DrillBitTypeValue"] = value?.Value ?? "null"
                });

                _selectedDrillBitType = value;
                RaisePropertyChanged(nameof(SelectedDrillBitType));
                BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.SelectedDrillBitType = value;
                // A null selection is stored on the business object but is not validated.
                if (value != null)
                {
                    ValidateDrillType(value.Value);
                }
            }
        }
        public ObservableCollection<HoleCondition> HoleConditions
        {
            get
            {
                return _holeConditions;
            }
            set
            {
                try
                {
                    _holeConditions = value;
                    // Reselection runs only for a non-null, non-empty list during a reload;
                    // otherwise the field is replaced and PropertyChanged is raised.
                    if (isLangChange == true && _holeConditions != null && _holeConditions.Count > 0)
                    {
                        // With no previous selection, the first entry's own Value is looked up, so
                        // the first hole condition becomes selected; a previous Value missing from
                        // the new list gives null.
                        SelectedHoleCondition = _holeConditions.Where(a => a.Value == (SelectedHoleCondition == null ? _holeConditions[0].Value : SelectedHoleCondition.Value)).Select(a => a).FirstOrDefault();
                    }
                    RaisePropertyChanged(nameof(HoleConditions));
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error in HoleConditions", ex);
                }
            }
        }

        public HoleCondition SelectedHoleCondition
        {
            get
            {
                return _selectedHoleCondition;
            }
            set
            {
                // Stored and written through without validation.
                _selectedHoleCondition = value;
                RaisePropertyChanged(nameof(SelectedHoleCondition));
                BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.SelectedHoleCondition = value;
            }
        }

        public int AdhesiveTemp
        {
            get
            {
                return _adhesiveTemp;
            }
            set
            {
                try
                {
                    // Integer temperature, validated on its own value; errors are stored under
                    // AdhesiveTemp.
                    _adhesiveTemp = value;
                    RaisePropertyChanged(nameof(AdhesiveTemp));
                    _PropertyErrors1[nameof(AdhesiveTemp)] = PIRValidations.ValidateAdhesiveTemperature(value);

                    foreach (var item in _PropertyErrors1[nameof(AdhesiveTemp)])
                    {
                        if (item.Key == "Values")
                        {
                            _PropertyErrors[nameof(AdhesiveTemp)] = item.Value;
                        }
                    }
                    ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(AdhesiveTemp)));
                    BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.AdhesiveTemp = value;
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error in AdhesiveTemp", ex);
                }
            }
        }

        public bool RPIRebarCoating
        {
            get
            {
                return _rpiRebarCoating;
            }
            set
            {
                // Stored and written through without validation.
                _rpiRebarCoating = value;
                RaisePropertyChanged(nameof(RPIRebarCoating));
                BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.RPIRebarCoating = value;
            }
        }
        public ObservableCollection<LocationFactor> RPILocationFactors
        {
            get
            {
                return _rpiLocationFactors;
            }
            set
            {
                _rpiLocationFactors = value;
                // Unlike the other lists, reselection runs on every assignment, not only during a
                // reload: the current LocationFactor Value is kept, or Value 1 when none is set,
                // and no match gives null. With no try/catch here, a null list makes Where throw
                // to the caller, which is LoadValues when the list is loaded there.
                LocationFactor = RPILocationFactors.Where(a => a.Value == (LocationFactor != null ? LocationFactor.Value : 1)).Select(a => a).FirstOrDefault();
                RaisePropertyChanged(nameof(RPILocationFactors));
            }
        }
        public LocationFactor LocationFactor
        {
            get
            {
                return _locationFactor;
            }
            set
            {
                _locationFactor = value;
                RaisePropertyChanged(nameof(LocationFactor));
                // During a reload the reselected factor is kept in the view model only, and the
                // business object keeps the factor it had.
                if (!isLangChange)
                {
                    BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.LocationFactor = value;
                }

            }
        }

        public bool RpiExcess
        {
            get
            {
                return _rpiExcess;
            }
            set
            {

                _rpiExcess = value;
                // Switching excess reinforcement clears both areas. The chained assignment runs
                // the RPIAsProv setter first, which compares the old required area with 0, and
                // then the RPIAsReq setter, which compares 0 with 0, so the errors left at the end
                // come from the 0 and 0 check.
                RPIAsReq = RPIAsProv = 0;
                RaisePropertyChanged(nameof(RpiExcess));
                BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.RpiExcess = value;
                // The IsExcessReinforcement message carries the new flag to other listeners after
                // the business object has been updated.
                Messenger.Default.Send(new IsExcessReinforcement()
                {
                    IsExcess = value
                });

            }
        }

        public double RPIAsReq
        {
            get
            {
                return _rpiAsReq;
            }
            set
            {
                try
                {
                    _rpiAsReq = value;
                    RaisePropertyChanged(nameof(RPIAsReq));
                    // Errors from comparing required and provided area are stored under RPIAsProv,
                    // not RPIAsReq, so they show on the provided-area field whichever value
                    // changed. Both setters run the same check, so changing either refreshes it.
                    _PropertyErrors1[nameof(RPIAsProv)] = PIRValidations.ValidateReqnProv(RPIAsReq, RPIAsProv);
                    foreach (var item in _PropertyErrors1[nameof(RPIAsProv)])
                    {
                        if (item.Key == "Values")
                        {
                            _PropertyErrors[nameof(RPIAsProv)] = item.Value;
                        }
                    }
                    ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(RPIAsProv)));
                    BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.RPIAsReq = value;
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error in RPIAsReq", ex);
                }
            }
        }

        public double RPIAsProv
        {
            get
            {
                return _rpiAsProv;
            }
            set
            {
                try
                {
                    _rpiAsProv = value;
                    Logger.DebugAsync("Setting reinforcement provided area", new Dictionary<string, object>
                    {
                        ["OldRPIAsProv"] = _rpiAsProv,
                        ["NewRPIAsProv"] = value,
                        ["RPIAsReq"] = RPIAsReq
                    });

                    RaisePropertyChanged(nameof(RPIAsProv));
                    // The same comparison as in RPIAsReq, run with the new provided area and the
                    // current required area.
                    _PropertyErrors1[nameof(RPIAsProv)] = PIRValidations.ValidateReqnProv(RPIAsReq, RPIAsProv);
                    foreach (var item in _PropertyErrors1[nameof(RPIAsProv)])
                    {
                        if (item.Key == "Values")
                        {
                            _PropertyErrors[nameof(RPIAsProv)] = item.Value;
                        }
                    }
                    ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(RPIAsProv)));
                    BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.RPIAsProv = value;
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error in RPIAsProv", ex);
                }
            }
        }

        #endregion
        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Starts with an empty delegate so the setters can raise it without a null check.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = delegate { };
        #endregion // Events
        /// <summary>
        /// PropertyChanged stays null until a listener subscribes, hence the null-conditional call.
        /// </summary>
        void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #region INotifyDataErrorInfo

        /// <summary>
        /// Reading this property has side effects on every read: it logs, reports the result of
        /// ErrorsPresent for DesignConditionTypes.Rod through Globals.OnErrorsAndWarningsChanged,
        /// and sends both error maps in an ErrorMessages message of type PIR.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                Logger.DebugAsync("Checking PIR Shear Dowels for errors", new Dictionary<string, object>
                {
                    ["ErrorCount"] = _PropertyErrors.Count(p => p.Value != null && p.Value.Count > 0),
                    ["ErrorTypes"] = string.Join(", ", _PropertyErrors.Keys.Where(k => _PropertyErrors[k]?.Count > 0))
                });

                bool _ErrorsPresent = ErrorsPresent();
                DALRONO.TORMEREX.Shared.Globals.OnErrorsAndWarningsChanged(DALRONO.TORMEREX.Shared.DesignConditionTypes.Rod, _ErrorsPresent);
                try
                {
                    Messenger.Default.Send(new ErrorMessages
                    {
                        ErrorMessage = _PropertyErrors,
                        ErrorMessagePIR = _PropertyErrors1,
                        ErrorMessageType = DALRONO.TORMEREX.BusinessLogic.Messages.ErrorMessageType.PIR
                    });
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error in HasErrors()", ex);
                    // A failed send is logged and then rethrown, so the exception reaches whoever
                    // read HasErrors.
                    throw;
                }
                // The returned value comes from PropertyErrorsPresent, which counts a property as
                // soon as its list is non-null, whatever its length; the Rod report above uses
                // ErrorsPresent, which needs at least one message.
                return PropertyErrorsPresent();
            }
        }

        /// <summary>
        /// Returns the flattened message list for the property, or null when that property has not
        /// been validated. A null name makes ContainsKey throw ArgumentNullException.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            if (_PropertyErrors.ContainsKey(propertyName))
                return _PropertyErrors[propertyName];

            return null;
        }


        /// <summary>
        /// Per property, the message list that GetErrors returns and both error checks read; filled
        /// from the "Values" entry of each validation result.
        /// </summary>
        ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();
        /// <summary>
        /// Per property, the whole dictionary a PIRValidations call returned, keyed by category.
        /// Only its "Values" entry is copied to _PropertyErrors, and the full map is sent as
        /// ErrorMessagePIR.
        /// </summary>
        ConcurrentDictionary<string, Dictionary<string, List<string>>> _PropertyErrors1 = new ConcurrentDictionary<string, Dictionary<string, List<string>>>();


        /// <summary>
        /// True once any property holds at least one message; null and empty lists count as no
        /// errors. For example, Strength with an empty list and AdhesiveTemp with one message gives
        /// true because of AdhesiveTemp.
        /// </summary>
        bool ErrorsPresent()
        {
            bool _ErrorsPresent = false;
            // Loop through all the PropertyErrors
            foreach (var item in _PropertyErrors.Values)
            {
                if (item != null)
                {
                    if (item.Count > 0)
                    {
                        _ErrorsPresent = true;
                        break;
                    }
                }
            }
            return _ErrorsPresent;
        }
        /// <summary>
        /// True as soon as any key holds a non-null list, even an empty one. For example, Strength
        /// with an empty list gives true here but false from ErrorsPresent.
        /// </summary>
        private bool PropertyErrorsPresent()
        {
            bool _ErrorsPresent = false;
            foreach (var key in _PropertyErrors.Keys)
            {
                if (_PropertyErrors[key] != null)
                {
                    _ErrorsPresent = true;
                    break;
                }
            }
            return _ErrorsPresent;
        }

        #endregion
    }
}
