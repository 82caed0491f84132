/*
 * Backs a popup that sets up a grid pattern: row and column counts, row and column spacing, and
 * two On/Off button pairs, one for excluding corners and one for a shell pattern. The constructor
 * seeds every value from the business object on MasonryCMUWall.Instance. Where the stored values
 * are zero, it falls back to the saved N-by-N layout in Globals or to fixed defaults. Setting
 * either count decides whether both pairs are enabled. The click handlers flip which button of a
 * pair is clickable and swap the pair's colors. The IDataErrorInfo indexer checks the counts and
 * the spacings, with limits that depend on the design unit.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Collections.Concurrent;
using DALRONO.TORMEREX.UIPresentation.Base;
using System.Collections.Generic;
using System.Linq;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.PopupWindow.GridPattern.ViewModel
{
    public class GridPopupPatternViewModel : LoggingViewModelBase, INotifyPropertyChanged, IDataErrorInfo
	{
        private int _countRows = 0;
        private int _countColumns = 0;
        private double _spacingRows = 0;
        private double _spacingColumns = 0;
        private bool _IsExcludeCorners;
        /// <summary>
        /// For each pair, the Enable flag turns the whole pair on or off. The EnableOn and
        /// EnableOff flags mark which of its two buttons can be clicked, and the click handlers
        /// keep those two opposite.
        /// </summary>
        private bool _IsExcludeCornersEnable;
        private bool _IsExcludeCornersEnableOn;
        private bool _IsExcludeCornersEnableOff;
        private bool _isShellPattern;
        private bool _isShellPatternEnable;
        private bool _isShellPatternEnableON;
        private bool _isShellPatternEnableOff;
        /// <summary>
        /// Every write to these colors in this class sets the ON and OFF colors of a pair together,
        /// with the two values swapped between the buttons.
        /// </summary>
        private string _excludeONButtonBackgroundColor;
        private string _excludeOFFButtonBackgroundColor;
        private string _shellPatternONButtonBackgroundColor;
        private string _shellPatternOFFButtonBackgroundColor;
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = delegate { };
        /// <summary>
        /// Error lists keyed by property name. GetErrors returns one of them, and ErrorsPresent and
        /// PropertyErrorsPresent scan them.
        /// </summary>
        private ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();

        /// <summary>
        /// Order matters: InitializeCommands sets toggle states and colors first, then the explicit
        /// assignments here override them, then the CountRows and CountColumns setters
        /// override the toggle flags again based on the grid size, and finally the loaded
        /// options are applied when the grid allows them.
        /// </summary>
        public GridPopupPatternViewModel(IApplicationLogger logger) : base(logger)
        {
            InitializeCommands();
            IsShellPatternEnableON = false;
            IsShellPatternEnableOff = true;
            ShellPatternONButtonBackgroundColor = "#D1D3D4";
            ShellPatternOFFButtonBackgroundColor = "#000000";
            IsExcludeCornersEnableOn = false;
            IsExcludeCornersEnableOff = true;
            ExcludeONButtonBackgroundColor = "#000000";
            ExcludeOFFButtonBackgroundColor = "#D1D3D4";
            var IsExcludeCor = MasonryCMUWall.Instance._CMUWallBusinessObject.IsExcludeCorners;
            IsExcludeCorners = MasonryCMUWall.Instance._CMUWallBusinessObject.IsExcludeCorners;
            var IsShell = MasonryCMUWall.Instance._CMUWallBusinessObject.IsShellPattern;
            IsShellPattern = MasonryCMUWall.Instance._CMUWallBusinessObject.IsShellPattern;
            // Zero in both stored counts means nothing is stored yet. The code then uses the saved
            // hole layout when IsNbyNLayoutSaved is set, else 2 by 2. CountRows is set first while
            // _countColumns is still 0, so that setter disables both pairs. The CountColumns
            // setter then decides with both counts: 3 by 3 ends enabled in the Off state, and 2 by
            // 2 stays disabled.
            if ((MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfRows == 0) && (MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols == 0))
            {
                CountRows = Globals.Default.IsNbyNLayoutSaved ? Globals.Default.PlateAndAnchorData.holeData.nNumOfRows : 2;
                CountColumns = Globals.Default.IsNbyNLayoutSaved ? Globals.Default.PlateAndAnchorData.holeData.nNumOfCols : 2;
            }
            else
            {
                CountRows = MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfRows;
                CountColumns = MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols;
            }
            // The stored option is applied only when the grid enabled the pair: true selects On
            // and false selects Off. A grid below 3 by 3 keeps Off, whatever was stored.
            if (IsExcludeCornersEnable)
            {
                if (IsExcludeCorners) OnExcludeCornersOnClick(); else OnExcludeCornersOffClick();
            }
            if (IsShellPatternEnable)
            {
                if (IsShellPattern) OnShellPatternOnClick(); else OnShellPatternOffClick();
            }
            // Zero in both stored spacings means unset. The fallback is 4 when ToCurrentDesignUnit
            // is 1 and 100 otherwise. Rows take the Y spacing and columns the X spacing.
            if (Globals.Default.ToCurrentDesignUnit == 1)
            {
                if ((MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing == 0) && (MasonryCMUWall.Instance._CMUWallBusinessObject.nYSpacing == 0))
                {
                    SpacingRows = Globals.Default.IsNbyNLayoutSaved ? Globals.Default.PlateAndAnchorData.holeData.nYSpacing : 4;
                    SpacingColumns = Globals.Default.IsNbyNLayoutSaved ? Globals.Default.PlateAndAnchorData.holeData.nXSpacing : 4;
                }
                else
                {
                    SpacingRows = MasonryCMUWall.Instance._CMUWallBusinessObject.nYSpacing;
                    SpacingColumns = MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing;
                }
            }
            else
            {
                if ((MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing == 0) && (MasonryCMUWall.Instance._CMUWallBusinessObject.nYSpacing == 0))
                {
                    SpacingRows = Globals.Default.IsNbyNLayoutSaved ? Globals.Default.PlateAndAnchorData.holeData.nYSpacing : 100;
                    SpacingColumns = Globals.Default.IsNbyNLayoutSaved ? Globals.Default.PlateAndAnchorData.holeData.nXSpacing : 100;
                }
                else
                {
                    SpacingRows = MasonryCMUWall.Instance._CMUWallBusinessObject.nYSpacing;
                    SpacingColumns = MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing;
                }
            }

        }

        /// <summary>
        /// The value is stored only when it differs. The enable logic and the change notification
        /// run on every set, even a set to the same value.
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
                // Exclude corners and shell pattern are only enabled when both counts are at least
                // 3; for example 3 by 2 disables them and turns both options off. While enabled,
                // the current On and Off flags are kept and the button colors follow them.
                if (value >= 3 && _countColumns >= 3)
                {
                    IsExcludeCornersEnable = true;
                    if (IsExcludeCornersEnableOn) OnExcludeCornersOffClick(); else OnExcludeCornersOnClick();
                    IsShellPatternEnable = true;
                    if (IsShellPatternEnableON) OnShellPatternOffClick(); else OnShellPatternOnClick();
                }
                else
                {
                    IsExcludeCornersEnable = false;
                    OnExcludeCornersOffClick();
                    IsShellPatternEnable = false;
                    OnShellPatternOffClick();
                }
                RaisePropertyChanged("CountRows");
            }
        }

        /// <summary>
        /// Mirrors CountRows: the new column count is tested against the stored row count, so the
        /// result after both are set is decided by whichever setter ran last.
        /// </summary>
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
                    if (IsExcludeCornersEnableOn) OnExcludeCornersOffClick(); else OnExcludeCornersOnClick();
                    IsShellPatternEnable = true;
                    if (IsShellPatternEnableON) OnShellPatternOffClick(); else OnShellPatternOnClick();
                }
                else
                {
                    IsExcludeCornersEnable = false;
                    OnExcludeCornersOffClick();
                    IsShellPatternEnable = false;
                    OnShellPatternOffClick();
                }
                RaisePropertyChanged("CountColumns");
            }
        }
        /// <summary>
        /// The spacing setters accept any double. Range checks happen only in the indexer, and
        /// PropertyChanged is raised on every set.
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
                RaisePropertyChanged("SpacingRows");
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
                RaisePropertyChanged("SpacingColumns");
            }
        }
        /// <summary>
        /// The option read in the constructor. The exclude corners click handlers change only the
        /// Enable flags and colors, not this property.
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
                RaisePropertyChanged("IsExcludeCorners");
            }
        }
        /// <summary>
        /// Written by the count setters: true when both counts are at least 3, false otherwise.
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
                RaisePropertyChanged("IsExcludeCornersEnable");
            }
        }
        /// <summary>
        /// True after OnExcludeCornersOffClick and false after OnExcludeCornersOnClick. The count
        /// setters read it to keep the current selection while the pair stays enabled.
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
                RaisePropertyChanged("IsExcludeCornersEnableOn");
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
                RaisePropertyChanged("IsExcludeCornersEnableOff");
            }
        }

        /// <summary>
        /// Within this class only the constructor writes it. The shell pattern click handlers leave
        /// it unchanged.
        /// </summary>
        public bool IsShellPattern
        {
            get { return _isShellPattern; }
            set
            {
                if (value != _isShellPattern)
                {
                    _isShellPattern = value;
                }
                RaisePropertyChanged("IsShellPattern");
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
                RaisePropertyChanged("IsShellPatternEnable");
            }
        }

        /// <summary>
        /// True after OnShellPatternOffClick and false after OnShellPatternOnClick. The count
        /// setters read it to keep the selection when the grid is 3 by 3 or larger.
        /// </summary>
        public bool IsShellPatternEnableON
        {
            get { return _isShellPatternEnableON; }
            set
            {
                if (value != _isShellPatternEnableON)
                {
                    _isShellPatternEnableON = value;
                }
                RaisePropertyChanged("IsShellPatternEnableON");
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
                RaisePropertyChanged("IsShellPatternEnableOff");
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
                RaisePropertyChanged("ExcludeONButtonBackgroundColor");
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
                RaisePropertyChanged("ExcludeOFFButtonBackgroundColor");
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
                RaisePropertyChanged("ShellPatternONButtonBackgroundColor");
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
                RaisePropertyChanged("ShellPatternOFFButtonBackgroundColor");
            }
        }
        public int? PreviousFixtureTypeValue { get; set; }

        public ICommand ExcludeCornersOnCommand { get; set; }
        public ICommand ExcludeCornersOffCommand { get; set; }
        public ICommand ShellPatternOnCommand { get; set; }
        public ICommand ShellPatternOffCommand { get; set; }
        public ICommand CloseButtonCommand { get; set; }

        /// <summary>
        /// Puts both pairs in the Off state, then builds the five commands through the base class's
        /// CreateCommand. Every canExecute returns true.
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
            Logger.DebugAsync("Initializing commands for popUpGridAnchorPattern", new Dictionary<string, object>
            {
                { "ViewModelType", GetType().FullName }
            });

            ExcludeCornersOnCommand = CreateCommand(
                execute: () => { OnExcludeCornersOnClick(); },
                canExecute: () => { return true; },
                commandName: "ExcludeCornersOnCommand"
            );
            ExcludeCornersOffCommand = CreateCommand(
                execute: () => { OnExcludeCornersOffClick(); },
                canExecute: () => { return true; },
                commandName: "ExcludeCornersOffCommand"
            );
            ShellPatternOnCommand = CreateCommand(
                execute: () => { OnShellPatternOnClick(); },
                canExecute: () => { return true; },
                commandName: "ShellPatternOnCommand"
            );
            ShellPatternOffCommand = CreateCommand(
                execute: () => { OnShellPatternOffClick(); },
                canExecute: () => { return true; },
                commandName: "ShellPatternOffCommand"
            );
            CloseButtonCommand = CreateCommand
                (
                execute: () => { OnCloseButtonClick(); },
                canExecute: () => { return true; },
                commandName: "CloseButtonCommand"
                );
            Logger.DebugAsync("Commands initialized successfully");
        }

        /// <summary>
        /// Closes whichever application window reports IsActive, and does nothing when none does.
        /// SingleOrDefault throws when more than one window is active; the catch logs that and
        /// leaves them open.
        /// </summary>
        private void OnCloseButtonClick()
        {
            try
            {
                Logger.LogEvent("Anchor layout: pop up grid close button clicked");
                var window = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                window?.Close();
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while close popupgridAnchorPlateVM", ex);
            }
        }

        /// <summary>
        /// Selects On: clears EnableOn, sets EnableOff and gives the ON button the color the OFF
        /// button had.
        /// </summary>
        void OnExcludeCornersOnClick()
        {
            IsExcludeCornersEnableOn = false;
            IsExcludeCornersEnableOff = true;
            ExcludeONButtonBackgroundColor = "#D1D3D4";
            ExcludeOFFButtonBackgroundColor = "#000000";
        }

        /// <summary>
        /// Selects Off, the reverse of OnExcludeCornersOnClick. The count setters also call it to
        /// reset the pair or to repaint the current Off selection.
        /// </summary>
        void OnExcludeCornersOffClick()
        {
            IsExcludeCornersEnableOn = true;
            IsExcludeCornersEnableOff = false;
            ExcludeONButtonBackgroundColor = "#000000";
            ExcludeOFFButtonBackgroundColor = "#D1D3D4";
        }

        /// <summary>
        /// Selects On for the shell pattern pair, the same way as OnExcludeCornersOnClick.
        /// </summary>
        void OnShellPatternOnClick()
        {
            IsShellPatternEnableON = false;
            IsShellPatternEnableOff = true;
            ShellPatternONButtonBackgroundColor = "#D1D3D4";
            ShellPatternOFFButtonBackgroundColor = "#000000";
        }

        /// <summary>
        /// Selects Off for the shell pattern pair, the reverse of OnShellPatternOnClick.
        /// </summary>
        void OnShellPatternOffClick()
        {
            IsShellPatternEnableON = true;
            IsShellPatternEnableOff = false;
            ShellPatternONButtonBackgroundColor = "#000000";
            ShellPatternOFFButtonBackgroundColor = "#D1D3D4";
        }
        private bool _canGenerate = false;

        /// <summary>
        /// Stores the value and raises a change on every set, even when the value is unchanged.
        /// </summary>
        public bool CanGenerate
        {
            get => _canGenerate;
            set
            {
                _canGenerate = value;
                RaisePropertyChanged(nameof(CanGenerate));
            }
        }

        #region INotifyPropertyChanged Members                

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The null check skips raising when nothing has subscribed to PropertyChanged.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        /// <summary>
        /// Returns the stored list for the property, or null when no key exists for it.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            if (_PropertyErrors.ContainsKey(propertyName))
                return _PropertyErrors[propertyName];
            return null;
        }

        /// <summary>
        /// True as soon as any stored list has at least one entry. Null and empty lists count as no
        /// errors.
        /// </summary>
        private bool ErrorsPresent()
        {
            bool errorsPresent = false;
            foreach (List<string> errors in _PropertyErrors.Values)
            {
                if (errors != null)
                {
                    if (errors.Count > 0)
                    {
                        errorsPresent = true;
                        break;
                    }
                }
            }
            return errorsPresent;
        }

        /// <summary>
        /// Unlike ErrorsPresent, this counts any non-null list, even an empty one. A key mapped to
        /// an empty list gives false there and true here.
        /// </summary>
        private bool PropertyErrorsPresent()
        {
            bool propertyErrorsPresent = false;
            foreach (string propertyName in _PropertyErrors.Keys)
            {
                if (_PropertyErrors[propertyName] != null)
                {
                    propertyErrorsPresent = true;
                    break;
                }
            }
            return propertyErrorsPresent;
        }
        #region IDataErrorInfo Members

        /// <summary>
        /// No object-level error is reported; validation happens per property in the indexer below.
        /// </summary>
        public string Error => null;

        /// <summary>
        /// Bindings that validate on data errors ask this indexer by property name: "Invalid" marks
        /// the field invalid and null means valid. Counts above 4 fail, with no lower bound.
        /// Spacings must lie from 0.1 to 32 when ToCurrentDesignUnit is 1, and from 0.1 to 800
        /// otherwise, so 50 fails in unit 1 but passes otherwise. Other names return null.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "CountRows":
                        {
                            if (CountRows > 4)
                            {
                                return "Invalid";
                            }
                        }
                        break;
                    case "CountColumns":
                        {
                            if (CountColumns > 4)
                            {
                                return "Invalid";
                            }
                        }
                        break;
                    case "SpacingRows":
                        {
                            if (Globals.Default.ToCurrentDesignUnit == 1)
                            {
                                if (SpacingRows < .1 || SpacingRows > 32)
                                {
                                    return "Invalid";
                                }
                            }
                            else
                            {
                                if (SpacingRows < .1 || SpacingRows > 800)
                                {
                                    return "Invalid";
                                }
                            }
                        }
                        break;
                    case "SpacingColumns":
                        {
                            if (Globals.Default.ToCurrentDesignUnit == 1)
                            {
                                if (SpacingColumns < .1 || SpacingColumns > 32)
                                {
                                    return "Invalid";
                                }
                            }
                            else
                            {
                                if (SpacingColumns < .1 || SpacingColumns > 800)
                                {
                                    return "Invalid";
                                }
                            }
                        }
                        break;
                }
                return null;
            }
        }

        #endregion IDataErrorInfo Members
    }
}
