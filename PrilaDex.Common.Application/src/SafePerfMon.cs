/*
 * Writes start, progress and finish entries for a named operation to one static PerfMon. Dispose
 * writes the finish entry, so the class fits a using block.
 */
using System;
using System.Reflection;
using Lorvomex.Common.Defs;

namespace PrilaDex.Common.Application
{
    public class SafePerfMon : IDisposable
    {
        private static PerfMon log = FPerfMon.GetPerfMon();
        private string Name;
        /// <summary>
        /// Set once the constructor's logging throws. After that, constructors skip SetName and the
        /// start entry, while Log and Dispose still write.
        /// </summary>
        internal static bool exceptionThrown = false;

        public SafePerfMon(string name, string message)
        {
            Name = name;
            try
            {
                if (!exceptionThrown && log != null)
                {
                    log.SetName(Name);
                    log.Log(Name + ";" + message, null);
                }
            }
            catch
            {
                exceptionThrown = true;
            }
        }

        /// <summary>
        /// Builds the message from the method's full name. For example, method Run on type A.B
        /// gives A.B.Run; without a declaring type only the name is used.
        /// </summary>
        public SafePerfMon(string name, MethodInfo mInfo)
            : this(name, mInfo.DeclaringType != null ? String.Join(".", mInfo.DeclaringType.FullName, mInfo.Name) : mInfo.Name)
        {
        }

        public virtual void Log(string message)
        {
            if (log != null)
                log.Log(Name + ";" + message, null);
        }

        public void Dispose()
        {
            if (log != null)
                log.Log(Name + " finished", null);
        }
    }
}
