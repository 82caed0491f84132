/*
 * Maps a wide database view that flattens, per cast-in-place anchor group, anchor, embedment,
 * strength, spacing and edge, insert geometry, material, brand and approval data into one row. It
 * differs from LoadAdditionalPropertiesForCastInPlaceAnchorsSODMCalAllView in that every
 * value-type column here is non-nullable, and it lacks the DeckSize, CminF, HoleLocationID and
 * ApprovalReportNumber columns. Localized text comes as English, French, Spanish and German column
 * sets from which callers pick by culture.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
[Table("vw_LoadAdditionalPropertiesForCastInPlaceAnchorsSODMCalAllUnitView")]
public partial class LoadAdditionalPropertiesForCastInPlaceAnchorsSODMCalAllUnitView
{
    /// <summary>
    /// AnchorGroupID is the Entity Framework key, so each group must appear once; tracked queries
    /// fold rows with the same key into one instance.
    /// </summary>
    [Key]
    public int AnchorGroupID { get; set; }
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
    public double AnchorDiameter { get; set; }
    public double InteractionExponet { get; set; }
    public double AnchorDiameterInsert { get; set; }
    /// <summary>
    /// Non-nullable here but nullable in the sibling view, so a NULL from this view in this column,
    /// or in Category, Smin through Clearance, the ID columns or the nominal and distance columns,
    /// makes Entity Framework fail when materializing the row.
    /// </summary>
    public double AnchorDiameterFixture { get; set; }
    public int ConnectionStyleID { get; set; }
    public string AnchorDisplaySize { get; set; }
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
    public int KCP { get; set; }
    public double FutaN { get; set; }
    public double Nsa { get; set; }
    public double nExpUc { get; set; }
    public double nExpCr { get; set; }
    public double nExpEq { get; set; }
    public int InstallationTorque { get; set; }
    public int ACIMechanicalMaterial { get; set; }
    public double FyaV { get; set; }
    public double FutaV { get; set; }
    public double TestStrength { get; set; }
    /// <summary>
    /// BaseMaterialID, MaterialID and the other IDs are plain integers with no navigation
    /// properties, so related rows must be looked up separately.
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
    public double Clearance { get; set; }
    public int DrillBitID { get; set; }
    public int SettingAccessoryID { get; set; }
    public int MaterialID { get; set; }
    public int MaterialSteelID { get; set; }
    public bool IsDuctile { get; set; }
    public double AseN { get; set; }
    public double AseV { get; set; }
    public double PsiCN { get; set; }
    public double PsiCP { get; set; }
    public double Abrg { get; set; }
    public double AlphaSeismicV { get; set; }
    public int MaterialClassID { get; set; }
    public int SpecificationID { get; set; }
    /// <summary>
    /// Each localized text comes as four columns in English, French, Spanish, German order, and the
    /// brand, organization, material type and class sets below follow it too; adding a culture
    /// means a new column in every set and in the view.
    /// </summary>
    public string MaterialGradeEnglish { get; set; }
    public string MaterialGradeFrench { get; set; }
    public string MaterialGradeSpanish { get; set; }
    public string MaterialGradeGerman { get; set; }
    public double MaterialYield { get; set; }
    public double MaterialUltimate { get; set; }
    public bool IsBrittle { get; set; }
    /// <summary>
    /// InsertGeometryID and InsertFamilyID repeat the links on InsertGeometry, and the columns
    /// after them mirror its dimension fields, here as plain doubles.
    /// </summary>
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
    public string AnchorBrandNameEnglish { get; set; }
    public string AnchorBrandNameFrench { get; set; }
    public string AnchorBrandNameSpanish { get; set; }
    public string AnchorBrandNameGerman { get; set; }
    public string Approval { get; set; }
    /// <summary>
    /// All three approval dates are non-nullable here, unlike ApprovalDateRevision in the sibling
    /// view, so the view must supply a date for each row.
    /// </summary>
    public System.DateTime IssuedDate { get; set; }
    public System.DateTime ApprovalEndDate { get; set; }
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
    public string MaterialClassNameEnglish { get; set; }
    public string MaterialClassNameFrench { get; set; }
    public string MaterialClassNameSpanish { get; set; }
    public string MaterialClassNameGerman { get; set; }
}
}
