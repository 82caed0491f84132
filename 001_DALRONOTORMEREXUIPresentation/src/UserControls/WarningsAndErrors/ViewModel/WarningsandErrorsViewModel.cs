/*
 * Collects warnings and errors from several messenger channels and merges them into one numbered
 * ErrorsAndWarnings collection for the view. Condition payloads (load, installation and
 * geometric), widget warnings and user messages are kept in separate fields. BuildErrorMessages
 * flattens them in a fixed order, then sends the result and copies it onto the rectangular slab,
 * CMU wall and base-mounted business objects. A language change rebuilds with isLangChange set,
 * which re-localizes each stored key and writes the new text back into the stored items. Most
 * handlers run under one static lock; user messages are applied on the dispatcher, editing the
 * collection in place.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Threading;
using BusinessObjects.Messages.ErrorMessage;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Utility;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.WarningsAndErrors.ViewModel
{
    /// <summary>
    /// Keeps per-source message state and republishes the merged list whenever any source changes.
    /// </summary>
    public class WarningsandErrorsViewModel : LoggingViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Read by BuildErrorMessages to choose between re-localizing stored keys and reusing
        /// stored text; it is true only for the duration of one rebuild.
        /// </summary>
        private bool isLangChange = false;
        /// <summary>
        /// Static, so every instance of this view model shares one lock around the stored message
        /// fields.
        /// </summary>
        private readonly static object objectLock = new object();

        /// <summary>
        /// Starts with an empty delegate, so RaisePropertyChanged can invoke it with no null check.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        /// <summary>
        /// Creates empty stores, then wires each messenger token to its handler.
        /// </summary>
        public WarningsandErrorsViewModel(IApplicationLogger logger)
            : base(logger)
        {
            _InstallationConditionErrors = new ConcurrentDictionary<string, List<string>>();
            _LoadConditionErrors = new ConcurrentDictionary<string, List<string>>();
            _GeometricConditionErrors = new ConcurrentDictionary<string, List<string>>();
            Warnings = new ObservableCollection<Warnings>();
            _RandomErrorMessages = new ObservableCollection<RandomErrorMessage>();
            ErrorsAndWarnings = new ObservableCollection<Warnings>();
            // Each Register is preceded by an Unregister with the same token (and context where
            // one is given). This clears any earlier handler under that token before this instance
            // registers.
            Messenger.Default.Unregister("OnWarningsAndErrorsReceivedAlex");
            Messenger.Default.Unregister("OnErrorMessagesReceivedRobin");
            Messenger.Default.Register<WarningsAndErrorsMessage>("OnWarningsAndErrorsReceivedAlex", OnWarningsAndErrorsReceived);
            Messenger.Default.Register<ErrorMessages>("OnErrorMessagesReceivedRobin", OnErrorMessagesReceived);
            Messenger.Default.Unregister(nameof(OnRandomErrorMessagesReceived), MessengerRegistrationContext.Default);
            Messenger.Default.Register<RandomErrorMessage>(nameof(OnRandomErrorMessagesReceived), OnRandomErrorMessagesReceived, MessengerRegistrationContext.Default);
            Messenger.Default.Unregister(nameof(OnCBPRectangularSlabResultMessageReceived), "CBPCalculationCompleted");
            Messenger.Default.Register<RectangularSlabBusinessObject>(nameof(OnCBPRectangularSlabResultMessageReceived), OnCBPRectangularSlabResultMessageReceived, "CBPCalculationCompleted");
            Messenger.Default.Unregister("ChangeLanguageErrorandwarningsRegister", "OnLanguageChange");
            Messenger.Default.Register<bool>("ChangeLanguageErrorandwarningsRegister", OnLanguageReload, "OnLanguageChange");
        }

        /// <summary>
        /// A true argument triggers a full rebuild in localized mode; a false argument only stores
        /// false and does nothing else.
        /// </summary>
        public void OnLanguageReload(bool isLang) 
        {
            isLangChange = isLang;
            if (isLangChange)
            {
                BuildErrorMessages();
                // Reset after the rebuild so later rebuilds from other handlers reuse the
                // already-localized text instead of looking up keys again.
                isLangChange = false;
            }
            
        }

        /// <summary>
        /// Forwards the error payload carried on the slab's design object to the common error
        /// handler.
        /// </summary>
        private void OnCBPRectangularSlabResultMessageReceived(RectangularSlabBusinessObject obj)

        {
            OnErrorMessagesReceived(obj.design.ErrorMessage);
            return;
        }

        /// <summary>
        /// Replaces one condition category with the payload's dictionaries, chosen by
        /// ErrorMessageType, then rebuilds the whole list. Other categories keep their last values.
        /// </summary>
        private void OnErrorMessagesReceived(ErrorMessages obj)
        {
            try
            {
                lock (objectLock)
                {
                    switch (obj.ErrorMessageType)
                    {
                        case ErrorMessageType.InstallationCondition:
                            // Each category keeps both the plain dictionary and the nested
                            // dictionary; BuildErrorMessages reads only the nested one.
                            _InstallationConditionErrors = obj.ErrorMessage;
                            _InstallationConditionErrorsPIR = obj.ErrorMessagePIR;
                            break;
                        case ErrorMessageType.GeomatricCondition:
                            _GeometricConditionErrors = obj.ErrorMessage;
                            _GeometricConditionErrorsPIR = obj.ErrorMessagePIR;
                            break;
                        case ErrorMessageType.LoadCondition:
                            _LoadConditionErrors = obj.ErrorMessage;
                            _LoadConditionErrorsPIR = obj.ErrorMessagePIR;
                            break;
                        // CBPCalculation stores nothing and only causes a rebuild with the current
                        // data.
                        case ErrorMessageType.CBPCalculation:
                            break;
                    }
                    // Runs inside the lock so the rebuild reads a consistent set of category
                    // fields.
                    BuildErrorMessages();
                }
            }
            catch (Exception exp) { Logger.ErrorAsync("Error on errorMessages received", exp, null); }
        }


        /// <summary>
        /// Replaces the whole widget warning list with the payload, numbering entries from 1.
        /// WarningsAndErrorsKeys is indexed in parallel with WarningsAndErrors, so it needs at
        /// least as many items.
        /// </summary>
        private void OnWarningsAndErrorsReceived(WarningsAndErrorsMessage obj)
        {
            try
            {
                lock (objectLock)
                {
                    // A new collection, not a cleared one, so widget warnings from earlier
                    // messages never carry over.
                    Warnings = new ObservableCollection<Warnings>();
                    for (int i = 0; i < obj.WarningsAndErrors.Count(); i++)
                    {
                        // With no parameter dictionary, each warning gets an empty parameter list,
                        // so the localized rebuild can always read Errorparamters.Count.
                        if (obj.WarningsAndErrorsParametersList == null)
                        {
                            Warnings.Add(new Warnings
                            {
                                Number = i + 1,
                                Value = obj.WarningsAndErrors[i],
                                Key = obj.WarningsAndErrorsKeys[i],
                                Errorparamters = new List<string>()
                            });
                        }
                        else
                        {
                            // Parameters are looked up by the warning's key. An empty dictionary
                            // or a missing key gives an empty list. For example, key "K1" with
                            // {"K1": ["5 Unit"]} gets ["5 Unit"].
                            Warnings.Add(new Warnings
                            {
                                Number = i + 1,
                                Value = obj.WarningsAndErrors[i],
                                Key = obj.WarningsAndErrorsKeys[i],
                                Errorparamters = obj.WarningsAndErrorsParametersList.Count == 0 ? new List<string>() : obj.WarningsAndErrorsParametersList.ContainsKey(obj.WarningsAndErrorsKeys[i]) ? obj.WarningsAndErrorsParametersList[obj.WarningsAndErrorsKeys[i]] : new List<string>()
                            });
                        }
                    }
                    // Rebuilds so the new widget warnings are merged with every other source.
                    BuildErrorMessages();
                }
            }
            catch (Exception exp) { Logger.ErrorAsync("Error on warningsAndErrors received", exp, null); }
        }

        /// <summary>
        /// user error messages
        /// </summary>
        /// <param name="obj"></param>
        private void OnRandomErrorMessagesReceived(RandomErrorMessage obj)
        {
            // Queued on the application dispatcher at Background priority, so the bound collection
            // changes on the UI thread and the caller does not wait.
            Application.Current.Dispatcher.BeginInvoke((Action)(() =>
            {
                try
                {
                    // Unlike the other handlers, this edits ErrorsAndWarnings in place rather than
                    // calling BuildErrorMessages. The message is still stored in
                    // _RandomErrorMessages, so the next full rebuild includes it.
                    lock (objectLock)
                    {
                        // A message whose key is already present replaces the old one: the old
                        // entry is removed from both the stored list and the displayed list.
                        var existingMessage = _RandomErrorMessages.FirstOrDefault(T => T.Key == obj.Key);
                        if (existingMessage != null)
                        {
                            _RandomErrorMessages.Remove(existingMessage);
                            var existingErrorandwarning = ErrorsAndWarnings.FirstOrDefault(T => T.Key == obj.Key);
                            ErrorsAndWarnings.Remove(existingErrorandwarning);
                        }

                        // A blank Value therefore only removes a message. For example, key "K"
                        // with value "" deletes any "K" entry and adds nothing.
                        if (!string.IsNullOrWhiteSpace(obj.Value))
                        {
                            _RandomErrorMessages.Add(obj);
                            // Numbered one past the current count; the final Number() call
                            // renumbers everything anyway.
                            var warn = new Warnings { Key = obj.Key, Value = obj.Value, Number = ErrorsAndWarnings.Count + 1 };
                            ErrorsAndWarnings.Add(warn);
                        }

                        // For a CMU wall whose design is valid, a leading invalid-design or
                        // temperature-range entry is removed.
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.MasonryCMUWall && MasonryCMUWall.Instance._CMUWallBusinessObject.IsDesignValid)
                        {
                            if (ErrorsAndWarnings?.Count > 0)
                            {
                                if (ErrorsAndWarnings.Count > 0)
                                {
                                    // The entry removed is the first one with the "Invalid design"
                                    // text, or else the first with the temperature-range key.
                                    // Removal happens only when the list's first entry matches
                                    // either test. For example, ["Invalid design", X] becomes [X];
                                    // [X, "Invalid design"] is left as is.
                                    var errorAndWarning = ErrorsAndWarnings.FirstOrDefault(T => T.Value == "Invalid design");
                                    if (errorAndWarning == null)
                                    {
                                        errorAndWarning = ErrorsAndWarnings.FirstOrDefault(T => T.Key == "MasonryTempServiceRangeLimitErrorMessage");
                                    }
                                    if (ErrorsAndWarnings[0].Value == "Invalid design" || ErrorsAndWarnings[0].Key == "MasonryTempServiceRangeLimitErrorMessage")
                                    {
                                        ErrorsAndWarnings.Remove(errorAndWarning);
                                    }
                                }
                            }
                        }
                        // For CMU walls, the displayed list is reduced to one entry per key.
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.MasonryCMUWall)
                        {
                            if (ErrorsAndWarnings?.Count > 0)
                            {
                                // Keeps the first entry of each non-blank key in list order;
                                // entries with a null or blank key are dropped entirely.
                                var uniqueErrors = ErrorsAndWarnings
                                .Where(x => !string.IsNullOrWhiteSpace(x.Key))
                                .GroupBy(x => x.Key)
                                .Select(g => g.First())
                                .ToList();
                                ErrorsAndWarnings.Clear();
                                foreach (var item in uniqueErrors)
                                {
                                    ErrorsAndWarnings.Add(item);
                                }

                                // When a hole-location warning is present, only it and entries
                                // keyed "InvalidDesign" stay visible.
                                if (ErrorsAndWarnings.FirstOrDefault(T => T.Key == "HoleLocationWarning") != null)
                                {
                                    var errorsToRemove = ErrorsAndWarnings.Where(T => T.Key != "HoleLocationWarning" && T.Key != "InvalidDesign").ToList();
                                    foreach (var item in errorsToRemove)
                                    {
                                        ErrorsAndWarnings.Remove(item);
                                    }
                                }
                            }
                        }
                        // The setter raises PropertyChanged even for the same reference, so this
                        // self-assignment notifies bindings after the in-place edits.
                        ErrorsAndWarnings = ErrorsAndWarnings;
                        // Closes the gaps left by removals. For example, numbers 1, 3, 4 become 1,
                        // 2, 3.
                        if (ErrorsAndWarnings.Count > 0)
                        {
                            Number();
                        }
                        // Broadcasts the collection and updates the global has-warnings flag, as
                        // BuildErrorMessages does at its end.
                        Messenger.Default.Send(ErrorsAndWarnings);
                        Globals.OnErrorsAndWarningsChanged(DesignConditionTypes.WarningsandErrors, ErrorsAndWarnings.Count > 0);
                        // Only the base-mounted design receives the collection here; the slab and
                        // CMU wall objects are updated on the next full rebuild.
                        if (ErrorsAndWarnings != null && BaseMounted.Instance._baseMountedBusinessObject != null && BaseMounted.Instance._baseMountedBusinessObject.design != null)
                        {
                            BaseMounted.Instance._baseMountedBusinessObject.design.ErrorsAndWarnings = ErrorsAndWarnings;
                        }
                    }
                }
                catch (Exception exp) { Logger.ErrorAsync("Error on randomErrorMessages received", exp, null); }
            }),
            DispatcherPriority.Background);
        }

        /// <summary>
        /// Turns a widget parameter such as "12 Unit" into "12 " plus the text of the
        /// LocalizedTexts property named Unit. Tokens after the second are dropped, and a single
        /// token is returned unchanged.
        /// </summary>
        private string convertParamsToLocalizedParams(string parameters)
        {
            // Splits on single spaces, so two spaces in a row produce an empty second token.
            string[] elements = parameters.Split(new char[] { ' ' });

            if (elements.Length > 1)
            {

                // If no LocalizedTexts property has that name, GetProperty returns null and the
                // call throws; the exception reaches the catch in BuildErrorMessages.
                var value = typeof(LocalizedTexts).GetProperty(elements[1]).GetGetMethod().Invoke(LocalizedTexts.LocalizedText, null);
                elements[1] = value.ToString();
                return elements[0] + " " + elements[1];

            }

            return elements[0];
        }


        /// <summary>
        /// Falls back from message lookup to a LocalizedTexts property named by the key. A null key
        /// or a missing property returns an empty string.
        /// </summary>
        private string convertParamsToLocalizedKeys(string Key)
        {
            object value = string.Empty;
            if (Key != null)
            {
                PropertyInfo p = typeof(LocalizedTexts).GetProperty(Key);
                if (p != null)
                {
                    // Invoked on the LocalizedTexts.LocalizedText instance, so the text follows
                    // that object's current culture.
                    value = typeof(LocalizedTexts).GetProperty(Key).GetGetMethod().Invoke(LocalizedTexts.LocalizedText, null);
                }

            }

            return value.ToString();
        }

        /// <summary>
        /// Builds a fresh list in a fixed order: load, installation and geometric conditions, then
        /// slab and CMU wall calculation errors, widget warnings and user messages. The number
        /// counter is shared across all sections, so numbering runs straight through. The list then
        /// replaces ErrorsAndWarnings.
        /// </summary>
        private void BuildErrorMessages()
        {
            try
            {
                ObservableCollection<Warnings> _errorsAndWarnings = new ObservableCollection<Warnings>();
                int number = 0;

                #region Load condition - common
                // Each outer value is an inner dictionary whose entries are named "Keys", "Values"
                // or "Parameters"; only the first item of each list is used as key or text.
                if (_LoadConditionErrorsPIR != null)
                {
                    // Counts every outer entry, including null or empty ones, so ElementAt(s)
                    // reaches the same entry the foreach is on.
                    int s = 0;
                    foreach (Dictionary<string, List<string>> item in _LoadConditionErrorsPIR.Values)
                    {
                        if (item != null && item.Count > 0)
                        {
                            string errors = string.Empty;
                            string Key = string.Empty;
                            foreach (var LoadConditionError in item)
                            {

                                // The inner entries are read in the dictionary's enumeration
                                // order, and the branches depend on that order.
                                if (isLangChange)
                                {


                                    // In localized mode, "Keys" must come before "Parameters": it
                                    // sets the key and loads the localized template that the
                                    // "Parameters" step then formats.
                                    if (LoadConditionError.Key == "Keys" && LoadConditionError.Value != null && LoadConditionError.Value.Count > 0)
                                    {
                                        Key = LoadConditionError.Value[0];
                                        errors = LocalizationMessages.LoadSelectedLocalizedErrorMessages(Globals.Default.CurrentCulture, LoadConditionError.Value[0]);

                                    }


                                    if (LoadConditionError.Key == "Parameters" && LoadConditionError.Value != null && LoadConditionError.Value.Count > 0)
                                    {

                                        List<string> arguments = LoadConditionError.Value;
                                        // Fills placeholders with one to four arguments; with more
                                        // than four, the unformatted template is added. For
                                        // example, "Value {0} exceeds {1}" with ["5", "3"] gives
                                        // "Value 5 exceeds 3".
                                        switch (arguments.Count)
                                        {
                                            case 1:
                                                errors = string.Format(errors, arguments[0]);
                                                break;
                                            case 2:
                                                errors = string.Format(errors, arguments[0], arguments[1]);
                                                break;
                                            case 3:
                                                errors = string.Format(errors, arguments[0], arguments[1], arguments[2]);
                                                break;
                                            case 4:
                                                errors = string.Format(errors, arguments[0], arguments[1], arguments[2], arguments[3]);
                                                break;
                                        }
                                        // In localized mode, an entry is added only when a
                                        // non-empty "Parameters" list is present; a key with no
                                        // parameters adds nothing.
                                        _errorsAndWarnings.Add(new Warnings { Number = ++number, Value = errors, Key = Key });
                                        // Overwrites the first item of the first list in the same
                                        // inner dictionary with the formatted text, so that stored
                                        // data now holds the localized string.
                                        _LoadConditionErrorsPIR.Values.ElementAt(s).Values.ElementAt(0).RemoveAt(0);
                                        _LoadConditionErrorsPIR.Values.ElementAt(s).Values.ElementAt(0).Insert(0, errors);
                                    }

                                }
                                else
                                {
                                    // In normal mode, "Values" must come before "Keys": the text
                                    // is captured first, and "Keys" then adds it. For example,
                                    // {"Values": ["Load too high"], "Keys": ["LoadErr"]} adds one
                                    // entry; with "Keys" first, errors is still empty and nothing
                                    // is added.
                                    if (LoadConditionError.Key == "Keys" && LoadConditionError.Value != null && LoadConditionError.Value.Count > 0)
                                    {
                                        Key = LoadConditionError.Value[0];
                                        if (errors != string.Empty)
                                        {
                                            _errorsAndWarnings.Add(new Warnings { Number = ++number, Value = errors, Key = Key });
                                        }
                                    }
                                    if (LoadConditionError.Key == "Values" && LoadConditionError.Value != null && LoadConditionError.Value.Count > 0)
                                    {
                                        errors = LoadConditionError.Value[0];
                                    }
                                }
                            }
                        }
                        // Incremented outside the null/empty check so positions stay aligned with
                        // ElementAt.
                        s++;
                    }
                }
                #endregion

                #region InstallationCondition - Common
                // Same two-mode handling as the load section, using k as the position counter.
                if (_InstallationConditionErrorsPIR != null)
                {
                    int k = 0;
                    foreach (Dictionary<string, List<string>> item in _InstallationConditionErrorsPIR.Values)
                    {
                        if (item != null && item.Count > 0)
                        {
                            string errors = string.Empty;
                            string Key = string.Empty;
                            foreach (var InstallationConditionErrors in item)
                            {
                                // Localized mode needs "Keys" before "Parameters", just as in the
                                // load section.
                                if (isLangChange)
                                {

                                    if (InstallationConditionErrors.Key == "Keys" && InstallationConditionErrors.Value != null && InstallationConditionErrors.Value.Count > 0)
                                    {
                                        Key = InstallationConditionErrors.Value[0];
                                        errors = LocalizationMessages.LoadSelectedLocalizedErrorMessages(Globals.Default.CurrentCulture, InstallationConditionErrors.Value[0]);

                                    }



                                    if (InstallationConditionErrors.Key == "Parameters" && InstallationConditionErrors.Value != null && InstallationConditionErrors.Value.Count > 0)
                                    {

                                        List<string> arguments = InstallationConditionErrors.Value;
                                        switch (arguments.Count)
                                        {
                                            case 1:
                                                errors = string.Format(errors, arguments[0]);
                                                break;
                                            case 2:
                                                errors = string.Format(errors, arguments[0], arguments[1]);
                                                break;
                                            case 3:
                                                errors = string.Format(errors, arguments[0], arguments[1], arguments[2]);
                                                break;
                                            case 4:
                                                errors = string.Format(errors, arguments[0], arguments[1], arguments[2], arguments[3]);
                                                break;
                                        }
                                        _errorsAndWarnings.Add(new Warnings { Number = ++number, Value = errors, Key = Key });
                                        // Writes the formatted text back into the first list of
                                        // this inner dictionary.
                                        _InstallationConditionErrorsPIR.Values.ElementAt(k).Values.ElementAt(0).RemoveAt(0);
                                        _InstallationConditionErrorsPIR.Values.ElementAt(k).Values.ElementAt(0).Insert(0, errors);

                                    }
                                }
                                else
                                {

                                    // Normal mode needs "Values" before "Keys", or the entry is
                                    // skipped.
                                    if (InstallationConditionErrors.Key == "Keys" && InstallationConditionErrors.Value != null && InstallationConditionErrors.Value.Count > 0)
                                    {
                                        Key = InstallationConditionErrors.Value[0];
                                        if (errors != string.Empty)
                                        {
                                            _errorsAndWarnings.Add(new Warnings { Number = ++number, Value = errors, Key = Key });
                                        }
                                    }
                                    if (InstallationConditionErrors.Key == "Values" && InstallationConditionErrors.Value != null && InstallationConditionErrors.Value.Count > 0)
                                    {
                                        errors = InstallationConditionErrors.Value[0];
                                    }

                                }
                            }
                        }
                        k++;
                    }
                }
                #endregion

                #region geometric - common
                // Same two-mode handling again for geometric conditions, positioned by m.
                if (_GeometricConditionErrorsPIR != null)
                {
                    int m = 0;
                    foreach (Dictionary<string, List<string>> item in _GeometricConditionErrorsPIR.Values)
                    {
                        if (item != null && item.Count > 0)
                        {
                            string errors = string.Empty;
                            string Key = string.Empty;
                            foreach (var LoadConditionError in item)
                            {
                                if (isLangChange)
                                {

                                    #region common - plate

                                    if (LoadConditionError.Key == "Keys" && LoadConditionError.Value != null && LoadConditionError.Value.Count > 0)
                                    {
                                        Key = LoadConditionError.Value[0];
                                        errors = LocalizationMessages.LoadSelectedLocalizedErrorMessages(Globals.Default.CurrentCulture, LoadConditionError.Value[0]);
                                    }
                                    #region Common - Plate - Errors

                                    if (LoadConditionError.Key == "Parameters" && LoadConditionError.Value != null && LoadConditionError.Value.Count > 0)
                                    {
                                        List<string> arguments = LoadConditionError.Value;
                                        switch (arguments.Count)
                                        {
                                            case 1:
                                                errors = string.Format(errors, arguments[0]);
                                                break;
                                            case 2:
                                                errors = string.Format(errors, arguments[0], arguments[1]);
                                                break;
                                            case 3:
                                                errors = string.Format(errors, arguments[0], arguments[1], arguments[2]);
                                                break;
                                            case 4:
                                                errors = string.Format(errors, arguments[0], arguments[1], arguments[2], arguments[3]);
                                                break;
                                        }
                                        // The localized geometric message is appended and then
                                        // stored back at position m.
                                        _errorsAndWarnings.Add(new Warnings { Number = ++number, Value = errors, Key = Key });
                                        _GeometricConditionErrorsPIR.Values.ElementAt(m).Values.ElementAt(0).RemoveAt(0);
                                        _GeometricConditionErrorsPIR.Values.ElementAt(m).Values.ElementAt(0).Insert(0, errors);

                                    }
                                    #endregion
                                    #endregion
                                }
                                else
                                {
                                    // Normal mode reuses text captured from an earlier "Values"
                                    // entry.
                                    if (LoadConditionError.Key == "Keys" && LoadConditionError.Value != null && LoadConditionError.Value.Count > 0)
                                    {
                                        Key = LoadConditionError.Value[0];
                                        if (errors != string.Empty)
                                        {
                                            _errorsAndWarnings.Add(new Warnings { Number = ++number, Value = errors, Key = Key });
                                        }
                                    }
                                    if (LoadConditionError.Key == "Values" && LoadConditionError.Value != null && LoadConditionError.Value.Count > 0)
                                    {
                                        errors = LoadConditionError.Value[0];
                                    }
                                }
                            }
                        }
                        m++;
                    }
                }
                #endregion

                #region Rectangular Slab
                // Every string in every list is appended with no key. These keyless entries also
                // affect the widget key check below.
                if (_RectangularSlabCalculationErrors != null)
                {
                    foreach (var error in _RectangularSlabCalculationErrors.Values)
                    {
                        if (error != null && error.Count > 0)
                        {
                            foreach (var item in error)
                            {
                                _errorsAndWarnings.Add(new Warnings { Number = ++number, Value = item });
                            }
                        }
                    }
                }
                #endregion

                #region CMU Wall
                // Flattened the same way as the slab errors, also without keys.
                if (_CMUWallCalculationErrors != null)
                {
                    foreach (var error in _CMUWallCalculationErrors.Values)
                    {
                        if (error != null && error.Count > 0)
                        {
                            foreach (var item in error)
                            {
                                _errorsAndWarnings.Add(new Warnings { Number = ++number, Value = item });
                            }
                        }
                    }
                }
                #endregion

                #region Widgets - Common
                // Widget warnings come after all condition and calculation entries.
                foreach (var warnings in Warnings)
                {
                    string errors = string.Empty;
                    // A widget warning with a null key is never re-localized; it takes the normal
                    // branch below.
                    if (isLangChange && warnings.Key != null)
                    {

                        #region common-widget
                        // Looks the template up by key. An empty result falls back to a
                        // LocalizedTexts property of the same name.
                        warnings.Value = LocalizationMessages.LoadSelectedLocalizedErrorMessages(Globals.Default.CurrentCulture, warnings.Key);
                        if (warnings.Value == string.Empty)
                        {
                            warnings.Value = convertParamsToLocalizedKeys(warnings.Key);
                        }
                        #region Widgets - errors parameters

                        // Each parameter is localized before formatting. Zero or more than four
                        // parameters leave the template as is.
                        switch (warnings.Errorparamters.Count)
                        {
                            case 1:
                                errors = string.Format(warnings.Value, convertParamsToLocalizedParams(warnings.Errorparamters[0]));
                                break;
                            case 2:
                                errors = string.Format(warnings.Value, convertParamsToLocalizedParams(warnings.Errorparamters[0]),
                                    convertParamsToLocalizedParams(warnings.Errorparamters[1]));
                                break;
                            case 3:
                                errors = string.Format(warnings.Value, convertParamsToLocalizedParams(warnings.Errorparamters[0]),
                                    convertParamsToLocalizedParams(warnings.Errorparamters[1]), convertParamsToLocalizedParams(warnings.Errorparamters[2]));
                                break;
                            case 4:
                                errors = string.Format(warnings.Value, convertParamsToLocalizedParams(warnings.Errorparamters[0]),
                                    convertParamsToLocalizedParams(warnings.Errorparamters[1]), convertParamsToLocalizedParams(warnings.Errorparamters[2]), convertParamsToLocalizedParams(warnings.Errorparamters[3]));
                                break;
                            default:
                                errors = warnings.Value;
                                break;
                        }
                        #endregion
                        // Writes the localized text back into the stored warning, so later normal
                        // rebuilds show it without another lookup.
                        warnings.Value = errors;
                        _errorsAndWarnings.Add(new Warnings { Number = ++number, Value = errors, Key = warnings.Key });
                        #endregion
                    }
                    else
                    {
                        // Skipped when an entry with the same key is already in the list. A
                        // null-key warning is therefore skipped whenever a keyless slab or CMU
                        // wall entry was added above.
                        if (!_errorsAndWarnings.Any(e => e.Key == warnings.Key))
                        {
                            _errorsAndWarnings.Add(new Warnings { Number = ++number, Value = warnings.Value, Key = warnings.Key });
                        }
                    }
                }
                #endregion

                #region User messages
                // User messages come last, and they are not checked for duplicate keys.
                foreach (var _randomerrormessages in _RandomErrorMessages)
                {
                    if (isLangChange)
                    {
                        string combined = string.Empty;
                        // Stores the localized template (not the formatted text) back on the
                        // message, so each rebuild formats it again from its parameters.
                        _randomerrormessages.Value = LocalizationMessages.LoadSelectedLocalizedErrorMessages(Globals.Default.CurrentCulture, _randomerrormessages.Key);
                        if (_randomerrormessages.Value == string.Empty)
                        {
                            _randomerrormessages.Value = convertParamsToLocalizedKeys(_randomerrormessages.Key);
                        }
                        // A missing parameter list, zero or more than four parameters leave the
                        // text unformatted.
                        switch (_randomerrormessages.Errorparamters?.Count)
                        {
                            case 1:

                                combined = string.Format(_randomerrormessages.Value, _randomerrormessages.Errorparamters[0]);
                                break;
                            case 2:

                                combined = string.Format(_randomerrormessages.Value, _randomerrormessages.Errorparamters[0], _randomerrormessages.Errorparamters[1]);
                                break;
                            case 3:

                                combined = string.Format(_randomerrormessages.Value, _randomerrormessages.Errorparamters[0], _randomerrormessages.Errorparamters[1], _randomerrormessages.Errorparamters[2]);
                                break;
                            case 4:
                                combined = string.Format(_randomerrormessages.Value, _randomerrormessages.Errorparamters[0], _randomerrormessages.Errorparamters[1], _randomerrormessages.Errorparamters[2], _randomerrormessages.Errorparamters[3]);
                                break;
                            default:
                                {
                                    combined = _randomerrormessages.Value;
                                    break;
                                }

                        }
                        _errorsAndWarnings.Add(new Warnings { Number = ++number, Value = combined, Key = _randomerrormessages.Key });
                    }
                    else
                    {
                        // Normal mode formats the stored Value with the same one-to-four parameter
                        // rule as the localized branch.
                        string values = _randomerrormessages.Errorparamters?.Count switch
                        {
                            1 => string.Format(_randomerrormessages.Value, _randomerrormessages.Errorparamters[0]),
                            2 => string.Format(_randomerrormessages.Value, _randomerrormessages.Errorparamters[0], _randomerrormessages.Errorparamters[1]),
                            3 => string.Format(_randomerrormessages.Value, _randomerrormessages.Errorparamters[0], _randomerrormessages.Errorparamters[1], _randomerrormessages.Errorparamters[2]),
                            4 => string.Format(_randomerrormessages.Value, _randomerrormessages.Errorparamters[0], _randomerrormessages.Errorparamters[1], _randomerrormessages.Errorparamters[2], _randomerrormessages.Errorparamters[3]),
                            _ => _randomerrormessages.Value,
                        };
                        _errorsAndWarnings.Add(new Warnings { Number = ++number, Value = values, Key = _randomerrormessages.Key });
                    }

                }
                #endregion

                // The setter always raises PropertyChanged, so the view rebinds to the new
                // collection.
                ErrorsAndWarnings = _errorsAndWarnings;

                // The sections already number in order; renumbering keeps 1..n in the collection
                // that was assigned.
                if (ErrorsAndWarnings.Count > 0)
                {
                    Number();
                }

                // Sends the newly built collection to listeners and sets the global flag to
                // whether any entry exists.
                Messenger.Default.Send(_errorsAndWarnings);
                Globals.OnErrorsAndWarningsChanged(DesignConditionTypes.WarningsandErrors, ErrorsAndWarnings.Count > 0);
                if (ErrorsAndWarnings != null)
                {
                    // Each business object receives the same collection instance, but only if that
                    // object (and its design, where one is used) exists.
                    if (RectangularSlab.Instance._rectangularSlabBusinessObject != null && RectangularSlab.Instance._rectangularSlabBusinessObject.design != null)
                    {
                        RectangularSlab.Instance._rectangularSlabBusinessObject.design.ErrorsAndWarnings = ErrorsAndWarnings;
                    }
                    if (MasonryCMUWall.Instance._CMUWallBusinessObject != null)
                    {
                        MasonryCMUWall.Instance._CMUWallBusinessObject.ErrorsAndWarnings = ErrorsAndWarnings;
                    }
                    if (BaseMounted.Instance._baseMountedBusinessObject != null && BaseMounted.Instance._baseMountedBusinessObject.design != null)
                    {
                        BaseMounted.Instance._baseMountedBusinessObject.design.ErrorsAndWarnings = ErrorsAndWarnings;
                    }
                }
            }
            catch (Exception exp)
            {
                // Logs the failure and also shows a loading-error box. ErrorsAndWarnings keeps its
                // previous value if the failure came before the assignment.
                Logger.ErrorAsync("Error on buildErrorMessages received", exp, null);
                _ = WPFMessageBox.Show(LocalizedTexts.LocalizedText.Error, LocalizedTexts.LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }

        /// <summary>
        /// Sets Number to 1..n in current list order.
        /// </summary>
        private void Number()
        {
            var number = 0;
            foreach (var item in ErrorsAndWarnings)
            {
                item.Number = number + 1;
                number++;
            }
        }

        /// <summary>
        /// The collection bound by the view. Reassigning it replaces the list, while
        /// OnRandomErrorMessagesReceived edits it in place.
        /// </summary>
        public ObservableCollection<Warnings> ErrorsAndWarnings
        {
            get => _errorsAndWarnings;
            set
            {
                if (value != _errorsAndWarnings)
                {
                    _errorsAndWarnings = value;
                }
                // Raised even when the same instance is assigned; OnRandomErrorMessagesReceived
                // relies on this to notify after in-place edits.
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Plain per-category dictionaries taken from ErrorMessages.ErrorMessage.
        /// </summary>
        private ConcurrentDictionary<string, List<string>> _InstallationConditionErrors;
        /// <summary>
        /// Nested form read by BuildErrorMessages: outer key, then an inner dictionary named
        /// "Keys", "Values" or "Parameters". Localized rebuilds write formatted text back into it.
        /// </summary>
        private ConcurrentDictionary<string, Dictionary<string, List<string>>> _InstallationConditionErrorsPIR;
        private ConcurrentDictionary<string, List<string>> _GeometricConditionErrors;
        private ConcurrentDictionary<string, Dictionary<string, List<string>>> _GeometricConditionErrorsPIR;
        private ConcurrentDictionary<string, List<string>> _LoadConditionErrors;
        private ConcurrentDictionary<string, Dictionary<string, List<string>>> _LoadConditionErrorsPIR;
        /// <summary>
        /// Read by BuildErrorMessages when not null and flattened without keys.
        /// </summary>
        private ConcurrentDictionary<string, List<string>> _RectangularSlabCalculationErrors;
        private ConcurrentDictionary<string, List<string>> _CMUWallCalculationErrors;
        private ObservableCollection<Warnings> _errorsAndWarnings;
        /// <summary>
        /// Latest widget warnings, replaced wholesale by OnWarningsAndErrorsReceived; localized
        /// rebuilds write their text back into these items.
        /// </summary>
        private ObservableCollection<Warnings> Warnings;
        /// <summary>
        /// User messages kept across rebuilds, at most one per key, since a repeat key replaces the
        /// earlier message.
        /// </summary>
        private ObservableCollection<RandomErrorMessage> _RandomErrorMessages;

        /// <summary>
        /// The caller's member name is filled in by the compiler, so calls from the
        /// ErrorsAndWarnings setter raise that property's name.
        /// </summary>
        private void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
