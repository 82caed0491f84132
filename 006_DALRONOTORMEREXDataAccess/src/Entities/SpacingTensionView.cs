using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
	/// <summary>
	/// Spacing conditions for tension and shear per design method, in four languages.
	/// </summary>
	[Table("vw_SpacingTension_AllCultures")]
	public class SpacingTensionView
	{
		[Key]
		[Column(Order = 0)]
		public int Value { get; set; }

		public string English { get; set; }
		public string French { get; set; }
		public string Spanish { get; set; }
		public string German { get; set; }

		[Key]
		[Column(Order = 1)]
		public int SpecificationId { get; set; }
	}
}
