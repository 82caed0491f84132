/*
 * Maps vw_GetAnchorMaterialsForSelectedAnchorCBP_CastInPlaceBolt: an anchor family with its type,
 * material, group and design type IDs, optional specification, material grade and localized type
 * names.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
	[Table("vw_GetAnchorMaterialsForSelectedAnchorCBP_CastInPlaceBolt")]
	public class GetAnchorMaterialsForSelectedAnchorCBPCastInPlaceBoltView
	{
		public string AnchorFamily { get; set; }
		/// <summary>
		/// Keyed on AnchorFamilyID alone while MaterialID is a plain column, so EF identifies rows
		/// by family only.
		/// </summary>
		[Key]
		public int AnchorFamilyID { get; set; }

		public int AnchorTypeID { get; set; }
		public int MaterialID { get; set; }
		public int? SpecificationID { get; set; }
		public int AnchorGroupId { get; set; }
		public int DesignTypeID { get; set; }
		public string MaterialGrade { get; set; }
		public string AnchorTypeNameEnglish { get; set; }
		public string AnchorTypeNameFrench { get; set; }
		public string AnchorTypeNameSpanish { get; set; }
		public string AnchorTypeNameGerman { get; set; }
		public string AnchorTypeEnglishName { get; set; }
	}
}
