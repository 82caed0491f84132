/*
 * Sets up NLog output at startup from appSettings values. EnsureLoggingSetup creates per-company,
 * per-environment Logs and SDF folders under local application data and publishes them as the NLog
 * variables logDirectory and databaseDirectory. It then seeds a Logs.db there, either by copying
 * one from the working directory's SDF folder or by creating an empty SQLite schema.
 * ConfigureLoggingTargets drops every logging rule that feeds a disabled asyncDatabase, asyncFile
 * or asyncConsole target, then reconfigures the existing loggers. Both public methods catch every
 * exception and report only through Console output.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SQLite;
using System.IO;
using NLog;
using NLog.Config;

namespace DALRONO.TORMEREX.Logging.Implementations
{
    public static class LogConfigureExtension
    {
        /// <summary>
        /// A rule is removed as a whole as soon as any one of its targets matches a disabled name.
        /// Any other targets on that same rule therefore stop receiving events too. Target names
        /// are compared exactly and case-sensitively.
        /// </summary>
        public static void ConfigureLoggingTargets()
        {
            try
            {
                // Pegar configuração atual do NLog
                var loggingConfig = NLog.LogManager.Configuration;
                
                // With no loaded NLog configuration there are no rules to trim, so the method only
                // warns and returns.
                if (loggingConfig == null)
                {
                    Console.WriteLine("[Logging] Warning: NLog configuration is null");
                    return;
                }

                // Verificar App.config e aplicar configurações dinâmicas
                bool fileEnabled = GetAppSettingBool("FileLoggingEnabled", true);
                // File and database logging stay on unless a setting explicitly parses as false.
                // Console logging stays off unless a setting parses as true.
                bool databaseEnabled = GetAppSettingBool("DatabaseLoggingEnabled", true);
                bool consoleEnabled = GetAppSettingBool("ConsoleLoggingEnabled", false);
                string logEnvironment = ConfigurationManager.AppSettings["LogEnvironment"] ?? "Production";
                // Console output survives only when ConsoleLoggingEnabled is true and
                // LogEnvironment equals Development, ignoring case. A missing LogEnvironment
                // counts as Production, so ConsoleLoggingEnabled=true alone still drops the
                // console rule.
                bool isDevelopment = logEnvironment.Equals("Development", StringComparison.OrdinalIgnoreCase);

                Console.WriteLine($"[Logging] File Logging: {fileEnabled}");
                Console.WriteLine($"[Logging] Database Logging: {databaseEnabled}");
                Console.WriteLine($"[Logging] Console Logging: {consoleEnabled}");
                Console.WriteLine($"[Logging] Environment: {logEnvironment}");

                // Coletar rules para remover (não podemos modificar durante iteração)
                var rulesToRemove = new List<LoggingRule>();

                foreach (var rule in loggingConfig.LoggingRules)
                {
                    foreach (var target in rule.Targets)
                    {
                        // Remover target database se desabilitado
                        if (target.Name == "asyncDatabase" && !databaseEnabled)
                        {
                            rulesToRemove.Add(rule);
                            // The break stops scanning this rule's targets, so each rule is listed
                            // at most once even if several of its targets are disabled.
                            break;
                        }
                        
                        // Remover target file se desabilitado
                        if (target.Name == "asyncFile" && !fileEnabled)
                        {
                            rulesToRemove.Add(rule);
                            break;
                        }
                        
                        // Remover target console se desabilitado OU se não for ambiente de desenvolvimento
                        if (target.Name == "asyncConsole" && (!consoleEnabled || !isDevelopment))
                        {
                            rulesToRemove.Add(rule);
                            break;
                        }
                    }
                }

                // Remover rules que devem ser desabilitadas
                foreach (var rule in rulesToRemove)
                {
                    loggingConfig.LoggingRules.Remove(rule);
                    // The message names the first target of the removed rule.
                    Console.WriteLine($"[Logging] Disabled target: {rule.Targets[0].Name}");
                }

                // Aplicar nova configuração
                NLog.LogManager.ReconfigExistingLoggers();
                
                Console.WriteLine("[Logging] Target configuration completed");
            }
            catch (Exception ex)
            {
                // If an exception interrupts the removal loop, rules already removed stay removed
                // and ReconfigExistingLoggers is not reached.
                Console.WriteLine($"[Logging] Failed to configure targets: {ex.Message}");
            }
        }

        /// <summary>
        /// Returns the default when the key is missing or empty, when the value is not a
        /// bool.TryParse value, or when reading the config throws. For example, "yes" yields the
        /// default, while " FALSE " yields false, because parsing ignores case and surrounding
        /// whitespace.
        /// </summary>
        private static bool GetAppSettingBool(string key, bool defaultValue)
        {
            try
            {
                string value = ConfigurationManager.AppSettings[key];
                if (string.IsNullOrEmpty(value))
                    return defaultValue;
                
                return bool.TryParse(value, out bool result) ? result : defaultValue;
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Paths are LocalApplicationData\company\environment\Logs and \SDF. With no settings,
        /// Path.Combine skips the empty environment segment, giving LocalApplicationData\Example
        /// Company\Logs.
        /// </summary>
        public static void EnsureLoggingSetup()
        {
            try
            {
                // 🆕 App.config: Ler configurações
                string companyName = ConfigurationManager.AppSettings["CompanyLocalPathName"] ?? "Example Company";
                string environment = ConfigurationManager.AppSettings["Environment"] ?? "";

                // 🆕 Exemplo: %LOCALAPPDATA%\<Empresa>\<Ambiente>\Logs
                string localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                string logDirectory = Path.Combine(localAppData, companyName, environment, "Logs");
                string databaseDirectory = Path.Combine(localAppData, companyName, environment, "SDF");

                // Criar diretórios base
                if (!Directory.Exists(logDirectory))
                {
                    // CreateDirectory also creates any missing parent folders, such as the company
                    // folder.
                    Directory.CreateDirectory(logDirectory);
                }
                
                if (!Directory.Exists(databaseDirectory))
                {
                    Directory.CreateDirectory(databaseDirectory);
                }

                // NLog.config builds its file and database paths from these two variables.
                var nlogConfig = NLog.LogManager.Configuration;
                // With no loaded configuration the directories are still created and seeded, but
                // no variables are set.
                if (nlogConfig != null)
                {
                    nlogConfig.Variables["logDirectory"] = logDirectory;
                    nlogConfig.Variables["databaseDirectory"] = databaseDirectory;
                }

                // Copiar banco original se existir
                CopyLogsDatabase(databaseDirectory);

                // Logging das configurações
                Console.WriteLine($"[Logging] Setup complete - NLog.config reads from App.config");
                Console.WriteLine($"[Logging] Company: {companyName}");
                Console.WriteLine($"[Logging] Environment: {environment}");
                Console.WriteLine($"[Logging] Log Directory: {logDirectory}");
                Console.WriteLine($"[Logging] Database Directory: {databaseDirectory}");
                // These lines print the raw setting strings with the same defaults
                // ConfigureLoggingTargets uses, not parsed values. A setting of "abc" prints as
                // "abc".
                Console.WriteLine($"[Logging] File Logging: {ConfigurationManager.AppSettings["FileLoggingEnabled"] ?? "true"}");
                Console.WriteLine($"[Logging] Database Logging: {ConfigurationManager.AppSettings["DatabaseLoggingEnabled"] ?? "true"}");
                Console.WriteLine($"[Logging] Console Logging: {ConfigurationManager.AppSettings["ConsoleLoggingEnabled"] ?? "false"}");
            }
            catch (Exception ex)
            {
                // A failure in path building or directory creation skips the variable assignment
                // and the database seeding.
                Console.WriteLine($"[Logging] Setup failed: {ex.Message}");
            }
        }

        /// <summary>
        /// The source is resolved against the current working directory, not the executable's
        /// folder, so the result depends on where the process was started.
        /// </summary>
        private static void CopyLogsDatabase(string destinationDirectory)
        {
            try
            {
                // Copiar o banco original do diretório SDF
                string originalDatabasePath = Path.Combine(Environment.CurrentDirectory, "SDF", "Logs.db");
                string copiedDatabasePath = Path.Combine(destinationDirectory, "Logs.db");

                if (File.Exists(originalDatabasePath))
                {
                    // overwrite is false, so when Logs.db already exists at the destination
                    // File.Copy throws. The catch below then only prints the error, which keeps an
                    // existing database across restarts.
                    File.Copy(originalDatabasePath, copiedDatabasePath, false);
                    Console.WriteLine($"[Logging] Database copied: {originalDatabasePath} -> {copiedDatabasePath}");
                }
                else
                {
                    // The CREATE ... IF NOT EXISTS statements leave an existing destination
                    // database and its rows untouched.
                    Console.WriteLine($"[Logging] Source database not found: {originalDatabasePath}");
                    
                    // Criar banco vazio com estrutura básica
                    CreateEmptyLogsDatabase(copiedDatabasePath);
                }
            }
            catch (Exception ex)
            {
                // This also catches the rethrow from CreateEmptyLogsDatabase, so that failure is
                // printed twice and then swallowed.
                Console.WriteLine($"[Logging] Database copy failed: {ex.Message}");
            }
        }

        /// <summary>
        /// Opening the connection creates the database file if it is absent. All statements in the
        /// script run in one ExecuteNonQuery call.
        /// </summary>
        private static void CreateEmptyLogsDatabase(string databasePath)
        {
            try
            {
                using (var connection = new SQLiteConnection($"Data Source={databasePath};Version=3;"))
                {
                    connection.Open();

                    // SQL para criar tabela Logs (simplificado)
                    string createTableSql = @"CREATE TABLE IF NOT EXISTS Logs (
                            Id INTEGER PRIMARY KEY AUTOINCREMENT,
                            TimeStamp TEXT NOT NULL,
                            Level TEXT NOT NULL,
                            Message TEXT NOT NULL,
                            Exception TEXT,
                            Properties TEXT,
                            CorrelationId TEXT
                        );
                        
                        CREATE INDEX IF NOT EXISTS idx_logs_timestamp ON Logs(TimeStamp);
                        CREATE INDEX IF NOT EXISTS idx_logs_level ON Logs(Level);
                        CREATE INDEX IF NOT EXISTS idx_logs_correlation ON Logs(CorrelationId);";

                    using (var command = new SQLiteCommand(createTableSql, connection))
                    {
                        command.ExecuteNonQuery();
                    }
                }

                Console.WriteLine($"[Logging] Empty database created: {databasePath}");
            }
            catch (Exception ex)
            {
                Console.WriteLine($"[Logging] Failed to create empty database: {ex.Message}");
                // The exception is rethrown so the caller's handler also sees the failure.
                throw;
            }
        }
    }
}
