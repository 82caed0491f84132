/*
 * Holds one row of the vw_LoadAdditionalPropertiesForChemicalAnchorsOnACIChemicalIdID view, keyed
 * by ACIChemicalID, with each property read from the column of the same name. Almost every value
 * here is nullable, including Phi, HefMin and HefMax, so rows with gaps still load. Only the four
 * bool flags require a value. Unlike the adhesive view, it has one MaterialGrade string instead of
 * language variants, no approval or image fields, and ShortTermLF and Tau values typed as double?.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_LoadAdditionalPropertiesForChemicalAnchorsOnACIChemicalIdID")]
    public class LoadAdditionalPropertiesForChemicalAnchorsOnACIChemicalIdIDView
    {
        /// <summary>
        /// The key is a nullable int on ACIChemicalID, not AnchorID. Under key-based identity, rows
        /// sharing an ACIChemicalID but differing in AnchorID count as one entity.
        /// </summary>
        [Key]
        public int? ACIChemicalID { get; set; }

        public int? AnchorID { get; set; }
        public int? DrillBitID { get; set; }
        public int? BaseMaterialID { get; set; }
        /// <summary>
        /// There is only one Kc pair, with no metric counterparts.
        /// </summary>
        public double? KcUncracked { get; set; }
        public double? KcCracked { get; set; }
        public double? SpacingMin { get; set; }
        public double? EdgeMin { get; set; }
        public double? EdgeMinReduced { get; set; }
        public double? AlphaSeismic { get; set; }
        public double? nExpUncr { get; set; }
        public double? nExpCr { get; set; }
        public int? TempRange1ID { get; set; }
        /// <summary>
        /// The ShortTermLF values are double?, so fractional values load unchanged, whereas the
        /// adhesive view holds them as int.
        /// </summary>
        public double? ShortTermLF1 { get; set; }
        public int? TempRange2ID { get; set; }
        public double? ShortTermLF2 { get; set; }
        public int? TempRangeID3 { get; set; }
        public double? ShortTermLF3 { get; set; }
        public int? HoleConditionID { get; set; }
        public int? ACIChemicalBondID { get; set; }
        public int? Category { get; set; }
        public double? Phi { get; set; }
        public double? HefMin { get; set; }
        public double? HefMax { get; set; }
        /// <summary>
        /// The Tau values are double?. Arithmetic on one that is null produces null instead of
        /// throwing, so check HasValue first.
        /// </summary>
        public double? TauUnCrackedT1 { get; set; }
        public double? TauCrackedT1 { get; set; }
        public double? TauUnCrackedT2 { get; set; }
        public double? TauCrackedT2 { get; set; }
        public double? TauUnCrackedT3 { get; set; }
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
        /// <summary>
        /// A single MaterialGrade string takes the place of the per-language grade columns found in
        /// the other two views.
        /// </summary>
        public string MaterialGrade { get; set; }
        public double? MaterialYield { get; set; }
        public double? MaterialUltimate { get; set; }
        /// <summary>
        /// IsBrittle is a plain bool here, so a NULL in the column cannot be materialized. The
        /// other two views type it as bool?.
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
        /// <summary>
        /// These three flags are non-nullable like IsBrittle, so every row must supply them.
        /// </summary>
        public bool IsStandoffPermitted { get; set; }
        public bool IsClampingRequired { get; set; }
        public bool IsAnchorCrackApproved { get; set; }
    }
}
