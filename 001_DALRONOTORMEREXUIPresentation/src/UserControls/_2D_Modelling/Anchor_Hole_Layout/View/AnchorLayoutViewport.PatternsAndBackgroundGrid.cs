/*
 * Builds and edits the anchor layout held in m_listAnchorPoints. It generates circular and matrix
 * (grid) patterns, moves every anchor by an offset, deletes single anchors, sets the background
 * grid and computes the anchor plate centroid. Each pattern method first builds a new list of
 * AnchorPoint objects and only then replaces m_listAnchorPoints. After that it recomputes the
 * extents and refreshes the reference and matrix snapshots, and finally calls UpdateAnchorLayout
 * to redraw. Failures are logged through applicationLogger and reported as false or null instead
 * of being thrown. The out-of-plate warning is skipped when the Tilt design preset is selected.
 */
using devDept;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System.Collections.Generic;
using System.Linq;
using System;
namespace DALRONO.TORMEREX.UIPresentation.UserControls._2D_Modelling.Anchor_Hole_Layout.View
{
    public partial class AnchorLayoutViewport : Design
    {
        #region PublicMethod
        #region GetData
        /// <summary>
        /// Returns the anchor stored at nIndex, or null when the list is missing or empty or the
        /// index is past the end. A negative index makes the indexer throw; the catch logs it and
        /// also returns null, so callers only ever need to test for null.
        /// </summary>
        private AnchorPoint GetFinalPoint(int nIndex)
        {
            try
            {
                if(m_listAnchorPoints == null) { return null; }
                if (m_listAnchorPoints.Count != 0 && nIndex < m_listAnchorPoints.Count)
                {
                    return m_listAnchorPoints[nIndex];
                }
                else { return null; }
            }
            catch(Exception ex)
            {
                applicationLogger?.ErrorAsync("Exception in function GetFinalPoint : ", ex);
                return null;
            }
        }
        #endregion GetData
        /// <summary>
        /// Two anchors count as the same node when both are non-null and their X and Y pass
        /// object.Equals. No tolerance is applied and Z is not compared, so points that differ only
        /// by rounding are treated as different nodes.
        /// </summary>
        private bool AreEqualNodes(AnchorPoint p1, AnchorPoint p2)
        {
            try
            {
                if (p1 == null || p2 == null)
                {
                    return false;
                }
                if (object.Equals(p1.X, p2.X) && object.Equals(p1.Y, p2.Y))
                {
                    return true;
                }
                return false;
            }
            catch(Exception ex)
            {
                applicationLogger?.ErrorAsync("Exception in function AreEqualNodes : ", ex);
                return false;
            }
        }
        /// <summary>
        /// deletes the node at the given index
        /// </summary>
        public bool DeleteNode(int nIndex)
        {
            try
            {
                // The guard rejects -1, a null list and an empty list. An index equal to Count, or
                // below -1, gets past the guard, but RemoveAt then throws; the catch logs it and
                // the method still returns false.
                if (nIndex == -1 || m_listAnchorPoints == null || m_listAnchorPoints.Count <= 0 || nIndex > m_listAnchorPoints.Count)
                {
                    return false;
                }
                m_listAnchorPoints.RemoveAt(nIndex);
                return true;
            }
            catch (Exception ex)
            {
                applicationLogger?.ErrorAsync("Exception in function DeleteNode : ", ex);
                return false;
            }
        }
        #region GridBackground
        /// <summary>
        /// Sets the snap distance, grid visibility and grid step together, then invalidates the
        /// control so the grid is redrawn. With the default gridSize of 1 the snap distance becomes
        /// ScaleFactor (ScaleFactor 10 gives 10). Any other size is used unscaled (gridSize 5 gives
        /// 5).
        /// </summary>
        public void UpdateBackgroundGrid(bool bShow, double gridSize = 1)
        {
            try
            {
                if (gridSize == 1)
                {
                    nGridpointsDist = gridSize * ScaleFactor;
                }
                else
                {
                    nGridpointsDist= gridSize;
                }
                m_bShowGrid = bShow;
                ActiveViewport.Grid.Visible = bShow;
                // The visible grid step always takes the unscaled gridSize, even when
                // nGridpointsDist was multiplied by ScaleFactor above.
                ActiveViewport.Grid.Step = gridSize;
                Invalidate();
            }
            catch (EyeshotException eyex)
            {
                applicationLogger?.ErrorAsync("Anchor Editor : EyeshotException in function UpdateBackgroundGrid : ", eyex);
            }
            catch (Exception ex)
            {
                applicationLogger?.ErrorAsync("Exception in function UpdateBackgroundGrid : ", ex);
            }
        }
        #endregion GridBackground
        bool NotNullEntity(Entity ent)
        {
            if(ent != null)
            {
                return true;
            }
            return false;
        }
        public void Snaptogrid(bool bSnaptogrid)
        { 
            m_bSnapToGrid = bSnaptogrid;
        }
        #region BACKUPFUNCIONS
        /// <summary>
        /// Only delegates to StoreBaseAnchorData, so both names refresh the same pre-translation
        /// snapshot.
        /// </summary>
        public void StoreAnchorReferenceData()
        {
            StoreBaseAnchorData();
        }
        public void StoreAnchorsForMatrixValidation()
        {
            try
            {
                // Clearing first keeps a stale copy from surviving. If m_listAnchorPoints is null
                // the foreach throws after the clear, so the matrix snapshot is left empty and the
                // exception is logged.
                m_listMatrixAnchorPoints.Clear();
                foreach (AnchorPoint anchor in m_listAnchorPoints)
                {
                    m_listMatrixAnchorPoints.Add(new AnchorPoint(anchor));
                }
            }
            catch(Exception ex)
            {
                applicationLogger?.ErrorAsync("Exception in function StoreAnchorsForMatrixValidation : ", ex);
            }
            return;
        }
        public void StoreBaseAnchorData()
        {
            try
            {
                // Each snapshot entry is a new AnchorPoint built from the live one, so moving the
                // live anchors later does not change this reference copy.
                m_listAnchorPointsBeforeTranslation?.Clear();
                if (m_listAnchorPoints?.Count > 0)
                {
                    foreach (AnchorPoint anchor in m_listAnchorPoints)
                    {
                        m_listAnchorPointsBeforeTranslation.Add(new AnchorPoint(anchor));
                    }
                }
            }
            catch(Exception ex)
            {
                applicationLogger?.ErrorAsync("Exception in function StoreBaseAnchorData : ", ex);
            }
            return;
        }
        #endregion BACKUPFUNCIONS
        #region CircularPattern
        /// <summary>
        /// Places nNumOfAnchors anchors evenly on a circle of radius nRadius whose centre is
        /// shifted by the two eccentricities. The pattern parameters are stored in fields first,
        /// and the base plate entity is removed before any point is computed.
        /// </summary>
        public bool PutAnchorsInCircularPattern(int nNumOfAnchors, double nRadius, double dEccentricityInX, double dEccentricityInY)
        {
            try
            {
                // The angular pitch in degrees; 4 anchors give 90. With zero anchors the division
                // gives infinity, the loop never runs, and an empty layout is installed.
                double dpera = 360d / nNumOfAnchors;
                double dTemp = 0d;
                List<AnchorPoint> listAnchors = new List<AnchorPoint>();
                List<AnchorHole> listCircles = new List<AnchorHole>();
                AnchorPoint anchor = null;
                bool bAllAnchorsOutsidePlate = false;
                m_ePatternType = estandardPatternType.Circular;
                m_ePredefinedLayoutType = ePredefinedLayoutType.None;
                m_dCircPatternRad = nRadius;
                m_nNumOfAnchors = nNumOfAnchors;
                m_dEccentricityInX = dEccentricityInX;
                m_dEccentricityInY = dEccentricityInY;
                if (m_basePlate != null)
                {
                    RemoveEntity(m_basePlate);
                }
                for (int i = 0; i < nNumOfAnchors; i++)
                {
                    // The first anchor sits at angle 0 and each next one at -pitch*(i), so the
                    // holes run clockwise. For 4 anchors, radius 100 and no eccentricity the
                    // points are (100,0), (0,-100), (-100,0) and (0,100).
                    double dX = nRadius * System.Math.Cos(dTemp * System.Math.PI / 180.0) + dEccentricityInX;
                    double dY = nRadius * System.Math.Sin(dTemp * System.Math.PI / 180.0) + dEccentricityInY;
                    anchor = new AnchorPoint(dX, dY, 0);
                    listAnchors.Add(anchor);

                    Circle cr = new Circle(dX, dY, 0, nAnchorHoleSize);
                    AnchorHole geomCircle = new AnchorHole(new List<ICurve> { cr });
                    // The flag is set as soon as any single anchor lies outside the plate, or when
                    // there is no plate at all. Inside tests use a Z of 0.01*ScaleFactor rather
                    // than 0.
                    if (m_AnchorPlate == null)
                    {
                        bAllAnchorsOutsidePlate = true;
                    }
                    else if (!m_AnchorPlate.IsPointInside(new Point3D(anchor.X, anchor.Y, 0.01 * ScaleFactor)))
                    {
                        bAllAnchorsOutsidePlate = true;
                    }
                    listCircles.Add(geomCircle);
                    dTemp = -dpera * (double)(i + 1);
                }
                // All neighbouring holes on the circle are the same chord length apart, so testing
                // only the first pair decides overlap for the whole ring. On overlap the method
                // returns before clearing graphics or touching m_listAnchorPoints.
                if (listCircles.Count >= 2)
                {
                    if (IsOverlappingHole(listCircles[0], listCircles[1]))
                    {
                        ShowError(LocalizedText.AddAnchorOverlapping);
                        return false;
                    }
                }
                // The order matters here: graphics are cleared and the new list is installed
                // before the extents and both snapshots are taken from it, and the layout is
                // redrawn only after that.
                ClearAllGraphics();
                m_listAnchorPoints = listAnchors;
                FindAnchorMinMaxPoints();
                StoreAnchorReferenceData();
                StoreAnchorsForMatrixValidation();
                RemoveEntity(m_cirPatternGrid);
                // The dashed guide circle is created at the plane origin with the pattern radius
                // and then moved by the same eccentricity as the anchors, so it passes through
                // every hole centre.
                m_cirPatternGrid = new DashCircle(plane, nRadius);
                m_cirPatternGrid.Translate(dEccentricityInX, dEccentricityInY, 0);
                isEccentricitySetFromGrid = false;
                UpdateAnchorLayout(true, true);
                // The warning comes after the redraw, so the user sees the new layout behind it.
                // It is suppressed for the Tilt preset.
                if (bAllAnchorsOutsidePlate && DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignPreset != DesignPresets.Tilt)
                {
                    WarnForAnchorOutsidePlate();
                }
                return true;
            }
            catch (EyeshotMemoryLeakException emex)
            {
                applicationLogger?.ErrorAsync("EyeshotMemoryLeakException in function PutAnchorsInCircularPattern: ", emex);
                return false;
            }
            catch (EyeshotException eyex)
            {
                applicationLogger?.ErrorAsync("EyeshotException in function PutAnchorsInCircularPattern: ", eyex);
                return false;
            }
            catch (OutOfMemoryException outMex)
            {
                applicationLogger?.ErrorAsync("OutOfMemoryException in function PutAnchorsInCircularPattern: ", outMex);
                return false;
            }
            catch (Exception ex)
            {
                applicationLogger?.ErrorAsync("Exception in function PutAnchorsInCircularPattern : ", ex);
                return false;
            }
        }
        #endregion CircularPattern
        #region MatrixPattern
        public bool PutAnchorsInMatrixPattern(int nNumOfCols, int nNumOfRows, double nYSpacing, double nXSpacing, double dEcceInX, double dEcceInY, bool bIsRectangularPattern = false, bool bIsRectangularNoCornerPattern = false)
        {
            try
            {
                double dBottomY = 0.0;
                double dTopY = 0.0;
                double dLeftX = 0.0;
                double dRightX = 0.0;
                bool bAllAnchorsOutsidePlate = false;
                m_nNumOfCols = nNumOfRows;
                m_nNumOfRows = nNumOfCols;
                AnchorPoint anchor = null;
                // The four border lists are rebuilt from scratch below. They collect the anchors
                // on the top row (k == 0), the bottom row, the left column (i == 0) and the right
                // column.
                listFirstRowPoints.Clear();
                listLastRowPoints.Clear();
                listFirstColPoints.Clear();
                listLastColPoints.Clear();

                List<AnchorPoint> listAnchors = new List<AnchorPoint>();
                m_ePredefinedLayoutType = ePredefinedLayoutType.AnchorMatrixPattern;
                m_ePatternType = estandardPatternType.Grid;
                m_templistAnchors = m_listAnchorHoles;
                // Both branches give the same half span, (n-1)*spacing/2. Three anchors at 100
                // apart give 100, and four give 150. Here nNumOfRows anchors are laid along X with
                // nXSpacing.
                if (nNumOfRows % 2 == 0)
                {
                    dBottomY = ((double)nNumOfRows * nXSpacing / 2.0 - nXSpacing / 2.0);
                }
                else
                {
                    dBottomY = ((double)(nNumOfRows - 1)) * nXSpacing / 2.0;
                }
                if (nNumOfCols % 2 == 0)
                {
                    dLeftX = ((double)nNumOfCols * nYSpacing / 2.0 - nYSpacing / 2.0);
                }
                else
                {
                    dLeftX = ((double)(nNumOfCols - 1)) * nYSpacing / 2.0;
                }
                 // The walk starts at the top-left corner: X at minus the X half span and Y at
                 // plus the Y half span. That centres the grid on the origin before the
                 // eccentricity is added.
                 dRightX = dBottomY = (0.0 - dBottomY);
                 dTopY = dLeftX = dLeftX;
                // The outer loop goes down one row of nYSpacing for each of the nNumOfCols rows,
                // and the inner loop goes right by nXSpacing across nNumOfRows anchors. With
                // nNumOfRows=3, nXSpacing=100, nNumOfCols=2 and nYSpacing=50, X takes -100, 0 and
                // 100 at Y=25 and then at Y=-25.
                for (int k = 0; k < nNumOfCols; k++)
                {
                    if (k != 0)
                    {
                        dTopY -= nYSpacing;
                    }
                    for (int i = 0; i < nNumOfRows; i++)
                    {
                        if (i != 0)
                        {
                            dRightX += nXSpacing;
                        }
                        anchor = new AnchorPoint(dRightX, dTopY, 0);
                        int nCountBefore = listAnchors.Count;
                        // There are four modes. With both flags, only perimeter anchors that are
                        // not corners are kept. With the no-corner flag alone, everything except
                        // the four corners is kept. With the rectangular flag alone, only the
                        // perimeter is kept. With neither flag, the full grid is kept.
                        if (bIsRectangularPattern & bIsRectangularNoCornerPattern)
                        {
                            if (((i != 0 || k != 0) && (i != 0 || k != nNumOfCols - 1) && (i != nNumOfRows - 1 || k != 0) && (i != nNumOfRows - 1 || k != nNumOfCols - 1)) && ((k <= 0) || (k >= nNumOfCols - 1 || i <= 0 || i >= nNumOfRows - 1)))
                            {
                                AnchorPoint anPt = new AnchorPoint(dRightX, dTopY, 0);
                                if (m_AnchorPlate == null)
                                {
                                    bAllAnchorsOutsidePlate = true;
                                }
                                else if (!m_AnchorPlate.IsPointInside(new Point3D(anPt.X, anPt.Y, 0.01 * ScaleFactor)))
                                {
                                    bAllAnchorsOutsidePlate = true;
                                }
                                // If AddAnchorpointToList refuses any point, the whole pattern is
                                // abandoned with false and m_listAnchorPoints keeps its previous
                                // anchors. The layout type fields and the cleared border lists
                                // have already changed by then.
                                if (!AddAnchorpointToList(anPt, listAnchors, true))
                                {
                                    return false;
                                }
                            }
                        }
                        else if (bIsRectangularNoCornerPattern)
                        {
                            if (((i != 0 || k != 0) && (i != 0 || k != nNumOfCols - 1) && (i != nNumOfRows - 1 || k != 0) && (i != nNumOfRows - 1 || k != nNumOfCols - 1)))
                            {
                                AnchorPoint anPt = new AnchorPoint(dRightX, dTopY, 0);
                                if (m_AnchorPlate == null)
                                {
                                    bAllAnchorsOutsidePlate = true;
                                }
                                else if (!m_AnchorPlate.IsPointInside(new Point3D(anPt.X, anPt.Y, 0.01 * ScaleFactor)))
                                {
                                    bAllAnchorsOutsidePlate = true;
                                }
                                if (!AddAnchorpointToList(anPt, listAnchors, true))
                                {
                                    return false;
                                }
                            }
                        }
                        else if (bIsRectangularPattern)
                        {
                            if (k <= 0 || k >= nNumOfCols - 1 || i <= 0 || i >= nNumOfRows - 1)
                            {
                                AnchorPoint anPt = new AnchorPoint(dRightX, dTopY, 0);
                                if (m_AnchorPlate == null)
                                {
                                    bAllAnchorsOutsidePlate = true;
                                }
                                else if (!m_AnchorPlate.IsPointInside(new Point3D(anPt.X, anPt.Y, 0.01 * ScaleFactor)))
                                {
                                    bAllAnchorsOutsidePlate = true;
                                }
                                if (!AddAnchorpointToList(anPt, listAnchors, true))
                                {
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            if (m_AnchorPlate == null)
                            {
                                bAllAnchorsOutsidePlate = true;
                            }
                            else if (!m_AnchorPlate.IsPointInside(new Point3D(anchor.X, anchor.Y, 0.01 * ScaleFactor)))
                            {
                                bAllAnchorsOutsidePlate = true;
                            }

                            if (!AddAnchorpointToList(anchor, listAnchors, true))
                            {
                                return false;
                            }
                        }
                        // Border lists are filled only when this cell actually added an anchor, so
                        // skipped corners and interior cells are left out. The stored reference is
                        // the list's own object, so the eccentricity shift below also moves the
                        // border entries. With a single row, k is both first and last, so that
                        // anchor goes into both row lists.
                        if (listAnchors.Count > nCountBefore)
                        {
                            anchor = listAnchors[listAnchors.Count - 1];
                            if (k == 0)
                            {
                                listFirstRowPoints.Add(anchor);
                            }
                            if (k == nNumOfCols - 1)
                            {
                                listLastRowPoints.Add(anchor);
                            }
                            if (i == 0)
                            {
                                listFirstColPoints.Add(anchor);
                            }
                            if (i == nNumOfRows - 1)
                            {
                                listLastColPoints.Add(anchor);
                            }
                        }
                    }
                    // Resets X to the leftmost column before the next row starts.
                    dRightX = dBottomY;
                }
                m_listAnchorLines.Clear();


                // The eccentricity is added only after the grid and the plate inside tests are
                // complete, by shifting each anchor object in place.
                foreach (AnchorPoint ap in listAnchors)
                {
                    ap.X = ap.X + dEcceInX;
                    ap.Y = ap.Y + dEcceInY;
                }

                // Installs the new grid, then the same sequence as for the circular pattern
                // follows: extents, both snapshots, and a full redraw.
                m_listAnchorPoints = listAnchors;
                FindAnchorMinMaxPoints();
                StoreAnchorReferenceData();
                StoreAnchorsForMatrixValidation();
                isEccentricitySetFromGrid = false;
                UpdateAnchorLayout(true, true);
                if (bAllAnchorsOutsidePlate && DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignPreset != DesignPresets.Tilt)
                {
                    WarnForAnchorOutsidePlate();
                }
                return true;
            }
            catch (EyeshotMemoryLeakException emex)
            {
                applicationLogger?.ErrorAsync("EyeshotMemoryLeakException in function PutAnchorsInMatrixPattern: ", emex);
                return false;
            }
            catch (EyeshotException eyex)
            {
                applicationLogger?.ErrorAsync("EyeshotException in function PutAnchorsInMatrixPattern: ", eyex);
                return false;
            }
            catch (OutOfMemoryException outMex)
            {
                applicationLogger?.ErrorAsync("OutOfMemoryException in function PutAnchorsInMatrixPattern: ", outMex);
                return false;
            }
            catch (Exception ex)
            {
                applicationLogger?.ErrorAsync("Exception in function PutAnchorsInMatrixPattern : ", ex);
                return false;
            }
        }
        public void SetMatrixpatternType(ePredefinedLayoutType ePatternType)
        {
            m_ePredefinedLayoutType = ePatternType;
        }
        #endregion MatrixPattern
        #region TranslateAnchors
        public bool TranslateAnchors(double dX, double dY)
        {
            try
            {
                // Every anchor is first moved and validated on a separate copy. One invalid
                // position returns false before any live anchor has moved, so a translation is
                // applied to all anchors or to none.
                List<AnchorPoint> listTempAnchorPoints = new List<AnchorPoint>();
                bool bAllAnchorsOutsidePlate = false;
                for (int i = 0; i != m_listAnchorPoints.Count; i++)
                {
                    listTempAnchorPoints.Add(new AnchorPoint(m_listAnchorPoints[i].X, m_listAnchorPoints[i].Y, m_listAnchorPoints[i].Z, false));
                }

                for (int i = 0; i != listTempAnchorPoints.Count; i++)
                {
                    AnchorPoint tempAnchor = listTempAnchorPoints[i];
                    tempAnchor.X += dX;
                    tempAnchor.Y += dY;
                    if (!IsValidAnchor(tempAnchor))
                    {
                        return false;
                    }
                    if (m_AnchorPlate == null)
                    {
                        bAllAnchorsOutsidePlate = true;
                    }
                    else if (!m_AnchorPlate.IsPointInside(new Point3D(tempAnchor.X, tempAnchor.Y, 0.01 * ScaleFactor)))
                    {
                        bAllAnchorsOutsidePlate = true;
                    }
                }
                // Only after every copy has passed are the live anchors shifted in place by the
                // same offset.
                for (int i = 0; i != m_listAnchorPoints.Count; i++)
                {
                    m_listAnchorPoints[i].X += dX;
                    m_listAnchorPoints[i].Y += dY;
                }
                // The matrix snapshot is rebuilt from the moved positions. The pre-translation
                // snapshot is not refreshed here, so it still holds the positions from the last
                // pattern or store call.
                m_listMatrixAnchorPoints.Clear();
                for (int i = 0; i < m_listAnchorPoints.Count; i++)
                {
                    m_listMatrixAnchorPoints.Add(new AnchorPoint(m_listAnchorPoints[i].X, m_listAnchorPoints[i].Y, m_listAnchorPoints[i].Z, false));
                }
                if (bAllAnchorsOutsidePlate && DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignPreset != DesignPresets.Tilt)
                {
                    WarnForAnchorOutsidePlate();
                }
                // This marks the eccentricity as coming from a translation rather than from a
                // generated pattern, which both pattern methods set to false. The redraw uses
                // UpdateAnchorLayout(false, false) instead of the full (true, true) refresh.
                isEccentricitySetFromGrid = true;
                FindAnchorMinMaxPoints();
                UpdateAnchorLayout(false, false);
                return true;
            }
            catch (EyeshotMemoryLeakException emex)
            {
                applicationLogger?.ErrorAsync("EyeshotMemoryLeakException in function TranslateAnchors: ", emex);
                return false;
            }
            catch (EyeshotException eyex)
            {
                applicationLogger?.ErrorAsync("EyeshotException in function TranslateAnchors: ", eyex);
                return false;
            }
            catch (OutOfMemoryException outMex)
            {
                applicationLogger?.ErrorAsync("OutOfMemoryException in function TranslateAnchors: ", outMex);
                return false;
            }
            catch (Exception ex)
            {
                applicationLogger?.ErrorAsync("Exception in function TranslateAnchors : ", ex);
                return false;
            }
        }
        #endregion TranslateAnchors
        #endregion PublicMethod
        #region PrivateMethods
        #region Centroid
        /// <summary>
        /// Computes the area centroid of the plate outline with the shoelace formula and caches it
        /// in ptAnchorPlateCentroid. A missing outline caches and returns (0,0). One point, or a
        /// degenerate outline, returns null and leaves the cache unchanged.
        /// </summary>
        private Point2D GetCentroidOfAnchorPlate()
        {
            try
            {
                double nArea = 0;
                double xTemp = 0;
                double yTemp = 0;
                double nTemp = 0;
                List<Point2D> tempAnchorPoints = new List<Point2D>();

                if (m_listAnchorPlatePts == null)
                {
                    return ptAnchorPlateCentroid = new Point2D(0, 0);
                }
                else if (m_listAnchorPlatePts.Count <= 1)
                {
                    return null;
                }
                for (int i = 0; i < m_listAnchorPlatePts.Count; i++)
                {
                    tempAnchorPoints.Add(new Point2D(m_listAnchorPlatePts[i].X, m_listAnchorPlatePts[i].Y));
                }
                // j always holds the previous vertex, starting at the last one, so the closing
                // edge from the last vertex back to the first is included. Each cross term adds to
                // the doubled signed area and weights the edge midpoint sums.
                for (int i = 0, j = tempAnchorPoints.Count - 1; i < tempAnchorPoints.Count; j = i++)
                {
                    nTemp = tempAnchorPoints[i].X * tempAnchorPoints[j].Y - tempAnchorPoints[j].X * tempAnchorPoints[i].Y;
                    nArea += nTemp;
                    xTemp += (tempAnchorPoints[i].X + tempAnchorPoints[j].X) * nTemp;
                    yTemp += (tempAnchorPoints[i].Y + tempAnchorPoints[j].Y) * nTemp;
                }
                // Collinear or coincident vertices give an area of about zero. Dividing by it
                // would be meaningless, so null is returned instead.
                if (Math.Abs(nArea) < 0.0000001f) //For all points in single row.
                {
                    return null;
                }
                // The centroid is the weighted sum divided by 6*area, and nArea holds twice the
                // area, so multiplying by 3 gives 6*area. The sign of the area cancels in the
                // division. The square (0,0), (2,0), (2,2), (0,2) yields (1,1).
                nArea *= 3;
                return ptAnchorPlateCentroid = new Point2D(xTemp / nArea, yTemp / nArea);
            }
            catch (Exception ex)
            {
                applicationLogger?.ErrorAsync("Exception in function GetCentroidOfAnchorPlate : ", ex);
                return null;
            }
        }
        #endregion Centroid
        #endregion PrivateMethods
    }
}
