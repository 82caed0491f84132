/*
 * Flat row from vw_GetAnchorTreeData_MasonryAnchors that carries a whole anchor path in one
 * record. It starts with design type and drilling method. Group, type, brand and family follow,
 * each as an ID with English, Spanish, German and French names. Connection style, material, size,
 * insert, specification, nut and washer values come last. Each level keeps its ID beside its
 * names, so rows can be grouped level by level.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_GetAnchorTreeData_MasonryAnchors")]
    public class AnchorTreeDataMasonryView
    {
        /// <summary>
        /// AnchorGroupId is the sole key, so rows are identified by group alone. Column Order 0
        /// only places it first among key columns.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        public int AnchorGroupId { get; set; }

        public int DesignTypeID { get; set; }
        public int DrillingMethodID { get; set; }
        public string AnchorGroupEnglish { get; set; }
        public string AnchorGroupSpanish { get; set; }
        public string AnchorGroupGerman { get; set; }
        public string AnchorGroupFrench { get; set; }

        public int AnchorTypeID { get; set; }
        public string AnchorTypeEnglish { get; set; }
        public string AnchorTypeFrench { get; set; }
        public string AnchorTypeSpanish { get; set; }
        public string AnchorTypeGerman { get; set; }

        public int AnchorBrandId { get; set; }
        public string AnchorBrandEnglish { get; set; }
        public string AnchorBrandFrench { get; set; }
        public string AnchorBrandSpanish { get; set; }
        public string AnchorBrandGerman { get; set; }

        public int AnchorFamilyId { get; set; }
        public string AnchorFamilyEnglish { get; set; }
        public string AnchorFamilyFrench { get; set; }
        public string AnchorFamilySpanish { get; set; }
        public string AnchorFamilyGerman { get; set; }

        /// <summary>
        /// ConnectionStyleId and SpecificationId are required ints, while the material, insert, nut
        /// and washer IDs are nullable.
        /// </summary>
        public int ConnectionStyleId { get; set; }
        public string Style { get; set; }

        public int? MaterialID { get; set; }

        public string MaterialGrade { get; set; }
        public string MaterialGradeEnglish { get; set; }
        public string MaterialGradeFrench { get; set; }
        public string MaterialGradeSpanish { get; set; }
        public string MaterialGradeGerman { get; set; }

        public string MaterialNameEnglish { get; set; }
        public string MaterialNameFrench { get; set; }
        public string MaterialNameSpanish { get; set; }
        public string MaterialNameGerman { get; set; }

        /// <summary>
        /// Diameter and Embedment each have an Initial companion column. Embedement is a further
        /// column, mapped by its own name.
        /// </summary>
        public double? Diameter { get; set; }
        public double? InitialDiameter { get; set; }

        public double? Embedment { get; set; }
        public double? InitialEmbedment { get; set; }

        public double? Embedement { get; set; }
        public string AnchorDisplaySize { get; set; }

        public int? InsertFamilyId { get; set; }
        public string InsertFamilyNameEnglish { get; set; }
        public string InsertFamilyNameFrench { get; set; }
        public string InsertFamilyNameSpanish { get; set; }
        public string InsertFamilyNameGerman { get; set; }

        public int SpecificationId { get; set; }

        /// <summary>
        /// The nut and washer values are null when the view returns none for the row.
        /// </summary>
        public int? NutGeometryID { get; set; }

        public double? NutHeight { get; set; }

        public int? NutFamilyID { get; set; }

        public int? WasherGeometryID { get; set; }

        public double? WidthAcrossFlats { get; set; }

        public double? WidthAcrossCorners { get; set; }

        public int? WasherFamilyID { get; set; }

        public double? WasherOD { get; set; }

        public double? WasherThickness { get; set; }
    }
}
