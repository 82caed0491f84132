/*
 * Computes planar extents for the concrete pad, base plate, equipment and anchor pattern, and
 * builds the anchor hardware meshes (anchor rod, nut, washer and their slotted forms) for the
 * base-mounted 3D model. The extents step reads point lists and meshes held on the class and
 * stores descending-sorted vertex lists and absolute extreme coordinates back into class members.
 * The mesh builders read shared sizing properties such as NutHeight, WasherThickness,
 * WidthAcrossCorners and WasherOD, and the anchor selected on the BaseMounted singleton.
 * GetNutMesh and GetWasherMesh also store their outline curves in the Nut and Washer members. Each
 * built mesh is tagged with the "anchors" line type and "anchorMaterial", and errors are logged
 * through applicationLogger.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;
using System;
using System.Linq;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.ViewModel
{
    using BaseMounted = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted;

    public partial class BME3DGraphics
    {
        /// <summary>
        /// Sorts each available geometry source by X, Y and Z in descending order, so the first
        /// element holds the largest coordinate and the last the smallest. Each source is handled
        /// in its own block, so a missing mesh leaves that group's previous values untouched.
        /// </summary>
        public void SetSortedPadCordValues()
        {
            try
            {
                // The explicit point list takes priority, and the lower base mesh vertices are
                // used only when the list is null or empty.
                if (LowerBaseMaterialPoints != null && LowerBaseMaterialPoints.Count > 0)
                {
                    // The Z-sorted list is kept for other code, although only the X and Y extremes
                    // are derived here.
                    LowerConcreteBaseMaterialXDesc = LowerBaseMaterialPoints.OrderByDescending(t => t.X).ToList();
                    LowerConcreteBaseMaterialYDesc = LowerBaseMaterialPoints.OrderByDescending(t => t.Y).ToList();
                    LowerConcreteBaseMaterialZDesc = LowerBaseMaterialPoints.OrderByDescending(t => t.Z).ToList();
                    // The extremes are stored as absolute values, so the min fields hold distances
                    // rather than signed coordinates. For X values {-40, 10, 30}, LBMXmax is 30
                    // and LBMXmin is 40.
                    LBMXmax = Math.Abs(LowerConcreteBaseMaterialXDesc.FirstOrDefault().X);
                    LBMYmax = Math.Abs(LowerConcreteBaseMaterialYDesc.FirstOrDefault().Y);
                    LBMXmin = Math.Abs(LowerConcreteBaseMaterialXDesc.LastOrDefault().X);
                    LBMYmin = Math.Abs(LowerConcreteBaseMaterialYDesc.LastOrDefault().Y);
                }
                else if (MeshLowerConcreteBaseMaterial != null)
                {
                    LowerConcreteBaseMaterialXDesc = MeshLowerConcreteBaseMaterial.Vertices.OrderByDescending(t => t.X).ToList();
                    LowerConcreteBaseMaterialYDesc = MeshLowerConcreteBaseMaterial.Vertices.OrderByDescending(t => t.Y).ToList();
                    LowerConcreteBaseMaterialZDesc = MeshLowerConcreteBaseMaterial.Vertices.OrderByDescending(t => t.Z).ToList();
                    LBMXmax = Math.Abs(LowerConcreteBaseMaterialXDesc.FirstOrDefault().X);
                    LBMYmax = Math.Abs(LowerConcreteBaseMaterialYDesc.FirstOrDefault().Y);
                    LBMXmin = Math.Abs(LowerConcreteBaseMaterialXDesc.LastOrDefault().X);
                    LBMYmin = Math.Abs(LowerConcreteBaseMaterialYDesc.LastOrDefault().Y);
                }
                else if (LowerBaseMaterialPoints != null && LowerBaseMaterialPoints.Count > 0)
                {
                    LBMXmax = Math.Abs(LowerBaseMaterialPoints.OrderByDescending(t => t.X).ToList().FirstOrDefault().X);
                    LBMYmax = Math.Abs(LowerBaseMaterialPoints.OrderByDescending(t => t.Y).ToList().FirstOrDefault().Y);
                    LBMXmin = Math.Abs(LowerBaseMaterialPoints.OrderByDescending(t => t.X).ToList().LastOrDefault().X);
                    LBMYmin = Math.Abs(LowerBaseMaterialPoints.OrderByDescending(t => t.Y).ToList().LastOrDefault().Y);
                }
                // The base plate extents are computed independently of the lower base branch
                // above.
                if (MeshBasePlate != null)
                {
                    BasePlateXDesc = MeshBasePlate.Vertices.OrderByDescending(t => t.X).ToList();
                    BasePlateYDesc = MeshBasePlate.Vertices.OrderByDescending(t => t.Y).ToList();
                    BasePlateZDesc = MeshBasePlate.Vertices.OrderByDescending(t => t.Z).ToList();
                    BPXmax = Math.Abs(BasePlateXDesc.FirstOrDefault().X);
                    BPYmax = Math.Abs(BasePlateYDesc.FirstOrDefault().Y);
                    BPXmin = Math.Abs(BasePlateXDesc.LastOrDefault().X);
                    BPYmin = Math.Abs(BasePlateYDesc.LastOrDefault().Y);
                }
                // When both the cylinder and rectangular meshes are set, the rectangular block
                // runs second, so its EquipmentHeight and ZMaxDistance are the values that remain.
                if (MeshCylinderEquipment != null)
                {
                    CylinderEquipmentXDesc = MeshCylinderEquipment.Vertices.OrderByDescending(t => t.X).ToList();
                    CylinderEquipmentYDesc = MeshCylinderEquipment.Vertices.OrderByDescending(t => t.Y).ToList();
                    CylinderEquipmentZDesc = MeshCylinderEquipment.Vertices.OrderByDescending(t => t.Z).ToList();
                    EquipmentHeight = CylinderEquipmentHeight;
                    // ZMaxDistance keeps the sign of the highest vertex Z, unlike the X/Y
                    // extremes, which are passed through Math.Abs.
                    ZMaxDistance = CylinderEquipmentZDesc.FirstOrDefault().Z;
                }
                if (MeshRectangularEquipment != null)
                {
                    RectangularEquipmentXDesc = MeshRectangularEquipment.Vertices.OrderByDescending(t => t.X).ToList();
                    RectangularEquipmentYDesc = MeshRectangularEquipment.Vertices.OrderByDescending(t => t.Y).ToList();
                    RectangularEquipmentZDesc = MeshRectangularEquipment.Vertices.OrderByDescending(t => t.Z).ToList();
                    EquipmentHeight = RectangularEquipmentHeight;
                    ZMaxDistance = RectangularEquipmentZDesc.FirstOrDefault().Z;
                }
                // At least two anchor points are required. A pattern with a single anchor, or
                // none, resets all four anchor extents to zero.
                if (AnchorPatternPointList != null && AnchorPatternPointList.Count > 1)
                {
                    AnchorXMax = Math.Abs(AnchorPatternPointList.OrderByDescending(t => t.X).ToList().FirstOrDefault().X);
                    AnchorXMin = Math.Abs(AnchorPatternPointList.OrderByDescending(t => t.X).ToList().LastOrDefault().X);
                    AnchorYMax = Math.Abs(AnchorPatternPointList.OrderByDescending(t => t.Y).ToList().FirstOrDefault().Y);
                    AnchorYMin = Math.Abs(AnchorPatternPointList.OrderByDescending(t => t.Y).ToList().LastOrDefault().Y);
                }
                else
                {
                    AnchorXMax = 0;
                    AnchorXMin = 0;
                    AnchorYMax = 0;
                    AnchorYMin = 0;
                }
            }
            catch(Exception Ex)
            {
                // Clears the rendered flag to report the failure. Any values assigned before the
                // exception stay in place.
                Is3DRendered = false;
                applicationLogger.ErrorAsync("BME - Error in function SetSortedPadCordValues ", Ex);
            }
        }
		/// <summary>
        /// Creates a Circular Anchor Mesh
        /// </summary>
        public Mesh GetCircualrAnchor(Plane WorkingPlane, double AnchorRadius, double AnchorHeight)
        {
			Mesh AnchorMesh = new Mesh();
            try
            {
                double AnchorDiameter = AnchorRadius; // Anchor Radius is actually is Diameter
                // The selected anchor can replace the incoming size. For the listed family IDs,
                // the first mechanical-anchor property entry's insert diameter overrides the
                // AnchorRadius argument.
                if (BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor != null)
                {
                    if (BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 6 ||
                        BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 33 ||
                        BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 29 ||
                        BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 34 ||
                        BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 10 ||
                        BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 12 ||
                        BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 68 ||
                        BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 69)
                    {
                        // Every link in the chain is null-checked, and the list must contain at
                        // least one entry before index 0 is read.
                        if (BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize != null && BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors != null && BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors.Count > 0)
                        {
                            AnchorDiameter = (double)BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].AnchorDiameterInsert;
                        }
                    }
                }
                // A zero or negative diameter yields a null mesh, so callers must handle null.
                if (AnchorDiameter > 0)
                {
                    // Circle takes a radius, so the diameter is halved. A 12 diameter gives a
                    // radius of 6, centred on WorkingPlane's origin.
                    Circle anchorCircle = new Circle(WorkingPlane, AnchorDiameter / 2); // Creating the Circle for the Mesh
                    // Reverses the circle's direction before it bounds the region.
                    anchorCircle.Reverse();

                    Region anchorRegion = new Region(new ICurve[] { anchorCircle }, WorkingPlane); // Creating the Region for the Mesh
                    if (anchorRegion != null)
                    {
                        // Extrudes the disc by AnchorHeight with a 0.0001 tolerance, producing a
                        // cylinder of height AnchorHeight.
                        AnchorMesh = anchorRegion.ExtrudeAsMesh(AnchorHeight, 0.0001, Mesh.natureType.SmoothPlain);
                        AnchorMesh.LineTypeName = "anchors";
                        AnchorMesh.ApplyMaterial("anchorMaterial", textureMappingType.Cube, 1, 1);
                    }
                }
                else
                {
                    AnchorMesh = null;
                }
            }
            catch (Exception ex)
            {
                // Any exception returns null rather than a partially built mesh.
                AnchorMesh = null;
                applicationLogger.ErrorAsync("BME- Error in function GetCircualrAnchor ", ex);
            }
            return AnchorMesh;
        }

        /// <summary>
        /// Creates an Nut Mesh
        /// </summary>
        public Mesh GetNutMesh()
        {
			Mesh mesh = new Mesh();
            try
            {
                // Local copies let the adjustments below change the drawn size without altering
                // the shared NutHeight and WidthAcrossCorners properties.
                double nutHeight = NutHeight;
                double widthAcrossCorners = WidthAcrossCorners;
                bool UseRectSection = false;
                int DesignMethod = Shared.Globals.Default.SelectedDesignMethod.Value;
                // The null-conditional access makes the comparison false when no anchor is
                // selected, so UseRectSection stays false.
                if (BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor?.AnchorFamilyID == 42) //42 - Screw Anchor
                {
                    UseRectSection = true;
                }
                // A positive nut with zero washer thickness shrinks the across-corners width: 30
                // becomes 20. GetWasherMesh uses the unreduced width as the washer OD in this same
                // case, so the washer comes out 1.5 times wider than the nut.
                if (NutHeight > 0 && WasherThickness == 0 && WidthAcrossCorners > 0) // Adhesive Anchors Outside USA 
                {
                    widthAcrossCorners = WidthAcrossCorners / 1.5;
                }
                if (BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor?.AnchorFamilyID == 60) // 60 - Continuous (All Thread) Rod, the anchor is hidden with small nut.
                {
                    nutHeight = 0.1;
                }

                // Both the height and the width must be positive, otherwise null is returned.
                if (nutHeight > 0 && widthAcrossCorners > 0) // Creating the Nut Mesh
                {
                    // Across-corners width is the hexagon's circumscribed diameter, so half of it
                    // is the corner radius. The outline is kept in the shared Nut member.
                    Nut = Region.CreateHexagon(Plane.XY, widthAcrossCorners / 2, UseRectSection);
                    // The mesh is extruded from the first curve of a 0.0001 offset of the hexagon,
                    // not from the stored Nut curve itself.
                    mesh = new Region(new ICurve[] { Nut.Offset(0.0001, 0.0001)[0] }, Plane.XY).ExtrudeAsMesh(nutHeight, 0.0001, Mesh.natureType.SmoothPlain);
                    mesh.LineTypeName = "anchors";
                    mesh.ApplyMaterial("anchorMaterial", textureMappingType.Cube, 1, 1);
                }
                else
                {
                    mesh = null;
                }
            }
            catch (Exception ex)
            {                
                // The catch does not reset mesh. An exception before assignment therefore returns
                // the initial empty Mesh rather than null.
                applicationLogger.ErrorAsync("BME- Error in function GetNutMesh ", ex);
            }
            return mesh;
        }

        /// <summary>
        /// Creates an Washer Mesh
        /// </summary>
        public Mesh GetWasherMesh()
        {
            double washerThickness = WasherThickness;
            Mesh mesh = new Mesh();
            try
            {
                // With no washer thickness defined, the washer is derived from the nut. NutHeight
                // 10 gives a thickness of 5, and WasherOD is set to WidthAcrossCorners. That
                // property write persists after the call.
                if (NutHeight > 0 && WasherThickness == 0) // Adhesive Anchors Outside USA 
                {
                    washerThickness = NutHeight / 2;
                    WasherOD = WidthAcrossCorners;
                }
                // If either dimension is not positive, the method returns null.
                if (washerThickness > 0 && WasherOD > 0) // Creating the Washer Mesh
                {
                    // The washer outline is a full circle of diameter WasherOD on the XY plane,
                    // kept in the shared Washer member.
                    Washer = new Circle(Plane.XY, WasherOD / 2);
                    mesh = new Region(new ICurve[] { Washer }, Plane.XY).ExtrudeAsMesh(washerThickness, 0.0001, Mesh.natureType.SmoothPlain);                    
                    mesh.LineTypeName = "anchors";
                    mesh.ApplyMaterial("anchorMaterial", textureMappingType.Cube, 1, 1);
                }
                else
                {
                    mesh = null;
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in function GetWasherMesh ", ex);
            }
            return mesh;
        }

        /// <summary>
        /// Creates Slotted Nut Mesh
        /// </summary>
        public Mesh GetSlottedNutMesh(Plane WorkingPlane,double OvealLength,double OvealRadius,Plane SlotDirection)
        {
            // Only the height is copied. The slot's size comes entirely from the OvealLength and
            // OvealRadius arguments.
            double nutHeight = NutHeight;
            Mesh mesh = new Mesh();
            try
            {
                bool UseRectSection = false;
                int DesignMethod = Shared.Globals.Default.SelectedDesignMethod.Value;
                // SelectedAnchor is read without a null check here. A null anchor goes to the
                // catch, and the initial empty Mesh is returned.
                if (BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 42) //42 - Screw Anchor
                {
                    UseRectSection = true;
                }
                if (BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 60) // 60 - Continuous (All Thread) Rod, the anchor is hidden with small nut.
                {
                    nutHeight = 0.1;
                }
                // Only the height is checked. When nutHeight is not positive, the empty Mesh is
                // returned instead of null.
                if (nutHeight > 0)
                {
                    CompositeCurve Oval = CompositeCurve.CreateCircularSlot(SlotDirection, 90, OvealLength, OvealRadius);
                    // UseRectSection is passed to the Region constructor here, whereas GetNutMesh
                    // passes it to CreateHexagon.
                    mesh = new Region(new ICurve[] { Oval }, WorkingPlane, UseRectSection).ExtrudeAsMesh(nutHeight, 0.0001, Mesh.natureType.SmoothPlain);
                    mesh.LineTypeName = "anchors";
                    mesh.ApplyMaterial("anchorMaterial", textureMappingType.Cube, 1, 1);
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in function GetSlottedNutMesh ", ex);
            }
            return mesh;
        }

        /// <summary>
        /// Creates a Slotted Washer Mesh
        /// </summary>
        public Mesh GetSlottedWasherMesh(Plane WorkingPlane,double OvealLength,double OvealRadius, Plane SlotDirection)
        {
            double washerThickness = WasherThickness;
            Mesh mesh = new Mesh();
            try
            {
                // Applies the same fallback as GetWasherMesh, including the persistent write to
                // WasherOD.
                if (NutHeight > 0 && WasherThickness == 0) // Adhesive Anchors Outside USA 
                {
                    washerThickness = NutHeight / 2;
                    WasherOD = WidthAcrossCorners;
                }
                // WasherOD is checked but not used for the outline: the slot dimensions come from
                // the arguments.
                if (washerThickness > 0 && WasherOD > 0)
                {
                    // Built with the same CreateCircularSlot call as GetSlottedNutMesh, so equal
                    // arguments give matching nut and washer outlines.
                    CompositeCurve Oval = CompositeCurve.CreateCircularSlot(SlotDirection, 90, OvealLength, OvealRadius);
                    mesh = new Region(new ICurve[] { Oval }, WorkingPlane).ExtrudeAsMesh(washerThickness, 0.0001, Mesh.natureType.SmoothPlain);
                    mesh.LineTypeName = "anchors";
                    mesh.ApplyMaterial("anchorMaterial", textureMappingType.Cube, 1, 1);
                }
                else
                {
                    // Non-positive thickness or OD yields null, unlike GetSlottedNutMesh, which
                    // returns an empty Mesh in its skip case.
                    mesh = null;
                }
            }catch(Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in function GetSlottedWasherMesh ", ex);
            }
            return mesh;
        }
    }
}
