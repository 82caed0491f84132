namespace DALRONO.TORMEREX.Shared
{
    /// <summary>
    /// Error messages that are looked up by name in the localized texts.
    /// </summary>
    public enum LocalizedErrorMessage
    {
        PIRStarterBarLambdaAErrorMessage1,
        PIRStarterBarLambdaAErrorMessage2
    }
}
