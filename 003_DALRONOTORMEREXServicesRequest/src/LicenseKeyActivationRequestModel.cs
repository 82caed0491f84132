namespace DALRONO.TORMEREX.Services.Request
{
    /// <summary>
    /// Body of the licence activation and deactivation requests. Nothing fills it in this version.
    /// </summary>
    public class LicenseKeyActivationRequestModel
    {
    }
}
