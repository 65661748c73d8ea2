/*
 * Storage contract for User records keyed by login, with two password-change forms, one also
 * taking the old password, plus lookups of identifiers for many logins and of users not marked
 * hidden.
 */
using PrilaDex.Users.Interfaces.DTO;
using System.Collections.Generic;
using Lorvomex.Common.Defs;

namespace PrilaDex.Users.Interfaces.Repositories
{
    public interface IUsersRepository
    {
        List<User> GetAllUsers();

        User GetUser(string login);

        void SaveUser(User user);

        void RemoveUser(string login);

        void ChangePassword(string login, string oldPassword, string newPassword);

        void ChangePassword(string login, string newPassword);

        IEnumerable<IIdentifier> GetUserIdentifierListByLogins(IEnumerable<string> userLoginList);

        List<User> GetAllNotHidddenUsers();
    }
}
