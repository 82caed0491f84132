using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    /// <summary>
    /// Maps anchor types as value and name pairs for the anchor group they belong to. Name carries
    /// only the English text.
    /// </summary>
    [Table("vw_LoadAnchorTypesOnAnchorGroupId")]

    public class LoadAnchorTypesOnAnchorGroupIdView
    {
        // Matches: AT.ID AS Value → int
        [Key]
        public int Value { get; set; }

        // Matches: AT.EnglishName AS Name → string
        public string Name { get; set; }

        // Matches: AG.ID AS AnchorGroupId → int
        public int AnchorGroupId { get; set; }
    }
}
