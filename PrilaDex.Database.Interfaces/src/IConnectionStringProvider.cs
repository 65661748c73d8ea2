/*
 * Exposes two connection strings, a regular one and one for administration.
 */
namespace PrilaDex.Database.Interfaces
{
    public interface IConnectionStringProvider
    {
        string ConnectionString { get; }

        string AdministrationConnectionString { get; }
    }
}
