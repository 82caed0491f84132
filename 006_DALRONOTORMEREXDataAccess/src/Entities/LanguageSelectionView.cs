/*
 * Maps the language selection view, giving an ID key and an English name per row.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
[Table("vw_LoadLanguageSelection")]
public partial class LanguageSelectionView
{
    [Key]
    public int ID { get; set; }
    public string EngName { get; set; }
}
}
