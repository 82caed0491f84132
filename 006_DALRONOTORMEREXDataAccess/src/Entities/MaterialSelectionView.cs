/*
 * Maps vw_MaterialSelection rows, keyed by Value, with per-language names, a display order,
 * optional minimum and maximum strength, and an optional image ID.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace DALRONO.TORMEREX.DataAccess.Entities
{ 
	[Table("vw_MaterialSelection")]
	public class MaterialSelectionView
	{
		[Key]
		public int Value { get; set; }
		public string English { get; set; }
		public string French { get; set; }
		public string Spanish { get; set; }
		public string German { get; set; }
		public int DisplayOrder { get; set; }
		public double? StrengthMinimum { get; set; }
		public double? StrengthMaximum { get; set; }
		public int? ImageID { get; set; }
	}
}
