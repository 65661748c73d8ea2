/*
 * Writable database name and location pair, passed when joining or checking databases.
 */
namespace PrilaDex.Database.Interfaces
{
    public interface IDatabaseConnectionParameters
    {
        string DatabaseName { get; set; }

        string Location { get; set; }
    }
}
