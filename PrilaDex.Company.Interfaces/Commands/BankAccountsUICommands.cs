using System.Windows.Input;

namespace PrilaDex.Company.Interfaces.Commands
{
    /// <summary>
    /// The commands of the company's bank account list (new, edit, remove), bound by the company module to the shell.
    /// </summary>
    public static class BankAccountsUICommands
    {
        public static readonly RoutedUICommand AddBankAccount = new RoutedUICommand("Nowy", nameof(AddBankAccount), typeof(BankAccountsUICommands));

        public static readonly RoutedUICommand EditBankAccount = new RoutedUICommand("Edycja", nameof(EditBankAccount), typeof(BankAccountsUICommands));

        public static readonly RoutedUICommand RemoveBankAccount = new RoutedUICommand("Usuń", nameof(RemoveBankAccount), typeof(BankAccountsUICommands));
    }
}
