/*
 * Serilog sink that turns each event into a LogEntry with local time, level, rendered message,
 * template and exception text, then inserts it into a LiteDB file.
 */
using LiteDB;
using Serilog.Core;
using Serilog.Events;

namespace Utilities.Services.LogService
{
    /// <summary>
    /// Ecrit chaque entrée du journal dans la collection LiteDB "localLogs" que lit <see cref="LogService.LogData"/>.
    /// </summary>
    class LocalLogSink : ILogEventSink
    {
        /// <summary>
        /// Static, so every sink instance, even one writing to another path, serializes its writes
        /// through the same lock.
        /// </summary>
        static readonly object _lock = new object();
        readonly string _logFilepath;

        public LocalLogSink(string logFilepath)
        {
            _logFilepath = logFilepath;
        }

        public void Emit(LogEvent logEvent)
        {
            var entry = new LogEntry
            {
                CreationDate = logEvent.Timestamp.LocalDateTime,
                LogLevel = logEvent.Level.ToString(),
                Message = logEvent.RenderMessage(),
                MessageDetail = logEvent.MessageTemplate.Text,
                Exception = logEvent.Exception?.ToString()
            };
            lock (_lock)
            {
                // The database is opened and disposed for each entry, so the file is not held open
                // between events.
                using (var db = new LiteDatabase(_logFilepath))
                {
                    db.GetCollection<LogEntry>("localLogs", BsonAutoId.ObjectId).Insert(entry);
                }
            }
        }
    }
}
