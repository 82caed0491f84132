using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using BusinessObjects.Messages.ErrorMessage;
using DALRONO.TORMEREX.Logging.Interfaces;
using System.Windows.Input;
using System.ComponentModel;
using DALRONO.TORMEREX.UIPresentation.Base;


namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.PopupWindow.RegularPolygonPlate
{
    /// <summary>
    ///     View model of regular polygon plate window
    /// </summary>
    public class popUpRegularPolygonPlateViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        #region Member Variables
        /// <summary>
        /// Member variable to hold the side count value
        /// </summary>
        private int _sideCount = 0;

        /// <summary>
        /// Member variable to hold the side length value
        /// </summary>
        private double _sideLength = 0;

        /// <summary>
        /// Member variable to hold the maximum side length value
        /// </summary>
        private int maxSideLength = 0;

        #endregion
        #region Delegates
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = (a, b) => { };
        /// <summary>
        ///member variable that holds error lists per property
        /// </summary>
        private readonly ConcurrentDictionary<string, List<string>> _PropertyErrors
            = new ConcurrentDictionary<string, List<string>>();
        #endregion
        #region Constructor
        /// <summary>
        /// Constructor with logger
        /// </summary>
        /// <param name="logger">Logger instance</param>
        public popUpRegularPolygonPlateViewModel(IApplicationLogger logger) : base(logger)
        {
            // Imperial designs get a shorter limit than metric; the value is bound to the side
            // length text box MaxLength, so it caps the number of typed characters, not the
            // numeric size.
            if (Globals.Default.ToCurrentDesignUnit == (int)DALRONO.TORMEREX.BusinessLogic.DesignUnitEnum.Imperial)
            {
                MaxSideLength = 4;
            }
            else
            {
                MaxSideLength = 5;
            }
            // Commands are created before SideLength is assigned, so the close command exists
            // whatever the stored side length holds.
            InitializeCommands();
            // Seeds the field from the shared plate data so reopening the dialog shows the last
            // generated side length.
            SideLength = Globals.Default.PlateAndAnchorData.plateData.bSideLength;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Property for holding the side count value
        /// </summary>
        public int SideCount
        {
            get { return _sideCount; }
            set
            {
                if (value != _sideCount)
                {
                    _sideCount = value;
                }
                // Raised even when the value is unchanged so the binding re-reads it and
                // validation below runs on every entry.
                RaisePropertyChanged("SideCount");
                // A polygon needs at least three sides; 0, 1, 2 and negative values are flagged
                // here.
                if (_sideCount <= 2)
                {
                    List<string> errorsOnSide = new List<string>
                    {
                        "Only Whole Numbers Greater than 2 are permitted"
                    };
                    // The indexer replaces any previous list, so the property never holds more
                    // than one message.
                    _PropertyErrors["SideCount"] = errorsOnSide;
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("SideCount"));
                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("Only Whole Numbers Greater than 2 are permitted"));
                    // Returns early so the cleared-error path below does not overwrite the message
                    // just sent.
                    return;
                }

                else
                {
                    // The key stays with a null list rather than being removed; ErrorsPresent and
                    // PropertyErrorsPresent both skip null entries.
                    _PropertyErrors["SideCount"] = null;
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("SideCount"));
                    // An empty message is sent to clear the warning shown for an earlier invalid
                    // count.
                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(string.Empty));
                }
            }
        }

        /// <summary>
        /// Property for holding the side length value
        /// </summary>
        public double SideLength
        {
            get { return _sideLength; }
            set
            {
                _sideLength = value;
                RaisePropertyChanged("SideLength");
            }
        }

        /// <summary>
        /// Property for holding the maximum side length value
        /// </summary>
        public int MaxSideLength
        {
            get { return maxSideLength; }
            set
            {
                if (value != maxSideLength)
                {
                    maxSideLength = value;
                }
                // Raised even when unchanged so the MaxLength binding refreshes.
                RaisePropertyChanged("MaxSideLength");
            }
        }

        #endregion

        /// <summary>
        /// Command for close button
        /// </summary>
        public ICommand CloseButtonCommand { get; set; }

        #region Private Methods
        /// <summary>
        /// Initializes command objects
        /// </summary>
        private void InitializeCommands()
        {
            Logger.DebugAsync("Initializing commands for popUpRegularPolygonPlate", new Dictionary<string, object>{
            ["ViewModelType"] = this.GetType().FullName});
            CloseButtonCommand = CreateCommand(
                execute: () => OnCloseButtonClick(),
                canExecute: () => true,
                commandName: nameof(CloseButtonCommand)
            );
            Logger.DebugAsync("Commands initialized successfully");
        }
        /// <summary>
        /// Method executed by close button
        /// </summary>
        private void OnCloseButtonClick()
        {
            try
            {
                Logger.LogEvent("BasePlate: Polygon plate cancel button clicked");

                // SingleOrDefault throws if more than one window reports IsActive; the catch below
                // logs that case.
                Window window = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                if (window == null)
                {
                    return;
                }
                else
                {
                    // Clears the side count error before closing so a stale warning is not left
                    // behind once the dialog is gone.
                    RaisePropertyChanged("SideCount");
                    _PropertyErrors["SideCount"] = null;
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("SideCount"));
                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(string.Empty));
                    window.Close();
                }
                
            }
            catch(Exception ex)
            {
                Logger.ErrorAsync("Error while close popupRegularPolygonPlateVM", ex);
            }
        }

        #endregion
        #region INotify Interface Implementation
        /// <summary>
        /// INofityProperty handler
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Function to raise property changed event.
        /// </summary>
        /// <param name="propertyName"></param>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
        #region Public Implemented Methods
        /// <summary>
        /// Export function to the notify data and error interface.
        /// Used to find errors on the property
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public System.Collections.IEnumerable GetErrors(string propertyName)
        {
            // Returns null for a property that was never validated, which WPF treats as having no
            // errors.
            if (_PropertyErrors.ContainsKey(propertyName))
                return _PropertyErrors[propertyName];
            return null;
        }

        /// <summary>
        /// Function to check wether there is any errors in error list for any property
        /// </summary>
        public bool HasErrors
        {
            get
            {
                var errorsPresent = ErrorsPresent();
                // Every read of HasErrors also pushes the current error state to the global
                // quality condition, so this getter has side effects.
                Globals.OnErrorsAndWarningsChanged(DesignConditionTypes.Quality,
                    errorsPresent);
                if (errorsPresent)
                {
                    try
                    {
                        // The message is sent on a worker task; the catch only covers scheduling,
                        // not failures inside Send.
                        Task.Factory.StartNew(() =>
                        {
                            Messenger.Default.Send(new ErrorMessages()
                            {
                                ErrorMessage = _PropertyErrors,
                                ErrorMessageType = ErrorMessageType.BasePlateSelectionError
                            });
                        });
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorAsync("Error in function HasErrors", ex);
                        throw;
                    }

                }
                // Counts any non-null list, while ErrorsPresent above also ignores empty lists;
                // both return the same result here because only non-empty lists are stored.
                return PropertyErrorsPresent();
            }
        }
        #endregion

        /// <summary>
        /// Error validation method
        /// </summary>
        /// <returns></returns>
        private bool ErrorsPresent()
        {
            var errorExists = false;
            foreach (var error in _PropertyErrors.Values)
            {
                // Null means the property was cleared, and an empty list is treated the same way.
                if (error == null || error.Count <= 0) continue;
                errorExists = true;
                break;
            }
            return errorExists;
        }

        /// <summary>
        /// Method to check if the property already exists
        /// </summary>
        /// <returns></returns>
        private bool PropertyErrorsPresent()
        {
            var errorExists = false;
            foreach (var error in _PropertyErrors.Keys)
            {
                if (_PropertyErrors[error] == null) continue;
                errorExists = true;
                break;
            }
            return errorExists;
        }
    }
}
