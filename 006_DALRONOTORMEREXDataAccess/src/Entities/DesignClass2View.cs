/*
 * Maps vw_DesignClass2_AllCultures, listing each class value with English, French, German and
 * Spanish text and a display order.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
	[Table("vw_DesignClass2_AllCultures")]
	public class DesignClass2View
	{
		/// <summary>
		/// Explicit key, since no property is named ID for the convention to pick.
		/// </summary>
		[Key]
		[Column(Order = 0)]
		public int Value { get; set; }

		public string English { get; set; }
		public string French { get; set; }
		public string German { get; set; }
		public string Spanish { get; set; }

		public int DisplayOrder { get; set; }
	}
}
