namespace DALRONO.TORMEREX.Services.Request
{
    /// <summary>
    /// Body of the plain password reset. Nothing fills it in this version.
    /// </summary>
    public class ResetPasswordRequestModel
    {
    }
}
