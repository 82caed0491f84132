/*
 * Describes a nut by Id and NutID, with nullable ids for geometry, steel material and coating, so
 * a nut may lack any of them.
 */
namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class HeadNut
    {
        public int Id { get; set; }
        public int NutID { get; set; }
        public int? NutGeometryID { get; set; }
        public int? MaterialSteelID { get; set; }
        public int? CoatingID { get; set; }
    }
}
