using System.Collections.Generic;
using PrilaDex.Database.Interfaces;

namespace PrilaDex.JoinedCompany.ApplicationLayer
{
    /// <summary>
    /// Interfejs definiujący zestaw (repozytoria) do operacji na firmach dołączonych.
    /// </summary>
    public interface IJoinedCompaniesRepository
    {
        /// <summary>
        /// Zwraca listę firm dołączonych.
        /// </summary>
        /// <returns>Lista firm dołączonych.</returns>
        IList<JoinedCompanyRecord> GetJoinedCompanies();

        /// <summary>
        /// Zwraca firmę dołączoną o podanej nazwie.
        /// </summary>
        /// <param name="uniqueName">Unikalna nazwa firmy dołączonej.</param>
        /// <returns>Obiekt firmy.</returns>
        JoinedCompanyRecord GetJoinedCompany(string uniqueName);

        /// <summary>
        /// Dołącza firmę.
        /// </summary>
        /// <param name="companytoJoin">Obiekt firmy przeznaczonej do dołączenia.</param>
        /// <param name="connParams">Parametry połączenia z firmą przeznaczoną do dołączenia.</param>
        void JoinCompany(JoinedCompanyRecord companytoJoin, IDatabaseConnectionParameters connParams);

        /// <summary>
        /// Wyprawia firmę dołączoną.
        /// </summary>
        /// <param name="location">Lokalizacja firmy wyprawianej.</param>
        /// <param name="databaseName">Nazwa bazy danych firmy wyprawianej.</param>
        void DetachCompany(string location, string databaseName);

        /// <summary>
        /// Wyprawia firmę dołączoną.
        /// </summary>
        /// <param name="uniqueName">Nazwa unikalna firmy wyprawianej.</param>
        void DetachCompany(string uniqueName);
    }
}
