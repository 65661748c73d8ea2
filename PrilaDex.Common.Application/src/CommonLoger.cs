/*
 * Adapts Prism's ILoggerFacade to a System.Diagnostics TraceSource given by the caller, so Prism's
 * categorized messages and the extra Log* helpers all end up in that one source and its listeners.
 * The bootstrapper registers both the TraceSource instance and this type in the container, which
 * then supplies the constructor argument.
 */
using System.Diagnostics;
using Lorvomex.Common.Defs.Tracing;
using PrilaDex.Common.Styles.Generic.Commons;
using Microsoft.Practices.Prism.Logging;

namespace PrilaDex.Common.Application
{
    public class CommonLoger : ILoggerFacade
    {
        private System.Diagnostics.TraceSource traceSource;

        public CommonLoger(System.Diagnostics.TraceSource traceSource)
        {
            this.traceSource = traceSource;
        }

       
        /// <summary>
        /// Metoda LogException służy do rejestrowania danych wyjątku w dzienniku.
        /// </summary>
        public void LogException(System.Exception exception)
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


        #region ILogger Members
        /// <summary>
        /// Metoda Log służy do rejestrowania danych komunikatu w dzienniku
        /// </summary>
        public void Log(string message, Category category, Priority priority)
        {
            try
            {
                // Debug and Info both go out at information level and Exception at error level.
                // Any other category is dropped, LogCritical is never reached from here, and
                // priority is ignored.
                switch (category)
                {
                    case Category.Debug:
                        this.LogInfo(message);
                        break;
                    case Category.Exception:
                        this.LogError(message);
                        break;
                    case Category.Info:
                        this.LogInfo(message);
                        break;
                    case Category.Warn:
                        this.LogWarning(message);
                        break;
                    default:
                        break;
                }
            }
            catch (System.Exception ex)
            {
                // A failure inside the trace source is written to the static FTrace under the name
                // CommonLogger, so it never escapes to Prism.
                FTrace.TraceError($"{ex}", "CommonLogger");                             
            }
        }
        #endregion //ILogger Members
    }
}
