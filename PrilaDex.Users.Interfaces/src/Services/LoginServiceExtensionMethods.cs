/*
 * Treats a user as logged on whenever CurrentUser is non-null; calling it on a null service throws
 * NullReferenceException.
 */
using PrilaDex.Users.Interfaces.Services;

namespace PrilaDex.Users.Interfaces.Services
{
    public static class LoginServiceExtensionMethods
    {

        public static bool IsUserLoggedOn(this ILoginService loginnService) => loginnService.CurrentUser != null;
    }
}
