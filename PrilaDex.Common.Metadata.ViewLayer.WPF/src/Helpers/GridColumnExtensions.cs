/*
 * Turns stored grid cell values into display values through a column's drop-down. It finds the
 * source item whose ValueMember property equals the value, then reads that item's DisplayMember
 * property.
 */
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;
using System.Collections.Generic;
using System.Linq;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers
{
	internal static class GridColumnExtensions
    {
		private static object? GetDisplayValue(IDropWithDisplayAndSelectionSources drop, object? value, IEnumerable<object>? source)
		{
			// Properties are found by reflection on each item's runtime type. No match, a missing
			// property or a null source gives null rather than the raw value.
			var item = source?.FirstOrDefault(x => Equals(x.GetType().GetProperty(drop.ValueMember)?.GetValue(x), value));
			return item?.GetType().GetProperty(drop.DisplayMember)?.GetValue(item);
		}

		internal static object? GetDisplayValue(this GridUIItem.Column column, object? value)
		{
			var drop = column.DropDown;
			if (drop is null)
				return value;

			var source = drop.DisplayItemsSource?.Cast<object>();
			return GetDisplayValue(drop, value, source);
		}

		internal static List<object?> GetDisplayValues(this GridUIItem.Column column, GridDataTable items)
		{
			var vals = new List<object?>();

			string fieldName = column.FieldName;
			var drop = column.DropDown;
			var disSource = drop?.DisplayItemsSource?.Cast<object>();

			for (int i = 0; i < items.Rows.Count; i++)
			{
				var val = items.Rows[i][fieldName];
				// Columns without a drop-down keep their raw cell values.
				vals.Add(drop is null ? val : GetDisplayValue(drop, val, disSource));
			}

			return vals;
		}
	}
}
