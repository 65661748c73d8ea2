using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using PrilaDex.BankTransfer.Service;
using PrilaDex.BankTransfer.UI;
using PrilaDex.BankTransfer.UI.BankTransfer;
using Xunit;
using BankHierarchy = PrilaDex.BankTransfer.Service.BankDocumentsHierarchy.BankDocumentsHierarchy;

namespace Backend.Tests.BankTransfer
{
	public class TransferEditorTests
	{
		/// <summary>
		/// A plain transfer given to the transfer window's root control gets the plain transfer editor; what the user
		/// types in its fields is written back into that transfer when the window validates (the focus leaves it).
		/// </summary>
		[Fact]
		public void ATransferEditorFillsItsDocumentFromTheFields()
		{
			BankTransferDocument transfer = new BankTransferDocument(BankHierarchy.Types.Bank.BankTransfer.BankTransferPlain.Definition);
			transfer.Principal.Name = "Firma Alfa";

			BankTransferRootControl root;
			TextBox elsewhere;
			using (Form form = ShowInWindow(transfer, out root, out elsewhere))
			{
				BankTransferPlainControl editor = root.Controls.OfType<BankTransferPlainControl>().Single();
				Assert.Equal("Firma Alfa", Field(editor, "PrincipalName").Text);

				Type(Field(editor, "RecipientName"), "Jan Kowalski");
				Type(Field(editor, "RecipientAccount"), "61109010140000071219812874");
				Type(Field(editor, "TitleEdit"), "Faktura FV 1/2026");
				Type(Field(editor, "Amount"), 1230.50m.ToString(CultureInfo.CurrentCulture));
				Click(Field(editor, "VatTransfer"));
				Type(Field(editor, "VatTransferNIP"), "5260250274");
				Type(Field(editor, "VatTransferAmount"), 230.10m.ToString(CultureInfo.CurrentCulture));
				elsewhere.Focus();
				Application.DoEvents();
				form.ValidateChildren();

				Assert.True(editor.IsDocumentChanged);
				Assert.Equal("Firma Alfa", transfer.Principal.Name);
				Assert.Equal("Jan Kowalski", transfer.Recipient.Name);
				Assert.Equal("61109010140000071219812874", transfer.Recipient.Account);
				Assert.Equal("Faktura FV 1/2026", transfer.Title);
				Assert.Equal(1230.50m, transfer.Amount);
				BankTransferPlainDocument plain = new BankTransferPlainDocument(transfer);
				Assert.True(plain.VatTransfer);
				Assert.Equal("5260250274", plain.VatTransferNIP);
				Assert.Equal(230.10m, plain.VatTransferAmount);
			}
		}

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

			BankTransferRootControl root;
			TextBox elsewhere;
			using (Form form = ShowInWindow(edited, out root, out elsewhere))
			{
				Type(Field(root, "RecipientName"), "Jan Kowalski");
				elsewhere.Focus();
				Application.DoEvents();

				root.Document = other;
				form.ValidateChildren();

				Assert.Equal("Firma Beta", other.Recipient.Name);
			}
		}

		/// <summary>
		/// A SEPA transfer opened in the transfer window: the window reports the user's edit, an emptied amount is
		/// refused by the transfer's own check, the date takes the focus without a fault, and the transfer is kept in euro.
		/// </summary>
		[Fact]
		public void ASepaTransferWindowReportsTheChangeChecksTheAmountAndKeepsEuro()
		{
			BankTransferDocument transfer = new BankTransferDocument(BankHierarchy.Types.Bank.BankTransfer.BankTransferSepa.Definition);
			Exception fault = null;
			System.Threading.ThreadExceptionEventHandler faults = (sender, e) => fault = e.Exception;
			Application.ThreadException += faults;
			try
			{
				using (Form form = new Form())
				{
					BankTransferTabControl window = new BankTransferTabControl { Dock = DockStyle.Fill };
					form.Size = new System.Drawing.Size(1000, 500);
					form.Controls.Add(window);
					window.Document = transfer;
					int changes = 0;
					((PrilaDex.Documents.IDocumentControl)window).DocumentChanged += (sender, e) => changes++;
					form.Show();
					Application.DoEvents();

					BankTransferSepaControl editor = (BankTransferSepaControl)window.Controls.Find("BankTransferSepaControl", true).Single();
					Type(Field(editor, "Amount"), 10m.ToString(CultureInfo.CurrentCulture));
					Type(Field(editor, "Amount"), string.Empty);
					Field(editor, "Date").InnerControl.Focus();
					Application.DoEvents();
					form.ValidateChildren();

					Assert.Null(fault);
					Assert.Equal(1, changes);
					DXErrorProvider errors = (DXErrorProvider)typeof(BankDocumentControl).GetField("errorProvider", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
					Assert.Equal("Kwota przelewu musi być większa od zera.", errors.GetError(Field(editor, "Amount")));
					Assert.Equal("EUR", transfer.Currency);
				}
			}
			finally
			{
				Application.ThreadException -= faults;
			}
		}

		/// <summary>The transfer window's root control, shown with the transfer, and a field elsewhere to take the focus.</summary>
		private static Form ShowInWindow(BankTransferDocument transfer, out BankTransferRootControl root, out TextBox elsewhere)
		{
			Form form = new Form { Size = new System.Drawing.Size(1000, 500) };
			root = new BankTransferRootControl { Dock = DockStyle.Fill };
			elsewhere = new TextBox { Dock = DockStyle.Bottom };
			form.Controls.Add(root);
			form.Controls.Add(elsewhere);
			root.Document = transfer;
			form.Show();
			Application.DoEvents();
			return form;
		}

		private static BaseEdit Field(Control editor, string name)
		{
			return (BaseEdit)editor.Controls.Find(name, true).Single();
		}

		/// <summary>The user enters the field and types the text.</summary>
		private static void Type(BaseEdit field, string text)
		{
			field.InnerControl.Focus();
			Application.DoEvents();
			field.InnerControl.Text = text;
			Application.DoEvents();
		}

		/// <summary>The user clicks the field (a check box).</summary>
		private static void Click(BaseEdit field)
		{
			field.InnerControl.Focus();
			Application.DoEvents();
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(field.InnerControl, new object[] { EventArgs.Empty });
			Application.DoEvents();
		}
	}
}
