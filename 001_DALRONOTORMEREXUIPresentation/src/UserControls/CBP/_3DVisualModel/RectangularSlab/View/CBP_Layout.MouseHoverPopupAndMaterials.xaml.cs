/*
 * Drives the hover feedback, the dimension-edit popup and the scene resources of the CBP layout
 * viewport. On each mouse move, the handler hit-tests the entity and the label under the cursor
 * and sets the cursor shape. It resets whatever the fields ent, entLabel and textOnlyLabel held
 * from the previous move, then highlights or marks as selectable the newly hovered item. The popup
 * handlers share SelectedDim, SelectedLabel, SelectedTextLabel, ArrLst, DimPopup and DimValue:
 * Return and Apply both commit through OnDimensionValueEdit, while Escape and Cancel close the
 * popup and clear the value. AddMaterials registers the materials and dashed line types that a
 * Design control needs for rendering.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    public partial class CBP_Layout : UserControl
    {
        #region Events
        /// <summary>
        /// Runs on every mouse move. It reads and rewrites the fields ent, entLabel and
        /// textOnlyLabel, so what is highlighted now depends on what was hovered on the previous
        /// call as well as what is under the cursor.
        /// </summary>
        private void ViewportLayout_CBP_MouseMove(object sender, MouseEventArgs e)
        {
            // When any of the three button flags is set, all hover processing is skipped, so
            // highlighting, selectability and the cursor stay as they were while a drag is in
            // progress.
            if (_isRightButtonDown || _isMiddleButtonDown || _isLeftButtonDown)
            {
                //Skip the event as the mouse button is still pressed
                return;
            }
            try
            {
                if (!ViewportLayout_CBP.IsLoaded) { return; }
                if (ViewportLayout_CBP != null && e != null && ViewportLayout_CBP.Entities != null && ViewportLayout_CBP.ActiveViewport.Labels != null)
                {
                    // The WPF mouse position is converted to a System.Drawing.Point for the
                    // Eyeshot hit tests; both tests return -1 when nothing is under the cursor.
                    System.Drawing.Point Point = devDept.Graphics.RenderContextUtility.ConvertPoint(ViewportLayout_CBP.GetMousePosition(e));
                    int entityIndex = ViewportLayout_CBP.GetEntityUnderMouseCursor(Point, true);
                    Point = devDept.Graphics.RenderContextUtility.ConvertPoint(ViewportLayout_CBP.GetMousePosition(e));
                    int labelIndex = ViewportLayout_CBP.GetLabelUnderMouseCursor(Point, true);

                    // The cursor is reset on every move: SizeAll while panning, Arrow otherwise.
                    // The branches below replace it with Hand when a relevant entity or label is
                    // hovered.
                    if (IsActivePan && ViewportLayout_CBP != null)
                    {
                        ViewportLayout_CBP.Cursor = Cursors.SizeAll;
                    }
                    else if (ViewportLayout_CBP != null)
                    {
                        ViewportLayout_CBP.Cursor = Cursors.Arrow;
                    }
                    // ent still holds the entity hovered on the previous move. If it is a
                    // dimension, leader or text, it is painted black by entity before the new hit
                    // is examined, so at most one of them stays gold. Example: moving from
                    // dimension A to empty space turns A black, entityIndex is -1, and nothing new
                    // is highlighted.
                    if (ent != null)
                    {
                        {
                            if (ent is devDept.Eyeshot.Entities.LinearDim || ent is devDept.Eyeshot.Entities.Leader || ent is devDept.Eyeshot.Entities.Text)
                            {
                                ent.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                                ent.Color = System.Drawing.Color.Black;
                            }
                        }
                    }
                    // New hover highlighting happens only when an entity was hit and no pan is
                    // active; otherwise the else branch deselects the remembered items.
                    if (entityIndex != -1 && !IsActivePan)
                    {
                        if (ViewportLayout_CBP.Entities != null && ViewportLayout_CBP.Entities.Count > 0)
                        {
                            // ent is replaced by the hovered entity. It persists into the next
                            // call and into the validation check further down.
                            ent = ViewportLayout_CBP.Entities[entityIndex];
                            if (ent != null)
                            {
                                // Dimensions and leaders turn gold (255, 215, 0); that exact color
                                // is what the validation check below uses to recognise a hover
                                // highlight.
                                if (ent is devDept.Eyeshot.Entities.LinearDim || ent is devDept.Eyeshot.Entities.Leader)
                                {
                                    ent.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                                    ent.Color = System.Drawing.Color.FromArgb(255, 215, 0);
                                    ViewportLayout_CBP.Cursor = Cursors.Hand;
                                }
                                else if (ent is devDept.Eyeshot.Entities.Mesh)
                                {
                                    // Meshes whose line type is one of the eight directional keys,
                                    // plain or stretched, become selectable; any other mesh is
                                    // made unselectable and turntable rotation is enabled.
                                    if (ent.LineTypeName == Constants.Const_ydown_linetype || ent.LineTypeName == Constants.Const_xleft_linetype || ent.LineTypeName == Constants.Const_xright_linetype || ent.LineTypeName == Constants.Const_yup_linetype ||
                                    ent.LineTypeName == Constants.Const_ydown_linetypestretched || ent.LineTypeName == Constants.Const_yup_linetypestretched ||
                                    ent.LineTypeName == Constants.Const_xright_linetypestretched || ent.LineTypeName == Constants.Const_xleft_linetypestretched)
                                    {
                                        ent.Selectable = true;
                                        ViewportLayout_CBP.Cursor = Cursors.Hand;
                                    }
                                    else
                                    {
                                        ent.Selectable = false;
                                        ViewportLayout_CBP.Cursor = Cursors.Hand;
                                        ViewportLayout_CBP.ActiveViewport.Rotate.RotationMode = devDept.Eyeshot.rotationType.Turntable;
                                        ViewportLayout_CBP.ActiveViewport.Rotate.Enabled = true;
                                    }
                                    // This second test sets Selectable in both branches, so it
                                    // decides the final value. A mesh is selectable only if its
                                    // line type contains an arrow key whose matching force or
                                    // moment component is nonzero. Example: a line type containing
                                    // XStraightArrow with ForceXAxisValue 0 ends up unselectable.
                                    if (ent.LineTypeName != null && ((ent.LineTypeName.Contains(Constants.XStraightArrow) && ForceXAxisValue != 0) || (ent.LineTypeName.Contains(Constants.YStraightArrow) && ForceYAxisValue != 0) ||
                                       (ent.LineTypeName.Contains(Constants.ZStraightArrow) && ForceZAxisValue != 0) || (ent.LineTypeName.Contains(Constants.XTwsitedArrow) && MomentXAxisValue != 0) ||
                                       (ent.LineTypeName.Contains(Constants.YTwsitedArrow) && MomentYAxisValue != 0) || (ent.LineTypeName.Contains(Constants.ZTwsitedArrow) && MomentZAxisValue != 0)))
                                    {
                                        ent.Selectable = true;
                                        ViewportLayout_CBP.Cursor = Cursors.Hand;
                                    }
                                    else
                                    {
                                        ent.Selectable = false;
                                        ViewportLayout_CBP.Cursor = Cursors.Hand;
                                        ViewportLayout_CBP.ActiveViewport.Rotate.RotationMode = devDept.Eyeshot.rotationType.Turntable;
                                        ViewportLayout_CBP.ActiveViewport.Rotate.Enabled = true;
                                    }
                                }
                                else if (ent is devDept.Eyeshot.Entities.Text)
                                {
                                    // Text and picture entities are always selectable and show the
                                    // hand cursor.
                                    ent.Selectable = true;
                                    ViewportLayout_CBP.Cursor = Cursors.Hand;
                                }
                                else if (ent is devDept.Eyeshot.Entities.Picture)
                                {
                                    ent.Selectable = true;
                                    ViewportLayout_CBP.Cursor = Cursors.Hand;
                                }
                            }
                        }
                    }
                    else
                    {
                        // When nothing is hovered, or a pan is active, a previously hovered
                        // dimension, leader or text is deselected, together with both remembered
                        // labels.
                        if (ent != null)
                        {
                            if (ent is devDept.Eyeshot.Entities.LinearDim || ent is devDept.Eyeshot.Entities.Leader || ent is devDept.Eyeshot.Entities.Text)
                            {
                                ent.Selected = false;
                                if (entLabel != null) { entLabel.Selected = false; }
                                if (textOnlyLabel != null) { textOnlyLabel.Selected = false; }
                            }
                        }
                    }

                    // Labels are handled separately from entities, so a label and an entity can
                    // both react on the same move.
                    if (labelIndex != -1 && !IsActivePan)
                    {
                        if (ViewportLayout_CBP != null && ViewportLayout_CBP.ActiveViewport.Labels != null && ViewportLayout_CBP.ActiveViewport.Labels.Count > 0)
                        {
                            var _entLabel = ViewportLayout_CBP.ActiveViewport.Labels[labelIndex];
                            // A LeaderAndText label whose Uid contains any of the six arrow keys
                            // is selected and made selectable. Any other LeaderAndText is made
                            // unselectable and turntable rotation is enabled. In both cases
                            // entLabel keeps the label for later calls.
                            if (_entLabel != null && _entLabel is devDept.Eyeshot.Control.Labels.LeaderAndText)
                            {
                                entLabel = (devDept.Eyeshot.Control.Labels.LeaderAndText)_entLabel;
                                if (entLabel != null && entLabel.Uid != null && (entLabel.Uid.Contains(Constants.XStraightArrow) || entLabel.Uid.Contains(Constants.YStraightArrow) || entLabel.Uid.Contains(Constants.ZStraightArrow) || (entLabel.Uid.Contains(Constants.XTwsitedArrow) || entLabel.Uid.Contains(Constants.YTwsitedArrow) || entLabel.Uid.Contains(Constants.ZTwsitedArrow))))
                                {
                                    entLabel.Selected = true; entLabel.Selectable = true;
                                    ViewportLayout_CBP.Cursor = Cursors.Hand;
                                }
                                else if (entLabel != null)
                                {
                                    { entLabel.Selectable = false; entLabel.Selected = false; ViewportLayout_CBP.Cursor = Cursors.Hand; ViewportLayout_CBP.ActiveViewport.Rotate.RotationMode = devDept.Eyeshot.rotationType.Turntable; ViewportLayout_CBP.ActiveViewport.Rotate.Enabled = true; }
                                }
                            }
                            // The same label is read again through an 'as' cast, so label types
                            // that are not Label yield null and are skipped.
                            var hoveredLabel = ViewportLayout_CBP.ActiveViewport.Labels[labelIndex] as devDept.Eyeshot.Control.Labels.Label;
                            if (hoveredLabel != null && hoveredLabel is devDept.Eyeshot.Control.Labels.TextOnly)
                            {
                                textOnlyLabel = (devDept.Eyeshot.Control.Labels.TextOnly)hoveredLabel;
                                // TextOnly labels whose Uid contains one of the edge,
                                // anchor-to-anchor, base-plate shape or stand-off dimension keys
                                // are selected. They turn black unless they are currently gray or
                                // blue; colors are compared through their brush string form.
                                if (textOnlyLabel != null && textOnlyLabel.Uid != null && (textOnlyLabel.Uid.Contains(Constants.Const_EdgeCXMinus) || textOnlyLabel.Uid.Contains(Constants.Const_EdgeCXPlus) || textOnlyLabel.Uid.Contains(Constants.Const_EdgeCYMinus) ||
                                    textOnlyLabel.Uid.Contains(Constants.Const_EdgeCYPlus) || textOnlyLabel.Uid.Contains("EdgeXMinusAnchor2Anchor") || textOnlyLabel.Uid.Contains("EdgeYPlusAnchor2Anchor") ||
                                     textOnlyLabel.Uid.Contains(Constants.Const_BmHeightDim) || textOnlyLabel.Uid.Contains(Constants.Const_BpHeightDim)
                                       || textOnlyLabel.Uid.Contains(Constants.Const_BPHorizontalDim) || textOnlyLabel.Uid.Contains(Constants.Const_BPVerticalDim)
                                        || textOnlyLabel.Uid.Contains(Constants.Const_BPTriangleDim) || textOnlyLabel.Uid.Contains(Constants.Const_BPPentagonDim) || textOnlyLabel.Uid.Contains(Constants.Const_BPHexagonDim) ||
                                        textOnlyLabel.Uid.Contains(Constants.Const_BPOctagonDim) || textOnlyLabel.Uid.Contains(Constants.Const_BPCircleDim) || textOnlyLabel.Uid.Contains(Constants.Const_StandOffDim)))
                                {
                                    textOnlyLabel.Selected = true; textOnlyLabel.Selectable = true;
                                    if (textOnlyLabel.Color.ToString() != System.Windows.Media.Brushes.Gray.ToString() && textOnlyLabel.Color.ToString() != System.Windows.Media.Brushes.Blue.ToString())
                                    { textOnlyLabel.Color = System.Windows.Media.Brushes.Black; }
                                    ViewportLayout_CBP.Cursor = Cursors.Hand;
                                }
                                else if (entLabel != null && entLabel.Uid != null && textOnlyLabel != null && (!entLabel.Uid.Contains(Constants.XStraightArrow) &&
                                         !entLabel.Uid.Contains(Constants.YStraightArrow) && !entLabel.Uid.Contains(Constants.ZStraightArrow) &&
                                         !entLabel.Uid.Contains(Constants.XTwsitedArrow) && !entLabel.Uid.Contains(Constants.YTwsitedArrow) && !entLabel.Uid.Contains(Constants.ZTwsitedArrow)))
                                {
                                    textOnlyLabel.Selectable = false; textOnlyLabel.Selected = false;
                                    if (textOnlyLabel.Color.ToString() != System.Windows.Media.Brushes.Gray.ToString())
                                    { textOnlyLabel.Color = System.Windows.Media.Brushes.Black; }
                                    ViewportLayout_CBP.Cursor = Cursors.Hand;
                                }
                            }
                        }
                    }
                    else
                    {
                        // With no label under the cursor or during a pan, the remembered labels
                        // are deselected, and the text label returns to black unless it is gray or
                        // blue.
                        if (entLabel != null && entLabel != null) { entLabel.Selected = false; }
                        if (textOnlyLabel != null && textOnlyLabel != null)
                        {
                            textOnlyLabel.Selected = false;
                            if (textOnlyLabel.Color.ToString() != System.Windows.Media.Brushes.Gray.ToString() && textOnlyLabel.Color.ToString() != System.Windows.Media.Brushes.Blue.ToString())
                            { textOnlyLabel.Color = System.Windows.Media.Brushes.Black; }
                        }
                    }

                    // When the 3D error list has entries and the remembered entity is not
                    // gold-highlighted, UI validation is triggered again. The 'as' cast passes
                    // null if the stored properties are not PresentationProperties.
                    if (Globals.Default.ErrorList3D != null && Globals.Default.ErrorList3D.Count > 0 && ent != null && ent.Color != System.Drawing.Color.FromArgb(255, 215, 0))
                    {
                        TriggerValidationForUI(Globals.Default.ValidationPropertiesUI as PresentationProperties);
                    }

                    // Labels are regenerated before the viewport is invalidated, so label
                    // selection and color changes appear in the same redraw as entity color
                    // changes.
                    ViewportLayout_CBP.ActiveViewport.Labels.Regen();
                    ViewportLayout_CBP.Invalidate();
                    base.OnMouseMove(e);
                }
            }
            catch (devDept.EyeshotException ex)
            {
                // Errors are only logged, never rethrown, so a failing move simply leaves the
                // hover state partly updated until the next move.
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function ViewportLayout_CBP_MouseMove(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function ViewportLayout_CBP_MouseMove(): ", ex);
            }
        }
        /// <summary>
        /// Filters typed characters for the dimension box with a pattern chosen by the current
        /// culture's decimal separator: digits, optionally one separator, then more digits.
        /// Unlisted separators fall back to the dot pattern. Example under a "," culture: "5" and
        /// "," pass, while "." and "a" are rejected.
        /// </summary>
        private void DimValue_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            try
            {
                Regex regex;
                switch (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)
                {
                    case ".":
                        regex = new Regex("^[0-9]*(?:\\.[0-9]*)?$");
                        break;
                    case ",":
                        regex = new Regex("^[0-9]*(?:\\,[0-9]*)?$");
                        break;
                    case " ":
                        regex = new Regex("^[0-9]*(?:\\ [0-9]*)?$");
                        break;
                    case "`":
                        regex = new Regex("^[0-9]*(?:\\`[0-9]*)?$");
                        break;
                    default:
                        regex = new Regex("^[0-9]*(?:\\.[0-9]*)?$");
                        break;
                }

                if (regex.IsMatch(e.Text))
                {
                    //prevent user from typing "." or "-" a second time
                    if (e.Text == "." && ((DevExpress.Xpf.Editors.ButtonEdit)sender).Text.Contains(e.Text))
                    {
                        e.Handled = true;
                    }
                    else if (e.Text == "-" && ((DevExpress.Xpf.Editors.ButtonEdit)sender).Text.Contains(e.Text))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    // Setting Handled to true stops the character from reaching the editor.
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function DimValue_PreviewTextInput(): ", ex);
            }
        }
        /// <summary>
        /// Handles keys released in the dimension box. Return commits exactly as Apply does. Escape
        /// closes the popup, deselects the dimension, redraws and clears the value and ArrLst;
        /// unlike Cancel, it leaves SelectedLabel untouched.
        /// </summary>
        private void DimValue_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Return)
                {
                    OnDimensionValueEdit();
                }
                else if (e.Key == Key.Escape)
                {
                    DimPopup.IsOpen = false;
                    if (SelectedDim != null)
                    {
                        SelectedDim.Selected = false;
                    }                    
                    ViewportLayout_CBP.Invalidate();
                    DimValue.EditValue = string.Empty;
                    ArrLst = null;
                }
                else if(!IsMomentForceAxisValueChanged())
                {
                    if (DimValue.Text.Contains("-"))
                    {
                        DimValue.FontWeight = System.Windows.FontWeight.FromOpenTypeWeight(600);
                        DimValue.Foreground = System.Windows.Media.Brushes.OrangeRed;
                    }                   
                    else if (e.Key == System.Windows.Input.Key.OemPeriod || e.Key == System.Windows.Input.Key.Decimal)
                    {
                        // Typing a decimal point over the infinity symbol, as the only character
                        // in the box, or over selected text restarts the value as "0.". The caret
                        // is then moved to the end so typing continues after the point.
                        if(DimValue.Text.Contains(Constants.Const_Infinity_Symbol))
                        {
                            DimValue.Text = "0.";
                        }
                        else if (DimValue.Text == ".")
                        {
                            DimValue.Text = "0.";
                        }
                        else if(DimValue.SelectedText.Count() > 0)
                        {
                            DimValue.Text = "0.";
                        }
                        DimValue.Select(DimValue.Text.Length, 0);
                    }
                    else
                    {
                        // Any other key restores a black foreground; the font weight set for a
                        // minus sign is not reset here.
                        DimValue.Foreground = System.Windows.Media.Brushes.Black;
                    }
                }
                else if((e.Key == System.Windows.Input.Key.OemMinus || e.Key == System.Windows.Input.Key.Subtract))
                {
                    DimValue.Text = string.Empty;
                    DimValue.Text = "-";
                }               
            }
            catch (devDept.EyeshotException ex)
            {
                // Errors are logged with the key involved, and the user sees a loading-error
                // message box.
                applicationLogger.ErrorAsync("CBP- Error in DimValue_KeyUp ", ex, new Dictionary<string, object> { { "KeyDown", e.Key } });
                DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox.WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, TORMEREX.UIPresentation.UserControls.MessageBox.WPFMessageBoxButtons.OK, TORMEREX.UIPresentation.UserControls.MessageBox.WPFMessageBoxImage.Alert);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP- Error in DimValue_KeyUp ", ex, new Dictionary<string, object> { { "KeyDown", e.Key } });
                DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox.WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, TORMEREX.UIPresentation.UserControls.MessageBox.WPFMessageBoxButtons.OK, TORMEREX.UIPresentation.UserControls.MessageBox.WPFMessageBoxImage.Alert);
            }
        }
        /// <summary>
        /// Logs the click and commits the typed value through OnDimensionValueEdit, the same path
        /// that Return takes in the key handler.
        /// </summary>
        private void BtnApply_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("BtnApply_Click", null);
                OnDimensionValueEdit();
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function BtnApply_Click(): ", ex);
                DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox.WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, TORMEREX.UIPresentation.UserControls.MessageBox.WPFMessageBoxButtons.OK, TORMEREX.UIPresentation.UserControls.MessageBox.WPFMessageBoxImage.Alert);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function BtnApply_Click(): ", ex);
                DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox.WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError, TORMEREX.UIPresentation.UserControls.MessageBox.WPFMessageBoxButtons.OK, TORMEREX.UIPresentation.UserControls.MessageBox.WPFMessageBoxImage.Alert);
            }
        }
        /// <summary>
        /// Closes the popup without applying anything: it deselects both the dimension and the
        /// label, redraws, and clears the edit value and ArrLst.
        /// </summary>
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("BtnCancel_Click", null);
                DimPopup.IsOpen = false;
                if (SelectedDim != null)
                {
                    SelectedDim.Selected = false;
                }
                if (SelectedLabel != null)
                {
                    SelectedLabel.Selected = false;
                }
                ViewportLayout_CBP.Invalidate();
                DimValue.EditValue = string.Empty;
                ArrLst = null;
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function BtnCancel_Click(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function BtnCancel_Click(): ", ex);
            }
        }
        /// <summary>
        /// Sets the selected edge distance to infinity. The key is taken from SelectedDim's line
        /// type when a dimension is selected, otherwise from SelectedTextLabel's Uid.
        /// </summary>
        private void BtnInfinity_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (SelectedDim != null || SelectedTextLabel != null)
                {
                    string LineType = (SelectedDim != null ? SelectedDim.LineTypeName : SelectedTextLabel.Uid);
                    applicationLogger.InfoAsync("BtnInfinity_Click", new Dictionary<string, object> { { "LineTypeName", LineType } });

                    // Only the four edge-distance keys accept infinity. They get the infinity
                    // symbol in both Text and EditValue, and double.PositiveInfinity is pushed to
                    // the controls; for any other key the popup just closes.
                    if (LineType == Constants.Const_EdgeCXPlus || LineType == Constants.Const_EdgeCXMinus || LineType == Constants.Const_EdgeCYPlus || LineType == Constants.Const_EdgeCYMinus)
                    {                        
                        DimValue.Text = Constants.Const_Infinity_Symbol;
                        DimValue.EditValue = Constants.Const_Infinity_Symbol;
                        TriggerValueChangeFromGeometryToControls(LineType, double.PositiveInfinity, true);
                        if (SelectedDim != null) { SelectedDim.Selected = false; }
                    }                                        
                    if (SelectedDim != null) { SelectedDim.Selected = false; }
                }
                // The popup is closed and the label deselected even when nothing was selected on
                // entry.
                DimPopup.IsOpen = false;
                if (SelectedLabel != null)
                {
                    SelectedLabel.Selected = false;
                }
                DimValue.BorderBrush = null;
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function btnInfinity_Click(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function btnInfinity_Click(): ", ex);
            }
        }
        #endregion
        private Uri GetUriFromResource(string ResourceFilename)
        {
            return new Uri("pack://application:,,,/Resources/ToolBar_ArrowIcons/" + ResourceFilename);
        }
        /// <summary>
        /// Registers the concrete, plate, profile and anchor materials on VP, then two dashed line
        /// types, one of which scales with ScaleFactor.
        /// </summary>
        public void AddMaterials(devDept.Eyeshot.Control.Design VP)
        {
            try
            {

                //THE CONCRETE MATERIAL
                const string name = "concreteMaterial";
                // The concrete material is built from the Grey_Bump bitmap resource as its
                // texture.
                var concreteMaterial = devDept.Eyeshot.Control.Extensions.CreateMaterial(new Bitmap(Resource.Grey_Bump), name);

                //THE STEEL MATERIAL
                var plateMaterial = devDept.Eyeshot.Material.StructuralSteel;
                var profileMaterial = devDept.Eyeshot.Material.StructuralSteel;

                //THE ANCHOR END MATERIAL
                var anchorMaterial = devDept.Eyeshot.Material.Chrome;
                // The chrome base is toned down: low environment reflection, dark ambient, light
                // gray diffuse and faint specular.
                anchorMaterial.Environment = 0.1f;
                anchorMaterial.Ambient = System.Drawing.Color.FromArgb(25, 25, 25);
                anchorMaterial.Diffuse = System.Drawing.Color.LightGray;
                anchorMaterial.Specular = System.Drawing.Color.FromArgb(31, 31, 31);

                concreteMaterial.Shininess = 0.02f;
                profileMaterial.Shininess = 0.01f;

                plateMaterial.Name = "plateMaterial";
                profileMaterial.Name = "profileMaterial";
                anchorMaterial.Name = "anchorMaterial";

                //SETTING UP THE LINETYPES
                float dashSize = (float)(0.6 * ScaleFactor);
                VP.Materials.Add(concreteMaterial);
                VP.Materials.Add(plateMaterial);
                VP.Materials.Add(profileMaterial);
                VP.Materials.Add(anchorMaterial);

                // DashDot uses fixed 0.4 dashes and gaps regardless of ScaleFactor.
                VP.LineTypes.Add("DashDot", new float[] { 0.4f, -0.4f, 0.4f, -0.4f });
                VP.LineTypes.Add("DottedLine", new float[] { dashSize, -dashSize, dashSize, -dashSize });
            }
            catch (devDept.EyeshotException ex)
            {
                // Failures are logged only, and anything added to VP before the failing step stays
                // registered.
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function AddMaterials(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function AddMaterials(): ", ex);
            }
        }
    }
}
