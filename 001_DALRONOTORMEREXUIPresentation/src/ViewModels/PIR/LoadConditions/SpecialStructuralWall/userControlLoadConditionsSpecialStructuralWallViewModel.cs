/*
 * Backs the special structural wall load-conditions view with two dropdowns, load conditions and
 * design classes, and copies each selection into the SpecialStructuralWall business singleton. The
 * constructor loads both lists and subscribes OnLanguageReload to a language-change message. On a
 * reload, the isLangChange flag is set while LoadValues rebuilds both lists, so each collection
 * setter reselects the item whose Value matches the old choice. A load-condition change is also
 * broadcast as a PIRSelectedLoadCondition1 message, except during a reload; design-class changes
 * are not broadcast. Validation state comes from the _PropertyErrors dictionary through
 * INotifyDataErrorInfo.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Collections;
using System.ComponentModel;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Logging.Interfaces;

namespace DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.LoadConditions.SpecialStructuralWall
{
    /// <summary>
    /// View Model for LoadConditionsSpecialStructuralWall.
    /// </summary>
    public class userControlLoadConditionsSpecialStructuralWallViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        /// <summary>
        /// Declarations
        /// </summary>
        bool isLangChange;
        /// <summary>
        /// Backing value for DefaultIndex; its setter stores a change without any change
        /// notification.
        /// </summary>
        int _defaultIndex;
        ObservableCollection<LoadCondition> _loadConditions;
        LoadCondition _selectedLoadCondition;
        ObservableCollection<DesignClass1> _designClass1;
        DesignClass1 _selectedDesignClass1;
        /// <summary>
        /// Holds error messages per property name. Entries may be null or empty lists, and
        /// ErrorsPresent and PropertyErrorsPresent judge such entries differently.
        /// </summary>
        private ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();

        #region Constructor
        /// <summary>
        /// Standard Constructor
        /// </summary>
        public userControlLoadConditionsSpecialStructuralWallViewModel(IApplicationLogger logger)
            :base(logger)
        {
            // Exceptions are logged, not rethrown, so construction succeeds even if either list
            // stays null or the language handler is never registered.
            try
            {
                Logger.DebugAsync("Initializing userControlLoadConditionsSpecialStructuralWallViewModel",
                    new System.Collections.Generic.Dictionary<string, object>
                    {
                        ["DesignPreset"] = Globals.Default.SelectedDesignPreset,
                        ["DesignMethod"] = Globals.Default.SelectedDesignMethod?.Value
                    });

                // isLangChange is false here, so neither collection setter reselects: both
                // selections start null, and no message is sent.
                LoadValues();
                // Unregister is called with the same channel name and key before Register, so an
                // earlier handler under that pair is cleared before this instance's handler is
                // added.
                Messenger.Default.Unregister("ChangeLanguageuserControlLoadConditionsSpecialStructuralWallViewModel", "OnLanguageChange");
                Messenger.Default.Register<bool>("ChangeLanguageuserControlLoadConditionsSpecialStructuralWallViewModel", OnLanguageReload, "OnLanguageChange");

                Logger.DebugAsync("userControlLoadConditionsSpecialStructuralWallViewModel initialized successfully");
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error initializing userControlLoadConditionsSpecialStructuralWallViewModel", ex,
                    new System.Collections.Generic.Dictionary<string, object>
                    {
                        ["DesignPreset"] = Globals.Default.SelectedDesignPreset,
                        ["DesignMethod"] = Globals.Default.SelectedDesignMethod?.Value
                    });
            }
        }

        /// <summary>
        /// Load when language is changed
        /// </summary>
        /// <param name="isLang"></param>
        public void OnLanguageReload(bool isLang)
        {
            try
            {
                Logger.DebugAsync("Language reload requested",
                    new System.Collections.Generic.Dictionary<string, object>
                    {
                        ["IsLanguageChange"] = isLang,
                        ["SelectedDesignPreset"] = Globals.Default.SelectedDesignPreset
                    });

                // Only the special structural wall preset reacts to the message; under other
                // presets the call does nothing beyond logging.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.SpecialStructuralWall)
                {
                    // The flag must be set before LoadValues, since both collection setters and
                    // the SelectedLoadCondition setter read it during the rebuild. Receiving false
                    // stores false and reloads nothing.
                    isLangChange = isLang;
                    if (isLangChange)
                    {
                        LoadValues();
                        // Cleared after the rebuild so later user selections send their message
                        // again. LoadValues swallows its own exceptions, so this line runs even
                        // when loading fails.
                        isLangChange = false;
                        Logger.DebugAsync("Language reload completed successfully");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in OnLanguageReload", ex,
                    new System.Collections.Generic.Dictionary<string, object>
                    {
                        ["IsLanguageChange"] = isLang,
                        ["SelectedDesignPreset"] = Globals.Default.SelectedDesignPreset
                    });
            }
        }

        /// <summary>
        /// Load Values for DropDowns
        /// </summary>
        private void LoadValues()
        {
            try
            {
                Logger.DebugAsync("Loading values for Special Structural Wall",
                    new System.Collections.Generic.Dictionary<string, object>
                    {
                        ["IsLanguageChange"] = isLangChange,
                        ["DesignPreset"] = Globals.Default.SelectedDesignPreset
                    });

                // Rebuilds the load-condition list from new lookups filtered to the four LRFD
                // values named here. Because the items are new instances, a reload must match the
                // old selection by Value in the setter.
                LoadConditions = new LoadCondition().GetLookups()
                               .Where(x => x.Value == (int)LoadConditions1.LRFD_EQ ||
                                         x.Value == (int)LoadConditions1.LRFD_LD ||
                                         x.Value == (int)LoadConditions1.LRFD_WIND ||
                                         x.Value == (int)LoadConditions1.LRFD_TOTAL).ToObservableCollection();

                // The design-class lookups are used unfiltered. If the load-condition lookup
                // throws, this line is skipped and the design-class list keeps its previous
                // contents, which are null on first load.
                DesignClass1 = new DesignClass1().GetLookups();
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error loading values", ex,
                    new System.Collections.Generic.Dictionary<string, object>
                    {
                        ["IsLanguageChange"] = isLangChange,
                        ["DesignPreset"] = Globals.Default.SelectedDesignPreset
                    });
            }
        }
        #endregion

        /// <summary>
        /// DefaultIndex
        /// </summary>
        public int DefaultIndex
        {
            get { return _defaultIndex; }
            set
            {
                try
                {
                    // Equal values are ignored, and a different value is stored without raising
                    // PropertyChanged.
                    if (_defaultIndex != value)
                    {
                        Logger.DebugAsync("DefaultIndex changing",
                            new System.Collections.Generic.Dictionary<string, object>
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
                        new System.Collections.Generic.Dictionary<string, object>
                        {
                            ["AttemptedValue"] = value,
                        });
                }
            }
        }

        /// <summary>
        /// ObservableCollection for List of Load Conditions
        /// </summary>
        public ObservableCollection<LoadCondition> LoadConditions
        {
            get
            {
                return _loadConditions;
            }
            set
            {
                try
                {
                    Logger.DebugAsync("Setting LoadConditions",
                        new System.Collections.Generic.Dictionary<string, object>
                        {
                            ["NewCount"] = value?.Count,
                            ["IsLanguageChange"] = isLangChange
                        });

                    // Storing the list first means a failure in the reselection below keeps the
                    // new list while skipping its PropertyChanged notification.
                    _loadConditions = value;
                    if (isLangChange)
                    {
                        // Reselects by Value, falling back to Value 1 when nothing was selected.
                        // Example: with the old Value 2 and an item with Value 2 in the new list,
                        // that item becomes selected; with no match the selection becomes null.
                        SelectedLoadCondition = LoadConditions.Where(a => a.Value == (SelectedLoadCondition is not null ? SelectedLoadCondition.Value : 1))
                                                            .Select(a => a).FirstOrDefault();
                    }
                    RaisePropertyChanged("LoadConditions");
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting LoadConditions", ex,
                        new System.Collections.Generic.Dictionary<string, object>
                        {
                            ["ItemCount"] = value?.Count,
                            ["IsLanguageChange"] = isLangChange
                        });
                }
            }
        }

        /// <summary>
        /// DataContext for Selected Load Condition
        /// </summary>
        public LoadCondition SelectedLoadCondition
        {
            get
            {
                return _selectedLoadCondition;
            }
            set
            {
                try
                {
                    Logger.DebugAsync("SelectedLoadCondition changing",
                        new System.Collections.Generic.Dictionary<string, object>
                        {
                            ["OldValue"] = _selectedLoadCondition?.Value,
                            ["NewValue"] = value?.Value,
                            ["IsLanguageChange"] = isLangChange
                        });

                    // After storing, bindings are notified and the value, null included, is copied
                    // to the business singleton before any message is considered.
                    _selectedLoadCondition = value;
                    RaisePropertyChanged("SelectedLoadCondition");
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedLoadCondition = value;

                    // Skipped while isLangChange is true, so a reselection made during a reload is
                    // not sent under "SelectedLoadConditionforSSW".
                    if (!isLangChange)
                    {
                        Messenger.Default.Send<PIRSelectedLoadCondition1>(new PIRSelectedLoadCondition1()
                        {
                            SelectedLoadCondition = value
                        }, "SelectedLoadConditionforSSW");
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting SelectedLoadCondition", ex,
                        new System.Collections.Generic.Dictionary<string, object>
                        {
                            ["AttemptedValue"] = value?.Value,
                            ["IsLanguageChange"] = isLangChange
                        });
                }
            }
        }

        /// <summary>
        /// ObservableCollection for Design Class1
        /// </summary>
        public ObservableCollection<DesignClass1> DesignClass1
        {
            // Bound list of design classes, rebuilt in full by LoadValues on construction and on
            // each language reload.
            get
            {
                return _designClass1;
            }
            set
            {
                try
                {
                    Logger.DebugAsync("Setting DesignClass1",
                        new System.Collections.Generic.Dictionary<string, object>
                        {
                            ["NewCount"] = value?.Count,
                            ["IsLanguageChange"] = isLangChange
                        });

                    // Stored before reselection, so an exception there keeps the new list but
                    // skips PropertyChanged for DesignClass1.
                    _designClass1 = value;
                    if (isLangChange)
                    {
                        // Matches the old selection by Value, or DesignClass1s.I_Buildings1 when
                        // nothing was selected. Example: if the old selection's Value is 4 and the
                        // rebuilt list holds an item with Value 4, that new item is selected;
                        // otherwise the selection becomes null.
                        SelectedDesignClass1 = DesignClass1.Where(a => a.Value == (SelectedDesignClass1 is not null ? SelectedDesignClass1.Value : (int)DesignClass1s.I_Buildings1))
                                                            .Select(a => a).FirstOrDefault();
                    }
                    RaisePropertyChanged("DesignClass1");
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting DesignClass1", ex,
                        new System.Collections.Generic.Dictionary<string, object>
                        {
                            ["ItemCount"] = value?.Count,
                            ["IsLanguageChange"] = isLangChange
                        });
                }
            }
        }

        /// <summary>
        /// DataContext for Selected DesignClass1
        /// </summary>
        public DesignClass1 SelectedDesignClass1
        {
            get
            {
                return _selectedDesignClass1;
            }
            set
            {
                try
                {
                    Logger.DebugAsync("SelectedDesignClass1 changing",
                        new System.Collections.Generic.Dictionary<string, object>
                        {
                            ["OldValue"] = _selectedDesignClass1?.Value,
                            ["NewValue"] = value?.Value,
                        });

                    // Unlike the load-condition setter, this one ignores isLangChange and sends no
                    // message; it only notifies bindings and copies the value to the business
                    // singleton.
                    _selectedDesignClass1 = value;
                    RaisePropertyChanged("SelectedDesignClass1");
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedDesignClass1 = value;
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting SelectedDesignClass1", ex,
                        new System.Collections.Generic.Dictionary<string, object>
                        {
                            ["AttemptedValue"] = value?.Value,
                        });
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Initialized with an empty handler so raising it never meets a null delegate.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = (a, b) => { };
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public bool HasErrors
        {
            get
            {
                try
                {
                    // ErrorsPresent is true only for a non-empty list, while the returned
                    // PropertyErrorsPresent is true for any non-null list. Example: a single key
                    // with an empty list reports false to Globals yet returns true.
                    bool hasAnyErrors = this.ErrorsPresent();

                    Logger.DebugAsync("Checking for errors",
                        new System.Collections.Generic.Dictionary<string, object>
                        {
                            ["ErrorsPresent"] = hasAnyErrors,
                            ["PropertyErrorCount"] = _PropertyErrors.Count,
                            ["ErroredProperties"] = string.Join(", ",
                                _PropertyErrors.Keys.Where(k => _PropertyErrors[k]?.Count > 0))
                        });

                    // Each read also pushes the ErrorsPresent result to Globals for the LRFD
                    // condition type, so the getter has a side effect.
                    Globals.OnErrorsAndWarningsChanged(DesignConditionTypes.LRFD, hasAnyErrors);
                    return this.PropertyErrorsPresent();
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Unexpected error in HasErrors property", ex);
                    // Exceptions while checking are logged and treated as no errors.
                    return false;
                }
            }
        }

        public IEnumerable GetErrors(String propertyName)
        {
            // A property with no entry yields null, not an empty list; a known name returns the
            // stored list itself.
            if (_PropertyErrors.ContainsKey(propertyName))
            {
                return _PropertyErrors[propertyName];
            }
            return null;
        }
        /// <summary>
        /// True as soon as any stored list is non-null and non-empty; false for an empty
        /// dictionary.
        /// </summary>
        private bool ErrorsPresent()
        {
            var errorExists = false;
            foreach (List<string> key in this._PropertyErrors.Values)
            {
                if (key is not null && key.Count > 0)
                {
                    errorExists = true;
                    break;
                }
            }
            return errorExists;
        }
        /// <summary>
        /// True as soon as any stored list is non-null, empty lists included; false for an empty
        /// dictionary.
        /// </summary>
        private bool PropertyErrorsPresent()
        {
            var errorExists = false;
            foreach (string key in this._PropertyErrors.Keys)
            {
                if (_PropertyErrors[key] is not null)
                {
                    errorExists = true;
                    break;
                }
            }
            return errorExists;
        }
    }
}
