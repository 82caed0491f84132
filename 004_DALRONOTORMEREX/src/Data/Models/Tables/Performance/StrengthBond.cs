/*
 * Stores bond strength, alpha factors and the normalization settings used to scale strength to
 * another member strength.
 */
#region Libraries
using System;
using System.Collections.Generic;
using UnitsNet;

#endregion
namespace DALRONO.TORMEREX.Data.Models.Tables.Performance
{
	/// <summary>
	/// Contains reduction factors for consideration of service and seismic design conditions
	/// </summary>
	public class StrengthBond
	{
		#region Properties
		public Dictionary<AlphaFactor, double> AlphaFactors { get; set; }
		public Pressure Strength { get; set; }
		public double NormalizationExponent { get; set; }
		public Pressure NormalizationStrength { get; set; }
		#endregion

		#region Methods
		/// <summary>
		/// Strength times (memberStrength / NormalizationStrength) raised to NormalizationExponent.
		/// For example, 40 over 20 with exponent 0.5 scales 10 to about 14.1.
		/// </summary>
		public Pressure Normalize(Pressure memberStrength)
		{
			var factor = memberStrength / NormalizationStrength;
			return Strength * Math.Pow(factor, NormalizationExponent); 
		}
		#endregion



	}
}
