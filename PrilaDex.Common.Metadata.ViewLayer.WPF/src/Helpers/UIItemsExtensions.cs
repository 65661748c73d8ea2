/*
 * Extension methods that flatten a tree of UI items into a list of one item kind, depth first:
 * each match comes before the matches found in its AllItems. Recursion descends only through items
 * of the kind being sought, so a match nested under an item of another kind is not found.
 */
using System.Collections.Generic;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers
{
	/// <summary>
	/// Class with useful extension methods for <see cref="UIItem"/> classes.
	/// </summary>
	public static class UIItemsExtensions
	{
		/// <summary>
		/// All The <see cref="ComplexUIItem"/>s and their children recursively.
		/// </summary>
		public static List<PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel.ComplexUIItem> GetAllComplexUIItems(this IEnumerable<UIItem> uIItems)
		{
			List<PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel.ComplexUIItem> allComplexUIItems =
					new List<PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel.ComplexUIItem>();
			foreach (UIItem uiItem in uIItems)
			{
				var complexUIItem = uiItem as ViewModel.ComplexUIItem;
				if (complexUIItem != null)
				{
					allComplexUIItems.Add(complexUIItem);
					// Each nested call builds its own list, whose items are then copied into this
					// one.
					allComplexUIItems.AddRange(GetAllComplexUIItems(complexUIItem.AllItems));
				}
			}
			return allComplexUIItems;
		}

		/// <summary>
		/// Get all the <see cref="TabUIItem"/> of <paramref name="uIItems"/>
		/// </summary>
		public static List<PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel.TabUIItem> GetTabUIControls(this IEnumerable<UIItem> uIItems)
		{
			List<PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel.TabUIItem> tabUIControls = new List<ViewModel.TabUIItem>();
			foreach (UIItem uiItem in uIItems)
			{
				var tabUIItem = uiItem as ViewModel.TabUIItem;
				if (tabUIItem != null)
				{
					tabUIControls.Add(tabUIItem);
					// For tabs A containing B, followed by C, the result is A, B, C.
					tabUIControls.AddRange(GetTabUIControls(tabUIItem.AllItems));
				}
			}
			return tabUIControls;
		}
	}
}
