using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
	/// <summary>
	/// Design units (imperial or metric) with their names in four languages.
	/// </summary>
	[Table("vw_LoadDesignUnits_AllCultures")]
	public class DesignUnitsView
	{
		[Key]
		public int Value { get; set; }

		public string English { get; set; }
		public string French { get; set; }
		public string German { get; set; }
		public string Spanish { get; set; }
	}
}
