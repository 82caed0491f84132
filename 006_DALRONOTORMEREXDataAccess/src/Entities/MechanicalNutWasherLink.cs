/*
 * Link row tying one ACIMechanicalID to an optional NutID and an optional WasherID.
 */
namespace DALRONO.TORMEREX.DataAccess.Entities
{
    using System;
    
    public class MechanicalNutWasherLink
    {
        public int Id { get; set; }
        public int ACIMechanicalID { get; set; }
        public Nullable<int> NutID { get; set; }
        public Nullable<int> WasherID { get; set; }
    }
}
