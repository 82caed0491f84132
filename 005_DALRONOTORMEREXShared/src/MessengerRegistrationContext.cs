namespace DALRONO.TORMEREX.Shared
{
    /// <summary>
    /// Contexts the Messenger registers and sends under. Warnings and errors are sent under
    /// WarningsAndErrors and received by the views registered under Default: one context.
    /// </summary>
    public enum MessengerRegistrationContext
    {
        Default,
        WarningsAndErrors = Default,
    }
}
