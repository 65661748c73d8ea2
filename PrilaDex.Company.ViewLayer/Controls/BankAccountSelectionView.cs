using System.Windows.Controls;
using PrilaDex.Company.ApplicationLayer.ViewModel;

namespace PrilaDex.Company.ViewLayer.Controls
{
    /// <summary>
    /// The list of the company's bank accounts over its model; the bank account commands started from it add a new
    /// account to the list.
    /// </summary>
    public class BankAccountSelectionView : UserControl
    {
        public BankAccountSelectionView()
        {
            ViewModel = new BankAccountSelectionViewModel();
            DataContext = ViewModel;
        }

        public BankAccountSelectionViewModel ViewModel { get; private set; }
    }
}
