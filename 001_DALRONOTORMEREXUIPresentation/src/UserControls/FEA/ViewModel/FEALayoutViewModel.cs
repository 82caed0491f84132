/*
 * Serves the plate stress (FEA) view: it builds the solver input from the plate outline,
 * materials, anchor forces and profile outline, then shows the result either as a docked panel or
 * as a modal window. LoadHeatMapPanel is the centre of the flow. It closes earlier stress panels,
 * turns solver messages into warnings and errors, computes the rounded maximum von Mises stress
 * and the plate utilization, and stores the result in Globals.Default.FEAResult. LoadHeatMapWindow
 * and CreateFEADataFile later read that stored result, so they only have data after a successful
 * panel load. State is shared with the rest of the program through Globals.Default and the
 * RectangularSlab business object, and messages go out through Messenger and Utilities. Validation
 * errors are exposed to bindings through INotifyDataErrorInfo.
 */
using DevExpress.Mvvm.UI.Native;
using devDept;
using devDept.Geometry;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using BusinessObjects.Messages.ErrorMessage;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Properties;
using DALRONO.TORMEREX.Shared.Utility;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml.Serialization;
using System.Xaml;
using DevExpress.Xpf.Docking;
using DesignCalculationUnit = DALRONO.TORMEREX.BusinessLogic.Codes.DesignUnit;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.FEA.ViewModel
{
    public partial class FEALayoutViewModel : INotifyDataErrorInfo
    {
        /// <summary>
        /// Starts as an empty delegate, so LoadHeatMapPanel can raise it without a null check after
        /// storing plate-thickness errors.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = delegate { };
        /// <summary>
        /// Maps a property name to its error texts. LoadHeatMapPanel is the only writer shown, and
        /// it fills the "BasePlateThickness" entry from the plate-thickness limit validation.
        /// </summary>
        private ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();
        /// <summary>
        /// For a known property this hands back the stored list itself, not a copy. Any name that
        /// was never written gives null.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            if (_PropertyErrors.ContainsKey(propertyName))
                return _PropertyErrors[propertyName];
            else
                return null;
        }
        /// <summary>
        /// Every read has a side effect: it reports the FEA error state to Globals. The two checks
        /// differ. The global flag needs a non-empty list, while the returned value is true for any
        /// non-null list, so a key holding an empty list reports true here but sends false to
        /// Globals.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                bool errorsExist = ErrorsPresent();
                Globals.OnErrorsAndWarningsChanged(DesignConditionTypes.FEA, errorsExist);
                return PropertyErrorsPresent();
            }
        }
        /// <summary>
        /// Stops at the first list that is non-null and has at least one entry. An empty
        /// dictionary, or one holding only null or empty lists, gives false.
        /// </summary>
        private bool ErrorsPresent()
        {
            var hasErrors = false;

            foreach (var errorList in _PropertyErrors.Values)
            {
                if (errorList != null && errorList.Count > 0)
                {
                    hasErrors = true;
                    break;
                }
            }

            return hasErrors;
        }
        /// <summary>
        /// Unlike ErrorsPresent, a property counts as erroneous as soon as its list is non-null,
        /// even when that list is empty.
        /// </summary>
        private bool PropertyErrorsPresent()
        {
            var hasErrors = false;

            foreach (var errorList in _PropertyErrors.Keys)
            {
                if (_PropertyErrors[errorList] != null) 
                {
                    hasErrors = true;
                    break;
                }
            }

            return hasErrors;
        }

    }

    /// <summary>
    /// FEALayoutViewModel Class
    /// </summary>
    public partial class FEALayoutViewModel : INotifyPropertyChanged
    {
        #region Constructor
        /// <summary>
        /// Every catch block in this class writes to this logger. The ErrorAsync calls are not
        /// awaited, so logging never delays the caller.
        /// </summary>
        private readonly IApplicationLogger applicationLogger;
        public FEALayoutViewModel(IApplicationLogger logger)
        {
            this.applicationLogger = logger;
        }
        #endregion

        #region public events
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        #endregion

        #region Private Members

        /// <summary>
        /// Follows _lighting through the Lighting setter; it can also be set on its own through
        /// LightingVisibility.
        /// </summary>
        private Visibility _lightingVisibility;
        //FEA Support
        private bool _lighting;

        //FEA HeatMap-----------
        private bool _legendVisible = true;
        /// <summary>
        /// The initializer reads the localized text once, when the object is built. The title does
        /// not follow a later language change unless LegendTitle is set again.
        /// </summary>
        private string _legendTitle = LocalizedText.StressDistributionToYield;
        private string _legendSubtitle;
        private string _legendItemSize;
        /// <summary>
        /// MaxStressPoint and StartValue raise a change notification on every set, even when the
        /// value is unchanged.
        /// </summary>
        private double _maxStressPoint;
        private double _startValue;
        private string _meshOutlines;
        private string _anchorNumbering;
        private string _FEAAnalysisOnYieldStrength;
        private string _FEAMaxStressIndicator;
        private double _maxstress;
        /// <summary>
        /// The first value is read from Globals.Default when the instance is built, so a new view
        /// model starts with the last heatmap type stored there.
        /// </summary>
        private FeaHeatmapType _selectedFeaHeatmapType = Globals.Default.SelectedFeaHeatmapType;

        #endregion

        #region Properties

        public Visibility LightingVisibility
        {
            get => _lightingVisibility;
            set
            {
                _lightingVisibility = value;
                RaisePropertyChanged(nameof(LightingVisibility));
            }
        }

        /// <summary>
        /// Setting this also sets LightingVisibility: true gives Visible and false gives Collapsed,
        /// so the element takes no layout space. Two notifications follow, LightingVisibility first
        /// and then Lighting.
        /// </summary>
        public bool Lighting
        {
            get => _lighting;
            set
            {
                _lighting = value;

                if (value == true)
                    LightingVisibility = Visibility.Visible;
                else
                    LightingVisibility = Visibility.Collapsed;

                RaisePropertyChanged(nameof(Lighting));
            }
        }
        public bool LegendVisible
        {
            get => _legendVisible;
            set
            {
                _legendVisible = value;
                RaisePropertyChanged(nameof(LegendVisible));
            }
        }
        public string LegendTitle
        {
            get => _legendTitle;
            set
            {
                _legendTitle = value;
                RaisePropertyChanged(nameof(LegendTitle));
            }
        }
        public string LegendSubtitle
        {
            get => _legendSubtitle;
            set
            {
                _legendSubtitle = value;
                RaisePropertyChanged(nameof(LegendSubtitle));
            }
        }
        public string LegendItemSize
        {
            get => _legendItemSize;
            set
            {
                _legendItemSize = value;
                RaisePropertyChanged(nameof(LegendItemSize));
            }
        }
        public double MaxStressPoint
        {
            get { return _maxStressPoint; }
            set
            {
                _maxStressPoint = value;
                RaisePropertyChanged(nameof(MaxStressPoint));
            }
        }
        public double StartValue
        {
            get { return _startValue; }
            set
            {
                _startValue = value;
                RaisePropertyChanged(nameof(StartValue));
            }
        }
        /// <summary>
        /// Each read fetches the localized text again and stores it in the backing field, so the
        /// field holds the last text returned. No change notification is raised.
        /// </summary>
        public string MeshOutlines
        {
            get
            {
                return _meshOutlines = LocalizedText.MeshOutLines;
            }
        }
        public string AnchorNumbering
        {
            get { return _anchorNumbering = LocalizedText.AnchorNumbering; }
        }
        public string FEAAnalysisOnYieldStrength
        {
            get { return _FEAAnalysisOnYieldStrength = LocalizedText.FEAAnalysisOnYieldStrength; }
        }
        public string FEAMaxStressIndicator
        {
            get { return _FEAMaxStressIndicator = LocalizedText.FEAMaxStressIndicator; }
        }
        /// <summary>
        /// The setter raises no PropertyChanged. LoadHeatMapPanel writes the converted maximum
        /// here, reads it back to round it, and later compares it against the plate limit.
        /// </summary>
        public double Maxstress
        {
            get
            {
                return _maxstress;
            }
            set
            {
                if (value != _maxstress)
                    _maxstress = value;
            }
        }

        /// <summary>
        /// Backs a popup flag that raises a notification on every set.
        /// </summary>
        private bool isAutoHidePopupOpen = false;
        public bool IsAutoHidePopupOpen
        {
            get
            {
                return isAutoHidePopupOpen;
            }
            set
            {
                isAutoHidePopupOpen = value;
                RaisePropertyChanged(nameof(IsAutoHidePopupOpen));
            }
        }

        /// <summary>
        /// Only a real change is stored. It is written through to Globals.Default, so it becomes
        /// the starting value of later instances, and then announced.
        /// </summary>
        public FeaHeatmapType SelectedFeaHeatmapType
        {
            get { return _selectedFeaHeatmapType; }
            set
            {
                if (value != _selectedFeaHeatmapType)
                {
                    _selectedFeaHeatmapType = value;
                    Globals.Default.SelectedFeaHeatmapType = _selectedFeaHeatmapType;
                    RaisePropertyChanged(nameof(SelectedFeaHeatmapType));
                }
            }
        }

        /// <summary>
        /// Both legend texts are read fresh from LocalizedText on each access, so they follow the
        /// current language.
        /// </summary>
        public string StressDistributionToYield
        {
            get { return LocalizedText.StressDistributionToYield; }
        }

        public String StressDistributionToMax
        {
            get { return LocalizedText.StressDistributionToMax; }
        }

        #endregion

        #region Methods
        /// <summary>
        /// This Method is used to Load the Document from Popup Window LoadHeatMapWindow(Popup Window)
        /// </summary>
        public void LoadHeatMapWindow()
        {
            // The work runs synchronously on the UI dispatcher, so the caller waits until the
            // popup has been closed.
            try
            {
                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal,
                    new Action(() =>
                    {
                        // Reads the result that LoadHeatMapPanel stored. When no successful
                        // calculation has been stored, the field is null and nothing is shown.
                        if (Globals.Default.FEAResult != null)
                        {
                            FEAOutputModel FEAResolverResult = new FEAOutputModel();
                            FEAResolverResult = (FEAOutputModel)Globals.Default.FEAResult;
                            // The popup opens only for a result with no Error flag and a message
                            // list that exists and is empty. A null MessageList also keeps it
                            // closed.
                            if (!FEAResolverResult.Error && FEAResolverResult.MessageList != null && FEAResolverResult.MessageList.Count == 0)
                            {
                                Window window = Application.Current.Windows[0];
                                var target = new DocumentPanel();
                                // Strength and safety factor are passed as zero here, unlike the
                                // project-input variant, which passes real values.
                                FEAOutput3D linearview = new FEAOutput3D(FEAResolverResult, 0, 0);

                                var heatmap = new Window
                                {
                                    Content = linearview,
                                    WindowStyle = WindowStyle.None,
                                    Visibility = Visibility.Collapsed,
                                    WindowStartupLocation = WindowStartupLocation.CenterOwner,
                                    ResizeMode = ResizeMode.NoResize,
                                    Owner = Application.Current.MainWindow,
                                    Title = LocalizedText.PlateStressModel
                                };
                                // ShowDialog blocks until the popup closes. The
                                // "InitialFEAPopupLoad" message below is therefore sent only after
                                // the user dismisses it, and it carries the closed window.
                                heatmap.ShowDialog();

                                Messenger.Default.Send(heatmap, "InitialFEAPopupLoad");

                            }
                        }
                    }));
            }
            catch (EyeshotException exEyeshot)
            {
                // Both catch blocks log and swallow the exception, so the caller gets no sign that
                // the popup failed.
                applicationLogger.ErrorAsync("Eyeshot - FEA : Exception in function LoadHeatMapWindow: ", exEyeshot, null);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in FEALayoutViewModel-LoadHeatMapWindow() :", ex);
            }
        }

        /// <summary>
        /// Follows the same flow as LoadHeatMapWindow, but the result comes from the caller's
        /// dynamic object instead of Globals.Default. FEAOutput, Strength and SafetyFactor are
        /// resolved on that object at run time.
        /// </summary>
        public void LoadHeatMapWindowforProjectInput(dynamic FEAResult)
        {
            try
            {
                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal,
                    new Action(() =>
                    {
                        if (FEAResult != null)
                        {
                            FEAOutputModel FEAResolverResult = new FEAOutputModel();
                            // The dynamic FEAOutput member is converted to FEAOutputModel at run
                            // time when it is assigned.
                            FEAResolverResult = FEAResult.FEAOutput;

                            if (!FEAResolverResult.Error && FEAResolverResult.MessageList != null && FEAResolverResult.MessageList.Count == 0)
                            {
                                Window window = Application.Current.Windows[0];
                                var target = new DocumentPanel();

                                // The caller's strength and safety factor go to the 3D view, so it
                                // gets the limit values that the other popup sets to zero.
                                FEAOutput3D linearview = new FEAOutput3D(FEAResolverResult, FEAResult.Strength, FEAResult.SafetyFactor);

                                var heatmap = new Window
                                {
                                    Content = linearview,
                                    WindowStyle = WindowStyle.None,
                                    Visibility = Visibility.Collapsed,
                                    WindowStartupLocation = WindowStartupLocation.CenterOwner,
                                    ResizeMode = ResizeMode.NoResize,
                                    Owner = Application.Current.MainWindow,
                                    Title = LocalizedText.PlateStressModel
                                };
                                heatmap.ShowDialog();

                                Messenger.Default.Send(heatmap, "InitialFEAPopupLoad");

                            }

                        }
                    }));
            }
            catch (EyeshotException exEyeshot)
            {
                applicationLogger.ErrorAsync("Eyeshot - FEA : Exception in function FEALayoutViewModel-LoadHeatMapWindow(): ", exEyeshot, null);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in FEALayoutViewModel-LoadHeatMapWindow() : ", ex);
            }
        }
        /// <summary>
        /// This Method is used to Load the Document from Panel LoadHeatMapPanel()(Panel)
        /// </summary>

        public void LoadHeatMapPanel(FEAOutputModel FEAResolverResult, bool isFrom3D)
        {
            // Form and the target panels are looked up before the dispatcher call. The "as" cast
            // yields null when the first window is not a MainWindow, and the next line then throws
            // into the general catch.
            List<BaseLayoutItem> targetItems;
            MainWindow Form;
            try
            {
                Form = Application.Current.Windows[0] as MainWindow;

                // Collects every existing panel named "FEAModel", the name given to each new panel
                // below, so the previous stress views can be closed.
                targetItems = ((LayoutGroup)Form.DocumentConatainer).Items.Where(x => x.Name == "FEAModel").ToList();
                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal,
                    new Action(() =>
                    {
                        // The old panels are closed before the result is inspected. An error
                        // result therefore still removes the earlier view, even when no new panel
                        // is added.
                        if (targetItems != null && targetItems.Count > 0)
                        {
                            foreach (var targetitem in targetItems)
                            {
                                targetitem.Closed = true;
                            }
                        }

                        if (FEAResolverResult != null)
                        {
                            // An Error flag or any message marks the run as failed. The stored
                            // result is cleared and the three display options are reset to true,
                            // so LoadHeatMapWindow and CreateFEADataFile find no data afterwards.
                            if (FEAResolverResult.Error || (FEAResolverResult.MessageList != null && FEAResolverResult.MessageList.Count > 0))
                            {
                                Globals.Default.FEAResult = null;
                                Globals.Default.IsFEAMeshOutlinesChecked = true;
                                Globals.Default.IsFEAAnchorNumberingChecked = true;
                                Globals.Default.IsFEAMaxStressIndicatorChecked = true;

                                Messenger.Default.Send(FEAStatus.ErrorOccured, "FEAStatus");
                                // ecount is each message's position in MessageList and increases
                                // for every message, recognized or not. Unrecognized texts are
                                // keyed by position: for the list [ProfileExtendsPlate, "custom
                                // text"], the second message goes out as "Error1".
                                int ecount = 0;
                                foreach (var item in FEAResolverResult.MessageList)
                                {
                                    if (item.Text == Constants.Const_ProfileExtendsPlate)
                                    {
                                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("ProfileTooCloseToBasePlateEdgeErrorMessage", LocalizedText.ProfileTooCloseToBasePlateEdgeErrorMessage));
                                    }
                                    // A plate that is too thick also marks the run as needing
                                    // recalculation. The thickness-limit validation is run again
                                    // on the current thickness, its messages are stored under
                                    // BasePlateThickness, and ErrorsChanged is raised so bound
                                    // controls show them. Reading .Result waits synchronously for
                                    // the validation task on the UI thread.
                                    if (item.Text == Constants.Const_PlateThicknessTooHigh)
                                    {
                                        Messenger.Default.Send(FEAStatus.RecalculationRequired, "FEAStatus");
                                        var PlateThicknessValidation = CommonValidations.ValidateBasePlateThicknessLimit(RectangularSlab.Instance._rectangularSlabBusinessObject.BasePlateThickness, false);
                                        _PropertyErrors["BasePlateThickness"] = PlateThicknessValidation.Result.ErrorMessages;
                                        this.ErrorsChanged(this, new System.ComponentModel.DataErrorsChangedEventArgs("BasePlateThickness"));

                                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(PlateThicknessValidation.Result.Key, PlateThicknessValidation.Result.Errorparamters, PlateThicknessValidation.Result.Value));
                                    }
                                    if (item.Text == Constants.Const_NoLoadsInserted)
                                    {
                                        // Blanks the text inside the result's own message list, so
                                        // the caller's model is changed as well.
                                        item.Text = string.Empty;
                                    }
                                    if (item.Text == Constants.Const_BasePlatethickness)
                                    {
                                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("BasePlatethicknessErrorMessageFEA", LocalizedText.BasePlatethicknessErrorMessageFEA));
                                    }
                                    if (item.Text == Constants.Const_AnchorPlatethickness)
                                    {
                                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("AnchorPlatethicknessErrorMessageFEA", LocalizedText.AnchorPlatethicknessErrorMessageFEA));
                                    }
                                    if (item.Text == Constants.Const_AnchorOutside)
                                    {
                                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("AnchorOutsideErrorMessage", LocalizedText.AnchorOutsideErrorMessage));
                                    }
                                    if (item.Text == Constants.Const_AnchorInvalid)
                                    {
                                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("ProdileAnchorInvalidErrorMessage", LocalizedText.ProdileAnchorInvalidErrorMessage));
                                    }
                                    if (item.Text == Constants.Const_PlateThicknessNotCalculated)
                                    {
                                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("PlateThicknessNotCalculatedErrorMessage", LocalizedText.PlateThicknessNotCalculatedErrorMessage));
                                    }

                                    // Covers any text that matches none of the known constants and
                                    // forwards it verbatim under the positional key.
                                    // Const_AnchorPlateOutside is also in this exclusion list but
                                    // has no branch above, so a message with that text is not
                                    // forwarded here.
                                    if (item.Text != Constants.Const_ProfileExtendsPlate && item.Text != Constants.Const_PlateThicknessTooHigh && item.Text != Constants.Const_NoLoadsInserted && item.Text != Constants.Const_BasePlatethickness && item.Text != Constants.Const_AnchorPlatethickness && item.Text != Constants.Const_AnchorOutside && item.Text != Constants.Const_AnchorPlateOutside && item.Text != Constants.Const_AnchorInvalid && item.Text != Constants.Const_PlateThicknessNotCalculated)
                                    {
                                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("Error" + ecount, null, item.Text));
                                    }
                                    ecount++;
                                }
                            }
                        }

                        // The panel is built only when the first load case has stresses and
                        // vertices exist. This check is independent of the error branch, so data
                        // that comes with messages still gets a panel.
                        if (FEAResolverResult != null && FEAResolverResult.LoadCaseResultList != null && FEAResolverResult.LoadCaseResultList.Count > 0
                            && FEAResolverResult.VertexList != null && FEAResolverResult.VertexList.Count > 0
                            && FEAResolverResult.LoadCaseResultList[0].StressList != null && FEAResolverResult.LoadCaseResultList[0].StressList.Count > 0)
                        {

                            Messenger.Default.Send(FEAStatus.Calculated, "FEAStatus");
                            var target = new DocumentPanel();
                            target.Caption = LocalizedText.PlateStressModel;
                            target.Name = "FEAModel";
                            target.IsActive = true;
                            target.FocusContentOnActivating = true;
                            target.Focusable = true;
                            target.ShowCloseButton = true;
                            target.AllowFloat = false;
                            target.FloatOnDoubleClick = false;
                            target.Focus();
                            // The tab is black when inactive and switches to a yellow background
                            // with black text when active.
                            target.Appearance.Normal.TabBackgroundColor = Color.FromRgb(0, 0, 0);
                            target.Appearance.Active.TabBackgroundColor = Color.FromRgb(254, 189, 23);
                            target.Appearance.Active.Foreground = Brushes.Black;
                            var frame = new Frame { BorderBrush = Brushes.Black, BorderThickness = new Thickness(2) };
                            // A failure while building the 3D view is logged here. The panel is
                            // still added, with an empty frame, and the rest of the handling
                            // continues.
                            try
                            {
                                FEAOutput3D linearview = new FEAOutput3D(FEAResolverResult, 0, 0);
                                frame.Content = linearview;
                            }
                            catch (Exception ex)
                            {
                                applicationLogger.ErrorAsync("Error in StressAnalyzerEventHandler() ", ex);
                            }
                            target.Content = frame;
                            ((LayoutGroup)Form.DocumentConatainer).Add(target);

                        }

                        // The maximum needs only the first load case's stresses, not the vertices.
                        // Any other load cases play no part in Maxstress or utilization.
                        if (FEAResolverResult != null && FEAResolverResult.LoadCaseResultList != null && FEAResolverResult.LoadCaseResultList.Count > 0
                            && FEAResolverResult.LoadCaseResultList[0].StressList != null && FEAResolverResult.LoadCaseResultList[0].StressList.Count > 0)
                        {

                            // Only the first load case is used for the maximum; its StressList
                            // is checked above to be non-empty, since Max throws on an empty
                            // sequence.
                            Maxstress = UnitConversions.ConvertFEAOutputPressures(FEAResolverResult.LoadCaseResultList[0].StressList.Max(o => o.VonMisesStress));

                            // Rounding follows the design unit: metric rounds to whole numbers
                            // (245.6 becomes 246), any other unit rounds to two decimals (35.627
                            // becomes 35.63).
                            if (Globals.Default.ToCurrentDesignUnit == DesignCalculationUnit.Metric)
                            {
                                Maxstress = Math.Round(Maxstress, 0);
                            }
                            else
                            {
                                Maxstress = Math.Round(Maxstress, 2);
                            }

                            // The chained assignment writes the same rounded value into both the
                            // business object and Globals.Default.
                            RectangularSlab.Instance._rectangularSlabBusinessObject.MaxYieldStress = Globals.Default.MaxYieldStress = Maxstress;

                            // Only this step stores the result for LoadHeatMapWindow and
                            // CreateFEADataFile. An error branch that already nulled it is
                            // overridden when stresses are present.
                            Globals.Default.FEAResult = FEAResolverResult;
                            // Utilization is Maxstress / (Strength × SafetyFactor). For example,
                            // 246 / (300 × 0.9) = 246 / 270 ≈ 0.91. In double arithmetic a zero
                            // strength or factor gives infinity or NaN, not an exception.
                            RectangularSlab.Instance._rectangularSlabBusinessObject.BasePlateUtilizationValue = Maxstress / (RectangularSlab.Instance._rectangularSlabBusinessObject.Strength * RectangularSlab.Instance._rectangularSlabBusinessObject.SafetyFactor);
                        }


                        // Maxstress is a field. When the block above is skipped, this test uses
                        // the value left by an earlier call, which is 0 for a new instance. With a
                        // limit of 270, a maximum of 280 sends FailedStress and the validation
                        // message, while 246 sends the MaxStressLimitErrorMessage key with a null
                        // value.
                        if (Maxstress > RectangularSlab.Instance._rectangularSlabBusinessObject.Strength * RectangularSlab.Instance._rectangularSlabBusinessObject.SafetyFactor)
                        {
                            Messenger.Default.Send(FEAStatus.FailedStress, "FEAStatus");
                            Task<RandomErrorMessage> MaxStressValidation = CommonValidations.ValidateMaxStressLimit(Maxstress, RectangularSlab.Instance._rectangularSlabBusinessObject.Strength, RectangularSlab.Instance._rectangularSlabBusinessObject.SafetyFactor);
                            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(MaxStressValidation.Result.Key, MaxStressValidation.Result.Value));
                        }
                        else
                        {
                            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("MaxStressLimitErrorMessage", null));
                        }

                        // A result with an empty message list sends these error keys again, each
                        // with null text. Most of them are keys that the error branch above can
                        // raise.
                        if (FEAResolverResult != null && FEAResolverResult.MessageList != null && FEAResolverResult.MessageList.Count == 0)
                        {
                            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("BPThicknessErrorMessage", null, null));
                            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("ProfileTooCloseToBasePlateEdgeErrorMessage", null));
                            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("BasePlatethicknessErrorMessageFEA", null));
                            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("AnchorPlatethicknessErrorMessageFEA", null));
                            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("AnchorOutsideErrorMessage", null));
                            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("ProdileOutsideAnchorErrorMessage", null));
                            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("ProdileAnchorInvalidErrorMessage", null));
                        }

                    }));
            }
            catch (EyeshotException exEyeshot)
            {
                // Failures anywhere in the panel flow, including a missing MainWindow, are logged
                // and swallowed here.
                applicationLogger.ErrorAsync("Eyeshot - FEA : Exception in function LoadHeatMapPanel: ", exEyeshot, null);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in FEALayoutViewModel-LoadHeatMapPanel() : ", ex);
            }
        }
        /// <summary>
        /// This method is used to Load Input Data to DLL as per the DLL Contract (FEA2D Model)
        /// </summary>
        public FEAInputModel FEAInputResolver(Design design, Force force)
        {
            // The model is created before the try block. A failure partway through therefore
            // returns a partly filled input rather than null.
            FEAInputModel FEAResolverInput = new FEAInputModel();

            try
            {
                // The default outline comes from the shared plate data. Each coordinate is cast to
                // double.
                List<PointXY> basePlateOutline = Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes.Select(point =>
                                                  new PointXY
                                                  {
                                                      X = (double)point.X,
                                                      Y = (double)point.Y
                                                  }).ToList();
                // A circular fixture, or a round one with a positive radius, uses the fixture's
                // own coordinates in place of the shared plate outline.
                if (design.Fixture.Shape == (int)BusinessLogic.Codes.FIXTURESHAPES.CIRCULAR || (design.Fixture.Shape == (int)BusinessLogic.Codes.FIXTURESHAPES.ROUND && design.Fixture.Radius > 0.0))
                {
                    basePlateOutline = design.Fixture.Coordinates;
                }

                // The last outline point is left out. With five points, indices 0 to 3 are sent;
                // with one point or none, the loop sends nothing. Each point becomes a two-item
                // [x, y] list after length conversion.
                for (int pointIndex = 0; pointIndex < basePlateOutline.Count() - 1; pointIndex++) // Avoid Clone point in FEA
                {
                    List<double> pointlist = new List<double>
                    {
                        UnitConversions.ConvertFEAInputLengths(basePlateOutline[pointIndex].X), //Temporary U and V
                        UnitConversions.ConvertFEAInputLengths(basePlateOutline[pointIndex].Y)
                    };
                    FEAResolverInput.Geometry.AnchorPlate.Outline.Add(pointlist);
                }
                // Thickness is taken from the business object, not from the design passed in.
                FEAResolverInput.Geometry.AnchorPlate.Thickness = UnitConversions.ConvertFEAInputLengths(RectangularSlab.Instance._rectangularSlabBusinessObject.BasePlateThickness);
                FEAResolverInput.Geometry.AnchorPlate.YoungModulus = UnitConversions.ConvertFEAInputPressures(design.Fixture.ElasticityModulus);
                FEAResolverInput.Geometry.AnchorPlate.PoissonsRatio = design.Fixture.PoissonsRatio;
                // The yield strength sent to the solver is the converted strength multiplied by
                // the safety factor. This is the same product LoadHeatMapPanel uses as the
                // utilization denominator.
                FEAResolverInput.Geometry.AnchorPlate.YieldStrength = UnitConversions.ConvertFEAInputPressures(design.Fixture.Strength) * design.Fixture.SafetyFactor;

                (double A, double B, double C) = RectangularSlab.Instance._rectangularSlabBusinessObject.force.ABC;
                var PressureZone = new PressureZone()
                {
                    A = A,
                    B = B,
                    C = C
                };
                var pressureZoneList = new List<PressureZone>();
                pressureZoneList.Add(PressureZone);
                FEAResolverInput.Geometry.AnchorPlate.PressureZone = pressureZoneList;

                // The member modulus is a fixed literal. Unlike the plate's modulus, it is not
                // passed through ConvertFEAInputPressures.
                FEAResolverInput.Geometry.Member.YoungModulus = 30000;

                List<PointXY> plateAnchorCoordinate = design.Anchor.Coordinates;

                // forceArrayIndex advances with pointIndex, so anchor i gets force Nz[i]. Nz needs
                // at least as many entries as there are anchor coordinates. Otherwise the index
                // exception lands in the catch, and because the points are added only after the
                // loop, the input returns with no anchors.
                int forceArrayIndex = 0;
                List<PointList> PointList = new List<PointList>();
                for (int pointIndex = 0; pointIndex < plateAnchorCoordinate.Count(); pointIndex++)
                {
                    PointList pointlist = new PointList();
                    List<double> point = new List<double>
                    {
                        UnitConversions.ConvertFEAInputLengths(plateAnchorCoordinate[pointIndex].X),
                        UnitConversions.ConvertFEAInputLengths(plateAnchorCoordinate[pointIndex].Y)
                    };
                    pointlist.Point.AddRange(point);
                    pointlist.Force = UnitConversions.ConvertFEAInputForces(RectangularSlab.Instance._rectangularSlabBusinessObject.force.Nz[forceArrayIndex]);
                    PointList.Add(pointlist);
                    forceArrayIndex++;
                }
                FEAResolverInput.Geometry.Anchors.Points.AddRange(PointList);
                FEAResolverInput.Geometry.Anchors.Diameter = UnitConversions.ConvertFEAInputLengths(design.Anchor.Attributes.AnchorDiameter);

                // Profile geometry is sent only when outline points exist. Inner points are sent
                // only together with an outline.
                if (RectangularSlab.Instance._rectangularSlabBusinessObject?.OutLinePoints != null && RectangularSlab.Instance._rectangularSlabBusinessObject.OutLinePoints.Count > 0)
                {
                    List<PointXY> ProfileOutlinePoints = new List<PointXY>();
                    // The points are copied into new lists first, so the conversion loops read a
                    // copy of the business object's outline and inner points.
                    ProfileOutlinePoints.AddRange(RectangularSlab.Instance._rectangularSlabBusinessObject.OutLinePoints);
                    List<PointXY> ProfileInlinePoints = new List<PointXY>();
                    if (RectangularSlab.Instance._rectangularSlabBusinessObject?.InLinePoints != null && RectangularSlab.Instance._rectangularSlabBusinessObject.InLinePoints.Count > 0)
                    {
                        ProfileInlinePoints.AddRange(RectangularSlab.Instance._rectangularSlabBusinessObject.InLinePoints);
                    }
                    for (int pointIndex = 0; pointIndex < ProfileOutlinePoints.Count(); pointIndex++)
                    {
                        List<double> pointlist = new List<double>
                        {
                            UnitConversions.ConvertFEAInputLengths(ProfileOutlinePoints[pointIndex].X),
                            UnitConversions.ConvertFEAInputLengths(ProfileOutlinePoints[pointIndex].Y)
                        };
                        FEAResolverInput.Geometry.Profile.ProfileOutline.Add(pointlist);

                    }
                    if (RectangularSlab.Instance._rectangularSlabBusinessObject?.InLinePoints != null && RectangularSlab.Instance._rectangularSlabBusinessObject.InLinePoints.Count > 0)
                    {

                        for (int pointIndex = 0; pointIndex < ProfileInlinePoints.Count(); pointIndex++)
                        {
                            List<double> pointlist = new List<double>
                            {
                                UnitConversions.ConvertFEAInputLengths(ProfileInlinePoints[pointIndex].X),
                                UnitConversions.ConvertFEAInputLengths(ProfileInlinePoints[pointIndex].Y)
                            };
                            FEAResolverInput.Geometry.Profile.ProfileInline.Add(pointlist);
                        }
                    }
                }
                // Reached only when no exception occurred above.
                FEAResolverInput.Id = 0;
            }
            catch (EyeshotException exEyeshot)
            {
                applicationLogger.ErrorAsync("Eyeshot - FEA : Exception in function FEALayoutViewModel-FEAInputResolver(): ", exEyeshot, null);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in FEALayoutViewModel-FEAInputResolver() :", ex);
            }

            return FEAResolverInput;
        }

        /// <summary>
        /// This method is used to Create data file when user toggles the setting old version of FEA 
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns>bool</returns>
        public bool CreateFEADataFile(string filePath)
        {
            // Opening the StreamWriter creates or overwrites the file before anything is written.
            // A later failure leaves a partial file behind and returns false.
            try
            {
                using (StreamWriter writer = new StreamWriter(filePath))
                {
                    // Serialize the FEAResult using XmlSerializer

                    var FEA2DComponents = Globals.Default.FEAResult;

                    // The file holds the XML form of the whole result, a blank line, a "Vertex
                    // List Value" section with one "ID, X, Y, Z" line per vertex, and then a
                    // "Stress List Value" section with one block per load case.
                    writer.WriteLine(XmlSerialize(FEA2DComponents));

                    // Add a marker to separate the serialized FEAResult from VertexList and StressList
                    writer.WriteLine();


                    writer.WriteLine("Vertex List Value");
                    // With no stored result, XmlSerialize returns an empty string, and the member
                    // access here then throws. The catch below turns that into false.
                    WriteVertexList(writer, FEA2DComponents.VertexList);

                    writer.WriteLine("Stress List Value");
                    WriteStressList(writer, FEA2DComponents.LoadCaseResultList);

                    // Returning from inside the using block disposes the writer first, which
                    // flushes the written text to the file.
                    return true;
                }

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in FEALayoutViewModel-CreateFEADataFile():", ex);
                return false;
            }
        }

        /// <summary>
        /// Private method to write VertexList fo CreateFEADataFile() method.
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="vertexList"></param>
        private void WriteVertexList(StreamWriter writer, List<Vertex> vertexList)
        {
            // Errors are logged and swallowed, so CreateFEADataFile still returns true even when
            // this section was cut short.
            try
            {
                foreach (var vertex in vertexList)
                {
                    // Numbers are formatted with the current culture.
                    writer.WriteLine($"{vertex.ID}, {vertex.X}, {vertex.Y}, {vertex.Z}");
                }

                writer.WriteLine();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in FEALayoutViewModel-WriteVertexList():", ex);
            }
        }
        /// <summary>
        /// Private method to write StressList fo CreateFEADataFile() method.
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="loadCaseResultList"></param>
        private void WriteStressList(StreamWriter writer, List<DesignLoad> loadCaseResultList)
        {
            try
            {
                // Writes one block per load case, each ending with a blank line. A null list or a
                // null StressList throws, and the exception is logged here.
                foreach (var lCaseResult in loadCaseResultList)
                {
                    foreach (var stress in lCaseResult.StressList)
                    {
                        // Each line holds the von Mises stress, the vertex ID and the surface ID,
                        // in that order.
                        writer.WriteLine($"{stress.VonMisesStress}, {stress.Vertex_ID}, {stress.Surface_ID}");
                    }

                    writer.WriteLine();
                }
            }
            catch (EyeshotException exEyeshot)
            {
                applicationLogger.ErrorAsync("Eyeshot - FEA : Exception in function FEALayoutViewModel-WriteStressList(): ", exEyeshot, null);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in FEALayoutViewModel-WriteStressList():", ex);
            }
        }
        /// <summary>
        /// This method is used to perform xml seralization.
        /// </summary>
        /// <param name="dataToSerialize"></param>
        /// <returns></returns>
        private string XmlSerialize(object dataToSerialize)
        {
            try
            {
                // Null input throws inside this method's own try block. The catch then logs it and
                // returns an empty string.
                if (dataToSerialize == null)
                {
                    throw new ArgumentNullException("NULL data insider FEALayoutViewModel - Serialize() method");
                }

                using (StringWriter stringwriter = new StringWriter())
                {
                    // The serializer is built from the runtime type, so a derived result type is
                    // written with all of its own public members.
                    XmlSerializer serializer = new XmlSerializer(dataToSerialize.GetType());
                    serializer.Serialize(stringwriter, dataToSerialize);
                    return stringwriter.ToString();
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in FEALayoutViewModel-XmlSerialize():", ex);

                return string.Empty;
            }
        }
        /// <summary>
        /// This method raises Property Changed 
        /// </summary>
        /// <param name="propertyName">Property Name</param>
        private void RaisePropertyChanged(string propertyName)
        {
            // PropertyChanged starts as an empty delegate, so this call needs no null check even
            // when nothing is bound.
            this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

    }
}
