using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    /// <summary>
    /// The key is Value with SpecificationID, since a condition linked to several specifications
    /// yields one row each.
    /// </summary>
    [Table("vw_HoleConditions_AllCultures")]
    public class HoleConditionView
    {
        [Key]
        [Column(Order = 0)]
        public int Value { get; set; }
        public string English { get; set; }
        public string French { get; set; }
        public string Spanish { get; set; }
        public string German { get; set; }
        /// <summary>
        /// Non-nullable, so a condition without an image throws on load.
        /// </summary>
        public int ImageID { get; set; }
        [Key]
        [Column(Order = 1)]
        public int SpecificationID { get; set; }
    }
}
