/*
 * Mutable struct grouping a reference, a definition text and a factor for each load component.
 */
using System.Collections.Generic;
using UnitsNet.Units;
using UnitsNet;
using DALRONO.TORMEREX.Data.Models.Design.Units;

namespace DALRONO.TORMEREX.Data.Models.Conditions.Actions
{
	public struct LoadCombination
	{
		public string Reference;
		public string Definition;

		/// <summary>
		/// This is a reference type, so copies of the struct share one dictionary, and a default
		/// instance leaves it null; each component can hold at most one factor.
		/// </summary>
		public Dictionary<LoadComponent, double> Factors;
	}
}
