/*
 * Maps vw_GetAnchorsForPIRAnchorSelector_CastInPlace: one row per cast-in-place anchor family with
 * localized family names, its type, image, approval report details, display order and status.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
	[Table("vw_GetAnchorsForPIRAnchorSelector_CastInPlace")]
	public class GetAnchorForPIRAnchorSelectorCastInPlaceView
	{
		/// <summary>
		/// Sole key; every other property keeps its column name by convention, so renaming one
		/// breaks the mapping unless a Column attribute is added.
		/// </summary>
		[Key]
		public int AnchorFamilyID { get; set; }
		public string AnchorFamilyName { get; set; }
		public string AnchorFamilyNameFrench { get; set; }
		public string AnchorFamilyNameSpanish { get; set; }
		public string AnchorFamilyNameGerman { get; set; }
		public int AnchorTypeID { get; set; }
		public string AnchorTypeName { get; set; }
		public int? ImageID { get; set; }
		public int? ApprovalID { get; set; }
		public string ApprovalReportNumber { get; set; }
		public string ApprovalReportTitle { get; set; }
		public DateTime? ApprovalStartDate { get; set; }
		public DateTime? ApprovalEndDate { get; set; }
		public string OrganizationAbbreviation { get; set; }
		public int DisplayOrder { get; set; }
		public int AnchorStatus { get; set; }
		public string AnchorStatusName { get; set; }
		
	}
}
