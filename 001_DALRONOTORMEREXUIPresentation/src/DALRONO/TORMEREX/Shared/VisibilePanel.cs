namespace DALRONO.TORMEREX.Shared
{
    /// <summary>
    /// The panels of the activation screen.
    /// </summary>
    public enum VisibilePanel
    {
        Login,
        UserRegistrationPanel
    }
}
