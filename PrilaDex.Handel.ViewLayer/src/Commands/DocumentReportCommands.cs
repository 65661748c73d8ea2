/*
 * Defines five routed UI commands for report templates (open, new, load, remove, preview). Each is
 * one shared instance owned by this class, distinct from the same-named commands in
 * DocumentRepXCommands.
 */
using System.Windows.Input;

namespace PrilaDex.Handel.ViewLayer.Commands
{
    public static class DocumentReportCommands
    {
        public static RoutedUICommand OpenReportTemplate { get; } = new RoutedUICommand("Otwórz", "OpenReportTemplate", typeof(DocumentReportCommands));

        public static RoutedUICommand NewReportTemplate { get; } = new RoutedUICommand("Nowy", "NewReportTemplate", typeof(DocumentReportCommands));

        public static RoutedUICommand LoadReportTemplate { get; } = new RoutedUICommand("Załaduj", "LoadReportTemplate", typeof(DocumentReportCommands));

        public static RoutedUICommand RemoveReportTemplate { get; } = new RoutedUICommand("Usuń", "RemoveReportTemplate", typeof(DocumentReportCommands));

        public static RoutedUICommand ShowReportTemplate { get; } = new RoutedUICommand("Podgląd", "ShowReportTemplate", typeof(DocumentReportCommands));
    }
}
