/*
 * Holds one row of the database object named in the Table attribute as auto-properties, one per
 * column, for a data-access layer using the DataAnnotations mapping. Values pass through get and
 * set unchanged, and instances share no state. Unlike the two Unit classes, most IDs and several
 * measures here are non-nullable int, double or bool. Those columns must never be NULL for a row
 * to fit this shape, and an instance built in code starts them at 0 or false.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCENDMN")]
    public class LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCENDMNView
    {
        /// <summary>
        /// [Key] marks ACIChemicalID as the row identity. As a plain int it always has a value,
        /// which is 0 on an instance created with new.
        /// </summary>
        [Key]
        public int ACIChemicalID { get; set; }
        public int AnchorGroupId { get; set; }
        public int AnchorFamilyID { get; set; }
        public int DrillingMethodID { get; set; }
        public int OrganizationID { get; set; }
        public int CoatingID { get; set; }
        public int AnchorID { get; set; }
        public int DrillBitID { get; set; }
        public int BaseMaterialID { get; set; }
        public double? KcUncracked { get; set; }
        public double? KcCracked { get; set; }
        /// <summary>
        /// Of the three classes, only this one carries the Metric pair; the Unit classes have just
        /// KcUncracked and KcCracked.
        /// </summary>
        public double? KcUncrackedMetric { get; set; }
        public double? KcCrackedMetric { get; set; }
        /// <summary>
        /// SpacingMin and EdgeMin are non-nullable, while EdgeMinReduced is nullable, so only the
        /// reduced edge can be absent for a row.
        /// </summary>
        public double SpacingMin { get; set; }
        public double EdgeMin { get; set; }
        public double? EdgeMinReduced { get; set; }
        public double? AlphaSeismic { get; set; }
        public double? nExpUncr { get; set; }
        public double? nExpCr { get; set; }
        public double? nExpEq { get; set; }
        public int TempRange1ID { get; set; }
        public double ShortTermLF1 { get; set; }
        public int TempRange2ID { get; set; }
        public double ShortTermLF2 { get; set; }
        public int TempRangeID3 { get; set; }
        public double ShortTermLF3 { get; set; }
        public int? TempRangeID4 { get; set; }
        public double? FactorK7 { get; set; }
        public double? DLSNT1 { get; set; }
        public double? ULSNT1 { get; set; }
        public double? DLSV { get; set; }
        public double? ULSV { get; set; }
        /// <summary>
        /// ACIChemicalId and the key ACIChemicalID differ only by letter case and are two separate
        /// int properties. ACIChemicalBondID, declared next, appears in none of the other classes.
        /// </summary>
        public int ACIChemicalId { get; set; }
        public int HoleConditionID { get; set; }
        public int ACIChemicalBondID { get; set; }
        /// <summary>
        /// Category is an int here but a string in both Unit classes, so code shared across them
        /// must convert it.
        /// </summary>
        public int Category { get; set; }
        public double Phi { get; set; }
        public double HefMin { get; set; }
        public double HefMax { get; set; }
        public double? TauUnCrackedT1 { get; set; }
        public double? TauCrackedT1 { get; set; }
        public double? TauUnCrackedT2 { get; set; }
        public double? TauCrackedT2 { get; set; }
        public double? TauUnCrackedT3 { get; set; }
        public double? TauCrackedT3 { get; set; }
        public double? TauCrackedT4 { get; set; }
        /// <summary>
        /// Only this class has an uncracked T4 value. Its name spells Uncracked with a lowercase c,
        /// unlike TauUnCrackedT1 to T3, and each property maps by its exact name.
        /// </summary>
        public double? TauUncrackedT4 { get; set; }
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
        public int A_TempLong1 { get; set; }
        public int A_TempShort1 { get; set; }
        public int A_TempLong2 { get; set; }
        public int A_TempShort2 { get; set; }
        public int A_TempLong3 { get; set; }
        public int A_TempShort3 { get; set; }
        public int A_TempLong4 { get; set; }
        public int A_TempShort4 { get; set; }
        public int MaterialClassID { get; set; }
        public int MaterialSteelID { get; set; }
        public int SpecificationID { get; set; }
        public string MaterialGrade { get; set; }
        public double MaterialYield { get; set; }
        public double MaterialUltimate { get; set; }
        public bool IsBrittle { get; set; }
        public int MaterialID { get; set; }
        public int InsertGeometryID { get; set; }
        public int InsertFamilyID { get; set; }
        /// <summary>
        /// NominalDiameter is a non-nullable double here, while DisplayNominalDiameter stays a
        /// string, as in the other two classes.
        /// </summary>
        public double NominalDiameter { get; set; }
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
        /// <summary>
        /// DrillBitNominalDiameter and InsertID must always have values. The nut and washer fields
        /// below are all nullable, so a row can have a drill bit and insert but no nut or washer
        /// data.
        /// </summary>
        public double DrillBitNominalDiameter { get; set; }
        public double? AlphaSeismicV { get; set; }
        public double? AlphaSeismicVC2 { get; set; }
        public int InsertID { get; set; }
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
