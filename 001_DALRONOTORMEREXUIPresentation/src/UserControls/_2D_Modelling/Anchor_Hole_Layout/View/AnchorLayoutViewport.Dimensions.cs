/*
 * Builds and refreshes the dimension annotations of the anchor layout viewport. The anchor
 * extremes found by FindAnchorMinMaxPoints are the anchor ends of the dimensions that
 * ShowPlateToAnchorDimensions draws from each plate edge to the outermost anchor.
 * ShowMatrixDimensions dimensions the spacing between neighbouring matrix columns and rows, or the
 * radius of a circular pattern. ShowDimensions runs both, matrix first, and UpdateAnchorPlateSize
 * calls it after a plate resize passes validation. Each dimension is kept in a field or list so it
 * can be removed from the scene before its replacement is added, and errors are logged rather than
 * rethrown.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using Line = devDept.Eyeshot.Entities.Line;
using Point = devDept.Geometry.Point;
using Text = devDept.Eyeshot.Entities.Text;

namespace DALRONO.TORMEREX.UIPresentation.UserControls._2D_Modelling.Anchor_Hole_Layout.View
{
    public partial class AnchorLayoutViewport : Design
    {
        /// <summary>
        /// Runs through the set of Anchor/Holes and locates the Extreme Min and Max Locations on X and Y Axis'
        /// </summary>
        private void FindAnchorMinMaxPoints()
        {
            try
            {
                if (m_listAnchorPoints.Count > 0)
                {
                    // Each extreme is found by sorting the whole list. Because OrderBy is stable,
                    // ties go to the earliest such point in the list for First and the latest for
                    // Last. On an empty list the four extreme fields keep whatever they held
                    // before.
                    ptAnchorMinX = m_listAnchorPoints.OrderBy(t => t.X).First();
                    ptAnchorMinY = m_listAnchorPoints.OrderBy(t => t.Y).First();

                    ptAnchorMaxX = m_listAnchorPoints.OrderBy(t => t.X).Last();
                    ptAnchorMaxY = m_listAnchorPoints.OrderBy(t => t.Y).Last();
                }

                // Turns the extreme into a distance from the origin and flags a side with no
                // anchor. Example: anchors spanning X -100 to 150 give AnchorXMaxDistance 150 and
                // NoAnchorOnXPlus false; if every anchor lies at negative X and the largest is
                // -40, the distance becomes 40 and NoAnchorOnXPlus is true.
                if (ptAnchorMaxX != null && ptAnchorMaxX.X >= 0)
                {
                    AnchorXMaxDistance = ptAnchorMaxX.X;
                    NoAnchorOnXPlus = false;
                }
                else
                {
                    AnchorXMaxDistance = -ptAnchorMaxX.X;
                    NoAnchorOnXPlus = true;
                }

                if (ptAnchorMaxY != null && ptAnchorMaxY.Y >= 0)
                {
                    AnchorYMaxDistance = ptAnchorMaxY.Y;
                    NoAnchorOnYPlus = false;
                }
                else
                {
                    AnchorYMaxDistance = -ptAnchorMaxY.Y;
                    NoAnchorOnYPlus = true;
                }

                // Mirror of the max case: a minimum at or left of zero means the minus side is
                // occupied, and its distance is the negated X. Example: anchors between X 20 and
                // 80 give NoAnchorOnXMinus true and AnchorXMinDistance 20, taken as is.
                if (ptAnchorMinX != null && ptAnchorMinX.X <= 0)
                {
                    NoAnchorOnXMinus = false;
                    AnchorXMinDistance = -ptAnchorMinX.X;
                }
                else
                {
                    NoAnchorOnXMinus = true;
                    AnchorXMinDistance = ptAnchorMinX.X;
                }

                if (ptAnchorMinY != null && ptAnchorMinY.Y <= 0)
                {
                    NoAnchorOnYMinus = false;
                    AnchorYMinDistance = -ptAnchorMinY.Y;
                }
                else
                {
                    NoAnchorOnYMinus = true;
                    AnchorYMinDistance = ptAnchorMinY.Y;
                }

                // The asymmetric preset clears all four empty-side flags but keeps the distances
                // computed above.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.Asymmetric)
                {
                    NoAnchorOnXPlus = false;
                    NoAnchorOnYPlus = false;
                    NoAnchorOnXMinus = false;
                    NoAnchorOnYMinus = false;
                }
            }
            catch (Exception ex)
            {
                // A failure part way through leaves the fields set so far in place, because
                // nothing is reset here.
                applicationLogger.ErrorAsync("Error occured in FindAnchorMinMaxPoints() : ", ex);
            }
        }

        /// <summary>
        /// Called when Anchor Plate Size is updated by the user. Function Runs through
        /// new Anchor/Hole points to display on View port and ShowAnchorPlate() will 
        /// update the Anchor Plate on View Port accordingly.ShowDimensions() will compute
        /// the View port dimenstions
        /// </summary>
        /// <param name="strNewDim"></param>
        public void UpdateAnchorPlateSize(string strNewDim)
        {
            try
            {
                int nPrevAnchorPlateSize = m_nAnchorPlateSize;
                // Integer division halves the entered full size and drops any remainder, so "301"
                // gives 150. A non-numeric string makes int.Parse throw before the field is
                // assigned, so the generic catch logs it and the old size stands.
                m_nAnchorPlateSize = (int.Parse(strNewDim)) / 2;
                // The anchor plate must stay at least 10 units smaller than the base plate
                // half-size; otherwise the change is rejected, nothing is redrawn and the
                // previous m_nAnchorPlateSize is put back.
                if (m_nBasePlateSize - m_nAnchorPlateSize < 10)
                {
                    // Example: a base half-size of 200 and an entry of "390" give 195, which
                    // leaves a gap of 5, so the previous value is restored here before the error
                    // is shown.
                    m_nAnchorPlateSize = nPrevAnchorPlateSize;
                    ShowError(LocalizedText.EditAnchorPlate);
                    return;
                }
                // Only a size that passes the base-plate gap check gets here, and the new value is
                // already in m_nAnchorPlateSize when IsValidAnchorPlateSize runs. A failure rolls
                // back in the same way.
                if (!IsValidAnchorPlateSize())
                {
                    m_nAnchorPlateSize = nPrevAnchorPlateSize;
                    ShowError(LocalizedText.HoleAnchorPlate);
                    return;
                }


                // The plate is redrawn at the new half-size first. ShowDimensions then rebuilds
                // the matrix dimensions, which place their lines from m_nAnchorPlateSize.
                ShowAnchorPlate(this.m_nAnchorPlateSize);

                ShowDimensions();
            }
            catch (EyeshotMemoryLeakException ex)
            {
                applicationLogger.ErrorAsync("EyeshotMemoryLeakException in function UpdateAnchorPlateSize: ", ex);
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("EyeshotException in function UpdateAnchorPlateSize: ", ex);
            }
            catch (OutOfMemoryException ex)
            {
                applicationLogger.ErrorAsync("OutOfMemoryException in function UpdateAnchorPlateSize: ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function UpdateAnchorPlateSize : ", ex);
            }
        }

        /// <summary>
        /// This Function calls the Two Different Functions that will Compute Dimensions
        /// in View Port Between Anchor Hole to Anchor/Hole & Plate to Anchor/Hole.
        /// </summary>
        public void ShowDimensions()
        {
            try
            {
                // Matrix or circular dimensions are rebuilt with bShow true, then the four
                // plate-to-anchor dimensions. Each callee catches and logs its own exceptions.
                ShowMatrixDimensions(true);
                ShowPlateToAnchorDimensions();
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("EyeshotException in function ShowDimensions: ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function ShowDimensions : ", ex);
            }
        }

        /// <summary>
        /// Function at View port Adds dimension from plate X min to Extereme Anchor x Min
        /// Function at View port Adds dimension from plate X Max to Extereme Anchor x Max
        /// Function at View port Adds dimension from plate Y Min to Extereme Anchor Y Min
        /// Function at View port Adds dimension from plate Y Max to Extereme Anchor Y Max
        /// </summary>
        public void ShowPlateToAnchorDimensions()
        {
            try
            {
                bool bDimensionPlateAnchor = false;
                // Nothing is drawn while the viewport reports no nodes.
                if (GetNodeCount() == 0)
                    return;

                // A null X-min dimension marks the first build, because this method is what
                // creates it. The original eccentricities are captured only then, so later redraws
                // leave m_dOrigXEceentricity and m_dOrigYEceentricity at their first values.
                if (m_dimPlateXMinToAnchorXMin == null)
                {
                    bDimensionPlateAnchor = true;
                }

                if (ptPlateMinX != null && ptAnchorMinX != null)
                {
                    // m_nDimLineOffsete is a field, so whenever this branch is taken the offset
                    // grows by 2 * ScaleFactor truncated to int, on every call; with ScaleFactor
                    // 1.6 each call adds 3. Design type 3 also sets scalingFactor to 1 and derives
                    // the text, arrowhead and hole border sizes before the dimensions below are
                    // built.
                    if (Globals.Default.DesignType == m_nDimLineOffsete)
                    {
                        m_nDimLineOffsete = m_nDimLineOffsete + (int)(2 * ScaleFactor);
                    }
                    else if (Globals.Default.DesignType == 3)
                    {
                        m_nDimLineOffsete = m_nDimLineOffsete + (int)(2 * ScaleFactor);
                        scalingFactor = 1;
                        nDimTextSize = 1 * ScaleFactor;
                        nDimArrowHeadSize = 0.7 * ScaleFactor;
                        nHoleBordersize = 2;
                    }

                    // All four plate dimensions use the same placement point: the base plate
                    // half-size plus the offset on both axes.
                    Point3D ptAnchorDimLine = new Point3D(m_nBasePlateSize + m_nDimLineOffsete, m_nBasePlateSize + m_nDimLineOffsete);
                    // The previous dimension is taken out of the scene before the field is
                    // replaced, so repeated calls do not stack copies.
                    RemoveEntity(m_dimPlateXMinToAnchorXMin);
                    // The plate point is used as is, while the anchor point is divided by
                    // scalingFactor. The measured distance therefore runs from the plate edge to
                    // the scaled anchor position.
                    m_dimPlateXMinToAnchorXMin = new AnchorDimHorizontal(plane, ptPlateMinX, ptAnchorMinX / scalingFactor, ptAnchorDimLine, nDimTextSize);
                    m_dimPlateXMinToAnchorXMin.ExtLine1 = new Point3D(ptPlateMinX.X, ptPlateMinX.Y, 0.2);
                    m_dimPlateXMinToAnchorXMin.ExtLine2 = new Point3D(ptAnchorMinX.X / scalingFactor, ptAnchorMinX.Y / scalingFactor, 0.2 / scalingFactor);
                    m_dimPlateXMinToAnchorXMin.TextLocation = elementPositionType.External;
                    m_dimPlateXMinToAnchorXMin.ArrowsLocation = elementPositionType.External;
                    m_dimPlateXMinToAnchorXMin.ArrowheadSize = nDimArrowHeadSize;
                    // The text is overridden with the raw Distance value formatted by ToString.
                    m_dimPlateXMinToAnchorXMin.TextOverride = m_dimPlateXMinToAnchorXMin.Distance.ToString();

                    AddEntity(m_dimPlateXMinToAnchorXMin, 0, Constants.color_Dimension, 0.06);
                    if (bDimensionPlateAnchor == true)
                    {
                        // On the first build the original X eccentricity is parsed from the
                        // dimension's TextString, after the entity has been added.
                        m_dOrigXEceentricity = Double.Parse(m_dimPlateXMinToAnchorXMin.TextString);
                    }
                }

                // Built the same way as the X-min dimension, between the plate's max X and the
                // anchor farthest along X.
                if (ptPlateMaxX != null && ptAnchorMaxX != null)
                {
                    Point3D ptAnchorDimLine = new Point3D(m_nBasePlateSize + m_nDimLineOffsete, m_nBasePlateSize + m_nDimLineOffsete);
                    RemoveEntity(m_dimPlateXMaxToAnchorXMax);
                    m_dimPlateXMaxToAnchorXMax = new AnchorDimHorizontal(plane, ptPlateMaxX, ptAnchorMaxX / scalingFactor, ptAnchorDimLine, nDimTextSize);
                    m_dimPlateXMaxToAnchorXMax.ExtLine1 = new Point3D(ptPlateMaxX.X, ptPlateMaxX.Y, 0.2);
                    m_dimPlateXMaxToAnchorXMax.ExtLine2 = new Point3D(ptAnchorMaxX.X / scalingFactor, ptAnchorMaxX.Y / scalingFactor, 0.2 / scalingFactor);
                    m_dimPlateXMaxToAnchorXMax.ArrowheadSize = nDimArrowHeadSize;
                    m_dimPlateXMaxToAnchorXMax.TextLocation = elementPositionType.External;
                    m_dimPlateXMaxToAnchorXMax.ArrowsLocation = elementPositionType.External;

                    m_dimPlateXMaxToAnchorXMax.TextOverride = m_dimPlateXMaxToAnchorXMax.Distance.ToString();

                    AddEntity(m_dimPlateXMaxToAnchorXMax, 0, Constants.color_Dimension, 0.06);
                }

                if (ptPlateMaxY != null && ptAnchorMaxY != null)
                {
                    Point3D ptAnchorDimLine = new Point3D(m_nBasePlateSize + m_nDimLineOffsete, m_nBasePlateSize + m_nDimLineOffsete);
                    RemoveEntity(m_dimPlateYMaxToAnchorYMax);
                    // The first extension line is updated coordinate by coordinate on the object
                    // the constructor created, not replaced with a new point.
                    m_dimPlateYMaxToAnchorYMax = new AnchorDimVertical(Plane.XY, ptPlateMaxY, ptAnchorMaxY / scalingFactor, ptAnchorDimLine, nDimTextSize);
                    Point3D ptExtLine1 = new Point3D(ptPlateMaxY.X, ptPlateMaxY.Y, 0.2);
                    m_dimPlateYMaxToAnchorYMax.ExtLine1.X = ptExtLine1.X;
                    m_dimPlateYMaxToAnchorYMax.ExtLine1.Y = ptExtLine1.Y;
                    m_dimPlateYMaxToAnchorYMax.ExtLine1.Z = ptExtLine1.Z;
                    m_dimPlateYMaxToAnchorYMax.ExtLine2 = new Point3D(ptAnchorMaxY.X / scalingFactor, ptAnchorMaxY.Y / scalingFactor, 0.2 / scalingFactor);
                    m_dimPlateYMaxToAnchorYMax.ArrowheadSize = nDimArrowHeadSize;
                    m_dimPlateYMaxToAnchorYMax.TextLocation = elementPositionType.External;
                    m_dimPlateYMaxToAnchorYMax.ArrowsLocation = elementPositionType.External;

                    m_dimPlateYMaxToAnchorYMax.TextOverride = m_dimPlateYMaxToAnchorYMax.Distance.ToString();

                    AddEntity(m_dimPlateYMaxToAnchorYMax, 0, Constants.color_Dimension, 0.06);
                    if (bDimensionPlateAnchor == true)
                    {
                        // Only the Y-max dimension supplies the original Y eccentricity, and again
                        // only on the first build.
                        m_dOrigYEceentricity = Double.Parse(m_dimPlateYMaxToAnchorYMax.TextString);
                    }
                }

                if (ptPlateMinY != null && ptAnchorMinY != null)
                {
                    Point3D ptAnchorDimLine = new Point3D(m_nBasePlateSize + m_nDimLineOffsete, m_nBasePlateSize + m_nDimLineOffsete);
                    RemoveEntity(m_dimPlateYMinToAnchorYMin);
                    // The Y-min dimension completes the set; no eccentricity is taken from it.
                    m_dimPlateYMinToAnchorYMin = new AnchorDimVertical(plane, ptPlateMinY, ptAnchorMinY / scalingFactor, ptAnchorDimLine, nDimTextSize);
                    m_dimPlateYMinToAnchorYMin.ExtLine1 = new Point3D(ptPlateMinY.X, ptPlateMinY.Y, 0.2);
                    m_dimPlateYMinToAnchorYMin.ExtLine2 = new Point3D(ptAnchorMinY.X / scalingFactor, ptAnchorMinY.Y / scalingFactor, 0.2);
                    m_dimPlateYMinToAnchorYMin.TextLocation = elementPositionType.External;
                    m_dimPlateYMinToAnchorYMin.ArrowsLocation = elementPositionType.External;
                    m_dimPlateYMinToAnchorYMin.ArrowheadSize = nDimArrowHeadSize;
                    m_dimPlateYMinToAnchorYMin.TextOverride = m_dimPlateYMinToAnchorYMin.Distance.ToString();
                    AddEntity(m_dimPlateYMinToAnchorYMin, 0, Constants.color_Dimension, 0.06);
                }

            }
            catch (EyeshotMemoryLeakException ex)
            {
                applicationLogger.ErrorAsync("EyeshotMemoryLeakException in function ShowPlateToAnchorDimensions: ", ex);
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("EyeshotException in function ShowPlateToAnchorDimensions: ", ex);
            }
            catch (OutOfMemoryException ex)
            {
                applicationLogger.ErrorAsync("OutOfMemoryException in function ShowPlateToAnchorDimensions: ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function ShowPlateToAnchorDimensions : ", ex);
            }
        }

        /// <summary>
        /// Placeholder -kept for feature update - not implemented
        /// </summary>
        public void ShowPlateDimensions()
        {
            // The body is empty, so a call draws nothing.
            try
            {
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function ShowPlateDimensions : ", ex);
            }
        }

        /// <summary>
        /// A Function that will generates dictionary with key and Value
        /// Key - Horizontal dimension line showing dimension
        /// Values - Anchor/Hole Points that are under this horizontal dim line
        /// </summary>
         public void GenerateHorizontalMatrixDimToColumnsMapping()
         {
            try
            {
                // Clearing first rebuilds the dictionary from scratch on each call, so keys from
                // an earlier build do not remain.
                dictHorMatrixDimToAnchors.Clear();

                // Dimension index i collects every m_nNumOfCols-th point starting at index i,
                // which reads m_listAnchorPoints as stored row by row. Example: with 3 columns and
                // 6 points, dimension 1 collects points 1 and 4.
                for (int nColDimCount = 0; nColDimCount < m_listAnchorDimsAlongX.Count; nColDimCount++)
                {
                    List<AnchorPoint> listPointsUnderHorDim = new List<AnchorPoint>();
                    for (int nCount = nColDimCount; nCount < m_listAnchorPoints.Count; nCount = nCount + m_nNumOfCols)
                    {
                        // Points lying exactly on X = 0 are left out of every mapping.
                        if (m_listAnchorPoints[nCount].X != 0.0)
                        {
                            listPointsUnderHorDim.Add(m_listAnchorPoints[nCount]);
                        }
                    }

                    // Each dimension becomes a key, even when its list ends up empty.
                    dictHorMatrixDimToAnchors.Add(m_listAnchorDimsAlongX[nColDimCount], listPointsUnderHorDim);
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function GenerateHorizontalMatrixDimToColumnsMapping: ", ex);
            }
        }

        /// <summary>
        /// Function Called when Anchor/Hole Matrix Pattern type is re-computed for the new Anchor Plate Size.
        /// Function->ShowMatrixDimensions() will compute the number of horizontal and vertical dimensions and 
        /// corresponding Anchor/Holes under each horizontal and vertical dimension lines.
        /// </summary>
        /// <param name="bShow"></param>
        public void ShowMatrixDimensions(bool bShow)
        {
            try
            {
                // Only matrix and circular patterns get dimensions here. Any other pattern type
                // leaves the viewport unchanged.
                if (m_ePatternType == estandardPatternType.Matrix)
                {
                    // Show and hide both take the dimensions out of the scene first. With bShow
                    // false the lists keep them until the next show rebuilds them.
                    m_listAnchorDimsAlongX.ForEach(d => RemoveEntity(d));
                    m_listAnchorDimsAlongY.ForEach(d => RemoveEntity(d));

                    if (bShow)
                    {
                        m_listAnchorDimsAlongX.Clear();
                        m_listAnchorDimsAlongY.Clear();

                        AnchorPoint ptLocn, ptFirstAnchor, ptLastAnchor;
                        MatrixDimHorizontal tempDimHorizontal;
                        // One horizontal dimension is made per gap. A first row of 4 points gives
                        // 3 dimensions, and a row of 0 or 1 points gives none.
                        for (int nCount = 0; nCount < listFirstRowPoints.Count - 1; nCount++)
                        {
                            //Evaluate the anchor first row ppoints to show as horizontal dimensions on view port
                            ptLocn = new AnchorPoint(m_nBasePlateSize + m_nDimLineOffsete, m_nBasePlateSize + m_nDimLineOffsete, 0.0);

                            ptFirstAnchor = listFirstRowPoints[nCount];
                            // Each pass spans a point and its neighbour, so a dimension covers
                            // points 0-1, then 1-2, and so on across every column gap.
                            ptLastAnchor = listFirstRowPoints[nCount + 1];

                            tempDimHorizontal = new MatrixDimHorizontal(plane, ptFirstAnchor, ptLastAnchor, ptLocn, nDimTextSize);
                            // After construction the dimension line is set to a fixed Y of
                            // m_nAnchorPlateSize - 25. With a half-size of 150, every horizontal
                            // dimension line sits at Y 125.
                            tempDimHorizontal.DimLinePosition = new AnchorPoint(0, m_nAnchorPlateSize - 25, 20);
                            tempDimHorizontal.ExtLine1 = new Point3D(ptFirstAnchor.X, ptFirstAnchor.Y, 0.1);
                            tempDimHorizontal.ExtLine2 = new Point3D(ptLastAnchor.X, ptLastAnchor.Y, 0.1);
                            tempDimHorizontal.ArrowheadSize = nDimArrowHeadSize;
                            tempDimHorizontal.TextOverride = tempDimHorizontal.Distance.ToString();

                            m_listAnchorDimsAlongX.Add(tempDimHorizontal);

                            // Every anchor whose X exactly equals the left endpoint's X is
                            // attached to the dimension as its left column, and those matching the
                            // right endpoint form its right column. The match uses exact
                            // floating-point equality.
                            foreach (AnchorPoint pointOnColLeft in m_listAnchorPoints)
                            {
                                if (pointOnColLeft.X == ptFirstAnchor.X)
                                {
                                    tempDimHorizontal.m_listLeftColAnchorPoints.Add(pointOnColLeft);
                                }
                            }
                            foreach (AnchorPoint pointOnColRight in m_listAnchorPoints)
                            {
                                if (pointOnColRight.X == ptLastAnchor.X)
                                {
                                    tempDimHorizontal.m_listRightColAnchorPoints.Add(pointOnColRight);
                                }
                            }

                        }

                        // Vertical dimensions are built the same way, from consecutive last-column
                        // points.
                        for (int nCount = 0; nCount < listLastColPoints.Count - 1; nCount++)
                        {
                            //Evaluate the anchor last column point to show as vertical dimensions on view port
                            ptLocn = new AnchorPoint(m_nBasePlateSize + m_nDimLineOffsete, m_nBasePlateSize + m_nDimLineOffsete, 0.0);
                            ptFirstAnchor = listLastColPoints[nCount];
                            // As with the first-row loop, each point is paired with its neighbour,
                            // so every row gap gets a vertical dimension.
                            ptLastAnchor = listLastColPoints[nCount + 1];

                            MatrixDimVertical tempDimVertical = new MatrixDimVertical(plane, ptFirstAnchor, ptLastAnchor, ptLocn, nDimTextSize);
                            // Here the extension lines start at the second point and end at the
                            // first, the reverse of the horizontal case.
                            tempDimVertical.ExtLine1 = new AnchorPoint(ptLastAnchor.X, ptLastAnchor.Y, 0.1);
                            tempDimVertical.ExtLine2 = new AnchorPoint(ptFirstAnchor.X, ptFirstAnchor.Y, 0.1);
                            tempDimVertical.ArrowheadSize = nDimArrowHeadSize;
                            // The dimension line is placed at X = m_nAnchorPlateSize - 25,
                            // mirroring the horizontal placement.
                            tempDimVertical.DimLinePosition = new AnchorPoint(m_nAnchorPlateSize - 25, 0, 20);

                            tempDimVertical.TextOverride = tempDimVertical.Distance.ToString();

                            m_listAnchorDimsAlongY.Add(tempDimVertical);

                            // Rows are collected by exact Y match: points level with the first
                            // endpoint go to the upper list, and those level with the second go to
                            // the lower list.
                            foreach (AnchorPoint pointOnRowUp in m_listAnchorPoints)
                            {
                                if (pointOnRowUp.Y == ptFirstAnchor.Y)
                                {
                                    tempDimVertical.m_listUpperRowAnchorPoints.Add(pointOnRowUp);
                                }
                            }
                            foreach (AnchorPoint pointOnRowDn in m_listAnchorPoints)
                            {
                                if (pointOnRowDn.Y == ptLastAnchor.Y)
                                {
                                    tempDimVertical.m_listLowerRowAnchorPoints.Add(pointOnRowDn);
                                }
                            }


                        }

                        // The column mapping is built from the dimensions just created, before any
                        // of them is added back to the scene.
                        GenerateHorizontalMatrixDimToColumnsMapping();

                        for (int nVer = 0; nVer < m_listAnchorDimsAlongX.Count; nVer++)
                        {
                            AddEntity(m_listAnchorDimsAlongX[nVer], 0, Constants.color_Dimension, 0.03);
                        }

                        for (int nHor = 0; nHor < m_listAnchorDimsAlongY.Count; nHor++)
                        {
                            AddEntity(m_listAnchorDimsAlongY[nHor], 0, Constants.color_Dimension, 0.03);
                        }
                    }
                }
                else if (m_ePatternType == estandardPatternType.Circular)
                {
                    // The radius dimension needs at least one anchor and the circular grid. bShow
                    // has no effect on this branch.
                    if (m_listAnchorPoints.Count != 0)
                    {
                        if (m_cirPatternGrid != null)
                        {
                            // The radius runs from the grid center to the first anchor in the
                            // list. The point (0, m_dCircPatternRad) is passed to the constructor,
                            // and the dimension line is then set to the center.
                            AnchorPoint ptFirstAnchorPoint = new AnchorPoint(0, m_dCircPatternRad, 0);
                            AnchorPoint ptCenterLocn = new AnchorPoint(m_cirPatternGrid.Center);
                            AnchorPoint ptFirstAnchor = m_listAnchorPoints[0];
                            m_dimCircAnchorRadius = new MatrixDimHorizontal(plane, ptCenterLocn, ptFirstAnchor, ptFirstAnchorPoint, nDimTextSize);

                            m_dimCircAnchorRadius.DimLinePosition = ptCenterLocn;

                            AddEntity(m_dimCircAnchorRadius, 0, Constants.color_Dimension, 0.03);
                        }
                    }
                }
            }
            catch (EyeshotMemoryLeakException ex)
            {
                applicationLogger.ErrorAsync("EyeshotMemoryLeakException in function ShowMatrixDimensions: ", ex);
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("EyeshotException in function ShowMatrixDimensions: ", ex);
            }
            catch (OutOfMemoryException ex)
            {
                applicationLogger.ErrorAsync("OutOfMemoryException in function ShowMatrixDimensions: ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function ShowMatrixDimensions : ", ex);
            }
        }//end of func

        /// <summary>
        /// Decides whether the matrix overlays stay visible by comparing m_listAnchorPoints with
        /// m_listMatrixAnchorPoints. Hole lines and matrix dimensions are then shown or hidden
        /// together.
        /// </summary>
        private void ShowMatrixData()
        {
            try
            {

                // A change in count counts as a mismatch at once, with no per-point check.
                if (m_listAnchorPoints.Count != m_listMatrixAnchorPoints.Count)
                {
                    UpdateHoleLinesOnViewPort(false);
                    ShowMatrixDimensions(false);
                    return;
                }

                for (int nCount = 0; nCount < m_listAnchorPoints.Count; nCount++)
                {
                    // A point that differs at the same index is searched for across the whole
                    // matrix list, so the same points in another order still count as a match. A
                    // single point with no match hides everything.
                    if (m_listAnchorPoints[nCount] != m_listMatrixAnchorPoints[nCount])
                    {
                        if (m_listMatrixAnchorPoints.FindIndex(a => a == m_listAnchorPoints[nCount]) == -1)
                        {
                            UpdateHoleLinesOnViewPort(false);
                            ShowMatrixDimensions(false);
                            return;
                        }
                    }
                }

                // Reached only when every point was found, so hole lines and matrix dimensions are
                // both shown.
                UpdateHoleLinesOnViewPort(true);
                ShowMatrixDimensions(true);
            }
            catch (EyeshotMemoryLeakException ex)
            {
                applicationLogger.ErrorAsync("EyeshotMemoryLeakException in function ShowMatrixData: ", ex);
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("EyeshotException in function ShowMatrixData: ", ex);
            }
            catch (OutOfMemoryException ex)
            {
                applicationLogger.ErrorAsync("OutOfMemoryException in function ShowMatrixData: ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function ShowMatrixData : ", ex);
            }
        }

    }

}
