/*
 * Applies a value typed into the dimension popup's text box to whichever 3D element is selected,
 * then refreshes the model. OnDimensionValueEdit checks the text, then picks a branch from the
 * selected dimension, arrow text or label. It writes the parsed number into the control's spacing,
 * edge, thickness, plate or load fields, the shared MasonryCMUWall business object and Globals,
 * then sends it to the input controls through TriggerValueChangeFromGeometryToControls. Rendering
 * goes through Application.Current.Dispatcher.Invoke, while many control updates are queued with
 * Task.Factory.StartNew and can finish after the method returns. On every call that does not
 * throw, the show/hide helpers and validations run again afterwards, and the global flags raised
 * at entry are lowered at the end.
 */
#region CMUWall LayOut Code...

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    #endregion

    #region Inner Namespace References
    using DALRONO.TORMEREX.BusinessLogic;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
#endregion Inner Namespace References

    #region Partial Class
    using DALRONO.TORMEREX.Shared;
    using System.Windows.Media.Media3D;
    using System.Threading.Tasks;
    using System.Windows.Threading;
    using System;
    using DALRONO.TORMEREX.Logging;
    using System.Linq;
    using System.Windows.Controls.Primitives;
    using MasonryCMUWall = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall;
    #region partial class cmuwall.xaml
    public partial class CMUWall_Layout : UserControl
    {
        private void OnDimensionValueEdit()
        {
            // Used only in the entry performance log line; the end log takes a fresh DateTime.Now
            // and no duration is computed from this value.
            DateTime start = DateTime.Now;
            // Raised for the whole call and lowered again after the catch blocks, so code that
            // reads Globals.Default.Check3DHit while this method runs sees true.
            Globals.Default.Check3DHit = true;
            // Reset on every call; within this method only the anchor-to-anchor spacing branch
            // sets it back to true.
            IsAnchorSpacingChanged = false;
            // The timestamp uses a 12-hour clock with milliseconds and an AM/PM marker; DebugAsync
            // is not awaited, so logging does not hold up the edit.
            applicationLogger.DebugAsync("############ Performance - Entry to OnDimensionValueEdit: " + start.ToString("MM/dd/yyyy hh:mm:ss.fff tt") + " ############");
            try
            {
                // Set before any branch runs and cleared after the catch blocks, so it is true
                // only while this edit is being applied.
                Globals.Default.IsPlateShapeDimensionsChange = true;
                // Empty or whitespace text, or a lone '.' or ',' with no digits, cannot be parsed
                // as a number. The box is cleared and refocused, and the popup stays open because
                // DimPopup.IsOpen is only cleared at the end of the main else branch.
                if (string.IsNullOrWhiteSpace(DimValue.Text) || DimValue.Text == "." || DimValue.Text == ",")
                {
                    DimValue.Clear();
                    DimValue.Focus();
                }
                else if (DimValue.Text.Contains("-") && !IsMomentForceAxisValueChanged())
                {
                    // Text containing a minus sign anywhere is refused unless
                    // IsMomentForceAxisValueChanged() returns true; the text is kept and focus
                    // returned so the user can correct it.
                    DimValue.Focus();
                }
                else
                {
                    // Dimension branch, entered when either the dimension line or its text label
                    // is marked Selected; the name tests below accept a match on either object.
                    if ((SelectedDim != null && SelectedDim.Selected) || (SelectedTextLabel != null && SelectedTextLabel.Selected))
                    {
                        // Anchor-to-anchor spacing: the dimension's LineTypeName or the label's
                        // Uid contains EdgeXMinusAnchor2Anchor or EdgeYPlusAnchor2Anchor. Any edit
                        // here marks the layout as a custom standard layout and clears the free
                        // custom-anchor mode, on both the control and the business object.
                        if (SelectedDim != null && (SelectedDim.LineTypeName.Contains("EdgeXMinusAnchor2Anchor") || SelectedDim.LineTypeName.Contains("EdgeYPlusAnchor2Anchor")) || (SelectedTextLabel != null && (SelectedTextLabel.Uid.Contains("EdgeXMinusAnchor2Anchor") || SelectedTextLabel.Uid.Contains("EdgeYPlusAnchor2Anchor"))))
                        {
                            // This is the same object as the SelectedLayoutPattern that the switch
                            // further down reads, so the name saved here is what its 'custom' case
                            // later sees.
                            DALRONO.TORMEREX.BusinessLogic.Models.FixtureLocation selectedFixtureLocation = MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern;

                            if (selectedFixtureLocation != null)
                            {
                               
                                // Unless its Value is 9, the pattern's current Name is recorded as
                                // OriginalLayoutPattern before the spacing changes; with Value 9
                                // the earlier OriginalLayoutPattern is kept.
                                if ( selectedFixtureLocation.Value != 9)
                                {
                                    selectedFixtureLocation.OriginalLayoutPattern = selectedFixtureLocation.Name;
                                }
                             }

                            IsAnchorSpacingChanged = true;  // To seperate the MAnual Steps vs Script for Anchor Spacing
                            IsCustomStandardAnchorLayout = true;
                            // The flag is mirrored into PlateAndAnchorData so the business
                            // object's copy matches the control's property; the next pair does the
                            // same for IsCustomAnchor.
                            MasonryCMUWall.Instance._CMUWallBusinessObject.PlateAndAnchorData.CustomStandardAnchorLayout = IsCustomStandardAnchorLayout;
                            IsCustomAnchorLayout = false;
                            MasonryCMUWall.Instance._CMUWallBusinessObject.IsCustomAnchor = IsCustomAnchorLayout;

                            // Edit on an X-minus anchor-to-anchor dimension. At locations 2 and 3,
                            // a rotation of 90 or 270 selects the X spacing only when the pattern
                            // is neither Const_TwoMatrix nor Const_TwoSlotMatrix; at other
                            // locations rotation alone decides. Example: location 1, rotation 0,
                            // value 150 gives AnchorYSpacing = 150; at rotation 90 it gives
                            // AnchorXSpacing = 150.
                            if (SelectedDim != null && SelectedDim.LineTypeName.Contains("EdgeXMinusAnchor2Anchor") || SelectedTextLabel != null && SelectedTextLabel.Uid.Contains("EdgeXMinusAnchor2Anchor"))
                            {
                                // At these two locations the two-matrix patterns take the Y
                                // spacing for this dimension whatever the rotation, because they
                                // fail the first test and fall to the else.
                                if (_valuesTo3D.SelectedFixtureLocation.Value == 2 || _valuesTo3D.SelectedFixtureLocation.Value == 3)
                                {
                                    if (SelectedAnchorPatternName != Constants.Const_TwoMatrix && SelectedAnchorPatternName != Constants.Const_TwoSlotMatrix && (_valuesTo3D.AnchorRotation == 90 || _valuesTo3D.AnchorRotation == 270))
                                    {
                                          // Each spacing is written twice, to the control property
                                          // and to the business object, so both hold the same
                                          // number after the edit.
                                          AnchorXSpacing = Convert.ToDouble(DimValue.Text);
                                          MasonryCMUWall.Instance._CMUWallBusinessObject.AnchorXSpacing = Convert.ToDouble(DimValue.Text);
                                    }
                                    else
                                    {
                                         AnchorYSpacing = Convert.ToDouble(DimValue.Text); 
                                        MasonryCMUWall.Instance._CMUWallBusinessObject.AnchorYSpacing = Convert.ToDouble(DimValue.Text);
                                    }
                                }
                                else
                                {
                                    if (_valuesTo3D.AnchorRotation == 90 || _valuesTo3D.AnchorRotation == 270)
                                    {
                                     
                                            AnchorXSpacing = Convert.ToDouble(DimValue.Text);
                                            MasonryCMUWall.Instance._CMUWallBusinessObject.AnchorXSpacing = Convert.ToDouble(DimValue.Text);
                                    
                                    }
                                    else
                                    {
                                       
                                            AnchorYSpacing = Convert.ToDouble(DimValue.Text);
                                            MasonryCMUWall.Instance._CMUWallBusinessObject.AnchorYSpacing = Convert.ToDouble(DimValue.Text);
                                    }
                                }
                            }

                            
                            // Edit on a Y-plus anchor-to-anchor dimension, the mirror of the
                            // X-minus case with X and Y swapped in every branch. Example: location
                            // 1, rotation 90, value 200 gives AnchorYSpacing = 200; at rotation 0
                            // it gives AnchorXSpacing = 200. The two name checks are separate ifs,
                            // not an else chain.
                            if (SelectedDim != null && SelectedDim.LineTypeName.Contains("EdgeYPlusAnchor2Anchor") || SelectedTextLabel != null && SelectedTextLabel.Uid.Contains("EdgeYPlusAnchor2Anchor"))
                            {
                                if (_valuesTo3D.SelectedFixtureLocation.Value == 2 || _valuesTo3D.SelectedFixtureLocation.Value == 3)
                                {
                                    if (SelectedAnchorPatternName != Constants.Const_TwoMatrix && SelectedAnchorPatternName != Constants.Const_TwoSlotMatrix && (_valuesTo3D.AnchorRotation == 90 || _valuesTo3D.AnchorRotation == 270))
                                    {
                                            AnchorYSpacing = Convert.ToDouble(DimValue.Text);
                                            MasonryCMUWall.Instance._CMUWallBusinessObject.AnchorYSpacing = Convert.ToDouble(DimValue.Text);
                                        
                                    }
                                    else
                                    {
                                     
                                            AnchorXSpacing = Convert.ToDouble(DimValue.Text);
                                            MasonryCMUWall.Instance._CMUWallBusinessObject.AnchorXSpacing = Convert.ToDouble(DimValue.Text);
                                       
                                    }
                                }
                                else
                                {
                                    if (_valuesTo3D.AnchorRotation == 90 || _valuesTo3D.AnchorRotation == 270)
                                    {
                                        
                                            AnchorYSpacing = Convert.ToDouble(DimValue.Text);
                                            MasonryCMUWall.Instance._CMUWallBusinessObject.AnchorYSpacing = Convert.ToDouble(DimValue.Text);
                                        
                                    }
                                    else
                                    {
                                        
                                            AnchorXSpacing = Convert.ToDouble(DimValue.Text);
                                            MasonryCMUWall.Instance._CMUWallBusinessObject.AnchorXSpacing = Convert.ToDouble(DimValue.Text);
                                        
                                    }
                                }
                            }
                            // The copy into CustomAnchorPointsList and the min/max search come
                            // after TranslatePoints has run with the new spacing, so they see
                            // whatever that call left in TempAnchorPointsList.
                            TranslatePoints(SelectedAnchorPatternName);
                            CustomAnchorPointsList.Clear();
                            CustomAnchorPointsList.AddRange(TempAnchorPointsList);
                            
                            FindAnchorMinMaxPoints();

                            var count = TempAnchorPointsList.Count;
                            // With no anchor points the original-pattern bookkeeping is skipped,
                            // and OriginalLayoutPattern keeps whatever was set above.
                            if (count > 0)
                            {
                                // Matches the layout name lower-cased and trimmed. A standard
                                // pattern keeps its upper-case name as OriginalLayoutPattern only
                                // while the point count still equals that pattern's count (1, 2 or
                                // 4); otherwise it becomes "None". Example: "2 x 2 - s0" with 4
                                // points stays "2 X 2 - S0", and with 3 points it becomes "None".
                                // Names not listed leave OriginalLayoutPattern unchanged.
                                switch (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.Name.ToLower().Trim())
                                {
                                    case "1 - s0":
                                        MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.OriginalLayoutPattern = (count == 1 ? "1 - S0" : "None");
                                        break;

                                    case "2 - s0":
                                        MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.OriginalLayoutPattern = (count == 2 ? "2 - S0" : "None");
                                        break;

                                    case "2 - s1":
                                        MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.OriginalLayoutPattern = (count == 2 ? "2 - S1" : "None");
                                        break;

                                    case "2 x 2 - s0":
                                        MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.OriginalLayoutPattern = (count == 4 ? "2 X 2 - S0" : "None");
                                        break;

                                    case "2 x 2 - s2":
                                        MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.OriginalLayoutPattern = (count == 4 ? "2 X 2 - S2" : "None");
                                        break;

                                    case "2 x 1 - s0":
                                        MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.OriginalLayoutPattern = (count == 2 ? "2 X 1 - S0" : "None");
                                        break;

                                    case "2 x 1 - s1":
                                        MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.OriginalLayoutPattern = (count == 2 ? "2 X 1 - S1" : "None");
                                        break;

                                    // For a 'custom' layout the same count test is applied to the
                                    // recorded OriginalLayoutPattern instead of the name, so the
                                    // layout stays linked to a standard pattern only while the
                                    // count matches.
                                    case "custom":
                                        switch (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.OriginalLayoutPattern.ToLower().Trim())
                                        {
                                            case "1 - s0":
                                                MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.OriginalLayoutPattern = (count == 1 ? "1 - S0" : "None");
                                                break;

                                            case "2 - s0":
                                                MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.OriginalLayoutPattern = (count == 2 ? "2 - S0" : "None");
                                                break;

                                            case "2 - s1":
                                                MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.OriginalLayoutPattern = (count == 2 ? "2 - S1" : "None");
                                                break;

                                            case "2 x 2 - s0":
                                                MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.OriginalLayoutPattern = (count == 4 ? "2 X 2 - S0" : "None");
                                                break;

                                            case "2 x 2 - s2":
                                                MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.OriginalLayoutPattern = (count == 4 ? "2 X 2 - S2" : "None");
                                                break;

                                            case "2 x 1 - s0":
                                                MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.OriginalLayoutPattern = (count == 2 ? "2 X 1 - S0" : "None");
                                                break;

                                            case "2 x 1 - s1":
                                                MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.OriginalLayoutPattern = (count == 2 ? "2 X 1 - S1" : "None");
                                                break;
                                        }
                                        break;
                                }
                            }
                            // At location value 2 the anchor-spacing dimension takes the Y
                            // spacing; every other location takes the X spacing.
                            AnchorSpacingDimValue = _valuesTo3D.SelectedFixtureLocation.Value == 2 ? Convert.ToDouble(AnchorYSpacing) : Convert.ToDouble(AnchorXSpacing);

                            // SetDefaultEdge runs after the spacing and anchor points are settled
                            // and before the redraw.
                            SetDefaultEdge();
                            // Set to true at the start of this branch, and read again here after
                            // the calls made in between.
                            if (IsCustomStandardAnchorLayout)
                            {
                                // Dispatcher.Invoke is synchronous, so the redraw finishes on the
                                // UI thread before the background task below is queued.
                                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                                {
                                    // _suppressCyMinusAutoPush is true only while this render
                                    // runs. The finally block lowers it even when
                                    // GraphicalObjectRenderer throws, so a failed render cannot
                                    // leave it set.
                                    _suppressCyMinusAutoPush = true;
                                    try
                                    {
                                        GraphicalObjectRenderer(TempAnchorPointsList);
                                    }
                                    finally
                                    {
                                        _suppressCyMinusAutoPush = false;
                                    }
                                    ResetTransparentView();
                                }));

                              // Sends the custom-anchor state to the input controls on a
                              // thread-pool task. Nothing awaits it, so exceptions are caught and
                              // logged inside the task, and the rest of this method, including the
                              // validations at the end, may run before or after it.
                              Task.Factory.StartNew(() =>
                                {
                                    try
                                    {
                                        var fixturelocation = MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.Name;

                                        TriggerValueChangeFromGeometryToControls(Constants.Const_CustomAnchor, false);
                                    }
                                    catch (Exception ex)
                                    {
                                        applicationLogger.ErrorAsync("Error in CMUWall - OnDimensionValueEdit() - TriggerValueChangeFromGeometryToControls - EdgeXMinusAnchor2Anchor/EdgeYPlusAnchor2Anchor : ", ex);
                                    }
                                });
                            }
                        }
                        else
                        {
                            // Every other dimension: the name comes from SelectedDim when one
                            // exists, otherwise from the label's Uid, and is compared with the
                            // base plate, base material, plate thickness and edge-distance names
                            // in turn.
                            string geometryNameAsUID = SelectedDim != null ? SelectedDim.LineTypeName : SelectedTextLabel.Uid;
                            // Base plate width and height dimensions: entering 0 removes the
                            // plate, and any other value resizes it.
                            if (geometryNameAsUID == "BasePlateHorizontalDim" ||
                                geometryNameAsUID == "BasePlateVerticalDim" ||
                                geometryNameAsUID == "BPDim")
                            {
                                IsCircularCustomStandardBP = false;
                                ExecAxisForceMoment = true;
                                // Zero means no base plate. Every plate-shape flag is cleared and
                                // the outline emptied, and NoBP is later copied into
                                // Globals.Default.NoBP after the catch blocks.
                                if (Convert.ToDouble(DimValue.Text) == 0)
                                {
                                    NoBP = true;
                                    IsCustomBP = false;
                                    IsCircularBP = false;
                                    IsCustomStandardBP = false;
                                    IsCircularCustomStandardBP = false;
                                    BPPointsList.Clear();
                                    Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                                    {
                                        GraphicalObjectRenderer(TempAnchorPointsList);
                                        ResetTransparentView();
                                    }));

                                    // After the plate is removed, the two edge distances across
                                    // the block are centred. At location 2 both Y edges, and at
                                    // location 3 both X edges, are set to BlockW / 2; for example,
                                    // BlockW = 8 gives 4 on each side. Other locations keep their
                                    // edges. The plate shape is then reported as none, and the
                                    // original shape is recorded as "Rectangle".
                                    Task.Factory.StartNew(() =>
                                    {
                                        try
                                        {
                                            if (_valuesTo3D.SelectedFixtureLocation.Value == 2)
                                            {
                                                EdgeCyPlusValue = EdgeCyMinusValue = BlockW / (double)2.0;
                                            }
                                            else if (_valuesTo3D.SelectedFixtureLocation.Value == 3)
                                            {
                                                EdgeCxPlusValue = EdgeCxMinusValue = BlockW / (double)2.0;
                                            }

                                            TriggerValueChangeFromGeometryToControls(Constants.Const_noneplateShape, false);
                                            MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedPlateShape.OriginalPlateShape = "Rectangle";
                                        }
                                        catch (Exception ex)
                                        {
                                            applicationLogger.ErrorAsync("Error in CMUWall - OnDimensionValueEdit() - TriggerValueChangeFromGeometryToControls - BasePlateHorizontalDim/BasePlateVerticalDim  : ", ex);
                                        }
                                    });
                                }
                                else
                                {
                                    // The outline is reshaped only when anchor points exist; with
                                    // none, BPPointsList is left as it was, but the plate
                                    // coordinate lists below are still rewritten from it.
                                    if (TempAnchorPointsList.Count > 0)
                                    {
                                        IsCustomStandardBP = true;
                                        IsCustomBP = true;
                                        // Hands BPPointsList, the selected dimension and the
                                        // entered size to AddRemoveSpacingFromSelectedDim; the
                                        // outline read afterwards is whatever that call leaves in
                                        // the list.
                                        AddRemoveSpacingFromSelectedDim(BPPointsList, SelectedDim, Convert.ToDouble(DimValue.Text), 1);

                                        // Closes the outline: when the first and last entries
                                        // compare unequal with !=, the last point's X, Y and Z are
                                        // copied from the first, so the polygon ends where it
                                        // starts. With an empty list both are null, the comparison
                                        // is false and nothing is touched.
                                        if (BPPointsList.FirstOrDefault() != BPPointsList.LastOrDefault())
                                        {
                                            BPPointsList.LastOrDefault().X = BPPointsList.FirstOrDefault().X;
                                            BPPointsList.LastOrDefault().Y = BPPointsList.FirstOrDefault().Y;
                                            BPPointsList.LastOrDefault().Z = BPPointsList.FirstOrDefault().Z;
                                        }
                                        // CustomBPPoints receives the closed outline's entries,
                                        // and the snapshot is updated only after that copy.
                                        CustomBPPoints.Clear();
                                        CustomBPPoints.AddRange(BPPointsList);
                                        UpdateCurrentLocationCustomBPSnapshot();
                                    }
                                    // The plate coordinates are replaced in two places: in
                                    // Globals.Default, skipped by ?. when its PlateAndAnchorData
                                    // is null, and in the business object's PlateAndAnchorData.
                                    // Both lists receive the same entries as BPPointsList.
                                    Globals.Default.PlateAndAnchorData?.plateData.listPlateCoordiantes.Clear();
                                    Globals.Default.PlateAndAnchorData?.plateData.listPlateCoordiantes.AddRange(this.BPPointsList);


                                    MasonryCMUWall.Instance._CMUWallBusinessObject.PlateAndAnchorData.plateData.listPlateCoordiantes.Clear();
                                    MasonryCMUWall.Instance._CMUWallBusinessObject.PlateAndAnchorData.plateData.listPlateCoordiantes.AddRange(this.BPPointsList);
                                    // This is true when the anchor branch above ran; otherwise
                                    // IsCustomStandardBP keeps its earlier value, because
                                    // IsCircularCustomStandardBP is the only plate flag cleared on
                                    // entry to this case.
                                    MasonryCMUWall.Instance._CMUWallBusinessObject.PlateAndAnchorData.CustomStandardAnchorPlate =
                                        this.IsCustomStandardBP;

                                    Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                                    {
                                        GraphicalObjectRenderer(TempAnchorPointsList);
                                        ResetTransparentView();
                                        
                                    }));
                                    // Reports the custom plate to the controls, then clears
                                    // Globals.Default.IsEditedPlateAndAnchor, on a thread-pool
                                    // task whose failures are only logged.
                                    Task.Factory.StartNew(() =>
                                    {
                                        try
                                        {
                                            TriggerValueChangeFromGeometryToControls(Constants.Const_CustomPlate, false);
                                            Globals.Default.IsEditedPlateAndAnchor = false;
                                            MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedPlateShape.OriginalPlateShape =
                                                "Rectangle"; 
                                        }
                                        catch (Exception ex)
                                        {
                                            applicationLogger.ErrorAsync("Error in CMUWall -OnDimensionValueEdit() - TriggerValueChangeFromGeometryToControls - BasePlateHorizontalDim/BasePlateVerticalDim - Custom Plate : ", ex);
                                        }
                                    });
                                }
                            }
                            else if (Constants.Const_BmHeightDim.Equals(geometryNameAsUID)) //BM 
                            {
                                // Base material thickness is clamped to [BMThicknessLowerLimit,
                                // BMThicknessUpperLimit], while the display value and the value
                                // sent to the controls keep the raw entry. Example: limits 4 and
                                // 12 with 15 entered give BMThickness 12, BMThicknessDisplayValue
                                // 15 and 15 sent to the controls.
                                if (Convert.ToDouble(DimValue.Text) > BMThicknessUpperLimit)
                                {
                                    BMThickness = BMThicknessUpperLimit;
                                }
                                else if (Convert.ToDouble(DimValue.Text) < BMThicknessLowerLimit)
                                {
                                    BMThickness = BMThicknessLowerLimit;
                                }
                                else
                                {
                                    BMThickness = Convert.ToDouble(DimValue.Text);
                                }
                                BMThicknessDisplayValue = Convert.ToDouble(DimValue.Text);
                                // Here the redraw runs before the synchronous control update, and
                                // both finish before the method moves on; this case has no
                                // background task.
                                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                                {
                                    GraphicalObjectRenderer(TempAnchorPointsList);
                                    ResetTransparentView();
                                }));
                                TriggerValueChangeFromGeometryToControls(geometryNameAsUID, Convert.ToDouble(DimValue.Text), true,false);
                            }
                            else if (Constants.Const_BpHeightDim.Equals(geometryNameAsUID)) //BP
                            {
                                // Plate thickness goes through SetBPThickness, and the controls
                                // then receive the raw entered value.
                                SetBPThickness(Convert.ToDouble(DimValue.Text));
                                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                                {
                                    GraphicalObjectRenderer(TempAnchorPointsList);
                                    ResetTransparentView();
                                }));
                                TriggerValueChangeFromGeometryToControls(geometryNameAsUID, Convert.ToDouble(DimValue.Text), true, false);
                            }
                            else if (Constants.Const_EdgeCXMinus.Equals(geometryNameAsUID))
                            {
                                // Each edge branch first records the current fixture location in
                                // Globals.Default.PreviousSelectedFixtureLocation.
                                Globals.Default.PreviousSelectedFixtureLocation = _valuesTo3D.SelectedFixtureLocation.Value;
                                // An entry that parses to positive infinity marks the left edge as
                                // unbounded: the stored distance becomes EdgeXLevy, the side
                                // becomes inactive and the infinity flag is set, then mirrored
                                // into Globals. A finite entry is stored as given and makes the
                                // side active again.
                                if (Convert.ToDouble(DimValue.Text) == Double.PositiveInfinity)
                                {
                                    EdgeCxMinusValue = EdgeXLevy;
                                    IsActiveLeft = false;
                                    IsEdgeCxMinusInfinity = true;
                                }
                                else
                                {
                                    EdgeCxMinusValue = Convert.ToDouble(DimValue.Text);
                                    IsActiveLeft = true;
                                    IsEdgeCxMinusInfinity = false;
                                }

                                Globals.Default.IsEdgeCxMinusInfinity = IsEdgeCxMinusInfinity;

                                // The edit goes further only at locations 1 and 2, or at location
                                // 3 when the new distance is below BlockW; otherwise the field
                                // keeps the new value but nothing is translated, sent or redrawn.
                                // Example: location 3, BlockW 8, entry 9 stops here, while entry 3
                                // goes on. An infinite entry at location 3 is tested as EdgeXLevy.
                                if ((_valuesTo3D.SelectedFixtureLocation.Value == 1 || _valuesTo3D.SelectedFixtureLocation.Value == 2 || (_valuesTo3D.SelectedFixtureLocation.Value == 3 && EdgeCxMinusValue < BlockW)))
                                {
                                    // For fixture types 1 and 2 at location 3,
                                    // CheckForBasePlatePosition runs, the points are translated
                                    // and the opposite edge loses its infinity flag;
                                    // TranslatePoints then runs again for every accepted case.
                                    if (_valuesTo3D.SelectedFixtureType.Value == 1 || _valuesTo3D.SelectedFixtureType.Value == 2)
                                    {
                                        if (_valuesTo3D.SelectedFixtureLocation.Value == 3)
                                        {
                                            CheckForBasePlatePosition("CXMinus");
                                            TranslatePoints(SelectedAnchorPatternName);
                                            IsEdgeCxPlusInfinity = false;
                                        }
                                    }
                                    TranslatePoints(SelectedAnchorPatternName);
                                    // The controls receive the parsed entry itself, so an
                                    // unbounded edge is sent as positive infinity, not as
                                    // EdgeXLevy.
                                    TriggerValueChangeFromGeometryToControls(geometryNameAsUID, Convert.ToDouble(DimValue.Text), true,false);
                                    Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                                    {
                                        // Inside the UI-thread call, for fixture type 2 at
                                        // location 3, a nonzero X eccentricity is set to zero, the
                                        // hole pattern is regenerated with the new offsets and the
                                        // controls are told, all before the redraw. A zero
                                        // eccentricity goes straight to the redraw.
                                        if (_valuesTo3D.SelectedFixtureType.Value == 2 && _valuesTo3D.SelectedFixtureLocation.Value == 3)
                                        {
                                            if (_valuesTo3D.EccentricityX != 0)
                                            {
                                                _valuesTo3D.EccentricityX = 0;
                                                IsEccentricityShiftNeeded = true;
                                                GenerateOffsetRectHolePattern(_valuesTo3D.EccentricityX, _valuesTo3D.EccentricityY);
                                                TriggerValueChangeFromGeometryToControls(Constants.Const_EccentricityX, _valuesTo3D.EccentricityX, true, false);
                                            }
                                        }

                                        GraphicalObjectRenderer(TempAnchorPointsList);
                                        ResetTransparentView();
                                    }));
                                }
                            }
                            else if (Constants.Const_EdgeCXPlus.Equals(geometryNameAsUID))
                            {
                                // Mirror of the left-edge case for the right edge, using
                                // EdgeCxPlusValue, IsActiveRight and IsEdgeCxPlusInfinity; this
                                // branch also sets ExecAxisForceMoment.
                                Globals.Default.PreviousSelectedFixtureLocation = _valuesTo3D.SelectedFixtureLocation.Value;
                                if (Convert.ToDouble(DimValue.Text) == Double.PositiveInfinity)
                                {
                                    IsActiveRight = false;
                                    EdgeCxPlusValue = EdgeXLevy;
                                    IsEdgeCxPlusInfinity = true;
                                }
                                else
                                {
                                    EdgeCxPlusValue = Convert.ToDouble(DimValue.Text);
                                    IsActiveRight = true;
                                    IsEdgeCxPlusInfinity = false;
                                }
                                ExecAxisForceMoment = true;
                                Globals.Default.IsEdgeCxPlusInfinity = IsEdgeCxPlusInfinity;

                                // Same acceptance rule as the left edge: locations 1 and 2 always,
                                // and location 3 only when the right distance is below BlockW.
                                if ((_valuesTo3D.SelectedFixtureLocation.Value == 1 || _valuesTo3D.SelectedFixtureLocation.Value == 2 || (_valuesTo3D.SelectedFixtureLocation.Value == 3 && EdgeCxPlusValue < BlockW)))
                                {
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
                                    TriggerValueChangeFromGeometryToControls(geometryNameAsUID, Convert.ToDouble(DimValue.Text), true,false);
                                    Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                                    {
                                        if (_valuesTo3D.SelectedFixtureType.Value == 2 && _valuesTo3D.SelectedFixtureLocation.Value == 3)
                                        {
                                            if (_valuesTo3D.EccentricityX != 0)
                                            {
                                                _valuesTo3D.EccentricityX = 0;
                                                IsEccentricityShiftNeeded = true;
                                                GenerateOffsetRectHolePattern(_valuesTo3D.EccentricityX, _valuesTo3D.EccentricityY);
                                                TriggerValueChangeFromGeometryToControls(Constants.Const_EccentricityX, _valuesTo3D.EccentricityX, true, false);
                                            }
                                        }

                                        GraphicalObjectRenderer(TempAnchorPointsList);
                                        ResetTransparentView();
                                    }));
                                }
                            }
                            else if (Constants.Const_EdgeCYMinus.Equals(geometryNameAsUID))
                            {
                                // Back edge (CY minus): an infinite entry stores EdgeYLevy and
                                // deactivates the side, as the X edges do.
                                Globals.Default.PreviousSelectedFixtureLocation = _valuesTo3D.SelectedFixtureLocation.Value;
                                if (Convert.ToDouble(DimValue.Text) == Double.PositiveInfinity)
                                {
                                    EdgeCyMinusValue = EdgeYLevy;
                                    IsActiveBack = false;
                                    IsEdgeCyMinusInfinity = true;
                                }
                                else
                                {
                                    EdgeCyMinusValue = Convert.ToDouble(DimValue.Text);
                                    IsActiveBack = true;
                                    IsEdgeCyMinusInfinity = false;
                                }

                                Globals.Default.IsEdgeCyMinusInfinity = IsEdgeCyMinusInfinity;

                                // For the Y edges the roles of locations 2 and 3 swap: locations 1
                                // and 3 are always accepted, and location 2 only when the distance
                                // is below BlockW.
                                if ((_valuesTo3D.SelectedFixtureLocation.Value == 1 || _valuesTo3D.SelectedFixtureLocation.Value == 3 || (_valuesTo3D.SelectedFixtureLocation.Value == 2 && EdgeCyMinusValue < BlockW)))
                                {
                                    // Fixture types 1 or 2 at locations 2 or 3 check the plate
                                    // position and translate the points, and type 2 at location 3
                                    // also clears IsBasePlateMove before translating. At location
                                    // 1 the points are only translated; other fixture types at
                                    // locations 2 or 3 get no translation.
                                    if ((_valuesTo3D.SelectedFixtureType.Value == 1 || _valuesTo3D.SelectedFixtureType.Value == 2) && (_valuesTo3D.SelectedFixtureLocation.Value == 2 || _valuesTo3D.SelectedFixtureLocation.Value == 3))
                                    {
                                            CheckForBasePlatePosition("CYMinus");

                                            if (_valuesTo3D.SelectedFixtureType.Value == 2 && _valuesTo3D.SelectedFixtureLocation.Value == 3)
                                            {
                                                IsBasePlateMove = false;
                                            }
                                            TranslatePoints(SelectedAnchorPatternName);
                                            IsEdgeCyPlusInfinity = false;
                                    }
                                    else if (_valuesTo3D.SelectedFixtureLocation.Value == 1)
                                    {
                                        TranslatePoints(SelectedAnchorPatternName);
                                    }
                                    TriggerValueChangeFromGeometryToControls(geometryNameAsUID, Convert.ToDouble(DimValue.Text), true,false);
                                    Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                                    {
                                        // For fixture type 2 at location 2 or 3, a nonzero Y
                                        // eccentricity is reset to zero and the hole pattern
                                        // regenerated before the redraw.
                                        if (_valuesTo3D.SelectedFixtureType.Value == 2)
                                        {
                                            if (_valuesTo3D.SelectedFixtureLocation.Value == 2 || _valuesTo3D.SelectedFixtureLocation.Value == 3)
                                            {
                                                if (_valuesTo3D.EccentricityY != 0)
                                                {
                                                    _valuesTo3D.EccentricityY = 0;
                                                    IsEccentricityShiftNeeded = true;
                                                    GenerateOffsetRectHolePattern(_valuesTo3D.EccentricityX, _valuesTo3D.EccentricityY);
                                                    TriggerValueChangeFromGeometryToControls(Constants.Const_EccentricityY, _valuesTo3D.EccentricityY, true, false);
                                                }
                                            }
                                        }

                                        GraphicalObjectRenderer(TempAnchorPointsList);
                                        ResetTransparentView();
                                    }));
                                }
                            }
                            else if (Constants.Const_EdgeCYPlus.Equals(geometryNameAsUID))
                            {
                                // Front edge (CY plus), the mirror of the back edge; like the
                                // right edge, it also sets ExecAxisForceMoment.
                                Globals.Default.PreviousSelectedFixtureLocation = _valuesTo3D.SelectedFixtureLocation.Value;
                                if (Convert.ToDouble(DimValue.Text) == Double.PositiveInfinity)
                                {
                                    EdgeCyPlusValue = EdgeYLevy;
                                    IsActiveFront = false;
                                    IsEdgeCyPlusInfinity = true;
                                }
                                else
                                {
                                    EdgeCyPlusValue = Convert.ToDouble(DimValue.Text);
                                    IsActiveFront = true;
                                    IsEdgeCyPlusInfinity = false;
                                }
                                ExecAxisForceMoment = true;
                                Globals.Default.IsEdgeCyPlusInfinity = IsEdgeCyPlusInfinity;

                                if ((_valuesTo3D.SelectedFixtureLocation.Value == 1 || _valuesTo3D.SelectedFixtureLocation.Value == 3 || (_valuesTo3D.SelectedFixtureLocation.Value == 2 && EdgeCyPlusValue < BlockW)))
                                {
                                    // Only location 2 with fixture type 1 or 2 checks the plate
                                    // position, translates the points and clears the back edge's
                                    // infinity flag; other accepted cases send and redraw without
                                    // translating.
                                    if (_valuesTo3D.SelectedFixtureType.Value == 1 || _valuesTo3D.SelectedFixtureType.Value == 2)
                                    {
                                        if (_valuesTo3D.SelectedFixtureLocation.Value == 2)
                                        {
                                            CheckForBasePlatePosition("CYPlus");
                                            TranslatePoints(SelectedAnchorPatternName);
                                            IsEdgeCyMinusInfinity = false;
                                        }
                                    }
                                    TriggerValueChangeFromGeometryToControls(geometryNameAsUID, Convert.ToDouble(DimValue.Text), true,false);
                                    Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                                    {
                                        // Y eccentricity is reset only for fixture type 2 at
                                        // location 2.
                                        if (_valuesTo3D.SelectedFixtureType.Value == 2 && _valuesTo3D.SelectedFixtureLocation.Value == 2)
                                        {
                                            if (_valuesTo3D.EccentricityY != 0)
                                            {
                                                _valuesTo3D.EccentricityY = 0;
                                                IsEccentricityShiftNeeded = true;
                                                GenerateOffsetRectHolePattern(_valuesTo3D.EccentricityX, _valuesTo3D.EccentricityY);
                                                TriggerValueChangeFromGeometryToControls(Constants.Const_EccentricityY, _valuesTo3D.EccentricityY, true, false);
                                            }
                                        }
                                        GraphicalObjectRenderer(TempAnchorPointsList);
                                        ResetTransparentView();
                                    }));
                                }
                            }
                            else
                            {
                                // Any other dimension name is passed straight through; it is the
                                // only call in this branch whose fourth argument is true.
                                TriggerValueChangeFromGeometryToControls(geometryNameAsUID, Convert.ToDouble(DimValue.Text), true, true);
                            }
                        }
                        // The dimension is deselected after any dimension edit, while
                        // SelectedTextLabel keeps its Selected state.
                        if (SelectedDim != null)
                        {
                            SelectedDim.Selected = false;
                        }
                    }
                    else if (SelectedText != null && SelectedText.Selected)
                    {
                        
                        // Arrow branch: LineTypeName is matched against the straight (force) and
                        // twisted (moment) arrow names for X, Y and Z in that order, and the first
                        // name it contains wins. No axis remapping happens here, unlike in the
                        // label branch below.
                        if (SelectedText.LineTypeName.Contains(Constants.XStraightArrow))
                        {
                           
                          // The value is stored, the arrow redrawn along its axis, the scene
                          // rendered synchronously on the UI thread, and the control update
                          // queued. The task reads ForceXAxisValue when it runs, not when it is
                          // queued.
                          ForceXAxisValue = Convert.ToDouble(DimValue.Text);
                          DrawStraightArrow(devDept.Geometry.Vector3D.AxisX, ForceXAxisValue);
                          Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                         {
                                 GraphicalObjectRenderer(TempAnchorPointsList);
                                 ResetTransparentView();
                          }));
                          Task.Factory.StartNew(() =>
                          {
                                 try
                                 {
                                        TriggerValueChangeFromGeometryToControls(Constants.Const_ForceXAxis, ForceXAxisValue, false);
                                 }
                                 catch (Exception ex)
                                 {
                                    applicationLogger.ErrorAsync("Error in CMUWall - OnDimensionValueEdit() - TriggerValueChangeFromGeometryToControls - XStraightArrow : ", ex);
                                 }
                           });
                      }
                      else if (SelectedText.LineTypeName.Contains(Constants.YStraightArrow))
                      {
                           
                        ForceYAxisValue = Convert.ToDouble(DimValue.Text);
                        DrawStraightArrow(devDept.Geometry.Vector3D.AxisY, ForceYAxisValue);
                        Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                        {
                            GraphicalObjectRenderer(TempAnchorPointsList);
                            ResetTransparentView();
                        }));
                        Task.Factory.StartNew(() =>
                        {
                            try
                            {
                                TriggerValueChangeFromGeometryToControls(Constants.Const_ForceYAxis, ForceYAxisValue, false);
                            }
                            catch (Exception ex)
                            {
                                applicationLogger.ErrorAsync("Error in CMUWall - OnDimensionValueEdit() - TriggerValueChangeFromGeometryToControls - YStraightArrow : ", ex);
                            }
                        });
                    }
                    else if (SelectedText.LineTypeName.Contains(Constants.ZStraightArrow))
                    {
                        ForceZAxisValue = Convert.ToDouble(DimValue.Text);
                        DrawStraightArrow(devDept.Geometry.Vector3D.AxisZ, ForceZAxisValue);
                        Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                        {
                            GraphicalObjectRenderer(TempAnchorPointsList);
                            ResetTransparentView();
                        }));
                        Task.Factory.StartNew(() =>
                        {
                            try
                            {
                                TriggerValueChangeFromGeometryToControls(Constants.Const_ForceZAxis, ForceZAxisValue, false);
                            }
                            catch (Exception ex)
                            {
                                applicationLogger.ErrorAsync("Error in CMUWall - OnDimensionValueEdit() - TriggerValueChangeFromGeometryToControls - ZStraightArrow : ", ex);
                            }
                        });
                    }
                    else if (SelectedText.LineTypeName.Contains(Constants.XTwsitedArrow))
                    {
                        // Moment edits differ from forces: the control update runs inside the same
                        // Dispatcher.Invoke call, after the render, with no background task. Only
                        // the render sits inside the try, so an exception from
                        // TriggerValueChangeFromGeometryToControls is not caught by this inner
                        // handler.
                        MomentXAxisValue = Convert.ToDouble(DimValue.Text);
                        DrawTwistedArrow(devDept.Geometry.Vector3D.AxisX, MomentXAxisValue);
                        Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                        {
                            try
                            {
                                GraphicalObjectRenderer(TempAnchorPointsList);
                                ResetTransparentView();
                            }
                            catch (Exception ex)
                            {
                                applicationLogger.ErrorAsync("Error in CMUWall - OnDimensionValueEdit() - TriggerValueChangeFromGeometryToControls - XTwsitedArrow : ", ex);
                            }

                            TriggerValueChangeFromGeometryToControls(Constants.Const_MomentXAxis, MomentXAxisValue, false);
                        }));
                    }
                    else if (SelectedText.LineTypeName.Contains(Constants.YTwsitedArrow))
                    {
                        MomentYAxisValue = Convert.ToDouble(DimValue.Text);
                        DrawTwistedArrow(devDept.Geometry.Vector3D.AxisY, MomentYAxisValue);
                        Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                        {
                            try
                            {
                                GraphicalObjectRenderer(TempAnchorPointsList);
                                ResetTransparentView();
                            }
                            catch (Exception ex)
                            {
                                applicationLogger.ErrorAsync("Error in CMUWall - OnDimensionValueEdit() - TriggerValueChangeFromGeometryToControls - YTwsitedArrow : ", ex);
                            }
                            TriggerValueChangeFromGeometryToControls(Constants.Const_MomentYAxis, MomentYAxisValue, false);
                        }));
                    }
                    else if (SelectedText.LineTypeName.Contains(Constants.ZTwsitedArrow))
                    {
                        MomentZAxisValue = Convert.ToDouble(DimValue.Text);
                        DrawTwistedArrow(devDept.Geometry.Vector3D.AxisZ, MomentZAxisValue);
                        Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                        {
                            try
                            {
                                GraphicalObjectRenderer(TempAnchorPointsList);
                                ResetTransparentView();
                            }
                            catch (Exception ex)
                            {
                                applicationLogger.ErrorAsync("Error in CMUWall - OnDimensionValueEdit() - TriggerValueChangeFromGeometryToControls - ZTwsitedArrow : ", ex);
                            }
                            TriggerValueChangeFromGeometryToControls(Constants.Const_MomentZAxis, MomentZAxisValue, false);
                        }));   
                    }
                    else
                    {
                        // For an unknown arrow type, the raw LineTypeName is passed as the
                        // geometry name. The name and the entered text are read here, before the
                        // task starts, because SelectedText is set to null just after it.
                        ExecAxisForceMoment = true;
                        string arrowGeometryName = SelectedText.LineTypeName;
                        string arrowValueText = DimValue.Text;
                        Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                        {
                            GraphicalObjectRenderer(TempAnchorPointsList);
                            ResetTransparentView();
                                
                        }));
                                    
                        Task.Factory.StartNew(() =>
                        {
                            try
                            {
                                TriggerValueChangeFromGeometryToControls(arrowGeometryName, Convert.ToDouble(arrowValueText), false);
                            }
                            catch (Exception ex)
                            {
                                applicationLogger.ErrorAsync("Error in CMUWall - OnDimensionValueEdit() - TriggerValueChangeFromGeometryToControls - Else Moment Block : ", ex);
                            }
                        });
                    }

                    // Cleared after any arrow edit, including the unmatched-name case, whose task
                    // has already captured the values it needs.
                    SelectedText = null;
                }
                    else if (SelectedLabel != null)
                    {
                        // Label branch, reached when no dimension and no arrow text is selected;
                        // it acts only if the label is Selected or at least Selectable.
                        if (SelectedLabel.Selected || SelectedLabel.Selectable)
                        {

                             // Unlike the arrow branch, the label's axis is remapped to a control
                             // name by fixture location. X goes to Z at location 3; Y goes to Z at
                             // location 1 and to X at location 3; Z goes to Y at locations 1 and
                             // 3; other cases keep their own axis. Example: at location 1,
                             // entering 5 on the Y label gives ForceYAxisValue = 5 and sends 5 to
                             // Const_ForceZAxis.
                             string GeometryName = Constants.Const_ForceXAxis;
                             if (SelectedLabel.Uid.Contains(Constants.XStraightArrow))
                             {
                                 
                                 ForceXAxisValue = Convert.ToDouble(DimValue.Text);
                                 DrawStraightArrow(devDept.Geometry.Vector3D.AxisX, ForceXAxisValue);
                                 if (_valuesTo3D.SelectedFixtureLocation.Value == 3)
                                 {
                                     GeometryName = Constants.Const_ForceZAxis;
                                 }
                                 else
                                 {
                                     GeometryName = Constants.Const_ForceXAxis;
                                 }
                                 // Label edits call ResetTransparentView directly, without
                                 // Dispatcher.Invoke and without GraphicalObjectRenderer.
                                 ResetTransparentView();
                                 Task.Factory.StartNew(() =>
                                 {
                                     try
                                     {

                                         // GeometryName is a local captured by the lambda and not
                                         // changed after the task is created, so the task sees the
                                         // name chosen above.
                                         TriggerValueChangeFromGeometryToControls(GeometryName, ForceXAxisValue, false);
                                     }
                                     catch (Exception ex)
                                     {
                                         applicationLogger.ErrorAsync("Error in CMUWall - OnDimensionValueEdit() - TriggerValueChangeFromGeometryToControls - XStraightArrow : ", ex);
                                     }
                                 });
                             }
                             else if (SelectedLabel.Uid.Contains(Constants.YStraightArrow))
                             {
                                 
                                 ForceYAxisValue = Convert.ToDouble(DimValue.Text);
                                 DrawStraightArrow(devDept.Geometry.Vector3D.AxisY, ForceYAxisValue);
                                 if (_valuesTo3D.SelectedFixtureLocation.Value == 1)
                                 {
                                     GeometryName = Constants.Const_ForceZAxis;
                                 }
                                 else if (_valuesTo3D.SelectedFixtureLocation.Value == 3)
                                 {
                                     GeometryName = Constants.Const_ForceXAxis;
                                 }
                                 else
                                 {
                                     GeometryName = Constants.Const_ForceYAxis;
                                 }
                                 ResetTransparentView();
                                 Task.Factory.StartNew(() =>
                                 {
                                     try
                                     {
                                         TriggerValueChangeFromGeometryToControls(GeometryName, ForceYAxisValue, false);
                                     }
                                     catch (Exception ex)
                                     {
                                         applicationLogger.ErrorAsync("Error in CMUWall - OnDimensionValueEdit() - TriggerValueChangeFromGeometryToControls - YStraightArrow", ex);
                                     }
                                 });
                             }
                             else if (SelectedLabel.Uid.Contains(Constants.ZStraightArrow))
                             {
                                 
                                 ForceZAxisValue = Convert.ToDouble(DimValue.Text);
                                 DrawStraightArrow(devDept.Geometry.Vector3D.AxisZ, ForceZAxisValue);
                                 if (_valuesTo3D.SelectedFixtureLocation.Value == 1 || _valuesTo3D.SelectedFixtureLocation.Value == 3)
                                 {
                                     GeometryName = Constants.Const_ForceYAxis;
                                 }
                                 else
                                 {
                                     GeometryName = Constants.Const_ForceZAxis;
                                 }
                                 ResetTransparentView();
                                 Task.Factory.StartNew(() =>
                                 {
                                     try
                                     {
                                         // For fixture type 3, the Z label's value goes to
                                         // Const_ForceYAxisLinear instead of the location-based
                                         // name.
                                         if (_valuesTo3D.SelectedFixtureType.Value == 3)
                                         {
                                             TriggerValueChangeFromGeometryToControls(Constants.Const_ForceYAxisLinear, ForceZAxisValue, false);
                                         }
                                         else
                                         {
                                             TriggerValueChangeFromGeometryToControls(GeometryName, ForceZAxisValue, false);
                                         }
                                     }
                                     catch (Exception ex)
                                     {
                                         applicationLogger.ErrorAsync("Error in CMUWall - OnDimensionValueEdit() - TriggerValueChangeFromGeometryToControls - ZStraightArrow", ex);
                                     }
                                 });
                             }
                             else if (SelectedLabel.Uid.Contains(Constants.XTwsitedArrow))
                             {
                                 // Moment labels use the same axis remapping as force labels, but
                                 // update the controls synchronously on the current thread.
                                 MomentXAxisValue = Convert.ToDouble(DimValue.Text);
                                 DrawTwistedArrow(devDept.Geometry.Vector3D.AxisX, MomentXAxisValue);
                                 if (_valuesTo3D.SelectedFixtureLocation.Value == 3)
                                 {
                                     GeometryName = Constants.Const_MomentZAxis;
                                 }
                                 else
                                 {
                                     GeometryName = Constants.Const_MomentXAxis;
                                 }
                                 ResetTransparentView();
                                 TriggerValueChangeFromGeometryToControls(GeometryName, MomentXAxisValue, false);
                             }
                             else if (SelectedLabel.Uid.Contains(Constants.YTwsitedArrow))
                             {
                                 MomentYAxisValue = Convert.ToDouble(DimValue.Text);
                                 DrawTwistedArrow(devDept.Geometry.Vector3D.AxisY, MomentYAxisValue);
                                 if (_valuesTo3D.SelectedFixtureLocation.Value == 1)
                                 {
                                     GeometryName = Constants.Const_MomentZAxis;
                                 }
                                 else if (_valuesTo3D.SelectedFixtureLocation.Value == 3)
                                 {
                                     GeometryName = Constants.Const_MomentXAxis;
                                 }
                                 else
                                 {
                                     GeometryName = Constants.Const_MomentYAxis;
                                 }
                                 ResetTransparentView();
                                 TriggerValueChangeFromGeometryToControls(GeometryName, MomentYAxisValue, false);
                             }
                             else if (SelectedLabel.Uid.Contains(Constants.ZTwsitedArrow))
                             {
                                 MomentZAxisValue = Convert.ToDouble(DimValue.Text);
                                 DrawTwistedArrow(devDept.Geometry.Vector3D.AxisZ, MomentZAxisValue);
                                 if (_valuesTo3D.SelectedFixtureLocation.Value == 1 || _valuesTo3D.SelectedFixtureLocation.Value == 3)
                                 {
                                     GeometryName = Constants.Const_MomentYAxis;
                                 }
                                 else
                                 {
                                     GeometryName = Constants.Const_MomentZAxis;
                                 }
                                 ResetTransparentView();
                                 TriggerValueChangeFromGeometryToControls(GeometryName, MomentZAxisValue, false);

                          }
                          else
                          {
                            // A label whose Uid matches no arrow name changes no value; it only
                            // sets ExecAxisForceMoment and resets the view.
                            ExecAxisForceMoment = true;
                            ResetTransparentView();
                          }
                          // Cleared only when the label was Selected or Selectable; otherwise
                          // SelectedLabel stays set.
                          SelectedLabel = null;
                    }
                }
                // Reached after every branch of the main else, so any edit that got past the input
                // checks closes the popup and clears the border; an exception thrown earlier skips
                // this and leaves the popup open.
                DimPopup.IsOpen = false;
                DimValue.BorderBrush = null;
            }

            // From here on, the code runs on every call that did not throw, including the
            // empty-input and refused-minus cases, and the ShowOrHide helpers run in this fixed
            // order on the updated state.
            ShowOrHideBasePlateDimensions();

            ShowOrHideBaseMaterialDimensions();

            ShowOrHideAnchorSpacingDimensions();

            ShowOrHideLoads();

            ShowOrHideAnchorNumbering();

            ShowOrHideProfileDimensions();

                    #region  Remove Prev Message from Warning UC when Change is Effective on the 3D Side.
                    // Validations run on every call, in this order, after the new values are in
                    // place; background tasks queued above may not have finished when they run.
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
            #endregion


            // check Anchor overlap for RBP only
            if (_valuesTo3D.SelectedFixtureType?.Value != 3)
            {
                // When SelectedFixtureType is null, ?.Value yields null and null != 3 is true, so
                // the overlap colours are still updated.
                UpdateAnchorOverlapColors(TempAnchorPointsList);
            }
            // The end log is written only when the try body completes; a caught exception skips
            // it.
            applicationLogger.DebugAsync("############ Performance - End: " + DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss.fff tt") + " ############");

        }
        catch (devDept.EyeshotException ex)
        {
            // Eyeshot exceptions are logged under their own message ahead of the general handler;
            // neither handler rethrows, so the method returns normally after any failure.
            applicationLogger.ErrorAsync("Eyeshot : CMUwall - Error in function OnDimensionValueEdit(): ", ex);
        }
        catch (Exception ex)
        {
            applicationLogger.ErrorAsync("CMUWall - Error in function OnDimensionValueEdit(): ", ex);
        }
        // These run after the try whether or not an exception was logged: NoBP is published to
        // Globals, and the two flags raised at entry are lowered again.
        Globals.Default.NoBP = NoBP;
        Globals.Default.IsPlateShapeDimensionsChange = false;        
        Globals.Default.Check3DHit = false;
        }
    }
    #endregion
}
#endregion
