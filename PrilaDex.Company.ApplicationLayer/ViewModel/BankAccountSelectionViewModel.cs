using System.Collections.ObjectModel;
using PrilaDex.Company.Interfaces.DTO;

namespace PrilaDex.Company.ApplicationLayer.ViewModel
{
    /// <summary>
    /// The model of the bank account list: the company's accounts shown (a new account is added to it).
    /// </summary>
    public class BankAccountSelectionViewModel
    {
        public ObservableCollection<BankAccount> CompanyBankInfos { get; } = new ObservableCollection<BankAccount>();
    }
}
