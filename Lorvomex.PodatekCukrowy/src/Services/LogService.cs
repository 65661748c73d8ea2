/*
 * Wraps a single NLog logger behind ILogService, configured from an NLog.config resource embedded
 * in this assembly. The constructor installs that configuration on LogManager, which applies it to
 * the whole process, and then creates the logger. Each Debug, Error, Info and Warn overload
 * forwards to the NLog call of the same level.
 */
using NLog;
using NLog.Config;
using Lorvomex.PodatekCukrowy.Interfaces.Services;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace Lorvomex.PodatekCukrowy.Services
{
    public class LogService : ILogService
    {
        private Logger logger;

        public LogService()
        {
            Assembly thisExe = this.GetType().Assembly;
            var logConfigEmbeddedStream = GetEmbeddedResourceStream(thisExe, "NLog.config");
            if (logConfigEmbeddedStream != null)
            {
                // No file name is given, and the true argument makes NLog ignore errors in the
                // configuration instead of throwing.
                LogManager.Configuration = new XmlLoggingConfiguration(XmlReader.Create(logConfigEmbeddedStream), null, true);
                // logger is assigned only inside this branch, so the logging methods depend on the
                // resource having been found.
                this.logger = LogManager.GetCurrentClassLogger();
            }
        }

        public void Debug(Exception exception)
        {
            logger.Debug(exception);
        }

        public void Debug(string message, Exception exception)
        {
            // NLog takes the exception first and the message second, the reverse of this
            // interface's order.
            logger.Debug(exception, message);
        }

        public void Debug(string message)
        {
            logger.Debug(message);
        }

        public void Error(Exception exception)
        {
            logger.Error(exception);
        }

        public void Error(string message, Exception exception)
        {
            logger.Error(exception, message);
        }

        public void Error(string message)
        {
            logger.Error(message);
        }

        public void Info(Exception exception)
        {
            logger.Info(exception);
        }

        public void Info(string message, Exception exception)
        {
            logger.Info(exception, message);
        }

        public void Info(string message)
        {
            logger.Info(message);
        }

        public void Warn(Exception exception)
        {
            logger.Warn(exception);
        }

        public void Warn(string message, Exception exception)
        {
            logger.Warn(exception, message);
        }

        public void Warn(string message)
        {
            logger.Warn(message);
        }

        private Stream GetEmbeddedResourceStream(Assembly assembly, string resourceFileName)
        {
            // Names are matched by suffix, ignoring case, because a manifest resource name carries
            // the namespace and folder in front of the file name.
            var result = assembly.GetManifestResourceNames().Where(x => x.EndsWith(resourceFileName, StringComparison.OrdinalIgnoreCase)).ToList();
            // Zero matches and several matches both give null, so an ambiguous name is handled
            // like a missing one.
            if (result.Count == 1)
                return assembly.GetManifestResourceStream(result.Single());
            else
                return null;
        }
    }
}
