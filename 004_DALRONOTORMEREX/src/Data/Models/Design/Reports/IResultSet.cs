/*
 * Contract for result records: equation and reference text, utilization info, and display values
 * set from design units.
 */
using DALRONO.TORMEREX.Data.Models.Design.Units;

namespace DALRONO.TORMEREX.Data.Models.Design.Reports
{
	public interface IResultSet
	{
		string Equations { get; set; }

		string References { get; set; }

		void SetDisplayValues(TDesignUnits units);

		UtlizationInfo Info { get; set; }
	}
}
