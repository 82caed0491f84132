/*
 * Maps the same wide cast-in-place anchor row shape as
 * LoadAdditionalPropertiesForCastInPlaceAnchorsSODMCalAllUnitView but from a different view, with
 * many columns nullable and extra DeckSize, CminF, HoleLocationID and ApprovalReportNumber
 * columns. Each row flattens anchor, embedment, strength, spacing and edge, insert geometry,
 * material, brand and approval data. Code reading it must check HasValue on the nullable columns
 * before use, while a NULL in any non-nullable value column makes Entity Framework fail to
 * materialize the row.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
[Table("vw_LoadAdditionalPropertiesForCastInPlaceAnchorsSODMCalAllView")]
public partial class LoadAdditionalPropertiesForCastInPlaceAnchorsSODMCalAllView
{
    /// <summary>
    /// As in the unit view, AnchorGroupID is the key, so rows sharing it collapse to one instance
    /// under tracked queries.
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
    /// Nullable here though non-nullable in the unit view, so shared code that reads both must
    /// handle the null case.
    /// </summary>
    public Nullable<double> AnchorDiameterFixture { get; set; }
    public int ConnectionStyleID { get; set; }
    public string AnchorDisplaySize { get; set; }
    public int ACIMechanicalEmbedmentID { get; set; }
    public int ACIMechanicalID { get; set; }
    public double EmbedmentNominal { get; set; }
    public double EmbedmentEffective { get; set; }
    public double HoleDepth { get; set; }
    public double AnchorLength { get; set; }
    public double AnchorLengthEffective { get; set; }
    public Nullable<int> Category { get; set; }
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
    public int BaseMaterialID { get; set; }
    public double Hmin { get; set; }
    public double Cmin { get; set; }
    public double SminC { get; set; }
    /// <summary>
    /// DeckSize exists only in this view; it and the Smin through CminF columns may be null, so
    /// spacing and edge values can be missing for a row.
    /// </summary>
    public Nullable<double> DeckSize { get; set; }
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
    /// <summary>
    /// HoleLocationID appears only in this view and, unlike DrillBitID through MaterialSteelID
    /// after it, may not be null.
    /// </summary>
    public int HoleLocationID { get; set; }
    public Nullable<int> DrillBitID { get; set; }
    public Nullable<int> SettingAccessoryID { get; set; }
    public int MaterialID { get; set; }
    public Nullable<int> MaterialSteelID { get; set; }
    public bool IsDuctile { get; set; }
    public double AseN { get; set; }
    public double AseV { get; set; }
    public double PsiCN { get; set; }
    public double PsiCP { get; set; }
    public double Abrg { get; set; }
    public double AlphaSeismicV { get; set; }
    /// <summary>
    /// MaterialClassID and SpecificationID are nullable here but plain integers in the unit view.
    /// </summary>
    public Nullable<int> MaterialClassID { get; set; }
    public Nullable<int> SpecificationID { get; set; }
    /// <summary>
    /// Localized text follows the English, French, Spanish, German column order used throughout
    /// both views.
    /// </summary>
    public string MaterialGradeEnglish { get; set; }
    public string MaterialGradeFrench { get; set; }
    public string MaterialGradeSpanish { get; set; }
    public string MaterialGradeGerman { get; set; }
    public double MaterialYield { get; set; }
    public double MaterialUltimate { get; set; }
    public bool IsBrittle { get; set; }
    public int InsertGeometryID { get; set; }
    public int InsertFamilyID { get; set; }
    /// <summary>
    /// NominalDiameter, ThreadsPerInch and the distance columns are nullable as on InsertGeometry,
    /// yet EffectiveSteelArea is a plain double, so a NULL there fails the row.
    /// </summary>
    public Nullable<double> NominalDiameter { get; set; }
    public string DisplayNominalDiameter { get; set; }
    public Nullable<double> ThreadsPerInch { get; set; }
    public double EffectiveSteelArea { get; set; }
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
    public int AnchorBrandId { get; set; }
    public string AnchorBrandNameEnglish { get; set; }
    public string AnchorBrandNameFrench { get; set; }
    public string AnchorBrandNameSpanish { get; set; }
    public string AnchorBrandNameGerman { get; set; }
    public string Approval { get; set; }
    /// <summary>
    /// ApprovalReportNumber exists only in this view; the unit view has no such column.
    /// </summary>
    public string ApprovalReportNumber { get; set; }
    public System.DateTime IssuedDate { get; set; }
    public System.DateTime ApprovalEndDate { get; set; }
    /// <summary>
    /// Only the revision date may be null; IssuedDate and ApprovalEndDate above it must always be
    /// present for the row to load.
    /// </summary>
    public Nullable<DateTime> ApprovalDateRevision { get; set; }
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
