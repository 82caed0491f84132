/*
 * Maps rows of vw_MS_Strength to a StrengthId key and an integer StrengthValue.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.DataAccess.Entities;

[Table("vw_MS_Strength")]
public class StrengthView
{
    [Key]
    public int StrengthId { get; set; }
    public int StrengthValue { get; set; }
}
