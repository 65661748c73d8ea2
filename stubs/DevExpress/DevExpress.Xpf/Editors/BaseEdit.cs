// Stand-in for DevExpress.Xpf.Editors.BaseEdit and TextEditBase (DevExpress WPF editors): replaces the base of the
// DevExpress editors with a WPF Control that holds the edited value (EditValue, two-way by default) and raises
// EditValueChanged; TextEditBase adds the text and the TextBox-like settings that its default template passes on
// to a TextBox.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;

namespace DevExpress.Xpf.Editors
{
    /// <summary>
    /// Editors built on a WPF Control that keep EditValue and Text in step. Setting EditValue
    /// writes its string form into Text. A Text change, typed through the template's TextBox (bound
    /// two-way on every keystroke), becomes the new EditValue, and the synchronizing flag stops the
    /// echo. Each EditValue change raises EditValueChanged, and DisplayText raises
    /// CustomDisplayText on every read. Caret, selection and line queries go to the template's
    /// TextBox once OnApplyTemplate has found it, and to stored fields and a newline count before
    /// that. HyperlinkEdit starts the link as a process on a Ctrl+left-button release unless a
    /// RequestNavigation handler sets Handled.
    /// </summary>
    public delegate void EditValueChangedEventHandler(object sender, EditValueChangedEventArgs e);

    public class EditValueChangedEventArgs : RoutedEventArgs
    {
        public EditValueChangedEventArgs(object oldValue, object newValue)
            : base(BaseEdit.EditValueChangedEvent)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; private set; }
        public object NewValue { get; private set; }
    }

    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);

    /// <summary>Lets a handler set the text shown for the edit value (DisplayText, with Handled set).</summary>
    public class CustomDisplayTextEventArgs : RoutedEventArgs
    {
        public CustomDisplayTextEventArgs(RoutedEvent routedEvent, object source, object editValue, string displayText)
            : base(routedEvent, source)
        {
            EditValue = editValue;
            DisplayText = displayText;
        }

        public object EditValue { get; private set; }
        public string DisplayText { get; set; }
    }

    public class BaseEdit : Control
    {
        public static readonly RoutedEvent CustomDisplayTextEvent = EventManager.RegisterRoutedEvent("CustomDisplayText", RoutingStrategy.Direct, typeof(CustomDisplayTextEventHandler), typeof(BaseEdit));

        public event CustomDisplayTextEventHandler CustomDisplayText
        {
            add { AddHandler(CustomDisplayTextEvent, value); }
            remove { RemoveHandler(CustomDisplayTextEvent, value); }
        }

        /// <summary>The text shown for the edit value; a CustomDisplayText handler may replace it.</summary>
        public string DisplayText
        {
            get
            {
                var args = new CustomDisplayTextEventArgs(CustomDisplayTextEvent, this, EditValue, GetDisplayText());
                RaiseEvent(args);
                return args.DisplayText;
            }
        }

        protected virtual string GetDisplayText()
        {
            return EditValue == null ? string.Empty : Convert.ToString(EditValue);
        }

        public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register("EditValue", typeof(object), typeof(BaseEdit),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((BaseEdit)d).OnEditValueChanged(e.OldValue, e.NewValue)));

        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(BaseEdit), new PropertyMetadata(false));

        /// <summary>The editor that an element belongs to (set on the editor and inherited by its popup content).</summary>
        public static readonly DependencyProperty OwnerEditProperty = DependencyProperty.RegisterAttached("OwnerEdit", typeof(BaseEdit), typeof(BaseEdit),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        public static readonly RoutedEvent EditValueChangedEvent = EventManager.RegisterRoutedEvent("EditValueChanged", RoutingStrategy.Direct, typeof(EditValueChangedEventHandler), typeof(BaseEdit));

        public BaseEdit()
        {
            SetOwnerEdit(this, this);
        }

        public static BaseEdit GetOwnerEdit(DependencyObject element)
        {
            return (BaseEdit)element.GetValue(OwnerEditProperty);
        }

        public static void SetOwnerEdit(DependencyObject element, BaseEdit value)
        {
            element.SetValue(OwnerEditProperty, value);
        }

        public object EditValue
        {
            get { return GetValue(EditValueProperty); }
            set { SetValue(EditValueProperty, value); }
        }

        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        public event EditValueChangedEventHandler EditValueChanged
        {
            add { AddHandler(EditValueChangedEvent, value); }
            remove { RemoveHandler(EditValueChangedEvent, value); }
        }

        protected virtual void OnEditValueChanged(object oldValue, object newValue)
        {
            RaiseEvent(new EditValueChangedEventArgs(oldValue, newValue));
        }

        /// <summary>Called with every key the editor sees, before the editor handles it.</summary>
        protected virtual void BeforePreviewKeyDown(KeyEventArgs e)
        {
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            BeforePreviewKeyDown(e);
            if (!e.Handled)
                base.OnPreviewKeyDown(e);
        }
    }

    public class TextEditBase : BaseEdit
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(TextEditBase),
            new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((TextEditBase)d).OnTextChanged((string)e.OldValue, (string)e.NewValue)));

        public static readonly DependencyProperty AcceptsReturnProperty = DependencyProperty.Register("AcceptsReturn", typeof(bool), typeof(TextEditBase), new PropertyMetadata(false));

        public static readonly DependencyProperty TextWrappingProperty = DependencyProperty.Register("TextWrapping", typeof(TextWrapping), typeof(TextEditBase), new PropertyMetadata(TextWrapping.NoWrap));

        public static readonly DependencyProperty TextTrimmingProperty = DependencyProperty.Register("TextTrimming", typeof(TextTrimming), typeof(TextEditBase), new PropertyMetadata(TextTrimming.None));

        public static readonly DependencyProperty VerticalScrollBarVisibilityProperty = DependencyProperty.Register("VerticalScrollBarVisibility", typeof(ScrollBarVisibility), typeof(TextEditBase),
            new PropertyMetadata(ScrollBarVisibility.Hidden));

        public static readonly DependencyProperty SelectAllOnGotFocusProperty = DependencyProperty.Register("SelectAllOnGotFocus", typeof(bool), typeof(TextEditBase), new PropertyMetadata(true));

        /// <summary>
        /// MaskType and Mask are only stored in this stub and nothing applies them to typed text,
        /// whereas DevExpress editors restrict and format input by their mask.
        /// </summary>
        public static readonly DependencyProperty MaskTypeProperty = DependencyProperty.Register("MaskType", typeof(MaskType), typeof(TextEditBase), new PropertyMetadata(MaskType.None));

        public static readonly DependencyProperty MaskProperty = DependencyProperty.Register("Mask", typeof(string), typeof(TextEditBase), new PropertyMetadata(string.Empty));

        private bool synchronizing;

        static TextEditBase()
        {
            TemplateProperty.OverrideMetadata(typeof(TextEditBase), new FrameworkPropertyMetadata(CreateTemplate()));
        }

        /// <summary>The default look: a TextBox bound to Text and to the TextBox-like settings of the editor.</summary>
        private static ControlTemplate CreateTemplate()
        {
            var textBox = new FrameworkElementFactory(typeof(TextBox), "PART_Editor");
            textBox.SetBinding(TextBox.TextProperty, new Binding("Text") { RelativeSource = RelativeSource.TemplatedParent, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            textBox.SetBinding(TextBoxBase.IsReadOnlyProperty, new Binding("IsReadOnly") { RelativeSource = RelativeSource.TemplatedParent });
            textBox.SetBinding(TextBoxBase.AcceptsReturnProperty, new Binding("AcceptsReturn") { RelativeSource = RelativeSource.TemplatedParent });
            textBox.SetBinding(TextBox.TextWrappingProperty, new Binding("TextWrapping") { RelativeSource = RelativeSource.TemplatedParent });
            textBox.SetBinding(TextBoxBase.VerticalScrollBarVisibilityProperty, new Binding("VerticalScrollBarVisibility") { RelativeSource = RelativeSource.TemplatedParent });
            textBox.SetBinding(Control.HorizontalContentAlignmentProperty, new Binding("HorizontalContentAlignment") { RelativeSource = RelativeSource.TemplatedParent });
            textBox.SetBinding(Control.VerticalContentAlignmentProperty, new Binding("VerticalContentAlignment") { RelativeSource = RelativeSource.TemplatedParent });
            return new ControlTemplate(typeof(TextEditBase)) { VisualTree = textBox };
        }

        /// <summary>The TextBox of the template (PART_Editor); null before the template is applied.</summary>
        public FrameworkElement EditCore { get; private set; }

        private TextBox EditBox
        {
            get { return EditCore as TextBox; }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            EditCore = GetTemplateChild("PART_Editor") as FrameworkElement;
        }

        /// <summary>The text as being edited (the TextBox's text while the template is applied).</summary>
        public string EditText
        {
            get { return EditBox != null ? EditBox.Text : (Text ?? string.Empty); }
        }

        private int caretIndex;
        private int selectionStart;
        private int selectionLength;

        public int CaretIndex
        {
            get { return EditBox != null ? EditBox.CaretIndex : caretIndex; }
            set { if (EditBox != null) EditBox.CaretIndex = value; else caretIndex = selectionStart = value; }
        }

        public int SelectionStart
        {
            get { return EditBox != null ? EditBox.SelectionStart : selectionStart; }
            set { if (EditBox != null) EditBox.SelectionStart = value; else caretIndex = selectionStart = value; }
        }

        public int SelectionLength
        {
            get { return EditBox != null ? EditBox.SelectionLength : selectionLength; }
            set { if (EditBox != null) EditBox.SelectionLength = value; else selectionLength = value; }
        }

        public int LineCount
        {
            get { return EditBox != null && EditBox.LineCount >= 0 ? EditBox.LineCount : EditText.Split('\n').Length; }
        }

        public int GetLineIndexFromCharacterIndex(int charIndex)
        {
            if (EditBox != null && EditBox.LineCount >= 0) return EditBox.GetLineIndexFromCharacterIndex(charIndex);
            string text = EditText;
            int line = 0;
            for (int i = 0; i < charIndex && i < text.Length; i++)
                if (text[i] == '\n') line++;
            return line;
        }

        public int GetCharacterIndexFromLineIndex(int lineIndex)
        {
            if (EditBox != null && EditBox.LineCount >= 0) return EditBox.GetCharacterIndexFromLineIndex(lineIndex);
            string text = EditText;
            int index = 0;
            for (int line = 0; line < lineIndex; line++)
            {
                int next = text.IndexOf('\n', index);
                if (next < 0) return -1;
                index = next + 1;
            }
            return index;
        }

        /// <summary>Selects the whole text.</summary>
        public void SelectAll()
        {
            if (EditBox != null) EditBox.SelectAll();
            else
            {
                selectionStart = 0;
                selectionLength = EditText.Length;
            }
        }

        /// <summary>Whether the text is selected when the editor gets the keyboard focus.</summary>
        public bool SelectAllOnGotFocus
        {
            get { return (bool)GetValue(SelectAllOnGotFocusProperty); }
            set { SetValue(SelectAllOnGotFocusProperty, value); }
        }

        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnGotKeyboardFocus(e);
            if (SelectAllOnGotFocus && ReferenceEquals(e.NewFocus, EditCore)) SelectAll();
        }

        protected override string GetDisplayText()
        {
            return Text ?? string.Empty;
        }

        /// <summary>Removes the selected text.</summary>
        public void Delete()
        {
            int start = SelectionStart, length = SelectionLength;
            string text = EditText;
            if (length <= 0 || start >= text.Length) return;
            OnTextChanged(Text, text.Remove(start, Math.Min(length, text.Length - start)));
            CaretIndex = start;
            SelectionLength = 0;
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public bool AcceptsReturn
        {
            get { return (bool)GetValue(AcceptsReturnProperty); }
            set { SetValue(AcceptsReturnProperty, value); }
        }

        public TextWrapping TextWrapping
        {
            get { return (TextWrapping)GetValue(TextWrappingProperty); }
            set { SetValue(TextWrappingProperty, value); }
        }

        public TextTrimming TextTrimming
        {
            get { return (TextTrimming)GetValue(TextTrimmingProperty); }
            set { SetValue(TextTrimmingProperty, value); }
        }

        public ScrollBarVisibility VerticalScrollBarVisibility
        {
            get { return (ScrollBarVisibility)GetValue(VerticalScrollBarVisibilityProperty); }
            set { SetValue(VerticalScrollBarVisibilityProperty, value); }
        }

        public MaskType MaskType
        {
            get { return (MaskType)GetValue(MaskTypeProperty); }
            set { SetValue(MaskTypeProperty, value); }
        }

        public string Mask
        {
            get { return (string)GetValue(MaskProperty); }
            set { SetValue(MaskProperty, value); }
        }

        /// <summary>The text shows the edit value.</summary>
        protected override void OnEditValueChanged(object oldValue, object newValue)
        {
            if (!synchronizing)
            {
                synchronizing = true;
                try { Text = newValue == null ? string.Empty : Convert.ToString(newValue); }
                finally { synchronizing = false; }
            }
            base.OnEditValueChanged(oldValue, newValue);
        }

        /// <summary>Sets the text (when it differs); typed text becomes the edit value.</summary>
        protected virtual void OnTextChanged(string oldText, string text)
        {
            if (Text != text)
            {
                Text = text;
                return;
            }
            if (synchronizing) return;
            synchronizing = true;
            try { EditValue = text; }
            finally { synchronizing = false; }
        }
    }

    public class TextEdit : TextEditBase
    {
    }

    public delegate void HyperlinkEditRequestNavigationEventHandler(object sender, HyperlinkEditRequestNavigationEventArgs e);

    /// <summary>Raised before the link is opened; a handler may change NavigationUrl or set Handled to stop it.</summary>
    public class HyperlinkEditRequestNavigationEventArgs : RoutedEventArgs
    {
        public HyperlinkEditRequestNavigationEventArgs(RoutedEvent routedEvent, object source, string navigationUrl)
            : base(routedEvent, source)
        {
            NavigationUrl = navigationUrl;
        }

        public string NavigationUrl { get; set; }
    }

    /// <summary>A text editor holding a link; Ctrl+click opens it (after RequestNavigation).</summary>
    public class HyperlinkEdit : TextEdit
    {
        public static readonly RoutedEvent RequestNavigationEvent = EventManager.RegisterRoutedEvent("RequestNavigation", RoutingStrategy.Direct, typeof(HyperlinkEditRequestNavigationEventHandler), typeof(HyperlinkEdit));

        public event HyperlinkEditRequestNavigationEventHandler RequestNavigation
        {
            add { AddHandler(RequestNavigationEvent, value); }
            remove { RemoveHandler(RequestNavigationEvent, value); }
        }

        protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonUp(e);
            if ((Keyboard.Modifiers & ModifierKeys.Control) == 0 || string.IsNullOrWhiteSpace(Text)) return;
            var args = new HyperlinkEditRequestNavigationEventArgs(RequestNavigationEvent, this, Text);
            RaiseEvent(args);
            if (!args.Handled && !string.IsNullOrWhiteSpace(args.NavigationUrl))
                System.Diagnostics.Process.Start(args.NavigationUrl);
            e.Handled = true;
        }
    }

    public enum MaskType
    {
        None,
        Simple,
        Regular,
        RegEx,
        Numeric,
        DateTime,
        DateTimeAdvancingCaret,
        TimeSpan,
        TimeSpanAdvancingCaret,
        DateOnly,
        TimeOnly
    }
}
