/*
 * Maps rows of vw_MS_UnitForm, keyed by UnitId, to the unit name in English, French, Spanish and
 * German.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.DataAccess.Entities;

[Table("vw_MS_UnitForm")]
public class UnitFormView
{
    [Key]
    public int UnitId { get; set; }
    public string UnitNameEnglish { get; set; }
    public string UnitNameFrench { get; set; }
    public string UnitNameSpanish { get; set; }
    public string UnitNameGerman { get; set; }
}
