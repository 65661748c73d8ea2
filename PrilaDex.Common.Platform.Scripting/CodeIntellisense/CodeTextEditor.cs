using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using PrilaDex.Common.Platform.Scripting.CodeEditor;

namespace PrilaDex.Common.Platform.Scripting.CodeIntellisense
{
    /// <summary>
    /// The script editor with code completion: after a '.' (or on Ctrl+Space) it lists below the caret the names
    /// Completion gives for the text before the caret, narrowed to those starting with what is typed next;
    /// Enter, Tab or a double click puts the chosen name in, Escape (or typing past a name) closes the list.
    /// Without a Completion it edits without completion. Line numbers are shown.
    /// </summary>
    public class CodeTextEditor : TextEditor
    {
        private readonly Popup popup;
        private readonly ListBox list;
        private string[] completions = new string[0];

        /// <summary>
        /// Where the name being completed starts in the text.
        /// </summary>
        private int wordStart;

        public CodeTextEditor()
        {
            ShowLineNumbers = true;

            list = new ListBox { MaxHeight = 200, MinWidth = 160 };
            list.MouseDoubleClick += (s, e) => Commit();
            popup = new Popup
            {
                Child = list,
                PlacementTarget = TextArea,
                Placement = PlacementMode.RelativePoint,
                StaysOpen = false
            };

            TextArea.PreviewKeyDown += TextArea_PreviewKeyDown;
            // The text box handles text input itself, so the editor listens to handled input too.
            TextArea.AddHandler(TextCompositionManager.TextInputEvent, new TextCompositionEventHandler(TextArea_TextInput), true);
            TextArea.SelectionChanged += (s, e) => Filter();
            TextArea.LostKeyboardFocus += (s, e) =>
            {
                if (!list.IsKeyboardFocusWithin)
                    popup.IsOpen = false;
            };
        }

        /// <summary>
        /// The source of the names offered; null for none.
        /// </summary>
        public CSharpCompletion Completion { get; set; }

        private void TextArea_TextInput(object sender, TextCompositionEventArgs e)
        {
            if (e.Text == ".")
                Open();
        }

        private void TextArea_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space && Keyboard.Modifiers == ModifierKeys.Control)
            {
                Open();
                e.Handled = true;
                return;
            }

            if (!popup.IsOpen)
                return;

            switch (e.Key)
            {
                case Key.Down:
                    list.SelectedIndex = Math.Min(list.SelectedIndex + 1, list.Items.Count - 1);
                    list.ScrollIntoView(list.SelectedItem);
                    e.Handled = true;
                    break;
                case Key.Up:
                    list.SelectedIndex = Math.Max(list.SelectedIndex - 1, 0);
                    list.ScrollIntoView(list.SelectedItem);
                    e.Handled = true;
                    break;
                case Key.Enter:
                case Key.Tab:
                    e.Handled = Commit();
                    break;
                case Key.Escape:
                    popup.IsOpen = false;
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Asks the completion for the names at the caret and lists them.
        /// </summary>
        private void Open()
        {
            if (Completion == null)
                return;

            var caret = TextArea.CaretIndex;
            wordStart = caret;
            while (wordStart > 0 && (char.IsLetterOrDigit(Text[wordStart - 1]) || Text[wordStart - 1] == '_'))
                wordStart--;

            completions = Completion.GetCompletions(Text.Substring(0, caret)).ToArray();
            if (completions.Length == 0)
            {
                popup.IsOpen = false;
                return;
            }

            var rect = TextArea.GetRectFromCharacterIndex(wordStart);
            popup.PlacementRectangle = Rect.Empty;
            popup.HorizontalOffset = rect.IsEmpty ? 0 : rect.Left;
            popup.VerticalOffset = rect.IsEmpty ? 0 : rect.Bottom;
            popup.IsOpen = true;
            Filter();
        }

        /// <summary>
        /// Keeps the names starting with the word typed since the list opened; closes the list when the caret left
        /// the word or no name is left.
        /// </summary>
        private void Filter()
        {
            if (!popup.IsOpen)
                return;

            var caret = TextArea.CaretIndex;
            if (caret < wordStart || Text.Skip(wordStart).Take(caret - wordStart).Any(c => !char.IsLetterOrDigit(c) && c != '_'))
            {
                popup.IsOpen = false;
                return;
            }

            var word = Text.Substring(wordStart, caret - wordStart);
            var shown = completions.Where(n => n.StartsWith(word, StringComparison.OrdinalIgnoreCase)).ToArray();
            if (shown.Length == 0)
            {
                popup.IsOpen = false;
                return;
            }

            list.ItemsSource = shown;
            list.SelectedIndex = 0;
        }

        /// <summary>
        /// Puts the chosen name in place of the word typed; false when nothing is chosen.
        /// </summary>
        private bool Commit()
        {
            var name = list.SelectedItem as string;
            popup.IsOpen = false;
            if (name == null)
                return false;

            var caret = TextArea.CaretIndex;
            TextArea.Select(wordStart, Math.Max(0, caret - wordStart));
            TextArea.SelectedText = name;
            TextArea.CaretIndex = wordStart + name.Length;
            TextArea.Focus();
            return true;
        }
    }
}
