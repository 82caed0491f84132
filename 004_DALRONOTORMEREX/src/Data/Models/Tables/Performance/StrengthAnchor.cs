#region Libraries
using System.Collections.Generic;
using UnitsNet;
#endregion
namespace DALRONO.TORMEREX.Data.Models.Tables.Performance
{
	/// <summary>
	/// Contains reduction factors for consideration of service and seismic design conditions
	/// </summary>
	public class StrengthAnchor
	{
		#region Properties
		/// <summary>
		/// Not initialized, so it is null until it is assigned.
		/// </summary>
		public Dictionary<AlphaFactor, double> AlphaFactors { get; set; }
		public Force StrengthAxial { get; set; }
		public Force StrengthShear { get; set; }
		#endregion
	}
}
