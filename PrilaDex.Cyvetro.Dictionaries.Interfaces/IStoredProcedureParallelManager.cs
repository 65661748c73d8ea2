using System.Data.SqlClient;

namespace PrilaDex.Cyvetro.Dictionaries.Interfaces
{
    /// <summary>
    /// Runs the stored procedures of the dictionaries on the open company's database (PrilaDex.Payroll.Application's
    /// DictionarySynchronizationService reads and sets the synchronization of dictionaries through it).
    /// </summary>
    public interface IStoredProcedureParallelManager
    {
        /// <summary>
        /// Runs the procedure with the parameters and gives the first column of its first row converted to T;
        /// default(T) when it returns no row or a null.
        /// </summary>
        T RunProcedureWithSingleResult<T>(string procedureName, params SqlParameter[] parameters);
    }
}
