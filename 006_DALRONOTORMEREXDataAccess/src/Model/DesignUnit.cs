/*
 * Data holder for a design unit: ID, name and translation key.
 */
namespace DALRONO.TORMEREX.DataAccess.Model
{
    public class DesignUnit
    {
        public int ID { get; set; }
        public string DesignUnitName { get; set; }
        public string TranslationMenuID { get; set; }
    }
}
