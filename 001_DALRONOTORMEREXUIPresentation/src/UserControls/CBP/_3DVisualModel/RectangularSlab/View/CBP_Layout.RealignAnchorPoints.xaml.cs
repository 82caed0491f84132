/*
 * Moves the anchor points held in TempAnchorPointsList after the selected linear dimension is
 * given a new length, then clears the anchor marker entities from the Eyeshot viewport.
 * RealignAnchorPoints takes the change as NewDimensionValue minus the dimension's current
 * Distance. It picks the coordinate to edit from the two extension-line ends: equal X moves Y,
 * equal Y moves X, and otherwise LineTypeName substrings decide. It then moves every anchor by
 * half the change, added or subtracted by the anchor's sign and its place relative to the
 * extension end nearest zero. It reads SelectedDim, TempAnchorPointsList, ViewportLayout_CBP and
 * applicationLogger from the rest of the partial class, and writes only anchor coordinates and the
 * viewport's entity list. It must run while the dimension still reports its old Distance, because
 * once Distance already equals the new value the shift is zero and no anchor moves.
 */
using devDept;
using devDept.Eyeshot.Entities;
using DevExpress.Xpf.Core;
using Microsoft.Win32.SafeHandles;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    /// <summary>
    /// Interaction logic for CBP_Layout.xaml
    /// </summary>
    public partial class CBP_Layout : UserControl
    {
        /// <summary>
        /// Realign the anchors positions prependiculaire to the lines from which anchors depend when a dimensions are modfied
        /// </summary>
        private void RealignAnchorPoints(double NewDimensionValue)
        {
            // Whenever one of the cases below applies, every anchor in TempAnchorPointsList moves
            // by exactly half of (NewDimensionValue - Distance of the selected dimension) along
            // one axis. The nested branches only choose that axis and, for each anchor, whether
            // the half is added or subtracted. Example: Distance 400 and a new value of 500 give
            // shifting 100. An anchor at 150 goes to 200 and one at -150 goes to -200, so their
            // 300 spacing grows by the full 100. Any exception is logged and swallowed, and
            // anchors moved before the failure keep their new values.
            try
            {
                // commonPoint holds the extension-line coordinate that the per-anchor tests
                // compare against. It stays 0.0 when no case below assigns it, and then no anchor
                // loop runs.
                double commonPoint = 0.0;
                // commonPointEnd takes the other extension end, usually the one farther from zero.
                // It is read only by the last else-if of each per-anchor test, after the ==, > and
                // < comparisons with commonPoint have already been tried.
                double commonPointEnd = 0.0;
                // line is only read in this method. Distance, ExtLine1, ExtLine2 and LineTypeName
                // are taken from it, and none of them is assigned here, so the dimension itself
                // keeps whatever value the caller gives it.
                LinearDim line = null;

                // With SelectedDim null, line stays null and the first read of line.Distance
                // throws a NullReferenceException. The general catch logs it; no anchor moves and
                // no marker is removed.
                if (SelectedDim != null)
                {
                    // The same dimension object is used for every comparison below. Any change to
                    // it made by other code during this call would be seen by later reads, because
                    // nothing is cached apart from the computed shifting.
                    line = SelectedDim;
                }

                // GET SHIFTING OFFSET UPON UPDATE
                double shifting = 0.0;
                // Both branches reduce to NewDimensionValue - Distance. An equal value, or a NaN
                // that fails both comparisons, leaves shifting at 0: every anchor is still visited
                // but moves by 0, and the markers are still removed. Example: Distance 400 and a
                // new value of 350 give -50, so each anchor moves by 25.
                if (NewDimensionValue < line.Distance)
                {
                    // Shrinking gives a negative value: 400 to 350 gives -50 and a half of -25,
                    // which pulls anchors toward zero under the per-sign rule.
                    shifting = -(line.Distance - NewDimensionValue);
                }
                else if (NewDimensionValue > line.Distance)
                {
                    // Growing gives a positive value: 400 to 460 gives 60 and a half of 30.
                    shifting = NewDimensionValue - line.Distance;
                }

                // Exact double equality of the two X values means the dimension is vertical in
                // plan, so only Y of the anchors changes. Ends whose X values differ only by
                // rounding skip this branch and go on to the tests below. This test runs first, so
                // a zero-length dimension whose ends coincide is handled here. A vertical or
                // horizontal dimension never reaches the LineTypeName tests.
                if (line.ExtLine1.X == line.ExtLine2.X)
                {
                    // Both extension ends lie below zero, and commonPoint is the end nearer zero:
                    // ends -100 and -300 give -100. Net rule for this case: an anchor at or above
                    // commonPoint adds shifting/2 and one below it subtracts shifting/2. Negative
                    // anchors between commonPoint and zero therefore move with the positive
                    // anchors, not with the other negative ones.
                    if (line.ExtLine1.Y < 0 && line.ExtLine2.Y < 0)
                    {
                        // When ExtLine2 lies further from zero, ExtLine1 becomes commonPoint. When
                        // the two ends are equal the else branch takes ExtLine2, which is the same
                        // value.
                        if (line.ExtLine2.Y < line.ExtLine1.Y)
                        {
                            // ExtLine2 is the lower value here, so ExtLine1 is the end nearer
                            // zero. Ends -100 and -300 give commonPoint -100 and commonPointEnd
                            // -300.
                            commonPoint = line.ExtLine1.Y;
                            // The far end is stored, but the loop below settles every anchor
                            // through the ==, > and < tests on commonPoint first.
                            commonPointEnd = line.ExtLine2.Y;
                        }
                        else
                        {
                            // Ends -300 and -40 reach this branch because -40 is not below -300,
                            // giving commonPoint -40 and commonPointEnd -300. Equal ends give the
                            // same value in both fields.
                            commonPoint = line.ExtLine2.Y;
                            commonPointEnd = line.ExtLine1.Y;
                        }

                        // Every anchor gets exactly one assignment in this loop. For any non-NaN
                        // coordinate one of ==, > or < against commonPoint holds, so no anchor is
                        // skipped or moved twice. With commonPoint -100 and shifting 100 (half
                        // 50): 40 goes to 90, -60 to -10, -100 to -50 and -250 to -300.
                        for (int p = 0; p < TempAnchorPointsList.Count; p++)
                        {
                            // For a non-negative anchor, -Y is tested against the negative
                            // commonPoint, and every outcome adds shifting/2, so all anchors on or
                            // above the axis move the same way.
                            if (TempAnchorPointsList[p].Y >= 0)
                            {
                                // A non-negative anchor matches here only when it mirrors the near
                                // end across zero. With commonPoint -100, the anchor at 100
                                // matches.
                                if (-TempAnchorPointsList[p].Y == commonPoint)
                                {
                                    if (TempAnchorPointsList[p].Y >= 0)
                                    {
                                        // The mirrored anchor at 100 becomes 150 with shifting
                                        // 100, or 50 with shifting -100.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].Y < 0)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                }
                                else if (-TempAnchorPointsList[p].Y > commonPoint)
                                {
                                    // Testing -Y > commonPoint selects anchors from 0 up to just
                                    // below the mirror of the near end. With commonPoint -100 that
                                    // is 0 to 99.99.
                                    if (TempAnchorPointsList[p].Y >= 0)
                                    {
                                        // The anchor at 0 moves to 50 with shifting 100. With
                                        // shifting -100 it moves to -50, and a later call then
                                        // treats it as negative because the sign is tested again
                                        // each time.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].Y < 0)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                }
                                else if (-TempAnchorPointsList[p].Y < commonPoint)
                                {
                                    // This selects anchors beyond the mirrored near end. With
                                    // commonPoint -100 an anchor at 300 lands here and, with
                                    // shifting -40, ends at 280.
                                    TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                }
                                else if (-TempAnchorPointsList[p].Y == commonPointEnd)
                                {
                                    if (TempAnchorPointsList[p].Y >= 0)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].Y < 0)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                }
                            }
                            else if (TempAnchorPointsList[p].Y < 0)
                            {
                                // A negative anchor lying exactly on commonPoint, or between it
                                // and zero, adds shifting/2, the same direction as the
                                // non-negative anchors.
                                if (TempAnchorPointsList[p].Y == commonPoint)
                                {
                                    // The anchor on the near end itself moves with the positive
                                    // side. With shifting -100 it goes from -100 to -150, so its
                                    // distance to an anchor at -250 (which becomes -200) shrinks
                                    // from 150 to 50.
                                    TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                }
                                else if (TempAnchorPointsList[p].Y > commonPoint)
                                {
                                    // With commonPoint -100 and shifting -40 (half -20), an anchor
                                    // at -60 goes to -80. An anchor at -300 goes to -280 in the
                                    // same call, so these two move toward each other.
                                    TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                }
                                else if (TempAnchorPointsList[p].Y < commonPoint)
                                {
                                    // Only negative anchors further from zero than commonPoint
                                    // subtract: -250 becomes -300 when shifting is 100, or -200
                                    // when shifting is -100.
                                    TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                }
                                else if (TempAnchorPointsList[p].Y == commonPointEnd)
                                {
                                    if (TempAnchorPointsList[p].Y >= 0)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].Y < 0)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                }
                            }
                        }
                    }
                    else if (line.ExtLine1.Y > 0 && line.ExtLine2.Y > 0)
                    {
                        // When ExtLine2 is nearer zero it becomes commonPoint; equal ends take the
                        // else branch and give the same value.
                        if (line.ExtLine2.Y < line.ExtLine1.Y)
                        {
                            // ExtLine2 is the smaller positive end. Ends 300 and 100 give
                            // commonPoint 100 and commonPointEnd 300.
                            commonPoint = line.ExtLine2.Y;
                            // The far positive end is kept as commonPointEnd, though the
                            // per-anchor outcome is settled by the comparisons with commonPoint.
                            commonPointEnd = line.ExtLine1.Y;
                        }
                        else
                        {
                            // This branch is reached when ExtLine2 is not below ExtLine1. Ends 80
                            // and 250 give commonPoint 80, and equal ends 150 and 150 give 150.
                            commonPoint = line.ExtLine1.Y;
                            commonPointEnd = line.ExtLine2.Y;
                        }

                        // With commonPoint 100 and shifting 100 (half 50): 100 goes to 50, 60 to
                        // 110, 250 to 300 and -80 to -130.
                        for (int p = 0; p < TempAnchorPointsList.Count; p++)
                        {
                            // Zero is sent to the non-negative side. Against a positive
                            // commonPoint it falls in the < case and adds: 0 becomes 50 with
                            // shifting 100.
                            if (TempAnchorPointsList[p].Y >= 0)
                            {
                                // This is exact double equality. Only an anchor stored at
                                // precisely commonPoint takes the subtracting path; one that
                                // differs from it by rounding falls into the > or < case and adds
                                // instead.
                                if (TempAnchorPointsList[p].Y == commonPoint)
                                {
                                    // The anchor on the near end moves against the other
                                    // non-negative anchors. With commonPoint 100 and shifting 60
                                    // it goes to 70, while an anchor at 60 goes to 90, so after
                                    // the call 60's anchor lies above it.
                                    TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                }
                                else if (TempAnchorPointsList[p].Y > commonPoint)
                                {
                                    // Y > commonPoint selects positive anchors beyond the near
                                    // end, such as 250 when commonPoint is 100.
                                    if (TempAnchorPointsList[p].Y >= 0)
                                    {
                                        // An anchor at 250 becomes 230 with shifting -40, or 300
                                        // with shifting 100.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].Y < 0)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                }
                                else if (TempAnchorPointsList[p].Y < commonPoint)
                                {
                                    // Non-negative anchors between zero and commonPoint add
                                    // shifting/2, the opposite of the anchor on commonPoint
                                    // itself.
                                    TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                }
                                else if (-TempAnchorPointsList[p].Y == commonPointEnd)
                                {
                                    if (TempAnchorPointsList[p].Y >= 0)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].Y < 0)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                }  
                            }
                            else if (TempAnchorPointsList[p].Y < 0)
                            {
                                // Every negative anchor subtracts shifting/2 in this case, whether
                                // its mirror -Y is equal to, beyond or short of commonPoint.
                                if (-TempAnchorPointsList[p].Y == commonPoint)
                                {
                                    if (TempAnchorPointsList[p].Y >= 0)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].Y < 0)
                                    {
                                        // The anchor at -100 mirrors commonPoint 100 and still
                                        // subtracts: -150 with shifting 100, or -70 with shifting
                                        // -60.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                }
                                else if (-TempAnchorPointsList[p].Y > commonPoint)
                                {
                                    // -Y > commonPoint selects negative anchors farther out than
                                    // the mirrored near end, such as -300 against commonPoint 100.
                                    if (TempAnchorPointsList[p].Y >= 0)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].Y < 0)
                                    {
                                        // The anchor at -300 becomes -350 with shifting 100. A
                                        // positive anchor at 300 becomes 350 in the same call, so
                                        // their gap grows from 600 to 700.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                }
                                else if (-TempAnchorPointsList[p].Y < commonPoint)
                                {
                                    // Negative anchors nearer zero than the mirrored end also
                                    // subtract. An anchor at -40 becomes -90 with shifting 100, or
                                    // 10 with shifting -100; in the second case it crosses to the
                                    // positive side, and a later call classes it there.
                                    TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                }
                                else if (TempAnchorPointsList[p].Y == commonPointEnd)
                                {
                                    if (TempAnchorPointsList[p].Y >= 0)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].Y < 0)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                }
                            }
                        }
                    }
                    else if (line.ExtLine1.Y < 0 && line.ExtLine2.Y > 0)
                    {
                        // The positive end becomes commonPoint only when it is strictly nearer
                        // zero. A tie such as -200 and 200 falls to the else branch with
                        // commonPoint -200.
                        if (line.ExtLine2.Y < -line.ExtLine1.Y)
                        {
                            // ExtLine2 is strictly nearer zero here. Ends -250 and 100 give
                            // commonPoint 100 and commonPointEnd -250.
                            commonPoint = line.ExtLine2.Y;
                            // The negative far end is kept in commonPointEnd. The per-anchor
                            // outcome is still decided only by each anchor's sign.
                            commonPointEnd = line.ExtLine1.Y;

                            // With shifting -60 (half -30): 120 goes to 90, 0 to -30, -45 to -15
                            // and -120 to -90.
                            for (int p = 0; p < TempAnchorPointsList.Count; p++)
                            {
                                // Zero counts as non-negative, so an anchor on the axis moves with
                                // the positive side and crosses to negative when shifting is
                                // negative.
                                if (TempAnchorPointsList[p].Y >= 0)
                                {
                                    if (TempAnchorPointsList[p].Y == commonPoint)
                                    {
                                        // The anchor exactly at the positive near end adds here,
                                        // unlike the both-positive case where that anchor
                                        // subtracts. With shifting 60, 100 becomes 130.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].Y > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            // Positive anchors beyond commonPoint add. An anchor
                                            // at 400 becomes 430 with shifting 60.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].Y < commonPoint)
                                    {
                                        // Anchors between zero and commonPoint, zero included,
                                        // add. An anchor at 0 becomes 30 with shifting 60.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].Y == commonPointEnd)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                }
                                else if (TempAnchorPointsList[p].Y < 0)
                                {
                                    // Negative anchors subtract shifting/2 for every comparison
                                    // outcome here, so their position relative to commonPoint has
                                    // no effect.
                                    if (-TempAnchorPointsList[p].Y == commonPoint)
                                    {
                                        // The negative mirror of commonPoint subtracts. The anchor
                                        // at -100 becomes -130 with shifting 60.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].Y > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            // The far end's own value lands here. With ends -250
                                            // and 100 and shifting 60, the anchor at -250 becomes
                                            // -280.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].Y < commonPoint)
                                    {
                                        // Negative anchors nearer zero than the mirrored near end
                                        // subtract too. An anchor at -50 becomes -80 with shifting
                                        // 60.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].Y == commonPointEnd)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // ExtLine1 is at least as near zero as ExtLine2 here; the per-sign
                            // movement is the same as in the branch above.
                            commonPoint = line.ExtLine1.Y;
                            // The positive far end goes to commonPointEnd, 400 in the example
                            // below. ExtLine1, the negative end, is commonPoint.
                            commonPointEnd = line.ExtLine2.Y;

                            // With ends -150 and 400, commonPoint is -150. Shifting 80 (half 40)
                            // takes 50 to 90 and -150 to -190.
                            for (int p = 0; p < TempAnchorPointsList.Count; p++)
                            {
                                if (TempAnchorPointsList[p].Y >= 0)
                                {
                                    if (-TempAnchorPointsList[p].Y == commonPoint)
                                    {
                                        // A positive anchor mirroring the negative commonPoint
                                        // adds. With commonPoint -150 and shifting 80, 150 becomes
                                        // 190.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].Y > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            // -Y > commonPoint holds for anchors from 0 to just
                                            // under 150 when commonPoint is -150. An anchor at 0
                                            // becomes 40 with shifting 80.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].Y < commonPoint)
                                    {
                                        // Anchors past the mirror, such as 400, add: 400 becomes
                                        // 440 with shifting 80.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].Y == commonPointEnd)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                }
                                else if (TempAnchorPointsList[p].Y < 0)
                                {
                                    if (TempAnchorPointsList[p].Y == commonPoint)
                                    {
                                        // With shifting -80 the anchor at -150 moves to -110,
                                        // toward zero, while a positive anchor at 50 moves to 10.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].Y > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            // Negative anchors between commonPoint and zero
                                            // subtract here. An anchor at -60 becomes -100 with
                                            // shifting 80. This differs from the both-negative
                                            // case, where such anchors add.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].Y < commonPoint)
                                    {
                                        // Negative anchors beyond commonPoint subtract. An anchor
                                        // at -400 becomes -440 with shifting 80.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].Y == commonPointEnd)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                }
                            }
                        }
                    }
                    else if (line.ExtLine1.Y > 0 && line.ExtLine2.Y < 0)
                    {
                        // The negative end becomes commonPoint only when it is strictly nearer
                        // zero. A tie such as 200 and -200 goes to the else branch with
                        // commonPoint 200.
                        if (-line.ExtLine2.Y < line.ExtLine1.Y)
                        {
                            // The negative end is strictly nearer zero. Ends 300 and -100 give
                            // commonPoint -100 and commonPointEnd 300.
                            commonPoint = line.ExtLine2.Y;
                            // commonPointEnd keeps the positive far end. Each anchor's move
                            // depends only on its own sign in this case.
                            commonPointEnd = line.ExtLine1.Y;

                            // With ends 300 and -100, commonPoint is -100. Shifting 40 (half 20)
                            // takes 300 to 320, 100 to 120 and -100 to -120.
                            for (int p = 0; p < TempAnchorPointsList.Count; p++)
                            {
                                if (TempAnchorPointsList[p].Y >= 0)
                                {
                                    // For a non-negative anchor, every comparison of -Y with the
                                    // negative commonPoint adds shifting/2.
                                    if (-TempAnchorPointsList[p].Y == commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            // The anchor at 100 mirrors commonPoint -100. With
                                            // shifting -40 it becomes 80.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].Y > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            // -Y > commonPoint selects anchors from 0 to just
                                            // under 100. An anchor at 50 becomes 70 with shifting
                                            // 40.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].Y < commonPoint)
                                    {
                                        // Anchors beyond the mirror, such as 300, add. With
                                        // shifting -40, 300 becomes 280.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].Y == commonPointEnd)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                }
                                else if (TempAnchorPointsList[p].Y < 0)
                                {
                                    // For a negative anchor, every comparison with commonPoint
                                    // subtracts shifting/2.
                                    if (TempAnchorPointsList[p].Y == commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            // The anchor on the negative near end subtracts. With
                                            // shifting -40 it moves from -100 to -80.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].Y > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            // Negatives between commonPoint and zero subtract. An
                                            // anchor at -30 becomes -50 with shifting 40.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].Y < commonPoint)
                                    {
                                        // Negatives beyond commonPoint subtract. An anchor at -250
                                        // becomes -270 with shifting 40.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].Y == commonPointEnd)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // ExtLine1 is at least as near zero as the negative end; the movement
                            // per sign matches the branch above.
                            commonPoint = line.ExtLine1.Y;
                            // commonPointEnd takes the negative end, -150 in the example below.
                            commonPointEnd = line.ExtLine2.Y;

                            // With ends 150 and -150, commonPoint is 150. Shifting -20 (half -10)
                            // takes 150 to 140 and -150 to -140, closing the gap by 20.
                            for (int p = 0; p < TempAnchorPointsList.Count; p++)
                            {
                                if (TempAnchorPointsList[p].Y >= 0)
                                {
                                    if (TempAnchorPointsList[p].Y == commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            // The anchor at the positive near end adds. Here it
                                            // moves with the other positive anchors, whereas in
                                            // the both-positive case it subtracts.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].Y > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            // Positive anchors beyond commonPoint add. With
                                            // commonPoint 150 and shifting -20, an anchor at 300
                                            // becomes 290.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].Y < commonPoint)
                                    {
                                        // Positive anchors between zero and commonPoint add. An
                                        // anchor at 60 becomes 50 with shifting -20.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].Y == commonPointEnd)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                }
                                else if (TempAnchorPointsList[p].Y < 0)
                                {
                                    if (-TempAnchorPointsList[p].Y == commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            // The negative mirror of commonPoint subtracts. With
                                            // commonPoint 150 and shifting 60, -150 becomes -180.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].Y > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            // Negatives farther out than the mirror subtract. An
                                            // anchor at -400 becomes -410 with shifting 20.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].Y < commonPoint)
                                    {
                                        // Negatives nearer zero than the mirror subtract. An
                                        // anchor at -70 becomes -60 with shifting -20.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].Y == commonPointEnd)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (line.ExtLine1.Y != 0 && line.ExtLine2.Y == 0)
                    {
                        // commonPoint becomes 0 when ExtLine1 is negative, and ExtLine1 itself
                        // when it is positive; neither choice changes the per-sign result.
                        if (line.ExtLine1.Y < 0)
                        {
                            // commonPoint takes ExtLine2's 0, and commonPointEnd takes the
                            // negative ExtLine1, such as -300.
                            commonPoint = line.ExtLine2.Y;
                            // With commonPoint at 0, the ==, > and < comparisons below split
                            // anchors by sign alone.
                            commonPointEnd = line.ExtLine1.Y;

                            // With commonPoint 0 and shifting 50 (half 25): 0 goes to 25, 80 to
                            // 105 and -80 to -105.
                            for (int p = 0; p < TempAnchorPointsList.Count; p++)
                            {
                                if (TempAnchorPointsList[p].Y >= 0)
                                {
                                    if (TempAnchorPointsList[p].Y == commonPoint)
                                    {
                                        // Only an anchor stored at exactly 0 matches. It adds, so
                                        // with shifting -50 it becomes -25 and is treated as
                                        // negative on the next call.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].Y > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            // Positive anchors add. An anchor at 80 becomes 55
                                            // with shifting -50.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].Y < commonPoint)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].Y == commonPointEnd)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                }
                                else if (TempAnchorPointsList[p].Y < 0)
                                {
                                    // A negative anchor always has -Y above 0, so it lands in the
                                    // > case and subtracts.
                                    if (-TempAnchorPointsList[p].Y == commonPoint)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].Y > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            // Every negative anchor reaches this subtraction. An
                                            // anchor at -80 becomes -55 with shifting -50.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].Y < commonPoint)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].Y == commonPointEnd)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // ExtLine1 is positive here. Against a positive commonPoint, a
                            // non-negative anchor can only satisfy -Y < commonPoint and a negative
                            // one only Y < commonPoint, so the result depends on sign alone.
                            commonPoint = line.ExtLine1.Y;
                            // commonPointEnd is 0 here. commonPoint is the positive ExtLine1, so
                            // every comparison result below depends on sign.
                            commonPointEnd = line.ExtLine2.Y;

                            // With commonPoint 250 and shifting -40 (half -20): 250 goes to 230, 0
                            // to -20 and -90 to -70.
                            for (int p = 0; p < TempAnchorPointsList.Count; p++)
                            {
                                if (TempAnchorPointsList[p].Y >= 0)
                                {
                                    if (-TempAnchorPointsList[p].Y == commonPoint)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].Y > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].Y < commonPoint)
                                    {
                                        // Every non-negative anchor reaches this addition. With
                                        // commonPoint 250 and shifting -40, an anchor at 400
                                        // becomes 380 and one at 250 becomes 230.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].Y == commonPointEnd)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                }
                                else if (TempAnchorPointsList[p].Y < 0)
                                {
                                    if (TempAnchorPointsList[p].Y == commonPoint)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].Y > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].Y < commonPoint)
                                    {
                                        // Every negative anchor reaches this subtraction. An
                                        // anchor at -300 becomes -280 with shifting -40.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].Y == commonPointEnd)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                }
                            }
                        }
                    }
                    else if (line.ExtLine1.Y == 0 && line.ExtLine2.Y != 0)
                    {
                        // With ExtLine2 negative, commonPoint is that end and the net rule is per
                        // sign: non-negative anchors add shifting/2 and negative anchors subtract
                        // it.
                        if (line.ExtLine2.Y < 0)
                        {
                            // commonPoint takes the negative ExtLine2, such as -120, and
                            // commonPointEnd takes ExtLine1's 0.
                            commonPoint = line.ExtLine2.Y;
                            // The stored 0 is compared only after the ==, > and < tests on
                            // commonPoint.
                            commonPointEnd = line.ExtLine1.Y;

                            // With commonPoint -120 and shifting 30 (half 15): 60 goes to 75, -40
                            // to -55 and -200 to -215.
                            for (int p = 0; p < TempAnchorPointsList.Count; p++)
                            {
                                if (TempAnchorPointsList[p].Y >= 0)
                                {
                                    if (-TempAnchorPointsList[p].Y == commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            // The anchor mirroring commonPoint adds. With
                                            // commonPoint -120 and shifting 30, 120 becomes 135.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].Y > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            // Anchors from 0 to just under 120 land here. An
                                            // anchor at 0 becomes 15 with shifting 30.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].Y < commonPoint)
                                    {
                                        // Anchors beyond 120 add as well. An anchor at 300 becomes
                                        // 315 with shifting 30.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].Y == commonPointEnd)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                }
                                else if (TempAnchorPointsList[p].Y < 0)
                                {
                                    if (TempAnchorPointsList[p].Y == commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            // The anchor on the negative near end subtracts. With
                                            // shifting 30, -120 becomes -135.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].Y > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            // Negatives between commonPoint and zero subtract.
                                            // With shifting -30, -40 becomes -25.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].Y < commonPoint)
                                    {
                                        // Negatives beyond commonPoint subtract. With shifting
                                        // -30, -200 becomes -185.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].Y == commonPointEnd)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With ExtLine2 positive, commonPoint is 0. An anchor lying exactly on
                            // 0 subtracts shifting/2, other non-negative anchors add it, and
                            // negative anchors subtract it.
                            commonPoint = line.ExtLine1.Y;
                            // commonPointEnd is the positive ExtLine2, such as 300, and
                            // commonPoint is ExtLine1's 0.
                            commonPointEnd = line.ExtLine2.Y;

                            // With shifting 40 (half 20): 0 goes to -20, 30 to 50 and -30 to -50.
                            for (int p = 0; p < TempAnchorPointsList.Count; p++)
                            {
                                if (TempAnchorPointsList[p].Y >= 0)
                                {
                                    // Exact equality with 0 catches only an anchor stored at zero,
                                    // and both inner paths subtract.
                                    if (TempAnchorPointsList[p].Y == commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            // The zero anchor moves against the positive side.
                                            // With shifting -40 it becomes 20, and on a later call
                                            // it is compared as a positive anchor.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].Y > commonPoint)
                                    {
                                        // Positive anchors add shifting/2, as in the other cases.
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            // Positive anchors add. An anchor at 30 becomes 10
                                            // with shifting -40.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].Y < commonPoint)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].Y == commonPointEnd)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                }
                                else if (TempAnchorPointsList[p].Y < 0)
                                {
                                    // -Y equals 0 only for a zero anchor, which the outer test
                                    // already routed to the non-negative side, so negative anchors
                                    // reach the > case and subtract.
                                    if (-TempAnchorPointsList[p].Y == commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].Y > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            // Negative anchors subtract. An anchor at -30 becomes
                                            // -10 with shifting -40.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].Y < commonPoint)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].Y == commonPointEnd)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (line.ExtLine1.Y == line.ExtLine2.Y)
                {
                    // Reached only when the two X values differ and the Y values are exactly
                    // equal, so the dimension is horizontal in plan and only X of the anchors
                    // changes; the rules mirror the vertical case. Here both X ends are negative
                    // and commonPoint is the end nearer zero. Anchors with X at or above it add
                    // shifting/2, anchors below it subtract.
                    if (line.ExtLine1.X < 0 && line.ExtLine2.X < 0)
                    {
                        // ExtLine1 becomes commonPoint when ExtLine2 lies further from zero; equal
                        // ends give the same value either way.
                        if (line.ExtLine2.X < line.ExtLine1.X)
                        {
                            // ExtLine2 is the lower X, so ExtLine1 is nearer zero. Ends -80 and
                            // -400 give commonPoint -80 and commonPointEnd -400.
                            commonPoint = line.ExtLine1.X;
                            // The far X end is kept here. Only X of each anchor changes in this
                            // branch, and Y stays as it was.
                            commonPointEnd = line.ExtLine2.X;
                        }
                        else
                        {
                            // Ends -500 and -20 reach this branch, giving commonPoint -20 and
                            // commonPointEnd -500.
                            commonPoint = line.ExtLine2.X;
                            commonPointEnd = line.ExtLine1.X;
                        }

                        // With ends -80 and -400, commonPoint is -80. Shifting 60 (half 30) takes
                        // 100 to 130, -50 to -20, -80 to -50 and -300 to -330.
                        for (int p = 0; p < TempAnchorPointsList.Count; p++)
                        {
                            // Non-negative anchors add shifting/2 whatever the comparison of -X
                            // with the negative commonPoint gives.
                            if (TempAnchorPointsList[p].X >= 0)
                            {
                                if (-TempAnchorPointsList[p].X == commonPoint)
                                {
                                    if (TempAnchorPointsList[p].X >= 0)
                                    {
                                        // The anchor mirroring commonPoint adds. With commonPoint
                                        // -80 and shifting 100, 80 becomes 130.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X < 0)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                }
                                else if (-TempAnchorPointsList[p].X > commonPoint)
                                {
                                    if (TempAnchorPointsList[p].X >= 0)
                                    {
                                        // -X > commonPoint selects anchors from 0 to just under
                                        // 80. An anchor at 0 becomes 30 with shifting 60.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X < 0)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                }
                                else if (-TempAnchorPointsList[p].X < commonPoint)
                                {
                                    // Anchors beyond the mirror add. An anchor at 250 becomes 280
                                    // with shifting 60.
                                    TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                }
                                else if (-TempAnchorPointsList[p].X == commonPointEnd)
                                {
                                    if (TempAnchorPointsList[p].X >= 0)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X < 0)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                }
                            }
                            else if (TempAnchorPointsList[p].X < 0)
                            {
                                // A negative anchor on commonPoint, or between it and zero, adds
                                // shifting/2 like the non-negative ones.
                                if (TempAnchorPointsList[p].X == commonPoint)
                                {
                                    // The anchor on the negative near end moves with the positive
                                    // side. With shifting -60, -80 becomes -110.
                                    TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                }
                                else if (TempAnchorPointsList[p].X > commonPoint)
                                {
                                    // Negatives between commonPoint and zero add. With shifting
                                    // -60, -50 becomes -80, while -300 becomes -270; their gap
                                    // closes from 250 to 190.
                                    TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                }
                                else if (TempAnchorPointsList[p].X < commonPoint)
                                {
                                    // Anchors further from zero than commonPoint subtract: -300
                                    // becomes -330 with shifting 60.
                                    TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                }
                                else if (TempAnchorPointsList[p].X == commonPointEnd)
                                {
                                    if (TempAnchorPointsList[p].X >= 0)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X < 0)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                }
                            }
                        }
                    }
                    else if (line.ExtLine1.X > 0 && line.ExtLine2.X > 0)
                    {
                        // Both X ends are positive, and commonPoint is the end nearer zero. An
                        // anchor exactly on commonPoint subtracts shifting/2, other non-negative
                        // anchors add it, and negative anchors subtract it.
                        if (line.ExtLine2.X < line.ExtLine1.X)
                        {
                            // ExtLine2 is the smaller positive X. Ends 500 and 120 give
                            // commonPoint 120 and commonPointEnd 500.
                            commonPoint = line.ExtLine2.X;
                            commonPointEnd = line.ExtLine1.X;
                        }
                        else
                        {
                            // Ends 120 and 500 reach this branch, also giving commonPoint 120;
                            // equal ends give the shared value.
                            commonPoint = line.ExtLine1.X;
                            commonPointEnd = line.ExtLine2.X;
                        }

                        // With ends 120 and 500, commonPoint is 120. Shifting 80 (half 40) takes
                        // 120 to 80, 50 to 90, 300 to 340 and -60 to -100.
                        for (int p = 0; p < TempAnchorPointsList.Count; p++)
                        {
                            if (TempAnchorPointsList[p].X >= 0)
                            {
                                // This is exact double equality. An anchor off commonPoint only by
                                // rounding falls into the > or < case and adds instead of
                                // subtracting.
                                if (TempAnchorPointsList[p].X == commonPoint)
                                {
                                    // With shifting -80, the anchor at 120 goes to 160 while one
                                    // at 50 goes to 10. The anchor on the near end moves opposite
                                    // to its positive neighbours.
                                    TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                }
                                else if (TempAnchorPointsList[p].X > commonPoint)
                                {
                                    if (TempAnchorPointsList[p].X >= 0)
                                    {
                                        // Positive anchors beyond commonPoint add. With shifting
                                        // -80, an anchor at 300 becomes 260.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X < 0)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                }
                                else if (TempAnchorPointsList[p].X < commonPoint)
                                {
                                    // Positive anchors below commonPoint, zero included, add. An
                                    // anchor at 0 becomes 40 with shifting 80.
                                    TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                }
                                else if (-TempAnchorPointsList[p].X == commonPointEnd)
                                {
                                    if (TempAnchorPointsList[p].X >= 0)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X < 0)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                }
                            }
                            else if (TempAnchorPointsList[p].X < 0)
                            {
                                // All negative anchors subtract shifting/2 here, whatever their
                                // mirror -X gives against commonPoint.
                                if (-TempAnchorPointsList[p].X == commonPoint)
                                {
                                    if (TempAnchorPointsList[p].X >= 0)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X < 0)
                                    {
                                        // The negative mirror of commonPoint subtracts. With
                                        // commonPoint 120 and shifting 80, -120 becomes -160.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                }
                                else if (-TempAnchorPointsList[p].X > commonPoint)
                                {
                                    if (TempAnchorPointsList[p].X >= 0)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X < 0)
                                    {
                                        // Negatives farther out than the mirror subtract. An
                                        // anchor at -300 becomes -340 with shifting 80.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                }
                                else if (-TempAnchorPointsList[p].X < commonPoint)
                                {
                                    // Negatives nearer zero than the mirror subtract. With
                                    // shifting -80, -60 becomes -20.
                                    TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                }
                                else if (TempAnchorPointsList[p].X == commonPointEnd)
                                {
                                    if (TempAnchorPointsList[p].X >= 0)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X < 0)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                }
                            }
                        }
                    }
                    else if (line.ExtLine1.X < 0 && line.ExtLine2.X > 0)
                    {
                        // Opposite-side X ends with ExtLine1 negative. Every comparison below
                        // resolves by sign alone: non-negative anchors add shifting/2 and negative
                        // anchors subtract it.
                        if (line.ExtLine2.X < -line.ExtLine1.X)
                        {
                            // The positive end is commonPoint only when it is strictly nearer
                            // zero; on a tie the else branch uses ExtLine1.
                            commonPoint = line.ExtLine2.X;
                            // commonPointEnd takes the negative ExtLine1, -300 in the example
                            // below.
                            commonPointEnd = line.ExtLine1.X;

                            // With ends -300 and 100, commonPoint is 100. Shifting -100 (half -50)
                            // takes 100 to 50, 0 to -50 and -300 to -250.
                            for (int p = 0; p < TempAnchorPointsList.Count; p++)
                            {
                                // An anchor at X = 0 counts as non-negative and moves with the
                                // positive side.
                                if (TempAnchorPointsList[p].X >= 0)
                                {
                                    if (TempAnchorPointsList[p].X == commonPoint)
                                    {
                                        // The anchor at the positive near end adds. With
                                        // commonPoint 100 and shifting 100, it becomes 150.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            // Positive anchors beyond commonPoint add. An anchor
                                            // at 400 becomes 450 with shifting 100.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].X < commonPoint)
                                    {
                                        // Positive anchors below commonPoint add. An anchor at 30
                                        // becomes 80 with shifting 100.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].X == commonPointEnd)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                }
                                else if (TempAnchorPointsList[p].X < 0)
                                {
                                    // Negative anchors subtract shifting/2 for every comparison
                                    // outcome.
                                    if (-TempAnchorPointsList[p].X == commonPoint)
                                    {
                                        // The negative mirror of commonPoint subtracts. With
                                        // shifting 100, -100 becomes -150.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].X > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            // The far end's value subtracts. With shifting 100,
                                            // -300 becomes -350.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].X < commonPoint)
                                    {
                                        // Negatives nearer zero than the mirror subtract. An
                                        // anchor at -20 becomes -70 with shifting 100.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X == commonPointEnd)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // ExtLine1 is at least as near zero as ExtLine2; the per-sign movement
                            // is unchanged.
                            commonPoint = line.ExtLine1.X;
                            // commonPointEnd takes the positive ExtLine2. On the -90 and 90 tie
                            // that is 90.
                            commonPointEnd = line.ExtLine2.X;

                            // With ends -90 and 90, the tie makes -90 commonPoint. Shifting 20
                            // (half 10) takes 90 to 100 and -90 to -100.
                            for (int p = 0; p < TempAnchorPointsList.Count; p++)
                            {
                                if (TempAnchorPointsList[p].X >= 0)
                                {
                                    if (-TempAnchorPointsList[p].X == commonPoint)
                                    {
                                        // The anchor mirroring commonPoint -90 adds. With shifting
                                        // -20, 90 becomes 80.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].X > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            // Anchors from 0 to just under 90 add. An anchor at 40
                                            // becomes 50 with shifting 20.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].X < commonPoint)
                                    {
                                        // Anchors beyond the mirror add. An anchor at 200 becomes
                                        // 210 with shifting 20.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].X == commonPointEnd)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                }
                                else if (TempAnchorPointsList[p].X < 0)
                                {
                                    if (TempAnchorPointsList[p].X == commonPoint)
                                    {
                                        // The anchor on the negative near end subtracts. With
                                        // shifting -20, -90 becomes -80.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            // Negatives between commonPoint and zero subtract. An
                                            // anchor at -30 becomes -40 with shifting 20.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].X < commonPoint)
                                    {
                                        // Negatives beyond commonPoint subtract. An anchor at -200
                                        // becomes -210 with shifting 20.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X == commonPointEnd)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                }
                            }
                        }
                    }
                    else if (line.ExtLine1.X > 0 && line.ExtLine2.X < 0)
                    {
                        // Opposite-side X ends with ExtLine1 positive, the mirror of the previous
                        // case. Movement again depends only on the sign of each anchor's X.
                        if (-line.ExtLine2.X < line.ExtLine1.X)
                        {
                            // The negative end is commonPoint only when it is strictly nearer
                            // zero; on a tie the else branch uses ExtLine1.
                            commonPoint = line.ExtLine2.X;
                            // commonPointEnd takes the positive ExtLine1, 400 in the example
                            // below.
                            commonPointEnd = line.ExtLine1.X;

                            // With ends 400 and -50, commonPoint is -50. Shifting 30 (half 15)
                            // takes 400 to 415 and -50 to -65.
                            for (int p = 0; p < TempAnchorPointsList.Count; p++)
                            {
                                if (TempAnchorPointsList[p].X >= 0)
                                {
                                    if (-TempAnchorPointsList[p].X == commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            // The anchor mirroring commonPoint -50 adds. With
                                            // shifting 30, 50 becomes 65.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].X > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            // Anchors from 0 to just under 50 add. An anchor at 20
                                            // becomes 35 with shifting 30.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].X < commonPoint)
                                    {
                                        // Anchors beyond the mirror add. With shifting -30, 400
                                        // becomes 385.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].X == commonPointEnd)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                }
                                else if (TempAnchorPointsList[p].X < 0)
                                {
                                    if (TempAnchorPointsList[p].X == commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            // The anchor on the negative near end subtracts. With
                                            // shifting -30, -50 becomes -35.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].X > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            // Negatives between commonPoint and zero subtract. An
                                            // anchor at -20 becomes -35 with shifting 30.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].X < commonPoint)
                                    {
                                        // Negatives beyond commonPoint subtract. An anchor at -200
                                        // becomes -215 with shifting 30.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X == commonPointEnd)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // ExtLine1 is at least as near zero as the negative end; the movement
                            // per sign is unchanged.
                            commonPoint = line.ExtLine1.X;
                            // commonPointEnd takes the negative ExtLine2, -250 in the example
                            // below.
                            commonPointEnd = line.ExtLine2.X;

                            // With ends 70 and -250, commonPoint is 70. Shifting -30 (half -15)
                            // takes 70 to 55 and -250 to -235.
                            for (int p = 0; p < TempAnchorPointsList.Count; p++)
                            {
                                if (TempAnchorPointsList[p].X >= 0)
                                {
                                    if (TempAnchorPointsList[p].X == commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            // The anchor at the positive near end adds. With
                                            // commonPoint 70 and shifting 30, 70 becomes 85.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].X > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            // Positive anchors beyond commonPoint add. An anchor
                                            // at 200 becomes 215 with shifting 30.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].X < commonPoint)
                                    {
                                        // Positive anchors below commonPoint, zero included, add.
                                        // An anchor at 0 becomes 15 with shifting 30.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].X == commonPointEnd)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                }
                                else if (TempAnchorPointsList[p].X < 0)
                                {
                                    if (-TempAnchorPointsList[p].X == commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            // The negative mirror of commonPoint subtracts. With
                                            // shifting 30, -70 becomes -85.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].X > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            // Negatives beyond the mirror subtract. An anchor at
                                            // -250 becomes -265 with shifting 30.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].X < commonPoint)
                                    {
                                        // Negatives nearer zero than the mirror subtract. An
                                        // anchor at -10 becomes -25 with shifting 30.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X == commonPointEnd)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (line.ExtLine1.X != 0 && line.ExtLine2.X == 0)
                    {
                        // A single X end is zero, given by ExtLine2. Together with the next case,
                        // this covers every pair of X ends that cases 1 to 4 leave out. In both
                        // sub-cases non-negative anchors add shifting/2 and negative ones subtract
                        // it.
                        if (line.ExtLine1.X < 0)
                        {
                            // commonPoint is ExtLine2's 0 and commonPointEnd is the negative
                            // ExtLine1.
                            commonPoint = line.ExtLine2.X;
                            // With commonPoint at zero, each anchor's sign alone picks its branch.
                            commonPointEnd = line.ExtLine1.X;

                            // commonPoint is 0 here. Shifting 24 (half 12) takes 0 to 12, 40 to 52
                            // and -40 to -52.
                            for (int p = 0; p < TempAnchorPointsList.Count; p++)
                            {
                                if (TempAnchorPointsList[p].X >= 0)
                                {
                                    if (TempAnchorPointsList[p].X == commonPoint)
                                    {
                                        // An anchor at exactly 0 adds. With shifting -24 it
                                        // becomes -12, so a later call treats it as negative.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            // Positive anchors add. An anchor at 40 becomes 28
                                            // with shifting -24.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].X < commonPoint)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].X == commonPointEnd)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                }
                                else if (TempAnchorPointsList[p].X < 0)
                                {
                                    if (-TempAnchorPointsList[p].X == commonPoint)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].X > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            // Every negative anchor reaches this subtraction. An
                                            // anchor at -40 becomes -28 with shifting -24.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].X < commonPoint)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X == commonPointEnd)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With the positive ExtLine1 as commonPoint, a non-negative anchor can
                            // only satisfy -X < commonPoint and a negative one only X <
                            // commonPoint, so the result depends on sign alone.
                            commonPoint = line.ExtLine1.X;
                            // commonPointEnd is 0, and commonPoint is the positive ExtLine1.
                            commonPointEnd = line.ExtLine2.X;

                            // With commonPoint 180 and shifting 60 (half 30): 180 goes to 210, 10
                            // to 40 and -180 to -210.
                            for (int p = 0; p < TempAnchorPointsList.Count; p++)
                            {
                                if (TempAnchorPointsList[p].X >= 0)
                                {
                                    if (-TempAnchorPointsList[p].X == commonPoint)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].X > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].X < commonPoint)
                                    {
                                        // Every non-negative anchor reaches this addition. With
                                        // shifting -60, 180 becomes 150 and 0 becomes -30.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].X == commonPointEnd)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                }
                                else if (TempAnchorPointsList[p].X < 0)
                                {
                                    if (TempAnchorPointsList[p].X == commonPoint)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].X < commonPoint)
                                    {
                                        // Every negative anchor reaches this subtraction. With
                                        // shifting -60, -180 becomes -150.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X == commonPointEnd)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                }
                            }
                        }
                    }
                    else if (line.ExtLine1.X == 0 && line.ExtLine2.X != 0)
                    {
                        // ExtLine1 is zero and ExtLine2 is not. With ExtLine2 negative,
                        // commonPoint is that end and the result is per sign: non-negative anchors
                        // add shifting/2 and negative anchors subtract it.
                        if (line.ExtLine2.X < 0)
                        {
                            // commonPoint takes the negative ExtLine2, -60 in the example below,
                            // and commonPointEnd takes ExtLine1's 0.
                            commonPoint = line.ExtLine2.X;
                            commonPointEnd = line.ExtLine1.X;

                            // With commonPoint -60 and shifting -20 (half -10): 60 goes to 50, -30
                            // to -20 and -90 to -80.
                            for (int p = 0; p < TempAnchorPointsList.Count; p++)
                            {
                                if (TempAnchorPointsList[p].X >= 0)
                                {
                                    if (-TempAnchorPointsList[p].X == commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            // The anchor mirroring commonPoint adds. With shifting
                                            // 20, 60 becomes 70.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].X > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            // Anchors from 0 to just under 60 add. An anchor at 0
                                            // becomes 10 with shifting 20.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].X < commonPoint)
                                    {
                                        // Anchors beyond the mirror add. An anchor at 200 becomes
                                        // 210 with shifting 20.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].X == commonPointEnd)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                }
                                else if (TempAnchorPointsList[p].X < 0)
                                {
                                    if (TempAnchorPointsList[p].X == commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            // The anchor on the negative near end subtracts. With
                                            // shifting 20, -60 becomes -70.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].X > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            // Negatives between commonPoint and zero subtract. An
                                            // anchor at -30 becomes -40 with shifting 20.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].X < commonPoint)
                                    {
                                        // Negatives beyond commonPoint subtract. An anchor at -90
                                        // becomes -100 with shifting 20.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X == commonPointEnd)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With ExtLine2 positive, commonPoint is 0. An anchor exactly at X = 0
                            // subtracts shifting/2, other non-negative anchors add it, and
                            // negative anchors subtract it.
                            commonPoint = line.ExtLine1.X;
                            // commonPointEnd is the positive ExtLine2, such as 300, and
                            // commonPoint is ExtLine1's 0.
                            commonPointEnd = line.ExtLine2.X;

                            // With shifting 50 (half 25): 0 goes to -25, 75 to 100 and -75 to
                            // -100.
                            for (int p = 0; p < TempAnchorPointsList.Count; p++)
                            {
                                if (TempAnchorPointsList[p].X >= 0)
                                {
                                    // Only an anchor stored at exactly zero matches here, and both
                                    // inner paths subtract.
                                    if (TempAnchorPointsList[p].X == commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            // With shifting -50 the anchor at zero moves to 25 and
                                            // is compared as positive on the next call.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].X > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            // Positive anchors add. An anchor at 75 becomes 50
                                            // with shifting -50.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].X < commonPoint)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].X == commonPointEnd)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                }
                                else if (TempAnchorPointsList[p].X < 0)
                                {
                                    if (-TempAnchorPointsList[p].X == commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].X > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            // Negative anchors subtract. An anchor at -75 becomes
                                            // -50 with shifting -50.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].X < commonPoint)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X == commonPointEnd)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (line.LineTypeName.Contains("EdgeXMinusAnchor2Anchor"))
                {
                    // Reached only when neither the X values nor the Y values of the two ends are
                    // equal and LineTypeName contains "EdgeXMinusAnchor2Anchor" as a
                    // case-sensitive substring. Y of the anchors moves with the same rules as for
                    // a vertical dimension. A null LineTypeName makes Contains throw, and the
                    // general catch logs it. Here both ends are below zero: anchors at or above
                    // the end nearer zero add shifting/2, those below it subtract.
                    if (line.ExtLine1.Y < 0 && line.ExtLine2.Y < 0)
                    {
                        // The end nearer zero becomes commonPoint; equal ends give the same value.
                        if (line.ExtLine2.Y < line.ExtLine1.Y)
                        {
                            // ExtLine1 is nearer zero. Ends -50 and -140 give commonPoint -50 and
                            // commonPointEnd -140, whatever the X values of the slanted line.
                            commonPoint = line.ExtLine1.Y;
                            commonPointEnd = line.ExtLine2.Y;
                        }
                        else
                        {
                            // Ends -300 and -20 reach this branch and give commonPoint -20 and
                            // commonPointEnd -300.
                            commonPoint = line.ExtLine2.Y;
                            commonPointEnd = line.ExtLine1.Y;
                        }

                        // With commonPoint -50 and shifting 40 (half 20): 30 goes to 50, -50 to
                        // -30 and -140 to -160.
                        for (int p = 0; p < TempAnchorPointsList.Count; p++)
                        {
                            if (TempAnchorPointsList[p].Y >= 0)
                            {
                                if (-TempAnchorPointsList[p].Y == commonPoint)
                                {
                                    if (TempAnchorPointsList[p].Y >= 0)
                                    {
                                        // The anchor mirroring commonPoint adds. With commonPoint
                                        // -50 and shifting 40, 50 becomes 70.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].Y < 0)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                }
                                else if (-TempAnchorPointsList[p].Y > commonPoint)
                                {
                                    if (TempAnchorPointsList[p].Y >= 0)
                                    {
                                        // Anchors from 0 to just under 50 add. An anchor at 0
                                        // becomes 20 with shifting 40.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].Y < 0)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                }
                                else if (-TempAnchorPointsList[p].Y < commonPoint)
                                {
                                    // Anchors beyond the mirror add. An anchor at 200 becomes 220
                                    // with shifting 40.
                                    TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                }
                                else if (-TempAnchorPointsList[p].Y == commonPointEnd)
                                {
                                    TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                }
                            }
                            else if (TempAnchorPointsList[p].Y < 0)
                            {
                                // Negative anchors on or above commonPoint add shifting/2.
                                if (TempAnchorPointsList[p].Y == commonPoint)
                                {
                                    // The anchor on the near end moves with the positive side.
                                    // With shifting -40, -50 becomes -70.
                                    TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                }
                                else if (TempAnchorPointsList[p].Y > commonPoint)
                                {
                                    // Negatives between commonPoint and zero add. An anchor at -20
                                    // lands on 0 with shifting 40, and a later call classes it as
                                    // non-negative.
                                    TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                }
                                else if (TempAnchorPointsList[p].Y < commonPoint)
                                {
                                    // Negative anchors below commonPoint subtract: -140 goes to
                                    // -160 with shifting 40.
                                    TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                }
                                else if (TempAnchorPointsList[p].Y == commonPointEnd)
                                {
                                    if (TempAnchorPointsList[p].Y >= 0)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].Y < 0)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                }
                            }
                        }
                    }
                    else if (line.ExtLine1.Y > 0 && line.ExtLine2.Y > 0)
                    {
                        // Both Y ends are positive. The anchor exactly on the end nearer zero
                        // subtracts shifting/2, other non-negative anchors add it, and negative
                        // anchors subtract it.
                        if (line.ExtLine2.Y < line.ExtLine1.Y)
                        {
                            // ExtLine2 is the smaller positive end. Ends 320 and 200 give
                            // commonPoint 200 and commonPointEnd 320.
                            commonPoint = line.ExtLine2.Y;
                            commonPointEnd = line.ExtLine1.Y;
                        }
                        else
                        {
                            // Ends 200 and 320 reach this branch and also give commonPoint 200.
                            commonPoint = line.ExtLine1.Y;
                            commonPointEnd = line.ExtLine2.Y;
                        }

                        // With commonPoint 200 and shifting -100 (half -50): 200 goes to 250, 120
                        // to 70, 320 to 270 and -40 to 10.
                        for (int p = 0; p < TempAnchorPointsList.Count; p++)
                        {
                            if (TempAnchorPointsList[p].Y >= 0)
                            {
                                // Exact double equality decides this path; an anchor a rounding
                                // step away from commonPoint adds instead.
                                if (TempAnchorPointsList[p].Y == commonPoint)
                                {
                                    // With shifting 100 the anchor on the near end goes from 200
                                    // to 150, while one at 320 goes to 370.
                                    TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                }
                                else if (TempAnchorPointsList[p].Y > commonPoint)
                                {
                                    if (TempAnchorPointsList[p].Y >= 0)
                                    {
                                        // Positive anchors beyond commonPoint add. An anchor at
                                        // 320 becomes 370 with shifting 100.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].Y < 0)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                }
                                else if (TempAnchorPointsList[p].Y < commonPoint)
                                {
                                    // Positive anchors below commonPoint, zero included, add. An
                                    // anchor at 0 becomes 50 with shifting 100.
                                    TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                }
                                else if (-TempAnchorPointsList[p].Y == commonPointEnd)
                                {
                                    if (TempAnchorPointsList[p].Y >= 0)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].Y < 0)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                }
                            }
                            else if (TempAnchorPointsList[p].Y < 0)
                            {
                                // Every negative anchor subtracts shifting/2 in this case.
                                if (-TempAnchorPointsList[p].Y == commonPoint)
                                {
                                    if (TempAnchorPointsList[p].Y >= 0)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].Y < 0)
                                    {
                                        // The negative mirror of commonPoint subtracts. With
                                        // shifting 100, -200 becomes -250.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                }
                                else if (-TempAnchorPointsList[p].Y > commonPoint)
                                {
                                    if (TempAnchorPointsList[p].Y >= 0)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].Y < 0)
                                    {
                                        // Negatives farther out than the mirror subtract. An
                                        // anchor at -400 becomes -450 with shifting 100.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                }
                                else if (-TempAnchorPointsList[p].Y < commonPoint)
                                {
                                    // Negatives nearer zero than the mirror subtract. An anchor at
                                    // -40 becomes -90 with shifting 100.
                                    TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                }
                                else if (TempAnchorPointsList[p].Y == commonPointEnd)
                                {
                                    if (TempAnchorPointsList[p].Y >= 0)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].Y < 0)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                }
                            }
                        }
                    }
                    else if (line.ExtLine1.Y < 0 && line.ExtLine2.Y > 0)
                    {
                        // Opposite-side Y ends with ExtLine1 negative. All outcomes below depend
                        // only on sign: non-negative anchors add shifting/2 and negative anchors
                        // subtract it.
                        if (line.ExtLine2.Y < -line.ExtLine1.Y)
                        {
                            // ExtLine2 is strictly nearer zero. Ends -250 and 100 give commonPoint
                            // 100 and commonPointEnd -250.
                            commonPoint = line.ExtLine2.Y;
                            commonPointEnd = line.ExtLine1.Y;

                            // With ends -250 and 100, commonPoint is 100. Shifting 10 (half 5)
                            // takes 100 to 105, 0 to 5 and -250 to -255.
                            for (int p = 0; p < TempAnchorPointsList.Count; p++)
                            {
                                if (TempAnchorPointsList[p].Y >= 0)
                                {
                                    if (TempAnchorPointsList[p].Y == commonPoint)
                                    {
                                        // The anchor at the positive near end adds. With shifting
                                        // -40, 100 becomes 80.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].Y > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            // Positive anchors beyond commonPoint add. With
                                            // shifting -40, 300 becomes 280.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].Y < commonPoint)
                                    {
                                        // Positive anchors below commonPoint add. With shifting
                                        // -40, 50 becomes 30.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].Y == commonPointEnd)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                }
                                else if (TempAnchorPointsList[p].Y < 0)
                                {
                                    if (-TempAnchorPointsList[p].Y == commonPoint)
                                    {
                                        // The negative mirror of commonPoint subtracts. With
                                        // shifting -40, -100 becomes -80.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].Y > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            // The far end's value subtracts. With shifting -40,
                                            // -250 becomes -230.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].Y < commonPoint)
                                    {
                                        // Negatives nearer zero than the mirror subtract. With
                                        // shifting -40, -30 becomes -10.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].Y == commonPointEnd)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // ExtLine1 is at least as near zero as ExtLine2; the per-sign movement
                            // is the same.
                            commonPoint = line.ExtLine1.Y;
                            // commonPointEnd takes the positive ExtLine2. On the -60 and 60 tie
                            // that is 60.
                            commonPointEnd = line.ExtLine2.Y;

                            // With ends -60 and 60, the tie makes -60 commonPoint. Shifting -40
                            // (half -20) takes 60 to 40 and -60 to -40.
                            for (int p = 0; p < TempAnchorPointsList.Count; p++)
                            {
                                if (TempAnchorPointsList[p].Y >= 0)
                                {
                                    if (-TempAnchorPointsList[p].Y == commonPoint)
                                    {
                                        // The anchor mirroring commonPoint -60 adds. With shifting
                                        // 60, 60 becomes 90.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].Y > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            // Anchors from 0 to just under 60 add. An anchor at 20
                                            // becomes 50 with shifting 60.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].Y < commonPoint)
                                    {
                                        // Anchors beyond the mirror add. An anchor at 150 becomes
                                        // 180 with shifting 60.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].Y == commonPointEnd)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                }
                                else if (TempAnchorPointsList[p].Y < 0)
                                {
                                    if (TempAnchorPointsList[p].Y == commonPoint)
                                    {
                                        // The anchor on the negative near end subtracts. With
                                        // shifting 60, -60 becomes -90.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].Y > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            // Negatives between commonPoint and zero subtract. An
                                            // anchor at -20 becomes -50 with shifting 60.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].Y < commonPoint)
                                    {
                                        // Negatives beyond commonPoint subtract. An anchor at -150
                                        // becomes -180 with shifting 60.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].Y == commonPointEnd)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                }
                            }
                        }
                    }
                    else if (line.ExtLine1.Y > 0 && line.ExtLine2.Y < 0)
                    {
                        // Opposite-side Y ends with ExtLine1 positive. Again non-negative anchors
                        // add shifting/2 and negative anchors subtract it.
                        if (-line.ExtLine2.Y < line.ExtLine1.Y)
                        {
                            // The negative end is strictly nearer zero. Ends 500 and -100 give
                            // commonPoint -100 and commonPointEnd 500.
                            commonPoint = line.ExtLine2.Y;
                            commonPointEnd = line.ExtLine1.Y;

                            // With ends 500 and -100, commonPoint is -100. Shifting 120 (half 60)
                            // takes 500 to 560 and -100 to -160.
                            for (int p = 0; p < TempAnchorPointsList.Count; p++)
                            {
                                if (TempAnchorPointsList[p].Y >= 0)
                                {
                                    if (-TempAnchorPointsList[p].Y == commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            // The anchor mirroring commonPoint adds. With shifting
                                            // 120, 100 becomes 160.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].Y > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            // Anchors from 0 to just under 100 add. An anchor at
                                            // 40 becomes 100 with shifting 120.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].Y < commonPoint)
                                    {
                                        // Anchors beyond the mirror add. With shifting -120, 500
                                        // becomes 440.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].Y == commonPointEnd)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                }
                                else if (TempAnchorPointsList[p].Y < 0)
                                {
                                    if (TempAnchorPointsList[p].Y == commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            // The anchor on the negative near end subtracts. With
                                            // shifting -120, -100 becomes -40.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].Y > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            // Negatives between commonPoint and zero subtract. An
                                            // anchor at -40 becomes -100 with shifting 120.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].Y < commonPoint)
                                    {
                                        // Negatives beyond commonPoint subtract. An anchor at -300
                                        // becomes -360 with shifting 120.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].Y == commonPointEnd)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // ExtLine1 is at least as near zero as ExtLine2; the same per-sign
                            // rule applies.
                            commonPoint = line.ExtLine1.Y;
                            // commonPointEnd takes the negative ExtLine2. On the 80 and -80 tie
                            // that is -80.
                            commonPointEnd = line.ExtLine2.Y;

                            // With ends 80 and -80, the tie makes 80 commonPoint. Shifting 16
                            // (half 8) takes 80 to 88 and -80 to -88.
                            for (int p = 0; p < TempAnchorPointsList.Count; p++)
                            {
                                if (TempAnchorPointsList[p].Y >= 0)
                                {
                                    if (TempAnchorPointsList[p].Y == commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            // The anchor at the positive near end adds. With
                                            // shifting -16, 80 becomes 72.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].Y > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            // Positive anchors beyond commonPoint add. An anchor
                                            // at 200 becomes 208 with shifting 16.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].Y < commonPoint)
                                    {
                                        // Positive anchors below commonPoint add. An anchor at 30
                                        // becomes 38 with shifting 16.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].Y == commonPointEnd)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                }
                                else if (TempAnchorPointsList[p].Y < 0)
                                {
                                    if (-TempAnchorPointsList[p].Y == commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            // The negative mirror of commonPoint subtracts. With
                                            // shifting -16, -80 becomes -72.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].Y > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            // Negatives farther out than the mirror subtract. An
                                            // anchor at -200 becomes -208 with shifting 16.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].Y < commonPoint)
                                    {
                                        // Negatives nearer zero than the mirror subtract. An
                                        // anchor at -30 becomes -38 with shifting 16.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].Y == commonPointEnd)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                }
                            }
                        }
                    }
                    else if (line.ExtLine1.Y != 0 && line.ExtLine2.Y == 0)
                    {
                        // ExtLine2 sits on zero. With ExtLine1 negative commonPoint is 0; with
                        // ExtLine1 positive it is ExtLine1. Both give the per-sign rule.
                        if (line.ExtLine1.Y < 0)
                        {
                            // commonPoint takes ExtLine2's 0 and commonPointEnd takes the negative
                            // ExtLine1.
                            commonPoint = line.ExtLine2.Y;
                            commonPointEnd = line.ExtLine1.Y;

                            // With commonPoint 0 and shifting 36 (half 18): 0 goes to 18, 40 to 58
                            // and -40 to -58.
                            for (int p = 0; p < TempAnchorPointsList.Count; p++)
                            {
                                if (TempAnchorPointsList[p].Y >= 0)
                                {
                                    if (TempAnchorPointsList[p].Y == commonPoint)
                                    {
                                        // An anchor at exactly 0 adds. With shifting -36 it
                                        // becomes -18 and counts as negative on a later call.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].Y > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            // Positive anchors add. An anchor at 40 becomes 22
                                            // with shifting -36.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].Y < commonPoint)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].Y == commonPointEnd)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                }
                                else if (TempAnchorPointsList[p].Y < 0)
                                {
                                    if (-TempAnchorPointsList[p].Y == commonPoint)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].Y > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            // Every negative anchor reaches this subtraction. An
                                            // anchor at -40 becomes -22 with shifting -36.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].Y < commonPoint)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].Y == commonPointEnd)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Against this positive commonPoint only the < comparisons can hold,
                            // one for each sign.
                            commonPoint = line.ExtLine1.Y;
                            // commonPointEnd is 0, and commonPoint is the positive ExtLine1.
                            commonPointEnd = line.ExtLine2.Y;

                            // With commonPoint 90 and shifting -18 (half -9): 90 goes to 81 and
                            // -90 to -81.
                            for (int p = 0; p < TempAnchorPointsList.Count; p++)
                            {
                                if (TempAnchorPointsList[p].Y >= 0)
                                {
                                    if (-TempAnchorPointsList[p].Y == commonPoint)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].Y > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].Y < commonPoint)
                                    {
                                        // Every non-negative anchor reaches this addition. With
                                        // commonPoint 90 and shifting -18, an anchor at 0 becomes
                                        // -9.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].Y == commonPointEnd)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                }
                                else if (TempAnchorPointsList[p].Y < 0)
                                {
                                    if (TempAnchorPointsList[p].Y == commonPoint)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].Y > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].Y < commonPoint)
                                    {
                                        // Every negative anchor reaches this subtraction. An
                                        // anchor at -30 becomes -21 with shifting -18.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].Y == commonPointEnd)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                }
                            }
                        }
                    }
                    else if (line.ExtLine1.Y == 0 && line.ExtLine2.Y != 0)
                    {
                        // ExtLine1 sits on zero. With ExtLine2 negative, the rule is per sign.
                        if (line.ExtLine2.Y < 0)
                        {
                            // commonPoint takes the negative ExtLine2, -75 in the example below,
                            // and commonPointEnd takes ExtLine1's 0.
                            commonPoint = line.ExtLine2.Y;
                            commonPointEnd = line.ExtLine1.Y;

                            // With commonPoint -75 and shifting 50 (half 25): 75 goes to 100 and
                            // -75 to -100.
                            for (int p = 0; p < TempAnchorPointsList.Count; p++)
                            {
                                if (TempAnchorPointsList[p].Y >= 0)
                                {
                                    if (-TempAnchorPointsList[p].Y == commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            // The anchor mirroring commonPoint adds. With shifting
                                            // -50, 75 becomes 50.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].Y > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            // Anchors from 0 to just under 75 add. An anchor at 30
                                            // becomes 55 with shifting 50.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].Y < commonPoint)
                                    {
                                        // Anchors beyond the mirror add. An anchor at 200 becomes
                                        // 225 with shifting 50.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].Y == commonPointEnd)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                }
                                else if (TempAnchorPointsList[p].Y < 0)
                                {
                                    if (TempAnchorPointsList[p].Y == commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            // The anchor on the negative near end subtracts. With
                                            // shifting -50, -75 becomes -50.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].Y > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            // Negatives between commonPoint and zero subtract. An
                                            // anchor at -30 becomes -55 with shifting 50.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].Y < commonPoint)
                                    {
                                        // Negatives beyond commonPoint subtract. An anchor at -200
                                        // becomes -225 with shifting 50.
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].Y == commonPointEnd)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With ExtLine2 positive, commonPoint is 0. An anchor exactly at Y = 0
                            // subtracts shifting/2, other non-negative anchors add it, and
                            // negative anchors subtract it.
                            commonPoint = line.ExtLine1.Y;
                            // commonPointEnd is the positive ExtLine2, and commonPoint is
                            // ExtLine1's 0.
                            commonPointEnd = line.ExtLine2.Y;

                            // With shifting 30 (half 15): 0 goes to -15, 45 to 60 and -45 to -60.
                            for (int p = 0; p < TempAnchorPointsList.Count; p++)
                            {
                                if (TempAnchorPointsList[p].Y >= 0)
                                {
                                    // Both inner paths subtract, so the zero anchor always moves
                                    // by -shifting/2.
                                    if (TempAnchorPointsList[p].Y == commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            // With shifting -30 the anchor at zero moves to 15, so
                                            // it is compared as positive on the next call.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].Y > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            // Positive anchors add. An anchor at 45 becomes 30
                                            // with shifting -30.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].Y < commonPoint)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].Y == commonPointEnd)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                }
                                else if (TempAnchorPointsList[p].Y < 0)
                                {
                                    if (-TempAnchorPointsList[p].Y == commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].Y > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            // Negative anchors subtract. An anchor at -45 becomes
                                            // -30 with shifting -30.
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].Y < commonPoint)
                                    {
                                        TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].Y == commonPointEnd)
                                    {
                                        if (TempAnchorPointsList[p].Y >= 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].Y < 0)
                                        {
                                            TempAnchorPointsList[p].Y = TempAnchorPointsList[p].Y - shifting / 2;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (line.LineTypeName.Contains("EdgeYPlusAnchor2Anchor"))
                {
                    // Reached when the dimension is neither vertical nor horizontal, the
                    // EdgeXMinus test failed, and LineTypeName contains "EdgeYPlusAnchor2Anchor".
                    // X of the anchors moves with the horizontal rules. A name holding both
                    // substrings is handled by the branch above. Any other slanted dimension falls
                    // through with no anchor moved, though the markers are still removed. Here
                    // both X ends are negative: anchors at or above the end nearer zero add
                    // shifting/2, the rest subtract.
                    if (line.ExtLine1.X < 0 && line.ExtLine2.X < 0)
                    {
                        // The end nearer zero becomes commonPoint; equal ends give the same value.
                        if (line.ExtLine2.X < line.ExtLine1.X)
                        {
                            // ExtLine1 is nearer zero. Ends -200 and -350 give commonPoint -200
                            // and commonPointEnd -350.
                            commonPoint = line.ExtLine1.X;
                            commonPointEnd = line.ExtLine2.X;
                        }
                        else
                        {
                            // Ends -350 and -200 reach this branch and also give commonPoint -200.
                            commonPoint = line.ExtLine2.X;
                            commonPointEnd = line.ExtLine1.X;
                        }

                        // With commonPoint -200 and shifting 100 (half 50): 20 goes to 70, -150 to
                        // -100, -200 to -150 and -350 to -400.
                        for (int p = 0; p < TempAnchorPointsList.Count; p++)
                        {
                            if (TempAnchorPointsList[p].X >= 0)
                            {
                                if (-TempAnchorPointsList[p].X == commonPoint)
                                {
                                    if (TempAnchorPointsList[p].X >= 0)
                                    {
                                        // The anchor mirroring commonPoint adds. With commonPoint
                                        // -200 and shifting 100, 200 becomes 250.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X < 0)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                }
                                else if (-TempAnchorPointsList[p].X > commonPoint)
                                {
                                    if (TempAnchorPointsList[p].X >= 0)
                                    {
                                        // Anchors from 0 to just under 200 add. An anchor at 0
                                        // becomes 50 with shifting 100.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X < 0)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                }
                                else if (-TempAnchorPointsList[p].X < commonPoint)
                                {
                                    // Anchors beyond the mirror add. An anchor at 400 becomes 450
                                    // with shifting 100.
                                    TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                }
                                else if (-TempAnchorPointsList[p].X == commonPointEnd)
                                {
                                    if (TempAnchorPointsList[p].X >= 0)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X < 0)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                }
                            }
                            else if (TempAnchorPointsList[p].X < 0)
                            {
                                // Negative anchors on commonPoint, or between it and zero, add
                                // shifting/2.
                                if (TempAnchorPointsList[p].X == commonPoint)
                                {
                                    // The anchor on the near end moves with the positive side.
                                    // With shifting -100, -200 becomes -250.
                                    TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                }
                                else if (TempAnchorPointsList[p].X > commonPoint)
                                {
                                    // Negatives between commonPoint and zero add. With shifting
                                    // -100, -150 becomes -200, while -350 becomes -300 in the same
                                    // call.
                                    TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                }
                                else if (TempAnchorPointsList[p].X < commonPoint)
                                {
                                    // Anchors beyond commonPoint subtract: -350 goes to -400 with
                                    // shifting 100.
                                    TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                }
                                else if (TempAnchorPointsList[p].X == commonPointEnd)
                                {
                                    if (TempAnchorPointsList[p].X >= 0)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X < 0)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                }
                            }
                        }
                    }
                    else if (line.ExtLine1.X > 0 && line.ExtLine2.X > 0)
                    {
                        // Both X ends are positive. An anchor exactly on commonPoint subtracts
                        // shifting/2, other non-negative anchors add it, and negative anchors
                        // subtract it.
                        if (line.ExtLine2.X < line.ExtLine1.X)
                        {
                            // ExtLine2 is the smaller positive X. Ends 90 and 40 give commonPoint
                            // 40 and commonPointEnd 90.
                            commonPoint = line.ExtLine2.X;
                            commonPointEnd = line.ExtLine1.X;
                        }
                        else
                        {
                            // Ends 40 and 90 reach this branch and also give commonPoint 40.
                            commonPoint = line.ExtLine1.X;
                            commonPointEnd = line.ExtLine2.X;
                        }

                        // With commonPoint 40 and shifting 20 (half 10): 40 goes to 30, 10 to 20,
                        // 90 to 100 and -40 to -50.
                        for (int p = 0; p < TempAnchorPointsList.Count; p++)
                        {
                            if (TempAnchorPointsList[p].X >= 0)
                            {
                                // Matching here uses exact double equality with commonPoint.
                                if (TempAnchorPointsList[p].X == commonPoint)
                                {
                                    // With shifting -20 the anchor on the near end goes from 40 to
                                    // 50, while one at 10 goes to 0.
                                    TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                }
                                else if (TempAnchorPointsList[p].X > commonPoint)
                                {
                                    if (TempAnchorPointsList[p].X >= 0)
                                    {
                                        // Positive anchors beyond commonPoint add. With shifting
                                        // -20, 90 becomes 80.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X < 0)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                }
                                else if (TempAnchorPointsList[p].X < commonPoint)
                                {
                                    // Positive anchors below commonPoint add. With shifting -20,
                                    // 10 lands on 0, which the next call still treats as
                                    // non-negative.
                                    TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                }
                                else if (-TempAnchorPointsList[p].X == commonPointEnd)
                                {
                                    if (TempAnchorPointsList[p].X >= 0)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X < 0)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                }
                            }
                            else if (TempAnchorPointsList[p].X < 0)
                            {
                                // Every negative anchor subtracts shifting/2 here.
                                if (-TempAnchorPointsList[p].X == commonPoint)
                                {
                                    if (TempAnchorPointsList[p].X >= 0)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X < 0)
                                    {
                                        // The negative mirror of commonPoint subtracts. With
                                        // shifting -20, -40 becomes -30.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                }
                                else if (-TempAnchorPointsList[p].X > commonPoint)
                                {
                                    if (TempAnchorPointsList[p].X >= 0)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X < 0)
                                    {
                                        // Negatives farther out than the mirror subtract. With
                                        // shifting -20, -90 becomes -80.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                }
                                else if (-TempAnchorPointsList[p].X < commonPoint)
                                {
                                    // Negatives nearer zero than the mirror subtract. With
                                    // shifting -20, -10 lands on 0, and a later call treats it as
                                    // non-negative.
                                    TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                }
                                else if (TempAnchorPointsList[p].X == commonPointEnd)
                                {
                                    if (TempAnchorPointsList[p].X >= 0)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X < 0)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                }
                            }
                        }
                    }
                    else if (line.ExtLine1.X < 0 && line.ExtLine2.X > 0)
                    {
                        // Opposite-side X ends with ExtLine1 negative. Whichever end is
                        // commonPoint, non-negative anchors add shifting/2 and negative anchors
                        // subtract it.
                        if (line.ExtLine2.X < -line.ExtLine1.X)
                        {
                            // ExtLine2 is strictly nearer zero. Ends -500 and 200 give commonPoint
                            // 200 and commonPointEnd -500.
                            commonPoint = line.ExtLine2.X;
                            commonPointEnd = line.ExtLine1.X;

                            // With ends -500 and 200, commonPoint is 200. Shifting -80 (half -40)
                            // takes 200 to 160 and -500 to -460.
                            for (int p = 0; p < TempAnchorPointsList.Count; p++)
                            {
                                if (TempAnchorPointsList[p].X >= 0)
                                {
                                    if (TempAnchorPointsList[p].X == commonPoint)
                                    {
                                        // The anchor at the positive near end adds. With shifting
                                        // 80, 200 becomes 240.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            // Positive anchors beyond commonPoint add. An anchor
                                            // at 350 becomes 390 with shifting 80.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].X < commonPoint)
                                    {
                                        // Positive anchors below commonPoint add. An anchor at 50
                                        // becomes 90 with shifting 80.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].X == commonPointEnd)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                }
                                else if (TempAnchorPointsList[p].X < 0)
                                {
                                    if (-TempAnchorPointsList[p].X == commonPoint)
                                    {
                                        // The negative mirror of commonPoint subtracts. With
                                        // shifting 80, -200 becomes -240.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].X > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            // The far end's value subtracts. With shifting 80,
                                            // -500 becomes -540.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].X < commonPoint)
                                    {
                                        // Negatives nearer zero than the mirror subtract. An
                                        // anchor at -60 becomes -100 with shifting 80.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X == commonPointEnd)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // ExtLine1 is at least as near zero as ExtLine2; the per-sign movement
                            // is unchanged.
                            commonPoint = line.ExtLine1.X;
                            // commonPointEnd takes the positive ExtLine2. On the -110 and 110 tie
                            // that is 110.
                            commonPointEnd = line.ExtLine2.X;

                            // With ends -110 and 110, the tie makes -110 commonPoint. Shifting 20
                            // takes 110 to 120 and -110 to -120.
                            for (int p = 0; p < TempAnchorPointsList.Count; p++)
                            {
                                if (TempAnchorPointsList[p].X >= 0)
                                {
                                    if (-TempAnchorPointsList[p].X == commonPoint)
                                    {
                                        // The anchor mirroring commonPoint -110 adds. With
                                        // shifting -20, 110 becomes 100.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].X > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            // Anchors from 0 to just under 110 add. With shifting
                                            // -20, 50 becomes 40.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].X < commonPoint)
                                    {
                                        // Anchors beyond the mirror add. With shifting -20, 300
                                        // becomes 290.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].X == commonPointEnd)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                }
                                else if (TempAnchorPointsList[p].X < 0)
                                {
                                    if (TempAnchorPointsList[p].X == commonPoint)
                                    {
                                        // The anchor on the negative near end subtracts. With
                                        // shifting -20, -110 becomes -100.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            // Negatives between commonPoint and zero subtract.
                                            // With shifting -20, -50 becomes -40.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].X < commonPoint)
                                    {
                                        // Negatives beyond commonPoint subtract. With shifting
                                        // -20, -300 becomes -290.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X == commonPointEnd)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                }
                            }
                        }
                    }
                    else if (line.ExtLine1.X > 0 && line.ExtLine2.X < 0)
                    {
                        // Opposite-side X ends with ExtLine1 positive. Non-negative anchors add
                        // shifting/2 and negative anchors subtract it.
                        if (-line.ExtLine2.X < line.ExtLine1.X)
                        {
                            // The negative end is strictly nearer zero. Ends 350 and -20 give
                            // commonPoint -20 and commonPointEnd 350.
                            commonPoint = line.ExtLine2.X;
                            commonPointEnd = line.ExtLine1.X;

                            // With ends 350 and -20, commonPoint is -20. Shifting 40 (half 20)
                            // takes 350 to 370, 0 to 20 and -20 to -40.
                            for (int p = 0; p < TempAnchorPointsList.Count; p++)
                            {
                                if (TempAnchorPointsList[p].X >= 0)
                                {
                                    if (-TempAnchorPointsList[p].X == commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            // The anchor mirroring commonPoint adds. With shifting
                                            // -40, 20 lands on 0.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].X > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            // Anchors from 0 to just under 20 add. An anchor at 10
                                            // becomes 30 with shifting 40.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].X < commonPoint)
                                    {
                                        // Anchors beyond the mirror add. With shifting -40, 350
                                        // becomes 330.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].X == commonPointEnd)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                }
                                else if (TempAnchorPointsList[p].X < 0)
                                {
                                    if (TempAnchorPointsList[p].X == commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            // The anchor on the negative near end subtracts. With
                                            // shifting -40, -20 lands on 0, and the next call
                                            // treats it as non-negative.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].X > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            // Negatives between commonPoint and zero subtract. An
                                            // anchor at -10 becomes -30 with shifting 40.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].X < commonPoint)
                                    {
                                        // Negatives beyond commonPoint subtract. An anchor at -100
                                        // becomes -120 with shifting 40.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X == commonPointEnd)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // ExtLine1 is at least as near zero as ExtLine2; the same per-sign
                            // rule applies.
                            commonPoint = line.ExtLine1.X;
                            // commonPointEnd takes the negative ExtLine2, -300 in the example
                            // below.
                            commonPointEnd = line.ExtLine2.X;

                            // With ends 30 and -300, commonPoint is 30. Shifting -60 (half -30)
                            // takes 30 to 0 and -300 to -270.
                            for (int p = 0; p < TempAnchorPointsList.Count; p++)
                            {
                                if (TempAnchorPointsList[p].X >= 0)
                                {
                                    if (TempAnchorPointsList[p].X == commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            // The anchor at the positive near end adds. With
                                            // shifting 60, 30 becomes 60.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].X > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            // Positive anchors beyond commonPoint add. An anchor
                                            // at 100 becomes 130 with shifting 60.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].X < commonPoint)
                                    {
                                        // Positive anchors below commonPoint add. An anchor at 10
                                        // becomes 40 with shifting 60.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].X == commonPointEnd)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                }
                                else if (TempAnchorPointsList[p].X < 0)
                                {
                                    if (-TempAnchorPointsList[p].X == commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            // The negative mirror of commonPoint subtracts. With
                                            // shifting 60, -30 becomes -60.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].X > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            // Negatives farther out than the mirror subtract. With
                                            // shifting 60, -300 becomes -330.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].X < commonPoint)
                                    {
                                        // Negatives nearer zero than the mirror subtract. An
                                        // anchor at -10 becomes -40 with shifting 60.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X == commonPointEnd)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (line.ExtLine1.X != 0 && line.ExtLine2.X == 0)
                    {
                        // ExtLine2 sits on zero. Both sub-cases move anchors by sign alone.
                        if (line.ExtLine1.X < 0)
                        {
                            // commonPoint takes ExtLine2's 0 and commonPointEnd takes the negative
                            // ExtLine1.
                            commonPoint = line.ExtLine2.X;
                            commonPointEnd = line.ExtLine1.X;

                            // With commonPoint 0 and shifting 14 (half 7): 0 goes to 7, 20 to 27
                            // and -20 to -27.
                            for (int p = 0; p < TempAnchorPointsList.Count; p++)
                            {
                                if (TempAnchorPointsList[p].X >= 0)
                                {
                                    if (TempAnchorPointsList[p].X == commonPoint)
                                    {
                                        // An anchor at exactly 0 adds. With shifting -14 it
                                        // becomes -7 and counts as negative on a later call.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            // Positive anchors add. An anchor at 20 becomes 13
                                            // with shifting -14.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].X < commonPoint)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].X == commonPointEnd)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                }
                                else if (TempAnchorPointsList[p].X < 0)
                                {
                                    if (-TempAnchorPointsList[p].X == commonPoint)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].X > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            // Every negative anchor reaches this subtraction. An
                                            // anchor at -20 becomes -13 with shifting -14.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].X < commonPoint)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X == commonPointEnd)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Against this positive commonPoint only the < comparisons can match,
                            // so the result is per sign.
                            commonPoint = line.ExtLine1.X;
                            // commonPointEnd is 0, and commonPoint is the positive ExtLine1.
                            commonPointEnd = line.ExtLine2.X;

                            // With commonPoint 160 and shifting 40 (half 20): 160 goes to 180 and
                            // -160 to -180.
                            for (int p = 0; p < TempAnchorPointsList.Count; p++)
                            {
                                if (TempAnchorPointsList[p].X >= 0)
                                {
                                    if (-TempAnchorPointsList[p].X == commonPoint)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].X > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].X < commonPoint)
                                    {
                                        // Every non-negative anchor reaches this addition. With
                                        // shifting 40, 0 becomes 20 and 400 becomes 420.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].X == commonPointEnd)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                }
                                else if (TempAnchorPointsList[p].X < 0)
                                {
                                    if (TempAnchorPointsList[p].X == commonPoint)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].X < commonPoint)
                                    {
                                        // Every negative anchor reaches this subtraction. An
                                        // anchor at -400 becomes -420 with shifting 40.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X == commonPointEnd)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                }
                            }
                        }
                    }
                    else if (line.ExtLine1.X == 0 && line.ExtLine2.X != 0)
                    {
                        // ExtLine1 sits on zero. With ExtLine2 negative, the result is per sign.
                        if (line.ExtLine2.X < 0)
                        {
                            // commonPoint takes the negative ExtLine2, -45 in the example below,
                            // and commonPointEnd takes ExtLine1's 0.
                            commonPoint = line.ExtLine2.X;
                            commonPointEnd = line.ExtLine1.X;

                            // With commonPoint -45 and shifting -10 (half -5): 45 goes to 40 and
                            // -45 to -40.
                            for (int p = 0; p < TempAnchorPointsList.Count; p++)
                            {
                                if (TempAnchorPointsList[p].X >= 0)
                                {
                                    if (-TempAnchorPointsList[p].X == commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            // The anchor mirroring commonPoint adds. With shifting
                                            // 10, 45 becomes 50.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].X > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            // Anchors from 0 to just under 45 add. An anchor at 20
                                            // becomes 25 with shifting 10.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].X < commonPoint)
                                    {
                                        // Anchors beyond the mirror add. An anchor at 100 becomes
                                        // 105 with shifting 10.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].X == commonPointEnd)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                }
                                else if (TempAnchorPointsList[p].X < 0)
                                {
                                    if (TempAnchorPointsList[p].X == commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            // The anchor on the negative near end subtracts. With
                                            // shifting 10, -45 becomes -50.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].X > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            // Negatives between commonPoint and zero subtract. An
                                            // anchor at -20 becomes -25 with shifting 10.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].X < commonPoint)
                                    {
                                        // Negatives beyond commonPoint subtract. An anchor at -100
                                        // becomes -105 with shifting 10.
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X == commonPointEnd)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With ExtLine2 positive, commonPoint is 0. An anchor exactly at X = 0
                            // subtracts shifting/2; the others move by sign.
                            commonPoint = line.ExtLine1.X;
                            // commonPointEnd is the positive ExtLine2, and commonPoint is
                            // ExtLine1's 0.
                            commonPointEnd = line.ExtLine2.X;

                            // With shifting 22 (half 11): 0 goes to -11, 33 to 44 and -33 to -44.
                            for (int p = 0; p < TempAnchorPointsList.Count; p++)
                            {
                                if (TempAnchorPointsList[p].X >= 0)
                                {
                                    // Both inner paths subtract, so an anchor at exactly zero
                                    // always moves by -shifting/2.
                                    if (TempAnchorPointsList[p].X == commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            // With shifting -22 the anchor at zero moves to 11, so
                                            // it is compared as positive on the next call.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].X > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            // Positive anchors add. An anchor at 33 becomes 22
                                            // with shifting -22.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (TempAnchorPointsList[p].X < commonPoint)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                    }
                                    else if (-TempAnchorPointsList[p].X == commonPointEnd)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                }
                                else if (TempAnchorPointsList[p].X < 0)
                                {
                                    if (-TempAnchorPointsList[p].X == commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].X > commonPoint)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            // Negative anchors subtract. An anchor at -33 becomes
                                            // -22 with shifting -22.
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                    else if (-TempAnchorPointsList[p].X < commonPoint)
                                    {
                                        TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                    }
                                    else if (TempAnchorPointsList[p].X == commonPointEnd)
                                    {
                                        if (TempAnchorPointsList[p].X >= 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X + shifting / 2;
                                        }
                                        else if (TempAnchorPointsList[p].X < 0)
                                        {
                                            TempAnchorPointsList[p].X = TempAnchorPointsList[p].X - shifting / 2;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Matching markers are collected first and removed afterwards. Removing by index
                // inside the scanning loop would shift later entities down and skip the one after
                // each removal: with markers at indexes 2 and 3, removing 2 moves the other to 2
                // while the loop goes on to 3.
                List<Entity> EntitiesToRemove = new List<Entity>();
                // Nothing is removed inside this loop, so Count stays fixed while it runs. The
                // loop runs after every branch above, including when no anchor moved; an exception
                // earlier skips it and the old markers stay.
                for (int l = 0; l < ViewportLayout_CBP.Entities.Count; l++)
                {
                    // Markers are matched by exact, case-sensitive equality of LineTypeName with
                    // "anchors"; an entity with a null name does not match. They are dropped after
                    // the coordinates change and nothing here draws them again, so the viewport
                    // shows no markers until other code redraws them.
                    if (ViewportLayout_CBP.Entities[l].LineTypeName == "anchors")
                    {
                        // The entity object taken from the collection is what gets stored, so the
                        // Remove call below is handed that same object.
                        EntitiesToRemove.Add(ViewportLayout_CBP.Entities[l]);
                    }
                }

                // This loop walks the separate list, so removals from ViewportLayout_CBP.Entities
                // do not disturb its indexes.
                for (int s = 0; s < EntitiesToRemove.Count; s++)
                {
                    // Each call removes one entry for the stored object. A marker listed twice in
                    // the collection is also listed twice here, so both copies are removed.
                    ViewportLayout_CBP.Entities.Remove(EntitiesToRemove[s]);
                }
            }
            catch (EyeshotException ex)
            {
                // The Eyeshot catch must come before the general one, because C# rejects a
                // specific catch placed after a more general catch. Both handlers log and return
                // normally, so the caller cannot tell that realignment stopped part way.
                applicationLogger.ErrorAsync($"Eyeshot : CBP - Error in function RealignAnchorPoints() : ", ex);
            }
            catch (Exception ex)
            {
                // This also receives a null SelectedDim or a null LineTypeName, both of which
                // surface as NullReferenceException.
                applicationLogger.ErrorAsync($"CBP - Error in function RealignAnchorPoints(): ", ex);
            }
        }
    }
}
