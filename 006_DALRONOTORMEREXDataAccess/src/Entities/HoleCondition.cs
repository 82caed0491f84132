/*
 * A hole condition with name, display order and translation id. The nullable ImageID lets a
 * condition have no image, and the virtual Image can be overridden by lazy-loading proxies.
 */
namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class HoleCondition
    {
        public int ID { get; set; }
        public string HoleConditionName { get; set; }
        public int? ImageID { get; set; }
        public int? DisplayOrder { get; set; }
        public string TranslationMenuID { get; set; }
        public virtual Image Image { get; set; }
    }
}
