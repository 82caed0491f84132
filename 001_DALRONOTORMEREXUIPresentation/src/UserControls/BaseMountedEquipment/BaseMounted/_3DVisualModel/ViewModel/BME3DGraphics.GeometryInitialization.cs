/*
 * Builds the 3D scene of a base-mounted equipment model in an Eyeshot viewport and reports whether
 * the build succeeded. InitializeBMEGeometry clears the viewport and stacks meshes along Z: the
 * concrete slab at 0, the optional housekeeping pad at BaseMaterialThickness, then the base plate,
 * equipment and CG sphere on top of the pad. After the meshes it adds dimensions, axes, force and
 * moment arrows, runs validations and sets the camera. A2ADimForYPlus labels anchor-to-anchor
 * spacing along the Y+ edge, and CalculateMinMaxPointofXY derives the X/Y/Z extents used around
 * the anchor CG. Is3DRendered is set true at the start and cleared by any logged failure, and its
 * final value is what gets broadcast.
 */
#region Namespaces

using DevExpress.Xpf.LayoutControl;

using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.ViewModel;

using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

using LinearDim = devDept.Eyeshot.Entities.LinearDim;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media.TextFormatting;
#endregion

namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.ViewModel
{
    public partial class BME3DGraphics
    {
        #region Function

        /// <summary>
        /// Adds one linear dimension and one text label for each pair of neighbouring anchors on
        /// the Y+ edge, walking the points from largest to smallest X. Nothing is drawn when the
        /// list is null or every point shares one X, because a single column has no horizontal
        /// spacing. An empty list passes that check and goes on to GetFilteredPointList. Fewer than
        /// two filtered points make the loop run zero times. Exceptions are logged and swallowed,
        /// so any dimensions already added stay in the viewport.
        /// </summary>
        void A2ADimForYPlus(List<Point3D> AnchorPointList)
        {
            try
            {

                List<Point3D> getfilterPointList;
                double newDistance = 0;

                if (AnchorPointList != null && (AnchorPointList.GroupBy(t => t.X).ToList().Count != 1))
                {
                    getfilterPointList = GetFilteredPointList(AnchorPointList, Constants.YPlus);
                }
                else
                {
                    getfilterPointList = null;
                }

                if (getfilterPointList != null)
                {
                    // Each branch below yields the midpoint of the pair's X values, which is where
                    // the dimension line is centred. Examples: 4 and 2 give 4 - (4 - 2)/2 = 3, and
                    // -2 and -6 give -2 + (2 - 6)/2 = -4.
                    List<Point3D> getOrderList = getfilterPointList.OrderByDescending(t => t.X).ToList();
                    for (int ctr = 0; ctr < getOrderList.Count - 1; ctr++)
                    {
                        if (getOrderList.ElementAt(ctr).X > 0)
                        {
                            newDistance = getOrderList.ElementAt(ctr).X - ((getOrderList.ElementAt(ctr).X - getOrderList.ElementAt(ctr + 1).X) / 2);
                        }
                        else if (getOrderList.ElementAt(ctr).X < 0 && getOrderList.ElementAt(ctr + 1).X < 0)
                        {
                            newDistance = getOrderList.ElementAt(ctr).X + ((-getOrderList.ElementAt(ctr).X + getOrderList.ElementAt(ctr + 1).X) / 2);

                        }
                        else if (getOrderList.ElementAt(ctr).X == 0 && getOrderList.ElementAt(ctr + 1).X < 0)
                        {
                            newDistance = getOrderList.ElementAt(ctr).X + ((-getOrderList.ElementAt(ctr).X + getOrderList.ElementAt(ctr + 1).X) / 2);
                        }
                        else
                        {
                            newDistance = getOrderList[ctr].X;
                        }
                        // Both endpoints are flattened to Z = 0 so the dimension is measured in
                        // the XY plane. The whole entity is lifted to the top of the stack later
                        // by Translate.
                        getOrderList[ctr].Z = 0;
                        getOrderList[ctr + 1].Z = 0;

                        // xpoint ends up as BMXmin on either branch. The dimension's reference
                        // point sits 2*ScaleFactor inside that X and 2*ScaleFactor beyond BMYmax.
                        double xpoint = 0;
                        if (BMXmin < 0)
                        {
                            xpoint = BMXmin;
                        }
                        else
                        {
                            xpoint = BMXmin;
                        }
                        Point3D point3 = new Point3D(xpoint + 2 * ScaleFactor, BMYmax + 2 * ScaleFactor, BasePlateThickness);

                        // Because point3.Y starts at BMYmax + 2*ScaleFactor, this extra
                        // 2*ScaleFactor shift happens only when BMYmax is at or below BMYmin and
                        // also at or below BPYmin.
                        if (point3.Y <= BMYmin + 2 * ScaleFactor && point3.Y <= BPYmin + 2 * ScaleFactor)
                        {
                            point3.Y = point3.Y + 2 * ScaleFactor;
                        }

                        // The YPlus_Anchor2Anchor_Dim field is replaced on every pass, so after
                        // the loop it refers only to the last pair's dimension.
                        YPlus_Anchor2Anchor_Dim = new LinearDim(Plane.XY, getOrderList[ctr], getOrderList[ctr + 1], point3, DimensionFontSize);
                        // The same "EdgeYPlusAnchor2Anchor" + ctr string is used as the label Uid
                        // below, which ties each label to its dimension by index.
                        YPlus_Anchor2Anchor_Dim.LineTypeName = "EdgeYPlusAnchor2Anchor" + ctr;
                        // The built-in dimension text is blanked, and the measured distance is
                        // shown instead by the separate TextOnly label.
                        YPlus_Anchor2Anchor_Dim.TextOverride = string.Empty;
                        Point3D pointForDimlinePosition = new Point3D(newDistance, point3.Y, BaseMaterialThickness + BasePlateThickness + PadThickness);
                        // Adding 10% of the point to itself scales it by 1.1 away from the origin
                        // on every axis. For example, (3, 10, 1) becomes (3.3, 11, 1.1).
                        YPlus_Anchor2Anchor_Dim.DimLinePosition = pointForDimlinePosition + pointForDimlinePosition * .1;
                        YPlus_Anchor2Anchor_Dim.Billboard = true;
                        YPlus_Anchor2Anchor_Dim.LeftArrowhead = devDept.Eyeshot.Entities.arrowheadType.Arrow;
                        YPlus_Anchor2Anchor_Dim.RightArrowhead = devDept.Eyeshot.Entities.arrowheadType.Arrow;
                        YPlus_Anchor2Anchor_Dim.LineWeightMethod = devDept.Eyeshot.Entities.colorMethodType.byLayer;
                        YPlus_Anchor2Anchor_Dim.LineWeight = DimensionlineThickness;
                        YPlus_Anchor2Anchor_Dim.ArrowheadSize = arrowHeadSize;
                        // Dimensions can be picked except when the layout is custom but not a
                        // custom standard layout.
                        if (IsCustomAnchorLayout)
                        {
                            if (IsCustomStandardAnchorLayout)
                            {
                                YPlus_Anchor2Anchor_Dim.Selectable = true;
                            }

                            else
                            {
                                YPlus_Anchor2Anchor_Dim.Selectable = false;
                            }
                        }
                        else
                        {
                            YPlus_Anchor2Anchor_Dim.Selectable = true;
                        }
                        YPlus_Anchor2Anchor_Dim.Translate(0, 0, BaseMaterialThickness + BasePlateThickness + PadThickness);
                        YPlus_Anchor2Anchor_Dim.Color = BlackColor;
                        CurrentViewPort.Entities.Add(YPlus_Anchor2Anchor_Dim, 0, BlackColor);

                        // The label is placed 0.5 left of the dimension line's X and 0.5 above its
                        // second extension line. It shows Distance rounded to three decimals, so
                        // 2.34567 is shown as 2.346.
                        TextOnly label3 = new TextOnly(new Point3D(pointForDimlinePosition.X - 0.5, YPlus_Anchor2Anchor_Dim.BoxMax.Y, YPlus_Anchor2Anchor_Dim.ExtLine2.Z + 0.5), Math.Round((double)YPlus_Anchor2Anchor_Dim.Distance, 3).ToString(), new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black);
                        label3.Selectable = true;
                        label3.Uid = "EdgeYPlusAnchor2Anchor" + ctr;
                        label3.AutoHide = true;
                        CurrentViewPort.ActiveViewport.Labels.Add(label3);
                    }
                }

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in function A2ADimForYPlus ", ex, null);
            }
        }
        /// <summary>
        /// This method renders the 3D BME.
        /// </summary>
        public void InitializeBMEGeometry()
        {
            Is3DRendered = true;
            try
            {
                CurrentViewPort.Entities.Clear();
                if (CurrentViewPort.ActiveViewport.Labels != null && CurrentViewPort.ActiveViewport.Labels.Count > 0)
                {
                    CurrentViewPort.ActiveViewport.Labels.Clear();
                }

                // With the pad unchecked, PadThickness is zeroed so every "+ PadThickness" offset
                // below collapses and the plate and equipment sit directly on the slab.
                if (IsHouseKeepingPadChecked == false)
                {
                    PadThickness = 0;
                }
                Mesh BasePlateMesh = DrawBasePlate();
                if (BasePlateMesh != null)
                {
                    BasePlateMesh.Selectable = false;
                    BasePlateMesh.EdgeStyle = Mesh.edgeStyleType.HiddenAsDashed;
                    BasePlateMesh.ApplyMaterial("SteelPlateMaterial", textureMappingType.Cubical);
                    // The plate is raised onto the slab and pad, with an extra 0.010 gap.
                    BasePlateMesh.Translate(0, 0, BaseMaterialThickness + PadThickness + 0.010);

                    CurrentViewPort.Entities.RegenAllCurved(.0001, 0, null);
                    CurrentViewPort.Entities.Add(BasePlateMesh, 0, System.Drawing.Color.Blue);
                    CurrentViewPort.Invalidate();
                }
                // Anchor pattern points and global values must be prepared before the slab is
                // drawn, and SetSortedCordValues runs here and again after the anchors and CG
                // sphere are added.
                GetAnchorPatternPointListByPatternType(SelectedAnchorPatternType);
                AssignValuesToGlobalVariables();
                SetSortedCordValues();
                Mesh ConcMesh = DrawSlabConcreteMaterial();

                if (ConcMesh != null)
                {
                    ConcMesh.ApplyMaterial("ConcreteBaseMaterial", textureMappingType.Cubical);
                    ConcMesh.Translate(0, 0, 0);
                    CurrentViewPort.Entities.Add(ConcMesh);
                }

                if (IsHouseKeepingPadChecked == true)
                {
                    SetSortedPadCordValues();
                    Mesh HousekeepingMesh = DrawPadConcreteMaterial();
                    if (HousekeepingMesh != null)
                    {
                        HousekeepingMesh.ApplyMaterial("HouseKeepingPadMaterial", textureMappingType.Cubical);
                        HousekeepingMesh.Selectable = false;
                        HousekeepingMesh.Translate(0, 0, BaseMaterialThickness);
                        CurrentViewPort.Entities.Add(HousekeepingMesh);
                    }
                }

                if (CurrentEquipmentShape == EquipmentShape.Cylinder)
                {
                    // Equipment is drawn only when every size is positive, so zero or negative
                    // input leaves it out along with its dimensions and ZMaxDistance.
                    if (CylinderEquipmentRadius > 0 && CylinderEquipmentHeight > 0)
                    {
                        Mesh mesh = DrawCylinderEquipment();
                        mesh.Translate(0, 0, BaseMaterialThickness + PadThickness + .0001);
                        // The vertex lists are sorted from the MeshCylinderEquipment field rather
                        // than the local mesh. The first Z-sorted vertex gives the highest point,
                        // which becomes ZMaxDistance.
                        CylinderEquipmentXDesc = MeshCylinderEquipment.Vertices.OrderByDescending(t => t.X).ToList();
                        CylinderEquipmentYDesc = MeshCylinderEquipment.Vertices.OrderByDescending(t => t.Y).ToList();
                        CylinderEquipmentZDesc = MeshCylinderEquipment.Vertices.OrderByDescending(t => t.Z).ToList();
                        ZMaxDistance = CylinderEquipmentZDesc.FirstOrDefault().Z;

                        CurrentViewPort.Entities.RegenAllCurved(.0001, 0, null);
                        CurrentViewPort.Entities.Add(mesh, 0, EquipmentColor);
                        CurrentViewPort.Invalidate();

                        DrawCylinderEquipmentDimension();

                    }
                }
                else if (CurrentEquipmentShape == EquipmentShape.Rectangle)
                {
                    if (RectangularEquipmentWidth > 0 && RectangularEquipmentLength > 0 && RectangularEquipmentHeight > 0)
                    {
                        Mesh mesh = DrawRectangularEquipment();
                        mesh.Translate(0, 0, BaseMaterialThickness + PadThickness + .0001);

                        RectangularEquipmentXDesc = MeshRectangularEquipment.Vertices.OrderByDescending(t => t.X).ToList();
                        RectangularEquipmentYDesc = MeshRectangularEquipment.Vertices.OrderByDescending(t => t.Y).ToList();
                        RectangularEquipmentZDesc = MeshRectangularEquipment.Vertices.OrderByDescending(t => t.Z).ToList();
                        ZMaxDistance = RectangularEquipmentZDesc.FirstOrDefault().Z;
                        CurrentViewPort.Entities.Add(mesh, 0, EquipmentColor);
                        DrawRectangularEquipmentDimension();
                    }
                }
                DrawActualAnchorWithSelectedPattern();
                #region CGSphere

                Mesh CGSphereMesh = DrawCGSphere();
                // The sphere's height is the CG's Z plus the slab, pad and plate thicknesses, so
                // CGz is measured from the top of the base plate.
                CGSphereMesh.Translate(CGSphereLocation.X, CGSphereLocation.Y, DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.View.userControl3DBME.Instance._bMEValuesTo3D.CGz + BasePlateThickness + BaseMaterialThickness + PadThickness);
                CurrentViewPort.Entities.Add(CGSphereMesh, 0, SphereColor);
                #endregion

                SetSortedCordValues();
                if (IsHouseKeepingPadChecked == true)
                {
                    SetSortedPadCordValues();

                }
                // Dimensions and extents are computed only after all meshes and anchors exist, and
                // CalculateMinMaxPointofXY may raise ZMaxDistance above the equipment height.
                DrawAllDimensions();
                CalculateMinMaxPointofXY();
                DrawXYZAxisLines();
                // Each axis gets a straight arrow for its force and a twisted arrow for its
                // moment.
                DrawStraightArrow(Vector3D.AxisX, ForceXAxis);
                DrawStraightArrow(Vector3D.AxisY, ForceYAxis);
                DrawStraightArrow(Vector3D.AxisZ, ForceZAxis);
                DrawTwistedArrow(Vector3D.AxisX, MomentXAxis);
                DrawTwistedArrow(Vector3D.AxisY, MomentYAxis);
                DrawTwistedArrow(Vector3D.AxisZ, MomentZAxis);
                CentroidCenter.X = DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.View.userControl3DBME.Instance._bMEValuesTo3D.CGx;
                CentroidCenter.Y = DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.View.userControl3DBME.Instance._bMEValuesTo3D.CGy;
                CentroidCenter.Z = DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.View.userControl3DBME.Instance._bMEValuesTo3D.CGz;
                DrawCentroidEccentricityDimensions(CentroidCenter, MeshCGSphere);
                Validate(Constants.Const_ValidatePlateToBM);
                Validate(Constants.Const_BasePlateStrength);
                if (CurrentEquipmentShape == EquipmentShape.Cylinder)
                {
                    Validate(Constants.Const_EquipmentDiameter);
                }
                else
                {
                    Validate(Constants.Const_EquipmentWidth);
                    Validate(Constants.Const_EquipmentLength);
                }
                Validate(Constants.Const_EquipmentHeight);
                // The code, wind and concrete cover checks below run only when the new-design flag
                // is off.
                if (!Globals.Default.IsNewDesign)
                {
                    Validate(Constants.Const_ShortTerm);
                    Validate(Constants.Const_longTerm);
                    Validate(Constants.Const_Strength);
                    Validate(Constants.Const_BuildingLength);
                    Validate(Constants.Const_BuildingWidth);
                    Validate(Constants.Const_MeanRoofHeight);
                    Validate(Constants.Const_EquipmentElevation);
                    Validate(Constants.Const_CoverEdge);
                    Validate(Constants.Const_CoverBase);
                }
                Validate("Centroid-2-Equipment");

                #region ViewPort
                // Between these two checks the same view direction is applied whatever the flag
                // values are. LayoutZoomFit then frames the scene.
                if (IsNewBMELoading || IsViewportLoadingFirstTime)
                {

                    CurrentViewPort.SetView(new Vector3D(2.81, -4.88, 2.55));
                }
                if (!IsViewportLoadingFirstTime)
                {
                    CurrentViewPort.SetView(new Vector3D(2.81, -4.88, 2.55));
                }
                LayoutZoomFit(20);
                #endregion

            }
            catch (Exception ex)
            {
                Is3DRendered = false;
                applicationLogger.ErrorAsync("BME- Error in InitializeBMEGeometry ", ex, null);
            }
            // For this preset the render result is broadcast on the "3DRenderCompleted" token even
            // after a failure, in which case it carries false.
            if (Globals.Default.SelectedDesignPreset == DesignPresets.BMERectangularWithPlate)
            {
                Messenger.Default.Send(Is3DRendered, "3DRenderCompleted");
            }
        }

        /// <summary>
        /// Builds a WPF pack URI to a file under the application's Resources folder by plain string
        /// concatenation, with no check that the file exists.
        /// </summary>
        public Uri GetUriFromResource(string resourceFilename)
        {
            return new Uri("pack://application:,,,/Resources/" + resourceFilename);
        }

        /// <summary>
        /// Sets XMaxDistance and YMaxDistance from the anchor CG, using as the edge E whichever
        /// maximum is larger, base plate or base material; on a tie the base material value is
        /// used. A CG beyond E gives the CG coordinate itself, a nonzero CG inside E gives E minus
        /// the CG, and a CG of exactly zero gives E. Failures clear Is3DRendered, which the caller
        /// reports.
        /// </summary>
        private void CalculateMinMaxPointofXY()
        {
            try
            {
                
                // The CG is copied from the global hole data, not from the CG sphere used in the
                // scene.
                AnchorPoint getCGpoint = new AnchorPoint();
                getCGpoint.X = Globals.Default.PlateAndAnchorData.holeData.ptAnchorCG.X;
                getCGpoint.Y = Globals.Default.PlateAndAnchorData.holeData.ptAnchorCG.Y;
                getCGpoint.Z = Globals.Default.PlateAndAnchorData.holeData.ptAnchorCG.Z;

                if (BPXmax > BMXmax)
                {
                    if (getCGpoint.X > BPXmax)
                    {
                        XMaxDistance = getCGpoint.X;
                    }

                    else if (getCGpoint.X > 0)
                    {

                        // The same subtraction serves both signs. With E = 10, a CG X of 3 gives 7
                        // and a CG X of -3 gives 13.
                        XMaxDistance = BPXmax - getCGpoint.X;
                    }

                    else if (getCGpoint.X < 0)
                    {

                        XMaxDistance = BPXmax - getCGpoint.X;
                    }

                    else
                    {
                        XMaxDistance = BPXmax;
                    }
                }
                else
                {
                    if (getCGpoint.X > BMXmax)
                    {
                        XMaxDistance = getCGpoint.X;
                    }

                    else if (getCGpoint.X > 0)
                    {

                        XMaxDistance = BMXmax - getCGpoint.X;
                    }

                    else if (getCGpoint.X < 0)
                    {

                        XMaxDistance = BMXmax - getCGpoint.X;
                    }
                    else
                    {
                        XMaxDistance = BMXmax;
                    }
                }


                if (BPYmax > BMYmax)
                {
                    if (getCGpoint.Y > BPYmax)
                    {
                        YMaxDistance = getCGpoint.Y;
                    }

                    else if (getCGpoint.Y > 0)
                    {

                        YMaxDistance = BPYmax - getCGpoint.Y;
                    }

                    else if (getCGpoint.Y < 0)
                    {

                        YMaxDistance = BPYmax - getCGpoint.Y;
                    }

                    else
                    {
                        YMaxDistance = BPYmax;
                    }
                }
                else
                {
                    if (getCGpoint.Y > BMYmax)
                    {
                        YMaxDistance = getCGpoint.Y;
                    }

                    else if (getCGpoint.Y > 0)
                    {

                        YMaxDistance = BMYmax - getCGpoint.Y;
                    }

                    else if (getCGpoint.Y < 0)
                    {

                        YMaxDistance = BMYmax - getCGpoint.Y;
                    }
                    else
                    {
                        YMaxDistance = BMYmax;
                    }
                }
                // ZMaxDistance is raised only when the CG lies above the current top. For example,
                // a top of 8, a CG Z of 10 and a ScaleFactor of 1 give 15.
                if (ZMaxDistance < getCGpoint.Z)
                {
                    ZMaxDistance = getCGpoint.Z + 5 * ScaleFactor;
                }
            }
            catch (Exception ex)
            {
                Is3DRendered = false;
                applicationLogger.ErrorAsync("BME- Error in function CalculateMinMaxPointofXY ", ex, null);
            }
        }

        #endregion Function
    }
}
