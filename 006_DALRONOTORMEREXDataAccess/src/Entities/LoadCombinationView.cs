using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    /// <summary>
    /// Maps load combinations with text for all four cultures, so each row carries every language
    /// at once.
    /// </summary>
    [Table("vw_LoadCombinations_AllCultures")]
    public class LoadCombinationView
    {
        /// <summary>
        /// The key is Value together with SpecificationID, so a combination listed under several
        /// specifications keeps one entity per row within a context.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        public int Value { get; set; }

        public string English { get; set; }
        public string French { get; set; }
        public string German { get; set; }
        public string Spanish { get; set; }

        /// <summary>
        /// This is non-nullable here, though DisplayOrder is nullable on LoadCombination, so the
        /// view must give a value for every row.
        /// </summary>
        public int DisplayOrder { get; set; }
        [Key]
        [Column(Order = 1)]
        public int SpecificationID { get; set; }
    }
}
