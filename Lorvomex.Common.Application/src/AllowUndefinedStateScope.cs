/*
 * Tracks per-session nesting of scopes. Construction increments a session-stored depth, Dispose
 * decrements it, and Active reports whether depth is above zero.
 */
using System;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Application {
	public class AllowUndefinedStateScope : IDisposable {
		private bool disposed;
		class CSessionData {
			public int Depth = 0;
		}
		private static CSessionData SessionData {
			get {
				string keyName = typeof(AllowUndefinedStateScope).Name;
				// The counter is looked up by type name and created on first use, so every session
				// counts separately.
				CSessionData data = FCommonServer.CurrentSession.GetData<CSessionData>(keyName);
				if (data == null) {
					data = new CSessionData();
					FCommonServer.CurrentSession[keyName] = data;
				}
				return data;
			}
		}
		internal static bool Active {
			get { return SessionData.Depth > 0; }
		}

		public AllowUndefinedStateScope() {
			lock (SessionData) {
				SessionData.Depth++;
			}
		}
		public void Dispose() {
			lock (SessionData) {
				// The disposed flag guards against a double decrement. With nested scopes at depth
				// 2, disposing the inner one leaves Active true.
				if (!disposed) {
					SessionData.Depth--;
				}
				disposed = true;
			}
		}
	}

} // namespace Lorvomex.Common.Application
