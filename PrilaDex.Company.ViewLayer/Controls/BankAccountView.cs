using System.Windows.Controls;
using PrilaDex.Company.ApplicationLayer.ViewModel;

namespace PrilaDex.Company.ViewLayer.Controls
{
    /// <summary>
    /// The bank account dialog over its model (the account edited).
    /// </summary>
    public class BankAccountView : UserControl
    {
        public BankAccountView()
        {
            ViewModel = new BankAccountViewModel();
            DataContext = ViewModel;
        }

        public BankAccountViewModel ViewModel { get; private set; }
    }
}
