/*
 * An Eyeshot Design viewport subclass that only changes rendering settings when it is constructed
 * and inherits all other behaviour from its base class.
 */
using System.Windows;
using System.Windows.Media;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.View
{
    public class Custom3DViewportLayout : Design
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public Custom3DViewportLayout()
        {
            // Set the frame rate limit
            MinimumFramerate = 0;

            // WPF caches the control's rendered output as a bitmap at its natural size (scale 1),
            // with ClearType text smoothing turned off in that cached image.
            CacheMode = new BitmapCache { RenderAtScale = 1, EnableClearType = false };
        }

    }
}
