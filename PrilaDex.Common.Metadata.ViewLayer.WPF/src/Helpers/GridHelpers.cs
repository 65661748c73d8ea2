/*
 * Attached properties that shape a WPF Grid from a count and a size spec string, plus helpers that
 * build cached conditional decorations and map XPaths to column names for grid view models.
 * Setting RowCount or ColumnCount rebuilds the definitions as Auto and then reapplies the
 * HeightRows/WidthColumns spec, so the result does not depend on which property is set first.
 * SetValue parses a spec into index/unit/value/selector callbacks. The decoration builders pass
 * GetValue to the style helper, which uses it to turn bracketed field names into typed
 * expressions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Linq.Expressions;
using Expression = System.Linq.Expressions.Expression;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers
{
	public class GridHelpers
	{
		#region ASPECTS

		/// <summary>
		/// The default of -1 never reaches the rebuild, so the Grid keeps its own definitions until
		/// a count of 0 or more is set.
		/// </summary>
		public static readonly DependencyProperty RowCountProperty = DependencyProperty.RegisterAttached(
				"RowCount", typeof(int), typeof(GridHelpers), new PropertyMetadata(-1, new PropertyChangedCallback(RowCountChanged)));

		public static readonly DependencyProperty ColumnCountProperty = DependencyProperty.RegisterAttached(
				"ColumnCount", typeof(int), typeof(GridHelpers), new PropertyMetadata(-1, new PropertyChangedCallback(ColumnCountChanged)));

		/// <summary>
		/// Spec format: comma-separated entries of the form index:size, where size is Auto, N*
		/// (star), N (pixels), &gt;N (minimum) or &lt;N (maximum); for example
		/// 0:Auto,1:2*,1:&gt;100.
		/// </summary>
		public static readonly DependencyProperty HeightRowsProperty = DependencyProperty.RegisterAttached(
				"HeightRows", typeof(string), typeof(GridHelpers), new PropertyMetadata(string.Empty, new PropertyChangedCallback(HeightRowsChanged)));

		public static readonly DependencyProperty WidthColumnsProperty = DependencyProperty.RegisterAttached(
				"WidthColumns", typeof(string), typeof(GridHelpers), new PropertyMetadata(string.Empty, new PropertyChangedCallback(WidthColumnsChanged)));

		#endregion ASPECTS

		#region AUXILIARY METHODS

		public static int GetRowCount(DependencyObject obj)
		{
			return (int)obj.GetValue(RowCountProperty);
		}

		public static void SetRowCount(DependencyObject obj, int value)
		{
			obj.SetValue(RowCountProperty, value);
		}

		public static void RowCountChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			// Only Grid targets react; any other object just stores the value.
			if ((obj is Grid) && ((int)e.NewValue >= 0))
			{
				var grid = (Grid)obj;
				// Clearing first drops earlier definitions and their sizes, so every count change
				// starts from all-Auto rows before the spec is reapplied.
				grid.RowDefinitions.Clear();
				for (int i = 0; i < (int)e.NewValue; i++)
				{
					grid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
				}

				// Spec entries set before this point either found no rows or were wiped by the
				// Clear, so the spec is applied again here.
				SetHeightRows(grid);
			}
		}

		public static int GetColumnCount(DependencyObject obj)
		{
			return (int)obj.GetValue(ColumnCountProperty);
		}

		public static void SetColumnCount(DependencyObject obj, int value)
		{
			obj.SetValue(ColumnCountProperty, value);
		}

		public static void ColumnCountChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			if ((obj is Grid) && ((int)e.NewValue >= 0))
			{
				var grid = (Grid)obj;
				grid.ColumnDefinitions.Clear();
				for (int i = 0; i < (int)e.NewValue; i++)
				{
					grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
				}

				// As for rows, WidthColumns is reapplied to the rebuilt columns.
				SetWidthColumns(grid);
			}
		}

		public static string GetHeightRows(DependencyObject obj)
		{
			return (string)obj.GetValue(HeightRowsProperty);
		}

		public static void SetHeightRows(DependencyObject obj, string value)
		{
			obj.SetValue(HeightRowsProperty, value);
		}

		public static void HeightRowsChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			// An empty spec does nothing, so clearing HeightRows leaves the sizes already applied
			// in place.
			if ((obj is Grid) && (!string.IsNullOrEmpty(e.NewValue.ToString())))
			{
				var grid = (Grid)obj;
				// The spec is read back from the property and parsed in full, not just the changed
				// part.
				SetHeightRows(grid);
			}
		}

		public static string GetWidthColumns(DependencyObject obj)
		{
			return (string)obj.GetValue(WidthColumnsProperty);
		}

		public static void SetWidthColumns(DependencyObject obj, string value)
		{
			obj.SetValue(WidthColumnsProperty, value);
		}

		public static void WidthColumnsChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			if ((obj is Grid) && (!string.IsNullOrEmpty(e.NewValue.ToString())))
			{
				var grid = (Grid)obj;
				SetWidthColumns(grid);
			}
		}

		/// <summary>
		/// Combines the grid's default row decorations with the column's own, in that order,
		/// compiling both against GridDataRow through the grid-based GetValue.
		/// </summary>
		private static List<PrilaDex.Common.Controls.Helpers.ConditionalDecoration> CreateGridDecorations(GridUIItem.Column column, GridUIItem grid)
		{
			Func<ParameterExpression, string, Expression> localGetValue = (argParam, value) => GridHelpers.GetValue(argParam, value, grid);
			List<PrilaDex.Common.Controls.Helpers.ConditionalDecoration> decorations = new List<PrilaDex.Common.Controls.Helpers.ConditionalDecoration>();

			if (grid.DefaultRowUIMetadata?.Decorations != null)
			{
				decorations.AddRange(PrilaDex.Common.Controls.Helpers.GridStyleHelper.ConvertDecorations(typeof(GridDataRow), grid.DefaultRowUIMetadata.Decorations, localGetValue));
			}

			if (column.DefaultUIMetadata?.Decorations != null)
			{
				decorations.AddRange(PrilaDex.Common.Controls.Helpers.GridStyleHelper.ConvertDecorations(typeof(GridDataRow), column.DefaultUIMetadata.Decorations, localGetValue));
			}

			return decorations;
		}

		/// <summary>
		/// The drop-down decorations are compiled against the row object's runtime type, and names
		/// are resolved by reflection on that row.
		/// </summary>
		private static List<PrilaDex.Common.Controls.Helpers.ConditionalDecoration> CreateDropDownGridDecorations(GridUIItem.Column column, object row)
		{
			Func<ParameterExpression, string, Expression> localGetValue = (argParam, value) => GridHelpers.GetValue(argParam, value, row);
			List<PrilaDex.Common.Controls.Helpers.ConditionalDecoration> decorations = new List<PrilaDex.Common.Controls.Helpers.ConditionalDecoration>();

			if (column.DefaultUIMetadata?.DropDownListOptions?.Decorations != null)
			{
				decorations.AddRange(PrilaDex.Common.Controls.Helpers.GridStyleHelper.ConvertDecorations(row.GetType(), column.DefaultUIMetadata?.DropDownListOptions?.Decorations, localGetValue));
			}

			return decorations;
		}

		public static List<PrilaDex.Common.Controls.Helpers.ConditionalDecoration> GetGridDecorations(GridUIItem.Column column, GridUIItem grid)
		{
			List<PrilaDex.Common.Controls.Helpers.ConditionalDecoration> result = null;
			// The key is per column name and grid XPath, so all rows of one column share one list.
			string key = $"GetGridDecorations_{column.FieldName}_{grid.XPath}";
			// Without a cache the list is rebuilt on every call.
			var cache = grid?.Cache;

			cache?.TryGetCacheValue(key, out result);
			// A cached empty list is not null, so it is reused rather than rebuilt.
			if (result == null)
			{
				result = CreateGridDecorations(column, grid);
				cache?.AddCacheValue(key, result);
			}

			return result;
		}

		public static List<PrilaDex.Common.Controls.Helpers.ConditionalDecoration> GetDropDownGridDecorations(GridUIItem.Column column, GridUIItem grid, object row)
		{
			List<PrilaDex.Common.Controls.Helpers.ConditionalDecoration> result = null;
			// The key does not include the row, so the list built from the first row passed is
			// returned for later rows of the same column and grid.
			string key = $"GetDropDownGridDecorations_{column.FieldName}_{grid.XPath}";
			var cache = grid?.Cache;

			cache?.TryGetCacheValue(key, out result);
			if (result == null)
			{
				result = CreateDropDownGridDecorations(column, row);
				cache?.AddCacheValue(key, result);
			}

			return result;
		}

		public static Expression GetValue(ParameterExpression argParam, string value, GridUIItem grid)
		{
			// Decoration conditions name fields in brackets; both ends are trimmed, so [Amount]
			// becomes Amount.
			string columnName = value.Trim(new char[] { '[', ']' });
			var column = grid.Columns.FirstOrDefault(x => x.FieldName == columnName);

			Type dataType = column?.Type;
			if (dataType == null)
			{
				// An unknown name, or a column without a Type, makes the whole decoration build
				// fail with an ArgumentException.
				throw new ArgumentException("Typ danych nie zawiera pola " + columnName + ".");
			}

			// Builds (Type)row["Amount"] through the row's indexer property named Item, converted
			// to the column's declared type.
			return Expression.Convert(Expression.Property(argParam, "Item", Expression.Constant(columnName)), dataType);
		}

		public static Expression GetValue(ParameterExpression argParam, string value, object row)
		{
			string propertyName = value.Trim(new char[] { '[', ']' });
			// Looks only at public properties. The name match is case-sensitive, and the first
			// match wins.
			Type dataType = row.GetType().GetProperties().FirstOrDefault(x => x.Name == propertyName)?.PropertyType;

			if (dataType == null)
			{
				throw new ArgumentException("Typ danych nie zawiera pola " + propertyName + ".");
			}

			// Builds (Type)row.Amount; the conversion target is the property's own type.
			return Expression.Convert(Expression.Property(argParam, propertyName), dataType);
		}

		public static string GetColumnNameFromXPath(GridUIItem grid, string xPath)
		{
			if (string.IsNullOrEmpty(xPath))
			{
				return null;
			}

			// access to grid column from inner context - like DataTemplate
			int startIndex = xPath.IndexOf(grid.XPath);
			// The result is null unless the grid's XPath is a prefix of xPath.
			if (startIndex != 0)
			{
				return null;
			}

			// textIndex + 2 skips the ']' and the separator, which assumes a one-character
			// separator. For example, with '/' the path Grid/Row[2]/Amount gives Amount.
			int textIndex = xPath.LastIndexOf("]" + XPathExtensions.Separator);
			if (textIndex != -1)
			{
				return xPath.Substring(textIndex + 2);
			}

			// A path with no indexed segment uses its last non-empty segment; with '/' the path
			// Grid/Amount/ gives Amount.
			return xPath.Split(new string[] { XPathExtensions.Separator }, StringSplitOptions.RemoveEmptyEntries).Last();
		}

		public static string GetColumnNameFromUIItem(GridUIItem grid, UIItem item)
		{
			if (string.IsNullOrEmpty(item.XPath))
			{
				return null;
			}

			// access to grid column from inner context - like DataTemplate
			int startIndex = item.XPath.IndexOf(grid.XPath);
			if (startIndex != 0)
			{
				return null;
			}

			// The metadata name is preferred over the item's own name.
			return item.UIMetadata?.Name ?? item.Name;
		}

		public static string GetColumnNameFromMetadataExt(GridUIItem grid, PrilaDex.Common.Metadata.API.DTO.DataMetadataExt metadata)
		{
			var xPath = metadata.XPath;
			if (string.IsNullOrEmpty(xPath))
			{
				return null;
			}

			int startIndex = xPath.IndexOf(grid.XPath);
			if (startIndex != 0)
			{
				return null;
			}

			// Takes the text after the last ItemName plus separator. With ItemName Row and '/',
			// Grid/Row/Amount finds index 5, and 5+3+1 = 9 gives Amount. If the pair is absent,
			// textIndex is -1 and the substring starts at ItemName.Length.
			int textIndex = xPath.LastIndexOf(grid.ItemName + XPathExtensions.Separator);

			return xPath.Substring(textIndex + grid.ItemName.Length + 1);
		}

		#endregion AUXILIARY METHODS

		#region PRIVATE SECTION

		/// <summary>
		/// Chooses which property of a definition a spec entry sets.
		/// </summary>
		private enum Attribute
		{
			Value,
			MaxValue,
			MinValue
		}

		private static void SetWidthColumns(Grid grid)
		{
			SetValue(GetWidthColumns(grid), (idx, type, value, selector) =>
			{
				// Entries whose index is past the existing columns are ignored, which is why the
				// count callbacks reapply the spec.
				if (idx < grid.ColumnDefinitions.Count)
				{
					switch (selector)
					{
						case Attribute.Value:
							grid.ColumnDefinitions[idx].Width = new GridLength(value, type);
							break;

						case Attribute.MaxValue:
							// Min and max entries set a raw pixel number; the unit is used only
							// for Value.
							grid.ColumnDefinitions[idx].MaxWidth = value;
							break;

						case Attribute.MinValue:
							grid.ColumnDefinitions[idx].MinWidth = value;
							break;

						default: break;
					}
				}

			});
		}

		private static void SetHeightRows(Grid grid)
		{
			SetValue(GetHeightRows(grid), (idx, type, value, selector) =>
			{
				if (idx < grid.RowDefinitions.Count)
				{
					switch (selector)
					{
						case Attribute.Value:
							grid.RowDefinitions[idx].Height = new GridLength(value, type);
							break;

						case Attribute.MaxValue:
							grid.RowDefinitions[idx].MaxHeight = value;
							break;

						case Attribute.MinValue:
							grid.RowDefinitions[idx].MinHeight = value;
							break;

						default: break;
					}
				}

			});
		}

		private static void SetValue(string values, Action<int, GridUnitType, int, Attribute> action)
		{
			if (string.IsNullOrEmpty(values))
			{
				return;
			}

			foreach (string item in values.Split(','))
			{
				// Per-entry defaults are index 0, value 1, star unit and Value, so an entry such
				// as x, which does not parse, sets definition 0 to 1*.
				int index = 0, value = 1;
				GridUnitType type = GridUnitType.Star;
				Attribute selector = Attribute.Value;
				string[] x = item.Split(':');
				if (x.Length > 0)
				{
					int idx = 0;
					if (Int32.TryParse(x[0], out idx))
					{
						index = idx;
					}

					if (x.Length > 1)
					{
						string height = x[1];
						// The prefix checks come first: >50 sets the minimum to 50 and <300 sets
						// the maximum to 300, leaving the size itself as it is.
						if (height.StartsWith(">"))
						{
							type = GridUnitType.Pixel;
							selector = Attribute.MinValue;
							height = height.TrimStart('>');
						}
						else
						if (height.StartsWith("<"))
						{
							type = GridUnitType.Pixel;
							selector = Attribute.MaxValue;
							height = height.TrimStart('<');
						}
						else
						if (height.Equals("Auto", StringComparison.CurrentCultureIgnoreCase))
						{
							type = GridUnitType.Auto;
						}
						else
						if (height.Contains('*'))
						{
							// 2* gives star weight 2; a bare * trims to empty, fails to parse and
							// keeps weight 1.
							type = GridUnitType.Star;
							height = height.TrimEnd('*');
						}
						else
						{
							// A plain number is in pixels, so 120 gives 120 px; non-numeric text
							// keeps the value 1.
							type = GridUnitType.Pixel;
						}

						int val = 0;
						// Only whole numbers parse, so 1.5* fails and keeps the default 1.
						if ((type != GridUnitType.Auto) && (Int32.TryParse(height, out val)))
						{
							value = val;
						}
					}
				}

				// Each entry is applied as soon as it is parsed, so a later entry for the same
				// index and selector overrides an earlier one.
				action(index, type, value, selector);
			}
		}

		#endregion PRIVATE SECTION
	}
}
