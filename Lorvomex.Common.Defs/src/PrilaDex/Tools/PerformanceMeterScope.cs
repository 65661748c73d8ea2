/*
 * Measures the time of a using block: the constructor starts a meter entry and Dispose stops it,
 * and both do so only when the meter is on. Operation and parameter text are stripped of
 * characters that would break the XML attributes or CSV lines they end up in.
 */
using System;
using System.Reflection;
using System.Text.RegularExpressions;

namespace PrilaDex.Tools
{
    public sealed class PerformanceMeterScope : IDisposable
    {
        public PerformanceMeterScope(string operation, string parameter)
        {
            if (PerformanceMeter.IsWorking)
            {
                operation = Regex.Replace(operation, forbiddenChars, string.Empty);
                // A null parameter becomes an empty string.
                parameter = Regex.Replace(parameter??"", forbiddenChars, string.Empty);

                PerformanceMeter.StartMeter(operation, parameter);
            }
        }

        public PerformanceMeterScope(string operation) : this(operation, null) { }

        public PerformanceMeterScope(string operation, int parameter) : this(operation, parameter.ToString()) { }

        public PerformanceMeterScope(string operation, DateTime parameter) : this(operation, parameter.ToString("yyyy-MM-dd HH:mm:ss,ffff")) { }

        public PerformanceMeterScope(string operation, Guid parameter) : this(operation, parameter.ToString()) { }

        /// <summary>
        /// Names the entry after the method, for example "Namespace.Type.Method", or the bare
        /// method name when there is no declaring type.
        /// </summary>
        public PerformanceMeterScope(MethodInfo mInfo)
            : this(mInfo.DeclaringType != null ? string.Join(".", mInfo.DeclaringType.FullName, mInfo.Name) : mInfo.Name, null)
        { }

        public void Dispose()
        {
            // IsWorking is fixed after startup, so each started entry is stopped exactly once.
            if (PerformanceMeter.IsWorking)
                PerformanceMeter.StopMeter();
        }

        /// <summary>
        /// Character class used to remove &lt;, &gt;, single and double quotes, &amp;, ^ and line
        /// breaks.
        /// </summary>
        private static readonly string forbiddenChars = @"[<>'\" + "\r\n" + "\"&^]";

    }
}
