/*
 * Read model of a view where each row combines anchor group, type, brand, family, connection
 * style, material, size, insert family, and nut and washer geometry. Text comes as four language
 * columns side by side on the same row. Apart from the key, every ID and number is nullable. The
 * AOE and BMEDM tree classes declare the same properties and differ only in the mapped view, so a
 * column change has to be made in all three.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DALRONO.TORMEREX.DataAccess.Entities;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    /// <summary>
    /// The view's name reads BMEAll, unlike the class's AllBME, so search for the view by this
    /// string.
    /// </summary>
    [Table("vw_GetAnchorTreeDataForRectangularSlabAndTopOfDeckBMEAll")]
    public class GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllBMEView
    {
        /// <summary>
        /// This is the only key, so tracked queries give rows sharing a group a single object,
        /// while no-tracking queries give one object per row.
        /// </summary>
        [Key]
        public int AnchorGroupID { get; set; }
        /// <summary>
        /// Any of these IDs may be null on a row, and comparisons must allow for that.
        /// </summary>
        public int? BasematerialID { get; set; }
        public int? DrillingMethodID { get; set; }
        public int? SpecificationID { get; set; }
        /// <summary>
        /// One column per language holds the group's text, and type, brand, family, material and
        /// insert family repeat the pattern.
        /// </summary>
        public string AnchorGroupEnglish { get; set; }
        public string AnchorGroupFrench { get; set; }
        public string AnchorGroupSpanish { get; set; }
        public string AnchorGroupGerman { get; set; }
        public int? AnchorTypeID { get; set; }
        public string AnchorTypeEnglish { get; set; }
        public string AnchorTypeFrench { get; set; }
        public string AnchorTypeSpanish { get; set; }
        public string AnchorTypeGerman { get; set; }
        public int? AnchorBrandId { get; set; }
        public string AnchorBrandEnglish { get; set; }
        public string AnchorBrandFrench { get; set; }
        public string AnchorBrandSpanish { get; set; }
        public string AnchorBrandGerman { get; set; }
        public int? AnchorFamilyId { get; set; }
        public string AnchorFamilyEnglish { get; set; }
        public string AnchorFamilyFrench { get; set; }
        public string AnchorFamilySpanish { get; set; }
        public string AnchorFamilyGerman { get; set; }
        public int? ConnectionStyleId { get; set; }
        public string Style { get; set; }
        public int? MaterialID { get; set; }
        public string MaterialGradeEnglish { get; set; }
        public string MaterialGradeFrench { get; set; }
        public string MaterialGradeSpanish { get; set; }
        public string MaterialGradeGerman { get; set; }
        public string MaterialEnglish { get; set; }
        public string MaterialFrench { get; set; }
        public string MaterialSpanish { get; set; }
        public string MaterialGerman { get; set; }
        /// <summary>
        /// Any of the diameter and embedment values may be null.
        /// </summary>
        public double? Diameter { get; set; }
        public double? InitialDiameter { get; set; }
        public double? Embedment { get; set; }
        public double? InitialEmbedment { get; set; }
        public string AnchorDisplaySize { get; set; }
        public int? InsertFamilyId { get; set; }
        public string InsertFamilyNameEnglish { get; set; }
        public string InsertFamilyNameFrench { get; set; }
        public string InsertFamilyNameSpanish { get; set; }
        public string InsertFamilyNameGerman { get; set; }
        /// <summary>
        /// The nut and washer geometry and family IDs are all nullable, so any may be missing for a
        /// row.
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
        /// <summary>
        /// These trailing fields are nullable too, so a row may lack a revision date, sort diameter
        /// or status.
        /// </summary>
        public DateTime? ApprovalDateRevision { get; set; }
        public double? AnchorSortDiameter { get; set; }
        public int? AnchorStatus { get; set; }
    }
}
