/*
 * Maps vw_MaterialSelection_CENAS rows with the same columns as MaterialSelectionView, adding
 * length limits on the four names.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace DALRONO.TORMEREX.DataAccess.Entities
{ 
	[Table("vw_MaterialSelection_CENAS")]
	public class MaterialSelectionCENASView
	{
		/// <summary>
		/// DatabaseGenerated None tells Entity Framework the database does not generate Value, so
		/// an inserted row must carry its own Value.
		/// </summary>
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public int Value { get; set; }
		[MaxLength(255)]
		public string English { get; set; }
		[MaxLength(255)]
		public string French { get; set; }
		[MaxLength(255)]
		public string Spanish { get; set; }
		[MaxLength(255)]
		public string German { get; set; }
		public int DisplayOrder { get; set; }
		public double? StrengthMinimum { get; set; }
		public double? StrengthMaximum { get; set; }
		public int? ImageID { get; set; }
	}
}
