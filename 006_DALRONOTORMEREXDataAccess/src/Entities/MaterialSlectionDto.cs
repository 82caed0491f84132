/*
 * Plain class with MaterialSelectionView's properties but no mapping attributes. DisplayOrder is
 * nullable here, whereas it is a required int in the view.
 */
namespace DALRONO.TORMEREX.DataAccess.Entities
{ 
	public class MaterialSlectionDto
	{
		public int Value { get; set; }
		public string English { get; set; }
		public string French { get; set; }
		public string Spanish { get; set; }
		public string German { get; set; }
		public int? DisplayOrder { get; set; }
		public double? StrengthMinimum { get; set; }
		public double? StrengthMaximum { get; set; }
		public int? ImageID { get; set; }
	}
}
