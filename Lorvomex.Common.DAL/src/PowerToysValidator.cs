using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// Developer access for the database operations FDatabase allows only to it (converting any Sage
    /// database). The same check as the licencing layer's PowerToysValidator: access is granted only
    /// when a PowerToys.Authorization assembly with the expected public key token is found, the
    /// system clock passes the event-log check, and its HasAccess returns true. Otherwise it refuses.
    /// </summary>
    internal class PowerToysValidator
    {
        private const string PowerToysAssemblyFileName = "PowerToys.Authorization.dll";
        private const string PowerToysAssemblyNamePattern = @"PowerToys.Authorization, Version=\d+\.\d+\.\d+\.\d+, Culture=neutral, PublicKeyToken=94f0c0fc2739de1f";
        private const string PowerToysCommonFilesPath = @"Sage\PowerToys";
        private static readonly TimeSpan dateTolerance = TimeSpan.FromDays(1);

        public bool IsValid()
        {
            try
            {
                Assembly powerToysAssembly = _GetPowerToysAssemblyFromAppDomain() ?? _GetPowerToysAssemblyFromDisk();
                if (powerToysAssembly == null || !_IsEventLogDateValid(2000, dateTolerance))
                    return false;

                ConstructorInfo ctor = powerToysAssembly.GetType("PowerToys.Authorization.CPowerToysAuthorization").GetConstructor(new[] { typeof(string), typeof(DateTime) });
                MethodInfo hasAccess = powerToysAssembly.GetType("PowerToys.Authorization.FPowerToysAuthorization").GetMethod("HasAccess", BindingFlags.Static | BindingFlags.Public);
                object authorization = ctor.Invoke(new object[] { "Developer", DateTime.Now });
                return (bool)hasAccess.Invoke(null, new object[] { authorization });
            }
            catch
            {
                // Any reflection or I/O failure refuses access.
                return false;
            }
        }

        private static Assembly _GetPowerToysAssemblyFromAppDomain()
        {
            return AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(i => Regex.IsMatch(i.FullName, PowerToysAssemblyNamePattern));
        }

        private static Assembly _GetPowerToysAssemblyFromDisk()
        {
            string commonPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFilesX86), PowerToysCommonFilesPath, PowerToysAssemblyFileName);
            string appPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, PowerToysAssemblyFileName);
            string path = File.Exists(commonPath) ? commonPath : File.Exists(appPath) ? appPath : null;
            Assembly assembly = string.IsNullOrEmpty(path) ? null : Assembly.LoadFile(path);
            // The loaded assembly's full name is checked again, so a file with another key token is rejected.
            return assembly == null || !Regex.IsMatch(assembly.GetName().FullName, PowerToysAssemblyNamePattern) ? null : assembly;
        }

        /// <summary>
        /// An Application event-log entry written more than the tolerance ahead of the current time
        /// means the clock was set back.
        /// </summary>
        private static bool _IsEventLogDateValid(int entriesCount, TimeSpan tolerance)
        {
            EventLog applicationLog = EventLog.GetEventLogs().FirstOrDefault(i => string.Equals(i.Log, "Application"));
            if (applicationLog == null)
                return false;

            int counter = 0;
            foreach (EventLogEntry logEntry in applicationLog.Entries)
            {
                if (logEntry.TimeWritten.Subtract(DateTime.Now) > tolerance)
                    return false;
                if (counter++ > entriesCount)
                    break;
            }
            return true;
        }
    }
}
