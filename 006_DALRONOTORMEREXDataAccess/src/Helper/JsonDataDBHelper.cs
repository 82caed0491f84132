/*
 * Sets up a per-user SQLite file, JsonDataDB.db, holding JsonData and DesignAnalytics tables, and
 * exposes its connection string. `InitializeJsonDB` must run before `ConnString` is read, since
 * only it assigns the value. It resolves folder paths from app settings and LocalApplicationData,
 * creates the folder, then picks one of three cases: keep an existing file and add any missing
 * tables, copy a template from the SDF folder under the current directory, or create a new file
 * with both tables. The static constructor only resolves the logger, and every log call is
 * null-conditional, so the helper still runs if logging is unavailable.
 */
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using System;
using System.Configuration;
using System.Data.SQLite;
using System.Linq;
using System.IO;
using System.Windows;

namespace DALRONO.TORMEREX.DataAccess.Helper
{
    /// <summary>
    /// Manages the JsonDataDB.db SQLite database for storing and retrieving TORMEREX json data.
    /// </summary>
    public class JsonDataDBHelper
    {
        #region Static Properties

        private static readonly object LockObject = new object();

        protected static IApplicationLogger Logger;

        #endregion Static Properties

        #region Private Static Properties

        private static string _companyName;
        private static string _environment;
        private static string _localAppData;
        private static string _databaseDirectory;
        private static string _josnDataDBDirectory;

        private const string DbFileName = "JsonDataDB.db";
        private const string SdfFolderName = "SDF";

        #endregion Private Static Properties

        #region Public Properties

        /// <summary>
        /// Gets the connection string for JsonDataDB.db.
        /// </summary>
        public static string ConnString { get; private set; }

        #endregion

        #region Constructor

        /// <summary>
        /// If resolving the logger throws, `Logger` stays null and the `?.` below turns the error
        /// log into a no-op.
        /// </summary>
        static JsonDataDBHelper()
        {
            try
            {
                Logger = ServiceLocator.GetRequiredService<IApplicationLogger>();
            }
            catch (Exception ex)
            {
                Logger?.ErrorAsync($"[JsonDataDBHelper] Initialization failed: {ex.Message}\n{ex.StackTrace}");
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Initializes the JsonData database — creates directory and DB if they don't exist.
        /// </summary>
        public static void InitializeJsonDB()
        {
            // Order matters: the two later steps read the path fields that `InitializePaths` sets,
            // and `EnsureDatabase` needs the directory to exist before it copies or creates the
            // file.
            InitializePaths();
            EnsureDirectories();
            EnsureDatabase();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Reads configuration values and resolves all file path variables.
        /// </summary>
        private static void InitializePaths()
        {
            // Missing settings fall back to "Example Company" and an empty environment.
            // `Path.Combine` skips an empty segment, so with no Environment setting the database
            // folder is %LOCALAPPDATA%\Example Company\SDF.
            _companyName = ConfigurationManager.AppSettings["CompanyLocalPathName"] ?? "Example Company";
            _environment = ConfigurationManager.AppSettings["Environment"] ?? string.Empty;
            _localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            _josnDataDBDirectory = Path.Combine(_localAppData, _companyName, _environment, "JsonDataDB");
            _databaseDirectory = Path.Combine(_localAppData, _companyName, _environment, SdfFolderName);
        }

        /// <summary>
        /// Creates the database directory if it does not exist.
        /// </summary>
        private static void EnsureDirectories()
        {
            // Creates any missing parent folders, and does nothing when the folder already exists,
            // so repeated initialization is harmless.
            Directory.CreateDirectory(_databaseDirectory);
            Logger?.InfoAsync($"[JsonDataDBHelper] DB directory: {_databaseDirectory}");
        }

        /// <summary>
        /// Checks if DB exists and ensures its tables. If not, copies from the SDF\ source location or creates a new one.
        /// </summary>
        private static void EnsureDatabase()
        {
            // The template path is taken from the current directory, not the executable's folder,
            // so it depends on the working directory at call time.
            var dbFileSource = Path.Combine(Environment.CurrentDirectory, SdfFolderName, DbFileName);
            var destinationPath = Path.Combine(_databaseDirectory, DbFileName);
            // Assigned before branching, so `ConnString` is set whichever of the three cases runs.
            ConnString = $@"Data Source=""{destinationPath}"";Version=3;";
            if (File.Exists(destinationPath))
            {
                // An existing file may predate one of the tables. CREATE TABLE IF NOT EXISTS adds
                // only what is missing and leaves existing rows untouched.
                CreateEmptyTablesIFNotExists(destinationPath);
                Logger?.InfoAsync($"[JsonDataDBHelper] Existing DB found: {destinationPath}");
                return;
            }
            if (File.Exists(dbFileSource))
            {
                // The destination was just checked to be absent, so the copy does not hit an
                // existing file. The copied template is used as is; its tables are only checked on
                // a later call, when the file-exists branch runs.
                File.Copy(dbFileSource, destinationPath);
                Logger?.InfoAsync($"[JsonDataDBHelper] Copied DB from template: {dbFileSource} -> {destinationPath}");
                return;
            }

            Logger?.WarningAsync($"[JsonDataDBHelper] Source DB not found, creating new one: {destinationPath}");
            // Opening a SQLite connection to a path with no file creates an empty database file,
            // which then receives both tables.
            CreateEmptyTablesIFNotExists(destinationPath);
        }

        /// <summary>
        /// Creates the JsonData and DesignAnalytics tables in the given database if they don't exist.
        /// </summary>
        private static void CreateEmptyTablesIFNotExists(string dbPath)
        {
            try
            {
                using (var conn = new SQLiteConnection($"Data Source={dbPath};Version=3;"))
                {
                    conn.Open();
                    // CreatedOn defaults to SQLite datetime('now'), which is UTC text. NOCASE
                    // makes TemplateType comparisons case-insensitive.
                    var createCmd1 = $@"
                CREATE TABLE IF NOT EXISTS JsonData (
                    [Id] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
                    [JsonData] text NULL,
                    [Type] text NULL,
                    [CreatedOn] text DEFAULT (datetime('now')) NOT NULL,
                    [ModifiedOn] text NULL,
                    [ModifiedBy] text NULL,
                    [TemplateType] nvarchar(20) NULL COLLATE NOCASE
                );";

                    // IsTesting defaults to 0 and TriggerPoint to 1, so inserts may omit both.
                    // UserId is the only text column declared NOT NULL.
                    var createCmd2 = $@"
                CREATE TABLE IF NOT EXISTS DesignAnalytics (
                    [Id] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
                    [UserId] nvarchar(100) NOT NULL COLLATE NOCASE,
                    [DesignFileId] nvarchar(200) NULL COLLATE NOCASE,
                    [DesignFileName] nvarchar(100) NULL COLLATE NOCASE,
                    [CreatedOn] datetime NULL,
                    [UpdatedOn] datetime NULL,
                    [DesignFile] BLOB NULL,
                    [IsRead] int NULL,
                    [FileAnalyticsID] nvarchar(128) NULL COLLATE NOCASE,
                    [IsTesting] bit DEFAULT (0) NOT NULL,
                    [ApplicationName] nvarchar(150) NULL COLLATE NOCASE,
                    [CompareID] nvarchar(200) NULL COLLATE NOCASE,
                    [TriggerPoint] int DEFAULT (1) NOT NULL,
                    [DesignLanguage] nvarchar(50) NULL COLLATE NOCASE
                );";

                    using (var command = new SQLiteCommand(createCmd1, conn))
                    {
                        command.ExecuteNonQuery();
                    }

                    using (var command = new SQLiteCommand(createCmd2, conn))
                    {
                        command.ExecuteNonQuery();
                    }

                    Logger?.InfoAsync($"[JsonDataDBHelper] Empty DB created with JsonData and DesignAnalytics tables: {dbPath}");
                }
            }
            catch (Exception ex)
            {
                Logger?.ErrorAsync($"[JsonDataDBHelper] Failed to create DB: {ex.Message}\n{ex.StackTrace}");
                // Rethrown after logging, so a failure to create the database reaches the caller
                // of `InitializeJsonDB` instead of leaving a half-initialized state that looks
                // successful.
                throw;
            }
        }

        #endregion
    }
}
