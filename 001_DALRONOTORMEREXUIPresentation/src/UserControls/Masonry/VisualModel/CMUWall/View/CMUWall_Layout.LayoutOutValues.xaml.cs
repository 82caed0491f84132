/*
 * Applies one output record from the CMU wall layout controls to the drawing state of the wall
 * layout view, then redraws it. Each call first refreshes the block dimensions, the unit geometry
 * and the anchor diameter from the shared input object. It then handles the record twice, once by
 * its component tag (base plate, profile, unit size, unit form, structure, anchor rotation) and
 * once by its output name, so a single record can match both. The branches update fields, the
 * anchor point lists and the mirrored values in Globals.Default and the business object singleton,
 * usually re-translating anchor points with TranslatePoints before GraphicalObjectRenderer draws
 * them. Every call that completes then runs the same validation sequence, recalculation, overlap
 * colouring and viewport refresh. Any exception ends the call and is logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls._2D_Modelling.Anchor_Hole_Layout.View;
using Point2D = devDept.Geometry.Point2D;
using FontAwesome.WPF;
using System.Windows.Interop;
using System.Windows.Threading;
using Entity = devDept.Eyeshot.Entities.Entity;
using Line = devDept.Eyeshot.Entities.Line;
using Point = devDept.Geometry.Point;
using Microsoft.Extensions.DependencyInjection;
using DALRONO.TORMEREX.UIPresentation.UserControls;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.ViewModel;
using DALRONO.TORMEREX.Services;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View {
    /// <summary>
    /// Interaction logic for CMUWall_Layout.xaml
    /// </summary>
    public partial class CMUWall_Layout : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Handles one record from the layout controls. CMUWall_LayoutComponent selects the
        /// component-level handling, CMUWall_LayoutOutputName selects the named-value handling, and
        /// CMUWall_LayoutOutputValue is the plain number that most named cases read. The typed
        /// members (pattern type, profile type and member, unit size, form, structure, grouting,
        /// Hnom) are read only by the branches that need them.
        /// </summary>
        private void On_CMUWall_LayoutOutValues(CMUWall_LayoutOutput ObjOutputValues)
        {
            // Cleared at the start of every call, before any branch runs, so its value within this
            // call depends only on the steps that follow.
            _calculateCMUWallAlreadyCalled = false;
            // A single try covers the whole handler. An exception in any branch skips the rest of
            // that branch and also the validation sequence, recalculation and final Invalidate at
            // the end. It is logged and not rethrown, so the caller goes on as if the record had
            // been applied.
            try
            {
                // Arrow heads scale with the drawing unit factor. For example, ScaleFactor 1 gives
                // 0.8 and ScaleFactor 25.4 gives 20.32. The result is cast to float for the
                // dimension entities.
                arrowHeadSize = ((float)ScaleFactor * 0.8f);
                // The block dimensions are refreshed only when a unit size is selected. If none is
                // selected, BlockW, BlockH and BlockL keep the values from an earlier call, and
                // those values are still used by the edge checks below that compare against
                // BlockW.
                if (_valuesTo3D.SelectedMasonryUnitSize != null)
                {
                    BlockW = _valuesTo3D.SelectedMasonryUnitSize.Width;
                    BlockH = _valuesTo3D.SelectedMasonryUnitSize.Height;
                    BlockL = _valuesTo3D.SelectedMasonryUnitSize.Length;

                    // Initialize all geometry parameters for Unit Size
                    UpdateMasonryUnitGeometryParameters(_valuesTo3D.SelectedMasonryUnitSize);
                }
                // Ensure Anchor Shaft Diameter is synced with Selected Anchor Diameter
                SetAnchorDiameter();
                #region 1

                // Reset on every call. Only the EccentricityX/EccentricityY cases and the edge
                // cases that zero an eccentricity set it back to true before calling
                // GenerateOffsetRectHolePattern, so the hole pattern is shifted only on those
                // paths.
                IsEccentricityShiftNeeded = false;
                #endregion
                #region 2
                // Base plate records carry a mode in CMUWall_LayoutOutputValue. 1 removes the
                // plate, 2 builds the default four-sided plate, and 3 switches to a custom plate.
                // Pattern handling follows, and it runs only for mode 2.
                if (ObjOutputValues.CMUWall_LayoutComponent != null && ObjOutputValues.CMUWall_LayoutComponent == Constants.Const_Component_BasePlate)
                {
                    // A new, empty plate point buffer is created for each base plate record, so
                    // points from a previous plate shape are not carried over.
                    TempBPPointsList = new List<Point3D>();
                    SetBPThickness(ObjOutputValues.CMUWall_BasePlateThickness);
                    // Profile type, member, eccentricity and rotation are copied from the record
                    // before the plate mode is applied, so any redraw in the mode branches uses
                    // the record's profile placement. If no type is given, the previous profile
                    // state stays.
                    if (ObjOutputValues.CMUWall_LayoutProfileType != null && ObjOutputValues.CMUWall_LayoutProfileType != null)
                    {
                        PT = ObjOutputValues.CMUWall_LayoutProfileType;
                        PM = ObjOutputValues.CMUWall_LayoutProfileMember;
                        ProfileEccentricity.X = ObjOutputValues.CMUWall_LayoutProfileEccentrictyX;
                        ProfileEccentricity.Y = ObjOutputValues.CMUWall_LayoutProfileEccentrictyY;
                        AngleOfRotationForProfile = ObjOutputValues.CMUWall_LayoutProfileRotation;
                    }

                    // Mode 1 takes the plate away. The plate, profile and ledger meshes are
                    // removed from the viewport. BPMesh is set to null so the later checks on
                    // BPMesh skip plate-dependent redraws. All custom plate and custom anchor
                    // flags are cleared, and the business object is told the anchors are no longer
                    // custom.
                    if (ObjOutputValues.CMUWall_LayoutOutputValue == 1)
                    {
                        RemoveEntityFromViewport(BPMesh);
                        BPMesh = null;
                        RemoveEntityFromViewport(ProfileMesh);
                        RemoveEntityFromViewport(LedgerMesh);

                        NoBP = true;
                        IsCustomBP = false;
                        IsCustomStandardBP = false;
                        IsCustomAnchorLayout = false;
                        MasonryCMUWall.Instance._CMUWallBusinessObject.IsCustomAnchor = IsCustomAnchorLayout;
                        // The stored plate outline is emptied because there is no plate to draw.
                        BPPointsList.Clear();

                        // ExecAxisForceMoment is raised in each of the three plate modes and in
                        // the CXPlus and CYPlus cases.
                        ExecAxisForceMoment = true;
                        // TranslatePoints runs before AnchorState, the profile rotation and the
                        // eccentricity are zeroed, so this translation still sees the values
                        // copied from the record above.
                        TranslatePoints(SelectedAnchorPatternName);
                        AnchorState = 0;
                        AngleOfRotationForProfile = 0;
                        ProfileEccentricity.X = 0.0;
                        ProfileEccentricity.Y = 0.0;
                        ProfileEccentricity.Z = 0.0;
                        // Anchors are drawn on their own, with no plate or profile.
                        GraphicalObjectRenderer(TempAnchorPointsList);

                    }
                    else if (ObjOutputValues.CMUWall_LayoutOutputValue == 2)
                    {
                        // Mode 2 is the default square plate with four plate-shaped anchors.
                        // BPSize is 8 drawing units times ScaleFactor. For example, ScaleFactor 1
                        // gives 8.0 and ScaleFactor 25.4 gives 203.2.
                        NoBP = false;
                        IsCustomBP = false;
                        IsCustomStandardBP = false;
                        baseplateshapedanchorcount = 4;
                        BPSize = 8.0 * ScaleFactor;
                        ExecAxisForceMoment = true;
                        // Layout pattern value 9 is handled as a custom anchor layout everywhere
                        // in this method. It is switched on here only when a custom standard
                        // layout is not active, and the flag is copied to the business object.
                        if (_valuesTo3D.SelectedLayoutPattern.Value == 9 && IsCustomStandardAnchorLayout == false)
                        {
                            IsCustomAnchorLayout = true;
                            MasonryCMUWall.Instance._CMUWallBusinessObject.IsCustomAnchor = IsCustomAnchorLayout;
                        }
                        // When ScaleFactor is not exactly 1 and the design method value is 3 or
                        // 38, the scaled size is replaced by a fixed 200.0. For example,
                        // ScaleFactor 25.4 with method 3 gives 200.0 instead of 203.2.
                        if (ScaleFactor != 1)
                        {
                            if ((Globals.Default.SelectedDesignMethod.Value == 3) || (Globals.Default.SelectedDesignMethod.Value == 38))
                            {
                                BPSize = 200.0;
                            }
                        }
                        // Outside fixture location 3, the X edge distances are re-read from the
                        // shared input. PositiveInfinity stands for an open side. That side takes
                        // EdgeXLevy as its drawn distance, is marked inactive and has its infinity
                        // flag raised. A finite value is converted and used directly, and the side
                        // is marked active.
                        if (_valuesTo3D.SelectedFixtureLocation.Value != 3)
                        {
                            // In the infinite case only the fixture-level global flag is written.
                            // In the finite case both IsEdgeCxMinusInfinity and
                            // IsFixtureEdgeCxMinusInfinity in Globals.Default are set to false.
                            if (_valuesTo3D.FixtureEdgeXM == double.PositiveInfinity)
                            {
                                EdgeCxMinusValue = EdgeXLevy;
                                IsActiveLeft = false;
                                IsEdgeCxMinusInfinity = true;
                                Globals.Default.IsFixtureEdgeCxMinusInfinity = IsEdgeCxMinusInfinity;
                            }
                            else
                            {
                                EdgeCxMinusValue = Convert.ToDouble(_valuesTo3D.FixtureEdgeXM);
                                IsActiveLeft = true;
                                IsEdgeCxMinusInfinity = false;
                                Globals.Default.IsEdgeCxMinusInfinity = IsEdgeCxMinusInfinity;
                                Globals.Default.IsFixtureEdgeCxMinusInfinity = IsEdgeCxMinusInfinity;
                            }
                            // Same handling for the X-plus side: infinity means an open side drawn
                            // at EdgeXLevy, and a finite value makes the side active at that
                            // distance.
                            if (_valuesTo3D.FixtureEdgeXP == double.PositiveInfinity)
                            {
                                EdgeCxPlusValue = EdgeXLevy;
                                IsActiveRight = false;
                                IsEdgeCxPlusInfinity = true;
                                Globals.Default.IsFixtureEdgeCxPlusInfinity = IsEdgeCxPlusInfinity;
                            }
                            else
                            {
                                EdgeCxPlusValue = Convert.ToDouble(_valuesTo3D.FixtureEdgeXP);
                                IsActiveRight = true;
                                IsEdgeCxPlusInfinity = false;
                                Globals.Default.IsEdgeCxPlusInfinity = IsEdgeCxPlusInfinity;
                                Globals.Default.IsFixtureEdgeCxPlusInfinity = IsEdgeCxPlusInfinity;
                            }
                        }
                        // AnchorState is nonzero after mode 3 has recalibrated (it stores 2), or
                        // after other state changes. Recalibrating around the stored plate
                        // centroid with that state and then resetting it to 0 makes this
                        // correction happen once per switch back to mode 2.
                        if (AnchorState != 0) //When BP switched to 4-sided default from custom standard
                        {
                            ReCalibrateAnchorPoints(TempAnchorPointsList, Globals.Default.ptBasePlateCG, AnchorState);
                            AnchorState = 0;
                        }
                        // The plate outline is computed from the size and the anchor count of 4
                        // before the anchors are translated and drawn.
                        CalculateBPPoints(BPSize, baseplateshapedanchorcount, false);
                        TranslatePoints(SelectedAnchorPatternName);
                        GraphicalObjectRenderer(TempAnchorPointsList);

                    }
                    else if (ObjOutputValues.CMUWall_LayoutOutputValue == 3)
                    {
                        // Mode 3 marks the plate as custom. IsCustomStandardBP is left as it was.
                        NoBP = false;
                        IsCustomBP = true;
                        ExecAxisForceMoment = true;
                        // Recalibration needs a stored plate centroid. When one exists, the
                        // anchors are recalibrated with state 1 and AnchorState is set to 2, which
                        // the mode 2 branch later uses to undo the change.
                        if (Globals.Default.ptBasePlateCG != null)
                        {
                            ReCalibrateAnchorPoints(TempAnchorPointsList, Globals.Default.ptBasePlateCG, 1);
                            AnchorState = 2;
                        }

                        TranslatePoints(SelectedAnchorPatternName);
                        GraphicalObjectRenderer(TempAnchorPointsList);
                    }

                    // Pattern data is applied only in mode 2. The pattern name is stored after the
                    // mode 2 branch has already translated with the previous name, so the
                    // non-custom path below translates again with the new name.
                    if (ObjOutputValues.CMUWall_LayoutPatternType != null && ObjOutputValues.CMUWall_LayoutOutputValue == 2)
                    {
                        SelectedAnchorPatternName = ObjOutputValues.CMUWall_LayoutPatternType?.Name;
                        // The fixture location picks the base plane: 1 gives XZ, 2 gives XY and 3
                        // gives YZ. Any other value leaves the plane unchanged. Each choice is
                        // mirrored to Globals.Default.
                        if (_valuesTo3D.SelectedFixtureLocation.Value == 1)
                        {
                            RotateBasePlane = Plane.XZ;
                            Globals.Default.RotateBasePlane = RotateBasePlane;
                        }
                        else if (_valuesTo3D.SelectedFixtureLocation.Value == 2)
                        {
                            RotateBasePlane = Plane.XY;
                            Globals.Default.RotateBasePlane = RotateBasePlane;
                        }
                        else if (_valuesTo3D.SelectedFixtureLocation.Value == 3)
                        {
                            RotateBasePlane = Plane.YZ;
                            Globals.Default.RotateBasePlane = RotateBasePlane;
                        }
                        // For the custom pattern (value 9), eccentricity is taken from the anchor
                        // grid. If custom points exist and the first temporary point is slotted
                        // along Y, the plane is swapped to YX so the slots are drawn in the right
                        // direction.
                        if (ObjOutputValues.CMUWall_LayoutPatternType?.Value == 9)
                        {
                            AnchorLayoutViewport.isEccentricitySetFromGrid = true;
                            if (CustomAnchorPointsList.Count > 0 && (TempAnchorPointsList.FirstOrDefault().m_bIsSlottAlongY == true))
                            {
                                RotateBasePlane = Plane.YX;
                                Globals.Default.RotateBasePlane = RotateBasePlane;
                            }
                            // The flag is raised on both the custom and the standard path, so the
                            // anchor-on-plate warning is rechecked after any pattern change in
                            // this mode.
                            Globals.Default.IsAnchoronBasePlateforWarning = true;
                        }
                        else
                        {
                            // For a standard pattern, the custom anchor flag is cleared in the
                            // view and in the business object. The points are then rebuilt from
                            // the new pattern's name, and the slotted anchor data is sized from
                            // the anchor count given by that name.
                            IsCustomAnchorLayout = false;
                            MasonryCMUWall.Instance._CMUWallBusinessObject.IsCustomAnchor = IsCustomAnchorLayout;



                            TranslatePoints(ObjOutputValues.CMUWall_LayoutPatternType.Name);
                            SetSlottedAnchorDataFor2D(GetAnchorCountFromPatternName(SelectedAnchorPatternName));
                            Globals.Default.IsAnchoronBasePlateforWarning = true;

                        }

                        // The anchors are redrawn and the anchor count is pushed back to the
                        // controls only while a plate mesh exists. A null point list reports a
                        // count of 0.
                        if (BPMesh != null)
                        {
                            GraphicalObjectRenderer(TempAnchorPointsList);
                            if (TempAnchorPointsList != null)
                            {
                                TriggerValueChangeFromGeometryToControls(Constants.Const_Anchor_Count, TempAnchorPointsList.Count(), false);
                            }
                            else
                            {
                                TriggerValueChangeFromGeometryToControls(Constants.Const_Anchor_Count, 0, false);
                            }
                        }
                    }
                }

                // Profile records always take the eccentricity from the record. The rotation is
                // reset to 0 and is restored from the record only when both type and member are
                // present, so a cleared profile never keeps an old rotation.
                if (ObjOutputValues.CMUWall_LayoutComponent != null && ObjOutputValues.CMUWall_LayoutComponent == Constants.Const_Component_Profile)
                {
                    ProfileEccentricity.X = ObjOutputValues.CMUWall_LayoutProfileEccentrictyX;
                    ProfileEccentricity.Y = ObjOutputValues.CMUWall_LayoutProfileEccentrictyY;
                    AngleOfRotationForProfile = 0.0;

                    if ((ObjOutputValues.CMUWall_LayoutProfileType != null) && (ObjOutputValues.CMUWall_LayoutProfileMember != null))
                    {
                        AngleOfRotationForProfile = ObjOutputValues.CMUWall_LayoutProfileRotation;

                        // The angle is rounded to three decimals in degrees before conversion to
                        // radians. For example, 45.00049 becomes 45.0 and then 0.785398 rad, and
                        // 90 gives 1.570796 rad.
                        double ProfileRotAndle = Math.Round(AngleOfRotationForProfile, 3) * Math.PI / 180.0;

                        PT = ObjOutputValues.CMUWall_LayoutProfileType;
                        PM = ObjOutputValues.CMUWall_LayoutProfileMember;
                        ShowProfile(PT, PM, ProfileEccentricity, ProfileRotAndle);
                        // The anchor checks run only when anchors exist. Overlap colouring is
                        // applied here only for fixture type 2, and the common code at the end
                        // colours again for every type except 3.
                        if (TempAnchorPointsList != null && TempAnchorPointsList.Count > 0)
                        {
                            if (_valuesTo3D.SelectedFixtureType?.Value == 2)
                            {
                                UpdateAnchorOverlapColors(TempAnchorPointsList);
                            }

                            // Validate anchor–profile & profile–plate
                            Validate(Constants.Const_ValidateAnchorToProfile);
                            Validate(Constants.Const_ValidateProfileToPlate);
                            EnsureCMUWallCalculated();

                            ViewportLayout_CMUWall.Invalidate();
                        }
                    }
                    else if ((ObjOutputValues.CMUWall_LayoutProfileType != null && ObjOutputValues.CMUWall_LayoutProfileMember == null) ||
                             (ObjOutputValues.CMUWall_LayoutProfileMember == null && ObjOutputValues.CMUWall_LayoutProfileMember == null))
                    {
                        // For profile type value 15, the calculated origin and the profile
                        // eccentricity are also zeroed on all three axes. Other types keep them.
                        if (ObjOutputValues.CMUWall_LayoutProfileType?.Value == 15)
                        {
                            CalculatedOrigin.X = 0;
                            CalculatedOrigin.Y = 0;
                            CalculatedOrigin.Z = 0;
                            ProfileEccentricity.X = 0.0;
                            ProfileEccentricity.Y = 0.0;
                            ProfileEccentricity.Z = 0.0;
                        }
                        // PT and PM are cleared, the mesh is removed, and the eccentricity
                        // dimensions are drawn at the origin with zero offsets. If global plate
                        // data exists, its beam profile outline is dropped so no other view draws
                        // the old profile.
                        PT = null;
                        PM = null;
                        RemoveEntityFromViewport(ProfileMesh);
                        DrawProfileEccentricityDimensions(new Point3D(0, 0, 0), 0.0, 0.0);
                        if (Globals.Default.PlateAndAnchorData.plateData != null)
                        {
                            Globals.Default.PlateAndAnchorData.plateData.beamProfileData.beamProfilePoints = null;
                        }
                        DrawAxisEntities();

                    }
                }
                // A positive Hnom sets the anchor embedment depth. A null or zero Hnom leaves the
                // depth and the drawing unchanged.
                if (ObjOutputValues.CMUWall_LayoutSelectedHnom != null && ObjOutputValues.CMUWall_LayoutSelectedHnom.Value > 0)
                {
                    AnchorEmbedmentDepth = ObjOutputValues.CMUWall_LayoutSelectedHnom.Value;

                    // When count is 0 and the plate and anchors have been edited in the geometry,
                    // the anchors are recalibrated around the anchor group centroid with the
                    // current AnchorState. The state is then reset to 0, and the plate centroid's
                    // X and Y are copied into the global plate centroid. Its Z is not touched.
                    if (count == 0)
                    {
                        if (Globals.Default.IsEditedPlateAndAnchor)
                        {
                            ReCalibrateAnchorPoints(TempAnchorPointsList, ptAnchorGroupCentroid, AnchorState);
                            AnchorState = 0;
                            Globals.Default.ptBasePlateCG.X = ptPlateCentroid.X;
                            Globals.Default.ptBasePlateCG.Y = ptPlateCentroid.Y;

                        }
                    }
                    // The redraw happens for every positive Hnom, whether or not the recalibration
                    // ran.
                    GraphicalObjectRenderer(TempAnchorPointsList);
                }

                // A unit size change replaces the block dimensions with the record's unit. The
                // displayed base material thickness equals the unit width, so a 190-wide unit
                // shows 190. The anchors are then re-translated and redrawn on the new block.
                if (ObjOutputValues.CMUWall_LayoutComponent != null && ObjOutputValues.CMUWall_LayoutComponent == Constants.Const_MasonryUnitSize)
                {
                    BlockH = ObjOutputValues.CMUWall_LayoutOutputUnitSize.Height;
                    BlockW = ObjOutputValues.CMUWall_LayoutOutputUnitSize.Width;
                    BlockL = ObjOutputValues.CMUWall_LayoutOutputUnitSize.Length;

                    // Initialize all geometry parameters for Unit Size
                    UpdateMasonryUnitGeometryParameters(ObjOutputValues.CMUWall_LayoutOutputUnitSize);

                    BMThicknessDisplayValue = ObjOutputValues.CMUWall_LayoutOutputUnitSize.Width;
                    TranslatePoints(SelectedAnchorPatternName);
                    GraphicalObjectRenderer(TempAnchorPointsList);


                }

                else if (ObjOutputValues.CMUWall_LayoutComponent != null && ObjOutputValues.CMUWall_LayoutComponent == Constants.Const_MasonryUnitForm)
                {
                    // A unit form change only stores the form and redraws. The anchor points are
                    // not re-translated.
                    SelectedMasonryUnitForm = ObjOutputValues.CMUWall_LayoutOutputMasonryUnitForm;
                    GraphicalObjectRenderer(TempAnchorPointsList);

                }
                else if (ObjOutputValues.CMUWall_LayoutComponent != null && ObjOutputValues.CMUWall_LayoutComponent == Constants.Const_MasonryStructure)
                {
                    // A structure change re-reads both X edges from the shared input with the same
                    // open-side rule as above. It does this for every fixture location, then
                    // re-translates and redraws.
                    SelectedMasonryStructure = ObjOutputValues.CMUWall_LayoutOutputMasonryStructure;
                    if (_valuesTo3D.FixtureEdgeXM == double.PositiveInfinity)
                    {
                        EdgeCxMinusValue = EdgeXLevy;
                        IsActiveLeft = false;
                        IsEdgeCxMinusInfinity = true;
                        Globals.Default.IsFixtureEdgeCxMinusInfinity = IsEdgeCxMinusInfinity;
                    }
                    else
                    {
                        EdgeCxMinusValue = Convert.ToDouble(_valuesTo3D.FixtureEdgeXM);
                        IsActiveLeft = true;
                        IsEdgeCxMinusInfinity = false;
                        Globals.Default.IsEdgeCxMinusInfinity = IsEdgeCxMinusInfinity;
                        Globals.Default.IsFixtureEdgeCxMinusInfinity = IsEdgeCxMinusInfinity;
                    }
                    if (_valuesTo3D.FixtureEdgeXP == double.PositiveInfinity)
                    {
                        EdgeCxPlusValue = EdgeXLevy;
                        IsActiveRight = false;
                        IsEdgeCxPlusInfinity = true;
                        Globals.Default.IsFixtureEdgeCxPlusInfinity = IsEdgeCxPlusInfinity;
                    }
                    else
                    {
                        EdgeCxPlusValue = Convert.ToDouble(_valuesTo3D.FixtureEdgeXP);
                        IsActiveRight = true;
                        IsEdgeCxPlusInfinity = false;
                        Globals.Default.IsEdgeCxPlusInfinity = IsEdgeCxPlusInfinity;
                        Globals.Default.IsFixtureEdgeCxPlusInfinity = IsEdgeCxPlusInfinity;
                    }
                    TranslatePoints(SelectedAnchorPatternName);
                    GraphicalObjectRenderer(TempAnchorPointsList);
                }

                else if (ObjOutputValues.CMUWall_LayoutComponent != null && ObjOutputValues.CMUWall_LayoutComponent == Constants.Const_Component_AnchorRotation)
                {

                    // A rotation change re-translates the anchors first so the render draws the
                    // rotated positions.
                    TranslatePoints(SelectedAnchorPatternName);

                    // Prevent auto Cy- updates triggered by geometry rendering while rotating
                    _suppressCyMinusAutoPush = true;
                    // The finally block clears the suppression flag even if rendering throws, so
                    // later edge updates are not silently blocked.
                    try
                    {
                        GraphicalObjectRenderer(TempAnchorPointsList);
                    }
                    finally
                    {
                        _suppressCyMinusAutoPush = false;
                    }
                    // Invalidate CMU viewport to refresh anchor visuals
                    ViewportLayout_CMUWall.Invalidate();
                }




                // The named-value dispatch runs after the component handling above. A name that
                // matches no case goes straight to the shared validation and redraw.
                switch (ObjOutputValues.CMUWall_LayoutOutputName)
                {


                    case "FixtureThickness":
                        // Thickness is read from the generic value here, not from
                        // CMUWall_BasePlateThickness as in the base plate branch.
                        SetBPThickness(ObjOutputValues.CMUWall_LayoutOutputValue);
                        GraphicalObjectRenderer(TempAnchorPointsList);

                        break;


                    case "FixtureHeight":
                    case "FixtureWidth":
                        {
                            // Width and height changes go through the custom plate scaling helper.
                            // A Rejected result skips the redraw. Every other result redraws the
                            // anchors.
                            switch (TryScaleActiveCustomBPPoints(ObjOutputValues.CMUWall_LayoutOutputName))
                            {
                                case CustomBPScaleResult.Rejected:
                                    break;
                                default:
                                    GraphicalObjectRenderer(TempAnchorPointsList);
                                    break;
                            }

                            break;
                        }

                    case "LayoutPattern":
                        {
                            // Default edges are recomputed unless the layout is already custom and
                            // stays on pattern 9, so switching between custom patterns keeps the
                            // user's edges.
                            if (!IsCustomAnchorLayout || ObjOutputValues.CMUWall_LayoutPatternType?.Value != 9)
                            {
                                SetDefaultEdge();

                                // Only overwrite Cy- with the new derived default when the user hasn't made geometry-driven edits.
                                if (!Globals.Default.IsEditedPlateAndAnchor)
                                {
                                    // Only a symmetric pair is reset. At location 2, Cy- equal to
                                    // Cy+ (for example 100 and 100) makes both DefaultEdgeVal. At
                                    // location 3, the same applies to Cx- and Cx+. An asymmetric
                                    // pair such as 80 and 100 is kept as entered.
                                    if (_valuesTo3D.SelectedFixtureLocation.Value == 2 && EdgeCyMinusValue == EdgeCyPlusValue)
                                    {
                                        EdgeCyPlusValue = EdgeCyMinusValue = DefaultEdgeVal;
                                    }
                                    else if (_valuesTo3D.SelectedFixtureLocation.Value == 3 && EdgeCxMinusValue == EdgeCxPlusValue)
                                    {
                                        EdgeCxPlusValue = EdgeCxMinusValue = DefaultEdgeVal;
                                    }
                                }
                            }

                            // For the custom pattern, saved custom points, if any, replace the
                            // temporary list and the standard anchor list. Otherwise the points
                            // are translated from the currently stored pattern name.
                            if (ObjOutputValues.CMUWall_LayoutPatternType?.Value == 9)
                            {
                                if (IsCustomStandardAnchorLayout == false)
                                {
                                    IsCustomAnchorLayout = true;
                                    MasonryCMUWall.Instance._CMUWallBusinessObject.IsCustomAnchor = IsCustomAnchorLayout;
                                }
                                AnchorLayoutViewport.isEccentricitySetFromGrid = true;
                                if (CustomAnchorPointsList?.Count > 0)
                                {
                                    TempAnchorPointsList.Clear();
                                    TempAnchorPointsList.AddRange(CustomAnchorPointsList);
                                    // The first restored point decides the plane: slotting along Y
                                    // switches the base plane to YX and mirrors it to
                                    // Globals.Default.
                                    if (TempAnchorPointsList.FirstOrDefault().m_bIsSlottAlongY == true)
                                    {
                                        RotateBasePlane = Plane.YX;
                                        Globals.Default.RotateBasePlane = RotateBasePlane;
                                    }
                                    AnchorPointList.Clear();
                                    AnchorPointList.AddRange(TempAnchorPointsList);
                                }
                                else
                                {
                                    TranslatePoints(SelectedAnchorPatternName);

                                }
                                // The anchor extremes are recomputed after the lists have been
                                // filled, so the dimensions and edge checks use the new point set.
                                FindAnchorMinMaxPoints();
                                Globals.Default.IsAnchoronBasePlateforWarning = true;

                            }
                            else
                            {
                                // For the two-slot matrix, the slotted data is sized from the
                                // current point list before it is re-translated, so the count
                                // comes from the points of the pattern being left. An empty or
                                // null list skips this.
                                if (SelectedAnchorPatternName == Constants.Const_TwoSlotMatrix)
                                {
                                    var GetAnchorCount = TempAnchorPointsList;
                                    if (GetAnchorCount != null)
                                    {
                                        if (GetAnchorCount.Count > 0)
                                        {
                                            SetSlottedAnchorDataFor2D(GetAnchorCount.Count);
                                        }
                                    }
                                }

                                IsCustomAnchorLayout = false;
                                MasonryCMUWall.Instance._CMUWallBusinessObject.IsCustomAnchor = IsCustomAnchorLayout;
                                // The points are rebuilt from the new pattern's name.
                                // SelectedAnchorPatternName is not changed in this case.
                                TranslatePoints(ObjOutputValues.CMUWall_LayoutPatternType.Name);

                                Globals.Default.IsAnchoronBasePlateforWarning = true;
                            }
                            // Redrawing needs a plate or ledger mesh. For fixture type 2 at
                            // location 2 or 3, the default edges are applied once more unless the
                            // geometry has been edited. The anchor count is then sent back to the
                            // controls, with 0 for a null list.
                            if (BPMesh != null || LedgerMesh != null)
                            {
                                if (_valuesTo3D.SelectedFixtureType.Value == 2 && (_valuesTo3D.SelectedFixtureLocation.Value == 2 || _valuesTo3D.SelectedFixtureLocation.Value == 3))
                                {
                                    if (!Globals.Default.IsEditedPlateAndAnchor)
                                    {
                                        SetDefaultEdge();
                                    }
                                }
                                GraphicalObjectRenderer(TempAnchorPointsList);
                                if (TempAnchorPointsList != null)
                                {
                                    TriggerValueChangeFromGeometryToControls(Constants.Const_Anchor_Count, TempAnchorPointsList.Count(), false);
                                }
                                else
                                {
                                    TriggerValueChangeFromGeometryToControls(Constants.Const_Anchor_Count, 0, false);
                                }

                            }

                        }
                        break;

                    case "ProfileRotation":
                        // The guard uses the generic value, which must be non-negative, but the
                        // angle comes from CMUWall_LayoutProfileRotation. The profile type and
                        // size are re-read from the business object rather than the record.
                        if (ProfileMesh != null && ObjOutputValues.CMUWall_LayoutOutputValue >= 0)
                        {
                            // Failures while redrawing the profile are logged inside this case.
                            // The warning flag, validation sequence and final refresh still run.
                            try
                            {
                                PT = MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAttachmentType;
                                PM = MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAttachmentSize;
                                if (PT != null && PM != null)
                                {
                                    AngleOfRotationForProfile = ObjOutputValues.CMUWall_LayoutProfileRotation;

                                    // Same conversion as above: rounded degrees times pi over 180,
                                    // for example 30 gives 0.523599 rad.
                                    double ProfileRotAndle = Math.Round(AngleOfRotationForProfile, 3) * Math.PI / 180.0;

                                    ShowProfile(PT, PM, ProfileEccentricity, ProfileRotAndle);

                                    EnsureCMUWallCalculated();

                                    ViewportLayout_CMUWall.Invalidate();
                                }
                            }
                            catch (Exception ex)
                            {
                                // Log the error
                                applicationLogger.ErrorAsync("Masonry - Error in function On_CMUWall_LayoutOutValues(): Profile Rotation", ex);
                            }
                            Globals.Default.IsAnchoronBasePlateforWarning = true;
                        }
                        break;

                    case "ProfileEccentrictyX":
                        // The X offset is stored whenever a profile mesh exists, even if the type
                        // or size lookup gives null. The profile is redrawn at the current
                        // rotation, and the axis entities are redrawn to follow it.
                        if (ProfileMesh != null)
                        {
                            ProfileEccentricity.X = ObjOutputValues.CMUWall_LayoutOutputValue;
                            try
                            {
                                PT = MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAttachmentType;
                                PM = MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAttachmentSize;
                                if (PT != null && PM != null)
                                {
                                    double ProfileRotAndle = Math.Round(AngleOfRotationForProfile, 3) * Math.PI / 180.0;

                                    ShowProfile(PT, PM, ProfileEccentricity, ProfileRotAndle);
                                    DrawAxisEntities();
                                }
                            }
                            catch (Exception ex)
                            {
                                // Log the error
                                applicationLogger.ErrorAsync("Masonry - Error in function On_CMUWall_LayoutOutValues(): Profile Eccentricity X", ex);
                            }
                            Globals.Default.IsAnchoronBasePlateforWarning = true;
                        }
                        break;

                    case "ProfileEccentrictyY":
                        // Same as the X offset, for the Y component of the profile eccentricity.
                        if (ProfileMesh != null)
                        {
                            ProfileEccentricity.Y = ObjOutputValues.CMUWall_LayoutOutputValue;
                            try
                            {
                                PT = MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAttachmentType;
                                PM = MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAttachmentSize;
                                if (PT != null && PM != null)
                                {
                                    double ProfileRotAndle = Math.Round(AngleOfRotationForProfile, 3) * Math.PI / 180.0;

                                    ShowProfile(PT, PM, ProfileEccentricity, ProfileRotAndle);
                                    DrawAxisEntities();
                                }
                            }
                            catch (Exception ex)
                            {
                                // Log the error
                                applicationLogger.ErrorAsync("Masonry - Error in function On_CMUWall_LayoutOutValues(): Profile Eccentricity Y", ex);
                            }
                        }
                        break;

                    case "Rotation90_Y":
                        // Pattern value 1 is excluded from the 90° swap. The anchor entities are
                        // removed first so the old orientation is not left drawn.
                        if (_valuesTo3D.SelectedLayoutPattern?.Value != 1)
                        {
                            RemoveAnchorEntities();
                            // For a custom standard two-anchor matrix or two-slot matrix at
                            // location 2 or 3, a rotation of 90° or 270° copies the X spacing into
                            // the Y spacing. For example, X 150 and Y 100 become 150 and 150.
                            if ((_valuesTo3D.SelectedFixtureLocation.Value == 2) || (_valuesTo3D.SelectedFixtureLocation.Value == 3))
                            {
                                if (IsCustomStandardAnchorLayout)
                                {
                                    if (SelectedAnchorPatternName == Constants.Const_TwoMatrix || SelectedAnchorPatternName == Constants.Const_TwoSlotMatrix)
                                    {
                                        if (_valuesTo3D.AnchorRotation == 90.0 || _valuesTo3D.AnchorRotation == 270.0)
                                        {
                                            AnchorYSpacing = AnchorXSpacing;
                                        }
                                    }
                                }
                            }
                            // The opposite copy, Y spacing into X, happens for 0°, 180° or 360°.
                            // The rotation values checked in the two blocks do not overlap, so at
                            // most one copy happens per call.
                            if ((_valuesTo3D.SelectedFixtureLocation.Value == 2) || (_valuesTo3D.SelectedFixtureLocation.Value == 3))
                            {
                                if (IsCustomStandardAnchorLayout)
                                {
                                    if (SelectedAnchorPatternName == Constants.Const_TwoMatrix || SelectedAnchorPatternName == Constants.Const_TwoSlotMatrix)
                                    {
                                        if (_valuesTo3D.AnchorRotation == 0.0 || _valuesTo3D.AnchorRotation == 180.0 || _valuesTo3D.AnchorRotation == 360.0)
                                        {
                                            AnchorXSpacing = AnchorYSpacing;
                                        }
                                    }
                                }
                            }
                            // After the edges are reset and the points are translated, the result
                            // is copied into the custom list or the standard list, whichever is
                            // active, so both views of the anchors agree.
                            SetDefaultEdge();
                            TranslatePoints(SelectedAnchorPatternName);
                            // Sync the anchor lists with the translated points
                            if (IsCustomAnchorLayout)
                            {
                                CustomAnchorPointsList.Clear();
                                CustomAnchorPointsList.AddRange(TempAnchorPointsList);
                            }
                            else
                            {
                                AnchorPointList.Clear();
                                AnchorPointList.AddRange(TempAnchorPointsList);
                            }
                            FindAnchorMinMaxPoints();

                            // The base plane is toggled for the fixture location. Location 1
                            // switches XZ and ZX, location 2 switches XY and YX, and location 3
                            // switches YZ and ZY. Any other current plane becomes the unrotated
                            // one. For example, location 2 with YX becomes XY.
                            if (_valuesTo3D.SelectedFixtureLocation.Value == 1)
                            {
                                if (RotateBasePlane == Plane.XZ)
                                {
                                    RotateBasePlane = Plane.ZX;
                                    Globals.Default.RotateBasePlane = RotateBasePlane;
                                }
                                else
                                {
                                    RotateBasePlane = Plane.XZ;
                                    Globals.Default.RotateBasePlane = RotateBasePlane;
                                }
                            }
                            else if (_valuesTo3D.SelectedFixtureLocation.Value == 2)
                            {
                                if (RotateBasePlane == Plane.XY)
                                {
                                    RotateBasePlane = Plane.YX;
                                    Globals.Default.RotateBasePlane = RotateBasePlane;
                                }
                                else
                                {
                                    RotateBasePlane = Plane.XY;
                                    Globals.Default.RotateBasePlane = RotateBasePlane;
                                }
                            }
                            else if (_valuesTo3D.SelectedFixtureLocation.Value == 3)
                            {
                                if (RotateBasePlane == Plane.YZ)
                                {
                                    RotateBasePlane = Plane.ZY;
                                    Globals.Default.RotateBasePlane = RotateBasePlane;
                                }
                                else
                                {
                                    RotateBasePlane = Plane.YZ;
                                    Globals.Default.RotateBasePlane = RotateBasePlane;
                                }
                            }

                            // With anchors present, the slotted data is sized from the anchor
                            // count of the record's pattern name. The redraw happens only while a
                            // plate mesh exists, under the suppression flag described in the
                            // existing comment.
                            if (TempAnchorPointsList.Count > 0)
                            {
                                int GetAnchorCount = GetAnchorCountFromPatternName(ObjOutputValues.CMUWall_LayoutPatternType.Name);
                                SetSlottedAnchorDataFor2D(GetAnchorCount);

                                // Suppress auto Cy- push triggered by render (InvalidateDisplay -> Update_Dimension_Line on plate move)
                                if (BPMesh != null)
                                {
                                    _suppressCyMinusAutoPush = true;
                                    try
                                    {
                                        GraphicalObjectRenderer(TempAnchorPointsList);
                                    }
                                    finally
                                    {
                                        _suppressCyMinusAutoPush = false;
                                    }
                                }
                            }
                        }
                        break;

                    case "CXMinus":
                        // PositiveInfinity makes X-minus an open side drawn at EdgeXLevy and marks
                        // it inactive. Any finite value becomes the edge and marks it active. The
                        // infinity flag is mirrored to Globals.Default.
                        if (ObjOutputValues.CMUWall_LayoutOutputValue == double.PositiveInfinity)
                        {
                            EdgeCxMinusValue = EdgeXLevy;
                            IsActiveLeft = false;
                            IsEdgeCxMinusInfinity = true;
                        }
                        else
                        {
                            EdgeCxMinusValue = ObjOutputValues.CMUWall_LayoutOutputValue;
                            IsActiveLeft = true;
                            IsEdgeCxMinusInfinity = false;
                        }
                        Globals.Default.IsEdgeCxMinusInfinity = IsEdgeCxMinusInfinity;

                        // For fixture types 1 and 2 at location 3, the plate position is checked
                        // against the new edge before translating. The opposite side's infinity
                        // flag is then cleared.
                        if (_valuesTo3D.SelectedFixtureType.Value == 1 || _valuesTo3D.SelectedFixtureType.Value == 2)
                        {
                            if (_valuesTo3D.SelectedFixtureLocation.Value == 3)
                            {
                                CheckForBasePlatePosition("CXMinus");
                                TranslatePoints(SelectedAnchorPatternName);
                                IsEdgeCxPlusInfinity = false;
                            }
                        }
                        // The points are translated again for every location, after the optional
                        // plate check.
                        TranslatePoints(SelectedAnchorPatternName);
                        // At locations 1 and 2 the redraw always happens. At location 3 it happens
                        // only when the edge is smaller than the block width. For example, with
                        // BlockW 190, an edge of 150 redraws and an edge of 250 does not.
                        if (_valuesTo3D.SelectedFixtureLocation.Value == 1 || _valuesTo3D.SelectedFixtureLocation.Value == 2 || (_valuesTo3D.SelectedFixtureLocation.Value == 3 && EdgeCxMinusValue < BlockW))
                        {
                            // For fixture type 2 at location 3, a nonzero X eccentricity is set to
                            // 0. The hole pattern is regenerated with the shift flag raised, and
                            // the zero is pushed back to the controls.
                            if (_valuesTo3D.SelectedFixtureType.Value == 2 && _valuesTo3D.SelectedFixtureLocation.Value == 3 && _valuesTo3D.EccentricityX != 0.0)
                            {
                                _valuesTo3D.EccentricityX = 0.0;
                                IsEccentricityShiftNeeded = true;
                                GenerateOffsetRectHolePattern(_valuesTo3D.EccentricityX, _valuesTo3D.EccentricityY);
                                TriggerValueChangeFromGeometryToControls(Constants.Const_EccentricityX, _valuesTo3D.EccentricityX, true, false);
                            }
                            EnsureCMUWallCalculated();
                            GraphicalObjectRenderer(TempAnchorPointsList);
                        }
                        break;

                    case "CXPlus":
                        // Mirrors CXMinus for the X-plus edge, and also raises
                        // ExecAxisForceMoment. PositiveInfinity gives EdgeXLevy and an inactive
                        // side.
                        ExecAxisForceMoment = true;
                        if (ObjOutputValues.CMUWall_LayoutOutputValue == double.PositiveInfinity)
                        {
                            IsActiveRight = false;
                            EdgeCxPlusValue = EdgeXLevy;
                            IsEdgeCxPlusInfinity = true;
                        }
                        else
                        {
                            EdgeCxPlusValue = ObjOutputValues.CMUWall_LayoutOutputValue;
                            IsActiveRight = true;
                            IsEdgeCxPlusInfinity = false;
                        }
                        Globals.Default.IsEdgeCxPlusInfinity = IsEdgeCxPlusInfinity;

                        // At location 3 with fixture type 1 or 2, the plate is checked against the
                        // X-plus edge and the X-minus infinity flag is cleared.
                        if (_valuesTo3D.SelectedFixtureType.Value == 1 || _valuesTo3D.SelectedFixtureType.Value == 2)
                        {
                            if (_valuesTo3D.SelectedFixtureLocation.Value == 3)
                            {
                                CheckForBasePlatePosition("CXPlus");
                                TranslatePoints(SelectedAnchorPatternName);
                                IsEdgeCxMinusInfinity = false;
                            }
                        }
                        TranslatePoints(SelectedAnchorPatternName);
                        // Same redraw rule as X-minus: it always happens at locations 1 and 2, and
                        // at location 3 only when Cx+ is below BlockW.
                        if (_valuesTo3D.SelectedFixtureLocation.Value == 1 || _valuesTo3D.SelectedFixtureLocation.Value == 2 || (_valuesTo3D.SelectedFixtureLocation.Value == 3 && EdgeCxPlusValue < BlockW))
                        {
                            if (_valuesTo3D.SelectedFixtureType.Value == 2 && _valuesTo3D.SelectedFixtureLocation.Value == 3 && _valuesTo3D.EccentricityX != 0.0)
                            {
                                _valuesTo3D.EccentricityX = 0.0;
                                IsEccentricityShiftNeeded = true;
                                GenerateOffsetRectHolePattern(_valuesTo3D.EccentricityX, _valuesTo3D.EccentricityY);
                                TriggerValueChangeFromGeometryToControls(Constants.Const_EccentricityX, _valuesTo3D.EccentricityX, true, false);
                            }
                            EnsureCMUWallCalculated();
                            GraphicalObjectRenderer(TempAnchorPointsList);
                        }
                        break;

                    case "CYMinus":
                        // The Y edges work like the X edges but use EdgeYLevy for an open side and
                        // the back and front activity flags.
                        if (ObjOutputValues.CMUWall_LayoutOutputValue == double.PositiveInfinity)
                        {
                            EdgeCyMinusValue = EdgeYLevy;
                            IsActiveBack = false;
                            IsEdgeCyMinusInfinity = true;
                        }
                        else
                        {
                            EdgeCyMinusValue = ObjOutputValues.CMUWall_LayoutOutputValue;
                            IsActiveBack = true;
                            IsEdgeCyMinusInfinity = false;
                        }
                        Globals.Default.IsEdgeCyMinusInfinity = IsEdgeCyMinusInfinity;

                        // The plate position check applies at location 2 for fixture types 1 and
                        // 2. Locations 1 and 3 only translate, and other combinations do not
                        // translate.
                        if ((_valuesTo3D.SelectedFixtureType.Value == 1 || _valuesTo3D.SelectedFixtureType.Value == 2) && _valuesTo3D.SelectedFixtureLocation.Value == 2)
                        {
                            CheckForBasePlatePosition("CYMinus");
                            TranslatePoints(SelectedAnchorPatternName);
                            IsEdgeCyPlusInfinity = false;
                        }
                        else if (_valuesTo3D.SelectedFixtureLocation.Value == 1 || _valuesTo3D.SelectedFixtureLocation.Value == 3)
                        {
                            TranslatePoints(SelectedAnchorPatternName);
                        }

                        // At location 2 the redraw needs Cy- below BlockW, and fixture type 2 then
                        // zeroes a nonzero Y eccentricity and pushes it to the controls. Locations
                        // 1 and 3 always redraw.
                        if (_valuesTo3D.SelectedFixtureLocation.Value == 1 || _valuesTo3D.SelectedFixtureLocation.Value == 3 || (_valuesTo3D.SelectedFixtureLocation.Value == 2 && EdgeCyMinusValue < BlockW))
                        {
                            if (_valuesTo3D.SelectedFixtureType.Value == 2 && _valuesTo3D.SelectedFixtureLocation.Value == 2 && _valuesTo3D.EccentricityY != 0.0)
                            {
                                _valuesTo3D.EccentricityY = 0.0;
                                IsEccentricityShiftNeeded = true;
                                GenerateOffsetRectHolePattern(_valuesTo3D.EccentricityX, _valuesTo3D.EccentricityY);
                                TriggerValueChangeFromGeometryToControls(Constants.Const_EccentricityY, _valuesTo3D.EccentricityY, true, false);
                            }
                            EnsureCMUWallCalculated();
                            GraphicalObjectRenderer(TempAnchorPointsList);
                        }
                        break;

                    case "CYPlus":
                        // Mirrors CYMinus for the front edge and raises ExecAxisForceMoment.
                        // PositiveInfinity gives EdgeYLevy and an inactive front side.
                        ExecAxisForceMoment = true;
                        if (ObjOutputValues.CMUWall_LayoutOutputValue == double.PositiveInfinity)
                        {
                            EdgeCyPlusValue = EdgeYLevy;
                            IsActiveFront = false;
                            IsEdgeCyPlusInfinity = true;
                        }
                        else
                        {
                            EdgeCyPlusValue = ObjOutputValues.CMUWall_LayoutOutputValue;
                            IsActiveFront = true;
                            IsEdgeCyPlusInfinity = false;
                        }
                        Globals.Default.IsEdgeCyPlusInfinity = IsEdgeCyPlusInfinity;

                        // At location 2 with fixture type 1 or 2, the plate is checked against Cy+
                        // and the Cy- infinity flag is cleared.
                        if ((_valuesTo3D.SelectedFixtureType.Value == 1 || _valuesTo3D.SelectedFixtureType.Value == 2) && _valuesTo3D.SelectedFixtureLocation.Value == 2)
                        {
                            CheckForBasePlatePosition("CYPlus");
                            TranslatePoints(SelectedAnchorPatternName);
                            IsEdgeCyMinusInfinity = false;
                        }
                        else if (_valuesTo3D.SelectedFixtureLocation.Value == 1 || _valuesTo3D.SelectedFixtureLocation.Value == 3)
                        {
                            TranslatePoints(SelectedAnchorPatternName);
                        }

                        // At location 2 the redraw happens only when Cy+ is below BlockW. For
                        // example, with BlockW 140, a value of 100 redraws and 200 does not.
                        if (_valuesTo3D.SelectedFixtureLocation.Value == 1 || _valuesTo3D.SelectedFixtureLocation.Value == 3 || (_valuesTo3D.SelectedFixtureLocation.Value == 2 && EdgeCyPlusValue < BlockW))
                        {
                            if (_valuesTo3D.SelectedFixtureType.Value == 2 && _valuesTo3D.SelectedFixtureLocation.Value == 2 && _valuesTo3D.EccentricityY != 0.0)
                            {
                                _valuesTo3D.EccentricityY = 0.0;
                                IsEccentricityShiftNeeded = true;
                                GenerateOffsetRectHolePattern(_valuesTo3D.EccentricityX, _valuesTo3D.EccentricityY);
                                TriggerValueChangeFromGeometryToControls(Constants.Const_EccentricityY, _valuesTo3D.EccentricityY, true, false);
                            }
                            EnsureCMUWallCalculated();
                            GraphicalObjectRenderer(TempAnchorPointsList);
                        }
                        break;

                    case "MasonryGrouting":
                        // The grouting flag is stored and the scene redrawn. The anchor points are
                        // not re-translated.
                        IsMasonryGrouting = ObjOutputValues.CMUWall_LayoutOutputGrouting;
                        GraphicalObjectRenderer(TempAnchorPointsList);
                        break;

                    case "SelectedLedgerOrientation":
                    case "SelectedLedgerSize":
                        // Ledger orientation and size changes store nothing here and only trigger
                        // a redraw.
                        GraphicalObjectRenderer(TempAnchorPointsList);
                        break;


                    case "FixtureLocation":

                        // A location change picks the base plane as in the base plate branch (1
                        // XZ, 2 XY, 3 YZ) and re-reads both X edges with the open-side rule before
                        // translating.
                        if (_valuesTo3D.SelectedFixtureLocation.Value == 1)
                        {
                            RotateBasePlane = Plane.XZ;
                            Globals.Default.RotateBasePlane = RotateBasePlane;
                        }
                        else if (_valuesTo3D.SelectedFixtureLocation.Value == 2)
                        {
                            RotateBasePlane = Plane.XY;
                            Globals.Default.RotateBasePlane = RotateBasePlane;
                        }
                        else if (_valuesTo3D.SelectedFixtureLocation.Value == 3)
                        {
                            RotateBasePlane = Plane.YZ;
                            Globals.Default.RotateBasePlane = RotateBasePlane;
                        }
                        if (_valuesTo3D.FixtureEdgeXM == double.PositiveInfinity)
                        {
                            EdgeCxMinusValue = EdgeXLevy;
                            IsActiveLeft = false;
                            IsEdgeCxMinusInfinity = true;
                            Globals.Default.IsFixtureEdgeCxMinusInfinity = IsEdgeCxMinusInfinity;
                        }
                        else
                        {
                            EdgeCxMinusValue = Convert.ToDouble(_valuesTo3D.FixtureEdgeXM);
                            IsActiveLeft = true;
                            IsEdgeCxMinusInfinity = false;
                            Globals.Default.IsEdgeCxMinusInfinity = IsEdgeCxMinusInfinity;
                            Globals.Default.IsFixtureEdgeCxMinusInfinity = IsEdgeCxMinusInfinity;
                        }

                        if (_valuesTo3D.FixtureEdgeXP == double.PositiveInfinity)
                        {
                            EdgeCxPlusValue = EdgeXLevy;
                            IsActiveRight = false;
                            IsEdgeCxPlusInfinity = true;
                            Globals.Default.IsFixtureEdgeCxPlusInfinity = IsEdgeCxPlusInfinity;
                        }
                        else
                        {
                            EdgeCxPlusValue = Convert.ToDouble(_valuesTo3D.FixtureEdgeXP);
                            IsActiveRight = true;
                            IsEdgeCxPlusInfinity = false;
                            Globals.Default.IsEdgeCxPlusInfinity = IsEdgeCxPlusInfinity;
                            Globals.Default.IsFixtureEdgeCxPlusInfinity = IsEdgeCxPlusInfinity;
                        }
                        TranslatePoints(SelectedAnchorPatternName);

                        // For fixture type 2 at location 3 with the custom pattern, the translated
                        // points are passed to the 2D parser as a new list from ToList, so the
                        // parser does not receive the live list itself.
                        if (_valuesTo3D.SelectedFixtureType.Value == 2 && _valuesTo3D.SelectedFixtureLocation.Value == 3 && _valuesTo3D.SelectedLayoutPattern?.Value == 9)
                        {
                            ParseAnchorPointsFrom2D(TempAnchorPointsList.ToList());
                        }
                        // For fixture type 2 at location 3, Cy- also comes from the shared input.
                        // An infinite value uses EdgeYLevy times ScaleFactor, for example 10 ×
                        // 25.4 = 254.
                        if (_valuesTo3D.SelectedFixtureType.Value == 2 && _valuesTo3D.SelectedFixtureLocation.Value == 3)
                        {
                            if (_valuesTo3D.FixtureEdgeYM != double.PositiveInfinity)
                            {
                                EdgeCyMinusValue = _valuesTo3D.FixtureEdgeYM;
                                IsEdgeCyMinusInfinity = false;
                            }
                            else
                            {
                                EdgeCyMinusValue = EdgeYLevy * ScaleFactor;
                                IsEdgeCyMinusInfinity = true;

                            }

                        }

                        GraphicalObjectRenderer(TempAnchorPointsList);
                        break;


                    case "EccentricityX":
                    case "EccentricityY":
                        // An eccentricity change only regenerates the hole pattern from the
                        // current shared X and Y values with the shift flag raised. The redraw
                        // comes from the common steps after the switch.
                        IsEccentricityShiftNeeded = true;
                        GenerateOffsetRectHolePattern(_valuesTo3D.EccentricityX, _valuesTo3D.EccentricityY);
                        break;
                }



                #endregion

                // The thirteen checks run in this fixed order after every record, whatever branch
                // ran. They cover anchors against the ledger and profile, the plate against the
                // base material, the profile against the plate, plate thickness, the long-term
                // check, all four edges and the three moment axes.
                Validate(Constants.Const_ValidateAnchorToLedger);
                Validate(Constants.Const_ValidateAnchorToProfile);
                Validate(Constants.Const_ValidatePlateToBM);
                Validate(Constants.Const_ValidateProfileToPlate);
                Validate(Constants.Const_BasePlateThickness);
                Validate(Constants.Const_longTerm);
                Validate(Constants.Const_EdgeCXMinus);
                Validate(Constants.Const_EdgeCXPlus);
                Validate(Constants.Const_EdgeCYMinus);
                Validate(Constants.Const_EdgeCYPlus);
                Validate(Constants.Const_MomentXAxis);
                Validate(Constants.Const_MomentYAxis);
                Validate(Constants.Const_MomentZAxis);

                // After validation the transparent view is reset and the calculation is ensured.
                // Overlap colouring applies for every fixture type except 3, including when no
                // fixture type is selected, because a null value is not equal to 3.
                ResetTransparentView();
                EnsureCMUWallCalculated();

                if (_valuesTo3D.SelectedFixtureType?.Value != 3)
                {
                    UpdateAnchorOverlapColors(TempAnchorPointsList);
                }

                // A final refresh makes every change from this record visible.
                ViewportLayout_CMUWall.Invalidate();
            }
            catch (Exception ex)
            {
                // Log the error
                applicationLogger.ErrorAsync("Masonry - Error in function On_CMUWall_LayoutOutValues()", ex);
            }
        }
    }
}
