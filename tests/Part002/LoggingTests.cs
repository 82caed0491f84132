using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DALRONO.TORMEREX.Logging.Implementations;
using Xunit;

namespace Tormerex.Tests.Part002
{
    public class LoggingTests
    {
        /// <summary>
        /// Sets logging up the way the program's LoggingServiceRegistration does and logs through ApplicationLogger.
        /// </summary>
        private static async Task<(string Message, LoggingConfiguration Configuration)> LogErrorAsync()
        {
            LogConfigureExtension.EnsureLoggingSetup();
            LogConfigureExtension.ConfigureLoggingTargets();
            var loggingService = new LoggingService("Application");
            var logger = new ApplicationLogger(loggingService);
            loggingService.SetNetworkStatusService(new NetworkStatusService(logger));

            string message = "Part002 entry " + Guid.NewGuid();
            await logger.ErrorAsync(message, new InvalidOperationException("plate too thin"));
            await loggingService.FlushAsync();
            return (message, new LoggingConfiguration());
        }

        [Fact]
        public async Task ErrorGoesToLogsDatabaseWithItsExceptionAndCorrelationId()
        {
            var (message, configuration) = await LogErrorAsync();

            using (var connection = new SQLiteConnection($"Data Source={configuration.DatabaseFilePath};Version=3;"))
            {
                connection.Open();
                using (var command = new SQLiteCommand("SELECT Level, Exception, CorrelationId FROM Logs WHERE Message = @Message", connection))
                {
                    command.Parameters.AddWithValue("@Message", message);
                    using (var reader = command.ExecuteReader())
                    {
                        Assert.True(reader.Read());
                        Assert.Equal("Error", reader.GetString(0));
                        Assert.Contains("plate too thin", reader.GetString(1));
                        Assert.False(string.IsNullOrEmpty(reader.GetString(2)));
                    }
                }
            }
        }

        [Fact]
        public async Task ErrorGoesToTodaysLogFile()
        {
            var (message, configuration) = await LogErrorAsync();

            string logFile = Path.Combine(configuration.LogFileDirectory, DateTime.Now.ToString("yyyy-MM-dd") + ".log");
            using (var stream = new FileStream(logFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(stream))
            {
                string line = reader.ReadToEnd().Split('\n').FirstOrDefault(l => l.Contains(message));
                Assert.NotNull(line);
                Assert.Contains("|ERROR|Application|", line);
            }
        }
    }
}
