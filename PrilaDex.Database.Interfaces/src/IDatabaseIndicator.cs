/*
 * Identifies a database by a unique name plus its database name and location.
 */
namespace PrilaDex.Database.Interfaces
{
    public interface IDatabaseIndicator
    {
        string UniqueName { get; set; }

        string DatabaseName { get; set; }

        string Location { get; set; }
    }
}
