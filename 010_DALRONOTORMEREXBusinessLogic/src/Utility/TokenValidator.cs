/*
 * Reads a stored token record from a local repository by type. IsIdTokenExpired takes the IdToken
 * string out of the record and checks that it has three dot-separated parts, the first two
 * decoding as Base64Url. It then lets the JWT handler read the token and compares its exp claim
 * with the current UTC time. Every failing step returns true with a message explaining why, so a
 * missing or unreadable token counts as expired.
 */
using Microsoft.IdentityModel.Logging;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Repository;
using System;
using System.IdentityModel.Tokens.Jwt;

namespace DALRONO.TORMEREX.BusinessLogic.Utility
{
    public static class TokenValidator
    {
        public static bool IsIdTokenExpired(string type, string email, out string message)
        {
            message = string.Empty;

            JsonDataRepository repo = new JsonDataRepository(false);
            JsonData data = repo.GetJsonData(type);
            if (data == null || string.IsNullOrEmpty(data.JsonDataString))
            {
                message = "No token found in local DB.";
                return true;
            }
            try
            {
                // Deserialize JSON to get the IdToken
                dynamic tokens = JsonConvert.DeserializeObject<dynamic>(data.JsonDataString!);
                string idToken = tokens?.IdToken;

                if (string.IsNullOrEmpty(idToken) || idToken.Split('.').Length != 3)
                {
                    message = "ID Token not found in stored JSON.";
                    return true;
                }

                string[] parts = idToken.Split('.');
                if (parts.Length != 3 || !IsBase64UrlDecodable(parts[0]) || !IsBase64UrlDecodable(parts[1]))
                {
                    message = "ID Token is not valid Base64Url format.";
                    return true;
                }

                var handler = new JwtSecurityTokenHandler();
                if (!handler.CanReadToken(idToken))
                {
                    message = "Token is not in a readable JWT format.";
                    return true;
                }
                var jwtToken = handler.ReadJwtToken(idToken);
                // Exp is the exp claim in Unix seconds, or null when the token has no such claim.
                long? exp = jwtToken.Payload.Exp;

                if (exp.HasValue)
                {
                    var expiryDateTime = DateTimeOffset.FromUnixTimeSeconds(exp.Value).UtcDateTime;
                    // The comparison is strict, so a token is still valid at the exact instant of
                    // its expiry.
                    bool isExpired = DateTime.UtcNow > expiryDateTime;
                    message = isExpired
                        ? $"Token expired at {expiryDateTime:u}"
                        : $"Token valid until {expiryDateTime:u}";
                    return isExpired;
                }

                message = "No expiration (exp) claim found in the token.";
                return true;
            }
            catch (Exception ex)
            {
                IdentityModelEventSource.ShowPII = true;
                message = "Error parsing token: " + ex.Message;
                return true; // Treat invalid token as expired
            }
        }
        /// <summary>
        /// Returns the Email value from the stored JSON for the type. It gives an empty string when
        /// no record exists and null when the JSON has no Email.
        /// </summary>
        public static string GetUserEmail(string type)
        {
            string email = string.Empty;
            JsonDataRepository repo = new JsonDataRepository(false);
            JsonData? data = repo.GetJsonData(type);
            if (data != null)
            {
                dynamic tokens = JsonConvert.DeserializeObject<dynamic>(data.JsonDataString!);
                email = tokens?.Email;
            }
            return email;
        }
 
   
        /// <summary>
        /// Pads the input to a multiple of four, maps the URL-safe characters back to standard
        /// Base64, and lets Convert decide. For length 10, (4 - 10 % 4) % 4 = 2, so two '=' are
        /// added. Length 12 adds none. Length 9 adds three, which Convert rejects, so the method
        /// returns false.
        /// </summary>
        private static bool IsBase64UrlDecodable(string input)
        {
            try
            {
                string padded = input.PadRight(input.Length + (4 - input.Length % 4) % 4, '=')
                                     .Replace('-', '+')
                                     .Replace('_', '/');
                Convert.FromBase64String(padded);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
