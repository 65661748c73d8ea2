/*
 * Allows only one import at a time per session. Constructing a scope stores it in the current
 * session under a fixed key and throws if another scope is already stored there, and an explicit
 * Dispose clears that slot. A static GUID list shared by all scopes records imported objects and
 * keeps its size bounded. Known exception types and message fragments can be mapped to readable
 * import errors, which are added to the scope's results.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lorvomex.Common.Defs
{

	public class ImportScope : ImportExportScope
	{
		private static readonly string sessionKey = "{F99B0871-D48A-438B-8DF9-9672453874D8}";
		private bool disposed = false;
		private static readonly List<Guid> importedObjGuids = new List<Guid>();

		/// <summary>
		/// Maps an exception type to message fragments and the text to report for each; fill it
		/// through ExceptionInterpretations before calling TryInteprete.
		/// </summary>
		private Dictionary<Type, Dictionary<string, string>> exceptionInterpretations = new Dictionary<Type, Dictionary<string, string>>();


		public ImportScope(string scopeName, double steps, CanDoWork doWrkDelegate)
			: base(scopeName, steps, doWrkDelegate)
		{
			// Locking the type object makes the check and claim of the session slot atomic with
			// respect to IsActive, AddImportedObjGuid and Dispose.
			lock (typeof(ImportScope))
			{
				if (FCommonServer.CurrentSession.ContainsKey(sessionKey) &&
					FCommonServer.CurrentSession[sessionKey] != null)
				{
					throw new EVRIVIKCriticalException("Import jest już w trakcie wykonywania");
				}
				else
				{
					FCommonServer.CurrentSession[sessionKey] = this;
				}
			}
		}

		public Dictionary<Type, Dictionary<string, string>> ExceptionInterpretations
		{
			get { return exceptionInterpretations; }
		}

		/// <summary>
		/// For a failed result, the first exception whose exact type is a key and whose message
		/// contains one of that type's fragments, ignoring case, adds a result with the mapped text
		/// and returns true; subclasses of a mapped type do not match.
		/// </summary>
		public bool TryInteprete(IResult sourceRes)
		{
			if (sourceRes == null || sourceRes.Success || exceptionInterpretations.Count == 0)
			{
				return false;
			}
			var exc = sourceRes.GetErrors(true, typeof(Exception));
			if (exc == null || exc.Length == 0)
			{
				return false;
			}
			foreach (Exception e in exc)
			{
				var t = e.GetType();
				if (exceptionInterpretations.ContainsKey(t))
				{
					foreach (var key in exceptionInterpretations[t].Keys)
					{
						if (e.Message.ToLower().Contains(key.ToLower()))
						{
							AddResultWithChangeLast(CurrentSteps, "Błąd importu: " + exceptionInterpretations[t][key], new CResult("Błąd importu", e));
							return true;
						}
					}
				}

			}
			return false;

		}

		public void AddImportedObjGuid(Guid g)
		{
			lock (typeof(ImportScope))
			{
				// When the list already holds more than 1024 GUIDs, the oldest 512 are dropped
				// first; for example 1025 becomes 513, then 514 after the add.
				if (importedObjGuids.Count > 1024)
				{
					importedObjGuids.RemoveRange(0, 512);
				}
				importedObjGuids.Add(g);
			}

		}

		/// <summary>
		/// The list is cleared when any import scope is explicitly disposed.
		/// </summary>
		public static bool HasImportedObjGuid(Guid g)
		{
			return importedObjGuids.Contains(g);

		}

		/// <summary>
		/// True only while a scope holds the session slot and has not yet been explicitly disposed.
		/// </summary>
		public static bool IsActive
		{
			get
			{
				lock (typeof(ImportScope))
				{
					if (FCommonServer.CurrentSession.ContainsKey(sessionKey))
					{
						return FCommonServer.CurrentSession[sessionKey] != null;
					}
					else
					{
						return false;
					}
				}
			}
		}

		~ImportScope()
		{
			Dispose(false);
		}

		public override void Dispose()
		{
			// Base disposal runs first, so progress delivery is told to stop before the session
			// slot is released.
			base.Dispose();
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			if (!disposed)
			{
				try
				{
					// Only an explicit Dispose releases the slot. The finalizer thread cannot reach
					// the session that owns this scope, so it leaves the session and the list untouched.
					if (disposing)
					lock (typeof(ImportScope))
					{
						FCommonServer.CurrentSession[sessionKey] = null;
						importedObjGuids.Clear();
					}

				}
				finally
				{
					disposed = true;
				}

			}
		}
	}
}
