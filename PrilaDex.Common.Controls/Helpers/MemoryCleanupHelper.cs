using System;

namespace PrilaDex.Common.Controls.Helpers
{
    /// <summary>
    /// Collects the memory left by a closed view.
    /// </summary>
    public static class MemoryCleanupHelper
    {
        /// <summary>
        /// Runs a full collection; with waitForPendingFinalizers also the finalizers of what it found, and a
        /// second collection for what they released.
        /// </summary>
        public static void Collect(bool waitForPendingFinalizers = true)
        {
            GC.Collect();
            if (!waitForPendingFinalizers)
                return;
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }
    }
}
