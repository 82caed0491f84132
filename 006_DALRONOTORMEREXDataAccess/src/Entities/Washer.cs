/*
 * Entity row for a washer, keyed by WasherID, with optional ids for its geometry, steel material
 * and coating.
 */
namespace DALRONO.TORMEREX.DataAccess.Entities
{
    using System;
    
    public class Washer
    {
        public int WasherID { get; set; }
        public Nullable<int> WasherGeometryID { get; set; }
        public Nullable<int> MaterialSteelID { get; set; }
        public Nullable<int> CoatingID { get; set; }
    }
}
