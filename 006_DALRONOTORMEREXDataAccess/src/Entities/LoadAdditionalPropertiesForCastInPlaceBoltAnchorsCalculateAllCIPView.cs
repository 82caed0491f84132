/*
 * Holds one row of the database view named in the Table attribute as a single flat object. The row
 * carries anchor and material identifiers, embedment limits, steel strengths, insert, nut and
 * washer geometry, approval dates and text in four languages. No property has a Column attribute,
 * so each binds to the view column with exactly its name. Renaming either the property or the
 * column breaks that match unless both change together. There are no navigation properties, so
 * every value comes straight from the view's own columns.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace DALRONO.TORMEREX.DataAccess.Entities
{
    /// <summary>
    /// The mapping reads from this view name instead of one derived from the class name, so the
    /// string must match the view as it is spelled in the database.
    /// </summary>
    [Table("vw_LoadAdditionalPropertiesForCastInPlaceBoltAnchorsCalculateAllCIP")]
    public class LoadAdditionalPropertiesForCastInPlaceBoltAnchorsCalculateAllCIPView
    {
        /// <summary>
        /// Here the key is AnchorGroupID rather than AnchorID, so the mapping treats AnchorGroupID
        /// as each row's identity. The view must give one row per AnchorGroupID for rows to stay
        /// distinct, while AnchorID may repeat.
        /// </summary>
        [Key]
        public int AnchorGroupID { get; set; }
        public int AnchorID { get; set; }
        public int AnchorFamilyID { get; set; }
        public int AnchorTypeID { get; set; }
        public int BaseMaterialID { get; set; }
        /// <summary>
        /// HefMax and HefMin belong only to this class among the cast-in-place views; their order
        /// here has no effect, since binding goes by name.
        /// </summary>
        public double HefMax { get; set; }
        public double HefMin { get; set; }
        /// <summary>
        /// InsertID is a non-nullable int, so the view must never return NULL in that column.
        /// </summary>
        public int InsertID { get; set; }
        public int MaterialSteelID { get; set; }
        public int MaterialClassID { get; set; }
        public int SpecificationID { get; set; }
        /// <summary>
        /// The string columns may come back null, unlike the int, double, bool and DateTime
        /// columns, which need a value in every row.
        /// </summary>
        public string MaterialGrade { get; set; }
        /// <summary>
        /// Each localized text comes as four parallel columns, one per language, and the caller
        /// picks one. The language order differs between groups here, which does not matter because
        /// binding is by name.
        /// </summary>
        public string SpecificationNameEnglish { get; set; }
        public string SpecificationNameGerman { get; set; }
        public string SpecificationNameFrench { get; set; }
        public string SpecificationNameSpanish { get; set; }
        public string MaterialClassNameEnglish { get; set; }
        public string MaterialClassNameFrench { get; set; }
        public string MaterialClassNameSpanish { get; set; }
        public string MaterialClassNameGerman { get; set; }
        public int MaterialID { get; set; }
        public double MaterialYield { get; set; }
        public double MaterialUltimate { get; set; }
        public bool IsBrittle { get; set; }
        public int InsertGeometryID { get; set; }
        public int InsertFamilyID { get; set; }
        public double NominalDiameter { get; set; }
        public string DisplayNominalDiameter { get; set; }
        public double ThreadsPerInch { get; set; }
        public double EffectiveSteelArea { get; set; }
        public double DistanceF { get; set; }
        public double DistanceFMin { get; set; }
        public double DistanceFMax { get; set; }
        public double DistanceC { get; set; }
        public double DistanceCMin { get; set; }
        public double DistanceCMax { get; set; }
        public double DistanceH { get; set; }
        public double DistanceHMin { get; set; }
        public double DistanceHMax { get; set; }
        public double DistanceAH { get; set; }
        public double DistanceAD { get; set; }
        public double BearingArea { get; set; }
        public int AnchorBrandId { get; set; }
        public string Approval { get; set; }
        /// <summary>
        /// All three approval dates are non-nullable DateTime, so a row with NULL in any of them
        /// cannot be read into this type. An instance built in code instead of read from the view
        /// holds DateTime.MinValue until these are set.
        /// </summary>
        public DateTime IssuedDate { get; set; }
        public DateTime ApprovalEndDate { get; set; }
        public DateTime ApprovalDateRevision { get; set; }
        public int ImageId { get; set; }
        public string OrganizationAbbreviationEnglish { get; set; }
        public string OrganizationAbbreviationFrench { get; set; }
        public string OrganizationAbbreviationSpanish { get; set; }
        public string OrganizationAbbreviationGerman { get; set; }
        public string MaterialTypeEnglish { get; set; }
        public string MaterialTypeFrench { get; set; }
        public string MaterialTypeSpanish { get; set; }
        public string MaterialTypeGerman { get; set; }
        public bool IsStandoffPermitted { get; set; }
        public bool IsClampingRequired { get; set; }
        public bool IsAnchorCrackApproved { get; set; }
        public int NutGeometryID { get; set; }
        public double NutHeight { get; set; }
        public double WidthAcrossCorners { get; set; }
        public double WidthAcrossFlats { get; set; }
        public int WasherGeometryID { get; set; }
        public double WasherOD { get; set; }
        public double WasherThickness { get; set; }
        public int NutFamilyID { get; set; }
        public int WasherFamilyID { get; set; }


    }
}
