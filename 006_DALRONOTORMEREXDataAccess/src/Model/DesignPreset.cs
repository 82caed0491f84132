/*
 * Data holder for a design preset: ID, display and internal names, translation key, and optional
 * design type and preset enum values.
 */
namespace DALRONO.TORMEREX.DataAccess.Model
{
    public class DesignPreset
    {
        public int ID { get; set; }
        public string DisplayName { get; set; }
        public string Name { get; set; }
        public string TranslationMenuID { get; set; }
        public int? SelectedDesignType { get; set; }
        public int? SelectedDesignPresetEnum { get; set; }
    }
}
