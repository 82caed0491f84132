/*
 * Draws one force arrow for a rectangular base plate in the CMU wall 3D view. It builds an Eyeshot
 * arrow mesh along the given axis and works out where to put it from several inputs held on the
 * control and in _valuesTo3D: the fixture location, masonry structure, fixture type, layout
 * pattern and edge distances. It then replaces any earlier arrow and leader label for the same
 * axis. The old arrow is found by its LineTypeName and the old label by its Uid, both built from
 * the per-axis constant, so repeated calls for one axis swap the arrow rather than stack a new
 * one. The sign of ForceValue sets the arrow's direction and colour, while the label text comes
 * from the control's per-axis force values.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.ViewModel;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    using LayoutPattern = CMUWallLookupTableColumns.InstallationLayout;
    using FixtureType = CMUWallLookupTableColumns.FixtureType;
    using FixtureLocation = CMUWallLookupTableColumns.FixtureLocation;
    using MasonryStructure = CMUWallLookupTableColumns.MasonryStructure;
    public partial class CMUWall_Layout : UserControl
    {
        /// <summary>
        /// axis is compared by exact equality with Vector3D.AxisX and Vector3D.AxisY, and anything
        /// else, including a negated or non-unit vector, is drawn as the Z arrow. ForceValue is
        /// only tested for sign and for zero. Zero or positive gives the forward direction, and
        /// zero also turns the arrow gray and, on Y and Z, makes it unselectable. The number
        /// printed on the label is read from ForceXAxisValue, ForceYAxisValue or ForceZAxisValue,
        /// not from ForceValue.
        /// </summary>
        public void DrawStraightArrowForRectangular(Vector3D axis, double ForceValue)
        {
            try
            {
                // The arrow mesh is created starting at the model origin and moved into place
                // later with Translate, so every placement below is an absolute position measured
                // from the origin.
                Point3D diractionVector = new Point3D(0, 0, 0);

                Vector3D zAxis = axis;

                // All arrow proportions scale with ScaleFactor. With ScaleFactor 1 the body radius
                // is 0.12, the body length 2, the head base radius 0.24 and the head height 0.48,
                // so the whole arrow is 2.48 long.
                var bodyRadius = this.ScaleFactor * 0.12;
                var bodyLength = this.ScaleFactor * 2;
                var headBaseRadius = bodyRadius * 2;
                var headHeight = bodyRadius * 4;
                // Minus 180 degrees in radians. Rotating the mesh by it about an axis
                // perpendicular to the arrow turns the arrow around to point the opposite way for
                // negative forces.
                double RadianAngle = devDept.Geometry.Utility.DegToRad(-180);
                // Number of facets around the arrow's circumference for the smooth mesh.
                var sides = 200;
                LeaderAndText leaderTextPoint = null;
                Point3D startPointModel = null;
                List<Point3D> points = new List<Point3D> { };
                double value = 0;
                // Full tail-to-tip length, used later to lift the Z label to the middle of the
                // arrow.
                double arrowLength = bodyLength + headHeight;
                Mesh arrow = Mesh.CreateArrow(diractionVector, zAxis, bodyRadius, bodyLength, headBaseRadius, headHeight, sides, Mesh.natureType.Smooth, Mesh.edgeStyleType.Sharp);
                // Each coordinate starts from ProfileEccentricity, and the fixture-location
                // branches below overwrite some or all of the three.
                double profileEccentricityZ = this.ProfileEccentricity.Z;
                double profileEccentricityX = this.ProfileEccentricity.X;
                double profileEccentricityY = this.ProfileEccentricity.Y;
                double nXSpacing = 0;
                // For custom anchor layouts the X shift depends on the business object's column
                // count. More than 3 columns gives 1.5 times nXSpacing, exactly 3 gives nXSpacing,
                // exactly 2 gives half of it, and 1 or fewer gives 0. For example, nXSpacing 8
                // with 4 columns gives 4 + 8 = 12. Outside custom layouts the value stays 0, and
                // it is only read in branches that also require a custom layout.
                if (this.IsCustomAnchorLayout)
                {
                    if (MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols > 3)
                    {
                        nXSpacing = ((MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing / 2) + MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing);
                    }
                    else if (MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols > 2)
                    {
                        nXSpacing = MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing;
                    }
                    else if (MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols > 1)
                    {
                        nXSpacing = MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing / 2;
                    }
                    else
                    {
                        nXSpacing = 0;
                    }
                }
                // Spacing used to step the Y position in from the edge distance for headed-anchor
                // layouts that do not qualify for the edge-only placement.
                var anchorSpacing = GetAnchorSpacing();

                // Bottom-of-wall fixtures put every arrow at the wall top plus base plate
                // thickness. When wallRef is null, wallHeight stands in for the wall's maximum Z.
                if (_valuesTo3D.SelectedFixtureLocation.Value == (int)FixtureLocation.offBottomOfWall)
                {
                    profileEccentricityZ = this.wallRef != null ? this.wallRef.BoxMax.Z + BPThickness : this.wallHeight + BPThickness;
                    // The Y arrow is pushed past the block by BlockW plus 9.4 scale units; every
                    // other arrow sits at mid-block width. With ProfileEccentricity.Y 0, BlockW 8
                    // and ScaleFactor 1 this gives 17.4 for the Y arrow and 4 otherwise.
                    profileEccentricityY = Vector3D.AxisY == axis ? (this.ProfileEccentricity.Y) + this.BlockW + (9.4) * ScaleFactor : (this.ProfileEccentricity.Y) + this.BlockW / 2;

                    if (_valuesTo3D.SelectedFixtureType.Value == (int)FixtureType.HeadedAnchor)
                    {
                        // Edge-driven Y placement for headed anchors applies when the base plate
                        // was moved, when Isedgecyplus is set, or when the Cy+ and Cy- edge
                        // distances differ.
                        if (IsBasePlateMove || (!Isedgecyplus && this.EdgeCyPlusValue != this.EdgeCyMinusValue) || Isedgecyplus)
                        {
                            // Perimeter, equally spaced and staggered layouts, or a custom layout
                            // of one row and two columns, together with an anchor rotation of 0,
                            // 180 or 360, place the non-Y arrows at the edge distance alone. The
                            // perimeter test reads _valuesTo3D, while the other pattern and
                            // row/column tests read the business object.
                            if ((_valuesTo3D.SelectedLayoutPattern.Value == (int)LayoutPattern.Perimeter) ||
                                (((MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.Value == (int)LayoutPattern.EquallySpaced) ||
                                (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.Value == (int)LayoutPattern.StaggeredPattern) ||
                                ((this.IsCustomAnchorLayout && MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfRows == 1) && (MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols == 2))) &&
                                (_valuesTo3D.AnchorRotation == 0 || _valuesTo3D.AnchorRotation == 180 || _valuesTo3D.AnchorRotation == 360)))
                            {
                                // For the Y arrow the edge distance is added to the clearance
                                // offset. For the others, Isedgecyplus measures in from the far
                                // block face (BlockW minus Cy+), and otherwise the position is
                                // measured from the near face (plus Cy-).
                                profileEccentricityY = Vector3D.AxisY == axis ? (this.ProfileEccentricity.Y) + this.BlockW + (9.4) * ScaleFactor + (Isedgecyplus ? this.EdgeCyPlusValue : this.EdgeCyMinusValue) : Isedgecyplus ? this.ProfileEccentricity.Y + BlockW - this.EdgeCyPlusValue : this.ProfileEccentricity.Y + this.EdgeCyMinusValue;
                            }
                            else
                            {
                                // Same as the edge-only case, but the non-Y arrows are also
                                // stepped in by anchorSpacing from the chosen edge.
                                profileEccentricityY = Vector3D.AxisY == axis ? (this.ProfileEccentricity.Y) + this.BlockW + (9.4) * ScaleFactor + (Isedgecyplus ? this.EdgeCyPlusValue : this.EdgeCyMinusValue) : Isedgecyplus ? this.ProfileEccentricity.Y + BlockW - (anchorSpacing + this.EdgeCyPlusValue) : this.ProfileEccentricity.Y + anchorSpacing + this.EdgeCyMinusValue;
                            }
                        }
                    }

                    // Anchor bolts on a moved base plate put the non-Y arrows at BlockW minus Cy+
                    // or at Cy-, measured from zero rather than from ProfileEccentricity.Y.
                    if (_valuesTo3D.SelectedFixtureType.Value == (int)FixtureType.AnchorBolt && IsBasePlateMove)
                        profileEccentricityY = Vector3D.AxisY == axis ? (this.ProfileEccentricity.Y) + this.BlockW + (9.4) * ScaleFactor : IsBasePlateMove ? (Isedgecyplus ? this.BlockW - this.EdgeCyPlusValue : this.EdgeCyMinusValue) : this.ProfileEccentricity.Y + this.BlockW / 2;

                    // For an outside-face pull the X arrow sits 8 scale units beyond the wall's
                    // maximum X. The other arrows go to the negative X side: at -8 scale units
                    // when Cx+ is infinite, otherwise at minus the Cx+ edge distance. Headed
                    // anchors are shifted a further half of AnchorXSpacing.
                    if (_valuesTo3D.SelectedMasonryStructure.Value == (int)MasonryStructure.OutsideFacePull)
                    {
                        profileEccentricityX = Vector3D.AxisX == axis ? (this.wallRef.BoxMax.X + 8 * ScaleFactor) + this.ProfileEccentricity.X : _valuesTo3D.SelectedFixtureType.Value == (int)FixtureType.AnchorBolt ? (IsEdgeCxPlusInfinity) ? (-(8 * ScaleFactor)) : -this.EdgeCxPlusValue : (IsEdgeCxPlusInfinity) ? (-(8 * ScaleFactor)) - (this.AnchorXSpacing / 2) : (this.ProfileEccentricity.X - this.EdgeCxPlusValue - (this.AnchorXSpacing / 2));
                        // Perimeter headed anchors drop the half-spacing shift. The custom-layout
                        // test runs afterwards and overwrites this with the nXSpacing shift, so
                        // the custom case wins when both conditions hold.
                        if ((_valuesTo3D.SelectedLayoutPattern.Value == (int)LayoutPattern.Perimeter) && (_valuesTo3D.SelectedFixtureType.Value == (int)FixtureType.HeadedAnchor))
                        {
                            profileEccentricityX = Vector3D.AxisX == axis ? (this.wallRef.BoxMax.X + 8 * ScaleFactor) + this.ProfileEccentricity.X : (IsEdgeCxPlusInfinity) ? (-(8 * ScaleFactor)) : (this.ProfileEccentricity.X - this.EdgeCxPlusValue);
                        }
                        if (this.IsCustomAnchorLayout && _valuesTo3D.SelectedFixtureType.Value == (int)FixtureType.HeadedAnchor)
                        {
                            profileEccentricityX = Vector3D.AxisX == axis ? (this.wallRef.BoxMax.X + 8 * ScaleFactor) + this.ProfileEccentricity.X : (IsEdgeCxPlusInfinity) ? (-(8 * ScaleFactor)) - (nXSpacing) : (this.ProfileEccentricity.X - this.EdgeCxPlusValue - (nXSpacing));
                        }
                    }
                    else if (_valuesTo3D.SelectedMasonryStructure.Value == (int)MasonryStructure.StandardBrick)
                    {
                        // Standard brick mirrors the outside-face-pull rules onto the positive X
                        // side. It uses the Cx- edge distance, or +8 scale units when Cx- is
                        // infinite, and places the X arrow only 6 units past the wall.
                        profileEccentricityX = Vector3D.AxisX == axis ? (this.wallRef.BoxMax.X + 6 * ScaleFactor) + this.ProfileEccentricity.X : _valuesTo3D.SelectedFixtureType.Value == (int)FixtureType.AnchorBolt ? (IsEdgeCxMinusInfinity) ? (8 * ScaleFactor) : this.EdgeCxMinusValue : (IsEdgeCxMinusInfinity) ? (8 * ScaleFactor) + (this.AnchorXSpacing / 2) : (this.ProfileEccentricity.X + this.EdgeCxMinusValue + (this.AnchorXSpacing / 2));
                        if ((_valuesTo3D.SelectedLayoutPattern.Value == (int)LayoutPattern.Perimeter) && (_valuesTo3D.SelectedFixtureType.Value == (int)FixtureType.HeadedAnchor))
                        {
                            profileEccentricityX = Vector3D.AxisX == axis ? (this.wallRef.BoxMax.X + 6 * ScaleFactor) + this.ProfileEccentricity.X : (IsEdgeCxMinusInfinity) ? (8 * ScaleFactor) : (this.ProfileEccentricity.X + this.EdgeCxMinusValue);
                        }
                        // Custom headed-anchor layouts add nXSpacing instead. When Cx- is infinite
                        // the position is nXSpacing plus 8 scale units, without
                        // ProfileEccentricity.X.
                        if (this.IsCustomAnchorLayout && _valuesTo3D.SelectedFixtureType.Value == (int)FixtureType.HeadedAnchor)
                        {
                            profileEccentricityX = Vector3D.AxisX == axis ? (this.wallRef.BoxMax.X + 6 * ScaleFactor) + this.ProfileEccentricity.X : (IsEdgeCxMinusInfinity) ? (nXSpacing + 8 * ScaleFactor) : (this.ProfileEccentricity.X + this.EdgeCxMinusValue + (nXSpacing));
                        }
                    }
                    else
                        profileEccentricityX = Vector3D.AxisX == axis ? (this.wallRef.BoxMax.X + 6 * ScaleFactor) + this.ProfileEccentricity.X : this.ProfileEccentricity.X;

                }
                else if (_valuesTo3D.SelectedFixtureLocation.Value == (int)FixtureLocation.offTopOfWall)
                {
                    // Top-of-wall fixtures follow the same X rules as the bottom-of-wall case; Y
                    // and Z are worked out separately further down.
                    if (_valuesTo3D.SelectedMasonryStructure.Value == (int)MasonryStructure.OutsideFacePull)
                    {
                        profileEccentricityX = Vector3D.AxisX == axis ? (this.wallRef.BoxMax.X + 8 * ScaleFactor) + this.ProfileEccentricity.X : _valuesTo3D.SelectedFixtureType.Value == (int)FixtureType.AnchorBolt ? (IsEdgeCxPlusInfinity) ? (-(8 * ScaleFactor)) : -this.EdgeCxPlusValue : (IsEdgeCxPlusInfinity) ? (-(8 * ScaleFactor)) - (this.AnchorXSpacing / 2) : (this.ProfileEccentricity.X - this.EdgeCxPlusValue - (this.AnchorXSpacing / 2));
                        if ((_valuesTo3D.SelectedLayoutPattern.Value == (int)LayoutPattern.Perimeter) && (_valuesTo3D.SelectedFixtureType.Value == (int)FixtureType.HeadedAnchor))
                        {
                            profileEccentricityX = Vector3D.AxisX == axis ? (this.wallRef.BoxMax.X + 8 * ScaleFactor) + this.ProfileEccentricity.X : (IsEdgeCxPlusInfinity) ? (-(8 * ScaleFactor)) : (this.ProfileEccentricity.X - this.EdgeCxPlusValue);
                        }
                        if (this.IsCustomAnchorLayout && _valuesTo3D.SelectedFixtureType.Value == (int)FixtureType.HeadedAnchor)
                        {
                            profileEccentricityX = Vector3D.AxisX == axis ? (this.wallRef.BoxMax.X + 8 * ScaleFactor) + this.ProfileEccentricity.X : (IsEdgeCxPlusInfinity) ? (-(8 * ScaleFactor)) - (nXSpacing) : (this.ProfileEccentricity.X - this.EdgeCxPlusValue - (nXSpacing));
                        }
                    }
                    else if (_valuesTo3D.SelectedMasonryStructure.Value == (int)MasonryStructure.StandardBrick)
                    {
                        profileEccentricityX = Vector3D.AxisX == axis ? (this.wallRef.BoxMax.X + 6 * ScaleFactor) + this.ProfileEccentricity.X : _valuesTo3D.SelectedFixtureType.Value == (int)FixtureType.AnchorBolt ? (IsEdgeCxMinusInfinity) ? (8 * ScaleFactor) : this.EdgeCxMinusValue : (IsEdgeCxMinusInfinity) ? (8 * ScaleFactor) + (this.AnchorXSpacing / 2) : (this.ProfileEccentricity.X + this.EdgeCxMinusValue + (this.AnchorXSpacing / 2));
                        if ((_valuesTo3D.SelectedLayoutPattern.Value == (int)LayoutPattern.Perimeter) && (_valuesTo3D.SelectedFixtureType.Value == (int)FixtureType.HeadedAnchor))
                        {
                            profileEccentricityX = Vector3D.AxisX == axis ? (this.wallRef.BoxMax.X + 6 * ScaleFactor) + this.ProfileEccentricity.X : (IsEdgeCxMinusInfinity) ? (8 * ScaleFactor) : (this.ProfileEccentricity.X + this.EdgeCxMinusValue);
                        }
                        if (this.IsCustomAnchorLayout && _valuesTo3D.SelectedFixtureType.Value == (int)FixtureType.HeadedAnchor)
                        {
                            profileEccentricityX = Vector3D.AxisX == axis ? (this.wallRef.BoxMax.X + 6 * ScaleFactor) + this.ProfileEccentricity.X : (IsEdgeCxMinusInfinity) ? (nXSpacing + 8 * ScaleFactor) : (this.ProfileEccentricity.X + this.EdgeCxMinusValue + (nXSpacing));
                        }
                    }
                    else
                        profileEccentricityX = Vector3D.AxisX == axis ? (this.wallRef.BoxMax.X + 6 * ScaleFactor) + this.ProfileEccentricity.X : this.ProfileEccentricity.X;

                    // Vertical edge offset. Anchor bolts use Cy- minus EdgeYLevy; headed anchors
                    // use the wall bottom plus Cy- plus half the anchor pattern height. An
                    // infinite Cy- gives 0 in both cases. Without wallRef the wall bottom is taken
                    // as -(EdgeYLevy + BlockH/2), so EdgeYLevy 4 and BlockH 8 give -8.
                    double edgeCyValue = _valuesTo3D.SelectedFixtureType.Value == (int)FixtureType.AnchorBolt ? (IsEdgeCyMinusInfinity) ? 0 : this.EdgeCyMinusValue - this.EdgeYLevy : 0;
                    double wallBoxMinZ = this.wallRef?.BoxMin.Z ?? -(EdgeYLevy + this.BlockH / 2);
                    var edgeCyValue5 = _valuesTo3D.SelectedFixtureType.Value == (int)FixtureType.HeadedAnchor ? (IsEdgeCyMinusInfinity) ? 0 : wallBoxMinZ + EdgeCyMinusValue + GetAnchorPatternHalfHeightZ(this.SelectedAnchorPatternName) : 0;
                    // For the Z arrow, this branch and the else branch produce the same height:
                    // the wall top plus base plate thickness, plus ProfileEccentricity.Y only when
                    // that value is not negative.
                    if (_valuesTo3D.SelectedFixtureType.Value == (int)FixtureType.HeadedAnchor && Vector3D.AxisZ == axis)
                    {
                        profileEccentricityZ = this.wallRef != null ? (this.ProfileEccentricity.Y < 0) ? this.wallRef.BoxMax.Z + BPThickness : this.wallRef.BoxMax.Z + BPThickness + this.ProfileEccentricity.Y : wallHeight + BPThickness;
                    }
                    else
                    {
                        // Only the edge offset for the selected fixture type is used; the other
                        // one was computed as 0.
                        var edgeCyValue2 =
                            _valuesTo3D.SelectedFixtureType.Value == (int)FixtureType.HeadedAnchor
                                ? edgeCyValue5
                                : edgeCyValue;
                        // Non-Z arrows sit at ProfileEccentricity.Y plus the chosen edge offset,
                        // lowered by the bed joint vertical offset.
                        profileEccentricityZ = Vector3D.AxisZ == axis ? (this.wallRef != null ? (this.ProfileEccentricity.Y < 0) ? this.wallRef.BoxMax.Z + BPThickness : this.wallRef.BoxMax.Z + BPThickness + this.ProfileEccentricity.Y : wallHeight + BPThickness) : this.ProfileEccentricity.Y + edgeCyValue2 - this.GetBedJointVerticalOffset();
                    }
                    // At the top of the wall the Y arrow is placed at -(ProfileEccentricity.Z +
                    // 7.4 scale units), and every other arrow at -BPThickness.
                    profileEccentricityY = Vector3D.AxisY == axis ? -(this.ProfileEccentricity.Z + 7.4 * ScaleFactor) : -BPThickness;
                }
                else
                {
                    // Any other fixture location bases the Y placement on ProfileEccentricity.X
                    // and BlockW, with a 10.4-unit clearance for the Y arrow and mid-block width
                    // for the others.
                    profileEccentricityY = Vector3D.AxisY == axis ? (this.ProfileEccentricity.X) + this.BlockW + (10.4) * ScaleFactor : (this.ProfileEccentricity.X) + this.BlockW / 2;
                    if (_valuesTo3D.SelectedFixtureType.Value == (int)FixtureType.HeadedAnchor)
                    {
                        // Same edge-driven choice as the bottom-of-wall case, but keyed on the Cx
                        // edge distances and without the rotation check; only the Perimeter layout
                        // uses the edge distance alone.
                        if (IsBasePlateMove || (!Isedgecyplus && this.EdgeCxPlusValue != this.EdgeCxMinusValue) || Isedgecyplus)
                        {
                            if (_valuesTo3D.SelectedLayoutPattern.Value == (int)LayoutPattern.Perimeter)
                                profileEccentricityY = Vector3D.AxisY == axis ? (this.ProfileEccentricity.X) + this.BlockW + (10.4) * ScaleFactor + (Isedgecyplus ? this.EdgeCxPlusValue : this.EdgeCxMinusValue) : Isedgecyplus ? this.ProfileEccentricity.X + BlockW - this.EdgeCxPlusValue : this.ProfileEccentricity.X + this.EdgeCxMinusValue;
                            else
                                profileEccentricityY = Vector3D.AxisY == axis ? (this.ProfileEccentricity.X) + this.BlockW + (10.4) * ScaleFactor + (Isedgecyplus ? this.EdgeCxPlusValue : this.EdgeCxMinusValue) : Isedgecyplus ? this.ProfileEccentricity.X + BlockW - (anchorSpacing + this.EdgeCxPlusValue) : this.ProfileEccentricity.X + anchorSpacing + this.EdgeCxMinusValue;

                        }

                    }

                    // Anchor bolts on a moved base plate: here the Y arrow's clearance is added to
                    // ProfileEccentricity.Y rather than .X.
                    if (_valuesTo3D.SelectedFixtureType.Value == (int)FixtureType.AnchorBolt && IsBasePlateMove)
                        profileEccentricityY = Vector3D.AxisY == axis ? this.ProfileEccentricity.Y + this.BlockW + (10.4) * ScaleFactor : IsBasePlateMove ? (Isedgecyplus ? this.BlockW - this.EdgeCxPlusValue : this.EdgeCxMinusValue) : this.ProfileEccentricity.Y + this.BlockW / 2;

                    // Vertical placement repeats the top-of-wall rules, with the same fallback for
                    // a missing wallRef.
                    var edgeCyValue3 = _valuesTo3D.SelectedFixtureType.Value == (int)FixtureType.AnchorBolt ? (IsEdgeCyMinusInfinity) ? 0 : this.EdgeCyMinusValue - this.EdgeYLevy : 0;
                    double wallBoxMinZ2 = this.wallRef?.BoxMin.Z ?? -(EdgeYLevy + this.BlockH / 2);
                    var edgeCyValue7 = _valuesTo3D.SelectedFixtureType.Value == (int)FixtureType.HeadedAnchor ? (IsEdgeCyMinusInfinity) ? 0 : wallBoxMinZ2 + EdgeCyMinusValue + GetAnchorPatternHalfHeightZ(this.SelectedAnchorPatternName) : 0;
                    if (_valuesTo3D.SelectedFixtureType.Value == (int)FixtureType.HeadedAnchor && Vector3D.AxisZ == axis)
                    {
                        profileEccentricityZ = this.wallRef != null ? (this.ProfileEccentricity.Y < 0) ? this.wallRef.BoxMax.Z + BPThickness : this.wallRef.BoxMax.Z + BPThickness + this.ProfileEccentricity.Y : wallHeight + BPThickness;
                    }
                    else
                    {
                        var edgeCyValue6 =
                            _valuesTo3D.SelectedFixtureType.Value == (int)FixtureType.HeadedAnchor
                                ? edgeCyValue7
                                : edgeCyValue3;
                        profileEccentricityZ = Vector3D.AxisZ == axis ? (this.wallRef != null ? (this.ProfileEccentricity.Y < 0) ? this.wallRef.BoxMax.Z + BPThickness : this.wallRef.BoxMax.Z + BPThickness + this.ProfileEccentricity.Y : wallHeight + BPThickness) : this.ProfileEccentricity.Y + edgeCyValue6 - this.GetBedJointVerticalOffset();
                    }
                    // The X arrow sits 10 scale units past the wall's maximum X. Other arrows go
                    // to the maximum X plus DimensionCorrectionFactor for anchor bolts, or plus
                    // fixture and profile thickness for other fixtures. Without wallRef both cases
                    // use the midpoint of BMXMaxDistance and BMXMinDistance; for example 20 and 4
                    // give 12.
                    profileEccentricityX = Vector3D.AxisX == axis ? (this.wallRef != null ? this.wallRef.BoxMax.X : this.BMXMaxDistance / 2 + this.BMXMinDistance / 2) + 10 * ScaleFactor : this.wallRef != null ? _valuesTo3D.SelectedFixtureType.Value == (int)FixtureType.AnchorBolt ? (this.wallRef.BoxMax.X) + DimensionCorrectionFactor : (this.wallRef.BoxMax.X) + _valuesTo3D.FixtureThickness + ProfileThickness : this.BMXMaxDistance / 2 + this.BMXMinDistance / 2;
                }

                // Each axis branch first removes the earlier arrow, its entry in
                // AxisForceMomentEntityList and its label, all matched through the per-axis
                // constant. It then places the new arrow and builds its label.
                if (Vector3D.AxisX == axis)
                {
                    // LineTypeName serves as the arrow's tag. It is set on the new arrow below so
                    // that the next call for this axis can find it here.
                    RemoveEntityFromViewport(Constants.XStraightArrow);
                    AxisForceMomentEntityList.RemoveAll(x => x.LineTypeName.Equals(Constants.XStraightArrow));
                    // Labels are matched by type LeaderAndText and by a Uid of "Label" plus the
                    // axis constant, which is the same Uid given to the new label further down.
                    if (this.ViewportLayout_CMUWall.ActiveViewport.Labels != null && this.ViewportLayout_CMUWall.ActiveViewport.Labels.Count > 0)
                    {
                        for (int i = 0; i < this.ViewportLayout_CMUWall.ActiveViewport.Labels.Count; i++)
                        {
                            if (this.ViewportLayout_CMUWall.ActiveViewport.Labels[i] is LeaderAndText)
                            {
                                if (this.ViewportLayout_CMUWall.ActiveViewport.Labels[i].Uid == "Label" + Constants.XStraightArrow)
                                {
                                    this.ViewportLayout_CMUWall.ActiveViewport.Labels.Remove(this.ViewportLayout_CMUWall.ActiveViewport.Labels[i]);
                                }
                            }
                        }
                    }

                    // The X arrow stays selectable even at zero force, unlike the Y and Z arrows.
                    bool isPositive = ForceValue >= 0;
                    bool selectarrow = true;
                    arrow.LineTypeName = Constants.XStraightArrow;
                    arrow.SelectionMode = devDept.Eyeshot.selectionFilterType.Entity;
                    arrow.Selectable = selectarrow;

                    startPointModel = new Point3D(profileEccentricityX, profileEccentricityY, profileEccentricityZ);
                    if (isPositive)
                    {
                        // Positive: the arrow is shifted back 2.4 scale units so that the
                        // 2.48-long arrow along +X ends 0.08 past the start point. With
                        // ScaleFactor 1 and a start X of 10 it spans 7.6 to 10.08.
                        arrow.Translate(startPointModel.X - 2.4 * ScaleFactor, startPointModel.Y, startPointModel.Z);
                    }
                    else
                    {
                        // Negative: the arrow is turned half a turn about Z so it points along -X,
                        // with its tail at the start point.
                        arrow.Rotate(RadianAngle, Vector3D.AxisZ);
                        arrow.Translate(startPointModel.X, startPointModel.Y, startPointModel.Z);
                    }
                    // The label shows the stored X force value, formatted with ToString.
                    value = this.ForceXAxisValue;
                    points.Add(new Point3D(startPointModel.X, startPointModel.Y, startPointModel.Z));
                    points.Add(new Point3D(startPointModel.X + 0.5 * ScaleFactor, startPointModel.Y + 0.75 * ScaleFactor, startPointModel.Z + 0.75 * ScaleFactor));
                    points.Add(new Point3D(startPointModel.X + 1 * ScaleFactor, startPointModel.Y + 1.5 * ScaleFactor, startPointModel.Z + 1.5 * ScaleFactor));
                    // The label is anchored 0.1 scale units above the start point, in black bold
                    // 7.5-point Tahoma.
                    leaderTextPoint = new LeaderAndText(startPointModel.X, startPointModel.Y, startPointModel.Z + 0.1 * ScaleFactor, value.ToString(), new System.Drawing.Font("Tahoma", 7.5f, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new Vector2D(0, 20));
                    leaderTextPoint.Uid = "Label" + Constants.XStraightArrow;

                    leaderTextPoint.Selectable = true;
                }
                else if ((Vector3D.AxisY == axis))
                {
                    RemoveEntityFromViewport(Constants.YStraightArrow);
                    AxisForceMomentEntityList.RemoveAll(x => x.LineTypeName.Equals(Constants.YStraightArrow));

                    if (this.ViewportLayout_CMUWall.ActiveViewport.Labels != null && this.ViewportLayout_CMUWall.ActiveViewport.Labels.Count > 0)
                    {
                        for (int i = 0; i < this.ViewportLayout_CMUWall.ActiveViewport.Labels.Count; i++)
                        {
                            if (this.ViewportLayout_CMUWall.ActiveViewport.Labels[i] is LeaderAndText)
                            {
                                if (this.ViewportLayout_CMUWall.ActiveViewport.Labels[i].Uid == "Label" + Constants.YStraightArrow)
                                {
                                    this.ViewportLayout_CMUWall.ActiveViewport.Labels.Remove(this.ViewportLayout_CMUWall.ActiveViewport.Labels[i]);
                                }
                            }
                        }
                    }
                    bool isPositive = ForceValue >= 0;
                    // At the top of the wall the Y direction is inverted, in line with the
                    // negative Y placement used for that location.
                    isPositive = _valuesTo3D.SelectedFixtureLocation.Value == (int)FixtureLocation.offTopOfWall ? !isPositive : isPositive;
                    // Zero force leaves the Y arrow unselectable.
                    bool selectarrow = !(ForceValue == 0);
                    arrow.LineTypeName = Constants.YStraightArrow;
                    arrow.SelectionMode = devDept.Eyeshot.selectionFilterType.Entity;
                    arrow.Selectable = selectarrow;
                    startPointModel = new Point3D(profileEccentricityX, profileEccentricityY, profileEccentricityZ);
                    if (isPositive)
                    {
                        // Positive: the arrow is shifted back along Y by
                        // DimensionCorrectionFactor2.
                        arrow.Translate(startPointModel.X, startPointModel.Y - DimensionCorrectionFactor2, startPointModel.Z);
                    }
                    else
                    {
                        // Negative: the arrow is turned about Z to point along -Y and nudged 0.2
                        // scale units forward.
                        arrow.Rotate(RadianAngle, Vector3D.AxisZ);
                        arrow.Translate(startPointModel.X, startPointModel.Y + 0.2 * ScaleFactor, startPointModel.Z);
                    }
                    value = this.ForceYAxisValue;
                    points.Add(new Point3D(startPointModel.X, startPointModel.Y, startPointModel.Z));
                    points.Add(new Point3D(startPointModel.X - 1.5 * ScaleFactor, startPointModel.Y + 1.5 * ScaleFactor, startPointModel.Z + 1.5 * ScaleFactor));
                    points.Add(new Point3D(startPointModel.X - 1.5 * ScaleFactor, startPointModel.Y + 1.5 * ScaleFactor, startPointModel.Z + 1.5 * ScaleFactor));
                    // The label is lifted 0.5 scale units along Y and 0.2 along Z from the start
                    // point.
                    leaderTextPoint = new LeaderAndText(startPointModel.X, startPointModel.Y + 0.5 * ScaleFactor, startPointModel.Z + 0.2 * ScaleFactor, value.ToString(), new System.Drawing.Font("Tahoma", 7.5f, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new Vector2D(0, 18));
                    leaderTextPoint.Uid = "Label" + Constants.YStraightArrow;
                    leaderTextPoint.Selectable = true;
                }
                else
                {
                    RemoveEntityFromViewport(Constants.ZStraightArrow);
                    AxisForceMomentEntityList.RemoveAll(x => x.LineTypeName.Equals(Constants.ZStraightArrow));
                    if (this.ViewportLayout_CMUWall.ActiveViewport.Labels != null && this.ViewportLayout_CMUWall.ActiveViewport.Labels.Count > 0)
                    {
                        for (int i = 0; i < this.ViewportLayout_CMUWall.ActiveViewport.Labels.Count; i++)
                        {
                            if (this.ViewportLayout_CMUWall.ActiveViewport.Labels[i] is LeaderAndText)
                            {
                                if (this.ViewportLayout_CMUWall.ActiveViewport.Labels[i].Uid == "Label" + Constants.ZStraightArrow)
                                {
                                    this.ViewportLayout_CMUWall.ActiveViewport.Labels.Remove(this.ViewportLayout_CMUWall.ActiveViewport.Labels[i]);
                                }
                            }
                        }
                    }
                    bool isPositive = ForceValue >= 0;
                    bool selectarrow = !(ForceValue == 0);
                    arrow.LineTypeName = Constants.ZStraightArrow;
                    arrow.SelectionMode = devDept.Eyeshot.selectionFilterType.Entity;
                    arrow.Selectable = selectarrow;
                    // The Z start point is raised 7 scale units above the computed height.
                    startPointModel = new Point3D(profileEccentricityX, profileEccentricityY, (((profileEccentricityZ)) + (7 * ScaleFactor)));
                    if (isPositive)
                    {
                        // Positive, with ScaleFactor 1: the arrow starts 1 unit below the start
                        // point and runs up to 1.48 above it.
                        arrow.Translate(startPointModel.X, startPointModel.Y, startPointModel.Z - 1 * ScaleFactor);
                        points.Add(new Point3D(startPointModel.X, startPointModel.Y, startPointModel.Z + 1.5 * ScaleFactor));
                        points.Add(new Point3D(startPointModel.X + 0.25 * ScaleFactor, startPointModel.Y + 0.25 * ScaleFactor, startPointModel.Z + 2 * ScaleFactor));
                        points.Add(new Point3D(startPointModel.X + 0.5 * ScaleFactor, startPointModel.Y + 0.5 * ScaleFactor, startPointModel.Z + 2.5 * ScaleFactor));
                    }
                    else
                    {
                        // Negative: a half turn about X points the arrow down. Placed at 1.5 units
                        // above the start point, it runs down to 0.98 below it.
                        arrow.Rotate(RadianAngle, Vector3D.AxisX);
                        arrow.Translate(startPointModel.X, startPointModel.Y, startPointModel.Z + 1.5 * ScaleFactor);
                        points.Add(new Point3D(startPointModel.X, startPointModel.Y, startPointModel.Z + 1.5 * ScaleFactor));
                        points.Add(new Point3D(startPointModel.X + 0.25 * ScaleFactor, startPointModel.Y + 0.25 * ScaleFactor, startPointModel.Z + DimensionCorrectionFactor2));
                        points.Add(new Point3D(startPointModel.X + 0.5 * ScaleFactor, startPointModel.Y + 0.5 * ScaleFactor, startPointModel.Z + 2.5 * ScaleFactor));
                    }
                    value = this.ForceZAxisValue;
                    // The label sits half the arrow length plus 0.3 units above the start point,
                    // which is 1.54 with ScaleFactor 1.
                    leaderTextPoint = new LeaderAndText(startPointModel.X, startPointModel.Y, startPointModel.Z + arrowLength / 2 + 0.3 * ScaleFactor, value.ToString(), new System.Drawing.Font("Tahoma", 7.5f, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new Vector2D(0, 15));
                    leaderTextPoint.Uid = "Label" + Constants.ZStraightArrow;
                    leaderTextPoint.Selectable = true;

                }

                // Nonzero force is drawn in YellowColor and zero force in GrayColor. The colour is
                // set on the mesh and also passed to Entities.Add along with the "Default" layer
                // name.
                var color = (ForceValue != 0) ? YellowColor : GrayColor;
                arrow.Color = color;
                this.ViewportLayout_CMUWall.Entities.Add(arrow, "Default", color);
                // The arrow is tracked in AxisForceMomentEntityList so that the next call for this
                // axis can remove it by LineTypeName.
                AxisForceMomentEntityList.Add(arrow);

                // Partly transparent fill with alpha 130 of 255, placed bottom-centre on its
                // anchor, with AutoHide enabled.
                leaderTextPoint.FillColor = System.Drawing.Color.FromArgb(130, 240, 157, 25);
                leaderTextPoint.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                leaderTextPoint.AutoHide = true;
                this.ViewportLayout_CMUWall.ActiveViewport.Labels.Add(leaderTextPoint);

                // Invalidate makes the viewport repaint with the new arrow and label.
                this.ViewportLayout_CMUWall.Invalidate();

            }
            catch (devDept.EyeshotException eyeshotEX)
            {
                // Failures are logged and not rethrown, and is3DRendered is cleared so the view is
                // flagged as not rendered. The Eyeshot handler and the general handler differ only
                // in their log message.
                is3DRendered = false;
                applicationLogger.ErrorAsync("Eyeshot : Error in function DrawStraightArrow() : ", eyeshotEX);
            }
            catch (System.Exception rmEx)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("Masonry - Error in function DrawStraightArrow(): ", rmEx);
            }
        }
    }
}
