/*
 * Gathers process, memory, version, client and file-system location values for the Commons
 * libraries behind nested static classes. The process object and the core version are captured
 * once in the static constructor, and memory and thread readings refresh the process object on
 * every call. Client identifiers live in per-session state in the current FCommonServer session,
 * so they differ between sessions and read as empty when no session is open. Paths are built from
 * the core version, the "AppSettings" application setting and product names from FConfig, and the
 * layout is chosen by version bands.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Klasa wszystkich wartości jakie może uzyskać program wykożystujący podstawy bibliotek Commons Lorvomex v 2006
    /// </summary>
    public static class FEnvironment
    {
        /// <summary>
        /// Captured once at type initialization and shared by Proces and Memory; the memory and
        /// thread readers call Refresh so they do not return cached figures.
        /// </summary>
        private static readonly Process currentProcess;
        private static readonly Version commonsVersion;
        private static readonly Version commonsVersionMajorMinor;

        static FEnvironment()
        {
            currentProcess = Process.GetCurrentProcess();
            
            commonsVersion = EVRIVIKUtility.GetCoreVersion();
            commonsVersionMajorMinor = new Version(commonsVersion.Major, commonsVersion.Minor);
        }

        /// <summary>
        /// Per-session state under the key "FEnvironment", created on first use. It throws
        /// EVRIVIKSessionClosedException when no session is open. That is why the public getters check
        /// CurrentSessionOpened first and return an empty string.
        /// </summary>
        private static SessionData sessionData
        {
            get
            {
                if (!FCommonServer.CurrentSessionOpened)
                {
                    throw new EVRIVIKSessionClosedException();
                }
                string keyname = typeof(FEnvironment).Name;
                SessionData data = FCommonServer.CurrentSession.GetData<SessionData>(keyname);
                if (data == null)
                {
                    data = new SessionData();
                    FCommonServer.CurrentSession[keyname] = data;
                }
                return data;
            }
        }

        private class SessionData
        {
            /// <summary>
            /// clientId is the value in effect, realClientId holds the first non-empty value set
            /// through ClientId, and fakedClientId is written only through FakedClientId.
            /// </summary>
            internal string clientId;
            internal string realClientId;

	        internal string fakedClientId;

            internal SessionData()
            {
                // All three fields start empty; the ClientId setter relies on realClientId being
                // empty to detect the first assignment.
                clientId = string.Empty;
                realClientId = string.Empty;
                fakedClientId = string.Empty;
            }
        }

        /// <summary>
        /// Commons environment
        /// </summary>
        public static class Commons
        {
            public static string COMVersion
            {
                get { return "20.0"; }
            }

            /// <summary>
            /// Liczba ilość otwartych sesji Common Lorvomex 
            /// </summary>
            public static int SessionsOpened
            {
                get { return FCommonServer.SessionsActive; }
            }

            /// <summary>
            /// Version Common Lorvomex 2006
            /// </summary>
            public static Version Version
            {
                get { return commonsVersion; }
            }

            /// <summary>
            /// Version Common Lorvomex 2006
            /// </summary>
            public static Version VersionMajorMinor
            {
                get { return commonsVersionMajorMinor; }
            }

            /// <summary>
            /// Setter is internal/Domain client id
            /// </summary>
            public static string ClientId
            {
                get
                {
                    if (!FCommonServer.CurrentSessionOpened)
                    {
                        return string.Empty;
                    }
                    return sessionData.clientId;
                }
                internal set
                {
                    // realClientId is filled only while it is still empty, so setting "A" then "B"
                    // leaves ClientId "B" and RealClientId "A"; an empty first value leaves
                    // realClientId empty until a later set.
                    FCommonServer.EnsureSessionOpened();
                    sessionData.clientId = value;
                    if (sessionData.realClientId == string.Empty)
                    {
                        sessionData.realClientId = value;
                    }
                }
            }

	        /// <summary>
	        /// ClientId który się zastąpił ClientId.
	        /// </summary>
	        internal static string FakedClientId
	        {
		        get
		        {
			        if (!FCommonServer.CurrentSessionOpened)
			        {
				        return string.Empty;
			        }
			        return sessionData.fakedClientId;
		        }
		        set
		        {
			        FCommonServer.EnsureSessionOpened();

			        // Setting this changes neither ClientId nor RealClientId, because the three
			        // values are stored independently.
			        sessionData.fakedClientId = value;
		        }
	        }

            /// <summary>
            /// Getter for non faked clientId
            /// </summary>
            internal static string RealClientId
            {
                get
                {
                    if (!FCommonServer.CurrentSessionOpened)
                    {
                        return string.Empty;
                    }
                    return sessionData.realClientId;
                }
            }

            /// <summary>
            /// The public key token of the executing assembly
            /// </summary>
            public static byte[] PublicKeyToken
            {
                get
                {
                    return Assembly.GetExecutingAssembly().GetName().GetPublicKeyToken();
                }
            }
            /// <summary>
            /// The public key token of the executing assembly in HEX string representation
            /// </summary>
            public static string PublicKeyTokenString
            {
                get
                {
                    // Each token byte becomes two lowercase hex digits, so bytes 0x0A and 0xFF
                    // give "0aff" and an eight-byte token yields sixteen characters.
                    StringBuilder sb = new StringBuilder();
                    byte[] token = PublicKeyToken;
                    foreach (byte item in token)
                    {
                        sb.AppendFormat("{0:x2}", item);
                    }

                    return sb.ToString();
                }
            }
        }

        /// <summary>
        /// Paths environment
        /// </summary>
        public static class Paths
        {
            /// <summary>
            /// Zwraca teścieżki jeżeli istanieją w Applikacji
            /// </summary>
            public static string ConfigurationAppSettingsPath(string key)
            {
                // The result is the directory part of the setting's value, e.g. a value of
                // C:\Data\log.txt gives C:\Data. The key match is case-sensitive, and a missing
                // key gives an empty string.
                string path = string.Empty;
                if (ConfigurationManager.AppSettings.AllKeys.FirstOrDefault(k => k == key) != null)
                {
                    path = Path.GetDirectoryName(ConfigurationManager.AppSettings[key]);
                }
                if (!string.IsNullOrEmpty(path))
                {
                    try
                    {
                        // The folder is created when it is absent; any failure while checking or
                        // creating turns the result into an empty string, which
                        // GetAllUsersAppDataPath treats as "use the default folder".
                        if (!Directory.Exists(path))
                        {
                            Directory.CreateDirectory(path);
                        }
                    }
                    catch
                    {
                        path = string.Empty;
                    }
                }
                return path;
            }

            public static string AllUsersClientPath
            {
                get
                {
                    return GetAllUsersClientPath(Commons.Version);
                }
            }

            /// <summary>
            /// ClientId is appended without a trailing separator. Example:
            /// "C:\ProgramData\Lorvomex\" and "ABC" give "C:\ProgramData\Lorvomex\ABC". With no open
            /// session ClientId is empty and the result is the app data folder itself.
            /// </summary>
            public static string GetAllUsersClientPath(Version commonVersion)
            {
                return GetAllUsersAppDataPath(commonVersion) + Commons.ClientId;
            }

            /// <summary>
            /// Path for AllUsers with commons core version 
            /// </summary>
            public static string AllUsersAppDataPathWithCommons
            {
                get
                {
                    return GetAllUsersAppDataPathWithCommons(Commons.Version);
                }
            }

            public static string AllUsersAppDataPath
            {
                get
                {
                    return GetAllUsersAppDataPath(Commons.Version);
                }
            }

            /// <summary>
            /// Zwraca ścieżke dla wszystkich użytkowników z rozszerzeniem commons core version
            /// </summary>
            public static string GetAllUsersAppDataPathWithCommons(Version commonVersion)
            {
                if (commonVersion < new Version(1,28,0,0))
                {
                    return WindirLorvomexPathWithCommons;
                }
                else if (commonVersion <= new Version(10,2,17,0))
                {
                    return GetAllUsersAppDataPath(commonVersion) + "Lorvomex.Common_" + commonVersion.ToString() + @"\";
                }
                else
                {
                    return GetAllUsersAppDataPath(commonVersion) + FConfig.GetConfigurationProductLineName(commonVersion) + @".Common\" + commonVersion.ToString() + @"\";
                }
            }

            public static string GetAllUsersAppDataPath(Version commonVersion)
            {
                if (commonVersion < new Version(1, 28, 0, 0))
                {
                    return WindirLorvomexPath;
                }
                else
                {
                    // The "AppSettings" application setting, when it is present and its folder is
                    // usable, replaces the common application data folder as the base.
                    string path = ConfigurationAppSettingsPath("AppSettings");
                    if (string.IsNullOrEmpty(path))
                    {
                        path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                    }

                    if (commonVersion <= new Version(10,2,17,0))
                    {
                        return path + @"\" + "Lorvomex" + @"\";
                    }

                    return path + @"\" + FConfig.GetConfigurationProductCompanyName(commonVersion) + @"\" + FConfig.GetConfigurationProductLineName(commonVersion) + @"\";
                }
            }
            
            public static string CommonProgramFilesPathWithCommons
            {
                get
                {
                    if (EVRIVIKUtility.GetCoreVersion() < new Version(13,0,0,0))
                    {
                        return CommonProgramFilesPath + FConfig.GetConfigurationProductLineName(commonsVersion) + ".Common_" + EVRIVIKUtility.GetCoreVersion() + @"\";
                    }
                    return CommonProgramFilesPath + "Common_" + EVRIVIKUtility.GetCoreVersion() + @"\";
                }
            }

            public static string CommonProgramFilesPath
            {
                get
                {
                    if (EVRIVIKUtility.GetCoreVersion() < new Version(13,0,0,0))
                    {
                        return Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles) + @"\" + FConfig.GetConfigurationProductCompanyName(commonsVersion) + @"\" + FConfig.GetConfigurationProductLineName(commonsVersion) + @"\";
                    }
                    return Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles) + @"\" + FConfig.GetConfigurationProductCompanyName(commonsVersion) + @"\";
                }
            }

            /// <summary>
            /// Built from the windir environment variable, e.g. "C:\Windows\Lorvomex\".
            /// </summary>
            public static string WindirLorvomexPath
            {
                get
                {
                    return EVRIVIKUtility.FormatString(@"{0}\Lorvomex\", Environment.GetEnvironmentVariable("windir"));
                }
            }

            public static string WindirLorvomexPathWithCommons
            {
                get
                {
                    // No separator is inserted because WindirLorvomexPath already ends with a
                    // backslash, giving WindirLorvomexPath followed by Lorvomex.Common_<version>\.
                    return EVRIVIKUtility.FormatString(@"{0}Lorvomex.Common_{1}\", WindirLorvomexPath, EVRIVIKUtility.GetCoreVersion());
                }
            }

        }

        /// <summary>
        /// Proces environment
        /// </summary>
        public static class Proces
        {
            public static ProcessType Type
            {
                get
                {
                    // Pointer size tells the process kind: 4 bytes means 32-bit and 8 means
                    // 64-bit, and any other size throws InvalidOperationException.
                    switch (IntPtr.Size)
                    {
                        case 4:
                            return ProcessType._32bit;
                        case 8:
                            return ProcessType._64bit;
                        default:
                            throw new InvalidOperationException();
                    }
                }
            }

            public static ProcessPriorityClass Priority
            {
                get { return currentProcess.PriorityClass; }
            }

            public static int Threads
            {
                // Refresh discards the Process object's cached data so that the count reflects the
                // current moment.
                get { currentProcess.Refresh(); return currentProcess.Threads.Count; }
            }

            public static string ExePath
            {
                get
                {
                    // The first command-line argument is the program path; it is returned only
                    // when that file exists, and an empty string is returned otherwise.
                    string[] args = Environment.GetCommandLineArgs();
                    if (args.Length > 0)
                    {
                        if (File.Exists(args[0]))
                        {
                            return args[0];
                        }
                        return string.Empty;
                    }
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Memory environment
        /// </summary>
        public static class Memory
        {
            public static long Virtual
            {
                // Each memory reading refreshes first, because Process caches these figures after
                // the first read; all values are in bytes.
                get { currentProcess.Refresh(); return currentProcess.VirtualMemorySize64; }
            }

            public static long Paged
            {
                get { currentProcess.Refresh(); return currentProcess.PagedMemorySize64; }
            }

            public static long Physical
            {
                get { currentProcess.Refresh(); return currentProcess.WorkingSet64; }
            }

            public static long Private
            {
                get { currentProcess.Refresh(); return currentProcess.PrivateMemorySize64; }
            }

            public static long PeekPhysical
            {
                // The Peek values are the largest sizes the process has reached so far, not its
                // current sizes.
                get { currentProcess.Refresh(); return currentProcess.PeakWorkingSet64; }
            }

            public static long PeekVirtual
            {
                get { currentProcess.Refresh(); return currentProcess.PeakVirtualMemorySize64; }
            }

            public static long PeekPaged
            {
                get { currentProcess.Refresh(); return currentProcess.PeakPagedMemorySize64; }
            }
        }
    }
}
