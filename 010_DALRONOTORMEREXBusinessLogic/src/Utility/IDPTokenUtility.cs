/*
 * Serializes identity-provider tokens, together with the email and timestamps, into indented JSON
 * and stores it under the IDPToken type in a local JSON data repository, logging a warning if
 * saving fails.
 */
using DALRONO.TORMEREX.DataAccess.Repository;
using System;
using Newtonsoft.Json;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Core;

namespace DALRONO.TORMEREX.BusinessLogic.Utility
{
    public static class IDPTokenUtility
    {
		private static IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
		public static void SaveTokenToLocalDb(string email, string idToken, string accessToken = null, string refreshToken = null, DateTime? refreshTokenExpiryUtc = null, int? refreshTokenLifetimeDays = null)
        {
            // An explicit expiry takes precedence; otherwise a lifetime of 14 days sets the expiry
            // to 14 days after the current UTC time, and with neither the expiry stays null.
            if (!refreshTokenExpiryUtc.HasValue && refreshTokenLifetimeDays.HasValue)
                refreshTokenExpiryUtc = DateTime.UtcNow.AddDays(refreshTokenLifetimeDays.Value);

            string tokenJson = JsonConvert.SerializeObject(new { email, idToken, accessToken, refreshToken, refreshTokenExpiryUtc, refreshTokenLifetimeDays, savedAt = DateTime.UtcNow },Formatting.Indented);
            try 
			{
				var repository = new JsonDataRepository(false);
                repository.AddOrUpdateJson(tokenJson, "IDPToken");
			}
			catch (Exception e) 
			{ 
				applicationLogger.WarningAsync("Failed to save token to DB:" + e.Message);
			}

		}
	}
}
