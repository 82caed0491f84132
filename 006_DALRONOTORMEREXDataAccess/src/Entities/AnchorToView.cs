/*
 * Maps rows of the database view vw_AnchorTo, keyed by an integer Value, to one name in each of
 * four languages.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.DataAccess.Entities;

[Table("vw_AnchorTo")]
public class AnchorToView
{
    [Key]
    public int Value { get; set; }
    public string NameEnglish { get; set; }
    public string NameFrench { get; set; }
    public string NameSpanish { get; set; }
    public string NameGerman { get; set; }
}
