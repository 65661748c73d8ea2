/*
 * A memo editor that opens its popup as soon as it gets keyboard focus, or any key except Tab,
 * while it is enabled and editable. In the popup, Tab and Shift+Return or Ctrl+Return close it,
 * and accepting sets EditValue to the popup memo's text. IsPopupClosing is true only while
 * OnPopupClosed runs, so focus returning to the editor during the close does not reopen the popup.
 */
using DevExpress.Xpf.Editors;
using System.Windows;
using System.Windows.Input;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Controls
{
    public class PopupMultilineTextEdit : MemoEdit
    {
        private bool IsPopupClosing = false;

        public bool CanEdit => IsEnabled && !IsReadOnly;

        public PopupMultilineTextEdit() : base()
        {
            IsKeyboardFocusedChanged += PopupMultilineEdit_IsKeyboardFocusedChanged;
            IsKeyboardFocusWithinChanged += PopupMultilineEdit_IsKeyboardFocusWithinChanged;
            PreviewKeyDown += PopupMultilineEdit_PreviewKeyDown;
        }

        #region CONTROL BASE METHODS

        protected override void AcceptPopupValue()
        {
            // EditValue becomes null when the memo is not available.
            EditValue = Memo?.Text;
        }

        protected override void OnPopupOpened()
        {
            base.OnPopupOpened();

            Popup.PreviewKeyDown += Popup_PreviewKeyDown;
        }

        protected override void OnPopupClosed()
        {
            try
            {
                // Set before the base close and reset in finally, so an exception cannot leave the
                // focus handler blocked.
                IsPopupClosing = true;

                if (Popup != null)
                    Popup.PreviewKeyDown -= Popup_PreviewKeyDown;

                base.OnPopupClosed();
            }
            finally
            {
                IsPopupClosing = false;
            }
        }

        #endregion CONTROL BASE METHODS


        #region EVENTS

        private void PopupMultilineEdit_IsKeyboardFocusedChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            PopupMultilineEdit_IsKeyboardFocusWithinChanged(sender, e);
        }

        private void PopupMultilineEdit_IsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The popup opens only on gaining focus, never on losing it, and not while a close is
            // running.
            if (!IsPopupClosing && (bool)e.NewValue && CanEdit) ShowPopup();
        }

        private void PopupMultilineEdit_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Tab is left alone so focus can still move out of the editor without opening the
            // popup.
            if (e.Key != Key.Tab && CanEdit) ShowPopup();
        }

        private void Popup_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            var modifierKeys = Keyboard.Modifiers;

            // Any Tab closes the popup, but Return closes it only with Shift or Ctrl held.
            if (e.Key == Key.Tab ||
                (e.Key == Key.Return && ((modifierKeys & ModifierKeys.Shift) == ModifierKeys.Shift || (modifierKeys & ModifierKeys.Control) == ModifierKeys.Control)))
            {
                ClosePopup();
            }
        }

        #endregion EVENTS
    }
}
