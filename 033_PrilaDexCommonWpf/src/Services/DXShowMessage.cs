using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using DevExpress.Xpf.Core;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.Validation;

namespace PrilaDex.Common.Wpf
{
    /// <summary>
    /// IShowMessage on DevExpress message boxes (DXMessageBox). The owner is used when it is a
    /// window, otherwise the application's main window owns the box. Messages queued with
    /// AddMessage are shown, joined, in front of the next message.
    /// </summary>
    public class DXShowMessage : IShowMessage
    {
        private readonly List<KeyValuePair<string, MessageType>> messages = new List<KeyValuePair<string, MessageType>>();

        public MessageResult ShowMessage(string message, Object owner = null)
        {
            return ShowMessage(message, "Informacja", PossibleResults.OK, MessageType.Information, MessageResult.OK, owner);
        }

        public MessageResult ShowError(string message, Object owner = null)
        {
            return ShowMessage(message, "Błąd", PossibleResults.OK, MessageType.Error, MessageResult.OK, owner);
        }

        public MessageResult ShowWarning(string message, Object owner = null)
        {
            return ShowMessage(message, "Ostrzeżenie", PossibleResults.OK, MessageType.Warning, MessageResult.OK, owner);
        }

        public MessageResult ShowQuestion(string message, Object owner = null)
        {
            return ShowMessage(message, "Pytanie", PossibleResults.YesNo, MessageType.Question, MessageResult.Yes, owner);
        }

        public MessageResult ShowMessage(string message, string title, Object owner = null)
        {
            return ShowMessage(message, title, PossibleResults.OK, MessageType.Information, MessageResult.OK, owner);
        }

        public MessageResult ShowError(string message, string title, Object owner = null)
        {
            return ShowMessage(message, title, PossibleResults.OK, MessageType.Error, MessageResult.OK, owner);
        }

        public MessageResult ShowWarning(string message, string title, Object owner = null)
        {
            return ShowMessage(message, title, PossibleResults.OK, MessageType.Warning, MessageResult.OK, owner);
        }

        public MessageResult ShowQuestion(string message, string title, Object owner = null)
        {
            return ShowMessage(message, title, PossibleResults.YesNo, MessageType.Question, MessageResult.Yes, owner);
        }

        /// <summary>
        /// The enums of PrilaDex.Common.Interfaces carry the message box values (buttons, icon,
        /// result), so they are passed through as they are. A box without buttons (None) shows OK.
        /// </summary>
        public MessageResult ShowMessage(
            string message,
            string title,
            PossibleResults possibleResults = PossibleResults.OK,
            MessageType messageType = MessageType.Information,
            MessageResult defaultResult = MessageResult.OK,
            Object owner = null)
        {
            string text = TakeQueuedMessages(message);
            MessageBoxButton button = possibleResults == PossibleResults.None ? MessageBoxButton.OK : (MessageBoxButton)(int)possibleResults;
            MessageBoxImage icon = (MessageBoxImage)(int)(messageType & (MessageType.Error | MessageType.Question | MessageType.Warning | MessageType.Information));
            Window window = owner as Window ?? System.Windows.Application.Current?.MainWindow;

            MessageBoxResult result = window != null
                ? DXMessageBox.Show(window, text, title, button, icon)
                : DXMessageBox.Show(text, title, button, icon);

            return result == MessageBoxResult.None ? defaultResult : (MessageResult)(int)result;
        }

        public void AddMessage(string message, MessageType messageType)
        {
            messages.Add(new KeyValuePair<string, MessageType>(message, messageType));
        }

        public void ClearMessage()
        {
            messages.Clear();
        }

        /// <summary>
        /// The general message, then the validation errors and warnings one a line; with errors the
        /// box is an error box. OK/Cancel is offered when a cancel action is named.
        /// </summary>
        public MessageResult ShowValidationResultInfo(
            string generalMessage,
            ValidationResult validationResult,
            string title = null,
            string actionOK = "",
            string actionCancel = "",
            MessageType messageType = MessageType.Information,
            MessageResult defaultResult = MessageResult.OK)
        {
            StringBuilder text = new StringBuilder(generalMessage ?? string.Empty);
            if (validationResult != null)
            {
                foreach (string line in validationResult.Errors.Concat(validationResult.Warnings))
                    text.AppendLine().Append(line);
                if (validationResult.HasErrors)
                    messageType = MessageType.Error;
            }
            if (!string.IsNullOrEmpty(actionOK))
                text.AppendLine().AppendLine().Append(actionOK);
            if (!string.IsNullOrEmpty(actionCancel))
                text.AppendLine().Append(actionCancel);

            PossibleResults possibleResults = string.IsNullOrEmpty(actionCancel) ? PossibleResults.OK : PossibleResults.OKCancel;
            return ShowMessage(text.ToString(), title ?? string.Empty, possibleResults, messageType, defaultResult);
        }

        private string TakeQueuedMessages(string message)
        {
            if (messages.Count == 0)
                return message;

            string text = string.Join(Environment.NewLine, messages.Select(m => m.Key).Concat(new[] { message }));
            messages.Clear();
            return text;
        }
    }
}
