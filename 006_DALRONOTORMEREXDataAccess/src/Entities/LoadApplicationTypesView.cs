using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    /// <summary>
    /// Maps application types as value and name pairs. Name carries only the English text.
    /// </summary>
    [Table("vw_LoadApplicationTypes")]

    public class LoadApplicationTypesView
    {
        // Matches: (AT.ID) AS Value → int
        [Key]
        public int Value { get; set; }

        // Matches: English AS Name → string
        public string Name { get; set; }
    }
}
