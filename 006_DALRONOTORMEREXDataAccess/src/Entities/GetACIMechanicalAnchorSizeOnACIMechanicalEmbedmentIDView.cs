/*
 * Read model of a view giving anchor sizes for each ACIMechanicalEmbedmentID and MaterialID, with
 * diameters, interaction values, display size and connection style.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_GetACIMechanicalAnchorSizeOnACIMechanicalEmbedmentID")]
    public class GetACIMechanicalAnchorSizeOnACIMechanicalEmbedmentIDView
    {
        /// <summary>
        /// This is the sole key, so rows for other sizes or materials of one family share a tracked
        /// entity.
        /// </summary>
        [Key]
        public int AnchorFamilyID { get; set; }
        public string AnchorFamilyName { get; set; }
        public int AnchorGroupID { get; set; }
        public string AnchorGroupName { get; set; }
        public int AnchorTypeID { get; set; }
        public string AnchorTypeName { get; set; }
        public int? ImageId { get; set; }
        public double? AnchorDiameterInsert { get; set; }
        /// <summary>
        /// Nullable here, while the chemical size view declares AnchorDiameter and
        /// InteractionExponet as non-nullable.
        /// </summary>
        public double? AnchorDiameter { get; set; }
        public double? InteractionExponet { get; set; }
        public bool IsInteractionSP { get; set; }
        public double? AnchorDiameterFixture { get; set; }
        public string AnchorDisplaySize { get; set; }
        public int? ConnectionStyleID { get; set; }
        public int MaterialID { get; set; }
        public int ACIMechanicalEmbedmentID { get; set; }
    }
}
