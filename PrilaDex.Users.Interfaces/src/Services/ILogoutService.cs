/*
 * Single-method contract for logging out, taking no arguments and returning nothing.
 */
namespace PrilaDex.Users.Interfaces.Services
{
    public interface ILogoutService
    {
        void Logout();
    }

}
