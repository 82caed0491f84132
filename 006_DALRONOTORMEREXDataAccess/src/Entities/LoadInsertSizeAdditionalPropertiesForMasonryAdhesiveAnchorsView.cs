/*
 * Maps each row of vw_LoadInsertSizeAdditionalPropertiesForMasonryAdhesiveAnchors to one flat
 * record. It starts with ids for the anchor group, family, drilling method, organization, coating,
 * drill bit and base material. Numeric values grouped by suffix follow, then steel material,
 * insert geometry, nut and washer columns. Almost every column is nullable. Category, IsBrittle,
 * IsStandoffPermitted, IsClampingRequired and IsAnchorCrackApproved are not, so the view must
 * return a value for each of them on every row.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.DataAccess.Entities;

[Table("vw_LoadInsertSizeAdditionalPropertiesForMasonryAdhesiveAnchors")]
public class LoadInsertSizeAdditionalPropertiesForMasonryAdhesiveAnchorsView
{
    [Key]
    public int? ACIChemicalID { get; set; }
    public int? AnchorGroupId { get; set; }
    public int? AnchorFamilyID { get; set; }
    public int? DrillingMethodID { get; set; }
    public int? OrganizationID { get; set; }
    public int? CoatingID { get; set; }
    public int? AnchorID { get; set; }
    public int? DrillBitID { get; set; }
    public int? BaseMaterialID { get; set; }
    /// <summary>
    /// Each Km value appears twice, plain and with a Metric suffix, for both the uncracked and the
    /// cracked case.
    /// </summary>
    public double? KmUncracked { get; set; }
    public double? KmCracked { get; set; }
    public double? KmUncrackedMetric { get; set; }
    public double? KmCrackedMetric { get; set; }

    public double? SpacingMin { get; set; }
    public double? EdgeMin { get; set; }
    public double? EdgeMinTOWEnd { get; set; }
    public double? AlphaSeismicN { get; set; }
    public double? AlphaSeismicVUG { get; set; }
    /// <summary>
    /// There are four numbered temperature ranges, 1 to 4. The id names switch from TempRange1ID
    /// and TempRange2ID to TempRangeID3 and TempRangeID4, and only ranges 1 to 3 have a ShortTermLF
    /// value.
    /// </summary>
    public int? TempRange1ID { get; set; }
    public double? ShortTermLF1 { get; set; }
    public int? TempRange2ID { get; set; }
    public double? ShortTermLF2 { get; set; }
    public int? TempRangeID3 { get; set; }
    public double? ShortTermLF3 { get; set; }
    public int? TempRangeID4 { get; set; }
    public double? DLSNT1 { get; set; }
    public double? ULSNT1 { get; set; }
    public double? DLSV { get; set; }
    public double? ULSV { get; set; }
    public int? ACIChemicalId { get; set; }
    public int? HoleConditionID { get; set; }
    public int? HoleLocationID { get; set; }
    public int Category { get; set; }
    public double? Phi { get; set; }
    public double? HefMin { get; set; }
    public double? HefMax { get; set; }
    public double? AlphaSat { get; set; }
    /// <summary>
    /// The Tau and Nk values each form a grid: uncracked or cracked, temperature set T1 or T2, each
    /// with and without the ST suffix, giving eight columns per prefix.
    /// </summary>
    public double? TauUnCrackedT1 { get; set; }
    public double? TauUnCrackedT1ST { get; set; }
    public double? TauCrackedT1 { get; set; }
    public double? TauCrackedT1ST { get; set; }
    public double? TauUnCrackedT2 { get; set; }
    public double? TauUnCrackedT2ST { get; set; }
    public double? TauCrackedT2 { get; set; }
    public double? TauCrackedT2ST { get; set; }
    public double? NkUncrackedT1 { get; set; }
    public double? NkUncrackedT1ST { get; set; }
    public double? NkCrackedT1 { get; set; }
    public double? NkCrackedT1ST { get; set; }
    public double? NkUncrackedT2 { get; set; }
    public double? NkUncrackedT2ST { get; set; }
    public double? NkCrackedT2 { get; set; }
    public double? NkCrackedT2ST { get; set; }
    /// <summary>
    /// The Vk columns follow the same uncracked or cracked, T1 or T2 split without an ST variant,
    /// giving four columns.
    /// </summary>
    public double? VkUncrT1 { get; set; }
    public double? VkCrT1 { get; set; }
    public double? VkUncrT2 { get; set; }
    public double? VkCrT2 { get; set; }
    /// <summary>
    /// The seismic Tau values run over T1 to T4, with a C1 and a C2 column for each, eight in all.
    /// </summary>
    public double? TauSeisT1C1 { get; set; }
    public double? TauSeisT1C2 { get; set; }
    public double? TauSeisT2C1 { get; set; }
    public double? TauSeisT2C2 { get; set; }
    public double? TauSeisT3C1 { get; set; }
    public double? TauSeisT3C2 { get; set; }
    public double? TauSeisT4C1 { get; set; }
    public double? TauSeisT4C2 { get; set; }
    public double? GammaInstNcr { get; set; }
    public double? GammaInstNuncr { get; set; }
    public double? GammaInstVconc { get; set; }
    public double? CcrSP { get; set; }
    /// <summary>
    /// A_TempLong and A_TempShort come as four numbered pairs, 1 to 4, the same count as the
    /// temperature range ids above.
    /// </summary>
    public int? A_TempLong1 { get; set; }
    public int? A_TempShort1 { get; set; }
    public int? A_TempLong2 { get; set; }
    public int? A_TempShort2 { get; set; }
    public int? A_TempLong3 { get; set; }
    public int? A_TempShort3 { get; set; }
    public int? A_TempLong4 { get; set; }
    public int? A_TempShort4 { get; set; }
    /// <summary>
    /// MaterialClassID through MaterialID hold the material class, steel id, grade, yield and
    /// ultimate values, and the IsBrittle flag.
    /// </summary>
    public int? MaterialClassID { get; set; }
    public int? MaterialSteelID { get; set; }
    public int? SpecificationID { get; set; }
    public string MaterialGrade { get; set; }
    public double? MaterialYield { get; set; }
    public double? MaterialUltimate { get; set; }
    public bool IsBrittle { get; set; }
    public int? MaterialID { get; set; }
    public int? InsertGeometryID { get; set; }
    public int? InsertFamilyID { get; set; }
    public double? NominalDiameter { get; set; }
    public string DisplayNominalDiameter { get; set; }
    public double? ThreadsPerInch { get; set; }
    public double? EffectiveSteelArea { get; set; }
    /// <summary>
    /// The F, C and H distances each come as a value plus Min and Max columns, while AH and AD have
    /// a single value each.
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
    public double? DrillBitNominalDiameter { get; set; }
    public double? AlphaSeismicV { get; set; }
    public int? InsertID { get; set; }
    public bool IsStandoffPermitted { get; set; }
    public bool IsClampingRequired { get; set; }
    public bool IsAnchorCrackApproved { get; set; }
    /// <summary>
    /// The nut and washer columns close the record: geometry ids and sizes for each, then the nut
    /// and washer family ids.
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
