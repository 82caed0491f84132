/*
 * Builds the steel profile drawn on the slab in the Eyeshot viewport and places it there, and also
 * handles the viewport's home, pan, zoom-fit, transparency and edge toolbar buttons. ShowProfile
 * first clears the previous profile through RemoveProfileEntity and reads the member's dimensions.
 * It then picks a ProfileShapes drawer from the profile type's English name, and rotates and moves
 * the resulting mesh and region by the given angle and eccentricity before adding them to the
 * viewport. Its results are shared through fields of the control and through Globals.Default,
 * which also receives the plate's translation and rotation data. The button handlers toggle flags
 * such as IsActivePan, IsActiveTransparent, IsActiveFront and IsActiveLeft, and the zoom-fit
 * handler reads IsActivePan to restore pan mode. Each method except
 * TransparentViewClickEventHandler catches and logs exceptions rather than rethrowing them.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Shared;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP;
using DALRONO.TORMEREX.UIPresentation.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Data.Common;
using DALRONO.TORMEREX.Logging.Interfaces;
using System.Configuration;
using System.Windows.Media;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    using RectangularSlab = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab;

    /// <summary>
    /// Interaction logic for CBP_Layout.xaml
    /// </summary>
    public partial class CBP_Layout : UserControl
    {
        /// <summary>
        /// Removes the profile mesh and both eccentricity dimension entities from the viewport,
        /// each through RemoveEntityFromViewport. ShowProfile calls it before drawing so that a new
        /// profile is not added on top of the old one. If an earlier removal throws, the later ones
        /// in the block are skipped and the error is only logged.
        /// </summary>
        private void RemoveProfileEntity()
        {
            try
            {
                this.RemoveEntityFromViewport(ProfileMesh);
                this.RemoveEntityFromViewport(ProfileEccentricityHorizontalDim);
                this.RemoveEntityFromViewport(ProfileEccentricityVerticalDim);
            }
            
             catch (EyeshotException ex)
            {
                // Eyeshot exceptions get their own log prefix; any other exception falls through
                // to the general handler below.
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function RemoveProfileEntity(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function RemoveProfileEntity(): ", ex);
            }
        }

        /// <summary>
        /// Draws one profile: PT's English name chooses the shape, PM supplies the dimensions, and
        /// the mesh is rotated about Z by ProfileRotationAngle and then moved by the X and Y of
        /// ProfileEccentricty. Results go to ProfileEntity, ProfileMesh, CalculatedOrigin, the
        /// offset-curve fields and several Globals.Default members. If the name draws nothing, the
        /// old profile is still removed and nothing replaces it.
        /// </summary>
        private void ShowProfile(ProfileType PT, ProfileMember PM, Point3D ProfileEccentricty, double ProfileRotationAngle)
        {
            try
            {
                // Clearing first means that when no shape matches below, the control shows no
                // profile, and the mesh and offset fields stay null instead of pointing at the
                // previous profile.
                RemoveProfileEntity();
                ProfileMesh = null;
                profileOffsetEntity = null;
                profileOffsetForProfileExtend = null;
                // Only K1 gets an initial value here. The other five are assigned in both branches
                // below, which satisfies definite assignment before they are used.
                double Width,Height, TW,TF,K,K1 = 0.0;
                double outerDia, tWall, innerDia, ProfileMinimumDist;
                double y;
                // When the current design method equals either of these two steel values, the
                // M-suffixed members of PM are read; any other method reads the unsuffixed
                // members.
                if (Globals.Default.CurrentDesignMethodValue == (int)Globals.DesignMethodType.SteelThreeDotThreeDotFive || Globals.Default.CurrentDesignMethodValue == (int)Globals.DesignMethodType.SteelThreeDotThreeDotTwoTwoZero)
                {
                    Width = PM.WidthM;
                    Height = PM.HeightM;
                    TW = PM.ThicknessWebM;
                    TF = PM.ThicknessFlangeM;
                    K = PM.KM;
                    K1 = PM.K1M;
                    outerDia = (double)PM.DiameterOutsideM;
                    tWall = (double)PM.ThicknessWallM;
                    // The inner diameter is the outer diameter minus two wall thicknesses. For
                    // example, an outer diameter of 10 and a wall of 0.5 give 9, so the pipe
                    // drawers later get radii of 5 and 4.5.
                    innerDia = outerDia - 2 * tWall;
                    // ProfileMinimumDist is the wall thickness. The hollow and solid drawers below
                    // receive it in the argument slot where the open shapes pass TW.
                    ProfileMinimumDist = (double)PM.ThicknessWallM;
                    y = PM.yM;
                }
                else
                {
                    Width = PM.Width;
                    Height = PM.Height;
                    TW = PM.ThicknessWeb;
                    TF = PM.ThicknessFlange;
                    K = PM.K;
                    K1 = PM.K1;
                    // Missing diameter or wall values fall back to 0. A member without them
                    // therefore gets outerDia, tWall, innerDia and ProfileMinimumDist of 0.
                    outerDia = PM.DiameterOutside ?? 0.0;
                    tWall = PM.ThicknessWall ?? 0.0;
                    innerDia = outerDia - 2 * tWall;
                    ProfileMinimumDist = PM.ThicknessWall ?? 0.0;
                    y = PM.Y;
                }

                // The English name, not Name, drives the shape choice below; Name is only written
                // to the log.
                string PS = PT.EngName;
                Point3D CalculatedOrigin = new Point3D(0.0, 0.0, ProfileThickness / 2);
                // ProfileThickness is 0.375 times ScaleFactor, for example 0.75 when ScaleFactor
                // is 2. Every drawer call below passes this value as its thickness argument.
                ProfileThickness = 0.375 * ScaleFactor;

                applicationLogger.InfoAsync("Profile Details: ", new Dictionary<string, object>
                {
                    { "ProfileType", PT?.Name },
                    { "ProfileMember", PM?.Name },
                    { "ProfileRotationAngle", ProfileRotationAngle }
                });

                // Plate data is optional. When it exists, it records the eccentricity and rotation
                // even if no mesh ends up being drawn.
                if(Globals.Default.PlateAndAnchorData.plateData !=null)
                {
                Globals.Default.PlateAndAnchorData.plateData.beamProfileData.dXTranslation = ProfileEccentricty.X;
                Globals.Default.PlateAndAnchorData.plateData.beamProfileData.dYTranslation = ProfileEccentricty.Y;
                Globals.Default.PlateAndAnchorData.plateData.beamProfileData.dRotnAngle = ProfileRotationAngle;
                }

               
                // Both point lists are emptied on every call, before the shape is known. A call
                // that draws nothing, or that runs with FEAEnabled off, does not refill them in
                // this method.
                RectangularSlab.Instance._rectangularSlabBusinessObject.OutLinePoints.Clear();
                RectangularSlab.Instance._rectangularSlabBusinessObject.InLinePoints.Clear();
                // A null English name skips the whole switch and leaves ProfileMesh null from the
                // reset above.
                if (PS != null)
                {
                    // The profile's English name picks the shape in three steps: first its length,
                    // then one character that tells apart the names of that length, then the full
                    // string. Only exact names draw anything. Any other name, along with "2L" and
                    // "NO_PROFILE", leaves ProfileMesh null and ProfileEntity holding whatever
                    // it held before.
                    switch (PS.Length)
                    {
                        case 1:
                            switch (PS[0])
                            {
                                case 'C':
                                    ProfileEntity = ProfileShapes.DrawCShape(Width, Height, K, TF, TW, 0, ProfileThickness);
                                    ProfileMesh = ProfileEntity.ProfileMesh;
                                    break;
                                case 'M':
                                case 'W':
                                    ProfileEntity = ProfileShapes.DrawWShape(Width, Height, K, TF, TW, 0, ProfileThickness);
                                    ProfileMesh = ProfileEntity.ProfileMesh;
                                    break;
                                case 'I':
                                case 'S':
                                    ProfileEntity = ProfileShapes.DrawSShape(Width, Height, K, TF, TW, 0, ProfileThickness);
                                    ProfileMesh = ProfileEntity.ProfileMesh;
                                    break;
                            }
                            break;

                        case 2:
                            switch (PS[0])
                            {
                                // "2L" is matched but draws nothing, so it behaves like an unknown
                                // name.
                                case '2':
                                    switch (PS)
                                    {
                                        case "2L":
                                            break;
                                    }
                                    break;
                                // Within two-character names, PS[0] narrows the group and the
                                // inner switch checks the exact string. For example, "HX" reaches
                                // this branch but matches no case, so nothing is drawn.
                                case 'H':
                                    switch (PS)
                                    {
                                        case "HP":
                                            ProfileEntity = ProfileShapes.DrawWShape(Width, Height, K, TF, TW, 0, ProfileThickness);
                                            ProfileMesh = ProfileEntity.ProfileMesh;
                                            break;
                                    }
                                    break;
                                case 'M':
                                    switch (PS)
                                    {
                                        case "MC":
                                            ProfileEntity = ProfileShapes.DrawCShape(Width, Height, K, TF, TW, 0, ProfileThickness);
                                            ProfileMesh = ProfileEntity.ProfileMesh;
                                            break;

                                        // MT and WT use the tee drawer, which also takes the y
                                        // value read from PM. ST uses its own drawer with the same
                                        // extra argument.
                                        case "MT":
                                            ProfileEntity = ProfileShapes.DrawWTShape(Width, Height, K, TF, TW, 0, ProfileThickness, y);
                                            ProfileMesh = ProfileEntity.ProfileMesh;
                                            break;
                                    }
                                    break;
                                case 'U':
                                    switch (PS)
                                    {
                                        // HP, UB, UC, WC and WB all reuse the W-shape drawer with
                                        // the same six dimensions as W.
                                        case "UB":
                                            ProfileEntity = ProfileShapes.DrawWShape(Width, Height, K, TF, TW, 0, ProfileThickness);
                                            ProfileMesh = ProfileEntity.ProfileMesh;
                                            break;

                                        case "UC":
                                            ProfileEntity = ProfileShapes.DrawWShape(Width, Height, K, TF, TW, 0, ProfileThickness);
                                            ProfileMesh = ProfileEntity.ProfileMesh;
                                            break;
                                    }
                                    break;
                                case 'S':
                                    switch (PS)
                                    {
                                        case "ST":
                                            ProfileEntity = ProfileShapes.DrawSTShape(Width, Height, K, TF, TW, 0, ProfileThickness, y);
                                            ProfileMesh = ProfileEntity.ProfileMesh;
                                            break;
                                    }
                                    break;
                                case 'W':
                                    switch (PS)
                                    {
                                        case "WT":
                                            ProfileEntity = ProfileShapes.DrawWTShape(Width, Height, K, TF, TW, 0, ProfileThickness, y);
                                            ProfileMesh = ProfileEntity.ProfileMesh;
                                            break;

                                        case "WC":
                                            ProfileEntity = ProfileShapes.DrawWShape(Width, Height, K, TF, TW, 0, ProfileThickness);
                                            ProfileMesh = ProfileEntity.ProfileMesh;
                                            break;

                                        case "WB":
                                            ProfileEntity = ProfileShapes.DrawWShape(Width, Height, K, TF, TW, 0, ProfileThickness);
                                            ProfileMesh = ProfileEntity.ProfileMesh;
                                            break;
                                    }
                                    break;
                            }
                            break;

                        // Three-character names split on PS[0]: 'I' for IPE, 'H' for HSS, 'T' for
                        // TFB and 'U' for UBP.
                        case 3:
                            switch (PS[0])
                            {
                                case 'I':
                                    switch (PS)
                                    {
                                        case "IPE":
                                            ProfileEntity = ProfileShapes.DrawWShape(Width, Height, K, TF, TW, 0, ProfileThickness);
                                            ProfileMesh = ProfileEntity.ProfileMesh;
                                            break;
                                    }
                                    break;
                                case 'H':
                                    switch (PS)
                                    {
                                        case "HSS":
                                            // Every hollow section in this switch goes through
                                            // DrawHSSShape with ProfileMinimumDist in the fifth
                                            // argument instead of TW.
                                            ProfileEntity = ProfileShapes.DrawHSSShape(Width, Height, K, TF, ProfileMinimumDist, 0, ProfileThickness);
                                            ProfileMesh = ProfileEntity.ProfileMesh;
                                            break;
                                    }
                                    break;
                                case 'T':
                                    switch (PS)
                                    {
                                        case "TFB":
                                            ProfileEntity = ProfileShapes.DrawSShape(Width, Height, K, TF, TW, 0, ProfileThickness);
                                            ProfileMesh = ProfileEntity.ProfileMesh;
                                            break;
                                    }
                                    break;
                                case 'U':
                                    switch (PS)
                                    {
                                        case "UBP":
                                            ProfileEntity = ProfileShapes.DrawWShape(Width, Height, K, TF, TW, 0, ProfileThickness);
                                            ProfileMesh = ProfileEntity.ProfileMesh;
                                            break;
                                    }
                                    break;
                            }
                            break;
                        // Four-character names are told apart by their last character: 'E' for
                        // PIPE, 'v' for IPEv and 'o' for IPEo. The test is case-sensitive, so
                        // "IPEV" draws nothing.
                        case 4:
                            switch (PS[3])
                            {
                                case 'E':
                                    switch (PS)
                                    {
                                        case "PIPE":
                                            // The pipe drawer takes radii, so both diameters are
                                            // halved, and it also receives ScaleFactor directly.
                                            ProfileEntity = ProfileShapes.DrawPipeShape(outerDia / 2, innerDia / 2, ProfileThickness, ScaleFactor);
                                            ProfileMesh = ProfileEntity.ProfileMesh;
                                            break;
                                    }
                                    break;
                                case 'v':
                                    switch (PS)
                                    {
                                        case "IPEv":
                                            ProfileEntity = ProfileShapes.DrawWShape(Width, Height, K, TF, TW, 0, ProfileThickness);
                                            ProfileMesh = ProfileEntity.ProfileMesh;
                                            break;
                                    }
                                    break;
                                case 'o':
                                    switch (PS)
                                    {
                                        case "IPEo":
                                            ProfileEntity = ProfileShapes.DrawWShape(Width, Height, K, TF, TW, 0, ProfileThickness);
                                            ProfileMesh = ProfileEntity.ProfileMesh;
                                            break;
                                    }
                                    break;
                            }
                            break;

                        // Nine-character names split on PS[1]: '-' in "I-Profile", 'E' in "HEB
                        // (IPB)" and 'S' in "HSS Round".
                        case 9:

                            switch (PS[1])
                            {
                                case '-':
                                    switch (PS)
                                    {
                                        case "I-Profile":
                                            ProfileEntity = ProfileShapes.DrawSShape(Width, Height, K, TF, TW, 0, ProfileThickness);
                                            ProfileMesh = ProfileEntity.ProfileMesh;
                                            break;
                                    }
                                    break;
                                case 'E':
                                    switch (PS)
                                    {
                                        case "HEB (IPB)":
                                            ProfileEntity = ProfileShapes.DrawWShape(Width, Height, K, TF, TW, 0, ProfileThickness);
                                            ProfileMesh = ProfileEntity.ProfileMesh;
                                            break;
                                    }
                                    break;
                                case 'S':
                                    switch (PS)
                                    {
                                        case "HSS Round":
                                            // HSS Round is drawn as a pipe from the diameters, not
                                            // as a box section from Width and Height.
                                            ProfileEntity = ProfileShapes.DrawPipeShape(outerDia / 2, innerDia / 2, ProfileThickness, ScaleFactor);
                                            ProfileMesh = ProfileEntity.ProfileMesh;
                                            break;
                                    }
                                    break;
                            }
                            break;

                        // Ten-character names split on PS[2]: 'A' in "HEA (IPBL)", 'S' in "HSS
                        // Square", 'M' in "HEM (IPBv)" and '_' in "NO_PROFILE".
                        case 10:

                            switch (PS[2])
                            {
                                case 'A':
                                    switch (PS)
                                    {
                                        case "HEA (IPBL)":
                                            ProfileEntity = ProfileShapes.DrawWShape(Width, Height, K, TF, TW, 0, ProfileThickness);
                                            ProfileMesh = ProfileEntity.ProfileMesh;
                                            break;
                                    }
                                    break;

                                case 'S':
                                    switch (PS)
                                    {
                                        case "HSS Square":
                                            ProfileEntity = ProfileShapes.DrawHSSShape(Width, Height, K, TF, ProfileMinimumDist, 0, ProfileThickness);
                                            ProfileMesh = ProfileEntity.ProfileMesh;
                                            break;
                                    }
                                    break;
                                case 'M':
                                    switch (PS)
                                    {
                                        case "HEM (IPBv)":
                                            ProfileEntity = ProfileShapes.DrawWShape(Width, Height, K, TF, TW, 0, ProfileThickness);
                                            ProfileMesh = ProfileEntity.ProfileMesh;
                                            break;
                                    }
                                    break;
                                case '_':
                                    switch (PS)
                                    {
                                        // NO_PROFILE matches but draws nothing, which leaves
                                        // ProfileMesh null so every placement step after the
                                        // switch is skipped.
                                        case "NO_PROFILE":
                                            break;
                                    }
                                    break;
                            }
                            break;

                        // Knife Plate, and Flat Bar Steel and Square Bar Steel further down, use
                        // DrawHSSSolidShape with the same arguments that DrawHSSShape receives.
                        case 11:
                            switch (PS)
                            {
                                case "Knife Plate":
                                    ProfileEntity = ProfileShapes.DrawHSSSolidShape(Width, Height, K, TF, ProfileMinimumDist, 0, ProfileThickness);
                                    ProfileMesh = ProfileEntity.ProfileMesh;
                                    break;
                            }
                            break;

                        case 14:
                            switch (PS)
                            {
                                case "Flat Bar Steel":
                                    ProfileEntity = ProfileShapes.DrawHSSSolidShape(Width, Height, K, TF, ProfileMinimumDist, 0, ProfileThickness);
                                    ProfileMesh = ProfileEntity.ProfileMesh;
                                    break;
                            }
                            break;

                        // Fifteen-character names split on PS[0]: 'H' for "HSS Rectangular" and
                        // 'R' for "Round Bar Steel".
                        case 15:
                            switch (PS[0])
                            {
                                case 'H':
                                    switch (PS)
                                    {
                                        case "HSS Rectangular":
                                            ProfileEntity = ProfileShapes.DrawHSSShape(Width, Height, K, TF, ProfileMinimumDist, 0, ProfileThickness);
                                            ProfileMesh = ProfileEntity.ProfileMesh;
                                            break;
                                    }
                                    break;
                                case 'R':
                                    switch (PS)
                                    {
                                        case "Round Bar Steel":
                                            // Round Bar Steel passes the same two radii as PIPE,
                                            // but to DrawPipeSolidShape.
                                            ProfileEntity = ProfileShapes.DrawPipeSolidShape(outerDia / 2, innerDia / 2, ProfileThickness, ScaleFactor);
                                            ProfileMesh = ProfileEntity.ProfileMesh;
                                            break;
                                    }
                                    break;
                            }
                            break;

                        // Sixteen-character names split on PS[11]. In "SHS Grade C350L0" that
                        // index holds the first digit of the grade, '3', while "Square Bar Steel"
                        // has 'S' there. The SHS and RHS names of either grade reach the hollow
                        // drawer; only the CHS names draw a pipe.
                        case 16:
                            switch (PS[11])
                            {
                                case '3':
                                    switch (PS)
                                    {
                                        case "SHS Grade C350L0":
                                            ProfileEntity = ProfileShapes.DrawHSSShape(Width, Height, K, TF, ProfileMinimumDist, 0, ProfileThickness);
                                            ProfileMesh = ProfileEntity.ProfileMesh;
                                            break;
                                        case "RHS Grade C350L0":
                                            ProfileEntity = ProfileShapes.DrawHSSShape(Width, Height, K, TF, ProfileMinimumDist, 0, ProfileThickness);
                                            ProfileMesh = ProfileEntity.ProfileMesh;
                                            break;
                                        case "CHS Grade C350L0":
                                            ProfileEntity = ProfileShapes.DrawPipeShape(outerDia / 2, innerDia / 2, ProfileThickness, ScaleFactor);
                                            ProfileMesh = ProfileEntity.ProfileMesh;
                                            break;
                                    }
                                    break;
                                case '4':
                                    switch (PS)
                                    {
                                        case "SHS Grade C450L0":
                                            ProfileEntity = ProfileShapes.DrawHSSShape(Width, Height, K, TF, ProfileMinimumDist, 0, ProfileThickness);
                                            ProfileMesh = ProfileEntity.ProfileMesh;
                                            break;
                                        case "RHS Grade C450L0":
                                            ProfileEntity = ProfileShapes.DrawHSSShape(Width, Height, K, TF, ProfileMinimumDist, 0, ProfileThickness);
                                            ProfileMesh = ProfileEntity.ProfileMesh;
                                            break;
                                    }
                                    break;
                                case 'S':
                                    switch (PS)
                                    {
                                        case "Square Bar Steel":
                                            ProfileEntity = ProfileShapes.DrawHSSSolidShape(Width, Height, K, TF, ProfileMinimumDist, 0, ProfileThickness);
                                            ProfileMesh = ProfileEntity.ProfileMesh;
                                            break;
                                    }
                                    break;
                                case '2':
                                    switch (PS)
                                    {
                                        case "CHS Grade C250L0":
                                            ProfileEntity = ProfileShapes.DrawPipeShape(outerDia / 2, innerDia / 2, ProfileThickness, ScaleFactor);
                                            ProfileMesh = ProfileEntity.ProfileMesh;
                                            break;
                                    }
                                    break;
                            }
                            break;

                        // Twenty-one-character names split on PS[0]: 'S' for "Square Hollow
                        // Profile" and 'O' for "Oblong Hollow Profile". Both use the hollow
                        // drawer.
                        case 21:
                            switch (PS[0])
                            {
                                case 'S':
                                    switch (PS)
                                    {
                                        case "Square Hollow Profile":
                                            ProfileEntity = ProfileShapes.DrawHSSShape(Width, Height, K, TF, ProfileMinimumDist, 0, ProfileThickness);
                                            ProfileMesh = ProfileEntity.ProfileMesh;
                                            break;
                                    }
                                    break;
                                case 'O':
                                    switch (PS)
                                    {
                                        case "Oblong Hollow Profile":
                                            ProfileEntity = ProfileShapes.DrawHSSShape(Width, Height, K, TF, ProfileMinimumDist, 0, ProfileThickness);
                                            ProfileMesh = ProfileEntity.ProfileMesh;
                                            break;
                                    }
                                    break;
                            }
                            break;
                    }
                }
                // A name that drew no mesh, "None" included, skips the placement, styling,
                // storing and dimension steps below.
                if (ProfileMesh != null)
                {
                    if (Globals.Default.PlateAndAnchorData.plateData != null)
                    {
                        // The vertices are taken from a clone before the Rotate and Translate
                        // below. The stored points therefore keep the shape's drawn position, not
                        // its placed one.
                        Globals.Default.PlateAndAnchorData.plateData.beamProfileData.beamProfilePoints = ((Mesh)ProfileMesh.Clone()).Vertices.ToArray();
                    }
                    // The global region is assigned before the region is rotated and translated
                    // further down.
                    Globals.Default.ProfileRegion = ProfileEntity.ProfileRegion;
                    // Colour comes from the layer, the profile material is mapped cubically and
                    // edges are shown. TransparentView later switches between this look and a
                    // translucent white one.
                    ProfileMesh.ColorMethod = colorMethodType.byLayer;
                    ProfileMesh.ApplyMaterial("profileMaterial", textureMappingType.Cubic, 1, 1);
                    ProfileMesh.EdgeStyle = Mesh.edgeStyleType.Visible;
                    // Rotating first and translating second keeps the final offset equal to
                    // ProfileEccentricty for any angle. A point at the origin ends at (X, Y); in
                    // the reverse order it would end at (X, Y) rotated about the origin.
                    ProfileMesh.Rotate(ProfileRotationAngle, Vector3D.AxisZ);
                    ProfileMesh.Translate(ProfileEccentricty.X, ProfileEccentricty.Y, 0.0);

                    // The setting must be exactly the string "true". A missing key or "True" skips
                    // this step.
                    if (ConfigurationManager.AppSettings["FEAEnabled"] == "true")
                    {
                        // Runs after the mesh is placed, and receives the same name, eccentricity
                        // and angle that were used to place it.
                        ProfileOutlineAndInlinePointsSetup(PS, ProfileEccentricty, ProfileRotationAngle);
                    }

                    AddEntityToViewport(ProfileMesh, 0, System.Drawing.Color.OrangeRed);
                    // X and Y take the eccentricity, while Z keeps the value it was given when the
                    // local was created.
                    CalculatedOrigin.X = ProfileEccentricty.X;
                    CalculatedOrigin.Y = ProfileEccentricty.Y;
                    // The region gets the same rotation and then the same translation as the mesh,
                    // so the two stay aligned for the offsets below.
                    ProfileEntity.ProfileRegion.Rotate(ProfileRotationAngle, Vector3D.AxisZ);
                    ProfileEntity.ProfileRegion.Translate(ProfileEccentricty.X, ProfileEccentricty.Y, 0.0);


                    if (ConfigurationManager.AppSettings["FEAEnabled"] == "true")
                    {
                        // The boundary is offset by half the plate-or-profile minimum distance,
                        // for example 0.25 when that distance is 0.5. The 0.001 is passed as the
                        // second argument.
                        var offsetCurves = ProfileEntity.ProfileRegion.Offset(Constants.BPOrProfileMinDistance() / 2, 0.001);
                        profileOffsetEntity = offsetCurves.Cast<ICurve>();
                        // With FEAEnabled off, this global is not assigned here. It keeps what an
                        // earlier call set, while the field stays null from the reset.
                        Globals.Default.ProfileOffsetEntity = profileOffsetEntity;
                    }

                    // The zero-distance offset always runs and yields the region's boundary as
                    // curves. Cast is deferred, so the conversion to ICurve happens only when the
                    // stored sequence is enumerated.
                    var offsetCurvesforextend = ProfileEntity.ProfileRegion.Offset(0, 0.001);
                    profileOffsetForProfileExtend = offsetCurvesforextend.Cast<ICurve>(); ;
                    Globals.Default.ProfileOffsetForProfileExtend = profileOffsetForProfileExtend;

                    // The local of the same name shadows the field, so the field only gets the
                    // finished origin at this point.
                    this.CalculatedOrigin = CalculatedOrigin;
                    Globals.Default.ProfileMesh = ProfileMesh;
                    // The eccentricity dimensions are drawn from the origin together with the mesh
                    // box's maximum X and minimum Y.
                    DrawProfileEccentricityDimensions(CalculatedOrigin, ((Mesh)ProfileMesh).BoxMax.X, ((Mesh)ProfileMesh).BoxMin.Y);
                }
            }
           
            catch (EyeshotException ex)
            {
                // The log entry repeats the inputs. Steps that ran before the throw are not
                // undone, so the profile may be left partly placed.
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function ShowProfile(): ", ex, new Dictionary<string, object>
                {
                    { "ProfileType", PT.Name },
                    { "ProfileMember", PM.Name },
                    { "ProfileEccentricty", ProfileEccentricty },
                    { "ProfileRotationAngle", ProfileRotationAngle }
                });
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function ShowProfile(): ", ex, new Dictionary<string, object>
                {
                    { "ProfileType", PT.Name },
                    { "ProfileMember", PM.Name },
                    { "ProfileEccentricty", ProfileEccentricty },
                    { "ProfileRotationAngle", ProfileRotationAngle }
                });
            }

        }


        /// <summary>
        /// Resets the camera to a fixed direction, tilts it up 10 and fits with the same argument
        /// of 15 that zoom-fit uses. Clearing IsActivePan means a later zoom-fit does not switch
        /// back to pan mode, and the action mode becomes pick selection.
        /// </summary>
        public void HomeViewClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("HomeViewClickEventHandler");
                IsActivePan = false;
                ViewportLayout_CBP.EnableToolTip(false);
                ViewportLayout_CBP.ActionMode = actionType.SelectVisibleByPick;
                // right-top view
                ViewportLayout_CBP.SetView(new Vector3D(9, -9, 18));
                // rotate up
                ViewportLayout_CBP.RotateUp(10.0);
                // zoom fit
                this.LayoutZoomFit(15);
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function HomeViewClickEventHandler(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync(@"Error in HomeViewClickEventHandler(): ", ex);
            }
        }
        /// <summary>
        /// PanViewClickEventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void PanViewClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                // This handler only toggles IsActivePan and does not set ActionMode itself. The
                // zoom-fit handler reads the flag to restore pan mode, and the home and edge
                // handlers clear it.
                applicationLogger.LogEvent("PanViewClickEventHandler");
                ViewportLayout_CBP.EnableToolTip(false);

                if (IsActivePan)
                {
                    IsActivePan = false;
                }
                else
                {
                    IsActivePan = true;
                }
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function PanViewClickEventHandler(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync(@"Error in PanViewClickEventHandler(): ", ex);
            }
        }

        /// <summary>
        /// ZoomFitViewClickEventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ZoomFitViewClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("ZoomFitViewClickEventHandler");
                ViewportLayout_CBP.EnableToolTip(false);
                // After fitting, pan mode is re-applied only when the flag is set. Otherwise the
                // current action mode is left as it is.
                this.LayoutZoomFit(15);
                if (IsActivePan == true)
                {
                    ViewportLayout_CBP.ActionMode = actionType.Pan;
                    IsActivePan = true;
                }
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function ZoomFitViewClickEventHandler(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync(@"Error in ZoomFitViewClickEventHandler(): ", ex);
            }
        }

        /// <summary>
        /// Passes the current flag and TransparentView flips it, so each click alternates between
        /// the two looks.
        /// </summary>
        public void TransparentViewClickEventHandler(object sender, EventArgs e)
        {
            applicationLogger.LogEvent("TransparentViewClickEventHandler");

            TransparentView(IsActiveTransparent);
        }

        /// <summary>
        /// A true argument makes the block and plate meshes translucent and sets the flag to false.
        /// A false argument restores their materials and sets the flag to true. BMMesh and BPMesh
        /// are removed and re-added around the change, while ProfileMesh is restyled in place.
        /// </summary>
        public void TransparentView(bool isActive)
        {
            try
            {
                ViewportLayout_CBP.EnableToolTip(false);
                IsActiveTransparent = isActive;
                MeshConcreteDeckBlock = null;
                if (IsActiveTransparent)
                {
                    IsActiveTransparent = false;
                    // Buttons[4], the fifth toolbar button, has its image swapped to match the new
                    // state.
                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[4].Image = activeTransparentIcon;
                    ViewportLayout_CBP.Entities.Remove(BMMesh);
                    ViewportLayout_CBP.Entities.Remove(BPMesh);
                    if (BMMesh != null)
                    {
                        BMMesh.RemoveMaterial();
                        // An alpha of 127 out of 255 makes the mesh roughly half opaque.
                        BMMesh.Color = System.Drawing.Color.FromArgb(127, System.Drawing.Color.LightGray);
                        BMMesh.EdgeStyle = Mesh.edgeStyleType.Visible;
                    }
                    // The profile is restyled only when an anchor is selected, its family is not
                    // InsertType and a profile mesh exists. Otherwise the profile keeps its
                    // current look.
                    if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor != null && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID != (int)SectionFamily.InsertType && ProfileMesh != null)
                    {
                        ProfileMesh.RemoveMaterial();
                        ProfileMesh.Color = System.Drawing.Color.FromArgb(127, System.Drawing.Color.White);
                        ProfileMesh.EdgeStyle = Mesh.edgeStyleType.Visible;
                    }
                    // Only BMMesh is added back when NoBP is set or there is no BPMesh. If BMMesh
                    // is null nothing is re-added, BPMesh included, even though both were removed
                    // above.
                    if (NoBP || BPMesh == null)
                    {
                        if (BMMesh != null)
                            ViewportLayout_CBP.Entities.AddRange(new Entity[] { BMMesh });
                    }
                    else
                    {
                        if (BMMesh != null && BPMesh != null)
                            ViewportLayout_CBP.Entities.AddRange(new Entity[] { BMMesh, BPMesh });
                    }
                    // This branch only repaints, while the other branch regenerates the entities
                    // before repainting.
                    ViewportLayout_CBP.Invalidate();
                }
                else
                {
                    IsActiveTransparent = true;
                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[4].Image = transparentIcon;
                    ViewportLayout_CBP.Entities.Remove(BMMesh);
                    ViewportLayout_CBP.Entities.Remove(BPMesh);
                    if (BMMesh != null)
                    {
                        BMMesh.ColorMethod = colorMethodType.byLayer;
                        BMMesh.ApplyMaterial("concreteMaterial", textureMappingType.Cylindrical, 1, 1);
                    }


                    if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor != null && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID != (int)SectionFamily.InsertType && ProfileMesh != null)
                    {
                        ProfileMesh.ColorMethod = colorMethodType.byLayer;
                        // The colour is set to Transparent and the material is applied, with
                        // colour following the layer as ShowProfile first set it.
                        ProfileMesh.Color = System.Drawing.Color.Transparent;
                        ProfileMesh.ApplyMaterial("profileMaterial", textureMappingType.Cubic, 1, 1);
                    }
                    if (NoBP || BPMesh == null)
                    {
                        if (BMMesh != null)
                            ViewportLayout_CBP.Entities.AddRange(new Entity[] { BMMesh });
                    }
                    else
                    {
                        if (BMMesh != null && BPMesh != null)
                            ViewportLayout_CBP.Entities.AddRange(new Entity[] { BMMesh, BPMesh });
                    }
                    // Regenerates the entities, which this branch does and the translucent branch
                    // does not, then repaints.
                    ViewportLayout_CBP.Entities.Regen();
                    ViewportLayout_CBP.Invalidate();
                }
               
                // The highlight colour matches the top background colour, and the interface
                // elements are compiled again after the button image and highlight change.
                ViewportLayout_CBP.ButtonStyle.HighlightColor = ViewportLayout_CBP.ActiveViewport.Background.TopColor;
                ViewportLayout_CBP.CompileUserInterfaceElements();
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function TransparentViewClickEventHandler(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function TransparentViewClickEventHandler(): ", ex);
            }
            // Runs after the try block, so Globals.Default.NoBP is copied from NoBP even when an
            // error was logged.
            Globals.Default.NoBP = NoBP;

        }
        /// <summary>
        /// Toggles IsActiveFront and clears the pan flag. When the flag was set, it sends the
        /// CYMinus edge constant with 0 and true. When it was clear, it sends positive infinity and
        /// leaves the third argument at its default.
        /// </summary>
        public void FrontEdgeViewClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("FrontEdgeViewClickEventHandler");
                ViewportLayout_CBP.EnableToolTip(false);
                IsActivePan = false;
                if (IsActiveFront)
                {
                    IsActiveFront = false;
                    TriggerValueChangeFromGeometryToControls(Constants.Const_EdgeCYMinus, 0, true);
                }
                else
                {
                    IsActiveFront = true;
                    TriggerValueChangeFromGeometryToControls(Constants.Const_EdgeCYMinus, double.PositiveInfinity);
                }

                ViewportLayout_CBP.ButtonStyle.HighlightColor = ViewportLayout_CBP.ActiveViewport.Background.TopColor;
                ViewportLayout_CBP.CompileUserInterfaceElements();
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function FrontEdgeViewClickEventHandler(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function FrontEdgeViewClickEventHandler(): ", ex);
            }
        }

        /// <summary>
        /// Toggles IsActiveLeft with the pairing opposite to the front handler. When the flag was
        /// set, it sends the CXMinus edge constant with positive infinity and false. When it was
        /// clear, it sends 0 and true.
        /// </summary>
        public void LeftEdgeViewClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("LeftEdgeViewClickEventHandler");
                ViewportLayout_CBP.EnableToolTip(false);
                IsActivePan = false;
                if (IsActiveLeft)
                {
                    IsActiveLeft = false;
                    TriggerValueChangeFromGeometryToControls(Constants.Const_EdgeCXMinus, double.PositiveInfinity, false);
                }
                else
                {
                    IsActiveLeft = true;
                    TriggerValueChangeFromGeometryToControls(Constants.Const_EdgeCXMinus, 0, true);
                }

                ViewportLayout_CBP.ButtonStyle.HighlightColor = ViewportLayout_CBP.ActiveViewport.Background.TopColor;
                ViewportLayout_CBP.CompileUserInterfaceElements();
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function LeftEdgeViewClickEventHandler(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function LeftEdgeViewClickEventHandler(): ", ex);
            }
        }

    }
}
