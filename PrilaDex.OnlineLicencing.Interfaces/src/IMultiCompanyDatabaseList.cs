using System.Collections.Generic;
using PrilaDex.OnlineLicencing.Interfaces.Entities;

namespace PrilaDex.OnlineLicencing.Interfaces
{
    /// <summary>
    /// Lista baz danych, które mogą zawierać licencję wielofirmową.
    /// </summary>
    public interface IMultiCompanyDatabaseList
    {
        /// <summary>
        /// Zwraca wszystkie bazy danych.
        /// </summary>
        IList<MultiCompanyDatabaseRecord> GetAllList();

        /// <summary>
        /// Czy baza danych zawiera licencję wielofirmową; error podaje powód, gdy nie zawiera.
        /// </summary>
        bool ContainsMulticompanyLicence(MultiCompanyDatabaseRecord multiCompanyDatabaseRecord, ref string error);
    }
}
