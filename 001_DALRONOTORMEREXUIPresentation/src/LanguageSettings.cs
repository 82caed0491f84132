using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.UIPresentation
{
    /// <summary>
    /// Plain settings holder with a parameterless constructor and public setters; both properties
    /// start unset until assigned.
    /// </summary>
    public class LanguageSettings
    {
        /// <summary>
        /// name of language
        /// </summary>
        public string LanguageName { get; set; }

        /// <summary>
        /// Culture type is defined in DALRONO.TORMEREX.Shared, imported above.
        /// </summary>
        public Cultures Culture { get; set; }

        /// <summary>
        /// empty ctor
        /// </summary>
        public LanguageSettings() { }
    }
}
