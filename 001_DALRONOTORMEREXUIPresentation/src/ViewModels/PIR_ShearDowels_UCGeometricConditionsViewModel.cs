/*
 * Holds the geometric inputs of the shear dowels preset (wall width, end cover, edge distance and
 * the two spacings) and passes them on to the shared ShearDowels business object. Validation
 * results are exposed to the view through INotifyDataErrorInfo. Values come from bindings, from
 * PIRGeometric messages, from a "UnitSwitch" message that converts lengths, and from a language
 * message that reassigns values. Apart from WallWidth, each setter validates once an insert size
 * is selected. It keeps the validator's full result and its "Values" list in two dictionaries,
 * which GetErrors and HasErrors read. A change to SpacingX re-validates EdgeDistance, because edge
 * distance is checked against SpacingX.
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
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels;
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
    public class PIR_ShearDowels_UCGeometricConditionsViewModel : PropertyChangedBase, INotifyDataErrorInfo
    {
        /// <summary>
        /// The empty default handler lets the setters invoke the event directly, with no null
        /// check.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = (a, b) => { };
        /// <summary>
        /// Per-property message lists taken from each validator result's "Values" entry; GetErrors
        /// returns these and ErrorsPresent scans them.
        /// </summary>
        private readonly ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();
        /// <summary>
        /// Complete validator results by property name, broadcast unchanged in the ErrorMessages
        /// message from HasErrors.
        /// </summary>
        private readonly ConcurrentDictionary<string, Dictionary<string, List<string>>> _PropertyErrors1 = new ConcurrentDictionary<string, Dictionary<string, List<string>>>();
        /// <summary>
        /// Only meaningful during OnLanguageReload, which sets it from the message and puts it back
        /// to false before returning.
        /// </summary>
        private bool isLangChange = false;
        IApplicationLogger applicationLogger;

        /// <summary>
        /// Registrations come before building the commands, and each one is preceded by an
        /// Unregister for the same token and key. An exception is logged, and any later
        /// registrations and the command setup are skipped.
        /// </summary>
        public PIR_ShearDowels_UCGeometricConditionsViewModel(IApplicationLogger logger)
        {
            applicationLogger = logger;
            try
            {
                // Unregister and register messenger
                Messenger.Default.Unregister("PIR_ShearDowels_UCGeometricConditionsViewModel1");
                Messenger.Default.Register<PIRGeometric>("PIR_ShearDowels_UCGeometricConditionsViewModel1", OnPIRLapSpliceMessageReceived);
                Messenger.Default.Unregister("ChangeLanguagePIRShearDowels", "OnLanguageChange");

                // Register language change messenger
                Messenger.Default.Register<bool>("ChangeLanguagePIRShearDowels", OnLanguageReload, "OnLanguageChange");

                // Unregister and register unit switch messenger
                Messenger.Default.Unregister("UnitSwitch", "GeometrySwitch");
                // This token and key are the same ones the special moment frame view model
                // registers, so the handler itself checks that shear dowels is the selected
                // preset.
                Messenger.Default.Register<bool>("UnitSwitch", GeometrySwitch, "GeometrySwitch");

                InitializeCommands();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occured in PIR_ShearDowels_UCGeometricConditionsViewModel Constructor: ", ex, null);
            }
        }

        public void GeometrySwitch(bool UnitSwitch)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.PIR_ShearDowels)
                {
                    var _dynamicUnitsConversions = new DynamicUnitsConversions();

                    // Update geometry values
                    WallWidth = Convert.ToDouble(_dynamicUnitsConversions.Conversion3D(WallWidth.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Length));
                    EndCover = Convert.ToDouble(_dynamicUnitsConversions.Conversion3D(EndCover.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Length));
                    EdgeDistance = Convert.ToDouble(_dynamicUnitsConversions.Conversion3D(EdgeDistance.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Length));
                    SpacingX = Convert.ToDouble(_dynamicUnitsConversions.Conversion3D(SpacingX.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Length));
                    SpacingY = Convert.ToDouble(_dynamicUnitsConversions.Conversion3D(SpacingY.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Length));
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occured in GeometrySwitch : ", ex, null);
            }
        }
        #region Commands

        public ICommand UserControlLoaded { get; set; }
        #endregion

        #region Private Methods

        private void InitializeCommands()
        {
            applicationLogger.DebugAsync("Initializing commands for PIR ShearDowels Geometric", new Dictionary<string, object> { ["ViewModelType"] = GetType().FullName });
            // The command is created through CreateCommand, so LoggingCommand wraps its execution
            // with this view model's logger and type name.
            UserControlLoaded = CreateCommand(OnUserControlLoaded, () => true, "UserControlLoaded");
        }

        private bool CanUserControlLoadedExecute(object obj) => true;

        private void OnUserControlLoaded()
        {
        }

        /// <summary>
        /// Overridable factory; the base version hands the delegates, the command name and this
        /// type's name to LoggingCommand.
        /// </summary>
        protected virtual ICommand CreateCommand(Action execute, Func<bool> canExecute = null, [CallerMemberName] string commandName = null) => new LoggingCommand(applicationLogger, execute, canExecute, commandName, GetType().Name);

        /// <summary>
        /// Each validated property is set to its own stored value, which raises PropertyChanged and
        /// reruns validation under the current culture, so the error lists are rebuilt. WallWidth
        /// has no validation and is not touched.
        /// </summary>
        public void OnLanguageReload(bool isLang)
        {
            try
            {
                // Only process if this design method is active
                if (Globals.Default.SelectedDesignPreset == DesignPresets.PIR_ShearDowels)
                {
                    applicationLogger.DebugAsync("Processing language reload for PIR_ShearDowels Geometric", new Dictionary<string, object>
                    {
                        ["IsLanguageChange"] = isLang,
                        ["CurrentLanguage"] = Thread.CurrentThread.CurrentUICulture.Name
                    });

                    isLangChange = isLang;
                    if (isLangChange)
                    {
                        // EdgeDistance is validated here, and again through SpacingX on the next
                        // line but one, which ends with the check against the current SpacingX.
                        EndCover = _endCover;
                        EdgeDistance = _edgeDistance;
                        SpacingX = _spacingX;
                        SpacingY = _spacingY;
                        applicationLogger.DebugAsync("Language reload completed for PIR_ShearDowels Geometric", null);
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

        /// <summary>
        /// The five name checks are independent. A matching name routes the value through the
        /// normal setter, which validates it, and a name matching none of the constants is ignored.
        /// </summary>
        private void OnPIRLapSpliceMessageReceived(PIRGeometric obj)
        {
            try
            {
                if (obj.geometricName == Constants.Const_PIBEdgeDistance)
                { EdgeDistance = obj.geometricvalue; }
                if (obj.geometricName == Constants.Const_PIBSpacingX)
                { SpacingX = obj.geometricvalue; }
                if (obj.geometricName == Constants.Const_PIBSpacingY)
                { SpacingY = obj.geometricvalue; }
                if(obj.geometricName == Constants.Const_WallWidth)
                { WallWidth = obj.geometricvalue; }
                if(obj.geometricName == Constants.Const_BMEndCover)
                { EndCover = obj.geometricvalue;}

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occured in OnPIRLapSpliceMessageReceived : ", ex, null);
            }
        }

        #endregion

        #region Public Properties

        private double _wallWidth = 0.0;
        /// <summary>
        /// Written to the business object only when it changes, yet PropertyChanged is raised on
        /// every set. WallWidth is never validated and never appears in the error dictionaries.
        /// </summary>
        public double WallWidth
        {
            get { return _wallWidth; }
            set
            {
                if (_wallWidth != value)
                {
                    _wallWidth = value;
                    ShearDowels.Instance._shearDowelsBusinessObject.WallWidth = value;
                }
                RaisePropertyChanged("WallWidth");
            }
        }

        /// <summary>
        /// End cover is validated alone, against CCMin, and no other property re-validates it when
        /// it changes.
        /// </summary>
        private double _endCover = 0.0;
        public double EndCover
        {
            get { return _endCover; }
            set
            {
                // Only a different value updates the field, but every assignment notifies,
                // validates and writes the value through. That is why reassigning the current
                // value in OnLanguageReload refreshes its errors.
                if (_endCover != value)
                {
                    _endCover = value;
                }
                RaisePropertyChanged("EndCover");

                try
                {
                    // If no insert size is selected, the value stays in the field only. Nothing
                    // reaches the business object, and any error lists from earlier checks remain.
                    if (ShearDowels.Instance._shearDowelsBusinessObject.SelectedInsertSize != null)
                    {
                        _PropertyErrors1["EndCover"] = PIRValidations.ValidateEndCover(value, ShearDowels.Instance._shearDowelsBusinessObject.SelectedInsertSize.CCMin, ShearDowels.Instance._shearDowelsBusinessObject.SelectedInsertSize.CCMin);
                        // Only the "Values" key is copied into the flat list. A result without it
                        // leaves the previous list for EndCover unchanged.
                        foreach (var item in _PropertyErrors1["EndCover"])
                        {
                            if (item.Key == "Values")
                            {
                                _PropertyErrors["EndCover"] = item.Value;
                            }
                        }
                        ErrorsChanged(this, new DataErrorsChangedEventArgs("EndCover"));

                        // The business object receives the value once validation has run, even if
                        // the validation found errors.
                        ShearDowels.Instance._shearDowelsBusinessObject.EndCover = value;
                    }
                }
                catch (Exception ex)
                {
                    applicationLogger.ErrorAsync("Error occured in EndCover : ", ex, null);
                }
            }
        }

        private double _edgeDistance = 0.0;
        /// <summary>
        /// Edge distance depends on SpacingX, so it is validated on every set, including the
        /// reassignments made from the SpacingX setter and from OnLanguageReload.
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
                    if (ShearDowels.Instance._shearDowelsBusinessObject.SelectedInsertSize != null)
                    {
                        // Edge distance is checked together with the current SpacingX, and a
                        // change to SpacingX checks edge distance again.
                        _PropertyErrors1["EdgeDistance"] = PIRValidations.ValidateEdgeDistance(SpacingX, value, ShearDowels.Instance._shearDowelsBusinessObject.SelectedInsertSize.CCMin, ShearDowels.Instance._shearDowelsBusinessObject.SelectedInsertSize.CCMin, ShearDowels.Instance._shearDowelsBusinessObject.SelectedInsertSize.NominalDiameter);
                        // The "Values" list replaces the flat entry only when present; otherwise
                        // GetErrors keeps returning the earlier list.
                        foreach (var item in _PropertyErrors1["EdgeDistance"])
                        {
                            if (item.Key == "Values")
                            {
                                _PropertyErrors["EdgeDistance"] = item.Value;
                            }
                        }
                        // Raised after the dictionaries are updated, so the view reads the new
                        // messages when it calls GetErrors.
                        ErrorsChanged(this, new DataErrorsChangedEventArgs("EdgeDistance"));
                        ShearDowels.Instance._shearDowelsBusinessObject.EdgeDistance = value;
                    }
                }
                catch (Exception ex)
                {
                    applicationLogger.ErrorAsync("Error occured in EdgeDistance : ", ex, null);
                }
            }
        }

        private double _spacingX = 0.0;
        /// <summary>
        /// Validated against CCMin and DrillHoleSize and stored in the business object; after that,
        /// edge distance is checked again against the new value.
        /// </summary>
        public double SpacingX
        {
            get { return _spacingX; }
            set
            {
                if (_spacingX != value)
                {
                    _spacingX = value;
                }
                RaisePropertyChanged("SpacingX");

                try
                {
                    if (ShearDowels.Instance._shearDowelsBusinessObject.SelectedInsertSize != null)
                    {
                        _PropertyErrors1["SpacingX"] = PIRValidations.ValidateSpacing(value, ShearDowels.Instance._shearDowelsBusinessObject.SelectedInsertSize.CCMin, ShearDowels.Instance._shearDowelsBusinessObject.SelectedInsertSize.DrillHoleSize);
                        foreach (var item in _PropertyErrors1["SpacingX"])
                        {
                            if (item.Key == "Values")
                            {
                                _PropertyErrors["SpacingX"] = item.Value;
                            }
                        }
                        ErrorsChanged(this, new DataErrorsChangedEventArgs("SpacingX"));
                        ShearDowels.Instance._shearDowelsBusinessObject.SpacingX = value;
                        // Reassigning the existing edge distance reruns its setter, so its errors
                        // reflect the SpacingX just stored. Example: a SpacingX of 80 replaced by
                        // 120 checks edge distance with 120.
                        EdgeDistance = _edgeDistance;
                    }
                }
                catch (Exception ex)
                {
                    applicationLogger.ErrorAsync("Error occured in SpacingX : ", ex, null);
                }
            }
        }

        private double _spacingY = 0.0;
        /// <summary>
        /// Uses the same spacing validation as SpacingX, but does not re-validate edge distance,
        /// whose check only takes SpacingX.
        /// </summary>
        public double SpacingY
        {
            get { return _spacingY; }
            set
            {
                if (_spacingY != value)
                {
                    _spacingY = value;
                }
                RaisePropertyChanged("SpacingY");

                try
                {
                    if (ShearDowels.Instance._shearDowelsBusinessObject.SelectedInsertSize != null)
                    {
                        _PropertyErrors1["SpacingY"] = PIRValidations.ValidateSpacing(value, ShearDowels.Instance._shearDowelsBusinessObject.SelectedInsertSize.CCMin, ShearDowels.Instance._shearDowelsBusinessObject.SelectedInsertSize.DrillHoleSize);
                        foreach (var item in _PropertyErrors1["SpacingY"])
                        {
                            if (item.Key == "Values")
                            {
                                _PropertyErrors["SpacingY"] = item.Value;
                            }
                        }
                        ErrorsChanged(this, new DataErrorsChangedEventArgs("SpacingY"));

                        ShearDowels.Instance._shearDowelsBusinessObject.SpacingY = value;
                    }
                }
                catch (Exception ex)
                {
                    applicationLogger.ErrorAsync("Error occured in SpacingY : ", ex, null);
                }
            }
        }

        /// <summary>
        /// Reading this has side effects. It pushes the current state to Globals for the geometric
        /// conditions and, when errors exist, sends both dictionaries as a GlobalError message. If
        /// sending fails, the exception is logged and rethrown.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                bool errorsPresent = ErrorsPresent();
                // Runs on every read, so a false result also reaches Globals and can clear the
                // flag once all lists are empty.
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
                // The returned value uses the same test as the broadcast: only a list holding at
                // least one message counts.
                return errorsPresent;
            }
        }

        /// <summary>
        /// Stops at the first non-null list with at least one message. Example: {SpacingY: [],
        /// EndCover: ["…"]} returns true, while only empty or null lists return false.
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
        /// Gives null for a property that has no entry yet, for example WallWidth or anything not
        /// yet validated. Otherwise it returns the stored list, which may be empty.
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
