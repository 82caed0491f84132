/*
 * Maps five database views of anchor catalogue data for masonry (mechanical and adhesive anchors)
 * onto Entity Framework entity classes that hold no logic. Each class names its view with Table
 * and marks one property as Key, because a view has no primary key of its own and EF needs one to
 * identify rows. Properties bind to view columns by matching names, except two columns whose names
 * contain a comma and are bound through Column. The insert-family, size and material classes carry
 * lookup data such as names in four languages, diameters and nut and washer geometry. The
 * calculation view gathers strengths, stiffnesses and factors, many tagged with a Quantity
 * attribute that records their kind and, for some, a unit number.
 */
namespace DALRONO.TORMEREX.DataAccess.Entities
{
    using System.Deployment.Application;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity;
    using DALRONO.TORMEREX.Shared;
    using DALRONO.TORMEREX.Shared.CustomAttributes;

    /// <summary>
    /// One row of mechanical-anchor properties for masonry, combining anchor flags, embedment data,
    /// steel strengths and material grades in a single flat record.
    /// </summary>
    [Table("vw_LoadAdditionalPropertiesForMechanicalAnchors_Masonry")]
    public class LoadAdditionalPropertiesForMechanicalAnchorsMasonryView
    {
        /// <summary>
        /// EF treats AnchorGroupID as the row identity. In a tracked query, rows that share a value
        /// come back as one instance, so the view must give each row a distinct AnchorGroupID for
        /// the results to stay distinct.
        /// </summary>
        [Key]
        public int AnchorGroupID { get; set; }

        /// <summary>
        /// AnchorID, AnchorFamilyID, the bool flags, the two ACIMechanical IDs, DrillBitID,
        /// MaterialID, IsDuctile and AnchorBrandId are non-nullable. A NULL in any of those columns
        /// makes EF fail to build the row, whereas the int? and double? properties simply receive
        /// null.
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
        /// Nullable doubles propagate null through C# lifted arithmetic: if the column is NULL,
        /// AnchorDiameter * 2 is also null rather than 0. Check HasValue before using the result as
        /// a number.
        /// </summary>
        public double? AnchorDiameter { get; set; }

        public bool IsInteractionSP { get; set; }

        public double? AnchorDiameterInsert { get; set; }

        public double? AnchorDiameterFixture { get; set; }

        public int? ConnectionStyleID { get; set; }

        /// <summary>
        /// The display text is held apart from the numeric AnchorDiameter, so formatting one has no
        /// effect on the other.
        /// </summary>
        public string AnchorDisplaySize { get; set; }

        public int ACIMechanicalEmbedmentID { get; set; }

        public int ACIMechanicalID { get; set; }

        public double? EmbedmentNominal { get; set; }

        public double? EmbedmentEffective { get; set; }

        public double? HoleDepth { get; set; }

        public double? AnchorLength { get; set; }

        public double? AnchorLengthEffective { get; set; }

        public int? Category { get; set; }

        public double? FyaN { get; set; }

        /// <summary>
        /// Each Km factor comes as two columns, one plain and one with a Metric suffix, and none of
        /// the four carries a Quantity tag in this class.
        /// </summary>
        public double? KmUncracked { get; set; }

        public double? KmCracked { get; set; }

        public double? KmUncrackedMetric { get; set; }

        public double? KmCrackedMetric { get; set; }

        public double? FutaN { get; set; }

        public double? Nsa { get; set; }

        public double? nExpUc { get; set; }

        public double? nExpCr { get; set; }

        public double? nExpEq { get; set; }

        public int? InstallationTorque { get; set; }

        public int? KCP { get; set; }

        public int? ACIMechanicalMaterial { get; set; }

        public int? BaseMaterialID { get; set; }

        public int? HoleLocationID { get; set; }

        public double? Hmin { get; set; }

        public double? SpacingMinGR { get; set; }

        public double? EdgeMinGR { get; set; }
        /// <summary>
        /// The view column name contains a comma, which a C# identifier cannot hold, so the
        /// property gets a different name and is bound explicitly. Without the attribute EF would
        /// query a column named EdgeMinGRHJ instead.
        /// </summary>
        [Column("EdgeMinGR,HJ")]
        public double? EdgeMinGRHJ { get; set; }

        public double? EndMinTOW { get; set; }

        public double? NpUncr { get; set; }

        public double? NpCr { get; set; }

        public double? NpEq { get; set; }

        public double? Vsa { get; set; }

        public double? VsaEq { get; set; }

        public double? FyaV { get; set; }

        public double? FutaV { get; set; }

        public double? TestStrength { get; set; }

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
        /// <summary>
        /// Bound explicitly for the same reason as EdgeMinGRHJ: the column name PsiCN,M contains a
        /// comma.
        /// </summary>
        [Column("PsiCN,M")]
        public double? PsiCNM { get; set; }

        public int? MaterialClassID { get; set; }

        public int? SpecificationID { get; set; }

        public double? MaterialYield { get; set; }

        public double? MaterialUltimate { get; set; }

        /// <summary>
        /// The grade is stored once per language in four parallel columns, and the caller picks the
        /// one it needs.
        /// </summary>
        public string MaterialGradeEnglish { get; set; }

        public string MaterialGradeFrench { get; set; }

        public string MaterialGradeSpanish { get; set; }

        public string MaterialGradeGerman { get; set; }

        public double? AlphaSeismicV { get; set; }

        public int AnchorBrandId { get; set; }

        public string AnchorBrandName { get; set; }

    }

    /// <summary>
    /// Material lookup for adhesive inserts in masonry, keyed on InsertFamilyId. Only IsBrittle is
    /// non-nullable, so a NULL in any other column arrives as null rather than failing the row.
    /// </summary>
    [Table("vw_LoadAllInsertMaterialTypesForMasonryAdhesive")]
    public class LoadAllInsertMaterialTypesForMasonryAdhesiveView
    {
        [Key]
        public int InsertFamilyId { get; set; }
        
        public string ProductMaterialEnglish { get; set; }

        public string ProductMaterialFrench { get; set; }

        public string ProductMaterialSpanish { get; set; }

        public string ProductMaterialGerman { get; set; }

        public string InsertFamilyNameEnglish { get; set; }

        public string InsertFamilyNameFrench { get; set; }

        public string InsertFamilyNameSpanish { get; set; }

        public string InsertFamilyNameGerman { get; set; }

        public int? AnchorFamilyId { get; set; }

        public string AnchorFamilyName { get; set; }

        public string DisplayNominalDiameter { get; set; }

        public double? NominalDiameter { get; set; }

        public double? MaterialYield { get; set; }

        public double? MaterialUltimate { get; set; }

        public double? EffectiveSteelArea { get; set; }

        public bool IsBrittle { get; set; }

        public int? DrillingMethodID { get; set; }

        public int? MaterialSteelOrganizationID { get; set; }

        public int? MaterialSteelSpecificationID { get; set; }

        public int? CoatingID { get; set; }

        public int? MaterialSteelID { get; set; }

        /// <summary>
        /// A second set of four language columns, separate from the ProductMaterial set above. Each
        /// set binds to its own columns, so the two can differ per row.
        /// </summary>
        public string ProductMaterialFilterEnglish { get; set; }

        public string ProductMaterialFilterFrench { get; set; }

        public string ProductMaterialFilterSpanish { get; set; }

        public string ProductMaterialFilterGerman { get; set; }

        public string MaterialGradeEnglish { get; set; }

        public string MaterialGradeFrench { get; set; }

        public string MaterialGradeSpanish { get; set; }

        public string MaterialGradeGerman { get; set; }

        public int? ImageId { get; set; }

    }

    /// <summary>
    /// Size and hardware lookup for adhesive inserts in masonry. The key is AnchorFamilyId rather
    /// than the first property, InsertFamilyId, so row identity follows the anchor family.
    /// </summary>
    [Table("vw_LoadAllInsertSizesForMasonry_Adhesive")]
    public class LoadAllInsertSizesForMasonryAdhesiveView
    {
        public int InsertFamilyId { get; set; }

        public string InsertFamilyName { get; set; }

        /// <summary>
        /// As with every Key here, rows that share an AnchorFamilyId map to one tracked instance.
        /// The view must therefore yield one row per value for each size to appear separately.
        /// </summary>
        [Key]
        public int AnchorFamilyId { get; set; }

        public int AnchorGroupId { get; set; }

        public string AnchorFamilyName { get; set; }

        public string DisplayNominalDiameter { get; set; }

        public int AnchorID { get; set; }

        /// <summary>
        /// NominalDiameter and OriginalDiameter are non-nullable here, unlike NominalDiameter in
        /// the material lookup, so this view must always supply both.
        /// </summary>
        public double NominalDiameter { get; set; }

        public double OriginalDiameter { get; set; }

        /// <summary>
        /// The nut and washer geometry IDs and dimensions are all nullable, so a size with no nut
        /// or washer record comes back with these as null.
        /// </summary>
        public int? NutGeometryId { get; set; }

        public double? NutHeight { get; set; }

        public double? WidthAcrossCorners { get; set; }

        public double? WidthAcrossFlats { get; set; }

        public int? WasherGeometryId { get; set; }

        public double? WasherOD { get; set; }

        public double? WasherThickness { get; set; }

        public int? NutFamilyId { get; set; }

        public int? WasherFamilyId { get; set; }

        /// <summary>
        /// DrillingMethodID is int in this class but int? in the material lookup. A NULL here fails
        /// materialization instead of yielding null.
        /// </summary>
        public int DrillingMethodID { get; set; }
    }

    /// <summary>
    /// Family-name lookup keyed on InsertFamilyId, with one name column per language.
    /// </summary>
    [Table("vw_LoadInsertFamilyTypesForMasonry_Adhesive")]
    public class LoadInsertFamilyTypesForMasonryAdhesiveView
    {
        [Key]
        public int InsertFamilyId { get; set; }

        public int AnchorFamilyID { get; set; }

        /// <summary>
        /// The underscores are part of the column names. Renaming these properties without adding
        /// Column would make EF look for columns that do not match.
        /// </summary>
        public string InsertFamilyName_English { get; set; }

        public string InsertFamilyName_French { get; set; }

        public string InsertFamilyName_Spanish { get; set; }

        public string InsertFamilyName_German { get; set; }

    }

    /// <summary>
    /// Flat record of everything an adhesive-anchor calculation in masonry reads for one chemical
    /// approval row: IDs, geometry, bond strengths, stiffnesses, seismic and temperature factors,
    /// steel data and nut and washer geometry.
    /// </summary>
    [Table("vw_GetAdditionalPropertiesForMasonryAdhesiveAnchorsForCalculations")]
    public class GetAdditionalPropertiesForMasonryAdhesiveAnchorsForCalculationsView
    {
        /// <summary>
        /// The key is declared nullable and is the only property EF uses to tell rows apart.
        /// </summary>
        [Key]
        public int? ACIChemicalID { get; set; }

        public int? AnchorGroupId { get; set; }

        public int? AnchorFamilyID { get; set; }

        public int? DrillingMethodID { get; set; }

        public int? OrganizationID { get; set; }

        public int? CoatingID { get; set; }

        public int? AnchorID { get; set; }

        public int? DrillBitID { get; set; }

        public int? HoleLocationID { get; set; }

        public int? BaseMaterialID { get; set; }

        /// <summary>
        /// A one-argument Quantity tag records only the kind of quantity. The pressure tags further
        /// down add a unit number as a second argument.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double DrillHoleSize { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double NominalDiameter { get; set; }

        public double? KmUncracked { get; set; }

        public double? KmCracked { get; set; }

        public double? KmUncrackedMetric { get; set; }

        public double? KmCrackedMetric { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double? SpacingMin { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double? EdgeMin { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double? EdgeMinTOWEnd { get; set; }

        public double? AlphaSeismicN { get; set; }

        public double? AlphaSeismicVUG { get; set; }

        /// <summary>
        /// The ID names follow two spellings, TempRange1ID and TempRange2ID against TempRangeID3
        /// and TempRangeID4. Each must match its view column exactly, so do not make them uniform
        /// without adding Column.
        /// </summary>
        public int? TempRange1ID { get; set; }

        public double? ShortTermLF1 { get; set; }

        public int? TempRange2ID { get; set; }

        [Quantity(QuantityAttribute.QuantityType.LoadFactor)]
        public double? ShortTermLF2 { get; set; }

        public int? TempRangeID3 { get; set; }

        [Quantity(QuantityAttribute.QuantityType.LoadFactor)]
        public double? ShortTermLF3 { get; set; }

        public int? TempRangeID4 { get; set; }

        public double? DLSNT1 { get; set; }

        public double? ULSNT1 { get; set; }

        public double? DLSV { get; set; }

        public double? ULSV { get; set; }

        public int? ACIChemicalId { get; set; }

        public int? HoleConditionID { get; set; }

        /// <summary>
        /// Category is a non-nullable int here, whereas the mechanical view declares it int?.
        /// </summary>
        public int Category { get; set; }

        public double? Phi { get; set; }

        /// <summary>
        /// HefMin and HefMax are both nullable, so either end of the range may be absent.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double? HefMin { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double? HefMax { get; set; }

        public double? AlphaSat { get; set; }

        /// <summary>
        /// The row holds in., psi and lb, as the other lookups; a metric design takes its lengths in mm, its bond
        /// strengths in MPa (PressureUnit 37) and its steel strengths in kN/mm2 (19), as InsertMaterialType.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double? TauUnCrackedT1 { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double? TauUnCrackedT1ST { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double? TauCrackedT1 { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double? TauCrackedT1ST { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double? TauUnCrackedT2 { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double? TauUnCrackedT2ST { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double? TauCrackedT2 { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double? TauCrackedT2ST { get; set; }

        /// <summary>
        /// The Nk stiffness block covers Uncracked and Cracked, each for T1 and T2, each with a
        /// plain and an ST form, which gives eight properties.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Stiffness)]
        public double? NkUncrackedT1 { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Stiffness)]
        public double? NkUncrackedT1ST { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Stiffness)]
        public double? NkCrackedT1 { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Stiffness)]
        public double? NkCrackedT1ST { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Stiffness)]
        public double? NkUncrackedT2 { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Stiffness)]
        public double? NkUncrackedT2ST { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Stiffness)]
        public double? NkCrackedT2 { get; set; }

        public double? NkCrackedT2ST { get; set; }

        /// <summary>
        /// The Vk stiffnesses cover uncracked and cracked for T1 and T2 only, with no ST forms.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Stiffness)]
        public double? VkUncrT1 { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Stiffness)]
        public double? VkCrT1 { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Stiffness)]
        public double? VkUncrT2 { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Stiffness)]
        public double? VkCrT2 { get; set; }

        /// <summary>
        /// The seismic bond strengths run T1 to T4, each with a C1 and a C2 value, which gives
        /// eight properties that all carry the same pressure tag.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double? TauSeisT1C1 { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double? TauSeisT1C2 { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double? TauSeisT2C1 { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double? TauSeisT2C2 { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double? TauSeisT3C1 { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double? TauSeisT3C2 { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double? TauSeisT4C1 { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double? TauSeisT4C2 { get; set; }

        /// <summary>
        /// The Gamma factors and CcrSP carry no Quantity tag.
        /// </summary>
        public double? GammaInstNcr { get; set; }

        public double? GammaInstNuncr { get; set; }

        public double? GammaInstVconc { get; set; }

        public double? CcrSP { get; set; }

        /// <summary>
        /// The A_Temp values are declared int?, so the view columns must be of an integer type for
        /// EF to map them, and fractional values cannot be held.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.LoadFactor)]
        public int? A_TempLong1 { get; set; }

        [Quantity(QuantityAttribute.QuantityType.LoadFactor)]
        public int? A_TempShort1 { get; set; }
        [Quantity(QuantityAttribute.QuantityType.LoadFactor)]
        public int? A_TempLong2 { get; set; }
        [Quantity(QuantityAttribute.QuantityType.LoadFactor)]
        public int? A_TempShort2 { get; set; }
        [Quantity(QuantityAttribute.QuantityType.LoadFactor)]
        public int? A_TempLong3 { get; set; }
        [Quantity(QuantityAttribute.QuantityType.LoadFactor)]
        public int? A_TempShort3 { get; set; }
        public int? A_TempLong4 { get; set; }
        public int? A_TempShort4 { get; set; }

        public int? MaterialClassID { get; set; }

        public int? MaterialSteelID { get; set; }

        public int? SpecificationID { get; set; }

        /// <summary>
        /// The grade is a single string here, not the four language columns used by the other
        /// views.
        /// </summary>
        public string MaterialGrade { get; set; }

        /// <summary>
        /// MaterialYield and MaterialUltimate are non-nullable doubles. A NULL in the view fails
        /// the row rather than producing null.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Pressure, 19)]
        public double MaterialYield { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Pressure, 19)]
        public double MaterialUltimate { get; set; }

        public bool IsBrittle { get; set; }

        public int? MaterialID { get; set; }

        public int? InsertGeometryID { get; set; }

        public int? InsertFamilyID { get; set; }

        /// <summary>
        /// The four ProductMaterial language columns appear in a different order here than in the
        /// material lookup. Binding is by name, so the order of properties has no effect.
        /// </summary>
        public string ProductMaterialEnglish { get; set; }

        public string ProductMaterialGerman { get; set; }

        public string ProductMaterialSpanish { get; set; }

        public string ProductMaterialFrench { get; set; }

        public string DisplayNominalDiameter { get; set; }

        public double? ThreadsPerInch { get; set; }

        /// <summary>
        /// EffectiveSteelArea is tagged as an area and is non-nullable, unlike its nullable
        /// counterpart in the material lookup.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Area)]
        public double EffectiveSteelArea { get; set; }

        /// <summary>
        /// Each distance, F, C and H, comes with its own Min and Max, and any of the nine values
        /// may be null.
        /// </summary>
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
        /// DrillBitNominalDiameter is kept separate from DrillHoleSize and, unlike it, is nullable.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double? DrillBitNominalDiameter { get; set; }

        public double? AlphaSeismicV { get; set; }

        public int? InsertID { get; set; }

        public bool IsStandoffPermitted { get; set; }

        public bool IsClampingRequired { get; set; }

        public bool IsAnchorCrackApproved { get; set; }

        /// <summary>
        /// These nut and washer columns have the same names and types as in the size lookup.
        /// </summary>
        public int? NutGeometryId { get; set; }

        public double? NutHeight { get; set; }

        public double? WidthAcrossCorners { get; set; }

        public double? WidthAcrossFlats { get; set; }

        public int? WasherGeometryId { get; set; }

        public double? WasherOD { get; set; }

        public double? WasherThickness { get; set; }

        public int? NutFamilyId { get; set; }

        public int? WasherFamilyId { get; set; }
    }
}
