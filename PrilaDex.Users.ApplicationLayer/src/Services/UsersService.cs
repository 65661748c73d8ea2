/*
 * Passes each user operation straight to the users repository with its arguments unchanged and
 * keeps no state of its own. Every rule about logins, passwords and saving therefore lives in the
 * repository.
 */
using System.Collections.Generic;
using PrilaDex.Users.Interfaces.DTO;
using PrilaDex.Users.Interfaces.Repositories;
using PrilaDex.Users.Interfaces.Services;

namespace PrilaDex.Users.ApplicationLayer.Services
{
    /// <summary>
    /// The users service over the users repository: every call goes to the repository as it stands.
    /// </summary>
    public class UsersService : IUsersService
    {
        private readonly IUsersRepository usersRepository;

        public UsersService(IUsersRepository usersRepository)
        {
            this.usersRepository = usersRepository;
        }

        public List<User> GetAllUsers()
        {
            return usersRepository.GetAllUsers();
        }

        public User GetUser(string login)
        {
            return usersRepository.GetUser(login);
        }

        public void SaveUser(User user)
        {
            usersRepository.SaveUser(user);
        }

        public void RemoveUser(string login)
        {
            usersRepository.RemoveUser(login);
        }

        /// <summary>
        /// This overload also hands the old password to the repository, while the one below passes
        /// only the new one; any comparison is the repository's.
        /// </summary>
        public void ChangePassword(string login, string oldPassword, string newPassword)
        {
            usersRepository.ChangePassword(login, oldPassword, newPassword);
        }

        public void ChangePassword(string login, string newPassword)
        {
            usersRepository.ChangePassword(login, newPassword);
        }
    }
}
