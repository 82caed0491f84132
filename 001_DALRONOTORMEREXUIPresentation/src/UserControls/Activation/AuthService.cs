/*
 * Signs the user in, signs them up or resets their password against an Azure AD B2C tenant through
 * MSAL public client applications, and saves the resulting tokens locally. Client id, tenant and
 * policy names are read from app settings when the type first initializes and turned into three
 * authority URLs. SignInOrSilentAsync is the main entry: it checks connectivity, tries a silent
 * token for the cached account and falls back to an interactive browser sign-in; the reset path
 * calls back into it. The lazily built sign-in client persists its token cache base64-encoded
 * under the msal_cache key through JsonDataRepository, while the sign-up client keeps its cache in
 * memory. Loopback-redirect failures write a Firewallallowed flag of "True" to that repository and
 * return null instead of throwing.
 */
using Microsoft.Identity.Client;
using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic.Utility;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Repository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.Properties;
using DALRONO.TORMEREX.UIPresentation.UserControls.Activation.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Claims;
using System.Security.Policy;
using System.Threading.Tasks;
using System.Windows;
using System.Net.Sockets;
using Microsoft.Identity.Client.Advanced;
using DALRONO.TORMEREX.Core;
using System.Configuration;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Activation
{
    /// <summary>
    /// Every member is static, so all callers share the same client instances, cache hooks and
    /// logger.
    /// </summary>
    public class AuthService
    {
        private static bool _signInCacheInitialized = false;
        private static bool _cacheInitialized = false;
        /// <summary>
        /// Resolved once from the service locator while the type initializes, not per call.
        /// </summary>
        private static readonly IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
        /// <summary>
        /// Built on first read and reused afterwards; if the build returns null the field stays
        /// null, so the next read tries again, and callers that dereference the null result throw
        /// inside their own try blocks and are caught by their general handlers.
        /// </summary>
        public static IPublicClientApplication PublicClientApp
        {
            get
            {
                if (_signInClientApp == null)
                {
                    _signInClientApp = BuildSignInClientApp();
                }

                return _signInClientApp;
            }
        }

        /// <summary>
        /// These fields initialize in textual order, so the settings must stay declared above the
        /// authority strings that use them. If Tenant is absent, _tenant is null and the Replace
        /// calls below throw while the type initializes.
        /// </summary>
        private static string _clientId = ConfigurationManager.AppSettings["ClientId"];
        private static string _tenant = ConfigurationManager.AppSettings["Tenant"];
        private static string _SignInpolicy = ConfigurationManager.AppSettings["SignInPolicy"];
        private static string _SingUppolicy = ConfigurationManager.AppSettings["SignUpPolicy"];
        private static string _passwordResetPolicy = ConfigurationManager.AppSettings["PasswordResetPolicy"];

        /// <summary>
        /// Example: Tenant "mytenant.onmicrosoft.com" with policy "B2C_1_signin" gives the host
        /// mytenant on the b2clogin.com domain and the path
        /// tfp/mytenant.onmicrosoft.com/B2C_1_signin.
        /// </summary>
        private static string _authority =$"https://{_tenant.Replace(".onmicrosoft.com",string.Empty)}.b2clogin.com/tfp/{_tenant}/{_SignInpolicy}";
        private static string signUpAuthority = $"https://{_tenant.Replace(".onmicrosoft.com", string.Empty)}.b2clogin.com/tfp/{_tenant}/{_SingUppolicy}";
        private static string _passwordResetAuthority = $"https://{_tenant.Replace(".onmicrosoft.com", string.Empty)}.b2clogin.com/tfp/{_tenant}/{_passwordResetPolicy}";

        /// <summary>
        /// OpenID Connect scopes only; offline_access asks for a refresh token, which is what lets
        /// AcquireTokenSilent renew tokens later without the browser.
        /// </summary>
        private static readonly string[] _scopes = new[]
        {
            "openid",
            "email",
            "offline_access",
            "profile"
        };

        // ============================
        // SIGN-IN CLIENT APP
        // ============================
        private static IPublicClientApplication BuildSignInClientApp()
        {
            try
            {
                applicationLogger?.InfoAsync("Redirecting to zure browser Sign-In");
                // The second WithAuthority argument turns authority validation on; the plain
                // localhost redirect lets MSAL receive the system-browser response on a loopback
                // listener.
                var app = PublicClientApplicationBuilder
                    .Create(_clientId)
                    .WithAuthority(new Uri(_authority), true)
                    .WithRedirectUri("http://localhost")
                    .Build();
                // The cache hooks are attached before the app is handed out, so the very first
                // GetAccountsAsync already loads the persisted cache.
                ConfigureTokenCache(app);
                return app;
            }
            catch (MsalClientException ex)
            {
                // Failures are recognized by substrings of the message or by the
                // redirect_uri_mismatch code; any other client exception is rethrown and surfaces
                // from the PublicClientApp getter in the caller.
                if (ex.Message.Contains("HttpListener") ||
                    ex.Message.Contains("redirect_uri") ||
                    ex.Message.Contains("loopback") ||
                    ex.ErrorCode == "redirect_uri_mismatch")
                {
                    var jsonData = new JsonDataRepository(false);
                    jsonData.AddOrUpdateJson("True", "Firewallallowed");
                    applicationLogger?.WarningAsync("[SignIn] Redirect URI redirection issue with firewall restriction");

                    // Returning null leaves _signInClientApp unset, so the next PublicClientApp
                    // read retries the build.
                    return null;

                }

                throw;
            }
        }



        private static IPublicClientApplication _signInClientApp;
        private static IPublicClientApplication _signUpClientApp;

        // ============================
        // SIGN-UP CLIENT APP
        // ============================
        private static async Task<IPublicClientApplication> BuildSignUpClientAppAsync()
        {
            // Reused after the first successful build; a failed build leaves the field null and
            // returns null.
            if (_signUpClientApp != null)
                return _signUpClientApp;

            try
            {
                var builder = PublicClientApplicationBuilder
              .Create(_clientId)
              .WithAuthority(new Uri(signUpAuthority), true)
              .WithRedirectUri("http://localhost");

                var app = builder.Build();

                // ConfigureTokenCache is not called for this client, so sign-up tokens are never
                // written to the msal_cache entry.
                _signUpClientApp = app;

                await applicationLogger.InfoAsync("[SignUp] MSAL using in-memory cache only (no msal_cache.dat)");

                return app;

                
            }
            catch (MsalClientException ex)
            {
                if (ex.Message.Contains("HttpListener") ||
                    ex.Message.Contains("redirect_uri") ||
                    ex.Message.Contains("loopback") ||
                    ex.ErrorCode == "redirect_uri_mismatch")
                {
                    var jsonData = new JsonDataRepository(false);
                    jsonData.AddOrUpdateJson("True", "Firewallallowed");
                    applicationLogger?.WarningAsync("[SignUp] Redirect URI redirection issue with firewall restriction");

                    return null;
                }
                // Unlike the sign-in build, every other client exception is swallowed here and
                // turned into null.
                await applicationLogger.WarningAsync("[SignUp] Redirect URI redirection issue with firewall restriction exception");
                return null;
            }
            catch (Exception ex)
            {
                await applicationLogger.ErrorAsync("Unexpected SignUp Error: " + ex.Message);
                // A null return makes SignUpAsync call AcquireTokenInteractive on null; the
                // resulting exception lands in its general handler.
                return null;
            }
        }
        // ============================
        // SHARED CACHE CALLBACK
        // ============================
        private static void ConfigureTokenCache(IPublicClientApplication app)
        {
            // MSAL calls the before-access hook before each cache read or write and the
            // after-access hook afterwards, so the repository entry is reloaded and saved around
            // every token operation.
            ITokenCache cache = app.UserTokenCache;

            cache.SetBeforeAccess(args =>
            {
                var repo = new JsonDataRepository(false);
                var result = repo.GetJsonData("msal_cache");

                // When the entry is absent or empty the in-memory cache is left as it is.
                if (result != null && !string.IsNullOrEmpty(result.JsonDataString))
                {
                    // Corrupt base64 makes FromBase64String throw inside the hook, which fails the
                    // MSAL call that triggered it; the true argument clears the in-memory cache
                    // before loading, so the stored copy replaces it.
                    byte[] data = Convert.FromBase64String(result.JsonDataString);
                    args.TokenCache.DeserializeMsalV3(data, true);
                }
            });

            cache.SetAfterAccess(args =>
            {
                // Writes back only when MSAL reports a change, so plain reads do not rewrite the
                // repository entry.
                if (args.HasStateChanged)
                {
                    byte[] data = args.TokenCache.SerializeMsalV3();
                    // Base64 lets the binary MSAL v3 blob be stored as a string entry.
                    string base64 = Convert.ToBase64String(data);

                    var repo = new JsonDataRepository(false);
                    repo.AddOrUpdateJson(base64, "msal_cache");
                }
            });
        }


       


        // ============================
        // silent + interactive
        // ============================
        public static async Task<AuthenticationResult> SignInOrSilentAsync(string email, bool silentOnly = false)
        {
            
            // Without a connection it returns null before any MSAL call, so neither the cache
            // hooks nor the browser run.
            if(!Utilities.IsActiveInternetConnection())
            {
                await applicationLogger.WarningAsync("SignIn failed due to No Internet Connection");
                return null;
            }
            var silent = await TrySilentSignInAsync(email);
            // With silentOnly true the silent result is returned even when it is null, so the
            // caller gets null instead of a browser prompt.
            if (silent != null || silentOnly)
                return silent;

            return await InteractiveSignInAsync(email);
        }

        // ============================
        // SILENT SIGN-IN
        // ============================
        private static async Task<AuthenticationResult> TrySilentSignInAsync(string email)
        {
            try
            {
                // Only the first cached account is tried; a mismatch below removes all of them.
                var accounts = await PublicClientApp.GetAccountsAsync();
                var account = accounts.FirstOrDefault();


                if (account == null)
                {
                    await applicationLogger.WarningAsync("No accounts found in MSAL cache during silent sign-in.");
                    return null;
                }

                var result = await PublicClientApp
                    .AcquireTokenSilent(_scopes, account)
                    .ExecuteAsync();
                // Prefers the B2C "emails" claim and falls back to the standard email claim type;
                // if neither exists the value is null.
                var acquiredEmail = result?.ClaimsPrincipal?.Claims?.FirstOrDefault(c => c.Type == "emails")?.Value
                      ?? result?.ClaimsPrincipal?.Claims?.FirstOrDefault(c => c.Type == ClaimTypes.Email)?.Value;

                if (!string.Equals(acquiredEmail, email, StringComparison.OrdinalIgnoreCase))
                {
                    await applicationLogger.WarningAsync($"Accounts not matched. MSAL Email: {acquiredEmail}, Current User Email: {email}");
                    // Clearing every cached account makes the following interactive sign-in start
                    // without a stale identity.
                    await RemoveStaleAccountsAsync();
                    return null;
                }



                // Example: a token expiring in 3 minutes gives 3 < 5 and is refreshed, one
                // expiring in 10 minutes is kept, and an already expired token gives a negative
                // value and is refreshed.
                if ((result.ExpiresOn - DateTimeOffset.UtcNow).TotalMinutes < 5)
                {
                    await applicationLogger.InfoAsync("Token near expiry — forcing refresh.");

                    result = await PublicClientApp
                        .AcquireTokenSilent(_scopes, account)
                        .WithForceRefresh(true)
                        .ExecuteAsync();
                }

                StoreTokensToLocalDb(result);
                return result;
            }
            catch (MsalClientException ex)
            {
                // All client exceptions end in null here; the substring check only decides whether
                // the Firewallallowed flag is written.
                if (ex.Message.Contains("HttpListener") ||
                    ex.Message.Contains("redirect_uri") ||
                    ex.Message.Contains("loopback") ||
                    ex.ErrorCode == "redirect_uri_mismatch")
                {
                    var jsonData = new JsonDataRepository(false);
                    jsonData.AddOrUpdateJson("True", "Firewallallowed");
                    applicationLogger?.WarningAsync("[SignIn] Redirect URI redirection issue with firewall restriction");

                    return null;
                }
                applicationLogger?.WarningAsync("[SignIn] Redirect URI redirection issue with firewall restriction exception");

                return null;
            }


            catch (Exception ex)
            {
                await applicationLogger.ErrorAsync("Error during silent sign-in: " + ex.Message);
                return null;
            }
        }

        private static async Task<AuthenticationResult> InteractiveSignInAsync(string email)
        {
            try
            {
                applicationLogger?.InfoAsync("User redirecting to azure sign-in page with Email - " + email);

                // Maps the app culture to the ui_locales query parameter so the hosted pages open
                // in the same language.
                string locale = GetUiLocaleFromCulture(Globals.Default.CurrentCulture);

                // Uses the system browser with the loopback redirect; the login hint prefills the
                // email and SelectAccount still shows the account chooser.
                var result = await PublicClientApp
                    .AcquireTokenInteractive(_scopes)
                    .WithUseEmbeddedWebView(false)
                    .WithLoginHint(email)
                    .WithPrompt(Prompt.SelectAccount)
                    .WithExtraQueryParameters(new Dictionary<string, string> { { "ui_locales", locale } })
                    .ExecuteAsync();

                applicationLogger?.InfoAsync("User redirected to app.");
                StoreTokensToLocalDb(result);
                return result;
            }
            catch (MsalServiceException ex) when (ex.Message.Contains("AADB2C90118"))
            {
                // The exception filter routes only service errors whose message contains
                // AADB2C90118 here; other service errors fall through to the general handler.
                applicationLogger?.InfoAsync("User triggered password reset from sign-in page.");
                // The reset flow's result is returned directly, so the caller receives that token
                // rather than null.
                return await ResetPasswordAsync(email);

            }
            catch (OperationCanceledException)
            {
                await applicationLogger.InfoAsync("User cancelled sign-in.");

                // The await can resume off the UI thread, so the window content is swapped through
                // the dispatcher; the user lands on a fresh ActivationProcess screen.
                System.Windows.Application.Current.Dispatcher.Invoke(() =>
                {
                    var welcomeControl = new ActivationProcess(null);
                    var mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
                    mainWindow.UserControlContent.Content = welcomeControl;
                });

                return null;
            }
          

            catch (MsalClientException ex)
            {
                if (ex.Message.Contains("HttpListener") ||
                    ex.Message.Contains("redirect_uri") ||
                    ex.Message.Contains("loopback") ||
                    ex.ErrorCode == "redirect_uri_mismatch")
                {
                    var jsonData = new JsonDataRepository(false);
                    jsonData.AddOrUpdateJson("True", "Firewallallowed");
                    applicationLogger?.WarningAsync("[SignIn] Redirect URI redirection issue with firewall restriction");

                    // Delay for 30s so that app shouldn't click again unnecessarily
                    await Task.Delay(30000);

                    // The caller only gets null after the 30 second wait above.
                    return null;
                }
                applicationLogger?.WarningAsync("[SignIn] Redirect URI redirection issue with firewall restriction exception");
                return null;

            }

            catch (Exception ex)
            {
                await applicationLogger.WarningAsync("Unexpected interactive sign-in error: " + ex.Message);

                // Any unexpected failure also sets the Firewallallowed flag and holds the caller
                // for 30 seconds before returning null.
                var jsonData = new JsonDataRepository(false);
                jsonData.AddOrUpdateJson("True", "Firewallallowed");

                // Wait for 30s so that user shouldn't click again unnecessarily
                await Task.Delay(30000);
                return null;
            }
        }

        private static async Task RemoveStaleAccountsAsync()
        {
            try
            {
                // Removes every cached account, not only the mismatched one; each removal goes
                // through the after-access hook, so the persisted cache is updated as well.
                var accounts = await PublicClientApp.GetAccountsAsync();
                foreach (var acc in accounts)
                {
                    await PublicClientApp.RemoveAsync(acc);
                    await applicationLogger.InfoAsync("Removed stale account: " + acc.Username);
                }
            }
            catch(Exception ex)
            {
                // The first failed removal ends the loop, leaving any later accounts in the cache.
                await applicationLogger.WarningAsync("Failed removing stale account: " + ex.Message);
            }
        }
        /// <summary>
        /// Uses the separate sign-up client and makes no silent attempt; the tokens still go to the
        /// local store, but the MSAL cache for this client stays in memory.
        /// </summary>
        public static async Task<AuthenticationResult> SignUpAsync(string email)
        {
            try
            {
                string locale = GetUiLocaleFromCulture(Globals.Default.CurrentCulture);

                // The request-level authority repeats the sign-up policy the client was built
                // with.
                var result = await (await BuildSignUpClientAppAsync())
                    .AcquireTokenInteractive(_scopes)
                    .WithAuthority(signUpAuthority, true)
                    .WithUseEmbeddedWebView(false)
                    .WithLoginHint(email)
                    .WithPrompt(Prompt.SelectAccount)
                    .WithExtraQueryParameters(new Dictionary<string, string>
                    {
                        { "ui_locales", locale }
                    })
                    .ExecuteAsync();

                if (result != null)
                {
                    StoreTokensToLocalDb(result);
                    return result;
                }
                return null;
            }

            catch (OperationCanceledException)
            {
                await applicationLogger.ErrorAsync("User canceled signup.");

                // Same return-to-start handling as a cancelled sign-in, through the dispatcher for
                // the same thread reason.
                System.Windows.Application.Current.Dispatcher.Invoke(() =>
                {
                    var welcomeControl = new ActivationProcess(null);
                    var mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
                    mainWindow.UserControlContent.Content = welcomeControl;
                });

                return null;
            }

            catch (MsalServiceException ex) when (ex.ErrorCode == "access_denied" && ex.Message.Contains("AADB2C90091"))
            {
                // Requires both the access_denied code and AADB2C90091 in the message; the flag
                // set below tells the new activation screen it was reached from sign-up.
                await applicationLogger.InfoAsync("User cancelled SignUp (AADB2C90091): " + ex.Message);

                System.Windows.Application.Current.Dispatcher.Invoke(() =>
                {
                    var welcomeControl = new ActivationProcess(null);
                    var mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
                    mainWindow.UserControlContent.Content = welcomeControl;

                    // If the control's DataContext is not that view model type, the flag is simply
                    // not set.
                    var vm = welcomeControl.DataContext as ActivationProcessViewModel;
                    if (vm != null)
                    {
                        vm.IsReturningFromSignup = true;
                    }
                });

                return null;
            }

            catch (MsalClientException ex) when (ex.InnerException is HttpListenerException)
            {


                // Only client exceptions whose inner exception is an HttpListenerException take
                // this path, and nothing is logged; other client errors go to the general handler.
                var jsonData = new JsonDataRepository(false);
                jsonData.AddOrUpdateJson("True", "Firewallallowed");
                return null;

            }

            catch (Exception ex)
            {
                await applicationLogger.ErrorAsync("Unexpected SignUp Error: " + ex.Message);
                return null;
            }
        }





        /// <summary>
        /// Runs the reset policy on the sign-in client by overriding the authority per request, so
        /// its tokens land in the persisted cache. After success it runs a full
        /// SignInOrSilentAsync, but returns the reset result, not that sign-in result.
        /// </summary>
        public static async Task<AuthenticationResult> ResetPasswordAsync(string email)
        {
            try
            {
                string locale = GetUiLocaleFromCulture(Globals.Default.CurrentCulture);

                var result = await PublicClientApp
                    .AcquireTokenInteractive(_scopes)
                    .WithAuthority(_passwordResetAuthority, true)
                    .WithUseEmbeddedWebView(false)
                    .WithExtraQueryParameters(new Dictionary<string, string> { { "ui_locales", locale } })
                    .ExecuteAsync();

                // The account username is used as the next login hint only when it contains "@".
                // With null, the silent attempt compares the cached email to null, which fails for
                // any real email, removes cached accounts and opens the browser without a hint.
                var resultEmail = result.Account?.Username;

                if (!string.IsNullOrWhiteSpace(resultEmail) && resultEmail.Contains("@"))
                {
                    await SignInOrSilentAsync(resultEmail);
                }
                else
                {
                    await SignInOrSilentAsync(null);
                }

                return result;
            }
            catch (MsalServiceException ex)
            {
                await applicationLogger.ErrorAsync("Password Reset Error: " + ex.Message);

                // A repeated AADB2C90118 restarts the reset recursively, once per occurrence.
                if (ex.Message.Contains("AADB2C90118"))
                {
                    WPFMessageBox.Show("It looks like you forgot your password. Redirecting you to reset your password.", "Password Reset", WPFMessageBoxButtons.OK, WPFMessageBoxImage.Information);
                    return await ResetPasswordAsync(email);
                }

                // Every other service error is treated as a cancellation and leads to sign-in with
                // no email hint.
                WPFMessageBox.Show("User cancelled password reset. Redirecting to SignIn...");
                return await SignInOrSilentAsync(null);
            }
            catch (Exception ex)
            {
                await applicationLogger.ErrorAsync("Password Reset Error: " + ex.Message);
                return null;
            }
        }

        // ============================
        // TOKEN STORE
        // ============================
        private static void StoreTokensToLocalDb(AuthenticationResult result)
        {
            if (result == null)
                return;

            try
            {
                // The B2C "emails" claim is tried first, then the account username.
                var email = result?.ClaimsPrincipal?.Claims?.FirstOrDefault(c => c.Type == "emails")?.Value;

                if (string.IsNullOrEmpty(email))
                {
                    email = result?.Account?.Username;
                }

                applicationLogger?.InfoAsync("User claims Email - " + email);

                // Without an email nothing is stored and LastLoginUTC is not updated.
                if (string.IsNullOrEmpty(email))
                {
                    applicationLogger?.WarningAsync("StoreTokensToLocalDb: could not determine email/username from AuthenticationResult.");
                    return;
                }

                var id_token = result.IdToken;
                var access_token = result.AccessToken;

                // AuthenticationResult contains additional response parameters which may include refresh token expiry.
                DateTime? refreshTokenExpiry = null;
                int? refreshTokenExpiryDays = null;

                // refresh_token_expires_in is read from the extra response parameters when the
                // server sent it; otherwise both expiry fields stay null.
                if (result.AdditionalResponseParameters != null &&
                    result.AdditionalResponseParameters.TryGetValue("refresh_token_expires_in", out var refreshExpiresInStr))
                {
                    // refresh_token_expires_in is seconds (integer) — try parse
                    if (long.TryParse(refreshExpiresInStr?.ToString(), out var secondsToExpire))
                    {
                        refreshTokenExpiry = DateTime.UtcNow.AddSeconds(secondsToExpire);
                        // Example: 1209600 seconds gives 14 days; 216000 seconds is 2.5 days and
                        // Math.Round's default banker's rounding gives 2.
                        refreshTokenExpiryDays = (int)Math.Round(secondsToExpire / 86400.0); // seconds to days
                        applicationLogger?.InfoAsync($"Refresh token email - {email} and expiry: {refreshTokenExpiry.Value.ToLocalTime()} (approx. {refreshTokenExpiryDays} days)");
                    }
                }


                // RefreshToken is always null because MSAL keeps the refresh token in its own
                // cache; CreatedDateUTC and UpdatedDateUTC both take the current time on each
                // save.
                var tokenJson = JsonConvert.SerializeObject(new
                {
                    Email = email,
                    IdToken = id_token,
                    AccessToken = access_token,
                    RefreshToken = (string)null, // not available; refresh token is maintained by MSAL cache
                    RefreshTokenExpiry = refreshTokenExpiry,
                    RefreshTokenExpiryDays = refreshTokenExpiryDays,
                    UpdatedDateUTC = DateTime.UtcNow,
                    CreatedDateUTC = DateTime.UtcNow
                }, Formatting.Indented);

              

                applicationLogger?.InfoAsync($"User idp token expiry - {refreshTokenExpiry}");

                try
                {
                    var repo = new JsonDataRepository(false);
                    repo.AddOrUpdateJson(tokenJson, "IDPToken");
                }
                catch (Exception ex)
                {
                    // Fallback: save to local DB via the utility method
                    try
                    {
                        // Fallback store used only when the repository write throws; it gets the
                        // same values with a null refresh token.
                        IDPTokenUtility.SaveTokenToLocalDb(email, id_token, access_token, null, refreshTokenExpiry, refreshTokenExpiryDays);
                    }
                    catch (Exception ex2)
                    {
                        applicationLogger?.WarningAsync($"Failed to save token using both repository and utility: {ex2.Message}");
                    }

                    // Both failures are only logged, so execution continues and the last-login
                    // marker below is still saved.
                    applicationLogger?.WarningAsync($"Failed to update JSON repository: {ex.Message}");
                }

                // store last login marker
                Settings.Default.LastLoginUTC = DateTime.UtcNow;
                Settings.Default.Save();
            }
            catch (Exception ex)
            {
                // Any error before that point skips the marker and is only logged.
                applicationLogger?.ErrorAsync($"Error saving token to local DB: {ex.Message}");
            }
        }

        // ============================
        // LOCALE MAP
        // ============================
        private static string GetUiLocaleFromCulture(Cultures culture)
        {
            // Cultures not listed fall back to English.
            switch (culture)
            {
                case Cultures.English: return "en";
                case Cultures.German: return "de";
                case Cultures.French: return "fr";
                case Cultures.Spanish: return "es";
                default: return "en";
            }
        }
    }
}
