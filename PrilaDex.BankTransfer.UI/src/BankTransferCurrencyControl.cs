/*
 * Edits a foreign-currency bank transfer: the sender account, the recipient's name, account and
 * address, and the amount, charges and date. The Document setter wraps the document in
 * BankTransferCurrencyControlData for bindingSourceExt and, in the Office product line, reloads
 * the linked contractor. OnFirstLoad attaches the picker buttons and fills in a default sender
 * account. ConnectContractor links a chosen contractor as the Recipient subject and fills in its
 * account and addresses. Leaving the name or account field drops that link once the typed values
 * stop matching the contractor. State shared across these steps is the inherited contractor field,
 * the adresses array kept in step with the street list, the sender account stored in
 * PrincipalAccount's tag, and the isChosenContractorAddress flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

using Lorvomex.Common.Defs;
using Lorvomex.Common.Resources;
using Lorvomex.Common.Subjects;
using Lorvomex.Common.Subjects.UI;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.Subjects.Contacts;
using Lorvomex.Common.Subjects.Contractors;
using Lorvomex.Common.Subjects.BankingInfos;
using Lorvomex.Common.Users;

using PrilaDex.Defs;
using PrilaDex.BankTransfer.Service;
using PrilaDex.BankTransfer.UI.BankTransfer;
using PrilaDex.Documents;
using PrilaDex.DocumentsRepository.BO;
using PrilaDex.DocumentsRepository.UI;
using PrilaDex.DocumentsSystem.UI;
using PrilaDex.DocumentsSystem.Services;
using PrilaDex.DocumentsSystem.DocumentsHierarchy.Dictionaries;

namespace PrilaDex.BankTransfer.UI
{
	[DaltedorHelpSettings(HelpKeyWord = "160020")]
	public class BankTransferCurrencyControl : BankTransferControl, IDocumentControl, IDocumentCreateControl
	{
		#region Variables, Contractors data constants
		/// <summary>
		/// The four buttons are created with the control and attached to their editors in
		/// OnFirstLoad. The three recipient buttons are attached only in the Office product line.
		/// The sender button is attached in every line.
		/// </summary>
		private EditorButton selectRecipientNameButton = new EditorButton(ButtonPredefines.Glyph, CommonResources.customer_16, null);
		private EditorButton selectRecipientAccountButton = new EditorButton(ButtonPredefines.Glyph, CommonResources.rachunki_bankowe_16, null);
		private EditorButton selectPrincipalAccountButton = new EditorButton(ButtonPredefines.Glyph, CommonResources.rachunki_bankowe_16, null);
		private EditorButton selectRecipientStreetButton = new EditorButton(ButtonPredefines.Combo);

		/// <summary>
		/// Holds the linked contractor's postal addresses in the same order as the RecipientStreet
		/// list items. FillAddress rebuilds the array and the list together, and
		/// RecipientStreet_SelectedIndexChanged reads the array by the selected index.
		/// </summary>
		private IPostOfficeAddress[] adresses = new IPostOfficeAddress[0];

		/// <summary>
		/// Set when an address is picked from the street list. The first key press in any of the
		/// three address editors then clears it and forces a change notice.
		/// </summary>
		private bool isChosenContractorAddress = false;
		#endregion

		#region Constructors, Destructor
		public BankTransferCurrencyControl()
			: base()
		{
			InitializeComponent();
			// Only active, non-VAT accounts with a currency other than PLN can be the sender
			// account. An account with an empty or blank currency is left out, so this control
			// never offers a PLN account.
			accountFilter = k => !string.IsNullOrWhiteSpace(k.Currency) && k.Currency != FBankingInfos.PlnShorcut && k.Active && !k.VatAccount;
			// Pairs with accountFilter above; the text says that no currency accounts are defined.
			accountFilterEmptyResultMessage = "Nie zdefiniowano rachunków walutowych.";
		}

		protected override void Dispose(bool disposing)
		{
			// bindingSourceExt is created with this.components as its container, so disposing
			// components disposes it too.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Overrides
		protected override void OnLoad(EventArgs e)
		{
			// Each TransferCharge value is paired with its description. The lookup's ValueMember
			// "Key" and DisplayMember "Value" then store the enum value and show the text. The
			// list is filled before base.OnLoad runs.
			Charges.Properties.DataSource = Enum.GetValues(typeof(TransferCharge)).Cast<TransferCharge>().Select(i => new KeyValuePair<TransferCharge, string>(i, i.GetDescription()));

			base.OnLoad(e);
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override IDocument Document
		{
			set
			{
				// The old document is read before the base setter replaces it. The comparison
				// further down can then tell a reload of the same instance from a switch to
				// another document.
				IDocument previousDocument = base.Document;
				base.Document = value;

				try
				{
					// While this flag is set, the base class can treat the binding and field
					// updates below as loading rather than user edits. The finally block clears it
					// even if loading the contractor throws.
					InternalDataSourceSetting = true;

					// Przygotowanie obiektu-nakładki na dokument do wyświetlenia
					this.bindingSourceExt.DataSource = new BankTransferCurrencyControlData(value as BankTransferCurrencyDocument);

					// Outside the Office line no contractor is read, so the recipient fields show
					// only what the wrapper binds.
					if (Lorvomex.Common.Defs.FConfig.ConfigurationProductLine == EConfigurationProductLine.ProductLineOffice)
					{
						// Aktualizacja danych kontrahenta
						LoadSubjectData();
					}

					// The tag holds the IAccount chosen earlier, so a reloaded document keeps the
					// currency and BIC of the sender account picked in this control. A different
					// document starts without it.
					if (!ReferenceEquals(previousDocument, value))
						PrincipalAccountButtonEdit.Properties.Tag = null;
					if (PrincipalAccountButtonEdit.Properties.Tag != null)
						SetCurrencyFromAccount(PrincipalAccountButtonEdit.Properties.Tag as IAccount);
				}
				finally
				{
					InternalDataSourceSetting = false;
				}
			}
		}

		/// <summary>
		/// The base class reaches the sender account editor through this property. PrincipalAccount
		/// is created as a ComboBoxEdit, which is a ButtonEdit, so it can be returned directly.
		/// </summary>
		protected override ButtonEdit PrincipalAccountButtonEdit { get { return PrincipalAccount; } }

		/// <summary>
		/// All buttons and handlers are attached here, before base.OnFirstLoad runs. A second call
		/// would add the buttons and handlers again.
		/// </summary>
		protected override void OnFirstLoad()
		{
			#region Inicjalizacja okna danych odbiorcy oraz skojarzonych z okanm przycisków i złącza danych kontrahenta
			if (Lorvomex.Common.Defs.FConfig.ConfigurationProductLine == EConfigurationProductLine.ProductLineOffice)
			{
				// A failed permission check counts as no permission. The name button is then shown
				// but disabled, with a tooltip giving the reason.
				CResult result = new CResult("OnFirstLoad");

				// test uprawnien. Wyłączamy uprawnienia doprzypisania kontrahenta za pomoca przycisku <<<
				IOperation operation;
				// The Access operation of the contractors module is looked up, and its id is what
				// the permission request below checks.
				EVRIVIKUtility.Verify(FEKOperations.GetOperation(new CIdentifier(FContractors.OperationsGuids.Access), out operation));
				PermissionRequest permissionRequest = new PermissionRequest(operation.Id);
				Boolean perm;
				// Check records any failure from VerifyAccess in result, so the test below needs
				// both perm and a clean result.
				result.Check(FPermissions.VerifyAccess(permissionRequest, out perm));
				if (perm && !result.Error)
				{
					this.selectRecipientNameButton.Enabled = true;
					this.selectRecipientNameButton.ToolTip = Resources.SelectContractorElement;
				}
				else
				{
					this.selectRecipientNameButton.Enabled = false;
					this.selectRecipientNameButton.ToolTip = "Użytkownik nie ma praw do kartoteki kontrahentów";
				}


				// The contractor buttons are added only in the Office product line. In other lines
				// the recipient is typed by hand and never linked to a contractor.
				this.RecipientName.Properties.Buttons.Add(this.selectRecipientNameButton);
				// The click handler is attached only here, so outside the Office line pressing a
				// button on the name editor does not open the chooser.
				this.RecipientName.ButtonClick += new ButtonPressedEventHandler(RecipientName_ButtonClick);

				this.selectRecipientAccountButton.ToolTip = Resources.SelectContractorAccount;
				this.selectRecipientAccountButton.Visible = true;
				this.RecipientAccount.Properties.Buttons.Add(this.selectRecipientAccountButton);
				this.RecipientAccount.ButtonClick += new ButtonPressedEventHandler(RecipientAccount_ButtonClick);

				this.selectRecipientStreetButton.ToolTip = Resources.SelectContractorAddress;
				this.selectRecipientStreetButton.Visible = true;
				// The street button gets no click handler. Choosing an address goes through
				// SelectedIndexChanged, which InitializeComponent wires.
				this.RecipientStreet.Properties.Buttons.Add(this.selectRecipientStreetButton);
			}
			#endregion

			#region Inicjalizacja okna danych nadawcy
			this.selectPrincipalAccountButton.ToolTip = Resources.SelectPrincipalAccount;
			this.selectPrincipalAccountButton.Visible = true;
			this.PrincipalAccount.Properties.Buttons.Add(this.selectPrincipalAccountButton);
			// Unlike the recipient buttons, the sender account picker is attached in every product
			// line.
			this.PrincipalAccount.ButtonClick += new ButtonPressedEventHandler(PrincipalAccount_ButtonClick);

			// A default sender account is filled in only for new documents. Existing documents
			// keep their stored account.
			if (IsDocumentNew)
			{
				IAccount defaultPrincipalAccount = GetDefaultPrincipalAccount();
				if (defaultPrincipalAccount != null)
				{
					// The tag is set first so that later reloads of the same document can restore
					// currency and BIC through the Document setter.
					PrincipalAccount.Properties.Tag = defaultPrincipalAccount;
					PrincipalAccount.Text = defaultPrincipalAccount.AccountNo;
					SetCurrencyFromAccount(defaultPrincipalAccount);
				}
			}
			#endregion

			base.OnFirstLoad();
		}

		private void SetCurrencyFromAccount(IAccount account)
		{
			// Callers must ensure Document is a BankTransferCurrencyDocument and the account is
			// not null.
			BankTransferCurrencyDocument document = Document as BankTransferCurrencyDocument;
			// The currency goes to the document and the read-only field in one step. The label is
			// then read back from the wrapper, which takes its text from that currency.
			this.principalCurrencyTextEdit.Text = document.Currency = account.Currency;
			// PrincipalBicTextEdit is read-only, so the BIC changes only through this method.
			this.PrincipalBicTextEdit.Text = account.SWIFT_BIC;
			// The label is also bound to CurrencyLabelText. Setting it here shows the new currency
			// at once, without waiting for the binding to refresh.
			this.currencyLabelControl.Text = (this.bindingSourceExt.DataSource as BankTransferCurrencyControlData).CurrencyLabelText;
		}
		#endregion

		#region Private Methods - Akcje na kontrko subject
		/// <summary>
		/// Aktualizacja danych kontrahenta na podstawie najblizszego szukającego ontrahenta po subjecie z dokumentu
		/// </summary>
		public void LoadSubjectData()
		{
			// Errors shown for the previous recipient are cleared before the contractor is
			// reloaded.
			errorProvider.ClearErrors();

			// With no subject, or a subject whose contractor id is the empty Guid, the recipient
			// counts as unlinked. The account and address pickers are then hidden and the plain
			// customer icon is shown.
			if (Document.Subjects.Count > 0)
			{
				IContractor subjectContractor;
				// Only the first subject is read, whatever its role.
				FBankTransfer.GetBankTransferSubjectData(Document.Subjects[0], out subjectContractor);
				// A fresh contractor is built on every load, so data from an earlier document
				// never carries over.
				this.contractor = new CEdsContractor();

				if (!subjectContractor.Id.GuidId.Equals(Guid.Empty))
				{
					this.contractor.Identifier = subjectContractor.Id.GuidId;
					this.contractor.Name = subjectContractor.Name;
					// BankingInfo and Contact are copied only when present, so a null value leaves
					// the new CEdsContractor's own value in place.
					if (subjectContractor.BankingInfo != null) this.contractor.BankingInfo = subjectContractor.BankingInfo;
					if (subjectContractor.Contact != null) this.contractor.Contact = subjectContractor.Contact;
					FillAddress();
					// In this branch the account button keeps the visibility OnFirstLoad gave it.
					// FillAddress shows the street button only when the contractor has addresses.
					selectRecipientNameButton.Image = Resources.customer_paired_16;
				}
				else
				{
					selectRecipientStreetButton.Visible = false;
					selectRecipientAccountButton.Visible = false;
					selectRecipientNameButton.Image = CommonResources.customer_16;
				}
			}
			else
			{
				selectRecipientStreetButton.Visible = false;
				selectRecipientAccountButton.Visible = false;
				selectRecipientNameButton.Image = CommonResources.customer_16;
			}
		}

		/// <summary>
		/// Disconnects a subject from document
		/// </summary>
		private void DisconnetSubjects()
		{
			// Nothing changes unless a contractor with a real id is linked. The early exit also
			// covers the case where LoadSubjectData found no subject.
			if (contractor != null && !contractor.Id.GuidId.Equals(Guid.Empty))
			{
				// The three buttons return to their unlinked look before the subjects are removed.
				selectRecipientNameButton.Image = CommonResources.customer_16;
				selectRecipientAccountButton.Visible = false;
				selectRecipientStreetButton.Visible = false;

				if (Document.Subjects.Count > 0)
				{
					foreach (IDocumentSubject s in Document.Subjects)
					{
						Document.RemoveSubject(s);
						// The loop stops as soon as the document has no subjects left.
						if (Document.Subjects.Count == 0) { break; }
					}
				}
			}
		}

		/// <summary>
		/// Wypełnianie rachunków bankowych kontrahenta
		/// </summary>
		private void FillAccount()
		{
			// With no default account, the account and BIC fields keep whatever they already hold.
			IAccount account = GetDefaultRecipientAccount();

			if (account != null)
			{
				RecipientAccount.Text = account.AccountNo;
				RecipientBicTextEdit.Text = account.SWIFT_BIC;
			}
		}

		/// <summary>
		/// Wypełnianie adresów kontrahenta
		/// </summary>
		private void FillAddress()
		{
			// A contractor with no postal addresses leaves the address fields and the street list
			// unchanged.
			if (contractor.Contact.PostOfficeAddresses.Count == 0) return;

			// The handler is detached while the list is rebuilt. Otherwise clearing and refilling
			// the items would fire it and overwrite the fields with a half-built address. It is
			// attached again in finally.
			RecipientStreet.SelectedIndexChanged -= new EventHandler(RecipientStreet_SelectedIndexChanged);
			// The addresses are copied in the collection's order, and the list items are added in
			// that same order below.
			this.adresses = new IPostOfficeAddress[contractor.Contact.PostOfficeAddresses.Values.Count];
			contractor.Contact.PostOfficeAddresses.Values.CopyTo(this.adresses, 0);
			selectRecipientStreetButton.Visible = true;

			ComboBoxItemCollection colection = RecipientStreet.Properties.Items;
			colection.BeginUpdate();
			colection.Clear();
			// The street is emptied first because the main-address test in the loop fills the
			// fields only while the street text is empty.
			RecipientStreet.Text = String.Empty;
			RecipientPlace.Text = String.Empty;
			RecipientPostCode.Text = String.Empty;
			try
			{
				for (int i = 0; i < this.adresses.Length; i++)
				{
					String address = String.Empty;
					// The address line is the street, then the house number. If both a house
					// number and an apartment number exist they become "12 lok.3". If only one
					// exists it is used alone, so "12" plus "" gives "12".
					if (!this.adresses[i].Street.Equals(String.Empty)) address += this.adresses[i].Street + " ";
					if (!this.adresses[i].HouseNo.Equals(String.Empty) && !this.adresses[i].ApartmentNo.Equals(String.Empty))
						address += this.adresses[i].HouseNo + " lok." + this.adresses[i].ApartmentNo;
					else
						address += this.adresses[i].HouseNo + this.adresses[i].ApartmentNo;

					// Every address is listed, even one whose street part is blank, so list
					// positions match adresses indexes, which RecipientStreet_SelectedIndexChanged
					// relies on.
					colection.Add("(" + this.adresses[i].AddressName + ") " + (address + " " + this.adresses[i].PostCode + " " + this.adresses[i].Place).Trim());

					// The main address fills the fields first. It is only taken while the street
					// field is still empty, so the first address whose name matches wins.
					if (String.IsNullOrEmpty(RecipientStreet.Text) && !contractor.Contact.IsMainPostOfficeAddressNull &&
						this.adresses[i].AddressName.Equals(contractor.Contact.MainPostOfficeAddress.AddressName))
					{
						RecipientStreet.Text = address;
						RecipientPlace.Text = this.adresses[i].Place;
						RecipientPostCode.Text = this.adresses[i].PostCode;
					}

					// Once the street holds the main address line, any later address with the same
					// line rewrites place and post code. The last such address therefore supplies
					// them. Example: the main address "Jasna 12" is at index 0 and index 2 is also
					// "Jasna 12" with another town, so index 2's town and code end up in the
					// fields.
					if (!String.IsNullOrEmpty(RecipientStreet.Text) && address.Equals(RecipientStreet.Text))
					{
						RecipientStreet.Text = address;
						RecipientPlace.Text = this.adresses[i].Place;
						RecipientPostCode.Text = this.adresses[i].PostCode;
					}
				}
			}
			finally
			{
				// EndUpdate runs even if building an item throws, so the list is never left locked
				// and the handler is always reattached.
				colection.EndUpdate();
				RecipientStreet.SelectedIndexChanged += new EventHandler(RecipientStreet_SelectedIndexChanged);
			}
			// If there is no main address and no match, the first list item is selected. This
			// fills the fields through the reattached handler.
			if (String.IsNullOrEmpty(RecipientStreet.Text) && RecipientStreet.SelectedIndex == -1)
				RecipientStreet.SelectedIndex = 0;
		}
		#endregion

		#region Private Methods - Kojarzenie kontrahenta z dokumentem i jego danymi i kontrolkami
		/// <summary>
		/// Akcja na przycisk kojarzenia kontrahenta z dokumentem
		/// </summary>
		private void ConnectContractor()
		{
			ContractorElementType cet = new ContractorElementType(false, true);
			PrilaDex.UI.Forms.ChooseElementsForm cef = new PrilaDex.UI.Forms.ChooseElementsForm(cet, null, true, false, true, true, true);
			try
			{
				DialogResult dr = cef.ShowDialog();
				// Cancelling the dialog or confirming an empty selection leaves the document and
				// current link untouched. Only the first selected item is used.
				if (dr != DialogResult.OK || cef.SelectedData.Count < 1) return;

				// The as cast yields a ContractorElement, and only the first selected element is
				// used.
				ContractorElement contractorElement = cef.SelectedData[0] as ContractorElement;
				InteractionResult interactionResult = InteractionResult.Yes;

				if (!contractorElement.ContractorData.Active)
				{
					interactionResult = UserInteraction.ShowMessage("Czy powiązać nieaktywnego kontrahenta z przelewem?",
						"Kontrahent nieaktywny!", PossibleInteractions.YesNo);
					if (interactionResult == InteractionResult.No)
					{
						// Answering No reopens the chooser so the user can pick another
						// contractor. The recursion ends when the user picks an active contractor,
						// accepts an inactive one, or cancels.
						ConnectContractor();
						return;
					}
				}

				// Errors tied to the old recipient are cleared before the new contractor replaces
				// it.
				errorProvider.ClearErrors();
				// The old link must be dropped before the new contractor is stored.
				// DisconnetSubjects checks the previous contractor's id.
				DisconnetSubjects();

				this.contractor = contractorElement.ContractorData;
				RecipientName.Text = contractor.Name;
				// FillAccount runs before FillAddress. A contractor with no addresses leaves the
				// previous street, place and post code in the fields, because FillAddress returns
				// at once.
				this.FillAccount();
				this.FillAddress();

				selectRecipientNameButton.Image = Resources.customer_paired_16;
				// The account button is shown here. The street button is shown only by
				// FillAddress, when there is at least one address.
				selectRecipientAccountButton.Visible = true;
				// The new subject always takes the Recipient role, so only one recipient subject
				// is kept.
				IDocumentSubject subject = new DocumentSubjectContractor(contractor.Id, contractor.Name, contractor.NIP, contractor.NIPUE, contractor.PESEL, contractor.REGON, new CIdentifier(SubjectRoles.Elements.Recipient.Guid));

				// When no remaining subject has the Recipient role, FirstOrDefault yields null,
				// and that null is what RemoveSubject receives.
				if (Document.Subjects.Count() > 0)
					Document.RemoveSubject(Document.Subjects.DefaultIfEmpty(null).FirstOrDefault(s => s.Role.Id.GuidId.Equals(SubjectRoles.Elements.Recipient.Guid)));

				Document.AddSubject(subject);
			}
			finally
			{
				// The dialog is disposed on every path, including cancel and the recursive No
				// path.
				cef.Dispose();

				// This runs even after a cancel or an early return, so the document is always
				// marked changed once the dialog closes.
				ForceDocumentChanged();
			}
		}
		#endregion

		#region Private Methods - Akcje kontrolek
		void RecipientName_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			ConnectContractor();
		}

		/// <summary>
		/// Akcja na przycisk wyboru rachunku bankowego kontrahenta
		/// </summary>
		void RecipientAccount_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			// The picker is offered only for a linked contractor. With no link the click does
			// nothing.
			if (contractor != null && !contractor.Id.GuidId.Equals(Guid.Empty))
			{
				// The form is built for the linked contractor's id and its result is used only
				// after OK.
				AccountsLinkForm frm = new AccountsLinkForm(contractor.Id, null, true, false);

				DialogResult result = frm.ShowDialog();
				// Cancelling, or confirming without a selection, leaves the account and BIC fields
				// as they were.
				if (result == DialogResult.OK && frm.SelectedAccount != null)
				{
					RecipientAccount.Text = frm.SelectedAccount.AccountNo;
					RecipientBicTextEdit.Text = frm.SelectedAccount.SWIFT_BIC;
				}
			}
		}

		/// <summary>
		/// Akcja na przycisk wyboru rachunku bankowego principala
		/// </summary>
		void PrincipalAccount_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			AccountsLinkForm frm;
			// In the 2008 product line the account form also needs the bank-account edit
			// permission. In other lines it opens without that check.
			if (Lorvomex.Common.Defs.FConfig.ConfigurationProductLine == EConfigurationProductLine.ProductLine2008)
			{
				Boolean permissionGranted;
				// The result of the permission lookup decides the first argument of the account
				// form built on the next line.
				EVRIVIKUtility.Verify(FBankTransferPermissions.IsPermissionGranted(FBankTransferPermissions.Operations.EditBankAccountsRightGuid, out permissionGranted));
				// Both branches pass accountFilter, so the picker offers only active, non-VAT
				// currency accounts.
				frm = new AccountsLinkForm(permissionGranted, null, accountFilter, true, DaltedorToolStripItemLocation.Right);
			}
			else
			{
				frm = new AccountsLinkForm(null, accountFilter, true, false);
			}

			DialogResult result = frm.ShowDialog();
			if (result == DialogResult.OK && frm.SelectedAccount != null)
			{
				// The account text, then the tag, then currency and BIC are set, the same order
				// OnFirstLoad uses for the default account.
				PrincipalAccount.Text = frm.SelectedAccount.AccountNo;
				// The chosen account is kept in the tag so the Document setter can restore
				// currency and BIC after a reload.
				PrincipalAccount.Properties.Tag = frm.SelectedAccount;
				SetCurrencyFromAccount(frm.SelectedAccount);
			}
		}

		/// <summary>
		/// Akcja na zmianę adresu kontrahenta - sprawdza czy dane się zmieniły
		/// </summary>
		void RecipientStreet_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A selected index of -1 comes from typing or clearing the list, not from choosing an
			// address.
			if (RecipientStreet.SelectedIndex == -1) return;
			// This marks the fields as holding a contractor address. The next key press in an
			// address field then counts as a user change.
			isChosenContractorAddress = true;
			// The street field gets only the formatted address line, not the list item text, which
			// also carries the address name, post code and place. Example: street "Jasna", house
			// "12", apartment "3" gives "Jasna 12 lok.3", while the list shows "(name) Jasna 12
			// lok.3 01-234 Warszawa".
			int i = RecipientStreet.SelectedIndex;
			String address = String.Empty;
			if (!this.adresses[i].Street.Equals(String.Empty)) address += this.adresses[i].Street + " ";
			if (!this.adresses[i].HouseNo.Equals(String.Empty) && !this.adresses[i].ApartmentNo.Equals(String.Empty))
				address += this.adresses[i].HouseNo + " lok." + this.adresses[i].ApartmentNo;
			else
				address += this.adresses[i].HouseNo + this.adresses[i].ApartmentNo;

			RecipientStreet.Text = address;
			RecipientPlace.Text = this.adresses[i].Place;
			RecipientPostCode.Text = this.adresses[i].PostCode;
		}

		private void Address_KeyDown(object sender, KeyEventArgs e)
		{
			// Only the first key press after choosing an address forces the change notice. Later
			// presses rely on the normal binding updates.
			if (!isChosenContractorAddress) return;
			// The flag is cleared before ForceDocumentChanged, so a second key press does not
			// force another change notice.
			isChosenContractorAddress = false;
			this.ForceDocumentChanged();
		}

		/// <summary>
		/// Akcja na utracie fokusu przez account adresata - sprawdza czy dane adresata nie różnią się od kontrahenta i rozłącza obiekt contractor subject
		/// </summary>
		private void RecipientAccount_Leave(object sender, EventArgs e)
		{
			// Runs each time focus leaves the account editor, including when it leaves without any
			// edit.
			TryDisconnectSubjectIfWrongAccountNo();
		}

		/// <summary>
		/// Attempts to disconnect document's subject if current account is different from any contractor's existing account 
		/// </summary>
		private void TryDisconnectSubjectIfWrongAccountNo()
		{
			// Both the typed number and every contractor number are undecorated and normalized to
			// NRB form before comparing. Spacing or formatting alone does not break the link.
			String enteredAccount = FBankingInfos.UndecorateAccountNo(RecipientAccount.Text);
			String nrbAccount = String.Empty;
			// The typed number is normalized once here, and each contractor account is normalized
			// in the loop below for comparison.
			FBankingInfos.NormalizeToNRBAccount(enteredAccount, out nrbAccount);
			// With no contractor accounts there is nothing to compare against. In that case
			// RecipientName_Leave decides about unlinking instead.
			if (Document.Subjects.Count > 0 && contractor.BankingInfo != null && contractor.BankingInfo.Accounts.Length > 0)
			{
				Boolean found = false;
				// A number that cannot be normalized to NRB matches nothing, so the subject is
				// unlinked.
				if (nrbAccount != null)
				{
					foreach (IAccount ba in contractor.BankingInfo.Accounts)
					{
						String ccccAccount;
						FBankingInfos.NormalizeToNRBAccount(ba.AccountNo, out ccccAccount);
						// A match sets found but does not end the loop, so every account is still
						// checked. Any single match keeps the link.
						if (nrbAccount.Equals(FBankingInfos.UndecorateAccountNo(ccccAccount))) { found = true; }
					}
				}
				// Unlinking resets the buttons and removes the document's subjects. The typed
				// number stays in the field.
				if (!found) DisconnetSubjects();
			}
		}

		/// <summary>
		/// Akcja na utraciee fokusu przez field nazwy adresata - wybiera predefiniowane elementy formatujące
		/// </summary>
		void RecipientName_Leave(object sender, EventArgs e)
		{
			// The name is compared only when the contractor has no accounts. When accounts exist,
			// the account check on leaving the account field decides.
			if (Document.Subjects.Count > 0 && (contractor.BankingInfo == null || contractor.BankingInfo.Accounts.Length == 0)
				&& contractor.Name != RecipientName.Text)
			{
				// The compare is exact and case-sensitive. Example: with contractor name "ABC" and
				// no accounts, editing the field to "ABC sp." or "abc" drops the link on leaving.
				DisconnetSubjects();
			}

		}
		#endregion

		#region Component Designer generated code
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.GroupBox groupControl1;
		private System.Windows.Forms.GroupBox groupControl2;
		/// <summary>
		/// Declared as ButtonEdit but created as a ComboBoxEdit in InitializeComponent. Its Text
		/// shows the chosen account number, and its Properties.Tag holds the chosen IAccount.
		/// </summary>
		private DevExpress.XtraEditors.ButtonEdit PrincipalAccount;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private System.Windows.Forms.GroupBox groupControl3;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		private DevExpress.XtraEditors.LabelControl labelControl6;
		private DevExpress.XtraEditors.LabelControl labelControl9;
		/// <summary>
		/// Bound to CurrencyLabelText, and also set directly by SetCurrencyFromAccount.
		/// </summary>
		private DevExpress.XtraEditors.LabelControl currencyLabelControl;
		private DevExpress.XtraEditors.LabelControl State;
		private DevExpress.XtraEditors.DateEdit Date;
		/// <summary>
		/// Holds the BankTransferCurrencyControlData wrapper set in the Document setter. The name,
		/// address, account, title and state editors bind to it, while amount, date, charges,
		/// currency and both BICs bind to the inherited bindingSource.
		/// </summary>
		private System.Windows.Forms.BindingSource bindingSourceExt;
		private DevExpress.XtraEditors.CalcEdit Amount;
		private DevExpress.XtraEditors.LabelControl labelControl11;
		private DevExpress.XtraEditors.LabelControl labelControl10;
		private DevExpress.XtraEditors.TextEdit PrincipalStreet;
		private DevExpress.XtraEditors.TextEdit PrincipalPlace;
		private DevExpress.XtraEditors.TextEdit PrincipalPostCode;
		private DevExpress.XtraEditors.TextEdit RecipientPlace;
		private DevExpress.XtraEditors.TextEdit RecipientPostCode;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.LabelControl labelControl12;
		private DevExpress.XtraEditors.LabelControl labelControl13;
		private DevExpress.XtraEditors.ButtonEdit RecipientName;
		private DevExpress.XtraEditors.ButtonEdit RecipientAccount;
		/// <summary>
		/// Its items are built only by FillAddress, one per address in adresses. KeyDown feeds
		/// Address_KeyDown, just as it does for RecipientPlace and RecipientPostCode.
		/// </summary>
		private DevExpress.XtraEditors.ComboBoxEdit RecipientStreet;
		private DevExpress.XtraEditors.TextEdit PrincipalName;
		private DevExpress.XtraEditors.TextEdit RecipientBicTextEdit;
		private DevExpress.XtraEditors.LabelControl RecipientBicLabelControl;
		private DevExpress.XtraEditors.TextEdit PrincipalBicTextEdit;
		private DevExpress.XtraEditors.LabelControl PrincipalBicLabelControl;
		private DevExpress.XtraEditors.LabelControl principalCurrencyLabelControl;
		private DevExpress.XtraEditors.TextEdit principalCurrencyTextEdit;
		private DevExpress.XtraEditors.LabelControl titleLabelControl;
		private DevExpress.XtraEditors.MemoEdit TitleEdit;
		private DevExpress.XtraEditors.LabelControl labelControl7;
		/// <summary>
		/// Its list of charge options is supplied in OnLoad, and its edit value binds to the
		/// document's Charges.
		/// </summary>
		private DevExpress.XtraEditors.LookUpEdit Charges;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Lays out a two-column table: sender data on the left, recipient data on the right, and
		/// payment details spanning both columns in the second row. The inherited bindingSource is
		/// typed to BankTransferCurrencyDocument, and bindingSourceExt to the wrapper. The sender
		/// currency and BIC editors are read-only, so they change only through
		/// SetCurrencyFromAccount.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.groupControl1 = new System.Windows.Forms.GroupBox();
			this.PrincipalBicLabelControl = new DevExpress.XtraEditors.LabelControl();
			this.PrincipalBicTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.principalCurrencyLabelControl = new DevExpress.XtraEditors.LabelControl();
			this.principalCurrencyTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.PrincipalName = new DevExpress.XtraEditors.TextEdit();
			this.bindingSourceExt = new System.Windows.Forms.BindingSource(this.components);
			this.PrincipalPlace = new DevExpress.XtraEditors.TextEdit();
			this.PrincipalPostCode = new DevExpress.XtraEditors.TextEdit();
			this.PrincipalStreet = new DevExpress.XtraEditors.TextEdit();
			this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.PrincipalAccount = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.groupControl2 = new System.Windows.Forms.GroupBox();
			this.RecipientBicTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.RecipientStreet = new DevExpress.XtraEditors.ComboBoxEdit();
			this.RecipientBicLabelControl = new DevExpress.XtraEditors.LabelControl();
			this.RecipientAccount = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
			this.RecipientName = new DevExpress.XtraEditors.ButtonEdit();
			this.RecipientPlace = new DevExpress.XtraEditors.TextEdit();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
			this.RecipientPostCode = new DevExpress.XtraEditors.TextEdit();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.groupControl3 = new System.Windows.Forms.GroupBox();
			this.Charges = new DevExpress.XtraEditors.LookUpEdit();
			this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
			this.TitleEdit = new DevExpress.XtraEditors.MemoEdit();
			this.titleLabelControl = new DevExpress.XtraEditors.LabelControl();
			this.Amount = new DevExpress.XtraEditors.CalcEdit();
			this.State = new DevExpress.XtraEditors.LabelControl();
			this.Date = new DevExpress.XtraEditors.DateEdit();
			this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
			this.currencyLabelControl = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PrincipalBicTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.principalCurrencyTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PrincipalName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceExt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PrincipalPlace.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PrincipalPostCode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PrincipalStreet.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PrincipalAccount.Properties)).BeginInit();
			this.groupControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.RecipientBicTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RecipientStreet.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RecipientAccount.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RecipientName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RecipientPlace.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RecipientPostCode.Properties)).BeginInit();
			this.groupControl3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Charges.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TitleEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Amount.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Date.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Date.Properties)).BeginInit();
			this.SuspendLayout();

			this.bindingSource.DataSource = typeof(BankTransferCurrencyDocument);

			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.Controls.Add(this.groupControl1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.groupControl2, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.groupControl3, 0, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 169F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(820, 280);
			this.tableLayoutPanel1.TabIndex = 0;

			this.groupControl1.Controls.Add(this.PrincipalBicLabelControl);
			this.groupControl1.Controls.Add(this.PrincipalBicTextEdit);
			this.groupControl1.Controls.Add(this.principalCurrencyLabelControl);
			this.groupControl1.Controls.Add(this.principalCurrencyTextEdit);
			this.groupControl1.Controls.Add(this.PrincipalName);
			this.groupControl1.Controls.Add(this.PrincipalPlace);
			this.groupControl1.Controls.Add(this.PrincipalPostCode);
			this.groupControl1.Controls.Add(this.PrincipalStreet);
			this.groupControl1.Controls.Add(this.labelControl11);
			this.groupControl1.Controls.Add(this.labelControl10);
			this.groupControl1.Controls.Add(this.labelControl3);
			this.groupControl1.Controls.Add(this.labelControl2);
			this.groupControl1.Controls.Add(this.PrincipalAccount);
			this.groupControl1.Controls.Add(this.labelControl1);
			this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupControl1.Location = new System.Drawing.Point(5, 5);
			this.groupControl1.Margin = new System.Windows.Forms.Padding(5);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Padding = new System.Windows.Forms.Padding(5);
			this.groupControl1.Size = new System.Drawing.Size(450, 159);
			this.groupControl1.TabIndex = 0;
			this.groupControl1.Text = "Dane wystawcy";

			this.PrincipalBicLabelControl.Location = new System.Drawing.Point(8, 81);
			this.PrincipalBicLabelControl.Name = "PrincipalBicLabelControl";
			this.PrincipalBicLabelControl.Size = new System.Drawing.Size(49, 13);
			this.PrincipalBicLabelControl.TabIndex = 4;
			this.PrincipalBicLabelControl.Text = "Swift/BIC:";

			this.PrincipalBicTextEdit.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.PrincipalBicTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSource, "Principal.SwiftBicCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.PrincipalBicTextEdit.EditValue = "";
			this.PrincipalBicTextEdit.Location = new System.Drawing.Point(85, 78);
			this.PrincipalBicTextEdit.Name = "PrincipalBicTextEdit";
			this.PrincipalBicTextEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.PrincipalBicTextEdit.Properties.ReadOnly = true;
			this.PrincipalBicTextEdit.Size = new System.Drawing.Size(266, 20);
			this.PrincipalBicTextEdit.TabIndex = 5;

			this.principalCurrencyLabelControl.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.principalCurrencyLabelControl.Location = new System.Drawing.Point(357, 81);
			this.principalCurrencyLabelControl.Name = "principalCurrencyLabelControl";
			this.principalCurrencyLabelControl.Size = new System.Drawing.Size(38, 13);
			this.principalCurrencyLabelControl.TabIndex = 6;
			this.principalCurrencyLabelControl.Text = "Waluta:";

			this.principalCurrencyTextEdit.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.principalCurrencyTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSource, "Currency", true));
			this.principalCurrencyTextEdit.EditValue = "EUR";
			this.principalCurrencyTextEdit.Location = new System.Drawing.Point(401, 78);
			this.principalCurrencyTextEdit.MinimumSize = new System.Drawing.Size(29, 0);
			this.principalCurrencyTextEdit.Name = "principalCurrencyTextEdit";
			this.principalCurrencyTextEdit.Properties.ReadOnly = true;
			this.principalCurrencyTextEdit.Size = new System.Drawing.Size(41, 20);
			this.principalCurrencyTextEdit.TabIndex = 7;

			this.PrincipalName.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.PrincipalName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceExt, "PrincipalName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.PrincipalName.EditValue = "";
			this.PrincipalName.Location = new System.Drawing.Point(85, 26);
			this.PrincipalName.Name = "PrincipalName";
			this.PrincipalName.Properties.MaxLength = 200;
			this.PrincipalName.Size = new System.Drawing.Size(357, 20);
			this.PrincipalName.TabIndex = 1;

			this.bindingSourceExt.DataSource = typeof(BankTransferCurrencyControlData);

			this.PrincipalPlace.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.PrincipalPlace.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceExt, "PrincipalPlace", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.PrincipalPlace.EditValue = "Warszawa";
			this.PrincipalPlace.Location = new System.Drawing.Point(225, 130);
			this.PrincipalPlace.Name = "PrincipalPlace";
			this.PrincipalPlace.Properties.MaxLength = 70;
			this.PrincipalPlace.Size = new System.Drawing.Size(217, 20);
			this.PrincipalPlace.TabIndex = 13;

			this.PrincipalPostCode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceExt, "PrincipalPostCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.PrincipalPostCode.EditValue = "01-234";
			this.PrincipalPostCode.Location = new System.Drawing.Point(85, 129);
			this.PrincipalPostCode.Name = "PrincipalPostCode";
			this.PrincipalPostCode.Properties.MaxLength = 6;
			this.PrincipalPostCode.Size = new System.Drawing.Size(60, 20);
			this.PrincipalPostCode.TabIndex = 11;

			this.PrincipalStreet.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.PrincipalStreet.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceExt, "PrincipalStreet", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.PrincipalStreet.EditValue = "Jasna 12 / 23";
			this.PrincipalStreet.Location = new System.Drawing.Point(85, 104);
			this.PrincipalStreet.Name = "PrincipalStreet";
			this.PrincipalStreet.Properties.MaxLength = 70;
			this.PrincipalStreet.Size = new System.Drawing.Size(357, 20);
			this.PrincipalStreet.TabIndex = 9;

			this.labelControl11.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
			this.labelControl11.Location = new System.Drawing.Point(154, 133);
			this.labelControl11.Name = "labelControl11";
			this.labelControl11.Size = new System.Drawing.Size(63, 13);
			this.labelControl11.TabIndex = 12;
			this.labelControl11.Text = "Miejscowość:";

			this.labelControl10.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
			this.labelControl10.Location = new System.Drawing.Point(8, 133);
			this.labelControl10.Name = "labelControl10";
			this.labelControl10.Size = new System.Drawing.Size(71, 13);
			this.labelControl10.TabIndex = 10;
			this.labelControl10.Text = "Kod pocztowy:";

			this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
			this.labelControl3.Location = new System.Drawing.Point(8, 107);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(26, 13);
			this.labelControl3.TabIndex = 8;
			this.labelControl3.Text = "Ulica:";

			this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
			this.labelControl2.Location = new System.Drawing.Point(8, 29);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(36, 13);
			this.labelControl2.TabIndex = 0;
			this.labelControl2.Text = "Nazwa:";

			this.PrincipalAccount.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.PrincipalAccount.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceExt, "PrincipalAccount", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.PrincipalAccount.EnterMoveNextControl = true;
			this.PrincipalAccount.Location = new System.Drawing.Point(85, 52);
			this.PrincipalAccount.Name = "PrincipalAccount";
			this.PrincipalAccount.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
			this.PrincipalAccount.Properties.Appearance.Options.UseFont = true;
			this.PrincipalAccount.Properties.MaxLength = 35;
			this.PrincipalAccount.Properties.ValidateOnEnterKey = true;
			this.PrincipalAccount.Size = new System.Drawing.Size(357, 20);
			this.PrincipalAccount.TabIndex = 3;

			this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
			this.labelControl1.Location = new System.Drawing.Point(8, 55);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(62, 13);
			this.labelControl1.TabIndex = 2;
			this.labelControl1.Text = "Nr rachunku:";

			this.groupControl2.Controls.Add(this.RecipientBicTextEdit);
			this.groupControl2.Controls.Add(this.RecipientStreet);
			this.groupControl2.Controls.Add(this.RecipientBicLabelControl);
			this.groupControl2.Controls.Add(this.RecipientAccount);
			this.groupControl2.Controls.Add(this.labelControl13);
			this.groupControl2.Controls.Add(this.RecipientName);
			this.groupControl2.Controls.Add(this.RecipientPlace);
			this.groupControl2.Controls.Add(this.labelControl5);
			this.groupControl2.Controls.Add(this.labelControl12);
			this.groupControl2.Controls.Add(this.labelControl6);
			this.groupControl2.Controls.Add(this.RecipientPostCode);
			this.groupControl2.Controls.Add(this.labelControl4);
			this.groupControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupControl2.Location = new System.Drawing.Point(465, 5);
			this.groupControl2.Margin = new System.Windows.Forms.Padding(5);
			this.groupControl2.Name = "groupControl2";
			this.groupControl2.Padding = new System.Windows.Forms.Padding(5);
			this.groupControl2.Size = new System.Drawing.Size(450, 159);
			this.groupControl2.TabIndex = 1;
			this.groupControl2.Text = "Dane odbiorcy";

			this.RecipientBicTextEdit.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.RecipientBicTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSource, "Recipient.SwiftBicCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.RecipientBicTextEdit.EditValue = "";
			this.RecipientBicTextEdit.Location = new System.Drawing.Point(85, 78);
			this.RecipientBicTextEdit.Name = "RecipientBicTextEdit";
			this.RecipientBicTextEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.RecipientBicTextEdit.Size = new System.Drawing.Size(357, 20);
			this.RecipientBicTextEdit.TabIndex = 5;

			this.RecipientStreet.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.RecipientStreet.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceExt, "RecipientStreet", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.RecipientStreet.EditValue = "Jasna 12 / 23";
			this.RecipientStreet.Location = new System.Drawing.Point(85, 104);
			this.RecipientStreet.Name = "RecipientStreet";
			this.RecipientStreet.Properties.MaxLength = 70;
			this.RecipientStreet.Size = new System.Drawing.Size(357, 20);
			this.RecipientStreet.TabIndex = 7;
			this.RecipientStreet.SelectedIndexChanged += new System.EventHandler(this.RecipientStreet_SelectedIndexChanged);
			this.RecipientStreet.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Address_KeyDown);

			this.RecipientBicLabelControl.Location = new System.Drawing.Point(8, 81);
			this.RecipientBicLabelControl.Name = "RecipientBicLabelControl";
			this.RecipientBicLabelControl.Size = new System.Drawing.Size(49, 13);
			this.RecipientBicLabelControl.TabIndex = 4;
			this.RecipientBicLabelControl.Text = "Swift/BIC:";

			this.RecipientAccount.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.RecipientAccount.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceExt, "RecipientAccount", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.RecipientAccount.EnterMoveNextControl = true;
			this.RecipientAccount.Location = new System.Drawing.Point(85, 52);
			this.RecipientAccount.Name = "RecipientAccount";
			this.RecipientAccount.Properties.MaxLength = 35;
			this.RecipientAccount.Properties.ValidateOnEnterKey = true;
			this.RecipientAccount.Size = new System.Drawing.Size(357, 20);
			this.RecipientAccount.TabIndex = 3;
			this.RecipientAccount.Leave += new System.EventHandler(this.RecipientAccount_Leave);

			this.labelControl13.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
			this.labelControl13.Location = new System.Drawing.Point(8, 107);
			this.labelControl13.Name = "labelControl13";
			this.labelControl13.Size = new System.Drawing.Size(26, 13);
			this.labelControl13.TabIndex = 6;
			this.labelControl13.Text = "Ulica:";

			this.RecipientName.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.RecipientName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceExt, "RecipientName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.RecipientName.EnterMoveNextControl = true;
			this.RecipientName.Location = new System.Drawing.Point(85, 26);
			this.RecipientName.Name = "RecipientName";
			this.RecipientName.Properties.MaxLength = 200;
			this.RecipientName.Properties.ValidateOnEnterKey = true;
			this.RecipientName.Size = new System.Drawing.Size(357, 20);
			this.RecipientName.TabIndex = 1;
			this.RecipientName.Leave += new System.EventHandler(this.RecipientName_Leave);

			this.RecipientPlace.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.RecipientPlace.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceExt, "RecipientPlace", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.RecipientPlace.EditValue = "Warszawa";
			this.RecipientPlace.EnterMoveNextControl = true;
			this.RecipientPlace.Location = new System.Drawing.Point(225, 130);
			this.RecipientPlace.Name = "RecipientPlace";
			this.RecipientPlace.Properties.MaxLength = 70;
			this.RecipientPlace.Properties.ValidateOnEnterKey = true;
			this.RecipientPlace.Size = new System.Drawing.Size(217, 20);
			this.RecipientPlace.TabIndex = 11;
			this.RecipientPlace.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Address_KeyDown);

			this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
			this.labelControl5.Location = new System.Drawing.Point(8, 29);
			this.labelControl5.Name = "labelControl5";
			this.labelControl5.Size = new System.Drawing.Size(36, 13);
			this.labelControl5.TabIndex = 0;
			this.labelControl5.Text = "Nazwa:";

			this.labelControl12.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
			this.labelControl12.Location = new System.Drawing.Point(8, 133);
			this.labelControl12.Name = "labelControl12";
			this.labelControl12.Size = new System.Drawing.Size(71, 13);
			this.labelControl12.TabIndex = 8;
			this.labelControl12.Text = "Kod pocztowy:";

			this.labelControl6.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
			this.labelControl6.Location = new System.Drawing.Point(8, 55);
			this.labelControl6.Name = "labelControl6";
			this.labelControl6.Size = new System.Drawing.Size(62, 13);
			this.labelControl6.TabIndex = 2;
			this.labelControl6.Text = "Nr rachunku:";

			this.RecipientPostCode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceExt, "RecipientPostCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.RecipientPostCode.EditValue = "01-234";
			this.RecipientPostCode.EnterMoveNextControl = true;
			this.RecipientPostCode.Location = new System.Drawing.Point(85, 130);
			this.RecipientPostCode.Name = "RecipientPostCode";
			this.RecipientPostCode.Properties.MaxLength = 6;
			this.RecipientPostCode.Properties.ValidateOnEnterKey = true;
			this.RecipientPostCode.Size = new System.Drawing.Size(60, 20);
			this.RecipientPostCode.TabIndex = 9;
			this.RecipientPostCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Address_KeyDown);

			this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
			this.labelControl4.Location = new System.Drawing.Point(154, 133);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(63, 13);
			this.labelControl4.TabIndex = 10;
			this.labelControl4.Text = "Miejscowość:";

			this.tableLayoutPanel1.SetColumnSpan(this.groupControl3, 2);
			this.groupControl3.Controls.Add(this.Charges);
			this.groupControl3.Controls.Add(this.labelControl7);
			this.groupControl3.Controls.Add(this.TitleEdit);
			this.groupControl3.Controls.Add(this.titleLabelControl);
			this.groupControl3.Controls.Add(this.Amount);
			this.groupControl3.Controls.Add(this.State);
			this.groupControl3.Controls.Add(this.Date);
			this.groupControl3.Controls.Add(this.labelControl9);
			this.groupControl3.Controls.Add(this.currencyLabelControl);
			this.groupControl3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupControl3.Location = new System.Drawing.Point(5, 174);
			this.groupControl3.Margin = new System.Windows.Forms.Padding(5);
			this.groupControl3.Name = "groupControl3";
			this.groupControl3.Padding = new System.Windows.Forms.Padding(5);
			this.groupControl3.Size = new System.Drawing.Size(910, 101);
			this.groupControl3.TabIndex = 2;
			this.groupControl3.Text = "Szczegóły płatności";

			this.Charges.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSource, "Charges", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.Charges.EnterMoveNextControl = true;
			this.Charges.Location = new System.Drawing.Point(299, 73);
			this.Charges.Name = "Charges";
			this.Charges.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.Charges.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
			this.Charges.Properties.Appearance.Options.UseFont = true;
			this.Charges.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.Charges.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
				new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Value")});
			this.Charges.Properties.DisplayMember = "Value";
			this.Charges.Properties.MaxLength = 35;
			this.Charges.Properties.PopupSizeable = false;
			this.Charges.Properties.ShowFooter = false;
			this.Charges.Properties.ShowHeader = false;
			this.Charges.Properties.UseDropDownRowsAsMaxCount = true;
			this.Charges.Properties.ValidateOnEnterKey = true;
			this.Charges.Properties.ValueMember = "Key";
			this.Charges.Size = new System.Drawing.Size(183, 20);
			this.Charges.TabIndex = 6;

			this.labelControl7.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
			this.labelControl7.Location = new System.Drawing.Point(209, 76);
			this.labelControl7.Name = "labelControl7";
			this.labelControl7.Size = new System.Drawing.Size(84, 13);
			this.labelControl7.TabIndex = 5;
			this.labelControl7.Text = "Rozliczenie opłat:";

			this.TitleEdit.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.TitleEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceExt, "Title", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.TitleEdit.Location = new System.Drawing.Point(85, 27);
			this.TitleEdit.Name = "TitleEdit";
			this.TitleEdit.Properties.AcceptsReturn = false;
			this.TitleEdit.Properties.MaxLength = 140;
			this.TitleEdit.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.TitleEdit.Size = new System.Drawing.Size(815, 38);
			this.TitleEdit.TabIndex = 1;

			this.titleLabelControl.Location = new System.Drawing.Point(6, 29);
			this.titleLabelControl.Name = "titleLabelControl";
			this.titleLabelControl.Size = new System.Drawing.Size(43, 13);
			this.titleLabelControl.TabIndex = 0;
			this.titleLabelControl.Text = "Tytułem:";

			this.Amount.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSource, "Amount", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, null, "N2"));
			this.Amount.EditValue = new decimal(new int[] {
				123456,
				0,
				0,
				131072});
			this.Amount.EnterMoveNextControl = true;
			this.Amount.Location = new System.Drawing.Point(85, 73);
			this.Amount.Name = "Amount";
			this.Amount.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.Amount.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.Amount.Properties.Appearance.Options.UseFont = true;
			this.Amount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.Amount.Properties.Mask.EditMask = "n2";
			this.Amount.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.Amount.Properties.Precision = 2;
			this.Amount.Properties.ValidateOnEnterKey = true;
			this.Amount.Size = new System.Drawing.Size(116, 20);
			this.Amount.TabIndex = 4;

			this.State.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.State.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
			this.State.Appearance.ForeColor = System.Drawing.Color.DimGray;
			this.State.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.State.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceExt, "StateName", true));
			this.State.Location = new System.Drawing.Point(791, 73);
			this.State.Name = "State";
			this.State.Size = new System.Drawing.Size(101, 18);
			this.State.TabIndex = 0;
			this.State.Text = "Zrealizowany";

			this.Date.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSource, "RealizationDate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, null, "d"));
			this.Date.EditValue = new System.DateTime(2012, 1, 1, 12, 0, 0, 0);
			this.Date.EnterMoveNextControl = true;
			this.Date.Location = new System.Drawing.Point(578, 73);
			this.Date.Name = "Date";
			this.Date.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.Date.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.Date.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.Date.Properties.ValidateOnEnterKey = true;
			this.Date.Size = new System.Drawing.Size(110, 20);
			this.Date.TabIndex = 8;

			this.labelControl9.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
			this.labelControl9.Location = new System.Drawing.Point(492, 76);
			this.labelControl9.Name = "labelControl9";
			this.labelControl9.Size = new System.Drawing.Size(80, 13);
			this.labelControl9.TabIndex = 7;
			this.labelControl9.Text = "Termin realizacji:";

			this.currencyLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
			this.currencyLabelControl.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceExt, "CurrencyLabelText", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, "Kwota (PLN):"));
			this.currencyLabelControl.Location = new System.Drawing.Point(6, 76);
			this.currencyLabelControl.Name = "currencyLabelControl";
			this.currencyLabelControl.Size = new System.Drawing.Size(34, 13);
			this.currencyLabelControl.TabIndex = 2;
			this.currencyLabelControl.Text = "Kwota:";

			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.tableLayoutPanel1);
			this.LookAndFeel.SkinName = "Lilian";
			this.MinimumSize = new System.Drawing.Size(920, 280);
			this.Name = "BankTransferCurrencyControl";
			this.Size = new System.Drawing.Size(920, 280);
			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.groupControl1.ResumeLayout(false);
			this.groupControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.PrincipalBicTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.principalCurrencyTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PrincipalName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceExt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PrincipalPlace.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PrincipalPostCode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PrincipalStreet.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PrincipalAccount.Properties)).EndInit();
			this.groupControl2.ResumeLayout(false);
			this.groupControl2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.RecipientBicTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RecipientStreet.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RecipientAccount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RecipientName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RecipientPlace.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RecipientPostCode.Properties)).EndInit();
			this.groupControl3.ResumeLayout(false);
			this.groupControl3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.Charges.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TitleEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Amount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Date.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Date.Properties)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
