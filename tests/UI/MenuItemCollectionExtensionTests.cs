/*
 * Checks that AddExclusiveAsFirst puts the new item at index zero and leaves the items the menu
 * already had after it, in their old order.
 */
using System.Linq;
using System.Windows.Forms;
using Lorvomex.Common.UI.Extensions;
using Xunit;

namespace Backend.Tests.UI
{
	public class MenuItemCollectionExtensionTests
	{
		[Fact]
		public void AnItemAddedAsFirstGoesBeforeTheItemsTheMenuHad()
		{
			using (ContextMenu menu = new ContextMenu(new[] { new MenuItem("Kopiuj"), new MenuItem("Wklej") }))
			{
				menu.MenuItems.AddExclusiveAsFirst(new MenuItem("Wytnij"));
				Assert.Equal(new[] { "Wytnij", "Kopiuj", "Wklej" }, menu.MenuItems.Cast<MenuItem>().Select(i => i.Text).ToArray());
			}
		}
	}
}
