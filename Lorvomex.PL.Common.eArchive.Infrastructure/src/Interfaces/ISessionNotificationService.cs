/*
 * Declares asynchronous user notices for logout, authentication and configuration outcomes, plus a
 * logout confirmation that returns true or false.
 */
using System.Threading.Tasks;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Interfaces
{
    public interface ISessionNotificationService
    {
        Task ShowLogoutSuccessAsync();
        Task ShowLogoutErrorAsync(string message);
        Task ShowAuthenticationErrorAsync(string message);
        Task ShowConfigurationErrorAsync(string message);
        Task<bool> ConfirmLogoutAsync();
    }
}
