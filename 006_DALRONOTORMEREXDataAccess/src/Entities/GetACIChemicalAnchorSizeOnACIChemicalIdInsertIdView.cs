/*
 * Read model of a view giving anchor sizes: family, group and type with diameters, display size,
 * connection style and image IDs, tagged by ACIChemicalID and InsertID.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_GetACIChemicalAnchorSizeOnACIChemicalIdInsertId")]

    public class GetACIChemicalAnchorSizeOnACIChemicalIdInsertIdView
    {
        /// <summary>
        /// This is the sole key, so rows sharing a family collapse into one tracked entity.
        /// </summary>
        [Key]
        public int AnchorFamilyID { get; set; }
        public string AnchorFamilyName { get; set; }
        public int AnchorGroupID { get; set; }
        public string AnchorGroupName { get; set; }
        public int AnchorTypeID { get; set; }
        public string AnchorTypeName { get; set; }
        public int ImageLinkId { get; set; }
        public int ImageId { get; set; }
        public double? AnchorDiameterInsert { get; set; }
        /// <summary>
        /// Unlike AnchorDiameterInsert and AnchorDiameterFixture, this is non-nullable, so a NULL
        /// in its column makes reading the row fail.
        /// </summary>
        public double AnchorDiameter { get; set; }
        public double InteractionExponet { get; set; }
        public bool IsInteractionSP { get; set; }
        public double? AnchorDiameterFixture { get; set; }
        public string AnchorDisplaySize { get; set; }
        public int ConnectionStyleID { get; set; }
        public int ACIChemicalID { get; set; }
        public int InsertID { get; set; }
    }
}
