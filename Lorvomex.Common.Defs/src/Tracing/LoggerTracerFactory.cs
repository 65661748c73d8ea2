using System;
using System.Collections.Concurrent;
using Lorvomex.Common.Defs.Tracing.Adapters;

namespace Lorvomex.Common.Defs.Tracing
{
    /// <summary>
    /// Fabryka do tworzenia i zarządzania traserami opartymi o Microsoft.Extensions.Logging
    /// </summary>
    public static class LoggerTracerFactory
    {
        /// <summary>
        /// One adapter per name. Keys use the default string comparer, so "App" and "app" get
        /// separate tracers.
        /// </summary>
        private static readonly ConcurrentDictionary<string, LoggerTraceAdapter> _tracers = new ConcurrentDictionary<string, LoggerTraceAdapter>();
        private static Version _applicationVersion = new Version(1, 0, 0, 0);

        /// <summary>
        /// Ustawia wersję aplikacji używaną przez wszystkie tracery
        /// </summary>
        /// <param name="version">Wersja aplikacji</param>
        public static void SetApplicationVersion(Version version)
        {
            // Only tracers created after this call use the new version; cached ones keep the
            // version they were built with.
            _applicationVersion = version ?? throw new ArgumentNullException(nameof(version));
        }

        /// <summary>
        /// Pobiera lub tworzy tracer o podanej nazwie
        /// </summary>
        /// <param name="tracerName">Nazwa tracera</param>
        /// <returns>Instance tracera</returns>
        public static LoggerTraceAdapter GetTracer(string tracerName)
        {
            if (string.IsNullOrWhiteSpace(tracerName))
                throw new ArgumentException("Nazwa tracera nie może być pusta", nameof(tracerName));

            return _tracers.GetOrAdd(tracerName, name => new LoggerTraceAdapter(name, _applicationVersion));
        }

        /// <summary>
        /// Pobiera lub tworzy tracer o podanej nazwie z określoną wersją
        /// </summary>
        /// <param name="tracerName">Nazwa tracera</param>
        /// <param name="version">Wersja aplikacji</param>
        /// <returns>Instance tracera</returns>
        public static LoggerTraceAdapter GetTracer(string tracerName, Version version)
        {
            if (string.IsNullOrWhiteSpace(tracerName))
                throw new ArgumentException("Nazwa tracera nie może być pusta", nameof(tracerName));
            if (version == null)
                throw new ArgumentNullException(nameof(version));

            // If the name is already cached, the given version is ignored and the existing tracer
            // is returned. Under contention the factory may run more than once, but only one
            // adapter is stored.
            return _tracers.GetOrAdd(tracerName, name => new LoggerTraceAdapter(name, version));
        }

        /// <summary>
        /// Czyści cache traserów (usuwa wszystkie utworzone tracery)
        /// </summary>
        public static void ClearCache()
        {
            // Callers still holding earlier adapters keep them; the next GetTracer call creates a
            // new instance.
            _tracers.Clear();
        }

        /// <summary>
        /// Zwraca liczbę aktywnych traserów w cache
        /// </summary>
        public static int ActiveTracersCount => _tracers.Count;
    }
}
