/*
 * Database manager extended with a settable module right of type IModuleRightToCheck.
 */
namespace PrilaDex.Database.Interfaces
{
    public interface ISERPDatabaseManager : IDatabaseManager
    {
        IModuleRightToCheck ModuleRight { get; set; }
    }
}
