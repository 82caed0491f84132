/*
 * Maps one row of the SQL view named in the Table attribute for Entity Framework, filling each
 * property from the column of the same name. Compared with the two sibling view classes, nearly
 * every column here is nullable, so rows missing IDs, limits or material data still load. Only the
 * key, AnchorGroupId, AnchorFamilyID, MaterialID, IsStandoffPermitted, IsClampingRequired and
 * IsAnchorCrackApproved must be non-null. It has no Metric Kc columns, no _100yr set and no
 * separate ACIChemicalId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    // Use EF6 annotations to map this to the existing SQL view
    [Table("vw_LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsDMNUnit")]
    public class LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsDMNUnitView
    {
        /// <summary>
        /// As in the other view classes, Entity Framework tracks rows by this value, so rows that
        /// share it resolve to one object in a tracking query.
        /// </summary>
        [Key] public int ACIChemicalID { get; set; }

        /// <summary>
        /// AnchorGroupId and AnchorFamilyID stay non-nullable while the IDs after them are
        /// nullable, so a NULL in either of these two columns makes loading the row throw.
        /// </summary>
        public int AnchorGroupId { get; set; }
        public int AnchorFamilyID { get; set; }
        /// <summary>
        /// This ID is nullable here but non-nullable in the DMN view class, so code reading these
        /// IDs must handle null, for example with HasValue or the ?? operator.
        /// </summary>
        public int? DrillingMethodID { get; set; }
        public int? OrganizationID { get; set; }
        public int? CoatingID { get; set; }
        public int? AnchorID { get; set; }
        public int? DrillBitID { get; set; }
        public int? BaseMaterialID { get; set; }
        public double? KcUncracked { get; set; }
        public double? KcCracked { get; set; }
        public double? SpacingMin { get; set; }
        public double? EdgeMin { get; set; }
        public double? EdgeMinReduced { get; set; }
        public double? AlphaSeismic { get; set; }
        public double? nExpUncr { get; set; }
        public double? nExpCr { get; set; }
        public double? nExpEq { get; set; }
        public int? TempRange1ID { get; set; }
        public double? ShortTermLF1 { get; set; }
        public int? TempRange2ID { get; set; }
        public double? ShortTermLF2 { get; set; }
        public int? TempRangeID3 { get; set; }
        public double? ShortTermLF3 { get; set; }
        public int? TempRangeID4 { get; set; }
        public double? FactorK7 { get; set; }
        public double? DLSNT1 { get; set; }
        public double? ULSNT1 { get; set; }
        public double? DLSV { get; set; }
        public double? ULSV { get; set; }
        /// <summary>
        /// ACIChemicalBondID comes before HoleConditionID here, the reverse of the other classes.
        /// Mapping is by name, so the order has no effect.
        /// </summary>
        public int? ACIChemicalBondID { get; set; }
        public int? HoleConditionID { get; set; }
        public int? Category { get; set; }
        public double? Phi { get; set; }
        public double? HefMin { get; set; }
        public double? HefMax { get; set; }
        public double? TauUnCrackedT1 { get; set; }
        public double? TauCrackedT1 { get; set; }
        public double? TauUnCrackedT2 { get; set; }
        public double? TauCrackedT2 { get; set; }
        public double? TauUnCrackedT3 { get; set; }
        /// <summary>
        /// TauUncrackedT4 sits before TauCrackedT3 in this class. Because columns bind by name,
        /// each property still receives its own value.
        /// </summary>
        public double? TauUncrackedT4 { get; set; }
        public double? TauCrackedT3 { get; set; }
        public double? TauCrackedT4 { get; set; }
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
        /// The A_Temp values are nullable here, unlike in both other view classes, so a row may
        /// leave any of them empty.
        /// </summary>
        public int? A_TempLong1 { get; set; }
        public int? A_TempShort1 { get; set; }
        public int? A_TempLong2 { get; set; }
        public int? A_TempShort2 { get; set; }
        public int? A_TempLong3 { get; set; }
        public int? A_TempShort3 { get; set; }
        public int? A_TempLong4 { get; set; }
        public int? A_TempShort4 { get; set; }
        public int? MaterialClassID { get; set; }
        public int? MaterialSteelID { get; set; }
        public int? SpecificationID { get; set; }
        public string MaterialGrade { get; set; }
        public double? MaterialYield { get; set; }
        public double? MaterialUltimate { get; set; }
        /// <summary>
        /// IsBrittle is bool? here, so null is a third state distinct from false, and code testing
        /// it must decide which way null counts.
        /// </summary>
        public bool? IsBrittle { get; set; }
        /// <summary>
        /// MaterialID stays non-nullable among the nullable material properties, so the view must
        /// supply it in every row.
        /// </summary>
        public int MaterialID { get; set; }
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
        public double? DrillBitNominalDiameter { get; set; }
        public double? AlphaSeismicV { get; set; }
        public double? AlphaSeismicVC2 { get; set; }
        public int? InsertID { get; set; }
        /// <summary>
        /// These three flags are plain bool, unlike IsBrittle above, so a NULL in any of them fails
        /// the row load.
        /// </summary>
        public bool IsStandoffPermitted { get; set; }
        public bool IsClampingRequired { get; set; }
        public bool IsAnchorCrackApproved { get; set; }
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
