/*
 * View model for the rotate-anchor-plate popup. Its structure matches the rotate-anchor-pattern
 * view model: an angle and a direction, plus paired enable flags and colour strings that the
 * clockwise and anticlockwise commands flip between two fixed states. The constructor sets the
 * start state and creates the commands, and the close command shuts the active window. Errors sit
 * in a per-property dictionary. Reading HasErrors reports them to Globals under the anchor-pattern
 * condition type and, when any list has entries, sends them through the messenger on a background
 * task.
 */
#region "  U S I N G   S Y S T E M   N A M E S P A C E S  "

using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

#endregion

using ErrorMessageType = DALRONO.TORMEREX.BusinessLogic.Messages.ErrorMessageType;
namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.PopupWindow.RotateAnchorPlate
{
    /// <summary>
    /// Raises PropertyChanged itself and gets Logger and CreateCommand from LoggingViewModelBase.
    /// </summary>
    public class popUpRotateAnchorPlateViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        #region Private declaration
        /// <summary>
        /// Only the RotationAngle and RotationDirection setters write these two fields, so they
        /// hold 0 until set from outside.
        /// </summary>
        private int _rotationAngle;
        private int _rotationDirection;
        /// <summary>
        /// Each command handler sets both colour fields together, giving one value to the enabled
        /// button and the other to the disabled one.
        /// </summary>
        private string _clockBackgroundColor;
        private string _antiClockBackgroundColor;
        /// <summary>
        /// The two flags are always opposite after construction or any command, so exactly one
        /// direction button is enabled.
        /// </summary>
        private bool _isRotationClockDirectionEnable;
        private bool _isRotationAntiClockDirectionEnable;
        #endregion Private declaration

        #region "  E V E N T S  "

        /// <summary>
        /// This event raised when HasErrors property value changed
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = delegate { };
        #endregion

        #region  "  P R O P E R T Y   E R R O R S   "

        /// <summary>
        /// Property name to error list. Null means cleared for both checks below, while an empty
        /// list still counts in PropertyErrorsPresent.
        /// </summary>
        private ConcurrentDictionary<string, List<string>> _PropertyErrors =
            new ConcurrentDictionary<string, List<string>>();

        #endregion

        #region "  C O N S T R U C T O R  "

        /// <summary>
        /// Initializes a new instance of the <see cref="popUpRotateAnchorPlateViewModel"/> class.
        /// </summary>
        public popUpRotateAnchorPlateViewModel(DALRONO.TORMEREX.Logging.Interfaces.IApplicationLogger logger) : base(logger)
        {
            // Called before the constructor returns, so the commands are non-null by the time a
            // view binds to them.
            InitializeCommands();
        }
        #endregion "  C O N S T R U C T O R  "

        public int RotationAngle
        {
            get { return _rotationAngle; }
            set
            {
                // The store happens only on change, yet notification fires on every write, so
                // bindings refresh even for an equal value.
                if (value != _rotationAngle)
                {
                    _rotationAngle = value;
                }

                RaisePropertyChanged(nameof(RotationAngle));

            }
        }
        public int RotationDirection
        {
            get { return _rotationDirection; }
            set
            {

                // Same store-on-change, notify-always pattern as RotationAngle.
                if (value != _rotationDirection)
                {
                    _rotationDirection = value;
                }

                RaisePropertyChanged(nameof(RotationDirection));

            }
        }
        public string ClockBackgroundColor
        {
            get { return _clockBackgroundColor; }
            set
            {

                if (value != _clockBackgroundColor)
                {
                    _clockBackgroundColor = value;
                }

                RaisePropertyChanged(nameof(ClockBackgroundColor));

            }
        }
        public string AntiClockBackgroundColor
        {
            get { return _antiClockBackgroundColor; }
            set
            {

                if (value != _antiClockBackgroundColor)
                {
                    _antiClockBackgroundColor = value;
                }

                RaisePropertyChanged(nameof(AntiClockBackgroundColor));

            }
        }
        public bool IsRotationClockDirectionEnable
        {
            get
            {
                return _isRotationClockDirectionEnable;
            }
            set
            {

                if (value != _isRotationClockDirectionEnable)
                {
                    _isRotationClockDirectionEnable = value;
                }

                RaisePropertyChanged(nameof(IsRotationClockDirectionEnable));
            }
        }
        public bool IsRotationAntiClockDirectionEnable
        {
            get
            {
                return _isRotationAntiClockDirectionEnable;
            }
            set
            {

                if (value != _isRotationAntiClockDirectionEnable)
                {
                    _isRotationAntiClockDirectionEnable = value;
                }

                RaisePropertyChanged(nameof(IsRotationAntiClockDirectionEnable));
            }
        }
        #region "  I C O M M A N D S   "


        /// <summary>
        /// No notification is raised if these are replaced after InitializeCommands, so a bound
        /// view keeps the earlier command.
        /// </summary>
        public ICommand CloseButtonCommand { get; set; }
        public ICommand RotateClockCommand { get; set; }
        public ICommand RotateAntiClockCommand { get; set; }
        #endregion

        #region "  M E T H O D   I M P L E M E N T A T I O N   "
        /// <summary>
        /// Method to Initialize Commands and delegate methods
        /// </summary>

        private void InitializeCommands()
        {
            // Initial state is clockwise enabled, matching what OnAntiClockdirectionClick sets.
            IsRotationClockDirectionEnable = true;
            IsRotationAntiClockDirectionEnable = false;
            ClockBackgroundColor = "#000000";
            AntiClockBackgroundColor = "#D1D3D4";

            // Fire-and-forget: the constructor continues without waiting for this log call.
            Logger.DebugAsync("Initializing commands for popUpRotateAnchorPlate", new Dictionary<string, object>
            {
                ["ViewModelType"] = GetType().FullName
            });

            // The can-execute predicates always return true, so these commands never report
            // themselves as disabled.
            RotateClockCommand = CreateCommand(() =>
            {
                OnClockdirectionClick();
            },
                     () => true, // Command is always can execute
                     nameof(RotateClockCommand));


            RotateAntiClockCommand = CreateCommand(() =>
            {
                OnAntiClockdirectionClick();
            },
                     () => true, // Command is always can execute
                     nameof(RotateAntiClockCommand));

            CloseButtonCommand = CreateCommand(() =>
            {
                OnCloseButtonClick();
            },
                     () => true, // Close button is always enabled
                     nameof(CloseButtonCommand));

            Logger.DebugAsync("Commands initialized successfully");
        }
        /// <summary>
        /// Method to close popUp Window
        /// </summary>
        private void OnCloseButtonClick()
        {
            try
            {
                // Picks the active window rather than this popup's own. SingleOrDefault throws if
                // more than one window is active, and the catch logs it.
                var popUpWindow = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);

                if (popUpWindow != null)
                {
                    popUpWindow.Close();
                }
            }
            catch (Exception ex)
            {
                // On failure the window is left open, with only this log entry as a trace.
                Logger.ErrorAsync("Error while close in popupRotateAnchorPlateVM", ex);
            }
        }

        /// <summary>
        /// Method to handle the clockwise direction button click
        /// </summary>
        private void OnClockdirectionClick()
        {
            // After a clockwise click, only the anticlockwise button is enabled and the colours
            // are swapped to match. The angle and direction do not change.
            IsRotationClockDirectionEnable = false;
            IsRotationAntiClockDirectionEnable = true;
            ClockBackgroundColor = "#D1D3D4";
            AntiClockBackgroundColor = "#000000";
        }
        /// <summary>
        /// Method to handle the anticlockwise direction button click
        /// </summary>
        private void OnAntiClockdirectionClick()
        {
            // Restores the construction-time state, reversing OnClockdirectionClick.
            IsRotationClockDirectionEnable = true;
            IsRotationAntiClockDirectionEnable = false;
            ClockBackgroundColor = "#000000";
            AntiClockBackgroundColor = "#D1D3D4";
        }
        #endregion


        #region  "  I N O T I F Y   P R O P E R T Y   C H A N G E D   I M P L E M E N T A T I O N   "
        /// <summary>
        /// This event is raised wehn some value changed in view model
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the property changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        private void RaisePropertyChanged(string propertyName)
        {
            // No empty default handler is attached to PropertyChanged, so the null-conditional
            // call is what avoids invoking a null event.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region  "  I N O T I F Y   D A T A   E R R O R   I N F O  I M P L E M E N T A T I O N   "

        public IEnumerable GetErrors(string propertyName)
        {
            // An unknown property gives null, and a known one gives its list even if that list is
            // null or empty.
            if (_PropertyErrors.ContainsKey(propertyName)) return _PropertyErrors[propertyName];
            else return null;
        }

        public bool HasErrors
        {
            get
            {
                // Counts only non-empty lists. That result is passed to Globals each time a
                // binding reads HasErrors.
                bool Errors = this.ErrorsPresent();
                Globals.OnErrorsAndWarningsChanged(DesignConditionTypes.Design_Anchor_Pattern, Errors);
                if (Errors == true)
                {
                    try
                    {
                        // Runs Send on a thread-pool task, so handlers run off the UI thread and
                        // this getter does not wait. The message holds _PropertyErrors itself.
                        Task.Factory.StartNew(() =>
                        {
                            Messenger.Default.Send(new BusinessLogic.Messages.ErrorMessages
                            { ErrorMessage = _PropertyErrors, ErrorMessageType = ErrorMessageType.Validation });
                        });
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorAsync("Error in function HasErrors", ex);

                        // Only a failure to start the task reaches this catch; exceptions from
                        // Send stay on the task. Such a failure is logged and rethrown to the
                        // caller of HasErrors.
                        throw;
                    }

                }
                // Uses the broader check, so a key holding an empty list makes this true even
                // though Errors above was false and no message was sent.
                return this.PropertyErrorsPresent();
            }
        }
        /// <summary>
        /// Checks for any errors present
        /// </summary>
        /// <returns></returns>
        private bool ErrorsPresent()
        {
            // Returns at the first non-null list that has entries. No keys means false.
            bool Errors = false;
            foreach (List<string> value in _PropertyErrors.Values)
            {
                if (value != null && value.Count > 0)
                {
                    Errors = true;
                    break;
                }
            }
            return Errors;
        }

        private bool PropertyErrorsPresent()
        {
            // Counts every non-null list, including an empty one.
            bool Errors = false;
            foreach (var key in _PropertyErrors.Keys)
            {
                if (_PropertyErrors[key] != null)
                {
                    Errors = true;
                    break;
                }
            }
            return Errors;
        }
        #endregion
    }
}
