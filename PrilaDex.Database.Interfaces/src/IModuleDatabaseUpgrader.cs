/*
 * Upgrades a module database from an integer version, the form ModuleDatabaseInfo.DatabaseVersion
 * uses.
 */
namespace PrilaDex.Database.Interfaces
{
    public interface IModuleDatabaseUpgrader
    {
        void UpgradeDatabase(int fromVersion);
    }
}
