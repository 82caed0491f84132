/*
 * Redraws the anchors of the rectangular-slab base plate in the 3D viewport. It first clears the
 * anchor meshes and number labels left by the previous call and redraws the plate, then builds a
 * body, hardware meshes and a numbered label for each anchor point. Which hardware is drawn
 * depends on the nut family, anchor family, insert family and stand-off type read from the shared
 * slab business object. When a plate mesh exists, the first OvalCount anchors in list order take
 * the slotted path; slot outlines for those on the plate are cut into a rebuilt plate mesh after
 * the loop. Labels are added during the loop, but meshes are collected and added to the viewport
 * in one step at the end; any exception is logged and marks the 3D view as not rendered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DALRONO.TORMEREX.Shared;
using Font = System.Drawing.Font;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View;

/// <summary>
///     Interaction logic for CBP_Layout.xaml
/// </summary>
public partial class CBP_Layout : UserControl
{
    /// <summary>
    /// Rebuilds every anchor entity and label from the given points. OvalCount is used as a
    /// countdown of slotted anchors, the parameter AnchorPointList hides the field of the same name
    /// (the field is reached through this.AnchorPointList), and SlotDirection is only passed on to
    /// ShowBasePlate.
    /// </summary>
    public void ShowAnchors(int OvalCount, List<AnchorPoint> AnchorPointList, Plane SlotDirection)
    {
        //Parameter to control deleteing anchors from viewprt
        var _tempObjectHit = new List<Entity>();
        // Indices into ViewportLayout_CBP.Entities of entities tagged "anchors" by an earlier
        // call; they are removed in descending order further down.
        var anchorEntitiesToDelete = new List<int>();
        // Indices into the active viewport's Labels whose Uid is "anchorNumber", collected the
        // same way as the entity indices.
        var anchorLabelEntitiesToDelete = new List<int>();
        // Slot outlines of on-plate slotted anchors; after the loop they become inner loops of the
        // rebuilt plate region.
        var allContours = new List<CompositeCurve>();
        // Curve set for the plate region: the plate outline BPLinearPath first, followed by every
        // slot outline.
        var allCurves = new List<ICurve>();

        try
        {
            // The cast to int throws when SelectedAnchor is null. That happens inside the try
            // block, so this exception is caught by the handlers below.
            var ClampAFI = (int)BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor?.AnchorFamilyID;
            var standoff = BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedStandoffType;
            // The nut family ID drives both the label height switch and the choice between dome
            // heads, countersunk heads and nut-and-washer hardware below.
            var nutFID = BusinessLogic.BusinessLogic.Common.WarningsandRemarksforReport.GetNutFamilyId(BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance
                ._rectangularSlabBusinessObject);
            // True when a clamp is required; it gates the clamp stand-off meshes for stand-off
            // type 2 and which of them are kept in cases 2 and 4.
            var ClampRequired = BusinessLogic.BusinessLogic.Common.WarningsandRemarksforReport.GetClamingRequired(BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance
                ._rectangularSlabBusinessObject);
            // Stand-off permission; every stand-off mesh test below requires it to be true.
            var AllowStandoff = BusinessLogic.BusinessLogic.Common.WarningsandRemarksforReport.GetStandOffPermission(BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance
                    ._rectangularSlabBusinessObject);
            // Selects the countersunk-head path. Nut families 7 and 8 are tested before isdome, so
            // nut family 8 with clamp family 65 gives isdome true but still draws dome heads
            // rather than a countersunk head.
            var isdome = nutFID == 9 || ClampAFI == 65;

            //create anchor entities
            Mesh anchorMesh = null;
            Mesh anchorMesh2 = null;
            Mesh anchorMesh3 = null;
            Mesh anchorMesh4 = null;
            Mesh anchorMesh5 = null;
            Mesh anchorMesh6 = null;
            Mesh anchorMesh7 = null;
            Mesh anchorMesh8 = null;
            // Unlike the other parts, the dome-and-pan-head geometry comes back as a list of
            // entities, so it is held as a list and added with AddRange.
            var anchorMesh9 = new List<Entity>();
            Mesh anchorMesh10 = null;

            //delete existing anchor entities
            if (ViewportLayout_CBP.Entities is not null)
            {
                // Finds every entity that an earlier call tagged with line type "anchors". Meshes
                // built in this method get that tag before they are added, so this removes exactly
                // the previous anchor drawing.
                for (var i = 0; i < ViewportLayout_CBP.Entities.Count; i++)
                    if (ViewportLayout_CBP.Entities[i].LineTypeName == "anchors")
                        anchorEntitiesToDelete.Add(i);
                if (anchorEntitiesToDelete is not null && anchorEntitiesToDelete.Count > 0)
                {
                    // Removing from the highest index down keeps the lower stored indices pointing
                    // at the right entities. Removing in ascending order would shift later
                    // entities down after each removal, so the wrong entities would be deleted.
                    anchorEntitiesToDelete =
                        anchorEntitiesToDelete.OrderByDescending(t => t)
                            .ToList();
                    for (var i = 0; i < anchorEntitiesToDelete.Count; i++)
                        RemoveEntityFromViewport(ViewportLayout_CBP.Entities[anchorEntitiesToDelete[i]]);
                }
            }

            //delete existing anchor label entities
            if (ViewportLayout_CBP.ActiveViewport.Labels is not null)
            {
                // Collects the anchor number labels by their "anchorNumber" Uid, which every label
                // created in the loop below receives.
                for (var i = 0; i < ViewportLayout_CBP.ActiveViewport.Labels.Count; i++)
                    if (ViewportLayout_CBP.ActiveViewport.Labels[i].Uid == "anchorNumber")
                        anchorLabelEntitiesToDelete.Add(i);
                if (anchorLabelEntitiesToDelete is not null && anchorLabelEntitiesToDelete.Count > 0)
                {
                    // Same descending order as for entities, so each Labels.Remove call still
                    // finds the label that was indexed.
                    anchorLabelEntitiesToDelete =
                        anchorLabelEntitiesToDelete.OrderByDescending(t => t)
                            .ToList();
                    for (var i = 0; i < anchorLabelEntitiesToDelete.Count; i++)
                        ViewportLayout_CBP.ActiveViewport.Labels.Remove(
                            ViewportLayout_CBP.ActiveViewport.Labels[anchorLabelEntitiesToDelete[i]]);
                }
            }

            // Empties the stored field list. It is filled again from the parameter near the end,
            // unless the layout is custom.
            this.AnchorPointList.Clear();
            // For a fresh (not loaded) embedded-anchor design on a standard plate, the plate is
            // forced to a four-anchor shape of size 8 × ScaleFactor before its points are
            // calculated.
            if (!Shared.Globals.Default.IsNewOrSavedDesignLoad && !IsCustomBP && Shared.Globals.Default.IsEmbeddedAnchor)
            {
                baseplateshapedanchorcount = 4;
                BPSize = 8 * ScaleFactor;
            }

            // The plate is prepared before the loop because the loop tests each anchor position
            // against BPMesh to decide between on-plate and off-plate drawing.
            CalculateBPPoints(BPSize, baseplateshapedanchorcount, false);
            ShowBasePlate(OvalCount, AnchorPointList, SlotDirection);

            // Logs the anchor count, slotted count and preset. The pattern name is read through
            // null-conditional access, so a missing pattern logs a null entry instead of throwing.
            applicationLogger.InfoAsync("Anchors Details ", new Dictionary<string, object>
            {
                {"Anchors Count", AnchorPointList.Count },
                {"SlottedAnchors", OvalCount },
                {"DesignPreset", Shared.Globals.Default.SelectedDesignPreset },
                {"SelectedAnchorPattern", BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject?.SelectedPatternType?.EngName }
            });

            // Each pass builds one anchor's meshes and label. The label text is i + 1, so anchors
            // are numbered from 1 in list order.
            for (var i = 0; i < AnchorPointList.Count; i++)
            {
                //draw actual anchor for showing & changing user control interaction behaviour
                anchorMesh = null;
                anchorMesh2 = null;
                anchorMesh3 = null;
                anchorMesh4 = null;
                anchorMesh5 = null;
                anchorMesh6 = null;
                anchorMesh7 = null;
                anchorMesh8 = null;
                anchorMesh9 = new List<Entity>();
                anchorMesh10 = null;

                // The label's Z height is chosen by nut family below. Every label uses the same
                // leader offset of (0, 10) and an 8.25 pt bold font, created anew for each anchor.
                LeaderAndText geoText = null;
                var drawFont = new Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold);
                //based on attachment add the annotation in 3D design of cbp
                switch (nutFID)
                {
                    // Nut family 4 places the label above the nut and washer when the point lies
                    // inside the plate mesh at depth -BPThickness and a plate is shown; otherwise
                    // it sits at the plate thickness.
                    case 4:
                        if (BPMesh is not null && BPMesh.IsPointInside(new Point3D(AnchorPointList[i].X, AnchorPointList[i].Y, -BPThickness)) &&
                            !NoBP)
                            geoText = new LeaderAndText(AnchorPointList[i].X,
                                AnchorPointList[i].Y, NutHeight + WasherThickness, (i + 1).ToString(), drawFont,
                                System.Drawing.Color.Black, new Vector2D(0, 10));
                        else
                            geoText = new LeaderAndText(AnchorPointList[i].X,
                                AnchorPointList[i].Y, BPThickness, (i + 1).ToString(), drawFont,
                                System.Drawing.Color.Black, new Vector2D(0, 10));
                        break;
                    // This guard only matches clamp families 9, 56 and 26. Nut family 5 with any
                    // other clamp family falls through to the default case.
                    case 5 when ClampAFI is 9 or 56 or 26:
                        if (BPMesh is not null && BPMesh.IsPointInside(new Point3D(AnchorPointList[i].X, AnchorPointList[i].Y, -BPThickness)) &&
                            !NoBP)
                            geoText = new LeaderAndText(AnchorPointList[i].X,
                                AnchorPointList[i].Y, NutHeight + WasherThickness, (i + 1).ToString(), drawFont,
                                System.Drawing.Color.Black, new Vector2D(0, 10));
                        else
                            geoText = new LeaderAndText(AnchorPointList[i].X,
                                AnchorPointList[i].Y, BPThickness, (i + 1).ToString(), drawFont,
                                System.Drawing.Color.Black, new Vector2D(0, 10));
                        break;
                    case 7:
                    case 8:
                        {
                            // With a nut and no washer the offset is 2 × (NutHeight / 2), which
                            // equals NutHeight; for example NutHeight 0.5 gives 0.5. Any other
                            // combination leaves the label at Z = 0.
                            var offset = 0.0;
                            if (NutHeight > 0 && WasherThickness == 0)
                                offset = 2 * (NutHeight / 2);

                            geoText = new LeaderAndText(AnchorPointList[i].X,
                                AnchorPointList[i].Y, offset, (i + 1).ToString(), drawFont,
                                System.Drawing.Color.Black, new Vector2D(0, 10));
                            break;
                        }

                    case 9:
                        {
                            // The height starts at the nut height. For anchor families 60 and 65
                            // it is replaced by 0.1 × ScaleFactor, and in both cases 0.03 ×
                            // ScaleFactor is added. For example, with ScaleFactor 10 and family 60
                            // the label sits at 1 + 0.3 = 1.3.
                            var dth = NutHeight;
                            if (BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 60 ||
                                BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                                dth = ScaleFactor * 0.1;
                            geoText = new LeaderAndText(AnchorPointList[i].X,
                                AnchorPointList[i].Y, dth + ScaleFactor * 0.03, (i + 1).ToString(), drawFont,
                                System.Drawing.Color.Black, new Vector2D(0, 10));
                            break;
                        }

                    // Default labels sit at the plate top. The two four-inch presets raise them by
                    // the nut and washer height.
                    default:
                        if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.FourInP || Shared.Globals.Default.SelectedDesignPreset == DesignPresets.FourInD)
                            geoText = new LeaderAndText(AnchorPointList[i].X,
                                AnchorPointList[i].Y, BasePlateTop + NutHeight + WasherThickness, (i + 1).ToString(), drawFont,
                                System.Drawing.Color.Black, new Vector2D(0, 10));
                        else
                            geoText = new LeaderAndText(AnchorPointList[i].X,
                                AnchorPointList[i].Y, BasePlateTop, (i + 1).ToString(), drawFont,
                                System.Drawing.Color.Black, new Vector2D(0, 10));
                        break;
                }

                // This Uid is what the cleanup at the top of the method matches, so the label is
                // removed on the next call.
                geoText.Uid = "anchorNumber";
                geoText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                // Alpha 130 of 255 gives a semi-transparent light grey backing, so geometry behind
                // the number stays visible.
                geoText.FillColor = System.Drawing.Color.FromArgb(130, 241, 241, 241);
                geoText.Selectable = false;

                // Slotted handling: it runs while OvalCount is non-zero, and OvalCount is
                // decremented at the end of this branch. For example, OvalCount 2 with four points
                // makes anchors 1 and 2 slotted and anchors 3 and 4 round. Clamp family 72 or a
                // missing plate mesh skips it entirely.
                if (OvalCount != 0 && BPMesh is not null && ClampAFI != 72)
                {
                    // The on-plate test samples the anchor's XY at depth -0.2 × ScaleFactor. On
                    // the plate, a round anchor body is drawn and a slot is cut into the plate
                    // later; off the plate, a red slotted body is drawn instead.
                    if (BPMesh.IsPointInside(new Point3D(AnchorPointList[i].X, AnchorPointList[i].Y, -0.2 * ScaleFactor)) &&
                        !NoBP)
                    {
                        // The body is a round mesh even for a slotted anchor; the slot shows only
                        // as the hole cut into the plate after the loop.
                        anchorMesh = GetCircualrAnchorMesh(AnchorPointList[i], AnchorPointList[i]);
                        anchorMesh.ColorMethod = colorMethodType.byEntity;
                        anchorMesh.ApplyMaterial("anchorMaterial", textureMappingType.Box, 1, 1);
                        // Nut families 7 and 8 get a dome mesh plus dome and pan-head entities
                        // instead of a nut and washer. In this slotted branch they are also made
                        // non-selectable.
                        if (nutFID is 7 or 8)
                        {
                            anchorMesh4 = GetCircualrDomeAnchorMesh(AnchorPointList[i]);
                            if (anchorMesh4 is not null)
                            {
                                anchorMesh4.ColorMethod = colorMethodType.byEntity;
                                anchorMesh4.Color = System.Drawing.Color.Gray;
                                anchorMesh4.Selectable = false;
                            }

                            anchorMesh9 = GetDomeAndPanHeadMesh(AnchorPointList[i]);
                            if (anchorMesh9 is not null)
                                foreach (var entity in anchorMesh9)
                                {
                                    entity.ColorMethod = colorMethodType.byEntity;
                                    entity.MaterialName = "anchorMaterial";
                                    entity.Selectable = false;
                                }
                        }
                        else if (isdome)
                        {
                            // Countersunk head for the isdome case. No nut or washer is built in
                            // this path.
                            anchorMesh7 = GetCountersunkHeadMesh(AnchorPointList[i]);
                            if (anchorMesh7 is not null)
                            {
                                anchorMesh7.ColorMethod = colorMethodType.byEntity;
                                anchorMesh7.ApplyMaterial("anchorMaterial", textureMappingType.Box, 1, 1);
                                anchorMesh7.Selectable = false;
                            }
                        }

                        else if (BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertFamilyType is null ||
                                 BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertFamilyType.InsertFamilyId != 6)
                        {
                            if (anchorMesh2 is not null) RemoveEntityFromViewport(anchorMesh2);
                            // The nut-and-washer path runs only when no insert family is selected
                            // or its ID is not 6; with insert family 6 no nut, washer or stand-off
                            // meshes are built.
                            anchorMesh2 = GetNutMesh(AnchorPointList[i]);
                            if (anchorMesh2 is not null)
                            {
                                anchorMesh2.ColorMethod = colorMethodType.byEntity;
                                anchorMesh2.EdgeStyle = Mesh.edgeStyleType.Edges;
                                anchorMesh2.ApplyMaterial("anchorMaterial", textureMappingType.Box, 1, 1);
                            }

                            // Anchor family 60 gets no washer, and the same test also skips the
                            // stand-off washers below.
                            if (ClampAFI != 60)
                            {
                                if (anchorMesh3 is not null) RemoveEntityFromViewport(anchorMesh3);
                                anchorMesh3 = GetWasherMesh(AnchorPointList[i]);
                                if (anchorMesh3 is not null)
                                {
                                    anchorMesh3.ColorMethod = colorMethodType.byEntity;
                                    anchorMesh3.ApplyMaterial("anchorMaterial", textureMappingType.Box, 1, 1);
                                }
                            }

                            // In this slotted branch, the clamp stand-off is drawn for stand-off
                            // type 5, or type 2 when a clamp is required and stand-off is
                            // permitted. The round branches use the same AllowStandoff test.
                            if (standoff.Value == 5
                                || (standoff.Value == 2
                                    && ClampRequired && AllowStandoff != false))
                            {
                                if (ClampAFI != 60)
                                {
                                    // Clamp stand-off washer and nut. They are tagged "anchors"
                                    // here because they bypass the tagging block after the
                                    // branches, which only tags the body, countersunk head and
                                    // dome mesh.
                                    anchorMesh5 = GetStandOffWithClampWasherMesh(AnchorPointList[i]);
                                    if (anchorMesh5 is not null)
                                    {
                                        anchorMesh5.ColorMethod = colorMethodType.byEntity;
                                        anchorMesh5.LineTypeName = "anchors";
                                        anchorMesh5.EdgeStyle = Mesh.edgeStyleType.Silhouette;
                                        anchorMesh5.ApplyMaterial("anchorMaterial", textureMappingType.Box, 1, 1);
                                    }
                                }

                                anchorMesh8 = GetStandOffWithClampNutMesh(AnchorPointList[i]);
                                if (anchorMesh8 is not null)
                                {
                                    anchorMesh8.ColorMethod = colorMethodType.byEntity;
                                    anchorMesh8.LineTypeName = "anchors";
                                    anchorMesh8.EdgeStyle = Mesh.edgeStyleType.Edges;
                                    anchorMesh8.ApplyMaterial("anchorMaterial", textureMappingType.Box, 1, 1);
                                }
                            }

                            // The non-clamp stand-off here requires AllowStandoff to be true. The
                            // round branches require it to be true.
                            if (standoff.Value == 2
                                || standoff.Value == 4 || standoff.Value == 5)
                                if (AllowStandoff)
                                {
                                    // Non-clamp stand-off washer (skipped for family 60) and nut.
                                    // Whether these are actually added to the viewport is decided
                                    // later, in the switch on stand-off type.
                                    if (ClampAFI != 60)
                                    {
                                        anchorMesh6 = GetStandOffWithoutClampWasherMesh(AnchorPointList[i]);
                                        if (anchorMesh6 is not null)
                                        {
                                            anchorMesh6.ColorMethod = colorMethodType.byEntity;
                                            anchorMesh6.LineTypeName = "anchors";
                                            anchorMesh6.EdgeStyle = Mesh.edgeStyleType.Silhouette;
                                            anchorMesh6.ApplyMaterial("anchorMaterial", textureMappingType.Box, 1, 1);
                                        }
                                    }

                                    anchorMesh10 = GetStandOffWithoutClampNutMesh(AnchorPointList[i]);
                                    if (anchorMesh10 is not null)
                                    {
                                        anchorMesh10.ColorMethod = colorMethodType.byEntity;
                                        anchorMesh10.LineTypeName = "anchors";
                                        anchorMesh10.EdgeStyle = Mesh.edgeStyleType.Edges;
                                        anchorMesh10.ApplyMaterial("anchorMaterial", textureMappingType.Box, 1, 1);
                                    }
                                }
                        }

                        // Builds a slot curve sized from AnchorDiameter on RotateBasePlane. It is
                        // then shifted by half the diameter along X when the plane is XY, or along
                        // Y otherwise, relative to the anchor point.
                        var contour = CompositeCurve.CreateSlot(RotateBasePlane, AnchorDiameter + 0,
                            AnchorDiameter / 2);
                        if (RotateBasePlane == Plane.XY)
                        {
                            if (AnchorPointList[i].X >= 0)
                                contour.Translate(AnchorPointList[i].X - AnchorDiameter / 2, AnchorPointList[i].Y,
                                    AnchorPointList[i].Z);
                            else
                                contour.Translate(AnchorPointList[i].X - AnchorDiameter / 2, AnchorPointList[i].Y,
                                    AnchorPointList[i].Z);
                        }
                        else
                        {
                            if (AnchorPointList[i].Y >= 0)
                                contour.Translate(AnchorPointList[i].X, AnchorPointList[i].Y - AnchorDiameter / 2,
                                    AnchorPointList[i].Z);
                            else
                                contour.Translate(AnchorPointList[i].X, AnchorPointList[i].Y - AnchorDiameter / 2,
                                    AnchorPointList[i].Z);
                        }

                        // Collected outlines are used only after the loop. Any entry here causes
                        // the plate mesh to be rebuilt with holes.
                        allContours.Add(contour);

                        // The warning flag is overwritten for each anchor, so after the loop it
                        // holds the value written by the last anchor that reached one of these
                        // assignments.
                        Shared.Globals.Default.IsAnchoronBasePlateforWarning = true;
                    }
                    else
                    {
                        // Off-plate slotted anchor: a red slot-shaped body oriented by
                        // RotateBasePlane, with no hardware meshes and no slot cut into the plate.
                        anchorMesh = GetSlottedAnchorMesh(AnchorPointList[i], RotateBasePlane);
                        anchorMesh.ColorMethod = colorMethodType.byEntity;
                        anchorMesh.Color = System.Drawing.Color.Red;
                        // The label built by the nut-family switch is replaced. Anchor group 1
                        // under a four-inch preset is raised by the nut and washer height;
                        // otherwise the label sits at the plate top.
                        if (BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId == 1 &&
                            (Shared.Globals.Default.SelectedDesignPreset is DesignPresets.FourInP or DesignPresets.FourInD))
                            geoText = new LeaderAndText(AnchorPointList[i].X,
                                AnchorPointList[i].Y, BasePlateTop + NutHeight + WasherThickness, (i + 1).ToString(),
                                drawFont,
                                System.Drawing.Color.Black, new Vector2D(0, 10));
                        else
                            geoText = new LeaderAndText(AnchorPointList[i].X,
                                AnchorPointList[i].Y, BasePlateTop, (i + 1).ToString(), drawFont,
                                System.Drawing.Color.Black, new Vector2D(0, 10));
                        // The replacement label needs the same Uid and styling so that the cleanup
                        // and display treat it like the others.
                        geoText.Uid = "anchorNumber";
                        geoText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                        geoText.FillColor = System.Drawing.Color.FromArgb(130, 241, 241, 241);
                        geoText.Selectable = false;


                        Shared.Globals.Default.IsAnchoronBasePlateforWarning = false;
                    }

                    // Counts down the remaining slotted anchors, for both on-plate and off-plate
                    // results.
                    OvalCount--;
                }
                else if (BPMesh is not null && BPMesh.IsPointInside(new Point3D(AnchorPointList[i].X, AnchorPointList[i].Y, -0.2 * ScaleFactor)) &&
                         !NoBP)
                {
                    // Round anchor on the plate: same hardware selection as the slotted on-plate
                    // path, but no slot outline is added and the dome parts remain selectable.
                    anchorMesh = GetCircualrAnchorMesh(AnchorPointList[i], AnchorPointList[i]);
                    anchorMesh.ColorMethod = colorMethodType.byEntity;
                    anchorMesh.ApplyMaterial("anchorMaterial", textureMappingType.Box, 1, 1);
                    if (nutFID is 7 or 8)
                    {
                        anchorMesh4 = GetCircualrDomeAnchorMesh(AnchorPointList[i]);
                        if (anchorMesh4 is not null)
                        {
                            anchorMesh4.ColorMethod = colorMethodType.byEntity;
                            anchorMesh4.ApplyMaterial("anchorMaterial", textureMappingType.Box, 1, 1);
                        }

                        anchorMesh9 = GetDomeAndPanHeadMesh(AnchorPointList[i]);
                        if (anchorMesh9 is not null)
                            foreach (var entity in anchorMesh9)
                            {
                                entity.ColorMethod = colorMethodType.byEntity;
                                entity.MaterialName = "anchorMaterial";
                            }
                    }
                    else if (isdome)
                    {
                        anchorMesh7 = GetCountersunkHeadMesh(AnchorPointList[i]);
                        if (anchorMesh7 is not null)
                        {
                            anchorMesh7.ColorMethod = colorMethodType.byEntity;
                            anchorMesh7.ApplyMaterial("anchorMaterial", textureMappingType.Box, 1, 1);
                        }
                    }

                    else if (BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertFamilyType is null ||
                             BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertFamilyType.InsertFamilyId != 6)
                    {
                        if (anchorMesh2 is not null) RemoveEntityFromViewport(anchorMesh2);
                        anchorMesh2 = GetNutMesh(AnchorPointList[i]);
                        if (anchorMesh2 is not null)
                        {
                            anchorMesh2.ColorMethod = colorMethodType.byEntity;
                            anchorMesh2.EdgeStyle = Mesh.edgeStyleType.Edges;
                            anchorMesh2.ApplyMaterial("anchorMaterial", textureMappingType.Box, 1, 1);
                        }

                        if (ClampAFI != 60)
                        {
                            if (anchorMesh3 is not null) RemoveEntityFromViewport(anchorMesh3);
                            anchorMesh3 = GetWasherMesh(AnchorPointList[i]);
                            if (anchorMesh3 is not null)
                            {
                                anchorMesh3.ColorMethod = colorMethodType.byEntity;
                                anchorMesh3.ApplyMaterial("anchorMaterial", textureMappingType.Box, 1, 1);
                            }
                        }

                        // The clamp stand-off condition here, and in the off-plate branch,
                        // requires AllowStandoff to be true, like the slotted branch.
                        if (standoff.Value == 5
                            || (standoff.Value == 2
                                && ClampRequired && AllowStandoff != false))
                        {
                            if (ClampAFI != 60)
                            {
                                anchorMesh5 = GetStandOffWithClampWasherMesh(AnchorPointList[i]);
                                if (anchorMesh5 is not null)
                                {
                                    anchorMesh5.ColorMethod = colorMethodType.byEntity;
                                    anchorMesh5.LineTypeName = "anchors";
                                    anchorMesh5.EdgeStyle = Mesh.edgeStyleType.Silhouette;
                                    anchorMesh5.ApplyMaterial("anchorMaterial", textureMappingType.Box, 1, 1);
                                }
                            }

                            anchorMesh8 = GetStandOffWithClampNutMesh(AnchorPointList[i]);
                            if (anchorMesh8 is not null)
                            {
                                anchorMesh8.ColorMethod = colorMethodType.byEntity;
                                anchorMesh8.LineTypeName = "anchors";
                                anchorMesh8.EdgeStyle = Mesh.edgeStyleType.Edges;
                                anchorMesh8.ApplyMaterial("anchorMaterial", textureMappingType.Box, 1, 1);
                            }
                        }

                        if (standoff.Value == 2
                            || standoff.Value == 4 || standoff.Value == 5)
                            if (AllowStandoff)
                            {
                                if (ClampAFI != 60)
                                {
                                    anchorMesh6 = GetStandOffWithoutClampWasherMesh(AnchorPointList[i]);
                                    if (anchorMesh6 is not null)
                                    {
                                        anchorMesh6.ColorMethod = colorMethodType.byEntity;
                                        anchorMesh6.LineTypeName = "anchors";
                                        anchorMesh6.EdgeStyle = Mesh.edgeStyleType.Silhouette;
                                        anchorMesh6.ApplyMaterial("anchorMaterial", textureMappingType.Box, 1, 1);
                                    }
                                }

                                anchorMesh10 = GetStandOffWithoutClampNutMesh(AnchorPointList[i]);
                                if (anchorMesh10 is not null)
                                {
                                    anchorMesh10.ColorMethod = colorMethodType.byEntity;
                                    anchorMesh10.LineTypeName = "anchors";
                                    anchorMesh10.EdgeStyle = Mesh.edgeStyleType.Edges;
                                    anchorMesh10.ApplyMaterial("anchorMaterial", textureMappingType.Box, 1, 1);
                                }
                            }
                    }

                    // Round on-plate anchors set the warning flag whatever hardware was drawn.
                    Shared.Globals.Default.IsAnchoronBasePlateforWarning = true;
                }
                else
                {
                    // Anchor off the plate, or no plate shown. Parts are coloured red, except when
                    // the layout has exactly one temporary anchor point and no plate, where the
                    // normal material is applied instead.
                    anchorMesh = GetCircualrAnchorMesh(AnchorPointList[i], AnchorPointList[i]);
                    anchorMesh.ColorMethod = colorMethodType.byEntity;
                    // The same single-point, no-plate test is repeated for every part below, so
                    // one anchor without a plate is never shown in red.
                    if (TempAnchorPointsList is not null && TempAnchorPointsList.Count == 1 && NoBP)
                        anchorMesh.ApplyMaterial("anchorMaterial", textureMappingType.Box, 1, 1);
                    else
                        anchorMesh.Color = System.Drawing.Color.Red;
                    if (nutFID is 7 or 8)
                    {
                        anchorMesh4 = GetCircualrDomeAnchorMesh(AnchorPointList[i]);
                        // ColorMethod is set only when the dome mesh exists.
                        if (anchorMesh4 is not null)
                        {
                            anchorMesh4.ColorMethod = colorMethodType.byEntity;
                            if (TempAnchorPointsList is not null && TempAnchorPointsList.Count == 1 && NoBP)
                                anchorMesh4.ApplyMaterial("anchorMaterial", textureMappingType.Box, 1, 1);
                            else
                                anchorMesh4.Color = System.Drawing.Color.Red;
                        }

                        anchorMesh9 = GetDomeAndPanHeadMesh(AnchorPointList[i]);
                        if (anchorMesh9 is not null)
                            foreach (var entity in anchorMesh9)
                            {
                                entity.ColorMethod = colorMethodType.byEntity;
                                if (TempAnchorPointsList is not null && TempAnchorPointsList.Count == 1 && NoBP)
                                    entity.MaterialName = "anchorMaterial";
                                else
                                    entity.Color = System.Drawing.Color.Red;
                            }
                    }
                    else if (isdome)
                    {
                        anchorMesh7 = GetCountersunkHeadMesh(AnchorPointList[i]);
                        if (anchorMesh7 is not null)
                        {
                            anchorMesh7.ColorMethod = colorMethodType.byEntity;
                            if (TempAnchorPointsList is not null && TempAnchorPointsList.Count == 1 && NoBP)
                                anchorMesh7.ApplyMaterial("anchorMaterial", textureMappingType.Box, 1, 1);
                            else
                                anchorMesh7.Color = System.Drawing.Color.Red;
                        }
                    }

                    else if (BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertFamilyType is null ||
                             BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertFamilyType.InsertFamilyId != 6)
                    {
                        if (anchorMesh2 is not null) RemoveEntityFromViewport(anchorMesh2);
                        anchorMesh2 = GetNutMesh(AnchorPointList[i]);
                        if (anchorMesh2 is not null)
                        {
                            anchorMesh2.ColorMethod = colorMethodType.byEntity;
                            if (TempAnchorPointsList is not null && TempAnchorPointsList.Count == 1 && NoBP)
                                anchorMesh2.ApplyMaterial("anchorMaterial", textureMappingType.Box, 1, 1);
                            else
                                anchorMesh2.Color = System.Drawing.Color.Red;
                            anchorMesh2.EdgeStyle = Mesh.edgeStyleType.Edges;
                        }

                        if (ClampAFI != 60)
                        {
                            if (anchorMesh3 is not null) RemoveEntityFromViewport(anchorMesh3);
                            anchorMesh3 = GetWasherMesh(AnchorPointList[i]);
                            if (anchorMesh3 is not null)
                            {
                                anchorMesh3.ColorMethod = colorMethodType.byEntity;
                                if (TempAnchorPointsList is not null && TempAnchorPointsList.Count == 1 && NoBP)
                                    anchorMesh3.ApplyMaterial("anchorMaterial", textureMappingType.Box, 1, 1);
                                else
                                    anchorMesh3.Color = System.Drawing.Color.Red;
                            }
                        }

                        if (standoff.Value == 5
                            || (standoff.Value == 2
                                && ClampRequired && AllowStandoff != false))
                        {
                            if (ClampAFI != 60)
                            {
                                anchorMesh5 = GetStandOffWithClampWasherMesh(AnchorPointList[i]);
                                if (anchorMesh5 is not null)
                                {
                                    anchorMesh5.ColorMethod = colorMethodType.byEntity;
                                    anchorMesh5.LineTypeName = "anchors";
                                    anchorMesh5.EdgeStyle = Mesh.edgeStyleType.Silhouette;
                                    if (TempAnchorPointsList is not null && TempAnchorPointsList.Count == 1 && NoBP)
                                        anchorMesh5.ApplyMaterial("anchorMaterial", textureMappingType.Box, 1, 1);
                                    else
                                        anchorMesh5.Color = System.Drawing.Color.Red;
                                }
                            }

                            anchorMesh8 = GetStandOffWithClampNutMesh(AnchorPointList[i]);
                            if (anchorMesh8 is not null)
                            {
                                anchorMesh8.ColorMethod = colorMethodType.byEntity;
                                anchorMesh8.LineTypeName = "anchors";
                                anchorMesh8.EdgeStyle = Mesh.edgeStyleType.Edges;
                                if (TempAnchorPointsList is not null && TempAnchorPointsList.Count == 1 && NoBP)
                                    anchorMesh8.ApplyMaterial("anchorMaterial", textureMappingType.Box, 1, 1);
                                else
                                    anchorMesh8.Color = System.Drawing.Color.Red;
                            }
                        }

                        if (standoff.Value == 2
                            || standoff.Value == 4 || standoff.Value == 5)
                            if (AllowStandoff)
                            {
                                if (ClampAFI != 60)
                                {
                                    anchorMesh6 = GetStandOffWithoutClampWasherMesh(AnchorPointList[i]);
                                    if (anchorMesh6 is not null)
                                    {
                                        anchorMesh6.ColorMethod = colorMethodType.byEntity;
                                        if (TempAnchorPointsList is not null && TempAnchorPointsList.Count == 1 && NoBP)
                                            anchorMesh6.ApplyMaterial("anchorMaterial", textureMappingType.Box, 1, 1);
                                        else
                                            anchorMesh6.Color = System.Drawing.Color.Red;
                                        anchorMesh6.LineTypeName = "anchors";
                                        anchorMesh6.EdgeStyle = Mesh.edgeStyleType.Silhouette;
                                    }
                                }

                                anchorMesh10 = GetStandOffWithoutClampNutMesh(AnchorPointList[i]);
                                if (anchorMesh10 is not null)
                                {
                                    anchorMesh10.ColorMethod = colorMethodType.byEntity;
                                    if (TempAnchorPointsList is not null && TempAnchorPointsList.Count == 1 && NoBP)
                                        anchorMesh10.ApplyMaterial("anchorMaterial", textureMappingType.Box, 1, 1);
                                    else
                                        anchorMesh10.Color = System.Drawing.Color.Red;
                                    anchorMesh10.LineTypeName = "anchors";
                                    anchorMesh10.EdgeStyle = Mesh.edgeStyleType.Edges;
                                }
                            }

                        // In the off-plate case the flag is cleared only inside the nut-and-washer
                        // path. Dome and countersunk anchors off the plate leave it as the
                        // previous anchor set it.
                        Shared.Globals.Default.IsAnchoronBasePlateforWarning = false;
                    }
                }

                // Tags the body, countersunk head and dome mesh with "anchors" so the next call's
                // cleanup finds them. The slotted off-plate branch gets its tag here too.
                if (anchorMesh is not null)
                {
                    anchorMesh.LineTypeName = "anchors";
                    anchorMesh.EdgeStyle = Mesh.edgeStyleType.Silhouette;
                    if (isdome && anchorMesh7 is not null)
                    {
                        anchorMesh7.LineTypeName = "anchors";
                        anchorMesh7.EdgeStyle = Mesh.edgeStyleType.Silhouette;
                    }

                    if (nutFID is 7 or 8)
                    {
                        if (anchorMesh4 is not null)
                        {
                            anchorMesh4.LineTypeName = "anchors";
                            anchorMesh4.EdgeStyle = Mesh.edgeStyleType.Silhouette;
                        }
                    }
                }


                // Chooses which of the built meshes go into _tempObjectHit. Only that list reaches
                // the viewport, so a mesh built above but not added in this switch is discarded.
                switch (standoff.Value)
                {
                    case 5:
                        // An embedded anchor shows only its body. Nuts, washers, heads and
                        // stand-off parts built above are dropped.
                        if (Shared.Globals.Default.IsEmbeddedAnchor)
                        {
                            _tempObjectHit.Add(anchorMesh);
                        }
                        else
                        {
                            // Nut, washer and stand-off parts apply only to the nut-and-washer
                            // path. Dome and countersunk anchors skip this block, and their heads
                            // are added further down.
                            if (nutFID != 7 && nutFID != 8 && !isdome)
                            {
                                // In case 5 the stand-off parts are added only when stand-off is
                                // allowed, which matches the rule used when they are built.
                                if (AllowStandoff)
                                {
                                    if (anchorMesh5 is not null) _tempObjectHit.Add(anchorMesh5);
                                    if (anchorMesh8 is not null) _tempObjectHit.Add(anchorMesh8);
                                    if (anchorMesh10 is not null) _tempObjectHit.Add(anchorMesh10);
                                    if (anchorMesh6 is not null) _tempObjectHit.Add(anchorMesh6);
                                }

                                if (ClampAFI != 60 && anchorMesh3 is not null)
                                    _tempObjectHit.Add(anchorMesh3);
                                if (anchorMesh2 is not null) _tempObjectHit.Add(anchorMesh2);
                            }

                            // Called once for each anchor in the non-embedded cases 5, 2 and 4.
                            DrawDimensionForStandOff();
                            _tempObjectHit.Add(anchorMesh);
                            // Dome parts are added only when the dome mesh exists and the head
                            // list is non-empty. If either is missing, the other is not added.
                            if (nutFID == 7 || nutFID == 8)
                            {
                                if (anchorMesh9 is not null && anchorMesh4 is not null && anchorMesh9.Count > 0)
                                {
                                    _tempObjectHit.Add(anchorMesh4);
                                    _tempObjectHit.AddRange(anchorMesh9);
                                }
                            }
                            else if (isdome && anchorMesh7 is not null)
                            {
                                _tempObjectHit.Add(anchorMesh7);
                            }
                        }

                        // Every anchor's label is added in all three cases, after its meshes have
                        // been chosen.
                        geoText.AutoHide = true;
                        ViewportLayout_CBP.ActiveViewport.Labels.Add(geoText);
                        break;
                    case 2:
                    case 4:
                        if (Shared.Globals.Default.IsEmbeddedAnchor)
                        {
                            _tempObjectHit.Add(anchorMesh);
                        }
                        else
                        {
                            // In cases 2 and 4 the body is added before the hardware, whereas case
                            // 5 and the default add it after the nut and washer.
                            _tempObjectHit.Add(anchorMesh);

                            if (nutFID != 7 && nutFID != 8 && !isdome)
                            {
                                if (AllowStandoff)
                                {
                                    // The non-clamp stand-off nut is added only when the anchor
                                    // type is not 2. The clamp stand-off washer and nut are added
                                    // only together with it, and only when a clamp is required.
                                    if (anchorMesh10 is not null)
                                        if (BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor?.AnchorTypeID !=
                                            2)
                                        {
                                            _tempObjectHit.Add(anchorMesh10);
                                            if (ClampRequired)
                                            {
                                                if (anchorMesh5 is not null) _tempObjectHit.Add(anchorMesh5);
                                                if (anchorMesh8 is not null) _tempObjectHit.Add(anchorMesh8);
                                            }
                                        }

                                    // The non-clamp stand-off washer follows the same anchor-type
                                    // rule but needs no clamp. It is skipped for clamp family 60.
                                    if (ClampAFI != 60 && anchorMesh6 is not null)
                                        if (BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor?.AnchorTypeID !=
                                            2)
                                            _tempObjectHit.Add(anchorMesh6);
                                }

                                if (ClampAFI != 60 && anchorMesh3 is not null)
                                    _tempObjectHit.Add(anchorMesh3);
                                if (anchorMesh2 is not null) _tempObjectHit.Add(anchorMesh2);
                            }

                            // Dimension and dome/countersunk handling match case 5.
                            DrawDimensionForStandOff();
                            if (nutFID == 7 || nutFID == 8)
                            {
                                if (anchorMesh9 is not null && anchorMesh4 is not null && anchorMesh9.Count > 0)
                                {
                                    _tempObjectHit.Add(anchorMesh4);
                                    _tempObjectHit.AddRange(anchorMesh9);
                                }
                            }
                            else if (isdome && anchorMesh7 is not null)
                            {
                                _tempObjectHit.Add(anchorMesh7);
                            }
                        }

                        geoText.AutoHide = true;
                        ViewportLayout_CBP.ActiveViewport.Labels.Add(geoText);
                        break;
                    default:
                        // Stand-off types other than 2, 4 and 5 add no stand-off meshes, even if
                        // some were built above.
                        if (Shared.Globals.Default.IsEmbeddedAnchor)
                        {
                            _tempObjectHit.Add(anchorMesh);
                        }
                        else
                        {
                            if (nutFID != 7 && nutFID != 8 && !isdome)
                            {
                                // Reads the anchor family directly instead of ClampAFI. The value
                                // is the same, but here a null SelectedAnchor throws a
                                // NullReferenceException, which the general catch handles.
                                if (BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID !=
                                    60 && anchorMesh3 is not null)
                                    _tempObjectHit.Add(anchorMesh3);
                                if (anchorMesh2 is not null)
                                    _tempObjectHit.Add(anchorMesh2);
                            }

                            _tempObjectHit.Add(anchorMesh);
                            if (nutFID == 7 || nutFID == 8)
                            {
                                if (anchorMesh9 is not null && anchorMesh4 is not null && anchorMesh9.Count > 0)
                                {
                                    _tempObjectHit.Add(anchorMesh4);
                                    _tempObjectHit.AddRange(anchorMesh9);
                                }
                            }
                            else if (isdome && anchorMesh7 is not null)
                            {
                                _tempObjectHit.Add(anchorMesh7);
                            }
                        }

                        geoText.AutoHide = true;
                        ViewportLayout_CBP.ActiveViewport.Labels.Add(geoText);
                        break;
                }

                // Clears the locals after the anchor's meshes have been handed to _tempObjectHit.
                // The loop's own reset at its start also covers anchorMesh5 and anchorMesh8.
                anchorMesh = null;
                anchorMesh2 = null;
                anchorMesh3 = null;
                anchorMesh6 = null;
                anchorMesh10 = null;
                anchorMesh9 = null;
                anchorMesh7 = null;
                anchorMesh4 = null;
            }

            // Rebuilds the plate only when at least one on-plate slot was collected and a plate is
            // shown; otherwise the plate is redrawn through ShowBasePlate.
            if (allContours.Count > 0 && !NoBP)
            {
                // The old plate mesh must leave the viewport before BPMesh is replaced, or both
                // plates would remain drawn.
                if (BPMesh is not null) RemoveEntityFromViewport(BPMesh);
                BPMesh = null;
                allCurves.Add(BPLinearPath);
                for (var i = 0; i < allContours.Count; i++) allCurves.Add(allContours[i]);
                if (allCurves is not null)
                {
                    try
                    {
                        // The region is built from the outline followed by the slot outlines. It
                        // is extruded upward by BPThickness, and the Z adjustment below lowers it.
                        var testCurveRegion = new Region(allCurves, RotateBasePlane);
                        BPMesh = testCurveRegion.ExtrudeAsMesh(BPThickness, 0.001, Mesh.natureType.Smooth);
                    }
                    catch (Exception ex)
                    {
                        // If the region or extrusion fails, the plate is rebuilt from its outline
                        // alone, extruded downward, so it shows without slot holes.
                        applicationLogger.ErrorAsync("CBP - Error in function ShowAnchors() for oval anchor: ", ex);
                        BPRegion = new AnchorPlateRegion(BPLinearPath);
                        BPMesh = BPRegion.ExtrudeAsMesh(-BPThickness, 0.001, Mesh.natureType.Smooth);
                    }

                    // The "BasePlatewithHole" line type marks this plate as the slotted rebuild
                    // rather than a plain plate.
                    BPMesh.ColorMethod = colorMethodType.byEntity;
                    BPMesh.ApplyMaterial("plateMaterial", textureMappingType.Cube);
                    BPMesh.LineTypeName = "BasePlatewithHole";
                    BPMesh.EdgeStyle = Mesh.edgeStyleType.Silhouette;
                    if (IsCircularBP)
                    {
                        // A circular plate is lowered by its thickness unless RotateBasePlane is
                        // YX.
                        if (RotateBasePlane != Plane.YX) BPMesh.Translate(0, 0, -BPThickness);
                    }
                    else
                    {
                        // A rectangular plate is lowered only when its bottom is not already at
                        // -BPThickness, compared to three decimals. For example, with BPThickness
                        // 0.75 and an outline at Z = 0, the upward extrusion spans 0 to 0.75 and
                        // is shifted to -0.75 to 0, while the downward fallback already ends at
                        // -0.75 and is not moved.
                        if (Math.Round(BPMesh.BoxMin.Z, 3) != Math.Round(-BPThickness, 3))
                            BPMesh.Translate(0, 0, -BPThickness);
                    }

                    AddEntityToViewport(BPMesh, 0, System.Drawing.Color.White);
                }
                else
                {
                    ShowBasePlate(OvalCount, AnchorPointList, SlotDirection);
                }
            }
            else
            {
                // With no slots to cut, the plate is drawn again by ShowBasePlate, a second time
                // after the call before the loop.
                ShowBasePlate(OvalCount, AnchorPointList, SlotDirection);
            }

            // Stores the drawn points: a custom layout replaces CustomAnchorPointsList, while
            // other layouts refill the field list emptied at the start.
            if (IsCustomAnchorLayout)
            {
                CustomAnchorPointsList.Clear();
                // ToList stores a new list, so later adds or removes on the caller's list do not
                // change which points are kept here.
                CustomAnchorPointsList.AddRange(AnchorPointList.ToList());
            }
            else
            {
                this.AnchorPointList.AddRange(AnchorPointList.ToList());
            }

            FindAnchorMinMaxPoints();

            // All chosen meshes enter the viewport in one call, after the plate has been rebuilt.
            ViewportLayout_CBP.Entities.AddRange(_tempObjectHit);
        }
        catch (devDept.EyeshotException _eyeshotException)
        {
            // Eyeshot errors are caught before the general handler. Either way, entities and
            // labels removed earlier stay removed, labels already added stay, and the collected
            // meshes are never added.
            is3DRendered = false;
            applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function ShowAnchors(): ", _eyeshotException);
        }
        catch (Exception ex)
        {
            is3DRendered = false;
            applicationLogger.ErrorAsync("CBP - Error in function ShowAnchors(): ", ex);
        }
    }
}
