/*
 * Provides an Eyeshot Design viewport that differs from the base control only by the minimum
 * framerate it starts with.
 */
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.NavBar;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Animation;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember._3DVisualModel.View
{
    public class Custom3DViewportLayout : devDept.Eyeshot.Control.Design
    {
        public Custom3DViewportLayout()
        {
            // This runs before any XAML attributes are applied, so markup can still override this
            // value.
            MinimumFramerate = 30;
        }
    }
}
