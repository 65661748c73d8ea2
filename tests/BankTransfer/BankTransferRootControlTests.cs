using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PrilaDex.BankTransfer.Service;
using PrilaDex.BankTransfer.UI.BankTransfer;
using Xunit;
using BankHierarchy = PrilaDex.BankTransfer.Service.BankDocumentsHierarchy.BankDocumentsHierarchy;

namespace Backend.Tests.BankTransfer
{
	public class BankTransferRootControlTests
	{
		/// <summary>
		/// After a plain transfer was edited in the window, a transfer of a kind the window has no editor for is
		/// given to it: validating the window must not write the edited transfer's data into that other transfer.
		/// </summary>
		[Fact]
		public void ATransferOfAnUnknownKindKeepsItsDataWhenTheWindowValidates()
		{
			BankTransferDocument edited = new BankTransferDocument(BankHierarchy.Types.Bank.BankTransfer.BankTransferPlain.Definition);
			BankTransferDocument other = new BankTransferDocument(BankHierarchy.Types.Bank.BankTransfer.Definition);
			other.Recipient.Name = "Firma Beta";

			using (Form form = new Form())
			{
				BankTransferRootControl root = new BankTransferRootControl { Dock = DockStyle.Fill };
				TextBox elsewhere = new TextBox { Dock = DockStyle.Bottom };
				form.Size = new System.Drawing.Size(1000, 500);
				form.Controls.Add(root);
				form.Controls.Add(elsewhere);
				root.Document = edited;
				form.Show();
				Application.DoEvents();

				BaseEdit recipient = (BaseEdit)root.Controls.Find("RecipientName", true).Single();
				recipient.InnerControl.Focus();
				Application.DoEvents();
				recipient.InnerControl.Text = "Jan Kowalski";
				Application.DoEvents();
				elsewhere.Focus();
				Application.DoEvents();

				root.Document = other;
				form.ValidateChildren();

				Assert.Equal("Firma Beta", other.Recipient.Name);
			}
		}
	}
}
