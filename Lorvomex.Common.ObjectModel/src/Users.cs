/*
 * Exposes user administration and login queries to COM clients. IUsers declares the calls, and
 * Users implements them for one session fixed at construction. Each Users method switches to that
 * session before calling the user or login services; all but GetAllUsersCollection switch back in
 * finally, and that method uses a SessionScope instead. Service results come back as IResult
 * objects. One flagged Error is stored in the inherited LastError, and the outcome is mapped to
 * S_OK, S_ERROR, S_SESSION_CHANGE or S_ERROR_INTERNAL. Out parameters are preset before any work
 * starts.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Runtime.InteropServices;

using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;
using System.Windows.Forms;

namespace Lorvomex.Common.ObjectModel
{
    /// <summary>
    /// The fixed GUID and the dual interface type let both vtable and IDispatch clients bind to one
    /// stable interface identity. Every member reports status as an HResult and hands data back
    /// only through out parameters.
    /// </summary>
    [Guid("CFCA2690-7DD7-458E-B675-DDA70E8CC2D1")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface IUsers : ISCOMPublicObject
    {
        /// <summary>
        /// Shortcut for AddUser with the widest activity range, from EVRIVIKDateTime.MinValue to
        /// EVRIVIKDateTime.MaxValue.
        /// </summary>
        HResult AddUserFullActivityRange(
            string loginName,
            string description,
            bool disabled,
            bool integratedUser,
            string password);

        /// <summary>
        /// activeFrom and activeTo are passed unchanged into the new CUser;
        /// AddUserFullActivityRange supplies the EVRIVIKDateTime limits for them.
        /// </summary>
        HResult AddUser(
            string loginName,
            string description,
            bool disabled,
            bool integratedUser,
            DateTime activeFrom,
            DateTime activeTo,
            string password);

        HResult RemoveUserByLogin(string loginName);

        HResult RemoveUserById(IIdentifier uid);

        HResult ModifyUserById(
            IIdentifier userId,
            string description,
            bool disabled,
            bool integratedUser, 
            DateTime activeFrom,
            DateTime activeTo);

        HResult HasPasswordByLogin(string loginName, out bool has);

        HResult HasPasswordById(IIdentifier uid, out bool has);

        HResult GetLoginNames(out string[] loginNames);

        HResult GetUserAsIdByLogin(string loginName, out IIdentifier uid);

        HResult NewUser(out CUser user);

        HResult GetUserById(IIdentifier uid, out CUser user);

        /// <summary>
        /// Kept for existing callers; the implementation runs the same login-to-id-to-user lookup
        /// as GetUserInstanceByLogin.
        /// </summary>
        [Obsolete("Zaniechana i bezpieczniejsza wersja  GetUserInstanceByLogin")]
        HResult GetUserByLogin(string loginName, out CUser user);

        HResult GetUserInstanceByLogin(string loginName, out CUser user);

        /// <summary>
        /// The implementation asks whether any user is logged in, not whether a particular one is.
        /// </summary>
        HResult IsUserLoggedIn(out bool isOrNot);

        HResult GetLoggedUserId(out IIdentifier userId);

        HResult GetAuthUserDetails(out string firmGroup,
                                    out string userName,
                                    out bool integrated);

        #region Password

        HResult ChangePasswordById(
            IIdentifier uid,
            string oldPassword,
            string newPassword);

        HResult ChangePasswordByLogin(
            string loginName,
            string oldPassword,
            string newPassword);

        HResult SetPasswordById(
            IIdentifier uid,
            string newPassword);

        #endregion Password

        #region UI

        HResult ShowUsersControl();

        #endregion UI

        /// <summary>
        /// Returns the service's own IUser list, whereas the other getters wrap each user in a
        /// CUser.
        /// </summary>
        HResult GetAllUsersCollection(out IEnumerable users);

        /// <summary>
        /// The implementation resolves the login to an id and sets the new password without taking
        /// the old one.
        /// </summary>
        [Obsolete("Zaniechana i bezpieczniejsza wersja  GetUserInstanceByLogin")]
        HResult SetPasswordByLogin(string loginName, string newPassword);
    }

    /// <summary>
    /// ClassInterfaceType.None means COM sees only IUsers and no generated class interface; the
    /// ProgId lets clients create the object by name.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("LorvomexCOM.Users.20.0")]
    [ComVisible(true)]
    public class Users : SCOMPublicObject, IUsers
    {
        /// <summary>
        /// Session this instance works in. Each method switches to it before touching the user or
        /// login services, so the object stays tied to the session it was created for, whatever
        /// session is current when a call arrives.
        /// </summary>
        private string sessionId;

        /// <summary>
        /// Only code inside this assembly can construct a Users and supply its session id.
        /// </summary>
        internal Users(string sessionId)
        {
            this.sessionId = sessionId;
        }

        public HResult AddUserFullActivityRange(
            string loginName,
            string description,
            bool disabled,
            bool integratedUser,
            string password)
        {
            // Delegates everything, including the session switch and error recording, to AddUser.
            return this.AddUser(loginName, description, disabled, integratedUser,
                                EVRIVIKDateTime.MinValue, EVRIVIKDateTime.MaxValue,
                                password);
        }

        /// <summary>
        /// Builds a new CUser from the arguments and saves it through FUsers.SaveUser. Most methods
        /// below repeat this pattern: switch to sessionId, do the work in try, turn exceptions into
        /// S_ERROR_INTERNAL, and in finally record an erroring result and switch back.
        /// </summary>
        public HResult AddUser(
            string loginName,
            string description,
            bool disabled,
            bool integratedUser,
            DateTime activeFrom,
            DateTime activeTo,
            string password)
        {
            IResult resultObj = null;
            // Stays empty if SwitchSession itself throws, so finally then skips the switch back.
            string cached = "";

            try
            {
                // The returned string is what finally passes back to SwitchSession to undo this
                // switch.
                cached = FCommonServer.SwitchSession(sessionId);
                // A null or empty return means the switch did not take place. The method returns
                // S_SESSION_CHANGE, and finally neither switches back nor sets LastError, because
                // cached is empty and resultObj is still null.
                if (cached == null || cached == string.Empty)
                {
                    return HResult.S_SESSION_CHANGE;
                }

                // integratedUser picks the authentication mode: true gives UsingIntegratedLogon
                // and false gives UsingStandardLogon. The user is created with an empty dictionary
                // as its last constructor argument.
                resultObj = FUsers.SaveUser(
                    new CUser(loginName, description, disabled,
                            integratedUser ? UserAuthenticationMode.UsingIntegratedLogon : UserAuthenticationMode.UsingStandardLogon,
                            activeFrom, activeTo, password,
                            new Dictionary<string, object>()));
            }
            catch (Exception exc)
            {
                // resultObj is assigned before the return, and finally runs after it, so finally
                // can copy this result into LastError when it reports Error.
                resultObj = new CResult("AddUser", exc);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                // Only results flagged Error replace LastError, so a successful call leaves an
                // earlier error in place.
                if (resultObj != null && resultObj.Error)
                {
                    base.LastError = resultObj;
                }
                // Runs on every exit path, including the early returns in try and catch, so the
                // previous session is switched back in whichever way the call ended.
                if (cached != null && cached != string.Empty)
                {
                    cached = FCommonServer.SwitchSession(cached);
                }
            }

            // Reached only when the service call finished without an exception, so resultObj holds
            // that call's result and decides S_ERROR or S_OK.
            if (!resultObj.Success)
            {
                return HResult.S_ERROR;
            }
            return HResult.S_OK;
        }

        public HResult RemoveUserByLogin(string loginName)
        {
            IResult resultObj = null;
            string cached = "";

            try
            {
                cached = FCommonServer.SwitchSession(sessionId);
                if (cached == null || cached == string.Empty)
                {
                    return HResult.S_SESSION_CHANGE;
                }

                // Removal by login name; RemoveUserById below does the same through the
                // IIdentifier overload of FUsers.RemoveUser.
                resultObj = FUsers.RemoveUser(loginName);
            }
            catch (Exception exc)
            {
                resultObj = new CResult("RemoveUserByLogin", exc);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (resultObj != null && resultObj.Error)
                {
                    base.LastError = resultObj;
                }
                if (cached != null && cached != string.Empty)
                {
                    cached = FCommonServer.SwitchSession(cached);
                }
            }

            if (!resultObj.Success)
            {
                return HResult.S_ERROR;
            }
            return HResult.S_OK;
        }

        public HResult RemoveUserById(IIdentifier uid)
        {
            IResult resultObj = null;
            string cached = "";

            try
            {
                cached = FCommonServer.SwitchSession(sessionId);
                if (cached == null || cached == string.Empty)
                {
                    return HResult.S_SESSION_CHANGE;
                }

                resultObj = FUsers.RemoveUser(uid);
            }
            catch (Exception exc)
            {
                resultObj = new CResult("RemoveUserById", exc);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (resultObj != null && resultObj.Error)
                {
                    base.LastError = resultObj;
                }
                if (cached != null && cached != string.Empty)
                {
                    cached = FCommonServer.SwitchSession(cached);
                }
            }

            if (!resultObj.Success)
            {
                return HResult.S_ERROR;
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Loads the user by id, overwrites its description, disabled flag, authentication mode and
        /// activity range, then saves it. The login name and password are not assigned here.
        /// </summary>
        public HResult ModifyUserById(
            IIdentifier userId,
            string description,
            bool disabled,
            bool integratedUser,
            DateTime activeFrom,
            DateTime activeTo)
        {
            IResult resultObj = null;
            string cached = "";

            try
            {
                cached = FCommonServer.SwitchSession(sessionId);
                if (cached == null || cached == string.Empty)
                {
                    return HResult.S_SESSION_CHANGE;
                }

                IUser user = null; ;
                // If the lookup fails, its result is the one reported. If it succeeds but returns
                // no user, nothing is saved and the method still returns S_OK.
                resultObj = FUsers.GetUser(userId, out user);
                if (resultObj.Success && user != null)
                {
                    user.Description = description;
                    user.Disabled = disabled;
                    user.Authentication = integratedUser ? UserAuthenticationMode.UsingIntegratedLogon : UserAuthenticationMode.UsingStandardLogon;
                    user.ActiveFrom = activeFrom;
                    user.ActiveTo = activeTo;

                    // resultObj is replaced by the save result, so a failed save is the error that
                    // gets reported and recorded.
                    resultObj = FUsers.SaveUser(user);
                }
            }
            catch (Exception exc)
            {
                resultObj = new CResult("ModifyUserById", exc);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (resultObj != null && resultObj.Error)
                {
                    base.LastError = resultObj;
                }
                if (cached != null && cached != string.Empty)
                {
                    cached = FCommonServer.SwitchSession(cached);
                }
            }

            if (!resultObj.Success)
            {
                return HResult.S_ERROR;
            }
            return HResult.S_OK;
        }

        public HResult HasPasswordByLogin(string loginName, out bool has)
        {
            // Preset to false so the caller gets a defined value when the method returns before
            // the service call, either on a failed switch or an exception.
            has = false;

            IResult resultObj = null;
            string cached = "";

            try
            {
                cached = FCommonServer.SwitchSession(sessionId);
                if (cached == null || cached == string.Empty)
                {
                    return HResult.S_SESSION_CHANGE;
                }

                // The service writes has directly; on service failure the method returns S_ERROR
                // with whatever value the service left there.
                resultObj = FUsers.HasPassword(loginName, out has);
            }
            catch (Exception exc)
            {
                resultObj = new CResult("HasPasswordByLogin", exc);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (resultObj != null && resultObj.Error)
                {
                    base.LastError = resultObj;
                }
                if (cached != null && cached != string.Empty)
                {
                    cached = FCommonServer.SwitchSession(cached);
                }
            }

            if (!resultObj.Success)
            {
                return HResult.S_ERROR;
            }
            return HResult.S_OK;
        }

        public HResult HasPasswordById(IIdentifier uid, out bool has)
        {
            has = false;

            IResult resultObj = null;
            string cached = "";

            try
            {
                cached = FCommonServer.SwitchSession(sessionId);
                if (cached == null || cached == string.Empty)
                {
                    return HResult.S_SESSION_CHANGE;
                }

                // Same flow as HasPasswordByLogin, using the IIdentifier overload of
                // FUsers.HasPassword.
                resultObj = FUsers.HasPassword(uid, out has);
            }
            catch (Exception exc)
            {
                resultObj = new CResult("HasPasswordById", exc);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (resultObj != null && resultObj.Error)
                {
                    base.LastError = resultObj;
                }
                if (cached != null && cached != string.Empty)
                {
                    cached = FCommonServer.SwitchSession(cached);
                }
            }

            if (!resultObj.Success)
            {
                return HResult.S_ERROR;
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Unlike most methods, this returns its HResult from inside try. finally still runs
        /// afterwards to record an error and switch the session back.
        /// </summary>
        public HResult GetLoginNames(out string[] loginNames)
        {
            // Preset to an empty array so COM callers receive an empty list, not an unset one,
            // when the switch fails or an exception occurs.
            loginNames = new string[0];

            IResult resultObj = null;
            string cached = "";

            try
            {
                cached = FCommonServer.SwitchSession(sessionId);
                if (cached == null || cached == string.Empty)
                {
                    return HResult.S_SESSION_CHANGE;
                }

                List<string> logins;
                resultObj = FUsers.GetLoginNames(out logins);
                if (resultObj.Success)
                {
                    // Copies the service's List into an array, the form the COM signature exposes.
                    loginNames = logins.ToArray();
                    return HResult.S_OK;
                }
                // A failed lookup also yields an empty array rather than any list the service may
                // have produced.
                loginNames = new string[0];
                return HResult.S_ERROR;
            }
            catch (Exception exc)
            {
                resultObj = new CResult("GetLoginNames", exc);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (resultObj != null && resultObj.Error)
                {
                    base.LastError = resultObj;
                }
                if (cached != null && cached != string.Empty)
                {
                    cached = FCommonServer.SwitchSession(cached);
                }
            }
        }

        public HResult GetUserAsIdByLogin(string loginName, out IIdentifier uid)
        {
            uid = null;

            IResult resultObj = null;
            string cached = "";

            try
            {
                cached = FCommonServer.SwitchSession(sessionId);
                if (cached == null || cached == string.Empty)
                {
                    return HResult.S_SESSION_CHANGE;
                }

                // On failure this returns S_ERROR from inside try, and uid holds whatever the
                // service assigned to its out parameter.
                resultObj = FUsers.GetUser(loginName, out uid);
                if (!resultObj.Success)
                {
                    return HResult.S_ERROR;
                }
            }
            catch (Exception exc)       
            {
                resultObj = new CResult("GetUserAsIdByLogin", exc);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (resultObj != null && resultObj.Error)
                {
                    base.LastError = resultObj;
                }

                if (cached != null && cached != string.Empty)
                {
                    cached = FCommonServer.SwitchSession(cached);
                }
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Asks the user service for a new internal user and wraps it in a CUser for the caller. A
        /// successful call that produces no user leaves user null and still returns S_OK.
        /// </summary>
        public HResult NewUser(out CUser user)
        {

            IResult resultObj = null;
            string cached = "";
            user = null;

            try
            {
                cached = FCommonServer.SwitchSession(sessionId);
                if (cached == null || cached == string.Empty)
                {
                    return HResult.S_SESSION_CHANGE;
                }

                IUser internalUser;
                resultObj = FUsers.NewUser(out internalUser);
                if (resultObj.Success && internalUser != null)
                {
                    user = new CUser(internalUser);
                }
            }
            catch (Exception exc)
            {
                resultObj = new CResult("NewUser", exc);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (resultObj != null && resultObj.Error)
                {
                    base.LastError = resultObj;
                }
                if (cached != null && cached != string.Empty)
                {
                    // The result of this switch back is discarded, which is harmless because
                    // cached is not read again.
                    FCommonServer.SwitchSession(cached);
                }
            }

            if (!resultObj.Success)
            {
                return HResult.S_ERROR;
            }
            return HResult.S_OK;
        }

        public HResult GetUserById(IIdentifier uid, out CUser user)
        {
            user = null;

            IResult resultObj = null;
            string cached = "";

            try
            {
                cached = FCommonServer.SwitchSession(sessionId);
                if (cached == null || cached == string.Empty)
                {
                    return HResult.S_SESSION_CHANGE;
                }

                IUser internalUser;
                // Same wrap-and-return as NewUser, but it loads an existing user through the
                // IIdentifier overload of FUsers.GetUser.
                resultObj = FUsers.GetUser(uid, out internalUser);

                if (resultObj.Success && internalUser != null)
                {
                    user = new CUser(internalUser);
                }
            }
            catch (Exception exc)
            {
                resultObj = new CResult("GetUserById", exc);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (resultObj != null && resultObj.Error)
                {
                    base.LastError = resultObj;
                }
                if (cached != null && cached != string.Empty)
                {
                    cached = FCommonServer.SwitchSession(cached);
                }
            }

            if (!resultObj.Success)
            {
                return HResult.S_ERROR;
            }
            return HResult.S_OK;
        }
        /// <summary>
        /// Resolves the user in two lookups: login to identifier, then identifier to user. The
        /// second runs only if the first succeeds with a non-null id.
        /// </summary>
        public HResult GetUserInstanceByLogin(string loginName, out CUser user)
        {
            user = null;

            IResult resultObj = null;
            string cached = "";

            try
            {
                cached = FCommonServer.SwitchSession(sessionId);
                if (cached == null || cached == string.Empty)
                {
                    return HResult.S_SESSION_CHANGE;
                }

                IIdentifier id;
                // A successful lookup that yields a null id skips the second call and ends with
                // S_OK and a null user.
                resultObj = FUsers.GetUser(loginName, out id);

                if (resultObj.Success && id != null)
                {
                    IUser internalUser;
                    // resultObj now holds this second call's result, so its Success decides
                    // between S_OK and S_ERROR.
                    resultObj = FUsers.GetUser(id, out internalUser);

                    if (resultObj.Success && internalUser != null)
                    {
                        user = new CUser(internalUser);
                    }
                }
            }
            catch (Exception exc)
            {
                resultObj = new CResult("GetUserByLogin", exc);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (resultObj != null && resultObj.Error)
                {
                    base.LastError = resultObj;
                }
                if (cached != null && cached != string.Empty)
                {
                    cached = FCommonServer.SwitchSession(cached);
                }
            }

            if (!resultObj.Success)
            {
                return HResult.S_ERROR;
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// The body matches GetUserInstanceByLogin; only the Obsolete mark on the interface
        /// differs.
        /// </summary>
        public HResult GetUserByLogin(string loginName, out CUser user)
        {
            user = null;

            IResult resultObj = null;
            string cached = "";

            try
            {
                cached = FCommonServer.SwitchSession(sessionId);
                if (cached == null || cached == string.Empty)
                {
                    return HResult.S_SESSION_CHANGE;
                }

                IIdentifier id = null;
                resultObj = FUsers.GetUser(loginName, out id);

                if (resultObj.Success && id != null)
                {
                    IUser internalUser = null;
                    resultObj = FUsers.GetUser(id, out internalUser);

                    if (resultObj.Success && internalUser != null)
                    {
                        user = new CUser(internalUser);
                    }
                }
            }
            catch (Exception exc)
            {
                resultObj = new CResult("GetUserByLogin", exc);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (resultObj != null && resultObj.Error)
                {
                    base.LastError = resultObj;
                }
                if (cached != null && cached != string.Empty)
                {
                    cached = FCommonServer.SwitchSession(cached);
                }
            }

            if (!resultObj.Success)
            {
                return HResult.S_ERROR;
            }
            return HResult.S_OK;
        }

        public HResult IsUserLoggedIn(out bool isOrNot)
        {
            isOrNot = false;

            IResult resultObj = null;
            string cached = "";

            try
            {
                cached = FCommonServer.SwitchSession(sessionId);
                if (cached == null || cached == string.Empty)
                {
                    return HResult.S_SESSION_CHANGE;
                }

                // This service call returns a bool rather than an IResult, so resultObj stays null
                // unless an exception occurs. The method then returns S_OK without any success
                // check.
                isOrNot = FLoginService.IsAnyUserLoggedIn();
            }
            catch (Exception exc)
            {
                resultObj = new CResult("IsUserLoggedIn", exc);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (resultObj != null && resultObj.Error)
                {
                    base.LastError = resultObj;
                }
                if (cached != null && cached != string.Empty)
                {
                    cached = FCommonServer.SwitchSession(cached);
                }
            }
            return HResult.S_OK;
        }

        public HResult GetLoggedUserId(out IIdentifier userId)
        {
            // Preset to CIdentifier.Empty; it is replaced only when the service succeeds and gives
            // a non-null id.
            userId = CIdentifier.Empty;

            IResult resultObj = null;
            string cached = "";

            try
            {
                cached = FCommonServer.SwitchSession(sessionId);
                if (cached == null || cached == string.Empty)
                {
                    return HResult.S_SESSION_CHANGE;
                }

                userId = CIdentifier.Empty;

                IIdentifier id;
                // On service failure the method returns S_ERROR while userId still holds
                // CIdentifier.Empty.
                resultObj = FLoginService.GetCurrentUserId(out id);

                if (resultObj.Success && id != null)
                {
                    // Wraps the service's identifier in a new CIdentifier, the type handed to COM
                    // callers.
                    userId = new CIdentifier(id);
                }
            }
            catch (Exception exc)
            {
                resultObj = new CResult("GetLoggedUserId", exc);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (resultObj != null && resultObj.Error)
                {
                    base.LastError = resultObj;
                }
                if (cached != null && cached != string.Empty)
                {
                    cached = FCommonServer.SwitchSession(cached);
                }
            }

            if (!resultObj.Success)
            {
                return HResult.S_ERROR;
            }
            return HResult.S_OK;
        }

        public HResult GetAuthUserDetails(out string firmGroup,
                                        out string userName,
                                        out bool integrated)
        {
            // Outputs are preset to empty strings and false so they are defined on the early
            // returns.
            firmGroup = userName = string.Empty;
            integrated = false;

            IResult resultObj = null;
            string cached = "";

            try
            {
                cached = FCommonServer.SwitchSession(sessionId);
                if (cached == null || cached == string.Empty)
                {
                    return HResult.S_SESSION_CHANGE;
                }

                // On the normal path the service writes straight into the caller's out parameters,
                // so on failure they hold whatever the service assigned.
                resultObj = FLoginService.GetAuthenticatedUser(
                                out firmGroup, out userName, out integrated);
            }
            catch (Exception exc)
            {
                resultObj = new CResult("GetAuthUserDetails", exc);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (resultObj != null && resultObj.Error)
                {
                    base.LastError = resultObj;
                }
                if (cached != null && cached != string.Empty)
                {
                    cached = FCommonServer.SwitchSession(cached);
                }
            }

            if (!resultObj.Success)
            {
                return HResult.S_ERROR;
            }
            return HResult.S_OK;
        }

        public HResult ChangePasswordById(
            IIdentifier uid,
            string oldPassword,
            string newPassword)
        {

            IResult resultObj = null;
            string cached = "";

            try
            {
                cached = FCommonServer.SwitchSession(sessionId);
                if (cached == null || cached == string.Empty)
                {
                    return HResult.S_SESSION_CHANGE;
                }

                // Both passwords are wrapped in CUserPassword and passed to the ChangePassword
                // overload that takes the old password alongside the new one.
                resultObj = FUsers.ChangePassword(uid, new CUserPassword(oldPassword),
                                                    new CUserPassword(newPassword));
            }
            catch (Exception exc)
            {
                resultObj = new CResult("ChangePasswordById", exc);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (resultObj != null && resultObj.Error)
                {
                    base.LastError = resultObj;
                }
                if (cached != null && cached != string.Empty)
                {
                    cached = FCommonServer.SwitchSession(cached);
                }
            }

            if (!resultObj.Success)
            {
                return HResult.S_ERROR;
            }
            return HResult.S_OK;
        }

        public HResult ChangePasswordByLogin(
            string loginName,
            string oldPassword,
            string newPassword)
        {

            IResult resultObj = null;
            string cached = "";

            try
            {
                cached = FCommonServer.SwitchSession(sessionId);
                if (cached == null || cached == string.Empty)
                {
                    return HResult.S_SESSION_CHANGE;
                }

                IIdentifier indentifierObj;
                // If the login lookup fails, the password call is skipped and the lookup's result
                // becomes the reported error.
                resultObj = FUsers.GetUser(loginName, out indentifierObj);
                if (resultObj.Success)
                {
                    resultObj = FUsers.ChangePassword(indentifierObj, new CUserPassword(oldPassword),
                                                        new CUserPassword(newPassword));
                }
            }
            catch (Exception exc)
            {
                resultObj = new CResult("ChangePasswordByLogin", exc);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (resultObj != null && resultObj.Error)
                {
                    base.LastError = resultObj;
                }
                if (cached != null && cached != string.Empty)
                {
                    cached = FCommonServer.SwitchSession(cached);
                }
            }

            if (!resultObj.Success)
            {
                return HResult.S_ERROR;
            }
            return HResult.S_OK;
        }

        public HResult SetPasswordById(
            IIdentifier uid,
            string newPassword)
        {

            IResult resultObj = null;
            string cached = "";

            try
            {
                cached = FCommonServer.SwitchSession(sessionId);
                if (cached == null || cached == string.Empty)
                {
                    return HResult.S_SESSION_CHANGE;
                }

                // Uses the ChangePassword overload that takes only the new password, so no old
                // password is passed.
                resultObj = FUsers.ChangePassword(uid, new CUserPassword(newPassword));
            }
            catch (Exception exc)
            {
                resultObj = new CResult("SetPasswordById", exc);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (resultObj != null && resultObj.Error)
                {
                    base.LastError = resultObj;
                }
                if (cached != null && cached != string.Empty)
                {
                    cached = FCommonServer.SwitchSession(cached);
                }
            }

            if (!resultObj.Success)
            {
                return HResult.S_ERROR;
            }
            return HResult.S_OK;
        }

        public HResult ShowUsersControl()
        {
            IResult resultObj = null;
            string cached = "";

            try
            {
                cached = FCommonServer.SwitchSession(sessionId);
                if (cached == null || cached == string.Empty)
                {
                    return HResult.S_SESSION_CHANGE;
                }

                // Runs a new DaltedorUsersControl through FOGS.RunControl while this object's
                // session is active; the session is switched back only after RunControl returns.
                resultObj = Common.UI.OGS.FOGS.RunControl(new Common.Users.UI.DaltedorUsersControl(),
                                                          "Uzytkownicy");
            }
            catch (Exception exc)
            {
                resultObj = new CResult("ShowUsersControl", exc);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (resultObj != null && resultObj.Error)
                {
                    base.LastError = resultObj;
                }
                if (cached != null && cached != string.Empty)
                {
                    cached = FCommonServer.SwitchSession(cached);
                }
            }

            if (!resultObj.Success)
            {
                return HResult.S_ERROR;
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Uses a SessionScope in a using block instead of the manual SwitchSession pair. Leaving
        /// the block by return or exception disposes the scope before the outer finally runs.
        /// </summary>
        public HResult GetAllUsersCollection(out IEnumerable users)
        {
            users = null;
            IResult resultObj = null;
            try
            {
                using (SessionScope scope = new SessionScope(sessionId))
                {
                    IList<IUser> internalUsers;
                    // On failure the early return still disposes the scope, and finally then
                    // records the failed result in LastError if it reports Error.
                    resultObj = FUsers.Filter.All(out internalUsers);
                    if (!resultObj.Success)
                    {
                        return HResult.S_ERROR;
                    }

                    // Hands out the service's IList<IUser> itself as the IEnumerable, without
                    // wrapping the items in CUser.
                    users = internalUsers;
                }
            }
            catch (SessionScopeSwitchException exc)
            {
                // This catch has to stay before the general Exception catch, because C# rejects a
                // catch that an earlier one already covers. Unlike the other methods, a failed
                // session switch here builds a CResult, so LastError may be set as well.
                resultObj = new CResult("GetAllUsersCollection", exc);
                return HResult.S_SESSION_CHANGE;
            }
            catch (Exception exc)
            {
                resultObj = new CResult("GetAllUsersCollection", exc);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (resultObj != null && resultObj.Error)
                {
                    base.LastError = resultObj;
                }
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Używac metody: GetUserInstanceByLogin i SetPasswordById
        /// </summary>
        public HResult SetPasswordByLogin(string loginName, string newPassword)
        {

            IResult resultObj = null;
            string cached = "";

            try
            {
                cached = FCommonServer.SwitchSession(sessionId);
                if (cached == null || cached == string.Empty)
                {
                    return HResult.S_SESSION_CHANGE;
                }

                IIdentifier indentifierObj;
                // Resolves the login to an identifier first. The new password is set only if that
                // lookup succeeds, and otherwise the lookup's result is reported.
                resultObj = FUsers.GetUser(loginName, out indentifierObj);
                if (resultObj.Success)
                {
                    // Uses the single-password overload, as SetPasswordById does, so no old
                    // password is passed.
                    resultObj = FUsers.ChangePassword(indentifierObj, new CUserPassword(newPassword));
                }
            }
            catch (Exception exc)
            {
                resultObj = new CResult("SetPasswordByLogin", exc);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (resultObj != null && resultObj.Error)
                {
                    base.LastError = resultObj;
                }
                if (cached != null && cached != string.Empty)
                {
                    cached = FCommonServer.SwitchSession(cached);
                }
            }

            if (!resultObj.Success)
            {
                return HResult.S_ERROR;
            }
            return HResult.S_OK;
        }
    }
}
