namespace PrilaDex.Payroll.Interfaces
{
    /// <summary>
    /// Runs SQL against the payroll database (019's SettingsHelper reads and writes KD.SETTINGS
    /// through it).
    /// </summary>
    public interface IStoredProcedureManager
    {
        /// <summary>
        /// Runs the query and gives its single result: a value, or a row mapped by the
        /// StoredProcedureName attributes of T's properties; default(T) when there is none.
        /// </summary>
        T ExecuteQueryWithSingleResult<T>(string query);
    }
}
