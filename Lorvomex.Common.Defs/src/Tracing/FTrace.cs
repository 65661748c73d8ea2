/*
 * Routes static trace calls to a tracer chosen for the calling assembly. An assembly registers a
 * trace source name keyed by its public key token. The public wrappers latch the outermost
 * caller's assembly in a thread-static field, and GetTracerForCaller reads and clears it, looks up
 * the name (falling back to "CMN") and gets a tracer from LoggerTracerFactory, or from
 * FTracingManager when Use_Legacy_Logging is true. A thread-static counter drops re-entrant trace
 * calls on the same thread, and exceptions inside the core methods are swallowed.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;
using Lorvomex.Common.Logging;
using static Lorvomex.Common.Defs.Tracing.FTrace.PredefinedIds;

namespace Lorvomex.Common.Defs.Tracing
{
    public static class FTrace
    {
		#region Parameters

		/// <summary>
		/// Once set, Disable_Logging is not read again, so later changes to the setting are not
		/// picked up.
		/// </summary>
		private static bool _configReaded;

		/// <summary>
		/// True only when Disable_Logging parses as boolean true. A missing or unparseable value
		/// leaves tracing on.
		/// </summary>
		public static bool Disabled{get; private set;}
        #endregion

        #region Methods

        private static void CheckConfig()
        {
	        if (_configReaded) return;
	        Disabled = bool.TryParse(ConfigurationManager.AppSettings.Get("Disable_Logging"), out var result) && result;
	        _configReaded = true;
        }

        /// <summary>
        /// Ustawia tracer na zewnątrz w dzrazie potrzeby
        /// </summary>
        public static void RegisterTraceSourceForCaller(string traceSourceName)
		{
			// Uses the token of the assembly calling this method. A null or empty token, as with
			// an assembly without a strong name, is rejected by the overload below.
			Assembly asm = Assembly.GetCallingAssembly();
			if (asm is not null)
				RegisterTraceSourceForCaller(asm.GetName().GetPublicKeyToken(), traceSourceName);
		}

		public static void RegisterTraceSourceForCaller(byte[] publicKeyToken, string traceSourceName)
		{
			// Needs a non-empty token and name, and the first name registered for a token wins.
			// The count check admits an entry while there are 100 or fewer, so the map can reach
			// 101 entries.
			if (publicKeyToken is { Length: > 0 } && !string.IsNullOrEmpty(traceSourceName)
			                                      && RegisteredCallers.Count <= 100
			                                      && !RegisteredCallers.ContainsKey(BitConverter.ToString(publicKeyToken)))
			{
				// The key is the hyphen-separated hex form of the token, the same form
				// GetTracerForCaller uses for the lookup.
				RegisteredCallers.Add(BitConverter.ToString(publicKeyToken), traceSourceName);
			}
		}

		/// <summary>
		/// Latching is skipped when nothing is registered, because every lookup would then fall
		/// back to the default name anyway.
		/// </summary>
		private static bool ShouldLatchCallingAssembly()
		{
			return lastCallingAssembly is null && RegisteredCallers.Count > 0;
		}

		/// <summary>
		/// The first assembly latched on a thread stays until GetTracerForCaller clears it, so
		/// nested wrappers keep the outermost caller rather than this assembly.
		/// </summary>
		private static void LatchCallingAssembly(Assembly asm)
		{
			if (lastCallingAssembly is null)
				lastCallingAssembly = asm;
		}

		private static EVRIVIKTracer GetTracerForCaller()
		{
			string tracerName = null;

			// Reading and clearing together make each latch serve one trace call. The next call on
			// this thread latches again.
			Assembly asm = lastCallingAssembly;
			lastCallingAssembly = null;

			if (asm is not null)
			{
				byte[] publicKey = asm.GetName().GetPublicKeyToken();
				string tokenKey = publicKey is not null ? BitConverter.ToString(publicKey) : null;
				if (!string.IsNullOrEmpty(tokenKey))
					RegisteredCallers.TryGetValue(tokenKey, out tracerName);
			}

			// Callers that are unregistered or were not latched use the "CMN" tracer name.
			if (string.IsNullOrEmpty(tracerName))
				tracerName = "CMN";

			bool useLegacyLogging = false;
			// A missing, unparseable or false Use_Legacy_Logging selects LoggerTracerFactory. Only
			// an explicit true uses FTracingManager with the GeneralTracer type.
			bool ok = bool.TryParse(ConfigurationManager.AppSettings.Get("Use_Legacy_Logging"), out useLegacyLogging);
			if (!ok  || !useLegacyLogging)
			{
				LoggerTracerFactory.SetApplicationVersion(FEnvironment.Commons.Version);
				return LoggerTracerFactory.GetTracer(tracerName);
			}
			
			EVRIVIKTracer result = null;
			// If the lookup leaves result null, the callers below skip tracing, and their catch
			// blocks absorb any exception.
			CResult.Verify(FTracingManager.GetTracer(tracerName, "GeneralTracer", out result));
			return result;
		}

		private static bool TraceCycleCallCountInc()
		{
			return TraceCycleCallCountInc(0);
		}

		/// <summary>
		/// Admits a call while the counter is at most maxAllowed. With 0, only the outermost call
		/// on a thread passes, so a trace issued from inside a tracer on the same thread is
		/// dropped.
		/// </summary>
		private static bool TraceCycleCallCountInc(int maxAllowed)
		{
			bool result = recursiveCallsCounter <= maxAllowed;
			if (result)
				recursiveCallsCounter++;
			return result;
		}

		private static void TraceCycleCallDec()
		{
			// Clamped because a negative counter would let a second nested call through. For
			// example, from -1 the first call raises it to 0 and a nested call still passes the
			// check.
			if ((--recursiveCallsCounter) < 0)
				recursiveCallsCounter = 0;
		}

		public static void TraceEvent(EVRIVIKTraceEventType eventType, string eventId, string message, params object[] data)
		{
			CheckConfig();
			// Only this entry point honours Disable_Logging. TraceAccess and TraceData go to the
			// tracer without checking it.
			if (Disabled)
				return;
			// Exceptions raised after the configuration check, whether from the lookup or from the
			// tracer, are swallowed and do not reach the caller.
			try
			{
				// A rejected call returns before the inner try, so only calls that incremented the
				// counter decrement it.
				if (!TraceCycleCallCountInc())
					return;

				try
				{
					// A direct call latches its caller here. When this is reached through a
					// wrapper, the latch is already set and nothing changes.
					if (ShouldLatchCallingAssembly())
						LatchCallingAssembly(Assembly.GetCallingAssembly());
					EVRIVIKTracer tracer = FTrace.GetTracerForCaller();
					if (tracer is not null)
						tracer.TraceEvent(eventType, eventId, message, data);
				}
				finally
				{
					TraceCycleCallDec();
				}
			}
			catch { }
		}

		/// <summary>
		/// Follows the same guard, latch and swallow pattern as TraceEvent.
		/// </summary>
		public static void TraceAccess(string user, string objectId, string message, object resource, bool allowed, params object[] data)
		{
			try
			{
				if (!TraceCycleCallCountInc())
					return;

				try
				{
					if (ShouldLatchCallingAssembly())
						LatchCallingAssembly(Assembly.GetCallingAssembly());
					EVRIVIKTracer tracer = FTrace.GetTracerForCaller();
					if (tracer is not null)
						tracer.TraceAccess(user, objectId, message, resource, allowed, data);
				}
				finally
				{
					TraceCycleCallDec();
				}
			}
			catch { }
		}

		public static void TraceData(EVRIVIKTraceEventType eventType, string id, params object[] data)
		{
			try
			{
				if (!TraceCycleCallCountInc())
					return;

				try
				{
					if (ShouldLatchCallingAssembly())
						LatchCallingAssembly(Assembly.GetCallingAssembly());
					EVRIVIKTracer tracer = FTrace.GetTracerForCaller();
					if (tracer is not null)
						tracer.TraceData(eventType, id, data);
				}
				finally
				{
					TraceCycleCallDec();
				}
			}
			catch { }
		}

		/// <summary>
		/// Each wrapper latches before delegating, because GetCallingAssembly in the next method
		/// down would return this assembly instead of the caller's.
		/// </summary>
		public static void TraceVerbose(string message, string eventId, params object[] p)
		{
			if (ShouldLatchCallingAssembly()) LatchCallingAssembly(Assembly.GetCallingAssembly());
			TraceDebug(message, eventId, p);

		}
		[Obsolete("Proszę używać metody TraceVerbose(string message, string eventId, params object[] p)"),
		 ObsoleteFrom("15.0.508.0")]
		public static void TraceVerbose(string message, params object[] p)
		{
			TraceVerbose(message, string.Empty, p);
		}

		public static void TraceDebug(string message, string eventId, params object[] p)
		{
			if (ShouldLatchCallingAssembly()) LatchCallingAssembly(Assembly.GetCallingAssembly());
			TraceDebugEvent(eventId, message, p);
		}
		[Obsolete("Proszę używać metody TraceDebug(string message, string eventId, params object[] p)"),
		 ObsoleteFrom("15.0.508.0")]
		public static void TraceDebug(string message, params object[] p)
		{
			TraceDebug(message, ID_TRACE_DEBUG, p);
		}

		public static void TraceDebugEvent(string eventId, string message, params object[] p)
		{
			if (ShouldLatchCallingAssembly()) LatchCallingAssembly(Assembly.GetCallingAssembly());
			// The message is formatted with p here and passed on with no data items.
			TraceEvent(EVRIVIKTraceEventType.Verbose, eventId, EVRIVIKUtility.FormatString(message, p));

		}

		public static void TraceInfo(string message, string eventId, params object[] p)
		{
			if (ShouldLatchCallingAssembly()) LatchCallingAssembly(Assembly.GetCallingAssembly());
			TraceInfoEvent(eventId, message, p);
			
		}

		[Obsolete("Proszę używać metody TraceInfo(string message, string eventId, params object[] p)"),
		 ObsoleteFrom("15.0.508.0")]
		public static void TraceInfo(string message, params object[] p)
		{
			TraceInfo(message, ID_TRACE_INFO, p);
			
		}

		public static void TraceInfoEvent(string eventId, string message, params object[] p)
		{
			if (ShouldLatchCallingAssembly()) LatchCallingAssembly(Assembly.GetCallingAssembly());
			TraceEvent(EVRIVIKTraceEventType.Information, eventId, EVRIVIKUtility.FormatString(message, p));
			
		}

		public static void TraceResult(IResult result, string eventId)
		{
			if (ShouldLatchCallingAssembly()) LatchCallingAssembly(Assembly.GetCallingAssembly());
			// A null result throws here, outside TraceEvent's catch.
			TraceResult(result.FinishedOperationDescription, eventId, result);
		}

		[Obsolete("Proszę używać metody TraceResult(string eventId, IResult result)"),
		 ObsoleteFrom("15.0.508.0")]
		public static void TraceResult(IResult result)
		{
			// The operation description serves as both message and event id.
			TraceResult(result, result.FinishedOperationDescription);
		}

		public static void TraceResult(string message, string eventId, IResult result)
		{
			if (ShouldLatchCallingAssembly()) LatchCallingAssembly(Assembly.GetCallingAssembly());
			EVRIVIKTraceEventType eventType;
			// failure maps to Critical, error to Error and warning to Warning, while success and
			// any other state map to Information. The result object itself is sent as the only
			// data item.
			switch (result.State)
			{
				case EResultStatus.failure:
					eventType = EVRIVIKTraceEventType.Critical;
					break;
				case EResultStatus.error:
					eventType = EVRIVIKTraceEventType.Error;
					break;
				case EResultStatus.warning:
					eventType = EVRIVIKTraceEventType.Warning;
					break;
				case EResultStatus.success:
					eventType = EVRIVIKTraceEventType.Information;
					break;
				default:
					eventType = EVRIVIKTraceEventType.Information;
					break;
			}
			TraceEvent(eventType, eventId, message, result);

		}

		[Obsolete("Proszę używać metody TraceResult(string message, string eventId, IResult result)"),
		 ObsoleteFrom("15.0.508.0")]
		public static void TraceResult(string message, IResult result)
		{
			TraceResult(message, ID_TRACE_RESULT, result);
		}

		public static void TraceError(string message, string eventId, params object[] p)
		{
			if (ShouldLatchCallingAssembly()) LatchCallingAssembly(Assembly.GetCallingAssembly());
			TraceEvent(EVRIVIKTraceEventType.Error, eventId, EVRIVIKUtility.FormatString(message, p));
		}

		[Obsolete("Proszę używać metody TraceError(string message, string eventId, params object[] p)"),
		 ObsoleteFrom("15.0.508.0")]
		public static void TraceError(string message, params object[] p)
		{
			TraceError(message, ID_TRACE_ERROR, p);
		}
		
		public static void TraceCriticalError(string message, string eventId, params object[] p)
		{
			if (ShouldLatchCallingAssembly()) LatchCallingAssembly(Assembly.GetCallingAssembly());
			TraceEvent(EVRIVIKTraceEventType.Critical, eventId, EVRIVIKUtility.FormatString(message, p));
		}

		[Obsolete("Proszę używać metody TraceCriticalError(string message, string eventId, params object[] p)"),
		 ObsoleteFrom("15.0.508.0")]
		public static void TraceCriticalError(string message, params object[] p)
		{
			TraceCriticalError(message, ID_TRACE_CRITICAL_ERROR, p);
		}

		[Obsolete("Proszę używać metody TraceCriticalError()"),
		 ObsoleteFrom("14.2.0.0")]
		public static void TracePanic(string message, params object[] p)
		{
			if (ShouldLatchCallingAssembly()) LatchCallingAssembly(Assembly.GetCallingAssembly());
			// The fixed id used here is the same constant as the critical-error id.
			TraceEvent(EVRIVIKTraceEventType.Critical, ID_TRACE_PANIC, EVRIVIKUtility.FormatString(message, p));
		}
		
		public static void TraceWarning(string message, string eventId, params object[] p)
		{
			if (ShouldLatchCallingAssembly()) LatchCallingAssembly(Assembly.GetCallingAssembly());
			TraceEvent(EVRIVIKTraceEventType.Warning, eventId, EVRIVIKUtility.FormatString(message, p));
		}

		[Obsolete("Proszę używać metody TraceWarning(string message, string eventId, params object[] p)"),
		 ObsoleteFrom("15.0.508.0")]
		public static void TraceWarning(string message, params object[] p)
		{
			TraceWarning(message, ID_TRACE_WARNING, p);
		}
		#endregion
		#region Members

		/// <summary>
		/// A token-to-name map shared by all threads. It is filled by RegisterTraceSourceForCaller
		/// and read on trace calls for latched callers.
		/// </summary>
		private static readonly Dictionary<string, string> RegisteredCallers = new();

		/// <summary>
		/// Per-thread, so one thread's latch and recursion count never affect another's. The
		/// initializers run only on the first thread, but null and 0 are the defaults anyway.
		/// </summary>
		[ThreadStatic] private static Assembly lastCallingAssembly = null;
		[ThreadStatic] private static int recursiveCallsCounter = 0;
		#endregion
		#region Class PredefinedIds
		
		/// <summary>
		/// Holds the fixed event ids used by the obsolete overloads that take no eventId.
		/// </summary>
		[Obsolete("Użycie klasy zostało wyłączone."), ObsoleteFrom("15.0.508.0")]
		public static class PredefinedIds
		{
			public const string ID_TRACE_DEBUG = "TraceDebug_{DEB0470D-3FA4-404a-80AB-8A83FD14EFE3}";

			public const string ID_TRACE_INFO = "TraceInfo_{85C8D2E7-3A85-4cc3-A35B-02904786B9F5}";

			public const string ID_TRACE_ERROR = "TraceError_{85EFA14C-E343-40e6-922F-588963FA3923}";

			public const string ID_TRACE_CRITICAL_ERROR = "TraceCriticalError_{5EFA6ADE-DFC7-44d9-8FA7-19A35413A8AD}";

			[Obsolete("Proszę używać ID_TRACE_CRITICAL_ERROR"), ObsoleteFrom("14.2.0.0")]
			public const string ID_TRACE_PANIC = ID_TRACE_CRITICAL_ERROR;

			[Obsolete("Nie używać"), ObsoleteFrom("14.2.0.0")]
			public const string ID_TRACE_UNKNOWN = "TraceUnknown_{40DD6E82-508C-4a5a-806B-1AE79EEF8127}";

			public const string ID_TRACE_ACCESS = "TraceAccess_{2540F470-7E08-42f6-AEB3-135232B8A735}";

			public const string ID_TRACE_DATA = "TraceData_{9FA5815C-FEBC-40dc-A6EB-3AC694CC2E03}";
			public const string ID_TRACE_BACKTRACE = "BackTrace_{C905EE00-DC34-48f9-89C3-35169C4D7688}";
			public const string ID_TRACE_RESULT = "TraceResult_{3B7CB485-285B-477a-AB2E-8937EFD956FE}";

			public const string ID_TRACE_WARNING = "TraceWarning_{49AF5E0B-DABE-4241-A367-FD5D96F868F0}";
        }
        #endregion
    }
}
