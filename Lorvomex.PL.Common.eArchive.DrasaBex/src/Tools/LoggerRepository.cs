using System.Threading.Tasks;
using Microsoft.Practices.Prism.Logging;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Tools
{
    /// <summary>
    /// The level of an entry of the async logger DrasaBex.IntegrationKey writes to.
    /// </summary>
    public enum LogLevel
    {
        Debug,
        Info,
        Warning,
        Error
    }

    /// <summary>
    /// The async logger DrasaBex.IntegrationKey writes to (entry name, message, level).
    /// </summary>
    public interface ILogger
    {
        Task Log(string name, string message, LogLevel level);
    }

    /// <summary>
    /// Hands out the logger of DrasaBex.IntegrationKey (_loggerRepository.Value.GetLogger()); null when there
    /// is nothing to log to.
    /// </summary>
    public interface ILoggerRepository
    {
        ILogger GetLogger();
    }

    /// <summary>
    /// The logger repository over the Prism logger DrasaBex is given: each entry goes to it as
    /// "name: message" in the category of its level.
    /// </summary>
    internal class LoggerFacadeRepository : ILoggerRepository, ILogger
    {
        private readonly ILoggerFacade _loggerFacade;

        public LoggerFacadeRepository(ILoggerFacade loggerFacade)
        {
            _loggerFacade = loggerFacade;
        }

        public ILogger GetLogger()
        {
            return _loggerFacade == null ? null : this;
        }

        public Task Log(string name, string message, LogLevel level)
        {
            Category category;
            switch (level)
            {
                case LogLevel.Debug:
                    category = Category.Debug;
                    break;
                case LogLevel.Warning:
                    category = Category.Warn;
                    break;
                case LogLevel.Error:
                    category = Category.Exception;
                    break;
                default:
                    category = Category.Info;
                    break;
            }

            _loggerFacade.Log($"{name}: {message}", category, level == LogLevel.Error ? Priority.High : Priority.None);
            return Task.CompletedTask;
        }
    }
}
