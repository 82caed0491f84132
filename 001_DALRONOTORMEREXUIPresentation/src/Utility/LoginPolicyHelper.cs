using System;
using System.Threading.Tasks;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Repository;
using DALRONO.TORMEREX.Logging.Interfaces;

namespace DALRONO.TORMEREX.UIPresentation.Utility
{
    /// <summary>
    /// Helper class for checking IDP token validity, refresh token expiration, and sign-in policies.
    /// </summary>
    public class LoginPolicyHelper
    {
        private IApplicationLogger applicationLogger;

        public LoginPolicyHelper()
        {
            applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
        }

        /// <summary>
        /// Checks whether the refresh token has expired for the cached user.
        /// If not expired and silentRefresh is true, proactively refreshes the access token.
        /// </summary>
        /// <param name="email">The user's email (used to verify the cached session matches).</param>
        /// <param name="silentRefresh">If true and token is still valid, attempt silent refresh to keep session alive.</param>
        /// <returns>True if the refresh token has expired (user must re-authenticate); false if still valid.</returns>
        public async Task<bool> IsRefreshTokenExpiredAsync(string email, bool silentRefresh = true)
        {
            try
            {
                // An empty email skips every check and falls through to the default of true.
                if (!string.IsNullOrWhiteSpace(email))
                {
                    var dataRepository = new JsonDataRepository(false);
                    JsonData jsonData = dataRepository.GetJsonData("IDPToken");

                    if (jsonData != null)
                    {
                        // The cached token is stored as plain JSON, which is why the repository is
                        // opened with decrypt set to false.
                        dynamic tokenData = Newtonsoft.Json.JsonConvert.DeserializeObject(jsonData.JsonDataString);
                        string cachedEmail = tokenData?.Email?.ToString();

                        // The cached session counts only when it belongs to the same email,
                        // compared case-sensitively; a mismatch falls through to the firewall
                        // check.
                        if (email == cachedEmail && tokenData?.RefreshTokenExpiryUtc != null)
                        {
                            if (DateTime.TryParse(tokenData.RefreshTokenExpiryUtc.ToString(), out DateTime expiryUtc))
                            {
                                // Expiry is inclusive: at the exact expiry instant the token is
                                // treated as expired.
                                bool expired = DateTime.UtcNow >= expiryUtc;
                                await applicationLogger.InfoAsync(
                                    $"[LoginPolicy] RefreshTokenExpiryUtc: {expiryUtc}, Expired: {expired}");

                                // A failed silent refresh throws into the catch below, so the
                                // method then returns true even though the token had not expired.
                                if (!expired && silentRefresh)
                                {
                                    // Refresh token still valid — attempt silent access token refresh
                                    // to prevent idle expiry
                                    await UserControls.Activation.AuthService.SignInOrSilentAsync(email, silentOnly: true);
                                }
                                return expired;
                            }
                        }
                    }

                    // If no cached session, check firewallallowed flag
                    var firewallAllowed = dataRepository.GetJsonData("Firewallallowed");
                    if (firewallAllowed != null)
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as malformed JSON, is logged and treated as expired so the
                // user is asked to sign in.
                await applicationLogger.WarningAsync($"[LoginPolicy] Failed to check refresh token expiry: {ex.Message}");
            }

            return true; // Default: assume expired, require sign-in
        }
    }
}
