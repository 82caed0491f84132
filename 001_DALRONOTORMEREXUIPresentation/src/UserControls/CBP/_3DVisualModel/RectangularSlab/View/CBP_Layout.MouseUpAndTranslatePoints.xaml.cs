/*
 * Handles mouse release over the base-plate 3D viewport and builds anchor point layouts. On
 * release it clears the pressed-button flags and closes any open inline edit. It then checks the
 * label or entity under the cursor, and either opens the DimValue popup to edit a dimension, label
 * or text, or flips the sign of a force or moment arrow. Click-to-click state lives in the class
 * fields ArrLst, SelectedDim, SelectedLabel, SelectedTextLabel and SelectedText. A non-empty
 * ArrLst marks an open edit, which the next release deselects before the new hit is examined.
 * TranslatePoints fills TempAnchorPointsList for a named pattern, then recalibrates and optionally
 * rotates it.
 */
using BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.MasonryLogic.Services;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using System;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    /// <summary>
    /// Interaction logic for CBP_Layout.xaml
    /// </summary>
    public partial class CBP_Layout : UserControl
    {
        #region Mouse Up
        /// <summary>
        /// Runs in a fixed order: clear button flags, close the previous edit, handle a label hit,
        /// handle an entity hit, then set btn_Infinity. A label and an entity can both be under the
        /// cursor in one click. In that case the entity branch runs second, so its popup size,
        /// EditValue and ArrLst replace the label's, while SelectedLabel or SelectedTextLabel keeps
        /// the label.
        /// </summary>
        void ViewportLayout_CBP_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The flags are cleared before the try and before the IsLoaded check, so a release
            // still ends the drag state even when the viewport is not ready or later code throws.
            if (e.ChangedButton == MouseButton.Right)
            {
                _isRightButtonDown = false;
            }
            else if (e.ChangedButton == MouseButton.Left)
            {
                _isLeftButtonDown = false;
            }
            else if (e.ChangedButton == MouseButton.Middle)
            {
                _isMiddleButtonDown = false;
            }
            try
            {
                // An unloaded viewport ends the handler here, so no popup or selection state
                // changes.
                if (!ViewportLayout_CBP.IsLoaded)
                    return;
                if (ViewportLayout_CBP != null && e != null && ViewportLayout_CBP.Entities != null)
                {
                    // Every popup path below indexes ActiveViewport.Labels or reads it with
                    // FirstOrDefault, so nothing runs unless that collection exists.
                    if (ViewportLayout_CBP.ActiveViewport.Labels != null)
                    {
                        ViewportLayout_CBP.GetMousePosition(e);
                        // Both lookups return -1 when nothing is under the cursor; each later
                        // branch checks for that value before indexing Entities or Labels.
                        int selectedEntityIndex = ViewportLayout_CBP.GetEntityUnderMouseCursor(devDept.Graphics.RenderContextUtility.ConvertPoint(ViewportLayout_CBP.GetMousePosition(e)));
                        ViewportLayout_CBP.GetMousePosition(e);
                        int selectedLabelIndex = ViewportLayout_CBP.GetLabelUnderMouseCursor(devDept.Graphics.RenderContextUtility.ConvertPoint(ViewportLayout_CBP.GetMousePosition(e)));
                        // Toolbar buttons 9 and 10 get their default and hover images back on
                        // every qualifying release, whatever was hit.
                        ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[9].Image = showIcon;
                        ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[9].HoverImage = activeShowIcon;
                        ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[10].Image = heatmapInActiveIcon;
                        ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[10].HoverImage = heatmapActiveIcon;
                        // A non-empty ArrLst means the previous click left an edit open. Closing
                        // it here means at most one popup edit exists after this method returns.
                        if (ArrLst != null && ArrLst.Count > 0)
                        {
                            DimPopup.IsOpen = false;
                            // Only the first non-null field in the order dimension, leader label,
                            // text label, text entity is deselected. The fields themselves are not
                            // set to null here, so SelectedDim keeps its value for the
                            // btn_Infinity check at the end.
                            if (SelectedDim != null)
                                SelectedDim.Selected = false;
                            else if (SelectedLabel != null)
                                SelectedLabel.Selected = false;
                            else if (SelectedTextLabel != null)
                                SelectedTextLabel.Selected = false;
                            else if (SelectedText != null)
                                SelectedText.Selected = false;
                            // Invalidate redraws the viewport so the cleared Selected flag shows
                            // at once.
                            ViewportLayout_CBP.Invalidate();
                            DimValue.EditValue = string.Empty;
                            // Setting ArrLst to null stops a later release from closing the same
                            // edit twice.
                            ArrLst = null;
                        }
                        // While panning is active, neither labels nor entities open an editor, and
                        // arrows are not flipped.
                        if (selectedLabelIndex != -1 && !IsActivePan)
                        {
                            var selectedLabel = ViewportLayout_CBP.ActiveViewport.Labels[selectedLabelIndex];
                            if (selectedLabel != null)
                            {
                                // LeaderAndText labels open the popup only when they are already
                                // Selected, so a click that selects one does not also start
                                // editing it in the same release.
                                if (selectedLabel is devDept.Eyeshot.Control.Labels.LeaderAndText)
                                {
                                    var l = (devDept.Eyeshot.Control.Labels.LeaderAndText)selectedLabel;
                                    if (l.Selected)
                                    {
                                        // Uids built as "Label" plus one of the six force or
                                        // moment arrow constants get numeric limits and the
                                        // trimming handler. Any other selected leader label still
                                        // opens the popup, but keeps whatever width and MaxLength
                                        // an earlier click left.
                                        if (l.Uid == "Label" + DALRONO.TORMEREX.Shared.Constants.XStraightArrow
                                            || l.Uid == "Label" + DALRONO.TORMEREX.Shared.Constants.XTwsitedArrow
                                            || l.Uid == "Label" + DALRONO.TORMEREX.Shared.Constants.YStraightArrow
                                            || l.Uid == "Label" + DALRONO.TORMEREX.Shared.Constants.YTwsitedArrow
                                            || l.Uid == "Label" + DALRONO.TORMEREX.Shared.Constants.ZStraightArrow
                                            || l.Uid == "Label" + DALRONO.TORMEREX.Shared.Constants.ZTwsitedArrow)
                                        {
                                            // The whole-digit limit matches the one
                                            // DimValue_EditValueChanged computes: 7 for metric, 4
                                            // for any other unit type. The popup is widened to 130
                                            // for metric and 100 otherwise.
                                            maxDigits = Globals.Default.ToCurrentDesignUnit == (int)UnitManager.UnitType.Metric ? 7 : 4;
                                            DimPopup.Width = Globals.Default.ToCurrentDesignUnit == (int)UnitManager.UnitType.Metric ? 130 : 100;
                                            DimValue.MaxLength = 20;
                                            // Removing the handler before adding it keeps exactly
                                            // one subscription, however many times an arrow label
                                            // is clicked.
                                            DimValue.EditValueChanged -= DimValue_EditValueChanged;
                                            DimValue.EditValueChanged += DimValue_EditValueChanged;
                                        }

                                        // The popup opens and is filled before DimValue.Focus() is
                                        // called. While the editor lacks keyboard focus, the
                                        // trimming handler returns early, so the loaded text is
                                        // not trimmed.
                                        DimPopup.IsOpen = true;
                                        DimValue.EditValue = l.Text;
                                        SelectedLabel = l;
                                        DimValue.Focus();
                                        DimValue.Visibility = Visibility.Visible;
                                        // A new one-item ArrLst records this label as the open
                                        // edit for the next release to close.
                                        ArrLst = new ArrayList();
                                        ArrLst.Add(l);
                                    }
                                }
                                // A TextOnly label qualifies only if its Uid contains none of the
                                // six arrow constants, so arrow captions never reach the
                                // dimension-size rules below. The null check comes first because
                                // Contains would throw on a null Uid.
                                if (selectedLabel.Uid != null && (!selectedLabel.Uid.Contains(Constants.XStraightArrow)
                                    && !selectedLabel.Uid.Contains(Constants.YStraightArrow)
                                    && !selectedLabel.Uid.Contains(Constants.ZStraightArrow)
                                    && !selectedLabel.Uid.Contains(Constants.XTwsitedArrow)
                                    && !selectedLabel.Uid.Contains(Constants.YTwsitedArrow)
                                    && !selectedLabel.Uid.Contains(Constants.ZTwsitedArrow)) && selectedLabel is devDept.Eyeshot.Control.Labels.TextOnly)
                                {
                                    var d = (devDept.Eyeshot.Control.Labels.TextOnly)selectedLabel;
                                    // The paired entity is the first one whose LineTypeName
                                    // contains this label's Uid. When that entity is a LinearDim,
                                    // it becomes SelectedDim, which the btn_Infinity check uses.
                                    var view = ViewportLayout_CBP.Entities.FirstOrDefault(e1 => e1.LineTypeName != null && e1.LineTypeName.Contains(d.Uid));
                                    if (d.Selected)
                                    {
                                        // Base-plate shape dimensions and the edge dimensions get
                                        // short inputs sized by unit. For example, metric gives
                                        // width 100 with 4 characters, and IS gives width 120 with
                                        // 5. Any other unit type leaves the width and MaxLength
                                        // from an earlier click unchanged.
                                        if (d.Uid == "BasePlateHorizontalDim" || d.Uid == "BasePlateVerticalDim"
                                            || d.Uid == "BasePlateTriangleDim" || d.Uid == "BasePlatePentagonDim"
                                            || d.Uid == "BasePlateHexagonDim" || d.Uid == "BasePlateOctagonDim"
                                            || d.Uid == "BasePlateCircleDim" || d.Uid == DALRONO.TORMEREX.Shared.Constants.Const_EdgeCXPlus
                                            || d.Uid == DALRONO.TORMEREX.Shared.Constants.Const_EdgeCXMinus || d.Uid == DALRONO.TORMEREX.Shared.Constants.Const_EdgeCYPlus
                                            || d.Uid == DALRONO.TORMEREX.Shared.Constants.Const_EdgeCYMinus || d.Uid.Contains("EdgeXMinusAnchor2Anchor")
                                            || d.Uid.Contains("EdgeYPlusAnchor2Anchor"))
                                        {
                                            if (Globals.Default.ToCurrentDesignUnit == (int)UnitManager.UnitType.Metric)
                                            {
                                                DimPopup.Width = 100;
                                                DimValue.MaxLength = 4;
                                            }
                                            else if (Globals.Default.ToCurrentDesignUnit == (int)UnitManager.UnitType.IS)
                                            {
                                                DimPopup.Width = 120;
                                                DimValue.MaxLength = 5;
                                            }
                                        }
                                        else
                                        {
                                            // All other text labels get a wider popup, 140, and up
                                            // to 10 characters.
                                            DimPopup.Width = 140;
                                            DimValue.MaxLength = 10;
                                        }

                                        // The `as` cast after the `is` test yields the dimension.
                                        // If the paired entity is missing or of another type,
                                        // SelectedDim keeps its earlier value.
                                        if (view is devDept.Eyeshot.Entities.LinearDim)
                                            SelectedDim = view as devDept.Eyeshot.Entities.LinearDim;

                                        // Besides filling the popup, this branch records
                                        // SelectedTextLabel and a one-item ArrLst, the same state
                                        // the leader-label branch keeps.
                                        DimPopup.IsOpen = true;
                                        DimValue.EditValue = d.Text;
                                        SelectedTextLabel = d;
                                        DimValue.Focus();
                                        DimValue.Visibility = Visibility.Visible;
                                        ArrLst = new ArrayList();
                                        ArrLst.Add(d);
                                    }
                                }
                            }
                        }
                        // Hits on entities are handled after labels, under the same pan guard.
                        if (selectedEntityIndex != -1 && !IsActivePan)
                        {
                            // These defaults apply to every entity hit before the type checks: 100
                            // wide and 5 characters. Text entities keep them, and so do mesh
                            // arrows, which never open the popup.
                            DimValue.MaxLength = 5;
                            DimPopup.Width = 100;
                            var selectedEntity1 = ViewportLayout_CBP.Entities[selectedEntityIndex];
                            if (selectedEntity1 != null)
                            {
                                if (selectedEntity1 is devDept.Eyeshot.Entities.LinearDim)
                                {
                                    var dim = (devDept.Eyeshot.Entities.LinearDim)selectedEntity1;
                                    // The caption label is the first one whose Uid contains the
                                    // dimension's LineTypeName, which is the reverse of the lookup
                                    // the TextOnly branch uses.
                                    var txt = ViewportLayout_CBP.ActiveViewport.Labels.FirstOrDefault(e1 => e1.Uid != null && e1.Uid.Contains(dim.LineTypeName));

                                    if (dim.Selected)
                                    {
                                        // This uses the same size rules as the TextOnly branch,
                                        // keyed on the dimension's LineTypeName instead of a label
                                        // Uid.
                                        if (dim.LineTypeName == "BasePlateHorizontalDim" || dim.LineTypeName == "BasePlateVerticalDim"
                                        || dim.LineTypeName == "BasePlateTriangleDim" || dim.LineTypeName == "BasePlatePentagonDim"
                                        || dim.LineTypeName == "BasePlateHexagonDim" || dim.LineTypeName == "BasePlateOctagonDim"
                                        || dim.LineTypeName == "BasePlateCircleDim" || dim.LineTypeName == DALRONO.TORMEREX.Shared.Constants.Const_EdgeCXPlus
                                        || dim.LineTypeName == DALRONO.TORMEREX.Shared.Constants.Const_EdgeCXMinus || dim.LineTypeName == DALRONO.TORMEREX.Shared.Constants.Const_EdgeCYPlus
                                        || dim.LineTypeName == DALRONO.TORMEREX.Shared.Constants.Const_EdgeCYMinus || dim.LineTypeName.Contains("EdgeXMinusAnchor2Anchor")
                                        || dim.LineTypeName.Contains("EdgeYPlusAnchor2Anchor"))
                                        {
                                            if (Globals.Default.ToCurrentDesignUnit == (int)UnitManager.UnitType.Metric)
                                            {
                                                DimPopup.Width = 100;
                                                DimValue.MaxLength = 4;
                                            }
                                            else if (Globals.Default.ToCurrentDesignUnit == (int)UnitManager.UnitType.IS)
                                            {
                                                DimPopup.Width = 120;
                                                DimValue.MaxLength = 5;
                                            }
                                        }
                                        else
                                        {
                                            DimPopup.Width = 140;
                                            DimValue.MaxLength = 10;
                                        }

                                        DimPopup.IsOpen = true;
                                        // The caption label's text is shown when one exists.
                                        // Otherwise Distance.ToString() is used, which formats the
                                        // measured value with the current culture.
                                        if (txt is devDept.Eyeshot.Control.Labels.TextOnly)
                                            DimValue.EditValue = ((devDept.Eyeshot.Control.Labels.TextOnly)txt).Text;
                                        else
                                            DimValue.EditValue = dim.Distance.ToString();
                                        SelectedDim = dim;
                                        DimValue.Focus();
                                        DimValue.Visibility = Visibility.Visible;
                                        ArrLst = new ArrayList();
                                        ArrLst.Add(dim);
                                    }
                                }
                                else if (selectedEntity1 is devDept.Eyeshot.Entities.Text)
                                {
                                    var d = (devDept.Eyeshot.Entities.Text)selectedEntity1;
                                    if (d.Selected)
                                    {
                                        DimPopup.IsOpen = true;
                                        DimValue.EditValue = d.TextString;
                                        SelectedText = d;
                                        DimValue.Focus();
                                        DimValue.Visibility = Visibility.Visible;
                                        ArrLst = new ArrayList();
                                        ArrLst.Add(d);
                                    }
                                }
                                else if (selectedEntity1 is devDept.Eyeshot.Entities.Mesh)
                                {
                                    var d = (devDept.Eyeshot.Entities.Mesh)selectedEntity1;
                                    if (d.LineTypeName == Constants.XStraightArrow)
                                    {
                                        ForceXAxisValue *= -1;

                                        // Redrawing comes before
                                        // TriggerValueChangeFromGeometryToControls, so the
                                        // geometry already shows the new sign when the controls
                                        // are updated.
                                        DrawStraightArrow(devDept.Geometry.Vector3D.AxisX, ForceXAxisValue);
                                        TriggerValueChangeFromGeometryToControls(Constants.Const_ForceXAxis, ForceXAxisValue);
                                    }
                                    else if (d.LineTypeName == Constants.YStraightArrow)
                                    {
                                        ForceYAxisValue *= -1;
                                        DrawStraightArrow(devDept.Geometry.Vector3D.AxisY, ForceYAxisValue);
                                        TriggerValueChangeFromGeometryToControls(Constants.Const_ForceYAxis, ForceYAxisValue);
                                    }
                                    else if (d.LineTypeName == Constants.ZStraightArrow)
                                    {
                                        ForceZAxisValue *= -1;

                                        DrawStraightArrow(devDept.Geometry.Vector3D.AxisZ, ForceZAxisValue);
                                        TriggerValueChangeFromGeometryToControls(Constants.Const_ForceZAxis, ForceZAxisValue);
                                    }
                                    else if (d.LineTypeName == Constants.XTwsitedArrow)
                                    {
                                        MomentXAxisValue *= -1;

                                        DrawTwistedArrow(devDept.Geometry.Vector3D.AxisX, MomentXAxisValue);
                                        TriggerValueChangeFromGeometryToControls(Constants.Const_MomentXAxis, MomentXAxisValue);
                                    }
                                    else if (d.LineTypeName == Constants.YTwsitedArrow)
                                    {
                                        MomentYAxisValue *= -1;
                                        DrawTwistedArrow(devDept.Geometry.Vector3D.AxisY, MomentYAxisValue);
                                        TriggerValueChangeFromGeometryToControls(Constants.Const_MomentYAxis, MomentYAxisValue);
                                    }
                                    else if (d.LineTypeName == Constants.ZTwsitedArrow)
                                    {
                                        MomentZAxisValue *= -1;

                                        DrawTwistedArrow(devDept.Geometry.Vector3D.AxisZ, MomentZAxisValue);
                                        TriggerValueChangeFromGeometryToControls(Constants.Const_MomentZAxis, MomentZAxisValue);
                                    }
                                }
                            }
                        }
                        // btn_Infinity is enabled only while SelectedDim is one of the four
                        // edge-distance dimensions. This method never clears SelectedDim, so the
                        // check can see a dimension chosen on an earlier click.
                        if (SelectedDim != null
                            && (SelectedDim.LineTypeName == DALRONO.TORMEREX.Shared.Constants.Const_EdgeCXPlus
                                    || SelectedDim.LineTypeName == DALRONO.TORMEREX.Shared.Constants.Const_EdgeCXMinus
                                    || SelectedDim.LineTypeName == DALRONO.TORMEREX.Shared.Constants.Const_EdgeCYPlus
                                    || SelectedDim.LineTypeName == DALRONO.TORMEREX.Shared.Constants.Const_EdgeCYMinus))
                        {
                            btn_Infinity.IsEnabled = true;
                        }
                        else
                        {
                            btn_Infinity.IsEnabled = false;
                        }
                    }
                }
            }
            catch (devDept.EyeshotException ex)
            {
                // Eyeshot failures and all other exceptions are logged under different prefixes
                // and not rethrown. ErrorAsync is called without being awaited, so the handler
                // returns without waiting for the log write.
                applicationLogger.ErrorAsync("Eyeshot : Error in function viewportLayout_CBP_MouseUp() : ", ex, null);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function viewportLayout_CBP_MouseUp(): ", ex, null);
            }
        }

        /// <summary>
        /// Trims typed text to an optional leading minus, a limited whole part and at most two
        /// decimals. Metric allows 7 whole digits, other units 4. For example, with metric units
        /// "-12345678.919" becomes "-1234567.91". Other characters are dropped, so "1a2.3.4"
        /// becomes "12.3", because only the first two parts split on the culture's decimal
        /// separator are kept.
        /// </summary>
        private void DimValue_EditValueChanged(object sender, EventArgs args)
        {
            // Setting DimValue.EditValue below raises this event again. The isUpdating flag turns
            // that nested call into a no-op instead of recursion.
            if (isUpdating) return;
            if (DimValue.EditValue == null) return;
            string input = DimValue.EditValue.ToString();
            // Only changes made while the editor has keyboard focus are trimmed. A value assigned
            // in code while focus is elsewhere passes through unchanged.
            if (!DimValue.IsKeyboardFocusWithin) return;

            isUpdating = true;
            // maxWhole is recomputed on every change, so switching design units changes the limit
            // for the next keystroke. Metric allows 7 whole digits, and every other unit allows 4.
            int maxWhole = Globals.Default.ToCurrentDesignUnit == (int)UnitManager.UnitType.Metric ? 7 : 4;
            string final = Utilities.TrimDimensionInput(input, maxWhole);
            // The editor is written back only when trimming changed the text, so valid input does
            // not trigger a second event.
            if (input != final)
            {
                DimValue.EditValue = final;
                // The caret goes to the end, because replacing the text would otherwise leave it
                // at a position that may no longer fit the shorter string.
                DimValue.CaretIndex = final.Length;
            }
            // The flag is not reset in a finally block, so an exception from TrimDimensionInput or
            // the assignment would leave it true, and the handler would return early on every
            // later change.
            isUpdating = false;
        }

        /// <summary>
        /// Fills TempAnchorPointsList for the named pattern, then recalibrates and rotates it. A
        /// name that matches no branch leaves the list as it was, and it is still recalibrated and
        /// rotated.
        /// </summary>
        void TranslatePoints(string SelectedPatternTypeName)
        {
            try
            {
                // The single-anchor pattern is the only branch that clears the list here. It adds
                // one point at the plate origin, raised to BPThickness on the z axis.
                if (SelectedPatternTypeName == DALRONO.TORMEREX.Shared.Constants.Const_onebyoneMatrix)
                {
                    TempAnchorPointsList.Clear();
                    TempAnchorPointsList.Add(new DALRONO.TORMEREX.Shared.AnchorPoint(0, 0, BPThickness));
                }
                else if (SelectedPatternTypeName == DALRONO.TORMEREX.Shared.Constants.Const_twobyones0Matrix
                    || SelectedPatternTypeName == DALRONO.TORMEREX.Shared.Constants.Const_twobyones1Matrix)
                {
                    // Grid patterns pass counts and AnchorSpacing from the origin. Names that
                    // differ only by their suffix, such as the two-by-one variants, produce the
                    // same grid.
                    GenerateAnchorMatrixPoints(2, 1, AnchorSpacing, new devDept.Geometry.Point3D(0, 0, 0));
                }
                else if (SelectedPatternTypeName == DALRONO.TORMEREX.Shared.Constants.Const_threebyones0Matrix
                    || SelectedPatternTypeName == DALRONO.TORMEREX.Shared.Constants.Const_threebyones1Matrix
                    || SelectedPatternTypeName == DALRONO.TORMEREX.Shared.Constants.Const_threebyones2Matrix)
                {
                    GenerateAnchorMatrixPoints(3, 1, AnchorSpacing, new devDept.Geometry.Point3D(0, 0, 0));
                }
                else if (SelectedPatternTypeName == DALRONO.TORMEREX.Shared.Constants.Const_twobytwos0Matrix
                    || SelectedPatternTypeName == DALRONO.TORMEREX.Shared.Constants.Const_twobytwos2Matrix)
                {
                    GenerateAnchorMatrixPoints(2, 2, AnchorSpacing, new devDept.Geometry.Point3D(0, 0, 0));
                }
                else if (SelectedPatternTypeName == DALRONO.TORMEREX.Shared.Constants.Const_threebythrees0Matrix
                    || SelectedPatternTypeName == DALRONO.TORMEREX.Shared.Constants.Const_threebythrees3Matrix
                    || SelectedPatternTypeName == DALRONO.TORMEREX.Shared.Constants.Const_threebythrees6Matrix)
                {
                    GenerateAnchorMatrixPoints(3, 3, AnchorSpacing, new devDept.Geometry.Point3D(0, 0, 0));
                }
                else if (SelectedPatternTypeName == DALRONO.TORMEREX.Shared.Constants.Const_fourbyones0Matrix)
                {
                    GenerateAnchorMatrixPoints(4, 1, AnchorSpacing, new devDept.Geometry.Point3D(0, 0, 0));
                }
                else if (SelectedPatternTypeName == DALRONO.TORMEREX.Shared.Constants.Const_fourbyfours0Matrix
                    || SelectedPatternTypeName == DALRONO.TORMEREX.Shared.Constants.Const_fourbyfours4Matrix
                    || SelectedPatternTypeName == DALRONO.TORMEREX.Shared.Constants.Const_fourbyfours8Matrix)
                {
                    GenerateAnchorMatrixPoints(4, 4, AnchorSpacing, new devDept.Geometry.Point3D(0, 0, 0));
                }
                else if (SelectedPatternTypeName == DALRONO.TORMEREX.Shared.Constants.Const_threer6Matrix)
                {
                    // Each circular pattern calls SetRotationForCircularAnchorPattern with its
                    // anchor count before the generator reads AnchorPointRotation.
                    SetRotationForCircularAnchorPattern(3);
                    GenerateCircularAnchorPoints(3, 6, new devDept.Geometry.Point3D(0, 0, 0), AnchorPointRotation);
                }
                else if (SelectedPatternTypeName == DALRONO.TORMEREX.Shared.Constants.Const_sixr6Matrix)
                {
                    SetRotationForCircularAnchorPattern(6);
                    GenerateCircularAnchorPoints(6, 6, new devDept.Geometry.Point3D(0, 0, 0), AnchorPointRotation);
                }
                else if (SelectedPatternTypeName == DALRONO.TORMEREX.Shared.Constants.Const_eightr6Matrix)
                {
                    SetRotationForCircularAnchorPattern(8);
                    GenerateCircularAnchorPoints(8, 6, new devDept.Geometry.Point3D(0, 0, 0), AnchorPointRotation);
                }
                else if (SelectedPatternTypeName == DALRONO.TORMEREX.Shared.Constants.Const_twelver12Matrix)
                {
                    SetRotationForCircularAnchorPattern(12);
                    GenerateCircularAnchorPoints(12, 12, new devDept.Geometry.Point3D(0, 0, 0), AnchorPointRotation);
                }
                // Custom plates are always recalibrated with state 1 and then rotated.
                if (IsCustomBP)
                {
                    ReCalibrateAnchorPoints(TempAnchorPointsList, Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG, 1);
                    RotateMatrixPoints(AngleOfRotation);
                }
                else
                {
                    // Standard plates pass the current AnchorState to the recalibration about the
                    // plate centroid. They skip rotation when an eccentricity shift is needed.
                    ReCalibrateAnchorPoints(TempAnchorPointsList, Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG, AnchorState);
                    if (!(IsEccentricityShiftNeeded))
                        RotateMatrixPoints(AngleOfRotation);
                }
            }
            catch (devDept.EyeshotException erreur)
            {
                // Failures are logged and also shown to the user with a loading-error message box,
                // unlike the mouse-up handler, which only logs them.
                applicationLogger.ErrorAsync("Eyeshot : Error in function TranslatePoints() : ", erreur, null);
                WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            catch (Exception erreur)
            {
                applicationLogger.ErrorAsync("CBP - Error in function TranslatePoints(): ", erreur, null);
                WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }
        #endregion Mouse Up
    }
}
