/*
 * Looks up the ModuleDatabaseRegistration for a module from its module code.
 */
namespace PrilaDex.Database.Interfaces
{
    public interface IModuleDatabaseRegistrationProvider
    {
        ModuleDatabaseRegistration GetModuleDatabaseRegistration(string moduleCode);
    }
}
