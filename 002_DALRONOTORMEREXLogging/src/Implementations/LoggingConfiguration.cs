/*
 * Reads logging settings from appSettings and derives the log folder and database path under local
 * application data. The constructor captures the company name, environment and local app data
 * folder once, then creates both directories. The level and flag properties look their values up
 * again on each access. CustomLogDirectory and CustomDatabasePath, when non-empty, replace the
 * derived locations entirely, without the company or environment parts.
 */
using DALRONO.TORMEREX.Logging.Interfaces;
using System;
using System.Configuration;
using System.IO;

namespace DALRONO.TORMEREX.Logging.Implementations
{
    /// <summary>
    /// Simple configuration class for logging settings read from App.config.
    /// </summary>
    public class LoggingConfiguration : ILoggingConfiguration
    {
        private readonly string _companyName;
        private readonly string _environment;
        private readonly string _localAppData;

        /// <summary>
        /// The three fields must be assigned before EnsureDirectoriesExist runs, because the path
        /// properties it reads are built from them.
        /// </summary>
        public LoggingConfiguration()
        {
            // App.config: Read basic configurations
            _companyName = GetConfigurationValue("CompanyLocalPathName", "Example Company");
            _environment = GetConfigurationValue("Environment", "");
            
            // Example: %LOCALAPPDATA%\<Company>\<Environment>
            _localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            
            // Ensure directories exist
            EnsureDirectoriesExist();
        }

        public LogLevel MinimumLogLevel
        {
            get
            {
                var levelString = GetConfigurationValue("MinimumLogLevel", "Info");
                // Matching ignores case. Any string Enum.TryParse rejects falls back to Info.
                return Enum.TryParse<LogLevel>(levelString, true, out var level) ? level : LogLevel.Info;
            }
        }

        public bool AsyncLoggingEnabled
        {
            get
            {
                var value = GetConfigurationValue("AsyncLoggingEnabled", "true");
                // A missing key uses the string default, but a present value that is not a bool
                // string gives false. For example, AsyncLoggingEnabled="yes" is false here,
                // whereas LogConfigureExtension's reader would fall back to its default.
                return bool.TryParse(value, out var result) && result;
            }
        }

        public bool FileLoggingEnabled
        {
            get
            {
                var value = GetConfigurationValue("FileLoggingEnabled", "true");
                return bool.TryParse(value, out var result) && result;
            }
        }

        public bool DatabaseLoggingEnabled
        {
            get
            {
                var value = GetConfigurationValue("DatabaseLoggingEnabled", "true");
                return bool.TryParse(value, out var result) && result;
            }
        }

        public bool ConsoleLoggingEnabled
        {
            get
            {
                var value = GetConfigurationValue("ConsoleLoggingEnabled", "false");
                return bool.TryParse(value, out var result) && result;
            }
        }

        public string LogFileDirectory
        {
            get
            {
                // App.config: Custom log directory override
                var customDir = GetConfigurationValue("CustomLogDirectory", "");
                // An empty custom value is treated like a missing one. GetConfigurationValue
                // returns an empty string as is, rather than the default.
                if (!string.IsNullOrEmpty(customDir))
                    return customDir;
                
                // 🆕 Exemplo: %LOCALAPPDATA%\<Empresa>\<Ambiente>\Logs
                return Path.Combine(_localAppData, _companyName, string.IsNullOrEmpty(_environment) ? "" : _environment, "Logs");
            }
        }

        public string DatabaseFilePath
        {
            get
            {
                // App.config: Custom database path override
                var customPath = GetConfigurationValue("CustomDatabasePath", "");
                if (!string.IsNullOrEmpty(customPath))
                    return customPath;
                
                // 🆕 Exemplo: %LOCALAPPDATA%\<Empresa>\<Ambiente>\SDF\Logs.db
                return Path.Combine(_localAppData, _companyName, string.IsNullOrEmpty(_environment) ? "" : _environment, "SDF", "Logs.db");
            }
        }

        public void EnsureDirectoriesExist()
        {
            try
            {
                // Create log directory if it doesn't exist
                string logDir = LogFileDirectory;
                // Both directories share one try block, so a failure creating the log folder skips
                // the database folder.
                if (!Directory.Exists(logDir))
                {
                    Directory.CreateDirectory(logDir);
                }

                // Create database directory if it doesn't exist
                string dbDir = Path.GetDirectoryName(DatabaseFilePath);
                if (!Directory.Exists(dbDir))
                {
                    Directory.CreateDirectory(dbDir);
                }
            }
            catch (Exception ex)
            {
                // Log to console since logging might not be initialized yet
                Console.WriteLine($"[SimpleLoggingConfiguration] Failed to ensure directories exist: {ex.Message}");
            }
        }

        /// <summary>
        /// The default applies only when the key is absent. A key set to "" returns "", so
        /// FileLoggingEnabled="" makes FileLoggingEnabled false.
        /// </summary>
        public string GetConfigurationValue(string key, string defaultValue)
        {
            try
            {
                // Read from App.config/Web.config
                return ConfigurationManager.AppSettings[key] ?? defaultValue;
            }
            catch (Exception ex)
            {
                // After printing, execution falls through and returns the default.
                Console.WriteLine($"[SimpleLoggingConfiguration] Failed to read config key '{key}': {ex.Message}");
            }

            return defaultValue;
        }
    }
}
