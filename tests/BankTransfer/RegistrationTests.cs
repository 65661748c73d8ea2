using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Backend.Tests.UI;
using PrilaDex.BankTransfer.Service;
using PrilaDex.BankTransfer.UI;
using PrilaDex.Documents.Services;
using PrilaDex.DocumentsSystem.UI;
using PrilaDex.DocumentsSystem.UI.Tools;
using PrilaDex.UI;
using PrilaDex.UI.Controls;
using Lorvomex.Common.Defs;
using Xunit;
using BankHierarchy = PrilaDex.BankTransfer.Service.BankDocumentsHierarchy.BankDocumentsHierarchy;

namespace Backend.Tests.BankTransfer
{
	[Collection("sessions")]
	public class RegistrationTests
	{
		/// <summary>
		/// The bank plug-in's registration puts the e-transfers tile on the documents system's start page; its
		/// "to send" item counts the transfers to send and, chosen, opens the transfers list in the main window.
		/// </summary>
		[Fact]
		public void TheStartPageTileCountsTransfersToSendAndOpensTheirList()
		{
			// The host's store holds one transfer to send and one for acceptance (the store lives for the run).
			Ui.Ok(FDocuments.SaveDocument(Transfer(BankHierarchy.Dictionaries.Statuses.Elements.ToSend.Guid)));
			Ui.Ok(FDocuments.SaveDocument(Transfer(BankHierarchy.Dictionaries.Statuses.Elements.ForAcceptance.Guid)));

			string tag;
			Assert.True(FCommonServer.OpenSession("registration-test", false, out tag).Success);

			// The host's main window with its documents navigation group, the bank transfers list in it.
			Ui.Ok(UIManager.Initialize());
			IListedDetailedElementType transfers = ListedDetailedDocumentElementTypeFactory.GetListedDetailedDocumentElementType(BankHierarchy.Types.Bank.BankTransfer.Guid);
			FixedListedDetailedNavigation group = new FixedListedDetailedNavigation(DocumentsUIManager.NavigationGroupIdentifier, "Dokumenty", null, new Bitmap(24, 24), new Bitmap(16, 16));
			Ui.Ok(UIManager.RegisterNavigationGroup(group));
			Ui.Ok(UIManager.RegisterNavigationElement(new ListedDetailedNavigationElement(DocumentsUIManager.NavigationGroupIdentifier, transfers, null, null, false, false)));
			Form main = new Form { Width = 900, Height = 600 };
			SingleWindowApplicationInterface window = new SingleWindowApplicationInterface { Dock = DockStyle.Fill };
			main.Controls.Add(window);
			UIManager.RegisterCurrentNavigationManager(window);
			try
			{
				main.Show();
				Ui.Ok(UIManager.FinishInitialization());

				// The plug-in registers; its tile is the one new on the start page.
				HomePageElementBase[] before = HomePageService.RegisteredElements.ToArray();
				Ui.Ok(UIRegistration.RegisterInDocumentsSystem());
				BankDocHomePageElement tile = HomePageService.RegisteredElements.Except(before).OfType<BankDocHomePageElement>().Single();
				HomePageItem toSend = tile.Items.Single(i => i.Label == "Do wysłania: ");
				Assert.Equal("1", toSend.Value);

				// Choosing the item shows the transfers list with the item's caption (its rows are read only when a
				// firm is logged on, which needs the database).
				toSend.Select();
				Assert.True(Ui.PumpUntil(() => Ui.All<ListedDetailed>(window).Any(l => l.Visible), 2000));
				ListedDetailed list = Ui.All<ListedDetailed>(window).Single(l => l.Visible);
				Assert.True(list.IsInitialized(transfers));
				Assert.Contains(Ui.All<Label>(list), l => l.Text == transfers.Name + " - e-Przelewy do wysłania");
			}
			finally
			{
				Ui.ForgetNavigationGroup(DocumentsUIManager.NavigationGroupIdentifier);
				main.Close();
				main.Dispose();
				FCommonServer.CloseSession("registration-test", tag);
			}
		}

		private static BankTransferDocument Transfer(Guid status)
		{
			return new BankTransferDocument(BankHierarchy.Types.Bank.BankTransfer.BankTransferPlain.Definition) { InternalStateId = new CIdentifier(status) };
		}
	}
}
