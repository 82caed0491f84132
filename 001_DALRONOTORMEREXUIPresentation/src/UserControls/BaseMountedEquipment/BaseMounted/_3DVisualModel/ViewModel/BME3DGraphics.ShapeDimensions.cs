/*
 * Builds the measurement annotations for the 3D model of base-mounted equipment: the lower
 * concrete material, cylindrical or rectangular equipment, and circular or square base plates.
 * Each public method reads the first and last entries of one part's X, Y and Z coordinate
 * collections. From those it derives two endpoints that differ along one axis, plus a placement
 * point, and picks a drawing plane. It passes these, with a label constant, to
 * DrawLinearDimension. The methods share only class members and need no call order; any exception
 * is logged through applicationLogger and the method returns whatever linearDim holds, which is
 * null if the failure came before the dimension was created.
 */
using System;
using devDept.Geometry;
using devDept.Eyeshot.Entities;
using System.Linq;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.ViewModel
{
  public partial class BME3DGraphics
  {
    /// <summary>
    /// Draw Lower Concrete Material Height 
    /// </summary>
    public LinearDim DrawLowerConcreteMaterialHeight()
    {
      // Stays null until DrawLinearDimension returns, so a failure while reading coordinates makes
      // the method return null, and callers must handle that.
      LinearDim linearDim = null;
      try
      {
        var p1 = new Point3D();
        var p2 = new Point3D();
        var pt = new Point3D();
        // If a coordinate collection is empty, LastOrDefault and FirstOrDefault yield the element
        // default; for reference-typed elements the .X access then throws and the catch below logs
        // it. X and Y are pushed three correction factors beyond the last X and Y so the dimension
        // stands off the concrete corner.
        p1.X = LowerConcreteBaseMaterialXDesc.LastOrDefault().X + DimensionCorrectionFactor * 3;
        p1.Y = LowerConcreteBaseMaterialYDesc.LastOrDefault().Y + DimensionCorrectionFactor * 3;
        p1.Z = LowerConcreteBaseMaterialZDesc.FirstOrDefault().Z + BaseMaterialThickness;
        p2.X = LowerConcreteBaseMaterialXDesc.LastOrDefault().X + DimensionCorrectionFactor * 3;
        p2.Y = LowerConcreteBaseMaterialYDesc.LastOrDefault().Y + DimensionCorrectionFactor * 3;
        // p1 and p2 share X and Y, so the measured span runs along Z and equals PadThickness,
        // starting BaseMaterialThickness above the first Z.
        p2.Z = p1.Z + PadThickness;
        pt.X = LowerConcreteBaseMaterialXDesc.LastOrDefault().X - 1.5;
        pt.Y = LowerConcreteBaseMaterialYDesc.LastOrDefault().Y - 1.5;
        // With first Z 0, BaseMaterialThickness 2 and PadThickness 4: p1.Z is 2, p2.Z is 6, and
        // pt.Z is (2 + 2 + 4) / 2 = 4, the midpoint of the span.
        pt.Z = (p1.Z + BaseMaterialThickness + PadThickness) / 2;
        var plane = Plane.ZY;
        // Rotating the ZY plane by -45 degrees about Z turns the dimension to face diagonally,
        // while the 3 and 4 rotations below use +45.
        plane.Rotate(devDept.Geometry.Utility.DegToRad(-45), Vector3D.AxisZ);
        linearDim = DrawLinearDimension(plane, p1, p2, pt, 2, Constants.LDLowerConcreteMaterialHeight, -2.2);
        return linearDim;
      }
      catch (System.Exception exception)
      {
        // After logging, control falls through to the final return.
        applicationLogger.ErrorAsync("BME- Error in DrawLowerConcreteMaterialHeight", exception);
      }
      return linearDim;
    }
    
    /// <summary>
    /// Draw Cylinder Equipment Height
    /// </summary>
    public LinearDim DrawCylinderEquipmentHeight()
    {
      LinearDim linearDim = null;
      try
      {
        var p1 = new Point3D();
        var p2 = new Point3D();
        var pt = new Point3D();
        // Both endpoints sit one correction factor left of the first X at Y 0, so the only
        // difference is in Z.
        p1.X = CylinderEquipmentXDesc.FirstOrDefault().X - DimensionCorrectionFactor;
        p1.Y = 0;
        p1.Z = CylinderEquipmentZDesc.LastOrDefault().Z;
        p2.X = CylinderEquipmentXDesc.FirstOrDefault().X - DimensionCorrectionFactor; ;
        p2.Y = 0;
        // The span runs from the last Z to the first Z; with first Z 10 and last Z 0 it measures
        // 10.
        p2.Z = CylinderEquipmentZDesc.FirstOrDefault().Z;
        pt.X = CylinderEquipmentXDesc.FirstOrDefault().X + 2;
        pt.Y = 0;
        // Half the first Z, so for first Z 10 the placement point sits at height 5.
        pt.Z = (CylinderEquipmentZDesc.FirstOrDefault().Z) / 2;
        linearDim = DrawLinearDimension(Plane.ZX, p1, p2, pt, 2, Constants.LDCylinderEquipmentHeight, .5);
        return linearDim;
      }
      catch (System.Exception exception)
      {
        applicationLogger.ErrorAsync("BME- Error in DrawCylinderEquipmentHeight", exception);
      }
      return linearDim;
    }

    /// <summary>
    /// Draw Cylinder Equipment Radius
    /// </summary>
    public LinearDim DrawCylinderEquipmentRadius()
    {
      LinearDim linearDim = null;
      try
      {
        var p1 = new Point3D();
        var p2 = new Point3D();
        var pt = new Point3D();
        p1.X = 0;
        p1.Y = 0;
        // Both endpoints are lowered one correction factor below the first Z so the line clears
        // the cylinder's face.
        p1.Z = CylinderEquipmentZDesc.FirstOrDefault().Z - DimensionCorrectionFactor;
        // The span runs from X 0 to the last X; a last X of 3 gives a length of 3 and a pt.X of
        // 1.5.
        p2.X = CylinderEquipmentXDesc.LastOrDefault().X;
        p2.Y = 0;
        p2.Z = CylinderEquipmentZDesc.FirstOrDefault().Z - DimensionCorrectionFactor;
        pt.X = CylinderEquipmentXDesc.LastOrDefault().X / 2;
        pt.Y = 0;
        pt.Z = CylinderEquipmentZDesc.FirstOrDefault().Z;
        linearDim = DrawLinearDimension(Plane.XZ, p1, p2, pt, 2, Constants.LDCylinderEquipmentRadius, .5);
        // Clears the text prefix on the returned dimension; if DrawLinearDimension returned null,
        // this line throws and the method returns null through the catch.
        linearDim.TextPrefix = string.Empty;
        return linearDim;
      }
      catch (System.Exception exception)
      {
        applicationLogger.ErrorAsync("BME- Error in DrawCylinderEquipmentRadius", exception);
      }
      return linearDim;
    }

    /// <summary>
    /// Draw Rectangular Equipment Length
    /// </summary>
    public LinearDim DrawRectangularEquipmentLength()
    {
      LinearDim linearDim = null;
      try
      {
        var p1 = new Point3D();
        var p2 = new Point3D();
        var pt = new Point3D();
        // Both endpoints are offset one correction factor left of the first X, and they differ
        // only in Y, from the first Y to the last Y.
        p1.X = RectangularEquipmentXDesc.FirstOrDefault().X - DimensionCorrectionFactor;
        p1.Y = RectangularEquipmentYDesc.FirstOrDefault().Y;
        p1.Z = RectangularEquipmentZDesc.FirstOrDefault().Z;
        p2.X = RectangularEquipmentXDesc.FirstOrDefault().X - DimensionCorrectionFactor;
        p2.Y = RectangularEquipmentYDesc.LastOrDefault().Y;
        p2.Z = RectangularEquipmentZDesc.FirstOrDefault().Z;
        pt.X = RectangularEquipmentXDesc.FirstOrDefault().X;
        pt.Y = 0;
        pt.Z = RectangularEquipmentZDesc.FirstOrDefault().Z;
        // Unlike the methods above, there is no return inside the try; the single return after the
        // catch serves both outcomes.
        linearDim = DrawLinearDimension(Plane.YX, p1, p2, pt, 2, Constants.LDRectangularEquipmentWidth, 2.5);
      }
      catch (System.Exception exception)

      {

        applicationLogger.ErrorAsync("BME- Error in DrawRectangularEquipmentLength", exception);
      }
      return linearDim;
    }

    /// <summary>
    ///Draw Rectangular Equipment Width
    /// </summary>
    public LinearDim DrawRectangularEquipmentWidth()
    {
      LinearDim linearDim = null;
      try
      {
        var p1 = new Point3D();
        var p2 = new Point3D();
        var pt = new Point3D();
        p1.X = RectangularEquipmentXDesc.FirstOrDefault().X;
        // Both endpoints are pushed one correction factor past the last Y and differ only in X,
        // from the first X to the last X.
        p1.Y = RectangularEquipmentYDesc.LastOrDefault().Y + DimensionCorrectionFactor;
        p1.Z = RectangularEquipmentZDesc.FirstOrDefault().Z;
        p2.X = RectangularEquipmentXDesc.LastOrDefault().X;
        p2.Y = RectangularEquipmentYDesc.LastOrDefault().Y + DimensionCorrectionFactor;
        p2.Z = RectangularEquipmentZDesc.FirstOrDefault().Z;
        pt.X = 0;
        // The placement point is pulled 3 back in Y and 6 down in Z from the equipment's first Z.
        pt.Y = RectangularEquipmentYDesc.LastOrDefault().Y - 3;
        pt.Z = RectangularEquipmentZDesc.FirstOrDefault().Z - 6;
        linearDim = DrawLinearDimension(Plane.XY, p1, p2, pt, 2, Constants.LDRectangularEquipmentLength, -4.5);
      }
      catch (System.Exception exception)
      {

        applicationLogger.ErrorAsync("BME- Error in DrawRectangularEquipmentWidth", exception);
      }
      return linearDim;
    }

    /// <summary>
    /// Draw Rectangular Equipment Height 
    /// </summary>
    public LinearDim DrawRectangularEquipmentHeight()
    {
      LinearDim linearDim = null;
      try
      {

        var p1 = new Point3D();
        var p2 = new Point3D();
        var pt = new Point3D();
        // X for the endpoints comes from the first element of the Y collection, offset one
        // correction factor, and Y is pushed one correction factor past the last Y.
        p1.X = RectangularEquipmentYDesc.FirstOrDefault().X - DimensionCorrectionFactor;
        p1.Y = RectangularEquipmentYDesc.LastOrDefault().Y + DimensionCorrectionFactor;
        p1.Z = RectangularEquipmentZDesc.LastOrDefault().Z;
        p2.X = RectangularEquipmentYDesc.FirstOrDefault().X - DimensionCorrectionFactor;
        p2.Y = RectangularEquipmentYDesc.LastOrDefault().Y + DimensionCorrectionFactor;
        // The endpoints differ only in Z, from the last Z down to the first Z.
        p2.Z = RectangularEquipmentZDesc.FirstOrDefault().Z;
        pt.X = RectangularEquipmentYDesc.FirstOrDefault().X;
        pt.Y = RectangularEquipmentYDesc.LastOrDefault().Y;
        // With BaseMaterialThickness 1, first Z 8 and last Z 2, pt.Z is 1 + (8 - 2) / 2 = 4.
        pt.Z = BaseMaterialThickness + (p2.Z - p1.Z) / 2;
        var plane = Plane.ZY;
        plane.Rotate(devDept.Geometry.Utility.DegToRad(45), Vector3D.AxisZ);
        linearDim = DrawLinearDimension(plane, p1, p2, pt, 2, Constants.LDRectangularEquipmentHeight, -3);
      }
      catch (System.Exception exception)
      {

        applicationLogger.ErrorAsync("BME- Error in DrawRectangularEquipmentHeight", exception);
      }
      return linearDim;
    }


    /// <summary>
    ///Draw Circular Base Plate Radius 
    /// </summary>

    public LinearDim DrawCircularBasePlateRadius()
    {
      LinearDim linearDim = null;
      try
      {
        var p1 = new Point3D();
        var p2 = new Point3D();
        var pt = new Point3D();
        // The endpoints lie on Y 0 at the first Z and span from the first X to the last X; for X
        // values 5 and -5 the span is 10.
        p1.X = BasePlateXDesc.FirstOrDefault().X;
        p1.Y = 0;
        p1.Z = BasePlateZDesc.FirstOrDefault().Z;
        p2.X = BasePlateXDesc.LastOrDefault().X;
        p2.Y = 0;
        p2.Z = BasePlateZDesc.FirstOrDefault().Z;
        pt.X = 0;
        // The placement point sits 4 short of the last Y value.
        pt.Y = BasePlateYDesc.LastOrDefault().Y - 4;
        pt.Z = BasePlateZDesc.FirstOrDefault().Z;
        linearDim = DrawLinearDimension(Plane.XY, p1, p2, pt, 2, Constants.LDBasePlateRadius, -3);
      }
      catch (System.Exception exception)
      {

        applicationLogger.ErrorAsync("BME- Error in DrawCircularBasePlateRadius", exception);
      }
      return linearDim;
    }

    /// <summary>
    /// Draw  Squre Base Plate Width
    /// </summary>

    public LinearDim DrawSqureBasePlateWidth()
    {
      LinearDim linearDim = null;
      try
      {
        var p1 = new Point3D();
        var p2 = new Point3D();
        var pt = new Point3D();
        // Both endpoints are moved two correction factors left of the first X and differ only in
        // Y, from the first Y to the last Y.
        p1.X = BasePlateXDesc.FirstOrDefault().X - DimensionCorrectionFactor * 2;
        p1.Y = BasePlateYDesc.FirstOrDefault().Y;
        p1.Z = BasePlateZDesc.FirstOrDefault().Z;
        p2.X = BasePlateXDesc.FirstOrDefault().X - DimensionCorrectionFactor * 2;
        p2.Y = BasePlateYDesc.LastOrDefault().Y;
        p2.Z = BasePlateZDesc.FirstOrDefault().Z;
        // The placement point is 4 past the first X, at the origin in Y and Z.
        pt.X = BasePlateXDesc.FirstOrDefault().X + 4;
        pt.Y = 0;
        pt.Z = 0;
        linearDim = DrawLinearDimension(Plane.YX, p1, p2, pt, 2, Constants.LDBasePlateWidth, 1.5);

      }
      catch (System.Exception exception)
      {

        applicationLogger.ErrorAsync("BME- Error in DrawSqureBasePlateWidth", exception);
      }
      return linearDim;
    }

    /// <summary>
    /// Draw Squre Base Plate Length
    /// </summary>

    public LinearDim DrawSqureBasePlateLength()
    {
      LinearDim linearDim = null;
      try
      {
        var p1 = new Point3D();
        var p2 = new Point3D();
        var pt = new Point3D();
        p1.X = BasePlateXDesc.FirstOrDefault().X;
        // Both endpoints are pushed two correction factors past the last Y and span X from the
        // first value to the last.
        p1.Y = BasePlateYDesc.LastOrDefault().Y + DimensionCorrectionFactor * 2;
        p1.Z = BasePlateZDesc.FirstOrDefault().Z;
        p2.X = BasePlateXDesc.LastOrDefault().X;
        p2.Y = BasePlateYDesc.LastOrDefault().Y + DimensionCorrectionFactor * 2;
        p2.Z = BasePlateZDesc.FirstOrDefault().Z;
        pt.X = 0;
        pt.Y = BasePlateYDesc.LastOrDefault().Y - 4;
        pt.Z = 0;
        linearDim = DrawLinearDimension(Plane.XY, p1, p2, pt, 2, Constants.LDSqureBasePlateLength, -3);
      }
      catch (System.Exception exception)
      {

        applicationLogger.ErrorAsync("BME- Error in DrawSqureBasePlateLength", exception);
      }
      return linearDim;
    }

    /// <summary>
    /// Draw Base Plate Thickness
    /// </summary>
    public LinearDim DrawBasePlateThickness()
    {
      LinearDim linearDim = null;
      try
      {
        var p1 = new Point3D();
        var p2 = new Point3D();
        var pt = new Point3D();
        // The endpoints sit at the plate corner, two correction factors out in X and Y. p2 is one
        // BasePlateThickness below p1, so the span is the thickness.
        p1.X = BasePlateXDesc.FirstOrDefault().X - DimensionCorrectionFactor * 2;
        p1.Y = BasePlateYDesc.LastOrDefault().Y + DimensionCorrectionFactor * 2;
        p1.Z = BasePlateZDesc.FirstOrDefault().Z;
        p2.X = BasePlateXDesc.FirstOrDefault().X - DimensionCorrectionFactor * 2;
        p2.Y = BasePlateYDesc.LastOrDefault().Y + DimensionCorrectionFactor * 2;
        p2.Z = p1.Z - BasePlateThickness;
        // The strict less-than means a thickness of exactly 1 takes the else branch.
        if (BasePlateThickness < 1)
        {
          pt.X = BasePlateXDesc.FirstOrDefault().X + 3;
          pt.Y = BasePlateYDesc.LastOrDefault().Y - 3;
          // For a thin plate, pt is placed 1.5 above the lower face; with p1.Z 0 and thickness
          // 0.5, pt.Z is 1.0, above the top face.
          pt.Z = p1.Z - BasePlateThickness + 1.5;
        }
        else
        {
          pt.X = BasePlateXDesc.FirstOrDefault().X + 3;
          pt.Y = BasePlateYDesc.LastOrDefault().Y - 3;
          // Otherwise pt is the midpoint: with p1.Z 0 and thickness 2, pt.Z is -2 + 1 = -1.
          pt.Z = p1.Z - BasePlateThickness + BasePlateThickness/2;
        }
        
        var plane = Plane.ZY;
        plane.Rotate(devDept.Geometry.Utility.DegToRad(45), Vector3D.AxisZ);
        linearDim = DrawLinearDimension(plane, p1, p2, pt, 2, Constants.LDBasePlateThickness, -3);
      }
      catch (System.Exception exception)
      {

        applicationLogger.ErrorAsync("BME- Error in DrawBasePlateThickness", exception);
      }
      return linearDim;
    }

  }
}
