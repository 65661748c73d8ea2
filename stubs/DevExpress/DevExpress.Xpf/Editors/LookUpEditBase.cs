// Stand-in for the DevExpress WPF list editors (DevExpress.Xpf.Editors: LookUpEditBase, ComboBoxEdit): replaces them
// with a popup editor that holds a list (ItemsSource), the selected item and its value (ValueMember) as EditValue,
// and shows the DisplayMember of the selected item as text.
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace DevExpress.Xpf.Editors
{
    public delegate void ProcessNewValueEventHandler(DependencyObject sender, ProcessNewValueEventArgs e);

    /// <summary>Raised when text typed into a list editor matches no item.</summary>
    public class ProcessNewValueEventArgs : RoutedEventArgs
    {
        public ProcessNewValueEventArgs(RoutedEvent routedEvent, string displayText)
            : base(routedEvent)
        {
            DisplayText = displayText;
        }

        public string DisplayText { get; private set; }
    }

    public class LookUpEditBase : PopupBaseEdit
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(object), typeof(LookUpEditBase),
            new PropertyMetadata(null, (d, e) => ((LookUpEditBase)d).SyncSelectedItem()));

        public static readonly DependencyProperty DisplayMemberProperty = DependencyProperty.Register("DisplayMember", typeof(string), typeof(LookUpEditBase), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty ValueMemberProperty = DependencyProperty.Register("ValueMember", typeof(string), typeof(LookUpEditBase), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(object), typeof(LookUpEditBase),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((LookUpEditBase)d).OnSelectedItemChanged(e.NewValue)));

        public static readonly RoutedEvent ProcessNewValueEvent = EventManager.RegisterRoutedEvent("ProcessNewValue", RoutingStrategy.Direct, typeof(ProcessNewValueEventHandler), typeof(LookUpEditBase));

        private bool selecting;

        public object ItemsSource
        {
            get { return GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public string DisplayMember
        {
            get { return (string)GetValue(DisplayMemberProperty); }
            set { SetValue(DisplayMemberProperty, value); }
        }

        public string ValueMember
        {
            get { return (string)GetValue(ValueMemberProperty); }
            set { SetValue(ValueMemberProperty, value); }
        }

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        /// <summary>The items chosen when the editor allows more than one.</summary>
        public System.Collections.ObjectModel.ObservableCollection<object> SelectedItems { get; } = new System.Collections.ObjectModel.ObservableCollection<object>();

        public event ProcessNewValueEventHandler ProcessNewValue
        {
            add { AddHandler(ProcessNewValueEvent, value); }
            remove { RemoveHandler(ProcessNewValueEvent, value); }
        }

        protected IEnumerable Items
        {
            get { return ItemsSource as IEnumerable ?? Enumerable.Empty<object>(); }
        }

        private static object GetMember(object item, string member)
        {
            if (item == null || string.IsNullOrEmpty(member)) return item;
            PropertyDescriptor property = TypeDescriptor.GetProperties(item).Find(member, false);
            return property != null ? property.GetValue(item) : null;
        }

        private void OnSelectedItemChanged(object item)
        {
            if (selecting) return;
            selecting = true;
            try { EditValue = GetMember(item, ValueMember); }
            finally { selecting = false; }
            Text = Convert.ToString(GetMember(item, DisplayMember));
        }

        protected override void OnEditValueChanged(object oldValue, object newValue)
        {
            base.OnEditValueChanged(oldValue, newValue);
            SyncSelectedItem();
        }

        private void SyncSelectedItem()
        {
            if (selecting) return;
            selecting = true;
            try
            {
                object value = EditValue;
                SelectedItem = Items.Cast<object>().FirstOrDefault(i => Equals(GetMember(i, ValueMember), value));
                if (SelectedItem != null) Text = Convert.ToString(GetMember(SelectedItem, DisplayMember));
            }
            finally { selecting = false; }
        }

        /// <summary>When the focus leaves the editor, typed text that matches no item's display text is offered through ProcessNewValue.</summary>
        protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnIsKeyboardFocusWithinChanged(e);
            if ((bool)e.NewValue || IsPopupOpen) return;
            string text = EditText;
            if (string.IsNullOrEmpty(text)) return;
            object match = Items.Cast<object>().FirstOrDefault(i => Convert.ToString(GetMember(i, DisplayMember)) == text);
            if (match != null)
                SelectedItem = match;
            else
                RaiseEvent(new ProcessNewValueEventArgs(ProcessNewValueEvent, text));
        }
    }

    public class ComboBoxEdit : LookUpEditBase
    {
    }
}
