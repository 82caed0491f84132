/*
 * Rendering contract: given design units, produce HTML, integer-keyed data variables, or set
 * stored display values.
 */
using System.Collections.Generic;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;

namespace DALRONO.TORMEREX.Data.Models.Interfaces
{
	public interface IDisplayable
	{
		string DisplayHTML(TDesignUnits units);
		Dictionary<int, DataVar> GetDataVars(TDesignUnits units);
		void SetDisplayValues(TDesignUnits units);
	}
}
