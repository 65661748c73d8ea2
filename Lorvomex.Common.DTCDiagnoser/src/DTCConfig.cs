/*
 * Checks and changes the local MSDTC setup and network reachability. Each public method returns an
 * IResult that collects info lines and errors, catching exceptions into it rather than throwing.
 * The two name-resolution methods feed CheckVisibility, which resolves the server name forward and
 * back and then asks FConfig.Server to ping this machine; if the ping fails, it compares the
 * server and local IP configurations. The registry constants are shared by a checker, a dumper and
 * a writer, which cover the same ten values in the same order. Service start and stop, running
 * msdtc.exe to install or uninstall, OS version checks and a SQL Server version query complete the
 * set.
 */
using System;
using System.IO;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using System.Diagnostics;
using System.ServiceProcess;
using System.Security.Cryptography;
using System.Transactions;

using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;

using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DTCDiagnoser
{
	/// <summary>
	/// The class holds no state, so each call builds its own result object. SetMSDTCRegistryConfig
	/// writes exactly the values that CheckMSDTCRegistryConfig expects, so if either list changes,
	/// the other must change with it.
	/// </summary>
	public static class DTCConfig
	{
		#region Private Consts

		/// <summary>
		/// Full key paths that include the HKEY_LOCAL_MACHINE root, as the static Registry.GetValue
		/// and SetValue require. The trailing backslash lets GetRegistryValueInfo join key and
		/// value name directly, e.g. HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\MSDTC\MaxLogSize.
		/// </summary>
		private const string MSDTC_REGISTRY_KEY = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\MSDTC\";
		private const string MSDTC_REGISTRY_ONLY_SEC_RPC = @"AllowOnlySecureRpcCalls";
		private const string MSDTC_REGISTRY_FALLBACK_TO_UNSEC = @"FallbackToUnsecureRPCIfNecessary";
		private const string MSDTC_REGISTRY_MAX_LOG_SIZE = @"MaxLogSize";
		private const string MSDTC_REGISTRY_TURN_OFF_SEC = @"TurnOffRpcSecurity";

		private const string MSDTC_SECURITY_REGISTRY_KEY = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\MSDTC\Security\";
		private const string MSDTC_SECURITY_NET_DTC_ACC = @"NetworkDtcAccess";
		private const string MSDTC_SECURITY_NET_DTC_ACC_ADMIN = @"NetworkDtcAccessAdmin";
		private const string MSDTC_SECURITY_NET_DTC_ACC_CLIENTS = @"NetworkDtcAccessClients";
		private const string MSDTC_SECURITY_NET_DTC_ACC_INBOUND = @"NetworkDtcAccessInbound";
		private const string MSDTC_SECURITY_NET_DTC_ACC_OUTBOUND = @"NetworkDtcAccessOutbound";
		private const string MSDTC_SECURITY_NET_DTC_ACC_TIP = @"NetworkDtcAccessTip";
		private const string MSDTC_SECURITY_NET_DTC_ACC_TRANS = @"NetworkDtcAccessTransactions";
		private const string MSDTC_SECURITY_XA_TRANS = @"XaTransactions";
		#endregion

		/// <summary>
		/// Returns the first entry of the DNS address list, which can be IPv4 or IPv6 depending on
		/// what the resolver lists first. ipAddress stays null when validation fails, when the
		/// entry has no addresses, or when the lookup throws.
		/// </summary>
		public static IResult ResolveHostToIP(string hostName, out IPAddress ipAddress)
		{
			var result = EVRIVIKParamsValidator.Validate(
				Resources.ResolveHostToIP,
				new CParamValidator("hostName", hostName, !string.IsNullOrEmpty(hostName))
			);

			ipAddress = null;
			// The lookup runs only when validation succeeds, so a null or empty host name never
			// reaches Dns.GetHostEntry.
			if (result.Success)
			{
				try
				{
					var iphost = Dns.GetHostEntry(hostName);
					if (iphost != null && iphost.AddressList.Length > 0)
					{
						ipAddress = iphost.AddressList[0];
					}
					else
					{
						result.Add(new DTCResolvingException(hostName));
					}
				}
				catch(Exception e)
				{
					// An unknown host normally surfaces from Dns.GetHostEntry as a
					// SocketException; it is recorded in the result instead of being propagated.
					result.Add(e);
				}
			}
			return result;
		}

		/// <summary>
		/// Reverse lookup with no parameter validation: a null address makes Dns.GetHostEntry throw
		/// ArgumentNullException, which the catch records. hostName stays an empty string on every
		/// failure path.
		/// </summary>
		public static IResult ResolveIPToHost(IPAddress ipAddress, out string hostName)
		{
			CResult result = new CResult(Resources.ResolveIPToHost);

			hostName = string.Empty;
			try
			{
				var iphost = Dns.GetHostEntry(ipAddress);
				if (iphost != null)
				{
					hostName = iphost.HostName;
				}
				else
				{
					result.Add(new DTCResolvingException(ipAddress));
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		/// <summary>
		/// Sprawdza dostępność serwera aplikacji
		/// </summary>
		public static IResult CheckVisibility(string serverHostName, int serverPort )
		{
			var result = EVRIVIKParamsValidator.Validate(
				Resources.CheckVisibility,
				new CParamValidator("serverHostName", serverHostName, !string.IsNullOrEmpty(serverHostName))
			);

			if (result.Success)
			{
				try
				{
					IPAddress serverIP = null;
					// The forward and reverse lookups check that the name round-trips through DNS.
					// Each step returns early on failure, so the reverse lookup never receives a
					// null serverIP.
					result.Add(DTCConfig.ResolveHostToIP(serverHostName, out serverIP));
					if (!result.Success) return result;

					// serverHostName is overwritten with the host name from the reverse lookup.
					// Only the local parameter changes; the caller's string is untouched.
					result.Add(DTCConfig.ResolveIPToHost(serverIP, out serverHostName));
					if (!result.Success) return result;

					string localHostName = Dns.GetHostName();
					IPAddress[] localIPs = Dns.GetHostAddresses(localHostName);
					result.AddInfo(EVRIVIKUtility.FormatString(Resources.LocalHostName, localHostName));
					if (localIPs.Length > 0)
					{
						string sAdresses = string.Empty;
						foreach (IPAddress ip in localIPs)
						{
							sAdresses += ip.ToString() + " ";
						}
						result.AddInfo(EVRIVIKUtility.FormatString(Resources.LocalHostIP, sAdresses));
					}
					result.AddInfo(Resources.PingServerToLocal);
					// FConfig.Server is asked to ping this machine, using both its host name and
					// its address list.
					var pingResult = FConfig.Server.Ping(localHostName, localIPs);
					result.Add(pingResult);
					// Only a failed ping leads to the IP configuration comparison. A successful
					// ping ends the method with the ping result as the last entry.
					if (!pingResult.Success)
					{
						result.AddInfo(Resources.PingUnsuccessful);
						result.AddInfo(Resources.GettingServerIPConfig);
						IPConfig serverIPConfig;
						var serverConfigResult = FConfig.Server.GetIPConfig(out serverIPConfig);
						result.Add( serverConfigResult );
						if (serverConfigResult.Success)
						{
							result.AddInfo(Resources.GettingServerIPConfigSuccessful);
							// A successful call that still returns no configuration is reported as
							// DTCIPConfigException, the same way a null local configuration is
							// handled further down.
							if (serverIPConfig != null)
							{
								result.AddInfo(EVRIVIKUtility.FormatString(Resources.ServerIPConfig, serverIPConfig.ToString()));
								result.AddInfo(Resources.GettingLocalIPConfig);
								IPConfig localIPConfig = null;
								var localConfigResult = IPConfig.GetIPConfig(out localIPConfig);
								result.Add(localConfigResult);
								if (localConfigResult.Success)
								{
									result.AddInfo(Resources.GettingLocalIPConfigSuccessful);
									if (localIPConfig != null)
									{
										result.AddInfo(EVRIVIKUtility.FormatString(Resources.LocalIPConfig, localIPConfig.ToString()));
										// The final diagnostic is whether the server and local
										// configurations lie in the same subnet, reported through
										// SameSubnet's own result.
										result.Add( IPConfig.SameSubnet(serverIPConfig, localIPConfig) );
									}
									else
									{
										result.Add(new DTCIPConfigException());
									}
								}
							}
							else
							{
								result.Add(new DTCIPConfigException());
							}
						}
					}
				}
				catch (Exception e)
				{
					result.Add(e);
				}
			}
			return result;
		}

		/// <summary>
		/// W razie konieczności (w zależności od aktualnej konfiguracji) wprowadza zmianę na serwerze aplikacji 
		/// w obszarze zapory sieciowej
		/// </summary>
		public static IResult ConfigureServerFirewall(string serverHostName, int serverPort )
		{
			var result = EVRIVIKParamsValidator.Validate(
				Resources.ConfigureServerFirewall,
				new CParamValidator("serverHostName", serverHostName, !string.IsNullOrEmpty(serverHostName))
			);

			try
			{
				// FConfig.Server performs the firewall change itself. This method only wraps the
				// call and turns any exception into a result entry.
				result.Add(FConfig.Server.ConfigureFirewall());
			}
			catch( Exception e )
			{
				result.Add(e);
			}
			return result;
		}

		/// <summary>
		/// Flags any version below 5.0.2195, and any version from 5.1 up to but not including
		/// 5.1.2600. For example, 4.0 and 5.1.2500 are flagged, while 5.0.2195, 5.2 and 6.1 pass.
		/// </summary>
		public static IResult CheckOSVersion()
		{
			var result = new CResult(Resources.CheckOSVersion);
			try
			{
				Version W2000SP4Version = new Version(5, 0, 2195);
				Version WXPVersion = new Version(5, 1);
				Version WXPSP2Version = new Version(5, 1, 2600);

				Version currentVersion = System.Environment.OSVersion.Version;

				// Version(5, 1) has Build -1, so it sorts below every 5.1.x that has a build
				// number, and the middle clause covers all 5.1 builds under 2600. Likewise, an OS
				// version of 5.0.2195 with a non-negative revision is not less than Version(5, 0,
				// 2195), whose revision is -1.
				if (currentVersion < W2000SP4Version || (currentVersion >= WXPVersion && currentVersion < WXPSP2Version))
				{
					result.Add(new DTCVersionException(DTCVersionExceptionComponentType.OS));
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		/// <summary>
		/// Applies the same version window as CheckOSVersion, but reports a failure as a DTC
		/// component problem and first logs the current OS version as an info line.
		/// </summary>
		public static IResult CheckDTCVersion()
		{
			var result = new CResult(Resources.CheckDTCVersion);
			try
			{
				Version currentVersion = System.Environment.OSVersion.Version;
				Version WXPSP2Version = new Version(5, 1, 2600);
				Version WXPVersion = new Version(5, 1);
				Version W2000SP4Version = new Version(5, 0, 2195);

				result.AddInfo(EVRIVIKUtility.FormatString(Resources.OSVersion, currentVersion));

				if (currentVersion < W2000SP4Version || (currentVersion >= WXPVersion && currentVersion < WXPSP2Version))
				{
					result.Add(new DTCVersionException(DTCVersionExceptionComponentType.DTC));
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		/// <summary>
		/// The connection must already be open, because GetServerProperty executes a command on it
		/// directly. The version string is only reported as info and never compared against
		/// anything.
		/// </summary>
		public static IResult CheckSQLVersion(SqlConnection sqlC)
		{
			var result = new CResult(Resources.CheckSQLVersion);
			try
			{
				string ver = GetServerProperty(sqlC, @"ProductVersion");
                
                result.AddInfo(EVRIVIKUtility.FormatString(Resources.SQLVersion, ver));
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}
        
        /// <summary>
        /// Compares one registry value with an expected boxed value using Equals, so the type must
        /// match as well as the number. A DWORD comes back as an int and matches an int argument,
        /// but a string value "1" would not equal 1.
        /// </summary>
        private static IResult CheckRegistryConfigValue(string keyName, string valueName, object value)
        {
            var result = EVRIVIKParamsValidator.Validate("CheckRegistryConfigValue",
				new CParamValidator("keyName", keyName, !string.IsNullOrEmpty(keyName)),
				new CParamValidator("valueName", valueName, !string.IsNullOrEmpty(valueName)),
                new CParamValidator("value", value)
            );

            // Registry.GetValue returns null when the key is missing, and the supplied default
            // (null here) when the value is missing, so both cases fail the check below.
            object valuex = Registry.GetValue(keyName, valueName, null); 

            if (valuex == null || !valuex.Equals(value) )
            {
                result.Add(new DTCConfigException());
            }
            return result;
        }

		/// <summary>
		/// Checks the ten values in a fixed order and stops at the first step whose result reports
		/// an error, so at most one mismatch is described. A missing key or value counts as a
		/// mismatch, the same as a wrong number.
		/// </summary>
		public static IResult CheckMSDTCRegistryConfig()
		{
			var result = new CResult(Resources.CheckDTCConfig);
			try
			{
				result.Append(CheckRegistryConfigValue(MSDTC_REGISTRY_KEY, MSDTC_REGISTRY_ONLY_SEC_RPC, 0));
				if (result.Error) return result;

				result.Append(CheckRegistryConfigValue(MSDTC_REGISTRY_KEY, MSDTC_REGISTRY_FALLBACK_TO_UNSEC, 0));
				if (result.Error) return result;

				result.Append(CheckRegistryConfigValue(MSDTC_REGISTRY_KEY, MSDTC_REGISTRY_MAX_LOG_SIZE, 512));
				if (result.Error) return result;

				result.Append(CheckRegistryConfigValue(MSDTC_REGISTRY_KEY, MSDTC_REGISTRY_TURN_OFF_SEC, 1));
				if (result.Error) return result;

				result.Append(CheckRegistryConfigValue(MSDTC_SECURITY_REGISTRY_KEY, MSDTC_SECURITY_NET_DTC_ACC, 1));
				if (result.Error) return result;

				result.Append(CheckRegistryConfigValue(MSDTC_SECURITY_REGISTRY_KEY, MSDTC_SECURITY_NET_DTC_ACC_ADMIN, 0));
				if (result.Error) return result;

				result.Append(CheckRegistryConfigValue(MSDTC_SECURITY_REGISTRY_KEY, MSDTC_SECURITY_NET_DTC_ACC_CLIENTS, 1));
				if (result.Error) return result;

				result.Append(CheckRegistryConfigValue(MSDTC_SECURITY_REGISTRY_KEY, MSDTC_SECURITY_NET_DTC_ACC_INBOUND, 1));
				if (result.Error) return result;

				result.Append(CheckRegistryConfigValue(MSDTC_SECURITY_REGISTRY_KEY, MSDTC_SECURITY_NET_DTC_ACC_OUTBOUND, 1));
				if (result.Error) return result;

				result.Append(CheckRegistryConfigValue(MSDTC_SECURITY_REGISTRY_KEY, MSDTC_SECURITY_NET_DTC_ACC_TRANS, 1));
				if (result.Error) return result;

			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

        /// <summary>
        /// Formats one value as key path, value name and data, e.g.
        /// "HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\MSDTC\MaxLogSize = 512". If only the value is
        /// missing, the string.Empty default leaves nothing after the equals sign. If the key is
        /// missing, GetValue returns null, so ToString throws and the caller's catch records the
        /// exception.
        /// </summary>
        private static IResult GetRegistryValueInfo(out string info, string keyName, string valueName)
        {
            info = string.Empty;

            var result = EVRIVIKParamsValidator.Validate("CheckRegistryConfigValue",
				new CParamValidator("keyName", keyName, !string.IsNullOrEmpty(keyName)),
				new CParamValidator("valueName", valueName, !string.IsNullOrEmpty(valueName)));

            object valuex = Registry.GetValue(keyName, valueName, string.Empty); 
            info = EVRIVIKUtility.FormatString("{0}{1} = {2}", keyName, valueName, valuex.ToString());

            return result;
        }

        /// <summary>
        /// Collects the same ten values as CheckMSDTCRegistryConfig, one line each and in the same
        /// order. info is assigned only after all ten succeed, so an early return or an exception
        /// leaves it empty.
        /// </summary>
        public static IResult GetDTCRegistryInfo(out string info)
        {
            var result = new CResult(Resources.CheckDTCConfig);
            StringBuilder sb = new StringBuilder();

            info = string.Empty;

            try
            {
                string s;

                result.Append(GetRegistryValueInfo(out s, MSDTC_REGISTRY_KEY, MSDTC_REGISTRY_ONLY_SEC_RPC));
                if (result.Error) return result;
                sb.AppendLine(s);

                result.Append(GetRegistryValueInfo(out s, MSDTC_REGISTRY_KEY, MSDTC_REGISTRY_FALLBACK_TO_UNSEC));
                if (result.Error) return result;
                sb.AppendLine(s);

                result.Append(GetRegistryValueInfo(out s, MSDTC_REGISTRY_KEY, MSDTC_REGISTRY_MAX_LOG_SIZE));
                if (result.Error) return result;
                sb.AppendLine(s);

                result.Append(GetRegistryValueInfo(out s, MSDTC_REGISTRY_KEY, MSDTC_REGISTRY_TURN_OFF_SEC));
                if (result.Error) return result;
                sb.AppendLine(s);

                result.Append(GetRegistryValueInfo(out s, MSDTC_SECURITY_REGISTRY_KEY, MSDTC_SECURITY_NET_DTC_ACC));
                if (result.Error) return result;
                sb.AppendLine(s);

                result.Append(GetRegistryValueInfo(out s, MSDTC_SECURITY_REGISTRY_KEY, MSDTC_SECURITY_NET_DTC_ACC_ADMIN));
                if (result.Error) return result;
                sb.AppendLine(s);

                result.Append(GetRegistryValueInfo(out s, MSDTC_SECURITY_REGISTRY_KEY, MSDTC_SECURITY_NET_DTC_ACC_CLIENTS));
                if (result.Error) return result;
                sb.AppendLine(s);

                result.Append(GetRegistryValueInfo(out s, MSDTC_SECURITY_REGISTRY_KEY, MSDTC_SECURITY_NET_DTC_ACC_INBOUND));
                if (result.Error) return result;
                sb.AppendLine(s);

                result.Append(GetRegistryValueInfo(out s, MSDTC_SECURITY_REGISTRY_KEY, MSDTC_SECURITY_NET_DTC_ACC_OUTBOUND));
                if (result.Error) return result;
                sb.AppendLine(s);

                result.Append(GetRegistryValueInfo(out s, MSDTC_SECURITY_REGISTRY_KEY, MSDTC_SECURITY_NET_DTC_ACC_TRANS));
                if (result.Error) return result;
                sb.AppendLine(s);

                info = sb.ToString();

            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Starts MSDTC only when its status is Stopped. Any other status, including StartPending,
        /// is reported as already running. If the service does not exist, reading Status throws
        /// InvalidOperationException, which the general catch records as an error.
        /// </summary>
        public static IResult StartMSDTC()
        {
            var result = new CResult(Resources.StartMSDTC);
            ServiceController sc = new ServiceController(@"MSDTC");
            try
            {
                if (sc != null)
                {
                    if (sc.Status == ServiceControllerStatus.Stopped)
                    {
                        sc.Start();
                        // Start only sends the request; WaitForStatus is what blocks, for up to 60
                        // seconds. The catch names System.ServiceProcess.TimeoutException because
                        // WaitForStatus throws that type rather than System.TimeoutException. A
                        // timeout is recorded both as an error and as an info line.
                        try
                        {
                            result.AddInfo(Resources.TryingToStartService);
                            sc.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 0, 60));
                            result.AddInfo(Resources.ServiceStartSuccessful);
                        }
                        catch (System.ServiceProcess.TimeoutException timeout)
                        {
                            result.Add(timeout);
                            result.AddInfo(Resources.DTCStartingTimeout);
                        }
                    }
                    else
                    {
                        result.AddInfo(EVRIVIKUtility.FormatString(Resources.ServiceAlreadyRunning, @"MSDTC"));
                    }
                }
                else
                {
                    result.Add(new DTCInitializingException());
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Stops MSDTC only when it is Running and CanStop is true. A running service that cannot
        /// be stopped yields DTCStoppingException. Any status other than Running, including
        /// StopPending, is reported as already stopped, and a service that does not exist is
        /// reported as not installed rather than as an error.
        /// </summary>
        public static IResult StopMSDTC()
        {
            var result = new CResult(Resources.StopMSDTC);
            ServiceController sc = new ServiceController(@"MSDTC");
            try
            {
                if (sc != null)
                {
                    if (sc.Status == ServiceControllerStatus.Running)
                    {
                        if (sc.CanStop)
                        {
                            sc.Stop();
                            try
                            {
                                result.AddInfo(Resources.TryingToStopService);
                                // Waits up to 60 seconds for the Stopped status. A timeout is
                                // recorded as an error, while the stop request already sent is not
                                // withdrawn.
                                sc.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 60));
                                result.AddInfo(Resources.ServiceStopSuccessful);
                            }
                            catch (System.ServiceProcess.TimeoutException timeout)
                            {
                                result.Add(timeout);
                                result.AddInfo(Resources.DTCStoppingTimeout);
                            }
                        }
                        else
                        {
                            result.Add(new DTCStoppingException());
                        }
                    }
                    else
                    {
                        result.AddInfo(EVRIVIKUtility.FormatString(Resources.ServiceAlreadyStopped, @"MSDTC"));
                    }
                }
                else
                {
                    result.AddInfo(Resources.MSDTCNotInstalled);
                }
            }
            catch (System.InvalidOperationException e)
            {
                // 1060 is the Windows code for a service that does not exist.
                var w32 = e.InnerException as System.ComponentModel.Win32Exception;
                if (w32 != null && w32.NativeErrorCode == 1060)
                    result.AddInfo(Resources.MSDTCNotInstalled);
                else
                    result.Add(e);
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Writes the ten values that CheckMSDTCRegistryConfig expects. Passing ints makes
        /// Registry.SetValue store them as DWORDs, which is what lets the Equals comparison there
        /// succeed. SetValue creates a missing key. Writes under HKEY_LOCAL_MACHINE normally need
        /// administrative rights, and a denied write throws into the catch. Values written before
        /// such an exception remain changed.
        /// </summary>
        public static IResult SetMSDTCRegistryConfig()
        {
            var result = new CResult(Resources.ConfigMSDTC);
            try
            {
				Registry.SetValue(MSDTC_REGISTRY_KEY, MSDTC_REGISTRY_ONLY_SEC_RPC, 0);
				Registry.SetValue(MSDTC_REGISTRY_KEY, MSDTC_REGISTRY_FALLBACK_TO_UNSEC, 0);
				Registry.SetValue(MSDTC_REGISTRY_KEY, MSDTC_REGISTRY_MAX_LOG_SIZE, 512);
				Registry.SetValue(MSDTC_REGISTRY_KEY, MSDTC_REGISTRY_TURN_OFF_SEC, 1);

				Registry.SetValue(MSDTC_SECURITY_REGISTRY_KEY, MSDTC_SECURITY_NET_DTC_ACC, 1);
				Registry.SetValue(MSDTC_SECURITY_REGISTRY_KEY, MSDTC_SECURITY_NET_DTC_ACC_ADMIN, 0);
				Registry.SetValue(MSDTC_SECURITY_REGISTRY_KEY, MSDTC_SECURITY_NET_DTC_ACC_CLIENTS, 1);
				Registry.SetValue(MSDTC_SECURITY_REGISTRY_KEY, MSDTC_SECURITY_NET_DTC_ACC_INBOUND, 1);
				Registry.SetValue(MSDTC_SECURITY_REGISTRY_KEY, MSDTC_SECURITY_NET_DTC_ACC_OUTBOUND, 1);
				Registry.SetValue(MSDTC_SECURITY_REGISTRY_KEY, MSDTC_SECURITY_NET_DTC_ACC_TRANS, 1);
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Runs msdtc.exe with -install -a from the Windows system32 folder and waits with no time
        /// limit for it to exit. The exit code is not read, so the result holds only exceptions and
        /// the missing-file warning.
        /// </summary>
        public static IResult InstallMSDTC()
        {
            var result = new CResult(Resources.InstallMSDTC);
            try
            {
                result.AddInfo(Resources.RunningExternalProcess);
                // If windir is unset, GetEnvironmentVariable returns null and the path becomes
                // "\system32\msdtc.exe" on the current drive, so File.Exists makes the decision.
                string fileName = Environment.GetEnvironmentVariable("windir") + @"\system32\msdtc.exe";
                if (File.Exists(fileName))
                {
                    ProcessStartInfo info = new ProcessStartInfo(fileName, @"-install -a");
                    info.CreateNoWindow = true;
                    // With UseShellExecute false and CreateNoWindow true, the tool runs directly
                    // without opening a console window.
                    info.UseShellExecute = false;
                    using (Process procInfo = Process.Start(info))
                    {
                        procInfo.WaitForExit();
                    }
                }
                else
                {
                    string msg = @"Instalacja DTC zostanie zaniechana: nie odnaleziono programu msdtc.exe w folderze systemowym";
                    // A missing executable is recorded as a warning, not an error, and the same
                    // text also goes into the info log.
                    result.Add(new EVRIVIKWarning(msg));
                    result.AddInfo(msg);
                }

            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Mirrors InstallMSDTC with the -uninstall argument: it uses the same system32 path
        /// lookup, the same unbounded wait for exit and the same warning when msdtc.exe is not
        /// found.
        /// </summary>
        public static IResult UninstallMSDTC()
        {
            var result = new CResult(Resources.UninstallMSDTC);
            try
            {
                result.AddInfo(Resources.RunningExternalProcess);
                string fileName = System.Environment.GetEnvironmentVariable("windir") + @"\system32\msdtc.exe";
                if (File.Exists(fileName))
                {
                    ProcessStartInfo info = new ProcessStartInfo(fileName, @"-uninstall");
                    info.CreateNoWindow = true;
                    info.UseShellExecute = false;
                    using (Process procInfo = Process.Start(info))
                    {
                        procInfo.WaitForExit();
                    }
                }
                else
                {
                    string msg = @"Odinstalowanie DTC zostanie zaniechane: nie odnaleziono programu msdtc.exe w folderze systemowym";
                    result.Add(new EVRIVIKWarning(msg));
                    result.AddInfo(msg);
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }
		
		/// <summary>
		/// Reads one SERVERPROPERTY value through a parameterised query, so the property name is
		/// never spliced into the SQL text. CONVERT to char(30) pads the text to 30 characters with
		/// trailing spaces and truncates anything longer. An unrecognised property name yields
		/// NULL, which comes back as DBNull, and ToString turns that into an empty string.
		/// </summary>
		private static string GetServerProperty(SqlConnection sqlC,string propertyName)
		{
			var sqlcmd = new SqlCommand(
				@"SELECT CONVERT(char(30), SERVERPROPERTY(@propertyName))",
				sqlC
			);
			sqlcmd.Parameters.AddWithValue("@propertyName", propertyName);
			// ExecuteScalar returns the first column of the first row. This query always produces
			// exactly one row, so there is always a value to convert.
			var r = sqlcmd.ExecuteScalar().ToString();
			return r;
		}
	}
}
