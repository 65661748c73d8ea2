using System;
using System.Threading;

namespace Lorvomex.Common.Application
{
	/// <summary>
	/// Read lock held until Dispose; the counterpart of <see cref="Lorvomex.Common.Defs.ExclusiveLock"/>.
	/// If the thread already holds the writer lock nothing is acquired, so it can be nested inside
	/// an ExclusiveLock on the same ReaderWriterLock.
	/// </summary>
	public class SharedLock : IDisposable
	{
		private ReaderWriterLock theLock = null;
		private bool acquired = false;
		private bool disposed = false;
		private int lockThreadId;

		/// <summary>
		/// On construction aquire the Shared Lock
		/// </summary>
		/// <param name="objectToLockOn">The ReaderWriterLock to create a Shared Lock on</param>
		public SharedLock(ReaderWriterLock objectToLockOn)
		{
			if (objectToLockOn == null)
				throw new ArgumentException();

			theLock = objectToLockOn;
			// ReaderWriterLock ownership is per thread, so Dispose must run on this thread.
			lockThreadId = Thread.CurrentThread.ManagedThreadId;

			if (!theLock.IsWriterLockHeld)
			{
				theLock.AcquireReaderLock(Timeout.Infinite);
				acquired = true;
			}
		}

		public void Dispose()
		{
			if (disposed)
				return;

			if (lockThreadId != Thread.CurrentThread.ManagedThreadId)
				throw new InvalidOperationException();

			if (acquired)
				theLock.ReleaseReaderLock();
			disposed = true;
		}
	}
}
