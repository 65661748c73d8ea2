/*
 * Turns IShowMessage calls into modal DevExpress message boxes. Every ShowMessage, ShowError,
 * ShowWarning and ShowQuestion overload, and ShowValidationResultInfo, ends in the six-parameter
 * ShowMessage. That method maps the PossibleResults, MessageType and default MessageResult to
 * their WPF counterparts, shows the box and maps the clicked button back. The overloads without a
 * title use a fixed title for each kind of message. The message list is separate state, filled by
 * AddMessage and emptied by ClearMessage, and the methods that show boxes do not touch it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using DevExpress.Xpf.Core;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.Validation;

namespace PrilaDex.Common.Application
{
    /// <summary>
    /// Shows the messages of IShowMessage in DevExpress message boxes (DXMessageBox). The owner, when given, is the
    /// WPF window the box belongs to; messages added with AddMessage are kept until ClearMessage.
    /// </summary>
    public class DXShowMessage : IShowMessage
    {
        /// <summary>
        /// Grows with each AddMessage call, duplicates included, until ClearMessage empties it.
        /// </summary>
        private readonly List<MessageInstance> messages = new List<MessageInstance>();

        public MessageResult ShowMessage(string message, object owner = null)
        {
            return ShowMessage(message, "Informacja", PossibleResults.OK, MessageType.Information, MessageResult.OK, owner);
        }

        public MessageResult ShowError(string message, object owner = null)
        {
            return ShowError(message, "Błąd", owner);
        }

        public MessageResult ShowWarning(string message, object owner = null)
        {
            return ShowWarning(message, "Ostrzeżenie", owner);
        }

        public MessageResult ShowQuestion(string message, object owner = null)
        {
            return ShowQuestion(message, "Pytanie", owner);
        }

        public MessageResult ShowMessage(string message, string title, object owner = null)
        {
            return ShowMessage(message, title, PossibleResults.OK, MessageType.Information, MessageResult.OK, owner);
        }

        public MessageResult ShowError(string message, string title, object owner = null)
        {
            return ShowMessage(message, title, PossibleResults.OK, MessageType.Error, MessageResult.OK, owner);
        }

        public MessageResult ShowWarning(string message, string title, object owner = null)
        {
            return ShowMessage(message, title, PossibleResults.OK, MessageType.Warning, MessageResult.OK, owner);
        }

        /// <summary>
        /// A question offers Yes and No, with Yes set as the default button.
        /// </summary>
        public MessageResult ShowQuestion(string message, string title, object owner = null)
        {
            return ShowMessage(message, title, PossibleResults.YesNo, MessageType.Question, MessageResult.Yes, owner);
        }

        public MessageResult ShowMessage(
            string message,
            string title,
            PossibleResults possibleResults = PossibleResults.OK,
            MessageType messageType = MessageType.Information,
            MessageResult defaultResult = MessageResult.OK,
            object owner = null)
        {
            // An owner that is not a WPF Window becomes null through the as cast, and the box then
            // has no owner window. The call blocks until the user closes the box.
            MessageBoxResult result = DXMessageBox.Show(owner as Window, message, title, ToButton(possibleResults), ToImage(messageType), ToMessageBoxResult(defaultResult));
            return ToMessageResult(result);
        }

        public void AddMessage(string message, MessageType messageType)
        {
            messages.Add(new MessageInstance(message, messageType));
        }

        public void ClearMessage()
        {
            messages.Clear();
        }

        public MessageResult ShowValidationResultInfo(
            string generalMessage,
            ValidationResult validationResult,
            string title = null,
            string actionOK = "",
            string actionCancel = "",
            MessageType messageType = MessageType.Information,
            MessageResult defaultResult = MessageResult.OK)
        {
            // The general message comes first, then the errors and the warnings of the result, one a line. With action
            // texts the box asks OK/Cancel, the texts telling what each button does.
            StringBuilder text = new StringBuilder(generalMessage);
            // Errors and Warnings are enumerated without null checks, so a result must carry both
            // sequences, possibly empty. For generalMessage "Save failed", error "A", warning "B"
            // and actionOK "keep", the text is "Save failed", "A" and "B", then a blank line, then
            // "OK - keep", each on its own line, and the buttons are OK and Cancel.
            if (validationResult != null)
            {
                foreach (string line in validationResult.Errors.Concat(validationResult.Warnings))
                    text.AppendLine().Append(line);
            }

            PossibleResults possibleResults = PossibleResults.OK;
            // Either action text on its own switches to OK/Cancel; a missing text only leaves out
            // its explanatory line.
            if (!string.IsNullOrEmpty(actionOK) || !string.IsNullOrEmpty(actionCancel))
            {
                possibleResults = PossibleResults.OKCancel;
                text.AppendLine();
                if (!string.IsNullOrEmpty(actionOK))
                    text.AppendLine().Append("OK - ").Append(actionOK);
                if (!string.IsNullOrEmpty(actionCancel))
                    text.AppendLine().Append("Anuluj - ").Append(actionCancel);
            }

            // No owner is passed here, so this box is always shown without an owner window. A null
            // title falls back to the same title as the plain ShowMessage.
            return ShowMessage(text.ToString(), title ?? "Informacja", possibleResults, messageType, defaultResult);
        }

        private static MessageBoxButton ToButton(PossibleResults possibleResults)
        {
            switch (possibleResults)
            {
                case PossibleResults.OKCancel:
                    return MessageBoxButton.OKCancel;
                case PossibleResults.YesNoCancel:
                    return MessageBoxButton.YesNoCancel;
                case PossibleResults.YesNo:
                    return MessageBoxButton.YesNo;
                default:
                    // WPF message boxes have no Abort/Retry/Ignore buttons, nor a box without buttons.
                    return MessageBoxButton.OK;
            }
        }

        /// <summary>
        /// Every kind of error gets the error icon, and Deleting gets the warning icon. Information
        /// and any value not listed get the information icon.
        /// </summary>
        private static MessageBoxImage ToImage(MessageType messageType)
        {
            switch (messageType)
            {
                case MessageType.None:
                    return MessageBoxImage.None;
                case MessageType.Error:
                case MessageType.UnhandledError:
                case MessageType.ApplicationError:
                    return MessageBoxImage.Error;
                case MessageType.Question:
                    return MessageBoxImage.Question;
                case MessageType.Warning:
                case MessageType.Deleting:
                    return MessageBoxImage.Warning;
                default:
                    return MessageBoxImage.Information;
            }
        }

        private static MessageBoxResult ToMessageBoxResult(MessageResult messageResult)
        {
            // The Checked flag is cleared first, so OK | Checked still preselects OK. Unknown, or
            // any combination other than the four single buttons, gives None.
            switch (messageResult & ~MessageResult.Checked)
            {
                case MessageResult.OK:
                    return MessageBoxResult.OK;
                case MessageResult.Cancel:
                    return MessageBoxResult.Cancel;
                case MessageResult.Yes:
                    return MessageBoxResult.Yes;
                case MessageResult.No:
                    return MessageBoxResult.No;
                default:
                    return MessageBoxResult.None;
            }
        }

        /// <summary>
        /// Only the four button results come back as they are; None or any other value becomes
        /// Unknown, and the Checked flag is never set.
        /// </summary>
        private static MessageResult ToMessageResult(MessageBoxResult result)
        {
            switch (result)
            {
                case MessageBoxResult.OK:
                    return MessageResult.OK;
                case MessageBoxResult.Cancel:
                    return MessageResult.Cancel;
                case MessageBoxResult.Yes:
                    return MessageResult.Yes;
                case MessageBoxResult.No:
                    return MessageResult.No;
                default:
                    return MessageResult.Unknown;
            }
        }
    }
}
