using System;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Threading;

using Lorvomex.Common.Defs.Tracing;

namespace Lorvomex.Common.Defs
{

    /// <summary>
    /// Between-processes exclusive lock based on the Mutex construct. Uses a SHA1 hash converion of the lock key string as a name for the mutex.
    /// </summary>
    /// <example>
    /// using ( CrossProcessLock cpl = new CrossProcessLock( "my lock key", TimeSpan.FromSeconds( 3 ) ) )
    /// if (cpl.Acquired)
    /// {
    ///   // this code will run only one-at-a-time accross the machine
    /// }
    /// else
    /// {
    ///   // this code will run possibly many times at once
    /// }
    /// </example>
    public sealed class CrossProcessLock : IDisposable
  {
    const string TRACE_ID = "CrossProcessLock";

    Mutex mutex = null;

    /// <summary>
    /// Whether the lock have been acquired
    /// </summary>
    public bool Acquired { get; private set; }

   /// <summary>
    /// Acquires a cross-process lock or waits for it to become available
    /// </summary>
    /// <param name="key">a string uniquely identifying the lock</param>
    /// <param name="timeout">a timespan for the mutex to wait until acquired</param>
    public CrossProcessLock( string key, TimeSpan timeout )
    {
      // Keys that differ only in letter case map to the same mutex.
      string mutexName = BuildMutexName( key );

      try
      {
        mutex = CreateOrOpen( mutexName );

        try
        {
          Acquired = mutex.WaitOne( timeout );
        }
        catch ( AbandonedMutexException )
        {
          // An abandoned mutex is still owned by this thread once the wait ends, so it counts as
          // acquired.
          Acquired = true;
        }


        // A timeout does not throw; callers must check Acquired.
        if ( !Acquired )
          FTrace.TraceEvent( EVRIVIKTraceEventType.Warning, TRACE_ID, EVRIVIKUtility.FormatString( "Nie uzyskano blokady '{0}' ({1}) w czasie {2}", key, mutexName, timeout ) );
      }
      catch ( Exception ex )
      {
        // Any other failure is logged and swallowed, which leaves Acquired false.
        FTrace.TraceEvent( EVRIVIKTraceEventType.Warning, TRACE_ID, EVRIVIKUtility.FormatString( "Błąd blokady '{0}' ({1}): {2}", key, mutexName, ex.Message ), ex );
      }
    }

    /// <summary>
    /// Creates of opens an existing named mutex. See: http://stackoverflow.com/questions/229565/what-is-a-good-pattern-for-using-a-global-mutex-in-c/229567#229567
    /// </summary>
    private static Mutex CreateOrOpen( string name )
    {
      MutexSecurity mSec = new MutexSecurity();
      // Every account is granted Synchronize and Modify, so processes running under other users
      // can open and wait on the same global mutex.
      mSec.AddAccessRule( new MutexAccessRule( new SecurityIdentifier( WellKnownSidType.WorldSid, null ),
                                                MutexRights.Synchronize | MutexRights.Modify,
                                                AccessControlType.Allow ) );

      try
      {
        bool createdNew;
        return new Mutex( false, name, out createdNew, mSec );
      }
      catch ( UnauthorizedAccessException )
      {
        // Creating can fail when the mutex already exists with an ACL this process cannot apply;
        // opening it with only the rights it needs still works.
        return Mutex.OpenExisting( name, MutexRights.Synchronize | MutexRights.Modify );
      }
    }

    /// <summary>
    /// Build a mutex name based on a SHA1 hash of the string key
    /// </summary>
    public static string BuildMutexName( string key )
    {
      using ( SHA1 sha = SHA1.Create() )
      {
        // SHA-1 gives 20 bytes, which become 40 hex characters after the 20-character prefix, so
        // the name is 60 characters in all.
        var keyBytes = sha.ComputeHash( Encoding.UTF8.GetBytes( ( key ?? string.Empty ).ToUpperInvariant() ) );

        StringBuilder sb = new StringBuilder( "Global\\Lorvomex.Lock.", 64 );

        foreach ( byte b in keyBytes )
          sb.Append( b.ToString( "x2" ) );

        return sb.ToString();
      }
    }

    /// <summary>
    /// Frees the mutex lock
    /// </summary>
    public void Dispose()
    {
      // wieloprocesowy mutex zwolnimy tylko gdy posiadamy blokade
      // jednoczesnie na koniec zwalamy  uchwyt do mutex'a
      // Microsoft poleca zawsze zwalniac mutex w tym samym watku, 
      // ktory go zacheral
      if ( mutex != null )
      {
        try
        {
          // Only the owner may release; ReleaseMutex must run on the thread that acquired it,
          // otherwise ApplicationException is thrown and ignored.
          if ( this.Acquired )
            mutex.ReleaseMutex();
        }
        catch ( ApplicationException )
        {
        }
        finally
        {
          // REMARK: ThreadAbort probably won't occur here
          Acquired = false;

          // The handle is always closed and the field cleared, so a second Dispose does nothing.
          mutex.Dispose();
          mutex = null;
        }
      }
    }
  }
}
