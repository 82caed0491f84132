/*
 * Maps a database view listing insert sizes with drill hole, bit, yield, length and material data
 * alongside the anchor family name.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
[Table("vw_LoadAllInsertSizesOnFamilyIdSpecificationID")]
public partial class InsertSizeAnchorFamilyView
{
    /// <summary>
    /// FamilyId is the Entity Framework key, so tracked queries fold rows sharing a FamilyId into
    /// one instance.
    /// </summary>
    [Key]
    public int FamilyId { get; set; }
    public string AnchorFamilyName { get; set; }
    public string DisplayNominalDiameter { get; set; }
    public double NominalDiameter { get; set; }
    public double CCMin { get; set; }
    public double DrillHoleSize { get; set; }
    public string DrillBitName { get; set; }
    public double MaterialYield { get; set; }
    public double LengthMax { get; set; }
    public string ProductMaterial { get; set; }
    public string ProductMaterialFilter { get; set; }
}
}
