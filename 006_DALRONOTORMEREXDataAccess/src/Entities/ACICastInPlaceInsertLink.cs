/*
 * Joins one ACICastInPlace, referenced by ACICastInPlaceID, to one insert ID, under its own Id
 * key.
 */
namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class ACICastInPlaceInsertLink
    {
        public int Id { get; set; }
        public int ACICastInPlaceID { get; set; }
        public int InsertID { get; set; }

        public virtual ACICastInPlace ACICastInPlace { get; set; }
    }
}
