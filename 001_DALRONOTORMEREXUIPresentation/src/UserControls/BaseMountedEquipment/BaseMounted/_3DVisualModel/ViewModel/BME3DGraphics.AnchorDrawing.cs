/*
 * Builds the anchor geometry of the base-mounted equipment 3D view from the selection held by the
 * BaseMounted business singleton, using pattern points and thickness fields that this partial
 * class shares with its other parts. The one method first works out a nut family number from the
 * selected anchor group. It then strips the previous anchor labels and anchor-line entities, and
 * walks either the custom AnchorPoint list or the standard Point3D list. For each point, Z offsets
 * come from three tests in order: inside the base-plate shape, inside rectangular or cylindrical
 * equipment, then the nut and anchor family. Slotted custom points are gathered and cut into a
 * rebuilt base plate after the loop.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DALRONO.TORMEREX.Shared;
using Circle = devDept.Eyeshot.Entities.Circle;
using Plane = devDept.Geometry.Plane;
using Region = devDept.Eyeshot.Entities.Region;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.ViewModel
{
    using BusinessLogic = DALRONO.TORMEREX.BusinessLogic.BusinessLogic;

    public partial class BME3DGraphics
    {

        /// <summary>
        /// Removes every anchor label and anchor entity from the 3D view, then redraws one anchor
        /// per pattern point with its nut, washer or countersunk head and a numbered label. For
        /// slotted holes in a custom pattern it also rebuilds the base plate with the slots cut
        /// out. Any exception is logged and clears Is3DRendered, so a failed redraw leaves the view
        /// marked as not rendered.
        /// </summary>
        public void DrawActualAnchorWithSelectedPattern()
        {
            // One try covers the whole redraw. An exception thrown while reading the selection,
            // while clearing old items or while drawing any single point ends the loop at that
            // point. The points after it then get no shaft and no label until a later call runs
            // through without failing.
            try
            {
                // Stays 0 when no selection below sets it. A value of 0 matches none of the
                // nut-family tests (4, 5, 9), so such anchors take the generic placement branches.
                int nutFamilId = 0;
                // Holds viewport label indexes, not labels. They are gathered in a first pass and
                // removed in a second pass, because removing during the forward indexed scan would
                // shift positions that are still to be read and skip some labels.
                List<int> label_indexs = new List<int>();
                // Anchor group 1 starts from the anchor size's own NutFamilyID. The first
                // mechanical additional-properties entry replaces it only when that entry is above
                // 0. Example: a size value of 3 with entry[0] at 0 keeps 3, while entry[0] at 7
                // gives 7.
                if (BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor != null && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorGroupId == 1 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize != null)
                {
                    // The size-level value is copied whatever it is, including 0 or a negative
                    // number. Only the override from the additional-properties list below demands
                    // a value above 0. If the anchor group is not 1, 2 or 3, none of these blocks
                    // runs and nutFamilId stays at its initial 0.
                    nutFamilId = BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.NutFamilyID;
                    // Only element 0 of the mechanical list is consulted. A null list, an empty
                    // list or a first entry of 0 or less all leave the size-level value in place.
                    // Entries after the first never take part, however many there are.
                    if (BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors != null && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors.Count > 0 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].NutFamilyID > 0)
                    {
                        // Anchor group 1 gets its final nut family here when the first mechanical
                        // entry is positive. Nothing later in this method changes nutFamilId for
                        // this group, because the group 2 and group 3 tests each require a
                        // different AnchorGroupId.
                        nutFamilId = BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].NutFamilyID;
                    }
                }
                // Anchor group 2 takes its nut family only from the first adhesive insert entry,
                // and only when that entry is above 0. Otherwise the value stays 0.
                if (BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor != null && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorGroupId == 2 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize != null && (BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors != null && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors.Count > 0 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].NutFamilyID > 0))
                {
                    // Group 2 never reads SelectedAnchorSize and has no size-level fallback,
                    // unlike groups 1 and 3. With a null insert size, a null or empty adhesive
                    // list, or a first entry of 0 or less, its anchors take the generic placement
                    // with nutFamilId 0.
                    nutFamilId = BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].NutFamilyID;
                }
                // For anchor group 3 the insert size is read first and the anchor size second.
                // When both have a positive cast-in-place entry, the anchor size value wins
                // because it is assigned last.
                if (BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor != null && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorGroupId == 3)
                {
                    // A null insert size skips only the first half of group 3. The anchor-size
                    // test below still runs and can set the value by itself. Example: no insert
                    // size and an anchor-size cast-in-place entry of 4 give nutFamilId 4.
                    if (BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize != null)
                    {
                        // The insert size's own NutFamilyID is copied without a range check. A 0
                        // or negative value here only replaces the initial 0, and either positive
                        // entry below can still replace it.
                        nutFamilId = BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize.NutFamilyID;
                        // Same rule as for group 1: only element 0 of the cast-in-place list
                        // counts, and only when it is above 0.
                        if (BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts != null && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts.Count > 0 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].NutFamilyID > 0)
                        {
                            // This value, though it comes from the insert size, can still be
                            // overwritten by the anchor-size test that follows.
                            nutFamilId = BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].NutFamilyID;
                        }
                    }
                    // This runs even when SelectedInsertSize was null. Example: the insert size
                    // gives 5 and this entry is 9, so nutFamilId ends as 9 and the
                    // countersunk-head rules for anchor family 65 can then apply.
                    if (BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize != null && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors != null && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors.Count > 0 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].NutFamilyID > 0)
                    {
                        // This is the last assignment for group 3. From here on nutFamilId is only
                        // read, and every placement test below depends on it.
                        nutFamilId = BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].NutFamilyID;
                    }
                }
                // Collects the positions of every label tagged "anchorNumber". All labels this
                // method creates carry that Uid, so a redraw never stacks numbers on top of old
                // ones.
                for (int i = 0; i < CurrentViewPort.ActiveViewport.Labels.Count; i++)
                {
                    // The Uid test is an exact, case-sensitive string comparison. Labels with a
                    // null or different Uid stay in the viewport, so labels added elsewhere in the
                    // view survive this cleanup.
                    if (CurrentViewPort.ActiveViewport.Labels[i].Uid == "anchorNumber")
                    {
                        // Indexes are added in ascending order as the scan moves forward. The
                        // descending sort below reverses that before any removal takes place.
                        label_indexs.Add(i);
                    }
                }
                // Removes from the highest index down. Removing a lower index first would shift
                // the later positions and delete the wrong labels.
                label_indexs = label_indexs.OrderByDescending(t => t).ToList();
                // With the indexes sorted high to low, each removal only shifts labels at higher
                // positions, which were already handled. Example: indexes 2 and 5 are removed as
                // 5, then 2, and index 2 still points at the same label as during the scan.
                for (int i = 0; i < label_indexs.Count; i++)
                {
                    // The label object is fetched by index and then removed by reference. This
                    // needs the index to still be valid at that moment, which the descending order
                    // ensures.
                    CurrentViewPort.ActiveViewport.Labels.Remove(CurrentViewPort.ActiveViewport.Labels[label_indexs[i]]);
                }
                // Clears the entities whose line type is "anchors" before new meshes are added.
                for (int i = CurrentViewPort.Entities.Count - 1; i >= 0; i--)
                {
                    // Walking backwards makes removal during the loop workable. Deleting entry i
                    // moves only entries above i, and all of those were checked already, so no
                    // entity is skipped. Entities with any other line type stay in the viewport.
                    if (((devDept.Eyeshot.Entities.Entity)CurrentViewPort.Entities[i]).LineTypeName == "anchors")
                    {
                        RemoveEntityFromViewport(CurrentViewPort.Entities[i]);
                    }
                }
                // Requests a repaint right after the cleanup. On the standard-pattern path no
                // later Invalidate call follows in this method, so this is the only refresh that
                // path asks for.
                CurrentViewPort.Invalidate();
                // A "Custom" pattern holds AnchorPoint items that carry slot flags. Any other
                // pattern uses plain Point3D locations from AnchorPatternPointList, and those
                // never get slots.
                if (SelectedAnchorPatternType == "Custom")
                {
                    // TempAnchorPatternPointList and AnchorPatternPointList are both refilled from
                    // the custom list. The loop below therefore draws exactly the current custom
                    // points, and the globals get the same set.
                    TempAnchorPatternPointList.Clear();
                    // The custom list is copied into the working list after Clear, so points from
                    // an earlier redraw are not kept and drawn a second time.
                    TempAnchorPatternPointList.AddRange(CustomAnchorPatternPointList);
                    // AnchorPatternPointList is the same list that the standard branch iterates.
                    // After this refill it holds the custom points as well.
                    AnchorPatternPointList.Clear();
                    AnchorPatternPointList.AddRange(CustomAnchorPatternPointList);
                    // This runs after both refills, so the list it receives already holds the
                    // current custom points rather than an emptied or earlier set.
                    AssignAnchorPointstoGlobalsbasedonPatternType(AnchorPatternPointList);
                    // A second repaint request. It comes after the pattern lists and globals
                    // change but before any new mesh is added.
                    CurrentViewPort.Invalidate();
                    if (TempAnchorPatternPointList != null)
                    {
                        // Stays empty when no point is slotted. That emptiness is what later
                        // leaves the existing base plate entity untouched.
                        List<CompositeCurve> list_composite_curves_for_slot = new List<CompositeCurve>();
                        // Filled only after the loop: first the outer plate boundary, then every
                        // slot outline. The Region constructor receives the curves in that order.
                        List<ICurve> cList = new List<ICurve>();
                        // The count comes from the custom points, so it includes slotted and round
                        // anchors alike.
                        AnchorCount = TempAnchorPatternPointList.Count;
                        // Labels are numbered from 1 in list order, so each number matches the
                        // point's position in the custom list.
                        int label_no = 0;
                        // Each AnchorPoint is handled on its own. Only the label counter, the slot
                        // list and the AnchorHeight field carry over from one point to the next.
                        foreach (AnchorPoint anchorPoint in TempAnchorPatternPointList)
                        {
                            label_no += 1;
                            // Reset for each point. When no branch below creates a label, as for
                            // nut family 9 with an anchor family other than 65, the point is drawn
                            // without a number. Its shaft also keeps the position
                            // GetCircualrAnchor gave it.
                            LeaderAndText leaderAndText = null;
                            // A point slotted along either axis gets a slot cut into the base
                            // plate after the meshes are placed. Points that are not slotted go to
                            // the round-hole branch below.
                            if (anchorPoint.m_bIsSlottAlongX || anchorPoint.m_bIsSlottAlongY)
                            {
                                // The slotted anchor spans the standoff plus the embedment depth.
                                // The standard-pattern branch also adds the base plate thickness.
                                AnchorHeight = StandOffDistance + AnchorEmbedmentDepth;
                                // The shaft is built with a negative height, so it extends
                                // downward from its origin. The Translate calls below set where
                                // its top sits.
                                Mesh mesh = GetCircualrAnchor(Plane.XY, AnchorDiameter, -AnchorHeight);
                                // The nut, washer and head start null and stay null unless the
                                // creation test below makes them. Later blocks add each of them
                                // only when it is non-null.
                                Mesh nutMesh = null;
                                Mesh washerMesh = null;
                                Mesh countersunkMesh = null;
                                // A null shaft skips this first placement and the creation of nut
                                // and washer. The later blocks decide separately, and outside the
                                // plate the shaft is rebuilt as an oval either way.
                                if (mesh != null)
                                {
                                    // Nut family 4, or nut family 5 with anchor family 9, 56 or
                                    // 26, is one placement case. The same test recurs in every
                                    // branch below.
                                    if (nutFamilId == 4 || (nutFamilId == 5 && (BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 9 || BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 56 || BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 26)))
                                    {
                                        // Translate moves relative to the mesh's current position.
                                        // If a later branch translates this mesh again, the
                                        // offsets add up rather than replace each other.
                                        mesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness + NutHeight + WasherThickness);
                                        // The label sits at the anchor's X/Y. Its height is the
                                        // stack of base material, plate, pad, nut and washer. The
                                        // Vector2D(0, 10) lifts the text 10 units above the leader
                                        // point.
                                        leaderAndText = new LeaderAndText(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + BasePlateThickness + NutHeight + PadThickness + WasherThickness, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.5f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                        // An alpha of 130 makes the label background partly
                                        // transparent, so geometry behind the number stays
                                        // visible.
                                        leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                        // Turning selection off keeps a click in the view from
                                        // picking the number label instead of the geometry under
                                        // it.
                                        leaderAndText.Selectable = false;
                                        leaderAndText.Uid = "anchorNumber";
                                        // BottomCenter places the text's bottom edge, centred, at
                                        // the end of the leader. Together with the vertical
                                        // offset, the number therefore stands directly above the
                                        // anchor rather than beside it.
                                        leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                    }
                                    else if (mesh != null && nutFamilId != 9)
                                    {
                                        // The 0.25 * ScaleFactor term adds a fixed gap that scales
                                        // with the drawing unit. With ScaleFactor 1 it adds 0.25.
                                        mesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness + (0.25 * ScaleFactor) + NutHeight + WasherThickness);
                                        // Take a sample stack of base material 6, pad 4, plate 1,
                                        // nut 0.5, washer 0.25 and ScaleFactor 1. This label sits
                                        // at 6 + 1 + 4 + 0.25 + 0.5 + 0.25 = 12, one plate
                                        // thickness above the 11 given to the shaft just above.
                                        leaderAndText = new LeaderAndText(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + BasePlateThickness + PadThickness + (0.25 * ScaleFactor) + NutHeight + WasherThickness, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.5f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                        leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                        leaderAndText.Selectable = false;
                                        leaderAndText.Uid = "anchorNumber";
                                        leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                    }
                                }
                                // Checked again because the first test above only picks a
                                // position. Creating the nut, washer and head is a separate step
                                // that has the same null guard.
                                if (mesh != null)
                                {
                                    // Insert family 6 gets no nut, washer or countersunk head,
                                    // only the shaft. A null insert family counts as "not 6".
                                    if (BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertFamilyType == null || BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertFamilyType.InsertFamilyId != 6)
                                    {
                                        // Every anchor outside insert family 6 receives a nut,
                                        // including anchor family 60 and the family-65 countersunk
                                        // case. Only the washer and the head depend on the family
                                        // tests below.
                                        nutMesh = GetNutMesh();
                                        // Nut family 9 with anchor family 65 gets a countersunk
                                        // head in place of a washer. Anchor family 60 gets neither
                                        // a washer nor a head.
                                        if (nutFamilId == 9 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                                        {
                                            // The head helper takes the point itself, unlike the
                                            // nut and washer helpers. Its result is still
                                            // translated by the point's X/Y further down.
                                            countersunkMesh = GetCountersunkHeadMesh(anchorPoint);
                                        }
                                        else if (BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID != 60)
                                        {
                                            // In this slotted branch, washer and head exclude each
                                            // other. Family 65 with nut family 9 gets the head and
                                            // no washer, and any family other than 60 otherwise
                                            // gets a washer. Example: family 65 with nut family 4
                                            // gets a washer and no head.
                                            washerMesh = GetWasherMesh();
                                        }
                                    }
                                }
                                // The point is probed at the top of pad plus base material. An
                                // anchor outside the base-plate shape skips the equipment tests
                                // and goes to the oval-mesh branch.
                                if (MeshBasePlateShape != null && MeshBasePlateShape.IsPointInside(new devDept.Geometry.Point3D(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness)))
                                {
                                    // Rectangular equipment is tested first. When both equipment
                                    // meshes exist, the cylinder is never consulted for this
                                    // point.
                                    if (MeshRectangularEquipment != null)
                                    {
                                        // The rectangular equipment is probed 0.5 above the pad
                                        // surface. This separates anchors under the equipment
                                        // footprint from those outside it on the plate.
                                        if (MeshRectangularEquipment.IsPointInside(new devDept.Geometry.Point3D(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness + 0.5)))
                                        {
                                            // This rebuilds the label at the same height and font
                                            // as the first placement block used for nut families 4
                                            // and 5, so the visible result does not change. The
                                            // shaft keeps the Z that block already gave it and is
                                            // not moved again here.
                                            if ((nutFamilId == 4) || (nutFamilId == 5 && (BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 9 || BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 56 || BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 26)))
                                            {
                                                leaderAndText = new LeaderAndText(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + BasePlateThickness + NutHeight + PadThickness + WasherThickness, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.5f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                                leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                                leaderAndText.Selectable = false;
                                                leaderAndText.Uid = "anchorNumber";
                                                leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                            }
                                            // This block runs after the one above, not instead of
                                            // it. Family 9 and family 65 never meet the earlier
                                            // test, so the two blocks do not both move the same
                                            // mesh.
                                            if (mesh != null && nutFamilId == 9 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                                            {
                                                // Family 65 with nut family 9 was excluded from the
                                                // first placement block, so this is the shaft's only
                                                // translation. Its Z is the pad top, 6 + 4 = 10 with
                                                // the sample stack.
                                                mesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness);
                                                // The label goes 0.5 above the plate top, 6 + 1 + 4
                                                // + 0.5 = 11.5 with the sample stack, and uses the
                                                // smaller 7.25 font.
                                                leaderAndText = new LeaderAndText(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + BasePlateThickness + PadThickness + 0.5, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.25f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                                leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                                leaderAndText.Selectable = false;
                                                leaderAndText.Uid = "anchorNumber";
                                                leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                            }
                                            // Nut and washer are added only together with a
                                            // non-null shaft, so a point without a shaft shows
                                            // neither.
                                            if (mesh != null)
                                            {
                                                // The washer is null for insert family 6, for anchor
                                                // family 60, and for the combination of nut family 9
                                                // with anchor family 65. So in this slotted branch
                                                // at most one of washer and head is ever added.
                                                if (washerMesh != null)
                                                {
                                                    // Washer and nut are both placed on the pad surface
                                                    // at the anchor's X/Y.
                                                    washerMesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness);
                                                    CurrentViewPort.Entities.Add(washerMesh, 0, Color.Gray);
                                                }
                                                if (nutMesh != null)
                                                {
                                                    // Nut and washer receive identical offsets. Any
                                                    // vertical gap between them therefore comes only
                                                    // from the meshes that GetNutMesh and GetWasherMesh
                                                    // return.
                                                    nutMesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness);
                                                    CurrentViewPort.Entities.Add(nutMesh, 0, Color.Gray);
                                                }
                                                // The shaft is added last in its group and drawn in
                                                // the anchor colour. Washer and nut are grey.
                                                CurrentViewPort.Entities.Add(mesh, 0, Color.FromArgb(255, 173, 51));
                                            }
                                            // The head is lifted 0.5 above the pad surface, the
                                            // same probe height used for the equipment test.
                                            if (countersunkMesh != null && nutFamilId == 9 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                                            {
                                                countersunkMesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness + 0.5);
                                                // In the custom-pattern loop the head is drawn in
                                                // the same orange as the shaft. The standard-pattern
                                                // loop further down draws its heads grey.
                                                CurrentViewPort.Entities.Add(countersunkMesh, 0, Color.FromArgb(255, 173, 51));
                                            }
                                            // A label reaches the viewport only through this test.
                                            // A point for which no block built a label ends up
                                            // with no number.
                                            if (leaderAndText != null)
                                            {
                                                // AutoHide lets the viewport hide the label when it
                                                // overlaps others, so crowded patterns stay
                                                // readable.
                                                leaderAndText.AutoHide = true;
                                                CurrentViewPort.ActiveViewport.Labels.Add(leaderAndText);
                                            }
                                        }
                                        else if (mesh != null)
                                        {
                                            // Outside the footprint, the label for nut families 4
                                            // and 5 drops the plate thickness. With the sample
                                            // stack it sits at 6 + 4 + 0.5 + 0.25 = 10.75 instead
                                            // of 11.75, the same Z the first placement block gave
                                            // the shaft.
                                            if ((nutFamilId == 4) || (nutFamilId == 5 && (BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 9
                                                || BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 56 || BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 26)))
                                            {
                                                leaderAndText = new LeaderAndText(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness + NutHeight + WasherThickness, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.25f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                                leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                                leaderAndText.Selectable = false;
                                                leaderAndText.Uid = "anchorNumber";
                                                leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                            }
                                            // For family 65 with nut family 9, the shaft rises by
                                            // nut, washer and 0.5 above the pad: 6 + 0.5 + 0.25 +
                                            // 0.5 + 4 = 11.25 with the sample stack. Its label
                                            // sits at 11.5.
                                            if (mesh != null && nutFamilId == 9 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                                            {
                                                mesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + NutHeight + WasherThickness + 0.5 + PadThickness);
                                                leaderAndText = new LeaderAndText(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness + BasePlateThickness + 0.5, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.25f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                                leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                                leaderAndText.Selectable = false;
                                                leaderAndText.Uid = "anchorNumber";
                                                leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                            }
                                            // Same adding order as inside the footprint: washer,
                                            // nut, shaft, then the head and finally the label.
                                            if (mesh != null)
                                            {
                                                if (washerMesh != null)
                                                {
                                                    washerMesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness);
                                                    CurrentViewPort.Entities.Add(washerMesh, 0, Color.Gray);
                                                }
                                                if (nutMesh != null)
                                                {
                                                    nutMesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness);
                                                    CurrentViewPort.Entities.Add(nutMesh, 0, Color.Gray);
                                                }
                                                CurrentViewPort.Entities.Add(mesh, 0, Color.FromArgb(255, 173, 51));
                                            }
                                            if (countersunkMesh != null && nutFamilId == 9 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                                            {
                                                countersunkMesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness + 0.5);
                                                CurrentViewPort.Entities.Add(countersunkMesh, 0, Color.FromArgb(255, 173, 51));
                                            }
                                            if (leaderAndText != null)
                                            {
                                                leaderAndText.AutoHide = true;
                                                CurrentViewPort.ActiveViewport.Labels.Add(leaderAndText);
                                            }
                                        }
                                    }
                                    else if (MeshCylinderEquipment != null)
                                    {
                                        // The cylinder probe adds the plate thickness, unlike the
                                        // rectangular probe above, which uses only pad plus base
                                        // material plus 0.5.
                                        if (MeshCylinderEquipment.IsPointInside(new devDept.Geometry.Point3D(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + BasePlateThickness + PadThickness + 0.5)))
                                        {
                                            // Inside the cylinder, the label for families 4 and 5
                                            // leaves out the plate but adds 0.5: 6 + 4 + 0.5 + 0.5
                                            // + 0.25 = 11.25 with the sample stack. The shaft
                                            // still holds the 10.75 it received in the first
                                            // placement block.
                                            if ((nutFamilId == 4) || (nutFamilId == 5 && (BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 9 ||
                                            BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 56 || BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 26)))
                                            {
                                                // In this branch the shaft is not moved for nut
                                                // family 4 or 5. Only the label gets a height.
                                                leaderAndText = new LeaderAndText(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness + NutHeight + 0.5 + WasherThickness, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.5f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                                leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                                leaderAndText.Selectable = false;
                                                leaderAndText.Uid = "anchorNumber";
                                                leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                            }
                                            // Identical to the rectangular-footprint case: the
                                            // shaft goes to the pad top and the label to 0.5 above
                                            // the plate top.
                                            if (mesh != null && nutFamilId == 9 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                                            {
                                                mesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness);
                                                leaderAndText = new LeaderAndText(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + BasePlateThickness + PadThickness + 0.5, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.25f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                                leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                                leaderAndText.Selectable = false;
                                                leaderAndText.Uid = "anchorNumber";
                                                leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                            }
                                            if (mesh != null)
                                            {
                                                if (washerMesh != null)
                                                {
                                                    washerMesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness);
                                                    CurrentViewPort.Entities.Add(washerMesh, 0, Color.Gray);
                                                }
                                                if (nutMesh != null)
                                                {
                                                    nutMesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness);
                                                    CurrentViewPort.Entities.Add(nutMesh, 0, Color.Gray);
                                                }
                                                CurrentViewPort.Entities.Add(mesh, 0, Color.FromArgb(255, 173, 51));
                                            }
                                            // The head is placed at the pad top plus 0.5, which is
                                            // 10.5 with the sample stack, in the shaft colour.
                                            if (countersunkMesh != null && nutFamilId == 9 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                                            {
                                                countersunkMesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness + 0.5);
                                                CurrentViewPort.Entities.Add(countersunkMesh, 0, Color.FromArgb(255, 173, 51));
                                            }
                                            if (leaderAndText != null)
                                            {
                                                leaderAndText.AutoHide = true;
                                                CurrentViewPort.ActiveViewport.Labels.Add(leaderAndText);
                                            }
                                        }
                                        else if (mesh != null)
                                        {
                                            // Outside the cylinder, every height, font and test
                                            // matches the branch outside the rectangular
                                            // footprint, so the two branches produce the same
                                            // drawing for a point.
                                            if ((nutFamilId == 4) || (nutFamilId == 5 && (BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 9
                                            || BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 56 || BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 26)))
                                            {
                                                leaderAndText = new LeaderAndText(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness + NutHeight + WasherThickness, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.25f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                                leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                                leaderAndText.Selectable = false;
                                                leaderAndText.Uid = "anchorNumber";
                                                leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                            }
                                            if (mesh != null && nutFamilId == 9 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                                            {
                                                mesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + NutHeight + WasherThickness + 0.5 + PadThickness);
                                                leaderAndText = new LeaderAndText(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness + BasePlateThickness + 0.5, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.25f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                                leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                                leaderAndText.Selectable = false;
                                                leaderAndText.Uid = "anchorNumber";
                                                leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                            }
                                            if (mesh != null)
                                            {
                                                if (washerMesh != null)
                                                {
                                                    washerMesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness);
                                                    CurrentViewPort.Entities.Add(washerMesh, 0, Color.Gray);
                                                }
                                                if (nutMesh != null)
                                                {
                                                    nutMesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness);
                                                    CurrentViewPort.Entities.Add(nutMesh, 0, Color.Gray);
                                                }
                                                CurrentViewPort.Entities.Add(mesh, 0, Color.FromArgb(255, 173, 51));
                                            }
                                            if (countersunkMesh != null && nutFamilId == 9 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                                            {
                                                countersunkMesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness + 0.5);
                                                CurrentViewPort.Entities.Add(countersunkMesh, 0, Color.FromArgb(255, 173, 51));
                                            }
                                            if (leaderAndText != null)
                                            {
                                                leaderAndText.AutoHide = true;
                                                CurrentViewPort.ActiveViewport.Labels.Add(leaderAndText);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // With no equipment mesh, the shaft is added at its
                                        // current position. For nut family 4, 5 and the generic
                                        // case, that position came from the translate at the top
                                        // of this branch.
                                        if (mesh != null)
                                        {
                                            if (washerMesh != null)
                                            {
                                                washerMesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness);
                                                CurrentViewPort.Entities.Add(washerMesh, 0, Color.Gray);
                                            }
                                            if (nutMesh != null)
                                            {
                                                nutMesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness);
                                                CurrentViewPort.Entities.Add(nutMesh, 0, Color.Gray);
                                            }
                                            CurrentViewPort.Entities.Add(mesh, 0, Color.FromArgb(255, 173, 51));
                                        }
                                        // In this no-equipment path no block translates the shaft
                                        // for family 65 with nut family 9. It is added where
                                        // GetCircualrAnchor built it and gets no label, while the
                                        // head is raised to the pad top plus 0.5.
                                        if (countersunkMesh != null && nutFamilId == 9 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                                        {
                                            countersunkMesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness + 0.5);
                                            CurrentViewPort.Entities.Add(countersunkMesh, 0, Color.FromArgb(255, 173, 51));
                                        }
                                        if (leaderAndText != null)
                                        {
                                            leaderAndText.AutoHide = true;
                                            CurrentViewPort.ActiveViewport.Labels.Add(leaderAndText);
                                        }
                                    }
                                }
                                else
                                {
                                    // Outside the plate shape the round shaft is replaced by an
                                    // oval mesh twice the diameter long and one diameter wide,
                                    // built on RotateBasePlane.
                                    mesh = GetOvalShapedAnchor(RotateBasePlane, 2 * AnchorDiameter, AnchorDiameter, -AnchorHeight, RotateBasePlane);
                                    // The round shaft made before the plate test is dropped here
                                    // without being added. AnchorHeight, standoff plus embedment
                                    // only, still sets the oval's depth.
                                    if ((nutFamilId == 4) || (nutFamilId == 5 && (BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 9
                                    || BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 56 || BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 26)))
                                    {
                                        // Z is the pad top plus nut minus washer: 6 + 4 + 0.5 −
                                        // 0.25 = 10.25 with the sample stack. The label below sits
                                        // two washer thicknesses higher, at 10.75.
                                        mesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness + NutHeight - WasherThickness);
                                        leaderAndText = new LeaderAndText(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness + NutHeight + WasherThickness, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.5f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                        leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                        leaderAndText.Selectable = false;
                                        leaderAndText.Uid = "anchorNumber";
                                        leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                    }
                                    else if (mesh != null && nutFamilId != 9)
                                    {
                                        // Generic nut families raise the oval to 6 + 0.5 + 0.25 +
                                        // 4 = 10.75 and put the label one plate higher, at 11.75.
                                        mesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + NutHeight + WasherThickness + PadThickness);
                                        leaderAndText = new LeaderAndText(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness + NutHeight + WasherThickness + BasePlateThickness, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.5f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                        leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                        leaderAndText.Selectable = false;
                                        leaderAndText.Uid = "anchorNumber";
                                        leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                    }
                                    // Nut family 9 with anchor family 65 places the oval mesh
                                    // above the whole stack of material, nut, washer, plate and
                                    // pad.
                                    if (mesh != null && nutFamilId == 9 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                                    {
                                        // Z sums the whole stack: 6 + 0.5 + 0.25 + 1 + 4 = 11.75.
                                        // The label uses the same value, so the number sits at the
                                        // shaft's Z.
                                        mesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + NutHeight + WasherThickness + BasePlateThickness + PadThickness);
                                        leaderAndText = new LeaderAndText(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + BasePlateThickness + PadThickness + NutHeight + WasherThickness, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.25f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                        leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                        leaderAndText.Selectable = false;
                                        leaderAndText.Uid = "anchorNumber";
                                        leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                    }
                                    // Only the oval shaft and the countersunk head are added here.
                                    // Nut and washer meshes are not drawn for points outside the
                                    // plate.
                                    if (mesh != null)
                                    {
                                        // Added even when none of the three blocks above moved it.
                                        // For example, nut family 9 with another anchor family
                                        // leaves the oval at the position it was built at.
                                        CurrentViewPort.Entities.Add(mesh, 0, Color.FromArgb(255, 173, 51));
                                    }
                                    if (countersunkMesh != null && nutFamilId == 9 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                                    {
                                        // Outside the plate the head includes the plate thickness:
                                        // 6 + 1 + 4 + 0.5 = 11.5 with the sample stack.
                                        countersunkMesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + BasePlateThickness + PadThickness + 0.5);
                                        CurrentViewPort.Entities.Add(countersunkMesh, 0, Color.FromArgb(255, 173, 51));
                                    }
                                    // The label styling is set again here because the branches
                                    // above may leave the label with settings from any path. This
                                    // guarantees the Uid that the cleanup loop looks for.
                                    if (leaderAndText != null)
                                    {
                                        leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                        leaderAndText.Selectable = false;
                                        leaderAndText.Uid = "anchorNumber";
                                        leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                        leaderAndText.AutoHide = true;
                                        CurrentViewPort.ActiveViewport.Labels.Add(leaderAndText);
                                    }
                                }
                                // The slot outline is two diameters long and one wide, rotated 90
                                // degrees on RotateBasePlane.
                                CompositeCurve compositeCurve = CompositeCurve.CreateCircularSlot(RotateBasePlane, 90, AnchorDiameter * 2, AnchorDiameter);
                                // On the XY plane the slot is shifted by one diameter along X.
                                // Otherwise it is shifted along Y. Example: diameter 0.5 at X = 3
                                // gives a slot starting at 2.5 and running to 3.5, centred on the
                                // anchor. Both sign branches apply the same shift.
                                if (RotateBasePlane == devDept.Geometry.Plane.XY)
                                {
                                    if (anchorPoint.X >= 0)
                                    {
                                        // The slot takes its Z from the anchor point itself, not
                                        // from any thickness field, unlike every mesh placed
                                        // above.
                                        compositeCurve.Translate(anchorPoint.X - AnchorDiameter, anchorPoint.Y, anchorPoint.Z);
                                    }
                                    else
                                    {
                                        compositeCurve.Translate(anchorPoint.X - AnchorDiameter, anchorPoint.Y, anchorPoint.Z);
                                    }
                                }
                                else
                                {
                                    if (anchorPoint.Y >= 0)
                                    {
                                        // The same shift is applied along Y instead. With diameter
                                        // 0.5 at Y = −2, the translation is −2.5 along Y and the
                                        // point's own X along X.
                                        compositeCurve.Translate(anchorPoint.X, anchorPoint.Y - AnchorDiameter, anchorPoint.Z);
                                    }
                                    else
                                    {
                                        compositeCurve.Translate(anchorPoint.X, anchorPoint.Y - AnchorDiameter, anchorPoint.Z);
                                    }
                                }
                                // The slot is collected here and cut into the plate after every
                                // point has been drawn, so the plate is rebuilt once.
                                list_composite_curves_for_slot.Add(compositeCurve);
                            }
                            else
                            {
                                // A round-hole anchor uses the same height as the slotted case:
                                // standoff plus embedment, without the plate thickness.
                                double AnchorZ = StandOffDistance + AnchorEmbedmentDepth;
                                Mesh mesh = null;
                                Mesh nutMesh = null;
                                Mesh washerMesh = null;
                                Mesh countersunkMesh = null;
                                // The shaft depth is AnchorZ, the same standoff-plus-embedment
                                // value that the slotted branch stores in AnchorHeight. The
                                // AnchorHeight field is not updated for round-hole points, so it
                                // keeps its earlier value.
                                mesh = GetCircualrAnchor(Plane.XY, AnchorDiameter, -AnchorZ);
                                if (mesh != null)
                                {
                                    // A null insert family counts as any family other than 6, so a
                                    // nut, and usually a washer, is built.
                                    if (BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertFamilyType == null || BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertFamilyType.InsertFamilyId != 6)
                                    {
                                        nutMesh = GetNutMesh();
                                        if (nutFamilId == 9 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                                        {
                                            countersunkMesh = GetCountersunkHeadMesh(anchorPoint);
                                        }
                                        // This is a separate if, not an else. Anchor family 65
                                        // with nut family 9 gets both a countersunk head and a
                                        // washer here, unlike the slotted branch above.
                                        if (BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID != 60)
                                        {
                                            washerMesh = GetWasherMesh();
                                        }
                                    }
                                }
                                // Round holes use the same pad-top probe for the plate-shape test
                                // as the slotted branch.
                                if (MeshBasePlateShape != null && MeshBasePlateShape.IsPointInside(new devDept.Geometry.Point3D(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness)))
                                {
                                    if (MeshRectangularEquipment != null)
                                    {
                                        // The probe includes the plate thickness plus 0.5,
                                        // matching the cylinder test.
                                        if (MeshRectangularEquipment.IsPointInside(new devDept.Geometry.Point3D(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + BasePlateThickness + PadThickness + 0.5)))
                                        {
                                            // In this branch the shaft is moved only inside the
                                            // equipment tests, never before them, so each
                                            // footprint case sets its own height.
                                            if (mesh != null)
                                            {
                                                if ((nutFamilId == 4) || (nutFamilId == 5 && (BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 9
                                                || BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 56 || BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 26)))
                                                {
                                                    // For nut families 4 and 5, the shaft goes to 6 + 4
                                                    // + 0.5 − 0.25 = 10.25 with the sample stack. The
                                                    // label adds the plate and the washer instead of
                                                    // subtracting it, giving 11.75.
                                                    mesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness + NutHeight - WasherThickness);
                                                    leaderAndText = new LeaderAndText(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness + BasePlateThickness + NutHeight + WasherThickness, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.5f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                                    leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                                    leaderAndText.Selectable = false;
                                                    leaderAndText.Uid = "anchorNumber";
                                                    leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                                }
                                                else if (mesh != null && nutFamilId != 9)
                                                {
                                                    // Generic nut families inside the footprint put
                                                    // shaft and label both at 6 + 0.5 + 0.25 + 0.5 + 4 =
                                                    // 11.25.
                                                    mesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + NutHeight + WasherThickness + 0.5 + PadThickness);
                                                    leaderAndText = new LeaderAndText(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + NutHeight + WasherThickness + 0.5 + PadThickness, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.5f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                                    leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                                    leaderAndText.Selectable = false;
                                                    leaderAndText.Uid = "anchorNumber";
                                                    leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                                }
                                            }
                                            // This requires the countersunk mesh to exist, so it
                                            // never runs for insert family 6.
                                            if (mesh != null && countersunkMesh != null && nutFamilId == 9 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                                            {
                                                // For family 65 with nut family 9, shaft and label
                                                // both go to the pad top, 10 with the sample stack.
                                                mesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness);
                                                leaderAndText = new LeaderAndText(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.25f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                                leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                                leaderAndText.Selectable = false;
                                                leaderAndText.Uid = "anchorNumber";
                                                leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                            }
                                            if (mesh != null)
                                            {
                                                if (washerMesh != null)
                                                {
                                                    // Inside the rectangular equipment the washer and
                                                    // nut sit on top of the plate. In the branch outside
                                                    // the equipment they sit on the pad surface.
                                                    washerMesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + BasePlateThickness + PadThickness);
                                                    CurrentViewPort.Entities.Add(washerMesh, 0, Color.Gray);
                                                }
                                                if (nutMesh != null)
                                                {
                                                    // Inside the footprint, nut and washer go to the
                                                    // plate top, 11 with the sample stack.
                                                    nutMesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + BasePlateThickness + PadThickness);
                                                    CurrentViewPort.Entities.Add(nutMesh, 0, Color.Gray);
                                                }
                                                CurrentViewPort.Entities.Add(mesh, 0, Color.FromArgb(255, 173, 51));
                                            }
                                            if (countersunkMesh != null && nutFamilId == 9 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                                            {
                                                // The head is sunk 0.09 * ScaleFactor below the
                                                // plate top so it reads as countersunk. With
                                                // ScaleFactor 1 it sits 0.09 below.
                                                countersunkMesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + BasePlateThickness + PadThickness - (0.09 * ScaleFactor));
                                                CurrentViewPort.Entities.Add(countersunkMesh, 0, Color.FromArgb(255, 173, 51));
                                            }
                                            if (leaderAndText != null)
                                            {
                                                leaderAndText.AutoHide = true;
                                                CurrentViewPort.ActiveViewport.Labels.Add(leaderAndText);
                                            }
                                        }
                                        else if (mesh != null)
                                        {
                                            if (mesh != null)
                                            {
                                                if ((nutFamilId == 4) || (nutFamilId == 5 && (BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 9
                                                || BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 56 || BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 26)))
                                                {
                                                    // Shaft and label share the
                                                    // pad-top-plus-nut-minus-washer height, 10.25 with
                                                    // the sample stack.
                                                    mesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + NutHeight + PadThickness - WasherThickness);
                                                    leaderAndText = new LeaderAndText(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness + NutHeight - WasherThickness, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.5f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                                    leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                                    leaderAndText.Selectable = false;
                                                    leaderAndText.Uid = "anchorNumber";
                                                    leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                                }
                                                else if (mesh != null && nutFamilId != 9)
                                                {
                                                    // Generic nut families outside the footprint put
                                                    // shaft and label at 10.75, without the plate.
                                                    mesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + NutHeight + WasherThickness + PadThickness);
                                                    leaderAndText = new LeaderAndText(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness + NutHeight + WasherThickness, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.5f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                                    leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                                    leaderAndText.Selectable = false;
                                                    leaderAndText.Uid = "anchorNumber";
                                                    leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                                }
                                            }
                                            if (mesh != null && nutFamilId == 9 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                                            {
                                                // For family 65 with nut family 9, shaft and label
                                                // go to 10.75, which is nut plus washer above the
                                                // pad top.
                                                mesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + NutHeight + WasherThickness + PadThickness);
                                                leaderAndText = new LeaderAndText(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + NutHeight + WasherThickness + PadThickness, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.25f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                                leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                                leaderAndText.Selectable = false;
                                                leaderAndText.Uid = "anchorNumber";
                                                leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                            }
                                            if (mesh != null)
                                            {
                                                if (washerMesh != null)
                                                {
                                                    washerMesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness);
                                                    CurrentViewPort.Entities.Add(washerMesh, 0, Color.Gray);
                                                }
                                                if (nutMesh != null)
                                                {
                                                    nutMesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness);
                                                    CurrentViewPort.Entities.Add(nutMesh, 0, Color.Gray);
                                                }
                                                CurrentViewPort.Entities.Add(mesh, 0, Color.FromArgb(255, 173, 51));
                                            }
                                            if (countersunkMesh != null && nutFamilId == 9 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                                            {
                                                // The head sits on the plate top, 11 with the sample
                                                // stack, and is not sunk as it is inside the
                                                // footprint.
                                                countersunkMesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + BasePlateThickness + PadThickness);
                                                CurrentViewPort.Entities.Add(countersunkMesh, 0, Color.FromArgb(255, 173, 51));
                                            }
                                            if (leaderAndText != null)
                                            {
                                                leaderAndText.AutoHide = true;
                                                CurrentViewPort.ActiveViewport.Labels.Add(leaderAndText);
                                            }
                                        }
                                    }
                                    else if (MeshCylinderEquipment != null)
                                    {
                                        // The probe height matches the rectangular probe for round
                                        // holes: the plate top plus 0.5.
                                        if (MeshCylinderEquipment.IsPointInside(new devDept.Geometry.Point3D(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + BasePlateThickness + PadThickness + 0.5)))
                                        {
                                            // This is checked before the nut-family cases, but
                                            // those cases exclude family 9. So the mesh is moved
                                            // by at most one of these blocks.
                                            if (mesh != null && countersunkMesh != null && nutFamilId == 9 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                                            {
                                                // The shaft goes to the pad top, 10, and the label
                                                // to the plate top, 11, with the sample stack.
                                                mesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness);
                                                leaderAndText = new LeaderAndText(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness + BasePlateThickness, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.25f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                                leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                                leaderAndText.Selectable = false;
                                                leaderAndText.Uid = "anchorNumber";
                                                leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                            }
                                            if (mesh != null)
                                            {
                                                if ((nutFamilId == 4) || (nutFamilId == 5 && (BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 9
                                                    || BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 56 || BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 26)))
                                                {
                                                    // The shaft height is the same as in the rectangular
                                                    // case, 10.25, and so is the label, 11.75.
                                                    mesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness + NutHeight - WasherThickness);
                                                    leaderAndText = new LeaderAndText(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness + BasePlateThickness + NutHeight + WasherThickness, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.5f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                                    leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                                    leaderAndText.Selectable = false;
                                                    leaderAndText.Uid = "anchorNumber";
                                                    leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                                }
                                                else if (mesh != null && nutFamilId != 9)
                                                {
                                                    // Generic families put shaft and label both at 11.25
                                                    // with the sample stack.
                                                    mesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + NutHeight + WasherThickness + 0.5 + PadThickness);
                                                    leaderAndText = new LeaderAndText(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness + NutHeight + WasherThickness + 0.5, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.5f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                                    leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                                    leaderAndText.Selectable = false;
                                                    leaderAndText.Uid = "anchorNumber";
                                                    leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                                }
                                            }
                                            if (mesh != null)
                                            {
                                                if (washerMesh != null)
                                                {
                                                    washerMesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + BasePlateThickness + PadThickness);
                                                    CurrentViewPort.Entities.Add(washerMesh, 0, Color.Gray);
                                                }
                                                if (nutMesh != null)
                                                {
                                                    nutMesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + BasePlateThickness + PadThickness);
                                                    CurrentViewPort.Entities.Add(nutMesh, 0, Color.Gray);
                                                }
                                                CurrentViewPort.Entities.Add(mesh, 0, Color.FromArgb(255, 173, 51));
                                            }
                                            if (countersunkMesh != null && nutFamilId == 9 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                                            {
                                                // The head is sunk 0.09 × ScaleFactor below the
                                                // plate top, to 10.91 with ScaleFactor 1, matching
                                                // the rectangular case.
                                                countersunkMesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + BasePlateThickness + PadThickness - (0.09 * ScaleFactor));
                                                CurrentViewPort.Entities.Add(countersunkMesh, 0, Color.FromArgb(255, 173, 51));
                                            }
                                            if (leaderAndText != null)
                                            {
                                                leaderAndText.AutoHide = true;
                                                CurrentViewPort.ActiveViewport.Labels.Add(leaderAndText);
                                            }
                                        }
                                        else if (mesh != null)
                                        {
                                            if (mesh != null && nutFamilId == 9 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                                            {
                                                // Outside the cylinder, family 65 with nut family 9
                                                // takes the full stack, 11.75, for shaft and label
                                                // alike. Outside the rectangle the same case uses
                                                // 10.75.
                                                mesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + NutHeight + WasherThickness + BasePlateThickness + PadThickness);
                                                leaderAndText = new LeaderAndText(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + BasePlateThickness + NutHeight + WasherThickness + PadThickness, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.25f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                                leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                                leaderAndText.Selectable = false;
                                                leaderAndText.Uid = "anchorNumber";
                                                leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                            }
                                            if (mesh != null)
                                            {
                                                if ((nutFamilId == 4) || (nutFamilId == 5 && (BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 9
                                                || BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 56 || BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 26)))
                                                {
                                                    // The shaft goes to 10.25, and the label includes
                                                    // the plate, 11.25 with the sample stack.
                                                    mesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness + NutHeight - WasherThickness);
                                                    leaderAndText = new LeaderAndText(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness + BasePlateThickness + NutHeight - WasherThickness, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.5f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                                    leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                                    leaderAndText.Selectable = false;
                                                    leaderAndText.Uid = "anchorNumber";
                                                    leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                                }
                                                else if (mesh != null && nutFamilId != 9)
                                                {
                                                    // Generic families put shaft and label at the full
                                                    // stack, 11.75.
                                                    mesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness + NutHeight + WasherThickness + BasePlateThickness);
                                                    leaderAndText = new LeaderAndText(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness + BasePlateThickness + NutHeight + WasherThickness, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.5f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                                    leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                                    leaderAndText.Selectable = false;
                                                    leaderAndText.Uid = "anchorNumber";
                                                    leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                                }
                                            }
                                            if (mesh != null)
                                            {
                                                if (washerMesh != null)
                                                {
                                                    washerMesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness);
                                                    CurrentViewPort.Entities.Add(washerMesh, 0, Color.Gray);
                                                }
                                                if (nutMesh != null)
                                                {
                                                    nutMesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness);
                                                    CurrentViewPort.Entities.Add(nutMesh, 0, Color.Gray);
                                                }
                                                CurrentViewPort.Entities.Add(mesh, 0, Color.FromArgb(255, 173, 51));
                                            }
                                            if (countersunkMesh != null && nutFamilId == 9 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                                            {
                                                // PadThickness appears twice in this height.
                                                // Changing either term moves the head by a full pad
                                                // thickness.
                                                countersunkMesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness + BasePlateThickness + PadThickness);
                                                CurrentViewPort.Entities.Add(countersunkMesh, 0, Color.FromArgb(255, 173, 51));
                                            }
                                            if (leaderAndText != null)
                                            {
                                                leaderAndText.AutoHide = true;
                                                CurrentViewPort.ActiveViewport.Labels.Add(leaderAndText);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // With neither equipment mesh present, only nut family 9
                                        // with anchor family 65 positions the shaft and label.
                                        // Every other family is added at the origin height from
                                        // GetCircualrAnchor.
                                        if (mesh != null && nutFamilId == 9 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                                        {
                                            // Only this case moves the shaft here: 6 + 1 + 0.5 +
                                            // 0.25 + 0.5 + 4 = 12.25 with the sample stack. The
                                            // label uses the same value.
                                            mesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + BasePlateThickness + NutHeight + WasherThickness + (0.5) + PadThickness);
                                            leaderAndText = new LeaderAndText(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness + BasePlateThickness + NutHeight + WasherThickness + (0.5), label_no.ToString(), new System.Drawing.Font("Tahoma", 7.25f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                            leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                            leaderAndText.Selectable = false;
                                            leaderAndText.Uid = "anchorNumber";
                                            leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                        }
                                        if (mesh != null)
                                        {
                                            // The washer and nut are placed on the pad surface when
                                            // present. For insert family 6 or anchor family 60 one
                                            // of them is null.
                                            if (washerMesh != null)
                                            {
                                                washerMesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness);
                                                CurrentViewPort.Entities.Add(washerMesh, 0, Color.Gray);
                                            }
                                            if (nutMesh != null)
                                            {
                                                nutMesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness);
                                                CurrentViewPort.Entities.Add(nutMesh, 0, Color.Gray);
                                            }
                                            CurrentViewPort.Entities.Add(mesh, 0, Color.FromArgb(255, 173, 51));
                                        }
                                        if (countersunkMesh != null && nutFamilId == 9 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                                        {
                                            // The head sits 0.5 above the plate top, 11.5 with the
                                            // sample stack.
                                            countersunkMesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + BasePlateThickness + (0.5) + PadThickness);
                                            CurrentViewPort.Entities.Add(countersunkMesh, 0, Color.FromArgb(255, 173, 51));
                                        }
                                        if (leaderAndText != null)
                                        {
                                            leaderAndText.AutoHide = true;
                                            CurrentViewPort.ActiveViewport.Labels.Add(leaderAndText);
                                        }
                                    }
                                }
                                else
                                {
                                    // Outside the plate shape, every position here includes the
                                    // plate thickness, because the anchor is not standing in the
                                    // plate.
                                    if (nutFamilId == 4 || (nutFamilId == 5 && (BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 9
                                    || BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 56 || BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 26)))
                                    {
                                        // For nut families 4 and 5 outside the plate, the shaft
                                        // goes to 11.25 with the sample stack and the label to
                                        // 10.75, without the plate.
                                        mesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + BasePlateThickness + PadThickness + NutHeight - WasherThickness);
                                        leaderAndText = new LeaderAndText(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness + NutHeight + WasherThickness, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.5f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                        leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                        leaderAndText.Selectable = false;
                                        leaderAndText.Uid = "anchorNumber";
                                        leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                    }
                                    else if (mesh != null && nutFamilId != 9)
                                    {
                                        // Generic families put shaft and label at 11.75.
                                        mesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + NutHeight + WasherThickness + BasePlateThickness + PadThickness);
                                        leaderAndText = new LeaderAndText(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness + NutHeight + WasherThickness + BasePlateThickness, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.5f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                        leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                        leaderAndText.Selectable = false;
                                        leaderAndText.Uid = "anchorNumber";
                                        leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                    }
                                    if (mesh != null && nutFamilId == 9 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                                    {
                                        // For family 65 with nut family 9, shaft and label both
                                        // take the full stack, 11.75.
                                        mesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + NutHeight + WasherThickness + BasePlateThickness + PadThickness);
                                        leaderAndText = new LeaderAndText(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + BasePlateThickness + PadThickness + NutHeight + WasherThickness, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.25f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                        leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                        leaderAndText.Selectable = false;
                                        leaderAndText.Uid = "anchorNumber";
                                        leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                    }
                                    if (mesh != null)
                                    {
                                        if (washerMesh != null)
                                        {
                                            washerMesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness);
                                            CurrentViewPort.Entities.Add(washerMesh, 0, Color.Gray);
                                        }
                                        if (nutMesh != null)
                                        {
                                            nutMesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + PadThickness);
                                            CurrentViewPort.Entities.Add(nutMesh, 0, Color.Gray);
                                        }
                                        CurrentViewPort.Entities.Add(mesh, 0, Color.FromArgb(255, 173, 51));
                                    }
                                    if (countersunkMesh != null && nutFamilId == 9 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                                    {
                                        // The head sits on the plate top, 11 with the sample
                                        // stack.
                                        countersunkMesh.Translate(anchorPoint.X, anchorPoint.Y, BaseMaterialThickness + BasePlateThickness + PadThickness);
                                        CurrentViewPort.Entities.Add(countersunkMesh, 0, Color.FromArgb(255, 173, 51));
                                    }
                                    if (leaderAndText != null)
                                    {
                                        leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                        leaderAndText.Selectable = false;
                                        leaderAndText.Uid = "anchorNumber";
                                        leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                        leaderAndText.AutoHide = true;
                                        CurrentViewPort.ActiveViewport.Labels.Add(leaderAndText);
                                    }
                                }
                            }
                        }
                        // The plate is rebuilt only when at least one slot was collected. Patterns
                        // without slotted points keep the existing base plate.
                        if (list_composite_curves_for_slot.Count > 0)
                        {
                            // Declared outside both plate-shape branches so that the fallback in
                            // the catch below can rebuild the plate from the same outer boundary.
                            LinearPath baseCut = null;
                            // For a circular plate the outline is a circle of radius
                            // CircularBPSize / 2, turned into a polyline so it can join the slot
                            // outlines in one region. A rectangular or custom plate uses its
                            // corner points.
                            if (IsCircularBP)
                            {
                                // Example: CircularBPSize 12 gives a circle of radius 6 on
                                // RotateBasePlane.
                                ICurve baseOuter = new Circle(RotateBasePlane, CircularBPSize / 2);
                                // The circle becomes a LinearPath of points from
                                // GenerateSmoothPointsFromCC. The region's outer boundary is
                                // therefore a polyline for round and rectangular plates alike.
                                baseCut = new LinearPath(GenerateSmoothPointsFromCC(baseOuter));
                                // The outer boundary is added first, then each slot. Region treats
                                // the later closed curves as holes in the first.
                                cList.Add(baseCut);
                            }
                            else
                            {
                                // A rectangular or custom plate outline comes from
                                // BasePlatePoints, converted into points by GetPoint3DList.
                                baseCut = new LinearPath(GetPoint3DList(BasePlatePoints));
                                cList.Add(baseCut);
                            }
                            // Slots are appended after the boundary, in the order their points
                            // were visited.
                            for (int i = 0; i < list_composite_curves_for_slot.Count; i++)
                            {
                                cList.Add(list_composite_curves_for_slot[i]);
                            }
                            if (cList != null)
                            {
                                // The old plate entity is removed before the replacement is built,
                                // so only one plate is ever present after this step.
                                RemoveEntityFromViewport(MeshBasePlate);
                                // This inner try handles a failed cut on its own: the error is
                                // logged and a plate without slots is built. Unless that fallback
                                // itself throws, the outer catch never sees the failure, so
                                // Is3DRendered is not cleared for it.
                                try
                                {
                                    // The region with holes is extruded by the plate thickness.
                                    // This fails if a slot crosses the outline or another slot.
                                    Region circleRegion = new Region(cList, RotateBasePlane);
                                    // The new mesh goes into the same MeshBasePlate field whose
                                    // previous value was removed just above. The field therefore
                                    // names the plate that is about to be added.
                                    MeshBasePlate = circleRegion.ExtrudeAsMesh(BasePlateThickness, 0, Mesh.natureType.Basic);
                                }
                                catch (System.Exception ex)
                                {
                                    // The logged text names ShowAnchors, so this failure shows up
                                    // in the log under that name rather than under this method's
                                    // name.
                                    applicationLogger.ErrorAsync("BME- Error in function ShowAnchors() for oval anchor: ", ex);
                                    // On failure the plate is rebuilt from the outer boundary
                                    // alone, so the plate still appears, without the slots.
                                    AnchorPlateRegion anor = new AnchorPlateRegion(baseCut);
                                    // The fallback extrudes baseCut by the same thickness and with
                                    // the same arguments as the slotted attempt, so the two plates
                                    // differ only by the holes.
                                    MeshBasePlate = anor.ExtrudeAsMesh(BasePlateThickness, 0, Mesh.natureType.Basic);
                                }
                                // Runs after either branch, so the slotted plate and the fallback
                                // plate both get SteelPlateMaterial with cubic mapping.
                                MeshBasePlate.ApplyMaterial("SteelPlateMaterial", textureMappingType.Cubic);
                                // The plate is lifted 0.01 above the pad top so its bottom face
                                // does not sit exactly on the pad's top face.
                                MeshBasePlate.Translate(0, 0, BaseMaterialThickness + PadThickness + 0.01);
                                // The plate is added in blue, a colour none of the anchor parts
                                // use.
                                CurrentViewPort.Entities.Add(MeshBasePlate, 0, Color.Blue);
                            }
                        }
                    }
                    else
                    {
                        // A null temporary list means no custom points, so the count is reset and
                        // nothing is drawn.
                        AnchorCount = 0;
                    }
                }
                else
                {
                    // Unlike the custom branch, this path refills no list and calls no globals
                    // helper. It draws whatever AnchorPatternPointList holds at this moment.
                    if (AnchorPatternPointList != null)
                    {
                        // Set before drawing, so AnchorCount equals the point count even if an
                        // exception stops the loop partway through.
                        AnchorCount = AnchorPatternPointList.Count;
                        int label_no = 0;
                        // Points here are plain Point3D values with no slot flags. No slot is
                        // collected and the base plate is never rebuilt on this path.
                        foreach (Point3D AnchorLocation in AnchorPatternPointList)
                        {
                            // Numbering restarts at 1 on each call and follows the order of the
                            // list.
                            label_no += 1;
                            // As in the custom loop, a point for which no branch builds a label is
                            // drawn unnumbered. Nut family 9 with an anchor family other than 65
                            // is such a case.
                            LeaderAndText leaderAndText = null;
                            // Standard-pattern anchors add the plate thickness to their height.
                            // They are therefore longer than custom-pattern anchors with the same
                            // standoff and embedment.
                            AnchorHeight = StandOffDistance + AnchorEmbedmentDepth + BasePlateThickness;
                            // Example: standoff 1, embedment 8 and plate 1 give an AnchorHeight of
                            // 10, so the shaft is built with height −10. The same inputs in the
                            // custom loop give 9.
                            Mesh mesh = GetCircualrAnchor(Plane.XY, AnchorDiameter, -AnchorHeight);
                            Mesh nutMesh = null;
                            Mesh washerMesh = null;
                            Mesh countersunkMesh = null;
                            if (mesh != null)
                            {
                                // A null insert family passes this test, so a nut is made whenever
                                // no insert family is selected.
                                if (BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertFamilyType == null || BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertFamilyType.InsertFamilyId != 6)
                                {
                                    nutMesh = GetNutMesh();
                                    // The null-conditional access here lets a null selection fall
                                    // through to the washer test. There, null != 60 is true, so a
                                    // washer is still made.
                                    if (nutFamilId == 9 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject?.SelectedAnchor?.AnchorFamilyID == 65)
                                    {
                                        // Only this combination gets a head. Family 65 with any
                                        // other nut family falls through to the washer test
                                        // instead.
                                        countersunkMesh = GetCountersunkHeadMesh(AnchorLocation);
                                    }
                                    else if (BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject?.SelectedAnchor?.AnchorFamilyID != 60)
                                    {
                                        // Reached only when the head test failed, so no standard
                                        // point carries both a washer and a countersunk head.
                                        washerMesh = GetWasherMesh();
                                    }
                                }
                            }
                            // The plate-shape probe uses the pad top, 6 + 4 = 10 with the sample
                            // stack of base material 6, pad 4, plate 1, nut 0.5 and washer 0.25.
                            // Points outside the plate fall through to the last branch of this
                            // loop.
                            if (MeshBasePlateShape != null && MeshBasePlateShape.IsPointInside(new devDept.Geometry.Point3D(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + PadThickness)))
                            {
                                // As in the custom loop, rectangular equipment takes precedence
                                // over cylindrical equipment when both exist.
                                if (MeshRectangularEquipment != null)
                                {
                                    // Standard points get no slots. Only the equipment footprint
                                    // decides where the shaft, nut and label are placed.
                                    if (MeshRectangularEquipment.IsPointInside(new devDept.Geometry.Point3D(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + BasePlateThickness + PadThickness + 0.5)))
                                    {
                                        // Requires countersunkMesh, which exists only when the
                                        // insert family is not 6. With insert family 6, a
                                        // family-65 point skips this block and gets no translation
                                        // or label here.
                                        if (mesh != null && countersunkMesh != null && nutFamilId == 9 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                                        {
                                            // The shaft's Z is the pad top, 10 with the sample
                                            // stack. The label below sits nut, washer and 0.5
                                            // higher, at 11.25.
                                            mesh.Translate(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + PadThickness);
                                            leaderAndText = new LeaderAndText(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + PadThickness + (NutHeight + WasherThickness + 0.5), label_no.ToString(), new System.Drawing.Font("Tahoma", 7.25f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                            leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                            leaderAndText.Selectable = false;
                                            leaderAndText.Uid = "anchorNumber";
                                            leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                        }
                                        // A separate if, not an else. Because it excludes nut
                                        // family 9, it never runs after the block above has moved
                                        // the shaft.
                                        if ((nutFamilId == 4) || (nutFamilId == 5 && (BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 9
                                        || BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 56 || BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 26)))
                                        {
                                            // The shaft goes to 6 + 0.5 + 0.25 + 4 = 10.75 with
                                            // the sample stack. The label below adds the plate
                                            // thickness, giving 11.75.
                                            mesh.Translate(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + NutHeight + WasherThickness + PadThickness);
                                            leaderAndText = new LeaderAndText(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + PadThickness + NutHeight + WasherThickness + BasePlateThickness, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.25f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                            leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                            leaderAndText.Selectable = false;
                                            leaderAndText.Uid = "anchorNumber";
                                            leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                        }
                                        else if (mesh != null && nutFamilId != 9)
                                        {
                                            // Both scaled gaps apply: 0.25 and 0.5 times
                                            // ScaleFactor. With ScaleFactor 2 the shaft rises 1.5
                                            // more than the nut and washer stack.
                                            mesh.Translate(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + NutHeight + WasherThickness + 0.25 * ScaleFactor + PadThickness + 0.5 * ScaleFactor);
                                            // Here the label equals the shaft's Z. With
                                            // ScaleFactor 1 and the sample stack, both are 6 + 4 +
                                            // 0.5 + 0.25 + 0.25 + 0.5 = 11.5.
                                            leaderAndText = new LeaderAndText(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + PadThickness + NutHeight + WasherThickness + 0.25 * ScaleFactor + 0.5 * ScaleFactor, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.25f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                            leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                            leaderAndText.Selectable = false;
                                            leaderAndText.Uid = "anchorNumber";
                                            leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                        }
                                        if (mesh != null)
                                        {
                                            if (washerMesh != null)
                                            {
                                                washerMesh.Translate(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + PadThickness);
                                                CurrentViewPort.Entities.Add(washerMesh, 0, Color.Gray);
                                            }
                                            if (nutMesh != null)
                                            {
                                                nutMesh.Translate(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + PadThickness);
                                                CurrentViewPort.Entities.Add(nutMesh, 0, Color.Gray);
                                            }
                                        }
                                        // The shaft is added outside the null check above. It
                                        // relies on mesh being non-null when the branch is
                                        // reached.
                                        CurrentViewPort.Entities.Add(mesh, 0, Color.FromArgb(255, 173, 51));
                                        // There is no family test here. countersunkMesh is
                                        // non-null only for nut family 9 with anchor family 65, so
                                        // this check gives the same result as the longer ones used
                                        // elsewhere.
                                        if (countersunkMesh != null)
                                        {
                                            // With the sample stack and ScaleFactor 1: 6 + 1 + 4 −
                                            // 0.09 = 10.91, just under the plate top at 11.
                                            countersunkMesh.Translate(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + BasePlateThickness + PadThickness - (0.09 * ScaleFactor));
                                            // Heads on standard-pattern points are grey, unlike
                                            // the orange heads of custom points.
                                            CurrentViewPort.Entities.Add(countersunkMesh, 0, Color.Gray);
                                        }
                                        // The label is added only when one of the blocks above
                                        // created it.
                                        if (leaderAndText != null)
                                        {
                                            leaderAndText.AutoHide = true;
                                            CurrentViewPort.ActiveViewport.Labels.Add(leaderAndText);
                                        }
                                    }
                                    else if (mesh != null)
                                    {
                                        // Outside the footprint the three cases form one else-if
                                        // chain, so exactly one of them, or none, moves the shaft.
                                        if (nutFamilId == 4 || (nutFamilId == 5 && (BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 9
                                        || BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 56 || BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 26)))
                                        {
                                            // For nut families 4 and 5, the shaft goes to 6 + 4 +
                                            // 0.5 − 0.25 = 10.25 and the label to 10.75 with the
                                            // sample stack.
                                            mesh.Translate(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + PadThickness + NutHeight - WasherThickness);
                                            leaderAndText = new LeaderAndText(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + PadThickness + NutHeight + WasherThickness, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.25f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                            leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                            leaderAndText.Selectable = false;
                                            leaderAndText.Uid = "anchorNumber";
                                            leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                        }
                                        else if (mesh != null && nutFamilId == 9 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                                        {
                                            // For family 65 with nut family 9, the shaft and the
                                            // label share the full-stack height, 6 + 0.5 + 0.25 +
                                            // 1 + 4 = 11.75.
                                            mesh.Translate(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + NutHeight + WasherThickness + BasePlateThickness + PadThickness);
                                            leaderAndText = new LeaderAndText(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + NutHeight + WasherThickness + BasePlateThickness + PadThickness, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.25f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                            leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                            leaderAndText.Selectable = false;
                                            leaderAndText.Uid = "anchorNumber";
                                            leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                        }
                                        else if (mesh != null && nutFamilId != 9)
                                        {
                                            // The shaft includes the plate and 0.25 × ScaleFactor,
                                            // while the label leaves out the plate. With the
                                            // sample stack and ScaleFactor 2, the shaft sits at
                                            // 12.25 and the label at 11.25.
                                            mesh.Translate(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + NutHeight + WasherThickness + 0.25 * ScaleFactor + PadThickness + BasePlateThickness);
                                            leaderAndText = new LeaderAndText(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + PadThickness + NutHeight + WasherThickness + 0.25 * ScaleFactor, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.25f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                            leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                            leaderAndText.Selectable = false;
                                            leaderAndText.Uid = "anchorNumber";
                                            leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                        }
                                        if (mesh != null)
                                        {
                                            if (washerMesh != null)
                                            {
                                                washerMesh.Translate(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + PadThickness);
                                                CurrentViewPort.Entities.Add(washerMesh, 0, Color.Gray);
                                            }
                                            if (nutMesh != null)
                                            {
                                                nutMesh.Translate(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + PadThickness);
                                                CurrentViewPort.Entities.Add(nutMesh, 0, Color.Gray);
                                            }
                                        }
                                        // Added even when no block above translated it. In that
                                        // case it stays where GetCircualrAnchor built it.
                                        CurrentViewPort.Entities.Add(mesh, 0, Color.FromArgb(255, 173, 51));
                                        // The head sits below the pad top by nut plus washer: 10 −
                                        // 0.75 = 9.25 with the sample stack.
                                        if (countersunkMesh != null && nutFamilId == 9 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                                        {
                                            // The head is placed below the pad surface by the nut
                                            // and washer height.
                                            countersunkMesh.Translate(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + PadThickness - (NutHeight + WasherThickness));
                                            CurrentViewPort.Entities.Add(countersunkMesh, 0, Color.Gray);
                                        }
                                        if (leaderAndText != null)
                                        {
                                            leaderAndText.AutoHide = true;
                                            CurrentViewPort.ActiveViewport.Labels.Add(leaderAndText);
                                        }
                                    }
                                }
                                else if (MeshCylinderEquipment != null)
                                {
                                    // The cylinder probe uses the same height as the rectangular
                                    // probe in this loop: the plate top plus 0.5.
                                    if (MeshCylinderEquipment.IsPointInside(new devDept.Geometry.Point3D(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + BasePlateThickness + PadThickness + 0.5)))
                                    {
                                        // This block and the next two repeat the
                                        // rectangular-footprint case, except that the last one
                                        // mixes scaled and unscaled gaps, as noted below.
                                        if (mesh != null && countersunkMesh != null && nutFamilId == 9 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                                        {
                                            mesh.Translate(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + PadThickness);
                                            leaderAndText = new LeaderAndText(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + PadThickness + (NutHeight + WasherThickness + 0.5), label_no.ToString(), new System.Drawing.Font("Tahoma", 7.25f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                            leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                            leaderAndText.Selectable = false;
                                            leaderAndText.Uid = "anchorNumber";
                                            leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                        }
                                        if ((nutFamilId == 4) || (nutFamilId == 5 && (BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 9
                                            || BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 56 || BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 26)))
                                        {
                                            mesh.Translate(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + NutHeight + WasherThickness + PadThickness);
                                            leaderAndText = new LeaderAndText(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + PadThickness + NutHeight + WasherThickness + BasePlateThickness, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.25f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                            leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                            leaderAndText.Selectable = false;
                                            leaderAndText.Uid = "anchorNumber";
                                            leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                        }
                                        else if (mesh != null && nutFamilId != 9)
                                        {
                                            // The shaft scales both gaps, but the label adds a
                                            // plain 0.5. With ScaleFactor 2 and the sample stack,
                                            // the shaft is at 12.25 and the label at 11.75.
                                            mesh.Translate(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + NutHeight + WasherThickness + 0.25 * ScaleFactor + PadThickness + 0.5 * ScaleFactor);
                                            leaderAndText = new LeaderAndText(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + PadThickness + NutHeight + WasherThickness + 0.25 * ScaleFactor + 0.5, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.25f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                            leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                            leaderAndText.Selectable = false;
                                            leaderAndText.Uid = "anchorNumber";
                                            leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                        }
                                        if (mesh != null)
                                        {
                                            if (washerMesh != null)
                                            {
                                                washerMesh.Translate(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + PadThickness);
                                                CurrentViewPort.Entities.Add(washerMesh, 0, Color.Gray);
                                            }
                                            if (nutMesh != null)
                                            {
                                                nutMesh.Translate(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + PadThickness);
                                                CurrentViewPort.Entities.Add(nutMesh, 0, Color.Gray);
                                            }
                                        }
                                        CurrentViewPort.Entities.Add(mesh, 0, Color.FromArgb(255, 173, 51));
                                        if (countersunkMesh != null && nutFamilId == 9 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                                        {
                                            // Inside the cylinder the head sits 0.09 × ScaleFactor
                                            // under the pad top, not under the plate top as inside
                                            // the rectangle. With the sample stack that gives 9.91
                                            // against 10.91.
                                            countersunkMesh.Translate(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + PadThickness - (0.09 * ScaleFactor));
                                            CurrentViewPort.Entities.Add(countersunkMesh, 0, Color.Gray);
                                        }
                                        if (leaderAndText != null)
                                        {
                                            leaderAndText.AutoHide = true;
                                            CurrentViewPort.ActiveViewport.Labels.Add(leaderAndText);
                                        }
                                    }
                                    else if (mesh != null)
                                    {
                                        // Outside the cylinder the cases again form one else-if
                                        // chain. It has the same shape as the chain outside the
                                        // rectangle, but uses different heights for family 65 and
                                        // for the generic nuts.
                                        if ((nutFamilId == 4) || (nutFamilId == 5 && (BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 9
                                        || BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 56 || BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 26)))
                                        {
                                            mesh.Translate(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + NutHeight + PadThickness - WasherThickness);
                                            leaderAndText = new LeaderAndText(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + PadThickness + NutHeight + WasherThickness, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.25f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                            leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                            leaderAndText.Selectable = false;
                                            leaderAndText.Uid = "anchorNumber";
                                            leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                        }
                                        else if (mesh != null && nutFamilId == 9 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                                        {
                                            // The shaft rises by nut and washer above the pad top,
                                            // to 10.75, while the label sits at the plate top, 11,
                                            // with the sample stack.
                                            mesh.Translate(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + NutHeight + WasherThickness + PadThickness);
                                            leaderAndText = new LeaderAndText(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + PadThickness + BasePlateThickness, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.25f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                            leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                            leaderAndText.Selectable = false;
                                            leaderAndText.Uid = "anchorNumber";
                                            leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                        }
                                        else if (mesh != null && nutFamilId != 9)
                                        {
                                            // An unscaled 0.5 is added to the shaft, giving 11.25
                                            // with the sample stack whatever ScaleFactor is. The
                                            // label includes the plate instead, at 11.75.
                                            mesh.Translate(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + NutHeight + WasherThickness + PadThickness + 0.5);
                                            leaderAndText = new LeaderAndText(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + PadThickness + NutHeight + WasherThickness + BasePlateThickness, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.25f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                            leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                            leaderAndText.Selectable = false;
                                            leaderAndText.Uid = "anchorNumber";
                                            leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                        }
                                        if (mesh != null)
                                        {
                                            if (washerMesh != null)
                                            {
                                                washerMesh.Translate(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + PadThickness);
                                                CurrentViewPort.Entities.Add(washerMesh, 0, Color.Gray);
                                            }
                                            if (nutMesh != null)
                                            {
                                                nutMesh.Translate(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + PadThickness);
                                                CurrentViewPort.Entities.Add(nutMesh, 0, Color.Gray);
                                            }
                                        }
                                        CurrentViewPort.Entities.Add(mesh, 0, Color.FromArgb(255, 173, 51));
                                        if (countersunkMesh != null && nutFamilId == 9 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                                        {
                                            // The head is lowered by the plate, nut and washer
                                            // stack below the pad surface.
                                            countersunkMesh.Translate(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + PadThickness - (BasePlateThickness + NutHeight + WasherThickness));
                                            CurrentViewPort.Entities.Add(countersunkMesh, 0, Color.Gray);
                                        }
                                        if (leaderAndText != null)
                                        {
                                            leaderAndText.AutoHide = true;
                                            CurrentViewPort.ActiveViewport.Labels.Add(leaderAndText);
                                        }
                                    }
                                }
                                else
                                {
                                    // With no equipment mesh the family-65 block stands apart from
                                    // the chain below. The nut-family tests exclude nut family 9,
                                    // so at most one of these blocks moves the shaft.
                                    if (mesh != null && nutFamilId == 9 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                                    {
                                        // The doubled plus sign is a unary plus and has no effect
                                        // on the sum.
                                        mesh.Translate(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + (NutHeight + WasherThickness) + +PadThickness);
                                        // With the sample stack the shaft goes to 6 + 0.75 + 4 =
                                        // 10.75 and the label to the plate top, 11.
                                        leaderAndText = new LeaderAndText(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + PadThickness + BasePlateThickness, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.25f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                        leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                        leaderAndText.Selectable = false;
                                        leaderAndText.Uid = "anchorNumber";
                                        leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                    }
                                    if (nutFamilId == 4 || (nutFamilId == 5 && (BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 9
                                    || BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 56 || BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 26)))
                                    {
                                        // Shaft and label share a Z here: the pad top plus nut
                                        // minus washer, 10.25 with the sample stack.
                                        mesh.Translate(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + PadThickness + NutHeight - WasherThickness);
                                        leaderAndText = new LeaderAndText(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + PadThickness + NutHeight - WasherThickness, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.25f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                        leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                        leaderAndText.Selectable = false;
                                        leaderAndText.Uid = "anchorNumber";
                                        leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                    }
                                    else if (mesh != null && nutFamilId != 9)
                                    {
                                        // This 0.25 is not multiplied by ScaleFactor, unlike the
                                        // matching gap in the equipment branches. With the sample
                                        // stack the shaft sits at 11 and the label at 11.75.
                                        mesh.Translate(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + NutHeight + WasherThickness + PadThickness + 0.25);
                                        leaderAndText = new LeaderAndText(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + PadThickness + NutHeight + WasherThickness + BasePlateThickness, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.25f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                        leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                        leaderAndText.Selectable = false;
                                        leaderAndText.Uid = "anchorNumber";
                                        leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                    }
                                    if (mesh != null)
                                    {
                                        // As in the custom branch, nut and washer are placed on
                                        // the pad surface when present.
                                        if (washerMesh != null)
                                        {
                                            washerMesh.Translate(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + PadThickness);
                                            CurrentViewPort.Entities.Add(washerMesh, 0, Color.Gray);
                                        }
                                        if (nutMesh != null)
                                        {
                                            nutMesh.Translate(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + PadThickness);
                                            CurrentViewPort.Entities.Add(nutMesh, 0, Color.Gray);
                                        }
                                    }
                                    // Added whether or not a block above moved it. A point with
                                    // nut family 9 and another anchor family keeps the position it
                                    // was built at.
                                    CurrentViewPort.Entities.Add(mesh, 0, Color.FromArgb(255, 173, 51));
                                    if (countersunkMesh != null && nutFamilId == 9 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                                    {
                                        // The head goes to the pad top minus nut and washer, 9.25
                                        // with the sample stack, as inside the rectangular
                                        // footprint.
                                        countersunkMesh.Translate(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + PadThickness - (NutHeight + WasherThickness));
                                        CurrentViewPort.Entities.Add(countersunkMesh, 0, Color.Gray);
                                    }
                                    if (leaderAndText != null)
                                    {
                                        leaderAndText.AutoHide = true;
                                        CurrentViewPort.ActiveViewport.Labels.Add(leaderAndText);
                                    }
                                }
                            }
                            else
                            {
                                // Outside the plate shape the label for nut family 9 with anchor
                                // family 65 sits at the pad surface, while the shaft is raised by
                                // the full stack.
                                if (mesh != null && nutFamilId == 9 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                                {
                                    // Outside the plate shape, the family-65 shaft takes the full
                                    // stack, 11.75 with the sample stack, but its label stays at
                                    // the pad top, 10.
                                    mesh.Translate(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + BasePlateThickness + NutHeight + WasherThickness + PadThickness);
                                    leaderAndText = new LeaderAndText(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + PadThickness, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.25f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                    leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                    leaderAndText.Selectable = false;
                                    leaderAndText.Uid = "anchorNumber";
                                    leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                }
                                // A separate if after the family-65 block. Nut family 9 never
                                // meets it, so the shaft is not moved twice.
                                if (nutFamilId == 4 || (nutFamilId == 5 && (BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 9
                                    || BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 56 || BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 26)))
                                {
                                    // Here the plate is included in the shaft's Z: 6 + 1 + 4 + 0.5
                                    // − 0.25 = 11.25. The label at 10.75 leaves it out.
                                    mesh.Translate(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + BasePlateThickness + PadThickness + NutHeight - WasherThickness);
                                    leaderAndText = new LeaderAndText(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + PadThickness + (NutHeight + WasherThickness), label_no.ToString(), new System.Drawing.Font("Tahoma", 7.25f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                    leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                    leaderAndText.Selectable = false;
                                    leaderAndText.Uid = "anchorNumber";
                                    leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                }
                                else if (mesh != null && nutFamilId != 9)
                                {
                                    // Generic nut families put shaft and label both at 11.75 with
                                    // the sample stack.
                                    mesh.Translate(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + BasePlateThickness + NutHeight + WasherThickness + PadThickness);
                                    leaderAndText = new LeaderAndText(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + PadThickness + NutHeight + WasherThickness + BasePlateThickness, label_no.ToString(), new System.Drawing.Font("Tahoma", 7.25f, FontStyle.Bold), Color.Black, new Vector2D(0, 10));
                                    leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                    leaderAndText.Selectable = false;
                                    leaderAndText.Uid = "anchorNumber";
                                    leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                }
                                if (mesh != null)
                                {
                                    if (washerMesh != null)
                                    {
                                        washerMesh.Translate(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + PadThickness);
                                        CurrentViewPort.Entities.Add(washerMesh, 0, Color.Gray);
                                    }
                                    if (nutMesh != null)
                                    {
                                        nutMesh.Translate(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + PadThickness);
                                        CurrentViewPort.Entities.Add(nutMesh, 0, Color.Gray);
                                    }
                                }
                                if (mesh != null)
                                {
                                    CurrentViewPort.Entities.Add(mesh, 0, Color.FromArgb(255, 173, 51));
                                }
                                if (countersunkMesh != null && nutFamilId == 9 && BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                                {
                                    // Outside the plate the head sits on the plate top, 11 with
                                    // the sample stack.
                                    countersunkMesh.Translate(AnchorLocation.X, AnchorLocation.Y, BaseMaterialThickness + BasePlateThickness + PadThickness);
                                    CurrentViewPort.Entities.Add(countersunkMesh, 0, Color.Gray);
                                }
                                if (leaderAndText != null)
                                {
                                    // The styling is repeated so every standard label carries the
                                    // "anchorNumber" Uid that the cleanup loop removes on the next
                                    // redraw.
                                    leaderAndText.FillColor = Color.FromArgb(130, 241, 241, 241);
                                    leaderAndText.Selectable = false;
                                    leaderAndText.Uid = "anchorNumber";
                                    leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                                    leaderAndText.AutoHide = true;
                                    CurrentViewPort.ActiveViewport.Labels.Add(leaderAndText);
                                }
                            }
                        }
                    }
                    else
                    {
                        // With no standard list, the viewport is left with no anchors at all,
                        // since the cleanup above has already removed the previous ones.
                        AnchorCount = 0;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Clearing this flag tells the rest of the view that the anchors were not fully
                // drawn. Entities added before the exception stay in the viewport.
                Is3DRendered = false;
                // The null-conditional call skips logging when no logger is set, while the
                // rendered flag above is cleared either way.
                applicationLogger?.ErrorAsync("BME- Error in function DrawActualAnchorWithSelectedPattern ", ex);
            }
        }
    }
}
