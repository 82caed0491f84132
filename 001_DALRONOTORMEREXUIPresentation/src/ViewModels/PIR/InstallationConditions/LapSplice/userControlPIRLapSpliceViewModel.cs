/*
 * Backs the lap splice installation panel for post-installed rebar. Each bound property stores its
 * value, raises PropertyChanged and writes the value through to the shared business object held by
 * LapSplice.Instance, so the business layer sees each edit. Numeric and selection inputs are
 * checked by PIRValidations. The full result for each property goes into _PropertyErrors1, and its
 * "Values" list goes into _PropertyErrors, which GetErrors and HasErrors read for
 * INotifyDataErrorInfo. Messenger handlers set up in the constructor take in changes about
 * geometry, design classes, material, load condition, anchor, language and units, and they act by
 * assigning the same properties, so those setters' validation and write-through run. A language
 * reload refills the option lists and reassigns the stored values while the isLangChange flag
 * holds back some messages and write-throughs.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.Validations;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.Modeling;
using static BusinessObjects.QuantityAttribute;
using Constants = DALRONO.TORMEREX.Shared.Constants;

using State = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.States.State;
using ErrorMessages = DALRONO.TORMEREX.BusinessLogic.Messages.ErrorMessages;
namespace DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.InstallationConditions.LapSplice
{
    using LapSplice = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice;

    /// <summary>
    /// Implements both INotifyPropertyChanged, with its own PropertyChanged event, and
    /// INotifyDataErrorInfo. Messages for a property stay in the error stores until a later
    /// validation of that same property replaces them, so a field whose check is skipped keeps its
    /// last messages.
    /// </summary>
    public class userControlPIRLapSpliceViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        /// <summary>
        /// True only while OnLanguageReload reloads the lists and reassigns values. While it is
        /// set, the list setters re-pick the current selection from the new lists, SelectedMaterial
        /// does not broadcast, and the location-factor setters leave the business object alone. It
        /// is false during construction, so the first LoadValues resets DefaultIndex.
        /// </summary>
        private bool isLangChange;

        /// <summary>
        /// The selectedLoadconditionValue field initializer runs before this body and outside its
        /// try block, so the shared business object and its SelectedLoadCondition must already
        /// exist when the view model is built. LoadValues runs first with isLangChange false, which
        /// fills the lists without re-picking any selection.
        /// </summary>
        public userControlPIRLapSpliceViewModel(IApplicationLogger logger) : base(logger)
        {
            try
            {
                Logger.DebugAsync("Initializing PIR Lap Splice installation view model", 
                    new Dictionary<string, object>
                    {
                        ["DesignPreset"] = Globals.Default.SelectedDesignPreset
                    });

                LoadValues();
                // Each token is unregistered before its handler is registered, so a newly built
                // instance replaces the handlers that an earlier instance left under the same
                // token instead of adding to them.
                Messenger.Default.Unregister("userControlPIRLapSpliceViewModelPIRGeometric");
                Messenger.Default.Unregister("userControlPIRLapSpliceViewModelDesignClass1");
                Messenger.Default.Unregister("userControlPIRLapSpliceViewModelDesignClass1Chk");
                Messenger.Default.Unregister("userControlPIRLapSpliceViewModelMaterial");
                
                Messenger.Default.Register<PIRGeometric>("userControlPIRLapSpliceViewModelPIRGeometric", OnPIRLapSpliceMessageReceived);
                // Two DesignClass1 registrations use different tokens. One drives the
                // transverse-reinforcement option and the other drives the excess-reinforcement
                // option.
                Messenger.Default.Register<DesignClass1>("userControlPIRLapSpliceViewModelDesignClass1", OnCalcnDesignMessageReceived);
                Messenger.Default.Register<DesignClass1>("userControlPIRLapSpliceViewModelDesignClass1Chk", OnExcessnDesignMessageReceived);
                Messenger.Default.Register<Material>("userControlPIRLapSpliceViewModelMaterial", OnMaterialLambdaValue);

                Messenger.Default.Unregister("OnPIRLoadConditionReceivedforLS");
                Messenger.Default.Register<PIRSelectedLoadCondition1>("OnPIRLoadConditionReceivedforLS", OnPIRLoadConditionReceivedLS, "SelectedLoadConditionforLapSplice");

                Messenger.Default.Unregister("OnSelectedAnchorReceived");
                Messenger.Default.Register<DALRONO.TORMEREX.BusinessLogic.Models.AnchorModel>("OnSelectedAnchorReceived", OnSelectedAnchorReceived);

                // The language and unit registrations are cleared with the same token and second
                // argument that are used to register them.
                Messenger.Default.Unregister("ChangeLanguageuserControlPIRLapSpliceViewModel", "OnLanguageChange");
                Messenger.Default.Register<bool>("ChangeLanguageuserControlPIRLapSpliceViewModel", OnLanguageReload, "OnLanguageChange");

                Messenger.Default.Unregister("UnitSwitch", "InstallationSwitch");
                Messenger.Default.Register<bool>("UnitSwitch", InstallationSwitch, "InstallationSwitch");
            }
            catch (System.Exception ex)
            {
                // A failure here is logged and swallowed, so the instance can exist with only some
                // of its lists or registrations in place.
                Logger.ErrorAsync("Error in userControlPIRLapSpliceViewModel constructor", ex);
            }
        }

        public void InstallationSwitch(bool UnitSwitch)
        {
            try
            {
                // Under any other design preset the values are left untouched.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.POST_INSTALLED_REBAR)
                {
                    Logger.DebugAsync("Converting units for PIR Lap Splice installation", 
                        new Dictionary<string, object>
                        {
                            ["UnitSwitch"] = UnitSwitch,
                            ["CurrentUnit"] = Globals.Default.ToCurrentDesignUnit,
                            ["OriginalStrength"] = Strength,
                            ["OriginalRPIAsReq"] = RPIAsReq,
                            ["OriginalRPIAsProv"] = RPIAsProv,
                            ["OriginalAtr"] = Atr,
                            ["OriginalStr"] = Str,
                            ["OriginalRCIAsReq"] = RCIAsReq,
                            ["OriginalRCIAsProv"] = RCIAsProv
                        });

                    var Instance = new DynamicUnitsConversions();
                    // Strength, the areas and the spacing are passed as different quantity types
                    // (Strength, SectionalArea, Thickness), so each gets its own conversion rule.
                    // LambdaA, the temperatures and Ntr are not converted.
                    Strength = System.Convert.ToDouble(Instance.Conversion3D(Strength.ToString(), QuantityType.Strength));
                    // Pairs are converted with the required value first. Right after RPIAsReq is
                    // converted, its setter's pair check compares it with the still unconverted
                    // RPIAsProv. The next line repeats the check with both values in the same
                    // unit, and that result replaces the first. The RCI pair below follows the
                    // same order.
                    RPIAsReq = System.Convert.ToDouble(Instance.Conversion3D(RPIAsReq.ToString(), QuantityType.SectionalArea));
                    RPIAsProv = System.Convert.ToDouble(Instance.Conversion3D(RPIAsProv.ToString(), QuantityType.SectionalArea));
                    Atr = System.Convert.ToDouble(Instance.Conversion3D(Atr.ToString(), QuantityType.SectionalArea));
                    Str = System.Convert.ToDouble(Instance.Conversion3D(Str.ToString(), QuantityType.Thickness));
                    RCIAsReq = System.Convert.ToDouble(Instance.Conversion3D(RCIAsReq.ToString(), QuantityType.SectionalArea));
                    RCIAsProv = System.Convert.ToDouble(Instance.Conversion3D(RCIAsProv.ToString(), QuantityType.SectionalArea));
                    
                    Logger.DebugAsync("Unit conversion completed", 
                        new Dictionary<string, object>
                        {
                            ["ConvertedStrength"] = Strength,
                            ["ConvertedRPIAsReq"] = RPIAsReq,
                            ["ConvertedRPIAsProv"] = RPIAsProv,
                            ["ConvertedAtr"] = Atr,
                            ["ConvertedStr"] = Str,
                            ["ConvertedRCIAsReq"] = RCIAsReq,
                            ["ConvertedRCIAsProv"] = RCIAsProv
                        });
                }
            }
            catch (System.Exception ex)
            {
                // A conversion or parse failure stops the sequence, so values before it are
                // converted and later ones are not. The error is only logged.
                Logger.ErrorAsync("Error in userControlPIRLapSpliceViewModel InstallationSwitch", ex);
            }
        }

        /// <summary>
        /// Does work only when the argument is true and the post-installed rebar preset is active.
        /// A false argument under that preset just leaves isLangChange false.
        /// </summary>
        public void OnLanguageReload(bool isLang)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.POST_INSTALLED_REBAR)
                {
                    Logger.DebugAsync("Processing language reload for PIR Lap Splice", 
                        new Dictionary<string, object>
                        {
                            ["IsLanguageChange"] = isLang
                        });

                    isLangChange = isLang;

                    if (isLangChange)
                    {
                        // With the flag set, LoadValues refills every list, and each list setter
                        // re-picks the item whose Value matches the old selection, so selections
                        // carry over into the new lists.
                        LoadValues();

                        // Each property is assigned its own backing value. The numbers do not
                        // change, but each setter runs again: PropertyChanged is raised,
                        // validation results are recomputed and the value is written to the
                        // business object once more.
                        LambdaA = _lambdaA;
                        Strength = _strength;
                        RPIAsReq = _rpiAsReq;
                        RPIAsProv = _rpiAsProv;
                        RCIAsProv = _rciAsProv;
                        Atr = _atr;
                        Ntr = _ntr;
                        Str = _str;

                        // The flag is cleared only after the reassignments, so the setters above
                        // still see the reload in progress. If an exception skips this line, the
                        // flag stays true until a later reload clears it.
                        isLangChange = false;
                        
                        Logger.DebugAsync("Language reload completed successfully");
                    }
                }
            }
            catch (System.Exception ex)
            {
                Logger.ErrorAsync("Error in userControlPIRLapSpliceViewModel OnLanguageReload", ex);
            }
        }

        /// <summary>
        /// Only a message whose geometricName equals Const_RPIRStr is used, and its value goes
        /// through the Str setter for validation and write-through. Other geometric messages are
        /// ignored, and no preset check is made here.
        /// </summary>
        private void OnPIRLapSpliceMessageReceived(PIRGeometric obj)
        {
            if (obj.geometricName == Constants.Const_RPIRStr)
            {
                Logger.DebugAsync("Received PIR geometric value", 
                    new Dictionary<string, object>
                    {
                        ["GeometricName"] = obj.geometricName,
                        ["GeometricValue"] = obj.geometricvalue
                    });
                
                Str = obj.geometricvalue;
            }
        }

        /// <summary>
        /// Design class Const_PIRLoadDesignClass1, matched by English name, turns off and clears
        /// the transverse calculation option. Any other class, or a null one, enables it.
        /// </summary>
        private void OnCalcnDesignMessageReceived(DesignClass1 calcDesignClass)
        {
            Logger.DebugAsync("Received calculation design class", 
                new Dictionary<string, object>
                {
                    ["DesignClass"] = calcDesignClass?.EngName ?? "null",
                    ["EnableCalcTrans"] = EnableCalcTrans
                });

            if (calcDesignClass != null && calcDesignClass.EngName == Constants.Const_PIRLoadDesignClass1)
            {
                EnableCalcTrans = false;
                // Clearing goes through the CalculateTraverseReinforcement setter, which also
                // resets Atr, Ntr and Str and broadcasts the new flag. EnableCalcTrans is already
                // false when that happens.
                CalculateTraverseReinforcement = false;
            }
            else
            {
                EnableCalcTrans = true;
            }
        }

        /// <summary>
        /// Maps the material's English name to LambdaA. Sand-Lightweight gives 0.75 and
        /// Normalweight gives 1. A material with any other name leaves LambdaA as it was.
        /// </summary>
        private void OnMaterialLambdaValue(Material materialSelected)
        {
            Logger.DebugAsync("Setting lambda value based on material", 
                new Dictionary<string, object>
                {
                    ["Material"] = materialSelected.EngName,
                    ["LambdaA"] = materialSelected.EngName == "Sand-Lightweight" ? 0.75 : 1.0
                });

            if (materialSelected.EngName == "Sand-Lightweight")
            {
                // Assigning through the property revalidates LambdaA against SelectedMaterial and
                // writes it to the business object.
                LambdaA = 0.75;
            }
            else if (materialSelected.EngName == "Normalweight")
            {
                LambdaA = 1;
            }
        }

        /// <summary>
        /// Excess design class Const_PIRExcessDesignClass1 disables the excess-reinforcement
        /// inputs, and any other class enables them. RpiExcess and RCIExcess keep their current
        /// values either way.
        /// </summary>
        private void OnExcessnDesignMessageReceived(DesignClass1 excessDesignClass)
        {
            Logger.DebugAsync("Received excess design class", 
                new Dictionary<string, object>
                {
                    ["ExcessDesignClass"] = excessDesignClass?.EngName ?? "null",
                    ["EnableExcess"] = EnableExcess
                });

            if (excessDesignClass.EngName == Constants.Const_PIRExcessDesignClass1)
            {
                EnableExcess = false;
            }
            else
            {
                EnableExcess = true;
            }
        }

        /// <summary>
        /// Copies the received load condition into the business object, caches it in
        /// selectedLoadconditionValue, then reruns the strength and drill-bit checks. Messages
        /// without a SelectedLoadCondition, or received under another preset, are ignored.
        /// </summary>
        private void OnPIRLoadConditionReceivedLS(PIRSelectedLoadCondition1 obj)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.POST_INSTALLED_REBAR && obj.SelectedLoadCondition != null)
                {
                    Logger.DebugAsync("Processing load condition for lap splice", 
                        new Dictionary<string, object>
                        {
                            ["LoadConditionValue"] = obj.SelectedLoadCondition?.Value?.ToString() ?? "null"
                        });

                    // GetValueOrDefault turns a null condition value into 0 before it is stored.
                    LapSplice.Instance._lapspliceBusinessObject.SelectedLoadCondition.Value = obj.SelectedLoadCondition.Value.GetValueOrDefault();
                    // The cache is read back from the business object, so it holds exactly what
                    // the business layer stored.
                    selectedLoadconditionValue = LapSplice.Instance._lapspliceBusinessObject.SelectedLoadCondition.Value.GetValueOrDefault();
                    // Both checks use the business object's Strength and drill bit type, not this
                    // view model's fields. If the business object's SelectedDrillBitType is null,
                    // the exception is caught and logged below and the drill check is skipped.
                    ValidateStrength(LapSplice.Instance._lapspliceBusinessObject.Strength);
                    ValidateDrillType(LapSplice.Instance._lapspliceBusinessObject.SelectedDrillBitType.Value);
                    
                    Logger.DebugAsync("Updated load condition and triggered validations", 
                        new Dictionary<string, object>
                        {
                            ["NewLoadConditionValue"] = selectedLoadconditionValue
                        });
                }
            }
            catch (System.Exception ex)
            {
                Logger.ErrorAsync("Error in userControlPIRLapSpliceViewModel OnPIRLoadConditionReceivedLS", ex);
            }
        }

        /// <summary>
        /// The anchor in the message is only logged. The checks read SelectedAnchor from the
        /// business object, so they see the new anchor only if the business layer has stored it
        /// when this message arrives.
        /// </summary>
        private void OnSelectedAnchorReceived(AnchorModel obj)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.POST_INSTALLED_REBAR && LapSplice.Instance._lapspliceBusinessObject != null && LapSplice.Instance._lapspliceBusinessObject.SelectedLoadCondition != null)
                {
                    Logger.DebugAsync("Processing selected anchor", 
                        new Dictionary<string, object>
                        {
                            ["AnchorFamilyID"] = obj?.AnchorFamilyID.ToString() ?? "null",
                            ["AnchorFamilyName"] = obj?.AnchorFamilyName ?? "null"
                        });

                    // Refreshed first because ValidateStrength reads this cache instead of taking
                    // the load condition as an argument.
                    selectedLoadconditionValue = LapSplice.Instance._lapspliceBusinessObject.SelectedLoadCondition.Value.GetValueOrDefault();
                    ValidateStrength(LapSplice.Instance._lapspliceBusinessObject.Strength);
                    ValidateDrillType(LapSplice.Instance._lapspliceBusinessObject.SelectedDrillBitType.Value);
                }
            }
            catch (System.Exception ex)
            {
                Logger.ErrorAsync("Error in userControlPIRLapSpliceViewModel OnSelectedAnchorReceived", ex);
            }
        }

        /// <summary>
        /// Rebuilds all six option lists from their providers. Hole conditions are fetched for the
        /// design method current at this call. On a language reload the list setters also re-pick
        /// the matching selections.
        /// </summary>
        private void LoadValues()
        {
            try
            {
                Logger.DebugAsync("Loading values for PIR Lap Splice installation", 
                    new Dictionary<string, object>
                    {
                        ["IsLanguageChange"] = isLangChange,
                        ["DesignMethod"] = Globals.Default.SelectedDesignMethod.Value
                    });

                // DefaultIndex is reset to 0 only on a normal load, not on a language reload.
                if (!isLangChange)
                {
                    DefaultIndex = 0;
                }
                
                Materials = Material.GetMaterials();
                States = State.GetStates(true);
                DrillBitTypes = DrillBitType.GetDrillBitTypes();
                HoleConditions = HoleCondition.GetHoleConditions(Globals.Default.SelectedDesignMethod.Value);
                // RPI and RCI each get their own call to GetLocationFactors and keep their own
                // selection.
                RPILocationFactors = LocationFactor.GetLocationFactors();
                RCILocationFactors = LocationFactor.GetLocationFactors();
                
                Logger.DebugAsync("Installation values loaded successfully", 
                    new Dictionary<string, object>
                    {
                        ["MaterialsCount"] = Materials?.Count.ToString() ?? "0",
                        ["StatesCount"] = States?.Count.ToString() ?? "0",
                        ["DrillBitTypesCount"] = DrillBitTypes?.Count.ToString() ?? "0"
                    });
            }
            catch (System.Exception ex)
            {
                // A failing provider stops the remaining lists from being refreshed, and the error
                // is only logged.
                Logger.ErrorAsync("Error in userControlPIRLapSpliceViewModel LoadValues", ex);
            }
        }

        #region Properties
        /// <summary>
        /// Plain value with no change notification. Within this class only LoadValues writes it.
        /// </summary>
        private int _defaultIndex;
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

        private ObservableCollection<Material> _materials;
        public ObservableCollection<Material> Materials
        {
            get
            {
                return _materials;
            }

            // On a language reload the setter re-picks the material with the same Value as the
            // current selection, falling back to Value 1 when nothing is selected. If nothing in
            // the new list matches, SelectedMaterial becomes null. For example, a current
            // selection with Value 2 is matched to the Value 2 entry of the new list.
            set
            {
                try
                {
                    _materials = value;

                    if (isLangChange)
                    {
                        SelectedMaterial = _materials.Where(a => a.Value == (SelectedMaterial != null ? SelectedMaterial.Value : 1)).Select(a => a).FirstOrDefault();
                        LapSplice.Instance._lapspliceBusinessObject.SelectedMaterial = SelectedMaterial;
                    }

                    RaisePropertyChanged("Materials");
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in userControlPIRLapSpliceViewModel Materials", ex);
                }
            }
        }

        private Material _selectedMaterial;
        public Material SelectedMaterial
        {
            get
            {
                return _selectedMaterial;
            }

            // Logs, stores, notifies and writes the choice through to the business object.
            set
            {
                try
                {
                    Logger.DebugAsync("Selected material changing", 
                        new Dictionary<string, object>
                        {
                            ["OldMaterial"] = _selectedMaterial?.Name ?? "null",
                            ["NewMaterial"] = value?.Name ?? "null"
                        });

                    _selectedMaterial = value;
                    RaisePropertyChanged("SelectedMaterial");
                    LapSplice.Instance._lapspliceBusinessObject.SelectedMaterial = value;
                    
                    // Outside a language reload the material is broadcast on the messenger. During
                    // a reload the broadcast is held back, so re-picking the same material sends
                    // nothing.
                    if (!isLangChange)
                        Messenger.Default.Send<Material>(SelectedMaterial);
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in userControlPIRLapSpliceViewModel SelectedMaterial", ex);
                }
            }
        }

        private double _lambdaA;
        public double LambdaA
        {
            get
            {
                return _lambdaA;
            }

            // The business object is updated only after validation. If the validation throws, the
            // catch below leaves the business object on its old value.
            set
            {
                try
                {
                    _lambdaA = value;
                    RaisePropertyChanged("LambdaA");
                    // LambdaA is validated together with SelectedMaterial, so the outcome depends
                    // on which material is current.
                    _PropertyErrors1["LambdaA"] = PIRValidations.ValidateLambdaA(SelectedMaterial, LambdaA);
                    // PIRValidations returns a dictionary of lists, and only its "Values" entry
                    // becomes the message list that GetErrors returns. If the result has no
                    // "Values" key, the list from this property's previous check stays in
                    // _PropertyErrors.
                    foreach (KeyValuePair<string, List<string>> p in _PropertyErrors1["LambdaA"])
                    {
                        if (p.Key == "Values")
                        {
                            _PropertyErrors["LambdaA"] = p.Value;
                        }
                    }
                    // Raised for this property even when the messages are unchanged, which prompts
                    // bindings to ask GetErrors again.
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("LambdaA"));
                    LapSplice.Instance._lapspliceBusinessObject.LambdaA = value;
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in userControlPIRLapSpliceViewModel LambdaA", ex);
                }
            }
        }

        private ObservableCollection<State> _states;
        public ObservableCollection<State> States
        {
            get
            {
                return _states;
            }

            // Reselects on a language reload the same way as Materials, matching on the string
            // Value, with "1" as the fallback.
            set
            {
                try
                {
                    _states = value;

                    if (isLangChange)
                        SelectedState = _states.Where(a => a.Value == (SelectedState != null ? SelectedState.Value : "1")).Select(a => a).FirstOrDefault();

                    RaisePropertyChanged("States");
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in userControlPIRLapSpliceViewModel States", ex);
                }
            }
        }

        private State _selectedState;
        public State SelectedState
        {
            get
            {
                return _selectedState;
            }

            // Stored and written through with no validation.
            set
            {
                _selectedState = value;
                RaisePropertyChanged("SelectedState");
                LapSplice.Instance._lapspliceBusinessObject.SelectedState = value;
            }
        }

        private double _strength;
        public double Strength
        {
            get
            {
                return _strength;
            }

            // No try block here. An exception from reading the business object's load condition
            // reaches the caller, and the business object keeps the old strength.
            set
            {
                _strength = value;
                RaisePropertyChanged("Strength");
                // The cached load condition is refreshed before validating, because
                // ValidateStrength reads the cache.
                selectedLoadconditionValue = LapSplice.Instance._lapspliceBusinessObject.SelectedLoadCondition.Value.GetValueOrDefault();
                // ValidateStrength skips the check when there is no anchor or the preset is not
                // post-installed rebar. In that case the previous Strength messages stay.
                ValidateStrength(value);
                LapSplice.Instance._lapspliceBusinessObject.Strength = value;
            }
        }

        /// <summary>
        /// Cached load condition for ValidateStrength; a null value in the business object reads as
        /// 0. The Strength setter and both message handlers assign it just before each strength
        /// check.
        /// </summary>
        private int selectedLoadconditionValue = LapSplice.Instance._lapspliceBusinessObject.SelectedLoadCondition.Value.GetValueOrDefault();
        /// <summary>
        /// Message lists keyed by property name. GetErrors, HasErrors and the error checks read
        /// this map.
        /// </summary>
        private ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();
        /// <summary>
        /// Full validation result for each property, keyed the same way. Only its "Values" entry is
        /// mirrored into _PropertyErrors, and both maps are sent together in ErrorMessages.
        /// </summary>
        private ConcurrentDictionary<string, Dictionary<string, List<string>>> _PropertyErrors1 = new ConcurrentDictionary<string, Dictionary<string, List<string>>>();
        /// <summary>
        /// Starts with an empty handler, so the setters can raise it without a null check.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = delegate { };

        private double _materialTemperature;
        public double MaterialTemperature
        {
            get
            {
                return _materialTemperature;
            }

            // Validated on its own value alone, with the same order as LambdaA: store, notify,
            // validate, then write through.
            set
            {
                try
                {
                    _materialTemperature = value;
                    RaisePropertyChanged("MaterialTemperature");
                    _PropertyErrors1["MaterialTemperature"] = PIRValidations.ValidateMaterialTemperature(value);
                    foreach (KeyValuePair<string, List<string>> p in _PropertyErrors1["MaterialTemperature"])
                    {
                        if (p.Key == "Values")
                        {
                            _PropertyErrors["MaterialTemperature"] = p.Value;
                        }
                    }
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("MaterialTemperature"));
                    LapSplice.Instance._lapspliceBusinessObject.MaterialTemperature = value;
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in userControlPIRLapSpliceViewModel MaterialTemperature", ex);
                }
            }
        }

        private bool _tieReinforcement;
        public bool TieReinforcement
        {
            get
            {
                return _tieReinforcement;
            }
            // Stored and written through with no validation.
            set
            {
                _tieReinforcement = value;
                RaisePropertyChanged("TieReinforcement");
                LapSplice.Instance._lapspliceBusinessObject.TieReinforcement = value;
            }
        }

        /// <summary>
        /// Checks the drill bit type value against the family of the anchor selected in the
        /// business object. With no anchor selected nothing is checked, and any earlier
        /// SelectedDrillBitType messages stay.
        /// </summary>
        private void ValidateDrillType(string value)
        {
            try
            {
                if (LapSplice.Instance._lapspliceBusinessObject.SelectedAnchor != null)
                {
                    Logger.DebugAsync("Validating drill bit type", 
                        new Dictionary<string, object>
                        {
                            ["DrillBitType"] = value,
                            ["AnchorFamilyID"] = LapSplice.Instance._lapspliceBusinessObject.SelectedAnchor?.AnchorFamilyID.ToString() ?? "null"
                        });

                    // Results are filed under SelectedDrillBitType, the name of the bound
                    // selection property, so they attach to that input.
                    _PropertyErrors1["SelectedDrillBitType"] = PIRValidations.ValidateDrillBitType(value, LapSplice.Instance._lapspliceBusinessObject.SelectedAnchor.AnchorFamilyID);
                    foreach (KeyValuePair<string, List<string>> p in _PropertyErrors1["SelectedDrillBitType"])
                    {
                        if (p.Key == "Values")
                        {
                            _PropertyErrors["SelectedDrillBitType"] = p.Value;
                        }
                    }
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("SelectedDrillBitType"));
                }
            }
            catch (System.Exception ex)
            {
                Logger.ErrorAsync("Error in userControlPIRLapSpliceViewModel ValidateDrillType", ex);
            }
        }

        /// <summary>
        /// Checks strength against the cached load condition and the selected anchor family.
        /// Callers refresh selectedLoadconditionValue first; a stale cache would test against the
        /// previous condition.
        /// </summary>
        private void ValidateStrength(double value)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.POST_INSTALLED_REBAR && LapSplice.Instance._lapspliceBusinessObject.SelectedAnchor != null)
                {
                    Logger.DebugAsync("Validating strength", 
                        new Dictionary<string, object>
                        {
                            ["Strength"] = value,
                            ["LoadConditionValue"] = selectedLoadconditionValue,
                            ["AnchorFamilyID"] = LapSplice.Instance._lapspliceBusinessObject.SelectedAnchor?.AnchorFamilyID.ToString() ?? "null"
                        });

                    int anchorFamilyId = LapSplice.Instance._lapspliceBusinessObject.SelectedAnchor.AnchorFamilyID;
                    // The family ID is read once into a local and passed along with the strength
                    // and the cached condition.
                    _PropertyErrors1["Strength"] = PIRValidations.ValidateStrength(value, selectedLoadconditionValue, anchorFamilyId);
                    foreach (KeyValuePair<string, List<string>> p in _PropertyErrors1["Strength"])
                    {
                        if (p.Key == "Values")
                        {
                            _PropertyErrors["Strength"] = p.Value;
                        }
                    }
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("Strength"));
                }
            }
            catch (System.Exception ex)
            {
                Logger.ErrorAsync("Error in userControlPIRLapSpliceViewModel ValidateStrength", ex);
            }
        }

        private ObservableCollection<DrillBitType> _drillBitTypes;
        public ObservableCollection<DrillBitType> DrillBitTypes
        {
            get
            {
                return _drillBitTypes;
            }

            // Reselects on a language reload by string Value, with "1" as the fallback when
            // nothing is selected.
            set
            {
                try
                {
                    _drillBitTypes = value;

                    if (isLangChange)
                        SelectedDrillBitType = _drillBitTypes.Where(a => a.Value == (SelectedDrillBitType != null ? SelectedDrillBitType.Value : "1")).Select(a => a).FirstOrDefault();

                    RaisePropertyChanged("DrillBitTypes");
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in userControlPIRLapSpliceViewModel DrillBitTypes", ex);
                }
            }
        }

        private DrillBitType _selectedDrillBitType;
        public DrillBitType SelectedDrillBitType
        {
            get
            {
                return _selectedDrillBitType;
            }

            // The business object gets the new type before validation runs. A null selection is
            // stored and written through, then value.Value throws inside the try, which is logged
            // and skips the check.
            set
            {
                try
                {
                    _selectedDrillBitType = value;
                    RaisePropertyChanged("SelectedDrillBitType");
                    LapSplice.Instance._lapspliceBusinessObject.SelectedDrillBitType = value;
                    ValidateDrillType(value.Value);
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in userControlPIRLapSpliceViewModel SelectedDrillBitType", ex);
                }
            }
        }

        private ObservableCollection<HoleCondition> _holeConditions;
        public ObservableCollection<HoleCondition> HoleConditions
        {
            get
            {
                return _holeConditions;
            }

            // Reselection is tried only on a non-empty list. The fallback is the first item's own
            // Value, so with nothing selected the first entry becomes the selection.
            set
            {
                try
                {
                    _holeConditions = value;

                    if (isLangChange && _holeConditions != null && _holeConditions.Count > 0)
                        SelectedHoleCondition = _holeConditions.Where(a => a.Value == (SelectedHoleCondition != null ? SelectedHoleCondition.Value : _holeConditions[0].Value)).Select(a => a).FirstOrDefault();

                    RaisePropertyChanged("HoleConditions");
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in userControlPIRLapSpliceViewModel HoleConditions", ex);
                }
            }
        }

        private HoleCondition _selectedHoleCondition;
        public HoleCondition SelectedHoleCondition
        {
            get
            {
                return _selectedHoleCondition;
            }
            // Stored and written through with no validation.
            set
            {
                _selectedHoleCondition = value;
                RaisePropertyChanged("SelectedHoleCondition");
                LapSplice.Instance._lapspliceBusinessObject.SelectedHoleCondition = value;
            }
        }

        private int _adhesiveTemp;
        public int AdhesiveTemp
        {
            get
            {
                return _adhesiveTemp;
            }

            // An integer, unlike MaterialTemperature. It is validated on its own value alone and
            // written through after the check.
            set
            {
                try
                {
                    _adhesiveTemp = value;
                    RaisePropertyChanged("AdhesiveTemp");
                    _PropertyErrors1["AdhesiveTemp"] = PIRValidations.ValidateAdhesiveTemperature(value);
                    foreach (KeyValuePair<string, List<string>> p in _PropertyErrors1["AdhesiveTemp"])
                    {
                        if (p.Key == "Values")
                        {
                            _PropertyErrors["AdhesiveTemp"] = p.Value;
                        }
                    }
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("AdhesiveTemp"));
                    LapSplice.Instance._lapspliceBusinessObject.AdhesiveTemp = value;
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in userControlPIRLapSpliceViewModel AdhesiveTemp", ex);
                }
            }
        }

        private bool _rpiRebarCoating;
        public bool RPIRebarCoating
        {
            get
            {
                return _rpiRebarCoating;
            }
            // Stored and written through with no validation.
            set
            {
                _rpiRebarCoating = value;
                RaisePropertyChanged("RPIRebarCoating");
                LapSplice.Instance._lapspliceBusinessObject.RPIRebarCoating = value;
            }
        }

        private ObservableCollection<LocationFactor> _rpiLocationFactors;
        public ObservableCollection<LocationFactor> RPILocationFactors
        {
            get
            {
                return _rpiLocationFactors;
            }

            // On a language reload the setter matches by exact double equality on Value, with 1.0
            // as the fallback, so the selection carries over when the new list has the same
            // numbers.
            set
            {
                try
                {
                    _rpiLocationFactors = value;

                    if (isLangChange)
                        SelectedRPILocationFactor = _rpiLocationFactors.Where(a => a.Value == (SelectedRPILocationFactor != null ? SelectedRPILocationFactor.Value : 1.0)).Select(a => a).FirstOrDefault();

                    RaisePropertyChanged("RPILocationFactors");
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in userControlPIRLapSpliceViewModel RPILocationFactors", ex);
                }
            }
        }

        private LocationFactor _selectedRPILocationFactor;
        public LocationFactor SelectedRPILocationFactor
        {
            get
            {
                return _selectedRPILocationFactor;
            }

            // During a language reload the new item is shown, but the business object keeps the
            // factor it already had; both carry the same Value.
            set
            {
                _selectedRPILocationFactor = value;
                RaisePropertyChanged("SelectedRPILocationFactor");
                if (!isLangChange)
                    LapSplice.Instance._lapspliceBusinessObject.SelectedRPILocationFactor = value;
            }
        }

        private bool _rpiExcess;
        public bool RpiExcess
        {
            get
            {
                return _rpiExcess;
            }
            // Any assignment, even of the same value, clears both post-installed areas.
            set
            {
                _rpiExcess = value;
                // The chained assignment runs the RPIAsProv setter first and then RPIAsReq. Each
                // reruns the pair check and writes 0 to the business object, and this happens
                // before the RpiExcess change is raised.
                RPIAsReq = RPIAsProv = 0;
                RaisePropertyChanged("RpiExcess");
                LapSplice.Instance._lapspliceBusinessObject.RpiExcess = value;
                // The flag is then written through and broadcast as IsExcessReinforcement.
                Messenger.Default.Send<IsExcessReinforcement>(new IsExcessReinforcement { IsExcess = value });
            }
        }

        private double _rpiAsReq;
        public double RPIAsReq
        {
            get
            {
                return _rpiAsReq;
            }

            // Both setters of the post-installed pair store their result under the RPIAsProv key,
            // so the latest check of the pair replaces the previous one.
            set
            {
                try
                {
                    // Stored before validating, so the pair check reads the new required value
                    // with the current provided value.
                    _rpiAsReq = value;
                    RaisePropertyChanged("RPIAsReq");
                    _PropertyErrors1["RPIAsProv"] = PIRValidations.ValidateReqnProv(RPIAsReq, RPIAsProv);
                    foreach (KeyValuePair<string, List<string>> p in _PropertyErrors1["RPIAsProv"])
                    {
                        if (p.Key == "Values")
                        {
                            _PropertyErrors["RPIAsProv"] = p.Value;
                        }
                    }
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("RPIAsProv"));
                    LapSplice.Instance._lapspliceBusinessObject.RPIAsReq = value;
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in userControlPIRLapSpliceViewModel RPIAsReq", ex);
                }
            }
        }

        private double _rpiAsProv;
        public double RPIAsProv
        {
            get
            {
                return _rpiAsProv;
            }

            // Same pair check as RPIAsReq, run after the new provided value is stored so the check
            // sees it.
            set
            {
                try
                {
                    Logger.DebugAsync("Setting post-installed reinforcement provided area", 
                        new Dictionary<string, object>
                        {
                            ["OldValue"] = _rpiAsProv,
                            ["NewValue"] = value,
                            ["Required"] = RPIAsReq
                        });

                    _rpiAsProv = value;
                    RaisePropertyChanged("RPIAsProv");
                    _PropertyErrors1["RPIAsProv"] = PIRValidations.ValidateReqnProv(RPIAsReq, RPIAsProv);
                    foreach (KeyValuePair<string, List<string>> p in _PropertyErrors1["RPIAsProv"])
                    {
                        if (p.Key == "Values")
                        {
                            _PropertyErrors["RPIAsProv"] = p.Value;
                        }
                    }
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("RPIAsProv"));
                    LapSplice.Instance._lapspliceBusinessObject.RPIAsProv = value;
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in userControlPIRLapSpliceViewModel RPIAsProv", ex);
                }
            }
        }

        private bool _enableCalcTrans;
        public bool EnableCalcTrans
        {
            get
            {
                return _enableCalcTrans;
            }
            // Flag for the panel only, not written to the business object.
            // OnCalcnDesignMessageReceived sets it.
            set
            {
                _enableCalcTrans = value;
                RaisePropertyChanged("EnableCalcTrans");
            }
        }

        private bool _calculateTraverseReinforcement;
        public bool CalculateTraverseReinforcement
        {
            get
            {
                return _calculateTraverseReinforcement;
            }
            // Every assignment resets Atr to 0, Ntr to 2 and Str to a default that depends on the
            // design unit: 2 when ToCurrentDesignUnit is 1, otherwise 50. Each reset runs its own
            // setter, so it is validated and written through before the flag itself is stored.
            set
            {
                _calculateTraverseReinforcement = value;
                Atr = 0;
                Ntr = 2;
                Str = Globals.Default.ToCurrentDesignUnit == 1 ? 2 : 50;
                RaisePropertyChanged("CalculateTraverseReinforcement");
                LapSplice.Instance._lapspliceBusinessObject.CalculateTraverseReinforcement = value;
                // Broadcast as a plain bool, with no wrapper type.
                Messenger.Default.Send<bool>(_calculateTraverseReinforcement);
            }
        }

        private double _atr;
        public double Atr
        {
            get
            {
                return _atr;
            }
            // Validated on its own value. It is reset to 0 by CalculateTraverseReinforcement and
            // converted as a sectional area on a unit switch.
            set
            {
                // With no try block in this setter, a validation exception reaches the caller;
                // _atr already holds the new value, but the business object does not.
                _atr = value;
                RaisePropertyChanged("Atr");
                _PropertyErrors1["Atr"] = PIRValidations.ValidateAtr(value);
                foreach (KeyValuePair<string, List<string>> p in _PropertyErrors1["Atr"])
                {
                    if (p.Key == "Values")
                    {
                        _PropertyErrors["Atr"] = p.Value;
                    }
                }
                ErrorsChanged(this, new DataErrorsChangedEventArgs("Atr"));
                LapSplice.Instance._lapspliceBusinessObject.Atr = value;
            }
        }

        private double _str;
        public double Str
        {
            get
            {
                return _str;
            }
            // Also set from geometric messages and by CalculateTraverseReinforcement, and
            // converted as a thickness on a unit switch.
            set
            {
                _str = value;
                RaisePropertyChanged("Str");
                _PropertyErrors1["Str"] = PIRValidations.ValidateStr(value);
                foreach (KeyValuePair<string, List<string>> p in _PropertyErrors1["Str"])
                {
                    if (p.Key == "Values")
                    {
                        _PropertyErrors["Str"] = p.Value;
                    }
                }
                ErrorsChanged(this, new DataErrorsChangedEventArgs("Str"));
                LapSplice.Instance._lapspliceBusinessObject.Str = value;
            }
        }

        private double _ntr;
        public double Ntr
        {
            get
            {
                return _ntr;
            }
            // Reset to 2 by CalculateTraverseReinforcement and not converted on a unit switch.
            set
            {
                _ntr = value;
                RaisePropertyChanged("Ntr");
                _PropertyErrors1["Ntr"] = PIRValidations.ValidateNtr(value);
                foreach (KeyValuePair<string, List<string>> p in _PropertyErrors1["Ntr"])
                {
                    if (p.Key == "Values")
                    {
                        _PropertyErrors["Ntr"] = p.Value;
                    }
                }
                ErrorsChanged(this, new DataErrorsChangedEventArgs("Ntr"));
                LapSplice.Instance._lapspliceBusinessObject.Ntr = value;
            }
        }

        private bool _enableExcess;
        public bool EnableExcess
        {
            get
            {
                return _enableExcess;
            }
            // Flag for the panel only, not written to the business object.
            // OnExcessnDesignMessageReceived sets it.
            set
            {
                _enableExcess = value;
                RaisePropertyChanged("EnableExcess");
            }
        }

        private bool _rciRebarCoating;
        public bool RCIRebarCoating
        {
            get
            {
                return _rciRebarCoating;
            }
            // Stored and written through with no validation.
            set
            {
                _rciRebarCoating = value;
                RaisePropertyChanged("RCIRebarCoating");
                LapSplice.Instance._lapspliceBusinessObject.RCIRebarCoating = value;
            }
        }

        private ObservableCollection<LocationFactor> _rciLocationFactors;
        public ObservableCollection<LocationFactor> RCILocationFactors
        {
            get
            {
                return _rciLocationFactors;
            }

            // Reselects on a language reload the same way as RPILocationFactors, with 1.0 as the
            // fallback.
            set
            {
                try
                {
                    _rciLocationFactors = value;

                    if (isLangChange)
                        SelectedRCILocationFactor = _rciLocationFactors.Where(a => a.Value == (SelectedRCILocationFactor != null ? SelectedRCILocationFactor.Value : 1.0)).Select(a => a).FirstOrDefault();
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in userControlPIRLapSpliceViewModel RCILocationFactors", ex);
                }
            }
        }

        private LocationFactor _selectedRCILocationFactor;
        public LocationFactor SelectedRCILocationFactor
        {
            get
            {
                return _selectedRCILocationFactor;
            }

            // As with the post-installed factor, a language reload leaves the business object's
            // existing factor in place.
            set
            {
                _selectedRCILocationFactor = value;
                RaisePropertyChanged("SelectedRCILocationFactor");
                if (!isLangChange)
                    LapSplice.Instance._lapspliceBusinessObject.SelectedRCILocationFactor = value;
            }
        }

        private bool _rciExcess;
        public bool RCIExcess
        {
            get
            {
                return _rciExcess;
            }
            // Cast-in counterpart of RpiExcess. It clears RCIAsProv and then RCIAsReq through
            // their setters, then writes the flag through and broadcasts
            // IsExcessReinforcementCastIn.
            set
            {
                _rciExcess = value;
                RCIAsReq = RCIAsProv = 0;
                RaisePropertyChanged("RCIExcess");
                LapSplice.Instance._lapspliceBusinessObject.RCIExcess = value;
                Messenger.Default.Send<IsExcessReinforcementCastIn>(new IsExcessReinforcementCastIn { ExcessReinforcementCastIn = value });
            }
        }

        private double _rciAsReq;
        public double RCIAsReq
        {
            get
            {
                return _rciAsReq;
            }

            set
            {
                try
                {
                    // Stored before validating, so the pair check reads the new required value.
                    _rciAsReq = value;
                    RaisePropertyChanged("RCIAsReq");
                    // The result is filed under RCIAsProv, so an error on the cast-in pair shows
                    // on the provided field whichever of the two values changed.
                    _PropertyErrors1["RCIAsProv"] = PIRValidations.ValidateReqnProv(RCIAsReq, RCIAsProv);
                    foreach (KeyValuePair<string, List<string>> p in _PropertyErrors1["RCIAsProv"])
                    {
                        if (p.Key == "Values")
                        {
                            _PropertyErrors["RCIAsProv"] = p.Value;
                        }
                    }
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("RCIAsProv"));
                    LapSplice.Instance._lapspliceBusinessObject.RCIAsReq = value;
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in userControlPIRLapSpliceViewModel RCIAsReq", ex);
                }
            }
        }

        private double _rciAsProv;
        public double RCIAsProv
        {
            get
            {
                return _rciAsProv;
            }

            set
            {
                try
                {
                    Logger.DebugAsync("Setting post-installed reinforcement provided area", 
                        new Dictionary<string, object>
                        {
                            ["OldValue"] = _rciAsProv,
                            ["NewValue"] = value,
                            ["Required"] = RCIAsReq
                        });

                    // Stored first, so the pair check here uses the new provided value with the
                    // current required one.
                    _rciAsProv = value;
                    RaisePropertyChanged("RCIAsProv");
                    _PropertyErrors1["RCIAsProv"] = PIRValidations.ValidateReqnProv(RCIAsReq, RCIAsProv);
                    foreach (KeyValuePair<string, List<string>> p in _PropertyErrors1["RCIAsProv"])
                    {
                        if (p.Key == "Values")
                        {
                            _PropertyErrors["RCIAsProv"] = p.Value;
                        }
                    }
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("RCIAsProv"));
                    LapSplice.Instance._lapspliceBusinessObject.RCIAsProv = value;
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in userControlPIRLapSpliceViewModel RCIAsProv", ex);
                }
            }
        }

        /// <summary>
        /// Raised through RaisePropertyChanged with each property name as a string literal, so
        /// renaming a property also needs its string changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Each read has side effects. It reports to Globals, for the installation condition,
        /// whether any property has a non-empty message list. It logs how many such properties
        /// there are, and it sends both error maps in an ErrorMessages message.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                bool errorsPresent = ErrorsPresent();

                Globals.OnErrorsAndWarningsChanged(DesignConditionTypes.INSTALLATION, errorsPresent);

                Logger.DebugAsync("Checking PIR LapSplice for errors", 
                    new Dictionary<string, object>
                    {
                        ["ErrorCount"] = _PropertyErrors.Count(p => p.Value != null && p.Value.Count > 0)
                    });

                try
                {
                    Messenger.Default.Send<ErrorMessages>(new ErrorMessages { ErrorMessage = _PropertyErrors, ErrorMessagePIR = _PropertyErrors1, ErrorMessageType = ErrorMessageType.INSTALLATION });
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in HasErrors()", ex);
                    // A failed send is logged and rethrown, so whatever read HasErrors sees the
                    // exception.
                    throw;
                }

                // The returned value comes from PropertyErrorsPresent, not from the errorsPresent
                // value reported above.
                return PropertyErrorsPresent();
            }
        }

        /// <summary>
        /// Returns the message list for a property, or null when that property has never been
        /// validated. The key is the name used in the setters, so RCIAsProv serves both cast-in
        /// areas.
        /// </summary>
        public System.Collections.IEnumerable GetErrors(string propertyName)
        {
            if (_PropertyErrors.ContainsKey(propertyName))
            {
                return _PropertyErrors[propertyName];
            }
            return null;
        }

        /// <summary>
        /// Returns true as soon as one property has a non-empty list; null and empty lists are
        /// skipped.
        /// </summary>
        private bool ErrorsPresent()
        {
            bool status = false;
            foreach (List<string> errorList in _PropertyErrors.Values)
            {
                if (errorList != null && errorList.Count > 0)
                {
                    status = true;
                    break;
                }
            }
            return status;
        }

        /// <summary>
        /// Returns true when any property has a non-null list, whether or not the list holds
        /// messages.
        /// </summary>
        private bool PropertyErrorsPresent()
        {
            bool errorsPresent = false;

            foreach (string property in _PropertyErrors.Keys)
            {
                if (_PropertyErrors[property] != null)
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
