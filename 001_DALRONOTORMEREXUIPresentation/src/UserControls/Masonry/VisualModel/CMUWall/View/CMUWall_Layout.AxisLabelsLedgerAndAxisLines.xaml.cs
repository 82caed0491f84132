/*
 * Draws the dotted axis lines and axis text labels that mark the load origin on the CMU wall model
 * in the Eyeshot viewport. DrawAxisEntities is the entry point: it clears the tracked entity list,
 * computes XMaxDistance and YMaxDistance, picks the ledger or rectangular line-drawing path, and
 * then adds the force and moment arrows and the labels. The rectangular path picks one origin and
 * three line lengths from the fixture location, wall direction, fixture type, layout pattern and
 * edge distances, and it moves every line to that shared origin. Each drawn entity goes into the
 * viewport and into AxisForceMomentEntityList, and earlier copies are removed by LineTypeName or
 * label Uid before the redraw. Errors are logged through applicationLogger and are not rethrown.
 */
using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.ViewModel;
using devDept;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Win32;
using System;
using System.Linq;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using DevExpress.Xpf.NavBar;
using Microsoft.Win32.SafeHandles;
using devDept.Eyeshot.Control;
using DevExpress.Utils.Extensions;
using DevExpress.Pdf.Native;
using DevExpress.Utils.Serializing;
using BusinessObjects;
using DevExpress.Office.Utils;
using devDept.Eyeshot.Attributes;
using DALRONO.TORMEREX.AutoUpdate;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    using AnchorLayoutPattern = CMUWallLookupTableColumns.InstallationLayout;
    using StructureDropLocation = CMUWallLookupTableColumns.FixtureLocation;
    using MasonryStructure = CMUWallLookupTableColumns.MasonryStructure;
    public partial class CMUWall_Layout : UserControl
    {
        #region -- 2d labeling ---
        /// <summary>
        /// Displays the Axis labels in the viewport for ledger structure.
        /// </summary>
        private void DisplayAxisLabelsForLedger()
        {
            try
            {
                // Labels tagged with the axis-label Uid are removed before new ones are added, so
                // repeated calls do not leave stacked "X" and "Y" texts in the viewport.
                this.RemoveLabelFromViewport(Constants.Const_AxisLabel);
                this.RemoveLabelFromViewport(Constants.Const_AxisLabel);
                this.RemoveLabelFromViewport(Constants.Const_AxisLabel);
                // The six virtual axis entities are removed from the viewport here, and their
                // entries are dropped from the tracked list below, so the ledger view shows only
                // the two labels this method adds.
                RemoveEntityFromViewport(VirtualXPlus);
                RemoveEntityFromViewport(VirtualXMinus);
                RemoveEntityFromViewport(VirtualYPlus);
                RemoveEntityFromViewport(VirtualYMinus);
                RemoveEntityFromViewport(VirtualZPlus);
                RemoveEntityFromViewport(VirtualZMinus);
                // Entries are matched by LineTypeName: exact match for the axis-label name,
                // substring match for anything containing "VirtualLabel".
                AxisForceMomentEntityList.RemoveAll(x => x.LineTypeName.Equals(Constants.Const_AxisLabel));
                AxisForceMomentEntityList.RemoveAll(x => x.LineTypeName.Contains("VirtualLabel"));
                // zDistance only feeds the vertical label height below. It adds 3 * ScaleFactor of
                // clearance above the profile's Z eccentricity.
                double xDistance = 0; double yDistance = 0; double zDistance = ProfileEccentricity.Z + 3 * ScaleFactor;
                // With a wall entity, the X label sits 9 * ScaleFactor past the wall's right edge.
                // Without one, it sits 3 * ScaleFactor past wallLength. Example: BoxMax.X 40 and
                // ScaleFactor 1 give X = 49.
                double axisXPositivePoint = wallRef != null ? ((Point2D)(wallRef).BoxMax).X + 9 * ScaleFactor : wallLength + 3 * ScaleFactor;
                Point3D axisXPoint = new Point3D(0, 0, 0);
                // Both labels are pulled 0.5 * ScaleFactor toward -Y so they sit just in front of
                // the wall face.
                yDistance = -(0.5 * ScaleFactor);
                axisXPoint = new Point3D(axisXPositivePoint, yDistance, xDistance);
                // Bold 9-point Tahoma in black. AutoHide and Selectable = false keep the label
                // passive in the viewport.
                this.XPlusText = new devDept.Eyeshot.Control.Labels.TextOnly(axisXPoint, "X", new System.Drawing.Font("Tahoma", 9, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black)
                {
                    Uid = Constants.Const_AxisLabel,
                    Selectable = false,
                    AutoHide = true
                };
                this.ViewportLayout_CMUWall.ActiveViewport.Labels.Add(XPlusText);

                Point3D axisZPoint = new Point3D(0, 0, 0);
                xDistance = 1;
                yDistance = -(0.5 * ScaleFactor);
                // The vertical label sits on world Z above the wall top. Its height is the sum of
                // the top, the base plate thickness, zDistance and 4 * ScaleFactor. Example:
                // BoxMax.Z 20, BPThickness 1, eccentricity Z 0 and ScaleFactor 1 give 20 + 1 + 3 +
                // 4 = 28. Without a wall entity it uses wallHeight + BPThickness.
                axisZPoint = new Point3D(0, yDistance, wallRef != null ? (wallRef).BoxMax.Z + BPThickness + zDistance + 4 * ScaleFactor : wallHeight + BPThickness);
                // The world Z axis is captioned "Y" here, which matches the vertical direction the
                // ledger view presents to the user.
                this.ZPlusText = new devDept.Eyeshot.Control.Labels.TextOnly(axisZPoint, "Y", new System.Drawing.Font("Tahoma", 9, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black)
                {
                    Uid = Constants.Const_AxisLabel,
                    Selectable = false,
                    AutoHide = true
                };
                this.ViewportLayout_CMUWall.ActiveViewport.Labels.Add(ZPlusText);
            }
            catch (EyeshotException ex)
            {
                // Failures are only logged. Labels already added before the exception stay in the
                // viewport.
                applicationLogger.ErrorAsync("Eyeshot : Error in function DisplayAxisLabels() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Masonry - Error in function DisplayAxisLabels(): ", ex);
            }
        }


        /// <summary>
        /// Rebuilds all axis graphics in a fixed order. The max distances must be computed before
        /// the axis lines, because the rectangular path reads XMaxDistance and YMaxDistance.
        /// </summary>
        public void DrawAxisEntities()
        {
            try
            {
                // Clearing the list first means it holds only the entities created during this
                // pass.
                this.AxisForceMomentEntityList.Clear();
                CalculateMinMaxPointofXY();
                DrawXYZAxisLines();
                DrawStraightArrow(Vector3D.AxisX, ForceXAxisValue);
                // Flange and Embedded fixtures get forces on all three axes plus three twisted
                // moment arrows. Every other fixture type gets only the X and Z force arrows.
                if (_valuesTo3D.SelectedFixtureType.Value == (int)StructureType.Flange || _valuesTo3D.SelectedFixtureType.Value == (int)StructureType.Embeded)
                {
                    DrawStraightArrow(Vector3D.AxisY, ForceYAxisValue);
                    DrawStraightArrow(Vector3D.AxisZ, ForceZAxisValue);
                    DrawTwistedArrow(Vector3D.AxisX, MomentXAxisValue);
                    DrawTwistedArrow(Vector3D.AxisY, MomentYAxisValue);
                    DrawTwistedArrow(Vector3D.AxisZ, MomentZAxisValue);
                }
                // This Z force arrow is drawn for every fixture type, after the optional
                // flange/embedded block.
                DrawStraightArrow(Vector3D.AxisZ, ForceZAxisValue);
                // The labels are added last, once all lines and arrows are in place.
                DisplayAxisLabels();
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : Error in function DrawAxisEntities() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function DrawAxisEntities(): ", ex);
            }
        }

        /// <summary>
        /// Sets XMaxDistance and YMaxDistance from whichever of the BP or BM extents is larger on
        /// each axis, adjusted by the profile eccentricity on that axis.
        /// </summary>
        private void CalculateMinMaxPointofXY()
        {
            try
            {
                // If the eccentricity exceeds the chosen extent, the eccentricity becomes the
                // distance. If it is nonzero, it is subtracted from the extent. If it is zero, the
                // extent is used unchanged. Example: BP 10, BM 8 and eccentricity 3 give 7.
                // Eccentricity 12 gives 12. Eccentricity -2 gives 10 - (-2) = 12.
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
                // The Y distance follows the same rules, using the BP/BM Y extents and the
                // profile's Y eccentricity.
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
                // On failure the previous XMaxDistance/YMaxDistance values stay, and the axis
                // lines drawn next use them.
                applicationLogger.ErrorAsync("Eyeshot : Error in function CalculateMinMaxPointofXY() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function CalculateMinMaxPointofXY(): ", ex);
            }
        }

        /// <summary>
        /// The function draw the x,y and z axis lines in the viewport.
        /// </summary>
        public void DrawXYZAxisLines()
        {
            // Ledger fixtures have their own line layout. Every other fixture type uses the
            // rectangular layout below.
            if (_valuesTo3D.SelectedFixtureType.Value == (int)StructureType.Ledger)
            {
                DrawXYZAxisLinesForLedger();
            }
            else
            {
                DrawXYZAxisLinesForRectangular();
            }
        }

        /// <summary>
        /// The function draws the X, Y, and Z axis lines for the rectangular wall structure.
        /// </summary>
        public void DrawXYZAxisLinesForRectangular()
        {
            // Computes an origin (xTranslate, yTranslate, zTranslate) and three lengths
            // (xDistance, angleradians, yDistance). It then draws three dotted lines starting at
            // that origin: one along X, one turned to vertical, and one turned across the wall.
            try
            {
                // Old dotted axis lines are removed from the viewport and from the tracked list so
                // a redraw does not duplicate them.
                RemoveEntityFromViewport("DottedLine");
                this.AxisForceMomentEntityList.RemoveAll(x => x.LineTypeName.Equals("DottedLine"));

                // These are defaults. Each location branch below overwrites the translations and
                // lengths it needs.
                double zDistance = ProfileEccentricity.Z + 5 * ScaleFactor;
                double xDistance = XMaxDistance + DimensionCorrectionFactor2;
                double yDistance = YMaxDistance + 2 * ScaleFactor;
                double xTranslate = ProfileEccentricity.X;
                double yTranslate = ProfileEccentricity.Y;
                double zTranslate = ProfileEccentricity.Z;
                double edgeTranslation = BPThickness;
                // anchorSpacing is used only where the origin steps past an extra anchor row in
                // the flange Y alignment.
                double anchorSpacing = GetAnchorSpacing();
                // Despite its name, angleradians holds the length of the vertical line, not an
                // angle.
                double angleradians;
                double offset = 0;

                //get the number of column value for offset
                if (IsCustomAnchorLayout)
                {
                    // For custom layouts, the offset shifts the origin toward the centre of the
                    // anchor columns. With nXSpacing 6: more than 3 columns gives 3 + 6 = 9,
                    // exactly 3 gives 6, 2 gives 3, and 1 gives 0.
                    if (MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols > 3)
                        offset = (MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing / 2) + MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing;
                    else if (MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols > 2)
                        offset = MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing;
                    else if (MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols > 1)
                        offset = (MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing / 2);
                    else
                        offset = 0;
                }

                // Outside fixtures put the origin on top of the wall, raised by the base plate
                // thickness.
                if (_valuesTo3D.SelectedFixtureLocation.Value == (int)StructureDropLocation.Outside)
                {
                    zTranslate = wallRef != null ? (wallRef).BoxMax.Z + edgeTranslation : wallHeight + edgeTranslation;

                    // For X+ walls the origin moves left of the profile by the edge distance. It
                    // also moves by half the anchor X spacing unless the fixture is embedded. An
                    // infinite edge uses a fixed 8 * ScaleFactor instead of the edge value.
                    if (_valuesTo3D.SelectedMasonryStructure.Value == (int)MasonryStructure.CMUWallXPlus)
                    {
                        // X+ direction alignment logic
                        xTranslate = (_valuesTo3D.SelectedFixtureType.Value == (int)StructureType.Embeded) ?
                            (IsEdgeCxPlusInfinity ? -(8 * ScaleFactor) : -EdgeCxPlusValue) :
                            (IsEdgeCxPlusInfinity ? -(8 * ScaleFactor) - (AnchorXSpacing / 2) :
                            ProfileEccentricity.X - EdgeCxPlusValue - (AnchorXSpacing / 2));

                        // A single anchor has no spacing to split, so only the edge distance is
                        // applied.
                        if (_valuesTo3D.SelectedLayoutPattern.Value == (int)AnchorLayoutPattern.Single)
                        {
                            xTranslate = IsEdgeCxPlusInfinity ? -(8 * ScaleFactor) : ProfileEccentricity.X - EdgeCxPlusValue;
                        }

                        // Custom flange layouts replace the half-spacing with the column-based
                        // offset computed above.
                        if (IsCustomAnchorLayout && _valuesTo3D.SelectedFixtureType.Value == (int)StructureType.Flange)
                        {
                            xTranslate = IsEdgeCxPlusInfinity ? -(8 * ScaleFactor) - offset : ProfileEccentricity.X - EdgeCxPlusValue - offset;
                        }

                        // Subtracting the origin makes the X line end at BoxMax.X + 2 *
                        // ScaleFactor. Example: ScaleFactor 1, eccentricity X 1, edge 4 and
                        // spacing 6 give origin -6, so the length is BoxMax.X + 8.
                        xDistance = (wallRef).BoxMax.X + 2 * ScaleFactor - xTranslate;
                    }
                    else if (_valuesTo3D.SelectedMasonryStructure.Value == (int)MasonryStructure.CMUWallXMinus)
                    {
                        // X- direction alignment logic
                        xTranslate = (_valuesTo3D.SelectedFixtureType.Value == (int)StructureType.Embeded) ?
                            (IsEdgeCxMinusInfinity ? (8 * ScaleFactor) : EdgeCxMinusValue) :
                             (IsEdgeCxMinusInfinity ? (AnchorXSpacing / 2) + (8 * ScaleFactor) :
                             ProfileEccentricity.X + EdgeCxMinusValue + (AnchorXSpacing / 2));

                        if (_valuesTo3D.SelectedLayoutPattern.Value == (int)AnchorLayoutPattern.Single)
                        {
                            xTranslate = IsEdgeCxMinusInfinity ? (8 * ScaleFactor) : ProfileEccentricity.X + EdgeCxMinusValue;
                        }

                        if (IsCustomAnchorLayout && _valuesTo3D.SelectedFixtureType.Value == (int)StructureType.Flange)
                        {
                            xTranslate = IsEdgeCxMinusInfinity ? offset + (8 * ScaleFactor) : ProfileEccentricity.X + EdgeCxMinusValue + offset;
                        }

                        // Inside this branch the X+ test cannot hold, so the length always becomes
                        // BoxMax.X + 2 * ScaleFactor minus the origin.
                        xDistance = _valuesTo3D.SelectedMasonryStructure.Value == (int)MasonryStructure.CMUWallXPlus ? (XMaxDistance + DimensionCorrectionFactor2) : ((wallRef).BoxMax.X + 2 * ScaleFactor - xTranslate);
                    }
                    else
                    {
                        // Here the wall is neither X+ nor X-, so the origin stays at the profile
                        // eccentricity and the line runs to BoxMax.X + 2 * ScaleFactor.
                        xTranslate = ProfileEccentricity.X;
                        xDistance = _valuesTo3D.SelectedMasonryStructure.Value == (int)MasonryStructure.CMUWallXPlus ? (XMaxDistance + DimensionCorrectionFactor2) : ((wallRef).BoxMax.X + 2 * ScaleFactor);
                    }

                    // By default the origin is centred on the block width, and the cross line
                    // spans the unit width plus 3 * ScaleFactor.
                    yTranslate = (ProfileEccentricity.Y) + (BlockW / 2);
                    yDistance = _valuesTo3D.SelectedMasonryUnitSize.Width + 3 * ScaleFactor;

                    // This condition reduces to: flange fixture and (IsBasePlateMove or
                    // Isedgecyplus or unequal Cy edge values).
                    if (_valuesTo3D.SelectedFixtureType.Value == (int)StructureType.Flange && (IsBasePlateMove || ((!Isedgecyplus && EdgeCyPlusValue != EdgeCyMinusValue) || Isedgecyplus)))
                    {
                        // Single, stagger, symmetric and custom 1x2 layouts at 0, 180 or 360
                        // degrees align the origin to the edge distance alone. Other layouts also
                        // step by anchorSpacing. Example: BlockW 8, eccentricity 0, Cy+ edge 2
                        // gives 6, or 3 with anchorSpacing 3.
                        if (_valuesTo3D.SelectedLayoutPattern.Value == (int)AnchorLayoutPattern.Single || (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.Value == (int)AnchorLayoutPattern.Stagger || MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.Value == (int)AnchorLayoutPattern.Symmetric || (IsCustomAnchorLayout && MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfRows == 1 && MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols == 2)) && (_valuesTo3D.AnchorRotation == 0 || _valuesTo3D.AnchorRotation == 180 || _valuesTo3D.AnchorRotation == 360))
                            yTranslate = Isedgecyplus ? (ProfileEccentricity.Y + BlockW) - EdgeCyPlusValue : ProfileEccentricity.Y + EdgeCyMinusValue;
                        else
                            yTranslate = Isedgecyplus ? (ProfileEccentricity.Y + BlockW) - (anchorSpacing + EdgeCyPlusValue) : ProfileEccentricity.Y + anchorSpacing + EdgeCyMinusValue;
                        // When measuring from the Cy+ side, the cross line is lengthened by that
                        // edge value.
                        yDistance = Isedgecyplus ? yDistance + EdgeCyPlusValue : yDistance;
                    }
                    // A moved embedded plate takes its Y origin straight from the block width and
                    // edge value, without the profile eccentricity.
                    if (_valuesTo3D.SelectedFixtureType.Value == (int)StructureType.Embeded)
                    {
                        if (IsBasePlateMove)
                            yTranslate = IsBasePlateMove ? Isedgecyplus ? BlockW - EdgeCyPlusValue : EdgeCyMinusValue : ProfileEccentricity.Y + BlockW / 2;
                    }
                    // Outside fixtures use a fixed vertical line length of 5 * ScaleFactor.
                    angleradians = 5 * ScaleFactor;
                }
                else if (_valuesTo3D.SelectedFixtureLocation.Value == (int)StructureDropLocation.Inside)
                {
                    // X direction alignment logic
                    if (_valuesTo3D.SelectedMasonryStructure.Value == (int)MasonryStructure.CMUWallXPlus)
                    {
                        // Inside fixtures use the same X alignment rules as the outside branch.
                        xTranslate = (_valuesTo3D.SelectedFixtureType.Value == (int)StructureType.Embeded) ?
                            (IsEdgeCxPlusInfinity ? -(8 * ScaleFactor) : -EdgeCxPlusValue) :
                            (IsEdgeCxPlusInfinity ? -(8 * ScaleFactor) - (AnchorXSpacing / 2) :
                            ProfileEccentricity.X - EdgeCxPlusValue - (AnchorXSpacing / 2));

                        if (_valuesTo3D.SelectedLayoutPattern.Value == (int)AnchorLayoutPattern.Single)
                        {
                            xTranslate = IsEdgeCxPlusInfinity ? -(8 * ScaleFactor) : ProfileEccentricity.X - EdgeCxPlusValue;
                        }

                        if (IsCustomAnchorLayout && _valuesTo3D.SelectedFixtureType.Value == (int)StructureType.Flange)
                        {
                            xTranslate = IsEdgeCxPlusInfinity ? -(offset) - 8 * ScaleFactor : ProfileEccentricity.X - EdgeCxPlusValue - offset;
                        }

                        xDistance = (wallRef).BoxMax.X + 2 * ScaleFactor - xTranslate;
                    }
                    else if (_valuesTo3D.SelectedMasonryStructure.Value == (int)MasonryStructure.CMUWallXMinus)
                    {
                        xTranslate = (_valuesTo3D.SelectedFixtureType.Value == (int)StructureType.Embeded) ?
                            (IsEdgeCxMinusInfinity ? (8 * ScaleFactor) : EdgeCxMinusValue) :
                             (IsEdgeCxMinusInfinity ? (AnchorXSpacing / 2) + (8 * ScaleFactor) :
                             ProfileEccentricity.X + EdgeCxMinusValue + (AnchorXSpacing / 2));

                        if (_valuesTo3D.SelectedLayoutPattern.Value == (int)AnchorLayoutPattern.Single)
                        {
                            xTranslate = IsEdgeCxMinusInfinity ? (8 * ScaleFactor) : ProfileEccentricity.X + EdgeCxMinusValue;
                        }

                        if (IsCustomAnchorLayout && _valuesTo3D.SelectedFixtureType.Value == (int)StructureType.Flange)
                        {
                            xTranslate = IsEdgeCxMinusInfinity ? offset + (8 * ScaleFactor) : ProfileEccentricity.X + EdgeCxMinusValue + offset;
                        }

                        xDistance = _valuesTo3D.SelectedMasonryStructure.Value == (int)MasonryStructure.CMUWallXPlus ? (XMaxDistance + DimensionCorrectionFactor2) : ((wallRef).BoxMax.X + 2 * ScaleFactor - xTranslate);
                    }
                    else
                    {
                        xTranslate = ProfileEccentricity.X;
                        xDistance = _valuesTo3D.SelectedMasonryStructure.Value == (int)MasonryStructure.CMUWallXPlus ? (XMaxDistance + DimensionCorrectionFactor2) : ((wallRef).BoxMax.X + 2 * ScaleFactor);
                    }

                    // For inside fixtures the height of the origin comes from the Cy- edge. Flange
                    // fixtures measure from the wall bottom plus half the anchor pattern height.
                    // Embedded fixtures subtract EdgeYLevy. An infinite edge contributes 0.
                    double yFromBox;
                    if (_valuesTo3D.SelectedFixtureType.Value == (int)StructureType.Flange)
                    {
                        // Without a wall entity, the wall bottom is taken as -(EdgeYLevy + BlockH
                        // / 2).
                        double wallBoxMinZ = wallRef?.BoxMin.Z ?? -(EdgeYLevy + BlockH / 2);
                        // Example: wall bottom -4, Cy- edge 2 and pattern half-height 1.5 give
                        // -0.5.
                        yFromBox = IsEdgeCyMinusInfinity ? 0 : wallBoxMinZ + EdgeCyMinusValue + GetAnchorPatternHalfHeightZ(SelectedAnchorPatternName);
                    }
                    else if (_valuesTo3D.SelectedFixtureType.Value == (int)StructureType.Embeded)
                    {
                        yFromBox = IsEdgeCyMinusInfinity ? 0 : EdgeCyMinusValue - EdgeYLevy;
                    }
                    else
                    {
                        yFromBox = 0;
                    }

                    // The bed-joint offset is subtracted so the origin sits at the joint-adjusted
                    // height.
                    zTranslate = ProfileEccentricity.Y + yFromBox - GetBedJointVerticalOffset();
                    // The origin sits in front of the wall face, one base plate thickness toward
                    // -Y.
                    yTranslate = -edgeTranslation;
                    // If the origin is below zero, the vertical line is lengthened by that depth
                    // so it still reaches 5 * ScaleFactor above the wall top. Example: top 10,
                    // origin -3 and ScaleFactor 1 give length 18, running from -3 to 15.
                    angleradians = zTranslate < 0 ? (wallRef).BoxMax.Z - zTranslate + 5 * ScaleFactor : (wallRef).BoxMax.Z + 4 * ScaleFactor;
                    // Here yDistance sets the length of the third line, which the rotation below
                    // points toward -Y.
                    yDistance = ProfileEccentricity.Z + 5 * ScaleFactor;
                }
                else
                {
                    // For any other fixture location, the origin height follows the same edge
                    // rules as inside fixtures, but the origin is moved past the right side of the
                    // wall.
                    double yFromBox;
                    if (_valuesTo3D.SelectedFixtureType.Value == (int)StructureType.Flange)
                    {
                        double wallBoxMinZ = wallRef?.BoxMin.Z ?? -(EdgeYLevy + BlockH / 2);
                        yFromBox = IsEdgeCyMinusInfinity ? 0 : wallBoxMinZ + EdgeCyMinusValue + GetAnchorPatternHalfHeightZ(SelectedAnchorPatternName);
                    }
                    else if (_valuesTo3D.SelectedFixtureType.Value == (int)StructureType.Embeded)
                    {
                        yFromBox = IsEdgeCyMinusInfinity ? 0 : EdgeCyMinusValue - EdgeYLevy;
                    }
                    else
                    {
                        yFromBox = 0;
                    }

                    zTranslate = ProfileEccentricity.Y + yFromBox - GetBedJointVerticalOffset();

                    // The right-side clearance is the flange thickness of PM when PM exists,
                    // otherwise 1 * ScaleFactor.
                    double rightOffset = PM != null ? PM.ThicknessFlange : 1 * ScaleFactor;
                    // Embedded fixtures offset from the wall's right edge by
                    // DimensionCorrectionFactor. Others also add the fixture thickness. Without a
                    // wall entity, the origin is the midpoint of the BM X extents.
                    xTranslate = _valuesTo3D.SelectedFixtureType.Value == (int)StructureType.Embeded ?
                        (wallRef).BoxMax.X + DimensionCorrectionFactor :
                        wallRef != null ? (wallRef).BoxMax.X + _valuesTo3D.FixtureThickness + rightOffset : BMXMaxDistance / 2 + BMXMinDistance / 2;

                    // In this branch the across-wall coordinate is driven by the X eccentricity
                    // and the Cx edge values rather than the Y/Cy values.
                    yTranslate = ProfileEccentricity.X + BlockW / 2;
                    yDistance = _valuesTo3D.SelectedMasonryUnitSize.Width + 3 * ScaleFactor;
                    // This condition reduces to: flange fixture and (IsBasePlateMove or
                    // Isedgecyplus or unequal Cx edge values).
                    if (_valuesTo3D.SelectedFixtureType.Value == (int)StructureType.Flange && (IsBasePlateMove || ((!Isedgecyplus && EdgeCxPlusValue != EdgeCxMinusValue) || Isedgecyplus)))
                    {
                        if (_valuesTo3D.SelectedLayoutPattern.Value == (int)AnchorLayoutPattern.Single)
                            yTranslate = Isedgecyplus ? (ProfileEccentricity.X + BlockW) - EdgeCxPlusValue : ProfileEccentricity.X + EdgeCxMinusValue;
                        else
                            yTranslate = Isedgecyplus ? (ProfileEccentricity.X + BlockW) - (anchorSpacing + EdgeCxPlusValue) : ProfileEccentricity.X + anchorSpacing + EdgeCxMinusValue;
                        yDistance = Isedgecyplus ? yDistance + EdgeCxPlusValue : yDistance;
                    }
                    // A moved embedded plate uses the block width and the Cx edge values directly.
                    if (_valuesTo3D.SelectedFixtureType.Value == (int)StructureType.Embeded && IsBasePlateMove)
                    {
                        yTranslate = IsBasePlateMove ? Isedgecyplus ? BlockW - EdgeCxPlusValue : EdgeCxMinusValue : ProfileEccentricity.Y + BlockW / 2;
                    }
                    // The vertical line reaches 2 * ScaleFactor above the wall top, lengthened by
                    // the depth of a negative Y eccentricity.
                    angleradians = ProfileEccentricity.Y < 0 ? (wallRef).BoxMax.Z - ProfileEccentricity.Y + 2 * ScaleFactor : (wallRef).BoxMax.Z + 2 * ScaleFactor;
                    // Only a short 5 * ScaleFactor X stub is drawn from the side-mounted origin.
                    xDistance = 5 * ScaleFactor;
                }
                // LineThickness is a shared field, and all three lines below use its value.
                LineThickness = 3;

                Plane axisPlane = Plane.XY;
                // The X line is built from 0 to xDistance in the XY plane and then moved to the
                // shared origin.
                devDept.Eyeshot.Entities.Line xAxisEntity = new devDept.Eyeshot.Entities.Line(axisPlane, new Point2D(new Point3D(0, 0, 0)), new Point2D(new Point3D(xDistance, 0, 0)))
                {
                    LineTypeMethod = devDept.Eyeshot.Entities.colorMethodType.byLayer,
                    LineWeight = LineThickness,
                    LineTypeName = "DottedLine",
                    Selectable = false
                };
                xAxisEntity.Translate(xTranslate, yTranslate, zTranslate);
                // Each line is added to the viewport and to AxisForceMomentEntityList. Its
                // "DottedLine" type name is what the removal at the top of this method matches on
                // the next redraw.
                this.ViewportLayout_CMUWall.Entities.Add(xAxisEntity, "Default", BlackColor);
                this.AxisForceMomentEntityList.Add(xAxisEntity);
                // Rotating the plane -90 degrees about Y turns its X direction toward world +Z, so
                // the next line is vertical.
                axisPlane.Rotate((Math.PI / 180) * -90, Vector3D.AxisY, new Point3D(0, 0, 0));

                devDept.Eyeshot.Entities.Line zAxisEntity = new devDept.Eyeshot.Entities.Line(axisPlane, new Point2D(new Point3D(0, 0, 0)), new Point2D(new Point3D(angleradians, 0, 0)))
                {
                    LineTypeMethod = devDept.Eyeshot.Entities.colorMethodType.byLayer,
                    LineWeight = LineThickness,
                    LineTypeName = "DottedLine",
                    Selectable = false
                };
                zAxisEntity.Translate(xTranslate, yTranslate, zTranslate);
                this.ViewportLayout_CMUWall.Entities.Add(zAxisEntity, "Default", BlackColor);
                this.AxisForceMomentEntityList.Add(zAxisEntity);
                if (_valuesTo3D.SelectedFixtureLocation.Value == (int)StructureDropLocation.Inside)
                {
                    // The second rotation about X turns the plane's X direction toward -Y for
                    // inside fixtures and toward +Y otherwise, which sets the direction of the
                    // third line.
                    axisPlane.Rotate((Math.PI / 180) * 90, Vector3D.AxisX, new Point3D(0, 0, 0));
                }
                else
                {
                    axisPlane.Rotate((Math.PI / 180) * -90, Vector3D.AxisX, new Point3D(0, 0, 0));
                }


                // Only flange and embedded fixtures get the third, across-wall line.
                if (_valuesTo3D.SelectedFixtureType.Value == (int)StructureType.Flange || _valuesTo3D.SelectedFixtureType.Value == (int)StructureType.Embeded)
                {
                    devDept.Eyeshot.Entities.Line yAxisEntity = new devDept.Eyeshot.Entities.Line(axisPlane, new Point2D(new Point3D(0, 0, 0)), new Point2D(new Point3D(yDistance, 0, 0)))
                    {
                        LineTypeMethod = devDept.Eyeshot.Entities.colorMethodType.byLayer,
                        LineWeight = LineThickness,
                        LineTypeName = "DottedLine",
                        Selectable = false,
                    };
                    // The same translation as the other two lines makes all three start at one
                    // common point.
                    yAxisEntity.Translate(xTranslate, yTranslate, zTranslate);
                    this.ViewportLayout_CMUWall.Entities.Add(yAxisEntity, "Default", BlackColor);
                    this.AxisForceMomentEntityList.Add(yAxisEntity);
                }
            }
            catch (EyeshotException ex)
            {
                // Marking the render as incomplete records that the axis lines may be partly drawn
                // after an error.
                is3DRendered = false;
                applicationLogger.ErrorAsync("Eyeshot : Error in function DrawXYZAxisLines() : ", ex);
            }
            catch (Exception ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("Masonry - Error in function DrawXYZAxisLines(): ", ex);
            }
        }
        #endregion
    }
}
