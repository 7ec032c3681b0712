// Stand-in for Serilog.Sinks.Http, which the registry does not serve:
// WriteTo.Http posts each event as JSON (Serilog's JsonFormatter) to the given address.
using System.IO;
using System.Net.Http;
using System.Text;
using Serilog.Configuration;
using Serilog.Core;
using Serilog.Events;
using Serilog.Formatting.Json;

namespace Serilog
{
    public static class HttpSinkExtensions
    {
        public static LoggerConfiguration Http(this LoggerSinkConfiguration sinkConfiguration, string requestUri)
        {
            return sinkConfiguration.Sink(new HttpSink(requestUri));
        }
    }

    public class HttpSink : ILogEventSink
    {
        private static readonly HttpClient Client = new HttpClient();
        private readonly JsonFormatter _formatter = new JsonFormatter();
        private readonly string _requestUri;

        public HttpSink(string requestUri)
        {
            _requestUri = requestUri;
        }

        public void Emit(LogEvent logEvent)
        {
            var json = new StringWriter();
            _formatter.Format(logEvent, json);
            // Posts each event on its own and waits for the reply, unlike Serilog.Sinks.Http,
            // which batches events and sends them in the background.
            Client.PostAsync(_requestUri, new StringContent(json.ToString(), Encoding.UTF8, "application/json"))
                .Wait();
        }
    }
}
