/*
 * Recolors the anchor entities in the CMU wall viewport so that anchors failing any placement
 * check turn red and the rest get the anchor material back. UpdateAnchorOverlapColors first works
 * out an effective anchor size from the washer or nut dimensions and some per-call state. It then
 * walks every entity tagged with an AnchorPoint and combines the ledger overlap, base-plate
 * containment, head-joint distance and embedment results. ApplyRedColor and
 * RestoreDefaultAnchorColor each rescan the entities and change every one that carries the same
 * AnchorPoint instance, so a multi-part anchor is colored as one. The entity list is regenerated
 * once, after all changes.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using static DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View.CMUWall_Layout;

using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.ViewModel;

using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View;
using System.Windows.Forms;
using Control = System.Windows.Controls.Control;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    /// <summary>
    /// Interaction logic for CMUWall_Layout.xaml
    /// </summary>
    public partial class CMUWall_Layout : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Updates anchor point colors based on overlap with base plate and ledger boundaries
        /// </summary>
        /// <param name="AnchorPointLst">List of anchor points to evaluate</param>
        internal void UpdateAnchorOverlapColors(List<AnchorPoint> AnchorPointLst)
        {
            // The list is only used for this guard and for the edge state; the loop below finds
            // anchors through the viewport entities' EntityData instead.
            if (AnchorPointLst == null || AnchorPointLst.Count == 0)
            {
                return;
            }

            // A missing fixture type becomes 0, which fails the next test, so no colors change
            // unless the type is 1, 2 or 3.
            int fixtureType = _valuesTo3D.SelectedFixtureType?.Value ?? 0;
            if (!(fixtureType == 1 || fixtureType == 2 || fixtureType == 3))
            {
                return;
            }

            // Ledger overlap is only tested for fixture type 3, and only when a ledger mesh
            // exists.
            bool checkLedger = fixtureType == 3 && LedgerMesh != null;

            // This is the size passed to every overlap check below; it starts as the anchor
            // diameter and may be replaced by the washer outer diameter or the nut's width across
            // corners.
            double anchorRadius = AnchorDiameter;
            // Stays 0 unless one of the washer or nut branches below runs.
            var anchorFamliyCodeFor45BentNut = 0;

            // Insert family 6 skips both replacements and keeps AnchorDiameter with code 0.
            if (BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedInsertFamilyType?.InsertFamilyId != 6)
            {
                // Example: with WasherOD 1.0 and anchor family 40, the size becomes 1.0. With
                // WasherOD 0, or with family 60, the nut branch is tried instead, and it needs
                // both WidthAcrossCorners and NutHeight to be positive.
                if (WasherOD > 0 && BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor?.AnchorFamilyID != 60)
                {
                    anchorRadius = WasherOD;
                    anchorFamliyCodeFor45BentNut = BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor?.AnchorFamilyID ?? 0;

                }
                else if (WidthAcrossCorners > 0 && NutHeight > 0)
                {
                    anchorRadius = WidthAcrossCorners;
                    anchorFamliyCodeFor45BentNut = BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor?.AnchorFamilyID ?? 0;
                }

            }

            // This does not depend on the entity, so it is computed once and reused for every
            // anchor.
            bool isRodEmbedmentInvalid = ComputeIsRodEmbedmentInvalid();
            // Built once from the error keys, the anchor list and the fixture location, and shared
            // by every highlight check in the loop.
            var edgeCminState = new EdgeCminState(
            BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.Errorskeys,
            AnchorPointLst,
            _valuesTo3D.SelectedFixtureLocation.Value);

            // Method-scope bool variables (outside the foreach loop)
            bool hasAttachment = _valuesTo3D.SelectedFixtureType?.Value == 2
                                 && _valuesTo3D.SelectedAttachmentType?.Name != "None";


            // Entities without an AnchorPoint in EntityData, such as the base plate or ledger, are
            // skipped.
            foreach (var entity in ViewportLayout_CMUWall.Entities)
            {

                // We only care about our anchor entities. We tagged them via EntityData.
                if (entity?.EntityData is not AnchorPoint ap)
                {
                    continue;
                }

                bool shouldHighlightForLedger = false;

                // Check ledger intersection
                var ledgerOrientationForCheck = _valuesTo3D.SelectedLedgerOrientation?.Value ?? 1;


                if (checkLedger)
                {
                    shouldHighlightForLedger = IsAnchorIntersectingLedger(ap, LedgerMesh, anchorRadius, ledgerOrientationForCheck);
                }


                // The head-joint and embedment flags are passed as false here. Those checks are
                // done separately below and ORed into the final decision.
                bool shouldHighlight = ComputeShouldHighlightAnchor(
                         ap,
                         anchorRadius,
                         anchorFamliyCodeFor45BentNut,
                         hasAttachment,
                         isRodEmbedmentInvalid,
                         isAnchorTooCloseToHeadJoint: false,
                         isAnchorEmbedmentInvalid: false,
                         edgeCminState);

                // Compute "2D" PointXY for base plate validation based on fixture orientation
                PointXY anchorPoint2D;
                // The anchor is projected onto the plane of the fixture location. For example,
                // location 3 with an anchor at X=2, Y=5, Z=8 gives (5, 8). Unknown locations fall
                // back to X,Z, like the ledger.
                switch (_valuesTo3D.SelectedFixtureLocation.Value)
                {
                    case 1:
                        anchorPoint2D = new PointXY(ap.X, ap.Z);  // Ledger: X,Z in the UI
                        break;
                    case 2:
                        anchorPoint2D = new PointXY(ap.X, ap.Y);  // CMU wall: use X,Y for validation
                        break;
                    case 3:
                        anchorPoint2D = new PointXY(ap.Y, ap.Z);  // Masonry pier: use Y,Z for validation
                        break;
                    default:
                        anchorPoint2D = new PointXY(ap.X, ap.Z);  // Default fallback
                        break;
                }
                // Uses the projected point and the effective size chosen above, not necessarily
                // the anchor diameter.
                bool isInsideBasePlate = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations.CommonValidations.IsAnchorInsideBasePlate(
                        anchorPoint2D,
                        selectedFixtureLocation: _valuesTo3D.SelectedFixtureLocation.Value,
                        BPMesh: BPMesh,
                        Diameter: anchorRadius,
                        RotateBasePlane: Plane.XY,
                        BPThickness: _valuesTo3D.FixtureThickness,
                        BlockW: _valuesTo3D.SelectedMasonryUnitSize.Width,
                        fixtureType: _valuesTo3D.SelectedFixtureType.Value
                        );

                // True for fixture type 3, and that exempts the anchor from the base-plate test in
                // the final condition.
                bool isAnchorExterior = _valuesTo3D.SelectedFixtureType?.Value == 3;
                var jointCoordinates = BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject?.JointCoordinates;
                // The head-joint check always uses X,Z, whatever the fixture location.
                PointXY anchorPointForHeadJoint = new PointXY(ap.X, ap.Z);


                // Determine Edge Distance For Validating 'Distance to Head Joint'
                double EdgeCmin = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations.CommonValidations.GetMinimumAnchorToHeadJointDistance(
                    BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject?.SelectedAnchor?.AnchorGroupId ?? 0,
                    BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject?.SelectedAnchorSize?.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors?.EdgeMinGRHJ);

                // Runs only for masonry unit form 1 with joint coordinates available; any returned
                // violation counts as too close.
                var isAnchorInsideHeadJointDistance = (_valuesTo3D.SelectedMasonryUnitForm?.Value == 1 && jointCoordinates != null)
                    ? DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations.CommonValidations.ValidateAnchorToHeadJointDistance(anchorPointForHeadJoint, jointCoordinates, _valuesTo3D.SelectedFixtureLocation.Value, EdgeCmin, _valuesTo3D.SelectedHnom.Value, this.BlockH).Count > 0
                    : false;

                // Check if anchor embedment is invalid (category violation)
                bool isAnchorEmbedmentInvalid = false;
                // Embedment is only checked for fixture locations 1 and 3; elsewhere it stays
                // false. Only the first item of the returned tuple is used.
                if (_valuesTo3D.SelectedFixtureLocation.Value == 1 || _valuesTo3D.SelectedFixtureLocation.Value == 3)
                {
                    var (val1, rodOutsideBlockEmbeded) = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations.CommonValidations.IsMasonryAnchorEmbedmentInvalid(BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject?.SelectedHnom.Value ?? 0, _valuesTo3D.SelectedMasonryUnitSize?.Width ?? 0, _valuesTo3D.SelectedFixtureLocation.Value, _valuesTo3D.SelectedMasonryUnitForm?.Value ?? 0);
                    isAnchorEmbedmentInvalid = val1;
                }

                // Highlight if any condition is true:
                // - anchor highlight check OR out of bounds vs ledger OR
                // - outside base plate when fixture type is not Masonry Pier (3) OR
                // - too close to a head joint OR
                // - (fixtureType == 3 || fixtureType == 1 ) && isAnchorEmbedmentInvalid
                if ((shouldHighlight || shouldHighlightForLedger
                    || (!isInsideBasePlate && !isAnchorExterior)) || isAnchorInsideHeadJointDistance
                      || isAnchorEmbedmentInvalid
                    )
                {
                    // Colors every entity tied to this AnchorPoint, not just the current one.
                    ApplyRedColor(entity);
                }
                else
                {
                    RestoreDefaultAnchorColor(entity);
                }
            }

            // One regen after the loop, so the color and material changes are drawn.
            ViewportLayout_CMUWall.Entities.Regen();
        }

        // Resets the anchor material on the matching anchor entities
        private void RestoreDefaultAnchorColor(devDept.Eyeshot.Entities.Entity entity)
        {
            // A null entity changes nothing.
            if (entity == null) return;
            var ap = entity.EntityData as AnchorPoint;
            foreach (var baseEnt in ViewportLayout_CMUWall.Entities)
            {
                var bEntAp = baseEnt?.EntityData as AnchorPoint;
                if (bEntAp == null) continue;
                // If the entity has no AnchorPoint, ap is null and this filter lets every
                // anchor-tagged entity through, so all anchors are restored.
                if (ap != null && !ReferenceEquals(bEntAp, ap)) continue;
                // byEntity makes the entity's own color and material settings apply.
                baseEnt.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                if (baseEnt is devDept.Eyeshot.Entities.Mesh m)
                {
                    // The material is reapplied to meshes with box texture mapping; the name is
                    // also set on non-mesh entities.
                    m.ApplyMaterial("anchorMaterial", devDept.Geometry.textureMappingType.Box, 1, 1);
                }
                baseEnt.MaterialName = "anchorMaterial";
            }
        }

        // Colors the matching anchor entities red
        private void ApplyRedColor(devDept.Eyeshot.Entities.Entity entity)
        {
            if (entity == null) return;
            var ap = entity.EntityData as AnchorPoint;
            foreach (var baseEnt in ViewportLayout_CMUWall.Entities)
            {
                var bEntAp = baseEnt?.EntityData as AnchorPoint;
                if (bEntAp == null) continue;
                // Same matching rule as RestoreDefaultAnchorColor: a null ap recolors every anchor
                // entity.
                if (ap != null && !ReferenceEquals(bEntAp, ap)) continue;
                baseEnt.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                baseEnt.Color = System.Drawing.Color.Red;
                if (baseEnt is devDept.Eyeshot.Entities.Mesh m)
                {
                    // Removing the material and clearing its name reverses
                    // RestoreDefaultAnchorColor, leaving the entity colored only by its red Color.
                    m.RemoveMaterial();
                }
                baseEnt.MaterialName = null;
            }
        }


        /// <summary>
        /// Checks if an anchor is inside the base plate boundaries
        /// </summary>
        /// <param name="ap">Anchor point to check</param>
        /// <returns>True if anchor is inside base plate, false otherwise</returns>
        private bool IsAnchorInsideBasePlate(AnchorPoint ap)
        {
            // With no base plate, every anchor counts as inside.
            if (NoBP)
            {
                return true;
            }

            bool shouldHighLightAnchor = true;
            bool IsShouldHighLightAnchor = true;

            // Default extents (XY)
            double MinX = BPMesh.Vertices.Min(v => v.X);
            // Extents come from the base plate mesh vertices.
            double MaxX = BPMesh.Vertices.Max(v => v.X);
            double MinY = BPMesh.Vertices.Min(v => v.Y);
            double MaxY = BPMesh.Vertices.Max(v => v.Y);
            // A null or unknown location leaves both flags true, so the anchor counts as inside.
            switch (_valuesTo3D.SelectedFixtureLocation?.Value)
            {
                // Ledger (XZ)
                case 1:
                    MinX = BPMesh.Vertices.Min(v => v.X);
                    MaxX = BPMesh.Vertices.Max(v => v.X);
                    double MinZ = BPMesh.Vertices.Min(v => v.Z);
                    double MaxZ = BPMesh.Vertices.Max(v => v.Z);
                    // The bounds are strict, so an anchor exactly on an edge counts as outside.
                    // For example, with MinX -2 and MaxX 2, ap.X = 2 gives false.
                    shouldHighLightAnchor = (ap.X < MaxX && ap.X > MinX);
                    IsShouldHighLightAnchor = (ap.Z < MaxZ && ap.Z > MinZ);
                    break;
                // CMU wall (XY)
                case 2:
                    // The absolute coordinate must be below both the max and the min distance, so
                    // the smaller one decides. With BPXMaxDistance 3 and BPXMinDistance 2, |X| =
                    // 2.5 fails.
                    shouldHighLightAnchor = Math.Abs(ap.X) < BPXMaxDistance && Math.Abs(ap.X) < BPXMinDistance;
                    IsShouldHighLightAnchor = Math.Abs(ap.Y) < BPYMaxDistance && Math.Abs(ap.Y) < BPYMinDistance;
                    break;
                // Masonry Pier (YZ)
                case 3:
                    // For a pier, Y is tested against the X distances and Z against the Y
                    // distances.
                    shouldHighLightAnchor = Math.Abs(ap.Y) < BPXMaxDistance && Math.Abs(ap.Y) < BPXMinDistance;
                    IsShouldHighLightAnchor = Math.Abs(ap.Z) < BPYMaxDistance && Math.Abs(ap.Z) < BPYMinDistance;
                    break;
            }
            // Both axes must pass for the anchor to count as inside.
            return shouldHighLightAnchor && IsShouldHighLightAnchor;
        }
    }
}
