/*
 * Builds the mortar-joint geometry of the CMU wall 3D model, and also picks the anchor offset used
 * when placing anchors. As each block is placed, BlockTrimAndAddWithBedJoint records the block's
 * envelope spec and, when the block qualifies, a clipped copy as a bed-joint candidate.
 * AddFrontBackJointsAndBedJoints then adds a continuous bottom bed joint to the given bed joints.
 * It builds full-length joint slabs on the front and back faces, plus the end faces for single
 * open-end units, and carves out every block envelope and every bed joint. The remaining pieces
 * are restyled as mortar and added to wallBlock. Every geometric test shares one tolerance, the
 * larger of deviation and 0.0001 × ScaleFactor, so the envelope specs must be collected before the
 * joints are built.
 */
using devDept;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DevExpress.XtraRichEdit.Layout;
using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.ViewModel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    using PatternLayout = CMUWallLookupTableColumns.InstallationLayout;
    using MasonryUnitFormData = CMUWallLookupTableColumns.MasonryUnitForm;
    using IsMasonryGroutingLocation = CMUWallLookupTableColumns.FixtureLocation;
    public partial class CMUWall_Layout
    {
        #region private Methods
        /// <summary>
        /// Returns the anchor spacing along Y for the current fixture location and anchor rotation.
        /// It first derives a Y candidate and an X candidate, then picks one of them or zero from
        /// the fixture location, rotation and pattern name. Fixture locations other than
        /// FaceAndInner and RightAndMiddle fall through and return 0.
        /// </summary>
        private double GetAnchorSpacing()
        {
            double dYAnchorSpacing = 0;
            // The default is half the configured Y spacing. A custom anchor layout replaces it
            // with a value derived from the row count instead.
            double YMaxSpacing = AnchorYSpacing / 2;
            if (IsCustomAnchorLayout)
            {
                // Custom rows map to spacing as follows: more than 3 rows gives 1.5 × nYSpacing
                // (e.g. nYSpacing 16 gives 8 + 16 = 24), 3 rows gives nYSpacing, 2 rows gives half
                // of it, and 1 row or fewer gives 0.
                if (MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfRows > 3)
                {
                    YMaxSpacing = MasonryCMUWall.Instance._CMUWallBusinessObject.nYSpacing / 2 + MasonryCMUWall.Instance._CMUWallBusinessObject.nYSpacing;
                }
                else if (MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfRows > 2)
                {
                    YMaxSpacing = MasonryCMUWall.Instance._CMUWallBusinessObject.nYSpacing;
                }
                else if (MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfRows > 1)
                {
                    YMaxSpacing = MasonryCMUWall.Instance._CMUWallBusinessObject.nYSpacing / 2;
                }
                else
                {
                    YMaxSpacing = 0;
                }
            }
            // Same rule as the Y candidate, applied to the column count and nXSpacing, with half
            // of AnchorXSpacing as the non-custom default.
            double dXAnchorSpacing = AnchorXSpacing / 2;
            if (IsCustomAnchorLayout)
            {
                if (MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols > 3)
                {
                    dXAnchorSpacing = MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing / 2 + MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing;
                }
                else if (MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols > 2)
                {
                    dXAnchorSpacing = MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing;
                }
                else if (MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols > 1)
                {
                    dXAnchorSpacing = MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing / 2;
                }
                else
                {
                    dXAnchorSpacing = 0;
                }
            }

            // For FaceAndInner, an axis-aligned rotation (0, 180, 360) uses the Y candidate, which
            // is zeroed for the one-matrix, two-matrix and two-slot-matrix patterns. Any other
            // rotation uses the X candidate.
            if (_valuesTo3D.SelectedFixtureLocation.Value == (int)IsMasonryGroutingLocation.FaceAndInner)
            {
                if (_valuesTo3D.AnchorRotation == 0 || _valuesTo3D.AnchorRotation == 180 || _valuesTo3D.AnchorRotation == 360)
                {
                    dYAnchorSpacing = YMaxSpacing;
                    if ((SelectedAnchorPatternName == Constants.Const_TwoMatrix || SelectedAnchorPatternName == Constants.Const_TwoSlotMatrix || SelectedAnchorPatternName == Constants.Const_oneMatrix))
                    {
                        dYAnchorSpacing = 0;
                    }
                }
                else
                {
                    dYAnchorSpacing = dXAnchorSpacing;
                    // A custom standard layout with a two-matrix or two-slot-matrix pattern goes
                    // back to the Y candidate even when the anchor is rotated.
                    if (IsCustomStandardAnchorLayout && (SelectedAnchorPatternName == Constants.Const_TwoMatrix || SelectedAnchorPatternName == Constants.Const_TwoSlotMatrix))
                    {
                        dYAnchorSpacing = YMaxSpacing;
                    }
                }
            }
            else if (_valuesTo3D.SelectedFixtureLocation.Value == (int)IsMasonryGroutingLocation.RightAndMiddle)
            {
                // For RightAndMiddle the axes swap relative to FaceAndInner: an axis-aligned
                // rotation takes the X candidate and any other rotation takes the Y candidate.
                if (_valuesTo3D.AnchorRotation == 0 || _valuesTo3D.AnchorRotation == 180 || _valuesTo3D.AnchorRotation == 360)
                {
                    dYAnchorSpacing = dXAnchorSpacing;
                }
                else
                {
                    dYAnchorSpacing = YMaxSpacing;
                    // The Y candidate is zeroed for custom standard two-matrix patterns, and for
                    // straight or running bond at 90 or 270 degrees.
                    if ((IsCustomStandardAnchorLayout && (SelectedAnchorPatternName == Constants.Const_TwoMatrix || SelectedAnchorPatternName == Constants.Const_TwoSlotMatrix))
                            || ((_valuesTo3D.SelectedLayoutPattern.Value == (int)PatternLayout.StraightBond || _valuesTo3D.SelectedLayoutPattern.Value == (int)PatternLayout.RunningBond) && (_valuesTo3D.AnchorRotation == 90 || _valuesTo3D.AnchorRotation == 270 || _valuesTo3D.AnchorRotation == 360)))
                    {
                        dYAnchorSpacing = 0;
                    }
                }
            }
            return dYAnchorSpacing;
        }
        #region Masonry grouting helpers
        /// <summary>
        /// Gives a joint solid the shared mortar look: color by layer, the "joint" line type, and
        /// not selectable. A null joint is ignored, so callers can pass results of failed geometry
        /// calls directly.
        /// </summary>
        private void ApplyMortarJointStyle(Solid joint, Color color)
        {
            if (joint == null) return;

            joint.ColorMethod = colorMethodType.byLayer;
            joint.Color = color;
            joint.LineTypeName = "joint";
            joint.Selectable = false;
        }
        /// <summary>
        /// Returns the wall's local extent for a block structure. Stretcher spans 0 to
        /// BMXMaxDistance, LeftEnd spans −BMXMinDistance to 0, and any other structure spans both
        /// sides. Z always runs from −BMYMinDistance to BMYMaxDistance.
        /// </summary>
        private void GetWallBounds(int structure, out double minX, out double maxX, out double minZ, out double maxZ)
        {
            switch (structure)
            {
                case (int)BlockStructure.Stretcher:
                    minX = 0;
                    maxX = BMXMaxDistance;
                    break;

                case (int)BlockStructure.LeftEnd:
                    minX = -BMXMinDistance;
                    maxX = 0;
                    break;

                default:
                    minX = -BMXMinDistance;
                    maxX = BMXMaxDistance;
                    break;
            }

            minZ = -BMYMinDistance;
            maxZ = BMYMaxDistance;
        }

        /// <summary>
        /// Builds a subtraction box around one block's envelope. The box is grown by the shared
        /// tolerance on every side, so that subtracting it leaves no hairline slivers of mortar on
        /// the block faces.
        /// </summary>
        private Solid CreateBlockEnvelopeCutter(BlockEnvelopeSpec spec)
        {
            try
            {
                if (spec == null) return null;

                double pad = Math.Max(deviation, 0.0001 * ScaleFactor);
                // The box's Y size is the full block width BlockW rather than a value from the
                // spec, so the cutter goes through the whole wall thickness from −pad to BlockW +
                // pad.
                Solid cutter = Solid.CreateBox(spec.SizeX + 2 * pad, BlockW + 2 * pad, spec.SizeZ + 2 * pad);
                cutter.Translate(spec.X - pad, -pad, spec.Z - pad);
                cutter.Selectable = false;
                return cutter;

            }
            catch (EyeshotException ex)
            {
                // On a geometry failure the error is logged and null is returned.
                // CutJointWallByBlockEnvelopes then skips that block instead of aborting.
                applicationLogger.ErrorAsync("Eyeshot : CMUWall - Error in function CreateBlockEnvelopeCutter(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function CreateBlockEnvelopeCutter(): ", ex);
            }
            return null;
        }
        /// <summary>
        /// Creates one slab of mortar along the front (y = 0) or back face of the wall, covering
        /// the wall's X extent and its actual height. The block envelopes and bed joints are carved
        /// out of it later, leaving only the head joints.
        /// </summary>
        private Solid CreateShellJointWall(int structure, bool isBackSide, List<BlockEnvelopeSpec> blockSpecs)
        {
            GetWallBounds(structure, out double minX, out double maxX, out double minZ, out double maxZ);

            if (blockSpecs != null && blockSpecs.Count > 0)
            {
                // When block specs exist, the slab height follows the actual top of the placed
                // blocks rather than the nominal BMYMaxDistance.
                maxZ = GetActualWallTopZ(blockSpecs);
            }

            double thickness = maxX - minX;
            double webT = 0;
            double innerT = BlockW - 2 * FaceShellT;

            // For double open-end units the slab depth is half of what remains after the web width
            // is removed. For example, BlockW 8, FaceShellT 1.25, cornerR 1 and earL 1 give innerT
            // 5.5 and webT 5.5 − 2 + 2 × √(1 − 0) = 5.5, so the depth is (8 − 5.5) / 2 = 1.25.
            // Every other unit form uses FaceShellT.
            if (_valuesTo3D.SelectedMasonryUnitForm.Value == (int)MasonryUnitFormData.Double_Open_End)
            {
                // Inner webs are located only at internal joints.
                webT = innerT - (2 * cornerR) +
                       2 * Math.Sqrt(
                            (cornerR * cornerR) -
                            ((earL - cornerR) * (earL - cornerR))
                       );

                innerT = (BlockW - webT) / 2;
            }
            else
            {
                innerT = FaceShellT;
            }

            double localTopZ = maxZ - minZ;

            // A degenerate slab (no length, depth or height) returns null, and the caller skips
            // that side.
            if (thickness <= 0.0001 || innerT <= 0.0001 || localTopZ <= 0.0001)
                return null;

            double shellY;

            // The back slab is pushed to the inner side of the back face, so it ends exactly at y
            // = BlockW.
            if (isBackSide)
                shellY = BlockW - innerT;
            else
                shellY = 0;

            Solid wall = Solid.CreateBox(
                thickness,
                innerT,
                localTopZ
            );

            wall.Translate(
                minX,
                shellY,
                minZ
            );

            wall.Selectable = false;
            return wall;
        }

        /// <summary>
        /// Creates an end slab one JointH thick through the full wall width BlockW, standing at the
        /// left or right end of the wall bounds and reaching the actual block top. It is used for
        /// single open-end units.
        /// </summary>
        private Solid CreateShellJointWallEnd(int structure, bool isRightSide, List<BlockEnvelopeSpec> blockSpecs)
        {
            GetWallBounds(structure, out double minX, out double maxX, out double minZ, out double maxZ);

            if (blockSpecs != null && blockSpecs.Count > 0)
            {
                maxZ = GetActualWallTopZ(blockSpecs);
            }

            double jointX = JointH;
            double jointY = BlockW;
            double localTopZ = maxZ - minZ;

            if (jointX <= 0.0001 || jointY <= 0.0001 || localTopZ <= 0.0001)
                return null;

            double x;

            // The right slab is placed flush inside maxX, and the left slab starts at minX.
            if (isRightSide)
                x = maxX - JointH;
            else
                x = minX;

            Solid wall = Solid.CreateBox(
                jointX,
                jointY,
                localTopZ
            );

            wall.Translate(
                x,
                0,
                minZ
            );
            wall.Selectable = false;
            return wall;
        }

        /// <summary>
        /// Subtracts every block envelope from a joint slab and returns the leftover pieces. The
        /// input slab and each intermediate piece that gets cut are disposed, so the caller must
        /// use only the returned list.
        /// </summary>
        private List<Solid> CutJointWallByBlockEnvelopes(Solid jointWall, List<BlockEnvelopeSpec> blockSpecs)
        {
            List<Solid> result = new List<Solid>();

            if (jointWall == null)
                return result;

            result.Add(jointWall);

            if (blockSpecs == null || blockSpecs.Count == 0)
                return result;

            foreach (BlockEnvelopeSpec spec in blockSpecs)
            {
                Solid cutter = null;

                try
                {
                    cutter = CreateBlockEnvelopeCutter(spec);
                    if (cutter == null)
                        continue;

                    List<Solid> newResult = new List<Solid>();

                    foreach (Solid current in result)
                    {
                        if (current == null)
                            continue;

                        // The intersection is used only as an overlap test. Its solids are
                        // disposed immediately, and pieces that do not touch the cutter are kept
                        // as they are.
                        Solid[] intersection = Solid.Intersection(current, cutter, 0);
                        bool hasIntersection = intersection != null && intersection.Length > 0;

                        if (intersection != null)
                        {
                            foreach (Solid item in intersection)
                            {
                                if (item != null)
                                    item.Dispose();
                            }
                        }

                        if (!hasIntersection)
                        {
                            newResult.Add(current);
                            continue;
                        }

                        // The difference can split a piece into several solids. When a block fully
                        // covers the piece, the difference is empty and the piece disappears.
                        Solid[] difference = Solid.Difference(current, cutter, 0);

                        if (difference != null && difference.Length > 0)
                        {
                            foreach (Solid item in difference)
                            {
                                if (item != null)
                                    newResult.Add(item);
                            }
                        }

                        // The original piece has been replaced by its difference pieces (or by
                        // nothing), so it is released here.
                        current.Dispose();
                    }

                    result = newResult;

                    // Once nothing is left, the remaining cutters cannot change the result.
                    if (result.Count == 0)
                        break;
                }
                finally
                {
                    // Each cutter is disposed whether or not it was used, including when continue
                    // skips the rest of the loop body.
                    if (cutter != null)
                        cutter.Dispose();
                }
            }

            return result;
        }

        /// <summary>
        /// Adds every mortar joint of the wall to wallBlock. Order matters: the bed joints are
        /// gathered first, used as cutters for all head-joint slabs, and only added to the scene at
        /// the end. Any failure is logged and whatever was already added stays.
        /// </summary>
        private void AddFrontBackJointsAndBedJoints(
            int structure,
            List<BlockEnvelopeSpec> blockSpecs,
            List<Solid> bedJointSolids)
        {
            try
            {
                if (blockSpecs == null || blockSpecs.Count == 0)
                    return;

                List<Solid> allBedJoints = new List<Solid>();

                if (bedJointSolids != null)
                {
                    allBedJoints.AddRange(
                        bedJointSolids.Where(x => x != null)
                    );
                }


                // The continuous bottom joint under the lowest course is added alongside the given
                // bed joints, so it cuts head slabs and is rendered like them.
                Solid continuousBottomBedJoint = CreateBottomContinuousBedJointFromBlockSpecs(structure, blockSpecs);

                if (continuousBottomBedJoint != null)
                    allBedJoints.Add(continuousBottomBedJoint);

                // =====================================================
                // FRONT / BACK HEAD JOINTS
                // =====================================================

                foreach (bool backSide in new[] { false, true })
                {
                    // The front side is built first, then the back. A side whose slab is
                    // degenerate is skipped.
                    Solid jointWall = CreateShellJointWall(structure, backSide, blockSpecs);
                    if (jointWall == null)
                        continue;

                    List<Solid> cutByBlocks = CutJointWallByBlockEnvelopes(jointWall, blockSpecs);

                    // Only what remains after removing the blocks is trimmed by the bed joints.
                    // CutHeadJointsByBedJoints subtracts clones, so allBedJoints stay whole for
                    // the final loop.
                    List<Solid> cutByBedJoints = CutHeadJointsByBedJoints(
                        cutByBlocks,
                        allBedJoints
                    );

                    foreach (Solid joint in cutByBedJoints)
                    {
                        ApplyMortarJointStyle(joint, MortarColor);
                        wallBlock.Entities.Add(joint);
                    }
                }

                // =====================================================
                // LEFT / RIGHT END JOINTS
                // Only for Single Open End
                // =====================================================

                if (_valuesTo3D.SelectedMasonryUnitForm.Value == (int)MasonryUnitFormData.Single_Open_End)
                {
                    // Stretcher bounds start at X = 0, so there is no left end joint. LeftEnd
                    // bounds stop at X = 0, so there is no right one. Any other structure gets
                    // both.
                    bool leftWallExists = structure != (int)BlockStructure.Stretcher;
                    bool rightWallExists = structure != (int)BlockStructure.LeftEnd;

                    foreach (bool rightSide in new[] { false, true })
                    {
                        if (rightSide && !rightWallExists)
                            continue;

                        if (!rightSide && !leftWallExists)
                            continue;

                        Solid jointWall = CreateShellJointWallEnd(structure, rightSide, blockSpecs);
                        if (jointWall == null)
                            continue;

                        List<Solid> cutByBlocks = CutJointWallByBlockEnvelopes(jointWall, blockSpecs);

                        List<Solid> cutByBedJoints = CutHeadJointsByBedJoints(
                            cutByBlocks,
                            allBedJoints
                        );

                        foreach (Solid joint in cutByBedJoints)
                        {
                            ApplyMortarJointStyle(joint, MortarColor);
                            wallBlock.Entities.Add(joint);
                        }
                    }

                    // =====================================================
                    // INTER-BLOCK HEAD JOINT FILLERS
                    // Removes gap between adjacent open-end blocks
                    // =====================================================

                    List<Solid> interBlockJointSolids = CreateOpenEndInterBlockHeadJointFillers(blockSpecs, allBedJoints);

                    // The fillers come from blocks and bed joints as well and are styled like the
                    // other head joints.
                    foreach (Solid joint in interBlockJointSolids)
                    {
                        ApplyMortarJointStyle(joint, MortarColor);
                        wallBlock.Entities.Add(joint);
                    }
                }

                // =====================================================
                // BED JOINTS
                // =====================================================

                foreach (Solid joint in allBedJoints)
                {
                    // The bed joints are added last, after they have served as cutters. Restyling
                    // here also replaces the dark-grey "wall" look given to the bottom joint at
                    // creation.
                    ApplyMortarJointStyle(joint, MortarColor);
                    wallBlock.Entities.Add(joint);
                }
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CMUWall - Error in function AddFrontBackJointsAndBedJoints(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function AddFrontBackJointsAndBedJoints(): ", ex);
            }
        }

        /// <summary>
        /// Removes every bed joint from each head-joint piece and returns the surviving pieces.
        /// Each consumed piece is disposed. On an exception the pieces collected so far are
        /// returned.
        /// </summary>
        private List<Solid> CutHeadJointsByBedJoints(
            List<Solid> headPieces,
            List<Solid> bedJoints)
        {
            List<Solid> result = new List<Solid>();

            try
            {
                if (headPieces == null || headPieces.Count == 0)
                    return result;

                // With no bed joints, the pieces are returned unchanged, as the same instances.
                if (bedJoints == null || bedJoints.Count == 0)
                {
                    result.AddRange(headPieces);
                    return result;
                }

                foreach (Solid head in headPieces)
                {
                    if (head == null)
                        continue;

                    List<Solid> currentList = new List<Solid>();
                    currentList.Add(head);

                    foreach (Solid bedJoint in bedJoints)
                    {
                        if (bedJoint == null)
                            continue;

                        // When earlier bed joints have consumed the whole head piece, the
                        // remaining bed joints are not checked.
                        if (currentList.Count == 0)
                            break;

                        List<Solid> newList = new List<Solid>();

                        foreach (Solid current in currentList)
                        {
                            if (current == null)
                                continue;

                            // A cheap padded bounding-box test avoids a boolean operation for bed
                            // joints in other courses.
                            bool boxesIntersect = DoBoxesIntersect(current, bedJoint);

                            // Important:
                            // If this head piece does NOT touch this bed joint at all,
                            // preserve the original head piece instead of destroying the wall.
                            if (!boxesIntersect)
                            {
                                newList.Add(current);
                                continue;
                            }

                            // A clone is subtracted so the original bed joint stays intact for
                            // later head pieces and for the scene. The using block disposes the
                            // clone.
                            using (Solid bedJointCutter = CloneSolidForBoolean(bedJoint))
                            {
                                Solid[] difference =
                                    Solid.Difference(current, bedJointCutter, 0);

                                if (difference != null && difference.Length > 0)
                                {
                                    foreach (Solid item in difference)
                                    {
                                        if (item == null)
                                            continue;

                                        // Difference pieces thinner than the tolerance on any axis
                                        // are dropped as slivers.
                                        if (!IsSolidBoxValid(item))
                                            continue;

                                        newList.Add(item);
                                    }
                                }
                            }

                            // Whether it was split or fully removed, the cut piece has been
                            // replaced by newList entries.
                            current.Dispose();
                        }

                        currentList = newList;
                    }

                    result.AddRange(currentList);
                }
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CMUWall - Error in function CutHeadJointsByBedJoints(): ",ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function CutHeadJointsByBedJoints(): ", ex);
            }

            return result;
        }

        /// <summary>
        /// Returns a copy of the solid for boolean use. The result is null when the source is null
        /// or the clone is not a Solid.
        /// </summary>
        private Solid CloneSolidForBoolean(Solid source)
        {
            if (source == null)
                return null;

            return source.Clone() as Solid;
        }

        /// <summary>
        /// Tests whether two entities' bounding boxes overlap on all three axes, with each box
        /// grown by the tolerance, so touching boxes count. For example, with pad 0.0001, X ranges
        /// [0, 10] and [10.00005, 12] overlap because 10 ≥ 10.00005 − 0.0001.
        /// </summary>
        private bool DoBoxesIntersect(Entity a, Entity b)
        {
            if (a == null || b == null)
                return false;

            double pad = Math.Max(deviation, 0.0001 * ScaleFactor);

            bool xOverlap =
                a.BoxMin.X <= b.BoxMax.X + pad &&
                a.BoxMax.X >= b.BoxMin.X - pad;

            bool yOverlap =
                a.BoxMin.Y <= b.BoxMax.Y + pad &&
                a.BoxMax.Y >= b.BoxMin.Y - pad;

            bool zOverlap =
                a.BoxMin.Z <= b.BoxMax.Z + pad &&
                a.BoxMax.Z >= b.BoxMin.Z - pad;

            return xOverlap && yOverlap && zOverlap;
        }

        /// <summary>
        /// A solid counts as valid only if its bounding box is thicker than the tolerance on every
        /// axis. This filters boolean slivers.
        /// </summary>
        private bool IsSolidBoxValid(Solid solid)
        {
            if (solid == null)
                return false;

            double pad = Math.Max(deviation, 0.0001 * ScaleFactor);

            bool validX = (solid.BoxMax.X - solid.BoxMin.X) > pad;
            bool validY = (solid.BoxMax.Y - solid.BoxMin.Y) > pad;
            bool validZ = (solid.BoxMax.Z - solid.BoxMin.Z) > pad;

            return validX && validY && validZ;
        }

        /// <summary>
        /// If the solid reaches beyond the wall's Z bounds by more than the tolerance, it is cut to
        /// those bounds. The original is disposed and the first intersection piece is returned.
        /// Otherwise the same instance comes back unchanged.
        /// </summary>
        private Solid ClampSolidToWallZBounds(int structure, Solid solid)
        {
            if (solid == null)
                return null;

            GetWallBounds(structure, out double minX, out double maxX, out double minZ, out double maxZ);

            double pad = Math.Max(deviation, 0.0001 * ScaleFactor);

            bool zOutside =
                solid.BoxMin.Z < minZ - pad ||
                solid.BoxMax.Z > maxZ + pad;

            if (!zOutside)
                return solid;

            // The cutter keeps the solid's own padded X and Y footprint, so only Z is trimmed.
            using (Solid cutter = Solid.CreateBox(
                (solid.BoxMax.X - solid.BoxMin.X) + 2 * pad,
                (solid.BoxMax.Y - solid.BoxMin.Y) + 2 * pad,
                (maxZ - minZ) + 2 * pad))
            {
                cutter.Translate(
                    solid.BoxMin.X - pad,
                    solid.BoxMin.Y - pad,
                    minZ - pad
                );

                Solid[] intersection = Solid.Intersection(solid, cutter, 0);

                if (intersection != null && intersection.Length > 0 && intersection[0] != null)
                {
                    solid.Dispose();
                    return intersection[0];
                }
            }

            // If the intersection fails, the unclipped solid is returned instead of nothing.
            return solid;
        }

        /// <summary>
        /// Records a placed block for joint building, then hands the block to BlockTrimAndAdd. The
        /// envelope spec is always recorded; a bed-joint candidate is added only when the clipped
        /// copy passes the eligibility check.
        /// </summary>
        private void BlockTrimAndAddWithBedJoint(
            int structure,
            Solid block,
            List<BedJointCandidate> bedJointCandidates,
            List<BlockEnvelopeSpec> blockEnvelopeSpecs)
        {
            try
            {
                if (block == null)
                    return;

                // Always record the real placed block envelope for later head-joint cutting.
                AddClampedBlockEnvelopeSpecFromSolid(blockEnvelopeSpecs, structure, block);

                Solid blockCopy;

                // For a grouted single open-end unit the candidate is a box built for the open-end
                // block, not a copy of its shaped solid.
                if (_valuesTo3D.SelectedMasonryUnitForm.Value == (int)MasonryUnitFormData.Single_Open_End && _valuesTo3D.IsMasonryGrouting)
                {
                    blockCopy = CreateBlockBoxForOpenEndBlock(block);
                }
                else
                {
                    blockCopy = block.Clone() as Solid;
                }

                // The candidate copy is clipped to the wall's Z bounds. The block itself is left
                // untouched.
                blockCopy = ClampSolidToWallZBounds(structure, blockCopy);

                if (blockCopy != null && IsBlockEligibleForBedJointCandidate(blockCopy, blockEnvelopeSpecs))
                {
                    bedJointCandidates.Add(new BedJointCandidate
                    {
                        BlockCopy = blockCopy
                    });
                }
                BlockTrimAndAdd(structure, block, false);
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CMUWall - Error in function BlockTrimAndAddWithBedJoint(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function BlockTrimAndAddWithBedJoint(): ", ex);
            }
        }

        /// <summary>
        /// Builds one mortar box under the whole wall. It spans the actual block X extent and the
        /// full width BlockW, is JointH thick, and returns null when the specs are missing or the
        /// box would be degenerate.
        /// </summary>
        private Solid CreateBottomContinuousBedJointFromBlockSpecs(int structure, List<BlockEnvelopeSpec> blockEnvelopeSpecs)
        {
            try
            {
                if (blockEnvelopeSpecs == null || blockEnvelopeSpecs.Count == 0)
                    return null;

                double pad = Math.Max(deviation, 0.0001 * ScaleFactor);

                double minX = GetActualWallMinX(blockEnvelopeSpecs);
                double maxX = GetActualWallMaxX(blockEnvelopeSpecs);

                // IMPORTANT:
                // Bottom bed joint must be at the TRUE wall bottom,
                // not at joint center.
                double trueBottomZ = GetActualWallMinZ(blockEnvelopeSpecs);

                double sizeX = maxX - minX;

                // Full wall thickness
                double sizeY = BlockW;

                // Fixed bed-joint thickness
                double sizeZ = JointH;

                if (sizeX <= pad || sizeY <= pad || sizeZ <= pad)
                    return null;

                Solid bedJoint = Solid.CreateBox(sizeX, sizeY, sizeZ);
                // The box hangs below the lowest block. For example, a lowest block bottom at Z 0
                // and JointH 0.375 give a joint from −0.375 to 0.
                bedJoint.Translate(minX,0,trueBottomZ-JointH);

                // This styling holds only until AddFrontBackJointsAndBedJoints restyles all bed
                // joints as mortar.
                bedJoint.ColorMethod = colorMethodType.byLayer;
                bedJoint.Color = Color.DarkGray;
                bedJoint.LineTypeName = "wall";
                bedJoint.Selectable = false;

                return bedJoint;
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CMUWall - Error in function CreateBottomContinuousBedJointFromBlockSpecs(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function CreateBottomContinuousBedJointFromBlockSpecs(): ", ex);
            }
            return null;
        }

        /// <summary>
        /// Squashes or stretches a solid along Z to the target thickness while keeping its bottom
        /// face where it is. Nothing happens when the current or target thickness is within the
        /// tolerance.
        /// </summary>
        private void CompressSolidToZThicknessAtBottom(
            Solid solid,
            double targetThickness)
        {
            if (solid == null)
                return;

            double pad = Math.Max(deviation, 0.0001 * ScaleFactor);

            double bottomZ = solid.BoxMin.Z;

            double actualThickness =
                solid.BoxMax.Z - bottomZ;

            if (actualThickness <= pad || targetThickness <= pad)
                return;

            // For example, a bottom at Z 2, a top at Z 3 and a target of 0.375 give scale 0.375.
            // The solid moves to 0..1, scales to 0..0.375, and moves back to 2..2.375.
            double scaleZ =
                targetThickness / actualThickness;

            // SAFE approach:
            // Translate geometry so its bottom Z = 0,
            // scale around Z=0,
            // then translate back.
            solid.Translate(
                0,
                0,
                -bottomZ
            );

            solid.Scale(
                1,
                1,
                scaleZ
            );

            solid.Translate(
                0,
                0,
                bottomZ
            );
        }

        /// <summary>
        /// Intersects a bed joint with a padded box covering the actual block X extent, the full
        /// width and the joint's own Z range, so the joint is trimmed only in X and Y. Valid pieces
        /// are returned, and any error gives an empty list.
        /// </summary>
        private List<Solid> TrimBedJointToActualWallBounds(
            int structure,
            Solid bedJoint,
            List<BlockEnvelopeSpec> blockEnvelopeSpecs)
        {
            List<Solid> result = new List<Solid>();

            try
            {
                if (bedJoint == null)
                    return result;

                double pad = Math.Max(deviation, 0.0001 * ScaleFactor);

                // A null spec list or one with no non-null entries throws inside these helpers.
                // The exception is logged below and an empty result is returned.
                double actualMinX = GetActualWallMinX(blockEnvelopeSpecs);
                double actualMaxX = GetActualWallMaxX(blockEnvelopeSpecs);

                double bedMinZ = bedJoint.BoxMin.Z - pad;
                double bedMaxZ = bedJoint.BoxMax.Z + pad;

                double sizeX = actualMaxX - actualMinX;
                double sizeY = BlockW;
                double sizeZ = bedMaxZ - bedMinZ;

                if (sizeX <= pad || sizeY <= pad || sizeZ <= pad)
                    return result;

                using (Solid actualWallBox = Solid.CreateBox(
                    sizeX + 2 * pad,
                    sizeY + 2 * pad,
                    sizeZ + 2 * pad))
                {
                    actualWallBox.Translate(
                        actualMinX - pad,
                        -pad,
                        bedMinZ - pad
                    );

                    // Several pieces can come back, and each is checked for slivers before it is
                    // kept.
                    Solid[] intersection = Solid.Intersection(bedJoint, actualWallBox, 0);

                    if (intersection != null && intersection.Length > 0)
                    {
                        foreach (Solid item in intersection)
                        {
                            if (item == null)
                                continue;

                            if (!IsSolidBoxValid(item))
                                continue;

                            result.Add(item);
                        }
                    }
                }
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CMUWall - Error in function TrimBedJointToActualWallBounds(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function TrimBedJointToActualWallBounds(): ", ex);
            }

            return result;
        }

        /// <summary>
        /// Leftmost block edge among non-null specs. LINQ Min throws InvalidOperationException when
        /// no non-null spec remains.
        /// </summary>
        private double GetActualWallMinX(
            List<BlockEnvelopeSpec> blockEnvelopeSpecs)
        {
            return blockEnvelopeSpecs
                .Where(x => x != null)
                .Min(x => x.X);
        }

        /// <summary>
        /// Rightmost block edge, X + SizeX, among non-null specs. Like the minimum, LINQ Max throws
        /// when no non-null spec remains.
        /// </summary>
        private double GetActualWallMaxX(
            List<BlockEnvelopeSpec> blockEnvelopeSpecs)
        {
            return blockEnvelopeSpecs
                .Where(x => x != null)
                .Max(x => x.X + x.SizeX);
        }


        #endregion
        #endregion
    }
}
