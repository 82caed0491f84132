/*
 * Reads one row per ACIChemicalID from the view named in the Table attribute. The row holds bond
 * factors, edge and spacing limits, load factors and bond stresses for each temperature slot,
 * installation factors, steel material data and insert geometry. Almost every value column is
 * Nullable, so a NULL in the view becomes a null property instead of stopping the read. Callers
 * therefore check HasValue or use GetValueOrDefault before any arithmetic. IsBrittle, InsertID and
 * the three flags at the end are not nullable and need a value in every row.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace DALRONO.TORMEREX.DataAccess.Entities
{
    /// <summary>
    /// The mapping uses this view name exactly as written.
    /// </summary>
    [Table("vw_LoadAdditionalPropertiesForChemicalAnchorsOnACIChemicalIdIDUnit")]
    public class LoadAdditionalPropertiesForChemicalAnchorsOnACIChemicalIdIDUnitView
    {
        /// <summary>
        /// ACIChemicalID is the row identity, so the view must give one row per ACIChemicalID for
        /// rows to be told apart.
        /// </summary>
        [Key]
        public int ACIChemicalID { get; set; }
        /// <summary>
        /// AnchorID is nullable and not the key, so a row may have no anchor, and several rows may
        /// share one.
        /// </summary>
        public Nullable<int> AnchorID { get; set; }
        public Nullable<int> DrillBitID { get; set; }
        public Nullable<int> BaseMaterialID { get; set; }
        public Nullable<double> KcUncracked { get; set; }
        public Nullable<double> KcCracked { get; set; }
        public Nullable<double> SpacingMin { get; set; }
        public Nullable<double> EdgeMin { get; set; }
        public Nullable<double> EdgeMinReduced { get; set; }
        public Nullable<double> AlphaSeismic { get; set; }
        public Nullable<double> nExpUncr { get; set; }
        public Nullable<double> nExpCr { get; set; }
        /// <summary>
        /// Each temperature slot pairs a range ID with a short-term load factor. The third slot's
        /// name, TempRangeID3, is spelled differently from the first two and must stay so to match
        /// its column.
        /// </summary>
        public Nullable<int> TempRange1ID { get; set; }
        public Nullable<double> ShortTermLF1 { get; set; }
        public Nullable<int> TempRange2ID { get; set; }
        public Nullable<double> ShortTermLF2 { get; set; }
        public Nullable<int> TempRangeID3 { get; set; }
        public Nullable<double> ShortTermLF3 { get; set; }
        public Nullable<int> ACIChemicalBondID { get; set; }
        public Nullable<int> HoleConditionID { get; set; }
        public Nullable<int> Category { get; set; }
        public Nullable<double> Phi { get; set; }
        public Nullable<double> HefMin { get; set; }
        public Nullable<double> HefMax { get; set; }
        /// <summary>
        /// The uncracked bond stresses cover three slots and the cracked ones four; TauCrackedT4
        /// has no uncracked partner in this class.
        /// </summary>
        public Nullable<double> TauUnCrackedT1 { get; set; }
        public Nullable<double> TauCrackedT1 { get; set; }
        public Nullable<double> TauUnCrackedT2 { get; set; }
        public Nullable<double> TauCrackedT2 { get; set; }
        public Nullable<double> TauUnCrackedT3 { get; set; }
        public Nullable<double> TauCrackedT3 { get; set; }
        public Nullable<double> TauCrackedT4 { get; set; }
        /// <summary>
        /// The seismic bond stresses go per temperature slot, each with a C1 and a C2 column.
        /// </summary>
        public Nullable<double> TauSeisT1C1 { get; set; }
        public Nullable<double> TauSeisT1C2 { get; set; }
        public Nullable<double> TauSeisT2C1 { get; set; }
        public Nullable<double> TauSeisT2C2 { get; set; }
        public Nullable<double> TauSeisT3C1 { get; set; }
        public Nullable<double> TauSeisT3C2 { get; set; }
        public Nullable<double> TauSeisT4C1 { get; set; }
        public Nullable<double> TauSeisT4C2 { get; set; }
        public Nullable<double> GammaInstNcr { get; set; }
        public Nullable<double> GammaInstNuncr { get; set; }
        public Nullable<double> GammaInstVconc { get; set; }
        public Nullable<double> CcrSP { get; set; }
        /// <summary>
        /// The long and short A_Temp values are nullable ints for four slots.
        /// </summary>
        public Nullable<int> A_TempLong1 { get; set; }
        public Nullable<int> A_TempShort1 { get; set; }
        public Nullable<int> A_TempLong2 { get; set; }
        public Nullable<int> A_TempShort2 { get; set; }
        public Nullable<int> A_TempLong3 { get; set; }
        public Nullable<int> A_TempShort3 { get; set; }
        public Nullable<int> A_TempLong4 { get; set; }
        public Nullable<int> A_TempShort4 { get; set; }
        public Nullable<int> MaterialClassID { get; set; }
        public Nullable<int> MaterialSteelID { get; set; }
        public Nullable<int> SpecificationID { get; set; }
        public string MaterialGrade { get; set; }
        public Nullable<double> MaterialYield { get; set; }
        public Nullable<double> MaterialUltimate { get; set; }
        /// <summary>
        /// IsBrittle is a plain bool among nullable material columns, so a NULL in its column
        /// cannot be read into this type.
        /// </summary>
        public bool IsBrittle { get; set; }
        public Nullable<int> MaterialID { get; set; }
        public Nullable<int> InsertGeometryID { get; set; }
        public Nullable<int> InsertFamilyID { get; set; }
        public Nullable<double> NominalDiameter { get; set; }
        public string DisplayNominalDiameter { get; set; }
        public Nullable<double> ThreadsPerInch { get; set; }
        public Nullable<double> EffectiveSteelArea { get; set; }
        public Nullable<double> DistanceF { get; set; }
        public Nullable<double> DistanceFMin { get; set; }
        public Nullable<double> DistanceFMax { get; set; }
        public Nullable<double> DistanceC { get; set; }
        public Nullable<double> DistanceCMin { get; set; }
        public Nullable<double> DistanceCMax { get; set; }
        public Nullable<double> DistanceH { get; set; }
        public Nullable<double> DistanceHMin { get; set; }
        public Nullable<double> DistanceHMax { get; set; }
        public Nullable<double> DistanceAH { get; set; }
        public Nullable<double> DistanceAD { get; set; }
        public Nullable<double> BearingArea { get; set; }
        public Nullable<double> DrillBitNominalDiameter { get; set; }
        /// <summary>
        /// AlphaSeismicV and AlphaSeismicVC2 hold the C1 and C2 variants, next to AlphaSeismic
        /// above.
        /// </summary>
        public Nullable<double> AlphaSeismicV { get; set; }
        public Nullable<double> AlphaSeismicVC2 { get; set; }

        /// <summary>
        /// InsertID is a non-nullable int, while InsertGeometryID and InsertFamilyID above are
        /// nullable. It therefore needs a value in every row, and on an object built in code it is
        /// 0 until set.
        /// </summary>
        public int InsertID { get; set; }
        /// <summary>
        /// These three flags are non-nullable bool, unlike the columns around them, and start false
        /// on an instance made in code.
        /// </summary>
        public bool IsStandoffPermitted { get; set; }
        public bool IsClampingRequired { get; set; }
        public bool IsAnchorCrackApproved { get; set; }
    }
}
