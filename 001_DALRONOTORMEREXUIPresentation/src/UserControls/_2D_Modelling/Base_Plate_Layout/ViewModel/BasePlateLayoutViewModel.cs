/*
 * Supplies the data a base-plate layout editor view binds to: absolute paths of localized toolbar
 * icons in yellow and black variants, localized button captions, two rotation angles, and commands
 * that close or drag the active window. The constructor creates the commands first and then
 * resolves each icon path. For each icon it tries a file named with the current culture and falls
 * back to the en_GB file when that file is missing. Every string and angle property raises this
 * class's own PropertyChanged event on each set. Both window commands find their target by asking
 * the application for the single window whose IsActive is true, and they log any exception instead
 * of letting it propagate.
 */
using DevExpress.Mvvm.Native;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.Utility;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace DALRONO.TORMEREX.UIPresentation.UserControls._2D_Modelling.Base_Plate_Layout.ViewModel
{
    /// <summary>
    /// Declares its own PropertyChanged event, and every setter in this class raises that event
    /// through RaisePropertyChanged.
    /// </summary>
    public class BasePlateLayoutViewModel : LoggingViewModelBase, INotifyPropertyChanged
    {

        /// <summary>
        /// Backing stores for the icon path properties. Each is filled once by the constructor
        /// through its public property and then holds an absolute file path.
        /// </summary>
        string _polygonYellow;
        string _polygonblack;
        string _settingBlack;
        string _settingYellow;
        string _zoomFitYellow;
        string _zoomFitBlack;
        string _movenodeblack;
        string _movenodeyellow;
        string _circleplateblack;
        string _circleplateyellow;
        string _addnodeblack;
        string _addnodeyellow;
        string _deletenodeblack;
        string _deletenodeyellow;
        string _deleteallblack;
        string _deleteallyellow;
        /// <summary>
        /// All sixteen assignments below go through the public properties, so each one also raises
        /// PropertyChanged. No handler can be attached yet while the constructor runs, so those
        /// notifications reach nobody.
        /// </summary>
        public BasePlateLayoutViewModel(IApplicationLogger logger) : base(logger)
        {
            // Runs before the paths are resolved, so the commands and their debug log entries
            // exist even if a path lookup throws.
            InitializeCommands();

            // For example, if the culture's string form is C, this builds
            // "./Images/2D_Layout_Images/polygon-yellow_C.png". Path.GetFullPath resolves that
            // relative path against the process's current directory, so the result depends on
            // where the application was started.
            string polygonYellowFilePath = Path.GetFullPath("./Images/2D_Layout_Images/polygon-yellow_" + Globals.Default.CurrentCulture.ToString() + ".png");
            // Only the culture-specific file is checked for existence. The en_GB fallback is taken
            // as is, so if that file is also absent the property holds a path to a file that does
            // not exist.
            polygonYellow = File.Exists(polygonYellowFilePath) ? polygonYellowFilePath : Path.GetFullPath("./Images/2D_Layout_Images/polygon-yellow_" + Cultures.en_GB.ToString() + ".png");

            string polygonblackFilePath = Path.GetFullPath("./Images/2D_Layout_Images/polygon-black_" + Globals.Default.CurrentCulture.ToString() + ".png");
            polygonblack = File.Exists(polygonblackFilePath) ? polygonblackFilePath : Path.GetFullPath("./Images/2D_Layout_Images/polygon-black_" + Cultures.en_GB.ToString() + ".png");

            string settingyellowFilePath = Path.GetFullPath("./Images/2D_Layout_Images/setting-yellow_" + Globals.Default.CurrentCulture.ToString() + ".png");
            // Same culture-then-en_GB pattern as the polygon icons, here assigned through the
            // PascalCase setting properties.
            SettingYellow = File.Exists(settingyellowFilePath) ? settingyellowFilePath : Path.GetFullPath("./Images/2D_Layout_Images/setting-yellow_" + Cultures.en_GB.ToString() + ".png");

            string settingblackFilePath = Path.GetFullPath("./Images/2D_Layout_Images/setting-black_" + Globals.Default.CurrentCulture.ToString() + ".png");
            SettingBlack = File.Exists(settingblackFilePath) ? settingblackFilePath : Path.GetFullPath("./Images/2D_Layout_Images/setting-black_" + Cultures.en_GB.ToString() + ".png");

            string zoomBlackFilePath = Path.GetFullPath("./Images/2D_Layout_Images/ZoomFit-Black_" + Globals.Default.CurrentCulture.ToString() + ".png");
            // The zoom icons use the capitalized "ZoomFit-Black_" and "ZoomFit-Yellow_" name
            // prefixes, unlike the lowercase prefixes used for the other icons.
            ZoomFitBlack = File.Exists(zoomBlackFilePath) ? zoomBlackFilePath : Path.GetFullPath("./Images/2D_Layout_Images/ZoomFit-Black_" + Cultures.en_GB.ToString() + ".png");
            string zoomfilePathYellow = Path.GetFullPath("./Images/2D_Layout_Images/ZoomFit-Yellow_" + Globals.Default.CurrentCulture.ToString() + ".png");
            ZoomFitYellow = File.Exists(zoomfilePathYellow) ? zoomfilePathYellow : Path.GetFullPath("./Images/2D_Layout_Images/ZoomFit-Yellow_" + Cultures.en_GB.ToString() + ".png");

            // The move, circle plate, add, delete and delete-all icons below repeat the same
            // lookup, each as a black and yellow pair.
            string movenodeblackFilePath = Path.GetFullPath("./Images/2D_Layout_Images/movenode-black_" + Globals.Default.CurrentCulture.ToString() + ".png");
            movenodeblack = File.Exists(movenodeblackFilePath) ? movenodeblackFilePath : Path.GetFullPath("./Images/2D_Layout_Images/movenode-black_" + Cultures.en_GB.ToString() + ".png");
            string movenodeyellowFilePath = Path.GetFullPath("./Images/2D_Layout_Images/movenode-yellow_" + Globals.Default.CurrentCulture.ToString() + ".png");
            movenodeyellow = File.Exists(movenodeyellowFilePath) ? movenodeyellowFilePath : Path.GetFullPath("./Images/2D_Layout_Images/movenode-yellow_" + Cultures.en_GB.ToString() + ".png");

            string circlePolygonblackPath = Path.GetFullPath("./Images/2D_Layout_Images/circleplate-black_" + Globals.Default.CurrentCulture.ToString() + ".png");
            circleplateblack = File.Exists(circlePolygonblackPath) ? circlePolygonblackPath : Path.GetFullPath("./Images/2D_Layout_Images/circleplate-black_" + Cultures.en_GB.ToString() + ".png");
            string circlePolygonyellowPath = Path.GetFullPath("./Images/2D_Layout_Images/circleplate-yellow_" + Globals.Default.CurrentCulture.ToString() + ".png");
            circleplateyellow = File.Exists(circlePolygonyellowPath) ? circlePolygonyellowPath : Path.GetFullPath("./Images/2D_Layout_Images/circleplate-yellow_" + Cultures.en_GB.ToString() + ".png");

            string addNodeBlackFilePath = Path.GetFullPath("./Images/2D_Layout_Images/addnode-black_" + Globals.Default.CurrentCulture.ToString() + ".png");
            addnodeblack = File.Exists(addNodeBlackFilePath) ? addNodeBlackFilePath : Path.GetFullPath("./Images/2D_Layout_Images/addnode-black_" + Cultures.en_GB.ToString() + ".png");
            string addNodeYellowFilePath = Path.GetFullPath("./Images/2D_Layout_Images/addnode-yellow_" + Globals.Default.CurrentCulture.ToString() + ".png");
            addnodeyellow = File.Exists(addNodeYellowFilePath) ? addNodeYellowFilePath : Path.GetFullPath("./Images/2D_Layout_Images/addnode-yellow_" + Cultures.en_GB.ToString() + ".png");

            string deleteNodeBlackFilePath = Path.GetFullPath("./Images/2D_Layout_Images/deletenode-black_" + Globals.Default.CurrentCulture.ToString() + ".png");
            deletenodeblack = File.Exists(deleteNodeBlackFilePath) ? deleteNodeBlackFilePath : Path.GetFullPath("./Images/2D_Layout_Images/deletenode-black_" + Cultures.en_GB.ToString() + ".png");
            string deleteNodeYellowFilePath = Path.GetFullPath("./Images/2D_Layout_Images/deletenode-yellow_" + Globals.Default.CurrentCulture.ToString() + ".png");
            deletenodeyellow = File.Exists(deleteNodeYellowFilePath) ? deleteNodeYellowFilePath : Path.GetFullPath("./Images/2D_Layout_Images/deletenode-yellow_" + Cultures.en_GB.ToString() + ".png");

            string deleteAllBlackFilePath = Path.GetFullPath("./Images/2D_Layout_Images/deleteall-black_" + Globals.Default.CurrentCulture.ToString() + ".png");
            deleteallblack = File.Exists(deleteAllBlackFilePath) ? deleteAllBlackFilePath : Path.GetFullPath("./Images/2D_Layout_Images/deleteall-black_" + Cultures.en_GB.ToString() + ".png");
            string deleteAllYellowFilePath = Path.GetFullPath("./Images/2D_Layout_Images/deleteall-yellow_" + Globals.Default.CurrentCulture.ToString() + ".png");
            deleteallyellow = File.Exists(deleteAllYellowFilePath) ? deleteAllYellowFilePath : Path.GetFullPath("./Images/2D_Layout_Images/deleteall-yellow_" + Cultures.en_GB.ToString() + ".png");
        }
        /// <summary>
        /// Both rotation angles start at 45. Nothing in this class reads them, so their only
        /// consumers are whatever binds to the two properties.
        /// </summary>
        double _rotationAngleClockwise = 45;
        double _rotationAngleCounterClockwise = 45;
        public double RotationAngleClockwise
        {
            get { return _rotationAngleClockwise; }
            // The field changes only when the new value differs, but the notification is raised on
            // every set, including when the same value is assigned again.
            set
            {
                if (value != _rotationAngleClockwise)
                {
                    _rotationAngleClockwise = value;
                }
                RaisePropertyChanged(nameof(RotationAngleClockwise));
            }
        }
        public double RotationAngleCounterClockwise
        {
            get { return _rotationAngleCounterClockwise; }
            set
            {
                if (value != _rotationAngleCounterClockwise)
                {
                    _rotationAngleCounterClockwise = value;
                }
                RaisePropertyChanged(nameof(RotationAngleCounterClockwise));
            }
        }
        /// <summary>
        /// The notification name comes from nameof, so it follows a rename of this property. Any
        /// binding path that names the property must be changed along with it.
        /// </summary>
        public string polygonYellow
        {
            get { return _polygonYellow; }
            set
            {
                if (value != _polygonYellow)
                {
                    _polygonYellow = value;
                }
                RaisePropertyChanged(nameof(polygonYellow));
            }
        }
        /// <summary>
        /// Same assign-if-different, always-notify setter as above. The remaining icon path
        /// properties repeat it unchanged.
        /// </summary>
        public string polygonblack
        {
            get { return _polygonblack; }
            set
            {
                if (value != _polygonblack)
                {
                    _polygonblack = value;
                }
                RaisePropertyChanged(nameof(polygonblack));
            }
        }
        public string SettingBlack
        {
            get { return _settingBlack; }
            set
            {
                if (value != _settingBlack)
                {
                    _settingBlack = value;
                }
                RaisePropertyChanged(nameof(SettingBlack));
            }
        }
        public string SettingYellow
        {
            get { return _settingYellow; }
            set
            {
                if (value != _settingYellow)
                {
                    _settingYellow = value;
                }
                RaisePropertyChanged(nameof(SettingYellow));
            }
        }
        public string ZoomFitYellow
        {
            get { return _zoomFitYellow; }
            set
            {
                if (value != _zoomFitYellow)
                {
                    _zoomFitYellow = value;
                }
                RaisePropertyChanged(nameof(ZoomFitYellow));
            }
        }
        public string ZoomFitBlack
        {
            get { return _zoomFitBlack; }
            set
            {
                if (value != _zoomFitBlack)
                {
                    _zoomFitBlack = value;
                }
                RaisePropertyChanged(nameof(ZoomFitBlack));
            }
        }
        /// <summary>
        /// The lowercase names of the move, circle, add and delete properties are the names the
        /// view must bind to. The notification strings match them exactly.
        /// </summary>
        public string movenodeblack
        {
            get { return _movenodeblack; }
            set
            {
                if (value != _movenodeblack)
                {
                    _movenodeblack = value;
                }
                RaisePropertyChanged(nameof(movenodeblack));
            }
        }
        public string movenodeyellow
        {
            get { return _movenodeyellow; }
            set
            {
                if (value != _movenodeyellow)
                {
                    _movenodeyellow = value;
                }
                RaisePropertyChanged(nameof(movenodeyellow));
            }
        }
        public string circleplateblack
        {
            get { return _circleplateblack; }
            set
            {
                if (value != _circleplateblack)
                {
                    _circleplateblack = value;
                }
                RaisePropertyChanged(nameof(circleplateblack));
            }
        }
        public string circleplateyellow
        {
            get { return _circleplateyellow; }
            set
            {
                if (value != _circleplateyellow)
                {
                    _circleplateyellow = value;
                }
                RaisePropertyChanged(nameof(circleplateyellow));
            }
        }
        public string addnodeblack
        {
            get { return _addnodeblack; }
            set
            {
                if (value != _addnodeblack)
                {
                    _addnodeblack = value;
                }
                RaisePropertyChanged(nameof(addnodeblack));
            }
        }
        public string addnodeyellow
        {
            get { return _addnodeyellow; }
            set
            {
                if (value != _addnodeyellow)
                {
                    _addnodeyellow = value;
                }
                RaisePropertyChanged(nameof(addnodeyellow));
            }
        }
        public string deletenodeblack
        {
            get { return _deletenodeblack; }
            set
            {
                if (value != _deletenodeblack)
                {
                    _deletenodeblack = value;
                }
                RaisePropertyChanged(nameof(deletenodeblack));
            }
        }
        public string deletenodeyellow
        {
            get { return _deletenodeyellow; }
            set
            {
                if (value != _deletenodeyellow)
                {
                    _deletenodeyellow = value;
                }
                RaisePropertyChanged(nameof(deletenodeyellow));
            }
        }
        public string deleteallblack
        {
            get { return _deleteallblack; }
            set
            {
                if (value != _deleteallblack)
                {
                    _deleteallblack = value;
                }
                RaisePropertyChanged(nameof(deleteallblack));
            }
        }
        public string deleteallyellow
        {
            get { return _deleteallyellow; }
            set
            {
                if (value != _deleteallyellow)
                {
                    _deleteallyellow = value;
                }
                RaisePropertyChanged(nameof(deleteallyellow));
            }
        }

        /// <summary>
        /// The caption getters read LocalizedText on every access and raise no notification. A
        /// binding therefore shows the value from when it last read the property, and a later
        /// language change is not pushed to the view.
        /// </summary>
        public string CancelButtonContent
        {
            get { return LocalizedText.CancelPlateLayout; }
        }

        public string SaveButtonContent
        {
            get { return LocalizedText.SavePlateLayout; }
        }

        public string PolygonButtonContent
        {
            get { return LocalizedText.Polygon; }
        }

        public string CircularButtonContent
        {
            get { return LocalizedText.Circular; }
        }

        public string NodeButtonContent
        {
            get { return LocalizedText.Node; }
        }

        public string MoveButtonContent
        {
            get { return LocalizedText.Move; }
        }

        public string ZoomFitButtonContent
        {
            get { return LocalizedText.ZoomFit; }
        }

        public string SettingsButtonContent
        {
            // The settings caption reuses the SettingsHeading text rather than a button-specific
            // entry.
            get { return LocalizedText.SettingsHeading; }
        }

        public string DeleteAllAnchorButtonContent
        {
            get { return LocalizedText.DeleteAll; }
        }

        /// <summary>
        /// Both commands have public setters but are assigned only in InitializeCommands, which the
        /// constructor calls.
        /// </summary>
        public ICommand CloseButtonCommand { get; set; }
        public ICommand DragCommand { get; set; }

        /// <summary>
        /// Builds the two commands in different ways. The close command goes through the base
        /// class's CreateCommand helper, while the drag command is built directly as a
        /// CustomCommand.
        /// </summary>
        void InitializeCommands()
        {
            // The logged type name comes from GetType(), so a derived view model would log its own
            // runtime type rather than this class name.
            Logger.DebugAsync(
                "Initializing commands for BasePlateLayout",
                new Dictionary<string, object> { { "ViewModelType", GetType().FullName } }
            );
            // Passes an always-true can-execute delegate and the command's name to CreateCommand.
            // The body only forwards to OnCloseButtonClick.
            CloseButtonCommand = CreateCommand(() =>
            {
                OnCloseButtonClick();

            }, () => { return true; }, nameof(CloseButtonCommand));
            // The command parameter is passed to OnDragClick and CanDrag, and both ignore it.
            DragCommand = new CustomCommand(this.OnDragClick, CanDrag);
            Logger.DebugAsync("Command initialized successfully", null);
        }
        /// <summary>
        /// Always returns true, so dragging is never disabled from this view model.
        /// </summary>
        private bool CanDrag(object obj)
        {
            return true;
        }

        private void OnDragClick(object obj)
        {
            try
            {
                // SingleOrDefault returns null when no window is active, and the null-conditional
                // call then does nothing. If more than one window reports IsActive,
                // SingleOrDefault throws InvalidOperationException, which the catch below logs.
                // WPF's DragMove also throws when the left mouse button is not pressed, so this
                // command works only when it is raised from a left-button press.
                var activeWindow = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                activeWindow?.DragMove();
            }
            catch (System.Exception ex)
            {
                // The exception is logged and swallowed, so a failed drag leaves the window where
                // it is and the UI keeps running.
                Logger.ErrorAsync("Error while drag BasePlateVM", ex, null);
            }
        }

        void OnCloseButtonClick()
        {
            try
            {
                // Closes whichever window is active at the moment of the call. If focus has moved
                // and no window is active, nothing is closed and no error is logged.
                var activeWindow = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                activeWindow?.Close();
            }
            catch (System.Exception ex)
            {
                // Failures while closing are only logged, so the command never throws back into
                // the view.
                Logger.ErrorAsync("Error while close BasePlate", ex, null);
            }

        }

        #region INotifyPropertyChanged

        /// <summary>
        /// This event is the one every setter in this class raises.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propertyName)
        {
            // The null-conditional invoke makes the call a no-op when there are no subscribers,
            // which is the case for every notification raised during construction.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
