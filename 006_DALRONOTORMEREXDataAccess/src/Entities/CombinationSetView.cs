/*
 * Maps the vw_CombinationSet view: each value with four-language labels, a display order and its
 * specification ID.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
	[Table("vw_CombinationSet")]
	public class CombinationSetView
	{
		/// <summary>
		/// Marked as key explicitly because no property is named ID for the convention to pick.
		/// </summary>
		[Key]
		[Column(Order = 0)]
		public int Value { get; set; }

		public string English { get; set; }
		public string French { get; set; }
		public string German { get; set; }
		public string Spanish { get; set; }

		public int DisplayOrder { get; set; }
		public int SpecificationID { get; set; }
	}
}
