using System;
using System.Threading;

namespace Lorvomex.Common.Defs
{
  /// <summary>
  /// Write lock held until Dispose. It works as an upgrade if the thread already holds a reader
  /// lock, and as a no-op if it already holds the writer lock, so it can be nested.
  /// </summary>
  public class ExclusiveLock : IDisposable
  {
    private ReaderWriterLock theLock = null;
    private bool disposed = false;
    private bool promoted = false;
    private bool wasWriteLocked = false;
    private LockCookie cookie;
    private int lockThreadId;

    /// <summary>
    /// On construction aquire the Exclusive Lock
    /// </summary>
    /// <param name="objectToLockOn">
    /// The ReaderWriterLock to create an Exclusive Lock on
    /// </param>
    public ExclusiveLock( ReaderWriterLock objectToLockOn )
    {
      if ( objectToLockOn != null )
      {
        theLock = objectToLockOn;
      }
      else
      {
        throw new System.ArgumentException();
      }
      // Dispose must run on this same thread, because ReaderWriterLock ownership is per thread.
      lockThreadId = Thread.CurrentThread.ManagedThreadId;


      // If the current thread has already acquired a reader lock,
      //   upgrade that to a writer lock and remember we did that so we know
      //   what to do on destruction.
      if ( theLock.IsReaderLockHeld )
      {
        // Promote reader lock to write lock
        cookie = theLock.UpgradeToWriterLock( Timeout.Infinite );
        // The cookie lets Dispose return the thread to its earlier reader state rather than fully
        // releasing the lock.
        promoted = true;
      }
      else
      {
        // If we already have a write lock then do nothing
        if ( theLock.IsWriterLockHeld == true )
        {
          // The outer holder owns this write lock, so Dispose leaves it in place.
          wasWriteLocked = true;
        }
        // Otherwise we need to acquire the write lock
        else
        {
          theLock.AcquireWriterLock( Timeout.Infinite );
        }
      }

    }

    public void Dispose()
    {
      // Disposing from a different thread throws before the lock is touched.
      if ( lockThreadId != Thread.CurrentThread.ManagedThreadId )
      {
        throw new System.InvalidOperationException();
      }

      if ( theLock != null )
      {
        // If the current thread promoted a lock to ExclusiveLock
        //   then downgrade back to it's previous state
        if ( promoted )
        {
          // Dispose does not set the disposed flag, so calling it twice downgrades or releases a
          // second time.
          theLock.DowngradeFromWriterLock( ref cookie );
        }
        // Otherwise if we did not promote to write lock and we
        //   did not already acquire a write lock then release write lock
        else if ( wasWriteLocked == false )
        {
          theLock.ReleaseWriterLock();
        }
      }
      else if ( disposed == false )
      {
        throw new System.InvalidOperationException();
      }
    }
  }
}
