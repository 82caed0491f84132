/*
 * Takes one layout output record from the connection base plate inputs and brings the Eyeshot 3D
 * model and its shared state up to date. Up to three sections may react to the same record, in
 * this order: a base plate or profile section chosen by CBP_LayoutComponent, an embedment depth
 * section when CBP_LayoutSelectedHnom is positive, and a switch on CBP_LayoutOutputName. Each
 * section sets fields such as the shape flags, sizes, edge distances, profile pose and anchor
 * point list, then calls GraphicalObjectRenderer with TempAnchorPointsList to redraw. AnchorState
 * records whether the anchor points are absolute or relative: standard plate shapes make them
 * absolute before plate points are built, and custom plates leave them RelativeCustom. Once the
 * model has changed, a fixed run of Validate calls executes, part of it gated by the unit switch
 * flag and the FEAEnabled app setting. Errors are logged and shown in a message box, with Eyeshot
 * errors reported under a separate localized message.
 */
using DevExpress.Mvvm.UI.Interactivity;
using devDept;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Rendering;
using devDept.Geometry;
using devDept.Graphics;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp.Extensions;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.DataAccess.Entities;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls._2D_Modelling.Anchor_Hole_Layout.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    using RectangularSlab = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab;

    /// <summary>
    /// Interaction logic for CBP_Layout.xaml
    /// </summary>
        public partial class CBP_Layout : System.Windows.Controls.UserControl
        {
        /// <summary>
        /// One record can trigger several of the sections below, because each section checks its
        /// own property (component, Hnom, output name) independently and none of them returns
        /// early.
        /// </summary>
        private void On_CBP_LayoutOutValues(CBP_LayoutOutput ObjOutputValues)
        {
            try
            {
                // While IsCbpLoading is true the whole record is ignored. Nothing is queued, so a
                // value sent during loading is never drawn or validated.
                if (Globals.Default.IsCbpLoading == false)
                {
                    //select the anchor diameter to show in 3d model
                    SetAnchorDiameter();
                    //---base plate shape---------------------------
                    if ((ObjOutputValues.CBP_LayoutComponent != null) && (ObjOutputValues.CBP_LayoutComponent == Shared.Constants.Const_Component_BasePlate))
                    {
                        // The temporary plate point list is replaced with a new empty list on
                        // every base plate record, before any shape branch runs.
                        TempBPPointsList = new List<Point3D>();
                        //---plate thickness---------
                        SetBPThickness(ObjOutputValues.CBP_BasePlateThickness);
                        // Thickness and stand-off are applied ahead of the shape branches, so
                        // every render call inside those branches runs after these setters.
                        SetStandOffDistance(ObjOutputValues.CBP_StandOffDistance);
                        //---base plate--------------
                        if (ObjOutputValues.CBP_LayoutProfileType != null && ObjOutputValues.CBP_LayoutProfileMember != null)
                        {
                            // The profile pose is copied only when both type and member are
                            // present. Otherwise the earlier PT, PM, eccentricity and rotation
                            // stay as they were.
                            this.PT = ObjOutputValues.CBP_LayoutProfileType;
                            this.PM = ObjOutputValues.CBP_LayoutProfileMember;
                            ProfileEccentricity.X = ObjOutputValues.CBP_LayoutProfileEccentrictyX;
                            ProfileEccentricity.Y = ObjOutputValues.CBP_LayoutProfileEccentrictyY;
                            AngleOfRotationForProfile = ObjOutputValues.CBP_LayoutProfileRotation;
                        }

                        //select the base plate to show in 3d model
                        #region base plate selection
                        //None
                        if (ObjOutputValues.CBP_LayoutOutputEngName == Shared.Constants.Const_noneplateShape)
                        {
                            // The "none" shape removes the plate mesh from the viewport, clears
                            // every plate shape flag and empties BPPointsList, so no plate outline
                            // is left to draw.
                            RemoveEntityFromViewport(BPMesh);
                            NoBP = true;
                            IsCustomBP = false;
                            IsCircularBP = false;
                            IsCustomStandardBP = false;
                            IsCircularCustomStandardBP = false;
                            BPPointsList.Clear();
                            ExecAxisForceMoment = true;
                            //translation for multi patterns also
                            TranslatePoints(SelectedAnchorPatternName);
                            //use translated points in calculations
                            AnchorState = (int)AnchorAbsoluteStates.Absolute;
                            AngleOfRotationForProfile = 0; //new added for handling vertical section case
                            // Redraws with the translated points. No CalculateBPPoints call is
                            // made here because there is no plate.
                            GraphicalObjectRenderer(TempAnchorPointsList);
                        }
                        //Circular
                        else if (ObjOutputValues.CBP_LayoutOutputEngName == Shared.Constants.Const_circleplateShape)
                        {
                            // Circular plate: the anchor count passed to CalculateBPPoints is 0,
                            // and CircularBPSize copies BPSize. For example, ScaleFactor 1 gives a
                            // size of 8 for both.
                            NoBP = false;
                            IsCustomBP = false;
                            IsCircularBP = true;
                            IsCustomStandardBP = false;
                            IsCircularCustomStandardBP = false;
                            baseplateshapedanchorcount = 0;
                            BPSize = 8 * ScaleFactor;
                            CircularBPSize = BPSize;
                            ExecAxisForceMoment = true;
                            // Anchor points are converted to absolute only if they are not
                            // absolute already. The plate CG is the reference and the current
                            // state tells ReCalibrateAnchorPoints what they are relative to.
                            // Setting the state to Absolute afterwards stops a later shape switch
                            // from converting them a second time.
                            if (AnchorState != (int)AnchorAbsoluteStates.Absolute)
                            {
                                ReCalibrateAnchorPoints(TempAnchorPointsList, Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG, AnchorState);
                                AnchorState = (int)AnchorAbsoluteStates.Absolute;
                            }
                            // The plate outline is built from the size and the shape's anchor
                            // count. Anchor points must already be absolute at this point, which
                            // is why the conversion comes first.
                            CalculateBPPoints(BPSize, 0, false);
                            GraphicalObjectRenderer(TempAnchorPointsList);
                        }
                        //Rectangle
                        else if (ObjOutputValues.CBP_LayoutOutputEngName == Shared.Constants.Const_rectangleplateShape)
                        {
                            NoBP = false;
                            IsCustomBP = false;
                            IsCircularBP = false;
                            IsCustomStandardBP = false;
                            IsCircularCustomStandardBP = false;
                            // Rectangle: 4 shaped anchors and a size of 8 times ScaleFactor,
                            // unless the override below applies.
                            baseplateshapedanchorcount = 4;
                            BPSize = 8 * ScaleFactor;
                            ExecAxisForceMoment = true;
                            // When ScaleFactor is not 1 and the design method is one of the two
                            // Bolzaert EN methods, the scaled size is replaced by a fixed 200. For
                            // example, ScaleFactor 2 would give 16, which becomes 200.
                            if (ScaleFactor != 1 && (Globals.Default.SelectedDesignMethod.Value == (int)Shared.Enums.DesignMethod.BolzaertEN || Globals.Default.SelectedDesignMethod.Value == (int)Shared.Enums.DesignMethod.BolzaertEN2043))
                            {
                                BPSize = 200;
                            }
                            // Same absolute conversion as the other standard shapes, done before
                            // the plate points are computed.
                            if (AnchorState != (int)AnchorAbsoluteStates.Absolute)
                            {
                                ReCalibrateAnchorPoints(TempAnchorPointsList, Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG, AnchorState);
                                AnchorState = (int)AnchorAbsoluteStates.Absolute;
                            }
                            CalculateBPPoints(BPSize, baseplateshapedanchorcount, false);
                            GraphicalObjectRenderer(TempAnchorPointsList);
                        }
                        //Triangle
                        else if (ObjOutputValues.CBP_LayoutOutputEngName == Shared.Constants.Const_triangleplateShape)
                        {
                            NoBP = false;
                            IsCustomBP = false;
                            IsCircularBP = false;
                            IsCustomStandardBP = false;
                            IsCircularCustomStandardBP = false;
                            // Triangle: 3 shaped anchors with a size of 8 times ScaleFactor.
                            baseplateshapedanchorcount = 3;
                            BPSize = 8 * ScaleFactor;
                            ExecAxisForceMoment = true;
                            // Converts to absolute only when needed, as for the other standard
                            // shapes.
                            if (AnchorState != (int)AnchorAbsoluteStates.Absolute)
                            {
                                ReCalibrateAnchorPoints(TempAnchorPointsList, Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG, AnchorState);
                                AnchorState = (int)AnchorAbsoluteStates.Absolute;
                            }
                            CalculateBPPoints(BPSize, baseplateshapedanchorcount, false);
                            GraphicalObjectRenderer(TempAnchorPointsList);
                        }
                        //Pentagon
                        else if (ObjOutputValues.CBP_LayoutOutputEngName == Shared.Constants.Const_pentagonplateShape)
                        {
                            NoBP = false;
                            IsCustomBP = false;
                            IsCircularBP = false;
                            IsCustomStandardBP = false;
                            IsCircularCustomStandardBP = false;
                            // Pentagon: 5 shaped anchors with a smaller multiplier of 6. The
                            // multiplier keeps dropping as the side count rises: 5 for the
                            // hexagon, 4 for the octagon.
                            baseplateshapedanchorcount = 5;
                            BPSize = 6 * ScaleFactor;
                            ExecAxisForceMoment = true;
                            // Same conditional conversion to absolute anchor coordinates.
                            if (AnchorState != (int)AnchorAbsoluteStates.Absolute)
                            {
                                ReCalibrateAnchorPoints(TempAnchorPointsList, Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG, AnchorState);
                                AnchorState = (int)AnchorAbsoluteStates.Absolute;
                            }
                            CalculateBPPoints(BPSize, baseplateshapedanchorcount, false);
                            GraphicalObjectRenderer(TempAnchorPointsList);
                        }
                        //Hexagon
                        else if (ObjOutputValues.CBP_LayoutOutputEngName == Shared.Constants.Const_hexagonplateShape)
                        {
                            NoBP = false;
                            IsCustomBP = false;
                            IsCircularBP = false;
                            IsCustomStandardBP = false;
                            IsCircularCustomStandardBP = false;
                            // Hexagon: 6 shaped anchors, size 5 times ScaleFactor.
                            baseplateshapedanchorcount = 6;
                            BPSize = 5 * ScaleFactor;
                            ExecAxisForceMoment = true;
                            // Converts to absolute before CalculateBPPoints, as above.
                            if (AnchorState != (int)AnchorAbsoluteStates.Absolute)
                            {
                                ReCalibrateAnchorPoints(TempAnchorPointsList, Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG, AnchorState);
                                AnchorState = (int)AnchorAbsoluteStates.Absolute;
                            }
                            CalculateBPPoints(BPSize, baseplateshapedanchorcount, false);
                            GraphicalObjectRenderer(TempAnchorPointsList);
                        }
                        //Octagon
                        else if (ObjOutputValues.CBP_LayoutOutputEngName == Shared.Constants.Const_octagonplateShape)
                        {
                            NoBP = false;
                            IsCustomBP = false;
                            IsCircularBP = false;
                            IsCustomStandardBP = false;
                            IsCircularCustomStandardBP = false;
                            // Octagon: 8 shaped anchors, size 4 times ScaleFactor.
                            baseplateshapedanchorcount = 8;
                            BPSize = 4* ScaleFactor;
                            ExecAxisForceMoment = true;
                            // Same conditional conversion to absolute anchor coordinates.
                            if (AnchorState != (int)AnchorAbsoluteStates.Absolute)
                            {
                                ReCalibrateAnchorPoints(TempAnchorPointsList, Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG, AnchorState);
                                AnchorState = (int)AnchorAbsoluteStates.Absolute;
                            }
                            CalculateBPPoints(BPSize, baseplateshapedanchorcount, false);
                            GraphicalObjectRenderer(TempAnchorPointsList);
                        }
                        //Custom
                        else if (ObjOutputValues.CBP_LayoutOutputEngName == Shared.Constants.Const_Custom)
                        {
                            // Custom plate. IsCustomBP is set here, while the circular flags
                            // depend on the radius worked out below from CustomBPPoints.
                            NoBP = false;
                            IsCustomBP = true;
                            ExecAxisForceMoment = true;

                            //handling circular baseplate temporarily
                            if (CustomBPPoints.Count == 2)
                            {
                                if (CustomBPPoints.FirstOrDefault().X >= 0 && CustomBPPoints.LastOrDefault().X >= 0)
                                {
                                    if (CustomBPPoints.FirstOrDefault().X < CustomBPPoints.LastOrDefault().X)
                                    {
                                        RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.Radius = CustomBPPoints.LastOrDefault().X - CustomBPPoints.FirstOrDefault().X;
                                    }
                                    else
                                    {
                                        RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.Radius = CustomBPPoints.FirstOrDefault().X - CustomBPPoints.LastOrDefault().X;
                                    }
                                }
                            }
                            else if (CustomBPPoints.Count > 2)
                            {
                                // Three or more points mark a polygon plate, so the radius is
                                // forced to 0.
                                RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.Radius = 0;
                            }

                            // A non-zero radius makes the custom plate circular, with a diameter
                            // of twice the radius. For example, radius 50 gives
                            // CustomCircularBPSize 100.
                            if (RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.Radius != 0)
                            {
                                IsCircularBP = true;
                                IsCircularCustomStandardBP = true;
                                CustomCircularBPSize = RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.Radius * 2;
                            }
                            else
                            {
                                IsCircularBP = false;
                                IsCircularCustomStandardBP = false;
                            }

                            // Unlike the standard shapes, the conversion here always passes
                            // Relative, whatever the current AnchorState is. The state is then
                            // left as RelativeCustom, so a later switch to a standard shape sees a
                            // non-absolute state and converts again.
                            if (Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG != null)
                            {
                                ReCalibrateAnchorPoints(TempAnchorPointsList, Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG, (int)AnchorAbsoluteStates.Relative);
                                AnchorState = (int)AnchorAbsoluteStates.RelativeCustom;
                            }
                            GraphicalObjectRenderer(TempAnchorPointsList);
                        }
                        #endregion
                    }
                    //---profile shape---
                    if (ObjOutputValues.CBP_LayoutComponent != null && ObjOutputValues.CBP_LayoutComponent == Shared.Constants.Const_Component_Profile)
                    {
                        //This is to trigger code to handle weird selectedbaseplateindex
                        ProfileEccentricity.X = ObjOutputValues.CBP_LayoutProfileEccentrictyX;
                        // Eccentricity is stored even when the profile is incomplete, so a later
                        // rotation or eccentricity record reuses it.
                        ProfileEccentricity.Y = ObjOutputValues.CBP_LayoutProfileEccentrictyY;

                        if (ObjOutputValues.CBP_LayoutProfileType != null && ObjOutputValues.CBP_LayoutProfileMember != null)
                        {
                            // The rotation is rounded to 3 decimals and then converted from
                            // degrees to radians for ShowProfile. For example, 90 gives π/2 ≈
                            // 1.5708, and 45.12345 first becomes 45.123.
                            AngleOfRotationForProfile = ObjOutputValues.CBP_LayoutProfileRotation;
                            double angleKRadians = (Math.Round(AngleOfRotationForProfile, 3) * (Math.PI / 180.0));
                            this.PT = ObjOutputValues.CBP_LayoutProfileType;
                            this.PM = ObjOutputValues.CBP_LayoutProfileMember;
                            ShowProfile(PT, PM, ProfileEccentricity, angleKRadians);
                        }
                        else if ((ObjOutputValues.CBP_LayoutProfileType != null && ObjOutputValues.CBP_LayoutProfileMember == null)
                            || (ObjOutputValues.CBP_LayoutProfileType == null && ObjOutputValues.CBP_LayoutProfileMember == null))
                        {
                            // The calculated origin is reset, the profile mesh is removed,
                            // eccentricity dimensions are redrawn at zero and stored beam profile
                            // points are dropped. Nothing profile-related is left in the model.
                            CalculatedOrigin.X = 0;
                            CalculatedOrigin.Y = 0;
                            CalculatedOrigin.Z = 0;
                            this.PT = null;
                            this.PM = null;
                            RemoveEntityFromViewport(ProfileMesh);
                            DrawProfileEccentricityDimensions(new Point3D(0, 0, 0), 0, 0);
                            if (Globals.Default.PlateAndAnchorData.plateData != null)
                            {
                                // Cleared only when plateData exists, because its beamProfileData
                                // is reached through it.
                                Globals.Default.PlateAndAnchorData.plateData.beamProfileData.beamProfilePoints = null;
                            }
                        }
                    }

                    //---embedment depth----------------
                    if (ObjOutputValues.CBP_LayoutSelectedHnom != null && ObjOutputValues.CBP_LayoutSelectedHnom.Value > 0)
                    {
                        // Only a positive Hnom is taken as the embedment depth. A null or zero
                        // value leaves this section out entirely.
                        AnchorEmbedmentDepth = ObjOutputValues.CBP_LayoutSelectedHnom.Value;

                        // The count field is reset to 0 when an anchor is selected, its family is
                        // not headed by deformation, and the anchor is not embedded. Count is
                        // otherwise only read below.
                        if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor != null && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID != (int)DataAccess.Enums.AnchorTypeFamily.Headedbydeformationanchor && Globals.Default.IsEmbeddedAnchor == false)
                        {
                            count = 0;
                        }

                        if (Globals.Default.IsEmbeddedAnchor == true)
                        {
                            // For embedded anchors, points are recalibrated to absolute only when
                            // count is 0 and the plate and anchor data were edited. The plate CG X
                            // and Y are then zeroed, so the absolute points now count as measured
                            // from the origin.
                            if (count == 0 && Globals.Default.IsEditedPlateAndAnchor == true)
                            {
                                ReCalibrateAnchorPoints(TempAnchorPointsList, Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG, AnchorState);
                                AnchorState = (int)AnchorAbsoluteStates.Absolute;
                                Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X = 0;
                                Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y = 0;
                            }
                        }

                        // Redraws whenever a positive Hnom arrives, whether or not the
                        // recalibration above ran.
                        GraphicalObjectRenderer(TempAnchorPointsList);
                    }

                    //---Base Plate Thickness----------------
                    #region CBP_LayoutOutputName
                    switch (ObjOutputValues.CBP_LayoutOutputName)
                    {
                        // The base material thickness is clamped into the lower and upper limits
                        // for drawing, while the display value keeps the raw input. For example,
                        // with an upper limit of 500, an input of 800 draws 500 but displays 800.
                        case "BaseMaterialThickness":
                            if (ObjOutputValues.CBP_LayoutOutputValue > BMThicknessUpperLimit)
                            {
                                BMThickness = BMThicknessUpperLimit;
                            }
                            else if (ObjOutputValues.CBP_LayoutOutputValue < BMThicknessLowerLimit)
                            {
                                BMThickness = BMThicknessLowerLimit;
                            }
                            else
                            {
                                BMThickness = ObjOutputValues.CBP_LayoutOutputValue;
                            }
                            BMThicknessDisplayValue = ObjOutputValues.CBP_LayoutOutputValue;
                            GraphicalObjectRenderer(TempAnchorPointsList);
                            break;

                        case "BasePlateThickness":
                            // Goes through SetBPThickness, the same setter the base plate section
                            // uses for its thickness property.
                            SetBPThickness(ObjOutputValues.CBP_LayoutOutputValue);
                            GraphicalObjectRenderer(TempAnchorPointsList);
                            break;

                        // A new anchor pattern was chosen. The name is stored, and the base plane
                        // is reset to XY and kept in step with Globals before any slot check can
                        // switch it to YX.
                        case "AnchorCount":
                            //Multi pattern cases
                            SelectedAnchorPatternName = ObjOutputValues.CBP_LayoutPatternType.EngName;
                            RotateBasePlane = Plane.XY;
                            Globals.Default.RotateBasePlane = RotateBasePlane;

                            // Custom pattern: the user's custom anchor points replace the
                            // temporary list only if there are any. With none, the current
                            // temporary points stay, and eccentricity is marked as coming from the
                            // grid.
                            if (ObjOutputValues.CBP_LayoutPatternType.EngName == Constants.Const_Custom)
                            {
                                AnchorLayoutViewport.isEccentricitySetFromGrid = true;
                                if (CustomAnchorPointsList.Count > 0)
                                {
                                    TempAnchorPointsList.Clear();
                                    TempAnchorPointsList.AddRange(CustomAnchorPointsList);
                                    // If the first anchor is slotted along Y, the base plane flips
                                    // to YX. Only the first point is checked.
                                    if (TempAnchorPointsList.FirstOrDefault().m_bIsSlottAlongY)
                                    {
                                        RotateBasePlane = Plane.YX;
                                        Globals.Default.RotateBasePlane = RotateBasePlane;
                                    }
                                }
                                Globals.Default.IsAnchoronBasePlateforWarning = true;
                            }
                            else
                            {
                                // Standard pattern: the slot check reads the temporary list as it
                                // is before TranslatePoints runs for the new pattern. An empty or
                                // null list leaves the plane at XY.
                                if ((TempAnchorPointsList != null) && (TempAnchorPointsList.Count > 0) && TempAnchorPointsList.FirstOrDefault().m_bIsSlottAlongY)
                                {
                                    RotateBasePlane = Plane.YX;
                                    Globals.Default.RotateBasePlane = RotateBasePlane;
                                }
                                IsCustomAnchorLayout = false;
                                AnchorLayoutViewport.isEccentricitySetFromGrid = false;
                                TranslatePoints(ObjOutputValues.CBP_LayoutPatternType.EngName);
                                // Slotted anchor data for the 2D view is set from the anchor count
                                // that the pattern name maps to.
                                SetSlottedAnchorDataFor2D(GetAnchorCountFromPatternName(SelectedAnchorPatternName));
                                Globals.Default.IsAnchoronBasePlateforWarning = false;
                            }

                            // Redraw and the count push-back to the input controls happen only
                            // when a plate mesh exists. A null point list reports 0 anchors.
                            if (BPMesh != null)
                            {
                                GraphicalObjectRenderer(TempAnchorPointsList);
                                if (TempAnchorPointsList != null)
                                {
                                    TriggerValueChangeFromGeometryToControls(Shared.Constants.Const_Anchor_Count, TempAnchorPointsList.Count(), false);
                                }
                                else
                                {
                                    TriggerValueChangeFromGeometryToControls(Shared.Constants.Const_Anchor_Count, 0, false);
                                }
                            }
                            break;

                        #region Profile Properties
                        // Rotation is applied only when a profile mesh exists and the angle is not
                        // negative. Type and member are read from the business object, not from
                        // this record.
                        case "ProfileRotation":
                            if ((ProfileMesh != null) && ObjOutputValues.CBP_LayoutOutputValue >= 0)
                            {
                                try
                                {
                                    PT = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedProfileType;
                                    PM = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedProfileMember;
                                    if (PT != null && PM != null)
                                    {
                                        AngleOfRotationForProfile = ObjOutputValues.CBP_LayoutOutputValue; //handling angle calc
                                        double angleKRadians = (Math.Round(AngleOfRotationForProfile, 3) * (Math.PI / 180.0));
                                        ShowProfile(PT, PM, ProfileEccentricity, angleKRadians);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A failure here is only logged and does not reach the outer
                                    // handler, so no message box is shown. The warning flag below
                                    // is still set.
                                    applicationLogger.ErrorAsync("CBP - Error in function On_CBP_LayoutOutValues(): Profile Rotation", ex);
                                }
                                Globals.Default.IsAnchoronBasePlateforWarning = true;
                            }
                            break;

                        case "ProfileEccentrictyX":
                            // With no profile mesh the new X eccentricity is not stored at all, so
                            // it is lost rather than kept for a later profile.
                            if (ProfileMesh == null)
                            {
                                break;
                            }
                            ProfileEccentricity.X = ObjOutputValues.CBP_LayoutOutputValue;
                            try
                            {
                                PT = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedProfileType;
                                PM = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedProfileMember;
                                if (PT != null && PM != null)
                                {
                                    // Redraws with the current stored rotation, converted to
                                    // radians in the same way as in the rotation case.
                                    double angleKRadians = (Math.Round(AngleOfRotationForProfile, 3) * (Math.PI / 180.0));
                                    ShowProfile(PT, PM, ProfileEccentricity, angleKRadians);
                                }
                            }
                            catch (Exception ex)
                            {
                                applicationLogger.ErrorAsync("CBP - Error in function On_CBP_LayoutOutValues(): Profile Eccentricity X", ex);
                            }
                            // This case clears the anchor-on-plate warning flag, whereas the
                            // rotation case sets it and the Y case leaves it unchanged.
                            Globals.Default.IsAnchoronBasePlateforWarning = false;
                            break;

                        case "ProfileEccentrictyY":
                            // Same guard as for X: no profile mesh means the Y value is dropped.
                            if (ProfileMesh == null)
                            {
                                break;
                            }
                            ProfileEccentricity.Y = ObjOutputValues.CBP_LayoutOutputValue;
                            try
                            {
                                PT = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedProfileType;
                                PM = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedProfileMember;
                                if (PT != null && PM != null)
                                {
                                    // Same rounding and degree-to-radian conversion as above,
                                    // using the stored rotation.
                                    double angleKRadians = (Math.Round(AngleOfRotationForProfile, 3) * (Math.PI / 180.0));
                                    ShowProfile(PT, PM, ProfileEccentricity, angleKRadians);
                                }
                            }
                            catch (Exception ex)
                            {
                                applicationLogger.ErrorAsync("CBP - Error in function On_CBP_LayoutOutValues(): Profile Eccentricity Y", ex);
                            }
                            break;
                        #endregion Profile Properties

                        #region Anchor properties

                        // Rotates the anchor pattern by 90 degrees. Anchor entities are found by
                        // their "anchors" line type and collected first, then removed in a second
                        // loop, so removal does not shift the indices of the scan.
                        case "Rotation90_Y":
                            var anchorChildren = new List<Entity>();
                            for (int i = 0; i < ViewportLayout_CBP.Entities.Count; i++)
                            {
                                if (ViewportLayout_CBP.Entities[i].LineTypeName == "anchors")
                                {
                                    anchorChildren.Add(ViewportLayout_CBP.Entities[i]);
                                }
                            }
                            for (int i = 0; i < anchorChildren.Count; i++)
                            {
                                ViewportLayout_CBP.Entities.Remove(anchorChildren[i]);
                            }
                            // The temporary list is replaced with the rotated and translated
                            // points for the pattern named in this record.
                            TempAnchorPointsList = RotateNTranslatePoints(ObjOutputValues.CBP_LayoutPatternType.EngName);

                            // The base plane toggles between XY and YX, so two consecutive
                            // rotation records bring it back to where it started. Globals is
                            // updated each time.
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

                            // If rotation yields no points, nothing is redrawn and the anchor
                            // entities removed above stay out of the viewport.
                            if (TempAnchorPointsList.Count > 0)
                            {
                                SetSlottedAnchorDataFor2D(GetAnchorCountFromPatternName(ObjOutputValues.CBP_LayoutPatternType.EngName));

                                if (BPMesh != null)
                                {
                                    GraphicalObjectRenderer(TempAnchorPointsList);
                                }
                            }
                            break;
                            #endregion Anchor properties
                            #region Edge Properties
                        // Positive infinity means there is no edge on this side. The distance
                        // becomes EdgeLevy and the left edge is marked inactive. Any finite value
                        // is used as it stands and activates the edge.
                        case "CXMinus":
                            if (ObjOutputValues.CBP_LayoutOutputValue == double.PositiveInfinity)
                            {
                                EdgeCxMinusValue = EdgeLevy;
                                IsActiveLeft = false;
                                IsEdgeCxMinusInfinity = true;
                            }
                            else
                            {
                                EdgeCxMinusValue = ObjOutputValues.CBP_LayoutOutputValue;
                                IsActiveLeft = true;
                                IsEdgeCxMinusInfinity = false;
                            }
                            // The infinity flag is mirrored into Globals so code outside this
                            // control can read it.
                            Globals.Default.IsEdgeCxMinusInfinity = IsEdgeCxMinusInfinity;
                            GraphicalObjectRenderer(TempAnchorPointsList);
                            break;

                        case "CXPlus":
                            // The plus-side edges set ExecAxisForceMoment, while the minus-side
                            // cases leave it unchanged.
                            ExecAxisForceMoment = true;
                            // Same infinity rule for the right edge: infinite means EdgeLevy and
                            // inactive.
                            if (ObjOutputValues.CBP_LayoutOutputValue == double.PositiveInfinity)
                            {
                                IsActiveRight = false;
                                EdgeCxPlusValue = EdgeLevy;
                                IsEdgeCxPlusInfinity = true;
                            }
                            else
                            {
                                EdgeCxPlusValue = ObjOutputValues.CBP_LayoutOutputValue;
                                IsActiveRight = true;
                                IsEdgeCxPlusInfinity = false;
                            }
                            Globals.Default.IsEdgeCxPlusInfinity = IsEdgeCxPlusInfinity;
                            GraphicalObjectRenderer(TempAnchorPointsList);
                            break;

                        // CY minus controls the back edge, using the same infinity handling.
                        case "CYMinus":
                            if (ObjOutputValues.CBP_LayoutOutputValue == double.PositiveInfinity)
                            {
                                EdgeCyMinusValue = EdgeLevy;
                                IsActiveBack = false;
                                IsEdgeCyMinusInfinity = true;
                            }
                            else
                            {
                                EdgeCyMinusValue = ObjOutputValues.CBP_LayoutOutputValue;
                                IsActiveBack = true;
                                IsEdgeCyMinusInfinity = false;
                            }
                            Globals.Default.IsEdgeCyMinusInfinity = IsEdgeCyMinusInfinity;
                            GraphicalObjectRenderer(TempAnchorPointsList);
                            break;

                        case "CYPlus":
                            ExecAxisForceMoment = true;
                            // CY plus controls the front edge, using the same infinity handling.
                            if (ObjOutputValues.CBP_LayoutOutputValue == double.PositiveInfinity)
                            {
                                EdgeCyPlusValue = EdgeLevy;
                                IsActiveFront = false;
                                IsEdgeCyPlusInfinity = true;
                            }
                            else
                            {
                                EdgeCyPlusValue = ObjOutputValues.CBP_LayoutOutputValue;
                                IsActiveFront = true;
                                IsEdgeCyPlusInfinity = false;
                            }
                            Globals.Default.IsEdgeCyPlusInfinity = IsEdgeCyPlusInfinity;
                            GraphicalObjectRenderer(TempAnchorPointsList);
                            break;

                        case "StandOffDistance":
                            // This case assigns the field directly, while the base plate section
                            // goes through SetStandOffDistance.
                            StandOffDistance = ObjOutputValues.CBP_LayoutOutputValue;
                            GraphicalObjectRenderer(TempAnchorPointsList);
                            break;
                            #endregion Edge properties
                    };
                    #endregion CBP_LayoutOutputName

                    #region Validations geometry changes

                    // Geometry and FEA checks are skipped while the main unit has just been
                    // switched. FEA checks also need the FEAEnabled setting to be exactly the
                    // string "true", so a missing key or any other casing skips them.
                    if (Globals.Default.MainUnitSwitched == false)
                    {
                        Validate(Shared.Constants.Const_ValidateAnchorToProfile);
                        Validate(Shared.Constants.Const_ValidateProfileToPlate);
                        Validate(Shared.Constants.Const_ValidatePlateToBM);
                        if (ConfigurationManager.AppSettings["FEAEnabled"] == "true")
                        {
                            Validate(Shared.Constants.Const_YieldStrength);
                            Validate(Shared.Constants.Const_ElasticModulus);
                            Validate(Shared.Constants.Const_PoissonsRatio);
                            Validate(Shared.Constants.Const_SafetyFactor);
                            Validate(Shared.Constants.Const_ValidateBPMinAngle);
                        }
                    }
                    // These checks run on every record that gets this far, whichever section
                    // reacted and even after a unit switch.
                    Validate(Shared.Constants.Const_ShortTerm);
                    Validate(Shared.Constants.Const_longTerm);
                    Validate(Shared.Constants.Const_Strength);
                    Validate(Shared.Constants.Const_BasePlateThickness);
                    Validate(Shared.Constants.Const_BasePlateStrength);
                    Validate(Shared.Constants.Const_EdgeCXMinus);
                    Validate(Shared.Constants.Const_GroutStrength);
                    Validate(Shared.Constants.Const_Rotation);
                    Validate(Shared.Constants.Const_MomentXAxis);
                    Validate(Shared.Constants.Const_MomentYAxis);
                    Validate(Shared.Constants.Const_MomentZAxis);
                    Validate(Shared.Constants.Const_LoadReversalX);
                    Validate(Shared.Constants.Const_LoadReversalY);
                    Validate(Shared.Constants.Const_SustainedLoadN);
                    Validate(Shared.Constants.Const_CoverEdge);
                    Validate(Shared.Constants.Const_CoverBase);
                    Validate(Shared.Constants.Const_ValidateStandoffCondition);
                    // Runs after every validation, so any view change the checks make is then
                    // reset.
                    ResetTransparentView();
                    #endregion Validations geometry changes

                    // The view cube is made visible at the end of each processed record. If an
                    // exception is thrown first, this line is skipped.
                    ViewportLayout_CBP.ActiveViewport.ViewCubeIcon.Visible = true;
                }
            }
            catch (EyeshotException ex)
            {
                // Eyeshot errors are caught before the general handler and shown with a fixed
                // localized loading-error message, not the exception text.
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function On_CBP_LayoutOutValues(): ", ex);
                WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            catch (Exception ex)
            {
                // Any other error is logged and its own message is shown to the user.
                applicationLogger.ErrorAsync("CBP - Error in function On_CBP_LayoutOutValues(): ", ex);
                WPFMessageBox.Show(LocalizedText.ZalleVo, ex.Message, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }
    }
}
