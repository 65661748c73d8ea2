using System;
using System.Threading.Tasks;
using Lorvomex.Authorization.Application.Interfaces;
using Lorvomex.Common.Subjects.Interfaces;

namespace PrilaDex.Company.ApplicationLayer.Services
{
    /// <summary>
    /// The Lorvomex ID user of the cloud session, for the CMN side: the user's name, setting it,
    /// and changing the user (signing out and in again through the authorization session).
    /// </summary>
    public class CurrentUserLorvomexIdControllerAdapter : ICurrentUserLorvomexIdControllerCMN
    {
        private readonly IAuthSessionManager authSessionManager;

        public CurrentUserLorvomexIdControllerAdapter(IAuthSessionManager authSessionManager)
        {
            this.authSessionManager = authSessionManager;
        }

        public string UserName { get; private set; }

        public event EventHandler UserChanged;

        /// <summary>
        /// Ends the current session and opens the login, so another user can sign in; the name is
        /// then that of the signed-in user (none when the login was given up).
        /// </summary>
        public async Task ChangeUser()
        {
            await authSessionManager.LogoutAsync();
            string token = await authSessionManager.GetTokenAsync(true);

            UserName = token == null ? null : await authSessionManager.GetCurrentUserNameAsync();
            UserChanged?.Invoke(this, EventArgs.Empty);
        }

        public void SetUser(string email)
        {
            UserName = email;
            UserChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
