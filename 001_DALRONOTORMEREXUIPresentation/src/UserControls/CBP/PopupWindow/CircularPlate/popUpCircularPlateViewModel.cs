/*
 * View model for the circular plate popup, exposing a bindable Radius and a command that closes
 * the active window. Radius starts from the shared plate data, which the popup's Generate button
 * writes, so reopening the popup shows the last generated value. Error reporting follows
 * INotifyDataErrorInfo over a dictionary of message lists keyed by property name. Reading
 * HasErrors notifies the shared globals and, when any list has messages, broadcasts the dictionary
 * from a background task.
 */
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using DALRONO.TORMEREX.Shared.Utility;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.PopupWindow.CircularPlate
{
    public class popUpCircularPlateViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = delegate { };
        private ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();

        public popUpCircularPlateViewModel(DALRONO.TORMEREX.Logging.Interfaces.IApplicationLogger logger) : base(logger)
        {
            InitializeCommands();
            // Runs after InitializeCommands. Assigning through the property raises PropertyChanged
            // even when the value is unchanged.
            Radius = Shared.Globals.Default.PlateAndAnchorData.Radius;
        }

        private double _radius;

        public double Radius
        {
            get { return _radius; }
            set
            {
                if (value != _radius)
                {
                    _radius = value;
                }
                // Raised on every assignment, not only on a change, so bindings re-read the value.
                this.RaisePropertyChanged("Radius");
            }
        }

        public ICommand CloseButtonCommand { get; set; }

        private void InitializeCommands()
        {
            Logger.DebugAsync("Initializing commands for popUpCircularPlate", new Dictionary<string, object> { ["ViewModelType"] = GetType().FullName });
            // The can-execute delegate always returns true, so the close command is never
            // disabled.
            CloseButtonCommand = CreateCommand(() => OnCloseButtonClick(), () => true, nameof(CloseButtonCommand));
            Logger.DebugAsync("Commands initialized successfully");
        }

        private void OnCloseButtonClick()
        {
            try
            {
                Logger.LogEvent("Base plate layout: Circular plate popup close button clicked");
                // If several windows report IsActive, SingleOrDefault throws and the error is
                // logged without closing anything.
                Window popUpWindow = System.Windows.Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                popUpWindow?.Close();
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while close click popupCircularPlateVM", ex);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        public IEnumerable GetErrors(string propertyName)
        {
            // An unknown property name yields null rather than an empty list.
            if (_PropertyErrors.ContainsKey(propertyName))
                return _PropertyErrors[propertyName];
            return null;
        }

        public bool HasErrors
        {
            get
            {
                bool isErrorsPresent = ErrorsPresent();
                // Called on every read of HasErrors with DesignConditionTypes.None, so anything
                // that polls HasErrors re-reports the state each time.
                Shared.Globals.OnErrorsAndWarningsChanged(Shared.DesignConditionTypes.None, isErrorsPresent);
                if (isErrorsPresent)
                {
                    try
                    {
                        // Exceptions thrown inside the task are not caught here; the catch only
                        // covers starting the task.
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
				// Returns true for any non-null list, including an empty one, so the result can be
				// true when nothing was broadcast.
				return PropertyErrorsPresent();
			}
        }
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
    }
}
