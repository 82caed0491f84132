/*
 * Draws the anchors of a masonry wall layout into the 3D viewport. For each anchor it numbers a
 * label, checks the anchor against the base plate, attachments, head joints and embedment to
 * decide whether it is shown in red, and builds its bolt, nut, washer and flange meshes. When
 * slotted (oval) anchors fit on the base plate, it cuts a slot outline for each one and afterwards
 * rebuilds and repositions the base plate mesh with those slots removed. The method first clears
 * the previous anchors, then draws the new ones, and stores the new point list last. It also
 * updates shared flags that carry the base-plate warning and the render state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Controls;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.ViewModel;
using DALRONO.TORMEREX.UIPresentation;
using Point3D = devDept.Geometry.Point3D;
using devDept;
using devDept.Eyeshot;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Color = System.Drawing.Color;
using Region = devDept.Eyeshot.Entities.Region;
using Vector2D = devDept.Geometry.Vector2D;
using Vector3D = devDept.Geometry.Vector3D;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;


namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    using AnchorPlacementType = CMUWallLookupTableColumns.FixtureLocation;
    using AnchorFamilyID = DALRONO.TORMEREX.BusinessLogic.AnchorFamilyID;
    using PatternType = CMUWallLookupTableColumns.InstallationLayout;
    using MasonryUnitForm = CMUWallLookupTableColumns.MasonryUnitForm;
    using FixtureType = CMUWallLookupTableColumns.FixtureType;
    /// <summary>
    /// Interaction logic for CMUWall_Layout.xaml
    /// </summary>
    public partial class CMUWall_Layout : UserControl
    {
        /// <summary>
        /// The first OvalCount anchors that reach the slot check are drawn slotted. SlotDirection
        /// is not read here; slot curves are built on RotateBasePlane.
        /// </summary>
        public void ShowAnchors(int OvalCount, List<AnchorPoint> AnchorPointLst, Plane SlotDirection)
        {
            // Starts as true, so an empty anchor list leaves the base-plate warning flag set. Each
            // anchor processed below overwrites it, so after the loop it holds the result for the
            // last anchor that was checked.
            Globals.Default.IsAnchoronBasePlateforWarning = true;
            var entities = new List<Entity>();
            var slotEntityList = new List<CompositeCurve>();
            var suppressBasePlateList = new List<ICurve>();
            // Falls back to 0 when no anchor is selected. This keeps the family comparisons below
            // from throwing.
            int AnchorFamilyId = MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor?.AnchorFamilyID ?? default;
            try
            {
                //flag pole next to anchor
                int OrientedFlagPoleFamilyId = BusinessLogic.BusinessLogic.Common.WarningsandRemarksforReport.GetNutFamilyId(MasonryCMUWall.Instance._CMUWallBusinessObject);
                // The previous anchors, the stored points and the overlap cache must be cleared
                // before anything is drawn. Otherwise old and new anchors would pile up in the
                // viewport and lists.
                RemoveAnchorEntities();
                AnchorPointList.Clear();
                _anchorOverlapCache.Clear();
                applicationLogger.InfoAsync("Anchors Details ",
                          new Dictionary<string, object> {
                            {"Anchors Count",AnchorPointLst.Count},
                            {"SlottedAnchors",OvalCount},
                            {"DesignPreset",Globals.Default.SelectedDesignPreset},
                            {"SelectedAnchorPattern",MasonryCMUWall.Instance._CMUWallBusinessObject?.SelectedPatternType?.EngName}
                          });
                // Rod embedment and the edge state do not depend on a single anchor, so they are
                // worked out once and shared by every anchor in the loop.
                bool isRodEmbedmentInvalid = ComputeIsRodEmbedmentInvalid();
                var edgeState = new EdgeCminState(MasonryCMUWall.Instance._CMUWallBusinessObject.Errorskeys, AnchorPointLst, _valuesTo3D.SelectedFixtureLocation.Value);
                // The footprint used for overlap and base-plate checks starts at the bolt
                // diameter. It is widened below to the washer or the nut corners when those apply.
                double anchorRadiusOrDiameter = AnchorDiameter;
                var anchorFamilyId = 0;
                // The wider footprint applies only when no insert family is selected or its id is
                // not 6. The washer outer diameter takes priority. Width across corners is used
                // for a nut with no washer, or for families 60 and 65. anchorFamilyId stays 0 when
                // neither branch is taken.
                if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedInsertFamilyType == null || MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedInsertFamilyType.InsertFamilyId != 6)
                {
                    if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor != null &&
                            MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID != 60
                                && WasherOD > 0)
                    {
                        anchorRadiusOrDiameter = WasherOD;
                        anchorFamilyId = AnchorFamilyId;
                    }
                    else if ((WidthAcrossCorners > 0 && NutHeight > 0 && WasherThickness == 0) ||
                              (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor != null &&
                              (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID == 60 ||
                                MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID == 65)))
                    {
                        anchorRadiusOrDiameter = WidthAcrossCorners;
                        anchorFamilyId = AnchorFamilyId;
                    }
                }
                //CHECK IF WOOD OR METAL ATTACHMENT IS FOUND HERE
                bool hasAttachments = _valuesTo3D.SelectedFixtureType?.Value == (int)StructureSystemType.Slotted && _valuesTo3D.SelectedAttachmentType.Name != "None";
                for (int i = 0; i < AnchorPointLst.Count; i++)
                {
                    Mesh anchorBolt = null;
                    Mesh orientedFlagPole = null;
                    Mesh anchorNut = null;
                    Mesh backingPlate = null;
                    var combinedOrientedMeshes = new List<Entity>();
                    Mesh washerMesh = null;

                    //CHECK IF ANCHOR IS OVERLAPPING WITH ATTACHMENTS IF ATTACHMENTS ARE PRESENT:
                    bool isAnchorOverlappingAttachment = hasAttachments && IsAnchorOverlappingAttachment(AnchorPointLst[i], anchorRadiusOrDiameter, anchorFamilyId);

                    // The minimum head-joint distance comes from the anchor group (0 when absent)
                    // and the edge property of the selected anchor size.
                    var minAnchorJointDistance = CommonValidations.GetMinimumAnchorToHeadJointDistance(MasonryCMUWall.Instance._CMUWallBusinessObject?.SelectedAnchor?.AnchorGroupId ?? 0, MasonryCMUWall.Instance._CMUWallBusinessObject?.SelectedAnchorSize?.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors?.EdgeMinGRHJ);

                    // This applies only to block units with embedded or slotted fixtures when
                    // joint coordinates exist. The anchor is projected onto (X, Z), and any
                    // returned violation marks it invalid.
                    bool isAnchorToHeadJointDistanceInvalid = _valuesTo3D.SelectedMasonryUnitForm?.Value == (int)MasonryUnitForm.Block
                                                              && (_valuesTo3D.SelectedFixtureType?.Value == (int)StructureSystemType.Embedded
                                                                  || _valuesTo3D.SelectedFixtureType?.Value == (int)StructureSystemType.Slotted)
                                                              && JointCoordinates != null
                                                              && CommonValidations.ValidateAnchorToHeadJointDistance(
                                                                                                                        new(AnchorPointLst[i].X, AnchorPointLst[i].Z),
                                                                                                                        JointCoordinates,
                                                                                                                        _valuesTo3D.SelectedFixtureLocation.Value,
                                                                                                                        minAnchorJointDistance,
                                                                                                                        _valuesTo3D.SelectedHnom?.Value ?? default,
                                                                                                                        BlockH
                                                                                                                    ).Count > 0;
                    bool isEmbedmentInvalid = false;
                    // Embedment is checked only for the left and right locations. Item1 of the
                    // returned tuple is the invalid flag, and top-of-page anchors keep false.
                    if (_valuesTo3D.SelectedFixtureLocation.Value == (int)AnchorPlacementType.LeftOfPage
                        || _valuesTo3D.SelectedFixtureLocation.Value == (int)AnchorPlacementType.RightOfPage)
                    {
                        isEmbedmentInvalid = CommonValidations.IsMasonryAnchorEmbedmentInvalid(_valuesTo3D.SelectedHnom.Value,
                                                                                                 _valuesTo3D.SelectedMasonryUnitSize?.Width ?? default,
                                                                                                 _valuesTo3D.SelectedFixtureLocation.Value,
                                                                                                 _valuesTo3D.SelectedMasonryUnitForm?.Value ?? default).Item1;
                    }
                    // All the per-anchor checks are combined into one decision about whether the
                    // anchor needs attention.
                    bool shouldHighlightAnchor = ComputeShouldHighlightAnchor(AnchorPointLst[i], anchorRadiusOrDiameter, anchorFamilyId, hasAttachments, isRodEmbedmentInvalid, isAnchorToHeadJointDistanceInvalid, isEmbedmentInvalid, edgeState);
                    bool leftFixture = _valuesTo3D.SelectedFixtureType?.Value == (int)StructureSystemType.Embedded;
                    // A flagged anchor turns red only when a base plate is shown or the fixture is
                    // embedded. For example, NoBP true with a slotted fixture leaves it in normal
                    // colour even when flagged.
                    bool highlightAnchor = shouldHighlightAnchor && (!NoBP | leftFixture);

                    LeaderAndText anchorIndexNumberText = null;
                    var anchorIndexFont = new Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
                    // Half the block width shifts top and right labels to the middle of the
                    // block's width.
                    var halfBlockW = BlockW / 2.0;
                    switch (_valuesTo3D.SelectedFixtureLocation.Value)
                    {
                        // The label sits below the anchor by the nut, washer and plate-top
                        // heights, plus the plate thickness unless the fixture is cast in place.
                        // For example, nut 0.5, washer 0.1, plate 0.75 and top 0 give Y − 1.35.
                        case (int)AnchorPlacementType.LeftOfPage:
                            // Best Edit Name: Label placement start X
                            double labelPlacementX = AnchorPointLst[i].X;
                            // Best Edit Name: Label placement start Y
                            double labelPlacementY = AnchorPointLst[i].Y - (_valuesTo3D.SelectedFixtureType.Value == (int)FixtureType.CastInPlace ?
                                                     NutHeight + WasherThickness + BasePlateTop :
                                                     NutHeight + WasherThickness + BPThickness + BasePlateTop);
                            // Best Edit Name: Label placement start Z
                            double labelPlacementZ = AnchorPointLst[i].Z;
                            anchorIndexNumberText = new LeaderAndText(labelPlacementX, labelPlacementY, labelPlacementZ, $"{i + 1}", anchorIndexFont, Color.Black, new Vector2D(0, 10));
                            break;
                        case (int)AnchorPlacementType.TopOfPage:

                            // Without a wall entity, the stored wall height stands in for the top
                            // of the wall's bounding box.
                            double wallTopZ = wallRef != null ? wallRef.BoxMax.Z : wallHeight;
                            var zCoor = _valuesTo3D.SelectedFixtureType.Value == (int)FixtureType.CastInPlace ?
                                        (wallTopZ + NutHeight + WasherThickness + BasePlateTop) :
                                        (wallTopZ + NutHeight + WasherThickness + BPThickness + BasePlateTop);
                            // All three construction series place the top label at the same point:
                            // half a block width across, above the stacked hardware.
                            switch (_valuesTo3D.SelectedMasonryStructure.Value)
                            {
                                case (int)ConstructionSeries.SingleWythe:
                                    anchorIndexNumberText = new LeaderAndText(AnchorPointLst[i].X, AnchorPointLst[i].Y + halfBlockW, zCoor, $"{i + 1}", anchorIndexFont, Color.Black, new Vector2D(0, 10));
                                    break;
                                case (int)ConstructionSeries.DoubleWythe:
                                    anchorIndexNumberText = new LeaderAndText(AnchorPointLst[i].X, AnchorPointLst[i].Y + halfBlockW, zCoor, $"{i + 1}", anchorIndexFont, Color.Black, new Vector2D(0, 10));
                                    break;
                                case (int)ConstructionSeries.VeneerSystem:
                                    anchorIndexNumberText = new LeaderAndText(AnchorPointLst[i].X, AnchorPointLst[i].Y + halfBlockW, zCoor, $"{i + 1}", anchorIndexFont, Color.Black, new Vector2D(0, 10));
                                    break;
                            }
                            break;
                        case (int)AnchorPlacementType.RightOfPage:
                            // The right label sits past the wall's maximum X (or wallLength when
                            // there is no wall entity). It is offset by the plate-top or plate
                            // thickness, the nut and washer heights, and a gap of 0.2·ScaleFactor.
                            double labelPlacementX2 = wallRef != null ? wallRef.BoxMax.X + (_valuesTo3D.SelectedFixtureType.Value == (int)FixtureType.CastInPlace ? BasePlateTop : BPThickness)
                                                                       + NutHeight + WasherThickness + 0.2 * ScaleFactor : (_valuesTo3D.SelectedFixtureType.Value == (int)FixtureType.CastInPlace ? BasePlateTop : BPThickness)
                                                                       + wallLength + NutHeight + WasherThickness + 0.2 * ScaleFactor;
                            double labelPlacementY2 = AnchorPointLst[i].Y + halfBlockW;
                            double labelPlacementZ2 = AnchorPointLst[i].Z;
                            anchorIndexNumberText = new LeaderAndText(labelPlacementX2, labelPlacementY2, labelPlacementZ2, $"{i + 1}", anchorIndexFont, Color.Black, new Vector2D(0, 10));
                            break;
                    }

                    // Every index label gets the same Uid, bottom-centred alignment and a light
                    // fill with alpha 130 of 255. They cannot be selected and hide automatically.
                    anchorIndexNumberText.Uid = "anchorNumber";
                    anchorIndexNumberText.Alignment = ContentAlignment.BottomCenter;
                    anchorIndexNumberText.FillColor = Color.FromArgb(130, 241, 241, 241);
                    anchorIndexNumberText.Selectable = false;
                    anchorIndexNumberText.AutoHide = true;
                    ViewportLayout_CMUWall.ActiveViewport.Labels.Add(anchorIndexNumberText);
                    var cornerCenter = new Point3D(AnchorPointLst[i].X, AnchorPointLst[i].Y, AnchorPointLst[i].Z);

                    // Stays valid when there is no base plate, so anchors without a plate are
                    // never treated as off-plate.
                    var isValidAnchorLocation = true;

                    #region  Check eligibility for Slotted structure type

                    if (!NoBP && BPMesh != null)
                    {
                        // Projects the anchor onto the 2D coordinates of the plate face: (X, Z)
                        // for left, (X, Y) for top, and (Y, Z) for right. Any other location falls
                        // back to (X, Z).
                        PointXY GetSlotCheckPoint() => _valuesTo3D.SelectedFixtureLocation.Value switch
                        {
                            (int)AnchorPlacementType.LeftOfPage => new PointXY(cornerCenter.X,
                                                                               cornerCenter.Z),
                            (int)AnchorPlacementType.TopOfPage => new PointXY(cornerCenter.X,
                                                                              cornerCenter.Y),
                            (int)AnchorPlacementType.RightOfPage => new PointXY(cornerCenter.Y,
                                                                                cornerCenter.Z),
                            _ => new PointXY(cornerCenter.X,
                                             cornerCenter.Z),
                        };


                        // Tests whether the widened anchor footprint fits inside the base plate
                        // mesh for the current location, unit width and fixture type.
                        isValidAnchorLocation = CommonValidations.IsAnchorInsideBasePlate(GetSlotCheckPoint(),
                                                                         _valuesTo3D.SelectedFixtureLocation.Value,
                                                                         BPMesh,
                                                                         anchorRadiusOrDiameter,
                                                                         Plane.XY,
                                                                         BPThickness,
                                                                         _valuesTo3D.SelectedMasonryUnitSize.Width,
                                                                         _valuesTo3D.SelectedFixtureType.Value);
                    }

                    // The slotted path needs remaining oval count, a base plate mesh and an anchor
                    // family other than 72. Anchors beyond the count fall to the plain branches
                    // below.
                    if (OvalCount != 0 && BPMesh != null && AnchorFamilyId != 72)
                    {
                        if (isValidAnchorLocation)
                        {
                            // Create CompositeCurve - Rectangle and Halfcircles

                            var anchorColor = highlightAnchor ? (Color?)Color.Red : null;
                            CreateAndStyleAnchorParts(AnchorPointLst[i], OrientedFlagPoleFamilyId, AnchorFamilyId, anchorColor, Color.Gray, true, out anchorBolt, out orientedFlagPole, out anchorNut, out backingPlate, out combinedOrientedMeshes, out washerMesh);
                            // Builds the slot outline on the base-plate plane, sized from
                            // AnchorDiameter and half of it. It is then moved to the anchor
                            // according to the placement.
                            var slotEntity = CompositeCurve.CreateSlot(RotateBasePlane, AnchorDiameter, AnchorDiameter / 2, false);
                            // Copies the anchor coordinates into new point objects; the
                            // translations below read only from these copies.
                            var newAnchorPointList = AnchorPointLst.Select(c => new AnchorPoint { X = c.X, Y = c.Y, Z = c.Z }).ToList();
                            switch (_valuesTo3D.SelectedFixtureLocation.Value)
                            {
                                case (int)AnchorPlacementType.LeftOfPage:
                                    // Reorienting slot's start and end point - (start.X - W/2) and (end.X - W/2)
                                    var subtractFlagPoleLength = _valuesTo3D.SelectedFixtureType.Value == (int)StructureSystemType.Slotted ? GetFaceOfWallBPZOffset() : 0.0;
                                    if (RotateBasePlane == Plane.XZ)
                                    {
                                        // On the XZ plane the slot starts half a diameter left of
                                        // the anchor. Double wythe shifts it further left and
                                        // veneer shifts it right by half the X spacing plus the
                                        // edge distance, or 8·ScaleFactor when the edge is
                                        // infinite. For example, X 10, diameter 0.5, edge 2,
                                        // spacing 4 gives 10 − 0.25 − 2 − 2 = 5.75.
                                        var translation = newAnchorPointList[i].X - (AnchorDiameter / 2.0) ;
                                        if (_valuesTo3D.SelectedMasonryStructure.Value == (int)ConstructionSeries.DoubleWythe)
                                            translation -= IsEdgeCxMinusInfinity ? (AnchorXSpacing / 2.0) + (8 * ScaleFactor) : EdgeCxMinusValue + (AnchorXSpacing / 2.0);
                                        else if (_valuesTo3D.SelectedMasonryStructure.Value == (int)ConstructionSeries.VeneerSystem)
                                            translation += IsEdgeCxPlusInfinity ? (AnchorXSpacing / 2.0) + (8 * ScaleFactor) : EdgeCxPlusValue + (AnchorXSpacing / 2.0);

                                        slotEntity.Translate(translation, newAnchorPointList[i].Y, newAnchorPointList[i].Z - subtractFlagPoleLength);
                                    }
                                    else
                                    {
                                        // On other planes the X shift is the same without the
                                        // half-diameter, and the half-diameter is taken from Z
                                        // instead.
                                        var translation = newAnchorPointList[i].X;
                                        if (_valuesTo3D.SelectedMasonryStructure.Value == (int)ConstructionSeries.DoubleWythe)
                                            translation -= IsEdgeCxMinusInfinity ? (AnchorXSpacing / 2.0) + (8 * ScaleFactor) : EdgeCxMinusValue + (AnchorXSpacing / 2.0);
                                        else if (_valuesTo3D.SelectedMasonryStructure.Value == (int)ConstructionSeries.VeneerSystem)
                                            translation += IsEdgeCxPlusInfinity ? (AnchorXSpacing / 2.0) + (8 * ScaleFactor) : EdgeCxPlusValue + (AnchorXSpacing / 2.0);

                                        slotEntity.Translate(translation, newAnchorPointList[i].Y, newAnchorPointList[i].Z - (AnchorDiameter / 2.0) - subtractFlagPoleLength);
                                    }
                                    break;
                                case (int)AnchorPlacementType.TopOfPage:
                                    // Reorienting slot's start and end point - (start.Y - W/2) and (end.Y - W/2)
                                    var translatedValue = newAnchorPointList[i].Y;
                                    // Tracks whether the base-plate move already set the slot Y,
                                    // so the two-anchor rule below does not override it.
                                    var isTranslatedValueSet = false;
                                    // Brings slotted cut to the top of the BasePlate and also centers it horizontally
                                    if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.Value != (int)PatternType.TwoAnchorsRowA)
                                    {
                                        if (_valuesTo3D.SelectedFixtureType.Value == (int)FixtureType.CastInPlace || _valuesTo3D.SelectedFixtureType.Value == (int)StructureSystemType.Slotted)
                                        {
                                            if (_valuesTo3D.SelectedFixtureLocation.Value == (int)AnchorPlacementType.TopOfPage)
                                            {
                                                if (IsBasePlateMove || (!Isedgecyplus && EdgeCyPlusValue != EdgeCyMinusValue) || Isedgecyplus)
                                                {
                                                    // Moves the slot toward the chosen Y edge. For
                                                    // example, Y 4, edge 1.5, Y spacing 3 and block
                                                    // width 8 give 4 + 1.5 + 1.5 − 4 = 3 on the plus
                                                    // side.
                                                    translatedValue = Isedgecyplus ? newAnchorPointList[i].Y + EdgeCyPlusValue + (AnchorYSpacing / 2) - (BlockW / 2)
                                                                                   : newAnchorPointList[i].Y - EdgeCyMinusValue - (AnchorYSpacing / 2) + (BlockW / 2);
                                                    isTranslatedValueSet = true;
                                                }
                                            }
                                        }
                                    }

                                    // Applies to a single row of two anchors, whether from the
                                    // preset pattern or a 1×2 custom layout, when the value was
                                    // not set above.
                                    if (!isTranslatedValueSet
                                        && (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.Value == (int)PatternType.TwoAnchorsRowA
                                            || (IsCustomAnchorLayout
                                                && MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfRows == 1
                                                && MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols == 2)))
                                    {
                                        // At 90° or 270° the edge-plus-half-spacing rule applies.
                                        // Otherwise the plus side gives Y − (W/2 − edge) and the
                                        // minus side gives Y + W/2 − edge. For example, W 8 and
                                        // minus edge 3 give Y + 1.
                                        if (_valuesTo3D.AnchorRotation == 90 || _valuesTo3D.AnchorRotation == 270)
                                            translatedValue = Isedgecyplus ? newAnchorPointList[i].Y + EdgeCyPlusValue + (AnchorYSpacing / 2) - (BlockW / 2)
                                                                       : newAnchorPointList[i].Y - EdgeCyMinusValue - (AnchorYSpacing / 2) + (BlockW / 2);
                                        else
                                            translatedValue = Isedgecyplus ? newAnchorPointList[i].Y - ((BlockW / 2) - EdgeCyPlusValue)
                                                                       : newAnchorPointList[i].Y - ((BlockW / 2) - (BlockW - EdgeCyMinusValue));
                                    }

                                    if (RotateBasePlane == Plane.XY)
                                    {
                                        var translation = newAnchorPointList[i].X - (AnchorDiameter / 2.0);
                                        var slotY = translatedValue;
                                        // Only double wythe and veneer keep the adjusted Y. A
                                        // single wythe resets the slot to the anchor's own Y.
                                        if (_valuesTo3D.SelectedMasonryStructure.Value == (int)ConstructionSeries.DoubleWythe)
                                            translation -= IsEdgeCxMinusInfinity ? (AnchorXSpacing / 2.0) + (8 * ScaleFactor) : EdgeCxMinusValue + (AnchorXSpacing / 2.0);
                                        else if (_valuesTo3D.SelectedMasonryStructure.Value == (int)ConstructionSeries.VeneerSystem)
                                            translation += IsEdgeCxPlusInfinity ? (AnchorXSpacing / 2.0) + (8 * ScaleFactor) : EdgeCxPlusValue + (AnchorXSpacing / 2.0);
                                        else
                                            slotY = newAnchorPointList[i].Y;

                                        slotEntity.Translate(translation, slotY, newAnchorPointList[i].Z);
                                    }
                                    else
                                    {
                                        var translation = newAnchorPointList[i].X;
                                        var slotY = translatedValue;
                                        if (_valuesTo3D.SelectedMasonryStructure.Value == (int)ConstructionSeries.DoubleWythe)
                                            translation -= IsEdgeCxMinusInfinity ? (AnchorXSpacing / 2.0) + (8 * ScaleFactor) : EdgeCxMinusValue + (AnchorXSpacing / 2.0);
                                        else if (_valuesTo3D.SelectedMasonryStructure.Value == (int)ConstructionSeries.VeneerSystem)
                                            translation += IsEdgeCxPlusInfinity ? (AnchorXSpacing / 2.0) + (8 * ScaleFactor) : EdgeCxPlusValue + (AnchorXSpacing / 2.0);
                                        else
                                            slotY = newAnchorPointList[i].Y;
                                        slotEntity.Translate(translation, slotY - (AnchorDiameter / 2.0), newAnchorPointList[i].Z);
                                    }
                                    break;
                                case (int)AnchorPlacementType.RightOfPage:
                                    // The right-of-page slot Y uses the X-edge values and the X
                                    // spacing, because the plate lies across the wall's end.
                                    var TopoPageSSTranslatedValue = newAnchorPointList[i].Y;
                                    if (_valuesTo3D.SelectedFixtureType.Value == (int)StructureSystemType.Slotted && _valuesTo3D.SelectedFixtureLocation.Value == (int)AnchorPlacementType.RightOfPage)
                                    {
                                        // Shifts the slot toward the plus or minus X edge whenever
                                        // the base plate moved, either X edge is set, or the two X
                                        // edge values differ.
                                        if (IsBasePlateMove || (!Isedgecyplus && EdgeCxPlusValue != EdgeCxMinusValue) || Isedgecyplus)
                                            TopoPageSSTranslatedValue = Isedgecyplus ? TopoPageSSTranslatedValue + EdgeCxPlusValue + (AnchorXSpacing / 2.0) - (BlockW / 2)
                                                                                     : TopoPageSSTranslatedValue - EdgeCxMinusValue - (AnchorXSpacing / 2.0) + (BlockW / 2);
                                    }
                                    // Brings slotted cut to the top of the BasePlate and also centers it horizontally
                                    if (RotateBasePlane == Plane.YZ)
                                    {
                                        // Z comes from the end-of-wall placement helper. The YZ
                                        // plane passes false and also takes half a diameter from
                                        // Y.
                                        slotEntity.Translate(newAnchorPointList[i].X,
                                                             TopoPageSSTranslatedValue - (AnchorDiameter / 2.0),
                                                             GetEndOfWallPlacement(newAnchorPointList[i].Z, false).SlotLocalZ);
                                    }
                                    else
                                    {
                                        slotEntity.Translate(newAnchorPointList[i].X,
                                                             TopoPageSSTranslatedValue,
                                                             GetEndOfWallPlacement(newAnchorPointList[i].Z, true).SlotLocalZ);
                                    }
                                    break;
                            }

                            // Slot curves are collected here and subtracted from the base plate
                            // after every anchor is drawn.
                            slotEntityList.Add(slotEntity);
                            Globals.Default.IsAnchoronBasePlateforWarning = true;
                        }
                        else
                        {
                            // An anchor off the plate gets no slot and is always red, but it still
                            // uses up one of the oval count.
                            CreateAndStyleAnchorParts(AnchorPointLst[i], OrientedFlagPoleFamilyId, AnchorFamilyId, Color.Red, null, false, out anchorBolt, out orientedFlagPole, out anchorNut, out backingPlate, out combinedOrientedMeshes, out washerMesh);
                            Globals.Default.IsAnchoronBasePlateforWarning = false;
                        }
                        // Counts down the slotted anchors. For example, with OvalCount 2 and four
                        // anchors, the third and fourth anchors take the plain branches.
                        OvalCount--;
                    }
                    else if (isValidAnchorLocation)
                    {
                        var anchorColor = highlightAnchor ? (Color?)Color.Red : null;
                        CreateAndStyleAnchorParts(AnchorPointLst[i], OrientedFlagPoleFamilyId, AnchorFamilyId, anchorColor, null, false, out anchorBolt, out orientedFlagPole, out anchorNut, out backingPlate, out combinedOrientedMeshes, out washerMesh);
                        Globals.Default.IsAnchoronBasePlateforWarning = true;
                    }
                    else
                    {
                        CreateAndStyleAnchorParts(AnchorPointLst[i], OrientedFlagPoleFamilyId, AnchorFamilyId, Color.Red, null, false, out anchorBolt, out orientedFlagPole, out anchorNut, out backingPlate, out combinedOrientedMeshes, out washerMesh);
                        Globals.Default.IsAnchoronBasePlateforWarning = false;
                    }

                    #endregion

                    #region ADD IN BACKING PLATE, FLAG POLE, AND FLAG POLE NUT TO VIEWPORT

                    // Anchor edge styling is applied only when a bolt mesh was built. Washer and
                    // backing plate are styled only for the flange families that add them.
                    if (anchorBolt != null)
                    {
                        anchorBolt.LineTypeName = "anchors";
                        anchorBolt.EdgeStyle = Mesh.edgeStyleType.Simplified;

                        if (OrientedFlagPoleFamilyId == (int)AnchorFamilyID.GenericOrientedFlange && washerMesh != null)
                        {
                            washerMesh.LineTypeName = "anchors";
                            washerMesh.EdgeStyle = Mesh.edgeStyleType.Simplified;
                        }

                        if (OrientedFlagPoleFamilyId == (int)AnchorFamilyID.BraterioRedHeadOrientedFlange || OrientedFlagPoleFamilyId == (int)AnchorFamilyID.WeldingOnNutOrientedFlange)
                        {
                            if (backingPlate != null)
                            {
                                backingPlate.LineTypeName = "anchors";
                                backingPlate.EdgeStyle = Mesh.edgeStyleType.Simplified;
                            }
                        }
                    }

                    // Add to Entities
                    if (!(OrientedFlagPoleFamilyId == (int)AnchorFamilyID.GenericOrientedFlange ||
                         OrientedFlagPoleFamilyId == (int)AnchorFamilyID.WeldingOnNutOrientedFlange ||
                         OrientedFlagPoleFamilyId == (int)AnchorFamilyID.BraterioRedHeadOrientedFlange))
                    {
                        if (AnchorFamilyId != 60)
                        {
                            if (anchorNut != null)
                                ViewportLayout_CMUWall.Entities.Add(anchorNut);
                        }
                        if (orientedFlagPole != null)
                            ViewportLayout_CMUWall.Entities.Add(orientedFlagPole);
                    }
                    ViewportLayout_CMUWall.Entities.Add(anchorBolt);
                    // The backing plate and combined meshes are added only when the list is
                    // non-empty. The generic flange adds its washer instead.
                    if ((OrientedFlagPoleFamilyId == (int)AnchorFamilyID.BraterioRedHeadOrientedFlange || OrientedFlagPoleFamilyId == (int)AnchorFamilyID.WeldingOnNutOrientedFlange)
                        && combinedOrientedMeshes != null && backingPlate != null && combinedOrientedMeshes.Count > 0)
                    {
                        ViewportLayout_CMUWall.Entities.Add(backingPlate);
                        ViewportLayout_CMUWall.Entities.AddRange(combinedOrientedMeshes);
                    }
                    else if (OrientedFlagPoleFamilyId == (int)AnchorFamilyID.GenericOrientedFlange && washerMesh != null)
                    {
                        ViewportLayout_CMUWall.Entities.Add(washerMesh);
                    }

                    anchorBolt = null;
                    orientedFlagPole = null;
                    anchorNut = null;
                    combinedOrientedMeshes = null;
                    washerMesh = null;
                    backingPlate = null;

                    #endregion
                }
                // The base plate is rebuilt only when at least one slot was cut and a base plate
                // is shown. The old mesh is removed from the viewport first so it is not drawn
                // twice.
                if (slotEntityList.Count > 0 && !NoBP)
                {
                    if (BPMesh != null)
                        RemoveEntityFromViewport(BPMesh);
                    BPMesh = null;
                    // The outline goes first and each slot follows, so the region built below is
                    // the plate with the slots as holes.
                    suppressBasePlateList.Add(BPLinearPath);
                    for (int i = 0; i < slotEntityList.Count; i++)
                    {
                        suppressBasePlateList.Add(slotEntityList[i]);

                        var tempRegion = new Region(slotEntityList[i], RotateBasePlane);
                        // Each slot is also subtracted from the stored plate region one at a time.
                        // A null result skips the rebuild.
                        BPRegion = Region.Difference(BPRegion, tempRegion);
                    }

                    if (suppressBasePlateList != null && BPRegion != null)
                    {
                        try
                        {
                            var difRegion = new Region(suppressBasePlateList, RotateBasePlane);
                            // Extrudes by the negative plate thickness. It is positive for the YX,
                            // ZX and ZY planes, whose normals point the opposite way to XY, XZ and
                            // YZ.
                            var startZ = -BPThickness;

                            if (RotateBasePlane == Plane.YX || RotateBasePlane == Plane.ZX || RotateBasePlane == Plane.ZY)
                                startZ = BPThickness;

                            BPMesh = difRegion.ExtrudeAsMesh(_valuesTo3D.SelectedFixtureLocation.Value == (int)AnchorPlacementType.RightOfPage || IsCustomBP ? startZ : startZ, 0.1, Mesh.natureType.Plain);
                        }
                        catch (Exception ex)
                        {
                            applicationLogger.ErrorAsync("Masonry - Error in function ShowAnchors() for oval anchor: ", ex);
                            BPRegion = new AnchorPlateRegion(BPLinearPath);
                            BPMesh = BPRegion.ExtrudeAsMesh(-BPThickness, 0.001 * ScaleFactor, Mesh.natureType.Plain);
                        }

                        // Runs after the new mesh exists and before any translation below.
                        SetPositionedBasePlateCentroid();

                        BPMesh.ColorMethod = colorMethodType.byEntity;
                        BPMesh.Color = Color.DarkSlateGray;
                        BPMesh.LineTypeName = "rectPlate";
                        BPMesh.EdgeStyle = Mesh.edgeStyleType.Simplified;

                        // m is the offset passed as the second value to TranslateBasePlate. It
                        // defaults to half the block width and is changed below when the plate
                        // moved or an edge distance is set.
                        var m = BlockW / 2;

                        // Finds the vertices with the lowest and highest Z. Their midpoint decides
                        // on which side of the wall end a right-of-page plate sits.
                        var minYMesh = BPMesh.Vertices.OrderBy(t => t.Z).First();
                        var maxYMesh = BPMesh.Vertices.OrderBy(t => t.Z).Last();

                        var midZ = (minYMesh.Z + maxYMesh.Z) / 2.0;

                        // Best Edit Name: To move base plate length-wise centered on blocks
                        var spacing = GetAnchorSpacing();

                        switch (_valuesTo3D.SelectedFixtureLocation.Value)
                        {
                            case (int)AnchorPlacementType.TopOfPage:
                                // Custom layouts and two-anchor rows at 0°, 180° or 360° measure
                                // from the edge only. Otherwise the anchor spacing is added. For
                                // example, W 8, plus edge 1.5 and spacing 3 give 8 − 4.5 = 3.5.
                                if (IsBasePlateMove || (!Isedgecyplus && EdgeCyPlusValue != EdgeCyMinusValue) || Isedgecyplus)
                                {
                                    if (_valuesTo3D.SelectedLayoutPattern.Value == (int)PatternType.Custom
                                    || ((MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.Value == (int)PatternType.TwoAnchorsRowA
                                        || MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.Value == (int)PatternType.TwoAnchorsColumn
                                        || (IsCustomAnchorLayout
                                            && MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfRows == 1
                                            && MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols == 2))
                                        && (_valuesTo3D.AnchorRotation == 0 || _valuesTo3D.AnchorRotation == 180 || _valuesTo3D.AnchorRotation == 360)))
                                    {
                                        m = Isedgecyplus ? BlockW - EdgeCyPlusValue : EdgeCyMinusValue;
                                    }
                                    else
                                    {
                                        m = Isedgecyplus ? BlockW - (spacing + EdgeCyPlusValue) : spacing + EdgeCyMinusValue;
                                    }
                                }
                                break;
                            case (int)AnchorPlacementType.RightOfPage:
                                // The end-of-wall plate uses the X edge values in place of the Y
                                // edge values, with the same custom versus spacing rule.
                                if (IsBasePlateMove || (!Isedgecyplus && EdgeCxPlusValue != EdgeCxMinusValue) || Isedgecyplus)
                                {
                                    if (_valuesTo3D.SelectedLayoutPattern.Value == (int)PatternType.Custom)
                                    {
                                        m = Isedgecyplus ? BlockW - EdgeCxPlusValue : EdgeCxMinusValue;
                                    }
                                    else
                                    {
                                        m = Isedgecyplus ? BlockW - (spacing + EdgeCxPlusValue) : spacing + EdgeCxMinusValue;
                                    }
                                }
                                break;
                        }
                        switch (_valuesTo3D.SelectedFixtureLocation?.Value)
                        {
                            case (int)AnchorPlacementType.TopOfPage:
                                // Top plates sit at the wall top plus the plate thickness. Veneer
                                // shifts them by the negative X-plus edge and double wythe by the
                                // positive X-minus edge, adding half the X spacing except in
                                // custom layouts.
                                if (_valuesTo3D.SelectedMasonryStructure.Value == (int)ConstructionSeries.VeneerSystem)
                                {
                                    if (_valuesTo3D.SelectedLayoutPattern.Value == (int)PatternType.Custom)
                                    {
                                        TranslateBasePlate(IsEdgeCxPlusInfinity ? -(8 * ScaleFactor) : -EdgeCxPlusValue,
                                            m,
                                            wallRef != null ? wallRef.BoxMax.Z + BPThickness : wallHeight + BPThickness);
                                    }
                                    else
                                    {
                                        TranslateBasePlate(IsEdgeCxPlusInfinity ? -(AnchorXSpacing / 2.0) - (8 * ScaleFactor) : -(AnchorXSpacing / 2.0) - EdgeCxPlusValue,
                                                            m,
                                                            wallRef != null ? wallRef.BoxMax.Z + BPThickness : wallHeight + BPThickness);
                                    }
                                }
                                else if (_valuesTo3D.SelectedMasonryStructure.Value == (int)ConstructionSeries.DoubleWythe)
                                {
                                    if (_valuesTo3D.SelectedLayoutPattern.Value == (int)PatternType.Custom)
                                    {
                                        TranslateBasePlate(IsEdgeCxMinusInfinity ? 8 * ScaleFactor : EdgeCxMinusValue,
                                                            m,
                                                            wallRef != null ? wallRef.BoxMax.Z + BPThickness : wallHeight + BPThickness);
                                    }
                                    else
                                    {
                                        TranslateBasePlate(IsEdgeCxMinusInfinity ? (AnchorXSpacing / 2.0) + (8 * ScaleFactor) : (AnchorXSpacing / 2.0) + EdgeCxMinusValue,
                                                            m,
                                                            wallRef != null ? wallRef.BoxMax.Z + BPThickness : wallHeight + BPThickness);
                                    }
                                }
                                else
                                {
                                    TranslateBasePlate(0,
                                                        m,
                                                        wallRef != null ? wallRef.BoxMax.Z + BPThickness : wallHeight + BPThickness);
                                }
                                ViewportLayout_CMUWall.Entities.Add(BPMesh);
                                break;
                            case (int)AnchorPlacementType.RightOfPage:
                                // Without a wall entity, X is the midpoint of the two BMX
                                // distances. With one, the wall's max X is used, plus the plate
                                // thickness when midZ is not below zero.
                                TranslateBasePlate(
                                    wallRef != null
                                        ? midZ < 0
                                            ? wallRef.BoxMax.X
                                            : wallRef.BoxMax.X + BPThickness
                                        : (BMXMaxDistance / 2.0) + (BMXMinDistance / 2.0),
                                    m,
                                    GetEndOfWallPlacement(0, false).ReplacementPlateZ
                                );
                                ViewportLayout_CMUWall.Entities.Add(BPMesh);
                                break;
                            default:
                                {
                                    // Other locations snap the plate to the centre block. Slotted
                                    // fixtures are then shifted by the face-of-wall offset,
                                    // matching the Z shift given to their slots.
                                    AttachBasePlateToBlock(centerBlock, BPMesh, BlockW, -BPThickness);
                                    if (_valuesTo3D.SelectedFixtureType.Value == (int)StructureSystemType.Slotted)
                                    {
                                        double offSetFlagPole = GetFaceOfWallBPZOffset();
                                        if (offSetFlagPole != 0)
                                        {
                                            TranslateBasePlate(0, 0, offSetFlagPole);
                                        }
                                    }

                                    ViewportLayout_CMUWall.Entities.Add(BPMesh, Color.DarkSlateGray);
                                    break;
                                }
                        }
                    }
                    else
                    {
                        // With no plate region left, a fresh plate is created instead of the
                        // slotted one.
                        CreateBasePlate(4, BPSize, _valuesTo3D.SelectedFixtureLocation);
                    }
                }
                else
                {
                    // With no slots or no base plate shown, the plate is recreated, except for
                    // post and cast-in-place fixtures.
                    if (_valuesTo3D.SelectedFixtureType?.Value != (int)FixtureType.Post)
                    {
                        if (_valuesTo3D.SelectedFixtureType?.Value != (int)FixtureType.CastInPlace)
                        {
                            CreateBasePlate(4, BPSize, _valuesTo3D.SelectedFixtureLocation);
                        }
                    }
                }

                // Custom layouts replace the custom point list. Other layouts append to
                // AnchorPointList, which was cleared at the start.
                if (IsCustomAnchorLayout)
                {
                    CustomAnchorPointsList.Clear();
                    CustomAnchorPointsList.AddRange(AnchorPointLst);
                }
                else
                    AnchorPointList.AddRange(AnchorPointLst.ToList());
                ViewportLayout_CMUWall.Entities.AddRange(entities);
                // Regenerates the entities so everything added above is shown.
                ViewportLayout_CMUWall.Entities.Regen();

            }
            catch (EyeshotException ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function ShowAnchors(): ", ex);
            }
            catch (Exception ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("Masonry - Error in function ShowAnchors(): ", ex);
            }
        }
    }
}
