/*
 * Limits how many scopes for one named action can be open at once across processes. The
 * constructor takes the limit from the app setting named after the action. Under a cross-process
 * lock keyed by that name, it reads the shared counter from the inter-process cache. If a slot is
 * free it increments the counter; otherwise it releases the lock, sleeps 128 ms and tries again.
 * Dispose decrements the counter under the same lock. A missing or unparsable limit, or one below
 * 1, skips both the lock and the cache. Cache errors are traced and rethrown only when the
 * ThrowCacheExceptions setting exists.
 */
using System;
using System.Configuration;
using System.Threading;
using Lorvomex.Common.Defs.Tracing;

namespace Lorvomex.Common.Defs
{
	public sealed class ActionsCountLimitScope : IDisposable
	{
		IInterProcessCache cache;

		// ReSharper disable once FieldCanBeMadeReadOnly.Local
		int count;

		// ReSharper disable once FieldCanBeMadeReadOnly.Local
		int limit;
		string actionName;
		bool limitApproachReported;


		public ActionsCountLimitScope(string actionName, IInterProcessCache cache)
		{
			this.cache = cache;
			this.actionName = actionName;

			readLimitFromConfig();
			if (limit < 1)
				return; // nie ma tutaj sensu blokada

			while (true)
			{
				using (new CrossProcessLock("ActionsCountLimitScope_" + actionName, Timeout.InfiniteTimeSpan))
				{
					readCount();
					if (!needs2Wait)
					{
						incrementCount();
						break;
					}
				}

				Thread.Sleep(128);
				if (!limitApproachReported)
				{
					limitApproachReported = true;
				}
			}
		}

		private void readLimitFromConfig()
		{
			var appKey = ConfigurationManager.AppSettings.Get(actionName);
			if (string.IsNullOrEmpty(appKey) || !int.TryParse(appKey, out limit))
			{
				limit = 0;
			}
		}


		bool needs2Wait
		{
			// With limit 3, a caller waits once the stored count is 3 or more, so at most three
			// scopes hold a slot at a time.
			get { return limit > 0 && count > limit - 1; }
		}

		public int Count
		{
			get { return count; }
		}

		public int Limit
		{
			get { return limit; }
		}

		public void Dispose()
		{
			decrementCount();
		}

		void incrementCount()
		{
			count++;
			try
			{
				cache.Set(actionName, BitConverter.GetBytes(count));
			}
			catch (Exception ex)
			{
				FTrace.TraceError(ex.Message, "incrementCount()");
				if (ConfigurationManager.AppSettings.Get("ThrowCacheExceptions") != null)
				{
					throw ex;
				}
			}
		}

		void readCount()
		{
			try
			{
				var ary = cache.Get(actionName);
				// A missing cache entry reads as zero, so the first scope for an action starts
				// from an empty counter.
				count = ary != null ? BitConverter.ToInt32(ary, 0) : 0;
			}
			catch (Exception ex)
			{
				FTrace.TraceError(ex.Message, "readCount()");
				if (ConfigurationManager.AppSettings.Get("ThrowCacheExceptions") != null)
				{
					throw ex;
				}
			}
		}

		void decrementCount()
		{
			try
			{
				if (limit < 1)
					return; // nie ma tutaj sensu blokada
				using (new CrossProcessLock("ActionsCountLimitScope_" + actionName, Timeout.InfiniteTimeSpan))
				{
					var ary = cache.Get(actionName);
					count = ary != null ? BitConverter.ToInt32(ary, 0) : 0;
					// Stopping at zero keeps an extra decrement from pushing the shared counter
					// below zero.
					if (count > 0)
						count--;
					cache.Set(actionName, BitConverter.GetBytes(count));
				}
			}
			catch (Exception ex)
			{
				FTrace.TraceError(ex.Message, "decrementCount()");
				if (ConfigurationManager.AppSettings.Get("ThrowCacheExceptions") != null)
				{
					throw ex;
				}
			}
		}
	}
}
