// Stand-in for Sentry.Serilog, which the registry does not serve: WriteTo.Sentry hands events
// over to the Sentry SDK, as events from MinimumEventLevel and as breadcrumbs from MinimumBreadcrumbLevel.
using System;
using Sentry;
using Sentry.Serilog;
using Serilog.Configuration;
using Serilog.Core;
using Serilog.Events;

namespace Sentry.Serilog
{
    public class SentrySerilogOptions : SentryOptions
    {
        /// <summary>
        /// Both levels default to Verbose here, so unless set, every event is captured and also
        /// added as a breadcrumb. Sentry.Serilog defaults to Information for breadcrumbs and Error
        /// for events.
        /// </summary>
        public LogEventLevel MinimumBreadcrumbLevel { get; set; }
        public LogEventLevel MinimumEventLevel { get; set; }
    }
}

namespace Serilog
{
    public static class SentrySinkExtensions
    {
        public static LoggerConfiguration Sentry(this LoggerSinkConfiguration sinkConfiguration,
            Action<SentrySerilogOptions> configure)
        {
            var options = new SentrySerilogOptions();
            configure(options);
            return sinkConfiguration.Sink(new SentrySink(options));
        }
    }

    public sealed class SentrySink : ILogEventSink, IDisposable
    {
        private readonly SentrySerilogOptions _options;
        private readonly IDisposable _sdk;

        public SentrySink(SentrySerilogOptions options)
        {
            _options = options;
            _sdk = SentrySdk.Init(options);
        }

        public void Emit(LogEvent logEvent)
        {
            var message = logEvent.RenderMessage();
            // LogEventLevel runs Verbose..Fatal from 0, SentryLevel Debug..Fatal from 0, BreadcrumbLevel Debug..Critical from -1
            if (logEvent.Level >= _options.MinimumEventLevel)
                SentrySdk.CaptureEvent(new SentryEvent(logEvent.Exception)
                    { Message = message, Level = (SentryLevel)Math.Max(0, (int)logEvent.Level - 1) });
            if (logEvent.Level >= _options.MinimumBreadcrumbLevel)
                SentrySdk.AddBreadcrumb(message, level: (BreadcrumbLevel)Math.Max(-1, (int)logEvent.Level - 2));
        }

        public void Dispose()
        {
            _sdk.Dispose();
        }
    }
}
