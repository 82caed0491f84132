using System;

namespace DALRONO.TORMEREX.Shared
{
    /// <summary>
    /// The access token answered by the sign-in service together with the registration it
    /// belongs to, kept in Globals.AccessTokenInformation.
    /// </summary>
    [Serializable]
    public class ApplicationAccessToken : ApplicationProfile
    {
        public string token_type { get; set; }
        public string refresh_token { get; set; }
        public string scope { get; set; }
        public int expires_in { get; set; }
        public string issued { get; set; }
        public string expires { get; set; }
        public string ErrorMessage { get; set; }
    }
}
