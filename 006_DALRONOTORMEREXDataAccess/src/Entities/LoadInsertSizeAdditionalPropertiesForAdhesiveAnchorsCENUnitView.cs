/*
 * Holds one row of the database object named in the Table attribute, with one auto-property per
 * column, for a data-access layer using the DataAnnotations mapping. There is no logic or shared
 * state; values pass through get and set unchanged. Its properties match the CENDMN Unit class in
 * name and order, except that NominalDiameter is a double? rather than a string. Nearly all
 * numbers and IDs are nullable, while the four flags stay plain bool.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    /// <summary>
    /// The Table attribute binds the class to this name rather than the class name, so the string
    /// alone decides which object is read.
    /// </summary>
    [Table("vw_LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCENUnit")]
    public class LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCENUnitView
    {
        /// <summary>
        /// [Key] marks ACIChemicalID as the row identity for the mapping. It is declared int?, so
        /// code that uses it must handle a row where it has no value.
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
        public int? BaseMaterialID { get; set; }
        /// <summary>
        /// Every double? and int? here reads back null for a NULL column. GetValueOrDefault turns
        /// that null into 0, and a caller then cannot tell it apart from a stored zero.
        /// </summary>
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
        /// <summary>
        /// TempRangeID4 has an ID, but unlike ranges 1 to 3 it has no ShortTermLF partner in this
        /// class.
        /// </summary>
        public int? TempRangeID4 { get; set; }
        public double? FactorK7 { get; set; }
        public double? DLSNT1 { get; set; }
        public double? ULSNT1 { get; set; }
        public double? DLSV { get; set; }
        public double? ULSV { get; set; }
        /// <summary>
        /// ACIChemicalId differs from the key ACIChemicalID only in letter case. C# treats them as
        /// two separate properties, each holding its own value.
        /// </summary>
        public int? ACIChemicalId { get; set; }
        public int? HoleConditionID { get; set; }
        public string Category { get; set; }
        public double? Phi { get; set; }
        public double? HefMin { get; set; }
        public double? HefMax { get; set; }
        public double? TauUnCrackedT1 { get; set; }
        public double? TauCrackedT1 { get; set; }
        public double? TauUnCrackedT2 { get; set; }
        public double? TauCrackedT2 { get; set; }
        public double? TauUnCrackedT3 { get; set; }
        public double? TauCrackedT3 { get; set; }
        /// <summary>
        /// TauCrackedT4 has no uncracked T4 counterpart here; only the CENDMN class declares
        /// TauUncrackedT4.
        /// </summary>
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
        /// IsBrittle is a non-nullable bool, as are the three flags further down. A NULL cannot be
        /// held in it, and an instance created in code starts as false.
        /// </summary>
        public bool IsBrittle { get; set; }
        public int? MaterialID { get; set; }
        public int? InsertGeometryID { get; set; }
        public int? InsertFamilyID { get; set; }
        /// <summary>
        /// NominalDiameter is numeric here, so a missing diameter is null, whereas the CENDMN Unit
        /// class stores the same property as text.
        /// </summary>
        public double? NominalDiameter { get; set; }
        public string DisplayNominalDiameter { get; set; }
        public double? ThreadsPerInch { get; set; }
        public double? EffectiveSteelArea { get; set; }
        /// <summary>
        /// Each distance comes with Min and Max companions. Nothing here checks that the value lies
        /// between them, so any range rule belongs to the code that reads the row.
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
        public double? AlphaSeismicVC2 { get; set; }
        public int? InsertID { get; set; }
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
