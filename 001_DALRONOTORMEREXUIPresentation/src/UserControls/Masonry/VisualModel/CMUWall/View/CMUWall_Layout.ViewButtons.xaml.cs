/*
 * Handles the toolbar buttons of the CMU wall 3D viewport. Most handlers turn tooltips off,
 * usually leave pan mode, then do one of three things: change the camera, flip a state flag that
 * is passed to TriggerValueChangeFromGeometryToControls, or swap toolbar images and rebuild the
 * toolbar. The transparency and show/hide handlers work on one block definition, found through the
 * first block reference in the viewport whose block exists in Blocks. Transparency saves each
 * solid's color, color method, selectability and material in _originalSolidState before changing
 * them, then restores those values and clears the map when switched off. The show/hide toggles
 * flip one of three flags and set each solid's visibility from its LineTypeName.
 */
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Media3D;
using System.Xml.Serialization;
using UnitsNet;

/* Project References */
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.ViewModel;

/* Eyeshot Reference */
using devDept.Eyeshot.Entities;
using devDept.Graphics;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.UIPresentation.Utility;
using Color = System.Drawing.Color;
using Constants = DALRONO.TORMEREX.Shared.Constants;
using Point = devDept.Geometry.Point;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    /// <summary>
    /// Interaction logic for CMUWall_Layout.xaml
    /// </summary>
    public partial class CMUWall_Layout : UserControl
    {
        #region Public Methods

        /// <summary>
        /// Home button for eyeshot layout
        /// </summary>
        public void HomeViewClickEventHandler(object sender, EventArgs e)
        {
            // Eyeshot exceptions are caught first so they get the Eyeshot-tagged log message.
            // Anything else falls to the general catch. Both paths only log, so a failed click
            // leaves the view as it was when the exception was thrown.
            try
            {
                applicationLogger.LogEvent("HomeViewClickEventHandler", null, null);
                // Home resets the interaction state before it moves the camera: it leaves pan mode
                // and puts pick selection back as the action mode. A later click then selects
                // instead of panning.
                IsActivePan = false;
                ViewportLayout_CMUWall.EnableToolTip(false);
                ViewportLayout_CMUWall.ActionMode = devDept.Eyeshot.actionType.SelectVisibleByPick;
                ViewportLayout_CMUWall.SetView(devDept.Eyeshot.viewType.Trimetric);
                // Uses the same argument, 15, as the zoom-fit button, so Home and zoom-fit frame
                // the model the same way once the trimetric view is set.
                LayoutZoomFit(15);
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CMUWall - Error in function HomeViewClickEventHandler(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in HomeViewClickEventHandler(): ", ex);
            }
        }

        /// <summary>
        /// Pan button for Eyeshot Layout
        /// </summary>

        public void PanViewClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("PanViewClickEventHandler", null, null);
                ViewportLayout_CMUWall.EnableToolTip(false);
                // Only flips the pan flag. Every other view button sets it back to false, so pan
                // stays on only until another toolbar action is taken.
                if (IsActivePan)
                {
                    IsActivePan = false;
                }
                else
                {
                    IsActivePan = true;
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CMUWall - Error in function PanViewClickEventHandler(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in PanViewClickEventHandler(): ", ex);
            }
        }

        /// <summary>
        /// ZoomFit button for Eyeshot Layout
        /// </summary>
        public void ZoomFitViewClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("ZoomFitViewClickEventHandler", null, null);
                ViewportLayout_CMUWall.EnableToolTip(false);
                IsActivePan = false;
                LayoutZoomFit(15);
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CMUWall - Error in function ZoomFitViewClickEventHandler(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in ZoomFitViewClickEventHandler(): ", ex);
            }
        }

        /// <summary>
        /// Transparent button for Eyeshot Layout
        /// </summary>
        public void TransparentViewClickEventHandler(object sender, EventArgs e)
        {
            applicationLogger.LogEvent("TransparentViewClickEventHandler", null, null);
            // The flag is flipped before TransparentView is called, so IsActiveTransparent always
            // holds the state that was just asked for.
            IsActiveTransparent = !IsActiveTransparent;
            TransparentView(IsActiveTransparent);
        }

        /// <summary>
        /// Makes the current wall layer transparent or not.
        /// </summary>
        public void TransparentView(bool isActive)
        {
            try
            {
                ViewportLayout_CMUWall.EnableToolTip(false);
                IsActivePan = false;

                // With no block reference that points to a defined block, the method returns
                // before anything changes, including the button image and the saved state.
                var blockRef = GetCurrentWallBlockRef();
                if (blockRef == null)
                    return;

                // Changes go to the entities of the block definition, not to the block reference
                // itself.
                var block = ViewportLayout_CMUWall.Blocks[blockRef.BlockName];

                if (isActive)
                {
                    // Set transparent image
                    ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[4].Image = activeTransparentIcon;

                    // Apply transparency
                    foreach (var entity in block.Entities)
                    {
                        if (entity is Solid solid)
                        {
                            // Only the first capture of each solid is kept. If transparency is
                            // applied twice without a restore, the already transparent look does
                            // not overwrite the real original values.
                            if (!_originalSolidState.ContainsKey(solid))
                                _originalSolidState[solid] = (solid.Color, solid.ColorMethod, solid.Selectable, solid.MaterialName);

                            // The material is removed so the entity color set next is what gets
                            // drawn. Its name is already saved above, so the restore branch can
                            // apply it again.
                            solid.RemoveMaterial();
                            // White with alpha 50 out of 255, which is roughly 20% opaque.
                            // byEntity makes the solid use this color rather than an inherited
                            // one. Making it unselectable stops picks from landing on the faded
                            // solids.
                            solid.Color = Color.FromArgb(50, 255, 255, 255);
                            solid.ColorMethod = colorMethodType.byEntity;
                            solid.Selectable = false;
                        }
                    }
                }
                else
                {
                    // Set default image
                    ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[4].Image = transparentIcon;

                    // Restore original appearance
                    foreach (var entity in block.Entities)
                    {
                        // Only solids recorded in the map are restored. A solid added to the block
                        // while transparency was on keeps whatever look it has.
                        if (entity is Solid solid && _originalSolidState.ContainsKey(solid))
                        {
                            var original = _originalSolidState[solid];
                            // The material goes back only if the solid had one, with unchanged
                            // texture mapping and a scale of 1 by 1. Color, color method and
                            // selectability are written after it, so the saved values are what
                            // remain.
                            if(!string.IsNullOrEmpty(original.Item4))
                            {
                                solid.ApplyMaterial(original.Item4, devDept.Geometry.textureMappingType.NoChange, 1, 1);
                            }
                            solid.Color = original.Item1;
                            solid.ColorMethod = original.Item2;
                            solid.Selectable = original.Item3;
                        }
                    }

                    // The map is emptied after a restore, so the next transparency pass captures
                    // fresh original values.
                    _originalSolidState.Clear();
                }

                // Regenerate and re-render
                ViewportLayout_CMUWall.Entities.Regen();
                // Regen rebuilds the entity graphics after the color and material changes, and
                // Invalidate asks for a repaint so the change appears at once.
                ViewportLayout_CMUWall.Invalidate();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in TransparentView(): ", ex);
            }
        }

        /// <summary>
        /// Returns the first BlockReference among the viewport entities whose BlockName is a key in
        /// Blocks, or null if there is none. Transparency and visibility treat that one reference
        /// as the wall.
        /// </summary>
        private BlockReference GetCurrentWallBlockRef()
        {
            return ViewportLayout_CMUWall.Entities
                .OfType<BlockReference>()
                .FirstOrDefault(b => ViewportLayout_CMUWall.Blocks.Contains(b.BlockName));
        }



        /// <summary>
        /// Front button for Eyeshot Layout
        /// </summary>

        public void FrontEdgeViewClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("FrontEdgeViewClickEventHandler", null, null);
                ViewportLayout_CMUWall.EnableToolTip(false);
                IsActivePan = false;
                // Front sends Const_EdgeCYMinus with PositiveInfinity and false when it becomes
                // active, and 0 and true when it becomes inactive. Top uses the same pairing,
                // while Left and Right use the reverse: they send 0 and true when they become
                // active. Keep these pairings in step when changing any of the four handlers.
                if (IsActiveFront)
                {
                    IsActiveFront = false;
                    TriggerValueChangeFromGeometryToControls(Constants.Const_EdgeCYMinus, 0, true);
                }
                else
                {
                    IsActiveFront = true;
                    TriggerValueChangeFromGeometryToControls(Constants.Const_EdgeCYMinus, double.PositiveInfinity, false);
                }
                // The highlight color is set to the viewport's top background color, and then the
                // toolbar is recompiled so the changed state is drawn.
                ViewportLayout_CMUWall.ButtonStyle.HighlightColor = ViewportLayout_CMUWall.ActiveViewport.Background.TopColor;
                ViewportLayout_CMUWall.CompileUserInterfaceElements();
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CMUWall - Error in function FrontEdgeViewClickEventHandler(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function FrontEdgeViewClickEventHandler(): ", ex);
            }
        }

        /// <summary>
        /// Left button for Eyeshot Layout
        /// </summary>
        public void LeftEdgeViewClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("LeftEdgeViewClickEventHandler", null, null);
                ViewportLayout_CMUWall.EnableToolTip(false);
                IsActivePan = false;
                // Left and Right differ only in the edge constant they send: Const_EdgeCXMinus for
                // Left, Const_EdgeCXPlus for Right.
                if (IsActiveLeft)
                {
                    IsActiveLeft = false;
                    TriggerValueChangeFromGeometryToControls(Constants.Const_EdgeCXMinus, double.PositiveInfinity, false);
                }
                else
                {
                    IsActiveLeft = true;
                    TriggerValueChangeFromGeometryToControls(Constants.Const_EdgeCXMinus, 0, true);
                }
                ViewportLayout_CMUWall.ButtonStyle.HighlightColor = ViewportLayout_CMUWall.ActiveViewport.Background.TopColor;
                ViewportLayout_CMUWall.CompileUserInterfaceElements();
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CMUWall - Error in function LeftEdgeViewClickEventHandler(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function LeftEdgeViewClickEventHandler(): ", ex);
            }
        }

        /// <summary>
        /// Right button for Eyeshot Layout
        /// </summary>
        public void RightEdgeViewClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("RightEdgeViewClickEventHandler", null, null);
                ViewportLayout_CMUWall.EnableToolTip(false);
                IsActivePan = false;
                if (IsActiveRight)
                {
                    IsActiveRight = false;
                    TriggerValueChangeFromGeometryToControls(Constants.Const_EdgeCXPlus, double.PositiveInfinity, false);
                }
                else
                {
                    IsActiveRight = true;
                    TriggerValueChangeFromGeometryToControls(Constants.Const_EdgeCXPlus, 0, true);
                }
                ViewportLayout_CMUWall.ButtonStyle.HighlightColor = ViewportLayout_CMUWall.ActiveViewport.Background.TopColor;
                ViewportLayout_CMUWall.CompileUserInterfaceElements();
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CMUWall - Error in function RightEdgeViewClickEventHandler(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function RightEdgeViewClickEventHandler(): ", ex);
            }
        }

        /// <summary>
        /// Top button for Eyeshot Layout
        /// </summary>
        public void TopEdgeViewClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("TopEdgeViewClickEventHandler", null, null);
                ViewportLayout_CMUWall.EnableToolTip(false);
                IsActivePan = false;
                // The Top button is backed by IsActiveBack and sends Const_EdgeCYPlus, the
                // opposite edge to the Front button's Const_EdgeCYMinus.
                if (IsActiveBack)
                {
                    IsActiveBack = false;
                    TriggerValueChangeFromGeometryToControls(Constants.Const_EdgeCYPlus, 0, true);
                }
                else
                {
                    IsActiveBack = true;
                    TriggerValueChangeFromGeometryToControls(Constants.Const_EdgeCYPlus, double.PositiveInfinity, false);
                }
                ViewportLayout_CMUWall.ButtonStyle.HighlightColor = ViewportLayout_CMUWall.ActiveViewport.Background.TopColor;
                ViewportLayout_CMUWall.CompileUserInterfaceElements();
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CMUWall - Error in function TopEdgeViewClickEventHandler(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function TopEdgeViewClickEventHandler(): ", ex);
            }
        }

        /// <summary>
        /// Toggle button for Eyeshot Layout
        /// </summary>
        public void ToggleClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("ToggleClickEventHandler", null, null);
                ViewportLayout_CMUWall.EnableToolTip(false);
                IsActivePan = false;
                // Button 13 collapses and expands the toolbar. Collapsing hides buttons 0 to 9,
                // plus 10 to 12 in QA, leaving button 13 to bring them back. Expanding shows 0, 2,
                // 3, 4 and 9, plus 10 to 12 in QA. Buttons 1 and 5 to 8 stay hidden in both
                // states.
                if (IsActiveToggle)
                {
                    IsActiveToggle = false;
                    // In the collapsed state the images are loaded by file name through
                    // BitmapImageCache. The expanded branch uses the toggleIcon field for the
                    // normal and hover images.
                    ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[13].Image = BitmapImageCache.OptimizeImageForUI("toggle_reverse.png");
                    ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[13].HoverImage = BitmapImageCache.OptimizeImageForUI("toggle_reverse.png");
                    ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[13].DownImage = BitmapImageCache.OptimizeImageForUI("active_togglereverse.png");
                    ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[0].Visible = false;
                    ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[1].Visible = false;
                    ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[2].Visible = false;
                    ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[3].Visible = false;
                    ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[4].Visible = false;
                    ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[5].Visible = false;
                    ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[6].Visible = false;
                    ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[7].Visible = false;
                    ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[8].Visible = false;
                    ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[9].Visible = false;
                    // Buttons 10 to 12 are the CMU, grout and joint show/hide buttons used by the
                    // handlers below. They are shown or hidden only when IsQAEnvironment is set.
                    // Outside QA, this handler never changes their visibility.
                    if(IsQAEnvironment)
                    {
                        ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[10].Visible = false;
                        ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[11].Visible = false;
                        ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[12].Visible = false;
                    }
                    
                }
                else
                {
                    IsActiveToggle = true;
                    ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[13].Image = toggleIcon;
                    ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[13].HoverImage = toggleIcon;
                    ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[13].DownImage = BitmapImageCache.OptimizeImageForUI("active_toggle.png");
                    ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[0].Visible = true;
                    ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[1].Visible = false;
                    ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[2].Visible = true;
                    ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[3].Visible = true;
                    ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[4].Visible = true;
                    ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[5].Visible = false;
                    ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[6].Visible = false;
                    ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[7].Visible = false;
                    ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[8].Visible = false;

                    ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[9].Visible = true;
                    if (IsQAEnvironment)
                    {
                        ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[10].Visible = true;
                        ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[11].Visible = true;
                        ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[12].Visible = true;
                    }
                }
                ViewportLayout_CMUWall.ButtonStyle.HighlightColor = ViewportLayout_CMUWall.ActiveViewport.Background.TopColor;
                ViewportLayout_CMUWall.CompileUserInterfaceElements();
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CMUWall - Error in function ToggleClickEventHandler(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function ToggleClickEventHandler(): ", ex);
            }
        }

        /// <summary>
        /// AutoHide button for Eyeshot Layout
        /// </summary>

        public void AutoHideClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("AutoHideClickEventHandler", null, null);
                ViewportLayout_CMUWall.EnableToolTip(false);
                // The popup's own IsOpen state is the toggle, with no separate flag. Unlike the
                // view buttons, this handler does not change IsActivePan.
                if (!HidePopup.IsOpen)
                {
                    ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[9].Image = activeShowIcon;
                    ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[9].HoverImage = activeShowIcon;
                    HidePopup.IsOpen = true;
                    // Fixture-dependent dimension buttons are set each time the popup opens, so
                    // they follow the fixture type selected at that moment.
                    ApplyFixtureVisibility();
                }
                else
                {
                    ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[9].Image = showIcon;
                    // On close, the normal image goes back to showIcon but the hover image stays
                    // activeShowIcon.
                    ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[9].HoverImage = activeShowIcon;
                    HidePopup.IsOpen = false;
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CMUWall - Error in function AutoHideClickEventHandler(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function AutoHideClickEventHandler(): ", ex);
            }
        }

        /// <summary>
        /// Eyeshot - ShowHideCMU button on Layout.
        /// </summary>
        public void ShowHideCMUClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                // Flips the CMU flag and updates button 10's images to match. If btn_ShowHideCMU
                // exists, it is checked to match, so the WPF toggle and the viewport button agree.
                _showCmu = !_showCmu;
                ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[10].Image = _showCmu ? activeCmuToggleIcon : cmuToggleIcon;
                ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[10].HoverImage = _showCmu ? activeCmuToggleIcon : cmuToggleIcon;
                if (btn_ShowHideCMU != null)
                {
                    btn_ShowHideCMU.IsChecked = _showCmu;
                }
                ApplyWallEntityVisibility();
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CMUWall - Error in function ShowHideCMUClickEventHandler(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function ShowHideCMUClickEventHandler(): ", ex);
            }
        }

        public void ShowHideGroutingClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                // Same pattern as the CMU toggle, but for grout and button 11. There is no WPF
                // toggle to keep in sync.
                _showGrouting = !_showGrouting;
                ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[11].Image = _showGrouting ? activeGroutingToggleIcon : groutingToggleIcon;
                ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[11].HoverImage = _showGrouting ? activeGroutingToggleIcon : groutingToggleIcon;
                ApplyWallEntityVisibility();
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CMUWall - Error in function ShowHideGroutingClickEventHandler(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function ShowHideGroutingClickEventHandler(): ", ex);
            }
        }

        public void ShowHideJointsClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                // Same pattern for joints and button 12. The joint flag is only read in
                // SetWallEntityVisibility.
                _showJoints = !_showJoints;
                ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[12].Image = _showJoints ? activeJointToggleIcon : jointToggleIcon;
                ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[12].HoverImage = _showJoints ? activeJointToggleIcon : jointToggleIcon;
                ApplyWallEntityVisibility();
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CMUWall - Error in function ShowHideJointsClickEventHandler(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function ShowHideJointsClickEventHandler(): ", ex);
            }
        }

        /// <summary>
        /// All three show/hide toggles go through here. Visibility is set first, then Regen and
        /// Invalidate make the change appear.
        /// </summary>
        private void ApplyWallEntityVisibility()
        {
            SetWallEntityVisibility();
            ViewportLayout_CMUWall.Entities.Regen();
            ViewportLayout_CMUWall.Invalidate();
        }

        private void SetWallEntityVisibility()
        {
            // With no wall block reference, visibility is left as it is, and the caller still
            // regenerates and repaints.
            var blockRef = GetCurrentWallBlockRef();
            if (blockRef == null)
                return;

            // Only Solid entities are touched. Each one is sorted by LineTypeName: "grout" follows
            // _showGrouting, "joint" follows _showJoints, and any other name, null included,
            // follows _showCmu. For example, with _showJoints false and _showCmu true, a solid
            // named "joint" is hidden and one named "block" stays visible.
            foreach (var entity in ViewportLayout_CMUWall.Blocks[blockRef.BlockName].Entities)
            {
                if (entity is Solid solid)
                {
                    switch (solid.LineTypeName)
                    {
                        case "grout":
                            solid.Visible = _showGrouting;
                            break;

                        case "joint":
                            solid.Visible = _showJoints;
                            break;

                        default:
                            solid.Visible = _showCmu;
                            break;
                    }
                }
            }
        }

        private void ApplyFixtureVisibility()
        {
            // A fixture type of 3 hides both dimension buttons. Any other value shows the BM
            // dimension button. The profile dimension button is collapsed in both branches.
            if (_valuesTo3D.SelectedFixtureType.Value == 3)
            {
                btn_ProfileDimentions.Visibility = Visibility.Collapsed;
                btn_HideBMDimentions.Visibility = Visibility.Collapsed;
            }
            else
            {
                btn_ProfileDimentions.Visibility = Visibility.Collapsed;
                btn_HideBMDimentions.Visibility = Visibility.Visible;
            }
        }


        #endregion Public Methods
    }
}
