/*
 * Holds the values for one embedment depth of an ACIMechanical record. These include nominal and
 * effective embedment, hole depth, anchor lengths, K factors, nExp exponents, torque and Gamma
 * factors. ACIMechanicalID and the ACIMechanical back-reference tie each row to its parent, which
 * lists it in ACIMechanicalEmbedments.
 */
using System;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class ACIMechanicalEmbedment
    {
        public int ID { get; set; }
        public Nullable<int> ACIMechanicalID { get; set; }
        public Nullable<double> EmbedmentNominal { get; set; }
        public Nullable<double> EmbedmentEffective { get; set; }
        public Nullable<double> HoleDepth { get; set; }
        public Nullable<double> AnchorLength { get; set; }
        public Nullable<double> AnchorLengthEffective { get; set; }
        public Nullable<int> Category { get; set; }
        /// <summary>
        /// Kuncr and Kcr each have a Metric twin, so the caller selects the value that matches the
        /// active unit system.
        /// </summary>
        public Nullable<double> Kuncr { get; set; }
        public Nullable<double> KuncrMetric { get; set; }
        public Nullable<double> Kcr { get; set; }
        public Nullable<double> KcrMetric { get; set; }
        /// <summary>
        /// FutaN, InstallationTorque and FyaN are whole numbers, while most other values here are
        /// doubles.
        /// </summary>
        public Nullable<int> FutaN { get; set; }
        public Nullable<double> Nsa { get; set; }
        public Nullable<double> nExpUc { get; set; }
        public Nullable<double> nExpCr { get; set; }
        public Nullable<double> nExpEq { get; set; }
        public Nullable<int> InstallationTorque { get; set; }
        public Nullable<int> FyaN { get; set; }
        public Nullable<double> FactorK7 { get; set; }
        public Nullable<double> M0Rks { get; set; }
        /// <summary>
        /// The Gamma factors are split by action (N, V) and by cracked/uncracked state.
        /// </summary>
        public Nullable<double> GammaMsN { get; set; }
        public Nullable<double> GammaMsV { get; set; }
        public Nullable<double> GammaInstMcUncr { get; set; }
        public Nullable<double> GammaInstMcCr { get; set; }
        public Nullable<double> GammaInstMpUncr { get; set; }
        public Nullable<double> GammaInstMpCr { get; set; }
        public Nullable<double> GammaInstMspUncr { get; set; }
        public Nullable<double> GammaInstMspCr { get; set; }
        public Nullable<double> GammaInstVconc { get; set; }

        public virtual ACIMechanical ACIMechanical { get; set; }
    }
}
