/*
 * Hooks AppDomain.AssemblyResolve so that a failed load of an assembly whose public key token
 * matches FEnvironment.Commons is retried at the Commons version. Initialize attaches the handler
 * at most once, guarded by the initialized and initializying flags under a lock on initializying.
 * The handler uses recurentCall to stop Assembly.Load calls made inside it from re-entering.
 * Redirects are traced only when a session is open and tracing is initialized.
 */
using System;
using System.Reflection;

namespace Lorvomex.Common.Defs
{
    public static class FReferenceResolver
    {
        /// <summary>
        /// Becomes true once the handler has been attached.
        /// </summary>
        private static BoolLock initialized = new BoolLock(false);

        /// <summary>
        /// True only while attaching; also serves as the lock object for Initialize and
        /// Deinitialize.
        /// </summary>
        private static BoolLock initializying = new BoolLock(false);

        /// <summary>
        /// True while the handler runs. Because C# locks are re-entrant on one thread, a nested
        /// AssemblyResolve raised by the handler's own Assembly.Load enters the lock, sees true and
        /// returns null. Calls from other threads wait until the first finishes.
        /// </summary>
        private static BoolLock recurentCall = new BoolLock(false);

        public static IResult Initialize()
        {
            CResult result = new CResult("Inicjalizacja podsystemu rozwiązywania konfliktów referencji");
            #region Kod
            try
            {
                lock (initializying)
                {
                    if (initialized || initializying)
                    {
                        // Resolver jest już zainicjalizowany - nie nalezy wykonywać inicjalizacji ponownie.
                        return result;
                    }

                    initializying.State = true;
                    try
                    {
                        // initialized is set only after the += succeeds. The finally clears
                        // initializying even on an exception, which the outer catch adds to the
                        // result.
                        AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
                        initialized.State = true;
                    }
                    finally
                    {
                        initializying.State = false;
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            #endregion
            return result;
        }

        public static IResult Deinitialize()
        {
            CResult result = EVRIVIKParamsValidator.Validate("FReferenceResolver.Deinitialize");
            #region Kod
            try
            {
                lock (initializying)
                {
                    // Returns an empty successful result when the resolver was never initialized.
                    if (!initialized || initializying)
                    {
                        // Resolver nie jest zainicjalizowany - nie nalezy wykonywać dezinicjalizacji.
                        return result;
                    }

                    initializying.State = true;
                    try
                    {
                    }
                    finally
                    {
                        initializying.State = false;
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            #endregion
            return result;
        }


        internal static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            Assembly matchedAssembly = null;
            lock (recurentCall)
            {
                if (recurentCall)
                {
                    return null;
                }
                recurentCall.State = true;
                try
                {
                    AssemblyName assemblyToCheck = new AssemblyName(args.Name);
                    // Only assemblies sharing the Commons token are handled; two null tokens also
                    // count as a match. Any other request returns null, leaving the runtime's own
                    // failure in place.
                    if (ComparePublicKeyTokens(FEnvironment.Commons.PublicKeyToken, assemblyToCheck.GetPublicKeyToken()))
                    {
                        // Names ending in "resources" are skipped, so the handler returns null for
                        // them.
                        if (!assemblyToCheck.Name.EndsWith("resources"))
                        {
                            if (assemblyToCheck.Version != FEnvironment.Commons.Version)
                            {
                                // Keeps every part of the requested name but the version, which is
                                // replaced by the Commons version.
                                AssemblyName remappedAssembly = new AssemblyName(args.Name);
                                remappedAssembly.Version = FEnvironment.Commons.Version;
                                matchedAssembly = Assembly.Load(remappedAssembly);
                                if (FCommonServer.CurrentSessionOpened && Tracing.FTracingManager.Initialized)
                                {
                                    // The event type is Error when no assembly was obtained and
                                    // Information otherwise. Both names are also passed as trace
                                    // data.
                                    Tracing.FTrace.TraceEvent(
                                        matchedAssembly == null? Tracing.EVRIVIKTraceEventType.Error : Tracing.EVRIVIKTraceEventType.Information,
                                        "ReferenceResolver.AssemblyResolve",
                                        EVRIVIKUtility.FormatString("Assembly redirection: '{0}' -> '{1}'. Result: {2}",
                                        assemblyToCheck, 
                                        remappedAssembly, 
                                        (matchedAssembly == null)? "failure" : "success"),
                                        remappedAssembly, 
                                        assemblyToCheck
                                        );
                                }

                            }
                            else
                            {
                                // When the version already matches, the name is loaded as
                                // requested.
                                matchedAssembly = Assembly.Load(assemblyToCheck);
                            }
                        }
                    }
                }
                catch
                {
                    // Any exception in parsing or loading makes the handler return null.
                    matchedAssembly = null;
                }
                finally
                {
                    // Cleared in finally so later resolutions on any thread are not refused.
                    recurentCall.State = false;
                }
            }
            return matchedAssembly;
        }

        /// <summary>
        /// Two nulls are equal, one null is not. Otherwise the arrays must have the same length and
        /// equal bytes at every index.
        /// </summary>
        private static bool ComparePublicKeyTokens(byte[] k1, byte[] k2)
        {
            if (k1 == null && k2 == null)
            {
                return true;
            }
            else if (k1 == null || k2 == null)
            {
                return false;
            }
            else
            {
                if (k1.Length != k2.Length)
                {
                    return false;
                }
                else
                {
                    for (int i = 0; i < k1.Length; i++)
                    {
                        if (k1[i] != k2[i])
                        {
                            return false;
                        }
                    }
                    return true;
                }
            }
        }
    }
}
