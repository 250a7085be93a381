/*
 * Runs EntryPoint against HostLog and HostOperations and checks two things: the host log text
 * captured in a StringWriter and the Sentry SDK state. The cases are start, dispose, forwarding
 * through IikoSink, and start without host operations.
 */
using System;
using System.IO;
using Host;
using Plugin.Extension;
using Resto.Front.Api;
using Sentry;
using Serilog;
using Xunit;

namespace Plugin.Tests
{
    /// <summary>
    /// The plugin's statics are shared, so these tests stay in one class and run one after another
    /// </summary>
    public class PluginTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test reads only its own host log
        /// lines.
        /// </summary>
        private readonly StringWriter _hostLog = new StringWriter();

        /// <summary>
        /// PluginContext is static, so every test resets it here, including after one test sets
        /// Operations to null.
        /// </summary>
        public PluginTests()
        {
            PluginContext.Log = new HostLog(_hostLog);
            PluginContext.Operations = new HostOperations("Terminal 1", "Cafe", "D01");
        }

        [Fact]
        public void StartLogsTheStartWarningAndStartsModulesAndSentry()
        {
            // Disposing at the end of the block stops Sentry and the modules before another test
            // starts.
            using (new EntryPoint())
            {
                var log = _hostLog.ToString();
                Assert.Contains("WARN Start project:\"iiko-ixtano\", version:\"0.5.54\", env:\"dev\"", log);
                Assert.Contains("INFO Module Ixtano started.", log);
                Assert.Contains("INFO Module State started.", log);
                Assert.DoesNotContain("ERROR", log);
                Assert.True(SentrySdk.IsEnabled);
                // A non-empty LastEventId shows that start captured at least one Sentry event.
                Assert.NotEqual(SentryId.Empty, SentrySdk.LastEventId);
            }
        }

        [Fact]
        public void DisposeStopsModulesThenSentryAndLogsLast()
        {
            new EntryPoint().Dispose();

            var log = _hostLog.ToString();
            Assert.Contains("INFO Module Ixtano stopped.", log);
            Assert.Contains("INFO Module State stopped.", log);
            // HostLog ends each line with a newline, so "Plugin stopped." must be the very last
            // line written.
            Assert.EndsWith("INFO Plugin stopped." + Environment.NewLine, log);
            Assert.False(SentrySdk.IsEnabled);
        }

        [Fact]
        public void IikoSinkForwardsEachLevelToTheHostLog()
        {
            var exception = new InvalidOperationException("failed");
            // IikoSink is the only sink, so the host log holds just what it forwards.
            var logger = new LoggerConfiguration().WriteTo.IikoSink().CreateLogger();

            // "{Code}" renders as "error 1", and the exception text follows on a new line.
            logger.Error(exception, "error {Code}", 1);
            logger.Error("error without exception");
            logger.Information("info");
            // A warning is expected without its exception text, and Fatal is expected as ERROR
            // with it.
            logger.Warning(exception, "warning");
            logger.Fatal(exception, "fatal");

            Assert.Equal(
                "ERROR error 1" + Environment.NewLine + exception + Environment.NewLine
                + "ERROR error without exception" + Environment.NewLine
                + "INFO info" + Environment.NewLine
                + "WARN warning" + Environment.NewLine
                + "ERROR fatal" + Environment.NewLine + exception + Environment.NewLine,
                _hostLog.ToString());
        }

        [Fact]
        public void StartWithoutHostOperationsLogsTheErrorAndStartsNoModule()
        {
            PluginContext.Operations = null;

            new EntryPoint();

            var log = _hostLog.ToString();
            Assert.StartsWith("ERROR ", log);
            // Neither module may write its "started" line.
            Assert.DoesNotContain("started", log);
        }
    }
}
