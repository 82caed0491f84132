/*
 * Rotates the anchor pattern about a chosen centre and rebuilds the 3D scene around the new
 * positions. AnchorPatternRotationByAngle drives the process. It first calls RotateMatrixPoints,
 * which picks a rotation centre from the shared Globals plate and hole data according to the
 * custom base plate and custom anchor layout flags, then replaces TempAnchorPatternPointList with
 * rotated copies made by the three-argument RotatePoint. It then removes the anchor and
 * edge-dimension entities and labels from the viewport, publishes the rotated points, and redraws
 * the plate, pad, slab, anchors and dimensions before rerunning validations.
 * Trigger3DGeometricLayoutHasChanged is separate: it only sends a layout-change message through
 * the shared Messenger.
 */
using devDept.Eyeshot.Entities;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.ViewModel
{
    public partial class BME3DGraphics
    {
        /// <summary>
        /// Rotates TempAnchorPatternPointList in place by the negated angle, so a positive angle
        /// turns the pattern clockwise in x-right, y-up axes. The flag only takes effect when
        /// neither the base plate nor the anchor layout is custom.
        /// </summary>
        private void RotateMatrixPoints(double angle, bool flag)
        {
            try
            {
                List<AnchorPoint> arr = new List<AnchorPoint>();
                var CenterPoint = new AnchorPoint();
                // Anchor CG is the starting centre and the fallback. It stays the centre whenever
                // IsCustomBP is true, and also in the custom-layout branch when the plate CG is
                // null or at the origin.
                CenterPoint.X = Globals.Default.PlateAndAnchorData.holeData.ptAnchorCG.X;
                CenterPoint.Y = Globals.Default.PlateAndAnchorData.holeData.ptAnchorCG.Y;
                if (IsCustomBP == false && IsCustomAnchorLayout == false)
                {
                    // With a standard plate and standard layout, the centre is the hole
                    // eccentricity, moved by the plate CG when a shift is needed.
                    CenterPoint.X = Globals.Default.PlateAndAnchorData.holeData.dEccentricInX;
                    CenterPoint.Y = Globals.Default.PlateAndAnchorData.holeData.dEccentricInY;
                    if (IsEccentricityShiftNeeded)
                    {
                        CenterPoint.X = CenterPoint.X + Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X;
                        CenterPoint.Y = CenterPoint.Y + Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y;
                    }
                    // The flag overrides the eccentricity centre above and rotates about the
                    // origin.
                    if (flag)
                    {
                        CenterPoint.X = 0;
                        CenterPoint.Y = 0;
                    }
                }
                else if (IsCustomBP == false && IsCustomAnchorLayout == true)
                {
                    if (IsEccentricityShiftNeeded)
                    {
                        // Custom layout on a standard plate with a shift: this branch applies only
                        // if the plate CG exists and is off the origin. Each axis adds the
                        // absolute CG component, so eccentric X 10 with CG X -5 gives 10 - (-5) =
                        // 15.
                        if ((Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG != null &&
                            (Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X != 0 || Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y != 0)))
                        {
                            if (Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X >= 0)
                                CenterPoint.X = Globals.Default.PlateAndAnchorData.holeData.dEccentricInX + Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X;
                            else
                                CenterPoint.X = Globals.Default.PlateAndAnchorData.holeData.dEccentricInX - Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X;

                            if (Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y >= 0)
                                CenterPoint.Y = Globals.Default.PlateAndAnchorData.holeData.dEccentricInY + Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y;
                            else
                                CenterPoint.Y = Globals.Default.PlateAndAnchorData.holeData.dEccentricInY - Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y;
                        }
                    }
                    else
                    {
                        // Without a shift, the centre is just the eccentricity pair.
                        CenterPoint.X = Globals.Default.PlateAndAnchorData.holeData.dEccentricInX;
                        CenterPoint.Y = Globals.Default.PlateAndAnchorData.holeData.dEccentricInY;
                    }
                }

                // Rotated copies go into a separate list first, and only then is the original
                // cleared and refilled. This keeps the same list object, so every holder of
                // TempAnchorPatternPointList sees the new points.
                for (int j = 0; j < TempAnchorPatternPointList.Count; j++)
                    arr.Add(RotatePoint(-angle, TempAnchorPatternPointList[j], CenterPoint));

                TempAnchorPatternPointList.Clear();
                TempAnchorPatternPointList.AddRange(arr);
            }
            catch (Exception ex)
            {
                // Failures are logged and shown to the user. If the exception happens before the
                // clear, the point list is left unchanged.
                this.applicationLogger.ErrorAsync("BME- Error in function DrawRotatedMatrixPoints", ex);
                WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.SaveError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }
        /// <summary>
        /// Rotates a point counterclockwise by Angle degrees about the origin and rounds X and Y to
        /// two decimals. For example, (1, 0) at 90 gives cos about 6e-17, which rounds to (0, 1).
        /// Only X, Y and Z are passed to the new point.
        /// </summary>
        public AnchorPoint RotatePoint(double Angle, AnchorPoint PT)
        {
            try
            {
                Angle = Angle * Math.PI / 180;
                double sn = Math.Sin(Angle);
                double cs = Math.Cos(Angle);

                return new AnchorPoint(
                    Math.Round(PT.X * cs - PT.Y * sn, 2),
                    Math.Round(PT.X * sn + PT.Y * cs, 2),
                    PT.Z
                    );
            }
            catch (Exception ex)
            {
                // Logs the error and rethrows, so the caller decides how to handle it.
                this.applicationLogger.ErrorAsync("BME- Error in function RotatePoint(): ", ex);
                throw;
            }
        }
        /// <summary>
        /// Rotates about CenterPoint by shifting the point to the centre, rotating, and shifting
        /// back, while carrying over the slot flags. Example: PT (3, 1), centre (1, 1), 90 degrees
        /// gives offset (2, 0), which rotates to (0, 2) and ends at (1, 3). Each call rounds to two
        /// decimals, so repeated rotations build up rounding error.
        /// </summary>
        public AnchorPoint RotatePoint(double Angle,
            AnchorPoint PT,
            AnchorPoint CenterPoint)
        {
            try
            {
                // Degrees are converted to radians because Math.Sin and Math.Cos take radians.
                Angle = Angle * Math.PI / 180;
                double sn = Math.Sin(Angle);
                double cs = Math.Cos(Angle);

                return new AnchorPoint(
                    Math.Round(((PT.X - CenterPoint.X) * cs - (PT.Y - CenterPoint.Y) * sn) + CenterPoint.X, 2),
                    Math.Round(((PT.X - CenterPoint.X) * sn + (PT.Y - CenterPoint.Y) * cs) + CenterPoint.Y, 2),
                    PT.Z,
                    PT.m_bIsSlottAlongX,
                    PT.m_bIsSlottAlongY
                    );
            }
            catch (Exception ex)
            {
                this.applicationLogger.ErrorAsync("BME- Error in function RotatePoint(): ", ex);
                throw;
            }
        }
        /// <summary>
        /// Order matters here. The points are rotated first, stale anchor and edge-dimension
        /// graphics are removed next, and AnchorPatternPointList is refreshed before the redraw and
        /// dimension calls that follow.
        /// </summary>
        public void AnchorPatternRotationByAngle(double angle, bool EccentricityFlag)
        {
            try
            {
                RotateMatrixPoints(angle, EccentricityFlag);

                List<int> listEntId = new List<int>();
                List<Entity> listActEnt = new List<Entity>();
                // Matching entities are collected first and removed in a second loop, so the
                // Entities collection is not changed while it is being walked by index.
                for (int i = 0; i < CurrentViewPort.Entities.Count; i++)
                {
                    if (CurrentViewPort.Entities[i].LineTypeName != null)
                    {
                        // Anchors match the line type name "anchors" exactly. The dimension and
                        // edge types match by substring, so any name containing those keys is
                        // removed.
                        if ((CurrentViewPort.Entities[i].LineTypeName == "anchors") ||
                            CurrentViewPort.Entities[i].LineTypeName.Contains("EdgeXMinusAnchor2Anchor") ||
                            CurrentViewPort.Entities[i].LineTypeName.Contains("EdgeYPlusAnchor2Anchor") ||
                            CurrentViewPort.Entities[i].LineTypeName.Contains(Constants.LDConcreteMaterialHeight) ||
                            CurrentViewPort.Entities[i].LineTypeName.Contains(Constants.Const_EdgeCYMinus) ||
                            CurrentViewPort.Entities[i].LineTypeName.Contains(Constants.Const_EdgeCYPlus) ||
                            CurrentViewPort.Entities[i].LineTypeName.Contains(Constants.Const_EdgeCXMinus) ||
                            CurrentViewPort.Entities[i].LineTypeName.Contains(Constants.Const_EdgeCXPlus))
                        {
                            listActEnt.Add(CurrentViewPort.Entities[i]);
                        }
                    }
                }
                for (int i = 0; i < listActEnt.Count; i++)
                {
                    CurrentViewPort.Entities.Remove(listActEnt[i]);
                }

                // Label indices are gathered with the same keys, plus the exact Uid
                // "anchorNumber", and are removed later.
                for (int i = 0; i < CurrentViewPort.ActiveViewport.Labels.Count; i++)
                {
                    if (CurrentViewPort.ActiveViewport.Labels[i].Uid != null &&
                        (CurrentViewPort.ActiveViewport.Labels[i].Uid.Contains("EdgeXMinusAnchor2Anchor") ||
                        CurrentViewPort.ActiveViewport.Labels[i].Uid.Contains("EdgeYPlusAnchor2Anchor") ||
                        CurrentViewPort.ActiveViewport.Labels[i].Uid.Contains(Constants.LDConcreteMaterialHeight) ||
                        CurrentViewPort.ActiveViewport.Labels[i].Uid.Contains(Constants.Const_EdgeCYMinus) ||
                        CurrentViewPort.ActiveViewport.Labels[i].Uid.Contains(Constants.Const_EdgeCYPlus) ||
                        CurrentViewPort.ActiveViewport.Labels[i].Uid.Contains(Constants.Const_EdgeCXMinus) ||
                        CurrentViewPort.ActiveViewport.Labels[i].Uid.Contains(Constants.Const_EdgeCXPlus) ||
                        CurrentViewPort.ActiveViewport.Labels[i].Uid == "anchorNumber"))
                    {
                        listEntId.Add(i);
                    }
                }

                //To remove the Anchor label
                listEntId = listEntId.OrderByDescending(t => t).ToList();
                // Indices are removed highest first so earlier removals do not shift later ones.
                // With [2, 5], removing 2 first would move the label at 5 to index 4.
                for (int i = 0; i < listEntId.Count; i++)
                {
                    CurrentViewPort.ActiveViewport.Labels.Remove(CurrentViewPort.ActiveViewport.Labels[listEntId[i]]);
                }

                // Marks the viewport for repaint once the old graphics have been removed.
                CurrentViewPort.Invalidate();

                AnchorPatternPointList = ConvertAnchorPointtoPoint3D(TempAnchorPatternPointList);
                // A custom pattern keeps its own copy of the points, so that copy is replaced with
                // the rotated set.
                if (SelectedAnchorPatternType == "Custom")
                {
                    CustomAnchorPatternPointList.Clear();
                    CustomAnchorPatternPointList.AddRange(TempAnchorPatternPointList);
                }
                SetSortedCordValues();
                // The base plate mesh is rebuilt, then lifted above the base material and pad,
                // with an extra 0.01 so it sits just over the pad's top face.
                CurrentViewPort.Entities.Remove(MeshBasePlate);
                var MeshBasePlateTemp = DrawBasePlate();
                if (MeshBasePlateTemp != null)
                {
                    MeshBasePlateTemp.EdgeStyle = Mesh.edgeStyleType.FreeEdges;
                    MeshBasePlateTemp.ApplyMaterial("SteelPlateMaterial");
                    MeshBasePlateTemp.Translate(0, 0, BaseMaterialThickness + PadThickness + 0.01);
                    CurrentViewPort.Entities.Add(MeshBasePlateTemp, 0, System.Drawing.Color.Blue);
                }

                // The pad is redrawn only when the housekeeping pad option is on, and it is placed
                // on top of the base material.
                if (IsHouseKeepingPadChecked)
                {
                    SetSortedPadCordValues();
                    CurrentViewPort.Entities.Remove(MeshLowerConcreteBaseMaterial);
                    var MeshHouseKeepingPadTemp = DrawPadConcreteMaterial();
                    if (MeshHouseKeepingPadTemp != null)
                    {
                        MeshHouseKeepingPadTemp.ApplyMaterial("HouseKeepingPadMaterial");
                        MeshHouseKeepingPadTemp.Selectable = false;
                        MeshHouseKeepingPadTemp.Translate(0, 0, BaseMaterialThickness);
                        CurrentViewPort.Entities.Add(MeshHouseKeepingPadTemp);
                    }
                }
                CurrentViewPort.Entities.Remove(MeshHouseKeepingPad);
                // The slab mesh is rebuilt and stays at z 0, below the pad and plate.
                var MeshLowerConcreteBaseMaterialTemp = DrawSlabConcreteMaterial();
                if (MeshLowerConcreteBaseMaterialTemp != null)
                {
                    MeshLowerConcreteBaseMaterialTemp.ApplyMaterial("ConcreteBaseMaterial");
                    MeshLowerConcreteBaseMaterialTemp.Translate(0, 0, 0);
                    CurrentViewPort.Entities.Add(MeshLowerConcreteBaseMaterialTemp);
                }
                // Sorted coordinates are computed again once the meshes have been replaced.
                SetSortedCordValues();
                if (IsHouseKeepingPadChecked)
                {
                    SetSortedPadCordValues();
                }
                // Anchors, nearest-edge dimensions and anchor-to-anchor dimensions are redrawn
                // from the updated point list, then the plate-to-base-material and centroid checks
                // are rerun and the global values are updated.
                DrawActualAnchorWithSelectedPattern();
                DrawNearestAnchorDimension();
                A2ADimForXMinus(AnchorPatternPointList);
                A2ADimForYPlus(AnchorPatternPointList);
                Validate(Constants.Const_ValidatePlateToBM);
                Validate("Centroid-2-Equipment");
                AssignValuesToGlobalVariables();
            }
            catch (Exception ex)
            {
                // Errors are only logged, so the scene can be left partly rebuilt.
                this.applicationLogger.ErrorAsync("BME- Error in function AnchorPatternRotationByAngle(): ", ex);
            }
        }
        /// <summary>
        /// Wraps the property name and callback flag in a BMEValues3DToGeometricControl message and
        /// sends it through the shared Messenger. A failure is logged and not rethrown.
        /// </summary>
        private void Trigger3DGeometricLayoutHasChanged(string PropertyName, bool CallBack)
        {
            try
            {
                BMEValues3DToGeometricControl BMEValues3DToGeometricControlObj = new BMEValues3DToGeometricControl();
                BMEValues3DToGeometricControlObj.PropertyName = PropertyName;
                BMEValues3DToGeometricControlObj.IsCallBackRequired = CallBack;
                DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Send(BMEValues3DToGeometricControlObj);
            }
            catch (Exception ex)
            {
                this.applicationLogger.ErrorAsync("BME- Error in function Trigger3DLayoutHasChanged ", ex);
            }
        }
    }
}
