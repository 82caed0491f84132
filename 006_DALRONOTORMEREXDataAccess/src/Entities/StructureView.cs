/*
 * Maps rows of vw_MS_StructureBond, keyed by BondTypeId, to the bond type name in English, French,
 * Spanish and German.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.DataAccess.Entities;

[Table("vw_MS_StructureBond")]
public class StructureView
{
    [Key]
    public int BondTypeId { get; set; }
    public string BondTypeEnglish { get; set; }
    public string BondTypeFrench { get; set; }
    public string BondTypeSpanish { get; set; }
    public string BondTypeGerman { get; set; }
}
