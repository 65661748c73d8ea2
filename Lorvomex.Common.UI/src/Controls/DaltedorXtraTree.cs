using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors.Controls;

namespace Lorvomex.Common.UI.Controls
{
	/// <summary>
	/// Arguments for show tooltip data events
	/// </summary>
	public class ToolTipInfoEventArgs : EventArgs
	{
		private string text;
		private string title;
		private DevExpress.Utils.ToolTipIconType iconType;

		/// <summary>
		/// Constructor
		/// </summary>
		public ToolTipInfoEventArgs()
		{
			this.text = string.Empty;
			this.title = string.Empty;
			this.iconType = DevExpress.Utils.ToolTipIconType.None;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="text">Text of tooltip</param>
		/// <param name="title">Title of tooltip</param>
		/// <param name="iconType">Type of Image of tooltip</param>
		public ToolTipInfoEventArgs(string text, string title, DevExpress.Utils.ToolTipIconType iconType)
		{
			this.text = text;
			this.title = title;
			this.iconType = iconType;
		}

		/// <summary>
		/// Text od tooltip
		/// </summary>
		public string Text
		{
			get { return this.text; }
			set { this.text = value; }
		}

		/// <summary>
		/// Title of tooltip
		/// </summary>
		public string Title
		{
			get { return this.title; }
			set { this.title = value; }
		}

		/// <summary>
		/// Type of tooltip icon
		/// </summary>
		public DevExpress.Utils.ToolTipIconType IconType
		{
			get { return this.iconType; }
			set { this.iconType = value; }
		}
	}

	/// <summary>
	/// Arguments of show column tooltip event.
	/// </summary>
	public class ColumnHeaderToolTipInfoEventArgs : ToolTipInfoEventArgs
	{
		private DevExpress.XtraGrid.Columns.GridColumn column;

		/// <summary>
		/// Constructor
		/// </summary>
		public ColumnHeaderToolTipInfoEventArgs()
		{
			this.column = null;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="column">grid column</param>
		public ColumnHeaderToolTipInfoEventArgs(DevExpress.XtraGrid.Columns.GridColumn column)
		{
			this.column = column;
		}


		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="text">Text of tooltip</param>
		/// <param name="title">Title of tooltip</param>
		/// <param name="iconType">Type of Image of tooltip</param>
		/// <param name="column">grid column.</param>
		public ColumnHeaderToolTipInfoEventArgs(string text, string title, DevExpress.Utils.ToolTipIconType iconType,
			DevExpress.XtraGrid.Columns.GridColumn column) : base(text, title, iconType)
		{
			this.column = column;
		}

		/// <summary>
		/// Grid column.
		/// </summary>
		public DevExpress.XtraGrid.Columns.GridColumn Column
		{
			get { return this.column; }
		}
	}

	/// <summary>
	/// Arguments for show tooltip data events
	/// </summary>
	public class CellToolTipInfoEventArgs : ToolTipInfoEventArgs
	{
		private DevExpress.XtraGrid.Views.Grid.GridView view;
		private int rowHandle;
		private DevExpress.XtraGrid.Columns.GridColumn column;

		/// <summary>
		/// Constructor
		/// </summary>
		public CellToolTipInfoEventArgs()
		{
			this.view = null;
			this.rowHandle = -1;
			this.column = null;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="text">Text of tooltip</param>
		/// <param name="title">Title of tooltip</param>
		/// <param name="iconType">Type of Image of tooltip</param>
		/// <param name="view">View of grid</param>
		/// <param name="rowHandle">Row handle.</param>
		/// <param name="column">column of grid</param>
		public CellToolTipInfoEventArgs(string text, string title, DevExpress.Utils.ToolTipIconType iconType,
			DevExpress.XtraGrid.Views.Grid.GridView view, int rowHandle, DevExpress.XtraGrid.Columns.GridColumn column) : base(text, title, iconType)
		{
			this.view = view;
			this.rowHandle = rowHandle;
			this.column = column;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="view">View of grid</param>
		/// <param name="rowHandle">Row handle.</param>
		/// <param name="column">Grid column.</param>
		public CellToolTipInfoEventArgs(DevExpress.XtraGrid.Views.Grid.GridView view, int rowHandle,
			DevExpress.XtraGrid.Columns.GridColumn column) : this()
		{
			this.view = view;
			this.rowHandle = rowHandle;
			this.column = column;
		}


		/// <summary>
		/// View of grid
		/// </summary>
		public DevExpress.XtraGrid.Views.Grid.GridView View { get { return this.view; } }

		/// <summary>
		/// Index of row
		/// </summary>
		public int RowHandle { get { return this.rowHandle; } }

		/// <summary>
		/// Column of grid
		/// </summary>
		public DevExpress.XtraGrid.Columns.GridColumn Column { get { return this.column; } }
	};

	/// <summary>
	/// DALTEDOR Custom Version of the TreeList control
	/// </summary>
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(TreeList))]
	[DesignTimeVisible(true)]
	[Browsable(true)]
	public class DaltedorXtraTree : TreeList
	{
		private System.ComponentModel.IContainer components = null;

		#region New, non-standard properties

		/// <summary>
		/// Indicates whether to display the tool tips of the nodes or not
		/// </summary>
		public bool ShowNodeToolTips { get; set; }

		/// <summary>
		/// Returns this tree list ImageList
		/// </summary>
		public ImageList ImageList
		{
			get { return this.StateImageList as ImageList; }
			set { this.StateImageList = value; }
		}
		#endregion

		#region Constructors

		#region InternalConstruct

		private void InternalConstruct()
		{
			this.BorderStyle = BorderStyles.NoBorder;
		}

		#endregion

		#region DaltedorXtraTree
		/// <summary>
		/// Constructor
		/// </summary>
		public DaltedorXtraTree() : base()
		{
			InternalConstruct();
		}

		/// <summary>
		/// Constructor for IDataControl
		/// </summary>
		/// <param name="ignore">Ignore parameter. Used to distinguish the call to IDataControl con</param>
		public DaltedorXtraTree(object ignore) : base(ignore)
		{
			InitializeComponent();

			InternalConstruct();
		}

		#endregion

		#endregion

		#region custom nodes
		/// <summary>
		/// Creates a warapped node.
		/// </summary>
		/// <param name="nodeID">Node ID.</param>
		/// <param name="owner">Owner.</param>
		/// <param name="tag"> Tag </param>
		/// <returns>A Warapped node</returns>
		protected override DevExpress.XtraTreeList.Nodes.TreeListNode CreateNode(int nodeID,
			DevExpress.XtraTreeList.Nodes.TreeListNodes owner, object tag)
		{
			return new DaltedorTreeListNode(nodeID, owner);
		}

		/// <summary>
		/// Creates a warapped node collection.
		/// </summary>
		/// <returns>A Warapped node collection.</returns>
		protected override TreeListNodes CreateNodes()
		{
			return new DaltedorTreeListNodes(this);
		}

		#endregion

		/// <summary>
		/// Gets the collection of child <see cref="DaltedorTreeListNode "/> objects.
		/// </summary>
		public new DaltedorTreeListNodes Nodes
		{
			get { return base.Nodes as DaltedorTreeListNodes; }
		}

		/// <summary>
		/// Gets or sets the currently focused node.
		/// </summary>
		public new virtual DaltedorTreeListNode FocusedNode
		{
			get { return base.FocusedNode as DaltedorTreeListNode; }
			set { base.FocusedNode = value; }
		}

		/// <summary>
		/// Dodaje do treeListNodes nowy obiekt typu ITreeListNodeBase
		/// </summary>
		/// <param name="nodeData">dane z której ma być utworzony wezeł </param>
		/// <param name="parentNodeId">id parent node</param>
		/// <returns></returns>
		public new virtual DaltedorTreeListNode AppendNode(object nodeData, int parentNodeId)
		{
			return base.AppendNode(nodeData, parentNodeId) as DaltedorTreeListNode;
		}

		/// <summary>
		/// Appends a new node to the specified parent node.
		/// </summary>
		/// <param name="nodeData">객체 node data</param>
		/// <param name="parentNode">부모 node.</param>
		/// <returns>node added</returns>
		public new virtual DaltedorTreeListNode AppendNode(object nodeData, DevExpress.XtraTreeList.Nodes.TreeListNode parentNode)
		{
			return base.AppendNode(nodeData, parentNode) as DaltedorTreeListNode;
		}

		/// <summary>
		/// Appends a new node to the specified parent node.
		/// Allows to specify Checkbox CheckState of children node 
		/// </summary>
		///
		///<param name="nodeData">객체 node data.</param>
		///<param name="parentNodeId">node ID.</param>
		///<param name="checkState">Checkbox CheckState</param>
		///<returns>node added</returns>
		public new virtual DaltedorTreeListNode AppendNode(object nodeData, int parentNodeId, CheckState checkState)
		{
			return base.AppendNode(nodeData, parentNodeId, checkState) as DaltedorTreeListNode;
		}

		/// <summary>
		/// Appends a new node to the specified parent node.
		/// </summary>
		/// <param name="nodeData">객체 node data.</param>
		/// <param name="parentNodeId">node ID.</param>
		/// <param name="tag"> Tag </param>
		/// <returns></returns>
		public new virtual DaltedorTreeListNode AppendNode(object nodeData, int parentNodeId, object tag)
		{
			return base.AppendNode(nodeData, parentNodeId, tag) as DaltedorTreeListNode;
		}

		/// <summary>
		/// Appends a new node to the specified parent node.
		/// Allows to specify Checkbox CheckState of children node 
		/// </summary>
		///
		///<param name="nodeData">객체 node data.</param>
		///<param name="parentNode">부모 node.</param>
		///<param name="checkState">Checkbox CheckState</param>
		///<returns>node added</returns>
		public new virtual DaltedorTreeListNode AppendNode(object nodeData, DevExpress.XtraTreeList.Nodes.TreeListNode parentNode, CheckState checkState)
		{
			return base.AppendNode(nodeData, parentNode, checkState) as DaltedorTreeListNode;
		}

		/// <summary>
		/// Appends a new node to the specified parent node.
		/// </summary>
		/// <param name="nodeData">객체 node data.</param>
		/// <param name="parentNode">부모 node.</param>
		/// <param name="tag"> Tag </param>
		/// <returns></returns>
		public new virtual DaltedorTreeListNode AppendNode(object nodeData, DevExpress.XtraTreeList.Nodes.TreeListNode parentNode, object tag)
		{
			return base.AppendNode(nodeData, parentNode, tag) as DaltedorTreeListNode;
		}

		/// <summary>
		/// Appends a new node to the specified parent node.
		/// </summary>
		/// <param name="nodeData">객체 node data.</param>
		/// <param name="parentNodeId">node ID.</param>
		/// <param name="imageIndex">node image index.</param>
		/// <param name="selectImageIndex">Select image index of node.</param>
		/// <param name="stateImageIndex"> Image index of closed node.</param>
		/// <returns></returns>
		public new virtual DaltedorTreeListNode AppendNode(object nodeData, int parentNodeId, int imageIndex, int selectImageIndex, int stateImageIndex)
		{
			return base.AppendNode(nodeData, parentNodeId, imageIndex, selectImageIndex, stateImageIndex) as DaltedorTreeListNode;
		}

		/// <summary>
		/// Appends a new node to the specified parent node.
		/// Allows to specify Checkbox CheckState of children node 
		/// </summary>
		///
		///<param name="nodeData">객체 node data.</param>
		/// <param name="parentNodeId">node ID.</param>
		/// <param name="imageIndex">node image index.</param>
		/// <param name="selectImageIndex">Image index of opened node.</param>
		///<param name="stateImageIndex"> Image index of closed node.</param>
		///<param name="checkState">Checkbox CheckState</param>
		///<returns>node added</returns>
		public new virtual DaltedorTreeListNode AppendNode(object nodeData, int parentNodeId, int imageIndex, int selectImageIndex,
			int stateImageIndex, CheckState checkState)
		{
			return base.AppendNode(nodeData, parentNodeId, imageIndex, selectImageIndex, stateImageIndex, checkState) as DaltedorTreeListNode;
		}

		/// <summary>
		///  Copies the specified node to another node.
		/// </summary>
		/// <param name="sourceNode">node to be copied.</param>
		/// <param name="destinationNode">node to be a new parent.</param>
		/// <param name="cloneChildren">indicates wether the copied node contains all children node.</param>
		/// <returns>node copied</returns>
		public new DaltedorTreeListNode CopyNode(DevExpress.XtraTreeList.Nodes.TreeListNode sourceNode,
					DevExpress.XtraTreeList.Nodes.TreeListNode destinationNode, bool cloneChildren)
		{
			return base.CopyNode(sourceNode, destinationNode, cloneChildren) as DaltedorTreeListNode;
		}

		/// <summary>
		/// Copies the specified node to another node, specifying whether node was copied or move.
		/// </summary>
		/// <param name="sourceNode">node to be copied.</param>
		/// <param name="destinationNode">node to be a new parent.</param>
		/// <param name="cloneChildren">indicates wether the copied node contains
		/// all children node.</param>
		/// <param name="modifySource">Indicates wether the copied or shifted.</param>
		/// <returns>node copied.</returns>
		public new DaltedorTreeListNode CopyNode(DevExpress.XtraTreeList.Nodes.TreeListNode sourceNode,
					DevExpress.XtraTreeList.Nodes.TreeListNode destinationNode, bool cloneChildren, bool modifySource)
		{
			return base.CopyNode(sourceNode, destinationNode, cloneChildren, modifySource) as DaltedorTreeListNode;
		}

		/// <summary>
		/// 특정 Column 검색
		/// </summary>
		/// <param name="fieldName">검색할 컬럼명.</param>
		/// <param name="cellValue">셀 값.</param>
		/// <returns>검색하면 값 찾은 node.</returns>
		public new virtual DaltedorTreeListNode FindNodeByFieldValue(string fieldName, object cellValue)
		{
			return base.FindNodeByFieldValue(fieldName, cellValue) as DaltedorTreeListNode;
		}

		/// <summary>
		/// 인수로  지정한 Node ID의 노드를 검색하고 찾은 노드를 반환
		/// </summary>
		/// <param name="nodeID">Node ID.</param>
		/// <returns>검색하면 찾은 node.</returns>
		public new DaltedorTreeListNode FindNodeByID(int nodeID)
		{
			return base.FindNodeByID(nodeID) as DaltedorTreeListNode;
		}

		/// <summary>
		/// 인수로 지정한 Key값으로 Node를 검색
		/// </summary>
		/// <param name="keyID">검색할 키값.</param>
		/// <returns>검색하면 찾은 node.</returns>
		public new DaltedorTreeListNode FindNodeByKeyID(object keyID)
		{
			return base.FindNodeByKeyID(keyID) as DaltedorTreeListNode;
		}

		/// <summary>
		/// 인수로 지정한 Index 위치의 NODE를 반환
		/// </summary>
		/// <param name="index">검색할 인덱스.</param>
		/// <returns>검색하면 찾은 node.</returns>
		public new DaltedorTreeListNode GetNodeByVisibleIndex(int index)
		{
			return base.GetNodeByVisibleIndex(index) as DaltedorTreeListNode;
		}

		/// <summary>
		/// 트리의 최상단 Node로 이동한다.
		/// </summary>
		/// <returns>최상단 node.</returns>
		public new virtual DaltedorTreeListNode MoveFirst()
		{
			return base.MoveFirst() as DaltedorTreeListNode;
		}

		/// <summary>
		/// Moves the last node of all nodes.
		/// </summary>
		/// <returns>The last node of all nodes.</returns>
		public new virtual DaltedorTreeListNode MoveLast()
		{
			return base.MoveLast() as DaltedorTreeListNode;
		}

		/// <summary>
		/// Moves the last visible node of all nodes.
		/// </summary>
		/// <returns>The last visible node of all nodes.</returns>
		public new virtual DaltedorTreeListNode MoveLastVisible()
		{
			return base.MoveLastVisible() as DaltedorTreeListNode;
		}

		/// <summary>
		/// 트리의 다음 Node로 이동한다.
		/// </summary>
		/// <returns>다음 node.</returns>
		public new virtual DaltedorTreeListNode MoveNext()
		{
			return base.MoveNext() as DaltedorTreeListNode;
		}

		/// <summary>
		/// 트리의 다음 Visible Node로 이동한다.
		/// </summary>
		/// <returns>다음의 보이는 node.</returns>
		public new virtual DaltedorTreeListNode MoveNextVisible()
		{
			return base.MoveNextVisible() as DaltedorTreeListNode;
		}

		/// <summary>
		/// 트리의 이전 Node로 이동한다
		/// </summary>
		/// <returns>이전 node.</returns>
		public new virtual DaltedorTreeListNode MovePrev()
		{
			return base.MovePrev() as DaltedorTreeListNode;
		}

		/// <summary>
		/// 트리의 이전 Visible Node로 이동한다.
		/// </summary>
		/// <returns>이전의 보이는 node.</returns>
		public new virtual DaltedorTreeListNode MovePrevVisible()
		{
			return base.MovePrevVisible() as DaltedorTreeListNode;
		}

		#region "IDisposable Support"

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}

	/// <summary>
	/// class for Custom <see cref="DaltedorTreeListNode"/> Nodes
	/// </summary>
	public class DaltedorTreeListNodes : TreeListNodes
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="treeList">Treelist object.</param>
		public DaltedorTreeListNodes(DaltedorXtraTree treeList) : 
			base(treeList)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="treeList">Treelist object.</param>
		/// <param name="parentNode">A parent node.</param>
		public DaltedorTreeListNodes(DaltedorXtraTree treeList, DaltedorTreeListNode parentNode) :
			base(treeList, parentNode)
		{
		}

		#region Members
		/// <summary>
		/// Adds A node to a tree list.
		/// </summary>
		/// <param name="nodeData">객체 node data.</param>
		/// <returns></returns>
		public DaltedorTreeListNode Add(object nodeData)
		{
			return base.Add(nodeData) as DaltedorTreeListNode;
		}

		/// <summary>
		/// Adds an array of node to a tree list.
		/// </summary>
		/// <param name="nodeData">객체 node data.</param>
		/// <returns>node added.</returns>
		public DaltedorTreeListNode Add(params object[] nodeData)
		{
			return base.Add(nodeData) as DaltedorTreeListNode;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets the node from the specified index.
		/// </summary>
		public new DaltedorTreeListNode this[int index]
		{
			get { return base[index] as DaltedorTreeListNode; }
		}

		/// <summary>
		/// Gets the first node of the collection.
		/// </summary>
		/// <value>A Warapped node.</value>
		public new DaltedorTreeListNode FirstNode
		{
			get { return base.FirstNode as DaltedorTreeListNode; }
		}

		/// <summary>
		/// Gets the last node of the collection.
		/// </summary>
		/// <value>A warapped node.</value>
		public new DaltedorTreeListNode LastNode
		{
			get { return base.LastNode as DaltedorTreeListNode; }
		}

		/// <summary>
		/// Gets the parent node.
		/// </summary>
		/// <value>A warapped node.</value>
		public new DaltedorTreeListNode ParentNode
		{
			get { return base.ParentNode as DaltedorTreeListNode; }
		}

		/// <summary>
		/// Gets the owner control.
		/// </summary>
		/// <value>A warapped tree list.</value>
		public new DaltedorXtraTree TreeList
		{
			get { return base.TreeList as DaltedorXtraTree; }
		}
		#endregion

	}

	/// <summary>
	/// Represent a custom tree list node.
	/// </summary>
	public class DaltedorTreeListNode : TreeListNode
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="id"> Node ID.</param>
		/// <param name="owner">A collection, containing current node.</param>
		public DaltedorTreeListNode(int id, TreeListNodes owner) : 
			base(id, owner)
		{
		}

		/// <summary>
		/// 노드 자식 노드 생성
		/// </summary>
		/// <param name="treeList"> Treelist 객체</param>
		/// <returns> Sub Node 객체 .</returns>
		protected override TreeListNodes CreateNodes(TreeList treeList)
		{
			return new DaltedorTreeListNodes(treeList as DaltedorXtraTree, this);
		}


		/// <summary>
		///  Gets all child nodes of the current node.
		/// </summary>
		/// <value>A warapped node collection.</value>
		public new DaltedorTreeListNodes Nodes
		{
			get { return base.Nodes as DaltedorTreeListNodes; }
		}

		/// <summary>
		/// Gets the first child node.
		/// </summary>
		/// <value>A child node, wrapped by DaltedorTreeListNode.</value>
		public new DaltedorTreeListNode FirstNode
		{
			get { return base.FirstNode as DaltedorTreeListNode; }
		}

		/// <summary>
		/// Gets the last child node of the specified node.
		/// </summary>
		/// <value>A child node, wrapped by DaltedorTreeListNode.</value>
		public new DaltedorTreeListNode LastNode
		{
			get { return base.LastNode as DaltedorTreeListNode; }
		}

		/// <summary>
		/// Gets the next sibling node.
		/// </summary>
		/// <value> A sibling node, wrapped by DaltedorTreeListNode.</value>
		public new DaltedorTreeListNode NextNode
		{
			get { return base.NextNode as DaltedorTreeListNode; }
		}

		/// <summary>
		/// Gets the next visible sibling node.
		/// </summary>
		/// <value> A visible sibling node, wrapped by DaltedorTreeListNode.</value>
		/// <remarks>If the current sibling node is visible, the same node is returned.</remarks>
		public new DaltedorTreeListNode NextVisibleNode
		{
			get { return base.NextVisibleNode as DaltedorTreeListNode; }
		}

		/// <summary>
		/// Gets the parent node.
		/// </summary>
		/// <value>The parent node object, wrapped by DaltedorTreeListNode, , for the specified node.</value>
		/// <value>null (Nothing in Visual Basic), if a node doesn't have parents.</value>
		public new DaltedorTreeListNode ParentNode
		{
			get { return base.ParentNode as DaltedorTreeListNode; }
		}

		/// <summary>
		/// Gets the previous sibling node.
		/// </summary>
		/// <value>A sibling node, wrapped by DaltedorTreeListNode.</value>
		public new DaltedorTreeListNode PrevNode
		{
			get { return base.PrevNode as DaltedorTreeListNode; }
		}

		/// <summary>
		/// Gets the previous visible sibling node.
		/// </summary>
		/// <value>A visible sibling node, wrapped by DaltedorTreeListNode.</value>
		/// <remarks>If the current sibling node is visible, the same node is returned.</remarks>
		public new DaltedorTreeListNode PrevVisibleNode
		{
			get { return base.PrevVisibleNode as DaltedorTreeListNode; }
		}

		/// <summary>
		/// Gets the root node.
		/// </summary>
		/// <value>A root node, wrapped by DaltedorTreeListNode.</value>
		public new DaltedorTreeListNode RootNode
		{
			get { return base.RootNode as DaltedorTreeListNode; }
		}

		/// <summary>
		/// Gets the owner control.
		/// </summary>
		/// <value>Treelist object.</value>
		public new DaltedorXtraTree TreeList
		{
			get { return base.TreeList as DaltedorXtraTree; }
		}
	}
}
