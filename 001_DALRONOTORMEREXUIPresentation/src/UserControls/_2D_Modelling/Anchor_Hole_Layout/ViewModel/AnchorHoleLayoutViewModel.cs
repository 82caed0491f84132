/*
 * Supplies the bindable state for an anchor hole layout window: sixteen toolbar icon paths,
 * localized button captions, two rotation angles, a slot-enable flag, and commands that drag or
 * close the window. The constructor first builds the commands. It then resolves each icon path by
 * trying a file suffixed with the current culture and falling back to the Cultures.en suffix.
 * Last, it reads the shared rectangular slab object to decide IsEnableSlot. Each path and flag is
 * stored through its property setter, which raises PropertyChanged through the local
 * RaisePropertyChanged helper, and the drag and close handlers act on whichever application window
 * is active, logging any exception instead of rethrowing it.
 */
using DevExpress.Xpf.Core.Native;
using DevExpress.Mvvm.DataAnnotations;

using DevExpress.Xpf.LayoutControl.Core;
using DevExpress.Xpo.DB.Helpers;
using Microsoft.Extensions.DependencyInjection;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace DALRONO.TORMEREX.UIPresentation.UserControls._2D_Modelling.Anchor_Hole_Layout.ViewModel
{
    /// <summary>
    /// Declares its own PropertyChanged event and helper, so every property in this class notifies
    /// through that event rather than through anything in LoggingViewModelBase.
    /// </summary>
    public class AnchorHoleLayoutViewModel : LoggingViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Absolute icon file paths, one yellow and one black variant per tool; the constructor
        /// fills them through the matching public properties below.
        /// </summary>
        private string _anchorcircleYellow;
        private string _anchorcircleBlack;
        private string _settingBlack;
        private string _settingYellow;
        private string _zoomFitYellow;
        private string _zoomFitBlack;
        private string _moveanchorBlack;
        private string _moveanchoryellow;
        private string _anchorgridblack;
        private string _anchorgridyellow;
        private string _addanchorblack;
        private string _addanchoryellow;
        private string _deleteanchorblack;
        private string _deleteanchoryellow;
        private string _deleteallblack;
        private string _deleteallyellow;

        /// <summary>
        /// Backing field for IsEnableSlot, decided once in the constructor from the selected
        /// anchor.
        /// </summary>
        private bool _isEnableSlot;
        /// <summary>
        /// Both rotation angles start at 45 and change only through their public setters.
        /// </summary>
        private double _rotationAngleClockwise = 45;
        private double _rotationAngleCounterClockwise = 45;

        /// <summary>
        /// Commands are created before any icon path is resolved, and the slot flag is decided
        /// last; none of these steps reads another's result.
        /// </summary>
        public AnchorHoleLayoutViewModel(IApplicationLogger logger)
            : base(logger)
        {
            InitializeCommands();
            string myphotoPath;
            string myphotoPath2;
            string myphotoPath3;
            string myphotoPath4;
            string myphotoPath5;
            string myphotoPath6;
            string myphotoPath7;
            string myphotoPath8;
            string myphotoPath9;
            string myphotoPath10;
            string myphotoPath11;
            string myphotoPath12;
            string myphotoPath13;
            string myphotoPath14;
            string myphotoPath15;
            string myphotoPath16;
            // GetFullPath resolves the relative path against the process's current working
            // directory. For example, if CurrentCulture renders as "fr", this checks
            // ./Images/2D_Layout_Images/anchorcircle-yellow_fr.png and uses it when present,
            // otherwise the same name with the Cultures.en suffix.
            var u = System.IO.Path.GetFullPath("./Images/2D_Layout_Images/anchorcircle-yellow_" + Globals.Default.CurrentCulture.ToString() + ".png");
            if (System.IO.File.Exists(u))
            {
                myphotoPath = u;
            }
            else
            {
                // File.Exists returns false instead of throwing for a bad or inaccessible path, so
                // those cases also fall back to the Cultures.en file, which is used without its
                // own existence check.
                myphotoPath = System.IO.Path.GetFullPath("./Images/2D_Layout_Images/anchorcircle-yellow_" + Cultures.en.ToString() + ".png");

            }
            AnchorcircleYellow = myphotoPath;
            // The same try-culture-then-fallback pattern repeats for every icon below; each lookup
            // is independent, so their order does not matter.
            var i = System.IO.Path.GetFullPath("./Images/2D_Layout_Images/anchorcircle-black_" + Globals.Default.CurrentCulture.ToString() + ".png");
            if (System.IO.File.Exists(i))
            {
                myphotoPath2 = i;
            }
            else
            {
                myphotoPath2 = System.IO.Path.GetFullPath("./Images/2D_Layout_Images/anchorcircle-black_" + Cultures.en.ToString() + ".png");


            }
            Anchorcircleblack = myphotoPath2;
            var b = System.IO.Path.GetFullPath("./Images/2D_Layout_Images/setting-yellow_" + Globals.Default.CurrentCulture.ToString() + ".png");
            if (System.IO.File.Exists(b))
            {
                myphotoPath3 = b;
            }
            else
            {
                myphotoPath3 = System.IO.Path.GetFullPath("./Images/2D_Layout_Images/setting-yellow_" + Cultures.en.ToString() + ".png");

            }
            SettingYellow = myphotoPath3;
            var c = System.IO.Path.GetFullPath("./Images/2D_Layout_Images/setting-black_" + Globals.Default.CurrentCulture.ToString() + ".png");
            if (System.IO.File.Exists(c))
            {
                myphotoPath4 = c;
            }
            else
            {
                myphotoPath4 = System.IO.Path.GetFullPath("./Images/2D_Layout_Images/setting-black_" + Cultures.en.ToString() + ".png");
            }
            SettingBlack = myphotoPath4;
            // Black is resolved before yellow for this pair, unlike the anchor circle pair, with
            // no effect on the result.
            var d = System.IO.Path.GetFullPath("./Images/2D_Layout_Images/ZoomFit-Black_" + Globals.Default.CurrentCulture.ToString() + ".png");
            if (System.IO.File.Exists(d))
            {
                myphotoPath5 = d;
            }
            else
            {
                myphotoPath5 = System.IO.Path.GetFullPath("./Images/2D_Layout_Images/ZoomFit-Black_" + Cultures.en.ToString() + ".png");

            }
            ZoomFitBlack = myphotoPath5;
            var e = System.IO.Path.GetFullPath("./Images/2D_Layout_Images/ZoomFit-Yellow_" + Globals.Default.CurrentCulture.ToString() + ".png");
            if (System.IO.File.Exists(e))
            {
                myphotoPath6 = e;
            }
            else
            {
                myphotoPath6 = System.IO.Path.GetFullPath("./Images/2D_Layout_Images/ZoomFit-Yellow_" + Cultures.en.ToString() + ".png");

            }
            ZoomFitYellow = myphotoPath6;
            var f = System.IO.Path.GetFullPath("./Images/2D_Layout_Images/moveanchor-black_" + Globals.Default.CurrentCulture.ToString() + ".png");
            if (System.IO.File.Exists(f))
            {
                myphotoPath7 = f;
            }
            else
            {
                myphotoPath7 = System.IO.Path.GetFullPath("./Images/2D_Layout_Images/moveanchor-black_" + Cultures.en.ToString() + ".png");
            }
            // Assigned through the lower-case property, which raises PropertyChanged with the name
            // "moveanchorBlack".
            moveanchorBlack = myphotoPath7;
            var g = System.IO.Path.GetFullPath("./Images/2D_Layout_Images/moveanchor-yellow_" + Globals.Default.CurrentCulture.ToString() + ".png");
            if (System.IO.File.Exists(g))
            {
                myphotoPath8 = g;
            }
            else
            {
                myphotoPath8 = System.IO.Path.GetFullPath("./Images/2D_Layout_Images/moveanchor-yellow_" + Cultures.en.ToString() + ".png");

            }
            moveanchoryellow = myphotoPath8;
            var h = System.IO.Path.GetFullPath("./Images/2D_Layout_Images/anchorgrid-black_" + Globals.Default.CurrentCulture.ToString() + ".png");
            if (System.IO.File.Exists(h))
            {
                myphotoPath9 = h;
            }
            else
            {
                myphotoPath9 = System.IO.Path.GetFullPath("./Images/2D_Layout_Images/anchorgrid-black_" + Cultures.en.ToString() + ".png");

            }
            anchorgridblack = myphotoPath9;
            var j = System.IO.Path.GetFullPath("./Images/2D_Layout_Images/anchorgrid-yellow_" + Globals.Default.CurrentCulture.ToString() + ".png");
            if (System.IO.File.Exists(j))
            {
                myphotoPath10 = j;
            }
            else
            {
                myphotoPath10 = System.IO.Path.GetFullPath("./Images/2D_Layout_Images/anchorgrid-yellow_" + Cultures.en.ToString() + ".png");

            }
            anchorgridyellow = myphotoPath10;
            var k = System.IO.Path.GetFullPath("./Images/2D_Layout_Images/addanchor-black_" + Globals.Default.CurrentCulture.ToString() + ".png");
            if (System.IO.File.Exists(k))
            {
                myphotoPath11 = k;
            }
            else
            {
                myphotoPath11 = System.IO.Path.GetFullPath("./Images/2D_Layout_Images/addanchor-black_" + Cultures.en.ToString() + ".png");

            }
            addanchorblack = myphotoPath11;
            var l = System.IO.Path.GetFullPath("./Images/2D_Layout_Images/addanchor-yellow_" + Globals.Default.CurrentCulture.ToString() + ".png");
            if (System.IO.File.Exists(l))
            {
                myphotoPath12 = l;
            }
            else
            {
                myphotoPath12 = System.IO.Path.GetFullPath("./Images/2D_Layout_Images/addanchor-yellow_" + Cultures.en.ToString() + ".png");
            }
            addanchoryellow = myphotoPath12;
            var m = System.IO.Path.GetFullPath("./Images/2D_Layout_Images/deleteanchor-black_" + Globals.Default.CurrentCulture.ToString() + ".png");
            if (System.IO.File.Exists(m))
            {
                myphotoPath13 = m;
            }
            else
            {
                myphotoPath13 = System.IO.Path.GetFullPath("./Images/2D_Layout_Images/deleteanchor-black_" + Cultures.en.ToString() + ".png");

            }
            deleteanchorblack = myphotoPath13;
            var o = System.IO.Path.GetFullPath("./Images/2D_Layout_Images/deleteanchor-yellow_" + Globals.Default.CurrentCulture.ToString() + ".png");
            if (System.IO.File.Exists(o))
            {
                myphotoPath14 = o;
            }
            else
            {
                myphotoPath14 = System.IO.Path.GetFullPath("./Images/2D_Layout_Images/deleteanchor-yellow_" + Cultures.en.ToString() + ".png");

            }
            deleteanchoryellow = myphotoPath14;
            var p = System.IO.Path.GetFullPath("./Images/2D_Layout_Images/deleteall-black_" + Globals.Default.CurrentCulture.ToString() + ".png");
            if (System.IO.File.Exists(p))
            {
                myphotoPath15 = p;
            }
            else
            {
                myphotoPath15 = System.IO.Path.GetFullPath("./Images/2D_Layout_Images/deleteall-black_" + Cultures.en.ToString() + ".png");

            }
            deleteallblack = myphotoPath15;
            var q = System.IO.Path.GetFullPath("./Images/2D_Layout_Images/deleteall-yellow_" + Globals.Default.CurrentCulture.ToString() + ".png");
            if (System.IO.File.Exists(q))
            {
                myphotoPath16 = q;
            }
            else
            {
                myphotoPath16 = System.IO.Path.GetFullPath("./Images/2D_Layout_Images/deleteall-yellow_" + Cultures.en.ToString() + ".png");

            }
            deleteallyellow = myphotoPath16;


            // Slots are disabled only when the shared slab object exists, has a selected anchor,
            // and that anchor's AnchorFamilyID equals 72. The && chain short-circuits, so a null
            // object or null anchor skips the later reads and enables slots. Example:
            // SelectedAnchor null gives IsEnableSlot true; family 72 gives false.
            if (DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject != null
                && DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor != null
                && DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 72)
            {
                IsEnableSlot = false;
            }
            else
            {
                IsEnableSlot = true;

            }

        }
        /// <summary>
        /// Setter stores the value only when it differs but raises PropertyChanged on every
        /// assignment, including a repeat of the current value.
        /// </summary>
        public double RotationAngleClockwise
        {
            get { return _rotationAngleClockwise; }
            set
            {
                if (value != _rotationAngleClockwise)
                {
                    _rotationAngleClockwise = value;

                }

                // The string must match the property name exactly for a listener that filters by
                // name to react.
                RaisePropertyChanged("RotationAngleClockwise");
            }
        }
        /// <summary>
        /// Kept separate from the clockwise angle, so changing one never changes the other.
        /// </summary>
        public double RotationAngleCounterClockwise
        {
            get { return _rotationAngleCounterClockwise; }
            set
            {
                if (value != _rotationAngleCounterClockwise)
                {
                    _rotationAngleCounterClockwise = value;

                }

                RaisePropertyChanged("RotationAngleCounterClockwise");
            }
        }
        /// <summary>
        /// Each icon property follows the same pattern: a string path with a compare-then-store
        /// setter and a notification on every set.
        /// </summary>
        public string AnchorcircleYellow
        {
            get { return _anchorcircleYellow; }
            set
            {
                if (value != _anchorcircleYellow)
                {
                    _anchorcircleYellow = value;

                }

                // While the constructor runs, no handler is attached yet, so this notification
                // goes nowhere.
                RaisePropertyChanged("AnchorcircleYellow");
            }
        }

        public string Anchorcircleblack
        {
            get { return _anchorcircleBlack; }
            set
            {
                if (value != _anchorcircleBlack)
                {
                    _anchorcircleBlack = value;

                }

                RaisePropertyChanged("Anchorcircleblack");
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

                RaisePropertyChanged("SettingBlack");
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

                RaisePropertyChanged("SettingYellow");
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

                RaisePropertyChanged("ZoomFitYellow");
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

                RaisePropertyChanged("ZoomFitBlack");
            }
        }
        /// <summary>
        /// The name starts lower-case; bindings and listeners must use this exact casing, since the
        /// raised name is "moveanchorBlack".
        /// </summary>
        public string moveanchorBlack
        {
            get { return _moveanchorBlack; }
            set
            {
                if (value != _moveanchorBlack)
                {
                    _moveanchorBlack = value;

                }

                RaisePropertyChanged("moveanchorBlack");
            }
        }


        /// <summary>
        /// Lower-case name with a lower-case "yellow" suffix; the raised name matches it character
        /// for character.
        /// </summary>
        public string moveanchoryellow
        {
            get { return _moveanchoryellow; }
            set
            {
                if (value != _moveanchoryellow)
                {
                    _moveanchoryellow = value;

                }

                RaisePropertyChanged("moveanchoryellow");
            }
        }
        /// <summary>
        /// Same casing rule as the move icons: the raised name is "anchorgridblack".
        /// </summary>
        public string anchorgridblack
        {
            get { return _anchorgridblack; }
            set
            {
                if (value != _anchorgridblack)
                {
                    _anchorgridblack = value;

                }

                RaisePropertyChanged("anchorgridblack");
            }
        }

        public string anchorgridyellow
        {
            get { return _anchorgridyellow; }
            set
            {
                if (value != _anchorgridyellow)
                {
                    _anchorgridyellow = value;

                }

                RaisePropertyChanged("anchorgridyellow");
            }
        }
        public string addanchorblack
        {
            get { return _addanchorblack; }
            set
            {
                if (value != _addanchorblack)
                {
                    _addanchorblack = value;

                }

                RaisePropertyChanged("addanchorblack");
            }
        }

        public string addanchoryellow
        {
            get { return _addanchoryellow; }
            set
            {
                if (value != _addanchoryellow)
                {
                    _addanchoryellow = value;

                }

                RaisePropertyChanged("addanchoryellow");
            }
        }
        public string deleteanchorblack
        {
            get { return _deleteanchorblack; }
            set
            {
                if (value != _deleteanchorblack)
                {
                    _deleteanchorblack = value;

                }

                RaisePropertyChanged("deleteanchorblack");
            }
        }

        public string deleteanchoryellow
        {
            get { return _deleteanchoryellow; }
            set
            {
                if (value != _deleteanchoryellow)
                {
                    _deleteanchoryellow = value;

                }

                RaisePropertyChanged("deleteanchoryellow");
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

                RaisePropertyChanged("deleteallblack");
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

                RaisePropertyChanged("deleteallyellow");
            }
        }
        /// <summary>
        /// Read by the view to enable or disable slot-related controls; written by the constructor
        /// and open to any caller through the public setter.
        /// </summary>
        public bool IsEnableSlot
        {
            get { return _isEnableSlot; }
            set
            {
                if (value != _isEnableSlot)
                {
                    _isEnableSlot = value;

                }

                // Raised even when the value is unchanged, so listeners may see the flag repeated.
                RaisePropertyChanged("IsEnableSlot");
            }
        }

        /// <summary>
        /// Caption getters read LocalizedText on each access and raise no change notification, so a
        /// bound caption shows whatever text was current when the binding read it.
        /// </summary>
        public string GridButtonContent
        {
            get { return LocalizedText.Grid; }
        }

        public string CircleButtonContent
        {
            get { return LocalizedText.Circle; }
        }

        public string AnchorButtonContent
        {
            get { return LocalizedText.Anchor; }
        }

        public string DeleteAllAnchorButtonContent
        {
            get { return LocalizedText.DeleteAll; }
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
            get { return LocalizedText.SettingsHeading; }
        }

        /// <summary>
        /// Cancel and Save read plate-layout texts rather than texts named for anchors.
        /// </summary>
        public string CancelButtonContent
        {
            get { return LocalizedText.CancelPlateLayout; }
        }

        public string SaveButtonContent
        {
            get { return LocalizedText.SavePlateLayout; }
        }


        /// <summary>
        /// Public setters let other code replace these commands after InitializeCommands assigns
        /// them.
        /// </summary>
        public ICommand CloseButtonCommand { get; set; }
        public ICommand DragCommand { get; set; }

        /// <summary>
        /// Must run before the view binds to the commands; the constructor calls it first for that
        /// reason.
        /// </summary>
        private void InitializeCommands()
        {
            // GetType() gives the runtime type, so a derived view model would log its own full
            // name here.
            Logger.DebugAsync("Initializing commands for BasePlateLayout", new Dictionary<string, object>
            {
                ["ViewModelType"] = GetType().FullName
            });
            // The can-execute delegate always returns true, so the close command is never
            // disabled.
            CloseButtonCommand = CreateCommand(() =>
            {
                OnCloseButtonClick();
            }, () => true, nameof(CloseButtonCommand));
            // Built directly as a CustomCommand with object-typed handlers, unlike the close
            // command, which goes through CreateCommand.
            DragCommand = new CustomCommand(OnDragClick, CanDrag);
            Logger.DebugAsync("Command initialized successfully");
        }

        /// <summary>
        /// Allows dragging in every case and ignores the parameter.
        /// </summary>
        private bool CanDrag(object obj)
        {
            return true;
        }

        /// <summary>
        /// The command parameter is ignored; the window to move is looked up instead of passed in.
        /// </summary>
        private void OnDragClick(object obj)
        {
            try
            {
                // SingleOrDefault returns null when no window is active and throws
                // InvalidOperationException when more than one is; the catch below logs that case.
                Window? window = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);

                // No active window, for example while another application has focus, means there
                // is nothing to move.
                if (window is null)
                {
                    return;
                }

                // DragMove throws InvalidOperationException unless the left mouse button is
                // pressed, so this must be triggered from a mouse-down; otherwise the error is
                // logged and the window stays put.
                window.DragMove();
            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown, so a failed drag never reaches the caller.
                Logger.ErrorAsync("Error while drag AnchorHoleLayoutVM", ex);
            }
        }
        /// <summary>
        /// Reached only through CloseButtonCommand; it closes the active window, which need not be
        /// the one bound to this view model.
        /// </summary>
        private void OnCloseButtonClick()
        {
            try
            {
                // Same lookup as the drag handler: null for no active window and an exception for
                // several.
                Window? window = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);

                if (window is null)
                {
                    return;
                }

                // Close lets the window run its own closing handlers; any exception they throw is
                // caught and logged below.
                window.Close();
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while close AnchorHoleLayoutVM", ex);
            }
        }
        /// <summary>
        /// Declared here directly; every setter in this class raises it through
        /// RaisePropertyChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null-conditional invoke makes this a no-op while no handler is subscribed, as during
        /// construction.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
