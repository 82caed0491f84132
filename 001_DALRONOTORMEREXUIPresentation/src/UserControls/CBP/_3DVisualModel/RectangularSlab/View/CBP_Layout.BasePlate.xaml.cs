/*
 * Builds the base-plate mesh, and for standoff type 2 a translucent grout-pad mesh under it, adds
 * both to the ViewportLayout_CBP scene, and publishes the plate and its outline offsets through
 * Globals.Default. ShowBasePlate reads the selected standoff type from the rectangular-slab
 * business object and takes one of four paths: an embedded-anchor polygon from BPPointsList, a
 * standard circular or polygon plate from BPPointsList, a circular custom plate, or a polygon
 * custom plate from CustomBPPoints. Types 2, 4 and 5 extrude polygon plates upward rather than
 * downward. After the meshes, it rebuilds offset curves from BPRegion or CirclePlateRegion. Errors
 * are logged and clear is3DRendered instead of propagating.
 */
#region NameSpaces
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using FontAwesome.WPF;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
#endregion

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    /// <summary>
    /// Interaction logic for CBPLayout.xaml
    /// </summary>
    public partial class CBP_Layout : UserControl
    {
        /// <summary>
        /// Works through control fields rather than a return value. It reads BPPointsList,
        /// CustomBPPoints, the size, thickness and shape flags, and leaves BPMesh, GountPadMesh,
        /// BPRegion, CirclePlateRegion and the offset curves set for later readers.
        /// FindBPMinMaxPoints runs on every path that gets past the mesh step, including when NoBP
        /// is set.
        /// </summary>
        public void ShowBasePlate(int OvalCount = 0, List<AnchorPoint> AnchorPointList = null, Plane SlotDirection = null)
        {
            try
            {
                // Read once here. The embedded-anchor case below replaces it, so every later
                // branch sees the replacement.
                StandoffType standoffType = BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.
                    Instance._rectangularSlabBusinessObject.SelectedStandoffType;
                // Caps the standoff at Constants.StandOffValue(). With StandOffDistance 30 and a
                // cap of 20, the pad is 20 high; with 15, it stays 15.
                double standoffDistanceToUse = StandOffDistance <= Constants.StandOffValue() ? StandOffDistance : Constants.StandOffValue();
                // Logs the inputs that decide the branches below before any geometry is built, so
                // a later error log can be matched against them.
                applicationLogger.InfoAsync("Base Plate Details", new Dictionary<string, object>
                                {
                                        { "SelectedPlateShape", BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject?.SelectedPlateShape?.EngName },
                                        { "SelectedStandOffType", BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject?.SelectedStandoffType?.EngName },
                                        { "IsEmbeddedAnchor", Globals.Default.IsEmbeddedAnchor }
                                    });

                // An embedded anchor has no standoff. The distance becomes 0 and the type becomes
                // the entry whose Value is 1, or null if GetStandoffTypes has none. With Value 1,
                // none of the type 2, 4 or 5 tests below match.
                if (Globals.Default.IsEmbeddedAnchor)
                {
                    standoffDistanceToUse = 0.0;
                    standoffType = StandoffType.GetStandoffTypes().FirstOrDefault(a => a.Value == 1);
                }
                // Second argument to the circular-plate extrusions, chosen from
                // CustomCircularBPSize in every branch. With ScaleFactor 1 and
                // CustomCircularBPSize 500, the radius 250 exceeds 200 and 0.1 is used; with 300,
                // the radius 150 keeps 0.0001.
                double VoidWidthForMesh = 0.0001 * ScaleFactor;
                if (CustomCircularBPSize / 2 > 200 * ScaleFactor)
                {
                    VoidWidthForMesh = 0.1 * ScaleFactor;
                }

                // With NoBP set, no plate or pad mesh is built or removed, but the offset step
                // after this block still runs.
                if (!this.NoBP)
                {
                    // The offset curves came from the old plate, so they are cleared with it. They
                    // are rebuilt only if BPRegion is non-null further down.
                    if (this.BPMesh != null)
                    {
                        this.RemoveEntityFromViewport(this.BPMesh);
                        this.basePlateOffsetEntity = null;
                        this.basePlateOffsetForProfileExtend = null;
                    }

                    // Cleared so that a branch which builds nothing leaves BPMesh null, and
                    // Globals.Default.BasePlateMesh is then set to null below.
                    this.BPMesh = null;
                    // Embedded anchors on a plate that is not custom-standard are always drawn as
                    // polygons from BPPointsList. Forcing IsCircularBP false also makes the final
                    // offset step use BPRegion rather than CirclePlateRegion.
                    if (!IsCustomStandardBP && Globals.Default.IsEmbeddedAnchor)
                    {
                        this.IsCircularBP = false;
                        this.RemoveEntityFromViewport(this.BPMesh);
                        if (this.BPPointsList != null && this.BPPointsList.Count > 0)
                        {
                            // With the Value-1 type chosen above for embedded anchors, this test
                            // fails here, so the pad is removed and the plate takes the downward
                            // extrusion.
                            if (standoffType != null && standoffType.Value == 2)
                            {
                                this.GountPadMesh = this.GetStandOffGrountPadMesh(BPPointsList);
                                if (GountPadMesh != null)
                                {
                                    this.GountPadMesh.EdgeStyle = Mesh.edgeStyleType.Simple;

                                    this.GountPadMesh.Translate(0, 0, -(standoffDistanceToUse + BPThickness));
                                    // Alpha 55 of 255 makes the pad mostly transparent in
                                    // EquipmentColor. It is added directly to Entities, not
                                    // through AddEntityToViewport like the plate.
                                    this.ViewportLayout_CBP.Entities.Add(this.GountPadMesh, 0, System.Drawing.Color.FromArgb(55, EquipmentColor));
                                }
                            }
                            else
                            {
                                this.RemoveEntityFromViewport(this.GountPadMesh);
                            }
                            // Types 2, 4 and 5 extrude the outline upward by BPThickness. Any
                            // other type extrudes it downward, which gives BoxMin.Z = -BPThickness
                            // when the points lie at z = 0.
                            if((standoffType != null && standoffType.Value == 2) || standoffType.Value == 4 || standoffType.Value == 5)
                            {
                                // The outline is kept in BPRegion as an AnchorPlateRegion because
                                // the offset step at the end builds its curves from it.
                                this.BPLinearPath = new LinearPath(this.GetPoint3DList(this.BPPointsList));
                                this.BPRegion = new AnchorPlateRegion(this.BPLinearPath);
                                this.BPMesh = this.BPRegion.ExtrudeAsMesh(this.BPThickness, 0.0, Mesh.natureType.Smooth);
                                this.BPMesh.ColorMethod = colorMethodType.byLayer;
                                this.BPMesh.ApplyMaterial("plateMaterial", textureMappingType.Default, 1, 1);
                                this.BPMesh.LineTypeName = "BasePlatewithoutHole";
                                this.BPMesh.EdgeStyle = Mesh.edgeStyleType.Simple;
                            }
                            else
                            {
                                this.BPLinearPath = new LinearPath(this.GetPoint3DList(this.BPPointsList));
                                this.BPRegion = new AnchorPlateRegion(this.BPLinearPath);
                                this.BPMesh = this.BPRegion.ExtrudeAsMesh(-this.BPThickness, 0.0, Mesh.natureType.Smooth);
                                this.BPMesh.ColorMethod = colorMethodType.byLayer;
                                this.BPMesh.ApplyMaterial("plateMaterial", textureMappingType.Default, 1, 1);
                                this.BPMesh.LineTypeName = "BasePlatewithoutHole";
                                this.BPMesh.EdgeStyle = Mesh.edgeStyleType.Simple;
                            }
                            // This branch is only reached with IsEmbeddedAnchor set, so the zero
                            // translation is always the one taken and the mesh stays where it was
                            // extruded.
                            if (Globals.Default.IsEmbeddedAnchor)
                            {
                                this.BPMesh.Translate(0, 0, 0);
                            }
                            else
                            {
                                // Rounding to three decimals keeps tiny float differences from
                                // counting as a mismatch. A plate extruded up from z = 0 has
                                // BoxMin.Z 0, not -BPThickness, so it is lifted by BPThickness; a
                                // downward one already matches and stays.
                                if (Math.Round(this.BPMesh.BoxMin.Z, 3) != Math.Round(-BPThickness, 3))
                                {
                                    this.BPMesh.Translate(0, 0, BPThickness);
                                }
                            }
                            this.AddEntityToViewport(this.BPMesh, 0, System.Drawing.Color.Gray);
                            // TempBPPointsList is appended to, not replaced, so each call adds the
                            // current outline's points after any already held.
                            this.TempBPPointsList.AddRange(this.BPPointsList);
                        }
                    }
                    else
                    {
                        // Standard plates come from BPPointsList only when IsCustomBP is false.
                        // With an empty list, or a custom plate, the CustomBPPoints branch is
                        // tried instead.
                        if (this.BPPointsList != null && this.BPPointsList.Count > 0 && !this.IsCustomBP)
                        {
                            if (this.IsCircularBP)
                            {
                                this.RemoveEntityFromViewport(this.BPMesh);

                                //Define plate
                                ICurve circle;
                                // For a circular plate over a type-2 standoff with a positive
                                // distance, this draws the pad. The next block always runs in
                                // that case and draws the plate, so the plate follows the pad.
                                if (standoffType != null && standoffType.Value == 2 && standoffDistanceToUse > 0)
                                {
                                    Circle grountPadCircle = new Circle(Plane.XY, this.CircularBPSize / 2);
                                    Region grountPadSection = new Region(new ICurve[] { grountPadCircle }, Plane.XY, false);
                                    GountPadMesh = grountPadSection.ExtrudeAsMesh(standoffDistanceToUse, VoidWidthForMesh, Mesh.natureType.MulticolorSmooth);
                                    this.GountPadMesh.EdgeStyle = Mesh.edgeStyleType.Simple;
                                    this.GountPadMesh.Selectable = false;
                                    // The pad is extruded up from z = 0 by the standoff, then
                                    // lowered by standoff plus plate thickness. With standoff 20
                                    // and BPThickness 10 it ends at z = -30 to -10, directly under
                                    // a plate spanning -10 to 0.
                                    this.GountPadMesh.Translate(0, 0, -(standoffDistanceToUse + BPThickness));
                                    this.ViewportLayout_CBP.Entities.Add(this.GountPadMesh, 0, System.Drawing.Color.FromArgb(55, EquipmentColor));
                                }
                                else
                                {
                                    this.RemoveEntityFromViewport(this.GountPadMesh);
                                }
                                // Both branches here build the same downward plate of radius
                                // CircularBPSize / 2, so the standoff type does not change a
                                // standard circular plate.
                                if ((standoffDistanceToUse > 0 && standoffType != null && standoffType.Value == 2) || standoffType.Value == 4 || standoffType.Value == 5)
                                {
                                    Circle grountPadCircle = new Circle(Plane.XY, this.CircularBPSize / 2);
                                    Region grountPadSection = new Region(new ICurve[] { grountPadCircle }, Plane.XY, false);
                                    BPMesh = grountPadSection.ExtrudeAsMesh(-this.BPThickness, VoidWidthForMesh, Mesh.natureType.MulticolorSmooth);
                                    this.BPMesh.ApplyMaterial("plateMaterial", textureMappingType.Default, 1, 1);
                                    // A downward extrusion from Plane.XY already has BoxMin.Z =
                                    // -BPThickness, so this lowering applies only when the
                                    // extrusion ends elsewhere.
                                    if (Math.Round(this.BPMesh.BoxMin.Z, 3) != Math.Round(-BPThickness, 3))
                                    {
                                        this.BPMesh.Translate(0, 0, -BPThickness);
                                    }
                                    this.BPMesh.Selectable = false;
                                    // Added directly to Entities with no color argument, unlike
                                    // polygon plates, which go through AddEntityToViewport in
                                    // gray.
                                    this.ViewportLayout_CBP.Entities.Add(this.BPMesh);
                                }
                                else
                                {
                                    Circle gpCircle1 = new Circle(Plane.XY, this.CircularBPSize / 2);
                                    Region gpSection1 = new Region(new ICurve[] { gpCircle1 }, Plane.XY, false);
                                    this.BPMesh = gpSection1.ExtrudeAsMesh(-this.BPThickness, VoidWidthForMesh, Mesh.natureType.MulticolorSmooth);
                                    this.BPMesh.ApplyMaterial("plateMaterial", textureMappingType.Default, 1, 1);
                                    if (Math.Round(this.BPMesh.BoxMin.Z, 3) != Math.Round(-BPThickness, 3))
                                    {
                                        this.BPMesh.Translate(0, 0, -BPThickness);
                                    }
                                    this.BPMesh.Selectable = false;
                                    this.ViewportLayout_CBP.Entities.Add(this.BPMesh);
                                }
                                // The mesh lies on Plane.XY, but the outline used for offsets is a
                                // circle on RotateBasePlane, turned into a point path by
                                // GenerateSmoothPointsFromCC. BPRegion is not rebuilt here, so the
                                // offset step below runs only if BPRegion is still set from an
                                // earlier polygon build, and it then reads CirclePlateRegion.
                                circle = new Circle(this.RotateBasePlane, this.CircularBPSize / 2);
                                this.BPLinearPath = new LinearPath(this.GenerateSmoothPointsFromCC(circle));
                                this.CirclePlateRegion = new Region(new ICurve[] { this.BPLinearPath }, Plane.XY, false);

                            }
                            else
                            {
                                this.RemoveEntityFromViewport(this.BPMesh);
                                // Same steps as the embedded-anchor polygon branch, with pad and
                                // plate made unselectable so viewport picking skips them.
                                // IsEmbeddedAnchor can still be true here when IsCustomStandardBP
                                // is set.
                                if (standoffType != null && standoffType.Value == 2)
                                {
                                    this.GountPadMesh = this.GetStandOffGrountPadMesh(BPPointsList);
                                    if (GountPadMesh != null)
                                    {
                                        this.GountPadMesh.EdgeStyle = Mesh.edgeStyleType.Simple;
                                        this.GountPadMesh.Translate(0, 0, -(standoffDistanceToUse + BPThickness));
                                        this.GountPadMesh.Selectable = false;
                                        this.ViewportLayout_CBP.Entities.Add(this.GountPadMesh, 0, System.Drawing.Color.FromArgb(55, EquipmentColor));
                                    }
                                }
                                else
                                {
                                    this.RemoveEntityFromViewport(this.GountPadMesh);
                                }
                                if ((standoffType != null && standoffType.Value == 2) || standoffType.Value == 4 || standoffType.Value == 5)
                                {
                                    this.BPLinearPath = new LinearPath(this.GetPoint3DList(this.BPPointsList));
                                    this.BPRegion = new AnchorPlateRegion(this.BPLinearPath);
                                    this.BPMesh = this.BPRegion.ExtrudeAsMesh(this.BPThickness, 0.0, Mesh.natureType.Smooth);
                                    this.BPMesh.ColorMethod = colorMethodType.byLayer;
                                    this.BPMesh.ApplyMaterial("plateMaterial", textureMappingType.Default, 1, 1);
                                    this.BPMesh.LineTypeName = "BasePlatewithoutHole";
                                    this.BPMesh.EdgeStyle = Mesh.edgeStyleType.Simple;
                                }
                                else
                                {
                                    this.BPLinearPath = new LinearPath(this.GetPoint3DList(this.BPPointsList));
                                    this.BPRegion = new AnchorPlateRegion(this.BPLinearPath);
                                    this.BPMesh = this.BPRegion.ExtrudeAsMesh(-this.BPThickness, 0.0, Mesh.natureType.Smooth);
                                    this.BPMesh.ColorMethod = colorMethodType.byLayer;
                                    this.BPMesh.ApplyMaterial("plateMaterial", textureMappingType.Default, 1, 1);
                                    this.BPMesh.LineTypeName = "BasePlatewithoutHole";
                                    this.BPMesh.EdgeStyle = Mesh.edgeStyleType.Simple;
                                }
                                if (Globals.Default.IsEmbeddedAnchor)
                                {
                                    this.BPMesh.Translate(0, 0, 0);
                                }
                                else
                                {
                                    // Same lift as in the embedded-anchor branch: an upward
                                    // extrusion from z = 0 is raised by BPThickness, and a
                                    // downward one stays.
                                    if (Math.Round(this.BPMesh.BoxMin.Z, 3) != Math.Round(-BPThickness, 3))
                                    {
                                        this.BPMesh.Translate(0, 0, BPThickness);
                                    }
                                }
                                this.BPMesh.Selectable = false;
                                this.AddEntityToViewport(this.BPMesh, 0, System.Drawing.Color.Gray);
                                this.TempBPPointsList.AddRange(this.BPPointsList);
                            }
                        }
                        else if (this.CustomBPPoints != null && this.CustomBPPoints.Count > 0)
                        {
                            if (this.IsCircularBP)
                            {
                                // Only circular custom-standard plates add or remove GountPadMesh.
                                // The plain circular case below leaves the pad as it was.
                                if (this.IsCircularCustomStandardBP)
                                {
                                    this.RemoveEntityFromViewport(this.BPMesh);
                                    ICurve circle;
                                    // This pad is extruded by a
                                    // positive standoff before it is lowered. It reads
                                    // standoffType.Value with no null check.
                                    if (standoffDistanceToUse > 0 && standoffType.Value == 2)
                                    {
                                        Circle grountPadCircle = new Circle(Plane.XY, this.CustomCircularBPSize / 2);
                                        Region grountPadSection = new Region(new ICurve[] { grountPadCircle }, Plane.XY, false);
                                        this.GountPadMesh = grountPadSection.ExtrudeAsMesh(standoffDistanceToUse, VoidWidthForMesh, Mesh.natureType.MulticolorSmooth);
                                        this.GountPadMesh.EdgeStyle = Mesh.edgeStyleType.Simple;
                                        this.GountPadMesh.Translate(0, 0, -(standoffDistanceToUse + BPThickness));
                                        this.GountPadMesh.Selectable = false;
                                        this.ViewportLayout_CBP.Entities.Add(this.GountPadMesh, 0, System.Drawing.Color.FromArgb(55, EquipmentColor));
                                    }
                                    else
                                    {
                                        this.RemoveEntityFromViewport(this.GountPadMesh);
                                    }

                                    if (standoffType.Value == 2 || standoffType.Value == 4 || standoffType.Value == 5)
                                    {
                                        Circle grountPadCircle = new Circle(Plane.XY, this.CustomCircularBPSize / 2);
                                        Region grountPadSection = new Region(new ICurve[] { grountPadCircle }, Plane.XY, false);
                                        // Extruded upward from Plane.XY, so BoxMin.Z is 0 and the
                                        // mesh is lowered by BPThickness. It then spans
                                        // -BPThickness to 0, the same place as a standard circular
                                        // plate.
                                        this.BPMesh = grountPadSection.ExtrudeAsMesh(this.BPThickness, VoidWidthForMesh, Mesh.natureType.MulticolorSmooth);
                                        this.BPMesh.ApplyMaterial("plateMaterial", textureMappingType.Default, 1, 1);
                                        if (Math.Round(this.BPMesh.BoxMin.Z, 3) != Math.Round(-BPThickness, 3))
                                        {
                                            this.BPMesh.Translate(0, 0, -BPThickness);
                                        }
                                        this.BPMesh.Selectable = false;
                                        this.ViewportLayout_CBP.Entities.Add(this.BPMesh);
                                    }
                                    else if (this.CustomBPPoints.Count > 1)
                                    {
                                        Circle gpCircle1 = new Circle(Plane.XY, this.CustomCircularBPSize / 2);
                                        Region gpSection1 = new Region(new ICurve[] { gpCircle1 }, Plane.XY, false);
                                        this.BPMesh = gpSection1.ExtrudeAsMesh(this.BPThickness, VoidWidthForMesh, Mesh.natureType.MulticolorSmooth);
                                        this.BPMesh.ApplyMaterial("plateMaterial", textureMappingType.Default, 1, 1);
                                        if (Math.Round(this.BPMesh.BoxMin.Z, 3) != Math.Round(-BPThickness, 3))
                                        {
                                            this.BPMesh.Translate(0, 0, -BPThickness);
                                        }
                                        this.BPMesh.Selectable = false;
                                        this.ViewportLayout_CBP.Entities.Add(this.BPMesh);
                                    }

                                    // Sized by CustomCircularBPSize like the mesh. Only the offset
                                    // step reads CirclePlateRegion, and only while IsCircularBP or
                                    // IsCircularCustomStandardBP is set.
                                    circle = new Circle(this.RotateBasePlane, this.CustomCircularBPSize / 2);
                                    this.BPLinearPath = new LinearPath(this.GenerateSmoothPointsFromCC(circle));
                                    this.CirclePlateRegion = new Region(new ICurve[] { this.BPLinearPath }, Plane.XY, false);
                                }
                                else
                                {
                                    //Define plate
                                    Circle gpCircle1 = new Circle(Plane.XY, this.CircularBPSize / 2);
                                    // Sized by CircularBPSize rather than CustomCircularBPSize.
                                    // The upward extrusion gives BoxMin.Z 0, and the correction
                                    // here is +BPThickness, so the plate ends at BPThickness to
                                    // 2·BPThickness, above where the custom-standard plate sits.
                                    Region gpSection1 = new Region(new ICurve[] { gpCircle1 }, Plane.XY, false);
                                    this.BPMesh = gpSection1.ExtrudeAsMesh(this.BPThickness, VoidWidthForMesh, Mesh.natureType.MulticolorSmooth);
                                    this.BPMesh.ApplyMaterial("plateMaterial", textureMappingType.Default, 1, 1);
                                    if (Math.Round(this.BPMesh.BoxMin.Z, 3) != Math.Round(-BPThickness, 3))
                                    {
                                        this.BPMesh.Translate(0, 0, BPThickness);
                                    }
                                    this.BPMesh.Selectable = false;
                                    this.ViewportLayout_CBP.Entities.Add(this.BPMesh);
                                    ICurve circle = new Circle(this.RotateBasePlane, this.CircularBPSize / 2);
                                    this.BPLinearPath = new LinearPath(this.GenerateSmoothPointsFromCC(circle));
                                    this.CirclePlateRegion = new Region(new ICurve[] { this.BPLinearPath }, Plane.XY, false);
                                }
                            }
                            else
                            {
                                this.RemoveEntityFromViewport(this.BPMesh);
                                // Requires standoffType to be non-null, because its Value is read
                                // directly here and in the type test below.
                                if (standoffType.Value == 2)
                                {
                                    this.GountPadMesh = this.GetStandOffGrountPadMesh(CustomBPPoints);
                                    if (GountPadMesh != null)
                                    {
                                        this.GountPadMesh.EdgeStyle = Mesh.edgeStyleType.Simple;
                                        this.GountPadMesh.Translate(0, 0, -(standoffDistanceToUse + BPThickness));
                                        this.GountPadMesh.Selectable = false;
                                        this.ViewportLayout_CBP.Entities.Add(this.GountPadMesh, 0, System.Drawing.Color.FromArgb(55, EquipmentColor));
                                    }
                                }
                                else
                                {
                                    this.RemoveEntityFromViewport(this.GountPadMesh);
                                }
                                if (standoffType.Value == 2 || standoffType.Value == 4 || standoffType.Value == 5)
                                {
                                    this.BPLinearPath = new LinearPath(this.GetPoint3DList(this.CustomBPPoints));
                                    this.BPRegion = new AnchorPlateRegion(this.BPLinearPath);
                                    this.BPMesh = this.BPRegion.ExtrudeAsMesh(this.BPThickness, 0.0, Mesh.natureType.Smooth);
                                    this.BPMesh.ColorMethod = colorMethodType.byLayer;
                                    this.BPMesh.ApplyMaterial("plateMaterial", textureMappingType.Default, 1, 1);
                                    this.BPMesh.LineTypeName = "BasePlatewithoutHole";
                                    this.BPMesh.EdgeStyle = Mesh.edgeStyleType.Simple;
                                }
                                else if (this.CustomBPPoints.Count > 1)
                                {
                                    this.BPLinearPath = new LinearPath(this.GetPoint3DList(this.CustomBPPoints));
                                    this.BPRegion = new AnchorPlateRegion(this.BPLinearPath);
                                    this.BPMesh = this.BPRegion.ExtrudeAsMesh(-this.BPThickness, 0.0, Mesh.natureType.Smooth);
                                    this.BPMesh.ColorMethod = colorMethodType.byLayer;
                                    this.BPMesh.ApplyMaterial("plateMaterial", textureMappingType.Default, 1, 1);
                                    this.BPMesh.LineTypeName = "BasePlatewithoutHole";
                                    this.BPMesh.EdgeStyle = Mesh.edgeStyleType.Simple;
                                }
                                if (Globals.Default.IsEmbeddedAnchor)
                                {
                                    this.BPMesh.Translate(0, 0, 0);
                                }
                                else
                                {
                                    if (this.BPMesh != null)
                                    {
                                        if (Math.Round(this.BPMesh.BoxMin.Z, 3) != Math.Round(-BPThickness, 3))
                                        {
                                            this.BPMesh.Translate(0, 0, BPThickness);
                                        }
                                    }
                                }
                                this.BPMesh.Selectable = false;
                                this.AddEntityToViewport(this.BPMesh, 0, System.Drawing.Color.Gray);
                                // As in the standard branches, the points are appended to
                                // TempBPPointsList after any it already holds.
                                this.TempBPPointsList.AddRange(this.CustomBPPoints);
                            }
                        }
                    }
                    // Published even when null, so Globals.Default.BasePlateMesh shows that no
                    // plate was built. BPMeshForValidation, by contrast, keeps the last non-null
                    // plate.
                    Globals.Default.BasePlateMesh = this.BPMesh;
                    // Runs once BPMesh is final, whether or not a mesh was built.
                    this.FindBPMinMaxPoints();
                    if (this.BPMesh != null)
                    {
                        this.BPMeshForValidation = this.BPMesh;
                    }

                }
                else
                {
                    this.FindBPMinMaxPoints();
                }
                // ToList copies the matches first, so removing them does not change Entities while
                // it is being enumerated.
                List<Entity> BPOffsets = ViewportLayout_CBP.Entities.Where(e => e.LineTypeName == "BaseplateOffset").ToList();
                if (BPOffsets != null)
                {
                    foreach (var Bpoffset in BPOffsets)
                    {
                        ViewportLayout_CBP.Entities.Remove(Bpoffset);
                    }
                }
                if (this.BPRegion != null)
                {
                    // Translate changes the region in place. A BPRegion freshly built by a polygon
                    // branch is raised by BPThickness once. Where no branch rebuilt it, the region
                    // from an earlier call is raised again.
                    this.BPRegion.Translate(0, 0, this.BPThickness);

                    // The setting is compared to the exact string "true", so any other casing or a
                    // missing key skips the FEA offset and leaves basePlateOffsetEntity as it was.
                    if (System.Configuration.ConfigurationManager.AppSettings["FEAEnabled"] == "true")
                    {
                        if (this.BPRegion != null)
                        {
                            if (this.CirclePlateRegion != null && (IsCircularBP || IsCircularCustomStandardBP))
                            {
                                this.CirclePlateRegion.Translate(0, 0, 0);
                                // Offsets the outline by minus half of
                                // Constants.BPOrProfileMinDistance(). If that returns 10, the
                                // offset is -5. The circular region is used only when
                                // CirclePlateRegion exists and a circular flag is set.
                                ICurve[] offsetCurves = CirclePlateRegion.Offset(-Constants.BPOrProfileMinDistance() / 2, 0.001);
                                basePlateOffsetEntity = offsetCurves.Cast<ICurve>();
                            }
                            else
                            {
                                ICurve[] offsetCurves = BPRegion.Offset(-Constants.BPOrProfileMinDistance() / 2, 0.001);
                                basePlateOffsetEntity = offsetCurves.Cast<ICurve>();
                            }
                        }
                    }
                    if (this.CirclePlateRegion != null && (IsCircularBP || IsCircularCustomStandardBP))
                    {
                        // A zero offset gives the plate outline itself as curves, kept apart from
                        // the FEA offset for extending profiles.
                        ICurve[] offsetCurves = CirclePlateRegion.Offset(0, 0.001);
                        basePlateOffsetForProfileExtend = offsetCurves.Cast<ICurve>();
                    }
                    else
                    {
                        ICurve[] offsetCurves = BPRegion.Offset(0, 0.001);
                        basePlateOffsetForProfileExtend = offsetCurves.Cast<ICurve>();
                    }
                }
                // Set on every call that reaches here. Each value is null if it was cleared above
                // and not rebuilt.
                Globals.Default.BasePlateOffsetEntity = this.basePlateOffsetEntity;
                Globals.Default.BasePlateOffsetForProfileExtend = this.basePlateOffsetForProfileExtend;

            }

            catch (devDept.EyeshotException ex)
            {
                // EyeshotException is caught ahead of the general handler so its log message names
                // it. In both handlers the error is logged, is3DRendered is cleared and nothing is
                // rethrown, so callers see the failure only through is3DRendered and the log.
                is3DRendered = false;
                applicationLogger.ErrorAsync("CBP - EyeshotException in function ShowBasePlate(): ", ex, new Dictionary<string, object>
                                {
                                        { "SelectedPlateShape", BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject?.SelectedPlateShape?.EngName },
                                        { "SelectedStandOffType", BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject?.SelectedStandoffType?.EngName }
                                    });
            }
            catch (Exception ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("CBP - Error in function ShowBasePlate(): ", ex, new Dictionary<string, object>
                                {
                                        { "SelectedPlateShape", BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject?.SelectedPlateShape?.EngName },
                                        { "SelectedStandOffType", BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject?.SelectedStandoffType?.EngName }
                                    });
            }
        }
    }
}
