/*
 * Places axis-name text labels and invisible marker points around the rectangular CMU wall model
 * in the Eyeshot viewport. DisplayAxisLabelsForRectangular first clears what an earlier run added,
 * then computes three label positions (pt3d, pt and sidept). Each position depends on fixture
 * location, fixture type, masonry structure, layout pattern, anchor spacing, edge distances and
 * the wall bounding box. It adds up to three TextOnly labels to the active viewport, then six
 * transparent "." Text entities beyond the label and model extents, and tracks those six in
 * AxisForceMomentEntityList. Any exception is logged and the method returns, so items added before
 * the failure stay in the viewport.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using System.Text.Json;
using System.Linq;
using RestSharp.Serializers;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View;
using Font = System.Drawing.Font;
using TextAlignment = devDept.Eyeshot.Entities.TextAlignment;
using Microsoft.Win32;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    /// <summary>
    /// Interaction logic for CMUWall_Layout.xaml
    /// </summary>
    public partial class CMUWall_Layout : UserControl
    {
        /// <summary>
        /// Builds and shows the axis labels and marker entities for the rectangular layout. It
        /// reads state from _valuesTo3D, the MasonryCMUWall singleton and many fields of this
        /// class, and writes XPlusText, YPlusText, ZPlusText and the six Virtual* fields, so it
        /// must run after those inputs are set.
        /// </summary>
        private void DisplayAxisLabelsForRectangular()
        {
            try
            {
                // Clears the previous run's output first: labels tagged with the axis-label
                // constant and the six virtual entities. Without this, repeated calls would leave
                // the old labels and markers in the viewport next to the new ones.
                RemoveLabelFromViewport(DALRONO.TORMEREX.Shared.Constants.Const_AxisLabel);
                RemoveEntityFromViewport(VirtualXPlus);
                RemoveEntityFromViewport(VirtualXMinus);
                RemoveEntityFromViewport(VirtualYPlus);
                RemoveEntityFromViewport(VirtualYMinus);
                RemoveEntityFromViewport(VirtualZPlus);
                RemoveEntityFromViewport(VirtualZMinus);
                // Drops stale entries from the tracking list: items whose LineTypeName equals the
                // axis-label constant, and every item whose name contains "VirtualLabel". The
                // second match covers the six LineTypeNames assigned at the end of this method.
                AxisForceMomentEntityList.RemoveAll(x => x.LineTypeName.Equals(DALRONO.TORMEREX.Shared.Constants.Const_AxisLabel));
                AxisForceMomentEntityList.RemoveAll(x => x.LineTypeName.Contains("VirtualLabel"));

                // Calc dist for axis label of X Y Z axis                    

                var Z_Value = CalculatedOrigin.Z;


                // The variable names do not match the labels they feed: XUnitValue becomes
                // XPlusText, ZUnitValue becomes YPlusText and YUnitValue becomes ZPlusText. Each
                // branch below sets the text that label actually shows.
                string XUnitValue = "X", ZUnitValue = "Z", YUnitValue = "Y";
                // Vertical clearance used for sidept.Z in fixture locations 2 and the fallback
                // branch. Fixture type 3 adds 3*ScaleFactor to ProfileEccentricity.Z and other
                // types add 8.5*ScaleFactor. For example, Z=2 and ScaleFactor=1 give 5 or 10.5.
                // Location 1 recomputes it further down.
                var extraSpace = ((_valuesTo3D.SelectedFixtureType.Value == 3) ? ((ProfileEccentricity.Z) + (3 * ScaleFactor)) : ProfileEccentricity.Z + (8.5 * ScaleFactor));
                // When wallRef is null this falls back to XMaxDistance, like the point
                // calculations further down that also fall back when wallRef is null.
                var extraSpaceX = (_valuesTo3D.SelectedFixtureType.Value == 3 ? (XMaxDistance + (12 * ScaleFactor)) : (wallRef != null ? wallRef.BoxMax.X : XMaxDistance) + (3 * ScaleFactor));
                // Y reach for the second label. It also sets the ±Y marker distance at the end of
                // the method. In location 2 the branch below adds edge-dependent amounts to it
                // before either use.
                var extraSpaceY = (_valuesTo3D.SelectedFixtureType.Value == 3 ? (YMaxDistance + (10 * ScaleFactor)) : ProfileEccentricity.Y + BlockW + (11 * ScaleFactor));
                // Every fixture-location branch below assigns pt3d, so this origin value is never
                // the final position.
                Point3D pt3d = new Point3D(0, 0, 0);

                // Calculated this distance for the labels of the custom anchor positions only...!
                double distanceToMoveY = AnchorYSpacing / 2;
                // For a custom anchor layout, the Y offset of the label from the plate edge
                // follows the row count instead of AnchorYSpacing/2. More than 3 rows gives
                // 1.5*nYSpacing, 3 rows gives nYSpacing, 2 rows gives half of it, and 1 or fewer
                // rows gives 0. For example, nYSpacing=8 with 4 rows gives 4+8=12.
                if (IsCustomAnchorLayout)
                {
                    if (MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfRows > 3)
                    {
                        distanceToMoveY = MasonryCMUWall.Instance._CMUWallBusinessObject.nYSpacing / 2 + MasonryCMUWall.Instance._CMUWallBusinessObject.nYSpacing;
                    }
                    else if (MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfRows > 2)
                    {
                        distanceToMoveY = MasonryCMUWall.Instance._CMUWallBusinessObject.nYSpacing;
                    }
                    else if (MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfRows > 1)
                    {
                        distanceToMoveY = MasonryCMUWall.Instance._CMUWallBusinessObject.nYSpacing / 2;
                    }
                    else
                    {
                        distanceToMoveY = 0;
                    }

                }

                // Calculated this distance for the labels of the custom anchor positions only...!
                double distanceToMoveX = AnchorXSpacing / 2;
                // Same rule along X using column count and nXSpacing. For example, nXSpacing=6
                // with 3 columns gives 6, and with 5 columns gives 3+6=9.
                if (IsCustomAnchorLayout)
                {
                    if (MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols > 3)
                    {
                        distanceToMoveX = MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing / 2 + MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing;
                    }
                    else if (MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols > 2)
                    {
                        distanceToMoveX = MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing;
                    }
                    else if (MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols > 1)
                    {
                        distanceToMoveX = MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing / 2;
                    }
                    else
                    {
                        distanceToMoveX = 0;
                    }
                }


                // Fixture location 2: the first label sits to the right of the wall. X is
                // CalculatedOrigin.X + extraSpaceX + 5*ScaleFactor, Y is mid block width, and Z is
                // 1*ScaleFactor below the wall top plus base plate. Without wallRef, Z is
                // wallHeight+BPThickness.
                if (_valuesTo3D.SelectedFixtureLocation.Value == 2)
                {
                    pt3d = new Point3D(CalculatedOrigin.X + extraSpaceX + (5 * ScaleFactor), ProfileEccentricity.Y + BlockW / 2, wallRef != null ? wallRef.BoxMax.Z + BPThickness - (1 * ScaleFactor) : wallHeight + BPThickness);
                    // && binds tighter than ||, so this reads: IsBasePlateMove, or (not
                    // Isedgecyplus and the plus/minus edge values differ), or Isedgecyplus. It is
                    // false only when nothing moved, the minus side is selected and both edge
                    // values are equal. In that case the mid-block Y above is kept.
                    if (IsBasePlateMove || (!Isedgecyplus && EdgeCyPlusValue != EdgeCyMinusValue || Isedgecyplus))
                    {
                        if (IsCustomAnchorLayout)
                        {
                            // Custom layout: measured from the plus edge, Y =
                            // ProfileEccentricity.Y + BlockW - (distanceToMoveY +
                            // EdgeCyPlusValue). Otherwise it is measured from the minus side. For
                            // example, Y=0, BlockW=8, distance=2 and edge 1 give 5 on the plus
                            // side, or 3 on the minus side.
                            pt3d = new Point3D(CalculatedOrigin.X + extraSpaceX + (5 * ScaleFactor), Isedgecyplus ? ProfileEccentricity.Y + BlockW - (distanceToMoveY + EdgeCyPlusValue) : ProfileEccentricity.Y + distanceToMoveY + EdgeCyMinusValue, wallRef != null ? wallRef.BoxMax.Z + BPThickness - (1 * ScaleFactor) : wallHeight + BPThickness);
                        }
                        else if (_valuesTo3D.SelectedLayoutPattern.Value == 1)
                        {
                            // Layout pattern 1 offsets by the edge distance alone, with no
                            // half-spacing term.
                            pt3d = new Point3D(CalculatedOrigin.X + extraSpaceX + (5 * ScaleFactor), Isedgecyplus ? ProfileEccentricity.Y + BlockW - EdgeCyPlusValue : ProfileEccentricity.Y + EdgeCyMinusValue, wallRef != null ? wallRef.BoxMax.Z + BPThickness - (1 * ScaleFactor) : wallHeight + BPThickness);
                        }
                        else
                        {
                            // Other patterns step in by half the anchor Y spacing plus the edge
                            // distance, from whichever side Isedgecyplus selects.
                            pt3d = new Point3D(CalculatedOrigin.X + extraSpaceX + (5 * ScaleFactor), Isedgecyplus ? ProfileEccentricity.Y + BlockW - (AnchorYSpacing / 2 + EdgeCyPlusValue) : ProfileEccentricity.Y + AnchorYSpacing / 2 + EdgeCyMinusValue, wallRef != null ? wallRef.BoxMax.Z + BPThickness - (1 * ScaleFactor) : wallHeight + BPThickness);
                        }
                    }

                    XUnitValue = "X";
                }
                else if (_valuesTo3D.SelectedFixtureLocation.Value == 1)
                {
                    // Fixture location 1: vertical offset for the label. Type 2 starts at the wall
                    // bottom, or -(EdgeYLevy + BlockH/2) without wallRef, then adds the edge
                    // distance and the pattern half height. Type 1 uses the edge distance minus
                    // EdgeYLevy. Type 3, or an infinite minus edge, leaves it at 0.
                    double EdgeCyMinusValue_ = 0;

                    if (_valuesTo3D.SelectedFixtureType.Value == 2 && !IsEdgeCyMinusInfinity)
                        EdgeCyMinusValue_ = (wallRef?.BoxMin.Z ?? -(EdgeYLevy + BlockH / 2)) + EdgeCyMinusValue + GetAnchorPatternHalfHeightZ(SelectedAnchorPatternName);
                    else if (_valuesTo3D.SelectedFixtureType.Value == 1 && !IsEdgeCyMinusInfinity)
                        EdgeCyMinusValue_ = EdgeCyMinusValue - EdgeYLevy;

                    // In this location the Y coordinate comes from CalculatedOrigin.Z and the Z
                    // coordinate from ProfileEccentricity.Y, the reverse of location 2. The label
                    // sits 1*ScaleFactor below the computed height.
                    pt3d = new Point3D(CalculatedOrigin.X + extraSpaceX + (5 * ScaleFactor), CalculatedOrigin.Z, ProfileEccentricity.Y - (1 * ScaleFactor) + EdgeCyMinusValue_);

                    XUnitValue = "X";
                }
                else
                {
                    // Any other fixture location: the same vertical offset rule as location 1.
                    double EdgeCyMinusValue_ = 0;

                    if (_valuesTo3D.SelectedFixtureType.Value == 2 && !IsEdgeCyMinusInfinity)
                        EdgeCyMinusValue_ = (wallRef?.BoxMin.Z ?? -(EdgeYLevy + BlockH / 2)) + EdgeCyMinusValue + GetAnchorPatternHalfHeightZ(SelectedAnchorPatternName);
                    else if (_valuesTo3D.SelectedFixtureType.Value == 1 && !IsEdgeCyMinusInfinity)
                        EdgeCyMinusValue_ = EdgeCyMinusValue - EdgeYLevy;

                    // X is 12*ScaleFactor past the wall's right side, or the midpoint of
                    // BMXMinDistance and BMXMaxDistance without wallRef. Y uses the X eccentricity
                    // plus half a block width.
                    pt3d = new Point3D(wallRef != null ? wallRef.BoxMax.X + 12 * ScaleFactor : BMXMaxDistance / 2 + BMXMinDistance / 2, ProfileEccentricity.X + BlockW / 2, ProfileEccentricity.Y - (1 * ScaleFactor) + EdgeCyMinusValue_);


                    // Same side logic as in location 2, but it compares the Cx edge values while
                    // still keyed on Isedgecyplus. The three sub-branches mirror the ones above,
                    // using X spacing and distanceToMoveX.
                    if (IsBasePlateMove || (!Isedgecyplus && EdgeCxPlusValue != EdgeCxMinusValue || Isedgecyplus))
                    {
                        if (IsCustomAnchorLayout)
                        {
                            pt3d = new Point3D(wallRef != null ? wallRef.BoxMax.X + 12 * ScaleFactor : BMXMaxDistance / 2 + BMXMinDistance / 2, Isedgecyplus ? ProfileEccentricity.X + BlockW - (distanceToMoveX + EdgeCxPlusValue) : ProfileEccentricity.X + distanceToMoveX + EdgeCxMinusValue, ProfileEccentricity.Y - (1 * ScaleFactor) + EdgeCyMinusValue_);
                        }
                        else if (_valuesTo3D.SelectedLayoutPattern.Value == 1)
                        {
                            pt3d = new Point3D(wallRef != null ? wallRef.BoxMax.X + 12 * ScaleFactor : BMXMaxDistance / 2 + BMXMinDistance / 2, Isedgecyplus ? ProfileEccentricity.X + BlockW - EdgeCxPlusValue : ProfileEccentricity.X + EdgeCxMinusValue, ProfileEccentricity.Y - (1 * ScaleFactor) + EdgeCyMinusValue_);
                        }
                        else
                        {
                            pt3d = new Point3D(wallRef != null ? wallRef.BoxMax.X + 12 * ScaleFactor : BMXMaxDistance / 2 + BMXMinDistance / 2, Isedgecyplus ? ProfileEccentricity.X + BlockW - (AnchorXSpacing / 2 + EdgeCxPlusValue) : ProfileEccentricity.X + AnchorXSpacing / 2 + EdgeCxMinusValue, ProfileEccentricity.Y - (1 * ScaleFactor) + EdgeCyMinusValue_);
                        }
                    }

                    // In this location the first label shows "Z".
                    XUnitValue = "Z";
                }

                // First label: bold 9pt Tahoma, black. It is tagged with the axis-label Uid, the
                // same constant passed to RemoveLabelFromViewport at the start. It is not
                // selectable and has AutoHide set.
                XPlusText = new TextOnly(pt3d, XUnitValue, new Font("Tahoma", 9, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black);
                XPlusText.Uid = DALRONO.TORMEREX.Shared.Constants.Const_AxisLabel;
                XPlusText.Selectable = false;
                XPlusText.AutoHide = true;
                ViewportLayout_CMUWall.ActiveViewport.Labels.Add(XPlusText);

                // Fixture type 3 gets no second label; only the first and third labels are
                // created.
                if (_valuesTo3D.SelectedFixtureType.Value != 3)
                {
                    // First label : For Y Label

                    Point3D pt = new Point3D(0, 0, 0);
                    // Second label, fixture location 2: it shows "Y" and sits at extraSpaceY along
                    // Y, at the same height as the first label.
                    if (_valuesTo3D.SelectedFixtureLocation.Value == 2)
                    {
                        ZUnitValue = "Y";

                        // Pushes extraSpaceY further out by the edge distance on the chosen side.
                        // Custom layouts also add distanceToMoveY and other non-1 patterns add
                        // half the Y spacing on the minus side. This larger value also moves the
                        // ±Y markers at the end of the method.
                        if (IsBasePlateMove || (!Isedgecyplus && EdgeCyPlusValue != EdgeCyMinusValue || Isedgecyplus))
                        {
                            if (IsCustomAnchorLayout)
                            {
                                extraSpaceY += Isedgecyplus ? ProfileEccentricity.Y + EdgeCyPlusValue : ProfileEccentricity.Y + distanceToMoveY + EdgeCyMinusValue;
                            }
                            else if (_valuesTo3D.SelectedLayoutPattern.Value == 1)
                            {
                                extraSpaceY += Isedgecyplus ? ProfileEccentricity.Y + EdgeCyPlusValue : ProfileEccentricity.Y + EdgeCyMinusValue;
                            }
                            else
                            {
                                extraSpaceY += Isedgecyplus ? ProfileEccentricity.Y + EdgeCyPlusValue : ProfileEccentricity.Y + AnchorYSpacing / 2 + EdgeCyMinusValue;
                            }
                        }

                        // Masonry Structure fields...!!
                        if (_valuesTo3D.SelectedMasonryStructure.Value == 3)
                        {
                            // Masonry structure 3 shifts the label toward -X. Type 1 uses
                            // -EdgeCxPlusValue, or -8*ScaleFactor when the plus edge is infinite.
                            // Other types also subtract half the X spacing and add the X
                            // eccentricity. For example, type 1 with EdgeCxPlusValue=4 gives X=-4.
                            pt = new Point3D((_valuesTo3D.SelectedFixtureType.Value == 1 ? (IsEdgeCxPlusInfinity ? -(8 * ScaleFactor) : -EdgeCxPlusValue) : (IsEdgeCxPlusInfinity ? -(8 * ScaleFactor) - AnchorXSpacing / 2 : ProfileEccentricity.X - EdgeCxPlusValue - AnchorXSpacing / 2)), extraSpaceY, wallRef != null ? wallRef.BoxMax.Z + BPThickness - (1 * ScaleFactor) : wallHeight + BPThickness);
                        }
                        else if (_valuesTo3D.SelectedMasonryStructure.Value == 2)
                        {
                            // Structure 2 mirrors structure 3 toward +X, using the minus-edge
                            // values.
                            pt = new Point3D((_valuesTo3D.SelectedFixtureType.Value == 1 ? (IsEdgeCxMinusInfinity ? (8 * ScaleFactor) : EdgeCxMinusValue) : (IsEdgeCxMinusInfinity ? (8 * ScaleFactor) + AnchorXSpacing / 2 : ProfileEccentricity.X + EdgeCxMinusValue + AnchorXSpacing / 2)), extraSpaceY, wallRef != null ? wallRef.BoxMax.Z + BPThickness - (1 * ScaleFactor) : wallHeight + BPThickness);
                        }
                        else
                        {
                            // Any other structure keeps the label at the origin's X.
                            pt = new Point3D(CalculatedOrigin.X, extraSpaceY, wallRef != null ? wallRef.BoxMax.Z + BPThickness - (1 * ScaleFactor) : wallHeight + BPThickness);
                        }

                    }
                    else if (_valuesTo3D.SelectedFixtureLocation.Value == 1)
                    {
                        // Location 1 shows "Z" here. The vertical offset follows the same
                        // type-based rule used for the first label.
                        ZUnitValue = "Z";

                        double EdgeCyMinusValue_ = 0;

                        if (_valuesTo3D.SelectedFixtureType.Value == 2 && !IsEdgeCyMinusInfinity)
                            EdgeCyMinusValue_ = (wallRef?.BoxMin.Z ?? -(EdgeYLevy + BlockH / 2)) + EdgeCyMinusValue + GetAnchorPatternHalfHeightZ(SelectedAnchorPatternName);
                        else if (_valuesTo3D.SelectedFixtureType.Value == 1 && !IsEdgeCyMinusInfinity)
                            EdgeCyMinusValue_ = EdgeCyMinusValue - EdgeYLevy;

                        if (_valuesTo3D.SelectedMasonryStructure.Value == 3)
                        {
                            // Y is -(ProfileEccentricity.Z + 14*ScaleFactor), placing the label on
                            // the negative-Y side. X follows the same structure-3 edge rule as in
                            // location 2.
                            pt = new Point3D((_valuesTo3D.SelectedFixtureType.Value == 1 ? (IsEdgeCxPlusInfinity ? -(8 * ScaleFactor) : -EdgeCxPlusValue) : (IsEdgeCxPlusInfinity ? -(8 * ScaleFactor) - AnchorXSpacing / 2 : ProfileEccentricity.X - EdgeCxPlusValue - AnchorXSpacing / 2)), -(ProfileEccentricity.Z + (14 * ScaleFactor)), ProfileEccentricity.Y - (1 * ScaleFactor) + EdgeCyMinusValue_);
                        }
                        else if (_valuesTo3D.SelectedMasonryStructure.Value == 2)
                        {
                            pt = new Point3D((_valuesTo3D.SelectedFixtureType.Value == 1 ? (IsEdgeCxMinusInfinity ? (8 * ScaleFactor) : EdgeCxMinusValue) : (IsEdgeCxMinusInfinity ? (8 * ScaleFactor) + AnchorXSpacing / 2 : ProfileEccentricity.X + EdgeCxMinusValue + AnchorXSpacing / 2)), -(ProfileEccentricity.Z + (14 * ScaleFactor)), ProfileEccentricity.Y - (1 * ScaleFactor) + EdgeCyMinusValue_);
                        }
                        else
                        {
                            pt = new Point3D(CalculatedOrigin.X, -(ProfileEccentricity.Z + (14 * ScaleFactor)), ProfileEccentricity.Y - (1 * ScaleFactor) + EdgeCyMinusValue_);
                        }
                    }
                    else
                    {
                        // Fallback location shows "X". It uses the same vertical offset rule as
                        // the first label's fallback branch.
                        ZUnitValue = "X";

                        double EdgeCyMinusValue_ = 0;

                        if (_valuesTo3D.SelectedFixtureType.Value == 2 && !IsEdgeCyMinusInfinity)
                            EdgeCyMinusValue_ = (wallRef?.BoxMin.Z ?? -(EdgeYLevy + BlockH / 2)) + EdgeCyMinusValue + GetAnchorPatternHalfHeightZ(SelectedAnchorPatternName);
                        else if (_valuesTo3D.SelectedFixtureType.Value == 1 && !IsEdgeCyMinusInfinity)
                            EdgeCyMinusValue_ = EdgeCyMinusValue - EdgeYLevy;

                        // X is JointH inside the wall's right side, or the BMX midpoint without
                        // wallRef. Y is 11*ScaleFactor beyond the far block face.
                        pt = new Point3D(wallRef != null ? wallRef.BoxMax.X - JointH : BMXMaxDistance / 2 + BMXMinDistance / 2, ProfileEccentricity.X + BlockW + (11 * ScaleFactor), ProfileEccentricity.Y - (1 * ScaleFactor) + EdgeCyMinusValue_);

                        // All three inner branches here produce the same point. Each adds
                        // EdgeCyPlusValue or EdgeCyMinusValue to Y depending on Isedgecyplus.
                        if (IsBasePlateMove || (!Isedgecyplus && EdgeCxPlusValue != EdgeCxMinusValue || Isedgecyplus))
                        {
                            if (IsCustomAnchorLayout)
                            {
                                pt = new Point3D(wallRef != null ? wallRef.BoxMax.X - JointH : BMXMaxDistance / 2 + BMXMinDistance / 2, ProfileEccentricity.X + BlockW + (11 * ScaleFactor) + (Isedgecyplus ? EdgeCyPlusValue : EdgeCyMinusValue), ProfileEccentricity.Y - (1 * ScaleFactor) + EdgeCyMinusValue_);
                            }
                            else if (_valuesTo3D.SelectedLayoutPattern.Value == 1)
                            {
                                pt = new Point3D(wallRef != null ? wallRef.BoxMax.X - JointH : BMXMaxDistance / 2 + BMXMinDistance / 2, ProfileEccentricity.X + BlockW + (11 * ScaleFactor) + (Isedgecyplus ? EdgeCyPlusValue : EdgeCyMinusValue), ProfileEccentricity.Y - (1 * ScaleFactor) + EdgeCyMinusValue_);
                            }
                            else
                            {
                                pt = new Point3D(wallRef != null ? wallRef.BoxMax.X - JointH : BMXMaxDistance / 2 + BMXMinDistance / 2, ProfileEccentricity.X + BlockW + (11 * ScaleFactor) + (Isedgecyplus ? EdgeCyPlusValue : EdgeCyMinusValue), ProfileEccentricity.Y - (1 * ScaleFactor) + EdgeCyMinusValue_);
                            }
                        }
                    }

                    // Second label, styled and tagged like the first.
                    YPlusText = new TextOnly(pt, ZUnitValue, new Font("Tahoma", 9, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black);
                    YPlusText.Uid = DALRONO.TORMEREX.Shared.Constants.Const_AxisLabel;
                    YPlusText.Selectable = false;
                    YPlusText.AutoHide = true;
                    ViewportLayout_CMUWall.ActiveViewport.Labels.Add(YPlusText);
                }

                //Second label : For Z Label
                Point3D sidept = new Point3D(0, 0, 0);
                // Third label, fixture location 2: it shows "Z" above the wall. Its Y follows the
                // same edge and pattern rules as the first label's Y.
                if (_valuesTo3D.SelectedFixtureLocation.Value == 2)
                {
                    YUnitValue = "Z";

                    double YValueForSide = ProfileEccentricity.Y + BlockW / 2;
                    if (IsBasePlateMove || (!Isedgecyplus && EdgeCyPlusValue != EdgeCyMinusValue || Isedgecyplus))
                    {
                        if (IsCustomAnchorLayout)
                        {
                            YValueForSide = Isedgecyplus ? ProfileEccentricity.Y + BlockW - (distanceToMoveY + EdgeCyPlusValue) : ProfileEccentricity.Y + distanceToMoveY + EdgeCyMinusValue;
                        }
                        else if (_valuesTo3D.SelectedLayoutPattern.Value == 1)
                        {
                            YValueForSide = Isedgecyplus ? ProfileEccentricity.Y + BlockW - EdgeCyPlusValue : ProfileEccentricity.Y + EdgeCyMinusValue;
                        }
                        else
                        {
                            YValueForSide = Isedgecyplus ? ProfileEccentricity.Y + BlockW - (AnchorYSpacing / 2 + EdgeCyPlusValue) : ProfileEccentricity.Y + AnchorYSpacing / 2 + EdgeCyMinusValue;
                        }
                    }

                    // Masonry Structure fields...!!
                    if (_valuesTo3D.SelectedMasonryStructure.Value == 3)
                    {
                        // Z is the wall top plus base plate, extraSpace and 6*ScaleFactor. Without
                        // wallRef it drops to wallHeight+BPThickness with no clearance. X follows
                        // the same structure rules as the second label.
                        sidept = new Point3D((_valuesTo3D.SelectedFixtureType.Value == 1 ? (IsEdgeCxPlusInfinity ? -(8 * ScaleFactor) : -EdgeCxPlusValue) : (IsEdgeCxPlusInfinity ? -(8 * ScaleFactor) - AnchorXSpacing / 2 : ProfileEccentricity.X - EdgeCxPlusValue - AnchorXSpacing / 2)), YValueForSide, (wallRef != null ? wallRef.BoxMax.Z + BPThickness + extraSpace + (6 * ScaleFactor) : wallHeight + BPThickness));
                    }
                    else if (_valuesTo3D.SelectedMasonryStructure.Value == 2)
                    {
                        sidept = new Point3D((_valuesTo3D.SelectedFixtureType.Value == 1 ? (IsEdgeCxMinusInfinity ? (8 * ScaleFactor) : EdgeCxMinusValue) : (IsEdgeCxMinusInfinity ? (8 * ScaleFactor) + AnchorXSpacing / 2 : ProfileEccentricity.X + EdgeCxMinusValue + AnchorXSpacing / 2)), YValueForSide, (wallRef != null ? wallRef.BoxMax.Z + BPThickness + extraSpace + (6 * ScaleFactor) : wallHeight + BPThickness));
                    }
                    else
                    {
                        sidept = new Point3D(CalculatedOrigin.X, YValueForSide, (wallRef != null ? wallRef.BoxMax.Z + BPThickness + extraSpace + (6 * ScaleFactor) : wallHeight + BPThickness));
                    }
                }
                else if (_valuesTo3D.SelectedFixtureLocation.Value == 1)
                {
                    YUnitValue = "Y";
                    // Location 1 recomputes the clearance. Type 3 keeps the Z-eccentricity form.
                    // Other types ignore a negative ProfileEccentricity.Y: for example, Y=-2 gives
                    // 8.5*ScaleFactor, while Y=2 gives 2+8.5*ScaleFactor.
                    extraSpace = (_valuesTo3D.SelectedFixtureType.Value == 3 ? ((ProfileEccentricity.Z) + (3 * ScaleFactor)) : ProfileEccentricity.Y < 0 ? (8.5 * ScaleFactor) : ProfileEccentricity.Y + (8.5 * ScaleFactor));

                    if (_valuesTo3D.SelectedMasonryStructure.Value == 3)
                    {
                        // Y is CalculatedOrigin.Z - BPThickness and Z adds 4*ScaleFactor rather
                        // than 6. X follows the structure-3 rule.
                        sidept = new Point3D((_valuesTo3D.SelectedFixtureType.Value == 1 ? (IsEdgeCxPlusInfinity ? -(8 * ScaleFactor) : -EdgeCxPlusValue) : (IsEdgeCxPlusInfinity ? -(8 * ScaleFactor) - AnchorXSpacing / 2 : ProfileEccentricity.X - EdgeCxPlusValue - AnchorXSpacing / 2)), CalculatedOrigin.Z - BPThickness, (wallRef != null ? wallRef.BoxMax.Z + BPThickness + extraSpace + (4 * ScaleFactor) : wallHeight + BPThickness));
                    }
                    else if (_valuesTo3D.SelectedMasonryStructure.Value == 2)
                    {
                        sidept = new Point3D((_valuesTo3D.SelectedFixtureType.Value == 1 ? (IsEdgeCxMinusInfinity ? (8 * ScaleFactor) : EdgeCxMinusValue) : (IsEdgeCxMinusInfinity ? (8 * ScaleFactor) + AnchorXSpacing / 2 : ProfileEccentricity.X + EdgeCxMinusValue + AnchorXSpacing / 2)), CalculatedOrigin.Z - BPThickness, (wallRef != null ? wallRef.BoxMax.Z + BPThickness + extraSpace + (4 * ScaleFactor) : wallHeight + BPThickness));
                    }
                    else
                    {
                        sidept = new Point3D(CalculatedOrigin.X, CalculatedOrigin.Z - BPThickness, (wallRef != null ? wallRef.BoxMax.Z + BPThickness + extraSpace + (4 * ScaleFactor) : wallHeight + BPThickness));
                    }
                }
                else
                {
                    YUnitValue = "Y";
                    // Fallback location: Y starts at mid block along the X eccentricity and uses
                    // Cx edges and distanceToMoveX, mirroring the first label's fallback branch.
                    double YValueForSide = ProfileEccentricity.X + BlockW / 2;
                    if (IsBasePlateMove || (!Isedgecyplus && EdgeCxPlusValue != EdgeCxMinusValue || Isedgecyplus))
                    {
                        if (IsCustomAnchorLayout)
                        {
                            YValueForSide = Isedgecyplus ? ProfileEccentricity.X + BlockW - (distanceToMoveX + EdgeCxPlusValue) : ProfileEccentricity.X + distanceToMoveX + EdgeCxMinusValue;
                        }
                        else if (_valuesTo3D.SelectedLayoutPattern.Value == 1)
                        {
                            YValueForSide = Isedgecyplus ? ProfileEccentricity.X + BlockW - EdgeCxPlusValue : ProfileEccentricity.X + EdgeCxMinusValue;
                        }
                        else
                        {
                            YValueForSide = Isedgecyplus ? ProfileEccentricity.X + BlockW - (AnchorXSpacing / 2 + EdgeCxPlusValue) : ProfileEccentricity.X + AnchorXSpacing / 2 + EdgeCxMinusValue;
                        }
                    }
                    // With wallRef, a negative ProfileEccentricity.Y puts the label at
                    // top+BPThickness+extraSpace. Otherwise it is raised by a further
                    // 6*ScaleFactor plus the eccentricity. Without wallRef it is
                    // wallHeight+BPThickness.
                    sidept = new Point3D(wallRef != null ? wallRef.BoxMax.X - JointH : BMXMaxDistance / 2 + BMXMinDistance / 2, YValueForSide, wallRef != null ? ProfileEccentricity.Y < 0 ? wallRef.BoxMax.Z + BPThickness + extraSpace : wallRef.BoxMax.Z + BPThickness + extraSpace + (6 * ScaleFactor) + ProfileEccentricity.Y : wallHeight + BPThickness);
                }

                // Third label, styled and tagged like the other two.
                ZPlusText = new TextOnly(sidept, YUnitValue, new Font("Tahoma", 9, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black);
                ZPlusText.Uid = DALRONO.TORMEREX.Shared.Constants.Const_AxisLabel;
                ZPlusText.Selectable = false;
                ZPlusText.AutoHide = true;
                ViewportLayout_CMUWall.ActiveViewport.Labels.Add(ZPlusText);


                // Transparent "." markers bound the scene on each axis. Only one coordinate of
                // each Virtual point is set here; the others keep their current values. +X sits
                // 5*ScaleFactor past the larger of the first label's X and XMaxDistance. For
                // example, 40 vs 30 with ScaleFactor 1 gives 45.
                VirtualPointXPlus.X = Math.Max(pt3d.X, XMaxDistance) + (5 * ScaleFactor);
                VirtualXPlus = new Text(Plane.XY, VirtualPointXPlus, ".", WebT);
                VirtualXPlus.LineTypeName = "VirtualLabelXPlus";
                VirtualXPlus.Billboard = true;
                VirtualXPlus.Selectable = false;
                AddEntityToViewport(VirtualXPlus, 0, System.Drawing.Color.Transparent);
                // Each marker is recorded in AxisForceMomentEntityList with a "VirtualLabel" name,
                // so the next call's RemoveAll drops it.
                AxisForceMomentEntityList.Add(VirtualXPlus);

                // -X mirrors +X through zero, using the same magnitude.
                VirtualPointXMinus.X = -(Math.Max(pt3d.X, XMaxDistance) + (5 * ScaleFactor));
                VirtualXMinus = new Text(Plane.XY, VirtualPointXMinus, ".", WebT);
                VirtualXMinus.LineTypeName = "VirtualLabelXMinus";
                VirtualXMinus.Billboard = true;
                VirtualXMinus.Selectable = false;
                AddEntityToViewport(VirtualXMinus, 0, System.Drawing.Color.Transparent);
                AxisForceMomentEntityList.Add(VirtualXMinus);

                // ±Y use extraSpaceY after the location-2 additions, compared with YMaxDistance.
                VirtualPointYPlus.Y = Math.Max(extraSpaceY, YMaxDistance) + (5 * ScaleFactor);
                VirtualYPlus = new Text(Plane.YX, VirtualPointYPlus, ".", WebT);
                VirtualYPlus.LineTypeName = "VirtualLabelYPlus";
                VirtualYPlus.Billboard = true;
                VirtualYPlus.Selectable = false;
                AddEntityToViewport(VirtualYPlus, 0, System.Drawing.Color.Transparent);
                AxisForceMomentEntityList.Add(VirtualYPlus);

                VirtualPointYMinus.Y = -(Math.Max(extraSpaceY, YMaxDistance) + (5 * ScaleFactor));
                VirtualYMinus = new Text(Plane.YX, VirtualPointYMinus, ".", WebT);
                VirtualYMinus.LineTypeName = "VirtualLabelYMinus";
                VirtualYMinus.Billboard = true;
                VirtualYMinus.Selectable = false;
                AddEntityToViewport(VirtualYMinus, 0, System.Drawing.Color.Transparent);
                AxisForceMomentEntityList.Add(VirtualYMinus);

                // +Z sits 3*ScaleFactor above the third label's Z, so it follows whichever height
                // branch was taken.
                VirtualPointZPlus.Z = sidept.Z + 3 * ScaleFactor;
                VirtualZPlus = new Text(Plane.XZ, VirtualPointZPlus, ".", WebT);
                VirtualZPlus.LineTypeName = "VirtualLabelZPlus";
                VirtualZPlus.Billboard = true;
                VirtualZPlus.Selectable = false;
                AddEntityToViewport(VirtualZPlus, 0, System.Drawing.Color.Transparent);
                AxisForceMomentEntityList.Add(VirtualZPlus);
                // -Z is 3*ScaleFactor below the lower of 0 and the origin's Z. For example, origin
                // Z=4 gives -3*ScaleFactor, and origin Z=-2 gives -2-3*ScaleFactor.
                VirtualPointZMinus.Z = Math.Min(0, Z_Value) - 3 * ScaleFactor;
                VirtualZMinus = new Text(Plane.XZ, VirtualPointZMinus, ".", WebT);
                VirtualZMinus.LineTypeName = "VirtualLabelZMinus";
                VirtualZMinus.Billboard = true;
                VirtualZMinus.Selectable = false;
                AddEntityToViewport(VirtualZMinus, 0, System.Drawing.Color.Transparent);
                AxisForceMomentEntityList.Add(VirtualZMinus);
            }
            catch (devDept.EyeshotException ex)
            {
                // Eyeshot errors are logged and the method returns. Labels and markers added
                // before the failure remain until the next call clears them.
                this.applicationLogger.ErrorAsync("Eyeshot : Error in function DisplayAxisLabels() : ", ex, null);

                return;
            }
            catch (Exception ex)
            {
                // Any other error is logged the same way, with a different message prefix.
                this.applicationLogger.ErrorAsync("Masonry - Error in function DisplayAxisLabels(): ", ex, null);

                return;
            }
        }
    }
}
