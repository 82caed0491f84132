/*
 * Maps one row of vw_GetAdhesiveAnchorsForCBPNotDesignType: an anchor family with localized
 * family, type and brand names, its group, ductility and bending flags, drilling method,
 * specification and design type, display order, status and optional approval report with its
 * dates.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
	[Table("vw_GetAdhesiveAnchorsForCBPNotDesignType")]
	public class GetAdhesiveAnchorsForCBPNotDesignTypeView
	{
		/// <summary>
		/// AnchorFamilyID is the only key, so EF identifies rows by it alone and rows sharing a
		/// value resolve to one tracked instance.
		/// </summary>
		[Key]
		public int AnchorFamilyID { get; set; }
		public string AnchorFamilyNameEnglish { get; set; }
		public string AnchorFamilyNameFrench { get; set; }
		public string AnchorFamilyNameSpanish { get; set; }
		public string AnchorFamilyNameGerman { get; set; }
		public int AnchorGroupID { get; set; }
		public string AnchorGroupName { get; set; }
		public int AnchorTypeID { get; set; }
		public string AnchorTypeName { get; set; }
		public string AnchorTypeNameEnglish { get; set; }
		public string AnchorTypeNameFrench { get; set; }
		public string AnchorTypeNameSpanish { get; set; }
		public string AnchorTypeNameGerman { get; set; }
		public bool IsDuctile { get; set; }
		/// <summary>
		/// Nullable ints and dates mark columns that may come back null, such as a missing image or
		/// approval; the non-nullable ones must hold values or loading fails.
		/// </summary>
		public int? ImageID { get; set; }
		public int? ImageforTS { get; set; }
		public bool IsBendingAllowed { get; set; }
		public int? DrillingMethodID { get; set; }
		public int SpecificationID { get; set; }
		public int SpecificationIDLink { get; set; }
		/// <summary>
		/// DesignType is a plain int column here, not a navigation to the DesignType entity.
		/// </summary>
		public int DesignType { get; set; }
		public int DisplayOrder { get; set; }
		public int? ApprovalID { get; set; }
		public string ApprovalReportNumber { get; set; }
		public string ApprovalReportTitle { get; set; }
		public DateTime? ApprovalStartDate { get; set; }
		public DateTime? ApprovalEndDate { get; set; }
		public DateTime? ApprovalDateRevision { get; set; }
		public int AnchorStatus { get; set; }
		public string AnchorStatusName { get; set; }
		public int? AnchorBrandId { get; set; }
		public string AnchorBrandNameEnglish { get; set; }
		public string AnchorBrandNameFrench { get; set; }
		public string AnchorBrandNameSpanish { get; set; }
		public string AnchorBrandNameGerman { get; set; }
		public string OrganizationAbbreviation { get; set; }
	}
}
