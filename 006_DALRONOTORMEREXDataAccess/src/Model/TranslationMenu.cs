/*
 * One row of translated labels: a TranslationMenuID key and one string column per language.
 * `DesignPreset`, `DesignUnit`, `Organization` and `Specification` each carry a TranslationMenuID
 * string with the same name.
 */
namespace DALRONO.TORMEREX.DataAccess.Model
{
    public class TranslationMenu
    {
        public int ID { get; set; }
        public string TranslationMenuID { get; set; }
        public string English { get; set; }
        public string German { get; set; }
        public string Dutch { get; set; }
        public string French { get; set; }
        public string Spanish { get; set; }
        public string Chinese { get; set; }
        public string TraditionalChinese { get; set; }
        public string Czech { get; set; }
        public string Portuguese { get; set; }
        public string Russian { get; set; }
        public string Korean { get; set; }
        public string Italian { get; set; }
    }
}
