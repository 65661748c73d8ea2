/*
 * Read-only database administrator details: server, login, password and database name.
 */
namespace PrilaDex.Administration.Interfaces.Services
{
    /// <summary>
    /// Describing db administrator
    /// </summary>
    public interface IDBAdministrator
    {
		string ServerName { get; }
		string Login { get; }
		string Password { get; }
		string DBName { get; }
    }
}
