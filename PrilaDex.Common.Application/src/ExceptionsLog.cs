using System;
using Microsoft.Practices.Prism.Logging;
using PrilaDex.Common.Interfaces;

namespace PrilaDex.Common.Application
{
    /// <summary>
    /// Writes the exceptions caught by the interception pipeline (SymLogExcCallHandler) and the
    /// unhandled ones to the application's logger as Exception entries.
    /// </summary>
    public class ExceptionsLog : IExceptionsLog
    {
        private readonly ILoggerFacade logger;

        public ExceptionsLog(ILoggerFacade logger)
        {
            this.logger = logger;
        }

        public void LogPipelineException(Exception ex)
        {
            logger.Log($"Wyjątek w wywołaniu usługi: {ex}", Category.Exception, Priority.High);
        }

        public void LogUnhandledException(Exception ex)
        {
            logger.Log($"Nieobsłużony wyjątek: {ex}", Category.Exception, Priority.High);
        }
    }
}
