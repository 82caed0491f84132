/*
 * Maps vw_GetAnchorMaterialsForSelectedAnchorCBP_Adhesive: family, type and design type IDs, an
 * optional specification and localized type names for an adhesive anchor.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
	[Table("vw_GetAnchorMaterialsForSelectedAnchorCBP_Adhesive")]
	public class GetAnchorMaterialsForSelectedAnchorCBPAdhesiveView
	{
		public string AnchorFamily { get; set; }

		/// <summary>
		/// Declared after AnchorFamily, but [Key] makes declaration order irrelevant.
		/// </summary>
		[Key]
		public int AnchorFamilyID { get; set; }

		public int AnchorTypeID { get; set; }
		public int DesignTypeId { get; set; }
		public int? SpecificationID { get; set; }
		public string AnchorTypeNameEnglish { get; set; }
		public string AnchorTypeNameFrench { get; set; }
		public string AnchorTypeNameSpanish { get; set; }
		public string AnchorTypeNameGerman { get; set; }
		public string AnchorTypeEnglishName { get; set; }
	}
}
