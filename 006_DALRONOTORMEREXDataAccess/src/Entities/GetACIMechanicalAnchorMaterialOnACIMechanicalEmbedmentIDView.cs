/*
 * Read model of a view listing anchor families, types and MaterialID for each
 * ACIMechanicalEmbedmentID.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_GetACIMechanicalAnchorMaterialOnACIMechanicalEmbedmentID")]
    public class GetACIMechanicalAnchorMaterialOnACIMechanicalEmbedmentIDView
    {
        /// <summary>
        /// This is the only key column, so rows that differ only in material or embedment share one
        /// tracked entity.
        /// </summary>
        [Key]
        public int AnchorFamilyId { get; set; }
        public string AnchorFamily { get; set; }
        public int AnchorTypeID { get; set; }
        public int MaterialID { get; set; }
        public string AnchorTypeName { get; set; }
        public int ACIMechanicalEmbedmentID { get; set; }
    }
}
