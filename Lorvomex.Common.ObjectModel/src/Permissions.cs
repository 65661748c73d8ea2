using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.Users;
using Lorvomex.Common.Users.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Lorvomex.Common.ObjectModel
{
    /// <summary>
    /// Kontroler ACL'i
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ProgId("LorvomexCOM.Permissions.20.0")]
    public class Permissions : SCOMPublicObject, IPermissions, ISCOMPublicObject
    {
        /// <summary>
        /// Session that every call on this instance switches to. It is fixed at construction and
        /// never changed afterwards.
        /// </summary>
        private string sessionId;
        private const string globalOwner = "Common";

        /// <summary>
        /// Konstruktor hostujący kontroler
        /// </summary>
        /// <param name="sessionId">identyfikator sesji</param>
        internal Permissions(string sessionId)
        {
            // The id is stored as given, and each call checks it when switching sessions. An id
            // that cannot be switched to makes every call return S_SESSION_CHANGE.
            this.sessionId = sessionId;
        }

        /// <summary>
        /// Resolves a login to a user id inside the caller's session. S_OK can still leave user
        /// null, because only a failed result is turned into S_ERROR. That is why every login-based
        /// wrapper checks for null and returns S_BAD_PARAMETERS itself.
        /// </summary>
        private HResult GetUserIdByLogin(string loginName, out IIdentifier user)
        {
            user = null;
            IResult result = null;
            string oldSessionId = "";
            try
            {
                // SwitchSession makes this object's session current and returns the one that was
                // current before. The finally block needs that returned value to switch back.
                oldSessionId = FCommonServer.SwitchSession(sessionId);
                // A null or empty previous id means the switch did not happen. The method returns
                // before any work, and the finally block then skips the switch back, because there
                // is nothing to restore.
                if ((oldSessionId == null) || (oldSessionId == string.Empty))
                {
                    return HResult.S_SESSION_CHANGE;
                }

                result = FUsers.GetUser(loginName, out user);
            }
            catch (Exception e)
            {
                result = new CResult("GetUserIdByLogin", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                // LastError is written only when the result reports an error. A success, or a
                // result holding only warnings, leaves the previous LastError in place, so callers
                // should read it only after a non-S_OK code.
                if ((result != null) && (result.Error))
                {
                    this.LastError = result;
                }

                // This restore runs on every path out of the try: normal completion, an early
                // return and an exception. The caller's own session is therefore current again
                // when control goes back to COM. Skipping it would leave the process in this
                // object's session.
                if ((oldSessionId != null) && (oldSessionId != string.Empty))
                {
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
                }
            }
            // This point is reached only after the try block finished normally, so result has been
            // assigned. The session-change and exception paths both return from inside the try or
            // the catch.
            if (!result.Success)
            {
                return HResult.S_ERROR;
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Builds the set list used by every Global method. It holds the one set found under the
        /// fixed name, or nothing when the lookup fails.
        /// </summary>
        private HResult GetGlobalSet(out IIdentifier[] setids)
        {
            // setids is null only when the session switch fails or an exception is thrown. Every
            // other path sets an array, which may be empty.
            setids = null;
            IResult result = null;
            string oldSessionId = "";
            try
            {
                oldSessionId = FCommonServer.SwitchSession(sessionId);
                if ((oldSessionId == null) || (oldSessionId == string.Empty))
                {
                    return HResult.S_SESSION_CHANGE;
                }

                List<IIdentifier> list = new List<IIdentifier>();
                IIdentifier setid;
                // The global set is found by name, and SecureElementKindGlobal uses the same
                // literal. Both must be changed together, or global grants and global securing
                // would target different sets.
                result = Lorvomex.Common.Users.FPermissions.GetSetId("Wszystkie dane", out setid);

                // A failed lookup fails this method. setids becomes an empty array and S_ERROR
                // is returned, while the failed result stays in LastError through the finally
                // block. The Global grant, deny and verify calls then return that code.
                if (result.Success)
                {
                    list.Add(setid);
                }
                // The set list is fixed at this point and holds one id or none.
                setids = list.ToArray();
                if (!result.Success)
                {
                    return HResult.S_ERROR;
                }
            }
            catch (Exception e)
            {
                result = new CResult("GetGlobalSet", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if ((result != null) && (result.Error))
                {
                    this.LastError = result;
                }

                if ((oldSessionId != null) && (oldSessionId != string.Empty))
                {
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
                }
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Turns an element-kind shortcut into its id. Unlike the other lookups, a shortcut that
        /// does not exist counts as a failure here.
        /// </summary>
        private HResult GetElementKindIdByShort(string shortcut, out IIdentifier ekid)
        {
            ekid = null;
            IResult result = null;
            string oldSessionId = "";
            try
            {
                oldSessionId = FCommonServer.SwitchSession(sessionId);
                if ((oldSessionId == null) || (oldSessionId == string.Empty))
                {
                    return HResult.S_SESSION_CHANGE;
                }

                result = FElementKind.GetElementKindIdByShortcut(shortcut, out ekid);
                // A lookup can succeed yet carry an ElementKindNotFoundWarning. Treating that
                // warning as S_ERROR stops callers from going on with a null id. That result is
                // not an Error, though, so LastError is not updated for this case.
                if ((result.Error) || (result.HasWarnings(true, new Type[] { typeof(ElementKindNotFoundWarning) })))
                {
                    return HResult.S_ERROR;
                }
            }
            catch (Exception e)
            {
                // The error text says "GetElemetKindIdByShortcut". Anyone searching logs for this
                // failure must use that exact string.
                result = new CResult("GetElemetKindIdByShortcut", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if ((result != null) && (result.Error))
                {
                    this.LastError = result;
                }

                if ((oldSessionId != null) && (oldSessionId != string.Empty))
                {
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
                }
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Nadaje określonym użytkownikom prawa do określonych funkcjonalności w kilku ACL-ach
        /// </summary>
        /// <param name="userIds">identyfikatory użytkowników</param>
        /// <param name="esetIds">identyfikatory ACL-i</param>
        /// <param name="operationIds">operacje do zalegalizowania w ramach ACL-i</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult GrantAccess(ref IIdentifier[] userIds, ref IIdentifier[] esetIds, ref IIdentifier[] operationIds)
        {
            IResult result = null;
            string oldSessionId = "";
            try
            {
                oldSessionId = FCommonServer.SwitchSession(sessionId);
                if ((oldSessionId == null) || (oldSessionId == string.Empty))
                {
                    return HResult.S_SESSION_CHANGE;
                }
                // Grants every listed user the listed operations in the listed sets, in a single
                // backend call. The partial-failure behaviour is whatever FPermissions.GrantAccess
                // does, and this wrapper only maps its result to an HResult.
                result = FPermissions.GrantAccess(userIds, esetIds, operationIds, false );
            }
            catch (Exception e)
            {
                result = new CResult("GrantAccess", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if ((result != null) && (result.Error))
                {
                    this.LastError = result;
                }

                if ((oldSessionId != null) && (oldSessionId != string.Empty))
                {
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
                }
            }
            // Any result that is not Success becomes S_ERROR, warnings included if the backend
            // counts them as non-success. The detail is in LastError only for real errors.
            if (!result.Success)
            {
                return HResult.S_ERROR;
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Wycofuje od określonych użytkowników określone prawa do określonych funkcjonalności w kilku ACL-ach
        /// </summary>
        /// <param name="userIds">identyfikatory użytkowników</param>
        /// <param name="esetIds">identyfikatory ACL-i</param>
        /// <param name="operationIds">istotne funkcjonalności</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult DenyAccess(ref IIdentifier[] userIds, ref IIdentifier[] esetIds, ref IIdentifier[] operationIds)
        {
            IResult result = null;
            string oldSessionId = "";
            try
            {
                oldSessionId = FCommonServer.SwitchSession(sessionId);
                if ((oldSessionId == null) || (oldSessionId == string.Empty))
                {
                    return HResult.S_SESSION_CHANGE;
                }
                // Revokes in a single backend call, just as GrantAccess grants. Only the outcome
                // is translated here.
                result = FPermissions.DenyAccess(userIds, esetIds, operationIds);
            }
            catch (Exception e)
            {
                result = new CResult("DenyAccess", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if ((result != null) && (result.Error))
                {
                    this.LastError = result;
                }

                if ((oldSessionId != null) && (oldSessionId != string.Empty))
                {
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
                }
            }
            if (!result.Success)
            {
                return HResult.S_ERROR;
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Sprawdza czy określony użytkownik ma prawo wykorzystywać określoną funkcjonalność lub zbiór 
        /// funkcjonalności
        /// </summary>
        /// <param name="userId">identyfikator użytkownika</param>
        /// <param name="esetIds">identyfikatory struktur kontrolujących dostęp</param>
        /// <param name="operationIds">lista funkcjonalności</param>
        /// <param name="granted">czy uprawnienie udzielone pełniejsze</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult VerifyAccess(IIdentifier userId, ref IIdentifier[] esetIds, ref IIdentifier[] operationIds, out bool granted)
        {
            // granted starts false and stays false on every non-S_OK path. A denial and a failure
            // therefore both read false, and the returned code tells them apart.
            granted = false;
            IResult result = null;
            string oldSessionId = "";
            try
            {
                oldSessionId = FCommonServer.SwitchSession(sessionId);
                if ((oldSessionId == null) || (oldSessionId == string.Empty))
                {
                    return HResult.S_SESSION_CHANGE;
                }

                // granted is written only by the backend call. If it throws, the false set above
                // is what the caller sees.
                result = FPermissions.VerifyAccess(userId, esetIds, operationIds, out granted);
            }
            catch (Exception e)
            {
                result = new CResult("VerifyAccess", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if ((result != null) && (result.Error))
                {
                    this.LastError = result;
                }

                if ((oldSessionId != null) && (oldSessionId != string.Empty))
                {
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
                }
            }
            if (!result.Success)
            {
                return HResult.S_ERROR;
            }
            return HResult.S_OK;
        }


        /// <summary>
        /// Sprawdza czy określony użytkownik ma prawo wykonywać określone działanie na określonym 
        /// elemencie drzewa
        /// </summary>
        /// <param name="userId">identyfikator użytkownika</param>
        /// <param name="esetId">identyfikator elementu dostępu</param>
        /// <param name="operationId">identyfikator operacji</param>
        /// <param name="granted">czy uprawnienie udzielone pełniejsze</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult VerifyAccessSingle(IIdentifier userId, IIdentifier esetId, IIdentifier operationId, out bool granted)
        {
            // Wraps the single values into one-element arrays so the batch check decides the case.
            // A single check and a batch check of one item therefore always agree.
            IIdentifier[] esetIds = new IIdentifier[] { esetId };
            IIdentifier[] operationIds = new IIdentifier[] { operationId };
            return VerifyAccess(userId, ref esetIds, ref operationIds, out granted);
        }

        /// <summary>
        /// Sprawdza czy określony użytkownik ma prawo wykonywać określone działanie na określonym 
        /// elemencie drzewa dla podanej nazwy użytkownika
        /// </summary>
        /// <param name="login">nazwa użytkownika</param>
        /// <param name="esetId">identyfikator elementu dostępu</param>
        /// <param name="operationId">identyfikator operacji</param>
        /// <param name="granted">czy uprawnienie udzielone pełniejsze</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult VerifyAccessSingle2(string login, IIdentifier esetId, IIdentifier operationId, out bool granted)
        {
            // granted is set before the lookup, so it stays false on both early returns.
            granted = false;
            IIdentifier userId;
            // The login is resolved in its own session switch, separate from the one used by the
            // check that follows.
            HResult hr = GetUserIdByLogin(login, out userId);
            if (hr != HResult.S_OK)
            {
                return hr;
            }
            // Covers a lookup that succeeds but finds no user. It is reported as bad parameters,
            // not as an error from the backend.
            if (userId == null)
            {
                return HResult.S_BAD_PARAMETERS;
            }
            return VerifyAccessSingle(userId, esetId, operationId, out granted);
        }

        /// <summary>
        /// Sprawdza czy określony użytkownik ma prawo wykonywać określone działanie na określonym 
        /// elemencie drzewa dla podanego skrótu operacji
        /// </summary>
        /// <param name="userId">identyfikator użytkownika</param>
        /// <param name="esetId">identyfikator elementu dostępu</param>
        /// <param name="shortcut">skrót operacji</param>
        /// <param name="granted">czy uprawnienie udzielone pełniejsze</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult VerifyAccessSingleByShortcut(IIdentifier userId, IIdentifier esetId, string shortcut, out bool granted)
        {
            granted = false;
            IIdentifier operationId;
            // The shortcut is resolved first and in its own session switch. An unknown shortcut is
            // reported before any permission check is made.
            HResult hr = GetOperationIdByShortcut(shortcut, out operationId);
            if (hr != HResult.S_OK)
            {
                return hr;
            }
            // A shortcut that matches no operation gives S_OK with a null id from the lookup, and
            // that case is mapped here to S_BAD_PARAMETERS.
            if (operationId == null)
            {
                return HResult.S_BAD_PARAMETERS;
            }
            return VerifyAccessSingle(userId, esetId, operationId, out granted);
        }

        /// <summary>
        /// Sprawdza czy określony użytkownik ma prawo wykonywać określone działanie na określonym 
        /// elemencie drzewa dla podanej nazwy użytkownika i podanego skrótu operacji
        /// </summary>
        /// <param name="login">nazwa użytkownika</param>
        /// <param name="esetId">identyfikator elementu dostępu</param>
        /// <param name="shortcut">skrót operacji</param>
        /// <param name="granted">czy uprawnienie udzielone pełniejsze</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult VerifyAccessSingleByShortcut2(string login, IIdentifier esetId, string shortcut, out bool granted)
        {
            granted = false;
            IIdentifier operationId;
            // The operation is resolved before the login. When both are wrong, the shortcut
            // problem is the one reported.
            HResult hr = GetOperationIdByShortcut(shortcut, out operationId);
            if (hr != HResult.S_OK)
            {
                return hr;
            }
            if (operationId == null)
            {
                return HResult.S_BAD_PARAMETERS;
            }
            return VerifyAccessSingle2(login, esetId, operationId, out granted);
        }

        /// <summary>
        /// Nadaje określonemu użytkownikowi prawo do określonej funkcjonalności w określonym ACL-u
        /// </summary>
        /// <param name="userId">identyfikator użytkownika</param>
        /// <param name="esetId">identyfikator ACL-a</param>
        /// <param name="operationId">funkcjonalność</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult GrantAccessSingle(IIdentifier userId, IIdentifier esetId, IIdentifier operationId)
        {
            // One-element arrays make this a batch grant of a single user, set and operation.
            IIdentifier[] userIds = new IIdentifier[] { userId };
            IIdentifier[] esetIds = new IIdentifier[] { esetId };
            IIdentifier[] operationIds = new IIdentifier[] { operationId };
            return GrantAccess(ref userIds, ref esetIds, ref operationIds);
        }

        /// <summary>
        /// Nadaje określonemu użytkownikowi prawo do określonej funkcjonalności w określonym ACL-u 
        /// dla podanej nazwy użytkownika
        /// </summary>
        /// <param name="login">nazwa użytkownika</param>
        /// <param name="esetId">identyfikator ACL-a</param>
        /// <param name="operationId">funkcjonalność</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult GrantAccessSingle2(string login, IIdentifier esetId, IIdentifier operationId)
        {
            IIdentifier userId;
            // An unknown login is caught before any grant is attempted.
            HResult hr = GetUserIdByLogin(login, out userId);
            if (hr != HResult.S_OK)
            {
                return hr;
            }
            if (userId == null)
            {
                return HResult.S_BAD_PARAMETERS;
            }
            return GrantAccessSingle(userId, esetId, operationId);
        }

        /// <summary>
        /// Nadaje określonemu użytkownikowi prawo do określonej funkcjonalności w określonym ACL-u 
        /// dla podanego skrótu operacji
        /// </summary>
        /// <param name="userId">identyfikator użytkownika</param>
        /// <param name="esetId">identyfikator ACL-a</param>
        /// <param name="shortcut">skrót operacji</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult GrantAccessSingleByShortcut(IIdentifier userId, IIdentifier esetId, string shortcut)
        {
            IIdentifier operationId;
            // An unknown shortcut is caught before any grant is attempted.
            HResult hr = GetOperationIdByShortcut(shortcut, out operationId);
            if (hr != HResult.S_OK)
            {
                return hr;
            }
            if (operationId == null)
            {
                return HResult.S_BAD_PARAMETERS;
            }
            return GrantAccessSingle(userId, esetId, operationId);
        }

        /// <summary>
        /// Nadaje określonemu użytkownikowi prawo do określonej funkcjonalności w określonym ACL-u 
        /// dla podanej nazwy użytkownika i skrótu operacji
        /// </summary>
        /// <param name="login">nazwa użytkownika</param>
        /// <param name="esetId">identyfikator ACL-a</param>
        /// <param name="shortcut">skrót operacji</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult GrantAccessSingleByShortcut2(string login, IIdentifier esetId, string shortcut)
        {
            IIdentifier operationId;
            // The operation shortcut is checked first, and the login is checked later inside
            // GrantAccessSingle2.
            HResult hr = GetOperationIdByShortcut(shortcut, out operationId);
            if (hr != HResult.S_OK)
            {
                return hr;
            }
            if (operationId == null)
            {
                return HResult.S_BAD_PARAMETERS;
            }
            return GrantAccessSingle2(login, esetId, operationId);
        }

        /// <summary>
        /// Wycofuje od określonego użytkownika prawo do określonej funkcjonalności w określonym ACL-u
        /// </summary>
        /// <param name="userId">identyfikator użytkownika</param>
        /// <param name="esetId">identyfikator ACL-a</param>
        /// <param name="operationId">istotna funkcjonalność</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult DenyAccessSingle(IIdentifier userId, IIdentifier esetId, IIdentifier operationId)
        {
            // One-element arrays make this a batch revoke of a single user, set and operation.
            IIdentifier[] userIds = new IIdentifier[] { userId };
            IIdentifier[] esetIds = new IIdentifier[] { esetId };
            IIdentifier[] operationIds = new IIdentifier[] { operationId };
            return DenyAccess(ref userIds, ref esetIds, ref operationIds);
        }

        /// <summary>
        /// Wycofuje od określonego użytkownika prawo do określonej funkcjonalności w określonym ACL-u
        /// dla podanej nazwy użytkownika
        /// </summary>
        /// <param name="login">nazwa użytkownika</param>
        /// <param name="esetId">identyfikator ACL-a</param>
        /// <param name="operationId">istotna funkcjonalność</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult DenyAccessSingle2(string login, IIdentifier esetId, IIdentifier operationId)
        {
            IIdentifier userId;
            // An unknown login is caught before any revoke is attempted.
            HResult hr = GetUserIdByLogin(login, out userId);
            if (hr != HResult.S_OK)
            {
                return hr;
            }
            if (userId == null)
            {
                return HResult.S_BAD_PARAMETERS;
            }
            return DenyAccessSingle(userId, esetId, operationId);
        }

        /// <summary>
        /// Wycofuje od określonego użytkownika prawo do określonej funkcjonalności w określonym ACL-u 
        /// dla podanego skrótu operacji
        /// </summary>
        /// <param name="userId">identyfikator użytkownika</param>
        /// <param name="esetId">identyfikator ACL-a</param>
        /// <param name="shortcut">skrót istotnej funkcjonalności</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult DenyAccessSingleByShortcut(IIdentifier userId, IIdentifier esetId, string shortcut)
        {
            IIdentifier operationId;
            // An unknown shortcut is caught before any revoke is attempted.
            HResult hr = GetOperationIdByShortcut(shortcut, out operationId);
            if (hr != HResult.S_OK)
            {
                return hr;
            }
            if (operationId == null)
            {
                return HResult.S_BAD_PARAMETERS;
            }
            return DenyAccessSingle(userId, esetId, operationId);
        }

        /// <summary>
        /// Wycofuje od określonego użytkownika prawo do określonej funkcjonalności w określonym ACL-u
        /// dla podanej nazwy użytkownika i skrótu operacji
        /// </summary>
        /// <param name="login">nazwa użytkownika</param>
        /// <param name="esetId">identyfikator ACL-a</param>
        /// <param name="shortcut">skrót istotnej funkcjonalności</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult DenyAccessSingleByShortcut2(string login, IIdentifier esetId, string shortcut)
        {
            IIdentifier operationId;
            // The operation shortcut is checked first, and the login is checked later inside
            // DenyAccessSingle2.
            HResult hr = GetOperationIdByShortcut(shortcut, out operationId);
            if (hr != HResult.S_OK)
            {
                return hr;
            }
            if (operationId == null)
            {
                return HResult.S_BAD_PARAMETERS;
            }
            return DenyAccessSingle2(login, esetId, operationId);
        }

        /// <summary>
        /// Nadaje określonym użytkownikom prawa do określonych funkcjonalności w globalnych ACL-ach
        /// </summary>
        /// <param name="userIds">identyfikatory użytkowników</param>
        /// <param name="operationIds">funkcjonalności</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult GrantGlobalAccess(ref IIdentifier[] userIds, ref IIdentifier[] operationIds)
        {
            IIdentifier[] setids;
            // The global set is looked up in a separate session switch before the grant. If the
            // lookup fails, no grant is made and the lookup error is returned.
            HResult hr = GetGlobalSet(out setids);
            if (hr != HResult.S_OK)
            {
                return hr;
            }
            return GrantAccess(ref userIds, ref setids, ref operationIds);

        }

        /// <summary>
        /// Wycofuje od określonego użytkownika prawa do określonych funkcjonalności w globalnych ACL-ach
        /// </summary>
        /// <param name="userIds">identyfikator użytkownika</param>
        /// <param name="operationIds">funkcjonalności</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult DenyGlobalAccess(ref IIdentifier[] userIds, ref IIdentifier[] operationIds)
        {
            IIdentifier[] setids;
            // The same rule applies as in GrantGlobalAccess: a failed global set lookup gives an error,
            // and nothing is revoked.
            HResult hr = GetGlobalSet(out setids);
            if (hr != HResult.S_OK)
            {
                return hr;
            }
            return DenyAccess(ref userIds, ref setids, ref operationIds);
        }

        /// <summary>
        /// Sprawdza czy określony użytkownik ma prawo wykorzystywać określoną functkionalność lub 
        /// zbiór funkcjonalności w ramach globalnych ACL-i
        /// </summary>
        /// <param name="userId">identyfikator użytkownika</param>
        /// <param name="operationIds">lista funkcjonalności</param>
        /// <param name="granted">czy uprawnienie udzielone pełniejsze</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult VerifyGlobalAccess(IIdentifier userId, ref IIdentifier[] operationIds, out bool granted)
        {
            // granted stays false if the global-set lookup fails its session switch or throws.
            granted = false;
            IIdentifier[] setids;
            // When the global set lookup fails, no check is made and the lookup error is
            // returned.
            HResult hr = GetGlobalSet(out setids);
            if (hr != HResult.S_OK)
            {
                return hr;
            }
            return VerifyAccess(userId, ref setids, ref operationIds, out granted);
        }

        /// <summary>
        /// Sprawdza czy określony użytkownik ma prawo wykorzystywać określoną funkcjonalność 
        /// w ramach globalnych ACL-i
        /// </summary>
        /// <param name="userId">identyfikator użytkownika</param>
        /// <param name="operationId">identyfikatory istotnej funkcjonalności</param>
        /// <param name="granted">czy uprawnienie udzielone pełniejsze</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult VerifyGlobalAccessSingle(IIdentifier userId, IIdentifier operationId, out bool granted)
        {
            // A single operation goes through the batch global check, so both paths share the same
            // set lookup.
            IIdentifier[] operationIds = new IIdentifier[] { operationId };
            return VerifyGlobalAccess(userId, ref operationIds, out granted);
        }

        /// <summary>
        /// Sprawdza czy określony użytkownik ma prawo wykorzystywać określoną funkcjonalność 
        /// w ramach globalnych ACL-i dla podanej nazwy użytkownika
        /// </summary>
        /// <param name="login">nazwa użytkownika</param>
        /// <param name="operationId">identyfikatory istotnej funkcjonalności</param>
        /// <param name="granted">czy uprawnienie udzielone pełniejsze</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult VerifyGlobalAccessSingle2(string login, IIdentifier operationId, out bool granted)
        {
            granted = false;
            IIdentifier userId;
            // The login is resolved before the global set is looked up.
            HResult hr = GetUserIdByLogin(login, out userId);
            if (hr != HResult.S_OK)
            {
                return hr;
            }
            if (userId == null)
            {
                return HResult.S_BAD_PARAMETERS;
            }
            return VerifyGlobalAccessSingle(userId, operationId, out granted);
        }

        /// <summary>
        /// Sprawdza czy określony użytkownik ma prawo wykorzystywać określoną funkcjonalność 
        /// w ramach globalnych ACL-i dla podanego skrótu operacji
        /// </summary>
        /// <param name="userId">identyfikator użytkownika</param>
        /// <param name="shortcut">skrót operacji</param>
        /// <param name="granted">czy uprawnienie udzielone pełniejsze</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult VerifyGlobalAccessSingleByShortcut(IIdentifier userId, string shortcut, out bool granted)
        {
            granted = false;
            IIdentifier operationId;
            // The shortcut is resolved before the global set is looked up.
            HResult hr = GetOperationIdByShortcut(shortcut, out operationId);
            if (hr != HResult.S_OK)
            {
                return hr;
            }
            if (operationId == null)
            {
                return HResult.S_BAD_PARAMETERS;
            }
            return VerifyGlobalAccessSingle(userId, operationId, out granted);
        }

        /// <summary>
        /// Sprawdza czy określony użytkownik ma prawo wykorzystywać określoną funkcjonalność 
        /// w ramach globalnych ACL-i dla podanej nazwy użytkownika i podanego skrótu operacji
        /// </summary>
        /// <param name="login">nazwa użytkownika</param>
        /// <param name="shortcut">skrót operacji</param>
        /// <param name="granted">czy uprawnienie udzielone pełniejsze</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult VerifyGlobalAccessSingleByShortcut2(string login, string shortcut, out bool granted)
        {
            granted = false;
            IIdentifier operationId;
            // Lookup order is operation shortcut, then login, then global set. The first failure
            // is the one reported.
            HResult hr = GetOperationIdByShortcut(shortcut, out operationId);
            if (hr != HResult.S_OK)
            {
                return hr;
            }
            if (operationId == null)
            {
                return HResult.S_BAD_PARAMETERS;
            }
            return VerifyGlobalAccessSingle2(login, operationId, out granted);
        }

        /// <summary>
        /// Nadaje określonemu użytkownikowi prawo do określonej funkcjonalności w globalnym ACL-u
        /// </summary>
        /// <param name="userId">identyfikator użytkownika</param>
        /// <param name="operationId">identyfikator funkcjonalności</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult GrantGlobalAccessSingle(IIdentifier userId, IIdentifier operationId)
        {
            // One-element arrays reuse the batch global grant.
            IIdentifier[] userIds = new IIdentifier[] { userId };
            IIdentifier[] operationIds = new IIdentifier[] { operationId };
            return GrantGlobalAccess(ref userIds, ref operationIds);
        }

        /// <summary>
        /// Nadaje określonemu użytkownikowi prawo do określonej funkcjonalności w globalnym ACL-u
        /// dla podanej nazwy użytkownika
        /// </summary>
        /// <param name="login">nazwa użytkownika</param>
        /// <param name="operationId">identyfikator funkcjonalności</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult GrantGlobalAccessSingle2(string login, IIdentifier operationId)
        {
            IIdentifier userId;
            // An unknown login stops the call before the global set is looked up.
            HResult hr = GetUserIdByLogin(login, out userId);
            if (hr != HResult.S_OK)
            {
                return hr;
            }
            if (userId == null)
            {
                return HResult.S_BAD_PARAMETERS;
            }
            return GrantGlobalAccessSingle(userId, operationId);
        }

        /// <summary>
        /// Nadaje określonemu użytkownikowi prawo do określonej funkcjonalności w globalnym ACL-u
        /// dla podanego skrótu operacji
        /// </summary>
        /// <param name="userId">identyfikator użytkownika</param>
        /// <param name="shortcut">skrót funkcjonalności</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult GrantGlobalAccessSingleByShortcut(IIdentifier userId, string shortcut)
        {
            IIdentifier operationId;
            // An unknown shortcut stops the call before the global set is looked up.
            HResult hr = GetOperationIdByShortcut(shortcut, out operationId);
            if (hr != HResult.S_OK)
            {
                return hr;
            }
            if (operationId == null)
            {
                return HResult.S_BAD_PARAMETERS;
            }
            return GrantGlobalAccessSingle(userId, operationId);
        }

        /// <summary>
        /// Nadaje określonemu użytkownikowi prawo do określonej funkcjonalności w globalnym ACL-u
        /// dla podanej nazwy użytkownika i skrótu operacji
        /// </summary>
        /// <param name="login">nazwa użytkownika</param>
        /// <param name="shortcut">skrót funkcjonalności</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult GrantGlobalAccessSingleByShortcut2(string login, string shortcut)
        {
            IIdentifier operationId;
            // The operation shortcut is checked before the login.
            HResult hr = GetOperationIdByShortcut(shortcut, out operationId);
            if (hr != HResult.S_OK)
            {
                return hr;
            }
            if (operationId == null)
            {
                return HResult.S_BAD_PARAMETERS;
            }
            return GrantGlobalAccessSingle2(login, operationId);
        }

        /// <summary>
        /// Wycofuje od określonego użytkownika prawo do określonej funkcjonalności w globalnym ACL-u
        /// </summary>
        /// <param name="userId">identyfikator użytkownika</param>
        /// <param name="operationId">istotna funkcjonalność</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult DenyGlobalAccessSingle(IIdentifier userId, IIdentifier operationId)
        {
            // One-element arrays reuse the batch global revoke.
            IIdentifier[] userIds = new IIdentifier[] { userId };
            IIdentifier[] operationIds = new IIdentifier[] { operationId };
            return DenyGlobalAccess(ref userIds, ref operationIds);
        }

        /// <summary>
        /// Wycofuje od określonego użytkownika prawo do określonej funkcjonalności w globalnym ACL-u
        /// dla podanej nazwy użytkownika
        /// </summary>
        /// <param name="login">nazwa użytkownika</param>
        /// <param name="operationId">istotna funkcjonalność</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult DenyGlobalAccessSingle2(string login, IIdentifier operationId)
        {
            IIdentifier userId;
            // An unknown login stops the call before the global set is looked up.
            HResult hr = GetUserIdByLogin(login, out userId);
            if (hr != HResult.S_OK)
            {
                return hr;
            }
            if (userId == null)
            {
                return HResult.S_BAD_PARAMETERS;
            }
            return DenyGlobalAccessSingle(userId, operationId);
        }

        /// <summary>
        /// Wycofuje od określonego użytkownika prawo do określonej funkcjonalności w globalnym ACL-u
        /// dla podanego skrótu operacji
        /// </summary>
        /// <param name="userId">identyfikator użytkownika</param>
        /// <param name="shortcut">skrót istotnej funkcjonalności</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult DenyGlobalAccessSingleByShortcut(IIdentifier userId, string shortcut)
        {
            IIdentifier operationId;
            // An unknown shortcut stops the call before the global set is looked up.
            HResult hr = GetOperationIdByShortcut(shortcut, out operationId);
            if (hr != HResult.S_OK)
            {
                return hr;
            }
            if (operationId == null)
            {
                return HResult.S_BAD_PARAMETERS;
            }
            return DenyGlobalAccessSingle(userId, operationId);
        }

        /// <summary>
        /// Wycofuje od określonego użytkownika prawo do określonej funkcjonalności w globalnym ACL-u
        /// dla podanej nazwy użytkownika i skrótu operacji
        /// </summary>
        /// <param name="login">nazwa użytkownika</param>
        /// <param name="shortcut">skrót istotnej funkcjonalności</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult DenyGlobalAccessSingleByShortcut2(string login, string shortcut)
        {
            IIdentifier operationId;
            // The operation shortcut is checked before the login.
            HResult hr = GetOperationIdByShortcut(shortcut, out operationId);
            if (hr != HResult.S_OK)
            {
                return hr;
            }
            if (operationId == null)
            {
                return HResult.S_BAD_PARAMETERS;
            }
            return DenyGlobalAccessSingle2(login, operationId);
        }

        /// <summary>
        /// Dodaje strukturze kontrolującej dostęp (preferowane do ElementKind)
        /// </summary>
        /// <param name="elementKindId">typ elementu drewa</param>
        /// <param name="setName">nazwa istniejącego zbioru operacji</param>
        /// <param name="treeName">nazwa drzewa</param>
        /// <param name="setDefId">identyfikator zbioru operacji</param>
        /// <param name="treeId">identyfikator drzewa</param>
        /// <param name="operations">tablica istotnych operacji</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult SecureElementKind(IIdentifier elementKindId, string setName, string treeName,
            out IIdentifier setDefId, out IIdentifier treeId, ref COperation[] operations)
        {
            // Both ids stay null unless the backend sets them. A failed session switch or an
            // exception leaves them null.
            setDefId = null;
            treeId = null;
            IResult result = null;
            string oldSessionId = "";
            try
            {
                oldSessionId = FCommonServer.SwitchSession(sessionId);
                if ((oldSessionId == null) || (oldSessionId == string.Empty))
                {
                    return HResult.S_SESSION_CHANGE;
                }
                // The operations array is passed to the backend as given, and only the two ids are
                // written back to the caller.
                result = FPermissions.SecureElementKind(elementKindId, setName, treeName, out setDefId, out treeId,
                    operations);
            }
            catch (Exception e)
            {
                result = new CResult("SecureElementKind", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if ((result != null) && (result.Error))
                {
                    this.LastError = result;
                }

                if ((oldSessionId != null) && (oldSessionId != string.Empty))
                {
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
                }
            }
            if (!result.Success)
            {
                return HResult.S_ERROR;
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Dodaje istniejącej strukturze kontrolującej dostęp (preferowane do ElementKind) istotne funkcjonalności
        /// </summary>
        /// <param name="elementKindid">typ elementu drewa</param>
        /// <param name="operations">tablica istotnych operacji</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult SecureElementKindGlobal(CIdentifier elementKindid, ref COperation[] operations)
        {
            IIdentifier treeId, setDefId;
            // Uses the same set name as GetGlobalSet, so securing and global grants refer to the
            // same set. The empty tree name is passed to the backend unchanged.
            return SecureElementKind(elementKindid, "Wszystkie dane", "",
                out setDefId, out treeId, ref operations);
        }

        /// <summary>
        /// Informuje czy dla podanego elementu drzewa utworzono już ACL-a
        /// </summary>
        /// <param name="elementKindId">typ elementu drzewa</param>
        /// <param name="secured">czy zabezpieczony (posiada ACL'a)</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult IsElementKindAlreadySecured(IIdentifier elementKindId, out bool secured)
        {
            // Nothing is resolved yet, so secured stays false on every failure path, including a
            // failed session switch.
            secured = false;
            IResult result = null;
            try
            {
                // Unlike the other methods, this one switches sessions through SessionScope. The
                // previous session is restored when the scope is disposed, and leaving the using
                // block by the early S_ERROR return disposes it too.
                using (SessionScope scope = new SessionScope(sessionId))
                {
                    result = FPermissions.IsElementKindAlreadySecured(elementKindId, out secured);
                    // The early return happens inside the using block. The scope is disposed
                    // before the finally below records LastError.
                    if (!result.Success)
                    {
                        return HResult.S_ERROR;
                    }
                }
            }
            catch (SessionScopeSwitchException e)
            {
                // The built result goes through the same LastError check in finally, so it is
                // stored only if it reports an error.
                result = new CResult("IsElementKindAlreadySecured", e);
                return HResult.S_SESSION_CHANGE;
            }
            catch (Exception e)
            {
                result = new CResult("IsElementKindAlreadySecured", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if ((result != null) && (result.Error))
                {
                    this.LastError = result;
                }
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Tworzy nową rolę jako obiekt
        /// </summary>
        /// <param name="role">nowo utworzona rola</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult NewRole(out IRole role)
        {
            // role stays null on a failed session switch or an exception.
            role = null;
            IResult result = null;
            string oldSessionId = "";
            try
            {
                oldSessionId = FCommonServer.SwitchSession(sessionId);
                if ((oldSessionId == null) || (oldSessionId == string.Empty))
                {
                    return HResult.S_SESSION_CHANGE;
                }
                // The role is created through the backend inside this session. What it holds is
                // whatever FRoles.NewRole returns.
                result = FRoles.NewRole(out role);
            }
            catch (Exception e)
            {
                result = new CResult("NewRole", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if ((result != null) && (result.Error))
                {
                    this.LastError = result;
                }

                if ((oldSessionId != null) && (oldSessionId != string.Empty))
                {
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
                }
            }
            if (!result.Success)
            {
                return HResult.S_ERROR;
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Tworzy nową operację jako obiekt
        /// </summary>
        /// <param name="oper">utworzona operacja</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult NewOperation(out IOperation oper)
        {
            // oper stays null on a failed session switch or an exception.
            oper = null;
            IResult result = null;
            string oldSessionId = "";
            try
            {
                oldSessionId = FCommonServer.SwitchSession(sessionId);
                if ((oldSessionId == null) || (oldSessionId == string.Empty))
                {
                    return HResult.S_SESSION_CHANGE;
                }
                result = FEKOperations.NewOperation(out oper);
            }
            catch (Exception e)
            {
                result = new CResult("NewOperation", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if ((result != null) && (result.Error))
                {
                    this.LastError = result;
                }

                if ((oldSessionId != null) && (oldSessionId != string.Empty))
                {
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
                }
            }
            if (!result.Success)
            {
                return HResult.S_ERROR;
            }
            return HResult.S_OK;
        }



        /// <summary>
        /// Pobiera kolekcję zdefiniowanych ról
        /// </summary>
        /// <param name="roles">znalezione role</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult GetRolesByCollection(out IEnumerable roles)
        {
            roles = null;
            IResult result = null;
            string oldSessionId = "";
            try
            {
                oldSessionId = FCommonServer.SwitchSession(sessionId);
                if ((oldSessionId == null) || (oldSessionId == string.Empty))
                {
                    return HResult.S_SESSION_CHANGE;
                }
                // The roles come back as a DREnumerable that has to be consumed and disposed while
                // this session is current.
                DREnumerable<CRole> outRoles;
                result = FRoles.GetRoles(out outRoles);
                if (result.Success)
                {
                    // The roles are copied into a list inside the using block. The returned array
                    // then does not depend on the enumerable, which is disposed before the session
                    // is switched back.
                    List<CRole> list = new List<CRole>();
                    using (outRoles)
                    {
                        foreach (CRole r in outRoles)
                        {
                            list.Add(r);
                        }
                    }
                    // COM callers get a plain array. On failure roles stays null, unlike the
                    // operation getters, which start from an empty array.
                    roles = list.ToArray();
                }
            }
            catch (Exception e)
            {
                result = new CResult("GetRolesByCollection", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if ((result != null) && (result.Error))
                {
                    this.LastError = result;
                }

                if ((oldSessionId != null) && (oldSessionId != string.Empty))
                {
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
                }
            }
            if (!result.Success)
            {
                return HResult.S_ERROR;
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Pobiera kolekcję istniejących dla podanego typu elementu drzewa operacji
        /// </summary>
        /// <param name="ekid">identyfikator typu elementu drzewa</param>
        /// <param name="operations">znalezione operacje</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult GetAllOperationsForElementKindById(IIdentifier ekid, out IEnumerable operations)
        {
            // Starts from an empty array, so a failed call still hands COM an empty collection
            // instead of null.
            operations = new IOperation[0];
            IResult result = null;
            string oldSessionId = "";
            try
            {
                oldSessionId = FCommonServer.SwitchSession(sessionId);
                if ((oldSessionId == null) || (oldSessionId == string.Empty))
                {
                    return HResult.S_SESSION_CHANGE;
                }
                List<IOperation> outOperations = new List<IOperation>();
                // The list created just above is replaced by the out argument. The array is built
                // only from what the lookup returns, and only when it succeeds.
                result = FEKOperations.GetAllOperationsForElementKind(ekid, out outOperations);
                if (result.Success)
                {
                    operations = outOperations.ToArray();
                }
            }
            catch (Exception e)
            {
                result = new CResult("GetAllOperationsForElementKind",e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if ((result != null) && (result.Error))
                {
                    this.LastError = result;
                }

                if ((oldSessionId != null) && (oldSessionId != string.Empty))
                {
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
                }
            }
            if (!result.Success)
            {
                return HResult.S_ERROR;
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Pobiera kolekcję istniejących dla podanego typu elementu drzewa operacji
        /// </summary>
        /// <param name="ekshortcut">skrót typu elementu drzewa</param>
        /// <param name="operations">znalezione operacje</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult GetAllOperationsForElementKindByShort(string ekshortcut, out IEnumerable operations)
        {
            // The empty default stays in place when the shortcut cannot be resolved.
            operations = new IOperation[0];
            IIdentifier elementkindId;
            HResult hr = GetElementKindIdByShort(ekshortcut, out elementkindId);
            if (hr != HResult.S_OK)
            {
                return hr;
            }
            return GetAllOperationsForElementKindById(elementkindId, out operations);
        }

        /// <summary>
        /// Pobiera id-ki istotnych operacji dla podanego typu elementu drzewa
        /// </summary>
        /// <param name="ekid">identyfikator typu elementu drzewa</param>
        /// <param name="operationIds">lista znalezionych identyfikatorów operacji</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult GetAllOperationIdsForElementKindById(IIdentifier ekid, out IEnumerable operationIds)
        {
            // On failure operationIds stays this empty array. It is replaced only after a
            // successful lookup.
            operationIds = new IOperation[0];
            IResult result = null;
            string oldSessionId = "";
            try
            {
                oldSessionId = FCommonServer.SwitchSession(sessionId);
                if ((oldSessionId == null) || (oldSessionId == string.Empty))
                {
                    return HResult.S_SESSION_CHANGE;
                }
                List<IIdentifier> outOperationIds = new List<IIdentifier>();
                result = FEKOperations.GetAllOperationsForElementKind(ekid, out outOperationIds);
                if (result.Success)
                {
                    operationIds = outOperationIds.ToArray();
                }
            }
            catch (Exception e)
            {
                result = new CResult("GetAllOperationIdsForElementKind", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if ((result != null) && (result.Error))
                {
                    this.LastError = result;
                }

                if ((oldSessionId != null) && (oldSessionId != string.Empty))
                {
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
                }
            }
            if (!result.Success)
            {
                return HResult.S_ERROR;
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Pobiera id-ki istotnych operacji dla podanego typu elementu drzewa
        /// </summary>
        /// <param name="ekshortcut">skrót typu elementu drzewa</param>
        /// <param name="operationIds">lista znalezionych identyfikatorów operacji</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult GetAllOperationIdsForElementKindByShort(string ekshortcut, out IEnumerable operationIds)
        {
            // The empty default stays in place on every early return below.
            operationIds = new IIdentifier[0];
            IIdentifier elementkindId;
            HResult hr = GetElementKindIdByShort(ekshortcut, out elementkindId);
            if (hr != HResult.S_OK)
            {
                return hr;
            }
            // Guards against a null id on an S_OK path, as the login and shortcut wrappers do.
            if (elementkindId == null)
            {
                return HResult.S_BAD_PARAMETERS;
            }
            return GetAllOperationIdsForElementKindById(elementkindId, out operationIds);
        }

        /// <summary>
        /// Pobiera operację o podanym identyfikatorze
        /// </summary>
        /// <param name="opid">identyfikator operacji</param>
        /// <param name="operation">znaleziona operacja</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult GetOperationById(IIdentifier opid, out IOperation operation)
        {
            // operation stays null unless the backend sets it.
            operation = null;
            IResult result = null;
            string oldSessionId = "";
            try
            {
                oldSessionId = FCommonServer.SwitchSession(sessionId);
                if ((oldSessionId == null) || (oldSessionId == string.Empty))
                {
                    return HResult.S_SESSION_CHANGE;
                }
                // The operation is looked up by id through the backend, in this object's session.
                result = FEKOperations.GetOperation(opid, out operation);
            }
            catch (Exception e)
            {
                result = new CResult("GetOperationById", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if ((result != null) && (result.Error))
                {
                    this.LastError = result;
                }

                if ((oldSessionId != null) && (oldSessionId != string.Empty))
                {
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
                }
            }
            if (!result.Success)
            {
                return HResult.S_ERROR;
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Pobiera operację o podanym skrócie
        /// </summary>
        /// <param name="shortcut">skrót operacji</param>
        /// <param name="operation">znaleziona operacja</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult GetOperationByShortcut(string shortcut, out IOperation operation)
        {
            // operation stays null unless the backend sets it.
            operation = null;
            IResult result = null;
            string oldSessionId = "";
            try
            {
                oldSessionId = FCommonServer.SwitchSession(sessionId);
                if ((oldSessionId == null) || (oldSessionId == string.Empty))
                {
                    return HResult.S_SESSION_CHANGE;
                }
                // Same backend lookup as GetOperationIdByShortcut. This one returns the whole
                // operation, and it may be null on success.
                result = FEKOperations.GetOperation(shortcut, out operation);
            }
            catch (Exception e)
            {
                result = new CResult("GetOperationByShortcut", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if ((result != null) && (result.Error))
                {
                    this.LastError = result;
                }

                if ((oldSessionId != null) && (oldSessionId != string.Empty))
                {
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
                }
            }
            if (!result.Success)
            {
                return HResult.S_ERROR;
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Pobiera identyfikator operacji o podanym skrócie
        /// </summary>
        /// <param name="shortcut">skrót operacji</param>
        /// <param name="operid">identyfikator znalezionej operacji</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult GetOperationIdByShortcut(string shortcut, out IIdentifier operid)
        {
            operid = null;
            IResult result = null;
            string oldSessionId = "";
            try
            {
                oldSessionId = FCommonServer.SwitchSession(sessionId);
                if ((oldSessionId == null) || (oldSessionId == string.Empty))
                {
                    return HResult.S_SESSION_CHANGE;
                }
                IOperation operation;
                result = FEKOperations.GetOperation(shortcut, out operation);
                // A successful lookup may still yield no operation. operid then stays null while
                // the method returns S_OK, which is why every shortcut-based wrapper checks operid
                // for null.
                if ((result.Success) && (operation != null))
                {
                    operid = operation.Id;
                }
            }
            catch (Exception e)
            {
                result = new CResult("GetOperationIdByShortcut", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if ((result != null) && (result.Error))
                {
                    this.LastError = result;
                }

                if ((oldSessionId != null) && (oldSessionId != string.Empty))
                {
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
                }
            }
            if (!result.Success)
            {
                return HResult.S_ERROR;
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Pobiera kolekcję wszystkich operacji logicznych istniejących w bazie danych
        /// </summary>
        /// <param name="operations">kolekcja istniejących operacji</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult GetAllOperationsCollection(out IEnumerable operations)
        {
            // An empty array is the default, so COM gets an empty collection when the call fails.
            operations = new IOperation[0];
            IResult result = null;
            string oldSessionId = "";
            try
            {
                oldSessionId = FCommonServer.SwitchSession(sessionId);
                if ((oldSessionId == null) || (oldSessionId == string.Empty))
                {
                    return HResult.S_SESSION_CHANGE;
                }
                // The same consume-then-dispose rule applies here as in GetRolesByCollection. The
                // operations are copied out before the enumerable is disposed and the session is
                // restored.
                DREnumerable<COperation> outOperations;
                result = FEKOperations.GetAllOperations(out outOperations);
                if (result.Success)
                {
                    List<COperation> list = new List<COperation>();
                    using (outOperations)
                    {
                        foreach (COperation oper in outOperations)
                        {
                            list.Add(oper);
                        }
                    }
                    operations = list.ToArray();
                }
            }
            catch (Exception e)
            {
                // The error text says "GetOperationsCollection", not the method name. Log searches
                // must use this text.
                result = new CResult("GetOperationsCollection", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if ((result != null) && (result.Error))
                {
                    this.LastError = result;
                }

                if ((oldSessionId != null) && (oldSessionId != string.Empty))
                {
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
                }
            }
            if (!result.Success)
            {
                return HResult.S_ERROR;
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Dodaje nową operację
        /// </summary>
        /// <param name="shortcut">skrót operacji</param>
        /// <param name="name">nazwa operacji</param>
        /// <param name="ekid">identyfikator typu elementu drzewa</param>
        /// <param name="operation">utworzona operacja</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult AddOperation(string shortcut, string name, IIdentifier ekid, out IOperation operation)
        {
            // operation stays null on a failed session switch or an exception.
            operation = null;
            IResult result = null;
            string oldSessionId = "";
            try
            {
                oldSessionId = FCommonServer.SwitchSession(sessionId);
                if ((oldSessionId == null) || (oldSessionId == string.Empty))
                {
                    return HResult.S_SESSION_CHANGE;
                }
                // The new operation is tied to the given element kind. Rules such as duplicate
                // shortcuts are enforced by the backend, and this wrapper only reports the
                // outcome.
                result = FEKOperations.AddOperation(shortcut, name, ekid, out operation);
            }
            catch (Exception e)
            {
                result = new CResult("AddOperation", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if ((result != null) && (result.Error))
                {
                    this.LastError = result;
                }

                if ((oldSessionId != null) && (oldSessionId != string.Empty))
                {
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
                }
            }
            if (!result.Success)
            {
                return HResult.S_ERROR;
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Dodaje nową istotną funkcjonalność
        /// </summary>
        /// <param name="shortcut">skrót operacji</param>
        /// <param name="name">nazwa operacji</param>
        /// <param name="ekid">identyfikator typu elementu drzewa</param>
        /// <param name="operationId">utworzona operacja</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult AddOperation2(string shortcut, string name, IIdentifier ekid, out IIdentifier operationId)
        {
            // operationId is null unless AddOperation returned S_OK.
            operationId = null;
            IOperation oper;
            HResult hr = AddOperation(shortcut, name, ekid, out oper);
            if (hr == HResult.S_OK)
            {
                // oper.Id is read only when AddOperation returned S_OK. On any other code no
                // operation is assumed to exist, and the code is passed through unchanged.
                operationId = oper.Id;
            }
            return hr;
        }

        /// <summary>
        /// Usuwa operację po jej identyfikatorze
        /// </summary>
        /// <param name="operId">identyfikator operacji</param>
        /// <param name="ekId">identyfikator typu elementu drzewa obsługiwanego przez operację</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult DeleteOperationById(IIdentifier operId, IIdentifier ekId)
        {
            IResult result = null;
            string oldSessionId = "";
            try
            {
                oldSessionId = FCommonServer.SwitchSession(sessionId);
                if ((oldSessionId == null) || (oldSessionId == string.Empty))
                {
                    return HResult.S_SESSION_CHANGE;
                }
                // The backend deletes a list of ids, and this wrapper always passes a one-element
                // list.
                result = FEKOperations.DeleteOperation(new List<IIdentifier>() { operId }, ekId);
            }
            catch (Exception e)
            {
                // The error text says "DeleteOperation", not the method name.
                result = new CResult("DeleteOperation", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if ((result != null) && (result.Error))
                {
                    this.LastError = result;
                }

                if ((oldSessionId != null) && (oldSessionId != string.Empty))
                {
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
                }
            }
            if (!result.Success)
            {
                return HResult.S_ERROR;
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Usuwa istotną funkcjonalność po jej identyfikatorze
        /// </summary>
        /// <param name="operationId">identyfikator operacji</param>
        /// <param name="ekshortcut">skrót typu elementu drzewa obsługiwanego przez operację</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult DeleteOperationById2(IIdentifier operationId, string ekshortcut)
        {
            IIdentifier elementkindId;
            // An unknown element-kind shortcut stops the delete before anything is removed.
            HResult hr = GetElementKindIdByShort(ekshortcut, out elementkindId);
            if (hr != HResult.S_OK)
            {
                return hr;
            }
            if (elementkindId == null)
            {
                return HResult.S_BAD_PARAMETERS;
            }
            // The element kind is resolved first. An unknown shortcut stops the delete before any
            // operation lookup is made.
            return DeleteOperationById(operationId, elementkindId);
        }

        /// <summary>
        /// Usuwa operację po jej skrócie
        /// </summary>
        /// <param name="opershortcut">skrót operacji</param>
        /// <param name="ekId">identyfikator typu elementu drzewa obsługiwanego przez operację</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult DeleteOperationByShortcut(string opershortcut, IIdentifier ekId)
        {
            IIdentifier operId;
            // An unknown operation shortcut stops the delete before anything is removed.
            HResult hr = GetOperationIdByShortcut(opershortcut, out operId);
            if (hr != HResult.S_OK)
            {
                return hr;
            }
            if (operId == null)
            {
                return HResult.S_BAD_PARAMETERS;
            }
            return DeleteOperationById(operId, ekId);
        }

        /// <summary>
        /// Usuwa istotną funkcjonalność po jej skrócie
        /// </summary>
        /// <param name="opershortcut">skrót operacji</param>
        /// <param name="ekshortcut">skrót typu elementu drzewa obsługiwanego przez operację</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult DeleteOperationByShortcut2(string opershortcut, string ekshortcut)
        {
            // Resolution runs in a fixed order: element kind first, then the operation shortcut
            // inside DeleteOperationByShortcut. A bad element-kind shortcut is reported without
            // the operation ever being looked up.
            IIdentifier elementkindId;
            HResult hr = GetElementKindIdByShort(ekshortcut, out elementkindId);
            if (hr != HResult.S_OK)
            {
                return hr;
            }
            if (elementkindId == null)
            {
                return HResult.S_BAD_PARAMETERS;
            }
            return DeleteOperationByShortcut(opershortcut, elementkindId);
        }

        /// <summary>
        /// Sprawdza czy funkcjonalność o podanym identyfikatorze jest zdefiniowana
        /// </summary>
        /// <param name="operid">wyszukiwany identyfikator operacji</param>
        /// <param name="elementkindId">typ elementu drzewa</param>
        /// <param name="defined">czy zdefiniowana</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult IsOperationDefinedById(IIdentifier operid, IIdentifier elementkindId, out bool defined)
        {
            // defined stays false on every failure path, so false alone does not mean the
            // operation is absent. Check the returned code as well.
            defined = false;
            IResult result = null;
            string oldSessionId = "";
            try
            {
                oldSessionId = FCommonServer.SwitchSession(sessionId);
                if ((oldSessionId == null) || (oldSessionId == string.Empty))
                {
                    return HResult.S_SESSION_CHANGE;
                }
                result = FEKOperations.IsOperationDefined(operid, elementkindId, out defined);
            }
            catch (Exception e)
            {
                result = new CResult("IsOperationDefinedById", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if ((result != null) && (result.Error))
                {
                    this.LastError = result;
                }

                if ((oldSessionId != null) && (oldSessionId != string.Empty))
                {
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
                }
            }
            if (!result.Success)
            {
                return HResult.S_ERROR;
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Sprawdza czy funkcjonalność o podanym skrócie jest zdefiniowana
        /// </summary>
        /// <param name="shortcut">skrót funkcjonalności</param>
        /// <param name="elementkindId">typ elementu drzewa</param>
        /// <param name="defined">czy zdefiniowana</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult IsOperationDefinedByShortcut(string shortcut, IIdentifier elementkindId, out bool defined)
        {
            // defined stays false on every failure path. Read it only together with S_OK.
            defined = false;
            IResult result = null;
            string oldSessionId = "";
            try
            {
                oldSessionId = FCommonServer.SwitchSession(sessionId);
                if ((oldSessionId == null) || (oldSessionId == string.Empty))
                {
                    return HResult.S_SESSION_CHANGE;
                }
                result = FEKOperations.IsOperationDefined(shortcut, elementkindId, out defined);
            }
            catch (Exception e)
            {
                // The error text says "IsOperationDefinedByid", so failures from this
                // shortcut-based method are logged under that text.
                result = new CResult("IsOperationDefinedByid", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if ((result != null) && (result.Error))
                {
                    this.LastError = result;
                }

                if ((oldSessionId != null) && (oldSessionId != string.Empty))
                {
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
                }
            }
            if (!result.Success)
            {
                return HResult.S_ERROR;
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Pobiera identyfikator zbioru operacji po jego nazwie
        /// </summary>
        /// <param name="name">nazwa zbioru</param>
        /// <param name="id">identyfikator</param>
        /// <returns>kod błędu, jeśli wystąpił</returns>
        public HResult GetSetIdByName(string name, out IIdentifier id)
        {
            // id stays null unless the backend sets it. A failed name lookup returns S_ERROR,
            // as GetGlobalSet does.
            id = null;
            IResult result = null;
            string oldSessionId = "";
            try
            {
                oldSessionId = FCommonServer.SwitchSession(sessionId);
                if ((oldSessionId == null) || (oldSessionId == string.Empty))
                {
                    return HResult.S_SESSION_CHANGE;
                }
                // The same backend lookup that GetGlobalSet uses, and here too a failure is passed
                // on to the caller.
                result = FPermissions.GetSetId(name, out id);
            }
            catch (Exception e)
            {
                result = new CResult("GetSetIdByName", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if ((result != null) && (result.Error))
                {
                    this.LastError = result;
                }

                if ((oldSessionId != null) && (oldSessionId != string.Empty))
                {
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
                }
            }
            if (!result.Success)
            {
                return HResult.S_ERROR;
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Pozwala uruchomić kontrolkę do obsługi przywilejów OGO - zbiorów operacji i ról.
        /// </summary>
        /// <returns>kod błędu jeśli wystąpił</returns>
        public HResult ShowRolesControl()
        {
            IResult result = null;
            string oldSessionId = "";
            try
            {
                oldSessionId = FCommonServer.SwitchSession(sessionId);
                if ((oldSessionId == null) || (oldSessionId == string.Empty))
                {
                    return HResult.S_SESSION_CHANGE;
                }
                // The roles control runs while this object's session is current. The caller's
                // session is restored only after RunControl returns, so everything the control
                // does happens in this session.
                result = Common.UI.OGS.FOGS.RunControl(new DaltedorRolesControl(), "Zestawy praw");
            }
            catch (Exception e)
            {
                result = new CResult("ShowRolesControl", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if ((result != null) && (result.Error))
                {
                    this.LastError = result;
                }

                if ((oldSessionId != null) && (oldSessionId != string.Empty))
                {
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
                }
            }
            if (!result.Success)
            {
                return HResult.S_ERROR;
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Pozwala uruchomic kontrolkę dla obsługi polityki haseł
        /// </summary>
        /// <returns>kod błędu jeśli wystąpił</returns>
        public HResult ShowPasswordPolicyControl()
        {
            IResult result = null;
            string oldSessionId = "";
            try
            {
                oldSessionId = FCommonServer.SwitchSession(sessionId);
                if ((oldSessionId == null) || (oldSessionId == string.Empty))
                {
                    return HResult.S_SESSION_CHANGE;
                }
                // Like ShowRolesControl, the password-policy control runs inside this object's
                // session until it returns.
                result = Common.UI.OGS.FOGS.RunControl(new DaltedorPwdPolicyOptionsControl(), "Polityka haseł");
            }
            catch (Exception e)
            {
                result = new CResult("ShowPasswordPolicyControl", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if ((result != null) && (result.Error))
                {
                    this.LastError = result;
                }

                if ((oldSessionId != null) && (oldSessionId != string.Empty))
                {
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
                }
            }
            if (!result.Success)
            {
                return HResult.S_ERROR;
            }
            return HResult.S_OK;
        }
    }
}
