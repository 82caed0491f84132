/*
 * Maps vw_GetAnchorsForPIRAnchorSelector_Mechanical: a mechanical anchor family with a default and
 * four localized family names, localized type names, image, approval report details, display order
 * and status.
 */
using System;

using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
	[Table("vw_GetAnchorsForPIRAnchorSelector_Mechanical")]
	public class GetAnchorsForPIRAnchorSelectorMechancialView
	{
		/// <summary>
		/// Sole key; every other property keeps its column name by convention, so renaming one
		/// breaks the mapping unless a Column attribute is added.
		/// </summary>
		[Key]
		public int AnchorFamilyID { get; set; }
		public string AnchorFamilyName { get; set; }
		public string AnchorFamilyNameEnglish { get; set; }
		public string AnchorFamilyNameFrench { get; set; }
		public string AnchorFamilyNameSpanish { get; set; }
		public string AnchorFamilyNameGerman { get; set; }
		public int AnchorTypeID { get; set; }
		public string AnchorTypeEnglishName { get; set; }
		public string AnchorTypeFrenchName { get; set; }
		public string AnchorTypeSpanishName { get; set; }
		public string AnchorTypeGermanName { get; set; }
		/// <summary>
		/// Nullable image, approval and date columns let anchors without them load; the int fields
		/// below must always hold values.
		/// </summary>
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
