/*
 * Shows a bank system's name and its transfer and statement formats in three editors and writes
 * each user edit back into that object. Setting BankSystem refills both format lists from the
 * plugins and loads the editors while the initialization flag makes the change handlers skip them,
 * then clears UnsavedChanges. After that, each handler copies its editor's value into the object
 * and calls OnDataChanged. Validate is the check an owner calls before saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using Lorvomex.Common.Defs;
using PrilaDex.BankTransfer.Service;

namespace PrilaDex.BankTransfer.UI.BankSystem
{
	/// <summary>
	/// Details of a bank system: its name and the formats of its transfers and statements (chosen from the format
	/// plugins). Edits go straight into the bank system shown; each one marks the control changed and raises
	/// DataChanged.
	/// </summary>
	public class BankSystemDetailsControl : BaseUserControl
	{
		private IBankSystem bankSystem;
		/// <summary>
		/// True while the BankSystem setter fills the editors; the change handlers test it so that
		/// loading neither writes back into the object nor marks it changed.
		/// </summary>
		private bool initialization;

		private LabelControl labelName;
		private LabelControl labelTransferFormat;
		private LabelControl labelStatementFormat;
		private TextEdit textEditName;
		private LookUpEdit lookUpEditTransferFormat;
		private LookUpEdit lookUpEditStatementFormat;
		private DXErrorProvider errorProvider;

		public BankSystemDetailsControl()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			labelName = new LabelControl();
			labelTransferFormat = new LabelControl();
			labelStatementFormat = new LabelControl();
			textEditName = new TextEdit();
			lookUpEditTransferFormat = new LookUpEdit();
			lookUpEditStatementFormat = new LookUpEdit();
			errorProvider = new DXErrorProvider();
			SuspendLayout();

			labelName.Text = "Nazwa:";
			labelName.Location = new System.Drawing.Point(8, 11);
			labelTransferFormat.Text = "Format przelewów:";
			labelTransferFormat.Location = new System.Drawing.Point(8, 37);
			labelStatementFormat.Text = "Format wyciągów:";
			labelStatementFormat.Location = new System.Drawing.Point(8, 63);

			textEditName.Location = new System.Drawing.Point(130, 8);
			textEditName.Size = new System.Drawing.Size(290, 20);
			textEditName.Name = "textEditName";
			textEditName.TextChanged += new EventHandler(textEditName_TextChanged);

			lookUpEditTransferFormat.Location = new System.Drawing.Point(130, 34);
			lookUpEditTransferFormat.Size = new System.Drawing.Size(290, 20);
			lookUpEditTransferFormat.Name = "lookUpEditTransferFormat";
			lookUpEditTransferFormat.Properties.DisplayMember = "FormatName";
			lookUpEditTransferFormat.EditValueChanged += new EventHandler(lookUpEditTransferFormat_EditValueChanged);

			lookUpEditStatementFormat.Location = new System.Drawing.Point(130, 60);
			lookUpEditStatementFormat.Size = new System.Drawing.Size(290, 20);
			lookUpEditStatementFormat.Name = "lookUpEditStatementFormat";
			lookUpEditStatementFormat.Properties.DisplayMember = "FormatName";
			lookUpEditStatementFormat.EditValueChanged += new EventHandler(lookUpEditStatementFormat_EditValueChanged);

			errorProvider.ContainerControl = this;

			Controls.Add(labelName);
			Controls.Add(textEditName);
			Controls.Add(labelTransferFormat);
			Controls.Add(lookUpEditTransferFormat);
			Controls.Add(labelStatementFormat);
			Controls.Add(lookUpEditStatementFormat);
			Name = "BankSystemDetailsControl";
			Size = new System.Drawing.Size(440, 134);
			ResumeLayout(false);
		}

		/// <summary>
		/// The bank system shown and edited; null leaves the fields empty.
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		public IBankSystem BankSystem
		{
			get { return bankSystem; }
			set
			{
				bankSystem = value;
				initialization = true;
				try
				{
					errorProvider.ClearErrors();
					// The lists must be filled first, because FindFormat below searches the
					// DataSource they set.
					FillFormats();
					textEditName.Text = bankSystem != null ? bankSystem.Name : string.Empty;
					lookUpEditTransferFormat.EditValue = FindFormat(lookUpEditTransferFormat, bankSystem != null ? bankSystem.TransferOutFormatId : null);
					lookUpEditStatementFormat.EditValue = FindFormat(lookUpEditStatementFormat, bankSystem != null ? bankSystem.StatementInFormatId : null);
				}
				finally
				{
					initialization = false;
				}
				// This is set after the flag drops, so a freshly shown bank system starts with no
				// unsaved changes.
				UnsavedChanges = false;
			}
		}

		public bool UnsavedChanges { get; set; }

		public event EventHandler DataChanged;

		/// <summary>
		/// Checks the bank system before saving: it needs a name. Errors are shown at the fields.
		/// </summary>
		public new bool Validate()
		{
			errorProvider.ClearErrors();
			// With no bank system the check fails without showing any error at the fields.
			if (bankSystem == null)
				return false;
			// A name of only spaces, e.g. "   ", fails as well as an empty one.
			if (String.IsNullOrWhiteSpace(textEditName.Text))
			{
				errorProvider.SetError(textEditName, "Nazwa systemu bankowego nie może być pusta!");
				return false;
			}
			return true;
		}

		/// <summary>
		/// The format plugins: transfer formats in one list, statement formats in the other.
		/// </summary>
		private void FillFormats()
		{
			IList<IBankFormat> formats;
			CResult.Verify(FBankFormatPlugin.GetBankFormats(out formats));
			// Every format that is not a transfer-out format goes to the statement list, so each
			// plugin format lands in exactly one of the two lists.
			lookUpEditTransferFormat.Properties.DataSource = formats.Where(f => f.IsTransferOutFormat).ToList();
			lookUpEditStatementFormat.Properties.DataSource = formats.Where(f => !f.IsTransferOutFormat).ToList();
		}

		private static IBankFormat FindFormat(LookUpEdit edit, IIdentifier formatId)
		{
			if (CIdentifier.IsNullOrEmpty(formatId))
				return null;
			// Formats are matched by GuidId; an id with no matching format in the list gives null,
			// which leaves the editor empty.
			return ((IList<IBankFormat>)edit.Properties.DataSource).FirstOrDefault(f => f.Id.GuidId == formatId.GuidId);
		}

		private void OnDataChanged()
		{
			// It is set before the event is raised, so a DataChanged handler already sees
			// UnsavedChanges true.
			UnsavedChanges = true;
			if (DataChanged != null)
				DataChanged(this, EventArgs.Empty);
		}

		private void textEditName_TextChanged(object sender, EventArgs e)
		{
			if (bankSystem != null && !initialization)
			{
				bankSystem.Name = textEditName.Text;
				OnDataChanged();
			}
		}

		private void lookUpEditTransferFormat_EditValueChanged(object sender, EventArgs e)
		{
			if (bankSystem != null && !initialization)
			{
				IBankFormat format = lookUpEditTransferFormat.EditValue as IBankFormat;
				// Stores a new identifier built from the chosen format's GuidId; clearing the
				// editor stores null.
				bankSystem.TransferOutFormatId = format != null ? new CIdentifier(format.Id.GuidId) : null;
				OnDataChanged();
			}
		}

		private void lookUpEditStatementFormat_EditValueChanged(object sender, EventArgs e)
		{
			if (bankSystem != null && !initialization)
			{
				IBankFormat format = lookUpEditStatementFormat.EditValue as IBankFormat;
				bankSystem.StatementInFormatId = format != null ? new CIdentifier(format.Id.GuidId) : null;
				OnDataChanged();
			}
		}
	}
}
