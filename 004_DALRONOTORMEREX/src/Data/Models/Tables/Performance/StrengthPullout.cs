/*
 * Scales a pullout force by the ratio of member strength to NormalizationStrength, raised to
 * NormalizationExponent.
 */
using System;
using UnitsNet;

namespace DALRONO.TORMEREX.Data.Models.Tables.Performance
{
	public class StrengthPullout
	{
		#region Properties
		public double NormalizationExponent { get; set; }
		public Pressure NormalizationStrength { get; set; }
		public Force Strength { get; set; }
		#endregion

		#region Methods
		public Force Normalize(Pressure memberStrength)
		{
			// Example: ratio 2 and exponent 0.5 turn 10 kN into about 14.1 kN.
			return Strength * Math.Pow((memberStrength / NormalizationStrength), NormalizationExponent);
		}
		#endregion
	}
}
