/*
 * Hands removal of a company bank account straight to the repository given at construction,
 * keeping no state besides that reference.
 */
using PrilaDex.Company.Interfaces.DTO;
using PrilaDex.Company.Interfaces.Repositories;
using PrilaDex.Company.Interfaces.Services;

namespace PrilaDex.Company.ApplicationLayer.Services
{
    /// <summary>
    /// The company's bank accounts, kept through the company bank info repository.
    /// </summary>
    public class CompanyBankInfoService : ICompanyBankInfoService
    {
        private readonly ICompanyBankInfoRepository companyBankInfoRepository;

        public CompanyBankInfoService(ICompanyBankInfoRepository companyBankInfoRepository)
        {
            this.companyBankInfoRepository = companyBankInfoRepository;
        }

        /// <summary>
        /// No check is made here: a null or unknown account reaches the repository unchanged.
        /// </summary>
        public void RemoveCompanyBankAccount(BankAccount bankAccount)
        {
            companyBankInfoRepository.RemoveCompanyBankAccount(bankAccount);
        }
    }
}
