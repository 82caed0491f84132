/*
 * Holds the numeric data for one anchor, drill bit and base material combination. It keeps cracked
 * and uncracked Kc factors, nExp exponents, up to three temperature range IDs each paired with a
 * ShortTermLF value, and DLS/ULS values. Every value is nullable, so a missing column stays null
 * rather than zero. Navigation references expose the Anchor, BaseMaterial, DrillBit and
 * SettingAccessory rows.
 */
using System;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class ACIChemical
    {
        public int ID { get; set; }
        /// <summary>
        /// AnchorID, DrillBitID and BaseMaterialID match the Anchor, DrillBit and BaseMaterial
        /// navigation properties below.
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
        public Nullable<double> nExpEq { get; set; }
        /// <summary>
        /// TempRange1ID pairs with ShortTermLF1, TempRange2ID with ShortTermLF2 and TempRangeID3
        /// with ShortTermLF3. Use the names exactly as written, because they follow two patterns.
        /// </summary>
        public Nullable<int> TempRange1ID { get; set; }
        public Nullable<double> ShortTermLF1 { get; set; }
        public Nullable<int> TempRange2ID { get; set; }
        public Nullable<double> ShortTermLF2 { get; set; }
        public Nullable<int> TempRangeID3 { get; set; }
        public Nullable<double> ShortTermLF3 { get; set; }
        public Nullable<int> SettingAccesoryID { get; set; }
        /// <summary>
        /// These hold metric values kept alongside KcUncracked and KcCracked, so the caller picks
        /// the pair that matches the unit system.
        /// </summary>
        public Nullable<double> KcUncrackedMetric { get; set; }
        public Nullable<double> KcCrackedMetric { get; set; }
        public Nullable<int> TempRangeID4 { get; set; }
        public Nullable<double> FactorK7 { get; set; }
        /// <summary>
        /// N values come in one DLS/ULS pair for each temperature slot T1–T4, while V has a single
        /// DLS/ULS pair.
        /// </summary>
        public Nullable<double> DLS_N_T1 { get; set; }
        public Nullable<double> ULS_N_T1 { get; set; }
        public Nullable<double> DLS_N_T2 { get; set; }
        public Nullable<double> ULS_N_T2 { get; set; }
        public Nullable<double> DLS_N_T3 { get; set; }
        public Nullable<double> ULS_N_T3 { get; set; }
        public Nullable<double> DLS_N_T4 { get; set; }
        public Nullable<double> ULS_N_T4 { get; set; }
        public Nullable<double> DLS_V { get; set; }
        public Nullable<double> ULS_V { get; set; }
        /// <summary>
        /// The _100yr block repeats nExpUncr, nExpCr and the full DLS/ULS set. It has no nExpEq
        /// counterpart.
        /// </summary>
        public Nullable<double> nExpUncr_100yr { get; set; }
        public Nullable<double> nExpCr_100yr { get; set; }
        public Nullable<double> DLS_N_T1_100yr { get; set; }
        public Nullable<double> ULS_N_T1_100yr { get; set; }
        public Nullable<double> DLS_N_T2_100yr { get; set; }
        public Nullable<double> ULS_N_T2_100yr { get; set; }
        public Nullable<double> DLS_N_T3_100yr { get; set; }
        public Nullable<double> ULS_N_T3_100yr { get; set; }
        public Nullable<double> DLS_N_T4_100yr { get; set; }
        public Nullable<double> ULS_N_T4_100yr { get; set; }
        public Nullable<double> DLS_V_100yr { get; set; }
        public Nullable<double> ULS_V_100yr { get; set; }

        /// <summary>
        /// No temperature range ID has a navigation property here, so those rows are looked up by
        /// ID.
        /// </summary>
        public virtual Anchor Anchor { get; set; }
        public virtual BaseMaterial BaseMaterial { get; set; }
        public virtual DrillBit DrillBit { get; set; }
        public virtual SettingAccessory SettingAccessory { get; set; }
    }
}
