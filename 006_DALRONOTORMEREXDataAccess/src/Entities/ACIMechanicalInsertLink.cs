/*
 * Joins one ACIMechanical to one insert ID and, unlike the other link classes, carries a per-link
 * AlphaSeismicV value.
 */
using System;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class ACIMechanicalInsertLink
    {
        public int Id { get; set; }
        public int ACIMechanicalID { get; set; }
        public int InsertID { get; set; }
        public Nullable<double> AlphaSeismicV { get; set; }

        public virtual ACIMechanical ACIMechanical { get; set; }

    }
}
