/*
 * Stores a bar diameter, a DepthMin–DepthMax range and a Ccmin value for an anchor and drill bit.
 * It owns ACIChemicalPIRInsertLink rows that attach insert IDs.
 */
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class ACIChemicalPIR
    {
        /// <summary>
        /// The link collection starts as an empty HashSet, so links can be added to a new object
        /// without a null check.
        /// </summary>
        public ACIChemicalPIR()
        {
            this.ACIChemicalPIRInsertLinks = new HashSet<ACIChemicalPIRInsertLink>();
        }

        public int ID { get; set; }
        public Nullable<int> AnchorID { get; set; }
        public Nullable<int> DrillBitID { get; set; }
        public Nullable<double> BarDiameter { get; set; }
        public Nullable<double> DepthMin { get; set; }
        public Nullable<double> DepthMax { get; set; }
        public Nullable<double> Ccmin { get; set; }

        public virtual Anchor Anchor { get; set; }
        public virtual DrillBit DrillBit { get; set; }
        public virtual ICollection<ACIChemicalPIRInsertLink> ACIChemicalPIRInsertLinks { get; set; }
    }
}
