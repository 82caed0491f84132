/*
 * Maps one row of the database view vw_LoadAdditionalPropertiesForCastInPlaceAnchorsSODMUnitView
 * to a plain property bag that an attribute-driven mapper fills when it queries. The class holds
 * no logic. None of its properties has a [Column] attribute, so each public auto-property binds to
 * the view column with the same name, and the only mapping rules are the [Table] name and the
 * [Key] on AnchorGroupID. Value-type properties declared without Nullable need a non-NULL column
 * value in every loaded row, while Nullable<T> and string properties accept NULL.
 */
namespace DALRONO.TORMEREX.DataAccess.Entities
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    /// <summary>
    /// The class name plays no part in the mapping. This string alone picks the view, so it has to
    /// match the view's name in the database exactly.
    /// </summary>
    [Table("vw_LoadAdditionalPropertiesForCastInPlaceAnchorsSODMUnitView")]
    public class LoadAdditionalPropertiesForCastInPlaceAnchorsSODMUnitView
    {
        /// <summary>
        /// AnchorGroupID is the entity key, and the mapper uses it to tell loaded rows apart, so
        /// the view is expected to return it once per row. AnchorID and the other IDs below are
        /// ordinary columns with no key role in this class.
        /// </summary>
        [Key]
        public int AnchorGroupID { get; set; }
        /// <summary>
        /// AnchorID, AnchorFamilyID and the boolean flags that follow are non-nullable, so a NULL
        /// in any of those columns makes the row fail to materialize.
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
        /// AnchorDiameter and InteractionExponet are plain doubles here, unlike the Nullable
        /// versions in the UnitView and View entities. A NULL in either column therefore fails the
        /// load.
        /// </summary>
        public double AnchorDiameter { get; set; }
        public double InteractionExponet { get; set; }
        /// <summary>
        /// From here on, most measurements and lookup IDs are Nullable. A caller has to check
        /// HasValue or supply a default before doing arithmetic, because lifted operators give null
        /// rather than zero: with Kcr null, Kcr * 2 is null.
        /// </summary>
        public Nullable<double> AnchorDiameterInsert { get; set; }
        public Nullable<double> AnchorDiameterFixture { get; set; }
        public Nullable<int> ConnectionStyleID { get; set; }
        /// <summary>
        /// Strings need no Nullable wrapper and may arrive as null. No length or required attribute
        /// constrains them.
        /// </summary>
        public string AnchorDisplaySize { get; set; }
        public Nullable<int> ACIMechanicalEmbedmentID { get; set; }
        /// <summary>
        /// HoleLocationID is a required int. Together with DeckSize and CminF, it appears only in
        /// the two SODM entities among these four classes.
        /// </summary>
        public int HoleLocationID { get; set; }
        public Nullable<double> DeckSize { get; set; }
        public Nullable<int> ACIMechanicalID { get; set; }
        public Nullable<double> EmbedmentNominal { get; set; }
        public Nullable<double> EmbedmentEffective { get; set; }
        public Nullable<double> HoleDepth { get; set; }
        public Nullable<double> AnchorLength { get; set; }
        public Nullable<double> AnchorLengthEffective { get; set; }
        public Nullable<int> Category { get; set; }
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
        /// Here this property is named ACIMechanicalMaterialID. The UnitView and View entities name
        /// it ACIMechanicalMaterial, so because binding goes by name, each spelling must match the
        /// column in its own view.
        /// </summary>
        public Nullable<int> ACIMechanicalMaterialID { get; set; }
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
        public Nullable<double> Clearance { get; set; }
        public Nullable<double> CminF { get; set; }
        public Nullable<int> DrillBitID { get; set; }
        public Nullable<int> SettingAccessoryID { get; set; }
        /// <summary>
        /// MaterialID is a required int in both SODM entities but Nullable in the other two.
        /// </summary>
        public int MaterialID { get; set; }
        public Nullable<int> MaterialSteelID { get; set; }
        /// <summary>
        /// IsDuctile is a plain bool only in this class and SODMView's is Nullable, so a row whose
        /// column is NULL fails to load here but loads there with IsDuctile null.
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
        /// <summary>
        /// IsBrittle stays Nullable. A null value means the view supplied nothing, which a caller
        /// should not read as false.
        /// </summary>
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
        /// AnchorBrandId is required here, so every row must carry a brand id even though the brand
        /// name string may be null.
        /// </summary>
        public int AnchorBrandId { get; set; }
        public string AnchorBrandName { get; set; }
        public string Approval { get; set; }
        /// <summary>
        /// IssuedDate and ApprovalEndDate are non-nullable DateTime values, so every row needs both
        /// dates, and only ApprovalDateRevision may be missing. These approval fields, ImageId,
        /// OrganizationAbbreviation and the localized names below occur only in the SODM entities.
        /// </summary>
        public System.DateTime IssuedDate { get; set; }
        public System.DateTime ApprovalEndDate { get; set; }
        public Nullable<System.DateTime> ApprovalDateRevision { get; set; }
        public int ImageId { get; set; }
        public string OrganizationAbbreviation { get; set; }
        /// <summary>
        /// Material type and class names arrive as separate English, French, Spanish and German
        /// columns, and choosing one for display is left to the caller.
        /// </summary>
        public string MaterialTypeEnglish { get; set; }
        public string MaterialTypeFrench { get; set; }
        public string MaterialTypeSpanish { get; set; }
        public string MaterialTypeGerman { get; set; }
        public string MaterialClassNameEnglish { get; set; }
        public string MaterialClassNameFrench { get; set; }
        public string MaterialClassNameSpanish { get; set; }
        public string MaterialClassNameGerman { get; set; }
        /// <summary>
        /// The trailing nut and washer block is Nullable throughout, so a row with no nut or washer
        /// data still loads and leaves these null.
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
