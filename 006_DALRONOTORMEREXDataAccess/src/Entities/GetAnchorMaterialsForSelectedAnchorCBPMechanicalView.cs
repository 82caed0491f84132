/*
 * Maps each row of the view named in the Table attribute to one object holding anchor family,
 * type, material and optional specification IDs, plus English, French, Spanish and German names
 * for the anchor type, material class, material type and grade.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_GetAnchorMaterialsForSelectedAnchorCBP_Mechanical")]
    public class GetAnchorMaterialsForSelectedAnchorCBPMechanicalView
    {
        public string AnchorFamily { get; set; }

        /// <summary>
        /// AnchorFamilyID is the only key, so a tracking query returns one entity instance for all
        /// rows that share it, even when their MaterialID or AnchorTypeID differ.
        /// </summary>
        [Key] public int AnchorFamilyID { get; set; }
        public int AnchorTypeID { get; set; }
        public int MaterialID { get; set; }
        public int? SpecificationID { get; set; }
        public string AnchorTypeNameEnglish { get; set; }
        public string AnchorTypeNameFrench { get; set; }
        public string AnchorTypeNameSpanish { get; set; }
        public string AnchorTypeNameGerman { get; set; }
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
        public string AnchorTypeEnglishName { get; set; }
    }
}
