/*
 * Maps vw_GetAnchorMaterialsForSelectedAnchorCBP_MechanicalF: an anchor family with type and
 * material IDs, optional specification, four-language type, material class and material type
 * names, a grade and an English type name.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
	[Table("vw_GetAnchorMaterialsForSelectedAnchorCBP_MechanicalF")]
	public class GetAnchorMaterialsForSelectedAnchorCBPMechanicalFView
	{
		public string AnchorFamily { get; set; }

		/// <summary>
		/// The key is AnchorFamilyID alone, so MaterialID does not distinguish rows for EF.
		/// </summary>
		[Key]
		public int AnchorFamilyID { get; set; }

		public int AnchorTypeID { get; set; }
		public int MaterialID { get; set; }
		/// <summary>
		/// Nullable, so rows without a specification load as null.
		/// </summary>
		public int? SpecificationID { get; set; }
		public string AnchorTypeNameEnglish { get; set; }
		public string AnchorTypeNameFrench { get; set; }
		public string AnchorTypeNameSpanish { get; set; }
		public string AnchorTypeNameGerman { get; set; }
		public string MaterialClassNameEnglish { get; set; }
		public string MaterialClassNameFrench { get; set; }
		public string MaterialClassNameSpanish { get; set; }
		public string MaterialClassNameGerman { get; set; }
		public string MaterialTypeEnglish { get; set; }
		public string MaterialTypeFrench { get; set; }
		public string MaterialTypeSpanish { get; set; }
		public string MaterialTypeGerman { get; set; }
		public string MaterialGrade { get; set; }
		public string AnchorTypeEnglishName { get; set; }
	}
}
