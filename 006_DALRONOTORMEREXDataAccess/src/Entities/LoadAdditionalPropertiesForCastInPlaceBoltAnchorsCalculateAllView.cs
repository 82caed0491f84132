/*
 * Turns each row of the view named in the Table attribute into one flat object per anchor, keyed
 * by AnchorID. It holds the same columns as
 * LoadAdditionalPropertiesForCastInPlaceBoltAnchorsCalculateAllUnitView, declared in another
 * order, and the only difference is the view it reads. Values are bound by property name, so
 * adding a column here takes a property with the column's exact name and a matching type. The int,
 * double, bool and DateTime columns require a value in every row, while the string ones may be
 * null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    /// <summary>
    /// The view name overrides the class-name convention and must be spelled as in the database.
    /// </summary>
    [Table("vw_LoadAdditionalPropertiesForCastInPlaceBoltAnchorsCalculateAll")]
    public class LoadAdditionalPropertiesForCastInPlaceBoltAnchorsCalculateAllView
    {

        /// <summary>
        /// AnchorGroupID carries no Key attribute here, so it may repeat across rows.
        /// </summary>
        public int AnchorGroupID { get; set; }
        /// <summary>
        /// Because AnchorID is the key, the view must not return two rows for the same anchor if
        /// they are to be read as separate objects.
        /// </summary>
        [Key]
        public int AnchorID { get; set; }
        public int AnchorFamilyID { get; set; }
        /// <summary>
        /// IsAnchorActive is read from the view as is; this class applies no filtering of its own.
        /// </summary>
        public bool IsAnchorActive { get; set; }
        public bool IsPrePositioned { get; set; }
        public bool IsThroughFixtured { get; set; }
        public bool IsFlushMounted { get; set; }
        public bool IsStandoffPermitted { get; set; }
        public bool IsClampingRequired { get; set; }
        public bool IsAnchorCrackApproved { get; set; }
        public bool IsInteractionSP { get; set; }
        public double AnchorDiameter { get; set; }
        /// <summary>
        /// The misspelt name must stay as the view column is named, unless a Column attribute is
        /// added to map a corrected name.
        /// </summary>
        public double InteractionExponet { get; set; }
        public double AnchorDiameterInsert { get; set; }
        public double AnchorDiameterFixture { get; set; }
        public int ConnectionStyleID { get; set; }
        /// <summary>
        /// AnchorDisplaySize is a string and may be null even when AnchorDiameter has a value.
        /// </summary>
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
        /// <summary>
        /// KCP and InstallationTorque below are int while their neighbours are double, so their
        /// view columns must hold values that convert to int.
        /// </summary>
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
        public double Smin { get; set; }
        public double CminS { get; set; }
        public double Cac { get; set; }
        /// <summary>
        /// The capacity columns are non-nullable double, so an anchor without a value in the view
        /// cannot be read; a 0 here is a stored value, not a missing one.
        /// </summary>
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
        /// <summary>
        /// Clearance, DrillBitID and SettingAccessoryID all need a value in every row because none
        /// is nullable.
        /// </summary>
        public double Clearance { get; set; }
        public int DrillBitID { get; set; }
        public int SettingAccessoryID { get; set; }
        public int MaterialID { get; set; }
        public int MaterialSteelID { get; set; }
        /// <summary>
        /// IsDuctile and IsBrittle come from separate columns and are not linked by this class.
        /// </summary>
        public bool IsDuctile { get; set; }
        public double AseN { get; set; }
        public double AseV { get; set; }
        public double PsiCN { get; set; }
        public double PsiCP { get; set; }
        public double Abrg { get; set; }
        public double AlphaSeismicV { get; set; }
        /// <summary>
        /// MaterialUltimate and IsBrittle sit before MaterialClassID here but after MaterialYield
        /// in the Unit class; the order makes no difference to binding.
        /// </summary>
        public double MaterialUltimate { get; set; }
        public bool IsBrittle { get; set; }
        public int MaterialClassID { get; set; }
        public int SpecificationID { get; set; }
        public string MaterialGrade { get; set; }
        public double MaterialYield { get; set; }
        /// <summary>
        /// The grade comes both as MaterialGrade and in four language columns.
        /// </summary>
        public string MaterialGradeEnglish { get; set; }
        public string MaterialGradeFrench { get; set; }
        public string MaterialGradeSpanish { get; set; }
        public string MaterialGradeGerman { get; set; }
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
        /// AnchorBrandId sits beside the brand name in four languages.
        /// </summary>
        public int AnchorBrandId { get; set; }
        public string AnchorBrandNameEnglish { get; set; }
        public string AnchorBrandNameFrench { get; set; }
        public string AnchorBrandNameSpanish { get; set; }
        public string AnchorBrandNameGerman { get; set; }
        public string Approval { get; set; }
        /// <summary>
        /// These dates must be non-NULL in the view. An instance created in code holds
        /// DateTime.MinValue until they are set.
        /// </summary>
        public DateTime IssuedDate { get; set; }
        public DateTime ApprovalEndDate { get; set; }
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
        public string SpecificationNameEnglish { get; set; }
        public string SpecificationNameGerman { get; set; }
        public string SpecificationNameFrench { get; set; }
        public string SpecificationNameSpanish { get; set; }
        public string MaterialClassNameEnglish { get; set; }
        public string MaterialClassNameFrench { get; set; }
        public string MaterialClassNameSpanish { get; set; }
        public string MaterialClassNameGerman { get; set; }
        /// <summary>
        /// Nut and washer IDs default to 0 on an object built in code, the same as a stored 0.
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
