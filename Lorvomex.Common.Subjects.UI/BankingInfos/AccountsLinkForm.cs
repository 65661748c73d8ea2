using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.BankingInfos;
using Lorvomex.Common.Subjects.Contractors;
using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Common.Subjects.UI
{
	/// <summary>
	/// Okno rachunków bankowych do wyboru: rachunki kontrahenta albo rachunki bankowe firmy (podane albo ze słownika
	/// rachunków firmy), przefiltrowane. W trybie wyboru przycisk Wybierz zamyka okno z wynikiem OK, a wybrany rachunek
	/// zwraca SelectedAccount. Gdy edycja jest dozwolona, nazwę, bank i kod SWIFT/BIC rachunków firmy można poprawić na
	/// liście; zmienione rachunki zapisuje się w słowniku rachunków firmy przy zamknięciu okna przyciskiem.
	/// </summary>
	public class AccountsLinkForm : Form
	{
		private readonly DataGridView grid = new DataGridView();
		private readonly FlowLayoutPanel buttons = new FlowLayoutPanel();
		private readonly List<IAccount> accounts;
		private readonly HashSet<IAccount> changed = new HashSet<IAccount>();
		private readonly bool choose;
		private readonly bool allowEdit;

		/// <summary>
		/// Rachunki kontrahenta (bez kontrahenta albo rachunków: pusta lista), z zaznaczonym podanym.
		/// </summary>
		public AccountsLinkForm(IIdentifier contractorId, IAccount selectedAccount, bool choose, bool allowEdit)
			: this(false, ContractorAccounts(contractorId), null, choose, DaltedorToolStripItemLocation.Bottom)
		{
			if (selectedAccount != null)
				Select(selectedAccount);
		}

		/// <summary>
		/// Rachunki podane (null: rachunki ze słownika rachunków firmy) spełniające filtr (null: wszystkie).
		/// </summary>
		public AccountsLinkForm(IList<IAccount> accounts, Func<IAccount, bool> filter, bool choose, bool allowEdit)
			: this(allowEdit, accounts, filter, choose, DaltedorToolStripItemLocation.Bottom)
		{
		}

		/// <summary>
		/// Rachunki podane (null: rachunki ze słownika rachunków firmy) spełniające filtr, z edycją rachunków firmy, gdy
		/// dozwolona; przyciski w podanym miejscu okna.
		/// </summary>
		public AccountsLinkForm(bool allowEdit, IList<IAccount> accounts, Func<IAccount, bool> filter, bool choose, DaltedorToolStripItemLocation buttonsLocation)
		{
			this.choose = choose;
			this.allowEdit = allowEdit && accounts == null;
			this.accounts = (accounts ?? CompanyAccounts()).Where(a => a != null && (filter == null || filter(a))).ToList();
			InitializeComponent(buttonsLocation);
		}

		/// <summary>
		/// Wybrany rachunek; null, gdy nie wybrano żadnego.
		/// </summary>
		public IAccount SelectedAccount { get; private set; }

		private void InitializeComponent(DaltedorToolStripItemLocation buttonsLocation)
		{
			Text = "Rachunki bankowe";
			StartPosition = FormStartPosition.CenterParent;
			Size = new Size(700, 350);
			MinimizeBox = false;
			ShowInTaskbar = false;

			grid.Dock = DockStyle.Fill;
			grid.AutoGenerateColumns = false;
			grid.AllowUserToAddRows = false;
			grid.AllowUserToDeleteRows = false;
			grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			grid.MultiSelect = false;
			grid.RowHeadersVisible = false;
			grid.Columns.Add(Column("AccountName", "Nazwa", 150, !allowEdit));
			grid.Columns.Add(Column("AccountNo", "Numer rachunku", 230, true));
			grid.Columns.Add(Column("BankName", "Bank", 150, !allowEdit));
			grid.Columns.Add(Column("SWIFT_BIC", "SWIFT/BIC", 90, !allowEdit));
			grid.Columns.Add(Column("Currency", "Waluta", 60, true));
			grid.DataSource = accounts;
			grid.CellValueChanged += (s, e) =>
			{
				if (e.RowIndex >= 0 && e.RowIndex < accounts.Count)
					changed.Add(accounts[e.RowIndex]);
			};
			grid.CellDoubleClick += (s, e) =>
			{
				if (choose && e.RowIndex >= 0)
					Finish(DialogResult.OK);
			};

			switch (buttonsLocation)
			{
				case DaltedorToolStripItemLocation.Right:
					buttons.Dock = DockStyle.Right;
					buttons.FlowDirection = FlowDirection.TopDown;
					break;
				case DaltedorToolStripItemLocation.Top:
					buttons.Dock = DockStyle.Top;
					buttons.FlowDirection = FlowDirection.RightToLeft;
					break;
				default:
					buttons.Dock = DockStyle.Bottom;
					buttons.FlowDirection = FlowDirection.RightToLeft;
					break;
			}
			buttons.AutoSize = true;

			Button cancel = new Button { Text = choose ? "Anuluj" : "Zamknij", AutoSize = true };
			cancel.Click += (s, e) => Finish(DialogResult.Cancel);
			CancelButton = cancel;
			if (choose)
			{
				Button ok = new Button { Text = "Wybierz", AutoSize = true };
				ok.Click += (s, e) => Finish(DialogResult.OK);
				AcceptButton = ok;
				buttons.Controls.Add(ok);
			}
			buttons.Controls.Add(cancel);

			Controls.Add(grid);
			Controls.Add(buttons);
		}

		private static DataGridViewTextBoxColumn Column(string property, string header, int width, bool readOnly)
		{
			return new DataGridViewTextBoxColumn { DataPropertyName = property, HeaderText = header, Width = width, ReadOnly = readOnly };
		}

		private void Select(IAccount account)
		{
			string number = FBankingInfos.UndecorateAccountNo(account.AccountNo);
			int index = accounts.FindIndex(a => String.Equals(FBankingInfos.UndecorateAccountNo(a.AccountNo), number, StringComparison.OrdinalIgnoreCase));
			if (index >= 0)
				grid.HandleCreated += (s, e) => grid.Rows[index].Selected = true;
		}

		/// <summary>
		/// Zamyka okno: zapisuje zmienione rachunki firmy (błąd zapisu: okno zostaje otwarte), w trybie wyboru z OK
		/// zapamiętuje wybrany rachunek (brak wybranego: okno zostaje otwarte).
		/// </summary>
		private void Finish(DialogResult result)
		{
			grid.EndEdit();
			if (allowEdit && changed.Count > 0)
			{
				CResult save = new CResult("AccountsLinkForm.Save");
				foreach (IAccount account in changed)
					if (save.Check(FCompanyBankAccounts.SaveAccount(account)).Error)
						break;
				if (save.Error)
				{
					UserInteraction.ShowErrorMessage(save.ToString());
					return;
				}
				changed.Clear();
			}
			if (choose && result == DialogResult.OK)
			{
				SelectedAccount = grid.CurrentRow != null && grid.CurrentRow.Index < accounts.Count ? accounts[grid.CurrentRow.Index] : null;
				if (SelectedAccount == null)
					return;
			}
			DialogResult = result;
			Close();
		}

		private static IList<IAccount> ContractorAccounts(IIdentifier contractorId)
		{
			IContractor contractor;
			if (CIdentifier.IsNullOrEmpty(contractorId))
				return new List<IAccount>();
			CResult.Verify(FContractors.GetContractor(contractorId, out contractor));
			return contractor != null && contractor.BankingInfo != null && contractor.BankingInfo.Accounts != null
				? contractor.BankingInfo.Accounts.ToList()
				: new List<IAccount>();
		}

		private static IList<IAccount> CompanyAccounts()
		{
			IList<IAccount> accounts;
			CResult.Verify(FCompanyBankAccounts.GetAccounts(out accounts));
			return accounts ?? new List<IAccount>();
		}
	}
}
