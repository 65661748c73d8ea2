/*
 * Builds one column of a data-collection form as a WinForms control by stacking an image, a label,
 * nested rows, fields and one line of buttons from top to bottom. Place and AddButtons share the
 * running offset y: each placed control starts at y and moves it down. The order of calls in the
 * constructor therefore fixes the vertical order, and Height is read from y only after the last
 * one. Nested rows and buttons pass their clicks and value changes up through this column's
 * events. Each field reports its value through DataSet and is registered with the verification
 * object when one is given.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PrilaDex.LorvomexDataCollector.Client.Resources;

namespace PrilaDex.LorvomexDataCollector.Client.UI
{
    /// <summary>
    /// Kolumna wiersza formularza: kolejno od góry obrazek, etykieta, wiersze zagnieżdżone, pola
    /// (etykieta i pole edycji lub lista wyboru) i przyciski. Wysokość wynika z zawartości.
    /// </summary>
    public class XFormColumn : UserControl
    {
        /// <summary>
        /// Gap is both the outer margin of the column and the spacing between stacked controls, so
        /// the inner width loses it on both sides.
        /// </summary>
        private const int Gap = 4;

        private readonly ToolTip toolTip = new ToolTip();
        /// <summary>
        /// Starts at Gap to leave a top margin; after each placement it points at the top of the
        /// next control.
        /// </summary>
        private int y = Gap;

        public XFormColumn(FormColumn column, int requiredWidth, IVerification verification, Dictionary<string, string> existing)
        {
            // ColumnData and Width must be set before any Add call, because Place reads the
            // alignment and the width.
            ColumnData = column;
            Width = requiredWidth;
            Margin = new Padding(0);
            Padding = new Padding(0);

            // The result is kept at 1 or more for narrow columns: a requiredWidth of 6 gives 6 - 8
            // = -2, which becomes 1.
            int innerWidth = Math.Max(requiredWidth - 2 * Gap, 1);

            if (column.Image != null)
            {
                AddImage(column.Image, innerWidth);
            }
            if (column.Label != null)
            {
                AddLabel(column.Label, innerWidth);
            }
            if (column.Rows != null)
            {
                foreach (FormRow row in column.Rows)
                {
                    AddRow(row, innerWidth, verification, existing);
                }
            }
            if (column.Fields != null)
            {
                foreach (FormField field in column.Fields)
                {
                    if (field.FullData != null)
                    {
                        AddField(field.FullData, innerWidth, verification, existing);
                    }
                }
            }
            AddButtons(column, innerWidth);

            // y already includes the Gap after the last control, so that Gap becomes the bottom
            // margin. With only a label 20 high, the height is 4 + 20 + 4 = 28.
            Height = y;
        }

        public event ActionHandler SubmitClicked;
        public event ActionHandler CancelClicked;
        public event ActionHandler SkipClicked;
        public event ActionHandler<string, string> DataSet;

        public FormColumn ColumnData { get; private set; }

        private void Place(Control control, int width, int height)
        {
            // A right-aligned control is pushed against the right inner edge. With Width 200 and
            // width 100, x is 4 + (200 - 8 - 100) = 96, so the control ends at 196.
            control.SetBounds(ColumnData.Align == EAlign.Right ? Gap + Math.Max(Width - 2 * Gap - width, 0) : Gap, y, width, height);
            control.Anchor = AnchorStyles.Top | (ColumnData.Align == EAlign.Right ? AnchorStyles.Right : AnchorStyles.Left);
            Controls.Add(control);
            y += height + Gap;
        }

        private void AddImage(FormImage image, int innerWidth)
        {
            Image img = ImageManager.GetImage(image.Kind);
            if (img == null) { return; }
            PictureBox box = new PictureBox();
            box.SizeMode = PictureBoxSizeMode.Zoom;
            box.Image = img;
            // A wider image is scaled down to the column, keeping its proportions.
            int width = Math.Min(img.Width, innerWidth);
            // Integer arithmetic keeps the proportions: a 400x300 image in a 192-wide column gets
            // a height of 300 * 192 / 400 = 144. A zero width keeps the original height.
            int height = img.Width > 0 ? img.Height * width / img.Width : img.Height;
            Place(box, width, height);
        }

        private void AddLabel(FormLabel label, int innerWidth)
        {
            Label ctrl = new Label();
            ctrl.AutoSize = false;
            ctrl.Text = label.Text;
            ctrl.ForeColor = label.Color;
            FontStyle style = label.Underline ? FontStyle.Underline : FontStyle.Regular;
            ctrl.Font = new Font(Font.FontFamily, label.Size > 0 ? label.Size : Font.Size, style);
            ctrl.TextAlign = ColumnData.Align == EAlign.Right ? ContentAlignment.TopRight : ContentAlignment.TopLeft;
            // The text is measured with word wrapping at the inner width, so a long label takes as
            // many lines as it needs, plus Gap.
            Size size = TextRenderer.MeasureText(label.Text ?? string.Empty, ctrl.Font, new Size(innerWidth, int.MaxValue), TextFormatFlags.WordBreak);
            Place(ctrl, innerWidth, size.Height + Gap);
        }

        private void AddRow(FormRow row, int innerWidth, IVerification verification, Dictionary<string, string> existing)
        {
            XFormRow ctrl = new XFormRow(row, innerWidth, verification, existing);
            // The handlers check the events at click time, so subscribers added after construction
            // are still called.
            ctrl.SubmitClicked += () => { if (SubmitClicked != null) { SubmitClicked(); } };
            ctrl.CancelClicked += () => { if (CancelClicked != null) { CancelClicked(); } };
            ctrl.SkipClicked += () => { if (SkipClicked != null) { SkipClicked(); } };
            ctrl.DataSet += (key, value) => { if (DataSet != null) { DataSet(key, value); } };
            Place(ctrl, innerWidth, ctrl.Height);
        }

        private void AddField(Field field, int innerWidth, IVerification verification, Dictionary<string, string> existing)
        {
            Label caption = new Label();
            caption.AutoSize = false;
            caption.Text = field.Required ? field.Label + " *" : field.Label;
            Place(caption, innerWidth, caption.PreferredHeight);

            string current = null;
            if (existing != null && field.Name != null)
            {
                // If the key is absent, current stays null.
                existing.TryGetValue(field.Name, out current);
            }

            Control input;
            Func<string> value;
            if (field.Items != null && field.Items.Count > 0)
            {
                ComboBox combo = new ComboBox();
                combo.DropDownStyle = ComboBoxStyle.DropDownList;
                combo.DisplayMember = "Text";
                combo.ValueMember = "Value";
                combo.DataSource = new List<FieldItem>(field.Items);
                // Gives the combo its own binding context, so its items are bound before it is
                // added to a parent and the selection below can take effect.
                combo.BindingContext = new BindingContext();
                FieldItem selected = field.Items.Find((itm) => { return itm.Value == current; });
                combo.SelectedItem = selected;
                // Data binding would otherwise leave the first item selected; -1 shows no
                // selection when current matches no item's Value.
                if (selected == null) { combo.SelectedIndex = -1; }
                value = () => { FieldItem itm = combo.SelectedItem as FieldItem; return itm != null ? itm.Value : string.Empty; };
                // This handler is attached after the initial selection, so that selection raises
                // no DataSet here; it is reported further down instead. The text box works the
                // same way.
                combo.SelectedIndexChanged += (s, e) => { OnDataSet(field.Name, value()); };
                input = combo;
            }
            else
            {
                TextBox text = new TextBox();
                text.UseSystemPasswordChar = field.Type == EFieldType.Password;
                text.Text = current ?? string.Empty;
                value = () => { return text.Text; };
                text.TextChanged += (s, e) => { OnDataSet(field.Name, value()); };
                input = text;
            }
            if (!string.IsNullOrEmpty(field.Text))
            {
                toolTip.SetToolTip(input, field.Text);
            }
            Place(input, innerWidth, input.PreferredSize.Height);

            if (verification != null)
            {
                // The verification gets the value getter rather than a value, so it can read what
                // is in the control at any later time.
                verification.Register(field, input, value);
            }
            // A value known from earlier collections counts as entered.
            if (!string.IsNullOrEmpty(current))
            {
                // If a non-empty stored value matches no list item, value() returns an empty
                // string, and that empty string is what gets reported.
                OnDataSet(field.Name, value());
            }
        }

        private void OnDataSet(string key, string value)
        {
            if (DataSet != null)
            {
                DataSet(key, value);
            }
        }

        private void AddButtons(FormColumn column, int innerWidth)
        {
            List<Button> buttons = new List<Button>();
            AddButton(buttons, column.Submit, () => { if (SubmitClicked != null) { SubmitClicked(); } });
            AddButton(buttons, column.Cancel, () => { if (CancelClicked != null) { CancelClicked(); } });
            AddButton(buttons, column.Skip, () => { if (SkipClicked != null) { SkipClicked(); } });
            if (buttons.Count == 0) { return; }

            // The buttons stand in one line, from the column's aligned side.
            int total = 0;
            int height = 0;
            foreach (Button b in buttons)
            {
                total += b.Width + Gap;
                height = Math.Max(height, b.Height);
            }
            // total includes a Gap after every button, so the right-aligned start is Width -
            // total. Two 80-wide buttons in a 200-wide column give total 168 and x 32, so they
            // stand at 32 and 116 and end at 196.
            int x = column.Align == EAlign.Right ? Math.Max(Width - Gap - total + Gap, Gap) : Gap;
            foreach (Button b in buttons)
            {
                b.Location = new Point(x, y);
                b.Anchor = AnchorStyles.Top | (column.Align == EAlign.Right ? AnchorStyles.Right : AnchorStyles.Left);
                Controls.Add(b);
                x += b.Width + Gap;
            }
            // The line of buttons is as tall as its tallest button.
            y += height + Gap;
        }

        private void AddButton(List<Button> buttons, FormButton button, ActionHandler clicked)
        {
            // A hidden button is defined but not shown.
            if (button == null || button.Hidden) { return; }
            Button b = new Button();
            b.Text = button.Text;
            b.FlatStyle = FlatStyle.Flat;
            b.BackColor = button.BackColor;
            b.ForeColor = button.ForeColor;
            // The button's height and width are its preferred size plus padding, unless a positive
            // width is configured.
            b.Height = b.PreferredSize.Height + Gap;
            b.Width = button.Width > 0 ? button.Width : b.PreferredSize.Width + 2 * Gap;
            b.Click += (s, e) => { clicked(); };
            buttons.Add(b);
        }
    }
}
