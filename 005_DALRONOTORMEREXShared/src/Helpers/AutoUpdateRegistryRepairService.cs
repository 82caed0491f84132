using Microsoft.Win32;
using DALRONO.TORMEREX.Logging;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace DALRONO.TORMEREX.Shared.Helpers
{
    /// <summary>
    /// Repairs the Windows Uninstall registry entry after an auto-update.
    ///
    /// The <c>DisplayVersion</c> value under
    /// HKLM\SOFTWARE\(WOW6432Node\)Microsoft\Windows\CurrentVersion\Uninstall\{ProductCode}
    /// can still hold the old version after an update. This service detects the mismatch on
    /// launch and rewrites <c>DisplayVersion</c> (and related values) so the entry stays in sync.
    ///
    /// The MSI <c>UpgradeCode</c> is read from the application configuration (MsiUpgradeCode setting),
    /// and the related MSI <c>ProductCode</c>(s) are then enumerated with
    /// <c>MsiEnumRelatedProducts</c>.
    /// </summary>
    public static class AutoUpdateRegistryRepairService
    {
        /// <summary>
        /// Description of an Uninstall registry value that must be reconciled.
        /// </summary>
        private struct RegistryPendingValue
        {
            /// <summary>
            /// Value boxed as object so one dictionary can carry both string and DWORD values; Kind
            /// decides how it is written, both directly and through reg add.
            /// </summary>
            public object Data { get; }
            public RegistryValueKind Kind { get; }

            private RegistryPendingValue(object data, RegistryValueKind kind)
            {
                Data = data;
                Kind = kind;
            }

            /// <summary>
            /// Factory methods keep Data and Kind paired, so a string is never written with a DWord
            /// kind or the reverse.
            /// </summary>
            public static RegistryPendingValue String(string value) =>
                new RegistryPendingValue(value, RegistryValueKind.String);

            public static RegistryPendingValue Dword(int value) =>
                new RegistryPendingValue(value, RegistryValueKind.DWord);
        }

        /// <summary>
        /// Win32 return codes from MsiEnumRelatedProducts; 259 ends the enumeration and is not
        /// logged as an error.
        /// </summary>
        private const int ERROR_SUCCESS = 0;
        private const int ERROR_NO_MORE_ITEMS = 259;
        // A GUID string representation is always 38 chars ({ + 36 + }); 39 leaves room for the null terminator.
        private const int GuidBufferSize = 39;
        private const string DisplayVersionValueName = "DisplayVersion";
        private const string InstallDateValueName = "InstallDate";
        private const string PublisherValueName = "Publisher";
        private const string EstimatedSizeValueName = "EstimatedSize";
        private const string PublisherName = "Example Tools Company";
        private const string InstallDateFormat = "yyyyMMdd";

        // Uninstall entries live at HKLM\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{ProductCode},
        // which on 64-bit Windows is redirected to the WOW6432Node view as HKLM\SOFTWARE\WOW6432Node\...
        private const string UninstallKeyPathWow6432 = @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall";
        private const string UninstallKeyPathNative = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

        // Per-user marker recording that the user declined the elevation prompt for a given
        // version, so we don't re-prompt them on every launch of that version until the
        // version changes or a write finally succeeds.
        private const string DeclinedRepairKeyPath = @"Software\Stanley Black & Decker\TORMEREX\AutoUpdateRepair";
        private const string DeclinedVersionValueName = "DeclinedVersion";

        /// <summary>
        /// Any of these characters in the key path, value name or data aborts the elevated cmd.exe
        /// write, because quoting cannot hold them in place inside a cmd /c line.
        /// </summary>
        private static readonly char[] UnsafeCommandChars = { '"', '%', '&', '|', '<', '>', '^' };

        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        private static extern int MsiEnumRelatedProducts(string lpUpgradeCode, int dwReserved, int iProductIndex, StringBuilder lpProductBuf);

        /// <summary>
        /// Ensures the Uninstall registry entry reflects the currently running version.
        /// Safe to call on every application launch – it performs a cheap registry read and only
        /// writes the registry when display version does not match, unless the user previously
        /// declined elevation for this version.
        /// </summary>
        public static void EnsureRegistryUpToDate()
        {
            try
            {
                // Product codes come first; with no configured upgrade code the method returns
                // before reading the version or touching the registry.
                var relatedProductCodes = GetRelatedProductCodesFromConfig();
                if (relatedProductCodes.Count == 0)
                {
                    // No MSI upgrade code configured or no related products found – nothing to repair.
                    return;
                }

                // The version comes from the entry assembly, so this must run inside the
                // application executable and not from a host with no entry assembly.
                var currentVersion = GetCurrentApplicationVersion();
                if (string.IsNullOrWhiteSpace(currentVersion))
                {
                    Log.WriteLog("Unable to determine current application version; skipping DisplayVersion repair.", LogType.Warn);
                    return;
                }

                foreach (var productCode in relatedProductCodes)
                {
                    Log.WriteLog("Found related MSI installation with product code " + productCode + ".", LogType.Info);
                    ReconcileUninstallRegistryValues(productCode, currentVersion);
                }
            }
            catch (Exception ex)
            {
                // Everything is caught here so a repair failure never stops application startup.
                Log.WriteLog("Error repairing registry after auto-update: " + ex, LogType.Error);
            }
        }

        /// <summary>
        /// Returns the running application's version as a string (e.g. "1.17.0.0"),
        /// matching the format Windows uses in the DisplayVersion registry value.
        /// </summary>
        private static string GetCurrentApplicationVersion()
        {
            var entryAssembly = Assembly.GetEntryAssembly();
            // Assembly.GetEntryAssembly returns null in some hosts (unmanaged callers); that null
            // reaches the outer catch in EnsureRegistryUpToDate and is only logged.
            var version = entryAssembly.GetName().Version;
            return version?.ToString();
        }

        /// <summary>
        /// Opens the Uninstall registry entry for the given MSI ProductCode (preferring the
        /// 32-bit WOW6432Node view, falling back to the native/64-bit view for pure 64-bit
        /// installs) and aligns DisplayVersion with the running application.
        ///
        /// Reading uses a plain (non-elevated) handle; only the value write falls back to a
        /// UAC-elevated process when the key cannot be written directly.
        /// </summary>
        private static void ReconcileUninstallRegistryValues(string productCode, string currentVersion)
        {
            // The WOW6432Node path is tried first; an entry found there stops the search, so the
            // native view is only read when it is absent.
            var subKeyPath = UninstallKeyPathWow6432 + @"\" + productCode;

            try
            {
                using (var uninstallKey = Registry.LocalMachine.OpenSubKey(subKeyPath, writable: false))
                {
                    if (uninstallKey != null)
                    {
                        // The key is opened read-only so the common "already correct" case works
                        // without administrator rights.
                        ReconcileUninstallEntryValues(subKeyPath, uninstallKey, currentVersion);
                        return;
                    }
                }

                // Fall back to the native view (pure 64-bit installs do not require WOW6432Node).
                subKeyPath = UninstallKeyPathNative + @"\" + productCode;
                // The native-view path is left in subKeyPath so the catch blocks below log the
                // path that was actually tried last.
                using (var uninstallKey = Registry.LocalMachine.OpenSubKey(subKeyPath, writable: false))
                {
                    if (uninstallKey == null)
                    {
                        Log.WriteLog("Uninstall registry key not found for product code " + productCode + ".", LogType.Warn);
                        return;
                    }
                    ReconcileUninstallEntryValues(subKeyPath, uninstallKey, currentVersion);
                }
            }
            catch (System.Security.SecurityException ex)
            {
                Log.WriteLog($"Access denied reading Uninstall registry key '{subKeyPath}' for product code {productCode}: {ex}", LogType.Warn);
            }
            catch (UnauthorizedAccessException ex)
            {
                Log.WriteLog($"Access denied reading Uninstall registry key '{subKeyPath}' for product code {productCode}: {ex}", LogType.Warn);
            }
            catch (Exception ex)
            {
                Log.WriteLog($"Error reading/repairing Uninstall registry values for product code {productCode}: {ex}", LogType.Error);
            }
        }

        /// <summary>
        /// Compares the DisplayVersion stored in the given (already-open) Uninstall entry key
        /// against the running application's version, and rewrites it if they differ.
        /// </summary>
        private static void ReconcileUninstallEntryValues(string subKeyPath, RegistryKey readOnlyKey, string currentVersion)
        {
            var currentDisplayVersion = readOnlyKey.GetValue(DisplayVersionValueName) as string;

            // Only DisplayVersion decides whether a repair happens; Publisher, InstallDate and
            // EstimatedSize are rewritten only alongside a version mismatch.
            if (string.Equals(currentDisplayVersion, currentVersion, StringComparison.OrdinalIgnoreCase))
            {
                // Already correct.
                return;
            }

            // The product code is the last path segment, so the decline marker is keyed the same
            // whichever registry view held the entry.
            var productCode = GetProductCodeFromSubKeyPath(subKeyPath);

            // If the user previously declined the elevation prompt for the version the app is
            // currently running, do NOT reprompt here.
            if (string.Equals(GetDeclinedVersion(productCode), currentVersion, StringComparison.OrdinalIgnoreCase))
            {
                Log.WriteLog($"Skipping repair under '{subKeyPath}': user previously declined elevation for version '{currentVersion}'.", LogType.Info);
                return;
            }

            // Build the full set of managed Uninstall-entry values that must reflect the running
            // application, then write them together so at most a single elevation prompt is shown.
            var pendingValues = new Dictionary<string, RegistryPendingValue>
            {
                [DisplayVersionValueName] = RegistryPendingValue.String(currentVersion),
                [PublisherValueName] = RegistryPendingValue.String(PublisherName),
                [InstallDateValueName] = RegistryPendingValue.String(DateTime.Now.ToString(InstallDateFormat)),
            };

            // A null size leaves EstimatedSize out of the write so the existing value stays as it
            // is, rather than being set to zero.
            var estimatedSizeKb = GetEstimatedSizeInKb();
            if (estimatedSizeKb != null)
            {
                pendingValues[EstimatedSizeValueName] = RegistryPendingValue.Dword(estimatedSizeKb.Value);
            }
            else
            {
                Log.WriteLog($"Skipping EstimatedSize repair under '{subKeyPath}': unable to calculate installed size.", LogType.Warn);
            }

            Log.WriteLog($"DisplayVersion mismatch under '{subKeyPath}': registry='{currentDisplayVersion ?? "(missing)"}', current='{currentVersion}'. Repairing {string.Join(", ", pendingValues.Keys)}.", LogType.Warn);
            // The dictionary goes on as one batch so a refused direct write leads to a single
            // elevated process covering every value.
            WriteUninstallEntryValues(subKeyPath, productCode, currentVersion, pendingValues);
        }

        /// <summary>
        /// Computes the EstimatedSize value (in kilobytes) for the installed application:
        /// the total size of the application's install directory.
        /// Returns null if the install directory cannot be determined.
        /// </summary>
        private static int? GetEstimatedSizeInKb()
        {
            try
            {
                var installDirectory = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                if (string.IsNullOrWhiteSpace(installDirectory) || !Directory.Exists(installDirectory))
                {
                    Log.WriteLog("Unable to determine install directory for EstimatedSize calculation.", LogType.Warn);
                    return null;
                }

                // Files are summed recursively; a file that cannot be read counts as 0 bytes, so
                // the total can be lower than the real size but the calculation never fails for
                // one file.
                long totalBytes = Directory.EnumerateFiles(installDirectory, "*", SearchOption.AllDirectories)
                    .Sum(filePath =>
                    {
                        try { return new FileInfo(filePath).Length; }
                        catch (Exception) { return 0L; }
                    });

                // EstimatedSize is in kilobytes (1024-byte blocks), rounded down.
                return (int)(totalBytes / 1024);
            }
            catch (Exception ex)
            {
                Log.WriteLog("Error calculating EstimatedSize: " + ex, LogType.Error);
                return null;
            }
        }

        /// <summary>
        /// Attempts to write all <paramref name="updates"/> as a single direct registry write
        /// under the given Uninstall entry. Any unauthorized write failure triggers a UAC-elevated
        /// fallback that updates all values with a single <c>cmd.exe</c> invocation.
        /// On success, any previously recorded declined marker for <paramref name="productCode"/> is cleared.
        /// </summary>
        private static void WriteUninstallEntryValues(string subKeyPath, string productCode, string currentVersion, Dictionary<string, RegistryPendingValue> updates)
        {
            try
            {
                // "SOFTWARE\..." HKLM subkey path is already relative; OpenSubKey accepts it directly.
                using (var writableKey = Registry.LocalMachine.OpenSubKey(subKeyPath, writable: true))
                {
                    if (writableKey == null)
                    {
                        // A null key means the entry disappeared after the read; no elevation is
                        // tried in that case.
                        Log.WriteLog($"Could not open Uninstall registry key '{subKeyPath}' for write access (missing or insufficient rights).", LogType.Warn);
                        return;
                    }

                    foreach (var update in updates)
                    {
                        // Values are written one by one, so a failure partway through can leave
                        // some values already updated before the elevated retry rewrites all of
                        // them.
                        writableKey.SetValue(update.Key, update.Value.Data, update.Value.Kind);
                    }
                    Log.WriteLog($"Updated {string.Join(", ", updates.Keys)} under '{subKeyPath}'.", LogType.Info);

                    // A decline marker from an earlier launch is stale once the direct write succeeds.
                    ClearDeclinedVersion(productCode);
                }
            }
            catch (System.Security.SecurityException)
            {
                // Key is protected for the current (non-administrator) user – fall back to
                // a UAC-elevated write so the repair can still succeed.
                WriteUninstallEntryValuesElevated(subKeyPath, productCode, currentVersion, updates);
            }
            catch (UnauthorizedAccessException)
            {
                // Same fallback as SecurityException; the registry API can raise either one for a
                // denied write.
                WriteUninstallEntryValuesElevated(subKeyPath, productCode, currentVersion, updates);
            }
            catch (Exception ex)
            {
                Log.WriteLog($"Error updating Uninstall registry values under '{subKeyPath}': {ex}", LogType.Error);
            }
        }

        /// <summary>
        /// Performs the registry write using a separate, elevated <c>cmd.exe</c> process running
        /// <c>reg add</c> (ShellExecute "runas" – UAC prompt) so the standard Windows
        /// elevation prompt is shown to the user. All <paramref name="updates"/> are written in
        /// a single process invocation so only one prompt is displayed. If the elevation fails or
        /// is declined, the decline is remembered for
        /// (<paramref name="productCode"/>, <paramref name="currentVersion"/>) in HKCU
        /// so we do not re-prompt on every launch of the same version.
        /// </summary>
        private static void WriteUninstallEntryValuesElevated(string subKeyPath, string productCode, string currentVersion, Dictionary<string, RegistryPendingValue> updates)
        {
            try
            {
                var hklmSubKeyPath = "HKLM\\" + subKeyPath;
                // The view flag has to match the key that was found, otherwise reg.exe on 64-bit
                // Windows writes into the other view.
                var isWow64Key = subKeyPath.StartsWith(UninstallKeyPathWow6432, StringComparison.OrdinalIgnoreCase);
                var regViewFlag = isWow64Key ? "/reg:32" : "/reg:64";

                var commands = new List<string>();
                foreach (var update in updates)
                {
                    var regType = update.Value.Kind == RegistryValueKind.DWord ? "REG_DWORD" : "REG_SZ";
                    // A DWORD is passed as decimal text, which reg add accepts for REG_DWORD.
                    var regData = update.Value.Kind == RegistryValueKind.DWord
                        ? Convert.ToString(update.Value.Data)
                        : update.Value.Data.ToString();

                    if (ContainsUnsafeCommandChars(hklmSubKeyPath) || ContainsUnsafeCommandChars(update.Key) || ContainsUnsafeCommandChars(regData))
                    {
                        Log.WriteLog($"Skipping elevated update under '{subKeyPath}': value for {update.Key} contains characters unsafe for the command line.", LogType.Warn);
                        // One unsafe value stops the whole batch, so nothing is half written
                        // through cmd; no decline marker is recorded, so the next launch checks
                        // again.
                        return;
                    }

                    // Paths and values are quoted so dots and spaces are handled safely;
                    // /reg:XX targets the correct registry view.
                    commands.Add($"reg add \"{hklmSubKeyPath}\" /v {update.Key} /t {regType} /d \"{regData}\" /f {regViewFlag}");
                }

                // Chain with && so a failed write stops the rest and shows in the exit code.
                var argument = "/c " + string.Join(" && ", commands);

                var startInfo = new ProcessStartInfo
                {
                    FileName = "cmd.exe",
                    Arguments = argument,
                    UseShellExecute = true,
                    Verb = "runas", // Triggers UAC elevation prompt; requires UseShellExecute = true.
                    WindowStyle = ProcessWindowStyle.Hidden,
                    CreateNoWindow = true,
                };

                // runas with ShellExecute gives no redirected output; the exit code is the only
                // result available.
                using (var process = Process.Start(startInfo))
                {
                    // Blocks the calling thread until the elevated process ends, including the
                    // time the UAC prompt is open.
                    process.WaitForExit();

                    if (process.ExitCode == ERROR_SUCCESS)
                    {
                        Log.WriteLog($"Updated {string.Join(", ", updates.Keys)} under '{subKeyPath}' via elevated reg.exe.", LogType.Info);
                        ClearDeclinedVersion(productCode);
                    }
                    else
                    {
                        // A non-zero exit does not set the decline marker, so the prompt comes
                        // back on the next launch.
                        Log.WriteLog($"Elevated reg.exe update of {string.Join(", ", updates.Keys)} under '{subKeyPath}' exited with code {process.ExitCode}.", LogType.Warn);
                    }
                }
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                // E.g. the user clicked No on the UAC prompt – nothing else to try.
                Log.WriteLog($"User declined elevation (or it was unavailable) to update Uninstall registry values under '{subKeyPath}': {ex.Message}", LogType.Warn);
                SetDeclinedVersion(productCode, currentVersion);
            }
            catch (Exception ex)
            {
                Log.WriteLog($"Error elevating to update Uninstall registry values under '{subKeyPath}': {ex}", LogType.Error);
            }
        }

        private static bool ContainsUnsafeCommandChars(string value) =>
            value != null && value.IndexOfAny(UnsafeCommandChars) >= 0;

        private static string GetProductCodeFromSubKeyPath(string subKeyPath)
        {
            // Subkey path is ...\Uninstall\{ProductCode} (no trailing separator).
            var lastSeparator = subKeyPath.LastIndexOf('\\');
            // A path with no separator is returned whole, so the method always returns a non-null
            // value.
            return lastSeparator < 0 ? subKeyPath : subKeyPath.Substring(lastSeparator + 1);
        }

        /// <summary>
        /// Reads the version for which elevation was previously declined for the given
        /// product code, or null if no decline is recorded.
        /// </summary>
        private static string GetDeclinedVersion(string productCode)
        {
            if (string.IsNullOrWhiteSpace(productCode))
            {
                return null;
            }
            try
            {
                // HKCU needs no elevation, so this check can run before any prompt.
                using (var declineKey = Registry.CurrentUser.OpenSubKey($@"{DeclinedRepairKeyPath}\{productCode}", writable: false))
                {
                    return declineKey?.GetValue(DeclinedVersionValueName) as string;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog($"Error reading declined-version marker for product code {productCode}: {ex}", LogType.Warn);
                return null;
            }
        }

        /// <summary>
        /// Persists that the user declined elevation while <paramref name="version"/> was pending
        /// a repair for <paramref name="productCode"/>. Stored per-user (HKCU) because the
        /// Uninstall entry itself is in HKLM and could not be written without elevation.
        /// </summary>
        private static void SetDeclinedVersion(string productCode, string version)
        {
            if (string.IsNullOrWhiteSpace(productCode) || string.IsNullOrWhiteSpace(version))
            {
                return;
            }
            try
            {
                // CreateSubKey builds the per-product key path when it is missing.
                using (var declineKey = Registry.CurrentUser.CreateSubKey($@"{DeclinedRepairKeyPath}\{productCode}"))
                {
                    declineKey?.SetValue(DeclinedVersionValueName, version, RegistryValueKind.String);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog($"Error writing declined-version marker for product code {productCode}: {ex}", LogType.Warn);
            }
        }

        /// <summary>
        /// Clears any recorded elevation-decline for the given product code (called after a
        /// successful direct or elevated Uninstall entry write).
        /// </summary>
        private static void ClearDeclinedVersion(string productCode)
        {
            if (string.IsNullOrWhiteSpace(productCode))
            {
                return;
            }
            try
            {
                // A missing key gives null, and ?. turns that into doing nothing.
                using (var declineKey = Registry.CurrentUser.OpenSubKey($@"{DeclinedRepairKeyPath}\{productCode}", writable: true))
                {
                    // throwOnMissingValue: false so a missing marker is not an error.
                    declineKey?.DeleteValue(DeclinedVersionValueName, throwOnMissingValue: false);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog($"Error clearing declined-version marker for product code {productCode}: {ex}", LogType.Warn);
            }
        }

        /// <summary>
        /// Reads the MSI UpgradeCode from the application's configuration file (key: MsiUpgradeCode).
        /// Returns null when the setting is missing or empty.
        /// </summary>
        public static string GetUpgradeCodeFromConfig()
        {
            var configuredUpgradeCode = ConfigurationManager.AppSettings["MsiUpgradeCode"];
            if (string.IsNullOrWhiteSpace(configuredUpgradeCode))
            {
                Log.WriteLog("MsiUpgradeCode setting is missing or empty in application configuration.", LogType.Warn);
                return null;
            }

            // Braces are added here so the caller always receives the '{...}' form.
            return NormalizeGuid(configuredUpgradeCode);
        }

        /// <summary>
        /// Enumerates all MSI product codes (ProductCode GUIDs) that share the given UpgradeCode,
        /// using the Windows Installer API <c>MsiEnumRelatedProducts</c>.
        /// </summary>
        public static List<string> GetRelatedProductCodes(string upgradeCode)
        {
            var productCodes = new List<string>();

            if (string.IsNullOrWhiteSpace(upgradeCode))
            {
                return productCodes;
            }

            // MsiEnumRelatedProducts expects a GUID in '{...}' form.
            upgradeCode = NormalizeGuid(upgradeCode);

            int index = 0;
            try
            {
                int result;
                // The index only advances on success; the loop ends on ERROR_NO_MORE_ITEMS or any
                // other error, so an unexpected code returns the codes collected so far.
                do
                {
                    // A new buffer each round keeps an earlier result from leaking into the next
                    // call; its capacity tells the interop marshaller the buffer size.
                    var sb = new StringBuilder(GuidBufferSize);
                    result = MsiEnumRelatedProducts(upgradeCode, 0, index, sb);

                    if (result == ERROR_SUCCESS)
                    {
                        productCodes.Add(sb.ToString());
                        index++;
                    }
                    else if (result != ERROR_NO_MORE_ITEMS)
                    {
                        Log.WriteLog($"MsiEnumRelatedProducts returned unexpected error code {result} for upgrade code {upgradeCode}.", LogType.Warn);
                    }
                } while (result == ERROR_SUCCESS);
            }
            catch (Exception ex)
            {
                Log.WriteLog("Error enumerating related MSI products for upgrade code " + upgradeCode + ": " + ex, LogType.Error);
            }

            return productCodes;
        }

        /// <summary>
        /// Convenience helper: reads the MSI UpgradeCode from configuration and enumerates related product codes.
        /// </summary>
        public static List<string> GetRelatedProductCodesFromConfig()
        {
            var upgradeCode = GetUpgradeCodeFromConfig();
            if (string.IsNullOrWhiteSpace(upgradeCode))
            {
                return new List<string>();
            }

            return GetRelatedProductCodes(upgradeCode);
        }

        private static string NormalizeGuid(string guid)
        {
            guid = guid.Trim();
            // Only missing braces are added; the content is not checked as a GUID, so malformed
            // input passes through to MsiEnumRelatedProducts.
            if (!guid.StartsWith("{", StringComparison.Ordinal))
            {
                guid = "{" + guid;
            }
            if (!guid.EndsWith("}", StringComparison.Ordinal))
            {
                guid = guid + "}";
            }
            return guid;
        }
    }
}
