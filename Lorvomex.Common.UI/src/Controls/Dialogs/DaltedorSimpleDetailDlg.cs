/*
 * Builds a dialog at run time from these parts, in order: optional read-only label/text rows, then
 * caption lines, then up to two input fields, then OK and cancel buttons. Each input field is a
 * text box for System.String or a date picker for System.DateTime. The main constructor passes a
 * running vertical offset y through the _Create helpers, which append controls to a local list and
 * advance y. The list is added to Controls only after everything is placed. Callers read the
 * entered values afterwards through TextBoxes and DateTimeControls.
 */
#region Using

using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Lorvomex.Common.UI.Platform;
using System.Drawing;
using System.Windows.Forms;
using Lorvomex.Common.Defs;

#endregion

namespace Lorvomex.Common.UI.Controls.Dialogs
{
	public class DaltedorSimpleDetailDlg : DaltedorForm
	{
		private DaltedorButton m_ButtonOK;
		private DaltedorButton m_ButtonCancel;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Filled by _CreateControls in creation order, so when t1 is String its text box is
		/// TextBoxes[0].
		/// </summary>
		private List<DaltedorDateTimePicker> dateControls = new List<DaltedorDateTimePicker>();
		private List<DaltedorTextBox> textControls = new List<DaltedorTextBox>();

		/// <summary>
		/// Keeps the designer layout only; no inputs or buttons are created and both lists stay
		/// empty.
		/// </summary>
		public DaltedorSimpleDetailDlg()
		{
			InitializeComponent();
		}

		public DaltedorSimpleDetailDlg(System.Type t1, string label1, System.Type t2, string label2, string text) :
			this(t1, label1, t2, label2, text, null, null)
		{ }
		/// <summary>
		/// Client width is fixed at 400. Rich-text rows come first, then caption lines plus a
		/// 20-pixel gap, then the t1 and t2 inputs, then 15 pixels before the buttons. A null t1 or
		/// t2 skips that field, and any other type throws NotSupportedException.
		/// </summary>
		public DaltedorSimpleDetailDlg(System.Type t1, string label1, System.Type t2, string label2, string text, List<RichTextInfo> richInfos, List<string> labels)
		{
			InitializeComponent();

			List<Control> c = new List<Control>();
			int y = 0;
            int w = 400;

            if (richInfos != null && richInfos.Count > 0)
            {
                foreach (RichTextInfo richInfo in richInfos)
                    _CreateRichText(richInfo, c, ref y);
            }

			if (labels != null && labels.Count > 0)
			{
				foreach (string label in labels)
				{
					_CreateLabel(label, c, ref y);
				}
				y = y + 20;
			}


			if (t1 != null)
				_CreateControls(t1, label1, c, ref y);

			if (t2 != null)
				_CreateControls(t2, label2, c, ref y);

            y = y + 15;
			this.Text = text;
			foreach (Control x in c)
				this.Controls.Add(x);

            // OK is also the AcceptButton, so Enter closes the form with DialogResult.OK.
            m_ButtonOK = new DaltedorButton("OK");
            m_ButtonOK.DialogResult = DialogResult.OK;
            m_ButtonOK.Width = 60;
            m_ButtonOK.Location = new Point(130, y);
            this.Controls.Add(m_ButtonOK);
            this.AcceptButton = m_ButtonOK;

            m_ButtonCancel = new DaltedorButton("Anuluj");
            m_ButtonCancel.Width = 60;
            m_ButtonCancel.Location = new Point(210, y);
            this.Controls.Add(m_ButtonCancel);
            this.CancelButton = m_ButtonCancel;

			// With no rows or fields y is 15 here, so the client height is 15 + button height +
			// 15.
			this.ClientSize = new Size(w, y + m_ButtonOK.Height + 15);
		}

		public DaltedorSimpleDetailDlg(System.Type t, string label, string text)
			: this(t, label, null, string.Empty, text, null, null)
		{ }

		public DaltedorSimpleDetailDlg(System.Type t, string label, string text, List<RichTextInfo> richInfos, List<string> labels)
			: this(t, label, null, string.Empty, text, richInfos, labels)
		{ }

		public class RichTextInfo
		{
			private string m_LabelText = string.Empty;
			private string m_RichText = string.Empty;

			public RichTextInfo(string m_LabelText, string m_RichText)
			{
				this.m_LabelText = m_LabelText;
				this.m_RichText = m_RichText;
			}

			public string LabelText
			{
				get { return this.m_LabelText; }
			}

			public string RichText
			{
				get { return this.m_RichText; }
			}
		}

        /// <summary>
        /// Both controls sit 22 pixels below y, the label at x 20 and the memo at x 112; y then
        /// grows by the memo height plus 2.
        /// </summary>
        private void _CreateRichText(RichTextInfo info, List<Control> c, ref int y)
        {
            DaltedorLabel lbl = new DaltedorLabel();
            lbl.Location = new Point(20, y + 22);
            lbl.Text = info.LabelText;
            lbl.Width = 90;
            c.Add(lbl);

            DaltedorMemoEdit _edit = new DaltedorMemoEdit();
            _edit.BorderStyle = BorderStyles.NoBorder;
            _edit.Location = new Point(112, y + 22);
            _edit.ReadOnly = true;
            _edit.ScrollBars = RichTextBoxScrollBars.None;
            _edit.Size = new Size(250, 20);
            _edit.Text = info.RichText;
            _edit.Font = this.Font;
            _edit.BackColor = this.BackColor;
            // dopasowujemy wysokość kontrolki w zależności od wielkości czcionki i długości tekstu
            using (System.Drawing.Graphics gr = _edit.CreateGraphics())
            {
                SizeF _sizeF = gr.MeasureString(_edit.Text, _edit.Font);
                // Height is the measured line height times the number of 250-pixel widths the text
                // spans, and at least 20. E.g. text measuring 600 x 14 gives 14 * 3 = 42, while
                // 180 x 14 gives 14, which is raised to 20.
                int _height = ((int)Math.Ceiling(_sizeF.Height)) * ((int)Math.Ceiling(_sizeF.Width / 250.0f));
                if (_height < _edit.Size.Height)
                    _height = _edit.Size.Height;
                _edit.Size = new Size(250, _height);
            }
            
            y = y + _edit.Size.Height + 2;
            
            c.Add(_edit);
        }

		/// <summary>
		/// The left column shows the text before the first ':' with the colon put back. The right
		/// column shows the next part with leading spaces trimmed, and anything after a second
		/// colon is dropped. E.g. "Kod: A1: B" shows "Kod:" and "A1". y grows by 22.
		/// </summary>
		private void _CreateLabel(string label, List<Control> c, ref int y)
		{
			string[] x = label.Split(':');
			if (x.Length > 0)
			{
				DaltedorLabel l = new DaltedorLabel();
				l.Location = new Point(20, y + 22);
				l.Text = x[0] + ":";
				l.Width = 90;
				c.Add(l);

				if (x.Length > 1)
				{
					l = new DaltedorLabel();
					l.Location = new Point(112, y + 22);
					l.Text = x[1].TrimStart();
					l.Width = 250;
					c.Add(l);
				}
				y = y + 22;
			}
		}
		
		/// <summary>
		/// y moves down 15 first, so the input and its label share the new y, and then grows by the
		/// input's height. The input is also recorded in textControls or dateControls for the
		/// public properties.
		/// </summary>
		private void _CreateControls(System.Type t, string label, List<Control> c, ref int y)
		{
			if (t == typeof(System.String))
			{
                DaltedorTextBox tbox = new DaltedorTextBox();
				tbox.Location = new Point(112, y = y + 15);
				tbox.Width = 250;
                textControls.Add(tbox);

                DaltedorLabel lbl = new DaltedorLabel();
				lbl.Location = new Point(20, y);
				lbl.Text = label;
				y = y + tbox.Height;
				
				c.Add(tbox);
				c.Add(lbl);
			}
			else if (t == typeof(System.DateTime))
			{
                DaltedorDateTimePicker dt = new DaltedorDateTimePicker();
				dt.Format = DateTimePickerFormat.Short;
				dt.Location = new Point(130, y = y + 15);
				dt.Width = 150;
                dateControls.Add(dt);

                DaltedorLabel lbl = new DaltedorLabel();
				lbl.Location = new Point(20, y);
				lbl.Text = label;
				y = y + dt.Height;

				c.Add(dt);
				c.Add(lbl);
			}
			else
			{
				throw new System.NotSupportedException();
			}		
		}

        protected override void OnLoadParameters()
        {            
        }

        public List<DaltedorDateTimePicker> DateTimeControls
        {
            get { return dateControls; }
        }

        public List<DaltedorTextBox> TextBoxes
        {
            get { return textControls; }
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// DaltedorSimpleDetailDlg
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(204, 195);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DaltedorSimpleDetailDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "DaltedorSimpleDetailDlg";
			this.ResumeLayout(false);
		}
	}
}
