/*
 * Rebuilds the 3D concrete base plate scene each time a layout view model arrives, turning its
 * values into the drawing state of this control and then rendering it. Thicknesses are clamped for
 * drawing, each of the four edge distances is marked finite or infinite, and the base plate
 * outline is chosen by the selected shape name. Anchor points, profile placement and forces are
 * then loaded before a single render call and a camera reset. State is shared three ways: fields
 * of this partial class, Globals.Default (flags other code reads back) and the RectangularSlab
 * business-object singleton, whose plate radius this code rewrites in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.ViewModel;
using System.Windows.Controls;
using devDept.Eyeshot.Entities;
using DALRONO.TORMEREX.Shared.Utility;
using devDept.Eyeshot;
using System.Numerics;
using System.Windows;
using devDept.Eyeshot.Graph;
using devDept.Geometry;
using devDept.Graphics;
using devDept.Eyeshot.Translators;
using DevExpress.XtraRichEdit.Layout;
using DevExpress.XtraPrinting.Native;
using DevExpress.Xpo.Logger.Transport;
using System.Windows.Media;
using devDept.Eyeshot.Control;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using DALRONO.TORMEREX.DataAccess.Helper;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.UIPresentation.UserControls._2D_Modelling.Anchor_Hole_Layout.View;
using DALRONO.TORMEREX.BusinessLogic.Models;
using QuantityType = BusinessObjects.QuantityAttribute.QuantityType;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    /// <summary>
    /// Interaction logic for CBP_Layout.xaml
    /// </summary>
    public partial class CBP_Layout : UserControl
    {
        /// <summary>
        /// Design unit for which the custom plate radius was last converted, or 0 if the main unit
        /// had not been switched at that time; it is compared with
        /// Globals.Default.ToCurrentDesignUnit before the radius is converted again.
        /// </summary>
        private int lastBPRadiusUnit;

        #region Public members

        /// <summary>
        /// Setter - Eyeshot graphics renderer
        /// </summary>
        /// <param name="ObjCBPLayoutViewModel"></param>
        private void On_CBP_LayoutViewModel(CBPLayoutViewModel ObjCBPLayoutViewModel)
        {
            // The whole rebuild runs inside one try, so a failure at any step is logged and
            // reported in a message box. The steps already done stay applied, and NoBP is still
            // published after the catch blocks.
            try
            {
                // The loading flag is cleared at the very start of the rebuild, before any of the
                // work below runs.
                Globals.Default.IsCbpLoading = false;
                CBP_Layout_ViewModel = new CBPLayoutViewModel();
                // The field takes the passed instance, so CBP_Layout_ViewModel and
                // ObjCBPLayoutViewModel refer to the same object for the rest of the method.
                CBP_Layout_ViewModel = ObjCBPLayoutViewModel;
                SetAnchorDiameter();
                IsTopOftheDeck = Globals.Default.IsTopoftheDeckSelected;

                // Every entity from the previous build is dropped so the scene is rebuilt from
                // nothing. The null and count check only skips the clear when there is nothing to
                // remove.
                if (ViewportLayout_CBP.Entities != null && ViewportLayout_CBP.Entities.Count > 0)
                {
                    ViewportLayout_CBP.Entities.Clear();
                }
                // ResetDesignParameters runs before any of the values below are assigned, so those
                // assignments are what remain once the method finishes.
                ResetDesignParameters();

                // Base material thickness is clamped for drawing only. For example, with an upper
                // limit of 10 and an input of 12, BMThickness becomes 10.
                if (CBP_Layout_ViewModel.BaseMaterialThickness > BMThicknessUpperLimit)
                {
                    BMThickness = BMThicknessUpperLimit;
                }
                else if (CBP_Layout_ViewModel.BaseMaterialThickness < BMThicknessLowerLimit)
                {
                    BMThickness = BMThicknessLowerLimit;
                }
                else
                {
                    BMThickness = CBP_Layout_ViewModel.BaseMaterialThickness;
                }
                // The display value keeps the unclamped input, so labels show what was entered
                // while the geometry uses the clamped size.
                BMThicknessDisplayValue = CBP_Layout_ViewModel.BaseMaterialThickness;

                // Removes the base material mesh from the previous build so that it is not left in
                // the viewport.
                if (BMMesh != null)
                {
                    RemoveEntityFromViewport(BMMesh);
                }

                // Plate thickness follows the same rule: clamped into the lower and upper limits
                // for BPThickness, while BPThicknessDisplayValue keeps the raw input.
                if (CBP_Layout_ViewModel.BasePlateThickness > BPThicknessUpperLimit)
                {
                    BPThickness = BPThicknessUpperLimit;
                }
                else if (CBP_Layout_ViewModel.BasePlateThickness < BPThicknessLowerLimit)
                {
                    BPThickness = BPThicknessLowerLimit;
                }
                else
                {
                    BPThickness = CBP_Layout_ViewModel.BasePlateThickness;
                }
                BPThicknessDisplayValue = CBP_Layout_ViewModel.BasePlateThickness;

                // PositiveInfinity marks a side with no edge. That side is then drawn at the
                // EdgeLevy distance, marked inactive, and its infinity flag is copied into
                // Globals.Default. The three blocks below repeat this rule for the other sides.
                if (ObjCBPLayoutViewModel.EdgeCxMinus == double.PositiveInfinity)
                {
                    EdgeCxMinusValue = EdgeLevy;
                    IsActiveLeft = false;
                    IsEdgeCxMinusInfinity = true;
                    Globals.Default.IsEdgeCxMinusInfinity = IsEdgeCxMinusInfinity;
                }
                else
                {
                    // A finite edge distance is used as given and the side is marked active.
                    EdgeCxMinusValue = Convert.ToDouble(ObjCBPLayoutViewModel.EdgeCxMinus);
                    IsActiveLeft = true;
                    IsEdgeCxMinusInfinity = false;
                    Globals.Default.IsEdgeCxMinusInfinity = IsEdgeCxMinusInfinity;
                }

                // Right side, same infinite or finite rule as the left side.
                if (ObjCBPLayoutViewModel.EdgeCxPlus == double.PositiveInfinity)
                {
                    EdgeCxPlusValue = EdgeLevy;
                    IsActiveRight = false;
                    IsEdgeCxPlusInfinity = true;
                    Globals.Default.IsEdgeCxPlusInfinity = IsEdgeCxPlusInfinity;
                }
                else
                {
                    EdgeCxPlusValue = Convert.ToDouble(ObjCBPLayoutViewModel.EdgeCxPlus);
                    IsActiveRight = true;
                    IsEdgeCxPlusInfinity = false;
                    Globals.Default.IsEdgeCxPlusInfinity = IsEdgeCxPlusInfinity;
                }

                // Back side, same rule.
                if (ObjCBPLayoutViewModel.EdgeCyPlus == double.PositiveInfinity)
                {
                    EdgeCyPlusValue = EdgeLevy;
                    IsActiveBack = false;
                    IsEdgeCyPlusInfinity = true;
                    Globals.Default.IsEdgeCyPlusInfinity = IsEdgeCyPlusInfinity;
                }
                else
                {
                    EdgeCyPlusValue = Convert.ToDouble(ObjCBPLayoutViewModel.EdgeCyPlus);
                    IsActiveBack = true;
                    IsEdgeCyPlusInfinity = false;
                    Globals.Default.IsEdgeCyPlusInfinity = IsEdgeCyPlusInfinity;
                }

                // Front side, same rule.
                if (ObjCBPLayoutViewModel.EdgeCyMinus == double.PositiveInfinity)
                {
                    EdgeCyMinusValue = EdgeLevy;
                    IsActiveFront = false;
                    IsEdgeCyMinusInfinity = true;
                    Globals.Default.IsEdgeCyMinusInfinity = IsEdgeCyMinusInfinity;
                }
                else
                {
                    EdgeCyMinusValue = Convert.ToDouble(ObjCBPLayoutViewModel.EdgeCyMinus);
                    IsActiveFront = true;
                    IsEdgeCyMinusInfinity = false;
                    Globals.Default.IsEdgeCyMinusInfinity = IsEdgeCyMinusInfinity;
                }

                // Base plate shape logic
                if (ObjCBPLayoutViewModel.Component_BasePlate != null && ObjCBPLayoutViewModel.Component_BasePlate == Constants.Const_Component_BasePlate)
                {
                    // The temporary point list is renewed whenever the base plate component is
                    // present, before any shape branch runs.
                    TempBPPointsList = new List<Point3D>();
                    //Nothing
                    if (ObjCBPLayoutViewModel.SelectedPlateShape != null && ObjCBPLayoutViewModel.SelectedPlateShape.EngName == Constants.Const_noneplateShape)
                    {
                        // With no plate selected, the plate mesh and its three dimension entities
                        // are removed from the viewport.
                        RemoveEntityFromViewport(BPMesh);
                        RemoveEntityFromViewport(BPHeightDim);
                        RemoveEntityFromViewport(BPHorizontalDim);
                        RemoveEntityFromViewport(BPVerticalDim);

                        //To clear the shapes dimensions
                        if (ViewportLayout_CBP.Entities != null && ViewportLayout_CBP.Entities.Count > 0)
                        {
                            // Walks backwards so that removing entry i does not shift the entries
                            // that are still to be visited.
                            for (int i = ViewportLayout_CBP.Entities.Count - 1; i >= 0; i--)
                            {
                                if (ViewportLayout_CBP.Entities[i].LineTypeName != null)
                                {
                                    // Shape dimensions are recognised by their LineTypeName
                                    // containing one of the per-shape dimension tags.
                                    if (ViewportLayout_CBP.Entities[i].LineTypeName.Contains(Constants.Const_BPTriangleDim) ||
                                    ViewportLayout_CBP.Entities[i].LineTypeName.Contains(Constants.Const_BPPentagonDim) ||
                                    ViewportLayout_CBP.Entities[i].LineTypeName.Contains(Constants.Const_BPHexagonDim) ||
                                    ViewportLayout_CBP.Entities[i].LineTypeName.Contains(Constants.Const_BPOctagonDim) ||
                                    ViewportLayout_CBP.Entities[i].LineTypeName.Contains(Constants.Const_BPCircleDim))
                                    {                                        
                                        RemoveEntityFromViewport(ViewportLayout_CBP.Entities[i]);
                                    }
                                }
                            }                                
                        }

                        //For Topside Shear check
                        NoBP = true;
                        IsCustomBP = false;
                        IsCircularBP = false;

                        // Emptied so the shear calculation finds no plate outline.
                        BPPointsList.Clear(); //to clear bp points for shear calc

                    }
                    //Circular
                    else if (ObjCBPLayoutViewModel.SelectedPlateShape != null && ObjCBPLayoutViewModel.SelectedPlateShape.EngName == Constants.Const_circleplateShape)
                    {
                        //For Topside Shear check
                        NoBP = false;
                        IsCustomBP = false;
                        IsCircularBP = true;
                        IsCustomStandardBP = false;
                        IsCircularCustomStandardBP = false;
                        // In every preset branch, the second argument to CalculateBPPoints equals
                        // baseplateshapedanchorcount: 0 for the circle, 4 square, 3 triangle, 5
                        // pentagon, 6 hexagon and 8 octagon.
                        baseplateshapedanchorcount = 0;

                        // The preset size is given in inches and scaled. With ScaleFactor 1,
                        // BPSize is 8; with ScaleFactor 25.4 it becomes 203.2.
                        BPSize = 8d * ScaleFactor; //Radius = 8"
                        // CircularBPSize is set only in this branch, from the same scaled value.
                        CircularBPSize = BPSize;
 
                        CalculateBPPoints(BPSize, 0, false);
                    }
                    //Rectangular
                    else if (ObjCBPLayoutViewModel.SelectedPlateShape != null && ObjCBPLayoutViewModel.SelectedPlateShape.EngName == Constants.Const_rectangleplateShape)
                    {
                        //For Topside Shear check
                        NoBP = false;
                        IsCustomBP = false;
                        IsCircularBP = false;
                        IsCustomStandardBP = false;
                        IsCircularCustomStandardBP = false;
                        baseplateshapedanchorcount = 4;

                        BPSize = 8d * ScaleFactor; //Side of square = 8"
                        // When ScaleFactor is not 1 and the design method value is 3 or 38, the
                        // square side is fixed at 200 instead of 8 × ScaleFactor.
                        if (ScaleFactor != 1)
                        {
                            if (Globals.Default.SelectedDesignMethod.Value == 3 || Globals.Default.SelectedDesignMethod.Value == 38)
                            {
                                BPSize = 200d;
                            }
                        }
                        CalculateBPPoints(BPSize, 4, false);
                    }
                    //Triangle
                    else if (ObjCBPLayoutViewModel.SelectedPlateShape != null && ObjCBPLayoutViewModel.SelectedPlateShape.EngName == Constants.Const_triangleplateShape)
                    {
                        //For Topside Shear check
                        NoBP = false;
                        IsCustomBP = false;
                        IsCircularBP = false;
                        IsCustomStandardBP = false;
                        IsCircularCustomStandardBP = false;
                        baseplateshapedanchorcount = 3;

                        BPSize = 8d * ScaleFactor; //Radius = 8"
                        CalculateBPPoints(BPSize, 3, false); //Degree = 120
                    }
                    //Pentagon
                    else if (ObjCBPLayoutViewModel.SelectedPlateShape != null && ObjCBPLayoutViewModel.SelectedPlateShape.EngName == Constants.Const_pentagonplateShape)
                    {
                        //For Topside Shear check
                        NoBP = false;
                        IsCustomBP = false;
                        IsCircularBP = false;
                        IsCustomStandardBP = false;
                        IsCircularCustomStandardBP = false;
                        baseplateshapedanchorcount = 5;

                        // Here the scaled size is 6 × ScaleFactor, so 6 at ScaleFactor 1 or 152.4
                        // at 25.4.
                        BPSize = 6d * ScaleFactor; //Radius = 6"
                        CalculateBPPoints(BPSize, 5, false); //Degreee = 72
                    }
                    //Hexagon
                    else if (ObjCBPLayoutViewModel.SelectedPlateShape != null && ObjCBPLayoutViewModel.SelectedPlateShape.EngName == Constants.Const_hexagonplateShape)
                    {
                        //For Topside Shear check
                        NoBP = false;
                        IsCustomBP = false;
                        IsCircularBP = false;
                        IsCustomStandardBP = false;
                        IsCircularCustomStandardBP = false;
                        baseplateshapedanchorcount = 6;

                        // 5 × ScaleFactor, so 127 at ScaleFactor 25.4.
                        BPSize = 5d * ScaleFactor; //Radius = 5"
                        CalculateBPPoints(BPSize, 6, false); //Degree = 60
                    }
                    //Octagon
                    else if (ObjCBPLayoutViewModel.SelectedPlateShape != null && ObjCBPLayoutViewModel.SelectedPlateShape.EngName == Constants.Const_octagonplateShape)
                    {
                        //For Topside Shear check
                        NoBP = false;
                        IsCustomBP = false;
                        IsCircularBP = false;
                        IsCustomStandardBP = false;
                        IsCircularCustomStandardBP = false;
                        baseplateshapedanchorcount = 8;

                        // 4 × ScaleFactor, so 101.6 at ScaleFactor 25.4.
                        BPSize = 4d * ScaleFactor; //Radius = 4"
                        CalculateBPPoints(BPSize, 8, false); //degree = 45
                    }
                    //Custom Plate Layout Points
                    else if (ObjCBPLayoutViewModel.SelectedPlateShape != null && ObjCBPLayoutViewModel.SelectedPlateShape.EngName == Constants.Const_Custom)
                    {
                        // The custom branch only acts when BPPointsList exists; otherwise the
                        // shape flags keep their values from the previous call.
                        if (BPPointsList is not null)
                        {
                            NoBP = false;
                            IsCustomBP = true;

                            // The stored radius is passed through Conversion3D and written back once per unit
                            // switch, so the business object holds the radius in the 3D model's length units
                            // from here on. Code that reads Radius after this point gets the converted value.
                            if (!Globals.Default.MainUnitSwitched || Globals.Default.ToCurrentDesignUnit != lastBPRadiusUnit)
                            {
                                // The radius is converted through its string form and the result
                                // is parsed back to a double.
                                double ConvertedRadius = System.Convert.ToDouble(uc.Conversion3D(DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.Radius.ToString(), QuantityType.Length));
                                DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.Radius = 0;
                                DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.Radius = ConvertedRadius;
                                // When the main unit has not been switched, 0 is stored and the
                                // condition above holds on every call, so the radius is converted
                                // each time. After a switch to unit 2, it is converted once, 2 is
                                // stored, and later calls with unit 2 skip the conversion.
                                lastBPRadiusUnit = Globals.Default.MainUnitSwitched ? Globals.Default.ToCurrentDesignUnit : 0;
                            }

                            // A nonzero stored radius makes the custom plate circular, and its
                            // size is the diameter: a radius of 4 gives a CustomCircularBPSize of
                            // 8.
                            if (DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.Radius != 0)
                            {
                                IsCircularBP = true;
                                IsCircularCustomStandardBP = true;
                                CustomCircularBPSize = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.Radius * 2;
                            }
                            else
                            {
                                IsCircularBP = false;
                                IsCircularCustomStandardBP = false;
                                // For a non-circular custom plate, the standard-plate flag is read
                                // from the business object.
                                IsCustomStandardBP = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.CustomStandardAnchorPlate;
                            }

                            #region To handle the custom baseplate points

                            // CustomBPPoints is rebuilt from BPPointsList on each call rather than
                            // added to.
                            if (CustomBPPoints != null && CustomBPPoints.Count > 0)
                            {
                                CustomBPPoints.Clear();
                            }

                            // Copies points without repeats, keeping the first occurrence. For
                            // example, A, B, A, C becomes A, B, C.
                            for (int i = 0; i < BPPointsList.Count; i++)
                            {
                                if (!CustomBPPoints.Contains(BPPointsList[i])) // Check if the value is not already present
                                {
                                    CustomBPPoints.Add(BPPointsList[i]);
                                }
                            }

                            // Polygon outlines get their first point appended again, so A, B, C
                            // becomes A, B, C, A. Circular outlines are left open.
                            if (!IsCircularBP)
                            {
                                //Ensure the circular is closed. Add first element as last element.
                                CustomBPPoints.Add(CustomBPPoints.FirstOrDefault());
                            }

                            // BPPointsList is refilled from CustomBPPoints, so after this block it
                            // holds the deduplicated points plus the closing point.
                            if (BPPointsList is not null && BPPointsList.Count > 0)
                            {
                                BPPointsList.Clear();
                            }
                            //Triggering event values from plate calculation to CBP Layout
                            BPPointsList.AddRange(CustomBPPoints);

                            #endregion
                        }
                    }

                    // Publishes the plate flag inside the base plate block; it is published again
                    // after the try/catch.
                    Globals.Default.NoBP = NoBP;
                }

                if (ViewportLayout_CBP.Entities != null && ViewportLayout_CBP.Entities.Count > 0)
                {
                    // Removes entities tagged "anchors" that are left from the previous build.
                    for (int i = 0; i < ViewportLayout_CBP.Entities.Count; i++)
                    {
                        if (ViewportLayout_CBP.Entities[i].LineTypeName == "anchors")
                        {
                            ViewportLayout_CBP.Entities.Remove(ViewportLayout_CBP.Entities[i]);
                        }
                    }
                }

                #region Set Anchor Pattern
                // An empty name is used when no pattern is selected, which sends control to the
                // non-custom branch.
                SelectedAnchorPatternName = ObjCBPLayoutViewModel.SelectedPatternType != null ? ObjCBPLayoutViewModel.SelectedPatternType.Name : string.Empty;

                if (SelectedAnchorPatternName == Constants.Const_Custom)
                {
                    // A custom pattern only changes anything when AnchorPointList has points;
                    // otherwise the temporary and custom anchor lists keep their earlier contents.
                    if (AnchorPointList.Count > 0)
                    {
                        IsCustomAnchorLayout = true;
                        // Both working lists get their own copy of the current anchor points, and
                        // the standard-layout flag comes from the business object.
                        IsCustomStandardAnchorLayout = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.CustomStandardAnchorLayout;
                        TempAnchorPointsList.Clear();
                        CustomAnchorPointsList.Clear();
                        TempAnchorPointsList.AddRange(AnchorPointList);
                        CustomAnchorPointsList.AddRange(AnchorPointList);

                        //New Anchor Count must be triggered to UI feedback - Event
                        if (TempAnchorPointsList is not null)
                        {
                            // The anchor count sent to the controls is the size of the list just
                            // built, so four custom points send 4.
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
                    // For a named pattern, the temporary list mirrors AnchorPointList and the
                    // custom flag is cleared.
                    IsCustomAnchorLayout = false;
                    TempAnchorPointsList.Clear();
                    TempAnchorPointsList.AddRange(AnchorPointList);

                    // The eccentricity-from-grid flag is reset before the slotted anchor data is
                    // set. That data is sized by the anchor count derived from the pattern name.
                    AnchorLayoutViewport.isEccentricitySetFromGrid = false;
                    SetSlottedAnchorDataFor2D(GetAnchorCountFromPatternName(SelectedAnchorPatternName));

                    //New Anchor Count to update to UI
                    if (TempAnchorPointsList is not null)
                    {
                        // Sends the size of the temporary list as the anchor count, as in the
                        // custom branch.
                        TriggerValueChangeFromGeometryToControls(Constants.Const_Anchor_Count, TempAnchorPointsList.Count(), false);
                    }
                    else
                    {
                        TriggerValueChangeFromGeometryToControls(Constants.Const_Anchor_Count, 0, false);
                    }
                }
                #endregion

                // A positive standoff is used as given. Otherwise the result is the smaller of the
                // entered value and Constants.StandOffValue(); for example, an entry of 0 with a
                // constant of 0.5 gives 0.
                if (ObjCBPLayoutViewModel.StandoffDistance > 0)
                {
                    StandOffDistance = ObjCBPLayoutViewModel.StandoffDistance;
                }
                else
                {
                    StandOffDistance = ObjCBPLayoutViewModel.StandoffDistance > Constants.StandOffValue() ? Constants.StandOffValue() : ObjCBPLayoutViewModel.StandoffDistance;
                }

                // The embedment depth changes only for a selected, positive nominal value;
                // otherwise the previous depth stays.
                if (ObjCBPLayoutViewModel.SelectedHnom != null && ObjCBPLayoutViewModel.SelectedHnom.Value > 0)
                {
                    AnchorEmbedmentDepth = ObjCBPLayoutViewModel.SelectedHnom.Value;
                }

                // The profile is drawn only when the profile component is present and both its
                // type and member are selected.
                if (CBP_Layout_ViewModel.Component_Profile != null && CBP_Layout_ViewModel.Component_Profile == Constants.Const_Component_Profile)
                {
                    if (CBP_Layout_ViewModel.SelectedProfileType != null && CBP_Layout_ViewModel.SelectedProfileMember != null)
                    {
                        ProfileEccentricity.X = CBP_Layout_ViewModel.ProfileEccentrictyX;
                        ProfileEccentricity.Y = CBP_Layout_ViewModel.ProfileEccentrictyY;
                        AngleOfRotationForProfile = (CBP_Layout_ViewModel.ProfileRotation);
                        PT = CBP_Layout_ViewModel.SelectedProfileType;
                        PM = CBP_Layout_ViewModel.SelectedProfileMember;
                        // The angle is rounded to three decimals in degrees, then converted to
                        // radians: 45.12345° becomes 45.123°, which is about 0.7875 rad.
                        double TempAngleForProfile = Math.Round(AngleOfRotationForProfile, 3) * Math.PI / 180;
                        ShowProfile(PT, PM, ProfileEccentricity, TempAngleForProfile);
                    }
                    else if (CBP_Layout_ViewModel.SelectedProfileType != null && CBP_Layout_ViewModel.SelectedProfileMember == null)
                    {
                        // With a type but no member, the origin is reset and the profile mesh
                        // removed. The eccentricity dimensions are redrawn at the origin with zero
                        // offsets, and the stored beam profile points are cleared when plate data
                        // exists.
                        CalculatedOrigin.X = 0;
                        CalculatedOrigin.Y = 0;
                        CalculatedOrigin.Z = 0;
                        RemoveEntityFromViewport(ProfileMesh);
                        DrawProfileEccentricityDimensions(new Point3D(0.0, 0.0, 0.0), 0, 0);
                        //Profile data cleared
                        if (Globals.Default.PlateAndAnchorData.plateData is not null)
                        {
                            Globals.Default.PlateAndAnchorData.plateData.beamProfileData.beamProfilePoints = null;
                        }
                    }
                }

                #region Axial Forces and Moments on X, Y and Z Axes

                // Forces and moments are copied unchanged from the view model; the six assignments
                // below do no conversion.
                ForceXAxisValue = ObjCBPLayoutViewModel.ForceXAxis;
                ForceYAxisValue = ObjCBPLayoutViewModel.ForceYAxis;
                ForceZAxisValue = ObjCBPLayoutViewModel.ForceZAxis;
                MomentXAxisValue = ObjCBPLayoutViewModel.MomentXAxis;
                MomentYAxisValue = ObjCBPLayoutViewModel.MomentYAxis;
                MomentZAxisValue = ObjCBPLayoutViewModel.MomentZAxis;
                #endregion

                //Renders shape
                GraphicalObjectRenderer(TempAnchorPointsList);

                // Runs after the single render call that draws the scene from
                // TempAnchorPointsList.
                ResetTransparentView();

                ViewportLayout_CBP.ActiveViewport.ViewCubeIcon.Visible = true;
                // Set only after the scene has been rendered.
                ExecAxisForceMoment = true;

                // The first load sets up the font, the text style, the view and a zoom fit. Later
                // loads only restore the view direction and tilt, so the zoom from the last fit is
                // kept.
                if (LoadOnce)
                {
                    LoadOnce = false;
                    ViewportLayout_CBP.FontFamily = new System.Windows.Media.FontFamily("Arial");
                    // The label font size follows the scale, for example 0.6 at ScaleFactor 1 or
                    // 15.24 at 25.4.
                    ViewportLayout_CBP.FontSize = 0.6 * ScaleFactor;
                    // The bold "Arial" text style is registered only on this first pass.
                    ViewportLayout_CBP.TextStyles.Add("Arial", new devDept.Eyeshot.TextStyle(ViewportLayout_CBP.FontFamily.FamilyNames.FirstOrDefault().Value.ToString(), devDept.Eyeshot.fontStyle.Bold, 1.0));
                    // The view direction (9, -9, 18) followed by a 10 degree upward rotation is
                    // used in both branches, so every call leaves the camera at the same
                    // orientation.
                    ViewportLayout_CBP.SetView(new Vector3D(9, -9, 18), true, 0, false);

                    ViewportLayout_CBP.RotateUp(10.0d);
                    LayoutZoomFit(15);
                }
                else
                {
                    ViewportLayout_CBP.SetView(new Vector3D(9, -9, 18), true, 0, false);
                    ViewportLayout_CBP.RotateUp(10.0d);
                }
            }
            catch (devDept.EyeshotException eyeshotEx)
            {
                // Eyeshot exceptions are caught before the general handler so the log entry
                // carries its own prefix; both handlers show the same loading-error message.
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function On_CBP_LayoutViewModel(): ", eyeshotEx);
                WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function On_CBP_LayoutViewModel(): ", ex);                
                WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            // Runs after both success and a handled failure, so Globals.Default.NoBP matches the
            // field even when an exception stopped the rebuild part way through.
            Globals.Default.NoBP = NoBP;
        }

        #endregion
    }
}
