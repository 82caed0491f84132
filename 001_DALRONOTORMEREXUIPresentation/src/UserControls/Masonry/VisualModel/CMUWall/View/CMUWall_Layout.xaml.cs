/*
 * Holds the state behind a CMU wall layout viewport drawn with Eyeshot: display colors, dimension
 * and label entities, plate, member and anchor meshes and regions, measured extents and many mode
 * flags that other parts of the class read and write. ResetDesignParameters returns that state to
 * defaults, picks inch or millimetre scaling from the current design unit, and reloads plate
 * corners and anchor points from the shared global layout data and the CMU wall business object.
 * Se3DConcreteSlab empties the scene, reattaches the toolbar click handlers and re-enables rotate
 * and zoom. Instance hands out one shared control, resolved from the service locator on first use
 * together with its CMUWallValuesTo3D helper.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using devDept;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.UIPresentation.Utility;
using DALRONO.TORMEREX.UIPresentation.ViewModels;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View;
using static DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.ViewModel.CMUWallLayoutViewModel;
using static DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.ViewModel.CMUWallValuesTo3D;
using Color = System.Drawing.Color;
using Line = devDept.Eyeshot.Entities.Line;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    using DesignUnit = DALRONO.TORMEREX.BusinessLogic.Codes.DesignUnit;
    /// <summary>
    /// Interaction logic for CMUWall_Layout.xaml
    /// </summary>
    
    public partial class CMUWall_Layout : UserControl
    {
        /// <summary>
        /// The Instance getter fills this right after resolving the control, so code that reaches
        /// the control through Instance finds it already set.
        /// </summary>
        public CMUWallValuesTo3D _valuesTo3D;
        bool IsAnchorSpacingChanged = false;
        public Color EquipmentColor
        {
            // Alpha 80 out of 255 makes this orange mostly see-through, so geometry behind it
            // stays visible.
            get { return Color.FromArgb(80, 255, 165, 0); }
        }
        public Color BlackColor
        {
            get { return Color.Black; }
        }
        public Color RedColor
        {
            get { return Color.Red; }
        }
        public Color GrayColor
        {
            get { return Color.Gray; }
        }
        public Color YellowColor
        {
            // The three-argument FromArgb overload gives a fully opaque colour; this amber tone is
            // what the property returns under the name YellowColor.
            get { return Color.FromArgb(255, 173, 51); }
        }
        /// <summary>
        /// Static backing field for Instance; it stays null until the first call to that getter and
        /// is then shared by every caller in the process.
        /// </summary>
        private static CMUWall_Layout CMUWallLayout = null;
        private bool isInputJsonLimitOverflow = false;

        public Mesh BasePlateOffsetRegion { get; set; } = null;
        /// <summary>
        /// Dropped to null by ResetDesignParameters instead of being cleared, so any caller still
        /// holding the old list keeps its contents.
        /// </summary>
        private ArrayList ArrLst = null;

        public IEnumerable<ICurve> basePlateOffsetEntity { get; set; } = null;

        public IEnumerable<ICurve> profileOffsetEntity { get; set; } = null;
        public IEnumerable<ICurve> basePlateOffsetForProfileExtend { get; set; } = null;
        public IEnumerable<ICurve> profileOffsetForProfileExtend { get; set; } = null;

        #region Global declarations
        /// <summary>
        /// The setter writes the backing field only when the new value differs, and the getter
        /// returns whatever was last stored.
        /// </summary>
        private string PlateStressModel
        {
            get
            {
                return _plateStressModel;
            }
            set
            {
                if (value != _plateStressModel)
                {
                    _plateStressModel = value;
                }
            }
        }
        /// <summary>
        /// Dimension references that ResetDesignParameters sets back to null; a null field means
        /// that dimension has not been created for the current layout.
        /// </summary>
        LinearDim SelectedDim = null;
        LinearDim BPVerticalDim = null, BPHorizontalDim = null, BPHeightDim = null, BMHeightDim = null;
        LinearDim CyMinusEdgeDim = null, CyPlusEdgeDim = null, CxMinusEdgeDim = null, CxPlusEdgeDim = null, XMinus_Anchor2Anchor_Dim = null, YPlus_Anchor2Anchor_Dim = null;
        LinearDim ProfileEccentricityHorizontalDim = null, ProfileEccentricityVerticalDim = null;
        LinearDim StandOffDimension = null;
        private LeaderAndText SelectedLabel = null;
        private TextOnly SelectedTextLabel = null;
        private Text SelectedText = null;
        TextOnly XPlusText, YPlusText, ZPlusText;
        private Text VirtualXPlus, VirtualXMinus, VirtualYPlus, VirtualYMinus, VirtualZPlus, VirtualZMinus;
        CMUWallLayoutViewModel CMUWall_Layout_ViewModel;
        /// <summary>
        /// Derived on every read, so it follows later changes to BlockL and JointH; for example
        /// BlockL 16 and JointH 0.375 give (16 − 0.375) / 2 = 7.8125.
        /// </summary>
        double HalfBlockL => (BlockL - JointH) / 2;
        LinearPath BMLinearPath = null;
        LinearPath BPLinearPath = null;

        AnchorPlateRegion BMRegion = null;
        Region BPRegion = null;

        private BaseMaterialType selectedType;

        Mesh BMMesh = null;
        Mesh BPMesh = null;
        /// <summary>
        /// Starts at the origin and is not touched by ResetDesignParameters, so a value set earlier
        /// survives a reset.
        /// </summary>
        Point3D _positionedBasePlateCentroid = new Point3D(0, 0, 0);
        Mesh ProfileMesh = null;
        Mesh BPMeshForValidation = null;
        Mesh GountPadMesh = null;
        Circle Anchor = null;
        Mesh LedgerMesh = null;
        double m_dXEccentricity = 0, m_dYEccentricity = 0;
        Region Nut = null;
        Circle Washer = null, SlottedWasher = null;
        Region SlottedNutAnchor = null;
        double NutHeight = 0, WasherOD = 0, WasherThickness = 0, WidthAcrossCorners = 0;
        /// <summary>
        /// Private scalar inputs that start at zero; none of them is reset by
        /// ResetDesignParameters.
        /// </summary>
        private double _basePlateThickness = 0, _strength = 0, _groutStrength = 0, _rotation = 0;
        double _mz = 0, _mx = 0, _my = 0;
        double _momentZAxis = 0, _momentXAxis = 0, _momentYAxis = 0, _loadReversalX = 0, _loadReversalY = 0, _sustainedLoadN = 0;
        Point3D _originalWallInsertPoint;
        double _coverBase = 0, _coverEdge = 0;
        private Region CirclePlateRegion;
        CompositeCurve SlottedAnchorCompositeCurve = null;

        private double MomentPositionOnX = 0, MomentPositionOnY = 0, MomentPositionOnZ = 0;


        ProfileEntity ProfileEntity = null;

        #region Member Variables for Profile Geometry
        private int _profileGeometryVersion = 0;
        #endregion


        double AnchorXMaxDistance = 0, AnchorXMinDistance = 0, AnchorYMaxDistance = 0, AnchorYMinDistance = 0;
        double BPXMaxDistance = 0, BPXMinDistance = 0, BPYMaxDistance = 0, BPYMinDistance = 0;
        double BMXMaxDistance = 0, BMXMinDistance = 0, BMYMaxDistance = 0, BMYMinDistance = 0;
        double ForceXAxisValue = 0, ForceYAxisValue = 0, ForceZAxisValue = 0;
        double MomentXAxisValue = 0, MomentYAxisValue = 0, MomentZAxisValue = 0;
        double AnchorPointRotation = 0;
        double XMaxDistance = 0, YMaxDistance = 0;

        private DALRONO.TORMEREX.Logging.Interfaces.IApplicationLogger applicationLogger = null;

        Point3D BPMinXPoint, BPMaxXPoint, BPMinYPoint, BPMaxYPoint;
        Point3D AnchorMinXPoint, AnchorMaxXPoint, AnchorMinYPoint, AnchorMaxYPoint;
        Point3D BMMinXPoint, BMMaxXPoint, BMMinYPoint, BMMaxYPoint;

        ProfileType PT = null;
        ProfileMember PM = null;
        #endregion

        #region Private Properties

        Line CyMinusDimensionConnector,CyPlusDimensionConnector,CxMinusDimensionConnector,CxPlusDimensionConnector;
        double AnchorHeight = 0;
        double EdgeCxMinusValue = 0, EdgeCxPlusValue = 0, EdgeCyMinusValue = 0, EdgeCyPlusValue = 0;
        /// <summary>
        /// BPThickness is reset to 0.25 scaled units by ResetDesignParameters; the other values
        /// here keep what was last assigned.
        /// </summary>
        double BMThickness = 0, BPThickness = 0, BPThicknessDisplayValue = 0, BMThicknessDisplayValue = 0, StandOffDistance = 0, strength = 0, yieldstrength = 0, elasticmodulus = 0, poissonsRatio = 0, safetyfactor = 0;
        Point3D ptPlateCentroid = new Point3D();
        Point3D ptPlateCentroidPrev = new Point3D();
        Point3D ptBeamCentroid = new Point3D();

        double wallHeight = 0.0;
        double wallLength = 0.0;
        Point3D ptPlateCentroidEx = new Point3D();
        Point3D ptBeamCentroidEx = new Point3D();

        DALRONO.TORMEREX.BusinessLogic.Models.MasonryUnitForm SelectedMasonryUnitForm;  
        Solid centerBlock = null;
       
        Point3D BPMaxZPoint = new Point3D();
        bool IsEditedAnchorPattern = false;
        bool IsEccentricityShiftNeeded = false;
        private bool IsCustomBP = false;
        private bool IsCircularBP = false;
        private bool IsCustomStandardBP = false;
        private bool IsCircularCustomStandardBP = false;
        List<Point3D> _faceCustomBPPoints = new List<Point3D>();
        List<Point3D> _topCustomBPPoints = new List<Point3D>();
        List<Point3D> _endCustomBPPoints = new List<Point3D>();
        private bool ExecAxisForceMoment = false;
        private bool ExecAxisForceMomentDirty = false;
        private bool _isLoadingInitialDesign = false;

        bool IsCustomAnchorLayout = false;
        bool IsCustomStandardAnchorLayout = false;

        BlockReference wallRef;
        bool NoAnchorOnXPlus = false;
        bool NoAnchorOnXMinus = false;
        bool NoAnchorOnYPlus = false;
        bool NoAnchorOnYMinus = false;
        bool NoBP = false;

        bool IsActivePan = false;

        bool IsTopOftheDeck = false;
        bool IsEdgeCxPlusInfinity = false;
        int baseplateshapedanchorcount = 0;
        bool IsBasePlateMove = false;

        bool Isedgecyplus = false;
        int AnchorState = 0;
        int OvalAnchorCount = 0;
        Mesh MeshConcreteDeckBlock = null;
        Mesh MeshSteelDeckPlate = null;
        /// <summary>
        /// Fixed at half an inch; nothing here multiplies it by ScaleFactor.
        /// </summary>
        private const double LedgerPlateThicknessInches = 0.5;
        MasonryStructure SelectedMasonryStructure;
        double AnchorThickness;
        Entity ent;
        LeaderAndText entLabel;
        TextOnly textOnlyLabel;
        int count;
        Point3D ptAnchorGroupCentroid = new Point3D();
        /// <summary>
        /// Marked volatile so every read sees the latest write to a mouse-button flag, even when it
        /// was written on another thread.
        /// </summary>
        volatile bool _isLeftButtonDown;
        volatile bool _isRightButtonDown;
        volatile bool _isMiddleButtonDown;
        bool IsCxPlusTruncated = false;
        bool IsCxMinusTruncated = false;
        bool IsCyPlusTruncated = false;
        bool IsCyMinusTruncated = false;
        bool _suppressCyMinusAutoPush = false;
        /// <summary>
        /// Nullable, so null can stand for no property received yet, distinct from any real enum
        /// value.
        /// </summary>
        DALRONO.TORMEREX.Shared.MasonryProperties? _lastReceivedProperty = null;
        bool _isSuppressRendering = false;
        bool _isGraphicalObjectRendererRunning = false;
        bool _calculateCMUWallAlreadyCalled = false;


        #endregion

        /// <summary>
        /// Resets fields, lists and flags to their defaults and then reloads plate and anchor
        /// points. Clearing has to come before the AddRange calls below, or points from an earlier
        /// design would stay in the lists next to the new ones.
        /// </summary>
        private void ResetDesignParameters()
        {
            // Only EyeshotException is caught at this level; any other exception raised outside
            // the inner try block reaches the caller, and every reset after the failing line is
            // skipped.
            try
            {
                ArrLst = null;
                SelectedDim = null;
                SelectedText = null;
                SelectedTextLabel = null;
                BPVerticalDim = BPHorizontalDim = BPHeightDim = null;
                BMHeightDim = null;
                CyMinusEdgeDim = CyPlusEdgeDim = CxPlusEdgeDim = CxMinusEdgeDim = null;
                XMinus_Anchor2Anchor_Dim = YPlus_Anchor2Anchor_Dim = null;
                StandOffDimension = null;
                // New list objects are assigned here while the lists below are cleared in place,
                // so code that kept a reference to an old entity or label list still sees its
                // former contents.
                GraphicalEntityList = new List<Entity>();
                GraphicalLabelList = new List<TextOnly>();
                // Cleared in place; these lists must be empty before the reload below so that
                // plate and anchor points are not duplicated.
                TempAnchorPointsList.Clear();
                TempBPPointsList.Clear();
                AnchorPointList.Clear();
                TempBMPointsList.Clear();
                BPPointsList.Clear();
                BMPointsList.Clear();
                CustomAnchorPointsList.Clear();
                CustomBPPoints.Clear();

                BMLinearPath = BPLinearPath = null;
                BMRegion = null;
                BPRegion = null;
                CirclePlateRegion = null;
                BMMesh = BPMesh = BPMeshForValidation = ProfileMesh = null;
                basePlateOffsetForProfileExtend = basePlateOffsetEntity = profileOffsetForProfileExtend = profileOffsetEntity = null;
                Anchor = null;
                SlottedAnchorCompositeCurve = null;

                ProfileEntity = null;
                // A new zero point instead of a shared one, so later in-place edits of the
                // eccentricity cannot leak into another field.
                ProfileEccentricity = new Point3D(0, 0, 0);

                PT = null;
                PM = null;

                m_dXEccentricity = 0d;
                m_dYEccentricity = 0d;

                // Each chained assignment gives both fields the same Point3D object, so changing
                // the coordinates of one in place also changes its partner until one of them is
                // given a new point.
                VirtualPointXPlus = VirtualPointXMinus = new Point3D(0, 0, 0);
                VirtualPointYPlus = VirtualPointYMinus = new Point3D(0, 0, 0);
                VirtualPointZPlus = VirtualPointZMinus = new Point3D(0, 0, 0);
                CalculatedOrigin = new Point3D(0, 0, 0);

                MomentPositionOnX = MomentPositionOnY = MomentPositionOnZ = 0;
                AnchorXMaxDistance = AnchorXMinDistance = AnchorYMaxDistance = AnchorYMinDistance = 0;
                BPXMaxDistance = BPXMinDistance = BPYMaxDistance = BPYMinDistance = 0;
                BMXMaxDistance = BMXMinDistance = BMYMaxDistance = BMYMinDistance = 0;

                // Set as a plain value before ScaleFactor is chosen and never multiplied by it,
                // unlike BPThickness and cornerR below.
                ProfileThickness = 0.375;

                // English units keep a factor of 1; any other unit uses 25.4 millimetres per inch,
                // so EdgeXLevy becomes 16 or 406.4 and DefaultEdgeWithZero becomes 1 or 25.4.
                if (DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.English)
                {
                    ScaleFactor = 1;
                    EdgeXLevy = ScaleFactor * 16;
                    DefaultEdgeWithZero = ScaleFactor * 1;

                }
                else
                {
                    ScaleFactor = 25.4;
                    EdgeXLevy = ScaleFactor * 16;
                    DefaultEdgeWithZero = ScaleFactor * 1;
                }
                AngleOfRotationForProfile = 0;

                // Must follow the ScaleFactor choice: 0.25 × 1 = 0.25 in English units, 0.25 ×
                // 25.4 = 6.35 in metric; cornerR becomes 0.625 or 15.875.
                BPThickness = 0.25 * ScaleFactor;
                cornerR = ScaleFactor * 0.625;

                ExecAxisForceMoment = false;
                ExecAxisForceMomentDirty = false;
                NoBP = false;

                IsCustomBP = false;
                IsCustomStandardBP = false;
                IsCircularCustomStandardBP = false;

                // A stored spacing of zero counts as not set and falls back to 8 scaled units,
                // that is 8 in English units or 8 × 25.4 = 203.2 in metric; any nonzero stored
                // value is used as it is.
                AnchorXSpacing = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.AnchorXSpacing != 0 ? DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.AnchorXSpacing : (double)8 * ScaleFactor;
                AnchorYSpacing = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.AnchorYSpacing != 0 ? DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.AnchorYSpacing : (double)8 * ScaleFactor;

                // Read straight from the business object singleton, so it must already hold the
                // current design when this runs.
                IsCustomAnchorLayout = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.IsCustomAnchor;

                // If the business object has no plate and anchor data,
                // IsCustomStandardAnchorLayout is left at whatever value it had before the reset.
                if(DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.PlateAndAnchorData != null)
                {
                    IsCustomStandardAnchorLayout = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.PlateAndAnchorData.CustomStandardAnchorLayout;
                }
                // Every side starts out as allowed to hold anchors; code that finds an empty side
                // has to set these again after each reset.
                NoAnchorOnXPlus = NoAnchorOnYPlus = NoAnchorOnXMinus = NoAnchorOnYMinus = false;
                IsActiveTransparent = true;
                AnchorState = 0;
                OvalAnchorCount = 0;
                EdgeDimensionColor = System.Drawing.Color.Black;
                // Any exception while reloading from the global layout data is logged and
                // swallowed, so the reset counts as finished even with empty point lists.
                try
                {
                    if (DALRONO.TORMEREX.Shared.Globals.Default.PlateAndAnchorData != null)
                    {
						// Each null-conditional step falls back to an empty sequence, so missing
						// plate data, or a missing coordinate list, adds no corners and raises
						// nothing.
						BPPointsList.AddRange(DALRONO.TORMEREX.Shared.Globals.Default.PlateAndAnchorData?.plateData?.listPlateCoordiantes?.ToList() ?? Enumerable.Empty<Point3D>());
                     

                        AnchorPointList.AddRange(DALRONO.TORMEREX.Shared.Globals.Default.PlateAndAnchorData?.holeData?.listAnchorPoints ?? Enumerable.Empty<AnchorPoint>());
                        // Sets IsCustomStandardBP in both branches, so its value comes only from
                        // the current global data.
                        if (DALRONO.TORMEREX.Shared.Globals.Default.PlateAndAnchorData.CustomStandardAnchorPlate)
                        {
                            IsCustomStandardBP = true;
                        }
                        else
                        {
                            IsCustomStandardBP = false;
                        }
                    }
                    else
                    {
                        // With no global layout data, an empty _2DLayoutData object is stored, so
                        // the global is non-null once this branch completes.
                        DALRONO.TORMEREX.Shared.Globals.Default.PlateAndAnchorData = new Shared._2DLayoutData();
                    }
                }
                catch (Exception e)
                {
                    applicationLogger.ErrorAsync("CMUWall - Error in function ResetDesignParameters(): ", e, null);
                }
            }
            catch (EyeshotException Eyeshotex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CMUWall - Error in function ResetDesignParameters(): ", Eyeshotex, null);
            }
        }

        #region SE-3D visualisation Methods		

        /// <summary>
        /// Set Concrete slab 3D model properties
        /// </summary>
        public void Se3DConcreteSlab(DesignPresets designPreset)
        {
            // Prepares the viewport for interactive viewing: it clears the scene, rebinds each
            // toolbar button to its handler, and turns rotate and zoom back on.
            try
            {
                // Clearing comes first so that the Regen and Invalidate calls below redraw an
                // empty scene.
                ClearEntities();//Clear the entities in the 3D
                // Both modes start off here; the transparent mode and pan toggles depend on their
                // own handlers.
                IsActiveTransparent = false;
                IsActivePan = false;

                //Remove the event handlers
                ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[(int)ButtonsList.Transparent].Click -= TransparentViewClickEventHandler;
                // Each handler is detached before being attached again below. A C# event -=
                // removes one matching subscription and does nothing if there is none, so repeated
                // calls still leave exactly one handler per button and a click is not handled
                // twice.
                ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[(int)ButtonsList.ToggleConcreteBlocksVisibility].Click -= AutoHideClickEventHandler;
                ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[(int)ButtonsList.HomeView].Click -= HomeViewClickEventHandler;
                ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[(int)ButtonsList.Pan].Click -= PanViewClickEventHandler;
                ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[(int)ButtonsList.ZoomFit].Click -= ZoomFitViewClickEventHandler;
                ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[(int)ButtonsList.FrontEdgeView].Click -= FrontEdgeViewClickEventHandler;
                ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[(int)ButtonsList.LeftEdgeView].Click -= LeftEdgeViewClickEventHandler;
                ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[(int)ButtonsList.RightEdgeView].Click -= RightEdgeViewClickEventHandler;
                ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[(int)ButtonsList.TopEdgeView].Click -= TopEdgeViewClickEventHandler;
                ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[(int)ButtonsList.ToggleMasonryVisibility].Click -= ShowHideCMUClickEventHandler;
                ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[(int)ButtonsList.ToggleGroutingVisibility].Click -= ShowHideGroutingClickEventHandler;
                ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[(int)ButtonsList.ToggleJointsVisibility].Click -= ShowHideJointsClickEventHandler;
                ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[(int)ButtonsList.ToggleCameraType].Click -= ToggleClickEventHandler;

                //Add the event handlers
                ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[(int)ButtonsList.HomeView].Click += HomeViewClickEventHandler;
                // Reattaches the navigation and view handlers that were detached above; this block
                // runs on every call, outside the QA check.
                ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[(int)ButtonsList.Pan].Click += PanViewClickEventHandler;
                ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[(int)ButtonsList.ZoomFit].Click += ZoomFitViewClickEventHandler;
                ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[(int)ButtonsList.Transparent].Click += TransparentViewClickEventHandler;
                ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[(int)ButtonsList.FrontEdgeView].Click += FrontEdgeViewClickEventHandler;
                ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[(int)ButtonsList.LeftEdgeView].Click += LeftEdgeViewClickEventHandler;
                ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[(int)ButtonsList.RightEdgeView].Click += RightEdgeViewClickEventHandler;
                ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[(int)ButtonsList.TopEdgeView].Click += TopEdgeViewClickEventHandler;
                ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[(int)ButtonsList.ToggleConcreteBlocksVisibility].Click += AutoHideClickEventHandler;
                // The masonry, grouting and joint visibility buttons get handlers only in the QA
                // environment; they were detached unconditionally above, so elsewhere they stay
                // without handlers.
                if (IsQAEnvironment)
                {
                    ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[(int)ButtonsList.ToggleMasonryVisibility].Click += ShowHideCMUClickEventHandler;
                    ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[(int)ButtonsList.ToggleGroutingVisibility].Click += ShowHideGroutingClickEventHandler;
                    ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[(int)ButtonsList.ToggleJointsVisibility].Click += ShowHideJointsClickEventHandler;
                }
                ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[(int)ButtonsList.ToggleCameraType].Click += ToggleClickEventHandler;
                // Regen rebuilds the entity graphics data and Invalidate asks for a repaint;
                // without them the viewport could keep drawing the cleared entities.
                ViewportLayout_CMUWall.Entities.Regen();
                ViewportLayout_CMUWall.Invalidate();
                // Rotate and zoom are re-enabled while pan stays off, so that mouse drags rotate
                // the view.
                ViewportLayout_CMUWall.ActiveViewport.Rotate.Enabled = true;
                ViewportLayout_CMUWall.ActiveViewport.Zoom.Enabled = true;
                IsActivePan = false;
                ViewportLayout_CMUWall.ActionMode = (actionType)6;
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CMUWall - Error in function Se3DConcreteSlab(): ", ex, null);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function Se3DConcreteSlab(): ", ex, null);
            }
        }
        #endregion

        /// <summary>
        /// Lazily created shared control. The first call resolves the control and its
        /// CMUWallValuesTo3D helper from the service locator, and later calls return that same
        /// object.
        /// </summary>
        public static CMUWall_Layout Instance
        {
            get
            {
                // Return existing instance or create new one
                if (CMUWallLayout == null)
                {
                    lock (LockObject)
                    {
                        if (CMUWallLayout == null)
                        {
                            // The helper is attached before the first return, so the thread that
                            // creates the control passes on a fully set-up instance.
                            CMUWallLayout = ServiceLocator.GetRequiredService<CMUWall_Layout>();
                            CMUWallLayout._valuesTo3D = ServiceLocator.GetRequiredService<CMUWallValuesTo3D>();
                            return CMUWallLayout;
                        }
                        return CMUWallLayout;
                    }
                }
                    
                return CMUWallLayout;
            }
        }
    }
}
