/*
 * Maps rows of vw_GetAdhesiveAnchorsForCBP, on top of the members it inherits from
 * GetAnchorsViewBase. Each row gives an anchor family with its group, type and brand names in four
 * languages, image ids, specification ids, approval dates and status.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.DataAccess.Entities;

[Table("vw_GetAdhesiveAnchorsForCBP")]
public class GetAdhesiveAnchorsForCBPView : GetAnchorsViewBase
{
    /// <summary>
    /// AnchorFamilyID is the only key, so rows are told apart by family id alone.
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
    public string? AnchorTypeName { get; set; }
    public string AnchorTypeNameEnglish { get; set; }
    public string AnchorTypeNameFrench { get; set; }
    public string AnchorTypeNameSpanish { get; set; }
    public string AnchorTypeNameGerman { get; set; }
    public int? ImageID { get; set; }
    public int? ImageforTS { get; set; }
    public int? DrillingMethodID { get; set; }
    /// <summary>
    /// SpecificationID and SpecificationIDLink are separate non-nullable columns, so a NULL in
    /// either makes the read fail.
    /// </summary>
    public int  SpecificationID { get; set; }
    public int  SpecificationIDLink { get; set; }
    public int  DesignType { get; set; }
    public int  DisplayOrder { get; set; }
    public int? ApprovalID { get; set; }
    public DateTime? ApprovalStartDate { get; set; }
    public DateTime? ApprovalEndDate { get; set; }
    public int AnchorStatus { get; set; }
    /// <summary>
    /// The brand columns are nullable here, so an anchor row may come back without a brand.
    /// </summary>
    public int? AnchorBrandId { get; set; }
    public string? AnchorBrandNameEnglish { get; set; }
    public string? AnchorBrandNameFrench { get; set; }
    public string? AnchorBrandNameSpanish { get; set; }
    public string? AnchorBrandNameGerman { get; set; }
}
