/*
 * Read model of the vw_EngLoadCombinationSet view, where each row gives one Value with its text in
 * five language columns.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_EngLoadCombinationSet")]
    public class EngLoadCombinationSetView
    {
        /// <summary>
        /// Value is the only key, so in tracked queries rows that share a Value become one entity.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        public int Value { get; set; }

        public string English { get; set; }
        public string French { get; set; }
        public string German { get; set; }
        public string Spanish { get; set; }
        public string Chinese { get; set; }
    }
}
