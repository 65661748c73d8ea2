/*
 * Wraps server-side resource-lock commands. Each public method builds a CDALRequest that names a
 * reserved command, passes the resource name and lock options as input DALParameters, and runs it
 * through DALFExec.ExecuteCmd. The output parameters are then read into the returned result.
 * Failures are reported through the returned result rather than thrown: a failed execution is
 * returned early, exceptions are caught and added, and some lock outcomes are turned into a
 * DALException. A second section keeps a list of ConnectionResetDone handlers in the current
 * server session's data, created on first access; the event adds to and removes from that list,
 * and FireConnectionResetDone walks it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    ///     Obsługa blokad zasobów.
    /// </summary>
    public static class FDALResourceLocks
    {
        #region Methods

        /// <summary>
        ///     Zakłada blokadę na zasób o podanym Id.
        /// </summary>
        /// <param name="resourceName">Nazwa zasobu, na którym ma zostać założona blokada.</param>
        /// <param name="lockType">Typ blokady.</param>
        /// <param name="owner">Właściciel blokady.</param>
        /// <param name="timeOut">Maksymalny czas blokowania żasobu, w sekundach. Czas rozumiany jest jako czas,
        /// którym odmierzany jest okres blokady. Po upływie czasu, na który została zakładana blokada, jest ona
        /// automatycznie usuwana. Czas blokowania liczony jest od odebrania komendy zakładającej blokadę, a nie od
        /// momentu faktycznego założenia blokady.</param>
        /// <returns>Wynik operacji.</returns>
        public static IResult LockResource(string resourceName, DALFLockTypeEnum lockType, DALFLockOwnerEnum owner,
                                           int timeOut)
        {
            // Every exit path returns this result, so callers such as DALFLocksMenager read
            // Success instead of catching exceptions.
            CResult lresult = CResult.New("FDALResourceLocks.LockResource");
            try
            {
                // The output parameter is kept in a variable so its Value can be read after
                // execution; it starts at 0 and the command is expected to overwrite it.
                var lockResult = new DALParameter("LockResult", DbType.Int32, 0, ParameterDirection.Output);

                // The parameters are ResourceName, LockType, LockOwner and LockTimeOut, followed
                // by the output. The enum arguments are passed as values under DbType.Int32.
                CDALRequest request = new CDALRequest("EVRIVIKReservedCommandLock", new DataSet(),
                                                      new DALParameter("ResourceName", DbType.String, resourceName,
                                                                       ParameterDirection.Input),
                                                      new DALParameter("LockType", DbType.Int32, lockType,
                                                                       ParameterDirection.Input),
                                                      new DALParameter("LockOwner", DbType.Int32, owner,
                                                                       ParameterDirection.Input),
                                                      new DALParameter("LockTimeOut", DbType.Int32, timeOut,
                                                                       ParameterDirection.Input),
                                                      lockResult);

                // Check merges the execution result into lresult and reports whether it succeeded.
                // On failure the method returns before reading lockResult.Value, which may not
                // have been set.
                if (!lresult.Check(DALFExec.ExecuteCmd(request)))
                {
                    return lresult;
                }

                // Any value of zero or below counts as a failed lock. For example, 0 or -1 adds a
                // DALException naming the resource, while 1 leaves the result without errors. If
                // Value is not a boxed int, the cast throws and the catch below records it.
                if (((int) lockResult.Value) <= 0)
                {
                    lresult.Add(new DALException("Błąd zakładania blokady zasobu '{0}'", resourceName));
                }
            }
            catch (Exception e)
            {
                // Exceptions from building or running the request are stored in the result, not
                // rethrown.
                lresult.Add(e);
            }

            return lresult;
        }

        /// <summary>
        ///     Zakłada blokadę na zasób o podanym Id.
        /// </summary>
        /// <param name="resourceName">Nazwa zasobu, na którym ma zostać założona blokada.</param>
        /// <param name="lockType">Typ blokady.</param>
        /// <returns>Wynik operacji.</returns>
        public static IResult LockResource(string resourceName, DALFLockTypeEnum lockType)
        {
            // The short overload fixes the owner to DALFLockOwnerEnum.Session and the timeout to
            // 0.
            return LockResource(resourceName, lockType, DALFLockOwnerEnum.Session, 0);
        }

        /// <summary>
        ///     Zdejmuje blokadę z zasobu o podanym Id.
        /// </summary>
        /// <param name="resourceName">Nazwa zasobu, z którego ma zostać zdjęta blokada.</param>
        /// <param name="lockType">Typ blokady.</param>
        /// <param name="owner">Właściciel blokady.</param>
        /// <returns>Wynik operacji.</returns>
        public static IResult UnLockResource(string resourceName, DALFLockTypeEnum lockType, DALFLockOwnerEnum owner)
        {
            // Same flow as LockResource, but the reserved unlock command takes no timeout
            // parameter.
            CResult lresult = CResult.New("FDALResourceLocks.UnLockResource");
            try
            {
                var lockResult = new DALParameter("LockResult", DbType.Int32, 0, ParameterDirection.Output);

                CDALRequest request = new CDALRequest("EVRIVIKReservedCommandUnLock", new DataSet(),
                                                      new DALParameter("ResourceName", DbType.String, resourceName,
                                                                       ParameterDirection.Input),
                                                      new DALParameter("LockType", DbType.Int32, lockType,
                                                                       ParameterDirection.Input),
                                                      new DALParameter("LockOwner", DbType.Int32, owner,
                                                                       ParameterDirection.Input),
                                                      lockResult);

                // On a failed execution the checked result is returned without reading the output.
                if (!lresult.Check(DALFExec.ExecuteCmd(request)))
                {
                    return lresult;
                }

                // As with locking, a result of 0 or below becomes an error. For example, 0 adds
                // "Błąd zdejmowania blokady zasobu" with the resource name.
                if (((int) lockResult.Value) <= 0)
                {
                    lresult.Add(new DALException("Błąd zdejmowania blokady zasobu '{0}'", resourceName));
                }
            }
            catch (Exception e)
            {
                lresult.Add(e);
            }

            return lresult;
        }

        /// <summary>
        ///     Zdejmuje blokadę z zasobu o podanym Id.
        /// </summary>
        /// <param name="resourceName">Nazwa zasobu, z którego ma zostać zdjęta blokada.</param>
        /// <param name="lockType">Typ blokady.</param>
        /// <returns>Wynik operacji.</returns>
        public static IResult UnLockResource(string resourceName, DALFLockTypeEnum lockType)
        {
            // Uses the same Session owner as the short LockResource overload, so a lock and unlock
            // made through the two short overloads target the same owner.
            return UnLockResource(resourceName, lockType, DALFLockOwnerEnum.Session);
        }

        /// <summary>
        ///     Pobiera aktualną ilość blokad zakładanych na zasób.
        /// </summary>
        /// <param name="resourceName">Nazwa zasobu, z którego ma zostać zdjęta blokada.</param>
        /// <param name="lockType">Typ blokady..</param>
        /// <param name="locksCount">Ilość blokad założonych na zasób.</param>
        /// <returns>Wynik operacji.</returns>
        [Obsolete("Metoda wymaga podniesienia uprawnień użytkownika SSDBAdmin")]
        [ObsoleteFrom("15.1.600.0")]
        public static IResult GetResourceLocksCount(string resourceName, DALFLockTypeEnum lockType, out int locksCount)
        {
            CResult lresult = CResult.New("FDALResourceLocks.GetResourceLocksCount");

            // The out parameter is assigned before the try block, so the method compiles and every
            // return path leaves it defined; it stays 0 when execution fails or throws.
            locksCount = 0;

            try
            {
                var sqlParams = new DALParameter("LocksCount", DbType.Int32, 0, ParameterDirection.Output);

                DataSet ds = new DataSet();

                // Only ResourceName and LockType are sent; the count comes back through the
                // LocksCount output parameter.
                CDALRequest request = new CDALRequest("EVRIVIKReservedCommandGetLocksCount", ds,
                                                      new DALParameter("ResourceName", DbType.String, resourceName,
                                                                       ParameterDirection.Input),
                                                      new DALParameter("LockType", DbType.Int32, lockType,
                                                                       ParameterDirection.Input), sqlParams);

                if (!lresult.Check(DALFExec.ExecuteCmd(request)))
                {
                    return lresult;
                }

                // Reached only after a successful execution. An output that is not a boxed int
                // makes the cast throw into the catch, leaving locksCount at 0.
                locksCount = (int) sqlParams.Value;
            }
            catch (Exception e)
            {
                lresult.Add(e);
            }

            return lresult;
        }


        /// <summary>
        /// Blokuje zasób ograniczając ilość blokad na ten zasób o zadanym limicie.
        /// </summary>
        /// <param name="resourceName">Nazwa zasobu jako Id lub Identyfikator</param>
        /// <param name="locksLimit">Limit Żądanych blokad. Wynik zależy od aktualnie założonych blokad</param>
        /// <param name="lockResult">Założona lub nie blokada.
        /// Dodatnia - Ilość aktualnie nałożonych blokad na zasób. Zablokowano zasób.
        /// 0 - Zasób jest wykorzystany do limitu określonego parametrem <paramref name="locksLimit"/> - nie udało się zablokować zasobu.
        /// Ujemna - Błąd serwera</param>
        /// <returns>Wynik operacji</returns>
        public static IResult LockResourceWithLimit(string resourceName, int locksLimit, out int lockResult)
        {
            CResult ret = CResult.New("FDALResourceLocks.LockResourceWithLimit");

            // Preset to -1 so a failed or throwing call hands the caller a negative value, which
            // falls in the documented "server error" range.
            lockResult = -1;
            try
            {
                // Both outputs start at -1; only LockResult is copied to the caller.
                var lrPar = new DALParameter("LockResult", DbType.Int32, -1, ParameterDirection.Output);
                var lnPar = new DALParameter("LockNumber", DbType.Int32, -1, ParameterDirection.Output);

                var request = new CDALRequest("EVRIVIKReservedCommandLockWithLimit", new DataSet(),
                                              new DALParameter("ResourceName", DbType.String,
                                                               resourceName, ParameterDirection.Input),
                                              new DALParameter("LocksLimit", DbType.Int32, locksLimit,
                                                               ParameterDirection.Input),
                                              lrPar, lnPar
                    );
                // Unlike LockResource, a zero or negative LockResult adds no error here. The
                // caller must inspect lockResult: for example, 0 means the limit was reached even
                // though the result reports success.
                if (!ret.Check(DALFExec.ExecuteCmd(request)))
                    return ret;
                lockResult = (int)lrPar.Value;
            }
            catch(Exception e)
            {
                ret.Add(e);
            }

            return ret;
        }

        /// <summary>
        /// Sends only the resource name with no output parameters, so the outcome depends solely on
        /// whether the command executes without errors.
        /// </summary>
        internal static IResult CheckLimitLockInUse(string resourceName)
        {
            CResult ret = CResult.New("FDALResourceLocks.CheckLimitLockInUse");

            try
            {
                var request = new CDALRequest("EVRIVIKReservedCommandCheckLimitLockInUse", new DataSet(),
                                              new DALParameter("ResourceName", DbType.String, resourceName,
                                                               ParameterDirection.Input));
                if (!ret.Check(DALFExec.ExecuteCmd(request)))
                    return ret;
            }
            catch (Exception e)
            {
                ret.Add(e);
            }

            return ret;
        }



        /// <summary>
        /// Odjąć blokadę zasobu ograniczonego limitem ilości blokad tego zasobu
        /// </summary>
        /// <param name="resourceName">Nazwa zasobu jako Id lub Identyfikator </param>
        /// <returns>Wynik operacji</returns>
        public static IResult UnLockResourceWithLimit(string resourceName)
        {
            CResult ret = CResult.New("FDALResourceLocks.UnLockResourceWithLimit");

            try
            {
                var lrPar = new DALParameter("LockResult", DbType.Int32, -1, ParameterDirection.Output);
                // LockNumber is declared InputOutput here, whereas LockResourceWithLimit declares
                // it Output; it is sent with -1 and its returned value is not read.
                var lnPar = new DALParameter("LockNumber", DbType.Int32, -1, ParameterDirection.InputOutput);

                var request = new CDALRequest("EVRIVIKReservedCommandUnLockWithLimit", new DataSet(),
                                              new DALParameter("ResourceName", DbType.String,
                                                               resourceName, ParameterDirection.Input), 
                                              lrPar,lnPar
                    );
                if (!ret.Check(DALFExec.ExecuteCmd(request)))
                    return ret;

                // Only negative values are errors in this method, so 0 counts as success. This
                // differs from UnLockResource, where 0 also fails.
                if ((int) lrPar.Value < 0)
                {
                    ret.Add(new DALException("Błąd zwalniania blokady zasobu '{0}'", resourceName));
                }
            }
            catch(Exception e)
            {
                ret.Add(e);
            }

            return ret;
        }


        #endregion

        #region Event ConnectionResetDone

        /// <summary>
        /// Per-session container; one instance is stored in each server session's data under the
        /// class name.
        /// </summary>
        class CSessionData
        {
            [ObsoleteFrom("14.2.466.0")]
            public List<ResultEventHandler<EventArgs>> ConnectionResetDoneHandlers = new List<ResultEventHandler<EventArgs>>();
        }

        /// <summary>
        /// Each access resolves through FCommonServer.CurrentSession, so handlers registered in one
        /// session are neither seen nor fired in another.
        /// </summary>
        private static CSessionData SessionData
        {
            get
            {
                // The session key is the class name, so any other session data stored under that
                // same name would collide with this entry.
                string sesDataName = typeof (FDALResourceLocks).Name;
                CSessionData sesData = FCommonServer.CurrentSession.GetData<CSessionData>(sesDataName);

                // GetData yields null when nothing is stored yet; a fresh instance is then created
                // and saved so later calls in the session reuse it.
                if (sesData == null)
                {
                    sesData = new CSessionData();
                    FCommonServer.CurrentSession[sesDataName] = sesData;
                }

                return sesData;
            }
        }

        /// <summary>
        ///     Wywoływanie tej metody może prowadzić do poważnych błędów aplikacji.
        /// </summary>
        [Obsolete("Używaj eventu FDatabase.ConnectionResetDone")]
        [ObsoleteFrom("14.2.466.0")]
        public static void FireConnectionResetDone()
        {
            // The list is created by the field initializer, so in practice it is non-null unless
            // something replaces it.
            if (SessionData.ConnectionResetDoneHandlers != null)
            {
                foreach (var handler in SessionData.ConnectionResetDoneHandlers)
                {
                    // Handlers run in list order, each with a null sender and its own new
                    // EventArgs.
                    HandlersInvoker.Invoke(handler, null, new EventArgs());
                }
            }
        }

        [ObsoleteFrom("14.2.466.0")]
        public static event ResultEventHandler<EventArgs> ConnectionResetDone
        {
            // Null handlers are ignored; a non-null handler is registered through the helper,
            // whose result is passed to CResult.Verify.
            add
            {
                if (value != null)
                    CResult.Verify(_RegisterConnectionResetDone(value));
            }
            // Removal mirrors add: null is ignored and the helper's result goes to CResult.Verify.
            remove
            {
                if (value != null)
                    CResult.Verify(_UnregisterConnectionResetDone(value));
            }
        }


        [ObsoleteFrom("14.2.466.0")]
        private static IResult _RegisterConnectionResetDone(ResultEventHandler<EventArgs> handler)
        {
            CResult result = new CResult("_RegisterConnectionResetDone");
            try
            {              
                // The lock is taken on the current session's list instance, so concurrent
                // registrations in the same session are serialized.
                lock (SessionData.ConnectionResetDoneHandlers)
                {
                    // The Contains check keeps registration idempotent. For example, subscribing
                    // the same handler twice stores it once, so it fires once and a single
                    // unsubscribe removes it.
                    if (!SessionData.ConnectionResetDoneHandlers.Contains(handler))
                    {
                        SessionData.ConnectionResetDoneHandlers.Add(handler);
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
             
            return result;            
        }


        [ObsoleteFrom("14.2.466.0")]
        private static IResult _UnregisterConnectionResetDone(ResultEventHandler<EventArgs> handler)
        {
            CResult result = new CResult("_UnregisterConnectionResetDone");
            try
            {            
                // Synchronizes on the same list object as registration, so add and remove within a
                // session do not interleave.
                lock (SessionData.ConnectionResetDoneHandlers)
                {
                    // Removing a handler that was never registered is a no-op and adds no error.
                    if (SessionData.ConnectionResetDoneHandlers.Contains(handler))
                    {
                        SessionData.ConnectionResetDoneHandlers.Remove(handler);
                    }
                }                
            }
            catch (Exception e)
            {
                result.Add(e);
            }


            return result;
        }

        #endregion
    }
}
