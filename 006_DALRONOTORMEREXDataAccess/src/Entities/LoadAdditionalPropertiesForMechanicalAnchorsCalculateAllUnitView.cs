/*
 * Maps each row of the vw_LoadAdditionalPropertiesForMechanicalAnchorsCalculateAllUnit view onto
 * one object through data annotations: [Table] binds the class to the view by name, and [Key]
 * makes AnchorID the row identity. By convention, columns are matched to properties by name, so
 * renaming either side breaks the mapping for that column. Every value-type property here is
 * non-nullable, so the view must supply a value for each of them on every row or reading that row
 * fails. Localized text appears as four parallel columns per name, and the caller chooses which
 * one to show.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    /// <summary>
    /// This view name is the only link to the database object; the class name plays no part in the
    /// mapping.
    /// </summary>
    [Table("vw_LoadAdditionalPropertiesForMechanicalAnchorsCalculateAllUnit")]

    public class LoadAdditionalPropertiesForMechanicalAnchorsCalculateAllUnitView
    {
        /// <summary>
        /// AnchorGroupID is an ordinary column outside the key, so many rows may share it.
        /// </summary>
        public int AnchorGroupID { get; set; }

        /// <summary>
        /// AnchorID alone identifies a row, so tracked queries expect at most one row per AnchorID;
        /// rows that share it resolve to a single instance.
        /// </summary>
        [Key]
        public int AnchorID { get; set; }

        public int AnchorFamilyID { get; set; }

        /// <summary>
        /// Each name comes as English, French, Spanish and German columns, and nothing here picks
        /// between them. A NULL in any string column loads as null without an error.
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
        /// AnchorTypeEnglishName is a separate column from AnchorTypeNameEnglish; both are mapped,
        /// and neither is derived from the other here.
        /// </summary>
        public string AnchorTypeEnglishName { get; set; }

        /// <summary>
        /// The boolean flags are non-nullable, so a NULL in any of these columns makes the row fail
        /// to load instead of reading as false.
        /// </summary>
        public bool IsAnchorActive { get; set; }

        public bool IsPrePositioned { get; set; }

        public bool IsThroughFixtured { get; set; }

        public bool IsFlushMounted { get; set; }

        public bool IsStandoffPermitted { get; set; }

        public bool IsClampingRequired { get; set; }

        public bool IsAnchorCrackApproved { get; set; }

        public bool IsInteractionSP { get; set; }

        /// <summary>
        /// From here on, numeric columns map to non-nullable double or int. A NULL in the view
        /// fails the read, so the view has to supply a value for each of them.
        /// </summary>
        public double AnchorDiameter { get; set; }

        /// <summary>
        /// The property name must match the view column exactly, so renaming it here alone breaks
        /// the mapping.
        /// </summary>
        public double InteractionExponet { get; set; }

        public double AnchorDiameterInsert { get; set; }

        public double AnchorDiameterFixture { get; set; }

        public int ConnectionStyleID { get; set; }

        public string AnchorDisplaySize { get; set; }

        /// <summary>
        /// Both embedment identifiers are non-nullable here, unlike in the
        /// OnACIMechanicalEmbedmentID views. Every row of this view must therefore carry both.
        /// </summary>
        public int ACIMechanicalEmbedmentID { get; set; }

        public int ACIMechanicalID { get; set; }

        public double EmbedmentNominal { get; set; }

        public double EmbedmentEffective { get; set; }

        public double HoleDepth { get; set; }

        public double AnchorLength { get; set; }

        public double AnchorLengthEffective { get; set; }

        public int Category { get; set; }

        public double Kuncr { get; set; }

        public double Kcr { get; set; }

        /// <summary>
        /// KCP sits among double coefficients but is an int. The view column must come back as an
        /// integer type for the value to be read into it.
        /// </summary>
        public int KCP { get; set; }

        public double FutaN { get; set; }

        public double Nsa { get; set; }

        public double nExpUc { get; set; }

        public double nExpCr { get; set; }

        public double nExpEq { get; set; }

        /// <summary>
        /// InstallationTorque is an int, so the view column must be integer-typed for the row to
        /// load.
        /// </summary>
        public int InstallationTorque { get; set; }

        public double GammaInstMcCr { get; set; }

        public double GammaInstMcUncr { get; set; }

        public double GammaInstMpCr { get; set; }

        public double GammaInstMpUncr { get; set; }

        public double GammaInstMspCr { get; set; }

        public double GammaInstMspUncr { get; set; }

        public double GammaInstVconc { get; set; }

        public double GammaMsN { get; set; }

        public double GammaMsV { get; set; }

        public double FactorK7 { get; set; }

        public double FyaN { get; set; }

        /// <summary>
        /// M0Rks and ACIMechanicalMaterial are ints mapped as plain values; no relationship is
        /// declared for them.
        /// </summary>
        public int M0Rks { get; set; }

        public int ACIMechanicalMaterial { get; set; }

        public double FyaV { get; set; }

        public double FutaV { get; set; }

        public double TestStrength { get; set; }

        /// <summary>
        /// BaseMaterialID and the other ID columns below are plain ints with no navigation
        /// properties. Joining to the rows they refer to is left to the calling code.
        /// </summary>
        public int BaseMaterialID { get; set; }

        public double Hmin { get; set; }

        public double Cmin { get; set; }

        public double SminC { get; set; }

        public double Smin { get; set; }

        public double CminS { get; set; }

        public double Cac { get; set; }

        public double NpUncr { get; set; }

        public double NpCr { get; set; }

        public double NpEq { get; set; }

        public double Vsa { get; set; }

        public double VsaEq { get; set; }

        public double VsaEqC2 { get; set; }

        public double NpEqC2 { get; set; }

        public double ScrN { get; set; }

        public double ScrSP { get; set; }

        public double CcrN { get; set; }

        public double CcrSP { get; set; }

        public double DispDlsN { get; set; }

        public double DispDlsV { get; set; }

        public double DispUlsN { get; set; }

        public double DispUlsV { get; set; }

        public double Clearance { get; set; }

        public int DrillBitID { get; set; }

        public int SettingAccessoryID { get; set; }

        public int MaterialID { get; set; }

        public int MaterialSteelID { get; set; }

        /// <summary>
        /// IsDuctile and IsBrittle are independent columns, and nothing here makes them exclusive
        /// of each other.
        /// </summary>
        public bool IsDuctile { get; set; }

        public double AseN { get; set; }

        public double AseV { get; set; }

        public double PsiCN { get; set; }

        public double PsiCP { get; set; }

        public double Abrg { get; set; }

        public int MaterialClassID { get; set; }

        public int SpecificationID { get; set; }

        /// <summary>
        /// Specification, material grade, organization, material type and material class names
        /// repeat the four-language column pattern.
        /// </summary>
        public string SpecificationNameEnglish { get; set; }

        public string SpecificationNameFrench { get; set; }

        public string SpecificationNameSpanish { get; set; }

        public string SpecificationNameGerman { get; set; }

        public string MaterialGradeEnglish { get; set; }

        public string MaterialGradeFrench { get; set; }

        public string MaterialGradeSpanish { get; set; }

        public string MaterialGradeGerman { get; set; }

        public double MaterialYield { get; set; }

        public double MaterialUltimate { get; set; }

        public double AlphaSeismicV { get; set; }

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

        /// <summary>
        /// AnchorBrandId is non-nullable like the other IDs. The brand name comes in the same four
        /// language columns.
        /// </summary>
        public int AnchorBrandId { get; set; }

        public string AnchorBrandNameEnglish { get; set; }

        public string AnchorBrandNameFrench { get; set; }

        public string AnchorBrandNameSpanish { get; set; }

        public string AnchorBrandNameGerman { get; set; }

        /// <summary>
        /// The three approval dates are non-nullable DateTime, so a row whose date column is NULL
        /// fails to load.
        /// </summary>
        public DateTime ApprovalStartDate { get; set; }

        public DateTime ApprovalEndDate { get; set; }

        public DateTime ApprovalDateRevision { get; set; }

        /// <summary>
        /// The report number, title and Approval text are strings, so they load as null when the
        /// view has no value.
        /// </summary>
        public string ApprovalReportNumber { get; set; }

        public string ApprovalReportTitle { get; set; }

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
        /// The nut and washer geometry columns close the row. As ints and doubles, they too must be
        /// non-null in the view.
        /// </summary>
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
