/*
 * A progress display that follows operations reported through the static
 * OperationProgressScope.ProgressChanged event, showing a bar, the current operation name, a
 * percentage and a tree of results. Setting Subscribe attaches or detaches the public handler.
 * That handler hands each report to the UI thread with Invoke, where the private handler moves the
 * bar and labels and builds tree nodes from the report's IResult recursively. Every tree node
 * carries an index into the image list built in the constructor, and GiveTextRepresentation turns
 * those indices back into text markers when the tree is copied to the clipboard. Closing the
 * control detaches the subscription.
 */
using PrilaDex.SplashAndLogin.Controls;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ProgressChangedEventArgs = Lorvomex.Common.Defs.ProgressChangedEventArgs;

namespace Lorvomex.Common.UI.Controls
{
	/// <summary>
	/// Kontrolka interfejsu użytkownika obrazująca postęp operacji.
	/// </summary>
	public class OperationProgressBarControl : DaltedorUIControl
	{
		/// <summary>
		/// Positions in the tree's image list as the constructor fills it: 0 info, 1 error, 2
		/// warning, 3 question, 4 skull. The node-building and text-export code use these same
		/// numbers as literals.
		/// </summary>
		private const int indexAsterisk = 0;

		private const int indexError = 1;

		private const int indexExclamation = 2;

		private const int indexQuestion = 3;

		private const int indexSkull = 4;

		private Icon imgError;

		private Icon imgQuestion;

		private Icon imgExclamation;

		private Icon imgAsterisk;

		/// <summary>
		/// Starts false, so passing true to the constructor runs the attaching branch of Subscribe,
		/// while passing false leaves the handler unattached.
		/// </summary>
		private bool subscribe;

		private IContainer components;

		private DaltedorTableLayoutPanel daltedorTableLayoutPanel1;

		private DaltedorPanel daltedorPanel1;

		private DaltedorButton daltedorButtonMore;

		private DaltedorContextMenuStrip daltedorContextMenuStripCopyUserInfo;

		private DaltedorContextMenuItem kopiujToolStripMenuItem;

		private DaltedorContextMenuItem kopiujWszystkoToolStripMenuItem;

		private DaltedorGroupBox daltedorGroupBox3;

		private DaltedorXtraTree daltedorTreeViewTech;

		private DaltedorProgressBar progressBar1;

		private DaltedorTableLayoutPanel tableLayoutPanel1;

		private DaltedorButton btnCopyToClipboard;

		private ImageList imageListSmall;

		private DaltedorToolTip toolTip;

		private DaltedorPanel daltedorPanel2;

		private DaltedorLabel label1;

		private DaltedorLabel label2;

		private DaltedorPanel daltedorPanelTech;

		private DaltedorPanel daltedorPanelbtn;

		private DevExpress.XtraTreeList.Columns.TreeListColumn columnText;

		private DaltedorTableLayoutPanel daltedorTableLayoutPanel2;

		private DaltedorTableLayoutPanel daltedorTableLayoutPanel3;

		/// <summary>
		/// Tworzy kontrolkę z domyślnym zapisem w <see cref="P:Lorvomex.Common.UI.Controls.OperationProgressBarControl.Subscribe"/>.
		/// </summary>
		public OperationProgressBarControl()
			: this(true)
		{
		}

		/// <summary>
		/// Starts true to match the designer state, where the details group box is visible and the
		/// button reads "Szczegóły &lt;&lt;".
		/// </summary>
		private bool expandDetails = true;

		/// <summary>
		/// Tworzy nową instancję klasy <see cref="T:Lorvomex.Common.UI.Controls.OperationProgressBarControl"/> podając wartość zapisu kontrolki (subskrypcji statycznego <see cref="E:Lorvomex.Common.Defs.OperationProgressScope.ProgressChanged"/>).
		/// </summary>
		public OperationProgressBarControl(bool subscribe)
		{
			// Repainting goes through an off-screen buffer to limit flicker while frequent
			// progress reports redraw the control.
			DoubleBuffered = true;
			imgError = new Icon(FResources.ErrorIcon, new Size(48, 48));
			imgQuestion = new Icon(FResources.QuestionIcon, new Size(48, 48));
			imgExclamation = new Icon(FResources.WarningIcon, new Size(48, 48));
			imgAsterisk = new Icon(FResources.InfoIcon, new Size(48, 48));
			// The order of the Add calls below fixes the icon indices used throughout the class,
			// so inserting or reordering images shifts every marker and node icon.
			ImageList imageList = new ImageList();
			imageList.ColorDepth = ColorDepth.Depth32Bit;
			imageList.ImageSize = new Size(16, 16);
			imageList.Images.Add(FResources.InfoIcon);
			imageList.Images.Add(FResources.ErrorIcon);
			imageList.Images.Add(FResources.WarningIcon);
			imageList.Images.Add(FResources.QuestionIcon);
			imageList.Images.Add(ControlsResources.ImageSmallSkull);
			// Must run before the tree is touched, because the tree, the bar and the labels are
			// created here, and the designer sets the tree's ImageList to null.
			InitializeComponent();
			daltedorTreeViewTech.ImageList = imageList;
			daltedorTreeViewTech.MouseClick += OnMouseClick;
			progressBar1.Minimum = 0;
			progressBar1.Maximum = 100;
			progressBar1.Value = 0;
			// Done last so the handler can only be attached once every control it updates exists.
			Subscribe = subscribe;
		}

		/// <summary>
		/// Domyślana wartość zapisu kontrolki.
		/// </summary>
		public bool Subscribe
		{
			get
			{
				return subscribe;
			}
			set
			{
				// Setting the same value again is a no-op, so the handler is never added twice; a
				// double += would apply every report twice.
				if (subscribe == value)
				{
					return;
				}
				if (subscribe)
				{
					OperationProgressScope.ProgressChanged -= OperationProgressScope_ProgressChanged;
				}
				else
				{
					OperationProgressScope.ProgressChanged += OperationProgressScope_ProgressChanged;
				}
				subscribe = value;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Releases the designer container that owns imageListSmall.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Stopień parametrizacji wymagany do działania kontrolki.
		/// </summary>
		public override ParametrizationLevel ParametrizationLevel
		{
			get { return ParametrizationLevel.PerClass; }
		}

		/// <summary>
		/// Obsługa zamykania formularza..
		/// </summary>
		/// <param name="closeReason">Przyczyna zamknięcia formularza.</param>
		/// <returns>Czy można zamknąć formularz.</returns>
		public override bool OnClosing(CloseReason closeReason)
		{
			// Detaches from the static event first, so the event no longer holds this control or
			// calls into it after the form closes.
			Subscribe = false;
			return base.OnClosing(closeReason);
		}

		/// <summary>
		/// Metoda obsługująca zdarzenie OperationProgressScope.ProgressChanged.
		/// </summary>
		public void OperationProgressScope_ProgressChanged(object sender, ProgressChangedEventArgs args)
		{
			// Reports may arrive on any thread; once the handle is missing, closing has begun or
			// the control is disposed, the report is dropped. Invoke is synchronous, so the
			// reporting thread waits until the UI has applied the update.
			if (IsHandleCreated && !Closing && !IsDisposed)
			{
				Invoke(new EventHandler<ProgressChangedEventArgs>(_OperationProgressScope_ProgressChanged), sender, args);
			}
		}

		private void _OperationProgressScope_ProgressChanged(object sender, ProgressChangedEventArgs args)
		{
			// The bar only moves forward: with the bar at 60, a report of 40 leaves the bar at 60
			// but still sets the label to "40%".
			if (progressBar1.Value <= args.Progress)
			{
				progressBar1.Value = args.Progress;
			}
			// A null or empty operation name keeps the previous text in the label.
			if (!string.IsNullOrEmpty(args.Operation))
			{
				label1.Text = args.Operation;
			}
			label2.Text = args.Progress + "%";
			if (args.Result != null)
			{
				// Reports always start a top-level pass in user-friendly mode: no parent node,
				// depth 0.
				AddNodesFromIResult(daltedorTreeViewTech, args.Result, args, null, 0, InfoToBuild.UserFriendlyInfo);
			}
		}

		/// <summary>
		/// Obecna wartość paska postępu.
		/// </summary>
		public int Value
		{
			get
			{
				// This is the highest progress received so far, because lower reports never lower
				// the bar.
				return progressBar1.Value;
			}
		}

		/// <summary>
		/// Określa, czy przycisk "Szczegóły" został naciśnięty w celu wyświetlenia szczegółewego opisu wykonywania postępującej operacji.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ExpandDetails
		{
			get
			{
				return expandDetails;
			}
			set
			{
				// Acts only on a real change: it shows or hides the details box, flips the button
				// arrow and raises ExpandChanged.
				if (expandDetails != value)
				{
					expandDetails = value;
					daltedorGroupBox3.Visible = expandDetails;
					daltedorButtonMore.Text = (expandDetails ? "Szczegóły <<" : "Szczegóły >>");
					OnExpandChanged(new ExpandedEventArgs(expandDetails));
				}
			}
		}

		private void ButtonMore_Click(object sender, EventArgs args)
		{
			ExpandDetails = !ExpandDetails;
		}

		/// <summary>
		/// Nie używać! Kontrolka nie posiada możliwości zmiany rozmiarów swoich kontrolek.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ObsoleteFrom("15.0.503.0")]
		[Obsolete("Proszę nie używać tego property. Kontrolka nie posiada możliwości zmiany rozmiarów swoich kontrolek.")]
		public bool Expanded { get; set; }

		/// <summary>
		/// Liczba kroków podczas operacji.
		/// </summary>
		public int Steps
		{
			get
			{
				// Always 100, the maximum set in the constructor.
				return progressBar1.Maximum;
			}
		}

		/// <summary>
		/// Obecna wartość, informująca czy kontrolka zawiera przycisk "Szczegóły".
		/// </summary>
		public bool ButtonMoreVisible
		{
			get
			{
				return daltedorButtonMore.Visible;
			}
			set
			{
				daltedorButtonMore.Visible = value;
			}
		}

		/// <summary>
		/// Zdarzenie bylo wywoływane gdy zmieniana rozmiar kontrolki, przez wciśnięcie przyciusku "Szczegóły". Nie zawiera możliwości zmiany rozmiarów kontrolek.
		/// </summary>
		public event ExpandChangedEventHandler ExpandChanged;

		/// <summary>
		/// Wywołuje zdarzenie ExpandChanged.
		/// </summary>
		/// <param name="e">Argumenty zdarzenia.</param>
		protected virtual void OnExpandChanged(ExpandedEventArgs e)
		{
			// Copied to a local first so a handler removed between the null check and the call
			// cannot cause a null dereference.
			ExpandChangedEventHandler expandChanged = ExpandChanged;
			if (expandChanged != null)
			{
				expandChanged(this, e);
			}
		}

		private void OnMouseClick(object sender, MouseEventArgs e)
		{
			// A right-click moves focus to the node under the pointer, so code that reads
			// FocusedNode, such as CopySelectedNodeToClipboard, sees the clicked node.
			if (e.Button == MouseButtons.Right)
			{
				DaltedorXtraTree daltedorXtraTree = sender as DaltedorXtraTree;
				if (daltedorXtraTree != null && daltedorXtraTree.CalcHitInfo(e.Location).Node is DaltedorTreeListNode focusedNode)
				{
					daltedorXtraTree.SetFocusedNode(focusedNode);
				}
			}
		}

		/// <summary>
		/// Gives the same index to the selected, state and normal images so the icon does not
		/// change when the node is selected.
		/// </summary>
		private DaltedorTreeNode GiveNode(string title, int imageIndex, object tag)
		{
			DaltedorTreeNode daltedorTreeNode = new DaltedorTreeNode
			{
				Text = title
			};
			daltedorTreeNode.SelectedImageIndex = imageIndex;
			daltedorTreeNode.StateImageIndex = imageIndex;
			daltedorTreeNode.ImageIndex = imageIndex;
			daltedorTreeNode.Tag = tag;
			return daltedorTreeNode;
		}

		/// <summary>
		/// Each exception becomes a child of the given node, and its InnerException chain nests one
		/// level deeper per step, so an exception wrapping one inner exception yields two levels.
		/// </summary>
		private void AddNodesFromException(Exception ex, DaltedorTreeListNode node, int depth)
		{
			// Warnings, meaning EVRIVIKWarning or any subclass, get icon 2. Every other exception gets
			// icon 1.
			int imageIndex = ((!ex.GetType().IsSubclassOf(typeof(EVRIVIKWarning)) && !(ex is EVRIVIKWarning)) ? 1 : 2);
			DaltedorTreeListNode daltedorTreeListNode = node.Nodes.Add(ex.Message);
			daltedorTreeListNode.ImageIndex = imageIndex;
			daltedorTreeListNode.SelectImageIndex = imageIndex;
			daltedorTreeListNode.StateImageIndex = imageIndex;
			node.Nodes.Add(daltedorTreeListNode);
			if (ex.InnerException != null)
			{
				AddNodesFromException(ex.InnerException, daltedorTreeListNode, depth + 1);
			}
		}

		/// <summary>
		/// Numbers items from zero in enumeration order, e.g. ["a", 5] gives "#0 = a;#1 = 5;".
		/// </summary>
		private string ListOfObjectsToString(IEnumerable<object> objects)
		{
			StringBuilder stringBuilder = new StringBuilder();
			int index = 0;
			foreach (object @object in objects)
			{
				stringBuilder.AppendFormat("#{0} = {1};", index++, @object);
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Depth-first: the result's own first user info wins, otherwise the first non-empty answer
		/// from the subresults in order, otherwise an empty string.
		/// </summary>
		private string GetTopLevelUserInfo(IResult res)
		{
			if (res.UsersInfos.Length != 0)
			{
				return res.UsersInfos[0];
			}
			foreach (IResult subresult in res.Subresults)
			{
				string topLevelUserInfo = GetTopLevelUserInfo(subresult);
				if (topLevelUserInfo != string.Empty)
				{
					return topLevelUserInfo;
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// Removes duplicates while keeping first-seen order and ends each entry with ". " and a
		/// newline, e.g. ["A","B","A"] gives "A. " and "B. " on two lines.
		/// </summary>
		private string GetUserInfo(IResult res)
		{
			StringBuilder stringBuilder = new StringBuilder();
			List<string> list = new List<string>();
			string[] usersInfos = res.UsersInfos;
			foreach (string item in usersInfos)
			{
				if (!list.Contains(item))
				{
					list.Add(item);
				}
			}
			foreach (string item2 in list)
			{
				stringBuilder.AppendLine(string.Format("{0}. ", item2));
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Builds the tree for one result and recurses into its subresults; args is non-null only
		/// on the top-level call, so only top-level reports can replace the last node.
		/// </summary>
		private void AddNodesFromIResult(DaltedorXtraTree treeView, IResult result, ProgressChangedEventArgs args, DaltedorTreeListNode node, int depth, InfoToBuild infoToBuild)
		{
			if (result == null)
			{
				return;
			}
			string operationDescription = result.FinishedOperationDescription;
			// Failed results get index 1; successful ones get 2 when State is
			// EResultStatus.success, otherwise 0.
			int imageIndex = (result.Success ? ((result.State == EResultStatus.success) ? 2 : 0) : 1);
			DaltedorTreeListNode daltedorTreeListNode = null;
			if (operationDescription != string.Empty)
			{
				// ChangeLastNode replaces the last top-level node before adding the new one,
				// unless that node is tagged with a failed IResult; a node without an IResult tag
				// is replaced as well.
				if (args != null && args.ChangeLastNode && treeView.Nodes.LastNode != null && (!(treeView.Nodes.LastNode.Tag is IResult iResult) || iResult.Success))
				{
					treeView.Nodes.Remove(treeView.Nodes.LastNode);
				}
				daltedorTreeListNode = AddNode(treeView, node, operationDescription, result, imageIndex);
			}
			else
			{
				// Without a description no node is created, and everything below attaches to the
				// parent, or to the top level when the parent is null.
				daltedorTreeListNode = node;
			}
			// Each user info gets its own icon: 1 when it has exceptions, otherwise 2 when it has
			// warnings, otherwise 0.
			if (infoToBuild == InfoToBuild.UserFriendlyInfo && result.UsersInfos.Length != 0)
			{
				ISCTUserInfo[] evriVikUserInfos = result.EVRIVIKUserInfos.ToArray();
				foreach (ISCTUserInfo iEVRIVIKUserInfo in evriVikUserInfos)
				{
					// This cast requires every ISCTUserInfo to be an EVRIVIKUserInfo; any other
					// implementation throws InvalidCastException.
					EVRIVIKUserInfo evriVikUserInfo = (EVRIVIKUserInfo)iEVRIVIKUserInfo;
					imageIndex = 0;
					if (evriVikUserInfo.HasExceptions)
					{
						imageIndex = 1;
					}
					else if (evriVikUserInfo.HasWarnings)
					{
						imageIndex = 2;
					}
					string strText = evriVikUserInfo.ToString();
					bool alreadyAdded = false;
					// Duplicates are found by displayed text among the children of the incoming
					// parent, or among the top-level nodes when there is none; empty texts are
					// never added.
					if (node != null)
					{
						foreach (DaltedorTreeListNode node2 in node.Nodes)
						{
							if (node2.GetDisplayText("Text") == strText)
							{
								alreadyAdded = true;
								break;
							}
						}
					}
					else
					{
						foreach (DaltedorTreeListNode node3 in treeView.Nodes)
						{
							if (node3.GetDisplayText("Text") == strText)
							{
								alreadyAdded = true;
								break;
							}
						}
					}
					if (!alreadyAdded && !string.IsNullOrEmpty(strText))
					{
						AddNode(treeView, daltedorTreeListNode, strText, result, imageIndex);
					}
				}
			}
			// Unfinished or failed results expand all their subresults one level deeper. A fully
			// successful result lists only its distinct warning messages, and only at the top
			// level, so successful nested results add nothing here.
			if (result.State != EResultStatus.success)
			{
				foreach (IResult subresult in result.Subresults)
				{
					AddNodesFromIResult(treeView, subresult, null, daltedorTreeListNode, depth + 1, infoToBuild);
				}
			}
			else if (depth == 0)
			{
				IEnumerable<string> enumerable = result.GetWarnings(true).Select(delegate(EVRIVIKWarning w)
				{
					Exception ex = w;
					return ex.Message;
				}).Distinct();
				foreach (string item in enumerable)
				{
					AddNode(treeView, daltedorTreeListNode, item, result, 2);
				}
			}
			// Technical mode adds the exception and warning chains and then the subresults of each
			// result.
			if (infoToBuild == InfoToBuild.TechnicalInfo)
			{
				Exception[] exceptions = result.Exceptions;
				foreach (Exception ex in exceptions)
				{
					AddNodesFromException(ex, daltedorTreeListNode, 1);
				}
				EVRIVIKWarning[] warnings = result.Warnings;
				foreach (EVRIVIKWarning ex2 in warnings)
				{
					AddNodesFromException(ex2, daltedorTreeListNode, 1);
				}
				foreach (IResult subresult2 in result.Subresults)
				{
					AddNodesFromIResult(treeView, subresult2, null, daltedorTreeListNode, depth + 1, infoToBuild);
				}
			}
		}

		private DaltedorTreeListNode AddNode(DaltedorXtraTree treeView, DaltedorTreeListNode node, string strText, IResult result, int iIcon)
		{
			// Top-level additions also take focus, so the newest top-level entry is always the
			// focused one.
			DaltedorTreeListNode daltedorTreeListNode = ((node != null) ? node.Nodes.Add(strText) : treeView.Nodes.Add(strText));
			daltedorTreeListNode.Tag = result;
			daltedorTreeListNode.ImageIndex = iIcon;
			daltedorTreeListNode.SelectImageIndex = iIcon;
			daltedorTreeListNode.StateImageIndex = iIcon;
			if (node == null)
			{
				treeView.FocusedNode = daltedorTreeListNode;
			}
			return daltedorTreeListNode;
		}

		/// <summary>
		/// Writes pairs in the dictionary's enumeration order, e.g. {"a": 1} gives "#a = 1;".
		/// </summary>
		private string DictOfObjectsToString(Dictionary<string, object> dictionary)
		{
			StringBuilder stringBuilder = new StringBuilder();
			foreach (KeyValuePair<string, object> item in dictionary)
			{
				stringBuilder.AppendFormat("#{0} = {1};", item.Key, item.Value);
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Walks visible nodes in display order from the first root, so children of collapsed nodes
		/// are left out. Each line is indented one space per level and marked by icon: a root with
		/// icon 1 "Save" and its child with icon 2 "Low disk" give "[x]: - Save" and " [!]: - Low
		/// disk". Index 3 and unknown indices fall to "[?]", and any exception yields an empty
		/// string.
		/// </summary>
		private string GiveTextRepresentation()
		{
			try
			{
				StringBuilder stringBuilder = new StringBuilder();
				for (DaltedorTreeListNode daltedorTreeListNode = ((daltedorTreeViewTech.Nodes.Count <= 0) ? null : daltedorTreeViewTech.Nodes[0]); daltedorTreeListNode != null; daltedorTreeListNode = daltedorTreeListNode.NextVisibleNode)
				{
					stringBuilder.Append(' ', daltedorTreeListNode.Level);
					switch (daltedorTreeListNode.ImageIndex)
					{
					case 0:
						stringBuilder.Append("[i]: ");
						break;
					case 1:
						stringBuilder.Append("[x]: ");
						break;
					case 2:
						stringBuilder.Append("[!]: ");
						break;
					case 4:
						stringBuilder.Append("[$]: ");
						break;
					default:
						stringBuilder.Append("[?]: ");
						break;
					}
					stringBuilder.Append("- ");
					stringBuilder.AppendLine(daltedorTreeListNode.GetDisplayText("Text"));
				}
				return stringBuilder.ToString();
			}
			catch (Exception)
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Does nothing without a focused node; a node with empty text clears the clipboard
		/// instead. Clipboard failures are shown to the user as an error message.
		/// </summary>
		private void CopySelectedNodeToClipboard()
		{
			try
			{
				if (daltedorTreeViewTech.FocusedNode != null)
				{
					if (daltedorTreeViewTech.FocusedNode.GetDisplayText("Text") != string.Empty)
					{
						Clipboard.SetText(daltedorTreeViewTech.FocusedNode.GetDisplayText("Text"), TextDataFormat.UnicodeText);
					}
					else
					{
						Clipboard.Clear();
					}
				}
			}
			catch (Exception ex)
			{
				UserInteraction.ShowMessage(ex.Message, ControlsResources.InfoBox_EX_CANNOT_COPY_TO_CLIPBOARD, PossibleInteractions.OK, InteractionType.Error);
			}
		}

		/// <summary>
		/// Builds a report: the form title when the control sits on a form, the tree text under a
		/// header, then the current date, machine name and version. Failures are reported the same
		/// way as for a single node.
		/// </summary>
		private void CopyAllInfoToClipboard()
		{
			try
			{
				StringBuilder stringBuilder = new StringBuilder();
				Form form = FindForm();
				if (form != null)
				{
					stringBuilder.AppendLine(form.Text);
				}
				stringBuilder.AppendLine();
				stringBuilder.AppendLine("Informacje dla użytkownika:");
				stringBuilder.AppendLine(GiveTextRepresentation());
				stringBuilder.AppendLine();
				stringBuilder.Append("Data: ");
				stringBuilder.AppendLine(DateTime.Now.ToString());
				stringBuilder.Append("Komputer: ");
				stringBuilder.AppendLine(Environment.MachineName);
				stringBuilder.Append("Wersja: ");
				stringBuilder.AppendLine(FEnvironment.Commons.Version.ToString());
				Clipboard.SetText(stringBuilder.ToString(), TextDataFormat.UnicodeText);
			}
			catch (Exception ex)
			{
				UserInteraction.ShowMessage(ex.Message, ControlsResources.InfoBox_EX_CANNOT_COPY_TO_CLIPBOARD, PossibleInteractions.OK, InteractionType.Error);
			}
		}

		private void kopiujToolStripMenuItem_Click(object sender, EventArgs e)
		{
			CopySelectedNodeToClipboard();
		}

		private void kopiujWszystkoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			CopyAllInfoToClipboard();
		}

		/// <summary>
		/// The button performs the same full copy as the "Kopiuj wszystko" menu item.
		/// </summary>
		private void btnCopyToClipboard_Click(object sender, EventArgs e)
		{
			CopyAllInfoToClipboard();
		}

		/// <summary>
		/// Only over a cell does the tooltip show the full Text of the node under the pointer;
		/// other areas leave e.Info unset.
		/// </summary>
		private void OnTreeToolTipShow(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
		{
			if (e.SelectedControl != null && e.SelectedControl is DaltedorXtraTree daltedorXtraTree)
			{
				DevExpress.XtraTreeList.TreeListHitInfo treeListHitInfo = daltedorXtraTree.CalcHitInfo(e.ControlMousePosition);
				if (treeListHitInfo.HitInfoType == DevExpress.XtraTreeList.HitInfoType.Cell)
				{
					object row = new DevExpress.XtraTreeList.ViewInfo.TreeListCellToolTipInfo(treeListHitInfo.Node, treeListHitInfo.Column, null);
					e.Info = new DevExpress.Utils.ToolTipControlInfo(row, treeListHitInfo.Node["Text"].ToString());
				}
			}
		}

		/// <summary>
		/// The outer table has two rows: a fixed 100-pixel top with the operation and percentage
		/// labels, the bar and the details button, and a lower row that fills the rest with the
		/// tree and the copy button. The copy button uses its own imageListSmall loaded from
		/// resources, separate from the tree's image list.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(OperationProgressBarControl));
			daltedorTableLayoutPanel1 = new DaltedorTableLayoutPanel();
			daltedorPanel1 = new DaltedorPanel();
			daltedorButtonMore = new DaltedorButton();
			progressBar1 = new DaltedorProgressBar();
			daltedorPanel2 = new DaltedorPanel();
			label1 = new DaltedorLabel();
			label2 = new DaltedorLabel();
			tableLayoutPanel1 = new DaltedorTableLayoutPanel();
			btnCopyToClipboard = new DaltedorButton();
			imageListSmall = new ImageList(components);
			daltedorContextMenuStripCopyUserInfo = new DaltedorContextMenuStrip();
			kopiujToolStripMenuItem = new DaltedorContextMenuItem();
			kopiujWszystkoToolStripMenuItem = new DaltedorContextMenuItem();
			daltedorTreeViewTech = new DaltedorXtraTree();
			columnText = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			toolTip = new DaltedorToolTip();
			daltedorGroupBox3 = new DaltedorGroupBox();
			daltedorPanelTech = new DaltedorPanel();
			daltedorPanelbtn = new DaltedorPanel();
			daltedorTableLayoutPanel2 = new DaltedorTableLayoutPanel();
			daltedorTableLayoutPanel3 = new DaltedorTableLayoutPanel();
			((ISupportInitialize)errorProvider).BeginInit();
			daltedorTableLayoutPanel1.SuspendLayout();
			((ISupportInitialize)daltedorPanel1).BeginInit();
			((ISupportInitialize)progressBar1).BeginInit();
			((ISupportInitialize)daltedorPanel2).BeginInit();
			((ISupportInitialize)daltedorContextMenuStripCopyUserInfo).BeginInit();
			((ISupportInitialize)daltedorTreeViewTech).BeginInit();
			((ISupportInitialize)daltedorGroupBox3).BeginInit();
			((ISupportInitialize)daltedorPanelTech).BeginInit();
			((ISupportInitialize)daltedorPanelbtn).BeginInit();
			daltedorTableLayoutPanel2.SuspendLayout();
			daltedorTableLayoutPanel3.SuspendLayout();
			SuspendLayout();
			// 
			// daltedorTableLayoutPanel1
			// 
			daltedorTableLayoutPanel1.BorderStyle = BorderStyle.FixedSingle;
			daltedorTableLayoutPanel1.ColumnCount = 1;
			daltedorTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			daltedorTableLayoutPanel1.Controls.Add(daltedorPanel1, 0, 2);
			daltedorTableLayoutPanel1.Controls.Add(progressBar1, 0, 1);
			daltedorTableLayoutPanel1.Controls.Add(daltedorPanel2, 0, 0);
			daltedorTableLayoutPanel1.Dock = DockStyle.Fill;
			daltedorTableLayoutPanel1.Location = new Point(4, 4);
			daltedorTableLayoutPanel1.Margin = new Padding(4);
			daltedorTableLayoutPanel1.Name = "daltedorTableLayoutPanel1";
			daltedorTableLayoutPanel1.RowCount = 4;
			daltedorTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 33f));
			daltedorTableLayoutPanel1.RowStyles.Add(new RowStyle());
			daltedorTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 33f));
			daltedorTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			daltedorTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			daltedorTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			daltedorTableLayoutPanel1.Size = new Size(467, 92);
			daltedorTableLayoutPanel1.TabIndex = 0;
			// 
			// daltedorPanel1
			// 
			daltedorPanel1.AutoSize = true;
			daltedorPanel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			daltedorPanel1.Controls.Add(daltedorButtonMore);
			daltedorPanel1.Dock = DockStyle.Fill;
			daltedorPanel1.Location = new Point(0, 57);
			daltedorPanel1.Margin = new Padding(0);
			daltedorPanel1.Name = "daltedorPanel1";
			daltedorPanel1.Size = new Size(465, 33);
			daltedorPanel1.TabIndex = 2;
			// 
			// daltedorButtonMore
			// 
			daltedorButtonMore.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			daltedorButtonMore.Location = new Point(4, 4);
			daltedorButtonMore.Margin = new Padding(4);
			daltedorButtonMore.Name = "daltedorButtonMore";
			daltedorButtonMore.Shortcut = Keys.None;
			daltedorButtonMore.Size = new Size(90, 25);
			daltedorButtonMore.TabIndex = 0;
			daltedorButtonMore.Text = "Szczegóły <<";
			daltedorButtonMore.Click += ButtonMore_Click;
			// 
			// progressBar1
			// 
			progressBar1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			progressBar1.Dock = DockStyle.Top;
			progressBar1.Location = new Point(3, 36);
			progressBar1.Maximum = 100;
			progressBar1.Minimum = 0;
			progressBar1.Name = "progressBar1";
			progressBar1.Size = new Size(459, 18);
			progressBar1.Step = 1;
			progressBar1.Style = ProgressBarStyle.Continuous;
			progressBar1.TabIndex = 3;
			progressBar1.Value = 0;
			// 
			// daltedorPanel2
			// 
			daltedorPanel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			daltedorPanel2.Controls.Add(label1);
			daltedorPanel2.Controls.Add(label2);
			daltedorPanel2.Dock = DockStyle.Fill;
			daltedorPanel2.Location = new Point(3, 3);
			daltedorPanel2.Name = "daltedorPanel2";
			daltedorPanel2.Size = new Size(459, 27);
			daltedorPanel2.TabIndex = 5;
			// 
			// label1
			// 
			label1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			label1.Dock = DockStyle.Left;
			label1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Default;
			label1.Location = new Point(0, 0);
			label1.Name = "label1";
			label1.Size = new Size(0, 13);
			label1.TabIndex = 5;
			label1.TextAlign = ContentAlignment.TopLeft;
			// 
			// label2
			// 
			label2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			label2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			label2.Dock = DockStyle.Right;
			label2.Location = new Point(442, 0);
			label2.Name = "label2";
			label2.Size = new Size(17, 13);
			label2.TabIndex = 4;
			label2.Text = "0%";
			label2.TextAlign = ContentAlignment.TopLeft;
			// 
			// tableLayoutPanel1
			// 
			tableLayoutPanel1.ColumnCount = 2;
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 90f));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10f));
			tableLayoutPanel1.Dock = DockStyle.Fill;
			tableLayoutPanel1.Location = new Point(3, 3);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.RowCount = 1;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			tableLayoutPanel1.Size = new Size(495, 27);
			tableLayoutPanel1.TabIndex = 4;
			// 
			// btnCopyToClipboard
			// 
			btnCopyToClipboard.Dock = DockStyle.Right;
			btnCopyToClipboard.ImageIndex = 1;
			btnCopyToClipboard.ImageList = imageListSmall;
			btnCopyToClipboard.Location = new Point(420, 0);
			btnCopyToClipboard.Name = "btnCopyToClipboard";
			btnCopyToClipboard.Shortcut = Keys.None;
			btnCopyToClipboard.Size = new Size(25, 27);
			btnCopyToClipboard.TabIndex = 1;
			btnCopyToClipboard.Click += btnCopyToClipboard_Click;
			// 
			// imageListSmall
			// 
			imageListSmall.ImageStream = (ImageListStreamer)resources.GetObject("imageListSmall.ImageStream");
			imageListSmall.TransparentColor = Color.Black;
			imageListSmall.Images.SetKeyName(0, "CopyHS.bmp");
			imageListSmall.Images.SetKeyName(1, "copy.ico");
			// 
			// daltedorContextMenuStripCopyUserInfo
			// 
			daltedorContextMenuStripCopyUserInfo.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
			{
				new DevExpress.XtraBars.LinkPersistInfo(kopiujToolStripMenuItem),
				new DevExpress.XtraBars.LinkPersistInfo(kopiujWszystkoToolStripMenuItem)
			});
			daltedorContextMenuStripCopyUserInfo.Manager = null;
			daltedorContextMenuStripCopyUserInfo.Name = "daltedorContextMenuStripCopyUserInfo";
			// 
			// kopiujToolStripMenuItem
			// 
			kopiujToolStripMenuItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			kopiujToolStripMenuItem.Caption = "Kopiuj";
			kopiujToolStripMenuItem.Checked = false;
			kopiujToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
			kopiujToolStripMenuItem.Hidden = false;
			kopiujToolStripMenuItem.Id = 0;
			kopiujToolStripMenuItem.Image = null;
			kopiujToolStripMenuItem.Location = DaltedorToolStripItemLocation.Internal;
			kopiujToolStripMenuItem.Name = "kopiujToolStripMenuItem";
			kopiujToolStripMenuItem.Size = new Size(0, 0);
			kopiujToolStripMenuItem.Text = "Kopiuj";
			kopiujToolStripMenuItem.ToolTipText = "";
			kopiujToolStripMenuItem.Visible = true;
			kopiujToolStripMenuItem.ItemClick += kopiujToolStripMenuItem_Click;
			// 
			// kopiujWszystkoToolStripMenuItem
			// 
			kopiujWszystkoToolStripMenuItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			kopiujWszystkoToolStripMenuItem.Caption = "Kopiuj wszystko";
			kopiujWszystkoToolStripMenuItem.Checked = false;
			kopiujWszystkoToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
			kopiujWszystkoToolStripMenuItem.Hidden = false;
			kopiujWszystkoToolStripMenuItem.Id = 1;
			kopiujWszystkoToolStripMenuItem.Image = null;
			kopiujWszystkoToolStripMenuItem.Location = DaltedorToolStripItemLocation.Internal;
			kopiujWszystkoToolStripMenuItem.Name = "kopiujWszystkoToolStripMenuItem";
			kopiujWszystkoToolStripMenuItem.Size = new Size(0, 0);
			kopiujWszystkoToolStripMenuItem.Text = "Kopiuj wszystko";
			kopiujWszystkoToolStripMenuItem.ToolTipText = "";
			kopiujWszystkoToolStripMenuItem.Visible = true;
			kopiujWszystkoToolStripMenuItem.ItemClick += kopiujWszystkoToolStripMenuItem_Click;
			// 
			// daltedorTreeViewTech
			// 
			daltedorTreeViewTech.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			daltedorTreeViewTech.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { columnText });
			daltedorTreeViewTech.Dock = DockStyle.Fill;
			daltedorTreeViewTech.FocusedNode = null;
			daltedorTreeViewTech.ImageList = null;
			daltedorTreeViewTech.Location = new Point(0, 0);
			daltedorTreeViewTech.Margin = new Padding(4, 10, 4, 4);
			daltedorTreeViewTech.Name = "daltedorTreeViewTech";
			daltedorTreeViewTech.OptionsBehavior.Editable = false;
			daltedorTreeViewTech.OptionsSelection.EnableAppearanceFocusedCell = false;
			daltedorTreeViewTech.OptionsView.ShowColumns = false;
			daltedorTreeViewTech.OptionsView.ShowHorzLines = false;
			daltedorTreeViewTech.OptionsView.ShowIndicator = false;
			daltedorTreeViewTech.OptionsView.ShowVertLines = false;
			daltedorTreeViewTech.ShowNodeToolTips = true;
			daltedorTreeViewTech.Size = new Size(445, 55);
			daltedorTreeViewTech.TabIndex = 0;
			daltedorTreeViewTech.ToolTipController = toolTip;
			// 
			// columnText
			// 
			columnText.Caption = "Text";
			columnText.FieldName = "Text";
			columnText.Name = "columnText";
			columnText.Visible = true;
			columnText.VisibleIndex = 0;
			// 
			// toolTip
			// 
			toolTip.GetActiveObjectInfo += OnTreeToolTipShow;
			// 
			// daltedorGroupBox3
			// 
			daltedorGroupBox3.Controls.Add(daltedorPanelTech);
			daltedorGroupBox3.Controls.Add(daltedorPanelbtn);
			daltedorGroupBox3.Dock = DockStyle.Fill;
			daltedorGroupBox3.Location = new Point(4, 4);
			daltedorGroupBox3.Margin = new Padding(4);
			daltedorGroupBox3.Name = "daltedorGroupBox3";
			daltedorGroupBox3.Padding = new Padding(4);
			daltedorGroupBox3.Size = new Size(457, 113);
			daltedorGroupBox3.TabIndex = 4;
			daltedorGroupBox3.Text = "Lista operacji";
			// 
			// daltedorPanelTech
			// 
			daltedorPanelTech.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			daltedorPanelTech.Controls.Add(daltedorTreeViewTech);
			daltedorPanelTech.Dock = DockStyle.Fill;
			daltedorPanelTech.Location = new Point(6, 25);
			daltedorPanelTech.Name = "daltedorPanelTech";
			daltedorPanelTech.Size = new Size(445, 55);
			daltedorPanelTech.TabIndex = 2;
			// 
			// daltedorPanelbtn
			// 
			daltedorPanelbtn.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			daltedorPanelbtn.Controls.Add(btnCopyToClipboard);
			daltedorPanelbtn.Dock = DockStyle.Bottom;
			daltedorPanelbtn.Location = new Point(6, 80);
			daltedorPanelbtn.Name = "daltedorPanelbtn";
			daltedorPanelbtn.Size = new Size(445, 27);
			daltedorPanelbtn.TabIndex = 0;
			// 
			// daltedorTableLayoutPanel2
			// 
			daltedorTableLayoutPanel2.ColumnCount = 1;
			daltedorTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			daltedorTableLayoutPanel2.Controls.Add(daltedorTableLayoutPanel1, 0, 0);
			daltedorTableLayoutPanel2.Controls.Add(daltedorTableLayoutPanel3, 0, 1);
			daltedorTableLayoutPanel2.Dock = DockStyle.Fill;
			daltedorTableLayoutPanel2.Location = new Point(0, 0);
			daltedorTableLayoutPanel2.Name = "daltedorTableLayoutPanel2";
			daltedorTableLayoutPanel2.RowCount = 2;
			daltedorTableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 100f));
			daltedorTableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			daltedorTableLayoutPanel2.Size = new Size(475, 231);
			daltedorTableLayoutPanel2.TabIndex = 5;
			// 
			// daltedorTableLayoutPanel3
			// 
			daltedorTableLayoutPanel3.BorderStyle = BorderStyle.FixedSingle;
			daltedorTableLayoutPanel3.ColumnCount = 1;
			daltedorTableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			daltedorTableLayoutPanel3.Controls.Add(daltedorGroupBox3, 0, 0);
			daltedorTableLayoutPanel3.Dock = DockStyle.Fill;
			daltedorTableLayoutPanel3.Location = new Point(4, 104);
			daltedorTableLayoutPanel3.Margin = new Padding(4);
			daltedorTableLayoutPanel3.Name = "daltedorTableLayoutPanel3";
			daltedorTableLayoutPanel3.RowCount = 1;
			daltedorTableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			daltedorTableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			daltedorTableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			daltedorTableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			daltedorTableLayoutPanel3.Size = new Size(467, 123);
			daltedorTableLayoutPanel3.TabIndex = 5;
			// 
			// OperationProgressBarControl
			// 
			AutoScaleDimensions = new SizeF(96f, 96f);
			AutoScaleMode = AutoScaleMode.Dpi;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			Controls.Add(daltedorTableLayoutPanel2);
			Margin = new Padding(5);
			Name = "OperationProgressBarControl";
			Size = new Size(475, 231);
			((ISupportInitialize)errorProvider).EndInit();
			daltedorTableLayoutPanel1.ResumeLayout(false);
			daltedorTableLayoutPanel1.PerformLayout();
			((ISupportInitialize)daltedorPanel1).EndInit();
			((ISupportInitialize)progressBar1).EndInit();
			((ISupportInitialize)daltedorPanel2).EndInit();
			((ISupportInitialize)daltedorContextMenuStripCopyUserInfo).EndInit();
			((ISupportInitialize)daltedorTreeViewTech).EndInit();
			((ISupportInitialize)daltedorGroupBox3).EndInit();
			((ISupportInitialize)daltedorPanelTech).EndInit();
			((ISupportInitialize)daltedorPanelbtn).EndInit();
			daltedorTableLayoutPanel2.ResumeLayout(false);
			daltedorTableLayoutPanel3.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// Selects what AddNodesFromIResult adds: user infos and successful-result warnings, or
		/// exception and warning chains. Only UserFriendlyInfo is passed in this class.
		/// </summary>
		private enum InfoToBuild
		{
			UserFriendlyInfo = 0,
			TechnicalInfo = 1
		}
	}
}
