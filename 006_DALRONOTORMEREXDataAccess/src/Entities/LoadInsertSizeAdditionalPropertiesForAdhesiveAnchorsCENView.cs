/*
 * Maps one row of the SQL view named in the Table attribute, so Entity Framework can read it as an
 * entity and fill each property from the column of the same name. The class has only scalar
 * properties and no navigation properties, so no relationship is configured between the ID values
 * here. A nullable type lets its column come back NULL. The plain int, double and bool properties
 * need a value in every row, or loading that row throws.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    // Use EF6 annotations to map this to the existing SQL view
    [Table("vw_LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCEN")]
    public class LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCENView
    {
        /// <summary>
        /// Entity Framework identifies instances by this value alone. In a tracking query, every
        /// row that shares one ACIChemicalID resolves to the same object and keeps the first such
        /// row's columns, so distinct rows need distinct values here.
        /// </summary>
        [Key] public int ACIChemicalID { get; set; }

        /// <summary>
        /// As with the other plain int IDs, a NULL in this column makes Entity Framework throw
        /// while materializing the row; it does not default to zero.
        /// </summary>
        public int AnchorGroupId { get; set; }
        public int AnchorFamilyID { get; set; }
        public int DrillingMethodID { get; set; }
        public int OrganizationID { get; set; }
        public int? CoatingID { get; set; }
        public int AnchorID { get; set; }
        public int DrillBitID { get; set; }
        public int BaseMaterialID { get; set; }
        /// <summary>
        /// The Metric pair below is read from its own columns, and nothing in this class converts
        /// between the plain and the Metric Kc values.
        /// </summary>
        public double? KcUncracked { get; set; }
        public double? KcCracked { get; set; }
        public double? KcUncrackedMetric { get; set; }
        public double? KcCrackedMetric { get; set; }
        public double SpacingMin { get; set; }
        public double EdgeMin { get; set; }
        public double? EdgeMinReduced { get; set; }
        public double? AlphaSeismic { get; set; }
        public double? nExpUncr { get; set; }
        public double? nExpCr { get; set; }
        public double? nExpEq { get; set; }
        /// <summary>
        /// Four numbered temperature-range slots follow. Each is an ID paired with a ShortTermLF
        /// value, except slot four, which has an ID only. The naming shifts from TempRange1ID to
        /// TempRangeID3, and each property binds to the column spelled as it is.
        /// </summary>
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
        /// Differs from the key ACIChemicalID only in letter case. C# keeps them as two separate
        /// properties, each read from its own column, so code must pick the one it means.
        /// </summary>
        public int ACIChemicalId { get; set; }
        public int HoleConditionID { get; set; }
        public int ACIChemicalBondID { get; set; }
        public int? Category { get; set; }
        public double? Phi { get; set; }
        public double? HefMin { get; set; }
        public double? HefMax { get; set; }
        /// <summary>
        /// Columns are matched by name, not by position, so the reversed order of the T4 pair below
        /// has no effect on what each property receives.
        /// </summary>
        public double? TauUnCrackedT1 { get; set; }
        public double? TauCrackedT1 { get; set; }
        public double? TauUnCrackedT2 { get; set; }
        public double? TauCrackedT2 { get; set; }
        public double? TauUnCrackedT3 { get; set; }
        public double? TauCrackedT3 { get; set; }
        public double? TauCrackedT4 { get; set; }
        public double? TauUncrackedT4 { get; set; }
        /// <summary>
        /// Eight TauSeis columns follow, one for each T number from 1 to 4 combined with C1 or C2.
        /// </summary>
        public double? TauSeisT1C1 { get; set; }
        public double? TauSeisT1C2 { get; set; }
        public double? TauSeisT2C1 { get; set; }
        public double? TauSeisT2C2 { get; set; }
        public double? TauSeisT3C1 { get; set; }
        public double? TauSeisT3C2 { get; set; }
        public double? TauSeisT4C1 { get; set; }
        public double? TauSeisT4C2 { get; set; }
        /// <summary>
        /// The _100yr set repeats the eight cracked and uncracked Tau values and the eight TauSeis
        /// values as sixteen more columns. Of the three view classes, only this one has them.
        /// </summary>
        public double? TauUnCrackedT1_100yr { get; set; }
        public double? TauCrackedT1_100yr { get; set; }
        public double? TauUnCrackedT2_100yr { get; set; }
        public double? TauCrackedT2_100yr { get; set; }
        public double? TauCrackedT3_100yr { get; set; }
        public double? TauUnCrackedT3_100yr { get; set; }
        public double? TauUncrackedT4_100yr { get; set; }
        public double? TauCrackedT4_100yr { get; set; }
        public double? TauSeisT1C1_100yr { get; set; }
        public double? TauSeisT1C2_100yr { get; set; }
        public double? TauSeisT2C1_100yr { get; set; }
        public double? TauSeisT2C2_100yr { get; set; }
        public double? TauSeisT3C1_100yr { get; set; }
        public double? TauSeisT3C2_100yr { get; set; }
        public double? TauSeisT4C1_100yr { get; set; }
        public double? TauSeisT4C2_100yr { get; set; }
        public double? GammaInstNcr { get; set; }
        public double? GammaInstNuncr { get; set; }
        public double? GammaInstVconc { get; set; }
        public double? CcrSP { get; set; }
        /// <summary>
        /// All eight A_Temp values are non-nullable, so a row must supply each of them even when
        /// TempRangeID3 or TempRangeID4 above is NULL.
        /// </summary>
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
        public int? InsertFamilyID { get; set; }
        public double? NominalDiameter { get; set; }
        public string DisplayNominalDiameter { get; set; }
        public double? ThreadsPerInch { get; set; }
        public double? EffectiveSteelArea { get; set; }
        /// <summary>
        /// Each of the F, C and H distances has a value plus Min and Max columns, and this class
        /// does not check that the value lies between them.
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
        public double DrillBitNominalDiameter { get; set; }
        public double? AlphaSeismicV { get; set; }
        public double? AlphaSeismicVC2 { get; set; }
        public int InsertID { get; set; }
        public bool IsStandoffPermitted { get; set; }
        public bool IsClampingRequired { get; set; }
        public bool IsAnchorCrackApproved { get; set; }
        /// <summary>
        /// Every nut and washer property is nullable, so a row without nut or washer data still
        /// loads and reads those properties as null.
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
