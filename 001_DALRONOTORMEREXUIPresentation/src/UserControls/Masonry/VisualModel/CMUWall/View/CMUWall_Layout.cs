/*
 * Clears parts of the CMU wall 3D view. One method removes the profile mesh and its horizontal and
 * vertical eccentricity dimensions, logging any failure instead of throwing. The other walks the
 * active viewport's labels and deletes the leader-and-text labels whose Uid marks one of four
 * arrow labels.
 */
#region Using Directives

using devDept;
using devDept.Eyeshot.Control.Labels;
using DALRONO.TORMEREX.Shared;
using System;
using System.Windows.Controls;

#endregion

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    /// <summary>
    /// Interaction logic for CMUWall_Layout.xaml
    /// </summary>
    public partial class CMUWall_Layout : UserControl
    {
        #region Function
       
        /// <summary>
        /// Removes the profile entity.
        /// </summary>
        private void RemoveProfileEntity()
        {
            // Failures are logged and swallowed, so the caller keeps running. Eyeshot exceptions
            // get their own message prefix, and everything else falls to the general handler.
            try
            {
                // The three removals run in order inside one try. If the mesh removal throws, the
                // two dimension removals are skipped.
                RemoveEntityFromViewport(ProfileMesh);
                RemoveEntityFromViewport(ProfileEccentricityHorizontalDim);
                RemoveEntityFromViewport(ProfileEccentricityVerticalDim);
            }
            catch (EyeshotException ex)
            {
                // The logging call is not awaited, so this method returns before the log write
                // completes.
                applicationLogger.ErrorAsync("Eyeshot : CMUWall - Error in function RemoveProfileEntity(): ",
                     ex, null);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function RemoveProfileEntity(): ",
                    ex, null);
            }
        }

        /// <summary>
        /// Removes the ledger leader text.
        /// </summary>
        private void RemoveLedgerLeaderText()
        {
            // Check if there are any labels in the active viewport
            if (ViewportLayout_CMUWall.ActiveViewport.Labels != null && ViewportLayout_CMUWall.ActiveViewport.Labels.Count > 0)
            {
                // Iterate through labels to find the specific label to remove
                for (int i = ViewportLayout_CMUWall.ActiveViewport.Labels.Count - 1; i >= 0; i--)
                {
                    // The loop runs from the end so that removing index i does not shift labels
                    // that are still unvisited. Labels that are not LeaderAndText are left
                    // untouched.
                    if (ViewportLayout_CMUWall.ActiveViewport.Labels[i] is LeaderAndText)
                    {
                        // Each Uid is compared as "Label" followed by a Constants value. A label
                        // whose Uid matches none of the four is kept.
                        if (ViewportLayout_CMUWall.ActiveViewport.Labels[i].Uid == "Label" + Constants.YStraightArrow)
                        {
                            ViewportLayout_CMUWall.ActiveViewport.Labels.Remove(ViewportLayout_CMUWall.ActiveViewport.Labels[i]);
                        }
                        else if (ViewportLayout_CMUWall.ActiveViewport.Labels[i].Uid == "Label" + Constants.YTwsitedArrow)
                        {
                            // This branch and the two below remove the label exactly as the first
                            // branch does and differ only in which constant the Uid must match.
                            ViewportLayout_CMUWall.ActiveViewport.Labels.Remove(ViewportLayout_CMUWall.ActiveViewport.Labels[i]);
                        }
                        else if (ViewportLayout_CMUWall.ActiveViewport.Labels[i].Uid == "Label" + Constants.XTwsitedArrow)
                        {
                            ViewportLayout_CMUWall.ActiveViewport.Labels.Remove(ViewportLayout_CMUWall.ActiveViewport.Labels[i]);
                        }
                        else if (ViewportLayout_CMUWall.ActiveViewport.Labels[i].Uid == "Label" + Constants.ZTwsitedArrow)
                        {
                            ViewportLayout_CMUWall.ActiveViewport.Labels.Remove(ViewportLayout_CMUWall.ActiveViewport.Labels[i]);
                        }
                    }
                }
            }
            
        }

        #endregion
    }
}
