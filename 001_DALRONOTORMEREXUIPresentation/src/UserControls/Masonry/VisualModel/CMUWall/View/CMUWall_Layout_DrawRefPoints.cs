/*
 * Draws a curved "twisted" arrow with a text label in the CMU wall 3D viewport to show the moment
 * about one chosen axis. DrawTwistedArrow first works out label coordinates from the fixture
 * location, masonry structure, fixture type, layout pattern and edge distances held in
 * _valuesTo3D, MasonryCMUWall.Instance and the class's own fields. It then picks the plane, axes,
 * name and moment value for the X, Y or Z case. It removes any earlier arrow mesh and label with
 * that name, builds a mesh from a revolved circle merged with a cone, and adds it to the viewport
 * and to AxisForceMomentEntityList. Finally it adds the label and invalidates the viewport; errors
 * are logged and clear is3DRendered.
 */
#region ***************	Namespaces	 *******************
using Microsoft.Extensions.DependencyInjection;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
#endregion
namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    public partial class CMUWall_Layout
    {
        /// <summary>
        /// The axis argument is compared by equality with Vector3D.AxisX and Vector3D.AxisY, and
        /// any other vector falls into the Z case. The moment that is displayed and tested is read
        /// inside the matching branch from MomentXAxisValue, MomentYAxisValue or MomentZAxisValue.
        /// </summary>
        public void DrawTwistedArrow(devDept.Geometry.Vector3D axis, double ForceValue)
        {
            try
            {
                // All arrow sizes scale with ScaleFactor. With ScaleFactor 10 the arc radius is
                // 12, the tube radius 1.2, the cone base radius 2.4, the cone height 4.8, and h
                // below is 6.
                double ArrowCurveRadius = ScaleFactor * 1.2;
                double ArrowHeadRadius = ScaleFactor * .12;
                double ArrowCylinderRadius = ArrowHeadRadius * 2;
                double ArrowConeHeight = ArrowHeadRadius * 4;
                double Tolerance = 0.001;
                // The tube sweeps 270 of 360 degrees, so the arc is left open by a quarter turn.
                double AngleInRadians = devDept.Geometry.Utility.DegToRad(270);
                // This is the cone spin for the X and Y arrows; the Z branch replaces it with +272
                // degrees. Angle2 is the half-turn applied when the moment is zero or positive.
                double Angle = devDept.Geometry.Utility.DegToRad(-272);
                double Angle2 = devDept.Geometry.Utility.DegToRad(180);
                // The same value is passed to both RevolveAsMesh and CreateCone.
                int maxDistanceFromCenterToCenterOfTwoObjects = 200;
                devDept.Geometry.Plane plane = null;
                devDept.Geometry.Vector3D xAxis = null;
                devDept.Geometry.Vector3D spinAxis = null;
                devDept.Geometry.Vector3D rotationAxisVector = null;
                devDept.Geometry.Point3D origin = null;
                devDept.Geometry.Point3D position = null;
                string ObjectName = string.Empty;
                List<devDept.Geometry.Point3D> points = new List<devDept.Geometry.Point3D>();
                devDept.Eyeshot.Control.Labels.LeaderAndText axisLabel = null;
                double h = ArrowConeHeight + ArrowHeadRadius;
                // Every path below assigns LabelX before it is used. LabelY becomes the Z
                // coordinate and labelZ the Y coordinate of the arrow origin, so these names are
                // swapped relative to the model axes. Every fixture-location branch overwrites
                // both initial values.
                double LabelX;
                double LabelY = ProfileEccentricity.Z;

                double labelZ = ProfileEccentricity.Y;
                double anchorSpacing = 0;
                // anchorSpacing is non-zero only for custom anchor layouts and grows with the
                // column count. With nXSpacing 100, four or more columns give 150, three give 100,
                // two give 50 and one gives 0. It later shifts LabelX sideways for fixture type 2.
                if (IsCustomAnchorLayout)
                {
                    if (MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols > 3)
                    {
                        anchorSpacing = ((MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing / 2) + MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing);
                    }
                    else if (MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols > 2)
                    {
                        anchorSpacing = (MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing);
                    }
                    else if (MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols > 1)
                    {
                        anchorSpacing = ((MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing) / 2);
                    }
                    else
                    {
                        anchorSpacing = 0;
                    }
                }
                // anchorPitch is used only in the fixture-type-2 labelZ branches below, where it
                // moves the label one anchor spacing beyond the edge distance.
                double anchorPitch = GetAnchorSpacing();
                // Label Y position
                if (_valuesTo3D.SelectedFixtureLocation.Value == 2)
                {
                    // Fixture location 2 puts the label above the wall: the top of wallRef plus
                    // the base plate thickness, or wallHeight plus the base plate thickness when
                    // wallRef is null.
                    LabelY = wallRef != null ? wallRef.BoxMax.Z + BPThickness : wallHeight + BPThickness;
                    // Y arrows sit 6.4 ScaleFactor beyond the far side of the block width; other
                    // axes default to the middle of the block width.
                    labelZ = devDept.Geometry.Vector3D.AxisY == axis ? ProfileEccentricity.Y + BlockW + (6.4 * ScaleFactor) : (ProfileEccentricity.Y + ((BlockW / 2)));
                    if (_valuesTo3D.SelectedFixtureType.Value == 2)
                    {
                        // This branch runs when the base plate has moved, when the plus edge is in
                        // use, or when the plus and minus edge distances differ. Otherwise labelZ
                        // keeps the mid-width value set above.
                        if (IsBasePlateMove || (!Isedgecyplus && EdgeCyPlusValue != EdgeCyMinusValue) || Isedgecyplus)
                        {
                            // Because && binds tighter than ||, layout pattern 1 enters this
                            // branch whatever AnchorRotation is. The rotation test (0, 180 or 360)
                            // gates only patterns 2 and 3 and the one-row, two-column custom
                            // layout.
                            if (_valuesTo3D.SelectedLayoutPattern.Value == 1 ||
                                (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.Value == 2 ||
                                MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.Value == 3 ||
                                (IsCustomAnchorLayout &&
                                MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfRows == 1 &&
                                MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols == 2))
                                && (_valuesTo3D.AnchorRotation == 0 || _valuesTo3D.AnchorRotation == 180 || _valuesTo3D.AnchorRotation == 360))
                            {
                                // Non-Y arrows sit at the edge distance measured in from a face.
                                // With ProfileEccentricity.Y 0, BlockW 200 and EdgeCyPlusValue 50,
                                // the plus side gives 150; the minus side gives EdgeCyMinusValue.
                                // Y arrows add the edge distance on top of the 6.4 ScaleFactor
                                // offset.
                                labelZ = devDept.Geometry.Vector3D.AxisY == axis ? ProfileEccentricity.Y + BlockW + (6.4 * ScaleFactor) + ((Isedgecyplus) ? EdgeCyPlusValue : EdgeCyMinusValue)
                                                                                            : Isedgecyplus ? (ProfileEccentricity.Y + BlockW) - EdgeCyPlusValue
                                                                                                           : (ProfileEccentricity.Y) + EdgeCyMinusValue;
                            }
                            else
                            {
                                // This follows the same rule, but non-Y arrows move a further
                                // anchorPitch inward. With the numbers above and anchorPitch 100,
                                // the plus side gives 200 - 150 = 50.
                                labelZ = devDept.Geometry.Vector3D.AxisY == axis ? ProfileEccentricity.Y + BlockW + (6.4 * ScaleFactor) + ((Isedgecyplus) ? EdgeCyPlusValue : EdgeCyMinusValue)
                                                                                            : Isedgecyplus ? (ProfileEccentricity.Y + BlockW) - (anchorPitch + EdgeCyPlusValue)
                                                                                                           : (ProfileEccentricity.Y + anchorPitch + EdgeCyMinusValue);
                            }
                        }
                    }
                    if (_valuesTo3D.SelectedFixtureType.Value == 1)
                    {
                        // For fixture type 1, only a moved base plate changes labelZ. Non-Y arrows
                        // then take BlockW less the plus edge distance, or the minus edge
                        // distance, without adding ProfileEccentricity.Y.
                        if (IsBasePlateMove)
                        {
                            labelZ = devDept.Geometry.Vector3D.AxisY == axis ? ProfileEccentricity.Y + BlockW + 6.4 * ScaleFactor :
                            (IsBasePlateMove ? (Isedgecyplus ? (BlockW - EdgeCyPlusValue) : EdgeCyMinusValue) : ProfileEccentricity.Y + BlockW / 2);
                        }
                    }

                    //Label X position
                    if (_valuesTo3D.SelectedMasonryStructure.Value == 3)
                    {
                        // Structure 3 puts the X arrow 5 ScaleFactor past the wall's maximum X.
                        // Other arrows go on the negative side at the plus edge distance, or at a
                        // fixed 8 ScaleFactor when that edge is infinite. Fixture type 2 moves
                        // them a further half AnchorXSpacing outward and adds
                        // ProfileEccentricity.X for a finite edge.
                        LabelX = devDept.Geometry.Vector3D.AxisX == axis ? (wallRef.BoxMax.X + (5 * ScaleFactor) + ProfileEccentricity.X) :
                                (_valuesTo3D.SelectedFixtureType.Value == 1 ? (IsEdgeCxPlusInfinity ? -(8 * ScaleFactor) : -EdgeCxPlusValue)
                                                                        : IsEdgeCxPlusInfinity ? -(8 * ScaleFactor) - AnchorXSpacing / 2 : ProfileEccentricity.X - EdgeCxPlusValue - AnchorXSpacing / 2);
                        // Layout pattern 1 with fixture type 2 drops the half-spacing shift.
                        if (_valuesTo3D.SelectedLayoutPattern.Value == 1 && _valuesTo3D.SelectedFixtureType.Value == 2)
                        {
                            LabelX = devDept.Geometry.Vector3D.AxisX == axis ? (wallRef.BoxMax.X + (5 * ScaleFactor) + ProfileEccentricity.X) :
                                      IsEdgeCxPlusInfinity ? -(8 * ScaleFactor) : ProfileEccentricity.X - EdgeCxPlusValue;
                        }
                        // This check comes after the pattern-1 override, so for a custom layout
                        // the anchorSpacing shift wins when both apply.
                        if (IsCustomAnchorLayout && _valuesTo3D.SelectedFixtureType.Value == 2)
                        {
                            LabelX = devDept.Geometry.Vector3D.AxisX == axis ? (wallRef.BoxMax.X + (5 * ScaleFactor) + ProfileEccentricity.X) :
                                     (IsEdgeCxPlusInfinity ? -(8 * ScaleFactor) - anchorSpacing : (ProfileEccentricity.X - EdgeCxPlusValue - anchorSpacing));
                        }
                    }
                    else if (_valuesTo3D.SelectedMasonryStructure.Value == 2)
                    {
                        // Structure 2 mirrors structure 3 on the positive side, using the minus
                        // edge distance and a 3 ScaleFactor gap for the X arrow.
                        LabelX = devDept.Geometry.Vector3D.AxisX == axis ? (wallRef.BoxMax.X + (3 * ScaleFactor) + ProfileEccentricity.X) :
                        (_valuesTo3D.SelectedFixtureType.Value == 1 ? (IsEdgeCxMinusInfinity ? 8 * ScaleFactor : EdgeCxMinusValue)
                                                                    : IsEdgeCxMinusInfinity ? 8 * ScaleFactor + AnchorXSpacing / 2 : ProfileEccentricity.X + EdgeCxMinusValue + AnchorXSpacing / 2);
                        if (_valuesTo3D.SelectedLayoutPattern.Value == 1 && _valuesTo3D.SelectedFixtureType.Value == 2)
                        {
                            LabelX = devDept.Geometry.Vector3D.AxisX == axis ? (wallRef.BoxMax.X + (3 * ScaleFactor) + ProfileEccentricity.X) :
                                        IsEdgeCxMinusInfinity ? 8 * ScaleFactor : ProfileEccentricity.X + EdgeCxMinusValue;
                        }
                        if (IsCustomAnchorLayout && _valuesTo3D.SelectedFixtureType.Value == 2)
                        {
                            LabelX = devDept.Geometry.Vector3D.AxisX == axis ? (wallRef.BoxMax.X + (3 * ScaleFactor) + ProfileEccentricity.X) :
                                    (IsEdgeCxMinusInfinity ?  8 * ScaleFactor + anchorSpacing : ProfileEccentricity.X + EdgeCxMinusValue + anchorSpacing);
                        }
                    }
                    else
                    {
                        // Any other structure puts non-X labels at ProfileEccentricity.X.
                        LabelX = devDept.Geometry.Vector3D.AxisX == axis ? (wallRef.BoxMax.X + (3 * ScaleFactor) + ProfileEccentricity.X) : ProfileEccentricity.X;
                    }
                }
                else if (_valuesTo3D.SelectedFixtureLocation.Value == 1)
                {
                    // Fixture location 1 uses the same LabelX rules as location 2; only the height
                    // and depth differ.
                    if (_valuesTo3D.SelectedMasonryStructure.Value == 3)
                    {
                        LabelX = devDept.Geometry.Vector3D.AxisX == axis ? (wallRef.BoxMax.X + (5 * ScaleFactor) + ProfileEccentricity.X) :
                                    (_valuesTo3D.SelectedFixtureType.Value == 1 ? (IsEdgeCxPlusInfinity ? -(8 * ScaleFactor) : -EdgeCxPlusValue)
                                                                            : IsEdgeCxPlusInfinity ? -(8 * ScaleFactor) - AnchorXSpacing / 2 : ProfileEccentricity.X - EdgeCxPlusValue - AnchorXSpacing / 2);
                        if (_valuesTo3D.SelectedLayoutPattern.Value == 1 && _valuesTo3D.SelectedFixtureType.Value == 2)
                        {
                            LabelX = devDept.Geometry.Vector3D.AxisX == axis ? (wallRef.BoxMax.X + (5 * ScaleFactor) + ProfileEccentricity.X) :
                                        IsEdgeCxPlusInfinity ? -(8 * ScaleFactor) : ProfileEccentricity.X - EdgeCxPlusValue;
                        }
                        if (IsCustomAnchorLayout && _valuesTo3D.SelectedFixtureType.Value == 2)
                        {
                            LabelX = devDept.Geometry.Vector3D.AxisX == axis ? (wallRef.BoxMax.X + (5 * ScaleFactor) + ProfileEccentricity.X) :
                                     (IsEdgeCxPlusInfinity ? -(8 * ScaleFactor) - anchorSpacing : (ProfileEccentricity.X - EdgeCxPlusValue - anchorSpacing));
                        }
                    }
                    else if (_valuesTo3D.SelectedMasonryStructure.Value == 2)
                    {
                        LabelX = devDept.Geometry.Vector3D.AxisX == axis ? (wallRef.BoxMax.X + (3 * ScaleFactor) + ProfileEccentricity.X) :
                                    (_valuesTo3D.SelectedFixtureType.Value == 1 ? (IsEdgeCxMinusInfinity ? 8 * ScaleFactor : EdgeCxMinusValue) :
                                                                                 IsEdgeCxMinusInfinity ? 8 * ScaleFactor + AnchorXSpacing / 2 : ProfileEccentricity.X + EdgeCxMinusValue + AnchorXSpacing / 2);
                        if (_valuesTo3D.SelectedLayoutPattern.Value == 1 && _valuesTo3D.SelectedFixtureType.Value == 2)
                        {
                            LabelX = devDept.Geometry.Vector3D.AxisX == axis ? (wallRef.BoxMax.X + (3 * ScaleFactor) + ProfileEccentricity.X) :
                                     IsEdgeCxMinusInfinity ? 8 * ScaleFactor : ProfileEccentricity.X + EdgeCxMinusValue;
                        }
                        if (IsCustomAnchorLayout && _valuesTo3D.SelectedFixtureType.Value == 2)
                        {
                            LabelX = devDept.Geometry.Vector3D.AxisX == axis ? (wallRef.BoxMax.X + (3 * ScaleFactor) + ProfileEccentricity.X) :
                                     (IsEdgeCxMinusInfinity ? (anchorSpacing) + 8 * ScaleFactor : ProfileEccentricity.X + EdgeCxMinusValue + (anchorSpacing));
                        }
                    }
                    else
                    {
                        LabelX = devDept.Geometry.Vector3D.AxisX == axis ? (wallRef.BoxMax.X + (3 * ScaleFactor) + ProfileEccentricity.X) : ProfileEccentricity.X;
                    }
                    // For fixture type 1 the height is the minus edge distance less EdgeYLevy, or
                    // 0 for an infinite minus edge.
                    double minusYValue = _valuesTo3D.SelectedFixtureType.Value == 1 ? (IsEdgeCyMinusInfinity ? 0 : EdgeCyMinusValue - EdgeYLevy) : 0.0d;
                    // When wallRef is null, the block bottom is taken as -(EdgeYLevy + BlockH /
                    // 2).
                    double blockMinZ = wallRef?.BoxMin.Z ?? (-(EdgeYLevy + BlockH / 2));
                    // For fixture type 2 the height is the block bottom plus the minus edge
                    // distance plus half the anchor pattern height. For example, blockMinZ -100,
                    // EdgeCyMinusValue 40 and a half height of 25 give -35; an infinite minus edge
                    // gives 0.
                    double anchorY = _valuesTo3D.SelectedFixtureType.Value == 2 ? (IsEdgeCyMinusInfinity ? 0 : (blockMinZ + EdgeCyMinusValue) + GetAnchorPatternHalfHeightZ(SelectedAnchorPatternName)) : 0.0d;
                    double yValue = _valuesTo3D.SelectedFixtureType.Value == 2 ? anchorY : minusYValue;
                    // Z arrows go on top of the wall plus the base plate thickness, adding
                    // ProfileEccentricity.Y only when it is zero or positive; without wallRef they
                    // use wallHeight instead. Other arrows use ProfileEccentricity.Y plus the
                    // height above, less the bed joint offset.
                    LabelY = devDept.Geometry.Vector3D.AxisZ == axis ? wallRef != null ?
                              (ProfileEccentricity.Y < 0) ? (wallRef.BoxMax.Z + BPThickness) :
                              (wallRef.BoxMax.Z + BPThickness + ProfileEccentricity.Y) : wallHeight + BPThickness : ProfileEccentricity.Y + yValue - GetBedJointVerticalOffset();


                    // Y arrows take minus (ProfileEccentricity.Z + 6.4 ScaleFactor); other arrows
                    // take minus BPThickness.
                    labelZ = devDept.Geometry.Vector3D.AxisY == axis ? -(ProfileEccentricity.Z + (6.4 * ScaleFactor)) : -BPThickness;
                }
                else //for Blockout
                {
                    // This branch mirrors location 2's labelZ rules, but it measures across
                    // ProfileEccentricity.X with the Cx edge distances and a 7.4 ScaleFactor
                    // offset.
                    labelZ = devDept.Geometry.Vector3D.AxisY == axis ? (ProfileEccentricity.X + BlockW + (7.4 * ScaleFactor)) : (ProfileEccentricity.X + BlockW / 2);
                    if (_valuesTo3D.SelectedFixtureType.Value == 2)
                    {
                        if (IsBasePlateMove || (!Isedgecyplus && EdgeCxPlusValue != EdgeCxMinusValue) || Isedgecyplus)
                        {
                            // Unlike location 2, only layout pattern 1 skips the anchorPitch shift
                            // here, and no rotation test applies.
                            if (_valuesTo3D.SelectedLayoutPattern.Value == 1)
                            {
                                labelZ = devDept.Geometry.Vector3D.AxisY == axis ? ProfileEccentricity.X + BlockW + (7.4 * ScaleFactor) + ((Isedgecyplus) ? EdgeCxPlusValue : EdgeCxMinusValue)
                                                                                            : Isedgecyplus ? (ProfileEccentricity.X + BlockW) - EdgeCxPlusValue
                                                                                                           : (ProfileEccentricity.X) + EdgeCxMinusValue;
                            }
                            else
                            {
                                labelZ = devDept.Geometry.Vector3D.AxisY == axis ? ProfileEccentricity.X + BlockW + (7.4 * ScaleFactor) + ((Isedgecyplus) ? EdgeCxPlusValue : EdgeCxMinusValue)
                                                                                            : Isedgecyplus ? (ProfileEccentricity.X + BlockW) - (anchorPitch + EdgeCxPlusValue)
                                                                                                           : (ProfileEccentricity.X + anchorPitch + EdgeCxMinusValue);
                            }
                        }
                    }
                    if (_valuesTo3D.SelectedFixtureType.Value == 1)
                    {
                        if (IsBasePlateMove)
                        {
                            labelZ = devDept.Geometry.Vector3D.AxisY == axis ? ProfileEccentricity.X + BlockW + 7.4 * ScaleFactor :
                            (IsBasePlateMove ? (Isedgecyplus ? (BlockW - EdgeCxPlusValue) : EdgeCxMinusValue) : ProfileEccentricity.Y + BlockW / 2);
                        }
                    }
                    //Label Y position
                    double minusYValue = _valuesTo3D.SelectedFixtureType.Value == 1 ? (IsEdgeCyMinusInfinity ? 0 : EdgeCyMinusValue - EdgeYLevy) : 0.0d;
                    double blockMinZ = wallRef?.BoxMin.Z ?? (-(EdgeYLevy + BlockH / 2));
                    double anchorY = _valuesTo3D.SelectedFixtureType.Value == 2 ? (IsEdgeCyMinusInfinity ? 0 : (blockMinZ + EdgeCyMinusValue) + GetAnchorPatternHalfHeightZ(SelectedAnchorPatternName)) : 0.0d;
                    double yValue = _valuesTo3D.SelectedFixtureType.Value == 2 ? anchorY : minusYValue;
                    // The label height follows the same rules as fixture location 1. For non-X
                    // arrows, LabelX is then placed beside the wall's maximum X, or halfway
                    // between BMXMinDistance and BMXMaxDistance when wallRef is null (100 and 300
                    // give 200).
                    LabelY = devDept.Geometry.Vector3D.AxisZ == axis ? wallRef != null ?
                              (ProfileEccentricity.Y < 0) ? (wallRef.BoxMax.Z + BPThickness) :
                              (wallRef.BoxMax.Z + BPThickness + ProfileEccentricity.Y) : wallHeight + BPThickness : ProfileEccentricity.Y + yValue - GetBedJointVerticalOffset();


                    //Label X position
                    LabelX = devDept.Geometry.Vector3D.AxisX == axis ? ((wallRef.BoxMax.X) + (7 * ScaleFactor)) : (wallRef != null ? ((_valuesTo3D.SelectedFixtureType.Value == 1) ? (wallRef.BoxMax.X) + DimensionCorrectionFactor :
                    (wallRef.BoxMax.X) + _valuesTo3D.FixtureThickness + ProfileThickness) : (BMXMaxDistance / 2 + (BMXMinDistance / 2)));

                }
                // Each axis branch first drops its old label, then sets the circle's plane, the
                // revolve axis, the flip axis, the cone spin axis, the origin, the revolve centre,
                // the entity name, the moment value and a new label.
                if (devDept.Geometry.Vector3D.AxisX == axis)
                {
                    // Only LeaderAndText labels whose Uid is "Label" plus this arrow's name are
                    // removed, so the labels of the other two arrows stay.
                    if (ViewportLayout_CMUWall.ActiveViewport.Labels != null && ViewportLayout_CMUWall.ActiveViewport.Labels.Count > 0)
                    {
                        for (int i = 0; i < ViewportLayout_CMUWall.ActiveViewport.Labels.Count; i++)
                        {
                            if (ViewportLayout_CMUWall.ActiveViewport.Labels[i] is devDept.Eyeshot.Control.Labels.LeaderAndText)
                            {
                                if (ViewportLayout_CMUWall.ActiveViewport.Labels[i].Uid == "Label" + Constants.XTwsitedArrow)
                                {
                                    ViewportLayout_CMUWall.ActiveViewport.Labels.Remove(ViewportLayout_CMUWall.ActiveViewport.Labels[i]);
                                }
                            }
                        }
                    }
                    // The circle lies in the XZ plane at the world origin and is revolved about X
                    // around position (0, 0, ArrowCurveRadius). This gives an arc of radius
                    // ArrowCurveRadius centred on that point.
                    plane = devDept.Geometry.Plane.XZ;
                    xAxis = devDept.Geometry.Vector3D.AxisX;
                    rotationAxisVector = devDept.Geometry.Vector3D.AxisZ;
                    spinAxis = devDept.Geometry.Vector3D.AxisX;
                    // Lowering Z by ArrowCurveRadius cancels the revolve centre's height. After
                    // translation the arc centre lands at (LabelX, labelZ, LabelY + 0.2).
                    origin = new devDept.Geometry.Point3D(LabelX, labelZ, LabelY - ArrowCurveRadius);
                    position = new devDept.Geometry.Point3D(0, 0, ArrowCurveRadius);
                    ObjectName = Constants.XTwsitedArrow;
                    // MomentXAxisValue is the value shown and used for colour, selection and the
                    // flip.
                    ForceValue = MomentXAxisValue;
                    points.Add(new devDept.Geometry.Point3D(origin.X, origin.Y + (0.5 * ScaleFactor), origin.Z + (0.25 * ScaleFactor)));
                    points.Add(new devDept.Geometry.Point3D(origin.X + 0.0, origin.Y + (1.25 * ScaleFactor), origin.Z + (1.0 * ScaleFactor)));
                    points.Add(new devDept.Geometry.Point3D(origin.X + 0.0, origin.Y + (2.25 * ScaleFactor), origin.Z + DimensionCorrectionFactor2));
                    // At fixture location 3 the label is pushed past the arc by ArrowCurveRadius
                    // plus 1 ScaleFactor (22 with ScaleFactor 10). Elsewhere it sits h / 2 less
                    // 0.1 ScaleFactor from origin.X (2 with ScaleFactor 10).
                    axisLabel = new devDept.Eyeshot.Control.Labels.LeaderAndText(
                        _valuesTo3D.SelectedFixtureLocation.Value == 3 ? origin.X + ArrowCurveRadius + (1.0 * ScaleFactor) : origin.X + h / 2 - (.1 * ScaleFactor), origin.Y + (.1 * ScaleFactor), origin.Z + (.3 * ScaleFactor), ForceValue.ToString(), new System.Drawing.Font("Tahoma", 7.5f, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new devDept.Geometry.Vector2D(25.0, 5.0));
                    // This Uid is what the removal loop matches on the next call for the same
                    // axis.
                    axisLabel.Uid = "Label" + Constants.XTwsitedArrow;
                    axisLabel.Selectable = true;
                }
                else if (devDept.Geometry.Vector3D.AxisY == axis)
                {
                    if (ViewportLayout_CMUWall.ActiveViewport.Labels != null && ViewportLayout_CMUWall.ActiveViewport.Labels.Count > 0)
                    {
                        for (int i = 0; i < ViewportLayout_CMUWall.ActiveViewport.Labels.Count; i++)
                        {
                            if (ViewportLayout_CMUWall.ActiveViewport.Labels[i] is devDept.Eyeshot.Control.Labels.LeaderAndText)
                            {
                                if (ViewportLayout_CMUWall.ActiveViewport.Labels[i].Uid == "Label" + Constants.YTwsitedArrow)
                                {
                                    ViewportLayout_CMUWall.ActiveViewport.Labels.Remove(ViewportLayout_CMUWall.ActiveViewport.Labels[i]);
                                }
                            }
                        }
                    }
                    // Y arrows use the YZ plane and revolve about Y around the same (0, 0,
                    // ArrowCurveRadius) centre, so the same Z drop applies to origin.
                    plane = devDept.Geometry.Plane.YZ;
                    xAxis = devDept.Geometry.Vector3D.AxisY;
                    rotationAxisVector = devDept.Geometry.Vector3D.AxisZ;
                    spinAxis = devDept.Geometry.Vector3D.AxisY;
                    origin = new devDept.Geometry.Point3D(LabelX, labelZ, LabelY - ArrowCurveRadius);
                    position = new devDept.Geometry.Point3D(0, 0, ArrowCurveRadius);
                    ObjectName = Constants.YTwsitedArrow;
                    ForceValue = MomentYAxisValue;
                    points.Add(new devDept.Geometry.Point3D(origin.X, origin.Y, origin.Z));
                    points.Add(new devDept.Geometry.Point3D(origin.X - (1 * ScaleFactor), origin.Y + (1 * ScaleFactor), origin.Z + (1 * ScaleFactor)));
                    points.Add(new devDept.Geometry.Point3D(origin.X - DimensionCorrectionFactor2, origin.Y + DimensionCorrectionFactor2, origin.Z + DimensionCorrectionFactor2));
                    // The Y label is offset h / 2 along Y and slightly back in X, so it sits
                    // beside the arc rather than on it.
                    axisLabel = new devDept.Eyeshot.Control.Labels.LeaderAndText(
                        origin.X - (.1 * ScaleFactor), origin.Y + h / 2, origin.Z + (.3 * ScaleFactor), ForceValue.ToString(), new System.Drawing.Font("Tahoma", 7.5f, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new devDept.Geometry.Vector2D(25.0, 5.0));
                    axisLabel.Uid = "Label" + Constants.YTwsitedArrow;
                    axisLabel.Selectable = true;
                }
                else
                {
                    if (ViewportLayout_CMUWall.ActiveViewport.Labels != null && ViewportLayout_CMUWall.ActiveViewport.Labels.Count > 0)
                    {
                        for (int i = 0; i < ViewportLayout_CMUWall.ActiveViewport.Labels.Count; i++)
                        {
                            if (ViewportLayout_CMUWall.ActiveViewport.Labels[i] is devDept.Eyeshot.Control.Labels.LeaderAndText)
                            {
                                if (ViewportLayout_CMUWall.ActiveViewport.Labels[i].Uid == "Label" + Constants.ZTwsitedArrow)
                                {
                                    ViewportLayout_CMUWall.ActiveViewport.Labels.Remove(ViewportLayout_CMUWall.ActiveViewport.Labels[i]);
                                }
                            }
                        }
                    }
                    // Z arrows put the circle in the ZX plane, revolve it about Z around
                    // (ArrowCurveRadius, 0, 0) and flip it about X. For that reason origin moves
                    // back in X by ArrowCurveRadius and is raised 5 ScaleFactor above LabelY.
                    plane = devDept.Geometry.Plane.ZX;
                    xAxis = devDept.Geometry.Vector3D.AxisZ;
                    rotationAxisVector = devDept.Geometry.Vector3D.AxisX;
                    spinAxis = devDept.Geometry.Vector3D.AxisX;
                    origin = new devDept.Geometry.Point3D(LabelX - ArrowCurveRadius, labelZ, LabelY + (5 * ScaleFactor));
                    position = new devDept.Geometry.Point3D(ArrowCurveRadius, 0, 0);
                    // The Z arrow uses the opposite cone spin, +272 degrees instead of -272.
                    Angle = devDept.Geometry.Utility.DegToRad(272);
                    ObjectName = Constants.ZTwsitedArrow;
                    ForceValue = MomentZAxisValue;
                    points.Add(new devDept.Geometry.Point3D(origin.X, origin.Y, origin.Z));
                    points.Add(new devDept.Geometry.Point3D(origin.X + (1 * ScaleFactor), origin.Y - (1 * ScaleFactor), origin.Z + (1 * ScaleFactor)));
                    points.Add(new devDept.Geometry.Point3D(origin.X + DimensionCorrectionFactor2, origin.Y - DimensionCorrectionFactor2, origin.Z + DimensionCorrectionFactor2));
                    // At fixture location 3 the Z label is raised past the arc by ArrowCurveRadius
                    // plus 1 ScaleFactor; elsewhere it is raised by h / 2.
                    axisLabel = new devDept.Eyeshot.Control.Labels.LeaderAndText(
                       origin.X, origin.Y - (.3 * ScaleFactor), _valuesTo3D.SelectedFixtureLocation.Value == 3 ? origin.Z + ArrowCurveRadius + (1.0 * ScaleFactor) : origin.Z + h / 2, ForceValue.ToString(), new System.Drawing.Font("Tahoma", 7.5f, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new devDept.Geometry.Vector2D(-10, 18));
                    axisLabel.Uid = "Label" + Constants.ZTwsitedArrow;
                    axisLabel.Selectable = true;
                }
                // Both the viewport entity and the list entry for this axis are removed before the
                // new mesh is added, so repeated calls replace the arrow instead of stacking
                // copies. The list is matched by LineTypeName, which is set to ObjectName below.
                RemoveEntityFromViewport(ObjectName);
                AxisForceMomentEntityList.RemoveAll(x => x.LineTypeName.Equals(ObjectName));
                // Zero and positive moments get the half-turn, while negative moments keep the
                // unflipped direction, so the arrow's sense shows the sign. A zero moment is drawn
                // in GrayColor and cannot be selected.
                var isDisplayLabel = ForceValue >= 0.0;
                var isForceValueActive = ForceValue != 0.0;
                // The circle is centred on the plane's origin at the world origin, which is why
                // revolving it around position gives an arc centred there.
                var c = new devDept.Eyeshot.Entities.Circle(plane, ArrowHeadRadius);
                var r = new devDept.Eyeshot.Entities.Region(new List<devDept.Eyeshot.Entities.ICurve> { c });
                var torus = c.RevolveAsMesh(0, AngleInRadians, xAxis, position, maxDistanceFromCenterToCenterOfTwoObjects, Tolerance, devDept.Eyeshot.Entities.Mesh.natureType.Plain);
                // The cone is created at the world origin and turned by Angle about spinAxis
                // before merging. This fixes its placement relative to the tube before the shared
                // flip and translation.
                var cone = devDept.Eyeshot.Entities.Mesh.CreateCone(ArrowCylinderRadius, 0, ArrowConeHeight, maxDistanceFromCenterToCenterOfTwoObjects, devDept.Eyeshot.Entities.Mesh.natureType.Plain);
                cone.EdgeStyle = devDept.Eyeshot.Entities.Mesh.edgeStyleType.FreeEdges;
                cone.Rotate(Angle, spinAxis);
                // After the merge, the flip, translation, colour and selection settings all act on
                // the tube and cone as one mesh.
                torus.MergeWith(cone, false);
                torus.LineTypeName = ObjectName;
                torus.Selectable = isForceValueActive;
                torus.SelectionMode = devDept.Eyeshot.selectionFilterType.Entity;
                if (isDisplayLabel)
                {
                    // The rotation pivots on the world origin before translation. The revolve
                    // centre lies on rotationAxisVector (Z for the X and Y arrows, X for the Z
                    // arrow), so the flip turns the shape without moving the arc centre.
                    torus.Rotate(Angle2, rotationAxisVector, new devDept.Geometry.Point3D(0, 0, 0));
                }
                // The extra 0.2 in Z is a fixed lift that does not scale with ScaleFactor.
                torus.Translate(origin.X, origin.Y, origin.Z + 0.2);
                var arrowColor = ForceValue != 0.0 ? YellowColor : GrayColor;
                torus.Color = arrowColor;
                // The mesh goes onto layer index 0 with the same colour as its Color property, and
                // it is tracked in AxisForceMomentEntityList for later removal.
                ViewportLayout_CMUWall.Entities.Add(torus, 0, arrowColor);
                AxisForceMomentEntityList.Add(torus);
                // The label fill is semi-transparent, with alpha 130 of 255.
                axisLabel.FillColor = System.Drawing.Color.FromArgb(130, 225, 219, 10);
                axisLabel.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                axisLabel.AutoHide = true;
                ViewportLayout_CMUWall.ActiveViewport.Labels.Add(axisLabel);
                // Invalidate asks the viewport to repaint so the new arrow and label appear.
                ViewportLayout_CMUWall.Invalidate();
            }
            catch (devDept.EyeshotException eyeShotException)
            {
                // Failures clear is3DRendered and are passed to applicationLogger.ErrorAsync
                // without awaiting it. Nothing is rethrown, so the caller gets a normal return
                // even if the arrow was not drawn.
                is3DRendered = false;
                applicationLogger.ErrorAsync("Eyeshot : Error in function DrawTwistedArrow() : ", eyeShotException);
            }
            catch (Exception ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("Masonry - Error in DrawTwistedArrow(): ", ex);
            }
        }
    }
}
