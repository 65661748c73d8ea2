/*
 * Defines four routed UI commands for document attachments: add, delete, save to disk and open.
 * Each is created once in a static field and exposed through a read-only property, so XAML and
 * code-behind bind to the same instances.
 */
using System.Windows.Input;

namespace PrilaDex.Handel.ViewLayer.Commands
{
    public class DocumentAttachmentsUICommands
    {
        /// <summary>
        /// The arguments are the label shown on buttons and menus, the command name, and the owner
        /// type. A handler must reference the same static instance to receive the command.
        /// </summary>
        private static RoutedUICommand _newDocumentAttachmentCommand = new RoutedUICommand("Dodaj", "NewDocumentAttachment", typeof(DocumentAttachmentsUICommands));
        
        public static RoutedUICommand NewDocumentAttachmentCommand => _newDocumentAttachmentCommand;

        private static RoutedUICommand _deleteDocumentAttachmentCommand = new RoutedUICommand("Usuń", "DeleteDocumentAttachment", typeof(DocumentAttachmentsUICommands));

        public static RoutedUICommand DeleteDocumentAttachmentCommand => _deleteDocumentAttachmentCommand;

        private static RoutedUICommand _saveDocumentAttachmentCommand = new RoutedUICommand("Zapisz na dysku", "SaveDocumentAttachment", typeof(DocumentAttachmentsUICommands));

        public static RoutedUICommand SaveDocumentAttachmentCommand => _saveDocumentAttachmentCommand;

        private static RoutedUICommand _openDocumentAttachmentCommand = new RoutedUICommand("Otwórz", "OpenDocumentAttachment", typeof(DocumentAttachmentsUICommands));

        public static RoutedUICommand OpenDocumentAttachmentCommand => _openDocumentAttachmentCommand;
    }
}
