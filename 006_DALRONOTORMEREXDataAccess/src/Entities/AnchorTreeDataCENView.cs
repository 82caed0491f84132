using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.DataAccess.Entities;

/// <summary>
/// The key is SpecificationID, which no row leaves null: EF6 returns a row whose key is null as a
/// null element. Rows sharing the key stay separate because GetAnchorTreeDataCEN reads with AsNoTracking.
/// </summary>
[Table("vw_GetAnchorTreeData_CEN_All")]
public class AnchorTreeDataCENView
{
    public int? AnchorFamilyId { get; set; }
    public int? AnchorGroupId { get; set; }
    public string? AnchorGroup { get; set; }
    public int? AnchorTypeID { get; set; }
    public string? AnchorType { get; set; }
    public int? AnchorBrandId { get; set; }
    public string? AnchorBrand { get; set; }
    public string? AnchorFamily { get; set; }
    public int? ConnectionStyleId { get; set; }
    public string? Style { get; set; }
    public int? MaterialID { get; set; }
    public int? MaterialSteelID { get; set; }
    public string? MaterialGrade_English { get; set; }
    public string? MaterialGrade_French { get; set; }
    public string? MaterialGrade_Spanish { get; set; }
    public string? MaterialGrade_German { get; set; }
    public string? Material { get; set; }
    public double? Diameter { get; set; }
    /// <summary>
    /// Embedment and Embedement are distinct columns; renaming either breaks the mapping to the
    /// view.
    /// </summary>
    public double? Embedment { get; set; }
    public double? Embedement { get; set; }
    public string? AnchorDisplaySize { get; set; }
    public int? InsertFamilyId { get; set; }
    public string? InsertFamilyName { get; set; }
    /// <summary>
    /// Non-nullable, so every row of the view must carry a specification.
    /// </summary>
    [Key]
    public int SpecificationID { get; set; }
    public int? DrillingMethodID { get; set; }
}
