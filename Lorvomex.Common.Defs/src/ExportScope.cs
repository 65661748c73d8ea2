/*
 * Marks an export as running in the current session so that only one ExportScope can be active per
 * session at a time. The constructor stores the new scope under a fixed session key and throws if
 * a non-null scope is already there. Dispose sets the key back to null, after which IsActive
 * reports false and a new scope may be created.
 */
using System;

namespace Lorvomex.Common.Defs
{
	public class ExportScope : ImportExportScope
	{
		private static readonly string sessionKey = "{84954DDC-203F-42C7-9AF7-B71CE8C1D605}";

		private int declareCount;

		private bool disposed;

		public int DeclaredCount
		{
			get
			{
				return declareCount;
			}
		}

		public static bool IsActive
		{
			get
			{
				// Locking on the type object serializes checks and updates of the key across all
				// scopes.
				lock (typeof(ExportScope))
				{
					if (FCommonServer.CurrentSession.ContainsKey(sessionKey))
					{
						return FCommonServer.CurrentSession[sessionKey] != null;
					}
					return false;
				}
			}
		}

		public ExportScope(string scopeName, int declareCount, double steps, CanDoWork doWorKDelegate)
			: base(scopeName, steps, doWorKDelegate)
		{
			this.declareCount = declareCount;
			lock (typeof(ExportScope))
			{
				if (FCommonServer.CurrentSession.ContainsKey(sessionKey) && FCommonServer.CurrentSession[sessionKey] != null)
				{
					throw new EVRIVIKCriticalException("Eksport jest już w trakcie wykonywania");
				}
				FCommonServer.CurrentSession[sessionKey] = this;
			}
		}

		~ExportScope()
		{
			Dispose(disposing: false);
		}

		public override void Dispose()
		{
			base.Dispose();
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			if (disposed)
			{
				return;
			}
			try
			{
				lock (typeof(ExportScope))
				{
					// Only an explicit Dispose clears the key. The finalizer thread cannot reach
					// the session that owns this scope, so it leaves the session untouched.
					if (disposing)
					{
						FCommonServer.CurrentSession[sessionKey] = null;
					}
				}
			}
			finally
			{
				// Set in finally so a second Dispose, or the finalizer running afterwards, returns
				// at once.
				disposed = true;
			}
		}
	}
}
