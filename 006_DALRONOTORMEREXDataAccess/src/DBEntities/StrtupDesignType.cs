/*
 * Holds one design type record: an integer ID, a name and a string TranslationMenuID.
 */
namespace DALRONO.TORMEREX.DataAccess.DBEntities
{
    public class StrtupDesignType
    {
        public int ID { get; set; }
        public string DesignTypeName { get; set; }
        public string TranslationMenuID { get; set; }
    }
}
