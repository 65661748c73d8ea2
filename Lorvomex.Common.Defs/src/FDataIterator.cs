/*
 * Keeps, for each session, a table of named factory delegates that build IAmDataIterator
 * instances, plus flags that record whether the session's registry is initialized. Per-session
 * state lives in the current FCommonServer session and is created on first access.
 * RegisterDelegate and GetDataIterator both call Initialize first, so callers need no separate
 * setup step, and Deinitialize clears the initialized flag. Caught exceptions are added to the
 * returned result object rather than propagated.
 */
using System;

using System.Collections.Generic;
using Lorvomex.Common.Resources;

namespace Lorvomex.Common.Defs
{
    public static class FDataIterator
    {
        public delegate IAmDataIterator GetAmDataIterator(string sIterName, bool reload);

        static FDataIterator()
        {
            FCommonServer.SessionOpened += FCommonServer_SessionOpened;
        }

        private static void FCommonServer_SessionOpened(object sender, SessionArgs e)
        {
        }

        class CSessionData
        {
            public BoolLock Initialized = new BoolLock(false);
            public BoolLock Initializing = new BoolLock(false);
            public Dictionary<string, GetAmDataIterator> RegisteredDataIteratorFactory = new Dictionary<string, GetAmDataIterator>();

        }

        static CSessionData SessionData
        {
            get
            {
                // The key is the type name, "FDataIterator", so every call within one session
                // reaches the same CSessionData instance.
                string key = typeof(FDataIterator).Name;
                CSessionData d = FCommonServer.CurrentSession.GetData<CSessionData>(key);
                if (d == null)
                {
                    d = new CSessionData();
                    FCommonServer.CurrentSession[key] = d;
                }
                return d;
            }
        }


        private static IResult FApplication_FirmLoggedOn(object sender, EventArgs args)
        {
            return Initialize();
        }

        public static IResult Initialize()
        {
            CResult rc = CResult.New(Resources.FDataIterator_Initialize);
            // Locking on the session's Initialized flag object serializes Initialize and
            // Deinitialize calls within one session, because each SessionData access returns the
            // instance stored in that session.
            lock (SessionData.Initialized)
            {
                if (SessionData.Initialized)
                {
                    return rc;
                }
                // The method returns at once when the session is already initialized or another
                // initialization is in progress, and both cases report the unchanged result.
                if (SessionData.Initializing)
                {
                    return rc;
                }

                try
                {
                    SessionData.Initializing.State = true;
                    SessionData.Initialized.State = true;
                }
                catch (Exception e)
                {
                    rc.Add(e);
                }
                finally
                {
                    // Initializing is cleared in finally so that a failure cannot leave the
                    // session stuck in the in-progress state, which would make every later call
                    // return early.
                    SessionData.Initializing.State = false;
                }
            }
            return rc;
        }

        private static IResult FApplication_FirmLoggedOff(object sender, EventArgs args)
        {
            return Deinitialize();
        }

        public static IResult Deinitialize()
        {
            CResult rc = EVRIVIKParamsValidator.Validate(Resources.FDataIterator_Deinitialize);
            lock (SessionData.Initialized)
            {
                // Mirrors Initialize: nothing happens when the session was never initialized or a
                // transition is under way.
                if (!SessionData.Initialized)
                {
                    return rc;
                }
                if (SessionData.Initializing)
                {
                    return rc;
                }

                try
                {
                    SessionData.Initializing.State = true;
                    SessionData.Initialized.State = false;
                }
                catch (Exception e)
                {
                    rc.Add(e);
                }
                finally
                {
                    SessionData.Initializing.State = false;
                }
            }
            return rc;
        }

        public static IResult RegisterDelegate(string factoryName, GetAmDataIterator delg)
        {
            // Validation requires a non-empty factory name and a delegate; on failure the registry
            // is left untouched.
            CResult rc = EVRIVIKParamsValidator.Validate(Resources.FDataIterator_RegisterDelegate,
                new CParamValidator("factoryName", factoryName, !String.IsNullOrEmpty(factoryName)),
                new CParamValidator("delg", delg));
            if (!rc)
            {
                return rc;
            }
            try
            {
                rc.Check(Initialize());
                if (rc.Success)
                {
                    // Indexer assignment replaces any delegate already registered under the same
                    // name, so duplicate names do not throw.
                    SessionData.RegisteredDataIteratorFactory[factoryName] = delg;
                }
            }
            catch (Exception e)
            {
                rc.Add(e);
            }

            return rc;
        }

        public static IResult GetDataIterator(string factoryName, string sIterName, bool reload, out IAmDataIterator iter)
        {
            CResult rc = EVRIVIKParamsValidator.Validate(Resources.FDataIterator_GetDataIterator,
                new CParamValidator("factoryName", factoryName, !String.IsNullOrEmpty(factoryName)),
                new CParamValidator("sIterName", sIterName, !String.IsNullOrEmpty(sIterName)));
            // iter is set to null before validation so that the out value is defined on every
            // return path.
            iter = null;
            if (!rc)
            {
                return rc;
            }

            try
            {
                rc.Check(Initialize());
                if (rc.Success)
                {
                    // An unknown factory name is not an error. The call succeeds and iter stays
                    // null, so callers must check it.
                    if (SessionData.RegisteredDataIteratorFactory.ContainsKey(factoryName))
                    {
                        iter = SessionData.RegisteredDataIteratorFactory[factoryName].Invoke(sIterName, reload);
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions thrown by the factory delegate are caught and recorded in the result,
                // and iter stays null.
                rc.Add(e);
            }
            return rc;
        }
    }
}
