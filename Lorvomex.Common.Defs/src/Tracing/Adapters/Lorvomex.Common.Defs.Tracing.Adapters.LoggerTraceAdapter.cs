using Microsoft.Extensions.Logging;
using System;
using System.IO;

namespace Lorvomex.Common.Defs.Tracing.Adapters
{
    /// <summary>
    /// Adapter umożliwiający używanie nowego LoggingSystem przez istniejący kod Trace.TraceEvent
    /// </summary>
    public class LoggerTraceAdapter : EVRIVIKTracer
    {
        /// <summary>
        /// Structured logger that all three overrides write to; each override falls back to the
        /// base EVRIVIKTracer implementation when logging throws.
        /// </summary>
        private readonly ILogger _logger;

        /// <summary>
        /// Tworzy nowy adapter logowania
        /// </summary>
        /// <param name="tracerName">Nazwa tracera</param>
        /// <param name="version">Wersja komponentu (domyślnie 1.0.0.0)</param>
        public LoggerTraceAdapter(string tracerName, Version version = null)
            : base(tracerName)
        {
            version = version ?? new Version(1, 0, 0, 0);

            // Tworzenie loggera z użyciem LoggingFactory
            string logDirectory = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "Lorvomex",
                "Log"
            );

            // The tracer name is passed both as the factory name and as its final argument, and
            // every adapter asks for the same category "CMNLogger".
            _logger = Common.Logging.LoggingFactory.GetLoggerFactory(
                tracerName,
                version,
                logDirectory,
                tracerName
            ).CreateLogger("CMNLogger");
        }

        /// <summary>
        /// Metoda wywoływana z oryginalnego kodu, która zostaje przekierowana na nowy LoggingSystem
        /// </summary>
        public override void TraceEvent(EVRIVIKTraceEventType eventType, string id, string message, params object[] data)
        {
            // Any exception from mapping or logging sends the event through the base tracer
            // instead, so a logging failure never reaches the caller.
            try
            {
                // Mapowanie EVRIVIKTraceEventType na LogLevel
                LogLevel logLevel = MapToLogLevel(eventType);

                // Logowanie z wykorzystaniem strukturalnego loggera
                _logger.Log(logLevel, "{EventId} {Message} {@Data}", id, message, data);
            }
            catch
            {
                // W przypadku błędu, użyj oryginalnej implementacji jako fallback
                base.TraceEvent(eventType, id, message, data);
            }
        }

        /// <summary>
        /// Metoda przekierowana z oryginalnego API dostępowego
        /// </summary>
        public override void TraceAccess(string user, string objectId, string message, object resource, bool allowed, params object[] data)
        {
            try
            {
                // Denied access is raised to Warning so it survives filters that drop Information.
                LogLevel logLevel = allowed ? LogLevel.Information : LogLevel.Warning;
                string status = allowed ? "GRANTED" : "DENIED";

                _logger.Log(logLevel, "{User} {ObjectId} {Message} {@Resource} {Allowed} {AccessResult} {@Data}",
                    user, objectId, message, resource, allowed, status, data);
            }
            catch
            {
                // Same fallback rule as TraceEvent: if the structured path fails, the base tracer
                // still records the access decision.
                base.TraceAccess(user, objectId, message, resource, allowed, data);
            }
        }

        /// <summary>
        /// Metoda przekierowana z oryginalnego API do logowania danych
        /// </summary>
        public override void TraceData(EVRIVIKTraceEventType eventType, string eventId, params object[] data)
        {
            try
            {
                LogLevel logLevel = MapToLogLevel(eventType);
                _logger.Log(logLevel, "{EventId} {@Data}", eventId, data);
            }
            catch
            {
                // Fallback to the base data trace when the structured logger throws.
                base.TraceData(eventType, eventId, data);
            }
        }

        public ILogger Logger => _logger;

        /// <summary>
        /// Mapuje typ zdarzenia z oryginalnego systemu do LogLevel z LoggingSystem
        /// </summary>
        private LogLevel MapToLogLevel(EVRIVIKTraceEventType eventType)
        {
            // ImportantInformation maps to Warning rather than Information so it is kept when only
            // warnings pass. Values not listed fall back to Information.
            switch (eventType)
            {
                case EVRIVIKTraceEventType.Critical:
                    return LogLevel.Critical;
                case EVRIVIKTraceEventType.Error:
                    return LogLevel.Error;
                case EVRIVIKTraceEventType.Warning:
                case EVRIVIKTraceEventType.ImportantInformation:
                    return LogLevel.Warning;
                case EVRIVIKTraceEventType.Information:
                case EVRIVIKTraceEventType.Start:
                case EVRIVIKTraceEventType.Stop:
                case EVRIVIKTraceEventType.Suspend:
                case EVRIVIKTraceEventType.Resume:
                case EVRIVIKTraceEventType.Access:
                case EVRIVIKTraceEventType.NotSpecified:
                    return LogLevel.Information;
                // Verbose, Data and Performance are the only types sent at Debug level.
                case EVRIVIKTraceEventType.Verbose:
                case EVRIVIKTraceEventType.Data:
                case EVRIVIKTraceEventType.Performance:
                    return LogLevel.Debug;
                default:
                    return LogLevel.Information;
            }
        }
    }
}
