/*
 * Maps vw_GetAnchorMaterialsForSelectedAnchorCBP_CastInPlace: an anchor family with type, material
 * and group IDs, optional specification, four-language type, material class and material type
 * names, and a grade.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
	[Table("vw_GetAnchorMaterialsForSelectedAnchorCBP_CastInPlace")]
	public class GetAnchorMaterialsForSelectedAnchorCBPCastInPlaceView
	{
		public string AnchorFamily { get; set; }
		/// <summary>
		/// The key is AnchorFamilyID alone; MaterialID and AnchorGroupId are ordinary columns and
		/// take no part in identity.
		/// </summary>
		[Key]
		public int AnchorFamilyID { get; set; }

		public int AnchorTypeID { get; set; }
		public int MaterialID { get; set; }
		/// <summary>
		/// Nullable, unlike the other IDs, so rows without a specification still load.
		/// </summary>
		public int? SpecificationID { get; set; }
		public int AnchorGroupId { get; set; }
		public string AnchorTypeNameEnglish { get; set; }
		public string AnchorTypeNameFrench { get; set; }
		public string AnchorTypeNameSpanish { get; set; }
		public string AnchorTypeNameGerman { get; set; }
		public string AnchorTypeEnglishName { get; set; }
		public string MaterialClassNameEnglish { get; set; }
		public string MaterialClassNameFrench { get; set; }
		public string MaterialClassNameSpanish { get; set; }
		public string MaterialClassNameGerman { get; set; }
		public string MaterialTypeEnglish { get; set; }
		public string MaterialTypeFrench { get; set; }
		public string MaterialTypeSpanish { get; set; }
		public string MaterialTypeGerman { get; set; }
		public string MaterialGrade { get; set; }
	}
}
