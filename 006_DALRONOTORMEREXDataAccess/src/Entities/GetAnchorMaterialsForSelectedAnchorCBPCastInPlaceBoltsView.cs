/*
 * Maps vw_GetAnchorMaterialsForSelectedAnchorCBP_CastInPlaceBolts with the same IDs and grade as
 * the CastInPlaceBolt mapping but without localized type names.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
	[Table("vw_GetAnchorMaterialsForSelectedAnchorCBP_CastInPlaceBolts")]
	public class GetAnchorMaterialsForSelectedAnchorCBPCastInPlaceBoltsView
	{

		public string AnchorFamily { get; set; }
		[Key]
		public int AnchorFamilyID { get; set; }

		public int AnchorTypeID { get; set; }
		public int MaterialID { get; set; }
		public int? SpecificationID { get; set; }
		public int AnchorGroupId { get; set; }
		public int DesignTypeID { get; set; }
		public string MaterialGrade { get; set; }
	}
}
