using System.Windows.Input;

namespace PrilaDex.Company.Interfaces.Commands
{
    /// <summary>
    /// The company module's commands: the "company data" dialog.
    /// </summary>
    public static class CompanyUICommands
    {
        public static readonly RoutedUICommand ShowCompanyDataView = new RoutedUICommand("Dane firmy", nameof(ShowCompanyDataView), typeof(CompanyUICommands));
    }
}
