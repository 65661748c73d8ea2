using PrilaDex.Company.Interfaces.DTO;

namespace PrilaDex.Company.ApplicationLayer.ViewModel
{
    /// <summary>
    /// The model of the bank account dialog: the account edited.
    /// </summary>
    public class BankAccountViewModel
    {
        public BankAccount BankAccount { get; set; }
    }
}
