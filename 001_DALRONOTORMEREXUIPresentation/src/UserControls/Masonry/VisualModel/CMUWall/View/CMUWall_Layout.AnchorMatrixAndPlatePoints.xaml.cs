/*
 * Works out where anchors and base plate corners sit in the CMU wall layout control, using the
 * current view settings in _valuesTo3D and the shared business object
 * MasonryCMUWall.Instance._CMUWallBusinessObject. GetAnchorPatternHalfHeightZ gives half the span
 * of the selected anchor pattern along one axis. GenerateAnchorMatrixPoints builds a centred
 * row-by-column grid, applies edge offsets and corner or shell filtering, and sorts the result
 * into TempAnchorPointsList and a local list. It then overwrites the business object's
 * CustomCoordinates with a 2D projection and passes the anchor count to SetSlottedAnchorDataFor2D.
 * GenerateBPPoints appends the vertices of a regular polygon to BPPointsList, and a button handler
 * handles saving the profile.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using devDept;
using devDept.Geometry;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using UserControl = System.Windows.Controls.UserControl;
using Point3D = devDept.Geometry.Point3D;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    /// <summary>
    ///     Interaction logic for CMUWall_Layout.xaml
    /// </summary>
    public partial class CMUWall_Layout : UserControl
    {
        /// <summary>
        /// Returns half the pattern's extent along the axis that the current rotation maps to. For
        /// example, a custom grid of 3 rows at a Y spacing of 100 gives (3-1)*100/2 = 100. Patterns
        /// that do not match any known name return 0.
        /// </summary>
        private double GetAnchorPatternHalfHeightZ(string patternName)
        {
            // For a custom-standard layout, the pattern is classified by the business object's
            // original pattern rather than the name passed in.
            string originalpattern = IsCustomStandardAnchorLayout ? MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.OriginalLayoutPattern : patternName;
            // If the user selected the anchor layout as per the custom values.
            if (IsCustomAnchorLayout && !IsCustomStandardAnchorLayout)
            {
                // At a 90 or 270 degree rotation, rows and columns swap axes, so the half span is
                // taken from the column count and X spacing instead.
                var anchorRotationMod = _valuesTo3D.AnchorRotation == 90.0 || _valuesTo3D.AnchorRotation == 270.0; // As its reference will be turn by 90 degree. 
                int numberOfRow = MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfRows;
                int numberOfCol = MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols;
                double anchorRowSpace = MasonryCMUWall.Instance._CMUWallBusinessObject.nYSpacing;
                double anchorColSpace = MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing;
                if (!anchorRotationMod)
                {
                    return (((numberOfRow - 1) * anchorRowSpace) / 2);
                }
                return (((numberOfCol - 1) * anchorColSpace) / 2);
            }
            // Two-by-one patterns have no spread along this axis when rotated. Unrotated, they use
            // half the Y spacing, and AnchorYSpacing replaces nYSpacing when nYSpacing is 0 or the
            // layout is custom-standard.
            if (originalpattern == Constants.Const_twobyones0Matrix || originalpattern == Constants.Const_twobyones1Matrix)
            {
                if (_valuesTo3D.AnchorRotation == 90.0 || _valuesTo3D.AnchorRotation == 270.0)
                {
                    return 0.0;
                }
                return ((_valuesTo3D.nYSpacing == 0.0 || IsCustomStandardAnchorLayout) ? AnchorYSpacing : _valuesTo3D.nYSpacing) / 2;
            }
            // Two-by-two patterns spread along both axes, so rotation only decides whether half
            // the X spacing or half the Y spacing is returned.
            if (originalpattern == Constants.Const_twobytwos0Matrix || originalpattern == Constants.Const_twobytwos2Matrix)
            {
                if (_valuesTo3D.AnchorRotation == 90.0 || _valuesTo3D.AnchorRotation == 270.0)
                {
                    return ((_valuesTo3D.nXSpacing == 0.0 || IsCustomStandardAnchorLayout) ? AnchorXSpacing : _valuesTo3D.nXSpacing) / 2;
                }
                return ((_valuesTo3D.nYSpacing == 0.0 || IsCustomStandardAnchorLayout) ? AnchorYSpacing : _valuesTo3D.nYSpacing) / 2;
            }
            // Two-anchor and slot patterns lie along the other axis, so they contribute a half
            // span only when rotated by 90 or 270 degrees.
            if (originalpattern == Constants.Const_TwoMatrix || originalpattern == Constants.Const_TwoSlotMatrix)
            {
                if (_valuesTo3D.AnchorRotation != 90.0 && _valuesTo3D.AnchorRotation != 270.0)
                {
                    return 0.0;
                }
                if (IsCustomStandardAnchorLayout)
                {
                    // For floor and soffit in custom-standard mode, the rotated pair is measured
                    // with the Y spacing rather than the X spacing.
                    if (_valuesTo3D.SelectedFixtureLocation.Value == 2 || _valuesTo3D.SelectedFixtureLocation.Value == 3) //Floor and soffit
                        return AnchorYSpacing / 2;
                }
                return ((_valuesTo3D.nXSpacing == 0.0 || IsCustomStandardAnchorLayout) ? AnchorXSpacing : _valuesTo3D.nXSpacing) / 2;
            }
            return 0.0;
        }

        #region Holes and Anchors Calculation for 2D/3D 
        /// <summary>
        /// This method will generate the Point3D matrix data including anchors.
        /// </summary>
        /// <param name="numberOfRows"></param>
        /// <param name="numberOfColumns"></param>
        /// <param name="anchorRowSpace"></param>
        /// <param name="anchorColSpace"></param>
        /// <param name="moveY"></param>
        /// <param name="center"></param>
        private void GenerateAnchorMatrixPoints(int numberOfRows, int numberOfColumns, double anchorRowSpace, double anchorColSpace, double moveY, Point3D center, int selectedFixtureLocation, int selectedMasonryStructure)
        {
            // Any exception is logged and not rethrown, so TempAnchorPointsList and
            // CustomCoordinates may be left in whatever state the failure reached.
            try
            {
                List<AnchorPoint> _AnchorPointsList = new List<AnchorPoint>();
                // TempAnchorPointsList is cleared here and rebuilt on every call, so the anchors
                // from a previous layout never carry over.
                TempAnchorPointsList.Clear();
                if (selectedFixtureLocation == 1 || selectedFixtureLocation == 3)
                {
                    // For wall and soffit locations, the centre is lowered by the bed joint offset
                    // before any grid point is placed.
                    center = new Point3D(center.X, center.Y, center.Z - GetBedJointVerticalOffset());
                }

                if (_valuesTo3D.SelectedFixtureLocation.Value == 2 || _valuesTo3D.SelectedFixtureLocation.Value == 3) //Floor and soffit
                {
                    // In custom-standard floor or soffit layouts with a single row of two anchors
                    // rotated by 90 or 270 degrees, the X-axis step becomes AnchorYSpacing and the
                    // other step becomes zero.
                    if (IsCustomStandardAnchorLayout && numberOfRows == 1 && numberOfColumns == 2)
                    {
                        if (_valuesTo3D.AnchorRotation == 90.0 || _valuesTo3D.AnchorRotation == 270.0)
                        {
                            anchorRowSpace = AnchorYSpacing;
                            anchorColSpace = 0;
                        }
                    }
                }

                if (_valuesTo3D.SelectedFixtureLocation.Value == 2 || _valuesTo3D.SelectedFixtureLocation.Value == 3) //Floor and soffit
                {
                    // In the unrotated case, the step along X becomes AnchorXSpacing. With only
                    // one row, maxWidth is 0 and row is 0, so z stays 0 whatever column step is
                    // set.
                    if (IsCustomStandardAnchorLayout && numberOfRows == 1 && numberOfColumns == 2)
                    {
                        if (_valuesTo3D.AnchorRotation == 0.0 || _valuesTo3D.AnchorRotation == 180.0 || _valuesTo3D.AnchorRotation == 360)
                        {
                            anchorRowSpace = AnchorXSpacing;
                            anchorColSpace = 5;
                        }
                    }
                }

                // Columns step along x by anchorRowSpace and rows step along z by anchorColSpace.
                // The grid is centred on zero, so 3 columns at 100 give x values of -100, 0 and
                // 100.
                var maxHeight = (numberOfColumns - 1) * anchorRowSpace;
                var maxWidth = (numberOfRows - 1) * anchorColSpace;
                // moveY is forced to zero, so the value passed in has no effect on the points
                // produced.
                moveY = 0;


                for (var row = 0; row < numberOfRows; row++)
                {
                    for (var col = 0; col < numberOfColumns; col++)
                    {

                        var x = -maxHeight / 2 + col * anchorRowSpace;
                        var z = -maxWidth / 2 + row * anchorColSpace;

                        var anchorSpacing = GetAnchorSpacing();
                        // Fixture types 1 and 2 on the floor shift z toward the Cy edge chosen by
                        // Isedgecyplus. The inner test passes when the base plate moves, when the
                        // plus side is chosen, or when the plus and minus edge values differ.
                        if ((_valuesTo3D.SelectedFixtureType.Value == 1 || _valuesTo3D.SelectedFixtureType.Value == 2) && _valuesTo3D.SelectedFixtureLocation.Value == 2) //edge Cy Start and End)
                        {
                            if (IsBasePlateMove || ((!Isedgecyplus && EdgeCyPlusValue != EdgeCyMinusValue) || Isedgecyplus))  //Base plate move only for edge cy plus and minus
                            {
                                var isEdgeOffsetApplied = false;
                                // Layout patterns 2 and 3, and a custom single row of two anchors,
                                // take an absolute z when unrotated instead of a shift.
                                if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.Value == 2 ||
                                    MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.Value == 3 || (IsCustomAnchorLayout && MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfRows == 1 && MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols == 2))
                                {
                                    if (_valuesTo3D.AnchorRotation == 0.0 || _valuesTo3D.AnchorRotation == 180.0 || _valuesTo3D.AnchorRotation == 360)
                                    {
                                        // With BlockW 200, a plus edge of 50 gives z = 100 - 50 =
                                        // 50, and a minus edge of 50 gives z = 100 - 150 = -50.
                                        // Each anchor in the row therefore sits at the same edge
                                        // distance.
                                        z = Isedgecyplus
                                               ? BlockW / 2 - EdgeCyPlusValue
                                               : BlockW / 2 - (BlockW - EdgeCyMinusValue);

                                        isEdgeOffsetApplied = true;
                                    }
                                }

                                if (!isEdgeOffsetApplied)
                                {
                                    // Otherwise the grid z is moved relative to itself: the edge
                                    // distance and anchor spacing are subtracted and half the
                                    // block width is added, or the reverse is applied for the
                                    // minus edge.
                                    z = Isedgecyplus
                                                   ? z - EdgeCyPlusValue - anchorSpacing + BlockW / 2
                                                   : z + EdgeCyMinusValue + anchorSpacing - BlockW / 2;
                                }
                            }
                        }
                        // Fixture type 2 at location 3 shifts x in the same way, using the Cx edge
                        // values while still following Isedgecyplus to choose the side.
                        if ((_valuesTo3D.SelectedFixtureType.Value == 2 && _valuesTo3D.SelectedFixtureLocation.Value == 3))  //edge Cx Start and End)
                        {
                            if (IsBasePlateMove || ((!Isedgecyplus && EdgeCxPlusValue != EdgeCxMinusValue) || Isedgecyplus))  //Base plate move only for edge cx plus and minus
                            {
                                x = Isedgecyplus
                                               ? x - EdgeCxPlusValue - anchorSpacing + BlockW / 2
                                               : x + EdgeCxMinusValue + anchorSpacing - BlockW / 2;
                            }
                        }
                        AnchorPoint anchor = new AnchorPoint();
                        AnchorPoint point = new AnchorPoint();
                        // A continuous slot places its anchor from x alone, with a fixed negative
                        // Y and no centre offset. It goes only into TempAnchorPointsList, so
                        // CustomCoordinates gets no entry for it.
                        if (_valuesTo3D.SelectedFixtureType.Value == 3) // Continuous Slot
                        {
                            anchor = new AnchorPoint(x, -(0.5 * ScaleFactor), 0, false);
                            TempAnchorPointsList.Add(anchor);
                        }
                        else if (!IsCustomAnchorLayout)
                        {
                            // The grid axes map differently for each location. On a wall, x goes
                            // to X and z to Z. On the floor, x goes to X and z to Y. On a soffit,
                            // x goes to Y and z to Z. point keeps the plain grid position, while
                            // anchor may carry the Cx edge shift.
                            if (selectedFixtureLocation == 1) // Wall
                            {
                                point = new AnchorPoint(center.X + x, center.Y + moveY, center.Z + z, false);

                                // Masonry structure 2 pushes the anchor toward +X by half
                                // AnchorXSpacing plus the Cx- edge distance, or plus 8*ScaleFactor
                                // when that edge is infinite. Structure 3 mirrors this toward -X.
                                if (_valuesTo3D.SelectedMasonryStructure.Value == 2) //cx- start 
                                {
                                    anchor = new AnchorPoint(IsEdgeCxMinusInfinity ? center.X + x + (AnchorXSpacing / 2) + 8 * ScaleFactor : center.X + x + EdgeCxMinusValue + (AnchorXSpacing / 2), center.Y + moveY, center.Z + z, false);
                                }
                                else if (_valuesTo3D.SelectedMasonryStructure.Value == 3)//cx- end
                                {
                                    anchor = new AnchorPoint(IsEdgeCxPlusInfinity ? center.X + x - (AnchorXSpacing / 2) - 8 * ScaleFactor : center.X + x - EdgeCxPlusValue - (AnchorXSpacing / 2), center.Y + moveY, center.Z + z, false);
                                }
                                else
                                {
                                    anchor = new AnchorPoint(center.X + x, center.Y + moveY, center.Z + z, false);
                                }

                            }
                            else if (selectedFixtureLocation == 2) // Floor
                            {
                                point = new AnchorPoint(center.X + x, center.Y + z, center.Z + moveY, false);
                                if (_valuesTo3D.SelectedMasonryStructure.Value == 2) //cx- start 
                                {
                                    anchor = new AnchorPoint(IsEdgeCxMinusInfinity ? center.X + x + (AnchorXSpacing / 2) + 8 * ScaleFactor : center.X + x + EdgeCxMinusValue + (AnchorXSpacing / 2), center.Y + z, center.Z + moveY, false);
                                }
                                else if (_valuesTo3D.SelectedMasonryStructure.Value == 3)//cx- end
                                {
                                    anchor = new AnchorPoint(IsEdgeCxPlusInfinity ? center.X + x - (AnchorXSpacing / 2) - 8 * ScaleFactor : center.X + x - EdgeCxPlusValue - (AnchorXSpacing / 2), center.Y + z, center.Z + moveY, false);
                                }
                                else
                                {
                                    anchor = new AnchorPoint(center.X + x, center.Y + z, center.Z + moveY, false);
                                }

                            }
                            else // Soffit
                            {
                                // Soffit anchors get no Cx edge shift, so anchor and point are
                                // identical.
                                point = new AnchorPoint(center.X + moveY, center.Y + x, center.Z + z, false);
                                anchor = new AnchorPoint(center.X + moveY, center.Y + x, center.Z + z, false);
                            }
                            TempAnchorPointsList.Add(anchor);
                            _AnchorPointsList.Add(point);

                        }
                        else
                        {
                            //Calculation Specific custom anchor point locations
                            double YByXSpacing = anchorRowSpace / 2;
                            // The Cx edge shift grows with the column count: 0 for one column,
                            // half the step for two, one step for three, and one and a half steps
                            // for four or more. With four columns at 100, the shift is 150.
                            if (numberOfColumns > 3)
                            {
                                YByXSpacing = anchorRowSpace / 2 + anchorRowSpace;
                            }
                            else if (numberOfColumns > 2)
                            {
                                YByXSpacing = anchorRowSpace;
                            }
                            else if (numberOfColumns > 1)
                            {
                                YByXSpacing = anchorRowSpace / 2;
                            }
                            else
                            {
                                YByXSpacing = 0;
                            }
                            // This follows the same axis mapping as the standard branch, but
                            // shifts by YByXSpacing instead of half AnchorXSpacing.
                            if (selectedFixtureLocation == 1) // Wall
                            {
                                point = new AnchorPoint(center.X + x, center.Y + moveY, center.Z + z, false);
                                if (_valuesTo3D.SelectedMasonryStructure.Value == 2) //cx- start 
                                {
                                    anchor = new AnchorPoint(IsEdgeCxMinusInfinity ? center.X + x + YByXSpacing + 8 * ScaleFactor : center.X + x + EdgeCxMinusValue + YByXSpacing, center.Y + moveY, center.Z + z, false);
                                }
                                else if (_valuesTo3D.SelectedMasonryStructure.Value == 3)//cx- end
                                {
                                    anchor = new AnchorPoint(IsEdgeCxPlusInfinity ? center.X + x - YByXSpacing - 8 * ScaleFactor : center.X + x - EdgeCxPlusValue - YByXSpacing, center.Y + moveY, center.Z + z, false);
                                }
                                else
                                {
                                    anchor = new AnchorPoint(center.X + x, center.Y + moveY, center.Z + z, false);
                                }

                            }
                            else if (selectedFixtureLocation == 2) // Floor
                            {
                                point = new AnchorPoint(center.X + x, center.Y + z, center.Z + moveY, false);
                                if (_valuesTo3D.SelectedMasonryStructure.Value == 2) //cx- start 
                                {
                                    anchor = new AnchorPoint(IsEdgeCxMinusInfinity ? center.X + x + YByXSpacing + 8 * ScaleFactor : center.X + x + EdgeCxMinusValue + YByXSpacing, center.Y + z, center.Z + moveY, false);
                                }
                                else if (_valuesTo3D.SelectedMasonryStructure.Value == 3)//cx- end
                                {
                                    anchor = new AnchorPoint(IsEdgeCxPlusInfinity ? center.X + x - YByXSpacing - 8 * ScaleFactor : center.X + x - EdgeCxPlusValue - YByXSpacing, center.Y + z, center.Z + moveY, false);
                                }
                                else
                                {
                                    anchor = new AnchorPoint(center.X + x, center.Y + z, center.Z + moveY, false);
                                }

                            }
                            else // Soffit
                            {
                                point = new AnchorPoint(center.X + moveY, center.Y + x, center.Z + z, false);
                                anchor = new AnchorPoint(center.X + moveY, center.Y + x, center.Z + z, false);
                            }
                            //skip the corners of the matix for anchor calculations for shell pattern
                            if (MasonryCMUWall.Instance._CMUWallBusinessObject.IsShellPattern && MasonryCMUWall.Instance._CMUWallBusinessObject.IsExcludeCorners)
                            {
                                // Shell pattern combined with excluded corners keeps only the
                                // non-corner edge cells. In a 3x3 grid, the four edge midpoints
                                // remain, and the corners and the centre are dropped.
                                if (!((row == 0 && col == 0) || (row == 0 && col == numberOfColumns - 1) ||
                                       (row == numberOfRows - 1 && col == 0) ||
                                       (row == numberOfRows - 1 &&
                                        col == numberOfColumns - 1) || (col > 0 && col < numberOfColumns - 1 && row > 0 &&
                                                                        row < numberOfRows - 1)))
                                {
                                    TempAnchorPointsList.Add(anchor);
                                    _AnchorPointsList.Add(point);
                                }
                            }
                            else if(MasonryCMUWall.Instance._CMUWallBusinessObject.IsExcludeCorners)
                            {
                                // Excluding corners alone drops the four corner cells and keeps
                                // both the edge cells and the interior.
                                if (!((row == 0 && col == 0) || (row == 0 && col == numberOfColumns - 1) ||
                                      (row == numberOfRows - 1 && col == 0) ||
                                      (row == numberOfRows - 1 &&
                                       col == numberOfColumns - 1)))
                                {
                                    TempAnchorPointsList.Add(anchor);
                                    _AnchorPointsList.Add(point);
                                }
                            }
                            else if (MasonryCMUWall.Instance._CMUWallBusinessObject.IsShellPattern)
                            {
                                // Shell pattern alone drops interior cells and keeps the whole
                                // perimeter, corners included.
                                if (!(col > 0 && col < numberOfColumns - 1 && row > 0 &&
                                      row < numberOfRows - 1))
                                {
                                    TempAnchorPointsList.Add(anchor);
                                    _AnchorPointsList.Add(point);
                                }
                            }
                            else
                            {
                                TempAnchorPointsList.Add(anchor);
                                _AnchorPointsList.Add(point);
                            }
                        }
                    }
                }

                //Handle 2D BP Point

                var BPSortedList = TempAnchorPointsList.OrderByDescending(p => p.X).ThenByDescending(p => p.Y).Select(p => new Point3D(p.X, p.Y, p.Z)).ToList();

                // Both lists are ordered by descending X. Ties are broken by descending Y, except
                // on the floor (location 2), where Y ascends.
                if (selectedFixtureLocation == 2)
                {
                    BPSortedList = TempAnchorPointsList.OrderByDescending(p => p.X).ThenBy(p => p.Y).Select(p => new Point3D(p.X, p.Y, p.Z)).ToList();
                }
                // The list is rebuilt from the sorted copy as new AnchorPoint objects with only X,
                // Y and Z set.
                TempAnchorPointsList.Clear();
                TempAnchorPointsList.AddRange(BPSortedList.Select(p => new AnchorPoint() { X = p.X, Y = p.Y, Z = p.Z }).ToList());
                //Handle 2D AP Point
                var APSortedList = _AnchorPointsList.OrderByDescending(p => p.X).ThenByDescending(p => p.Y).Select(p => new Point3D(p.X, p.Y, p.Z)).ToList();

                if (selectedFixtureLocation == 2)
                {
                    APSortedList = _AnchorPointsList.OrderByDescending(p => p.X).ThenBy(p => p.Y).Select(p => new Point3D(p.X, p.Y, p.Z)).ToList();
                }
                _AnchorPointsList.Clear();
                _AnchorPointsList.AddRange(APSortedList.Select(p => new AnchorPoint() { X = p.X, Y = p.Y, Z = p.Z }).ToList());
                // CustomCoordinates is rebuilt from the plain grid points, not the edge-shifted
                // anchors, and is projected to the location's 2D plane: (X, Z) for wall, (X, Y)
                // for floor and (Y, Z) for soffit. Any other location leaves it empty.
                MasonryCMUWall.Instance._CMUWallBusinessObject.CustomCoordinates.Clear();
                if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedFixtureLocation.Value == 1)
                {
                    MasonryCMUWall.Instance._CMUWallBusinessObject.CustomCoordinates = _AnchorPointsList.Select(points => new PointXY { X = points.X, Y = points.Z }).ToList();
                }
                else if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedFixtureLocation.Value == 2)
                {
                    MasonryCMUWall.Instance._CMUWallBusinessObject.CustomCoordinates = _AnchorPointsList.Select(points => new PointXY { X = points.X, Y = points.Y }).ToList();
                }
                else if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedFixtureLocation.Value == 3)
                {
                    MasonryCMUWall.Instance._CMUWallBusinessObject.CustomCoordinates = _AnchorPointsList.Select(points => new PointXY { X = points.Y, Y = points.Z }).ToList();
                }

                // This step must follow the sorting above, because the slotted 2D data is
                // refreshed from the freshly built anchors using the count derived from the
                // pattern name.
                SetSlottedAnchorDataFor2D(GetAnchorCountFromPatternName(_valuesTo3D.SelectedLayoutPattern.Name));

            }

            catch (Exception ex)
            {
                applicationLogger.ErrorAsync(@"Error in GenerateAnchorMatrixPoints_Custom(): ",ex);
            }
        }

        #endregion

        /// <summary>
        ///     for save profile
        /// </summary>
        private void btn_ProfileDimentions_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Announces that the profile save has finished through the messenger token, then
                // opens the popup, updates the dimension display and redraws the viewport.
                Messenger.Default.Send<bool>(true, "OnSaveProfileCompleted");
                HidePopup.IsOpen = true;
                ShowOrHideProfileDimensions();
                ViewportLayout_CMUWall.Refresh();
            }
            catch (EyeshotException ea)
            {
                // Failures from the Eyeshot viewport are logged under their own message. Any other
                // exception falls through to the general handler below.
                applicationLogger.ErrorAsync(@"Eyeshot : Error in function btn_ProfileDimentions_Click() : ", ea);
            }
            catch (Exception exception)
            {
                applicationLogger.ErrorAsync(@"CMUWall - Error in function btn_ProfileDimentions_Click(): ", exception);
            }
        }

        /// <summary>
        /// Appends the corner points of a regular polygon with NumberOfSides sides of length
        /// SideLength. The Center argument is replaced by the origin, so the vertices are always
        /// centred at zero. BPPointsList is not cleared here.
        /// </summary>
        private void GenerateBPPoints(int NumberOfSides, double SideLength, Point3D Center)
        {
            try
            {
                // Nothing is generated when the global NoBP flag is set.
                if (!Globals.Default.NoBP)
                {
                    double rotation = 0;
                    Center = new Point3D(0, 0, 0);
                    // The starting angle depends on the side count modulo 4 and uses integer
                    // division. Four sides give 90 - 45 = 45 degrees, three give 0, five give 72,
                    // seven give 90 - 38 = 52, and six fall through to 0.
                    if ((NumberOfSides - 3) % 4 == 0)
                    {
                        rotation = 90 - (270 / NumberOfSides);
                    }
                    else if ((NumberOfSides - 4) % 4 == 0)
                    {
                        rotation = 90 - (180 / NumberOfSides);
                    }
                    else if ((NumberOfSides - 5) % 4 == 0)
                    {
                        rotation = 90 - (90 / NumberOfSides);
                    }
                    else
                    {
                        rotation = 0;
                    }
                    // The constant converts the start angle from degrees to radians.
                    var radian = 0.01745329251994329577 * rotation;
                    // The circumradius is taken from the side length. A square of side 10 gives 10
                    // / (2*sin 45°) ≈ 7.071, so its first vertex at 45 degrees lands at (5, 5).
                    var radius = SideLength / (2 * Math.Sin(Math.PI / NumberOfSides));
                    for (var i = 0; i < NumberOfSides; i++)
                    {
                        // Each vertex is rounded to three decimals. Because the centre is the
                        // origin, the wall and side branches below produce the same values as this
                        // default.
                        var x = Math.Round(Center.X + radius * Math.Sin(radian), 3);
                        var y = Math.Round(Center.Y + radius * Math.Cos(radian), 3);

                        if (_valuesTo3D.SelectedFixtureLocation.Value ==
                            1) // Wall ( Y Z axis - In 2D picture ) 
                        {
                            x = Math.Round(Center.X + radius * Math.Sin(radian), 3);
                            y = Math.Round(Center.Z + radius * Math.Cos(radian), 3);
                        }
                        else if (_valuesTo3D.SelectedFixtureLocation.Value == 3)
                        {
                            //Side ( Y Z axis - In 2D picture ) 
                            x = Math.Round(Center.Y + radius * Math.Sin(radian), 3);
                            y = Math.Round(Center.Z + radius * Math.Cos(radian), 3);
                        }
                        // The angle advances by one exterior step so the vertices go once around
                        // the circle.
                        radian += 2 * Math.PI / NumberOfSides;
                        if (_valuesTo3D.SelectedFixtureLocation.Value == 2)
                        {
                            // The 2D pair is written into the location's plane. Floor uses (x, y,
                            // 0), wall uses (x, -BPThickness, y), and side uses (0, x, y). Other
                            // location values add no vertex.
                            BPPointsList.Add(new AnchorPoint(x, y, 0, false));
                        }
                        else if (_valuesTo3D.SelectedFixtureLocation.Value == 1)
                        {
                            BPPointsList.Add(new AnchorPoint(x, -BPThickness, y, false));
                        }
                        else if (_valuesTo3D.SelectedFixtureLocation.Value == 3)
                        {
                            BPPointsList.Add(new AnchorPoint(0, x, y, false));
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so BPPointsList may hold only some of the
                // vertices.
                applicationLogger.ErrorAsync(@"CMUWall - Error in function GenerateBPPoints(): ", ex);
            }
        }
    }
}
