/*
 * Maps vw_GetWorkingLife: each option is keyed by its int Value and carries a name in English,
 * French, Spanish and German.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_GetWorkingLife")]
    public class GetWorkingLifeView
    {
        [Key]
        public int Value { get; set; }
        public string NameEnglish { get; set; }
        public string NameFrench { get; set; }
        public string NameSpanish { get; set; }
        public string NameGerman { get; set; }
    }
}
