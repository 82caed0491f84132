/*
 * Holds the interaction outcome: utilization info plus equation and reference text.
 * SetDisplayValues passes the design units to the Demand, Nominal, Capacity and Factor of Info,
 * which is created with the object.
 */
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Data.Models.Design.Units;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Strengths
{
	public class ResultInteraction : IResultSet
	{
		public void SetDisplayValues(TDesignUnits units)
		{
			Info.Demand.SetDisplayValue(units);
			Info.Nominal.SetDisplayValue(units);
			Info.Capacity.SetDisplayValue(units);
			Info.Factor.SetDisplayValue(units);
		}

		public UtlizationInfo Info { get; set; } = new UtlizationInfo();
		public string Equations { get; set; } = string.Empty;
		public string References { get; set; } = string.Empty;
	}
}
