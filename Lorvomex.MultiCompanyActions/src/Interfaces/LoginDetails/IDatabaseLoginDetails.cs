namespace Lorvomex.MultiCompanyActions.Interfaces.LoginDetails
{
    /// <summary>
    /// The SQL Server login to one company database, with the names that identify it.
    /// </summary>
    public interface IDatabaseLoginDetails : ILoginDetails
    {
        string CompanyName { get; }
        string DatabaseName { get; }
        string ServerName { get; }
        /// <summary>
        /// Folder for the backup file when the server is local.
        /// </summary>
        string BackupLocationPath { get; }
    }
}
