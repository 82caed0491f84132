/*
 * Lap splice load conditions view model: it loads three lookup lists (load conditions, design
 * class 1, design class 2), tracks the user's selection in each, copies every selection into the
 * shared LapSplice business object singleton and broadcasts some of them through Messenger.
 * Changing the load condition re-runs the strength check, whose results are kept in two error maps
 * and exposed through INotifyDataErrorInfo. A language reload sets isLangChange before calling
 * LoadValues, so the collection setters re-pick the previously selected items by Value instead of
 * resetting DefaultIndex. Reading HasErrors also updates global error flags and sends the error
 * maps as a message.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.Validations;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

using ErrorMessageType = DALRONO.TORMEREX.BusinessLogic.Messages.ErrorMessageType;
namespace DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.LoadConditions.LapSlice
{


    /// <summary>
    /// Raises its own PropertyChanged and ErrorsChanged events; the Logger it calls throughout
    /// comes from LoggingViewModelBase.
    /// </summary>
    public class userControlLoadConditionsLapSliceViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        /// <summary>
        /// True only while OnLanguageReload is running LoadValues; the collection setters then
        /// re-select items by Value, and the SelectedLoadCondition setter skips strength
        /// validation.
        /// </summary>
        private bool isLangChange;
        /// <summary>
        /// Set only to "Hidden" or "Visible" by OnCompressionMessageReceived.
        /// </summary>
        private string _disableDesignClass2;
        private int _defaultIndex;
        private ObservableCollection<LoadCondition> _loadConditions;
        private LoadCondition _selectedLoadCondition;
        /// <summary>
        /// Flat per-property error lists read by GetErrors, ErrorsPresent and
        /// PropertyErrorsPresent; in this class only the "Strength" key is ever written.
        /// </summary>
        ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();
        /// <summary>
        /// Nested validation result per property, keyed again by category; only its "Values" entry
        /// is copied into _PropertyErrors, but the whole map is sent in the HasErrors message.
        /// </summary>
        ConcurrentDictionary<string, Dictionary<string, List<string>>> _PropertyErrors1 = new ConcurrentDictionary<string, Dictionary<string, List<string>>>();
        private ObservableCollection<DesignClass1> _designClass1;
        private DesignClass1 _selectedDesignClass1;
        private ObservableCollection<DesignClass2> _designClass2;
        private DesignClass2 _selectedDesignClass2;

        /// <summary>
        /// The empty delegate keeps the direct ErrorsChanged(...) call in ValidateStrength from
        /// hitting a null event when nothing is subscribed.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = delegate { };

        public userControlLoadConditionsLapSliceViewModel(IApplicationLogger logger) : base(logger)
        {
            try
            {
                Logger.DebugAsync("Initializing userControlLoadConditionsLapSliceViewModel", new Dictionary<string, object> {
        { "DesignPreset", Globals.Default.SelectedDesignPreset },
        { "DesignMethod", Globals.Default.SelectedDesignMethod?.Value }
    });
                // The subscribed handler has an empty body, so global text changes do nothing
                // here; language reloads arrive through the Messenger registration below.
                LocalizedTexts.GlobalPropertyChanged += LocalizedTexts_GlobalPropertyChanged;

                // Each Register is preceded by an Unregister on the same token (and the same key
                // for the language one), so building the view model again replaces the earlier
                // handler rather than adding a second one beside it.
                Messenger.Default.Unregister("userControlLoadConditionsLapSliceViewModelChk");
                Messenger.Default.Register<DesignClass1>("userControlLoadConditionsLapSliceViewModelChk", OnCompressionMessageReceived);
                Messenger.Default.Unregister("ChangeLanguageLoadConditionLapSpliceInstallationRegister", "OnLanguageChange");
                Messenger.Default.Register<bool>("ChangeLanguageLoadConditionLapSpliceInstallationRegister", OnLanguageReload, "OnLanguageChange");
                // isLangChange is still false here, so LoadValues sets DefaultIndex to 0 and the
                // collection setters leave the selections unset.
                LoadValues();

                Logger.DebugAsync("userControlLoadConditionsLapSliceViewModel initialized successfully");
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error initializing userControlLoadConditionsLapSliceViewModel", ex,
                new Dictionary<string, object> {
            { "DesignPreset", Globals.Default.SelectedDesignPreset },
            { "DesignMethod", Globals.Default.SelectedDesignMethod?.Value }
        });
            }
        }
        public void OnLanguageReload(bool isLang)
        {
            try
            {
                Logger.DebugAsync("Language reload requested", new Dictionary<string, object> {
        { "IsLanguageChange", isLang },
        { "SelectedDesignPreset", Globals.Default.SelectedDesignPreset }
    });
                // Messages that arrive while a different preset is active are ignored entirely,
                // and isLangChange is left unchanged.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.LapSplice)
                {
                    isLangChange = isLang;
                    if (isLangChange)
                    {
                        // The flag stays true for the whole of LoadValues so every collection
                        // setter preserves its selection; clearing it afterwards lets later user
                        // selections trigger validation again.
                        LoadValues();
                        isLangChange = false;
                        Logger.DebugAsync("Language reload completed successfully for LapSplice");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in OnLanguageReload for LapSplice", ex,
                new Dictionary<string, object> {
            { "IsLanguageChange", isLang },
            { "SelectedDesignPreset", Globals.Default.SelectedDesignPreset }
        });
            }
        }

        private void OnCompressionMessageReceived(DesignClass1 compressDesignClass1)
        {
            try
            {
                Logger.DebugAsync("Compression message received", new Dictionary<string, object> {
        { "DesignClass1Name", compressDesignClass1.EngName },
        { "DesignClass1Value", compressDesignClass1.Value }
    });
                // The design class 2 choice is hidden only when the received design class matches
                // the constant; any other value shows it.
                if (compressDesignClass1.EngName == Constants.Const_PIRLoadDesignClass1)
                {
                    DisableDesignClass2 = "Hidden";

                }
                else
                {
                    DisableDesignClass2 = "Visible";

                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error processing compression message", ex,
                new Dictionary<string, object> {
            { "DesignClass1Name", compressDesignClass1?.EngName },
            { "DesignClass1Value", compressDesignClass1?.Value }
        });
            }
        }

        private void LocalizedTexts_GlobalPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        private void LoadValues()
        {
            try
            {
                Logger.DebugAsync("Loading values for LapSplice load conditions", new Dictionary<string, object> {
        { "IsLanguageChange", isLangChange },
        { "DesignPreset", Globals.Default.SelectedDesignPreset }
    });
                // Each assignment goes through its property setter, so during a language reload
                // each new localized list immediately re-selects its matching item before the next
                // list is loaded.
                LoadConditions = new LoadCondition().GetLookups();
                DesignClass1 = new DesignClass1().GetLookups();
                DesignClass2 = new DesignClass2().GetLookups();
                // DefaultIndex is reset only on the first load; a language reload keeps the index
                // already shown.
                if (!isLangChange)
                {
                    DefaultIndex = 0;
                }
                Logger.DebugAsync("Values loaded successfully for LapSplice load conditions", new Dictionary<string, object> {
        { "LoadConditionsCount", LoadConditions?.Count },
        { "DesignClass1Count", DesignClass1?.Count },
        { "DesignClass2Count", DesignClass2?.Count },
        { "DefaultIndex", DefaultIndex }
    });
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error loading values for LapSplice load conditions", ex,
                new Dictionary<string, object> {
            { "IsLanguageChange", isLangChange },
            { "DesignPreset", Globals.Default.SelectedDesignPreset }
        });
            }
        }

        public string DisableDesignClass2
        {
            get => _disableDesignClass2;
            set
            {
                try
                {
                    Logger.DebugAsync("DisableDesignClass2 changing", new Dictionary<string, object> {
            { "OldValue", _disableDesignClass2 },
            { "NewValue", value }
        });
                    _disableDesignClass2 = value;
                    RaisePropertyChanged(nameof(DisableDesignClass2));
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting DisableDesignClass2", ex,
                    new Dictionary<string, object> { { "AttemptedValue", value } });
                }
            }
        }

        public int DefaultIndex
        {
            get { return _defaultIndex; }
            set
            {
                try
                {
                    Logger.DebugAsync("DefaultIndex changing", new Dictionary<string, object> {
            { "OldValue", _defaultIndex },
            { "NewValue", value }
        });
                    _defaultIndex = value;
                    RaisePropertyChanged(nameof(DefaultIndex));
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting DefaultIndex", ex,
                    new Dictionary<string, object> { { "AttemptedValue", value } });
                }
            }
        }

        public ObservableCollection<LoadCondition> LoadConditions
        {
            get => _loadConditions;
            set
            {
                try
                {
                    Logger.DebugAsync("Setting LoadConditions", new Dictionary<string, object> {
            { "NewCount", value?.Count },
            { "IsLanguageChange", isLangChange }
        });
                    // The field is stored before the re-selection, so the lookup below searches
                    // the new list.
                    _loadConditions = value;
                    if (isLangChange)
                    {
                        // An empty or null list skips re-selection, leaving the old selected
                        // object in place.
                        if (LoadConditions != null && LoadConditions.Count > 0)
                        {
                            // Matches by Value. For example, if the old selection had Value 3, the
                            // new list's item with Value 3 is chosen; with no prior selection, the
                            // first item's Value is used. If nothing matches, FirstOrDefault
                            // yields null. The assignment runs the SelectedLoadCondition setter,
                            // which still sends its message.
                            SelectedLoadCondition = LoadConditions.Where(a => a.Value == (SelectedLoadCondition != null ? SelectedLoadCondition.Value : LoadConditions[0].Value)).Select(a => a).FirstOrDefault();
                        }
                    }
                    RaisePropertyChanged(nameof(LoadConditions));
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting LoadConditions", ex, new Dictionary<string, object>
            {
                { "ItemCount", value?.Count },
                { "IsLanguageChange", isLangChange }
            });
                }
            }
        }

        public LoadCondition SelectedLoadCondition
        {
            get => _selectedLoadCondition;
            set
            {
                try
                {
                    Logger.DebugAsync("SelectedLoadCondition changing", new Dictionary<string, object> {
            { "OldValue", _selectedLoadCondition?.Value },
            { "NewValue", value?.Value },
            { "IsLanguageChange", isLangChange }
        });
                    _selectedLoadCondition = value;
                    RaisePropertyChanged(nameof(SelectedLoadCondition));
                    // Other logic reads the selection from this singleton business object;
                    // ValidateStrength also takes its Strength and SelectedAnchor from the same
                    // object.
                    BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.SelectedLoadCondition = value;
                    // Skipped during a language reload, because the value is the same load
                    // condition in a new language.
                    if (!isLangChange)
                        ValidateStrength(BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.Strength);
                    // The message is sent on every set, including null and reload re-selections.
                    var message = new BusinessLogic.Messages.PIRSelectedLoadCondition1
                    {
                        SelectedLoadCondition = SelectedLoadCondition
                    };
                    Messenger.Default.Send(message, "SelectedLoadConditionforLapSplice");
                    Logger.DebugAsync("Sent SelectedLoadCondition message", new Dictionary<string, object> {
            { "SelectedLoadCondition", value?.Value }
        });
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting SelectedLoadCondition", ex, new Dictionary<string, object>
            {
                { "AttemptedValue", value?.Value },
                { "IsLanguageChange", isLangChange }
            });
                }
            }
        }

        public ObservableCollection<DesignClass1> DesignClass1
        {
            get => _designClass1;
            set
            {
                try
                {
                    Logger.DebugAsync("Setting DesignClass1", new Dictionary<string, object> {
            { "NewCount", value?.Count },
            { "IsLanguageChange", isLangChange }
        });
                    _designClass1 = value;
                    if (isLangChange)
                    {
                        // With no previous selection the fallback is the item whose Value is 1.
                        // Unlike LoadConditions there is no null check, so a null list makes Where
                        // throw; the catch logs it after the field has already been stored and
                        // before PropertyChanged is raised.
                        SelectedDesignClass1 = DesignClass1.Where(a => a.Value == (SelectedDesignClass1 != null ? SelectedDesignClass1.Value : 1)).Select(a => a).FirstOrDefault();
                    }
                    RaisePropertyChanged(nameof(DesignClass1));
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting DesignClass1", ex, new Dictionary<string, object>
            {
                { "ItemCount", value?.Count },
                { "IsLanguageChange", isLangChange }
            });
                }
            }
        }

        public DesignClass1 SelectedDesignClass1
        {
            get => _selectedDesignClass1;
            set
            {
                try
                {
                    Logger.DebugAsync("SelectedDesignClass1 changing", new Dictionary<string, object> {
            { "OldValue", _selectedDesignClass1?.Value },
            { "NewValue", value?.Value }
        });
                    _selectedDesignClass1 = value;
                    RaisePropertyChanged(nameof(SelectedDesignClass1));
                    BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.SelectedDesignClass1 = value;
                    // Broadcast with no token, after the business object has been updated.
                    Messenger.Default.Send(SelectedDesignClass1);
                    Logger.DebugAsync("Updated business object and sent SelectedDesignClass1 message", new Dictionary<string, object> {
            { "SelectedDesignClass1", value?.Value }
        });
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting SelectedDesignClass1", ex,
                    new Dictionary<string, object> { { "AttemptedValue", value?.Value } });
                }
            }
        }

        public ObservableCollection<DesignClass2> DesignClass2
        {
            get => _designClass2;
            set
            {
                try
                {
                    Logger.DebugAsync("Setting DesignClass2", new Dictionary<string, object> {
            { "NewCount", value?.Count },
            { "IsLanguageChange", isLangChange }
        });
                    _designClass2 = value;
                    if (isLangChange)
                    {
                        // Same re-selection rule as DesignClass1: keep the old Value, or fall back
                        // to Value 1.
                        SelectedDesignClass2 = DesignClass2.Where(a => a.Value == (SelectedDesignClass2 != null ? SelectedDesignClass2.Value : 1)).Select(a => a).FirstOrDefault();
                    }
                    RaisePropertyChanged(nameof(DesignClass2));
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting DesignClass2", ex, new Dictionary<string, object>
            {
                { "ItemCount", value?.Count },
                { "IsLanguageChange", isLangChange }
            });
                }
            }
        }

        public DesignClass2 SelectedDesignClass2
        {
            get => _selectedDesignClass2;
            set
            {
                try
                {
                    Logger.DebugAsync("SelectedDesignClass2 changing", new Dictionary<string, object> {
            { "OldValue", _selectedDesignClass2?.Value },
            { "NewValue", value?.Value }
        });
                    _selectedDesignClass2 = value;
                    RaisePropertyChanged(nameof(SelectedDesignClass2));
                    // Only stored in the business object; unlike the other selections, no message
                    // is sent.
                    BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.SelectedDesignClass2 = value;
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting SelectedDesignClass2", ex,
                    new Dictionary<string, object> { { "AttemptedValue", value?.Value } });
                }
            }
        }

        /// <summary>
        /// Strength is passed in by the SelectedLoadCondition setter from the business object; the
        /// result feeds GetErrors and HasErrors through ErrorsChanged.
        /// </summary>
        private void ValidateStrength(double value)
        {
            try
            {
                Logger.DebugAsync("Validating strength", new Dictionary<string, object> {
        { "StrengthValue", value },
        { "SelectedLoadCondition", SelectedLoadCondition?.Value }
    });
                // This is read before the SelectedLoadCondition null check, so a missing
                // SelectedAnchor throws even with no load condition selected; the catch logs it,
                // and ErrorsChanged is not raised.
                int AnchorID = BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.SelectedAnchor.AnchorFamilyID;
                if (SelectedLoadCondition != null)
                {
                    // Replaces the whole nested result for "Strength"; the load condition Value is
                    // converted to int for the validation call.
                    _PropertyErrors1["Strength"] = PIRValidations.ValidateStrength(value, Convert.ToInt32(SelectedLoadCondition.Value), AnchorID);
                    foreach (var list in _PropertyErrors1["Strength"])
                    {
                        if (list.Key == "Values")
                        {
                            // If the result has no "Values" entry, _PropertyErrors keeps whatever
                            // "Strength" list it held before.
                            _PropertyErrors["Strength"] = list.Value;
                            if (list.Value != null && list.Value.Count > 0)
                            {
                                Logger.WarningAsync("Strength validation errors detected", new Dictionary<string, object> {
                    { "StrengthValue", value },
                    { "SelectedLoadCondition", SelectedLoadCondition?.Value },
                    { "AnchorFamilyId", AnchorID },
                    { "ErrorCount", list.Value.Count },
                    { "FirstError", list.Value.FirstOrDefault() }
                });
                            }
                        }
                    }
                    // Raised even when the list is empty, so bound controls query GetErrors again
                    // and clear old messages.
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("Strength"));
                    Logger.DebugAsync("Strength validation completed", new Dictionary<string, object> {
            { "HasErrors", _PropertyErrors.ContainsKey("Strength") &&
                          _PropertyErrors["Strength"] != null &&
                          _PropertyErrors["Strength"].Count > 0 }
        });
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error validating strength", ex,
                new Dictionary<string, object>
                {
            { "StrengthValue", value },
            { "SelectedLoadCondition", SelectedLoadCondition?.Value }
                });
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propertyName)
        {
            // The null-conditional call lets properties change before any view has subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /*INotifyDataErrorInfo Members*/
        public bool HasErrors
        {
            get
            {
                try
                {
                    // Counts only lists with at least one entry.
                    bool errorsPresent = ErrorsPresent();

                    Logger.DebugAsync("Checking for errors", new Dictionary<string, object>
                    {
                        { "ErrorsPresent", errorsPresent },
                        { "PropertyErrorCount", _PropertyErrors.Count },
                        { "ErroredProperties", string.Join(", ", _PropertyErrors.Keys.Where(k => _PropertyErrors[k]?.Count > 0)) }
                    });

                    // Reading HasErrors has side effects: the Design flag follows errorsPresent,
                    // and the Diagram flag is always cleared.
                    Globals.OnErrorsAndWarningsChanged(DALRONO.TORMEREX.Shared.DesignConditionTypes.Design, errorsPresent);
                    Globals.OnErrorsAndWarningsChanged(DALRONO.TORMEREX.Shared.DesignConditionTypes.Diagram, false);

                    try
                    {
                        // Sends both the flat and the nested maps as an Error-type message. A send
                        // failure is rethrown to the outer catch, which makes HasErrors return
                        // false.
                        Messenger.Default.Send(new BusinessLogic.Messages.ErrorMessages { ErrorMessage = _PropertyErrors, ErrorMessagePIR = _PropertyErrors1, ErrorMessageType = ErrorMessageType.Error });
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorAsync("Error in HasErrors()", ex);
                        throw;
                    }
                    // The return value follows a different rule from errorsPresent: any key
                    // holding a non-null list counts, even an empty one. For example, after a
                    // strength check that returns an empty "Values" list, the Design flag is set
                    // to false but HasErrors returns true.
                    return PropertyErrorsPresent();
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Unexpected error in HasErrors property", ex);
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns the stored list itself, not a copy, for a known property, and null for any other
        /// property or on failure.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            try
            {
                Logger.DebugAsync("Getting errors for property", new Dictionary<string, object>
                {
                    { "PropertyName", propertyName },
                    { "HasErrors", _PropertyErrors.ContainsKey(propertyName) }
                });

                if (_PropertyErrors.ContainsKey(propertyName))
                {
                    return _PropertyErrors[propertyName];
                }

                return null;
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error retrieving errors for property", ex,
                    new Dictionary<string, object> { { "PropertyName", propertyName } });
                return null;
            }
        }
        /// <summary>
        /// True as soon as one non-null, non-empty list is found; an empty map gives false.
        /// </summary>
        private bool ErrorsPresent()
        {
            bool ErrorPresent = false;

            foreach (var list in _PropertyErrors.Values)
            {
                if (list != null && list.Count > 0)
                {
                    ErrorPresent = true;
                    break;
                }

            }
            return ErrorPresent;
        }
        /// <summary>
        /// True when any key maps to a non-null list, whatever its count; only an empty map or
        /// all-null values give false.
        /// </summary>
        private bool PropertyErrorsPresent()
        {
            bool ErrorPresent = false;
            foreach (var list in _PropertyErrors.Keys)
            {
                if (_PropertyErrors[list] != null)
                {
                    ErrorPresent = true; break;
                }
            }
            return ErrorPresent;
        }
    }
}
