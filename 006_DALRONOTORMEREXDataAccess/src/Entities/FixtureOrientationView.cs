/*
 * Maps rows of vw_MS_FixtureOrientation, keyed by FixtureOrientationId, to the orientation name in
 * English, French, Spanish and German.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.DataAccess.Entities;

[Table("vw_MS_FixtureOrientation")]
public class FixtureOrientationView
{
    [Key]
    public int FixtureOrientationId { get; set; }
    public string FixtureOrientationEnglish { get; set; }
    public string FixtureOrientationFrench { get; set; }
    public string FixtureOrientationSpanish { get; set; }
    public string FixtureOrientationGerman { get; set; }
}
