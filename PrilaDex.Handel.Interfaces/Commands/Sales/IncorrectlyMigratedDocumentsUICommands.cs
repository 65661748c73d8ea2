/*
 * Defines the routed UI command for viewing an incorrectly migrated document, built once with
 * display text "Przeglądaj" and this class as owner type.
 */
using System.Windows.Input;

namespace PrilaDex.Handel.Interfaces.Commands.Sales
{
    public static class IncorrectlyMigratedDocumentsUICommands
    {
        public static RoutedUICommand ViewIncorrectlyMigratedDocument { get; } = new RoutedUICommand("Przeglądaj", "ViewIncorrectlyMigratedDocument", typeof(IncorrectlyMigratedDocumentsUICommands));

    }
}
