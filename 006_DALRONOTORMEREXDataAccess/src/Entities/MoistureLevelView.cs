/*
 * Maps rows of vw_MS_MoistureLevel to a moisture level name in four languages and an image id.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.DataAccess.Entities;

[Table("vw_MS_MoistureLevel")]
public class MoistureLevelView
{
    [Key]
    public int MoistureLevelId { get; set; }
    public string? MoistureLevelEnglish { get; set; }
    public string? MoistureLevelFrench { get; set; }
    public string? MoistureLevelSpanish { get; set; }
    public string? MoistureLevelGerman { get; set; }
    /// <summary>
    /// Non-nullable, unlike the names, so every row must carry an image id.
    /// </summary>
    public int ImageID { get; set; }
}
