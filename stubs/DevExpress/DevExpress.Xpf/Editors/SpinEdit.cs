// Stand-in for DevExpress.Xpf.Editors.SpinEdit (DevExpress WPF editors): replaces the numeric spin editor with a
// ButtonEdit whose EditValue is a decimal that the up/down keys change by Increment (raising Spin first).
using System;
using System.Windows;
using System.Windows.Input;

namespace DevExpress.Xpf.Editors
{
    public delegate void SpinEventHandler(object sender, SpinEventArgs e);

    public class SpinEventArgs : RoutedEventArgs
    {
        public SpinEventArgs(RoutedEvent routedEvent, bool isSpinUp)
            : base(routedEvent)
        {
            IsSpinUp = isSpinUp;
        }

        public bool IsSpinUp { get; private set; }
    }

    public class SpinEdit : ButtonEdit
    {
        public static readonly DependencyProperty IncrementProperty = DependencyProperty.Register("Increment", typeof(decimal), typeof(SpinEdit), new PropertyMetadata(1m));

        public static readonly RoutedEvent SpinEvent = EventManager.RegisterRoutedEvent("Spin", RoutingStrategy.Direct, typeof(SpinEventHandler), typeof(SpinEdit));

        public static readonly DependencyProperty EditValueTypeProperty = DependencyProperty.Register("EditValueType", typeof(Type), typeof(SpinEdit), new PropertyMetadata(typeof(decimal)));

        /// <summary>The type the edit value is given in (decimal by default).</summary>
        public Type EditValueType
        {
            get { return (Type)GetValue(EditValueTypeProperty); }
            set { SetValue(EditValueTypeProperty, value); }
        }

        public decimal Increment
        {
            get { return (decimal)GetValue(IncrementProperty); }
            set { SetValue(IncrementProperty, value); }
        }

        public event SpinEventHandler Spin
        {
            add { AddHandler(SpinEvent, value); }
            remove { RemoveHandler(SpinEvent, value); }
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if ((e.Key == Key.Up || e.Key == Key.Down) && !IsReadOnly)
            {
                var args = new SpinEventArgs(SpinEvent, e.Key == Key.Up);
                RaiseEvent(args);
                if (!args.Handled)
                {
                    // This stub sets no MinValue or MaxValue limit on the new value, unlike
                    // DevExpress SpinEdit, which keeps a spun value within those bounds.
                    decimal value = EditValue == null ? 0m : Convert.ToDecimal(EditValue);
                    decimal result = args.IsSpinUp ? value + Increment : value - Increment;
                    Type type = Nullable.GetUnderlyingType(EditValueType) ?? EditValueType;
                    EditValue = type == typeof(decimal) ? result : Convert.ChangeType(result, type);
                }
                e.Handled = true;
                return;
            }
            base.OnPreviewKeyDown(e);
        }
    }
}
