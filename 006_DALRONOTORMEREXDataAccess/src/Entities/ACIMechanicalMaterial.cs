/*
 * Holds the base-material-specific values for one embedment: minimum thickness, edge and spacing
 * limits, Np and Vsa values with their seismic C2 variants, critical distances and displacements.
 * ACIMechanicalEmbedmentID has no navigation property; BaseMaterial is the only reference.
 */
using System;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class ACIMechanicalMaterial
    {
        public int ID { get; set; }
        public Nullable<int> ACIMechanicalEmbedmentID { get; set; }
        public Nullable<int> BaseMaterialID { get; set; }
        public Nullable<double> Hmin { get; set; }
        public Nullable<double> Cmin { get; set; }
        public Nullable<double> SminC { get; set; }
        public Nullable<double> Smin { get; set; }
        public Nullable<double> CminS { get; set; }
        public Nullable<double> Cac { get; set; }
        /// <summary>
        /// These Np and Vsa values are doubles, while ACIMechanicalDeck stores the same names as
        /// ints.
        /// </summary>
        public Nullable<double> NpUncr { get; set; }
        public Nullable<double> NpCr { get; set; }
        public Nullable<double> NpEq { get; set; }
        public Nullable<double> Vsa { get; set; }
        public Nullable<double> VsaEq { get; set; }
        public Nullable<double> Clearance { get; set; }
        public Nullable<int> FyaV { get; set; }
        public Nullable<int> FutaV { get; set; }
        public Nullable<int> TestStrength { get; set; }
        /// <summary>
        /// The C2 variants sit beside NpEq and VsaEq and do not replace them.
        /// </summary>
        public Nullable<double> NpEqC2 { get; set; }
        public Nullable<double> VsaEqC2 { get; set; }
        public Nullable<double> AlphaGap { get; set; }
        public Nullable<double> ScrN { get; set; }
        public Nullable<double> CcrN { get; set; }
        public Nullable<double> ScrSP { get; set; }
        public Nullable<double> CcrSP { get; set; }
        /// <summary>
        /// Displacements come as DLS and ULS values for N and for V.
        /// </summary>
        public Nullable<double> DispDlsN { get; set; }
        public Nullable<double> DispUlsN { get; set; }
        public Nullable<double> DispDlsV { get; set; }
        public Nullable<double> DispUlsV { get; set; }

        public virtual BaseMaterial BaseMaterial { get; set; }
    }
}
