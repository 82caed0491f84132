/*
 * Maps each row of the database view vw_LoadAdditionalPropertiesForMechanicalAnchorsSODMUnit onto
 * a flat Entity Framework entity, binding each property to the view column of the same name. The
 * class has no logic: a query against its set reads the view and fills one instance per row. Every
 * property is a nullable value type or a string, so a NULL in any column loads as null instead of
 * failing. It declares the same property names as
 * LoadAdditionalPropertiesForMechanicalAnchorsSODMView; the two differ only where that type makes
 * a member non-nullable.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    /// <summary>
    /// Entity Framework reads from this view name instead of deriving a table name from the class
    /// name. Renaming the class leaves the source unchanged, but renaming or dropping the view
    /// breaks every query on this type.
    /// </summary>
    [Table("vw_LoadAdditionalPropertiesForMechanicalAnchorsSODMUnit")]
    public class LoadAdditionalPropertiesForMechanicalAnchorsSODMUnitView
    {
        /// <summary>
        /// AnchorGroupID is the only key member, so Entity Framework identifies a loaded row by
        /// this value alone. In a tracked query, rows that share an AnchorGroupID come back as one
        /// instance.
        /// </summary>
        [Key()]
        public int? AnchorGroupID { get; set; }
        /// <summary>
        /// AnchorID is nullable here, so a row with no anchor value still loads. Readers must check
        /// HasValue before using it.
        /// </summary>
        public int? AnchorID { get; set; }
        public int? AnchorFamilyID { get; set; }
        public bool? IsAnchorActive { get; set; }
        public bool? IsPrePositioned { get; set; }
        public bool? IsThroughFixtured { get; set; }
        public bool? IsFlushMounted { get; set; }
        public bool? IsStandoffPermitted { get; set; }
        public bool? IsClampingRequired { get; set; }
        public bool? IsAnchorCrackApproved { get; set; }        
        public bool? IsInteractionSP { get; set; }
        /// <summary>
        /// Measurements and strengths are double?, so a NULL column arrives as null, not 0. C#
        /// lifts arithmetic on them to null: with AnchorDiameter null, AnchorDiameter * 2 is null
        /// rather than 0.
        /// </summary>
        public double? AnchorDiameter { get; set; }
        /// <summary>
        /// No Column attribute remaps any property, so each name, this one included, must match its
        /// view column exactly or the mapping fails.
        /// </summary>
        public double? InteractionExponet { get; set; }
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
        /// KCP is an int? while its neighbours are double?, so the view column must yield an
        /// integer type that converts to int.
        /// </summary>
        public int? KCP { get; set; }
        public double? FutaN { get; set; }
        public double? Nsa { get; set; }
        public double? nExpUc { get; set; }
        public double? nExpCr { get; set; }
        public double? nExpEq { get; set; }
        public int? InstallationTorque { get; set; }
        public int? ACIMechanicalMaterialID { get; set; }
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
        public double? Clearance { get; set; }
        public double? DeckSize { get; set; }
        public int? DrillBitID { get; set; }
        public int? SettingAccessoryID { get; set; }
        public int? MaterialID { get; set; }
        public int? MaterialSteelID { get; set; }
        public bool? IsDuctile { get; set; }
        public double? AseN { get; set; }
        public double? AseV { get; set; }
        public double? PsiCN { get; set; }
        public double? PsiCP { get; set; }
        public double? Abrg { get; set; }
        public double? AlphaSeismicV { get; set; }
        public int? MaterialClassID { get; set; }
        public int? SpecificationID { get; set; }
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
        public int? AnchorBrandId { get; set; }
        public string AnchorBrandName { get; set; }
        public string Approval { get; set; }
        /// <summary>
        /// A NULL approval date loads as null, not DateTime.MinValue, so date comparisons must
        /// handle the missing case first.
        /// </summary>
        public DateTime? ApprovalStartDate { get; set; }
        public DateTime? ApprovalEndDate { get; set; }
        public DateTime? ApprovalDateRevision { get; set; }
        public int? ImageId { get; set; }
        public string OrganizationAbbreviation { get; set; }
        /// <summary>
        /// The view supplies one column per language. The entity does not choose among them, so
        /// callers pick the property for the language they need.
        /// </summary>
        public string MaterialTypeEnglish { get; set; }
        public string MaterialTypeGerman { get; set; }
        public string MaterialTypeFrench { get; set; }
        public string MaterialTypeSpanish { get; set; }
        /// <summary>
        /// The class-name columns list French before Spanish and German, unlike the type columns
        /// above. Order is irrelevant because binding is by name.
        /// </summary>
        public string MaterialClassNameEnglish { get; set; }
        public string MaterialClassNameFrench { get; set; }
        public string MaterialClassNameSpanish { get; set; }
        public string MaterialClassNameGerman { get; set; }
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
        /// HoleLocationID stays nullable here, while the SODM entity declares it as a plain int
        /// that rejects NULL.
        /// </summary>
        public int? HoleLocationID { get; set; }
        
    }
}
