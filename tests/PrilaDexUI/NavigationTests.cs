/*
 * Tests PrilaDex.UI navigation and styling. The first test opens a session, sets the presentation,
 * initializes UIManager, registers a navigation group and a list element for a ContractorType, and
 * then checks that SetNavigationPoint shows the list inside a SingleWindowApplicationInterface.
 * Its calls follow an order: the presentation and UIManager.Initialize come first, the
 * registrations and the navigation manager before FinishInitialization, and the navigation point
 * last. Its finally block removes the group and closes the form and session, because UIManager
 * keeps them between tests. The other two tests check that a background-only style keeps the
 * inherited text colour and that a null type from a handler loads without an exception.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Backend.Tests.UI;
using PrilaDex.UI;
using PrilaDex.UI.Controls;
using PrilaDex.UI.Presentation;
using Xunit;

namespace Backend.Tests.PrilaDexUI
{
	[Collection("sessions")]
	public class NavigationTests
	{
		/// <summary>
		/// Every element kind gets the same solid white-and-black look.
		/// </summary>
		private class Presentation : IControlPresentation
		{
			public IControlPresentationDefinition GetDefinition(SpecificAppElementKind kind)
			{
				return new ControlPresentationSolid(Color.White, Color.Black, null);
			}
		}

		[Fact]
		public void AListRegisteredInANavigationGroupOpensInTheMainWindow()
		{
			string tag;
			Assert.True(Lorvomex.Common.Defs.FCommonServer.OpenSession("navigation-test", false, out tag).Success);
			ControlPresentationManager.Initialize(new Presentation());
			Ui.Ok(UIManager.Initialize());
			Guid groupId = Guid.NewGuid();
			ContractorType type = new ContractorType();

			// A module registers its group and its list; the main window becomes the navigation manager.
			FixedListedDetailedNavigation group = new FixedListedDetailedNavigation(groupId, "Kartoteki", "150100", new Bitmap(24, 24), new Bitmap(16, 16));
			Ui.Ok(UIManager.RegisterNavigationGroup(group));
			Ui.Ok(UIManager.RegisterNavigationElement(new ListedDetailedNavigationElement(groupId, type, null, null, false, false)));
			Form main = new Form { Width = 900, Height = 600 };
			SingleWindowApplicationInterface window = new SingleWindowApplicationInterface { Dock = DockStyle.Fill };
			main.Controls.Add(window);
			// The window becomes the place where navigation points open their lists.
			UIManager.RegisterCurrentNavigationManager(window);
			try
			{
				main.Show();
				Ui.Ok(UIManager.FinishInitialization());
				// The list's title joins the type's Name and this text: "Kontrahenci" and
				// "aktywni" give "Kontrahenci - aktywni", which is checked below.
				Ui.Ok(UIManager.SetNavigationPoint(groupId, type.Identifier, "aktywni", null));
				// The list appears only after messages are processed, so the loop is pumped until
				// a visible list shows up, with 2000 as the limit.
				Ui.PumpUntil(() => Ui.All<ListedDetailed>(window).Any(l => l.Visible), 2000);

				// The group's bar is in the navigation panel, and the list of the chosen type is shown with its title.
				Assert.Contains(Ui.All<NavigationBar>(window), b => b.NavigationElement == group);
				ListedDetailed list = Ui.All<ListedDetailed>(window).Single(l => l.Visible);
				Assert.True(list.IsInitialized(type));
				Assert.Contains(Ui.All<Label>(list), l => l.Text == "Kontrahenci - aktywni");
			}
			finally
			{
				// Removes the group from UIManager so later tests do not start with it.
				Ui.ForgetNavigationGroup(groupId);
				main.Close();
				main.Dispose();
				Lorvomex.Common.Defs.FCommonServer.CloseSession("navigation-test", tag);
			}
		}

		private class BackgroundOnlyPresentation : IControlPresentation
		{
			public IControlPresentationDefinition GetDefinition(SpecificAppElementKind kind)
			{
				return new ControlPresentationBackgroundColorOnly(Color.Navy);
			}
		}

		[Fact]
		public void AWindowStyledWithOnlyABackgroundColourKeepsItsTextColour()
		{
			// Every element kind gets only a Navy background and no text colour.
			ControlPresentationManager.Initialize(new BackgroundOnlyPresentation());
			using Form main = new Form { ForeColor = Color.Black };

			SingleWindowApplicationInterface window = new SingleWindowApplicationInterface();
			main.Controls.Add(window);

			Assert.Equal(Color.Navy, window.BackColor);
			// ForeColor is an ambient WinForms property, so the window, which has no text colour
			// of its own, takes the form's Black.
			Assert.Equal(Color.Black, window.ForeColor);
		}

		[Fact]
		public void AnElementWhoseTypeHandlerGivesNoTypeLoadsWithoutFailing()
		{
			// The type handler returns null, so there is no connected type to load.
			ListedDetailedNavigationSimpleElement element = new ListedDetailedNavigationSimpleElement(
				Guid.NewGuid(), Guid.Empty, new Bitmap(16, 16), "Kontrahenci", () => null, null, false, false);

			Assert.Null(Record.Exception(() => element.LoadConnectedType()));
		}
	}
}
