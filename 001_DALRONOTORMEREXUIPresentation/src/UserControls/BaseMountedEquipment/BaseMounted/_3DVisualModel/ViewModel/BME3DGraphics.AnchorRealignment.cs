/*
 * Sets one anchor spacing dimension to a new length and rebuilds the 3D scene from the moved
 * points. Every anchor moves by half the change, one way or the other, along a single axis.
 * RealignAnchorPoints chooses that axis from the dimension's extension lines, or from a tag in its
 * LineTypeName, and chooses a sign case from where those lines sit against zero. The points are
 * changed in TempAnchorPatternPointList and only then turned into AnchorPatternPointList, the list
 * the redraw and spacing-dimension helpers of this partial class read. Tagged entities and labels
 * are cleared before anything is redrawn, and validation runs last.
 */
using System.Windows.Media.Media3D;
using devDept.Eyeshot;
using devDept.Geometry;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Control;
using Point3D = devDept.Geometry.Point3D;
using System.Collections.Generic;
using System;
using UnitsNet;
using Microsoft.Extensions.DependencyInjection;
using static DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.ViewModel.BME3DGraphics;
using System.Windows.Media;
using System.Security.Cryptography;
using System.Linq;
using System.Windows.Forms;
using System.Security.AccessControl;
using DevExpress.CodeParser;
using DALRONO.TORMEREX.Shared;
using System.Windows;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.ViewModel
{
    public partial class BME3DGraphics
    {
        /// <summary>
        /// In this function AnchorPoints are being alligned based on New Dimension Value(NewDimensionValue). Whenever new dimension value is less/ greater than the current anchor pattern, the function will be called.
        /// </summary>
        /// <param name="NewDimensionValue">It provides the New Value added to dimension.</param>
        /// <param name="dimension">It holds the added dimension object.</param>
        public void RealignAnchorPoints(double NewDimensionValue, LinearDim dimension)
        {
            // The work runs in a fixed order. First it shifts the anchor coordinates held in
            // TempAnchorPatternPointList. Then it removes the old anchor and dimension entities
            // and labels, copies the shifted points into AnchorPatternPointList, rebuilds the
            // concrete meshes, redraws the anchors and dimensions, and validates last. Any
            // exception from any step is caught at the bottom and only logged. Work done by
            // earlier steps stays as it is: shifted points are not moved back, and removed
            // entities are not put back into the viewport.
            try
            {
                // min and max hold extension-line coordinates on the dimensioned axis, not a
                // numeric minimum and maximum. In the both-negative branches min is the line
                // nearer zero, so lines at -100 and -300 give min -100 and max -300. In the
                // straddling branches min can be positive while max is negative. Read every
                // comparison against min and max with this in mind.
                double min = 0;
                // min and max stay at zero when no sign case matches, for example when both
                // extension lines sit exactly at zero on the tested axis. They are read only
                // inside the case that assigned them, so these starting zeros are never compared
                // with an anchor.
                double max = 0;

                // A selected dimension takes precedence over the argument, so the dimension
                // parameter only counts when SelectedDim is null. Distance, the extension lines,
                // LineTypeName and the label written near the end all come from this one dim.
                LinearDim dim = dimension;
                // If SelectedDim and the dimension argument are both null, dim is null. Reading
                // dim.Distance just below then throws before any anchor moves or any entity is
                // removed, and the catch at the bottom only logs it, so the caller sees nothing
                // happen.
                if (SelectedDim != null)
                { dim = SelectedDim; }

                // delta is the signed change of the dimension, NewDimensionValue minus
                // dim.Distance. Both branches below produce that same value, and equal values
                // leave it at zero. For a Distance of 200 and a new value of 260, delta is 60 and
                // every anchor moves 30 one way or the other. For a new value of 150, delta is -50
                // and every anchor moves 25. With delta at zero every assignment below adds or
                // subtracts zero, yet the entities are still removed and rebuilt.
                double delta = 0;
                // A NaN NewDimensionValue fails both comparisons, so delta stays zero and no
                // anchor moves. The removal, redraw and validation still run, and TextOverride
                // later gets the text of NaN. An infinite value passes one of the tests and makes
                // delta infinite, so every shifted coordinate becomes infinite too.
                if (NewDimensionValue < dim.Distance)
                { delta = -(dim.Distance - NewDimensionValue); }
                else if (NewDimensionValue > dim.Distance)
                { delta = NewDimensionValue - dim.Distance; }

                // The dimension's axis is read from its extension-line points. Equal X on both
                // points means the dimension measures along Y, so only Y coordinates change in
                // this block. Equal Y, tested next, means it measures along X. The test is exact
                // double equality, so points that differ only by rounding fall through to the
                // LineTypeName checks further down. If neither test holds and LineTypeName carries
                // neither anchor-to-anchor tag, no anchor moves, but removal, redraw, TextOverride
                // and validation still run. If LineTypeName is null when those tag checks are
                // reached, Contains throws before anything is removed, and the catch only logs it.
                if (dim.ExtLine1.X == dim.ExtLine2.X)
                {
                    // Both extension lines lie below zero. Anchors at or above the inner line, the
                    // one nearer zero, move up by half the change. Anchors beyond it move down by
                    // half. The dimensioned gap therefore changes by the full delta, split evenly
                    // on both sides of the inner line. Example: anchors at Y = -300, -100, 100,
                    // 300 and the dimension from -300 to -100 (200) set to 260 give delta 60. Then
                    // 300 → 330, 100 → 130, -100 → -70 and -300 → -330, and -330 to -70 is 260.
                    if (dim.ExtLine1.Y < 0 && dim.ExtLine2.Y < 0)
                    {
                        // The numerically larger of two negatives is the one nearer zero, and it
                        // goes into min. With -100 and -300, min is -100 and max is -300.
                        if (dim.ExtLine2.Y < dim.ExtLine1.Y)
                        {
                            // Taken when ExtLine2 lies farther below zero than ExtLine1. For
                            // ExtLine1 at -80 and ExtLine2 at -240, min becomes -80 and max -240.
                            // The anchor at -80 then moves with the non-negative group, and the
                            // anchor at -240 takes the opposite step.
                            min = dim.ExtLine1.Y;
                            max = dim.ExtLine2.Y;
                        }
                        else
                        {
                            // Taken when ExtLine2 is nearer zero than ExtLine1 or equal to it.
                            // Equal values make min and max the same number. An anchor on that
                            // number still takes +delta/2, and only anchors beyond it take
                            // -delta/2.
                            min = dim.ExtLine2.Y;
                            max = dim.ExtLine1.Y;
                        }
                        // Each anchor is visited once and its coordinate is rewritten in place.
                        // Assigning to a member of a list element only compiles when the element
                        // type is a class, so the change lands in the object held by
                        // TempAnchorPatternPointList. The tests for one point form else-if chains,
                        // so a point takes exactly one half-step per call and a move never
                        // compounds within the loop.
                        for (int i = 0; i < TempAnchorPatternPointList.Count; i++)
                        {
                            // In this case every non-negative anchor moves up by half the change,
                            // whichever of the comparisons below picks it.
                            if (TempAnchorPatternPointList[i].Y >= 0)
                            {
                                // For a non-negative anchor the test is on -Y, its mirror below
                                // zero, so the point is compared with the negative inner line by
                                // distance from zero. The equal, greater and less tests together
                                // cover every value, and each ends in +delta/2.
                                if (-TempAnchorPatternPointList[i].Y == min)
                                {
                                    if (TempAnchorPatternPointList[i].Y >= 0)
                                    {
                                        // With min at -100, an anchor at exactly 100 mirrors the
                                        // inner line and lands here. For Distance 200 set to 160,
                                        // delta is -40, so it moves to 100 + (-40 / 2) = 80. The
                                        // match is exact: 100.0000001 fails it, reaches the
                                        // less-than test below and gets the same +delta/2.
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y < 0)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                }
                                else if (-TempAnchorPatternPointList[i].Y > min)
                                {
                                    if (TempAnchorPatternPointList[i].Y >= 0)
                                    {
                                        // -Y above min means the anchor sits between zero and the
                                        // mirror of the inner line, zero included. With min -100
                                        // and delta -40, an anchor at 0 goes to -20 and one at 60
                                        // goes to 40. A shrinking dimension can therefore carry an
                                        // anchor from zero to below zero.
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y < 0)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                }
                                else if (-TempAnchorPatternPointList[i].Y < min)
                                {
                                    // -Y below min means the anchor lies farther from zero than
                                    // the mirrored inner line. With min -100 and delta -40, an
                                    // anchor at 250 becomes 250 - 20 = 230. That is the same
                                    // 20-unit step every other non-negative anchor takes in this
                                    // case, so their spacing among themselves is unchanged.
                                    TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                }
                                else if (-TempAnchorPatternPointList[i].Y == max)
                                {
                                    if (TempAnchorPatternPointList[i].Y >= 0)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y < 0)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                }
                            }
                            else if (TempAnchorPatternPointList[i].Y < 0)
                            {
                                // Negative anchors exactly on the inner line, or between it and
                                // zero, move up by half the change together with all non-negative
                                // anchors.
                                if (TempAnchorPatternPointList[i].Y == min)
                                {
                                    // The anchor sitting on the inner line moves with the
                                    // non-negative group. With min -100 and delta -40 it goes from
                                    // -100 to -120. An outer anchor at -300 takes -delta/2 and
                                    // goes to -280, so the gap between them becomes 160, the new
                                    // value.
                                    TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                }
                                else if (TempAnchorPatternPointList[i].Y > min)
                                {
                                    // An anchor between the inner line and zero, such as -40 with
                                    // min -100, becomes -40 + (-20) = -60 for delta -40. It moves
                                    // by the same amount as the inner-line anchor, so the 60
                                    // between those two is kept; only the gap across the inner
                                    // line changes.
                                    TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                }
                                else if (TempAnchorPatternPointList[i].Y < min)
                                {
                                    // Negative anchors beyond the inner line, such as -300 when
                                    // min is -100, move down by half the change. This is the step
                                    // that opens or closes the dimensioned gap from the outer
                                    // side.
                                    TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                }
                                else if (TempAnchorPatternPointList[i].Y == max)
                                {
                                    if (TempAnchorPatternPointList[i].Y >= 0)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y < 0)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                }
                            }
                        }
                    }
                    else if (dim.ExtLine1.Y > 0 && dim.ExtLine2.Y > 0)
                    {
                        // Both extension lines lie above zero, and min takes the line nearer zero,
                        // so lines at 100 and 300 give min 100 and max 300. Example: anchors at Y
                        // = -300, -100, 100, 300 and the dimension from 100 to 300 (200) set to
                        // 260 give delta 60. Then 300 → 330, 100 → 70, -100 → -130 and -300 →
                        // -330, and 70 to 330 is 260.
                        if (dim.ExtLine2.Y < dim.ExtLine1.Y)
                        {
                            // Taken when ExtLine2 is the smaller positive value. For ExtLine1 at
                            // 400 and ExtLine2 at 150, min is 150 and max 400. An anchor exactly
                            // at 150 is then the only non-negative one that takes -delta/2 in the
                            // loop below.
                            min = dim.ExtLine2.Y;
                            max = dim.ExtLine1.Y;
                        }
                        else
                        {
                            // Taken when ExtLine2 is the larger positive value or equal to
                            // ExtLine1. With ExtLine1 at 150 and ExtLine2 at 400 the values match
                            // the branch above, so swapping the two extension lines never changes
                            // which anchor moves against the others.
                            min = dim.ExtLine1.Y;
                            max = dim.ExtLine2.Y;
                        }
                        // The same in-place, one-step-per-anchor rule as in the both-negative loop
                        // applies here; only the grouping of anchors differs.
                        for (int i = 0; i < TempAnchorPatternPointList.Count; i++)
                        {
                            // A NaN Y fails this test and the Y < 0 test below, so that point is
                            // skipped and keeps its NaN. Both 0 and -0.0 pass, because -0.0
                            // compares equal to zero, so an anchor at negative zero is handled as
                            // a non-negative anchor.
                            if (TempAnchorPatternPointList[i].Y >= 0)
                            {
                                // Only an anchor whose Y equals the inner line exactly moves down
                                // here. The match has no tolerance. An anchor a rounding error
                                // away from the line lands in one of the next two groups and moves
                                // up by half the change instead.
                                if (TempAnchorPatternPointList[i].Y == min)
                                {
                                    // For Distance 250 set to 210, delta is -40. The anchor at min
                                    // 150 becomes 150 - (-20) = 170, and the far anchor at 400
                                    // becomes 400 + (-20) = 380. The gap closes from 250 to 210,
                                    // with each end moving inward by 20.
                                    TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                }
                                else if (TempAnchorPatternPointList[i].Y > min)
                                {
                                    // Anchors above the inner line, such as 300 when min is 100,
                                    // move up by half the change, which carries the far end of the
                                    // dimension outward by the same amount the inner end moves the
                                    // other way.
                                    if (TempAnchorPatternPointList[i].Y >= 0)
                                    {
                                        // An anchor on the far line, 400 with min 150, becomes 400
                                        // + 30 = 430 for delta 60, while the inner anchor goes to
                                        // 120. That gives 430 - 120 = 310, the old 250 plus 60.
                                        // Anchors between the two lines, such as 250, also move
                                        // up, to 280.
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y < 0)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                }
                                else if (TempAnchorPatternPointList[i].Y < min)
                                {
                                    // Non-negative anchors between zero and the inner line move up
                                    // by half the change, while an anchor exactly on the inner
                                    // line moves down.
                                    TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                }
                                else if (-TempAnchorPatternPointList[i].Y == max)
                                {
                                    if (TempAnchorPatternPointList[i].Y >= 0)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y < 0)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                }
                            }
                            else if (TempAnchorPatternPointList[i].Y < 0)
                            {
                                // Every negative anchor moves down by half the change. Here the
                                // mirrored value -Y is compared with the positive inner line, and
                                // each of the three outcomes ends in -delta/2.
                                if (-TempAnchorPatternPointList[i].Y == min)
                                {
                                    if (TempAnchorPatternPointList[i].Y >= 0)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y < 0)
                                    {
                                        // A negative anchor that mirrors the inner line, -150 with
                                        // min 150, lands here. For delta 60 it becomes -150 - 30 =
                                        // -180, moving away from zero like every other negative
                                        // anchor in this case. For delta -40 it becomes -130 and
                                        // moves toward zero instead.
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                }
                                else if (-TempAnchorPatternPointList[i].Y > min)
                                {
                                    if (TempAnchorPatternPointList[i].Y >= 0)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y < 0)
                                    {
                                        // -Y above min picks negative anchors farther out than
                                        // -150, such as -400 with min 150. Such an anchor becomes
                                        // -430 for delta 60, or -400 - (-20) = -380 for delta -40.
                                        // Negative anchors therefore move toward zero when the
                                        // dimension shrinks.
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                }
                                else if (-TempAnchorPatternPointList[i].Y < min)
                                {
                                    // -Y below min picks negative anchors nearer zero than -150,
                                    // such as -50, which becomes -80 for delta 60. Together with
                                    // the two tests above, every negative anchor that is not NaN
                                    // ends in a subtraction of delta/2.
                                    TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                }
                                else if (TempAnchorPatternPointList[i].Y == max)
                                {
                                    if (TempAnchorPatternPointList[i].Y >= 0)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y < 0)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                }
                            }
                        }
                    }
                    else if (dim.ExtLine1.Y < 0 && dim.ExtLine2.Y > 0)
                    {
                        // The lines straddle zero, ExtLine1 below and ExtLine2 above. Whichever
                        // end is nearer zero, both sub-branches give the same result. Every
                        // non-negative anchor moves up by half the change and every negative
                        // anchor moves down by half, so the pattern stretches or shrinks about
                        // zero. Example: lines at -300 and 100, anchors at -300, -100, 100, 300,
                        // and a Distance of 400 set to 340 give delta -60. Then 300 → 270, 100 →
                        // 70, -100 → -70 and -300 → -270, and -270 to 70 is 340.
                        if (dim.ExtLine2.Y < -dim.ExtLine1.Y)
                        {
                            // The positive end is nearer zero, so min takes the positive value and
                            // max the negative one. With -300 and 100, min is 100 and max is -300.
                            min = dim.ExtLine2.Y;
                            // For ExtLine1 at -300 and ExtLine2 at 100, 100 is less than 300, so
                            // this sub-branch runs with min 100 and max -300. Lines at -100 and
                            // 300 fail that test and take the else branch, which fills min and max
                            // the other way round.
                            max = dim.ExtLine1.Y;
                            // The loop header reads Count on every pass, but nothing inside adds
                            // or removes points, so each point present at entry is visited exactly
                            // once. With an empty list the body never runs, and only the removal,
                            // redraw and validation below change the scene.
                            for (int i = 0; i < TempAnchorPatternPointList.Count; i++)
                            {
                                // Non-negative anchors are compared directly with the positive
                                // min. The equal, greater and less tests cover every value and
                                // each ends in +delta/2.
                                if (TempAnchorPatternPointList[i].Y >= 0)
                                {
                                    if (TempAnchorPatternPointList[i].Y == min)
                                    {
                                        // An anchor at min, 100 for lines at -300 and 100, becomes
                                        // 100 + 40 = 140 when Distance 400 is set to 480 (delta
                                        // 80). The anchor at -300 becomes -340, so the span from
                                        // -340 to 140 is 480.
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y > min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            // Anchors beyond min on the positive side, such as
                                            // 300, take the same step as the anchor on min: 340
                                            // for delta 80, or 270 for delta -60. Their spacing to
                                            // the ExtLine2 anchor is therefore kept, whatever the
                                            // sign of the change.
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                    else if (TempAnchorPatternPointList[i].Y < min)
                                    {
                                        // Non-negative anchors below min, zero included, also move
                                        // up. With min 100 and delta 80, 0 becomes 40 and 50
                                        // becomes 90. With delta -60, the anchor at 0 becomes -30
                                        // and so crosses to the negative side.
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].Y == max)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                }
                                else if (TempAnchorPatternPointList[i].Y < 0)
                                {
                                    // Negative anchors are compared through -Y with the positive
                                    // min. Each outcome ends in -delta/2.
                                    if (-TempAnchorPatternPointList[i].Y == min)
                                    {
                                        // -Y == min picks the negative anchor that mirrors the
                                        // positive line, -100 here, which becomes -100 - 40 = -140
                                        // for delta 80. The match is exact, so -99.9999 fails it,
                                        // reaches the less-than test below and moves by the same
                                        // -delta/2.
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].Y > min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            // A negative anchor farther out than -min, such as the
                                            // ExtLine1 anchor at -300, lands here and becomes -340
                                            // for delta 80. This step carries the negative end of
                                            // the dimension, while the +delta/2 steps above carry
                                            // the positive end.
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }

                                    else if (-TempAnchorPatternPointList[i].Y < min)
                                    {
                                        // Negative anchors nearer zero than -min, such as -50 with
                                        // min 100, become -50 - 40 = -90 for delta 80, or -50 -
                                        // (-30) = -20 for delta -60. Their spacing to the other
                                        // negative anchors is kept in both cases.
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y == max)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The negative end is nearer zero, or both ends are equally far. min
                            // takes ExtLine1, the negative value, and max takes ExtLine2. The
                            // split at zero is the same as in the sub-branch above.
                            min = dim.ExtLine1.Y;
                            // Taken for ExtLine1 at -100 and ExtLine2 at 300, which give min -100
                            // and max 300. Lines at -200 and 200 fail the strict less-than above,
                            // since 200 is not less than 200, and land here as well.
                            max = dim.ExtLine2.Y;
                            // Only Y is written in this loop; X and every other member of each
                            // point keep their values. Anchors slide along the dimensioned axis
                            // only, so the extent of the pattern across that axis is unchanged.
                            for (int i = 0; i < TempAnchorPatternPointList.Count; i++)
                            {
                                // For non-negative anchors -Y is compared with the negative min.
                                // Each outcome adds half the change.
                                if (TempAnchorPatternPointList[i].Y >= 0)
                                {
                                    if (-TempAnchorPatternPointList[i].Y == min)
                                    {
                                        // With min -100, -Y == min matches an anchor at exactly
                                        // 100. For Distance 400 set to 450, delta is 50 and that
                                        // anchor becomes 100 + 25 = 125. A value a rounding error
                                        // off 100 reaches one of the next two tests and gets the
                                        // same +25.
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].Y > min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            // -Y above min covers non-negative anchors nearer zero
                                            // than 100, zero included. For delta 50, 0 becomes 25
                                            // and 60 becomes 85, so the 60 between them is kept.
                                            // For delta -50 they become -25 and 35.
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                    else if (-TempAnchorPatternPointList[i].Y < min)
                                    {
                                        // -Y below min covers anchors beyond 100, such as the
                                        // ExtLine2 anchor at 300, which becomes 325 for delta 50.
                                        // With the ExtLine1 anchor going from -100 to -125, the
                                        // span is 325 - (-125) = 450, the new value.
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].Y == max)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                }
                                else if (TempAnchorPatternPointList[i].Y < 0)
                                {
                                    // Negative anchors are compared directly with the negative
                                    // min. Each outcome subtracts half the change.
                                    if (TempAnchorPatternPointList[i].Y == min)
                                    {
                                        // The ExtLine1 anchor at -100 equals min and becomes -100
                                        // - 25 = -125 for delta 50. If Distance 400 were set to
                                        // 350 instead (delta -50), it would become -100 - (-25) =
                                        // -75.
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y > min)
                                    {
                                        // Negative anchors between min and zero, such as -40,
                                        // become -65 for delta 50, or -15 for delta -50. They move
                                        // the same way as the anchor on min, so their spacing to
                                        // it is kept.
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y < min)
                                    {
                                        // Negative anchors beyond min, such as -250 with min -100,
                                        // become -275 for delta 50. All three tests in this group
                                        // subtract, so only the sign of Y decides the direction of
                                        // each anchor's step.
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y == max)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                }
                            }
                        }
                    }
                    else if (dim.ExtLine1.Y > 0 && dim.ExtLine2.Y < 0)
                    {
                        // The lines straddle zero the other way round, ExtLine1 above and ExtLine2
                        // below. Both sub-branches again only split the anchors at zero:
                        // non-negative ones up by half the change, negative ones down by half.
                        // Example: lines at 250 and -50, anchors at -250, -50, 50, 250, and a
                        // Distance of 300 set to 400 give delta 100. Then 250 → 300, 50 → 100, -50
                        // → -100 and -250 → -300, and -100 to 300 is 400.
                        if (-dim.ExtLine2.Y < dim.ExtLine1.Y)
                        {
                            // The negative end is nearer zero, so min takes ExtLine2, the negative
                            // value, and max takes ExtLine1. With 250 and -50, min is -50 and max
                            // is 250.
                            min = dim.ExtLine2.Y;
                            // With ExtLine1 at 300 and ExtLine2 at -120, 120 is less than 300, so
                            // this sub-branch runs with min -120 and max 300. Lines at 120 and
                            // -300 fail the test and take the else branch below.
                            max = dim.ExtLine1.Y;
                            // A point whose Y is NaN fails both sign tests in this loop and is
                            // left unchanged. Every other point takes exactly one half-step, and
                            // the loop writes nothing but Y.
                            for (int i = 0; i < TempAnchorPatternPointList.Count; i++)
                            {
                                // Non-negative anchors are compared through -Y with the negative
                                // min. Every outcome runs a +delta/2 assignment.
                                if (TempAnchorPatternPointList[i].Y >= 0)
                                {
                                    if (-TempAnchorPatternPointList[i].Y == min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            // For lines at 300 and -120, Distance 420 set to 360
                                            // gives delta -60. An anchor at exactly 120 mirrors
                                            // min and moves to 120 + (-30) = 90, toward zero, as
                                            // every non-negative anchor does when the dimension
                                            // shrinks.
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                    else if (-TempAnchorPatternPointList[i].Y > min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            // -Y above min covers non-negative anchors nearer zero
                                            // than 120, zero included. For delta -60, 0 becomes
                                            // -30 and 100 becomes 70. For delta 60 they become 30
                                            // and 130.
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                    else if (-TempAnchorPatternPointList[i].Y < min)
                                    {
                                        // -Y below min covers anchors beyond 120, such as the
                                        // ExtLine1 anchor at 300, which becomes 270 for delta -60.
                                        // With the ExtLine2 anchor going from -120 to -90, the
                                        // span is 270 - (-90) = 360, the new value.
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].Y == max)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                }
                                else if (TempAnchorPatternPointList[i].Y < 0)
                                {
                                    // Negative anchors are compared directly with the negative
                                    // min. Every outcome runs a -delta/2 assignment.
                                    if (TempAnchorPatternPointList[i].Y == min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            // The ExtLine2 anchor at -120 equals min and becomes
                                            // -120 - (-30) = -90 for delta -60. It moves toward
                                            // zero because the dimension shrinks; for delta 60 it
                                            // would become -150.
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                    else if (TempAnchorPatternPointList[i].Y > min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            // Negative anchors between min and zero, such as -60,
                                            // become -30 for delta -60 and -90 for delta 60. In
                                            // both cases they keep their spacing to the anchor on
                                            // min.
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }

                                    else if (TempAnchorPatternPointList[i].Y < min)
                                    {
                                        // Negative anchors beyond min, such as -300 with min -120,
                                        // become -270 for delta -60 or -330 for delta 60. Like the
                                        // other negative anchors, they take -delta/2 whatever
                                        // their distance from the lines.
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y == max)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The positive end is nearer zero, or both ends are equally far. min
                            // takes ExtLine1, the positive value, and max takes ExtLine2. The
                            // result is still the split at zero.
                            min = dim.ExtLine1.Y;
                            // Taken for ExtLine1 at 120 and ExtLine2 at -300, which give min 120
                            // and max -300. Lines at 150 and -150 tie, fail the strict test above
                            // and land here too.
                            max = dim.ExtLine2.Y;
                            // Each pass reads the point through the indexer for every test and
                            // writes Y once. Nothing in the loop changes the list, so the number
                            // of passes equals the count at entry.
                            for (int i = 0; i < TempAnchorPatternPointList.Count; i++)
                            {
                                // Non-negative anchors, compared directly with the positive min,
                                // all move up by half the change.
                                if (TempAnchorPatternPointList[i].Y >= 0)
                                {
                                    if (TempAnchorPatternPointList[i].Y == min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            // The ExtLine1 anchor at 120 equals min. For Distance
                                            // 420 set to 500, delta is 80 and it becomes 120 + 40
                                            // = 160. For delta -80 it would become 80, and the
                                            // -300 anchor would become -260, a span of 340.
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                    else if (TempAnchorPatternPointList[i].Y > min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            // Anchors beyond min, such as 300 with min 120, become
                                            // 340 for delta 80 or 260 for delta -80. Either way
                                            // they keep their 180 from the ExtLine1 anchor.
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                    else if (TempAnchorPatternPointList[i].Y < min)
                                    {
                                        // Anchors between zero and min, such as 0 and 60, become
                                        // 40 and 100 for delta 80. For delta -80, the anchor at 0
                                        // would become -40.
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].Y == max)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                }
                                else if (TempAnchorPatternPointList[i].Y < 0)
                                {
                                    // Negative anchors, compared through -Y with the positive min,
                                    // all move down by half the change.
                                    if (-TempAnchorPatternPointList[i].Y == min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            // -Y == min picks -120, the mirror of the positive
                                            // line. It becomes -120 - 40 = -160 for delta 80, or
                                            // -80 for delta -80.
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                    else if (-TempAnchorPatternPointList[i].Y > min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            // Negative anchors farther out than -120, such as the
                                            // ExtLine2 anchor at -300, become -340 for delta 80.
                                            // With the ExtLine1 anchor at 160, the span is 160 -
                                            // (-340) = 500, the new value.
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }

                                    else if (-TempAnchorPatternPointList[i].Y < min)
                                    {
                                        // Negative anchors between -120 and zero, such as -60,
                                        // become -100 for delta 80 or -20 for delta -80. Either
                                        // way they keep their spacing to the anchor at -120.
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y == max)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (dim.ExtLine1.Y != 0 && dim.ExtLine2.Y == 0)
                    {
                        // ExtLine2 sits exactly at zero and ExtLine1 does not. When ExtLine1 is
                        // below zero, anchors split at zero, and an anchor exactly at zero goes
                        // with the non-negative group. Example: anchors at -200, 0 and 200, and
                        // the dimension from -200 to 0 (200) set to 240 give delta 40. Then 0 →
                        // 20, 200 → 220 and -200 → -220, and -220 to 20 is 240.
                        if (dim.ExtLine1.Y < 0)
                        {
                            // min is the zero line and max the negative one.
                            min = dim.ExtLine2.Y;
                            // With ExtLine1 at -180 and ExtLine2 at 0, min is 0 and max -180.
                            // Every comparison with min in the loop below is therefore a
                            // comparison with zero, and where an anchor sits relative to ExtLine1
                            // plays no part.
                            max = dim.ExtLine1.Y;
                            // Count is read again on each pass, but the loop never adds or removes
                            // points, so every anchor is visited once and takes one step.
                            for (int i = 0; i < TempAnchorPatternPointList.Count; i++)
                            {
                                // -0.0 passes this test because it compares equal to zero, and it
                                // then matches Y == min as well. An anchor at negative zero
                                // therefore moves exactly like one at zero.
                                if (TempAnchorPatternPointList[i].Y >= 0)
                                {
                                    // Y == min matches only an anchor exactly at zero, which moves
                                    // up by half the change.
                                    if (TempAnchorPatternPointList[i].Y == min)
                                    {
                                        // For Distance 180 set to 120, delta is -60. The anchor at
                                        // 0 moves to 0 + (-30) = -30, and the ExtLine1 anchor at
                                        // -180 moves to -180 - (-30) = -150, so the gap is -30 -
                                        // (-150) = 120.
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y > min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            // Anchors above zero take the same step as the zero
                                            // anchor. For delta -60, 180 becomes 150 and 90
                                            // becomes 60, so their spacing to it is kept.
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                    else if (TempAnchorPatternPointList[i].Y < min)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].Y == max)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                }
                                else if (TempAnchorPatternPointList[i].Y < 0)
                                {
                                    // Negative anchors all move down by half the change.
                                    if (-TempAnchorPatternPointList[i].Y == min)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].Y > min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            // With min at zero, every negative anchor has -Y above
                                            // min and is handled here. For delta -60, -90 becomes
                                            // -60 and -180 becomes -150, so all negative anchors
                                            // shift together.
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }

                                    else if (-TempAnchorPatternPointList[i].Y < min)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y == max)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // ExtLine1 is above zero here. min takes the positive line and max the
                            // zero line. Non-negative anchors, including one exactly at zero, move
                            // up by half the change, and negative anchors move down by half.
                            min = dim.ExtLine1.Y;
                            // With ExtLine1 at 200 and ExtLine2 at 0, min is 200 and max 0. An
                            // anchor at 0 takes +delta/2 here. Where ExtLine1 sits at zero and
                            // ExtLine2 above it, the zero anchor takes -delta/2 instead.
                            max = dim.ExtLine2.Y;
                            // Only Y is written. With an empty list the loop does nothing, and the
                            // redraw below works from unchanged coordinates.
                            for (int i = 0; i < TempAnchorPatternPointList.Count; i++)
                            {
                                // Zero and -0.0 both pass here and join the non-negative group,
                                // which in this sub-branch moves by +delta/2 as a whole.
                                if (TempAnchorPatternPointList[i].Y >= 0)
                                {
                                    if (-TempAnchorPatternPointList[i].Y == min)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].Y > min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                    else if (-TempAnchorPatternPointList[i].Y < min)
                                    {
                                        // With min positive, a non-negative anchor always has -Y
                                        // below min and lands here. For delta 60, 0 becomes 30 and
                                        // 50 becomes 80, and the spacing among the non-negative
                                        // anchors is kept.
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].Y == max)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                }
                                else if (TempAnchorPatternPointList[i].Y < 0)
                                {
                                    if (TempAnchorPatternPointList[i].Y == min)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y > min)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y < min)
                                    {
                                        // For a negative anchor and a positive min, Y < min always
                                        // holds, so negative anchors land here. For delta 60, -200
                                        // becomes -230 and -50 becomes -80.
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y == max)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                }
                            }
                        }
                    }
                    else if (dim.ExtLine1.Y == 0 && dim.ExtLine2.Y != 0)
                    {
                        // ExtLine1 sits exactly at zero and ExtLine2 does not. With ExtLine2 below
                        // zero, min takes the negative line and max the zero line. Non-negative
                        // anchors, including one at zero, move up by half the change; negative
                        // anchors move down. Example: anchors at 0 and -200, with the dimension of
                        // 200 set to 240, give delta 40. Then 0 → 20 and -200 → -220, a gap of
                        // 240.
                        if (dim.ExtLine2.Y < 0)
                        {
                            // With ExtLine1 at 0 and ExtLine2 at -160, min is -160 and max 0.
                            // Non-negative anchors are compared with -160 through -Y, and negative
                            // anchors are compared with it directly.
                            min = dim.ExtLine2.Y;
                            max = dim.ExtLine1.Y;
                            // Each point is tested once by the sign of its Y and written once. For
                            // a given sign, the tests against min below all lead to the same step.
                            for (int i = 0; i < TempAnchorPatternPointList.Count; i++)
                            {
                                // Non-negative anchors are compared through -Y with the negative
                                // min. Each outcome adds half the change.
                                if (TempAnchorPatternPointList[i].Y >= 0)
                                {
                                    if (-TempAnchorPatternPointList[i].Y == min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            // An anchor at exactly 160 mirrors min -160. For
                                            // Distance 160 set to 200, delta is 40 and it becomes
                                            // 160 + 20 = 180.
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                    else if (-TempAnchorPatternPointList[i].Y > min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            // -Y above min covers non-negative anchors nearer zero
                                            // than 160, including the ExtLine1 anchor at 0, which
                                            // becomes 20 for delta 40. An anchor at 80 becomes
                                            // 100.
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                    else if (-TempAnchorPatternPointList[i].Y < min)
                                    {
                                        // -Y below min covers anchors beyond 160, such as 300,
                                        // which becomes 320 for delta 40, or 280 for delta -40.
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].Y == max)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                }
                                else if (TempAnchorPatternPointList[i].Y < 0)
                                {
                                    // Negative anchors are compared directly with the negative
                                    // min. Each outcome subtracts half the change.
                                    if (TempAnchorPatternPointList[i].Y == min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            // The ExtLine2 anchor at -160 equals min and becomes
                                            // -160 - 20 = -180 for delta 40. With the zero anchor
                                            // at 20, the gap is 20 - (-180) = 200, the new value.
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                    else if (TempAnchorPatternPointList[i].Y > min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            // Negative anchors between min and zero, such as -80,
                                            // become -100 for delta 40. They keep their spacing to
                                            // the anchor at -160.
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }

                                    else if (TempAnchorPatternPointList[i].Y < min)
                                    {
                                        // Negative anchors beyond min, such as -300 with min -160,
                                        // become -320 for delta 40, or -280 for delta -40.
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y == max)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // ExtLine2 is above zero. min is the zero line and max the positive
                            // one. Unlike the sub-branch above, an anchor exactly at zero moves
                            // down here with the negative anchors, while anchors above zero move
                            // up. Example: anchors at 0 and 200, with the dimension of 200 set to
                            // 240, give delta 40. Then 0 → -20 and 200 → 220, and -20 to 220 is
                            // 240.
                            min = dim.ExtLine1.Y;
                            // With ExtLine1 at 0 and ExtLine2 at 140, min is 0 and max 140, so the
                            // tests on min below compare each Y with zero.
                            max = dim.ExtLine2.Y;
                            for (int i = 0; i < TempAnchorPatternPointList.Count; i++)
                            {
                                // A NaN Y fails this test and the Y < 0 test below, so it is left
                                // unchanged. -0.0 passes and then matches Y == min, so it moves
                                // down like an anchor at zero.
                                if (TempAnchorPatternPointList[i].Y >= 0)
                                {
                                    // Y == min matches only an anchor whose Y is exactly zero, and
                                    // both inner paths subtract, so that anchor moves down by half
                                    // the change. An anchor a rounding error above zero fails the
                                    // match and moves up with the positive group instead.
                                    if (TempAnchorPatternPointList[i].Y == min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            // For Distance 200 set to 150, delta is -50. An anchor
                                            // at 0 becomes 0 - (-25) = 25, while the ExtLine2
                                            // anchor at 200 becomes 200 + (-25) = 175, a gap of
                                            // 150.
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                    else if (TempAnchorPatternPointList[i].Y > min)
                                    {
                                        // Anchors above zero move up by half the change.
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            // Anchors above zero, such as 200, become 175 for
                                            // delta -50 or 230 for delta 60. An anchor at 0.001
                                            // also lands here and takes this step, not the zero
                                            // anchor's.
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                    else if (TempAnchorPatternPointList[i].Y < min)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].Y == max)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                }
                                else if (TempAnchorPatternPointList[i].Y < 0)
                                {
                                    // Negative anchors move down by half the change.
                                    if (-TempAnchorPatternPointList[i].Y == min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                    else if (-TempAnchorPatternPointList[i].Y > min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            // With min at zero, every negative anchor has -Y above
                                            // min and lands here. For delta -50, -100 becomes -75,
                                            // moving toward zero as the dimension shrinks.
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }

                                    else if (-TempAnchorPatternPointList[i].Y < min)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y == max)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (dim.ExtLine1.Y == dim.ExtLine2.Y)
                {
                    // The extension lines share Y, so the dimension measures along X and only X
                    // coordinates change in this block. Its sign cases and groupings match the Y
                    // block above, with X in place of Y and right in place of up. With both lines
                    // left of zero, anchors at or right of the inner line move right by half the
                    // change and anchors beyond it move left. Example: anchors at X = -250, -50,
                    // 50, 250 and the dimension from -250 to -50 (200) set to 150 give delta -50.
                    // Then 250 → 225, 50 → 25, -50 → -75 and -250 → -225, and -225 to -75 is 150.
                    if (dim.ExtLine1.X < 0 && dim.ExtLine2.X < 0)
                    {
                        // min takes the line nearer zero, the numerically larger of the two
                        // negatives. With -50 and -250, min is -50 and max is -250.
                        if (dim.ExtLine2.X < dim.ExtLine1.X)
                        {
                            // Taken when ExtLine2 lies farther left than ExtLine1. For ExtLine1 at
                            // -60 and ExtLine2 at -260, min is -60 and max -260. The anchor at -60
                            // then moves with the non-negative group, and the one at -260 moves
                            // the other way.
                            min = dim.ExtLine1.X;
                            max = dim.ExtLine2.X;
                        }
                        else
                        {
                            // Taken when ExtLine2 is nearer zero or equal. For ExtLine1 at -260
                            // and ExtLine2 at -60 the values match the branch above, so swapping
                            // the extension lines changes nothing. Equal lines make min and max
                            // the same.
                            min = dim.ExtLine2.X;
                            max = dim.ExtLine1.X;
                        }
                        // Each anchor takes exactly one half-step, written back into the same
                        // object in TempAnchorPatternPointList.
                        for (int i = 0; i < TempAnchorPatternPointList.Count; i++)
                        {
                            // Every non-negative anchor moves by +delta/2. The tests on -X against
                            // the negative min cover all values and each adds.
                            if (TempAnchorPatternPointList[i].X >= 0)
                            {
                                if (-TempAnchorPatternPointList[i].X == min)
                                {
                                    if (TempAnchorPatternPointList[i].X >= 0)
                                    {
                                        // With min -50, an anchor at exactly 50 mirrors the inner
                                        // line. For Distance 200 set to 240, delta is 40 and it
                                        // becomes 50 + 20 = 70.
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X < 0)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                }
                                else if (-TempAnchorPatternPointList[i].X > min)
                                {
                                    if (TempAnchorPatternPointList[i].X >= 0)
                                    {
                                        // -X above min covers anchors between zero and 50, zero
                                        // included. For delta 40, 0 becomes 20 and 30 becomes 50.
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X < 0)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                }
                                else if (-TempAnchorPatternPointList[i].X < min)
                                {
                                    // -X below min covers anchors beyond 50, such as 250, which
                                    // becomes 270 for delta 40. That is the same step every other
                                    // non-negative anchor takes here.
                                    TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                }
                                else if (-TempAnchorPatternPointList[i].X == max)
                                {
                                    if (TempAnchorPatternPointList[i].X >= 0)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X < 0)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                }
                            }
                            else if (TempAnchorPatternPointList[i].X < 0)
                            {
                                // Negative anchors exactly on the inner line, or between it and
                                // zero, move by +delta/2.
                                if (TempAnchorPatternPointList[i].X == min)
                                {
                                    // The inner-line anchor at -50 becomes -50 + 20 = -30 for
                                    // delta 40. The outer anchor at -250 takes -delta/2 and
                                    // becomes -270, so the gap grows from 200 to 240.
                                    TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                }
                                else if (TempAnchorPatternPointList[i].X > min)
                                {
                                    // Anchors between the inner line and zero, such as -20 with
                                    // min -50, become 0 for delta 40. They keep their 30 from the
                                    // inner-line anchor.
                                    TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                }
                                else if (TempAnchorPatternPointList[i].X < min)
                                {
                                    // Negative anchors beyond the inner line move by -delta/2,
                                    // which shifts the outer end of the dimension.
                                    TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                }
                                else if (TempAnchorPatternPointList[i].X == max)
                                {
                                    if (TempAnchorPatternPointList[i].X >= 0)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X < 0)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                }
                            }
                        }
                    }
                    else if (dim.ExtLine1.X > 0 && dim.ExtLine2.X > 0)
                    {
                        // Both lines lie right of zero, and min takes the line nearer zero.
                        // Example: anchors at X = -250, -50, 50, 250 and the dimension from 50 to
                        // 250 (200) set to 300 give delta 100. Then 250 → 300, 50 → 0, -50 → -100
                        // and -250 → -300, and 0 to 300 is 300.
                        if (dim.ExtLine2.X < dim.ExtLine1.X)
                        {
                            // Taken when ExtLine2 is the smaller positive value. For ExtLine1 at
                            // 260 and ExtLine2 at 60, min is 60 and max 260. Only an anchor
                            // exactly at 60 then takes -delta/2 among the non-negative anchors.
                            min = dim.ExtLine2.X;
                            max = dim.ExtLine1.X;
                        }
                        else
                        {
                            // Taken when ExtLine2 is the larger positive value or equal. For
                            // ExtLine1 at 60 and ExtLine2 at 260 the values match the branch
                            // above.
                            min = dim.ExtLine1.X;
                            max = dim.ExtLine2.X;
                        }
                        // Same one-step, in-place rule as the loop above.
                        for (int i = 0; i < TempAnchorPatternPointList.Count; i++)
                        {
                            // -0.0 passes as non-negative. A NaN X fails this and the X < 0 test
                            // below, so the point keeps its X.
                            if (TempAnchorPatternPointList[i].X >= 0)
                            {
                                // Only an anchor exactly on the inner line moves by -delta/2. An
                                // anchor a rounding error off the line falls into one of the next
                                // two groups and moves the other way.
                                if (TempAnchorPatternPointList[i].X == min)
                                {
                                    // With min 60, the anchor exactly at 60 moves opposite to the
                                    // far anchor. For Distance 200 set to 160, delta is -40, so it
                                    // becomes 60 - (-20) = 80 while 260 becomes 240, a gap of 160.
                                    TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                }
                                else if (TempAnchorPatternPointList[i].X > min)
                                {
                                    // Anchors beyond the inner line move by +delta/2.
                                    if (TempAnchorPatternPointList[i].X >= 0)
                                    {
                                        // Anchors beyond min, such as the far anchor at 260,
                                        // become 290 for delta 60, while the inner one goes to 60
                                        // - 30 = 30. That gives 290 - 30 = 260, the old 200 plus
                                        // 60.
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X < 0)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                }
                                else if (TempAnchorPatternPointList[i].X < min)
                                {
                                    // Non-negative anchors between zero and the inner line move by
                                    // +delta/2.
                                    TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                }
                                else if (-TempAnchorPatternPointList[i].X == max)
                                {
                                    if (TempAnchorPatternPointList[i].X >= 0)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X < 0)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                }
                            }
                            else if (TempAnchorPatternPointList[i].X < 0)
                            {
                                // Every negative anchor moves by -delta/2; each test of -X against
                                // the positive min ends in a subtraction.
                                if (-TempAnchorPatternPointList[i].X == min)
                                {
                                    if (TempAnchorPatternPointList[i].X >= 0)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X < 0)
                                    {
                                        // A negative anchor mirroring min, -60 with min 60,
                                        // becomes -60 - 30 = -90 for delta 60, or -40 for delta
                                        // -40.
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                }
                                else if (-TempAnchorPatternPointList[i].X > min)
                                {
                                    if (TempAnchorPatternPointList[i].X >= 0)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X < 0)
                                    {
                                        // Negative anchors farther out than -60, such as -260,
                                        // become -290 for delta 60, or -240 for delta -40.
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                }
                                else if (-TempAnchorPatternPointList[i].X < min)
                                {
                                    // Negative anchors nearer zero than -60, such as -20, become
                                    // -50 for delta 60. They keep their spacing to the other
                                    // negative anchors.
                                    TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                }
                                else if (TempAnchorPatternPointList[i].X == max)
                                {
                                    if (TempAnchorPatternPointList[i].X >= 0)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X < 0)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                }
                            }
                        }
                    }
                    else if (dim.ExtLine1.X < 0 && dim.ExtLine2.X > 0)
                    {
                        // The lines straddle zero, ExtLine1 left and ExtLine2 right. Both
                        // sub-branches split at zero: non-negative anchors move by +delta/2 and
                        // negative anchors by -delta/2. Example: lines at -250 and 50, anchors at
                        // -250, -50, 50, 250, and a Distance of 300 set to 240 give delta -60.
                        // Then 250 → 220, 50 → 20, -50 → -20 and -250 → -220, and -220 to 20 is
                        // 240.
                        if (dim.ExtLine2.X < -dim.ExtLine1.X)
                        {
                            // The positive end is nearer zero, so min takes the positive value and
                            // max the negative one.
                            min = dim.ExtLine2.X;
                            // For ExtLine1 at -280 and ExtLine2 at 40, 40 is less than 280, so min
                            // is 40 and max -280. Lines at -40 and 280 fail the test and take the
                            // else branch.
                            max = dim.ExtLine1.X;
                            // Each point is visited once by index and only its X is written, so Y
                            // and the other coordinates are untouched.
                            for (int i = 0; i < TempAnchorPatternPointList.Count; i++)
                            {
                                // Non-negative anchors, compared directly with the positive min,
                                // all move by +delta/2.
                                if (TempAnchorPatternPointList[i].X >= 0)
                                {
                                    if (TempAnchorPatternPointList[i].X == min)
                                    {
                                        // An anchor at min, 40 for lines at -280 and 40, becomes
                                        // 40 + 30 = 70 when Distance 320 is set to 380 (delta 60).
                                        // The anchor at -280 becomes -310, a span of 380.
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X > min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            // Anchors beyond min, such as 200, become 230 for
                                            // delta 60. They keep their 160 from the anchor on
                                            // min.
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                    else if (TempAnchorPatternPointList[i].X < min)
                                    {
                                        // Anchors between zero and min, such as 0 and 20, become
                                        // 30 and 50 for delta 60. For delta -60, the anchor at 0
                                        // would go to -30.
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].X == max)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                }
                                else if (TempAnchorPatternPointList[i].X < 0)
                                {
                                    // Negative anchors, compared through -X with the positive min,
                                    // all move by -delta/2.
                                    if (-TempAnchorPatternPointList[i].X == min)
                                    {
                                        // The negative anchor mirroring min, -40, becomes -40 - 30
                                        // = -70 for delta 60, or -10 for delta -60.
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].X > min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            // Negative anchors farther out than -40, such as the
                                            // ExtLine1 anchor at -280, become -310 for delta 60.
                                            // This step carries the left end of the dimension.
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }

                                    else if (-TempAnchorPatternPointList[i].X < min)
                                    {
                                        // Negative anchors nearer zero than -40, such as -10,
                                        // become -40 for delta 60, or 20 for delta -60.
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X == max)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The negative end is nearer zero, or both ends are equally far. min
                            // takes ExtLine1 and max ExtLine2, with the same split at zero.
                            min = dim.ExtLine1.X;
                            // Taken for ExtLine1 at -40 and ExtLine2 at 280, which give min -40
                            // and max 280. Lines at -150 and 150 tie and land here too.
                            max = dim.ExtLine2.X;
                            // With an empty list there are no passes, and only the removal, redraw
                            // and validation below take effect.
                            for (int i = 0; i < TempAnchorPatternPointList.Count; i++)
                            {
                                // Non-negative anchors, compared through -X with the negative min,
                                // all move by +delta/2.
                                if (TempAnchorPatternPointList[i].X >= 0)
                                {
                                    if (-TempAnchorPatternPointList[i].X == min)
                                    {
                                        // With min -40, an anchor at exactly 40 lands here. For
                                        // Distance 320 set to 260, delta is -60 and it becomes 40
                                        // - 30 = 10.
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].X > min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            // -X above min covers anchors nearer zero than 40,
                                            // zero included. For delta -60, 0 becomes -30 and 20
                                            // becomes -10.
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                    else if (-TempAnchorPatternPointList[i].X < min)
                                    {
                                        // -X below min covers anchors beyond 40, such as the
                                        // ExtLine2 anchor at 280, which becomes 250 for delta -60.
                                        // With -40 going to -10, the span is 250 - (-10) = 260.
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].X == max)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                }
                                else if (TempAnchorPatternPointList[i].X < 0)
                                {
                                    // Negative anchors, compared directly with the negative min,
                                    // all move by -delta/2.
                                    if (TempAnchorPatternPointList[i].X == min)
                                    {
                                        // The ExtLine1 anchor at -40 equals min and becomes -40 -
                                        // (-30) = -10 for delta -60, moving toward zero as the
                                        // dimension shrinks.
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X > min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            // Negative anchors between min and zero, such as -20,
                                            // become -20 + 30 = 10 for delta -60, crossing to the
                                            // positive side.
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                    else if (TempAnchorPatternPointList[i].X < min)
                                    {
                                        // Negative anchors beyond min, such as -200, become -170
                                        // for delta -60, or -230 for delta 60.
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X == max)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                }
                            }
                        }
                    }
                    else if (dim.ExtLine1.X > 0 && dim.ExtLine2.X < 0)
                    {
                        // The lines straddle zero with ExtLine1 right and ExtLine2 left. Both
                        // sub-branches split at zero exactly as above: non-negative by +delta/2,
                        // negative by -delta/2.
                        if (-dim.ExtLine2.X < dim.ExtLine1.X)
                        {
                            // The negative end is nearer zero, so min takes ExtLine2 and max
                            // ExtLine1.
                            min = dim.ExtLine2.X;
                            // With ExtLine1 at 260 and ExtLine2 at -90, 90 is less than 260, so
                            // min is -90 and max 260. Lines at 90 and -260 take the else branch.
                            max = dim.ExtLine1.X;
                            // Only X changes in this loop; Y and the other coordinates of every
                            // point are left as they were.
                            for (int i = 0; i < TempAnchorPatternPointList.Count; i++)
                            {
                                // Non-negative anchors all move by +delta/2.
                                if (TempAnchorPatternPointList[i].X >= 0)
                                {
                                    if (-TempAnchorPatternPointList[i].X == min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            // An anchor at exactly 90 mirrors min -90. For
                                            // Distance 350 set to 400, delta is 50 and it becomes
                                            // 90 + 25 = 115.
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                    else if (-TempAnchorPatternPointList[i].X > min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            // -X above min covers anchors nearer zero than 90,
                                            // zero included. For delta 50, 0 becomes 25 and 45
                                            // becomes 70.
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                    else if (-TempAnchorPatternPointList[i].X < min)
                                    {
                                        // -X below min covers anchors beyond 90, such as the
                                        // ExtLine1 anchor at 260, which becomes 285 for delta 50.
                                        // With -90 going to -115, the span is 285 - (-115) = 400.
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].X == max)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                }
                                else if (TempAnchorPatternPointList[i].X < 0)
                                {
                                    // Negative anchors all move by -delta/2.
                                    if (TempAnchorPatternPointList[i].X == min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            // The ExtLine2 anchor at -90 equals min and becomes
                                            // -90 - 25 = -115 for delta 50, or -65 for delta -50.
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                    else if (TempAnchorPatternPointList[i].X > min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            // Negative anchors between min and zero, such as -30,
                                            // become -55 for delta 50. They keep their 60 from the
                                            // anchor at -90.
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }

                                    else if (TempAnchorPatternPointList[i].X < min)
                                    {
                                        // Negative anchors beyond min, such as -260, become -285
                                        // for delta 50, or -235 for delta -50.
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X == max)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The positive end is nearer zero, or both ends are equally far. min
                            // takes ExtLine1 and max ExtLine2.
                            min = dim.ExtLine1.X;
                            // Taken for ExtLine1 at 90 and ExtLine2 at -260, which give min 90 and
                            // max -260. Equal distances, such as 130 and -130, come here too.
                            max = dim.ExtLine2.X;
                            // A NaN X fails both sign tests and keeps its value; every other point
                            // moves once.
                            for (int i = 0; i < TempAnchorPatternPointList.Count; i++)
                            {
                                // Non-negative anchors all move by +delta/2.
                                if (TempAnchorPatternPointList[i].X >= 0)
                                {
                                    if (TempAnchorPatternPointList[i].X == min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            // The ExtLine1 anchor at 90 equals min. For Distance
                                            // 350 set to 300, delta is -50 and it becomes 90 +
                                            // (-25) = 65.
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                    else if (TempAnchorPatternPointList[i].X > min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            // Anchors beyond min, such as 200, become 175 for
                                            // delta -50, or 225 for delta 50.
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                    else if (TempAnchorPatternPointList[i].X < min)
                                    {
                                        // Anchors between zero and min, such as 0 and 40, become
                                        // -25 and 15 for delta -50.
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].X == max)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                }
                                else if (TempAnchorPatternPointList[i].X < 0)
                                {
                                    // Negative anchors all move by -delta/2.
                                    if (-TempAnchorPatternPointList[i].X == min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            // The negative anchor mirroring min, -90, becomes -90
                                            // - (-25) = -65 for delta -50.
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                    else if (-TempAnchorPatternPointList[i].X > min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            // Negative anchors farther out than -90, such as the
                                            // ExtLine2 anchor at -260, become -235 for delta -50.
                                            // With the ExtLine1 anchor at 65, the span is 65 -
                                            // (-235) = 300.
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }

                                    else if (-TempAnchorPatternPointList[i].X < min)
                                    {
                                        // Negative anchors between -90 and zero, such as -45,
                                        // become -20 for delta -50, or -70 for delta 50.
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X == max)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (dim.ExtLine1.X != 0 && dim.ExtLine2.X == 0)
                    {
                        // ExtLine2 sits exactly at zero. With ExtLine1 left of zero, anchors split
                        // at zero and an anchor exactly at zero moves by +delta/2. Example:
                        // anchors at -200, 0 and 200, and the dimension from -200 to 0 (200) set
                        // to 160 give delta -40. Then 0 → -20, 200 → 180 and -200 → -180, and -180
                        // to -20 is 160.
                        if (dim.ExtLine1.X < 0)
                        {
                            // min is the zero line and max the negative one.
                            min = dim.ExtLine2.X;
                            // With ExtLine1 at -240 and ExtLine2 at 0, min is 0 and max -240, so
                            // the min tests below compare each X with zero.
                            max = dim.ExtLine1.X;
                            // The loop visits each point once and writes only X; an empty list
                            // gives no passes.
                            for (int i = 0; i < TempAnchorPatternPointList.Count; i++)
                            {
                                // -0.0 passes here and then matches X == min below, since it
                                // compares equal to zero, so it moves like an anchor at zero.
                                if (TempAnchorPatternPointList[i].X >= 0)
                                {
                                    // X == min matches only an anchor exactly at zero, which moves
                                    // by +delta/2.
                                    if (TempAnchorPatternPointList[i].X == min)
                                    {
                                        // For Distance 240 set to 300, delta is 60. The anchor at
                                        // 0 becomes 30 and the ExtLine1 anchor at -240 becomes
                                        // -270, a gap of 30 - (-270) = 300.
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X > min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            // Anchors right of zero take the same step as the zero
                                            // anchor. For delta 60, 120 becomes 150.
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                    else if (TempAnchorPatternPointList[i].X < min)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].X == max)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                }
                                else if (TempAnchorPatternPointList[i].X < 0)
                                {
                                    // Negative anchors all move by -delta/2.
                                    if (-TempAnchorPatternPointList[i].X == min)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].X > min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            // With min at zero, every negative anchor has -X above
                                            // min and lands here. For delta 60, -120 becomes -150.
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }

                                    else if (-TempAnchorPatternPointList[i].X < min)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X == max)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // ExtLine1 lies right of zero. min takes that line and max the zero
                            // line. Non-negative anchors, including one at zero, move by +delta/2
                            // and negative anchors by -delta/2.
                            min = dim.ExtLine1.X;
                            // With ExtLine1 at 120 and ExtLine2 at 0, min is 120 and max 0.
                            max = dim.ExtLine2.X;
                            // Each point takes one half-step chosen only by the sign of its X.
                            for (int i = 0; i < TempAnchorPatternPointList.Count; i++)
                            {
                                // Zero and -0.0 join this group and move by +delta/2.
                                if (TempAnchorPatternPointList[i].X >= 0)
                                {
                                    if (-TempAnchorPatternPointList[i].X == min)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].X > min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                    else if (-TempAnchorPatternPointList[i].X < min)
                                    {
                                        // With min positive, a non-negative anchor always has -X
                                        // below min and lands here. For delta 60, 0 becomes 30 and
                                        // 60 becomes 90.
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].X == max)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                }
                                else if (TempAnchorPatternPointList[i].X < 0)
                                {
                                    if (TempAnchorPatternPointList[i].X == min)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X > min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                    else if (TempAnchorPatternPointList[i].X < min)
                                    {
                                        // With min positive, every negative anchor is below it and
                                        // lands here. For delta 60, -60 becomes -90.
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X == max)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                }
                            }
                        }
                    }
                    else if (dim.ExtLine1.X == 0 && dim.ExtLine2.X != 0)
                    {
                        // ExtLine1 sits exactly at zero. With ExtLine2 left of zero, min takes the
                        // negative line and max zero. Non-negative anchors, including one at zero,
                        // move by +delta/2 and negative anchors by -delta/2.
                        if (dim.ExtLine2.X < 0)
                        {
                            // With ExtLine1 at 0 and ExtLine2 at -220, min is -220 and max 0.
                            min = dim.ExtLine2.X;
                            max = dim.ExtLine1.X;
                            // Each point takes one half-step chosen by the sign of its X; the
                            // tests against min below only route it.
                            for (int i = 0; i < TempAnchorPatternPointList.Count; i++)
                            {
                                // Non-negative anchors, compared through -X with the negative min,
                                // all move by +delta/2.
                                if (TempAnchorPatternPointList[i].X >= 0)
                                {
                                    if (-TempAnchorPatternPointList[i].X == min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            // An anchor at exactly 220 mirrors min -220. For
                                            // Distance 220 set to 180, delta is -40 and it becomes
                                            // 220 - 20 = 200.
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                    else if (-TempAnchorPatternPointList[i].X > min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            // -X above min covers anchors nearer zero than 220,
                                            // including the ExtLine1 anchor at 0, which becomes
                                            // -20 for delta -40.
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                    else if (-TempAnchorPatternPointList[i].X < min)
                                    {
                                        // -X below min covers anchors beyond 220, such as 300,
                                        // which becomes 280 for delta -40.
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].X == max)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                }
                                else if (TempAnchorPatternPointList[i].X < 0)
                                {
                                    // Negative anchors, compared directly with the negative min,
                                    // all move by -delta/2.
                                    if (TempAnchorPatternPointList[i].X == min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            // The ExtLine2 anchor at -220 equals min and becomes
                                            // -220 + 20 = -200 for delta -40. With the zero anchor
                                            // at -20, the gap is -20 - (-200) = 180.
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                    else if (TempAnchorPatternPointList[i].X > min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            // Negative anchors between min and zero, such as -110,
                                            // become -90 for delta -40.
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }

                                    else if (TempAnchorPatternPointList[i].X < min)
                                    {
                                        // Negative anchors beyond min, such as -300, become -280
                                        // for delta -40.
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X == max)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // ExtLine2 lies right of zero, so min is the zero line and max the
                            // positive one. An anchor exactly at zero moves by -delta/2 with the
                            // negative anchors, and anchors right of zero move by +delta/2.
                            // Example: anchors at 0 and 200, with the dimension of 200 set to 260,
                            // give delta 60. Then 0 → -30 and 200 → 230, a gap of 260.
                            min = dim.ExtLine1.X;
                            max = dim.ExtLine2.X;
                            // Each point is tested once by the sign of its X and written once.
                            for (int i = 0; i < TempAnchorPatternPointList.Count; i++)
                            {
                                // A NaN X fails this and the X < 0 test below, so it keeps its
                                // value. -0.0 passes and then matches X == min, so it moves like
                                // an anchor at zero.
                                if (TempAnchorPatternPointList[i].X >= 0)
                                {
                                    // X == min matches only X exactly zero, and both inner paths
                                    // subtract. An anchor a rounding error right of zero moves by
                                    // +delta/2 instead.
                                    if (TempAnchorPatternPointList[i].X == min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            // For Distance 180 set to 120, delta is -60. The zero
                                            // anchor becomes 0 - (-30) = 30, while the ExtLine2
                                            // anchor at 180 becomes 150, a gap of 120.
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                    else if (TempAnchorPatternPointList[i].X > min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            // Anchors right of zero, such as 90, become 60 for
                                            // delta -60, or 120 for delta 60.
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                    else if (TempAnchorPatternPointList[i].X < min)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].X == max)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                }
                                else if (TempAnchorPatternPointList[i].X < 0)
                                {
                                    // Negative anchors all move by -delta/2.
                                    if (-TempAnchorPatternPointList[i].X == min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                    else if (-TempAnchorPatternPointList[i].X > min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            // With min at zero, every negative anchor has -X above
                                            // min and lands here. For delta -60, -90 becomes -60.
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }

                                    else if (-TempAnchorPatternPointList[i].X < min)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X == max)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                else if (dim.LineTypeName.Contains("EdgeXMinusAnchor2Anchor"))
                {
                    // This block is reached only when the extension lines share neither X nor Y
                    // and LineTypeName contains "EdgeXMinusAnchor2Anchor". It shifts Y with the
                    // same sign cases, min and max choices and groupings as the first block. With
                    // both lines below zero, anchors at or above the inner line move up by half
                    // the change and anchors beyond it move down. Example: anchors at Y = -200,
                    // -60, 60, 200 and the dimension from -200 to -60 (140) set to 180 give delta
                    // 40. Then 200 → 220, 60 → 80, -60 → -40 and -200 → -220, and -220 to -40 is
                    // 180.
                    if (dim.ExtLine1.Y < 0 && dim.ExtLine2.Y < 0)
                    {
                        // min takes the negative line nearer zero.
                        if (dim.ExtLine2.Y < dim.ExtLine1.Y)
                        {
                            // Taken when ExtLine2 lies farther below zero. For ExtLine1 at -70 and
                            // ExtLine2 at -210, min is -70 and max -210. Only the Y values of the
                            // extension lines choose the case here, although in this block their X
                            // values differ as well.
                            min = dim.ExtLine1.Y;
                            max = dim.ExtLine2.Y;
                        }
                        else
                        {
                            // Taken when ExtLine2 is nearer zero or equal. delta still comes from
                            // dim.Distance, not from the gap between these Y values, so each
                            // anchor moves by half of NewDimensionValue minus Distance, whatever
                            // that gap is.
                            min = dim.ExtLine2.Y;
                            max = dim.ExtLine1.Y;
                        }
                        // Each anchor takes exactly one half-step, written back in place.
                        for (int i = 0; i < TempAnchorPatternPointList.Count; i++)
                        {
                            // Every non-negative anchor moves up by half the change.
                            if (TempAnchorPatternPointList[i].Y >= 0)
                            {
                                if (-TempAnchorPatternPointList[i].Y == min)
                                {
                                    if (TempAnchorPatternPointList[i].Y >= 0)
                                    {
                                        // With min -60, an anchor at exactly 60 mirrors the inner
                                        // line. For Distance 140 set to 100, delta is -40 and it
                                        // becomes 60 - 20 = 40.
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y < 0)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                }
                                else if (-TempAnchorPatternPointList[i].Y > min)
                                {
                                    if (TempAnchorPatternPointList[i].Y >= 0)
                                    {
                                        // -Y above min covers anchors between zero and 60, zero
                                        // included. For delta -40, 0 becomes -20 and 30 becomes
                                        // 10.
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y < 0)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                }
                                else if (-TempAnchorPatternPointList[i].Y < min)
                                {
                                    // -Y below min covers anchors beyond 60, such as 200, which
                                    // becomes 180 for delta -40.
                                    TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                }
                                else if (-TempAnchorPatternPointList[i].Y == max)
                                {
                                    if (TempAnchorPatternPointList[i].Y >= 0)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y < 0)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                }
                            }
                            else if (TempAnchorPatternPointList[i].Y < 0)
                            {
                                // Negative anchors on or inside the inner line move up by half the
                                // change.
                                if (TempAnchorPatternPointList[i].Y == min)
                                {
                                    // The inner-line anchor at -60 becomes -60 + (-20) = -80 for
                                    // delta -40. The outer anchor at -200 becomes -200 - (-20) =
                                    // -180, a gap of 100.
                                    TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                }
                                else if (TempAnchorPatternPointList[i].Y > min)
                                {
                                    // Anchors between the inner line and zero, such as -30 with
                                    // min -60, become -50 for delta -40. They keep their 30 from
                                    // the inner-line anchor.
                                    TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                }
                                else if (TempAnchorPatternPointList[i].Y < min)
                                {
                                    // Negative anchors beyond the inner line move down by half the
                                    // change.
                                    TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                }
                                else if (TempAnchorPatternPointList[i].Y == max)
                                {
                                    if (TempAnchorPatternPointList[i].Y >= 0)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y < 0)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                }
                            }
                        }
                    }
                    else if (dim.ExtLine1.Y > 0 && dim.ExtLine2.Y > 0)
                    {
                        // Both lines lie above zero, and min takes the line nearer zero. Example:
                        // anchors at Y = -200, -60, 60, 200 and the dimension from 60 to 200 (140)
                        // set to 100 give delta -40. Then 200 → 180, 60 → 80, -60 → -40 and -200 →
                        // -180, and 80 to 180 is 100.
                        if (dim.ExtLine2.Y < dim.ExtLine1.Y)
                        {
                            // Taken when ExtLine2 is the smaller positive value. For ExtLine1 at
                            // 220 and ExtLine2 at 80, min is 80 and max 220.
                            min = dim.ExtLine2.Y;
                            max = dim.ExtLine1.Y;
                        }
                        else
                        {
                            // Taken when ExtLine2 is larger or equal. Equal lines make min and max
                            // the same value, and an anchor on that value still takes -delta/2.
                            min = dim.ExtLine1.Y;
                            max = dim.ExtLine2.Y;
                        }
                        // Same one-step, in-place rule.
                        for (int i = 0; i < TempAnchorPatternPointList.Count; i++)
                        {
                            // Zero and -0.0 pass here. A NaN Y fails this and the Y < 0 test below
                            // and keeps its value.
                            if (TempAnchorPatternPointList[i].Y >= 0)
                            {
                                // Only an exact match with the inner line moves down here. A
                                // rounding difference sends the anchor to the groups that move up.
                                if (TempAnchorPatternPointList[i].Y == min)
                                {
                                    // For Distance 140 set to 200, delta is 60. The anchor at min
                                    // 80 becomes 80 - 30 = 50, while the anchor at 220 becomes
                                    // 250, a gap of 250 - 50 = 200.
                                    TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                }
                                else if (TempAnchorPatternPointList[i].Y > min)
                                {
                                    if (TempAnchorPatternPointList[i].Y >= 0)
                                    {
                                        // Anchors beyond the inner line, such as 150, become 130
                                        // for delta -40 or 180 for delta 60.
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y < 0)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                }
                                else if (TempAnchorPatternPointList[i].Y < min)
                                {
                                    // Non-negative anchors between zero and the inner line move up
                                    // by half the change.
                                    TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                }
                                else if (-TempAnchorPatternPointList[i].Y == max)
                                {
                                    if (TempAnchorPatternPointList[i].Y >= 0)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y < 0)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                }
                            }
                            else if (TempAnchorPatternPointList[i].Y < 0)
                            {
                                // Every negative anchor moves down by half the change.
                                if (-TempAnchorPatternPointList[i].Y == min)
                                {
                                    if (TempAnchorPatternPointList[i].Y >= 0)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y < 0)
                                    {
                                        // A negative anchor mirroring min, -80, becomes -80 - 30 =
                                        // -110 for delta 60.
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                }
                                else if (-TempAnchorPatternPointList[i].Y > min)
                                {
                                    if (TempAnchorPatternPointList[i].Y >= 0)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y < 0)
                                    {
                                        // Negative anchors farther out than -80, such as -220,
                                        // become -250 for delta 60.
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                }
                                else if (-TempAnchorPatternPointList[i].Y < min)
                                {
                                    // Negative anchors nearer zero than -80, such as -40, become
                                    // -70 for delta 60.
                                    TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                }
                                else if (TempAnchorPatternPointList[i].Y == max)
                                {
                                    if (TempAnchorPatternPointList[i].Y >= 0)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y < 0)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                }
                            }
                        }
                    }
                    else if (dim.ExtLine1.Y < 0 && dim.ExtLine2.Y > 0)
                    {
                        // The lines straddle zero, ExtLine1 below and ExtLine2 above. Both
                        // sub-branches split at zero: non-negative anchors up by half the change,
                        // negative anchors down.
                        if (dim.ExtLine2.Y < -dim.ExtLine1.Y)
                        {
                            // The positive end is nearer zero, so min takes ExtLine2 and max
                            // ExtLine1.
                            min = dim.ExtLine2.Y;
                            // For ExtLine1 at -260 and ExtLine2 at 60, 60 is less than 260, so min
                            // is 60 and max -260. Lines at -60 and 260 go to the else branch.
                            max = dim.ExtLine1.Y;
                            // Each point is read through the indexer for each test and written
                            // once; only Y changes.
                            for (int i = 0; i < TempAnchorPatternPointList.Count; i++)
                            {
                                // A NaN Y matches neither this nor the Y < 0 test below, so that
                                // point is skipped.
                                if (TempAnchorPatternPointList[i].Y >= 0)
                                {
                                    // Non-negative anchors all move up by half the change.
                                    if (TempAnchorPatternPointList[i].Y == min)
                                    {
                                        // An anchor at min, 60, becomes 60 + 20 = 80 when Distance
                                        // 320 is set to 360 (delta 40). The anchor at -260 becomes
                                        // -280, a span of 360.
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y > min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            // Anchors beyond min, such as 200, become 220 for
                                            // delta 40.
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                    else if (TempAnchorPatternPointList[i].Y < min)
                                    {
                                        // Anchors between zero and min, such as 0 and 30, become
                                        // 20 and 50 for delta 40.
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].Y == max)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                }
                                else if (TempAnchorPatternPointList[i].Y < 0)
                                {
                                    // Negative anchors all move down by half the change.
                                    if (-TempAnchorPatternPointList[i].Y == min)
                                    {
                                        // The negative anchor mirroring min, -60, becomes -80 for
                                        // delta 40.
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].Y > min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            // Negative anchors farther out than -60, such as the
                                            // ExtLine1 anchor at -260, become -280 for delta 40.
                                            // This step carries the lower end of the dimension.
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }

                                    else if (-TempAnchorPatternPointList[i].Y < min)
                                    {
                                        // Negative anchors nearer zero than -60, such as -20,
                                        // become -40 for delta 40.
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y == max)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The negative end is nearer zero, or both are equally far. min takes
                            // ExtLine1 and max ExtLine2.
                            min = dim.ExtLine1.Y;
                            // Taken for ExtLine1 at -60 and ExtLine2 at 260, which give min -60
                            // and max 260. The tie of -180 and 180 lands here too.
                            max = dim.ExtLine2.Y;
                            // With an empty list there are no passes; the entity removal and
                            // redraw below still run.
                            for (int i = 0; i < TempAnchorPatternPointList.Count; i++)
                            {
                                // Non-negative anchors all move up by half the change.
                                if (TempAnchorPatternPointList[i].Y >= 0)
                                {
                                    if (-TempAnchorPatternPointList[i].Y == min)
                                    {
                                        // With min -60, an anchor at exactly 60 becomes 60 - 20 =
                                        // 40 for Distance 320 set to 280 (delta -40).
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].Y > min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            // -Y above min covers anchors nearer zero than 60,
                                            // zero included. For delta -40, 0 becomes -20.
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                    else if (-TempAnchorPatternPointList[i].Y < min)
                                    {
                                        // -Y below min covers anchors beyond 60, such as the
                                        // ExtLine2 anchor at 260, which becomes 240 for delta -40.
                                        // With -60 going to -40, the span is 280.
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].Y == max)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                }
                                else if (TempAnchorPatternPointList[i].Y < 0)
                                {
                                    // Negative anchors all move down by half the change.
                                    if (TempAnchorPatternPointList[i].Y == min)
                                    {
                                        // The ExtLine1 anchor at -60 equals min and becomes -60 -
                                        // (-20) = -40 for delta -40.
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y > min)
                                    {
                                        // Negative anchors between min and zero, such as -30,
                                        // become -10 for delta -40.
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y < min)
                                    {
                                        // Negative anchors beyond min, such as -200, become -180
                                        // for delta -40.
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y == max)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                }
                            }
                        }
                    }
                    else if (dim.ExtLine1.Y > 0 && dim.ExtLine2.Y < 0)
                    {
                        // The lines straddle zero with ExtLine1 above and ExtLine2 below. Both
                        // sub-branches split at zero as above.
                        if (-dim.ExtLine2.Y < dim.ExtLine1.Y)
                        {
                            // The negative end is nearer zero, so min takes ExtLine2 and max
                            // ExtLine1.
                            min = dim.ExtLine2.Y;
                            // With ExtLine1 at 240 and ExtLine2 at -100, 100 is less than 240, so
                            // min is -100 and max 240. Lines at 100 and -240 take the else branch.
                            max = dim.ExtLine1.Y;
                            // Only Y is written; X stays as it was on every point.
                            for (int i = 0; i < TempAnchorPatternPointList.Count; i++)
                            {
                                // Non-negative anchors all move up by half the change.
                                if (TempAnchorPatternPointList[i].Y >= 0)
                                {
                                    if (-TempAnchorPatternPointList[i].Y == min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            // An anchor at exactly 100 mirrors min -100. For
                                            // Distance 340 set to 300, delta is -40 and it becomes
                                            // 100 - 20 = 80.
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                    else if (-TempAnchorPatternPointList[i].Y > min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            // -Y above min covers anchors nearer zero than 100,
                                            // zero included. For delta -40, 0 becomes -20.
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                    else if (-TempAnchorPatternPointList[i].Y < min)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].Y == max)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                }
                                else if (TempAnchorPatternPointList[i].Y < 0)
                                {
                                    // Negative anchors all move down by half the change.
                                    if (TempAnchorPatternPointList[i].Y == min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                    else if (TempAnchorPatternPointList[i].Y > min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }

                                    else if (TempAnchorPatternPointList[i].Y < min)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y == max)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The positive end is nearer zero, or both are equally far. min takes
                            // ExtLine1 and max ExtLine2.
                            min = dim.ExtLine1.Y;
                            max = dim.ExtLine2.Y;
                            for (int i = 0; i < TempAnchorPatternPointList.Count; i++)
                            {
                                // Non-negative anchors all move up by half the change.
                                if (TempAnchorPatternPointList[i].Y >= 0)
                                {
                                    if (TempAnchorPatternPointList[i].Y == min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                    else if (TempAnchorPatternPointList[i].Y > min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                    else if (TempAnchorPatternPointList[i].Y < min)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].Y == max)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                }
                                else if (TempAnchorPatternPointList[i].Y < 0)
                                {
                                    // Negative anchors all move down by half the change.
                                    if (-TempAnchorPatternPointList[i].Y == min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                    else if (-TempAnchorPatternPointList[i].Y > min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }

                                    else if (-TempAnchorPatternPointList[i].Y < min)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y == max)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (dim.ExtLine1.Y != 0 && dim.ExtLine2.Y == 0)
                    {
                        // ExtLine2 sits exactly at zero. With ExtLine1 below zero, min is zero and
                        // max the negative line. An anchor exactly at zero moves up with the
                        // non-negative group and negative anchors move down.
                        if (dim.ExtLine1.Y < 0)
                        {
                            // min is the zero line and max the negative one.
                            min = dim.ExtLine2.Y;
                            max = dim.ExtLine1.Y;
                            for (int i = 0; i < TempAnchorPatternPointList.Count; i++)
                            {
                                // An anchor at zero matches Y == min and moves up, like every
                                // other non-negative anchor.
                                if (TempAnchorPatternPointList[i].Y >= 0)
                                {
                                    if (TempAnchorPatternPointList[i].Y == min)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y > min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                    else if (TempAnchorPatternPointList[i].Y < min)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].Y == max)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                }
                                else if (TempAnchorPatternPointList[i].Y < 0)
                                {
                                    // Negative anchors all move down by half the change.
                                    if (-TempAnchorPatternPointList[i].Y == min)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].Y > min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }

                                    else if (-TempAnchorPatternPointList[i].Y < min)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y == max)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // ExtLine1 lies above zero. min takes that line and max zero.
                            // Non-negative anchors, including one at zero, move up by half the
                            // change and negative anchors move down.
                            min = dim.ExtLine1.Y;
                            max = dim.ExtLine2.Y;
                            for (int i = 0; i < TempAnchorPatternPointList.Count; i++)
                            {
                                if (TempAnchorPatternPointList[i].Y >= 0)
                                {
                                    if (-TempAnchorPatternPointList[i].Y == min)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].Y > min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                    else if (-TempAnchorPatternPointList[i].Y < min)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].Y == max)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                }
                                else if (TempAnchorPatternPointList[i].Y < 0)
                                {
                                    if (TempAnchorPatternPointList[i].Y == min)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y > min)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y < min)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y == max)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                }
                            }
                        }
                    }
                    else if (dim.ExtLine1.Y == 0 && dim.ExtLine2.Y != 0)
                    {
                        // ExtLine1 sits exactly at zero. With ExtLine2 below zero, min takes the
                        // negative line and max zero. Non-negative anchors, including one at zero,
                        // move up and negative anchors move down.
                        if (dim.ExtLine2.Y < 0)
                        {
                            // min is the negative line and max the zero line.
                            min = dim.ExtLine2.Y;
                            max = dim.ExtLine1.Y;
                            for (int i = 0; i < TempAnchorPatternPointList.Count; i++)
                            {
                                if (TempAnchorPatternPointList[i].Y >= 0)
                                {
                                    if (-TempAnchorPatternPointList[i].Y == min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                    else if (-TempAnchorPatternPointList[i].Y > min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                    else if (-TempAnchorPatternPointList[i].Y < min)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].Y == max)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                }
                                else if (TempAnchorPatternPointList[i].Y < 0)
                                {
                                    if (TempAnchorPatternPointList[i].Y == min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                    else if (TempAnchorPatternPointList[i].Y > min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }

                                    else if (TempAnchorPatternPointList[i].Y < min)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y == max)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // ExtLine2 lies above zero, so min is zero and max the positive line.
                            // An anchor exactly at zero moves down with the negative anchors, and
                            // anchors above zero move up. Example: anchors at 0 and 140, with the
                            // dimension of 140 set to 180, give delta 40. Then 0 → -20 and 140 →
                            // 160, a gap of 180.
                            min = dim.ExtLine1.Y;
                            max = dim.ExtLine2.Y;
                            for (int i = 0; i < TempAnchorPatternPointList.Count; i++)
                            {
                                if (TempAnchorPatternPointList[i].Y >= 0)
                                {
                                    // Y == min matches only Y exactly zero, and both inner paths
                                    // subtract. An anchor a rounding error above zero moves up
                                    // instead.
                                    if (TempAnchorPatternPointList[i].Y == min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                    else if (TempAnchorPatternPointList[i].Y > min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                    else if (TempAnchorPatternPointList[i].Y < min)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].Y == max)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                }
                                else if (TempAnchorPatternPointList[i].Y < 0)
                                {
                                    // Negative anchors move down by half the change.
                                    if (-TempAnchorPatternPointList[i].Y == min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                    else if (-TempAnchorPatternPointList[i].Y > min)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }

                                    else if (-TempAnchorPatternPointList[i].Y < min)
                                    {
                                        TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].Y == max)
                                    {
                                        if (TempAnchorPatternPointList[i].Y >= 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].Y < 0)
                                        {
                                            TempAnchorPatternPointList[i].Y = TempAnchorPatternPointList[i].Y - (delta / 2);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                else if (dim.LineTypeName.Contains("EdgeYPlusAnchor2Anchor"))
                {
                    // This block is reached only when the extension lines share neither X nor Y
                    // and LineTypeName lacks "EdgeXMinusAnchor2Anchor" but contains
                    // "EdgeYPlusAnchor2Anchor". A name holding both tags takes the Y block above.
                    // This block shifts X with the same sign cases and groupings as the second
                    // block. With both lines left of zero, anchors at or right of the inner line
                    // move right by half the change and anchors beyond it move left. Example:
                    // anchors at X = -180, -40, 40, 180 and the dimension from -180 to -40 (140)
                    // set to 200 give delta 60. Then 180 → 210, 40 → 70, -40 → -10 and -180 →
                    // -210, and -210 to -10 is 200.
                    if (dim.ExtLine1.X < 0 && dim.ExtLine2.X < 0)
                    {
                        // min takes the negative line nearer zero.
                        if (dim.ExtLine2.X < dim.ExtLine1.X)
                        {
                            min = dim.ExtLine1.X;
                            max = dim.ExtLine2.X;
                        }
                        else
                        {
                            min = dim.ExtLine2.X;
                            max = dim.ExtLine1.X;
                        }
                        // Each anchor takes exactly one half-step, written back in place.
                        for (int i = 0; i < TempAnchorPatternPointList.Count; i++)
                        {
                            // Every non-negative anchor moves by +delta/2.
                            if (TempAnchorPatternPointList[i].X >= 0)
                            {
                                if (-TempAnchorPatternPointList[i].X == min)
                                {
                                    if (TempAnchorPatternPointList[i].X >= 0)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X < 0)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                }
                                else if (-TempAnchorPatternPointList[i].X > min)
                                {
                                    if (TempAnchorPatternPointList[i].X >= 0)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X < 0)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                }
                                else if (-TempAnchorPatternPointList[i].X < min)
                                {
                                    TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                }
                                else if (-TempAnchorPatternPointList[i].X == max)
                                {
                                    if (TempAnchorPatternPointList[i].X >= 0)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X < 0)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                }
                            }
                            else if (TempAnchorPatternPointList[i].X < 0)
                            {
                                // Negative anchors on or inside the inner line move by +delta/2.
                                if (TempAnchorPatternPointList[i].X == min)
                                {
                                    TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                }
                                else if (TempAnchorPatternPointList[i].X > min)
                                {
                                    TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                }
                                else if (TempAnchorPatternPointList[i].X < min)
                                {
                                    // Negative anchors beyond the inner line move by -delta/2.
                                    TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                }
                                else if (TempAnchorPatternPointList[i].X == max)
                                {
                                    if (TempAnchorPatternPointList[i].X >= 0)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X < 0)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                }
                            }
                        }
                    }
                    else if (dim.ExtLine1.X > 0 && dim.ExtLine2.X > 0)
                    {
                        // Both lines lie right of zero, and min takes the line nearer zero.
                        // Example: anchors at X = -180, -40, 40, 180 and the dimension from 40 to
                        // 180 (140) set to 200 give delta 60. Then 180 → 210, 40 → 10, -40 → -70
                        // and -180 → -210, and 10 to 210 is 200.
                        if (dim.ExtLine2.X < dim.ExtLine1.X)
                        {
                            min = dim.ExtLine2.X;
                            max = dim.ExtLine1.X;
                        }
                        else
                        {
                            min = dim.ExtLine1.X;
                            max = dim.ExtLine2.X;
                        }
                        // Same one-step, in-place rule.
                        for (int i = 0; i < TempAnchorPatternPointList.Count; i++)
                        {
                            if (TempAnchorPatternPointList[i].X >= 0)
                            {
                                // Only an exact match with the inner line moves by -delta/2. A
                                // rounding difference sends the anchor into the groups that move
                                // by +delta/2.
                                if (TempAnchorPatternPointList[i].X == min)
                                {
                                    TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                }
                                else if (TempAnchorPatternPointList[i].X > min)
                                {
                                    if (TempAnchorPatternPointList[i].X >= 0)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X < 0)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                }
                                else if (TempAnchorPatternPointList[i].X < min)
                                {
                                    // Non-negative anchors between zero and the inner line move by
                                    // +delta/2.
                                    TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                }
                                else if (-TempAnchorPatternPointList[i].X == max)
                                {
                                    if (TempAnchorPatternPointList[i].X >= 0)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X < 0)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                }
                            }
                            else if (TempAnchorPatternPointList[i].X < 0)
                            {
                                // Every negative anchor moves by -delta/2.
                                if (-TempAnchorPatternPointList[i].X == min)
                                {
                                    if (TempAnchorPatternPointList[i].X >= 0)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X < 0)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                }
                                else if (-TempAnchorPatternPointList[i].X > min)
                                {
                                    if (TempAnchorPatternPointList[i].X >= 0)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X < 0)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                }
                                else if (-TempAnchorPatternPointList[i].X < min)
                                {
                                    TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                }
                                else if (TempAnchorPatternPointList[i].X == max)
                                {
                                    if (TempAnchorPatternPointList[i].X >= 0)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X < 0)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                }
                            }
                        }
                    }
                    else if (dim.ExtLine1.X < 0 && dim.ExtLine2.X > 0)
                    {
                        // The lines straddle zero, ExtLine1 left and ExtLine2 right. Both
                        // sub-branches split at zero: non-negative anchors by +delta/2, negative
                        // ones by -delta/2.
                        if (dim.ExtLine2.X < -dim.ExtLine1.X)
                        {
                            // The positive end is nearer zero, so min takes ExtLine2 and max
                            // ExtLine1.
                            min = dim.ExtLine2.X;
                            max = dim.ExtLine1.X;
                            for (int i = 0; i < TempAnchorPatternPointList.Count; i++)
                            {
                                // Non-negative anchors all move by +delta/2.
                                if (TempAnchorPatternPointList[i].X >= 0)
                                {
                                    if (TempAnchorPatternPointList[i].X == min)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X > min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                    else if (TempAnchorPatternPointList[i].X < min)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].X == max)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                }
                                else if (TempAnchorPatternPointList[i].X < 0)
                                {
                                    // Negative anchors all move by -delta/2.
                                    if (-TempAnchorPatternPointList[i].X == min)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].X > min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }

                                    else if (-TempAnchorPatternPointList[i].X < min)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X == max)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The negative end is nearer zero, or both are equally far. min takes
                            // ExtLine1 and max ExtLine2.
                            min = dim.ExtLine1.X;
                            max = dim.ExtLine2.X;
                            for (int i = 0; i < TempAnchorPatternPointList.Count; i++)
                            {
                                // Non-negative anchors all move by +delta/2.
                                if (TempAnchorPatternPointList[i].X >= 0)
                                {
                                    if (-TempAnchorPatternPointList[i].X == min)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].X > min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                    else if (-TempAnchorPatternPointList[i].X < min)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].X == max)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                }
                                else if (TempAnchorPatternPointList[i].X < 0)
                                {
                                    // Negative anchors all move by -delta/2.
                                    if (TempAnchorPatternPointList[i].X == min)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X > min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                    else if (TempAnchorPatternPointList[i].X < min)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X == max)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                }
                            }
                        }
                    }
                    else if (dim.ExtLine1.X > 0 && dim.ExtLine2.X < 0)
                    {
                        // The lines straddle zero with ExtLine1 right and ExtLine2 left. Both
                        // sub-branches split at zero as above.
                        if (-dim.ExtLine2.X < dim.ExtLine1.X)
                        {
                            // The negative end is nearer zero, so min takes ExtLine2 and max
                            // ExtLine1.
                            min = dim.ExtLine2.X;
                            max = dim.ExtLine1.X;
                            for (int i = 0; i < TempAnchorPatternPointList.Count; i++)
                            {
                                // Non-negative anchors all move by +delta/2.
                                if (TempAnchorPatternPointList[i].X >= 0)
                                {
                                    if (-TempAnchorPatternPointList[i].X == min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                    else if (-TempAnchorPatternPointList[i].X > min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                    else if (-TempAnchorPatternPointList[i].X < min)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].X == max)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                }
                                else if (TempAnchorPatternPointList[i].X < 0)
                                {
                                    // Negative anchors all move by -delta/2.
                                    if (TempAnchorPatternPointList[i].X == min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                    else if (TempAnchorPatternPointList[i].X > min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }

                                    else if (TempAnchorPatternPointList[i].X < min)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X == max)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The positive end is nearer zero, or both are equally far. min takes
                            // ExtLine1 and max ExtLine2.
                            min = dim.ExtLine1.X;
                            max = dim.ExtLine2.X;
                            for (int i = 0; i < TempAnchorPatternPointList.Count; i++)
                            {
                                // Non-negative anchors all move by +delta/2.
                                if (TempAnchorPatternPointList[i].X >= 0)
                                {
                                    if (TempAnchorPatternPointList[i].X == min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                    else if (TempAnchorPatternPointList[i].X > min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                    else if (TempAnchorPatternPointList[i].X < min)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].X == max)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                }
                                else if (TempAnchorPatternPointList[i].X < 0)
                                {
                                    // Negative anchors all move by -delta/2.
                                    if (-TempAnchorPatternPointList[i].X == min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                    else if (-TempAnchorPatternPointList[i].X > min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }

                                    else if (-TempAnchorPatternPointList[i].X < min)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X == max)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (dim.ExtLine1.X != 0 && dim.ExtLine2.X == 0)
                    {
                        // ExtLine2 sits exactly at zero. With ExtLine1 left of zero, min is zero
                        // and max the negative line. An anchor at zero moves by +delta/2 with the
                        // non-negative group, and negative anchors by -delta/2.
                        if (dim.ExtLine1.X < 0)
                        {
                            // min is the zero line and max the negative one.
                            min = dim.ExtLine2.X;
                            max = dim.ExtLine1.X;
                            for (int i = 0; i < TempAnchorPatternPointList.Count; i++)
                            {
                                // An anchor at zero matches X == min and moves by +delta/2.
                                if (TempAnchorPatternPointList[i].X >= 0)
                                {
                                    if (TempAnchorPatternPointList[i].X == min)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X > min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                    else if (TempAnchorPatternPointList[i].X < min)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].X == max)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                }
                                else if (TempAnchorPatternPointList[i].X < 0)
                                {
                                    // Negative anchors all move by -delta/2.
                                    if (-TempAnchorPatternPointList[i].X == min)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].X > min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }

                                    else if (-TempAnchorPatternPointList[i].X < min)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X == max)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // ExtLine1 lies right of zero. min takes that line and max zero.
                            // Non-negative anchors, including one at zero, move by +delta/2 and
                            // negative anchors by -delta/2.
                            min = dim.ExtLine1.X;
                            max = dim.ExtLine2.X;
                            for (int i = 0; i < TempAnchorPatternPointList.Count; i++)
                            {
                                if (TempAnchorPatternPointList[i].X >= 0)
                                {
                                    if (-TempAnchorPatternPointList[i].X == min)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].X > min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                    else if (-TempAnchorPatternPointList[i].X < min)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].X == max)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                }
                                else if (TempAnchorPatternPointList[i].X < 0)
                                {
                                    if (TempAnchorPatternPointList[i].X == min)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X > min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                    else if (TempAnchorPatternPointList[i].X < min)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X == max)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                }
                            }
                        }
                    }
                    else if (dim.ExtLine1.X == 0 && dim.ExtLine2.X != 0)
                    {
                        // ExtLine1 sits exactly at zero. With ExtLine2 left of zero, min takes the
                        // negative line and max zero. Non-negative anchors, including one at zero,
                        // move by +delta/2 and negative anchors by -delta/2.
                        if (dim.ExtLine2.X < 0)
                        {
                            // min is the negative line and max the zero line.
                            min = dim.ExtLine2.X;
                            max = dim.ExtLine1.X;
                            for (int i = 0; i < TempAnchorPatternPointList.Count; i++)
                            {
                                if (TempAnchorPatternPointList[i].X >= 0)
                                {
                                    if (-TempAnchorPatternPointList[i].X == min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                    else if (-TempAnchorPatternPointList[i].X > min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                    else if (-TempAnchorPatternPointList[i].X < min)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].X == max)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                }
                                else if (TempAnchorPatternPointList[i].X < 0)
                                {
                                    if (TempAnchorPatternPointList[i].X == min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                    else if (TempAnchorPatternPointList[i].X > min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }

                                    else if (TempAnchorPatternPointList[i].X < min)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X == max)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // ExtLine2 lies right of zero, so min is zero and max the positive
                            // line. An anchor exactly at zero moves by -delta/2 with the negative
                            // anchors, and anchors right of zero by +delta/2. Example: anchors at
                            // 0 and 140, with the dimension of 140 set to 100, give delta -40.
                            // Then 0 → 20 and 140 → 120, a gap of 100.
                            min = dim.ExtLine1.X;
                            max = dim.ExtLine2.X;
                            for (int i = 0; i < TempAnchorPatternPointList.Count; i++)
                            {
                                if (TempAnchorPatternPointList[i].X >= 0)
                                {
                                    // X == min matches only X exactly zero, and both inner paths
                                    // subtract. An anchor a rounding error right of zero takes
                                    // +delta/2 instead.
                                    if (TempAnchorPatternPointList[i].X == min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                    else if (TempAnchorPatternPointList[i].X > min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                    else if (TempAnchorPatternPointList[i].X < min)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                    }
                                    else if (-TempAnchorPatternPointList[i].X == max)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                }
                                else if (TempAnchorPatternPointList[i].X < 0)
                                {
                                    // Negative anchors move by -delta/2.
                                    if (-TempAnchorPatternPointList[i].X == min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                    else if (-TempAnchorPatternPointList[i].X > min)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }

                                    else if (-TempAnchorPatternPointList[i].X < min)
                                    {
                                        TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                    }
                                    else if (TempAnchorPatternPointList[i].X == max)
                                    {
                                        if (TempAnchorPatternPointList[i].X >= 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X + (delta / 2);
                                        }
                                        else if (TempAnchorPatternPointList[i].X < 0)
                                        {
                                            TempAnchorPatternPointList[i].X = TempAnchorPatternPointList[i].X - (delta / 2);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                //These lines removes the already added dimensions(Object based)
                List<Entity> entitiestoremove = new List<Entity>();
                // Matching entities are collected first and removed in a second loop. Removing
                // inside this forward index loop would shift later entities down and skip the one
                // right after each removal.
                for (int i = 0; i < CurrentViewPort.Entities.Count; i++)
                {
                    // The Contains calls below would throw on a null LineTypeName, so entities
                    // without one are never collected and stay in the viewport.
                    if (CurrentViewPort.Entities[i].LineTypeName != null)
                    {
                        // "anchors" must match the whole name, while every other tag only has to
                        // appear inside it. Any entity whose name merely contains one of these
                        // tags is removed as well.
                        if (CurrentViewPort.Entities[i].LineTypeName == "anchors" ||
                            CurrentViewPort.Entities[i].LineTypeName.Contains("EdgeXMinusAnchor2Anchor") ||
                            CurrentViewPort.Entities[i].LineTypeName.Contains("EdgeYPlusAnchor2Anchor") ||
                            CurrentViewPort.Entities[i].LineTypeName.Contains(Constants.LDConcreteMaterialHeight) ||
                            CurrentViewPort.Entities[i].LineTypeName.Contains(Constants.Const_EdgeCYMinus) ||
                            CurrentViewPort.Entities[i].LineTypeName.Contains(Constants.Const_EdgeCYPlus) ||
                            CurrentViewPort.Entities[i].LineTypeName.Contains(Constants.Const_EdgeCXMinus) ||
                            CurrentViewPort.Entities[i].LineTypeName.Contains(Constants.Const_EdgeCXPlus) ||
                            CurrentViewPort.Entities[i].LineTypeName.Contains("CentroidEccentricityHorizontal") ||
                            CurrentViewPort.Entities[i].LineTypeName.Contains("CentroidEccentricityVertical") ||
                            CurrentViewPort.Entities[i].LineTypeName.Contains("CentroidEccentricityZAxisVerticalDim")
                            )
                        {
                            entitiestoremove.Add(CurrentViewPort.Entities[i]);
                        }
                    }
                }
                // Each collected entity is removed once. Removal happens before the anchors and
                // dimensions are redrawn below.
                for (int i = 0; i < entitiestoremove.Count; i++)
                {
                    CurrentViewPort.Entities.Remove(entitiestoremove[i]);
                }

                //Removed Anchor Label(Non-Object based) 
                for (int i = CurrentViewPort.ActiveViewport.Labels.Count - 1; i >= 0; i--)
                {
                    // Labels are found by a tag inside their Uid. The loop runs from the last
                    // index down, so removing one label never shifts a label that has not been
                    // checked yet.
                    if (CurrentViewPort.ActiveViewport.Labels[i].Uid.Contains("EdgeXMinusAnchor2Anchor") ||
                        CurrentViewPort.ActiveViewport.Labels[i].Uid.Contains("EdgeYPlusAnchor2Anchor"))
                    {
                        CurrentViewPort.ActiveViewport.Labels.Remove(CurrentViewPort.ActiveViewport.Labels[i]);
                    }
                }

                // The shifted points are copied into AnchorPatternPointList here, before any
                // redraw. Both spacing-dimension calls below receive this list, so moving this
                // line later would draw them at the old positions.
                AnchorPatternPointList = ConvertAnchorPointtoPoint3D(TempAnchorPatternPointList);

                SetSortedCordValues();

                // The pad branch runs only when the pad option is checked. In that case the lower
                // base mesh is removed and a new pad mesh is built from the pad coordinates set
                // just before.
                if (IsHouseKeepingPadChecked)
                {
                    SetSortedPadCordValues();
                    CurrentViewPort.Entities.Remove(MeshLowerConcreteBaseMaterial);
                    // When DrawPadConcreteMaterial returns null, no pad mesh is added and the
                    // lower base mesh removed above is not replaced.
                    var meshHousekeepingPad = DrawPadConcreteMaterial();
                    if (meshHousekeepingPad != null)
                    {
                        meshHousekeepingPad.ApplyMaterial("HouseKeepingPadMaterial", textureMappingType.Cubic, 1, 1);
                        // With Selectable false the pad cannot be picked in the viewport.
                        meshHousekeepingPad.Selectable = false;
                        // The pad is raised by BaseMaterialThickness along Z.
                        meshHousekeepingPad.Translate(0, 0, BaseMaterialThickness);
                        CurrentViewPort.Entities.Add(meshHousekeepingPad);
                    }
                }
                // This removal runs whether or not the pad option is checked.
                CurrentViewPort.Entities.Remove(MeshHouseKeepingPad);

                // The slab is rebuilt on every call. When DrawSlabConcreteMaterial returns null,
                // nothing is added for it.
                var meshBaseConc = DrawSlabConcreteMaterial();
                if (meshBaseConc != null)
                {
                    meshBaseConc.ApplyMaterial("ConcreteBaseMaterial", textureMappingType.Cubic, 1, 1);
                    meshBaseConc.Translate(0, 0, 0);
                    CurrentViewPort.Entities.Add(meshBaseConc);
                }

                // The label shows the value that was entered, formatted with the current culture.
                // For example, 260.5 shows as "260,5" where the decimal separator is a comma.
                dim.TextOverride = NewDimensionValue.ToString();

                SetSortedCordValues();

                // Redrawing starts only after the removal loops above have cleared entities and
                // labels with the anchor tags. It uses the points shifted in this call.
                DrawActualAnchorWithSelectedPattern();
                DrawNearestAnchorDimension();
                // The X-minus and Y-plus spacing dimensions are both built from
                // AnchorPatternPointList, which holds the shifted positions from the copy above.
                A2ADimForXMinus(AnchorPatternPointList);
                A2ADimForYPlus(AnchorPatternPointList);

                // This runs after all redrawing and before both Validate calls.
                AssignValuesToGlobalVariables();

                // Validation comes last, once the points, concrete meshes and dimensions all
                // reflect the new value. The plate check runs before the centroid check.
                Validate(Constants.Const_ValidatePlateToBM);
                Validate("Centroid-2-Equipment");
            }
            catch (Exception ex)
            {
                // The exception is only logged, and the caller gets no signal of failure. Anchors
                // already shifted stay shifted, and entities already removed stay removed.
                applicationLogger.ErrorAsync("BME- Error in function RealignAnchorPoints(): ", ex);
            }
        }
    }
}
