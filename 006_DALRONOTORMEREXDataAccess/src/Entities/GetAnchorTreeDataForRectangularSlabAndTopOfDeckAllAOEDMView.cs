/*
 * Maps rows of vw_GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllAOEDM, a flat row that joins
 * an anchor group with its type, brand, family, connection style, material, sizes, insert family
 * and nut and washer geometry. Each level carries its names in English, French, Spanish and
 * German. Every value column except the key is nullable, so a row can leave any level empty, for
 * example a group with no type id, and still be read. Nut and washer values sit directly on the
 * row rather than behind navigation properties.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllAOEDM")]
    public class GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllAOEDMView
    {
        /// <summary>
        /// AnchorGroupID is the only key column and is non-nullable, so every row must carry a
        /// group id, and rows that share one are identified as the same entity.
        /// </summary>
        [Key]
        public int AnchorGroupID { get; set; }
        /// <summary>
        /// Nullable ids of base material, drilling method and specification are plain columns a
        /// query can filter on; a NULL in any of them reads as null.
        /// </summary>
        public int? BasematerialID { get; set; }
        public int? DrillingMethodID { get; set; }
        public int? SpecificationID { get; set; }
        public String AnchorGroupEnglish { get; set; }
        public String AnchorGroupFrench { get; set; }
        public String AnchorGroupSpanish { get; set; }
        public String AnchorGroupGerman { get; set; }
        public int? AnchorTypeID { get; set; }
        public String AnchorTypeEnglish { get; set; }
        public String AnchorTypeFrench { get; set; }
        public String AnchorTypeSpanish { get; set; }
        public String AnchorTypeGerman { get; set; }
        public int? AnchorBrandId { get; set; }
        public String AnchorBrandEnglish { get; set; }
        public String AnchorBrandFrench { get; set; }
        public String AnchorBrandSpanish { get; set; }
        public String AnchorBrandGerman { get; set; }
        public int? AnchorFamilyId { get; set; }
        public String AnchorFamilyEnglish { get; set; }
        public String AnchorFamilyFrench { get; set; }
        public String AnchorFamilySpanish { get; set; }
        public String AnchorFamilyGerman { get; set; }
        public int? ConnectionStyleId { get; set; }
        public String Style { get; set; }
        public int? MaterialID { get; set; }
        public String MaterialGradeEnglish { get; set; }
        public String MaterialGradeFrench { get; set; }
        public String MaterialGradeSpanish { get; set; }
        public String MaterialGradeGerman { get; set; }
        public String MaterialEnglish { get; set; }
        public String MaterialFrench { get; set; }
        public String MaterialSpanish { get; set; }
        public String MaterialGerman { get; set; }
        /// <summary>
        /// Diameter and Embedment are separate nullable columns from InitialDiameter and
        /// InitialEmbedment, so each of the four is read on its own. AnchorDisplaySize is text and
        /// this class does not derive it from them.
        /// </summary>
        public double? Diameter { get; set; }
        public double? InitialDiameter { get; set; }
        public double? Embedment { get; set; }
        public double? InitialEmbedment { get; set; }
        public String AnchorDisplaySize { get; set; }
        public int? InsertFamilyId { get; set; }
        public String InsertFamilyNameEnglish { get; set; }
        public String InsertFamilyNameFrench { get; set; }
        public String InsertFamilyNameSpanish { get; set; }
        public String InsertFamilyNameGerman { get; set; }
        /// <summary>
        /// Nut geometry (height, width across corners and flats) and washer geometry (outer
        /// diameter, thickness) come in flat with their geometry and family ids, each nullable, so
        /// an anchor without a nut or washer reads as nulls.
        /// </summary>
        public int? NutGeometryID { get; set; }
        public double? NutHeight { get; set; }
        public double? WidthAcrossCorners { get; set; }
        public double? WidthAcrossFlats { get; set; }
        public int? WasherGeometryID { get; set; }
        public double? WasherOD { get; set; }
        public double? WasherThickness { get; set; }
        public int? NutFamilyID { get; set; }
        public int? WasherFamilyID { get; set; }
        public DateTime? ApprovalDateRevision { get; set; }
        public double? AnchorSortDiameter { get; set; }
        /// <summary>
        /// AnchorStatus is a nullable int read as stored, with no enum mapping in this class.
        /// </summary>
        public int? AnchorStatus { get; set; }
    }
}
