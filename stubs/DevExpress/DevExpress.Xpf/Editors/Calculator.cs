// Stand-in for the DevExpress WPF calculator (DevExpress.Xpf.Editors.Calculator, PopupCalcEditCalculator,
// ICalculatorViewOwner): replaces it with a keyboard calculator control: digits and the decimal separator build the
// number shown (DisplayText), + - * / apply to the value kept, Enter or = gives the result (Value), Escape resets;
// dividing by zero sets HasError until the next reset.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DevExpress.Xpf.Editors
{
    public interface ICalculatorViewOwner
    {
        void SetValue(decimal value);
    }

    public class Calculator : Control, ICalculatorViewOwner
    {
        private static readonly DependencyPropertyKey DisplayTextPropertyKey = DependencyProperty.RegisterReadOnly("DisplayText", typeof(string), typeof(Calculator), new PropertyMetadata("0"));
        public static readonly DependencyProperty DisplayTextProperty = DisplayTextPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey HasErrorPropertyKey = DependencyProperty.RegisterReadOnly("HasError", typeof(bool), typeof(Calculator), new PropertyMetadata(false));
        public static readonly DependencyProperty HasErrorProperty = HasErrorPropertyKey.DependencyProperty;

        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(decimal), typeof(Calculator),
            new FrameworkPropertyMetadata(0m, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((Calculator)d).OnValueChanged((decimal)e.NewValue)));

        private readonly List<string> history = new List<string>();
        private decimal accumulator;
        private char pendingOperator;
        private string input = string.Empty;

        public Calculator()
        {
            Focusable = true;
        }

        public string DisplayText
        {
            get { return (string)GetValue(DisplayTextProperty); }
        }

        public bool HasError
        {
            get { return (bool)GetValue(HasErrorProperty); }
        }

        public decimal Value
        {
            get { return (decimal)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        private void OnValueChanged(decimal value)
        {
            if (input.Length == 0) SetValue(DisplayTextPropertyKey, value.ToString(CultureInfo.CurrentCulture));
        }

        /// <summary>Starts over: no pending operation, no error, the value shown is zero.</summary>
        public void Reset()
        {
            accumulator = 0m;
            pendingOperator = '\0';
            input = string.Empty;
            SetValue(HasErrorPropertyKey, false);
            Value = 0m;
            SetValue(DisplayTextPropertyKey, "0");
        }

        /// <summary>Forgets the operations done so far.</summary>
        public void ClearHistory()
        {
            history.Clear();
        }

        void ICalculatorViewOwner.SetValue(decimal value)
        {
            input = string.Empty;
            accumulator = value;
            Value = value;
            SetValue(DisplayTextPropertyKey, value.ToString(CultureInfo.CurrentCulture));
        }

        protected override void OnTextInput(TextCompositionEventArgs e)
        {
            base.OnTextInput(e);
            foreach (char c in e.Text) Press(c);
            e.Handled = true;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Key == Key.Enter) { Press('='); e.Handled = true; }
            else if (e.Key == Key.Escape) { Reset(); e.Handled = true; }
            else if (e.Key == Key.Back && input.Length > 0)
            {
                input = input.Substring(0, input.Length - 1);
                SetValue(DisplayTextPropertyKey, input.Length == 0 ? "0" : input);
                e.Handled = true;
            }
        }

        private void Press(char c)
        {
            if (HasError && c != '=') return;
            string separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            if (char.IsDigit(c) || ((c == ',' || c == '.') && !input.Contains(separator)))
            {
                input += char.IsDigit(c) ? c.ToString() : separator;
                SetValue(DisplayTextPropertyKey, input);
                return;
            }
            if ("+-*/=".IndexOf(c) < 0) return;
            decimal operand = input.Length > 0 ? decimal.Parse(input, CultureInfo.CurrentCulture) : Value;
            input = string.Empty;
            decimal result = operand;
            if (pendingOperator != '\0')
            {
                if (pendingOperator == '/' && operand == 0m)
                {
                    SetValue(HasErrorPropertyKey, true);
                    SetValue(DisplayTextPropertyKey, "Error");
                    pendingOperator = '\0';
                    return;
                }
                switch (pendingOperator)
                {
                    case '+': result = accumulator + operand; break;
                    case '-': result = accumulator - operand; break;
                    case '*': result = accumulator * operand; break;
                    case '/': result = accumulator / operand; break;
                }
                history.Add(accumulator + " " + pendingOperator + " " + operand + " = " + result);
            }
            accumulator = result;
            pendingOperator = c == '=' ? '\0' : c;
            Value = result;
            SetValue(DisplayTextPropertyKey, result.ToString(CultureInfo.CurrentCulture));
        }
    }

    public class PopupCalcEditCalculator : Calculator
    {
    }
}
