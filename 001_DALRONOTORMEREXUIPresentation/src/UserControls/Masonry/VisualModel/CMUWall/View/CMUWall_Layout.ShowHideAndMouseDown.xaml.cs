/*
 * Toggles what a CMU wall's Eyeshot viewport layout shows, driven by the checked state of its
 * toolbar toggle buttons. The anchor-number handler refreshes the layout itself, but the public
 * ShowOrHide methods only change visibility and leave redrawing to the caller. Every method logs
 * EyeshotException and other exceptions separately through applicationLogger.ErrorAsync and does
 * not rethrow, so a failure midway leaves visibility partly updated. The mouse-down handler only
 * records which button went down, in flags shared with the rest of the partial class.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using devDept;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Control.Labels;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    public partial class CMUWall_Layout : UserControl
    {
        private void btn_AnchorNumbering_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The message is broadcast before any label is toggled, so whatever listens for
                // this token runs ahead of the visibility change.
                Messenger.Default.Send(true, "OnSaveProfileCompleted");

                // Opens HidePopup on every click, whether numbering is being turned on or off.
                HidePopup.IsOpen = true;
                ShowOrHideAnchorNumbering();
                // Label visibility changes are not drawn until the layout is refreshed, so this
                // must follow the toggle.
                ViewportLayout_CMUWall.Refresh();
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : Error in function btn_AnchorNumbering_Click() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function btn_AnchorNumbering_Click(): ", ex);
            }
        }

        /// <summary>
        /// Reads the toggle button directly instead of taking a parameter, so callers must set
        /// btn_AnchorNumbering first.
        /// </summary>
        public void ShowOrHideAnchorNumbering()
        {
            try
            {
                // Casting the nullable IsChecked throws InvalidOperationException when it is null;
                // the general catch logs it and no label changes.
                var template = (bool)btn_AnchorNumbering.IsChecked;
                // An empty or null label collection skips both branches, so nothing happens. Only
                // the checked state decides the branch: checked makes matching labels visible,
                // unchecked hides them.
                if (template && ViewportLayout_CMUWall.ActiveViewport.Labels != null && ViewportLayout_CMUWall.ActiveViewport.Labels.Count() > 0)
                {
                    foreach (var label in ViewportLayout_CMUWall.ActiveViewport.Labels)
                    {
                        // Matching is by exact Uid; labels with any other Uid, and null entries,
                        // keep their current visibility.
                        if (label != null && label.Uid == "anchorNumber")
                        {
                            label.Visible = true;
                        }
                    }
                }
                else if (!template && ViewportLayout_CMUWall.ActiveViewport.Labels != null && ViewportLayout_CMUWall.ActiveViewport.Labels.Count() > 0)
                {
                    foreach (var label in ViewportLayout_CMUWall.ActiveViewport.Labels)
                    {
                        if (label != null && label.Uid == "anchorNumber")
                        {
                            label.Visible = false;
                        }
                    }
                }
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : Error in function ShowOrHideAnchorNumbering() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function ShowOrHideAnchorNumbering(): ", ex);
            }
        }

        /// <summary>
        /// The two branches are identical except that the checked branch uses true and the
        /// unchecked branch uses false.
        /// </summary>
        public void ShowOrHideLoads()
        {
            try
            {
                bool bValue;

                // IsChecked.Value throws when the button has no checked state; the exception is
                // logged and nothing is toggled.
                if (btn_LoadsDimentions.IsChecked.Value)
                {
                    bValue = true;

                    // The checked state is passed straight through as the second argument for each
                    // of the eight entity names.
                    HideEntityFromViewport("XStraightArrow", bValue);
                    HideEntityFromViewport("YStraightArrow", bValue);
                    HideEntityFromViewport("ZStraightArrow", bValue);
                    HideEntityFromViewport("DottedLine", bValue);
                    HideEntityFromViewport("XTwsitedArrow", bValue);
                    HideEntityFromViewport("YTwsitedArrow", bValue);
                    HideEntityFromViewport("ZTwsitedArrow", bValue);
                    HideEntityFromViewport("AxisLabel", bValue);

                    // Only six of the eight entity names have a matching label check below;
                    // DottedLine and AxisLabel are handled only by the entity calls above.
                    if (ViewportLayout_CMUWall.ActiveViewport.Labels != null && ViewportLayout_CMUWall.ActiveViewport.Labels.Count() > 0)
                    {
                        foreach (var label in ViewportLayout_CMUWall.ActiveViewport.Labels)
                        {
                            if (label != null)
                            {
                                // A load label is recognised by the Uid "Label" followed by the
                                // matching Constants value, for example "Label" +
                                // Constants.XStraightArrow.
                                if (label.Uid == "Label" + Constants.XStraightArrow ||
                                    label.Uid == "Label" + Constants.YStraightArrow ||
                                    label.Uid == "Label" + Constants.ZStraightArrow ||
                                    label.Uid == "Label" + Constants.XTwsitedArrow ||
                                    label.Uid == "Label" + Constants.YTwsitedArrow ||
                                    label.Uid == "Label" + Constants.ZTwsitedArrow
                                    )
                                {
                                    label.Visible = true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Mirrors the checked branch with false, so entities and labels shown above
                    // are hidden here.
                    bValue = false;

                    HideEntityFromViewport("XStraightArrow", bValue);
                    HideEntityFromViewport("YStraightArrow", bValue);
                    HideEntityFromViewport("ZStraightArrow", bValue);
                    HideEntityFromViewport("DottedLine", bValue);
                    HideEntityFromViewport("XTwsitedArrow", bValue);
                    HideEntityFromViewport("YTwsitedArrow", bValue);
                    HideEntityFromViewport("ZTwsitedArrow", bValue);
                    HideEntityFromViewport("AxisLabel", bValue);

                    if (ViewportLayout_CMUWall.ActiveViewport.Labels != null && ViewportLayout_CMUWall.ActiveViewport.Labels.Count() > 0)
                    {
                        foreach (var label in ViewportLayout_CMUWall.ActiveViewport.Labels)
                        {
                            if (label != null)
                            {
                                if (label.Uid == "Label" + Constants.XStraightArrow ||
                                    label.Uid == "Label" + Constants.YStraightArrow ||
                                    label.Uid == "Label" + Constants.ZStraightArrow ||
                                    label.Uid == "Label" + Constants.XTwsitedArrow ||
                                    label.Uid == "Label" + Constants.YTwsitedArrow ||
                                    label.Uid == "Label" + Constants.ZTwsitedArrow
                                    )
                                {
                                    label.Visible = false;
                                }
                            }
                        }
                    }
                }
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : Error in function ShowOrHideLoads() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function ShowOrHideLoads(): ", ex);
            }
        }

        /// <summary>
        /// Applies the profile toggle's checked state to the vertical and horizontal eccentricity
        /// entities; like the other toggles it does not refresh the layout.
        /// </summary>
        public void ShowOrHideProfileDimensions()
        {
            try
            {
                // As with the load toggle, a null IsChecked throws here and is only logged.
                if (btn_ProfileDimentions.IsChecked.Value)
                {
                    HideEntityFromViewport(Constants.Const_ProfileEccentricityVertical, true);
                    HideEntityFromViewport(Constants.Const_ProfileEccentricityHorizontal, true);
                }
                else
                {
                    HideEntityFromViewport(Constants.Const_ProfileEccentricityVertical, false);
                    HideEntityFromViewport(Constants.Const_ProfileEccentricityHorizontal, false);
                }
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : Error in function ShowOrHideProfileDimensions() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function ShowOrHideProfileDimensions(): ", ex);
            }
        }

        /// <summary>
        /// The margin is forwarded unchanged to ZoomFit.
        /// </summary>
        private void LayoutZoomFit(int Margin)
        {
            try
            {
                ViewportLayout_CMUWall.ZoomFit(Margin);
                // Invalidate follows the zoom so the layout repaints with the new camera.
                ViewportLayout_CMUWall.Invalidate();
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : Error in function LayoutZoomFit() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function LayoutZoomFit(): ", ex);
            }
        }

        /// <summary>
        /// Only sets flags; none are cleared in this method, and buttons other than left, right and
        /// middle are ignored.
        /// </summary>
        private void ViewportLayout_CMUWall_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == System.Windows.Input.MouseButton.Right)
            {
                _isRightButtonDown = true;
            }
            else if (e.ChangedButton == System.Windows.Input.MouseButton.Left)
            {
                _isLeftButtonDown = true;
            }
            else if (e.ChangedButton == System.Windows.Input.MouseButton.Middle)
            {
                _isMiddleButtonDown = true;
            }
        }
    }
}
