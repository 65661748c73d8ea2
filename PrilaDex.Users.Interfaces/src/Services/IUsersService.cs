/*
 * Service-level user contract matching the repository's basic user operations, without its
 * identifier lookup or not-hidden list.
 */
using PrilaDex.Users.Interfaces.DTO;
using System.Collections.Generic;

namespace PrilaDex.Users.Interfaces.Services
{
    public interface IUsersService
    {
        List<User> GetAllUsers();

        User GetUser(string login);

        void SaveUser(User user);

        void RemoveUser(string login);

        void ChangePassword(string login, string oldPassword, string newPassword);

        void ChangePassword(string login, string newPassword);
    }
}
