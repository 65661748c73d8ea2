using System.Windows;
using PrilaDex.Common.Styles.Generic.Services;

namespace Lorvomex.PL.Common.eArchive.ConnectionCreator.Services
{
    /// <summary>
    /// The module's own message boxes, used when the host registered none: a Yes/No question with the
    /// given answer as the default button.
    /// </summary>
    public class MessageBoxService : ISageMessageBoxService
    {
        public MessageBoxResult ShowQuestion(string message, MessageBoxResult defaultResult)
        {
            return MessageBox.Show(message, string.Empty, MessageBoxButton.YesNo, MessageBoxImage.Question, defaultResult);
        }
    }
}
