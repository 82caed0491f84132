/*
 * Language row with English, German, French, Chinese and Spanish text, a nullable integer IsActive
 * flag, a translation key and dropdown text.
 */
using System;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
public partial class Language
{
    public int ID { get; set; }
    public string English { get; set; }
    public string German { get; set; }
    public string French { get; set; }
    public string Chinese { get; set; }
    public string Spanish { get; set; }
    public Nullable<int> IsActive { get; set; }
    public string TranslationMenuID { get; set; }
    public string LanguageDropdown { get; set; }
}
}
