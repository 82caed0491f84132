/*
 * Colours red the dimension and marker entities in the 3D viewport that match the current
 * validation error codes, and only acts under the ICC_ESR_5082 design preset. Each call first
 * turns every red LinearDim back to black. It then walks Globals.Default.ErrorList3D, picks a case
 * for each code and finds the affected entities by substring matches on their LineTypeName.
 * Thresholds come from the PresentationProperties argument. The edge flags, equipment shape,
 * meshes and centroid flags come from state shared with the rest of the partial class. The
 * viewport is invalidated at the end so the colours are redrawn, and exceptions are logged rather
 * than rethrown.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.ViewModel
{
    public partial class BME3DGraphics
    {
        /// <summary>
        /// Trigger Validation errors on the UI Graphics for the dimensions
        /// </summary>  
        public void TriggerValidationForUI(PresentationProperties design)
        {
            // The try wraps the whole pass, including the error loop. An exception in any case
            // stops the remaining codes from being processed and skips the Invalidate call, so the
            // viewport keeps whatever colours were set before the failure.
            try
            {
                // With any other preset, or with no viewport or entity collection, the method does
                // nothing at all, not even the reset to black.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.ICC_ESR_5082 &&
                    CurrentViewPort != null && CurrentViewPort.Entities != null)
                {
                    // Reset the color of the dimensions
                    foreach (var item in CurrentViewPort.Entities)
                    {
                        // Only LinearDim entities are reset here. Entities that the centroid and
                        // thickness cases colour red are not cast to LinearDim, so if they are of
                        // another type they stay red from an earlier call.
                        if (item is LinearDim linearDim)
                        {
                            // Check if the Default Linedim has Highlight based on Error
                            if (linearDim.Color == System.Drawing.Color.Red)
                            {
                                // Red is used as the error marker. Turning it back to black clears
                                // highlights from the previous call before the current error list
                                // is applied. Entities drawn in any colour other than red keep
                                // their colour.
                                linearDim.ColorMethod = colorMethodType.byEntity;
                                linearDim.Color = System.Drawing.Color.Black;
                            }
                        }
                    }

                    // A null or empty error list leaves only the reset, so the view ends up with
                    // no highlights.
                    if (Globals.Default.ErrorList3D != null &&
                        Globals.Default.ErrorList3D.Count > 0)
                    {
                        // Go through all Error Messages and check what to show
                        for (int i = 0; i < Globals.Default.ErrorList3D.Count; i++)
                        {
                            // Remapping happens on this local copy, so the shared error list keeps
                            // its original codes.
                            string error = Globals.Default.ErrorList3D[i];

                            // The two "Result-NA-" codes are folded into the case names used by
                            // the switch. For example, "Result-NA-EdgeDistance" is handled exactly
                            // like "Minimum-Edge-Distance".
                            if (error == "Result-NA-EdgeDistance")
                            {
                                error = "Minimum-Edge-Distance";
                            }

                            if (error == "Result-NA-AnchoSpacing")
                            {
                                error = "Minimum-Anchor-Spacing";
                            }

                            // Replaced again inside the edge-distance case, so its contents never
                            // carry over between errors.
                            var lineLinearDims = new List<LinearDim>();

                            // These four lookups run once per error code and each scans the entity
                            // list. Each variable holds the first entity whose line type contains
                            // the given constant. Going by the constants, ldMinEdgeMinus is the CX
                            // minus side, ldMinEdgePlusY is CY minus, ldMinEdge is CX plus and
                            // ldMinEdgeMinusY is CY plus. A side with no match yields null.
                            LinearDim ldMinEdgeMinus = (LinearDim)CurrentViewPort.Entities.FirstOrDefault(e => e.LineTypeName != null && e.LineTypeName.Contains(Constants.Const_EdgeCXMinus));
                            LinearDim ldMinEdgePlusY = (LinearDim)CurrentViewPort.Entities.FirstOrDefault(e => e.LineTypeName != null && e.LineTypeName.Contains(Constants.Const_EdgeCYMinus));
                            LinearDim ldMinEdge = (LinearDim)CurrentViewPort.Entities.FirstOrDefault(e => e.LineTypeName != null && e.LineTypeName.Contains(Constants.Const_EdgeCXPlus));
                            LinearDim ldMinEdgeMinusY = (LinearDim)CurrentViewPort.Entities.FirstOrDefault(e => e.LineTypeName != null && e.LineTypeName.Contains(Constants.Const_EdgeCYPlus));

                            // Widely check minimum spacing
                            List<Entity> ldMinSpacingX = CurrentViewPort.Entities.Where(e =>
                                Convert.ToBoolean(!string.IsNullOrEmpty(e.LineTypeName) &&
                                                   (e.LineTypeName.Contains("EdgeXMinusAnchor2Anchor") ||
                                                    e.LineTypeName.Contains("EdgeYPlusAnchor2Anchor")))).ToList<Entity>();

                            // These stay null unless the shape branch below fills them. The base
                            // plate cases use that to tell which dimension to colour.
                            LinearDim ldBasePlateRectHeight = null;
                            LinearDim ldBasePlateRectWidth = null;
                            LinearDim ldBasePlateRectLength = null;
                            LinearDim ldEdgeBasePlateRadius = null;

                            // Set per type of equipment according to specific Method rule
                            if (CurrentEquipmentShape == EquipmentShape.Rectangle)
                            {
                                // For a rectangle, height, width and length are filled and the
                                // radius stays null, so the base plate cases never reach their
                                // radius branch.
                                ldBasePlateRectHeight = (LinearDim)CurrentViewPort.Entities.FirstOrDefault(e => e.LineTypeName != null && e.LineTypeName.Contains("LDRectangularEquipmentHeight"));
                                ldBasePlateRectWidth = (LinearDim)CurrentViewPort.Entities.FirstOrDefault(e => e.LineTypeName != null && e.LineTypeName.Contains("LDRectangularEquipmentWidth"));
                                ldBasePlateRectLength = (LinearDim)CurrentViewPort.Entities.FirstOrDefault(e => e.LineTypeName != null && e.LineTypeName.Contains("LDRectangularEquipmentLength"));
                            }

                            if (CurrentEquipmentShape == EquipmentShape.Cylinder)
                            {
                                // For a cylinder, both variables are looked up with the same
                                // substring, so they refer to the same entity. Width and length
                                // stay null, so the base plate cases colour the radius variable.
                                ldBasePlateRectHeight = (LinearDim)CurrentViewPort.Entities.FirstOrDefault(e => e.LineTypeName != null && e.LineTypeName.Contains("LDRectangularEquipmentHeight"));
                                ldEdgeBasePlateRadius = (LinearDim)CurrentViewPort.Entities.FirstOrDefault(e => e.LineTypeName != null && e.LineTypeName.Contains("LDRectangularEquipmentHeight"));
                            }

                            // Codes are matched exactly and case-sensitively. Any code not listed
                            // falls to default and changes nothing.
                            switch (error)
                            {
                                case "Minimum-Anchor-Spacing":
                                    // Without design values there is no threshold, so nothing is
                                    // highlighted for this code.
                                    if (design == null) break;
                                    // ldMinSpacingX holds every entity whose line type contains
                                    // EdgeXMinusAnchor2Anchor or EdgeYPlusAnchor2Anchor. The loop
                                    // casts each one to LinearDim.
                                    foreach (LinearDim ld in ldMinSpacingX)
                                    {
                                        // A dimension turns red only when the design has more than
                                        // one coordinate and the drawn Distance is below
                                        // design.MinEdging. For example, a Distance of 2.0 against
                                        // a MinEdging of 2.5 is coloured.
                                        if (ld != null &&
                                            design.Coordinates.Count > 1 &&
                                            ld.Distance < design.MinEdging)
                                        {
                                            ld.ColorMethod = colorMethodType.byEntity;
                                            ld.Color = System.Drawing.Color.Red;
                                        }
                                    }
                                    break;

                                case "Minimum-Edge-Distance":

                                    lineLinearDims = new List<LinearDim>();

                                    // A side whose infinity flag is set is left out of the check.
                                    // For the other sides the dimension is added even when its
                                    // lookup returned null.
                                    if (!IsEdgeCxMinusInfinity)
                                    {
                                        lineLinearDims.Add(ldMinEdgeMinus);
                                    }

                                    if (!IsEdgeCxPlusInfinity)
                                    {
                                        lineLinearDims.Add(ldMinEdge);
                                    }

                                    if (!IsEdgeCyMinusInfinity)
                                    {
                                        lineLinearDims.Add(ldMinEdgePlusY);
                                    }

                                    if (!IsEdgeCyPlusInfinity)
                                    {
                                        lineLinearDims.Add(ldMinEdgeMinusY);
                                    }

                                    // Unlike the spacing case, this check comes after the list is
                                    // built, so a null design only skips the comparison.
                                    if (design == null) break;

                                    //Take minimum edge whichever available
                                    foreach (var item in lineLinearDims)
                                    {
                                        // The type pattern is false for null entries, so sides
                                        // with no matching entity are skipped here.
                                        if (item is LinearDim ld &&
                                            ld.TextString != string.Empty)
                                        {
                                            // The value comes from the displayed text, not from
                                            // Distance. It is parsed with the current culture. For
                                            // example, "3.5" gives 3.5, and with a MinSpacing of 4
                                            // that dimension turns red.
                                            var value = Convert.ToDouble(ld.TextString);

                                            if (value < design.MinSpacing)
                                            {
                                                ld.ColorMethod = colorMethodType.byEntity;
                                                ld.Color = System.Drawing.Color.Red;
                                            }
                                        }
                                    }

                                    break;

                                // The CX plus, CY plus and CY minus base plate codes all colour
                                // the width dimension, while CX minus colours the length. When the
                                // width or length is null, as for a cylinder, the radius variable
                                // is used. If that is also null, nothing changes.
                                case "EdgeCxPlus-BasePlate":
                                    if (ldBasePlateRectWidth != null)
                                    {
                                        ldBasePlateRectWidth.ColorMethod = colorMethodType.byEntity;
                                        ldBasePlateRectWidth.Color = System.Drawing.Color.Red;
                                    }
                                    else if (ldEdgeBasePlateRadius != null)
                                    {
                                        ldEdgeBasePlateRadius.ColorMethod = colorMethodType.byEntity;
                                        ldEdgeBasePlateRadius.Color = System.Drawing.Color.Red;
                                    }

                                    break;

                                // For a rectangle, only this code colours the length dimension.
                                case "EdgeCxMinus-BasePlate":
                                    if (ldBasePlateRectLength != null)
                                    {
                                        ldBasePlateRectLength.ColorMethod = colorMethodType.byEntity;
                                        ldBasePlateRectLength.Color = System.Drawing.Color.Red;
                                    }
                                    else if (ldEdgeBasePlateRadius != null)
                                    {
                                        ldEdgeBasePlateRadius.ColorMethod = colorMethodType.byEntity;
                                        ldEdgeBasePlateRadius.Color = System.Drawing.Color.Red;
                                    }
                                    break;

                                case "EdgeCyPlus-BasePlate":
                                    if (ldBasePlateRectWidth != null)
                                    {
                                        ldBasePlateRectWidth.ColorMethod = colorMethodType.byEntity;
                                        ldBasePlateRectWidth.Color = System.Drawing.Color.Red;
                                    }
                                    else if (ldEdgeBasePlateRadius != null)
                                    {
                                        ldEdgeBasePlateRadius.ColorMethod = colorMethodType.byEntity;
                                        ldEdgeBasePlateRadius.Color = System.Drawing.Color.Red;
                                    }
                                    break;

                                case "EdgeCyMinus-BasePlate":
                                    if (ldBasePlateRectWidth != null)
                                    {
                                        ldBasePlateRectWidth.ColorMethod = colorMethodType.byEntity;
                                        ldBasePlateRectWidth.Color = System.Drawing.Color.Red;
                                    }
                                    else if (ldEdgeBasePlateRadius != null)
                                    {
                                        ldEdgeBasePlateRadius.ColorMethod = colorMethodType.byEntity;
                                        ldEdgeBasePlateRadius.Color = System.Drawing.Color.Red;
                                    }
                                    break;

                                // Finds the first entity whose line type contains
                                // "LDConcreteMaterialHeight". "LDLowerConcreteMaterialHeight" does
                                // not contain that text, so the pad dimension is not matched here.
                                case "BaseMaterialThickness":

                                    var concreteBaseMaterialThickness = CurrentViewPort.Entities.FirstOrDefault(e => e.LineTypeName != null && e.LineTypeName.Contains("LDConcreteMaterialHeight"));

                                    if (concreteBaseMaterialThickness != null)
                                    {
                                        concreteBaseMaterialThickness.ColorMethod = colorMethodType.byEntity;
                                        concreteBaseMaterialThickness.Color = System.Drawing.Color.Red;
                                    }

                                    break;

                                // The centroid marker turns red only when the chosen sphere point
                                // lies outside the equipment mesh. The result is kept in
                                // IsCGxInsideEquipment. When MeshCGSphere is null, the value left
                                // by an earlier call decides instead.
                                case "CentroidEccentricityHorizontal":
                                    if (MeshCGSphere != null)
                                    {
                                        Point2D maxPt = MeshCGSphere.Vertices.OrderByDescending(t => t.X).ToList().FirstOrDefault();
                                        double centroidXPoint = maxPt.X;
                                        double centroidYPoint = maxPt.Y;
                                        double centroidZPoint = MeshCGSphere.Vertices.OrderByDescending(t => t.X).ToList().FirstOrDefault().Z;

                                        // The rectangular mesh is used only for a rectangle shape.
                                        // Every other shape, or a missing rectangular mesh, falls
                                        // through to the cylinder mesh when it exists. If neither
                                        // mesh applies, the flag keeps its old value.
                                        if (CurrentEquipmentShape == EquipmentShape.Rectangle && MeshRectangularEquipment != null)
                                        {
                                            IsCGxInsideEquipment = MeshRectangularEquipment.IsPointInside(new Point3D(centroidXPoint, centroidYPoint, centroidZPoint));
                                        }
                                        else if (MeshCylinderEquipment != null)
                                        {
                                            IsCGxInsideEquipment = MeshCylinderEquipment.IsPointInside(new Point3D(centroidXPoint, centroidYPoint, centroidZPoint));
                                        }
                                    }

                                    var ccX = CurrentViewPort.Entities.FirstOrDefault(e => e.LineTypeName != null && e.LineTypeName.Contains("CentroidEccentricityHorizontal"));
                                    if (ccX != null)
                                    {
                                        // This break leaves the switch, not the error loop, so the
                                        // remaining codes are still processed.
                                        if (IsCGxInsideEquipment)
                                            break;

                                        ccX.ColorMethod = colorMethodType.byEntity;
                                        ccX.Color = System.Drawing.Color.Red;
                                    }

                                    break;

                                // Works like the horizontal case, but uses the sphere vertex with
                                // the largest Y and stores the result in IsCGyInsideEquipment.
                                case "CentroidEccentricityVertical":
                                    if (MeshCGSphere != null)
                                    {
                                        Point2D maxRightBtmPt = MeshCGSphere.Vertices.OrderByDescending(t => t.Y).ToList().FirstOrDefault();
                                        double CentroidYPoint = maxRightBtmPt.X;
                                        // Despite the variable names, the point built below is
                                        // (vertex X, vertex Y, vertex Z). For a vertex at (1, 5,
                                        // 2), CentroidYPoint is 1, CentroidZPoint is 5 and
                                        // CentroidXPoint is 2, giving Point3D(1, 5, 2).
                                        double CentroidZPoint = maxRightBtmPt.Y;
                                        double CentroidXPoint = MeshCGSphere.Vertices.OrderByDescending(t => t.Y).ToList().FirstOrDefault().Z;

                                        if (CurrentEquipmentShape == EquipmentShape.Rectangle && MeshRectangularEquipment != null)
                                        {
                                            IsCGyInsideEquipment = MeshRectangularEquipment.IsPointInside(new Point3D(CentroidYPoint, CentroidZPoint, CentroidXPoint));
                                        }
                                        else if (MeshCylinderEquipment != null)
                                        {
                                            IsCGyInsideEquipment = MeshCylinderEquipment.IsPointInside(new Point3D(CentroidYPoint, CentroidZPoint, CentroidXPoint));
                                        }
                                    }

                                    var ccY = CurrentViewPort.Entities.FirstOrDefault(e => e.LineTypeName != null && e.LineTypeName.Contains("CentroidEccentricityVertical"));
                                    if (ccY != null)
                                    {
                                        if (IsCGyInsideEquipment)
                                            break;

                                        ccY.ColorMethod = colorMethodType.byEntity;
                                        ccY.Color = System.Drawing.Color.Red;
                                    }

                                    break;

                                case "PadThickness":

                                    var concreteExtensionThickness = CurrentViewPort.Entities.FirstOrDefault(e => e.LineTypeName != null && e.LineTypeName.Contains("LDLowerConcreteMaterialHeight"));

                                    if (concreteExtensionThickness != null)
                                    {
                                        concreteExtensionThickness.ColorMethod = colorMethodType.byEntity;
                                        concreteExtensionThickness.Color = System.Drawing.Color.Red;
                                    }

                                    break;

                                default:
                                    break;
                            }
                        }
                    }

                    // Forces a redraw so the colour changes appear. It is reached only when no
                    // exception was raised.
                    CurrentViewPort.Invalidate();
                }
            }
            catch (Exception ex)
            {

                // The failure is logged and the method returns normally, so callers never see the
                // exception.
                applicationLogger.ErrorAsync("BME- Error in  in TriggerValidationForUI ", ex);
            }
        }
    }
}
