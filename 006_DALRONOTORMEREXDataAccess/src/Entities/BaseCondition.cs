/*
 * Holds a base condition type with optional cover values for base and edge, a display order and a
 * translation menu id.
 */
namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class BaseCondition
    {
        public int ID { get; set; }
        public string Type { get; set; }
        public double? CoverBase { get; set; }
        public double? CoverEdge { get; set; }
        public int? DisplayOrder { get; set; }
        public string TranslationMenuID { get; set; }
    }
}
