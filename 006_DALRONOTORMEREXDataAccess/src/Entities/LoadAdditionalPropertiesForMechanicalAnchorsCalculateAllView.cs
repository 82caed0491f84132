/*
 * Holds one row of the vw_LoadAdditionalPropertiesForMechanicalAnchorsCalculateAll view, keyed by
 * AnchorID, with each property read from the column of the same name. A single object gathers
 * family, group, type and brand names in four languages, boolean anchor flags, embedment and
 * strength values, optional factors, base-material spacing and edge values, insert, nut and washer
 * geometry, and approval details. Required value types (int, double, bool, DateTime) must be
 * non-NULL in every row, while nullable ones and strings may be NULL. It has no Tau or A_Temp
 * columns.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_LoadAdditionalPropertiesForMechanicalAnchorsCalculateAll")]
    public class LoadAdditionalPropertiesForMechanicalAnchorsCalculateAllView
    {
        public int AnchorGroupID { get; set; }

        /// <summary>
        /// AnchorID is the key. Under key-based identity, rows that repeat an AnchorID resolve to
        /// one entity, so the view needs one row per anchor for each to load as a separate object.
        /// </summary>
        [Key]
        public int AnchorID { get; set; }

        public int AnchorFamilyID { get; set; }
        /// <summary>
        /// Names come in four language variants per item. A NULL text column loads as a null
        /// string.
        /// </summary>
        public string AnchorFamilyNameEnglish { get; set; }
        public string AnchorFamilyNameFrench { get; set; }
        public string AnchorFamilyNameSpanish { get; set; }
        public string AnchorFamilyNameGerman { get; set; }
        public string AnchorGroupNameEnglish { get; set; }
        public string AnchorGroupNameFrench { get; set; }
        public string AnchorGroupNameSpanish { get; set; }
        public string AnchorGroupNameGerman { get; set; }
        public int AnchorTypeID { get; set; }
        public string AnchorTypeNameEnglish { get; set; }
        public string AnchorTypeNameFrench { get; set; }
        public string AnchorTypeNameSpanish { get; set; }
        public string AnchorTypeNameGerman { get; set; }
        /// <summary>
        /// AnchorTypeEnglishName is a separate column from AnchorTypeNameEnglish. Each is read by
        /// its own name, independently of the other.
        /// </summary>
        public string AnchorTypeEnglishName { get; set; }
        /// <summary>
        /// These eight flags are non-nullable bool, so every row must supply each of them.
        /// </summary>
        public bool IsAnchorActive { get; set; }
        public bool IsPrePositioned { get; set; }
        public bool IsThroughFixtured { get; set; }
        public bool IsFlushMounted { get; set; }
        public bool IsStandoffPermitted { get; set; }
        public bool IsClampingRequired { get; set; }
        public bool IsAnchorCrackApproved { get; set; }
        public bool IsInteractionSP { get; set; }
        public double? AnchorDiameter { get; set; }
        public double? InteractionExponet { get; set; }
        public double? AnchorDiameterInsert { get; set; }
        public double? AnchorDiameterFixture { get; set; }
        public int? ConnectionStyleID { get; set; }
        public string AnchorDisplaySize { get; set; }

        /// <summary>
        /// Everything from ACIMechanicalEmbedmentID through InstallationTorque is a required value
        /// type, so a row must carry the full set.
        /// </summary>
        public int ACIMechanicalEmbedmentID { get; set; }
        public int ACIMechanicalID { get; set; }
        public double EmbedmentNominal { get; set; }
        public double EmbedmentEffective { get; set; }
        public double HoleDepth { get; set; }
        public double AnchorLength { get; set; }
        public double AnchorLengthEffective { get; set; }
        public int Category { get; set; }
        /// <summary>
        /// Kuncr and Kcr and their Metric counterparts are separate required columns. Nothing in
        /// this class converts between them.
        /// </summary>
        public double Kuncr { get; set; }
        public double Kcr { get; set; }
        public double KuncrMetric { get; set; }
        public double KcrMetric { get; set; }
        public int KCP { get; set; }
        public double FutaN { get; set; }
        public double Nsa { get; set; }
        public double nExpUc { get; set; }
        public double nExpCr { get; set; }
        public double nExpEq { get; set; }
        public int InstallationTorque { get; set; }

        /// <summary>
        /// The gamma factors, FactorK7 and M0Rks are nullable, so a row may omit them. FactorK7 is
        /// double? here but int? in the adhesive view. FyaN, FyaV, FutaV and TestStrength, listed
        /// among them, are required.
        /// </summary>
        public double? GammaInstMcCr { get; set; }
        public double? GammaInstMcUncr { get; set; }
        public double? GammaInstMpCr { get; set; }
        public double? GammaInstMpUncr { get; set; }
        public double? GammaInstMspCr { get; set; }
        public double? GammaInstMspUncr { get; set; }
        public double? GammaInstVconc { get; set; }
        public double? GammaMsN { get; set; }
        public double? GammaMsV { get; set; }
        public double? FactorK7 { get; set; }
        public double FyaN { get; set; }
        public double? M0Rks { get; set; }
        public int ACIMechanicalMaterial { get; set; }
        public double FyaV { get; set; }
        public double FutaV { get; set; }
        public double TestStrength { get; set; }
        /// <summary>
        /// Base-material values mix required doubles (Hmin, Cmin, SminC) and optional ones (Smin,
        /// CminS, Cac). Code reading the optional ones must allow for null.
        /// </summary>
        public int BaseMaterialID { get; set; }
        public double Hmin { get; set; }
        public double Cmin { get; set; }
        public double SminC { get; set; }
        public double? Smin { get; set; }
        public double? CminS { get; set; }
        public double? Cac { get; set; }
        /// <summary>
        /// These Np, Vsa, ScrN, CcrN and displacement values are all nullable. Arithmetic that uses
        /// them gives null if any operand is null.
        /// </summary>
        public double? NpUncr { get; set; }
        public double? NpCr { get; set; }
        public double? NpEq { get; set; }
        public double? Vsa { get; set; }
        public double? VsaEq { get; set; }
        public double? VsaEqC2 { get; set; }
        public double? NpEqC2 { get; set; }
        public double? ScrN { get; set; }
        public double? ScrSP { get; set; }
        public double? CcrN { get; set; }
        public double? CcrSP { get; set; }
        public double? DispDlsN { get; set; }
        public double? DispDlsV { get; set; }
        public double? DispUlsN { get; set; }
        public double? DispUlsV { get; set; }
        public double? Clearance { get; set; }
        /// <summary>
        /// DrillBitID is nullable here, whereas the adhesive view requires it.
        /// </summary>
        public int? DrillBitID { get; set; }
        public int? SettingAccessoryID { get; set; }
        public int? MaterialID { get; set; }
        public int? MaterialSteelID { get; set; }
        /// <summary>
        /// IsDuctile is a required bool, while IsBrittle below is bool?. The two are separate
        /// columns, and only IsBrittle can be unknown.
        /// </summary>
        public bool IsDuctile { get; set; }
        /// <summary>
        /// AseN, AseV, PsiCN, PsiCP and Abrg are required doubles.
        /// </summary>
        public double AseN { get; set; }
        public double AseV { get; set; }
        public double PsiCN { get; set; }
        public double PsiCP { get; set; }
        public double Abrg { get; set; }
        public int? MaterialClassID { get; set; }
        public int? SpecificationID { get; set; }
        public string SpecificationNameEnglish { get; set; }
        public string SpecificationNameFrench { get; set; }
        public string SpecificationNameSpanish { get; set; }
        public string SpecificationNameGerman { get; set; }
        public string MaterialGradeEnglish { get; set; }
        public string MaterialGradeFrench { get; set; }
        public string MaterialGradeSpanish { get; set; }
        public string MaterialGradeGerman { get; set; }
        public double? AlphaSeismicV { get; set; }
        public double? MaterialYield { get; set; }
        public double? MaterialUltimate { get; set; }
        public bool? IsBrittle { get; set; }

        /// <summary>
        /// Insert geometry is entirely nullable, so anchors without insert data still load.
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

        /// <summary>
        /// The brand ID is nullable, so the four brand name strings may also be null for an anchor
        /// that has no brand.
        /// </summary>
        public int? AnchorBrandId { get; set; }
        public string AnchorBrandNameEnglish { get; set; }
        public string AnchorBrandNameFrench { get; set; }
        public string AnchorBrandNameSpanish { get; set; }
        public string AnchorBrandNameGerman { get; set; }
        
        /// <summary>
        /// The start and end dates are required DateTime values. Only the revision date accepts
        /// NULL.
        /// </summary>
        public DateTime ApprovalStartDate { get; set; }
        public DateTime ApprovalEndDate { get; set; }
        public DateTime? ApprovalDateRevision { get; set; }
        public string ApprovalReportNumber { get; set; }
        public string ApprovalReportTitle { get; set; }
        /// <summary>
        /// OrganizationID and ImageId are required ints, while the organization abbreviations are
        /// strings that may be null.
        /// </summary>
        public int OrganizationID { get; set; }
        public string Approval { get; set; }
        public int ImageId { get; set; }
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
        /// Nut and washer geometry and family IDs are all nullable, so rows without them still
        /// load.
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
