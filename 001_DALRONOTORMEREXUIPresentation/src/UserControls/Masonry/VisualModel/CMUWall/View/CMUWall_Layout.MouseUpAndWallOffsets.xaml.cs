/*
 * Handles mouse release over the CMU wall viewport and works out the vertical offsets used to
 * place anchors against the wall. On release, the handler clears the flag for the released button
 * and closes any edit still recorded in ArrLst. It then hit-tests the cursor against labels and
 * entities. A selected dimension, text label or text opens DimPopup with its current text, while a
 * click on a force or moment arrow mesh flips that value's sign, redraws the arrow and sends the
 * new value to the form controls. The offset helpers share JointH, EdgeCyMinusValue, the anchor
 * pattern half height and IsEdgeCyMinusInfinity, and the two wall offsets both subtract
 * GetBedJointVerticalOffset.
 */
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.Helper;
using System;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Constants = DALRONO.TORMEREX.Shared.Constants;
using Label = devDept.Eyeshot.Control.Labels.Label;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    public partial class CMUWall_Layout : UserControl
    {
        /// <summary>
        /// Runs on every mouse release in the viewport. The label test and the entity test both
        /// run, in that order, so when the cursor is over both a selected label and a selected
        /// entity, the entity branch runs last: its popup text, selection fields and ArrLst replace
        /// the ones the label branch set. The btn_Infinity state is worked out at the end from
        /// SelectedDim, whichever branch, or earlier click, left it set.
        /// </summary>
        private void ViewportLayout_CMUWall_MouseUp(object sender, MouseButtonEventArgs e)
        {

            // The button flags are cleared before the loaded check and before the try block, so a
            // release always ends a drag or pan state, even when the viewport is not yet loaded or
            // a later step throws.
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

            // Every viewport and popup step below runs inside this try, so a failure in picking or
            // drawing is logged and never escapes the event handler.
            try
            {


                // Hit-testing and toolbar access are skipped until the viewport control has
                // finished loading.
                if (!ViewportLayout_CMUWall.IsLoaded)
                {
                    return;
                }

                if (ViewportLayout_CMUWall != null && e != null)
                {
                    if (ViewportLayout_CMUWall.Entities != null)
                    {
                        if (ViewportLayout_CMUWall.ActiveViewport.Labels != null)
                        {
                            // Both picks take the same WPF mouse position, converted to the render
                            // context's point type. Each pick returns -1 when nothing is under the
                            // cursor.
                            System.Windows.Point mousePosition = ViewportLayout_CMUWall.GetMousePosition(e);
                            int entityIndex = ViewportLayout_CMUWall.GetEntityUnderMouseCursor(devDept.Graphics.RenderContextUtility.ConvertPoint(mousePosition), true);
                            mousePosition = ViewportLayout_CMUWall.GetMousePosition(e);
                            // The label pick is independent of the entity pick, so labelIndex and
                            // entityIndex can both be valid on the same release.
                            int labelIndex = ViewportLayout_CMUWall.GetLabelUnderMouseCursor(devDept.Graphics.RenderContextUtility.ConvertPoint(mousePosition), true);

                            // Toolbar button 9 is set back to its normal and hover icons on every
                            // release that reaches this point, whatever was clicked.
                            ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[9].Image = showIcon;
                            ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[9].HoverImage = activeShowIcon;


                            // A non-empty ArrLst means the previous release opened DimPopup for
                            // some item. This release closes that edit before any new pick can
                            // open another one.
                            if (ArrLst != null && ArrLst.Count > 0)
                            {
                                DimPopup.IsOpen = false;

                                // Only the first non-null of the four selection fields is
                                // deselected, in the order dimension, leader label, text label,
                                // text. The fields themselves keep their references, so
                                // SelectedDim can still hold an earlier pick when the btn_Infinity
                                // logic below reads it.
                                if (SelectedDim != null)
                                {
                                    SelectedDim.Selected = false;
                                }
                                else if (SelectedLabel != null)
                                {
                                    SelectedLabel.Selected = false;
                                }
                                else if (SelectedTextLabel != null)
                                {
                                    SelectedTextLabel.Selected = false;
                                }
                                else if (SelectedText != null)
                                {
                                    SelectedText.Selected = false;
                                }

                                // The viewport is redrawn so the cleared selection highlight
                                // disappears. The popup text is emptied, and ArrLst is set to null
                                // so the next release does not repeat this cleanup.
                                ViewportLayout_CMUWall.Invalidate();
                                DimValue.EditValue = string.Empty;
                                ArrLst = null;
                            }

                            // While a pan is active, a release that lands on a label is ignored,
                            // so ending a pan never opens the popup.
                            if (labelIndex != -1 && !IsActivePan)
                            {
                                Label Mlabel = ViewportLayout_CMUWall.ActiveViewport.Labels[labelIndex];

                                if (Mlabel != null)
                                {

                                    // A leader-and-text label opens the popup only when the
                                    // viewport already marks it as selected. A first click that
                                    // selects the label therefore leaves the popup closed.
                                    if (Mlabel is LeaderAndText dim)
                                    {
                                        if (dim.Selected)
                                        {

                                            // The popup is sized only for arrow labels, whose Uid
                                            // is "Label" followed by one of the six arrow
                                            // constants. Unit codes 1 and 2 both give width 130
                                            // and length 8. Any other unit code, or any other
                                            // leader label, keeps the width and length already on
                                            // the controls.
                                            if (dim.Uid == "Label" + Constants.XStraightArrow || dim.Uid == "Label" + Constants.XTwsitedArrow || dim.Uid == "Label" + Constants.YStraightArrow || dim.Uid == "Label" + Constants.YTwsitedArrow || dim.Uid == "Label" + Constants.ZStraightArrow || dim.Uid == "Label" + Constants.ZTwsitedArrow)
                                            {
                                                if (Globals.Default.ToCurrentDesignUnit == 1)
                                                {
                                                    DimPopup.Width = 130;
                                                    DimValue.MaxLength = 8;
                                                }
                                                else if (Globals.Default.ToCurrentDesignUnit == 2)
                                                {
                                                    DimPopup.Width = 130;
                                                    DimValue.MaxLength = 8;
                                                }
                                            }

                                            // The popup is opened, filled with the label text and
                                            // focused. SelectedLabel and ArrLst record the label
                                            // so the next release can deselect it and close the
                                            // edit.
                                            DimPopup.IsOpen = true;
                                            DimValue.EditValue = dim.Text;
                                            SelectedLabel = dim;
                                            DimValue.Focus();
                                            DimValue.Visibility = Visibility.Visible;
                                            ArrLst = new ArrayList();
                                            ArrLst.Add(dim);
                                        }
                                    }


                                    // Text labels tied to any arrow are excluded by a substring
                                    // test on the Uid. Only plain text labels reach the
                                    // linked-dimension lookup below.
                                    if (Mlabel.Uid != null && !Mlabel.Uid.Contains(Constants.XStraightArrow) && !Mlabel.Uid.Contains(Constants.YStraightArrow) && !Mlabel.Uid.Contains(Constants.ZStraightArrow) && !Mlabel.Uid.Contains(Constants.XTwsitedArrow) && !Mlabel.Uid.Contains(Constants.YTwsitedArrow) && !Mlabel.Uid.Contains(Constants.ZTwsitedArrow))
                                    {
                                        if (Mlabel is TextOnly txtLabel)
                                        {
                                            // A text label is linked to its dimension entity by
                                            // the entity's LineTypeName containing the label's
                                            // Uid. When no entity matches, Mlabelref is null and
                                            // SelectedDim is left unchanged.
                                            Entity Mlabelref = ViewportLayout_CMUWall.Entities.FirstOrDefault(e1 => e1.LineTypeName != null && e1.LineTypeName.Contains(txtLabel.Uid));

                                            if (txtLabel.Selected)
                                            {
                                                // Base plate dimensions, the four edge dimensions
                                                // and anchor-to-anchor names get a width and length
                                                // that depend on the unit code. All other selected
                                                // text labels get width 140 and length 9.
                                                if (txtLabel.Uid == "BasePlateHorizontalDim" || txtLabel.Uid == "BasePlateVerticalDim" || txtLabel.Uid == "BasePlateTriangleDim" || txtLabel.Uid == "BasePlatePentagonDim" || txtLabel.Uid == "BasePlateHexagonDim" || txtLabel.Uid == "BasePlateOctagonDim" || txtLabel.Uid == "BasePlateCircleDim"
                                           || txtLabel.Uid == Constants.Const_EdgeCXPlus || txtLabel.Uid == Constants.Const_EdgeCXMinus || txtLabel.Uid == Constants.Const_EdgeCYPlus || txtLabel.Uid == Constants.Const_EdgeCYMinus || txtLabel.Uid.Contains("EdgeXMinusAnchor2Anchor") || txtLabel.Uid.Contains("EdgeYPlusAnchor2Anchor"))
                                                {
                                                    // The edge and non-edge branches set the same
                                                    // values. Unit code 1 gives 130 and 8, and code 2
                                                    // gives 140 and 9. For example, with code 2 and a
                                                    // label on Const_EdgeCXMinus, the popup becomes 140
                                                    // wide and accepts up to 9 characters. Any other
                                                    // code leaves the previous sizing in place.
                                                    if (txtLabel.Uid == Constants.Const_EdgeCXPlus || txtLabel.Uid == Constants.Const_EdgeCXMinus || txtLabel.Uid == Constants.Const_EdgeCYPlus || txtLabel.Uid == Constants.Const_EdgeCYMinus)
                                                    {
                                                        if (Globals.Default.ToCurrentDesignUnit == 1)
                                                        {
                                                            DimPopup.Width = 130;
                                                            DimValue.MaxLength = 8;
                                                        }
                                                        else if (Globals.Default.ToCurrentDesignUnit == 2)
                                                        {
                                                            DimPopup.Width = 140;
                                                            DimValue.MaxLength = 9;
                                                        }
                                                    }
                                                    else
                                                    {

                                                        if (Globals.Default.ToCurrentDesignUnit == 1)
                                                        {
                                                            DimPopup.Width = 130;
                                                            DimValue.MaxLength = 8;
                                                        }
                                                        else if (Globals.Default.ToCurrentDesignUnit == 2)
                                                        {
                                                            DimPopup.Width = 140;
                                                            DimValue.MaxLength = 9;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    DimPopup.Width = 140;
                                                    DimValue.MaxLength = 9;
                                                }

                                                // SelectedDim is set from the linked entity only
                                                // when that entity is a LinearDim. This lets the
                                                // btn_Infinity rules at the end apply to a click on
                                                // the dimension's text label as well.
                                                if (Mlabelref is LinearDim ldim)
                                                {
                                                    SelectedDim = ldim;
                                                }

                                                // The popup opens with the label's text and records
                                                // the label as SelectedTextLabel. ArrLst holds the
                                                // label so the next release can close this edit.
                                                DimPopup.IsOpen = true;
                                                DimValue.EditValue = txtLabel.Text;
                                                SelectedTextLabel = txtLabel;
                                                DimValue.Focus();
                                                DimValue.Visibility = Visibility.Visible;
                                                ArrLst = new ArrayList();
                                                ArrLst.Add(txtLabel);
                                            }


                                        }
                                    }
                                }
                            }


                            // As with labels, entity picks are ignored while panning. A mesh
                            // arrow, however, reacts even when it is not selected.
                            if (entityIndex != -1 && !IsActivePan)
                            {

                                // These defaults of length 9 and width 120 apply to any entity
                                // hit. A selected linear dimension overrides them below, while a
                                // Text entity keeps them.
                                DimValue.MaxLength = 9;
                                DimPopup.Width = 120;

                                Entity entity = ViewportLayout_CMUWall.Entities[entityIndex];
                                if (entity != null)
                                {
                                    // For a linear dimension, outLabel is the first viewport label
                                    // whose Uid contains the dimension's LineTypeName. This is the
                                    // reverse of the lookup used for text labels. If no label
                                    // matches, outLabel is null.
                                    if (entity is LinearDim dim)
                                    {
                                        Label outLabel = ViewportLayout_CMUWall.ActiveViewport.Labels.FirstOrDefault(e1 => e1.Uid != null && e1.Uid.Contains(dim.LineTypeName));

                                        if (dim.Selected)
                                        {

                                            // The sizing rules are the same as for text labels,
                                            // keyed on LineTypeName. Base plate, edge and
                                            // anchor-to-anchor dimensions take their size from the
                                            // unit code, and every other dimension gets 140 wide
                                            // and 9 characters.
                                            if (dim.LineTypeName == "BasePlateHorizontalDim" || dim.LineTypeName == "BasePlateVerticalDim" || dim.LineTypeName == "BasePlateTriangleDim" || dim.LineTypeName == "BasePlatePentagonDim" || dim.LineTypeName == "BasePlateHexagonDim" || dim.LineTypeName == "BasePlateOctagonDim" || dim.LineTypeName == "BasePlateCircleDim"
                                           || dim.LineTypeName == Constants.Const_EdgeCXPlus || dim.LineTypeName == Constants.Const_EdgeCXMinus || dim.LineTypeName == Constants.Const_EdgeCYPlus || dim.LineTypeName == Constants.Const_EdgeCYMinus || dim.LineTypeName.Contains("EdgeXMinusAnchor2Anchor") || dim.LineTypeName.Contains("EdgeYPlusAnchor2Anchor"))
                                            {
                                                if (dim.LineTypeName == Constants.Const_EdgeCXPlus || dim.LineTypeName == Constants.Const_EdgeCXMinus || dim.LineTypeName == Constants.Const_EdgeCYPlus || dim.LineTypeName == Constants.Const_EdgeCYMinus)
                                                {
                                                    if (Globals.Default.ToCurrentDesignUnit == 1)
                                                    {
                                                        DimPopup.Width = 130;
                                                        DimValue.MaxLength = 8;
                                                    }
                                                    else if (Globals.Default.ToCurrentDesignUnit == 2)
                                                    {
                                                        DimPopup.Width = 140;
                                                        DimValue.MaxLength = 9;
                                                    }
                                                }
                                                else
                                                {

                                                    if (Globals.Default.ToCurrentDesignUnit == 1)
                                                    {
                                                        DimPopup.Width = 130;
                                                        DimValue.MaxLength = 8;
                                                    }
                                                    else if (Globals.Default.ToCurrentDesignUnit == 2)
                                                    {
                                                        DimPopup.Width = 140;
                                                        DimValue.MaxLength = 9;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                DimPopup.Width = 140;
                                                DimValue.MaxLength = 9;
                                            }

                                            // The popup shows the linked text label's text when
                                            // there is one, and otherwise the dimension's own
                                            // TextString. This way the edit starts from the text
                                            // the user actually sees.
                                            DimPopup.IsOpen = true;

                                            if (outLabel is TextOnly label)
                                            {
                                                DimValue.EditValue = label.Text;
                                            }
                                            else
                                            {
                                                DimValue.EditValue = dim.TextString;
                                            }

                                            // SelectedDim is always set here. SelectedTextLabel is
                                            // set only when a linked text label exists, so a
                                            // dimension without one leaves any earlier text label
                                            // reference in place.
                                            SelectedDim = dim;

                                            TextOnly ml = outLabel as TextOnly;

                                            if (ml != null)
                                            {
                                                SelectedTextLabel = ml;
                                            }

                                            DimValue.Focus();
                                            DimValue.Visibility = Visibility.Visible;
                                            // ArrLst holds the dimension entity, not its label, so
                                            // the next release clears this edit through
                                            // SelectedDim.
                                            ArrLst = new ArrayList();
                                            ArrLst.Add(dim);
                                        }
                                    }
                                    else if (entity is devDept.Eyeshot.Entities.Text text)
                                    {
                                        // Plain text entities open the popup only when already
                                        // selected. They use the default width 120 and length 9
                                        // set above.
                                        if (text.Selected)
                                        {
                                            DimPopup.IsOpen = true;
                                            DimValue.EditValue = text.TextString;
                                            SelectedText = text;
                                            DimValue.Focus();
                                            DimValue.Visibility = Visibility.Visible;
                                            ArrLst = new ArrayList();
                                            ArrLst.Add(text);
                                        }
                                    }
                                    else if (entity is Mesh mesh)
                                    {
                                        // Clicking an arrow mesh toggles the sign of the matching
                                        // force or moment value. The arrow is then redrawn with
                                        // the new sign, and the value is sent to the control
                                        // chosen by the fixture location. XaxisDimType starts as
                                        // the X force control and is always reassigned in
                                        // whichever arrow branch matches.
                                        string XaxisDimType = Constants.Const_ForceXAxis;
                                        Mesh lineref = mesh;

                                        if (lineref.LineTypeName == Constants.XStraightArrow)
                                        {
                                            // Example: with ForceXAxisValue at 5, the click makes
                                            // it -5 and redraws the X arrow for -5. At fixture
                                            // location 3 the -5 goes to the Z force control, and
                                            // at any other location it goes to the X force
                                            // control.
                                            ForceXAxisValue *= -1;
                                            DrawStraightArrow(Vector3D.AxisX, ForceXAxisValue);
                                            if (_valuesTo3D.SelectedFixtureLocation.Value == 3)
                                            {
                                                XaxisDimType = Constants.Const_ForceZAxis;
                                            }
                                            else
                                            {
                                                XaxisDimType = Constants.Const_ForceXAxis;
                                            }
                                            TriggerValueChangeFromGeometryToControls(XaxisDimType, ForceXAxisValue, true);
                                        }
                                        else if (lineref.LineTypeName == Constants.YStraightArrow)
                                        {
                                            // The Y force goes to the Z control at location 1, the
                                            // X control at location 3, and the Y control at any
                                            // other location.
                                            ForceYAxisValue *= -1;
                                            DrawStraightArrow(Vector3D.AxisY, ForceYAxisValue);
                                            if (_valuesTo3D.SelectedFixtureLocation.Value == 1)
                                            {
                                                XaxisDimType = Constants.Const_ForceZAxis;
                                            }
                                            else if (_valuesTo3D.SelectedFixtureLocation.Value == 3)
                                            {
                                                XaxisDimType = Constants.Const_ForceXAxis;
                                            }
                                            else
                                            {
                                                XaxisDimType = Constants.Const_ForceYAxis;
                                            }
                                            TriggerValueChangeFromGeometryToControls(XaxisDimType, ForceYAxisValue, true);
                                        }
                                        else if (lineref.LineTypeName == Constants.ZStraightArrow)
                                        {
                                            // The Z force goes to the Y control at locations 1 and
                                            // 3, and to the Z control otherwise. Fixture type 3
                                            // then overrides either choice with the linear Y force
                                            // control, because that check runs last.
                                            ForceZAxisValue *= -1;
                                            DrawStraightArrow(Vector3D.AxisZ, ForceZAxisValue);
                                            if (_valuesTo3D.SelectedFixtureLocation.Value == 1 || _valuesTo3D.SelectedFixtureLocation.Value == 3)
                                            {
                                                XaxisDimType = Constants.Const_ForceYAxis;
                                            }
                                            else
                                            {
                                                XaxisDimType = Constants.Const_ForceZAxis;
                                            }
                                            if (_valuesTo3D.SelectedFixtureType.Value == 3)
                                            {
                                                XaxisDimType = Constants.Const_ForceYAxisLinear;
                                            }
                                            TriggerValueChangeFromGeometryToControls(XaxisDimType, ForceZAxisValue, true);
                                        }
                                        else if (lineref.LineTypeName == Constants.XTwsitedArrow)
                                        {
                                            // The moment arrows follow the same toggle-and-route
                                            // pattern as the forces, with DrawTwistedArrow. The X
                                            // moment goes to the Z moment control at location 3
                                            // and the X moment control otherwise.
                                            MomentXAxisValue *= -1;
                                            DrawTwistedArrow(Vector3D.AxisX, MomentXAxisValue);
                                            if (_valuesTo3D.SelectedFixtureLocation.Value == 3)
                                            {
                                                XaxisDimType = Constants.Const_MomentZAxis;
                                            }
                                            else
                                            {
                                                XaxisDimType = Constants.Const_MomentXAxis;
                                            }

                                            TriggerValueChangeFromGeometryToControls(XaxisDimType, MomentXAxisValue, true);
                                        }
                                        else if (lineref.LineTypeName == Constants.YTwsitedArrow)
                                        {
                                            // The Y moment goes to the Z moment control at
                                            // location 1, the X moment control at location 3, and
                                            // the Y moment control otherwise.
                                            MomentYAxisValue *= -1;
                                            DrawTwistedArrow(Vector3D.AxisY, MomentYAxisValue);
                                            if (_valuesTo3D.SelectedFixtureLocation.Value == 1)
                                            {
                                                XaxisDimType = Constants.Const_MomentZAxis;
                                            }
                                            else if (_valuesTo3D.SelectedFixtureLocation.Value == 3)
                                            {
                                                XaxisDimType = Constants.Const_MomentXAxis;
                                            }
                                            else
                                            {
                                                XaxisDimType = Constants.Const_MomentYAxis;
                                            }
                                            TriggerValueChangeFromGeometryToControls(XaxisDimType, MomentYAxisValue, true);
                                        }
                                        else if (lineref.LineTypeName == Constants.ZTwsitedArrow)
                                        {
                                            // The Z moment goes to the Y moment control at
                                            // locations 1 and 3, and the Z moment control
                                            // otherwise. Unlike the Z force, it has no fixture
                                            // type override.
                                            MomentZAxisValue *= -1;
                                            DrawTwistedArrow(Vector3D.AxisZ, MomentZAxisValue);
                                            if (_valuesTo3D.SelectedFixtureLocation.Value == 1 || _valuesTo3D.SelectedFixtureLocation.Value == 3)
                                            {
                                                XaxisDimType = Constants.Const_MomentYAxis;
                                            }
                                            else
                                            {
                                                XaxisDimType = Constants.Const_MomentZAxis;
                                            }
                                            TriggerValueChangeFromGeometryToControls(XaxisDimType, MomentZAxisValue, true);
                                        }
                                    }
                                }
                            }

                            // btn_Infinity is disabled only when SelectedDim is one of the four
                            // edge dimensions and that edge is excluded for the current masonry
                            // structure and fixture location. In every other case the button is
                            // enabled, including when no dimension is selected.
                            if (SelectedDim != null)
                            {
                                if (SelectedDim.LineTypeName == Constants.Const_EdgeCXPlus || SelectedDim.LineTypeName == Constants.Const_EdgeCXMinus || SelectedDim.LineTypeName == Constants.Const_EdgeCYPlus || SelectedDim.LineTypeName == Constants.Const_EdgeCYMinus)
                                {
                                    // Masonry structure 2: at location 2 only CXPlus allows
                                    // infinity. At location 3 only the CY edges allow it. At any
                                    // other location every edge except CXMinus allows it. For
                                    // example, structure 2 with location 2 and CYMinus disables
                                    // the button.
                                    if (_valuesTo3D.SelectedMasonryStructure?.Value == 2)
                                    {
                                        if (_valuesTo3D.SelectedFixtureLocation?.Value == 2)
                                        {
                                            if (SelectedDim.LineTypeName == Constants.Const_EdgeCXMinus || SelectedDim.LineTypeName == Constants.Const_EdgeCYPlus || SelectedDim.LineTypeName == Constants.Const_EdgeCYMinus)
                                            {
                                                btn_Infinity.IsEnabled = false;
                                            }
                                            else
                                            {
                                                btn_Infinity.IsEnabled = true;
                                            }
                                        }
                                        else if (_valuesTo3D.SelectedFixtureLocation?.Value == 3)
                                        {
                                            if (SelectedDim.LineTypeName == Constants.Const_EdgeCXPlus || SelectedDim.LineTypeName == Constants.Const_EdgeCXMinus)
                                            {
                                                btn_Infinity.IsEnabled = false;
                                            }
                                            else
                                            {
                                                btn_Infinity.IsEnabled = true;
                                            }
                                        }
                                        else
                                        {
                                            if (SelectedDim.LineTypeName == Constants.Const_EdgeCXMinus)
                                            {
                                                btn_Infinity.IsEnabled = false;
                                            }
                                            else
                                            {
                                                btn_Infinity.IsEnabled = true;
                                            }
                                        }
                                    }
                                    else if (_valuesTo3D.SelectedMasonryStructure?.Value == 3)
                                    {
                                        // Masonry structure 3 mirrors structure 2 on the X edges.
                                        // At location 2 only CXMinus allows infinity, at location
                                        // 3 only the CY edges allow it, and at other locations
                                        // every edge except CXPlus allows it.
                                        if (_valuesTo3D.SelectedFixtureLocation?.Value == 2)
                                        {
                                            if (SelectedDim.LineTypeName == Constants.Const_EdgeCXPlus || SelectedDim.LineTypeName == Constants.Const_EdgeCYPlus || SelectedDim.LineTypeName == Constants.Const_EdgeCYMinus)
                                            {
                                                btn_Infinity.IsEnabled = false;
                                            }
                                            else
                                            {
                                                btn_Infinity.IsEnabled = true;
                                            }
                                        }
                                        else if (_valuesTo3D.SelectedFixtureLocation?.Value == 3)
                                        {
                                            if (SelectedDim.LineTypeName == Constants.Const_EdgeCXPlus || SelectedDim.LineTypeName == Constants.Const_EdgeCXMinus)
                                            {
                                                btn_Infinity.IsEnabled = false;
                                            }
                                            else
                                            {
                                                btn_Infinity.IsEnabled = true;
                                            }
                                        }
                                        else
                                        {
                                            if (SelectedDim.LineTypeName == Constants.Const_EdgeCXPlus)
                                            {
                                                btn_Infinity.IsEnabled = false;
                                            }
                                            else
                                            {
                                                btn_Infinity.IsEnabled = true;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Any other structure, including a null
                                        // SelectedMasonryStructure, disables the CY edges at
                                        // location 2 and the CX edges at location 3. At other
                                        // locations every edge is allowed.
                                        if (_valuesTo3D.SelectedFixtureLocation?.Value == 2)
                                        {
                                            if (SelectedDim.LineTypeName == Constants.Const_EdgeCYPlus || SelectedDim.LineTypeName == Constants.Const_EdgeCYMinus)
                                            {
                                                btn_Infinity.IsEnabled = false;
                                            }
                                            else
                                            {
                                                btn_Infinity.IsEnabled = true;
                                            }
                                        }
                                        else if (_valuesTo3D.SelectedFixtureLocation?.Value == 3)
                                        {
                                            if (SelectedDim.LineTypeName == Constants.Const_EdgeCXPlus || SelectedDim.LineTypeName == Constants.Const_EdgeCXMinus)
                                            {
                                                btn_Infinity.IsEnabled = false;
                                            }
                                            else
                                            {
                                                btn_Infinity.IsEnabled = true;
                                            }
                                        }
                                        else
                                        {
                                            btn_Infinity.IsEnabled = true;
                                        }
                                    }
                                }
                                else
                                {
                                    btn_Infinity.IsEnabled = true;
                                }
                            }
                            else
                            {
                                btn_Infinity.IsEnabled = true;
                            }
                        }
                    }
                }
            }
            catch (devDept.EyeshotException ex)
            {
                // Eyeshot exceptions are logged under their own prefix and the handler returns
                // normally. ErrorAsync is called without awaiting, so logging does not delay the
                // UI thread.
                applicationLogger.ErrorAsync("Eyeshot : Error in function ViewportLayout_CMUWall_MouseUp() : ", ex);
            }
            catch (Exception ex)
            {
                // Any other exception is caught here, which keeps a failed pick or redraw from
                // crashing the WPF event dispatch.
                applicationLogger.ErrorAsync("CMUWall - Error in function ViewportLayout_CMUWall_MouseUp(): ", ex);
            }

        }

        /// <summary>
        /// Half the bed joint height, used to shift anchor positions from the joint line to the
        /// centre of the joint. For example, JointH 10 gives 5.
        /// </summary>
        private double GetBedJointVerticalOffset()
        {
            return JointH / 2;
        }

        /// <summary>
        /// Returns the Z position of the block face relative to the base plate. This is zero when
        /// the CY-minus edge is in infinity mode, and otherwise the wall bottom plus the edge
        /// distance and half the anchor pattern, minus half the joint.
        /// </summary>
        private double GetFaceOfWallBPZOffset()
        {
            // In infinity mode the CY-minus edge distance has no finite value, so the offset is
            // pinned to 0 instead of being built from EdgeCyMinusValue.
            if (IsEdgeCyMinusInfinity)
            {
                return 0;
            }

            // Without a wallRef, the wall bottom is taken as -(EdgeYLevy + BlockH / 2). Example:
            // EdgeYLevy 100 and BlockH 200 give -200. Adding EdgeCyMinusValue 50 gives -150,
            // adding a half pattern height of 30 gives -120, and subtracting half of JointH 10
            // gives -125.
            double blockFaceZPosFromBPZ = (wallRef?.BoxMin.Z ?? -(EdgeYLevy + BlockH / 2))
                + EdgeCyMinusValue
                + GetAnchorPatternHalfHeightZ(SelectedAnchorPatternName)
                - GetBedJointVerticalOffset();
            return blockFaceZPosFromBPZ;
        }

        /// <summary>
        /// Packs the current wall, edge, anchor and joint state into one call to
        /// RectangularEndPlacement.Calculate and returns its result. The caller supplies only the
        /// anchor Z and the slot orientation flag.
        /// </summary>
        private RectangularEndPlacement.Result GetEndOfWallPlacement(double anchorZ, bool useAlternateSlotOrientation)
        {
            // Fixture type value 2 sets the rectangular baseplate flag. Any other value, including
            // 1 or 3, passes false.
            bool isRectangularBaseplate = _valuesTo3D.SelectedFixtureType.Value == 2;

            bool isInfinityMode = IsEdgeCyMinusInfinity;

            // Both the wallRef bottom Z, which may be null, and the fallback -(EdgeYLevy + BlockH
            // / 2) are passed, so the same pair of sources as GetFaceOfWallBPZOffset reaches
            // Calculate. Choosing between them, and applying the infinity flag, is left to
            // Calculate.
            return RectangularEndPlacement.Calculate(
                isRectangularBaseplate,
                isInfinityMode,
                wallRef?.BoxMin.Z,
                -(EdgeYLevy + BlockH / 2),
                EdgeCyMinusValue,
                GetAnchorPatternHalfHeightZ(SelectedAnchorPatternName),
                GetBedJointVerticalOffset(),
                anchorZ,
                AnchorDiameter,
                useAlternateSlotOrientation);
        }
    }
}
