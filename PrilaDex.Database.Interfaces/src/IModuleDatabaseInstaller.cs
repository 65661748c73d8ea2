/*
 * Module hook with separate steps to install its database and its current predefined data.
 */
namespace PrilaDex.Database.Interfaces
{
    public interface IModuleDatabaseInstaller
    {
        void InstallDatabase();

        void InstallCurrentPredefinedData();

    }
}
