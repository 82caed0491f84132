/*
 * View model for the base-plate settings popup. It loads the grid size from the rectangular slab
 * business object and the snap, grid-visibility and node-drawing options from Globals. It checks
 * the grid size against a minimum that depends on the design unit and sets the OK button state
 * from the result. The last-node and nearest-node options exclude each other through their
 * setters. Validation errors are kept in a per-property dictionary served through
 * INotifyDataErrorInfo, and reading HasErrors reports them to Globals under the base-plate-anchor
 * condition type.
 */
#region "  U S I N G   S Y S T E M   N A M E S P A C E S  "

using DALRONO.TORMEREX.Shared;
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
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations;
using BusinessObjects.Messages.ErrorMessage;

#endregion

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.PopupWindow.Settings.ViewModel
{
    public class popUpBasePlateSettingsViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        #region Private declaration

        private bool _isSnaptoGrid;
        /// <summary>
        /// Field defaults before the constructor runs: grid shown, nearest-node mode and OK
        /// enabled. InitializeCommands then overwrites the grid and node flags from Globals.
        /// </summary>
        private bool _isViewGrid = true;
        private bool _isLastNode;
        private bool _isNearestNode = true;
        /// <summary>
        /// Stays 0 when the slab has no plate data, because GridSize is then never assigned and its
        /// validation never runs.
        /// </summary>
        private double _gridSize;
        private bool _isEnabledOKButton = true;

        #endregion Private declaration

        #region "  E V E N T S  "

        /// <summary>
        /// Starts with an empty handler so RaisePropertyChanged can invoke the event without a null
        /// check.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        /// <summary>
        /// This event raised when HasErrors property value changed
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = delegate { };

        #endregion

        #region  "  P R O P E R T Y   E R R O R S   "

        /// <summary>
        /// Only the GridSize setter writes here. It stores either the validator's message list or
        /// null.
        /// </summary>
        private ConcurrentDictionary<string, List<string>> _PropertyErrors =
            new ConcurrentDictionary<string, List<string>>();

        #endregion
        #region "  C O N S T R U C T O R  "



        /// <summary>
        /// Initializes a new instance of the <see cref="popUpBasePlateSettingsViewModel" /> class.
        /// </summary>
        public popUpBasePlateSettingsViewModel(IApplicationLogger logger) : base(logger)
        {
            // GridSize is assigned only when both PlateAndAnchorData and plateData exist. Because
            // the setter validates, the OK button state reflects the loaded value from the start.
            if (RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData != null
            && RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.plateData != null)
            {

                GridSize = RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.plateData.bGridSize;

            }
            // InitializeCommands reads the remaining options from Globals.Default rather than from
            // the RectangularSlab instance used above.
            InitializeCommands();
        }
        #endregion "  C O N S T R U C T O R  "
        public bool IsSnaptoGrid
        {
            get
            {
                return _isSnaptoGrid;
            }
            set
            {

                // Stored only on change; PropertyChanged still fires on every write.
                if (value != _isSnaptoGrid)
                {
                    _isSnaptoGrid = value;
                }

                RaisePropertyChanged("IsSnaptoGrid");
            }
        }
        public bool IsViewGrid
        {
            get
            {
                return _isViewGrid;
            }
            set
            {

                if (value != _isViewGrid)
                {
                    _isViewGrid = value;
                }

                RaisePropertyChanged("IsViewGrid");
            }
        }

        public bool IsLastNode
        {
            get
            {
                return _isLastNode;
            }
            set
            {

                if (value != _isLastNode)
                {
                    _isLastNode = value;
                }

                // Setting true clears the nearest-node backing field directly, with no
                // PropertyChanged for IsNearestNode, so a bound view sees that change only when it
                // rereads the property. Setting false leaves the other flag alone.
                if (value)
                {
                    _isNearestNode = false;
                }

                RaisePropertyChanged("IsLastNode");
            }
        }
        public bool IsNearestNode
        {
            get
            {
                return _isNearestNode;
            }
            set
            {

                if (value != _isNearestNode)
                {
                    _isNearestNode = value;
                }

                // Mirror of IsLastNode: true clears _isLastNode without raising a notification for
                // it.
                if (value)
                {
                    _isLastNode = false;
                }

                RaisePropertyChanged("IsNearestNode");
            }
        }
        public double GridSize
        {
            get
            {
                return _gridSize;
            }
            set
            {

                if (value != _gridSize)
                {
                    _gridSize = value;
                }
                // The minimum is 1 unless ToCurrentDesignUnit is 2, in which case it is 25.4, as
                // the inline notes beside the literals mark.
                double MinSettingValue = 1/*1"*/;
                if (Globals.Default.ToCurrentDesignUnit == 2)
                {
                    MinSettingValue = 25.4 /*25.4mm*/;
                }

                // Validation runs on every write, even when the value did not change. Reading
                // Result blocks the calling thread until the returned task finishes.
                Task<RandomErrorMessage> validateGridbackControl = CommonValidations.ValidateGridSize(value, MinSettingValue);
                // A null task or a null message list counts as valid and takes the else branch.
                if (validateGridbackControl != null && validateGridbackControl.Result.ErrorMessages != null)
                {
                    // Raised before the list is stored on the next lines, so a handler that calls
                    // GetErrors synchronously still receives the previous entry.
                    this.ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(GridSize)));
                    if (validateGridbackControl.Result.ErrorMessages != null)
                    {
                        _PropertyErrors[nameof(GridSize)] = validateGridbackControl.Result.ErrorMessages;
                        // Any validation messages disable OK until a later write passes.
                        IsEnabledOKButton = false;
                    }
                    else
                    {
                        IsEnabledOKButton = true;
                    }                        
                }
                else
                {
                    // Clearing stores null instead of removing the key, which both error checks
                    // treat as no error. No ErrorsChanged is raised on this path.
                    _PropertyErrors[nameof(GridSize)] = null;
                    IsEnabledOKButton = true;
                }
                RaisePropertyChanged("GridSize");
            }

        }

        public bool IsEnabledOKButton
        {
            get
            {
                return _isEnabledOKButton;
            }
            set
            {

                if (value != _isEnabledOKButton)
                {
                    _isEnabledOKButton = value;
                }

                // Notifies on every write, even when the flag is unchanged.
                RaisePropertyChanged("IsEnabledOKButton");
            }
        }

        #region "  I C O M M A N D S   "
        /// <summary>
        /// Gets the close button command.
        /// </summary>
        public ICommand CloseButtonCommand { get; set; }
        #endregion

        #region "  M E T H O D   I M P L E M E N T A T I O N   "

        /// <summary>
        /// Method to Initialize Commands and delegate methods
        /// </summary>

        private void InitializeCommands()
        {
            Logger.DebugAsync("Initializing commands for popUpBasePlateSettings", new Dictionary<string, object>
            {
                ["ViewModelType"] = GetType().FullName
            });

            CloseButtonCommand = CreateCommand(
                () => { OnCloseButtonClick(); },
                () => true, // Close button is always enabled
                nameof(CloseButtonCommand));

            Logger.DebugAsync("Commands initialized successfully");
            // These reads assume Globals.Default.PlateAndAnchorData.plateData is non-null;
            // otherwise construction ends with a NullReferenceException.
            IsSnaptoGrid = DALRONO.TORMEREX.Shared.Globals.Default.PlateAndAnchorData.plateData.bSnapToGrid;
            IsViewGrid = DALRONO.TORMEREX.Shared.Globals.Default.PlateAndAnchorData.plateData.bShowGrid;
            // Order matters. With LastNodeToClosestAnchor, IsLastNode=true clears _isNearestNode
            // and IsNearestNode=false keeps it cleared. With NearestNodeToClosestAnchor,
            // IsLastNode=false leaves the default true alone, and IsNearestNode=true clears
            // _isLastNode. Any other mode ends with both false.
            IsLastNode = DALRONO.TORMEREX.Shared.Globals.Default.PlateAndAnchorData.plateData.eNodeDrawMode == eNodeDrawMode.LastNodeToClosestAnchor;
            IsNearestNode = DALRONO.TORMEREX.Shared.Globals.Default.PlateAndAnchorData.plateData.eNodeDrawMode == eNodeDrawMode.NearestNodeToClosestAnchor;
        }

        /// <summary>
        /// Method to close popUp Window
        /// </summary> 
        private void OnCloseButtonClick()
        {
            try
            {
                // Logged before the window lookup, so the click is recorded even if nothing
                // closes.
                Logger.LogEvent("Base plate: setting pop up close button clicked");
                // Acts on the active window. SingleOrDefault throws if more than one window is
                // active, and the catch logs it.
                var popUpWindow =
                     Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);

                if (popUpWindow != null)
                {
                    popUpWindow.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while close popupBaseplateSettings", ex);
            }

        }
        #endregion

        private void RaisePropertyChanged(string propertyName)
        {
            // Invoked directly, relying on the empty default handler given to PropertyChanged.
            this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #region  "  I N O T I F Y   D A T A   E R R O R   I N F O  I M P L E M E N T A T I O N   "
        public IEnumerable GetErrors(string propertyName)
        {
            // Null for a property without an entry, and also null for GridSize after a passing
            // validation.
            if (_PropertyErrors.ContainsKey(propertyName)) return _PropertyErrors[propertyName];
            else return null;
        }
        public bool HasErrors
        {
            get
            {
                // Only non-empty lists are reported to Globals. No messenger message is sent from
                // this getter.
                bool Errors = this.ErrorsPresent();
                Globals.OnErrorsAndWarningsChanged(DesignConditionTypes.Design_Base_Plate_Anchor, Errors);
                // The returned value counts any non-null list. Because GridSize stores either a
                // validator list or null, it differs from Errors only when the validator returns
                // an empty list.
                return this.PropertyErrorsPresent();
            }
        }

        /// <summary>
        /// Checks for any errors present
        /// </summary>
        /// <returns></returns>
        bool ErrorsPresent()
        {
            bool Errors = false;
            foreach (List<string> value in _PropertyErrors.Values)
            {
                // Returns true at the first list that is non-null and has entries.
                if (value != null && value.Count > 0)
                {
                    Errors = true;
                    break;
                }
            }
            return Errors;
        }
        bool PropertyErrorsPresent()
        {
            bool Errors = false;
            foreach (var key in _PropertyErrors.Keys)
            {
                // A non-null list counts even when it is empty.
                if (_PropertyErrors[key] != null)
                {
                    Errors = true;
                    break;
                }
            }
            return Errors;
        }
    }
    #endregion
}
