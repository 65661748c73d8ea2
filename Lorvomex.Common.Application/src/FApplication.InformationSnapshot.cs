/*
 * Builds one multi-line trace record about the process and the machine and sends it through FTrace
 * as a single Data event. _MakeInformationSnapshot gathers the registered heading handlers,
 * identity and OS lines, configuration for three scopes, network interfaces and loaded assemblies,
 * in that order. Each section and item has its own try block, or goes through _SafeSnapshotPart,
 * so a failure becomes one text line and the remaining sections are still written. The handler
 * list in SessionData is shared state and is read under a lock on the list itself.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Tracing;

namespace Lorvomex.Common.Application
{
	public static partial class FApplication
	{
		#region Snaphot info
		/// <summary>
		/// Get all sorts of useful SCI Trace information about application and system, started
		/// once per process by EnterInstance.
		/// </summary>
		/// <remarks>
		/// The headings supplied by the MakeInformationSnapshot handlers come first. The state of
		/// the machine (services, processes, hotfixes) is added only when args.ProcessStateSnapshot
		/// is set. A part that cannot be read is replaced by its error text.
		/// </remarks>
		private static void _MakeInformationSnapshot(object sender, InfoSnapshotEventArgs args)
		{
			try
			{
				StringBuilder info = new StringBuilder();
				info.AppendLine();

				List<InformationSnapshotHandler> handlers;
				lock (SessionData.MakeInformationSnapshotHandler)
				{
					// The handlers are copied under the lock and run outside it. The lock is not
					// held while handler code runs, and the foreach is not broken if the shared
					// list changes meanwhile.
					handlers = new List<InformationSnapshotHandler>(SessionData.MakeInformationSnapshotHandler);
				}
				foreach (InformationSnapshotHandler handler in handlers)
				{
					try
					{
						info.AppendLine(handler());
					}
					catch (Exception e)
					{
						// A throwing handler adds one line with its message, and the loop goes on
						// to the next handler.
						info.AppendLine(String.Format("Snapshot heading error: {0}", e.Message));
					}
				}

				info.AppendLine(String.Format("Client Id: {0}", InstanceId));
				info.AppendLine(String.Format("Application: {0} {1}", Info.ApplicationShortName, Info.ApplicationReadableVersion));
				info.AppendLine(String.Format("Product business line: {0}", ProductBusinessLine));
				info.AppendLine(String.Format("Machine: {0}, User: {1}\\{2}", Environment.MachineName, Environment.UserDomainName, Environment.UserName));
				info.AppendLine(String.Format("OS: {0}, 64-bit OS: {1}, 64-bit process: {2}, CLR: {3}, Processors: {4}",
					Environment.OSVersion, Environment.Is64BitOperatingSystem, Environment.Is64BitProcess, Environment.Version, Environment.ProcessorCount));
				info.AppendLine();

				info.AppendLine(_GetConfigInfo(ConfigEntryScope.Global));
				info.AppendLine(_GetConfigInfo(ConfigEntryScope.Workstation));
				info.AppendLine(_GetConfigInfo(ConfigEntryScope.WindowsUser));

				info.AppendLine(_GetNetworkInfo());

				info.AppendLine("Loaded assemblies:");
				foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
				{
					// The try is per assembly, so one unreadable assembly gives a tab-indented
					// error line instead of ending the list.
					try
					{
						info.AppendLine("\t" + _GetAssemblyInformation(asm));
					}
					catch (Exception e)
					{
						info.AppendLine(String.Format("\tCannot obtain assembly info: {0}", e.Message));
					}
				}
				info.AppendLine();

				// With null args the machine-state parts are skipped, just as when the flag is
				// false.
				if (args != null && args.ProcessStateSnapshot)
				{
					info.AppendLine(_SafeSnapshotPart(_GetRunningServices));
					info.AppendLine(_SafeSnapshotPart(_GetRunningProcesses));
					info.AppendLine(_SafeSnapshotPart(_GetInstalledHotfixes));
				}

				// The text is later used as a format string by the trace listener. Doubling the
				// braces keeps literal `{` and `}` from being read as placeholders.
				info = info.Replace("{", "{{");
				info = info.Replace("}", "}}");

				FTrace.TraceEvent(EVRIVIKTraceEventType.Data, "Application.InformationSnapshot", info.ToString());
			}
			catch (Exception e)
			{
				// Failures outside the per-part guards end the snapshot as a Warning event that
				// carries the exception; nothing is rethrown to the caller.
				FTrace.TraceEvent(EVRIVIKTraceEventType.Warning, "Application.InformationSnapshot", EVRIVIKUtility.FormatString("Cannot create snapshot: '{0}'", e.Message), e);
			}
		}

		/// <summary>
		/// Runs a text-producing delegate and returns its text, or on any exception returns one
		/// error line with the exception's message.
		/// </summary>
		private static string _SafeSnapshotPart(Func<string> part)
		{
			try
			{
				return part();
			}
			catch (Exception e)
			{
				return String.Format("Cannot obtain information: {0}", e.Message);
			}
		}

		private static string _GetNetworkInfo()
		{
			StringBuilder res = new StringBuilder();
			// A failure stops the listing at that point, but lines already appended are kept and
			// the error line follows them. With two interfaces and no failure, nine lines are
			// appended: the count and four per interface.
			try
			{
				NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();
				res.AppendLine(String.Format("Network interfaces: {0}", interfaces.Length));
				foreach (NetworkInterface ni in interfaces)
				{
					res.AppendLine(String.Format("\t{0} ({1}), {2}, {3}", ni.Name, ni.Description, ni.NetworkInterfaceType, ni.OperationalStatus));
					IPInterfaceProperties props = ni.GetIPProperties();
					res.AppendLine("\t\tUnicast: " + ShowIPAddressesUni(props.UnicastAddresses));
					res.AppendLine("\t\tMulticast: " + ShowIPAddressesMulti(props.MulticastAddresses));
					res.AppendLine("\t\tDNS: " + ShowIPAddresses(props.DnsAddresses));
				}
			}
			catch (Exception e)
			{
				res.AppendLine(String.Format("Cannot obtain network information: {0}", e.Message));
			}
			return res.ToString();
		}
		#endregion
	}
}
