using System;
using System.Collections.Concurrent;
using System.IO;
using Microsoft.Extensions.Logging;

namespace Lorvomex.Common.Logging
{
    /// <summary>
    /// Fabryka loggerów Microsoft.Extensions.Logging zapisujących do plików dziennika aplikacji.
    /// </summary>
    public static class LoggingFactory
    {
        private static readonly ConcurrentDictionary<string, ILoggerFactory> factories = new ConcurrentDictionary<string, ILoggerFactory>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Zwraca (tworząc przy pierwszym wywołaniu) fabrykę loggerów komponentu. Wpisy trafiają do pliku
        /// "&lt;logDirectory&gt;\&lt;fileName&gt;.log"; każdy wiersz zawiera czas, poziom, kategorię, nazwę i wersję komponentu.
        /// </summary>
        /// <param name="componentName">Nazwa komponentu</param>
        /// <param name="version">Wersja komponentu</param>
        /// <param name="logDirectory">Katalog plików dziennika</param>
        /// <param name="fileName">Nazwa pliku dziennika (bez rozszerzenia)</param>
        public static ILoggerFactory GetLoggerFactory(string componentName, Version version, string logDirectory, string fileName)
        {
            if (string.IsNullOrEmpty(logDirectory))
                throw new ArgumentException("Katalog dziennika nie może być pusty", nameof(logDirectory));
            string name = string.IsNullOrEmpty(fileName) ? (componentName ?? "Log") : fileName;
            foreach (char c in Path.GetInvalidFileNameChars())
                name = name.Replace(c, '_');
            string path = Path.Combine(logDirectory, name + ".log");

            return factories.GetOrAdd(path, p =>
            {
                LoggerFactory factory = new LoggerFactory();
                factory.AddProvider(new FileLoggerProvider(p, componentName, version ?? new Version(1, 0, 0, 0)));
                return factory;
            });
        }
    }
}
