/*
 * Shape of one log record in the local LiteDB file; the short BsonField names are the keys under
 * which each field is stored.
 */
using System;
using LiteDB;

namespace Utilities.Services.LogService
{
    public class LogEntry
    {
        [BsonField("_t")]
        public DateTime CreationDate { get; set; }

        [BsonField("_l")]
        public string LogLevel { get; set; }

        [BsonField("_m")]
        public string Message { get; set; }

        [BsonField("_mt")]
        public string MessageDetail { get; set; }

        [BsonField("_x")]
        public string Exception { get; set; }
    }
}
