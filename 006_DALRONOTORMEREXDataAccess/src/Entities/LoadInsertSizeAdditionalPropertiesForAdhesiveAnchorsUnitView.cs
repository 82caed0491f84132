/*
 * Maps each row of the database object vw_LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsUnit
 * onto a flat entity whose properties mirror its columns. Every int and double property is
 * nullable, so rows with missing values still load. The sibling class for
 * vw_LoadInsertSizeAdditionalPropertiesForAdhesiveAnchors has the same columns plus
 * KcUncrackedMetric and KcCrackedMetric, and makes many of its IDs and measurements non-nullable.
 * The bool flags are non-nullable in both classes. The class holds no logic: the data context
 * fills it and callers read it.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace DALRONO.TORMEREX.DataAccess.Entities
{ 
	/// <summary>
	/// Table names the database object the rows come from. No Column attributes override the
	/// mapping, so Entity Framework binds each property to the column with the same name, and
	/// renaming a property breaks its binding.
	/// </summary>
	[Table("vw_LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsUnit")]
	public class LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsUnitView
	{
		/// <summary>
		/// ACIChemicalID alone is the entity key, so in a tracked query, rows that share this value
		/// resolve to a single instance.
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
		/// <summary>
		/// Names switch here from TempRange{n}ID to TempRangeID{n}. Because each property binds to
		/// the column of the same name, keep the spelling as it stands. TempRangeID4 has no
		/// matching ShortTermLF4 in this class.
		/// </summary>
		public int? TempRangeID3 { get; set; }
		public double? ShortTermLF3 { get; set; }
		public int? TempRangeID4 { get; set; }
		public double? FactorK7 { get; set; }
		public double? DLSNT1 { get; set; }
		public double? ULSNT1 { get; set; }
		public double? DLSV { get; set; }
		public double? ULSV { get; set; }
		/// <summary>
		/// ACIChemicalId differs from the key ACIChemicalID only in letter case. C# keeps them as
		/// two separate properties, each bound to its own column name.
		/// </summary>
		public int? ACIChemicalId { get; set; }
		public int? HoleConditionID { get; set; }
		public int? ACIChemicalBondID { get; set; }
		public int? Category { get; set; }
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
		/// The T4 pair lists the cracked value first and spells Uncracked with a lowercase c,
		/// unlike T1 to T3. Both names must still match their columns.
		/// </summary>
		public double? TauCrackedT4 { get; set; }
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
		/// IsBrittle and the three Is flags further down are the only non-nullable value types
		/// here. A NULL in any of those columns makes Entity Framework throw when it materializes
		/// the row, instead of yielding null.
		/// </summary>
		public bool IsBrittle { get; set; }
		public int? MaterialID { get; set; }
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
