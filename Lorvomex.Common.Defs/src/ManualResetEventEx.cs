/*
 * Wraps a ManualResetEvent and keeps a flag of its signaled state, so callers can read it without
 * waiting. Set and Reset change the event and the flag together under a lock on the instance. The
 * flag changes only when the event call reports success. The Wait overloads block on the event
 * without taking that lock.
 */
using System;
using System.Threading;

namespace Lorvomex.Common.Defs;

internal class ManualResetEventEx :IDisposable
{
    private ManualResetEvent manualResetEvent = new ManualResetEvent(false);
    private bool isSet;
    private bool disposed;

    /// <summary>
    /// Reads the cached flag instead of probing the event with WaitOne(0).
    /// </summary>
    public bool IsSet
    {
        get
        {
            lock (this)
            {
                return isSet;
            }
        }
    }

    public bool Set()
    {
        bool ok;

        lock (this)
        {
            if (manualResetEvent.Set())
            {
                isSet = true;
                ok = true;
            }
            else
                ok = false;
        }

        return ok;
    }

    public bool Reset()
    {
        bool ok;

        lock (this)
        {
            if (manualResetEvent.Reset())
            {
                isSet = false;
                ok = true;
            }

            else
                ok = false;
        }

        return ok;
    }

    public bool Wait()
    {
        // -1 means wait without timeout.
        return manualResetEvent.WaitOne(-1);
    }

    public bool Wait(int milliseconds)
    {
        return manualResetEvent.WaitOne(milliseconds);
    }

    public bool Wait(TimeSpan ts)
    {
        return manualResetEvent.WaitOne(ts);
    }

    public static implicit operator WaitHandle(ManualResetEventEx e)
    {
        // Returns the same handle that Dispose releases.
        return e.manualResetEvent;
    }

    /// <summary>
    /// Finalizer.
    /// </summary>
    ~ManualResetEventEx()
    {
        Dispose(false);
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        // The finalizer passes false, so only an explicit Dispose frees the handle.
        if (disposing && !disposed)
        { //pruefe disposed damit nicht mehrfach Dispose aufgerufen wird
            try
            {
                if (manualResetEvent != null)
                    manualResetEvent.Dispose();
            }
            finally
            {
                disposed = true;
            }
        }
    }
}
