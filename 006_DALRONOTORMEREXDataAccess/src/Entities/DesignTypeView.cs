using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
	/// <summary>
	/// Design types (the start screen's first choice) with their names in four languages.
	/// </summary>
	[Table("vw_LoadDesignTypes_AllCultures")]
	public class DesignTypeView
	{
		[Key]
		public int Value { get; set; }

		public string English { get; set; }
		public string French { get; set; }
		public string German { get; set; }
		public string Spanish { get; set; }
	}
}
