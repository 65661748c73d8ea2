/*
 * Temporarily overrides the session's HideUnavailableOperations flag. The constructor pushes the
 * current value onto a per-session stack kept under a fixed key and then sets the new value;
 * Dispose pops the stack and restores the saved value. Nested scopes therefore unwind in reverse
 * order and must be disposed innermost first, as a using block does.
 */
using System;
using System.Collections.Generic;

using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Application
{
    public class HideUnavailableOperationsScope : IDisposable
    {
        private static readonly string KEY = "{339AD5C5-B19E-4825-AC01-FD9A75050D4E}";

        private bool disposed = false;

        public HideUnavailableOperationsScope(bool hide)
        {
            // Locking on the type object makes concurrent scopes take turns reading and pushing
            // the stack.
            lock (typeof(HideUnavailableOperationsScope))
            {
                Stack<Boolean> hideStack = null;
                // The first scope in a session creates the stack, and later scopes reuse it, so
                // nested scopes share one stack.
                if (FCommonServer.CurrentSession.ContainsKey(KEY))
                {
                    hideStack = (Stack<Boolean>)FCommonServer.CurrentSession[KEY];
                    hideStack.Push(FTemporaryOnlineLicencing.Settings.HideUnavailableOperations);
                }
                else
                {
                    hideStack = new Stack<Boolean>();
                    hideStack.Push(FTemporaryOnlineLicencing.Settings.HideUnavailableOperations);
                    FCommonServer.CurrentSession[KEY] = hideStack;
                }
                FTemporaryOnlineLicencing.Settings.HideUnavailableOperations = hide;
            }
        }

        ~HideUnavailableOperationsScope()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // To avoid calls Finalize (it's destructor) twice
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only an explicit Dispose restores the flag; a finalizer call passes false, so nothing is
        /// popped. Setting disposed in finally stops a second call from popping again, even if the
        /// first pop threw.
        /// </summary>
        private void Dispose(Boolean disposing)
        {
            if (!disposed)
            {
                try
                {
                    if (disposing)
                    lock (typeof(HideUnavailableOperationsScope))
                    {
                        Stack<Boolean> hideStack = (Stack<Boolean>)FCommonServer.CurrentSession[KEY];
                        // For example, with a saved value of false, an outer scope sets true and
                        // an inner scope sets false; disposing the inner scope restores true, and
                        // disposing the outer one restores false.
                        FTemporaryOnlineLicencing.Settings.HideUnavailableOperations = hideStack.Pop();
                    }
                }
                finally
                {
                    this.disposed = true;
                }
            }
        }
    }
}
