/*
 * Builds mortar-joint geometry for the CMU wall model and records joint positions per course.
 * Block solids are reduced to axis-aligned envelope specs clamped to the wall bounds, and those
 * specs give the wall's real bottom and top. Bed joints are then cut from copies of candidate
 * blocks, and head-joint fillers are placed in narrow gaps between neighbouring blocks of a
 * course. The fillers take the bed joints as input, so the bed joints must be built first. Every
 * geometric method shares one tolerance taken from deviation and ScaleFactor, and logs errors
 * instead of throwing them, returning whatever it has built so far.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Runtime;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using DevExpress.XtraPrinting;
using RestSharp;

using UnitsNet;

using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.Models;
using JointCoordinates = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.JointCoordinates;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Enums;

using devDept;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;

using DevExpress.Xpf.Docking;
using DALRONO.TORMEREX.UIPresentation.UserControls.Modeling.PIR_VisualModel.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.ViewModel;
using System.Windows.Controls.Primitives;
using DevExpress.Xpf.Grid;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    /// <summary>
    /// Interaction logic for CMUWall_Layout.xaml
    /// </summary>
    public partial class CMUWall_Layout : UserControl
    {
        /// <summary>
        /// Static, so one lock object is shared by every instance of the control.
        /// </summary>
        public static readonly object LockObject = new object();

        private readonly partial struct EdgeCminState
        {
            private const double MatchTolerance = 0.001;

            private readonly bool _cxMinusInvalid;
            private readonly bool _cxPlusInvalid;
            private readonly bool _cyMinusInvalid;
            private readonly bool _cyPlusInvalid;
            private readonly double _cxMinusExtreme;
            private readonly double _cxPlusExtreme;
            private readonly double _cyMinusExtreme;
            private readonly double _cyPlusExtreme;
            private readonly int _fixtureLocationValue;

            /// <summary>
            /// Captures, once, which edge distance checks reported an error and the extreme anchor
            /// coordinates on the two in-plane axes that the fixture location selects.
            /// </summary>
            public EdgeCminState(
                List<string> errorKeys,
                List<AnchorPoint> anchorPointLst,
                int fixtureLocationValue)
            {
                _fixtureLocationValue = fixtureLocationValue;

                // A null errorKeys list leaves all four flags false; each flag is set by an exact
                // match on its message key.
                _cxMinusInvalid = errorKeys != null && errorKeys.Contains("EdgeCxMinusCminErrorMessage");
                _cxPlusInvalid = errorKeys != null && errorKeys.Contains("EdgeCxPlusCminErrorMessage");
                _cyMinusInvalid = errorKeys != null && errorKeys.Contains("EdgeCyMinusCminErrorMessage");
                _cyPlusInvalid = errorKeys != null && errorKeys.Contains("EdgeCyPlusCminErrorMessage");

                // All four extremes stay 0 when the anchor list is null or empty, or when the
                // fixture location is not 1, 2 or 3.
                _cxMinusExtreme = _cxPlusExtreme = _cyMinusExtreme = _cyPlusExtreme = 0;

                if (anchorPointLst is not null && anchorPointLst.Count > 0)
                {
                    // The fixture location chooses which pair of world axes play the roles of x
                    // and y: 1 uses X and Z, 2 uses X and Y, 3 uses Y and Z.
                    switch (_fixtureLocationValue)
                    {
                        case 1:
                            _cxMinusExtreme = anchorPointLst.Min(static t => t.X);
                            _cxPlusExtreme = anchorPointLst.Max(static t => t.X);
                            _cyMinusExtreme = anchorPointLst.Min(static t => t.Z);
                            _cyPlusExtreme = anchorPointLst.Max(static t => t.Z);
                            break;

                        case 2:
                            _cxMinusExtreme = anchorPointLst.Min(static t => t.X);
                            _cxPlusExtreme = anchorPointLst.Max(static t => t.X);
                            _cyMinusExtreme = anchorPointLst.Min(static t => t.Y);
                            _cyPlusExtreme = anchorPointLst.Max(static t => t.Y);
                            break;

                        case 3:
                            _cxMinusExtreme = anchorPointLst.Min(static t => t.Y);
                            _cxPlusExtreme = anchorPointLst.Max(static t => t.Y);
                            _cyMinusExtreme = anchorPointLst.Min(static t => t.Z);
                            _cyPlusExtreme = anchorPointLst.Max(static t => t.Z);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// The four accessors give the edges of a spec's rectangle in the X-Z plane of the wall; Y
        /// is not used.
        /// </summary>
        private static double GetBlockEnvelopeSpecLeftX(BlockEnvelopeSpec s)
        {
            return s.X;
        }

        private static double GetBlockEnvelopeSpecRightX(BlockEnvelopeSpec s)
        {
            return s.X + s.SizeX;
        }

        private static double GetBlockEnvelopeSpecBottomZ(BlockEnvelopeSpec s)
        {
            return s.Z;
        }

        private static double GetBlockEnvelopeSpecTopZ(BlockEnvelopeSpec s)
        {
            return s.Z + s.SizeZ;
        }

        double GetActualWallMinZ(List<BlockEnvelopeSpec> blockEnvelopeSpecs)
        {
            // Null specs are skipped. As with Enumerable.Min on doubles, this throws when no
            // non-null spec is left. It returns the same value as GetActualWallBottomZ.
            return blockEnvelopeSpecs.Where(static x => x != null).Min(static x => x.Z);
        }

        double GetActualWallTopZ(List<BlockEnvelopeSpec> blockEnvelopeSpecs)
        {
            // The wall top is the highest spec top, not a configured height. For example, specs
            // ending at 390 and 400 give 400.
            return blockEnvelopeSpecs.Where(static x => x != null).Max(static x => x.Z + x.SizeZ);
        }

        double GetActualWallBottomZ(List<BlockEnvelopeSpec> blockEnvelopeSpecs)
        {
            return blockEnvelopeSpecs.Where(static x => x != null).Min(static x => x.Z);
        }

        /// <summary>
        /// A spec takes part in the head-joint fillers when it has width and height and reaches above
        /// the wall's bottom edge.
        /// </summary>
        private bool IsSpecForOpenEndFreeHeadJointFiller(BlockEnvelopeSpec s, double wallBottomZ)
        {
            // For example, deviation 0.01 and ScaleFactor 1 give eps = max(0.01, 0.0001) = 0.01.
            double eps = Math.Max(deviation, 0.0001 * ScaleFactor);
            // The spec's top must clear the wall bottom by more than eps, so slivers that lie at
            // the bottom edge give no filler.
            return s != null && s.SizeX > eps && s.SizeZ > eps && GetBlockEnvelopeSpecTopZ(s) > wallBottomZ + eps;
        }

        /// <summary>
        /// The course a block bottom lies in, counted from the wall bottom in steps of spacingZ and
        /// rounded to the nearest course; 0 when spacingZ is not positive.
        /// </summary>
        private static double BuildSlotZKey(double wallBottomZ, double bottomZ, double spacingZ)
        {
            // Math.Round rounds halves to even here. With a wall bottom of 0 and spacingZ 200, a
            // bottom at 405 gives 2.025, which becomes course 2, while exactly 500 gives 2.5,
            // which also becomes 2.
            return spacingZ > 0 ? Math.Round((bottomZ - wallBottomZ) / spacingZ) : 0;
        }

        /// <summary>
        /// Turns each candidate block into a bed joint JointH thick sitting on top of it, trims
        /// that joint to the wall envelope, and returns only the valid pieces.
        /// </summary>
        private List<Solid> CreateBedJointsFromCandidates(
    int structure,
    List<BedJointCandidate> candidates,
    List<BlockEnvelopeSpec> blockEnvelopeSpecs)
        {
            List<Solid> bedJointSolids = new List<Solid>();

            try
            {
                // Without specs the wall bounds cannot be known, so an empty list is returned.
                if (candidates == null || candidates.Count == 0 || blockEnvelopeSpecs == null || blockEnvelopeSpecs.Count == 0)
                {
                    return bedJointSolids;
                }

                double eps = Math.Max(deviation, 0.0001 * ScaleFactor);
                // Both bounds are computed once from the specs and reused for every candidate.
                double actualWallTopZ = GetActualWallTopZ(blockEnvelopeSpecs);
                double actualWallBottomZ = GetActualWallBottomZ(blockEnvelopeSpecs);

                foreach (BedJointCandidate candidate in candidates)
                {
                    if (candidate?.BlockCopy == null)
                    {
                        continue;
                    }

                    Solid blockCopy = candidate.BlockCopy;

                    // The block's own bounding box decides the joint placement, not the spec that
                    // belongs to it.
                    double originalBlockTopZ = blockCopy.BoxMax.Z;
                    double originalBlockBottomZ = blockCopy.BoxMin.Z;

                    // Bed joint must be created only for blocks that actually have height.
                    if (originalBlockTopZ - originalBlockBottomZ <= eps)
                    {
                        continue;
                    }

                    // No bed joint at the top edge of wall.
                    if (originalBlockTopZ >= actualWallTopZ - eps)
                    {
                        continue;
                    }

                    // Skip blocks that end at or below the bottom edge of wall.
                    if (originalBlockTopZ <= actualWallBottomZ + eps)
                    {
                        continue;
                    }

                    Solid bedJointSolid = blockCopy.Clone() as Solid;

                    if (bedJointSolid == null)
                    {
                        continue;
                    }

                    // Skip when the joint would extend above the top edge of wall.
                    if (originalBlockTopZ + JointH > actualWallTopZ + eps)
                    {
                        bedJointSolid.Dispose();
                        continue;
                    }

                    // Reduce the clone to the joint thickness.
                    CompressSolidToZThicknessAtBottom(bedJointSolid, JointH);

                    // Move it up so it starts exactly where the block ended.
                    bedJointSolid.Translate(
                        0,
                        0,
                        originalBlockTopZ - bedJointSolid.BoxMin.Z);

                    bedJointSolid.ColorMethod = colorMethodType.byEntity;
                    bedJointSolid.Color = System.Drawing.Color.DarkGray;
                    bedJointSolid.LineTypeName = "wall";
                    bedJointSolid.Selectable = false;

                    // Only the parts returned here are kept. The untrimmed clone is disposed
                    // immediately after.
                    List<Solid> validParts =
                        TrimBedJointToActualWallBounds(structure, bedJointSolid, blockEnvelopeSpecs);

                    bedJointSolid.Dispose();
                    bedJointSolid = null;

                    foreach (Solid validPart in validParts)
                    {
                        if (validPart == null)
                        {
                            continue;
                        }

                        // Parts with a degenerate box after trimming are dropped.
                        if (!IsSolidBoxValid(validPart))
                        {
                            continue;
                        }

                        bedJointSolids.Add(validPart);
                    }
                }
            }
            catch (EyeshotException ex)
            {
                _ = applicationLogger.ErrorAsync(
                    "Eyeshot : CMUWall - Error in function CreateBedJointsFromCandidates(): ",
                    ex,
                    null);
            }
            catch (Exception ex)
            {
                _ = applicationLogger.ErrorAsync(
                    "CMUWall - Error in function CreateBedJointsFromCandidates(): ",
                    ex,
                    null);
            }

            return bedJointSolids;
        }

        /// <summary>
        /// Adds an envelope spec for the block's part inside the wall rectangle, using only its X
        /// and Z extent.
        /// </summary>
        private void AddClampedBlockEnvelopeSpecFromSolid(
            List<BlockEnvelopeSpec> specs,
            int structure,
            Solid block)
        {
            try
            {
                if (specs == null || block == null)
                {
                    return;
                }

                GetWallBounds(
                    structure,
                    out double wallMinX,
                    out double wallMaxX,
                    out double wallMinZ,
                    out double wallMaxZ);

                double eps = Math.Max(deviation, 0.0001 * ScaleFactor);

                // Example: a block spanning X 90 to 130 in a wall from 0 to 100 becomes a spec at
                // X 90 with SizeX 10.
                double clampedMinX = Math.Max(block.BoxMin.X, wallMinX);
                double clampedMaxX = Math.Min(block.BoxMax.X, wallMaxX);
                double clampedMinZ = Math.Max(block.BoxMin.Z, wallMinZ);
                double clampedMaxZ = Math.Min(block.BoxMax.Z, wallMaxZ);

                double sizeX = clampedMaxX - clampedMinX;
                double sizeZ = clampedMaxZ - clampedMinZ;

                // Skip blocks that lie outside the wall bounds.
                if (sizeX <= eps || sizeZ <= eps)
                {
                    return;
                }

                // Y is set to 0 and the depth to BlockW, whatever the block's own Y extent is.
                specs.Add(new BlockEnvelopeSpec
                {
                    X = clampedMinX,
                    Y = 0,
                    Z = clampedMinZ,
                    SizeX = sizeX,
                    SizeY = BlockW,
                    SizeZ = sizeZ
                });
            }
            catch (EyeshotException ex)
            {
                _ = applicationLogger.ErrorAsync(
                    "Eyeshot : CMUWall - Error in function AddClampedBlockEnvelopeSpecFromSolid(): ",
                    ex,
                    null);
            }
            catch (Exception ex)
            {
                _ = applicationLogger.ErrorAsync(
                    "CMUWall - Error in function AddClampedBlockEnvelopeSpecFromSolid(): ",
                    ex,
                    null);
            }
        }

        /// <summary>
        /// Replaces a block with a plain box the size of its bounding box and with its color and
        /// line type; null means the block was null, flat on some axis, or failed.
        /// </summary>
        private Solid CreateBlockBoxForOpenEndBlock(Solid block)
        {
            try
            {
                if (block == null)
                {
                    return null;
                }

                double eps = Math.Max(deviation, 0.0001 * ScaleFactor);

                double minX = block.BoxMin.X;
                double minY = block.BoxMin.Y;
                double minZ = block.BoxMin.Z;

                double maxX = block.BoxMax.X;
                double maxY = block.BoxMax.Y;
                double maxZ = block.BoxMax.Z;

                double sizeX = maxX - minX;
                double sizeY = maxY - minY;
                double sizeZ = maxZ - minZ;

                if (sizeX <= eps || sizeY <= eps || sizeZ <= eps)
                {
                    return null;
                }

                // CreateBox builds the box from the origin, so it is moved to the block's minimum
                // corner.
                Solid blockBox = Solid.CreateBox(sizeX, sizeY, sizeZ);
                blockBox.Translate(minX, minY, minZ);

                blockBox.ColorMethod = colorMethodType.byEntity;
                blockBox.Color = block.Color;
                blockBox.LineTypeName = block.LineTypeName;
                blockBox.Selectable = false;

                return blockBox;
            }
            catch (EyeshotException ex)
            {
                _ = applicationLogger.ErrorAsync(
                    "Eyeshot : CMUWall - Error in function CreateBlockBoxForOpenEndBlock(): ",
                    ex,
                    null);
            }
            catch (Exception ex)
            {
                _ = applicationLogger.ErrorAsync(
                    "CMUWall - Error in function CreateBlockBoxForOpenEndBlock(): ",
                    ex,
                    null);
            }

            return null;
        }

        /// <summary>
        /// Tests whether a block overlaps the wall's height band by more than eps, so it can become
        /// a bed-joint candidate.
        /// </summary>
        private bool IsBlockEligibleForBedJointCandidate(
    Solid block,
    List<BlockEnvelopeSpec> blockEnvelopeSpecs)
        {
            if (block == null)
            {
                return false;
            }

            // With no specs the block is disposed before false is returned, so the caller must not
            // use it afterwards. The other false results leave it alive.
            if (blockEnvelopeSpecs == null || blockEnvelopeSpecs.Count == 0)
            {
                block.Dispose();
                return false;
            }

            double eps = Math.Max(deviation, 0.0001 * ScaleFactor);

            // This throws when every spec is null, because no try block surrounds it.
            double actualWallBottomZ = GetActualWallBottomZ(blockEnvelopeSpecs);
            double actualWallTopZ = GetActualWallTopZ(blockEnvelopeSpecs);

            double blockBottomZ = block.BoxMin.Z;
            double blockTopZ = block.BoxMax.Z;

            // Reject zero-height or invalid blocks.
            if (blockTopZ - blockBottomZ <= eps)
            {
                return false;
            }

            // Reject blocks that end at or below the wall bottom edge.
            if (blockTopZ <= actualWallBottomZ + eps)
            {
                return false;
            }

            // Reject blocks that start at or above the wall top edge.
            if (blockBottomZ >= actualWallTopZ - eps)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Fills small gaps between horizontally adjacent blocks of the same course with mortar
        /// boxes, then cuts them by the bed joints.
        /// </summary>
        private List<Solid> CreateOpenEndInterBlockHeadJointFillers(
    List<BlockEnvelopeSpec> blockSpecs,
    List<Solid> bedJoints)
        {
            List<Solid> solids = new List<Solid>();

            try
            {
                if (blockSpecs == null || blockSpecs.Count == 0)
                {
                    return solids;
                }

                double eps = Math.Max(deviation, 0.0001 * ScaleFactor);

                // Vertical pitch between adjacent courses
                double spacingZ = BlockH + JointH;

                // Real wall bottom edge
                double wallBottomZ = GetActualWallBottomZ(blockSpecs);

                // Specs are grouped by their course index, so only blocks whose bottoms round to
                // the same course are compared. The index is clamped to the int range after the
                // cast to long.
                var groupsBySlot = blockSpecs
                    .Where(s => IsSpecForOpenEndFreeHeadJointFiller(s, wallBottomZ))
                    .ToList()
                    .GroupBy(s =>
                    {
                        long key = (long)BuildSlotZKey(
                            wallBottomZ,
                            GetBlockEnvelopeSpecBottomZ(s),
                            spacingZ);

                        return (int)Math.Min(int.MaxValue, Math.Max(int.MinValue, key));
                    });

                foreach (var slotGroup in groupsBySlot)
                {
                    // Sorting by left edge makes each pair of neighbours in the list adjacent
                    // along the wall.
                    List<BlockEnvelopeSpec> orderedSlotSpecs = slotGroup
                        .OrderBy(s => s.X)
                        .ToList();

                    for (int i = 0; i < orderedSlotSpecs.Count - 1; i++)
                    {
                        BlockEnvelopeSpec leftSpec = orderedSlotSpecs[i];
                        BlockEnvelopeSpec rightSpec = orderedSlotSpecs[i + 1];

                        double sx = GetBlockEnvelopeSpecRightX(leftSpec);
                        double ex = GetBlockEnvelopeSpecLeftX(rightSpec);
                        // Example: a left block at X 0 with size 390 ends at 390; a right block
                        // starting at 400 gives a gap of 10.
                        double gap = ex - sx;

                        if (gap <= eps)
                        {
                            continue;
                        }

                        // Only joint-sized gaps are filled. With JointH 10 and eps 0.01, a gap of
                        // up to 10.03 passes, while a gap of 50 is treated as a real opening and
                        // skipped. Overlaps and gaps within eps are skipped too.
                        if (gap > JointH + 3.0 * eps)
                        {
                            continue;
                        }

                        // Solid Z bounds are the overlap of the two adjacent blocks.
                        double bottomZ = Math.Max(
                            GetBlockEnvelopeSpecBottomZ(leftSpec),
                            GetBlockEnvelopeSpecBottomZ(rightSpec));

                        double topZ = Math.Min(
                            GetBlockEnvelopeSpecTopZ(leftSpec),
                            GetBlockEnvelopeSpecTopZ(rightSpec));

                        // Skip when the blocks do not overlap in Z.
                        double sz = topZ - bottomZ;

                        if (sz <= eps)
                        {
                            continue;
                        }

                        // The filler spans Y from WebT to BlockW minus WebT, leaving a face-shell
                        // thickness open on each side; a block too thin for this gets no filler.
                        double yPos = WebT;
                        double solidWidth = BlockW - 2.0 * WebT;

                        if (solidWidth <= eps)
                        {
                            continue;
                        }

                        Solid mortarBox = Solid.CreateBox(gap, solidWidth, sz);
                        mortarBox.Translate(sx, yPos, bottomZ);

                        List<Solid> inputSolids = new List<Solid>();
                        inputSolids.Add(mortarBox);

                        // Each mortar box is cut separately; only the valid, non-degenerate pieces
                        // that result are kept.
                        List<Solid> validSolids = CutHeadJointsByBedJoints(
                            inputSolids,
                            bedJoints);

                        foreach (Solid s in validSolids)
                        {
                            if (s == null)
                            {
                                continue;
                            }

                            if (!IsSolidBoxValid(s))
                            {
                                continue;
                            }

                            solids.Add(s);
                        }
                    }
                }
            }
            catch (EyeshotException ex)
            {
                _ = applicationLogger.ErrorAsync(
                    "Eyeshot : CMUWall - Error in function CreateOpenEndInterBlockHeadJointFillers(): ",
                    ex,
                    null);
            }
            catch (Exception ex)
            {
                _ = applicationLogger.ErrorAsync(
                    "CMUWall - Error in function CreateOpenEndInterBlockHeadJointFillers(): ",
                    ex,
                    null);
            }

            return solids;
        }

        /// <summary>
        /// Appends joint coordinate records for one course, given the blocks as (start X, length,
        /// flag) tuples, but only when the course lies in the allowed range.
        /// </summary>
        private void PrepareJointCenterLineCoordinates(List<(double, double, bool)> blocks, int course)
        {
            double cellH = BlockH + JointH;
            double blockL = BlockL + JointH;

            // Example: a cell height of 200 with BMYMaxDistance 1000 gives maxCourse 5, and
            // BMYMinDistance 300 gives minCourse 2. That allows courses -1 to 4, or up to 5 when
            // the fixture location is 1.
            int maxCourse = (int)Math.Ceiling(BMYMaxDistance / cellH);
            int minCourse = (int)Math.Ceiling(BMYMinDistance / cellH);
            // Math.Abs is needed because in C# -1 % 2 is -1, so negative odd courses would
            // otherwise not count as staggered.
            bool isStaggeredCourse = Math.Abs(course) % 2 == 1;
            double offset = GetBedJointVerticalOffset();
            int wallType = _valuesTo3D.SelectedMasonryStructure.Value;

            int maxCourseForMinCourseFixture = _valuesTo3D.SelectedFixtureLocation.Value == 1 ? maxCourse + 1 : maxCourse;

            if (course > -minCourse && course < maxCourseForMinCourseFixture)
            {
                // Structure 1 places its joints at a fixed pitch from the first unflagged block,
                // instead of from each block's own position.
                if (wallType == 1)
                {
                    var jointCoordinatesInstance = new JointCoordinates();

                    // Flagged blocks are left out here only; the loop for the other structures
                    // keeps them.
                    var adjustedBlocks = blocks.Where(b => !b.Item3).ToList();
                    if (adjustedBlocks.Count == 0)
                        return;


                    double fullJointOffset = (BlockL + JointH) / 2;
                    // Example: with BlockL 390 and JointH 10 on an even course, a first block at X
                    // 0 gives a first joint at -200, followed by joints at 200, 600 and so on.
                    double firstBlockX = isStaggeredCourse ? adjustedBlocks.First().Item1 - offset : adjustedBlocks.First().Item1 - fullJointOffset;
                    // Add first joint
                    jointCoordinatesInstance.LowX = firstBlockX;
                    // Example: course 2, with a cell height of 200 and BlockH 190, gives Y from
                    // 305 to 505. Z is always from -95 to 95, centred on the block.
                    jointCoordinatesInstance.MinY = course * cellH - BlockH / 2;
                    jointCoordinatesInstance.MaxY = jointCoordinatesInstance.MinY + cellH;
                    jointCoordinatesInstance.MinZ = -BlockH / 2;
                    jointCoordinatesInstance.MaxZ = BlockH / 2;
                    jointCoordinatesInstance.BlockLength = BlockL;
                    JointCoordinates.Add(jointCoordinatesInstance);

                    // One more record than there are unflagged blocks is written. Record i takes
                    // the length of block i-1, while the first record takes BlockL.
                    for (int i = 1; i <= adjustedBlocks.Count; i++)
                    {
                        var jointCoordinatesInstance1 = new JointCoordinates();
                        jointCoordinatesInstance1.LowX = firstBlockX + i * blockL;
                        jointCoordinatesInstance1.MinY = course * cellH - BlockH / 2;
                        jointCoordinatesInstance1.MaxY = jointCoordinatesInstance1.MinY + cellH;
                        jointCoordinatesInstance1.MinZ = -BlockH / 2;
                        jointCoordinatesInstance1.MaxZ = BlockH / 2;
                        jointCoordinatesInstance1.BlockLength = adjustedBlocks[i - 1].Item2;
                        JointCoordinates.Add(jointCoordinatesInstance1);
                    }
                    return;
                }

                foreach (var block in blocks)
                {
                    var jointCoordinatesInstance = new JointCoordinates();

                    // Structure 2 puts the joint half a joint past the block's right end; any
                    // other structure puts it half a joint before the block's left end.
                    jointCoordinatesInstance.LowX = wallType == 2 ? block.Item1 + block.Item2 + JointH / 2
                    : block.Item1 - JointH / 2;

                    jointCoordinatesInstance.MinY = course * cellH - BlockH / 2;
                    jointCoordinatesInstance.MaxY = jointCoordinatesInstance.MinY + cellH;
                    jointCoordinatesInstance.MinZ = -BlockH / 2;
                    jointCoordinatesInstance.MaxZ = BlockH / 2;
                    jointCoordinatesInstance.BlockLength = block.Item2;
                    JointCoordinates.Add(jointCoordinatesInstance);
                }

            }
        }
    }
}
