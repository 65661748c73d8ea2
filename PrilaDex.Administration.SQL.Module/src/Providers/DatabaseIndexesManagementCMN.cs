/*
 * Forwards each of the four index maintenance calls unchanged to the injected
 * IDatabaseIndexesManagement. It adds no logic, checks or state of its own, so any behaviour
 * change belongs in that implementation rather than here.
 */
using PrilaDex.Administration.Interfaces;
using Lorvomex.Common.DAL;

namespace PrilaDex.Administration.SQL.Module.Providers
{
    public class DatabaseIndexesManagementCMN : IDatabaseIndexesManagementCMN
    {
        private IDatabaseIndexesManagement databaseIndexesManagement;

        public DatabaseIndexesManagementCMN(IDatabaseIndexesManagement databaseIndexesManagement)
        {
            // The dependency is stored as given, so a null argument would only fail at the first
            // forwarded call.
            this.databaseIndexesManagement = databaseIndexesManagement;
        }

        public void GenerateDefaultDbIndexes()
        {
            databaseIndexesManagement.GenerateDefaultDbIndexes();
        }

        public void RebuildIndexes()
        {
            databaseIndexesManagement.RebuildIndexes();
        }

        public void ForceRebuildIndexes()
        {
            databaseIndexesManagement.ForceRebuildIndexes();
        }

        public void UpdateStatistics()
        {
            databaseIndexesManagement.UpdateStatistics();
        }
    }
}
