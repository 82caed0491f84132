/*
 * Maps one row of vw_LoadAdditionalPropertiesForCastInPlaceAnchorsUnitView to a logic-free
 * property bag that a mapper fills column by column using property names. Compared with the SODM
 * entities, it drops HoleLocationID, DeckSize, CminF, the approval dates, image and organization
 * fields and the localized material names. It also makes AnchorDiameter, InteractionExponet and
 * MaterialID Nullable. Non-nullable value types still require a non-NULL column in each row.
 */
namespace DALRONO.TORMEREX.DataAccess.Entities
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    /// <summary>
    /// The mapper resolves the view from this name alone, so it has to match the database object
    /// exactly.
    /// </summary>
    [Table("vw_LoadAdditionalPropertiesForCastInPlaceAnchorsUnitView")]
    public class LoadAdditionalPropertiesForCastInPlaceAnchorsUnitView
    {
        /// <summary>
        /// AnchorGroupID identifies each loaded row, so duplicates of it within the view's result
        /// would be treated as the same entity.
        /// </summary>
        [Key]
        public int AnchorGroupID { get; set; }
        /// <summary>
        /// These ids and the boolean flags below are non-nullable, so each row must supply a value
        /// for every one of them.
        /// </summary>
        public int AnchorID { get; set; }
        public int AnchorFamilyID { get; set; }
        public bool IsAnchorActive { get; set; }
        public bool IsPrePositioned { get; set; }
        public bool IsThroughFixtured { get; set; }
        public bool IsFlushMounted { get; set; }
        public bool IsStandoffPermitted { get; set; }
        public bool IsClampingRequired { get; set; }
        public bool IsAnchorCrackApproved { get; set; }
        public bool IsInteractionSP { get; set; }
        /// <summary>
        /// AnchorDiameter and InteractionExponet are Nullable here but plain doubles in the SODM
        /// entities. A row missing either value loads here and fails there.
        /// </summary>
        public Nullable<double> AnchorDiameter { get; set; }
        public Nullable<double> InteractionExponet { get; set; }
        public Nullable<double> AnchorDiameterInsert { get; set; }
        public Nullable<double> AnchorDiameterFixture { get; set; }
        public Nullable<int> ConnectionStyleID { get; set; }
        public string AnchorDisplaySize { get; set; }
        /// <summary>
        /// No HoleLocationID or DeckSize follows this property in this class, unlike the SODM
        /// entities, so code copied from them must not expect those members.
        /// </summary>
        public Nullable<int> ACIMechanicalEmbedmentID { get; set; }
        public Nullable<int> ACIMechanicalID { get; set; }
        public Nullable<double> EmbedmentNominal { get; set; }
        public Nullable<double> EmbedmentEffective { get; set; }
        public Nullable<double> HoleDepth { get; set; }
        public Nullable<double> AnchorLength { get; set; }
        public Nullable<double> AnchorLengthEffective { get; set; }
        public Nullable<int> Category { get; set; }
        /// <summary>
        /// The k-factors are Nullable, and this class has no KuncrMetric or KcrMetric, which appear
        /// only in the View entity.
        /// </summary>
        public Nullable<double> Kuncr { get; set; }
        public Nullable<double> Kcr { get; set; }
        public Nullable<int> KCP { get; set; }
        public Nullable<double> FutaN { get; set; }
        public Nullable<double> Nsa { get; set; }
        public Nullable<double> nExpUc { get; set; }
        public Nullable<double> nExpCr { get; set; }
        public Nullable<double> nExpEq { get; set; }
        public Nullable<int> InstallationTorque { get; set; }
        /// <summary>
        /// Binding is by name, so this property reads a column called ACIMechanicalMaterial, not
        /// the ACIMechanicalMaterialID used by the SODM views.
        /// </summary>
        public Nullable<int> ACIMechanicalMaterial { get; set; }
        public Nullable<double> FyaV { get; set; }
        public Nullable<double> FutaV { get; set; }
        public Nullable<double> TestStrength { get; set; }
        public Nullable<int> BaseMaterialID { get; set; }
        public Nullable<double> Hmin { get; set; }
        public Nullable<double> Cmin { get; set; }
        public Nullable<double> SminC { get; set; }
        public Nullable<double> Smin { get; set; }
        public Nullable<double> CminS { get; set; }
        public Nullable<double> Cac { get; set; }
        public Nullable<double> NpUncr { get; set; }
        public Nullable<double> NpCr { get; set; }
        public Nullable<double> NpEq { get; set; }
        public Nullable<double> Vsa { get; set; }
        public Nullable<double> VsaEq { get; set; }
        /// <summary>
        /// Clearance is the last clearance-related column here, because this class declares no
        /// CminF.
        /// </summary>
        public Nullable<double> Clearance { get; set; }
        public Nullable<int> DrillBitID { get; set; }
        public Nullable<int> SettingAccessoryID { get; set; }
        /// <summary>
        /// MaterialID is Nullable in this class, so a row without a material id still loads, with
        /// MaterialID null.
        /// </summary>
        public Nullable<int> MaterialID { get; set; }
        public Nullable<int> MaterialSteelID { get; set; }
        /// <summary>
        /// IsDuctile is a plain bool, so the view must supply a non-NULL value for it, while
        /// IsBrittle below stays Nullable.
        /// </summary>
        public bool IsDuctile { get; set; }
        public Nullable<double> AseN { get; set; }
        public Nullable<double> AseV { get; set; }
        public Nullable<double> PsiCN { get; set; }
        public Nullable<double> PsiCP { get; set; }
        public Nullable<double> Abrg { get; set; }
        public Nullable<double> AlphaSeismicV { get; set; }
        public Nullable<int> MaterialClassID { get; set; }
        public Nullable<int> SpecificationID { get; set; }
        public string MaterialGrade { get; set; }
        public Nullable<double> MaterialYield { get; set; }
        public Nullable<double> MaterialUltimate { get; set; }
        public Nullable<bool> IsBrittle { get; set; }
        public Nullable<int> InsertGeometryID { get; set; }
        public Nullable<int> InsertFamilyID { get; set; }
        public Nullable<double> NominalDiameter { get; set; }
        public string DisplayNominalDiameter { get; set; }
        public Nullable<double> ThreadsPerInch { get; set; }
        public Nullable<double> EffectiveSteelArea { get; set; }
        public Nullable<double> DistanceF { get; set; }
        public Nullable<double> DistanceFMin { get; set; }
        public Nullable<double> DistanceFMax { get; set; }
        public Nullable<double> DistanceC { get; set; }
        public Nullable<double> DistanceCMin { get; set; }
        public Nullable<double> DistanceCMax { get; set; }
        public Nullable<double> DistanceH { get; set; }
        public Nullable<double> DistanceHMin { get; set; }
        public Nullable<double> DistanceHMax { get; set; }
        public Nullable<double> DistanceAH { get; set; }
        public Nullable<double> DistanceAD { get; set; }
        public Nullable<double> BearingArea { get; set; }
        /// <summary>
        /// AnchorBrandId is a required int here, whereas the View entity declares it Nullable.
        /// </summary>
        public int AnchorBrandId { get; set; }
        public string AnchorBrandName { get; set; }
        /// <summary>
        /// Nut and washer columns are all Nullable. The class ends here, with no approval or
        /// localized-name columns after them.
        /// </summary>
        public Nullable<int> NutGeometryID { get; set; }
        public Nullable<double> NutHeight { get; set; }
        public Nullable<double> WidthAcrossCorners { get; set; }
        public Nullable<double> WidthAcrossFlats { get; set; }
        public Nullable<int> WasherGeometryID { get; set; }
        public Nullable<double> WasherOD { get; set; }
        public Nullable<double> WasherThickness { get; set; }
        public Nullable<int> NutFamilyID { get; set; }
        public Nullable<int> WasherFamilyID { get; set; }
    }
}
