/*
 * Code editor that writes its text into the DataContext's UIItem<string> Value when focus leaves
 * the control.
 */
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;
using PrilaDex.Common.Platform.Scripting.CodeEditor;
using System.Windows;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Controls
{
    /// <summary>
    /// Описывает поведение редактора кода C#
    /// </summary>
    public class CodeEditor : TextEditor
    {
        /// <summary>
        /// Создаёт экземпляр <see cref="CodeEditor"/>
        /// </summary>
        public CodeEditor()
        {
            LostFocus += CodeEditor_LostFocus;
        }

        private void CodeEditor_LostFocus(object sender, RoutedEventArgs e)
        {
            UIItem<string> uiItem = DataContext as UIItem<string>;
            // Skips a DataContext that is not a UIItem<string>, and skips text equal to Value, so
            // an unchanged editor does not reassign Value on every focus loss.
            if (uiItem != null && !string.Equals(uiItem.Value, this.Text))
            {
                uiItem.Value = this.Text;
            }
        }
    }
}
