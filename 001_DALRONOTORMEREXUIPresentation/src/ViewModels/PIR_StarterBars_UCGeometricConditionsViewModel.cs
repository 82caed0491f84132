/*
 * Keeps the four starter bar lengths shown on the geometry panel and takes changes from the 2D
 * picture, unit switches and language reloads over Messenger, routing each through its property
 * setter. Each setter stores the value, raises PropertyChanged, runs the matching PIRValidations
 * check against the selected insert size, and then writes the value to the StarterBar singleton's
 * business object. Validation results are kept twice: the whole result per property, and its
 * "Values" list, which GetErrors hands to the bindings. Reading HasErrors scans those lists,
 * reports the state to Globals and broadcasts both dictionaries when errors exist.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.Validations;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;

using ErrorMessages = DALRONO.TORMEREX.BusinessLogic.Messages.ErrorMessages;
namespace DALRONO.TORMEREX.UIPresentation.ViewModels
{
    /// <summary>
    /// View model behind the starter bar geometry inputs (base material thickness and end cover,
    /// post-installed bar edge distance and spacing); each value goes to the StarterBar business
    /// object, whose setters start the calculation.
    /// </summary>
    public class PIR_StarterBars_UCGeometricConditionsViewModel : PropertyChangedBase, INotifyDataErrorInfo
    {
        /// <summary>
        /// Starts with an empty handler, so Validate can raise the event without a null check.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = (a, b) => { };
        /// <summary>
        /// Per property, the "Values" list from the last validation result; GetErrors and HasErrors
        /// read only this dictionary.
        /// </summary>
        private readonly ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();
        /// <summary>
        /// Per property, the whole dictionary returned by the last validation, which is sent as
        /// ErrorMessagePIR.
        /// </summary>
        private readonly ConcurrentDictionary<string, Dictionary<string, List<string>>> _PropertyErrors1 = new ConcurrentDictionary<string, Dictionary<string, List<string>>>();
        IApplicationLogger applicationLogger;

        public PIR_StarterBars_UCGeometricConditionsViewModel(IApplicationLogger logger)
        {
            applicationLogger = logger;
            // Each Register is preceded by an Unregister with the same token and key, which clears
            // an earlier registration before this instance adds its own.
            try
            {
                // The token is the one the new-design and file-open paths unregister.
                Messenger.Default.Unregister("PIR_StarterBars_UCGeometricConditionsViewModel1");
                Messenger.Default.Register<PIRGeometric>("PIR_StarterBars_UCGeometricConditionsViewModel1", OnPIRGeometricMessageReceived);
                Messenger.Default.Unregister("ChangeLanguagePIRStarterBarsGeometry", "OnLanguageChange");
                Messenger.Default.Register<bool>("ChangeLanguagePIRStarterBarsGeometry", OnLanguageReload, "OnLanguageChange");
                Messenger.Default.Unregister("UnitSwitch", "GeometrySwitch");
                Messenger.Default.Register<bool>("UnitSwitch", GeometrySwitch, "GeometrySwitch");
                // The command does nothing when run and can always execute.
                UserControlLoaded = CreateCommand(() => { }, () => true, "UserControlLoaded");
            }
            catch (Exception ex)
            {
                // Any failure here is only logged, so registrations after the failing call, and
                // UserControlLoaded, can be left unset.
                applicationLogger.ErrorAsync("Error occured in PIR_StarterBars_UCGeometricConditionsViewModel Constructor: ", ex, null);
            }
        }

        public ICommand UserControlLoaded { get; set; }

        protected virtual ICommand CreateCommand(Action execute, Func<bool> canExecute = null, [CallerMemberName] string commandName = null) => new LoggingCommand(applicationLogger, execute, canExecute, commandName, GetType().Name);

        /// <summary>
        /// Converts every length in place when the unit system changes; the setters pass the
        /// converted values on to the business object.
        /// </summary>
        public void GeometrySwitch(bool UnitSwitch)
        {
            try
            {
                // The bool argument is not read; the conversion runs only when the starter bar
                // preset is active.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.StarterBar)
                {
                    var conversions = new DynamicUnitsConversions();
                    // Each value makes a round trip through a string, and each assignment goes
                    // through its setter, so validation runs again and the business object gets
                    // the converted length.
                    Thickness = Convert.ToDouble(conversions.Conversion3D(Thickness.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Length));
                    EndCover = Convert.ToDouble(conversions.Conversion3D(EndCover.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Length));
                    EdgeDistance = Convert.ToDouble(conversions.Conversion3D(EdgeDistance.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Length));
                    // Spacing is set last, so EdgeDistance is first validated against the old
                    // spacing and then checked again by the Spacing setter against the converted
                    // one.
                    Spacing = Convert.ToDouble(conversions.Conversion3D(Spacing.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Length));
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occured in GeometrySwitch : ", ex, null);
            }
        }

        /// <summary>
        /// Reassigns the validated values so their messages are produced again in the new language.
        /// </summary>
        public void OnLanguageReload(bool isLang)
        {
            // Thickness is left out because its setter runs no validation that would produce a
            // message.
            if (isLang && Globals.Default.SelectedDesignPreset == DesignPresets.StarterBar)
            {
                EndCover = _endCover;
                EdgeDistance = _edgeDistance;
                Spacing = _spacing;
            }
        }

        /// <summary>
        /// Applies one dimension edited in the 2D picture (PIR_Layout).
        /// </summary>
        private void OnPIRGeometricMessageReceived(PIRGeometric obj)
        {
            try
            {
                // Names that match none of the four constants are ignored; a null message throws
                // and is only logged.
                if (Globals.Default.SelectedDesignPreset != DesignPresets.StarterBar)
                    return;
                if (obj.geometricName == Constants.Const_PIBEdgeDistance)
                { EdgeDistance = obj.geometricvalue; }
                if (obj.geometricName == Constants.Const_PIBSpacing)
                { Spacing = obj.geometricvalue; }
                if (obj.geometricName == Constants.Const_Thickness)
                { Thickness = obj.geometricvalue; }
                if (obj.geometricName == Constants.Const_BMEndCover)
                { EndCover = obj.geometricvalue; }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occured in OnPIRGeometricMessageReceived : ", ex, null);
            }
        }

        private double _thickness;
        public double Thickness
        {
            get { return _thickness; }
            set
            {
                _thickness = value;
                RaisePropertyChanged("Thickness");
                // Unlike the other setters, this one writes to the business object only when the
                // value differs, so assigning the same thickness again does not touch the business
                // object.
                if (StarterBar.Instance._starterBarBusinessObject.Thickness != value)
                {
                    StarterBar.Instance._starterBarBusinessObject.Thickness = value;
                }
            }
        }

        private double _endCover;
        public double EndCover
        {
            get { return _endCover; }
            set
            {
                _endCover = value;
                RaisePropertyChanged("EndCover");
                // With no insert size selected, the lambda returns null, Validate stores nothing,
                // and the errors from any earlier check stay in place.
                var insert = StarterBar.Instance._starterBarBusinessObject.SelectedInsertSize;
                Validate("EndCover", () => insert == null ? null : PIRValidations.ValidateEndCover(value, insert.CCMin, insert.CCMin));
                StarterBar.Instance._starterBarBusinessObject.EndCover = value;
            }
        }

        private double _edgeDistance;
        public double EdgeDistance
        {
            get { return _edgeDistance; }
            set
            {
                _edgeDistance = value;
                RaisePropertyChanged("EdgeDistance");
                var insert = StarterBar.Instance._starterBarBusinessObject.SelectedInsertSize;
                // The edge distance check also takes the current spacing, so it is repeated in the
                // Spacing setter.
                Validate("EdgeDistance", () => insert == null ? null : PIRValidations.ValidateEdgeDistance(Spacing, value, insert.CCMin, insert.CCMin, insert.NominalDiameter));
                StarterBar.Instance._starterBarBusinessObject.PI_Edge_Distance = value;
            }
        }

        private double _spacing;
        public double Spacing
        {
            get { return _spacing; }
            set
            {
                _spacing = value;
                RaisePropertyChanged("Spacing");
                var insert = StarterBar.Instance._starterBarBusinessObject.SelectedInsertSize;
                Validate("Spacing", () => insert == null ? null : PIRValidations.ValidateSpacing(value, insert.CCMin, insert.DrillHoleSize));
                // Edge distance is revalidated here with the new spacing and the stored
                // _edgeDistance; for example, changing the spacing alone can add or clear an edge
                // distance error.
                Validate("EdgeDistance", () => insert == null ? null : PIRValidations.ValidateEdgeDistance(value, _edgeDistance, insert.CCMin, insert.CCMin, insert.NominalDiameter));
                // The business object is written after validation, so the error state is already
                // updated when its setter runs.
                StarterBar.Instance._starterBarBusinessObject.PI_Spacing = value;
            }
        }

        /// <summary>
        /// Stores one property's validation result; only its "Values" entry is shown on the control.
        /// </summary>
        private void Validate(string propertyName, Func<Dictionary<string, List<string>>> validation)
        {
            try
            {
                var result = validation();
                if (result == null)
                    return;
                // The whole result is stored even when it has no "Values" entry; in that case the
                // property's previous "Values" list stays in _PropertyErrors.
                _PropertyErrors1[propertyName] = result;
                if (result.TryGetValue("Values", out var values))
                {
                    _PropertyErrors[propertyName] = values;
                }
                // Raising ErrorsChanged makes WPF call GetErrors again for this property.
                ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
            }
            catch (Exception ex)
            {
                // An exception in a validation call is logged and leaves both dictionaries as they
                // were.
                applicationLogger.ErrorAsync("Error occured in " + propertyName + " : ", ex, null);
            }
        }

        /// <summary>
        /// Reports the error state to Globals and broadcasts the error sets, as the other PIR
        /// geometry panels do.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                bool errorsPresent = false;
                foreach (var propertyErrors in _PropertyErrors.Values)
                {
                    // A property counts as an error only if its list holds at least one entry, so
                    // an empty list means it is valid.
                    if (propertyErrors != null && propertyErrors.Count > 0) { errorsPresent = true; break; }
                }
                // Every read of HasErrors reports the state to Globals, and when errors exist it
                // also sends a message, so reading this property has side effects.
                Globals.OnErrorsAndWarningsChanged(DesignConditionTypes.GeometricConditions, errorsPresent);
                if (errorsPresent)
                {
                    // The two live dictionaries are passed by reference, not as copies.
                    Messenger.Default.Send<ErrorMessages>(new ErrorMessages
                    {
                        ErrorMessage = _PropertyErrors,
                        ErrorMessagePIR = _PropertyErrors1,
                        ErrorMessageType = ErrorMessageType.GlobalError
                    });
                }
                return errorsPresent;
            }
        }

        public IEnumerable GetErrors(string propertyName)
        {
            // Unknown properties give null, which WPF treats as no errors.
            return _PropertyErrors.ContainsKey(propertyName) ? _PropertyErrors[propertyName] : null;
        }
    }
}
