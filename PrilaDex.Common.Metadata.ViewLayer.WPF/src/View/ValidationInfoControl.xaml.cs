/*
 * Shows validation messages in a dialog and turns the user's response into a MessageResult
 * callback. LoadData must run before the user acts, because it fills the shared view model with
 * the sorted messages and the focus and close callbacks that the click and key handlers later
 * call. Sorting first replaces null XPaths, then builds a parent-and-index key for each distinct
 * path so that messages for sibling elements line up by index. The buttons, the Return key and a
 * double-click all close the host window before calling back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Enums;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;
using MessageResult = PrilaDex.Common.Interfaces.MessageResult;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.View
{
    /// <summary>
    /// Interaction logic for ValidationInfoControl.xaml
    /// </summary>
    public partial class ValidationInfoControl
    {
        /// <summary>
        /// Set once in the constructor and also used as DataContext, so the bindings and the
        /// handlers work on one instance.
        /// </summary>
        private ValidationInfoControlViewModel ViewModel;

        public ValidationInfoControl(ValidationInfoControlViewModel viewModel)
        {
            InitializeComponent();

            ViewModel = viewModel;
            DataContext = viewModel;
        }

        public void LoadData(
            List<DataFieldMessage> messages,
            Action<XPath> changeFocus,
            Action<MessageResult> validationClosed,
            bool displayInformationOnly,
            MessagesSortOrder orderType = MessagesSortOrder.SortByIndex)
        {
            // A null list becomes an empty one, so the view always gets a collection; orderType
            // defaults to sorting by severity and then by index.
            ViewModel.Messages = new(messages != null
                ? GetSortedMessages(messages, orderType).ToList()
                : new List<DataFieldMessage>());
            ViewModel.ChangeFocus = changeFocus;
            ViewModel.ValidationClosed = validationClosed;
            ViewModel.DisplayInformationOnly = displayInformationOnly;
        }

        private IEnumerable<DataFieldMessage> GetSortedMessages(List<DataFieldMessage> input,
            MessagesSortOrder orderType)
        {
            // Null XPaths are replaced on the caller's own message objects, so the dictionary keys
            // and the lookups below never see null.
            input.ForEach(x => { x.XPath = x.XPath ?? ""; });

            Dictionary<string, Tuple<string, int>> parentIndexedlData = new();

            // One entry per distinct path, so every message's XPath is a key and the lookups
            // inside the sort cannot miss.
            foreach (string xpath in input.Select(x => x.XPath).Distinct())
            {
                var parentPath = xpath.Parent().GetLastElement().RemoveElementIndex();
                var elementIndex = xpath.GetElementIndex(parentPath);
                // A negative index empties the key, so all such paths group together; "" sorts
                // before any non-empty key.
                if (elementIndex < 0)
                {
                    parentPath = "";
                }

                parentIndexedlData[xpath] = new Tuple<string, int>(parentPath, elementIndex);
            }


            // Higher severity comes first. Example: two messages of equal severity with keys ("x",
            // 2) and ("x", 1) come out with index 1 first, and a tie on both falls back to the
            // message text.
            if (orderType == MessagesSortOrder.SortByIndex)
            {
                // The results are fresh copies that hold only Severity, XPath and Message;
                // duplicates are dropped by DataFieldMessage's own equality.
                return input.Distinct()
                    .Select(x => new DataFieldMessage
                        { Severity = x.Severity, XPath = x.XPath, Message = x.Message })
                    .OrderByDescending(x => x.Severity)
                    .ThenBy(x => parentIndexedlData[x.XPath].Item1)
                    .ThenBy(x => parentIndexedlData[x.XPath].Item2)
                    .ThenBy(x => x.Message);
            }
            else if (orderType == MessagesSortOrder.SortByMessage)
            {
                return input.Distinct()
                    .Select(x => new DataFieldMessage
                        { Severity = x.Severity, XPath = x.XPath, Message = x.Message })
                    .OrderBy(x => x.Message);
            }
            else
            {
                // Any other order returns the input with its null XPaths already replaced, neither
                // copied nor deduplicated.
                return input;
            }
        }

        private void TextBlock_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only a double-click acts, and the clicked element's DataContext must be the
            // DataFieldMessage it shows.
            if (e.ClickCount >= 2)
            {
                Window.GetWindow(this).Close();
                ViewModel.FocusField((DataFieldMessage)((FrameworkElement)sender).DataContext);
            }
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick(MessageResult.Ok);
        }

        private void ContinueButton_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick(MessageResult.Yes);
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick(MessageResult.Cancel);
        }

        private void ButtonClick(MessageResult result)
        {
            var window = Window.GetWindow(this);
            // DialogResult is true only for Yes, so Ok and Cancel both yield false; the callback
            // still receives the exact result.
            window.DialogResult = result.Equals(MessageResult.Yes);
            window.Close();
            ViewModel.ValidationClosed?.Invoke(result);
        }

        private void CopyButton_Click(object sender, RoutedEventArgs e)
        {
            Clipboard.SetText(ViewModel.GetMessages());
        }

        private void UserControl_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Ok takes precedence, and Continue acts only when Ok is hidden.
            if (e.Key == System.Windows.Input.Key.Return)
            {
                if (OkButton.IsVisible)
                {
                    OkButton_Click(null, null);
                    return;
                }

                if (ContinueButton.IsVisible)
                {
                    ContinueButton_Click(null, null);
                }
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Subscribing on the window makes Return work wherever focus sits inside the dialog,
            // not only inside this control.
            Window.GetWindow(this).KeyDown += UserControl_KeyDown;
        }
    }
}
