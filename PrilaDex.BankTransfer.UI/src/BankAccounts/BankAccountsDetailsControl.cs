/*
 * Edits one bank account in a DevExpress user control. Initialize copies the given account into a
 * private CBankAccount and fills the editors while the initialization flag is set, which keeps the
 * change handlers silent. After that, each handler writes the edited value back into the copy,
 * sets UnsavedChanges and raises DataChanged. Several handlers also derive other fields: the
 * account number proposes the bank name, account name and SWIFT/BIC; the account name shapes the
 * default statement and transfer folders; the bank name and currency pick a bank system. Validate
 * rechecks every field through the error provider, which HasAnyErrors and HasAnyWarnings then read
 * by error type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.Subjects;
using Lorvomex.Common.Subjects.BankingInfos;
using Lorvomex.Common.Subjects.Currencies;
using Lorvomex.Common.Subjects.UI.Currencies;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.UI.OGS;
using Lorvomex.Common.Users.PermissionsSystem;
using PrilaDex.BankTransfer.Service;
using PrilaDex.BankTransfer.Service.DocumentSystem;
using Lorvomex.Common.Subjects.BILLING;
using System.IO;

namespace PrilaDex.BankTransfer.UI.BankAccounts
{

	[DaltedorHelpSettings(HelpKeyWord = "160000")]
	public partial class BankAccountsDetailsControl : BaseUserControl
	{
		/// <summary>
		/// Captured by Initialize from the passed account before any edit. SetBankFilesFolders only
		/// regenerates a folder whose initial value is empty, and SetBankSystemByBankName falls
		/// back to InitialBankSystem when no bank system matches.
		/// </summary>
		public String InitialAccountNo { get; private set; }
		public IBankSystem InitialBankSystem { get; private set; }
		public String InitialStatementsFolder { get; private set; }
		public String InitialTransfersFolder { get; private set; }

		/// <summary>
		/// Working copy that every handler writes into. Initialize creates it by copying the passed
		/// account, and the BankAccount getter creates an empty one on first use outside design
		/// mode.
		/// </summary>
		private IBankAccount bankAccount = null;
		/// <summary>
		/// True while Initialize or Validate write into the editors, so the guarded change handlers
		/// don't write back into the account, set UnsavedChanges or raise DataChanged for those
		/// programmatic writes.
		/// </summary>
		private bool initialization = false;
		private bool unsavedChanges = false;

		/// <summary>
		/// A character class of every character Path.GetInvalidFileNameChars returns, escaped so
		/// regex metacharacters are taken literally. It is used to strip account names and to test
		/// folder path parts.
		/// </summary>
		protected static Regex illegalInFileNameRegex = new Regex(string.Format("[{0}]", Regex.Escape(new string(Path.GetInvalidFileNameChars()))), RegexOptions.Compiled);
		/// <summary>
		/// Matches a leading drive letter and colon such as "C:", so CheckIfValidChars can drop
		/// that colon before testing, since a colon counts as illegal in file names.
		/// </summary>
		protected static Regex localPathPrefixRegex = new Regex("^[a-zA-Z]:", RegexOptions.Compiled);

		public BankAccountsDetailsControl()
		{
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			// Fills the bank system, currency and bank name lookups before the base load handling
			// runs.
			Load();
			base.OnLoad(e);
		}

		protected override void OnFirstLoad()
		{
			base.OnFirstLoad();

			// Outside the GracePL line the electronic row is hidden and every control below it
			// moves up by the freed gap. With the label at y 198 and the checkbox at 195, controls
			// below 198 are collected; the topmost is the bank system combo at 221, so space = 221
			// - 195 = 26 and the controls at 221, 223, 247, 250, 273 and 276 each move up 26.
			if (FConfig.ConfigurationProductLine != EConfigurationProductLine.GracePL)
			{
				labelControl8.Visible = checkEditElectronic.Visible = false;
				var controlsUnderScreen = getControlsUnderLocation(labelControl8.Location.Y > checkEditElectronic.Location.Y ?
					labelControl8.Location.Y : checkEditElectronic.Location.Y);
				var space = labelControl8.Location.Y > checkEditElectronic.Location.Y ?
					checkEditElectronic.Location.Y : labelControl8.Location.Y;
				space = controlsUnderScreen.Values[0].Location.Y - space;

				foreach (KeyValuePair<int, Control> ctrl in controlsUnderScreen)
				{
					ctrl.Value.Location = new System.Drawing.Point(ctrl.Value.Location.X, ctrl.Value.Location.Y - space);
				}
			}
		}

		/// <summary>
		/// Keyed by the top coordinate, so Values[0] is the highest control below y. SortedList.Add
		/// throws on a duplicate key, so controls below the threshold must have distinct tops.
		/// </summary>
		private SortedList<int, Control> getControlsUnderLocation(int y)
		{
			SortedList<int, Control> ret = new SortedList<int, Control>();
			foreach (var c in this.Controls)
				if (((Control)c).Location.Y > y)
					ret.Add(((Control)c).Location.Y, (Control)c);

			return ret;
		}

		/// <summary>
		/// Sets a warning marker on the editor and returns false when its text holds illegal
		/// characters; otherwise clears the marker and returns true. The file name part is tested
		/// as is. In the directory part, backslashes are removed and a drive colon is dropped, so
		/// "C:\Bank\Wyc" tests "Wyc" and "CBank", and both pass. If Path throws, the directory
		/// becomes "*", which always matches the regex.
		/// </summary>
		private bool CheckIfValidChars(DevExpress.XtraEditors.TextEdit textEditor)
		{
			string fileName = "";
			string directoryPath = "";
			try
			{
				fileName = Path.GetFileName(textEditor.Text);
				if (!String.IsNullOrWhiteSpace(textEditor.Text))
					directoryPath = Path.GetDirectoryName(textEditor.Text);

				if (!String.IsNullOrEmpty(directoryPath))
				{
					directoryPath = directoryPath.Replace("\\", "");
					if (localPathPrefixRegex.IsMatch(directoryPath))
						directoryPath = directoryPath.Remove(1, 1);
				}
			}
			catch (Exception) { directoryPath = "*"; }

			if ((illegalInFileNameRegex.Match(fileName).Success)
				|| (!String.IsNullOrEmpty(directoryPath) && illegalInFileNameRegex.Match(directoryPath).Success))
			{
				errorProvider.SetError(textEditor, "Niedozwolone znaki",
					ErrorType.Warning);
				return false;
			}
			else
			{
				this.errorProvider.SetError(textEditor, string.Empty, ErrorType.None);
				return true;
			}
		}

		private void BankAccountsDetailsControl_Enter(object sender, EventArgs e)
		{
			// Re-runs the derivations with null previous values, so only empty fields are filled
			// and typed values are kept.
			UnDecorateAndDecorateAccountNo();
			SetAccountNameAndBankName(null);
			SetSwiftBic(null);
			SetBankSystemByBankName();
			this.SetBankFilesFolders(null);
		}

		/// <summary>
		/// True when a designer host service is present, i.e. the control is hosted in a form
		/// designer.
		/// </summary>
		protected bool CheckDesignMode
		{
			get
			{
				System.ComponentModel.Design.IDesignerHost designerHost = (System.ComponentModel.Design.IDesignerHost)GetService(typeof(System.ComponentModel.Design.IDesignerHost));
				return (designerHost != null);
			}
		}

		/// <summary>
		/// The getter creates an empty account on first use outside design mode, so handlers can
		/// rely on a non-null value at run time. The setter goes through Initialize, which copies
		/// the value rather than keeping it.
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		public IBankAccount BankAccount
		{
			get 
			{
				if (bankAccount == null && !CheckDesignMode)
				{
					bankAccount = new CBankAccount(string.Empty, string.Empty, string.Empty);
				}
				return bankAccount;
			}
			set { Initialize(value); }
		}

		public bool UnsavedChanges
		{
			get { return unsavedChanges; }
			set { unsavedChanges = value; }
		}

		/// <summary>
		/// Returns the active currency shortcuts followed by a trailing add-currency entry;
		/// comboBoxCurrency_EditValueChanged treats the last index as that entry and opens the
		/// currencies dialog.
		/// </summary>
		private List<string> GetItemsForCurrenciesCombo(string accoutCurrency)
		{
			IEnumerable<string> currenciesShortcuts;
			FBankingInfos.GetActiveCurrencies(out currenciesShortcuts);

			List<string> comboCurrencies = new List<string>(currenciesShortcuts);
			comboCurrencies.Add(@"<dodaj walutę>...");

			return comboCurrencies;
		}

		/// <summary>
		/// Populates the lookups from the services. CResult.Verify handles a failed bank system
		/// query. The bank name source is set only when its query succeeds, and nothing is done in
		/// design mode.
		/// </summary>
		private void Load()
		{
			if (!CheckDesignMode)
			{
				IList<IBankSystem> bs;
				IResult r = FBankSystem.GetAllBankSystems(out bs);
				CResult.Verify(r);

				comboBoxBankSystem.Properties.DisplayMember = "Name";
				comboBoxBankSystem.Properties.DataSource = bs;
				comboBoxBankSystem.Properties.Columns.Clear();
				comboBoxBankSystem.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", 150, "Nazwa"));

				// Initialize sets the flag before calling Load, so this branch can't recurse. When
				// it runs on control load, it re-copies the current working account, which resets
				// the Initial* values and UnsavedChanges.
				if (!initialization && bankAccount != null)
					Initialize(bankAccount);

				// Reading BankAccount may create the empty account, so the currency combo then
				// starts with an empty value.
				String accCurrency = BankAccount != null ? BankAccount.Currency : String.Empty;
				comboBoxCurrency.Properties.Columns.Clear();
				comboBoxCurrency.Properties.DataSource = GetItemsForCurrenciesCombo(accCurrency);
				comboBoxCurrency.EditValue = accCurrency;

				lookUpEditBankName.Properties.Columns.Clear();
				IEnumerable<string> names;
				if (FBankingInfos.GetBankNames(out names).Success)
				{
					lookUpEditBankName.Properties.DataSource = names;
				}

			}
		}

		/// <summary>
		/// Does nothing but reset UnsavedChanges when the account is null or an initialization is
		/// already running. The finally block clears the flag even if Load or a service call
		/// throws, so the handlers don't stay muted.
		/// </summary>
		public void Initialize(IBankAccount bankAccount)
		{
			if (bankAccount != null && !initialization)
			{
				this.bankAccount = new CBankAccount(bankAccount);
				errorProvider.ClearErrors();

				try
				{
					initialization = true;
					Load();
					// Falls back to an empty list when no bank system source is set, so
					// InitialBankSystem is then null.
					var bankSystems = comboBoxBankSystem.Properties.DataSource as IList<IBankSystem> ?? new List<IBankSystem>();

					InitialAccountNo = bankAccount.AccountNo;
					InitialStatementsFolder = bankAccount.StatementsFolder;
					InitialTransfersFolder = bankAccount.TransfersFolder;
					// Matched by Guid against the loaded list, so the combo later receives the
					// same instance that its data source holds.
					InitialBankSystem = bankSystems.FirstOrDefault(b => b.Id.GuidId == bankAccount.BankSystemGuid);

					textEditAccountNo.Text = FBankingInfos.DecorateAccountNo(bankAccount.AccountNo);
					textEditAccountName.Text = bankAccount.AccountName;
					lookUpEditBankName.Text = bankAccount.BankName;
					textEditSWIFTBIC.Text = bankAccount.SWIFT_BIC;
					comboBoxCurrency.EditValue = bankAccount.Currency;

					checkEditActive.Checked = bankAccount.Active;
					checkEditVat.Checked = bankAccount.VatAccount;
					checkEditElectronic.Checked = bankAccount.Electronic;

					buttonEditStatementsFolder.Text = bankAccount.StatementsFolder;
					buttonEditTransfersFolder.Text = bankAccount.TransfersFolder;
					
					comboBoxBankSystem.EditValue = InitialBankSystem;

					updateVisibles();

				}
				finally
				{
					initialization = false;
				}
			}
			UnsavedChanges = false;
		}

		/// <summary>
		/// Sets the initialization flag so that its own write to the account number editor doesn't
		/// re-run the TextChanged logic. Missing edit permission throws BankTransferException
		/// instead of returning false. Every other check runs to the end and marks its editor, so
		/// all problems show at once; any failure returns false, and success clears all markers.
		/// </summary>
		public bool Validate()
		{
			try
			{
				initialization = true;
				errorProvider.ClearErrors();
				bool valid = true;

				bool editBankAccountsPermitted;
				if (FConfig.ConfigurationProductLine == EConfigurationProductLine.GracePL)
					editBankAccountsPermitted = FCompanyBankAccounts.HasCurrentUserPermissionToEditAccounts;
				else
					EVRIVIKUtility.Verify(PrilaDex.BankTransfer.Service.FBankTransferPermissions.IsPermissionGranted(PrilaDex.BankTransfer.Service.FBankTransferPermissions.Operations.EditBankAccountsRightGuid,
					out editBankAccountsPermitted));
				
				if(!editBankAccountsPermitted)
					throw new BankTransferException("Brak prawa do edycji rachunków bankowych");

				// The name is compared the same way the Leave handler stores it, without illegal
				// characters and trimmed, so "Konto*PLN " is checked as "KontoPLN". An existing
				// account with the same Guid is the edited account itself and is not treated as a
				// duplicate.
				var accountName = illegalInFileNameRegex.Replace(textEditAccountName.Text, "").Trim();

				if (string.IsNullOrWhiteSpace(accountName))
				{
					errorProvider.SetError(textEditAccountName, "Nazwa rachunku bankowego nie może być pusta!");
					valid = false;
				}
				else
				{
					IBankAccount existingBankAccount;
					IResult verification = FBankAccounts.GetBankAccountByNameFromDict(accountName, out existingBankAccount);
					if (existingBankAccount != null &&
						BankAccount.Id.GuidId != existingBankAccount.Id.GuidId)
					{
						errorProvider.SetError(textEditAccountName, "Rachunek bankowy o podanej nazwie już istnieje!");
						valid = false;
					}
				}

				
				if (string.IsNullOrWhiteSpace(textEditAccountNo.Text))
				{
					errorProvider.SetError(textEditAccountNo, "Numer rachunku bankowego nie może być pusty!");
					valid = false;
				}
				else
				{

					IBankAccount existingBankAccount = null;
					// Looks up the working copy's number, not the editor text;
					// UnDecorateAndDecorateAccountNo keeps the two in step while the user types.
					IResult verification = FBankAccounts.GetBankAccountByAccountNoFromDict(BankAccount.AccountNo, out existingBankAccount);
					if (existingBankAccount != 
					null && 
					BankAccount.Id.GuidId !=
					existingBankAccount.Id.GuidId)
					{
						errorProvider.SetError(textEditAccountNo, "Rachunek bankowy o podanym numerze już istnieje!");
						valid = false;
					}
					else
					{
						// The number is first checked as an NRB. For a PLN account an NRB failure
						// is final; for any other currency the number may still pass as an IBAN.
						verification = FBankingInfos.ValidateAccountIsNRB(textEditAccountNo.Text);
						if (verification.Error)
						{
							if (((comboBoxCurrency.EditValue as string) == FBankingInfos.PlnShorcut))
							{
								errorProvider.SetError(textEditAccountNo,
									string.Concat(verification.GetUsersInfos(string.Empty)));
								valid = false;
							}
							else
							{
								verification = FBankingInfos.ValidateAccountIsIBAN(textEditAccountNo.Text);
								if (verification.Error)
								{
									errorProvider.SetError(textEditAccountNo,
										string.Concat(verification.GetUsersInfos(string.Empty)));
									valid = false;
								}
							}
						}

						// Compares the SWIFT/BIC country code with the number's prefix, ignoring
						// case, and only when the number carries an IBAN country code, so a plain
						// NRB is not compared.
						if (!String.IsNullOrWhiteSpace(textEditSWIFTBIC.Text))
						{
							var swiftBicCountryCode = FBankingInfos.GetCountryCodeFromSwiftBicCode(textEditSWIFTBIC.Text);
							if (swiftBicCountryCode != null &&
								FBankingInfos.HasIBANCountryCode(textEditAccountNo.Text) &&
								!textEditAccountNo.Text.StartsWith(swiftBicCountryCode, StringComparison.OrdinalIgnoreCase))
							{
								errorProvider.SetError(textEditSWIFTBIC, "Kod kraju w numerze rachunku jest różny od kodu kraju w SWIFT/BIC!");
								valid = false;
							}
						}

					}



					// Runs whether or not the checks above failed, so a non-empty number is always
					// stored and shown in decorated form after validation.
					BankAccount.AccountNo = FBankingInfos.DecorateAccountNo(textEditAccountNo.Text);
					textEditAccountNo.Text = BankAccount.AccountNo;

				}

				if (!string.IsNullOrWhiteSpace(textEditSWIFTBIC.Text) &&
					!FBankingInfos.ValidateSwiftBicCode(textEditSWIFTBIC.Text).Success)
				{
					errorProvider.SetError(textEditSWIFTBIC, "Kod SWIFT/BIC jest niepoprawny!",
						ErrorType.Warning);
					valid = false;
				}
				   
				// The Standard line requires a currency. In any line, a chosen currency other than
				// PLN requires a SWIFT/BIC. Because of the else-if, an empty currency in the
				// Standard line reports only the missing currency.
				if (FConfig.ConfigurationProductLine == EConfigurationProductLine.Standard &&
					string.IsNullOrEmpty(comboBoxCurrency.EditValue as string))
				{
					errorProvider.SetError(comboBoxCurrency, "Waluta rachunku nie została wybrana!");
					valid = false;
				}
				else if (!string.IsNullOrEmpty(comboBoxCurrency.EditValue == null ? String.Empty : comboBoxCurrency.EditValue.ToString())
					&& !Equals(comboBoxCurrency.EditValue, FBankingInfos.PlnShorcut)
					&& string.IsNullOrWhiteSpace(textEditSWIFTBIC.Text))
				{
					errorProvider.SetError(textEditSWIFTBIC, "Kod SWIFT/BIC Dla rachunku walutowego nie został określony!",
						ErrorType.Warning);
					valid = false;

				}

				if (String.IsNullOrWhiteSpace(buttonEditStatementsFolder.Text))
				{
					errorProvider.SetError(buttonEditStatementsFolder, "Folder wyciągów nie został wybrany!", DevExpress.XtraEditors.DXErrorProvider.ErrorType.Warning);
					valid = false;
				}

				if (String.IsNullOrWhiteSpace(buttonEditTransfersFolder.Text))
				{
					errorProvider.SetError(buttonEditTransfersFolder, "Folder przelewów nie został wybrany!", DevExpress.XtraEditors.DXErrorProvider.ErrorType.Warning);
					valid = false;
				}

				if (!CheckIfValidChars(buttonEditStatementsFolder))
				{
					valid = false;
				}

				if (!CheckIfValidChars(buttonEditTransfersFolder))
				{
					valid = false;
				}

				// A VAT account is accepted only in PLN; this marker uses the Default type, so
				// HasAnyErrors reports it.
				if (checkEditVat.Checked && !Equals(comboBoxCurrency.EditValue, FBankingInfos.PlnShorcut))
				{
					errorProvider.SetError(comboBoxCurrency, FCompanyBankAccounts.VatAccountAvailableCurrencyMessage,
						ErrorType.Default);
					valid = false;
				}

				// A bank system is required only for electronic accounts. Otherwise, when a
				// currency is chosen, the bank system stored on the account is checked for support
				// of that currency.
				var bankSystem = comboBoxBankSystem.EditValue as IBankSystem;

				if (bankSystem == null && checkEditElectronic.Checked)
				{
					errorProvider.SetError(comboBoxBankSystem, "System bankowy nie został wybrany!",
						ErrorType.Warning);
					valid = false;
				}
				else if (!string.IsNullOrEmpty(comboBoxCurrency.EditValue as string))
					if (this.BankAccount.BankSystem != null && !FBankAccounts.IsAccountCurrencySupportedByPlugin(this.BankAccount, this.BankAccount.BankSystem.TransferOutFormat))
					{
						errorProvider.SetError(comboBoxBankSystem, string.Format("Waluta '{0}' nie jest wspierana przez ten system bankowy.", this.BankAccount.Currency), ErrorType.Warning);
						valid = false;
					}
				

				if (!valid)
					return false;

				errorProvider.ClearErrors();
			}
			finally
			{
				initialization = false;
			}
			return true;
		}

		public bool HasAnyErrors()
		{
			// Counts only Default-type markers; warnings are reported separately by
			// HasAnyWarnings.
			return errorProvider.HasErrorsOfType(ErrorType.Default);
		}

		public bool HasAnyWarnings()
		{
			return errorProvider.HasErrorsOfType(ErrorType.Warning);
		}

		public void ClearErrors()
		{
			errorProvider.ClearErrors();
		}

		public event EventHandler DataChanged;
		
		private void textEditAccountNo_TextChanged(object sender, EventArgs e)
		{
			if (BankAccount != null && !initialization)
			{
				UnDecorateAndDecorateAccountNo();
			}
		}

		/// <summary>
		/// Stores the raw text in the account and writes the decorated text back into the editor.
		/// That write raises TextChanged again, so the method runs once more with the decorated
		/// text as input; the cycle stops once the stored number equals the editor text. Blank text
		/// changes nothing, so the account keeps its previous number.
		/// </summary>
		private void UnDecorateAndDecorateAccountNo()
		{
			if (BankAccount != null && !initialization && BankAccount.AccountNo != textEditAccountNo.Text)
			{
				String prevAccotuntNo = BankAccount.AccountNo;
				if (!string.IsNullOrWhiteSpace(textEditAccountNo.Text))
				{
					String accountNo = textEditAccountNo.Text;
					String decoratedAccountNo = FBankingInfos.DecorateAccountNo(accountNo);

					if (!String.Equals(prevAccotuntNo, accountNo))
					{
						BankAccount.AccountNo = accountNo;
						textEditAccountNo.Text = decoratedAccountNo;
						UnsavedChanges = true;
						if (DataChanged != null)
							DataChanged(this, new EventArgs());
						
						// Passing the previous number lets values that were derived from it be
						// replaced by values derived from the new number.
						SetAccountNameAndBankName(prevAccotuntNo);
						SetSwiftBic(prevAccotuntNo);
					}
				}
			}
		}
		
		private void textEditAccountNo_Enter(object sender, EventArgs e)
		{
			// Null as the previous number means only empty fields are filled when the editor gains
			// focus.
			SetAccountNameAndBankName(null);
			SetSwiftBic(null);
		}

		/// <summary>
		/// Proposes the bank name and account name from the account number. The bank name is replaced
		/// whenever one can be derived, and cleared only when it still equals the name derived from the
		/// previous number. The account name is replaced only when it is empty or still equals the name
		/// derived from the previous number, so a name the user typed is kept. A null previous
		/// number means only an empty name is filled.
		/// </summary>
		private void SetAccountNameAndBankName(String prevAccountNo)
		{
			var prevBankName = GetBankName(prevAccountNo);
			var newBankName = GetBankName(BankAccount.AccountNo);

			if (!String.Equals(textEditAccountName.Text, newBankName) &&
				(string.IsNullOrWhiteSpace(textEditAccountName.Text) || String.Equals(textEditAccountName.Text.Trim(), prevBankName)))
				textEditAccountName.Text = newBankName;

			if (!String.Equals(lookUpEditBankName.Text, newBankName) &&
				(!String.IsNullOrEmpty(newBankName) || String.Equals(lookUpEditBankName.Text, prevBankName)))
				lookUpEditBankName.Text = newBankName;
		}

		/// <summary>
		/// The SWIFT/BIC is replaced only when it is blank or still equals the code derived from
		/// the previous number. If the field holds X derived from the old number and the new number
		/// yields Y, X becomes Y; a code the user typed stays.
		/// </summary>
		private void SetSwiftBic(String prevAccountNo)
		{
			var prevSwiftBic = GetSwiftBic(prevAccountNo);
			var newSwiftBic = GetSwiftBic(BankAccount.AccountNo);
			
			if (!String.Equals(textEditSWIFTBIC.Text, newSwiftBic) && 
				(string.IsNullOrWhiteSpace(textEditSWIFTBIC.Text) || String.Equals(textEditSWIFTBIC.Text.Trim(), prevSwiftBic)))
					textEditSWIFTBIC.Text = newSwiftBic;
		}

		/// <summary>
		/// The account stores the name without illegal characters, while the editor keeps the raw
		/// text until Leave. The previous name is passed on so that folder paths built from it
		/// follow the rename.
		/// </summary>
		private void textEditAccountName_TextChanged(object sender, EventArgs e)
		{
			if (BankAccount != null && !initialization
				&& BankAccount.AccountName != textEditAccountName.Text)
			{
				String prevAccountName = BankAccount.AccountName;
				BankAccount.AccountName = illegalInFileNameRegex.Replace(textEditAccountName.Text, "");
				SetBankFilesFolders(prevAccountName);
				UnsavedChanges = true;
				if (DataChanged != null)
					DataChanged(this, new EventArgs());
			}
		}

		private void textEditAccountName_Leave(object sender, EventArgs e)
		{
			// Writing the cleaned text raises TextChanged, which stores the name if it changed.
			// Passing null then makes SetBankFilesFolders reset each folder whose initial value is
			// empty to default plus the name.
			textEditAccountName.Text = illegalInFileNameRegex.Replace(textEditAccountName.Text, "").Trim();
			SetBankFilesFolders(null);
		}

		private void lookUpEditBankName_Leave(object sender, EventArgs e)
		{
			SetBankSystemByBankName();
		}

		/// <summary>
		/// Copies the bank name into an empty account name. Otherwise every occurrence of the old
		/// bank name in the account name is replaced, so "Bank A PLN" becomes "Bank B PLN" when the
		/// bank name changes from "Bank A" to "Bank B".
		/// </summary>
		private void lookUpEditBankName_EditValueChanged(object sender, EventArgs e)
		{
			if (BankAccount != null && !initialization)
			{
				if (string.IsNullOrEmpty(textEditAccountName.Text))
				{
					textEditAccountName.Text = lookUpEditBankName.Text;
				}
				else if (!string.IsNullOrEmpty(BankAccount.BankName)
				    && textEditAccountName.Text.Contains(BankAccount.BankName))
				{
					textEditAccountName.Text = textEditAccountName.Text.Replace(BankAccount.BankName, lookUpEditBankName.Text);
				}

				BankAccount.BankName = lookUpEditBankName.Text;
				// A new bank name may pick a different bank system, whose handler stores its Guid.
				SetBankSystemByBankName();
				UnsavedChanges = true;
				if (DataChanged != null)
					DataChanged(this, new EventArgs());
			}
		}
		
		private void textEditSWIFTBIC_TextChanged(object sender, EventArgs e)
		{
			if (BankAccount != null && !initialization)
			{
				BankAccount.SWIFT_BIC = textEditSWIFTBIC.Text;
				UnsavedChanges = true;
				if (DataChanged != null)
					DataChanged(this, new EventArgs());
			}
		}

		private void checkEditActive_CheckedChanged(object sender, EventArgs e)
		{
			if (BankAccount != null && !initialization)
			{
				BankAccount.Active = checkEditActive.Checked;
				UnsavedChanges = true;
				if (DataChanged != null)
					DataChanged(this, new EventArgs());
			}
		}

		private void checkEditVat_CheckedChanged(object sender, EventArgs e)
		{
			if (BankAccount != null && !initialization)
			{
				BankAccount.VatAccount = checkEditVat.Checked;
				UnsavedChanges = true;
				if (DataChanged != null)
					DataChanged(this, new EventArgs());
			}
		}

		private void checkEditElectronic_CheckedChanged(object sender, EventArgs e)
		{
			if (BankAccount != null && !initialization)
			{
				// Turning the flag on shows the folder and bank system rows and re-proposes both;
				// turning it off only hides them.
				BankAccount.Electronic = checkEditElectronic.Checked;

				updateVisibles();

				if (BankAccount.Electronic)//wybierz bank ponownie i ustaw nazwy katalogów
				{
					SetBankSystemByBankName();
					SetBankFilesFolders(null);
				}

				UnsavedChanges = true;

				if (DataChanged != null)
					DataChanged(this, new EventArgs());
			}
		}

		private void updateVisibles()
		{
			// The bank system and folder rows are shown only for electronic accounts.
			buttonEditTransfersFolder.Visible = 
				transferLabel.Visible = 
				statementLabel.Visible = 
				bankSystemLabel.Visible = 
				buttonEditStatementsFolder.Visible = 
				comboBoxBankSystem.Visible = BankAccount.Electronic;
		}

		private void comboBoxBankSystem_SelectedValueChanged(object sender, EventArgs e)
		{
			// Clears both markers even during initialization, so a stale currency warning
			// disappears on any bank system change.
			errorProvider.SetError(comboBoxCurrency, string.Empty, ErrorType.None);
			errorProvider.SetError(comboBoxBankSystem, string.Empty, ErrorType.None);

			if (BankAccount != null && !initialization)
			{
				var bankSystem = comboBoxBankSystem.EditValue as IBankSystem;

				// A cleared selection leaves the stored Guid unchanged.
				if(bankSystem != null)
					BankAccount.BankSystemGuid = bankSystem.Id.GuidId;
				UnsavedChanges = true;

				// An unsupported currency only adds a warning; the selection stays.
				if (bankSystem != null && !FBankAccounts.IsAccountCurrencySupportedByPlugin(this.BankAccount, bankSystem.TransferOutFormat))
				{
					errorProvider.SetError(comboBoxBankSystem, string.Format("Waluta '{0}' nie jest wspierana przez ten system bankowy.", this.BankAccount.Currency), ErrorType.Warning);
				}

				if (DataChanged != null)
					DataChanged(this, new EventArgs());
			}
		}

		private void buttonEditTransfersFolder_TextChanged(object sender, EventArgs e)
		{
			if (BankAccount != null && !initialization)
			{
				// The path is stored even when it holds illegal characters; the check only sets
				// the editor's marker.
				CheckIfValidChars(buttonEditTransfersFolder);

				BankAccount.TransfersFolder = buttonEditTransfersFolder.Text;
				UnsavedChanges = true;
				if (DataChanged != null)
					DataChanged(this, new EventArgs());
			}
		}

		private void buttonEditStatementsFolder_TextChanged(object sender, EventArgs e)
		{
			if (BankAccount != null && !initialization)
			{
				CheckIfValidChars(buttonEditStatementsFolder);

				BankAccount.StatementsFolder = buttonEditStatementsFolder.Text;
				UnsavedChanges = true;
				if (DataChanged != null)
					DataChanged(this, new EventArgs());
			}
		}

		private void buttonEditStatementsFolder_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			// The dialog starts at the saved folder or, if none, at the default statements folder
			// plus the account name. Environment variables are expanded, and the folder is created
			// before the dialog opens. Only OK writes the path back, which raises TextChanged and
			// stores it.
			String selectPath = bankAccount != null ? bankAccount.StatementsFolder : null;
				
			if (string.IsNullOrEmpty(selectPath))
				selectPath = FBankFormatPlugin.GetStatementsDefaultDirectoryPath() + "\\" + BankAccount.AccountName;

			selectPath = System.Environment.ExpandEnvironmentVariables(selectPath);
			FBankFormatPlugin.CreateDirectoryIfNotExists(selectPath);

			FolderBrowserDialog fw = new FolderBrowserDialog();
			fw.SelectedPath = selectPath;
			if (fw.ShowDialog() == DialogResult.OK)
			{
				buttonEditStatementsFolder.Text = fw.SelectedPath;
			}
		}


		private void buttonEditTransfersFolder_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			// The same flow as the statements button, using the default transfers folder.
			String selectPath = bankAccount != null ? bankAccount.TransfersFolder : null;
			if (string.IsNullOrEmpty(selectPath))
				selectPath = FBankFormatPlugin.GetTransfersDefaultDirectoryPath() + "\\" + BankAccount.AccountName;

			selectPath = System.Environment.ExpandEnvironmentVariables(selectPath);
			FBankFormatPlugin.CreateDirectoryIfNotExists(selectPath);

			FolderBrowserDialog fw = new FolderBrowserDialog();
			fw.SelectedPath = selectPath;
			if (fw.ShowDialog() == DialogResult.OK)
			{
				buttonEditTransfersFolder.Text = fw.SelectedPath;
			}
		}

		/// <summary>
		/// Fills the file folders only for an electronic account with a real name; a name equal to
		/// the empty Guid text does not count. Only folders that were empty when the account was
		/// loaded are touched, so saved paths are never regenerated. If the current path contains
		/// the previous name, its last occurrence is replaced. Otherwise the path is reset to the default
		/// folder plus the name, for example default + "\" + "Konto PLN".
		/// </summary>
		private void SetBankFilesFolders(String prevAccountName)
		{
			// A name equal to the empty Guid text is treated as no name.
			if (this.BankAccount != null && BankAccount.Electronic && !String.IsNullOrEmpty(BankAccount.AccountName) && BankAccount.AccountName != Guid.Empty.ToString())
			{
				if (string.IsNullOrEmpty(InitialTransfersFolder))
				{
					if (!String.IsNullOrEmpty(buttonEditTransfersFolder.Text)
					&& !String.IsNullOrEmpty(prevAccountName)
					&& buttonEditTransfersFolder.Text.Contains(prevAccountName))
						buttonEditTransfersFolder.Text = ReplaceLastOccurrence(buttonEditTransfersFolder.Text, prevAccountName, BankAccount.AccountName);
					else
						buttonEditTransfersFolder.Text = FBankFormatPlugin.GetTransfersDefaultDirectoryPath() + "\\" + BankAccount.AccountName;
				}

				if (string.IsNullOrEmpty(InitialStatementsFolder))
				{
					if (!String.IsNullOrEmpty(buttonEditStatementsFolder.Text)
						&& !String.IsNullOrEmpty(prevAccountName)
						&& buttonEditStatementsFolder.Text.Contains(prevAccountName))
						buttonEditStatementsFolder.Text = ReplaceLastOccurrence(buttonEditStatementsFolder.Text, prevAccountName, BankAccount.AccountName);
					else
						buttonEditStatementsFolder.Text = FBankFormatPlugin.GetStatementsDefaultDirectoryPath() + "\\" + BankAccount.AccountName;
				}
			}
		}

		/// <summary>
		/// Ordinal search for the last match. For "D:\Out\Old\Old", replacing "Old" with "New"
		/// gives "D:\Out\Old\New"; when there is no match, the text is returned unchanged.
		/// </summary>
		private static string ReplaceLastOccurrence(string text, string oldValue, string newValue)
		{
			int index = text.LastIndexOf(oldValue, StringComparison.Ordinal);
			return index < 0 ? text : text.Remove(index, oldValue.Length).Insert(index, newValue);
		}

		private string GetBankName(string accountNo)
		{
			// Blank input yields null, so a null previous number never matches a non-empty field.
			if (string.IsNullOrWhiteSpace(accountNo))
			{
				return null;
			}

			// Derived values come from the undecorated number, so spacing and separators don't
			// affect the lookup.
			accountNo = FBankingInfos.UndecorateAccountNo(accountNo);
			String bankName;
			IResult verification = FBankingInfos.GetBankNameFromAccountNo(accountNo, out bankName);

			return bankName;

		}

		private string GetSwiftBic(string accountNo)
		{
			if (string.IsNullOrWhiteSpace(accountNo))
			{
				return null;
			}

			accountNo = FBankingInfos.UndecorateAccountNo(accountNo);
			String swiftBic;
			IResult verification = FBankingInfos.GetSwiftBicFromAccountNo(accountNo, out swiftBic);

			return swiftBic;
		}

		/// <summary>
		/// Returns false only without an account; a non-electronic account returns true and leaves
		/// the selection alone.
		/// </summary>
		private bool SetBankSystemByBankName()
		{
			if (this.BankAccount == null)
				return false;

			if (!this.BankAccount.Electronic)
				return true;
			
			return SetBankSystemByBankName(this.BankAccount);
		}

		private bool SetBankSystemByBankName(IBankAccount account)
		{
			// Without a bank name or a currency, no bank system is proposed and the selection is
			// kept.
			if (account == null
			    || string.IsNullOrEmpty(account.BankName)
			    || string.IsNullOrEmpty(account.Currency)
				)
			{
				return false;
			}
			else
			{
				// A selection whose text already contains the bank name is kept, so a manual
				// choice of one of that bank's systems survives.
				if (!string.IsNullOrWhiteSpace(comboBoxBankSystem.Text) && comboBoxBankSystem.Text.Contains(account.BankName))//wyświetlone aktualne
				{
					return true;
				}
				else
				{
                    //wybór nowego systemu bankowego

                    var bankSystems = comboBoxBankSystem.Properties.DataSource as IList<IBankSystem>;//wszystkie

                    //znajdź ostatni wer #.##
					Regex rex = new Regex(@"wer.\d{2}.\d{2}");
					// Candidates are systems whose name contains the bank name, or is contained in
					// it, ignoring case, and whose transfer format supports the account's
					// currency. They are ranked by the text matched by "wer" plus two digit pairs,
					// in descending string order, so "wer.02.10" comes before "wer.01.05"; names
					// without a match rank last.
					IBankSystem proposal = bankSystems.Select(bankSystem => new { bankSystem, matchedName = rex.Match(bankSystem.Name).Value })
						.Where(b => !string.IsNullOrEmpty(b.bankSystem.Name) && !string.IsNullOrWhiteSpace(account.BankName)
					      && (b.bankSystem.Name.IndexOf(account.BankName, 0, StringComparison.OrdinalIgnoreCase) > -1
					      || account.BankName.IndexOf(b.bankSystem.Name, 0, StringComparison.OrdinalIgnoreCase) > -1)
                          && FBankAccounts.IsAccountCurrencySupportedByPlugin(account, b.bankSystem.TransferOutFormat))
						.OrderByDescending(b => b.matchedName)
						.Select(b => b.bankSystem)
						.DefaultIfEmpty(null)
						.FirstOrDefault();

					if (proposal == null)
					{
						// If no candidate supports the currency, the same ranking runs without the
						// currency filter, so a name match is still proposed.
						proposal = bankSystems.Select(bankSystem => new { bankSystem, matchedName = rex.Match(bankSystem.Name).Value })
							.Where(b => !string.IsNullOrEmpty(b.bankSystem.Name) && !string.IsNullOrWhiteSpace(account.BankName)
							      && (b.bankSystem.Name.IndexOf(account.BankName, 0, StringComparison.OrdinalIgnoreCase) > -1
							      || account.BankName.IndexOf(b.bankSystem.Name, 0, StringComparison.OrdinalIgnoreCase) > -1)
							)
                            .OrderByDescending(b => b.matchedName)
							.Select(b => b.bankSystem)
							.DefaultIfEmpty(null)
							.FirstOrDefault();
					}


					if (proposal != null)//jest taki element - wybór/ponowne ustawienie
					{
                        // Setting EditValue raises the bank system handler, which stores the Guid
                        // when not initializing.
                        comboBoxBankSystem.EditValue = proposal;
					}
					else
					{
						// Without any name match, the system loaded with the account is restored.
						// If the account had none, the Guid and the selection are cleared.
						if (InitialBankSystem != null)
						{
							comboBoxBankSystem.EditValue = InitialBankSystem;
						}
						else
						{
							BankAccount.BankSystemGuid = Guid.Empty;
							comboBoxBankSystem.EditValue = null;
							comboBoxBankSystem.Text = "";
						}
					}
					return true;
				}

			}
		}

		private void comboBoxCurrency_EditValueChanged(object sender, EventArgs e)
		{
			if (BankAccount != null && !initialization)
			{
				errorProvider.SetError(comboBoxCurrency, string.Empty, ErrorType.None);
				errorProvider.SetError(comboBoxBankSystem, string.Empty, ErrorType.None);

				// The last item is the add-currency entry. Choosing it opens the currencies
				// dialog, rebuilds the list, and selects the chosen shortcut if it is now active,
				// otherwise the first item. Either selection raises this handler again, which then
				// stores the currency through the branch below.
				if (comboBoxCurrency.ItemIndex == (comboBoxCurrency.Properties.DataSource as IList<string>).Count - 1)
				{
					IList<ICurrency> currencies;
					FCurrencies.GetAllCurrencies(out currencies);

					CurrenciesControl currencyControl = new CurrenciesControl(false);
					currencyControl.ControlData = new CurrenciesControl.CurrencyControlData(currencies);

					if (!String.IsNullOrEmpty(BankAccount.Currency))
					{
						IElement currency;
						EVRIVIKUtility.Verify(FElements.GetElementByShortcut(BankAccount.Currency, new CIdentifier(FBankingInfos.CurrenciesDictGuid), false, out currency));
						if (currency != null)
							currencyControl.SetSelectedElement(currency);
					}

					FOGS.RunControl(currencyControl, "Waluty", new DaltedorForm(), this);

					string shortcut = currencyControl.GetSelectedCurrency().Element.Shortcut;
					List<string> items = GetItemsForCurrenciesCombo(shortcut);
					comboBoxCurrency.Properties.DataSource = items;
					if (items.Contains(shortcut))
					{
						comboBoxCurrency.EditValue = shortcut;
					}
					else
					{
						comboBoxCurrency.ItemIndex = 0;
					}
				}
				else if (BankAccount.Currency != comboBoxCurrency.Text)
				{
					BankAccount.Currency = comboBoxCurrency.Text;
					UnsavedChanges = true;

					// Checks the bank system stored on the account against the new currency before
					// re-proposing a bank system for it.
					if (this.BankAccount.BankSystem != null && !FBankAccounts.IsAccountCurrencySupportedByPlugin(this.BankAccount, this.BankAccount.BankSystem.TransferOutFormat))
					{
						errorProvider.SetError(comboBoxBankSystem, string.Format("Waluta '{0}' nie jest wspierana przez ten system bankowy.", this.BankAccount.Currency), ErrorType.Warning);
					}

					if (DataChanged != null)
						DataChanged(this, new EventArgs());

					SetBankSystemByBankName();

				}
			}
		}

		private void textEditAccountName_EditValueChanged(object sender, EventArgs e)
		{
			// Only shows or clears the illegal-character marker while typing; the value itself is
			// cleaned when the editor is left.
			CheckIfValidChars(textEditAccountName);
		}
	}
}
