/*
 * View model behind the circular anchor popup, exposing the anchor count, pattern radius and X/Y
 * eccentricity for binding, plus a close command. The constructor fills these from the shared hole
 * data only when a circular layout is saved and an N-by-N layout is not; otherwise each starts at
 * zero. It implements INotifyDataErrorInfo over a dictionary of message lists keyed by property
 * name. Reading HasErrors reports the error state to the shared globals and, when messages exist,
 * broadcasts the dictionary through the messenger.
 */
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using DALRONO.TORMEREX.Shared.Utility;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.PopupWindow.CircularAnchorPattern
{
    public class popUpCircularAnchorPatternViewModel : LoggingViewModelBase, System.ComponentModel.INotifyPropertyChanged, System.ComponentModel.INotifyDataErrorInfo
    {
        /// <summary>
        /// Initialised to an empty delegate so the event can be invoked without a null check.
        /// </summary>
        public event EventHandler<System.ComponentModel.DataErrorsChangedEventArgs> ErrorsChanged = delegate { };
        /// <summary>
        /// Maps a property name to its validation messages. HasErrors hands this dictionary to a
        /// message sent from a thread-pool task, so it can be read off the UI thread.
        /// </summary>
        private ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();

        public popUpCircularAnchorPatternViewModel(DALRONO.TORMEREX.Logging.Interfaces.IApplicationLogger logger) : base(logger)
        {
            InitializeCommands();
            // The same condition gates all four values, so a saved N-by-N layout resets every
            // field to 0 even when circular data also exists.
            AnchorCount = Shared.Globals.Default.IsCircularLayoutSaved && !Shared.Globals.Default.IsNbyNLayoutSaved ?
            DALRONO.TORMEREX.Shared.Globals.Default.PlateAndAnchorData.holeData.anchorCount : 0;
            PatternRadius = Shared.Globals.Default.IsCircularLayoutSaved && !Shared.Globals.Default.IsNbyNLayoutSaved ?
            Shared.Globals.Default.PlateAndAnchorData.holeData.nRadius : 0;
            PatternEccentrictyX = Shared.Globals.Default.IsCircularLayoutSaved && !Shared.Globals.Default.IsNbyNLayoutSaved ?
            Shared.Globals.Default.PlateAndAnchorData.holeData.dEccentricInX : 0;
            PatternEccentrictyY = Shared.Globals.Default.IsCircularLayoutSaved && !Shared.Globals.Default.IsNbyNLayoutSaved ?
            Shared.Globals.Default.PlateAndAnchorData.holeData.dEccentricInY : 0;
        }

        #region Private Properties
        private int _anchorCount;
        private double _patternRadius;
        private double _patternEccentrictyX;
        private double _patternEccentrictyY;
        #endregion

        #region Public Properties
        public int AnchorCount
        {
            get { return _anchorCount; }
            set
            {
                if (value != _anchorCount)
                {
                    _anchorCount = value;
                }
                // PropertyChanged is raised even when the value is unchanged, so assigning the
                // same number still makes bindings re-read it. The other three setters follow the
                // same pattern.
                this.RaisePropertyChanged("AnchorCount");
            }
        }
        public double PatternRadius
        {
            get { return _patternRadius; }
            set
            {
                if (value != _patternRadius)
                {
                    _patternRadius = value;
                }
                this.RaisePropertyChanged("PatternRadius");
            }
        }

        public double PatternEccentrictyX
        {
            get { return _patternEccentrictyX; }
            set
            {
                if (value != _patternEccentrictyX)
                {
                    _patternEccentrictyX = value;
                }
                this.RaisePropertyChanged("PatternEccentrictyX");
            }
        }

        public double PatternEccentrictyY
        {
            get { return _patternEccentrictyY; }
            set
            {
                if (value != _patternEccentrictyY)
                {
                    _patternEccentrictyY = value;
                }
                this.RaisePropertyChanged("PatternEccentrictyY");
            }
        }

        public ICommand CloseButtonCommand { get; set; }
        #endregion

        private void InitializeCommands()
        {
            Logger.DebugAsync("Initializing commands for popUpCircularAnchorPattern", new Dictionary<string, object> { ["ViewModelType"] = GetType().FullName });
            // The can-execute delegate always returns true, so the close command is never
            // disabled.
            CloseButtonCommand = CreateCommand(() => OnCloseButtonClick(), () => true, nameof(CloseButtonCommand));
            Logger.DebugAsync("Commands initialized successfully");
        }

        private void OnCloseButtonClick()
        {
            try
            {
                Logger.LogEvent("Anchor layout: circular anchor pop up close button clicked");
                // Closes the active window, not a specific one. More than one active window makes
                // SingleOrDefault throw, and that exception is logged.
                Window popUpWindow = System.Windows.Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                popUpWindow?.Close();
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while close click", ex);
            }
        }

        #region Property Changed
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Error Handling
        /// <summary>
        /// Returns null, not an empty sequence, for a property with no entry.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            if (_PropertyErrors.ContainsKey(propertyName))
                return _PropertyErrors[propertyName];
            return null;
        }

        public bool HasErrors
        {
            get
            {
                // Each read of HasErrors has side effects. It pushes the current state to the
                // shared globals and, when any list holds a message, queues a messenger broadcast.
                bool isErrorsPresent = ErrorsPresent();
                Shared.Globals.OnErrorsAndWarningsChanged(Shared.DesignConditionTypes.None, isErrorsPresent);
                if (isErrorsPresent)
                {
                    try
                    {
                        // Send runs on a thread-pool task, so this catch only sees failures to
                        // start the task, not exceptions thrown by Send itself.
                        System.Threading.Tasks.Task.Factory.StartNew(() =>
                        {
                            Messenger.Default.Send(new ErrorMessages() { ErrorMessage = _PropertyErrors, ErrorMessageType = BusinessLogic.Messages.ErrorMessageType.Error });
                        });
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorAsync("Error in HasErrors", ex);
                        throw;
                    }
                }
                // The returned value counts any key whose list is non-null, even an empty one,
                // whereas the broadcast above needs at least one message. For example, a "Radius"
                // entry with an empty list returns true without sending anything.
                return PropertyErrorsPresent();
            }
        }

        /// <summary>
        /// True as soon as any list holds at least one message; null lists are skipped.
        /// </summary>
        private bool ErrorsPresent()
        {
            bool bErrors = false;
            foreach (List<string> Errors in _PropertyErrors.Values)
            {
                if (Errors != null && Errors.Count > 0)
                {
                    bErrors = true;
                    break;
                }
            }
            return bErrors;
        }
        private bool PropertyErrorsPresent()
        {
            bool bErrors = false;
            foreach (string key in _PropertyErrors.Keys)
            {
                if (_PropertyErrors[key] != null)
                {
                    bErrors = true;
                    break;
                }
            }
            return bErrors;
        }
        #endregion
    }
}
