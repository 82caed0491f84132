/*
 * Holds values for one embedment at one hole location in one base material. It is keyed by
 * ACIMechanicalEmbedmentID, which has no navigation property, so the embedment is looked up by ID.
 * DeckSize, Hmin, Cmin and the clearance values are nullable doubles.
 */
using System;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class ACIMechanicalDeck
    {
        public int ID { get; set; }
        public Nullable<int> ACIMechanicalEmbedmentID { get; set; }
        public Nullable<int> HoleLocationID { get; set; }
        public Nullable<int> BaseMaterialID { get; set; }
        public Nullable<double> DeckSize { get; set; }
        public Nullable<double> Hmin { get; set; }
        public Nullable<double> Cmin { get; set; }
        public Nullable<double> SminC { get; set; }
        /// <summary>
        /// NpUncr, NpCr, NpEq, Vsa and VsaEq are ints here but doubles in ACIMechanicalMaterial, so
        /// copying between the two needs a conversion.
        /// </summary>
        public Nullable<int> NpUncr { get; set; }
        public Nullable<int> NpCr { get; set; }
        public Nullable<int> NpEq { get; set; }
        public Nullable<int> Vsa { get; set; }
        public Nullable<int> VsaEq { get; set; }
        public Nullable<double> Clearance { get; set; }
        public Nullable<double> CminF { get; set; }
        public Nullable<int> TestStrength { get; set; }

        public virtual BaseMaterial BaseMaterial { get; set; }
        public virtual HoleLocation HoleLocation { get; set; }
    }
}
