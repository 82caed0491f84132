/*
 * Keeps the geometric inputs of the special moment frame preset (wall thickness, edge distance and
 * spacing) in step with the shared SpecialMomentFrame business object, and reports validation
 * errors to the view through INotifyDataErrorInfo. Values arrive from the view's bindings or as
 * PIRGeometric messages, and are converted when a "UnitSwitch" message arrives or reassigned when
 * a language-change message arrives. The EdgeDistance and Spacing setters validate only once an
 * insert size is selected. They store each validator's full result in one dictionary and its
 * "Values" list in another, which GetErrors and HasErrors read. Setting Spacing always
 * re-validates EdgeDistance against the new spacing.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Input;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.Validations;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.Modeling;

using ErrorMessages = DALRONO.TORMEREX.BusinessLogic.Messages.ErrorMessages;
namespace DALRONO.TORMEREX.UIPresentation.ViewModels
{
    public class PIR_SMF_UCGeometricConditionsViewModel : PropertyChangedBase, INotifyDataErrorInfo
    {
        /// <summary>
        /// Starts with an empty handler, so the setters can raise the event without a null check
        /// even when nothing has subscribed.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = (a, b) => { };
        /// <summary>
        /// Flat message list per property, copied from the "Values" entry of the validator result;
        /// this is what GetErrors returns and ErrorsPresent scans.
        /// </summary>
        private readonly ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();
        /// <summary>
        /// Whole validator result per property, keyed first by property name and then by the
        /// validator's own keys; it is sent unchanged inside the ErrorMessages broadcast from
        /// HasErrors.
        /// </summary>
        private readonly ConcurrentDictionary<string, Dictionary<string, List<string>>> _PropertyErrors1 = new ConcurrentDictionary<string, Dictionary<string, List<string>>>();
        /// <summary>
        /// Set from the language message and cleared again inside the same call, so outside
        /// OnLanguageReload it is false.
        /// </summary>
        private bool isLangChange = false;
        IApplicationLogger applicationLogger;

        /// <summary>
        /// Each Register call follows an Unregister with the same token and key, and the commands
        /// are built last; an exception at any step is logged, and the steps after it do not run.
        /// </summary>
        public PIR_SMF_UCGeometricConditionsViewModel(IApplicationLogger logger)
        {
            applicationLogger = logger;
            try
            {
                applicationLogger.InfoAsync("Initializing PIR_SMF_UCGeometricConditions ViewModel", new Dictionary<string, object>
                {
                    ["DesignPreset"] = Globals.Default.SelectedDesignPreset,
                    ["DesignMethod"] = Globals.Default.SelectedDesignMethod?.Value
                });

                // Unregister and register messenger
                Messenger.Default.Unregister("PIR_SMF_UCGeometricConditionsViewModel1");
                // PIRGeometric messages on this token feed single geometric values into the
                // properties through OnPIRLapSpliceMessageReceived.
                Messenger.Default.Register<PIRGeometric>("PIR_SMF_UCGeometricConditionsViewModel1", OnPIRLapSpliceMessageReceived);
                Messenger.Default.Unregister("ChangeLanguagePIRSMFGeomtery", "OnLanguageChange");

                // Register language change messenger
                Messenger.Default.Register<bool>("ChangeLanguagePIRSMFGeomtery", OnLanguageReload, "OnLanguageChange");

                // Unregister and register unit switch messenger
                Messenger.Default.Unregister("UnitSwitch", "GeometrySwitch");
                // The same "UnitSwitch" token and "GeometrySwitch" key are also used by the shear
                // dowels view model, so GeometrySwitch checks the active preset before converting
                // anything.
                Messenger.Default.Register<bool>("UnitSwitch", GeometrySwitch, "GeometrySwitch");

                InitializeCommands();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occured in PIR_SMF_UCGeometricConditionsViewModel Constructor: ", ex, null);
            }
        }

        public void GeometrySwitch(bool Unitswitch)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.PIR_SpecialMomentFrames)
                {
                    applicationLogger.DebugAsync("Starting unit conversion for PIR_SMF_UCGeometricConditionsViewModel", new Dictionary<string, object>
                    {
                        ["UnitSwitch"] = Unitswitch,
                        ["CurrentUnit"] = Globals.Default.ToCurrentDesignUnit
                    });

                    var _dynamicUnitsConversions = new DynamicUnitsConversions();

                    // Update geometry values
                    WallThickness = Convert.ToDouble(_dynamicUnitsConversions.Conversion3D(WallThickness.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Length));
                    EdgeDistance = Convert.ToDouble(_dynamicUnitsConversions.Conversion3D(EdgeDistance.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Length));
                    Spacing = Convert.ToDouble(_dynamicUnitsConversions.Conversion3D(Spacing.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Length));
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occured in GeometrySwitch Constructor:", ex, new Dictionary<string, object>
                {
                    ["UnitSwitch"] = Unitswitch,
                    ["CurrentUnit"] = Globals.Default.ToCurrentDesignUnit
                });
            }
        }

        /// <summary>
        /// Assigning each field to its own property reruns the setter: PropertyChanged is raised
        /// again, and validation is redone under the current culture, which rebuilds the error
        /// lists. WallThickness has no validation and is not reassigned.
        /// </summary>
        public void OnLanguageReload(bool isLang)
        {
            try
            {
                // Only process if this design method is active
                if (Globals.Default.SelectedDesignPreset == DesignPresets.PIR_SpecialMomentFrames)
                {
                    applicationLogger.DebugAsync("Processing language reload for PIR_SMF_UCGeometricConditions Geometric", new Dictionary<string, object>
                    {
                        ["IsLanguageChange"] = isLang,
                        ["CurrentLanguage"] = Thread.CurrentThread.CurrentUICulture.Name
                    });

                    isLangChange = isLang;
                    if (isLangChange)
                    {
                        // EdgeDistance is reassigned before Spacing; the Spacing setter then
                        // checks edge distance a second time.
                        EdgeDistance = _edgeDistance;
                        Spacing = _spacing;

                        applicationLogger.DebugAsync("Language reload completed for PIR_SMF_UCGeometricConditions Geometric", null);
                        isLangChange = false;
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"Error in OnLanguageReload", ex, new Dictionary<string, object>
                {
                    ["IsLanguageChange"] = isLang,
                    ["DesignPreset"] = Globals.Default.SelectedDesignPreset,
                    ["CurrentCulture"] = Thread.CurrentThread.CurrentCulture.Name
                });
            }
        }

        #region Commands

        public ICommand UserControlLoaded { get; set; }

        #endregion

        #region Private Methods

        private void InitializeCommands()
        {
            applicationLogger.DebugAsync("Initializing commands for AnchorCaluculation", new Dictionary<string, object> { ["ViewModelType"] = GetType().FullName });
            // The command is wrapped by CreateCommand, so its runs go through LoggingCommand with
            // the logger and this type's name.
            UserControlLoaded = CreateCommand(OnUserControlLoaded, () => true, "UserControlLoaded");
            applicationLogger.DebugAsync("Commands initialized successfully", null);
        }

        private bool CanUserControlLoadedExecute(object obj) => true;

        private void OnUserControlLoaded()
        {
        }

        /// <summary>
        /// Virtual, so a derived class can supply a different ICommand; the default passes the
        /// execute and canExecute delegates unchanged to LoggingCommand.
        /// </summary>
        protected virtual ICommand CreateCommand(Action execute, Func<bool> canExecute = null, [CallerMemberName] string commandName = null) => new LoggingCommand(applicationLogger, execute, canExecute, commandName, GetType().Name);

        /// <summary>
        /// Each geometric name is tested separately against the three constants. A message whose
        /// name matches none of them changes nothing, and a matching one goes through the full
        /// property setter, including validation.
        /// </summary>
        private void OnPIRLapSpliceMessageReceived(PIRGeometric obj)
        {
            try
            {
                if (obj.geometricName == Constants.Const_PIBEdgeDistance)
                { EdgeDistance = obj.geometricvalue; }
                if (obj.geometricName == Constants.Const_PIBSpacing)
                { Spacing = obj.geometricvalue; }
                if (obj.geometricName == Constants.Const_Thickness)
                { WallThickness = obj.geometricvalue; }

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occured in OnPIRLapSpliceMessageReceived : ", ex, null);
            }
        }

        #endregion

        #region Public Properties

        private double _wallThickness = 0.0;
        /// <summary>
        /// Only an actual change is written through to the business object, but PropertyChanged is
        /// raised on every set. This property has no validation and no entry in the error
        /// dictionaries.
        /// </summary>
        public double WallThickness
        {
            get { return _wallThickness; }
            set
            {
                if (_wallThickness != value)
                {
                    _wallThickness = value;
                    SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.WallThickness = value;
                }
                RaisePropertyChanged("WallThickness");
            }
        }

        private double _edgeDistance = 0.0;
        /// <summary>
        /// The field changes only when the value differs, but notification, validation and the
        /// write to the business object run on every set. Example: setting 50 while the field
        /// already holds 50 still rebuilds the error lists. Spacing and OnLanguageReload rely on
        /// this when they reassign the current value to re-validate.
        /// </summary>
        public double EdgeDistance
        {
            get { return _edgeDistance; }
            set
            {
                if (_edgeDistance != value)
                {
                    _edgeDistance = value;
                }
                RaisePropertyChanged("EdgeDistance");

                try
                {
                    // Without a selected insert size nothing is validated or written to the
                    // business object; the value stays only in the field, and old error lists
                    // remain as they were.
                    if (SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedInsertSize != null)
                    {
                        // CCMin is passed for both limits. The check uses the current Spacing, and
                        // a change to Spacing checks this value again.
                        _PropertyErrors1["EdgeDistance"] = PIRValidations.ValidateEdgeDistance(Spacing, value, SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedInsertSize.CCMin, SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedInsertSize.CCMin, SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedInsertSize.NominalDiameter);
                        // Only the "Values" entry is copied into the flat list. If the result
                        // lacks that key, the list from the last check stays in place.
                        foreach (var item in _PropertyErrors1["EdgeDistance"])
                        {
                            if (item.Key == "Values")
                            {
                                _PropertyErrors["EdgeDistance"] = item.Value;
                            }
                        }
                        // Raised after both dictionaries are updated, so a GetErrors call made in
                        // response sees the new list.
                        ErrorsChanged(this, new DataErrorsChangedEventArgs("EdgeDistance"));
                        // The business object gets the value only after validation, whether or not
                        // the validation found errors.
                        SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.EdgeDistance = value;
                    }
                }
                catch (Exception ex)
                {
                    applicationLogger.ErrorAsync("Error occured in EdgeDistance : ", ex, null);
                }
            }
        }

        private double _spacing = 0.0;
        /// <summary>
        /// Spacing has its own validation against CCMin and DrillHoleSize, and is stored in the
        /// business object before EdgeDistance is checked again.
        /// </summary>
        public double Spacing
        {
            get { return _spacing; }
            set
            {
                if (_spacing != value)
                {
                    _spacing = value;
                }
                RaisePropertyChanged("Spacing");

                try
                {
                    if (SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedInsertSize != null)
                    {
                        _PropertyErrors1["Spacing"] = PIRValidations.ValidateSpacing(value, SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedInsertSize.CCMin, SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedInsertSize.DrillHoleSize);
                        foreach (var item in _PropertyErrors1["Spacing"])
                        {
                            if (item.Key == "Values")
                            {
                                _PropertyErrors["Spacing"] = item.Value;
                            }
                        }
                        ErrorsChanged(this, new DataErrorsChangedEventArgs("Spacing"));
                        SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.Spacing = value;
                        // Reassigning the current edge distance makes its setter validate it
                        // against the spacing just stored, so its error list matches the new
                        // spacing.
                        EdgeDistance = _edgeDistance;
                    }
                }
                catch (Exception ex)
                {
                    applicationLogger.ErrorAsync("Error occured in EdgeDistance : ", ex, null);
                }
            }
        }

        /// <summary>
        /// Each read has side effects. It reports the current state to Globals for the geometric
        /// conditions, and while errors exist it also sends both error dictionaries as a
        /// GlobalError message. A failure in sending is logged and then rethrown to the caller.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                bool errorsPresent = ErrorsPresent();
                // Called on every read, with false as well as with true, so the global error flag
                // can be cleared once all lists are empty.
                Globals.OnErrorsAndWarningsChanged(DesignConditionTypes.GeometricConditions, errorsPresent);
                if (errorsPresent)
                {
                    try
                    {
                        Messenger.Default.Send<ErrorMessages>(new ErrorMessages
                        {
                            ErrorMessage = _PropertyErrors,
                            ErrorMessagePIR = _PropertyErrors1,
                            ErrorMessageType = ErrorMessageType.GlobalError
                        });
                    }
                    catch (Exception ex)
                    {
                        applicationLogger.ErrorAsync("Error in HasErrors()", ex, null); throw;
                    }
                }
                // Only non-empty lists count, as in ErrorsPresent, so the returned value and the
                // broadcast state agree.
                return errorsPresent;
            }
        }

        /// <summary>
        /// A property counts only if its list is non-null and holds at least one message. Example:
        /// {EdgeDistance: [], Spacing: ["…"]} gives true, while {EdgeDistance: []} alone gives
        /// false.
        /// </summary>
        private bool ErrorsPresent()
        {
            bool hasErrors = false;
            foreach (var propertyErrors in _PropertyErrors.Values)
            {
                if (propertyErrors != null && propertyErrors.Count > 0)
                {
                    hasErrors = true;
                    break; // Exit the loop once a property with errors is found
                }
            }
            return hasErrors;
        }

        /// <summary>
        /// Returns null for a property that has never been validated, and the stored list itself
        /// (possibly empty) otherwise.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            if (_PropertyErrors.ContainsKey(propertyName))
                return _PropertyErrors[propertyName];
            else
                return null;
        }

        #endregion
    }
}
