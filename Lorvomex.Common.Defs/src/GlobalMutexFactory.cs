/*
 * Opens or creates a named mutex in the Windows Global namespace, so processes in different user
 * sessions share it.
 */
using Lorvomex.Common.Defs.Tracing;
using System;
using System.Configuration;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;

namespace Lorvomex.Common.Defs
{
	public class GlobalMutexFactory : IGlobalMutexFactory
	{
		private const string _MutexNamePrefix = "Global\\";

		private static readonly string mutexEventIdStr = "Mutex";

		private static readonly string mutexOpenedStr = " opened";

		public Mutex GetMutex(string mutexName, out bool createdNew)
		{
			string fullMutexName = _MutexNamePrefix + mutexName;
			createdNew = false;
			Mutex mutex = null;
			try
			{
				// An opened mutex is not owned by this call, and createdNew stays false.
				if (Mutex.TryOpenExisting(fullMutexName, out mutex))
				{
					FTrace.TraceInfoEvent(mutexEventIdStr, fullMutexName + mutexOpenedStr);
				}
				else
				{
					MutexSecurity mutexSecurity = null;
					// Any value for SkipMutexSecurity, even an empty one, skips the rule and
					// creates the mutex with default security.
					if (ConfigurationManager.AppSettings.Get("SkipMutexSecurity") == null)
					{
						SecurityIdentifier identity = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
						// Lets every account wait on and release the mutex.
						MutexAccessRule rule = new MutexAccessRule(identity, MutexRights.Synchronize | MutexRights.Modify, AccessControlType.Allow);
						mutexSecurity = new MutexSecurity();
						mutexSecurity.AddAccessRule(rule);
					}
					// Ownership is granted only when createdNew comes back true; if another
					// process created the name first, the caller does not own it.
					mutex = new Mutex(initiallyOwned: true, fullMutexName, out createdNew, mutexSecurity);
				}
			}
			catch (Exception ex)
			{
				FTrace.TraceError($"Błąd otwierania mutex'a:\n{ex}", mutexEventIdStr);
				throw;
			}
			return mutex;
		}
	}
}
