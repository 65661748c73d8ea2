namespace Lorvomex.Common.DAL {
    /// <summary>
    /// Interface defining methodfor classesve responsible for controlling whether
    /// multicompany database exists or not,
    /// </summary>
    public interface IMultiCompanyDatabaseCMN
    {
        /// <summary>
        /// Checks whether location and databaseName point to a multi-company database; on failure
        /// the message is written to error.
        /// </summary>
        bool IsMultiCompanyDatabase(string location, string databaseName, ref string error);
    }
}
