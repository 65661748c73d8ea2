/*
 * Base editor for bank transfer documents. It picks default principal and recipient accounts,
 * decides whether a stored document may still be edited, and gathers validation results before
 * saving. Derived controls can set the protected fields and override the principal-account editor.
 * Every document change is passed to the bank transfer service so it can update the transfer
 * state. Saving validation runs the editor checks first and then reads the error provider: errors
 * block the save, and warnings ask the user whether to save anyway.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using PrilaDex.Defs;
using PrilaDex.BankTransfer.Service;
using Lorvomex.Common.Subjects.Lookups;
using System.Windows.Forms.ComponentModel;
using Lorvomex.Common.Subjects.BankingInfos;

namespace PrilaDex.BankTransfer.UI.BankTransfer
{
	public class BankTransferControl : BankDocumentControl
	{
		/// <summary>
		/// Source of the recipient accounts. While null, both recipient lookups return nothing:
		/// null or an empty list.
		/// </summary>
		protected PrilaDex.DocumentsSystem.IRepositoryContractor contractor = null;
		/// <summary>
		/// Optional filter on the electronic bank accounts. When null, every electronic account is
		/// a candidate for the principal account.
		/// </summary>
		protected Func<Lorvomex.Common.Subjects.BankingInfos.IAccount, bool> accountFilter = null;
		/// <summary>
		/// Shown when the filter leaves no accounts. If it is blank, the search goes on with the
		/// empty list instead of stopping.
		/// </summary>
		protected string accountFilterEmptyResultMessage = null;
		/// <summary>
		/// Starts as an empty array so it is never null. GetDefaultRecipientAccount replaces it
		/// with the contractor's accounts.
		/// </summary>
		protected IEnumerable<Lorvomex.Common.Subjects.BankingInfos.IAccount> accounts = new Lorvomex.Common.Subjects.BankingInfos.IAccount[0];

		private System.ComponentModel.IContainer components = null;

		public BankTransferControl()
		{
			InitializeComponent();

			// Subscribed once in the constructor, so each change of the edited document triggers a
			// state update for its whole life.
			this.DocumentChanged += new EventHandler<PrilaDex.Documents.DocumentChangedEventArgs>( this.BankTransferControl_DocumentChanged );
		}

		private void BankTransferPlainControl_Load( object sender, EventArgs e )
		{
		}

		/// <summary>
		/// The base has no account editor. While this stays null, the visibility handler selects
		/// nothing.
		/// </summary>
		protected virtual DevExpress.XtraEditors.ButtonEdit PrincipalAccountButtonEdit
		{
			get
			{
				return null;
			}
		}

		private void BankTransferPlainControl_VisibleChanged( object sender, EventArgs e )
		{
			// Focus moves to the principal account editor only for new documents, and only when
			// the control is shown outside the designer.
			if ( Visible && !DesignMode )
			{
                if ( this.IsDocumentNew && this.PrincipalAccountButtonEdit != null )
					this.PrincipalAccountButtonEdit.Select();
			}
		}

		/// <summary>
		/// Picks the configured default electronic account if it is in the filtered list, else the
		/// first active one the user may access; returns null when the filter empties the list and a
		/// message is set, or when the user may access none.
		/// </summary>
		protected Lorvomex.Common.Subjects.BankingInfos.IAccount GetDefaultPrincipalAccount()
		{
			// This local hides the field of the same name. The principal-account search never
			// changes the field's contents.
			IEnumerable<Lorvomex.Common.Subjects.BankingInfos.IAccount> accounts;

			try
			{
				IList<PrilaDex.BankTransfer.Service.IBankAccount> allAccounts;
				var res = PrilaDex.BankTransfer.Service.FBankAccounts.GetAllElectronicBankAccounts( out allAccounts );
				if ( accountFilter != null )
				{
					// Where is deferred, so the filter runs again on every enumeration: once for
					// Count() and once in the loop below.
					accounts = allAccounts.Where<Lorvomex.Common.Subjects.BankingInfos.IAccount>( accountFilter );
					if ( accounts.Count() == 0 && !string.IsNullOrWhiteSpace( accountFilterEmptyResultMessage ) )
					{
						Lorvomex.Common.Defs.UserInteraction.ShowMessage( accountFilterEmptyResultMessage );
						return null;
					}
				}
				else
					accounts = allAccounts;

				IBankAccount defaultBankAccount = null;
				IBankAccount firstAccessible = null;
				Lorvomex.Common.Defs.CResult.Verify( PrilaDex.BankTransfer.Service.FBankAccounts.GetDefaultBankAccount( out defaultBankAccount ) );
				// Inactive accounts and accounts the user cannot access are skipped. The first
				// usable one is kept as a fallback, but a match on the default account's Guid
				// returns at once. Example: with A inactive, B accessible and C the default, C is
				// returned.
				foreach ( IBankAccount ba in accounts )
				{
					if ( !ba.Active )
						continue;
					bool hasAccess;
					Lorvomex.Common.Defs.CResult.Verify( PrilaDex.BankTransfer.Service.FBankAccounts.VerifyAccessToBankAcount( ba, out hasAccess ) );
					if ( !hasAccess )
						continue;
					if ( firstAccessible == null )
						firstAccessible = ba;
					if ( defaultBankAccount != null && ba.Id.GuidId == defaultBankAccount.Id.GuidId )
						return ba;
				}

				// An empty list still throws in First() and lands in the catch below.
				return firstAccessible ?? ( accounts.Any() ? null : accounts.First() );
			}
			catch
			{
				// Any exception in the try block, whether from the service calls or from
				// enumeration, ends here. It shows this error and returns null.
				Lorvomex.Common.Defs.UserInteraction.ShowErrorMessage( "Błąd pobierania rachunków bankowych" );
			}

			return null;
		}

		protected Lorvomex.Common.Subjects.BankingInfos.IAccount GetDefaultRecipientAccount()
		{

			if ( contractor == null )
				return null;

			if ( contractor.BankingInfo == null || contractor.BankingInfo.Accounts.Length == 0 )
				return null;

			// Stores the contractor's accounts in the shared field, so later readers of the field
			// see this contractor's list.
			accounts = contractor.BankingInfo.Accounts;

			try
			{
				// Returns the first account whose bank name equals the main account's bank name.
				// With no main account, or no match, the first account is used. An exception
				// during this search, such as a null BankName, shows the error message and returns
				// null.
				foreach ( Lorvomex.Common.Subjects.BankingInfos.IAccount acc in accounts )
				{
					if ( contractor.BankingInfo.MainAccount != null &&
						 acc.BankName.Equals( contractor.BankingInfo.MainAccount.BankName ) )
						return acc;
				}

				return accounts.First();
			}
			catch
			{
				Lorvomex.Common.Defs.UserInteraction.ShowErrorMessage( "Błąd pobierania rachunków bankowych" );
			}

			return null;
		}

        /// <summary>
        /// Always returns a new list, never null, and leaves the accounts field untouched.
        /// </summary>
        protected List<Lorvomex.Common.Subjects.BankingInfos.IAccount> GetRecipientAccounts()
        {
            if (contractor == null || contractor.BankingInfo == null || contractor.BankingInfo.Accounts.Length == 0)
                return new List<Lorvomex.Common.Subjects.BankingInfos.IAccount>();

            return contractor.BankingInfo.Accounts.ToList();
        }

		public override bool MayEdit()
		{
			if ( !base.MayEdit() )
				return false;

			// dokument został już wysłany
			bool exists = false;

			// Only a document that already exists in the repository can be edited. A new document,
			// or a failed existence check, gives false.
			if ( Document != null && PrilaDex.Documents.Services.FDocuments.DocumentExists( Document.Id, out exists ).Success && exists )
			{
				var doc = Document as BankTransferDocument;
				// A transfer whose internal state is Sent is locked against editing.
				if ( doc != null && doc.InternalStateId.GuidId == PrilaDex.DocumentsSystem.DocumentsHierarchy.Dictionaries.Statuses.Elements.Sent.Guid
				)
					return false;

				// The service is asked whether the transfer may change. The same document is
				// passed as both the old and new value, with the Delete change type. A service
				// error or a cancel from any handler refuses the edit.
				CancelBankTransferDocumentChangingEventArgs ev = new CancelBankTransferDocumentChangingEventArgs( doc, doc, Lorvomex.Common.Defs.DataChangeType.Delete );
				if ( FBankTransfer.CanChangeTransfer( ev ).Error || ev.Cancel )
					return false;

				return true;
			}
			else
				return false;
		}

		private void BankTransferControl_DocumentChanged( object sender, PrilaDex.Documents.DocumentChangedEventArgs e )
		{
			if ( Document != null &&
				 Document is BankTransferDocument )
			{
				// Recomputes the transfer state after every user edit. Documents of other types
				// are ignored.
				Lorvomex.Common.Defs.CResult.Verify( PrilaDex.BankTransfer.Service.FBankTransfer.SetBankTransferStateAfterUserEdit( Document as BankTransferDocument ) );
			}
		}

		protected override Lorvomex.Common.Defs.IResult ValidateDocument()
		{
			return FBankTransfer.ValidateBankTransfer( Document as BankTransferDocument );
		}

		public override Lorvomex.Common.Defs.IResult SavingValidate()
		{
			var res = new Lorvomex.Common.Defs.CResult( "SavingValidate" );

			var ev = new Lorvomex.Common.Defs.EVRIVIKCancelEventArgs();
			// Fills the error provider with errors and warnings from the editors. A cancel from
			// this step wins over both.
			ValidateDataAndSetErrorsOnEditors( this, ev );

			if ( ev.Cancel )
				res.Add( new Exception( ev.CancelReason ) );
			else
				if ( this.errorProvider.HasErrorsOfType( DevExpress.XtraEditors.DXErrorProvider.ErrorType.Default ) )
				{
					res.Add( new Lorvomex.Common.Defs.ObjectValidationException( "Dane są niepoprawne. Popraw pola oznaczone ikoną błędu.", "" ) );
				}
				else
				{
					// Warnings alone do not fail the save. The user is asked instead: Yes adds a
					// ProviderValidationException to the result, and No leaves the result without
					// entries.
					if ( this.errorProvider.HasErrorsOfType( DevExpress.XtraEditors.DXErrorProvider.ErrorType.Warning ) )
					{
						if ( Lorvomex.Common.Defs.UserInteraction.ShowMessage(
							this.Parent,
							"Dane zlecenia przelewu mogą być niepoprawne.\nCzy mimo to chcesz zapisać dokument?",
							"Sprawdzanie poprawności danych",
							Lorvomex.Common.Defs.PossibleInteractions.YesNo,
							Lorvomex.Common.Defs.InteractionType.Question ) == Lorvomex.Common.Defs.InteractionResult.Yes
						)
						{
							res.Add( new Lorvomex.Common.Defs.ProviderValidationException() );
						}
					}
				}

			return res;
		}

		#region Component Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize) ( this.bindingSource ) ).BeginInit();
			((System.ComponentModel.ISupportInitialize) ( this.errorProvider ) ).BeginInit();
			this.SuspendLayout();
			// 
			// BankTransferControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.LookAndFeel.SkinName = "Lilian";
			this.Name = "BankTransferControl";
			this.Size = new System.Drawing.Size( 171, 166 );
			this.Load += new System.EventHandler( this.BankTransferPlainControl_Load );
			this.VisibleChanged += new System.EventHandler( this.BankTransferPlainControl_VisibleChanged );
			((System.ComponentModel.ISupportInitialize) ( this.bindingSource ) ).EndInit();
			((System.ComponentModel.ISupportInitialize) ( this.errorProvider ) ).EndInit();
			this.ResumeLayout( false );

		}
		#endregion

	}
}
