/*
 * Hosts the 2D anchor-hole layout editor on an Eyeshot Design control. The constructor scales all
 * drawing sizes to the design unit and hands that scale to a _2DUtilities helper: ScaleFactor is 1
 * for metric meters and 25.4 for imperial. Mouse-ups are projected onto the drawing plane.
 * Depending on m_cmdState, they either drop a new hole after overlap and plate checks, or move the
 * selected hole, keeping m_listAnchorPoints and m_listAnchorHoles index-aligned. Right-click
 * cancels through the WndHoleLayout that SetWindowHandle must supply first, and every key press is
 * swallowed. RotateAnchorLayout turns all anchor points about a chosen pivot, and
 * DecideBaseMaterialSize grows the base plate from the anchors' extent.
 */
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using devDept;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.MasonryLogic;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.UserControls;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Application = System.Windows.Application;
using Point = System.Windows.Point;

namespace DALRONO.TORMEREX.UIPresentation.UserControls._2D_Modelling.Anchor_Hole_Layout.View
{
    public partial class AnchorLayoutViewport : devDept.Eyeshot.Control.Design
    {
        #region 2D Plane

        #region Booleans and Enums

        public bool m_bShowGrid { get; set; }

        #endregion

        #region Constants

        /// <summary>
        /// Default node label height; the constructor resets it to 0.3 * ScaleFactor for
        /// metric-meter and imperial units.
        /// </summary>
        private double nNodeTextSize = 0.4;
        #endregion
        #region GEOMETRY
        /// <summary>
        /// When true, OnMouseUp snaps each dropped or moved anchor to the grid after the
        /// anchor-point check.
        /// </summary>
        private bool m_bSnapToGrid = true;
        /// <summary>
        /// Plane that mouse positions are projected onto in OnMouseUp; it starts as XY and is
        /// replaced by SetPlane.
        /// </summary>
        private Plane plane = Plane.XY;
        /// <summary>
        /// The three points last passed to SetPlane; they default to the origin.
        /// </summary>
        private Point3D p1 = Point3D.Origin, p2 = Point3D.Origin, p3 = Point3D.Origin;
        private List<Point3D> m_listConcreteBlockPts = new List<Point3D>();
        private List<Point3D> m_listAnchorPlatePts = new List<Point3D>();


        #region CLASSES

        private MyFastPointCloud pointCloudFirstQuadrant;
        private MyFastPointCloud pointCloudSecondQuadrant;
        private MyFastPointCloud pointCloudThirdQuadrant;
        private MyFastPointCloud pointCloudForthQuadrant;

        /// <summary>
        /// Geometry helper created at the end of the constructor with the final ScaleFactor, so it
        /// draws and rotates at the same scale as this control.
        /// </summary>
        private DALRONO.TORMEREX.Shared._2DUtilities m_2DUtils;
        #endregion


        #region ENTITIES
        /// <summary>
        /// Base-plate region used by IsValidAnchor; while null, any anchor position is accepted.
        /// </summary>
        private ConcreteBlockRegionForAnchorLayout m_basePlate;
        private LinearPath m_ConcreteBlockLinearPath;
        private LinearPath m_anchorPlatetelinearPath;
        private Mesh m_SolidBasePlate;
        private Mesh m_beam;
        private Mesh m_SolidAnchorPlate;
        private Point3D ptPlateCentroid, ptAnchorGroupCentroid;
        /// <summary>
        /// Anchor-plate region; a drop or move outside it, or with it null, only raises a warning
        /// and does not block placement.
        /// </summary>
        private Region m_AnchorPlate;
        public NodeNumber tDynamicNodeText;  // this node text is to add while adding node 
        private NodeData m_NodeData;
        private WndHoleLayout m_AppMainWnd;
        #endregion
        #region USER VARIABLES

        /// <summary>
        /// Grid spacing in drawing units: 1 in metric meters, 25.4 in imperial.
        /// </summary>
        private double nGridpointsDist = 1;

        private int nDimLineGap = 5;//Dimentionline Gap from anchor plate
        private double nAnchorHoleSize = 0.4;
        private double nAnchorHoleInerDia = 0.3;
        /// <summary>
        /// Also the lower bound DecideBaseMaterialSize checks before it replaces m_nBasePlateSize.
        /// </summary>
        private int m_nAnchorPlateSize = 10; // 10mm along X and Y directions
        /// <summary>
        /// Overwritten by DecideBaseMaterialSize when the anchors' half extent reaches
        /// m_nAnchorPlateSize.
        /// </summary>
        private int m_nBasePlateSize = 10;
        private int m_nDimLineOffsete = 2; // 2mm offset along X and Y axes to avoid overlapping issues of XY to original x,y offsets dims
        private double nDimTextSize = 0.7;
        private double nDimArrowHeadSize = 0.5;
        private float nHoleBordersize = 3f;
        public eLayoutType m_eLayoutType = eLayoutType.e3DLayout;
        #region Dictionaries
        private Dictionary<AnchorPoint, AnchorHole> m_dicPointtoAnchorHole = new Dictionary<AnchorPoint, AnchorHole>();
        private Dictionary<MatrixDimHorizontal, List<AnchorPoint>> dictHorMatrixDimToAnchors = new Dictionary<MatrixDimHorizontal, List<AnchorPoint>>();
        private Dictionary<MatrixDimVertical, List<AnchorPoint>> dictVerMatrixDimToAnchors = new Dictionary<MatrixDimVertical, List<AnchorPoint>>();
        #endregion
        #endregion

        #region Lines
        /// <summary>
        /// Hole dragged by the user; OnMouseUp moves the matching entry of m_listAnchorPoints only
        /// when this is non-null and found in m_listAnchorHoles.
        /// </summary>
        private AnchorHole m_PreviousSelNode;
        private AnchorHole m_CurrentSelNode;
        private Entity m_SelectedEntity;
        private int m_nNumOfCols = 0;
        private int m_nNumOfRows = 0;
        private double m_dCircPatternRad = 0.0;
        private int m_nNumOfAnchors = 0;
        /// <summary>
        /// Index into m_listAnchorHoles of the hole being moved, or -1 for none; the drop overlap
        /// test skips the hole at this index.
        /// </summary>
        private int m_nSelectedHoleIndex = -1;
        private AnchorPoint pCurretPoint = new AnchorPoint();
        /// <summary>
        /// Plane position of the latest mouse-up, after snapping; replaced on every OnMouseUp.
        /// </summary>
        private AnchorPoint pEndPoint = new AnchorPoint();
        private double m_dEccentricityInX = 0.0;
        private double m_dEccentricityInY = 0.0;
        private double m_dOrigXEceentricity;
        private double m_dOrigYEceentricity;
        /// <summary>
        /// OnMouseUp edits the layout only in eIdle_DropAnchor or eIdle_AnchorMove; a right-click
        /// resets it to eNone.
        /// </summary>
        public eCommandState m_cmdState;
        private eDesignMode m_eDesignMode;
        /// <summary>
        /// Anchor coordinates, index-aligned with m_listAnchorHoles: the move path finds a hole's
        /// index and edits the point at that same index.
        /// </summary>
        private List<AnchorPoint> m_listAnchorPoints = new List<AnchorPoint>();
        private List<AnchorPoint> m_listAnchorPointsBeforeTranslation = new List<AnchorPoint>();
        private List<AnchorPoint> m_listMatrixAnchorPoints = new List<AnchorPoint>();
        private List<AnchorPoint> m_listFirstColAnchorPoints = new List<AnchorPoint>();
        private List<DashLine> m_listAnchorLines = new List<DashLine>();
        /// <summary>
        /// Placed holes; drops are tested against each of them for overlap, and Count + 1 numbers
        /// the next hole.
        /// </summary>
        private List<AnchorHole> m_listAnchorHoles = new List<AnchorHole>();
        private List<AnchorHole> m_templistAnchors = new List<AnchorHole>();
        private List<AnchorNumberText> m_listAnchorNumbers = new List<AnchorNumberText>();
        private List<MatrixDimHorizontal> m_listAnchorDimsAlongX = new List<MatrixDimHorizontal>();
        private List<MatrixDimVertical> m_listAnchorDimsAlongY = new List<MatrixDimVertical>();
        private int nDecimalPlaces = Constants.GeomEditorDecimalCount;

        #endregion
        #region DIMENSIONS
        private List<AnchorDimHorizontal> m_listPlateToAnchorDims = new List<AnchorDimHorizontal>();
        private List<AnchorPoint> listFirstRowPoints = new List<AnchorPoint>(), listLastRowPoints = new List<AnchorPoint>();
        private List<AnchorPoint> listFirstColPoints = new List<AnchorPoint>(), listLastColPoints = new List<AnchorPoint>();

        private AnchorPlateDimHorizontal m_dimAnchorPlateWidth;
        private AnchorPlateDimVertical m_dimAnchorPlateHeight;
        private MatrixDimHorizontal m_dimCircAnchorRadius;
        private MatrixDimHorizontal m_editedHorMatrixDim;
        private MatrixDimVertical m_editedVerMatrixDim;
        #endregion
        #endregion
        
        #region Variables
        private int scalingFactor = 1;
        public LinearDim m_editedDim = null;
        public AnchorDimHorizontal m_editedAnchorDim = null;
        public AnchorPlateDimVertical m_editedDimVert = null;
        private Point2D ptAnchorPlateCentroid = null;
        /// <summary>
        /// Preview hole shown while placing; removed on right-click and when a drop overlaps an
        /// existing hole.
        /// </summary>
        public AnchorHole m_regDynamicAnchor = null;
        private AnchorHole slottedHole = null;
        private AnchorNumberText newText = null;
        private DashCircle m_cirPatternGrid = null;
        private ToolTip viewporttooltip;
        private bool m_bInitialZoomFit = false;
        private bool m_bWndInitialized = false;
        public AnchorNumberText m_DynamicAnchorNumber;
        /// <summary>
        /// Cleared when a drop is rejected for overlapping another hole.
        /// </summary>
        private bool m_bAddSlottedAnchor = false;
        /// <summary>
        /// With the next flag, copied onto the dropped point so the new hole records its slot
        /// direction.
        /// </summary>
        private bool m_bAddSlottedAnchorAlongX;
        private bool m_bAddSlottedAnchorAlongY;
        private Point3D ptPlateMinX, ptPlateMaxX, ptPlateMinY, ptPlateMaxY;
        /// <summary>
        /// Extreme anchor positions that DecideBaseMaterialSize reads to measure the layout's X and
        /// Y extent.
        /// </summary>
        private Point3D ptAnchorMinX, ptAnchorMaxX, ptAnchorMinY, ptAnchorMaxY;

        #region Plate Steps

        private AnchorDimHorizontal m_dimPlateXMinToAnchorXMin;
        private AnchorDimHorizontal m_dimPlateXMaxToAnchorXMax;
        private AnchorDimVertical m_dimPlateYMaxToAnchorYMax;
        private AnchorDimVertical m_dimPlateYMinToAnchorYMin;

        #endregion

        private estandardPatternType m_ePatternType;
        private ePredefinedLayoutType m_ePredefinedLayoutType;
        #endregion

        #region Booleans
        /// <summary>
        /// True only while RotateAnchorLayout runs its layout update.
        /// </summary>
        private bool isRotateClicked = false;
        /// <summary>
        /// Static, so the value is shared by every viewport instance; OnMouseUp clears it after
        /// each accepted drop or move.
        /// </summary>
        public static bool isEccentricitySetFromGrid = false;
        private bool NoAnchorOnXPlus = false;
        private bool NoAnchorOnXMinus = false;
        private bool NoAnchorOnYPlus = false;
        private bool NoAnchorOnYMinus = false;
        #endregion
        private double AnchorXMaxDistance;
        private double AnchorXMinDistance;
        private double AnchorYMaxDistance;
        private double AnchorYMinDistance;
        /// <summary>
        /// Unit scale applied to all drawing sizes: 1 for metric meters, 25.4 for imperial, and 1
        /// for any other unit, which keeps the field defaults.
        /// </summary>
        private double ScaleFactor = 1;

        #region BM
        Point3D BMMinXPoint, BMMaxXPoint, BMMinYPoint, BMMaxYPoint;
        double BMXMaxDistance, BMXMinDistance, BMYMaxDistance, BMYMinDistance;
        private IApplicationLogger applicationLogger;
        #endregion
        #endregion
        /// <summary>
        /// This is a constructor for 2Dplane 
        /// It scales the drawing sizes to the current design unit
        /// </summary>
        public AnchorLayoutViewport()
        {
            try
            {
                // Resolved first so the catch blocks below can log any later failure.
                applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
                viewporttooltip = new System.Windows.Controls.ToolTip();
                // For this one preset, the target unit is forced to the current unit, so the
                // scaling branch below follows the current design unit.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.Biggs_Pendent_Anchor_Template)
                {
                    Globals.Default.ToCurrentDesignUnit = Globals.Default.CurrentDesignUnit;
                }
                if (Globals.Default.ToCurrentDesignUnit == CurrentDesignUnit.Metric_In_Meter)
                {
                    ScaleFactor = 1.0;
                    nGridpointsDist = 1 * ScaleFactor;
                    nDimLineGap = Convert.ToInt32(5 * ScaleFactor);//Dimentionline Gap from anchor plate
                    nAnchorHoleSize = 0.4 * ScaleFactor;
                    nAnchorHoleInerDia = 0.3 * ScaleFactor;
                    // Convert.ToInt32 rounds to the nearest integer, e.g. imperial 10 * 25.4 =
                    // 254.
                    m_nAnchorPlateSize = Convert.ToInt32(10 * ScaleFactor); // 10mm along X and Y directions
                    m_nBasePlateSize = Convert.ToInt32(10 * ScaleFactor);
                    m_nDimLineOffsete = Convert.ToInt32(2 * ScaleFactor); // 2mm offset along X and Y axes to avoid overlapping issues of XY to original x,y offsets dims
                    nDimTextSize = 0.7 * ScaleFactor;
                    nDimArrowHeadSize = 0.5 * ScaleFactor;
                    nHoleBordersize = 3;
                    nNodeTextSize = 0.3 * ScaleFactor;
                }
                else if (Globals.Default.ToCurrentDesignUnit == CurrentDesignUnit.Imperial)
                {
                    ScaleFactor = 25.4;
                    nGridpointsDist = 1 * ScaleFactor;
                    nDimLineGap = Convert.ToInt32(5 * ScaleFactor);//Dimentionline Gap from anchor plate
                    nAnchorHoleSize = 0.4 * ScaleFactor;
                    nAnchorHoleInerDia = 0.3 * ScaleFactor;
                    m_nAnchorPlateSize = Convert.ToInt32(10 * ScaleFactor); // 10mm along X and Y directions
                    m_nBasePlateSize = Convert.ToInt32(10 * ScaleFactor);
                    // Imperial example: 2 * 25.4 = 50.8, which rounds to 51.
                    m_nDimLineOffsete = Convert.ToInt32(2 * ScaleFactor); // 2mm offset along X and Y axes to avoid overlapping issues of XY to original x,y offsets dims
                    // Here the size is rounded to a whole number, unlike the metric branch: 0.7 *
                    // 25.4 = 17.78 gives 18, and 0.5 * 25.4 = 12.7 gives 13 on the next line.
                    nDimTextSize = Convert.ToInt32(0.7 * ScaleFactor);
                    nDimArrowHeadSize = Convert.ToInt32(0.5 * ScaleFactor);
                    nHoleBordersize = 3;
                    nNodeTextSize = 0.3 * ScaleFactor;
                }

                float DashSize;
                // Dash length is 0.6 in metric meters and 15.24 in imperial, so the pattern keeps
                // its look at either scale.
                DashSize = (float)(0.6 * ScaleFactor);
                // Eyeshot pattern values: positive lengths draw, negative lengths are gaps and 0
                // is a dot.
                LineTypes.Add("DashDot", new float[] { DashSize, -DashSize, 0, (float)ScaleFactor });
                Rendered.ShadowMode = shadowType.None;
                MinimumFramerate = 0;
                //To disable ClearType
                CacheMode = new System.Windows.Media.BitmapCache { RenderAtScale = 1, EnableClearType = false };
                Cursor = new System.Windows.Input.Cursor("C:\\Windows\\Cursors\\arrow_i.cur");

                // Bold Arial style registered under the name "customtext" so entities can refer to
                // it by name.
                TextStyle res = new TextStyle("customtext", "Arial", fontStyle.Bold, 1);

                TextStyles.Add(res);

                // The subscription token is the class name followed by a random number from 1 to
                // 9, since Random.Next excludes its upper bound.
                Messenger.Default.Register<_2DLayoutData>("AnchorLayoutViewport" + new Random().Next(1, 10), OnReceivePlateCoordinates);

                // Created after the unit branches so the helper receives the final ScaleFactor.
                m_2DUtils = new DALRONO.TORMEREX.Shared._2DUtilities(this, ScaleFactor);
            }
            catch (EyeshotMemoryLeakException ex)
            {
                applicationLogger.ErrorAsync("EyeshotMemoryLeakException in function AnchorLayoutViewport: ", ex);
            }
            catch (EyeshotException exc)
            {
                applicationLogger.ErrorAsync("EyeshotException in function AnchorLayoutViewport: ", exc);
            }
            catch (OutOfMemoryException oOMex)
            {
                applicationLogger.ErrorAsync("OutOfMemoryException in function AnchorLayoutViewport: ", oOMex);
            }
            catch (Exception eGen)
            {
                applicationLogger.ErrorAsync("Error in function AnchorLayoutViewport : ", eGen);
            }
        }

        public void OnReceivePlateCoordinates(_2DLayoutData InPlateData)
        {
        }
        /// <summary>
        /// Must run before right-clicks or rotation, because both call into the window stored here.
        /// </summary>
        public void SetWindowHandle(WndHoleLayout inWnd)
        {
            m_AppMainWnd = inWnd;
        }
        /// <summary>
        /// This function will set the drawing plane from three points
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="p3"></param>
        public void SetPlane(AnchorPoint p1, AnchorPoint p2, AnchorPoint p3)
        {
            try
            {
                // The points are stored before the plane is built, so if plane construction
                // throws, they change while plane keeps its previous value.
                this.p1 = p1;
                this.p2 = p2;
                this.p3 = p3;
                //Creating plane using 3 points
                plane = new Plane(p1, p2, p3);
            }
            catch (Exception eGen)
            {
                applicationLogger.ErrorAsync("Error in function SetPlane : ", eGen);
            }
        }

        /// <summary>
        /// This virtual function is to handleRight button 
        /// mouse down event in Viewport class
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseRightButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                // Drops the placement preview and repaints before the command state is reset.
                RemoveEntity(m_regDynamicAnchor);
                Invalidate();
                m_cmdState = eCommandState.eNone;
                // Needs SetWindowHandle first; if this call throws, the error is logged and the
                // base handler is skipped.
                m_AppMainWnd.EndDrawingOperation();
                base.OnMouseRightButtonDown(e);
            }
            catch (EyeshotException exEyeshot)
            {
                applicationLogger.ErrorAsync("EyeshotException in function OnMouseRightButtonDown : ", exEyeshot);
            }
            catch (Exception eGen)
            {
                applicationLogger.ErrorAsync("Error in function OnMouseRightButtonDown : ", eGen);
            }
        }
        ///<summary>
        /// This function will disable keyboard keys, including the arrow keys
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Marks every key handled without calling the base handler, so the control's own
            // keyboard navigation, arrow keys included, never runs.
            e.Handled = true;
        }
        /// <summary>
        /// This function will check if the dropped anchor is within the base plate or not
        /// </summary>
        /// <param name="pInputAnchor"></param>
        /// <returns></returns>
        private bool IsValidAnchor(AnchorPoint pInputAnchor)
        {
            try
            {
                // Without a base plate there is nothing to test against, so every position is
                // accepted.
                if (m_basePlate == null) // dont check if anchor is inside plate for xml import
                {
                    return true;
                }
                if (pInputAnchor == null)
                {
                    return true;
                }
                // The containment test uses the anchor's X and Y at z = 0.
                var XYZPoint = new Point3D(pInputAnchor.X, pInputAnchor.Y, 0);

                if (!m_basePlate.IsPointInside(XYZPoint))
                {
                    // On rejection the user sees an error, and the caller abandons the drop or
                    // move.
                    ShowError(LocalizedText.AddmoveAnchor);
                    return false;
                }
                return true;
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Anchor Editor : EyeshotException in function IsValidAnchor : ", ex);
                // Any exception rejects the anchor.
                return false;
            }
            catch (Exception eGen)
            {
                applicationLogger.ErrorAsync("Error in function IsValidAnchor", eGen);
                return false;
            }
        }

        /// <summary>
        /// The return value is always false, and OnMouseUp ignores it; the warning does not stop
        /// the drop or move.
        /// </summary>
        private bool WarnForAnchorOutsidePlate()
        {
            ShowWarning(LocalizedText.BaseplateSize);
            return false;
        }

        /// <summary>
        /// This virtual function is to handle mouse up event in Viewport class
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            try
            {
                #region Mouse event
                Point3D ptworld = null;
                bool bIsAnchorintersect = false;
                System.Drawing.Point mousePos = RenderContextUtility.ConvertPoint(this.GetMousePosition(e));
                // Projects the screen position onto the current drawing plane; this unsnapped
                // point is used for the overlap test.
                this.ScreenToPlane(mousePos, plane, out ptworld);
                pEndPoint = new AnchorPoint(ptworld);
                #endregion
                #region Anchor Dropping
                if (m_cmdState == eCommandState.eIdle_DropAnchor)
                {
                    int nAnchorIntersectCount = 0;
                    // Temporary hole of radius nAnchorHoleSize at the pointer, used only to test
                    // for overlap with existing holes.
                    Circle circleTwo = new Circle(pEndPoint, nAnchorHoleSize);
                    AnchorHole regTwo = new AnchorHole(new List<ICurve> { circleTwo });
                    for (int nItrator = 0; nItrator < m_listAnchorHoles.Count; nItrator++)
                    {
                        AnchorHole regOne = m_listAnchorHoles[nItrator];
                        // Skipping the hole being moved keeps it from colliding with itself; at
                        // that index the flag keeps its prior value, which is false because the
                        // loop stops at the first hit.
                        if (m_nSelectedHoleIndex != nItrator)
                        {
                            bIsAnchorintersect = DoRegionIntersect(regTwo, regOne);
                        }
                        if (bIsAnchorintersect)
                        {
                            nAnchorIntersectCount++;
                        }
                        if (nAnchorIntersectCount > 0)
                        {
                            break;
                        }
                    }
                    // On overlap, all preview entities are removed and the slotted mode ends; only
                    // the repaint and base handler below still run.
                    if (bIsAnchorintersect)
                    {
                        this.ShowError(LocalizedText.AddanchorHole);
                        RemoveEntity(m_regDynamicAnchor);
                        RemoveEntity(tDynamicNodeText);
                        RemoveEntity(m_DynamicAnchorNumber);
                        m_bAddSlottedAnchor = false;

                    }
                    else
                    {

                        RemoveEntity(tDynamicNodeText);


                    }
                }
                else
                {
                    RemoveEntity(tDynamicNodeText);
                
                }
                #endregion
          
                if (bIsAnchorintersect == false)
                {
                    // Outside the drop and move states, a mouse-up changes nothing in the layout.
                    if (m_cmdState != eCommandState.eIdle_DropAnchor && m_cmdState != eCommandState.eIdle_AnchorMove)
                    {
                        base.OnMouseUp(e);
                        return;
                    }
                    #region Anchor Snapping
                    // Adjusts the point with CheckForAnchorPoint, then snaps it to grid spacing
                    // when snapping is on.
                    CheckForAnchorPoint(ref pEndPoint);
                    if (m_bSnapToGrid)
                    {
                        SnapToGrid(ref pEndPoint);
                    }
                    #endregion
                    if (m_cmdState == eCommandState.eIdle_DropAnchor)
                    {
                        #region Anchor Dropping From pick box
                        // The slot direction is copied before validation so the stored point
                        // carries it.
                        pEndPoint.m_bIsSlottAlongX = m_bAddSlottedAnchorAlongX;
                        pEndPoint.m_bIsSlottAlongY = m_bAddSlottedAnchorAlongY;
                        //Valid anchor?
                        if (!IsValidAnchor(pEndPoint))
                        {
                            base.OnMouseUp(e);
                            return;
                        }
                        if (m_AnchorPlate == null)
                        {
                            WarnForAnchorOutsidePlate();
                        }
                        else if (!(m_AnchorPlate.IsPointInside(new Point3D(pEndPoint.X, pEndPoint.Y, 0.01 * ScaleFactor)))
                            &&
                          Globals.Default.SelectedDesignPreset != DesignPresets.Biggs_Pendent_Anchor_Template)
                        {
                            WarnForAnchorOutsidePlate();
                        }

                        if (AddAnchorpointToList(pEndPoint))
                        {
                            // New holes are numbered from the current count, e.g. with 3 holes the
                            // new one is number 4; if placement fails, the layout is not
                            // refreshed.
                            if (!PutHoleOnViewPort(pEndPoint, m_listAnchorHoles.Count() + 1))
                            {
                                base.OnMouseUp(e);
                                return;
                            }
                            FindAnchorMinMaxPoints();
                        }
                        else
                        {
                            base.OnMouseUp(e);
                            return;
                        }
                        #endregion
                    }
                    else if (m_CurrentSelNode != null)
                    {
                        #region  Anchor Movment by drag and drop
                        //Valid anchor?
                        if (!IsValidAnchor(pEndPoint))
                        {
                            // A rejected move returns without refreshing the layout or calling the
                            // base handler.
                            return;
                        }
                        if (m_AnchorPlate == null)
                        {
                            WarnForAnchorOutsidePlate();
                        }
                        else if (!(m_AnchorPlate.IsPointInside(new Point3D(pEndPoint.X, pEndPoint.Y, 0.01 * ScaleFactor)))
                             &&
                          Globals.Default.SelectedDesignPreset != DesignPresets.Biggs_Pendent_Anchor_Template)
                        {
                            WarnForAnchorOutsidePlate();
                        }
                        #region Bolt Pattern
                        // The hole's list index also addresses its point in m_listAnchorPoints,
                        // because the two lists are kept aligned.
                        m_nSelectedHoleIndex = m_listAnchorHoles.FindIndex(a => a == m_CurrentSelNode);
                        if (m_nSelectedHoleIndex != -1)
                        {

                            m_listAnchorPoints[m_nSelectedHoleIndex].X = pEndPoint.X;
                            m_listAnchorPoints[m_nSelectedHoleIndex].Y = pEndPoint.Y;
                            m_listAnchorPoints[m_nSelectedHoleIndex].Z = pEndPoint.Z;
                            FindAnchorMinMaxPoints();

                        }
                        #endregion
                        #endregion
                    }
                    // Any accepted drop or move clears the grid-set eccentricity flag before the
                    // layout is rebuilt.
                    isEccentricitySetFromGrid = false;
                    this.UpdateAnchorLayout();
                }

                #region Refreshing Units
                Invalidate();
                base.OnMouseUp(e);
                #endregion
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Anchor Editor : EyeshotException in function OnMouseUp : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function OnMouseUp : ", ex);
            }
        }

        private bool DoRegionIntersect(Region regionOne, Region regionTwo)
        {
            try
            {
                // Two regions overlap when Eyeshot's intersection yields at least one region;
                // touching without a shared area depends on what Intersection returns.
                return (Region.Intersection(regionOne, regionTwo).Count() != 0);
            }
            catch (EyeshotMemoryLeakException exEyeshotMemLeak)
            {
                applicationLogger.ErrorAsync("EyeshotMemoryLeakException in function DoRegionIntersect: ", exEyeshotMemLeak);
                // Every exception is reported as no intersection, so the caller treats the drop as
                // free of overlap.
                return false;
            }
            catch (EyeshotException exEyeshot)
            {
                applicationLogger.ErrorAsync("EyeshotException in function DoRegionIntersect: ", exEyeshot);
                return false;
            }
            catch (OutOfMemoryException oOmex)
            {
                applicationLogger.ErrorAsync("OutOfMemoryException in function DoRegionIntersect: ", oOmex);
                return false;
            }
            catch (Exception eGen)
            {
                applicationLogger.ErrorAsync("Exception in function DoRegionIntersect : ", eGen);
                return false;
            }
        }
        /// <summary>
        /// This function will decide the base plate size if the Basepalte size is less than anchor plate size
        /// </summary>
        public void DecideBaseMaterialSize()
        {
            try
            {
                // Reads the extremes recorded for the current anchors, so these must be set before
                // the call.
                double farthestX = ptAnchorMaxX.X - ptAnchorMinX.X;
                double farthestY = ptAnchorMaxY.Y - ptAnchorMinY.Y;
                int nAnchorBasePlateDimensions = 0;

                if (farthestX > farthestY)
                {
                    // The sum is cast to int before the integer halving. Metric example: farthestX
                    // 31.7 gives (int)33.7 = 33, and 33 / 2 = 16.
                    nAnchorBasePlateDimensions = (int)(farthestX + 2 * ScaleFactor) / 2;
                }
                else
                {
                    nAnchorBasePlateDimensions = (int)(farthestY + 2 * ScaleFactor) / 2;
                }
                // The base plate only takes the new size when it is at least m_nAnchorPlateSize,
                // e.g. 16 >= 10 in metric; otherwise m_nBasePlateSize is unchanged.
                if (nAnchorBasePlateDimensions >= m_nAnchorPlateSize)
                {
                    m_nBasePlateSize = nAnchorBasePlateDimensions;
                }
            }
            catch (Exception eGen)
            {
                applicationLogger.ErrorAsync("Error in function DecideBaseMaterialSize : ", eGen);
            }
        }
        /// <summary>
        /// This function will rotate an anchor layout based on the rotaion angle given in degrees
        /// </summary>
        /// <param name="dRotnAngle">in degree</param>
        public void RotateAnchorLayout(double dRotnAngle)
        {
            try
            {
                // Raised for the duration of the rotation's layout update.
                isRotateClicked = true;
                List<AnchorPoint> listInter = new List<AnchorPoint>();

                OffsetVals OffsetUIObject = null;
                foreach (AnchorPoint point in m_listAnchorPoints)
                {
                    Point3D newPoint = new Point3D(point.X, point.Y, point.Z);
                    Point3D deltaPoint = new Point3D(0, 0, 0);
                    // The pivot stays at the origin unless a group centroid exists. Then the first
                    // row of the window's offset grid is used, if it has one, and otherwise the
                    // centroid rounded to 3 decimals.
                    if (ptAnchorGroupCentroid != null)
                    {
                        if (m_AppMainWnd.OffsetGrid != null && m_AppMainWnd.OffsetGrid.Items.Count > 0)
                        {
                            OffsetUIObject = (OffsetVals)m_AppMainWnd.OffsetGrid.Items[0];
                            if (OffsetUIObject != null)
                            {
                                deltaPoint = new Point3D(OffsetUIObject.xOffset, OffsetUIObject.yOffset);
                            }
                        }
                        else
                        {
                            deltaPoint = new Point3D(Math.Round(ptAnchorGroupCentroid.X, 3), Math.Round(ptAnchorGroupCentroid.Y, 3), 0);
                        }
                    }

                    // The rotation math is in _2DUtilities; only X and Y are written back, so each
                    // point keeps its Z.
                    newPoint = m_2DUtils.RotatePoint(dRotnAngle, newPoint, deltaPoint);
                    point.X = newPoint.X;
                    point.Y = newPoint.Y;
                }
                // Recomputes the extremes from the rotated points, then rebuilds the layout with
                // the flags true and false.
                FindAnchorMinMaxPoints();
                UpdateAnchorLayout(true, false);
                isRotateClicked = false;
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Anchor Editor : EyeshotException in function RotateAnchorLayout : ", ex);
                // Failures are logged and also reported to the user with a modal message box.
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in function RotateAnchorLayout : ", ex);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }
    }
}
