/*
 * Forwards Serilog events to the AlviRel agent as critical errors. Each event's properties are
 * attached as user data, the report is sent, and the same keys are removed again. Any failure is
 * swallowed, so emitting never throws into the logger.
 */
using AlviRel.Agent;
using Serilog.Core;
using Serilog.Events;
using System;
using System.Linq;

namespace Utilities.Services.LogService
{
    class AlviRelSink : ILogEventSink
    {
        public void Emit(LogEvent logEvent)
        {
            try 
            {
                logEvent.Properties.ToList().ForEach(context =>Instrumentation.SetUserData(context.Key, context.Value.ToString()));
                Instrumentation.SetUserData("Exception Message", logEvent.MessageTemplate.Text);
                Instrumentation.ReportError(logEvent.Exception, ErrorSeverityLevel.Critical);
                // The keys are removed after the report so they do not stick to later, unrelated
                // reports.
                Instrumentation.RemoveUserData("Exception Message");
                logEvent.Properties.ToList().ForEach(context => Instrumentation.RemoveUserData(context.Key));
            }
            catch (Exception) { }
            
        }
    }
}
