/*
 * Extension and static helpers that format a Version as a year-based label and read the version
 * numbers of assemblies or of the executing file.
 */
using System;
using System.Diagnostics;
using System.Reflection;

namespace PrilaDex.Common.Tools
{
    public static class VersionHelpers
    {
        public static string GetReadableVersion(this Version version)
        {
			var result = string.Empty;

            if (version == null)
                return result;

            // year
            result += (version.Major + 2000 ).ToString();

            // subversion a, b, c etc.
            if (version.Minor > 0)
            {
                // 10+
                var major = version.Minor / 10;
                if (major > 0)
                {
                    result += "." + major.ToString();
                }

                // a, b, c etc.
                var minor = version.Minor % 10;

                if (minor > 0)
                {
                    result += "." + ((char)('a' + minor-1)).ToString();
                }
            }

            return result;
        }
        public static Version GetMinorMajor(this Version version)
        {
            return  new Version(version.Major, version.Minor);
        }

        public static Version GetExeFileVersion()
        {
            // GetExecutingAssembly returns the assembly that contains this code, and the Version
            // constructor throws if its ProductVersion text cannot be parsed.
            return new Version(FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion);
        }

        public static Version GetAssemblyVersion<T>() where T : class
        {
			return typeof(T).Assembly.GetName().Version;
        }

        public static Version GetExeAssemblyVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version;
        }

    }
}
