using System.Data;

namespace PrilaDex.Common.Business.Interfaces.Dictionaries.Repositories
{
    /// <summary>
    /// Stores the Polish administrative division (provinces, districts, communes) given as a table.
    /// </summary>
    public interface IPolishAdministrativeDivisionRepository
    {
        void Update(DataTable dataTable);
    }
}
