/*
 * Maps rows of the vw_LoadAdditionalPropertiesForMechanicalAnchorsOnACIMechanicalEmbedmentID view
 * by column name, keyed on AnchorID. Its columns match the Unit variant one for one, but the
 * nullability differs. InteractionExponet, ACIMechanicalEmbedmentID, HoleDepth and
 * AnchorLengthEffective are non-nullable here, so rows where the view has NULL in any of those
 * columns fail to load. The remaining measurements and reference IDs stay nullable and need a
 * HasValue check before use.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    /// <summary>
    /// The class binds to this view by name, and columns bind to properties by name.
    /// </summary>
    [Table("vw_LoadAdditionalPropertiesForMechanicalAnchorsOnACIMechanicalEmbedmentID")]

    public class LoadAdditionalPropertiesForMechanicalAnchorsOnACIMechanicalEmbedmentIDView
    {
        public int AnchorGroupID { get; set; }

        /// <summary>
        /// AnchorID is the sole key, so tracked queries resolve rows that share an AnchorID to one
        /// instance.
        /// </summary>
        [Key]
        public int AnchorID { get; set; }

        public int AnchorFamilyID { get; set; }

        /// <summary>
        /// The eight flags are non-nullable bool, so a NULL in the view fails the read.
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
        /// AnchorDiameter is double? and loads as null when the view has no value.
        /// </summary>
        public double? AnchorDiameter { get; set; }

        /// <summary>
        /// InteractionExponet is non-nullable here, though it is double? in the Unit view. The view
        /// must therefore supply a value on every row.
        /// </summary>
        public double InteractionExponet { get; set; }

        public double? AnchorDiameterInsert { get; set; }

        public double? AnchorDiameterFixture { get; set; }

        public int? ConnectionStyleID { get; set; }

        public string AnchorDisplaySize { get; set; }

        /// <summary>
        /// ACIMechanicalEmbedmentID is non-nullable here, so every row of this view needs an
        /// embedment ID, unlike in the Unit view.
        /// </summary>
        public int ACIMechanicalEmbedmentID { get; set; }

        public int? ACIMechanicalID { get; set; }

        public double? EmbedmentNominal { get; set; }

        public double? EmbedmentEffective { get; set; }

        /// <summary>
        /// HoleDepth is non-nullable, so it reads as a plain double and a NULL fails the row.
        /// </summary>
        public double HoleDepth { get; set; }

        public double? AnchorLength { get; set; }

        /// <summary>
        /// AnchorLengthEffective is non-nullable while AnchorLength above it is nullable, so the
        /// view must fill this column even when AnchorLength is null.
        /// </summary>
        public double AnchorLengthEffective { get; set; }

        public int? Category { get; set; }

        public double? Kuncr { get; set; }

        public double? Kcr { get; set; }

        public int? KCP { get; set; }

        public double? FutaN { get; set; }

        public double? Nsa { get; set; }

        public double? nExpUc { get; set; }

        public double? nExpCr { get; set; }

        public double? nExpEq { get; set; }

        public int? InstallationTorque { get; set; }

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

        public double? FyaN { get; set; }

        public int? M0Rks { get; set; }

        public int? ACIMechanicalMaterial { get; set; }

        public double? FyaV { get; set; }

        public double? FutaV { get; set; }

        public double? TestStrength { get; set; }

        public int? BaseMaterialID { get; set; }

        public double? Hmin { get; set; }

        public double? Cmin { get; set; }

        public double? SminC { get; set; }

        public double? Smin { get; set; }

        public double? CminS { get; set; }

        public double? Cac { get; set; }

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

        public int? DrillBitID { get; set; }

        public int? SettingAccessoryID { get; set; }

        public int? MaterialID { get; set; }

        public int? MaterialSteelID { get; set; }

        /// <summary>
        /// IsDuctile and IsBrittle are bool?, where null means the view gave no value, not false.
        /// </summary>
        public bool? IsDuctile { get; set; }

        public double? AseN { get; set; }

        public double? AseV { get; set; }

        public double? PsiCN { get; set; }

        public double? PsiCP { get; set; }

        public double? Abrg { get; set; }

        public int? MaterialClassID { get; set; }

        public int? SpecificationID { get; set; }

        /// <summary>
        /// MaterialGrade is one string column rather than per-language grade columns.
        /// </summary>
        public string MaterialGrade { get; set; }

        public double? MaterialYield { get; set; }

        public double? MaterialUltimate { get; set; }

        public bool? IsBrittle { get; set; }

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
        /// AnchorBrandId is non-nullable, so every row must name a brand ID, while AnchorBrandName
        /// may load as null.
        /// </summary>
        public int AnchorBrandId { get; set; }

        public string AnchorBrandName { get; set; }
    }
}
