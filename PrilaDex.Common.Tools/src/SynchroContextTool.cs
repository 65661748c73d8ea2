/*
 * Holds one process-wide SynchronizationContext, which Initialize sets once and Deinitialize
 * clears, and posts event handlers and actions to it. Without a stored context, handlers run
 * through BeginInvoke and actions run inline. A single lock guards the stored context in every
 * method.
 */
using System;
using System.Threading;

namespace PrilaDex.Common.Tools
{
	public static class SynchroContextTool
	{
		private static SynchronizationContext m_synchronizationContext = null;
		private static object lockObj = new object();

		public static void Initialize<T>(SynchronizationContext syncContext)
		{
			lock (lockObj)
			{
				// jak juz bylo inicjalizowane to nie mozna
				if (syncContext == null) return;
				if (m_synchronizationContext != null) throw new Exception("Kontekst synchronizacji został już utworzony");

				// Nothing is stored when the calling thread already has a context, so later calls
				// keep taking the fallback paths.
				if (SynchronizationContext.Current == null)
				{
					SynchronizationContext.SetSynchronizationContext(syncContext);
					m_synchronizationContext = SynchronizationContext.Current;
				}
			}
		}

		public static void Deinitialize()
		{
			lock (lockObj)
			{
				m_synchronizationContext = null;
				SynchronizationContext.SetSynchronizationContext(null); 
			}
		}

		public static void BeginInvokeHandlers<T>(EventHandler<T> handler, T eventArgs, object sender = null) where T : EventArgs
		{
			if (handler == null || eventArgs == null) return;

			// Exceptions from posting or starting the handler are swallowed, so callers never see
			// them.
			try
			{
				lock (lockObj)
				{
					if (m_synchronizationContext != null)
					{
						m_synchronizationContext.Post(a_state =>
						{
							handler(m_synchronizationContext, eventArgs);
						}, null);
					}
					else
					{
						handler.BeginInvoke(sender, eventArgs, null, null);
					}
				}
			}
			catch { /* dla zapewnienia ze nie poleci wyjatek w wywolywac wiele razy */ }
		}

		public static void InvokeAction(Action act)
		{
			if (act == null) return;

			try
			{
				lock (lockObj)
				{
					if (m_synchronizationContext != null)
					{
						m_synchronizationContext.Post(a_state => { act();}, null);
					}
					else
					{
						// With no stored context, the action runs synchronously on the caller's
						// thread while the lock is still held.
						act.Invoke();
					}
				}
			}
			catch { /* dla zapewnienia ze nie poleci wyjatek w wywolywac wiele razy */ }

		}

	}
}
