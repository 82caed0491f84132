/*
 * Backs the starter-bar load-conditions screen: it fills lookup lists of load conditions and
 * design classes, copies each selection into the StarterBar singleton's business object, and
 * reports strength validation results through INotifyDataErrorInfo. LoadValues builds both lists
 * once in the constructor and again when a language-change message arrives. During that reload the
 * isLangChange flag makes the list setters reselect items by Value instead of losing the
 * selection, and it keeps the load-condition setter from validating or messaging. Choosing a load
 * condition validates base material strength for the selected anchor family, stores the results in
 * two error dictionaries and raises ErrorsChanged. Reading HasErrors publishes both dictionaries
 * over the messenger.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.Validations;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Threading;
using WPF = System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.LoadConditions.StarterBars
{
    public class userControlLoadConditionsStarterBarsViewModel : Base.LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        /// <summary>
        /// Set to true only while OnLanguageReload runs LoadValues and cleared right after. The
        /// collection setters read it to decide whether to reselect by Value, and
        /// SelectedLoadCondition reads it to skip validation and its outgoing message.
        /// </summary>
        private bool isLangChange = false;
        /// <summary>
        /// Reset to 0 only on the first load; a language reload leaves whatever index the view last
        /// had.
        /// </summary>
        private int _defaultIndex;

        private ObservableCollection<LoadCondition> _loadConditions;
        private LoadCondition _selectedLoadCondition;
        private ObservableCollection<DesignClass1> _designClass1;
        private DesignClass1 _selectedDesignClass1;

        /// <summary>
        /// Maps a property name to the flat message list that GetErrors hands to bindings. Only
        /// "Strength" is written here, taken from the "Values" entry of the validation result.
        /// </summary>
        private ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();
        /// <summary>
        /// Holds the whole dictionary returned by PIRValidations.ValidateStrength per property,
        /// including entries other than "Values". It is sent out unchanged in the HasErrors
        /// message.
        /// </summary>
        private ConcurrentDictionary<string, Dictionary<string, List<string>>> _PropertyErrors1 = new ConcurrentDictionary<string, Dictionary<string, List<string>>>();

        /// <summary>
        /// Starting with an empty handler lets ValidateStrength invoke the event directly without a
        /// null check.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = new EventHandler<DataErrorsChangedEventArgs>((a, b) => { });

        /// <summary>
        /// The logging calls return tasks that are not awaited, so construction does not wait for
        /// them. Any exception from loading or registration is caught and logged, which can leave
        /// the lists null.
        /// </summary>
        public userControlLoadConditionsStarterBarsViewModel(IApplicationLogger logger) : base(logger)
        {
            try
            {
                Logger.DebugAsync("Initializing userControlLoadConditionsStarterBarsViewModel", new Dictionary<string, object>
                {
                    ["DesignPreset"] = Globals.Default.SelectedDesignPreset,
                    ["DesignMethod"] = Globals.Default.SelectedDesignMethod?.Value
                }).ConfigureAwait(false);

                LoadValues();

                // Removing whatever is registered under this key and token before registering
                // means the handler added next is this instance's OnLanguageReload.
                Messenger.Default.Unregister("ChangeLanguageuserControlLoadConditionsStarterBarsViewModel", "OnLanguageChange");
                Messenger.Default.Register<bool>("ChangeLanguageuserControlLoadConditionsStarterBarsViewModel", OnLanguageReload, "OnLanguageChange");

                Logger.DebugAsync("userControlLoadConditionsStarterBarsViewModel initialized successfully").ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error initializing userControlLoadConditionsStarterBarsViewModel", ex, new Dictionary<string, object>
                {
                    ["DesignPreset"] = Globals.Default.SelectedDesignPreset
                }).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Does something only when the StarterBars preset is active and isLang is true. The flag
        /// is raised around LoadValues and lowered afterwards; LoadValues and the setters catch
        /// their own exceptions, so the flag is cleared even when a reload step fails.
        /// </summary>
        public void OnLanguageReload(bool isLang)
        {
            try
            {
                Logger.DebugAsync("Language reload requested", new Dictionary<string, object>
                {
                    ["IsLanguageChange"] = isLang,
                    ["SelectedDesignPreset"] = Globals.Default.SelectedDesignPreset
                }).ConfigureAwait(false);

                if (Globals.Default.SelectedDesignPreset == DesignPresets.StarterBars)
                {
                    isLangChange = isLang;
                    if (isLangChange)
                    {
                        LoadValues();
                        isLangChange = false;
                        Logger.DebugAsync("Language reload completed successfully for StarterBars").ConfigureAwait(false);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in OnLanguageReload for StarterBars", ex, new Dictionary<string, object>
                {
                    ["IsLanguageChange"] = isLang,
                    ["SelectedDesignPreset"] = Globals.Default.SelectedDesignPreset
                }).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// LoadConditions is assigned before DesignClass1, and each setter does its own
        /// reselection, so the two lists are refreshed independently. Both lists are rebuilt from
        /// GetLookups on every call.
        /// </summary>
        private void LoadValues()
        {
            try
            {
                Logger.DebugAsync("Loading values for StarterBars load conditions", new Dictionary<string, object>
                {
                    ["IsLanguageChange"] = isLangChange,
                    ["DesignPreset"] = Globals.Default.SelectedDesignPreset
                }).ConfigureAwait(false);

                LoadConditions = new LoadCondition().GetLookups();

                DesignClass1 = new DesignClass1().GetLookups();

                // On a language reload the current index is kept so the view does not jump back to
                // the first entry.
                if (!isLangChange)
                {
                    DefaultIndex = 0;
                }

                Logger.DebugAsync("Values loaded successfully for StarterBars load conditions", new Dictionary<string, object>
                {
                    ["LoadConditionsCount"] = LoadConditions?.Count,
                    ["DesignClass1Count"] = DesignClass1?.Count,
                    ["DefaultIndex"] = DefaultIndex
                }).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error loading values for StarterBars load conditions", ex, new Dictionary<string, object>
                {
                    ["IsLanguageChange"] = isLangChange,
                    ["DesignPreset"] = Globals.Default.SelectedDesignPreset
                }).ConfigureAwait(false);
            }
        }

        public int DefaultIndex
        {
            get
            {
                return _defaultIndex;
            }
            set
            {
                _defaultIndex = value;
                RaisePropertyChanged();
            }
        }

        public ObservableCollection<LoadCondition> LoadConditions
        {
            get { return _loadConditions; }
            set
            {
                try
                {
                    Logger.DebugAsync("Setting LoadConditions", new Dictionary<string, object>
                    {
                        ["NewCount"] = value?.Count,
                        ["IsLanguageChange"] = isLangChange
                    }).ConfigureAwait(false);

                    // The backing field must be assigned before the reselection below, because the
                    // query reads the LoadConditions getter.
                    _loadConditions = value;

                    if (isLangChange)
                    {
                        var previousValue = SelectedLoadCondition?.Value;
                        // The rebuilt list holds new objects, so the old selection is matched by
                        // Value. With nothing selected the fallback is Value 1, and if no item
                        // matches, the selection becomes null. Example: a previous Value of 3
                        // selects the new item whose Value is 3. Because isLangChange is true, the
                        // setter called here skips validation and the message.
                        SelectedLoadCondition = (from a in LoadConditions where a.Value == (SelectedLoadCondition != null ? SelectedLoadCondition.Value : 1) select a).FirstOrDefault();

                        Logger.DebugAsync("Updated SelectedLoadCondition during language change", new Dictionary<string, object>
                        {
                            ["PreviousValue"] = previousValue,
                            ["NewValue"] = SelectedLoadCondition?.Value
                        }).ConfigureAwait(false);
                    }
                    RaisePropertyChanged();
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting LoadConditions", ex, new Dictionary<string, object>
                    {
                        ["IsLanguageChange"] = isLangChange
                    }).ConfigureAwait(false);
                }
            }
        }

        public LoadCondition SelectedLoadCondition
        {
            get { return _selectedLoadCondition; }
            set
            {
                try
                {
                    Logger.DebugAsync("SelectedLoadCondition changing", new Dictionary<string, object>
                    {
                        ["OldValue"] = _selectedLoadCondition?.Value,
                        ["NewValue"] = value?.Value,
                        ["IsLanguageChange"] = isLangChange
                    }).ConfigureAwait(false);

                    // The field is set first because ValidateStrength reads
                    // _selectedLoadCondition.Value. A null value makes that read throw inside
                    // ValidateStrength, where the exception is caught and logged, and the message
                    // below is still sent.
                    _selectedLoadCondition = value;
                    RaisePropertyChanged();
                    // The business object gets the selection before validation, so later reads of
                    // it see the new load condition.
                    StarterBar.Instance._starterBarBusinessObject.SelectedLoadCondition = value;

                    // A language reload keeps the same condition Value, so revalidating and
                    // re-announcing the selection are skipped.
                    if (!isLangChange)
                    {
                        ValidateStrength(StarterBar.Instance._starterBarBusinessObject.Base_Material_Strength);
                        var a = new PIRSelectedLoadCondition1();
                        a.SelectedLoadCondition = SelectedLoadCondition;
                        // Sent under a named token, so only handlers registered for
                        // "SelectedLoadConditionforStarterBars" receive it.
                        Messenger.Default.Send(a, "SelectedLoadConditionforStarterBars");
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting SelectedLoadCondition", ex, new Dictionary<string, object>
                    {
                        ["AttemptedValue"] = value?.Value,
                        ["IsLanguageChange"] = isLangChange
                    }).ConfigureAwait(false);
                }
            }
        }

        public ObservableCollection<DesignClass1> DesignClass1
        {
            get { return _designClass1; }
            set
            {
                try
                {
                    Logger.DebugAsync("Setting DesignClass1", new Dictionary<string, object>
                    {
                        ["NewCount"] = value?.Count,
                        ["IsLanguageChange"] = isLangChange
                    }).ConfigureAwait(false);

                    _designClass1 = value;
                    // Same reselection by Value as for load conditions, falling back to 1. Unlike
                    // SelectedLoadCondition, the SelectedDesignClass1 setter has no isLangChange
                    // guard, so a reload still updates the business object and sends its message.
                    if (isLangChange)
                        SelectedDesignClass1 = (from a in DesignClass1 where a.Value == (SelectedDesignClass1 != null ? SelectedDesignClass1.Value : 1) select a).FirstOrDefault();
                    RaisePropertyChanged();
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting DesignClass1", ex, new Dictionary<string, object>
                    {
                        ["IsLanguageChange"] = isLangChange
                    }).ConfigureAwait(false);
                }
            }
        }

        public DesignClass1 SelectedDesignClass1
        {
            get { return _selectedDesignClass1; }
            set
            {
                try
                {
                    Logger.DebugAsync("SelectedDesignClass1 changing", new Dictionary<string, object>
                    {
                        ["OldValue"] = _selectedDesignClass1?.Value,
                        ["NewValue"] = value?.Value
                    }).ConfigureAwait(false);

                    _selectedDesignClass1 = value;
                    RaisePropertyChanged();
                    StarterBar.Instance._starterBarBusinessObject.SelectedDesignClass1 = value;
                    // Sent with no token, so it reaches handlers registered for the DesignClass1
                    // message type without a token.
                    Messenger.Default.Send(SelectedDesignClass1);
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting SelectedDesignClass1", ex, new Dictionary<string, object>
                    {
                        ["AttemptedValue"] = value?.Value
                    }).ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// A null SelectedAnchor or a null selected load condition throws before anything is
        /// stored. That exception is caught and logged, the earlier error entries stay as they
        /// were, and ErrorsChanged is not raised.
        /// </summary>
        private void ValidateStrength(double value)
        {
            try
            {
                Logger.DebugAsync("Validating strength", new Dictionary<string, object>
                {
                    ["StrengthValue"] = value,
                    ["SelectedLoadCondition"] = _selectedLoadCondition?.Value
                }).ConfigureAwait(false);

                int AnchorFamilyId = StarterBar.Instance._starterBarBusinessObject.SelectedAnchor.AnchorFamilyID;
                // The previous "Strength" result is replaced as a whole, not merged.
                _PropertyErrors1["Strength"] = PIRValidations.ValidateStrength(value, Convert.ToInt32(_selectedLoadCondition.Value), AnchorFamilyId);

                // Only the "Values" entry is copied into the flat dictionary. If the result has no
                // such key, _PropertyErrors keeps its earlier "Strength" list.
                foreach (var item in _PropertyErrors1["Strength"])
                {
                    if (item.Key == "Values")
                    {
                        _PropertyErrors["Strength"] = item.Value;

                        if (item.Value != null && item.Value.Count > 0)
                        {
                            Logger.WarningAsync("Strength validation errors detected", new Dictionary<string, object>
                            {
                                ["StrengthValue"] = value,
                                ["SelectedLoadCondition"] = _selectedLoadCondition?.Value,
                                ["AnchorFamilyId"] = AnchorFamilyId,
                                ["ErrorCount"] = item.Value.Count,
                                ["FirstError"] = item.Value.FirstOrDefault()
                            }).ConfigureAwait(false);
                        }
                    }
                }

                // Raised whether or not errors were found, so bound controls ask
                // GetErrors("Strength") again and clear messages that are no longer there.
                ErrorsChanged(this, new DataErrorsChangedEventArgs("Strength"));

                Logger.DebugAsync("Strength validation completed", new Dictionary<string, object>
                {
                    ["HasErrors"] = _PropertyErrors.ContainsKey("Strength") &&
                                   _PropertyErrors["Strength"] != null &&
                                   _PropertyErrors["Strength"].Count > 0
                }).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error validating strength", ex, new Dictionary<string, object>
                {
                    ["StrengthValue"] = value,
                    ["SelectedLoadCondition"] = _selectedLoadCondition?.Value
                }).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Declared with new, so RaisePropertyChanged invokes only this event and not any
        /// same-named member of the base class.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Each read has side effects: it logs, reports to Globals.OnErrorsAndWarningsChanged and
        /// sends an ErrorMessages message carrying both dictionaries. A failure while sending is
        /// logged and rethrown to the caller.
        /// </summary>
        public new bool HasErrors
        {
            get
            {
                var errorsPresent = ErrorsPresent();

                Logger.DebugAsync("Checking for errors", new Dictionary<string, object>
                {
                    ["ErrorsPresent"] = errorsPresent,
                    ["PropertyErrorCount"] = _PropertyErrors.Count,
                    ["ErroredProperties"] = string.Join(", ", _PropertyErrors.Keys.Where(k => _PropertyErrors[k]?.Count > 0))
                }).ConfigureAwait(false);

                // Globals is told about non-empty lists only, but the value returned below counts
                // any non-null list. Example: after a validation that produced an empty "Strength"
                // list, Globals receives false while HasErrors returns true.
                Globals.OnErrorsAndWarningsChanged(DesignConditionTypes.Validations, errorsPresent);

                try
                {
                    Messenger.Default.Send(new DALRONO.TORMEREX.BusinessLogic.Messages.ErrorMessages()
                    {
                        ErrorMessage = _PropertyErrors,
                        ErrorMessagePIR = _PropertyErrors1,
                        ErrorMessageType = DALRONO.TORMEREX.BusinessLogic.Messages.ErrorMessageType.Validations
                    });
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("\"Error in HasErrors()", ex);
                    throw;
                }

                return PropertyErrorsPresent();
            }
        }

        /// <summary>
        /// Returns the stored list, possibly empty, for a known name and null otherwise. A null
        /// propertyName makes ConcurrentDictionary.ContainsKey throw ArgumentNullException.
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
        /// True as soon as one property has a list with at least one message; null or empty lists
        /// do not count.
        /// </summary>
        private bool ErrorsPresent()
        {
            var ErrorPresent = false;

            foreach (var item in _PropertyErrors.Values)
            {
                if (item != null && item.Count > 0)
                {
                    ErrorPresent = true;
                    break;
                }
            }
            return ErrorPresent;
        }

        /// <summary>
        /// True as soon as any key has a non-null list, even an empty one, so it can report true
        /// where ErrorsPresent reports false.
        /// </summary>
        private bool PropertyErrorsPresent()
        {
            var ErrorPresent = false;

            foreach (var item in _PropertyErrors.Keys)
            {
                if (_PropertyErrors[item] != null)
                {
                    ErrorPresent = true;
                    break;
                }
            }
            return ErrorPresent;
        }
    }
}
