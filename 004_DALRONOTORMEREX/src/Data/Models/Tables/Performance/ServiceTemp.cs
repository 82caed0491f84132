/*
 * Holds a short-term and a long-term service temperature as UnitsNet quantities.
 */
using UnitsNet;

namespace DALRONO.TORMEREX.Data.Models.Tables.Performance
{
	public class ServiceTemp
	{
		#region Properties

		public Temperature ShortTerm { get; set; }
		public Temperature LongTerm { get; set; }

		#endregion
	}
}
