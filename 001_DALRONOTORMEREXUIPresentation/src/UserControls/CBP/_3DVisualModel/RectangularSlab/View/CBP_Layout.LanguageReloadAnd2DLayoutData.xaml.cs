/*
 * Rebuilds part of the viewport toolbar after a language change and applies plate or anchor edits
 * coming back from the 2D layout editor to this CBP control's 3D layout state. OnLanguageReload
 * replaces the last two toolbar buttons with freshly labelled ones, wires their click handlers and
 * enables or disables the stress button from seven heat-map flags. OnReceiveCBP2DLayoutData reads
 * the edited geometry from Globals.Default.PlateAndAnchorData, fills the custom plate outline or
 * anchor set, and records whether the edit still matches the originally selected shape or pattern.
 * Both branches of that handler call AssignValuesToGlobalVariables, and every call that reaches
 * the end of the try refits the view.
 */
using DevExpress.XtraCharts.Drawing;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.DataAccess.Helper;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.UserControls.Modeling.PIR_VisualModel.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using devDept.Graphics;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.ViewModel;
using System.Windows.Interactivity;
using Microsoft.Identity.Client;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    /// <summary>
    /// Interaction logic for CBP_Layout.xaml
    /// </summary>
    public partial class CBP_Layout : UserControl
    {
        #region Function Events

        /// <summary>
        /// Handler for a language-reload notification; only a true argument does any work, and a
        /// false one leaves the toolbar untouched. Errors are logged and never rethrown, so a
        /// failed reload leaves the toolbar as it was at the point of failure.
        /// </summary>
        public void OnLanguageReload(bool obj)
        {
            try
            {
                if (obj)
                {
                    // The toolbar rebuild applies only to the standard and customer-defined
                    // standard base plate presets, read from the business-object singleton rather
                    // than from Globals.
                    if (BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedDesignPreset == DesignPresets.CustomerDefinedStandardBasePlate
                    || BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedDesignPreset == DesignPresets.StandardBasePlate)
                    {
                        // A plain string comparison: a missing key yields null and any value other
                        // than the exact lowercase "true", such as "True", skips the rebuild.
                        if (System.Configuration.ConfigurationManager.AppSettings["FEAEnabled"] == "true")
                        {
                            PlateStressModel = LocalizedText.PlateStressModel;
                            // Index 11 is removed before index 10 so that index 10 still refers to
                            // the same button; the reverse order would shift the second button
                            // down and delete the wrong one.
                            ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons.Remove(ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[11]);
                            ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons.Remove(ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[10]);
                            // The two buttons are re-added in this order so they take positions 10
                            // and 11 again, which the handler wiring and the Enabled checks below
                            // rely on; the stress button gets the newly localized PlateStressModel
                            // tooltip.
                            ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons.Add(new ToolBarButton(heatmapActiveIcon, "StressAnalyzer", PlateStressModel, ToolBarButton.styleType.ToggleButton, true, true, heatmapActiveIcon, heatmapActiveIcon));
                            ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons.Add(new ToolBarButton(toggleIcon, "ToggleButton", "Toggle", ToolBarButton.styleType.ToggleButton, true));
                            // Handlers are attached to the new button objects, so the removed
                            // buttons' handlers do not carry over and must be wired here on every
                            // reload.
                            ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[10].Click += StressAnalyzerEventHandler;
                            ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[11].Click += ToggleClickEventHandler;
                            // Any one of the seven disabling conditions is enough to switch the
                            // stress button off; only when all seven are false is it enabled.
                            if (IsHeatMapButtonDisableBPMinAngle || IsHeatMapButtonDisableProfileOverLap || IsHeatMapButtonDisableProfileToPlate || IsHeatMapButtonDisablePlateToBM || IsHeatMapButtonDisableBasePlateThickness || IsHeatMapButtonDisableGS || IsHeatMapButtonDisableSD)
                            {
                                ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[10].Enabled = false;
                                // The FEA state is broadcast under the "OptimizedThickness" token
                                // so that listeners stay in step with the button's Enabled state.
                                Messenger.Default.Send(FEAStatus.disabled, "OptimizedThickness");
                            }
                            else
                            {
                                ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[10].Enabled = true;
                                Messenger.Default.Send(FEAStatus.enabled, "OptimizedThickness");
                            }
                        }
                    }
                }

            }
            catch (EyeshotException ex)
            {
                // Eyeshot exceptions are caught first so their log entry carries a distinguishing
                // prefix; every other exception falls through to the general catch below.
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function OnLanguageReload(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function OnLanguageReload(): ", ex);
            }
        }

        /// <summary>
        /// Applies the result of a 2D editing session to this control: eActive2DModule chooses
        /// between the base-plate path and the anchor path, and any other value only closes popups
        /// and refits the view. The handler is active only for the standard and customer-defined
        /// standard presets, which it checks through Globals.Default.
        /// </summary>
        private void OnReceiveCBP2DLayoutData(eActive2DModule EActive2DModule)
        {
            try
            {
                //If CBP Model belongs to CBP - Slab on Grade/CBP - Customer Defined Standard Base Plate/CBP - Standard Base Plate, then 
                //'CBP - Adjust to Anchor Pattern' and 'CBP - Adjust Base Plate to Machine' option similar to 'CBP - Predefined Layout' feature should be displayed
                if (Globals.Default.SelectedDesignPreset == DesignPresets.StandardBasePlate || Globals.Default.SelectedDesignPreset == DesignPresets.CustomerDefinedStandardBasePlate)
                {
                    // Failures inside the active-preset path are logged and also shown to the user
                    // in a message box, while failures outside it are only logged by the outer
                    // catches.
                    try
                    {
                        applicationLogger.DebugAsync("OnReceiveCBP2DLayoutData(): Start");

                        // clear the selections which are made incase of custom module 
                        // selected dimension to avoid exception if any clear them
                        if (HidePopup != null)
                            if (HidePopup.IsOpen)
                            {
                                // Each popup and the selected dimension are checked for null
                                // before being closed or cleared.
                                HidePopup.IsOpen = false;
                            }
                        if (SelectedDim != null && SelectedDim.Selected)
                        {
                            SelectedDim.Selected = false;
                        }


                        if (DimPopup != null)
                        {
                            if (DimPopup.IsOpen)
                            {
                                DimPopup.IsOpen = false;
                            }
                        }

                        // Base-plate path: marks the plate as a custom plate that is no longer the
                        // custom-standard one and records that plate or anchor data has been
                        // edited.
                        if (EActive2DModule == eActive2DModule.ModuleBasePlate)
                        {
                            IsCustomBP = true;
                            IsCustomStandardBP = false;
                            Globals.Default.IsEditedPlateAndAnchor = true;

                            // The plate centroid is the reference point. The anchor centroid is
                            // shifted in place by its X and Y, so it ends up relative to the plate
                            // centroid; for example, a plate CG at (200, 100) and an anchor CG at
                            // (250, 130) leave the anchor CG at (50, 30).
                            Point3D BPReference = Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG;
                            ((Point2D)Globals.Default.PlateAndAnchorData.holeData.ptAnchorCG).X -= ((Point2D)BPReference).X;
                            ((Point2D)Globals.Default.PlateAndAnchorData.holeData.ptAnchorCG).Y -= ((Point2D)BPReference).Y;

                            // The list is cleared before the new points are added, so points from
                            // a previous edit never remain mixed in with the current outline.
                            CustomBPPoints.Clear();
                            CustomBPPoints.AddRange(ReCalibrateBPPoints(Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes.ToList(), BPReference));

                            // Two points together with a non-zero radius is taken as a circular
                            // plate, and its size is stored as a diameter: a radius of 150 gives
                            // 300 for both the custom and the plain circular size.
                            if (CustomBPPoints.Count == 2 && Globals.Default.PlateAndAnchorData.Radius != 0)
                            {
                                IsCircularBP = true;
                                CustomCircularBPSize = Globals.Default.PlateAndAnchorData.Radius * 2;
                                CircularBPSize = Globals.Default.PlateAndAnchorData.Radius * 2;
                            }
                            else
                            {
                                IsCircularBP = false;
                                IsCircularCustomStandardBP = false;
                                // Polygon outlines are closed by repeating the first point at the
                                // end. Four rectangle corners become five points, which is why the
                                // shape checks below expect 5 for a rectangle, 4 for a triangle, 6
                                // for a pentagon, 7 for a hexagon and 9 for an octagon. An empty
                                // list is left empty.
                                if (CustomBPPoints.Count > 0)
                                {
                                    CustomBPPoints.Add(CustomBPPoints.FirstOrDefault());
                                }
                            }

                            // ExecAxisForceMoment is set in both branches before
                            // TriggerValueChangeFromGeometryToControls is called, either with the
                            // custom-plate constant or with the no-shape constant.
                            if (CustomBPPoints.Count > 0)
                            {
                                ExecAxisForceMoment = true;
                                // The shape name is read before the trigger call, so the switch
                                // sees the shape as it was selected before this edit, compared
                                // case-insensitively and without surrounding spaces.
                                string selectedBasePlateName = BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.EngName.ToLower().Trim();
                                TriggerValueChangeFromGeometryToControls(Constants.Const_CustomPlate, true);
                                // OriginalPlateShape keeps the named shape only if the closed
                                // point count still fits it; for example, a rectangle edited into
                                // five corners has six points and becomes "None". Names that match
                                // no case leave OriginalPlateShape unchanged.
                                switch (selectedBasePlateName)
                                {
                                    case "rectangle":
                                        BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.OriginalPlateShape = CustomBPPoints.Count == 5 ? "Rectangle" : "None";
                                        break;

                                    case "pentagon":
                                        BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.OriginalPlateShape = CustomBPPoints.Count == 6 ? "Pentagon" : "None";
                                        break;

                                    case "circle":
                                        BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.OriginalPlateShape = CustomBPPoints.Count == 2 ? "Circle" : "None";
                                        break;

                                    case "triangle":
                                        BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.OriginalPlateShape = CustomBPPoints.Count == 4 ? "Triangle" : "None";
                                        break;

                                    case "hexagon":
                                        BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.OriginalPlateShape = CustomBPPoints.Count == 7 ? "Hexagon" : "None";
                                        break;

                                    case "octagon":
                                        BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.OriginalPlateShape = CustomBPPoints.Count == 9 ? "Octagon" : "None";
                                        break;

                                    // When the plate is already custom, the stored
                                    // OriginalPlateShape is checked against the new point count
                                    // instead, so a shape that was custom-edited keeps its
                                    // original label only while its point count still fits.
                                    case "custom":

                                        // If OriginalPlateShape is "None" or any other unlisted
                                        // value, no inner case matches and it stays as it is.
                                        switch (BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.OriginalPlateShape.ToLower().Trim())
                                        {
                                            case "rectangle":
                                                BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.OriginalPlateShape = CustomBPPoints.Count == 5 ? "Rectangle" : "None";
                                                break;

                                            case "pentagon":
                                                BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.OriginalPlateShape = CustomBPPoints.Count == 6 ? "Pentagon" : "None";
                                                break;

                                            case "circle":
                                                BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.OriginalPlateShape = CustomBPPoints.Count == 2 ? "Circle" : "None";
                                                break;

                                            case "triangle":
                                                BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.OriginalPlateShape = CustomBPPoints.Count == 4 ? "Triangle" : "None";
                                                break;

                                            case "hexagon":
                                                BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.OriginalPlateShape = CustomBPPoints.Count == 7 ? "Hexagon" : "None";
                                                break;

                                            case "octagon":
                                                BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.OriginalPlateShape = CustomBPPoints.Count == 9 ? "Octagon" : "None";
                                                break;
                                        }
                                        break;
                                }
                            }
                            else
                            {
                                // An empty outline resets the control to the no-plate-shape state
                                // and clears the original shape label.
                                ExecAxisForceMoment = true;
                                TriggerValueChangeFromGeometryToControls(Constants.Const_noneplateShape, true);
                                BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.OriginalPlateShape = "None";
                            }
                            // Pushes the updated plate state out through
                            // AssignValuesToGlobalVariables once all the flags and labels above
                            // have been set.
                            AssignValuesToGlobalVariables();
                        }
                        else if (EActive2DModule == eActive2DModule.ModuleAnchor)
                        {
                            // Anchor path: switches the pattern selection to the custom layout and
                            // marks the plate and anchor data as edited before the new anchor
                            // points are parsed.
                            IsCustomStandardAnchorLayout = false;
                            IsCustomAnchorLayout = true;
                            SelectedAnchorPatternName = Constants.Const_Custom;
                            Globals.Default.IsEditedPlateAndAnchor = true;

                            // A copy of the edited anchor list from the 2D data is passed to
                            // ParseAnchorPointsFrom2D.
                            ParseAnchorPointsFrom2D(Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.ToList());

                            // The count comes from the global anchor list itself, not from the
                            // copy that was parsed. With zero anchors, neither the trigger call
                            // nor the pattern check below runs, so OriginalPatternType keeps its
                            // previous value.
                            int anchorsCount = Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Count;
                            if (anchorsCount > 0)
                            {
                                ExecAxisForceMoment = true;
                                // The pattern name is captured before the custom-anchor trigger
                                // call and matched in lowercase and trimmed, so "2 X 2 - S0" and
                                // "2 x 2 - s0" both hit the same case.
                                string selectedAnchorPatternName = BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.EngName.ToLower().Trim();
                                TriggerValueChangeFromGeometryToControls(Constants.Const_CustomAnchor, true);

                                // Each pattern keeps its label only if the anchor count equals the
                                // number its name implies: rows times columns for the rectangular
                                // ones (3 x 3 needs 9) and the leading figure for the circular
                                // ones (8 - R6 needs 8). Any other count sets "None", and names
                                // with no case leave the label unchanged.
                                switch (selectedAnchorPatternName)
                                {
                                    #region Rectangular

                                    // The stored label is written back in uppercase form, even
                                    // though the comparison here is against the lowercased name.
                                    case "1 x 1 - s0":
                                        BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.OriginalPatternType = anchorsCount == 1 ? "1 X 1 - S0" : "None";
                                        break;

                                    case "2 x 1 - s0":
                                        BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.OriginalPatternType = anchorsCount == 2 ? "2 X 1 - S0" : "None";
                                        break;

                                    case "2 x 1 - s1":
                                        BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.OriginalPatternType = anchorsCount == 2 ? "2 X 1 - S1" : "None";
                                        break;

                                    case "3 x 1 - s0":
                                        BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.OriginalPatternType = anchorsCount == 3 ? "3 X 1 - S0" : "None";
                                        break;

                                    case "3 x 1 - s1":
                                        BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.OriginalPatternType = anchorsCount == 3 ? "3 X 1 - S1" : "None";
                                        break;

                                    case "3 x 1 - s2":
                                        BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.OriginalPatternType = anchorsCount == 3 ? "3 X 1 - S2" : "None";
                                        break;

                                    case "4 x 1 - s0":
                                        BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.OriginalPatternType = anchorsCount == 4 ? "4 X 1 - S0" : "None";
                                        break;

                                    case "2 x 2 - s0":
                                        BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.OriginalPatternType = anchorsCount == 4 ? "2 X 2 - S0" : "None";
                                        break;

                                    case "2 x 2 - s2":
                                        BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.OriginalPatternType = anchorsCount == 4 ? "2 X 2 - S2" : "None";
                                        break;

                                    case "3 x 3 - s0":
                                        BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.OriginalPatternType = anchorsCount == 9 ? "3 X 3 - S0" : "None";
                                        break;

                                    case "3 x 3 - s3":
                                        BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.OriginalPatternType = anchorsCount == 9 ? "3 X 3 - S3" : "None";
                                        break;

                                    case "3 x 3 - s6":
                                        BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.OriginalPatternType = anchorsCount == 9 ? "3 X 3 - S6" : "None";
                                        break;

                                    case "4 x 4 - s0":
                                        BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.OriginalPatternType = anchorsCount == 16 ? "4 X 4 - S0" : "None";
                                        break;

                                    case "4 x 4 - s4":
                                        BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.OriginalPatternType = anchorsCount == 16 ? "4 X 4 - S4" : "None";
                                        break;

                                    case "4 x 4 - s8":
                                        BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.OriginalPatternType = anchorsCount == 16 ? "4 X 4 - S8" : "None";
                                        break;

                                    #endregion Rectangular

                                    #region Circular

                                    // Circular patterns check the leading count only, so "3 - R6"
                                    // keeps its label with three anchors whatever their positions
                                    // are.
                                    case "3 - r6":
                                        BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.OriginalPatternType = anchorsCount == 3 ? "3 - R6" : "None";
                                        break;

                                    case "6 - r6":
                                        BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.OriginalPatternType = anchorsCount == 6 ? "6 - R6" : "None";
                                        break;

                                    case "8 - r6":
                                        BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.OriginalPatternType = anchorsCount == 8 ? "8 - R6" : "None";
                                        break;

                                    case "12 - r12":
                                        BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.OriginalPatternType = anchorsCount == 12 ? "12 - R12" : "None";
                                        break;
                                    #endregion Circular

                                    // For an already custom layout, the previously stored
                                    // OriginalPatternType is checked against the new count with
                                    // the same table as above.
                                    case "custom":
                                        switch (BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.OriginalPatternType.ToLower().Trim())
                                        {
                                            #region Rectangular

                                            case "1 x 1 - s0":
                                                BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.OriginalPatternType = anchorsCount == 1 ? "1 X 1 - S0" : "None";
                                                break;

                                            case "2 x 1 - s0":
                                                BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.OriginalPatternType = anchorsCount == 2 ? "2 X 1 - S0" : "None";
                                                break;

                                            case "2 x 1 - s1":
                                                BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.OriginalPatternType = anchorsCount == 2 ? "2 X 1 - S1" : "None";
                                                break;

                                            case "3 x 1 - s0":
                                                BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.OriginalPatternType = anchorsCount == 3 ? "3 X 1 - S0" : "None";
                                                break;

                                            case "3 x 1 - s1":
                                                BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.OriginalPatternType = anchorsCount == 3 ? "3 X 1 - S1" : "None";
                                                break;

                                            case "3 x 1 - s2":
                                                BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.OriginalPatternType = anchorsCount == 3 ? "3 X 1 - S2" : "None";
                                                break;

                                            case "4 x 1 - s0":
                                                BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.OriginalPatternType = anchorsCount == 4 ? "4 X 1 - S0" : "None";
                                                break;

                                            case "2 x 2 - s0":
                                                BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.OriginalPatternType = anchorsCount == 4 ? "2 X 2 - S0" : "None";
                                                break;

                                            case "2 x 2 - s2":
                                                BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.OriginalPatternType = anchorsCount == 4 ? "2 X 2 - S2" : "None";
                                                break;

                                            case "3 x 3 - s0":
                                                BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.OriginalPatternType = anchorsCount == 9 ? "3 X 3 - S0" : "None";
                                                break;

                                            case "3 x 3 - s3":
                                                BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.OriginalPatternType = anchorsCount == 9 ? "3 X 3 - S3" : "None";
                                                break;

                                            case "3 x 3 - s6":
                                                BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.OriginalPatternType = anchorsCount == 9 ? "3 X 3 - S6" : "None";
                                                break;

                                            case "4 x 4 - s0":
                                                BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.OriginalPatternType = anchorsCount == 16 ? "4 X 4 - S0" : "None";
                                                break;

                                            case "4 x 4 - s4":
                                                BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.OriginalPatternType = anchorsCount == 16 ? "4 X 4 - S4" : "None";
                                                break;

                                            case "4 x 4 - s8":
                                                BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.OriginalPatternType = anchorsCount == 16 ? "4 X 4 - S8" : "None";
                                                break;

                                            #endregion Rectangular

                                            #region Circular

                                            case "3 - r6":
                                                BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.OriginalPatternType = anchorsCount == 3 ? "3 - R6" : "None";
                                                break;

                                            case "6 - r6":
                                                BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.OriginalPatternType = anchorsCount == 6 ? "6 - R6" : "None";
                                                break;

                                            case "8 - r6":
                                                BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.OriginalPatternType = anchorsCount == 8 ? "8 - R6" : "None";
                                                break;

                                            case "12 - r12":
                                                BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.OriginalPatternType = anchorsCount == 12 ? "12 - R12" : "None";
                                                break;
                                                #endregion Circular

                                        }
                                        break;
                                }
                            }

                            // IsCustomAnchorLayout is set true at the top of this branch, so the
                            // result here follows IsCustomBP: the eccentricity shift is switched
                            // off only when the anchors are custom and the plate has not been
                            // custom-edited.
                            if (IsCustomAnchorLayout && !IsCustomBP)
                            {
                                IsEccentricityShiftNeeded = false;
                            }
                            else
                            {
                                IsEccentricityShiftNeeded = true;
                            }

                            // Publishes the anchor state through AssignValuesToGlobalVariables
                            // after the eccentricity flag has been decided.
                            AssignValuesToGlobalVariables();
                        }

                        // Runs after either path, and also when the module matches neither, so the
                        // view is refitted after every 2D update for these presets.
                        LayoutZoomFit(15);
                        applicationLogger.DebugAsync("OnReceiveCBP2DLayoutData(): End");
                    }

                    catch (Exception exception)
                    {
                        applicationLogger.ErrorAsync("CBP - Error in function OnReceiveCBP2DLayoutData(): ", exception);
                        // The user sees a generic loading-error message box; the details go only
                        // to the log.
                        WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
                    }
                }
            }
            catch (EyeshotException ex)
            {
                // Catches errors raised outside the inner try, such as while the preset is being
                // read; these are logged without showing a message box.
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function OnReceiveCBP2DLayoutData(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function OnReceiveCBP2DLayoutData(): ", ex);
            }
        }

        #endregion
    }
}
