/*
 * Resizes a base-plate dimension in the wall's 3D layout by moving the model points behind it, and
 * writes the new coordinates straight into the caller's Point3D objects. The signed change is the
 * new value minus the dimension's current Distance, and each visited point moves by half of that
 * change, forward or backward along one axis. The dimension's LineTypeName and the fixture
 * location held in _valuesTo3D choose the axis and the rule. Those rules are Z about a midpoint,
 * or X or Y split at zero or at the extension line nearer zero, and the masonry structure in
 * _valuesTo3D changes some X cases. Nothing is returned. Exceptions are caught and passed to
 * applicationLogger, so points moved before a failure keep their new values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Services;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.ViewModel;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    public partial class CMUWall_Layout : UserControl
    {
        /// <summary>
        /// Moves the model points tied to a base-plate dimension so the dimension reads
        /// NewDimensionValue, giving each side half of the change. Only the first PointList.Count -
        /// ReduceCountBy points are touched; the trailing ReduceCountBy points keep their
        /// coordinates. The Point3D objects are edited in place (assigning a member through the
        /// list indexer compiles only for a reference type), so the caller sees the new coordinates
        /// without a return value. Which axis moves, and where the two sides split, depend on
        /// LineTypeName, SelectedFixtureLocation, SelectedMasonryStructure and the signs of the
        /// extension-line coordinates.
        /// </summary>
        private void AddRemoveSpacingFromSelectedDim(List<Point3D> PointList,
            LinearDim SelectedDimension, double NewDimensionValue,
            int ReduceCountBy)
        {
            // Nothing is rethrown. A failure part-way through the loops is only logged, and points
            // moved before it keep their new values.
            try
            {
                //Update 3DModel Based on Selected dimension value

                bool LeftLocation = _valuesTo3D.SelectedFixtureLocation.Value == 1;

                // tempDist1 and tempDist2 receive the two extension-line coordinates on the axis
                // being edited, ordered per branch. The point loops sort every point against
                // tempDist1.
                double tempDim1 = 0, tempDim2 = 0, tempDist1 = 0, tempDist2 = 0;

                // SelectedDimension is already typed LinearDim, so the as-cast returns the same
                // reference and never turns a live dimension into null. A null argument stays
                // null, and the first read of Distance below throws NullReferenceException before
                // any point has moved, so the list comes back untouched.
                var SelectedDim = SelectedDimension as LinearDim;

                // This stays zero when the new value equals the current distance. It also stays
                // zero when either value is NaN, because both comparisons are then false. In those
                // cases the loops below still run but shift nothing.
                double ExpectedDistance = 0;

                // No lower bound is checked. A new value of zero or below still yields
                // NewDimensionValue - Distance; for example, Distance 4 and new value -2 give -6.
                if (NewDimensionValue < SelectedDim.Distance)
                {
                    // This is the signed change: shrinking gives a negative value and growing a
                    // positive one. Example: Distance 10 and new value 7 give -3, so the two sides
                    // later move 1.5 each and close the gap by 3.
                    ExpectedDistance = (SelectedDim.Distance - NewDimensionValue) * (-1);
                }
                else if (NewDimensionValue > SelectedDim.Distance)
                {
                    // This is the growing case. Example: Distance 6 and new value 8 give +2, so
                    // each side later moves 1 outward. Both comparisons are exact, so a new value
                    // that differs from Distance only by rounding still produces a tiny nonzero
                    // shift, not none.
                    ExpectedDistance = (NewDimensionValue - SelectedDim.Distance);
                }

                // The name must match exactly, using ordinal, case-sensitive string equality. A
                // dimension with any other LineTypeName, or a null name, reaches neither branch
                // and leaves every point unchanged.
                if (SelectedDim.LineTypeName == "BasePlateVerticalDim")
                {
                    // Locations 1 and 3 edit the vertical dimension along Z, splitting the points
                    // at the middle of their Z range. Every other location edits it along Y using
                    // the extension lines. If both extension-line Y values are zero, no Y case
                    // matches and nothing moves.
                    if (LeftLocation)
                    {
                        //To find Centre Value
                        List<Point3D> CoOrdinate_List_RTList_First = PointList.Take(PointList.Count - ReduceCountBy).ToList();
                        // This is the midpoint of the Z range of the points that will move.
                        // Example: Z from 0 to 10 gives 5; with ExpectedDistance 4 the top rises
                        // to 12 and the bottom drops to -2, so the height becomes 14. If the range
                        // is empty (ReduceCountBy >= PointList.Count), Max throws
                        // InvalidOperationException, which the general catch logs.
                        double Centre_BaseLine = ( CoOrdinate_List_RTList_First.Max(p => p.Z) + CoOrdinate_List_RTList_First.Min(p => p.Z)) / 2;

                        //Regenerated Drawing concept
                        for (int i = 0; i < (PointList.Count - ReduceCountBy); i++)
                        {
                            // A point exactly on the midpoint counts as upper and moves up with
                            // the top group.
                            if (PointList[i].Z >= Centre_BaseLine)
                            {
                                // Each group gets half the change, so the upper and lower groups
                                // together move apart by the full ExpectedDistance.
                                PointList[i].Z = PointList[i].Z + ExpectedDistance / 2;
                            }
                            else
                            {
                                // Points below the midpoint move the opposite way. With a negative
                                // ExpectedDistance they rise, so the shape shrinks toward its
                                // middle.
                                PointList[i].Z = PointList[i].Z - ExpectedDistance / 2;
                            }
                        }
                    }
                    else if (_valuesTo3D.SelectedFixtureLocation.Value == 3)
                    {
                        //To find Centre Value
                        List<Point3D> CoOrdinate_List_RTList_First = PointList.Take(PointList.Count - ReduceCountBy).ToList();
                        // This is computed the same way as for location 1, so both locations
                        // resize the vertical dimension about the Z midpoint and never consult the
                        // extension lines.
                        double Centre_BaseLine = (CoOrdinate_List_RTList_First.Max(p => p.Z) + CoOrdinate_List_RTList_First.Min(p => p.Z)) / 2;

                        //Regenerated Drawing concept
                        for (int i = 0; i < (PointList.Count - ReduceCountBy); i++)
                        {
                            // For location 3 the midpoint is taken once, before any point moves.
                            // Points already shifted earlier in this loop therefore do not move
                            // the split for the points that follow. A point exactly on the
                            // midpoint joins the upper group, as it does for location 1.
                            if (PointList[i].Z >= Centre_BaseLine)
                            {
                                // Example with Z from 2 to 6 (midpoint 4) and ExpectedDistance -2:
                                // the top point at 6 drops to 5, and a point sitting on the
                                // midpoint at 4 drops to 3, because the tie sends it with the
                                // upper group.
                                PointList[i].Z = PointList[i].Z + ExpectedDistance / 2;
                            }
                            else
                            {
                                // Continuing that example, the bottom point at 2 rises by 1 to 3.
                                // The Z range of the moved points therefore shrinks from 4 to 2,
                                // which is the full ExpectedDistance of -2.
                                PointList[i].Z = PointList[i].Z - ExpectedDistance / 2;
                            }
                        }
                    }
                    else if (SelectedDim.ExtLine1.Y < 0 && SelectedDim.ExtLine2.Y < 0)
                    {
                        // Both extension lines lie below zero. tempDist1 becomes the one nearer
                        // zero (the larger Y) and tempDist2 the farther one, whichever order
                        // ExtLine1 and ExtLine2 come in.
                        if (SelectedDim.ExtLine2.Y < SelectedDim.ExtLine1.Y)
                        {
                            // Reached when ExtLine2 lies farther below zero than ExtLine1.
                            // Example: ExtLine1.Y -2 and ExtLine2.Y -8 give tempDist1 -2 and
                            // tempDist2 -8, and the loop below then sorts every visited point
                            // against -2.
                            tempDim1 = SelectedDim.ExtLine1.X;
                            tempDist1 = SelectedDim.ExtLine1.Y;
                            tempDim2 = SelectedDim.ExtLine2.X;
                            tempDist2 = SelectedDim.ExtLine2.Y;
                        }
                        else
                        {
                            // Reached when ExtLine1 is the farther line, or when both lines share
                            // one Y, since the strict test above then fails. Example: ExtLine1.Y
                            // -8 and ExtLine2.Y -2 again give tempDist1 -2. Two lines both at -3
                            // give tempDist1 and tempDist2 of -3, so the points split at -3.
                            tempDim1 = SelectedDim.ExtLine2.X;
                            tempDist1 = SelectedDim.ExtLine2.Y;
                            tempDim2 = SelectedDim.ExtLine1.X;
                            tempDist2 = SelectedDim.ExtLine1.Y;
                        }

                        // Only the first Count - ReduceCountBy points are visited. If
                        // ReduceCountBy is at least Count, the loop does nothing. If it is
                        // negative, the index runs past the end, and the resulting
                        // ArgumentOutOfRangeException is logged after earlier points have already
                        // moved.
                        for (int i = 0; i < (PointList.Count - ReduceCountBy); i++)
                        {
                            // In this branch every point at Y >= 0, and every negative point at or
                            // above tempDist1, moves by +ExpectedDistance/2. Points below
                            // tempDist1 move by -ExpectedDistance/2. Example: lines at -2 and -8
                            // with ExpectedDistance 2 become -1 and -9, so the span goes from 6 to
                            // 8.
                            if (PointList[i].Y >= 0)
                            {
                                // For a non-negative point this compares its mirror image across
                                // zero with tempDist1. A match moves the same way as the other
                                // non-negative points.
                                if (-(PointList[i].Y) == tempDist1)
                                {
                                    if (PointList[i].Y >= 0)
                                    {
                                        // Only a point at exactly the mirror of tempDist1 passes
                                        // this test. Example: with tempDist1 -2, a point at Y 2
                                        // and ExpectedDistance 2 ends at 3, the same +1 that every
                                        // other non-negative point gets.
                                        PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                    }
                                    else if (PointList[i].Y < 0)
                                    {
                                        PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                    }
                                }
                                else if (-(PointList[i].Y) > tempDist1)
                                {
                                    // The -(Y) > tempDist1 test holds for Y from zero up to, but
                                    // not including, the mirror of tempDist1. Example with
                                    // tempDist1 -2 and ExpectedDistance -2: a point at 0 drops to
                                    // -1, which carries it below zero.
                                    if (PointList[i].Y >= 0)
                                    {
                                        PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                    }
                                    else if (PointList[i].Y < 0)
                                    {
                                        PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                    }
                                }
                                else if (-(PointList[i].Y) < tempDist1)
                                {
                                    // Non-negative points past the mirror of tempDist1 land here,
                                    // because their negated Y is below tempDist1. Example:
                                    // tempDist1 -2, a point at Y 5 and ExpectedDistance 2 end at
                                    // 6.
                                    PointList[i].Y = PointList[i].Y + ExpectedDistance/2;
                                }
                                else if (-(PointList[i].Y) == tempDist2)
                                {
                                    if (PointList[i].Y >= 0)
                                    {
                                        PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                    }
                                    else if (PointList[i].Y < 0)
                                    {
                                        PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                    }
                                }
                            }
                            else if (PointList[i].Y < 0)
                            {
                                // Equality here is an exact double comparison, so a point counts
                                // as lying on the line only when its Y is identical to tempDist1.
                                // A point off by rounding is sorted by the > or < test instead,
                                // which gives the same +ExpectedDistance/2 as long as it is still
                                // above tempDist1.
                                if (PointList[i].Y == tempDist1)
                                {
                                    // This is the nearer extension line itself, matched by exact
                                    // equality. Example: tempDist1 -2 with ExpectedDistance 2
                                    // moves it to -1; with ExpectedDistance -4 it moves to 0. The
                                    // farther line, at tempDist2, goes the other way through the <
                                    // test below.
                                    PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                }
                                else if (PointList[i].Y > tempDist1)
                                {
                                    // Negative points strictly between tempDist1 and zero move
                                    // with the nearer line. Example: tempDist1 -2, a point at -1
                                    // and ExpectedDistance 2 end at 0, keeping the same distance
                                    // from the nearer line at -1.
                                    PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                }
                                else if (PointList[i].Y < tempDist1)
                                {
                                    // Points beyond the nearer line, including the farther line at
                                    // tempDist2, move the opposite way. This is why the gap
                                    // between the two lines changes by the full ExpectedDistance.
                                    PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                }
                                else if (PointList[i].Y == tempDist2)
                                {
                                    if (PointList[i].Y >= 0)
                                    {
                                        PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                    }
                                    else if (PointList[i].Y < 0)
                                    {
                                        PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                    }
                                }
                            }
                        }
                    }
                    else if (SelectedDim.ExtLine1.Y > 0 && SelectedDim.ExtLine2.Y > 0)
                    {
                        // Both extension lines lie above zero. tempDist1 becomes the one nearer
                        // zero (the smaller Y) and tempDist2 the farther one.
                        if (SelectedDim.ExtLine2.Y < SelectedDim.ExtLine1.Y)
                        {
                            // Reached when ExtLine2 is the smaller, nearer line. Example:
                            // ExtLine1.Y 8 and ExtLine2.Y 2 give tempDist1 2 and tempDist2 8, so
                            // in the loop below only a point at exactly 2 moves downward on the
                            // positive side.
                            tempDim1 = SelectedDim.ExtLine2.X;
                            tempDist1 = SelectedDim.ExtLine2.Y;
                            tempDim2 = SelectedDim.ExtLine1.X;
                            tempDist2 = SelectedDim.ExtLine1.Y;
                        }
                        else
                        {
                            // Reached when ExtLine1 is nearer, or when the two share one Y.
                            // Example: ExtLine1.Y 2 and ExtLine2.Y 8 give tempDist1 2. Two lines
                            // both at 5 give tempDist1 5, so only points exactly at 5 move down.
                            tempDim1 = SelectedDim.ExtLine1.X;
                            tempDist1 = SelectedDim.ExtLine1.Y;
                            tempDim2 = SelectedDim.ExtLine2.X;
                            tempDist2 = SelectedDim.ExtLine2.Y;
                        }

                        // Each index is read and written once, and every test uses that point's
                        // coordinate before its own shift, so the order of points in the list does
                        // not change the result. A Point3D object that appears at two visited
                        // indexes is shifted twice, once per index. The same holds for every loop
                        // in this method.
                        for (int i = 0; i < (PointList.Count - ReduceCountBy); i++)
                        {
                            // In this branch a point exactly at tempDist1 moves by
                            // -ExpectedDistance/2. Every other point at Y >= 0, whether between
                            // zero and tempDist1 or beyond it, moves by +ExpectedDistance/2, and
                            // every negative point moves by -ExpectedDistance/2. Example: lines at
                            // 2 and 8 with ExpectedDistance 2 become 1 and 9, so the span goes
                            // from 6 to 8, and a point at 5 moves to 6.
                            if (PointList[i].Y >= 0)
                            {
                                // This is an exact double match. A point that sits on the nearer
                                // line but differs from tempDist1 by rounding falls into the > or
                                // < test and moves up with the others instead of down.
                                if (PointList[i].Y == tempDist1)
                                {
                                    // This is the nearer line, matched exactly. Example with
                                    // tempDist1 2: ExpectedDistance 2 moves it to 1, and
                                    // ExpectedDistance -2 moves it to 3, so it always goes
                                    // opposite to the points beyond it.
                                    PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                }
                                else if (PointList[i].Y > tempDist1)
                                {
                                    if (PointList[i].Y >= 0)
                                    {
                                        // Points above the nearer line, the farther line included,
                                        // land here. Example: tempDist2 8 with ExpectedDistance 2
                                        // ends at 9, and with ExpectedDistance -2 at 7.
                                        PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                    }
                                    else if (PointList[i].Y < 0)
                                    {
                                        PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                    }
                                }
                                else if (PointList[i].Y < tempDist1)
                                {
                                    // Points between zero and the nearer line move up with the
                                    // farther line rather than with tempDist1.
                                    PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                }
                                else if (-(PointList[i].Y) == tempDist2)
                                {
                                    if (PointList[i].Y >= 0)
                                    {
                                        PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                    }
                                    else if (PointList[i].Y < 0)
                                    {
                                        PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                    }
                                }
                            }
                            else if (PointList[i].Y < 0)
                            {
                                // Every negative point in this half moves by -ExpectedDistance/2,
                                // whichever comparison with tempDist1 holds.
                                if (-(PointList[i].Y) == tempDist1)
                                {
                                    if (PointList[i].Y >= 0)
                                    {
                                        PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                    }
                                    else if (PointList[i].Y < 0)
                                    {
                                        // For a negative point, -(Y) == tempDist1 means it mirrors
                                        // the nearer line across zero. Example: tempDist1 2, a
                                        // point at -2 and ExpectedDistance 2 end at -3, like every
                                        // other negative point in this branch.
                                        PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                    }
                                }
                                else if (-(PointList[i].Y) > tempDist1)
                                {
                                    if (PointList[i].Y >= 0)
                                    {
                                        PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                    }
                                    else if (PointList[i].Y < 0)
                                    {
                                        // Negative points farther from zero than the mirror of
                                        // tempDist1 land here, since their negated Y exceeds it.
                                        // Example: tempDist1 2, a point at -5 and ExpectedDistance
                                        // 2 end at -6.
                                        PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                    }
                                }
                                else if (-(PointList[i].Y) < tempDist1)
                                {
                                    // Negative points closer to zero than the mirror of tempDist1
                                    // land here. Example: tempDist1 2, a point at -1 and
                                    // ExpectedDistance 2 end at -2, so the point still moves away
                                    // from the positive side.
                                    PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                }
                                else if (PointList[i].Y == tempDist2)
                                {
                                    if (PointList[i].Y >= 0)
                                    {
                                        PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                    }
                                    else if (PointList[i].Y < 0)
                                    {
                                        PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                    }
                                }
                            }
                        }
                    }
                    else if (SelectedDim.ExtLine1.Y < 0 && SelectedDim.ExtLine2.Y > 0)
                    {
                        // The extension lines straddle zero with ExtLine1 below. Both sub-branches
                        // give the same result: points at Y >= 0 move by +ExpectedDistance/2 and
                        // points below zero by -ExpectedDistance/2, so the split is at zero rather
                        // than at an extension line. Example: lines at -6 and 3 with
                        // ExpectedDistance 2 become -7 and 4, so the span goes from 9 to 11.
                        if (SelectedDim.ExtLine2.Y < -(SelectedDim.ExtLine1.Y))
                        {
                            // Here the positive line is nearer zero, so it becomes tempDist1.
                            // Otherwise the negative line does. The choice changes which
                            // comparisons fire but not the direction any point moves.
                            tempDim1 = SelectedDim.ExtLine2.X;
                            // Reached when the positive line is strictly nearer zero. Example:
                            // ExtLine1.Y -6 and ExtLine2.Y 3 give 3 < 6, so tempDist1 is 3 and
                            // tempDist2 is -6. Lines at -4 and 4 fail the strict test and go to
                            // the else branch.
                            tempDist1 = SelectedDim.ExtLine2.Y;
                            tempDim2 = SelectedDim.ExtLine1.X;
                            tempDist2 = SelectedDim.ExtLine1.Y;

                            for (int i = 0; i < (PointList.Count - ReduceCountBy); i++)
                            {
                                if (PointList[i].Y >= 0)
                                {
                                    if (PointList[i].Y == tempDist1)
                                    {
                                        // This is the positive line itself. Example: tempDist1 3
                                        // with ExpectedDistance 2 ends at 4, moving outward with
                                        // the rest of the non-negative side.
                                        PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                    }
                                    else if (PointList[i].Y > tempDist1)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            // Points above tempDist1 land here. Example: a point
                                            // at 7 with ExpectedDistance 2 ends at 8, so the whole
                                            // positive side shifts by the same amount.
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                    else if (PointList[i].Y < tempDist1)
                                    {
                                        // Points from zero up to tempDist1, zero included, land
                                        // here. Example: a point at 0 with ExpectedDistance 2 ends
                                        // at 1, so zero and the positive line move together as one
                                        // block.
                                        PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                    }
                                    else if (-(PointList[i].Y) == tempDist2)
                                    {
                                        PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                    }
                                }
                                else if (PointList[i].Y < 0)
                                {
                                    if (-(PointList[i].Y) == tempDist1)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            // A negative point that mirrors tempDist1 lands here.
                                            // Example: tempDist1 3, a point at -3 and
                                            // ExpectedDistance 2 end at -4.
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                    else if (-(PointList[i].Y) > tempDist1)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            // Negative points beyond the mirror of tempDist1 land
                                            // here, and the ExtLine1 line is among them. Example:
                                            // tempDist1 3, a point at -8 and ExpectedDistance 2
                                            // end at -9.
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                    else if (-(PointList[i].Y) < tempDist1)
                                    {
                                        // Negative points between the mirror of tempDist1 and zero
                                        // land here. Example: tempDist1 3, a point at -1 and
                                        // ExpectedDistance 2 end at -2, on the same side as the
                                        // rest of the negative group.
                                        PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                    }
                                    else if (PointList[i].Y == tempDist2)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The negative line is nearer zero, or both lines are the same
                            // distance from zero. tempDist1 is negative, so non-negative points
                            // all fall through to +ExpectedDistance/2 and negative points to
                            // -ExpectedDistance/2.
                            tempDim1 = SelectedDim.ExtLine1.X;
                            // Reached when the negative line is nearer zero, or when both lines
                            // are equally far from it. Example: ExtLine1.Y -2 and ExtLine2.Y 5
                            // fail 5 < 2, giving tempDist1 -2 and tempDist2 5. Lines at -4 and 4
                            // fail 4 < 4 and give tempDist1 -4.
                            tempDist1 = SelectedDim.ExtLine1.Y;
                            tempDim2 = SelectedDim.ExtLine2.X;
                            tempDist2 = SelectedDim.ExtLine2.Y;

                            for (int i = 0; i < (PointList.Count - ReduceCountBy); i++)
                            {
                                if (PointList[i].Y >= 0)
                                {
                                    if (-(PointList[i].Y) == tempDist1)
                                    {
                                        // A non-negative point that mirrors tempDist1 lands here.
                                        // Example: tempDist1 -2, a point at 2 and ExpectedDistance
                                        // 2 end at 3.
                                        PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                    }
                                    else if (-(PointList[i].Y) > tempDist1)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            // Non-negative points below the mirror of tempDist1,
                                            // zero included, land here. Example: tempDist1 -2, a
                                            // point at 1 and ExpectedDistance 2 end at 2.
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                    else if (-(PointList[i].Y) < tempDist1)
                                    {
                                        // Non-negative points beyond the mirror of tempDist1 land
                                        // here, and the positive line is among them. Example:
                                        // tempDist2 5 with ExpectedDistance 2 ends at 6.
                                        PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                    }
                                    else if (-(PointList[i].Y) == tempDist2)
                                    {
                                        PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                    }
                                }
                                else if (PointList[i].Y < 0)
                                {
                                    if (PointList[i].Y == tempDist1)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            // This is the negative line itself, matched exactly.
                                            // Example: tempDist1 -2 with ExpectedDistance 2 ends
                                            // at -3.
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                    else if (PointList[i].Y > tempDist1)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            // Negative points strictly between tempDist1 and zero
                                            // land here. Example: tempDist1 -2, a point at -0.5
                                            // and ExpectedDistance 2 end at -1.5.
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                    else if (PointList[i].Y < tempDist1)
                                    {
                                        // Negative points below tempDist1 land here. Example:
                                        // tempDist1 -2, a point at -4 and ExpectedDistance 2 end
                                        // at -5.
                                        PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                    }
                                    else if (PointList[i].Y == tempDist2)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (SelectedDim.ExtLine1.Y > 0 && SelectedDim.ExtLine2.Y < 0)
                    {
                        // This mirrors the previous case, with ExtLine1 above zero and ExtLine2
                        // below. Every point at Y >= 0 moves by +ExpectedDistance/2 and every
                        // negative point by -ExpectedDistance/2, whichever line is nearer zero.
                        // Example: lines at 4 and -1 with ExpectedDistance -2 become 3 and 0, so
                        // the span goes from 5 to 3.
                        if (-(SelectedDim.ExtLine2.Y) < SelectedDim.ExtLine1.Y)
                        {
                            // Reached when the negative ExtLine2 is strictly nearer zero. Example:
                            // ExtLine1.Y 4 and ExtLine2.Y -1 give 1 < 4, so tempDist1 is -1 and
                            // tempDist2 is 4. Lines at 3 and -3 fail the strict test and go to the
                            // else branch.
                            tempDim1 = SelectedDim.ExtLine2.X;
                            tempDist1 = SelectedDim.ExtLine2.Y;
                            tempDim2 = SelectedDim.ExtLine1.X;
                            tempDist2 = SelectedDim.ExtLine1.Y;

                            for (int i = 0; i < (PointList.Count - ReduceCountBy); i++)
                            {
                                if (PointList[i].Y >= 0)
                                {
                                    if (-(PointList[i].Y) == tempDist1)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            // A non-negative point that mirrors tempDist1 lands
                                            // here. Example: tempDist1 -1, a point at 1 and
                                            // ExpectedDistance -2 end at 0.
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                    else if (-(PointList[i].Y) > tempDist1)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            // Non-negative points below the mirror of tempDist1
                                            // land here. Example: tempDist1 -1, a point at 0.5 and
                                            // ExpectedDistance -2 end at -0.5, which is below zero
                                            // after the move.
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                    else if (-(PointList[i].Y) < tempDist1)
                                    {
                                        // Non-negative points beyond the mirror of tempDist1 land
                                        // here. Example: tempDist1 -1, a point at 3 and
                                        // ExpectedDistance -2 end at 2.
                                        PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                    }
                                    else if (-(PointList[i].Y) == tempDist2)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                }
                                else if (PointList[i].Y < 0)
                                {
                                    if (PointList[i].Y == tempDist1)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            // This is the negative line itself. Example: tempDist1
                                            // -1 with ExpectedDistance 2 ends at -2, moving
                                            // opposite to the positive side.
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                    else if (PointList[i].Y > tempDist1)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            // Negative points between tempDist1 and zero land
                                            // here. Example: tempDist1 -1, a point at -0.5 and
                                            // ExpectedDistance -2 end at 0.5.
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                    else if (PointList[i].Y < tempDist1)
                                    {
                                        // Negative points below tempDist1 land here. Example:
                                        // tempDist1 -1, a point at -3 and ExpectedDistance -2 end
                                        // at -2.
                                        PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                    }
                                    else if (PointList[i].Y == tempDist2)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Reached when ExtLine1 is nearer zero, or when both lines are equally
                            // far from it. Example: ExtLine1.Y 2 and ExtLine2.Y -5 fail 5 < 2,
                            // giving tempDist1 2 and tempDist2 -5. Lines at 3 and -3 also land
                            // here, with tempDist1 3.
                            tempDim1 = SelectedDim.ExtLine1.X;
                            tempDist1 = SelectedDim.ExtLine1.Y;
                            tempDim2 = SelectedDim.ExtLine2.X;
                            tempDist2 = SelectedDim.ExtLine2.Y;

                            for (int i = 0; i < (PointList.Count - ReduceCountBy); i++)
                            {
                                if (PointList[i].Y >= 0)
                                {
                                    if (PointList[i].Y == tempDist1)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            // This is the positive line itself. Example: tempDist1
                                            // 2 with ExpectedDistance 2 ends at 3.
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                    else if (PointList[i].Y > tempDist1)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            // Points above tempDist1 land here. Example: a point
                                            // at 6 with ExpectedDistance 2 ends at 7.
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                    else if (PointList[i].Y < tempDist1)
                                    {
                                        // Points from zero up to tempDist1 land here. Example: a
                                        // point at 0 with ExpectedDistance 2 ends at 1, together
                                        // with the positive line.
                                        PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                    }
                                    else if (-(PointList[i].Y) == tempDist2)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                }
                                else if (PointList[i].Y < 0)
                                {
                                    if (-(PointList[i].Y) == tempDist1)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            // A negative point that mirrors tempDist1 lands here.
                                            // Example: tempDist1 2, a point at -2 and
                                            // ExpectedDistance 2 end at -3.
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                    else if (-(PointList[i].Y) > tempDist1)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            // Negative points beyond the mirror of tempDist1 land
                                            // here, and the ExtLine2 line is among them. Example:
                                            // tempDist2 -5 with ExpectedDistance 2 ends at -6.
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                    else if (-(PointList[i].Y) < tempDist1)
                                    {
                                        // Negative points nearer zero than the mirror of tempDist1
                                        // land here. Example: tempDist1 2, a point at -1 and
                                        // ExpectedDistance 2 end at -2.
                                        PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                    }
                                    else if (PointList[i].Y == tempDist2)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (SelectedDim.ExtLine1.Y != 0 && SelectedDim.ExtLine2.Y == 0)
                    {
                        // ExtLine2 sits exactly on zero. With ExtLine1 below, tempDist1 is zero:
                        // the point at zero and everything above it move by +ExpectedDistance/2,
                        // and negative points move by -ExpectedDistance/2. Example: lines at 0 and
                        // -5 with ExpectedDistance 2 become 1 and -6, so the span goes from 5 to
                        // 7.
                        if (SelectedDim.ExtLine1.Y < 0)
                        {
                            // Example: ExtLine1.Y -5 and ExtLine2.Y 0 give tempDist1 0 and
                            // tempDist2 -5, so every tempDist1 comparison in the loop below is a
                            // comparison with zero.
                            tempDim1 = SelectedDim.ExtLine2.X;
                            tempDist1 = SelectedDim.ExtLine2.Y;
                            tempDim2 = SelectedDim.ExtLine1.X;
                            tempDist2 = SelectedDim.ExtLine1.Y;

                            for (int i = 0; i < (PointList.Count - ReduceCountBy); i++)
                            {
                                if (PointList[i].Y >= 0)
                                {
                                    // A point exactly at zero matches tempDist1 here and goes with
                                    // the non-negative side.
                                    if (PointList[i].Y == tempDist1)
                                    {
                                        // Example: with ExpectedDistance -2 the line at zero moves
                                        // to -1, the same way as every point above it.
                                        PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                    }
                                    else if (PointList[i].Y > tempDist1)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            // Points strictly above zero land here. Example: a
                                            // point at 3 with ExpectedDistance 2 ends at 4.
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                    else if (PointList[i].Y < tempDist1)
                                    {
                                        PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                    }
                                    else if (-(PointList[i].Y) == tempDist2)
                                    {
                                        PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                    }
                                }
                                else if (PointList[i].Y < 0)
                                {
                                    if (-(PointList[i].Y) == tempDist1)
                                    {
                                        PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                    }
                                    else if (-(PointList[i].Y) > tempDist1)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            // For a negative Y, -(Y) is positive and so always
                                            // above tempDist1 0, which sends every negative point
                                            // here. Example: a point at -2 with ExpectedDistance 2
                                            // ends at -3.
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                    else if (-(PointList[i].Y) < tempDist1)
                                    {
                                        PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                    }
                                    else if (PointList[i].Y == tempDist2)
                                    {
                                        PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // ExtLine1 is above zero, so tempDist1 is that positive coordinate.
                            // The split is still at zero: points at Y >= 0, zero included, move by
                            // +ExpectedDistance/2, and negative points by -ExpectedDistance/2.
                            tempDim1 = SelectedDim.ExtLine1.X;
                            // Example: ExtLine1.Y 5 and ExtLine2.Y 0 give tempDist1 5 and
                            // tempDist2 0.
                            tempDist1 = SelectedDim.ExtLine1.Y;
                            tempDim2 = SelectedDim.ExtLine2.X;
                            tempDist2 = SelectedDim.ExtLine2.Y;

                            for (int i = 0; i < (PointList.Count - ReduceCountBy); i++)
                            {
                                if (PointList[i].Y >= 0)
                                {
                                    if (-(PointList[i].Y) == tempDist1)
                                    {
                                        PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                    }
                                    else if (-(PointList[i].Y) > tempDist1)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                    else if (-(PointList[i].Y) < tempDist1)
                                    {
                                        // -(Y) is zero or below for every non-negative Y, and
                                        // tempDist1 is positive, so all non-negative points arrive
                                        // at this line. Example: a point at 2 with
                                        // ExpectedDistance 2 ends at 3.
                                        PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                    }
                                    else if (-(PointList[i].Y) == tempDist2)
                                    {
                                        PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                    }
                                }
                                else if (PointList[i].Y < 0)
                                {
                                    if (PointList[i].Y == tempDist1)
                                    {
                                        PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                    }
                                    else if (PointList[i].Y > tempDist1)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                    else if (PointList[i].Y < tempDist1)
                                    {
                                        // Every negative Y is below the positive tempDist1, so all
                                        // negative points arrive at this line. Example: a point at
                                        // -2 with ExpectedDistance 2 ends at -3.
                                        PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                    }
                                    else if (PointList[i].Y == tempDist2)
                                    {
                                        PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                    }
                                }
                            }
                        }
                    }
                    else if (SelectedDim.ExtLine1.Y == 0 && SelectedDim.ExtLine2.Y != 0)
                    {
                        // ExtLine1 sits exactly on zero. With ExtLine2 below, tempDist1 is that
                        // negative coordinate, and points split at zero as usual. Example: lines
                        // at 0 and -4 with ExpectedDistance -2 become -1 and -3, so the span goes
                        // from 4 to 2.
                        if (SelectedDim.ExtLine2.Y < 0)
                        {
                            // Example: ExtLine1.Y 0 and ExtLine2.Y -4 give tempDist1 -4 and
                            // tempDist2 0.
                            tempDim1 = SelectedDim.ExtLine2.X;
                            tempDist1 = SelectedDim.ExtLine2.Y;
                            tempDim2 = SelectedDim.ExtLine1.X;
                            tempDist2 = SelectedDim.ExtLine1.Y;

                            for (int i = 0; i < (PointList.Count - ReduceCountBy); i++)
                            {
                                if (PointList[i].Y >= 0)
                                {
                                    if (-(PointList[i].Y) == tempDist1)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            // A non-negative point that mirrors tempDist1 lands
                                            // here. Example: tempDist1 -4, a point at 4 and
                                            // ExpectedDistance -2 end at 3.
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                    else if (-(PointList[i].Y) > tempDist1)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            // Non-negative points below the mirror of tempDist1
                                            // land here, and the line at zero is among them.
                                            // Example: a point at 2 with ExpectedDistance -2 ends
                                            // at 1.
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                    else if (-(PointList[i].Y) < tempDist1)
                                    {
                                        // Non-negative points beyond the mirror of tempDist1 land
                                        // here. Example: tempDist1 -4, a point at 6 and
                                        // ExpectedDistance -2 end at 5.
                                        PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                    }
                                    else if (-(PointList[i].Y) == tempDist2)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                }
                                else if (PointList[i].Y < 0)
                                {
                                    if (PointList[i].Y == tempDist1)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            // This is the negative line itself. Example: tempDist1
                                            // -4 with ExpectedDistance 2 ends at -5, while the
                                            // zero line rises to 1.
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                    else if (PointList[i].Y > tempDist1)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            // Negative points between tempDist1 and zero land
                                            // here. Example: a point at -2 with ExpectedDistance 2
                                            // ends at -3.
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                    else if (PointList[i].Y < tempDist1)
                                    {
                                        // Negative points below tempDist1 land here. Example:
                                        // tempDist1 -4, a point at -6 and ExpectedDistance 2 end
                                        // at -7.
                                        PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                    }
                                    else if (PointList[i].Y == tempDist2)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // ExtLine2 is above zero, so tempDist1 is zero. The point at zero
                            // moves down with the negative side, and only points above zero move
                            // up. Example: lines at 0 and 5 with ExpectedDistance 2 become -1 and
                            // 6, so the span goes from 5 to 7.
                            tempDim1 = SelectedDim.ExtLine1.X;
                            // Example: ExtLine1.Y 0 and ExtLine2.Y 5 give tempDist1 0 and
                            // tempDist2 5. Only an exact zero is treated as the lower line.
                            tempDist1 = SelectedDim.ExtLine1.Y;
                            tempDim2 = SelectedDim.ExtLine2.X;
                            tempDist2 = SelectedDim.ExtLine2.Y;

                            for (int i = 0; i < (PointList.Count - ReduceCountBy); i++)
                            {
                                if (PointList[i].Y >= 0)
                                {
                                    // Unlike most cases, a point exactly at zero moves by
                                    // -ExpectedDistance/2 here, because zero is the lower
                                    // extension line of this dimension.
                                    if (PointList[i].Y == tempDist1)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            // Example: with ExpectedDistance -2 the zero line
                                            // moves up to 1, toward the positive side, which moves
                                            // down by 1.
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                    else if (PointList[i].Y > tempDist1)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            // Points above zero land here, and the line at
                                            // tempDist2 is among them. Example: the line at 5 with
                                            // ExpectedDistance -2 ends at 4.
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                    else if (PointList[i].Y < tempDist1)
                                    {
                                        PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                    }
                                    else if (-(PointList[i].Y) == tempDist2)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                }
                                else if (PointList[i].Y < 0)
                                {
                                    if (-(PointList[i].Y) == tempDist1)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                    else if (-(PointList[i].Y) > tempDist1)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            // For a negative Y, -(Y) is positive and above
                                            // tempDist1 0, so every negative point lands here.
                                            // Example: a point at -3 with ExpectedDistance -2 ends
                                            // at -2.
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                    else if (-(PointList[i].Y) < tempDist1)
                                    {
                                        PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                    }
                                    else if (PointList[i].Y == tempDist2)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (SelectedDim.LineTypeName == "BasePlateHorizontalDim")
                {
                    // For the horizontal dimension, locations 1 and 2 move X and location 3 moves
                    // Y. Any other location leaves every point unchanged. Unlike the vertical
                    // case, location 1 here uses the extension lines rather than a midpoint.
                    if (_valuesTo3D.SelectedFixtureLocation.Value == 1 || _valuesTo3D.SelectedFixtureLocation.Value == 2)
                    {
                        // Both X extension lines are left of zero, and the result depends on the
                        // masonry structure. For structure 3 the points split at zero: X >= 0
                        // moves by +ExpectedDistance/2 and X < 0 by -ExpectedDistance/2. For any
                        // other structure the narrower rules below apply.
                        if (SelectedDim.ExtLine1.X < 0 && SelectedDim.ExtLine2.X < 0)
                        {
                            // tempDist1 becomes the line nearer zero (the larger X) and tempDist2
                            // the farther one.
                            if (SelectedDim.ExtLine2.X < SelectedDim.ExtLine1.X)
                            {
                                // Reached when ExtLine2 is farther left than ExtLine1. Example:
                                // ExtLine1.X -2 and ExtLine2.X -7 give tempDist1 -2 and tempDist2
                                // -7.
                                tempDim1 = SelectedDim.ExtLine1.X;
                                tempDist1 = SelectedDim.ExtLine1.X;
                                tempDim2 = SelectedDim.ExtLine2.X;
                                tempDist2 = SelectedDim.ExtLine2.X;
                            }
                            else
                            {
                                // Reached when ExtLine1 is the farther line, or when both share
                                // one X. Example: ExtLine1.X -7 and ExtLine2.X -2 also give
                                // tempDist1 -2. Two lines at the same X give tempDist1 equal to
                                // tempDist2.
                                tempDim1 = SelectedDim.ExtLine2.X;
                                tempDist1 = SelectedDim.ExtLine2.X;
                                tempDim2 = SelectedDim.ExtLine1.X;
                                tempDist2 = SelectedDim.ExtLine1.X;
                            }

                            for (int i = 0; i < (PointList.Count -ReduceCountBy); i++)
                            {
                                if (PointList[i].X >= 0)
                                {
                                    // For structures other than 3, non-negative points keep their
                                    // X. The one exception is a point whose X exactly mirrors
                                    // tempDist1 across zero, which moves by -ExpectedDistance/2.
                                    if (_valuesTo3D.SelectedMasonryStructure.Value != 3)
                                    {
                                        // This compares the negated X with the negative tempDist1
                                        // by exact double equality. With tempDist1 -2, a point at
                                        // 2 passes, and a point at 2.0000001 fails and stays where
                                        // it is.
                                        if (-(PointList[i].X) == tempDist1)
                                        {
                                            // Example: tempDist1 -2, a point at X 2 and
                                            // ExpectedDistance 2 end at 1. With ExpectedDistance
                                            // -2 the point ends at 3.
                                            PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                        }
                                    }
                                    else
                                    {
                                        // With structure 3, every non-negative point moves by
                                        // +ExpectedDistance/2, whatever its relation to tempDist1.
                                        if (-(PointList[i].X) == tempDist1)
                                        {
                                            if (PointList[i].X >= 0)
                                            {
                                                // Structure 3, the mirror point. Example: tempDist1
                                                // -2, a point at 2 and ExpectedDistance 2 end at 3,
                                                // together with the rest of the non-negative side.
                                                PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].X < 0)
                                            {
                                                PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (-(PointList[i].X) > tempDist1)
                                        {
                                            if (PointList[i].X >= 0)
                                            {
                                                // Structure 3, points from zero up to the mirror of
                                                // tempDist1. Example: a point at 0 with
                                                // ExpectedDistance 2 ends at 1.
                                                PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].X < 0)
                                            {
                                                PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (-(PointList[i].X) < tempDist1)
                                        {
                                            // Structure 3, points beyond the mirror of tempDist1.
                                            // Example: tempDist1 -2, a point at 5 and
                                            // ExpectedDistance 2 end at 6.
                                            PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                        }
                                        else if (-(PointList[i].X) == tempDist2)
                                        {
                                            if (PointList[i].X >= 0)
                                            {
                                                PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].X < 0)
                                            {
                                                PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                            }
                                        }
                                    }
                                }
                                else if (PointList[i].X < 0)
                                {
                                    // On the negative side, the point exactly at tempDist1 and
                                    // every point beyond it move by -ExpectedDistance/2, whatever
                                    // the structure.
                                    if (PointList[i].X == tempDist1)
                                    {
                                        // This is the nearer line itself, for any structure.
                                        // Example: tempDist1 -2 with ExpectedDistance 2 ends at
                                        // -3.
                                        PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                    }
                                    else if (PointList[i].X > tempDist1)
                                    {
                                        // Points strictly between tempDist1 and zero are the only
                                        // ones here whose direction depends on the structure.
                                        // Structure 3 moves them by -ExpectedDistance/2 with the
                                        // rest of the negative side. Any other structure moves
                                        // them by +ExpectedDistance/2.
                                        if (_valuesTo3D.SelectedMasonryStructure.Value == 3)
                                        {
                                            // Example with structure 3: tempDist1 -2, a point at
                                            // -1 and ExpectedDistance 2 end at -2, moving the same
                                            // way as the nearer line.
                                            PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                        }
                                        else
                                        {
                                            // Example with any other structure: tempDist1 -2, a
                                            // point at -1 and ExpectedDistance 2 end at 0. With a
                                            // positive ExpectedDistance, these points move toward
                                            // zero while the nearer line moves away from it.
                                            PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                        }
                                    }
                                    else if (PointList[i].X < tempDist1)
                                    {
                                        // Points past the nearer line land here, and the farther
                                        // line is among them. Example: tempDist2 -7 with
                                        // ExpectedDistance 2 ends at -8.
                                        PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                    }
                                    else if (PointList[i].X == tempDist2)
                                    {
                                        if (PointList[i].X >= 0)
                                        {
                                            PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].X < 0)
                                        {
                                            PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                        }
                                    }
                                }
                            }
                        }
                        else if (SelectedDim.ExtLine1.X > 0 && SelectedDim.ExtLine2.X > 0)
                        {
                            // Both X extension lines are right of zero. tempDist1 becomes the
                            // nearer one (the smaller X) and tempDist2 the farther one.
                            if (SelectedDim.ExtLine2.X < SelectedDim.ExtLine1.X)
                            {
                                // Reached when ExtLine2 is the smaller, nearer X. Example:
                                // ExtLine1.X 8 and ExtLine2.X 2 give tempDist1 2 and tempDist2 8.
                                tempDim1 = SelectedDim.ExtLine2.X;
                                tempDist1 = SelectedDim.ExtLine2.X;
                                tempDim2 = SelectedDim.ExtLine1.X;
                                tempDist2 = SelectedDim.ExtLine1.X;
                            }
                            else
                            {
                                // Reached when ExtLine1 is nearer, or when both lines share one X.
                                // Example: ExtLine1.X 2 and ExtLine2.X 8 give tempDist1 2. Two
                                // lines at the same X give tempDist1 equal to tempDist2.
                                tempDim1 = SelectedDim.ExtLine1.X;
                                tempDist1 = SelectedDim.ExtLine1.X;
                                tempDim2 = SelectedDim.ExtLine2.X;
                                tempDist2 = SelectedDim.ExtLine2.X;
                            }

                            for (int i = 0; i < (PointList.Count - ReduceCountBy); i++)
                            {
                                // Non-negative points move by +ExpectedDistance/2, except the one
                                // exactly at tempDist1, which moves by -ExpectedDistance/2 unless
                                // the structure is 2. All negative points move by
                                // -ExpectedDistance/2. Example for a structure other than 2: lines
                                // at 2 and 8 with ExpectedDistance 2 become 1 and 9, so the span
                                // goes from 6 to 8.
                                if (PointList[i].X >= 0)
                                {
                                    // Structure 2 is tested first, so for that structure a point
                                    // on the nearer line moves up with its neighbours instead of
                                    // toward zero. Putting the next test first would change which
                                    // way that point goes.
                                    if (PointList[i].X == tempDist1 && _valuesTo3D.SelectedMasonryStructure.Value == 2)
                                    {
                                        // Structure 2, the nearer line. Example: tempDist1 2 with
                                        // ExpectedDistance 2 ends at 3, the same +1 as the farther
                                        // line.
                                        PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                    }
                                    else if (PointList[i].X == tempDist1)
                                    {
                                        // Other structures, the nearer line. Example: tempDist1 2
                                        // with ExpectedDistance 2 ends at 1, and with
                                        // ExpectedDistance -2 at 3.
                                        PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                    }
                                    else if (PointList[i].X > tempDist1)
                                    {
                                        if (PointList[i].X >= 0)
                                        {
                                            // Points above the nearer line land here, and the
                                            // farther line is among them. Example: tempDist2 8
                                            // with ExpectedDistance 2 ends at 9.
                                            PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].X < 0)
                                        {
                                            PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                        }
                                    }
                                    else if (PointList[i].X < tempDist1)
                                    {
                                        // Points between zero and the nearer line move right by
                                        // +ExpectedDistance/2, together with the farther line.
                                        PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                    }
                                    else if (-(PointList[i].X) == tempDist2)
                                    {
                                        if (PointList[i].X >= 0)
                                        {
                                            PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].X < 0)
                                        {
                                            PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                        }
                                    }
                                }
                                else if (PointList[i].X < 0)
                                {
                                    // For structure 2 the negative side is shifted without
                                    // comparing against tempDist1. The other structures also move
                                    // every negative point by -ExpectedDistance/2, through the
                                    // tests below.
                                    if (_valuesTo3D.SelectedMasonryStructure.Value == 2)
                                    {
                                        // Structure 2: every negative point moves the same way
                                        // here. Example: a point at -3 with ExpectedDistance 2
                                        // ends at -4.
                                        PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                    }
                                    else if (-(PointList[i].X) == tempDist1)
                                    {
                                        if (PointList[i].X >= 0)
                                        {
                                            PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].X < 0)
                                        {
                                            // Other structures, a negative point that mirrors
                                            // tempDist1. Example: tempDist1 2, a point at -2 and
                                            // ExpectedDistance 2 end at -3.
                                            PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                        }
                                    }
                                    else if (-(PointList[i].X) > tempDist1)
                                    {
                                        if (PointList[i].X >= 0)
                                        {
                                            PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].X < 0)
                                        {
                                            // Other structures, negative points beyond the mirror
                                            // of tempDist1. Example: tempDist1 2, a point at -5
                                            // and ExpectedDistance 2 end at -6.
                                            PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                        }
                                    }
                                    else if (-(PointList[i].X) < tempDist1)
                                    {
                                        // Other structures, negative points nearer zero than the
                                        // mirror of tempDist1. Example: tempDist1 2, a point at -1
                                        // and ExpectedDistance 2 end at -2.
                                        PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                    }
                                    else if (PointList[i].X == tempDist2)
                                    {
                                        if (PointList[i].X >= 0)
                                        {
                                            PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].X < 0)
                                        {
                                            PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                        }
                                    }
                                }
                            }
                        }
                        else if (SelectedDim.ExtLine1.X < 0 && SelectedDim.ExtLine2.X > 0)
                        {
                            // The X lines straddle zero with ExtLine1 on the left. Both
                            // sub-branches split at zero: X >= 0 moves by +ExpectedDistance/2 and
                            // X < 0 by -ExpectedDistance/2. Example: lines at -3 and 5 with
                            // ExpectedDistance 4 become -5 and 7, so the span goes from 8 to 12.
                            if (SelectedDim.ExtLine2.X < -(SelectedDim.ExtLine1.X))
                            {
                                // Reached when the right line is strictly nearer zero. Example:
                                // ExtLine1.X -5 and ExtLine2.X 3 give 3 < 5, so tempDist1 is 3 and
                                // tempDist2 is -5. Lines at -4 and 4 fail the strict test and go
                                // to the else branch.
                                tempDim1 = SelectedDim.ExtLine2.X;
                                tempDist1 = SelectedDim.ExtLine2.X;
                                tempDim2 = SelectedDim.ExtLine1.X;
                                tempDist2 = SelectedDim.ExtLine1.X;

                                for (int i = 0; i < (PointList.Count - ReduceCountBy); i++)
                                {
                                    if (PointList[i].X >= 0)
                                    {
                                        if (PointList[i].X == tempDist1)
                                        {
                                            // This is the right line itself. Example: tempDist1 3
                                            // with ExpectedDistance 4 ends at 5.
                                            PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].X > tempDist1)
                                        {
                                            if (PointList[i].X >= 0)
                                            {
                                                // Points right of tempDist1 land here. Example: a
                                                // point at 6 with ExpectedDistance 4 ends at 8.
                                                PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].X < 0)
                                            {
                                                PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (PointList[i].X < tempDist1)
                                        {
                                            // Points from zero up to tempDist1 land here. Example:
                                            // a point at 1 with ExpectedDistance 4 ends at 3,
                                            // together with the right line.
                                            PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                        }
                                        else if (-(PointList[i].X) == tempDist2)
                                        {
                                            PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                        }
                                    }
                                    else if (PointList[i].X < 0)
                                    {
                                        if (-(PointList[i].X) == tempDist1)
                                        {
                                            // A negative point that mirrors tempDist1 lands here.
                                            // Example: tempDist1 3, a point at -3 and
                                            // ExpectedDistance 4 end at -5.
                                            PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                        }
                                        else if (-(PointList[i].X) > tempDist1)
                                        {
                                            if (PointList[i].X >= 0)
                                            {
                                                PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].X < 0)
                                            {
                                                // Negative points beyond the mirror of tempDist1
                                                // land here, and the left line is among them.
                                                // Example: tempDist2 -5 with ExpectedDistance 4 ends
                                                // at -7.
                                                PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (-(PointList[i].X) < tempDist1)
                                        {
                                            // Negative points between the mirror of tempDist1 and
                                            // zero land here. Example: a point at -2 with
                                            // ExpectedDistance 4 ends at -4.
                                            PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].X == tempDist2)
                                        {
                                            PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // The left line is nearer zero, or both lines are the same
                                // distance from zero. tempDist1 is negative, and the split at zero
                                // is unchanged.
                                tempDim1 = SelectedDim.ExtLine1.X;
                                // Example: ExtLine1.X -3 and ExtLine2.X 5 fail 5 < 3, giving
                                // tempDist1 -3 and tempDist2 5. Lines at -4 and 4 fail 4 < 4 and
                                // land here too.
                                tempDist1 = SelectedDim.ExtLine1.X;
                                tempDim2 = SelectedDim.ExtLine2.X;
                                tempDist2 = SelectedDim.ExtLine2.X;

                                for (int i = 0; i < (PointList.Count - ReduceCountBy); i++)
                                {
                                    if (PointList[i].X >= 0)
                                    {
                                        if (-(PointList[i].X) == tempDist1)
                                        {
                                            // A non-negative point that mirrors tempDist1 lands
                                            // here. Example: tempDist1 -3, a point at 3 and
                                            // ExpectedDistance 4 end at 5.
                                            PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                        }
                                        else if (-(PointList[i].X) > tempDist1)
                                        {
                                            if (PointList[i].X >= 0)
                                            {
                                                // Non-negative points below the mirror of tempDist1,
                                                // zero included, land here. Example: a point at 0
                                                // with ExpectedDistance 4 ends at 2.
                                                PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].X < 0)
                                            {
                                                PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (-(PointList[i].X) < tempDist1)
                                        {
                                            // Non-negative points beyond the mirror of tempDist1
                                            // land here. Example: tempDist1 -3, a point at 9 and
                                            // ExpectedDistance 4 end at 11.
                                            PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                        }
                                        else if (-(PointList[i].X) == tempDist2)
                                        {
                                            PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                        }
                                    }
                                    else if (PointList[i].X < 0)
                                    {
                                        if (PointList[i].X == tempDist1)
                                        {
                                            // This is the left line itself. Example: tempDist1 -3
                                            // with ExpectedDistance -2 ends at -2, moving toward
                                            // zero as the span shrinks.
                                            PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].X > tempDist1)
                                        {
                                            if (PointList[i].X >= 0)
                                            {
                                                PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].X < 0)
                                            {
                                                // Negative points between tempDist1 and zero land
                                                // here. Example: a point at -1 with ExpectedDistance
                                                // 4 ends at -3.
                                                PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (PointList[i].X < tempDist1)
                                        {
                                            // Negative points left of tempDist1 land here.
                                            // Example: tempDist1 -3, a point at -6 and
                                            // ExpectedDistance 4 end at -8.
                                            PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].X == tempDist2)
                                        {
                                            PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                        }
                                    }
                                }
                            }
                        }
                        else if (SelectedDim.ExtLine1.X > 0 && SelectedDim.ExtLine2.X < 0)
                        {
                            // This mirrors the previous case, with ExtLine1 on the right, and the
                            // points again split at zero whichever line is nearer. Example: lines
                            // at 6 and -2 with ExpectedDistance -4 become 4 and 0, so the span
                            // goes from 8 to 4.
                            if (-(SelectedDim.ExtLine2.X) < SelectedDim.ExtLine1.X)
                            {
                                // Reached when the left ExtLine2 is strictly nearer zero. Example:
                                // ExtLine1.X 6 and ExtLine2.X -2 give 2 < 6, so tempDist1 is -2
                                // and tempDist2 is 6.
                                tempDim1 = SelectedDim.ExtLine2.X;
                                tempDist1 = SelectedDim.ExtLine2.X;
                                tempDim2 = SelectedDim.ExtLine1.X;
                                tempDist2 = SelectedDim.ExtLine1.X;

                                for (int i = 0; i < (PointList.Count - ReduceCountBy); i++)
                                {
                                    if (PointList[i].X >= 0)
                                    {
                                        if (-(PointList[i].X) == tempDist1)
                                        {
                                            if (PointList[i].X >= 0)
                                            {
                                                // A non-negative point that mirrors tempDist1 lands
                                                // here. Example: tempDist1 -2, a point at 2 and
                                                // ExpectedDistance -4 end at 0.
                                                PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].X < 0)
                                            {
                                                PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (-(PointList[i].X) > tempDist1)
                                        {
                                            if (PointList[i].X >= 0)
                                            {
                                                // Non-negative points below the mirror of tempDist1
                                                // land here. Example: a point at 1 with
                                                // ExpectedDistance -4 ends at -1, which carries it
                                                // across zero.
                                                PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].X < 0)
                                            {
                                                PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (-(PointList[i].X) < tempDist1)
                                        {
                                            // Non-negative points beyond the mirror of tempDist1
                                            // land here. Example: tempDist1 -2, a point at 3 and
                                            // ExpectedDistance -4 end at 1.
                                            PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                        }
                                        else if (-(PointList[i].X) == tempDist2)
                                        {
                                            if (PointList[i].X >= 0)
                                            {
                                                PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].X < 0)
                                            {
                                                PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                            }
                                        }
                                    }
                                    else if (PointList[i].X < 0)
                                    {
                                        if (PointList[i].X == tempDist1)
                                        {
                                            if (PointList[i].X >= 0)
                                            {
                                                PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].X < 0)
                                            {
                                                // This is the left line itself. Example: tempDist1
                                                // -2 with ExpectedDistance 2 ends at -3.
                                                PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (PointList[i].X > tempDist1)
                                        {
                                            if (PointList[i].X >= 0)
                                            {
                                                PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].X < 0)
                                            {
                                                // Negative points between tempDist1 and zero land
                                                // here. Example: a point at -1 with ExpectedDistance
                                                // -4 ends at 1.
                                                PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (PointList[i].X < tempDist1)
                                        {
                                            // Negative points left of tempDist1 land here.
                                            // Example: tempDist1 -2, a point at -4 and
                                            // ExpectedDistance -4 end at -2.
                                            PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].X == tempDist2)
                                        {
                                            if (PointList[i].X >= 0)
                                            {
                                                PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].X < 0)
                                            {
                                                PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Example: ExtLine1.X 3 and ExtLine2.X -7 fail 7 < 3, giving
                                // tempDist1 3 and tempDist2 -7. Lines at 5 and -5 land here as
                                // well.
                                tempDim1 = SelectedDim.ExtLine1.X;
                                tempDist1 = SelectedDim.ExtLine1.X;
                                tempDim2 = SelectedDim.ExtLine2.X;
                                tempDist2 = SelectedDim.ExtLine2.X;

                                for (int i = 0; i < (PointList.Count - ReduceCountBy); i++)
                                {
                                    if (PointList[i].X >= 0)
                                    {
                                        if (PointList[i].X == tempDist1)
                                        {
                                            if (PointList[i].X >= 0)
                                            {
                                                // This is the right line itself. Example: tempDist1
                                                // 3 with ExpectedDistance 2 ends at 4.
                                                PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].X < 0)
                                            {
                                                PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (PointList[i].X > tempDist1)
                                        {
                                            if (PointList[i].X >= 0)
                                            {
                                                // Points right of tempDist1 land here. Example: a
                                                // point at 5 with ExpectedDistance 2 ends at 6.
                                                PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].X < 0)
                                            {
                                                PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (PointList[i].X < tempDist1)
                                        {
                                            // Points from zero up to tempDist1 land here. Example:
                                            // a point at 0 with ExpectedDistance 2 ends at 1.
                                            PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                        }
                                        else if (-(PointList[i].X) == tempDist2)
                                        {
                                            if (PointList[i].X >= 0)
                                            {
                                                PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].X < 0)
                                            {
                                                PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                            }
                                        }
                                    }
                                    else if (PointList[i].X < 0)
                                    {
                                        if (-(PointList[i].X) == tempDist1)
                                        {
                                            if (PointList[i].X >= 0)
                                            {
                                                PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].X < 0)
                                            {
                                                // A negative point that mirrors tempDist1 lands
                                                // here. Example: tempDist1 3, a point at -3 and
                                                // ExpectedDistance 2 end at -4.
                                                PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (-(PointList[i].X) > tempDist1)
                                        {
                                            if (PointList[i].X >= 0)
                                            {
                                                PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].X < 0)
                                            {
                                                // Negative points beyond the mirror of tempDist1
                                                // land here, and the left line is among them.
                                                // Example: tempDist2 -7 with ExpectedDistance 2 ends
                                                // at -8.
                                                PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (-(PointList[i].X) < tempDist1)
                                        {
                                            // Negative points nearer zero than the mirror of
                                            // tempDist1 land here. Example: a point at -1 with
                                            // ExpectedDistance 2 ends at -2.
                                            PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].X == tempDist2)
                                        {
                                            if (PointList[i].X >= 0)
                                            {
                                                PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].X < 0)
                                            {
                                                PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (SelectedDim.ExtLine1.X != 0 && SelectedDim.ExtLine2.X == 0)
                        {
                            // ExtLine2 is exactly at zero and ExtLine1 is on the left, so
                            // tempDist1 is zero. The point at zero and everything right of it move
                            // by +ExpectedDistance/2, and everything left of it by
                            // -ExpectedDistance/2. Example: lines at -5 and 0 with
                            // ExpectedDistance 2 become -6 and 1.
                            if (SelectedDim.ExtLine1.X < 0)
                            {
                                // Example: ExtLine1.X -5 and ExtLine2.X 0 give tempDist1 0 and
                                // tempDist2 -5, so every tempDist1 comparison in this loop is a
                                // comparison with zero.
                                tempDim1 = SelectedDim.ExtLine2.X;
                                tempDist1 = SelectedDim.ExtLine2.X;
                                tempDim2 = SelectedDim.ExtLine1.X;
                                tempDist2 = SelectedDim.ExtLine1.X;
                                for (int i = 0; i < (PointList.Count - ReduceCountBy); i++)
                                {
                                    if (PointList[i].X >= 0)
                                    {
                                        if (PointList[i].X == tempDist1)
                                        {
                                            // This is the line at zero. Example: with
                                            // ExpectedDistance -2 it moves to -1, the same way as
                                            // the points right of it.
                                            PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].X > tempDist1)
                                        {
                                            if (PointList[i].X >= 0)
                                            {
                                                // Points right of zero land here. Example: a point
                                                // at 2 with ExpectedDistance 2 ends at 3.
                                                PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].X < 0)
                                            {
                                                PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (PointList[i].X < tempDist1)
                                        {
                                            PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                        }
                                        else if (-(PointList[i].X) == tempDist2)
                                        {
                                            PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                        }
                                    }
                                    else if (PointList[i].X < 0)
                                    {
                                        if (-(PointList[i].X) == tempDist1)
                                        {
                                            PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                        }
                                        else if (-(PointList[i].X) > tempDist1)
                                        {
                                            if (PointList[i].X >= 0)
                                            {
                                                PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].X < 0)
                                            {
                                                // For a negative X, -(X) is positive and so above
                                                // tempDist1 0, and every negative point arrives
                                                // here. Example: a point at -2 with ExpectedDistance
                                                // 2 ends at -3.
                                                PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (-(PointList[i].X) < tempDist1)
                                        {
                                            PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].X == tempDist2)
                                        {
                                            PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // ExtLine1 is on the right, so tempDist1 is that positive X. The
                                // split is still at zero, with zero itself on the positive side.
                                tempDim1 = SelectedDim.ExtLine1.X;
                                // Example: ExtLine1.X 4 and ExtLine2.X 0 give tempDist1 4 and
                                // tempDist2 0.
                                tempDist1 = SelectedDim.ExtLine1.X;
                                tempDim2 = SelectedDim.ExtLine2.X;
                                tempDist2 = SelectedDim.ExtLine2.X;

                                for (int i = 0; i < (PointList.Count - ReduceCountBy); i++)
                                {
                                    if (PointList[i].X >= 0)
                                    {
                                        if (-(PointList[i].X) == tempDist1)
                                        {
                                            PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                        }
                                        else if (-(PointList[i].X) > tempDist1)
                                        {
                                            if (PointList[i].X >= 0)
                                            {
                                                PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].X < 0)
                                            {
                                                PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (-(PointList[i].X) < tempDist1)
                                        {
                                            // With tempDist1 positive, -(X) of a non-negative
                                            // point is never above it, so every such point arrives
                                            // here. Example: the line at zero with
                                            // ExpectedDistance 2 ends at 1.
                                            PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                        }
                                        else if (-(PointList[i].X) == tempDist2)
                                        {
                                            PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                        }
                                    }
                                    else if (PointList[i].X < 0)
                                    {
                                        if (PointList[i].X == tempDist1)
                                        {
                                            PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].X > tempDist1)
                                        {
                                            if (PointList[i].X >= 0)
                                            {
                                                PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].X < 0)
                                            {
                                                PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (PointList[i].X < tempDist1)
                                        {
                                            // Every negative X is below the positive tempDist1, so
                                            // all negative points arrive here. Example: a point at
                                            // -1 with ExpectedDistance 2 ends at -2.
                                            PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].X == tempDist2)
                                        {
                                            PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                        }
                                    }
                                }
                            }
                        }
                        else if (SelectedDim.ExtLine1.X == 0 && SelectedDim.ExtLine2.X != 0)
                        {
                            // ExtLine1 is exactly at zero and ExtLine2 is on the left, so
                            // tempDist1 is the negative X. Points split at zero, and zero goes
                            // right with +ExpectedDistance/2.
                            if (SelectedDim.ExtLine2.X < 0)
                            {
                                // Example: ExtLine1.X 0 and ExtLine2.X -5 give tempDist1 -5 and
                                // tempDist2 0.
                                tempDim1 = SelectedDim.ExtLine2.X;
                                tempDist1 = SelectedDim.ExtLine2.X;
                                tempDim2 = SelectedDim.ExtLine1.X;
                                tempDist2 = SelectedDim.ExtLine1.X;


                                for (int i = 0; i < (PointList.Count - ReduceCountBy); i++)
                                {
                                    if (PointList[i].X >= 0)
                                    {
                                        if (-(PointList[i].X) == tempDist1)
                                        {
                                            if (PointList[i].X >= 0)
                                            {
                                                // A non-negative point that mirrors tempDist1 lands
                                                // here. Example: tempDist1 -5, a point at 5 and
                                                // ExpectedDistance 2 end at 6.
                                                PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].X < 0)
                                            {
                                                PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (-(PointList[i].X) > tempDist1)
                                        {
                                            if (PointList[i].X >= 0)
                                            {
                                                // Non-negative points below the mirror of tempDist1
                                                // land here, and the zero line is among them.
                                                // Example: the zero line with ExpectedDistance 2
                                                // ends at 1.
                                                PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].X < 0)
                                            {
                                                PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (-(PointList[i].X) < tempDist1)
                                        {
                                            // Non-negative points beyond the mirror of tempDist1
                                            // land here. Example: a point at 7 with
                                            // ExpectedDistance 2 ends at 8.
                                            PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                        }
                                        else if (-(PointList[i].X) == tempDist2)
                                        {
                                            if (PointList[i].X >= 0)
                                            {
                                                PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].X < 0)
                                            {
                                                PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                            }
                                        }
                                    }
                                    else if (PointList[i].X < 0)
                                    {
                                        if (PointList[i].X == tempDist1)
                                        {
                                            if (PointList[i].X >= 0)
                                            {
                                                PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].X < 0)
                                            {
                                                // This is the left line itself. Example: tempDist1
                                                // -5 with ExpectedDistance 2 ends at -6, so the span
                                                // from -5 to 0 grows from 5 to 7.
                                                PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (PointList[i].X > tempDist1)
                                        {
                                            if (PointList[i].X >= 0)
                                            {
                                                PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].X < 0)
                                            {
                                                // Negative points between tempDist1 and zero land
                                                // here. Example: a point at -2 with ExpectedDistance
                                                // 2 ends at -3.
                                                PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (PointList[i].X < tempDist1)
                                        {
                                            // Negative points left of tempDist1 land here.
                                            // Example: a point at -6 with ExpectedDistance 2 ends
                                            // at -7.
                                            PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].X == tempDist2)
                                        {
                                            if (PointList[i].X >= 0)
                                            {
                                                PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].X < 0)
                                            {
                                                PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // ExtLine2 is right of zero, so tempDist1 is zero. The point
                                // exactly at zero moves left by -ExpectedDistance/2 with the
                                // negative side, since it is the lower end of the dimension.
                                // Example: lines at 0 and 5 with ExpectedDistance 2 become -1 and
                                // 6, so the span goes from 5 to 7.
                                tempDim1 = SelectedDim.ExtLine1.X;
                                // Example: ExtLine1.X 0 and ExtLine2.X 5 give tempDist1 0 and
                                // tempDist2 5.
                                tempDist1 = SelectedDim.ExtLine1.X;
                                tempDim2 = SelectedDim.ExtLine2.X;
                                tempDist2 = SelectedDim.ExtLine2.X;

                                for (int i = 0; i < (PointList.Count - ReduceCountBy); i++)
                                {
                                    if (PointList[i].X >= 0)
                                    {
                                        // Only an exact zero matches. A near-zero positive X falls
                                        // into the > test and moves right instead.
                                        if (PointList[i].X == tempDist1)
                                        {
                                            if (PointList[i].X >= 0)
                                            {
                                                // Example: with ExpectedDistance -4 the zero line
                                                // moves right to 2.
                                                PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].X < 0)
                                            {
                                                PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (PointList[i].X > tempDist1)
                                        {
                                            if (PointList[i].X >= 0)
                                            {
                                                // Points right of zero land here, and the line at
                                                // tempDist2 is among them. Example: the line at 5
                                                // with ExpectedDistance -4 ends at 3.
                                                PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].X < 0)
                                            {
                                                PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (PointList[i].X < tempDist1)
                                        {
                                            PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                        }
                                        else if (-(PointList[i].X) == tempDist2)
                                        {
                                            if (PointList[i].X >= 0)
                                            {
                                                PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].X < 0)
                                            {
                                                PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                            }
                                        }
                                    }
                                    else if (PointList[i].X < 0)
                                    {
                                        if (-(PointList[i].X) == tempDist1)
                                        {
                                            if (PointList[i].X >= 0)
                                            {
                                                PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].X < 0)
                                            {
                                                PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (-(PointList[i].X) > tempDist1)
                                        {
                                            if (PointList[i].X >= 0)
                                            {
                                                PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].X < 0)
                                            {
                                                // For a negative X, -(X) is positive and above
                                                // tempDist1 0, so every negative point lands here.
                                                // Example: a point at -1 with ExpectedDistance -4
                                                // ends at 1.
                                                PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (-(PointList[i].X) < tempDist1)
                                        {
                                            PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].X == tempDist2)
                                        {
                                            if (PointList[i].X >= 0)
                                            {
                                                PointList[i].X = PointList[i].X + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].X < 0)
                                            {
                                                PointList[i].X = PointList[i].X - ExpectedDistance / 2;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (_valuesTo3D.SelectedFixtureLocation.Value == 3)
                    {
                        // Location 3 measures the horizontal dimension along Y. Each case below
                        // repeats the Y rules of the vertical dimension for fixture locations
                        // other than 1 and 3, including where the split falls and how a point on
                        // an extension line moves.
                        if (SelectedDim.ExtLine1.Y < 0 && SelectedDim.ExtLine2.Y < 0)
                        {
                            // Both lines lie below zero, and tempDist1 is the one nearer zero.
                            // Points at or above tempDist1 move by +ExpectedDistance/2 and points
                            // below it by -ExpectedDistance/2. Example: lines at -1 and -4 with
                            // ExpectedDistance 2 become 0 and -5.
                            if (SelectedDim.ExtLine2.Y < SelectedDim.ExtLine1.Y)
                            {
                                // Example: ExtLine1.Y -1 and ExtLine2.Y -4 give tempDist1 -1 and
                                // tempDist2 -4, so the loop below splits the points at -1.
                                tempDim1 = SelectedDim.ExtLine1.Y;
                                tempDist1 = SelectedDim.ExtLine1.Y;
                                tempDim2 = SelectedDim.ExtLine2.Y;
                                tempDist2 = SelectedDim.ExtLine2.Y;
                            }
                            else
                            {
                                // Example: ExtLine1.Y -4 and ExtLine2.Y -1 also give tempDist1 -1.
                                // Two lines at the same Y give tempDist1 equal to tempDist2.
                                tempDim1 = SelectedDim.ExtLine2.Y;
                                tempDist1 = SelectedDim.ExtLine2.Y;
                                tempDim2 = SelectedDim.ExtLine1.Y;
                                tempDist2 = SelectedDim.ExtLine1.Y;
                            }

                            for (int i = 0; i < (PointList.Count - ReduceCountBy); i++)
                            {
                                if (PointList[i].Y >= 0)
                                {
                                    if (-(PointList[i].Y) == tempDist1)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            // A non-negative point that mirrors tempDist1 lands
                                            // here. Example: tempDist1 -1, a point at 1 and
                                            // ExpectedDistance 2 end at 2.
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                    else if (-(PointList[i].Y) > tempDist1)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            // Non-negative points below the mirror of tempDist1,
                                            // zero included, land here. Example: a point at 0.5
                                            // with ExpectedDistance 2 ends at 1.5.
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                    else if (-(PointList[i].Y) < tempDist1)
                                    {
                                        // Non-negative points beyond the mirror of tempDist1 land
                                        // here. Example: a point at 3 with ExpectedDistance 2 ends
                                        // at 4.
                                        PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                    }
                                    else if (-(PointList[i].Y) == tempDist2)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                }
                                else if (PointList[i].Y < 0)
                                {
                                    // A negative point exactly on the nearer line moves by
                                    // +ExpectedDistance/2, together with the points above it.
                                    if (PointList[i].Y == tempDist1)
                                    {
                                        PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                    }
                                    else if (PointList[i].Y > tempDist1)
                                    {
                                        // Negative points between tempDist1 and zero land here.
                                        // Example: tempDist1 -1, a point at -0.5 and
                                        // ExpectedDistance 2 end at 0.5.
                                        PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                    }
                                    else if (PointList[i].Y < tempDist1)
                                    {
                                        // Negative points below tempDist1 land here, and the
                                        // farther line is among them. Example: a point at -6 with
                                        // ExpectedDistance 2 ends at -7.
                                        PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                    }
                                    else if (PointList[i].Y == tempDist2)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                }
                            }
                        }
                        else if (SelectedDim.ExtLine1.Y > 0 && SelectedDim.ExtLine2.Y > 0)
                        {
                            // Both lines lie above zero. Only the point exactly at the nearer line
                            // tempDist1 moves by -ExpectedDistance/2. All other non-negative
                            // points move by +ExpectedDistance/2 and all negative points by
                            // -ExpectedDistance/2. Example: lines at 1 and 3 with ExpectedDistance
                            // 2 become 0 and 4.
                            if (SelectedDim.ExtLine2.Y < SelectedDim.ExtLine1.Y)
                            {
                                // Reached when ExtLine2 is the smaller Y. Example: ExtLine1.Y 3
                                // and ExtLine2.Y 1 give tempDist1 1 and tempDist2 3.
                                tempDim1 = SelectedDim.ExtLine2.Y;
                                tempDist1 = SelectedDim.ExtLine2.Y;
                                tempDim2 = SelectedDim.ExtLine1.Y;
                                tempDist2 = SelectedDim.ExtLine1.Y;
                            }
                            else
                            {
                                // Example: ExtLine1.Y 1 and ExtLine2.Y 3 also give tempDist1 1.
                                // Equal Y values land here too.
                                tempDim1 = SelectedDim.ExtLine1.Y;
                                tempDist1 = SelectedDim.ExtLine1.Y;
                                tempDim2 = SelectedDim.ExtLine2.Y;
                                tempDist2 = SelectedDim.ExtLine2.Y;
                            }

                            for (int i = 0; i < (PointList.Count - ReduceCountBy); i++)
                            {
                                if (PointList[i].Y >= 0)
                                {
                                    if (PointList[i].Y == tempDist1)
                                    {
                                        // This is the nearer line itself. Example: tempDist1 1
                                        // with ExpectedDistance -2 ends at 2, moving opposite to
                                        // the points above it.
                                        PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                    }
                                    else if (PointList[i].Y > tempDist1)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            // Points above the nearer line land here. Example: a
                                            // point at 3 with ExpectedDistance -2 ends at 2.
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                    else if (PointList[i].Y < tempDist1)
                                    {
                                        // Points from zero up to the nearer line land here.
                                        // Example: a point at 0.5 with ExpectedDistance 2 ends at
                                        // 1.5.
                                        PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                    }
                                    else if (-(PointList[i].Y) == tempDist2)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                }
                                else if (PointList[i].Y < 0)
                                {
                                    if (-(PointList[i].Y) == tempDist1)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            // A negative point that mirrors tempDist1 lands here.
                                            // Example: tempDist1 1, a point at -1 and
                                            // ExpectedDistance 2 end at -2.
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                    else if (-(PointList[i].Y) > tempDist1)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            // Negative points beyond the mirror of tempDist1 land
                                            // here. Example: a point at -3 with ExpectedDistance 2
                                            // ends at -4.
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                    else if (-(PointList[i].Y) < tempDist1)
                                    {
                                        // Negative points nearer zero than the mirror of tempDist1
                                        // land here. Example: a point at -0.5 with
                                        // ExpectedDistance 2 ends at -1.5.
                                        PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                    }
                                    else if (PointList[i].Y == tempDist2)
                                    {
                                        if (PointList[i].Y >= 0)
                                        {
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y < 0)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                }
                            }
                        }
                        else if (SelectedDim.ExtLine1.Y < 0 && SelectedDim.ExtLine2.Y > 0)
                        {
                            // The lines straddle zero with ExtLine1 below. Both sub-branches split
                            // at zero: Y >= 0 moves by +ExpectedDistance/2 and Y < 0 by
                            // -ExpectedDistance/2.
                            if (SelectedDim.ExtLine2.Y < -(SelectedDim.ExtLine1.Y))
                            {
                                // Reached when the upper line is strictly nearer zero. Example:
                                // ExtLine1.Y -6 and ExtLine2.Y 2 give 2 < 6, so tempDist1 is 2 and
                                // tempDist2 is -6.
                                tempDim1 = SelectedDim.ExtLine2.Y;
                                tempDist1 = SelectedDim.ExtLine2.Y;
                                tempDim2 = SelectedDim.ExtLine1.Y;
                                tempDist2 = SelectedDim.ExtLine1.Y;

                                for (int i = 0; i < (PointList.Count - ReduceCountBy); i++)
                                {
                                    if (PointList[i].Y >= 0)
                                    {
                                        if (PointList[i].Y == tempDist1)
                                        {
                                            // This is the upper line itself. Example: tempDist1 2
                                            // with ExpectedDistance 2 ends at 3.
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y > tempDist1)
                                        {
                                            if (PointList[i].Y >= 0)
                                            {
                                                // Points above tempDist1 land here. Example: a point
                                                // at 4 with ExpectedDistance 2 ends at 5.
                                                PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].Y < 0)
                                            {
                                                PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (PointList[i].Y < tempDist1)
                                        {
                                            // Points from zero up to tempDist1 land here. Example:
                                            // a point at 0 with ExpectedDistance 2 ends at 1.
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (-(PointList[i].Y) == tempDist2)
                                        {
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                    }
                                    else if (PointList[i].Y < 0)
                                    {
                                        if (-(PointList[i].Y) == tempDist1)
                                        {
                                            // A negative point that mirrors tempDist1 lands here.
                                            // Example: a point at -2 with ExpectedDistance 2 ends
                                            // at -3.
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                        else if (-(PointList[i].Y) > tempDist1)
                                        {
                                            if (PointList[i].Y >= 0)
                                            {
                                                PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].Y < 0)
                                            {
                                                // Negative points beyond the mirror of tempDist1
                                                // land here, and the lower line is among them.
                                                // Example: tempDist2 -6 with ExpectedDistance 2 ends
                                                // at -7, so the span grows from 8 to 10.
                                                PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (-(PointList[i].Y) < tempDist1)
                                        {
                                            // Negative points nearer zero than the mirror of
                                            // tempDist1 land here. Example: a point at -1 with
                                            // ExpectedDistance 2 ends at -2.
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y == tempDist2)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Example: ExtLine1.Y -2 and ExtLine2.Y 6 fail 6 < 2, giving
                                // tempDist1 -2 and tempDist2 6. Lines at -3 and 3 land here too.
                                tempDim1 = SelectedDim.ExtLine1.Y;
                                tempDist1 = SelectedDim.ExtLine1.Y;
                                tempDim2 = SelectedDim.ExtLine2.Y;
                                tempDist2 = SelectedDim.ExtLine2.Y;

                                for (int i = 0; i < (PointList.Count - ReduceCountBy); i++)
                                {
                                    if (PointList[i].Y >= 0)
                                    {
                                        if (-(PointList[i].Y) == tempDist1)
                                        {
                                            // A non-negative point that mirrors tempDist1 lands
                                            // here. Example: a point at 2 with ExpectedDistance 2
                                            // ends at 3.
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (-(PointList[i].Y) > tempDist1)
                                        {
                                            if (PointList[i].Y >= 0)
                                            {
                                                // Non-negative points below the mirror of tempDist1,
                                                // zero included, land here. Example: a point at 1
                                                // with ExpectedDistance 2 ends at 2.
                                                PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].Y < 0)
                                            {
                                                PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (-(PointList[i].Y) < tempDist1)
                                        {
                                            // Non-negative points beyond the mirror of tempDist1
                                            // land here, and the upper line is among them.
                                            // Example: tempDist2 6 with ExpectedDistance 2 ends at
                                            // 7.
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (-(PointList[i].Y) == tempDist2)
                                        {
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                    }
                                    else if (PointList[i].Y < 0)
                                    {
                                        if (PointList[i].Y == tempDist1)
                                        {
                                            // This is the lower line itself. Example: tempDist1 -2
                                            // with ExpectedDistance 2 ends at -3.
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y > tempDist1)
                                        {
                                            if (PointList[i].Y >= 0)
                                            {
                                                PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].Y < 0)
                                            {
                                                // Negative points between tempDist1 and zero land
                                                // here. Example: a point at -1 with ExpectedDistance
                                                // 2 ends at -2.
                                                PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (PointList[i].Y < tempDist1)
                                        {
                                            // Negative points below tempDist1 land here. Example:
                                            // a point at -4 with ExpectedDistance 2 ends at -5.
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y == tempDist2)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                }
                            }
                        }
                        else if (SelectedDim.ExtLine1.Y > 0 && SelectedDim.ExtLine2.Y < 0)
                        {
                            // The lines straddle zero with ExtLine1 above. The split at zero is
                            // the same whichever line is nearer.
                            if (-(SelectedDim.ExtLine2.Y) < SelectedDim.ExtLine1.Y)
                            {
                                // Reached when the lower ExtLine2 is strictly nearer zero.
                                // Example: ExtLine1.Y 5 and ExtLine2.Y -1 give 1 < 5, so tempDist1
                                // is -1 and tempDist2 is 5.
                                tempDim1 = SelectedDim.ExtLine2.Y;
                                tempDist1 = SelectedDim.ExtLine2.Y;
                                tempDim2 = SelectedDim.ExtLine1.Y;
                                tempDist2 = SelectedDim.ExtLine1.Y;

                                for (int i = 0; i < (PointList.Count - ReduceCountBy); i++)
                                {
                                    if (PointList[i].Y >= 0)
                                    {
                                        if (-(PointList[i].Y) == tempDist1)
                                        {
                                            if (PointList[i].Y >= 0)
                                            {
                                                // A non-negative point that mirrors tempDist1 lands
                                                // here. Example: a point at 1 with ExpectedDistance
                                                // -2 ends at 0.
                                                PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].Y < 0)
                                            {
                                                PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (-(PointList[i].Y) > tempDist1)
                                        {
                                            if (PointList[i].Y >= 0)
                                            {
                                                // Non-negative points below the mirror of tempDist1,
                                                // zero included, land here. Example: a point at 0
                                                // with ExpectedDistance -2 ends at -1.
                                                PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].Y < 0)
                                            {
                                                PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (-(PointList[i].Y) < tempDist1)
                                        {
                                            // Non-negative points beyond the mirror of tempDist1
                                            // land here, and the upper line is among them.
                                            // Example: tempDist2 5 with ExpectedDistance -2 ends
                                            // at 4.
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (-(PointList[i].Y) == tempDist2)
                                        {
                                            if (PointList[i].Y >= 0)
                                            {
                                                PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].Y < 0)
                                            {
                                                PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                            }
                                        }
                                    }
                                    else if (PointList[i].Y < 0)
                                    {
                                        if (PointList[i].Y == tempDist1)
                                        {
                                            if (PointList[i].Y >= 0)
                                            {
                                                PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].Y < 0)
                                            {
                                                // This is the lower line itself. Example: tempDist1
                                                // -1 with ExpectedDistance -2 ends at 0, so the span
                                                // from -1 to 5 shrinks from 6 to 4.
                                                PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (PointList[i].Y > tempDist1)
                                        {
                                            if (PointList[i].Y >= 0)
                                            {
                                                PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].Y < 0)
                                            {
                                                // Negative points between tempDist1 and zero land
                                                // here. Example: a point at -0.5 with
                                                // ExpectedDistance -2 ends at 0.5.
                                                PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (PointList[i].Y < tempDist1)
                                        {
                                            // Negative points below tempDist1 land here. Example:
                                            // a point at -3 with ExpectedDistance -2 ends at -2.
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y == tempDist2)
                                        {
                                            if (PointList[i].Y >= 0)
                                            {
                                                PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].Y < 0)
                                            {
                                                PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Example: ExtLine1.Y 1 and ExtLine2.Y -5 fail 5 < 1, giving
                                // tempDist1 1 and tempDist2 -5. Lines at 2 and -2 land here too.
                                tempDim1 = SelectedDim.ExtLine1.Y;
                                tempDist1 = SelectedDim.ExtLine1.Y;
                                tempDim2 = SelectedDim.ExtLine2.Y;
                                tempDist2 = SelectedDim.ExtLine2.Y;

                                for (int i = 0; i < (PointList.Count - ReduceCountBy); i++)
                                {
                                    if (PointList[i].Y >= 0)
                                    {
                                        if (PointList[i].Y == tempDist1)
                                        {
                                            if (PointList[i].Y >= 0)
                                            {
                                                // This is the upper line itself. Example: tempDist1
                                                // 1 with ExpectedDistance 2 ends at 2.
                                                PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].Y < 0)
                                            {
                                                PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (PointList[i].Y > tempDist1)
                                        {
                                            if (PointList[i].Y >= 0)
                                            {
                                                // Points above tempDist1 land here. Example: a point
                                                // at 3 with ExpectedDistance 2 ends at 4.
                                                PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].Y < 0)
                                            {
                                                PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (PointList[i].Y < tempDist1)
                                        {
                                            // Points from zero up to tempDist1 land here. Example:
                                            // a point at 0 with ExpectedDistance 2 ends at 1.
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (-(PointList[i].Y) == tempDist2)
                                        {
                                            if (PointList[i].Y >= 0)
                                            {
                                                PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].Y < 0)
                                            {
                                                PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                            }
                                        }
                                    }
                                    else if (PointList[i].Y < 0)
                                    {
                                        if (-(PointList[i].Y) == tempDist1)
                                        {
                                            if (PointList[i].Y >= 0)
                                            {
                                                PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].Y < 0)
                                            {
                                                // A negative point that mirrors tempDist1 lands
                                                // here. Example: a point at -1 with ExpectedDistance
                                                // 2 ends at -2.
                                                PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (-(PointList[i].Y) > tempDist1)
                                        {
                                            if (PointList[i].Y >= 0)
                                            {
                                                PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].Y < 0)
                                            {
                                                // Negative points beyond the mirror of tempDist1
                                                // land here, and the lower line is among them.
                                                // Example: tempDist2 -5 with ExpectedDistance 2 ends
                                                // at -6.
                                                PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (-(PointList[i].Y) < tempDist1)
                                        {
                                            // Negative points nearer zero than the mirror of
                                            // tempDist1 land here. Example: a point at -0.5 with
                                            // ExpectedDistance 2 ends at -1.5.
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y == tempDist2)
                                        {
                                            if (PointList[i].Y >= 0)
                                            {
                                                PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].Y < 0)
                                            {
                                                PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (SelectedDim.ExtLine1.Y != 0 && SelectedDim.ExtLine2.Y == 0)
                        {
                            // ExtLine2 is at zero. Zero and above move by +ExpectedDistance/2 and
                            // below zero by -ExpectedDistance/2, for either sign of ExtLine1.
                            if (SelectedDim.ExtLine1.Y < 0)
                            {
                                // Example: ExtLine1.Y -3 and ExtLine2.Y 0 give tempDist1 0 and
                                // tempDist2 -3.
                                tempDim1 = SelectedDim.ExtLine2.Y;
                                tempDist1 = SelectedDim.ExtLine2.Y;
                                tempDim2 = SelectedDim.ExtLine1.Y;
                                tempDist2 = SelectedDim.ExtLine1.Y;

                                for (int i = 0; i < (PointList.Count - ReduceCountBy); i++)
                                {
                                    if (PointList[i].Y >= 0)
                                    {
                                        if (PointList[i].Y == tempDist1)
                                        {
                                            // This is the line at zero. Example: with
                                            // ExpectedDistance 2 it ends at 1, while the line at
                                            // -3 ends at -4.
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y > tempDist1)
                                        {
                                            if (PointList[i].Y >= 0)
                                            {
                                                // Points above zero land here. Example: a point at 2
                                                // with ExpectedDistance 2 ends at 3.
                                                PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].Y < 0)
                                            {
                                                PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (PointList[i].Y < tempDist1)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                        else if (-(PointList[i].Y) == tempDist2)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                    else if (PointList[i].Y < 0)
                                    {
                                        if (-(PointList[i].Y) == tempDist1)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                        else if (-(PointList[i].Y) > tempDist1)
                                        {
                                            if (PointList[i].Y >= 0)
                                            {
                                                PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].Y < 0)
                                            {
                                                // For a negative Y, -(Y) is positive and above
                                                // tempDist1 0, so every negative point lands here.
                                                // Example: a point at -1 with ExpectedDistance 2
                                                // ends at -2.
                                                PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (-(PointList[i].Y) < tempDist1)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y == tempDist2)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Example: ExtLine1.Y 3 and ExtLine2.Y 0 give tempDist1 3 and
                                // tempDist2 0.
                                tempDim1 = SelectedDim.ExtLine1.Y;
                                tempDist1 = SelectedDim.ExtLine1.Y;
                                tempDim2 = SelectedDim.ExtLine2.Y;
                                tempDist2 = SelectedDim.ExtLine2.Y;

                                for (int i = 0; i < (PointList.Count - ReduceCountBy); i++)
                                {
                                    if (PointList[i].Y >= 0)
                                    {
                                        if (-(PointList[i].Y) == tempDist1)
                                        {
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (-(PointList[i].Y) > tempDist1)
                                        {
                                            if (PointList[i].Y >= 0)
                                            {
                                                PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].Y < 0)
                                            {
                                                PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (-(PointList[i].Y) < tempDist1)
                                        {
                                            // With tempDist1 positive, -(Y) of a non-negative
                                            // point is never above it, so every such point lands
                                            // here. Example: the line at zero with
                                            // ExpectedDistance 2 ends at 1.
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (-(PointList[i].Y) == tempDist2)
                                        {
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                    }
                                    else if (PointList[i].Y < 0)
                                    {
                                        if (PointList[i].Y == tempDist1)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y > tempDist1)
                                        {
                                            if (PointList[i].Y >= 0)
                                            {
                                                PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].Y < 0)
                                            {
                                                PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (PointList[i].Y < tempDist1)
                                        {
                                            // Every negative Y is below the positive tempDist1, so
                                            // all negative points land here. Example: a point at
                                            // -1 with ExpectedDistance 2 ends at -2.
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y == tempDist2)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                    }
                                }
                            }
                        }
                        else if (SelectedDim.ExtLine1.Y == 0 && SelectedDim.ExtLine2.Y != 0)
                        {
                            // With ExtLine2 below zero, the point at zero goes with the positive
                            // side. With ExtLine2 above zero (the else branch), the point at zero
                            // goes with the negative side instead.
                            if (SelectedDim.ExtLine2.Y < 0)
                            {
                                // Example: ExtLine1.Y 0 and ExtLine2.Y -3 give tempDist1 -3 and
                                // tempDist2 0.
                                tempDim1 = SelectedDim.ExtLine2.Y;
                                tempDist1 = SelectedDim.ExtLine2.Y;
                                tempDim2 = SelectedDim.ExtLine1.Y;
                                tempDist2 = SelectedDim.ExtLine1.Y;

                                for (int i = 0; i < (PointList.Count - ReduceCountBy); i++)
                                {
                                    if (PointList[i].Y >= 0)
                                    {
                                        if (-(PointList[i].Y) == tempDist1)
                                        {
                                            if (PointList[i].Y >= 0)
                                            {
                                                // A non-negative point that mirrors tempDist1 lands
                                                // here. Example: a point at 3 with ExpectedDistance
                                                // 2 ends at 4.
                                                PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].Y < 0)
                                            {
                                                PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (-(PointList[i].Y) > tempDist1)
                                        {
                                            if (PointList[i].Y >= 0)
                                            {
                                                // Non-negative points below the mirror of tempDist1
                                                // land here, and the zero line is among them.
                                                // Example: the zero line with ExpectedDistance 2
                                                // ends at 1.
                                                PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].Y < 0)
                                            {
                                                PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (-(PointList[i].Y) < tempDist1)
                                        {
                                            // Non-negative points beyond the mirror of tempDist1
                                            // land here. Example: a point at 5 with
                                            // ExpectedDistance 2 ends at 6.
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (-(PointList[i].Y) == tempDist2)
                                        {
                                            if (PointList[i].Y >= 0)
                                            {
                                                PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].Y < 0)
                                            {
                                                PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                            }
                                        }
                                    }
                                    else if (PointList[i].Y < 0)
                                    {
                                        if (PointList[i].Y == tempDist1)
                                        {
                                            if (PointList[i].Y >= 0)
                                            {
                                                PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].Y < 0)
                                            {
                                                // This is the lower line itself. Example: tempDist1
                                                // -3 with ExpectedDistance 2 ends at -4, so with the
                                                // zero line at 1 the span grows from 3 to 5.
                                                PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (PointList[i].Y > tempDist1)
                                        {
                                            if (PointList[i].Y >= 0)
                                            {
                                                PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].Y < 0)
                                            {
                                                // Negative points between tempDist1 and zero land
                                                // here. Example: a point at -1 with ExpectedDistance
                                                // 2 ends at -2.
                                                PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (PointList[i].Y < tempDist1)
                                        {
                                            // Negative points below tempDist1 land here. Example:
                                            // a point at -5 with ExpectedDistance 2 ends at -6.
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y == tempDist2)
                                        {
                                            if (PointList[i].Y >= 0)
                                            {
                                                PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].Y < 0)
                                            {
                                                PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Example: ExtLine1.Y 0 and ExtLine2.Y 3 give tempDist1 0 and
                                // tempDist2 3. Only an exact zero is treated as the lower line.
                                tempDim1 = SelectedDim.ExtLine1.Y;
                                tempDist1 = SelectedDim.ExtLine1.Y;
                                tempDim2 = SelectedDim.ExtLine2.Y;
                                tempDist2 = SelectedDim.ExtLine2.Y;

                                for (int i = 0; i < (PointList.Count - ReduceCountBy); i++)
                                {
                                    if (PointList[i].Y >= 0)
                                    {
                                        // As in the vertical case, a point exactly at zero is the
                                        // lower extension line here and moves by
                                        // -ExpectedDistance/2.
                                        if (PointList[i].Y == tempDist1)
                                        {
                                            if (PointList[i].Y >= 0)
                                            {
                                                // Example: ExpectedDistance 2 moves the zero line
                                                // down to -1 while the line at 3 rises to 4, so the
                                                // span grows from 3 to 5.
                                                PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].Y < 0)
                                            {
                                                PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (PointList[i].Y > tempDist1)
                                        {
                                            if (PointList[i].Y >= 0)
                                            {
                                                // Points above zero land here. Example: a point at 1
                                                // with ExpectedDistance -2 ends at 0.
                                                PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].Y < 0)
                                            {
                                                PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (PointList[i].Y < tempDist1)
                                        {
                                            PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                        }
                                        else if (-(PointList[i].Y) == tempDist2)
                                        {
                                            if (PointList[i].Y >= 0)
                                            {
                                                PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].Y < 0)
                                            {
                                                PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                            }
                                        }
                                    }
                                    else if (PointList[i].Y < 0)
                                    {
                                        if (-(PointList[i].Y) == tempDist1)
                                        {
                                            if (PointList[i].Y >= 0)
                                            {
                                                PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].Y < 0)
                                            {
                                                PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (-(PointList[i].Y) > tempDist1)
                                        {
                                            if (PointList[i].Y >= 0)
                                            {
                                                PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].Y < 0)
                                            {
                                                // For a negative Y, -(Y) is positive and above
                                                // tempDist1 0, so every negative point lands here.
                                                // Example: a point at -2 with ExpectedDistance 2
                                                // ends at -3.
                                                PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                            }
                                        }
                                        else if (-(PointList[i].Y) < tempDist1)
                                        {
                                            PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                        }
                                        else if (PointList[i].Y == tempDist2)
                                        {
                                            if (PointList[i].Y >= 0)
                                            {
                                                PointList[i].Y = PointList[i].Y + ExpectedDistance / 2;
                                            }
                                            else if (PointList[i].Y < 0)
                                            {
                                                PointList[i].Y = PointList[i].Y - ExpectedDistance / 2;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (devDept.EyeshotException EShtEx)
            {
                // EyeshotException has to be caught before Exception, because a general catch
                // placed first would make this one unreachable, which C# rejects at compile time.
                applicationLogger.ErrorAsync(
                    $"Eyeshot : CMUWall - Error in function AddRemoveSpacingFromSelectedDim() : ",
                    EShtEx);

            }
            catch (Exception ex)
            {
                // This catches every other failure, including the NullReferenceException from a
                // null SelectedDimension, the InvalidOperationException from an empty Z range, and
                // an index past the list end. None of them is rethrown.
                applicationLogger.ErrorAsync(
                    $"CMUWall - Error in function AddRemoveSpacingFromSelectedDim(): ",
                    ex);

            }
        }
    }
}
