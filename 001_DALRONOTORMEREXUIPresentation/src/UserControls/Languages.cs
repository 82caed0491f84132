namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    /// <summary>
    /// The languages product news is published in, numbered as Lookups.db's language selection and
    /// the Cultures of the same languages.
    /// </summary>
    public enum Languages
    {
        English = 0,
        French = 1,
        Spanish = 2,
        German = 3
    }
}
