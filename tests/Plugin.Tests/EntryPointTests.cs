/*
 * Tests the plug-in's entry point and its iiko sink by having the test class itself stand in for
 * the host's log and operation service. It records each logged line, prefixed with its level, in
 * order. The constructor points the static PluginContext at the new instance, and xUnit creates
 * one per test, so each test starts with an empty record.
 */
using System;
using System.Collections.Generic;
using Plugin.Extensions;
using Resto.Front.Api;
using Serilog;
using Xunit;

namespace Plugin.Tests
{
    // Plays iikoFront's log and operations; tests setting the static PluginContext or Serilog's Log stay here.
    public class EntryPointTests : ILog, IOperationService
    {
        private readonly List<string> lines = new List<string>();
        /// <summary>
        /// Keeps the last exception passed to the two-argument Error, so a test can check which
        /// exception reached the host.
        /// </summary>
        private Exception loggedException;

        public EntryPointTests()
        {
            PluginContext.Log = this;
            PluginContext.Operations = this;
        }

        void ILog.Info(string message) => lines.Add("Info " + message);
        void ILog.Warn(string message) => lines.Add("Warn " + message);
        void ILog.Error(string message) => lines.Add("Error " + message);

        void ILog.Error(string message, Exception exception)
        {
            loggedException = exception;
            lines.Add("Error with exception " + message);
        }

        Terminal IOperationService.GetHostTerminal() => new Terminal { Id = Guid.NewGuid(), Name = "Front 1" };
        Restaurant IOperationService.GetHostRestaurant() => new Restaurant { Name = "Cafe", DepartmentCode = "D-01" };

        [Fact]
        public void StartsAndStops()
        {
            new EntryPoint().Dispose();

            // Serilog renders string properties in quotes, so project, version and env appear
            // quoted in each line.
            Assert.Equal(new[]
            {
                "Info SailPlay plugin runs: project \"iiko-sailplay\", version \"10.7.6.1\", env \"dev\"",
                "Warn Start project:\"iiko-sailplay\", version:\"10.7.6.1\", env:\"dev\"",
                "Info SailPlay plugin stopped.",
                "Info Plugin stopped."
            }, lines);
        }

        [Fact]
        public void FailedStartIsLoggedAndStillStops()
        {
            // Without an operation service the entry point fails during construction. The test
            // expects the NullReferenceException to be logged rather than thrown, and Dispose to
            // still log its stop line.
            PluginContext.Operations = null;

            var plugin = new EntryPoint();
            Assert.Equal(new[] { "Error with exception " + loggedException.Message }, lines);
            Assert.IsType<NullReferenceException>(loggedException);

            plugin.Dispose();
            Assert.Equal("Info Plugin stopped.", lines[lines.Count - 1]);
        }

        [Fact]
        public void IikoSinkRoutesByLevel()
        {
            var exception = new InvalidOperationException();
            // The Debug minimum lets the last event through, so the test can see which host method
            // receives it.
            var logger = new LoggerConfiguration().MinimumLevel.Debug().WriteTo.IikoSink().CreateLogger();

            logger.Error(exception, "Failed {Code}", 1);
            logger.Error("Failed {Code}", 2);
            logger.Information("Done {Code}", 3);
            logger.Debug("Checked {Code}", 4);

            // Traced through the sink: Error with an exception goes to the two-argument Error,
            // plain Error to Error, Information to Info, and Debug to Warn.
            Assert.Equal(new[] { "Error with exception Failed 1", "Error Failed 2", "Info Done 3", "Warn Checked 4" },
                lines);
            Assert.Same(exception, loggedException);
        }
    }
}
