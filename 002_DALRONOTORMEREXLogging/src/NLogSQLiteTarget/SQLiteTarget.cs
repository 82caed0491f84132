using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text.Json;
using NLog;
using NLog.Layouts;
using NLog.Targets;

namespace DALRONO.TORMEREX.Logging.NLogSQLiteTarget
{
    /// <summary>
    /// NLog target ("SQLite" in NLog.config) that writes each event as one row of the Logs table
    /// that LoggingService and LogConfigureExtension create in Logs.db.
    /// </summary>
    [Target("SQLite")]
    public class SQLiteTarget : Target
    {
        /// <summary>
        /// Path of the SQLite database file, rendered for each event.
        /// </summary>
        public Layout DatabasePath { get; set; }

        protected override void Write(LogEventInfo logEvent)
        {
            string dbPath = RenderLogEvent(DatabasePath, logEvent);
            using (var connection = new SQLiteConnection($"Data Source={dbPath};Version=3;"))
            {
                connection.Open();
                using (var command = new SQLiteCommand(@"INSERT INTO Logs (TimeStamp, Level, Message, Exception, Properties, CorrelationId)
                    VALUES (@TimeStamp, @Level, @Message, @Exception, @Properties, @CorrelationId)", connection))
                {
                    var properties = logEvent.Properties.ToDictionary(p => p.Key.ToString(), p => p.Value?.ToString());
                    properties.TryGetValue("CorrelationId", out string correlationId);

                    command.Parameters.AddWithValue("@TimeStamp", logEvent.TimeStamp.ToUniversalTime().ToString("O"));
                    command.Parameters.AddWithValue("@Level", logEvent.Level.Name);
                    command.Parameters.AddWithValue("@Message", logEvent.FormattedMessage ?? string.Empty);
                    command.Parameters.AddWithValue("@Exception", logEvent.Exception?.ToString());
                    command.Parameters.AddWithValue("@Properties", JsonSerializer.Serialize(properties));
                    command.Parameters.AddWithValue("@CorrelationId", correlationId);
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
