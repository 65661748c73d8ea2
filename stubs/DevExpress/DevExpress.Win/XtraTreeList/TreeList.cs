// Stand-in for DevExpress: DevExpress.XtraTreeList (TreeList, its columns, nodes, options and hit info). A TreeList
// is a TreeView underneath: each TreeListNode holds its values (one a column) and shows the text of the first
// visible column; checks, expansion, images and the focused node go both ways between node and TreeView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Columns
{
	public class TreeListOptionsColumn
	{
		public bool AllowEdit { get; set; } = true;
		public bool ReadOnly { get; set; }
		public bool AllowSort { get; set; } = true;
		public bool AllowFocus { get; set; } = true;
		public bool AllowSize { get; set; } = true;
		public bool FixedWidth { get; set; }
	}

	public class TreeListColumn : Component
	{
		private bool visible;
		private int visibleIndex = -1;

		public string Name { get; set; } = string.Empty;
		public string FieldName { get; set; } = string.Empty;
		public string Caption { get; set; } = string.Empty;
		public int Width { get; set; } = 75;
		public int MinWidth { get; set; } = 20;
		public object Tag { get; set; }
		public FormatInfo Format { get; } = new FormatInfo();
		public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
		public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
		public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
		public DevExpress.XtraEditors.Repository.RepositoryItem ColumnEdit { get; set; }
		public Type UnboundType { get; set; }
		public TreeList TreeList { get; internal set; }

		/// <summary>Position among all columns; node values are kept at this index.</summary>
		public int AbsoluteIndex { get { return TreeList == null ? -1 : TreeList.Columns.IndexOf(this); } }

		public bool Visible
		{
			get { return visible; }
			set
			{
				visible = value;
				if (value && visibleIndex < 0)
					visibleIndex = TreeList == null ? 0 : TreeList.Columns.Count(c => c.Visible && c != this);
				if (!value)
					visibleIndex = -1;
				TreeList?.RefreshTexts();
			}
		}

		public int VisibleIndex
		{
			get { return visibleIndex; }
			set
			{
				visibleIndex = value;
				visible = value >= 0;
				TreeList?.RefreshTexts();
			}
		}

		public string GetCaption() { return Caption.Length > 0 ? Caption : FieldName; }
	}

	public class TreeListColumnCollection : CollectionBase, IEnumerable<TreeListColumn>
	{
		private readonly TreeList treeList;

		internal TreeListColumnCollection(TreeList treeList) { this.treeList = treeList; }

		public TreeListColumn this[int index] { get { return (TreeListColumn)List[index]; } }

		public TreeListColumn this[string fieldName]
		{
			get { return ColumnByFieldName(fieldName); }
		}

		public TreeListColumn Add()
		{
			TreeListColumn c = new TreeListColumn();
			Add(c);
			return c;
		}

		public void Add(TreeListColumn column)
		{
			if (!List.Contains(column))
				List.Add(column);
		}

		public TreeListColumn AddField(string fieldName)
		{
			TreeListColumn c = Add();
			c.FieldName = fieldName;
			return c;
		}

		public TreeListColumn AddVisible(string fieldName)
		{
			TreeListColumn c = AddField(fieldName);
			c.Visible = true;
			return c;
		}

		public void AddRange(TreeListColumn[] columns)
		{
			foreach (TreeListColumn c in columns)
				Add(c);
		}

		public void Remove(TreeListColumn column) { List.Remove(column); }
		public int IndexOf(TreeListColumn column) { return List.IndexOf(column); }

		public TreeListColumn ColumnByFieldName(string fieldName)
		{
			foreach (TreeListColumn c in List)
				if (c.FieldName == fieldName)
					return c;
			return null;
		}

		public TreeListColumn ColumnByName(string name)
		{
			foreach (TreeListColumn c in List)
				if (c.Name == name)
					return c;
			return null;
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((TreeListColumn)value).TreeList = treeList;
			treeList.RefreshTexts();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			((TreeListColumn)value).TreeList = null;
			treeList.RefreshTexts();
		}

		IEnumerator<TreeListColumn> IEnumerable<TreeListColumn>.GetEnumerator()
		{
			foreach (TreeListColumn c in List)
				yield return c;
		}
	}
}

namespace DevExpress.XtraTreeList.Nodes
{
	public class TreeListNodes : IEnumerable<TreeListNode>
	{
		private readonly List<TreeListNode> nodes = new List<TreeListNode>();

		public TreeListNodes(TreeList treeList)
		{
			TreeList = treeList;
		}

		public TreeListNodes(TreeList treeList, TreeListNode parentNode) : this(treeList)
		{
			ParentNode = parentNode;
		}

		public TreeList TreeList { get; }
		public TreeListNode ParentNode { get; }
		public int Count { get { return nodes.Count; } }
		public TreeListNode this[int index] { get { return nodes[index]; } }
		public TreeListNode FirstNode { get { return nodes.Count == 0 ? null : nodes[0]; } }
		public TreeListNode LastNode { get { return nodes.Count == 0 ? null : nodes[nodes.Count - 1]; } }

		public TreeListNode Add(object nodeData)
		{
			return TreeList.AppendNode(nodeData, ParentNode);
		}

		public TreeListNode Add(params object[] nodeData)
		{
			return TreeList.AppendNode(nodeData, ParentNode);
		}

		public void Remove(TreeListNode node)
		{
			TreeList.DeleteNode(node);
		}

		public void Clear()
		{
			foreach (TreeListNode n in nodes.ToArray())
				TreeList.DeleteNode(n);
		}

		public int IndexOf(TreeListNode node) { return nodes.IndexOf(node); }
		public bool Contains(TreeListNode node) { return nodes.Contains(node); }

		internal void AddInternal(TreeListNode node) { nodes.Add(node); }
		internal void InsertInternal(int index, TreeListNode node) { nodes.Insert(index, node); }
		internal void RemoveInternal(TreeListNode node) { nodes.Remove(node); }

		public IEnumerator<TreeListNode> GetEnumerator() { return nodes.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return nodes.GetEnumerator(); }
	}

	public class TreeListNode
	{
		private TreeListNodes nodes;
		private object[] values = new object[0];
		private CheckState checkState;
		private bool expanded, visible = true;
		private int imageIndex = -1, selectImageIndex = -1, stateImageIndex = -1;

		public TreeListNode(int id, TreeListNodes owner)
		{
			Id = id;
			Owner = owner;
		}

		public int Id { get; }
		public TreeListNodes Owner { get; internal set; }
		public object Tag { get; set; }
		public TreeList TreeList { get { return Owner?.TreeList; } }
		public TreeListNode ParentNode { get { return Owner?.ParentNode; } }

		/// <summary>The TreeView node that shows this node.</summary>
		internal TreeNode ViewNode { get; set; }

		protected virtual TreeListNodes CreateNodes(TreeList treeList)
		{
			return new TreeListNodes(treeList, this);
		}

		public TreeListNodes Nodes { get { return nodes ?? (nodes = CreateNodes(TreeList)); } }
		public bool HasChildren { get { return nodes != null && nodes.Count > 0; } }
		public TreeListNode FirstNode { get { return nodes == null ? null : nodes.FirstNode; } }
		public TreeListNode LastNode { get { return nodes == null ? null : nodes.LastNode; } }

		public TreeListNode NextNode
		{
			get { int i = Owner.IndexOf(this); return i >= 0 && i + 1 < Owner.Count ? Owner[i + 1] : null; }
		}

		public TreeListNode PrevNode
		{
			get { int i = Owner.IndexOf(this); return i > 0 ? Owner[i - 1] : null; }
		}

		public TreeListNode NextVisibleNode { get { return TreeList?.NodeOf(ViewNode?.NextVisibleNode); } }
		public TreeListNode PrevVisibleNode { get { return TreeList?.NodeOf(ViewNode?.PrevVisibleNode); } }

		public TreeListNode RootNode
		{
			get
			{
				TreeListNode n = this;
				while (n.ParentNode != null)
					n = n.ParentNode;
				return n;
			}
		}

		public int Level
		{
			get
			{
				int level = 0;
				for (TreeListNode n = ParentNode; n != null; n = n.ParentNode)
					level++;
				return level;
			}
		}

		public int Index { get { return Owner == null ? -1 : Owner.IndexOf(this); } }

		public bool Expanded
		{
			get { return expanded; }
			set
			{
				expanded = value;
				if (ViewNode != null)
				{
					if (value && !ViewNode.IsExpanded)
						ViewNode.Expand();
					else if (!value && ViewNode.IsExpanded)
						ViewNode.Collapse();
				}
			}
		}

		internal void SetExpandedFromView(bool value) { expanded = value; }

		/// <summary>
		/// The TreeView check box is either checked or unchecked, so Indeterminate is kept on the
		/// node but is shown as unchecked, and a user click never produces it. DevExpress's
		/// TreeList draws an indeterminate check box for that state.
		/// </summary>
		public CheckState CheckState
		{
			get { return checkState; }
			set
			{
				checkState = value;
				if (ViewNode != null && ViewNode.Checked != (value == CheckState.Checked))
					ViewNode.Checked = value == CheckState.Checked;
			}
		}

		internal void SetCheckStateFromView(CheckState value) { checkState = value; }

		public bool Checked
		{
			get { return checkState == CheckState.Checked; }
			set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
		}

		/// <summary>
		/// In this stub, hiding a node only refreshes its text and images, and the TreeView node
		/// stays on screen. DevExpress's TreeList leaves a node whose Visible is false out of the
		/// view.
		/// </summary>
		public bool Visible
		{
			get { return visible; }
			set { visible = value; TreeList?.RefreshNode(this); }
		}

		public bool Selected
		{
			get { return TreeList != null && TreeList.FocusedNode == this; }
			// Setting false is ignored, and the only selected node is the focused one, so
			// MultiSelect has no effect. In DevExpress's TreeList, with multi-selection on, a
			// node's selection is kept apart from focus.
			set { if (value && TreeList != null) TreeList.FocusedNode = this; }
		}

		public bool Focused { get { return Selected; } }

		public int ImageIndex { get { return imageIndex; } set { imageIndex = value; TreeList?.RefreshNode(this); } }
		public int SelectImageIndex { get { return selectImageIndex; } set { selectImageIndex = value; TreeList?.RefreshNode(this); } }
		public int StateImageIndex { get { return stateImageIndex; } set { stateImageIndex = value; TreeList?.RefreshNode(this); } }

		internal void SetValues(object[] data)
		{
			values = data ?? new object[0];
		}

		private int IndexOf(object column)
		{
			TreeListColumn c = column as TreeListColumn;
			if (c != null)
				return c.AbsoluteIndex;
			if (column is int)
				return (int)column;
			string name = column as string;
			if (name != null && TreeList != null)
			{
				TreeListColumn byField = TreeList.Columns.ColumnByFieldName(name) ?? TreeList.Columns.ColumnByName(name);
				return byField == null ? -1 : byField.AbsoluteIndex;
			}
			return -1;
		}

		public object GetValue(object column)
		{
			int i = IndexOf(column);
			return i >= 0 && i < values.Length ? values[i] : null;
		}

		public void SetValue(object column, object value)
		{
			int i = IndexOf(column);
			if (i < 0)
				return;
			if (i >= values.Length)
				Array.Resize(ref values, i + 1);
			values[i] = value;
			TreeList?.RefreshNode(this);
			TreeList?.RaiseCellValueChanged(this, column as TreeListColumn, value);
		}

		public object this[object column]
		{
			get { return GetValue(column); }
			set { SetValue(column, value); }
		}

		public string GetDisplayText(object column)
		{
			object v = GetValue(column);
			TreeListColumn c = column as TreeListColumn ?? (TreeList == null || IndexOf(column) < 0 ? null : TreeList.Columns[IndexOf(column)]);
			if (v == null || v is DBNull)
				return string.Empty;
			return c != null ? c.Format.GetDisplayText(v) : Convert.ToString(v);
		}

		public bool IsVisible { get { return ViewNode != null && ViewNode.IsVisible; } }

		public void ExpandAll()
		{
			Expanded = true;
			if (nodes != null)
				foreach (TreeListNode n in nodes)
					n.ExpandAll();
		}

		public void CollapseAll()
		{
			if (nodes != null)
				foreach (TreeListNode n in nodes)
					n.CollapseAll();
			Expanded = false;
		}
	}
}

namespace DevExpress.XtraTreeList.ViewInfo
{
	public class TreeListCellToolTipInfo
	{
		public TreeListCellToolTipInfo(TreeListNode node, TreeListColumn column, object tag)
		{
			Node = node;
			Column = column;
			Tag = tag;
		}

		public TreeListNode Node { get; }
		public TreeListColumn Column { get; }
		public object Tag { get; }

		public override bool Equals(object obj)
		{
			TreeListCellToolTipInfo other = obj as TreeListCellToolTipInfo;
			return other != null && other.Node == Node && other.Column == Column;
		}

		public override int GetHashCode()
		{
			return (Node == null ? 0 : Node.GetHashCode()) ^ (Column == null ? 0 : Column.GetHashCode());
		}
	}
}

namespace DevExpress.XtraTreeList
{
	public enum HitInfoType { None, Empty, Cell, Column, ColumnEdge, Button, StateImage, SelectImage, RowIndicator, Row, Caption, HScrollBar, VScrollBar }

	public class TreeListHitInfo
	{
		public HitInfoType HitInfoType { get; set; }
		public TreeListNode Node { get; set; }
		public TreeListColumn Column { get; set; }
		public Point MousePoint { get; set; }
		public bool InRow { get { return Node != null; } }
		public bool InRowCell { get { return HitInfoType == HitInfoType.Cell; } }
	}

	public class NodeEventArgs : EventArgs
	{
		public NodeEventArgs(TreeListNode node) { Node = node; }
		public TreeListNode Node { get; }
	}

	public delegate void NodeEventHandler(object sender, NodeEventArgs e);

	public class FocusedNodeChangedEventArgs : NodeEventArgs
	{
		public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) : base(node) { OldNode = oldNode; }
		public TreeListNode OldNode { get; }
	}

	public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

	public class BeforeExpandEventArgs : NodeEventArgs
	{
		public BeforeExpandEventArgs(TreeListNode node) : base(node) { }
		public bool CanExpand { get; set; } = true;
	}

	public delegate void BeforeExpandEventHandler(object sender, BeforeExpandEventArgs e);

	public class CellValueChangedEventArgs : NodeEventArgs
	{
		public CellValueChangedEventArgs(TreeListNode node, TreeListColumn column, object value) : base(node)
		{
			Column = column;
			Value = value;
		}

		public TreeListColumn Column { get; }
		public object Value { get; }
	}

	public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

	public class TreeListOptionsView
	{
		private readonly TreeList owner;
		private bool showCheckBoxes, showRoot = true, showButtons = true, showHorzLines = true;

		internal TreeListOptionsView(TreeList owner) { this.owner = owner; }

		public bool ShowCheckBoxes { get { return showCheckBoxes; } set { showCheckBoxes = value; owner.ApplyOptions(); } }
		public bool ShowRoot { get { return showRoot; } set { showRoot = value; owner.ApplyOptions(); } }
		public bool ShowButtons { get { return showButtons; } set { showButtons = value; owner.ApplyOptions(); } }
		public bool ShowHorzLines { get { return showHorzLines; } set { showHorzLines = value; owner.ApplyOptions(); } }
		/// <summary>
		/// These options are stored but never applied, because the TreeView has no column headers,
		/// indicator, footer or vertical grid lines. In DevExpress's TreeList they change what is
		/// drawn.
		/// </summary>
		public bool ShowVertLines { get; set; } = true;
		public bool ShowColumns { get; set; } = true;
		public bool ShowIndicator { get; set; } = true;
		public bool ShowFocusedFrame { get; set; } = true;
		public bool ShowSummaryFooter { get; set; }
		public bool AutoWidth { get; set; } = true;
	}

	public class TreeListOptionsBehavior
	{
		/// <summary>
		/// This stub has no in-place editor, so Editable, ReadOnly and column editors have no
		/// effect. DevExpress's TreeList lets the user edit cells when these options allow it.
		/// </summary>
		public bool Editable { get; set; } = true;
		public bool ReadOnly { get; set; }
		public bool AllowExpandOnDblClick { get; set; } = true;
		public bool AutoPopulateColumns { get; set; } = true;
		public bool EnableFiltering { get; set; }
		public bool AllowIncrementalSearch { get; set; }
	}

	public class TreeListOptionsSelection
	{
		public bool EnableAppearanceFocusedCell { get; set; } = true;
		public bool EnableAppearanceFocusedRow { get; set; } = true;
		public bool MultiSelect { get; set; }
		public bool InvertSelection { get; set; }
	}

	/// <summary>
	/// This stub is a WinForms TreeView, so each row shows only the display text of the first
	/// visible column. Column Width, MinWidth, captions and appearances change nothing on screen.
	/// DevExpress's TreeList instead draws a grid with column headers and one cell per visible
	/// column.
	/// </summary>
	public class TreeList : BaseControl, ISupportInitialize
	{
		private readonly TreeView view;
		private TreeListNodes nodes;
		private int nextId;
		private object stateImageList, selectImageList;
		private TreeListNode focusedNode;
		private BorderStyles borderStyle = BorderStyles.Default;
		private int updateCount;
		private readonly Dictionary<TreeNode, TreeListNode> byView = new Dictionary<TreeNode, TreeListNode>();

		public TreeList()
		{
			view = new TreeView { Dock = DockStyle.Fill, HideSelection = false, FullRowSelect = true, BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle };
			Controls.Add(view);
			Columns = new TreeListColumnCollection(this);
			OptionsView = new TreeListOptionsView(this);
			view.AfterSelect += View_AfterSelect;
			view.AfterCheck += View_AfterCheck;
			view.AfterExpand += (s, e) => { TreeListNode n = NodeOf(e.Node); if (n != null) { n.SetExpandedFromView(true); AfterExpand?.Invoke(this, new NodeEventArgs(n)); } };
			view.AfterCollapse += (s, e) => { TreeListNode n = NodeOf(e.Node); if (n != null) { n.SetExpandedFromView(false); AfterCollapse?.Invoke(this, new NodeEventArgs(n)); } };
			view.BeforeExpand += (s, e) =>
			{
				TreeListNode n = NodeOf(e.Node);
				if (n == null || BeforeExpand == null)
					return;
				BeforeExpandEventArgs a = new BeforeExpandEventArgs(n);
				BeforeExpand(this, a);
				e.Cancel = !a.CanExpand;
			};
			view.MouseClick += (s, e) => OnMouseClick(e);
			view.MouseDown += (s, e) => OnMouseDown(e);
			view.MouseUp += (s, e) => OnMouseUp(e);
			view.MouseMove += (s, e) => OnMouseMove(e);
			view.MouseDoubleClick += (s, e) => OnMouseDoubleClick(e);
			view.DoubleClick += (s, e) => OnDoubleClick(e);
			view.Click += (s, e) => OnClick(e);
			view.KeyDown += (s, e) => OnKeyDown(e);
			view.KeyUp += (s, e) => OnKeyUp(e);
			view.KeyPress += (s, e) => OnKeyPress(e);
		}

		public TreeList(object ignore) : this() { }

		/// <summary>The TreeView the nodes are shown in.</summary>
		[Browsable(false)]
		public TreeView TreeView { get { return view; } }

		public event FocusedNodeChangedEventHandler FocusedNodeChanged;
		public event NodeEventHandler AfterCheckNode;
		public event NodeEventHandler AfterExpand;
		public event NodeEventHandler AfterCollapse;
		public event BeforeExpandEventHandler BeforeExpand;
		public event CellValueChangedEventHandler CellValueChanged;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TreeListColumnCollection Columns { get; }
		public TreeListOptionsView OptionsView { get; }
		public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
		public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public string KeyFieldName { get; set; } = string.Empty;
		public string ParentFieldName { get; set; } = string.Empty;
		/// <summary>
		/// DataSource is only stored here. The stub builds no nodes from it and does not use
		/// KeyFieldName or ParentFieldName to form a hierarchy, so nodes come only from AppendNode
		/// and CopyNode. DevExpress's TreeList creates its nodes from the bound data.
		/// </summary>
		public object DataSource { get; set; }

		protected virtual TreeListNode CreateNode(int nodeID, TreeListNodes owner, object tag)
		{
			return new TreeListNode(nodeID, owner);
		}

		protected virtual TreeListNodes CreateNodes()
		{
			return new TreeListNodes(this);
		}

		public TreeListNodes Nodes { get { return nodes ?? (nodes = CreateNodes()); } }

		public new BorderStyles BorderStyle
		{
			get { return borderStyle; }
			set
			{
				borderStyle = value;
				view.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
			}
		}

		public object StateImageList
		{
			get { return stateImageList; }
			set { stateImageList = value; ApplyImages(); }
		}

		public object SelectImageList
		{
			get { return selectImageList; }
			set { selectImageList = value; ApplyImages(); }
		}

		private void ApplyImages()
		{
			// The TreeView takes a single image list, so each node shows either a state image or a
			// select image, never both. DevExpress's TreeList draws the state image and the select
			// image side by side.
			view.ImageList = (stateImageList as ImageList) ?? (selectImageList as ImageList);
			RefreshAll();
		}

		internal TreeListNode NodeOf(TreeNode tn)
		{
			TreeListNode n;
			return tn != null && byView.TryGetValue(tn, out n) ? n : null;
		}

		// ---- appending ----

		private TreeListNode Append(object nodeData, TreeListNode parentNode, object tag)
		{
			TreeListNodes owner = parentNode == null ? Nodes : parentNode.Nodes;
			TreeListNode node = CreateNode(nextId++, owner, tag);
			node.Owner = owner;
			node.Tag = tag;
			object[] values = nodeData as object[];
			if (values == null && nodeData != null)
			{
				if (nodeData is System.Data.DataRow)
					values = ((System.Data.DataRow)nodeData).ItemArray;
				else
					values = Columns.Cast<TreeListColumn>().Select(c => GetField(nodeData, c.FieldName)).ToArray();
			}
			node.SetValues(values == null ? new object[0] : (object[])values.Clone());
			owner.AddInternal(node);
			TreeNode tn = new TreeNode();
			node.ViewNode = tn;
			byView[tn] = node;
			(parentNode == null ? view.Nodes : parentNode.ViewNode.Nodes).Add(tn);
			RefreshNode(node);
			if (focusedNode == null && updateCount == 0 && parentNode == null && owner.Count == 1)
				FocusedNode = node;
			return node;
		}

		private static object GetField(object data, string field)
		{
			if (data == null || string.IsNullOrEmpty(field))
				return data;
			PropertyDescriptor pd = TypeDescriptor.GetProperties(data).Find(field, true);
			return pd == null ? null : pd.GetValue(data);
		}

		public TreeListNode AppendNode(object nodeData, TreeListNode parentNode) { return Append(nodeData, parentNode, null); }
		public TreeListNode AppendNode(object nodeData, int parentNodeId) { return Append(nodeData, FindNodeByID(parentNodeId), null); }
		public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, object tag) { return Append(nodeData, parentNode, tag); }
		public TreeListNode AppendNode(object nodeData, int parentNodeId, object tag) { return Append(nodeData, FindNodeByID(parentNodeId), tag); }

		public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, CheckState checkState)
		{
			TreeListNode n = Append(nodeData, parentNode, null);
			n.CheckState = checkState;
			return n;
		}

		public TreeListNode AppendNode(object nodeData, int parentNodeId, CheckState checkState)
		{
			return AppendNode(nodeData, FindNodeByID(parentNodeId), checkState);
		}

		public TreeListNode AppendNode(object nodeData, int parentNodeId, int imageIndex, int selectImageIndex, int stateImageIndex)
		{
			TreeListNode n = Append(nodeData, FindNodeByID(parentNodeId), null);
			n.ImageIndex = imageIndex;
			n.SelectImageIndex = selectImageIndex;
			n.StateImageIndex = stateImageIndex;
			return n;
		}

		public TreeListNode AppendNode(object nodeData, int parentNodeId, int imageIndex, int selectImageIndex, int stateImageIndex, CheckState checkState)
		{
			TreeListNode n = AppendNode(nodeData, parentNodeId, imageIndex, selectImageIndex, stateImageIndex);
			n.CheckState = checkState;
			return n;
		}

		public TreeListNode CopyNode(TreeListNode sourceNode, TreeListNode destinationNode, bool cloneChildren)
		{
			return CopyNode(sourceNode, destinationNode, cloneChildren, false);
		}

		public TreeListNode CopyNode(TreeListNode sourceNode, TreeListNode destinationNode, bool cloneChildren, bool modifySource)
		{
			if (sourceNode == null)
				return null;
			object[] values = Columns.Cast<TreeListColumn>().Select(c => sourceNode.GetValue(c)).ToArray();
			TreeListNode copy = Append(values, destinationNode, sourceNode.Tag);
			copy.ImageIndex = sourceNode.ImageIndex;
			copy.SelectImageIndex = sourceNode.SelectImageIndex;
			copy.StateImageIndex = sourceNode.StateImageIndex;
			copy.CheckState = sourceNode.CheckState;
			if (cloneChildren)
				foreach (TreeListNode child in sourceNode.Nodes.ToArray())
					CopyNode(child, copy, true, false);
			if (modifySource)
				DeleteNode(sourceNode);
			return copy;
		}

		public void DeleteNode(TreeListNode node)
		{
			if (node == null)
				return;
			if (node.HasChildren)
				foreach (TreeListNode child in node.Nodes.ToArray())
					DeleteNode(child);
			bool wasFocused = focusedNode == node;
			node.Owner?.RemoveInternal(node);
			if (node.ViewNode != null)
			{
				byView.Remove(node.ViewNode);
				node.ViewNode.Remove();
				node.ViewNode = null;
			}
			if (wasFocused)
				SetFocused(NodeOf(view.SelectedNode));
		}

		public void ClearNodes()
		{
			foreach (TreeListNode n in Nodes.ToArray())
				DeleteNode(n);
			view.Nodes.Clear();
			byView.Clear();
			SetFocused(null);
		}

		// ---- finding and moving ----

		private IEnumerable<TreeListNode> AllNodes(TreeListNodes list)
		{
			foreach (TreeListNode n in list)
			{
				yield return n;
				if (n.HasChildren)
					foreach (TreeListNode c in AllNodes(n.Nodes))
						yield return c;
			}
		}

		public TreeListNode FindNodeByID(int nodeID)
		{
			return AllNodes(Nodes).FirstOrDefault(n => n.Id == nodeID);
		}

		public TreeListNode FindNodeByKeyID(object keyID)
		{
			return string.IsNullOrEmpty(KeyFieldName) ? null : FindNodeByFieldValue(KeyFieldName, keyID);
		}

		public TreeListNode FindNodeByFieldValue(string fieldName, object cellValue)
		{
			return AllNodes(Nodes).FirstOrDefault(n => Equals(n.GetValue(fieldName), cellValue));
		}

		public TreeListNode GetNodeByVisibleIndex(int index)
		{
			int i = 0;
			for (TreeNode tn = view.Nodes.Count > 0 ? view.Nodes[0] : null; tn != null; tn = tn.NextVisibleNode, i++)
				if (i == index)
					return NodeOf(tn);
			return null;
		}

		public int GetVisibleIndexByNode(TreeListNode node)
		{
			int i = 0;
			for (TreeNode tn = view.Nodes.Count > 0 ? view.Nodes[0] : null; tn != null; tn = tn.NextVisibleNode, i++)
				if (NodeOf(tn) == node)
					return i;
			return -1;
		}

		public TreeListNode MoveFirst() { FocusedNode = Nodes.FirstNode; return FocusedNode; }

		public TreeListNode MoveLast()
		{
			TreeListNode last = AllNodes(Nodes).LastOrDefault();
			FocusedNode = last;
			return FocusedNode;
		}

		public TreeListNode MoveLastVisible()
		{
			TreeNode tn = view.Nodes.Count > 0 ? view.Nodes[0] : null;
			TreeNode last = tn;
			for (; tn != null; tn = tn.NextVisibleNode)
				last = tn;
			FocusedNode = NodeOf(last);
			return FocusedNode;
		}

		public TreeListNode MoveNext()
		{
			List<TreeListNode> all = AllNodes(Nodes).ToList();
			int i = all.IndexOf(focusedNode);
			if (i >= 0 && i + 1 < all.Count)
				FocusedNode = all[i + 1];
			return FocusedNode;
		}

		public TreeListNode MovePrev()
		{
			List<TreeListNode> all = AllNodes(Nodes).ToList();
			int i = all.IndexOf(focusedNode);
			if (i > 0)
				FocusedNode = all[i - 1];
			return FocusedNode;
		}

		public TreeListNode MoveNextVisible()
		{
			TreeNode next = focusedNode?.ViewNode?.NextVisibleNode;
			if (next != null)
				FocusedNode = NodeOf(next);
			return FocusedNode;
		}

		public TreeListNode MovePrevVisible()
		{
			TreeNode prev = focusedNode?.ViewNode?.PrevVisibleNode;
			if (prev != null)
				FocusedNode = NodeOf(prev);
			return FocusedNode;
		}

		// ---- focus, expansion ----

		public TreeListNode FocusedNode
		{
			get { return focusedNode; }
			set
			{
				if (value?.ViewNode != null)
					view.SelectedNode = value.ViewNode;
				SetFocused(value);
			}
		}

		public void SetFocusedNode(TreeListNode node) { FocusedNode = node; }

		public TreeListColumn FocusedColumn { get; set; }

		private void SetFocused(TreeListNode node)
		{
			if (focusedNode == node)
				return;
			TreeListNode old = focusedNode;
			focusedNode = node;
			FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, node));
		}

		private void View_AfterSelect(object sender, TreeViewEventArgs e)
		{
			SetFocused(NodeOf(e.Node));
		}

		private void View_AfterCheck(object sender, TreeViewEventArgs e)
		{
			TreeListNode n = NodeOf(e.Node);
			if (n == null)
				return;
			CheckState s = e.Node.Checked ? CheckState.Checked : CheckState.Unchecked;
			if (n.CheckState == s)
				return;
			n.SetCheckStateFromView(s);
			AfterCheckNode?.Invoke(this, new NodeEventArgs(n));
		}

		public void ExpandAll() { view.ExpandAll(); foreach (TreeListNode n in AllNodes(Nodes)) n.SetExpandedFromView(n.HasChildren); }
		public void CollapseAll() { view.CollapseAll(); foreach (TreeListNode n in AllNodes(Nodes)) n.SetExpandedFromView(false); }

		public void BeginUpdate() { updateCount++; view.BeginUpdate(); }

		public void EndUpdate()
		{
			if (updateCount > 0)
				updateCount--;
			view.EndUpdate();
		}

		public void BeginInit() { }

		public void EndInit() { }

		public void BeginUnboundLoad() { BeginUpdate(); }
		public void EndUnboundLoad() { EndUpdate(); }

		/// <summary>
		/// For any label hit, this stub sets Column to the first visible column whatever the X
		/// position, leaves it null elsewhere, and never reports a column header hit. DevExpress's
		/// TreeList reports the column under the point and detects header hits.
		/// </summary>
		public TreeListHitInfo CalcHitInfo(Point pt)
		{
			TreeListHitInfo info = new TreeListHitInfo { MousePoint = pt };
			TreeViewHitTestInfo ht = view.HitTest(pt);
			info.Node = NodeOf(ht.Node);
			switch (ht.Location)
			{
				case TreeViewHitTestLocations.Label:
					info.HitInfoType = HitInfoType.Cell;
					info.Column = Columns.Cast<TreeListColumn>().Where(c => c.Visible).OrderBy(c => c.VisibleIndex).FirstOrDefault() ?? (Columns.Count > 0 ? Columns[0] : null);
					break;
				case TreeViewHitTestLocations.Image:
					info.HitInfoType = HitInfoType.SelectImage;
					break;
				case TreeViewHitTestLocations.StateImage:
					info.HitInfoType = HitInfoType.StateImage;
					break;
				case TreeViewHitTestLocations.PlusMinus:
					info.HitInfoType = HitInfoType.Button;
					break;
				case TreeViewHitTestLocations.None:
					info.HitInfoType = HitInfoType.Empty;
					break;
				default:
					info.HitInfoType = info.Node != null ? HitInfoType.Row : HitInfoType.Empty;
					break;
			}
			return info;
		}

		public TreeListHitInfo CalcHitInfo(int x, int y) { return CalcHitInfo(new Point(x, y)); }

		// ---- showing ----

		internal void ApplyOptions()
		{
			view.CheckBoxes = OptionsView.ShowCheckBoxes;
			view.ShowRootLines = OptionsView.ShowRoot;
			view.ShowPlusMinus = OptionsView.ShowButtons;
			view.ShowLines = OptionsView.ShowHorzLines;
		}

		/// <summary>The text a node shows: its value of the first visible column.</summary>
		private string TextOf(TreeListNode node)
		{
			TreeListColumn first = Columns.Cast<TreeListColumn>().Where(c => c.Visible).OrderBy(c => c.VisibleIndex).FirstOrDefault();
			if (first != null)
				return node.GetDisplayText(first);
			object v = node.GetValue(0);
			return v == null ? string.Empty : Convert.ToString(v);
		}

		internal void RefreshNode(TreeListNode node)
		{
			TreeNode tn = node.ViewNode;
			if (tn == null)
				return;
			string text = TextOf(node);
			if (tn.Text != text)
				tn.Text = text;
			int image = node.StateImageIndex >= 0 && stateImageList != null ? node.StateImageIndex : node.ImageIndex;
			tn.ImageIndex = image;
			tn.SelectedImageIndex = node.SelectImageIndex >= 0 && selectImageList != null ? node.SelectImageIndex : image;
			if (tn.Checked != node.Checked)
				tn.Checked = node.Checked;
			tn.Tag = node.Tag;
		}

		internal void RefreshTexts()
		{
			if (nodes == null)
				return;
			foreach (TreeListNode n in AllNodes(nodes))
				RefreshNode(n);
		}

		private void RefreshAll() { RefreshTexts(); }

		internal void RaiseCellValueChanged(TreeListNode node, TreeListColumn column, object value)
		{
			CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(node, column, value));
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			ApplyOptions();
		}
	}
}
