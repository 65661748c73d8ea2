/*
 * Writes query and error text to timestamped files under the local application data folder, using
 * a background task. LogQuery and LogError add an entry to a shared queue under a lock, then call
 * DoLog. DoLog starts a Task.Run that dequeues entries and appends each one to its file. The busy
 * flag, read and written under the same lock, stops two drain tasks from writing at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Tools
{
    [Obsolete("Use ILoggerFacade interface for logging instead of this static Logger class.")]
    internal static class Logger
    {
        /// <summary>
        /// The queue is shared between callers and the drain task; every Enqueue, Count and Dequeue
        /// happens inside lock(sync).
        /// </summary>
        private static Queue<LogDesc> writeQueue = new Queue<LogDesc>();
        /// <summary>
        /// True while a drain task is writing. DoLog checks it, and the finally block clears it.
        /// </summary>
        private static bool busy = false;
        private static readonly object sync = new object();

        /// <summary>
        /// Recomputed on each access. LogDesc joins it with the file name when the entry is
        /// created.
        /// </summary>
        static string path => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Lorvomex", "LorvomexKSeF", "LorvomexKSeFLogs");

        internal static void LogQuery(string queryName, string content)
        {
            // Two calls with the same query name in the same tick get the same name, and since
            // writes append, their text ends up in one file.
            var filename = $"{queryName}_{DateTime.Now.ToFileTimeUtc()}.txt";

            lock (sync)
            {
                writeQueue.Enqueue(new LogDesc(filename, content));
            }
            DoLog();
        }

        internal static void LogError(string queryName, string content)
        {
            var filename = $"{queryName}_{DateTime.Now.ToFileTimeUtc()}_error.txt";

            lock (sync)
            {
                writeQueue.Enqueue(new LogDesc(filename, content));
            }
            DoLog();
        }

        /// <summary>
        /// The queue and flag are guarded by a lock, so only one task drains the queue at a time;
        /// an entry queued while a task runs waits for the next call.
        /// </summary>
        private static void DoLog()
        {
            // This unlocked read only skips starting a task. Whether a task really drains is
            // decided by the locked re-check inside the task.
            if (!busy)
            {
                Task.Run(() =>
                {
                    lock (sync)
                    {
                        if (busy)
                        {
                            return;
                        }
                        busy = true;
                    }
                    try 
                    {
                        int count;
                        lock (sync)
                        {
                            // The queue size is read once, and each dequeue takes the lock
                            // separately. This keeps file I/O outside the lock, so callers can
                            // still enqueue while writes run.
                            count = writeQueue.Count();
                        }
                        for (int i = 0; i < count; i++)
                        {
                            LogDesc log;
                            lock (sync)
                            {
                                log = writeQueue.Dequeue();
                            }
                            // CreateDirectory does nothing if the folder already exists; it is
                            // needed so the first write does not fail on a missing folder.
                            Directory.CreateDirectory(Path.GetDirectoryName(log.FileName));
                            File.AppendAllText(log.FileName, log.Message);
                        }
                    }
                    finally
                    {
                        // busy is cleared even if a write throws. Otherwise it would stay true and
                        // no later call would ever start a drain. Entries not yet dequeued stay in
                        // the queue.
                        lock (sync)
                        {
                            busy = false;
                        }
                    }
                });
            }
        }

        private class LogDesc
        {
            public string FileName;
            public string Message;

            public LogDesc(string fileName, string message)
            {
                // FileName becomes a full path here, so the drain loop can take its directory
                // directly.
                FileName = Path.Combine(path, fileName);
                Message = message;
            }
        }
    }
}
