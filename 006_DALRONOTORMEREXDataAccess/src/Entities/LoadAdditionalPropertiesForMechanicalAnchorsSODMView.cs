/*
 * Maps each row of the database view vw_LoadAdditionalPropertiesForMechanicalAnchorsSODM onto a
 * flat Entity Framework entity whose properties bind to view columns by name. Most members are
 * nullable. AnchorID, IsDuctile, AseN, AseV, PsiCN, PsiCP, Abrg and HoleLocationID are plain value
 * types, so a NULL in any of those columns makes loading the row throw instead of yielding null.
 * Apart from that, its property names match
 * LoadAdditionalPropertiesForMechanicalAnchorsSODMUnitView one for one.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    /// <summary>
    /// The Table attribute fixes the source to this view. The class name has no effect on which
    /// database object is queried.
    /// </summary>
    [Table("vw_LoadAdditionalPropertiesForMechanicalAnchorsSODM")]
    public class LoadAdditionalPropertiesForMechanicalAnchorsSODMView
    {
        /// <summary>
        /// Entity Framework treats AnchorGroupID as the whole identity of a row. Within one tracked
        /// context, two view rows with the same value resolve to a single object.
        /// </summary>
        [Key()]
        public int? AnchorGroupID { get; set; }
        /// <summary>
        /// AnchorID is a plain int. If the view returns NULL here, Entity Framework throws while
        /// materializing the row rather than leaving the property unset.
        /// </summary>
        public int AnchorID { get; set; }
        public int? AnchorFamilyID { get; set; }
        public bool? IsAnchorActive { get; set; }
        public bool? IsPrePositioned { get; set; }
        public bool? IsThroughFixtured { get; set; }
        public bool? IsFlushMounted { get; set; }
        public bool? IsStandoffPermitted { get; set; }
        public bool? IsClampingRequired { get; set; }
        public bool? IsAnchorCrackApproved { get; set; }
        public bool? IsInteractionSP { get; set; }
        public double? AnchorDiameter { get; set; }
        /// <summary>
        /// The property name must equal the view column name exactly, because no Column attribute
        /// maps it to a different name.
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
        public int? KCP { get; set; }
        public double? FutaN { get; set; }
        public double? Nsa { get; set; }
        public double? nExpUc { get; set; }
        public double? nExpCr { get; set; }
        public double? nExpEq { get; set; }
        /// <summary>
        /// InstallationTorque is int?, so the view column must hold a value convertible to int; a
        /// fractional SQL type here would fail to load.
        /// </summary>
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
        /// <summary>
        /// IsDuctile, AseN, AseV, PsiCN, PsiCP and Abrg reject NULL. Changing the view so that any
        /// of them can be NULL requires making the matching property nullable, or every query on
        /// this type can throw.
        /// </summary>
        public bool IsDuctile { get; set; }
        public double AseN { get; set; }
        public double AseV { get; set; }
        public double PsiCN { get; set; }
        public double PsiCP { get; set; }
        public double Abrg { get; set; }
        /// <summary>
        /// AlphaSeismicV returns to double?, so only the block above it is strict about NULL.
        /// </summary>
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
        /// Missing approval dates load as null. Code comparing them against a date must test
        /// HasValue first, or the comparison evaluates to false.
        /// </summary>
        public DateTime? ApprovalStartDate { get; set; }
        public DateTime? ApprovalEndDate { get; set; }
        public DateTime? ApprovalDateRevision { get; set; }
        public int? ImageId { get; set; }
        public string OrganizationAbbreviation { get; set; }
        /// <summary>
        /// Localized texts come as separate columns, one per language, and a missing translation
        /// simply loads as null.
        /// </summary>
        public string MaterialTypeEnglish { get; set; }
        public string MaterialTypeGerman { get; set; }
        public string MaterialTypeFrench { get; set; }
        public string MaterialTypeSpanish { get; set; }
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
        /// HoleLocationID is a plain int. A NULL here throws on load, whereas the SODMUnit entity
        /// declares the same column as int? and accepts it.
        /// </summary>
        public int HoleLocationID { get; set; }

    }
}
