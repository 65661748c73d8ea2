/*
 * Wraps PerformanceMeterScope so timing code can use a using block even when the meter cannot
 * start. The first exception while creating a meter sets the static exceptionThrown flag. Every
 * later scope then skips creation, and its Dispose does nothing.
 */
using PrilaDex.Tools;
using System;

namespace PrilaDex.Common.Application
{
    /// <summary>
    /// Monitoruje czas wykonania metod. Jest bezpieczny gdy monitor jest wyłączony.
    /// </summary>
    public class SafePerformanceMeterScope : IDisposable
    {
        private IDisposable log;


        public SafePerformanceMeterScope(string operation, string parameter = null)
        {
            if (!exceptionThrown)
                try
                {
                    CreateLog(operation, parameter);
                }
                catch
                {
                    exceptionThrown = true;
                }
        }

        protected virtual void CreateLog(string operation, string parameter)
        {
            this.log = new PerformanceMeterScope(operation, parameter);
        }


        public void Dispose()
        {
            if (null != log)
                log.Dispose();
        }

        /// <summary>
        /// Process-wide and never reset here; PerformanceMeter4TypeScope reads and sets it as well.
        /// </summary>
        internal static bool exceptionThrown = false;

    }
}
