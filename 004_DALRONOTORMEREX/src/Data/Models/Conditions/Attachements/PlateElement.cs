/*
 * Holds a plate's dimensions and centroid as three-coordinate points.
 */
using DALRONO.TORMEREX.Logic.Geometry;

namespace DALRONO.TORMEREX.Data.Models.Conditions.Attachements
{
	public class PlateElement
	{
		public PointXYZ Dimension { get; set; }
		public PointXYZ Centroid { get; set; }
	}
}
