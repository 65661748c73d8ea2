using System.Collections.Generic;
using System.Data.SqlClient;

namespace PrilaDex.Payroll.Interfaces
{
    /// <summary>
    /// Runs SQL against the payroll database (PrilaDex.Payroll.Application's SettingsHelper reads and writes KD.SETTINGS
    /// through it; ReportsMgr files the reports into their groups in KD.GRUPY).
    /// </summary>
    public interface IStoredProcedureManager
    {
        /// <summary>
        /// Runs the query and gives its single result: a value, or a row mapped by the
        /// StoredProcedureName attributes of T's properties; default(T) when there is none.
        /// </summary>
        T ExecuteQueryWithSingleResult<T>(string query);

        /// <summary>
        /// Runs the query and gives every row of its result, each as ExecuteQueryWithSingleResult maps one.
        /// </summary>
        List<T> ExecuteQuery<T>(string query);

        /// <summary>
        /// Runs the statement; the number of rows it touched.
        /// </summary>
        int ExecuteNonQuery(string query);

        /// <summary>
        /// Runs the stored procedure with the parameters and gives its single result as ExecuteQueryWithSingleResult
        /// does.
        /// </summary>
        T RunProcedureWithSingleResult<T>(string procedureName, params SqlParameter[] parameters);
    }
}
