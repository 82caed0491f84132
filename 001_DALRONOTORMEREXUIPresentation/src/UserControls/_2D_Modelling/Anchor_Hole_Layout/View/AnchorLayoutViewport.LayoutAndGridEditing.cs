/*
 * Keeps the anchor-hole layout of an Eyeshot design control in step with the anchor points held in
 * m_listAnchorPoints: the drawn holes, dashed pattern lines, centroids and the main window's node
 * grid are all built from that list. Each editing entry point (grid add or modify, translation,
 * slot conversion, slot direction change) checks or changes the list, usually stores reference
 * data, and then calls UpdateAnchorLayout. UpdateAnchorLayout clears the scene, redraws it in a
 * fixed order and refreshes the grid. Most methods log exceptions and return a neutral value
 * instead of rethrowing. The first complete redraw also picks a zoom level from the base plate
 * size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using devDept;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using StaticClass = DALRONO.TORMEREX.Shared.Globals;
namespace DALRONO.TORMEREX.UIPresentation.UserControls._2D_Modelling.Anchor_Hole_Layout.View
{
    public partial class AnchorLayoutViewport : devDept.Eyeshot.Control.Design
    {
        #region Public methods --- Drawing functions
        /// <summary>
        /// Rebuilds the whole scene from the current state. It removes every entity, draws grid,
        /// plate, axes, matrix data and dimensions, then the holes, and only then recomputes both
        /// centroids from the points and refreshes the node and offset grids. bValidateForOverlap
        /// is passed only to hole drawing, and isCustomAnchorPattern only to
        /// ShowConcreteBlockAndAnchorPlate.
        /// </summary>
        public void UpdateAnchorLayout(bool bValidateForOverlap = true, bool isCustomAnchorPattern = false)
        {
            try
            {
                // Everything is removed first, so holes, lines and dimensions from earlier calls
                // do not survive; each later step re-adds what it draws.
                RemoveAllEntities();
                m_AppMainWnd.HideDimensionPopup();

                //Draw basic entities like Axes, Grid, Base plates, Reference dimensions etc.
                UpdateBackgroundGrid(m_bShowGrid, nGridpointsDist);
                ShowConcreteBlockAndAnchorPlate(isCustomAnchorPattern);
                ShowRefAxis();
                ShowMatrixData();
                ShowPlateToAnchorDimensions();

                //Add code for drawing anchor holes and calculating matrix data
                UpdateAnchorHolesOnViewPort(bValidateForOverlap);

                // Calculate centroid of anchor group
                GetCentroidOfAnchorGroup();

                // Calculate centroid of anchor plate
                GetCentroidOfAnchorPlate();

                // Repopulate updated anchor points to GridView
                RepopulateGrid();

                // Update offset between anchor group and anchor plate centroids
                if (ptAnchorPlateCentroid != null && ptAnchorGroupCentroid != null)
                {
                    // The offset is group centroid minus plate centroid per axis; e.g. group (60,
                    // 40) and plate (50, 40) give (10, 0). It is skipped when either centroid is
                    // null, which GetCentroidOfAnchorGroup sets for a null list or after an
                    // exception.
                    m_AppMainWnd.UpdateOffsetDataGrid(ptAnchorGroupCentroid.X - ptAnchorPlateCentroid.X, ptAnchorGroupCentroid.Y - ptAnchorPlateCentroid.Y);
                }

                //Fit to screen function written to zoom display of base plate
                if (!m_bInitialZoomFit) {
                    // Once m_bInitialZoomFit is set below, later redraws skip this block and leave
                    // the zoom as it is. The end-user anchor preset uses one fixed ZoomFit value
                    // whatever the plate size.
                    if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignPreset == DesignPresets.DesignPresetEndUserAnchor)
                    {
                        this.ZoomFit(-1800);
                    }
                    else
                    {
                        // The first threshold passed by the larger of BoxMax.X and BoxMax.Y
                        // divided by ScaleFactor wins, testing from 250 downward; e.g. 120 and 80
                        // fail 250, 190 and 140 but pass 99, giving ZoomFit(-200). Only BoxMax is
                        // read, so the extent is measured from the origin, not from BoxMin.
                        if (m_basePlate.BoxMax.X/ScaleFactor > 250 || m_basePlate.BoxMax.Y/ScaleFactor > 250)
                        {
                            this.ZoomFit(8);
                        }
                        else if (m_basePlate.BoxMax.X/ScaleFactor > 190 || m_basePlate.BoxMax.Y/ScaleFactor > 190)
                        {
                            this.ZoomFit(-10);
                        }
                        else if (m_basePlate.BoxMax.X/ScaleFactor > 140 || m_basePlate.BoxMax.Y/ScaleFactor > 140)
                        {
                            this.ZoomFit(-100);
                        }
                        else if (m_basePlate.BoxMax.X/ScaleFactor > 99 || m_basePlate.BoxMax.Y/ScaleFactor > 99)
                        {
                            this.ZoomFit(-200);
                        }
                        else if (m_basePlate.BoxMax.X/ScaleFactor > 49 || m_basePlate.BoxMax.Y/ScaleFactor > 49)
                        {
                            this.ZoomFit(-700);
                        }
                        else if (m_basePlate.BoxMax.X/ScaleFactor > 29 || m_basePlate.BoxMax.Y/ScaleFactor > 29)
                        {
                            this.ZoomFit(-1600);
                        }
                        else if (m_basePlate.BoxMax.X/ScaleFactor > 19 || m_basePlate.BoxMax.Y/ScaleFactor > 19)
                        {
                            this.ZoomFit(-2000);
                        }
                        else
                        {
                            // Reached when both scaled extents are 19 or less. A null m_basePlate
                            // throws in the tests above instead; the general catch logs it and
                            // m_bInitialZoomFit stays false, so the next redraw tries the zoom
                            // again.
                            this.ZoomFit(-4000);
                        }
                    }
                

                    m_bInitialZoomFit = true;
                }
                // Reached only when no step threw; the catch blocks below log and return without
                // asking for a repaint.
                this.Invalidate();
            }
            catch (EyeshotMemoryLeakException memoryLeakException)
            {
                // Each catch only logs through ErrorAsync and nothing is rethrown, so callers such
                // as TranslateAnchorHoles still report success after a failed redraw.
                this.applicationLogger.ErrorAsync("EyeshotMemoryLeakException - Anchor Editor : Error in method UpdateAnchorLayout() : ", memoryLeakException);
            }
            catch (EyeshotException eyeshotException)
            {
                this.applicationLogger.ErrorAsync("EyeshotException - Anchor Editor : Error in method UpdateAnchorLayout() : ", eyeshotException);
            }
            catch (OutOfMemoryException outOfMemoryException)
            {
                this.applicationLogger.ErrorAsync("OutOfMemoryException - Anchor Editor : Error in method UpdateAnchorLayout() : ", outOfMemoryException);
            }
            catch (Exception ex)
            {
                this.applicationLogger.ErrorAsync("Exception - Anchor Editor : Error in method UpdateAnchorLayout() : ", ex);
            }
        }

        /// <summary>
        /// Removes one entity only once the active viewport is initialized; before that, or for a
        /// null entity, it does nothing. Only AccessViolationException and EyeshotException are
        /// caught, so other exceptions reach the caller.
        /// </summary>
        public void RemoveEntity(Entity entTobeRemoved)
        {
            try
            {
                if (ActiveViewport.IsInitialized)
                {
                    if (entTobeRemoved == null)
                        return;
                    Entities?.Remove(entTobeRemoved);
                }
            }
            catch (System.AccessViolationException outOfRange)
            {          
                applicationLogger.ErrorAsync("WndHoleLayout : AccessViolationException in function RemoveEntity : "
                + outOfRange.Message + " StackTrace : " + outOfRange.StackTrace + " InnerException : " + outOfRange.InnerException);
            }
            catch (EyeshotException eyeshotException)
            {
                
                this.applicationLogger.ErrorAsync("Eyeshot - Anchor Editor : - Error in function RemoveEntity : ", eyeshotException);
            }
        }

        /// <summary>
        /// Comparison for sorting that orders points by polar angle, largest angle first. Atan2
        /// gives angles between -π and π, so the order starts near the negative X axis and runs
        /// clockwise. E.g. A = (1, 0) at angle 0 and B = (0, 1) at π/2: AO1 &lt; AO2 returns 1, so
        /// B sorts before A. Z is ignored, and points on the same ray compare equal whatever their
        /// distance.
        /// </summary>
        public int SortNodesClockwise(Point3D A, Point3D B)
        {
            try
            {
                // Subtracting Point3D.Origin leaves the raw coordinates, so angles are measured
                // about (0, 0), not about the anchor group centroid.
                var AO1 = Math.Atan2(A.Y - Point3D.Origin.Y, A.X - Point3D.Origin.X);
                var AO2 = Math.Atan2(B.Y - Point3D.Origin.Y, B.X - Point3D.Origin.X);
                if (AO1 < AO2) return 1;
                else if (AO1 > AO2) return -1;
                return 0;
            }
            catch (Exception exp)
            {
                this.applicationLogger.ErrorAsync("Exception in function SortNodesClockwise : ", exp);             
                return 0;
            }
        }

        /// <summary>
        /// Stores the arithmetic mean of all anchor X and Y values in ptAnchorGroupCentroid; e.g.
        /// (0, 0), (100, 0), (100, 50), (0, 50) give (50, 25). A null list or any exception leaves
        /// the centroid null.
        /// </summary>
        private void GetCentroidOfAnchorGroup()
        {
            try
            {
                if (m_listAnchorPoints == null)
                {
                    this.ptAnchorGroupCentroid = null;
                    return;
                }
                    
                // For an empty list this is 0.0 / 0 in double arithmetic, which yields NaN instead
                // of throwing, so the centroid holds NaN coordinates and the offset passed to
                // UpdateOffsetDataGrid is NaN as well.
                double dX = m_listAnchorPoints.Sum(coord => coord.X) / m_listAnchorPoints.Count;
                double dY = m_listAnchorPoints.Sum(coord => coord.Y) / m_listAnchorPoints.Count;

                this.ptAnchorGroupCentroid = new Point3D(dX, dY);
            }
            catch (Exception exp)
            {
                this.applicationLogger.ErrorAsync("Error in function GetCentroidOfAnchorGroup : ", exp);
             
                this.ptAnchorGroupCentroid = null;
            }
        }

        #endregion
        /// <summary>
        /// Returns at once, so debug notices such as the null-entity message in AddEntity are never
        /// shown.
        /// </summary>
        private void ShowDebugMessage(string strMsg, string strCaption)
        {
            return;
        }

        /// <summary>
        /// Uses the Alert image; ShowWarning differs only in using the Information image, with the
        /// same localized caption and a single OK button.
        /// </summary>
        public void ShowError(string strMsg)
        {
            WPFMessageBox.Show(LocalizedText.ZalleVo, strMsg, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
        }

        public void ShowWarning(string strMsg)
        {
            WPFMessageBox.Show(LocalizedText.ZalleVo, strMsg, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Information);
        }
        /// <summary>
        /// Adds an entity to the "Default" layer in the given colour, lifted along Z by zAxis times
        /// ScaleFactor, and asks for a repaint after each add. Nothing is added before the active
        /// viewport is initialized, and a null entity is passed to the silent ShowDebugMessage.
        /// </summary>
        public void AddEntity(Entity entTobeAdded, int layerIndex, System.Drawing.Color entColor, double zAxis = 0)
        {
            try
            {
                if (ActiveViewport.IsInitialized)
                {
                    if (entTobeAdded == null)
                    {
                        ShowDebugMessage("AddEntity: Input Entity is NULL!", "ERROR");
                    }
                    else
                    {
                        // Translate changes the entity itself, so passing the same instance again
                        // lifts it further; e.g. zAxis 0.03 with ScaleFactor 10 moves it 0.3 units
                        // on each call.
                        entTobeAdded.Translate(0, 0, zAxis * ScaleFactor);
                        Entities.Add(entTobeAdded, "Default", entColor);
                        this.Invalidate();
                    }
                }
            }
            catch (System.AccessViolationException outOfRange)
            {
                applicationLogger.ErrorAsync("WndHoleLayout : AccessViolationException in function AddEntity : "
                    + outOfRange.Message + " StackTrace : " + outOfRange.StackTrace + " InnerException : " + outOfRange.InnerException);
            }
            catch (EyeshotException eyeshotException)
            {
                applicationLogger.ErrorAsync("Anchor Editor : EyeshotException in function AddEntity  : ", eyeshotException);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Anchor Editor : Error in function AddEntity  : ", ex);
            }
        }

        /// <summary>
        /// A region counts as a valid layout when Triangulate returns a result. A null region
        /// counts as valid; a null triangulation or any exception counts as invalid.
        /// </summary>
        public bool IsValidLayout(Region rgInput)
        {
            try
            {
                if (rgInput == null)
                    return true;

                if (rgInput.Triangulate() == null)
                {
                    return false;
                }

                return true;
            }
            catch (EyeshotException evee)
            {
                applicationLogger.ErrorAsync("Anchor Editor : EyeshotException in function IsValidLayout  : ", evee);
                return false;
            }
            catch (Exception exp)
            {
                this.applicationLogger.ErrorAsync("Error in function IsValidLayout : ", exp);
                
                return false;
            }
        }
        /// <summary>
        /// Marks one anchor as slotted along exactly one axis, with the two flags always opposite.
        /// It then stores reference data and redraws without overlap validation. Only the upper
        /// bound of nAnchorIndex is checked; a negative index throws, is logged by the general
        /// catch, and nothing changes.
        /// </summary>
        public void ConvertCircularAnchorInToSlottedAnchor(int nAnchorIndex, bool bAlongX)
        {
            try
            {
                if (nAnchorIndex < m_listAnchorPoints.Count)
                {
                    // Modify anchor point as slot point along either x or y direction
                    m_listAnchorPoints[nAnchorIndex].m_bIsSlottAlongX = bAlongX;
                    m_listAnchorPoints[nAnchorIndex].m_bIsSlottAlongY = !bAlongX;

                    // More here - store Reference data, update anchor dims, update anchorholes along with MatrixData and update UI in Anchor Editor
                    StoreAnchorReferenceData();
                    // Every geometry edit in this class resets this flag before redrawing, except
                    // the slot-to-round conversion below.
                    isEccentricitySetFromGrid = false;
                    // isCustomAnchorPattern false is passed on to ShowConcreteBlockAndAnchorPlate,
                    // and holes are drawn without the overlap check.
                    UpdateAnchorLayout(false, false);
                }
            }
            catch (EyeshotException exp)
            {
                this.applicationLogger.ErrorAsync("Anchor Editor : EyeshotException in function ConvertCircularAnchorInToSlottedAnchor  : ", exp);
            }
            catch (Exception exp)
            {
                this.applicationLogger.ErrorAsync("Exception in function ConvertCircularAnchorInToSlottedAnchor : ", exp);
            }
            return;
        }

        /// <summary>
        /// Turns one anchor back into a round hole by clearing both slot flags, then stores
        /// reference data and redraws without overlap validation. It uses the same upper-bound-only
        /// index check as the slotted conversion.
        /// </summary>
        public void ConvertSlotedAnchorToCircularAnchor(int nAnchorIndex)
        {
            try
            {
                if (nAnchorIndex < m_listAnchorPoints.Count)
                {
                    // Modify anchor point as slot point along either x or y direction
                    m_listAnchorPoints[nAnchorIndex].m_bIsSlottAlongX = false;
                    m_listAnchorPoints[nAnchorIndex].m_bIsSlottAlongY = false;
                    
                    // More here - store Reference data, update anchor dims, update anchorholes along with MatrixData and update UI in Anchor Editor
                    StoreAnchorReferenceData();
                    // Unlike the other edits here, isEccentricitySetFromGrid is left unchanged
                    // before this redraw.
                    UpdateAnchorLayout(false, false);
                }
            }
            catch (EyeshotException exp)
            {
                this.applicationLogger.ErrorAsync("Anchor Editor : EyeshotException in function ConvertSlotedAnchorToCircularAnchor  : ", exp);
            }
            catch (Exception exp)
            {
                this.applicationLogger.ErrorAsync("Exception in function ConvertSlotedAnchorToCircularAnchor : ", exp);
            }
            return;
        }

        /// <summary>
        /// Rebuilds the four edge lists from m_listAnchorPoints, read as a row-major grid with
        /// m_nNumOfCols points per row. E.g. 3 columns and 2 rows with points 0 to 5 give first row
        /// 0, 1, 2; last row 3, 4, 5; first column 0, 3; last column 2, 5. With 7 points the last
        /// row gets 3, 4, 5, 6 and the first column 0, 3, 6. Nothing is rebuilt if any list is
        /// null.
        /// </summary>
        private void UpdateMatrixDimPoints()
        {
            try
            {
                if (listFirstRowPoints == null || listLastRowPoints == null ||
                    listFirstColPoints == null || listLastColPoints == null)
                    return;

                // Clear Dim Points as they will be repopulated.
                listFirstRowPoints?.Clear();
                // Emptying each list first keeps repeated calls from piling up entries. If the
                // point list is shorter than one row, the first loop throws and the catch leaves
                // the lists partly filled.
                listLastRowPoints?.Clear();
                listFirstColPoints?.Clear();
                listLastColPoints?.Clear();

                // Set First Row First Points list
                for(int i = 0; i < m_nNumOfCols; ++i)
                    listFirstRowPoints.Add(m_listAnchorPoints[i]);

                // Set First Col Points List
                for (int i = 0; i < m_listAnchorPoints.Count; i = i + m_nNumOfCols)
                    listFirstColPoints.Add(m_listAnchorPoints[i]);

                // Set Last Col Points List
                for (int i = m_nNumOfCols-1; i < m_listAnchorPoints.Count; i = i + m_nNumOfCols)
                    listLastColPoints.Add(m_listAnchorPoints[i]);

                // Set Last Row Points List
                for (int i = m_nNumOfCols * (m_nNumOfRows-1); i < m_listAnchorPoints.Count; ++i)
                    listLastRowPoints.Add(m_listAnchorPoints[i]);

            }
            catch (Exception exp)
            {
                this.applicationLogger.ErrorAsync("Error in function UpdateMatrixDimPoints : ", exp);
            }
        }

        /// <summary>
        /// Moves every anchor by (dX, dY) measured from the snapshot in
        /// m_listAnchorPointsBeforeTranslation, not from the current positions. E.g. a snapshot
        /// point (10, 20) with dX = 5 and dY = -3 ends at (15, 17), and a second call with the same
        /// offsets still gives (15, 17). Either every point passes IsValidAnchor or none moves.
        /// Leaving the anchor plate only produces a warning.
        /// </summary>
        public bool TranslateAnchorHoles(double dX, double dY)
        {
            try
            {
                // First update temporary point list to avoid overlap of a point with currently SELECTED point while translation
                List<AnchorPoint> listAnchorPointsTemp = new List<AnchorPoint>();

                #region Modify anchor pts based on x and y offsets
                bool bAnchorOutsidePlate = false;

                // The live list is overwritten with copies of the pre-move points. If validation
                // fails further down, the method puts back the points it held on entry, returns
                // false, and the layout is not redrawn.
                List<AnchorPoint> listAnchorPointsOnEntry = new List<AnchorPoint>(m_listAnchorPoints);
                m_listAnchorPoints.Clear();

                foreach (AnchorPoint point in m_listAnchorPointsBeforeTranslation)
                {
                    m_listAnchorPoints.Add(new AnchorPoint(point));
                }

                foreach (AnchorPoint pTmp in m_listAnchorPoints)
                {
                    // pt is a new object, so m_listAnchorPoints keeps the unmoved snapshot copies
                    // while the points are validated.
                    AnchorPoint pt = new AnchorPoint(pTmp);

                    // Update this point after translation
                    pt.X += dX;
                    pt.Y += dY;

                    // Validate this point
                    if (IsValidAnchor(pt) == false)
                    {                                              
                        m_listAnchorPoints.Clear();
                        m_listAnchorPoints.AddRange(listAnchorPointsOnEntry);
                        return false;
                    }
                    // A missing anchor plate counts as every point being outside it, so the
                    // warning below fires unless the end-user preset is active.
                    if (m_AnchorPlate == null)
                    {
                        bAnchorOutsidePlate = true;
                    }
                    else
                    {
                        // Containment is tested at z = 0.01 times ScaleFactor rather than at the
                        // point's own z, the same test used in AddHoleFromGrid and
                        // ModifyHoleFromGrid.
                        if (m_AnchorPlate.IsPointInside(new Point3D(pt.X, pt.Y, 0.01 * ScaleFactor)) == false)
                        {
                            bAnchorOutsidePlate = true;
                        }
                    }
                    listAnchorPointsTemp.Add(new AnchorPoint(pt));
                }

                // code here to update points
                if (listAnchorPointsTemp != null)
                {
                    m_listAnchorPoints.Clear();
                    m_listAnchorPoints.AddRange(listAnchorPointsTemp);
                }
                // Update matrix dimension points as there can be points with extreme diemnsions after translation
                UpdateMatrixDimPoints();

                // Calculate matrix
                FindAnchorMinMaxPoints();
                // Edge lists, extremes and matrix validation data are refreshed before
                // UpdateAnchorLayout, so anything it draws from them sees the moved points.
                StoreAnchorsForMatrixValidation();

                // Update anchors like minx, miny as appropriate
                isEccentricitySetFromGrid = false;
                // This redraw runs with overlap validation on, whereas the single-anchor edits
                // check up front and then redraw with it off.
                UpdateAnchorLayout(true);

                // The warning comes after the redraw, so the moved layout is already applied and
                // visible when it appears, and the move stays in place.
                if (bAnchorOutsidePlate && StaticClass.Default.SelectedDesignPreset != DesignPresets.DesignPresetEndUserAnchor)
                {
                    WarnForAnchorOutsidePlate();
                }
                #endregion

                return true;
            }
            catch (EyeshotException exp)
            {
                // An exception after the live list was replaced returns false without the restore
                // done for invalid points, so m_listAnchorPoints keeps whatever state it had
                // reached.
                this.applicationLogger.ErrorAsync("Anchor Editor : EyeshotException in function TranslateAnchorHoles  : ", exp);              
                return false;
            }
            catch (Exception exp)
            {
                this.applicationLogger.ErrorAsync("Error in function TranslateAnchorHoles : ", exp);
                
                return false;
            }
        }

        /// <summary>
        /// Function to put anchor holes on the viewport, slotted or round, for all anchor points.
        /// </summary>
        /// <param name="bValidateForOverlap">Specifies whether holes are validated for overlap.</param>
        /// <returns>Returns true if successful, false otherwise.</returns>
        /// 
        public bool UpdateAnchorHolesOnViewPort(bool bValidateForOverlap = true)
        {
            try
            {
                // This holds the result of the last point drawn only; e.g. with three points, a
                // second that fails the overlap check and a third that succeeds, true is returned.
                // An empty list returns false. Clearing m_listAnchorHoles does not remove drawn
                // entities; UpdateAnchorLayout has already removed them when it calls this method.
                bool blReturn = false;
                // Remove old stored Anchor Entity holes from ActiveViewPort
                m_listAnchorHoles?.Clear();

                // Hole numbers passed on are one-based (i + 1), matching the numbering
                // RepopulateGrid uses for node grid rows.
                for (int i = 0; i < m_listAnchorPoints.Count; ++i)
                {
                    // With scalingFactor set to 1 here, the division leaves the coordinates
                    // unchanged, and the multiplication by the same factor after drawing gives
                    // back the values the point had on entry.
                    if (StaticClass.Default.DesignType == 3)
                    {
                        scalingFactor = 1;
                        m_listAnchorPoints[i].X = ((m_listAnchorPoints[i].X / scalingFactor));
                        m_listAnchorPoints[i].Y = ((m_listAnchorPoints[i].Y / scalingFactor));
                        m_listAnchorPoints[i].Z = ((m_listAnchorPoints[i].Z / scalingFactor));
                    }
                    // Show an anchor hole based on whether anchor is slotted or not and call relevant function depending on slotted or non-slotted anchor
                    if ((m_listAnchorPoints[i].m_bIsSlottAlongX || m_listAnchorPoints[i].m_bIsSlottAlongY) &&
                        RectangularSlab.Instance._rectangularSlabBusinessObject != null && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor != null &&
                        RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID != 72)
                    {
                        // A slot flag alone is not enough. The slotted shape is drawn only when
                        // the rectangular slab business object and its selected anchor exist and
                        // the family ID is not 72; otherwise the point gets a round hole and keeps
                        // its slot flags.
                        blReturn = PutSlottedHoleOnViewPort(m_listAnchorPoints[i], i + 1, bValidateForOverlap, m_listAnchorPoints[i].m_bIsSlottAlongX, m_listAnchorPoints[i].m_bIsSlottAlongY);
                    }
                    else
                    {
                        blReturn = PutHoleOnViewPort(m_listAnchorPoints[i], i + 1, bValidateForOverlap);
                    }

                    if(StaticClass.Default.DesignType == 3)
                    {
                        scalingFactor = 1;
                        m_listAnchorPoints[i].X = m_listAnchorPoints[i].X * scalingFactor;
                        m_listAnchorPoints[i].Y = m_listAnchorPoints[i].Y * scalingFactor;
                        m_listAnchorPoints[i].Z = m_listAnchorPoints[i].Z * scalingFactor;
                    }
                }
                return blReturn;
            }
            catch (EyeshotException exp)
            {
                this.applicationLogger.ErrorAsync("Anchor Editor : EyeshotException in function UpdateAnchorHolesOnViewPort  : ", exp);               
                return false;
            }
            catch (Exception exp)
            {
                this.applicationLogger.ErrorAsync("Exception in function UpdateAnchorHolesOnViewPort : ", exp);
              
                return false;
            }
        }
        /// <summary>
        /// Update Hole lines on view port based on pattern type.
        /// </summary>
        /// <param name="bShowLines">Input value to indicate to add lines if true or to remove lines if false</param>
        public void UpdateHoleLinesOnViewPort(bool bShowLines)
        {
            try
            {
                              
                // Remove the displayed lines before they are dropped from the list, also when they are
                // shown again, so no second set stacks up
                if (m_listAnchorLines != null)
                {
                    for (int i = 0; i < m_listAnchorLines.Count; i++)
                        RemoveEntity(m_listAnchorLines[i]);
                }

                // Clear old erstwhile dimension lines
                m_listAnchorLines?.Clear();

                // Rectangular patterns get one dashed line per column, from its first-row point to
                // its last-row point, and one per row, from first-column to last-column point;
                // e.g. a 3 × 2 grid gives 3 + 2 = 5 lines. Each set is built only when the edge
                // lists match the column or row count exactly, so uneven lists from
                // UpdateMatrixDimPoints give no lines in that direction.
                if (m_ePatternType == estandardPatternType.Rect)
                {
                    // Construct new dimension lines in x direction
                    if (listFirstRowPoints.Count == m_nNumOfCols && listLastRowPoints.Count == m_nNumOfCols)
                    {
                        for (int i = 0; i < m_nNumOfCols; ++i)
                        {
                            DashLine dl = new DashLine(listFirstRowPoints[i], listLastRowPoints[i]);
                            m_listAnchorLines.Add(dl);
                        }
                    }

                    // Construct new dimension lines in y direction
                    if (listFirstColPoints.Count == m_nNumOfRows && listLastColPoints.Count == m_nNumOfRows)
                    {
                        for (int i = 0; i < m_nNumOfRows; ++i)
                        {

                            DashLine dl = new DashLine(listFirstColPoints[i], listLastColPoints[i]);
                            m_listAnchorLines.Add(dl);
                        }
                    }

                    // Lines are built even when bShowLines is false. They then stay in
                    // m_listAnchorLines undrawn until the next call passes them to RemoveEntity
                    // and clears the list.
                    if (bShowLines)
                    {
                        for (int i = 0; i < m_listAnchorLines.Count; i++)
                        {
                            // Add dimension lines to view port
                            AddEntity(m_listAnchorLines[i], 0, Constants.color_DynamicLine, 0.03);
                        }
                    }
                }
                // Update for circular pattern lines also
                else if(m_ePatternType == estandardPatternType.Cir && m_cirPatternGrid != null)
                {
                    // The circular pattern uses one prebuilt grid entity that is added or removed
                    // as a whole; the removal loop at the top never touches it.
                    if (bShowLines)
                    {
                        AddEntity(m_cirPatternGrid, 0, Constants.color_DynamicLine, 0.03);
                    }
                    else
                    {
                        RemoveEntity(m_cirPatternGrid);
                    }
                }
                              
            }
            catch (EyeshotException exp)
            {
                this.applicationLogger.ErrorAsync("Anchor Editor : EyeshotException in function UpdateHoleLinesOnViewPort  : ", exp);
            }
            catch (Exception exp)
            {
                this.applicationLogger.ErrorAsync("Exception in function UpdateHoleLinesOnViewPort : ", exp);
            }
        }

        /// <summary>
        /// Get the total number of anchor points.
        /// </summary>
        public int GetNodeCount()
        {
            // Gives the same result as GetAnchorCount: the point count, or 0 for a null list.
            try
            {
                if (m_listAnchorPoints != null)
                    return m_listAnchorPoints.Count;
                else
                    return 0;
            }
            catch (Exception exp)
            {
                this.applicationLogger.ErrorAsync("Exception in function GetNodeCount : ", exp);
               
                return 0;
            }
        }
        public bool AddHoleFromGrid(NodeData ndIn)
        {
            try
            {
                // Both coordinates are parsed from the grid's text with double.Parse in the
                // current culture. Text that does not parse throws, and the general catch returns
                // false.
                AnchorPoint pIn = new AnchorPoint(double.Parse(ndIn.nodeXCoord), double.Parse(ndIn.nodeYCoord), 0.0, false);
                bool bValidateOverlap = true;

                if (pIn != null)
                {
                    // validate input is proper
                    if (IsValidAnchor(pIn) == false)
                    {
                        // An invalid point is rejected before anything is changed, and the node
                        // grid is not repopulated in that case.
                        return false;
                    }
                    // Upate warning system
                    if (m_AnchorPlate == null)
                    {
                        // With no anchor plate the warning appears for every preset, whereas a
                        // point outside an existing plate warns only outside the end-user preset.
                        WarnForAnchorOutsidePlate();
                    }
                    else
                    {
                        if (m_AnchorPlate.IsPointInside(new Point3D(pIn.X, pIn.Y, 0.01 * ScaleFactor)) == false)
                        {
                            // Issue message
                            if (StaticClass.Default.SelectedDesignPreset != DesignPresets.DesignPresetEndUserAnchor) 
                                WarnForAnchorOutsidePlate();
                        }
                    }
                    // Add point to viewport
                    if (AddAnchorpointToList(pIn, null))
                    {
                        // Holes are drawn here with overlap validation, and the result reflects
                        // the last point in the list. Only on success is the full layout rebuilt,
                        // which draws the holes again.
                        if (UpdateAnchorHolesOnViewPort(bValidateOverlap))
                        {
                            isEccentricitySetFromGrid = false;
                            // Update anchors like minx, miny as appropriate
                            FindAnchorMinMaxPoints();
                            // isCustomAnchorPattern is true for grid-added points; within
                            // UpdateAnchorLayout it reaches only ShowConcreteBlockAndAnchorPlate.
                            UpdateAnchorLayout(true, true);
                            return true;
                        }
                        else
                        {
                            // On failure the node grid is rebuilt from m_listAnchorPoints as it
                            // now stands, so it shows the stored points rather than the typed
                            // values.
                            RepopulateGrid();
                        }
                    }
                    else
                    {
                        RepopulateGrid();
                    }
                }

                return false;
            }
            catch (EyeshotException exp)
            {
                this.applicationLogger.ErrorAsync("Anchor Editor : EyeshotException in function AddHoleFromGrid  : ", exp);              
                return false;
            }
            catch (Exception exp)
            {
                this.applicationLogger.ErrorAsync("Exception in function AddHoleFromGrid : ", exp);

                return false;
            }
        }
        /// <summary>
        /// Get the data of all anchor points.
        /// </summary>
        /// <returns>List of AnchorPoints</returns>
        public List<AnchorPoint> GetAnchorPoints()
        {
            // Returns the live list, not a copy. Changes made by callers change the points this
            // control draws and edits.
            return m_listAnchorPoints;
        }

        /// <summary>
        /// Repopulate the MOST updated point coordinates to PointGrid.
        /// </summary>
        public void RepopulateGrid()
        {
            // Clears the main window's node grid and writes one row per anchor, numbered from 1,
            // with X, Y and a flag that is true when the anchor is slotted along either axis. The
            // extra rows are appended only when at least one anchor exists; an empty or null list
            // leaves the grid cleared.
            try
            {
                m_AppMainWnd?.ClearNodeGrid();

                if (m_listAnchorPoints?.Count > 0)
                {
                    for (int i = 0; i != m_listAnchorPoints.Count; ++i)
                        UpdateNodeDataGrid(i + 1, GetPoint(i).X, GetPoint(i).Y, GetPoint(i).m_bIsSlottAlongX || GetPoint(i).m_bIsSlottAlongY);

                    m_AppMainWnd.AddAdditionalRowsToDatagrid();
                }
            }
            catch (Exception exp)
            {
                this.applicationLogger.ErrorAsync("Exception in function RepopulateGrid : ", exp);
            }
        }

        /// <summary>
        /// Check if a concrete plate is present or not in the ActiveViewport.
        /// </summary>
        /// <returns>True - plate found, False - plate not found</returns>
        public bool IsRegionPresent()
        {
            // Only m_basePlate is checked here; the anchor plate plays no part.
            if (m_basePlate != null)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// This function is called whenever a global (X or Y) move is detected for slotted anchors.
        /// </summary>
        /// <param name="bSlotInX">True if slot direction is along x</param>
        /// <param name="bSlotInY">True if slot direction is along y - This is a bit redundant as bSlotInX should do a job</param>
        public void ChangeSlotDirection(bool bSlotInX, bool bSlotInY)
        {
            // New flags go only to anchors that IsSlotted reports as slotted; round anchors are
            // left as they are. Both arguments are stored exactly as given, and the layout is then
            // redrawn without overlap validation.
            try
            {
                foreach (AnchorPoint anchor in m_listAnchorPoints)
                {
                    if (anchor.IsSlotted())
                    {
                        anchor.m_bIsSlottAlongX = bSlotInX;
                        anchor.m_bIsSlottAlongY = bSlotInY;
                    }
                }

                //Update reference data
                StoreAnchorReferenceData();
                isEccentricitySetFromGrid = false;
                UpdateAnchorLayout(false, false);
            }
            catch (EyeshotException exp)
            {
                this.applicationLogger.ErrorAsync("Anchor Editor : EyeshotException in function ChangeSlotDirection  : ", exp);               
            }
            catch (Exception exp)
            {
                this.applicationLogger.ErrorAsync("Exception in function ChangeSlotDirection : ", exp);
              
            }

        }

        /// <summary>
        /// Fill the layout data with anchor points, grid size and anchor group centroid.
        /// </summary>
        /// <param name="anchorLayoutData">takes anchorlayoutdata as ref.</param>
        public void GetAnchorData(ref _2DLayoutData anchorLayoutData)
        {
            try
            {
                // Hands over the live anchor list, not a copy, and writes nGridpointsDist into
                // both scalingFactor and the hole data grid size.
                if (anchorLayoutData != null)
                {
                    anchorLayoutData.holeData.listAnchorPoints = this.m_listAnchorPoints;
                    anchorLayoutData.scalingFactor = this.nGridpointsDist;
                    anchorLayoutData.holeData.bGridSize = this.nGridpointsDist;
                }
                // This line sits outside the null check, so a null argument throws here and the
                // catch logs it.
                anchorLayoutData.holeData.ptAnchorCG = ptAnchorGroupCentroid;
            }
            catch (Exception exp)
            {
                this.applicationLogger.ErrorAsync("Exception in function GetAnchorData : ", exp);
              
            }
            return;
        }

        /// <summary>
        /// Return the total number of anchors.
        /// </summary>
        public int GetAnchorCount()
        {
            try
            {
                int nAnchorCount = 0;
                if (m_listAnchorPoints != null)
                {
                    nAnchorCount = m_listAnchorPoints.Count;
                }
                return nAnchorCount;
            }
            catch (Exception exp)
            {
                this.applicationLogger.ErrorAsync("Exception in function GetAnchorCount : ", exp);
               
                return 0;
            }
        }
        /// <summary>
        /// Moves one anchor to (dX, dY) after testing a trial round hole of radius nAnchorHoleSize
        /// at the new spot. The hole must lie inside m_basePlate and must not overlap other holes;
        /// otherwise an error is shown and the anchor stays put. nIndex -1 or an empty list returns
        /// false at once, and an index past the end throws in ElementAt and returns false through
        /// the catch.
        /// </summary>
        public bool ModifyHoleFromGrid(int nIndex, double dX, double dY)
        {
            try
            {
                if (nIndex == -1 || m_listAnchorPoints == null || m_listAnchorPoints.Count <= 0)
                {
                    return false;
                }

                AnchorPoint anchorPoint = m_listAnchorPoints.ElementAt(nIndex);
                AnchorPoint newAnchorPoint = new AnchorPoint(dX, dY, 0.0, false);

                // The trial hole is always circular, even for a slotted anchor, so overlap is
                // judged on the round outline.
                Circle circle = new Circle(newAnchorPoint, nAnchorHoleSize);
                List<ICurve> listICurve = new List<ICurve> { circle };
                AnchorHole anchorHole = new AnchorHole(listICurve);

                if (m_basePlate.IsPointInside(newAnchorPoint) == false)
                {
                    ShowError(LocalizedText.ConcreteAddAnchor);
                    return false;
                }

                // Check if this new anchor position overlaps other existing anchors
                if (CheckOverlappingHole(nIndex, anchorHole))
                {
                    ShowError(LocalizedText.AddanchorHole);
                    return false;
                }

                if (m_AnchorPlate != null)
                {
                    // Leaving the anchor plate only warns, and only outside the end-user preset;
                    // the move still goes ahead.
                    if (m_AnchorPlate.IsPointInside(new Point3D(newAnchorPoint.X, newAnchorPoint.Y, 0.01 * ScaleFactor)) == false)
                    {
                        if(StaticClass.Default.SelectedDesignPreset != DesignPresets.DesignPresetEndUserAnchor)
                            ShowWarning(LocalizedText.BaseplateSize);
                    }
                }

                // The stored point changes only after every rejecting check has passed. The same
                // object stays in the list, so anything holding it sees the new coordinates.
                anchorPoint.X = dX;
                anchorPoint.Y = dY;

                //Update reference data
                StoreAnchorReferenceData();
                isEccentricitySetFromGrid = false;
                // Overlap was already checked against the trial hole, and the redraw runs with
                // validation off.
                UpdateAnchorLayout(false);

                return true;

            }
            catch (EyeshotException exp)
            {
                this.applicationLogger.ErrorAsync("Anchor Editor : EyeshotException in function ModifyHoleFromGrid  : ", exp);             
                return false;
            }
            catch (Exception exp)
            {
                this.applicationLogger.ErrorAsync("Exception in function ModifyHoleFromGrid : ", exp);

                return false;
            }
        }

        /// <summary>
        /// Get the anchor coordinates at a specific grid position.
        /// Grid index starts from 0.
        /// </summary>
        /// <param name="nIndex">Grid index</param>
        /// <returns>AnchorPoint at a given index</returns>
        private AnchorPoint GetPoint(int nIndex)
        {
            // Returns null for a null list or an index at or past the end. A negative index throws
            // in the indexer and also yields null through the catch.
            try
            {
                if (m_listAnchorPoints == null)
                {
                    return null;
                }
                if (m_listAnchorPoints.Count != 0 && nIndex < m_listAnchorPoints.Count)
                {
                    return m_listAnchorPoints[nIndex];
                }
                return null;
            }
            catch (Exception exp)
            {
                this.applicationLogger.ErrorAsync("Exception in function GetPoint : ", exp);
                
                return null;
            }
        }
    }
}
