/*
 * Maps rows of vw_MS_FixtureType, keyed by FixtureTypeId, to the fixture type name in four
 * languages.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.DataAccess.Entities;

[Table("vw_MS_FixtureType")]
public class FixtureTypeView
{
    [Key]
    public int FixtureTypeId { get; set; }
    public string FixtureTypeEnglish { get; set; }
    public string FixtureTypeFrench { get; set; }
    public string FixtureTypeSpanish { get; set; }
    public string FixtureTypeGerman { get; set; }
}
