using devDept.Geometry;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    public partial class CMUWall_Layout : UserControl, System.Windows.Markup.IComponentConnector
    {
        private Point3D GetNearestAnchor(List<Point3D> anchors, Point3D reference)
        {
            // Seeding with the first element means the list must hold at least one anchor, or this
            // index throws.
            Point3D nearest = anchors[0];
            double minDist = double.MaxValue;
            foreach (Point3D anchor in anchors)
            {
                double dist = anchor.DistanceTo(reference);
                // Strict less-than keeps the earliest of equally near anchors; distances 2, 1, 1
                // return the second.
                if (dist < minDist)
                {
                    minDist = dist;
                    nearest = anchor;
                }
            }
            return nearest;
        }
    }
}
