/*
 * Forwards each ITraceLogger call to one method of the TraceSource given to the constructor, which
 * is kept for the object's lifetime.
 */
using System;
using System.Diagnostics;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Styles.Generic.Commons;

namespace PrilaDex.Common.Application
{
    /// <summary>
    /// ITraceLogger writing to the application's trace source, one trace event type per level.
    /// </summary>
    public class TraceSourceLogger : ITraceLogger
    {
        private readonly TraceSource traceSource;

        public TraceSourceLogger(TraceSource traceSource)
        {
            this.traceSource = traceSource;
        }

        /// <summary>
        /// TraceException, TraceError, TraceCritical and TraceWarning are not TraceSource members,
        /// so they come from extensions in the imported Commons namespace. Only LogInfo uses
        /// TraceSource's own TraceInformation.
        /// </summary>
        public void LogException(Exception exception)
        {
            traceSource.TraceException(exception);
        }

        public void LogError(string message)
        {
            traceSource.TraceError(message);
        }

        public void LogCritical(string message)
        {
            traceSource.TraceCritical(message);
        }

        public void LogInfo(string message)
        {
            traceSource.TraceInformation(message);
        }

        public void LogWarning(string message)
        {
            traceSource.TraceWarning(message);
        }
    }
}
