/*
 * Builds the anchor meshes for the base-plate 3D view and works out where anchors sit in the
 * selected pattern. Both mesh builders read their sizes from this class's fields and from the
 * selected anchor on the BaseMounted singleton. The pattern method fills AnchorPatternPointList,
 * sends the points through Messenger, and keeps TempAnchorPatternPointList and
 * CustomAnchorPatternPointList in step with it. The two converters map between Point3D and
 * AnchorPoint for that exchange with Globals.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Mesh = devDept.Eyeshot.Entities.Mesh;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.ViewModel
{
    using BaseMounted = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted;

    public partial class BME3DGraphics
    {
        #region Public Methods
        public Mesh GetCountersunkHeadMesh(Point3D AnchorPoint)
        {
            try
            {
                // Starts from the field value; for the listed anchor families it is replaced by
                // AnchorDiameterInsert of the first mechanical-anchor property entry, and only
                // when that list is non-null and non-empty.
                double AnchorDiameter = this.AnchorDiameter;
                if (BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor != null)
                    if (BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 6 || BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 33 || BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 29 || BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 34 || BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 10 || BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 12 || BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 44)
                        if (BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors != null)
                            if (BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors.Count > 0)
                                AnchorDiameter = Convert.ToDouble(BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].AnchorDiameterInsert);
                // Local copies, so the adjustments below change only this mesh and not the class
                // fields.
                double NutHeight = this.NutHeight;
                double WidthAcrossCorners = this.WidthAcrossCorners;
                Mesh cone = null;
                // With a nut and no washer the head width is cut to two thirds, e.g. 30 becomes
                // 20.
                if (NutHeight > 0 && WasherThickness == 0 && WidthAcrossCorners > 0)
                {
                    WidthAcrossCorners = WidthAcrossCorners / 1.5;
                }
                // SelectedAnchor is not null-checked here, so a null anchor goes to the catch,
                // which logs and returns null.
                if (BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 60 || BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                    NutHeight = ScaleFactor * 0.1;
                // Returns null when NutHeight or WidthAcrossCorners is not positive. Example:
                // diameter 12, width 30, nut 10, washer 0 gives a 36-slice cone with radii 6 and
                // 10 and height 10.
                if (NutHeight > 0 && WidthAcrossCorners > 0)
                {
                    cone = Mesh.CreateCone(AnchorDiameter / 2, WidthAcrossCorners / 2, NutHeight, 36, Mesh.natureType.Plastic);
                    cone.LineTypeName = "anchors";
                    cone.ApplyMaterial("anchorMaterial", textureMappingType.Box);
                }
                return cone;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in function GetCountersunkHeadMesh(): ", ex);
                return null;
            }
        }
        public Mesh GetOvalShapedAnchor(Plane WorkingPlane, double OvealLength, double OvealRadius, double AnchorHeight, Plane SlotDirection)
        {
            // Starts as an empty mesh, so a failure returns an empty Mesh, unlike
            // GetCountersunkHeadMesh, which returns null.
            Mesh box1 = new Mesh();
            try
            {
                CompositeCurve ovealRegion = CompositeCurve.CreateCircularSlot(SlotDirection, 90.0, OvealLength, OvealRadius);
                // The slot outline becomes a region on WorkingPlane and is extruded by
                // AnchorHeight, with 0.0001 as the meshing tolerance.
                box1 = new Region(new ICurve[] { ovealRegion }, WorkingPlane, false).ExtrudeAsMesh(AnchorHeight, 0.0001, Mesh.natureType.Plastic);
                box1.LineTypeName = "anchors";
                box1.ApplyMaterial("anchorMaterial", textureMappingType.Box);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in function GetOvalShapedAnchor ", ex);
            }
            return box1;
        }
        /// <summary>
        /// Picks the starting angle for a ring of points from the point count, grouped by count
        /// modulo 4. Examples: 3 gives 90-90=0, 4 gives 90-45=45, 5 gives 90-18=72, and 6 or any
        /// count not covered by the three branches gives 0.
        /// </summary>
        public double GetRotation(double NoOfPoints)
        {
            double Rotation = 0;
            try
            {
                // The modulo is on doubles, so a non-integer count matches no branch. A count of 0
                // matches the second branch, and the double division gives negative infinity
                // rather than throwing.
                if ((NoOfPoints - 3) % 4 == 0) // 3,7,11,15,19,23
                    Rotation = 90 - (270 / NoOfPoints);
                else if ((NoOfPoints - 4) % 4 == 0) // 4,8,12
                    Rotation = 90 - (180 / NoOfPoints);
                else if ((NoOfPoints - 5) % 4 == 0) // 5,9,13
                    Rotation = 90 - (90 / NoOfPoints);
                else
                    Rotation = 0;
                return Rotation;
            }
            catch (Exception)
            {
                return Rotation;
            }
        }
        /// <summary>
        /// Results leave only through fields and Messenger. For G-type patterns the points are sent
        /// twice: once from the branch and once from the common step at the end.
        /// </summary>
        public void GetAnchorPatternPointListByPatternType(string PatternType)
        {
            try
            {
                if (PatternType == Constants.AnchorPatternG4)
                {
                    // With no rotation change the points are generated fresh. Otherwise the stored
                    // anchor points from Globals are reused, so any user-adjusted positions
                    // survive. If that stored list is empty, AnchorPatternPointList keeps its
                    // previous value.
                    if (!Globals.Default.IsRotationChange)
                    {
                        Globals.Default.IsRotationChange = false;
                        // Twelve points on a circle of AnchorPatternRadius around the origin, at
                        // plate-thickness height.
                        AnchorPatternPointList = DrawCirclePoints(12, AnchorPatternRadius, new Point3D(0, 0, 0), BasePlateThickness);
                    }
                    else
                    {
                        if (Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints != null && Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Count > 0)
                        {
                            AnchorPatternPointList = new List<Point3D>();
                            AnchorPatternPointList.AddRange(ConvertAnchorPointtoPoint3D(Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints));
                            // Writes the reused points back into the Globals store for this
                            // pattern type.
                            AssignAnchorPointstoGlobalsbasedonPatternType(AnchorPatternPointList);
                        }
                    }

                    if (AnchorPatternPointList != null && AnchorPatternPointList.Count > 0)
                    {
                        Messenger.Default.Send(this.ConvertPoint3DtoAnchorPoint(AnchorPatternPointList));
                    }
                }
                else if (PatternType == Constants.AnchorPatternG1 || PatternType == Constants.AnchorPatternG2 || PatternType == Constants.AnchorPatternG3)
                {
                    if (!Globals.Default.IsRotationChange)
                    {
                        Globals.Default.IsRotationChange = false;
                        // Grid points for G1 to G3, centred on the origin.
                        AnchorPatternPointList = DrawMatrixPoints(PatternType, new Point3D(0, 0, 0), 1);
                    }
                    else
                    {
                        if (Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints != null && Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Count > 0)
                        {
                            AnchorPatternPointList = new List<Point3D>();
                            AnchorPatternPointList.AddRange(ConvertAnchorPointtoPoint3D(Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints));
                            AssignAnchorPointstoGlobalsbasedonPatternType(AnchorPatternPointList);
                        }
                    }

                    if (AnchorPatternPointList != null && AnchorPatternPointList.Count > 0)
                    {
                        Messenger.Default.Send(this.ConvertPoint3DtoAnchorPoint(AnchorPatternPointList));
                    }
                }
                else if (PatternType == "Custom")
                {
                    // Custom points come first from listCustomAnchorPoints and fall back to
                    // listAnchorPoints. If both are empty, none of the three lists change, and
                    // whatever TempAnchorPatternPointList held before is sent.
                    if (Globals.Default.PlateAndAnchorData.holeData.listCustomAnchorPoints != null && Globals.Default.PlateAndAnchorData.holeData.listCustomAnchorPoints.Count > 0)
                    {
                        CustomAnchorPatternPointList.Clear();
                        CustomAnchorPatternPointList.AddRange(Globals.Default.PlateAndAnchorData.holeData.listCustomAnchorPoints);
                        AnchorPatternPointList = new List<Point3D>();
                        AnchorPatternPointList.AddRange(ConvertAnchorPointtoPoint3D(CustomAnchorPatternPointList));
                        TempAnchorPatternPointList = new List<AnchorPoint>();
                        TempAnchorPatternPointList.AddRange(CustomAnchorPatternPointList);
                    }
                    else
                    {
                        if (Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints != null && Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Count > 0)
                        {
                            CustomAnchorPatternPointList.Clear();
                            CustomAnchorPatternPointList.AddRange(Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints);
                            AnchorPatternPointList = new List<Point3D>();
                            AnchorPatternPointList.AddRange(ConvertAnchorPointtoPoint3D(CustomAnchorPatternPointList));
                            TempAnchorPatternPointList = new List<AnchorPoint>();
                            TempAnchorPatternPointList.AddRange(CustomAnchorPatternPointList);
                        }
                    }
                    Messenger.Default.Send(TempAnchorPatternPointList);
                }
                else
                    AnchorPatternPointList = null;
                if (PatternType != "Custom")
                {
                    TempAnchorPatternPointList = new List<AnchorPoint>();
                    TempAnchorPatternPointList.AddRange(ConvertPoint3DtoAnchorPoint(AnchorPatternPointList));
                    Messenger.Default.Send(TempAnchorPatternPointList);
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in function GetAnchorPatternPointListByPatternType ", ex);
            }
        }
        /// <summary>
        /// Maps one to one and keeps the order. A null list, or a failure partway through, is
        /// logged and returns whatever was built so far, down to an empty list.
        /// </summary>
        public List<AnchorPoint> ConvertPoint3DtoAnchorPoint(List<Point3D> list)
        {
            List<AnchorPoint> PatternList = new List<AnchorPoint>();
            try
            {
                foreach (Point3D pnt3d in list)
                {
                    PatternList.Add(new AnchorPoint(pnt3d));
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in function ConvertPoint3DtoAnchorPoint ", ex);
            }
            return PatternList;
        }
        /// <summary>
        /// The reverse mapping, copying X, Y and Z in order. On null or failing input it behaves
        /// like ConvertPoint3DtoAnchorPoint.
        /// </summary>
        public List<Point3D> ConvertAnchorPointtoPoint3D(List<AnchorPoint> list)
        {
            List<Point3D> PatternList = new List<Point3D>();
            try
            {
                foreach (AnchorPoint pnt in list)
                {
                    PatternList.Add(new Point3D(pnt.X, pnt.Y, pnt.Z));
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in function ConvertAnchorPointtoPoint3D ", ex);
            }
            return PatternList;
        }
        #endregion
    }
}
