/*
 * Writes performance measurements as semicolon-separated lines. Nested measurements are tracked
 * with a stack per instance. When one finishes on the thread with managed id 1, its line is
 * appended to a static buffer and the whole buffer is written to the target file.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

namespace PrilaDex.Tools
{
    internal class CsvFileManager : IPerformanceMeterManager
    {
        /// <summary>
        /// Static, so every instance shares it; it is never cleared, so each save writes every line
        /// gathered so far in the process.
        /// </summary>
        private static StringBuilder sb = new StringBuilder();

        PerformanceItem _performanceItem;
        private readonly Stack<PerformanceItem> _outerItems = new Stack<PerformanceItem>();

        public void StartNew(PerformanceItem performanceItem)
        {
            // The running item is saved so that finishing the nested one restores it as current.
            if (_performanceItem != null) _outerItems.Push(_performanceItem);
            _performanceItem = performanceItem;
        }

        private void SaveRecord(string line)
        {
            sb.AppendLine(line);
        }

        public void FinalizeCurrent(string directory, string fileName)
        {
            PerformanceItem current = _performanceItem;
            // The outer item is restored before the thread check, so the stack stays balanced on
            // threads that do not record.
            _performanceItem = _outerItems.Count > 0 ? _outerItems.Pop() : null;

            // Only the thread with managed id 1 records lines; other threads just unwind their
            // items.
            if (Thread.CurrentThread.ManagedThreadId != 1) return;

            current.Stop();
            SaveRecord(current.ToCSV());

            // The StreamWriter constructor overwrites the file, so it ends up holding the full
            // buffer.
            SaveData(Path.Combine(directory, fileName + ".csv"));
        }

        public void SaveData(string path)
        {
            using (StreamWriter fileHand = new StreamWriter(path))
            {
                fileHand.Write(sb.ToString());
                fileHand.Flush();
                fileHand.Close();
            }
        }
    }
}
