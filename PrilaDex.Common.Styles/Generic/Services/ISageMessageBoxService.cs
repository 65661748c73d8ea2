using System.Windows;

namespace PrilaDex.Common.Styles.Generic.Services
{
    /// <summary>
    /// The application's message boxes: a question answered with one of the message box results,
    /// the given one being the default button.
    /// </summary>
    public interface ISageMessageBoxService
    {
        MessageBoxResult ShowQuestion(string message, MessageBoxResult defaultResult);
    }
}
