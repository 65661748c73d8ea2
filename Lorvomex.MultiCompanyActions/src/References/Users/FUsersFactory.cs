using Lorvomex.Common.Defs;
using Lorvomex.Common.SecureStringExtensions;
using Lorvomex.Common.Users;
using Lorvomex.MultiCompanyActions.Interfaces.LoginDetails;
using System.Security;
using System.Transactions;

namespace Lorvomex.MultiCompanyActions.References.Users
{
    /// <summary>
    /// The user operations of the user actions, on FUsers of the company currently open. Logins
    /// come as SecureString and are read only for the call.
    /// </summary>
    public class FUsersFactory
    {
        /// <summary>
        /// The user's int id, or -1 when no user has this login.
        /// </summary>
        public int GetExistingUserIdByLogin(SecureString login)
        {
            IIdentifier userId = GetExistingUserIdentifierByLogin(login);

            return CIdentifier.IsNullOrEmpty(userId) ? -1 : userId.IntId;
        }

        /// <summary>
        /// The user's identifier; empty when no user has this login.
        /// </summary>
        public IIdentifier GetExistingUserIdentifierByLogin(SecureString login)
        {
            return FUsers.GetUserIdentifierByLogin(login.SecureStringToString());
        }

        public IResult ChangeUserPassword(SecureString newPassword, IIdentifier userId)
        {
            return FUsers.ChangePassword(userId, new CUserPassword(newPassword.SecureStringToString()));
        }

        /// <summary>
        /// Disables the user's account; its other data stays as it is.
        /// </summary>
        public IResult BlockUserByLogin(SecureString login)
        {
            IResult result = FUsers.GetUser(login.SecureStringToString(), out IUser user);

            if (!result.Success)
                return result;

            if (user == null)
                return new CResult("Zablokowanie użytkownika", new System.Exception("Nie odnaleziono podanego użytkownika"));

            user.Disabled = true;

            return FUsers.SaveUser(user);
        }

        public IResult DeleteUserByLogin(SecureString login)
        {
            return FUsers.RemoveUser(login.SecureStringToString());
        }

        /// <summary>
        /// Creates an enabled user with the login and sets its password, both or neither: a
        /// failure throws and the transaction is rolled back. Returns the new user's int id. An
        /// integrated (Windows) user gets no password.
        /// </summary>
        public int CreateUserAndChangePasswordInTransaction(ILoginDetails newUserLoginDetails)
        {
            using (var transaction = new TransactionScope())
            {
                IUser user = new CUser();
                user.LoginName = newUserLoginDetails.Login.SecureStringToString();
                user.Authentication = newUserLoginDetails.IsIntegrated
                    ? UserAuthenticationMode.UsingIntegratedLogon
                    : UserAuthenticationMode.UsingStandardLogon;
                user.Disabled = false;

                CResult.Verify(FUsers.SaveUser(user));

                IIdentifier userId = GetExistingUserIdentifierByLogin(newUserLoginDetails.Login);

                if (!newUserLoginDetails.IsIntegrated)
                    CResult.Verify(ChangeUserPassword(newUserLoginDetails.Password, userId));

                transaction.Complete();

                return userId.IntId;
            }
        }
    }
}
