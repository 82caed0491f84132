/*
 * Backs the shear-dowel load-condition picker. It fetches the load-condition lookups, narrows them
 * to the one with Value 1, and exposes that list and the current choice as bindable properties.
 * Each choice is copied into the ShearDowels business object and, outside a language reload,
 * broadcast through the Messenger. A language-change message re-runs the load with a flag set,
 * which makes the LoadConditions setter re-pick the selection from the freshly fetched objects and
 * keeps the broadcast quiet. Error state lives in a per-property dictionary that HasErrors reads
 * and reports to Globals. Most setters and methods catch their own exceptions and log them instead
 * of rethrowing.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Logging;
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
using System.Windows;

namespace DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.LoadConditions.ShearDowels
{
    public class userControlLoadConditionsShearDowelsViewModel : Base.LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        /// <summary>
        /// True only while OnLanguageReload runs LoadValues. The LoadConditions setter reads it to
        /// re-pick the selection, and the SelectedLoadCondition setter reads it to suppress the
        /// outgoing message.
        /// </summary>
        private bool isLangChange = false;
        private int _defaultIndex;
        private ObservableCollection<LoadCondition> _loadConditions;

        private LoadCondition _selectedLoadCondition;

        /// <summary>
        /// Starts with an empty handler, so the event is never null.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = delegate { };
        /// <summary>
        /// Maps a property name to its error messages; HasErrors, GetErrors and the two scan
        /// helpers read it.
        /// </summary>
        private ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();

        public userControlLoadConditionsShearDowelsViewModel(IApplicationLogger logger) : base(logger)
        {
            try
            {
                Logger.DebugAsync("Initializing userControlLoadConditionsShearDowelsViewModel",
                    new Dictionary<string, object>
                    {
                        ["DesignPreset"] = Globals.Default.SelectedDesignPreset,
                        ["DesignMethod"] = Globals.Default.SelectedDesignMethod?.Value
                    });

                // On this first load isLangChange is false, so the LoadConditions setter makes no
                // selection and SelectedLoadCondition stays null until something assigns it.
                LoadValues();

                // Any existing registration under this key and name is removed before this
                // instance's OnLanguageReload is registered under it.
                Messenger.Default.Unregister("ChangeLanguageuserControlLoadConditionsShearDowelsViewModel", "OnLanguageChange");
                Messenger.Default.Register<bool>("ChangeLanguageuserControlLoadConditionsShearDowelsViewModel", OnLanguageReload, "OnLanguageChange");

                Logger.DebugAsync("userControlLoadConditionsShearDowelsViewModel initialized successfully");
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error initializing userControlLoadConditionsShearDowelsViewModel", ex,
                    new Dictionary<string, object>
                    {
                        ["DesignPreset"] = Globals.Default.SelectedDesignPreset,
                        ["DesignMethod"] = Globals.Default.SelectedDesignMethod?.Value
                    });
            }
        }

        public void OnLanguageReload(bool isLang)
        {
            try
            {
                Logger.DebugAsync("Language reload requested",
                    new Dictionary<string, object>
                    {
                        ["IsLanguageChange"] = isLang,
                        ["SelectedDesignPreset"] = Globals.Default.SelectedDesignPreset
                    });

                // A reload request while another preset is active changes nothing here.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.PIRShearDowels)
                {
                    // A false argument just leaves the flag false and skips the reload.
                    isLangChange = isLang;
                    if (isLangChange)
                    {
                        LoadValues();
                        // Cleared right after the reload, so later selections are broadcast again;
                        // LoadValues catches its own exceptions, so this line is still reached
                        // when loading fails.
                        isLangChange = false;
                        Logger.DebugAsync("Language reload completed successfully for ShearDowels");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in OnLanguageReload for ShearDowels", ex,
                   new Dictionary<string, object>
                   {
                       ["IsLanguageChange"] = isLang,
                       ["SelectedDesignPreset"] = Globals.Default.SelectedDesignPreset
                   });
            }
        }

        private void LoadValues()
        {
            try
            {
                Logger.DebugAsync("Loading values for ShearDowels load conditions",
                    new Dictionary<string, object>
                    {
                        ["IsLanguageChange"] = isLangChange,
                        ["DesignPreset"] = Globals.Default.SelectedDesignPreset
                    });

                // Assigning twice runs the setter twice. During a reload, the first pass picks the
                // matching item from the full list and the second picks it from the filtered one.
                // Example: with a previous selection of Value 1, the new Value 1 item is kept.
                // With Value 2, the second pass finds nothing and the selection becomes null.
                LoadConditions = new LoadCondition().GetLookups();
                // Only the condition with Value 1 is offered, on a language reload as on the first
                // load; during a reload the setter re-picks the selection from the filtered list.
                var allLoadconditions = LoadConditions;
                LoadConditions = LoadConditions.Where(t => t.Value== 1).ToObservableCollection();

                Logger.DebugAsync("Filtered load conditions for ShearDowels",
                    new Dictionary<string, object>
                    {
                        ["AllConditionsCount"] = allLoadconditions?.Count,
                        ["FilteredConditionsCount"] = LoadConditions?.Count
                    });

                Logger.DebugAsync("Values loaded successfully for ShearDowels load conditions",
                    new Dictionary<string, object>
                    {
                        ["LoadConditionsCount"] = LoadConditions?.Count
                    });
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error loading values for ShearDowels load conditions", ex,
                    new Dictionary<string, object>
                    {
                        ["IsLanguageChange"] = isLangChange,
                        ["DesignPreset"] = Globals.Default.SelectedDesignPreset
                    });
            }
        }

        /// <summary>
        /// Plain stored value: the setter logs only when the value differs, and raises no change
        /// notification.
        /// </summary>
        public int DefaultIndex
        {
            get { return _defaultIndex; }
            set
            {
                try
                {
                    if (_defaultIndex != value)
                    {
                        Logger.DebugAsync("DefaultIndex changing",
                            new Dictionary<string, object>
                            {
                                ["OldValue"] = _defaultIndex,
                                ["NewValue"] = value
                            });
                        _defaultIndex = value;
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting DefaultIndex", ex,
                        new Dictionary<string, object>
                        {
                            ["AttemptedValue"] = value
                        });
                }
            }
        }

        public ObservableCollection<LoadCondition> LoadConditions
        {
            get { return _loadConditions; }
            set
            {
                try
                {
                    Logger.DebugAsync("Setting LoadConditions",
                        new Dictionary<string, object>
                        {
                            ["NewCount"] = value?.Count,
                            ["IsLanguageChange"] = isLangChange
                        });

                    _loadConditions = value;
                    if (isLangChange)
                    {
                        // The previous selection's Value, or 1 when there is none, chooses the
                        // item in the new list; FirstOrDefault yields null when nothing matches. A
                        // null value makes Where throw; the catch below logs it, and the
                        // notification is then skipped.
                        this.SelectedLoadCondition = this.LoadConditions.Where(a => a.Value == (SelectedLoadCondition?.Value ?? 1)).Select(a => a).FirstOrDefault();
                    }
                    // During a reload, the SelectedLoadCondition notification fires before this
                    // one.
                    RaisePropertyChanged("LoadConditions");
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting LoadConditions", ex,
                        new Dictionary<string, object>
                        {
                            ["ItemCount"] = value?.Count,
                            ["IsLanguageChange"] = isLangChange
                        });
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
                    Logger.DebugAsync("SelectedLoadCondition changing",
                        new Dictionary<string, object>
                        {
                            ["OldValue"] = _selectedLoadCondition?.Value,
                            ["NewValue"] = value?.Value,
                            ["IsLanguageChange"] = isLangChange
                        });

                    _selectedLoadCondition = value;
                    RaisePropertyChanged("SelectedLoadCondition");
                    // The business object singleton is updated on every assignment, including null
                    // and assignments made during a reload.
                    BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.SelectedLoadCondition = value;
                    // Skipped during a reload, since the reload only swaps in the freshly fetched
                    // object of the same Value, or null. Listeners on the
                    // SelectedLoadConditionforSD token therefore hear only other assignments.
                    if (!isLangChange)
                    {
                        Messenger.Default.Send<PIRSelectedLoadCondition1>(new PIRSelectedLoadCondition1
                        {
                            SelectedLoadCondition = value
                        }, "SelectedLoadConditionforSD");

                        Logger.DebugAsync("Sent SelectedLoadCondition message",
                            new Dictionary<string, object>
                            {
                                ["SelectedLoadCondition"] = value?.Value
                            });
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting SelectedLoadCondition", ex,
                        new Dictionary<string, object>
                        {
                            ["AttemptedValue"] = value?.Value,
                            ["IsLanguageChange"] = isLangChange
                        });
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string propertyName)
        {
            try
            {
                // Exceptions thrown by handlers are caught and logged below, so they never reach
                // the property setters that call this.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
                Logger.DebugAsync("Property changed notification raised",
                    new Dictionary<string, object>
                    {
                        ["PropertyName"] = propertyName
                    });
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error raising property changed notification", ex,
                    new Dictionary<string, object>
                    {
                        ["PropertyName"] = propertyName
                    });
            }
        }

        /// <summary>
        /// Each read has a side effect: it reports ErrorsPresent to Globals for the Loadconditions
        /// category. The value returned comes from PropertyErrorsPresent instead, so a property
        /// whose list is empty but not null yields true here while Globals is told false. Any
        /// exception returns false.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                try
                {
                    var errorsPresent = ErrorsPresent();
                    Logger.DebugAsync("Checking for errors",
                        new Dictionary<string, object>
                        {
                            ["ErrorsPresent"] = errorsPresent,
                            ["PropertyErrorCount"] = _PropertyErrors.Count,
                            ["ErroredProperties"] = string.Join(", ",
                                _PropertyErrors.Keys.Where(k => _PropertyErrors[k]?.Count > 0))
                        });
                    Globals.OnErrorsAndWarningsChanged(DesignConditionTypes.Loadconditions, errorsPresent);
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
        /// Returns the stored list itself, or null for a name with no entry. There is no try block:
        /// a null propertyName makes ConcurrentDictionary.ContainsKey throw ArgumentNullException
        /// to the caller.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            Logger.DebugAsync("Getting errors for property",
                new Dictionary<string, object>
                {
                    ["PropertyName"] = propertyName,
                    ["HasErrors"] = _PropertyErrors.ContainsKey(propertyName)
                });

            if (this._PropertyErrors.ContainsKey(propertyName))
            {
                return this._PropertyErrors[propertyName];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Stops at the first non-empty list. An empty dictionary, or one holding only null or
        /// empty lists, gives false.
        /// </summary>
        private bool ErrorsPresent()
        {
            bool blnErrorsPresent = false;

            foreach (List<string> lstErrors in this._PropertyErrors.Values)
            {
                if (lstErrors != null && lstErrors.Count > 0)
                {
                    blnErrorsPresent = true;
                    break;
                }
            }
            return blnErrorsPresent;
        }
        /// <summary>
        /// Checks only for a non-null list, so an empty list still counts. Example: a single key X
        /// mapped to an empty list gives true here and false from ErrorsPresent.
        /// </summary>
        private bool PropertyErrorsPresent()
        {
            bool blnErrorsPresent = false;
            foreach (string propertyName in this._PropertyErrors.Keys)
            {
                if (this._PropertyErrors[propertyName] != null)
                {
                    blnErrorsPresent = true;
                    break;
                }
            }
            return blnErrorsPresent;
        }
    }
}
