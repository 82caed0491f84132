/*
 * Maps vw_LoadDesignPresets_AllCultures, keyed by a string Value, with localized labels, an
 * English name and two integer selection fields.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
	[Table("vw_LoadDesignPresets_AllCultures")]
	public class DesignPresetView
	{
		/// <summary>
		/// The key is a string, unlike the integer keys of the other culture views, so rows are
		/// identified by this text.
		/// </summary>
		[Key]
		[Column(Order = 0)]
		public string Value { get; set; }

		public string English { get; set; }
		public string French { get; set; }
		public string German { get; set; }
		public string Spanish { get; set; }

		public string EngName { get; set; }
		public int SelectedDesignType { get; set; }
		public int SelectedDesignPresetEnum { get; set; }
	}
}
