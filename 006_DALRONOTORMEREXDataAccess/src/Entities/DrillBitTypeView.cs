using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
	/// <summary>
	/// Drill bit types for post-installed rebar in four languages, keyed by Value.
	/// </summary>
	[Table("vw_DrillBitTypes_AllCultures")]
	public class DrillBitTypeView
	{
		[Key]
		public string Value { get; set; }

		public string English { get; set; }
		public string French { get; set; }
		public string Spanish { get; set; }
		public string German { get; set; }

		public Nullable<int> ImageID { get; set; }
	}
}
