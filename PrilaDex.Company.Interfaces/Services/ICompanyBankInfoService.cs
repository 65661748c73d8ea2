using PrilaDex.Company.Interfaces.DTO;

namespace PrilaDex.Company.Interfaces.Services
{
    /// <summary>
    /// The company's bank accounts.
    /// </summary>
    public interface ICompanyBankInfoService
    {
        void RemoveCompanyBankAccount(BankAccount bankAccount);
    }
}
