/*
 * Database index maintenance covering default index creation, rebuilds, forced rebuilds and
 * statistics updates.
 */
namespace PrilaDex.Administration.Interfaces
{
    public interface IDatabaseIndexesManagement
    {
        void GenerateDefaultDbIndexes();
        void RebuildIndexes();
        void ForceRebuildIndexes();
        void UpdateStatistics();
    }
}
