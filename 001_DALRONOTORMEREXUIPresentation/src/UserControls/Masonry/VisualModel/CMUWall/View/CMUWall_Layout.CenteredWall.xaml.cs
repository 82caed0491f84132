/*
 * Builds the 3D model of a CMU wall laid out around the origin from the `_valuesTo3D` selections
 * and the unit dimensions. The previous `CenteredWall` block and its references are discarded. The
 * method then lays courses from `-extBottom` to `extTop`: each course is a list of unit intervals
 * whose pattern depends on the masonry structure value (2, 3, or any other). Each interval becomes
 * a unit solid and, when grouting is on, grout solids positioned by unit form, course parity and
 * which end of the course the unit is at. Units go through `BlockTrimAndAddWithBedJoint`, which
 * fills the `candidateJoints` and `wallBlocks` lists that later feed bed-joint and front/back
 * joint creation; grout goes through `BlockTrimAndAdd` with a top-course flag. The finished block
 * is shown through a reference at the origin, and `JointCoordinates` is handed to the business
 * object in a separate step that runs even if the build throws.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Color = System.Drawing.Color;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    /// <summary>
    /// Interaction logic for CMUWall_Layout.xaml
    /// </summary>
    public partial class CMUWall_Layout : UserControl
    {


        #region Masonry Centered Wall creation Code
        /// <summary>
        /// Rebuilds the whole wall from the current selections and returns nothing; its results are
        /// the viewport block named `CenteredWall`, the reference in `wallRef`, the `wallLength`
        /// and `wallHeight` fields, and the `JointCoordinates` list published at the end. Every
        /// position below is derived from `BlockL`, `BlockH`, `JointH` and the `BMX`/`BMY`
        /// distances, so these must hold the intended values before the call.
        /// </summary>
        public void BuildCenteredMasonryWall()
        {

            // Any exception in the build is logged and swallowed, so a failure part way leaves in
            // the viewport whatever had already been removed or added; the second try block below
            // still runs.
            try
            {
                // Cleared first so coordinates from an earlier build do not mix with this one's;
                // the list is published to the business object at the end even if the build fails.
                JointCoordinates.Clear();
                // Called with the selected structure's name before any of the `BMXMinDistance`,
                // `BMXMaxDistance`, `BMYMinDistance` or `BMYMaxDistance` values are read below.
                CalculateBMCoOrdinates(_valuesTo3D.SelectedMasonryStructure.Name);
                var selections = _valuesTo3D;
                // The structure value chooses whether a center anchor unit is built (only for 1),
                // which interval pattern the course switch uses (2, 3, or anything else) and most
                // of the edge and grout placement branches further down.
                int Selectedmasonry = selections.SelectedMasonryStructure.Value;
                var wallName = "CenteredWall";
                // Both the old block definition and every reference pointing at it are removed, so
                // the new definition can be added under the same name without clashing with the
                // previous build.
                if (ViewportLayout_CMUWall.Blocks.Contains(wallName)) ViewportLayout_CMUWall.Blocks.Remove(wallName);
                ViewportLayout_CMUWall.Entities.RemoveAll(e => e is BlockReference br && br.BlockName == wallName);

                // Releases the previous reference before `wallRef` is replaced by a new one near
                // the end of the method.
                if (wallRef != null) wallRef.Dispose();
                // Starts a new, empty definition under the same name; all units and grout are
                // added to the model through the trim helpers before it is registered with the
                // viewport.
                wallBlock = new devDept.Eyeshot.Entities.Block(wallName);

                // Shared lists filled by `BlockTrimAndAddWithBedJoint` for every unit and read
                // only after all courses are laid, when bed joints are created from the candidates
                // and front/back joints from the unit list.
                var wallBlocks = new List<BlockEnvelopeSpec>();
                var candidateJoints = new List<BedJointCandidate>();

                // A cell is one unit plus one joint, the pitch between neighbouring units and
                // courses; for example `BlockL` 15.625 and `JointH` 0.375 give `cellX` 16, and
                // `BlockH` 7.625 gives `cellY` 8.
                double cellX = BlockL + JointH;
                double cellY = BlockH + JointH;
                // Despite the name this is half a joint width, 0.1875 for `JointH` 0.375; the
                // full-wall pattern uses it to shift the full units of offset courses.
                double halfBlockW = JointH / 2.0;

                // Total extents across both sides of the origin; for example `BMXMinDistance` 20
                // and `BMXMaxDistance` 40 give `wallLength` 60.
                wallLength = BMXMinDistance + BMXMaxDistance;
                wallHeight = BMYMinDistance + BMYMaxDistance;

                // Number of whole cells needed to cover each side, rounded up so the outermost
                // column or course reaches past the edge. With `cellX` 16, `BMXMaxDistance` 40
                // gives 40/16 = 2.5, so `extRight` is 3, and `BMXMinDistance` 20 gives `extLeft`
                // 2; a distance of 0 gives 0 cells and no extension on that side.
                int extRight = (int)Math.Ceiling(BMXMaxDistance / cellX);
                int extLeft = (int)Math.Ceiling(BMXMinDistance / cellX);
                int extTop = (int)Math.Ceiling(BMYMaxDistance / cellY);
                int extBottom = (int)Math.Ceiling(BMYMinDistance / cellY);
                // Course k is centred at k*`cellY` and its bottom lies `BlockH`/2 below that, so
                // the top course is `extTop` only if that bottom is below `BMYMaxDistance`. With
                // `cellY` 8, `BlockH` 7.625 and `BMYMaxDistance` 20: `extTop` is 3, and its bottom
                // at 24 - 3.8125 = 20.1875 is not below 20, so `topRowIndex` is 2.
                // `BMYMaxDistance` 21 would keep 3.
                int topRowIndex = (extTop * cellY - BlockH / 2) < BMYMaxDistance ? extTop : extTop - 1;

                // Center anchor
                if (Selectedmasonry == 1 && _valuesTo3D.SelectedMasonryUnitForm.Value == 1)
                {
                    // Structure 1 starts with a unit centred on the origin in course 0: form 1
                    // uses a structure block, other forms an open-both-ends block. The course loop
                    // later skips the interval at cx 0 in course 0 so this unit is not placed
                    // twice.
                    centerBlock = CreateStructureBlock(4, BlockH, BlockL);
                    // The using disposes the center unit once `BlockTrimAndAddWithBedJoint` has
                    // been called with it, the same pattern the course loop uses for every unit.
                    using (centerBlock)
                    {
                        if (centerBlock != null)
                        {
                            // Moves the unit's left end to -`BlockL`/2 and its bottom to
                            // -`BlockH`/2, centring it on x 0 and on z 0, which is the center
                            // height of course 0.
                            centerBlock.Translate(-BlockL / 2, 0, -BlockH / 2);
                            BlockTrimAndAddWithBedJoint(Selectedmasonry, centerBlock, candidateJoints
                                                        , wallBlocks);
                        }
                    }
                }
                else if (Selectedmasonry == 1)
                {
                    // Open-end variant of the center anchor, placed and passed on exactly like the
                    // form-1 unit above.
                    centerBlock = CreateOpenBothEndsBlock(BlockH, BlockL);
                    using (centerBlock)
                    {
                        if (centerBlock != null)
                        {
                            centerBlock.Translate(-BlockL / 2, 0, -BlockH / 2);
                            BlockTrimAndAddWithBedJoint(Selectedmasonry, centerBlock, candidateJoints
                                                        , wallBlocks);
                        }
                    }
                }

                // Grout for the center anchor when structure 1 uses form-1 units with grouting on;
                // `CreateFullGroutMeshes` receives course index 0 together with `extTop` and
                // `extBottom`.
                if (Selectedmasonry == 1 && selections.IsMasonryGrouting && _valuesTo3D.SelectedMasonryUnitForm.Value == 1)
                {
                    List<Solid> groutMeshes = CreateFullGroutMeshes(0, extTop, extBottom, 4, false);
                    if (groutMeshes != null)
                    {
                        // Inside this branch the structure value is 1. Every mesh is moved to x
                        // -`BlockL`/2 at the course bottom -`BlockH`/2, except the last mesh when
                        // `extRight` is 0 (and it is not also mesh 0 with `extLeft` 0), which goes
                        // to the top face +`BlockH`/2.
                        for (int i = 0; i < groutMeshes.Count; i++)
                        {
                            if (i == 0 && extLeft == 0)
                            {
                                if (Selectedmasonry == 1) groutMeshes[i].Translate(-(BlockL / 2), 0, -BlockH / 2);
                                else if (Selectedmasonry == 2) groutMeshes[i].Translate(-(BlockL / 2), 0, -BlockH / 2);
                                else if (extLeft == 0 && extRight == 0) groutMeshes[i].Translate(-(BlockL / 2), 0, -BlockH / 2);
                                else groutMeshes[i].Translate(-(BlockL / 2), 0, -BlockH / 2);
                            }
                            else
                            {
                                if (i == 0 && (extLeft > 0 || extRight > 0))
                                {
                                    // for left block
                                    if (Selectedmasonry == 1 && extTop == 0)  // Center/FullWall + TOP
                                        groutMeshes[i].Translate(-(BlockL / 2), 0, -BlockH / 2);
                                    else if (Selectedmasonry == 2 || Selectedmasonry == 1) groutMeshes[i].Translate(-(BlockL / 2), 0, -BlockH / 2);
                                    else if (Selectedmasonry == 3)
                                    { if (extRight == 0) groutMeshes[i].Translate(-(BlockL / 2), 0, -BlockH / 2); else groutMeshes[i].Translate(-(BlockL / 2), 0, -BlockH / 2); }
                                    else groutMeshes[i].Translate(-(BlockL / 2), 0, -BlockH / 2);
                                }
                                else if (i == groutMeshes.Count - 1 && extRight == 0)
                                {
                                    // Last mesh when the wall does not extend right of the center;
                                    // for structure 1 this is the case that lifts it to the top
                                    // face of course 0.
                                    if (Selectedmasonry == 2 && extLeft == 0 && extRight == 0)
                                        PlaceGroutMeshAtCourse(groutMeshes[i], -BlockL / 2, 0, BlockH / 2);
                                    else if ((Selectedmasonry == 1) || (Selectedmasonry == 2))
                                        groutMeshes[i].Translate(-BlockL / 2, 0, BlockH / 2);
                                    else
                                        groutMeshes[i].Translate(-BlockL / 2, 0, -BlockH / 2);

                                }
                                else if (Selectedmasonry == 1)  // FullWall or Center
                                {
                                    if (extTop == 0) groutMeshes[i].Translate(-BlockL / 2, 0, -BlockH / 2);
                                    else groutMeshes[i].Translate(-(BlockL / 2), 0, -BlockH / 2);
                                }
                                else
                                {
                                    if (extLeft == 0 && extRight == 0) groutMeshes[i].Translate(-BlockL / 2, 0, -BlockH / 2);
                                    else if (extLeft == 0 && extRight > 0) groutMeshes[i].Translate(-BlockL / 2, 0, -BlockH / 2);
                                    else if (extLeft > 0 && extRight == 0) groutMeshes[i].Translate(-BlockL / 2, 0, -BlockH / 2);
                                    else groutMeshes[i].Translate(-(BlockL / 2), 0, -BlockH / 2);

                                }
                            }

                            // Every grout piece in this method gets the same four settings: colour
                            // by layer, dark gray, not selectable, and the `grout` line type.
                            groutMeshes[i].ColorMethod = colorMethodType.byLayer;
                            groutMeshes[i].Color = Color.DarkGray;
                            groutMeshes[i].Selectable = false;
                            groutMeshes[i].LineTypeName = "grout";

                            // Course 0 counts as the top course only when `topRowIndex` is 0, and
                            // that is the flag `BlockTrimAndAdd` receives for the anchor's grout.
                            BlockTrimAndAdd(Selectedmasonry, groutMeshes[i], topRowIndex == 0);
                        }
                    }
                }

                else if (Selectedmasonry == 1 && selections.IsMasonryGrouting && _valuesTo3D.SelectedMasonryUnitForm.Value == 2)
                {
                    // Open end units: include M (1..2) + T (2) on respective ends
                    List<Solid> groutMeshes = CreateOpenEndGroutMeshes(0, extTop, extBottom, 2, false);

                    // Open-end grout for the center anchor. Mesh 0 goes to x -`BlockL`/2 at the
                    // course bottom, and the last mesh to the same x at the top face +`BlockH`/2.
                    // Meshes between them keep the position `CreateOpenEndGroutMeshes` gave them.
                    for (int i = 0; i < groutMeshes.Count; i++)
                    {
                        if (i == 0)
                        {
                            // left side
                            if (Selectedmasonry == 1)
                            {
                                groutMeshes[i].Translate(-(BlockL / 2), 0, -BlockH / 2);
                            }
                            else if (Selectedmasonry == 2)
                            {
                                if (extLeft == 0 || extRight == 0) groutMeshes[i].Translate(-(BlockL / 2), 0, -BlockH / 2);
                                else if (extBottom == 0 || extTop == 0) groutMeshes[i].Translate(-(BlockL / 2) - 1 * WebT, 0, -BlockH / 2);
                                else groutMeshes[i].Translate(-(BlockL / 2), 0, -BlockH / 2);
                            }
                            else
                            {
                                if (extBottom == 0 || extTop == 0) groutMeshes[i].Translate(-(BlockL / 2), 0, -BlockH / 2);
                                else groutMeshes[i].Translate(-(BlockL / 2), 0, -BlockH / 2);
                            }
                        }
                        else if (i == groutMeshes.Count - 1) // right open end
                        {
                            // right side
                            if (Selectedmasonry == 1)
                            {
                                // The last open-end mesh sits on the top face of course 0 rather
                                // than its bottom.
                                groutMeshes[i].Translate(-(BlockL / 2), 0, +BlockH / 2);
                            }
                            else if (Selectedmasonry == 3)
                            {
                                if (extBottom == 0 || extTop == 0) PlaceGroutMeshAtCourse(groutMeshes[i], -(BlockL / 2), 0, BlockH / 2);
                                else groutMeshes[i].Translate(-(BlockL / 2), 0, -BlockH / 2);
                            }
                            else if (Selectedmasonry == 2)
                            {
                                if (extLeft == 0 || extRight == 0) PlaceGroutMeshAtCourse(groutMeshes[i], -(BlockL / 2), 0, BlockH / 2);
                                else if (extBottom == 0 || extTop == 0) PlaceGroutMeshAtCourse(groutMeshes[i], -(BlockL / 2), 0, BlockH / 2);
                                else PlaceGroutMeshAtCourse(groutMeshes[i], -BlockL / 2, 0, BlockH / 2);
                            }
                        }
                        groutMeshes[i].ColorMethod = colorMethodType.byLayer;
                        groutMeshes[i].Color = Color.DarkGray;
                        groutMeshes[i].Selectable = false;
                        groutMeshes[i].LineTypeName = "grout";

                        // As for the form-1 anchor grout, the top-course flag is `topRowIndex` ==
                        // 0 because this grout belongs to course 0.
                        BlockTrimAndAdd(Selectedmasonry, groutMeshes[i], topRowIndex == 0);
                    }
                }

                // Lays courses from the bottom up, k = -`extBottom` .. `extTop`; for example
                // `extBottom` 2 and `extTop` 3 give six courses, k = -2 to 3.
                for (int k = -extBottom; k <= extTop; k++)
                {
                    // `yPos` is the course center height. Units are moved to `yPos` - `BlockH`/2,
                    // their bottom, and some grout pieces to `yPos` + `BlockH`/2, the course's top
                    // face.
                    double yPos = k * cellY;
                    // Odd courses on either side of 0 are offset: k = -1 and 1 are offset, while
                    // 0, 2 and -2 are not. Every pattern below adds half units only in offset
                    // courses.
                    bool offset = Math.Abs(k) % 2 == 1;

                    // Outer x limits of the laid cells; for example -32 and 48 for `extLeft` 2,
                    // `extRight` 3 and `cellX` 16.
                    double leftX = -extLeft * cellX;
                    double rightX = extRight * cellX;

                    // 1) Create interval list (centers + original isHalf flag)
                    var intervals = new List<(double cx, double l, bool isHalf)>();

                    // Each course becomes a list of (cx, l, isHalf) intervals. cx is the x later
                    // handed to `Translate`, less l/2 when structure 1 places a full unit in a
                    // non-offset course. isHalf routes the interval to the half-unit creators.
                    switch (Selectedmasonry)
                    {
                        // Structure 2 builds only to the right of x 0; `extLeft` is not used here.
                        case 2:
                            if (offset)
                            {
                                double CenterDisatanc = 0.0; // Always 0 for Running LEft

                                // Offset course, for example with `cellX` 16, `JointH` 0.375,
                                // `HalfBlockL` 7.625 and `extRight` 2: a half unit at 0, full
                                // units at 0*16 + 0.375 + 7.625 = 8 and at 24, then the closing
                                // half at 24 + 16 = 40. With `extRight` 0 the loop adds nothing
                                // and the closing half lands at 0 + 16 = 16.
                                intervals.Add((CenterDisatanc, HalfBlockL, true));
                                for (int i = 0; i < extRight; i++)
                                {
                                    CenterDisatanc = i * cellX + JointH + HalfBlockL;
                                    intervals.Add((CenterDisatanc, BlockL, false));
                                }
                                CenterDisatanc += cellX;
                                intervals.Add((CenterDisatanc, HalfBlockL, true));
                            }
                            else
                            {
                                // Non-offset course: `extRight` + 1 full units at 0, 16, 32, and
                                // so on. The inclusive bound gives one more full unit than the
                                // offset loop, whose ends are half units instead.
                                for (int i = 0; i <= extRight; i++)
                                {
                                    double CenterDisatanc = i * cellX;
                                    intervals.Add((CenterDisatanc, BlockL, false));
                                }
                            }
                            break;

                        // Structure 3 builds only to the left of the origin; `extRight` is not
                        // used here.
                        case 3:
                            if (offset)
                            {
                                // 2. End Running W/O Left
                                double start = 0;
                                double endcenterStart = leftX - HalfBlockL;
                                for (int i = -extLeft; i < 0; i++)
                                {
                                    // `endcenterStart` lies one half unit beyond the left limit;
                                    // `extLeft` 2, `cellX` 16 and `HalfBlockL` 7.625 give `leftX`
                                    // -32 and `endcenterStart` -39.625. The first unit takes
                                    // `endcenterStart`, and later ones take `endcenterStart` -
                                    // i*`cellX`, so i = -1 gives -39.625 + 16 = -23.625.
                                    start = (i == -extLeft) ? endcenterStart : endcenterStart - i * cellX;
                                    intervals.Add((start, BlockL, false));
                                }

                                // The offset course closes with a half unit at -`HalfBlockL`,
                                // -7.625 in that example; with `extLeft` 0 this half unit is the
                                // only interval in the course.
                                start = -HalfBlockL;
                                intervals.Add((start, HalfBlockL, true));

                            }
                            else
                            {
                                // Non-offset course: `extLeft` full units at i*`cellX` + `JointH`,
                                // for example -31.625 and -15.625 for `extLeft` 2; `extLeft` 0
                                // leaves the course with no intervals.
                                for (int i = -extLeft; i < 0; i++)
                                {
                                    double CenterDisatanc = i * cellX + JointH;
                                    intervals.Add((CenterDisatanc, BlockL, false));
                                }
                            }
                            break;

                        // Every other structure value, including 1, spans both sides of the
                        // origin.
                        default:
                            if (offset)
                            {
                                // 3. Full wall
                                intervals.Add((leftX - HalfBlockL, HalfBlockL, true));
                                // Offset course: half units at `leftX` - `HalfBlockL` and at
                                // `rightX` frame the full units at i*`cellX` + `halfBlockW` for i
                                // = -`extLeft` .. `extRight` - 1. `extLeft` 1, `extRight` 1,
                                // `cellX` 16 and `JointH` 0.375 give a half at -23.625, full units
                                // at -15.8125 and 0.1875, and a half at 16.
                                for (int i = -extLeft; i <= extRight - 1; i++)
                                {
                                    double CenterDisatanc = i * cellX + halfBlockW;
                                    intervals.Add((CenterDisatanc, BlockL, false));
                                }
                                intervals.Add((rightX, HalfBlockL, true));
                            }
                            else
                            {
                                // Non-offset course: one unit at every multiple of `cellX` from
                                // -`extLeft` to `extRight`. Structure 1 later subtracts l/2 from
                                // these, so they act as unit centres, and the one at 0 coincides
                                // with the center anchor.
                                for (int i = -extLeft; i <= extRight; i++)
                                {
                                    double CenterDisatanc = i * cellX;
                                    intervals.Add((CenterDisatanc, BlockL, false));
                                }
                            }
                            break;
                    }

                    // Joint centre lines are prepared only for form-1 units with fixture type 1 or
                    // 2. The call gets the complete interval list and the course index, including
                    // the origin interval that the loop below skips for structure 1.
                    if (_valuesTo3D.SelectedMasonryUnitForm?.Value == 1)
                    {
                        if (_valuesTo3D.SelectedFixtureType?.Value == 1 || _valuesTo3D.SelectedFixtureType?.Value == 2)
                        {
                            PrepareJointCenterLineCoordinates(intervals, k);
                        }
                    }
                    // `idx` starts at -1 and is advanced before any skip, so it always equals the
                    // interval's position; the end-of-course tests `idx` == 0 and `idx` ==
                    // `intervals.Count` - 1 rely on that.
                    int idx = -1;
                    foreach (var (cx, l, originalIsHalf) in intervals)
                    {
                        idx++;

                        // The origin interval of course 0 under structure 1 is the center anchor
                        // already placed before the loop; the 0.001 tolerance absorbs rounding in
                        // cx.
                        if (k == 0 && Math.Abs(cx) < 0.001 && Selectedmasonry == 1)
                        {
                            continue;
                        }

                        // Stays null when no creator matches, for example a half interval under a
                        // structure value other than 1, 2 or 3; it is still passed on at the end.
                        Solid envelope = null;

                        // Half intervals come only from offset courses, so every half unit built
                        // here belongs to an odd course.
                        if (originalIsHalf)
                        {
                            // Construct the specific omitted half-block
                            if (_valuesTo3D.SelectedMasonryStructure?.Value == 1)
                            {
                                // Structure 1 half units: negative cx marks the left end of an
                                // offset course and anything else the right end; in the full-wall
                                // example these are -23.625 and 16.
                                if (cx < 0)
                                {
                                    if (_valuesTo3D.SelectedMasonryUnitForm.Value == 1)
                                        envelope = CreateOpenLeftHalfBlockForEndless(BlockH, l);
                                    else
                                        envelope = CreateOpenEndLeftHalfBlockForEndlessBond(BlockH, l);

                                    {
                                        if (envelope != null)
                                        {
                                            // Half units are moved to cx as given, with no l/2
                                            // correction, and their bottom is set on the course
                                            // bottom.
                                            envelope.Translate(cx, 0, yPos - BlockH / 2.0);
                                        }
                                    }
                                }
                                else
                                {
                                    if (_valuesTo3D.SelectedMasonryUnitForm.Value == 1)
                                        envelope = CreateOpenRightHalfBlockForEndless(BlockH);
                                    else
                                        envelope = CreateOpenEndRightHalfBlockForRightRunningBond(BlockH, l);

                                    {
                                        if (envelope != null)
                                        {
                                            envelope.Translate(cx, 0, yPos - BlockH / 2.0);
                                        }
                                    }
                                }

                            }
                            else if (_valuesTo3D.SelectedMasonryStructure.Value == 2)
                            {
                                // For structure 2 the opening half at cx 0 is also built as a
                                // left-end unit, while the closing half on the right takes the
                                // else branch.
                                if (cx < 0 || (Selectedmasonry == 2 && cx == 0.0))
                                {
                                    if (_valuesTo3D.SelectedMasonryUnitForm.Value == 1)
                                        envelope = CreateOpenLeftHalfBlockForLeftRunning(BlockH, l);
                                    else
                                        envelope = CreateLeftCornerHalfBlock(BlockH);

                                    {
                                        if (envelope != null)
                                        {
                                            envelope.Translate(cx, 0, yPos - BlockH / 2.0);
                                        }
                                    }
                                }
                                else
                                {
                                    if (_valuesTo3D.SelectedMasonryUnitForm.Value == 1)
                                        envelope = CreateOpenRightHalfBlockForEndless(BlockH);
                                    else
                                        envelope = CreateOpenEndRightHalfBlockForRightRunningBond(BlockH, l);

                                    {
                                        if (envelope != null)
                                        {
                                            envelope.Translate(cx, 0, yPos - BlockH / 2.0);
                                        }
                                    }
                                }
                            }
                            else if (_valuesTo3D.SelectedMasonryStructure.Value == 3)
                            {

                                // Structure 3 half units with negative cx use the right-corner
                                // half unit for both unit forms; the case-3 pattern places its
                                // half unit at -`HalfBlockL`.
                                if (cx < 0)
                                {
                                    if (_valuesTo3D.SelectedMasonryUnitForm.Value == 1)
                                        envelope = CreateRightCornerHalfBlock(BlockH);
                                    else
                                        envelope = CreateRightCornerHalfBlock(BlockH);

                                    {
                                        if (envelope != null)
                                        {
                                            envelope.Translate(cx, 0, yPos - BlockH / 2.0);
                                        }
                                    }
                                }
                                else
                                {
                                    if (_valuesTo3D.SelectedMasonryUnitForm.Value == 1)
                                        envelope = CreateOpenHalfBlockForRightRunning(BlockH, l);
                                    else
                                        envelope = CreateOpenEndHalfBlockForRightRunningRightBond(BlockH, l);

                                    {
                                        if (envelope != null)
                                        {
                                            envelope.Translate(cx, 0, yPos - BlockH / 2.0);
                                        }
                                    }

                                }
                            }

                            // Grout for half units is built here, separately from the grout of
                            // full units further down. Its shape and position depend on unit form,
                            // structure value, course parity and which end the half unit is at.
                            if (_valuesTo3D.IsMasonryGrouting)
                            {
                                Solid groutEnvelope = null;
                                int unitFormValue = _valuesTo3D.SelectedMasonryUnitForm.Value;
                                int structureValue = _valuesTo3D.SelectedMasonryStructure.Value;
                                double cxCurr = cx;
                                double lCurr = l;
                                double halfBlock = BlockH / 2.0;

                                // ---------- Decide mesh type ----------
                                bool isOriginalHalfAtLeftEdge = (cxCurr < 0 || (Selectedmasonry == 2 && cxCurr == 0.0)) && Selectedmasonry != 3;

                                // `isOriginalHalfAtLeftEdge` repeats the structure-2 left test
                                // used for the unit (negative cx, or cx 0 under structure 2), but
                                // it is always false for structure 3, so structure-3 half units
                                // take the right-end grout paths.
                                if (unitFormValue == 2)
                                {
                                    // Open-end masonry
                                    if (isOriginalHalfAtLeftEdge)
                                    {
                                        // Open-end left half: structure 2 gets the corner-half
                                        // grout, and other structures the open-end left-half
                                        // grout, which also receives the course index and
                                        // `extTop`.
                                        groutEnvelope = (structureValue == 2)
                                            ? CreateLeftCornerHalfGroutMesh(lCurr)
                                            : CreateOpenEndLeftHalfGroutMesh(k, extTop, lCurr);

                                        // Decide translation
                                        if (!offset)
                                        {
                                            // In a non-offset course the mesh goes to the top
                                            // face, with structure 1 shifting it left by half its
                                            // length. In an offset course it goes to cx at the
                                            // course bottom.
                                            double xPos = (Selectedmasonry == 1) ? cxCurr - (lCurr / 2.0) : cxCurr;
                                            if (groutEnvelope != null) groutEnvelope.Translate(xPos, 0, yPos + halfBlock);
                                        }
                                        else
                                        {
                                            if (structureValue == 2 && unitFormValue == 2)
                                            {
                                                if (groutEnvelope != null) groutEnvelope.Translate(cxCurr, 0, yPos - halfBlock);
                                            }
                                            else
                                            {
                                                if (groutEnvelope != null) groutEnvelope.Translate(cxCurr, 0, yPos - halfBlock);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Open-end right half: the creator receives k, `extTop`,
                                        // the length and `extBottom`. Structures 1 and 2 place the
                                        // result through `PlaceGroutMeshAtCourse` at the top face
                                        // `yPos` + `BlockH`/2, and others translate it to the
                                        // course bottom.
                                        groutEnvelope = CreateOpenEndRigthHalfGroutMesh(k, extTop, lCurr, extBottom);

                                        if (structureValue == 2 || structureValue == 1)
                                            PlaceGroutMeshAtCourse(groutEnvelope, cxCurr, 0, yPos + halfBlock);
                                        else if (groutEnvelope != null)
                                            groutEnvelope.Translate(cxCurr, 0, yPos - halfBlock);
                                    }
                                }
                                else
                                {
                                    // Closed-wall masonry
                                    if (isOriginalHalfAtLeftEdge)
                                    {
                                        if (groutEnvelope != null) RemoveEntityFromViewport(groutEnvelope);

                                        // Closed units under structure 2 reuse the open-end
                                        // left-half grout and place it the same way as the
                                        // open-end branch does.
                                        if (structureValue == 2)
                                        {
                                            groutEnvelope = CreateOpenEndLeftHalfGroutMesh(k, extTop, lCurr);
                                            if (!offset)
                                            {
                                                double cellXPos = (Selectedmasonry == 1) ? (cxCurr - lCurr / 2.0) : cxCurr;
                                                if (groutEnvelope != null) groutEnvelope.Translate(cellXPos, 0, yPos + halfBlock);
                                            }
                                            else
                                            {
                                                if (groutEnvelope != null) groutEnvelope.Translate(cxCurr, 0, yPos - halfBlock);
                                            }
                                        }
                                        else
                                        {
                                            // Left edge (halfblock or full-width run)
                                            double t = lCurr - FaceShellT - WebT - earL;
                                            // Core grout for other structures. t is the unit
                                            // length less one face shell, one web and `earL`, and
                                            // `BlockW` - 2*`FaceShellT` is the gap between the two
                                            // face shells (`BlockW` 7.625 and `FaceShellT` 1.25
                                            // give 5.125). The region is extruded to full unit
                                            // height and shifted `FaceShellT` in y to start behind
                                            // the front shell; the using disposes only the region.
                                            using (Region coreRegion = CreateLeftHalfCoreGroutSafe(t, BlockW - (2.0 * FaceShellT), cornerR))
                                            {
                                                groutEnvelope = coreRegion.ExtrudeAsSolid(BlockH, deviation);
                                                groutEnvelope.Translate(cxCurr, FaceShellT, yPos - halfBlock);
                                            }
                                        }
                                    }
                                    else if (structureValue == 3)
                                    {
                                        // Right-edge half block
                                        groutEnvelope = CreateOpenEndRigthHalfGroutMesh(k, extTop, lCurr, extBottom);
                                        // Closed structure-3 half units take the open-end
                                        // right-half grout at the course bottom.
                                        if (groutEnvelope != null)
                                            groutEnvelope.Translate(cxCurr, 0, yPos - halfBlock);
                                    }
                                    else
                                    {
                                        // Regular centered half-block on wall (full-width run at right edge)
                                        if (unitFormValue == 1)
                                        {
                                            if (groutEnvelope != null) RemoveEntityFromViewport(groutEnvelope);
                                            double t = lCurr - FaceShellT - WebT - earL;
                                            // Same core construction as the left edge but with the
                                            // right-half core, and with its base placed at the top
                                            // face `yPos` + `BlockH`/2 instead of the course
                                            // bottom.
                                            using (Region coreRegion = CreateRightHalfCoreGroutSafe(t, BlockW - (2.0 * FaceShellT), cornerR))
                                            {
                                                groutEnvelope = coreRegion.ExtrudeAsSolid(BlockH, deviation);
                                                groutEnvelope.Translate(cxCurr, FaceShellT, yPos + halfBlock);
                                            }
                                        }
                                        else
                                        {
                                            // Any other unit form leaves the grout from no
                                            // creator, so nothing is added for it below.
                                            if (groutEnvelope != null) groutEnvelope.Translate(cxCurr, 0, yPos - halfBlock);
                                        }
                                    }
                                }

                                // ---------- Add mesh to block ----------
                                if (groutEnvelope != null)
                                {
                                    // Half-unit grout is flagged as top course when k equals
                                    // `topRowIndex`, the same test used for all grout inside the
                                    // course loop.
                                    groutEnvelope.LineTypeName = "grout";
                                    groutEnvelope.Selectable = false;
                                    groutEnvelope.ColorMethod = colorMethodType.byLayer;
                                    groutEnvelope.Color = Color.DarkGray;
                                    BlockTrimAndAdd(Selectedmasonry, groutEnvelope, k == topRowIndex);
                                }

                                // ---------- Extra open-end special cases (only if original half and not at left edge) ----------
                                if ((structureValue == 3) && (unitFormValue == 2) && !isOriginalHalfAtLeftEdge)
                                {
                                    // Structure-3 open-end half units get an additional corner
                                    // grout piece at the course bottom; the using disposes it
                                    // after `BlockTrimAndAdd` has been called with it.
                                    using (Solid cornerGrout = CreateOpenEndGroutMeshForRightCornerBlock())
                                    {
                                        if (cornerGrout != null)
                                        {
                                            cornerGrout.Translate(cxCurr, 0, yPos - halfBlock);
                                            cornerGrout.LineTypeName = "grout";
                                            cornerGrout.Selectable = false;
                                            cornerGrout.ColorMethod = colorMethodType.byLayer;
                                            cornerGrout.Color = Color.DarkGray;
                                            BlockTrimAndAdd(Selectedmasonry, cornerGrout, k == topRowIndex);
                                        }
                                    }
                                }

                                if ((structureValue == 2 && unitFormValue == 2) && isOriginalHalfAtLeftEdge)
                                {
                                    // Structure-2 open-end left-edge half units get the matching
                                    // left-corner grout piece, placed at cx on the course bottom.
                                    Solid end = CreateOpenEndGroutMeshForLeftCornerBlock();
                                    if (end != null)
                                    {
                                        end.Translate(cxCurr, 0, yPos - halfBlock);
                                        end.LineTypeName = "grout";
                                        end.Selectable = false;
                                        end.ColorMethod = colorMethodType.byLayer;
                                        end.Color = Color.DarkGray;
                                        BlockTrimAndAdd(Selectedmasonry, end, k == topRowIndex);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Left and Right edge block creation
                            if (idx == 0 && Selectedmasonry == 2)
                            {
                                // The first interval of a structure-2 course is its left end: form
                                // 2 uses the left corner unit and other forms the running-left
                                // unit, placed at cx with its bottom on the course bottom.
                                envelope = _valuesTo3D.SelectedMasonryUnitForm.Value == 2
                                    ? CreateLeftCornerBlock(BlockH, l, false)
                                    : CreateRunningLeftBlock(BlockH, l);
                                {
                                    if (envelope != null)
                                    {
                                        if (!offset)
                                        {
                                            if (envelope != null) envelope.Translate(cx, 0, yPos - BlockH / 2.0);
                                        }
                                        else
                                        {
                                            if (envelope != null) envelope.Translate(cx, 0, yPos - BlockH / 2.0);
                                        }
                                    }
                                }
                            }
                            else if (idx == intervals.Count - 1 && Selectedmasonry == 3)
                            {
                                // The last interval of a structure-3 course is its right end,
                                // built from the right corner unit for form 2 or the running-right
                                // unit otherwise.
                                envelope = _valuesTo3D.SelectedMasonryUnitForm.Value == 2
                                    ? CreateCornerRightBlock(BlockH, l, true)
                                    : CreateRunningRightBlock(BlockH, l);

                                {
                                    if (envelope != null)
                                    {
                                        if (!offset)
                                        {
                                            if (envelope != null) envelope.Translate((Selectedmasonry == 1) ? cx - l / 2 : cx, 0, yPos - BlockH / 2.0);
                                        }
                                        else
                                        {
                                            if (envelope != null) envelope.Translate(cx, 0, yPos - BlockH / 2.0);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Normal full block not at edge
                                if (_valuesTo3D.SelectedMasonryUnitForm.Value == 1)
                                {
                                    // All other full units: form 1 gives a structure block and
                                    // other forms an open-both-ends block. In non-offset courses
                                    // structure 1 treats cx as the unit centre and subtracts l/2,
                                    // so cx 16 with l 15.625 puts the left end at 8.1875.
                                    envelope = CreateStructureBlock(4, BlockH, l);
                                    {
                                        if (envelope != null)
                                        {
                                            if (!offset)
                                            {
                                                if (envelope != null) envelope.Translate((Selectedmasonry == 1) ? cx - l / 2 : cx, 0, yPos - BlockH / 2.0);
                                            }
                                            else
                                            {
                                                if (envelope != null) envelope.Translate(cx, 0, yPos - BlockH / 2.0);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    envelope = CreateOpenBothEndsBlock(BlockH, l);
                                    {
                                        if (envelope != null)
                                        {
                                            if (!offset)
                                            {
                                                if (envelope != null) envelope.Translate((Selectedmasonry == 1) ? cx - l / 2 : cx, 0, yPos - BlockH / 2.0);
                                            }
                                            else
                                            {
                                                if (envelope != null) envelope.Translate(cx, 0, yPos - BlockH / 2.0);
                                            }
                                        }
                                    }
                                }
                            }

                            // Form-1 grout is built per full unit and positioned with the same cx
                            // and l as the unit itself.
                            if (selections.IsMasonryGrouting && _valuesTo3D.SelectedMasonryUnitForm.Value == 1)
                            {
                                if (!originalIsHalf)
                                {
                                    // The structure-2 left-end unit and the structure-3 right-end
                                    // unit use `CreateFullBondLeftAndRightGrout` with `WebT`, 3
                                    // and the course data; every other unit uses
                                    // `CreateFullGroutMeshes` with its course index and 4.
                                    List<Solid> groutMeshes =
                                        ((Selectedmasonry == 2 && idx == 0) || (Selectedmasonry == 3 && idx == intervals.Count - 1))
                                            ? CreateFullBondLeftAndRightGrout(WebT, 3, l, extBottom, extTop, k)
                                            : CreateFullGroutMeshes(k, extTop, extBottom, 4, false);
                                    if (groutMeshes != null)
                                    {
                                        for (int i = 0; i < groutMeshes.Count; i++)
                                        {
                                            // Non-offset courses place each mesh at the unit's x
                                            // (cx, or cx - l/2 for structure 1) on the course
                                            // bottom. The exception is the last mesh of a
                                            // structure-1 course's final unit, which goes to the
                                            // top face `yPos` + `BlockH`/2.
                                            if (!offset)
                                            {
                                                if (i == 0 && groutMeshes.Count == 3 && idx == 0)  // Temporary becz of its unit pattern always octa
                                                {
                                                    if (_valuesTo3D.SelectedMasonryStructure.Value == 2)  // for Left running
                                                        groutMeshes[i].Translate((Selectedmasonry == 1) ? cx - l / 2 : cx, 0, yPos - BlockH / 2.0);
                                                    else if (_valuesTo3D.SelectedMasonryStructure.Value == 3 && idx == intervals.Count - 1)  // for Right running
                                                        groutMeshes[i].Translate((Selectedmasonry == 1) ? cx - l / 2 : cx, 0, yPos - BlockH / 2.0);
                                                    else
                                                        groutMeshes[i].Translate((Selectedmasonry == 1) ? cx - l / 2 : cx, 0, yPos - BlockH / 2.0);
                                                }
                                                else
                                                {

                                                    if (_valuesTo3D.SelectedMasonryStructure.Value == 2 && i == 1 && idx == 0)
                                                        groutMeshes[i].Translate((Selectedmasonry == 1) ? cx - l / 2 : cx, 0, yPos - BlockH / 2.0);

                                                    else if (idx == intervals.Count - 1 && _valuesTo3D.SelectedMasonryStructure.Value == 2 && i == groutMeshes.Count - 1)
                                                    {
                                                        if (extRight > 0) groutMeshes[i].Translate((Selectedmasonry == 1) ? cx - l / 2 : cx, 0, yPos - BlockH / 2.0);
                                                        else if (extLeft == 0 && extRight == 0) groutMeshes[i].Translate((Selectedmasonry == 1) ? cx - l / 2 : cx, 0, yPos - BlockH / 2.0);
                                                        else if (extRight == 0) groutMeshes[i].Translate((Selectedmasonry == 1) ? cx - l / 2 : cx, 0, yPos - BlockH / 2.0);
                                                        else groutMeshes[i].Translate((Selectedmasonry == 1) ? cx - l / 2 : cx, 0, yPos - BlockH / 2.0);

                                                    }
                                                    else if (idx == intervals.Count - 1 && _valuesTo3D.SelectedMasonryStructure.Value == 1 && i == groutMeshes.Count - 1)  // for FullWall since it has extra grout
                                                        groutMeshes[i].Translate((Selectedmasonry == 1) ? cx - l / 2 : cx, 0, yPos + BlockH / 2.0);

                                                    else if (idx == intervals.Count - 1 && _valuesTo3D.SelectedMasonryStructure.Value == 3)  // for for Right runnning 
                                                    {
                                                        if (i == 0)
                                                            groutMeshes[i].Translate((Selectedmasonry == 1) ? cx - l / 2 : cx, 0, yPos - BlockH / 2.0);
                                                        else
                                                            groutMeshes[i].Translate((Selectedmasonry == 1) ? cx - l / 2 : cx, 0, yPos - BlockH / 2.0);
                                                    }
                                                    else if (_valuesTo3D.SelectedMasonryStructure.Value == 2 && i == 0 && idx == 0)
                                                        groutMeshes[i].Translate(cx, 0, yPos - BlockH / 2.0);
                                                    else
                                                        groutMeshes[i].Translate((Selectedmasonry == 1) ? cx - l / 2 : cx, 0, yPos - BlockH / 2.0);
                                                }
                                            }
                                            else
                                            {
                                                // Offset courses always use cx as given, even under
                                                // structure 1, matching how the offset-course units
                                                // themselves were placed.
                                                groutMeshes[i].Translate(cx, 0, yPos - BlockH / 2.0);
                                            }

                                            groutMeshes[i].ColorMethod = colorMethodType.byLayer;
                                            groutMeshes[i].Color = Color.DarkGray;
                                            groutMeshes[i].Selectable = false;
                                            groutMeshes[i].LineTypeName = "grout";

                                            // The same top-course test as for half-unit grout: k
                                            // compared with `topRowIndex`.
                                            BlockTrimAndAdd(Selectedmasonry, groutMeshes[i], k == topRowIndex);
                                        }
                                    }
                                }
                            }
                            else if (selections.IsMasonryGrouting && _valuesTo3D.SelectedMasonryUnitForm.Value == 2)
                            {
                                if (!originalIsHalf)
                                {

                                    // For full-height open end (not half block)
                                    // This is safe because full-height open-end grouting does not dead-end into another web
                                    List<Solid> groutMeshes = ((Selectedmasonry == 2 && idx == 0) || (Selectedmasonry == 3 && idx == intervals.Count - 1))
                                                            ? CreateOpenEndLeftAndRightGrout(WebT, 2, l, extTop, extBottom, k, extLeft, extRight, false)
                                                            : CreateOpenEndGroutMeshes(k, extTop, extBottom, 2, false);

                                    // Form-2 grout for full units. The structure-2 left-end and
                                    // structure-3 right-end units use
                                    // `CreateOpenEndLeftAndRightGrout`, which also receives
                                    // `extLeft` and `extRight`; all other units use
                                    // `CreateOpenEndGroutMeshes` with their course index and 2.
                                    for (int i = 0; i < groutMeshes.Count; i++)
                                    {
                                        // Non-offset courses: mesh 0, where it is moved, goes to
                                        // the unit's x on the course bottom. Later meshes go to
                                        // the top face `yPos` + `BlockH`/2, except the last mesh
                                        // of a structure-3 course's final unit, which stays on the
                                        // bottom.
                                        if (!offset)
                                        {
                                            if (i == 0)
                                            {
                                                if (extLeft == 0 && extRight == 0)
                                                {
                                                    if (idx == intervals.Count - 1)
                                                    {
                                                        if (_valuesTo3D.SelectedMasonryStructure.Value == 3)
                                                            groutMeshes[i].Translate((Selectedmasonry == 1) ? cx - l / 2 : cx, 0, yPos - BlockH / 2.0);
                                                        else if (_valuesTo3D.SelectedMasonryStructure.Value == 1)
                                                            groutMeshes[i].Translate((Selectedmasonry == 1) ? cx - l / 2 : cx, 0, yPos - BlockH / 2.0);
                                                        else if (_valuesTo3D.SelectedMasonryStructure.Value == 2)
                                                            groutMeshes[i].Translate((Selectedmasonry == 1) ? cx - l / 2 : cx, 0, yPos - BlockH / 2.0);
                                                    }
                                                }
                                                else
                                                {
                                                    if (idx == intervals.Count - 1) // Last
                                                    {
                                                        if (_valuesTo3D.SelectedMasonryStructure.Value == 3)
                                                            groutMeshes[i].Translate((Selectedmasonry == 1) ? cx - l / 2 : cx, 0, yPos - BlockH / 2.0);
                                                        else if ((_valuesTo3D.SelectedMasonryStructure.Value == 1) || (_valuesTo3D.SelectedMasonryStructure.Value == 2))
                                                            groutMeshes[i].Translate((Selectedmasonry == 1) ? cx - l / 2 : cx, 0, yPos - BlockH / 2.0);
                                                    }
                                                    else if (idx == 0 && _valuesTo3D.SelectedMasonryStructure.Value == 2)
                                                    {
                                                        groutMeshes[i].Translate((Selectedmasonry == 1) ? cx - l / 2 : cx, 0, yPos - BlockH / 2.0);
                                                    }

                                                    else
                                                    {
                                                        if (idx == 0 && (_valuesTo3D.SelectedMasonryStructure.Value == 1 || _valuesTo3D.SelectedMasonryStructure.Value == 3))
                                                            groutMeshes[i].Translate((Selectedmasonry == 1) ? cx - l / 2 : cx, 0, yPos - BlockH / 2.0);
                                                        else
                                                            groutMeshes[i].Translate((Selectedmasonry == 1) ? cx - l / 2 : cx, 0, yPos - BlockH / 2.0);
                                                    }
                                                }
                                            }
                                            else if (i == groutMeshes.Count - 1 && _valuesTo3D.SelectedMasonryStructure.Value != 1)
                                            {
                                                // The structure-2 left-end unit's last mesh is
                                                // placed through `PlaceGroutMeshAtCourse` at the top
                                                // face, rather than through a plain `Translate`.
                                                if (_valuesTo3D.SelectedMasonryStructure.Value == 2 && idx == 0)
                                                    PlaceGroutMeshAtCourse(groutMeshes[i], (Selectedmasonry == 1) ? cx - l / 2 : cx, 0, yPos + BlockH / 2.0);
                                                else if (i == groutMeshes.Count - 1 && idx == intervals.Count - 1 && _valuesTo3D.SelectedMasonryStructure.Value == 3)
                                                {
                                                    groutMeshes[i].Translate((Selectedmasonry == 1) ? cx - l / 2 : cx, 0, yPos - BlockH / 2.0);
                                                }
                                                else if (_valuesTo3D.SelectedMasonryStructure.Value == 2 && i == 1 && idx == 0)
                                                    groutMeshes[i].Translate((Selectedmasonry == 1) ? cx - l / 2 : cx, 0, yPos + BlockH / 2.0);
                                                else
                                                    groutMeshes[i].Translate((Selectedmasonry == 1) ? cx - l / 2 : cx, 0, yPos + BlockH / 2.0);
                                            }
                                            else if (_valuesTo3D.SelectedMasonryStructure.Value == 2 && i == 1 && idx == 0)
                                                groutMeshes[i].Translate((Selectedmasonry == 1) ? cx - l / 2 : cx, 0, yPos + BlockH / 2.0);
                                            else
                                                groutMeshes[i].Translate((Selectedmasonry == 1) ? cx - l / 2 : cx, 0, yPos + BlockH / 2.0);
                                        }
                                        else
                                        {
                                            // Offset courses: mesh 0 and any middle meshes go to
                                            // the course bottom and the last mesh to the top face,
                                            // with cx as given except where structure 1 applies
                                            // the l/2 shift.
                                            if (i == 0)
                                            {
                                                if (_valuesTo3D.SelectedMasonryStructure.Value == 3) // Right Open end 
                                                    groutMeshes[i].Translate(cx, 0, yPos - BlockH / 2.0);
                                                else if (idx == intervals.Count - 1)
                                                {
                                                    if (_valuesTo3D.SelectedMasonryStructure.Value == 3)
                                                        groutMeshes[i].Translate((Selectedmasonry == 1) ? cx - l / 2 : cx, 0, yPos - BlockH / 2.0);

                                                    else if ((_valuesTo3D.SelectedMasonryStructure.Value == 1) || (_valuesTo3D.SelectedMasonryStructure.Value == 2))
                                                        groutMeshes[i].Translate((Selectedmasonry == 1) ? cx - l / 2 : cx, 0, yPos - BlockH / 2.0);
                                                }
                                                else
                                                    groutMeshes[i].Translate(cx, 0, yPos - BlockH / 2.0);
                                            }
                                            else if (i == groutMeshes.Count - 1)
                                            {
                                                groutMeshes[i].Translate(cx, 0, yPos + BlockH / 2.0);
                                            }
                                            else
                                            {
                                                groutMeshes[i].Translate((Selectedmasonry == 1) ? cx - l / 2 : cx, 0, yPos - BlockH / 2.0);
                                            }
                                        }
                                        groutMeshes[i].ColorMethod = colorMethodType.byLayer;
                                        groutMeshes[i].Color = Color.DarkGray;
                                        groutMeshes[i].Selectable = false;
                                        groutMeshes[i].LineTypeName = "grout";

                                        // Flagged as top course when k equals `topRowIndex`, like
                                        // the other grout in the course loop.
                                        BlockTrimAndAdd(Selectedmasonry, groutMeshes[i], k == topRowIndex);
                                    }
                                }
                            }
                        }

                        // Trim height & add to wallBlock. The unit is disposed only after its
                        // trimmed copies have been taken.
                        using (envelope)
                        {
                            // A null envelope is passed on as well, and the using does not call
                            // `Dispose` on a null reference.
                            BlockTrimAndAddWithBedJoint(Selectedmasonry, envelope, candidateJoints, wallBlocks);
                        }
                    }
                }

                // Create bed joints for all blocks
                List<Solid> bedJoints = CreateBedJointsFromCandidates(Selectedmasonry, candidateJoints, wallBlocks);

                // Add front and back mortar joints, and then the deduplicated bed joints.
                AddFrontBackJointsAndBedJoints(Selectedmasonry, wallBlocks, bedJoints);

                // master wall block
                ViewportLayout_CMUWall.Blocks.Add(wallBlock);

                // Center the block - used for visualization
                wallRef = new BlockReference(0, 0, 0, wallName, 0);
                // The reference sits at the origin, so the block appears exactly where it was
                // built, with the center anchor on x 0; like the grout pieces, it is not
                // selectable.
                wallRef.Selectable = false;
                ViewportLayout_CMUWall.Entities.Add(wallRef);
                // The grid becomes an XY plane at the lowest z of the reference's bounding box, so
                // it lies under the bottom of the wall.
                ViewportLayout_CMUWall.ActiveViewport.Grid.Plane = new Plane(new devDept.Geometry.Point3D(0, 0, wallRef.BoxMin.Z), Vector3D.AxisX, Vector3D.AxisY);
                // Asks the viewport to redraw now that the old references are gone and the new one
                // has been added.
                ViewportLayout_CMUWall.Invalidate();

            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so callers never see a build failure.
                applicationLogger.ErrorAsync("BasePlate Editor : Exception in function BuildCenteredMasonryWall : ", ex);
            }
            // Runs whether or not the build succeeded, so the business object receives whatever
            // `JointCoordinates` holds at that point, which may cover only the courses laid before
            // a failure.
            try
            {
                // Skipped when there is no instance or no business object.
                if(MasonryCMUWall.Instance?._CMUWallBusinessObject != null)
                {
                    MasonryCMUWall.Instance._CMUWallBusinessObject.JointCoordinates = JointCoordinates;
                }
            }
            catch( Exception ex )
            {
                // A failure here is only logged, like a failure of the build itself.
                applicationLogger.ErrorAsync("BuildCenteredMasonryWall : Failed to assign JointCoordinates : ", ex);
            }
        }


        #endregion
    }
}
