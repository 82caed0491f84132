/*
 * Finds the four extreme anchor points of a CMU wall layout and turns them into edge distances and
 * side flags. The source is either the custom anchor list or the generated anchor list. The
 * fixture location value picks which two coordinates act as the layout's horizontal and vertical
 * axes: 1 uses X and Z, 2 uses X and Y, and 3 uses Y and Z. The chosen list is also copied into
 * the global plate and anchor hole data. Then each extreme is converted into a distance and, for
 * locations 1 and 2, into NoAnchorOn flags that record which side of zero has no anchor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using devDept.Geometry;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Graphics;
using devDept.Eyeshot;
using DALRONO.TORMEREX.Services;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.DataAccess;
using Grid = System.Windows.Controls.Grid;
using ComboBox = System.Windows.Controls.ComboBox;
using DALRONO.TORMEREX.Core;
using System.ComponentModel.Design;
using System.Windows.Interop;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    /// <summary>
    /// Interaction logic for CMUWall_Layout.xaml
    /// </summary>
    public partial class CMUWall_Layout : UserControl
    {
        #region [------------Methods--------------]

        #region [-----------3D Loading-------------]

        /// <summary>
        /// Runs in two stages that share the Anchor*Point fields. The first stage picks the min and
        /// max points. The second stage reads those points to fill the Anchor*Distance fields and
        /// NoAnchorOn* flags. The second stage depends on the first, so the order cannot be
        /// swapped. For ties, OrderBy keeps list order, so First returns the earliest tied point
        /// and Last returns the latest.
        /// </summary>
        private void FindAnchorMinMaxPoints()
        {
            try
            {
                // The custom layout takes priority. AnchorPointList is only consulted when
                // IsCustomAnchorLayout is false.
                if (IsCustomAnchorLayout)
                {
                    if (CustomAnchorPointsList != null && CustomAnchorPointsList.Count > 0)
                    {
                        // There is no default case. A location value other than 1, 2 or 3 leaves
                        // the four extreme points as they were, but the list is still copied into
                        // the global hole data below.
                        switch (_valuesTo3D.SelectedFixtureLocation.Value)
                        {
                            case 1:
                                if (IsCustomAnchorLayout && MasonryCMUWall.Instance._CMUWallBusinessObject.IsExcludeCorners)
                                {
                                    var newPoint123 = CustomAnchorPointsList.GroupBy(a => Math.Round(a.X, 3)).OrderBy(g => g.Key).FirstOrDefault()?.OrderBy(a => a.Z).ToList();
                                    // Location 1 takes all four extremes from the whole list:
                                    // horizontal extremes by X and vertical extremes by Z.
                                    AnchorMinXPoint = CustomAnchorPointsList.OrderBy(t => t.X).First();
                                    AnchorMinYPoint = CustomAnchorPointsList.OrderBy(t => t.Z).First();
                                    AnchorMaxXPoint = CustomAnchorPointsList.OrderBy(t => t.X).Last();
                                    AnchorMaxYPoint = CustomAnchorPointsList.OrderBy(t => t.Z).Last();

                                }
                                else
                                {
                                    AnchorMinXPoint = CustomAnchorPointsList.OrderBy(t => t.X).First();
                                    AnchorMinYPoint = CustomAnchorPointsList.OrderBy(t => t.Z).First();
                                    AnchorMaxXPoint = CustomAnchorPointsList.OrderBy(t => t.X).Last();
                                    AnchorMaxYPoint = CustomAnchorPointsList.OrderBy(t => t.Z).Last();
                                }

                                break;
                            case 2:
                                if (IsCustomAnchorLayout && MasonryCMUWall.Instance._CMUWallBusinessObject.IsExcludeCorners)
                                {
                                    // With corners excluded, anchors are grouped into columns by X
                                    // rounded to 3 decimals. For example, 10.0004 and 10.0001 both
                                    // round to 10.000 and share a column. The lowest-X column is
                                    // then sorted by Y. The list is non-empty here, so a first
                                    // group always exists.
                                    var newPoint123 = CustomAnchorPointsList.GroupBy(a => Math.Round(a.X, 3)).OrderBy(g => g.Key).FirstOrDefault()?.OrderBy(a => a.Y).ToList();
                                    // Min X and min Y are both the lowest-Y anchor of the leftmost
                                    // column, so the vertical range is measured along that column
                                    // only. Max X still comes from the whole list.
                                    AnchorMinXPoint = newPoint123.First();
                                    AnchorMinYPoint = newPoint123.First();
                                    AnchorMaxXPoint = CustomAnchorPointsList.OrderBy(t => t.X).Last();
                                    AnchorMaxYPoint = newPoint123.Last();

                                }
                                else
                                {
                                    AnchorMinXPoint = CustomAnchorPointsList.OrderBy(t => t.X).First();
                                    AnchorMinYPoint = CustomAnchorPointsList.OrderBy(t => t.Y).First();
                                    AnchorMaxXPoint = CustomAnchorPointsList.OrderBy(t => t.X).Last();
                                    AnchorMaxYPoint = CustomAnchorPointsList.OrderBy(t => t.Y).Last();
                                }

                                break;

                            case 3:
                                if (IsCustomAnchorLayout && MasonryCMUWall.Instance._CMUWallBusinessObject.IsExcludeCorners)
                                {
                                    // Location 3 treats Y as horizontal. With corners excluded,
                                    // anchors are grouped by Y rounded to 3 decimals, and the
                                    // lowest-Y group is sorted by Z to supply the vertical
                                    // extremes.
                                    var newPoint123 = CustomAnchorPointsList.GroupBy(a => Math.Round(a.Y, 3)).OrderBy(g => g.Key).FirstOrDefault()?.OrderBy(a => a.Z).ToList();
                                    // The horizontal extremes still come from the whole list
                                    // ordered by Y. Only the vertical extremes are limited to the
                                    // first column.
                                    AnchorMinXPoint = CustomAnchorPointsList.OrderBy(t => t.Y).First();
                                    AnchorMinYPoint = newPoint123.First();
                                    AnchorMaxXPoint = CustomAnchorPointsList.OrderBy(t => t.Y).Last();
                                    AnchorMaxYPoint = newPoint123.Last();

                                }
                                else
                                {
                                    AnchorMinXPoint = CustomAnchorPointsList.OrderBy(t => t.Y).First();
                                    AnchorMinYPoint = CustomAnchorPointsList.OrderBy(t => t.Z).First();
                                    AnchorMaxXPoint = CustomAnchorPointsList.OrderBy(t => t.Y).Last();
                                    AnchorMaxYPoint = CustomAnchorPointsList.OrderBy(t => t.Z).Last();
                                }

                                break;
                        }
                        // The global anchor list is replaced rather than appended to, so it
                        // mirrors the custom points after each call. If PlateAndAnchorData or
                        // holeData is null, both calls are skipped.
                        Globals.Default.PlateAndAnchorData?.holeData?.listAnchorPoints.Clear();
                        Globals.Default.PlateAndAnchorData?.holeData?.listAnchorPoints.AddRange(CustomAnchorPointsList);
                    }
                    else
                    {
                        // A custom layout with no points resets all four extremes to the origin.
                        // The distance stage then yields zero distances. For example, at location
                        // 1 a max X of 0 passes the >= 0 test, which sets AnchorXMaxDistance to 0
                        // and NoAnchorOnXPlus to false.
                        AnchorMinXPoint = new AnchorPoint(0, 0, 0, false, false);
                        AnchorMinYPoint = new AnchorPoint(0, 0, 0, false, false);
                        AnchorMaxXPoint = new AnchorPoint(0, 0, 0, false, false);
                        AnchorMaxYPoint = new AnchorPoint(0, 0, 0, false, false);
                    }
                }
                else if (AnchorPointList != null && AnchorPointList.Count > 0)
                {
                    // Same axis mapping as the custom branch without the corner-exclusion
                    // grouping. Every extreme is taken from the whole generated list.
                    switch (_valuesTo3D.SelectedFixtureLocation.Value)
                    {
                        case 1:
                            AnchorMinXPoint = AnchorPointList.OrderBy(t => t.X).First();
                            AnchorMinYPoint = AnchorPointList.OrderBy(t => t.Z).First();
                            AnchorMaxXPoint = AnchorPointList.OrderBy(t => t.X).Last();
                            AnchorMaxYPoint = AnchorPointList.OrderBy(t => t.Z).Last();
                            break;
                        case 2:
                            AnchorMinXPoint = AnchorPointList.OrderBy(t => t.X).First();
                            AnchorMinYPoint = AnchorPointList.OrderBy(t => t.Y).First();
                            AnchorMaxXPoint = AnchorPointList.OrderBy(t => t.X).Last();
                            AnchorMaxYPoint = AnchorPointList.OrderBy(t => t.Y).Last();
                            break;

                        case 3:
                            AnchorMinXPoint = AnchorPointList.OrderBy(t => t.Y).First();
                            AnchorMinYPoint = AnchorPointList.OrderBy(t => t.Z).First();
                            AnchorMaxXPoint = AnchorPointList.OrderBy(t => t.Y).Last();
                            AnchorMaxYPoint = AnchorPointList.OrderBy(t => t.Z).Last();
                            break;
                    }
                    // Replaces the global anchor list with the generated points, mirroring the
                    // custom branch above.
                    Globals.Default.PlateAndAnchorData?.holeData?.listAnchorPoints.Clear();
                    Globals.Default.PlateAndAnchorData?.holeData?.listAnchorPoints.AddRange(AnchorPointList);
                }
                else
                {
                    // Neither list has points, so the extremes are reset to the origin as Point3D
                    // values.
                    AnchorMinXPoint = new Point3D(0, 0, 0);
                    AnchorMinYPoint = new Point3D(0, 0, 0);
                    AnchorMaxXPoint = new Point3D(0, 0, 0);
                    AnchorMaxYPoint = new Point3D(0, 0, 0);
                }

                // The distance stage reads whichever extremes were just chosen. A location value
                // other than 1, 2 or 3 matches no branch and leaves all distances and flags
                // unchanged.
                if (_valuesTo3D.SelectedFixtureLocation.Value == 2)
                {
                    // A max X at or right of zero means anchors reach the plus side. Otherwise the
                    // negated value gives a positive distance. For example, max X of -2 gives
                    // AnchorXMaxDistance 2 and NoAnchorOnXPlus true.
                    if (AnchorMaxXPoint != null && AnchorMaxXPoint.X >= 0)
                    {
                        AnchorXMaxDistance = AnchorMaxXPoint.X;
                        NoAnchorOnXPlus = false;
                    }
                    else
                    {
                        AnchorXMaxDistance = -AnchorMaxXPoint.X;
                        NoAnchorOnXPlus = true;

                    }

                    if (AnchorMaxYPoint != null && AnchorMaxYPoint.Y >= 0)
                    {
                        AnchorYMaxDistance = AnchorMaxYPoint.Y;
                        NoAnchorOnYPlus = false;
                    }
                    else
                    {
                        // At location 2 the negation is overwritten by the raw Y, so a max Y of -5
                        // leaves AnchorYMaxDistance at -5 with NoAnchorOnYPlus true.
                        AnchorYMaxDistance = -AnchorMaxYPoint.Y;
                        if (_valuesTo3D.SelectedFixtureLocation.Value == 2)
                        {
                            AnchorYMaxDistance = AnchorMaxYPoint.Y;
                        }
                        NoAnchorOnYPlus = true;
                    }

                    // A min X at or left of zero is stored negated: -4 gives AnchorXMinDistance 4.
                    // A min X of 3 means no anchor on the minus side and keeps 3 as the distance.
                    if (AnchorMinXPoint != null && AnchorMinXPoint.X <= 0)
                    {
                        NoAnchorOnXMinus = false;
                        AnchorXMinDistance = -AnchorMinXPoint.X;

                    }
                    else
                    {
                        NoAnchorOnXMinus = true;
                        AnchorXMinDistance = AnchorMinXPoint.X;
                    }

                    // For location 2 a min Y at or below zero is stored as the raw Y, so -3 gives
                    // AnchorYMinDistance -3. A positive min Y, such as 2, sets NoAnchorOnYMinus
                    // and keeps 2.
                    if (AnchorMinYPoint != null && AnchorMinYPoint.Y <= 0)
                    {
                        NoAnchorOnYMinus = false;
                        AnchorYMinDistance = -AnchorMinYPoint.Y;
                        if (_valuesTo3D.SelectedFixtureLocation.Value == 2)
                        {
                            AnchorYMinDistance = AnchorMinYPoint.Y;
                        }
                    }
                    else
                    {
                        NoAnchorOnYMinus = true;
                        AnchorYMinDistance = AnchorMinYPoint.Y;
                    }
                }
                else if (_valuesTo3D.SelectedFixtureLocation.Value == 1)
                {
                    // Location 1 applies the same sign tests with X horizontal and Z vertical. A
                    // negative extreme is always negated here. For example, X values of -4 and 6
                    // give AnchorXMinDistance 4 and AnchorXMaxDistance 6, with both X flags false.
                    if (AnchorMaxXPoint != null && AnchorMaxXPoint.X >= 0)
                    {
                        AnchorXMaxDistance = AnchorMaxXPoint.X;
                        NoAnchorOnXPlus = false;
                    }
                    else
                    {
                        AnchorXMaxDistance = -AnchorMaxXPoint.X;
                        NoAnchorOnXPlus = true;
                    }

                    // The vertical distances at location 1 come from Z. For example, a max Z of 8
                    // gives AnchorYMaxDistance 8, and a max Z of -1 gives 1 with NoAnchorOnYPlus
                    // true.
                    if (AnchorMaxYPoint != null && AnchorMaxYPoint.Z >= 0)
                    {
                        AnchorYMaxDistance = AnchorMaxYPoint.Z;
                        NoAnchorOnYPlus = false;
                    }
                    else
                    {
                        AnchorYMaxDistance = -AnchorMaxYPoint.Z;
                        NoAnchorOnYPlus = true;
                    }

                    if (AnchorMinXPoint != null && AnchorMinXPoint.X <= 0)
                    {
                        NoAnchorOnXMinus = false;
                        AnchorXMinDistance = -AnchorMinXPoint.X;
                    }
                    else
                    {
                        NoAnchorOnXMinus = true;
                        AnchorXMinDistance = AnchorMinXPoint.X;
                    }

                    // A min Z of -2 gives AnchorYMinDistance 2 with NoAnchorOnYMinus false. A
                    // positive min Z sets the flag and keeps the value.
                    if (AnchorMinYPoint != null && AnchorMinYPoint.Z <= 0)
                    {
                        NoAnchorOnYMinus = false;
                        AnchorYMinDistance = -AnchorMinYPoint.Z;
                    }
                    else
                    {
                        NoAnchorOnYMinus = true;
                        AnchorYMinDistance = AnchorMinYPoint.Z;
                    }
                }
                else if (_valuesTo3D.SelectedFixtureLocation.Value == 3)
                {
                    // Location 3 reads Y for the horizontal distances and Z for the vertical ones.
                    // It sets no NoAnchorOn flags, so they keep whatever values they held before
                    // the call.
                    if (AnchorMaxXPoint != null && AnchorMaxXPoint.Y >= 0)
                    {
                        AnchorXMaxDistance = AnchorMaxXPoint.Y;
                    }
                    else
                    {
                        AnchorXMaxDistance = -AnchorMaxXPoint.Y;
                    }

                    if (AnchorMaxYPoint != null && AnchorMaxYPoint.Z >= 0)
                    {
                        AnchorYMaxDistance = AnchorMaxYPoint.Z;
                    }
                    else
                    {
                        AnchorYMaxDistance = -AnchorMaxYPoint.Z;
                    }

                    // At location 3 a min Y at or below zero ends up stored as the raw Y, because
                    // the nested check always matches here. For example, -6 gives
                    // AnchorXMinDistance -6.
                    if (AnchorMinXPoint != null && AnchorMinXPoint.Y <= 0)
                    {
                        AnchorXMinDistance = -AnchorMinXPoint.Y;
                        if (_valuesTo3D.SelectedFixtureLocation.Value == 3)
                        {
                            AnchorXMinDistance = AnchorMinXPoint.Y;
                        }
                    }
                    else
                    {
                        AnchorXMinDistance = AnchorMinXPoint.Y;
                    }

                    // Vertical minimum at location 3 follows the usual rule: a min Z of -2 becomes
                    // 2, and a positive min Z is kept as is.
                    if (AnchorMinYPoint != null && AnchorMinYPoint.Z <= 0)
                    {
                        AnchorYMinDistance = -AnchorMinYPoint.Z;
                    }
                    else
                    {
                        AnchorYMinDistance = AnchorMinYPoint.Z;
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception ends the method after logging. Fields assigned before the failure
                // keep their new values, and the rest keep their old ones. The ErrorAsync call is
                // not awaited.
                applicationLogger.ErrorAsync("Masonry - Error in function FindAnchorMinMaxPoints(): ", ex);
            }
        }

        #endregion
        #endregion
    }
}
