/*
 * Runs an interactive 2D editor for a base plate outline that sits on a square concrete block,
 * with a beam profile placed on the plate and dimension lines between their centroids. Mouse
 * clicks are projected onto a plane, snapped to the grid and checked before they become nodes.
 * m_listClickedPoints holds each node once. m_listFinalPoints holds the same nodes with the first
 * repeated at the end to close the ring. A layout counts as valid when its region can be extruded
 * into a mesh. Show2DLayout is the central redraw: it clears every entity, then rebuilds and
 * re-adds the plate region, nodes, dimensions, the owning window's node grid rows, the concrete
 * block and the beam profile, and it returns false on an invalid layout so callers can roll back.
 * SetWindowHandle has to be called before any click or redraw, because several paths call the
 * window without a null check.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.Core;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;
using Color = System.Drawing.Color;
using DesignUnit = DALRONO.TORMEREX.BusinessLogic.Codes.DesignUnit;
using DesignMethods = DALRONO.TORMEREX.BusinessLogic.DesignMethods;

namespace DALRONO.TORMEREX.UIPresentation.UserControls._2DModelling.Base_Plate_Layout.View
{
    /// <summary>
    /// Derives from the Eyeshot Design control, so the entity list, viewports, camera, grid,
    /// ZoomFit and the mouse overrides below all come from the base control.
    /// </summary>
    public class PlateLayoutViewport : devDept.Eyeshot.Control.Design
    {
        #region Data Members

        /// <summary>
        /// Helper built in the constructor with this viewport and the unit scale factor; it draws
        /// the reference axis, computes polygon area centroids and rotates points.
        /// </summary>
        DALRONO.TORMEREX.Shared._2DUtilities m_2DUtils;

        #region Geometry

        /// <summary>
        /// Loaded from stored plate data in InitializeGraphics; when true, SnapToGrid rounds every
        /// projected mouse point to the grid.
        /// </summary>
        public bool m_bSnapToGrid { get; set; }
        /// <summary>
        /// Copied into the viewport grid's visibility by UpdateBackgroundGrid, which
        /// RemoveAllEntities calls on every redraw.
        /// </summary>
        public bool m_bShowGrid { get; set; }

        /// <summary>
        /// Current plate region. CreateBasePlate replaces it on each valid redraw. It is also used
        /// for the inside tests in TranlateBeamProfile and for colouring the live triangle in
        /// OnMouseMove.
        /// </summary>
        DALRONO.TORMEREX.Shared.AnchorPlateRegion m_BasePlate = null;
        /// <summary>
        /// Track how many of the first two clicks of a drawing session were taken. OnMouseUp forces
        /// them true once the final list already holds one or two points, and ClearAllData resets
        /// both.
        /// </summary>
        bool bFirstClick = false;
        bool bSecondClick = false;
        /// <summary>
        /// Half the side length of a node square; the constructor multiplies it by the unit scale,
        /// giving 0.3 in inches or 7.62 in millimetres.
        /// </summary>
        double nNodeSize = 0.3;
        double nNodeTextSize = 0.3;

        /// <summary>
        /// Screen positions are projected onto this plane; it defaults to XY and SetPlane replaces
        /// it.
        /// </summary>
        devDept.Geometry.Plane plane = devDept.Geometry.Plane.XY;
        devDept.Geometry.Point3D p1 = devDept.Geometry.Point3D.Origin;
        devDept.Geometry.Point3D p2 = devDept.Geometry.Point3D.Origin;
        devDept.Geometry.Point3D p3 = devDept.Geometry.Point3D.Origin;

        /// <summary>
        /// Rubber-band entities: a preview triangle, a floating node square and its coordinate
        /// text. They are replaced on every mouse move and removed on mouse up.
        /// </summary>
        devDept.Eyeshot.Entities.Region rDynamic;
        devDept.Eyeshot.Entities.Quad nodeQadDynamic;
        DALRONO.TORMEREX.Shared.NodeNumber tDynamicNodeText;
        DALRONO.TORMEREX.Shared.NodeNumber dynamicNodeNumber;
        /// <summary>
        /// Positions found by the nearest-node searches in InsertNewNode and OnMouseMove, or -1
        /// before any search; ShowNearestNodes reports them.
        /// </summary>
        int nIndexStart = -1;
        int nIndexMiddle = -1;
        int nIndexEnd = -1;
        /// <summary>
        /// Scratch points that receive the projected cursor; the start, middle and end points also
        /// feed the preview triangle and the invalid-polygon flash in OnMouseUp.
        /// </summary>
        devDept.Geometry.Point3D pCurretPoint = new devDept.Geometry.Point3D();
        devDept.Geometry.Point3D pStartPoint = new devDept.Geometry.Point3D();
        devDept.Geometry.Point3D pEndPoint = new devDept.Geometry.Point3D();
        devDept.Geometry.Point3D pMiddlePoint = new devDept.Geometry.Point3D();
        devDept.Eyeshot.Entities.LinearPath m_linearPath = null;
        devDept.Eyeshot.Entities.LinearPath m_concreteBlocklinearPath = null;
        /// <summary>
        /// Concrete block region; besides being drawn, it decides the floating text colour in
        /// PutDynamicNodeOnViewPort.
        /// </summary>
        DALRONO.TORMEREX.Shared.ConcreteBlockRegion m_concreteBlockRegion = null;
        devDept.Eyeshot.Entities.Mesh meshFromRegion;
        /// <summary>
        /// Text built up by ShowNodesInMessage; nothing there clears it, so each call appends to
        /// the previous output.
        /// </summary>
        string strPoints = string.Empty;
        /// <summary>
        /// Closed outline of the concrete block. InitializeGraphics loads it from stored data, and
        /// ShowConcreteBlock rebuilds it as a square around the origin.
        /// </summary>
        List<devDept.Geometry.Point3D> m_listConcretePts = new List<devDept.Geometry.Point3D>();
        List<devDept.Geometry.Point3D> m_listOrigBasePlatePts = new List<devDept.Geometry.Point3D>();
        /// <summary>
        /// Half side of the concrete square, which also sets where dimension lines sit. It starts
        /// at 10 inches or 254 mm and is recomputed from the plate extent in ShowConcreteBlock.
        /// </summary>
        double m_nBasePlateSize = 10;
        /// <summary>
        /// Circle region for the circular layout; DrawCircularPlate creates it and Show2DLayout
        /// draws it, using the radius below.
        /// </summary>
        devDept.Eyeshot.Entities.Region m_cirReg = null;
        double m_dcircRegRadius;
        /// <summary>
        /// Distance between dimension lines and the block edge, truncated to an int after scaling:
        /// 3 in inches, and (int)(3 * 25.4) = 76 in millimetres.
        /// </summary>
        int nDimOffset = 3;
        NodeData m_NodeData;

        PlateLayoutWindow m_AppMainWnd;

        /// <summary>
        /// Decimal places used when node coordinates are rounded for the node grid rows.
        /// </summary>
        int nDecimalPlaces = DALRONO.TORMEREX.Shared.Constants.GeomEditorDecimalCount;
        public eLayoutType m_eLayoutType = eLayoutType.NORMAL_LAYOUT;
        /// <summary>
        /// Dimension text height and arrowhead size, both scaled by the unit factor in the
        /// constructor.
        /// </summary>
        double nDimTextSize = 0.7;
        int nSelectedNodeIndex = 0;
        /// <summary>
        /// ZoomFit receives this negated; Show2DLayout swaps in other values for one design type.
        /// </summary>
        int nZoomFitScale = 4000;
        double nDimArrowHeadSize = 0.5;
        /// <summary>
        /// Set in GetCentroidOfAnchorPlate to how far the plate centroid moved since the previous
        /// computation.
        /// </summary>
        devDept.Geometry.Point3D ptPlateCentroidTranslation = new devDept.Geometry.Point3D();

        /// <summary>
        /// Node squares involved in the last selection change, and the coordinates of the selected
        /// node; OnMouseMove reads the coordinates to find that node's neighbours while it is
        /// dragged.
        /// </summary>
        devDept.Eyeshot.Entities.Quad m_PreviousSelNode;
        devDept.Eyeshot.Entities.Quad m_CurrentSelNode;
        devDept.Geometry.Point3D m_CurrentSelNodeCoord;

        /// <summary>
        /// Preview line from node 1 to the cursor, or to node 2 after the second click.
        /// </summary>
        devDept.Eyeshot.Entities.Line lnFromFirstTwoPts = null;

        /// <summary>
        /// Distinct nodes in the current order, with no closing copy; AddClickedNodeInList refuses
        /// a 31st entry.
        /// </summary>
        List<devDept.Geometry.Point3D> m_listClickedPoints = new List<devDept.Geometry.Point3D>();
        /// <summary>
        /// Outline points of the beam profile. TranlateBeamProfile uses them for its inside-plate
        /// test and GetCentroidOfBeamProfile for the beam centroid.
        /// </summary>
        List<devDept.Geometry.Point3D> m_listBeamProfilePoints = new List<devDept.Geometry.Point3D>();
        /// <summary>
        /// Every label that PutNodeOnViewPort adds is appended here.
        /// </summary>
        List<DALRONO.TORMEREX.Shared.NodeNumber> m_listNodeNumbers = new List<DALRONO.TORMEREX.Shared.NodeNumber>();
        /// <summary>
        /// Node squares in drawing order. UpdateNodesOnViewPort draws them in final-list order, so
        /// an index here matches an index in m_listFinalPoints, and OnSelectionChanged relies on
        /// that.
        /// </summary>
        List<devDept.Eyeshot.Entities.Quad> listNodesOnViewPort = new List<devDept.Eyeshot.Entities.Quad>();
        bool m_bRefreshDisplay;
        /// <summary>
        /// Grid spacing in drawing units: 1 in inches or 25.4 in millimetres by default, replaced
        /// by the stored grid size when plate data exists.
        /// </summary>
        double nGridpointsDist = 1;
        /// <summary>
        /// Unit factor, 1 for inches and 25.4 for millimetres. It scales every drawing size and
        /// every small Z lift that stacks the layers: block at 0, plate at 0.01, nodes at 0.03,
        /// labels at 0.04 to 0.05, beam at 0.06 and dimensions at 0.06 to 0.07.
        /// </summary>
        double ScaleFactor = 1;

        devDept.Eyeshot.Entities.Mesh m_SoliddPlate;
        devDept.Eyeshot.Entities.Mesh m_ConcreteBlock;
        devDept.Eyeshot.Entities.Mesh m_beam;
        /// <summary>
        /// Extreme plate nodes (leftmost, rightmost, lowest, highest). FindPlateMinMaxPoints sets
        /// them for polygons and Show2DLayout sets them to ±radius for circles; they drive the
        /// width and height dimensions and the concrete block size.
        /// </summary>
        devDept.Geometry.Point3D ptPlateMinX;
        devDept.Geometry.Point3D ptPlateMaxX;
        devDept.Geometry.Point3D ptPlateMinY;
        devDept.Geometry.Point3D ptPlateMaxY;

        /// <summary>
        /// Extreme points of the concrete outline, set by FindBaseMaterialMinMaxPoints.
        /// </summary>
        devDept.Geometry.Point3D ptBaseMtlMaxY;
        devDept.Geometry.Point3D ptBaseMtlMaxX;
        devDept.Geometry.Point3D ptBaseMtlMinY;
        devDept.Geometry.Point3D ptBaseMtlMinX;

        #region Base Plate Centroid and Label
        devDept.Geometry.Point3D ptPlateCentroid; // Final CG point
        devDept.Geometry.Point3D ptPlateCentroidPrev; // Previous centroid value
        #endregion

        #region Beam Centroid context
        devDept.Geometry.Point3D ptBeamCentroid; // Final CG point
        devDept.Geometry.Point3D ptPlateCentroidEx; // Plate CG using for calculations
        devDept.Geometry.Point3D ptBeamCentroidEx; // Beam CG using for calculations
        #endregion

        #region Beam Offset and Scale Factor
        /// <summary>
        /// Beam placement relative to the plate centroid: an X shift, a Y shift and a rotation in
        /// degrees. TranlateBeamProfile sets them and ShowBeamProfile applies them.
        /// </summary>
        double dBeamOffsetAngle;
        double dBeamXOffset;
        double dBeamYOffset;
        #endregion

        #region Dimension Entities

        /// <summary>
        /// Dimension entities are kept in fields so the previous one can be removed before a new
        /// one is added on each redraw.
        /// </summary>
        AnchorPlateDimHorizontal m_dimAnchorPlateWidth;
        AnchorPlateDimVertical m_dimAnchorPlateHeight;

        AnchorPlateDimHorizontal m_dimCGXCoordinates;
        AnchorPlateDimVertical m_dimCGYCoordinates;
        AnchorPlateDimHorizontal m_dimCircAnchorPlateRadius;

        #endregion

        MyFastPointCloud pointCloudFirstQuadrant;
        MyFastPointCloud pointCloudSecondQuadrant;
        MyFastPointCloud pointCloudThirdQuadrant;
        MyFastPointCloud pointCloudForthQuadrant;

        //Command
        public eCommandState m_cmdState = eCommandState.NOSTATE;
        /// <summary>
        /// Closed node ring (last entry equals the first). It stays null until a layout is loaded
        /// or drawn, and Show2DLayout treats an empty list as nothing to draw.
        /// </summary>
        List<devDept.Geometry.Point3D> m_listFinalPoints = null;
        eDesignMode m_eDesignMode;
        /// <summary>
        /// Distance from a candidate point to each clicked node, keyed by node; InsertNewNode and
        /// OnMouseMove fill it, and GetMiddleAndStartPoint reads it.
        /// </summary>
        Dictionary<devDept.Geometry.Point3D, double> dicPointDistances = new Dictionary<devDept.Geometry.Point3D, double>();
        BeameRegion beamProfile;
        /// <summary>
        /// True only while RotateAnchorPlate's redraw runs, so that redraw can pick a different
        /// initial zoom.
        /// </summary>
        bool isRotateClicked = false;
        public bool is2DLayoutUpdate;
        private IApplicationLogger applicationLogger;
        #endregion
        /// <summary>
        /// Guards InitializeGraphics so stored data is loaded only once per control.
        /// </summary>
        bool m_bWindowInitialized = false;
        public eNodeDrawMode m_eLayoutMode { get; set; }
        /// <summary>
        /// Set after the first successful Show2DLayout so the camera is zoom-fitted only once and
        /// later redraws keep the user's view.
        /// </summary>
        bool m_bInitialZoomFit = false;
        #endregion

        #region Methods

        /// <summary>
        /// Picks the unit scale from the current design unit: with the metric preset the current
        /// unit is copied in first, and inches or millimetres then scale every drawing size. Any
        /// other unit leaves the scale at 1 and the field initialisers as they are. If an exception
        /// is logged here, m_2DUtils stays null.
        /// </summary>
        public PlateLayoutViewport()
        {
            applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
            try
            {
                if (Globals.Default.SelectedDesignPreset is DesignPresets.Metric)
                {
                    Globals.Default.ToCurrentDesignUnit = Globals.Default.CurrentDesignUnit;
                }
                if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnit.Inch)
                {
                    ScaleFactor = 1.0;
                    nDimTextSize = 0.7 * ScaleFactor;
                    nDimArrowHeadSize = 0.5 * ScaleFactor;
                    nNodeSize = 0.3 * ScaleFactor;
                    nNodeTextSize = 0.3 * ScaleFactor;
                    m_nBasePlateSize = (double)10 * ScaleFactor;
                    nDimOffset = (int)(3 * ScaleFactor);
                    nGridpointsDist = 1.0 * ScaleFactor;
                }
                else if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnit.Millimeter)
                {
                    ScaleFactor = 25.4;
                    nDimTextSize = 0.7 * ScaleFactor;
                    nDimArrowHeadSize = 0.5 * ScaleFactor;
                    nNodeSize = 0.3 * ScaleFactor;
                    nNodeTextSize = 0.3 * ScaleFactor;
                    m_nBasePlateSize = (double)10 * ScaleFactor;
                    nDimOffset = (int)(3 * ScaleFactor);
                    nGridpointsDist = 1.0 * ScaleFactor;
                }
                // Registers a dash-dot pattern whose segment lengths follow the unit, for example
                // a 0.6 dash in inches and 15.24 in millimetres.
                var lineType = (float)(0.6 * ScaleFactor);
                LineTypes.Add("DashDot", new float[] { lineType, -lineType, 0.00F, (float)ScaleFactor });
                var style = new devDept.Eyeshot.TextStyle("customtext", "Arial", devDept.Eyeshot.fontStyle.Bold, 1);
                TextStyles.Add(style);
                Rendered.ShadowMode = devDept.Graphics.shadowType.None;
                MinimumFramerate = 0;
                CacheMode = new BitmapCache
                {
                    RenderAtScale = 1,
                    EnableClearType = false
                };

                m_2DUtils = new DALRONO.TORMEREX.Shared._2DUtilities(this, ScaleFactor);
            }
            catch (devDept.EyeshotMemoryLeakException exEyeshotMemory)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : EyeshotMemoryLeakException in function PlateLayoutViewport: ", exEyeshotMemory);
            }
            catch (devDept.EyeshotException exEyeshot)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : EyeshotException in function PlateLayoutViewport: ", exEyeshot);
            }
            catch (System.OutOfMemoryException exOutOfMemory)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : OutOfMemoryException in function PlateLayoutViewport: ", exOutOfMemory);
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function PlateLayoutViewport : ", generalizedException);
            }
        }

        /// <summary>
        /// Stores the owning window. Mouse handling, UpdateNodeDataGrid and Show2DLayout call it,
        /// so this must run before the user can draw.
        /// </summary>
        public void SetWindowHandle(PlateLayoutWindow wndIn)
        {
            try
            {
                m_AppMainWnd = wndIn;
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function SetWindowHandle : ", generalizedException);
            }
        }

        /// <summary>
        /// Rebuilds the projection plane through three points and keeps the points in fields.
        /// </summary>
        public void SetPlane(devDept.Geometry.Point3D p1, devDept.Geometry.Point3D p2, devDept.Geometry.Point3D p3)
        {
            try
            {
                this.p1 = p1;
                this.p2 = p2;
                this.p3 = p3;
                plane = new devDept.Geometry.Plane(p1, p2, p3);
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function SetPlane : ", generalizedException);
            }
        }

        /// <summary>
        /// Disable default behavior.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Marks every key as handled so the base control's own keyboard handling never runs;
            // the public OnKeyDown(sender, e) further down is a separate handler for the Escape
            // key.
            e.Handled = true;
        }

        /// <summary>
        /// Handles right button down events.
        /// </summary>
        protected override void OnMouseRightButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                // A right click ends the current drawing operation in the window and redraws from
                // the current final list, so any rubber-band entities disappear.
                m_AppMainWnd.EndDrawingOperation();
                Show2DLayout();
                base.OnMouseRightButtonDown(e);
            }
            catch (devDept.EyeshotException exEyeshot)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : EyeshotException in function OnMouseRightButtonDown: ", exEyeshot);
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function OnMouseRightButtonDown : ", generalizedException);
            }
        }

        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            try
            {
                // Live preview entities are dropped first, so no mouse-up path leaves them on
                // screen.
                RemoveEntity(rDynamic);
                RemoveEntity(nodeQadDynamic);
                RemoveEntity(tDynamicNodeText);
                // If a layout already exists, for example after loading, the one- and two-click
                // phases are skipped so the next click goes straight to node insertion.
                if (m_listFinalPoints != null)
                {
                    int nCount = m_listFinalPoints.Count;
                    if (nCount >= 1)
                    {
                        bFirstClick = true;
                    }
                    if (nCount >= 2)
                    {
                        bSecondClick = true;
                    }
                }

                // Only the create and modify commands take mouse-up input; every other state
                // leaves the click to the base control, which handles selection.
                if (m_cmdState == eCommandState.CREATEPLATE || m_cmdState == eCommandState.MODIFYGEOMETRY)
                {
                    ScreenToPlane(GetMousePosition(e).ConvertPoint(), plane, ref pCurretPoint);
                    ResetZCoordinate(ref pCurretPoint);
                }
                else
                {
                    base.OnMouseUp(e);
                    return;
                }

                // Drag-to-modify: the drop position becomes the new position of the node chosen in
                // OnSelectionChanged.
                if (m_cmdState == eCommandState.MODIFYGEOMETRY)
                {
                    ScreenToPlane(GetMousePosition(e).ConvertPoint(), plane, ref pEndPoint);
                    ResetZCoordinate(ref pEndPoint);
                    if (nSelectedNodeIndex != -1)
                    {
                        // Previous node
                        devDept.Geometry.Point3D prevNode = new devDept.Geometry.Point3D();
                        // A copy of the old coordinates allows a rollback if the moved layout is
                        // invalid.
                        prevNode.X = GetNodeFromFinalList(nSelectedNodeIndex).X;
                        prevNode.Y = GetNodeFromFinalList(nSelectedNodeIndex).Y;

                        // Rounded off point.
                        SnapToGrid(ref pEndPoint);
                        // Dropping onto an existing node (by Point3D equality) only redraws the
                        // unchanged layout, which avoids two equal nodes.
                        if (m_listFinalPoints.Contains(pEndPoint))
                        {
                            Show2DLayout();
                            return;
                        }

                        m_listFinalPoints[nSelectedNodeIndex] = pEndPoint;
                        // Node 1 is also stored as the closing entry, so both slots must move
                        // together or the ring would open.
                        if (nSelectedNodeIndex == 0)
                        {
                            m_listFinalPoints[m_listFinalPoints.Count - 1] = pEndPoint;
                        }

                        // Show2DLayout returns false for an invalid shape. The old position is
                        // then restored in both slots and the layout redrawn, because the failed
                        // call had already cleared the viewport.
                        if (!Show2DLayout())
                        {
                            m_listFinalPoints[nSelectedNodeIndex] = prevNode;

                            if (nSelectedNodeIndex == 0)
                            {
                                m_listFinalPoints[m_listFinalPoints.Count - 1] = prevNode;
                            }
                            Show2DLayout();
                        }
                    }
                    base.OnMouseUp(e);
                    return;
                }

                // First click: the snapped point is validated and, if accepted, drawn as node 1
                // and added as grid row 1.
                if ((!bFirstClick))
                {
                    ScreenToPlane(GetMousePosition(e).ConvertPoint(), plane, ref pStartPoint);
                    ResetZCoordinate(ref pStartPoint);
                    SnapToGrid(ref pStartPoint);
                    ResetZCoordinate(ref pStartPoint);
                    bFirstClick = true;

                    if (!AddClickedNodeInList(pStartPoint, e))
                    {
                        return;
                    }

                    PutNodeOnViewPort(pStartPoint, 1);
                    UpdateNodeDataGrid(1, pStartPoint.X, pStartPoint.Y);
                }
                else if ((!bSecondClick))
                {
                    ScreenToPlane(GetMousePosition(e).ConvertPoint(), plane, ref pMiddlePoint);
                    ResetZCoordinate(ref pMiddlePoint);
                    SnapToGrid(ref pMiddlePoint);
                    bSecondClick = true;

                    if (!AddClickedNodeInList(pMiddlePoint, e))
                    {
                        return;
                    }

                    PutNodeOnViewPort(pMiddlePoint, 2);
                    UpdateNodeDataGrid(2, pMiddlePoint.X, pMiddlePoint.Y);
                    AddEntity(lnFromFirstTwoPts = new devDept.Eyeshot.Entities.Line(pStartPoint.X, pStartPoint.Y, pMiddlePoint.X, pMiddlePoint.Y), 0, DALRONO.TORMEREX.Shared.Constants.color_DynamicLine);
                }
                else
                {
                    ScreenToPlane(GetMousePosition(e).ConvertPoint(), plane, ref pEndPoint);
                    ResetZCoordinate(ref pEndPoint);
                    SnapToGrid(ref pEndPoint);

                    //Free Form Layout
                    if (m_eLayoutMode == eNodeDrawMode.Polygon)
                    {
                        // In polygon mode, validation has already added the point to the clicked
                        // list. The final list is then copied from it, and InsertNewNode moves the
                        // new point from the end to the slot beside its nearest neighbours.
                        if (!AddClickedNodeInList(pEndPoint, e))
                        {
                            Show2DLayout();
                            return;
                        }
                        m_listFinalPoints = new List<devDept.Geometry.Point3D>(m_listClickedPoints);
                        /* Show new node in proper position on the existing layout. */
                        InsertNewNode(pEndPoint);
                    }
                    else //Rect Layout
                    {
                        // In rectangle mode, the new node is appended in click order after the
                        // current first and last nodes.
                        pStartPoint = GetNodeFromClickedList(0);
                        pMiddlePoint = GetNodeFromClickedList(m_listClickedPoints.Count - 1);
                        if (!AddClickedNodeInList(pEndPoint, e))
                        {
                            Show2DLayout();
                            return;
                        }
                        m_listFinalPoints = new List<devDept.Geometry.Point3D>(m_listClickedPoints);
                    }

                    // Close the ring with node 1 again before building the path.
                    AddFinalNode(GetNodeFromFinalList(0), true);

                    // More than three entries means at least three distinct nodes plus the closing
                    // copy, the minimum for a region.
                    if (m_listFinalPoints.Count > 3)
                    {
                        m_linearPath = new devDept.Eyeshot.Entities.LinearPath(m_listFinalPoints);

                        m_BasePlate = new DALRONO.TORMEREX.Shared.AnchorPlateRegion(m_linearPath);
                        try
                        {
                            // The extrusion is only a validity test: a throw or a null mesh means
                            // the ring cannot form a region, for example because it crosses
                            // itself.
                            meshFromRegion = m_BasePlate.ExtrudeAsMesh(10 * ScaleFactor, 1 * ScaleFactor, devDept.Eyeshot.Entities.Mesh.natureType.Plain);
                        }
                        catch
                        {
                            meshFromRegion = null;
                        }

                        // Recovery: drop the new point and the closing entry, sort the rest by
                        // angle around the origin, and try to extrude again.
                        if (meshFromRegion == null)
                        {
                            ShowError(LocalizedText.InsertCordinates);
                            RemoveClickedNode(pEndPoint);
                            RemoveFinalNode(pEndPoint);
                            // Remove the bottom and add and move one
                            m_listFinalPoints.RemoveAt(m_listFinalPoints.Count - 1);
                            m_listFinalPoints.Sort(SortNodesAntiClockwise);// Sort to Anticlocllwise direction.
                            m_linearPath = new devDept.Eyeshot.Entities.LinearPath(m_listFinalPoints);

                            m_BasePlate = new DALRONO.TORMEREX.Shared.AnchorPlateRegion(m_linearPath);
                            try
                            {
                                meshFromRegion = m_BasePlate.ExtrudeAsMesh(10.0, 0.001, devDept.Eyeshot.Entities.Mesh.natureType.Plain);
                            }
                            catch
                            {
                                meshFromRegion = null;
                            }
                            // Still invalid: the triangle from start, middle and new point is
                            // flashed in the invalid colour behind an error message, then removed
                            // again.
                            if (meshFromRegion == null)
                            {
                                m_listClickedPoints.Remove(pEndPoint);
                                RemoveFinalNode(pEndPoint);
                                var region = new devDept.Eyeshot.Entities.Region(new devDept.Eyeshot.Entities.LinearPath(new devDept.Geometry.Point3D[] { pStartPoint, pMiddlePoint, pEndPoint }));
                                RemoveEntity(rDynamic);
                                AddEntity(region, 0, DALRONO.TORMEREX.Shared.Constants.color_Invalidpolygon);
                                this.Invalidate();
                                ShowError(LocalizedText.InsertCordinates);
                                // The tentative insert has already been undone and the closing
                                // copy dropped, so only the closing copy of node 1 is restored here.
                                AddFinalNode(GetNodeFromFinalList(0), true);
                                //Remove temporary region
                                RemoveEntity(region);
                                this.Invalidate();
                                base.OnMouseUp(e);
                                return;
                            }
                        }

                        // Grid row numbered by the clicked-node count, which now includes the new
                        // node.
                        UpdateNodeDataGrid(m_listClickedPoints.Count, pEndPoint.X, pEndPoint.Y);
                        UpdateNodesOnViewPort();

                        // Rebuild the clicked list from the final ring minus its closing entry, so
                        // both lists hold the same nodes in the same order.
                        m_listClickedPoints.Clear();
                        for (int i = 0; i != (m_listFinalPoints.Count - 1); ++i)
                        {
                            AddClickedNode(GetNodeFromFinalList(i));
                        }

                        m_BasePlate.Selectable = false;
                        if (meshFromRegion != null)
                        {
                            // The plate entity is rebuilt from the mesh vertices flattened to XY
                            // and lifted 0.01 × scale so it draws above the concrete block;
                            // Show2DLayout below redraws the full layout afterwards.
                            List<devDept.Geometry.Point3D> plateList = new List<devDept.Geometry.Point3D>();
                            for (int i = 0; i < meshFromRegion.Vertices.Length; i++)
                            {
                                plateList.Add(new devDept.Geometry.Point3D(meshFromRegion.Vertices[i].X, meshFromRegion.Vertices[i].Y));
                            }
                            devDept.Eyeshot.Entities.LinearPath lPath = new devDept.Eyeshot.Entities.LinearPath(plateList);
                            m_BasePlate = new DALRONO.TORMEREX.Shared.AnchorPlateRegion(lPath);
                            m_BasePlate.Translate(0, 0, 0.01 * ScaleFactor);
                            m_BasePlate.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                            AddEntity(m_BasePlate, 0, Color.FromArgb(120, Color.DarkSlateGray));
                        }
                        else
                        {
                            m_BasePlate.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                            m_BasePlate.Translate(0, 0, 0.01 * ScaleFactor);
                            AddEntity(m_BasePlate, 0, Color.FromArgb(120, Color.DarkSlateGray));
                        }

                        Show2DLayout();
                    }
                }

                this.Invalidate();
                // Distances are cleared so the next mouse move or insert measures from the updated
                // node set.
                dicPointDistances.Clear();
                base.OnMouseUp(e);
            }
            catch (devDept.EyeshotMemoryLeakException exEyeshotMemory)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : EyeshotMemoryLeakException in function OnMouseUp: ", exEyeshotMemory);
            }
            catch (devDept.EyeshotException exEyeshot)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : EyeshotException in function OnMouseUp: ", exEyeshot);
            }
            catch (System.OutOfMemoryException exOutOfMemory)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : OutOfMemoryException in function OnMouseUp: ", exOutOfMemory);
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function OnMouseUp : ", generalizedException);
            }
        }

        /// <summary>
        /// Moves a point that was just appended to m_listFinalPoints to the position beside its two
        /// nearest clicked nodes. Example: nodes (0,0),(4,0),(4,4),(0,4) and new point (3,-1). The
        /// nearest node is (4,0) at 1.41 (start) and the next is (0,0) at 3.16 (middle). These sit
        /// at indexes 1 and 0, one apart, so the point is inserted at index 1, between them.
        /// </summary>
        private bool InsertNewNode(devDept.Geometry.Point3D pEndPoint)
        {
            bool bProcessOK = false;
            try
            {
                var point = new devDept.Geometry.Point3D(pEndPoint.X, pEndPoint.Y, pEndPoint.Z);
                // The map is rebuilt from scratch, so distances from an earlier candidate cannot
                // leak into this search.
                dicPointDistances?.Clear();

                if (m_listClickedPoints?.Count > 0)
                {
                    foreach (var pointxy in m_listClickedPoints)
                    {
                        double nDist = devDept.Geometry.Point3D.Distance(point, pointxy);
                        // A point that appears twice in the clicked list gets one entry, since it
                        // is a dictionary key.
                        if (!dicPointDistances.ContainsKey(pointxy))
                        {
                            dicPointDistances.Add(pointxy, nDist);
                        }
                    }

                    // A point equal to node 1 is left where it is; it closes the ring rather than
                    // adding a node.
                    if (pEndPoint != m_listClickedPoints[0])
                    {
                        GetMiddleAndStartPoint(ref pStartPoint, ref pMiddlePoint);
                        nIndexMiddle = m_listFinalPoints.FindIndex((a) => a == pMiddlePoint);
                        nIndexStart = m_listFinalPoints.FindIndex((a) => a == pStartPoint);
                        nIndexEnd = m_listFinalPoints.FindIndex((a) => a == pEndPoint);
                        // The appended copy is taken out first, so all inserts below work on the
                        // list without it.
                        RemoveFinalNode(pEndPoint);

                        // The new point forms a right-angle corner with the two nearest nodes (it
                        // shares X with one and Y with the other). The comparisons below then pick
                        // the slot before or after start by quadrant.
                        if ((pMiddlePoint.X == pEndPoint.X && pStartPoint.Y == pEndPoint.Y) || (pMiddlePoint.Y == pEndPoint.Y && pStartPoint.X == pEndPoint.X))
                        {
                            if (m_listFinalPoints[nIndexStart].X <= pEndPoint.X && m_listFinalPoints[nIndexStart].Y <= pEndPoint.Y)
                            {
                                if (pEndPoint.X < 0 && pEndPoint.Y < 0)
                                    m_listFinalPoints.Insert(nIndexStart, pEndPoint);
                                else
                                    m_listFinalPoints.Insert(nIndexStart + 1, pEndPoint);
                            }
                            else
                            {
                                m_listFinalPoints.Insert(nIndexStart, pEndPoint);
                            }
                        }
                        else if (nIndexMiddle == 0 && nIndexStart == m_listFinalPoints.Count - 1)
                        {
                            AddFinalNode(pEndPoint);
                        }
                        else if (nIndexStart == 0 && nIndexMiddle == m_listFinalPoints.Count - 1)
                        {
                            AddFinalNode(pEndPoint);
                        }
                        else if (nIndexMiddle > nIndexStart)
                        {
                            if (nIndexMiddle - nIndexStart == 1)
                            {
                                m_listFinalPoints.Insert(nIndexMiddle, pEndPoint);
                            }
                            else
                            {
                                nIndexMiddle = nIndexStart + 1;
                                m_listFinalPoints.Insert(nIndexMiddle, pEndPoint);
                            }
                        }
                        else if (nIndexStart > nIndexMiddle)
                        {
                            if (nIndexStart - nIndexMiddle == 1)
                            {
                                m_listFinalPoints.Insert(nIndexStart, pEndPoint);
                            }
                            else if (m_listFinalPoints[nIndexStart].X <= pEndPoint.X && m_listFinalPoints[nIndexStart].Y >= pEndPoint.Y)
                            {
                                m_listFinalPoints.Insert(nIndexStart, pEndPoint);
                            }
                            else
                            {
                                nIndexStart = nIndexMiddle + 1;
                                m_listFinalPoints.Insert(nIndexStart, pEndPoint);
                            }
                        }
                        else
                        {
                            bProcessOK = false;
                            ShowDebugMessage("Same index for 2 nodes. Something went wrong!", "ERROR: OnMouseUp");
                        }
                    }
                }
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function InsertNewNode : ", generalizedException);
            }
            return bProcessOK;
        }

        public DALRONO.TORMEREX.Shared.eLayoutType GetCurrentLayoutType()
        {
            return m_eLayoutType;
        }

        public void SetLayoutType(DALRONO.TORMEREX.Shared.eLayoutType eInType)
        {
            m_eLayoutType = eInType;
        }

        public List<devDept.Geometry.Point3D> GetAnchorPlatePoints()
        {
            return m_listFinalPoints;
        }

        public void ShowBeamProfile(bool isRefreshProfile)
        {
            // Profile type name used to tell round sections from the rest, and added to the log
            // text on failure.
            var selectedProfileType = RectangularSlab.Instance._rectangularSlabBusinessObject?.SelectedProfileType?.EngName;
            try
            {
                var beamRegion = Globals.Default.ProfileRegion;
                if (beamRegion == null)
                    return;

                // Outside an update pass the stored profile region is cloned, so the translation
                // and rotation below act on a copy; with is2DLayoutUpdate the stored instance
                // itself is moved.
                if (is2DLayoutUpdate)
                    beamRegion = Globals.Default.ProfileRegion;
                else
                    beamRegion = (devDept.Eyeshot.Entities.Region)Globals.Default.ProfileRegion.Clone();

                var plateData = Globals.Default.PlateAndAnchorData?.plateData;

                if (plateData == null)
                    return;
                if (plateData?.beamProfileData.beamProfilePoints == null)
                    return;

                // The beam outline points start from the slab outline points, flattened to XY.
                var plateCoords = RectangularSlab.Instance._rectangularSlabBusinessObject.OutLinePoints;

                m_listBeamProfilePoints.Clear();
                var points = plateCoords
                    .Select(item => new devDept.Geometry.Point3D(item.X, item.Y))
                    .ToList();

                var profileMember = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedProfileMember;
                double dia;
                double thick;
                if (Globals.Default.CurrentDesignMethodValue == (double)DesignMethods.IMPERIAL_ASDLRFD || Globals.Default.CurrentDesignMethodValue == (double)DesignMethods.METRIC_ASDLRFD)
                {
                    dia = profileMember.DiameterOutsideM;
                    dia = (Double)profileMember.DiameterOutsideM;
                    thick = profileMember.ThicknessWallM;
                    thick = profileMember.ThicknessWallM;
                }
                else
                {
                    dia = profileMember.DiameterOutside.GetValueOrDefault();
                    thick = profileMember.ThicknessWall.GetValueOrDefault();
                }


                // Round sections use the vertices of a thin extrusion of the profile region
                // instead, closed by repeating the first vertex.
                if (selectedProfileType == "PIPE" || selectedProfileType == "HSS Round"
                    || selectedProfileType == "CHS Grade C250L0" || selectedProfileType == "CHS Grade C350L0"
                    || selectedProfileType == "Round Bar Steel"
                    )
                {
                    devDept.Eyeshot.Entities.Mesh meshFromRegion = beamRegion.ExtrudeAsMesh(0.01 * ScaleFactor, 1.0 * ScaleFactor, devDept.Eyeshot.Entities.Mesh.natureType.Plain);
                    points = meshFromRegion.Vertices.Select(v => new devDept.Geometry.Point3D(v.X, v.Y)).ToList();
                    points.Add(new devDept.Geometry.Point3D(meshFromRegion.Vertices[0].X, meshFromRegion.Vertices[0].Y));
                }

                m_listBeamProfilePoints.AddRange(points);

                // The beam is placed at the plate centroid plus the stored offsets and lifted 0.06
                // × scale above the plate. It is then turned about the centroid by the angle
                // converted to radians: 90° becomes π/2.
                if (ptPlateCentroid != null)
                {
                    beamRegion.Translate(ptPlateCentroid.X + dBeamXOffset, ptPlateCentroid.Y + dBeamYOffset, 0.06 * ScaleFactor);
                    beamRegion.Rotate(((Math.PI / 180) * dBeamOffsetAngle), devDept.Geometry.Vector3D.AxisZ, ptPlateCentroid);
                }

                // The beam centroid comes from the outline points gathered above, before the
                // translation and rotation of the drawn region.
                GetCentroidOfBeamProfile();

                // Removing first keeps repeated redraws from adding the same region twice.
                RemoveEntity(beamRegion);
                beamRegion.Selectable = false;
                if (selectedProfileType == "PIPE" || selectedProfileType == "HSS Round"
                    || selectedProfileType == "CHS Grade C250L0" || selectedProfileType == "CHS Grade C350L0"
                    || selectedProfileType == "Round Bar Steel"
                    )
                {
                    // Round sections are regenerated with a finer tolerance, so the circle is
                    // drawn smoothly.
                    beamRegion.Regen(0.0001 * ScaleFactor);
                }
                AddEntity(beamRegion, 0, Constants.color_BeamProfile);
                this.ActiveViewport.Invalidate();
            }
            catch (devDept.EyeshotMemoryLeakException exEyeshotMemory)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : EyeshotMemoryLeakException in function ShowBeamProfile: ", exEyeshotMemory);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            catch (devDept.EyeshotException exEyeshot)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : EyeshotException in function ShowBeamProfile: ", exEyeshot);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            catch (OutOfMemoryException exOutOfMemory)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : OutOfMemoryException in function ShowBeamProfile: ", exOutOfMemory);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function ShowBeamProfile SelectedProfileType: " + selectedProfileType + " ", generalizedException);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }

        /// <summary>
        /// Sets Z to 0 on each point object in place, so every list holding the same objects sees
        /// the change; a null or empty list is ignored.
        /// </summary>
        public void ResetZCoordinates(ref List<devDept.Geometry.Point3D> listInputNodes)
        {
            try
            {
                if (listInputNodes != null && listInputNodes.Count > 0)
                {
                    foreach (var item in listInputNodes)
                    {
                        item.Z = 0;
                    }
                }
            }
            catch (Exception GeneralizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception  in function ResetZCoordinate  : ", GeneralizedException);
            }
        }

        /// <summary>
        /// Flattens one point onto Z = 0; a null point is ignored.
        /// </summary>
        public void ResetZCoordinate(ref devDept.Geometry.Point3D inputNode)
        {
            try
            {
                if (inputNode != null)
                {
                    inputNode.Z = 0;
                }
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function ResetZCoordinate : ", generalizedException);
            }
        }

        public DALRONO.TORMEREX.Shared.AnchorPlateRegion GetAnchorPlate()
        {
            return m_BasePlate;
        }

        /// <summary>
        /// Moves or turns the beam. For X or Y, every stored beam outline point is first tested at
        /// its position shifted by the new value, and the request is rejected with a message if any
        /// falls outside the plate. Example: X = 2 tests point (1,1) at (3,1). The value replaces
        /// the previous offset rather than adding to it, and any other direction sets the rotation
        /// angle. The layout is redrawn after each accepted change.
        /// </summary>
        public void TranlateBeamProfile(eBeamProfTranlsateDir etransDir, double dTranslateValue)
        {
            try
            {
                if ((NotNullEntity(m_BasePlate)))
                {
                    double offsetx = 0;
                    double offsety = 0;
                    if (etransDir == eBeamProfTranlsateDir.X_Dir)
                    {
                        offsetx = (double)dTranslateValue;
                    }
                    if (etransDir == eBeamProfTranlsateDir.Y_Dir)
                    {
                        offsety = (double)dTranslateValue;
                    }

                    for (int i = 0; i < m_listBeamProfilePoints.Count; i++)
                    {
                        devDept.Geometry.Point3D point3D = new devDept.Geometry.Point3D((m_listBeamProfilePoints[i].X + offsetx), (m_listBeamProfilePoints[i].Y + offsety));
                        if (!(m_BasePlate.IsPointInside(point3D)))
                        {
                            ShowError(LocalizedText.BeamProfile);
                            return;
                        }
                    }
                }
                if (etransDir == eBeamProfTranlsateDir.X_Dir)
                {
                    if (this.dBeamXOffset != dTranslateValue)
                    {
                        this.dBeamXOffset = dTranslateValue;
                    }
                }
                else if (etransDir == eBeamProfTranlsateDir.Y_Dir)
                {
                    if (this.dBeamYOffset != dTranslateValue)
                    {
                        this.dBeamYOffset = dTranslateValue;
                    }
                }
                else
                {
                    if (this.dBeamOffsetAngle != dTranslateValue)
                    {
                        this.dBeamOffsetAngle = dTranslateValue;
                    }
                }
                Show2DLayout();
            }
            catch (devDept.EyeshotException exEyeshot)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : EyeshotException in function TranslateBeamProfile: ", exEyeshot);
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function TranslateBeamProfile : ", generalizedException);
            }
        }

        public void ShowConcreteBlock(bool bRefreshDisplay = false)
        {
            try
            {
                // The block is viewed from below with a parallel projection, so the layout is
                // drawn flat and without perspective.
                this.SetView(devDept.Eyeshot.viewType.Bottom);
                ActiveViewport.Camera.ProjectionMode = devDept.Eyeshot.projectionType.Parallel;
                double dDimOffset = 2.5 * ScaleFactor;
                double dMaxValue = 0;
                // A refresh keeps the previous concrete outline; otherwise the block is rebuilt
                // once all plate and block extremes are known.
                if (!(bRefreshDisplay))
                {
                    if (ptPlateMaxX != null && ptPlateMaxY != null &&
                        ptBaseMtlMaxX != null && ptPlateMinX != null &&
                        ptBaseMtlMaxY != null && ptBaseMtlMinX != null &&
                        ptBaseMtlMinY != null && ptPlateMinY != null
                        )
                    {
                        // The half side is the largest absolute coordinate among the plate's
                        // extreme nodes plus 2.5 × scale. Example in inches: extremes reaching x =
                        // 6 and y = 5 give 6 + 2.5 = 8.5, so the block is the square from
                        // (-8.5,-8.5) to (8.5,8.5) around the origin.
                        dMaxValue = Math.Abs(new List<double>
                        {
                            Math.Abs(ptPlateMaxX.X),
                            Math.Abs(ptPlateMaxX.Y),
                            Math.Abs(ptPlateMaxY.X),
                            Math.Abs(ptPlateMaxY.Y),
                            Math.Abs(ptPlateMinX.X),
                            Math.Abs(ptPlateMinX.Y),
                            Math.Abs(ptPlateMinX.X),
                            Math.Abs(ptPlateMinY.Y),
                        }.OrderBy
                        (t => t).Last());
                        m_nBasePlateSize = dMaxValue + dDimOffset; //Adding the dimension offset; 
                        m_listConcretePts.Clear();
                        // Five corners, the first repeated, so the path is closed.
                        m_listConcretePts.Add(new devDept.Geometry.Point3D(m_nBasePlateSize, m_nBasePlateSize));
                        m_listConcretePts.Add(new devDept.Geometry.Point3D(m_nBasePlateSize, -m_nBasePlateSize));
                        m_listConcretePts.Add(new devDept.Geometry.Point3D(-m_nBasePlateSize, -m_nBasePlateSize));
                        m_listConcretePts.Add(new devDept.Geometry.Point3D(-m_nBasePlateSize, m_nBasePlateSize));
                        m_listConcretePts.Add(new devDept.Geometry.Point3D(m_nBasePlateSize, m_nBasePlateSize));
                    }
                }
                // The old path and region are disposed before being replaced, so the native
                // resources of each rebuild are released.
                m_concreteBlocklinearPath?.Dispose();
                m_concreteBlocklinearPath = new devDept.Eyeshot.Entities.LinearPath(m_listConcretePts);
                m_concreteBlockRegion?.Dispose();
                m_concreteBlockRegion = new DALRONO.TORMEREX.Shared.ConcreteBlockRegion(m_concreteBlocklinearPath);
                m_concreteBlockRegion.EdgeColor = Color.FromArgb(128, 124, 124);
                m_concreteBlockRegion.DrawingSize = 2;
                m_concreteBlockRegion.Selectable = false;
                FindBaseMaterialMinMaxPoints();
                m_concreteBlockRegion.Translate(0, 0, 0);
                m_concreteBlockRegion.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                AddEntity(m_concreteBlockRegion, 0, Color.FromArgb(150, Color.DarkGray));
                this.Invalidate();
            }
            catch (devDept.EyeshotMemoryLeakException exEyeshotMemory)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : EyeshotMemoryLeakException in function ShowConcreteBlock: ", exEyeshotMemory);
            }
            catch (devDept.EyeshotException exEyeshot)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : EyeshotException in function ShowConcreteBlock: ", exEyeshot);
            }
            catch (System.OutOfMemoryException exOutOfMemory)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : OutOfMemoryException in function ShowConcreteBlock: ", exOutOfMemory);
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function ShowConcreteBlock : ", generalizedException);
            }
        }

        /// <summary>
        /// Picks the nearest and second-nearest nodes from dicPointDistances in two passes. Pass 0
        /// keeps the smallest distance in startPoint. Pass 1 repeats this but skips startPoint and
        /// writes middlePoint. Once a smallest value is set, zero distances (the candidate itself)
        /// are ignored. If the map is empty, both references keep their previous values.
        /// </summary>
        public void GetMiddleAndStartPoint(ref devDept.Geometry.Point3D startPoint, ref devDept.Geometry.Point3D middlePoint)
        {
            try
            {
                /*Initialize values*/
                double nSmallestLineSize = 0.0;
                for (int i = 0; i < 2; i++)
                {
                    foreach (var item in dicPointDistances)
                    {
                        if (nSmallestLineSize == 0)
                        {
                            if (i == 0)
                            {
                                nSmallestLineSize = item.Value;
                                startPoint = item.Key;
                            }
                            else if (i == 1 && startPoint != item.Key)
                            {
                                nSmallestLineSize = item.Value;
                                middlePoint = item.Key;
                            }
                        }
                        else if (item.Value != 0 && item.Value < nSmallestLineSize)
                        {
                            if (i == 0)
                            {
                                nSmallestLineSize = item.Value;
                                startPoint = item.Key;
                            }
                            else if (i == 1 && startPoint != item.Key)
                            {
                                nSmallestLineSize = item.Value;
                                middlePoint = item.Key;
                            }
                        }
                    }
                    // Reset so the second pass starts its search over instead of comparing against
                    // the first pass's minimum.
                    nSmallestLineSize = 0;
                }
            }
            catch (Exception GeneralizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function GetMiddleAndStartPoint : ", GeneralizedException);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
        }

        /// <summary>
        /// Loads stored plate data into the editor once: grid flags, drawing mode, grid size, the
        /// concrete outline, and either a circle or a polygon ring. It then sets the grid step and
        /// zoom-fits.
        /// </summary>
        public void InitializeGraphics()
        {
            try
            {
                if (m_bWindowInitialized)
                    return; // If already initialized exit

                m_cmdState = eCommandState.NOSTATE;
                if (Globals.Default.PlateAndAnchorData.plateData != null)
                {
                    m_bShowGrid = Globals.Default.PlateAndAnchorData.plateData.bShowGrid; //Show grid on the viewport.
                    m_bSnapToGrid = Globals.Default.PlateAndAnchorData.plateData.bSnapToGrid; //Snap to grid.

                    m_eLayoutMode = (eNodeDrawMode)Globals.Default.PlateAndAnchorData.plateData.eNodeDrawMode;
                    nGridpointsDist = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.plateData.bGridSize;
                    int nCount = Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes.Count;

                    if ((m_listConcretePts != null))
                    {
                        // Stored concrete points are added without duplicates, sorted by angle
                        // around the origin, and closed by repeating the first.
                        foreach (var pt in Globals.Default.PlateAndAnchorData.plateData.listBaseMtlCoordiantes)
                        {
                            if (!m_listConcretePts.Contains(new devDept.Geometry.Point3D(pt.X, pt.Y, pt.Z)))
                            {
                                m_listConcretePts.Add(new devDept.Geometry.Point3D(pt.X, pt.Y, pt.Z));
                            }
                        }

                        m_listConcretePts.Sort(SortNodesAntiClockwise);
                        if (m_listConcretePts.Count > 0)
                        {
                            m_listConcretePts.Add(m_listConcretePts.First());
                        }
                    }

                    if (m_listFinalPoints == null && nCount != 0)
                    {
                        m_listFinalPoints = new List<devDept.Geometry.Point3D>();

                        // Exactly two stored coordinates mean a circular plate stored as centre
                        // and rim point. The radius is their X difference: (0,0) and (5,0) give 5.
                        // DrawCircularPlate then redraws the layout itself.
                        if (nCount == 2)
                        {
                            m_eLayoutType = eLayoutType.CIRCULAR;
                            m_dcircRegRadius = Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes[1].X - Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes[0].X;
                            DrawCircularPlate(devDept.Geometry.Point3D.Origin, m_dcircRegRadius);
                        }
                        else
                        {
                            // Polygon nodes are added in stored order without duplicates, then
                            // closed with node 1 if not already closed.
                            foreach (var item in Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes)
                            {
                                if (item != null)
                                    AddFinalNode(new devDept.Geometry.Point3D(item.X, item.Y, 0), false);
                            }

                            if ((m_listFinalPoints.Count > 0) && (m_listFinalPoints.First() != m_listFinalPoints.Last()))
                            {
                                AddFinalNode(m_listFinalPoints[0], true);
                            }
                            Show2DLayout();
                        }
                    }
                    else
                    {
                        Show2DLayout();
                    }
                }

                this.ActiveViewport.Grid.Step = nGridpointsDist;
                // Zooms out by the fixed factor so the whole block fits with a margin.
                ZoomFit(-nZoomFitScale);
                m_bWindowInitialized = true;
            }
            catch (devDept.EyeshotMemoryLeakException exEyeshotMemory)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : EyeshotMemoryLeakException in function InitializeGraphics: ", exEyeshotMemory);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            catch (devDept.EyeshotException exEyeshot)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : EyeshotException in function InitializeGraphics : ", exEyeshot);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            catch (OutOfMemoryException exOutOfMemory)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : OutOfMemoryException in function InitializeGraphics: ", exOutOfMemory);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function InitializeGraphics : ", generalizedException);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }

        /// <summary>
        /// Draws live feedback while the user draws or drags: a floating node with coordinates,
        /// then the first-edge line, and later a preview triangle from two existing nodes to the
        /// cursor. The nearest-node state is recomputed on every move.
        /// </summary>
        protected override void OnMouseMove(System.Windows.Input.MouseEventArgs e)
        {
            if (!IsLoaded)
                return;
            try
            {
                // Nothing is previewed in delete mode or when idle, and in modify mode only while
                // the left button is held.
                if ((m_cmdState == eCommandState.NodeDeletionMode) || (m_cmdState == eCommandState.NOSTATE))
                {
                    return;
                }
                else if (m_cmdState == eCommandState.MODIFYGEOMETRY && e.LeftButton != MouseButtonState.Pressed)
                {
                    return;
                }
                ScreenToPlane(GetMousePosition(e).ConvertPoint(), plane, ref pCurretPoint);
                SnapToGrid(ref pCurretPoint);

                // No nodes yet: only the floating node 1 follows the cursor.
                if ((m_listClickedPoints.Count == 0))
                {
                    PutDynamicNodeOnViewPort(pCurretPoint, 1);
                }
                else if ((m_listClickedPoints.Count == 1) && m_cmdState != eCommandState.MODIFYGEOMETRY)
                {
                    if (NotNullEntity(lnFromFirstTwoPts))
                        RemoveEntity(lnFromFirstTwoPts);
                    lnFromFirstTwoPts = new devDept.Eyeshot.Entities.Line(m_listClickedPoints[0], pCurretPoint);
                    AddEntity(lnFromFirstTwoPts, 0, Constants.color_DynamicLine);
                }
                else
                {
                    if (m_eLayoutMode == eNodeDrawMode.Polygon)
                    {
                        if (m_cmdState == eCommandState.MODIFYGEOMETRY)
                        {
                            // While a node is dragged, the preview triangle spans its two ring
                            // neighbours, wrapping around at both ends; node 0 uses node 1 and the
                            // last node. A node not found, or a circular layout, shows no
                            // triangle.
                            int nIndex = m_listClickedPoints.FindIndex((a) => a == m_CurrentSelNodeCoord);
                            if (nIndex == -1)
                                return;
                            if (m_eLayoutType == eLayoutType.CIRCULAR)
                            {
                                return;
                            }
                            if (nIndex == 0)
                            {
                                pStartPoint = m_listClickedPoints[nIndex + 1];
                                pEndPoint = m_listClickedPoints[m_listClickedPoints.Count - 1];
                            }
                            else if (nIndex == (m_listClickedPoints.Count - 1)) //(Last)
                            {
                                pStartPoint = m_listClickedPoints[0];
                                pEndPoint = m_listClickedPoints[nIndex - 1];
                            }
                            else
                            {
                                pEndPoint = m_listClickedPoints[nIndex + 1];
                                pStartPoint = m_listClickedPoints[nIndex - 1];
                            }
                        }
                        else
                        {
                            // While drawing a polygon, the triangle spans the two clicked nodes
                            // nearest the cursor, found the same way InsertNewNode finds its
                            // neighbours.
                            var point = new devDept.Geometry.Point2D(pCurretPoint.X, pCurretPoint.Y);
                            dicPointDistances.Clear();

                            foreach (var pointxy in m_listClickedPoints)
                            {
                                var nDist = devDept.Geometry.Point2D.Distance(point, pointxy);
                                if (!dicPointDistances.ContainsKey(pointxy))
                                {
                                    dicPointDistances.Add(pointxy, nDist);
                                }
                            }
                            GetMiddleAndStartPoint(ref pStartPoint, ref pEndPoint);
                            nIndexMiddle = m_listClickedPoints.FindIndex((a) => a == pStartPoint);
                            nIndexStart = m_listClickedPoints.FindIndex((a) => a == pEndPoint);
                        }
                    }
                    else
                    {
                        // In rectangle mode, the triangle spans the first and last clicked nodes,
                        // matching where OnMouseUp appends the next node.
                        if (m_listClickedPoints.Count >= 1) //If there are nodes
                            pStartPoint = GetNodeFromClickedList(0);
                        pEndPoint = GetNodeFromClickedList(m_listClickedPoints.Count - 1);
                    }
                    RemoveEntity(rDynamic);
                    rDynamic = new devDept.Eyeshot.Entities.Region(new devDept.Eyeshot.Entities.LinearPath(new devDept.Geometry.Point3D[] { pStartPoint, pEndPoint, pCurretPoint }));
                    // The triangle colour shows whether the cursor lies inside the current plate.
                    if ((m_BasePlate != null) && (m_BasePlate.IsPointInside(pCurretPoint)))
                    {
                        AddEntity(rDynamic, 0, Constants.color_Innerpolygon);
                    }
                    else
                    {
                        AddEntity(rDynamic, 0, Constants.color_DynamicPolygon);
                    }

                    // The floating number shows the index of the node being dragged, or the next
                    // node number while drawing.
                    if (m_cmdState == eCommandState.MODIFYGEOMETRY)
                    {
                        PutDynamicNodeOnViewPort(pCurretPoint, nSelectedNodeIndex + 1);
                    }
                    else
                    {
                        PutDynamicNodeOnViewPort(pCurretPoint, m_listClickedPoints.Count + 1);
                    }
                }
                this.Invalidate();
                // The frame is painted and shown right away, so the preview keeps up with the
                // cursor.
                PaintBackBuffer();
                SwapBuffers();
                base.OnMouseMove(e);
            }
            catch (devDept.EyeshotException exEyeshot)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : EyeshotException in function OnMouseMove: ", exEyeshot);
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function OnMouseMove : ", generalizedException);
            }
        }

        public void Snaptogrid(bool bSnaptogrid)
        {
            m_bSnapToGrid = bSnaptogrid;
        }

        /// <summary>
        /// Rounds X and Y to the nearest multiple of the grid step and sets Z to 0. Example: step
        /// 0.5 and x = 1.37 give 2.74, which rounds to 3, so x = 1.5. Math.Round sends exact halves
        /// to the even multiple: 1.25 gives 2.5, which rounds to 2, so x = 1.0.
        /// </summary>
        private void SnapToGrid(ref devDept.Geometry.Point3D p)
        {
            try
            {
                if (m_bSnapToGrid)
                {
                    p.X = Math.Round(p.X / this.ActiveViewport.Grid.Step) * this.ActiveViewport.Grid.Step;
                    p.Y = Math.Round(p.Y / this.ActiveViewport.Grid.Step) * this.ActiveViewport.Grid.Step;
                    p.Z = 0.0;
                }
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function SnapToGrid : ", generalizedException);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }

        /// <summary>
        /// Draws a numbered node: a square with side 2 × nNodeSize centred on the point, lifted
        /// above the plate, with its number one step higher. Example in inches at (2,3): corners
        /// (1.7,3.3), (1.7,2.7), (2.3,2.7), (2.3,3.3). The square goes into listNodesOnViewPort so
        /// selections can be mapped back to node indexes.
        /// </summary>
        public void PutNodeOnViewPort(devDept.Geometry.Point3D inputPoint, int nIndex)
        {
            try
            {
                //Add Quad
                var pt1 = new devDept.Geometry.Point3D(inputPoint.X, inputPoint.Y, inputPoint.Z);
                pt1.X = pt1.X - nNodeSize;
                pt1.Y = pt1.Y + nNodeSize;
                var pt2 = new devDept.Geometry.Point3D(inputPoint.X, inputPoint.Y, inputPoint.Z);
                pt2.X -= nNodeSize;
                pt2.Y -= nNodeSize;
                var pt3 = new devDept.Geometry.Point3D(inputPoint.X, inputPoint.Y, inputPoint.Z);
                pt3.X += nNodeSize;
                pt3.Y -= nNodeSize;
                var pt4 = new devDept.Geometry.Point3D(inputPoint.X, inputPoint.Y, inputPoint.Z);
                pt4.X += nNodeSize;
                pt4.Y += nNodeSize;

                var nodeQad = new devDept.Eyeshot.Entities.Quad(pt1, pt2, pt3, pt4);
                nodeQad.Selectable = true;
                nodeQad.Translate(0, 0, 0.03 * ScaleFactor);
                AddEntity(nodeQad, 0, Constants.color_Node);
                listNodesOnViewPort.Add(nodeQad);
                //Add Text to the Node
                var tText = new DALRONO.TORMEREX.Shared.NodeNumber(inputPoint, nIndex.ToString(), nNodeTextSize);
                tText.Translate(0, 0, 0.04 * ScaleFactor);
                AddEntity(tText, 0, Constants.color_NodeNumber);
                m_listNodeNumbers.Add(tText);
            }
            catch (devDept.EyeshotException exEyeshot)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : EyeshotException in function PutNodeOnViewPort: ", exEyeshot);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function PutNodeOnViewPort : ", generalizedException);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }

        /// <summary>
        /// Same square as PutNodeOnViewPort but as the single floating node: the previous floating
        /// square, coordinate text and number are removed before new ones are added, so at most one
        /// of each exists.
        /// </summary>
        public void PutDynamicNodeOnViewPort(devDept.Geometry.Point3D inputPoint, int nIndex)
        {
            try
            {
                //Add Quad
                Color colrDynamicCol;
                var pt1 = new devDept.Geometry.Point3D(inputPoint.X, inputPoint.Y, inputPoint.Z);
                pt1.X -= nNodeSize;
                pt1.Y += nNodeSize;
                var pt2 = new devDept.Geometry.Point3D(inputPoint.X, inputPoint.Y, inputPoint.Z);
                pt2.X -= nNodeSize;
                pt2.Y -= nNodeSize;
                var pt3 = new devDept.Geometry.Point3D(inputPoint.X, inputPoint.Y, inputPoint.Z);
                pt3.X += nNodeSize;
                pt3.Y -= nNodeSize;
                var pt4 = new devDept.Geometry.Point3D(inputPoint.X, inputPoint.Y, inputPoint.Z);
                pt4.X += nNodeSize;
                pt4.Y += nNodeSize;
                RemoveEntity(nodeQadDynamic);
                nodeQadDynamic = new devDept.Eyeshot.Entities.Quad(pt1, pt2, pt3, pt4);
                nodeQadDynamic.Translate(0, 0, 0.03 * ScaleFactor);
                AddEntity(nodeQadDynamic, 0, Constants.color_Node);

                var ptText = new devDept.Geometry.Point3D(inputPoint.X, inputPoint.Y, inputPoint.Z);
                // The coordinate text is offset right and down by (int)(1 × scale): 1 in inches,
                // 25 in millimetres.
                var pointOffset = (int)(1 * ScaleFactor);
                ptText.X += pointOffset;
                ptText.Y -= pointOffset;
                RemoveEntity(tDynamicNodeText);
                var strInputPoint = " (" + inputPoint.X.ToString(Constants.GeomEditorDecimalFormat) + "," + inputPoint.Y.ToString(Constants.GeomEditorDecimalFormat) + ")";
                tDynamicNodeText = new DALRONO.TORMEREX.Shared.NodeNumber(ptText, strInputPoint, 0.5 * ScaleFactor);
                // Text turns black when a concrete block exists and the cursor is outside it.
                colrDynamicCol = m_concreteBlockRegion != null && !m_concreteBlockRegion.IsPointInside(inputPoint) ? System.Drawing.Color.Black : DALRONO.TORMEREX.Shared.Constants.color_DynamicText;
                tDynamicNodeText.Translate(0, 0, 0.04 * ScaleFactor);
                AddEntity(tDynamicNodeText, 0, colrDynamicCol);
                RemoveEntity(dynamicNodeNumber);
                dynamicNodeNumber = new DALRONO.TORMEREX.Shared.NodeNumber(inputPoint, nIndex.ToString(), nNodeTextSize);
                dynamicNodeNumber.Translate(0, 0, 0.05 * ScaleFactor);
                AddEntity(dynamicNodeNumber, 0, colrDynamicCol);
            }
            catch (devDept.EyeshotException exEyeshot)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : EyeshotException in function PutDynamicNodeOnViewPort: ", exEyeshot);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function PutDynamicNodeOnViewPort : ", generalizedException);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }

        /// <summary>
        /// Swaps two entries in place; an index out of range is logged and the list is left as it
        /// was.
        /// </summary>
        public void SwapListItems(ref List<devDept.Geometry.Point3D> lisIn, int n1, int n2)
        {
            try
            {
                devDept.Geometry.Point3D tempPoint = lisIn[n1];
                lisIn[n1] = lisIn[n2];
                lisIn[n2] = tempPoint;
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function SwapListItems : ", generalizedException);
            }
        }

        /// <summary>
        /// The command state decides what the mouse handlers and OnSelectionChanged do with input.
        /// </summary>
        public void SetCommandState(eCommandState inState)
        {
            m_cmdState = inState;
        }
        public void SetDesignMode(eDesignMode ineDesignMode)
        {
            m_eDesignMode = ineDesignMode;
        }
        public void SetLayoutMode(eNodeDrawMode inLayoutMode)
        {
            m_eLayoutMode = inLayoutMode;
        }

        /// <summary>
        /// Clears every entity and re-adds the reference axis and grid, but only once the viewport
        /// is initialised. Every field that holds a drawn entity then refers to something no longer
        /// shown until a redraw adds it back.
        /// </summary>
        public void RemoveAllEntities()
        {
            try
            {
                if (this.ActiveViewport.IsInitialized)
                {
                    this.Entities?.Clear();
                    ShowRefAxis();
                    UpdateBackgroundGrid(m_bShowGrid, nGridpointsDist);
                }
            }
            catch (devDept.EyeshotException exEyeshot)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : EyeshotException in function RemoveAllEntities: ", exEyeshot);
            }
            catch (System.AccessViolationException exAccessViolation)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : AccessViolationException in function RemoveAllEntities : ", exAccessViolation);
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function RemoveAllEntities : ", generalizedException);
            }
        }

        /// <summary>
        /// Zeroes the point object in place, so every holder of the same object sees zero; a null
        /// point is ignored.
        /// </summary>
        private void ResetPointData(ref devDept.Geometry.Point3D ptInout)
        {
            try
            {
                if (ptInout != null)
                {
                    ptInout.X = ptInout.Y = ptInout.Z = 0;
                }
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function ResetPointData : ", generalizedException);
            }
        }

        /// <summary>
        /// Resets the editor to an empty drawing: clears both node lists, disposes the path, plate
        /// and circle, rearms the click phases, zeroes both centroids, and redraws axis, concrete
        /// block, beam and grid. The window's node grid is cleared as well. Unlike most methods
        /// here, it logs and rethrows.
        /// </summary>
        public void ClearAllData()
        {
            try
            {
                if (m_listClickedPoints != null)
                {
                    m_listClickedPoints.Clear();
                }
                if (m_listFinalPoints != null)
                {
                    m_listFinalPoints.Clear();
                }
                dicPointDistances.Clear();
                if (m_linearPath != null)
                {
                    m_linearPath.Dispose();
                    m_linearPath = null;
                }
                if (m_BasePlate != null)
                {
                    m_BasePlate.Dispose();
                    m_BasePlate = null;
                }
                if (m_listBeamProfilePoints != null)
                {
                    m_listBeamProfilePoints.Clear();
                }
                if (m_cirReg != null)
                {
                    m_cirReg.Dispose();
                    m_cirReg = null;
                }
                bFirstClick = false;
                bSecondClick = false;
                ResetPointData(ref ptBeamCentroid);
                ResetPointData(ref ptPlateCentroid);

                this.Entities?.Clear();
                ShowRefAxis();
                ShowConcreteBlock(false);
                ShowBeamProfile(true);
                UpdateBackgroundGrid(m_bShowGrid, nGridpointsDist);
                if (m_AppMainWnd != null)
                {
                    m_AppMainWnd.ClearNodeGrid();
                }
                this.Invalidate();
            }
            catch (devDept.EyeshotException exEyeshot)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : EyeshotException in function ClearAllData: ", exEyeshot);
                throw;
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function ClearAllData : ", generalizedException);
                throw;
            }
        }

        /// <summary>
        /// Sends one row to the window's node grid, numbered as given, with X and Y rounded to
        /// nDecimalPlaces and formatted. Example: 2.34567 with two places becomes 2.35. A missing
        /// window throws, which is logged.
        /// </summary>
        public void UpdateNodeDataGrid(int nubm, double dX, double dY)
        {
            try
            {
                m_NodeData = new NodeData
                {
                    No = nubm.ToString(),
                    X = Math.Round(dX, nDecimalPlaces).ToString(Constants.GeomEditorDecimalFormat),
                    Y = Math.Round(dY, nDecimalPlaces).ToString(Constants.GeomEditorDecimalFormat),
                };
                m_AppMainWnd.AddNodeToGrid(m_NodeData);
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function UpdateNodeDataGrid : ", generalizedException);
            }
        }

        /// <summary>
        /// Maps a selected node square back to its node index through listNodesOnViewPort. When
        /// idle, the node and its grid row are highlighted. In delete mode the node is removed and
        /// the layout redrawn. In modify mode the node's coordinates are kept for the drag preview.
        /// </summary>
        public void OnSelectionChanged(object sender, devDept.Eyeshot.Control.SelectionChangedEventArgs e)
        {
            try
            {
                for (int i = 0; i < this.Entities.Count; i++)
                {
                    devDept.Eyeshot.Entities.Entity item = this.Entities[i];
                    if (item.Selected && item is devDept.Eyeshot.Entities.Quad)
                    {
                        m_PreviousSelNode = m_CurrentSelNode;
                        m_CurrentSelNode = (devDept.Eyeshot.Entities.Quad)item;
                        nSelectedNodeIndex = listNodesOnViewPort.FindIndex((a) => a == m_CurrentSelNode);
                        // A selected square not registered as a node, such as the floating node,
                        // ends the scan.
                        if (nSelectedNodeIndex == -1)
                            return;
                        if (m_cmdState == eCommandState.NOSTATE)
                        {
                            UpdateAnchorHoleWithDefaultColor();
                            Highlightnode(nSelectedNodeIndex);
                            m_AppMainWnd.HighlightNodeEntry(nSelectedNodeIndex);
                            item.Color = Color.Aqua;
                            this.Invalidate();
                        }
                        else
                        {
                            if (m_cmdState == eCommandState.NodeDeletionMode)
                            {
                                DeleteNode(nSelectedNodeIndex);
                            }
                            else
                            {
                                item.Color = System.Drawing.Color.Aqua;
                                m_CurrentSelNodeCoord = m_listClickedPoints[nSelectedNodeIndex];
                            }
                            Show2DLayout();
                        }
                    }
                }
            }
            catch (devDept.EyeshotException exEyeshot)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : EyeshotException in function OnSelectionChanged: ", exEyeshot);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function OnSelectionChanged : ", generalizedException);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }

        public void ShowRefAxis()
        {
            try
            {
                // The reference axis is drawn at the plate centroid, while the projection plane
                // origin is set back to the world origin.
                m_2DUtils.ShowRefAxis(ptPlateCentroid);
                plane.Origin = devDept.Geometry.Point3D.Origin;
            }
            catch (devDept.EyeshotException exEyeshot)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : EyeshotException in function ShowRefAxis: ", exEyeshot);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function ShowRefAxis : ", generalizedException);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }

        /// <summary>
        /// Picks the leftmost, lowest, rightmost and highest nodes from the final list. OrderBy is
        /// stable, so on a tie the earlier node wins. Example: ring (0,0),(4,0),(4,3),(0,3) gives
        /// MinX (0,0), MinY (0,0), MaxX (4,0) and MaxY (4,3).
        /// </summary>
        private void FindPlateMinMaxPoints()
        {
            try
            {
                if (m_listFinalPoints?.Count > 0)
                {
                    devDept.Geometry.Point3D tPoint = null;

                    //Order by X and get the First and the last element
                    tPoint = m_listFinalPoints.OrderBy(t => t.X).First();
                    ptPlateMinX = new devDept.Geometry.Point3D(tPoint.X, tPoint.Y);
                    tPoint = m_listFinalPoints.OrderBy(t => t.Y).First();
                    ptPlateMinY = new devDept.Geometry.Point3D(tPoint.X, tPoint.Y);
                    tPoint = m_listFinalPoints.OrderBy(t => t.X).Last();
                    ptPlateMaxX = new devDept.Geometry.Point3D(tPoint.X, tPoint.Y);
                    tPoint = m_listFinalPoints.OrderBy(t => t.Y).Last();
                    ptPlateMaxY = new devDept.Geometry.Point3D(tPoint.X, tPoint.Y);
                }
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function FindPlateMinMaxPoints : ", generalizedException);
            }
        }

        /// <summary>
        /// Same as FindPlateMinMaxPoints for the concrete outline, run only once plate nodes exist.
        /// An empty concrete list makes First and Last throw; this is logged and the previous
        /// values stay.
        /// </summary>
        private void FindBaseMaterialMinMaxPoints()
        {
            try
            {
                if (m_listFinalPoints?.Count > 0)
                {
                    devDept.Geometry.Point3D tPoint = null;

                    //Order by X and get the First and the last element
                    tPoint = m_listConcretePts.OrderBy(t => t.X).Last();
                    ptBaseMtlMaxX = new devDept.Geometry.Point3D(tPoint.X, tPoint.Y);
                    tPoint = m_listConcretePts.OrderBy(t => t.Y).Last();
                    ptBaseMtlMaxY = new devDept.Geometry.Point3D(tPoint.X, tPoint.Y);
                    tPoint = m_listConcretePts.OrderBy(t => t.Y).First();
                    ptBaseMtlMinY = new devDept.Geometry.Point3D(tPoint.X, tPoint.Y);
                    tPoint = m_listConcretePts.OrderBy(t => t.X).First();
                    ptBaseMtlMinX = new devDept.Geometry.Point3D(tPoint.X, tPoint.Y);
                }
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function FindBaseMaterialMinMaxPoints : ", generalizedException);
            }
        }

        /// <summary>
        /// Returns the plate centroid and records it in the global plate data. A circular plate is
        /// centred on the origin. A ring needs more than three entries, and the helper's first two
        /// values are X and Y. Fewer points return null and leave the fields unchanged.
        /// </summary>
        private devDept.Geometry.Point3D GetCentroidOfAnchorPlate()
        {
            try
            {
                if (m_eLayoutType == eLayoutType.CIRCULAR)
                {
                    return ptPlateCentroid = ptPlateCentroidPrev = ptPlateCentroid = devDept.Geometry.Point3D.Origin;
                }

                if (m_listFinalPoints != null && m_listFinalPoints.Count > 3)
                {
                    List<double> plateCGList = m_2DUtils.Calc_Area_Centroids(m_listFinalPoints);
                    ptPlateCentroid = new devDept.Geometry.Point3D(plateCGList[0], plateCGList[1]);
                    if (ptPlateCentroidPrev != null)
                    {
                        // Movement since the last computed centroid, kept in
                        // ptPlateCentroidTranslation.
                        ptPlateCentroidTranslation = ptPlateCentroid - ptPlateCentroidPrev;
                    }

                    var l2DData = new _2DLayoutData();
                    l2DData.plateData.ptBasePlateCG = ptPlateCentroid;
                    Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG = ptPlateCentroid;
                    return ptPlateCentroidPrev = ptPlateCentroid;
                }

                return null;
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function GetCentroidOfAnchorPlate : ", generalizedException);
                return null;
            }
        }

        /// <summary>
        /// Beam centroid by the shoelace formula over the outline without its closing entry. Each
        /// edge adds cross = xj·yz − xz·yj, and the centroid is Σ(xj+xz)·cross / (3·Σcross).
        /// Example: square (0,0),(2,0),(2,2),(0,2) gives Σcross = −8 and X sum −24, so −24 / −24 =
        /// 1 and the centroid is (1,1). Reversing the winding flips both sums, which cancel.
        /// </summary>
        private devDept.Geometry.Point3D GetCentroidOfBeamProfile()
        {
            try
            {
                double signedArea = 0;
                double resultX = 0;
                double resultY = 0;

                var listPoints2D = new List<devDept.Geometry.Point2D>();
                if (m_listBeamProfilePoints != null && m_listBeamProfilePoints.Count > 3)
                {
                    for (int i = 0; i < m_listBeamProfilePoints.Count - 1; i++)
                    {
                        listPoints2D.Add(new devDept.Geometry.Point2D(m_listBeamProfilePoints[i].X, m_listBeamProfilePoints[i].Y));
                    }
                    int j = 0;
                    int z = listPoints2D.Count - 1;
                    while (j < listPoints2D.Count)
                    {
                        double a = (listPoints2D[j].X * listPoints2D[z].Y) - (listPoints2D[z].X * listPoints2D[j].Y);
                        signedArea += a;
                        resultX += (listPoints2D[j].X + listPoints2D[z].X) * a;
                        resultY += (listPoints2D[j].Y + listPoints2D[z].Y) * a;
                        z = j;
                        j++;
                    }

                    // A near-zero area returns null and leaves ptBeamCentroid unchanged, which
                    // avoids dividing by zero.
                    if (Math.Abs(signedArea) < 0.0000001f)
                    {
                        return null; //The given polygon has an area of 0.
                    }

                    signedArea *= 3;

                    return ptBeamCentroid = new devDept.Geometry.Point3D(resultX / signedArea, resultY / signedArea);
                }
                return null;
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function GetCentroidOfBeamProfile : ", generalizedException);
                return null;
            }
        }

        /// <summary>
        /// Adds the plate size dimensions. A circle gets one horizontal dimension from (r,0) to
        /// (−r,0), its diameter. A polygon gets width (leftmost to rightmost node) and height
        /// (lowest to highest node). The offset point is half block size plus nDimOffset, so the
        /// dimensions sit outside the concrete square: 8.5 + 3 = 11.5 in inches.
        /// </summary>
        public void ShowPlateDimensions()
        {
            try
            {
                if (m_eLayoutType == eLayoutType.CIRCULAR)
                {
                    var ptOffsetX = new devDept.Geometry.Point3D(m_dcircRegRadius + nDimOffset, m_dcircRegRadius + nDimOffset);
                    if (m_dimCircAnchorPlateRadius != null)
                    { RemoveEntity(m_dimCircAnchorPlateRadius); }
                    devDept.Geometry.Point3D tPoint3that = new devDept.Geometry.Point3D(m_dcircRegRadius, 0, 0);
                    devDept.Geometry.Point3D myTPoint4that = new devDept.Geometry.Point3D(-m_dcircRegRadius, 0, 0);
                    m_dimCircAnchorPlateRadius = new DALRONO.TORMEREX.Shared.AnchorPlateDimHorizontal(plane, tPoint3that, myTPoint4that, ptOffsetX, nDimTextSize);
                    m_dimCircAnchorPlateRadius.ExtLine1 = tPoint3that;
                    m_dimCircAnchorPlateRadius.ExtLine2 = myTPoint4that;
                    m_dimCircAnchorPlateRadius.TextLocation = devDept.Eyeshot.Entities.elementPositionType.Center;
                    m_dimCircAnchorPlateRadius.ArrowsLocation = devDept.Eyeshot.Entities.elementPositionType.Center;
                    m_dimCircAnchorPlateRadius.Translate(0, 0, 0.06 * ScaleFactor);
                    m_dimCircAnchorPlateRadius.ArrowheadSize = nDimArrowHeadSize;
                    // The label shows the raw measured distance as text, with no rounding.
                    m_dimCircAnchorPlateRadius.TextOverride = m_dimCircAnchorPlateRadius.Distance.ToString();
                    AddEntity(m_dimCircAnchorPlateRadius, 0, Constants.color_Dimension);
                }
                else
                {
                    // No nodes means no extremes to measure.
                    if (m_listFinalPoints == null || m_listFinalPoints.Count == 0)
                        return;

                    //Horizontal
                    var ptOffsetX = new devDept.Geometry.Point3D(m_nBasePlateSize + nDimOffset, m_nBasePlateSize + nDimOffset);
                    if (m_dimAnchorPlateWidth != null)
                    { RemoveEntity(m_dimAnchorPlateWidth); }
                    m_dimAnchorPlateWidth = new AnchorPlateDimHorizontal(plane, ptPlateMinX, ptPlateMaxX, ptOffsetX, nDimTextSize);
                    m_dimAnchorPlateWidth.ExtLine1 = ptPlateMinX;
                    m_dimAnchorPlateWidth.ExtLine2 = ptPlateMaxX;
                    m_dimAnchorPlateWidth.TextLocation = devDept.Eyeshot.Entities.elementPositionType.Center;
                    m_dimAnchorPlateWidth.ArrowsLocation = devDept.Eyeshot.Entities.elementPositionType.Center;
                    m_dimAnchorPlateWidth.Translate(0, 0, 0.06 * ScaleFactor);
                    m_dimAnchorPlateWidth.ArrowheadSize = nDimArrowHeadSize;
                    m_dimAnchorPlateWidth.TextOverride = m_dimAnchorPlateWidth.Distance.ToString();
                    AddEntity(m_dimAnchorPlateWidth, 0, Constants.color_Dimension);

                    //Vertical
                    var ptOffsetY = new devDept.Geometry.Point3D(m_nBasePlateSize + nDimOffset, m_nBasePlateSize + nDimOffset);
                    if (m_dimAnchorPlateHeight != null)
                    { RemoveEntity(m_dimAnchorPlateHeight); }
                    m_dimAnchorPlateHeight = new DALRONO.TORMEREX.Shared.AnchorPlateDimVertical(plane, ptPlateMaxY, ptPlateMinY, ptOffsetY, nDimTextSize);
                    m_dimAnchorPlateHeight.ExtLine1 = ptPlateMinY;
                    m_dimAnchorPlateHeight.ExtLine2 = ptPlateMaxY;
                    m_dimAnchorPlateHeight.TextLocation = devDept.Eyeshot.Entities.elementPositionType.Center;
                    m_dimAnchorPlateHeight.ArrowsLocation = devDept.Eyeshot.Entities.elementPositionType.Center;
                    m_dimAnchorPlateHeight.Translate(0, 0, 0.06 * ScaleFactor);
                    m_dimAnchorPlateHeight.ArrowheadSize = nDimArrowHeadSize;
                    m_dimAnchorPlateHeight.TextOverride = m_dimAnchorPlateHeight.Distance.ToString();
                    AddEntity(m_dimAnchorPlateHeight, 0, Constants.color_Dimension);
                }
            }
            catch (devDept.EyeshotException exEyeshot)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : EyeshotException in function ShowPlateDimensions: ", exEyeshot);
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function ShowPlateDimensions : ", generalizedException);
            }
        }

        /// <summary>
        /// Adds horizontal and vertical dimensions between plate centroid and beam centroid on
        /// copies flattened to Z = 0. Each is drawn only if the gap rounded to two decimals is
        /// non-zero: an X gap of 0.004 rounds to 0 and gets no line. The labels sit inside the
        /// block at half size minus nDimOffset.
        /// </summary>
        public void ShowBeamCGtoPlateCGDimensions()
        {
            try
            {
                if (ptPlateCentroid == null || ptBeamCentroid == null)
                    return;

                ptPlateCentroidEx = new devDept.Geometry.Point3D(ptPlateCentroid.X, ptPlateCentroid.Y);
                ptBeamCentroidEx = new devDept.Geometry.Point3D(ptBeamCentroid.X, ptBeamCentroid.Y);

                // CG1 and CG2 are projections of the Beam CG point intersecting with the horizontal
                //and vertical lines which go through the Plate CG point
                if (Math.Round((ptPlateCentroidEx.X - ptBeamCentroidEx.X), 2) != 0)
                {
                    // The distance between CG-1 and CG-2 in the X direction
                    var dCG1CG2X = new devDept.Geometry.Point3D(0, (m_nBasePlateSize - nDimOffset)); //Move the label down

                    if (m_dimCGXCoordinates != null)
                    { RemoveEntity(m_dimCGXCoordinates); }

                    m_dimCGXCoordinates = new DALRONO.TORMEREX.Shared.AnchorPlateDimHorizontal(plane, ptPlateCentroidEx, ptBeamCentroidEx, dCG1CG2X, nDimTextSize);
                    m_dimCGXCoordinates.ExtLine1 = new devDept.Geometry.Point3D(ptBeamCentroidEx.X, ptBeamCentroidEx.Y);
                    m_dimCGXCoordinates.ExtLine2 = new devDept.Geometry.Point3D(ptPlateCentroidEx.X, ptPlateCentroidEx.Y);
                    m_dimCGXCoordinates.TextLocation = devDept.Eyeshot.Entities.elementPositionType.Above;
                    m_dimCGXCoordinates.ArrowsLocation = devDept.Eyeshot.Entities.elementPositionType.Above;
                    m_dimCGXCoordinates.Translate(0, 0, 0.07 * ScaleFactor);
                    m_dimCGXCoordinates.ArrowheadSize = nDimArrowHeadSize;
                    m_dimCGXCoordinates.TextOverride = m_dimCGXCoordinates.Distance.ToString();
                    AddEntity(m_dimCGXCoordinates, 0, Constants.color_Dimension);
                }

                if (Math.Round((ptPlateCentroidEx.Y - ptBeamCentroidEx.Y), 2) != 0)
                {
                    devDept.Geometry.Point3D dCG1CG2Y = new devDept.Geometry.Point3D((m_nBasePlateSize - nDimOffset), (m_nBasePlateSize - nDimOffset));

                    if (m_dimCGYCoordinates != null)
                    { RemoveEntity(m_dimCGYCoordinates); }

                    m_dimCGYCoordinates = new DALRONO.TORMEREX.Shared.AnchorPlateDimVertical(plane, ptPlateCentroidEx, ptBeamCentroidEx, dCG1CG2Y, nDimTextSize);
                    m_dimCGYCoordinates.ExtLine1 = new devDept.Geometry.Point3D(ptPlateCentroidEx.X, ptPlateCentroidEx.Y);
                    m_dimCGYCoordinates.ExtLine2 = new devDept.Geometry.Point3D(ptBeamCentroidEx.X, ptBeamCentroidEx.Y);
                    m_dimCGYCoordinates.Translate(0, 0, 0.07 * ScaleFactor);
                    m_dimCGYCoordinates.TextLocation = devDept.Eyeshot.Entities.elementPositionType.Above;
                    m_dimCGYCoordinates.ArrowsLocation = devDept.Eyeshot.Entities.elementPositionType.Above;
                    m_dimCGYCoordinates.ArrowheadSize = nDimArrowHeadSize;
                    m_dimCGYCoordinates.TextOverride = m_dimCGYCoordinates.Distance.ToString();
                    AddEntity(m_dimCGYCoordinates, 0, Constants.color_Dimension);
                }
            }
            catch (devDept.EyeshotException exEyeshot)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function ShowBeamCGtoPlateCGDimensions: ", exEyeshot);
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function ShowBeamCGtoPlateCGDimensions : ", generalizedException);
            }
        }

        /// <summary>
        /// Central redraw. It clears everything, rebuilds the plate from the current lists, redraws
        /// nodes, dimensions and grid rows, then draws the concrete block, beam and centroid
        /// dimensions in that order. A false return means the layout was invalid or drawing failed.
        /// The viewport has been cleared by then, so callers redraw after restoring data.
        /// bRefreshDisplay keeps the previous concrete outline, and isRefreshProfile is handed to
        /// ShowBeamProfile.
        /// </summary>
        public bool Show2DLayout(bool bRefreshDisplay = false, bool isRefreshProfile = true)
        {
            try
            {
                RemoveAllEntities();
                ActiveViewport.Camera.ProjectionMode = devDept.Eyeshot.projectionType.Parallel;
                if (m_eLayoutType == eLayoutType.CIRCULAR)
                {
                    // A circle is held as two points, centre and rim point at (r,0), in both
                    // lists. The extremes sit at ±r on each axis, and only node 1 at the origin is
                    // shown and listed. m_cirReg must already exist, as DrawCircularPlate makes
                    // sure.
                    if (m_listFinalPoints != null)
                    {
                        m_listFinalPoints.Clear();
                    }
                    else
                    {
                        m_listFinalPoints = new List<devDept.Geometry.Point3D>();
                    }
                    m_listFinalPoints.Add(devDept.Geometry.Point3D.Origin);
                    m_listFinalPoints.Add(new devDept.Geometry.Point3D(m_dcircRegRadius, 0, 0));

                    m_listClickedPoints.Clear();
                    m_listClickedPoints.Add(devDept.Geometry.Point3D.Origin);
                    m_listClickedPoints.Add(new devDept.Geometry.Point3D(m_dcircRegRadius, 0, 0));

                    ptPlateMaxY = new devDept.Geometry.Point3D(0, m_dcircRegRadius, 0);
                    ptPlateMaxX = new devDept.Geometry.Point3D(m_dcircRegRadius, 0, 0);
                    ptPlateMinY = new devDept.Geometry.Point3D(0, -m_dcircRegRadius, 0);
                    ptPlateMinX = new devDept.Geometry.Point3D(-m_dcircRegRadius, 0, 0);

                    ptPlateCentroid = devDept.Geometry.Point3D.Origin;
                    GetCentroidOfBeamProfile();

                    ShowPlateDimensions();
                    listNodesOnViewPort.Clear();
                    PutNodeOnViewPort(devDept.Geometry.Point3D.Origin, 1);
                    m_AppMainWnd.ClearNodeGrid();
                    UpdateNodeDataGrid(1, 0, 0);
                    m_AppMainWnd?.AddAdditionalRowsToDatagrid();

                    m_cirReg.Translate(0, 0, 0.01 * ScaleFactor);
                    m_cirReg.Selectable = false;
                    // Tessellation tolerance depends on size: a radius above 100 × scale (100
                    // inches or 2540 mm) uses the coarser 0.1 × scale.
                    if (((m_dcircRegRadius) / 2) > (50 * ScaleFactor))
                    {
                        m_cirReg.Regen(0.1 * ScaleFactor);
                    }
                    else
                    {
                        m_cirReg.Regen(0.0001 * ScaleFactor);
                    }
                    AddEntity(m_cirReg, 0, Color.FromArgb(120, Color.DarkSlateGray));
                }
                else
                {
                    // An empty ring has nothing to draw; a null list skips the plate but still
                    // draws block and beam below.
                    if (m_listFinalPoints != null && m_listFinalPoints.Count == 0)
                        return false;
                    // In delete mode with fewer than three clicked nodes, only the node squares
                    // and grid rows are refreshed.
                    if (m_cmdState == eCommandState.NodeDeletionMode && m_listClickedPoints.Count < 3)
                    {
                        UpdateNodesOnViewPort();
                        m_AppMainWnd.ClearNodeGrid();
                        for (int i = 0; i != (m_listFinalPoints.Count - 1); ++i)
                        {
                            UpdateNodeDataGrid(i + 1, GetNodeFromFinalList(i).X, GetNodeFromFinalList(i).Y);
                        }
                    }
                    if (m_listFinalPoints != null && m_listFinalPoints.Count >= 3)
                    {
                        // The clicked list is resynced from the ring minus its closing entry
                        // before validation.
                        m_listClickedPoints.Clear();
                        for (int i = 0; i != (m_listFinalPoints.Count - 1); ++i)
                        {
                            AddClickedNode(GetNodeFromFinalList(i));
                        }
                        ptBeamCentroid = null;
                        // The centroid is computed before the plate is validated, so the reference
                        // axis and dimensions use the latest node positions.
                        GetCentroidOfAnchorPlate();
                        if (!(CreateBasePlate()))
                        {
                            return false;
                        }

                        RemoveAllEntities();

                        // Extremes must be found before the dimensions and before
                        // ShowConcreteBlock further down, which sizes the block from them.
                        FindPlateMinMaxPoints();
                        GetCentroidOfBeamProfile();
                        ShowPlateDimensions();
                        UpdateNodesOnViewPort();

                        m_AppMainWnd.ClearNodeGrid();
                        m_AppMainWnd.MakeGridReadOnly(false);
                        for (int i = 0; i != (m_listFinalPoints.Count - 1); ++i)
                        {
                            UpdateNodeDataGrid(i + 1, GetNodeFromFinalList(i).X, GetNodeFromFinalList(i).Y);
                        }
                        m_AppMainWnd?.AddAdditionalRowsToDatagrid();

                        m_BasePlate.Translate(0, 0, 0.01 * ScaleFactor);
                        m_BasePlate.Selectable = false;
                        m_BasePlate.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                        AddEntity(m_BasePlate, 0, Color.FromArgb(120, Color.DarkSlateGray));
                    }
                }

                ShowConcreteBlock(bRefreshDisplay);
                ShowBeamProfile(isRefreshProfile);
                ShowBeamCGtoPlateCGDimensions();
                // Zoom-fits only on the first successful redraw. Design type 3 uses a tighter
                // factor, tighter still when the redraw comes from a rotation.
                if (!m_bInitialZoomFit)
                {
                    int zoomFactor = -nZoomFitScale;
                    if (Globals.Default.DesignType == 3)
                    {
                        if (isRotateClicked)
                        {
                            zoomFactor = -1500;
                        }
                        else
                        {
                            zoomFactor = -2250;
                        }
                    }
                    ZoomFit(zoomFactor);
                    m_bInitialZoomFit = true;
                }
                this.Invalidate();
            }
            catch (devDept.EyeshotMemoryLeakException exEyeshotMemory)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : EyeshotMemoryLeakException in function Show2DLayout: ", exEyeshotMemory);
                return false;
            }
            catch (devDept.EyeshotException exEyeshot)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : EyeshotException in function Show2DLayout: ", exEyeshot);
                return false;
            }
            catch (System.OutOfMemoryException exOutOfMemory)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : OutOfMemoryException in function Show2DLayout: ", exOutOfMemory);
                return false;
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function Show2DLayout : ", generalizedException);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Closes the ring if needed and builds the plate region from it. Example: [A,B,C,D]
        /// becomes [A,B,C,D,A]. If the path is not closed, or its region cannot be extruded, the
        /// entry before the closing copy (D) is removed and false is returned. An empty list throws
        /// on Last, which is logged and returns false.
        /// </summary>
        public bool CreateBasePlate()
        {
            try
            {
                // Closure is checked on X and Y only; Z is ignored.
                if (!AreEqualNodes(m_listFinalPoints.Last(), m_listFinalPoints.First()))
                    m_listFinalPoints.Add(m_listFinalPoints.First()); // First and the Last nodes should be the same.
                m_linearPath?.Dispose();

                m_linearPath = new devDept.Eyeshot.Entities.LinearPath(m_listFinalPoints);
                if (!m_linearPath.IsClosed)
                {
                    ShowError(LocalizedText.InsertCordinates);
                    m_listFinalPoints.RemoveAt(m_listFinalPoints.Count - 2);
                    return false;
                }
                var iregPath = new DALRONO.TORMEREX.Shared.AnchorPlateRegion(m_linearPath);
                // Invalid rings lose their floating node entities as well, so no stale preview
                // stays behind the error.
                if (!IsValidLayout(iregPath))
                {
                    //if invalid remove
                    RemoveEntity(nodeQadDynamic);
                    RemoveEntity(dynamicNodeNumber);
                    RemoveEntity(tDynamicNodeText);
                    m_listFinalPoints.RemoveAt(m_listFinalPoints.Count - 2);
                    return false;
                }
                else
                {
                    m_BasePlate?.Dispose();
                    m_BasePlate = new DALRONO.TORMEREX.Shared.AnchorPlateRegion(m_linearPath);
                }
                return true;
            }
            catch (devDept.EyeshotMemoryLeakException exEyeshotMemory)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : EyeshotMemoryLeakException in function CreateBasePlate: ", exEyeshotMemory);
                return false;
            }
            catch (devDept.EyeshotException exEyeshot)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : EyeshotException in function CreateBasePlate: ", exEyeshot);
                return false;
            }
            catch (System.OutOfMemoryException exOutOfMemory)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : OutOfMemoryException in function CreateBasePlate: ", exOutOfMemory);
                return false;
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function CreateBasePlate : ", generalizedException);
                return false;
            }
        }

        /// <summary>
        /// Sorts points by quadrant into one list. X≥0,Y≥0 come first by X ascending; X≥0,Y&lt;0
        /// next by X descending; X&lt;0,Y&lt;0 next by X descending; X&lt;0,Y≥0 last by X
        /// descending. Points on an axis count as non-negative. Example:
        /// (1,1),(1,−1),(−1,−1),(−1,1) come out in that order, a clockwise walk.
        /// </summary>
        private List<devDept.Geometry.Point3D> GetSortedPoints(List<devDept.Geometry.Point3D> points) //1st Q, 2nd Q, 3rd Q, 4th Q
        {
            try
            {
                List<devDept.Geometry.Point3D> ptQ = new List<devDept.Geometry.Point3D>();
                List<devDept.Geometry.Point3D> pt1Q = new List<devDept.Geometry.Point3D>();
                List<devDept.Geometry.Point3D> pt2Q = new List<devDept.Geometry.Point3D>();
                List<devDept.Geometry.Point3D> pt3Q = new List<devDept.Geometry.Point3D>();
                List<devDept.Geometry.Point3D> pt4Q = new List<devDept.Geometry.Point3D>();

                foreach (var item in points)
                {
                    if (item.X >= 0 && item.Y >= 0)
                    {
                        pt1Q.Add(item);
                    }
                    else if (item.X < 0 && item.Y >= 0)
                    {
                        pt4Q.Add(item);
                    }
                    else if (item.X >= 0 && item.Y < 0)
                    {
                        pt2Q.Add(item);
                    }
                    else if (item.X < 0 && item.Y < 0)
                    {
                        pt3Q.Add(item);
                    }
                }

                var tpt2 = pt1Q.OrderBy(q => q.X).ThenByDescending(q => q.Y).ToList();

                ptQ.AddRange(tpt2);

                var tpt1 = pt2Q.OrderByDescending(q => q.X).ThenByDescending(q => q.Y).ToList();

                ptQ.AddRange(tpt1);

                var tpt4 = pt3Q.OrderByDescending(q => q.X).ThenBy(p => p.Y).ToList();

                ptQ.AddRange(tpt4);

                var tpt3 = pt4Q.OrderByDescending(q => q.X).ThenBy(q => q.Y).ToList();

                ptQ.AddRange(tpt3);

                return ptQ;
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function GetSortedPoints : ", generalizedException);
                return null;
            }
        }

        /// <summary>
        /// Rotates every ring entry, including the closing copy, with the helper and replaces the
        /// list contents in place. It then redraws with isRotateClicked set so the initial zoom can
        /// differ. An empty or null list does nothing.
        /// </summary>
        public void RotateAnchorPlate(double dRotnAngle)
        {
            try
            {
                List<devDept.Geometry.Point3D> listRotatedPoints = new List<devDept.Geometry.Point3D>();
                isRotateClicked = true;
                if (m_listFinalPoints?.Count > 0)
                {
                    foreach (var item in m_listFinalPoints)
                    {
                        listRotatedPoints.Add(m_2DUtils.RotatePoint(dRotnAngle, item));
                    }
                    if (listRotatedPoints != null)
                    {
                        m_listFinalPoints?.Clear();
                        m_listFinalPoints?.AddRange(listRotatedPoints);
                    }
                    Show2DLayout();
                }
                isRotateClicked = false;
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function RotateAnchorPlate : ", generalizedException);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }

        /// <summary>
        /// Removes an entity only once the viewport is initialised; a null entity is ignored.
        /// </summary>
        public void RemoveEntity(devDept.Eyeshot.Entities.Entity entTobeRemoved)
        {
            try
            {
                if (this.ActiveViewport.IsInitialized)
                {
                    if (entTobeRemoved == null)
                    {
                        return;
                    }
                    this.Entities?.Remove(entTobeRemoved);
                }
            }
            catch (devDept.EyeshotException exEyeshot)
            {
                applicationLogger.ErrorAsync("Eyeshot - BasePlate Editor : Exception in function RemoveEntity : ", exEyeshot);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            catch (System.AccessViolationException exSystemViolation)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : AccessViolationException in function RemoveEntity : ", exSystemViolation);
            }
        }

        private void ShowDebugMessage(string strMsg, string strCaption)
        {
        }

        /// <summary>
        /// Shows a modal alert with the given text.
        /// </summary>
        public void ShowError(string strMsg)
        {
            WPFMessageBox.Show(LocalizedText.ZalleVo, strMsg, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
        }

        /// <summary>
        /// Adds the entity to the layer named "Default" with the given colour, but only once the
        /// viewport is initialised; a null entity is skipped.
        /// </summary>
        public void AddEntity(devDept.Eyeshot.Entities.Entity entTobeAdded, int layerIndex, System.Drawing.Color entColor)
        {
            try
            {
                if (this.ActiveViewport.IsInitialized)
                {
                    if (entTobeAdded == null)
                    {
                        ShowDebugMessage("AddEntity: Input Entity is NULL!", "ERROR");
                        return;
                    }
                    this.Entities?.Add(entTobeAdded, "Default", entColor);
                }
            }
            catch (System.AccessViolationException exSystemViolation)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : AccessViolationException in function AddEntity : ", exSystemViolation);
            }
            catch (devDept.EyeshotException exEyeshot)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function AddEntity : ", exEyeshot);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }

        /// <summary>
        /// A region counts as valid when it can be extruded into a mesh with a depth of 10 × scale;
        /// any throw during the extrusion, or a null mesh, gives false.
        /// </summary>
        public bool IsValidLayout(devDept.Eyeshot.Entities.Region rgInput)
        {
            try
            {
                //Check if layout can be converted to mesh.
                devDept.Eyeshot.Entities.Mesh meshFromRegion;
                try
                {
                    meshFromRegion = rgInput.ExtrudeAsMesh(10 * ScaleFactor, 1 * ScaleFactor); //Test value
                }
                catch
                {
                    meshFromRegion = null;
                }
                if (meshFromRegion == null)
                {
                    return false;
                }
                return true;
            }
            catch (devDept.EyeshotException exEyeshot)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function IsValidLayout : ", exEyeshot);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
                return false;
            }
        }

        /// <summary>
        /// Replaces the circle region with a new one of radius dSize, switches to the circular
        /// layout and redraws. Show2DLayout places the node, extremes and dimensions around the
        /// origin whatever centre is passed here.
        /// </summary>
        public void DrawCircularPlate(devDept.Geometry.Point3D center, double dSize)
        {
            try
            {
                if (m_cirReg != null)
                {
                    RemoveEntity(m_cirReg);
                    m_cirReg.Dispose();
                }
                m_eLayoutType = eLayoutType.CIRCULAR;
                m_dcircRegRadius = dSize;
                m_cirReg = devDept.Eyeshot.Entities.Region.CreateCircle(devDept.Geometry.Plane.XY, center, dSize);
                Show2DLayout();
            }
            catch (devDept.EyeshotMemoryLeakException exEyeshotMemory)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : EyeshotMemoryLeakException in function DrawCircularPlate: ", exEyeshotMemory);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            catch (devDept.EyeshotException exEyeshot)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : EyeshotException in function DrawCircularPlate : ", exEyeshot);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            catch (OutOfMemoryException exOutOfMemory)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : OutOfMemoryException in function DrawCircularPlate: ", exOutOfMemory);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function DrawCircularPlate: ", generalizedException);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }

        /// <summary>
        /// Redraws a numbered square for every ring entry except the closing copy. Example: five
        /// entries (four nodes plus closing) give nodes 1 to 4. listNodesOnViewPort is cleared
        /// first so its indexes keep matching the ring.
        /// </summary>
        public void UpdateNodesOnViewPort()
        {
            try
            {
                listNodesOnViewPort?.Clear();
                if (m_listFinalPoints?.Count > 0)
                {
                    for (int i = 1; i != m_listFinalPoints.Count; ++i)
                    {
                        PutNodeOnViewPort(GetNodeFromFinalList(i - 1), i);
                    }
                }
            }
            catch (devDept.EyeshotException exEyeshot)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function UpdateNodesOnViewPort: ", exEyeshot);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function UpdateNodesOnViewPort : ", generalizedException);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }

        /// <summary>
        /// Counts distinct nodes, without the closing copy.
        /// </summary>
        public int GetNodeCount()
        {
            if (m_listClickedPoints != null)
            {
                return m_listClickedPoints.Count;
            }
            return 0;
        }

        /// <summary>
        /// Tentatively adds a point and tests the result. The point goes into the clicked list, the
        /// final list is rebuilt from it, InsertNewNode places the point, and the ring is closed.
        /// With more than three entries the ring must extrude. On failure the closing copy is
        /// dropped, the list is sorted by angle around the origin and tested again. A second
        /// failure removes the point from both lists and returns false. On success the point stays
        /// in both lists.
        /// </summary>
        private bool IsValidNode(devDept.Geometry.Point3D ptInput)
        {
            try
            {
                if (!(m_listClickedPoints.Contains(ptInput)))
                {
                    AddClickedNode(ptInput);
                }

                m_listFinalPoints = new List<devDept.Geometry.Point3D>(m_listClickedPoints);
                InsertNewNode(ptInput);
                AddFinalNode(GetNodeFromFinalList(0), true);
                List<devDept.Geometry.Point3D> ListOutPoints = new List<devDept.Geometry.Point3D>(m_listFinalPoints);
                if (ListOutPoints == null)
                {
                    return false;
                }

                if (ListOutPoints.Count > 3)
                {
                    devDept.Eyeshot.Entities.LinearPath iLP = new devDept.Eyeshot.Entities.LinearPath(ListOutPoints);
                    DALRONO.TORMEREX.Shared.AnchorPlateRegion iReg = new DALRONO.TORMEREX.Shared.AnchorPlateRegion(iLP);
                    devDept.Eyeshot.Entities.Mesh meshFromRegion;
                    try
                    {
                        meshFromRegion = iReg.ExtrudeAsMesh(10 * ScaleFactor, 1 * ScaleFactor);
                    }
                    catch
                    {
                        meshFromRegion = null;
                    }

                    if (meshFromRegion == null)
                    {
                        m_listFinalPoints.RemoveAt(m_listFinalPoints.Count - 1);

                        m_listFinalPoints.Sort(SortNodesAntiClockwise);// Sort to Anticlocllwise direction.
                        iLP?.Dispose();
                        iLP = new devDept.Eyeshot.Entities.LinearPath(m_listFinalPoints);
                        iReg?.Dispose();
                        iReg = new DALRONO.TORMEREX.Shared.AnchorPlateRegion(iLP);
                        try
                        {
                            meshFromRegion = iReg.ExtrudeAsMesh(10 * ScaleFactor, 1 * ScaleFactor);
                        }
                        catch
                        {
                            meshFromRegion = null;
                        }
                        if (meshFromRegion == null)
                        {
                            RemoveClickedNode(ptInput);
                            RemoveFinalNode(ptInput);
                            m_listFinalPoints.Sort(SortNodesAntiClockwise);// Sort to Anticlocllwise direction.
                            return false;
                        }
                    }
                }
                return true;
            }
            catch (devDept.EyeshotException exEyeshot)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : EyeshotException in function IsValidNode: ", exEyeshot);
                return false;
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function IsValidNode : ", generalizedException);
                return false;
            }
        }

        public bool AddNodeFromGrid(NodeData ndIn)
        {
            try
            {
                // Grid text is parsed with the current culture; text that does not parse throws,
                // which is logged and returns false.
                var ptNode = new devDept.Geometry.Point3D(Double.Parse(ndIn.X), Double.Parse(ndIn.Y), 0);
                if (ptNode == null)
                {
                    return false;
                }

                // A coordinate already in the ring only redraws and returns false.
                if (m_listFinalPoints.Contains(ptNode))
                {
                    Show2DLayout();
                    return false;
                }

                //Check for validity
                if (IsValidNode(ptNode))
                {
                    // After validation, the layout is redrawn keeping the concrete outline. If
                    // that redraw fails, the node is taken out of the clicked list again and the
                    // grid is refilled.
                    if (!(Show2DLayout(true)))
                    {
                        RemoveClickedNode(ptNode);
                        RepopulateGrid();
                    }
                }
                else
                {
                    ShowError(LocalizedText.InsertCordinates);
                    // Validation has already undone the tentative insert and dropped the closing
                    // copy, so only the closing copy of node 1 is restored here.
                    AddFinalNode(GetNodeFromFinalList(0), true);
                    return false;
                }
            }
            catch (devDept.EyeshotException exEyeshot)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : EyeshotException in function AddNodeFromGrid: ", exEyeshot);
                return false;
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Error in function AddNodeFromGrid : ", generalizedException);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Rebuilds the node grid from the clicked list, numbered from 1, then asks the window for
        /// its extra rows.
        /// </summary>
        public void RepopulateGrid()
        {
            try
            {
                m_AppMainWnd?.ClearNodeGrid();
                for (int i = 0; i != m_listClickedPoints.Count; ++i)
                {
                    UpdateNodeDataGrid(i + 1, GetNodeFromClickedList(i).X, GetNodeFromClickedList(i).Y);
                }
                m_AppMainWnd.AddAdditionalRowsToDatagrid();
            }
            catch (devDept.EyeshotException exEyeshot)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : EyeshotException in function RepopulateGrid: ", exEyeshot);
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function RePopulateGrid : ", generalizedException);
            }
        }

        /// <summary>
        /// Gatekeeper for a clicked point: the 31st node is refused with a message, an existing
        /// node is refused silently, and any other point must pass IsValidNode. Only the cap path
        /// forwards the event to the base mouse-up handler.
        /// </summary>
        public bool AddClickedNodeInList(devDept.Geometry.Point3D ptInput, MouseButtonEventArgs e)
        {
            try
            {
                if (m_listClickedPoints.Count >= 30)
                {
                    ShowError(LocalizedText.AddAnotherNode);
                    base.OnMouseUp(e);
                    return false;
                }
                if (!(m_listClickedPoints.Contains(ptInput)))
                {
                    if (IsValidNode(ptInput))
                    {
                        AddClickedNode(ptInput);
                        return true;
                    }
                    else
                    {
                        ShowError(LocalizedText.InsertCordinates);
                        return false;
                    }
                }
                return false;
            }
            catch (devDept.EyeshotException exEyeshot)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : EyeshotException in function AddClickedNodeInList: ", exEyeshot);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
                return false;
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Error in function AddClickedNodeInList : ", generalizedException);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
                return false;
            }
        }

        /// <summary>
        /// True when either a polygon plate or a circle region object exists, whether or not it is
        /// currently drawn.
        /// </summary>
        public bool IsRegionPresent()
        {
            try
            {
                if (NotNullEntity(m_BasePlate))
                {
                    return true;
                }
                if (NotNullEntity(m_cirReg))
                {
                    return true;
                }
                return false;
            }
            catch (devDept.EyeshotException exEyeshot)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function IsRegionPresent: ", exEyeshot);
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Error in function IsRegionPresent : ", generalizedException);
            }
            return true;
        }

        /// <summary>
        /// Edits a ring node from the grid by changing the stored point object in place. If the
        /// closing entry was appended from the first element itself, as CreateBasePlate and
        /// AddFinalNode do, it is the same object, so editing index 0 moves it too. An equal
        /// existing node is refused. An invalid result restores the old X and Y and redraws. An
        /// index out of range throws, which is logged and returns false.
        /// </summary>
        public bool ModifyNodeFromGrid(int nIndex, double dX, double dY)
        {
            try
            {
                if ((nIndex == -1) || (m_listFinalPoints == null || m_listFinalPoints.Count <= 0))
                {
                    return false;
                }
                var ptTemp = m_listFinalPoints.ElementAt(nIndex);
                var ptBackUp = new devDept.Geometry.Point3D(ptTemp.X, ptTemp.Y, ptTemp.Z);
                var ptInput = new devDept.Geometry.Point3D(dX, dY, 0);
                if (m_listFinalPoints.Contains(ptInput))
                {
                    Show2DLayout();
                    return false;
                }

                ptTemp.X = dX;
                ptTemp.Y = dY;

                //Check for validity
                if (Show2DLayout())
                {
                    return true;
                }
                else
                {
                    ptTemp.X = ptBackUp.X;
                    ptTemp.Y = ptBackUp.Y;
                    Show2DLayout();
                    return false;
                }
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function ModifyNodeFromGrid : ", generalizedException);
                return false;
            }
        }

        /// <summary>
        /// Returns the clicked node at an index, null for an empty list, and a logged null for an
        /// index out of range.
        /// </summary>
        private devDept.Geometry.Point3D GetNodeFromClickedList(int nIndex)
        {
            try
            {
                if (m_listClickedPoints?.Count != 0)
                {
                    return m_listClickedPoints[nIndex];
                }
                return null;
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function GetNodeFromClickedList : ", generalizedException);
                return null;
            }
        }

        /// <summary>
        /// Same as GetNodeFromClickedList for the ring.
        /// </summary>
        private devDept.Geometry.Point3D GetNodeFromFinalList(int nIndex)
        {
            try
            {
                if (m_listFinalPoints.Count != 0)
                {
                    return m_listFinalPoints[nIndex];
                }
                return null;
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function GetNodeFromFinalList : ", generalizedException);
                return null;
            }
        }

        /// <summary>
        /// Changes only Y of the stored point in place and redraws, with no rollback if the layout
        /// turns invalid.
        /// </summary>
        public void ModifyNodeYCoordinate(int nIndex, double dY)
        {
            try
            {
                if ((nIndex == -1) || (m_listFinalPoints == null || m_listFinalPoints.Count <= 0))
                {
                    return;
                }
                var ptTemp = m_listFinalPoints.ElementAt(nIndex);
                ptTemp.Y = dY;
                Show2DLayout();
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Error in function ModifyNodeYCoordinate : ", generalizedException);
            }
        }

        /// <summary>
        /// Compares X and Y exactly and ignores Z; a null on either side counts as different.
        /// </summary>
        private bool AreEqualNodes(devDept.Geometry.Point3D p1, devDept.Geometry.Point3D p2)
        {
            try
            {
                if (p1 == null || p2 == null)
                {
                    return false;
                }
                if (p1.X == p2.X && p1.Y == p2.Y)
                {
                    return true;
                }
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Error in function AreEqualNodes : ", generalizedException);
            }
            return false;
        }

        /// <summary>
        /// Removes a ring node only while more than four entries exist, so at least three nodes and
        /// the closing copy remain. Example: five entries become four, a triangle. Removing node 0
        /// shifts the list, so the last entry is overwritten with the new first to keep the ring
        /// closed. Callers redraw afterwards.
        /// </summary>
        public bool DeleteNode(int nIndex)
        {
            try
            {
                if ((nIndex == -1) || (m_listFinalPoints == null || m_listFinalPoints.Count <= 4))
                {
                    return false;
                }

                m_listFinalPoints.RemoveAt(nIndex);
                if (nIndex == 0)
                    m_listFinalPoints[m_listFinalPoints.Count - 1] = m_listFinalPoints[0];
                return true;
            }
            catch (devDept.EyeshotException exEyeshot)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : EyeshotException in function DeleteNode: ", exEyeshot);
                return false;
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Error in function DeleteNode : ", generalizedException);
                return false;
            }
        }

        private bool NotNullEntity(devDept.Eyeshot.Entities.Entity ent)
        {
            try
            {
                if (ent != null)
                {
                    return true;
                }
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Error in function NotNullEntity : ", generalizedException);
            }
            return false;
        }

        /// <summary>
        /// Shows or hides the grid. A size of exactly 1.0 is taken as the unit default, so the
        /// stored spacing becomes 1 × scale (25.4 in millimetres). Other sizes are stored as given,
        /// and the viewport grid step is set to gridSize as passed.
        /// </summary>
        public void UpdateBackgroundGrid(bool bShow, double gridSize = 1)
        {
            try
            {
                if (gridSize == 1.0)
                {
                    nGridpointsDist = gridSize * ScaleFactor;
                }
                else
                {
                    nGridpointsDist = gridSize;
                }
                m_bShowGrid = bShow;
                this.ActiveViewport.Grid.Visible = bShow;
                this.ActiveViewport.Grid.Step = gridSize;
                this.ActiveViewport.Invalidate();
            }
            catch (devDept.EyeshotMemoryLeakException exEyeshotMemory)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : EyeshotMemoryLeakException in function UpdateBackgroundGrid : ", exEyeshotMemory);
            }
            catch (devDept.EyeshotException exEyeshot)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : EyeshotException in function UpdateBackgroundGrid : ", exEyeshot);
            }
            catch (System.OutOfMemoryException exOutOfMemory)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : OutOfMemoryException in function UpdateBackgroundGrid : ", exOutOfMemory);
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Error in function UpdateBackgroundGrid : ", generalizedException);
            }
        }

        /// <summary>
        /// Appends a point unless an equal one is already present, or duplicates are allowed; a
        /// null list or point is ignored.
        /// </summary>
        public void AddClickedNode(devDept.Geometry.Point3D pClickedNode, bool bAllowDuplicate = false)
        {
            try
            {
                if ((m_listClickedPoints == null) || pClickedNode == null)
                {
                    return;
                }
                if ((!m_listClickedPoints.Contains(pClickedNode)) || bAllowDuplicate)
                {
                    m_listClickedPoints.Add(pClickedNode);
                }
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Error in function AddClickedNode : ", generalizedException);
            }
        }

        /// <summary>
        /// Same rule as AddClickedNode for the ring; callers pass true to add the closing copy of
        /// node 1.
        /// </summary>
        public void AddFinalNode(devDept.Geometry.Point3D pClickedNode, bool bAllowDuplicate = false)
        {
            try
            {
                if ((m_listFinalPoints == null) || pClickedNode == null)
                {
                    return;
                }
                if ((!m_listFinalPoints.Contains(pClickedNode)) || bAllowDuplicate)
                {
                    m_listFinalPoints.Add(pClickedNode);
                }
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Error in function AddFinalNode : ", generalizedException);
            }
        }

        /// <summary>
        /// Removes the first matching node and then re-sorts the rest by angle around the origin,
        /// so the click order is not kept.
        /// </summary>
        public void RemoveClickedNode(devDept.Geometry.Point3D pClickedNode)
        {
            try
            {
                if ((m_listClickedPoints == null) || pClickedNode == null)
                {
                    return;
                }
                m_listClickedPoints.Remove(pClickedNode);
                m_listClickedPoints.Sort(SortNodesAntiClockwise);
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Error in function RemoveClickedNode : ", generalizedException);
            }
        }

        /// <summary>
        /// List.Remove takes out only the first match. For node 1 that is the leading entry, and
        /// the closing copy stays.
        /// </summary>
        public void RemoveFinalNode(devDept.Geometry.Point3D pClickedNode)
        {
            try
            {
                if ((m_listFinalPoints == null) || pClickedNode == null)
                {
                    return;
                }
                {
                    m_listFinalPoints.Remove(pClickedNode);
                }
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function RemoveFinalNode : ", generalizedException);
            }
        }

        /// <summary>
        /// Orders points by their Atan2 angle around the origin, from −π up to π. Example: (0,−1)
        /// at −π/2, then (1,0) at 0, (0,1) at π/2 and (−1,0) at π. Equal angles, including points
        /// at the origin with angle 0, compare as equal.
        /// </summary>
        public int SortNodesAntiClockwise(devDept.Geometry.Point3D A, devDept.Geometry.Point3D B)
        {
            try
            {
                var v1 = Math.Atan2(A.Y - devDept.Geometry.Point3D.Origin.Y, A.X - devDept.Geometry.Point3D.Origin.X);
                var v2 = Math.Atan2(B.Y - devDept.Geometry.Point3D.Origin.Y, B.X - devDept.Geometry.Point3D.Origin.X);
                if (v1 < v2)
                {
                    return -1;
                }
                else if (v1 > v2)
                {
                    return 1;
                }
                return 0;
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function SortNodesAntiClockwise : ", generalizedException);
                return 0;
            }
        }

        /// <summary>
        /// Escape clears the selection flag on every entity and clears the plate centroid; every
        /// key press repaints.
        /// </summary>
        public void OnKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Escape)
                {
                    for (int i = 0; i < Entities?.Count; ++i)
                    {
                        Entities[i].Selected = false;
                    }
                    ptPlateCentroid = null;
                }
                Invalidate();
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function OnKeyDown : ", generalizedException);
            }
        }

        /// <summary>
        /// Puts every node square back to the default node colour, which removes any highlight.
        /// </summary>
        public void UpdateAnchorHoleWithDefaultColor()
        {
            try
            {
                for (int i = 0; i < listNodesOnViewPort.Count; i++)
                {
                    listNodesOnViewPort[i].Color = Constants.color_Node;
                }
                Invalidate();
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function UpdateAnchorHoleWithDefaultColor : ", generalizedException);
            }
        }

        /// <summary>
        /// Highlights one node square after resetting the others; an index outside the drawn
        /// squares is ignored.
        /// </summary>
        public void Highlightnode(int nIndex)
        {
            try
            {
                UpdateAnchorHoleWithDefaultColor();
                if ((nIndex != -1) && (nIndex < listNodesOnViewPort.Count))
                {
                    listNodesOnViewPort[nIndex].Color = Color.Aqua;
                    Invalidate();
                }
            }
            catch (devDept.EyeshotException exEyeshot)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : EyeshotException in function Highlightnode : ", exEyeshot);
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function Highlightnode : ", generalizedException);
            }
        }

        public double GetGridPointDistance()
        {
            return nGridpointsDist;
        }

        /// <summary>
        /// Converts a point to grid units and flattens it. Example with step 0.5: (3,1) becomes
        /// (6,2). ScaledUpNode below is the inverse.
        /// </summary>
        private void ScaledDownNode(ref devDept.Geometry.Point3D ptIn)
        {
            try
            {
                ptIn.X = ptIn.X / nGridpointsDist;
                ptIn.Y = ptIn.Y / nGridpointsDist;
                ptIn.Z = 0;
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function ScaledDownNode : ", generalizedException);
            }
        }

        private void ScaledUpNode(ref devDept.Geometry.Point3D ptIn)
        {
            try
            {
                ptIn.X = ptIn.X * nGridpointsDist;
                ptIn.Y = ptIn.Y * nGridpointsDist;
                ptIn.Z = 0;
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function ScaledUpNode : ", generalizedException);
            }
        }

        /// <summary>
        /// Returns the live list itself, so changes made by the caller alter the editor state.
        /// </summary>
        public List<devDept.Geometry.Point3D> GetClickedNodes()
        {
            return m_listClickedPoints;
        }

        /// <summary>
        /// Fills the caller's layout data. A circle is stored as its radius plus centre and rim
        /// point, the two-point form InitializeGraphics reads back as circular. A polygon is stored
        /// as its clicked nodes without a closing copy, with radius 0. The concrete outline, grid
        /// size and plate centroid are stored with either.
        /// </summary>
        public void GetPlateData(ref _2DLayoutData ptLayoutInfo)
        {
            try
            {
                var Coords = new List<devDept.Geometry.Point3D>();
                if (m_eLayoutType == eLayoutType.CIRCULAR)
                {
                    ptLayoutInfo.Radius = m_dcircRegRadius;
                    Coords.Add(devDept.Geometry.Point3D.Origin);
                    Coords.Add(new devDept.Geometry.Point3D(m_dcircRegRadius, 0, 0));
                }
                else
                {
                    foreach (var item in m_listClickedPoints)
                    {
                        Coords.Add(item);
                    }
                    ptLayoutInfo.Radius = 0;
                }
                ptLayoutInfo.plateData.SetPlateCoordinates(Coords);
                ptLayoutInfo.plateData.SetConcreteCoordinates(m_listConcretePts);
                ptLayoutInfo.scalingFactor = nGridpointsDist;
                ptLayoutInfo.plateData.bGridSize = nGridpointsDist;
                ptLayoutInfo.plateData.ptBasePlateCG = ptPlateCentroid;
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function GetPlateData : ", generalizedException);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }

        /// <summary>
        /// Adopts the caller's list as the ring after clearing the current one, and closes it if
        /// the last entry differs from the first. An empty list throws on Last, which is logged.
        /// </summary>
        public void SetPlateCoordinates(List<devDept.Geometry.Point3D> listInputPoints)
        {
            try
            {
                if (m_listFinalPoints != null)
                {
                    m_listFinalPoints.Clear();
                }
                else
                {
                    m_listFinalPoints = new List<devDept.Geometry.Point3D>();
                }
                m_listFinalPoints = listInputPoints;
                if (m_listFinalPoints.Last() != m_listFinalPoints.First())
                {
                    AddFinalNode(m_listFinalPoints.First(), true);
                }
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function SetPlateCoordinates : ", generalizedException);
            }
        }

        /// <summary>
        /// Shows the middle and start nodes from the last nearest-node search, with 1-based
        /// indexes.
        /// </summary>
        public void ShowNearestNodes()
        {
            var strMsg = (("Middle:   " + (nIndexMiddle + 1) + "  (" + pMiddlePoint.ToString() + ")") + "         " + "Start:    " + (nIndexStart + 1) + "  (" + pStartPoint.ToString() + ")");
            WPFMessageBox.Show(LocalizedText.ShowNodes, strMsg, WPFMessageBoxButtons.OK);
        }

        /// <summary>
        /// Shows the ring entries, space-separated for type 1 and as constructor-style text for
        /// type 2; type 0 shows nothing.
        /// </summary>
        public void ShowNodesInMessage(int nType)
        {
            try
            {
                if (nType == 1)
                {
                    foreach (var item in m_listFinalPoints)
                    {
                        strPoints = strPoints + item.ToString() + "         ";
                    }
                }
                else if (nType == 2)
                {
                    foreach (var item in m_listFinalPoints)
                    {
                        strPoints = strPoints + "new Point3D(" + item.ToString() + ")" + ",";
                    }
                }
                if (nType != 0)
                    System.Windows.MessageBox.Show(strPoints);
            }
            catch (Exception generalizedException)
            {
                applicationLogger.ErrorAsync(@"BasePlate Editor : Exception in function ShowNodesInMessage : ", generalizedException);
            }
        }
        #endregion
    }
}
