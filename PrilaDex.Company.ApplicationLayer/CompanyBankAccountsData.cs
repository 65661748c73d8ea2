using System.Collections.Generic;
using PrilaDex.Company.Interfaces.DTO;

namespace PrilaDex.Company.ApplicationLayer
{
    /// <summary>
    /// The parameter of the edit and remove bank account commands: the account and the list it stands in.
    /// </summary>
    public class CompanyBankAccountsData
    {
        public BankAccount BankAccount { get; set; }

        public ICollection<BankAccount> BankAccountCollection { get; set; }
    }
}
