/*
 * Exposure class row with an ID key, name, display order and TranslationMenuID string.
 */
namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class ExposureClass
    {
        public int ID { get; set; }
        public string Name { get; set; } 
        public int DisplayOrder { get; set; }

        public string TranslationMenuID { get; set; }
    }
}
