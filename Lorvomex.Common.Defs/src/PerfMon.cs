using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Dziennik wydajności: zapisuje komunikaty z czasem, który upłynął od utworzenia obiektu.
    /// Wpisy są buforowane i przekazywane do System.Diagnostics.Trace przy <see cref="Flush"/>
    /// (oraz przy <see cref="Dispose"/>, który dopisuje wpis "finished").
    /// </summary>
    public class PerfMon : IPerfMon, IDisposable
    {
        private readonly object sync = new object();
        private readonly Stopwatch stopwatch = Stopwatch.StartNew();
        private readonly List<string> buffer = new List<string>();
        private string name;
        private bool disposed;

        public PerfMon(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Ustawienie nazwy, pod którą zapisywane są kolejne wpisy
        /// </summary>
        public void SetName(string name)
        {
            lock (sync)
                this.name = name;
        }

        /// <summary>
        /// Zapis do logu: "czas;nazwa;ms od utworzenia;komunikat[;dane]"
        /// </summary>
        public void Log(string message, object data)
        {
            lock (sync)
            {
                string line = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff};{1};{2};{3}",
                    DateTime.Now, name, stopwatch.ElapsedMilliseconds, message);
                if (data != null)
                    line += ";" + data;
                buffer.Add(line);
            }
        }

        /// <summary>
        /// Opróżnienie bufora do System.Diagnostics.Trace
        /// </summary>
        public void Flush()
        {
            string[] lines;
            lock (sync)
            {
                lines = buffer.ToArray();
                buffer.Clear();
            }
            foreach (string line in lines)
                Trace.WriteLine(line, "PerfMon");
            Trace.Flush();
        }

        public void Dispose()
        {
            if (disposed)
                return;
            disposed = true;
            Log("finished", null);
            Flush();
        }
    }
}
