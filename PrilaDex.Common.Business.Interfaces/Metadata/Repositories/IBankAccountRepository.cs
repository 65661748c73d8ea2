using System.Collections.Generic;
using PrilaDex.Common.Metadata.API.DTO.Company;

namespace PrilaDex.Common.Business.Interfaces.Metadata.Repositories
{
    /// <summary>
    /// The bank accounts of the common data.
    /// </summary>
    public interface IBankAccountRepository
    {
        IEnumerable<BankAccount> GetAll();

        BankAccount GetByAccountNumber(string accountNumber);

        BankAccount GetById(int id);
    }
}
