/*
 * Shows a message dialog that stays above other windows, with a Polish caption and button labels,
 * an icon picked from an image list, and a button that copies the message to the clipboard. The
 * constructor lays out the icon, the text and the buttons. The static Show overloads fill in the
 * missing caption, icon, buttons or owner, build the dialog, show it modally and dispose it. When
 * there is no owner, ShowDialog creates a hidden topmost window to own the dialog. The copy button
 * hands a ClipData snapshot to a short-lived STA thread, which writes the clipboard text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;

using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DTCDiagnoser
{
	public class TopMostMessageBox : System.Windows.Forms.Form
	{
		/// <summary>
		/// These indices must match the order of images in imageListIcons set in
		/// InitializeComponent: 0 info, 1 warning, 2 error, 3 question.
		/// </summary>
		private const int IDX_ICON_INFO = 0;
		private const int IDX_ICON_WARN = 1;
		private const int IDX_ICON_ERR = 2;
		private const int IDX_ICON_QUE = 3;

		private System.Windows.Forms.MessageBoxIcon icon;

		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelButtons;
		private System.Windows.Forms.Button buttonToClipboard;
		private System.Windows.Forms.ImageList imageListIcons;
		private System.Windows.Forms.ImageList imageListSmall;
		private System.Windows.Forms.Panel panelIconMsg;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.Label labelMessage;
		private System.Windows.Forms.PictureBox pictureBoxIcon;

		public TopMostMessageBox(string caption, string message, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			InitializeComponent();

			this.TopMost = true;
			this.TopLevel = true;

			// The check comes after InitializeComponent, so the controls already exist when the
			// exception is thrown in a non-interactive session.
			if (!Environment.UserInteractive)
			{
				throw new InvalidOperationException();
			}

			this.Text = caption;

			labelMessage.Text = message + "\r\n\r\n"/*CRLFCRLF*/;
			// Centres the label vertically in the message panel: for example, a panel 98 high and
			// a label 39 high give Y = (98 - 39) / 2 = 29, with integer division.
			labelMessage.Location = new Point(labelMessage.Location.X, ((panelIconMsg.Size.Height - labelMessage.Size.Height) / 2));

			this.icon = icon;

			// Information, None and any other icon value fall through to the info image.
			switch (this.icon)
			{
				case MessageBoxIcon.Error: this.pictureBoxIcon.Image = this.imageListIcons.Images[IDX_ICON_ERR]; break;
				case MessageBoxIcon.Warning: this.pictureBoxIcon.Image = this.imageListIcons.Images[IDX_ICON_WARN]; break;
				case MessageBoxIcon.Question: this.pictureBoxIcon.Image = this.imageListIcons.Images[IDX_ICON_QUE]; break;
				case MessageBoxIcon.Information:
				default: this.pictureBoxIcon.Image = this.imageListIcons.Images[IDX_ICON_INFO]; break;
			}

			// Each case passes the buttons in left-to-right order. OK and any unlisted value get a
			// single OK button.
			switch (buttons)
			{
				case MessageBoxButtons.AbortRetryIgnore:
					{
						this._MakeButtons(
							new KeyValuePair<System.Windows.Forms.DialogResult, string>(System.Windows.Forms.DialogResult.Abort, "Przerwij"),
							new KeyValuePair<System.Windows.Forms.DialogResult, string>(System.Windows.Forms.DialogResult.Retry, "Ponów"),
							new KeyValuePair<System.Windows.Forms.DialogResult, string>(System.Windows.Forms.DialogResult.Ignore, "Ignoruj"));
					}
					break;
				case MessageBoxButtons.RetryCancel:
					{
						this._MakeButtons(
							new KeyValuePair<System.Windows.Forms.DialogResult, string>(System.Windows.Forms.DialogResult.Retry, "Ponów"),
							new KeyValuePair<System.Windows.Forms.DialogResult, string>(System.Windows.Forms.DialogResult.Cancel, "Anuluj"));
					}
					break;
				case MessageBoxButtons.YesNo:
					{
						this._MakeButtons(
							new KeyValuePair<System.Windows.Forms.DialogResult, string>(System.Windows.Forms.DialogResult.Yes, "Tak"),
							new KeyValuePair<System.Windows.Forms.DialogResult, string>(System.Windows.Forms.DialogResult.No, "Nie"));
					}
					break;
				case MessageBoxButtons.YesNoCancel:
					{
						this._MakeButtons(
							new KeyValuePair<System.Windows.Forms.DialogResult, string>(System.Windows.Forms.DialogResult.Yes, "Tak"),
							new KeyValuePair<System.Windows.Forms.DialogResult, string>(System.Windows.Forms.DialogResult.No, "Nie"),
							new KeyValuePair<System.Windows.Forms.DialogResult, string>(System.Windows.Forms.DialogResult.Cancel, "Anuluj"));
					}
					break;
				case MessageBoxButtons.OKCancel:
					{
						this._MakeButtons(
							new KeyValuePair<System.Windows.Forms.DialogResult, string>(System.Windows.Forms.DialogResult.OK, "OK"),
							new KeyValuePair<System.Windows.Forms.DialogResult, string>(System.Windows.Forms.DialogResult.Cancel, "Anuluj"));
					}
					break;
				case MessageBoxButtons.OK:
				default:
					{
						this._MakeButtons(
							new KeyValuePair<System.Windows.Forms.DialogResult, string>(System.Windows.Forms.DialogResult.OK, "OK"));
					}
					break;
			}
		}

		/// <summary>
		/// Right-aligns the buttons in panelButtons, leaving a gap equal to the clipboard button's
		/// left offset. It uses that button's top and height for each one.
		/// </summary>
		private void _MakeButtons(params KeyValuePair<System.Windows.Forms.DialogResult, string>[] buttonsToMake)
		{
			int buttonLeftStart = 0;

			int buttonLeft = this.buttonToClipboard.Left;
			int buttonTop = this.buttonToClipboard.Top;
			int buttonHeight = this.buttonToClipboard.Height;
			List<KeyValuePair<System.Windows.Forms.DialogResult, string>> buttonsToMakeList = new List<KeyValuePair<System.Windows.Forms.DialogResult, string>>(buttonsToMake);

			// With the designer values (panel 278 wide, offset 13), the right edge of the first
			// placed button is 265.
			buttonLeftStart = (this.panelButtons.Width - buttonLeft);
			// Walks the pairs from last to first, placing each button to the left of the previous
			// one, so the on-screen order matches the argument order.
			for (int i = buttonsToMakeList.Count - 1; i >= 0; i--)
			{
				System.Windows.Forms.Button b = new Button();
				KeyValuePair<System.Windows.Forms.DialogResult, string> btnprops = buttonsToMakeList[i];

				b.AutoSize = true;
				b.Text = btnprops.Value;
				// The width argument -1 is ignored because BoundsSpecified leaves out Width, so
				// the autosized width is kept.
				b.SetBounds(buttonLeftStart - b.Width, buttonTop, -1, buttonHeight, BoundsSpecified.X | BoundsSpecified.Y | BoundsSpecified.Height);
				b.DialogResult = btnprops.Key;

				if (b.DialogResult == DialogResult.Cancel)
					this.CancelButton = b;

				this.panelButtons.Controls.Add(b);
				// The next button's right edge sits 13 pixels (the clipboard offset) left of this
				// button.
				buttonLeftStart = b.Left - buttonLeft;

				// Reassigned on every pass, so the button for the first pair ends up as
				// AcceptButton and keeps the focus.
				this.AcceptButton = b;
				b.Select();
			}
		}

		/// <summary>
		/// Declared with new, so it hides Form.ShowDialog: a call through a plain Form reference
		/// skips the hidden-owner logic.
		/// </summary>
		public new DialogResult ShowDialog()
		{
			return ShowDialog(null);
		}

		public new DialogResult ShowDialog(IWin32Window parent)
		{
			// With no owner, a borderless, zero-size, topmost window not shown in the taskbar
			// becomes the owner, and the dialog inherits its on-top position.
			Form tempForm = null;
			if (parent == null)
			{
				tempForm = new Form();
				tempForm.FormBorderStyle = FormBorderStyle.None;
				tempForm.SetBounds(0, 0, 0, 0, BoundsSpecified.Size);
				tempForm.StartPosition = FormStartPosition.CenterScreen;
				tempForm.TopLevel = true;
				tempForm.TopMost = true;
				tempForm.ShowInTaskbar = false;
				tempForm.Show();
				parent = tempForm;
			}

			try
			{
				return base.ShowDialog(parent);
			}
			finally
			{
				// The finally block disposes the temporary owner even if the dialog throws.
				if (tempForm != null)
				{
					tempForm.Dispose();
				}
			}
		}
		#endregion

		public static DialogResult Show(System.Windows.Forms.IWin32Window /*IntPtr*/ parent, string caption, string message, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon)
		{
			// The using block disposes the dialog after it closes, and the DialogResult is still
			// returned.
			using (TopMostMessageBox dlg = new TopMostMessageBox(caption, message, buttons, icon))
			{
				return dlg.ShowDialog(parent);
			}
		}

		public static DialogResult Show(string caption, string message, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon)
		{
			// Form.ActiveForm can be null here, and then ShowDialog creates its own hidden owner.
			return TopMostMessageBox.Show(System.Windows.Forms.Form.ActiveForm, caption, message, buttons, icon);
		}

		public static DialogResult Show(string message, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon)
		{
			string tempCaption = string.Empty;
			// Chooses a Polish caption from the icon. Any icon not listed gets the Information
			// caption.
			switch (icon)
			{
				case MessageBoxIcon.Error: tempCaption = "Błąd"; break;
				case MessageBoxIcon.Warning: tempCaption = "Ostrzeżenie"; break;
				case MessageBoxIcon.Question: tempCaption = "Pytanie"; break;
				case MessageBoxIcon.Information:
				default: tempCaption = "Informacja"; break;
			}

			return TopMostMessageBox.Show(System.Windows.Forms.Form.ActiveForm, tempCaption, message, buttons, icon);
		}

		public static DialogResult Show(string message, System.Windows.Forms.MessageBoxButtons buttons)
		{
			return TopMostMessageBox.Show(message, buttons, System.Windows.Forms.MessageBoxIcon.Information);
		}

		public static DialogResult Show(string message)
		{
			return TopMostMessageBox.Show(message, System.Windows.Forms.MessageBoxButtons.OK);
		}

		public static DialogResult Show(string caption, string message)
		{
			return TopMostMessageBox.Show(caption, message, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
		}

		/// <summary>
		/// Runs on the worker thread started by buttonToClipboard_Click. Any argument other than a
		/// ClipData clears the clipboard instead. All exceptions are swallowed.
		/// </summary>
		private void CopyToClipboard(object data)
		{
			try
			{
				if (data == null || !(data is ClipData))
				{
					Clipboard.Clear();
					return;
				}

				ClipData tempData = data as ClipData;
				string tempIconLabel = string.Empty;

				switch (tempData.IconType)
				{
					case MessageBoxIcon.Error: tempIconLabel = "[x]"; break;
					case MessageBoxIcon.Warning: tempIconLabel = "[w]"; break;
					case MessageBoxIcon.Question: tempIconLabel = "[?]"; break;
					case MessageBoxIcon.Information:
					default: tempIconLabel = "[i]"; break;
				}

				// Produces, for example, "[x] - Błąd: Brak połączenia" followed by the two CRLF
				// pairs, because the label text already ends with them.
				Clipboard.SetText(String.Format("{0} - {1}: {2}", tempIconLabel, tempData.Text, tempData.Label));
			}
			catch
			{
				// nie interesuje mnie czy to sie uda zrobic czy nie.
			}
		}

		/// <summary>
		/// The clipboard is written from a separate STA thread, and the click handler waits for it.
		/// </summary>
		private void buttonToClipboard_Click(object sender, EventArgs e)
		{
			Thread tmpThread = new Thread(new ParameterizedThreadStart(this.CopyToClipboard));

			tmpThread.Name = EVRIVIKUtility.FormatString("CopyToClipboard");
			tmpThread.IsBackground = true;
			tmpThread.Priority = ThreadPriority.Normal;
			tmpThread.TrySetApartmentState(ApartmentState.STA);

			// Caption, message and icon are copied into ClipData before the thread starts, so the
			// worker never touches the form's controls.
			ClipData tmpData = new ClipData(this.Text, this.labelMessage.Text, icon);

			tmpThread.Start(tmpData);
			// Waits at most 1000 ms. A thread that has not stopped by then is aborted.
			tmpThread.Join(1000);

			if (tmpThread != null && tmpThread.ThreadState != System.Threading.ThreadState.Stopped)
			{
				tmpThread.Abort();
				return;
			}
		}

		protected override void Dispose(bool disposing)
		{
			// components owns the two image lists and the tooltip, which are created with it in
			// InitializeComponent.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Docks panelButtons (50 high) at the bottom and lets panelIconMsg fill the rest. Loads
		/// both image lists from the resources, which sets the order the IDX_ICON constants rely
		/// on.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TopMostMessageBox));
			this.panelButtons = new System.Windows.Forms.Panel();
			this.buttonToClipboard = new System.Windows.Forms.Button();
			this.imageListSmall = new System.Windows.Forms.ImageList(this.components);
			this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
			this.panelIconMsg = new System.Windows.Forms.Panel();
			this.labelMessage = new System.Windows.Forms.Label();
			this.pictureBoxIcon = new System.Windows.Forms.PictureBox();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.panelButtons.SuspendLayout();
			this.panelIconMsg.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// panelButtons
			// 
			this.panelButtons.BackColor = System.Drawing.SystemColors.Control;
			this.panelButtons.Controls.Add(this.buttonToClipboard);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Location = new System.Drawing.Point(0, 98);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(278, 50);
			this.panelButtons.TabIndex = 2;
			// 
			// buttonToClipboard
			// 
			this.buttonToClipboard.ImageIndex = 0;
			this.buttonToClipboard.ImageList = this.imageListSmall;
			this.buttonToClipboard.Location = new System.Drawing.Point(13, 13);
			this.buttonToClipboard.Name = "buttonToClipboard";
			this.buttonToClipboard.Size = new System.Drawing.Size(25, 25);
			this.buttonToClipboard.TabIndex = 0;
			this.buttonToClipboard.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.toolTip.SetToolTip(this.buttonToClipboard, "Kopiuj do schowka Windows");
			this.buttonToClipboard.UseVisualStyleBackColor = true;
			this.buttonToClipboard.Click += new System.EventHandler(this.buttonToClipboard_Click);
			// 
			// imageListSmall
			// 
			this.imageListSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListSmall.ImageStream")));
			this.imageListSmall.TransparentColor = System.Drawing.Color.Black;
			this.imageListSmall.Images.SetKeyName(0, "CopyHS.bmp");
			// 
			// imageListIcons
			// 
			this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
			this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListIcons.Images.SetKeyName(0, "INFO.ICO");
			this.imageListIcons.Images.SetKeyName(1, "warning.ico");
			this.imageListIcons.Images.SetKeyName(2, "error.ico");
			this.imageListIcons.Images.SetKeyName(3, "question.ico");
			// 
			// panelIconMsg
			// 
			this.panelIconMsg.AutoSize = true;
			this.panelIconMsg.Controls.Add(this.labelMessage);
			this.panelIconMsg.Controls.Add(this.pictureBoxIcon);
			this.panelIconMsg.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelIconMsg.Location = new System.Drawing.Point(0, 0);
			this.panelIconMsg.Margin = new System.Windows.Forms.Padding(20);
			this.panelIconMsg.Name = "panelIconMsg";
			this.panelIconMsg.Size = new System.Drawing.Size(278, 98);
			this.panelIconMsg.TabIndex = 3;
			// 
			// labelMessage
			// 
			this.labelMessage.AutoSize = true;
			this.labelMessage.Location = new System.Drawing.Point(77, 42);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size(72, 13);
			this.labelMessage.TabIndex = 3;
			this.labelMessage.Text = "The Message";
			// 
			// pictureBoxIcon
			// 
			this.pictureBoxIcon.Location = new System.Drawing.Point(22, 31);
			this.pictureBoxIcon.Name = "pictureBoxIcon";
			this.pictureBoxIcon.Size = new System.Drawing.Size(32, 32);
			this.pictureBoxIcon.TabIndex = 2;
			this.pictureBoxIcon.TabStop = false;
			// 
			// InstallerMessageBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.ClientSize = new System.Drawing.Size(278, 148);
			this.Controls.Add(this.panelIconMsg);
			this.Controls.Add(this.panelButtons);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(294, 184);
			this.Name = "InstallerMessageBox";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "The Title";
			this.panelButtons.ResumeLayout(false);
			this.panelIconMsg.ResumeLayout(false);
			this.panelIconMsg.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#region Nested types: ClipData
		/// <summary>
		/// Carries the caption, message and icon to the clipboard thread. Its values can only be
		/// set in the constructor.
		/// </summary>
		private class ClipData
		{
			// [x] - error, [w] - warning, [i] - info, [?] - question
			private string text = string.Empty;
			private string label = string.Empty;
			private System.Windows.Forms.MessageBoxIcon iconType;

			//! tworzy nowy obiekt typu ClipData. Niedostepne bez parametrow.
			public ClipData(string text, string label, System.Windows.Forms.MessageBoxIcon iconType)
			{
				this.text = text;
				this.label = label;
				this.iconType = iconType;
			}

			//! podaje tytul okna komunikatu
			public string Text { get { return this.text; } }

			//! podaje tresc komunikatu
			public string Label { get { return this.label; } }

			//! podaje rodzaj (typ) ikony - bledy, ostrzezenia, informacja
			public System.Windows.Forms.MessageBoxIcon IconType { get { return this.iconType; } }
		}
		#endregion
	}
}
