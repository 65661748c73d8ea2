using System;
using Microsoft.Practices.Prism.Logging;

namespace PrilaDex.Common.Application.Extensions
{
    /// <summary>
    /// Leveled logging on the Prism logger: each call writes one entry with the category of its
    /// level (an exception is written with its message and stack trace).
    /// </summary>
    public static class ILoggerFacadeExtensions
    {
        public static void LogDebug(this ILoggerFacade logger, string message)
        {
            logger.Log(message, Category.Debug, Priority.Low);
        }

        public static void LogInformation(this ILoggerFacade logger, string message)
        {
            logger.Log(message, Category.Info, Priority.None);
        }

        public static void LogError(this ILoggerFacade logger, string message)
        {
            logger.Log(message, Category.Exception, Priority.High);
        }

        public static void LogError(this ILoggerFacade logger, Exception exception, string message)
        {
            logger.Log(message + Environment.NewLine + exception, Category.Exception, Priority.High);
        }
    }
}
