namespace DALRONO.TORMEREX.Shared
{
    /// <summary>
    /// UI cultures. The names the code uses for one language share its value; English, the
    /// default, is 0.
    /// </summary>
    public enum Cultures
    {
        English = 0,
        DefaultCulture = English, en = English, en_US = English, EN_US = English, enUS = English, USEnglish = English,
        US = English, English_CA = English, en_GB = English,
        French = 1, FRENCH = French, fr_CA = French, French_CA = French,
        Spanish = 2, SPANISH = Spanish, es_US = Spanish, Spanish_ES = Spanish,
        German = 3, GERMAN = German, de_DE = German, German_DE = German,
        zh_CN = 4, ZH_CN = zh_CN,
        Finnish = 5,
        INCHES_POUNDS = 6,
        NA = 7,
        AR = 8,
        FR_CH = 9
    }
}
