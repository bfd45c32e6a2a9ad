/*
 * Checks that an error logged through the app's logger reaches the Java binding. Exactly one
 * reportError call must carry the exception, and a setUserData call recorded earlier must hold the
 * log's message template, with its placeholder left as written.
 */
using System;
using System.Linq;
using Java.Interop;
using Utilities.Services.LogService;
using Xunit;

namespace Utilities_UnitTests.AlviRel
{
    public class AlviRelBindingTests
    {
        [Fact]
        public void AnErrorLoggedByTheAppReachesTheBindingAsReportError()
        {
            var message = "test exception " + Guid.NewGuid();

            new LogService().Logger.Error(new InvalidOperationException(message), "Erreur de test {Page}", "DebugPage");

            var calls = JavaJournal.Calls;
            // The Guid in the message stops calls from other tests from matching, and Single fails
            // if it finds none or two.
            var report = calls.Single(c => c.Member == "reportError" && c.Arguments.Any(a => a.Contains(message)));
            Assert.Equal("com/alvirel/eumagent/runtime/Instrumentation", report.Class);
            Assert.Contains("java/lang/Throwable", report.Arguments[0]);
            Assert.Equal("2", report.Arguments[1]);
            var index = calls.ToList().IndexOf(report);
            Assert.Contains(calls.Take(index), c => c.Member == "setUserData" && c.Arguments.SequenceEqual(new[] { "\"Exception Message\"", "\"Erreur de test {Page}\"" }));
        }
    }
}
