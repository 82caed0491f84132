/*
 * Maps vw_GetAnchorsForPIRAnchorSelector_Chemical: a chemical anchor family with a default and
 * four localized family names, type names, image, approval report and revision dates, brand,
 * display order and status.
 */
using System;

using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
	[Table("vw_GetAnchorsForPIRAnchorSelector_Chemical")]
	public class GetAnchorForPIRAnchorSelectorChemicalView
	{
		[Key]
		public int AnchorFamilyID { get; set; }
		public string AnchorFamilyName { get; set; }
		public string AnchorFamilyNameEnglish { get; set; }
		public string AnchorFamilyNameFrench { get; set; }
		public string AnchorFamilyNameSpanish { get; set; }
		public string AnchorFamilyNameGerman { get; set; }
		public int AnchorTypeID { get; set; }
		public string AnchorTypeName { get; set; }
		public string AnchorTypeEnglishName { get; set; }

		/// <summary>
		/// Property and column names differ here, so the attribute maps AnchorTypeNameFrench to the
		/// view's AnchorTypeFrench column; the Spanish and German properties below do the same.
		/// </summary>
		[Column("AnchorTypeFrench")]
		public string AnchorTypeNameFrench { get; set; }

		[Column("AnchorTypeSpanish")]
		public string AnchorTypeNameSpanish { get; set; }

		[Column("AnchorTypeGerman")]
		public string AnchorTypeNameGerman { get; set; }

		public int? ImageId { get; set; }
		public int? ApprovalID { get; set; }
		public string ApprovalReportNumber { get; set; }
		public string ApprovalReportTitle { get; set; }
		public DateTime? ApprovalStartDate { get; set; }
		public DateTime? ApprovalEndDate { get; set; }
		public DateTime? ApprovalDateRevision { get; set; }
		public string OrganizationAbbreviation { get; set; }
		public string AnchorBrandName { get; set; }
		/// <summary>
		/// A required int, so a row with a null brand would fail to load.
		/// </summary>
		public int AnchorBrandId { get; set; }
		public int DisplayOrder { get; set; }
		public int AnchorStatus { get; set; }
		public string AnchorStatusName { get; set; }
	}
}
