/*
 * Static set of WPF routed UI commands for user operations history lists. Each command is created
 * once and exposed only through a read-only property. The first constructor argument is the text
 * shown to users, the second is the command Name, and this class is registered as the owner type.
 */
using System.Windows.Input;

namespace PrilaDex.Handel.Core.Interfaces.Commands.Products
{
    public static class UserOperationsHistoryUICommands
    {
        /// <summary>
        /// These fields are initialised once with the class and the properties only return them, so
        /// every caller gets the same instance. Routed command bindings need that shared instance
        /// to match a command to its handler.
        /// </summary>
        private static RoutedUICommand newRecord = new RoutedUICommand("Nowy rekord", "NewRecord", typeof(UserOperationsHistoryUICommands));
        private static RoutedUICommand viewDetails = new RoutedUICommand("Podgląd", "ViewDetails", typeof(UserOperationsHistoryUICommands));
        private static RoutedUICommand _separator = new RoutedUICommand("-", "Separator", typeof(UserOperationsHistoryUICommands));
        private static RoutedUICommand copyProductToClipboard = new RoutedUICommand("Kopiuj do schowka", "CopyProductToClipboard", typeof(UserOperationsHistoryUICommands));
        /// <summary>
        /// The field name printProduct differs from both the command Name and the property, which
        /// are PrintRecords; code that looks up commands by Name must use PrintRecords.
        /// </summary>
        private static RoutedUICommand printProduct = new RoutedUICommand("Wydruki", "PrintRecords", typeof(UserOperationsHistoryUICommands));
        private static RoutedUICommand export = new RoutedUICommand("Export", "Export", typeof(UserOperationsHistoryUICommands));
        private static RoutedUICommand selectAllProducts = new RoutedUICommand("Zaznacz wszystkie", "SelectAllProducts", typeof(UserOperationsHistoryUICommands));
        private static RoutedUICommand reverseSelection = new RoutedUICommand("Odwróć selekcję", "ReverseSelection", typeof(UserOperationsHistoryUICommands));

        /// <summary>
        /// The property is called AddNewRecord while the command's Name is NewRecord; bindings
        /// match the instance, so only code that matches by Name sees the difference.
        /// </summary>
        public static RoutedUICommand AddNewRecord
        {
            get
            {
                return newRecord;
            }
        }

        /// <summary>
        /// Each getter hands back its stored field, so reading a property never creates a new
        /// command.
        /// </summary>
        public static RoutedUICommand ViewDetails
        {
            get
            {
                return viewDetails;
            }
        }

        public static RoutedUICommand Separator
        {
            get
            {
                return _separator;
            }
        }

        /// <summary>
        /// Kopiuj do schowka
        /// </summary>
        public static RoutedUICommand CopyProductToClipboard
        {
            get
            {
                return copyProductToClipboard;
            }
        }

        /// <summary>
        /// Wydruki
        /// </summary>
        public static RoutedUICommand PrintRecords
        {
            get
            {
                return printProduct;
            }
        }

        public static RoutedUICommand Export
        {
            get
            {
                return export;
            }
        }

        /// <summary>
        /// Zaznacz wszystkie
        /// </summary>
        public static RoutedUICommand SelectAllProducts
        {
            get
            {
                return selectAllProducts;
            }
        }

        /// <summary>
        /// Odwróć selekcję
        /// </summary>
        public static RoutedUICommand ReverseSelection
        {
            get
            {
                return reverseSelection;
            }
        }

    }
}
