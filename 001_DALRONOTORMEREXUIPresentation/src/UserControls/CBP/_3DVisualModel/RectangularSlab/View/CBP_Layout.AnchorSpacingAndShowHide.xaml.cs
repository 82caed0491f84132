/*
 * Sets the visibility of annotation entities and labels in the Eyeshot workspace
 * ViewportLayout_CBP to match the checked state of toolbar toggle buttons, and also handles
 * zoom-to-fit and mouse-button tracking. Each ShowOrHide method reads its button's IsChecked
 * value. It then either passes that bool to HideEntityFromViewport along with an entity name, or
 * sets Visible on the labels it matches by Uid. Anchor spacing dimensions are looked up by names
 * that end in an index, so how many are touched depends on how many anchors TempAnchorPointsList
 * holds on the chosen edges. Every method except the mouse handler catches exceptions and logs
 * them through applicationLogger instead of rethrowing, so a failure can leave the view only
 * partly updated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using devDept;
using devDept.Eyeshot.Control;
using MouseButton = System.Windows.Input.MouseButton;
using devDept.Eyeshot.Control.Labels;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using static DALRONO.TORMEREX.Shared.Constants;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    /// <summary>
    /// Interaction logic for CBP_Layout.xaml
    /// </summary>
    public partial class CBP_Layout
    {
        #region Eyshot Functionality
        /// <summary>
        /// Picks one set of anchors along an X edge and one along a Y edge. It then applies the
        /// button state to the dimension entities named "EdgeXMinusAnchor2Anchor" + i and
        /// "EdgeYPlusAnchor2Anchor" + i. Those names use indices only, so whichever edge is picked,
        /// the same names are addressed.
        /// </summary>
        public void ShowOrHideAnchorSpacingDimensions()
        {
            try
            {
                // IsChecked is a nullable bool, so .Value throws if the button is ever in the
                // indeterminate state. The general catch below then logs that exception and
                // nothing is changed.
                var isAllAnchorSpacingVisible = btn_AnchorSpacing.IsChecked.Value;
                #region logic for selection of Lintel template to add dimension on desired anchor only
                List<AnchorPoint> xMinusDimensionAnchorslstCollection = null;
                List<AnchorPoint> yPlusDimensionAnchorslstCollection = null;

                // When there is no anchor list, both collections stay null and neither loop below
                // touches any entity.
                if (TempAnchorPointsList != null)
                {
                    xMinusDimensionAnchorslstCollection = GetFilteredPointList(TempAnchorPointsList, Constants.XMinus);

                    if (xMinusDimensionAnchorslstCollection != null)
                    {
                        #region Edge case for Lintel object
                        // If every X-minus anchor shares one Y value (for example, all at Y = 100
                        // gives one group), the XPlus anchors are used instead. An empty list
                        // forms zero groups, so it does not trigger the switch.
                        if (xMinusDimensionAnchorslstCollection.GroupBy(t => t.Y).ToList().Count == 1)
                        {
                            xMinusDimensionAnchorslstCollection = GetFilteredPointList(TempAnchorPointsList, Constants.XPlus);
                        }
                        #endregion Edge case for Lintel
                    }

                    yPlusDimensionAnchorslstCollection = GetFilteredPointList(TempAnchorPointsList, Constants.YPlus);

                    if (yPlusDimensionAnchorslstCollection != null)
                    {
                        #region Edge case for Lintel object
                        // Same switch for the Y edge: if all YPlus anchors share one X value, the
                        // YMinus anchors are used instead.
                        if (yPlusDimensionAnchorslstCollection.GroupBy(t => t.X).ToList().Count == 1)
                        {
                            yPlusDimensionAnchorslstCollection = GetFilteredPointList(TempAnchorPointsList, Constants.YMinus);
                        }
                        #endregion Edge case for Lintel
                    }
                }
                else
                {
                    xMinusDimensionAnchorslstCollection = null;
                    yPlusDimensionAnchorslstCollection = null;
                }
                #endregion logic for selection of Lintel template to add dimension on desired anchor only

                #region Dimention for XPlus or XMinus
                if (xMinusDimensionAnchorslstCollection != null)
                {
                    var orderedList = xMinusDimensionAnchorslstCollection.OrderByDescending(t => t.Y).ToList();

                    // n anchors leave n - 1 gaps, so indices 0 to n - 2 are used. For example, 4
                    // anchors touch indices 0, 1 and 2. With 0 or 1 anchors the bound is -1 or 0,
                    // and the loop does not run.
                    for (int i = 0; i < orderedList.Count - 1; i++)
                    {
                        if (isAllAnchorSpacingVisible)
                        {
                            // The checked state is passed straight through as the second argument.
                            // Each entity receives true when the button is checked and false when
                            // it is not.
                            HideEntityFromViewport("EdgeXMinusAnchor2Anchor" + i, true);
                        }
                        else
                        {
                            HideEntityFromViewport("EdgeXMinusAnchor2Anchor" + i, false);
                        }
                    }
                }
                #endregion

                #region Dimention for YPlus or YMinus
                if (yPlusDimensionAnchorslstCollection != null)
                {
                    var orderedList = yPlusDimensionAnchorslstCollection.OrderByDescending(t => t.X).ToList();

                    // Same gap count as the X edge: n anchors on the chosen Y edge address indices
                    // 0 to n - 2.
                    for (int i = 0; i < orderedList.Count - 1; i++)
                    {
                        if (isAllAnchorSpacingVisible)
                        {
                            HideEntityFromViewport("EdgeYPlusAnchor2Anchor" + i, true);
                        }
                        else
                        {
                            HideEntityFromViewport("EdgeYPlusAnchor2Anchor" + i, false);
                        }
                    }
                }
                #endregion
            }
            catch (EyeshotException eyeshotEx)
            {
                applicationLogger.ErrorAsync($"Eyeshot : Error in function ShowOrHideAnchorSpacingDimensions() : ", eyeshotEx);

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function ShowOrHideAnchorSpacingDimensions(): ", ex);

            }
        }

        /// <summary>
        /// Click handler for the anchor numbering button. It broadcasts true under the
        /// "OnSaveProfileCompleted" token, opens HidePopup, applies the numbering state to the
        /// labels, then refreshes the workspace so the change is redrawn.
        /// </summary>
        private void btn_AnchorNumbering_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Messenger.Default.Send<bool>(true, "OnSaveProfileCompleted");
                HidePopup.IsOpen = true;

                ShowOrHideAnchorNumbering();
                ((Workspace)ViewportLayout_CBP).Refresh();
            }
            catch (EyeshotException eyeshotEx)
            {
                applicationLogger.ErrorAsync($"Eyeshot : Error in function btn_AnchorNumbering_Click() : ", eyeshotEx);

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function btn_AnchorNumbering_Click(): ", ex);

            }
        }

        /// <summary>
        /// Sets Visible on every label whose Uid is "anchorNumber" to the button's checked state.
        /// Other labels and null entries are left alone.
        /// </summary>
        public void ShowOrHideAnchorNumbering()
        {
            try
            {
                var isAnchorNumberingVisible = btn_AnchorNumbering.IsChecked.Value;
                // The two branches differ only in the value assigned. When the Labels collection
                // is null or empty, neither branch runs and nothing changes.
                if (isAnchorNumberingVisible && ViewportLayout_CBP.ActiveViewport.Labels != null && ViewportLayout_CBP.ActiveViewport.Labels.Count() > 0)
                {
                    foreach (Label item in ViewportLayout_CBP.ActiveViewport.Labels)
                    {
                        if (item != null)
                        {
                            if (item.Uid == "anchorNumber")
                            {
                                item.Visible = true;
                            }
                        }
                    }
                }
                else if (!isAnchorNumberingVisible && ViewportLayout_CBP.ActiveViewport.Labels != null && ViewportLayout_CBP.ActiveViewport.Labels.Count() > 0)
                {
                    foreach (Label item in ViewportLayout_CBP.ActiveViewport.Labels)
                    {
                        if (item != null)
                        {
                            if (item.Uid == "anchorNumber")
                            {
                                item.Visible = false;
                            }
                        }
                    }
                }
            }
            catch (EyeshotException eyeshotEx)
            {
                applicationLogger.ErrorAsync($"Eyeshot : Error in function ShowOrHideAnchorNumbering() : ", eyeshotEx);

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function ShowOrHideAnchorNumbering(): ", ex);

            }
        }

        /// <summary>
        /// Applies the loads button state to eight named entities: the straight and twisted arrows
        /// on each axis, the dotted line and the axis label. It then applies the same state to the
        /// six labels tied to the arrows.
        /// </summary>
        public void ShowOrHideLoads()
        {
            try
            {

                // When checked, the entity calls receive true and the matching labels get Visible
                // = true. The else branch passes false to both.
                if (btn_LoadsDimentions.IsChecked.Value)
                {
                    HideEntityFromViewport("XStraightArrow", true);
                    HideEntityFromViewport("YStraightArrow", true);
                    HideEntityFromViewport("ZStraightArrow", true);
                    HideEntityFromViewport("DottedLine", true);
                    HideEntityFromViewport("XTwsitedArrow", true);
                    HideEntityFromViewport("YTwsitedArrow", true);
                    HideEntityFromViewport("ZTwsitedArrow", true);
                    HideEntityFromViewport("AxisLabel", true);

                    #region Entities(Lable)
                    if (ViewportLayout_CBP.ActiveViewport.Labels != null && ViewportLayout_CBP.ActiveViewport.Labels.Count() > 0)
                    {
                        foreach (Label label in ViewportLayout_CBP.ActiveViewport.Labels)
                        {
                            if (label != null)
                            {
                                // Label Uids are "Label" followed by the value of the matching
                                // arrow constant from the statically imported Constants. A label
                                // is matched only if its Uid equals one of these six strings
                                // exactly.
                                if (label.Uid == "Label" + XStraightArrow || label.Uid == "Label" + YStraightArrow
                                    || label.Uid == "Label" + ZStraightArrow || label.Uid == "Label" + XTwsitedArrow
                                    || label.Uid == "Label" + YTwsitedArrow || label.Uid == "Label" + ZTwsitedArrow)
                                {
                                    label.Visible = true;
                                }
                            }
                        }
                    }
                    #endregion Entities(Lable)
                }
                else
                {
                    HideEntityFromViewport("XStraightArrow", false);
                    HideEntityFromViewport("YStraightArrow", false);
                    HideEntityFromViewport("ZStraightArrow", false);
                    HideEntityFromViewport("DottedLine", false);
                    HideEntityFromViewport("XTwsitedArrow", false);
                    HideEntityFromViewport("YTwsitedArrow", false);
                    HideEntityFromViewport("ZTwsitedArrow", false);
                    HideEntityFromViewport("AxisLabel", false);

                    #region Entities(Lable)
                    if (ViewportLayout_CBP.ActiveViewport.Labels != null && ViewportLayout_CBP.ActiveViewport.Labels.Count() > 0)
                    {
                        foreach (Label label in ViewportLayout_CBP.ActiveViewport.Labels)
                        {
                            if (label != null)
                            {
                                if (label.Uid == "Label" + XStraightArrow || label.Uid == "Label" + YStraightArrow 
                                    || label.Uid == "Label" + ZStraightArrow || label.Uid == "Label" + XTwsitedArrow 
                                    || label.Uid == "Label" + YTwsitedArrow || label.Uid == "Label" + ZTwsitedArrow)
                                {
                                    label.Visible = false;
                                }
                            }
                        }
                    }
                    #endregion Entities(Lable)

                }
            }
            catch (EyeshotException eyeshotEx)
            {
                applicationLogger.ErrorAsync($"Eyeshot : Error in function ShowOrHideLoads() : ", eyeshotEx);

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function ShowOrHideLoads(): ", ex);

            }

        }

        /// <summary>
        /// Applies the profile dimensions button state to the vertical and horizontal profile
        /// eccentricity entities, which are named by constants.
        /// </summary>
        public void ShowOrHideProfileDimensions()
        {
            try
            {
                if (btn_ProfileDimentions.IsChecked.Value)
                {
                    HideEntityFromViewport(Const_ProfileEccentricityVertical, true);
                    HideEntityFromViewport(Const_ProfileEccentricityHorizontal, true);
                }
                else
                {
                    HideEntityFromViewport(Const_ProfileEccentricityVertical, false);
                    HideEntityFromViewport(Const_ProfileEccentricityHorizontal, false);
                }
            }
            catch (EyeshotException eyeshotEx)
            {
                applicationLogger.ErrorAsync($"Eyeshot : Error in function ShowOrHideProfileDimensions() : ", eyeshotEx);

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function ShowOrHideProfileDimensions(): ", ex);

            }
        }

        #endregion Eyshot Functionality

        #region Zoom in Viewport
        /// <summary>
        /// Fits the whole model into the view with the given margin. It then invalidates the
        /// workspace so the new camera is drawn.
        /// </summary>
        private void LayoutZoomFit(int Margin)
        {
            try
            {
                ((Workspace)ViewportLayout_CBP).ZoomFit(Margin);
                ((Workspace)ViewportLayout_CBP).Invalidate();

            }
            catch (EyeshotException eyeshotEx)
            {
                applicationLogger.ErrorAsync($"Eyeshot : Error in function LayoutZoomFit() : ", eyeshotEx);

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function LayoutZoomFit(): ", ex);

            }
        }
        #endregion Zoom in Viewport

        /// <summary>
        /// Records which mouse button was pressed by setting one of three flags. Nothing in this
        /// handler clears the flags, and other buttons, such as the extended mouse buttons, leave
        /// them unchanged.
        /// </summary>
        private void ViewportLayout_CBP_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Right)
                _isRightButtonDown = true;
            else if (e.ChangedButton == MouseButton.Left)
                _isLeftButtonDown = true;
            else if (e.ChangedButton == MouseButton.Middle)
                _isMiddleButtonDown = true;
        }
    }
}
