/*
 * Backs the starter-bar part of the PIR installation-conditions panel in WPF. It fills the pick
 * lists, holds each entered value and writes accepted changes to
 * StarterBar.Instance._starterBarBusinessObject, which several handlers also read back. Messenger
 * handlers registered in the constructor react to design class, material, load condition, anchor,
 * language and unit-switch messages, and several of them act only under the USCustom design
 * preset. Validated setters call PIRValidations, keep the full result in _PropertyErrors1, copy
 * its "Values" list into _PropertyErrors, then raise ErrorsChanged so the view asks GetErrors
 * again. A language reload sets isLangChange, rebuilds the lists and re-selects the previous items
 * by Value, while the selection setters skip their message or write.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.Validations;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.Models;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Properties;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.Logging.ExtensionMethods;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic;


using State = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.States.State;
using ErrorMessages = DALRONO.TORMEREX.BusinessLogic.Messages.ErrorMessages;
namespace DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.InstallationConditions.StarterBars
{
    /// <summary>
    /// Implements INotifyDataErrorInfo by hand over the two error dictionaries below. The
    /// PropertyChanged event it raises is declared in this class and fired only through
    /// RaisePropertyChanged.
    /// </summary>
    public class userControlPIRStarterBarsViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {

        /// <summary>
        /// Cached load condition number, with null read as 0, which ValidateStrength passes to
        /// PIRValidations. Each of its three callers refreshes this from the business object first,
        /// when a load condition is present.
        /// </summary>
        int selectedLoadconditionValue;

        /// <summary>
        /// Set only while OnLanguageReload rebuilds the lists. Collection setters then re-select by
        /// Value instead of leaving the selection alone, and LoadValues keeps DefaultIndex and
        /// Strength as they are.
        /// </summary>
        private bool isLangChange;

        /// <summary>
        /// Holds a Visibility name, "Visible" or "Collapsed", chosen from the design class message.
        /// </summary>
        string _disablechkTieReinforcement;
        int _defaultIndex;
        DesignClass1 _designClass1;
        ObservableCollection<Material> _materials;
        Material _selectedMaterial;
        double _lambdaA;
        ObservableCollection<State> _states;
        State _selectedState;
        double _strength;
        double _materialTemperature;
        bool _tieReinforcement;
        bool _enbRebarCoating;
        ObservableCollection<DrillBitType> _drillBitTypes;
        DrillBitType _selectedDrillBitType;
        ObservableCollection<HoleCondition> _holeConditions;
        HoleCondition _selectedHoleCondition;
        int _adhesiveTemp;
        bool _rpiRebarCoating;
        ObservableCollection<LocationFactor> _rpiLocationFactors;
        bool _rpiExcess;
        double _rpiAsReq;
        double _rpiAsProv;
        double _atr;
        double _str;
        double _ntr;
        bool _rciRebarCoating;
        ObservableCollection<LocationFactor> _rciLocationFactors;
        LocationFactor _selectedRCILocationFactor;
        LocationFactor _selectedRPILocationFactors;
        bool _rciExcess;
        double _rciAsReq;
        double _rciAsProv;
        /// <summary>
        /// Per-property error lists that GetErrors hands to the view. Each entry is the "Values"
        /// list taken from the matching entry in _PropertyErrors1.
        /// </summary>
        ConcurrentDictionary<string, List<string>> _PropertyErrors;
        /// <summary>
        /// Full validation result per property as PIRValidations returns it, keyed by property name
        /// and then by the validator's own keys. Only its "Values" list reaches the binding, but
        /// the whole dictionary is sent in ErrorMessages when HasErrors is read.
        /// </summary>
        ConcurrentDictionary<string, Dictionary<string, List<string>>> _PropertyErrors1;

        public userControlPIRStarterBarsViewModel(IApplicationLogger logger) : base(logger)
        {
            // Starts from the load condition already held by the shared business object, reading a
            // null Value as 0.
            selectedLoadconditionValue = StarterBar.Instance._starterBarBusinessObject.SelectedLoadCondition.Value.GetValueOrDefault();

            _PropertyErrors = new ConcurrentDictionary<string, List<string>>();

            _PropertyErrors1 = new ConcurrentDictionary<string, Dictionary<string, List<string>>>();

            // An empty subscriber keeps ErrorsChanged non-null, so the setters and validators
            // below can invoke it directly without a null check.
            ErrorsChanged += (_, __) =>
                {

                };

            // The method scope and try cover only the messenger set-up and LoadValues; the field
            // set-up above runs outside both.
            using (Logger.BeginMethodScope())
            {
                try
                {
                    Logger.InfoAsync("Initializing PIR Starter Bars ViewModel", new Dictionary<string, object>
                    {
                        { "DesignPreset", Globals.Default.SelectedDesignPreset },
                        { "DesignMethod", Globals.Default.SelectedDesignMethod?.Value }
                    });

                    // Each token is unregistered before its handler is registered, so the
                    // registrations made by this instance replace those already held under the
                    // same token.
                    Messenger.Default.Unregister("userControlPIRStarterBarsViewModelDClass");
                    Messenger.Default.Unregister("OnDesignClass1ReceivedDClass1");
                    Messenger.Default.Unregister("userControlPIRStarterBarsViewModelMat");

                    Messenger.Default.Register<DesignClass1>("userControlPIRStarterBarsViewModelDClass", OnCalcnDesignMessageReceived); //(for uicontrol)
                    Messenger.Default.Register<DesignClass1>("OnDesignClass1ReceivedDClass1", OnDesignClass1Received); //(from row selection)
                    Messenger.Default.Register<Material>("userControlPIRStarterBarsViewModelMat", OnMaterialLambdaValue);
                    //Load condition Message receiver...
                    Messenger.Default.Unregister("OnPIRLoadConditionReceivedforSB");
                    // This registration, and those for language and unit switch, pass a second
                    // string besides the token, and the matching Unregister calls pass it too.
                    Messenger.Default.Register<PIRSelectedLoadCondition1>("OnPIRLoadConditionReceivedforSB", OnPIRLoadConditionReceivedSB,
                                                "SelectedLoadConditionforStarterBars");

                    //Anchor Message Receiver...
                    Messenger.Default.Unregister("OnSelectedAnchorReceived");
                    Messenger.Default.Register<AnchorModel>("OnSelectedAnchorReceived", OnSelectedAnchorReceived);

                    //To get whether the language is changed or not!
                    Messenger.Default.Unregister("ChangeLanguageuserControlPIRStarterBarsViewModel", "OnLanguageChange");
                    Messenger.Default.Register<bool>("ChangeLanguageuserControlPIRStarterBarsViewModel", OnLanguageReload, "OnLanguageChange");

                    Messenger.Default.Unregister("UnitSwitch", "InstallationSwitch");
                    // Unit-switch messages call InstallationSwitch, which converts values only
                    // under USCustom.
                    Messenger.Default.Register<bool>("UnitSwitch", InstallationSwitch, "InstallationSwitch");
                    // isLangChange is still false here, so LoadValues resets DefaultIndex and
                    // seeds Strength, and that assignment also runs strength validation and writes
                    // the value to the business object.
                    LoadValues();

                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Failed to initialize PIR Starter Bars ViewModel", ex, new Dictionary<string, object>
                    {
                        { "DesignPreset", Globals.Default.SelectedDesignPreset },
                        { "DesignMethod", Globals.Default.SelectedDesignMethod?.Value }
                    });
                    // Unlike the message handlers, a failure here is logged and rethrown, so
                    // construction fails instead of returning a partly set-up instance.
                    throw;
                }
            }
        }
        /// <summary>
        /// Handles the unit-switch message. Its flag is only logged; the work is done by
        /// reassigning converted values through the properties, so each one is revalidated and
        /// written to the shared business object. The inner catch logs with unit context and the
        /// outer one catches anything that escapes it; neither rethrows.
        /// </summary>
        public void InstallationSwitch(bool UnitSwitch)
        {
            try
            {
                try
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.USCustom)
                    {
                        double oldValue = Strength;

                        Logger.DebugAsync("Converted Strength", new Dictionary<string, object>
                        {
                            { "OldValue", oldValue },
                            { "NewValue", Strength },
                            { "QuantityType", "Pressure" }
                        });

                        // Unit conversion runs only under the US custom preset; strength is
                        // converted as a pressure and both reinforcement areas as areas, each
                        // passed through its string form.
                        LocalizedText.AllUnitConversions();
                        DynamicUnitsConversions dynamicConversion = new DynamicUnitsConversions();
                        // setting retrived units from properties
                        Strength = Convert.ToDouble(dynamicConversion.Conversion3D(Strength.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Pressure));
                        // Each area assignment re-runs the required-versus-provided check against
                        // the other area's current value. So right after RPIAsReq is converted,
                        // the check compares it with the still unconverted RPIAsProv, until the
                        // next line converts that too.
                        RPIAsReq = Convert.ToDouble(dynamicConversion.Conversion3D(RPIAsReq.ToString(), BusinessObjects.QuantityAttribute.QuantityType.SectionalArea));
                        RPIAsProv = Convert.ToDouble(dynamicConversion.Conversion3D(RPIAsProv.ToString(), BusinessObjects.QuantityAttribute.QuantityType.SectionalArea));
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error during unit conversion in InstallationSwitch", ex, new Dictionary<string, object>
                    {
                        { "UnitSwitch", UnitSwitch },
                        { "DesignPreset", Globals.Default.SelectedDesignPreset },
                        { "CurrentUnit", Globals.Default.ToCurrentDesignUnit }
                    });
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in userControlPIRStarterBarsViewModel InstallationSwitch", ex, null);
            }
        }

        /// <summary>
        /// Under USCustom, a true flag rebuilds every list with isLangChange set, so the collection
        /// setters re-select the previous items by Value. It then reassigns LambdaA, Strength and
        /// both RPI areas to their own values, which runs their setters again: each is revalidated
        /// and written to the business object.
        /// </summary>
        public void OnLanguageReload(bool isLang)
        {
            try
            {
                Logger.DebugAsync("Language reload requested", new Dictionary<string, object>
                {
                    { "IsLanguageChange", isLang },
                    { "DesignPreset", Globals.Default.SelectedDesignPreset }
                });

                if (Globals.Default.SelectedDesignPreset == DesignPresets.USCustom)
                {
                    isLangChange = isLang;
                    if (isLangChange)
                    {
                        LoadValues(); // to reload all items in combobox
                        var oldValue = _lambdaA;
                        LambdaA = _lambdaA;
                        var oldStrength = _strength;
                        Strength = _strength;
                        var oldRPIAsReq = _rpiAsReq;
                        RPIAsReq = _rpiAsReq;
                        var oldRPIAsProv = _rpiAsProv;
                        RPIAsProv = _rpiAsProv;
                        // Cleared only after the reassignments, so the selection setters fired
                        // during the reload skip the material message and the PI_Psi_T write.
                        isLangChange = false;

                        Logger.InfoAsync("Language change applied successfully");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Failed to apply language change", ex, new Dictionary<string, object>
                {
                    { "IsLanguageChange", isLang },
                    { "DesignPreset", Globals.Default.SelectedDesignPreset }
                });
            }
        }

        /// <summary>
        /// Under USCustom, replaces the business object's load condition with a new LoadCondition
        /// carrying the received value, refreshes the cached number and revalidates strength and
        /// drill bit type. A received null value becomes 0. A message without
        /// SelectedLoadCondition, or a business object without a drill bit type, throws into the
        /// catch below and is only logged.
        /// </summary>
        private void OnPIRLoadConditionReceivedSB(PIRSelectedLoadCondition1 obj)
        {
            try
            {
                Logger.DebugAsync("Received load condition", new Dictionary<string, object>
                {
                    { "LoadConditionValue", obj?.SelectedLoadCondition?.Value },
                    { "DesignPreset", Globals.Default.SelectedDesignPreset }
                });

                if (Globals.Default.SelectedDesignPreset == DesignPresets.USCustom)
                {
                    StarterBar.Instance._starterBarBusinessObject.SelectedLoadCondition = new LoadCondition { Value = obj.SelectedLoadCondition.Value ?? 0 };
                    selectedLoadconditionValue = StarterBar.Instance._starterBarBusinessObject.SelectedLoadCondition.Value ?? 0;

                    // Strength is checked against the value stored on the business object, not the
                    // field, and before the drill type. If the drill bit type is missing, the
                    // strength result is already recorded.
                    ValidateStrength(StarterBar.Instance._starterBarBusinessObject.Base_Material_Strength);
                    ValidateDrillType(StarterBar.Instance._starterBarBusinessObject.SelectedDrillBitType.Value);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error processing load condition update", ex, new Dictionary<string, object>
                {
                    { "LoadConditionValue", obj?.SelectedLoadCondition?.Value },
                    { "DesignPreset", Globals.Default.SelectedDesignPreset }
                });
            }
        }

        //To receive design class message from Base plate and send my proc
        private void OnDesignClass1Received(DesignClass1 obj)
        {
            // Stores the received design class through the property, which raises DesignClass1
            // even when the same object arrives again.
            Logger.DebugAsync("Received DesignClass1", new Dictionary<string, object>
            {
                { "DesignClassName", obj?.Name },
                { "DesignPreset", Globals.Default.SelectedDesignPreset }
            });
            DesignClass1 = obj;
        }

        /// <summary>
        /// Picks the checkbox visibility and coating flag from the design class name.
        /// Const_PIRLoadDesignClass1 shows the tie-reinforcement checkbox and turns rebar coating
        /// off; any other name collapses the checkbox and turns coating on.
        /// </summary>
        private void OnCalcnDesignMessageReceived(DesignClass1 calcDesignClass)
        {
            Logger.DebugAsync("Received calculation design class", new Dictionary<string, object>
            {
                { "DesignClassName", calcDesignClass?.Name },
                { "DesignPreset", Globals.Default.SelectedDesignPreset }
            });
            if (calcDesignClass.Name == Constants.Const_PIRLoadDesignClass1)
            {
                DisablechkTieReinforcement = "Visible";
                EnbRebarCoating = false;
            }
            else
            {
                DisablechkTieReinforcement = "Collapsed";
                EnbRebarCoating = true;
            }
        }

        /// <summary>
        /// Sets LambdaA from the material's English name: "Sand-Lightweight" gives 0.75 and
        /// "Normalweight" gives 1.0. Any other name leaves LambdaA as it was. The assignment goes
        /// through the LambdaA setter, so the value is validated against SelectedMaterial and
        /// written to the business object.
        /// </summary>
        private void OnMaterialLambdaValue(Material materialSelected)
        {
            Logger.DebugAsync("Received material for lambda value", new Dictionary<string, object>
            {
                { "MaterialName", materialSelected?.Name },
                { "DesignPreset", Globals.Default.SelectedDesignPreset }
            });

            if (materialSelected.EngName == "Sand-Lightweight")
            {
                LambdaA = 0.75;
            }
            else if (materialSelected.EngName == "Normalweight")
            {
                LambdaA = 1.0;
            }
        }

        //To receive the anchor details from switch to Starter Bars and send for validation
        private void OnSelectedAnchorReceived(AnchorModel obj)
        {
            try
            {
                // Acts only under USCustom, once the business object and its load condition exist;
                // other presets ignore the message. The received model is only logged, because
                // both validators read the anchor family from the business object's
                // SelectedAnchor.
                if (
                    Globals.Default.SelectedDesignPreset == DesignPresets.USCustom &&
                    StarterBar.Instance._starterBarBusinessObject != null &&
                    StarterBar.Instance._starterBarBusinessObject.SelectedLoadCondition != null)
                {
                    Logger.DebugAsync("Received selected anchor", new Dictionary<string, object>
                    {
                        { "AnchorFamilyId", obj?.AnchorFamilyID },
                        { "DesignPreset", Globals.Default.SelectedDesignPreset }
                    });

                    selectedLoadconditionValue = StarterBar.Instance._starterBarBusinessObject.SelectedLoadCondition.Value ?? 0;

                    ValidateStrength(StarterBar.Instance._starterBarBusinessObject.Base_Material_Strength);
                    ValidateDrillType(StarterBar.Instance._starterBarBusinessObject.SelectedDrillBitType.Value);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in userControlPIRStarterBarsViewModel OnSelectedAnchorReceived", ex, null);
            }

        }

        /// <summary>
        /// Rebuilds every pick list from its static source, taking hole conditions for the current
        /// design method. Outside a language reload it also resets DefaultIndex to 0 and seeds
        /// Strength. Failures are logged and not rethrown, so lists assigned before a failure stay
        /// in place.
        /// </summary>
        private void LoadValues()
        {
            try
            {
                Logger.DebugAsync("Beginning load of values");

                if (!isLangChange)
                {
                    DefaultIndex = 0;
                }
                Materials = Material.GetMaterials();
                States = State.GetStates(true);
                DrillBitTypes = DrillBitType.GetDrillBitTypes();
                HoleConditions = HoleCondition.GetHoleConditions(Globals.Default.SelectedDesignMethod.Value);
                RPILocationFactors = LocationFactor.GetLocationFactors();
                RCILocationFactors = LocationFactor.GetLocationFactors();
                if (!isLangChange)
                {
                    // For example, outside a reload ToCurrentDesignUnit 1 gives Strength 2500 and
                    // any other unit value gives 17.24, each assigned through the Strength setter.
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                    {
                        Strength = 2500;
                    }
                    else
                    {
                        Strength = 17.24;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Failed to load values", ex, new Dictionary<string, object>
                {
                    { "IsLanguageChange", isLangChange },
                    { "DesignMethod", Globals.Default.SelectedDesignMethod?.Value },
                    { "CurrentUnit", Globals.Default.ToCurrentDesignUnit }
                });
            }
        }

        /// <summary>
        /// Bound as a Visibility string. The setter raises the change on every assignment, with no
        /// equality check.
        /// </summary>
        public string DisablechkTieReinforcement
        {
            get
            {
                return _disablechkTieReinforcement;
            }
            set
            {
                _disablechkTieReinforcement = value;
                RaisePropertyChanged("DisablechkTieReinforcement");
            }
        }

        /// <summary>
        /// Reset to 0 by LoadValues outside a language reload. The setter raises no change
        /// notification, so a binding sees the new value only on its next read.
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

        /// <summary>
        /// Raises DesignClass1 on every assignment, even for the same object; the equality check
        /// only skips the field write.
        /// </summary>
        public DesignClass1 DesignClass1
        {
            get { return _designClass1; }
            set
            {
                if (value != _designClass1)
                {
                    _designClass1 = value;
                }
                RaisePropertyChanged("DesignClass1");
            }
        }

        /// <summary>
        /// On a language reload, the new list is searched for the item whose Value equals the
        /// current selection's Value, or 1 when nothing is selected. That item is reselected and
        /// stored on the business object, and FirstOrDefault gives null when nothing matches.
        /// Outside a reload the selection is not touched here.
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
                    {
                        SelectedMaterial = _materials.Where(a => a.Value == (SelectedMaterial != null ? SelectedMaterial.Value : 1)).Select(a => a).FirstOrDefault();
                        StarterBar.Instance._starterBarBusinessObject.SelectedMaterial = SelectedMaterial;
                    }
                    RaisePropertyChanged("Materials");
                }
                catch (Exception e)
                {
                    Logger.ErrorAsync("Error in userControlPIRStarterBarsViewModel Materials", e, null);
                }
            }
        }

        /// <summary>
        /// Each assignment raises the change and writes the material to the business object.
        /// Outside a language reload it also broadcasts the material as a Material message, so a
        /// reselection during a reload sends nothing.
        /// </summary>
        public Material SelectedMaterial
        {
            get { return _selectedMaterial; }
            set
            {
                _selectedMaterial = value;
                RaisePropertyChanged("SelectedMaterial");
                StarterBar.Instance._starterBarBusinessObject.SelectedMaterial = value;
                if (!isLangChange)
                {
                    Messenger.Default.Send<Material>(SelectedMaterial);
                }
            }
        }

        /// <summary>
        /// Raises the change before validating against the selected material, and the value is
        /// stored and written to the business object whatever the validation result is.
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
                    // The validator's dictionary replaces the old one under this key. Only its
                    // "Values" list is copied for display, so when the result lacks that key the
                    // previous LambdaA list in _PropertyErrors stays as it was.
                    _PropertyErrors1["LambdaA"] = PIRValidations.ValidateLambdaA(SelectedMaterial, LambdaA);
                    // Extract the errors from PropertyErrors and add them to PropertyErrors1
                    foreach (var userErrors in _PropertyErrors1["LambdaA"])
                    {
                        if (userErrors.Key == "Values")
                        {
                            // Add the errors from the user key to the current list in _PropertyErrors
                            _PropertyErrors["LambdaA"] = userErrors.Value;
                        }
                    }
                    // Raised after _PropertyErrors is updated, so the GetErrors call that the view
                    // makes on this event reads the new list.
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("LambdaA"));
                    StarterBar.Instance._starterBarBusinessObject.LambdaA = value;
                }
                catch (Exception e)
                {
                    Logger.ErrorAsync("Error in userControlPIRStarterBarsViewModel LambdaA", e, null);
                }
            }
        }

        /// <summary>
        /// On a language reload the new list is matched by the selected state's Value, with "1"
        /// used when nothing is selected. The match goes through SelectedState, which writes it to
        /// the business object.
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
                        SelectedState = _states.Where(a => a.Value == (SelectedState != null ? SelectedState.Value : "1")).Select(a => a).FirstOrDefault();
                    }
                    RaisePropertyChanged("States");
                }
                catch (Exception e)
                {
                    Logger.ErrorAsync("Error in userControlPIRStarterBarsViewModel States", e, null);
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
                StarterBar.Instance._starterBarBusinessObject.SelectedState = value;
            }
        }

        /// <summary>
        /// Stores and raises the value, refreshes the cached load condition number when the
        /// business object has one, and validates. Only then does it write Base_Material_Strength,
        /// so during validation the business object still holds the previous strength.
        /// </summary>
        public double Strength
        {
            get { return _strength; }
            set
            {
                _strength = value;
                RaisePropertyChanged("Strength");
                if (StarterBar.Instance._starterBarBusinessObject.SelectedLoadCondition != null)
                {
                    selectedLoadconditionValue = StarterBar.Instance._starterBarBusinessObject.SelectedLoadCondition.Value ?? 0;
                }
                ValidateStrength(value);
                StarterBar.Instance._starterBarBusinessObject.Base_Material_Strength = value;
            }
        }

        /// <summary>
        /// Writes to the business object before validating, the reverse of LambdaA, then publishes
        /// the "Values" errors under MaterialTemperature.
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
                    StarterBar.Instance._starterBarBusinessObject.MaterialTemperature = value;
                    _PropertyErrors1["MaterialTemperature"] = PIRValidations.ValidateMaterialTemperature(value);
                    // Extract the errors from PropertyErrors and add them to PropertyErrors1
                    foreach (var userErrors in _PropertyErrors1["MaterialTemperature"])
                    {
                        if (userErrors.Key == "Values")
                        {
                            // Add the errors from the user key to the current list in _PropertyErrors
                            _PropertyErrors["MaterialTemperature"] = userErrors.Value;
                        }
                    }
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("MaterialTemperature"));
                }
                catch (Exception e)
                {
                    Logger.ErrorAsync("Error in userControlPIRStarterBarsViewModel MaterialTemperature", e, null);
                }
            }
        }

        /// <summary>
        /// Written straight to the business object, with no validation.
        /// </summary>
        public bool TieReinforcement
        {
            get { return _tieReinforcement; }
            set
            {
                _tieReinforcement = value;
                RaisePropertyChanged("TieReinforcement");
                StarterBar.Instance._starterBarBusinessObject.TieReinforcement = value;
            }
        }

        /// <summary>
        /// Set by the design class message and kept only in this view model; nothing here writes it
        /// to the business object.
        /// </summary>
        public bool EnbRebarCoating
        {
            get { return _enbRebarCoating; }
            set
            {
                _enbRebarCoating = value;
                RaisePropertyChanged("EnbRebarCoating");
            }
        }

        /// <summary>
        /// Checks the drill bit type value against the anchor family of the business object's
        /// selected anchor. With no anchor selected, nothing is validated and earlier
        /// SelectedDrillBitType errors stay as they were.
        /// </summary>
        void ValidateDrillType(string value)
        {
            try
            {
                Logger.DebugAsync("Validating drill bit type", new Dictionary<string, object>
                {
                    { "DrillBitType", value }
                });

                if (StarterBar.Instance._starterBarBusinessObject.SelectedAnchor != null)
                {
                    _PropertyErrors1["SelectedDrillBitType"] = PIRValidations.ValidateDrillBitType(value, StarterBar.Instance._starterBarBusinessObject.SelectedAnchor.AnchorFamilyID);
                    // Extract the errors from PropertyErrors1 and add them to PropertyErrors
                    foreach (var userErrors in _PropertyErrors1["SelectedDrillBitType"])
                    {
                        if (userErrors.Key == "Values")
                        {
                            // Add the errors from the user key to the current list in _PropertyErrors
                            _PropertyErrors["SelectedDrillBitType"] = userErrors.Value;
                        }
                    }

                    ErrorsChanged(this, new DataErrorsChangedEventArgs("SelectedDrillBitType"));
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error validating drill bit type", ex, new Dictionary<string, object>
                {
                    { "DrillBitType", value },
                    { "AnchorFamilyId", StarterBar.Instance._starterBarBusinessObject?.SelectedAnchor?.AnchorFamilyID }
                });
            }
        }

        /// <summary>
        /// Runs only under USCustom with an anchor on the business object. It passes the value, the
        /// cached load condition number and the anchor family id to PIRValidations. Otherwise
        /// earlier Strength errors stay in place. Exceptions are logged, not passed to the caller.
        /// </summary>
        void ValidateStrength(double value)
        {
            try
            {
                Logger.DebugAsync("Validating strength value", new Dictionary<string, object>
                {
                    { "StrengthValue", value },
                    { "DesignPreset", Globals.Default.SelectedDesignPreset },
                    { "LoadCondition", selectedLoadconditionValue }
                });

                if (Globals.Default.SelectedDesignPreset == DesignPresets.USCustom &&
                    StarterBar.Instance._starterBarBusinessObject.SelectedAnchor != null)
                {

                    int anchorFamilyID = StarterBar.Instance._starterBarBusinessObject.SelectedAnchor.AnchorFamilyID;

                    // For example, after a load condition message with a null value,
                    // selectedLoadconditionValue is 0, and that 0 is what reaches the validator
                    // here.
                    _PropertyErrors1["Strength"] = PIRValidations.ValidateStrength(value, selectedLoadconditionValue, anchorFamilyID);

                    // Extract the errors from PropertyErrors1 and add them to PropertyErrors
                    foreach (var userErrors in _PropertyErrors1["Strength"])
                    {
                        if (userErrors.Key == "Values")
                        {
                            // Add the errors from the user key to the current list in _PropertyErrors
                            _PropertyErrors["Strength"] = userErrors.Value;

                            // Log validation results
                            Logger.DebugAsync("Validation results", new Dictionary<string, object>
                            {
                                { "HasErrors", userErrors.Value != null && userErrors.Value.Count > 0 },
                                { "ErrorCount", userErrors.Value?.Count ?? 0 }
                            });
                        }
                    }

                    ErrorsChanged(this, new DataErrorsChangedEventArgs("Strength"));
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error validating strength", ex, new Dictionary<string, object>
                {
                    { "StrengthValue", value },
                    { "LoadCondition", selectedLoadconditionValue },
                    { "AnchorFamilyId", StarterBar.Instance._starterBarBusinessObject?.SelectedAnchor?.AnchorFamilyID }
                });
            }


        }

        #region OtherProperties

        #region FromLocalized_TestResources

        /// <summary>
        /// On a language reload, the drill bit type with the same Value as the current selection,
        /// or "1" when none, is reselected. When a match is found, that also revalidates it through
        /// SelectedDrillBitType.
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
                        SelectedDrillBitType = _drillBitTypes.Where(a => a.Value == (SelectedDrillBitType != null ? SelectedDrillBitType.Value : "1")).Select(a => a).FirstOrDefault();
                    }
                    RaisePropertyChanged("DrillBitTypes");
                }
                catch (Exception e)
                {
                    Logger.ErrorAsync("Error in userControlPIRStarterBarsViewModel DrillBitTypes", e, null);
                }
            }
        }

        /// <summary>
        /// The choice is written to the business object before validation, so handlers that later
        /// read SelectedDrillBitType from the business object see the same choice.
        /// </summary>
        public DrillBitType SelectedDrillBitType
        {
            get { return _selectedDrillBitType; }
            set
            {
                _selectedDrillBitType = value;
                RaisePropertyChanged("SelectedDrillBitType");
                StarterBar.Instance._starterBarBusinessObject.SelectedDrillBitType = value;
                // A null selection is stored on the business object but is not validated.
                if (value != null)
                {
                    ValidateDrillType(value.Value);
                }
            }
        }

        /// <summary>
        /// The count check guards the fallback, which uses the first item's Value when nothing is
        /// selected. With no prior selection the first hole condition is reselected, and a null or
        /// empty list skips reselection altogether.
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
                        SelectedHoleCondition = _holeConditions.Where(a => a.Value == (SelectedHoleCondition != null ? SelectedHoleCondition.Value : _holeConditions[0].Value)).Select(a => a).FirstOrDefault();
                    }
                    RaisePropertyChanged("HoleConditions");
                }
                catch (Exception e)
                {
                    Logger.ErrorAsync("Error in userControlPIRStarterBarsViewModel HoleConditions", e, null);
                }
            }
        }

        /// <summary>
        /// Written straight to the business object, with no validation.
        /// </summary>
        public HoleCondition SelectedHoleCondition
        {
            get { return _selectedHoleCondition; }
            set
            {
                _selectedHoleCondition = value;
                RaisePropertyChanged("SelectedHoleCondition");
                StarterBar.Instance._starterBarBusinessObject.SelectedHoleCondition = value;
            }
        }


        /// <summary>
        /// Integer temperature, written to the business object before validation, with errors
        /// published under AdhesiveTemp.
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
                    StarterBar.Instance._starterBarBusinessObject.AdhesiveTemp = value;
                    _PropertyErrors1["AdhesiveTemp"] = PIRValidations.ValidateAdhesiveTemperature(value);
                    // Extract the errors from PropertyErrors and add them to PropertyErrors1
                    foreach (var userErrors in _PropertyErrors1["AdhesiveTemp"])
                    {
                        if (userErrors.Key == "Values")
                        {
                            // Add the errors from the user key to the current list in _PropertyErrors
                            _PropertyErrors["AdhesiveTemp"] = userErrors.Value;
                        }
                    }
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("AdhesiveTemp"));
                }
                catch (Exception e)
                {
                    Logger.ErrorAsync("Error in userControlPIRStarterBarsViewModel AdhesiveTemp", e, null);
                }
            }
        }

        #endregion

        #region PIR Reinf Req

        /// <summary>
        /// Written to the business object as PI_Coated, with no validation.
        /// </summary>
        public bool RPIRebarCoating
        {
            get { return _rpiRebarCoating; }
            set
            {
                _rpiRebarCoating = value;
                RaisePropertyChanged("RPIRebarCoating");
                StarterBar.Instance._starterBarBusinessObject.PI_Coated = value;
            }
        }

        /// <summary>
        /// On a language reload the factor whose Value equals the current selection's, or 1 when
        /// none, is reselected. Because isLangChange is set, the SelectedRPILocationFactors setter
        /// then skips writing PI_Psi_T.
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
                        SelectedRPILocationFactors = _rpiLocationFactors.Where(a => a.Value == (SelectedRPILocationFactors != null ? SelectedRPILocationFactors.Value : 1)).Select(a => a).FirstOrDefault();
                    }
                    RaisePropertyChanged("RPILocationFactors");
                }
                catch (Exception e)
                {
                    Logger.ErrorAsync("Error in userControlPIRStarterBarsViewModel RPILocationFactors", e, null);
                }
            }
        }

        /// <summary>
        /// Stores the flag, zeroes both RPI areas through their setters, which revalidates the pair
        /// and writes 0 to the business object, then records the flag on the business object and
        /// broadcasts it.
        /// </summary>
        public bool RpiExcess
        {
            get { return _rpiExcess; }
            set
            {
                _rpiExcess = value;
                // The chained assignment runs the RPIAsProv setter first and then the RPIAsReq
                // setter, each with 0.
                RPIAsReq = RPIAsProv = 0;
                RaisePropertyChanged("RpiExcess");
                StarterBar.Instance._starterBarBusinessObject.PI_Excess_Reinforcement = value;
                // Update AnchoSchedule
                Messenger.Default.Send(new IsExcessReinforcement() { IsExcess = value });
            }
        }

        /// <summary>
        /// Both area setters validate the required/provided pair and record the result under
        /// RPIAsProv, whichever one changed. For example, changing RPIAsReq re-runs
        /// ValidateReqnProv with the new required area and the unchanged provided area.
        /// </summary>
        public double RPIAsReq
        {
            get { return _rpiAsReq; }
            set
            {
                try
                {
                    _rpiAsReq = value;
                    RaisePropertyChanged("RPIAsReq");
                    _PropertyErrors1["RPIAsProv"] = PIRValidations.ValidateReqnProv(RPIAsReq, RPIAsProv);

                    // Extract the errors from PropertyErrors and add them to PropertyErrors1
                    foreach (var userErrors in _PropertyErrors1["RPIAsProv"])
                    {
                        if (userErrors.Key == "Values")
                        {
                            // Add the errors from the user key to the current list in _PropertyErrors
                            _PropertyErrors["RPIAsProv"] = userErrors.Value;
                        }
                    }
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("RPIAsProv"));
                    StarterBar.Instance._starterBarBusinessObject.PI_Area_Required = value;
                }
                catch (Exception e)
                {
                    Logger.ErrorAsync("Error in userControlPIRStarterBarsViewModel RPIAsReq", e, null);
                }
            }
        }

        /// <summary>
        /// Mirrors RPIAsReq but writes PI_Area_Provided; the same pair check is repeated with the
        /// new provided area.
        /// </summary>
        public double RPIAsProv
        {
            get { return _rpiAsProv; }
            set
            {
                try
                {
                    _rpiAsProv = value;
                    RaisePropertyChanged("RPIAsProv");
                    _PropertyErrors1["RPIAsProv"] = PIRValidations.ValidateReqnProv(RPIAsReq, RPIAsProv);

                    // Extract the errors from PropertyErrors and add them to PropertyErrors1
                    foreach (var userErrors in _PropertyErrors1["RPIAsProv"])
                    {
                        if (userErrors.Key == "Values")
                        {
                            // Add the errors from the user key to the current list in _PropertyErrors
                            _PropertyErrors["RPIAsProv"] = userErrors.Value;
                        }
                    }
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("RPIAsProv"));
                    StarterBar.Instance._starterBarBusinessObject.PI_Area_Provided = value;
                }
                catch (Exception e)
                {
                    Logger.ErrorAsync("Error in userControlPIRStarterBarsViewModel RPIAsProv", e, null);
                }
            }
        }

        /// <summary>
        /// Atr, Str and Ntr are plain bindable values. Their setters only raise change notification
        /// and write nothing to the business object.
        /// </summary>
        public double Atr
        {
            get { return _atr; }
            set
            {
                _atr = value;
                RaisePropertyChanged("Atr");
            }
        }

        public double Str
        {
            get { return _str; }
            set
            {
                _str = value;
                RaisePropertyChanged("Str");
            }
        }

        public double Ntr
        {
            get { return _ntr; }
            set
            {
                _ntr = value;
                RaisePropertyChanged("Ntr");
            }
        }

        #endregion

        #region PIR Reinf Prov

        /// <summary>
        /// The RCI values below are kept only in this view model: none of their setters validates
        /// or writes to the business object.
        /// </summary>
        public bool RCIRebarCoating
        {
            get { return _rciRebarCoating; }
            set
            {
                _rciRebarCoating = value;
                RaisePropertyChanged("RCIRebarCoating");
            }
        }

        /// <summary>
        /// Reselects by Value on a language reload, using 1 as the fallback when nothing is
        /// selected.
        /// </summary>
        public ObservableCollection<LocationFactor> RCILocationFactors
        {
            get { return _rciLocationFactors; }
            set
            {
                try
                {
                    _rciLocationFactors = value;
                    if (isLangChange)
                    {
                        SelectedRCILocationFactor = _rciLocationFactors.Where(a => a.Value == (SelectedRCILocationFactor != null ? SelectedRCILocationFactor.Value : 1)).Select(a => a).FirstOrDefault();
                    }
                }
                catch (Exception e)
                {
                    Logger.ErrorAsync("Error in userControlPIRStarterBarsViewModel RCILocationFactors", e, null);
                }
            }
        }

        public LocationFactor SelectedRCILocationFactor
        {
            get { return _selectedRCILocationFactor; }
            set
            {
                _selectedRCILocationFactor = value;
                RaisePropertyChanged("SelectedRCILocationFactor");
            }
        }

        /// <summary>
        /// Raises the change on every assignment. Outside a language reload it also writes the
        /// factor's Value to PI_Psi_T, reading null as 0. A null factor outside a reload throws
        /// into the catch and is only logged.
        /// </summary>
        public LocationFactor SelectedRPILocationFactors
        {
            get { return _selectedRPILocationFactors; }
            set
            {
                try
                {
                    if (value != _selectedRPILocationFactors)
                    {
                        _selectedRPILocationFactors = value;

                    }
                    RaisePropertyChanged("SelectedRPILocationFactors");
                    if (!isLangChange)
                    {
                        StarterBar.Instance._starterBarBusinessObject.PI_Psi_T = SelectedRPILocationFactors.Value.GetValueOrDefault();
                    }
                }
                catch (Exception e)
                {
                    Logger.ErrorAsync("Error in userControlPIRStarterBarsViewModel SelectedRPILocationFactors", e, null);
                }

            }
        }

        /// <summary>
        /// Zeroes RCIAsProv and then RCIAsReq through their setters before raising RCIExcess.
        /// </summary>
        public bool RCIExcess
        {
            get { return _rciExcess; }
            set
            {
                _rciExcess = value;
                RCIAsReq = RCIAsProv = 0;
                RaisePropertyChanged("RCIExcess");
            }
        }

        public double RCIAsReq
        {
            get { return _rciAsReq; }
            set
            {
                _rciAsReq = value;
                RaisePropertyChanged("RCIAsReq");
            }
        }

        public double RCIAsProv
        {
            get { return _rciAsProv; }
            set
            {
                _rciAsProv = value;
                RaisePropertyChanged("RCIAsProv");
            }
        }

        #endregion								 

        #endregion

        #region INotifyDataErrorInfo

        /// <summary>
        /// Raised only through RaisePropertyChanged, with property names passed as literal strings,
        /// so renaming a property also needs its string changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the PropertyChange event for the property specified
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        private void RaisePropertyChanged(string propertyName)
        {
            // The null-conditional call means nothing happens when no handler has subscribed yet.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }


        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        /// <summary>
        /// Gets if the report has Errors
        /// </summary>
        public bool HasErrors
        {
            // Each read has side effects. It reports to Globals.OnErrorsAndWarningsChanged whether
            // any list in _PropertyErrors is non-empty, logs the affected fields, and sends both
            // dictionaries in an ErrorMessages message tagged PIRStarterBar. A failure to send is
            // logged and rethrown to the reader.
            get
            {
                Logger.DebugAsync("Checking for errors");



                bool errorsExist = ErrorsPresent();
                Globals.OnErrorsAndWarningsChanged(DesignConditionTypes.None, errorsExist);

                if (errorsExist)
                {
                    Logger.DebugAsync("Errors present in StarterBarsViewModel", new Dictionary<string, object>
                     {
                         { "ErrorCount", _PropertyErrors.Count(e => e.Value != null && e.Value.Count > 0) },
                         { "Fields", string.Join(", ", _PropertyErrors.Where(e => e.Value != null && e.Value.Count > 0).Select(e => e.Key)) }
                     });
                }

                try
                {
                    Messenger.Default.Send<ErrorMessages>(new ErrorMessages() { ErrorMessage = _PropertyErrors, ErrorMessagePIR = _PropertyErrors1, ErrorMessageType = ErrorMessageType.PIRStarterBar });
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error in userControlPIRStarterBarsViewModel HasErrors", ex, null);
                    throw;
                }
                // The returned value comes from PropertyErrorsPresent, which tests lists for null.
                // The flag sent to Globals above comes from ErrorsPresent, which tests them for
                // being empty.
                return PropertyErrorsPresent();
            }
        }

        /// <summary>
        /// Returns the display list recorded for the property, or null when no validation has
        /// stored one yet, which leaves the binding with no errors to show.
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
        /// Returns true at the first list that is neither null nor empty. For example, Strength
        /// with an empty list and LambdaA with one message gives true; an empty dictionary, or one
        /// holding only null or empty lists, gives false.
        /// </summary>
        private bool ErrorsPresent()
        {
            foreach (var list in _PropertyErrors.Values)
            {
                if (list != null && list.Count > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true at the first key whose list is not null, without looking at the list's
        /// count. It returns false only when there are no keys or every list is null.
        /// </summary>
        private bool PropertyErrorsPresent()
        {
            foreach (var item in _PropertyErrors.Keys)
            {
                if (_PropertyErrors[item] != null)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

    }
}
