/*
 * Checks access to a module by its text code while skipping licensing, answering with a bool.
 */
namespace PrilaDex.Users.Interfaces.Services
{
    public interface IModulePermissionService
    {
        bool VerifyAccessSkipLicencing(string moduleCode);
    }
}
