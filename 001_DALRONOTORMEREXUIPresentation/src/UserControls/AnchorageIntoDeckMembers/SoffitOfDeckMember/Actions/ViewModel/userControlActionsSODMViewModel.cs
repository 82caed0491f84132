/*
 * Backs the actions panel of the soffit-of-deck-member screen. It holds the load combination, load
 * state, seismic N and V selections, the three force components, the two load reversal values and
 * the trilinear flag, and keeps them in step with the 3D control and the business object. The
 * selection and force setters raise PropertyChanged, write the value into
 * userControl3DSODM.Instance._sODMValuesTo3D, call OnVauesReceived and, for the PennDOT preset,
 * copy it to SoffitOfDeckMemberLogic.Instance's business object, mostly on a background task. The
 * constructor fills the item sources through LoadValues and subscribes to force values from the 3D
 * view, to language changes and to unit switches. Load reversal values are validated in the
 * background, and their errors are exposed through INotifyDataErrorInfo.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.Models;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember._3DVisualModel;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using static BusinessObjects.QuantityAttribute;
using BusinessObjects.Messages.ErrorMessage;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember._3DVisualModel.View;
using static DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember._3DVisualModel.View.userControl3DSODM;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember._3DVisualModel.ViewModel;
using LoadStatesEnum = DALRONO.TORMEREX.Shared.LoadStates;
using SoffitOfDeckMemberLogic = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember.Actions.ViewModel
{
    using DesignMethods = DALRONO.TORMEREX.BusinessLogic.DesignMethods;
    using Units = DALRONO.TORMEREX.BusinessLogic.Units;
    public class userControlActionsSODMViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        /// <summary>
        /// Set by the SelectedLoadState setter just before it assigns LoadReversalX and
        /// LoadReversalY. While it is true, the LoadReversalX setter skips its own OnVauesReceived
        /// call, and the LoadReversalY setter clears it after notifying, so a load-state change
        /// sends one notification for the pair instead of two.
        /// </summary>
        private bool _isChained;
        /// <summary>
        /// Starts true, so the trilinear interaction is on until it is switched off; the
        /// IsTrilinear setter acts only on a real change.
        /// </summary>
        private bool _isTrilinear = true;
        /// <summary>
        /// True only while OnLanguageReload rebuilds the item sources. While it is set, the
        /// collection setters re-select the entry with the same Value from the freshly localized
        /// list, and the selection setters skip the push to the 3D control and the load-state side
        /// effects.
        /// </summary>
        private bool isLangChange;
        /// <summary>
        /// Backing value for MaxLoadLength: 11 under English design units and 8 otherwise. It is
        /// set in the constructor and again on a PennDOT unit switch.
        /// </summary>
        private int maxLoadLength;

        /// <summary>
        /// Constructor - Initiates the configuration and
        /// Gets the items source's and default design method and
        /// Unit of measurement.
        /// </summary>
        public userControlActionsSODMViewModel(IApplicationLogger logger) : base(logger)
        {
            // Any exception inside this block is logged with the preset and design method and is
            // not rethrown. A failure here therefore leaves item sources or subscriptions partly
            // set up rather than failing construction.
            try
            {
                Logger.DebugAsync("Initializing userControlActionsSODMViewModel", 
                    new Dictionary<string, object>
                    {
                        { "DesignPreset", Globals.Default.SelectedDesignPreset },
                        { "DesignMethod", Globals.Default.SelectedDesignMethod?.Value }
                    });

                InitializeCommands();

                // LoadValues runs with isLangChange false, so the LoadCombinations setter picks
                // FivePercent50Year by default and pushes it to the 3D control;
                // userControl3DSODM.Instance is therefore already used during construction. The
                // load state and seismic lists get no selection here, because their setters
                // re-select only during a language change.
                LoadValues();

                // Compares the stored unit code with the English member of the Units enum; any
                // other unit code gets 8.
                if (Globals.Default.ToCurrentDesignUnit == (int)Units.English)
                {
                    MaxLoadLength = 11;
                }
                else
                {
                    MaxLoadLength = 8;
                }

                // Force values edited in the 3D view arrive under this message name and are
                // written back through the force setters below.
                Messenger.Default.Register<SODMValues3DToActionControl>("SODMLayoutActionValuesChanges", OnSODMValues3DToActionControlReceived);

                // Drops the handler registered earlier under this message name and key; the next
                // line then registers this instance's handler under the same key.
                Messenger.Default.Unregister("ChangeLanguageSODMLoadsRegister", "OnLanguageChange");

                Messenger.Default.Register<bool>("ChangeLanguageSODMLoadsRegister", OnLanguageReload, "OnLanguageChange");

                // Same pairing as for the language message: the earlier unit-switch handler under
                // the LoadSwitch key is dropped before this instance's handler is registered.
                Messenger.Default.Unregister("UnitSwitch", "LoadSwitch");

                Messenger.Default.Register<bool>("UnitSwitch", LoadSwitch, "LoadSwitch");

                Logger.DebugAsync("userControlActionsSODMViewModel initialized successfully");
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error initializing userControlActionsSODMViewModel", ex, 
                    new Dictionary<string, object>
                    {
                        { "DesignPreset", Globals.Default.SelectedDesignPreset },
                        { "DesignMethod", Globals.Default.SelectedDesignMethod?.Value }
                    });
            }
        }


        /// <summary>
        /// Event to load unit system switch values correspoding to their  unit of measurement
        /// </summary>
		public void LoadSwitch(bool UnitSwitch)
        {
            // Reacts only for the PennDOT preset; under any other preset the call is logged and
            // nothing changes.
            try
            {
                Logger.DebugAsync("Unit switch event handling", 
                    new Dictionary<string, object>
                    {
                        { "UnitSwitch", UnitSwitch },
                        { "CurrentDesignUnit", Globals.Default.ToCurrentDesignUnit },
                        { "DesignPreset", Globals.Default.SelectedDesignPreset }
                    });

                if (Globals.Default.SelectedDesignPreset == DesignPresets.PennDOT)
                {
                    // The old values are kept only so the log can show the before and after
                    // figures.
                    var oldForceZ = ForceZAxis;
                    var oldForceX = ForceXAxis;
                    var oldForceY = ForceYAxis;

                    var dynManOperation = new DynamicUnitsConversions();
                    ForceZAxis = Convert.ToDouble(dynManOperation
                        .Conversion3D(ForceZAxis.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Force));
                    ForceXAxis = Convert.ToDouble(dynManOperation
                        .Conversion3D(ForceXAxis.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Force));
                    ForceYAxis = Convert.ToDouble(dynManOperation
                        .Conversion3D(ForceYAxis.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Force));

                    // The length limit follows the new unit by the same rule as the constructor:
                    // 11 for English, 8 otherwise.
                    if (Globals.Default.ToCurrentDesignUnit == (int)Units.English)
                    {
                        MaxLoadLength = 11;
                    }
                    else
                    {
                        MaxLoadLength = 8;
                    }

                    Logger.DebugAsync("Units converted successfully", 
                        new Dictionary<string, object>
                        {
                            { "OldForceZAxis", oldForceZ },
                            { "NewForceZAxis", ForceZAxis },
                            { "OldForceXAxis", oldForceX },
                            { "NewForceXAxis", ForceXAxis },
                            { "OldForceYAxis", oldForceY },
                            { "NewForceYAxis", ForceYAxis },
                            { "MaxLoadLength", MaxLoadLength }
                        });
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in LoadSwitch", ex, 
                    new Dictionary<string, object>
                    {
                        { "UnitSwitch", UnitSwitch },
                        { "CurrentDesignUnit", Globals.Default.ToCurrentDesignUnit },
                        { "DesignPreset", Globals.Default.SelectedDesignPreset }
                    });
            }
        }
    
        /// <summary>
        /// Messenger method to conver he language 
        /// </summary>
		public void OnLanguageReload(bool isLang)
        {
            // Like LoadSwitch, this acts only for the PennDOT preset, and only when the flag
            // passed in is true.
            try
            {
                Logger.DebugAsync("Language reload requested", 
                    new Dictionary<string, object>
                    {
                        { "IsLanguageChange", isLang },
                        { "SelectedDesignPreset", Globals.Default.SelectedDesignPreset }
                    });

                if (Globals.Default.SelectedDesignPreset == DesignPresets.PennDOT)
                {
                    isLangChange = isLang;
                    if (isLangChange == true)
                    {
                        // With isLangChange set, LoadValues replaces every item source with
                        // freshly localized objects, and the collection setters keep the current
                        // choice by matching Value. For example, a load state with Value 2 is
                        // re-selected as the new object whose Value is 2, or null if the new list
                        // has none. The selection setters skip the 3D push and the load-state side
                        // effects.
                        LoadValues();
                        // Assigning each load reversal to itself re-runs its setter, which
                        // validates on every call. This rebuilds the error list for GetErrors and
                        // the status-bar message after the language change, and it also pushes the
                        // value to the 3D control again.
                        var currentLoadReversalX = _loadReversalX;
                        LoadReversalX = currentLoadReversalX;
                        var currentLoadReversalY = _loadReversalY;
                        LoadReversalY = currentLoadReversalY;
                        // Cleared once the reversals are re-applied, so later edits of the
                        // selections reach the 3D control again.
                        isLangChange = false;

                        Logger.DebugAsync("Language reload completed successfully");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error during language reload", ex, 
                    new Dictionary<string, object>
                    {
                        { "IsLanguageChange", isLang },
                        { "SelectedDesignPreset", Globals.Default.SelectedDesignPreset }
                    });
            }
        }

        /// <summary>
        /// Applies the force values received from the 3D view
        /// </summary>
		private void OnSODMValues3DToActionControlReceived(SODMValues3DToActionControl _objectSODMValues3DToActionControl)
        {
            // Only the three force property names are recognised; any other name is logged and
            // ignored. The setters used here also write the value into the 3D control's values
            // object and call OnVauesReceived, so a value that came from the 3D view is echoed
            // back to it and, for PennDOT, copied to the business object.
            try
            {
                Logger.DebugAsync("3D values received", 
                    new Dictionary<string, object>
                    {
                        { "PropertyName", _objectSODMValues3DToActionControl.PropertyName },
                        { "PropertyValue", _objectSODMValues3DToActionControl.PropertyValue }
                    });

                if (_objectSODMValues3DToActionControl.PropertyName == Constants.Const_ForceXAxis)
                    ForceXAxis = _objectSODMValues3DToActionControl.PropertyValue;

                if (_objectSODMValues3DToActionControl.PropertyName == Constants.Const_ForceYAxis)
                    ForceYAxis = _objectSODMValues3DToActionControl.PropertyValue;

                if (_objectSODMValues3DToActionControl.PropertyName == Constants.Const_ForceZAxis)
                    ForceZAxis = _objectSODMValues3DToActionControl.PropertyValue;
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error processing 3D values", ex, 
                    new Dictionary<string, object>
                    {
                        { "PropertyName", _objectSODMValues3DToActionControl?.PropertyName },
                        { "PropertyValue", _objectSODMValues3DToActionControl?.PropertyValue }
                    });
            }
        }

        /// <summary>
        /// Load Design Method specific values for the screen
        /// </summary>
        private void LoadValues()
        {
            // Each list is rebuilt for Globals.Default.SelectedDesignMethod, so the combinations
            // and seismic conditions offered depend on the current method; load states are fetched
            // without a method argument. LoadCombinations re-selects its entry immediately, while
            // the other collection setters re-select only while isLangChange is true. A failure is
            // logged and leaves in place the lists already assigned before it.
            try
            {
                Logger.DebugAsync("Loading values for SODM Actions", 
                    new Dictionary<string, object>
                    {
                        { "DesignMethod", Globals.Default.SelectedDesignMethod.Value },
                        { "IsLanguageChange", isLangChange }
                    });

                //Load Combination
                LoadCombinations = BusinessLogic.Models.LoadCombination.GetLoadCombinations(Globals.Default.SelectedDesignMethod.Value);
                // Seismic Condition-3
                SeismicConditionsN = BusinessLogic.Models.SeismicConditionN.GetSeismicConditionsN(Globals.Default.SelectedDesignMethod.Value);
                // SelectedLoadState later looks up entries in both seismic lists by enum value, so
                // both lists must be loaded before a load state is chosen. A Value missing from a
                // list yields null there.
                SeismicConditionsV = SeismicConditionV.GetSeismicConditionsV(Globals.Default.SelectedDesignMethod.Value);
                // Load state
                LoadStates = BusinessLogic.Models.LoadState.GetLoadStates();
                // User-specified combination
                CombinationSet = LocalizedText.UserDefinedLoad;

                Logger.DebugAsync("Values loaded successfully for SODM Actions", 
                    new Dictionary<string, object>
                    {
                        { "LoadCombinationsCount", LoadCombinations?.Count },
                        { "LoadStatesCount", LoadStates?.Count },
                        { "SeismicConditionsNCount", SeismicConditionsN?.Count },
                        { "SeismicConditionsVCount", SeismicConditionsV?.Count },
                        { "CombinationSet", CombinationSet }
                    });
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error loading values for SODM Actions", ex, 
                    new Dictionary<string, object>
                    {
                        { "DesignMethod", Globals.Default.SelectedDesignMethod?.Value }
                    });
            }
        }

        /// <summary>
        /// To Get and Set the Load combination Index
        /// </summary>
		public int DefaultIndex { get; set; }

        /// <summary>
        /// To Get and Set the Load combination Length
        /// </summary>
		public int MaxLoadLength
        {
            get { return maxLoadLength; }
            // PropertyChanged is raised even when the value is unchanged, so the bound view
            // re-reads the limit on every unit switch.
            set
            {
                if (value != maxLoadLength)
                {
                    maxLoadLength = value;
                }
                RaisePropertyChanged(nameof(MaxLoadLength));
            }
        }

        /// <summary>
        /// To Get and Set the Load combination Items source
        /// </summary>
		private ObservableCollection<LoadCombination> _loadCombitions;

        /// <summary>
        /// Setting the list always re-selects: it picks the entry whose Value equals the current
        /// selection's Value, or FivePercent50Year when nothing is selected yet. If the new list
        /// lacks that Value, the selection becomes null. The selection is assigned before
        /// PropertyChanged is raised for the list itself.
        /// </summary>
        public ObservableCollection<LoadCombination> LoadCombinations
        {
            get { return _loadCombitions; }
            set
            {
                if (value != _loadCombitions)
                {
                    _loadCombitions = value;
                }

                SelectedLoadcombination = _loadCombitions.FirstOrDefault(a => a.Value == (SelectedLoadcombination?.Value ?? (int)DesignCodes.FivePercent50Year));
                RaisePropertyChanged(nameof(LoadCombinations));
            }
        }

        /// <summary>
        /// To Get and Set the Load combination Selected 
        /// </summary>
		private LoadCombination _selectedLoadcombination;

        /// <summary>
        /// The 3D control is updated only outside a language reload. The copy to the business
        /// object runs on a thread-pool task for the PennDOT preset, and the preset is read when
        /// that task runs. Exceptions in the synchronous part are logged and swallowed.
        /// </summary>
        public LoadCombination SelectedLoadcombination
        {
            get { return _selectedLoadcombination; }
            set
            {
                try
                {
                    if (value != _selectedLoadcombination)
                    {
                        Logger.DebugAsync("SelectedLoadcombination changing", 
                            new Dictionary<string, object>
                            {
                                { "OldValue", _selectedLoadcombination?.Value },
                                { "NewValue", value?.Value },
                                { "IsLanguageChange", isLangChange }
                            });

                        _selectedLoadcombination = value;
                    }

                    // Raised even when the same object is set again, so the view refreshes after a
                    // reload re-selects it.
                    RaisePropertyChanged(nameof(SelectedLoadcombination));

                    if (isLangChange == false)
                    {
                        userControl3DSODM.Instance._sODMValuesTo3D.SelectedLoadcombination = value;
                        userControl3DSODM.Instance.OnVauesReceived(SODMProperties.SelectedLoadcombination);
                    }

                    _ = Task.Run(() =>
                    {
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.PennDOT)
                        {
                            SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedLoadcombination = value;
                        }
                    });
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting SelectedLoadcombination", ex, 
                        new Dictionary<string, object>
                        {
                            { "AttemptedValue", value?.Value }
                        });
                }
            }
        }

        /// <summary>
        /// To Get and Set the Load state Items source
        /// </summary>
		private ObservableCollection<LoadState> _loadStates;

        /// <summary>
        /// Unlike LoadCombinations, the selection here is re-picked only during a language reload,
        /// defaulting to OperatingLoad when nothing was selected. On the first load,
        /// SelectedLoadState stays null until something assigns it.
        /// </summary>
        public ObservableCollection<LoadState> LoadStates
        {
            get { return _loadStates; }
            set
            {
                if (value != _loadStates)
                {
                    _loadStates = value;
                }

                if (isLangChange && _loadStates != null)
                    SelectedLoadState = _loadStates.FirstOrDefault(a => a.Value == (SelectedLoadState?.Value ?? (int)LoadStatesEnum.OperatingLoad));

                RaisePropertyChanged(nameof(LoadStates));
            }
        }

        /// <summary>
        /// To Get and Set the Load state Selected 
        /// </summary>
		private LoadState _selectedLoadState;

        /// <summary>
        /// Coerces the value, notifies, and then applies the dependent choices. For the two
        /// variable-depth prestressed methods, the stored state is reduced to two entries of
        /// _loadStates; every other method stores the value as given. Exceptions are logged and
        /// swallowed, leaving whatever was already applied.
        /// </summary>
        public LoadState SelectedLoadState
        {
            get { return _selectedLoadState; }
            set
            {
                try
                {
                    Logger.DebugAsync("SelectedLoadState changing", 
                        new Dictionary<string, object>
                        {
                            { "OldValue", _selectedLoadState?.Value },
                            { "NewValue", value?.Value },
                            { "DesignMethod", Globals.Default.SelectedDesignMethod.Value }
                        });

                    if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethods.AmericanVariableDepthPrestressed
                    || Globals.Default.SelectedDesignMethod.Value == (int)DesignMethods.TxDOTVariableDepthPrestressed)
                    {
                        // Example: under TxDOTVariableDepthPrestressed, choosing SafeLoad stores
                        // the FabricationTransportationAndErectionLoad entry, while choosing
                        // OperatingLoad, or null, stores the OperatingLoad entry. Either lookup
                        // returns null if that entry is not in _loadStates.
                        if (value != null && (value.Value == (int)LoadStatesEnum.FabricationTransportationAndErectionLoad
                                                || value.Value == (int)LoadStatesEnum.SafeLoad
                                                || value.Value == (int)LoadStatesEnum.FactoredLoad
                                                || value.Value == (int)LoadStatesEnum.FatigueOverload))
                        {
                            _selectedLoadState = _loadStates
                                .Where(a => a.Value == (int)LoadStatesEnum.FabricationTransportationAndErectionLoad)
                                .Select(a => a)
                                .FirstOrDefault();
                        }
                        else
                        {
                            _selectedLoadState = _loadStates
                                .Where(a => a.Value == (int)LoadStatesEnum.OperatingLoad)
                                .Select(a => a)
                                .FirstOrDefault();
                        }
                    }
                    else
                    {
                        _selectedLoadState = value;
                    }
                    RaisePropertyChanged(nameof(SelectedLoadState));

                    // The business object receives the incoming value, not the coerced
                    // _selectedLoadState. This copy is made on the calling thread, unlike the
                    // background tasks used by the other setters.
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.PennDOT)
                    {
                        SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedLoadState = value;
                    }

                    // Skipped during a language reload, so re-localizing does not reset the
                    // seismic selections or the load reversals.
                    if (isLangChange == false)
                    {

                        userControl3DSODM.Instance._sODMValuesTo3D.SelectedLoadState = value;

                        // Marks the LoadReversalX and LoadReversalY assignments below as one
                        // change. Both branches of the second switch assign both values, so the
                        // LoadReversalY setter clears the flag again.
                        _isChained = true;
                        // The switch reads the incoming value rather than the coerced one; because
                        // coercion keeps a state within the same group, the branch taken is the
                        // same. The four states that need load reversal enable both seismic
                        // pickers and move them to the method's strongest-earthquake shear key
                        // check; every other state disables the pickers and selects the first
                        // entry of each list.
                        switch (Convert.ToInt32(value.Value))
                        {
                            case (int)LoadStatesEnum.FabricationTransportationAndErectionLoad:
                            case (int)LoadStatesEnum.SafeLoad:
                            case (int)LoadStatesEnum.FactoredLoad:
                            case (int)LoadStatesEnum.FatigueOverload:
                                {
                                    IsSeismicConditionNEnable = true;
                                    IsSeismicConditionVEnable = true;
                                    if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethods.AmericanDepthReduced)
                                    {
                                        SelectedSeismicConditionN = SeismicConditionsN.FirstOrDefault(t => t.Value == (int)SeismicConditionNAmericanDepthReduced.ShearKeyCheckForStrongestPossibleEarthquake);
                                        SelectedSeismicConditionV = SeismicConditionsV.FirstOrDefault(t => t.Value == (int)SeismicConditionVAmericanDepthReduced.ShearKeyCheckForStrongestPossibleEarthquake);
                                    }
                                    else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethods.AmericanVariableDepthCastInPlace)
                                    {
                                        SelectedSeismicConditionN = SeismicConditionsN.FirstOrDefault(t => t.Value == (int)SeismicConditionNAmericanVariableDepthCIP.ShearKeyCheckForStrongestPossibleEarthquake);
                                        SelectedSeismicConditionV = SeismicConditionsV.FirstOrDefault(t => t.Value == (int)SeismicConditionVAmericanVariableDepthCIP.ShearKeyCheckForStrongestPossibleEarthquake);
                                    }
                                    else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethods.AmericanVariableDepthPrestressed)
                                    {
                                        // For AmericanVariableDepthPrestressed only the N
                                        // condition is moved; the V selection keeps whatever it
                                        // had.
                                        SelectedSeismicConditionN = SeismicConditionsN.FirstOrDefault(t => t.Value == (int)SeismicConditionNAmericanVariableDepthPRE.ShearKeyCheckForStrongestPossibleEarthquake);
                                    }

                                    // This chain is separate from the one above, so the TxDOT
                                    // methods are checked after the American ones. A method that
                                    // matches neither chain leaves both selections as they were,
                                    // although the pickers are still enabled.
                                    if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethods.TxDOTDepthReduced)
                                    {
                                        SelectedSeismicConditionN = SeismicConditionsN.FirstOrDefault(t => t.Value == (int)SeismicConditionNTxDOTDepthReduced.ShearKeyCheckForStrongestPossibleEarthquake);
                                        SelectedSeismicConditionV = SeismicConditionsV.FirstOrDefault(t => t.Value == (int)SeismicConditionVTxDOTDepthReduced.ShearKeyCheckForStrongestPossibleEarthquake);
                                        break;
                                    }
                                    else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethods.TxDOTVariableDepthPrestressed)
                                    {
                                        SelectedSeismicConditionN = SeismicConditionsN.FirstOrDefault(t => t.Value == (int)SeismicConditionNTxDOTVariableDepthPRESTRESSED.ShearKeyCheckForStrongestPossibleEarthquake);
                                        SelectedSeismicConditionV = SeismicConditionsV.FirstOrDefault(t => t.Value == (int)SeismicConditionVTxDOTVariableDepthPRESTRESSED.ShearKeyCheckForStrongestPossibleEarthquake);
                                        break;
                                    }
                                    break;
                                }
                            default:
                                {
                                    // FirstOrDefault gives null on an empty list, which leaves
                                    // that picker empty.
                                    SelectedSeismicConditionN = SeismicConditionsN.FirstOrDefault();
                                    SelectedSeismicConditionV = SeismicConditionsV.FirstOrDefault();
                                    IsSeismicConditionNEnable = false;
                                    IsSeismicConditionVEnable = false;
                                    break;
                                }
                        }
                        // Example: FactoredLoad sets both reversals to 100, and OperatingLoad sets
                        // both to 0. X is assigned first while _isChained is true, so only the
                        // LoadReversalY assignment calls OnVauesReceived; both values are still
                        // validated.
                        switch (Convert.ToInt32(value.Value))
                        {
                            case (int)LoadStatesEnum.FabricationTransportationAndErectionLoad:
                            case (int)LoadStatesEnum.SafeLoad:
                            case (int)LoadStatesEnum.FactoredLoad:
                            case (int)LoadStatesEnum.FatigueOverload:
                                LoadReversalX = 100;
                                LoadReversalY = 100;
                                break;
                            default:
                                LoadReversalX = 0;
                                LoadReversalY = 0;
                                break;
                        }

                        // Only the variable-depth prestressed methods broadcast the choice. The
                        // message carries the coerced SelectedLoadState read back through the
                        // getter, not the incoming value.
                        if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethods.AmericanVariableDepthPrestressed
                            || Globals.Default.SelectedDesignMethod.Value == (int)DesignMethods.TxDOTVariableDepthPrestressed)
                        {
                            var getLoadSelection = new LoadStateSoffitofDeck()
                            {
                                SelectedLoadState = SelectedLoadState
                            };

                            Messenger.Default.Send<LoadStateSoffitofDeck>(getLoadSelection);
                        }
                    }

                    Logger.DebugAsync("SelectedLoadState changed successfully", 
                        new Dictionary<string, object>
                        {
                            { "FinalLoadState", _selectedLoadState?.Value },
                            { "IsSeismicConditionNEnable", IsSeismicConditionNEnable },
                            { "IsSeismicConditionVEnable", IsSeismicConditionVEnable }
                        });
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting SelectedLoadState", ex, 
                        new Dictionary<string, object>
                        {
                            { "AttemptedValue", value?.Value },
                            { "DesignMethod", Globals.Default.SelectedDesignMethod.Value }
                        });
                }
            }
        }

        /// <summary>
        /// To Get and Set the Seismic Condition N Items source
        /// </summary>
		private ObservableCollection<SeismicConditionN> _seismicConditionsN;

        /// <summary>
        /// During a language reload, the current N condition is re-picked by Value; when nothing
        /// was selected, it falls back to ShearKeyCheckForDurabilityLimitState of
        /// SeismicConditionNAmericanDepthReduced. Outside a reload, the selection is left to
        /// SelectedLoadState.
        /// </summary>
        public ObservableCollection<SeismicConditionN> SeismicConditionsN
        {
            get { return _seismicConditionsN; }
            set
            {
                if (value != _seismicConditionsN)
                {
                    _seismicConditionsN = value;
                }

                if (isLangChange && _seismicConditionsN != null)
                    SelectedSeismicConditionN = _seismicConditionsN.FirstOrDefault(a => a.Value == ((SelectedSeismicConditionN != null) ? SelectedSeismicConditionN.Value : (int)SeismicConditionNAmericanDepthReduced.ShearKeyCheckForDurabilityLimitState));

                RaisePropertyChanged(nameof(SeismicConditionsN));
            }
        }

        /// <summary>
        /// To Get and Set the Seismic Condition N Selected 
        /// </summary>
		private SeismicConditionN _selectedSeismicConditionN;

        /// <summary>
        /// Raises PropertyChanged on every set. It pushes to the 3D control unless a language
        /// reload is running, and copies the value to the business object on a background task for
        /// PennDOT. It is assigned from SelectedLoadState and from the SeismicConditionsN setter.
        /// </summary>
        public SeismicConditionN SelectedSeismicConditionN
        {
            get { return _selectedSeismicConditionN; }
            set
            {
                if (value != _selectedSeismicConditionN)
                {
                    _selectedSeismicConditionN = value;
                }

                RaisePropertyChanged(nameof(SelectedSeismicConditionN));

                if (isLangChange == false)
                {
                    userControl3DSODM.Instance._sODMValuesTo3D.SelectedSeismicConditionN = value;
                    userControl3DSODM.Instance.OnVauesReceived(SODMProperties.SelectedSeismicConditionN);
                }

                _ = Task.Run(() =>
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.PennDOT)
                    {
                        SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedSeismicConditionN = value;
                    }
                });
            }
        }

        /// <summary>
        /// To Get and Set the Tri linear
        /// </summary>
		public bool IsTrilinear
        {
            // Unlike most setters here, nothing happens when the value is unchanged. The 3D
            // control is told that IsTrilinear changed, but its values object is not written here;
            // the business object receives the value as IsTrilinearInteraction. TrilinearTooltip
            // is raised alongside it so the view re-reads the tooltip.
            get { return _isTrilinear; }
            set
            {
                if (value != _isTrilinear)
                {
                    _isTrilinear = value;
                    RaisePropertyChanged(nameof(IsTrilinear));
                    RaisePropertyChanged(nameof(TrilinearTooltip));

                    userControl3DSODM.Instance.OnVauesReceived(SODMProperties.IsTrilinear);

                    _ = Task.Run(() =>
                    {
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.PennDOT)
                        {
                            SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.IsTrilinearInteraction = value;
                        }
                    });
                }
            }
        }

        /// <summary>
        /// To Show the Tooltip
        /// </summary>
		public string TrilinearTooltip
        {
            // Built on every read from the current localized texts, with the two messages
            // separated by a blank line, so it follows language changes whenever the view re-reads
            // it.
            get { return LocalizedText.InteractionYesMessage + "\n\n" + LocalizedText.InteractionNoMessage; }
        }

        /// <summary>
        /// To Get and Set the if Seismic Condition N is visible
        /// </summary>
		private bool _isSeismicConditionNVisible;

        /// <summary>
        /// Plain notifying flag with no side effects; it starts false.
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

        /// <summary>
        /// To Get and Set the if Seismic Condition N is enable
        /// </summary>
		private bool _isSeismicConditionNEnable;

        /// <summary>
        /// Set by SelectedLoadState: true for the four load states that need load reversal, false
        /// for every other state.
        /// </summary>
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
        /// To Get and Set the Seismic Condition V Items source
        /// </summary>
		private ObservableCollection<SeismicConditionV> _seismicConditionsV;

        /// <summary>
        /// Uses the same re-pick rule as SeismicConditionsN during a language reload, with the same
        /// fallback enum value.
        /// </summary>
        public ObservableCollection<SeismicConditionV> SeismicConditionsV
        {
            get { return _seismicConditionsV; }
            set
            {
                if (value != _seismicConditionsV)
                {
                    _seismicConditionsV = value;
                }

                if (isLangChange && _seismicConditionsV != null)
                    SelectedSeismicConditionV = _seismicConditionsV.FirstOrDefault(a => a.Value == ((SelectedSeismicConditionV != null) ? SelectedSeismicConditionV.Value : (int)SeismicConditionNAmericanDepthReduced.ShearKeyCheckForDurabilityLimitState));

                RaisePropertyChanged(nameof(SeismicConditionsV));
            }
        }

        /// <summary>
        /// To Get and Set the Seismic Condition V Selected 
        /// </summary>
		private SeismicConditionV _selectedSeismicConditionV;

        /// <summary>
        /// Mirrors SelectedSeismicConditionN for the V condition: the 3D push is skipped during a
        /// language reload, and the business-object copy runs in the background for PennDOT.
        /// </summary>
        public SeismicConditionV SelectedSeismicConditionV
        {
            get { return _selectedSeismicConditionV; }
            set
            {
                if (value != _selectedSeismicConditionV)
                {
                    _selectedSeismicConditionV = value;
                }
                RaisePropertyChanged(nameof(SelectedSeismicConditionV));

                if (isLangChange == false)
                {
                    userControl3DSODM.Instance._sODMValuesTo3D.SelectedSeismicConditionV = value;
                    userControl3DSODM.Instance.OnVauesReceived(SODMProperties.SelectedSeismicConditionV);
                }

                _ = Task.Run(() =>
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.PennDOT)
                    {
                        SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedSeismicConditionV = value;
                    }
                });
            }
        }

        /// <summary>
        /// To Get and Set the vsiibility of Seismic Condition V
        /// </summary>
		private bool _isSeismicConditionVVisible;

        /// <summary>
        /// Plain notifying flag with no side effects; it starts false.
        /// </summary>
        public bool IsSeismicConditionVVisible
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

        /// <summary>
        /// To Get and Set the state of Seismic Condition V enable or disable
        /// </summary>
		private bool _isSeismicConditionVEnable;

        /// <summary>
        /// Driven by SelectedLoadState together with IsSeismicConditionNEnable; both are set to the
        /// same value there.
        /// </summary>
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
        /// To Get and Set the Text for the Combination Set value
        /// </summary>
		private string _combinationSet;

        /// <summary>
        /// LoadValues sets this to the localized user-defined-load text, so it is reassigned on
        /// every language reload. Unlike the selection setters, it pushes to the 3D control even
        /// while isLangChange is true.
        /// </summary>
        public string CombinationSet
        {
            get { return _combinationSet; }
            set
            {
                if (value != _combinationSet)
                {
                    _combinationSet = value;
                }
                RaisePropertyChanged(nameof(CombinationSet));

                userControl3DSODM.Instance._sODMValuesTo3D.CombinationSet = value;
                userControl3DSODM.Instance.OnVauesReceived(SODMProperties.CombinationSet);

                _ = Task.Run(() =>
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.PennDOT)
                    {
                        SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.CombinationSet = value;
                    }
                });
            }
        }

        /// <summary>
        /// To Get and Set the Force along Z-Axis
        /// </summary>
		private double _forceZAxis;

        /// <summary>
        /// Receives values typed in this panel, values from the 3D view, and converted values from
        /// LoadSwitch. This is the only force setter that logs changes and catches its own
        /// exceptions; the X and Y setters leave exceptions to their callers.
        /// </summary>
        public double ForceZAxis
        {
            get { return _forceZAxis; }
            set
            {
                try
                {
                    if (value != _forceZAxis)
                    {
                        Logger.DebugAsync("ForceZAxis changing", 
                            new Dictionary<string, object>
                            {
                                { "OldValue", _forceZAxis },
                                { "NewValue", value }
                            });
                        _forceZAxis = value;
                    }

                    // Raised and pushed to the 3D control even when the value is the same, so
                    // re-sending a force refreshes the 3D view.
                    RaisePropertyChanged(nameof(ForceZAxis));

                    userControl3DSODM.Instance._sODMValuesTo3D.ForceZAxis = value;
                    userControl3DSODM.Instance.OnVauesReceived(SODMProperties.ForceZAxis);

                    // The preset is read inside the task, when it runs, not when the setter is
                    // called.
                    _ = Task.Run(() =>
                    {
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.PennDOT)
                        {
                            SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.ForceZAxis = value;
                        }
                    });
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting ForceZAxis", ex, 
                        new Dictionary<string, object>
                        {
                            { "AttemptedValue", value }
                        });
                }
            }
        }

        /// <summary>
        /// To Get and Set the Force along X-Axis
        /// </summary>
		private double _forceXAxis;

        /// <summary>
        /// Same flow as ForceZAxis, without the logging and without its own exception handling.
        /// </summary>
        public double ForceXAxis
        {
            get { return _forceXAxis; }
            set
            {
                if (value != _forceXAxis)
                {
                    _forceXAxis = value;
                }
                RaisePropertyChanged(nameof(ForceXAxis));

                userControl3DSODM.Instance._sODMValuesTo3D.ForceXAxis = value;
                userControl3DSODM.Instance.OnVauesReceived(SODMProperties.ForceXAxis);

                _ = Task.Run(() =>
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.PennDOT)
                    {
                        SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.ForceXAxis = value;
                    }
                });
            }
        }

        /// <summary>
        /// To Get and Set the Force along Y-Axis
        /// </summary>
		private double _forceYAxis;

        /// <summary>
        /// Same flow as ForceXAxis, for the Y component.
        /// </summary>
        public double ForceYAxis
        {
            get { return _forceYAxis; }
            set
            {
                if (value != _forceYAxis)
                {
                    _forceYAxis = value;
                }
                RaisePropertyChanged(nameof(ForceYAxis));

                userControl3DSODM.Instance._sODMValuesTo3D.ForceYAxis = value;
                userControl3DSODM.Instance.OnVauesReceived(SODMProperties.ForceYAxis);

                _ = Task.Run(() =>
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.PennDOT)
                    {
                        SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.ForceYAxis = value;
                    }
                });
            }
        }

        /// <summary>
        /// To Get and Set the Load Reversal X
        /// </summary>
		private double _loadReversalX;

        /// <summary>
        /// Stores the value, notifies, and writes it into the 3D control's values object. The
        /// OnVauesReceived call is skipped while _isChained is true, leaving the notification to
        /// the LoadReversalY assignment that SelectedLoadState makes next. Validation then runs on
        /// a background task on every call, even for an unchanged value.
        /// </summary>
        public double LoadReversalX
        {
            get { return _loadReversalX; }
            set
            {
                try
                {
                    if (value != _loadReversalX)
                    {
                        Logger.DebugAsync("LoadReversalX changing", 
                            new Dictionary<string, object>
                            {
                                { "OldValue", _loadReversalX },
                                { "NewValue", value }
                            });
                        _loadReversalX = value;
                    }
                    RaisePropertyChanged(nameof(LoadReversalX));

                    userControl3DSODM.Instance._sODMValuesTo3D.LoadReversalX = value;
                    if (_isChained == false)
                        userControl3DSODM.Instance.OnVauesReceived(SODMProperties.LoadReversalX);

                    // The task copies the value to the business object for PennDOT, then validates
                    // it with CommonValidations.LoadReversalX. The returned error list is stored
                    // under this property's key and ErrorsChanged is raised from this background
                    // thread, after which binding calls GetErrors and HasErrors. The same result
                    // is also sent to the status bar.
                    _ = Task.Factory.StartNew(() =>
                    {
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.PennDOT)
                        {
                            SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.LoadReversalX = value;
                        }

                        //Validating required rules for Designmethod
                        var commonValidationResult = CommonValidations.LoadReversalX(value);

                        // Overwrites any earlier list for this key, so a passing value, giving an
                        // empty or null list, clears the previous error.
                        _PropertyErrors["LoadReversalX"] = commonValidationResult.Result.ErrorMessages;
                        //Sending Error Messages                    
                        ErrorsChanged(this, new DataErrorsChangedEventArgs("LoadReversalX"));

                        //Getting Error message to update status bar
                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(commonValidationResult.Result.Key,
                            commonValidationResult.Result.Errorparamters, commonValidationResult.Result.Value));

                        if (commonValidationResult.Result.ErrorMessages != null && commonValidationResult.Result.ErrorMessages.Count > 0)
                        {
                            Logger.WarningAsync("LoadReversalX validation errors", 
                                new Dictionary<string, object>
                                {
                                    { "Value", value },
                                    { "ErrorCount", commonValidationResult.Result.ErrorMessages.Count },
                                    { "FirstError", commonValidationResult.Result.ErrorMessages.FirstOrDefault() }
                                });
                        }
                    });
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting LoadReversalX", ex, 
                        new Dictionary<string, object>
                        {
                            { "AttemptedValue", value }
                        });
                }
            }
        }

        /// <summary>
        /// To Get and Set the Load Reversal Y
        /// </summary>
		private double _loadReversalY;

        /// <summary>
        /// Unlike LoadReversalX, this setter calls OnVauesReceived on every call, and it then
        /// clears _isChained, closing the pair started in SelectedLoadState. Validation mirrors
        /// LoadReversalX under the LoadReversalY key.
        /// </summary>
        public double LoadReversalY
        {
            get { return _loadReversalY; }
            set
            {
                try
                {
                    if (value != _loadReversalY)
                    {
                        Logger.DebugAsync("LoadReversalY changing", 
                            new Dictionary<string, object>
                            {
                                { "OldValue", _loadReversalY },
                                { "NewValue", value }
                            });
                        _loadReversalY = value;
                    }
                    RaisePropertyChanged(nameof(LoadReversalY));

                    userControl3DSODM.Instance._sODMValuesTo3D.LoadReversalY = value;
                    userControl3DSODM.Instance.OnVauesReceived(SODMProperties.LoadReversalY);

                    // Example: SelectedLoadState sets _isChained, assigns X with no 3D
                    // notification, then assigns Y with a notification. This line then resets the
                    // flag, so later direct edits of X notify the 3D control again.
                    if (_isChained == true)
                        _isChained = false;

                    _ = Task.Factory.StartNew(() =>
                    {
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.PennDOT)
                        {
                            SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.LoadReversalY = value;
                        }

                        //Validating required rules for Designmethod
                        var commonValidationResult = CommonValidations.LoadReversalY(value);

                        _PropertyErrors["LoadReversalY"] = commonValidationResult.Result.ErrorMessages;
                        //Sending Error Messages
                        ErrorsChanged(this, new DataErrorsChangedEventArgs("LoadReversalY"));

                        //Getting Error message to update status bar
                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(commonValidationResult.Result.Key,
                            commonValidationResult.Result.Errorparamters, commonValidationResult.Result.Value));

                        if (commonValidationResult.Result.ErrorMessages != null && commonValidationResult.Result.ErrorMessages.Count > 0)
                        {
                            Logger.WarningAsync("LoadReversalY validation errors", 
                                new Dictionary<string, object>
                                {
                                    { "Value", value },
                                    { "ErrorCount", commonValidationResult.Result.ErrorMessages.Count },
                                    { "FirstError", commonValidationResult.Result.ErrorMessages.FirstOrDefault() }
                                });
                        }
                    });
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting LoadReversalY", ex, 
                        new Dictionary<string, object>
                        {
                            { "AttemptedValue", value }
                        });
                }
            }
        }

        private void InitializeCommands()
        {

        }

        //---------------------------------------------Notify Change---------------------------------------
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        /// <summary>
        /// The event starts with an empty delegate, so it can be invoked without a null check even
        /// when nothing is subscribed.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }


        #region INotifyPropertyError
        /// <summary>
        /// Uses two checks with different rules. ErrorsPresent, which needs a non-empty list,
        /// decides what is reported to Globals.OnErrorsAndWarningsChanged and whether a warning is
        /// logged. The returned value comes from PropertyErrorsPresent, which is true for any
        /// non-null list. Example: after LoadReversalX passes with an empty list, the Loading flag
        /// goes false while HasErrors returns true; with a null list, both are false.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                try
                {
                    var bReturn = ErrorsPresent();
                    // Reports the non-empty-list result for the Loading condition on every read,
                    // so the binding's re-query after ErrorsChanged is what updates the global
                    // error state.
                    Globals.OnErrorsAndWarningsChanged(DesignConditionTypes.Loading, bReturn);
                    if (bReturn == true)
                    {
                        try
                        {
                            Logger.WarningAsync("Validation errors detected", 
                                new Dictionary<string, object>
                                {
                                    { "ErrorCount", _PropertyErrors.Count },
                                    { "ErrorProperties", string.Join(", ", _PropertyErrors.Keys.Where(k => _PropertyErrors[k]?.Count > 0)) }
                                });

                            _ = System.Threading.Tasks.Task.Factory.StartNew(() =>
                            {
                            });
                        }
                        catch (Exception ex)
                        {
                            Logger.ErrorAsync("Error in HasErrors()", ex, null);
                        }
                    }
                    return PropertyErrorsPresent();
                }
                catch (Exception ex)
                {
                    // Any failure here reports no errors.
                    Logger.ErrorAsync("Unexpected error in HasErrors property", ex, null);
                    return false;
                }

            }
        }

        /// <summary>
        /// Returns the stored list for the property, or null when that property has never been
        /// validated. A null or empty list means the property has no errors.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            if (_PropertyErrors.ContainsKey(propertyName))
                return _PropertyErrors[propertyName];

            return null;
        }

        /// <summary>
        /// Raised from the validation tasks, not from the UI thread.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = delegate { };

        /// <summary>
        /// A concurrent dictionary because the background validation tasks write to it while
        /// binding reads it through GetErrors and HasErrors. Keys are property names, and values
        /// may be null.
        /// </summary>
        private ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();

        /// <summary>
        /// True as soon as any property has at least one message; the loop stops at the first such
        /// list. It returns false for an empty dictionary.
        /// </summary>
        private bool ErrorsPresent()
        {
            var bReturn = false;
            foreach (List<string> eachItem in _PropertyErrors.Values)
            {
                if (eachItem != null && eachItem.Count > 0)
                {
                    //Validation errors present
                    bReturn = true;
                    break;
                }
            }

            return bReturn;
        }

        /// <summary>
        /// True as soon as any key maps to a non-null list, whatever its length, and false when the
        /// dictionary is empty or every list is null.
        /// </summary>
        private bool PropertyErrorsPresent()
        {
            var bReturn = false;
            foreach (var eachItem in _PropertyErrors.Keys)
            {
                if (_PropertyErrors[eachItem] != null)
                {
                    //Validation errors present
                    bReturn = true;
                    break;
                }
            }

            return bReturn;
        }
        #endregion
    }
}
