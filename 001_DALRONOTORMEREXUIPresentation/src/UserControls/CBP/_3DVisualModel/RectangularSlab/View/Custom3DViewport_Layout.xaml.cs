/*
 * A Design viewport whose constructor sets MinimumFramerate to zero and caches its rendering as a
 * bitmap at scale 1 without ClearType.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using System.Windows.Media;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    public class Custom3DViewportLayout : Design
    {
        public Custom3DViewportLayout()
        {
            MinimumFramerate = 0;
            //Affordance for IE-102 -PrintScreen download
            this.CacheMode = new BitmapCache { RenderAtScale = 1.0, EnableClearType = false };
        }
    }
}
