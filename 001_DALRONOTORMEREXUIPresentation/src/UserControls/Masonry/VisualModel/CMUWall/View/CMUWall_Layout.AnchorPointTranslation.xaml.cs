/*
 * Computes where the anchor points of a base-plate fixture sit on a CMU wall in the 3D view,
 * choosing the rule from the fixture type, the fixture location (North, East or West) and the
 * selected anchor pattern. TranslatePoints builds the points into TempAnchorPointsList, either
 * directly or through GenerateAnchorMatrixPoints. Multi-anchor groups are then turned about their
 * centroid by RotateMatrixPoints. The result is copied into AnchorPointList, and
 * FindAnchorMinMaxPoints is called after that. RotateNTranslatePoints works on the same temporary
 * list and hands it back to the caller, and GetPlateCentroid averages a mesh's vertices. Failures
 * are logged and shown in a message box instead of being rethrown.
 */
using devDept;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.Models;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    using pattern = CMUWallLookupTableColumns.MasonryStructure;
    /// <summary>
    /// Interaction logic for CMUWall_Layout.xaml
    /// </summary>
    public partial class CMUWall_Layout
    {
        /// <summary>
        /// This Function translate the Eccentricity, position based anchor points
        /// </summary>
        /// <param name="SelectedPatternTypeName"></param>
        private void TranslatePoints(string SelectedPatternTypeName)
        {
            try
            {
                // The negated base-plate thickness is passed to GenerateAnchorMatrixPoints and
                // used as the out-of-plane coordinate for the single eccentric anchor on the North
                // face.
                double dYTranslateDistance = -(BPThickness);
                Point3D threeDMapXYZ = new Point3D(0, 0, 0);
                // Horizontal edge shots skip the eccentricity and location logic below and always
                // lay out one row of three anchors.
                if (_valuesTo3D.SelectedFixtureType.Value == (int)fixtureType.Horizontal_Edge_Shot_Pattern)
                {
                    TempAnchorPointsList.Clear();
                    string disname = MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern?.Name;
                    double value;
                    // The layout pattern's name is read as a number and used as the anchor
                    // spacing. A null or non-numeric name makes TryParse return false, so no
                    // points are generated and AnchorPointList ends up empty.
                    if (double.TryParse(disname, out value) == true)
                    {
                        double savevalue = !string.IsNullOrEmpty(disname) ? value : 8d * ScaleFactor;
                        // Builds one row by three columns with X spacing from the parsed name and
                        // zero Y spacing. For example, a name of "12" gives three anchors 12 units
                        // apart.
                        GenerateAnchorMatrixPoints(
                            1,
                            3,
                            savevalue,
                            0,
                            dYTranslateDistance,
                            threeDMapXYZ,
                            _valuesTo3D.SelectedFixtureLocation.Value,
                             _valuesTo3D.SelectedMasonryStructure.Value);
                    }
                    // TempAnchorPointsList is the working buffer; AnchorPointList is replaced as a
                    // whole so readers never see a half-built set.
                    AnchorPointList.Clear();
                    AnchorPointList.AddRange(TempAnchorPointsList);
                }
                else
                {
                    // The Z-pattern half height applies only on the East and West faces, where
                    // anchors lie in a vertical plane. Every other case uses zero.
                    double dfix = _valuesTo3D.SelectedFixtureType.Value == (int)fixtureType.Z_Pattern && (_valuesTo3D.SelectedFixtureLocation.Value == (int)fixtureLocation.East || _valuesTo3D.SelectedFixtureLocation.Value == (int)fixtureLocation.West) ? (GetAnchorPatternHalfHeightZ(SelectedPatternTypeName)) : 0;
                   
                    // Falls back to a bottom level derived from EdgeYLevy and half the block
                    // height when no wall entity exists yet.
                    double dwallMinZ = wallRef?.BoxMin.Z ?? -(EdgeYLevy + BlockH / 2);

                    // Vertical offset for Z patterns on East or West. For example, wall bottom -4,
                    // EdgeCyMinusValue 6 and half height 2 give 4; an infinite Cy-minus edge gives
                    // just the half height of 2.
                    double dEdgeCyMinusValue = _valuesTo3D.SelectedFixtureType.Value == (int)fixtureType.Z_Pattern && (_valuesTo3D.SelectedFixtureLocation.Value == (int)fixtureLocation.East || _valuesTo3D.SelectedFixtureLocation.Value == (int)fixtureLocation.West) ? ((IsEdgeCyMinusInfinity ? 0 : dwallMinZ + EdgeCyMinusValue) + dfix) : 0;

                    #region - Eccentricity X & Y Inclusion -

                    //Start : [To 3D Map] Define eccentricity values as per predefined condition for locating fixture in 3D map
                    threeDMapXYZ = new Point3D(_valuesTo3D.EccentricityX, 0, _valuesTo3D.EccentricityY + dEdgeCyMinusValue);
                    // Each face maps the two eccentricities into its own plane. North uses X and Y
                    // with no vertical edge offset, West uses Y and Z, and East and every other
                    // location use X and Z.
                    if (_valuesTo3D.SelectedFixtureLocation.Value == (int)fixtureLocation.North)
                    {
                        threeDMapXYZ = new Point3D(_valuesTo3D.EccentricityX, _valuesTo3D.EccentricityY, 0);
                    }
                    else if (_valuesTo3D.SelectedFixtureLocation.Value == (int)fixtureLocation.West)
                    {
                        threeDMapXYZ = new Point3D(0, _valuesTo3D.EccentricityX, _valuesTo3D.EccentricityY + dEdgeCyMinusValue);
                    }
                    //End : [To 3D Map]


                    #endregion

                    #region - Anchor Patterns - One Matrix / Two Matrix / Two Matrix By One Matrix / Two Matrix By Two Matrix / Custom Anchor Layout -

                    if (SelectedPatternTypeName == Constants.Const_oneMatrix)
                    {
                        // One-matrix layouts hold a single anchor, so the buffer is reset here and
                        // exactly one point is added by whichever branch matches.
                        TempAnchorPointsList.Clear();
                        if (_valuesTo3D.SelectedFixtureType.Value == (int)fixtureType.Z_Pattern && _valuesTo3D.SelectedFixtureLocation.Value == (int)fixtureLocation.East)
                        {
                            double valueofnum = 0;

                            if (_valuesTo3D.SelectedMasonryStructure.Value == (int)pattern.cmuBlock18)
                            {
                                // The sideways shift depends on block type: cmuBlock18 moves
                                // toward minus X by the Cx-plus edge distance, and cmuBlock16
                                // moves toward plus X by the Cx-minus edge distance. An infinite
                                // edge is replaced by 8 units times ScaleFactor, and any other
                                // structure gets no shift.
                                valueofnum = IsEdgeCxPlusInfinity ? -(8d * ScaleFactor) : -EdgeCxPlusValue;
                            }
                            else if (_valuesTo3D.SelectedMasonryStructure.Value == (int)pattern.cmuBlock16)
                            {
                                valueofnum = IsEdgeCxMinusInfinity ? (8d * ScaleFactor) : EdgeCxMinusValue;
                            }
                            else
                                valueofnum = 0;

                            // East Z pattern: the point lies in the X-Z plane, raised by the
                            // Cy-minus edge above the wall bottom and lowered by the bed-joint
                            // offset. The Z-pattern half height is not included here.
                            TempAnchorPointsList.Add(new AnchorPoint(_valuesTo3D.EccentricityX + valueofnum, 0, _valuesTo3D.EccentricityY + (IsEdgeCyMinusInfinity ? 0 : dwallMinZ + EdgeCyMinusValue) - GetBedJointVerticalOffset(), false, false));

                        }
                        else if (_valuesTo3D.SelectedFixtureType.Value == (int)fixtureType.Z_Pattern && _valuesTo3D.SelectedFixtureLocation.Value == (int)fixtureLocation.North)
                        {

                            double valueofnum = 0;

                            if (_valuesTo3D.SelectedMasonryStructure.Value == (int)pattern.cmuBlock18)
                            {
                                valueofnum = IsEdgeCxPlusInfinity ? -(8d * ScaleFactor) : -EdgeCxPlusValue;
                            }
                            else if (_valuesTo3D.SelectedMasonryStructure.Value == (int)pattern.cmuBlock16)
                            {
                                valueofnum = IsEdgeCxMinusInfinity ? (8d * ScaleFactor) : EdgeCxMinusValue;
                            }
                            else
                                valueofnum = 0;

                            // Zero only when both Cy edges equal DefaultEdgeVal. Otherwise, with
                            // BlockW 8 and Isedgecyplus set, a Cy-plus edge of 3 gives 4 - 3 = 1;
                            // without the flag, a Cy-minus edge of 3 gives 3 - 4 = -1.
                            double valueofnum2 = DefaultEdgeVal != EdgeCyPlusValue || DefaultEdgeVal != EdgeCyMinusValue
                                             ? Isedgecyplus ? BlockW / 2 - EdgeCyPlusValue
                                             : BlockW / 2 - (BlockW - EdgeCyMinusValue) : 0;

                            // North Z pattern: the point lies in the plan X-Y plane at zero depth.
                            TempAnchorPointsList.Add(new AnchorPoint(_valuesTo3D.EccentricityX + valueofnum, _valuesTo3D.EccentricityY + valueofnum2,
                                                                     0, false, false));

                        }
                        else if (_valuesTo3D.SelectedFixtureType.Value == (int)fixtureType.Z_Pattern && _valuesTo3D.SelectedFixtureLocation.Value == (int)fixtureLocation.West)
                        {
                            // The West face measures its in-plane offset from the Cx edges, but
                            // the choice of edge is still driven by Isedgecyplus.
                            double valueofnum2 = DefaultEdgeVal != EdgeCxPlusValue || DefaultEdgeVal != EdgeCxMinusValue
                                               ? Isedgecyplus ? BlockW / 2 - EdgeCxPlusValue
                                               : BlockW / 2 - (BlockW - EdgeCxMinusValue) : 0;

                            // West Z pattern: Y carries the horizontal position, and Z takes the
                            // full vertical offset including the half height, less the bed-joint
                            // offset.
                            TempAnchorPointsList.Add(new AnchorPoint(0, _valuesTo3D.EccentricityX + valueofnum2,
                                                                     _valuesTo3D.EccentricityY + dEdgeCyMinusValue - GetBedJointVerticalOffset(), false, false));
                        }
                        else if (_valuesTo3D.SelectedFixtureType.Value == (int)fixtureType.Ecc_Pattern && _valuesTo3D.SelectedFixtureLocation.Value == (int)fixtureLocation.North)
                        {
                            double valueofnum = 0;

                            if (_valuesTo3D.SelectedMasonryStructure.Value == (int)pattern.cmuBlock18)
                            {
                                valueofnum = IsEdgeCxPlusInfinity ? -(8d * ScaleFactor) : -EdgeCxPlusValue;
                            }
                            else if (_valuesTo3D.SelectedMasonryStructure.Value == (int)pattern.cmuBlock16)
                            {
                                valueofnum = IsEdgeCxMinusInfinity ? (8d * ScaleFactor) : EdgeCxMinusValue;
                            }
                            else
                                valueofnum = 0;

                            // Eccentric pattern on North: the eccentricities are not added. Y is
                            // measured from the block centre toward the chosen Cy edge, and the
                            // point sits one plate thickness out of plane.
                            TempAnchorPointsList.Add(new AnchorPoint(valueofnum,
                                                    Isedgecyplus ? BlockW / 2 - EdgeCyPlusValue : -(BlockW / 2 - EdgeCyMinusValue),
                                                    dYTranslateDistance, false, false));

                        }
                        else if (_valuesTo3D.SelectedFixtureType.Value == (int)fixtureType.Ecc_Pattern && _valuesTo3D.SelectedFixtureLocation.Value == (int)fixtureLocation.West && IsBasePlateMove)
                        {
                            // Applies only when IsBasePlateMove is set; otherwise a West eccentric
                            // fixture falls into the general X-Z case below.
                            double valueofnum = (IsEdgeCyMinusInfinity ? 0 : (EdgeCyMinusValue - EdgeYLevy)) - GetBedJointVerticalOffset();
                            TempAnchorPointsList.Add(new AnchorPoint(0,
                                               Isedgecyplus ? BlockW / 2 - EdgeCxPlusValue : -(BlockW / 2 - EdgeCxMinusValue),
                                               valueofnum, false, false));
                        }
                        else
                        {
                            #region - [Calculate Point in X - Z direction]
                            // General case, covering every remaining type and location
                            // combination: an X-Z point whose X follows the same block-type shift
                            // as above.
                            double valueofnum = 0;

                            if (_valuesTo3D.SelectedMasonryStructure.Value == (int)pattern.cmuBlock18)
                            {
                                valueofnum = IsEdgeCxPlusInfinity ? -(8d * ScaleFactor) : -EdgeCxPlusValue;
                            }
                            else if (_valuesTo3D.SelectedMasonryStructure.Value == (int)pattern.cmuBlock16)
                            {
                                valueofnum = IsEdgeCxMinusInfinity ? (8d * ScaleFactor) : EdgeCxMinusValue;
                            }
                            else
                                valueofnum = 0;

                            // Height is the Cy-minus edge measured from EdgeYLevy, or zero for an
                            // infinite edge, less the bed-joint offset.
                            double ldHeightVariableY = (IsEdgeCyMinusInfinity ? 0 : (EdgeCyMinusValue - EdgeYLevy)) - GetBedJointVerticalOffset();

                            TempAnchorPointsList.Add(new AnchorPoint(valueofnum, 0, ldHeightVariableY, false, false));
                            #endregion
                        }

                    }
                    else if (SelectedPatternTypeName == Constants.Const_TwoMatrix || (IsCustomStandardAnchorLayout && MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.OriginalLayoutPattern == Constants.Const_TwoMatrix))
                    {
                        // Typed spacings in _valuesTo3D win only when non-zero and the layout is
                        // not a custom-standard one; otherwise AnchorXSpacing and AnchorYSpacing
                        // are used. A custom-standard layout whose original pattern is two-matrix
                        // also lands here.
                        GenerateAnchorMatrixPoints(1, 2, _valuesTo3D.nXSpacing != 0 && !IsCustomStandardAnchorLayout ? _valuesTo3D.nXSpacing : AnchorXSpacing, _valuesTo3D.nYSpacing != 0 && !IsCustomStandardAnchorLayout ? _valuesTo3D.nYSpacing : AnchorYSpacing, dYTranslateDistance, threeDMapXYZ,
                                                     _valuesTo3D.SelectedFixtureLocation.Value, _valuesTo3D.SelectedMasonryStructure.Value);
                        // Rotation runs after generation because it turns the freshly built buffer
                        // about that group's own centroid.
                        RotateMatrixPoints(_valuesTo3D.AnchorRotation, true);
                    }
                    else if (SelectedPatternTypeName == Constants.Const_TwoSlotMatrix || (IsCustomStandardAnchorLayout && MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.OriginalLayoutPattern == Constants.Const_TwoSlotMatrix))
                    {
                        GenerateAnchorMatrixPoints(1, 2, _valuesTo3D.nXSpacing != 0 && !IsCustomStandardAnchorLayout ? _valuesTo3D.nXSpacing : AnchorXSpacing, _valuesTo3D.nYSpacing != 0 && !IsCustomStandardAnchorLayout ? _valuesTo3D.nYSpacing : AnchorYSpacing, dYTranslateDistance, threeDMapXYZ,
                                                    _valuesTo3D.SelectedFixtureLocation.Value, _valuesTo3D.SelectedMasonryStructure.Value);
                        RotateMatrixPoints(_valuesTo3D.AnchorRotation, true);
                    }
                    else if (SelectedPatternTypeName == Constants.Const_twobyones0Matrix || SelectedPatternTypeName == Constants.Const_twobyones1Matrix || (IsCustomStandardAnchorLayout && (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.OriginalLayoutPattern == Constants.Const_twobyones0Matrix || MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.OriginalLayoutPattern == Constants.Const_twobyones1Matrix)))
                    {
                        // Two-by-one variants, both the 0 and 1 spacing kinds, share one generator
                        // call with two rows and one column.
                        GenerateAnchorMatrixPoints(2, 1, _valuesTo3D.nXSpacing != 0 && !IsCustomStandardAnchorLayout ? _valuesTo3D.nXSpacing : AnchorXSpacing, _valuesTo3D.nYSpacing != 0 && !IsCustomStandardAnchorLayout ? _valuesTo3D.nYSpacing : AnchorYSpacing, dYTranslateDistance, threeDMapXYZ,
                                                     _valuesTo3D.SelectedFixtureLocation.Value, _valuesTo3D.SelectedMasonryStructure.Value);
                        RotateMatrixPoints(_valuesTo3D.AnchorRotation, true);
                    }
                    else if (SelectedPatternTypeName == Constants.Const_twobytwos0Matrix || SelectedPatternTypeName == Constants.Const_twobytwos2Matrix || (IsCustomStandardAnchorLayout && (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.OriginalLayoutPattern == Constants.Const_twobytwos0Matrix || MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.OriginalLayoutPattern == Constants.Const_twobytwos2Matrix)))
                    {
                        // Two-by-two variants use a 2 x 2 grid with the same spacing-selection
                        // rule.
                        GenerateAnchorMatrixPoints(2, 2, _valuesTo3D.nXSpacing != 0 && !IsCustomStandardAnchorLayout ? _valuesTo3D.nXSpacing : AnchorXSpacing, _valuesTo3D.nYSpacing != 0 && !IsCustomStandardAnchorLayout ? _valuesTo3D.nYSpacing : AnchorYSpacing, dYTranslateDistance, threeDMapXYZ,
                                                     _valuesTo3D.SelectedFixtureLocation.Value, _valuesTo3D.SelectedMasonryStructure.Value);
                        RotateMatrixPoints(_valuesTo3D.AnchorRotation, true);
                    }
                    else if (IsCustomAnchorLayout && !IsCustomStandardAnchorLayout)
                    {
                        // A free custom layout takes its row count, column count and spacings from
                        // the shared business object rather than from _valuesTo3D.
                        GenerateAnchorMatrixPoints(MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfRows, MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols, MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing, MasonryCMUWall.Instance._CMUWallBusinessObject.nYSpacing, dYTranslateDistance, threeDMapXYZ,
                                                    _valuesTo3D.SelectedFixtureLocation.Value, _valuesTo3D.SelectedMasonryStructure.Value);
                        RotateMatrixPoints(_valuesTo3D.AnchorRotation, true);
                        // A separate copy is kept so the custom layout survives later rebuilds of
                        // TempAnchorPointsList.
                        CustomAnchorPointsList.Clear();
                        CustomAnchorPointsList.AddRange(TempAnchorPointsList);
                    }
                    else if (IsCustomStandardAnchorLayout && Globals.Default.PreviousSelectedFixtureLocation != _valuesTo3D.SelectedFixtureLocation.Value && _valuesTo3D.SelectedFixtureType.Value != (int)fixtureType.Horizontal_Edge_Shot_Pattern)
                    {
                        // A custom-standard layout moved to a different face is not regenerated.
                        // The existing points are remapped by swapping axes to match the new
                        // face's plane, and the slot flags are carried over.
                        List<AnchorPoint> contourPoints = new List<AnchorPoint>();
                        foreach (AnchorPoint pt in TempAnchorPointsList)
                        {
                            AnchorPoint point = new AnchorPoint();
                            // Any previous location other than East, North or West adds nothing,
                            // which leaves contourPoints empty and the buffer unchanged.
                            switch (Globals.Default.PreviousSelectedFixtureLocation)
                            {
                                case (int)fixtureLocation.East:
                                    if (_valuesTo3D.SelectedFixtureLocation.Value == (int)fixtureLocation.North)
                                        point = new AnchorPoint(pt.X, pt.Z, pt.Y, pt.m_bIsSlottAlongX, pt.m_bIsSlottAlongY);
                                    else
                                        point = new AnchorPoint(pt.Y, pt.X, pt.Z, pt.m_bIsSlottAlongX, pt.m_bIsSlottAlongY);
                                    contourPoints.Add(point);
                                    break;

                                // Moving from North to a face other than East or West still adds a
                                // default-constructed AnchorPoint for each point.
                                case (int)fixtureLocation.North:
                                    if (_valuesTo3D.SelectedFixtureLocation.Value == (int)fixtureLocation.East)
                                        point = new AnchorPoint(pt.X, pt.Z, pt.Y, pt.m_bIsSlottAlongX, pt.m_bIsSlottAlongY);
                                    else if (_valuesTo3D.SelectedFixtureLocation.Value == (int)fixtureLocation.West)
                                        point = new AnchorPoint(pt.Z, pt.X, pt.Y, pt.m_bIsSlottAlongX, pt.m_bIsSlottAlongY);
                                    contourPoints.Add(point);
                                    break;

                                case (int)fixtureLocation.West:
                                    if (_valuesTo3D.SelectedFixtureLocation.Value == (int)fixtureLocation.East)
                                        point = new AnchorPoint(pt.Y, pt.X, pt.Z, pt.m_bIsSlottAlongX, pt.m_bIsSlottAlongY);
                                    else if (_valuesTo3D.SelectedFixtureLocation.Value == (int)fixtureLocation.North)
                                        point = new AnchorPoint(pt.Y, pt.Z, pt.X, pt.m_bIsSlottAlongX, pt.m_bIsSlottAlongY);
                                    contourPoints.Add(point);
                                    break;
                            }
                        }
                        // The buffer is only replaced when something was remapped.
                        if (contourPoints?.Count > 0)
                        {
                            TempAnchorPointsList.Clear();
                            TempAnchorPointsList.AddRange(contourPoints);
                        }
                    }

                    // When no pattern branch matched, whatever TempAnchorPointsList already held
                    // from an earlier call is published unchanged.
                    AnchorPointList.Clear();
                    AnchorPointList.AddRange(TempAnchorPointsList);
                    #endregion

                }

                // Called on both fixture-type paths, after AnchorPointList has been refilled.
                // Because it sits inside the try, it is skipped if anything earlier throws.
                FindAnchorMinMaxPoints();
            }
            catch (EyeshotException ex)
            {
                // Eyeshot geometry errors get their own log prefix but show the same loading-error
                // message as the general handler.
                applicationLogger.ErrorAsync("Eyeshot : Error in function TranslatePoints() : ", ex, null);
                WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Masonry - Error in function TranslatePoints(): ", ex, null);
                WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }

        /// <summary>
        /// This Function is overloaded to check temporary list of Anchor points for basic rotation and apply again to temporary list of points
        /// </summary>
        /// <param name="angle"></param>
        /// <param name="flag"></param>
        private void RotateMatrixPoints(double angle, bool flag = false)
        {
            try
            {
                // Rotated points are collected in a new list and swapped in only after every point
                // succeeds, so a failure inside RotatePoint leaves TempAnchorPointsList as it was.
                List<AnchorPoint> NewRotatedPoints = new List<AnchorPoint>();
                AnchorPoint CentroidPoints = new AnchorPoint();
                // The group centroid comes back as a two-dimensional X/Y pair and is mapped onto
                // the plane of the current face.
                Point3D centroid = GetCentroidOfAnchorGroup();

                // North places the pivot in X-Y, East in X-Z and West in Y-Z. For example, on East
                // a centroid of (2, 5) is added to the pivot's X and Z. Any other location keeps
                // the default-constructed pivot.
                if (_valuesTo3D.SelectedFixtureLocation.Value == (int)fixtureLocation.North)
                {
                    CentroidPoints.X = CentroidPoints.X + centroid.X;
                    CentroidPoints.Y = CentroidPoints.Y + centroid.Y;
                }
                else if (_valuesTo3D.SelectedFixtureLocation.Value == (int)fixtureLocation.East)
                {
                    CentroidPoints.X = CentroidPoints.X + centroid.X;
                    CentroidPoints.Z = CentroidPoints.Z + centroid.Y;
                }
                else if (_valuesTo3D.SelectedFixtureLocation.Value == (int)fixtureLocation.West)
                {
                    CentroidPoints.Y = CentroidPoints.Y + centroid.X;
                    CentroidPoints.Z = CentroidPoints.Z + centroid.Y;
                }

                for (int i = 0; i < TempAnchorPointsList.Count; i++)
                {
                    // The angle is negated before each point is turned about the pivot.
                    NewRotatedPoints.Add(RotatePoint(-angle, TempAnchorPointsList[i], CentroidPoints));
                }
                TempAnchorPointsList.Clear();
                TempAnchorPointsList.AddRange(NewRotatedPoints);
            }
            catch (Exception ex)
            {
                // Failures are reported with the save-error text rather than the loading-error
                // text used elsewhere.
                applicationLogger.ErrorAsync("Masonry - Error in function RotateMatrixPoints() overloaded -", ex, null);
                WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.SaveError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }

        }

        /// <summary>
        /// Returns the plain mean of the mesh's vertices, rounded to two decimals. It is not
        /// area-weighted, so repeated vertices pull the result toward themselves.
        /// </summary>
        public Point3D GetPlateCentroid(Mesh MeshEntity)
        {
            double xC = 0, yC = 0, zC = 0;
            // ToList throws if Vertices is null.
            List<Point3D> Loop = MeshEntity.Vertices.ToList();
            for (int i = 0; i < Loop.Count; i++)
            {
                xC += Loop[i].X;
                yC += Loop[i].Y;
                zC += Loop[i].Z;
            }
            // An empty mesh gives a count of zero, and 0.0 / 0 yields NaN for every coordinate
            // rather than an exception.
            int count = Loop.Count;
            // For example, vertices (0,0,0), (2,0,0), (2,1,0) and (0,1,0) give (1, 0.5, 0).
            return new Point3D(Math.Round(xC / count, 2), Math.Round(yC / count, 2), Math.Round(zC / count, 2));
        }
        /// <summary>
        /// This funcation is overloaded to translate the anchor matrix and rotate onto CMU wall vertically
        /// </summary>
        /// <param name="SelectedPatternTypeName"></param>
        /// <returns></returns>
        private List<AnchorPoint> RotateNTranslatePoints(string SelectedPatternTypeName)
        {
            try
            {
                // Apart from the one-matrix reset, the only change made to the buffer here is
                // rotation about the group centroid.
                if (SelectedPatternTypeName == Constants.Const_oneMatrix)
                {
                    TempAnchorPointsList.Clear();
                    // A single anchor needs no rotation, so the buffer becomes one point at the
                    // origin, one plate thickness back in Z.
                    TempAnchorPointsList.Add(new AnchorPoint(0, 0, -BPThickness, false, false));
                }
                else if (SelectedPatternTypeName == Constants.Const_twobytwos2Matrix ||
                         SelectedPatternTypeName == Constants.Const_twobytwos0Matrix)
                {
                    // The flag passed to RotateMatrixPoints is the inverse of
                    // IsEccentricityShiftNeeded. The same choice is repeated for the slot and
                    // two-matrix patterns and for every unlisted pattern.
                    if (!IsEccentricityShiftNeeded)
                    {
                        RotateMatrixPoints(AngleOfRotation, true);
                    }
                    else
                    {
                        RotateMatrixPoints(AngleOfRotation, false);
                    }
                }
                else if (SelectedPatternTypeName == Constants.Const_TwoSlotMatrix ||
                         SelectedPatternTypeName == Constants.Const_TwoMatrix)
                {
                    if (!IsEccentricityShiftNeeded)
                    {
                        RotateMatrixPoints(AngleOfRotation, true);
                    }
                    else
                    {
                        RotateMatrixPoints(AngleOfRotation, false);
                    }

                }
                else if (SelectedPatternTypeName == Constants.Const_Custom)
                {
                    // Custom layouts always pass false, whatever IsEccentricityShiftNeeded is.
                    RotateMatrixPoints(AngleOfRotation, false);
                }
                else
                {
                    if (!IsEccentricityShiftNeeded)
                    {
                        RotateMatrixPoints(AngleOfRotation, true);
                    }
                    else
                    {
                        RotateMatrixPoints(AngleOfRotation, false);
                    }

                }
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : Error in function RotateNTranslatePoints() : ", ex, null);
                WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Masonry - Error in function RotateNTranslatePoints(): ", ex, null);
                WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            // Returns the shared TempAnchorPointsList itself rather than a copy, so caller edits
            // change the field. It is returned even after an exception has been logged.
            return TempAnchorPointsList;
        }
    }
}
