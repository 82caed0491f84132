/*
 * Maps each row of the view vw_LoadAdditionalPropertiesForMechanicalAnchors onto one flat object.
 * The object joins anchor flags, embedment and hole sizes, factor columns, steel material and
 * grade data, insert geometry, brand, and nut and washer geometry. The class has no logic. A
 * mapper reading its data annotations fills it, binding each property to the view column of the
 * same name, so renaming a property without adding a [Column] name breaks the binding. Nullable
 * properties take NULL from the view. Every non-nullable int and bool needs a value in each row
 * that is read.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    /// <summary>
    /// The name given here, not the class name, is the view that gets queried.
    /// </summary>
    [Table("vw_LoadAdditionalPropertiesForMechanicalAnchors")]
    public class LoadAdditionalPropertiesForMechanicalAnchorsView
    {
        /// <summary>
        /// The mapper treats AnchorGroupID as the identity of each row, so the view is expected to
        /// return each group id once. AnchorID and AnchorFamilyID are not part of the key.
        /// </summary>
        [Key]
        public int AnchorGroupID { get; set; }
        /// <summary>
        /// AnchorID, AnchorFamilyID and the flags after them are non-nullable, so a NULL in any of
        /// these columns cannot be read into the object.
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
        /// <summary>
        /// NULL in a double? column arrives as null, not 0. Test HasValue before using a size or
        /// factor in arithmetic.
        /// </summary>
        public double? AnchorDiameter { get; set; }
        /// <summary>
        /// InteractionExponet binds by its exact spelling, so changing the spelling alone breaks
        /// the binding to the column.
        /// </summary>
        public double? InteractionExponet { get; set; }
        public bool IsInteractionSP { get; set; }
        public double? AnchorDiameterInsert { get; set; }
        public double? AnchorDiameterFixture { get; set; }
        public int? ConnectionStyleID { get; set; }
        public string AnchorDisplaySize { get; set; }
        /// <summary>
        /// Both ACIMechanical ids are plain int, unlike most ids in this class, so every row must
        /// supply them.
        /// </summary>
        public int ACIMechanicalEmbedmentID { get; set; }
        public int ACIMechanicalID { get; set; }
        public double? EmbedmentNominal { get; set; }
        public double? EmbedmentEffective { get; set; }
        public double? HoleDepth { get; set; }
        public double? AnchorLength { get; set; }
        public double? AnchorLengthEffective { get; set; }
        public int? Category { get; set; }
        /// <summary>
        /// The columns from Kuncr to AlphaSeismicV pass through exactly as stored. A column and its
        /// Metric twin are two separate stored values, and nothing here converts between them.
        /// </summary>
        public double? Kuncr { get; set; }
        public double? Kcr { get; set; }
        public double? KuncrMetric { get; set; }
        public double? KcrMetric { get; set; }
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
        public double? Clearance { get; set; }
        public double? VsaEqC2 { get; set; }
        public double? NpEqC2 { get; set; }
        public double? CcrN { get; set; }
        public double? ScrN { get; set; }
        public double? CcrSP { get; set; }
        public double? ScrSP { get; set; }
        public double? DispDlsN { get; set; }
        public double? DispDlsV { get; set; }
        public double? DispUlsN { get; set; }
        public double? DispUlsV { get; set; }
        /// <summary>
        /// Each row must carry DrillBitID and MaterialID. SettingAccessoryID and MaterialSteelID
        /// may be null.
        /// </summary>
        public int DrillBitID { get; set; }
        public int? SettingAccessoryID { get; set; }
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
        /// The grade text is stored once per language. The caller picks the column for its
        /// language, and each of the four can be null on its own.
        /// </summary>
        public string MaterialGradeEnglish { get; set; }
        public string MaterialGradeFrench { get; set; }
        public string MaterialGradeSpanish { get; set; }
        public string MaterialGradeGerman { get; set; }
        public double? MaterialYield { get; set; }
        public double? MaterialUltimate { get; set; }
        /// <summary>
        /// IsBrittle is bool?, unlike IsDuctile, so a row can leave it unset. A null value is
        /// neither true nor false.
        /// </summary>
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
        public int AnchorBrandId { get; set; }
        public string AnchorBrandName { get; set; }
        /// <summary>
        /// Nut and washer geometry is nullable here, unlike the same columns in the cast-in-place
        /// bolt view, so a row without nut or washer data still loads.
        /// </summary>
        public int? NutGeometryID { get; set; }
        public double? NutHeight { get; set; }
        public double? WidthAcrossCorners { get; set; }
        public double? WidthAcrossFlats { get; set; }
        public int? WasherGeometryID { get; set; }
        public double? WasherOD { get; set; }
        public double? WasherThickness { get; set; }

        public int? NutFamilyID { get; set; }

        public int? WasherFamilyID { get; set; }
    }

}
