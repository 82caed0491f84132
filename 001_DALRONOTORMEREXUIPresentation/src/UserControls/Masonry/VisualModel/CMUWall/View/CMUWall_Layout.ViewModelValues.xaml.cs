/*
 * Rebuilds the CMU wall 3D layout from a new set of design values and pushes the results back to
 * the shared design data. The handler clears the previous scene and resets the block size, plate
 * thickness and the four fixture edge distances. It then builds the baseplate outline by fixture
 * type, refreshes the anchor lists and their slot direction, places the attachment profile and
 * maps forces and moments onto the viewport axes by fixture location. It finishes by rendering,
 * setting the camera and running a fixed series of validations. Most inputs are read from the
 * _valuesTo3D field rather than the parameter, and results are written to Globals.Default and to
 * the MasonryCMUWall business object. The two helpers parse an anchor count from a pattern name
 * and mark that many anchors as slotted.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using BusinessObjects;
using DevExpress.Mvvm.Native;
using devDept.Eyeshot;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Control.ModelTree;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls._2D_Modelling.Anchor_Hole_Layout.View;
using static System.Net.Mime.MediaTypeNames;
using Block = devDept.Eyeshot.Entities.Block;
using Color = System.Drawing.Color;
using File = System.IO.File;
using Path = System.IO.Path;
using Point3D = devDept.Geometry.Point3D;
using Point = System.Windows.Point;
using Line = devDept.Eyeshot.Entities.Line;
using Vector3D = devDept.Geometry.Vector3D;
using Tolerance = devDept.Geometry.Tolerance;
using View = devDept.Eyeshot.View;
using ItemLocation = devDept.Eyeshot.Control.ItemLocation;
using System.Windows;
using static System.Windows.Media.Colors;
using static System.Windows.DataObject;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using devDept.Eyeshot.Control;
using DALRONO.TORMEREX.Services;
using static DevExpress.Utils.ConsoleUtils;
using static DevExpress.XtraPrinting.BarCode.Native.BarCodeTextParameters;
using System.ComponentModel;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    using DesignMethod = DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod;
    using eLayoutPattern = CMUWallLookupTableColumns.InstallationLayout;
    using FixtureLocation = CMUWallLookupTableColumns.FixtureLocation;
    /// <summary>
    /// Interaction logic for CMUWall_Layout.xaml
    /// </summary>
    public partial class CMUWall_Layout : UserControl
    {
        #region EVENT HANDLER METHODS
        /// <summary>
        /// Most values come from the _valuesTo3D field; the parameter supplies the thickness bound
        /// test, the profile location and rotation, and the attachment type checked in the else
        /// branch. The order matters: the scene and labels are cleared first, all state is set
        /// before GraphicalObjectRenderer, validations run after rendering, and Invalidate runs
        /// last.
        /// </summary>
        private void On_CMUWall_LayoutViewModel(CMUWallValuesTo3D objCMUWallValuesTo3D)
        {
            SetAnchorDiameter();
            ClearEntities();

            // Each label is disposed before the collection is emptied; the count check skips the
            // loop when there are none.
            if (ViewportLayout_CMUWall.ActiveViewport.Labels != null && ViewportLayout_CMUWall.ActiveViewport.Labels.Count > 0)
            {
                foreach (devDept.Eyeshot.Control.Labels.Label label in ViewportLayout_CMUWall.ActiveViewport.Labels)
                {
                    label.Dispose();
                }
                ViewportLayout_CMUWall.ActiveViewport.Labels.Clear();
            }

            ResetDesignParameters();
            // The block width, height and length are copied from the selected masonry unit before
            // UpdateMasonryUnitGeometryParameters receives the same size object.
            BlockW = _valuesTo3D.SelectedMasonryUnitSize.Width;
            BlockH = _valuesTo3D.SelectedMasonryUnitSize.Height;
            BlockL = _valuesTo3D.SelectedMasonryUnitSize.Length;
            UpdateMasonryUnitGeometryParameters(_valuesTo3D.SelectedMasonryUnitSize);


            if (wallRef != null)
            {
                RemoveEntityFromViewport(wallRef);
            }

            #region To Set Baseplate Thickness
            // The thickness is clamped to [BPThicknessLowerLimit, BPThicknessUpperLimit]; for
            // example, with limits 0.25 and 2, a value of 3 draws at 2 and 0.1 draws at 0.25. The
            // bounds test reads the parameter's thickness, while the in-range branch copies
            // _valuesTo3D.FixtureThickness.
            if (objCMUWallValuesTo3D.FixtureThickness > BPThicknessUpperLimit)
            {
                BPThickness = BPThicknessUpperLimit;
            }
            else if (objCMUWallValuesTo3D.FixtureThickness < BPThicknessLowerLimit)
            {
                BPThickness = BPThicknessLowerLimit;
            }
            else
            {
                BPThickness = _valuesTo3D.FixtureThickness;
            }

            // Fixture type 1 overrides the clamped result with 0.25 × ScaleFactor, so with
            // ScaleFactor 1 the plate is drawn 0.25 thick whatever the input.
            if (_valuesTo3D.SelectedFixtureType.Value == 1)
            {
                BPThickness = 0.25 * ScaleFactor;
            }

            // The display value keeps the unclamped input, so the shown thickness can differ from
            // the drawn one.
            BPThicknessDisplayValue = _valuesTo3D.FixtureThickness;
            #endregion

            #region ToSet Fixture Edge Values
            // Only an exact PositiveInfinity counts as an open edge; it is drawn at the finite
            // EdgeXLevy distance with the left side inactive. NaN and negative infinity take the
            // finite branch.
            if (_valuesTo3D.FixtureEdgeXM == double.PositiveInfinity)
            {
                EdgeCxMinusValue = EdgeXLevy;
                IsActiveLeft = false;
                IsEdgeCxMinusInfinity = true;
                Globals.Default.IsFixtureEdgeCxMinusInfinity = IsEdgeCxMinusInfinity;
            }
            else
            {
                // A finite -X edge also clears Globals.Default.IsFixtureEdgeCxMinusInfinity, the
                // flag the infinite branch sets.
                EdgeCxMinusValue = _valuesTo3D.FixtureEdgeXM;
                IsActiveLeft = true;
                IsEdgeCxMinusInfinity = false;
                // Globals.Default.IsEdgeCxMinusInfinity is written only here; the infinite branch
                // leaves it at its previous value.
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
                // A finite +X edge also clears Globals.Default.IsFixtureEdgeCxPlusInfinity, the
                // flag the infinite branch sets.
                EdgeCxPlusValue = _valuesTo3D.FixtureEdgeXP;
                IsActiveRight = true;
                IsEdgeCxPlusInfinity = false;
                Globals.Default.IsEdgeCxPlusInfinity = IsEdgeCxPlusInfinity;
                Globals.Default.IsFixtureEdgeCxPlusInfinity = IsEdgeCxPlusInfinity;
            }

            if (_valuesTo3D.FixtureEdgeYP == double.PositiveInfinity)
            {
                EdgeCyPlusValue = EdgeYLevy;
                IsActiveBack = false;
                IsEdgeCyPlusInfinity = true;
                Globals.Default.IsFixtureEdgeCyPlusInfinity = IsEdgeCyPlusInfinity;
            }
            else
            {

                // A finite +Y edge also clears Globals.Default.IsFixtureEdgeCyPlusInfinity, the
                // flag the infinite branch sets.
                EdgeCyPlusValue = _valuesTo3D.FixtureEdgeYP;
                IsActiveBack = true;
                IsEdgeCyPlusInfinity = false;
                Globals.Default.IsEdgeCyPlusInfinity = IsEdgeCyPlusInfinity;
                Globals.Default.IsFixtureEdgeCyPlusInfinity = IsEdgeCyPlusInfinity;
            }

            // For the −Y edge, both branches write only
            // Globals.Default.IsFixtureEdgeCyMinusInfinity and no IsEdgeCyMinusInfinity global.
            if (_valuesTo3D.FixtureEdgeYM == double.PositiveInfinity)
            {
                EdgeCyMinusValue = EdgeYLevy;
                IsActiveFront = false;
                IsEdgeCyMinusInfinity = true;
                Globals.Default.IsFixtureEdgeCyMinusInfinity = IsEdgeCyMinusInfinity;
            }
            else
            {
                EdgeCyMinusValue = _valuesTo3D.FixtureEdgeYM;
                IsActiveFront = true;
                IsEdgeCyMinusInfinity = false;
                Globals.Default.IsFixtureEdgeCyMinusInfinity = IsEdgeCyMinusInfinity;
            }
            #endregion
            #region To Set DefaultEdgeVal for Vertical and Horizontal

            // DefaultEdgeVal and Isedgecyplus change only for vertical and horizontal wall
            // locations; any other location keeps the values from an earlier call.
            if (_valuesTo3D.SelectedFixtureLocation.Value == (int)LocationType.VerticalWall || _valuesTo3D.SelectedFixtureLocation.Value == (int)LocationType.HorizontalWall)
            {
                DefaultEdgeVal = _valuesTo3D.DefaultEdgeValue;
                Isedgecyplus = _valuesTo3D.IsEdgeCyPlus;
            }

            #endregion

            // This flag from the business object decides the plate branch below. When it is true,
            // only type 1 overrides it; every other type falls through to the custom-standard
            // branch.
            IsCustomStandardBP = BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance!._CMUWallBusinessObject.PlateAndAnchorData.CustomStandardAnchorPlate;
            if (_valuesTo3D.SelectedFixtureType != null)
            {
                // A fresh empty list replaces TempBPPointsList on every call.
                TempBPPointsList = new List<Point3D>();

                // Type 1 means no baseplate. The plate mesh, its three dimensions, the ledger mesh
                // and the anchors are removed, and all plate-shape flags are cleared.
                if (_valuesTo3D.SelectedFixtureType.Value == 1)
                {
                    RemoveEntityFromViewport(BPMesh);
                    BPMesh = null;

                    RemoveEntityFromViewport(BPHeightDim);
                    RemoveEntityFromViewport(BPHorizontalDim);
                    RemoveEntityFromViewport(BPVerticalDim);
                    RemoveEntityFromViewport(LedgerMesh);
                    RemoveAnchorEntities();
                    NoBP = true;
                    IsCustomBP = false;
                    IsCustomStandardBP = false;
                    BPPointsList.Clear();
                }

                else if (_valuesTo3D.SelectedFixtureType.Value == 2 && IsCustomStandardBP == false)
                {
                    NoBP = false;
                    IsCustomBP = false;
                    IsCircularBP = false;
                    IsCustomStandardBP = false;
                    IsCircularCustomStandardBP = false;
                    baseplateshapedanchorcount = 4;
                    BPSize = 8 * ScaleFactor;

                    // When ScaleFactor is not 1 and either tension-and-shear design method is
                    // selected, the width is fixed at 200 instead.
                    if (ScaleFactor != 1)
                    {
                        if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethod.TensionAndShearWithTorsion || Globals.Default.SelectedDesignMethod.Value == (int)DesignMethod.TensionAndShearWithoutTorsion)
                        {
                            BPSize = 200;
                        }
                    }
                    CalculateBPPoints(BPSize, 4, false);
                }
                else if (_valuesTo3D.SelectedFixtureType.Value == 4 && IsCustomStandardBP == false)
                {
                    if (BPPointsList != null)
                    {
                        NoBP = false;
                        IsCustomStandardBP = true;

                        // The null check guards only Clear; the loop below calls Contains on
                        // CustomBPPoints directly, so that list must already exist.
                        if (CustomBPPoints != null && CustomBPPoints.Count > 0)
                        {
                            CustomBPPoints.Clear();
                        }

                        for (int i = 0; i < BPPointsList.Count; i++)
                        {
                            if (!CustomBPPoints.Contains(BPPointsList[i]))
                            {
                                CustomBPPoints.Add(BPPointsList[i]);
                            }
                        }

                        if (BPPointsList != null && BPPointsList.Count > 0)
                        {
                            BPPointsList.Clear();
                        }

                        BPPointsList.AddRange(CustomBPPoints);
                    }

                }
                else if (IsCustomStandardBP)
                {
                    if (Globals.Default.PlateAndAnchorData?.plateData?.listPlateCoordiantes != null)
                    {
                        NoBP = false;
                        IsCustomBP = true;
                        IsCircularBP = false;
                        IsCircularCustomStandardBP = false;
                        IsCustomStandardBP = BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance!._CMUWallBusinessObject.PlateAndAnchorData.CustomStandardAnchorPlate;

                        if (CustomBPPoints != null && CustomBPPoints.Count > 0)
                        {
                            CustomBPPoints.Clear();
                        }

                        // The loop bound is a nullable count, but the check above has already
                        // confirmed the coordinate list is non-null.
                        for (int i = 0; i < Globals.Default.PlateAndAnchorData?.plateData?.listPlateCoordiantes.Count; i++)
                        {
                            if (!CustomBPPoints.Contains(Globals.Default.PlateAndAnchorData?.plateData?.listPlateCoordiantes[i]))
                            {
                                CustomBPPoints.Add(Globals.Default.PlateAndAnchorData?.plateData?.listPlateCoordiantes[i]);
                            }
                        }
                        CustomBPPoints.Add(CustomBPPoints.FirstOrDefault());


                        if (BPPointsList != null && BPPointsList.Count > 0)
                        {
                            BPPointsList.Clear();
                        }

                        BPPointsList.AddRange(CustomBPPoints);

                        // The location snapshot is refreshed only while the initial design is
                        // loading.
                        if (_isLoadingInitialDesign)
                        {
                            UpdateCurrentLocationCustomBPSnapshot();
                        }
                        // In this handler, Globals.Default.NoBP is written only on this path.
                        Globals.Default.NoBP = NoBP;
                    }
                }
            }
            // For type 2 the anchor refresh runs here and again in the unconditional block below.
            // The second pass starts from the lists as this first pass left them.
            if (_valuesTo3D.SelectedFixtureType.Value == 2)
            {
                RemoveAnchorEntities();

                SelectedAnchorPatternName = _valuesTo3D.SelectedLayoutPattern != null ? _valuesTo3D.SelectedLayoutPattern.Name : string.Empty;
                // With a custom pattern, AnchorPointList is copied into both the working list and
                // the custom list. This happens only when AnchorPointList has points; otherwise
                // both lists keep their earlier contents.
                if (_valuesTo3D.SelectedLayoutPattern?.Value == (int)eLayoutPattern.CustomPattern)
                {
                    if (AnchorPointList.Count > 0)
                    {
                        TempAnchorPointsList.Clear();
                        CustomAnchorPointsList.Clear();
                        TempAnchorPointsList.AddRange(AnchorPointList);
                        CustomAnchorPointsList.AddRange(AnchorPointList);
                        // TempAnchorPointsList was just filled, so the count sent to the controls
                        // is its size.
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
                else
                {
                    // With a named pattern, the custom-anchor flag is cleared on the business
                    // object and the grid-eccentricity flag is reset. The working list is then
                    // reloaded, and the count parsed from the pattern name sets how many anchors
                    // get slot flags.
                    IsCustomAnchorLayout = false;
                    BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance!._CMUWallBusinessObject.IsCustomAnchor = IsCustomAnchorLayout;
                    TempAnchorPointsList.Clear();

                    TempAnchorPointsList.AddRange(AnchorPointList);
                    AnchorLayoutViewport.isEccentricitySetFromGrid = false;
                    SetSlottedAnchorDataFor2D(GetAnchorCountFromPatternName(SelectedAnchorPatternName));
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
            // This block runs for every fixture type, including type 1 after its anchors were
            // removed. It repeats the same anchor refresh and count notification as the type 2
            // block.
            RemoveAnchorEntities();
            SelectedAnchorPatternName = _valuesTo3D.SelectedLayoutPattern != null ? _valuesTo3D.SelectedLayoutPattern.Name : string.Empty;
            if (_valuesTo3D.SelectedLayoutPattern?.Value == (int)eLayoutPattern.CustomPattern)
            {
                if (AnchorPointList.Count > 0)
                {
                    TempAnchorPointsList.Clear();
                    CustomAnchorPointsList.Clear();
                    TempAnchorPointsList.AddRange(AnchorPointList);
                    CustomAnchorPointsList.AddRange(AnchorPointList);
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
            else
            {
                IsCustomAnchorLayout = false;
                BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance!._CMUWallBusinessObject.IsCustomAnchor = IsCustomAnchorLayout;
                TempAnchorPointsList.Clear();

                TempAnchorPointsList.AddRange(AnchorPointList);
                AnchorLayoutViewport.isEccentricitySetFromGrid = false;
                SetSlottedAnchorDataFor2D(GetAnchorCountFromPatternName(SelectedAnchorPatternName));
                if (TempAnchorPointsList != null)
                {
                    TriggerValueChangeFromGeometryToControls(Constants.Const_Anchor_Count, TempAnchorPointsList.Count(), false);
                }
                else
                {
                    TriggerValueChangeFromGeometryToControls(Constants.Const_Anchor_Count, 0, false);
                }

            }

            // The embedment depth changes only for a positive Hnom; a missing or zero value keeps
            // the previous depth.
            if (_valuesTo3D.SelectedHnom != null && _valuesTo3D.SelectedHnom.Value > 0)
            {
                AnchorEmbedmentDepth = _valuesTo3D.SelectedHnom.Value;
            }



            // The rotation is rounded to three decimals and then converted to radians: 45.0004°
            // becomes 45.000, or about 0.7854 rad. The profile is drawn only for fixture type 2
            // with a plate; if NoBP is set, the profile is removed and PT and PM are cleared.
            if (_valuesTo3D.SelectedAttachmentType != null && _valuesTo3D.SelectedAttachmentSize != null)
            {
                ProfileEccentricity.X = objCMUWallValuesTo3D.LocationX;
                ProfileEccentricity.Y = objCMUWallValuesTo3D.LocationY;
                AngleOfRotationForProfile = objCMUWallValuesTo3D.Rotation;
                PT = objCMUWallValuesTo3D.SelectedAttachmentType;
                PM = objCMUWallValuesTo3D.SelectedAttachmentSize;
                double radian = Math.Round(AngleOfRotationForProfile, 3) * Math.PI / 180;
                if (_valuesTo3D.SelectedFixtureType?.Value == 2 && PT != null && PM != null)
                {
                    if (NoBP)
                    {
                        RemoveProfileEntity();
                        PT = null;
                        PM = null;
                    }
                    else
                    {
                        ShowProfile(PT, PM, ProfileEccentricity, radian);
                    }
                }
            }
            else if (objCMUWallValuesTo3D.SelectedAttachmentType != null && objCMUWallValuesTo3D.SelectedAttachmentSize == null)
            {
                // With a type chosen but no size, the origin and eccentricity are zeroed, the
                // profile mesh is removed and the eccentricity dimensions are redrawn at the
                // origin with zero offsets.
                CalculatedOrigin.X = 0;
                CalculatedOrigin.Y = 0;
                CalculatedOrigin.Z = 0;
                ProfileEccentricity.X = 0;
                ProfileEccentricity.Y = 0;
                ProfileEccentricity.Z = 0;
                RemoveEntityFromViewport(ProfileMesh);
                DrawProfileEccentricityDimensions(new Point3D(0, 0, 0), 0, 0);
            }

            // The ledger fixture sets only forces, with FyLinear used for both Y and Z; the moment
            // axis values keep their previous values.
            if (_valuesTo3D.SelectedFixtureType.Value == (int)FixtureType.Ledger)
            {
                ForceXAxisValue = Instance!._valuesTo3D.FxLedger;
                ForceYAxisValue = ForceZAxisValue = Instance!._valuesTo3D.FyLinear;
            }
            else
            {
                // The vertical wall swaps Y and Z: Fy = 5 and Fz = 2 become ForceY = 2 and ForceZ
                // = 5. The horizontal wall maps the axes directly. Any other location rotates
                // them, so X takes z, Y takes x and Z takes y, and the moments follow the same
                // rule.
                if (_valuesTo3D.SelectedFixtureLocation.Value == (int)FixtureLocation.VerticalWall)
                {
                    ForceXAxisValue = Instance!._valuesTo3D.Fx;
                    ForceYAxisValue = Instance._valuesTo3D.Fz;
                    ForceZAxisValue = Instance._valuesTo3D.Fy;
                    MomentXAxisValue = Instance!._valuesTo3D.Mx;
                    MomentYAxisValue = Instance._valuesTo3D.Mz;
                    MomentZAxisValue = Instance._valuesTo3D.My;
                }
                else if (_valuesTo3D.SelectedFixtureLocation.Value == (int)FixtureLocation.HorizontalWall)
                {
                    ForceXAxisValue = Instance!._valuesTo3D.Fx;
                    ForceYAxisValue = Instance._valuesTo3D.Fy;
                    ForceZAxisValue = Instance._valuesTo3D.Fz;
                    MomentXAxisValue = Instance!._valuesTo3D.Mx;
                    MomentYAxisValue = Instance._valuesTo3D.My;
                    MomentZAxisValue = Instance._valuesTo3D.Mz;
                }
                else
                {
                    ForceXAxisValue = Instance!._valuesTo3D.Fz;
                    ForceYAxisValue = Instance._valuesTo3D.Fx;
                    ForceZAxisValue = Instance._valuesTo3D.Fy;
                    MomentXAxisValue = Instance!._valuesTo3D.Mz;
                    MomentYAxisValue = Instance._valuesTo3D.Mx;
                    MomentZAxisValue = Instance._valuesTo3D.My;
                }

            }
            // Rendering uses the working anchor list as it stands after both refresh passes.
            GraphicalObjectRenderer(TempAnchorPointsList);
            ResetTransparentView();
            ViewportLayout_CMUWall.ActiveViewport.ViewCubeIcon.Visible = true;

            ExecAxisForceMoment = true;

            // The font, the text style and the TopLeftFront view tilted up by 10 are set only on
            // the first call. Later calls reset the camera unless the main unit was just switched,
            // in which case the current view is kept.
            if (LoadOnce)
            {
                LoadOnce = false;
                ViewportLayout_CMUWall.FontFamily = new System.Windows.Media.FontFamily("Arial");
                // The label font size scales with the model: 0.6 at ScaleFactor 1.
                ViewportLayout_CMUWall.FontSize = 0.6 * ScaleFactor;
                ViewportLayout_CMUWall.TextStyles.Add("Arial", new devDept.Eyeshot.TextStyle(
                ViewportLayout_CMUWall.FontFamily.FamilyNames.FirstOrDefault().Value.ToString()));
                ViewportLayout_CMUWall.SetView(devDept.Eyeshot.viewType.TopLeftFront);
                ViewportLayout_CMUWall.RotateUp(10);
            }
            else if (Globals.Default.MainUnitSwitched == false)
            {
                ViewportLayout_CMUWall.SetView(devDept.Eyeshot.viewType.TopLeftFront);
                ViewportLayout_CMUWall.RotateUp(10);
            }
            // The validations run after rendering so that they see the final geometry, edge values
            // and force and moment values. Each one is keyed by a Constants name.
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
            // The viewport repaints once, after all entities and validations are done.
            ViewportLayout_CMUWall.Invalidate();
        }

        /// <summary>
        /// Slots run along X when the base plane matches the location: XZ for a vertical wall, XY
        /// for a horizontal wall and YZ for a corner. Any other plane or location gives slots along
        /// Y. The first SlottedAnchorCount entries of TempAnchorPointsList are flagged; for
        /// example, a horizontal wall on XY with a count of 4 marks the first four anchors AlongX.
        /// </summary>
        private void SetSlottedAnchorDataFor2D(int SlottedAnchorCount)
        {
            try
            {
                bool isslottedalongx = false;
                switch (_valuesTo3D.SelectedFixtureLocation.Value)
                {
                    case (int)FixtureLocation.VerticalWall:
                        isslottedalongx = RotateBasePlane == Plane.XZ ? true : false;
                        break;
                    case (int)FixtureLocation.HorizontalWall:
                        isslottedalongx = RotateBasePlane == Plane.XY ? true : false;
                        break;
                    case (int)FixtureLocation.Corner:
                        isslottedalongx = RotateBasePlane == Plane.YZ ? true : false;
                        break;
                    default:
                        break;
                }
                // A count of zero flags no anchors, but the slot direction and the anchor list
                // below are still written.
                if (SlottedAnchorCount > 0)
                {
                    for (int i = 0; i < SlottedAnchorCount; i++)
                    {
                        if (isslottedalongx)
                        {
                            TempAnchorPointsList[i].m_bIsSlottAlongX = true;
                            TempAnchorPointsList[i].m_bIsSlottAlongY = false;
                        }
                        else
                        {
                            // Slots not along X are marked along Y, matching the 2D slot
                            // direction written below.
                            TempAnchorPointsList[i].m_bIsSlottAlongX = false;
                            TempAnchorPointsList[i].m_bIsSlottAlongY = true;
                        }
                    }
                }
                // The slot direction goes to Globals.Default's plate data, while the anchor list
                // goes to the business object's plate data. That list is cleared and refilled so
                // it holds the same entries as TempAnchorPointsList.
                Globals.Default.PlateAndAnchorData.holeData.slotDir = isslottedalongx ? eSlotDirection.AlongX : eSlotDirection.AlongY;
                BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance!._CMUWallBusinessObject.PlateAndAnchorData.holeData.listAnchorPoints.Clear();
                BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance!._CMUWallBusinessObject.PlateAndAnchorData.holeData.listAnchorPoints.AddRange(TempAnchorPointsList);

            }
            catch (Exception e)
            {
                // Any exception is logged and not rethrown. If one occurs partway through, for
                // example a count larger than the list, the flags set so far remain and the
                // business object list is not updated.
                applicationLogger.ErrorAsync("Masonry - Error in function SetSlottedAnchorDataFor2D(): ", e);
            }
        }
        /// <summary>
        /// The text after the first '-' is trimmed and matched to a count: "Name-S6" yields 6 and
        /// "A-S2-B" yields 2. S0, R6, any unknown code, a name without '-' and an empty name all
        /// return 0. AnchorShapeType is set whenever a dash is present, even if no code matches.
        /// </summary>
        private int GetAnchorCountFromPatternName(string AnchorPatternName)
        {
            int ret = 0;
            try
            {
                if (!string.IsNullOrEmpty(AnchorPatternName))
                {
                    if (AnchorPatternName.Contains("-"))
                    {
                        AnchorShapeType = AnchorPatternName.Split('-')[1].Trim();
                        if (AnchorShapeType == "S0" || AnchorShapeType == "R6")
                        {
                            ret = 0;
                        }
                        if (AnchorShapeType == "S1")
                        {
                            ret = 1;
                        }
                        if (AnchorShapeType == "S2")
                        {
                            ret = 2;
                        }
                        if (AnchorShapeType == "S3")
                        {
                            ret = 3;
                        }
                        if (AnchorShapeType == "S4")
                        {
                            ret = 4;
                        }
                        if (AnchorShapeType == "S6")
                        {
                            ret = 6;
                        }
                        if (AnchorShapeType == "S8")
                        {
                            ret = 8;
                        }
                    }
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function GetAnchorCountFromPatternName() : ", ex);
            }
            catch (Exception e)
            {
                applicationLogger.ErrorAsync("Masonry - Error in function GetAnchorCountFromPatternName(): ", e);
            }
            return ret;
        }
        #endregion
    }
}
