/*
 * Code editor without line numbers that writes its text into a bound UIItem<string> on focus loss
 * and, on key presses, builds its completion source from an optional service. IntellisenseService
 * is expected to implement ICustomizeIntellisenseService. When it does not, a CSharpCompletion
 * created with null arguments is used instead. The completion is rebuilt only when none exists yet
 * or when the service reports IntellisenseSourceChanged, and IsBusinessIntellisense chooses which
 * source the service returns.
 */
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;
using PrilaDex.Common.Platform.Scripting.CodeEditor;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Controls
{
    public class CustomizeIntellisenseEditor : PrilaDex.Common.Platform.Scripting.CodeIntellisense.CodeTextEditor
    {
        public CustomizeIntellisenseEditor()
        {
            ShowLineNumbers = false;
            this.KeyDown += CustomizeIntellisenseEditor_KeyDown;
            this.LostFocus += CustomizeIntellisenseEditor_LostFocus;
        }
        private void CustomizeIntellisenseEditor_LostFocus(object sender, RoutedEventArgs e)
        {
            UIItem<string> uiItem = DataContext as UIItem<string>;
            // Equal text is skipped so an unchanged editor does not reassign Value.
            if (uiItem != null && !String.Equals(uiItem.Value, this.Text))
            {
                uiItem.Value = this.Text;
            }
        }

        private void CustomizeIntellisenseEditor_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            ICustomizeIntellisenseService customizeIntellisenseService = IntellisenseService as
                ICustomizeIntellisenseService;
            // Example: with no service, the first key press creates the fallback completion, and
            // later presses keep it because Completion is no longer null.
            if (Completion == null || (customizeIntellisenseService != null && customizeIntellisenseService.IntellisenseSourceChanged))
            {
                if (customizeIntellisenseService == null)
                {
                    Completion = new Platform.Scripting.CodeIntellisense.CSharpCompletion(null, null);
                    return;
                }

                // The 'as' cast gives null if the service returns another type, so Completion is
                // assigned null and the next key press tries again.
                Completion =
                    customizeIntellisenseService.GetIntellisenseSource(IsBusinessIntellisense) as
                        Platform.Scripting.CodeIntellisense.CSharpCompletion;
            }
        }

        public static readonly DependencyProperty IntellisenseServiceProperty = DependencyProperty.Register(
                          "IntellisenseService", typeof(object), typeof(CustomizeIntellisenseEditor));

        public object IntellisenseService
        {
            get { return GetValue(IntellisenseServiceProperty); }
            set { SetValue(IntellisenseServiceProperty, value); }
        }

        public static readonly DependencyProperty IsBusinessIntellisenseProperty = DependencyProperty.Register(
                          "IsBusinessIntellisense", typeof(bool), typeof(CustomizeIntellisenseEditor));

        public bool IsBusinessIntellisense
        {
            get { return (bool)GetValue(IsBusinessIntellisenseProperty); }
            set { SetValue(IsBusinessIntellisenseProperty, value); }
        }
    }
}
