using System.Collections.Generic;
using PrilaDex.Company.Interfaces.DTO;

namespace PrilaDex.Company.Interfaces.Repositories
{
    /// <summary>
    /// The currency dictionary: reading currencies (all, by code, by id), adding, changing and
    /// deleting them.
    /// </summary>
    public interface ICurrencyRepository
    {
        IList<Currency> GetAllCurrencies();

        Currency GetCurrencyByCode(string code);

        Currency GetCurrencyById(int id);

        void AddCurrency(Currency currency);

        void UpdateCurrency(Currency currency);

        void DeleteCurrency(int id);
    }
}
