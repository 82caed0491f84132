/*
 * Supplies the load-condition dropdown for the special moment frame preset and keeps the chosen
 * condition in step with the SpecialMomentFrame business singleton. The constructor fills
 * LoadConditions once and subscribes OnLanguageReload to a language-change message. On a reload,
 * the isLangChange flag is raised around LoadValues, so the LoadConditions setter picks the
 * matching item from the new list and the SelectedLoadCondition setter skips its broadcast. Each
 * selection change is written to the business object and, outside a reload, sent as a
 * PIRSelectedLoadCondition1 message. Errors are reported through INotifyDataErrorInfo from the
 * _PropertyErrors dictionary.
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
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Logging.Interfaces;

namespace DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.LoadConditions.SpecialMomentFrame
{
    /// <summary>
    /// View Model for LoadConditionsSpecialMomentFrame.
    /// </summary>
    public class userControlLoadConditionsSpecialMomentFrameViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        /// <summary>
        /// Declarations
        /// </summary>
        bool isLangChange;
        /// <summary>
        /// Backing value for DefaultIndex, whose setter stores a change without raising
        /// PropertyChanged.
        /// </summary>
        int _defaultIndex;
        ObservableCollection<LoadCondition> _loadConditions;
        LoadCondition _selectedLoadCondition;
        /// <summary>
        /// Maps a property name to its list of error messages. A key may hold a null list or an
        /// empty one, and the two presence checks below treat these cases differently.
        /// </summary>
        private ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();

        #region Constructor
        public userControlLoadConditionsSpecialMomentFrameViewModel(IApplicationLogger logger)
            :base(logger)
        {
            // Any exception during setup is logged and swallowed, so the instance is still created
            // even if LoadConditions was not filled or the language handler was not registered.
            try
            {
                Logger.DebugAsync("Initializing userControlLoadConditionsSpecialMomentFrameViewModel",
                    new System.Collections.Generic.Dictionary<string, object>
                    {
                        ["DesignPreset"] = Globals.Default.SelectedDesignPreset,
                        ["DesignMethod"] = Globals.Default.SelectedDesignMethod?.Value
                    });

                // The first load runs while isLangChange is still false, so the LoadConditions
                // setter does not reselect, SelectedLoadCondition stays null and no selection
                // message is sent.
                LoadValues();
                // The same channel name and key are passed to Unregister before Register, so a
                // handler left under that pair by an earlier instance is removed before this
                // instance's OnLanguageReload is added.
                Messenger.Default.Unregister("ChangeLanguageuserControlLoadConditionsSpecialMomentFrameViewModel", "OnLanguageChange");
                Messenger.Default.Register<bool>("ChangeLanguageuserControlLoadConditionsSpecialMomentFrameViewModel", OnLanguageReload, "OnLanguageChange");

                Logger.DebugAsync("userControlLoadConditionsSpecialMomentFrameViewModel initialized successfully");
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error initializing userControlLoadConditionsSpecialMomentFrameViewModel", ex,
                    new System.Collections.Generic.Dictionary<string, object>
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
                    new System.Collections.Generic.Dictionary<string, object>
                    {
                        ["IsLanguageChange"] = isLang,
                        ["SelectedDesignPreset"] = Globals.Default.SelectedDesignPreset
                    });

                // The message is acted on only while the special moment frame preset is selected;
                // for any other preset the flag and the list are left unchanged.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.SpecialMomentFrame)
                {
                    // isLangChange must be true before LoadValues runs, because the LoadConditions
                    // and SelectedLoadCondition setters read it to reselect by value and to hold
                    // back the outgoing message. Receiving false stores false and reloads nothing.
                    isLangChange = isLang;
                    if (isLangChange)
                    {
                        LoadValues();
                        // Resetting the flag returns the setters to normal behaviour, so later
                        // selections are broadcast again. LoadValues catches its own exceptions,
                        // so this reset still runs if loading fails.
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

        private void LoadValues()
        {
            try
            {
                Logger.DebugAsync("Loading values for Special Moment Frame",
                    new System.Collections.Generic.Dictionary<string, object>
                    {
                        ["IsLanguageChange"] = isLangChange,
                        ["DesignPreset"] = Globals.Default.SelectedDesignPreset
                    });

                // A new lookup list is built on each call, keeping only the four LRFD conditions
                // named here, and is assigned through the property so its setter runs. The list
                // holds new item instances, so during a reload the setter must find the old
                // selection again by Value.
                LoadConditions = new LoadCondition().GetLookups()
                               .Where(x => x.Value == (int)LoadConditions1.LRFD_EQ ||
                                         x.Value == (int)LoadConditions1.LRFD_LD ||
                                         x.Value == (int)LoadConditions1.LRFD_WIND ||
                                         x.Value == (int)LoadConditions1.LRFD_TOTAL).ToObservableCollection();
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error loading values for Special Moment Frame", ex,
                    new System.Collections.Generic.Dictionary<string, object>
                    {
                        ["IsLanguageChange"] = isLangChange,
                        ["DesignPreset"] = Globals.Default.SelectedDesignPreset
                    });
            }
        }
        #endregion

        /// <summary>
        /// Public Members of the View Model 
        /// </summary>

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
                    // Equal values are ignored. A different value is stored but no PropertyChanged
                    // is raised, so a bound control is not told of the change.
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

                    // The field is assigned before any reselection. If reselection throws, for
                    // example on a null list during a reload, the new list stays stored but the
                    // PropertyChanged call below is skipped.
                    _loadConditions = value;
                    if (isLangChange)
                    {
                        // Finds the item whose Value equals the old selection's Value, or equals 1
                        // when nothing was selected. Example: the old selection has Value 3 and
                        // the new list holds an item with Value 3, so that new instance becomes
                        // selected; if no item matches, the selection becomes null.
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

                    // The order is store, notify bindings, copy to the business singleton, then
                    // broadcast. The business object receives every value, null included, even
                    // during a reload.
                    _selectedLoadCondition = value;
                    RaisePropertyChanged("SelectedLoadCondition");
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedLoadCondition = value;

                    // The message under "SelectedLoadConditionforSMF" is skipped while
                    // isLangChange is true, so listeners hear only of selections made outside a
                    // reload.
                    if (!isLangChange)
                    {
                        Messenger.Default.Send<PIRSelectedLoadCondition1>(new PIRSelectedLoadCondition1()
                        {
                            SelectedLoadCondition = value
                        }, "SelectedLoadConditionforSMF");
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

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Starts with an empty handler so the event is never null when raised.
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
                    // ErrorsPresent counts only non-empty lists, but the value returned below
                    // comes from PropertyErrorsPresent, which counts any non-null list. Example:
                    // one key holding an empty list sends false to Globals but returns true as
                    // HasErrors.
                    bool hasAnyErrors = this.ErrorsPresent();

                    Logger.DebugAsync("Checking for errors",
                        new System.Collections.Generic.Dictionary<string, object>
                        {
                            ["ErrorsPresent"] = hasAnyErrors,
                            ["PropertyErrorCount"] = _PropertyErrors.Count,
                            ["ErroredProperties"] = string.Join(", ",
                                _PropertyErrors.Keys.Where(k => _PropertyErrors[k]?.Count > 0))
                        });

                    // Each read of HasErrors also reports the result to Globals under the LRFD
                    // design condition type, so reading the property has a side effect.
                    Globals.OnErrorsAndWarningsChanged(DesignConditionTypes.LRFD, hasAnyErrors);
                    return this.PropertyErrorsPresent();
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Unexpected error in HasErrors property", ex);
                    // Any failure while checking is logged and reported as no errors.
                    return false;
                }
            }
        }

        public IEnumerable GetErrors(String propertyName)
        {
            // Returns the stored list for a known property name; a name with no entry gives null
            // rather than an empty sequence.
            if (_PropertyErrors.ContainsKey(propertyName))
            {
                return _PropertyErrors[propertyName];
            }
            return null;
        }
        /// <summary>
        /// Stops at the first list that is non-null and holds at least one message; an empty
        /// dictionary gives false.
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
        /// Stops at the first key whose list is not null, even if that list is empty; an empty
        /// dictionary gives false.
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
