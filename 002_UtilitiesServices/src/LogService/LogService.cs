/*
 * Builds a Serilog logger that writes to two sinks: every accepted event goes to a LiteDB file in
 * local app data, and events at Error level and above also go to AlviRelSink. LogData reads that
 * file back.
 */
using AlviRel.Agent;
using LiteDB;
using Serilog;
using Serilog.Core;
using Serilog.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace Utilities.Services.LogService
{
    public class LogService : ILogService
    {
        public string _logFilepath;
        public ILogger _logger;

        public ILogger Logger => _logger;

        public LogService()
        {
            _logFilepath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "/log.db";
            // The Error minimum applies only to the AlviRel sink; LocalLogSink gets every event
            // the logger accepts.
            _logger = new LoggerConfiguration().WriteTo.Sink<AlviRelSink>(LogEventLevel.Error).WriteTo.Sink(new LocalLogSink(_logFilepath)).CreateLogger();
        }

        /// <summary>
        /// Opens and disposes the database on every read and returns all entries, newest first.
        /// </summary>
        public List<LogEntry> LogData
        {
            get
            {
                using (var db = new LiteDatabase(_logFilepath))
                {
                    var collection = db.GetCollection<LogEntry>("localLogs", BsonAutoId.ObjectId);
                    return collection.Query()
                        .OrderByDescending(x => x.CreationDate)
                        .ToList();
                }
            }
        }
    }
}
