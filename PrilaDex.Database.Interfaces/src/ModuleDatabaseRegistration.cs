/*
 * Module version info plus installer and upgrader hooks, the form passed to
 * IDatabaseManager.RegisterModuleDatabase.
 */
namespace PrilaDex.Database.Interfaces
{
    public class ModuleDatabaseRegistration : ModuleDatabaseInfo
    {
        public IModuleDatabaseInstaller DatabaseInstaller { get; set; }

        public IModuleDatabaseUpgrader DatabaseUpgrader { get; set; }

        public IModuleDatabaseUpgrader2 DatabaseUpgrader2 { get; set; }
    }
}
