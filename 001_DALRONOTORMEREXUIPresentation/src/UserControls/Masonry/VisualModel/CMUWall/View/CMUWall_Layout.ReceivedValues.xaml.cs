/*
 * Keeps the CMU wall 3D layout in step with outside changes, and acts only while the CMU wall
 * design preset is selected. OnVauesReceived runs the model rebuild on the UI dispatcher, and
 * after a full rebuild it queues a zoom-fit. InitilizeMasonry3DModel passes every stored anchor,
 * plate and custom plate point, and the anchor spacings, through uc.Conversion3D. It writes the
 * results back into the same lists and into the global plate-and-anchor data, rebuilds the scene
 * and puts back the converted camera. OnReceiveCMUWall2DLayoutData applies edits from the 2D plate
 * or anchor editor, marks the layout custom and records whether the earlier named shape or pattern
 * still fits. Errors are logged and never rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using devDept;
using devDept.Eyeshot;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using static BusinessObjects.QuantityAttribute;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using Point3D = devDept.Geometry.Point3D;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    /// <summary>
    /// Interaction logic for CMUWall_Layout.xaml
    /// </summary>
    public partial class CMUWall_Layout : UserControl
    {
        /// <summary>
        /// Entry point for a changed masonry property. MasonryProperties.All causes a full
        /// first-use build, and any other value a partial update for that property only.
        /// </summary>
        public void OnVauesReceived(MasonryProperties prop)
        {
            try
            {
                // When another design preset is active the whole call does nothing, so no geometry
                // is touched.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.CMUWall)
                {
                    // Invoke is synchronous, so the caller waits until the rebuild has finished on
                    // the UI thread, which owns the viewport. The zoom-fit below therefore never
                    // sees a half-built model.
                    Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(delegate ()
                    {
                        if (prop == MasonryProperties.All)
                        {
                            Initialize3DObjectForFirstUse();
                        }
                        else
                        {
                            Initialize3DObjectForSubSequentUse(prop);
                        }
                    }));
                    // Only a full rebuild schedules a zoom-fit. BeginInvoke at Loaded priority
                    // returns at once, and the fit runs after queued work of higher priority, such
                    // as Normal and Render.
                    if (prop == MasonryProperties.All)
                    {
                        Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded, new Action(delegate ()
                        {
                            LayoutZoomFit(15);
                        }));
                    }
                }
            }
            catch (EyeshotException eyeEx)
            {
                // Eyeshot failures are logged with their own prefix, separate from other
                // exceptions. Neither kind reaches the caller.
                applicationLogger.ErrorAsync("Eyeshot : CMUWall - " + "Error in function OnVauesReceived(): ", eyeEx);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - " + "Error in function OnVauesReceived(): ", ex);
            }
        }

        private void InitilizeMasonry3DModel(bool UnitSwitch)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.CMUWall)
                {
                    #region "Assigning Values"
                    // Target and location are copied into new points, so the values from before
                    // the rebuild survive whatever the rebuild does to the camera.
                    Camera camera = ViewportLayout_CMUWall.ActiveViewport.Camera;
                    Point3D prvTargetPt = new Point3D(camera.Target.X, camera.Target.Y, camera.Target.Z);
                    Point3D prvLocPt = new Point3D(camera.Location.X, camera.Location.Y, camera.Location.Z);
                    List<Point3D> NewBPPointsList;
                    List<Point3D> NewfaceCustomPpoints;
                    List<Point3D> NewCustomBPPoints;
                    double NewAnchorXSpacing, NewAnchorYSpacing;

                    // Rendering is suppressed while the lists are changed in bulk. The flag is
                    // cleared again before the rebuild and in both catch blocks, so an exception
                    // cannot leave it set.
                    _isSuppressRendering = true;
                    ViewportLayout_CMUWall.ActiveViewport.Labels.Clear();

                    // anchorCoordinates is reused as a scratch buffer for the converted anchors.
                    // Null entries are skipped, so the list can come out shorter than its source.
                    anchorCoordinates.Clear();
                    foreach (Point3D ppts in TempAnchorPointsList)
                    {
                        if (ppts != null)
                        {
                            double updatedAnchorPointsX = Convert.ToDouble(uc.Conversion3D(ppts.X.ToString(), QuantityType.Length));
                            double updatedAnchorPointsY = Convert.ToDouble(uc.Conversion3D(ppts.Y.ToString(), QuantityType.Length));
                            double updatedAnchorPointsZ = Convert.ToDouble(uc.Conversion3D(ppts.Z.ToString(), QuantityType.Length));
                            anchorCoordinates.Add(new AnchorPoint(updatedAnchorPointsX, updatedAnchorPointsY, updatedAnchorPointsZ, false, false));
                        }
                    }
                    // The list's contents are replaced, not the list itself, so any other holder
                    // of a reference to this list sees the converted anchors.
                    TempAnchorPointsList.Clear();
                    TempAnchorPointsList.AddRange(anchorCoordinates);

                    // If PlateAndAnchorData is null, the null-conditional skips both the clear and
                    // the add, and the global anchor list is left untouched.
                    Globals.Default.PlateAndAnchorData?.holeData.listAnchorPoints.Clear();
                    Globals.Default.PlateAndAnchorData?.holeData.listAnchorPoints.AddRange(TempAnchorPointsList);

                    // Base plate vertices get the same per-coordinate conversion, and null points
                    // are dropped.
                    NewBPPointsList = new List<Point3D>();
                    foreach (Point3D ppts in BPPointsList)
                    {
                        if (ppts != null)
                        {
                            double updatedBPPointsX = Convert.ToDouble(uc.Conversion3D(ppts.X.ToString(), QuantityType.Length));
                            double updatedBPPointsY = Convert.ToDouble(uc.Conversion3D(ppts.Y.ToString(), QuantityType.Length));
                            double updatedBPPointsZ = Convert.ToDouble(uc.Conversion3D(ppts.Z.ToString(), QuantityType.Length));
                            NewBPPointsList.Add(new Point3D(updatedBPPointsX, updatedBPPointsY, updatedBPPointsZ));
                        }
                    }
                    BPPointsList.Clear();
                    BPPointsList.AddRange(NewBPPointsList);

                    // When custom plate points exist, they are converted too and then replace
                    // BPPointsList. The custom outline therefore wins over the standard one in the
                    // global plate data below.
                    if (CustomBPPoints != null && CustomBPPoints.Count > 0)
                    {
                        NewCustomBPPoints = new List<Point3D>();
                        foreach (Point3D ppts in CustomBPPoints)
                        {
                            if (ppts != null)
                            {
                                double updatedCustomBPPointsX = Convert.ToDouble(uc.Conversion3D(ppts.X.ToString(), QuantityType.Length));
                                double updatedCustomBPPointsY = Convert.ToDouble(uc.Conversion3D(ppts.Y.ToString(), QuantityType.Length));
                                double updatedCustomBPPointsZ = Convert.ToDouble(uc.Conversion3D(ppts.Z.ToString(), QuantityType.Length));
                                NewCustomBPPoints.Add(new Point3D(updatedCustomBPPointsX, updatedCustomBPPointsY, updatedCustomBPPointsZ));
                            }
                        }
                        CustomBPPoints.Clear();
                        CustomBPPoints.AddRange(NewCustomBPPoints);

                        BPPointsList.Clear();
                        BPPointsList.AddRange(CustomBPPoints);

                    }

                    // The array only groups the three list references so that one loop converts
                    // each of them in place. A null or empty list is skipped.
                    foreach (List<Point3D> lstCustomBPPoints in new List<Point3D>[] { _faceCustomBPPoints, _topCustomBPPoints, _endCustomBPPoints })
                    {
                        if (lstCustomBPPoints != null && lstCustomBPPoints.Count > 0)
                        {
                            NewfaceCustomPpoints = new List<Point3D>();
                            foreach (Point3D ppts in lstCustomBPPoints)
                            {
                                if (ppts != null)
                                {
                                    double updatedPointsX = Convert.ToDouble(uc.Conversion3D(ppts.X.ToString(), QuantityType.Length));
                                    double updatedPointsY = Convert.ToDouble(uc.Conversion3D(ppts.Y.ToString(), QuantityType.Length));
                                    double updatedPointsZ = Convert.ToDouble(uc.Conversion3D(ppts.Z.ToString(), QuantityType.Length));
                                    NewfaceCustomPpoints.Add(new Point3D(updatedPointsX, updatedPointsY, updatedPointsZ));
                                }
                            }
                            lstCustomBPPoints.Clear();
                            lstCustomBPPoints.AddRange(NewfaceCustomPpoints);
                        }
                    }

                    // This copy happens after the custom override, so the global plate coordinates
                    // match whichever outline BPPointsList now holds.
                    Globals.Default.PlateAndAnchorData?.plateData.listPlateCoordiantes.Clear();
                    Globals.Default.PlateAndAnchorData?.plateData.listPlateCoordiantes.AddRange(BPPointsList);

                    #region Set New XSpacing & YSpacing
                    // Spacings are converted like the coordinates and also pushed into the
                    // business object, so the control and the business object hold the same units.
                    NewAnchorXSpacing = Convert.ToDouble(uc.Conversion3D(AnchorXSpacing.ToString(), QuantityType.Length));
                    NewAnchorYSpacing = Convert.ToDouble(uc.Conversion3D(AnchorYSpacing.ToString(), QuantityType.Length));
                    AnchorXSpacing = NewAnchorXSpacing;
                    AnchorYSpacing = NewAnchorYSpacing;
                    
                    MasonryCMUWall.Instance._CMUWallBusinessObject.AnchorXSpacing = AnchorXSpacing;
                    MasonryCMUWall.Instance._CMUWallBusinessObject.AnchorYSpacing = AnchorYSpacing;
                    #endregion
                    #endregion

                    // Rendering is turned back on before the grid, the model and the axes are
                    // rebuilt from the converted data.
                    _isSuppressRendering = false;
                    ConfigureMasonryFixedGrid();
                    Initialize3DObjectForFirstUse();

                    DrawAxisEntities();
                  
                    // The camera is set after the rebuild calls, so it is the last camera change
                    // made here. Its points are scaled like the geometry. For instance, if the
                    // conversion multiplied by 25.4, a target X of 10 would become 254 and stay on
                    // the same part of the model.
                    camera.Target = new Point3D(System.Convert.ToDouble(uc.Conversion3D(prvTargetPt.X.ToString(), QuantityType.Length)),
                        System.Convert.ToDouble(uc.Conversion3D(prvTargetPt.Y.ToString(), QuantityType.Length)),
                        System.Convert.ToDouble(uc.Conversion3D(prvTargetPt.Z.ToString(), QuantityType.Length)));

                    camera.Location = new Point3D(System.Convert.ToDouble(uc.Conversion3D(prvLocPt.X.ToString(), QuantityType.Length)),
                        System.Convert.ToDouble(uc.Conversion3D(prvLocPt.Y.ToString(), QuantityType.Length)),
                        System.Convert.ToDouble(uc.Conversion3D(prvLocPt.Z.ToString(), QuantityType.Length)));
                    // Asks the viewport to redraw with the restored camera.
                    ViewportLayout_CMUWall.Invalidate();
                }
            }
            catch (EyeshotException eyeEx)
            {
                // The suppression flag is cleared on failure, so rendering is not left disabled.
                _isSuppressRendering = false;
                applicationLogger.ErrorAsync("Eyeshot : CMUWall - " + "Error in function Initilize3DModel(): ", eyeEx);
            }
            catch (Exception ex)
            {
                _isSuppressRendering = false;
                applicationLogger.ErrorAsync("CMUWall - " + "Error in function Initilize3DModel(): ", ex);
            }
        }

        /// <summary>
        /// Applies the result of a 2D editing session. Plate and Anchor each have their own branch.
        /// For any other module value, only the popups are closed and the view is zoom-fitted.
        /// </summary>
        private void OnReceiveCMUWall2DLayoutData(eActive2DModule EActive2DModule)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.CMUWall)
                {
                    try
                    {
                        applicationLogger.DebugAsync("OnReceiveCMUWall2DLayoutData(): Start");

                        // Open popups and any selected dimension are cleared first, so no UI stays
                        // attached to the geometry from before the edit.
                        if (HidePopup != null && HidePopup.IsOpen)
                        {
                            HidePopup.IsOpen = false;
                        }

                        if (SelectedDim != null && SelectedDim.Selected)
                        {
                            SelectedDim.Selected = false;
                        }

                        if (DimPopup != null && DimPopup.IsOpen)
                        {
                            DimPopup.IsOpen = false;
                        }

                        // Plate edit: the plate is marked custom and not circular. The anchor
                        // centre of gravity moves by the plate centroid; for example, centroid
                        // (2,1) and centre of gravity (5,3) give (3,2). The plate points are then
                        // recalibrated with the same offset.
                        if (EActive2DModule == eActive2DModule.Plate)
                        {
                            IsCustomBP = true;
                            IsCustomStandardBP = true;
                            Globals.Default.IsEditedPlateAndAnchor = true;
                            Point3D ptOffset = this.ptPlateCentroid;
                            Globals.Default.PlateAndAnchorData.holeData.ptAnchorCG.X = Globals.Default.PlateAndAnchorData.holeData.ptAnchorCG.X - ptOffset.X;
                            Globals.Default.PlateAndAnchorData.holeData.ptAnchorCG.Y = Globals.Default.PlateAndAnchorData.holeData.ptAnchorCG.Y - ptOffset.Y;

                            CustomBPPoints.Clear();
                            // ToList hands ReCalibrateBPPoints a copy, so BPPointsList is not
                            // affected by what it does to its input.
                            CustomBPPoints.AddRange(ReCalibrateBPPoints(BPPointsList.ToList(), ptOffset));

                            IsCircularBP = false;
                            IsCircularCustomStandardBP = false;

                            // The first point is appended again to close the outline. Four corners
                            // become five points, which is why the rectangle check below tests for
                            // 5.
                            if (CustomBPPoints.Count > 0)
                            {
                                CustomBPPoints.Add(CustomBPPoints.FirstOrDefault());
                            }

                            if (CustomBPPoints.Count > 0)
                            {
                                ExecAxisForceMoment = true;
                                // The shape name is read before
                                // TriggerValueChangeFromGeometryToControls switches the controls
                                // to the custom plate, so it still holds the shape chosen before
                                // the edit.
                                string selectedLayout = MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedPlateShape.EngName.ToLower().Trim();
                                TriggerValueChangeFromGeometryToControls(Constants.Const_CustomPlate, true);
                                if (selectedLayout == "rectangle")
                                {
                                    // Only a rectangle is tracked. Five points (four corners plus
                                    // the closing point) keep "Rectangle" as the original shape,
                                    // and any other count records "None".
                                    MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedPlateShape.OriginalPlateShape = CustomBPPoints.Count == 5 ? "Rectangle" : "None";
                                }
                            }
                            else
                            {
                                // An empty outline switches the controls to the no-plate shape and
                                // clears the original shape.
                                ExecAxisForceMoment = true;
                                TriggerValueChangeFromGeometryToControls(Constants.Const_noneplateShape, true);
                                MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedPlateShape.OriginalPlateShape = "None";
                            }
                            // Global state is refreshed after the plate flags and points are
                            // final.
                            AssignValuesToGlobalVariables();
                        }
                        else if (EActive2DModule == eActive2DModule.Anchor)
                        {
                            // Anchor edit: the layout is marked custom and not custom-standard,
                            // and both flags are mirrored into the business object when its
                            // plate-and-anchor data exists.
                            this.IsCustomStandardAnchorLayout = false;
                            if (MasonryCMUWall.Instance._CMUWallBusinessObject.PlateAndAnchorData != null)
                                MasonryCMUWall.Instance._CMUWallBusinessObject.PlateAndAnchorData.CustomStandardAnchorLayout = this.IsCustomStandardAnchorLayout;
                            this.IsCustomAnchorLayout = true;
                            MasonryCMUWall.Instance._CMUWallBusinessObject.IsCustomAnchor = IsCustomAnchorLayout;

                            SelectedAnchorPatternName = Constants.Const_Custom;
                            Globals.Default.IsEditedPlateAndAnchor = true;
                            this.IsEditedAnchorPattern = true;

                            // IsEditedAnchorPattern stays true only while the points are
                            // translated and parsed back from a copy of TempAnchorPointsList, and
                            // it is reset right after.
                            TranslatePoints(SelectedAnchorPatternName);
                            ParseAnchorPointsFrom2D(TempAnchorPointsList.ToList());

                            // The translate and parse pass runs a second time after SetDefaultEdge
                            // in three cases: fixture location is 2 or 3, the default edge matches
                            // neither X edge value, or it matches neither Y edge value.
                            if ((_valuesTo3D.SelectedFixtureLocation.Value == 2) || (_valuesTo3D.SelectedFixtureLocation.Value == 3) || ((((DefaultEdgeVal != EdgeCxMinusValue) && (DefaultEdgeVal != EdgeCxPlusValue)) || ((DefaultEdgeVal != EdgeCyMinusValue) && (DefaultEdgeVal != EdgeCyPlusValue)))))
                            {
                                this.SetDefaultEdge();
                                TranslatePoints(SelectedAnchorPatternName);
                                ParseAnchorPointsFrom2D(TempAnchorPointsList.ToList());
                            }
                            this.IsEditedAnchorPattern = false;
                            // The count is taken after parsing, so it reflects the anchors the
                            // editor actually produced.
                            int AnchorCount = TempAnchorPointsList.Count;
                            if (AnchorCount > 0)
                            {
                                ExecAxisForceMoment = true;
                                // The pattern name is read before the controls switch to the
                                // custom anchor layout, so it still names the pattern from before
                                // the edit. Names are compared in lower case but stored in their
                                // original casing.
                                string selectedLayout = MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.Name.ToLower().Trim();
                                TriggerValueChangeFromGeometryToControls(Constants.Const_CustomAnchor, true);
                                // A named pattern is kept as the original only if the anchor count
                                // still fits it. For example, "2 x 2 - s0" with 4 anchors keeps "2
                                // X 2 - S0", while 3 anchors gives "None". Names not listed leave
                                // the original pattern unchanged.
                                switch (selectedLayout)
                                {
                                    case "1 - s0":
                                        MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.OriginalLayoutPattern = AnchorCount == 1 ? "1 - S0" : "None";
                                        break;
                                    case "2 - s0":
                                        MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.OriginalLayoutPattern = AnchorCount == 2 ? "2 - S0" : "None";
                                        break;
                                    case "2 - s1":
                                        MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.OriginalLayoutPattern = AnchorCount == 2 ? "2 - S1" : "None";
                                        break;
                                    case "2 x 2 - s0":
                                        MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.OriginalLayoutPattern = AnchorCount == 4 ? "2 X 2 - S0" : "None";
                                        break;
                                    case "2 x 2 - s2":
                                        MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.OriginalLayoutPattern = AnchorCount == 4 ? "2 X 2 - S2" : "None";
                                        break;
                                    case "2 x 1 - s0":
                                        MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.OriginalLayoutPattern = AnchorCount == 2 ? "2 X 1 - S0" : "None";
                                        break;
                                    case "2 x 1 - s1":
                                        MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.OriginalLayoutPattern = AnchorCount == 2 ? "2 X 1 - S1" : "None";
                                        break;
                                    case "custom":
                                        // When the layout is already custom, the stored original
                                        // pattern is checked instead. Repeated edits therefore
                                        // keep the original name for as long as the count still
                                        // fits.
                                        switch (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.OriginalLayoutPattern.ToLower().Trim())
                                        {
                                            case "1 - s0":
                                                MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.OriginalLayoutPattern = AnchorCount == 1 ? "1 - S0" : "None";
                                                break;
                                            case "2 - s0":
                                                MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.OriginalLayoutPattern = AnchorCount == 2 ? "2 - S0" : "None";
                                                break;
                                            case "2 - s1":
                                                MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.OriginalLayoutPattern = AnchorCount == 2 ? "2 - S1" : "None";
                                                break;
                                            case "2 x 2 - s0":
                                                MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.OriginalLayoutPattern = AnchorCount == 4 ? "2 X 2 - S0" : "None";
                                                break;
                                            case "2 x 2 - s2":
                                                MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.OriginalLayoutPattern = AnchorCount == 4 ? "2 X 2 - S2" : "None";
                                                break;
                                            case "2 x 1 - s0":
                                                MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.OriginalLayoutPattern = AnchorCount == 2 ? "2 X 1 - S0" : "None";
                                                break;
                                            case "2 x 1 - s1":
                                                MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.OriginalLayoutPattern = AnchorCount == 2 ? "2 X 1 - S1" : "None";
                                                break;
                                        }
                                        break;
                                }

                            }
                            // IsCustomAnchorLayout was set true above, so this test comes down to
                            // whether the plate is custom. A standard plate turns the eccentricity
                            // shift off, and a custom plate turns it on.
                            if (IsCustomAnchorLayout && !IsCustomBP)
                            {
                                this.IsEccentricityShiftNeeded = false;
                            }
                            else
                            {
                                this.IsEccentricityShiftNeeded = true;
                            }
                            // Global state is refreshed once the anchor flags, points and pattern
                            // name are settled.
                            AssignValuesToGlobalVariables();
                        }
                        // Every module value, including Plate and Anchor, ends with a zoom-fit.
                        LayoutZoomFit(15);
                        applicationLogger.DebugAsync("OnReceiveCMUWall2DLayoutData(): End");
                    }
                    catch (Exception ex)
                    {
                        applicationLogger.ErrorAsync("CMUWall - " + "Error in function OnReceiveCMUWall2DLayoutData(): ", ex);
                        // The inner catch also alerts the user. The outer catches only log, and
                        // they cover failures outside the inner try, such as the preset check.
                        WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
                    }
                }
            }
            catch (EyeshotException eyeEx)
            {
                // Eyeshot errors that escape the inner block are logged with their own prefix.
                applicationLogger.ErrorAsync("Eyeshot : CMUWall - " + "Error in function OnReceiveCMUWall2DLayoutData(): ", eyeEx);
            }
            catch (Exception ex)
            {
                // Any other failure outside the inner block is only logged.
                applicationLogger.ErrorAsync("CMUWall - " + "Error in function OnReceiveCMUWall2DLayoutData(): ", ex);
            }
        }
    }
}
