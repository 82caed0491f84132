/*
 * Anchor status entry: ID, status text and translation menu key.
 */
namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class AnchorStatu
    {
        public int ID { get; set; }
        public string Status { get; set; }
        public string TranslationMenuID { get; set; }
    }
}
