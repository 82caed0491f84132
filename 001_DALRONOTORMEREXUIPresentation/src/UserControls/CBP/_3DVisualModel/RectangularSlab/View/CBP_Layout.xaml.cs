/*
 * Holds the state for a WPF user control that draws a base plate, base material, anchors, a
 * profile and their dimensions in an Eyeshot viewport, along with flags used by heat-map and FEA
 * features. ResetDesignParameters drops the geometry and dimension references and empties the
 * point lists. It then picks a scale factor from the design unit and refills the plate and anchor
 * points from Globals.Default.PlateAndAnchorData. Se3DConcreteSlab clears the viewport,
 * re-attaches the toolbar handlers and the language-change message, then regenerates and redraws.
 * Instance lazily resolves one shared control through ServiceLocator and attaches a ValuesTo3D to
 * it.
 */
using DevExpress.Xpf.Editors;
using devDept;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.Modeling.PIR_VisualModel.ViewModel;
using DALRONO.TORMEREX.UIPresentation.Utility;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Color = System.Drawing.Color;
using Mesh = devDept.Eyeshot.Entities.Mesh;
using Point = System.Drawing.Point;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    /// <summary>
    /// Interaction logic for CBP_Layout.xaml
    /// </summary>
    public partial class CBP_Layout : UserControl
    {

        #region MemberVariables
        /// <summary>
        /// Filled in by the Instance getter right after the control is resolved, so code that
        /// reaches the control through Instance finds it set.
        /// </summary>
        public ValuesTo3D _valuesTo3D;
        private bool IsAnchorSpacingChanged;

        #region private variables

        #region Members
        /// <summary>
        /// Backing field for Instance; stays null until the first read of Instance resolves the
        /// control.
        /// </summary>
        private static CBP_Layout? CBPLayout;
        bool isInputJsonLimitOverflow = false;
        ArrayList ArrLst = null;
        LinearDim SelectedDim = null;
        /// <summary>
        /// ResetDesignParameters sets every dimension on this line and the next two lines back to
        /// null.
        /// </summary>
        LinearDim BPVerticalDim = null, BPHorizontalDim = null, BPHeightDim = null, BMHeightDim = null;
        LinearDim CyMinusEdgeDim = null, CyPlusEdgeDim = null, CxMinusEdgeDim = null, CxPlusEdgeDim = null;
        LinearDim XMinus_Anchor2Anchor_Dim = null, YPlus_Anchor2Anchor_Dim = null;
        /// <summary>
        /// ResetDesignParameters does not touch these two dimensions, so they keep their references
        /// across a reset.
        /// </summary>
        LinearDim ProfileEccentricityHorizontalDim = null, ProfileEccentricityVerticalDim = null;
        LinearDim StandOffDimension = null; 
        LeaderAndText SelectedLabel = null;
        TextOnly SelectedTextLabel = null;
        Text SelectedText = null, XPlusText = null, YPlusText = null, ZPlusText = null, VirtualXPlus = null, VirtualXMinus = null, VirtualYPlus = null, VirtualYMinus = null, VirtualZPlus = null, VirtualZMinus = null;
        CBPLayoutViewModel CBP_Layout_ViewModel;
        LinearPath BMLinearPath = null, BPLinearPath = null;
        AnchorPlateRegion BMRegion = null, BPRegion = null;
        /// <summary>
        /// ResetDesignParameters nulls BMMesh, BPMesh, BPMeshForValidation and ProfileMesh;
        /// GountPadMesh is left as it is.
        /// </summary>
        Mesh BMMesh = null, BPMesh = null,ProfileMesh = null, BPMeshForValidation = null,GountPadMesh = null;
        Circle Anchor = null;
        Region Nut = null;
        Circle Washer = null, SlottedWasher = null;
        Region SlottedNutAnchor = null;
        double NutHeight, WasherOD, WasherThickness;
        double WidthAcrossCorners;
        CompositeCurve SlottedAnchorCompositeCurve;
        ProfileEntity? ProfileEntity;

        #endregion
        #region Range Values        
       
        Point3D BPMinXPoint, BPMaxXPoint, BPMinYPoint, BPMaxYPoint, AnchorMinXPoint, AnchorMaxXPoint, AnchorMinYPoint, AnchorMaxYPoint;
        Point3D BMMinXPoint, BMMaxXPoint, BMMinYPoint, BMMaxYPoint; 
        #endregion
        #region declaration for profile
        ProfileType PT;
        ProfileMember PM;
        #endregion

        #region All Distance properties
        Line CyMinusDimensionConnector, CyPlusDimensionConnector, CxMinusDimensionConnector, CxPlusDimensionConnector;

        
        double   AnchorHeight, EdgeCxMinusValue, EdgeCxPlusValue, EdgeCyMinusValue, EdgeCyPlusValue, BMThickness, BPThickness;
        double  BPThicknessDisplayValue, BMThicknessDisplayValue;
       
        double  StandOffDistance;
        double strength, yieldstrength, elasticmodulus, poissonsRatio, safetyfactor;

        BaseMaterialType selectedType;
        double _basePlateThickness, _strength,  _groutStrength, _rotation, 
            _momentZAxis, _momentXAxis, _momentYAxis, _loadReversalX, _loadReversalY, _sustainedLoadN, _coverBase, _coverEdge;

        /// <summary>
        /// These three distance groups are zeroed together by ResetDesignParameters.
        /// </summary>
        double MomentPositionOnX = 0, MomentPositionOnY = 0, MomentPositionOnZ = 0;
        double AnchorXMaxDistance = 0, AnchorXMinDistance = 0, AnchorYMaxDistance = 0, AnchorYMinDistance = 0;
        double BPXMaxDistance = 0, BPXMinDistance = 0, BPYMaxDistance = 0, BPYMinDistance = 0;

        double BMXMaxDistance = 0, BMXMinDistance = 0, BMYMaxDistance = 0, BMYMinDistance = 0;

       

        #endregion

        double AngleOfRotationForProfile = 0;

        double ForceXAxisValue, ForceYAxisValue, ForceZAxisValue, MomentXAxisValue, MomentYAxisValue, MomentZAxisValue;
        double AnchorPointRotation;
        double XMaxDistance, YMaxDistance;
        bool ExecAxisForceMoment = false;
        bool ExecAxisForceMomentDirty = false;
        /// <summary>
        /// ResetDesignParameters sets NoBP and IsCustomBP to false; IsEccentricityShiftNeeded and
        /// IsCircularBP keep their values across a reset.
        /// </summary>
        bool IsEccentricityShiftNeeded = false, NoBP = false,IsCustomBP = false,IsCircularBP = false;
        bool IsCustomStandardBP = false,IsCircularCustomStandardBP = false,IsCustomAnchorLayout = false,IsCustomStandardAnchorLayout = false;
        /// <summary>
        /// The four NoAnchorOn flags are cleared by ResetDesignParameters. IsActivePan is cleared
        /// by Se3DConcreteSlab, which also sets IsActiveTransparent to false.
        /// </summary>
        bool NoAnchorOnXPlus = false, NoAnchorOnYPlus = false, NoAnchorOnXMinus = false, NoAnchorOnYMinus = false,IsActivePan=false,IsActiveHide=false;

       

       
        int baseplateshapedanchorcount;
        /// <summary>
        /// Set back to 0 by ResetDesignParameters, together with OvalAnchorCount.
        /// </summary>
        int AnchorState = 0;
        int OvalAnchorCount = 0;
        string SelectedAnchorPatternName;

        IApplicationLogger applicationLogger;
        #endregion

        private int maxDigits = 5;
        private bool isUpdating = false;
        int VariationCount = 0;
        bool IsTopOftheDeck = false;
        Mesh? MeshConcreteDeckBlock;
        Mesh? MeshSteelDeckPlate;
        Entity? ent;
        LeaderAndText? entLabel;
        TextOnly? textOnlyLabel;
        int count = 0;
        bool isHardStopFEA;
        #endregion
        #region FEA code
        /// <summary>
        /// ResetDesignParameters sets all four offset curve collections to null in one statement.
        /// </summary>
        public IEnumerable<ICurve>? basePlateOffsetEntity { get; set; }
        public IEnumerable<ICurve>? profileOffsetEntity { get; set; }

        public IEnumerable<ICurve>? basePlateOffsetForProfileExtend { get; set; }
        public IEnumerable<ICurve>? profileOffsetForProfileExtend { get; set; }
       

        /// <summary>
        /// The setter writes the field only when the value differs and raises no change event.
        /// Reading the property therefore always returns the last value assigned.
        /// </summary>
        private string PlateStressModel
        {
            get { return _plateStressModel; }
            set
            {
                if (value != _plateStressModel)
                {
                    _plateStressModel = value;
                }
            }
        }
        public Mesh? BasePlateOffsetRegion { get; set; }

        /// <summary>
        /// Like the other IsHeatMapButtonDisable properties, the setter only stores a changed value
        /// and raises no change event. A binding therefore gets no notice from these setters.
        /// </summary>
        public bool IsHeatMapButtonDisableGS
        {
            get { return _isHeatMapButtonDisableGS; }
            set
            {
                if (value != _isHeatMapButtonDisableGS)
                {
                    _isHeatMapButtonDisableGS = value;
                }
            }
        }
        private bool _isHeatMapButtonDisableGS;
        public bool IsHeatMapButtonDisableSD
        {
            get { return _isHeatMapButtonDisableSD; }
            set
            {
                if (value != _isHeatMapButtonDisableSD)
                {
                    _isHeatMapButtonDisableSD = value;
                }
            }
        }
        private bool _isHeatMapButtonDisableSD;
        public bool IsHeatMapButtonDisableBPMinAngle
        {
            get { return _isHeatMapButtonDisableBPMinAngle; }
            set
            {
                if (value != _isHeatMapButtonDisableBPMinAngle)
                {
                    _isHeatMapButtonDisableBPMinAngle = value;
                }
            }
        }
        private bool _isHeatMapButtonDisableBPMinAngle;
        public bool IsHeatMapButtonDisableHardStop
        {
            get { return _isHeatMapButtonDisableHardStop; }
            set
            {
                if (value != _isHeatMapButtonDisableHardStop)
                {
                    _isHeatMapButtonDisableHardStop = value;
                }
            }
        }
        private bool IsHeatMapButtonDisableProfileOverLap ;
        private bool IsHeatMapButtonDisableProfileExtends ;
        private bool IsHeatMapButtonDisableProfileToPlate ;
        private bool IsHeatMapButtonDisablePlateToBM ;

        private bool IsHeatMapButtonDisableBasePlateThickness;
      

        private bool _isHeatMapButtonDisableHardStop;

        private bool IsCxPlusTruncated;
        private bool IsCxMinusTruncated;
        private bool IsCyPlusTruncated;
        private bool IsCyMinusTruncated;

        /// <summary>
        /// Volatile, so a write made on one thread is seen by reads on any other thread without
        /// extra locking. The same holds for the two flags below.
        /// </summary>
        private volatile bool _isLeftButtonDown;
        private volatile bool _isRightButtonDown;
        private volatile bool _isMiddleButtonDown;
        
        /// <summary>
        /// Cleared to null by ResetDesignParameters along with the plate and material regions.
        /// </summary>
        Region CirclePlateRegion;
        #endregion
        #region Constructors
        /// <summary>
        /// Runs in three steps: clear the drawing state, choose the unit scale, then reload plate
        /// and anchor points from the globals. The clearing must come first, because the reload
        /// appends to the point lists. Only EyeshotException is caught by the outer handler; any
        /// other exception thrown before the inner try leaves the method. The inner try logs any
        /// exception raised while reading the globals and does not rethrow it.
        /// </summary>
        private void ResetDesignParameters()
        {
            try
            {
                ArrLst = null;
                SelectedDim = null;
                SelectedText = null;
                BPVerticalDim = BPHorizontalDim = BPHeightDim = BMHeightDim = null;
                CyMinusEdgeDim = CyPlusEdgeDim = CxPlusEdgeDim = CxMinusEdgeDim = null;
                XMinus_Anchor2Anchor_Dim = YPlus_Anchor2Anchor_Dim = null;
                StandOffDimension = null;
                // New lists are assigned rather than cleared, so any other holder of the old list
                // objects keeps their old contents.
                GraphicalEntityList=new List<Entity>();
                GraphicalLabelList=new List<TextOnly>();
                // The lists are emptied here because the AddRange calls below append to them.
                // Without this, a second reset would double the plate and anchor points.
                TempAnchorPointsList.Clear();
                TempBPPointsList.Clear();
                AnchorPointList.Clear();
                TempBMPointsList.Clear();
                BPPointsList.Clear();
                BMPointsList.Clear();
                CustomAnchorPointsList.Clear();
                CustomBPPoints.Clear();
                BMLinearPath = BPLinearPath = null;
                BMRegion = BPRegion = null;
                CirclePlateRegion = null;
                BMMesh = BPMesh = BPMeshForValidation =  ProfileMesh = null;
                basePlateOffsetForProfileExtend = basePlateOffsetEntity = profileOffsetForProfileExtend = profileOffsetEntity = null;
                Anchor = null;
                SlottedAnchorCompositeCurve = null;
                ProfileEntity = null;
                // The eccentricity, the six virtual axis points and the calculated origin all
                // restart at the coordinate origin.
                ProfileEccentricity = new Point3D(0, 0, 0);
                PT = null;
                PM = null;
                VirtualPointXPlus = VirtualPointXMinus = new Point3D(0, 0, 0);
                VirtualPointYPlus = VirtualPointYMinus = new Point3D(0, 0, 0);
                VirtualPointZPlus = VirtualPointZMinus = new Point3D(0, 0, 0);
                CalculatedOrigin = new Point3D(0, 0, 0);
                MomentPositionOnX = MomentPositionOnY = MomentPositionOnZ = 0;
                AnchorXMaxDistance = AnchorXMinDistance = AnchorYMaxDistance = AnchorYMinDistance = 0;
                BPXMaxDistance = BPXMinDistance = BPYMaxDistance = BPYMinDistance = 0;
                BMXMaxDistance = BMXMinDistance = BMYMaxDistance = BMYMinDistance = 0;
                ProfileThickness = 0.375;
                // Example: a unit value of 1 gives ScaleFactor 1, EdgeLevy 4 and
                // DefaultEdgeWithZero 1. Any other value gives ScaleFactor 25.4, EdgeLevy 101.6
                // and DefaultEdgeWithZero 25.4. Both EdgeLevy and DefaultEdgeWithZero are derived
                // from ScaleFactor, so ScaleFactor has to be set first.
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    ScaleFactor = 1;
                    EdgeLevy = ScaleFactor * 4;
                    DefaultEdgeWithZero = ScaleFactor * 1;
                }
                else
                {
                    ScaleFactor = 25.4;
                    EdgeLevy = ScaleFactor * 4;
                    DefaultEdgeWithZero = ScaleFactor * 1;
                }
                AngleOfRotationForProfile = 0;
                ExecAxisForceMoment = false;
                ExecAxisForceMomentDirty = false;
                NoBP = false;
                IsCustomBP = false;
                IsCustomStandardBP = false;
                IsCircularCustomStandardBP = false;
                IsCustomAnchorLayout = false;
                IsCustomStandardAnchorLayout = false;
                NoAnchorOnXPlus = NoAnchorOnYPlus = NoAnchorOnXMinus = NoAnchorOnYMinus = false;

                // A reset turns transparency on, while Se3DConcreteSlab turns it off. The value
                // seen afterwards depends on which of the two methods ran last.
                IsActiveTransparent = true;
                AnchorState = 0;
                OvalAnchorCount = 0;
                EdgeDimensionColor = Color.Black;


                #region checking for data from globals
                try
                {
                    // When no layout data exists, an empty _2DLayoutData is stored so later reads
                    // of the global find an object. The point lists stay empty, since they were
                    // cleared above.
                    if (Globals.Default.PlateAndAnchorData != null)
                    {
                        // Plate coordinates and anchor points are appended to the lists emptied
                        // earlier, so afterwards the lists hold exactly the global data.
                        BPPointsList.AddRange(Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes.ToList());
                        AnchorPointList.AddRange(Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints);
                        // IsCustomStandardBP simply mirrors the global CustomStandardAnchorPlate
                        // flag.
                        if (Globals.Default.PlateAndAnchorData.CustomStandardAnchorPlate)
                        {
                                                    IsCustomStandardBP = true;
                                                }
                                                else
                                                {
                                                    IsCustomStandardBP = false;
                                                }
                    }
                    else
                        Globals.Default.PlateAndAnchorData = new _2DLayoutData();

                }
                catch(Exception ex)
                {
                    applicationLogger.ErrorAsync("CBP - Error in function ResetDesignParameters(): ", ex);
                }

                #endregion
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function ResetDesignParameters(): ", ex);
            }

        }

        /// <summary>
        /// Clears the viewport, resets the transparency and pan state, and re-attaches the toolbar
        /// handlers and the language-change message. It then regenerates and redraws the entities.
        /// Rotation and zoom are enabled and the action mode is set to None. Eyeshot exceptions and
        /// all other exceptions are logged separately, and neither is rethrown.
        /// </summary>
        public void Se3DConcreteSlab(DesignPresets designPreset)
        {
            
            try
            {
                // Clearing first means the later Regen and Invalidate redraw an empty scene until
                // entities are added again.
                ViewportLayout_CBP.Entities.Clear();
                IsActiveTransparent = false; IsActivePan = false;
                // Each handler is removed before it is added again, so repeated calls do not
                // attach it twice. This holds for buttons 0, 2 to 9 and 11, and for button 10 when
                // FEA is enabled. The indexes depend on the toolbar's button order.
                ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[4].Click -= new ToolBarButton.ClickEventHandler(TransparentViewClickEventHandler);
                ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[9].Click -= new ToolBarButton.ClickEventHandler(AutoHideClickEventHandler);
                ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[0].Click -= new ToolBarButton.ClickEventHandler(HomeViewClickEventHandler);
                ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[2].Click -= new ToolBarButton.ClickEventHandler(PanViewClickEventHandler);
                ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[3].Click -= new ToolBarButton.ClickEventHandler(ZoomFitViewClickEventHandler);
                ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[5].Click -= new ToolBarButton.ClickEventHandler(FrontEdgeViewClickEventHandler);
                ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[6].Click -= new ToolBarButton.ClickEventHandler(LeftEdgeViewClickEventHandler);
                ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[7].Click -= new ToolBarButton.ClickEventHandler(RightEdgeViewClickEventHandler);
                ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[8].Click -= new ToolBarButton.ClickEventHandler(TopEdgeViewClickEventHandler);
                ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[11].Click -= new ToolBarButton.ClickEventHandler(ToggleClickEventHandler);
                // AppSettings returns null for a missing key, so FEA handlers are wired only when
                // the key exists and is exactly "true". The comparison is case-sensitive, so a
                // value such as "True" does not match.
                if (ConfigurationManager.AppSettings["FEAEnabled"] == "true")
                {
                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[10].Click -= new ToolBarButton.ClickEventHandler(StressAnalyzerEventHandler);
                }
                ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[0].Click += new ToolBarButton.ClickEventHandler(HomeViewClickEventHandler);
                ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[2].Click += new ToolBarButton.ClickEventHandler(PanViewClickEventHandler);
                ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[3].Click += new ToolBarButton.ClickEventHandler(ZoomFitViewClickEventHandler);
                ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[4].Click += new ToolBarButton.ClickEventHandler(TransparentViewClickEventHandler);
                ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[5].Click += new ToolBarButton.ClickEventHandler(FrontEdgeViewClickEventHandler);
                ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[6].Click += new ToolBarButton.ClickEventHandler(LeftEdgeViewClickEventHandler);
                ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[7].Click += new ToolBarButton.ClickEventHandler(RightEdgeViewClickEventHandler);
                ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[8].Click += new ToolBarButton.ClickEventHandler(TopEdgeViewClickEventHandler);
                ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[9].Click += new ToolBarButton.ClickEventHandler(AutoHideClickEventHandler);
                if (ConfigurationManager.AppSettings["FEAEnabled"] == "true")
                {
                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[10].Click += new ToolBarButton.ClickEventHandler(StressAnalyzerEventHandler);
                }
                ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[11].Click += new ToolBarButton.ClickEventHandler(ToggleClickEventHandler);
                
                    // Regen rebuilds the entities' graphics data before Invalidate asks the
                    // viewport to repaint. Reversing the order would repaint from data that has
                    // not been regenerated.
                    ViewportLayout_CBP.Entities.Regen();


                ViewportLayout_CBP.Invalidate();

                // Rotation and zoom are switched on and the action mode is set to None, so the
                // mouse drives the default view navigation instead of a pending action.
                ViewportLayout_CBP.ActiveViewport.Rotate.Enabled = true;
                ViewportLayout_CBP.ActiveViewport.Zoom.Enabled = true;
                IsActivePan = false;
                ViewportLayout_CBP.ActionMode = actionType.None;

                // Unregistering with the same message name and token before registering keeps a
                // repeated call from leaving an earlier OnLanguageReload registration next to the
                // new one.
                Messenger.Default.Unregister("ChangeLanguageCBPLayout", "OnLanguageChange");
                Messenger.Default.Register<bool>("ChangeLanguageCBPLayout", OnLanguageReload, "OnLanguageChange");
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function Se3DConcreteSlab(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function Se3DConcreteSlab(): ", ex);
            }
        }

        #endregion

        #region Color Properties
        /// <summary>
        /// EquipmentColor has alpha 80 of 255, so it draws about 31% opaque. The other colors here
        /// are fully opaque.
        /// </summary>
        public Color EquipmentColor => Color.FromArgb(80, 255, 165, 0);
        public Color BlackColor => Color.Black;
        public Color RedColor => Color.Red;
        public Color GrayColor => Color.Gray;
        public Color YellowColor => Color.FromArgb(255, 173, 51);

        #endregion
        /// <summary>
        /// Uses double-checked locking. The outer null test avoids taking the lock once the control
        /// exists. The inner test stops a second thread, which also saw null before the lock, from
        /// resolving a second control. Each branch returns the same static field.
        /// </summary>
        public static CBP_Layout Instance
        {
            get
            {
                if (CBPLayout == null)
                {
                    lock (LockObject)
                    {
                        if (CBPLayout == null)
                        {
                            // The control is stored in the static field before _valuesTo3D is
                            // assigned on the next line, and both steps happen inside the lock.
                            CBPLayout = ServiceLocator.GetRequiredService<CBP_Layout>();
                            CBPLayout._valuesTo3D = ServiceLocator.GetRequiredService<ValuesTo3D>();
                            return CBPLayout;
                        }
                        else
                        {
                            return CBPLayout;
                        }
                    }
                }
                else
                {
                    return CBPLayout;
                }
            }
        }
    }

    
    

   

}
