/*
 * Sets up the 3D viewport for a masonry wall layout. The constructor configures rendering, a fixed
 * grid, mouse and shortcut behaviour and a custom toolbar, then subscribes to messenger
 * notifications that later drive the model. The initial-values handler runs on the UI thread: it
 * stores the received values, clears the custom plate point sets, fills in default anchor spacings
 * and rebuilds through the physical-properties path while a loading flag is raised. The many
 * fields hold geometry defaults, drawing colours, icons and entity lists shared with the rest of
 * this partial class.
 */
using devDept;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Nodes;
using devDept.Geometry;
using devDept.Graphics;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.ViewModel;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using DesignCalculations = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using Color = System.Drawing.Color;
using Keys = System.Windows.Forms.Keys;
using MouseButton = devDept.Eyeshot.Control.MouseButton;
using Label = devDept.Eyeshot.Control.Labels.Label;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry;
using System.Xml.Linq;
using DALRONO.TORMEREX.UIPresentation.Utility;
using JointCoordinates = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.JointCoordinates;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    #region Public Class
    /// <summary>
    /// Interaction logic for CMUWall_Layout.xaml
    /// </summary>
    public partial class CMUWall_Layout : UserControl
    {
        #region Private Variables
        private DynamicUnitsConversions uc = new DynamicUnitsConversions(); //Created for converting BP Sizes of anchor holes and profile - unit switch
        /// <summary>
        /// The progress window instance exists from construction, so code that shows or closes it
        /// never sees a null reference.
        /// </summary>
        private Window LoadingProgressBar = new Window();
        /// <summary>
        /// The two planes have the same axes in swapped order, which lets the same drawing code lay
        /// geometry out either unrotated or rotated.
        /// </summary>
        private Plane BasePlane = Plane.YX;
        private Plane RotateBasePlane = Plane.XY;
        /// <summary>
        /// Entities and labels added to the viewport are also tracked here, so a later clear can
        /// remove exactly what was drawn rather than scanning the whole scene.
        /// </summary>
        private List<Entity> GraphicalEntityList = new List<Entity>();
        private List<TextOnly> GraphicalLabelList = new List<TextOnly>();//Used to make label off after symbol clear
        private List<Entity> AxisForceMomentEntityList = new List<Entity>();//In the forces entities are coming here and clear...
        private List<Label> AxisForceMomentLabelList = new List<Label>();//to clear the label if value is zero for respective forces
        private List<AnchorPoint> TempAnchorPointsList = new List<AnchorPoint>();//Present stored anchor points
        private List<AnchorPoint> TempAnchorsList = new List<AnchorPoint>();//Present stored anchor points
        private List<AnchorPoint> CustomAnchorPointsList = new List<AnchorPoint>();
        /// <summary>
        /// The plate point sets come in working ("Temp"), applied and custom variants, so edited
        /// coordinates can be held apart from the ones currently shown.
        /// </summary>
        private List<Point3D> TempBPPointsList = new List<Point3D>();
        private List<Point3D> BPPointsList = new List<Point3D>();
        private List<Point3D> CustomBPPoints = new List<Point3D>();
        private List<Point3D> TempBMPointsList = new List<Point3D>();
        private List<Point3D> BMPointsList = new List<Point3D>();
        private List<AnchorPoint> anchorCoordinates = new List<AnchorPoint>();
        //Update these values when change in the UI basing on the values
        private double BPSize = 8;
        private double CustomBPSize = 8;
        private double WebT = 0.75;
        private double FaceShellT = 1.25;
        private double earL = 0.5;
        private double cornerR = 0.625;
        /// <summary>
        /// These are the allowed thickness and edge ranges as lower and upper pairs: plate 0.25 to
        /// 2, the BM value 2 to 36, edge 3 to 150.
        /// </summary>
        private double BPThicknessUpperLimit = 2;
        private double BPThicknessLowerLimit = 0.25;
        private double BMThicknessUpperLimit = 36;
        private double BMThicknessLowerLimit = 2;
        //LevyLimit
        private double EdgeUpperLimit = 150;
        private double EdgeLowerLimit = 3;
        /// <summary>
        /// The field is readonly, so the per-anchor result of layer count and cell hit lives as
        /// long as the control; entries must be removed explicitly when anchors change.
        /// </summary>
        private readonly Dictionary<AnchorPoint, (int Layers, bool CellHit)> _anchorOverlapCache = new();
        private double AnchorDiameter = 0.25;
        private double ProfileThickness = 0.375;
        private string shortTerm = string.Empty;
        private string longTerm = string.Empty;
        private string _edgeCxMinus = string.Empty;
        private string _edgeCxPlus = string.Empty;
        private string _edgeCyMinus = string.Empty;
        private string _edgeCyPlus = string.Empty;
        /// <summary>
        /// These two edge values start at 16 and 20 and are independent of the default edge
        /// distance of 1.5 further down.
        /// </summary>
        private double EdgeXLevy = 16;
        private double EdgeYLevy = 20;
        private double AngleOfRotation = 90;
        private double AngleOfRotationForProfile = 90;
        private double DimensionFontSize = 0.5;
        /// <summary>
        /// The six virtual points all start at the origin and only become meaningful once geometry
        /// has been computed.
        /// </summary>
        private Point3D VirtualPointXPlus = new Point3D(0, 0, 0);
        private Point3D VirtualPointXMinus = new Point3D(0, 0, 0);
        private Point3D VirtualPointYPlus = new Point3D(0, 0, 0);
        private Point3D VirtualPointYMinus = new Point3D(0, 0, 0);
        private Point3D VirtualPointZPlus = new Point3D(0, 0, 0);
        private Point3D VirtualPointZMinus = new Point3D(0, 0, 0);
        private Point3D CalculatedOrigin = new Point3D(0, 0, 0);
        private double AnchorEmbedmentDepth = 1;
        private double BasePlateTop = 0.25;
        private double AnchorXSpacing = 5; //5 inches is the default X spacing
        private double AnchorYSpacing = 5; //5 inches is the default Y spacing
        private double DefaultDimTextGap = 1;
        private float LineThickness = 1.6F;
        /// <summary>
        /// Each axis set is a three-point path from the tip to the origin and back, so the first
        /// and last points are equal. The Y tip sits at 1.9 rather than 2.
        /// </summary>
        private Point3D[] PointsX = new Point3D[]
        {
            new Point3D(2,0,0),
            new Point3D(0,0,0),
            new Point3D(2,0,0)
        };
        private Point3D[] PointsY = new Point3D[]
        {
            new Point3D(0,1.9,0),
            new Point3D(0,0,0),
            new Point3D(0,1.9,0)
        };
        private Point3D[] PointsZ = new Point3D[]
        {
            new Point3D(0,0,2),
            new Point3D(0,0,0),
            new Point3D(0,0,2)
        };
        /// <summary>
        /// These mirror the axis sets above with negated coordinates, giving the same three-point
        /// paths pointing the opposite way.
        /// </summary>
        private Point3D[] RPointsX = new Point3D[]
        {
            new Point3D(-2,0,0),
            new Point3D(0,0,0),
            new Point3D(-2,0,0)
        };
        private Point3D[] RPointsY = new Point3D[]
        {
            new Point3D(0,-1.9,0),
            new Point3D(0,0,0),
            new Point3D(0,-1.9,0)
        };
        private Point3D[] RPointsZ = new Point3D[]
        {
            new Point3D(0,0,-2),
            new Point3D(0,0,0),
            new Point3D(0,0,-2)
        };
        /// <summary>
        /// All display toggles start true, so the first render shows the transparent, face,
        /// heat-map and toggle states as active.
        /// </summary>
        private bool LoadOnce = true;
        private bool IsActiveTransparent = true;
        private Point3D ProfileEccentricity = new Point3D(0, 0, 0);
        private bool IsActiveFront = true;
        private bool IsActiveBack = true;
        private bool IsActiveRight = true;
        private bool IsActiveLeft = true;
        private bool IsActiveToggle = true;
        private bool IsActiveHeatMap = true;
        /// <summary>
        /// The edge "infinity" flags start true, so an edge counts as unbounded until received
        /// values say otherwise.
        /// </summary>
        private bool IsEdgeCxMinusInfinity = true;
        private bool IsEdgeCyMinusInfinity = true;
        private bool IsEdgeCyPlusInfinity = true;
        private Color EdgeDimensionColor = Color.Black;
        private Color PelratecBlackColor = Color.Black;
        private Color ZeroForceColor = Color.Gray;
        /// <summary>
        /// The two arrow colours share this RGB value with the yellow colour; changing one does not
        /// change the others.
        /// </summary>
        private Color PelratecYellowColor = Color.FromArgb(255, 173, 51);
        private Color MomentArrowSymbolColor = Color.FromArgb(255, 173, 51);
        private Color ForceArrowSymbolColor = Color.FromArgb(255, 173, 51);
        private string SelectedAnchorPatternName = string.Empty;
        private string AnchorShapeType = string.Empty;
        private Point3D plateOffset = new Point3D();
        private List<Mesh> rightGroutMeshes = new();
        private List<Mesh> leftGroutMeshes = new();
        private Point3D ptPlateCentroidTranslation = new Point3D();
        private Point2D ptAnchorPlateCentroid = new Point2D();
        private bool IsMasonryGrouting = true;
        private bool _showCmu = true;
        private bool _showGrouting = true;
        private bool _showJoints = true;
        /// <summary>
        /// This is read once when the field initialises. A missing "Environment" key yields null,
        /// which compares false, so the QA-only toolbar buttons are left out.
        /// </summary>
        private bool IsQAEnvironment = ConfigurationManager.AppSettings["Environment"] == "DDAQA";

        /// <summary>
        /// The icons are loaded in field initialisers, which run before the constructor body, so
        /// they are ready when the toolbar is built. Each feature has a normal and an active image.
        /// </summary>
        private BitmapImage homeIcon = BitmapImageCache.OptimizeImageForUIWithGenericPath("Toolbar_buttons/home.png");
        private BitmapImage activeHomeIcon = BitmapImageCache.OptimizeImageForUIWithGenericPath("Toolbar_buttons/active_home.png");
        private BitmapImage transparentIcon = BitmapImageCache.OptimizeImageForUI("transparent2.png");
        private BitmapImage activeTransparentIcon = BitmapImageCache.OptimizeImageForUI("active_transparent2.png");
        private BitmapImage showIcon = BitmapImageCache.OptimizeImageForUI("show.png");
        private BitmapImage activeShowIcon = BitmapImageCache.OptimizeImageForUI("active_show.png");
        private BitmapImage toggleIcon = BitmapImageCache.OptimizeImageForUI("toggle.png");
        private BitmapImage activeCmuToggleIcon = BitmapImageCache.OptimizeImageForUI("cmu_show.png");
        private BitmapImage activeJointToggleIcon = BitmapImageCache.OptimizeImageForUI("joint_show.png");
        private BitmapImage activeGroutingToggleIcon = BitmapImageCache.OptimizeImageForUI("grouting_show.png");
        private BitmapImage cmuToggleIcon = BitmapImageCache.OptimizeImageForUI("cmu_hide.png");
        private BitmapImage jointToggleIcon = BitmapImageCache.OptimizeImageForUI("joint_hide.png");
        private BitmapImage groutingToggleIcon = BitmapImageCache.OptimizeImageForUI("grouting_hide.png");

        /// <summary>
        /// Block length, width and height are each 0.375 short of 16, 12 and 8, which matches the
        /// joint height below, so a block plus one joint lands on a whole-number module.
        /// </summary>
        private double BlockL = 15.625;
        private double BlockW = 11.625;
        private double BlockH = 7.625;
        private double JointH = 0.375;
        private readonly Color BlockColor = Color.FromArgb(180, 180, 180);
        private readonly Color GroutColor = Color.DarkGray;
        private readonly Color MortarColor = Color.DarkGray;
        private Point3D _centeredWallInsertionPoint = new Point3D(0, 0, 0);
        /// <summary>
        /// This small tolerance is for comparing computed doubles instead of testing exact
        /// equality.
        /// </summary>
        private double deviation = 0.0001;
        private double AnchorSpacingDimValue = 5;
        /// <summary>
        /// The scale factor multiplies the viewport font size in the constructor, giving 0.9 × 1 =
        /// 0.9 at the default.
        /// </summary>
        private double ScaleFactor = 1;
        private double DimensionCorrectionFactor = 0.137;
        private double DimensionCorrectionFactor2 = 2.0;
        private float DimensionlineThickness = 1.65f;
        private float arrowHeadSize = 0.8f;
        private bool is3DRendered = true;
        private double DefaultEdgeWithZero = 1;
        private double EdgeLeftBondLimit = 16;
        private double EdgeRightBondLimit = 16;
        // Default edge distance (inches)
        private double DefaultEdgeVal = 1.5;
        private List<AnchorPoint> AnchorPointList = new();
        /// <summary>
        /// A single named block instance is kept for the wall geometry, so it can be reused across
        /// rebuilds instead of created once per render.
        /// </summary>
        private devDept.Eyeshot.Entities.Block wallBlock = new devDept.Eyeshot.Entities.Block("CenteredWall");
        /// <summary>
        /// This keeps each solid's color, color method, selectability and material so they can be
        /// put back after they are changed for display.
        /// </summary>
        private Dictionary<Solid, (Color Color, colorMethodType ColorMethod, bool Selectable, string MaterialName)> _originalSolidState =
        new Dictionary<Solid, (Color, colorMethodType, bool, string)>();

        #endregion
        /// <summary>
        /// The localized text is captured when the control is constructed, so a later language
        /// change does not update this field.
        /// </summary>
        private string _plateStressModel = LocalizedText.PlateStressModel;
        private List<JointCoordinates> JointCoordinates = new List<JointCoordinates>();
        /// <summary>
        /// The view model is created with the control, independent of any view model supplied
        /// through a DataContext.
        /// </summary>
        private CMUWallLayoutViewModel CMUWallLayoutViewModel = new CMUWallLayoutViewModel();
        #region Initializing Component

        /// <summary>
        /// Initialize window with property values
        /// </summary>
        public CMUWall_Layout(IApplicationLogger logger)
        {
            // The outer try keeps construction from throwing. Eyeshot failures are only logged,
            // while any other failure is logged and also shown to the user in a message box.
            try
            {
                InitializeComponent();
                applicationLogger = logger;
                // The 3D hit check is reset globally each time a new layout control is built.
                Globals.Default.Check3DHit = false;
                // Renderer setup has its own try, so an Eyeshot failure here is logged and the
                // rest of the viewport setup still runs.
                try
                {
                    ViewportLayout_CMUWall.Renderer = rendererType.OpenGL;
                    // Hardware acceleration follows a user setting instead of being forced on.
                    ViewportLayout_CMUWall.AskForHardwareAcceleration = Properties.Settings.Default.IsHardwareAccelarationEnable;
                }
                catch (EyeshotException exp)
                {
                    applicationLogger.ErrorAsync("Error in ForceHardwareAcceleration AskForDirect3DLevel9_3 AskForHardwareAcceleration ", exp);
                }

                ClearEntities();
                ViewportLayout_CMUWall.ActionMode = actionType.ZoomWindow;
                // The underlying control is created before the Rendered and grid settings below
                // are applied to it.
                ViewportLayout_CMUWall.CreateControl();
                ViewportLayout_CMUWall.Rendered.ShadowMode = shadowType.None;
                ViewportLayout_CMUWall.Rendered.ShowEdges = false;
                ViewportLayout_CMUWall.Rendered.SilhouettesDrawingMode = silhouettesDrawingType.None;
                // == Lock the viewport to use a fixed grid for masonry (CMU Wall) ==
                // This avoids auto-resizing when model changes.
                ConfigureMasonryFixedGrid();
                // Grid AlwaysBehind is also set inside ConfigureMasonryFixedGrid; setting it again
                // here leaves the result unchanged.
                ViewportLayout_CMUWall.Rendered.PlanarReflections = true;
                ViewportLayout_CMUWall.ActiveViewport.Grid.AlwaysBehind = true;
                applicationLogger.InfoAsync("Active Display Adapter Name " + ViewportLayout_CMUWall.RendererName);
                // The token gets a suffix from Random.Next(1, 10), which is a value from 1 to 9,
                // so it matches only a sender that uses that exact token.
                Messenger.Default.Register<eActive2DModule>("CMUWallLayoutViewModel" + new Random().Next(1, 10), OnReceiveCMUWall2DLayoutData);
                // This subscription is keyed on the control instance itself, not on a string
                // token.
                Messenger.Default.Register<CMUWallValuesTo3D>(this, On_CMUWall_LayoutViewModel);
                // Materials are added before any geometry is built, so solids that use them by
                // name can find them.
                AddMaterials(ViewportLayout_CMUWall);
                // Middle-button drag pans and right-button drag rotates, leaving the left button
                // for the zoom-window action mode set earlier.
                ViewportLayout_CMUWall.ActiveViewport.Pan.MouseButton = new MouseButton(mouseButtonsZPR.Middle);
                ViewportLayout_CMUWall.ActiveViewport.Rotate.MouseButton = new MouseButton(mouseButtonsZPR.Right);
                // below settings are added to avoid Hotkeys in Eyeshot Control
                ViewportLayout_CMUWall.ShortcutKeys.SelectAll = Keys.None;
                ViewportLayout_CMUWall.ShortcutKeys.InvertSelection = Keys.None;
                ViewportLayout_CMUWall.ShortcutKeys.DeleteSelection = Keys.None;
                ViewportLayout_CMUWall.ShortcutKeys.CopySelection = Keys.None;
                ViewportLayout_CMUWall.ShortcutKeys.PasteSelection = Keys.None;
                ViewportLayout_CMUWall.ShortcutKeys.CutSelection = Keys.None;
                ViewportLayout_CMUWall.ShortcutKeys.GroupSelection = Keys.None;
                ViewportLayout_CMUWall.ShortcutKeys.UngroupSelection = Keys.None;
                ViewportLayout_CMUWall.FontFamily = new System.Windows.Media.FontFamily("Arial");
                ViewportLayout_CMUWall.FontSize = 0.9 * ScaleFactor;
                // The toolbar is built after the viewport exists, because it copies the viewport's
                // default buttons by index.
                AddCustomToolBarButtons();
                // Each string-token subscription is removed before it is registered, so building
                // the control again does not stack duplicate handlers on the same token and
                // context.
                Messenger.Default.Unregister("InitialValuesOnCMUWallLoad", "InitialValuesOnCMUWallLoad");
                Messenger.Default.Register<CMUWallValuesTo3D>("InitialValuesOnCMUWallLoad", OnInitialValuesTo3DReceived, "InitialValuesOnCMUWallLoad");
                // The main window's mouse-up closes the popups of every 3D view under the one context.
                Messenger.Default.Unregister("ShowOrHidePopupOnCMUWallLoad", "ShowOrHidePopupOnCBPLoaded");
                // The unregister call just above uses the same token and context strings as this
                // registration, which is what lets it remove the earlier handler.
                Messenger.Default.Register<bool>("ShowOrHidePopupOnCMUWallLoad", ShowOrHidePopup, "ShowOrHidePopupOnCBPLoaded");
                Messenger.Default.Unregister("Initilize3DMasonryModelByUnitSwitch", "Call3DDataRender");
                // A unit switch published on this token rebuilds the 3D masonry model through
                // InitilizeMasonry3DModel.
                Messenger.Default.Register<bool>("Initilize3DMasonryModelByUnitSwitch", InitilizeMasonry3DModel, "Call3DDataRender");
            }
            catch (EyeshotException exp)
            {
                applicationLogger.ErrorAsync("Eyeshot : CMUWall - Error in function CMUWall_Layout(): ", exp);
            }
            catch (Exception ex)
            {
                // This uses the constructor parameter instead of the field, so logging still works
                // if the failure happened before the field was assigned.
                logger.ErrorAsync("CMUWall - Error in function CMUWall_Layout(): ", ex);
                WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError,
                    WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }


        /// <summary>
        /// Modifies the existing Eyeshot CMU Wall viewport so geometry uses a consistent fixed grid footprint.
        /// Unit switching re-following this step and lastly stick to 8x8 for stability.
        ///</summary>
        private void ConfigureMasonryFixedGrid()
        {
            try
            {
                // Unit switching: re-apply grid settings for consistent footprint (inch=12, mm=300), 8x8 block.
                int stepUnit = Globals.Default.ToCurrentDesignUnit == 1 ? 12 : 300;
                // With design unit 1 the step is 12 and the extent is 8 × 12 = 96, so the grid
                // spans −96 to 96 on X and Y. Any other unit gives a step of 300 and an extent of
                // 2400.
                int fixedExtent = 8 * stepUnit; // 8 blocks (8x8: 96 inch, 2400 mm)
                // Auto-size and auto-step are turned off, so the grid keeps this footprint and
                // spacing when the model changes size.
                ViewportLayout_CMUWall.ActiveViewport.Grid.AutoSize = false;
                ViewportLayout_CMUWall.ActiveViewport.Grid.AutoStep = false;
                ViewportLayout_CMUWall.ActiveViewport.Grid.Step = stepUnit;
                // Min and max are symmetric about the origin at Z = 0, giving 8 steps on each side
                // of it.
                ViewportLayout_CMUWall.ActiveViewport.Grid.Min = new Point3D(-fixedExtent, -fixedExtent, 0);
                ViewportLayout_CMUWall.ActiveViewport.Grid.Max = new Point3D(fixedExtent, fixedExtent, 0);
                ViewportLayout_CMUWall.ActiveViewport.Grid.Visible = true;
                ViewportLayout_CMUWall.ActiveViewport.Grid.AlwaysBehind = true;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function ConfigureMasonryFixedGrid(): ", ex);
            }
        }

        /// <summary>
        /// Add Buttons And Set Button Mode
        /// </summary>
        private void AddCustomToolBarButtons()
        {
            try
            {
                // Reading Buttons[0] to [3] assumes the default toolbar has at least four buttons;
                // with fewer, the catch below logs the error and the toolbar keeps its default
                // buttons.
                var toolbar = new List<ToolBarButton>
                {
                    ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[0],
                    ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[1],
                    ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[2],
                    ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[3]
                };

                // Check-style buttons stay pressed between clicks. The transparent and show
                // buttons also get an active icon for their pressed state.
                toolbar.Add(new ToolBarButton(transparentIcon, "transparent", "Transparent View",
                    ToolBarButton.styleType.Check, true, true, activeTransparentIcon, activeTransparentIcon));

                var frontViewIcon = BitmapImageCache.OptimizeImageForUI("bottom_reverse.png");
                toolbar.Add(new ToolBarButton(frontViewIcon, "FrontViewButton", "Front View", ToolBarButton.styleType.Check, true));

                var leftViewIcon = BitmapImageCache.OptimizeImageForUI("left_reverse.png");
                toolbar.Add(new ToolBarButton(leftViewIcon, "LeftViewButton", "Left View", ToolBarButton.styleType.Check, true));

                var rightViewIcon = BitmapImageCache.OptimizeImageForUI("right_reverse.png");
                toolbar.Add(new ToolBarButton(rightViewIcon, "RightViewButton", "Right View", ToolBarButton.styleType.Check, true));

                var topViewIcon = BitmapImageCache.OptimizeImageForUI("top_reverse.png");
                toolbar.Add(new ToolBarButton(topViewIcon, "TopViewButton", "Back View", ToolBarButton.styleType.Check, true));

                // The first ten buttons are four defaults, transparent, front, left, right, top
                // and auto-hide, at indices 0 to 9.
                toolbar.Add(new ToolBarButton(showIcon, "AutohideButton", "Show or Hide Dimensions", ToolBarButton.styleType.Check, true, true, activeShowIcon, activeShowIcon));

                // CMU/Joint/Grout toggles are shown only for QA environment
                if (IsQAEnvironment)
                {
                    // The QA toggles are plain buttons, not check buttons. Their first image is
                    // the "show" icon and the extra images are the "hide" icons.
                    toolbar.Add(new ToolBarButton(activeCmuToggleIcon, "ShowHideCMU", "Show or Hide CMU",
                        ToolBarButton.styleType.Button, true, true, cmuToggleIcon, cmuToggleIcon));
                    toolbar.Add(new ToolBarButton(activeGroutingToggleIcon, "ShowHideGrouting", "Show or Hide Grouting",
                        ToolBarButton.styleType.Button, true, true, groutingToggleIcon, groutingToggleIcon));
                    toolbar.Add(new ToolBarButton(activeJointToggleIcon, "ShowHideJoints", "Show or Hide Joints",
                        ToolBarButton.styleType.Button, true, true, jointToggleIcon, jointToggleIcon));
                }

                // The toggle button is always added last, at index 10 without the QA buttons and
                // at index 13 with them.
                toolbar.Add(new ToolBarButton(toggleIcon, "ToggleButton", "Toggle", ToolBarButton.styleType.Check, true));           
                // The whole list is replaced in one step, so the viewport shows only the buttons
                // added above.
                ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons = new ToolBarButtonList(ViewportLayout_CMUWall.ActiveViewport.ToolBar, toolbar);
                ViewportLayout_CMUWall.ButtonStyle.Size = 25;

                // Because the QA buttons are added after index 9, these indices hide the same
                // buttons in both cases: the second default button and the four view buttons.
                ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[1].Visible = false;
                ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[5].Visible = false;
                ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[6].Visible = false;
                ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[7].Visible = false;
                ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[8].Visible = false;
            }
            catch (EyeshotException exp)
            {
                applicationLogger.ErrorAsync("Eyeshot : CMUWall - Error in function AddCustomToolBarButtons(): ", exp);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function AddCustomToolBarButtons(): ", ex);
            }
        }

        /// <summary>
        /// Handle OnInitialValuesTo3DReceived event
        /// </summary>
        /// <param name="obj"></param>
        private void OnInitialValuesTo3DReceived(CMUWallValuesTo3D obj)
        {
            try
            {
                // Values are applied only while the CMU wall preset is selected; otherwise the
                // message is ignored.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.CMUWallDesign)
                {
                    // Dispatcher.Invoke runs the work synchronously on the UI thread, which the
                    // viewport requires. Exceptions from the delegate come back to this thread and
                    // reach the catch blocks below.
                    Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                    {
                        // All three custom plate point sets are cleared before the new values are
                        // stored.
                        _faceCustomBPPoints = null;
                        _topCustomBPPoints = null;
                        _endCustomBPPoints = null;
                        // The flag is raised for the duration of the rebuild, so code reached from
                        // OnVauesReceived can tell an initial load from a user edit.
                        _isLoadingInitialDesign = true;
                        _valuesTo3D = obj;
                        // A spacing of zero means no value was given and falls back to 8 in unit 1
                        // or 203.2 (8 × 25.4) otherwise. For example, X spacing 0 in unit 1
                        // becomes 8, while 6 stays 6.
                        AnchorXSpacing = _valuesTo3D.AnchorXSpacing != 0 ? _valuesTo3D.AnchorXSpacing : (Globals.Default.ToCurrentDesignUnit == 1 ? 8 : 203.2);
                        AnchorYSpacing = _valuesTo3D.AnchorYSpacing != 0 ? _valuesTo3D.AnchorYSpacing : (Globals.Default.ToCurrentDesignUnit == 1 ? 8 : 203.2);
                        try
                        {
                            OnVauesReceived(MasonryProperties.Physical);
                        }
                        finally
                        {
                            // The reset sits in finally, so the loading flag is cleared even if
                            // the rebuild throws.
                            _isLoadingInitialDesign = false;
                        }
                    }));
                }
            }
            catch (EyeshotException exp)
            {
                applicationLogger.ErrorAsync("Eyeshot : CMUWall - Error in function OnInitialValuesTo3DReceived(): ", exp);
            }
            catch (Exception exp)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function OnInitialValuesTo3DReceived(): ", exp);
            }
        }
        #endregion
    }
    #endregion
}
