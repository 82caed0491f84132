/*
 * Maps rows of vw_GetAnchorsForPIRAnchorSelector_AllAnchors to an anchor family with its type
 * names, image, approval report details, brand, display order and status.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.DataAccess.Entities;

[Table("vw_GetAnchorsForPIRAnchorSelector_AllAnchors")]
public class GetAnchorForPIRAnchorSelectorAllView
{
    /// <summary>
    /// AnchorFamilyID is the only key, so rows are told apart by family id alone.
    /// </summary>
    [Key]
    public int AnchorFamilyID { get; set; }
    public string AnchorFamilyName { get; set; }
    public string AnchorFamilyNameEnglish { get; set; }
    public string AnchorFamilyNameFrench { get; set; }
    public string AnchorFamilyNameSpanish { get; set; }
    public string AnchorFamilyNameGerman { get; set; }
    public int AnchorTypeID { get; set; }
    public string AnchorTypeName { get; set; }
    public string AnchorTypeFrenchName { get; set; }
    public string AnchorTypeSpanishName { get; set; }
    public string AnchorTypeGermanName { get; set; }
    public string AnchorTypeEnglishName { get; set; }
    public int? ImageId { get; set; }
    /// <summary>
    /// ApprovalID and the three approval dates are nullable, so a row can lack an approval id and
    /// dates.
    /// </summary>
    public int? ApprovalID { get; set; }
    public string ApprovalReportNumber { get; set; }
    public string ApprovalReportTitle { get; set; }
    public DateTime? ApprovalStartDate { get; set; }
    public DateTime? ApprovalEndDate { get; set; }
    public DateTime? ApprovalDateRevision { get; set; }
    public string OrganizationAbbreviation { get; set; }
    public string? AnchorBrandName { get; set; }
    /// <summary>
    /// A non-nullable int here, unlike in GetAdhesiveAnchorsForCBPView, so the view must supply a
    /// brand id for every row.
    /// </summary>
    public int AnchorBrandId { get; set; }
    public int DisplayOrder { get; set; }
    public int AnchorStatus { get; set; }
    public string AnchorStatusName { get; set; }
}
