// Stand-in for DevExpress: DevExpress.XtraGrid.Views.Layout (LayoutView, LayoutViewField, LayoutViewCard, hit info)
// and DevExpress.XtraGrid.Views.Card (CardView, hit info). Both views show their records in the grid's
// DataGridView like a table (one row a record); their card options are held.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraLayout;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;

namespace DevExpress.XtraGrid.Views.Layout
{
	public enum CardsAlignment { Near, Center, Far }

	public enum LayoutViewMode { SingleRecord, Row, Column, MultiRow, MultiColumn, Carousel }

	public enum FilterButtonShowMode { Default, Button, SmartTag }

	public class LayoutViewField : LayoutControlItem
	{
		public LayoutViewColumn Column { get; internal set; }
	}

	public class LayoutViewCard : LayoutControlGroup
	{
	}

	public class LayoutViewOptionsView
	{
		public CardsAlignment CardsAlignment { get; set; }
		public LayoutViewMode ViewMode { get; set; } = LayoutViewMode.SingleRecord;
		public bool ShowCardCaption { get; set; } = true;
		public bool ShowCardExpandButton { get; set; } = true;
		public bool ShowCardFieldBorders { get; set; }
		public bool ShowHeaderPanel { get; set; } = true;
		public bool AllowHotTrackFields { get; set; } = true;
		public bool ShowFieldHints { get; set; } = true;
		public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
		public bool ShowCardLines { get; set; } = true;
	}

	public class LayoutViewOptionsBehavior : ColumnViewOptionsBehavior
	{
		internal LayoutViewOptionsBehavior(LayoutView view) : base(view) { }

		public ScrollVisibility ScrollVisibility { get; set; } = ScrollVisibility.Auto;
		public bool AllowPanCards { get; set; } = true;
		public bool AllowRuntimeCustomization { get; set; } = true;
		public bool FieldAutoHeight { get; set; }
		public bool AllowExpandCollapse { get; set; } = true;
	}

	public class LayoutViewOptionsHeaderPanel
	{
		public bool ShowSingleModeButton { get; set; } = true;
		public bool ShowRowModeButton { get; set; } = true;
		public bool ShowColumnModeButton { get; set; } = true;
		public bool ShowMultiRowModeButton { get; set; } = true;
		public bool ShowMultiColumnModeButton { get; set; } = true;
		public bool ShowCarouselModeButton { get; set; } = true;
		public bool ShowPanButton { get; set; } = true;
		public bool ShowCustomizeButton { get; set; } = true;
		public bool EnableSingleModeButton { get; set; } = true;
		public bool EnableRowModeButton { get; set; } = true;
		public bool EnableColumnModeButton { get; set; } = true;
		public bool EnableMultiRowModeButton { get; set; } = true;
		public bool EnableMultiColumnModeButton { get; set; } = true;
		public bool EnableCarouselModeButton { get; set; } = true;
		public bool EnablePanButton { get; set; } = true;
		public bool EnableCustomizeButton { get; set; } = true;
	}

	public class LayoutViewOptionsSingleRecordMode
	{
		public bool StretchCardToViewWidth { get; set; }
		public bool StretchCardToViewHeight { get; set; }
		public CardsAlignment CardAlignment { get; set; }
	}

	public class LayoutViewOptionsCustomization
	{
		public bool AllowFilter { get; set; } = true;
		public bool AllowSort { get; set; } = true;
	}

	public class LayoutView : ColumnView
	{
		public LayoutView()
		{
		}

		public LayoutView(GridControl grid) : this() { GridControl = grid; }

		public LayoutViewOptionsView OptionsView { get; } = new LayoutViewOptionsView();
		public new LayoutViewOptionsBehavior OptionsBehavior { get { return (LayoutViewOptionsBehavior)base.OptionsBehavior; } }
		public LayoutViewOptionsHeaderPanel OptionsHeaderPanel { get; } = new LayoutViewOptionsHeaderPanel();
		public LayoutViewOptionsSingleRecordMode OptionsSingleRecordMode { get; } = new LayoutViewOptionsSingleRecordMode();
		public LayoutViewOptionsCustomization OptionsCustomization { get; } = new LayoutViewOptionsCustomization();
		public LayoutViewCard TemplateCard { get; set; }
		public string CardCaptionFormat { get; set; } = string.Empty;
		public Size CardMinSize { get; set; }
		public int FocusedCardTopFieldIndex { get; set; }

		protected override ColumnViewOptionsBehavior CreateOptionsBehavior() { return new LayoutViewOptionsBehavior(this); }

		protected internal override GridColumn CreateColumn()
		{
			return new LayoutViewColumn { LayoutViewField = new LayoutViewField() };
		}

		/// <summary>The caption of a card: CardCaptionFormat with {0} the record number and {1}.. the visible columns' texts.</summary>
		public string GetCardCaption(int rowHandle)
		{
			if (string.IsNullOrEmpty(CardCaptionFormat))
				return string.Empty;
			GridColumnReadOnlyCollection columns = VisibleColumns;
			object[] args = new object[columns.Count + 1];
			args[0] = rowHandle + 1;
			for (int i = 0; i < columns.Count; i++)
				args[i + 1] = GetRowCellDisplayText(rowHandle, columns[i]);
			try
			{
				return string.Format(CardCaptionFormat, args);
			}
			catch (FormatException)
			{
				return CardCaptionFormat;
			}
		}

		/// <summary>
		/// The hit is mapped from the DataGridView hit test: a cell sets InField and a row header
		/// sets InCardCaption. A column header or empty space leaves the default, invalid info.
		/// DevExpress LayoutView tests against its own card layout instead.
		/// </summary>
		public LayoutViewHitInfo CalcHitInfo(Point pt)
		{
			LayoutViewHitInfo info = new LayoutViewHitInfo { HitPoint = pt };
			if (Grid == null)
				return info;
			DataGridView.HitTestInfo ht = Grid.HitTest(pt.X, pt.Y);
			if (ht.Type == DataGridViewHitTestType.Cell)
			{
				info.RowHandle = ht.RowIndex;
				info.Column = Grid.Columns[ht.ColumnIndex].Tag as GridColumn;
				info.InField = true;
			}
			else if (ht.Type == DataGridViewHitTestType.RowHeader)
			{
				info.RowHandle = ht.RowIndex;
				info.InCardCaption = true;
			}
			return info;
		}

		protected override void ApplyOptions()
		{
			base.ApplyOptions();
			if (Grid != null)
				Grid.ColumnHeadersVisible = true;
		}
	}

}

namespace DevExpress.XtraGrid.Views.Card
{
	public class CardOptionsView
	{
		public bool ShowQuickCustomizeButton { get; set; } = true;
		public bool ShowLines { get; set; } = true;
		public bool ShowHorzScrollBar { get; set; } = true;
		public bool ShowCardCaption { get; set; } = true;
		public bool ShowEmptyFields { get; set; } = true;
		public bool ShowFieldCaptions { get; set; } = true;
		public bool ShowCardExpandButton { get; set; } = true;
		public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
	}

	public class CardView : ColumnView
	{
		public CardView() { }

		public CardView(GridControl grid) : this() { GridControl = grid; }

		public CardOptionsView OptionsView { get; } = new CardOptionsView();
		public string CardCaptionFormat { get; set; } = string.Empty;
		public int CardWidth { get; set; } = 200;
		public int MaximumCardRows { get; set; } = -1;
		public int MaximumCardColumns { get; set; } = -1;
		public int FocusedCardTopFieldIndex { get; set; }
		public AppearanceObject AppearanceCardCaption { get; } = new AppearanceObject();

		public string GetCardCaption(int rowHandle)
		{
			if (string.IsNullOrEmpty(CardCaptionFormat))
				return string.Empty;
			try
			{
				// Only the record number is passed, as {0}. A format that uses {1} or higher makes
				// string.Format throw, and the raw format string comes back. DevExpress fills {1}
				// onward with the visible columns' display texts.
				return string.Format(CardCaptionFormat, rowHandle + 1);
			}
			catch (FormatException)
			{
				return CardCaptionFormat;
			}
		}

		/// <summary>
		/// Only a cell or a row header gives a hit here: a cell gives Field and a row header gives
		/// CardCaption, and every other point keeps None with an invalid row handle. DevExpress
		/// CardView also reports field captions, field values, the expand button and empty space.
		/// </summary>
		public ViewInfo.CardHitInfo CalcHitInfo(Point pt)
		{
			ViewInfo.CardHitInfo info = new ViewInfo.CardHitInfo { HitPoint = pt };
			if (Grid == null)
				return info;
			DataGridView.HitTestInfo ht = Grid.HitTest(pt.X, pt.Y);
			if (ht.Type == DataGridViewHitTestType.Cell || ht.Type == DataGridViewHitTestType.RowHeader)
			{
				info.RowHandle = ht.RowIndex;
				info.Column = ht.ColumnIndex >= 0 ? Grid.Columns[ht.ColumnIndex].Tag as GridColumn : null;
				info.HitTest = ht.ColumnIndex >= 0 ? ViewInfo.CardHitTest.Field : ViewInfo.CardHitTest.CardCaption;
			}
			return info;
		}
	}
}

namespace DevExpress.XtraGrid.Views.Card.ViewInfo
{
	public enum CardHitTest { None, Card, CardCaption, Field, FieldCaption, FieldValue, CardExpandButton, EmptyArea }

	public class CardHitInfo
	{
		public Point HitPoint { get; set; }
		public CardHitTest HitTest { get; set; }
		public int RowHandle { get; set; } = GridControl.InvalidRowHandle;
		public GridColumn Column { get; set; }
		public bool InCard { get { return HitTest != CardHitTest.None && HitTest != CardHitTest.EmptyArea; } }
		public bool InField { get { return HitTest == CardHitTest.Field || HitTest == CardHitTest.FieldCaption || HitTest == CardHitTest.FieldValue; } }
		public bool InCardCaption { get { return HitTest == CardHitTest.CardCaption; } }
		public bool IsValid { get { return RowHandle != GridControl.InvalidRowHandle; } }
	}
}

namespace DevExpress.XtraGrid.Views.Layout.ViewInfo
{
	public class LayoutViewHitInfo
	{
		public Point HitPoint { get; set; }
		public int RowHandle { get; set; } = GridControl.InvalidRowHandle;
		public GridColumn Column { get; set; }
		public bool InField { get; set; }
		public bool InCardCaption { get; set; }
		public bool InCard { get { return InField || InCardCaption; } }
		public bool IsValid { get { return RowHandle != GridControl.InvalidRowHandle; } }
	}
}
