/*
 * Maps rows of vw_MS_FixtureLocation, keyed by LocationId, to the location name in English,
 * French, Spanish and German.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.DataAccess.Entities;

[Table("vw_MS_FixtureLocation")]
public class FixtureLocationView
{
    [Key]
    public int LocationId { get; set; }
    public string FixtureLocationEnglish { get; set; }
    public string FixtureLocationFrench { get; set; }
    public string FixtureLocationSpanish { get; set; }
    public string FixtureLocationGerman { get; set; }
}
