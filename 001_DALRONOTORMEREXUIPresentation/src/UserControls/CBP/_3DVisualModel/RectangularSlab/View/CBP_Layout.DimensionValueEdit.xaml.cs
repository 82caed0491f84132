/*
 * Commits the number typed into the dimension popup to the slab layout, choosing what to change
 * from whichever dimension, text label or load arrow is currently selected. Each accepted edit
 * updates the control's fields and redraws the 3D scene synchronously through the UI dispatcher.
 * It then hands the new value to TriggerValueChangeFromGeometryToControls. For plate,
 * anchor-spacing, force and fallback edits that call runs on an unawaited background task; for the
 * other dimensions and for moments it finishes before the method moves on. After the branch, the
 * dimension groups are shown or hidden and a fixed series of Validate checks runs. Check3DHit and
 * IsPlateShapeDimensionsChange are raised on entry and lowered on every exit, so other code can
 * tell an edit is in progress.
 */
using devDept;
using devDept.Geometry;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.FEA.ViewModel;
using System;
using System.Configuration;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    using RectangularSlab = global::DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab;

    /// <summary>
    /// Interaction logic for CBP_Layout.xaml
    /// </summary>
    public partial class CBP_Layout : UserControl
    {
        #region Event methods

        /// <summary>
        /// On dimension value edit.
        /// </summary>
        private void OnDimensionValueEdit()
        {
            // Handles a value typed into the dimension popup for whichever dimension, label or
            // load arrow is selected. Only one of three selection sources is acted on, in a fixed
            // order: SelectedDim or SelectedTextLabel first, then SelectedText, then
            // SelectedLabel. Whatever branch runs, the show/hide refresh and the validations below
            // still run afterwards, even when the input was rejected.
            DateTime start = DateTime.Now;
            // This flag is raised for the whole edit and always cleared at the end of the method,
            // after the catch blocks, so it is reset even when an exception was logged.
            Globals.Default.Check3DHit = true; // To check 3D Model Delete is Executed or Not.
            // The entry timestamp uses 12-hour hours with an AM/PM marker and milliseconds. The
            // matching end line is written only when the try body completes without throwing, so
            // an entry line with no end line points to an exception logged by one of the catch
            // blocks below.
            applicationLogger.DebugAsync("############ Performance - Entry to OnDimensionValueEdit: " + start.ToString("MM/dd/yyyy hh:mm:ss.fff tt") + " ############"); // Function entry
            try
            {
                // Like Check3DHit, this stays true only for the duration of this call and is reset
                // to false at the end of the method.
                Globals.Default.IsPlateShapeDimensionsChange = true;

                // Blank input, or a lone decimal separator, cannot be converted to a number. The
                // box is cleared and refocused so the user can retype, and the popup stays open.
                if (string.IsNullOrWhiteSpace(DimValue.Text) || DimValue.Text == "."  || DimValue.Text == ",")
                {
                    // Nothing is stored on this path, so the refresh and validation steps that
                    // still follow run against the unchanged model values. Clearing before
                    // focusing leaves the caret in an empty box ready for a new entry.
                    DimValue.Clear();
                    // Focus is requested only after clearing, so any focus handling on the box
                    // sees the empty text. The popup's IsOpen and BorderBrush stay as they were,
                    // because those are reset only on the accepted-input path.
                    DimValue.Focus();
                }
                else if (DimValue.Text.Contains("-") && !IsMomentForceAxisValueChanged())
                {
                    // A minus sign is rejected unless IsMomentForceAxisValueChanged allows it,
                    // which keeps negative values for load inputs only. The text is kept and focus
                    // goes back to the box.
                    DimValue.Focus();
                }
                else
                {
                    // The result is discarded; the call only makes sure the view model has been
                    // resolved from the service locator.
                    ServiceLocator.GetRequiredService<FEALayoutViewModel>();
                    // This is the first of three mutually exclusive selection sources, and it wins
                    // even when a text or label is also selected. The switch below takes its key
                    // from SelectedDim whenever SelectedDim is non-null, whether or not that
                    // dimension is the selected one, and falls back to the label's Uid only when
                    // SelectedDim is null.
                    if ((SelectedDim != null && SelectedDim.Selected) || (SelectedTextLabel != null && SelectedTextLabel.Selected))
                    {
                        // Anchor-to-anchor spacing is matched by a substring of the line type name
                        // or label Uid. Any other selected dimension goes to the switch below.
                        if ((SelectedDim != null
                            && (SelectedDim.LineTypeName.Contains("EdgeXMinusAnchor2Anchor") ||
                               SelectedDim.LineTypeName.Contains("EdgeYPlusAnchor2Anchor")))
                            || (SelectedTextLabel != null
                            && (SelectedTextLabel.Uid.Contains("EdgeXMinusAnchor2Anchor") ||
                               SelectedTextLabel.Uid.Contains("EdgeYPlusAnchor2Anchor"))))
                        {
                            // These flags mark the layout as a customised standard pattern before
                            // realigning, so the renderer and the later control update see the
                            // custom state.
                            IsAnchorSpacingChanged = true;
                            // Both flags are set before the typed text is parsed, so a non-numeric
                            // entry on this path leaves them true even though no anchor was moved.
                            // The parse that follows throws into the outer catch.
                            IsCustomStandardAnchorLayout = true;
                            // RealignAnchorPoints fills TempAnchorPointsList. The custom list is
                            // then rebuilt from it, replacing its contents rather than merging.
                            RealignAnchorPoints(Convert.ToDouble(DimValue.Text));
                            // AnchorPoint is a reference type, because other code assigns X, Y and
                            // Z through a method's return value. The custom list therefore ends up
                            // holding the same point objects as TempAnchorPointsList, and a later
                            // change to one of those points shows through both lists.
                            CustomAnchorPointsList.Clear();
                            CustomAnchorPointsList.AddRange(TempAnchorPointsList);
                            // IsCustomStandardAnchorLayout was set to true just above, so this
                            // block always runs.
                            if (IsCustomStandardAnchorLayout)
                            {
                                // Dispatcher.Invoke is synchronous, so the scene is redrawn on the
                                // UI thread before the background control update starts.
                                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                                {
                                    // Every redraw in this method passes TempAnchorPointsList,
                                    // whichever value was edited. The plate, edge, thickness and
                                    // load branches only change other members before calling it.
                                    GraphicalObjectRenderer(TempAnchorPointsList);
                                    // The transparent view is reset after the scene is rebuilt.
                                    // Every redraw block in this method keeps this
                                    // render-then-reset order.
                                    ResetTransparentView();
                                }));
                                // The control update runs on a background task and is not awaited.
                                // The show/hide refresh and validations below can therefore run
                                // before the controls have received the new value. Exceptions are
                                // caught and logged inside the task, so they never reach the outer
                                // handlers.
                                Task.Factory.StartNew(() =>
                                {
                                    // The try sits inside the task because nothing awaits or
                                    // observes the returned Task. Without it, an exception here
                                    // would be stored unseen in the faulted task and never logged.
                                    try
                                    {
                                        // The pattern name is read before the controls are
                                        // updated, because
                                        // TriggerValueChangeFromGeometryToControls with
                                        // Const_CustomAnchor can switch the selected pattern.
                                        string patterntype = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.EngName;
                                        // Const_CustomAnchor tells the controls that the anchors
                                        // no longer follow a standard pattern. The new positions
                                        // were already placed in TempAnchorPointsList by the
                                        // realignment above.
                                        TriggerValueChangeFromGeometryToControls(Constants.Const_CustomAnchor);
                                        string originalPatternType = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.OriginalPatternType;
                                        // OriginalPatternType keeps the last non-custom pattern.
                                        // If the pattern was already "custom" (case-insensitive),
                                        // the earlier original is kept. Otherwise the pre-edit
                                        // pattern name is stored.
                                        RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType.OriginalPatternType = (patterntype.ToLower() == "custom") ? originalPatternType : patterntype;
                                    }
                                    catch (Exception ex)
                                    {
                                        // The log call is not awaited, so the task ends without
                                        // waiting for the error to be written.
                                        applicationLogger.ErrorAsync("Error in CBP - OnDimensionValueEdit() - TriggerValueChangeFromGeometryToControls - EdgeXMinusAnchor2Anchor/EdgeYPlusAnchor2Anchor : ", ex);
                                    }
                                });
                            }
                        }
                        else
                        {
                            // When no dimension is selected, the label's Uid takes the place of
                            // the line type name. SelectedTextLabel must then be non-null, which
                            // the enclosing condition guarantees.
                            string name = (SelectedDim != null ? SelectedDim.LineTypeName : SelectedTextLabel.Uid);
                            // The cases are exact, case-sensitive string matches, unlike the
                            // Contains checks used for anchor spacing above. A name that matches
                            // no case, including an empty Uid, goes to the default branch.
                            switch (name)
                            {
                                // Rectangular plate width and height share one path. The shape is
                                // rebuilt from the existing outline points, not from a plate size.
                                case "BasePlateHorizontalDim":
                                // Width and height fall through to the same code, so the typed
                                // value is applied through AddRemoveSpacingFromSelectedDim, which
                                // receives the selected dimension itself and can tell the two
                                // apart.
                                case "BasePlateVerticalDim":
                                    // A rectangular edit leaves any circular customisation behind,
                                    // so that flag is cleared before either the zero or the resize
                                    // path runs.
                                    IsCircularCustomStandardBP = false;
                                    // ExecAxisForceMoment is set by the plate-shape edits, the +X
                                    // and +Y edge edits and the two fallback branches for
                                    // unmatched texts and labels. The -X and -Y edges, the
                                    // thicknesses, the standoff, the anchor spacing and the force
                                    // and moment arrows leave it unchanged.
                                    ExecAxisForceMoment = true;
                                    // A value of exactly 0 removes the base plate. All plate-shape
                                    // flags are cleared, the plate outline is emptied, and the
                                    // controls are told the plate shape is none.
                                    // OriginalPlateShape still records the rectangle so the shape
                                    // can be restored later.
                                    if (Convert.ToDouble(DimValue.Text) == 0)
                                    {
                                        // The test is an exact floating-point comparison. "0" and
                                        // "0.0" remove the plate, while a small value such as
                                        // "0.001" goes on to the resize path. "-0" is normally
                                        // stopped earlier by the minus-sign check.
                                        NoBP = true;
                                        IsCustomBP = false;
                                        IsCircularBP = false;
                                        IsCustomStandardBP = false;
                                        IsCircularCustomStandardBP = false;
                                        // Only BPPointsList is emptied here. CustomBPPoints keeps
                                        // the last customised outline, so the earlier custom shape
                                        // is still held after the plate is removed.
                                        BPPointsList.Clear();
                                        // The scene is redrawn with NoBP already true and the
                                        // outline list empty. The plate is gone from the view
                                        // before the controls are told about it on the background
                                        // task.
                                        Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                                        {                                            
                                            GraphicalObjectRenderer(TempAnchorPointsList);
                                            ResetTransparentView();
                                        }));
                                        Task.Factory.StartNew(() =>
                                        {
                                            try
                                            {
                                                TriggerValueChangeFromGeometryToControls(Constants.Const_noneplateShape);
                                                // OriginalPlateShape is written after the controls
                                                // update, inside the same task. It is not written at
                                                // all if TriggerValueChangeFromGeometryToControls
                                                // throws.
                                                RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.OriginalPlateShape = "Rectangle";
                                            }
                                            catch (Exception ex)
                                            {
                                                // Each path logs with its own message text, so the
                                                // log shows which shape and which path failed.
                                                applicationLogger.ErrorAsync("Error in CBP -OnDimensionValueEdit() - TriggerValueChangeFromGeometryToControls - BasePlateHorizontalDim/BasePlateVerticalDim  : ", ex);
                                            }
                                        });
                                        // This break leaves the switch from inside the if, so the
                                        // custom-plate update below is skipped for a zero value.
                                        break;
                                    }
                                    else if (TempAnchorPointsList.Count > 0)
                                    {
                                        // The rectangular resize runs only while
                                        // TempAnchorPointsList has points, whereas the polygon
                                        // cases test BPPointsList. With no anchors the outline is
                                        // left as it was, but the redraw and the Const_CustomPlate
                                        // update below still run.
                                        IsCustomStandardBP = true;
                                        IsCustomBP = true;
                                        // The outline is resized by
                                        // AddRemoveSpacingFromSelectedDim working on BPPointsList.
                                        // The closing-point step and the copy into CustomBPPoints
                                        // that follow read BPPointsList as the resized outline.
                                        AddRemoveSpacingFromSelectedDim(BPPointsList, SelectedDim, Convert.ToDouble(DimValue.Text), 1);
                                        // The outline is treated as a closed polyline whose last
                                        // point must sit on the first. If the two are different
                                        // objects, the last point's coordinates are copied from
                                        // the first after resizing. This is a reference
                                        // comparison, not a coordinate comparison.
                                        if (BPPointsList.FirstOrDefault() != BPPointsList.LastOrDefault())
                                        {
                                            // On an empty list both calls return null, so the
                                            // comparison is equal and no copy happens. A one-point
                                            // list also compares equal. Example: first point
                                            // (0,0,0) and a separate last point (0.2,0,0) after
                                            // resizing gives a last point of (0,0,0).
                                            BPPointsList.LastOrDefault().X = BPPointsList.FirstOrDefault().X;
                                            BPPointsList.LastOrDefault().Y = BPPointsList.FirstOrDefault().Y;
                                            BPPointsList.LastOrDefault().Z = BPPointsList.FirstOrDefault().Z;
                                        }
                                        // CustomBPPoints becomes a copy of the outline list. The
                                        // point objects are shared, not duplicated.
                                        CustomBPPoints.Clear();
                                        // The copy happens after the closing point was fixed, so
                                        // the custom list is closed too.
                                        CustomBPPoints.AddRange(BPPointsList);
                                    }
                                    // This redraw runs whether or not the resize above happened,
                                    // because only the zero path breaks out early.
                                    Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                                    {
                                        GraphicalObjectRenderer(TempAnchorPointsList);
                                        ResetTransparentView();
                                    }));
                                    // Unlike the zero path, this task reports Const_CustomPlate,
                                    // because a nonzero value keeps a plate, now treated as
                                    // custom.
                                    Task.Factory.StartNew(() =>
                                    {
                                        try
                                        {
                                            // No size argument is passed for the rectangle. The
                                            // controls receive only the custom-plate key, while
                                            // the geometry change itself lives in BPPointsList and
                                            // CustomBPPoints.
                                            TriggerValueChangeFromGeometryToControls(Constants.Const_CustomPlate);
                                            // The rectangular plate path sets this flag to false.
                                            // The polygon and circle paths below set it to true.
                                            Globals.Default.IsEditedPlateAndAnchor = false;
                                            RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.OriginalPlateShape = "Rectangle";
                                        }
                                        catch (Exception ex)
                                        {
                                            applicationLogger.ErrorAsync("Error in CBP -OnDimensionValueEdit() - TriggerValueChangeFromGeometryToControls - BasePlateHorizontalDim/BasePlateVerticalDim - Custom Plate : ", ex);
                                        }
                                    });                                    
                                    // This break ends the non-zero rectangle path. The zero path
                                    // left the switch earlier through its own break.
                                    break;
                                // Regular-polygon plates: the typed value becomes the plate size.
                                // The outline is regenerated by CalculateBPPoints with the side
                                // count, which is 3 here, then 5, 6 and 8 in the cases below.
                                case "BasePlateTriangleDim":
                                    // Triangle, pentagon, hexagon and octagon all clear this flag
                                    // first, so moving from a circle to a polygon drops the
                                    // circular customisation even when the new value is zero.
                                    IsCircularCustomStandardBP = false;
                                    ExecAxisForceMoment = true;
                                    // A zero value behaves as in the rectangular case: the plate
                                    // is removed, and the triangle is remembered as the original
                                    // shape.
                                    if (Convert.ToDouble(DimValue.Text) == 0)
                                    {
                                        // This is the same removal state as the rectangle: NoBP
                                        // on, all other plate flags off and the outline emptied.
                                        NoBP = true;
                                        IsCustomBP = false;
                                        IsCircularBP = false;
                                        IsCustomStandardBP = false;
                                        IsCircularCustomStandardBP = false;
                                        BPPointsList.Clear();
                                        Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                                        {
                                            GraphicalObjectRenderer(TempAnchorPointsList);
                                            ResetTransparentView();
                                        }));
                                        Task.Factory.StartNew(() =>
                                        {
                                            try
                                            {
                                                TriggerValueChangeFromGeometryToControls(Constants.Const_noneplateShape);
                                                // Only the recorded shape name differs from the
                                                // rectangular removal path. It lets the triangle be
                                                // restored later.
                                                RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.OriginalPlateShape = "Triangle";
                                            }
                                            catch (Exception ex)
                                            {
                                                applicationLogger.ErrorAsync("Error in CBP -OnDimensionValueEdit() - TriggerValueChangeFromGeometryToControls - BasePlateTriangleDim - No Plate : ", ex);
                                            }
                                        });
                                        break;
                                    }
                                    else if (BPPointsList.Count > 0)
                                    {
                                        // The guard tests BPPointsList, which the zero path
                                        // empties. Typing 0 and then 200 for the same dimension
                                        // therefore clears the outline first, then finds it empty
                                        // and skips regeneration, yet the redraw and the
                                        // custom-plate update below still run.
                                        BPSize = Convert.ToDouble(DimValue.Text);
                                        // CustomBPSize keeps the user-entered size separately from
                                        // BPSize.
                                        CustomBPSize = BPSize;
                                        // The side count is the only difference between the
                                        // polygon cases. The copy two lines below takes
                                        // BPPointsList as the regenerated outline.
                                        CalculateBPPoints(BPSize, 3);
                                        IsCustomStandardBP = true;
                                        IsCustomBP = true;
                                        CustomBPPoints.Clear();
                                        // As in the rectangle case, the custom list ends up
                                        // sharing point objects with BPPointsList.
                                        CustomBPPoints.AddRange(BPPointsList);
                                    }
                                    Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                                    {
                                        GraphicalObjectRenderer(TempAnchorPointsList);
                                        ResetTransparentView();
                                    }));
                                    Task.Factory.StartNew(() =>
                                    {
                                        try
                                        {
                                            TriggerValueChangeFromGeometryToControls(Constants.Const_CustomPlate);
                                            // The polygon and circle paths mark the plate and
                                            // anchors as edited, while the rectangular path clears
                                            // the flag. The zero paths leave it as it was.
                                            Globals.Default.IsEditedPlateAndAnchor = true;
                                            RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.OriginalPlateShape = "Triangle";
                                        }
                                        catch (Exception ex)
                                        {
                                            applicationLogger.ErrorAsync("Error in CBP -OnDimensionValueEdit() - TriggerValueChangeFromGeometryToControls - BasePlateTriangleDim - Custom Plate : ", ex);
                                        }
                                    });                                    
                                    break;
                                // This is the same flow as the triangle case, using 5 sides.
                                case "BasePlatePentagonDim":
                                    // The pentagon keeps the triangle's order of steps: clear the
                                    // circular flag, set ExecAxisForceMoment, then branch on zero.
                                    IsCircularCustomStandardBP = false;
                                    ExecAxisForceMoment = true;
                                    if (Convert.ToDouble(DimValue.Text) == 0)
                                    {
                                        NoBP = true;
                                        IsCustomBP = false;
                                        IsCircularBP = false;
                                        IsCustomStandardBP = false;
                                        IsCircularCustomStandardBP = false;
                                        BPPointsList.Clear();
                                        Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                                        {
                                            GraphicalObjectRenderer(TempAnchorPointsList);
                                            ResetTransparentView();
                                        }));
                                        Task.Factory.StartNew(() =>
                                        {
                                            try
                                            {
                                                TriggerValueChangeFromGeometryToControls(Constants.Const_noneplateShape);
                                                // The pentagon is recorded as the original shape, so
                                                // the plate can be restored as a pentagon.
                                                RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.OriginalPlateShape = "Pentagon";
                                            }
                                            catch (Exception ex)
                                            {
                                                applicationLogger.ErrorAsync("Error in CBP -OnDimensionValueEdit() - TriggerValueChangeFromGeometryToControls - BasePlatePentagonDim - No Plate : ", ex);
                                            }
                                        });
                                        break;
                                    }
                                    else if (BPPointsList.Count > 0)
                                    {
                                        BPSize = Convert.ToDouble(DimValue.Text);
                                        CustomBPSize = BPSize;
                                        // Five sides. After this call BPSize and CustomBPSize both
                                        // hold the typed value. For example, typing 250 leaves
                                        // both at 250.
                                        CalculateBPPoints(BPSize, 5);
                                        IsCustomStandardBP = true;
                                        IsCustomBP = true;
                                        CustomBPPoints.Clear();
                                        CustomBPPoints.AddRange(BPPointsList);
                                    }
                                    Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                                    {
                                        GraphicalObjectRenderer(TempAnchorPointsList);
                                        ResetTransparentView();
                                    }));
                                    Task.Factory.StartNew(() =>
                                    {
                                        try
                                        {
                                            TriggerValueChangeFromGeometryToControls(Constants.Const_CustomPlate);
                                            Globals.Default.IsEditedPlateAndAnchor = true;
                                            // The shape name is recorded last, after the controls
                                            // update and the edited flag.
                                            RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.OriginalPlateShape = "Pentagon";
                                        }
                                        catch (Exception ex)
                                        {
                                            applicationLogger.ErrorAsync("Error in CBP -OnDimensionValueEdit() - TriggerValueChangeFromGeometryToControls -  Custom Pentagon : ", ex);
                                        }
                                    });                                    
                                    break;
                                // This is the same flow as the triangle case, using 6 sides.
                                case "BasePlateHexagonDim":
                                    // The hexagon follows the same sequence as the other polygons,
                                    // with only the side count and shape name changed.
                                    IsCircularCustomStandardBP = false;
                                    ExecAxisForceMoment = true;
                                    if (Convert.ToDouble(DimValue.Text) == 0)
                                    {
                                        NoBP = true;
                                        IsCustomBP = false;
                                        IsCircularBP = false;
                                        IsCustomStandardBP = false;
                                        IsCircularCustomStandardBP = false;
                                        BPPointsList.Clear();
                                        Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                                        {
                                            GraphicalObjectRenderer(TempAnchorPointsList);
                                            ResetTransparentView();
                                        }));
                                        Task.Factory.StartNew(() =>
                                        {
                                            try
                                            {
                                                TriggerValueChangeFromGeometryToControls(Constants.Const_noneplateShape);
                                                // A removed hexagon still records "Hexagon", so it
                                                // can be restored later.
                                                RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.OriginalPlateShape = "Hexagon";
                                            }
                                            catch (Exception ex)
                                            {
                                                applicationLogger.ErrorAsync("Error in CBP -OnDimensionValueEdit() - TriggerValueChangeFromGeometryToControls - BasePlateHexagonDim -  No Plate Hexagon : ", ex);
                                            }
                                        });
                                        break;
                                    }
                                    else if (BPPointsList.Count > 0)
                                    {
                                        BPSize = Convert.ToDouble(DimValue.Text);
                                        CustomBPSize = BPSize;
                                        // Six sides. Like the other polygons, the new outline is
                                        // generated from the size alone, not from the previous
                                        // points, so any manual point edits are replaced.
                                        CalculateBPPoints(BPSize, 6);
                                        IsCustomStandardBP = true;
                                        IsCustomBP = true;
                                        CustomBPPoints.Clear();
                                        CustomBPPoints.AddRange(BPPointsList);
                                    }
                                    Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                                    {
                                        GraphicalObjectRenderer(TempAnchorPointsList);
                                        ResetTransparentView();
                                    }));
                                    Task.Factory.StartNew(() =>
                                    {
                                        try
                                        {
                                            TriggerValueChangeFromGeometryToControls(Constants.Const_CustomPlate);
                                            Globals.Default.IsEditedPlateAndAnchor = true;
                                            // The name is written after the controls update, as in
                                            // the other polygon tasks.
                                            RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.OriginalPlateShape = "Hexagon";
                                        }
                                        catch (Exception ex)
                                        {
                                            applicationLogger.ErrorAsync("Error in CBP -OnDimensionValueEdit() - TriggerValueChangeFromGeometryToControls - BasePlateHexagonDim - Custom Hexagon : ", ex);
                                        }
                                    });                                    
                                    break;
                                // This is the same flow as the triangle case, using 8 sides.
                                case "BasePlateOctagonDim":
                                    // The octagon is the last polygon case and repeats the same
                                    // steps.
                                    IsCircularCustomStandardBP = false;
                                    ExecAxisForceMoment = true;
                                    if (Convert.ToDouble(DimValue.Text) == 0)
                                    {
                                        NoBP = true;
                                        IsCustomBP = false;
                                        IsCircularBP = false;
                                        IsCustomStandardBP = false;
                                        IsCircularCustomStandardBP = false;
                                        BPPointsList.Clear();
                                        Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                                        {
                                            GraphicalObjectRenderer(TempAnchorPointsList);
                                            ResetTransparentView();
                                        }));
                                        Task.Factory.StartNew(() =>
                                        {
                                            try
                                            {
                                                TriggerValueChangeFromGeometryToControls(Constants.Const_noneplateShape);
                                                // A removed octagon records "Octagon" as its
                                                // original shape.
                                                RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.OriginalPlateShape = "Octagon";
                                            }
                                            catch (Exception ex)
                                            {
                                                applicationLogger.ErrorAsync("Error in CBP -OnDimensionValueEdit() - TriggerValueChangeFromGeometryToControls - BasePlateOctagonDim - No Plate Octagon : ", ex);
                                            }
                                        });
                                        break;
                                    }
                                    else if (BPPointsList.Count > 0)
                                    {
                                        BPSize = Convert.ToDouble(DimValue.Text);
                                        CustomBPSize = BPSize;
                                        // Eight sides, otherwise identical to the triangle flow.
                                        CalculateBPPoints(BPSize, 8);
                                        IsCustomStandardBP = true;
                                        IsCustomBP = true;
                                        CustomBPPoints.Clear();
                                        CustomBPPoints.AddRange(BPPointsList);
                                    }
                                    Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                                    {
                                        GraphicalObjectRenderer(TempAnchorPointsList);
                                        ResetTransparentView();
                                    }));
                                    Task.Factory.StartNew(() =>
                                    {
                                        try
                                        {
                                            TriggerValueChangeFromGeometryToControls(Constants.Const_CustomPlate);
                                            Globals.Default.IsEditedPlateAndAnchor = true;
                                            // The octagon records its name after the controls
                                            // update, like the other polygon tasks.
                                            RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.OriginalPlateShape = "Octagon";
                                        }
                                        catch (Exception ex)
                                        {
                                            applicationLogger.ErrorAsync("Error in CBP -OnDimensionValueEdit() - TriggerValueChangeFromGeometryToControls - BasePlateOctagonDim - Custom Octagon : ", ex);
                                        }
                                    });                                    
                                    break;
                                // Unlike the polygon cases, IsCircularCustomStandardBP is not
                                // reset at the start here. It is set to true below only when a
                                // circle is actually regenerated.
                                case "BasePlateCircleDim":
                                    // The circle branch sets ExecAxisForceMoment but leaves
                                    // IsCircularCustomStandardBP as it was until a circle is
                                    // actually regenerated below.
                                    ExecAxisForceMoment = true;
                                    // A zero value removes the plate, as in the other shapes, and
                                    // records the circle as the original shape.
                                    if (Convert.ToDouble(DimValue.Text) == 0)
                                    {
                                        NoBP = true;
                                        IsCustomBP = false;
                                        IsCircularBP = false;
                                        IsCustomStandardBP = false;
                                        // The circular-custom flag is cleared on removal, so a
                                        // circle restored later starts from the non-custom state.
                                        IsCircularCustomStandardBP = false;
                                        BPPointsList.Clear();
                                        Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                                        {
                                            GraphicalObjectRenderer(TempAnchorPointsList);
                                            ResetTransparentView();
                                        }));
                                        Task.Factory.StartNew(() =>
                                        {
                                            try
                                            {
                                                TriggerValueChangeFromGeometryToControls(Constants.Const_noneplateShape);
                                                // OriginalPlateShape records "Circle", even though
                                                // the outline list was emptied, so the circular
                                                // shape can be restored later.
                                                RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.OriginalPlateShape = "Circle";
                                            }
                                            catch (Exception ex)
                                            {
                                                applicationLogger.ErrorAsync("Error in CBP -OnDimensionValueEdit() - TriggerValueChangeFromGeometryToControls - BasePlateCircleDim - No Plate Circle : ", ex);
                                            }
                                        });
                                        break;
                                    }
                                    else
                                    {
                                        // An already-customised circle stores only two reference
                                        // points in CustomBPPoints: the centre at the origin and a
                                        // point on the +X axis at the radius. For example, a typed
                                        // value of 300 gives the points (0,0,0) and (150,0,0).
                                        if (IsCustomBP)
                                        {
                                            // An already-custom circle is regenerated only if
                                            // CustomBPPoints has content. If that list is empty,
                                            // neither the size nor the points change, but the
                                            // redraw and update below still run.
                                            if(CustomBPPoints.Count > 0)
                                            {
                                                CustomCircularBPSize = Convert.ToDouble(DimValue.Text);
                                                // The single-argument overload is used for circles,
                                                // with the typed value as the size. The two
                                                // reference points below are then built from half of
                                                // that value.
                                                CalculateBPPoints(CustomCircularBPSize);
                                                IsCustomStandardBP = true;
                                                IsCustomBP = true;
                                                // IsCustomBP was already true in this branch; it is
                                                // assigned again so that both circle branches leave
                                                // the same set of flags behind.
                                                IsCircularCustomStandardBP = true;
                                                CustomBPPoints.Clear();
                                                CustomBPPoints.Add(new AnchorPoint(0, 0, 0));
                                                // The second point sits at half the typed value on
                                                // +X, so the pair encodes the radius rather than the
                                                // full outline.
                                                CustomBPPoints.Add(new AnchorPoint(CustomCircularBPSize / 2, 0, 0));
                                            }
                                        }
                                        else
                                        {
                                            // A circle that is not yet customised copies the full
                                            // regenerated outline into CustomBPPoints, the same as
                                            // the polygon cases.
                                            if (BPPointsList.Count > 0)
                                            {
                                                // Here the guard is BPPointsList, which the zero
                                                // path empties. A circle removed with 0 is therefore
                                                // not regenerated by typing a new diameter into this
                                                // path.
                                                CustomCircularBPSize = Convert.ToDouble(DimValue.Text);
                                                CalculateBPPoints(CustomCircularBPSize);
                                                IsCustomStandardBP = true;
                                                IsCustomBP = true;
                                                IsCircularCustomStandardBP = true;
                                                CustomBPPoints.Clear();
                                                // The first customisation of a circle keeps the full
                                                // generated outline. Later edits of the same circle
                                                // go through the branch above and replace it with
                                                // the two reference points.
                                                CustomBPPoints.AddRange(BPPointsList);
                                            }
                                        }                                        
                                    }
                                    Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                                    {
                                        GraphicalObjectRenderer(TempAnchorPointsList);
                                        ResetTransparentView();
                                    }));
                                    Task.Factory.StartNew(() =>
                                    {
                                        try
                                        {
                                            // The circle size is passed along explicitly. If
                                            // neither branch above ran, this is the
                                            // CustomCircularBPSize from an earlier edit.
                                            TriggerValueChangeFromGeometryToControls(Constants.Const_CustomPlate, CustomCircularBPSize);
                                            // The flag is set only after the controls update
                                            // returns, and only if it did not throw.
                                            Globals.Default.IsEditedPlateAndAnchor = true;
                                            RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.OriginalPlateShape = "Circle";
                                        }
                                        catch (Exception ex)
                                        {
                                            applicationLogger.ErrorAsync("Error in CBP -OnDimensionValueEdit() - TriggerValueChangeFromGeometryToControls - BasePlateCircleDim - Custom Circle : ", ex);
                                        }
                                    });                                    
                                    break;
                                // Every check below is a constant's Equals against the name. A
                                // name matching several constants takes the first in this order:
                                // base material thickness, plate thickness, the four edges, then
                                // standoff.
                                default:
                                    // Non-plate dimensions are matched against constants. Every
                                    // matched case here redraws synchronously and updates the
                                    // controls on the calling thread, not on a background task.
                                    if (Constants.Const_BmHeightDim.Equals(name))
                                    {
                                        // The model thickness is clamped to the allowed limits,
                                        // but the displayed value and the value sent to the
                                        // controls keep the raw entry. For example, if the upper
                                        // limit is 1000 and the user types 1200, the model uses
                                        // 1000 while 1200 is shown and passed on.
                                        if (Convert.ToDouble(DimValue.Text) > BMThicknessUpperLimit)
                                        {
                                            // Upper limit first: a value above it is replaced by
                                            // the limit. The else-if means a value cannot be
                                            // clamped twice, even if the limits were set
                                            // inconsistently.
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
                                        // The display value is the raw entry, so the dimension
                                        // label shows what was typed even when the model thickness
                                        // was clamped.
                                        BMThicknessDisplayValue = Convert.ToDouble(DimValue.Text);
                                        Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                                        {
                                            GraphicalObjectRenderer(TempAnchorPointsList);
                                            ResetTransparentView();
                                        }));
                                        // This call runs on the current thread and is not wrapped
                                        // in its own try. An exception here reaches the outer
                                        // catch and skips the popup close, the refresh and the
                                        // validations.
                                        TriggerValueChangeFromGeometryToControls(name, Convert.ToDouble(DimValue.Text), true, false);
                                    }
                                    else if (Constants.Const_BpHeightDim.Equals(name))
                                    {
                                        // Any limit handling for the plate thickness is left to
                                        // SetBPThickness. The raw value is still what gets
                                        // forwarded to the controls.
                                        SetBPThickness(Convert.ToDouble(DimValue.Text));
                                        // SetBPThickness has already applied the value, so the
                                        // redraw reflects the thickness it stored.
                                        Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                                        {
                                            GraphicalObjectRenderer(TempAnchorPointsList);
                                            ResetTransparentView();
                                        }));
                                        // The raw text is parsed a third time for this call, so
                                        // the controls receive the typed value rather than
                                        // whatever SetBPThickness stored.
                                        TriggerValueChangeFromGeometryToControls(name, Convert.ToDouble(DimValue.Text), true, false);
                                    }
                                    else if (Constants.Const_EdgeCXMinus.Equals(name))
                                    {
                                        // Positive infinity stands for an unbounded edge on the -X
                                        // side. The stored edge value falls back to EdgeLevy and
                                        // the edge is marked inactive. The raw infinity is still
                                        // forwarded to the controls.
                                        if (Convert.ToDouble(DimValue.Text) == double.PositiveInfinity)
                                        {
                                            EdgeCxMinusValue = EdgeLevy;
                                            IsActiveLeft = false;
                                            IsEdgeCxMinusInfinity = true;
                                        }
                                        else
                                        {
                                            // A finite value is stored as typed and marks the -X
                                            // edge active. The active flag and the infinity flag
                                            // always move in opposite directions.
                                            EdgeCxMinusValue = Convert.ToDouble(DimValue.Text);
                                            IsActiveLeft = true;
                                            IsEdgeCxMinusInfinity = false;
                                        }
                                        // The infinity state is mirrored into Globals, so code
                                        // outside this control sees the same edge condition.
                                        Globals.Default.IsEdgeCxMinusInfinity = IsEdgeCxMinusInfinity;
                                        // The redraw comes after the edge values and flags are
                                        // set, so the renderer sees the new edge state.
                                        Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                                        {
                                            GraphicalObjectRenderer(TempAnchorPointsList);
                                            ResetTransparentView();
                                        }));
                                        TriggerValueChangeFromGeometryToControls(name, Convert.ToDouble(DimValue.Text), true, false);
                                    }
                                    else if (Constants.Const_EdgeCXPlus.Equals(name))
                                    {
                                        // This follows the same infinity rule as the -X edge.
                                        // Editing the +X edge also sets ExecAxisForceMoment, while
                                        // the -X edge does not.
                                        if (Convert.ToDouble(DimValue.Text) == double.PositiveInfinity)
                                        {
                                            // The +X edge sets IsActiveRight before the stored
                                            // value, in a different order from the -X edge; both
                                            // end in the same state.
                                            IsActiveRight = false;
                                            EdgeCxPlusValue = EdgeLevy;
                                            IsEdgeCxPlusInfinity = true;
                                        }
                                        else
                                        {
                                            EdgeCxPlusValue = Convert.ToDouble(DimValue.Text);
                                            IsActiveRight = true;
                                            IsEdgeCxPlusInfinity = false;
                                        }
                                        // ExecAxisForceMoment is set after both the infinite and
                                        // finite outcomes, so any +X edge edit sets it.
                                        ExecAxisForceMoment = true;
                                        // Globals mirrors the local infinity flag after it has
                                        // been decided for this edit.
                                        Globals.Default.IsEdgeCxPlusInfinity = IsEdgeCxPlusInfinity;
                                        Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                                        {
                                            GraphicalObjectRenderer(TempAnchorPointsList);
                                            ResetTransparentView();
                                        }));
                                        TriggerValueChangeFromGeometryToControls(name, Convert.ToDouble(DimValue.Text), true, false);
                                    }
                                    else if (Constants.Const_EdgeCYMinus.Equals(name))
                                    {
                                        // This follows the same infinity rule for the -Y edge, and
                                        // like -X it does not set ExecAxisForceMoment.
                                        if (Convert.ToDouble(DimValue.Text) == double.PositiveInfinity)
                                        {
                                            // The -Y edge falls back to EdgeLevy like the other
                                            // edges and marks the back side inactive.
                                            EdgeCyMinusValue = EdgeLevy;
                                            IsActiveBack = false;
                                            IsEdgeCyMinusInfinity = true;
                                        }
                                        else
                                        {
                                            EdgeCyMinusValue = Convert.ToDouble(DimValue.Text);
                                            IsActiveBack = true;
                                            IsEdgeCyMinusInfinity = false;
                                        }
                                        // The -Y infinity state is mirrored into Globals, the same
                                        // as the other three edges.
                                        Globals.Default.IsEdgeCyMinusInfinity = IsEdgeCyMinusInfinity;
                                        Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                                        {
                                            GraphicalObjectRenderer(TempAnchorPointsList);
                                            ResetTransparentView();
                                        }));
                                        TriggerValueChangeFromGeometryToControls(name, Convert.ToDouble(DimValue.Text), true, false);
                                    }
                                    else if (Constants.Const_EdgeCYPlus.Equals(name))
                                    {
                                        // This follows the same infinity rule for the +Y edge, and
                                        // like +X it sets ExecAxisForceMoment.
                                        if (Convert.ToDouble(DimValue.Text) == double.PositiveInfinity)
                                        {
                                            // The +Y edge controls IsActiveFront; infinity makes
                                            // the front side inactive.
                                            EdgeCyPlusValue = EdgeLevy;
                                            IsActiveFront = false;
                                            IsEdgeCyPlusInfinity = true;
                                        }
                                        else
                                        {
                                            EdgeCyPlusValue = Convert.ToDouble(DimValue.Text);
                                            IsActiveFront = true;
                                            IsEdgeCyPlusInfinity = false;
                                        }
                                        // As with +X, this is set for both infinite and finite +Y
                                        // values.
                                        ExecAxisForceMoment = true;
                                        Globals.Default.IsEdgeCyPlusInfinity = IsEdgeCyPlusInfinity;
                                        Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                                        {
                                            GraphicalObjectRenderer(TempAnchorPointsList);
                                            ResetTransparentView();
                                        }));
                                        TriggerValueChangeFromGeometryToControls(name, Convert.ToDouble(DimValue.Text), true, false);
                                    }
                                    else if (Constants.Const_StandOffDim.Equals(name))
                                    {
                                        // The standoff distance is stored without any range check
                                        // here. Validate with Const_StandOffDim near the end of
                                        // the method checks it after the redraw and the controls
                                        // update.
                                        StandOffDistance = Convert.ToDouble(DimValue.Text);
                                        Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                                        {
                                            GraphicalObjectRenderer(TempAnchorPointsList);
                                            ResetTransparentView();
                                        }));
                                        // Like the other default-branch updates, this call runs on
                                        // the calling thread before the selection is cleared.
                                        TriggerValueChangeFromGeometryToControls(name, Convert.ToDouble(DimValue.Text), true, false);
                                    }
                                    else
                                    {
                                        // Any other dimension name updates only the controls, with
                                        // the final argument set to true. Nothing is redrawn here.
                                        TriggerValueChangeFromGeometryToControls(name, Convert.ToDouble(DimValue.Text), true, true);
                                    }
                                    // None of the default-branch updates start a background task,
                                    // so by this break the controls already hold the new value.
                                    break;
                            }
                        }
                        // The dimension is deselected after the edit so the next edit starts
                        // without a selection.
                        if (SelectedDim != null)
                        {
                            // Only the dimension is deselected. SelectedTextLabel keeps its
                            // selection state after a label-driven edit.
                            SelectedDim.Selected = false;
                        }
                    }
                    else if (SelectedText != null && SelectedText.Selected)
                    {
                        // Load arrows are matched by substring of the line type name, in the order
                        // force X, Y, Z, then moment X, Y, Z. The order matters if one constant is
                        // contained in another.
                        if (SelectedText.LineTypeName.Contains(Constants.XStraightArrow))
                        {
                            // The force value is stored as typed; a negative force reaches here
                            // only when IsMomentForceAxisValueChanged allowed the minus sign.
                            ForceXAxisValue = Convert.ToDouble(DimValue.Text);
                            // The arrow geometry is rebuilt with the new magnitude before the
                            // scene is rendered.
                            DrawStraightArrow(Vector3D.AxisX, ForceXAxisValue);
                            // The arrow was rebuilt just before, so this render shows the new
                            // magnitude.
                            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                            {
                                GraphicalObjectRenderer(TempAnchorPointsList);
                                ResetTransparentView();
                            }));
                            // The lambda reads the ForceXAxisValue member when the task runs, not
                            // when it is queued.
                            Task.Factory.StartNew(() =>
                            {
                                try
                                {
                                    // Forces use the Const_ForceXAxis key rather than the arrow's
                                    // line type name, so the controls are addressed by axis.
                                    TriggerValueChangeFromGeometryToControls(Constants.Const_ForceXAxis, ForceXAxisValue);
                                }
                                catch (Exception ex)
                                {
                                    applicationLogger.ErrorAsync("Error in CBP - OnDimensionValueEdit() - TriggerValueChangeFromGeometryToControls - XStraightArrow : ", ex);
                                }
                            });                            
                        }
                        else if (SelectedText.LineTypeName.Contains(Constants.YStraightArrow))
                        {
                            // The Y force follows the X force pattern: store, rebuild the arrow,
                            // redraw, then update the controls in the background.
                            ForceYAxisValue = Convert.ToDouble(DimValue.Text);
                            DrawStraightArrow(Vector3D.AxisY, ForceYAxisValue);
                            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                            {
                                GraphicalObjectRenderer(TempAnchorPointsList);
                                ResetTransparentView();
                            }));
                            Task.Factory.StartNew(() =>
                            {
                                try
                                {
                                    // Const_ForceYAxis identifies the Y force to the controls.
                                    TriggerValueChangeFromGeometryToControls(Constants.Const_ForceYAxis, ForceYAxisValue);
                                }
                                catch (Exception ex)
                                {
                                    applicationLogger.ErrorAsync("Error in CBP - OnDimensionValueEdit() - TriggerValueChangeFromGeometryToControls - YStraightArrow : ", ex);
                                }
                            });                            
                        }
                        else if (SelectedText.LineTypeName.Contains(Constants.ZStraightArrow))
                        {
                            // The Z force is handled identically with AxisZ.
                            ForceZAxisValue = Convert.ToDouble(DimValue.Text);
                            DrawStraightArrow(Vector3D.AxisZ, ForceZAxisValue);
                            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                            {
                                GraphicalObjectRenderer(TempAnchorPointsList);
                                ResetTransparentView();
                            }));
                            Task.Factory.StartNew(() =>
                            {
                                try
                                {
                                    // Const_ForceZAxis identifies the Z force to the controls.
                                    TriggerValueChangeFromGeometryToControls(Constants.Const_ForceZAxis, ForceZAxisValue);
                                }
                                catch (Exception ex)
                                {
                                    applicationLogger.ErrorAsync("Error in CBP - OnDimensionValueEdit() - TriggerValueChangeFromGeometryToControls - ZStraightArrow : ", ex);
                                }
                            });                            
                        }
                        else if (SelectedText.LineTypeName.Contains(Constants.XTwsitedArrow))
                        {
                            // Moments store the value and rebuild a twisted arrow instead of a
                            // straight one.
                            MomentXAxisValue = Convert.ToDouble(DimValue.Text);
                            DrawTwistedArrow(Vector3D.AxisX, MomentXAxisValue);
                            // Moment edits do the control update inside the dispatcher callback on
                            // the UI thread, not on a background task. The try here covers only
                            // the rendering, so an exception from
                            // TriggerValueChangeFromGeometryToControls propagates through Invoke
                            // into the outer catch, which skips the validations.
                            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                            {
                                try
                                {
                                    GraphicalObjectRenderer(TempAnchorPointsList); 
                                    ResetTransparentView();
                                }
                                catch (Exception ex)
                                {
                                    applicationLogger.ErrorAsync("Error in CBP - OnDimensionValueEdit() - TriggerValueChangeFromGeometryToControls - XTwsitedArrow : ", ex);
                                }
                                // This runs on the UI thread after the render attempt and before
                                // Invoke returns. The controls therefore hold the new moment
                                // before SelectedText is cleared.
                                TriggerValueChangeFromGeometryToControls(Constants.Const_MomentXAxis, MomentXAxisValue);
                            }));
                        }
                        else if (SelectedText.LineTypeName.Contains(Constants.YTwsitedArrow))
                        {
                            MomentYAxisValue = Convert.ToDouble(DimValue.Text);
                            DrawTwistedArrow(Vector3D.AxisY, MomentYAxisValue);
                            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                            {
                                try
                                {
                                    GraphicalObjectRenderer(TempAnchorPointsList);
                                    ResetTransparentView();
                                }
                                catch (Exception ex)
                                {
                                    applicationLogger.ErrorAsync("Error in CBP - OnDimensionValueEdit() - TriggerValueChangeFromGeometryToControls - YTwsitedArrow : ", ex);
                                }
                                // Same as the X moment: a render failure is logged, and the
                                // controls update still runs.
                                TriggerValueChangeFromGeometryToControls(Constants.Const_MomentYAxis, MomentYAxisValue);
                            }));
                        }
                        else if (SelectedText.LineTypeName.Contains(Constants.ZTwsitedArrow))
                        {
                            MomentZAxisValue = Convert.ToDouble(DimValue.Text);
                            DrawTwistedArrow(Vector3D.AxisZ, MomentZAxisValue);
                            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                            {
                                try
                                {
                                    GraphicalObjectRenderer(TempAnchorPointsList);
                                    ResetTransparentView();
                                }
                                catch (Exception ex)
                                {
                                    applicationLogger.ErrorAsync("Error in CBP - OnDimensionValueEdit() - TriggerValueChangeFromGeometryToControls - ZTwsitedArrow : ", ex);
                                }
                                // The Z moment completes the six load types matched by name.
                                TriggerValueChangeFromGeometryToControls(Constants.Const_MomentZAxis, MomentZAxisValue);
                            }));
                        }
                        else
                        {
                            // Any other text is forwarded using its own line type name as the key.
                            ExecAxisForceMoment = true;
                            // The name and the text are copied into locals before the task starts.
                            // SelectedText is set to null right after this branch, and the task
                            // may run later, so it must not read SelectedText or the text box
                            // itself.
                            string textLineTypeName = SelectedText.LineTypeName;
                            string textDimValue = DimValue.Text;
                            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                            {
                                GraphicalObjectRenderer(TempAnchorPointsList);
                                ResetTransparentView();
                            }));
                            Task.Factory.StartNew(() =>
                            {
                                try
                                {
                                    // On this path the text is parsed only inside the task. A
                                    // non-numeric entry is therefore logged by the task's catch,
                                    // while the handler carries on, closes the popup and runs the
                                    // validations.
                                    TriggerValueChangeFromGeometryToControls(textLineTypeName, Convert.ToDouble(textDimValue));
                                }
                                catch (Exception ex)
                                {
                                    applicationLogger.ErrorAsync("Error in CBP - OnDimensionValueEdit() - TriggerValueChangeFromGeometryToControls - Else Moment Block : ", ex);
                                }
                            });                            
                        }
                        // The text selection is cleared so a later edit does not apply to the same
                        // load again.
                        SelectedText = null;
                    }
                    else if (SelectedLabel != null)
                    {
                        // A label is accepted if it is either selected or merely selectable. Its
                        // Uid is matched in the same order as SelectedText above.
                        if (SelectedLabel.Selected || SelectedLabel.Selectable)
                        {
                            // Labels use their Uid where texts use LineTypeName. The same
                            // constants and order decide which load is edited.
                            if (SelectedLabel.Uid.Contains(Constants.XStraightArrow))
                            {
                                // The label path repeats the text path for the X force: store,
                                // rebuild the arrow, redraw, then a background controls update.
                                ForceXAxisValue = Convert.ToDouble(DimValue.Text);
                                DrawStraightArrow(Vector3D.AxisX, ForceXAxisValue);
                                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                                {
                                    GraphicalObjectRenderer(TempAnchorPointsList);
                                    ResetTransparentView();
                                }));
                                Task.Factory.StartNew(() =>
                                {
                                    try
                                    {
                                        TriggerValueChangeFromGeometryToControls(Constants.Const_ForceXAxis, ForceXAxisValue);
                                    }
                                    catch (Exception ex)
                                    {
                                        applicationLogger.ErrorAsync("Error in CBP - OnDimensionValueEdit() - TriggerValueChangeFromGeometryToControls - XStraightArrow : ", ex);
                                    }
                                });                                
                            }
                            else if (SelectedLabel.Uid.Contains(Constants.YStraightArrow))
                            {
                                // Y force through a label, handled the same way as through a text.
                                ForceYAxisValue = Convert.ToDouble(DimValue.Text);
                                DrawStraightArrow(Vector3D.AxisY, ForceYAxisValue);
                                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                                {
                                    GraphicalObjectRenderer(TempAnchorPointsList);
                                    ResetTransparentView();
                                }));
                                Task.Factory.StartNew(() =>
                                {
                                    try
                                    {
                                        TriggerValueChangeFromGeometryToControls(Constants.Const_ForceYAxis, ForceYAxisValue);
                                    }
                                    catch (Exception ex)
                                    {
                                        applicationLogger.ErrorAsync("Error in CBP - OnDimensionValueEdit() - TriggerValueChangeFromGeometryToControls - YStraightArrow", ex);
                                    }
                                });                                
                            }
                            else if (SelectedLabel.Uid.Contains(Constants.ZStraightArrow))
                            {
                                // Z force through a label, handled the same way as through a text.
                                ForceZAxisValue = Convert.ToDouble(DimValue.Text);
                                DrawStraightArrow(Vector3D.AxisZ, ForceZAxisValue);
                                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                                {
                                    GraphicalObjectRenderer(TempAnchorPointsList);
                                    ResetTransparentView();
                                }));
                                Task.Factory.StartNew(() =>
                                {
                                    try
                                    {
                                        TriggerValueChangeFromGeometryToControls(Constants.Const_ForceZAxis, ForceZAxisValue);
                                    }
                                    catch (Exception ex)
                                    {
                                        applicationLogger.ErrorAsync("Error in CBP - OnDimensionValueEdit() - TriggerValueChangeFromGeometryToControls - ZStraightArrow", ex);
                                    }
                                });                                
                            }
                            else if (SelectedLabel.Uid.Contains(Constants.XTwsitedArrow))
                            {
                                // X moment through a label: the controls update runs inside the
                                // dispatcher callback, as on the text path.
                                MomentXAxisValue = Convert.ToDouble(DimValue.Text);
                                DrawTwistedArrow(Vector3D.AxisX, MomentXAxisValue);
                                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                                {
                                    try
                                    {
                                        GraphicalObjectRenderer(TempAnchorPointsList);
                                        ResetTransparentView();
                                    }
                                    catch (Exception ex)
                                    {
                                        applicationLogger.ErrorAsync("Error in CBP - OnDimensionValueEdit() - TriggerValueChangeFromGeometryToControls - XTwsitedArrow", ex);
                                    }
                                    TriggerValueChangeFromGeometryToControls(Constants.Const_MomentXAxis, MomentXAxisValue);
                                }));
                            }
                            else if (SelectedLabel.Uid.Contains(Constants.YTwsitedArrow))
                            {
                                // Y moment through a label, the same as the X moment.
                                MomentYAxisValue = Convert.ToDouble(DimValue.Text);
                                DrawTwistedArrow(Vector3D.AxisY, MomentYAxisValue);
                                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                                {
                                    try
                                    {
                                        GraphicalObjectRenderer(TempAnchorPointsList);
                                        ResetTransparentView();
                                    }
                                    catch (Exception ex)
                                    {
                                        applicationLogger.ErrorAsync("Error in CBP - OnDimensionValueEdit() - TriggerValueChangeFromGeometryToControls - YTwsitedArrow", ex);
                                    }
                                    TriggerValueChangeFromGeometryToControls(Constants.Const_MomentYAxis, MomentYAxisValue);
                                }));
                            }
                            else if (SelectedLabel.Uid.Contains(Constants.ZTwsitedArrow))
                            {
                                // Z moment through a label, the same as the X moment.
                                MomentZAxisValue = Convert.ToDouble(DimValue.Text);
                                DrawTwistedArrow(Vector3D.AxisZ, MomentZAxisValue);
                                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                                {
                                    try
                                    {
                                        GraphicalObjectRenderer(TempAnchorPointsList);
                                        ResetTransparentView();
                                    }
                                    catch (Exception ex)
                                    {
                                        applicationLogger.ErrorAsync("Error in CBP - OnDimensionValueEdit() - TriggerValueChangeFromGeometryToControls - ZTwsitedArrow", ex);
                                    }
                                    TriggerValueChangeFromGeometryToControls(Constants.Const_MomentZAxis, MomentZAxisValue);
                                }));
                            }
                            else
                            {
                                ExecAxisForceMoment = true;
                                // These locals exist for the same reason as in the text fallback:
                                // SelectedLabel is nulled before the task is guaranteed to run.
                                string labelUid = SelectedLabel.Uid;
                                string labelDimValue = DimValue.Text;
                                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                                {
                                    GraphicalObjectRenderer(TempAnchorPointsList);
                                    ResetTransparentView();
                                }));
                                Task.Factory.StartNew(() =>
                                {
                                    try
                                    {
                                        // A non-numeric label value throws here inside the task
                                        // and is only logged, not reported to the outer handlers.
                                        TriggerValueChangeFromGeometryToControls(labelUid, Convert.ToDouble(labelDimValue));
                                    }
                                    catch (Exception ex)
                                    {
                                        applicationLogger.ErrorAsync("Error in CBP -OnDimensionValueEdit() - TriggerValueChangeFromGeometryToControls - ZMoment Else bolck", ex);
                                    }
                                });                                
                            }
                            // The label reference is cleared only when it was acted on. A label
                            // that is neither selected nor selectable stays referenced.
                            SelectedLabel = null;
                        }
                    }
                    // The popup is closed and the border reset only when the input was accepted.
                    // The rejected-input branches above leave it open.
                    DimPopup.IsOpen = false;
                    // Clearing the brush drops whatever border colour the box was given, such as
                    // one applied by earlier validation feedback.
                    DimValue.BorderBrush = null;
                }
                // Show or hide the dimensions
                ShowOrHideBasePlateDimensions();
                // The visibility of every dimension group is refreshed after any edit, including a
                // rejected one, because a plate removal or an edge change can hide or show
                // dimensions.
                ShowOrHideBaseMaterialDimensions();
                // Anchor spacing dimensions are refreshed after the plate and base material ones,
                // so the plate state set in this edit is already in place.
                ShowOrHideAnchorSpacingDimensions();
                // The loads are refreshed after the dimension groups, including arrows that were
                // just rebuilt with new magnitudes.
                ShowOrHideLoads();
                // Anchor numbering is refreshed on every call, even for edits that did not touch
                // anchors.
                ShowOrHideAnchorNumbering();
                // Profile dimensions are refreshed last, before validation starts.
                ShowOrHideProfileDimensions();
                // Validate the Graphical UI pre requisite.
                
                Validate(Constants.Const_ValidateAnchorToProfile);
                // The validations run in this order on every call. The plate-minimum-angle check
                // only runs when the FEAEnabled app setting is exactly "true", case-sensitive.
                Validate(Constants.Const_ValidateProfileToPlate);
                // The plate-to-base-material check follows the profile-to-plate check. At this
                // point the background control updates started above may still be running.
                Validate(Constants.Const_ValidatePlateToBM);
                // The base plate thickness check sees the value stored by SetBPThickness, or the
                // old value if another dimension was edited.
                Validate(Constants.Const_BasePlateThickness);
                // The single-anchor check runs after the plate checks, so it sees a plate removed
                // by a zero entry in this same call.
                Validate(Constants.Const_Single_Anchor_No_BP);
                // The standoff condition is checked before the standoff distance itself.
                Validate(Constants.Const_ValidateStandoffCondition);
                // The same constant names both the standoff dimension and this validation, which
                // checks the StandOffDistance stored above.
                Validate(Constants.Const_StandOffDim);
                // A missing key returns null, so the check is skipped.
                if (ConfigurationManager.AppSettings["FEAEnabled"] == "true")
                {
                    // The minimum-angle check is added last, after all unconditional validations.
                    Validate(Constants.Const_ValidateBPMinAngle);
                }
                // This end line is reached only when nothing threw, so its timestamp minus the
                // entry one gives the handler's own duration, excluding background tasks still
                // running.
                applicationLogger.DebugAsync("############ Performance - End: " + DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss.fff tt") + " ############"); // Function end
            }
            catch (EyeshotException ex)
            {
                // EyeshotException is caught before Exception, and the order matters: the general
                // catch would otherwise take Eyeshot errors too. Both catches only log, so the
                // method never rethrows.
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function OnDimensionValueEdit(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function OnDimensionValueEdit(): ", ex);
            }
            // The global NoBP flag is refreshed from the local state on every exit path, including
            // after a logged exception.
            Globals.Default.NoBP = NoBP; // Setting the Global field for whether the Plate is none.
            // This is lowered only after all validations have run, so they still see the edit in
            // progress.
            Globals.Default.IsPlateShapeDimensionsChange = false;
            // Check3DHit is lowered last, after NoBP has been published to Globals.
            Globals.Default.Check3DHit = false;
        }


        #endregion Event methods

    }
}
