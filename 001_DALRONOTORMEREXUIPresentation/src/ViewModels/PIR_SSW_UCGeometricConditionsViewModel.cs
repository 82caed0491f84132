/*
 * Keeps four wall geometry values for the special structural wall design (two base values and two
 * insert spacing values) and checks the two insert values as they change. Values arrive from the
 * view binding, from a messenger message carrying a name and value, from unit switches that
 * convert all four in place, and from language reloads that re-run the checks. Every path goes
 * through the property setters, which push values into the shared SpecialStructuralWall
 * singleton's business object. Check results are kept in two dictionaries that GetErrors,
 * HasErrors and an outgoing error message read from.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Input;
using BusinessObjects;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.Modeling;
using static DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.Validations.PIRValidations;
using Messenger = DALRONO.TORMEREX.Shared.Utility.Messenger;
using QuantityType = BusinessObjects.QuantityAttribute.QuantityType;
using SpecialStructuralWall = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall;

using ErrorMessageType = DALRONO.TORMEREX.BusinessLogic.Messages.ErrorMessageType;
namespace DALRONO.TORMEREX.UIPresentation.ViewModels
{
    public class PIR_SSW_UCGeometricConditionsViewModel : PropertyChangedBase, INotifyDataErrorInfo
    {
        /// <summary>
        /// Set from the language message and cleared again once both setters have re-run.
        /// </summary>
        private bool isLangChange = false;
        private IApplicationLogger applicationLogger;
        private double _bmThickness;
        private double _bmEndCover;

        /// <summary>
        /// A failure anywhere in this block is only logged, so a throw before InitializeCommands
        /// leaves UserControlLoaded null.
        /// </summary>
        public PIR_SSW_UCGeometricConditionsViewModel(IApplicationLogger logger)
        {
            applicationLogger = logger;

            try
            {
                applicationLogger.InfoAsync("Initializing PIR Special Structure Wall ViewModel",
                    new Dictionary<string, object>
                    {
                        ["DesignPreset"] = Globals.Default.SelectedDesignPreset,
                        ["DesignMethod"] = Globals.Default.SelectedDesignMethod?.Value
                    });

                applicationLogger.DebugAsync("Registering message handlers for PIR_SSW_UCGeometric");
                // Each key and tag is unregistered just before it is registered, so the instance
                // holds one registration per key under the keys used here.
                Messenger.Default.Unregister("PIR_SSW_UCGeometricConditionsViewModel");
                Messenger.Default.Register<PIRGeometric>("PIR_SSW_UCGeometricConditionsViewModel", OnPIRLapSpliceMessageReceived);

                //To notify Language change
                Messenger.Default.Unregister("ChangeLanguagePIRSSWGeomtery", "OnLanguageChange");
                Messenger.Default.Register<Boolean>("ChangeLanguagePIRSSWGeomtery", OnLanguageReload, "OnLanguageChange");

                //To notify the Geometric unit change
                Messenger.Default.Unregister("UnitSwitch", "GeometrySwitch");
                Messenger.Default.Register<bool>("UnitSwitch", GeometrySwitch, "GeometrySwitch");
                applicationLogger.DebugAsync("Message handlers registered successfully");

                InitializeCommands();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occured in PIR_SSW_UCGeometricConditionsViewModel Constructor: ", ex);
            }
        }

        /// <summary>
        /// The flag is only logged. The direction of conversion comes from DynamicUnitsConversions
        /// and the current design unit, and the call does nothing unless the special structural
        /// wall preset is selected.
        /// </summary>
        public void GeometrySwitch(bool UnitSwitch)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.SpecialStructuralWall)
                {
                    applicationLogger.DebugAsync(
                        "Starting unit conversion for PIR_SSW_UCGeometricConditionsViewModel",
                        new Dictionary<string, object>
                        {
                            ["UnitSwitch"] = UnitSwitch,
                            ["CurrentUnit"] = Globals.Default.ToCurrentDesignUnit
                        });

                    // Values are converted through their string form and assigned back through the
                    // setters. The two base values are pushed to the business object this way, and
                    // the two insert values are checked again. Edge distance is converted before
                    // spacing, so the edge distance check that the spacing setter runs already
                    // sees the converted edge distance.
                    DynamicUnitsConversions objDynamicUnitsConversions = new DynamicUnitsConversions();

                    BMThickness = Convert.ToDouble(objDynamicUnitsConversions.Conversion3D(BMThickness.ToString(), QuantityType.MetricMarginThickness));
                    BMEndCover = Convert.ToDouble(objDynamicUnitsConversions.Conversion3D(BMEndCover.ToString(), QuantityType.MetricMarginThickness));
                    PIBEdgeDistanceYE = Convert.ToDouble(objDynamicUnitsConversions.Conversion3D(PIBEdgeDistanceYE.ToString(), QuantityType.MetricMarginThickness));
                    PIBSpacingYE = Convert.ToDouble(objDynamicUnitsConversions.Conversion3D(PIBSpacingYE.ToString(), QuantityType.MetricMarginThickness));
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync(
                    "Error occured in GeometrySwitch Constructor:",
                    ex,
                    new Dictionary<string, object>
                    {
                        ["UnitSwitch"] = UnitSwitch,
                        ["CurrentUnit"] = Globals.Default.ToCurrentDesignUnit
                    });
            }
        }

        /// <summary>
        /// The business object is written only when the value changes. PropertyChanged is raised on
        /// every set, even when the value is the same, so the view refreshes anyway.
        /// </summary>
        public double BMThickness
        {
            get { return _bmThickness; }
            set
            {
                if (_bmThickness != value)
                {
                    _bmThickness = value;
                    SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.BMThickness = value;
                }
                RaisePropertyChanged("BMThickness");
            }
        }

        public double BMEndCover
        {
            get { return _bmEndCover; }
            set
            {
                if (_bmEndCover != value)
                {
                    _bmEndCover = value;
                    SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.BMEndCover = value;

                }
                RaisePropertyChanged("BMEndCover");
            }
        }

        private double _pibEdgeDistanceYE;
        /// <summary>
        /// Stores and announces the value first. Checking, and copying the value to the business
        /// object, happen only when an insert size is selected. With no insert size the business
        /// object keeps its old edge distance and the earlier error list stays.
        /// </summary>
        public double PIBEdgeDistanceYE
        {
            get { return _pibEdgeDistanceYE; }
            set
            {
                if (_pibEdgeDistanceYE != value)
                {
                    _pibEdgeDistanceYE = value;

                }

                RaisePropertyChanged("PIBEdgeDistanceYE");

                try
                {
                    if (SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedInsertSize != null)
                    {
                        // The validator returns a map from a category to a message list. The whole
                        // map is kept for the outgoing error message, and only its "Values" list
                        // is copied into the per-property errors. If that key is missing, the last
                        // list for this property stays in place.
                        _PropertyErrors1["PIBEdgeDistanceYE"] = ValidateEdgeDistance(PIBSpacingYE, value, SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedInsertSize.CCMin, SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedInsertSize.CCMin, SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedInsertSize.NominalDiameter);
                        foreach (KeyValuePair<string, List<string>> error in _PropertyErrors1["PIBEdgeDistanceYE"])
                        {
                            if (error.Key == "Values")
                            {
                                _PropertyErrors["PIBEdgeDistanceYE"] = error.Value;
                            }
                        }
                        // Raised after the lists are updated and before the business object is
                        // written, so bound views read the new errors.
                        ErrorsChanged(this, new DataErrorsChangedEventArgs("PIBEdgeDistanceYE"));
                        SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.PIBEdgeDistanceYE = value;
                    }

                }
                catch (Exception ex)
                {
                    applicationLogger.ErrorAsync("Error occured in PIBEdgeDistanceYE Property : ", ex);
                }

            }
        }

        private double _pibSpacingYE;
        /// <summary>
        /// Same flow as the edge distance setter, but the spacing is checked against the insert's
        /// CCMin and drill hole size. The business object gets the new spacing before the edge
        /// distance check runs again.
        /// </summary>
        public double PIBSpacingYE
        {
            get { return _pibSpacingYE; }
            set
            {
                if (_pibSpacingYE != value)
                {
                    _pibSpacingYE = value;

                }

                RaisePropertyChanged("PIBSpacingYE");
                try
                {
                    if (SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedInsertSize != null)
                    {
                        // Spacing is checked against the insert's CCMin and drill hole size. The
                        // edge distance check reads PIBSpacingYE, so changing the spacing re-runs
                        // that check below.
                        _PropertyErrors1["PIBSpacingYE"] = ValidateSpacing(value, SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedInsertSize.CCMin,SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedInsertSize.DrillHoleSize);
                        foreach (KeyValuePair<string, List<string>> error in _PropertyErrors1["PIBSpacingYE"])
                        {
                            if (error.Key == "Values")
                            {
                                _PropertyErrors["PIBSpacingYE"] = error.Value;
                            }
                        }
                        ErrorsChanged(this, new DataErrorsChangedEventArgs("PIBSpacingYE"));
                        SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.PIBSpacingYE = value;
                        // Setting the property to its own backing value goes through its setter.
                        // This raises PropertyChanged again and runs the edge distance check with
                        // the spacing just stored.
                        PIBEdgeDistanceYE = _pibEdgeDistanceYE;
                    }
                }
                catch (Exception ex)
                {
                    applicationLogger.ErrorAsync("Error occured in PIBSpacingYE Property : ", ex);
                }
            }
        }
        /// <summary>
        /// A false flag or a different preset does nothing. For a true flag, each value is assigned
        /// back to itself, so the error lists are rebuilt with the text the validators now produce.
        /// </summary>
        public void OnLanguageReload(bool isLang)
        {
            try
            {
                
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.SpecialStructuralWall)
                {
                    applicationLogger.DebugAsync(
                        "Processing language reload for PIR_SSW_UCGeometricConditionsViewModel Geometric",
                        new Dictionary<string, object>
                        {
                            ["IsLanguageChange"] = isLang,
                            ["CurrentLanguage"] = Thread.CurrentThread.CurrentUICulture.Name
                        });

                    isLangChange = isLang;
                    if (isLangChange)
                    {
                        // Each local copy shadows the property name, so this. is needed to reach
                        // the setter. Spacing goes last and its setter checks edge distance once
                        // more, so edge distance is checked twice in one reload.
                        var PIBEdgeDistanceYE = _pibEdgeDistanceYE;
                        this.PIBEdgeDistanceYE = PIBEdgeDistanceYE;
                        var PIBSpacingYE = _pibSpacingYE;
                        this.PIBSpacingYE = PIBSpacingYE;

                        applicationLogger.DebugAsync(
                            "Language reload completed for PIR_SSW_UCGeometricConditionsViewModel Geometric");
                        isLangChange = false;
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync(
                    "Error in OnLanguageReload",
                    ex,
                    new Dictionary<string, object>
                    {
                        ["IsLanguageChange"] = isLang,
                        ["DesignPreset"] = Globals.Default.SelectedDesignPreset,
                        ["CurrentCulture"] = Thread.CurrentThread.CurrentCulture.Name
                    });
            }
        }


        public ICommand UserControlLoaded { get; set; }
        /// <summary>
        /// Maps a property name to the flat message list that GetErrors returns and that
        /// ErrorsPresent scans.
        /// </summary>
        private ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();
        /// <summary>
        /// Keeps each property's full validator result, every category included, and is sent as
        /// ErrorMessagePIR from HasErrors.
        /// </summary>
        private ConcurrentDictionary<string, Dictionary<string, List<string>>> _PropertyErrors1 = new ConcurrentDictionary<string, Dictionary<string, List<string>>>();


        private void InitializeCommands()
        {
            applicationLogger.DebugAsync("Initializing commands for PIR_SSW_UCGeometric",
                new Dictionary<string, object> { ["ViewModelType"] = this.GetType().FullName });

            // The command can always run and calls an empty handler. LoggingCommand gets the
            // logger and the command name.
            UserControlLoaded = CreateCommand(() => OnUserControlLoaded(), () => true, nameof(UserControlLoaded));
            applicationLogger.DebugAsync("Commands initialized successfully");
        }
        private bool CanUserControlLoadedExecute(object obj)
        {
            return true;
        }

        private void OnUserControlLoaded()
        {
        }

        private void RegisterMessages()
        {
        }


        /// <summary>
        /// Virtual, so a subclass can supply a different ICommand. The class's runtime type name is
        /// passed along with the command name.
        /// </summary>
        protected virtual ICommand CreateCommand(Action execute, Func<bool> canExecute = null, [CallerMemberName] string commandName = null) =>
          new LoggingCommand(applicationLogger, execute, canExecute, commandName,
              this.GetType().Name);


        /// <summary>
        /// The name is compared with each of four constants in separate checks. A name matching
        /// none of them leaves every value unchanged. A value the double cast can't convert throws,
        /// and the catch below logs it.
        /// </summary>
        private void OnPIRLapSpliceMessageReceived(PIRGeometric obj)
        {
            try
            {
                if (obj.geometricName == Constants.Const_PIBEdgeDistance)
                {
                    // Going through the setter means a value set by message is checked and stored
                    // exactly as one typed in the view.
                    PIBEdgeDistanceYE = (double)obj.geometricvalue;
                }
                if (obj.geometricName == Constants.Const_PIBSpacing)
                {
                    PIBSpacingYE = (double)obj.geometricvalue;
                }
                if (obj.geometricName == Constants.Const_Thickness)
                {
                    BMThickness = (double)obj.geometricvalue;
                }
                if (obj.geometricName == Constants.Const_BMEndCover)
                {
                    BMEndCover = (double)obj.geometricvalue;
                }

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occured in OnPIRLapSpliceMessageReceived : ", ex);
            }
        }
        /// <summary>
        /// Gets a value that indicates whether the object has any errors.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                // Reading this getter has side effects. Every read reports the error state to
                // Globals under the General condition type. When there are errors, it also sends
                // both error dictionaries by messenger, so bindings that poll HasErrors resend
                // them each time.
                bool st = ErrorsPresent();

                Globals.OnErrorsAndWarningsChanged(DesignConditionTypes.General, st);

                if (st == true)
                {
                    try
                    {
                        Messenger.Default.Send(new BusinessLogic.Messages.ErrorMessages() { ErrorMessage = _PropertyErrors, ErrorMessagePIR = _PropertyErrors1, ErrorMessageType = ErrorMessageType.GeometricsErrorMessage });
                    }
                    catch (Exception ex)
                    {
                        applicationLogger.ErrorAsync("Error in HasErrors()", ex);
                        // A failed send is logged and then rethrown to whoever read HasErrors.
                        throw;
                    }
                }

                // The return value matches st. It is true only when some key has a non-empty list.
                return st;
            }
        }

        /// <summary>
        /// An empty dictionary, or one where every list is null or empty, gives false. For example,
        /// after a valid spacing set stores an empty list, that key no longer counts as an error.
        /// </summary>
        private bool ErrorsPresent()
        {
            bool hasError = false;
            foreach (var errorList in _PropertyErrors.Values)
            {
                if (errorList != null && errorList.Count > 0)
                {
                    hasError = true;
                    break;
                }
            }
            return hasError;
        }
        /// <summary>
        /// Gets the validation errors for a specified property or for the entire object.
        /// </summary>
        /// <param name="propertyName">The name of the property to retrieve validation errors for; or null or String.Empty, to retrieve entity-level errors.</param>
        /// <returns>The validation errors for the property or entity.</returns>
        public IEnumerable GetErrors(string propertyName)
        {
            // Only the per-property messages are returned. A name with no entry gives null rather
            // than an empty sequence.
            if (_PropertyErrors.ContainsKey(propertyName))
            {
                return _PropertyErrors[propertyName];
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Event triggered when the validation for a property raises erros
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = delegate (object a, DataErrorsChangedEventArgs b)
        {

        };
    }
}
