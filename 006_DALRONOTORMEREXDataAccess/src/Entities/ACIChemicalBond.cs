/*
 * Holds values for one ACIChemical record under one hole condition: Phi, a HefMin–HefMax range, a
 * Category, and Tau and Gamma factors. Tau values come as cracked/uncracked pairs for temperature
 * slots T1–T4. Seismic Tau values come for each slot under C1 and C2. The class has no navigation
 * properties, so the parent chemical row and the hole condition are resolved through their IDs.
 * Every value is nullable.
 */
using System;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class ACIChemicalBond
    {
        public int ID { get; set; }
        /// <summary>
        /// Nullable links to ACIChemical and to a hole condition row; a null ID leaves the record
        /// unattached.
        /// </summary>
        public Nullable<int> ACIChemicalID { get; set; }
        public Nullable<int> HoleConditionID { get; set; }
        public Nullable<double> Phi { get; set; }
        public Nullable<double> HefMin { get; set; }
        public Nullable<double> HefMax { get; set; }
        public Nullable<int> Category { get; set; }
        /// <summary>
        /// Slot numbers T1–T4 line up with the T1–T4 suffixes in ACIChemical's DLS/ULS fields.
        /// </summary>
        public Nullable<double> TauUncrackedT1 { get; set; }
        public Nullable<double> TauCrackedT1 { get; set; }
        public Nullable<double> TauUncrackedT2 { get; set; }
        public Nullable<double> TauCrackedT2 { get; set; }
        public Nullable<double> TauUncrackedT3 { get; set; }
        public Nullable<double> TauCrackedT3 { get; set; }
        public Nullable<double> TauUncrackedT4 { get; set; }
        public Nullable<double> TauCrackedT4 { get; set; }
        /// <summary>
        /// Seismic Tau values are indexed by slot (T1–T4) and then by C1 or C2, giving eight
        /// fields.
        /// </summary>
        public Nullable<double> TauSeisT1C1 { get; set; }
        public Nullable<double> TauSeisT2C1 { get; set; }
        public Nullable<double> TauSeisT3C1 { get; set; }
        public Nullable<double> TauSeisT4C1 { get; set; }
        public Nullable<double> TauSeisT1C2 { get; set; }
        public Nullable<double> TauSeisT2C2 { get; set; }
        public Nullable<double> TauSeisT3C2 { get; set; }
        public Nullable<double> TauSeisT4C2 { get; set; }
        public Nullable<double> GammaInstNuncr { get; set; }
        public Nullable<double> GammaInstNcr { get; set; }
        public Nullable<double> GammaInstVconc { get; set; }
        public Nullable<double> CcrSP { get; set; }
        /// <summary>
        /// The _100yr set duplicates every Tau and Gamma field. Phi, HefMin, HefMax, Category and
        /// CcrSP have no _100yr version and are shared by both sets.
        /// </summary>
        public Nullable<double> TauUncrackedT1_100yr { get; set; }
        public Nullable<double> TauCrackedT1_100yr { get; set; }
        public Nullable<double> TauUncrackedT2_100yr { get; set; }
        public Nullable<double> TauCrackedT2_100yr { get; set; }
        public Nullable<double> TauUncrackedT3_100yr { get; set; }
        public Nullable<double> TauCrackedT3_100yr { get; set; }
        public Nullable<double> TauUncrackedT4_100yr { get; set; }
        public Nullable<double> TauCrackedT4_100yr { get; set; }
        public Nullable<double> TauSeisT1C1_100yr { get; set; }
        public Nullable<double> TauSeisT2C1_100yr { get; set; }
        public Nullable<double> TauSeisT3C1_100yr { get; set; }
        public Nullable<double> TauSeisT4C1_100yr { get; set; }
        public Nullable<double> TauSeisT1C2_100yr { get; set; }
        public Nullable<double> TauSeisT2C2_100yr { get; set; }
        public Nullable<double> TauSeisT3C2_100yr { get; set; }
        public Nullable<double> TauSeisT4C2_100yr { get; set; }
        public Nullable<double> GammaInstNuncr_100yr { get; set; }
        public Nullable<double> GammaInstNcr_100yr { get; set; }
        public Nullable<double> GammaInstVconc_100yr { get; set; }
    }
}
