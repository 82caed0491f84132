/*
 * Reduces a set of anchor points to one outermost point per row or column, based on the face
 * direction passed in and the fixture location currently selected in the 3D values. The outer
 * switch on the direction string and the inner switch on the fixture location together choose
 * three things: an optional sign filter on one coordinate, the coordinate to group by, and the
 * coordinate whose smallest or largest value wins inside each group. Every matched branch fills
 * the same two lists. Result first holds the filtered copy of the input, ResultPoints collects one
 * winner per group, and at the end Result is refilled with the winners and returned. Errors are
 * logged instead of thrown.
 */
using DevExpress.Xpo.DB;
using DevExpress.Xpo.DB.Helpers;
using DevExpress.Xpo.Logger.Transport;
using DevExpress.Xpo.Logger;
using DALRONO.TORMEREX.Shared.Enums;
using DALRONO.TORMEREX.Shared;
using UnitsNet.Units;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    using FixtureLocation = CMUWallLookupTableColumns.FixtureLocationListEntry;
    /// <summary>
    /// Interaction logic for CMUWall_Layout.xaml
    /// </summary>
    public partial class CMUWall_Layout : UserControl
    {
        /// <summary>
        /// Returns a new list, and the input list itself is not modified. Direction is matched
        /// case-sensitively against "XMinus", "XPlus", "YPlus" and "YMinus". Any other string, or a
        /// fixture location value that matches none of Top, Middle or Bottom, yields an empty list.
        /// An empty input also yields an empty list, because no groups form.
        /// </summary>
        public List<AnchorPoint> GetFilteredPointList(List<AnchorPoint> AnchorPointLt, string Direction)
        {
            // Result does double duty: it holds the filtered candidates while a branch runs, and
            // then the final answer after the swap at the end of the try block.
            List<AnchorPoint> Result = new List<AnchorPoint>();
            List<AnchorPoint> ResultPoints = new List<AnchorPoint>();
            // Reused for every group; only the members of the group currently being processed are
            // held here.
            AnchorPoint[] querys = null;
            try
            {
                switch (Direction)
                {
                    case "XMinus":
                        #region XMinus
                        // The fixture location is read at call time, so the same points and
                        // direction give different results depending on the current selection.
                        switch (_valuesTo3D.SelectedFixtureLocation.Value)
                        {
                            case (int)FixtureLocation.Top:
                                #region Top Fixture
                                for (int i=0; i<AnchorPointLt.Count; i++)
                                {
                                    // XMinus Top and Middle keep only points with X >= 0; a point
                                    // with X exactly 0 is kept.
                                    if (AnchorPointLt[i].X >= 0)
                                    {
                                        Result.Add(AnchorPointLt[i]);
                                    }
                                }
                                // GroupBy puts points with exactly equal Z into one group. Groups
                                // come out in the order their key first appears in Result, so the
                                // output follows that order. Z values that differ only by rounding
                                // form separate groups.
                                var tempFilteredPointsXminusFace = Result.GroupBy(t => t.Z).ToList();
                                for (int j = 0; j< tempFilteredPointsXminusFace.Count; j++)
                                {
                                    // Rebuilds the members of group j from Result, in Result's
                                    // order, by keeping each point the group contains. The lambda
                                    // captures j, but ToArray runs it at once, so each pass sees
                                    // the current group.
                                    querys = Result.Select((t, index) => tempFilteredPointsXminusFace[j].Contains(t) ? t : null).Where(i => i != null)
                                        .ToArray();
                                    // Sorting by X descending and taking Last yields the smallest
                                    // X in the group. Example: points (X=2,Z=0), (X=-1,Z=0),
                                    // (X=5,Z=0), (X=3,Z=4). The filter drops X=-1. The Z=0 group
                                    // sorts to 5,2, so X=2 is kept, and the Z=4 group keeps X=3.
                                    // OrderByDescending is stable, so among tied smallest X
                                    // values, Last picks the one latest in Result.
                                    ResultPoints.Add(querys.OrderByDescending(t => t.X).ToList().Last());
                                }
                                break;
                                #endregion
                            case (int)FixtureLocation.Middle:
                                #region Middle Fixture
                                for (int i = 0; i < AnchorPointLt.Count; i++)
                                {
                                    if (AnchorPointLt[i].X >= 0)
                                    {
                                        Result.Add(AnchorPointLt[i]);
                                    }
                                }
                                // Middle groups by Y instead of Z, giving one point per Y level,
                                // still with the smallest X.
                                var tempFilteredPointsXminus = Result.GroupBy(t => t.Y).ToList();
                                for (int j = 0; j < tempFilteredPointsXminus.Count; j++)
                                {
                                    querys = Result.Select((t, index) => tempFilteredPointsXminus[j].Contains(t) ? t : null).Where(i => i != null).ToArray();
                                    ResultPoints.Add(querys.OrderByDescending(t => t.X).ToList().Last());
                                }
                                break;
                            #endregion
                            case (int)FixtureLocation.Bottom:
                                #region Bottom Fixture
                                for (int i = 0; i < AnchorPointLt.Count; i++)
                                {
                                    // XMinus Bottom filters on Y >= 0 rather than on X.
                                    if (AnchorPointLt[i].Y >= 0)
                                    {
                                        Result.Add(AnchorPointLt[i]);
                                    }
                                }
                                var tempFilteredPointsXminusEnd = Result.GroupBy(t => t.Z).ToList();
                                for (int j = 0; j < tempFilteredPointsXminusEnd.Count; j++)
                                {
                                    querys = Result.Select((t, index) => tempFilteredPointsXminusEnd[j].Contains(t) ? t : null).Where(i => i != null).ToArray();
                                    // First after a descending sort gives the largest Y in the
                                    // group. Among ties, the earliest point in Result wins.
                                    ResultPoints.Add(querys.OrderByDescending(t => t.Y).ToList().First());
                                }
                                break;
                                #endregion
                        }
                        break;
                    #endregion

                    case "XPlus":
                        #region XPlus
                        switch (_valuesTo3D.SelectedFixtureLocation.Value)
                        {
                            case (int)FixtureLocation.Top:
                                #region Top Fixture
                                // The XPlus branches copy every point with no sign filter.
                                // Otherwise they pick like XMinus: Top keeps the smallest X per Z,
                                // Middle the smallest X per Y, and Bottom the largest Y per Z.
                                for (int i = 0; i < AnchorPointLt.Count; i++)
                                {
                                    Result.Add(AnchorPointLt[i]);
                                }
                                var tempFilteredPointsXPlusFace = Result.GroupBy(t => t.Z).ToList();
                                for (int j = 0; j < tempFilteredPointsXPlusFace.Count; j++)
                                {
                                    querys = Result.Select((t, index) => tempFilteredPointsXPlusFace[j].Contains(t) ? t : null).Where(i => i != null)
                                        .ToArray();
                                    ResultPoints.Add(querys.OrderByDescending(t => t.X).ToList().Last());
                                }
                                break;
                            #endregion
                            case (int)FixtureLocation.Middle:
                                #region Middle Fixture

                                for (int i = 0; i < AnchorPointLt.Count; i++)
                                {
                                    Result.Add(AnchorPointLt[i]);
                                }
                                var tempFilteredPointsXPlus = Result.GroupBy(t => t.Y).ToList();
                                for (int j = 0; j < tempFilteredPointsXPlus.Count; j++)
                                {
                                    querys = Result.Select((t, index) => tempFilteredPointsXPlus[j].Contains(t) ? t : null).Where(i => i != null).ToArray();
                                    ResultPoints.Add(querys.OrderByDescending(t => t.X).ToList().Last());
                                }
                                break;
                            #endregion
                            case (int)FixtureLocation.Bottom:
                                #region Bottom Fixture

                                for (int i = 0; i < AnchorPointLt.Count; i++)
                                {
                                    Result.Add(AnchorPointLt[i]);
                                }
                                var tempFilteredPointsXPlusEnd = Result.GroupBy(t => t.Z).ToList();
                                for (int j = 0; j < tempFilteredPointsXPlusEnd.Count; j++)
                                {
                                    querys = Result.Select((t, index) => tempFilteredPointsXPlusEnd[j].Contains(t) ? t : null).Where(i => i != null).ToArray();
                                    ResultPoints.Add(querys.OrderByDescending(t => t.Y).ToList().First());
                                }
                                break;
                                #endregion
                        }
                        break;
                    #endregion

                    case "YPlus":
                        #region YPlus
                        switch (_valuesTo3D.SelectedFixtureLocation.Value)
                        {
                            case (int)FixtureLocation.Top:
                                #region Top Fixture
                                for (int i = 0; i < AnchorPointLt.Count; i++)
                                {
                                    // YPlus Top and Bottom keep only points with Z <= 0, so 0
                                    // counts as kept.
                                    if (AnchorPointLt[i].Z <= 0)
                                    {
                                        Result.Add(AnchorPointLt[i]);
                                    }
                                }
                                // One point per distinct X; the one with the largest Z wins (the
                                // earliest in Result on ties).
                                var TempFilteredPointsYplusFace = Result.GroupBy(t => t.X).ToList();
                                for (int j = 0; j < TempFilteredPointsYplusFace.Count; j++)
                                {
                                    querys = Result.Select((t, index) => TempFilteredPointsYplusFace[j].Contains(t) ? t : null).Where(i => i != null)
                                        .ToArray();
                                    ResultPoints.Add(querys.OrderByDescending(t => t.Z).ToList().First());
                                }
                                break;
                            #endregion
                            case (int)FixtureLocation.Middle:
                                #region Middle Fixture
                                for (int i = 0; i < AnchorPointLt.Count; i++)
                                {
                                    // YPlus Middle filters on Y <= 0, the same axis it later
                                    // maximises, so the winner per X is the largest Y that is
                                    // still at most 0.
                                    if (AnchorPointLt[i].Y <=0)
                                    {
                                        Result.Add(AnchorPointLt[i]);
                                    }
                                }
                                var TempFilteredPointsYplus = Result.GroupBy(t => t.X).ToList();
                                for (int j = 0; j < TempFilteredPointsYplus.Count; j++)
                                {
                                    querys = Result.Select((t, index) => TempFilteredPointsYplus[j].Contains(t) ? t : null).Where(i => i != null)
                                        .ToArray();
                                    // Largest Y within each X group.
                                    ResultPoints.Add(querys.OrderByDescending(t => t.Y).ToList().First());
                                }
                                break;
                            #endregion
                            case (int)FixtureLocation.Bottom:
                                #region Bottom Fixture
                                for (int i = 0; i < AnchorPointLt.Count; i++)
                                {
                                    if (AnchorPointLt[i].Z <= 0)
                                    {
                                        Result.Add(AnchorPointLt[i]);
                                    }
                                }
                                // YPlus Bottom groups by Y rather than X and keeps the point with
                                // the largest Z for each Y level.
                                var TempFilteredPointsYplusEnd = Result.GroupBy(t => t.Y).ToList();
                                for (int j = 0; j < TempFilteredPointsYplusEnd.Count; j++)
                                {
                                    querys = Result.Select((t, index) => TempFilteredPointsYplusEnd[j].Contains(t) ? t : null).Where(i => i != null)
                                        .ToArray();
                                    ResultPoints.Add(querys.OrderByDescending(t => t.Z).ToList().First());
                                }
                                break;
                                #endregion
                        }
                        break;
                    #endregion

                    case "YMinus":
                        #region YMinus
                        switch (_valuesTo3D.SelectedFixtureLocation.Value)
                        {
                            case (int)FixtureLocation.Top:
                                #region Top Fixture
                                // The YMinus branches take every point unfiltered but group and
                                // pick the same way as YPlus: Top keeps the largest Z per X,
                                // Middle the largest Y per X, and Bottom the largest Z per Y.
                                for (int i = 0; i < AnchorPointLt.Count; i++)
                                {
                                    Result.Add(AnchorPointLt[i]);
                                }
                                var TempFilteredPointsYMinusFace = Result.GroupBy(t => t.X).ToList();
                                for (int j = 0; j < TempFilteredPointsYMinusFace.Count; j++)
                                {
                                    querys = Result.Select((t, index) => TempFilteredPointsYMinusFace[j].Contains(t) ? t : null).Where(i => i != null)
                                        .ToArray();
                                    ResultPoints.Add(querys.OrderByDescending(t => t.Z).ToList().First());
                                }
                                break;
                            #endregion
                            case (int)FixtureLocation.Middle:
                                #region Middle Fixture
                                for (int i = 0; i < AnchorPointLt.Count; i++)
                                {
                                    Result.Add(AnchorPointLt[i]);
                                }
                                var TempFilteredPointsYMinus = Result.GroupBy(t => t.X).ToList();
                                for (int j = 0; j < TempFilteredPointsYMinus.Count; j++)
                                {
                                    querys = Result.Select((t, index) => TempFilteredPointsYMinus[j].Contains(t) ? t : null).Where(i => i != null)
                                        .ToArray();
                                    ResultPoints.Add(querys.OrderByDescending(t => t.Y).ToList().First());
                                }
                                break;
                            #endregion
                            case (int)FixtureLocation.Bottom:
                                #region Bottom Fixture
                                for (int i = 0; i < AnchorPointLt.Count; i++)
                                {
                                    Result.Add(AnchorPointLt[i]);
                                }
                                var TempFilteredPointsYMinusEnd = Result.GroupBy(t => t.Y).ToList();
                                for (int j = 0; j < TempFilteredPointsYMinusEnd.Count; j++)
                                {
                                    querys = Result.Select((t, index) => TempFilteredPointsYMinusEnd[j].Contains(t) ? t : null).Where(i => i != null)
                                        .ToArray();
                                    ResultPoints.Add(querys.OrderByDescending(t => t.Z).ToList().First());
                                }
                                break;
                                #endregion
                        }
                        break;
                    #endregion

                    // An unrecognised direction leaves both lists empty, so the swap below returns
                    // an empty list.
                    default:
                        break;
                }
                // Clear followed by AddRange replaces the filtered candidates with the winners,
                // one per group, in group order. Result is returned rather than ResultPoints.
                Result.Clear();
                Result.AddRange(ResultPoints);
            }
            catch (Exception ex)
            {
                // Any exception is logged and not rethrown. One example is a null input list,
                // which fails when a branch reads Count. The caller then receives Result as it
                // stood at that moment: the filtered candidates, or an empty list if the failure
                // came before they were added.
                applicationLogger.ErrorAsync("CMUWall - Error in function GetFilteredPointList(): ", ex);
            }
            // Always returns a list, never null, including on failure.
            return Result;
        }
    }
}
