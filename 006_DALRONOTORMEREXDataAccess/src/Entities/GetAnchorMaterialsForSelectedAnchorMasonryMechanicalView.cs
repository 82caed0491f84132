/*
 * Mechanical masonry material row from its named view. It holds family, anchor type and material
 * IDs and an optional specification. It also holds material class, type and grade names in
 * English, French, Spanish and German.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_GetAnchorMaterialsForSelectedAnchorMasonry_Mechanical")]
    public class GetAnchorMaterialsForSelectedAnchorMasonryMechanicalView
    {
        public string AnchorFamily { get; set; }

        /// <summary>
        /// AnchorFamilyID is the only key; MaterialID is a plain required column.
        /// </summary>
        [Key]
        public int AnchorFamilyID { get; set; }

        public int AnchorTypeID { get; set; }
        public int MaterialID { get; set; }
        public Nullable<int> SpecificationID { get; set; }
        public string AnchorTypeNameEnglish { get; set; }
        public string AnchorTypeNameFrench { get; set; }
        public string AnchorTypeNameSpanish { get; set; }
        public string AnchorTypeNameGerman { get; set; }
        /// <summary>
        /// Class, type and grade each take four language columns, in the same pattern as the anchor
        /// type name columns above.
        /// </summary>
        public string MaterialClassNameEnglish { get; set; }
        public string MaterialClassNameFrench { get; set; }
        public string MaterialClassNameSpanish { get; set; }
        public string MaterialClassNameGerman { get; set; }
        public string MaterialTypeEnglish { get; set; }
        public string MaterialTypeFrench { get; set; }
        public string MaterialTypeSpanish { get; set; }
        public string MaterialTypeGerman { get; set; }
        public string MaterialGradeEnglish { get; set; }
        public string MaterialGradeFrench { get; set; }
        public string MaterialGradeSpanish { get; set; }
        public string MaterialGradeGerman { get; set; }
        /// <summary>
        /// Kept apart from AnchorTypeNameEnglish; each maps to its own column.
        /// </summary>
        public string AnchorTypeEnglishName { get; set; }
    }
}
