/*
 * Drives hover feedback in the wall viewport and the popup for editing a dimension value. On each
 * mouse move with no button flag set, the handler hit-tests the entity and the label under the
 * cursor, resets the item hovered on the previous move, then highlights the new one and decides
 * whether it is selectable. The fields ent, entLabel and textOnlyLabel carry the last hovered
 * items from one move to the next, which is how that reset finds them. In the popup, typed text is
 * filtered against a pattern built from the design unit and the culture's decimal separator. Enter
 * or Apply hands the value to OnDimensionValueEdit(); Escape and Cancel close the popup and clear
 * it; the infinity button writes an infinite value for the four edge dimensions.
 */
using devDept;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DevExpress.XtraPrinting.Native;
using DevExpress.XtraReports.Native;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using DALRONO.TORMEREX.UIPresentation.UserControls.Modeling.PIR_VisualModel.ViewModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.ComponentModel.DataAnnotations;
using System.Drawing.Drawing2D;
using devDept.Graphics;
using RestSharp;
using System.Text.RegularExpressions;
using System.Runtime.ConstrainedExecution;
using DALRONO.TORMEREX.Core;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    public partial class CMUWall_Layout : UserControl
    {
        #region Device Move
        /// <summary>
        /// Runs on every mouse move. It reads both hit-test indices before changing anything. It
        /// then restores or highlights entities and labels, and redraws once at the end so every
        /// colour and selection change from this pass appears together.
        /// </summary>
        private void ViewportLayout_CMUWall_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Hover processing is skipped while any of the three button-down flags is set, so
            // colours, cursors and Selectable flags stay as they are until all buttons are
            // released.
            if (_isRightButtonDown || _isMiddleButtonDown || _isLeftButtonDown)
                return;

            try
            {
                if (!ViewportLayout_CMUWall.IsLoaded)
                    return;

                if (ViewportLayout_CMUWall != null && e != null && ViewportLayout_CMUWall.Entities != null && ViewportLayout_CMUWall.ActiveViewport.Labels != null)
                {
                    ViewportLayout_CMUWall.GetMousePosition(e);
                    // The WPF mouse point is converted for the render context before hit-testing.
                    // Both this index and the label index below are compared against -1, the value
                    // taken to mean nothing is under the cursor.
                    int entityIndex = ViewportLayout_CMUWall.GetEntityUnderMouseCursor(RenderContextUtility.ConvertPoint(ViewportLayout_CMUWall.GetMousePosition(e)), true);
                    ViewportLayout_CMUWall.GetMousePosition(e);
                    int labelIndex = ViewportLayout_CMUWall.GetLabelUnderMouseCursor(RenderContextUtility.ConvertPoint(ViewportLayout_CMUWall.GetMousePosition(e)), true);

                    // The cursor first gets a default: SizeAll while panning, otherwise Arrow. The
                    // entity and label branches below may then switch it to Hand.
                    if (IsActivePan && ViewportLayout_CMUWall != null)
                    {
                        ViewportLayout_CMUWall.Cursor = System.Windows.Input.Cursors.SizeAll;
                    }
                    else if (ViewportLayout_CMUWall != null)
                    {
                        ViewportLayout_CMUWall.Cursor = System.Windows.Input.Cursors.Arrow;
                    }

                    // ent still holds the entity hovered on the previous move. Dimensions, leaders
                    // and text are set back to black before the new hit is looked at. For example,
                    // a dimension turned gold on one move is black again on the next, unless it is
                    // hit again and re-coloured below.
                    if (ent != null)
                    {

                        if (ent is LinearDim || ent is Leader || ent is Text)
                        {
                            ent.ColorMethod = colorMethodType.byEntity;
                            ent.Color = System.Drawing.Color.Black;
                        }
                    }

                    // Highlighting only happens when something was hit and no pan is active.
                    // Otherwise the else branch deselects the previously hovered item.
                    if (entityIndex != -1 && IsActivePan == false)
                    {
                        if ((ViewportLayout_CMUWall.Entities != null) && (ViewportLayout_CMUWall.Entities.Count > 0))
                        {
                            // The hit index is used directly as a position in Entities. The Count
                            // check above keeps an empty list from being indexed. ent is replaced
                            // here, so the next move resets this entity.
                            ent = ViewportLayout_CMUWall.Entities[entityIndex];

                            if (ent != null)
                            {

                                if (ent is LinearDim || ent is Leader)
                                {
                                    ent.ColorMethod = colorMethodType.byEntity;
                                    // Hovered dimensions and leaders are drawn in gold, RGB (255,
                                    // 215, 0), by switching the entity to its own colour instead
                                    // of its layer's.
                                    ent.Color = System.Drawing.Color.FromArgb(255, 215, 0);
                                    ViewportLayout_CMUWall.Cursor = System.Windows.Input.Cursors.Hand;
                                }
                                else if (ent is Mesh)
                                {
                                    // A mesh whose line type equals one of these eight directional
                                    // constants is made selectable. Any other mesh is made
                                    // non-selectable, and trackball rotation is turned on for the
                                    // viewport.
                                    if (ent.LineTypeName == Constants.Const_ydown_linetype || ent.LineTypeName == Constants.Const_xleft_linetype ||
                                                     ent.LineTypeName == Constants.Const_xright_linetype || ent.LineTypeName == Constants.Const_yup_linetype ||
                                                     ent.LineTypeName == Constants.Const_ydown_linetypestretched ||
                                                     ent.LineTypeName == Constants.Const_yup_linetypestretched ||
                                                     ent.LineTypeName == Constants.Const_xright_linetypestretched ||
                                                     ent.LineTypeName == Constants.Const_xleft_linetypestretched)
                                    {
                                        ent.Selectable = true;
                                        ViewportLayout_CMUWall.Cursor = System.Windows.Input.Cursors.Hand;
                                    }
                                    else
                                    {
                                        ent.Selectable = false;
                                        ViewportLayout_CMUWall.Cursor = System.Windows.Input.Cursors.Hand;
                                        ViewportLayout_CMUWall.ActiveViewport.Rotate.RotationMode = rotationType.Trackball;
                                        ViewportLayout_CMUWall.ActiveViewport.Rotate.Enabled = true;
                                    }
                                    // This check runs after the one above, so when LineTypeName is
                                    // not null, its outcome is the Selectable value the mesh
                                    // keeps. A null line type always leaves the mesh
                                    // non-selectable with rotation enabled.
                                    if (ent.LineTypeName != null)
                                    {
                                        // && binds tighter than ||, so each line pairs one arrow
                                        // constant with its own axis value. A mesh whose line type
                                        // contains the X straight-arrow constant is selectable
                                        // only while ForceXAxisValue is non-zero. With
                                        // ForceXAxisValue at 0, the mesh goes to the else branch:
                                        // not selectable, with trackball rotation on.
                                        if (ent.LineTypeName.Contains(Constants.XStraightArrow)  && ForceXAxisValue != 0 ||
                                                ent.LineTypeName.Contains(Constants.YStraightArrow) && ForceYAxisValue != 0 ||
                                                ent.LineTypeName.Contains(Constants.ZStraightArrow) && ForceZAxisValue != 0 ||
                                                ent.LineTypeName.Contains(Constants.XTwsitedArrow) && MomentXAxisValue != 0 ||
                                                ent.LineTypeName.Contains(Constants.YTwsitedArrow) && MomentYAxisValue != 0 ||
                                                ent.LineTypeName.Contains(Constants.ZTwsitedArrow) && MomentZAxisValue != 0)
                                        {
                                            ent.Selectable = true;
                                            ViewportLayout_CMUWall.Cursor = System.Windows.Input.Cursors.Hand;
                                        }
                                        else
                                        {
                                            ent.Selectable = false;
                                            ViewportLayout_CMUWall.Cursor = System.Windows.Input.Cursors.Hand;
                                            ViewportLayout_CMUWall.ActiveViewport.Rotate.RotationMode = rotationType.Trackball;
                                            ViewportLayout_CMUWall.ActiveViewport.Rotate.Enabled = true;
                                        }
                                    }
                                    else
                                    {
                                        ent.Selectable = false;
                                        ViewportLayout_CMUWall.Cursor = System.Windows.Input.Cursors.Hand;
                                        ViewportLayout_CMUWall.ActiveViewport.Rotate.RotationMode = rotationType.Trackball;
                                        ViewportLayout_CMUWall.ActiveViewport.Rotate.Enabled = true;
                                    }
                                }

                                else if (ent is Text)
                                {
                                    // Text and picture entities are always selectable when
                                    // hovered, and they are not re-coloured here.
                                    ent.Selectable = true;
                                    ViewportLayout_CMUWall.Cursor = System.Windows.Input.Cursors.Hand;
                                }
                                else if (ent is Picture)
                                {
                                    ent.Selectable = true;
                                    ViewportLayout_CMUWall.Cursor = System.Windows.Input.Cursors.Hand;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Nothing was hit, or a pan is active. The last hovered dimension, leader
                        // or text is deselected along with the last leader label and text label,
                        // even though those labels came from the label hit test.
                        if (ent != null)
                        {
                            if (ent is LinearDim || ent is Leader || ent is Text)
                            {
                                ent.Selected = false;
                                if (entLabel != null)
                                {
                                    entLabel.Selected = false;
                                }
                                if (textOnlyLabel != null)
                                {
                                    textOnlyLabel.Selected = false;
                                }
                            }
                        }
                    }
                    // Label hit-testing follows the same -1 convention and the same pan exclusion
                    // as the entity hit test.
                    if (labelIndex != -1 && IsActivePan == false)
                    {
                        if (ViewportLayout_CMUWall != null)
                        {
                            if (ViewportLayout_CMUWall.ActiveViewport.Labels != null)
                            {
                                if ((ViewportLayout_CMUWall.ActiveViewport.Labels.Count > 0))
                                {
                                    // A LeaderAndText label becomes entLabel. It is selected and
                                    // selectable only when its Uid contains one of the six arrow
                                    // constants. Otherwise it is cleared and trackball rotation is
                                    // turned on.
                                    var enttity = ViewportLayout_CMUWall.ActiveViewport.Labels[labelIndex];

                                    if (enttity != null)
                                    {
                                        if (enttity is LeaderAndText)
                                        {
                                            entLabel = (LeaderAndText)enttity;
                                            if (entLabel != null && entLabel.Uid != null &&
                                                        (entLabel.Uid.Contains(Constants.XStraightArrow) ||
                                                         entLabel.Uid.Contains(Constants.YStraightArrow) ||
                                                         entLabel.Uid.Contains(Constants.ZStraightArrow) ||
                                                         entLabel.Uid.Contains(Constants.XTwsitedArrow) ||
                                                         entLabel.Uid.Contains(Constants.YTwsitedArrow) ||
                                                         entLabel.Uid.Contains(Constants.ZTwsitedArrow)))
                                            {
                                                entLabel.Selected = true;
                                                entLabel.Selectable = true;
                                                ViewportLayout_CMUWall.Cursor = System.Windows.Input.Cursors.Hand;
                                            }
                                            else
                                            {
                                                if (entLabel != null)
                                                {
                                                    entLabel.Selectable = false;
                                                    entLabel.Selected = false;
                                                    ViewportLayout_CMUWall.Cursor = System.Windows.Input.Cursors.Hand;
                                                    ViewportLayout_CMUWall.ActiveViewport.Rotate.RotationMode = rotationType.Trackball;
                                                    ViewportLayout_CMUWall.ActiveViewport.Rotate.Enabled = true;
                                                }
                                            }
                                        }

                                        // The same index is read again and tested for TextOnly.
                                        // entLabel keeps whatever value it had before, either from
                                        // the block above or from an earlier move.
                                        var entt = ViewportLayout_CMUWall.ActiveViewport.Labels[labelIndex];

                                        if (entt != null)
                                        {
                                            if (entt is TextOnly)
                                            {
                                                textOnlyLabel = (TextOnly)entt;
                                                // A TextOnly label is selected when its Uid contains
                                                // any of these edge, anchor, base-plate or stand-off
                                                // markers. The match is by substring, so a Uid that
                                                // merely contains a marker also qualifies.
                                                if (textOnlyLabel != null && textOnlyLabel.Uid != null &&
                                                    (textOnlyLabel.Uid.Contains(Constants.Const_EdgeCXMinus) || textOnlyLabel.Uid.Contains(Constants.Const_EdgeCXPlus) || textOnlyLabel.Uid.Contains(Constants.Const_EdgeCYMinus) || textOnlyLabel.Uid.Contains(Constants.Const_EdgeCYPlus)
                                                       || textOnlyLabel.Uid.Contains("EdgeXMinusAnchor2Anchor") || textOnlyLabel.Uid.Contains("EdgeYPlusAnchor2Anchor") || textOnlyLabel.Uid.Contains("AnchorToPlateEdge") || textOnlyLabel.Uid.Contains(Constants.Const_BmHeightDim) || textOnlyLabel.Uid.Contains(Constants.Const_BpHeightDim)
                                                       || textOnlyLabel.Uid.Contains(Constants.Const_BPHorizontalDim) || textOnlyLabel.Uid.Contains(Constants.Const_BPVerticalDim) || textOnlyLabel.Uid.Contains(Constants.Const_BPTriangleDim) || textOnlyLabel.Uid.Contains(Constants.Const_BPPentagonDim) || textOnlyLabel.Uid.Contains(Constants.Const_BPHexagonDim) || textOnlyLabel.Uid.Contains(Constants.Const_BPOctagonDim) || textOnlyLabel.Uid.Contains(Constants.Const_BPCircleDim) || textOnlyLabel.Uid.Contains(Constants.Const_StandOffDim)))
                                                {
                                                    textOnlyLabel.Selected = true;
                                                    textOnlyLabel.Selectable = true;
                                                    // Brushes are compared by their string form, so any
                                                    // brush of the same colour counts as gray or blue.
                                                    // Gray and blue labels keep their colour, and every
                                                    // other matching label is turned black.
                                                    if ((textOnlyLabel.Color.ToString() != System.Windows.Media.Brushes.Gray.ToString()) && (textOnlyLabel.Color.ToString() != System.Windows.Media.Brushes.Blue.ToString()))
                                                    {
                                                        textOnlyLabel.Color = System.Windows.Media.Brushes.Black; ;
                                                    }
                                                    ViewportLayout_CMUWall.Cursor = System.Windows.Input.Cursors.Hand;
                                                }
                                                else
                                                {
                                                    // A non-matching text label is cleared only when the
                                                    // current entLabel has a non-arrow Uid. Here only
                                                    // gray is preserved, so a blue label that reaches
                                                    // this branch becomes black.
                                                    if (entLabel != null && entLabel.Uid != null && textOnlyLabel != null &&
                                                        !entLabel.Uid.Contains(Constants.XStraightArrow) &&
                                                        !entLabel.Uid.Contains(Constants.YStraightArrow) &&
                                                        !entLabel.Uid.Contains(Constants.ZStraightArrow) &&
                                                        !entLabel.Uid.Contains(Constants.XTwsitedArrow) &&
                                                        !entLabel.Uid.Contains(Constants.YTwsitedArrow) &&
                                                        !entLabel.Uid.Contains(Constants.ZTwsitedArrow))
                                                    {
                                                        textOnlyLabel.Selectable = false;
                                                        textOnlyLabel.Selected = false;
                                                        if (textOnlyLabel.Color.ToString() != System.Windows.Media.Brushes.Gray.ToString())
                                                        {
                                                            textOnlyLabel.Color = System.Windows.Media.Brushes.Black; ;
                                                        }
                                                        ViewportLayout_CMUWall.Cursor = System.Windows.Input.Cursors.Hand;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }
                    else
                    {
                        // Nothing under the cursor, or a pan is active: the last leader label and
                        // the last text label are deselected. The text label's colour gets the
                        // same gray/blue exception as on hover.
                        if (entLabel != null && entLabel != null)
                        {
                            entLabel.Selected = false;
                        }
                        if (textOnlyLabel != null && textOnlyLabel != null)
                        {
                            textOnlyLabel.Selected = false;
                            if (textOnlyLabel.Color.ToString() != System.Windows.Media.Brushes.Gray.ToString() && textOnlyLabel.Color.ToString() != System.Windows.Media.Brushes.Blue.ToString())
                            {
                                textOnlyLabel.Color = System.Windows.Media.Brushes.Black; ;
                            }
                        }
                    }
                    // Redraws the viewport so the colour, selection and cursor changes made in
                    // this pass become visible. The event is then passed on to the UserControl's
                    // own mouse-move handling.
                    ViewportLayout_CMUWall.Invalidate();
                    base.OnMouseMove(e);

                }
            }
            catch (EyeshotException ex)
            {
                // Errors are only logged. The next mouse move runs the whole handler again from
                // the stored fields.
                applicationLogger.ErrorAsync("Eyeshot : CMUWall - Error in function ViewportLayout_CMUWall_MouseMove(): ", ex, null);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function ViewportLayout_CMUWall_MouseMove(): ", ex, null);
            }
        }
        #endregion

        #region PopUp Textbox Menu
        /// <summary>
        /// Checks what the text would look like after this keystroke, before it is inserted. The
        /// pattern takes an optional leading minus, then either an integer part with an optional
        /// separator and up to four decimals, or a separator followed by one to four digits. When
        /// ToCurrentDesignUnit is 1, the integer part may have at most three digits; otherwise
        /// four.
        /// </summary>
        private void DimValue_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            try
            {
                Regex regex;
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    // The separator comes from the current culture. Any separator not listed falls
                    // back to a period.
                    switch (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)
                    {
                        case ".":
                            // With a period separator: "123.4567" and ".5" match, "1234" is
                            // rejected in this unit, and "1.23456" is rejected for having five
                            // decimals.
                            regex = new Regex(@"^-?(?:\d{1,3}(?:\.\d{0,4})?|\.\d{1,4})$");
                            break;
                        case ",":
                            regex = new Regex(@"^-?(?:\d{1,3}(?:\,\d{0,4})?|\,\d{1,4})$");
                            break;
                        case " ":
                            regex = new Regex(@"^-?(?:\d{1,3}(?:\ \d{0,4})?|\ \d{1,4})$");
                            break;
                        case "`":
                            regex = new Regex(@"^-?(?:\d{1,3}(?:\`\d{0,4})?|\`\d{1,4})$");
                            break;
                        default:
                            regex = new Regex(@"^-?(?:\d{1,3}(?:\.\d{0,4})?|\.\d{1,4})$");
                            break;

                    }
                }
                else
                {
                    switch (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)
                    {
                        case ".":
                            regex = new Regex(@"^-?(?:\d{1,4}(?:\.\d{0,4})?|\.\d{1,4})$");
                            break;
                        case ",":
                            regex = new Regex(@"^-?(?:\d{1,4}(?:\,\d{0,4})?|\,\d{1,4})$");
                            break;
                        case " ":
                            regex = new Regex(@"^-?(?:\d{1,4}(?:\ \d{0,4})?|\ \d{1,4})$");
                            break;
                        case "`":
                            regex = new Regex(@"^-?(?:\d{1,4}(?:\`\d{0,4})?|\`\d{1,4})$");
                            break;
                        default:
                            regex = new Regex(@"^-?(?:\d{1,4}(?:\.\d{0,4})?|\.\d{1,4})$");
                            break;

                    }

                }
                // The sender is cast to a DevExpress TextEdit, so this handler works only on that
                // editor type. Any other sender throws and is caught below.
                var textbox = (DevExpress.Xpf.Editors.TextEdit)sender;
                string text;
                if (!string.IsNullOrEmpty(textbox.SelectedText))
                {
                    // A selection is replaced by the typed text to build the candidate. For
                    // example, with Text "12.5", the "2" selected at index 1, and "7" typed, the
                    // candidate is "17.5".
                    text = textbox.Text.Remove(textbox.SelectionStart, textbox.SelectionLength).Insert(textbox.SelectionStart, e.Text);
                }
                else
                {
                    text = textbox.Text.Insert(textbox.SelectionStart, e.Text);
                }
                // Setting Handled to true stops the typed text from reaching the editor.
                e.Handled = !regex.IsMatch(text);

                // Net result: the input is accepted exactly when the candidate matches the
                // pattern. A "-" is also blocked outright unless IsMomentForceAxisValueChanged()
                // returns true. Because "-" alone never matches the pattern, a leading minus
                // cannot get in through this handler; DimValue_KeyUp writes it directly instead.
                if (IsMomentForceAxisValueChanged())
                {
                    e.Handled = false;
                }
                else if (e.Text == ("-"))
                {
                    e.Handled = true;
                    return;
                }

                if (!regex.IsMatch(text) && (textbox.Text != double.PositiveInfinity.ToString()))
                {
                    e.Handled = true;
                    return;
                }
                e.Handled = !regex.IsMatch(text);
                return;

            }
            catch (Exception ex)
            {
                // If anything throws before Handled is set, Handled keeps its incoming value, so
                // the keystroke is not blocked by this handler.
                applicationLogger.ErrorAsync("CMUWall - Error in function DimValue_PreviewTextInput(): ", ex, null);
            }
        }

        /// <summary>
        /// Handles keys after they are released. Return commits the value through
        /// OnDimensionValueEdit(). Escape closes the popup, deselects the dimension, empties the
        /// editor and sets ArrLst to null. Any other key only adjusts the editor's text or styling.
        /// </summary>
        private void DimValue_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                if (e.Key == System.Windows.Input.Key.Return)
                {
                    OnDimensionValueEdit();
                }
                else if (e.Key == System.Windows.Input.Key.Escape)
                {
                    DimPopup.IsOpen = false;
                    if (SelectedDim != null)
                    {
                        this.SelectedDim.Selected = false;
                    }
                    ViewportLayout_CMUWall.Invalidate();
                    this.DimValue.EditValue = string.Empty;
                    ArrLst = null;
                }
                else
                {
                    if (!IsMomentForceAxisValueChanged())
                    {
                        // When IsMomentForceAxisValueChanged() is false, a value containing "-" is
                        // shown semi-bold (weight 600) in orange-red. Other keys set the text back
                        // to black, except decimal keys, which keep the current colour.
                        if (DimValue.Text.Contains("-"))
                        {
                            DimValue.FontWeight = System.Windows.FontWeight.FromOpenTypeWeight(600);
                            DimValue.Foreground = System.Windows.Media.Brushes.OrangeRed;
                        }
                        else if (e.Key.Equals(System.Windows.Input.Key.OemPeriod) || e.Key.Equals(System.Windows.Input.Key.Decimal))
                        {
                            // Pressing a decimal key when the box holds infinity, holds only the
                            // ".", or has a selection replaces the text with "0.". The caret
                            // is then put at the end so typing continues after the point.
                            if (DimValue.Text.Contains(Constants.Const_Infinity_Symbol))
                            {
                                this.DimValue.Text = "0.";
                            }
                            else if (DimValue.Text == ".")
                            {
                                this.DimValue.Text = "0.";
                            }
                            else if (this.DimValue.SelectedText.Count() > 0)
                            {
                                this.DimValue.Text = "0.";
                            }
                            // Moves the caret to the end of the text without selecting anything,
                            // for example after "0." with the caret at index 2.
                            this.DimValue.Select(DimValue.Text.Length, 0);
                        }
                        else
                        {
                            DimValue.Foreground = System.Windows.Media.Brushes.Black;
                        }
                    }
                    else
                    {
                        // When IsMomentForceAxisValueChanged() is true, the minus key replaces the
                        // whole text with "-". This is the only way a minus gets into the editor,
                        // because the text filter blocks it.
                        if (e.Key.Equals(System.Windows.Input.Key.OemMinus) || e.Key.Equals(System.Windows.Input.Key.Subtract))
                        {
                            DimValue.Text = string.Empty;
                            DimValue.Text = "-";
                        }
                    }
                }
            }
            catch (EyeshotException eshot)
            {
                // A key error is logged with the key that was released, and an alert is shown. The
                // popup is left in whatever state it had reached.
                applicationLogger.ErrorAsync("CMUWall- Error in DimValue_KeyUp ", eshot, new Dictionary<string, object> { { "KeyDown", e.Key } });
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall- Error in DimValue_KeyUp ", ex, new Dictionary<string, object> { { "KeyDown", e.Key } });
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }
        #endregion

        #region PopUp Menu Button Events        
        /// <summary>
        /// Does the same as pressing Return in the editor, after logging the click.
        /// </summary>
        private void BtnApply_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent(nameof(BtnApply_Click), null, null);
                OnDimensionValueEdit();
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CMUWall - Error in function BtnApply_Click(): ", ex, null);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function BtnApply_Click(): ", ex, null);
                // The title here is LocalizedText.ZalleVo, not LocalizedText.Error as in the
                // Eyeshot branch.
                WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }
        /// <summary>
        /// Does the same as Escape, and additionally deselects SelectedLabel. ArrLst is set to null
        /// and the editor is emptied, so the next dimension opens a clean popup.
        /// </summary>
        private void BtnCancel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent(nameof(BtnCancel_Click), null, null);
                DimPopup.IsOpen = false;
                if (this.SelectedDim != null)
                {
                    this.SelectedDim.Selected = false;
                }
                if (this.SelectedLabel != null)
                {
                    this.SelectedLabel.Selected = false;
                }

                ViewportLayout_CMUWall.Invalidate();
                this.DimValue.EditValue = string.Empty;
                ArrLst = null;
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CMUWall - Error in function BtnCancel_Click(): ", ex, null);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function BtnCancel_Click(): ", ex, null);
            }
        }

        /// <summary>
        /// Sets an edge dimension to infinity. The key used is SelectedDim's line type when a
        /// dimension is selected; otherwise it is SelectedTextLabel's Uid. Whatever the key, the
        /// popup is closed and the selections are cleared afterwards.
        /// </summary>
        private void BtnInfinity_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (SelectedDim != null || SelectedTextLabel != null)
                {
                    string lineType = SelectedDim != null ? SelectedDim.LineTypeName : SelectedTextLabel.Uid;
                    {
                        applicationLogger.InfoAsync(nameof(BtnInfinity_Click), new Dictionary<string, object> { { "LineTypeName", lineType } });
                        // Unlike the hover checks, which look for substrings, this is an exact
                        // comparison. Only the four edge constants accept infinity; any other key
                        // just closes the popup.
                        if (lineType == Constants.Const_EdgeCXPlus || lineType == Constants.Const_EdgeCXMinus || lineType == Constants.Const_EdgeCYPlus || lineType == Constants.Const_EdgeCYMinus)
                        {
                            DimValue.Text = Constants.Const_Infinity_Symbol;
                            DimValue.EditValue = Constants.Const_Infinity_Symbol;
                            // The editor shows the infinity symbol, and the infinite value is
                            // passed on to the controls before TranslatePoints runs for the
                            // selected anchor pattern. This way the translation is run after that
                            // value has been passed on.
                            TriggerValueChangeFromGeometryToControls(lineType, double.PositiveInfinity, true);
                            TranslatePoints(SelectedAnchorPatternName);
                            if (this.SelectedDim != null)
                            {
                                this.SelectedDim.Selected = false;
                            }
                        }

                        if (this.SelectedDim != null)
                        {
                            this.SelectedDim.Selected = false;
                        }
                    }
                }
                DimPopup.IsOpen = false;
                if (this.SelectedLabel != null)
                {
                    this.SelectedLabel.Selected = false;
                }
                // Clears the editor's border brush, so any border colour set earlier no longer
                // appears when the popup opens again.
                DimValue.BorderBrush = null;

            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CMUWall - Error in function btnInfinity_Click(): ", ex, null);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function btnInfinity_Click(): ", ex, null);
            }
        }
        #endregion
    }
}
