/*
 * Maps each row of the view vw_GetAnchorTreeData_All to group, type, brand, family, style,
 * material and size columns, each alongside its id.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.DataAccess.Entities;

[Table("vw_GetAnchorTreeData_All")]
public class AnchorTreeDataView
{
    /// <summary>
    /// AnchorGroupId is the only [Key] property, so Column(Order = 0) just places it first in a
    /// one-column key. SpecificationId is an ordinary column here, unlike in AnchorTreeDataCENView,
    /// where it is the key.
    /// </summary>
    [Key]
    [Column(Order = 0)]
    public int AnchorGroupId { get; set; }
    public string AnchorGroup { get; set; }
    /// <summary>
    /// The ids from AnchorTypeID through ConnectionStyleId are non-nullable ints, so a NULL in any
    /// of them makes reading the row fail. The later ids are nullable.
    /// </summary>
    public int AnchorTypeID { get; set; }
    public string AnchorType { get; set; }
    public int AnchorBrandId { get; set; }
    public string AnchorBrand { get; set; }
    public int AnchorFamilyId { get; set; }
    public string AnchorFamily { get; set; }
    public int ConnectionStyleId { get; set; }
    public string? Style { get; set; }
    public int? MaterialID { get; set; }
    public int? MaterialSteelID { get; set; }
    public string? MaterialGrade { get; set; }
    public string MaterialGrade_English { get; set; }
    public string MaterialGrade_French { get; set; }
    public string MaterialGrade_Spanish { get; set; }
    public string MaterialGrade_German { get; set; }
    public string? Material { get; set; }
    public double? Diameter { get; set; }
    public double? Embedment { get; set; }
    public double? Embedement { get; set; }
    public string? AnchorDisplaySize { get; set; }
    public int? InsertFamilyId { get; set; }
    public string? InsertFamilyName { get; set; }
    public int SpecificationId { get; set; }
}
