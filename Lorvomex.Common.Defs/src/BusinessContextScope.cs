using System;

namespace Lorvomex.Common.Defs
{
	/// <summary>
	/// Scope to be used when method called otherWhere may call a method from the extern module
	/// and the method from the extern module may use a business referance
	/// </summary>
	public class BusinessContextScope : IDisposable
	{
		/// <summary>
		/// The prefix keeps these keys apart from other session entries. The full key is the prefix
		/// plus the guid as 32 digits.
		/// </summary>
		static readonly string keyPrefix = "{C183D7A8-5B76-4BF2-AC04-74284000F0E3}";
		static readonly object lockObj = new object();

		static string stringKey(Guid cKey)
		{
			return keyPrefix + cKey.ToString("N");
		}

		string privateContextKey = string.Empty;
		bool duplicated;

		/// <summary>
		/// Initializes a context scope
		/// </summary>
		/// <param name="contextKey">Context identifier</param>
		public BusinessContextScope(Guid contextKey)
		{
			privateContextKey = stringKey(contextKey);
			lock (lockObj)
			{
				// A nested scope for a key that is already active is marked duplicated and leaves
				// the flag alone on dispose. Only the outermost scope clears it.
				duplicated = FCommonServer.CurrentSession.ContainsKey(privateContextKey) && (bool)FCommonServer.CurrentSession[privateContextKey];
				FCommonServer.CurrentSession[privateContextKey] = true;
			}
		}

        public static bool IsActive(Guid contextKey)
        {
            lock (lockObj)
            {
                if(FCommonServer.CurrentSession.ContainsKey(stringKey(contextKey)))
                {
                    return (bool)FCommonServer.CurrentSession[stringKey(contextKey)];
                }
                else
                {
                    return false;
                }
            }
        }

		~BusinessContextScope()
		{
			// Only an explicit Dispose clears the flag: the finalizer thread cannot reach the
			// session that owns this scope.
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		bool disposed;
		private void Dispose(bool disposing)
		{
			if (!disposed)
			{
				try
				{
					if (duplicated || !disposing)
					{
						return;
					}

					lock (lockObj)
					{
						// When the context is disposed, set the flag to false
						FCommonServer.CurrentSession[privateContextKey] = false;
					}
				}
				finally
				{
					// Set even on the duplicated early return, so the cleanup runs at most once.
					disposed = true;
				}
			}
		}
	}
}
