/*
 * Names the condition of a joined database: current, needing an upgrade, or in error.
 */
namespace PrilaDex.Database.Interfaces
{
    public enum DatabaseState
    {
        Actual,
        NeedsUpgrade,
        Error
    }
}
