/*
 * Adhesive masonry material row from its named view. It holds the family name and ID, the anchor
 * type with four language names, the design type and an optional specification.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_GetAnchorMaterialsForSelectedAnchorMasonry_Adhesive")]
    public class GetAnchorMaterialsForSelectedAnchorMasonryAdhesiveView
    {
        public string AnchorFamily { get; set; }
        /// <summary>
        /// AnchorFamilyID is the key. AnchorTypeEnglishName is a separate column from
        /// AnchorTypeNameEnglish.
        /// </summary>
        [Key]
        public int AnchorFamilyID { get; set; }
        public int AnchorTypeID { get; set; }
        public int DesignTypeId { get; set; }
        public Nullable<int> SpecificationID { get; set; }
        public string AnchorTypeNameEnglish { get; set; }
        public string AnchorTypeNameFrench { get; set; }
        public string AnchorTypeNameSpanish { get; set; }
        public string AnchorTypeNameGerman { get; set; }
        public string AnchorTypeEnglishName { get; set; }
    }
}
