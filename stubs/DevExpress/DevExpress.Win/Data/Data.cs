// Stand-in for DevExpress: DevExpress.Data, the data-side enumerations and event arguments the grids use
// (sort order, unbound column types, selection changes, summaries, row handle constants).
using System;
using System.ComponentModel;

namespace DevExpress.Data
{
	public enum ColumnSortOrder { None, Ascending, Descending }

	public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }

	public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }

	public class SelectionChangedEventArgs : EventArgs
	{
		public SelectionChangedEventArgs() : this(CollectionChangeAction.Refresh, int.MinValue) { }

		public SelectionChangedEventArgs(CollectionChangeAction action, int controllerRow)
		{
			Action = action;
			ControllerRow = controllerRow;
		}

		public CollectionChangeAction Action { get; }
		public int ControllerRow { get; }
	}

	public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

	public class BaseDataController
	{
		public const int InvalidRow = int.MinValue;
		public const int NewItemRow = int.MinValue + 1;
	}

	public class CurrencyDataController : BaseDataController
	{
	}
}
