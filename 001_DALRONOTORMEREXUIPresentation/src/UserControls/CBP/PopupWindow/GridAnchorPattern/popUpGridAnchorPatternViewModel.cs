/*
 * Backs the grid anchor popup with bindable counts, spacings, eccentricities and two toggles, one
 * to exclude corners and one for a shell pattern. Each toggle has an enabled flag, On/Off flags
 * and two button colour strings. Initial values come from the shared hole data when a grid layout
 * is saved, and otherwise start at zero. Setting the row or column count recomputes whether both
 * toggles are enabled. The toggle commands swap the On/Off flags and colours. A "UnitSwitch"
 * message re-raises change notifications for the measurements. Error reporting goes through a
 * dictionary of per-property message lists that HasErrors summarises and forwards to the
 * messenger.
 */
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.Logging.Interfaces;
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

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.PopupWindow.GridAnchorPattern
{
    /// <summary>
    /// viewmodel in charge of anchor hole grid popup page control
    /// </summary>
    public class popUpGridAnchorPatternViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        #region private variables

        private int _countRows;
        private int _countColumns;
        private double _spacingRows;
        private double _spacingColumns;
        private double _patternEccentrictyX;
        private double _patternEccentrictyY;
        /// <summary>
        /// _IsExcludeCorners holds the chosen state, which the view reads; the Enable, EnableOn and
        /// EnableOff flags only drive which buttons can be clicked.
        /// </summary>
        bool _IsExcludeCorners;
        bool _IsExcludeCornersEnable;
        bool _IsExcludeCornersEnableOn;
        bool _IsExcludeCornersEnableOff;

        bool _isShellPattern;
        bool _isShellPatternEnable;
        bool _isShellPatternEnableON;
        bool _isShellPatternEnableOff;
        /// <summary>
        /// These hold colour strings for the On and Off buttons of each toggle, and the click
        /// handlers swap the two values of a pair.
        /// </summary>
        string _excludeONButtonBackgroundColor;
        string _excludeOFFButtonBackgroundColor;
        string _shellPatternONButtonBackgroundColor;
        string _shellPatternOFFButtonBackgroundColor;
        #endregion private variables

        #region event handlers
        /// <summary>
        /// It starts with an empty handler, so the event is never null.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = (s, e) => { };
        /// <summary>
        /// Maps a property name to its list of error messages; GetErrors, ErrorsPresent and
        /// PropertyErrorsPresent all read from it.
        /// </summary>
        private ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();
        #endregion event handlers

        #region constructors
        public popUpGridAnchorPatternViewModel(IApplicationLogger logger) : base(logger)
        {
            // Clears the "AnchorSwitch" registration before adding this instance's handler for
            // "UnitSwitch" messages.
            Messenger.Default.Unregister("UnitSwitch", "AnchorSwitch");
            Messenger.Default.Register<bool>("UnitSwitch", AnchorSwitch, "AnchorSwitch");
            // InitializeCommands sets the toggle flags and colours, and the lines below overwrite
            // them. The count setters then override the flags again according to the counts.
            InitializeCommands();
            IsShellPatternEnableON = false;
            IsShellPatternEnableOff = true;
            ShellPatternONButtonBackgroundColor = "#D1D3D4";
            ShellPatternOFFButtonBackgroundColor = "#000000";
            IsExcludeCornersEnableOn = false;
            IsExcludeCornersEnableOff = true;
            ExcludeONButtonBackgroundColor = "#000000";
            ExcludeOFFButtonBackgroundColor = "#D1D3D4";
            // The order matters: CountRows runs while _countColumns is still 0, so it takes the
            // disabled branch. CountColumns then decides with both values. For a saved 4 x 4 grid,
            // the first step disables the toggles and the second enables them.
            CountRows = (!Globals.Default.IsCircularLayoutSaved && Globals.Default.IsNbyNLayoutSaved) ? Globals.Default.PlateAndAnchorData.holeData.nNumOfRows : 0;
            CountColumns = (!Globals.Default.IsCircularLayoutSaved && Globals.Default.IsNbyNLayoutSaved) ? Globals.Default.PlateAndAnchorData.holeData.nNumOfCols : 0;
            SpacingRows = (!Globals.Default.IsCircularLayoutSaved && Globals.Default.IsNbyNLayoutSaved) ? Globals.Default.PlateAndAnchorData.holeData.nYSpacing : 0;
            SpacingColumns = (!Globals.Default.IsCircularLayoutSaved && Globals.Default.IsNbyNLayoutSaved) ? Globals.Default.PlateAndAnchorData.holeData.nXSpacing : 0;
            PatternEccentrictyX = (!Globals.Default.IsCircularLayoutSaved && Globals.Default.IsNbyNLayoutSaved) ? Globals.Default.PlateAndAnchorData.holeData.dEccentricInX : 0;
            PatternEccentrictyY = (!Globals.Default.IsCircularLayoutSaved && Globals.Default.IsNbyNLayoutSaved) ? Globals.Default.PlateAndAnchorData.holeData.dEccentricInY : 0;
        }
        #endregion constructors

        #region Properties
        /// <summary>
        /// Setting either count recomputes both toggles. They are enabled, with On clickable and
        /// Off not, only when both counts are at least 3; otherwise they are disabled with the
        /// flags reversed.
        /// </summary>
        public int CountRows
        {
            get { return _countRows; }
            set
            {
                if (value != _countRows)
                {
                    _countRows = value;
                }
                // For example, 3 rows with 3 columns enables the toggles, while 3 rows with 2
                // columns disables them.
                if (value >= 3 && _countColumns >=3)
                {
                    IsExcludeCornersEnable = true;
                    IsExcludeCornersEnableOn = false;
                    IsExcludeCornersEnableOff = true;
                    IsShellPatternEnable = true;
                    IsShellPatternEnableON = false;
                    IsShellPatternEnableOff = true;
                }
                else
                {
                    IsExcludeCornersEnable = false;
                    IsExcludeCornersEnableOn = true;
                    IsExcludeCornersEnableOff = false;

                    IsShellPatternEnable = false;
                    IsShellPatternEnableON = true;
                    IsShellPatternEnableOff = false;
                }
                // The notification is raised even when the value did not change, which
                // AnchorSwitch relies on.
                RaisePropertyChanged(nameof(CountRows));
            }
        }
        public int CountColumns
        {
            get { return _countColumns; }
            set
            {
                if (value != _countColumns)
                {
                    _countColumns = value;
                }
                if (value >= 3 && _countRows >= 3)
                {
                    IsExcludeCornersEnable = true;
                    IsExcludeCornersEnableOn = false;
                    IsExcludeCornersEnableOff = true;
                    IsShellPatternEnable = true;
                    IsShellPatternEnableON = false;
                    IsShellPatternEnableOff = true;
                }
                else
                {
                    IsExcludeCornersEnable = false;
                    IsExcludeCornersEnableOn = true;
                    IsExcludeCornersEnableOff = false;

                    IsShellPatternEnable = false;
                    IsShellPatternEnableON = true;
                    IsShellPatternEnableOff = false;
                }
                RaisePropertyChanged(nameof(CountColumns));
            }
        }
        /// <summary>
        /// The setter always raises PropertyChanged, so assigning the current value still makes
        /// bindings re-read it.
        /// </summary>
        public double SpacingRows
        {
            get { return _spacingRows; }
            set
            {
                if (value != _spacingRows)
                {
                    _spacingRows = value;
                }
                RaisePropertyChanged(nameof(SpacingRows));
            }
        }
        public double SpacingColumns
        {
            get { return _spacingColumns; }
            set
            {
                if (value != _spacingColumns)
                {
                    _spacingColumns = value;
                }
                RaisePropertyChanged(nameof(SpacingColumns));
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
                RaisePropertyChanged(nameof(PatternEccentrictyX));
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
                RaisePropertyChanged(nameof(PatternEccentrictyY));
            }
        }

        /// <summary>
        /// The view reads this when it builds the popup and again in GetParameters to fill
        /// bNoCorners.
        /// </summary>
        public bool IsExcludeCorners
        {
            get { return _IsExcludeCorners; }
            set
            {
                if (value != _IsExcludeCorners)
                {
                    _IsExcludeCorners = value;
                }
                RaisePropertyChanged(nameof(IsExcludeCorners));
            }
        }
        /// <summary>
        /// This is true only when both counts are at least 3, as set by the CountRows and
        /// CountColumns setters.
        /// </summary>
        public bool IsExcludeCornersEnable
        {
            get { return _IsExcludeCornersEnable; }
            set
            {
                if (value != _IsExcludeCornersEnable)
                {
                    _IsExcludeCornersEnable = value;
                }
                RaisePropertyChanged(nameof(IsExcludeCornersEnable));
            }
        }
        /// <summary>
        /// EnableOn and EnableOff are always set as opposite values by the count setters, the
        /// constructor and the click handlers.
        /// </summary>
        public bool IsExcludeCornersEnableOn
        {
            get { return _IsExcludeCornersEnableOn; }
            set
            {
                if (value != _IsExcludeCornersEnableOn)
                {
                    _IsExcludeCornersEnableOn = value;
                }
                RaisePropertyChanged(nameof(IsExcludeCornersEnableOn));
            }
        }
        public bool IsExcludeCornersEnableOff
        {
            get { return _IsExcludeCornersEnableOff; }
            set
            {
                if (value != _IsExcludeCornersEnableOff)
                {
                    _IsExcludeCornersEnableOff = value;
                }
                RaisePropertyChanged(nameof(IsExcludeCornersEnableOff));
            }
        }


        public bool IsShellPattern 
        {
            get { return _isShellPattern; }
            set
            {
                if (value != _isShellPattern)
                {
                    _isShellPattern = value;
                }
                RaisePropertyChanged(nameof(IsShellPattern));
            }
        }

        public bool IsShellPatternEnable
        {
            get { return _isShellPatternEnable; }
            set
            {
                if (value != _isShellPatternEnable)
                {
                    _isShellPatternEnable = value;
                }
                RaisePropertyChanged(nameof(IsShellPatternEnable));
            }
        }
        public bool IsShellPatternEnableON
        {
            get { return _isShellPatternEnableON; }
            set
            {
                if (value != _isShellPatternEnableON)
                {
                    _isShellPatternEnableON = value;
                }
                RaisePropertyChanged(nameof(IsShellPatternEnableON));
            }
        }
        public bool IsShellPatternEnableOff 
        {
            get { return _isShellPatternEnableOff; }
            set
            {
                if (value != _isShellPatternEnableOff)
                {
                    _isShellPatternEnableOff = value;
                }
                RaisePropertyChanged(nameof(IsShellPatternEnableOff));
            }
        }

        public string ExcludeONButtonBackgroundColor
        {
            get { return _excludeONButtonBackgroundColor; }
            set
            {
                if (value != _excludeONButtonBackgroundColor)
                {
                    _excludeONButtonBackgroundColor = value;
                }
                RaisePropertyChanged(nameof(ExcludeONButtonBackgroundColor));
            }
        }
        public string ExcludeOFFButtonBackgroundColor
        {
            get { return _excludeOFFButtonBackgroundColor; }
            set
            {
                if (value != _excludeOFFButtonBackgroundColor)
                {
                    _excludeOFFButtonBackgroundColor = value;
                }
                RaisePropertyChanged(nameof(ExcludeOFFButtonBackgroundColor));
            }
        }
        public string ShellPatternONButtonBackgroundColor
        {
            get { return _shellPatternONButtonBackgroundColor; }
            set
            {
                if (value != _shellPatternONButtonBackgroundColor)
                {
                    _shellPatternONButtonBackgroundColor = value;
                }
                RaisePropertyChanged(nameof(ShellPatternONButtonBackgroundColor));
            }
        }
        public string ShellPatternOFFButtonBackgroundColor
        {
            get { return _shellPatternOFFButtonBackgroundColor; }
            set
            {
                if (value != _shellPatternOFFButtonBackgroundColor)
                {
                    _shellPatternOFFButtonBackgroundColor = value;
                }
                RaisePropertyChanged(nameof(ShellPatternOFFButtonBackgroundColor));
            }
        }
        #endregion Properties


        #region commands
        public ICommand ExcludeCornersOnCommand { get; set; }
        public ICommand ExcludeCornersOffCommand { get; set; }
        public ICommand ShellPatternOnCommand { get; set; }
        public ICommand ShellPatternOffCommand { get; set; }
        public ICommand CloseButtonCommand { get; set; }
        #endregion

        #region private methods
        /// <summary>
        /// Before creating the commands, this sets both toggles to On-clickable with matching
        /// colours; the constructor overwrites these values afterwards.
        /// </summary>
        private void InitializeCommands()
        {
            IsExcludeCornersEnableOn = true;
            IsExcludeCornersEnableOff = false;

            IsShellPatternEnableON = true;
            IsShellPatternEnableOff = false;
            ExcludeONButtonBackgroundColor = "#000000";
            ExcludeOFFButtonBackgroundColor = "#D1D3D4";
            ShellPatternONButtonBackgroundColor = "#000000";
            ShellPatternOFFButtonBackgroundColor = "#D1D3D4";
            Logger.DebugAsync(string.Format("Initializing commands for {0}", nameof(View.popUpGridAnchorPattern)),
               new Dictionary<string, object>
               {
                   { "ViewModelType", this.GetType().FullName }
               });
            // Each command can always execute; whether its button responds depends on the bound
            // enable flags instead.
            ExcludeCornersOnCommand = CreateCommand(() => { OnExcludeCornersOnClick(); }, () => true, nameof(ExcludeCornersOnCommand));
            ExcludeCornersOffCommand = CreateCommand(() => { OnExcludeCornersOffClick(); }, () => true, nameof(ExcludeCornersOffCommand));
            ShellPatternOnCommand = CreateCommand(() => { OnShellPatternOnClick(); }, () => true, nameof(ShellPatternOnCommand));
            ShellPatternOffCommand = CreateCommand(() => { OnShellPatternOffClick(); }, () => true, nameof(ShellPatternOffCommand));
            CloseButtonCommand = CreateCommand(() => { OnCloseButtonClick(); }, () => true, nameof(CloseButtonCommand));
            Logger.DebugAsync(string.Format("Commands initialized successfully"));
        }
        /// <summary>
        /// It closes whichever window is active. If more than one reports IsActive, SingleOrDefault
        /// throws and the exception is only logged.
        /// </summary>
        private void OnCloseButtonClick()
        {
            try
            {
                Logger.LogEvent("Anchor layout: pop up grid close button clicked", null, null);
                Window mainWindow = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                mainWindow?.Close();
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while close popupgridAnchorPlateVM", ex, null);
            }
        }

        /// <summary>
        /// This makes Off the clickable button and swaps the colours; it does not change
        /// IsExcludeCorners itself.
        /// </summary>
        private void OnExcludeCornersOnClick()
        {
            IsExcludeCornersEnableOn = false;
            IsExcludeCornersEnableOff = true;
            ExcludeONButtonBackgroundColor = "#D1D3D4";
            ExcludeOFFButtonBackgroundColor = "#000000";
        }

        private void OnExcludeCornersOffClick()
        {
            IsExcludeCornersEnableOn = true;
            IsExcludeCornersEnableOff = false;
            ExcludeONButtonBackgroundColor = "#000000";
            ExcludeOFFButtonBackgroundColor = "#D1D3D4";
        }

        /// <summary>
        /// This mirrors OnExcludeCornersOnClick for the shell pattern toggle and leaves
        /// IsShellPattern unchanged.
        /// </summary>
        private void OnShellPatternOnClick()
        {
            IsShellPatternEnableON = false;
            IsShellPatternEnableOff = true;
            ShellPatternONButtonBackgroundColor = "#D1D3D4";
            ShellPatternOFFButtonBackgroundColor = "#000000";
        }

        private void OnShellPatternOffClick()
        {
            IsShellPatternEnableON = true;
            IsShellPatternEnableOff = false;
            ShellPatternONButtonBackgroundColor = "#000000";
            ShellPatternOFFButtonBackgroundColor = "#D1D3D4";
        }

        #endregion Commands

        #region Messanger Events

        /// <summary>
        /// This only acts when the selected preset is the grid or circle anchor layout; the bool
        /// payload is not read.
        /// </summary>
        public void AnchorSwitch(bool UnitSwitch)
        {
            if( Globals.Default.SelectedDesignPreset == DesignPresets.Grid_Anchor_Layout || Globals.Default.SelectedDesignPreset == DesignPresets.Circle_Anchor_Layout )
            {
                // Self-assignment raises PropertyChanged for the spacings and eccentricities, so
                // bound boxes refresh their displayed text after a unit switch.
                SpacingRows = SpacingRows;
                SpacingColumns = SpacingColumns;
                PatternEccentrictyX = PatternEccentrictyX;
                PatternEccentrictyY = PatternEccentrictyY;
            }
        }

        #endregion messanger events
        #region property changed
        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
        #region region property validation
        /// <summary>
        /// This returns null for a property with no entry, rather than an empty list.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            if (_PropertyErrors.ContainsKey(propertyName))
            {
                return _PropertyErrors[propertyName];
            }
            return null;
        }
        /// <summary>
        /// Each read also reports the error state to Globals.OnErrorsAndWarningsChanged. When
        /// errors exist, it also sends the whole dictionary to the messenger.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                bool bErrorsPresent = ErrorsPresent();
                Globals.OnErrorsAndWarningsChanged(DesignConditionTypes.Design, bErrorsPresent);
                //send error message to OutputWindow
                if (bErrorsPresent)
                {
                    try
                    {
                        // The catch covers only scheduling the task; an exception thrown inside
                        // the Send call stays inside the task.
                        Task.Factory.StartNew(() =>
                        {
                            Messenger.Default.Send(new ErrorMessages() { ErrorMessage = _PropertyErrors, ErrorMessageType = ErrorMessageType.ErrorsAndWarnings });
                        });
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorAsync("Error in HasErrors", ex);
                        throw;
                    }
                }
                // The returned value can differ from bErrorsPresent: an entry whose list is empty
                // counts here but not in ErrorsPresent.
                return PropertyErrorsPresent();
            }
        }
        /// <summary>
        /// This is true when at least one list is non-null and has one or more messages.
        /// </summary>
        private bool ErrorsPresent()
        {
            bool bErrorPresent = false;
            foreach (List<string> strErrorList in _PropertyErrors.Values)
            {
                if (strErrorList != null && strErrorList.Count > 0)
                {
                    bErrorPresent = true;
                    // An error is there then  exit the foreach loop and return bErrorPresent
                    break;
                }
            }
            return bErrorPresent;
        }
        /// <summary>
        /// This is true when any key has a non-null list, even an empty one; for example, a single
        /// entry with an empty list gives true here and false from ErrorsPresent.
        /// </summary>
        private bool PropertyErrorsPresent()
        {
            bool bPropertyErrorPresent = false;
            foreach (string propertyName in _PropertyErrors.Keys)
            {
                if (_PropertyErrors[propertyName] != null)
                {
                    bPropertyErrorPresent = true;
                    // An error is there then  exit the foreach loop and return bErrorPresent
                    break;
                }
            }
            return bPropertyErrorPresent;
        }
        #endregion
    }
}
