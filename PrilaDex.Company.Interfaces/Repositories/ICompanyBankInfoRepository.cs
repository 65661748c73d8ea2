using System.Collections.Generic;
using PrilaDex.Company.Interfaces.DTO;

namespace PrilaDex.Company.Interfaces.Repositories
{
    /// <summary>
    /// The company's bank accounts: reading, adding, changing and removing them.
    /// </summary>
    public interface ICompanyBankInfoRepository
    {
        IList<BankAccount> GetCompanyBankAccounts();

        BankAccount GetCompanyBankAccount(int bankAccountId);

        void AddCompanyBankAccount(BankAccount bankAccount);

        void ModifyCompanyBankAccount(BankAccount bankAccount);

        void RemoveCompanyBankAccount(BankAccount bankAccount);
    }
}
