/*
 * A flyout that shows a calculator for editing a decimal. Open parses the value, keeps the accept
 * callback and opens the flyout under the sender at the sender's width. When IsOpen turns true, a
 * background task waits 400 ms and then, on the dispatcher, loads the value into the calculator
 * and focuses it. Changes to the display text are mirrored into calcTextEdit, and the accept
 * button is enabled only while the calculator has no error. Accept passes calculator.Value to the
 * callback; Close drops the callback and can reset the calculator.
 */
using DevExpress.Xpf.Editors.Flyout;
using DevExpress.Xpf.Editors.Flyout.Native;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

using DevExp = DevExpress.Xpf.Editors;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Controls
{
    /// <summary>
    /// Interaction logic for PopupCalculator.xaml
    /// </summary>
    public partial class PopupCalculator : FlyoutControl
    {
        private decimal Value;
        private Action<decimal> AcceptAction;

        public PopupCalculator()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Display calculator
        /// </summary>
        public void Open(FrameworkElement sender, object value, Action<decimal> acceptAction)
        {
            // Null gives 0. Text is parsed in the current culture and may use an exponent, so
            // "1E3" becomes 1000. Text that is not a number makes decimal.Parse throw.
            Value = value != null ? decimal.Parse(value.ToString(), NumberStyles.Number | NumberStyles.AllowExponent, CultureInfo.CurrentCulture) : 0;

            this.AcceptAction = acceptAction;

            this.PlacementTarget = sender;
            Width = sender.ActualWidth;
            IsOpen = true;
        }

        /// <summary>
        /// Hide calculator
        /// </summary>
        public void Close(FrameworkElement sender, bool clear)
        {
            IsOpen = false;
            this.PlacementTarget = sender;
            // Cleared so a later Accept click does not reach the callback of a previous caller.
            this.AcceptAction = null;

            if (clear)
            {
                // With clear set, the pending operation, the history and the value are all reset,
                // so the next Open starts empty.
                calculator.Reset();
                calculator.ClearHistory();
                calculator.Value = 0;
            }
        }

        private void SetFocus()
        {
            if (!IsOpen) return;

            Focus();
            calculator.Focus();
        }

        private void SetValue(decimal value)
        {
            calculator.Reset();

            (calculator as DevExp.ICalculatorViewOwner).SetValue(value);
            // The accept button stays disabled until the display text changes with no error.
            calcTextEdit.Text = value.ToString();
            acceptButton.IsEnabled = false;
        }

        private void PrepeareOnOpen()
        {
            SetValue(Value);
            SetFocus();
        }

        #region EVENTS

        private void FlyoutControl_Loaded(object sender, RoutedEventArgs e)
        {
            // These value-change hooks drive the open sequence and keep the display mirror and the
            // accept button in step.
            DependencyPropertyDescriptor.FromProperty(FlyoutBase.IsOpenProperty, typeof(FlyoutBase)).AddValueChanged(sender, FlyoutControl_IsOpenChanged);
            DependencyPropertyDescriptor.FromProperty(DevExpress.Xpf.Editors.Calculator.DisplayTextProperty, typeof(DevExpress.Xpf.Editors.PopupCalcEditCalculator)).AddValueChanged(calculator, PopupCalcEditCalculator_DisplayTextPropertyChanged);
            DependencyPropertyDescriptor.FromProperty(DevExpress.Xpf.Editors.Calculator.HasErrorProperty, typeof(DevExpress.Xpf.Editors.PopupCalcEditCalculator)).AddValueChanged(calculator, PopupCalcEditCalculator_HasErrorProperty);
        }

        private void FlyoutControl_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Losing keyboard focus closes the flyout through CloseCommand, when one is set.
            CloseCommand?.Execute(sender);
        }

        private void FlyoutControl_IsOpenChanged(object sender, EventArgs e)
        {
            if (this.IsOpen)
            {
                // The wait runs on the thread pool; the calculator is touched only after the call
                // is marshalled back at Input priority.
                Task.Run(() =>
                {
                    Task.Delay(400).Wait();
                    System.Windows.Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(PrepeareOnOpen));
                });
            }
        }

        private void PopupCalcEditCalculator_DisplayTextPropertyChanged(object sender, EventArgs e)
        {
            if (!this.IsOpen) return;

            calcTextEdit.Text = calculator.DisplayText;
            acceptButton.IsEnabled = !calculator.HasError;
        }

        private void PopupCalcEditCalculator_HasErrorProperty(object sender, EventArgs e)
        {
            if (!this.IsOpen) return;

            acceptButton.IsEnabled = false;
        }

        private void AcceptButton_Click(object sender, RoutedEventArgs e)
        {
            if (!calculator.HasError)
            {
                // The calculator's numeric value is passed, not the text shown in calcTextEdit.
                AcceptAction?.Invoke(calculator.Value);
            }
        }

        #endregion EVENTS
    }
}
