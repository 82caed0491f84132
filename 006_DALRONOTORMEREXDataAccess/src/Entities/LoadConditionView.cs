using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    /// <summary>
    /// Maps load conditions with text for all four cultures.
    /// </summary>
    [Table("vw_LoadConditions_AllCultures")]
    public class LoadConditionView
    {
        /// <summary>
        /// The key is Value with SpecificationID. Rows repeating one condition under different
        /// specifications map to separate entities.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        public int Value { get; set; }

        public string English { get; set; }
        public string French { get; set; }
        public string German { get; set; }
        public string Spanish { get; set; }

        [Key]
        [Column(Order = 1)]
        public int SpecificationID { get; set; }
        public int DisplayOrder { get; set; }
    }
}
