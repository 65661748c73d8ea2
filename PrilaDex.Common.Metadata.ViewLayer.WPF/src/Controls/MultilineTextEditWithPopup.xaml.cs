/*
 * A lookup editor whose dropdown holds a larger text editor for multiline text. When the popup
 * closes, the popup's text is copied into Text unless the close was a cancel or the control is
 * read-only. The isPopupCanceled flag ties this together: OnPopupOpened clears it, the accept and
 * cancel commands and the popup key handler set it, and OnPopupClosed reads it. The key overrides
 * send Return, Delete, Backspace, Up, Down and End to hand-written edits that treat
 * Environment.NewLine as one unit. The popup size is kept in a static field, so every instance
 * reopens at the last size used.
 */
using Prism.Commands;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid.LookUp;
using LayoutHelper = DevExpress.Xpf.Core.Native.LayoutHelper;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Controls
{
    /// <summary>
    /// Interaction logic for MultilineTextEditWithPopup.xaml
    /// </summary>
    public partial class MultilineTextEditWithPopup : LookUpEdit
    {
        /// <summary>
        /// True when the current popup session ended by cancel or Escape; OnPopupClosed then skips
        /// copying the popup text back.
        /// </summary>
        bool isPopupCanceled = false;

        public MultilineTextEditWithPopup()
        {
            InitializeComponent();

            // Both commands ignore their parameter and differ only in whether the close counts as
            // an accept.
            AcceptCommand = new DelegateCommand<object>(ob =>
            {
                ClosePopup(true);
            });

            CancelCommand = new DelegateCommand<object>(ob =>
            {
                ClosePopup(false);
            });

            // EditCore may not be a TextBox yet during construction, so MaxLines is applied from
            // the Loaded handler instead.
            Loaded += MultilineTextEditWithPopup_Loaded;
        }

        /// <summary>
        /// Looked up by part name inside the popup's visual tree on every access; it is null when
        /// that content is not built, so callers check for null.
        /// </summary>
        private TextEdit PopupEditor { get => LayoutHelper.FindElementByName(PopupRoot, "PART_PopupEditor") as TextEdit; }


        #region EDITABLE PROPERTIES

        public bool CanEdit => IsEnabled && !IsReadOnly;

        #endregion EDITABLE PROPERTIES


        #region MAXLINES DEPENDENCY PROPERTY

        /// <summary>
        /// Defaults to 1 and is read only by SetMaxLines; zero or negative values become 255 there.
        /// </summary>
        public static readonly DependencyProperty MaxLinesProperty = DependencyProperty.Register(
            nameof(MaxLines), typeof(int), typeof(MultilineTextEditWithPopup), new PropertyMetadata(1, OnMaxLinesChanged));

        public int MaxLines { get => (int)GetValue(MaxLinesProperty); set => SetValue(MaxLinesProperty, value); }

        private static void OnMaxLinesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as MultilineTextEditWithPopup)?.OnMaxLinesChanged(e);
        }

        private void OnMaxLinesChanged(DependencyPropertyChangedEventArgs e)
        {
        }

        #endregion MAXLINES DEPENDENCY PROPERTY


        #region COMMANDS PROPERTIES

        /// <summary>
        /// The setters are private and are called only by the constructor; the properties exist so
        /// the popup content can bind to the commands.
        /// </summary>
        public static readonly DependencyProperty AcceptCommandProperty = DependencyProperty.Register(
            nameof(AcceptCommand), typeof(ICommand), typeof(MultilineTextEditWithPopup));

        public ICommand AcceptCommand { get => GetValue(AcceptCommandProperty) as ICommand; private set => SetValue(AcceptCommandProperty, value); }

        public static readonly DependencyProperty CancelCommandProperty = DependencyProperty.Register(
            nameof(CancelCommand), typeof(ICommand), typeof(MultilineTextEditWithPopup));

        public ICommand CancelCommand { get => GetValue(CancelCommandProperty) as ICommand; private set => SetValue(CancelCommandProperty, value); }

        #endregion COMMANDS PROPERTIES


        #region POPUP CONTROL SUPPORT

        /// <summary>
        /// Static, so one size is shared by every instance; it stays null until some popup has
        /// closed once.
        /// </summary>
        private static Size? popupSize = null;

        void ClosePopup(bool accepting)
        {
            // Must be set before ClosePopup, because OnPopupClosed reads the flag while the close
            // runs.
            isPopupCanceled = !accepting;
            ClosePopup();
        }

        protected override void BeforePreviewKeyDown(KeyEventArgs e)
        {
            bool kbShift = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);
            bool kbCtrl = Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl);

            // Escape, Return, Delete, Backspace, End without Shift or Ctrl, and Up or Down without
            // Shift are marked handled before the base runs. Shift+End and Ctrl+End pass through
            // unhandled.
            if (e.Key == Key.Escape ||
                e.Key == Key.Return ||
                e.Key == Key.Delete || e.Key == Key.Back ||
                (!kbShift && !kbCtrl && e.Key == Key.End) ||
                (!kbShift && (e.Key == Key.Up || e.Key == Key.Down)))
            {
                e.Handled = true;
            }

            base.BeforePreviewKeyDown(e);
        }

        protected override bool ProcessPopupPreviewKeyDown(KeyEventArgs e)
        {
            bool kbShift = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);
            bool kbCtrl = Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl);

            // Performs the edits for the keys BeforePreviewKeyDown marked handled, using the same
            // modifier conditions.
            switch (e.Key)
            {
                case Key.Return:
                    DoReturn();
                    break;
                case Key.Delete:
                    DoDelete();
                    break;
                case Key.Back:
                    DoBack();
                    break;
                case Key.Up:
                case Key.Down:
                    if (!kbShift) DoUpDown(e.Key == Key.Up);
                    break;
                case Key.End:
                    if (!kbShift && !kbCtrl) DoEnd();
                    break;
            }

            return base.ProcessPopupPreviewKeyDown(e);
        }

        protected override void OnPopupOpened()
        {
            base.OnPopupOpened();

            // Reset so a cancel in an earlier session does not block the copy-back in this one.
            isPopupCanceled = false;

            // Restores the size saved by the last OnPopupClosed of any instance.
            if (popupSize.HasValue)
            {
                PopupWidth = popupSize.Value.Width;
                PopupHeight = popupSize.Value.Height;
            }

            // Removed again in OnPopupClosed, so repeated opens do not stack handlers.
            Popup.PreviewKeyDown += Popup_PreviewKeyDown;

            // Deferred to Render priority so the popup content exists when PART_PopupEditor is
            // looked up.
            System.Windows.Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Render, new Action(() =>
            {
                TextEdit poppupEditor = PopupEditor;
                if (poppupEditor != null)
                {
                    poppupEditor.IsReadOnly = IsReadOnly;

                    // The editor is emptied before it takes focus and is refilled from EditText
                    // afterwards.
                    poppupEditor.Text = string.Empty;
                    poppupEditor.Focus();
                    poppupEditor.Text = EditText;
                }
            }));
        }

        protected override void OnPopupClosed()
        {
            Popup.PreviewKeyDown -= Popup_PreviewKeyDown;
            // Saved before the base close runs, so the next open of any instance uses this size.
            popupSize = new Size(PopupWidth, PopupHeight);

            TextEdit popupEditor = PopupEditor;
            if (popupEditor != null)
            {
                // The popup editor is emptied in every case, even after a cancel or when
                // read-only.
                if (!isPopupCanceled && !IsReadOnly) Text = popupEditor.Text;
                popupEditor.Text = string.Empty;
            }

            base.OnPopupClosed();
        }

        private void MultilineTextEditWithPopup_Loaded(object sender, RoutedEventArgs e)
        {
            // If the template is not applied yet, one more try is queued at Normal priority. If
            // EditCore is still not a TextBox then, SetMaxLines does nothing.
            if (EditCore is TextBox)
            {
                SetMaxLines();
            }
            else
            {
                System.Windows.Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                    new Action(() => { SetMaxLines(); }));
            }
        }

        private void SetMaxLines()
        {
            TextBox textBox = EditCore as TextBox;
            if (textBox != null)
            {
                // For example, MaxLines 0 or -3 gives 255, and 4 gives 4.
                textBox.MaxLines = MaxLines > 0 ? MaxLines : 255;
            }
        }

        private void Popup_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            bool kbShift = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);
            bool kbAlt = Keyboard.IsKeyDown(Key.LeftAlt) || Keyboard.IsKeyDown(Key.RightAlt);
            bool kbCtrl = Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl);

            // Escape cancels; Shift+Return, Ctrl+Return and Alt+Down close as an accept. Alt+Down
            // is tested through SystemKey because WPF reports Alt combinations as Key.System.
            if (e.Key == Key.Escape ||
                (e.Key == Key.Return && (kbShift || kbCtrl)) ||
                (e.SystemKey == Key.Down && kbAlt))
            {
                isPopupCanceled = (e.Key == Key.Escape);
                ClosePopup();
                e.Handled = true;
            }
        }

        private void DoUpDown(bool isUp)
        {
            if (LineCount > 1)
            {
                int currentLine = GetLineIndexFromCharacterIndex(SelectionStart);

                if (isUp)
                {
                    if (currentLine > 0) SelectionStart = GetCharacterIndexFromLineIndex(currentLine - 1);
                }
                else
                {
                    if (currentLine < LineCount - 1) SelectionStart = GetCharacterIndexFromLineIndex(currentLine + 1);
                }

                SelectionLength = 0;
            }
        }

        private void DoDelete()
        {
            // Nothing happens at the end of the text when there is no selection; an existing
            // selection is deleted as it is.
            if (CaretIndex < EditText.Length || SelectionLength > 0)
            {
                if (SelectionLength == 0)
                {
                    // If a newline starts at the caret, the whole sequence is selected. For
                    // example, with "ab\r\ncd" and the caret at 2, IndexOf returns 2, so two
                    // characters are deleted.
                    var isReturn = EditText.IndexOf(Environment.NewLine, CaretIndex) == CaretIndex;

                    SelectionLength = isReturn ? Environment.NewLine.Length : 1;
                }

                this.Delete();
            }
        }

        private void DoBack()
        {
            if (CaretIndex > 0 || SelectionLength > 0)
            {
                if (SelectionLength == 0)
                {
                    // Checks whether a complete newline ends just before the caret. For example,
                    // with "ab\r\ncd" and the caret at 4, startReturn is 2 and IndexOf returns 2,
                    // so the caret moves to 2 and two characters are deleted.
                    bool isReturn = (CaretIndex >= Environment.NewLine.Length);
                    if (isReturn)
                    {
                        int startReturn = CaretIndex - Environment.NewLine.Length;
                        isReturn = (EditText.IndexOf(Environment.NewLine, startReturn) == startReturn);
                    }

                    int indexes = isReturn ? Environment.NewLine.Length : 1;
                    CaretIndex -= indexes;
                    SelectionLength = indexes;
                }

                this.Delete();
            }
        }

        private void DoReturn()
        {
            // A selection is removed first, so the newline replaces it.
            if (SelectionLength != 0) DoDelete();

            var currentPos = CaretIndex;

            // The new text is passed through OnTextChanged with the old Text and the text that has
            // the newline inserted at the caret.
            this.OnTextChanged(Text, EditText.Insert(currentPos, Environment.NewLine));

            // For example, with a caret at 3 and "\r\n" as the newline, the caret ends at 5, just
            // after the inserted break.
            CaretIndex = currentPos + Environment.NewLine.Length;
        }

        private void DoHome()
        {
            var caretPos = CaretIndex;
            var selectLen = SelectionLength;

            bool kbShift = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);
            bool kbCtrl = Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl);

            var lineIndex = GetLineIndexFromCharacterIndex(SelectionStart);
            CaretIndex = kbCtrl ? 0 : GetCharacterIndexFromLineIndex(lineIndex);

            if (kbShift)
            {
                var selectLen2 = caretPos - CaretIndex + selectLen;
                SelectionStart = CaretIndex;
                SelectionLength = selectLen2;
            }
            else
            {
                SelectionLength = 0;
            }
        }

        private void DoEnd()
        {
            var caretPos = CaretIndex;

            bool kbShift = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);
            bool kbCtrl = Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl);

            var lineIndex = GetLineIndexFromCharacterIndex(SelectionStart);
            if (kbCtrl || (lineIndex == LineCount - 1))
            {
                CaretIndex = EditText.Length;
            }
            else
            {
                CaretIndex = GetCharacterIndexFromLineIndex(lineIndex + 1) - Environment.NewLine.Length;
            }

            // With Shift, the selection runs from the old caret position to the new one.
            if (kbShift)
            {
                var selectLen2 = CaretIndex - caretPos;
                SelectionStart = caretPos;
                SelectionLength = selectLen2;
            }
            else
            {
                SelectionLength = 0;
            }
        }

        #endregion POPUP CONTROL SUPPORT
    }
}
