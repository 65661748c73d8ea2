/*
 * Builds a two-column table of input rows from a list of value definitions, one row per value or
 * per radio choice, and collects what the user entered. Initialize clears the table and calls
 * _SetControl for each definition; _SetControl may load a stored value from FConfig, lays out a
 * caption and an editor, and records in _vals the TextBox whose Text is that value's result. Check
 * boxes and radio buttons copy their state into TextBoxes that are never placed on screen.
 * GetReturnValues then reads every recorded TextBox, first writing autosaved values back to
 * FConfig.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Lorvomex.Common.Defs;

namespace PrilaDex.UI.Controls
{
    public partial class InteligentValues : UserControl
    {
        /// <summary>
        /// Prefix joined to each value's Id to form its FConfig key; _SetControl reads and
        /// GetReturnValues writes under the same key, so both must build it identically.
        /// </summary>
        private static readonly string _id = "54130a54-0625-4428-a3db-35c941bcc639";
        /// <summary>
        /// First plain text box created; the Load handler focuses it and selects all its text.
        /// </summary>
        private TextBox _first;
        /// <summary>
        /// Off-screen TextBox holding the key of the checked radio button, kept current by
        /// rb_CheckedChanged.
        /// </summary>
        private TextBox _radio;
        /// <summary>
        /// Set when a text value asks for focus; read by SelectControlFocus.
        /// </summary>
        private bool selectControl;

        /// <summary>
        /// Keyed by value Id, pairing each definition with the TextBox whose Text is its result.
        /// Label-type values get no entry, so they never appear in GetReturnValues. A duplicate Id
        /// makes Add throw, which _SetControl reports as an error result.
        /// </summary>
        private Dictionary<string, KeyValuePair<IInteligentTextValue, TextBox>> _vals;

        public InteligentValues()
        {
            InitializeComponent();
            this._vals = new Dictionary<string,KeyValuePair<IInteligentTextValue,TextBox>>();
            this.selectControl = false;
        }

        /// <summary>
        /// Rows are built in list order and building stops at the first error result. A null list
        /// throws inside the try and comes back as an error result.
        /// </summary>
        public IResult Initialize(List<IInteligentTextValue> values)
        {
            CResult res = new CResult("InteligentValues.Initialize");

            try
            {
                this._vals.Clear();
                this.tlpMain.Controls.Clear();
                foreach (IInteligentTextValue val in values)
                    if (res.Add(_SetControl(val)).Error) return res;
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        public IResult _______InitializeSimple(bool useValueMasking, Dictionary<string, KeyValuePair<string, string>> values)
        {
            CResult res = new CResult("InteligentValues.InitializeSimple");

            try
            {
                this._vals.Clear();
                this.tlpMain.Controls.Clear();
                foreach (KeyValuePair<string, KeyValuePair<string, string>> val in values)
                {
                    return res;
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        /// <summary>
        /// On success the output maps each Id to its current text. Because returnValues is assigned
        /// only after the loop, any error or exception leaves it null.
        /// </summary>
        public IResult GetReturnValues(out Dictionary<string, string> returnValues)
        {
            CResult res = new CResult("InteligentValues.InitializeAutoSave");
            returnValues = null;
            try
            {
                Dictionary<string, string> returns = new Dictionary<string, string>();
                foreach (KeyValuePair<IInteligentTextValue, TextBox> val in this._vals.Values)
                {
                    // The write-back happens before the Id is added, so a failed save returns at
                    // once and no partial dictionary is handed out.
                    if (val.Key.Type == EInteligentTextValueType.Autosavedvalue)
                        if (res.Add(FConfig.SetEntityValue(_id + val.Key.Id, val.Value.Text, val.Key.Source)).Error) return res;

                    returns.Add(val.Key.Id, val.Value.Text);
                }

                returnValues = returns;
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        /// <summary>
        /// A null definition adds no row but still syncs the control height.
        /// </summary>
        private IResult _SetControl(IInteligentTextValue val)
        {
            CResult res = new CResult("InteligentValues.InitializeAutoSave");

            try
            {
                if (val != null)
                {
                    // Used for label and text-box values; for autosaved values it is replaced by
                    // the stored text.
                    string value = val.Value;

                    if (val.Type == EInteligentTextValueType.Autosavedvalue)
                    {
                        bool entityExists = false;
                        // A missing entity is first defined with an empty value, so the read below
                        // always has an entry to fetch.
                        if (res.Add(FConfig.EntityExists(_id + val.Id, val.Source, out entityExists)).Error) return res;

                        if (!entityExists)
                            if (res.Add(FConfig.DefineEntity(_id + val.Id, "", val.Source)).Error) return res;

                        if (res.Add(FConfig.GetEntityValue<string>(_id + val.Id, val.Source, out value)).Error) return res;
                    }

                    // The first row reuses the designer's single row; each later value adds an
                    // auto-sized row and 30 pixels. Three text values give RowCount 3 and Height
                    // 90.
                    if (this.tlpMain.Controls.Count == 0)
                    {
                        this.tlpMain.RowCount = 1;
                        this.tlpMain.RowStyles.Clear();
                        this.tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                        this.tlpMain.Height = 30;
                    }
                    else
                    {
                        this.tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                        this.tlpMain.RowCount++;
                        this.tlpMain.Height += 30;
                    }

                    // Only a check box is shown, in column 1, with the caption in column 0.
                    if (val.Type == EInteligentTextValueType.Valuemasked)
                    {
                        TextBox txt = new TextBox();
                        txt.Text = val.Value;

                        CheckBox chk = new CheckBox();
                        chk.Tag = txt;
                        chk.Padding = new Padding(12, 2, 2, 2);
                        // val.Value must be Boolean text such as "True" or "false"; any other text
                        // makes bool.Parse throw, which the catch returns as an error.
                        chk.Checked = bool.Parse(val.Value);
                        chk.CheckedChanged += chk_CheckedChanged;
                        chk.Text = "";
                        chk.AutoSize = false;
                        chk.Dock = DockStyle.Fill;
                        this.tlpMain.Controls.Add(chk, 1, this.tlpMain.RowCount - 1);

                        Label lblm = new Label();
                        lblm.AutoSize = true;
                        lblm.Dock = DockStyle.Fill;
                        lblm.Margin = new Padding(0);
                        lblm.Padding = new Padding(30, 0, 10, 0);
                        lblm.Text = string.IsNullOrEmpty(val.Label) ? "" : val.Label + ":";
                        lblm.TextAlign = ContentAlignment.MiddleLeft;
                        this.tlpMain.Controls.Add(lblm, 0, this.tlpMain.RowCount - 1);
                        // The TextBox is not added to the table; chk_CheckedChanged keeps its Text
                        // equal to the check state.
                        this._vals.Add(val.Id, new KeyValuePair<IInteligentTextValue, TextBox>(val, txt));
                    }
                    else if (val.Type == EInteligentTextValueType.RadioValues)
                    {
                        // Every choice becomes a radio button spanning both columns, and the
                        // chosen key is tracked in _radio.
                        this._radio = new TextBox();
                        this._radio.Text = val.Value;

                        bool first = true;
                        foreach (var item in val.RadioValues)
                        {
                            // The first choice uses the row already added above; each later choice
                            // adds a fixed 30-pixel row. Three choices add two rows and 60 pixels.
                            if (first) first = false;
                            else
                            {
                                this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 30));
                                this.tlpMain.RowCount++;
                                this.tlpMain.Height += 30;
                            }

                            RadioButton check = new RadioButton();
                            check.Padding = new Padding(12, 2, 2, 2);
                            // The button whose key equals val.Value starts checked; Tag carries
                            // the key that rb_CheckedChanged copies into _radio.
                            check.Checked = item.Key == val.Value;
                            check.CheckedChanged += rb_CheckedChanged;
                            check.Text = item.Value;
                            check.AutoSize = false;
                            check.Dock = DockStyle.Fill;
                            check.Tag = item.Key;
                            this.tlpMain.Controls.Add(check, 0, this.tlpMain.RowCount - 1);
                            this.tlpMain.SetColumnSpan(check, 2);
                        }

                        this._vals.Add(val.Id, new KeyValuePair<IInteligentTextValue, TextBox>(val, this._radio));

                    }
                    else
                    {
                        // A caption is added for every non-Label type, even with an empty caption,
                        // so the editor always sits in column 1; a Label-type value gets one only
                        // when it has caption text.
                        if (!string.IsNullOrEmpty(val.Label) || val.Type != EInteligentTextValueType.Label)
                        {
                            Label lbl = new Label();
                            lbl.AutoSize = true;
                            lbl.Dock = DockStyle.Fill;
                            lbl.Margin = new Padding(0);
                            lbl.Padding = new Padding(30, 0, 10, 0);
                            lbl.Text = string.IsNullOrEmpty(val.Label) ? "" : val.Label + ":";
                            lbl.TextAlign = ContentAlignment.MiddleLeft;
                            this.tlpMain.Controls.Add(lbl, 0, this.tlpMain.RowCount - 1);
                        }

                        // Without a caption the value text spans both columns; with one, it sits
                        // in column 1 beside it.
                        if (val.Type == EInteligentTextValueType.Label)
                        {
                            Label lbl = new Label();
                            lbl.Dock = DockStyle.Fill;
                            lbl.Margin = new Padding(5);
                            lbl.Text = value;
                            lbl.AutoSize = true;
                            if (string.IsNullOrEmpty(val.Label))
                            {
                                this.tlpMain.Controls.Add(lbl, 0, this.tlpMain.RowCount - 1);
                                this.tlpMain.SetColumnSpan(lbl, 2);
                            }
                            else
                            {
                                this.tlpMain.Controls.Add(lbl, 1, this.tlpMain.RowCount - 1);
                            }
                        }
                        else
                        {
                            TextBox txt = new TextBox();
                            txt.UseSystemPasswordChar = val.UseMasking;
                            txt.Dock = DockStyle.Fill;
                            txt.Margin = new Padding(5);
                            txt.Text = value;
                            // A MaxLength of zero leaves the TextBox default limit in place.
                            if (val.TextMaxLength != 0)
                            {
                                txt.MaxLength = val.TextMaxLength;
                            }

                            // Selecting the box here records the request; SelectControlFocus
                            // reapplies it to the control later.
                            if (val.SetFocus)
                            {
                                txt.TabIndex = 0;
                                txt.Select();
                                selectControl = true;
                            }
                            this.tlpMain.Controls.Add(txt, 1, this.tlpMain.RowCount - 1);
                            if (this._first == null) this._first = txt;
                            this._vals.Add(val.Id, new KeyValuePair<IInteligentTextValue, TextBox>(val, txt));
                        }
                    }
                        
                }
                // Keeps the user control as tall as the table after each row is added.
                this.Height = this.tlpMain.Height;
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }
        /// <summary>
        /// Does nothing unless some value set SetFocus during building.
        /// </summary>
        public void SelectControlFocus()
        {
            if (this.selectControl)
            {
                this.Select();
            }
            
        }

        /// <summary>
        /// Runs once when the control is first shown, after Initialize has usually built the rows.
        /// </summary>
        private void InteligentValues_Load(object sender, EventArgs e)
        {
            if (this._first != null)
            {
                this._first.Focus();
                this._first.SelectAll();
            }
        }

        /// <summary>
        /// Unchecking a button raises the event too, so only the newly checked button writes its
        /// key.
        /// </summary>
        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;

            if (rb != null && rb.Tag != null && this._radio != null && rb.Checked)
                this._radio.Text = rb.Tag.ToString();
        }

        /// <summary>
        /// Stores "True" or "False", the same text bool.Parse accepted when the row was built.
        /// </summary>
        private void chk_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckBox chk = sender as CheckBox;

            if(chk != null && chk.Tag != null)
            {
                TextBox txt = chk.Tag as TextBox;
                if (txt != null)
                {
                    txt.Text = chk.Checked.ToString();
                }
            }
        }
    }
}
