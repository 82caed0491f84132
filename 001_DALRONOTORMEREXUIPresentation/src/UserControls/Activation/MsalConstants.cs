/*
 * Holds one constant: a redirect URI pointing at the local machine.
 */
namespace DALRONO.TORMEREX.UIPresentation.UserControls.Activation;

public static class MsalConstants
{
    public const string RedirectUri = "http://localhost";
}
