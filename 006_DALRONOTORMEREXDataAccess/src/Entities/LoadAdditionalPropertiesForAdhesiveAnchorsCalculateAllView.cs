/*
 * Holds one row of the vw_LoadAdditionalPropertiesForAdhesiveAnchorsCalculateAll view as a flat
 * read model, with AnchorID marked as the key. No property carries a [Column] attribute, so each
 * property reads the view column whose name matches its own. A single object carries per-anchor
 * values, numbered groups 1 to 4 of Tau and A_Temp values, steel material data, insert, nut and
 * washer geometry, approval details and text in four language variants. The class has no
 * behaviour. Non-nullable value properties need a non-NULL column in every row, while nullable
 * ones and strings accept NULL.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    /// <summary>
    /// The attribute ties the class to this view name instead of a name derived from the class.
    /// Changing the string changes which database object is read.
    /// </summary>
    [Table("vw_LoadAdditionalPropertiesForAdhesiveAnchorsCalculateAll")]
    public class LoadAdditionalPropertiesForAdhesiveAnchorsCalculateAllView
    {
        /// <summary>
        /// ACIChemicalID is an ordinary column here, not the key, so nothing in this class requires
        /// it to be unique across rows.
        /// </summary>
        public int ACIChemicalID { get; set; }

        /// <summary>
        /// AnchorID is the entity key. Under key-based identity tracking, two view rows with the
        /// same AnchorID resolve to one entity, so each anchor needs a single row to come back as
        /// its own object.
        /// </summary>
        [Key]
        public int AnchorID { get; set; }

        public int AnchorFamilyID { get; set; }
        public int AnchorGroupId { get; set; }
        public int MaterialID { get; set; }
        public string AnchorDisplaySize { get; set; }
        public int AnchorBrandID { get; set; }
        public int DrillBitID { get; set; }
        public int BaseMaterialID { get; set; }
        /// <summary>
        /// The metric and non-metric Kc values are separate required columns. Nothing in this class
        /// converts between them, so a caller picks the pair for its unit system.
        /// </summary>
        public double KcUncrackedMetric { get; set; }
        public double KcCrackedMetric { get; set; }
        public double KcUncracked { get; set; }
        public double KcCracked { get; set; }
        public double SpacingMin { get; set; }
        public double EdgeMin { get; set; }
        public double EdgeMinReduced { get; set; }
        public double AlphaSeismic { get; set; }
        public double nExpUncr { get; set; }
        public double nExpCr { get; set; }
        public double nExpEq { get; set; }
        public int TempRange1ID { get; set; }
        /// <summary>
        /// ShortTermLF1 and ShortTermLF2 are required whole-number ints, as are TempRange1ID and
        /// TempRange2ID. The third group below is nullable, so only groups 1 and 2 must always be
        /// present.
        /// </summary>
        public int ShortTermLF1 { get; set; }
        public int TempRange2ID { get; set; }
        public int ShortTermLF2 { get; set; }
        /// <summary>
        /// The number comes after "ID" in this name, unlike TempRange1ID. Because the column name
        /// is taken from the property name, the view must use this exact spelling.
        /// </summary>
        public int? TempRangeID3 { get; set; }
        public int? ShortTermLF3 { get; set; }
        public int? TempRangeID4 { get; set; }
        public int? FactorK7 { get; set; }
        public double? DLSNT1 { get; set; }
        public double? ULSNT1 { get; set; }
        public double? DLSV { get; set; }
        public double? ULSV { get; set; }
        public int ACIChemicalBondID { get; set; }
        public int HoleConditionID { get; set; }

        /// <summary>
        /// Phi, HefMin and HefMax are non-nullable; a null column value cannot be materialized into them.
        /// </summary>
        public double Phi { get; set; }
        public double HefMin { get; set; }
        public double HefMax { get; set; }
        public int Category { get; set; }
        /// <summary>
        /// This block of Tau values is nullable int, so a row may leave any of them NULL. Using one
        /// in arithmetic without checking HasValue gives null, not an exception.
        /// </summary>
        public int? TauUnCrackedT1 { get; set; }
        public int? TauCrackedT1 { get; set; }
        public int? TauUnCrackedT2 { get; set; }
        public int? TauCrackedT2 { get; set; }
        public int? TauUnCrackedT3 { get; set; }
        public int? TauCrackedT3 { get; set; }
        /// <summary>
        /// TauUncrackedT4 uses a lowercase "c", unlike the T1 to T3 names. The view column must
        /// match this spelling, and whether letter case matters depends on the database collation.
        /// </summary>
        public int? TauUncrackedT4 { get; set; }
        public int? TauCrackedT4 { get; set; }
        public int? TauSeisT1C1 { get; set; }
        public int? TauSeisT1C2 { get; set; }
        public int? TauSeisT2C1 { get; set; }
        public int? TauSeisT2C2 { get; set; }
        public int? TauSeisT3C1 { get; set; }
        public int? TauSeisT3C2 { get; set; }
        public int? TauSeisT4C1 { get; set; }
        public int? TauSeisT4C2 { get; set; }

        /// <summary>
        /// These sixteen _100yr values are non-nullable int, unlike the block above. A NULL in any
        /// of these columns cannot be materialized into the row.
        /// </summary>
        public int TauUnCrackedT1_100yr { get; set; }
        public int TauCrackedT1_100yr { get; set; }
        public int TauUnCrackedT2_100yr { get; set; }
        public int TauCrackedT2_100yr { get; set; }
        public int TauUnCrackedT3_100yr { get; set; }
        public int TauCrackedT3_100yr { get; set; }
        public int TauUncrackedT4_100yr { get; set; }
        public int TauCrackedT4_100yr { get; set; }
        public int TauSeisT1C1_100yr { get; set; }
        public int TauSeisT1C2_100yr { get; set; }
        public int TauSeisT2C1_100yr { get; set; }
        public int TauSeisT2C2_100yr { get; set; }
        public int TauSeisT3C1_100yr { get; set; }
        public int TauSeisT3C2_100yr { get; set; }
        public int TauSeisT4C1_100yr { get; set; }
        public int TauSeisT4C2_100yr { get; set; }

        /// <summary>
        /// These are optional doubles. Arithmetic on a null double? yields null, so callers must
        /// check for null before using the result.
        /// </summary>
        public double? GammaInstNcr { get; set; }
        public double? GammaInstNuncr { get; set; }
        public double? GammaInstVconc { get; set; }
        public double? CcrSP { get; set; }

        /// <summary>
        /// All eight A_Temp values, a long and a short value for each of groups 1 to 4, are
        /// required. This holds even though TempRangeID3 and TempRangeID4 may be NULL.
        /// </summary>
        public int A_TempLong1 { get; set; }
        public int A_TempShort1 { get; set; }
        public int A_TempLong2 { get; set; }
        public int A_TempShort2 { get; set; }
        public int A_TempLong3 { get; set; }
        public int A_TempShort3 { get; set; }
        public int A_TempLong4 { get; set; }
        public int A_TempShort4 { get; set; }

        /// <summary>
        /// MaterialSteelID is required, but the class, specification, strengths and IsBrittle are
        /// nullable, so a row can name a steel material without any of them.
        /// </summary>
        public int MaterialSteelID { get; set; }
        public int? MaterialClassID { get; set; }
        public int? SpecificationID { get; set; }
        public double? MaterialYield { get; set; }
        public double? MaterialUltimate { get; set; }
        /// <summary>
        /// IsBrittle is a three-state bool?. A test such as "== true" treats null the same as
        /// false.
        /// </summary>
        public bool? IsBrittle { get; set; }

        /// <summary>
        /// Insert geometry is entirely nullable, so rows without insert data still load. InsertID
        /// further down is a required int.
        /// </summary>
        public int? InsertGeometryID { get; set; }
        public int? InsertFamilyID { get; set; }
        public double? NominalDiameter { get; set; }
        public string DisplayNominalDiameter { get; set; }
        public double? ThreadsPerInch { get; set; }
        public double? EffectiveSteelArea { get; set; }
        public double? DistanceF { get; set; }
        public double? DistanceFMin { get; set; }
        public double? DistanceFMax { get; set; }
        public double? DistanceC { get; set; }
        public double? DistanceCMin { get; set; }
        public double? DistanceCMax { get; set; }
        public double? DistanceH { get; set; }
        public double? DistanceHMin { get; set; }
        public double? DistanceHMax { get; set; }
        public double? DistanceAH { get; set; }
        public double? DistanceAD { get; set; }
        public double? BearingArea { get; set; }

        public double DrillBitNominalDiameter { get; set; }
        public int DrillingMethodID { get; set; }
        public string ApprovalReportNumber { get; set; }
        public string ApprovalReportTitle { get; set; }
        /// <summary>
        /// The approval start and end dates are required DateTime values. Only the revision date
        /// may be NULL.
        /// </summary>
        public DateTime ApprovalStartDate { get; set; }
        public DateTime ApprovalEndDate { get; set; }
        public DateTime? ApprovalDateRevision { get; set; }
        public int ImageId { get; set; }
        public int ImageforTS { get; set; }
        public bool IsStandoffPermitted { get; set; }
        public bool IsClampingRequired { get; set; }
        public bool IsAnchorCrackApproved { get; set; }

        /// <summary>
        /// Text comes as four parallel columns per item, one per language suffix. Strings are
        /// reference types, so a NULL column loads as null instead of failing.
        /// </summary>
        public string SpecificationNameEnglish { get; set; }
        public string SpecificationNameFrench { get; set; }
        public string SpecificationNameSpanish { get; set; }
        public string SpecificationNameGerman { get; set; }
        public string MaterialGradeEnglish { get; set; }
        public string MaterialGradeFrench { get; set; }
        public string MaterialGradeSpanish { get; set; }
        public string MaterialGradeGerman { get; set; }
        /// <summary>
        /// These alpha values are nullable, unlike the required AlphaSeismic above.
        /// </summary>
        public double? AlphaSeismicV { get; set; }
        public double? AlphaSeismicVC2 { get; set; }
        public int InsertID { get; set; }
        public int OrganizationID { get; set; }
        public string Approval { get; set; }
        public string OrganizationAbbreviationEnglish { get; set; }
        public string OrganizationAbbreviationFrench { get; set; }
        public string OrganizationAbbreviationSpanish { get; set; }
        public string OrganizationAbbreviationGerman { get; set; }
        public string MaterialTypeEnglish { get; set; }
        public string MaterialTypeFrench { get; set; }
        public string MaterialTypeSpanish { get; set; }
        public string MaterialTypeGerman { get; set; }
        public string MaterialClassNameEnglish { get; set; }
        public string MaterialClassNameFrench { get; set; }
        public string MaterialClassNameSpanish { get; set; }
        public string MaterialClassNameGerman { get; set; }
        /// <summary>
        /// Nut and washer geometry and family IDs are all nullable, so rows without a nut or washer
        /// still load.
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
    }
}
