/*
 * View model for the rotate-anchor-pattern popup. It holds a rotation angle and direction, plus an
 * enable flag and a colour string for each of the clockwise and anticlockwise buttons; the two
 * rotate commands swap these between two fixed states. The constructor sets the start state and
 * builds three commands, and the close command shuts the active window. Validation follows
 * INotifyDataErrorInfo over a per-property error dictionary. Reading HasErrors reports the result
 * to Globals and, when any list has entries, posts the dictionary on the messenger from a
 * background task.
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
namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.PopupWindow.RotateAnchorPattern
{
    /// <summary>
    /// PropertyChanged and the error members are implemented here, while Logger and CreateCommand
    /// come from LoggingViewModelBase.
    /// </summary>
    public class popUpRotateAnchorPatternViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        #region Private declaration
        /// <summary>
        /// Nothing in this class writes the angle or the direction except the property setters, so
        /// both start at 0 until something outside sets them.
        /// </summary>
        private int _rotationAngle;
        private int _rotationDirection;
        /// <summary>
        /// The command handlers keep these two flags opposite. After construction and after every
        /// command, exactly one direction flag is true.
        /// </summary>
        private bool _isRotationClockDirectionEnable;
        private bool _isRotationAntiClockDirectionEnable;
        /// <summary>
        /// Each handler gives the enabled button one colour string and the disabled button the
        /// other, so the colours always follow the flags.
        /// </summary>
        private string _clockBackgroundColor;
        private string _antiClockBackgroundColor;
        #endregion Private declaration

        #region "  E V E N T S  "

        /// <summary>
        /// This event raised when HasErrors property value changed
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = delegate { };
        #endregion

        #region  "  P R O P E R T Y   E R R O R S   "

        /// <summary>
        /// Maps a property name to its error list. A null list counts as no error for both checks
        /// below, while an empty list counts only for PropertyErrorsPresent.
        /// </summary>
        private ConcurrentDictionary<string, List<string>> _PropertyErrors =
            new ConcurrentDictionary<string, List<string>>();

        #endregion

        #region "  C O N S T R U C T O R  "
        public popUpRotateAnchorPatternViewModel(DALRONO.TORMEREX.Logging.Interfaces.IApplicationLogger logger) : base(logger)
        {
            // Runs inside the constructor, so the start state and the commands exist before the
            // view receives this object as DataContext.
            InitializeCommands();
        }
        #endregion "  C O N S T R U C T O R  "

        public int RotationAngle
        {
            get { return _rotationAngle; }
            set
            {
                // The value is stored only when it differs, but PropertyChanged is raised on every
                // write. Rewriting the same angle therefore still refreshes the bindings.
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

                // Same pattern as RotationAngle: store on change, notify on every write.
                if (value != _rotationDirection)
                {
                    _rotationDirection = value;
                }

                RaisePropertyChanged(nameof(RotationDirection));

            }
        }

        /// <summary>
        /// Gets or sets whether the clockwise direction button is enabled
        /// </summary>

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
      
        #region "  I C O M M A N D S   "


        /// <summary>
        /// Assigned once in InitializeCommands. Replacing a command later raises no
        /// PropertyChanged, so the view keeps the old command unless it rebinds.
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
            // Start state: clockwise enabled and anticlockwise disabled. This is the same state
            // that OnAntiClockdirectionClick restores.
            IsRotationClockDirectionEnable = true;
            IsRotationAntiClockDirectionEnable = false;
            ClockBackgroundColor = "#000000";
            AntiClockBackgroundColor = "#D1D3D4";
            // Not awaited, so the constructor does not wait for the log entry.
            Logger.DebugAsync("Initializing commands for popUpRotateAnchorPattern", new Dictionary<string, object>
            {
                ["ViewModelType"] = GetType().FullName
            });

            // Every can-execute predicate here is constant true, so CanExecute never turns these
            // commands off.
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
                // Closes the window that is currently active, not one found from this view model.
                // SingleOrDefault throws if two windows report IsActive, and the catch logs that.
                var popUpWindow =
                    Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);

                if (popUpWindow != null)
                {
                    popUpWindow.Close();
                }
            }
            catch (Exception ex)
            {
                // Logging is the only reaction to a failed close, and the window stays open.
                Logger.ErrorAsync("Error while close popupRotateAnchorPatternVM", ex);
            }

        }
        /// <summary>
        /// Method to handle the clockwise direction button click
        /// </summary>
        private void OnClockdirectionClick()
        {
            // A clockwise click disables its own button, enables the anticlockwise one and swaps
            // the colour strings. RotationAngle and RotationDirection are left unchanged.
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
            // Mirror of OnClockdirectionClick. It returns to the start state set in
            // InitializeCommands.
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
            // This event has no default empty handler, so the null-conditional call skips raising
            // it when nothing is subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region  "  I N O T I F Y   D A T A   E R R O R   I N F O  I M P L E M E N T A T I O N   "

        public IEnumerable GetErrors(string propertyName)
        {
            // Returns the stored list, which may be null or empty. A property with no entry also
            // gives null.
            if (_PropertyErrors.ContainsKey(propertyName)) return _PropertyErrors[propertyName];
            else return null;
        }

        public bool HasErrors
        {
            get
            {
                // ErrorsPresent counts only non-empty lists. Its result goes to Globals under the
                // anchor-pattern condition type on every read of HasErrors.
                bool Errors = this.ErrorsPresent();
                Globals.OnErrorsAndWarningsChanged(DesignConditionTypes.Design_Anchor_Pattern, Errors);
                if (Errors == true)
                {
                    try
                    {
                        // The send runs on a thread-pool task, so receivers run off the UI thread
                        // and HasErrors returns without waiting for delivery. The message carries
                        // the _PropertyErrors dictionary itself.
                        Task.Factory.StartNew(() =>
                        {
                            Messenger.Default.Send(new BusinessLogic.Messages.ErrorMessages
                            { ErrorMessage = _PropertyErrors, ErrorMessageType = ErrorMessageType.Validation });
                        });
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorAsync("Error in function HasErrors", ex);
                        // The try covers only starting the task; an exception thrown inside Send
                        // ends up on the task, not here. If starting fails, the error is logged
                        // and rethrown to whoever read HasErrors.
                        throw;
                    }

                }
                // The return value uses the broader check. Example: with a single key holding an
                // empty list, Errors above is false and nothing is sent, yet this returns true.
                return this.PropertyErrorsPresent();
            }
        }
        /// <summary>
        /// Checks for any errors present
        /// </summary>
        /// <returns></returns>
        private bool ErrorsPresent()
        {
            // Stops at the first non-null, non-empty list. An empty dictionary gives false.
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
            // Any non-null list counts here, even an empty one, unlike in ErrorsPresent.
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
