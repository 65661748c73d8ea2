/*
 * A tracer that, besides the base monitor listener, writes to its own new log file under
 * FTracingManager.LogFilesPath. The file name combines the client id, the tracer name and the
 * current tick count in hexadecimal.
 */
using System.Collections.Generic;

namespace Lorvomex.Common.Defs.Tracing
{
    public sealed class EVRIVIKLogTracer :
        EVRIVIKTracer
    {
        public EVRIVIKLogTracer(string tracerName)
            : base(tracerName)
        {
            string clientId = FEnvironment.Commons.ClientId;
            if (clientId == string.Empty)
            {
                // When no client id is configured, the executable's file name is used. A fixed
                // placeholder is used when that is empty too.
                clientId = System.IO.Path.GetFileName(FEnvironment.Proces.ExePath);
                if (clientId == string.Empty)
                    clientId = "[nieznany]";
            }
            string logName = FTracingManager.LogFilesPath + 
                            EVRIVIKUtility.CorrectFileName(clientId, " - [", tracerName, "] - ", EVRIVIKDateTime.Now.Ticks.ToString("X"), ".log");
            // FileMode.Create replaces any existing file with the same name.
            this.listeners.AddRange(new EVRIVIKTraceListener[]{
                                new EVRIVIKFileTraceListener(tracerName, logName, System.IO.FileMode.Create)          
                                            });
        }
    }
}
