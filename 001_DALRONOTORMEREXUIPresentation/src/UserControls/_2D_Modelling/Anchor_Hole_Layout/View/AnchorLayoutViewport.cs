/*
 * Part of the anchor-hole layout viewport: it loads the saved hole, grid and plate outline data
 * once, previews and highlights holes as the mouse moves, snaps points to the grid, builds slotted
 * hole shapes and tests holes for overlap. The methods share the viewport's state:
 * m_listAnchorPoints holds the hole centres with their slot flags, m_listAnchorHoles holds the
 * drawn hole entities, m_cmdState selects what a mouse move does, and the grid step feeds
 * snapping. InitializeHolData has to run first, because it fills the anchor list and the grid step
 * that the mouse handling and overlap checks read. Overlap is decided by intersecting hole
 * regions, and slotted holes are unions of two circles and a rectangle.
 */
#pragma warning disable CS0067
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Drawing;

using devDept;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;

using devDept.Geometry;
using devDept.Eyeshot.Entities;
using devDept.Graphics;

using DALRONO.TORMEREX.Shared;

using devDept.Eyeshot.Rendering.Rendering3DView;
using DALRONO.TORMEREX.Shared.Enums;
using DALRONO.TORMEREX.Logging.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using devDept.Serialization;
using devDept.Eyeshot.Translators;
using System.Linq.Expressions;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;

using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.DataAccess;

using Region = devDept.Eyeshot.Entities.Region;

namespace DALRONO.TORMEREX.UIPresentation.UserControls._2D_Modelling.Anchor_Hole_Layout.View
{
    public partial class AnchorLayoutViewport : Design
    {
        /// <summary>
        /// Loads the saved layout into the viewport and then draws and zooms it. The grid settings
        /// come from Globals, but the grid size comes from the business object of the selected
        /// preset.
        /// </summary>
        public void InitializeHolData()
        {


            try
            {

                // Runs only once per viewport. The flag is set only after every step succeeds, so
                // a run that throws leaves it false and the next call tries again.
                if (m_bWndInitialized)
                        return;
                // The grid step starts from the default nGridpointsDist; a saved grid size read
                // further down replaces it.
                this.ActiveViewport.Grid.Step = nGridpointsDist;

                // With no saved hole data, nothing is loaded, but the layout is still drawn and
                // zoomed using the default grid step.
                if (Globals.Default.PlateAndAnchorData.holeData != null)
                {
                    m_bShowGrid = Globals.Default.PlateAndAnchorData.holeData.bShowGrid;
                    m_bSnapToGrid = Globals.Default.PlateAndAnchorData.holeData.bSnapToGrid;

                    // The grid size is read from the BaseMounted or RectangularSlab business
                    // object, not from the Globals hole data that supplied the two flags above.
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMounted)
                        nGridpointsDist = BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData.holeData.bGridSize;
                    else
                        nGridpointsDist = RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.holeData.bGridSize;
                    this.ActiveViewport.Grid.Step = nGridpointsDist;


                    if (Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints != null)
                    {
                        if (Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Count > 0)
                        {

                            m_listAnchorPoints = new List<AnchorPoint>();
                            // Builds new AnchorPoint objects from the saved ones. Null entries are
                            // dropped, Z is forced to 0 and both slot flags are carried over.
                            m_listAnchorPoints = Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints
                                .Where(p => p != null)
                                .Select(p => new AnchorPoint(p.X, p.Y, 0, p.m_bIsSlottAlongX, p.m_bIsSlottAlongY)).ToList();
                            // These run only when saved points exist. With an empty saved list,
                            // m_listAnchorPoints and its reference data keep whatever they held
                            // before.
                            FindAnchorMinMaxPoints();
                            StoreAnchorReferenceData();
                        }
                    }

                    if (m_listConcreteBlockPts != null)
                    {

                        if (Globals.Default.PlateAndAnchorData.plateData.listBaseMtlCoordiantes?.Count > 0)
                        {
                            // Appends only plate coordinates not already in the outline list, so
                            // points already present are not duplicated.
                            m_listConcreteBlockPts.AddRange(
                                Globals.Default.PlateAndAnchorData.plateData.listBaseMtlCoordiantes
                                .Where(pt => !m_listConcreteBlockPts.Contains(pt)).Select(pt => new Point3D(pt.X, pt.Y, pt.Z)));
                            // Sorts the outline by angle around the world origin, then repeats the
                            // first point to close it. For example, four corners become five
                            // points whose last equals the first.
                            m_listConcreteBlockPts.Sort(SortNodesAntiClockwise);
                            m_listConcreteBlockPts.Add(m_listConcreteBlockPts.First());
                        }
                    }
                }




                // Draws the layout before zooming, so the fit is computed on the rebuilt entities.
                // The zoom argument depends on the preset.
                UpdateAnchorLayout(false, false);
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMounted)
                    ZoomFit(-1800);
                else
                    ZoomFit(-4000);
                Invalidate();


                m_bWndInitialized = true;
            }
            catch (EyeshotMemoryLeakException ex)
            {
                // Every catch logs the error and shows the same loading-error box. The initialized
                // flag stays unset, so initialization can be retried.
                applicationLogger.ErrorAsync("EyeshotMemoryLeakException in function InitializeHolData: ", ex);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("EyeshotException in function InitializeHolData: ", ex);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            catch (OutOfMemoryException ex)
            {
                applicationLogger.ErrorAsync("OutOfMemoryException in function InitializeHolData: ", ex);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in function InitializeHolData : ", ex);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }

        /// <summary>
        /// Comparer that orders points by their Atan2 angle about the world origin, which runs from
        /// just above -π up to π. For example, (0,-1) at -π/2 sorts before (1,0) at 0, which sorts
        /// before (0,1) at π/2 and then (-1,0) at π, giving anticlockwise order.
        /// </summary>
        public int SortNodesAntiClockwise(Point3D A, Point3D B)
        {
            try
            {
                double theta1;
                double theta2 = 0.0;

                theta1 = Math.Atan2(A.Y - Point3D.Origin.Y, A.X - Point3D.Origin.X);

                theta2 = Math.Atan2(B.Y - Point3D.Origin.Y, B.X - Point3D.Origin.X);

                // Points on the same ray from the origin have equal angles and compare as 0, so
                // their relative order is left to the sort.
                if (theta1 < theta2)
                {
                    return -1;
                }
                else if (theta1 > theta2)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                // On error the pair is reported as equal rather than breaking the sort.
                applicationLogger.ErrorAsync("Exception in function SortNodesAntiClockwise : ", ex);
                return 0;
            }
        }

        /// <summary>
        /// Live mouse feedback. While adding or editing, a hole preview follows the cursor inside
        /// the base plate. Otherwise the hole or point cloud under the cursor is highlighted.
        /// </summary>
        protected override void OnMouseMove(System.Windows.Input.MouseEventArgs e)
        {
            Point3D ptTemp = null;

            try
            {
                // In these states the handler returns before Invalidate and before
                // base.OnMouseMove, so the base class never sees the move.
                if (m_cmdState == eCommandState.NONE || m_cmdState == eCommandState.ESDLayout)
                    return;

                // Converts the cursor position to a point on the working plane. pCurretPoint is
                // stored in a field, so other handlers can read the last position.
                ScreenToPlane(RenderContextUtility.ConvertPoint(GetMousePosition(e)), plane, out ptTemp);
               
                pCurretPoint = new AnchorPoint(ptTemp);
       
                // Snapping happens before the inside-plate test, so both the test and the preview
                // use the snapped position.
                if (m_bSnapToGrid)
                    SnapToGrid(ref pCurretPoint);
                // The preview label is one more than the hole count when adding, and the selected
                // index plus one when editing, so both are one-based.
                if (m_cmdState == eCommandState.AddHole && m_basePlate.IsPointInside(pCurretPoint))
                {
                    PutDynamicHoleOnViewPort(pCurretPoint, m_listAnchorHoles.Count + 1);
                }
                else if (m_cmdState == eCommandState.EditHole && e.LeftButton == MouseButtonState.Pressed
                    && m_basePlate.IsPointInside(pCurretPoint))
                    PutDynamicHoleOnViewPort(pCurretPoint, m_nSelectedHoleIndex + 1);
                else
                {
                    // Reached in any other state, and also while adding or editing when the point
                    // lies outside the plate or, during an edit, the left button is up.
                    int index = this.GetEntityUnderMouseCursor(RenderContextUtility.ConvertPoint(GetMousePosition(e)));

                    if (index != -1)
                    {
                        if (Entities.Count > index)
                            if (Entities[index] != null)
                            {
                                if (Entities[index] is AnchorHole)
                                {
                                    // All holes are reset first so that only one hole is
                                    // highlighted at a time. The point-cloud branch also resets
                                    // holes only; it does not reset any earlier point-cloud
                                    // colour.
                                    UpdateAnchorHoleWithDefaultColor();
                                    ((AnchorHole)Entities[index]).Color = Color.Aqua;
                                }
                                else if (Entities[index] is MyFastPointCloud)
                                {
                                    UpdateAnchorHoleWithDefaultColor();
                                    Entities[index].Color = Color.Yellow;
                                }
                            }
                    }
                }
                // Redraws after every handled move so that preview and highlight changes appear at
                // once.
                Invalidate();
                base.OnMouseMove(e);
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Anchor Editor : EyeshotException in method OnMouseMove() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function OnMouseMove : ", ex);
            }
        }

        #region MouseMove
        /// <summary>
        /// Rounds X and Y to the nearest multiple of the viewport grid step and leaves Z unchanged.
        /// With step 10, X=23.7 becomes 20. Because Math.Round rounds midpoints to even by default,
        /// 25 also becomes 20, while 35 becomes 40.
        /// </summary>
        private void SnapToGrid(ref AnchorPoint p)
        {
            try
            {
                p.X = Math.Round(p.X / ActiveViewport.Grid.Step) * ActiveViewport.Grid.Step;
                p.Y = Math.Round(p.Y / ActiveViewport.Grid.Step) * ActiveViewport.Grid.Step;
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("EyeshotException in function SnapToGrid(ref AnchorPoint p) :", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function SnapToGrid(ref AnchorPoint p) :", ex);
            }
        }
        /// <summary>
        /// Lines the point up with the other anchors: an X or Y within a hole radius of another
        /// anchor's takes that anchor's value. The anchor being moved is not matched.
        /// </summary>
        private void CheckForAnchorPoint(ref AnchorPoint p)
        {
            // Checks X and Y separately against every anchor in list order, so a later anchor
            // within range overwrites an earlier match. With nAnchorHoleSize 5 and an anchor at
            // (100,80), p=(102,50) becomes (100,50).
            for (int nIndex = 0; nIndex < m_listAnchorPoints.Count; nIndex++)
            {
                // The selected anchor is skipped only while it is being moved. In other states it
                // can still attract the point.
                if (nIndex == m_nSelectedHoleIndex && m_cmdState == eCommandState.eIdle_AnchorMove)
                {
                    continue;
                }
                if (Math.Abs(p.X - m_listAnchorPoints[nIndex].X) <= nAnchorHoleSize)
                {
                    p.X = m_listAnchorPoints[nIndex].X;
                }
                if (Math.Abs(p.Y - m_listAnchorPoints[nIndex].Y) <= nAnchorHoleSize)
                {
                    p.Y = m_listAnchorPoints[nIndex].Y;
                }
            }
        }
        /// <summary>
        /// Point3D variant; it uses nGridpointsDist instead of the viewport step. InitializeHolData
        /// assigns the same value to both.
        /// </summary>
        private void SnapToGrid(ref Point3D p)
        {
            try
            {
                p.X = Math.Round(p.X / nGridpointsDist) * nGridpointsDist;
                p.Y = Math.Round(p.Y / nGridpointsDist) * nGridpointsDist;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function SnapToGrid(ref Point3D p) : ", ex);
            }
        }

        #endregion
        #region Hole Operation

        /// <summary>
        /// Restores the default hole colour on every entry in m_listAnchorHoles, undoing any hover
        /// highlight, and then redraws.
        /// </summary>
        public void UpdateAnchorHoleWithDefaultColor()
        {
            try
            {
                for (int nCount = 0; nCount < m_listAnchorHoles.Count; nCount++)
                {
                    (m_listAnchorHoles[nCount] as Entity).Color = Constants.color_Hole;
                }
                Invalidate();
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot - Anchor Editor : Error in method UpdateAnchorHoleWithDefaultColor() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function UpdateAnchorHoleWithDefaultColor : ", ex);
            }
        }

        /// <summary>
        /// Returns true as soon as newHole intersects any hole other than the one at nIndex, which
        /// lets an edited hole be tested without hitting its own old shape. An index outside the
        /// list, such as -1, excludes nothing. A null newHole or any exception gives false.
        /// </summary>
        public bool CheckOverlappingHole(int nIndex, AnchorHole newHole)
        {

            try
            {

                bool bIntersect = false;
                if (newHole != null)
                {
                    for (int ni = 0; ni < m_listAnchorHoles.Count; ni++)
                    {
                        if (ni != nIndex)
                        {
                            AnchorHole currentHole = m_listAnchorHoles[ni];

                            // Overlap means the region intersection returned at least one region.
                            bIntersect = Region.Intersection(newHole, currentHole).Count() != 0;

                            if (bIntersect)
                                break;
                        }
                    }
                }

                return bIntersect;
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Anchor Editor : EyeshotException in method CheckOverlappingHole() : ", ex);
                return false;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function CheckOverlappingHole : ", ex);
                return false;
            }
        }

        /// <summary>
        /// Checks the saved anchor points for any overlapping pair by building each hole's shape
        /// from its point and slot flags. Each pair is visited in both orders and the shapes are
        /// rebuilt for every pair. With fewer than two points the loops find no pair and the result
        /// is false.
        /// </summary>
        public bool CheckFOrOverlappingHole()
        {
            try
            {

                bool bIntersect = false;
                AnchorHole holeOne = null;
                AnchorHole holeTwo = null;

                for (int nFirstIndex = 0; nFirstIndex < m_listAnchorPoints.Count; nFirstIndex++)
                {
                    for (int nSecondIndex = 0; nSecondIndex < m_listAnchorPoints.Count; nSecondIndex++)
                    {
                        if (nFirstIndex != nSecondIndex)
                        {

                            #region First Index
                            // When both slot flags are set, the X slot takes precedence over the Y
                            // slot.
                            if (m_listAnchorPoints[nFirstIndex].m_bIsSlottAlongX)
                                holeOne = CreateSlottedAnchor(m_listAnchorPoints[nFirstIndex], true);
                            else if (m_listAnchorPoints[nFirstIndex].m_bIsSlottAlongY)
                                holeOne = CreateSlottedAnchor(m_listAnchorPoints[nFirstIndex], false);
                            else
                            {
                                // A plain hole is a circle of radius nAnchorHoleSize centred on
                                // the anchor point.
                                Circle circleOne = new Circle(m_listAnchorPoints[nFirstIndex], nAnchorHoleSize);
                                List<ICurve> curveOneCollection = new List<ICurve>() { circleOne };
                                holeOne = new AnchorHole(curveOneCollection);
                            }

                            #endregion

                            #region Seocond Index
                            if (m_listAnchorPoints[nSecondIndex].m_bIsSlottAlongX)
                                holeTwo = CreateSlottedAnchor(m_listAnchorPoints[nSecondIndex], true);
                            else if (m_listAnchorPoints[nSecondIndex].m_bIsSlottAlongY)
                                holeTwo = CreateSlottedAnchor(m_listAnchorPoints[nSecondIndex], false);
                            else
                            {
                                Circle circleTwo = new Circle(m_listAnchorPoints[nSecondIndex], nAnchorHoleSize);
                                List<ICurve> curveTwoCollection = new List<ICurve>() { circleTwo };
                                holeTwo = new AnchorHole(curveTwoCollection);
                            }
                            #endregion

                            // Returns on the first overlapping pair found.
                            if (Region.Intersection(holeOne, holeTwo).Count() != 0)
                                return true;

                        }
                    }
                }



                // Reached only when no pair intersects; bIntersect is still false at this point.
                return bIntersect;
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Anchor Editor : EyeshotException in method CheckFOrOverlappingHole() : ", ex);
                return false;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function CheckFOrOverlappingHole : ", ex);
                return false;
            }
        }

        /// <summary>
        /// Like CheckOverlappingHole but excludes no index: newHole is tested against every hole in
        /// m_listAnchorHoles. A null hole or any exception gives false.
        /// </summary>
        public bool IsHoleOverlapping(AnchorHole newHole)
        {
            try
            {

                bool bIntersect = false;
                if (newHole != null)
                {
                    for (int ni = 0; ni < m_listAnchorHoles.Count; ni++)
                    {
                        AnchorHole currentHole = m_listAnchorHoles[ni];

                        bIntersect = Region.Intersection(newHole, currentHole).Count() != 0;

                        if (bIntersect)
                            break;
                    }
                }

                return bIntersect;
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Anchor Editor : EyeshotException in method IsHoleOverlapping() : ", ex);
                return false;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function IsHoleOverlapping : ", ex);
                return false;
            }
        }

        /// <summary>
        /// Tests a single pair of holes for overlap. A null newHole, or any exception raised while
        /// intersecting, gives false.
        /// </summary>
        public bool IsOverlappingHole(AnchorHole currentHole, AnchorHole newHole)
        {
            try
            {
                bool bIntersect = false;
                if (newHole != null)
                {
                    bIntersect = Region.Intersection(newHole, currentHole).Count() != 0;
                }

                return bIntersect;
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Anchor Editor : EyeshotException in method IsOverlappingHole() : ", ex);
                return false;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function IsOverlappingHole : ", ex);
                return false;
            }
        }

        /// <summary>
        /// Only records which slot direction to use; nothing is drawn here. Both flags may be set
        /// at once.
        /// </summary>
        public void AddSlottedAnchor(bool bAddAlongX, bool bAddAlongY)
        {
            m_bAddSlottedAnchorAlongY = bAddAlongY;
            m_bAddSlottedAnchorAlongX = bAddAlongX;
        }

        /// <summary>
        /// Builds a slot shape as the union of a circle at the point, a second circle two radii
        /// further along the chosen axis, and the rectangle between them. With radius r the slot is
        /// 4r long and 2r wide, with the input point at the centre of the first rounded end.
        /// </summary>
        AnchorHole CreateSlottedAnchor(AnchorPoint inputPoint, bool bAlongX)
        {
            #region Variable Declaration
            Region newRegion = null;
            Region regionCurrent = null;
            // Distance between the two circle centres, which is one hole diameter.
            double nSize = nAnchorHoleSize * 2;
            AnchorHole newSectHole = null;
            Region anchorPtsRegionUnion;
            Region[] executeUnion;
            List<AnchorPoint> anchorPtsList;
            AnchorPoint a1;
            AnchorPoint a2;
            AnchorPoint a3;
            AnchorPoint a4;


            double nOffsetValue;
            #endregion

            try
            {


                if (bAlongX)
                {
                    #region Variable Declaration

                    Circle circle_1 = new Circle(inputPoint, nAnchorHoleSize);
                    Region circleRegion_1 = new Region(new List<ICurve>() { circle_1 });

                    // The second centre is shifted along X; its Z is 0 rather than the input
                    // point's Z.
                    Circle circle_2 = new Circle(new AnchorPoint(inputPoint.X + nSize, inputPoint.Y, 0), nAnchorHoleSize);
                    Region circleRegion_2 = new Region(new List<ICurve>() { circle_2 });

                    nOffsetValue = nAnchorHoleSize;

                    anchorPtsList = [];
                    // The rectangle runs from x to x+2r and from y-r to y+r. With r=5 at (0,0),
                    // its corners are (10,5), (0,5), (0,-5) and (10,-5), so the slot spans x from
                    // -5 to 15.
                    a1 = new AnchorPoint(inputPoint.X + nSize, inputPoint.Y + nOffsetValue, inputPoint.Z);
                    anchorPtsList.Add(a1);
                    a2 = new AnchorPoint(inputPoint.X, inputPoint.Y + nOffsetValue, inputPoint.Z);
                    anchorPtsList.Add(a2);
                    a3 = new AnchorPoint(inputPoint.X, inputPoint.Y + nOffsetValue - (nOffsetValue * 2), inputPoint.Z);
                    anchorPtsList.Add(a3);
                    a4 = new AnchorPoint(inputPoint.X + nSize, inputPoint.Y + nOffsetValue - (nOffsetValue * 2), inputPoint.Z);
                    anchorPtsList.Add(a4);
                    // Repeats the first corner so the linear path is closed before it becomes a
                    // region.
                    anchorPtsList.Add(a1);

                    anchorPtsRegionUnion = new Region(new LinearPath(GetPoint3DList(anchorPtsList)));
                    #endregion

                    #region Update1
                    // Merges the first circle with the rectangle, then merges the second circle
                    // into the result, taking the first region each union returns.
                    executeUnion = Region.Union(circleRegion_1, anchorPtsRegionUnion);
                    if (executeUnion != null)
                        regionCurrent = executeUnion[0];

                    executeUnion = Region.Union(regionCurrent, circleRegion_2);
                    if (executeUnion != null)
                        newRegion = executeUnion[0];
                    #endregion
                }
                else
                {

                    Circle circle_1 = new Circle(inputPoint, nAnchorHoleSize);
                    Region circleRegion_1 = new Region(new List<ICurve>() { circle_1 });

                    // For a Y slot the second circle sits 2r above the input point.
                    Circle circle_2 = new Circle(new AnchorPoint(inputPoint.X, inputPoint.Y + nSize, 0), nAnchorHoleSize);
                    Region circleRegion_2 = new Region(new List<ICurve>() { circle_2 });

                    nOffsetValue = nAnchorHoleSize;

                    anchorPtsList = [];
                    // The rectangle runs from x-r to x+r and from y to y+2r. With r=5 at (0,0),
                    // its corners are (-5,0), (-5,10), (5,10) and (5,0), so the slot spans y from
                    // -5 to 15.
                    a1 = new AnchorPoint(inputPoint.X - nOffsetValue, inputPoint.Y, inputPoint.Z);
                    anchorPtsList.Add(a1);
                    a2 = new AnchorPoint(inputPoint.X - nOffsetValue, inputPoint.Y + nOffsetValue * 2, inputPoint.Z);
                    anchorPtsList.Add(a2);
                    a3 = new AnchorPoint((inputPoint.X + nOffsetValue * 2) - nOffsetValue, inputPoint.Y + nOffsetValue * 2, inputPoint.Z);
                    anchorPtsList.Add(a3);
                    a4 = new AnchorPoint((inputPoint.X + nOffsetValue * 2) - nOffsetValue, (inputPoint.Y + -nSize) + nOffsetValue * 2, inputPoint.Z);
                    anchorPtsList.Add(a4);
                    anchorPtsList.Add(a1);

                    anchorPtsRegionUnion = new Region(new LinearPath(GetPoint3DList(anchorPtsList)));

                    executeUnion = Region.Union(circleRegion_1, anchorPtsRegionUnion);
                    if (executeUnion != null)
                        regionCurrent = executeUnion[0];

                    executeUnion = Region.Union(regionCurrent, circleRegion_2);
                    if (executeUnion != null)
                        newRegion = executeUnion[0];

                }
                // If either union returned null, newRegion is still null. Reading ContourList then
                // throws, and the catch blocks return null.
                newSectHole = new AnchorHole(newRegion.ContourList);
                return newSectHole;
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Anchor Editor : EyeshotException in method CreateSlottedAnchor() : ", ex);
                return newSectHole;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function CreateSlottedAnchor : ", ex);
                return newSectHole;
            }
        }
        #endregion
    }
}
