/*
 * Defines one routed command for opening related documents; as a plain RoutedCommand it has no
 * display text.
 */
using System.Windows.Input;

namespace PrilaDex.Handel.ViewLayer.Commands
{
    public class RelatedDocumentsCommands
    {
        public static RoutedCommand OpenRelatedDocumentsCommand { get; } = new RoutedCommand("OpenRelatedDocument", typeof(RelatedDocumentsCommands));
    }
}
