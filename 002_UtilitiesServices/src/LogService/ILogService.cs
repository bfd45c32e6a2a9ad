/*
 * Exposes a Serilog logger and the stored log entries as a list.
 */
using System.Collections.Generic;
using Serilog;

namespace Utilities.Services.LogService
{
    public interface ILogService
    {
        ILogger Logger { get; }
        List<LogEntry> LogData { get; }
    }
}
