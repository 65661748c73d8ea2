/*
 * Exposes the current user name and raises UserChanged. ChangeUser is asynchronous, while SetUser
 * takes an e-mail directly.
 */
using System;
using System.Threading.Tasks;

namespace Lorvomex.Common.Subjects.Interfaces
{
    public interface ICurrentUserLorvomexIdControllerCMN
    {
        string UserName { get; }

        event EventHandler UserChanged;

        Task ChangeUser();

        void SetUser(string email);
    }
}
