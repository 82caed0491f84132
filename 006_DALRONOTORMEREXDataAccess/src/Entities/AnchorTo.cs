/*
 * Named entry with an ID and a translation menu key.
 */
namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class AnchorTo
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string TranslationMenuID { get; set; }
    }
}
