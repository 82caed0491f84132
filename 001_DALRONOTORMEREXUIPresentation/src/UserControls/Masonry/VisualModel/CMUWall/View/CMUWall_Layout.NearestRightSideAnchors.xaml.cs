/*
 * Keeps one anchor per row of the given points, namely the one furthest toward positive X or Y.
 * The row axis and the sort axis are chosen by the selected fixture location. Rows come out in the
 * order their first point appears in the input.
 */
using devDept.Eyeshot;
using devDept.Geometry;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    /// <summary>
    /// Interaction logic for CMUWall_Layout.xaml
    /// </summary>
    public partial class CMUWall_Layout : UserControl
    {
        // Variables

        /// <summary>
        /// Get the nearest right side anchor points
        /// </summary>
        /// <param name="anchorPoints"></param>
        /// <returns></returns>
        private List<Shared.AnchorPoint> GetNearestRightSideAnchorPoints(List<Shared.AnchorPoint> anchorPoints)
        {
            switch (_valuesTo3D.SelectedFixtureLocation.Value)
            {
                case 1:
                    // Rows share a Z value rounded to the editor's decimal count. For example,
                    // with three decimals, Z 2.0001 and 2.0002 both round to 2.000, so points at X
                    // 1 and X 5 form one row and X 5 is kept. On an X tie, the earlier input point
                    // wins.
                    return anchorPoints
                                .GroupBy(point => Math.Round(point.Z, Shared.Constants.GeomEditorDecimalCount))
                                .Select(group => group.OrderByDescending(point => point.X).First())
                                .ToList();
                case 2:
                    // This is the same as case 1, but rows are keyed by rounded Y instead of Z.
                    return anchorPoints
                                .GroupBy(point => Math.Round(point.Y, Shared.Constants.GeomEditorDecimalCount))
                                .Select(group => group.OrderByDescending(point => point.X).First())
                                .ToList();
                case 3:
                    // Rows are keyed by rounded Z, and the point with the largest Y is kept.
                    return anchorPoints
                                .GroupBy(point => Math.Round(point.Z, Shared.Constants.GeomEditorDecimalCount))
                                .Select(group => group.OrderByDescending(point => point.Y).First())
                                .ToList();
                default:
                    // Any other location value yields no anchors.
                    return new List<Shared.AnchorPoint>();
            }
        }
    }
}
