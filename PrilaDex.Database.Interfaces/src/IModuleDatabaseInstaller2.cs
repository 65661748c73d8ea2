/*
 * Parameterised installer variant: both the database and the data step receive a
 * ModuleDatabaseInstallParams bag.
 */
namespace PrilaDex.Database.Interfaces
{
    public interface IModuleDatabaseInstaller2
    {
        void InstallDatabase(ModuleDatabaseInstallParams moduleDatabaseInstallParams);

        void InstallData(ModuleDatabaseInstallParams moduleDatabaseInstallParams);
    }
}
