/*
 * Helpers for the CMU wall layout's 3D view: moving the anchor group, remapping base-plate points
 * onto the chosen wall face, keeping paired edge distances in step, computing the default edge
 * value, validating edges, trimming wall blocks and clearing the viewport. The selected fixture
 * location sets the axis pair every helper works in: Top uses X/Y, Side uses X/Z and End uses Y/Z.
 * An offset request flows from GenerateOffsetRectHolePattern into TranslateAnchors, which shifts
 * TempAnchorPointsList in place and then calls FindAnchorMinMaxPoints and GraphicalObjectRenderer.
 * The helpers share class state such as TempAnchorPointsList, the eccentricity fields, the
 * wallBlock entity list and the global 3D error list.
 */
using DevExpress.Xpf.Docking;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View;
using System;
using System.Collections.Generic;
using System.Linq;
using devDept;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using BusinessObjectLogging = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry;
using CMUWallObjects = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using Control = System.Windows.Controls.Control;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.ViewModel;
using DALRONO.TORMEREX.UIPresentation.ViewModels;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    using E_LayoutPattern = CMUWallLookupTableColumns.InstallationLayout;
    /// <summary>
    /// Interaction logic for CMUWall_Layout.xaml
    /// </summary>
    public partial class CMUWall_Layout : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Removes every linear dimension whose text starts with the given prefix from the viewport
        /// and, if present, from GraphicalEntityList. Dimensions with null text are kept.
        /// </summary>
        private void RemoveDimensionsByPrefix(string prefix)
        {
            // ToList takes a snapshot, so the loop below can remove items from the same Entities
            // collection without changing it while it is being enumerated.
            var dimsToRemove = ViewportLayout_CMUWall.Entities.OfType<LinearDim>()
                                  .Where(d => d.Text != null && d.Text.StartsWith(prefix))
                                  .ToList();

            foreach (var dim in dimsToRemove)
            {
                // Each dimension is disposed before it is removed, so nothing is left holding it
                // once it leaves both collections.
                dim.Dispose();
                ViewportLayout_CMUWall.Entities.Remove(dim);
                GraphicalEntityList?.Remove(dim);
            }
        }
        /// <summary>
        /// Takes absolute offsets from the anchor group's reference position and turns them into a
        /// relative move from the current eccentricity. The stored eccentricity is updated only
        /// when the move succeeds. Failures are logged and not rethrown.
        /// </summary>
        private void GenerateOffsetRectHolePattern(double dOffsetX, double dOffsetY)
        {
            try
            {
                var dOffsetValueX = dOffsetX;
                var dOffsetValueY = dOffsetY;
                // Every branch here works out to dOffsetX - m_dXEccentricity. For example,
                // eccentricity 2 and offset 5 give 3, offset -1 gives -3, and offset 0 gives -2.
                // When the eccentricity is 0 and the offset is nonzero, no branch matches and the
                // initial value dOffsetX is the same difference. The Y block below follows the
                // same rule.
                if (dOffsetX == 0)
                {
                    dOffsetValueX = -m_dXEccentricity;
                }
                else if (dOffsetX > 0 && m_dXEccentricity > 0)
                {
                    dOffsetValueX = dOffsetX > m_dXEccentricity
                        ? dOffsetX - m_dXEccentricity
                        : -(m_dXEccentricity - dOffsetX);
                }
                else if (dOffsetX < 0 && m_dXEccentricity < 0)
                {
                    dOffsetValueX = dOffsetX > m_dXEccentricity
                        ? dOffsetX - m_dXEccentricity
                        : -(m_dXEccentricity - dOffsetX);
                }
                else if (dOffsetX < 0 && m_dXEccentricity > 0)
                {
                    dOffsetValueX = -(Math.Abs(dOffsetX) + m_dXEccentricity);
                }
                else if (dOffsetX > 0 && m_dXEccentricity < 0)
                {
                    dOffsetValueX = dOffsetX + Math.Abs(m_dXEccentricity);
                }

                if (dOffsetY == 0)
                {
                    dOffsetValueY = -m_dYEccentricity;
                }
                else if (dOffsetY > 0 && m_dYEccentricity > 0)
                {
                    dOffsetValueY = dOffsetY > m_dYEccentricity
                        ? dOffsetY - m_dYEccentricity
                        : -(m_dYEccentricity - dOffsetY);
                }
                else if (dOffsetY < 0 && m_dYEccentricity < 0)
                {
                    dOffsetValueY = dOffsetY > m_dYEccentricity
                        ? dOffsetY - m_dYEccentricity
                        : -(m_dYEccentricity - dOffsetY);
                }
                else if (dOffsetY < 0 && m_dYEccentricity > 0)
                {
                    dOffsetValueY = -(Math.Abs(dOffsetY) + m_dYEccentricity);
                }
                else if (dOffsetY > 0 && m_dYEccentricity < 0)
                {
                    dOffsetValueY = dOffsetY + Math.Abs(m_dYEccentricity);
                }
                // The eccentricity takes the new absolute offsets only after TranslateAnchors
                // reports success. If the translation fails, the next call still measures its
                // delta from the old position.
                if (TranslateAnchors(dOffsetValueX, dOffsetValueY))
                {
                    // The new absolute values are stored rather than the delta, so a repeated call
                    // with the same offsets produces a zero move.
                    m_dXEccentricity = dOffsetX;
                    m_dYEccentricity = dOffsetY;
                }
            }
            catch (EyeshotException ex)
            {
                // The exception is logged and swallowed, so the caller sees no failure and the
                // eccentricity stays unchanged.
                applicationLogger.ErrorAsync("Anchor Editor : EyeshotException in function GenerateOffsetRectHolePattern: ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function GenerateOffsetRectHolePattern:", ex);
            }
        }

        /// <summary>
        /// Shifts every point in TempAnchorPointsList in place by (dX, dY) in the plane of the
        /// selected fixture face, then recomputes the anchor extents and redraws. It returns true
        /// on success and false when any exception is logged. A fixture location other than Top,
        /// Side or End moves nothing but still recomputes and redraws.
        /// </summary>
        public bool TranslateAnchors(double dX, double dY)
        {
            try
            {
                List<DALRONO.TORMEREX.Shared.AnchorPoint> movableAnchorPoints = [];
                // The overlap cache is emptied on each call, before any point moves.
                _anchorOverlapCache.Clear();
                for (int i = 0; i != TempAnchorPointsList.Count; i++)
                {
                    movableAnchorPoints.Add(new DALRONO.TORMEREX.Shared.AnchorPoint(TempAnchorPointsList[i].X, TempAnchorPointsList[i].Y, TempAnchorPointsList[i].Z, false, false));
                }
                // Axis mapping: on Top, dX goes to X and dY to Y. On Side, dX goes to X and dY to
                // Z. On End, dX goes to Y and dY to Z. GetCentroidOfAnchorGroup uses the same
                // pairs.
                if (_valuesTo3D.SelectedFixtureLocation.Value == (int)EnumFixtureLocation.Top)
                {
                    for (int ptIndex = 0; ptIndex != movableAnchorPoints.Count; ptIndex++)
                    {
                        movableAnchorPoints[ptIndex].X += dX;
                        movableAnchorPoints[ptIndex].Y += dY;
                    }
                    for (int iListEditPtsIndex = 0; iListEditPtsIndex != TempAnchorPointsList.Count; iListEditPtsIndex++)
                    {
                        TempAnchorPointsList[iListEditPtsIndex].X += dX;
                        TempAnchorPointsList[iListEditPtsIndex].Y += dY;
                    }
                }
                else if (_valuesTo3D.SelectedFixtureLocation.Value == (int)EnumFixtureLocation.Side)
                {
                    for (int ptIndex = 0; ptIndex != movableAnchorPoints.Count; ptIndex++)
                    {
                        movableAnchorPoints[ptIndex].X += dX;
                        movableAnchorPoints[ptIndex].Z += dY;
                    }
                    for (int iListEditPtsIndex = 0; iListEditPtsIndex != TempAnchorPointsList.Count; iListEditPtsIndex++)
                    {
                        TempAnchorPointsList[iListEditPtsIndex].X += dX;
                        TempAnchorPointsList[iListEditPtsIndex].Z += dY;
                    }
                }
                else if (_valuesTo3D.SelectedFixtureLocation.Value == (int)EnumFixtureLocation.End)
                {
                    for (int ptIndex = 0; ptIndex != movableAnchorPoints.Count; ptIndex++)
                    {
                        movableAnchorPoints[ptIndex].Y += dX;
                        movableAnchorPoints[ptIndex].Z += dY;
                    }
                    for (int iListEditPtsIndex = 0; iListEditPtsIndex != TempAnchorPointsList.Count; iListEditPtsIndex++)
                    {
                        TempAnchorPointsList[iListEditPtsIndex].Y += dX;
                        TempAnchorPointsList[iListEditPtsIndex].Z += dY;
                    }
                }
                // Extents are recomputed from the moved points before rendering, so the renderer
                // and any later dimension code work from the new positions.
                FindAnchorMinMaxPoints();
                GraphicalObjectRenderer(TempAnchorPointsList);
                return true;
            }
            catch (EyeshotMemoryLeakException ex)
            {
                // Each failure path logs and returns false. GenerateOffsetRectHolePattern relies
                // on this to keep its eccentricity unchanged.
                applicationLogger.ErrorAsync("EyeshotMemoryLeakException in function TranslateAnchors: ", ex);
                return false;
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("EyeshotException in function TranslateAnchors: ", ex);
                return false;
            }
            catch (OutOfMemoryException ex)
            {
                // System out of memory
                applicationLogger.ErrorAsync("OutOfMemoryException in function TranslateAnchors: ", ex);
                return false;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function TranslateAnchors : ", ex);
                return false;
            }
        }
        /// <summary>
        /// Flattens base-plate outline points into the plane of the chosen fixture face. It first
        /// picks two in-plane coordinates for each point, then places them on that face. Unknown
        /// location values add nothing. On an exception the points mapped so far are returned.
        /// </summary>
        public List<devDept.Geometry.Point3D> ReMapBPPoints(List<devDept.Geometry.Point3D> BPPoints, FixtureLocation location)
        {
            List<devDept.Geometry.Point3D> blockAdjustedPoints = [];
            try
            {
                // The orientation is declared outside the loop and is not reset for each point.
                // Once a point sets 2 or 3, later points that match neither test keep that value.
                // Orientation 1 reads (X, Z), 2 reads (X, Y) and 3 reads (Y, Z).
                var lPlateOrientation = 1;
                foreach (var point in BPPoints)
                {
                    // Orientation 2 applies to a point with positive X and Y and zero Z.
                    // Orientation 3 applies to a point with zero X and positive Y and Z.
                    if (point.X > 0 && point.Y > 0 && point.Z == 0)
                    {
                        lPlateOrientation = 2;
                    }
                    else if (point.X == 0 && point.Y > 0 && point.Z > 0)
                    {
                        lPlateOrientation = 3;
                    }
                    // Side places (u, v) at (u, -BPThickness, v), so the plate sits BPThickness in
                    // front of the face. Top gives (u, v, 0) and End gives (0, u, v). For example,
                    // (3, 4, 0) is orientation 2, so Top gives (3, 4, 0) and Side gives (3,
                    // -BPThickness, 4).
                    switch (location.Value)
                    {
                        case (int)EnumFixtureLocation.Side:
                            switch (lPlateOrientation)
                            {
                                case 1:
                                    blockAdjustedPoints.Add(new devDept.Geometry.Point3D(point.X, -BPThickness, point.Z));
                                    break;
                                case 2:
                                    blockAdjustedPoints.Add(new devDept.Geometry.Point3D(point.X, -BPThickness, point.Y));
                                    break;
                                case 3:
                                    blockAdjustedPoints.Add(new devDept.Geometry.Point3D(point.Y, -BPThickness, point.Z));
                                    break;
                            }
                            break;
                        case (int)EnumFixtureLocation.Top:
                            switch (lPlateOrientation)
                            {
                                case 1:
                                    blockAdjustedPoints.Add(new devDept.Geometry.Point3D(point.X, point.Z, 0.0));
                                    break;
                                case 2:
                                    blockAdjustedPoints.Add(new devDept.Geometry.Point3D(point.X, point.Y, 0.0));
                                    break;
                                case 3:
                                    blockAdjustedPoints.Add(new devDept.Geometry.Point3D(point.Y, point.Z, 0.0));
                                    break;
                            }
                            break;
                        case (int)EnumFixtureLocation.End:
                            switch (lPlateOrientation)
                            {
                                case 1:
                                    blockAdjustedPoints.Add(new devDept.Geometry.Point3D(0.0, point.X, point.Z));
                                    break;
                                case 2:
                                    blockAdjustedPoints.Add(new devDept.Geometry.Point3D(0.0, point.X, point.Y));
                                    break;
                                case 3:
                                    blockAdjustedPoints.Add(new devDept.Geometry.Point3D(0.0, point.Y, point.Z));
                                    break;
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // A null list or a null location also ends up here. The caller then gets an empty
                // or partial list instead of an exception.
                applicationLogger.ErrorAsync("Exception in function ReMapBPPoints : ", ex);
            }
            return blockAdjustedPoints;
        }

        /// <summary>
        /// Decides whether an edit to one edge distance (CXPlus, CXMinus, CYPlus or CYMinus) lets
        /// the base plate move. It sets IsBasePlateMove and Isedgecyplus as side effects and
        /// returns IsBasePlateMove. Any other property name leaves the edge at TBD.
        /// </summary>
        private bool CheckForBasePlatePosition(string PropertyName)
        {
            EDGE EdgeValues = EDGE.TBD;
            switch (PropertyName)
            {
                case "CYPlus":
                    EdgeValues = EDGE.CYP;
                    break;
                case "CXPlus":
                    EdgeValues = EDGE.CXP;
                    break;
                case "CYMinus":
                    EdgeValues = EDGE.CYM;
                    break;
                case "CXMinus":
                    EdgeValues = EDGE.CXM;
                    break;
            }
            // Reset on every call, so any path that does not set it reports false. This includes
            // Anchor_under_LCR on the Side face and any unrecognised property name.
            IsBasePlateMove = false;
            double BPPosition;
            // For plain anchors, any recognised edge allows the move. Isedgecyplus is true for the
            // two Plus edges and false for the two Minus edges.
            if (_valuesTo3D.SelectedFixtureType.Value == (int)EnumFixtureType.Anchor)
            {
                switch (EdgeValues)
                {
                    case EDGE.CXP:
                        BPPosition = DefaultEdgeVal + (DefaultEdgeVal - EdgeCxPlusValue);
                        IsBasePlateMove = true;
                        Isedgecyplus = true;
                        break;
                    case EDGE.CXM:
                        BPPosition = DefaultEdgeVal + (DefaultEdgeVal - EdgeCxMinusValue);
                        IsBasePlateMove = true;
                        Isedgecyplus = false;
                        break;
                    case EDGE.CYP:
                        BPPosition = DefaultEdgeVal + (DefaultEdgeVal - EdgeCyPlusValue);
                        IsBasePlateMove = true;
                        Isedgecyplus = true;
                        break;
                    case EDGE.CYM:
                        BPPosition = DefaultEdgeVal + (DefaultEdgeVal - EdgeCyMinusValue);
                        IsBasePlateMove = true;
                        Isedgecyplus = false;
                        break;
                    default:
                        break;
                }
            }
            // Under LCR on the Top or End face, the opposite edge is recomputed so that each Plus
            // and Minus pair adds up to BlockW. Both the CX and CY pairs use BlockW.
            if (_valuesTo3D.SelectedFixtureType.Value == (int)EnumFixtureType.Anchor_under_LCR)
            {
                if (_valuesTo3D.SelectedFixtureLocation.Value == (int)EnumFixtureLocation.Top
                || _valuesTo3D.SelectedFixtureLocation.Value == (int)EnumFixtureLocation.End)
                {
                    if (PropertyName == "CYPlus")
                    {
                        // The second test always holds, because value + (BlockW - value) equals
                        // BlockW. In effect the mirror runs only when the edited value is below
                        // BlockW. For example, BlockW 7.625 and CYPlus 3 set CYMinus to 4.625 and
                        // push it to the controls.
                        var lSumOfValues = BlockW - EdgeCyPlusValue;
                        if (lSumOfValues > 0 && EdgeCyPlusValue + lSumOfValues <= BlockW)
                        {
                            EdgeCyMinusValue = BlockW - EdgeCyPlusValue;
                            TriggerValueChangeFromGeometryToControls(Constants.Const_EdgeCYMinus, EdgeCyMinusValue, true, false);
                        }
                    }
                    else if (PropertyName == "CYMinus")
                    {
                        var lSumOfValues = BlockW - EdgeCyMinusValue;
                        if (lSumOfValues > 0 && EdgeCyMinusValue + lSumOfValues <= BlockW)
                        {
                            EdgeCyPlusValue = BlockW - EdgeCyMinusValue;
                            TriggerValueChangeFromGeometryToControls(Constants.Const_EdgeCYPlus, EdgeCyPlusValue, true, false);
                        }
                    }
                    if (PropertyName == "CXPlus")
                    {
                        var lSumOfValues = BlockW - EdgeCxPlusValue;
                        if (lSumOfValues > 0 && EdgeCxPlusValue + lSumOfValues <= BlockW)
                        {
                            EdgeCxMinusValue = BlockW - EdgeCxPlusValue;
                            TriggerValueChangeFromGeometryToControls(Constants.Const_EdgeCXMinus, EdgeCxMinusValue, true, false);
                        }
                    }
                    else if (PropertyName == "CXMinus")
                    {
                        var lSumOfValues = BlockW - EdgeCxMinusValue;
                        if (lSumOfValues > 0 && EdgeCxMinusValue + lSumOfValues <= BlockW)
                        {
                            EdgeCxPlusValue = BlockW - EdgeCxMinusValue;
                            TriggerValueChangeFromGeometryToControls(Constants.Const_EdgeCXPlus, EdgeCxPlusValue, true, false);
                        }
                    }
                    // The move is allowed only when both values of the edited pair lie in [0,
                    // BlockW]. Any name that is not a CY name is checked against the CX pair.
                    IsBasePlateMove = PropertyName is "CYPlus" or "CYMinus"
                        ? (EdgeCyPlusValue >= 0 && EdgeCyPlusValue <= BlockW) && (EdgeCyMinusValue >= 0 && EdgeCyMinusValue <= BlockW)
                        : (EdgeCxPlusValue >= 0 && EdgeCxPlusValue <= BlockW) && (EdgeCxMinusValue >= 0 && EdgeCxMinusValue <= BlockW);
                    Isedgecyplus = PropertyName is "CYPlus" || PropertyName is "CXPlus" ? true : false;
                }
            }
            return IsBasePlateMove;
        }
        /// <summary>
        /// Empties the viewport and the wallBlock entity list. Each entity is disposed before its
        /// list is cleared, because after Clear no list refers to it any more.
        /// </summary>
        private void ClearEntities()
        {
            if (ViewportLayout_CMUWall.Entities != null && ViewportLayout_CMUWall.Entities.Count > 0)
            {
                foreach (var entity in ViewportLayout_CMUWall?.Entities)
                {
                    entity.Dispose();
                }
                ViewportLayout_CMUWall?.Entities.Clear();
            }
            if (wallBlock.Entities?.Count > 0)
            {
                foreach (var entity in wallBlock.Entities)
                {
                    entity.Dispose();
                }
                wallBlock.Entities.Clear();
            }
        }
        /// <summary>
        /// Applies one edge check to the shared 3D error list, and only when isInfinity is true.
        /// Otherwise the list and isValid stay as they are, including any key an earlier check
        /// added.
        /// </summary>
        private void ValidateEdge(bool isInfinity, double wallValue, double bpValue, string errorKey, bool wallMustBeGreaterThanBP, ref bool isValid)
        {
            if (isInfinity)
            {
                // For example, wall 10 against plate 12 fails when the wall must be greater (10 >=
                // 12 is false) and passes when it must be smaller.
                bool condition = wallMustBeGreaterThanBP
                    ? wallValue >= bpValue
                    : wallValue <= bpValue;

                if (!condition)
                {
                    // The key is added only if absent, so repeated failures keep exactly one
                    // entry.
                    if (Globals.Default.ErrorList3D != null && !Globals.Default.ErrorList3D.Contains(errorKey))
                        Globals.Default.ErrorList3D.Add(errorKey);

                    // isValid is only ever set to false, never back to true. A caller can pass the
                    // same flag through several edge checks and get their combined result.
                    isValid = false;
                }
                else
                {
                    // A passing check removes its own key, so a corrected edge clears the error it
                    // raised before.
                    if (Globals.Default.ErrorList3D != null && Globals.Default.ErrorList3D.Contains(errorKey))
                        Globals.Default.ErrorList3D.Remove(errorKey);
                }
            }
        }
        /// <summary>
        /// Sets DefaultEdgeVal for the Top and End faces and leaves it unchanged on Side. Three
        /// steps run in order and each may overwrite the one before, so the last rule that applies
        /// wins.
        /// </summary>
        private void SetDefaultEdge()
        {
            if (_valuesTo3D.SelectedFixtureLocation?.Value != (int)EnumFixtureLocation.Side)
            {
                double masonryUnitSizeWidth = _valuesTo3D.SelectedMasonryUnitSize.Width;
                var lAnchorSpacing = GetAnchorSpacing();
                // Base value: half the unit width minus the anchor spacing. For example, width
                // 7.625 and spacing 2 give 1.8125.
                DefaultEdgeVal = (masonryUnitSizeWidth / 2) - lAnchorSpacing;
                // For a single anchor, or for Top layouts with one row of one or two columns or
                // two rows of two columns, and with the anchors at rotation 0, 180 or 360, the
                // edge becomes half the unit width, rounded to four decimals.
                if (CMUWallObjects.MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.Value == (int)E_LayoutPattern.OneRowOneCol ||
                    (_valuesTo3D.SelectedFixtureLocation.Value == (int)EnumFixtureLocation.Top &&
                    (CMUWallObjects.MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.Value == (int)E_LayoutPattern.OneRowTwoCols || CMUWallObjects.MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.Value == (int)E_LayoutPattern.TwoRowsTwoCols ||
                    (IsCustomAnchorLayout && CMUWallObjects.MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfRows == 1 && CMUWallObjects.MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols == 1) ||
                    (IsCustomAnchorLayout && CMUWallObjects.MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfRows == 1 && CMUWallObjects.MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols == 2)))
                    && (_valuesTo3D.AnchorRotation == 0 || _valuesTo3D.AnchorRotation == 180 || _valuesTo3D.AnchorRotation == 360))
                {
                    DefaultEdgeVal = Math.Round((_valuesTo3D.SelectedMasonryUnitSize.Width / 2), 4);
                }
                // For multi-column custom layouts, or standard layouts whose spacing dimension
                // differs from 5 * ScaleFactor, the measured CxMinus dimension replaces both
                // earlier values.
                if ((IsCustomAnchorLayout && CMUWallObjects.MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols > 1) || (!IsCustomAnchorLayout && AnchorSpacingDimValue != 5 * ScaleFactor))
                {
                    var dic = GetDimvaluesForEndTop();
                    // GetDimvaluesForEndTop adds the CxMinus key only for the End and Top faces.
                    // This lookup depends on the location being one of those two.
                    DefaultEdgeVal = dic["CxMinus"];
                }
            }
        }
        /// <summary>
        /// Measures the CxMinus edge distance by building a temporary LinearDim on the End or Top
        /// face and reading its Distance. The dimension is not added to the viewport.
        /// </summary>
        private Dictionary<string, double> GetDimvaluesForEndTop()
        {
            Dictionary<string, double> dict = [];
            devDept.Geometry.Plane horizontal;
            if (_valuesTo3D.SelectedFixtureLocation.Value == (int)EnumFixtureLocation.End)
            {
                horizontal = devDept.Geometry.Plane.YZ;
                // When wallRef is null, the anchor's maximum point stands in for the wall's
                // extents.
                double wallMaxX = wallRef != null ? wallRef.BoxMax.X : AnchorMaxXPoint.X;
                // Both measured points sit at X = wall max X + BPThickness. The first point is at
                // Y = AnchorXMinDistance + BlockW / 2 and the second at Y = 0, and the third point
                // only places the dimension line above them.
                LinearDim ld1 = new LinearDim(horizontal, new devDept.Geometry.Point3D(wallMaxX + BPThickness, AnchorXMinDistance + (BlockW / 2), AnchorMaxXPoint.Z), new devDept.Geometry.Point3D(wallMaxX + BPThickness, 0, wallRef != null ? wallRef.BoxMax.Z : AnchorMaxXPoint.Z), new devDept.Geometry.Point3D(wallMaxX + BPThickness, (AnchorXMinDistance + (BlockW / 2)) / 2, wallRef != null ? wallRef.BoxMax.Z + (6 * ScaleFactor) : AnchorMaxXPoint.Z + (4 * ScaleFactor)), 0.3 * ScaleFactor);
                dict.Add("CxMinus", ld1.Distance);
            }
            else if (_valuesTo3D.SelectedFixtureLocation.Value == (int)EnumFixtureLocation.Top)
            {
                horizontal = devDept.Geometry.Plane.YX;
                double wallMaxZ = wallRef != null ? wallRef.BoxMax.Z : AnchorMaxXPoint.Z;
                // On Top, the first point's X takes the sign of EccentricityX, with zero counted
                // as negative. The second point sits at the wall's minimum X and at Y equal to the
                // unit width, both at the plate's top Z.
                LinearDim ld1 = new LinearDim(
                    horizontal,
                new devDept.Geometry.Point3D((_valuesTo3D.EccentricityX <= 0d ? -AnchorXMinDistance : AnchorXMinDistance), AnchorYMaxDistance + (_valuesTo3D.SelectedMasonryUnitSize.Width / 2), wallMaxZ + BPThickness),
                new devDept.Geometry.Point3D(wallRef != null ? wallRef.BoxMin.X : -(AnchorMaxXPoint.X + BPThickness - 0.5 * ScaleFactor), _valuesTo3D.SelectedMasonryUnitSize.Width, wallMaxZ + BPThickness),
                new devDept.Geometry.Point3D(wallRef != null ? wallRef.BoxMin.X - (3 * ScaleFactor) : -(AnchorMaxXPoint.X + BPThickness + (2 * ScaleFactor)), (AnchorYMaxDistance + (_valuesTo3D.SelectedMasonryUnitSize.Width / 2) + _valuesTo3D.SelectedMasonryUnitSize.Width) / 2, wallMaxZ + BPThickness),
                0.3 * ScaleFactor);
                dict.Add("CxMinus", ld1.Distance);
            }
            return dict;
        }
        /// <summary>
        /// Clips one wall solid against a box sized from the anchor-area distances and adds the
        /// resulting pieces to wallBlock. The source solid is not disposed here. If any box
        /// dimension is not positive, nothing is added for this block.
        /// </summary>
        private void BlockTrimAndAdd(int structure, Solid block, bool isTopCourse)
        {
            // X extent past the origin is capped at 16 * ScaleFactor. The vertical extent past the
            // origin is capped at half a block plus one joint.
            var offsetXDimLimit = Math.Min(BMXMaxDistance, 16 * ScaleFactor);
            var offsetYDimLimit = Math.Min(BMYMaxDistance, BlockH / 2 + JointH);
            double w = 0, h = 0, d = 0;
            double posX = 0, posY = 0, posZ = 0;
            // A null BoxMin makes these comparisons false, so the block is treated as lying on the
            // positive side.
            bool isXNegative = block.BoxMin?.X < 0;
            bool isZNegative = block.BoxMin?.Z < 0;
            bool isGroutxD = block.LineTypeName == "grout";
            double fOffsetToSubstractFromDim = 0;
            // Grout in the top course is cut at the centre of the highest course that lies under
            // BMYMaxDistance, and this offset shortens the box depth to that point.
            if (isGroutxD && isTopCourse)
            {
                double courseUnitplusJoint = BlockH + JointH;
                int numCourses = (int)Math.Ceiling(BMYMaxDistance / courseUnitplusJoint);
                // Worked example: BlockH 7.625, JointH 0.375 and BMYMaxDistance 20 give a course
                // height of 8 and 3 courses. 24 - 3.8125 is not below 20, so course index 2 is
                // used. Its centre is 19.8125, which gives an offset of 0.1875. With
                // BMYMaxDistance 24 the centre would be 27.8125, clamped to 24, so the offset is
                // 0.
                double topCourseCalculatedCentre = numCourses * courseUnitplusJoint - (BlockH / 2) < BMYMaxDistance ? numCourses : numCourses - 1;
                double topCourseCentre = topCourseCalculatedCentre * courseUnitplusJoint + (BlockH / 2);
                topCourseCentre = Math.Min(topCourseCentre, BMYMaxDistance);

                fOffsetToSubstractFromDim = BMYMaxDistance - topCourseCentre;
            }
            // Structure 2 keeps the box on positive X from 0 to BMXMaxDistance, and 3 keeps it on
            // negative X from -BMXMinDistance to 0. Any other value spans from -BMXMinDistance to
            // +offsetXDimLimit when the block reaches negative X, otherwise from 0 to
            // BMXMaxDistance.
            switch (structure)
            {
                default:
                    w = isXNegative ? BMXMinDistance + offsetXDimLimit : BMXMaxDistance;
                    // In all cases Y runs from 0 to BlockW + JointH. Z starts at -BMYMinDistance
                    // when the block reaches negative Z, otherwise at 0.
                    h = BlockW + JointH;
                    d = (isZNegative) ? (BMYMinDistance + offsetYDimLimit) - fOffsetToSubstractFromDim : BMYMaxDistance - fOffsetToSubstractFromDim;
                    posX = isXNegative ? -BMXMinDistance : 0;
                    posY = 0;
                    posZ = isZNegative ? -BMYMinDistance : 0;
                    break;
                case 2:
                    w = BMXMaxDistance;
                    h = BlockW + JointH;
                    d = (isZNegative) ? (BMYMinDistance + offsetYDimLimit) - fOffsetToSubstractFromDim : BMYMaxDistance - fOffsetToSubstractFromDim;
                    posX = 0;
                    posY = 0;
                    posZ = isZNegative ? -BMYMinDistance : 0;
                    break;
                case 3:
                    w = BMXMinDistance;
                    h = BlockW + JointH;
                    d = (isZNegative) ? (BMYMinDistance + offsetYDimLimit) - fOffsetToSubstractFromDim : BMYMaxDistance - fOffsetToSubstractFromDim;
                    posX = -BMXMinDistance;
                    posY = 0;
                    posZ = isZNegative ? -BMYMinDistance : 0;
                    break;
            }
            if (w > 0 && h > 0 && d > 0)
            {
                // The box is created at the origin and then moved to its start corner. The move is
                // skipped when all offsets are zero.
                var box = Solid.CreateBox(w, h, d);
                if (posX != 0 || posY != 0 || posZ != 0)
                    box.Translate(posX, posY, posZ);

                // Intersection can return several pieces. Each piece takes the source's line type,
                // colour and selectability, so the "grout" line type still marks grout after
                // trimming.
                Solid[] trimmedBlock = devDept.Eyeshot.Entities.Solid.Intersection(block, box, 0);

                if (trimmedBlock != null && trimmedBlock.Length > 0)
                {
                    foreach (var solid in trimmedBlock)
                    {
                        if (solid != null)
                        {
                            solid.LineTypeName = block.LineTypeName;
                            solid.ColorMethod = block.ColorMethod;
                            solid.Color = block.Color;
                            solid.Selectable = block.Selectable;
                            wallBlock.Entities.Add(solid);
                        }
                    }
                }
                // Only the temporary clipping box is disposed here. The trimmed pieces now belong
                // to wallBlock.
                box.Dispose();
            }
        }

        /// <summary>
        /// Moves the mesh by (x, y, courseZ) relative to where it is now, not to an absolute
        /// position. Calling it twice moves it twice. A null mesh is ignored.
        /// </summary>
        private void PlaceGroutMeshAtCourse(Solid groutMesh, double x, double y, double courseZ)
        {
            if (groutMesh != null)
                groutMesh.Translate(x, y, courseZ);
        }

        /// <summary>
        /// Averages the anchor points in the selected face's axis pair and stores the result in
        /// ptAnchorGroupCentroid as well as returning it. A null list clears the field and returns
        /// the origin, and an exception sets both to the origin.
        /// </summary>
        private devDept.Geometry.Point3D GetCentroidOfAnchorGroup()
        {
            try
            {
                if (TempAnchorPointsList != null)
                {
                    // These Top-face averages (X, Y) are replaced below for Side and End. An empty
                    // list divides 0 by 0 and gives NaN coordinates, not an exception.
                    var xCoord = TempAnchorPointsList.Sum(coord => coord.X) / TempAnchorPointsList.Count;
                    var yCoord = TempAnchorPointsList.Sum(coord => coord.Y) / TempAnchorPointsList.Count;
                    switch (_valuesTo3D.SelectedFixtureLocation.Value)
                    {
                        case (int)EnumFixtureLocation.Side:
                            xCoord = TempAnchorPointsList.Sum(coord => coord.X) / TempAnchorPointsList.Count;
                            yCoord = TempAnchorPointsList.Sum(coord => coord.Z) / TempAnchorPointsList.Count;
                            break;
                        case (int)EnumFixtureLocation.End:
                            xCoord = TempAnchorPointsList.Sum(coord => coord.Y) / TempAnchorPointsList.Count;
                            yCoord = TempAnchorPointsList.Sum(coord => coord.Z) / TempAnchorPointsList.Count;
                            break;
                    }
                    // The centroid is a two-coordinate point in the face's own plane, not a world
                    // position.
                    ptAnchorGroupCentroid = new devDept.Geometry.Point3D(xCoord, yCoord);
                }
                else
                {
                    ptAnchorGroupCentroid = null;
                    return new devDept.Geometry.Point3D(0, 0, 0);
                }
            }
            catch (Exception ex)
            {
                // Logged and not rethrown, so callers get the origin and cannot tell it apart from
                // a real centroid at zero.
                applicationLogger.ErrorAsync("Error in function GetCentroidOfAnchorGroup : ", ex);
                ptAnchorGroupCentroid = new devDept.Geometry.Point3D(0, 0, 0);
            }
            return ptAnchorGroupCentroid;
        }
    }
}
