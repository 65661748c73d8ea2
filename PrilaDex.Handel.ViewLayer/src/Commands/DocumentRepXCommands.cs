/*
 * Defines six routed UI commands for report templates: open, new, copy, load, remove and preview.
 * Each getter-only property is initialized once, so every reference gets the same instance.
 */
using System.Windows.Input;

namespace PrilaDex.Handel.ViewLayer.Commands
{
    public static class DocumentRepXCommands
    {
        /// <summary>
        /// DocumentReportCommands uses the same names, but those are separate objects. A
        /// CommandBinding must point at this class's property.
        /// </summary>
        public static RoutedUICommand OpenReportTemplate { get; } = new RoutedUICommand("Otwórz", "OpenReportTemplate", typeof(DocumentRepXCommands));

        public static RoutedUICommand NewReportTemplate { get; } = new RoutedUICommand("Nowy", "NewReportTemplate", typeof(DocumentRepXCommands));

        public static RoutedUICommand CopyReportTemplate { get; } = new RoutedUICommand("Kopiuj", "CopyReportTemplate", typeof(DocumentRepXCommands));

        public static RoutedUICommand LoadReportTemplate { get; } = new RoutedUICommand("Załaduj", "LoadReportTemplate", typeof(DocumentRepXCommands));

        public static RoutedUICommand RemoveReportTemplate { get; } = new RoutedUICommand("Usuń", "RemoveReportTemplate", typeof(DocumentRepXCommands));

        public static RoutedUICommand ShowReportTemplate { get; } = new RoutedUICommand("Podgląd", "ShowReportTemplate", typeof(DocumentRepXCommands));
    }
}
