using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    /// <summary>
    /// Maps a read-only view that carries every translation of an edge option in one row, so
    /// changing the view's columns means changing these properties.
    /// </summary>
    [Table("vw_Edges_AllCultures")]
    public class EdgeView
    {
        /// <summary>
        /// Value with SpecificationID is the EF key, so an edge listed under several specifications
        /// is tracked as one entity per row.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        public int Value { get; set; }
        public string English { get; set; }
        public string French { get; set; }
        public string Spanish { get; set; }
        public string German { get; set; }
        /// <summary>
        /// Lets callers filter the edge options down to one specification.
        /// </summary>
        [Key]
        [Column(Order = 1)]
        public int SpecificationID { get; set; }
    }
}
