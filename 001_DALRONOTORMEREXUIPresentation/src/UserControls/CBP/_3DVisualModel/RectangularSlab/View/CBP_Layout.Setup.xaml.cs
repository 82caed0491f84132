/*
 * Sets up an Eyeshot 3D viewport for a base plate layout and feeds it values that arrive through
 * the application messenger. The constructor configures the renderer, grid, materials, mouse
 * bindings and shortcut keys, builds a custom toolbar, and subscribes handlers to named message
 * channels. Values arriving on "InitialValuesOnCBPLoad" are stored in _valuesTo3D, and
 * OnVauesReceived is then called on the UI thread with AllProperty. OnVauesReceived runs first-use
 * or later-use initialization, then may enable or disable toolbar button 10 and send an FEAStatus
 * on "OptimizedThickness". The fields here hold shared state (geometry lists, size defaults,
 * limits, colors, icons) that the other parts of the partial class read and fill.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.Core;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.ViewModel;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using UnitsNet;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.BusinessLogic.Models;
using Color = System.Drawing.Color;
using DataTable = System.Data.DataTable;
using Font = System.Drawing.Font;
using PointF = System.Drawing.PointF;
using devDept.Graphics;
using Newtonsoft.Json;
using DALRONO.TORMEREX.UIPresentation.Utility;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    public partial class CBP_Layout
    {
        FEAOutputModel FEAResolverResult = new FEAOutputModel();
        Window LoadingProgressBar = new Window();

        DynamicUnitsConversions uc = new DynamicUnitsConversions();

        /// <summary>
        /// The default plane is YX and the alternative plane is XY, the same two axes in swapped
        /// order.
        /// </summary>
        Plane BasePlane = Plane.YX;
        Plane RotateBasePlane = Plane.XY;

        List<Entity> GraphicalEntityList = new List<Entity>();
        List<devDept.Eyeshot.Control.Labels.TextOnly> GraphicalLabelList = new List<devDept.Eyeshot.Control.Labels.TextOnly>();

        List<Entity> AxisForceMomentEntityList = new List<Entity>();
        List<devDept.Eyeshot.Control.Labels.Label> AxisForceMomentLabelList = new List<devDept.Eyeshot.Control.Labels.Label>();

        List<AnchorPoint> TempAnchorPointsList = new List<AnchorPoint>();
        List<AnchorPoint> AnchorPointList = new List<AnchorPoint>();
        List<AnchorPoint> CustomAnchorPointsList = new List<AnchorPoint>();

        List<Point3D> TempBPPointsList = new List<Point3D>();
        List<Point3D> BPPointsList = new List<Point3D>();
        List<Point3D> CustomBPPoints = new List<Point3D>();

        List<Point3D> TempBMPointsList = new List<Point3D>();
        List<Point3D> BMPointsList = new List<Point3D>();

        List<AnchorPoint> anchorCoordinates = new List<AnchorPoint>();


        Point3D VirtualPointXPlus = new Point3D(0.0, 0.0, 0.0);
        Point3D VirtualPointXMinus = new Point3D(0.0, 0.0, 0.0);
        Point3D VirtualPointYPlus = new Point3D(0.0, 0.0, 0.0);
        Point3D VirtualPointYMinus = new Point3D(0.0, 0.0, 0.0);
        Point3D VirtualPointZPlus = new Point3D(0.0, 0.0, 0.0);
        Point3D VirtualPointZMinus = new Point3D(0.0, 0.0, 0.0);

        Point3D CalculatedOrigin = new Point3D(0.0, 0.0, 0.0);

        /// <summary>
        /// Each array runs from a point on one axis to the origin and back to the same point. The Y
        /// arm is 1.9 long, while the X and Z arms are 2.
        /// </summary>
        Point3D[] PointsX = { new Point3D(2, 0, 0), new Point3D(0, 0, 0), new Point3D(2, 0, 0) };
        Point3D[] PointsY = { new Point3D(0, 1.9, 0), new Point3D(0, 0, 0), new Point3D(0, 1.9, 0) };
        Point3D[] PointsZ = { new Point3D(0, 0, 2), new Point3D(0, 0, 0), new Point3D(0, 0, 2) };

        /// <summary>
        /// These arrays mirror PointsX, PointsY and PointsZ through the origin, pointing along the
        /// negative axes with the same arm lengths.
        /// </summary>
        Point3D[] RPointsX = { new Point3D(-2, 0, 0), new Point3D(0, 0, 0), new Point3D(-2, 0, 0) };
        Point3D[] RPointsY = { new Point3D(0, -1.9, 0), new Point3D(0, 0, 0), new Point3D(0, -1.9, 0) };
        Point3D[] RPointsZ = { new Point3D(0, 0, -2), new Point3D(0, 0, 0), new Point3D(0, 0, -2) };

        Point3D ProfileEccentricity = new Point3D(0.0, 0.0, 0.0);

        //Values from Presentation Properties
        double BPSize = 6.0;
        double CustomBPSize = 6.0;
        double CircularBPSize = 8.0;
        double CustomCircularBPSize = 8.0;
        /// <summary>
        /// Limits come in lower and upper pairs: 0.375 to 3.0 for BP thickness, 2.0 to 36.0 for BM
        /// thickness, and 3.0 to 12.0 for edges.
        /// </summary>
        double BPThicknessUpperLimit = 3.0;
        double BPThicknessLowerLimit = 0.375;
        double BMThicknessUpperLimit = 36.0;
        double BMThicknessLowerLimit = 2.0;
        double EdgeUpperLimit = 12.0;
        double EdgeLowerLimit = 3.0;
        double AnchorDiameter = 0.25;
        double ProfileThickness = 0.375;
        string shortTerm = string.Empty;
        string longTerm = string.Empty;
        string _edgeCxMinus = string.Empty;
        double EdgeLevy = 4.0;
        double AngleOfRotation = 90.0;
        double DimensionFontSize = 0.5;
        double AnchorEmbedmentDepth = 1.0;
        double BasePlateTop = 0.25;
        double AnchorSpacing = 5;
        double DefaultDimTextGap = 1.0;
        float LineThickness = 1.6f;

        /// <summary>
        /// Every view and edge flag starts as true.
        /// </summary>
        bool LoadOnce = true;
        bool IsActiveTransparent = true;
        bool IsActiveFront = true;
        bool IsActiveBack = true;
        bool IsActiveRight = true;
        bool IsActiveLeft = true;
        bool IsActiveToggle = true;
        bool IsActiveHeatMap = true;
        bool IsEdgeCxMinusInfinity = true;
        bool IsEdgeCxPlusInfinity = true;
        bool IsEdgeCyMinusInfinity = true;
        bool IsEdgeCyPlusInfinity = true;
        //Colors
        Color EdgeDimensionColor = Color.Black;
        Color PelratecBlackColor = Color.Black;
        Color ZeroForceColor = Color.Gray;
        /// <summary>
        /// The yellow color and the moment and force arrow colors all share the RGB value 255, 173,
        /// 51.
        /// </summary>
        Color PelratecYellowColor = Color.FromArgb(255, 173, 51);
        Color MomentArrowSymbolColor = Color.FromArgb(255, 173, 51);
        Color ForceArrowSymbolColor = Color.FromArgb(255, 173, 51);

        string AnchorShapeType = string.Empty;
        double VariationDept = 0.2;
        /// <summary>
        /// Field initializers run before the constructor body, so an exception while resolving this
        /// service is not caught by the constructor's try blocks.
        /// </summary>
        CBPGraphicsHelper ObjectCBPHelper = ServiceLocator.GetRequiredService<CBPGraphicsHelper>();
        double ScaleFactor = 1.0;
        double DimensionCorrectionFactor = 0.137;
        double DimensionCorrectionFactor2 = 2.0;
        float DimensionlineThickness = 1.65f;
        float arrowHeadSize = 0.8f;
        bool is3DRendered = true;
        private double DefaultEdgeWithZero = 1.0;

        string _plateStressModel = LocalizedText.PlateStressModel;
        
        /// <summary>
        /// Icons come in inactive and active pairs and are loaded once per control instance. The
        /// toggle buttons in AddCustomToolBarButtons take both images of a pair; toggleIcon has no
        /// active partner.
        /// </summary>
        BitmapImage homeIcon = BitmapImageCache.OptimizeImageForUIWithGenericPath("Toolbar_buttons/home.png");
        BitmapImage activeHomeIcon = BitmapImageCache.OptimizeImageForUIWithGenericPath("Toolbar_buttons/active_home.png");

        BitmapImage transparentIcon = BitmapImageCache.OptimizeImageForUI("transparent2.png");
        BitmapImage activeTransparentIcon = BitmapImageCache.OptimizeImageForUI("active_transparent2.png");

        BitmapImage showIcon = BitmapImageCache.OptimizeImageForUI("show.png");
        BitmapImage activeShowIcon = BitmapImageCache.OptimizeImageForUI("active_show.png");

        BitmapImage heatmapActiveIcon = BitmapImageCache.OptimizeImageForUI("active_calculator.png");
        BitmapImage heatmapInActiveIcon = BitmapImageCache.OptimizeImageForUI("calculator.png");

        BitmapImage toggleIcon = BitmapImageCache.OptimizeImageForUI("toggle.png");
        CBPLayoutViewModel cBPLayoutViewModel = new CBPLayoutViewModel();

        /// <summary>
        /// Setup order matters here. Materials are added and the toolbar is built only after
        /// CreateControl and the render settings, and the message handlers are registered last. An
        /// Eyeshot failure is only logged, while any other failure is logged and also shown in a
        /// message box.
        /// </summary>
        public CBP_Layout(DALRONO.TORMEREX.Logging.Interfaces.IApplicationLogger logger)
        {
            try
            {
                InitializeComponent();
                this.applicationLogger = logger;
                Globals.Default.Check3DHit = false;
                // The renderer settings have their own try block, so an Eyeshot failure here is
                // logged and the rest of the viewport setup still runs.
                try
                {
                    ViewportLayout_CBP.Renderer = rendererType.Optimized;
                    // Whether hardware acceleration is requested comes from the user setting
                    // IsHardwareAccelarationEnable.
                    ViewportLayout_CBP.AskForHardwareAcceleration = DALRONO.TORMEREX.UIPresentation.Properties.Settings.Default.IsHardwareAccelarationEnable;
                }
                catch (devDept.EyeshotException ex)
                {
                    applicationLogger.ErrorAsync("Error in ForceHardwareAcceleration AskForDirect3DLevel9_3 AskForHardwareAcceleration ", ex);
                }

                // Starts from an empty scene with no interactive action mode before the control is
                // created.
                ViewportLayout_CBP.Entities.Clear();
                ViewportLayout_CBP.ActionMode = actionType.None;
                ViewportLayout_CBP.CreateControl();
                // Shadows, edges and silhouettes are all turned off in rendered mode.
                ViewportLayout_CBP.Rendered.ShadowMode = shadowType.None;
                ViewportLayout_CBP.Rendered.ShowEdges = false;
                ViewportLayout_CBP.Rendered.SilhouettesDrawingMode = silhouettesDrawingType.None;
                // The grid sizes and steps itself automatically, starting from a step of 5 with at
                // most 40 lines.
                ViewportLayout_CBP.ActiveViewport.Grid.AutoSize = true;
                ViewportLayout_CBP.ActiveViewport.Grid.AutoStep = true;
                ViewportLayout_CBP.ActiveViewport.Grid.Step = 5;
                ViewportLayout_CBP.ActiveViewport.Grid.MaxNumberOfLines = 40;
                ViewportLayout_CBP.Rendered.PlanarReflections = true;//Performance

                applicationLogger.InfoAsync("Active Display Adapter Name " + ViewportLayout_CBP.RendererName);
                // The token is "CBPLayoutViewModel" followed by a number from 1 to 9, since the
                // upper bound of Random.Next is exclusive. This means two instances can end up
                // with different tokens for this channel.
                Messenger.Default.Register<eActive2DModule>("CBPLayoutViewModel" + new Random().Next(1, 10),OnReceiveCBP2DLayoutData);
                // Registers this instance as the recipient for CBPLayoutViewModel messages.
                Messenger.Default.Register<CBPLayoutViewModel>(this, On_CBP_LayoutViewModel);

                AddMaterials(ViewportLayout_CBP);

                //Disable rectanle zoom when Ctrl key is pressed
                ViewportLayout_CBP.ActiveViewport.Pan.MouseButton = new devDept.Eyeshot.Control.MouseButton(mouseButtonsZPR.Middle, modifierKeys.None);
                // Panning is bound to the middle mouse button and rotation to the right button,
                // both with no modifier key.
                ViewportLayout_CBP.ActiveViewport.Rotate.MouseButton = new devDept.Eyeshot.Control.MouseButton(mouseButtonsZPR.Right, modifierKeys.None);

                //Disable keypress event for the vieport for avoiding issue of 
                // App stops responding when you press Ctrl + A unless you press a second time

                ViewportLayout_CBP.ShortcutKeys.SelectAll = System.Windows.Forms.Keys.None;
                ViewportLayout_CBP.ShortcutKeys.InvertSelection = System.Windows.Forms.Keys.None;
                ViewportLayout_CBP.ShortcutKeys.DeleteSelection = System.Windows.Forms.Keys.None;
                ViewportLayout_CBP.ShortcutKeys.CopySelection = System.Windows.Forms.Keys.None;
                ViewportLayout_CBP.ShortcutKeys.PasteSelection = System.Windows.Forms.Keys.None;
                ViewportLayout_CBP.ShortcutKeys.CutSelection = System.Windows.Forms.Keys.None;
                ViewportLayout_CBP.ShortcutKeys.GroupSelection = System.Windows.Forms.Keys.None;
                ViewportLayout_CBP.ShortcutKeys.UngroupSelection = System.Windows.Forms.Keys.None;

                // The toolbar is built here, after the viewport exists. Its button order fixes the
                // indices that OnVauesReceived uses later.
                AddCustomToolBarButtons();

                // Each channel is unregistered with the same pair of names it is then registered
                // with, so an earlier entry under those names is removed before the new handler is
                // added.
                Messenger.Default.Unregister("InitialValuesOnCBPLoad","InitialValuesOnCBPLoad");
                Messenger.Default.Register<ValuesTo3D>("InitialValuesOnCBPLoad", OnInitialValuesTo3DReceived,"InitialValuesOnCBPLoad");

                Messenger.Default.Unregister("ShowOrHidePopupOnCBPLoad", "ShowOrHidePopupOnCBPLoaded");
                Messenger.Default.Register<bool>("ShowOrHidePopupOnCBPLoad", ShowOrHidePopup, "ShowOrHidePopupOnCBPLoaded");

                Messenger.Default.Unregister("ValidationForUi", "ValidationForUiComplete");
                Messenger.Default.Register<PresentationProperties>("ValidationForUi", TriggerValidationForUI, "ValidationForUiComplete");

                // Three separate channels carry heat map enable or disable flags, for GS, SD and
                // calculation hard stop, and each has its own handler.
                Messenger.Default.Unregister("HeatMapEnableDisableGS", "HeatMapDisableGS");
                Messenger.Default.Register<bool>("HeatMapEnableDisableGS", OnHeatMapEnableGS, "HeatMapDisableGS");

                Messenger.Default.Unregister("HeatMapEnableDisableSD", "HeatMapDisableSD");
                Messenger.Default.Register<bool>("HeatMapEnableDisableSD", OnHeatMapEnableSD, "HeatMapDisableSD");

                Messenger.Default.Unregister("HeatMapEnableDisableCalcHardStop", "HeatMapDisableCalcHardStop");
                Messenger.Default.Register<bool>("HeatMapEnableDisableCalcHardStop", OnHeatMapEnableOnCalculationHardStop, "HeatMapDisableCalcHardStop");

                // A unit switch sends a bool on this channel, which rebuilds the model through
                // Initilize3DModel.
                Messenger.Default.Unregister("Initilize3DModelByUnitSwitch","Call3DDataRender");
                Messenger.Default.Register<bool>("Initilize3DModelByUnitSwitch", Initilize3DModel,"Call3DDataRender");

            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function CBP_Layout(): ", ex);
            }
            catch (Exception ex)
            {
                // This uses the logger parameter rather than the field, so logging still works if
                // the failure happened before applicationLogger was assigned.
                logger.ErrorAsync("CBP - Error in function CBP_Layout(): ", ex);
                _ = WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }

        #region Toolbar Interactions
        /// <summary>
        /// Keeps the first four built-in buttons (indices 0 to 3) and appends eight custom buttons
        /// at indices 4 to 11. OnVauesReceived addresses the stress button by index 10, so
        /// inserting or reordering buttons here shifts that index.
        /// </summary>
        void AddCustomToolBarButtons()
        {
            try
            {

                    // The built-in buttons are read by position, which assumes the default toolbar
                    // has at least four buttons.
                    List<ToolBarButton> bList = new List<ToolBarButton>(new ToolBarButton[]
                {
                           ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[0],
                           ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[1],
                           ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[2],
                           ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[3],
                });

                    // For the toggle buttons, the active icon is passed as both trailing images,
                    // so the pressed look uses the active icon.
                    bList.Add(new ToolBarButton(transparentIcon, "transparent", "Transparent View", ToolBarButton.styleType.ToggleButton, true, true, activeTransparentIcon, activeTransparentIcon));//4

                    BitmapImage bottomReverseImage = BitmapImageCache.OptimizeImageForUI("bottom_reverse.png");
                    bList.Add(new ToolBarButton( bottomReverseImage, "FrontViewButton", "Front View", ToolBarButton.styleType.ToggleButton, true));//5

                    BitmapImage leftReverseImage = BitmapImageCache.OptimizeImageForUI("left_reverse.png");
                    bList.Add(new ToolBarButton( leftReverseImage, "LeftViewButton", "Left View", ToolBarButton.styleType.ToggleButton, true));//6

                    BitmapImage rightReverseImage = BitmapImageCache.OptimizeImageForUI("right_reverse.png");
                    bList.Add(new ToolBarButton( rightReverseImage, "RightViewButton", "Right View", ToolBarButton.styleType.ToggleButton, true));//7

                    BitmapImage topReverseImage = BitmapImageCache.OptimizeImageForUI("top_reverse.png");
                    // The name and the tooltip are kept as given. This button is one of the four
                    // view buttons that are hidden below.
                    bList.Add(new ToolBarButton( topReverseImage, "TopViewButton", "Back View", ToolBarButton.styleType.ToggleButton, true));//8

                    bList.Add(new ToolBarButton( showIcon, "AutohideButton", "Show or Hide Dimensions", ToolBarButton.styleType.ToggleButton, true, true, activeShowIcon, activeShowIcon));//9
                    // The tooltip is the localized PlateStressModel text from the statically
                    // imported LocalizedTexts. This button ends up at index 10.
                    bList.Add(new ToolBarButton( heatmapInActiveIcon, "StressAnalyzer", PlateStressModel, ToolBarButton.styleType.ToggleButton, true, true, heatmapActiveIcon, heatmapActiveIcon));//10
                    bList.Add(new ToolBarButton( toggleIcon, "ToggleButton", "Toggle", ToolBarButton.styleType.ToggleButton, true));//11

                // The whole button list is replaced at once, so the indices below refer to the new
                // list.
                ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons = new ToolBarButtonList(ViewportLayout_CBP.ActiveViewport.ToolBar, bList);
                ViewportLayout_CBP.ButtonStyle.Size = 25;

                // Hides built-in button 1 and the front, left, right and back view buttons
                // (indices 5 to 8). The transparent, dimensions, stress and toggle buttons stay
                // visible.
                ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[1].Visible = false;
                ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[5].Visible = false;
                ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[6].Visible = false;
                ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[7].Visible = false;
                ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[8].Visible = false;
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function AddCustomToolBarButtons(): ", ex);

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function AddCustomToolBarButtons(): ", ex);
            }
        }

        #endregion

        /// <summary>
        /// The message is ignored unless the selected preset is CbpPreset or SingleBilt. Otherwise
        /// the work is marshalled synchronously onto the UI thread.
        /// </summary>
        private void OnInitialValuesTo3DReceived(ValuesTo3D obj)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.CbpPreset || Globals.Default.SelectedDesignPreset == DesignPresets.SingleBilt)
                {
                    Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                    {
                        // The values are stored before the call, so _valuesTo3D is already set
                        // when the AllProperty initialization runs.
                        _valuesTo3D = obj;
                        OnVauesReceived(CBPProperties.AllProperty);
                    }));
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function OnInitialValuesTo3DReceived(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function OnInitialValuesTo3DReceived(): ", ex);
            }
        }

        /// <summary>
        /// AllProperty runs first-use initialization, and any other property runs later-use
        /// initialization for that property. Both then apply FEA gating to toolbar button 10.
        /// Exceptions thrown inside the dispatched delegate come back through Dispatcher.Invoke and
        /// are caught below.
        /// </summary>
        public void OnVauesReceived(CBPProperties prop)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.CbpPreset || Globals.Default.SelectedDesignPreset == DesignPresets.SingleBilt)
                {
                    Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                    {
                        if (prop == CBPProperties.AllProperty)
                        {
                            Initialize3DObjectForFirstUse();

                            // Gating only applies when the FEAEnabled app setting is exactly
                            // "true". A missing setting reads as null, and then the button is left
                            // unchanged.
                            if (ConfigurationManager.AppSettings["FEAEnabled"] == "true")
                            {
                                // The null-conditional makes a null shape compare as not equal to
                                // "None". For example, with no shape selected, the code still goes
                                // on to the disable checks.
                                if (DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape?.EngName != "None")
                                {
                                    if (DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedProfileType?.EngName != "None")
                                    {
                                        // On the first-use path, the button is only ever disabled
                                        // and Invalid sent. This path never enables the button or
                                        // sends Valid.
                                        if (IsHeatMapButtonDisableProfileOverLap ||
                                            IsHeatMapButtonDisableProfileToPlate ||
                                            IsHeatMapButtonDisablePlateToBM ||
                                            IsHeatMapButtonDisableBasePlateThickness ||
                                            IsHeatMapButtonDisableGS ||
                                            IsHeatMapButtonDisableSD ||
                                            IsHeatMapButtonDisableBPMinAngle ||
                                            IsHeatMapButtonDisableHardStop)
                                        {
                                            // Index 10 is the stress button added in
                                            // AddCustomToolBarButtons.
                                            ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[10].Enabled = false;
                                            Messenger.Default.Send<FEAStatus>(FEAStatus.Invalid, "OptimizedThickness");
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            Initialize3DObjectForSubSequentUse(prop);
                            if (ConfigurationManager.AppSettings["FEAEnabled"] == "true")
                            {
                                if (DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape?.EngName != "None")
                                {
                                    if (DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedProfileType?.EngName != "None")
                                    {
                                        // Later updates also check force resolution. With a null
                                        // force object, force?.IsForceResolved is null, and null
                                        // == false evaluates to false, so a missing force does not
                                        // disable the button.
                                        if (IsHeatMapButtonDisableProfileOverLap ||
                                            IsHeatMapButtonDisableProfileToPlate ||
                                            IsHeatMapButtonDisablePlateToBM ||
                                            IsHeatMapButtonDisableBasePlateThickness ||
                                            IsHeatMapButtonDisableGS ||
                                            IsHeatMapButtonDisableSD ||
                                            IsHeatMapButtonDisableBPMinAngle ||
                                            IsHeatMapButtonDisableHardStop ||
                                            DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.force?.IsForceResolved == false)
                                        {
                                            ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[10].Enabled = false;
                                            Messenger.Default.Send<FEAStatus>(FEAStatus.Invalid, "OptimizedThickness");
                                            // Returning here skips the enable-and-Valid step
                                            // below.
                                            return;
                                        }
                                    }
                                }

                                // This is reached when no disable condition holds, and also
                                // whenever the plate shape or profile type is "None", because
                                // those branches skip the checks. For example, with shape "None"
                                // the button is enabled and Valid is sent.
                                ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[10].Enabled = true;
                                Messenger.Default.Send<FEAStatus>(FEAStatus.Valid, "OptimizedThickness");
                            }
                        }
                    }));
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function OnVauesReceived(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function OnVauesReceived(): ", ex);
            }
        }
    }
}
