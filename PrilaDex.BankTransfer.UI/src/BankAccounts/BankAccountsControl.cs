/*
 * Edits one bank account in two tabs: the account details and the users assigned to it. SetElement
 * hands the selected element to Initialize, which offers to save pending edits, checks the edit
 * permission and loads both tabs. _SaveChanges validates, stores the account and user changes and
 * refreshes the list row. _RejectChanges reloads the account from the dictionary, and _CanClose
 * reaches either path when the view closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PrilaDex.UI;
using PrilaDex.BankTransfer.Service;
using Lorvomex.Common.Defs;
using System.ComponentModel;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.Subjects.BankingInfos;
using Lorvomex.Common.Subjects;

namespace PrilaDex.BankTransfer.UI.BankAccounts
{
	#region BankAccountsControl description
	[DaltedorHelpSettings(HelpKeyWord = "160000")]
	public class BankAccountsControl : UserControl, IAskBeforeClosing, IListedDetailedControl, ISizeControlledElement
	{
		#region Private data members

		#region Private variables
		private TabControl tcMain;
		private TabPage tpDetails;
		private BankAccountsDetailsControl detailsControl;
		private TabPage tpUsers;
		private BankAccountsUserPermissionsControl userPermsControl;

		private TabPage editedTab = null;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Handler used to refresh the listed element after saving.
		/// </summary>
		private NotifyEventHandler<RefreshMode, IListedDetailedElement> refreshAction;
		#endregion
		#endregion

		#region Constructor and destructor
		public BankAccountsControl()
		{

			InitializeComponent();
			editedTab = tcMain.SelectedTab;

		}
		#endregion

		#region Get and set methods
		public Size MinimalRequiredSize
		{
			// Matches the 450 by 308 size the designer gives this control and its tab control.
			get { return new Size(450, 308); }
		}

		public bool HasUnsavedChanges
		{
			// False while either child control is missing. Otherwise true when the details flag is
			// set or the users tab reports changed data.
			get
			{
				if (detailsControl != null && userPermsControl != null)
					return detailsControl.UnsavedChanges || userPermsControl.IsDataChanged();
				else
					return false;
			}
			// Setting false also discards pending user-tab changes. Setting true only marks the
			// details control.
			set
			{
				if (detailsControl != null)
				{
					detailsControl.UnsavedChanges = value;
					// cancel all changes in users tab control
					if (!value)
						userPermsControl.CancelChanges();
				}
			}
		}
		#endregion

		#region Initialize opened form
		/// <summary>
		/// Populate the form input elements with bank account's data.
		/// </summary>
		/// <param name="bankAccount">obj is a IBankAccount object with all bank account's data.</param>
		public void Initialize(IBankAccount bankAccount)
		{
			// if account to opened is changed, the data not saved will ask for save
			if (bankAccount != null)
			{
				if (HasUnsavedChanges)
				{
					// Yes saves first. No falls through, and the edits are dropped when the flag
					// is reset below. Cancel keeps the current account.
					switch (Messenger.AskYesNoCancel("Dane rachunku bankowego zostały zmodyfikowane. Czy zapisać zmiany?"))
					{
						case MessengerResult.Yes:
							IResult result = PerformSave();
							// _SaveChanges adds a ProviderValidationException when the user
							// declines to save over warnings. If removing it leaves a successful
							// result, loading stops and the edited account stays open.
							if (result.RemoveError(result.GetErrors(false, new Type[] { typeof(ProviderValidationException) })) && result.Success)
								return;
							CResult.Verify(result);
							break;
						case MessengerResult.Cancel:
							return;
					}
				}
				// initialize users tab control
				if (userPermsControl.IsDataChanged())
					userPermsControl.CancelChanges();
				bool allowEdit;
				// check if user is allowed to edit bank accounts
				if (FConfig.ConfigurationProductLine == EConfigurationProductLine.Nexo)
					allowEdit = FCompanyBankAccounts.HasCurrentUserPermissionToEditAccounts;
				else
					FBankTransferPermissions.IsPermissionGranted(FBankTransferPermissions.Operations.EditBankAccountsRightGuid, out allowEdit).Verify();
				// The users tab is loaded and put into edit mode only when the edit permission is
				// granted; otherwise it stays read-only.
				userPermsControl.BankAccount = bankAccount;
				userPermsControl.ReadOnly = !allowEdit;
				userPermsControl.ReadData();
				if (allowEdit)
					userPermsControl.EnterEditMode();
				// Without the edit permission, the details tab is disabled and the users tab stays
				// read-only.
				detailsControl.Enabled = allowEdit;
			}

			// Also runs for null from ClearElement, which resets the flag and cancels user-tab
			// changes.
			this.HasUnsavedChanges = false;

			if (bankAccount != null)
			{
				this.detailsControl.BankAccount = bankAccount;
			}
		}
		#endregion

		#region IAskBeforeClosing Members

		public ReturnEventHandler<bool> CanClose
		{
			get { return new ReturnEventHandler<bool>(_CanClose); }
		}

		#region  Check ability to close the form
		/// <summary> Checks ability to close form with account.
		/// <para>Unsaved changes are handled correctly.</para>
		/// </summary>
		/// <returns>true / false.</returns>
		private bool _CanClose()
		{
			// Prompts only when an account is loaded and has unsaved changes. A failed save or
			// reject is shown and keeps the view open, as does Cancel.
			if (detailsControl.BankAccount != null && this.HasUnsavedChanges)
			{
				CResult intRes = new CResult("BankAccountsControl._CanClose");
				switch (Messenger.AskYesNoCancel(Resources.BankAccountsControl_UnsavedChanges))
				{
					case MessengerResult.Yes:
						if (intRes.Add(this._SaveChanges()).Error)
						{
							Messenger.ShowError(intRes);
							return false;
						}
						break;
					case MessengerResult.No:
						if (intRes.Add(this._RejectChanges()).Error)
						{
							Messenger.ShowError(intRes);
							return false;
						}
						break;
					case MessengerResult.Cancel:
						return false;
				}
				this.Focus();
			}
			return true;
		}
		#endregion

		public event NotifyEventHandler ChangesRejected;

		#endregion




		#region IListedDetailedControl Members

		public bool CanEdit
		{
			get { return true; }
		}

		#region Clear element
		/// <summary>
		/// Resets the state, notifies ElementSet listeners with null and hides the control;
		/// forceCancel is always false.
		/// </summary>
		public void ClearElement(out bool forceCancel)
		{
			this.Initialize(null);
			if (ElementSet != null)
				ElementSet(null);
			this.Visible = false;
			forceCancel = false;
		}
		#endregion

		public Control Control
		{
			get { return this; }
		}

		public event NotifyEventHandler ElementChanged;

		public event NotifyEventHandler<IListedDetailedElement> ElementSet;

		#region Perform save
		public IResult PerformSave()
		{
			return this._SaveChanges();
		}
		#endregion

		#region Set element
		/// <summary>
		/// The refresh handler is stored first so a later save can refresh the row. documentExists
		/// is always true, and a null element or any other element type clears the view.
		/// </summary>
		public void SetElement(IListedDetailedElement elementToEdit, NotifyEventHandler<RefreshMode, IListedDetailedElement> refreshHandler, out bool forceCancel, out bool documentExists)
		{
			documentExists = true;

			this.refreshAction = refreshHandler;

			if (elementToEdit != null && elementToEdit is BankAccountElement)
			{
				this.Initialize((elementToEdit as BankAccountElement).BankAccount);
				this.Visible = true;
				forceCancel = false;
				if (ElementSet != null)
					ElementSet(elementToEdit);
			}
			else
			{
				ClearElement(out forceCancel);
			}
		}
		#endregion

		#region Set element unchanged
		public bool SetElementUnchanged()
		{
			return Messenger.ShowResult(this._RejectChanges()).Success;
		}
		#endregion

		#endregion

		#region Save/Reject/Set methods

		private IResult _SaveChanges()
		{
			CResult intRes = new CResult("Zapisywanie rachunku bankowego");

			try
			{
				// With nothing unsaved, returns an empty result without validating or saving.
				if (this.HasUnsavedChanges)
				{
					// first check the warnings, show message for user, if there are DataWarning results, to let him make a decision
					if (!detailsControl.Validate())
					{
						// Errors stop the save. Warnings ask the user, and a No answer shows the
						// details tab and returns the ProviderValidationException that Initialize
						// looks for. A failed Validate with neither errors nor warnings still
						// saves.
						if (detailsControl.HasAnyErrors())
						{
							intRes.Add(new ObjectValidationException("Dane są niepoprawne. Popraw pola oznaczone ikoną błędu.", ""));
							return intRes;
						}
						else if (detailsControl.HasAnyWarnings())
						{
							InteractionResult result = UserInteraction.ShowMessage(this.Parent,
								"Dane rachunku bankowego mogą być niepoprawne.\nCzy mimo to chcesz zapisać rachunek?", "Sprawdzanie poprawności danych",
								PossibleInteractions.YesNo,
								InteractionType.Question);
							if (InteractionResult.No == result)
							{
								tcMain.SelectedTab = tcMain.TabPages[0];
								intRes.Add(new ProviderValidationException());
								return intRes; // return the data warning result
							}
							else
								detailsControl.ClearErrors();
						}
					}
					// save 
					if (intRes.Add(FBankAccounts.SaveBankAccount(detailsControl.BankAccount)).Error) 
						return intRes;
					// save changes made in users tab control
					if (userPermsControl.IsDataChanged())
						userPermsControl.SaveChanges();
					
					// raise - for safety
					if (this.ChangesRejected != null)
						this.ChangesRejected();
					// Reached only after the account save succeeds, so a failed save keeps the
					// flag set. The list row is then refreshed with a new element for the saved
					// account.
					this.HasUnsavedChanges = false;

					// refresh the node in tree
					if (refreshAction != null)
						refreshAction(RefreshMode.Document, new BankAccountElement(this.detailsControl.BankAccount));
				}
			}
			catch (Exception exc)
			{
				intRes.Add(exc);
			}

			return intRes;
		}


		private IResult _RejectChanges()
		{
			CResult intRes = new CResult("BankAccountsControl.RejectChanges");

			try
			{
				if (this.HasUnsavedChanges)  //if there are unsaved changes
				{
					//rejecting changes -> take values from bank accounts dict
					IBankAccount ba;
					// If the lookup fails or finds nothing, returns before clearing the flag, so
					// the edits stay pending.
					if (intRes.Add(FBankAccounts.GetBankAccountByIdFromDict(detailsControl.BankAccount.Element.Id, out ba)).Error
						|| ba == null)
						return intRes;

					this.detailsControl.BankAccount = ba;
					// cancel all changes in users tab control
					this.userPermsControl.CancelChanges();
				}

				this.HasUnsavedChanges = false;
			}
			catch (Exception exc)
			{
				intRes.Add(exc);
			}

			return intRes;
		}

		#endregion

		#region EditControl events

		private void detailsControl_DataChanged(object sender, EventArgs e)
		{
			if (this.ElementChanged != null)
				this.ElementChanged();
			// Only details edits set the flag. User-tab edits are tracked by that control, so its
			// handler below just raises ElementChanged.
			this.HasUnsavedChanges = true;
		}

		private void userPermsControl_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (this.ElementChanged != null)
				this.ElementChanged();
		}

		#endregion

		#region Component Designer generated code

		private void tcMain_Selecting(object sender, TabControlCancelEventArgs e)
		{
			// Selecting fires before the switch, so this stores the tab being left.
			editedTab = tcMain.SelectedTab;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			userPermsControl.Dispose();
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.tcMain = new System.Windows.Forms.TabControl();
            this.tpDetails = new System.Windows.Forms.TabPage();
            detailsControl = new BankAccountsDetailsControl();
            this.tpUsers = new System.Windows.Forms.TabPage();
            this.userPermsControl = new BankAccountsUserPermissionsControl();
            tcMain.SuspendLayout();
            tpDetails.SuspendLayout();
            tpUsers.SuspendLayout();
            userPermsControl.SuspendLayout();
            SuspendLayout();
            // 
            // tcMain
            // 
            tcMain.Controls.Add(this.tpDetails);
            tcMain.Controls.Add(this.tpUsers);
            tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            tcMain.Location = new System.Drawing.Point(0, 0);
            tcMain.Name = "tcMain";
            tcMain.SelectedIndex = 0;
            tcMain.Size = new System.Drawing.Size(450, 308);
            tcMain.TabIndex = 2;
            tcMain.Selecting += new TabControlCancelEventHandler(this.tcMain_Selecting);
            // 
            // tpDetails
            // 
            tpDetails.Controls.Add(detailsControl);
            tpDetails.Location = new System.Drawing.Point(4, 22);
            tpDetails.Name = "tpDetails";
            tpDetails.Padding = new System.Windows.Forms.Padding(3);
            tpDetails.Size = new System.Drawing.Size(442, 282);
            tpDetails.TabIndex = 0;
            tpDetails.Text = "Szczegóły";
            tpDetails.UseVisualStyleBackColor = true;
            // 
            // detailsControl
            // 
            detailsControl.BankAccount = null;
            detailsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            detailsControl.Editable = true;
            detailsControl.Location = new System.Drawing.Point(3, 3);
            detailsControl.Name = "detailsControl";
            detailsControl.Size = new System.Drawing.Size(436, 276);
            detailsControl.TabIndex = 0;
            detailsControl.UnsavedChanges = false;
            detailsControl.DataChanged += new EventHandler(this.detailsControl_DataChanged);
            // 
            // tpUsers
            // 
            tpUsers.Controls.Add(userPermsControl);
            tpUsers.Location = new System.Drawing.Point(4, 22);
            tpUsers.Name = "tpUsers";
            tpUsers.Padding = new System.Windows.Forms.Padding(3);
            tpUsers.Size = new System.Drawing.Size(442, 282);
            tpUsers.TabIndex = 2;
            tpUsers.Text = "Użytkownicy";
            tpUsers.UseVisualStyleBackColor = true;
            // 
            // userPermsControl
            // 
            userPermsControl.AddDeleteButtonsLocation = DaltedorToolStripItemLocation.Bottom;
            userPermsControl.BankAccount = null;
            userPermsControl.CloseButtonLocation = DaltedorToolStripItemLocation.Bottom;
            userPermsControl.CopyToClipboardButtonLocation = DaltedorToolStripItemLocation.Top;
            userPermsControl.Cursor = System.Windows.Forms.Cursors.Default;
            userPermsControl.DetailsButtonLocation = DaltedorToolStripItemLocation.Bottom;
            userPermsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            userPermsControl.EditMode = EditModeType.ExclusiveEdition;
            userPermsControl.ExplicitEditMode = true;
            userPermsControl.ExternalWrite = false;
            userPermsControl.Icon = null;
            userPermsControl.ImageIndex = 0;
            userPermsControl.ImageKey = null;
            userPermsControl.IsMainDetailControl = false;
            userPermsControl.IsMasterControl = true;
            userPermsControl.ItemSelectionDelay = 50;
            userPermsControl.Label = "Użytkownicy";
            userPermsControl.LoadOnEnter = false;
            userPermsControl.Location = new System.Drawing.Point(3, 3);
            userPermsControl.MaximumSize = new System.Drawing.Size(2048, 2048);
            userPermsControl.Name = "userPermsControl";
            userPermsControl.PreferredSize = new System.Drawing.Size(0, 0);
            userPermsControl.ReadOnLoad = false;
            userPermsControl.ReadOnly = false;
            userPermsControl.SaveCancelButtonsLocation = DaltedorToolStripItemLocation.Bottom;
            userPermsControl.SelectButtonsLocation = DaltedorToolStripItemLocation.Top;
            userPermsControl.Size = new System.Drawing.Size(436, 276);
            userPermsControl.TabIndex = 0;
            userPermsControl.UseButtonLocation = DaltedorToolStripItemLocation.Bottom;
            userPermsControl.Verbose = true;
            userPermsControl.WorkAsSelectionWindow = WorkAsSelectionWindowMode.NotUsing;
            userPermsControl.PropertyChanged += userPermsControl_PropertyChanged;
            // 
            // BankAccountsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tcMain);
            Name = "BankAccountsControl";
            Size = new System.Drawing.Size(450, 308);
            tcMain.ResumeLayout(false);
            tpDetails.ResumeLayout(false);
            tpUsers.ResumeLayout(false);
            userPermsControl.ResumeLayout(false);
            userPermsControl.PerformLayout();
            ResumeLayout(false);
		}
		#endregion
		#endregion
	}
	#endregion
}
