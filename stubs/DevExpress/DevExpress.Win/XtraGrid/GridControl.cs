// Stand-in for DevExpress: DevExpress.XtraGrid.GridControl, a UserControl that shows the rows of its main view
// in a DataGridView. It holds the data source, the views and the repository items the forms register.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
	/// <summary>
	/// Grid control that shows its rows in a DataGridView to which its main view is attached, and
	/// keeps the registered views. It passes data source changes to every view, but holds them back
	/// between BeginUpdate or BeginInit and the matching end call. Also holds the grid's localizer
	/// texts and column layout options.
	/// </summary>
	public class ViewOperationEventArgs : EventArgs
	{
		public ViewOperationEventArgs(BaseView view) { View = view; }
		public BaseView View { get; }
	}

	public delegate void ViewOperationEventHandler(object sender, ViewOperationEventArgs e);

	public class ViewRepositoryCollection : CollectionBase
	{
		private readonly GridControl grid;

		internal ViewRepositoryCollection(GridControl grid) { this.grid = grid; }

		public BaseView this[int index] { get { return (BaseView)List[index]; } }

		public void Add(BaseView view)
		{
			if (!List.Contains(view))
				List.Add(view);
		}

		public void AddRange(BaseView[] views)
		{
			foreach (BaseView v in views)
				Add(v);
		}

		public void Remove(BaseView view) { List.Remove(view); }
		public bool Contains(BaseView view) { return List.Contains(view); }

		protected override void OnInsertComplete(int index, object value)
		{
			BaseView view = (BaseView)value;
			if (view.GridControl != grid)
				view.GridControl = grid;
			grid.RaiseViewRegistered(view);
		}
	}

	public class GridLevelNode
	{
		public GridLevelNodeCollection Nodes { get; } = new GridLevelNodeCollection();
		public string RelationName { get; set; }
		public BaseView LevelTemplate { get; set; }
	}

	public class GridLevelNodeCollection : List<GridLevelNode>
	{
		public void AddRange(GridLevelNode[] nodes) { base.AddRange(nodes); }
	}

	public class OptionsColumnLayout
	{
		public bool RemoveOldColumns { get; set; } = true;
		public bool AddNewColumns { get; set; } = true;
		public bool StoreAllOptions { get; set; }
		public bool StoreLayout { get; set; } = true;
		public bool StoreAppearance { get; set; }
	}

	public class EmbeddedNavigator
	{
		public bool Visible { get; set; }
	}

	public class GridControl : UserControl, ISupportInitialize
	{
		public const int InvalidRowHandle = int.MinValue;
		public const int NewItemRowHandle = int.MinValue + 1;
		public const int AutoFilterRowHandle = int.MinValue + 2;

		private readonly DataGridView dataGrid;
		private BaseView mainView;
		private object dataSource;
		private string dataMember = string.Empty;
		private int updateCount;
		private readonly LookAndFeelLink lookAndFeel;
		private ToolTipController toolTipController;

		public GridControl()
		{
			dataGrid = new DataGridView
			{
				Dock = DockStyle.Fill,
				VirtualMode = true,
				AllowUserToAddRows = false,
				AllowUserToDeleteRows = false,
				AllowUserToResizeRows = false,
				AutoGenerateColumns = false,
				SelectionMode = DataGridViewSelectionMode.FullRowSelect,
				MultiSelect = false,
				RowHeadersWidth = 24,
				BackgroundColor = SystemColors.Window,
				BorderStyle = System.Windows.Forms.BorderStyle.None,
				EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2
			};
			Controls.Add(dataGrid);
			ViewCollection = new ViewRepositoryCollection(this);
			lookAndFeel = new LookAndFeelLink(this, s => { });
			MainView = CreateDefaultView();
		}

		/// <summary>The DataGridView the rows are shown in.</summary>
		[Browsable(false)]
		public DataGridView DataGrid { get { return dataGrid; } }

		public event ViewOperationEventHandler ViewRegistered;
		public event ViewOperationEventHandler ViewRemoved;
		public event EventHandler DataSourceChanged;

		public UserLookAndFeel LookAndFeel { get { return lookAndFeel.LookAndFeel; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ViewRepositoryCollection ViewCollection { get; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

		public GridLevelNode LevelTree { get; } = new GridLevelNode();

		public bool UseEmbeddedNavigator { get; set; }
		public EmbeddedNavigator EmbeddedNavigator { get; } = new EmbeddedNavigator();
		public bool ShowOnlyPredefinedDetails { get; set; }
		public bool IsLoading { get { return updateCount > 0; } }

		public ToolTipController ToolTipController
		{
			get { return toolTipController; }
			set
			{
				toolTipController?.RemoveClientControl(dataGrid);
				toolTipController = value;
				if (toolTipController != null)
				{
					dataGrid.ShowCellToolTips = false;
					toolTipController.AddClientControl(dataGrid, this);
				}
			}
		}

		public BaseView MainView
		{
			get { return mainView; }
			set
			{
				if (value == mainView || value == null)
					return;
				BaseView old = mainView;
				mainView = value;
				if (old != null && old.IsDefaultView && old != value)
				{
					ViewCollection.Remove(old);
					old.Detach();
				}
				else
					old?.Detach();
				if (mainView.GridControl != this)
					mainView.GridControl = this;
				ViewCollection.Add(mainView);
				mainView.Attach(dataGrid);
			}
		}

		public BaseView DefaultView { get { return mainView; } }
		/// <summary>
		/// The setter ignores its value and the getter always gives the main view, unlike
		/// DevExpress, where a detail view can hold the focus.
		/// </summary>
		public BaseView FocusedView { get { return mainView; } set { } }

		public object DataSource
		{
			get { return dataSource; }
			set
			{
				dataSource = value;
				OnDataSourceChanged();
			}
		}

		public string DataMember
		{
			get { return dataMember; }
			set
			{
				dataMember = value ?? string.Empty;
				OnDataSourceChanged();
			}
		}

		protected virtual BaseView CreateDefaultView()
		{
			GridView view = new GridView { IsDefaultView = true };
			return view;
		}

		/// <summary>The list of rows of the data source (null when there is none).</summary>
		internal IList GetDataList()
		{
			if (dataSource == null)
				return null;
			object list = DevExpress.Data.ListHelper.GetList(dataSource, dataMember);
			IList il = list as IList;
			if (il != null)
				return il;
			IEnumerable e = list as IEnumerable;
			if (e == null)
				return new object[] { list };
			ArrayList al = new ArrayList();
			foreach (object o in e)
				al.Add(o);
			return al;
		}

		internal PropertyDescriptorCollection GetItemProperties()
		{
			if (dataSource == null)
				return PropertyDescriptorCollection.Empty;
			return DevExpress.Data.ListHelper.GetItemProperties(DevExpress.Data.ListHelper.GetList(dataSource, dataMember));
		}

		protected virtual void OnDataSourceChanged()
		{
			if (updateCount > 0)
				return;
			foreach (BaseView v in ViewCollection)
				v.OnDataSourceChanged();
			DataSourceChanged?.Invoke(this, EventArgs.Empty);
		}

		public void RefreshDataSource()
		{
			foreach (BaseView v in ViewCollection)
				v.RefreshData();
		}

		public void ForceInitialize()
		{
			mainView?.OnDataSourceChanged();
		}

		/// <summary>
		/// Always the main view whatever the point, unlike DevExpress, which gives the main or
		/// detail view under the point.
		/// </summary>
		public BaseView GetViewAt(Point p)
		{
			return mainView;
		}

		public void BeginUpdate() { updateCount++; }

		public void EndUpdate()
		{
			if (updateCount > 0 && --updateCount == 0)
				OnDataSourceChanged();
		}

		public void BeginInit() { BeginUpdate(); }
		public void EndInit() { EndUpdate(); }

		internal void RaiseViewRegistered(BaseView view)
		{
			ViewRegistered?.Invoke(this, new ViewOperationEventArgs(view));
		}

		internal void RaiseViewRemoved(BaseView view)
		{
			ViewRemoved?.Invoke(this, new ViewOperationEventArgs(view));
		}

		/// <summary>
		/// Does nothing in this stub, whereas DevExpress opens a print preview window.
		/// </summary>
		public void ShowPrintPreview() { }

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				lookAndFeel.Dispose();
				foreach (BaseView v in ViewCollection)
					v.Detach();
			}
			base.Dispose(disposing);
		}
	}
}

namespace DevExpress.XtraGrid.Localization
{
	public enum GridStringId
	{
		FindControlFindButton, FindControlClearButton, FindNullPrompt, GridNewRowText, GridGroupPanelText,
		MenuColumnSortAscending, MenuColumnSortDescending, MenuColumnClearSorting, MenuColumnGroup, MenuColumnUnGroup, MenuColumnGroupBand,
		MenuColumnColumnCustomization, MenuColumnBestFit, MenuColumnFilterEditor, MenuColumnAutoFilterRowShow, MenuColumnAutoFilterRowHide,
		MenuColumnFindFilterShow, MenuColumnFindFilterHide, MenuColumnRemoveColumn, MenuColumnShowColumn, MenuGroupPanelFullExpand,
		MenuGroupPanelFullCollapse, MenuGroupPanelClearGrouping, MenuFooterSum, MenuFooterCount, CardViewNewCard,
		FilterPanelCustomizeButton, PopupFilterAll, PopupFilterBlanks, PopupFilterNonBlanks, CustomizationCaption
	}

	/// <summary>Gives the texts of the grid; a custom localizer set as Active replaces them.</summary>
	public class GridLocalizer
	{
		private static GridLocalizer active = new GridLocalizer();

		public static GridLocalizer Active
		{
			get { return active; }
			set { active = value ?? new GridLocalizer(); }
		}

		public virtual string Language { get { return "English"; } }

		/// <summary>
		/// Gives the enum member's name, unlike the default DevExpress localizer, which gives
		/// English texts for the menus and captions.
		/// </summary>
		public virtual string GetLocalizedString(GridStringId id)
		{
			return id.ToString();
		}
	}
}

namespace DevExpress.Utils
{
	/// <summary>What a grid layout saves and restores (saved columns that no longer exist are skipped, new ones kept).
	/// DevExpress keeps this class in DevExpress.Utils.</summary>
	public class OptionsLayoutGrid : DevExpress.XtraGrid.Views.Base.OptionsLayoutBase
	{
		public DevExpress.XtraGrid.OptionsColumnLayout Columns { get; } = new DevExpress.XtraGrid.OptionsColumnLayout();
	}
}
