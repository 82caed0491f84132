/*
 * Builds Eyeshot geometry for anchor heads and shafts and places axis labels in the 3D view of the
 * rectangular slab layout. The head and slot builders read shared dimension fields and the anchor
 * selected in the business-object singleton. Each builds its shape about the origin and then
 * translates it to the anchor's X and Y. On an exception each clears is3DRendered, logs, and
 * returns null. DrawAxisEntities runs the axis pass: it clears AxisForceMomentEntityList, computes
 * XMaxDistance and YMaxDistance, draws axis lines and arrows, and places labels last, because
 * DisplayAxisLabels reads those distances. Some builders also overwrite shared fields such as
 * WasherOD, Anchor and AnchorHeight.
 */
using devDept;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using CBPLayoutBO = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Color = System.Drawing.Color;
using Point = devDept.Geometry.Point3D;

#nullable disable

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    /// <summary>
    /// Interaction logic for CBP_Layout.xaml
    /// </summary>
    public partial class CBP_Layout : UserControl
    {
        #region Method
        /// <summary>
        /// Function to create growth model dome/ basic hex/pan head type fastner head geometry
        /// </summary>
        /// <param name="AnchorPoint">X and Y Coordinates of anchor</param>
        /// <returns>Fastener head geometry</returns>
        public List<Entity> GetDomeAndPanHeadMesh(Point AnchorPoint)
        {
            // Result is a one-item list holding an ellipsoid surface, or null when the height or
            // diameter is not positive or when an error is caught, so callers must handle null.
            try
            {
                // Washer thickness is the default head height.
                double AnchorHeight = WasherThickness;
                List<Entity> GrowthModelMeshList = new();

                // With a nut but no washer, the height becomes half the nut height and the shared
                // WasherOD field is overwritten with WidthAcrossCorners; that change stays for
                // later calls. Example: NutHeight 8, WasherThickness 0 gives AnchorHeight 4.
                if (NutHeight > 0 && WasherThickness == 0)
                {
                    AnchorHeight = NutHeight / 2;
                    WasherOD = WidthAcrossCorners;
                }

                if (AnchorHeight > 0 && WasherOD > 0)
                {
                    // Radii are half the diameter in X and Y and AnchorHeight - 0.1 in Z. Example:
                    // WasherOD 20, AnchorHeight 4 gives radii 10, 10 and 3.9.
                    Surface surface = Surface.CreateEllipsoid(WasherOD / 2, WasherOD / 2, AnchorHeight - 0.1);
                    surface.LineTypeName = "anchors";
                    GrowthModelMeshList.Add(surface);
                    // The lift equals the Z radius, so an ellipsoid centred on the origin ends up
                    // with its lowest point at z = 0 and its dome above.
                    foreach (Entity item in GrowthModelMeshList)
                        item.Translate(AnchorPoint.X, AnchorPoint.Y, AnchorHeight - 0.1);                   
                }
                else
                    GrowthModelMeshList = null;
                return GrowthModelMeshList;
            }
            catch (EyeshotException ex)
            {
                // A failed build marks the 3D render as not rendered, so the rest of the control
                // can see the scene is incomplete.
                is3DRendered = false;
                applicationLogger.ErrorAsync("Eyeshot : Error in function GetDomeAndPanHeadMesh() : ", ex);
                return null;
            }
            catch (Exception ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("CBP - Error in function GetDomeAndPanHeadMesh() : ", ex);
                return null;
            }
        }
        /// <summary>
        /// Generate circularDome anchor type geometry
        /// </summary>
        /// <param name="AnchorPoint">X and Y Coordinates of anchor</param>
        /// <returns>Fastener head geometry</returns>
        public devDept.Eyeshot.Entities.Mesh GetCircualrDomeAnchorMesh(Point AnchorPoint)
        {
            // Starts as null and is returned from the single exit, so invalid dimensions and
            // caught errors both yield null.
            devDept.Eyeshot.Entities.Mesh circularDomeAnchorMesh = null;
            try
            {
                double AnchorHeight = WasherThickness;
                // Uses the same rule as the dome builder: half the nut height when there is no
                // washer, and WasherOD is overwritten with WidthAcrossCorners.
                if (NutHeight > 0 && WasherThickness == 0)
                {
                    AnchorHeight = NutHeight / 2;
                    WasherOD = WidthAcrossCorners;
                }

                if (AnchorHeight > 0 && WasherOD > 0)
                {
                    // The circle is stored in the shared Anchor field, not a local, so each call
                    // replaces it.
                    Anchor = new Circle(Plane.XY, WasherOD / 2);
                    // Extrudes a disc of radius WasherOD / 2 along +Z by AnchorHeight - 0.1,
                    // giving a flat cylinder. Example: WasherOD 20, WasherThickness 3 gives radius
                    // 10 and height 2.9.
                    circularDomeAnchorMesh = new Region(new ICurve[] { Anchor }, Plane.XY, false).ExtrudeAsMesh(AnchorHeight - 0.1, 0.0001, devDept.Eyeshot.Entities.Mesh.natureType.Smooth);
                    // Only X and Y are moved, so the cylinder's base stays at z = 0.
                    circularDomeAnchorMesh.Translate(AnchorPoint.X, AnchorPoint.Y, 0);
                }
            }
            catch (EyeshotException ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("Eyeshot : Error in function GetCircualrDomeAnchorMesh() : ", ex);
            }
            catch (Exception ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("CBP - Error in function GetCircualrDomeAnchorMesh() : ", ex);
            }

            return circularDomeAnchorMesh;
        }

        /// <summary>
        /// Function to create counter sunk type anchor geometry
        /// </summary>
        /// <param name="AnchorPoint">X and Y Coordinates of anchor</param>
        /// <returns></returns>
        public devDept.Eyeshot.Entities.Mesh GetCountersunkHeadMesh(Point AnchorPoint)
        {
            try
            {
                // Starts from AnchorDiameter. For the anchor families listed below, the insert
                // diameter from the first additional-properties entry replaces it, but only when
                // that list exists and is non-empty.
                double _anchorDiameter = AnchorDiameter;

                if (CBPLayoutBO.Instance._rectangularSlabBusinessObject.SelectedAnchor is not null &&
                    (CBPLayoutBO.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 6 ||
                    CBPLayoutBO.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 33 ||
                    CBPLayoutBO.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 29 ||
                    CBPLayoutBO.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 34 ||
                    CBPLayoutBO.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 10 ||
                    CBPLayoutBO.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 12 ||
                    CBPLayoutBO.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 44)
                    )
                {
                    if (CBPLayoutBO.Instance._rectangularSlabBusinessObject.SelectedAnchorSize is not null && CBPLayoutBO.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors is not null
                        && CBPLayoutBO.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors.Count > 0)
                        _anchorDiameter = (double)CBPLayoutBO.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].AnchorDiameterInsert;
                }

                // This builder uses the full nut height, unlike the dome builders, which halve it.
                double AnchorHeight = NutHeight;
                double WidthCorners = WidthAcrossCorners;
                devDept.Eyeshot.Entities.Mesh CounterSunkHeadMesh = null;
                // Without a washer, the wide end of the cone is cut to two thirds of the
                // across-corners width. Example: 18 becomes 12.
                if (NutHeight > 0 && WasherThickness == 0 && WidthAcrossCorners > 0)
                    WidthCorners = WidthAcrossCorners / 1.5;

                // For families 60 and 65 the head height is tied to ScaleFactor and ignores the
                // nut height. Example: ScaleFactor 10 gives height 1.
                if (CBPLayoutBO.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 60 || CBPLayoutBO.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                {
                    AnchorHeight = ScaleFactor * 0.1;
                }
                if (AnchorHeight > 0 && WidthCorners > 0)
                {
                    // The cone has radius _anchorDiameter / 2 at its base and WidthCorners / 2 at
                    // its top, with AnchorHeight in height and 36 segments around.
                    CounterSunkHeadMesh = devDept.Eyeshot.Entities.Mesh.CreateCone(_anchorDiameter / 2, WidthCorners / 2, AnchorHeight, 36, (devDept.Eyeshot.Entities.Mesh.natureType)8, devDept.Eyeshot.Entities.Mesh.edgeStyleType.Sharp);
                    // Moving down by the full height puts the wide top near z = 0, then it is
                    // raised slightly: 0.001 × ScaleFactor for family 65 and 0.03 × ScaleFactor
                    // for all others. Example: height 5, ScaleFactor 10, family not 65 gives a
                    // shift of -5 + 0.3 = -4.7, so the top sits at 0.3.
                    CounterSunkHeadMesh.Translate(AnchorPoint.X, AnchorPoint.Y, -AnchorHeight + (CBPLayoutBO.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 65 ? ScaleFactor * 0.001 : ScaleFactor * 0.03));
                }

                // A non-selectable head is passed over by viewport picking.
                CounterSunkHeadMesh.Selectable = false;
                return CounterSunkHeadMesh;
            }
            catch (EyeshotException ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("Eyeshot : Error in function GetCountersunkHeadMesh() : ", ex);
                return null;
            }
            catch (Exception ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("CBP - Error in function GetCountersunkHeadMesh(): ", ex);
                return null;
            }
        }
        /// <summary>
        /// Function to create slotted type anchor
        /// </summary>
        /// <param name="AnchorPoint">X and Y Coordinates of anchor</param>
        /// <returns>Fastener head geometry</returns>
        public devDept.Eyeshot.Entities.Mesh GetSlottedAnchorMesh(Point AnchorPoint, Plane SlotDirection)
        {
            try
            {
                // Caps the stand-off at Constants.StandOffValue() before it goes into the shaft
                // length.
                double StandOffDist = StandOffDistance <= Constants.StandOffValue() ? StandOffDistance : Constants.StandOffValue();
                // Writes the shared AnchorHeight field, not a local. The length sums stand-off,
                // plate thickness, embedment and plate top. Example: 2 + 1 + 10 + 1 = 14.
                AnchorHeight = StandOffDist + BPThickness + AnchorEmbedmentDepth + BasePlateTop;
                double _anchorDiameter = AnchorDiameter;
                // Uses the same insert-diameter substitution as the countersunk builder, for the
                // same families.
                if (CBPLayoutBO.Instance._rectangularSlabBusinessObject.SelectedAnchor is not null)
                {
                    if (CBPLayoutBO.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 6 ||
                    CBPLayoutBO.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 33 ||
                    CBPLayoutBO.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 29 ||
                    CBPLayoutBO.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 34 ||
                    CBPLayoutBO.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 10 ||
                    CBPLayoutBO.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 12 ||
                    CBPLayoutBO.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 44)
                    {
                        if (CBPLayoutBO.Instance._rectangularSlabBusinessObject.SelectedAnchorSize is not null && CBPLayoutBO.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors is not null
                            && CBPLayoutBO.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors.Count > 0)
                            _anchorDiameter = (double)CBPLayoutBO.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].AnchorDiameterInsert;
                    }


                }
                // The slot outline lies on SlotDirection and is sized from _anchorDiameter and
                // half of it. The region is then extruded by -AnchorHeight, so the shaft runs
                // downward from its start height.
                CompositeCurve CompositeSlot = CompositeCurve.CreateSlot(SlotDirection, _anchorDiameter, _anchorDiameter / 2, true);
                //Slot
                devDept.Eyeshot.Entities.Mesh AnchorMeshSlot = new Region(new ICurve[] { CompositeSlot }, Plane.XY, false).ExtrudeAsMesh(-AnchorHeight, 0.0001, devDept.Eyeshot.Entities.Mesh.natureType.Smooth);

                // Only group-1 anchors under the ThinEdge or TopFlush preset get a start height
                // other than BasePlateTop.
                if (CBPLayoutBO.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId == 1)
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.ThinEdge || Globals.Default.SelectedDesignPreset == DesignPresets.TopFlush)
                    {
                        // Probes 0.2 × ScaleFactor below the XY plane at the anchor's X and Y to
                        // test whether the anchor passes through an existing base plate.
                        if (BPMesh != null && BPMesh.IsPointInside(new Point(AnchorPoint.X, AnchorPoint.Y, -0.2 * ScaleFactor)) && !NoBP)
                        {
                            // Inside the plate, the shaft starts above the plate top by the nut
                            // plus washer height; outside, it starts at the nut plus washer height
                            // alone. Example: BasePlateTop 5, NutHeight 3, WasherThickness 1 gives
                            // 9 or 4.
                            AnchorMeshSlot.Translate(AnchorPoint.X, AnchorPoint.Y, BasePlateTop + NutHeight + WasherThickness);
                        }
                        else
                            AnchorMeshSlot.Translate(AnchorPoint.X, AnchorPoint.Y, NutHeight + WasherThickness);
                    }
                    else
                        AnchorMeshSlot.Translate(AnchorPoint.X, AnchorPoint.Y, BasePlateTop);
                }
                else
                    AnchorMeshSlot.Translate(AnchorPoint.X, AnchorPoint.Y, BasePlateTop);

                // Non-selectable, so clicks pass through the shaft in the viewport.
                AnchorMeshSlot.Selectable = false;

                return AnchorMeshSlot;
            }
            catch (EyeshotException ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("Eyeshot : Error in function GetSlottedAnchorMesh() : ", ex);
                return null;
            }
            catch (Exception ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("CBP - Error in GetSlottedAnchorMesh(): ", ex);
                return null;
            }
        }

        /// <summary>
        /// Function to Check Whether Loaded moment and Shear changed
        /// </summary>
        private bool IsMomentForceAxisValueChanged()
        {
            // Returns true only when the selected text or label names one of the six straight or
            // twisted arrow constants; a caught error gives false.
            try
            {
                // A Text entity wins only while it is actually selected; otherwise the WPF label
                // is checked through its Uid.
                if (SelectedText != null && SelectedText.Selected)
                {
                    if (SelectedText.LineTypeName.Contains(Constants.XStraightArrow) || SelectedText.LineTypeName.Contains(Constants.YStraightArrow) || SelectedText.LineTypeName.Contains(Constants.ZStraightArrow) || SelectedText.LineTypeName.Contains(Constants.XTwsitedArrow) || SelectedText.LineTypeName.Contains(Constants.YTwsitedArrow) || SelectedText.LineTypeName.Contains(Constants.ZTwsitedArrow))
                        return true;
                    return false;
                }
                else if (SelectedLabel != null)
                {
                    if (SelectedLabel.Uid.Contains(Constants.XStraightArrow) || SelectedLabel.Uid.Contains(Constants.YStraightArrow) || SelectedLabel.Uid.Contains(Constants.ZStraightArrow) || SelectedLabel.Uid.Contains(Constants.XTwsitedArrow) || SelectedLabel.Uid.Contains(Constants.YTwsitedArrow) || SelectedLabel.Uid.Contains(Constants.ZTwsitedArrow))
                        return true;
                    return false;
                }
                else
                    return false;
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : Error in function IsMomentForceAxisValueChanged() : ", ex);
                return false;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in IsMomentForceAxisValueChanged(): ", ex);
                return false;
            }
        }

        /// <summary>
        /// Function to Display X Y and Z label indicator
        /// </summary>
        private void DisplayAxisLabels()
        {
            try
            {
                // Old labels and markers are removed from the viewport and the list first, so
                // repeated calls do not stack duplicates.
                RemoveEntityFromViewport(XPlusText);
                RemoveEntityFromViewport(YPlusText);
                RemoveEntityFromViewport(ZPlusText);
                RemoveEntityFromViewport(VirtualXPlus);
                RemoveEntityFromViewport(VirtualXMinus);
                RemoveEntityFromViewport(VirtualYPlus);
                RemoveEntityFromViewport(VirtualYMinus);
                RemoveEntityFromViewport(VirtualZPlus);
                // Axis labels match by exact line type name, while the five markers match any name
                // containing "VirtualLabel".
                AxisForceMomentEntityList.RemoveAll(x => x.LineTypeName.Equals(Constants.Const_AxisLabel));
                AxisForceMomentEntityList.RemoveAll(x => x.LineTypeName.Contains("VirtualLabel"));

                // The X label sits 9 × ScaleFactor beyond XMaxDistance and is then shifted by
                // CalculatedOrigin. Billboard keeps it facing the camera. Example: XMaxDistance 50
                // and ScaleFactor 2 give x = 68 before the shift.
                XPlusText = new Text(Plane.XY, new Point(XMaxDistance + 9 * ScaleFactor, 0, 0), "X", DimensionFontSize) { LineTypeName = Constants.Const_AxisLabel, Billboard = true, Selectable = false };
                XPlusText.Translate(CalculatedOrigin.X, CalculatedOrigin.Y, 0);
                AddEntityToViewport(XPlusText, textColor: PelratecBlackColor, displayMode: 0);
                AxisForceMomentEntityList.Add(XPlusText);

                // The Y label uses a 10 × ScaleFactor margin past YMaxDistance.
                YPlusText = new Text(Plane.XY, new Point(0, YMaxDistance + 10 * ScaleFactor, 0), "Y", DimensionFontSize) { LineTypeName = Constants.Const_AxisLabel, Billboard = true, Selectable = false };
                YPlusText.Translate(CalculatedOrigin.X, CalculatedOrigin.Y, 0);
                AddEntityToViewport(YPlusText, textColor: PelratecBlackColor, displayMode: 0);
                AxisForceMomentEntityList.Add(YPlusText);

                // The Z label height is the profile eccentricity's Z plus 8.5 × ScaleFactor, not a
                // max distance.
                ZPlusText = new Text(Plane.XY, new Point(0, 0, ProfileEccentricity.Z + 8.5 * ScaleFactor), "Z", DimensionFontSize) { LineTypeName = Constants.Const_AxisLabel, Billboard = true, Selectable = false };
                ZPlusText.Translate(CalculatedOrigin.X, CalculatedOrigin.Y, 0);
                AddEntityToViewport(ZPlusText, textColor: PelratecBlackColor, displayMode: 0);
                AxisForceMomentEntityList.Add(ZPlusText);

                // Each marker is a transparent "." at the outer X, Y and Z extents, without the
                // CalculatedOrigin shift. Only one coordinate of each shared point is set, so its
                // other coordinates keep earlier values.
                VirtualPointXPlus.X = XMaxDistance + DimensionCorrectionFactor2;
                VirtualXPlus = new Text(Plane.XY, VirtualPointXPlus, ".", 0.75) { LineTypeName = "VirtualLabelXPlus", Billboard = true, Selectable = false };
                AddEntityToViewport(VirtualXPlus, textColor: Color.Transparent, displayMode: 0);
                AxisForceMomentEntityList.Add(VirtualXPlus);

                // The X minus marker mirrors the plus marker across the Y axis, using the same
                // DimensionCorrectionFactor2 margin.
                VirtualPointXMinus.X = -(XMaxDistance + DimensionCorrectionFactor2);
                VirtualXMinus = new Text(Plane.XY, VirtualPointXMinus, ".", 0.75) { LineTypeName = "VirtualLabelXMinus", Billboard = true, Selectable = false };
                AddEntityToViewport(VirtualXMinus, textColor: Color.Transparent, displayMode: 0);
                AxisForceMomentEntityList.Add(VirtualXMinus);

                // The Y markers use a 3 × ScaleFactor margin instead of DimensionCorrectionFactor2
                // and lie on the YX plane.
                VirtualPointYPlus.Y = YMaxDistance + 3 * ScaleFactor;
                VirtualYPlus = new Text(Plane.YX, VirtualPointYPlus, ".", 0.75) { LineTypeName = "VirtualLabelYPlus", Billboard = true, Selectable = false };
                AddEntityToViewport(VirtualYPlus, textColor: Color.Transparent, displayMode: 0);
                AxisForceMomentEntityList.Add(VirtualYPlus);

                VirtualPointYMinus.Y = -(YMaxDistance + 3 * ScaleFactor);
                VirtualYMinus = new Text(Plane.YX, VirtualPointYMinus, ".", 0.75) { LineTypeName = "VirtualLabelYMinus", Billboard = true, Selectable = false };
                AddEntityToViewport(VirtualYMinus, textColor: Color.Transparent, displayMode: 0);
                AxisForceMomentEntityList.Add(VirtualYMinus);

                // The Z marker sits at a fixed height of 10, not scaled by ScaleFactor.
                VirtualPointZPlus.Z = 10;
                VirtualZPlus = new Text(Plane.XZ, VirtualPointZPlus, ".", 0.75) { LineTypeName = "VirtualLabelZPlus", Billboard = true, Selectable = false };
                AddEntityToViewport(VirtualZPlus, textColor: Color.Transparent, displayMode: 0);
                AxisForceMomentEntityList.Add(VirtualZPlus);
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : Error in function DisplayAxisLabels() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function DisplayAxisLabels(): ", ex);
            }
        }

        /// <summary>
        /// Function to Draw Straight and Twisted Arrow
        /// </summary>
        public void DrawAxisEntities()
        {
            try
            {
                // Clearing first leaves the list holding only the entities of this pass.
                AxisForceMomentEntityList.Clear();

                // Must run before DisplayAxisLabels, which places labels from XMaxDistance and
                // YMaxDistance.
                CalculateMinMaxPointofXY();

                // Axis lines come first, then one straight force arrow and one twisted moment
                // arrow per axis, then the labels.
                DrawXYZAxisLines();
                //Straight Arrow
                DrawStraightArrow(Vector3D.AxisX, ForceXAxisValue);
                // Each arrow takes its axis direction and the matching force value.
                DrawStraightArrow(Vector3D.AxisY, ForceYAxisValue);
                DrawStraightArrow(Vector3D.AxisZ, ForceZAxisValue);
                //Twisted Arrow
                DrawTwistedArrow(Vector3D.AxisX, MomentXAxisValue);
                // Twisted arrows take the moment values in the same axis order.
                DrawTwistedArrow(Vector3D.AxisY, MomentYAxisValue);
                DrawTwistedArrow(Vector3D.AxisZ, MomentZAxisValue);

                // Labels are placed last, from the distances computed above.
                DisplayAxisLabels();
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : Error in function DrawAxisEntities() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function DrawAxisEntities(): ", ex);
            }
        }

        /// <summary>
        /// This function is used to find out the min max of X and Y
        /// </summary>
        private void CalculateMinMaxPointofXY()
        {
            // Takes the larger of the BP and BM maximum as a base; a tie picks BM. An eccentricity
            // beyond the base replaces it; otherwise the eccentricity is subtracted, and positive
            // and negative values use the same formula. Example: BP 100 and BM 80 with
            // eccentricity 20 give 80, -20 gives 120, and 150 gives 150.
            try
            {
                // this block decides Between mintOrMax distance
                // if left condition is true, then bp is used to calculate either max or min distance
                // if right condition is true, then bm is used to calculate either max or min distance
                if (BPXMaxDistance > BMXMaxDistance)
                {
                    if (ProfileEccentricity.X > BPXMaxDistance)
                        XMaxDistance = ProfileEccentricity.X;
                    else if (ProfileEccentricity.X > 0)
                        XMaxDistance = BPXMaxDistance - ProfileEccentricity.X;
                    else if (ProfileEccentricity.X < 0)
                        XMaxDistance = BPXMaxDistance - ProfileEccentricity.X;
                    else
                        XMaxDistance = BPXMaxDistance;
                }
                else
                {
                    if (ProfileEccentricity.X > BMXMaxDistance)
                        XMaxDistance = ProfileEccentricity.X;
                    else if (ProfileEccentricity.X > 0)
                        XMaxDistance = BMXMaxDistance - ProfileEccentricity.X;
                    else if (ProfileEccentricity.X < 0)
                        XMaxDistance = BMXMaxDistance - ProfileEccentricity.X;
                    else
                        XMaxDistance = BMXMaxDistance;
                }

                // Y follows the X rule. Example: BP 60, BM 70 and eccentricity -10 pick BM and
                // give 80.
                if (BPYMaxDistance > BMYMaxDistance)
                {
                    if (ProfileEccentricity.Y > BPYMaxDistance)
                        YMaxDistance = ProfileEccentricity.Y;
                    else if (ProfileEccentricity.Y > 0)
                        YMaxDistance = BPYMaxDistance - ProfileEccentricity.Y;
                    else if (ProfileEccentricity.Y < 0)
                        YMaxDistance = BPYMaxDistance - ProfileEccentricity.Y;
                    else
                        YMaxDistance = BPYMaxDistance;
                }
                else
                {
                    if (ProfileEccentricity.Y > BMYMaxDistance)
                        YMaxDistance = ProfileEccentricity.Y;
                    else if (ProfileEccentricity.Y > 0)
                        YMaxDistance = BMYMaxDistance - ProfileEccentricity.Y;
                    else if (ProfileEccentricity.Y < 0)
                        YMaxDistance = BMYMaxDistance - ProfileEccentricity.Y;
                    else
                        YMaxDistance = BMYMaxDistance;
                }
            }
            catch (EyeshotException ex)
            {
                // On failure the distances keep their previous values, and labels are still placed
                // from them.
                applicationLogger.ErrorAsync("Eyeshot : Error in function CalculateMinMaxPointofXY() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function CalculateMinMaxPointofXY(): ", ex);
            }
        }
        #endregion
    }
}
