/*
 * Formats each log entry as one line and appends it to a single UTF-8 file. CreateLogger hands out
 * FileLogger instances that all share this provider; each one turns the entry state into a message
 * and passes it to Write. Write builds the text (timestamp, level, component name, version,
 * category, optional event id, message, exception), then creates the directory if needed and
 * appends under one lock shared by all loggers of the provider. Scopes are ignored, and IO or
 * access errors drop only the entry being written.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using Microsoft.Extensions.Logging;

namespace Lorvomex.Common.Logging
{
    /// <summary>
    /// Dostawca loggerów dopisujących wpisy do jednego pliku tekstowego (UTF-8). Błędy zapisu są pomijane,
    /// żeby dziennik nigdy nie przerywał pracy aplikacji.
    /// </summary>
    internal sealed class FileLoggerProvider : ILoggerProvider
    {
        private readonly string path;
        private readonly string componentName;
        private readonly Version version;
        /// <summary>
        /// Serialises appends from every logger of this provider, so lines written from concurrent
        /// threads do not interleave.
        /// </summary>
        private readonly object sync = new object();

        public FileLoggerProvider(string path, string componentName, Version version)
        {
            this.path = path;
            this.componentName = componentName;
            this.version = version;
        }

        public ILogger CreateLogger(string categoryName)
        {
            return new FileLogger(this, categoryName);
        }

        /// <summary>
        /// Nothing to release: no file handle is kept open, because each Write opens and closes the
        /// file through File.AppendAllText.
        /// </summary>
        public void Dispose()
        {
        }

        internal void Write(LogLevel level, string category, EventId eventId, string message, Exception exception)
        {
            StringBuilder sb = new StringBuilder();
            // Local time with millisecond precision, formatted with the invariant culture so the
            // layout does not depend on the thread's culture.
            sb.Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture));
            sb.Append(" [").Append(level).Append("] ");
            sb.Append(componentName).Append(' ').Append(version).Append(' ');
            sb.Append(category);
            // The event part appears only when there is an id or a name: Id 5 with name "Save"
            // gives " (5:Save)", Id 5 without a name gives " (5)", and Id 0 without a name adds
            // nothing.
            if (eventId.Id != 0 || !string.IsNullOrEmpty(eventId.Name))
                sb.Append(" (").Append(eventId.Id).Append(string.IsNullOrEmpty(eventId.Name) ? string.Empty : ":" + eventId.Name).Append(')');
            sb.Append(": ").Append(message);
            // The exception's ToString goes on its own line, so its type, message and stack trace
            // follow the entry.
            if (exception != null)
                sb.AppendLine().Append(exception);
            sb.AppendLine();

            // The text is built before taking the lock, so the lock covers only the file work.
            lock (sync)
            {
                try
                {
                    string dir = Path.GetDirectoryName(path);
                    // The directory part is empty when the path is a bare file name; the file then
                    // lands in the current directory and nothing is created.
                    if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                        Directory.CreateDirectory(dir);
                    File.AppendAllText(path, sb.ToString(), Encoding.UTF8);
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }

        private sealed class FileLogger : ILogger
        {
            private readonly FileLoggerProvider provider;
            private readonly string category;

            public FileLogger(FileLoggerProvider provider, string category)
            {
                this.provider = provider;
                this.category = category;
            }

            public IDisposable BeginScope<TState>(TState state)
            {
                return NullScope.Instance;
            }

            public bool IsEnabled(LogLevel logLevel)
            {
                // No minimum level is applied here; every level except None is written.
                return logLevel != LogLevel.None;
            }

            public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
            {
                if (!IsEnabled(logLevel))
                    return;
                // Without a formatter the state's own ToString is used, and an empty message when
                // the state is null too.
                string message = formatter != null ? formatter(state, exception) : (state != null ? state.ToString() : string.Empty);
                provider.Write(logLevel, category, eventId, message, exception);
            }
        }

        /// <summary>
        /// Shared do-nothing scope returned by BeginScope, so scope data never reaches the file.
        /// </summary>
        private sealed class NullScope : IDisposable
        {
            public static readonly NullScope Instance = new NullScope();

            public void Dispose()
            {
            }
        }
    }
}
