/*
 * Shows a tree of navigation elements and tracks which connected element type and filter are
 * current. AddElements groups the flat input by parent identifier, builds nodes recursively, then
 * selects the top node. A user selection passes through tvMain_BeforeSelect, which blocks grey
 * nodes and raises Selecting, then through tvMain_AfterSelect to PropagateSelection, which stores
 * the type and filter and raises Selected. SetNavigationPoint instead searches the tree by
 * connected type identifier and sets the current values directly. The shared _navigation flag
 * keeps tree events fired during navigation from running the user path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PrilaDex.Interfaces;
using PrilaDex.UI.Presentation;
using Lorvomex.Common.Defs;

namespace PrilaDex.UI.Controls
{
    /// <summary>
    /// Kontrolka drzewa prostych elementów nawigacyjnych.
    /// </summary>
    public class ListedDetailedSimpleElementTypeTree : UserControl
    {
        ///// <summary>
        ///// aktualnie wybrany element nawigacyjny
        ///// </summary>
        private IListedDetailedElementType _select;
        ///// <summary>
        ///// aktualny filtr dla aktualnie wybranego elementu nawigacyjnego
        ///// </summary>
        private IListedDetailedElementFeatureFilterSet _filter;
        ///// <summary>
        ///// określa, czy aktualnie wykonywana jest akcja nawigacji, czy też jest to akcja wykonywana z poziomu użytkownika
        ///// </summary>
        private bool _navigation;
        ///// <summary>
        ///// lista obsłużonych elementów nawigacyjnych
        ///// </summary>
        private List<Guid> _parsed;
        private Panel pnlSpace;
        private ExtendedTreeView tvMain;
        /// <summary>
        /// Image 0 comes from resources and serves as the default node image; _Parse appends each
        /// element's own image after it.
        /// </summary>
        private ImageList ilMain;
        private IContainer components = null;

        public ListedDetailedSimpleElementTypeTree()
        {
            Application.EnableVisualStyles();
            this.InitializeComponent();
            _navigation = false;
            // The enable-state colouring runs only when the parent changes, so nodes loaded later
            // by AddElements keep default colours until the parent changes again.
            this.ParentChanged += new EventHandler(ListedDetailedElementTypeTree_ParentChanged);
        }

        #region implementacja interfejsu
        /// <summary>
        /// Raised after Current and CurrentFilter have been updated, both by the user path and by
        /// navigation.
        /// </summary>
        public event NotifyEventHandler Selected;
        /// <summary>
        /// Raised before a selection is made, and a handler can set Cancel to stop it. The user
        /// path passes the tree's own event arguments, while navigation passes a fresh
        /// CancelEventArgs.
        /// </summary>
        public event NotifyEventHandler<CancelEventArgs> Selecting;

        /// <summary>
        /// przygotowuje wszystkie elementy nawigacyjne do pracy
        /// </summary>
        private void ListedDetailedElementTypeTree_ParentChanged(object sender, EventArgs e)
        {
            try
            {
                // Only top-level nodes are visited, so children keep their colour. The grey set
                // here is the marker that tvMain_BeforeSelect checks to refuse a selection.
                foreach (TreeNode node in tvMain.Nodes)
                {
                    PrilaDex.Interfaces.INavigationSimpleElement eng = node.Tag as PrilaDex.Interfaces.INavigationSimpleElement;

                    if (eng != null && eng.ConnectedType != null)
                    {
                        IListedDetailedElementType type = eng.ConnectedType;
                        EnableState es = type.Enable;
                        if (es.Enable)
                        {
                            node.ForeColor = Color.Black;
                            node.ToolTipText = string.Empty;
                        }
                        else
                        {
                            node.ForeColor = Color.Gray;
                            node.ToolTipText = es.Reason;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user instead of escaping the event handler.
                Messenger.ShowException(ex);
            }
        }

        private void tvMain_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
        }

        /// <summary>
        /// Zapobiega zaznaczeniu elementu nawigacyjngo, jeżeli aktualny element nawigacyjny nie może być wybrany.
        /// </summary>
        private void tvMain_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Colours are compared by value, so only nodes greyed by the parent change handler are
            // blocked, and Selecting is not raised for them at all.
            if (System.Drawing.Color.Gray == e.Node.ForeColor)
            {
                e.Cancel = true;
            }
            else
            {
                // While _navigation is set, selection is driven by SetNavigationPoint, which
                // raises Selecting on its own.
                if (!_navigation && Selecting != null)
                {
                    Selecting(e);
                }
            }
        }

        /// <summary>
        /// Inicjuje wydarzenie zaznaczenia, jeżeli wykonywana jest akcja zwykła, a nie nawigacji.
        /// </summary>
        private void tvMain_AfterSelect(object sender, TreeViewEventArgs e)
        {
            PropagateSelection();
        }

        /// <summary>
        /// Ustawia wygląd kontrolki przy jej ładowaniu.
        /// </summary>
        private void ListedDetailedElementTypeTree_Load(object sender, EventArgs e)
        {
            ControlPresentationManager.PerformSimplePresentation(this, SpecificAppElementKind.ListedDetailedElementTypeTreeBackground);
        }

        /// <summary>
        /// propaguje wartość wybranego elementu nawigacyjnego
        /// </summary>
        private void PropagateSelection()
        {
            // Needs a selected node whose Tag is a navigation element with a connected type. Any
            // other node leaves Current and CurrentFilter unchanged and raises nothing.
            if (!_navigation && tvMain.SelectedNode != null && tvMain.SelectedNode.Tag is PrilaDex.Interfaces.INavigationSimpleElement)
            {
                PrilaDex.Interfaces.INavigationSimpleElement eng = tvMain.SelectedNode.Tag as PrilaDex.Interfaces.INavigationSimpleElement;
                {
                    if (eng != null)
                    {
                        if (eng.ConnectedType != null)
                        {
                            _select = eng.ConnectedType;
                            _filter = eng.Filter;
                            if (Selected != null) Selected();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ustawia nawigację dla kontrolki.
        /// </summary>
        internal IResult SetNavigationPoint(Guid navigationElementIdentifier)
        {
            // Failures are collected into the returned result instead of being thrown, so callers
            // must inspect it.
            CResult res = new CResult("ListedDetailedNavigation.SetNavigationPoint");
            try
            {
                //przestawiamy zmienną na stan nawigacji. 
                //Każde wybranie jakiegoś elementu wykonuje się w analogiczny sposób, tylko dane są przpisywane inaczej - nie bezpośrednio użytkownik, tylko poprzez nawigację.
                _navigation = true;
                // A false return, meaning no node matched, is not recorded in the result.
                _SetNavigationParsedPoint(tvMain.Nodes, navigationElementIdentifier);
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            finally
            {
                //na końcu przywracamy zmienną do stanu zwykłego.
                _navigation = false;
            }
            return res;
        }

        /// <summary>
        /// ładuje elementy do drzewa.
        /// </summary>
        public void AddElements(IEnumerable<PrilaDex.Interfaces.INavigationSimpleElement> elements)
        {
            // Reloading replaces all nodes and resets _parsed. Current and CurrentFilter keep
            // their old values until a new selection is made.
            tvMain.Nodes.Clear();
            _parsed = new List<Guid>();
            // A fresh identifier is the key for root elements (ParentIdentifier equal to
            // Guid.Empty), so roots share one grouping dictionary with the children.
            Guid identMain = Guid.NewGuid();

            Dictionary<Guid, Dictionary<Guid, PrilaDex.Interfaces.INavigationSimpleElement>> parents = new Dictionary<Guid, Dictionary<Guid, PrilaDex.Interfaces.INavigationSimpleElement>>();
            parents.Add(identMain, new Dictionary<Guid, PrilaDex.Interfaces.INavigationSimpleElement>());
            foreach (PrilaDex.Interfaces.INavigationSimpleElement type in elements)
            {
                if (type.ParentIdentifier == Guid.Empty)
                    parents[identMain].Add(type.ChildIdentifier, type);
                else
                {
                    if (!parents.ContainsKey(type.ParentIdentifier))
                        parents.Add(type.ParentIdentifier, new Dictionary<Guid, PrilaDex.Interfaces.INavigationSimpleElement>());
                    // Dictionary.Add throws ArgumentException if two elements under the same
                    // parent share a ChildIdentifier.
                    parents[type.ParentIdentifier].Add(type.ChildIdentifier, type);
                }
            }

            // Roots are built first. _Parse descends through the groups keyed by each child
            // identifier and marks every placed element in _parsed.
            foreach (PrilaDex.Interfaces.INavigationSimpleElement type in parents[identMain].Values)
                _AddNode(tvMain.Nodes, _Parse(type, parents), type.ChildIdentifier);

            // Second pass: elements whose parent was never placed, for example because the parent
            // is absent from the input, become top-level nodes together with their own subtrees.
            foreach (KeyValuePair<Guid, Dictionary<Guid, PrilaDex.Interfaces.INavigationSimpleElement>> kvp in parents)
            {
                if (kvp.Key != identMain)
                {
                    foreach (PrilaDex.Interfaces.INavigationSimpleElement type in kvp.Value.Values)
                        if (!_parsed.Contains(type.ChildIdentifier))
                            _AddNode(tvMain.Nodes, _Parse(type, parents), type.ChildIdentifier);
                }
            }

            // Lines are hidden when every node is top-level. Three roots and no children give 3 ==
            // 3, so ShowLines is false; one child makes it 4 against 3 and lines show.
            tvMain.ShowLines = !(tvMain.Nodes.Count == tvMain.GetNodeCount(true));
            tvMain.ExpandAll();
            SelectFirstTreeElement();
        }
        
        /// <summary>
        /// Selects the first visible node unless it is already selected. On an empty tree TopNode
        /// is null, and PropagateSelection returns without any change.
        /// </summary>
        public void SelectFirstTreeElement()
        {
            // wybieramy prymarny element
            if(tvMain.SelectedNode == null || !tvMain.SelectedNode.Equals(tvMain.TopNode))
            {
                tvMain.SelectedNode = tvMain.TopNode;
                PropagateSelection();
            }
        }

        /// <summary>
        /// Dodaje node do kontrolki
        /// </summary>
        private void _AddNode(TreeNodeCollection parentCollection, TreeNode nodeToAdd, Guid parsedElement)
        {
            // Recording the identifier here keeps the second pass of AddElements from adding the
            // same element again as a root.
            _parsed.Add(parsedElement);
            parentCollection.Add(nodeToAdd);
        }

        /// <summary>
        /// parsowanie konkretnego typu
        /// </summary>
        private TreeNode _Parse(PrilaDex.Interfaces.INavigationSimpleElement type, Dictionary<Guid, Dictionary<Guid, PrilaDex.Interfaces.INavigationSimpleElement>> parents)
        {
            TreeNode result = new TreeNode(type.Text);
            result.Tag = type;

            // The new image's index equals the list size before the add. With only the default
            // image present, the first element image gets index 1.
            int imageIndex = ilMain.Images.Count;
            if(type.Image != null)
            {
                ilMain.Images.Add(type.Image);
                result.ImageIndex = imageIndex;
                result.SelectedImageIndex = imageIndex;
            }
            else
            {
                result.ImageIndex = 0;
                result.SelectedImageIndex = 0;
            }

            // Children come from the group keyed by this element's ChildIdentifier, the value
            // other elements carry as ParentIdentifier. Recursion goes as deep as the parent
            // chain.
            if (parents.ContainsKey(type.ChildIdentifier))
            {
                foreach (PrilaDex.Interfaces.INavigationSimpleElement nt in parents[type.ChildIdentifier].Values)
                    _AddNode(result.Nodes, _Parse(nt, parents), nt.ChildIdentifier);
            }
            return result;
        }

        /// <summary>
        /// Rekurencyjne znajdowanie do których elementów należy się przenieść.
        /// </summary>
        private bool _SetNavigationParsedPoint(TreeNodeCollection nodesToFind, Guid navigationElementIdentifier)
        {
            // Depth-first search in node order: the first node whose connected type has the
            // requested Identifier wins and ends the search. Nodes without a connected type are
            // still searched below.
            foreach (TreeNode tn in nodesToFind)
            {
                PrilaDex.Interfaces.INavigationSimpleElement eng = tn.Tag as PrilaDex.Interfaces.INavigationSimpleElement;

                if (eng != null && eng.ConnectedType != null) 
                {
                    IListedDetailedElementType type = eng.ConnectedType;
                    if (type != null)
                    {
                        if (type.Identifier == navigationElementIdentifier)
                        {
                            // W tym miejscu pobudzamy zaznaczanie kolejnych elementów.
                            System.ComponentModel.CancelEventArgs cev = new System.ComponentModel.CancelEventArgs(false);
                            if (Selecting != null) Selecting(cev);
                            // If a handler cancels, Current and CurrentFilter stay as they were,
                            // but true is still returned so the search stops.
                            if (!cev.Cancel)
                            {
                                // The tree highlight is cleared because the navigated element
                                // becomes current without being selected in the tree.
                                tvMain.SelectedNode = null;
                                _select = type;
                                _filter = eng.Filter;
                                if (Selected != null) Selected();
                            }
                            return true;
                        }
                    }
                }

                bool result = _SetNavigationParsedPoint(tn.Nodes, navigationElementIdentifier);
                if (result) return true;
            }
            return false;
        }
        #endregion

        #region własności
        /// <summary>
        /// aktualnie zaznaczony element nawigacyjny
        /// </summary>
        public IListedDetailedElementType Current
        {
            get
            {
                // Null until the first selection. Set only by PropagateSelection and by
                // navigation.
                return _select;
            }
        }

        /// <summary>
        /// aktualny filtr dla aktualnie wybranego elementu nawigacyjnego
        /// </summary>
        public IListedDetailedElementFeatureFilterSet CurrentFilter
        {
            get
            {
                return _filter;
            }
        }

        #endregion

        #region kod konstruktora

        /// <summary>
        /// Releases components, which owns ilMain, before base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child controls. tvMain is added before pnlSpace, so the 5-pixel spacer docked
        /// at the top sits above the tree that fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListedDetailedElementTypeTree));
            this.pnlSpace = new System.Windows.Forms.Panel();
            this.ilMain = new System.Windows.Forms.ImageList(this.components);
            this.tvMain = new ExtendedTreeView();
            this.SuspendLayout();
            // 
            // pnlSpace
            // 
            this.pnlSpace.BackColor = System.Drawing.SystemColors.Window;
            this.pnlSpace.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSpace.Location = new System.Drawing.Point(1, 1);
            this.pnlSpace.Name = "pnlSpace";
            this.pnlSpace.Size = new System.Drawing.Size(174, 5);
            this.pnlSpace.TabIndex = 1;
            // 
            // ilMain
            // 
            this.ilMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMain.ImageStream")));
            this.ilMain.TransparentColor = System.Drawing.Color.Transparent;
            this.ilMain.Images.SetKeyName(0, "Transparent.png");
            // 
            // tvMain
            // 
            this.tvMain.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvMain.FullRowSelect = true;
            this.tvMain.HideSelection = false;
            this.tvMain.ImageIndex = 0;
            this.tvMain.ImageList = this.ilMain;
            this.tvMain.ItemHeight = 20;
            this.tvMain.Location = new System.Drawing.Point(1, 6);
            this.tvMain.Name = "tvMain";
            this.tvMain.SelectedImageIndex = 0;
            this.tvMain.Size = new System.Drawing.Size(174, 52);
            this.tvMain.TabIndex = 2;
            this.tvMain.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvMain_AfterSelect);
            this.tvMain.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvMain_NodeMouseClick);
            this.tvMain.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvMain_BeforeSelect);
            // 
            // ListedDetailedElementTypeTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tvMain);
            this.Controls.Add(this.pnlSpace);
            this.Name = "ListedDetailedElementTypeTree";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(176, 59);
            this.Load += new System.EventHandler(this.ListedDetailedElementTypeTree_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
