/*
 * Holds six lap splice geometry lengths for a bound view, validates each one and forwards it to
 * the shared lap splice business object. Values arrive from the view through the property setters
 * and from the model as PIRGeometric messages, and they are rewritten in place on unit-switch and
 * language-change broadcasts; every path ends in the same setters. Each setter stores the value
 * and raises PropertyChanged. Once a PIR insert size is selected, it also runs a PIRValidations
 * check, records the result in two error dictionaries, raises ErrorsChanged and writes the value
 * to LapSplice.Instance. HasErrors and GetErrors expose those errors through INotifyDataErrorInfo,
 * and HasErrors also reports them to Globals and the messenger.
 */
#region Using directives

using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.Validations;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.Modeling;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Input;

#endregion

using ErrorMessages = DALRONO.TORMEREX.BusinessLogic.Messages.ErrorMessages;
namespace DALRONO.TORMEREX.UIPresentation.ViewModels
{
    public class PIR_LapSplice_UCGeometricConditionsViewModel : PropertyChangedBase, INotifyDataErrorInfo
    {
        /// <summary>
        /// Takes the flag from the language broadcast and is cleared again once OnLanguageReload
        /// has reassigned every property.
        /// </summary>
        private bool isLangChange;
        /// <summary>
        /// Every handler and setter logs its failures through this logger instead of surfacing
        /// them; HasErrors is the one place that also rethrows.
        /// </summary>
        private readonly IApplicationLogger applicationLogger;
        /// <summary>
        /// Starts with an empty handler so the setters can invoke the event directly, with no null
        /// check, even before any binding subscribes.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = delegate { };
        /// <summary>
        /// Backing fields of the six lengths. GeometrySwitch rewrites them in place when the unit
        /// changes, and OnLanguageReload feeds them back through their own setters.
        /// </summary>
        private double _bmEndCover;
        private double _pibEdgeDistance;
        private double _pibSpacing;
        private double _pibSpacingPIToCI;
        private double _cipbEdgeDistance;
        private double _cipbSpacing;

        #region error

        /// <summary>
        /// For each property, holds the message list taken from the "Values" entry of its last
        /// validation result; GetErrors returns these lists and ErrorsPresent inspects them. A
        /// property whose setter never got past the insert-size check has no entry here.
        /// </summary>
        private ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();
        /// <summary>
        /// For each property, holds the whole dictionary returned by its last PIRValidations call;
        /// HasErrors sends it as ErrorMessagePIR next to _PropertyErrors.
        /// </summary>
        private ConcurrentDictionary<string, Dictionary<string, List<string>>> _PropertyErrors1 = new ConcurrentDictionary<string, Dictionary<string, List<string>>>();


        #endregion

        /// <summary>
        /// Wires the three messenger channels and the load command. Any exception is logged and
        /// swallowed, so a failure part-way still creates the instance but leaves the later
        /// registrations and UserControlLoaded unset.
        /// </summary>
        public PIR_LapSplice_UCGeometricConditionsViewModel(IApplicationLogger logger)
        {
            this.applicationLogger = logger;

            try
            {
                this.applicationLogger.InfoAsync("Initializing PIR Lap Splice ViewModel",
                    new Dictionary<string, object>
                    {
                        ["DesignPreset"] = Globals.Default.SelectedDesignPreset,
                        ["DesignMethod"] = Globals.Default.SelectedDesignMethod?.Value
                    });

                // Ensure there is no old message registered.
                Messenger.Default.Unregister("PIR_LapSplice_UCGeometricConditionsViewModel");
                // Model-side edits arrive on this key and are routed by name to the matching
                // property setter.
                Messenger.Default.Register<PIRGeometric>("PIR_LapSplice_UCGeometricConditionsViewModel", OnPIRLapSpliceMessageReceived);

                Messenger.Default.Unregister("ChangeLanguagePIRLapSlice", "OnLanguageChange");
                // The language and unit broadcasts carry a bool and are registered with a token;
                // the Unregister just before each one names the same key and token.
                Messenger.Default.Register<bool>("ChangeLanguagePIRLapSlice", OnLanguageReload, "OnLanguageChange");

                // Ensure there is no old message registered.
                Messenger.Default.Unregister("UnitSwitch", "GeometrySwitch");
                // Registered before InitializeCommands, so an exception in any registration above
                // also skips creating the command.
                Messenger.Default.Register<bool>("UnitSwitch", GeometrySwitch, "GeometrySwitch");
                InitializeCommands();
            }

            catch (Exception ex)
            {
                this.applicationLogger.ErrorAsync("Error occured in PIR_LapSplice_UCGeometricConditionsViewModel Constructor: ", ex);
            }
        }
        /// <summary>
        /// Bound command for the control's load event, created in InitializeCommands; it stays null
        /// if the constructor fails before that call.
        /// </summary>
        public ICommand UserControlLoaded { get; set; }
        void InitializeCommands()
        {
            this.applicationLogger.DebugAsync("Initializing commands for PIR LapSplice Geometric",
                new Dictionary<string, object> { ["ViewModelType"] = this.GetType().FullName });

            // canExecute always returns true. CreateCommand takes its name from CallerMemberName,
            // so the name logged for this command is that of the caller, "InitializeCommands", not
            // "UserControlLoaded".
            this.UserControlLoaded = CreateCommand(() => { OnUserControlLoaded(); }, () => { return true; });
        }
        private bool CanUserControlLoadedExecute(object obj)
        {
            return true;
        }

        private void OnUserControlLoaded()
        {
        }

        /// <summary>
        /// Wraps an action in a LoggingCommand that carries the logger and this view model's type
        /// name; a null canExecute is passed on as is. It is virtual, so a subclass can supply
        /// another command.
        /// </summary>
        protected virtual ICommand CreateCommand(Action execute, Func<bool> canExecute = null, [CallerMemberName] string commandName = null)
        {
            return new LoggingCommand(this.applicationLogger, execute, canExecute, commandName, this.GetType().Name);
        }

        /// <summary>
        /// Runs only while the lap splice preset is active. Each value is converted through its text form,
        /// and the result is assigned through the setter, so it is validated again and pushed to
        /// the business object.
        /// </summary>
        public void GeometrySwitch(bool UnitSwitch)
        {
            try
            {
                // Ignores the broadcast unless the lap splice preset is selected; the UnitSwitch
                // flag itself is only logged.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.LapSplice)
                {
                    this.applicationLogger.DebugAsync("Starting unit conversion for PIR_LapSpliceGeometric",
                        new Dictionary<string, object>
                        {
                            ["UnitSwitch"] = UnitSwitch,
                            ["CurrentUnit"] = Globals.Default.ToCurrentDesignUnit
                        });

                    DynamicUnitsConversions converter = new DynamicUnitsConversions();

                    // Order matters here. PIBEdgeDistance is converted before PIBSpacing, so its
                    // first validation runs against the spacing in the old unit; the PIBSpacing
                    // setter then revalidates it once both values are converted. The
                    // CIPBEdgeDistance and CIPBSpacing pair follows the same pattern.
                    this.BMEndCover = Convert.ToDouble(converter.Conversion3D(this.BMEndCover.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Length));
                    this.PIBEdgeDistance = Convert.ToDouble(converter.Conversion3D(this.PIBEdgeDistance.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Length));
                    this.PIBSpacing = Convert.ToDouble(converter.Conversion3D(this.PIBSpacing.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Length));
                    this.PIBSpacingPIToCI = Convert.ToDouble(converter.Conversion3D(this.PIBSpacingPIToCI.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Length));
                    this.CIPBEdgeDistance = Convert.ToDouble(converter.Conversion3D(this.CIPBEdgeDistance.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Length));
                    this.CIPBSpacing = Convert.ToDouble(converter.Conversion3D(this.CIPBSpacing.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Length));
                }
            }
            catch (Exception ex)
            {
                // An exception stops the sequence, so the properties after the failing one keep
                // their values in the old unit.
                this.applicationLogger.ErrorAsync("Error occured in GeometrySwitch Constructor:", ex,
                    new Dictionary<string, object>
                    {
                        ["UnitSwitch"] = UnitSwitch,
                        ["CurrentUnit"] = Globals.Default.ToCurrentDesignUnit
                    });
            }
        }

        /// <summary>
        /// Reassigns each length to its own current value. The setters raise PropertyChanged and
        /// rerun validation even when the value is unchanged, so bindings and error lists are
        /// rebuilt. A false flag does nothing.
        /// </summary>
        public void OnLanguageReload(bool isLang)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.LapSplice)
                {
                    this.applicationLogger.DebugAsync("Processing language reload for PIR_LapSplice Geometric",
                        new Dictionary<string, object>
                        {
                            ["IsLanguageChange"] = isLang,
                            ["CurrentLanguage"] = Thread.CurrentThread.CurrentUICulture.Name
                        });

                    isLangChange = isLang;
                    if (isLangChange)
                    {

                        // PIBEdgeDistance is validated here against the current spacing and again
                        // when PIBSpacing is reassigned two steps later; the CIP pair behaves the
                        // same way.
                        this.BMEndCover = this._bmEndCover;

                        this.PIBEdgeDistance = this._pibEdgeDistance;

                        this.PIBSpacing = this._pibSpacing;

                        this.PIBSpacingPIToCI = this._pibSpacingPIToCI;

                        this.CIPBEdgeDistance = this._cipbEdgeDistance;

                        this.CIPBSpacing = this._cipbSpacing;

                        this.applicationLogger.DebugAsync("Language reload completed for PIR_LapSplice Geometric");
                        isLangChange = false;
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in OnLanguageReload", ex,
                    new Dictionary<string, object>
                    {
                        ["IsLanguageChange"] = isLang,
                        ["DesignPreset"] = Globals.Default.SelectedDesignPreset,
                        ["CurrentCulture"] = Thread.CurrentThread.CurrentCulture.Name
                    });
            }
        }

        /// <summary>
        /// This function is used to apply a geometric value received from the model to the matching property.
        /// </summary>
        /// <param name="obj"></param>
        private void OnPIRLapSpliceMessageReceived(PIRGeometric obj)
        {
            // A null message throws while the log entry is built and ends in the catch below.
            try
            {
                applicationLogger.InfoAsync("Property Modified : ", new Dictionary<string, object>
                {
                    ["Property"] = obj.geometricName,
                    ["Edited Value"] = obj.geometricvalue
                });


                // Names are compared with ordinal string equality and only the first match is
                // applied. A name that matches none of the six constants is logged above and
                // otherwise ignored.
                if (obj.geometricName == Constants.Const_CIPBEdgeDistance)
                {
                    CIPBEdgeDistance =obj.geometricvalue;
                   
                }
                else if (obj.geometricName == Constants.Const_PIBEdgeDistance)
                {
                    PIBEdgeDistance = obj.geometricvalue;
                   
                }
                else if (obj.geometricName == Constants.Const_CIPBSpacing)
                {
                    CIPBSpacing = obj.geometricvalue;
                  
                }
                else if (obj.geometricName == Constants.Const_PIBSpacing)
                {
                    PIBSpacing = obj.geometricvalue;
                  
                }
                else if (obj.geometricName == Constants.Const_PIBSpacingPIToCI)
                {
                    PIBSpacingPIToCI = obj.geometricvalue;
                   
                }
                else if (obj.geometricName == Constants.Const_BMEndCover)
                {
                    BMEndCover = obj.geometricvalue;
                   
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occured in OnPIRLapSpliceMessageReceived : ", ex);
            }
        }
        public double BMEndCover
        {
            get
            {
                return this._bmEndCover;
            }
            set
            {
                // The field is written only when the value differs, but PropertyChanged,
                // validation and the business-object write below run on every assignment.
                // OnLanguageReload and the spacing setters rely on this to revalidate an unchanged
                // value.
                if (this._bmEndCover != value)
                {
                    this._bmEndCover = value;
                }
                this.RaisePropertyChanged("BMEndCover");
                try
                {
                    // Nothing is validated or written to the business object until a PIR insert
                    // size is chosen, so values set before that exist only in this view model.
                    // SelectedCIPInsertSize is read without a check; if it is null, the access
                    // throws and the catch logs it, which skips the business-object write.
                    if (LapSplice.Instance._lapspliceBusinessObject.SelectedPIRInsertSize != null)
                    {

                        // The result maps entry names to lists, and only the "Values" entry is
                        // copied into _PropertyErrors. If a result lacks that entry, the list from
                        // the previous validation stays in place.
                        _PropertyErrors1["BMEndCover"] = PIRValidations.ValidateEndCover(value, LapSplice.Instance._lapspliceBusinessObject.SelectedPIRInsertSize.CCMin, LapSplice.Instance._lapspliceBusinessObject.SelectedCIPInsertSize.CCMin);
                        foreach (var item in _PropertyErrors1["BMEndCover"])
                        {
                            if (item.Key == "Values")
                            {
                                _PropertyErrors["BMEndCover"] = item.Value;
                            }
                        }
                        this.ErrorsChanged(this, new DataErrorsChangedEventArgs("BMEndCover"));
                        // Written after the error lists are updated, and written whether or not
                        // validation reported messages.
                        LapSplice.Instance._lapspliceBusinessObject.BMEndCover = value;
                    }
                }
                catch (Exception ex)
                {
                    applicationLogger.ErrorAsync("Error occured in BMEndCover property : ", ex);
                }
            }
        }
        public double PIBEdgeDistance
        {
            get
            {
                return this._pibEdgeDistance;
            }
            set
            {
                if (this._pibEdgeDistance != value)
                {
                    this._pibEdgeDistance = value;
                }
                this.RaisePropertyChanged("PIBEdgeDistance");
                try
                {
                    if (LapSplice.Instance._lapspliceBusinessObject.SelectedPIRInsertSize != null)
                    {

                        // The edge distance is validated against the current PIBSpacing. A later
                        // change to the spacing revalidates this property.
                        _PropertyErrors1["PIBEdgeDistance"] = PIRValidations.ValidateEdgeDistance(PIBSpacing, value, LapSplice.Instance._lapspliceBusinessObject.SelectedPIRInsertSize.CCMin, LapSplice.Instance._lapspliceBusinessObject.SelectedCIPInsertSize.CCMin, LapSplice.Instance._lapspliceBusinessObject.SelectedPIRInsertSize.NominalDiameter);
                        foreach (var item in _PropertyErrors1["PIBEdgeDistance"])
                        {
                            if (item.Key == "Values")
                            {
                                _PropertyErrors["PIBEdgeDistance"] = item.Value;
                            }
                        }
                        this.ErrorsChanged(this, new DataErrorsChangedEventArgs("PIBEdgeDistance"));
                        LapSplice.Instance._lapspliceBusinessObject.PIBEdgeDistance = value;
                    }
                }
                catch (Exception ex)
                {
                    applicationLogger.ErrorAsync("Error occured in PIBEdgeDistance property : ", ex);
                }
            }
        }
        public double PIBSpacing
        {
            get
            {
                return this._pibSpacing;
            }
            set
            {
                if (this._pibSpacing != value)
                {
                    this._pibSpacing = value;
                }
                this.RaisePropertyChanged("PIBSpacing");
                try
                {
                    if (LapSplice.Instance._lapspliceBusinessObject.SelectedPIRInsertSize != null)
                    {

                        // Checked only against the PIR insert's CCMin and drill hole size.
                        _PropertyErrors1["PIBSpacing"] = PIRValidations.ValidateSpacing(value, LapSplice.Instance._lapspliceBusinessObject.SelectedPIRInsertSize.CCMin, LapSplice.Instance._lapspliceBusinessObject.SelectedPIRInsertSize.DrillHoleSize);
                        foreach (var item in _PropertyErrors1["PIBSpacing"])
                        {
                            if (item.Key == "Values")
                            {
                                _PropertyErrors["PIBSpacing"] = item.Value;
                            }
                        }
                        this.ErrorsChanged(this, new DataErrorsChangedEventArgs("PIBSpacing"));
                        LapSplice.Instance._lapspliceBusinessObject.PIBSpacing = value;
                        // Reassigning the edge distance reruns its validation. The PIBSpacing it
                        // reads already returns the new spacing, because the field was set at the
                        // top of this setter; for example, changing the spacing from 100 to 80
                        // with an edge distance of 50 validates the pair (80, 50). This step also
                        // writes PIBEdgeDistance to the business object again and raises its
                        // PropertyChanged.
                        PIBEdgeDistance = _pibEdgeDistance;
                    }
                }
                catch (Exception ex)
                {
                    applicationLogger.ErrorAsync("Error occured in PIBSpacing property : ", ex);
                }
            }
        }
        public double PIBSpacingPIToCI
        {
            get
            {
                return this._pibSpacingPIToCI;
            }
            set
            {
                if (this._pibSpacingPIToCI != value)
                {
                    this._pibSpacingPIToCI = value;
                }
                this.RaisePropertyChanged("PIBSpacingPIToCI");
                try
                {
                    if (LapSplice.Instance._lapspliceBusinessObject.SelectedPIRInsertSize != null)
                    {

                        // Uses the same spacing rule and PIR insert limits as PIBSpacing, but no
                        // edge distance depends on this value, so nothing is revalidated
                        // afterwards.
                        _PropertyErrors1["PIBSpacingPIToCI"] = PIRValidations.ValidateSpacing(value, LapSplice.Instance._lapspliceBusinessObject.SelectedPIRInsertSize.CCMin, LapSplice.Instance._lapspliceBusinessObject.SelectedPIRInsertSize.DrillHoleSize);
                        foreach (var item in _PropertyErrors1["PIBSpacingPIToCI"])
                        {
                            if (item.Key == "Values")
                            {
                                _PropertyErrors["PIBSpacingPIToCI"] = item.Value;
                            }
                        }
                        this.ErrorsChanged(this, new DataErrorsChangedEventArgs("PIBSpacingPIToCI"));
                        LapSplice.Instance._lapspliceBusinessObject.PIBSpacingPIToCI = value;
                    }
                }
                catch (Exception ex)
                {
                    applicationLogger.ErrorAsync("Error occured in PIBSpacingPIToCI property : ", ex);
                }
            }
        }
        public double CIPBEdgeDistance
        {
            get
            {
                return this._cipbEdgeDistance;
            }
            set
            {
                if (this._cipbEdgeDistance != value)
                {
                    this._cipbEdgeDistance = value;
                }
                this.RaisePropertyChanged("CIPBEdgeDistance");
                try
                {
                    if (LapSplice.Instance._lapspliceBusinessObject.SelectedPIRInsertSize != null)
                    {

                        // Pairs the edge distance with CIPBSpacing. The minimum distances still
                        // come from both selected inserts and the diameter from the PIR insert.
                        _PropertyErrors1["CIPBEdgeDistance"] = PIRValidations.ValidateEdgeDistance(CIPBSpacing, value, LapSplice.Instance._lapspliceBusinessObject.SelectedPIRInsertSize.CCMin, LapSplice.Instance._lapspliceBusinessObject.SelectedCIPInsertSize.CCMin, LapSplice.Instance._lapspliceBusinessObject.SelectedPIRInsertSize.NominalDiameter);
                        foreach (var item in _PropertyErrors1["CIPBEdgeDistance"])
                        {
                            if (item.Key == "Values")
                            {
                                _PropertyErrors["CIPBEdgeDistance"] = item.Value;
                            }
                        }
                        this.ErrorsChanged(this, new DataErrorsChangedEventArgs("CIPBEdgeDistance"));
                        LapSplice.Instance._lapspliceBusinessObject.CIPBEdgeDistance = value;
                    }
                }
                catch (Exception ex)
                {
                    applicationLogger.ErrorAsync("Error occured in CIPBEdgeDistance property : ", ex);
                }
            }
        }
        public double CIPBSpacing
        {
            get
            {
                return this._cipbSpacing;
            }
            set
            {
                if (this._cipbSpacing != value)
                {
                    this._cipbSpacing = value;
                }
                this.RaisePropertyChanged("CIPBSpacing");
                try
                {
                    if (LapSplice.Instance._lapspliceBusinessObject.SelectedPIRInsertSize != null)
                    {
                        // The CIP spacing is checked against the PIR insert's CCMin and drill hole
                        // size, like the PIR spacings.
                        _PropertyErrors1["CIPBSpacing"] = PIRValidations.ValidateSpacing(value, LapSplice.Instance._lapspliceBusinessObject.SelectedPIRInsertSize.CCMin, LapSplice.Instance._lapspliceBusinessObject.SelectedPIRInsertSize.DrillHoleSize);
                        foreach (var item in _PropertyErrors1["CIPBSpacing"])
                        {
                            if (item.Key == "Values")
                            {
                                _PropertyErrors["CIPBSpacing"] = item.Value;
                            }
                        }
                        this.ErrorsChanged(this, new DataErrorsChangedEventArgs("CIPBSpacing"));
                        LapSplice.Instance._lapspliceBusinessObject.CIPBSpacing = value;
                        // Revalidates CIPBEdgeDistance against the spacing just stored; for
                        // example, lowering CIPBSpacing from 120 to 90 reruns the edge check with
                        // 90 and the existing edge distance.
                        CIPBEdgeDistance = _cipbEdgeDistance;
                    }
                }
                catch (Exception ex)
                {
                    applicationLogger.ErrorAsync("Error occured in CIPBSpacing property : ", ex);
                }
            }
        }

        public bool HasErrors
        {
            get
            {
                // Every read has side effects. It reports the current state to Globals under
                // PIRGeometricConditions and, when errors exist, sends both error dictionaries on
                // the messenger. The value is recomputed from _PropertyErrors on each read, not
                // cached.
                bool isNotifyAppLevel = ErrorsPresent();
                Globals.OnErrorsAndWarningsChanged(DesignConditionTypes.PIRGeometricConditions, isNotifyAppLevel);
                if (isNotifyAppLevel)
                {
                    try
                    {
                        Messenger.Default.Send(new ErrorMessages()
                        {
                            ErrorMessage = _PropertyErrors,
                            ErrorMessagePIR = this._PropertyErrors1,
                            ErrorMessageType = ErrorMessageType.PIR,
                        });
                    }
                    catch (Exception ex)
                    {
                        applicationLogger.ErrorAsync("Error in HasErrors()", ex);
                        // Unlike the setters, a messenger failure here is logged and then rethrown
                        // to whoever read HasErrors.
                        throw;
                    }
                }
                // Only non-empty lists count, as in the flag reported above.
                return isNotifyAppLevel;
            }
        }

        /// <summary>
        /// This function is used to get the error present
        /// </summary>
        /// <returns></returns>
        private bool ErrorsPresent()
        {
            // Stops at the first non-empty list. For example, {PIBSpacing: [], BMEndCover: [one
            // message]} gives true, while an empty dictionary, or one holding only empty or null
            // lists, gives false.
            bool isErrorLevelChanged = false;
            foreach (var item in _PropertyErrors.Values)
            {
                if (item != null && item.Count > 0)
                {
                    isErrorLevelChanged = true;
                    break;
                }
            }
            return isErrorLevelChanged;
        }

        public IEnumerable GetErrors(string propertyName)
        {
            // Returns the stored list for the property, or null when that property has never been
            // validated; an empty name therefore returns null. A null name throws
            // ArgumentNullException from ContainsKey.
            if (_PropertyErrors.ContainsKey(propertyName))
                return _PropertyErrors[propertyName];
            else
                return null;
        }
    }
}
