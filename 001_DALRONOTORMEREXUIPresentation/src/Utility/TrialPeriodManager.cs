/*
 * Keeps a trial expiry date as an encrypted string under a LocalMachine registry key and reports
 * how many trial days remain. SetExpirationDate computes a date 31 days ahead, formats it,
 * encrypts it with CryptInformation and writes it through SetBrateRioTrailKey. CheckForExpiration
 * reads that same value back, decrypts and parses it, and subtracts the current time.
 * GetBrateRioTrailKey returns the stored string still encrypted.
 */
using Microsoft.Win32;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System;

namespace DALRONO.TORMEREX.UIPresentation.Utility
{
    public class TrialPeriodManager
    {
        private IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        /// <summary>
        /// Sets up expiration date in registry.
        /// </summary>
        public void SetExpirationDate()
        {
            try
            {
                // For example, a call at noon on one day stores an expiry 31 days later, also at
                // noon.
                var expiryDate = DateTime.Now.AddDays(31);
                // The "F" format gives the current culture's full date and time pattern, so the
                // DateTime.Parse call in CheckForExpiration must read it back under the same
                // culture.
                var encryptedDate = CryptInformation.EncryptInfo(string.Format("{0:F}", expiryDate));
                SetBrateRioTrailKey(encryptedDate);
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown here, unlike in the other methods of this
                // class.
                applicationLogger.ErrorAsync("Error while setting up the expiration date in registry", ex);
            }
        }

        /// <summary>
        /// Gets used to check the expiration date.
        /// </summary>
        /// <returns>Number of days the software can run in trial mode.</returns>
        public int CheckForExpiration()
        {
            try
            {
                // OpenSubKey returns null when the key is absent, so a missing key ends in an
                // exception that is logged and rethrown.
                var trialkey = CryptInformation.DecryptInfo(Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ZalleVo").GetValue("TrailKey").ToString());

                var strDate = DateTime.Parse(trialkey);
                var remainingDays = strDate.Subtract(DateTime.Now);
                // TimeSpan.Days truncates toward zero, so 30.5 days left gives 30, returned as 29.
                // Once less than a day remains, the result is -1 or lower.
                return remainingDays.Days - 1;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while checking the expiration period", ex);
                throw;
            }
        }

        /// <summary>
        /// Sets up the trial key in registry.
        /// </summary>
        /// <param name="value">The trial expiration date.</param>
        private void SetBrateRioTrailKey(string value)
        {
            try
            {
                RegistryKey key;
                key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\ZalleVo");
                key.SetValue("TrailKey", value, RegistryValueKind.String);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while setting up the trial key", ex);
                throw;
            }
        }

        /// <summary>
        /// Gets the expiration date from registry.
        /// </summary>
        /// <returns>Trial expiration date.</returns>
        public string GetBrateRioTrailKey()
        {
            try
            {
                // Any failure, including a missing key or value, yields null instead of an
                // exception.
                return Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ZalleVo", true).GetValue("TrailKey").ToString();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while getting the trial key from registry", ex);
                return null;
            }
        }
    }
}
