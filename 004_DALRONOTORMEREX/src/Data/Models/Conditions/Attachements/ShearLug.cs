using DALRONO.TORMEREX.Logic.Geometry;
using System.Collections.Generic;
using UnitsNet;

namespace DALRONO.TORMEREX.Data.Models.Conditions.Attachements
{
    public class ShearLug
	{
		public PlateElement Lug { get; set; } = new PlateElement();
		public List<PlateElement> Stiffners { get; set; } = new List<PlateElement>();

		/// <summary>
		/// Result is (Z minus Standoff) times Y. For example, Z = 100, Standoff = 20 and Y = 10
		/// give 800. A standoff larger than Z gives a negative area.
		/// </summary>
		public Area ComputeMaxBearingArea(Length Standoff)
		{
			//returns area the lug can travel parallel to a substrate before its ideal center is over the anchor
			return (Lug.Dimension.Z - Standoff) * Lug.Dimension.Y;

		}
	}
}
