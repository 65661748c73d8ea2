/*
 * Two shared routed UI commands for adding and editing filters, created once as static readonly
 * fields so every binding uses the same instances.
 */
using System.Windows.Input;

namespace PrilaDex.Common.Interfaces.UICommands
{
    public static class FilterUICommands
    {
        public static readonly RoutedUICommand AddFilter = new RoutedUICommand("Dodaj filtr", "AddFilter", typeof(FilterUICommands));
        public static readonly RoutedUICommand EditFilter = new RoutedUICommand("Edytuj filtr", "EditFilter", typeof(FilterUICommands));
    }
}
