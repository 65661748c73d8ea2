/*
 * One WinForms test binds a statement with debit opening and closing balances to a
 * BankStatementControl inside a shown form. It then reads the two balance labels by control name.
 */
using System.Linq;
using System.Windows.Forms;
using PrilaDex.BankTransfer.Service;
using PrilaDex.BankTransfer.UI;
using Xunit;

namespace Backend.Tests.BankTransfer
{
	public class BankStatementControlTests
	{
		/// <summary>
		/// A statement whose opening and closing balances are debits shows both with a minus sign and the currency.
		/// </summary>
		[Fact]
		public void DebitBalancesAreShownWithTheMinusSignAndTheCurrency()
		{
			BankStatementDocument statement = new BankStatementDocument();
			statement.Header.StatementNumber = "7/2026";
			statement.Header.AccountNumber = "61109010140000071219812874";
			statement.Header.OpenBalance.Balance = 1500.25m;
			statement.Header.OpenBalance.BalanceSignType = "D";
			statement.Header.OpenBalance.CurrencyType = "PLN";
			statement.Footer.CloseBalance.Balance = 250m;
			statement.Footer.CloseBalance.BalanceSignType = "D";
			statement.Footer.CloseBalance.CurrencyType = "PLN";

			using (Form form = new Form())
			{
				BankStatementControl control = new BankStatementControl { Dock = DockStyle.Fill };
				form.Controls.Add(control);
				control.Document = statement;
				form.Show();
				// The form is shown and the message queue pumped before the labels are read.
				Application.DoEvents();

				// The expected text is formatted with the current culture, e.g. "- 1500.25 PLN" or
				// "- 1500,25 PLN", so it matches under either decimal separator. Find searches all
				// nested controls, and Single requires exactly one label with that name.
				Assert.Equal("- " + 1500.25m.ToString() + " PLN", control.Controls.Find("labelOpenBalanceData", true).Single().Text);
				Assert.Equal("- " + 250m.ToString() + " PLN", control.Controls.Find("labelCloseBalanceData", true).Single().Text);
			}
		}
	}
}
