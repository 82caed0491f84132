/*
 * Builds the 3D solid of the chosen steel member's cross-section for the CMU wall view and places
 * it on the wall. Where it goes depends on fixture location, masonry structure, anchor layout and
 * edge distances. The result is published to the viewport and to shared globals. ShowProfile first
 * clears the previous profile state, then reads section sizes in one of two unit sets depending on
 * the current design method, and picks a shape builder from the profile type's English name. The
 * mesh and its outline region then get identical rotations and translations so they stay aligned,
 * and errors are logged and not rethrown.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.Utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    using LayoutPatterns = CMUWallLookupTableColumns.InstallationLayout;
    using DesignMethods = DALRONO.TORMEREX.BusinessLogic.DesignMethods;
    public partial class CMUWall_Layout
    {
        /// <summary>
        /// PT picks the shape builder through its EngName and PM supplies the section sizes.
        /// ProfileRotationAngle is applied about Z before placement, and ProfileEccentricty shifts
        /// the placed profile. Both are also copied into the shared plate data when that data
        /// exists.
        /// </summary>
        private void ShowProfile(ProfileType PT, ProfileMember PM, Point3D ProfileEccentricty, double ProfileRotationAngle)
        {
            try
            {
                // Called before the fields below are cleared, while they still refer to the
                // previous profile.
                RemoveProfileEntity();
                ProfileMesh = null;
                // The counter is bumped on every call before any drawing, so it changes even when
                // no shape is drawn or the call later fails.
                _profileGeometryVersion++;
                profileOffsetEntity = null;
                profileOffsetForProfileExtend = null;

                double tempBPThickness = BPThickness;

                // Every size starts at zero, so a builder that ignores a size, or a section that
                // lacks one, works with 0.
                double W = 0;
                double H = 0;
                double tw = 0;
                double tf = 0;
                double k = 0;
                double k1 = 0;
                double DO = 0;
                double DI = 0;
                double tto = 0;
                double y = 0;

                // LRFD and ACI318AppendixD read the fields with the M suffix. Every other method
                // reads the plain fields, where the pipe sizes are nullable.
                if (Globals.Default.CurrentDesignMethodValue == (int)DesignMethods.LRFD || Globals.Default.CurrentDesignMethodValue == (int)DesignMethods.ACI318AppendixD)
                {
                    W = PM.WidthM;
                    H = PM.HeightM;
                    tw = PM.ThicknessWebM;
                    tf = PM.ThicknessFlangeM;
                    k = PM.KM;
                    k1 = PM.K1M;
                    DO = PM.DiameterOutsideM;
                    // The inner diameter is the outer diameter less two walls. For example, 114.3
                    // - 2 * 6.0 gives 102.3.
                    DI = PM.DiameterOutsideM - 2 * PM.ThicknessWallM;
                    tto = PM.ThicknessWallM;
                    y = PM.yM;
                }
                else
                {
                    W = PM.Width;
                    H = PM.Height;
                    tw = PM.ThicknessWeb;
                    tf = PM.ThicknessFlange;
                    k = PM.K;
                    k1 = PM.K1;
                    // A missing diameter or wall thickness becomes 0, so a section without them
                    // gives DO = DI = 0 and a zero-size pipe.
                    DO = PM.DiameterOutside ?? 0;
                    DI = DO - 2 * (PM.ThicknessWall ?? 0);
                    tto = PM.ThicknessWall ?? 0;
                    y = PM.Y;
                }

                var PT_EngName = PT.EngName;
                // Z takes ProfileThickness as it stood before the reassignment that follows. That
                // reassignment sets the extrusion depth to 3/8 of ScaleFactor, which is 0.375 when
                // ScaleFactor is 1. Only X and Y of point3D are updated later.
                Point3D point3D = new Point3D(0, 0, ProfileThickness / 2);
                // Profile Thickness
                ProfileThickness = (3 / 8.0) * ScaleFactor;
                // The names are read with null-conditional access, so a null type or member logs
                // null here instead of throwing.
                this.applicationLogger.InfoAsync("Profile Details: ", new Dictionary<string, object>
                {
                    { "ProfileType", PT?.Name },
                    { "ProfileMember", PM?.Name },
                    { "ProfileRotationAngle", ProfileRotationAngle },
                });
                // The eccentricity and rotation are stored even when the switch below draws
                // nothing.
                if (Globals.Default.PlateAndAnchorData.plateData != null)
                {
                    Globals.Default.PlateAndAnchorData.plateData.beamProfileData.dXTranslation = ProfileEccentricty.X;
                    Globals.Default.PlateAndAnchorData.plateData.beamProfileData.dYTranslation = ProfileEccentricty.Y;
                    Globals.Default.PlateAndAnchorData.plateData.beamProfileData.dRotnAngle = ProfileRotationAngle;
                }
                // A name that matches no case leaves ProfileMesh null and ProfileEntity as it
                // was before this call.
                switch (PT_EngName)
                {
                    // Channel shapes go to the C builder with web thickness tw.
                    case "MC":
                    case "C":
                        ProfileEntity = ProfileShapes.DrawCShape(W, H, k, tf, tw, 0, ProfileThickness);
                        ProfileMesh = ProfileEntity.ProfileMesh;
                        break;
                    // All the wide-flange and H/I families listed here share the W builder.
                    case "HP":
                    case "UB":
                    case "UC":
                    case "WB":
                    case "WC":
                    case "HEA (IPBL)":
                    case "HEM (IPBv)":
                    case "IPE":
                    case "UBP":
                    case "HEB (IPB)":
                    case "IPEo":
                    case "IPEv":
                    case "M":
                    case "W":
                        ProfileEntity = ProfileShapes.DrawWShape(W, H, k, tf, tw, 0, ProfileThickness);
                        ProfileMesh = ProfileEntity.ProfileMesh;
                        break;

                    // Hollow sections pass the wall thickness tto where the open shapes pass tw.
                    case "HSS Square":
                    case "HSS":
                    case "HSS Rectangular":
                    case "SHS Grade C350L0":
                    case "RHS Grade C350L0":
                    case "SHS Grade C450L0":
                    case "RHS Grade C450L0":
                        ProfileEntity = ProfileShapes.DrawHSSShape(W, H, k, tf, tto, 0, ProfileThickness);
                        ProfileMesh = ProfileEntity.ProfileMesh;
                        break;
                    // These names build the same hollow shape as the HSS group above.
                    case "Square Hollow Profile":
                    case "Oblong Hollow Profile":
                        ProfileEntity = ProfileShapes.DrawHSSShape(W, H, k, tf, tto, 0, ProfileThickness);
                        ProfileMesh = ProfileEntity.ProfileMesh;
                        break;
                    // Solid bars and knife plates use the solid variant of the hollow-section
                    // builder with the same arguments.
                    case "Square Bar Steel":
                    case "Flat Bar Steel":
                    case "Knife Plate":
                        ProfileEntity = ProfileShapes.DrawHSSSolidShape(W, H, k, tf, tto, 0, ProfileThickness);
                        ProfileMesh = ProfileEntity.ProfileMesh;
                        break;
                    // Tee builders take y as an extra argument, which the other builders don't
                    // receive.
                    case "MT":
                    case "WT":
                        ProfileEntity = ProfileShapes.DrawWTShape(W, H, k, tf, tw, 0, ProfileThickness, y);
                        ProfileMesh = ProfileEntity.ProfileMesh;
                        break;
                    case "HSS Round":
                    case "PIPE":
                    case "CHS Grade C350L0":
                    case "CHS Grade C250L0":
                        // The pipe builders take radii. For example, DO = 4.5 with a wall of 0.237
                        // gives DI = 4.026, so the radii passed are 2.25 and 2.013.
                        ProfileEntity = ProfileShapes.DrawPipeShape(DO / 2, DI / 2, ProfileThickness, ScaleFactor);
                        ProfileMesh = ProfileEntity.ProfileMesh;
                        break;
                    // Round bars are built from the same two radii as pipes, using the solid
                    // builder.
                    case "Round Bar Steel":
                        ProfileEntity = ProfileShapes.DrawPipeSolidShape(DO / 2, DI / 2, ProfileThickness, ScaleFactor);
                        ProfileMesh = ProfileEntity.ProfileMesh;
                        break;
                    case "TFB":
                    case "I-Profile":
                    case "I":
                    case "S":
                        ProfileEntity = ProfileShapes.DrawSShape(W, H, k, tf, tw, 0, ProfileThickness);
                        ProfileMesh = ProfileEntity.ProfileMesh;
                        break;
                    // The ST tee takes y, as MT and WT do.
                    case "ST":
                        ProfileEntity = ProfileShapes.DrawSTShape(W, H, k, tf, tw, 0, ProfileThickness, y);
                        ProfileMesh = ProfileEntity.ProfileMesh;
                        break;

                }

                // For a name that drew no mesh, "None" included, the old profile is removed and
                // nothing is drawn or published.
                if (ProfileMesh != null)
                {

                    if (Globals.Default.PlateAndAnchorData.plateData != null)
                    {
                        // The vertices are taken from a clone before any rotation or translation
                        // below. The published points therefore hold the section in its own local
                        // coordinates, with no rotation, eccentricity or wall offset.
                        Globals.Default.PlateAndAnchorData.plateData.beamProfileData.beamProfilePoints = ((Mesh)ProfileMesh.Clone()).Vertices.ToArray();
                    }

                    // Colour comes from the layer, and the named material uses cubic texture
                    // mapping.
                    ProfileMesh.ColorMethod = colorMethodType.byLayer;
                    ProfileMesh.ApplyMaterial("profileMaterial", textureMappingType.Cubic, 1, 1);
                    ProfileMesh.EdgeStyle = Mesh.edgeStyleType.Smooth;

                    // Every rotation and translation below is applied to both the mesh and
                    // ProfileRegion in the same order. The region, and the offset curves built
                    // from it, therefore match the drawn mesh; changing one without the other
                    // breaks that match.
                    ProfileMesh.Rotate(ProfileRotationAngle, Vector3D.AxisZ);
                    (ProfileEntity.ProfileRegion as Entity).Rotate(ProfileRotationAngle, Vector3D.AxisZ);
                    
                    double WallWidthValue = BlockL / 2;
                    // WallHeightValue becomes the profile's Y position. It starts at mid-width of
                    // the block and is replaced below only when the plate was moved or an edge
                    // distance picks a side.
                    double WallHeightValue = BlockW / 2;
                    _ = EdgeCyMinusValue;
                    _ = BPYMinDistance;


                    FixtureLocation fixtureLocation = this._valuesTo3D.SelectedFixtureLocation;
                    MasonryStructure selectedMasonryStructure = this._valuesTo3D.SelectedMasonryStructure;

                    double AnchorForXLocation = 0;
                    // AnchorSpacing is added to the edge distance in the layouts where the profile
                    // must sit one anchor spacing further in from the edge.
                    double AnchorSpacing = GetAnchorSpacing();

                    // Base Plate on the Side
                    if (this._valuesTo3D.SelectedFixtureLocation.Value == (int)FixtureLocations.Side)
                    {
                        // With Isedgecyplus false and both Cy edge values equal, no move flag set,
                        // the profile stays centred at BlockW / 2.
                        bool couldUseMinusValue = !Isedgecyplus && EdgeCyPlusValue != EdgeCyMinusValue;
                        if (IsBasePlateMove || couldUseMinusValue || Isedgecyplus)
                        {
                            // Because && binds tighter than ||, AnchorLayout1 qualifies at any
                            // anchor rotation. Layout 2, layout 3 and a custom 1 x 2 layout
                            // qualify only at 0, 180 or 360. The first test reads _valuesTo3D,
                            // while the others read the business object.
                            if (this._valuesTo3D.SelectedLayoutPattern.Value == (int)LayoutPatterns.AnchorLayout1 || (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.Value == (int)LayoutPatterns.AnchorLayout2 || MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.Value == (int)LayoutPatterns.AnchorLayout3 || (this.IsCustomAnchorLayout && MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfRows == 1 && MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols == 2)) && (this._valuesTo3D.AnchorRotation == 0.0 || this._valuesTo3D.AnchorRotation == 180.0 || this._valuesTo3D.AnchorRotation == 360.0))
                            {
                                // Example: BlockW 7.625 and EdgeCyPlusValue 2 give 5.625 from the
                                // plus edge. Otherwise the position is EdgeCyMinusValue measured
                                // from 0.
                                WallHeightValue = Isedgecyplus ? (BlockW - EdgeCyPlusValue) : EdgeCyMinusValue;
                            }
                            else
                            {
                                // Example: BlockW 7.625, AnchorSpacing 3 and EdgeCyPlusValue 2
                                // give 7.625 - 5 = 2.625.
                                WallHeightValue = Isedgecyplus ? (BlockW - (AnchorSpacing + EdgeCyPlusValue)) : (AnchorSpacing + EdgeCyMinusValue);
                            }
                        }
                    }

                    // Base Plate on the Inside
                    if (this._valuesTo3D.SelectedFixtureLocation.Value == (int)FixtureLocations.Inside)
                    {
                        // This follows the Side rule but uses the Cx edge values, and only
                        // AnchorLayout1 takes the form without spacing.
                        bool couldUseMinusValue = !Isedgecyplus && EdgeCxPlusValue != EdgeCxMinusValue;
                        if (IsBasePlateMove || couldUseMinusValue || Isedgecyplus)
                        {
                            if (this._valuesTo3D.SelectedLayoutPattern.Value == (int)LayoutPatterns.AnchorLayout1)
                            {
                                WallHeightValue = Isedgecyplus ? (BlockW - EdgeCxPlusValue) : EdgeCxMinusValue;
                            }
                            else
                            {
                                WallHeightValue = Isedgecyplus ? (BlockW - (AnchorSpacing + EdgeCxPlusValue)) : (AnchorSpacing + EdgeCxMinusValue);
                            }
                        }
                    }
                    switch (_valuesTo3D.SelectedAttachmentType.EngName)
                    {
                        case "HP":
                        case "MT":
                        case "WT":
                        case "PIPE":
                        case "HSS Round":
                        case "Knife Plate":
                        case "I":
                        case "M":
                        case "S":
                        case "W":
                            AnchorForXLocation = 0;
                            break;
                    }

                    // This is half the span of the anchor columns and moves the profile from the
                    // edge anchor to the middle of the group. A custom layout with spacing s gives
                    // s / 2 for 2 columns, s for 3, and 1.5 * s for 4 or more. One column gives 0.
                    double ValueToBeRemoved = AnchorXSpacing / 2;
                    if (this.IsCustomAnchorLayout)
                    {
                        if (MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols > 3)
                            ValueToBeRemoved = MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing / 2 + MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing;
                        else if (MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols > 2)
                            ValueToBeRemoved = MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing;
                        else if (MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols > 1)
                            ValueToBeRemoved = MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing / 2;
                        else
                            ValueToBeRemoved = 0;
                    }

                    // The location is matched on raw values 2 and 3. Every other value, Inside
                    // included, falls to default.
                    switch (fixtureLocation.Value)
                    {
                        case 2:
                            // Level Structure
                            switch (_valuesTo3D.SelectedMasonryStructure.Value)
                            {
                                // The plate sits on top of the wall. Z is the plate thickness
                                // above the wall box top, or above BMYMaxDistance + BMYMinDistance
                                // when there is no wall.
                                case 1:
                                    ProfileMesh.Translate(ProfileEccentricty.X, WallHeightValue + ProfileEccentricty.Y, BPThickness + (wallRef != null ? wallRef.BoxMax.Z : BMYMaxDistance + BMYMinDistance));

                                    (ProfileEntity.ProfileRegion as Entity).Translate(ProfileEccentricty.X, WallHeightValue + ProfileEccentricty.Y, BPThickness + (wallRef != null ? wallRef.BoxMax.Z : (BMYMaxDistance + BMYMinDistance)));
                                    break;
                                case 2:
                                    // X is measured from the minus edge. Example: 3 custom columns
                                    // with nXSpacing 8, EdgeCxMinusValue 4 and no eccentricity
                                    // give 8 + 4 = 12. An infinite edge uses 8 * ScaleFactor in
                                    // place of the edge value.
                                    if (IsCustomAnchorLayout)
                                    {
                                        ProfileMesh.Translate(IsEdgeCxMinusInfinity ? (ValueToBeRemoved + 8 * ScaleFactor + ProfileEccentricty.X) : (ValueToBeRemoved + ProfileEccentricty.X + EdgeCxMinusValue), WallHeightValue + ProfileEccentricty.Y, BPThickness + (wallRef != null ? wallRef.BoxMax.Z : (BMYMaxDistance + BMYMinDistance)));

                                        (ProfileEntity.ProfileRegion as Entity).Translate(IsEdgeCxMinusInfinity ? (ValueToBeRemoved + 8 * ScaleFactor + ProfileEccentricty.X) : (ValueToBeRemoved + ProfileEccentricty.X + EdgeCxMinusValue), WallHeightValue + ProfileEccentricty.Y, BPThickness + (wallRef != null ? wallRef.BoxMax.Z : (BMYMaxDistance + BMYMinDistance)));
                                    }
                                    else if (this._valuesTo3D.SelectedLayoutPattern.Value == (int)LayoutPatterns.AnchorLayout1)
                                    {
                                        // AnchorLayout1 adds no half-span, so only the edge
                                        // distance and eccentricity remain.
                                        ProfileMesh.Translate(IsEdgeCxMinusInfinity ? (8 * ScaleFactor + ProfileEccentricty.X) : (ProfileEccentricty.X + EdgeCxMinusValue), WallHeightValue + ProfileEccentricty.Y, BPThickness + (wallRef != null ? wallRef.BoxMax.Z : (BMYMaxDistance + BMYMinDistance)));

                                        (ProfileEntity.ProfileRegion as Entity).Translate(IsEdgeCxMinusInfinity ? (8 * ScaleFactor + ProfileEccentricty.X) : (ProfileEccentricty.X + EdgeCxMinusValue), WallHeightValue + ProfileEccentricty.Y, BPThickness + (wallRef != null ? wallRef.BoxMax.Z : (BMYMaxDistance + BMYMinDistance)));
                                    }
                                    else
                                    {
                                        ProfileMesh.Translate(IsEdgeCxMinusInfinity ? (AnchorXSpacing / 2 + 8 * ScaleFactor + ProfileEccentricty.X) : (AnchorXSpacing / 2 + ProfileEccentricty.X + EdgeCxMinusValue), WallHeightValue + ProfileEccentricty.Y, BPThickness + (wallRef != null ? wallRef.BoxMax.Z : (BMYMaxDistance + BMYMinDistance)));

                                        (ProfileEntity.ProfileRegion as Entity).Translate(IsEdgeCxMinusInfinity ? (AnchorXSpacing / 2 + 8 * ScaleFactor + ProfileEccentricty.X) : (AnchorXSpacing / 2 + ProfileEccentricty.X + EdgeCxMinusValue), WallHeightValue + ProfileEccentricty.Y, BPThickness + (wallRef != null ? wallRef.BoxMax.Z : BMYMaxDistance + BMYMinDistance));

                                    }
                                    break;
                                // This mirrors case 2 from the plus edge, so every term except the
                                // eccentricity is negated.
                                case 3:
                                    if (IsCustomAnchorLayout)
                                    {
                                        ProfileMesh.Translate(IsEdgeCxPlusInfinity ? (-ValueToBeRemoved - 8 * ScaleFactor + ProfileEccentricty.X) : (-ValueToBeRemoved + ProfileEccentricty.X - EdgeCxPlusValue), WallHeightValue + ProfileEccentricty.Y, BPThickness + (wallRef != null ? wallRef.BoxMax.Z : (BMYMaxDistance + BMYMinDistance)));

                                        (ProfileEntity.ProfileRegion as Entity).Translate(IsEdgeCxPlusInfinity ? (-ValueToBeRemoved - 8 * ScaleFactor + ProfileEccentricty.X) : (-ValueToBeRemoved + ProfileEccentricty.X - EdgeCxPlusValue), WallHeightValue + ProfileEccentricty.Y, BPThickness + (wallRef != null ? wallRef.BoxMax.Z : (BMYMaxDistance + BMYMinDistance)));
                                    }
                                    else if (this._valuesTo3D.SelectedLayoutPattern.Value == (int)LayoutPatterns.AnchorLayout1)
                                    {
                                        ProfileMesh.Translate(IsEdgeCxPlusInfinity ? (-(8 * ScaleFactor) + ProfileEccentricty.X) : (ProfileEccentricty.X - EdgeCxPlusValue), WallHeightValue + ProfileEccentricty.Y, BPThickness + (wallRef != null ? wallRef.BoxMax.Z : (BMYMaxDistance + BMYMinDistance)));

                                        (ProfileEntity.ProfileRegion as Entity).Translate(IsEdgeCxPlusInfinity ? (-(8 * ScaleFactor) + ProfileEccentricty.X) : (ProfileEccentricty.X - EdgeCxPlusValue), WallHeightValue + ProfileEccentricty.Y, BPThickness + (wallRef != null ? wallRef.BoxMax.Z : (BMYMaxDistance + BMYMinDistance)));
                                    }
                                    else
                                    {
                                        ProfileMesh.Translate(IsEdgeCxPlusInfinity ? (-(AnchorXSpacing / 2) - 8 * ScaleFactor + ProfileEccentricty.X) : (-(AnchorXSpacing / 2) + ProfileEccentricty.X - EdgeCxPlusValue), WallHeightValue + ProfileEccentricty.Y, BPThickness + (wallRef != null ? wallRef.BoxMax.Z : (BMYMaxDistance + BMYMinDistance)));

                                        (ProfileEntity.ProfileRegion as Entity).Translate(IsEdgeCxPlusInfinity ? (-(AnchorXSpacing / 2) - 8 * ScaleFactor + ProfileEccentricty.X) : (-(AnchorXSpacing / 2) + ProfileEccentricty.X - EdgeCxPlusValue), WallHeightValue + ProfileEccentricty.Y, BPThickness + (wallRef != null ? wallRef.BoxMax.Z : (BMYMaxDistance + BMYMinDistance)));
                                    }
                                    // Structure values other than 1, 2 and 3 leave the profile at
                                    // the origin after its rotation.
                                    break;
                            }
                            break;
                        // The two quarter turns, about X and then about Z, stand the section
                        // against the wall face. Rotations do not commute, so their order fixes
                        // the final orientation.
                        case 3:
                            // Side of Wall
                            ProfileMesh.Rotate(Math.PI / 2, Vector3D.AxisX);
                            ProfileMesh.Rotate(Math.PI / 2, Vector3D.AxisZ);

                            // Without a wall entity, the bottom is taken as -(EdgeYLevy + BlockH /
                            // 2).
                            var wallBottom = wallRef?.BoxMin.Z ?? -(EdgeYLevy + BlockH / 2);
                            // Only base-plate anchor fixtures with a finite Cy minus edge are
                            // lifted. Example: bottom -4, EdgeCyMinusValue 6, pattern half-height
                            // 2 and bed joint offset 0.375 give 3.625.
                            var profileVerticalOffset = _valuesTo3D.SelectedFixtureType.Value == (int)FixturedElementTypes.BasePlateAnchors
                                ? (IsEdgeCyMinusInfinity ? 0 : (wallBottom + EdgeCyMinusValue + GetAnchorPatternHalfHeightZ(this.SelectedAnchorPatternName) - GetBedJointVerticalOffset()))
                                : 0;

                            // After the rotation, the eccentricity's X runs along the wall's Y and
                            // its Y runs along Z. The profile stands one plate thickness out from
                            // the wall face.
                            ProfileMesh.Translate(wallRef != null ? (wallRef.BoxMax.X + BPThickness + AnchorForXLocation) : (BMXMaxDistance / 2 + BMXMinDistance / 2 + BPThickness), WallHeightValue + ProfileEccentricty.X, ProfileEccentricty.Y + profileVerticalOffset);

                            (ProfileEntity.ProfileRegion as Entity).Rotate(Math.PI / 2, Vector3D.AxisX);
                            (ProfileEntity.ProfileRegion as Entity).Rotate(Math.PI / 2, Vector3D.AxisZ);
                            (ProfileEntity.ProfileRegion as Entity).Translate(wallRef != null ? (wallRef.BoxMax.X + BPThickness + AnchorForXLocation) : (BMXMaxDistance / 2 + BMXMinDistance / 2 + BPThickness), WallHeightValue + ProfileEccentricty.X, ProfileEccentricty.Y + profileVerticalOffset);
                            break;
                        // Three quarter turns, about Y, X and then Z, orient the section for the
                        // inside face. The region receives the same sequence.
                        default:
                            // Inside of Wall
                            ProfileMesh.Rotate(-Math.PI / 2, Vector3D.AxisY);
                            ProfileMesh.Rotate(Math.PI / 2, Vector3D.AxisX);
                            ProfileMesh.Rotate(Math.PI / 2, Vector3D.AxisZ);

                            (ProfileEntity.ProfileRegion as Entity).Rotate(-Math.PI / 2, Vector3D.AxisY);
                            (ProfileEntity.ProfileRegion as Entity).Rotate(Math.PI / 2, Vector3D.AxisX);
                            (ProfileEntity.ProfileRegion as Entity).Rotate(Math.PI / 2, Vector3D.AxisZ);
                            // This holds the same wall-bottom value as the Side case, despite its
                            // name.
                            var wallHeight = wallRef?.BoxMin.Z ?? -(EdgeYLevy + BlockH / 2);
                            var profileVerticalOffsetR = _valuesTo3D.SelectedFixtureType.Value == (int)FixturedElementTypes.BasePlateAnchors
                                ? (IsEdgeCyMinusInfinity ? 0 : (wallHeight + EdgeCyMinusValue + GetAnchorPatternHalfHeightZ(this.SelectedAnchorPatternName) - GetBedJointVerticalOffset()))
                                : 0;

                            // For BasePlate, X is measured back from the plus edge, as in
                            // structure case 3 above. For FlushPlate, X is measured from the minus
                            // edge, as in case 2.
                            if (selectedMasonryStructure.Value == (int)MasonryStructures.BasePlate)
                            {
                                if (IsCustomAnchorLayout)
                                {
                                    ProfileMesh.Translate(IsEdgeCxPlusInfinity ? (-ValueToBeRemoved - 8 * ScaleFactor + ProfileEccentricty.X) : (-ValueToBeRemoved + ProfileEccentricty.X - EdgeCxPlusValue), -BPThickness, ProfileEccentricty.Y + profileVerticalOffsetR);

                                    (ProfileEntity.ProfileRegion as Entity).Translate(IsEdgeCxPlusInfinity ? (-ValueToBeRemoved - 8 * ScaleFactor + ProfileEccentricty.X) : (-ValueToBeRemoved + ProfileEccentricty.X - EdgeCxPlusValue), -BPThickness, ProfileEccentricty.Y + profileVerticalOffsetR);
                                }
                                else if (this._valuesTo3D.SelectedLayoutPattern.Value == (int)LayoutPatterns.AnchorLayout1)
                                {
                                    ProfileMesh.Translate(IsEdgeCxPlusInfinity ? (-(8 * ScaleFactor) + ProfileEccentricty.X) : (ProfileEccentricty.X - EdgeCxPlusValue), -BPThickness, ProfileEccentricty.Y + profileVerticalOffsetR);

                                    (ProfileEntity.ProfileRegion as Entity).Translate(IsEdgeCxPlusInfinity ? (-(8 * ScaleFactor) + ProfileEccentricty.X) : (ProfileEccentricty.X - EdgeCxPlusValue), -BPThickness, ProfileEccentricty.Y + profileVerticalOffsetR);
                                }
                                else
                                {
                                    ProfileMesh.Translate(IsEdgeCxPlusInfinity ? (-(AnchorXSpacing / 2) - 8 * ScaleFactor + ProfileEccentricty.X) : (-(AnchorXSpacing / 2) + ProfileEccentricty.X - EdgeCxPlusValue), -BPThickness, ProfileEccentricty.Y + profileVerticalOffsetR);

                                    (ProfileEntity.ProfileRegion as Entity).Translate(IsEdgeCxPlusInfinity ? (-(AnchorXSpacing / 2) - 8 * ScaleFactor + ProfileEccentricty.X) : (-(AnchorXSpacing / 2) + ProfileEccentricty.X - EdgeCxPlusValue), -BPThickness, ProfileEccentricty.Y + profileVerticalOffsetR);
                                }
                            }
                            else if (selectedMasonryStructure.Value == (int)MasonryStructures.FlushPlate)
                            {
                                if (IsCustomAnchorLayout)
                                {
                                    ProfileMesh.Translate(IsEdgeCxMinusInfinity ? (ValueToBeRemoved + 8 * ScaleFactor + ProfileEccentricty.X) : (ValueToBeRemoved + ProfileEccentricty.X + EdgeCxMinusValue), -BPThickness, ProfileEccentricty.Y + profileVerticalOffsetR);

                                    (ProfileEntity.ProfileRegion as Entity).Translate(IsEdgeCxMinusInfinity ? (ValueToBeRemoved + 8 * ScaleFactor + ProfileEccentricty.X) : (ValueToBeRemoved + ProfileEccentricty.X + EdgeCxMinusValue), -BPThickness, ProfileEccentricty.Y + profileVerticalOffsetR);
                                }
                                else if (this._valuesTo3D.SelectedLayoutPattern.Value == (int)LayoutPatterns.AnchorLayout1)
                                {
                                    ProfileMesh.Translate(IsEdgeCxMinusInfinity ? (8 * ScaleFactor + ProfileEccentricty.X) : (ProfileEccentricty.X + EdgeCxMinusValue), -BPThickness, ProfileEccentricty.Y + profileVerticalOffsetR);

                                    (ProfileEntity.ProfileRegion as Entity).Translate(IsEdgeCxMinusInfinity ? (8 * ScaleFactor + ProfileEccentricty.X) : (ProfileEccentricty.X + EdgeCxMinusValue), -BPThickness, ProfileEccentricty.Y + profileVerticalOffsetR);
                                }
                                else
                                {
                                    ProfileMesh.Translate(IsEdgeCxMinusInfinity ? (AnchorXSpacing / 2 + 8 * ScaleFactor + ProfileEccentricty.X) : (AnchorXSpacing / 2 + ProfileEccentricty.X + EdgeCxMinusValue), -BPThickness, ProfileEccentricty.Y + profileVerticalOffsetR);

                                    (ProfileEntity.ProfileRegion as Entity).Translate(IsEdgeCxMinusInfinity ? (AnchorXSpacing / 2 + 8 * ScaleFactor + ProfileEccentricty.X) : (AnchorXSpacing / 2 + ProfileEccentricty.X + EdgeCxMinusValue), -BPThickness, ProfileEccentricty.Y + profileVerticalOffsetR);
                                }
                            }
                            else
                            {
                                // Any other structure uses only the eccentricity for X. Y is set
                                // one plate thickness to the negative side.
                                ProfileMesh.Translate(ProfileEccentricty.X, -BPThickness, ProfileEccentricty.Y + profileVerticalOffsetR);
                                (ProfileEntity.ProfileRegion as Entity).Translate(ProfileEccentricty.X, -BPThickness, ProfileEccentricty.Y + profileVerticalOffsetR);
                            }
                            break;
                    }

                    // The material is applied again after all transforms and just before the mesh
                    // is added to the viewport.
                    ProfileMesh.ApplyMaterial("profileMaterial", textureMappingType.Cubic, 1, 1);

                    // Only the mesh is added to the viewport; the region stays a data object that
                    // is published below.
                    ViewportLayout_CMUWall.Entities.Add(ProfileMesh);

                    // CalculatedOrigin takes the eccentricity as X and Y. Z keeps the value set at
                    // the start.
                    point3D.X = ProfileEccentricty.X;
                    point3D.Y = ProfileEccentricty.Y;

                    // The region is offset with arguments 0 and 0.001, and the resulting curves
                    // are kept for the profile extend work. They share the region's final
                    // placement.
                    var profileOffsetLocalForProfileExtend = ProfileEntity.ProfileRegion.Offset(0, 0.001);

                    profileOffsetForProfileExtend = profileOffsetLocalForProfileExtend.Cast<ICurve>();

                    // Other code reads the profile through these globals, so they are written only
                    // after every transform is done.
                    Globals.Default.ProfileOffsetForProfileExtend = profileOffsetForProfileExtend;

                    CalculatedOrigin = point3D;

                    Globals.Default.ProfileMesh = ProfileMesh;
                    Globals.Default.ProfileRegion = ProfileEntity.ProfileRegion;
                    // Invalidate redraws the viewport with the added mesh.
                    ViewportLayout_CMUWall.Invalidate();


                }
            }

            catch (EyeshotException ex)
            {
                // Exceptions are logged and not rethrown. Steps that ran before the failure stay
                // done, so the previous profile has already been cleared.
                this.applicationLogger.ErrorAsync("Eyeshot : CMUWall - Error in function ShowProfile(): ", ex, new Dictionary<string, object>
                {
                    { "ProfileType", PT.Name },
                    { "ProfileMember", PM.Name },
                    { "ProfileEccentricty", ProfileEccentricty },
                    { "ProfileRotationAngle", ProfileRotationAngle },
                });
            }
            catch (Exception ex)
            {
                this.applicationLogger.ErrorAsync("CMUWall - Error in function ShowProfile(): ", ex, new Dictionary<string, object>
                {
                    { "ProfileType", PT.Name },
                    { "ProfileMember", PM.Name },
                    { "ProfileEccentricty", ProfileEccentricty },
                    { "ProfileRotationAngle", ProfileRotationAngle },
                });
            }
        }
    }
}
