/*
 * Maps each row of the database view vw_LoadAdditionalPropertiesForMechanicalAnchorsUnit onto a
 * flat Entity Framework entity, binding properties to view columns by name. The key, AnchorID,
 * AnchorFamilyID, MaterialID and the anchor flags are plain value types, so a NULL in any of them
 * makes loading fail. This view adds Gamma factors, FactorK7, FyaN, M0Rks, critical distances and
 * displacement columns. It gives MaterialGrade one column per language. It maps no approval,
 * image, organization, material type or class name, DeckSize or HoleLocationID columns.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    /// <summary>
    /// Entity Framework queries this view name directly. Because the attribute carries the name, a
    /// renamed view needs only this string changed.
    /// </summary>
    [Table("vw_LoadAdditionalPropertiesForMechanicalAnchorsUnit")]
    public class LoadAdditionalPropertiesForMechanicalAnchorsUnitView
    {
        /// <summary>
        /// AnchorGroupID is a non-nullable key. A NULL key or duplicate values across rows make
        /// tracked queries either fail or merge rows into one object.
        /// </summary>
        [Key()]
        public int AnchorGroupID { get; set; }
        /// <summary>
        /// AnchorID and AnchorFamilyID are plain int, so a NULL in either column throws during
        /// materialization.
        /// </summary>
        public int AnchorID { get; set; }
        public int AnchorFamilyID { get; set; }
        /// <summary>
        /// These flags are plain bool, not bool?. A NULL loads as an error rather than as false, so
        /// the view must supply a value for every row.
        /// </summary>
        public bool IsAnchorActive { get; set; }
        public bool IsPrePositioned { get; set; }
        public bool IsThroughFixtured { get; set; }
        public bool IsFlushMounted { get; set; }
        public bool IsStandoffPermitted { get; set; }
        public bool IsClampingRequired { get; set; }
        public bool IsAnchorCrackApproved { get; set; }
        public double? AnchorDiameter { get; set; }
        public double? InteractionExponet { get; set; }
        /// <summary>
        /// IsInteractionSP sits after InteractionExponet here. Property order does not affect
        /// mapping, which matches names only.
        /// </summary>
        public bool IsInteractionSP { get; set; }
        public double? AnchorDiameterInsert { get; set; }
        public double? AnchorDiameterFixture { get; set; }
        public int? ConnectionStyleID { get; set; }
        public string AnchorDisplaySize { get; set; }
        public int? ACIMechanicalEmbedmentID { get; set; }
        public int? ACIMechanicalID { get; set; }
        public double? EmbedmentNominal { get; set; }
        public double? EmbedmentEffective { get; set; }
        public double? HoleDepth { get; set; }
        public double? AnchorLength { get; set; }
        public double? AnchorLengthEffective { get; set; }
        public int? Category { get; set; }
        public double? Kuncr { get; set; }
        public double? Kcr { get; set; }
        /// <summary>
        /// The Gamma, FactorK7, FyaN and M0Rks columns exist only on this entity among the anchor
        /// view types. Each is double? and loads as null when the view has no value.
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
        public double? FyaN { get; set; }
        public double? M0Rks { get; set; }
        public int? KCP { get; set; }
        public double? FutaN { get; set; }
        public double? Nsa { get; set; }
        public double? nExpUc { get; set; }
        public double? nExpCr { get; set; }
        public double? nExpEq { get; set; }
        public int? InstallationTorque { get; set; }
        /// <summary>
        /// This property binds to a column named ACIMechanicalMaterial, without the ID suffix.
        /// Renaming it to match the SODM entities would break the mapping unless the view column
        /// changes too.
        /// </summary>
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
        /// <summary>
        /// VsaEqC2 and NpEqC2 are separate columns from VsaEq and NpEq. A null in one says nothing
        /// about the other.
        /// </summary>
        public double? VsaEqC2 { get; set; }
        public double? NpEqC2 { get; set; }
        public double? Clearance { get; set; }
        public double? CcrN { get; set; }
        public double? ScrN { get; set; }
        public double? CcrSP { get; set; }
        public double? ScrSP { get; set; }
        /// <summary>
        /// Displacement values are nullable doubles, and arithmetic on a null one yields null:
        /// DispUlsN null plus 1.0 is null.
        /// </summary>
        public double? DispDlsN { get; set; }
        public double? DispDlsV { get; set; }
        public double? DispUlsN { get; set; }
        public double? DispUlsV { get; set; }
        public int? DrillBitID { get; set; }
        public int? SettingAccessoryID { get; set; }
        /// <summary>
        /// MaterialID is a plain int, unlike MaterialSteelID below it. A row without a material
        /// fails to load.
        /// </summary>
        public int MaterialID { get; set; }
        public int? MaterialSteelID { get; set; }
        public bool IsDuctile { get; set; }
        public double? AseN { get; set; }
        public double? AseV { get; set; }
        public double? PsiCN { get; set; }
        public double? PsiCP { get; set; }
        public double? Abrg { get; set; }
        public double? AlphaSeismicV { get; set; }
        public int? MaterialClassID { get; set; }
        public int? SpecificationID { get; set; }
        /// <summary>
        /// Material grade comes per language instead of as a single MaterialGrade column. Callers
        /// pick the language and get null where the view has no translation.
        /// </summary>
        public string MaterialGradeEnglish { get; set; }
        public string MaterialGradeFrench { get; set; }
        public string MaterialGradeSpanish { get; set; }
        public string MaterialGradeGerman { get; set; }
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
        public int? AnchorBrandId { get; set; }
        public string AnchorBrandName { get; set; }
        public int? NutGeometryID { get; set; }
        public double? NutHeight { get; set; }
        public double? WidthAcrossCorners { get; set; }
        public double? WidthAcrossFlats { get; set; }
        public int? WasherGeometryID { get; set; }
        public double? WasherOD { get; set; }
        public double? WasherThickness { get; set; }
        public int? NutFamilyID { get; set; }
        /// <summary>
        /// Nut and washer family IDs end the mapping. Any extra column the view returns is ignored
        /// unless a property with its exact name is added.
        /// </summary>
        public int? WasherFamilyID { get; set; } 
    }
}
