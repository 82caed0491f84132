/*
 * Each test logs a message tagged with a new GUID through ApplicationLogger over a LoggingService
 * whose network status is always offline. It flushes the service and then finds the entry by its
 * exact text. The entry is looked up in the SQLite Logs table or in the day's log file, so rows
 * from earlier runs never match.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DALRONO.TORMEREX.Logging.Implementations;
using DALRONO.TORMEREX.Logging.Interfaces;
using Xunit;

namespace Tormerex.Tests.Part002
{
    public class LoggingTests
    {
        /// <summary>
        /// Keeps the tests off the network: offline, the service skips the monitoring post.
        /// </summary>
        private class OfflineNetwork : INetworkStatusService
        {
            /// <summary>
            /// Because the event accessors drop every handler, no status change is ever raised and
            /// the service always sees the network as offline.
            /// </summary>
            public bool IsOnline => false;
            public event EventHandler<NetworkStatusChangedEventArgs> NetworkStatusChanged { add { } remove { } }
            public Task StartMonitoringAsync() => Task.CompletedTask;
            public void StopMonitoring() { }
        }

        /// <summary>
        /// Sets logging up the way the program's LoggingServiceRegistration does and logs through ApplicationLogger.
        /// </summary>
        private static async Task<string> LogAsync(Func<IApplicationLogger, string, Task> log)
        {
            LogConfigureExtension.EnsureLoggingSetup();
            LogConfigureExtension.ConfigureLoggingTargets();
            var loggingService = new LoggingService("Application");
            loggingService.SetNetworkStatusService(new OfflineNetwork());

            string message = "Part002 entry " + Guid.NewGuid();
            await log(new ApplicationLogger(loggingService), message);
            // Awaiting the flush before returning lets the readers below find queued entries in
            // the database and the file.
            await loggingService.FlushAsync();
            return message;
        }

        private static object[] ReadLogRow(string message)
        {
            // The database read is the one named by a new LoggingConfiguration's DatabaseFilePath.
            using (var connection = new SQLiteConnection($"Data Source={new LoggingConfiguration().DatabaseFilePath};Version=3;"))
            {
                connection.Open();
                // The column order fixes the row indexes the tests use: 0 is Level, 1 is Exception
                // and 2 is CorrelationId. Only the first matching row is returned, and the assert
                // fails when there is none.
                using (var command = new SQLiteCommand("SELECT Level, Exception, CorrelationId FROM Logs WHERE Message = @Message", connection))
                {
                    command.Parameters.AddWithValue("@Message", message);
                    using (var reader = command.ExecuteReader())
                    {
                        Assert.True(reader.Read(), "no Logs row for " + message);
                        var row = new object[3];
                        reader.GetValues(row);
                        return row;
                    }
                }
            }
        }

        [Fact]
        public async Task ErrorGoesToLogsDatabaseWithItsExceptionAndCorrelationId()
        {
            string message = await LogAsync((logger, text) => logger.ErrorAsync(text, new InvalidOperationException("plate too thin")));

            object[] row = ReadLogRow(message);
            Assert.Equal("Error", row[0]);
            Assert.Contains("plate too thin", (string)row[1]);
            // If the column is not a string, the cast gives null and the assertion fails.
            Assert.False(string.IsNullOrEmpty(row[2] as string));
        }

        [Fact]
        public async Task InfoGoesThroughTheQueueAndIsWrittenOnFlush()
        {
            string message = await LogAsync((logger, text) => logger.InfoAsync(text));

            object[] row = ReadLogRow(message);
            Assert.Equal("Info", row[0]);
            // An entry without an exception is stored as SQL NULL, which GetValues returns as
            // DBNull.Value.
            Assert.Equal(DBNull.Value, row[1]);
        }

        [Fact]
        public async Task ErrorGoesToTodaysLogFile()
        {
            string message = await LogAsync((logger, text) => logger.ErrorAsync(text, new InvalidOperationException("plate too thin")));

            // The file name is the local date in yyyy-MM-dd form plus .log.
            string logFile = Path.Combine(new LoggingConfiguration().LogFileDirectory, DateTime.Now.ToString("yyyy-MM-dd") + ".log");
            // FileShare.ReadWrite lets the file open while the logger still holds it open for
            // writing.
            using (var stream = new FileStream(logFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(stream))
            {
                // Splitting on newline leaves any carriage return on the line, which does not
                // affect the Contains checks.
                string line = reader.ReadToEnd().Split('\n').FirstOrDefault(l => l.Contains(message));
                Assert.NotNull(line);
                Assert.Contains("|ERROR|Application|", line);
            }
        }
    }
}
