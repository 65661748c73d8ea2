using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PrilaDex.UI.Presentation;
using Lorvomex.Common.Defs;

namespace PrilaDex.UI.Controls
{
    /// <summary>
    /// Composant d'affichage en Arbre des types d'éléments détaillés "listés".
    /// Composant destiné aux zones listées contenant des éléments détaillés.
    /// (Par Exemple, l'onglet droits d'accès.)
    /// </summary>
    public class ListedDetailedElementTypeTree : UserControl
    {

        //Point de sélection actuel (Selection name)
        IListedDetailedElementType _select;

        //Navigation ou Sélection utilisateur ?
        bool _navigation;

        //Eléments parsés
        List<Guid> _parsed;

        //Filtres statiques (rechercher par exemple)
        Dictionary<Guid, IListedDetailedElementFeatureFilterSet> typesAndFilters = new Dictionary<Guid, IListedDetailedElementFeatureFilterSet>();

        /// <summary>
        /// Evénement levé lors de la sélection d'un élément par l'utilisateur.
        /// </summary>
        public event NotifyEventHandler Selected;

        /// <summary>
        /// Evénement pour signaler que la sélection de l'élément va changer.
        /// Il est possible d'annuler le changement grâce aux arguments de l'événement
        /// </summary>
        public event NotifyEventHandler<CancelEventArgs> Selecting;

        /// <summary>
        /// Initialise une nouvelle instance de la classe ListedDetailedElementTypeTree
        /// </summary>
        public ListedDetailedElementTypeTree()
        {
            Application.EnableVisualStyles();
            InitializeComponent();

            _navigation = false;
            this.ParentChanged += new EventHandler(ListedDetailedElementTypeTree_ParentChanged);
        }

        private void ListedDetailedElementTypeTree_ParentChanged(object sender, EventArgs e)
        {
            try
            {
                // Only top-level nodes are recoloured, when the parent changes and each time
                // AddElements fills the tree.
                foreach (TreeNode curNode in tvMain.Nodes)
                {
                    // A top-level node whose Tag is not an IListedDetailedElementType throws here.
                    // The exception is shown instead of being thrown further.
                    IListedDetailedElementType curType = curNode.Tag as IListedDetailedElementType;

                    EnableState state = curType.Enable;
                    if (state.Enable)
                    {
                        curNode.ForeColor = Color.Black;
                        curNode.ToolTipText = string.Empty;
                    }
                    else
                    {
                        curNode.ForeColor = Color.Gray;
                        curNode.ToolTipText = state.Reason;
                    }
                }
            }
            catch (Exception ex)
            {
                Messenger.ShowException(ex);
            }
        }

        private void tvMain_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Nothing
        }

        private void tvMain_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // J'évite à l'utilisateur de sélectionner un noeud grisé.
            if (Color.Gray == e.Node.ForeColor)
            {
                e.Cancel = true;
            }
            //Sinon je Fais passer l'evenement Avant le Selection Change
            else if (!_navigation
                && Selecting != null)
                Selecting(e);
        }

        private void tvMain_AfterSelect(object sender, TreeViewEventArgs e)
        {
            //Gestion de la sélection
            PropagateSelection();
        }

        private void ListedDetailedElementTypeTree_Load(object sender, EventArgs e)
        {
            ControlPresentationManager.PerformSimplePresentation(this, SpecificAppElementKind.Subject);
        }

        private void PropagateSelection()
        {
            // _select only changes for a node that carries an IListedDetailedElementType Tag.
            if (!_navigation //Pas en navigation pour ne pas lever trop de fois le même événement
                && (tvMain.SelectedNode != null) //Vérification du fait qu'il y ai bien un node actif
                && tvMain.SelectedNode.Tag is IListedDetailedElementType)
            {
                _select = tvMain.SelectedNode.Tag as IListedDetailedElementType;
                if (Selected != null)
                    Selected();
            }
        }


        internal IResult SetNavigationPoint(Guid navigationElementIdentifier)
        {
            CResult result = new CResult("ListedDetailedNavigation.SetNavigationPoint");
            try
            {
                // This flag keeps BeforeSelect and PropagateSelection from raising Selecting or
                // Selected again while the tree is driven from code. The finally block resets it
                // even when the search fails, and errors are returned in the result rather than
                // thrown.
                _navigation = true;
                _SetNavigationParsedPoint(tvMain.Nodes, navigationElementIdentifier);
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            finally
            {
                _navigation = false;
            }

            return result;
        }

        /// <summary>
        /// Ajoute une liste d'éléments au composant (Et la met sous forme d'arbre)
        /// Attention le Tag des Filter doit correspondre à l'Identifier de la Feature correspondante!
        /// </summary>
        /// <param name="elements">Listes des éléments</param>
        public void AddElements(IEnumerable<IListedDetailedElementType> elements)
        {
            this.AddElements(elements, new Dictionary<Guid, IListedDetailedElementFeatureFilterSet>());
        }

        /// <summary>
        /// Ajoute une liste d'éléments et une collection de filter set avec leur feature associée au composant (Et la met sous forme d'arbre)
        /// Attention le Tag des Filter doit correspondre à l'Identifier de la Feature correspondante!
        /// </summary>
        /// <param name="elements">Listes des éléments</param>
        /// <param name="typesAndFilters">Liste des filtres avec leur feature correspondante groupé dans un dictionnaire, le tag du filtre doit correspondre à l'Identifier de la Feature</param>
        public void AddElements(IEnumerable<IListedDetailedElementType> elements, Dictionary<Guid, IListedDetailedElementFeatureFilterSet> typesAndFilters)
        {
            tvMain.Nodes.Clear();
            _parsed = new List<Guid>();
            this.typesAndFilters = typesAndFilters;

            // A fresh Guid as the root key cannot clash with a real Parent identifier.
            Guid root = Guid.NewGuid();
            Dictionary<Guid, Dictionary<Guid, IListedDetailedElementType>> parents = new Dictionary<Guid, Dictionary<Guid, IListedDetailedElementType>>();
            parents.Add(root, new Dictionary<Guid, IListedDetailedElementType>());

            foreach (IListedDetailedElementType curType in elements)
            {
                if (curType.Parent == Guid.Empty)
                    parents[root].Add(curType.Identifier, curType);
                else
                {
                    if (!parents.ContainsKey(curType.Parent))
                        parents.Add(curType.Parent, new Dictionary<Guid, IListedDetailedElementType>());
                    // Dictionary.Add throws when two entries under the same parent share an
                    // Identifier.
                    parents[curType.Parent].Add(curType.Identifier, curType);
                }
            }

            foreach (IListedDetailedElementType curType in parents[root].Values)
                _AddNode(tvMain.Nodes, _Parse(curType, parents, false), curType.Identifier);

            //S'il reste des éléments à parser, on les ajoute en arrachant les headers à 1er niveau.
            foreach (KeyValuePair<Guid, Dictionary<Guid, IListedDetailedElementType>> kvp in parents)
            {
                if (kvp.Key != root)
                {
                    foreach (IListedDetailedElementType curType in kvp.Value.Values)
                        if (!_parsed.Contains(curType.Identifier))
                            _AddNode(tvMain.Nodes, _Parse(curType, parents, false), curType.Identifier);
                }
            }

            //Arrêt du dessin des lignes horizontales si les noeuds root n'ont pas d'enfant
            tvMain.ShowLines = !(tvMain.Nodes.Count == tvMain.GetNodeCount(true));

            tvMain.ExpandAll();
            ListedDetailedElementTypeTree_ParentChanged(this, EventArgs.Empty);
            SelectFirstTreeElement();
        }

        public void SelectFirstTreeElement()
        {
            if ((tvMain.SelectedNode == null) || (!tvMain.SelectedNode.Equals(tvMain.TopNode)))
            {
                // Setting SelectedNode goes through BeforeSelect, so a grey top node is refused.
                tvMain.SelectedNode = tvMain.TopNode;
                PropagateSelection();
            }
        }

        private void _AddNode(TreeNodeCollection parentCollection, TreeNode nodeToAdd, Guid parsedElement)
        {
            _parsed.Add(parsedElement);
            parentCollection.Add(nodeToAdd);
        }

        TreeNode _Parse(IListedDetailedElementType type, Dictionary<Guid, Dictionary<Guid, IListedDetailedElementType>> parents, bool skipChilds)
        {
            // A leaf built with skipChilds takes the name of its static filter, when one exists
            // for that Identifier. CurrentStaticFilter relies on that label to tell it apart from
            // the parent node, which carries the same Tag.
            TreeNode parsedNode = new TreeNode(skipChilds && typesAndFilters.ContainsKey(type.Identifier) ? typesAndFilters[type.Identifier].Name : type.Name);
            parsedNode.Tag = type;

            // The count taken before Add is the index the new image gets. With 3 images, the new
            // one is at 3. Index 0 is the designer's Transparent.png, used when an entry has no
            // image.
            int indexImage = ilMain.Images.Count;
            if (type.ListImage != null)
            {
                ilMain.Images.Add(type.ListImage);
                parsedNode.ImageIndex = indexImage;
                parsedNode.SelectedImageIndex = indexImage;
            }
            else //Clip dans la liste par défaut
            {
                parsedNode.ImageIndex = 0;
                parsedNode.SelectedImageIndex = 0;
            }


            // Children are only built when skipChilds is false. A child whose Identifier equals
            // its parent's is therefore built as a leaf, so an entry whose Parent is its own
            // Identifier does not recurse into itself forever.
            if (parents.ContainsKey(type.Identifier) && !skipChilds)
            {
                foreach (IListedDetailedElementType child in parents[type.Identifier].Values)
                    _AddNode(parsedNode.Nodes, _Parse(child, parents, type.Identifier == child.Identifier), child.Identifier);
            }

            return parsedNode;
        }

        private bool _SetNavigationParsedPoint(TreeNodeCollection nodesToFind, Guid navigationElementIdentifier)
        {
            // Depth-first search: the first node whose Identifier matches wins.
            foreach (TreeNode currentNode in nodesToFind)
            {
                IListedDetailedElementType whichOne = currentNode.Tag as IListedDetailedElementType;

                if (whichOne != null)
                {
                    if (whichOne.Identifier == navigationElementIdentifier)
                    {
                        CancelEventArgs args = new CancelEventArgs(false);
                        if (Selecting != null)
                            Selecting(args);

                        // A cancelled Selecting still returns true, so the search stops and the
                        // current selection is kept.
                        if (!args.Cancel)
                        {

                            // While _navigation is true, clearing the selection raises neither
                            // Selecting nor Selected from the tree events. Only the explicit
                            // Selected call below is raised.
                            tvMain.SelectedNode = null;
                            _select = whichOne;
                            if (Selected != null)
                                Selected();
                        }

                        return true;
                    }
                }

                bool needToBreak = _SetNavigationParsedPoint(currentNode.Nodes, navigationElementIdentifier);
                if (needToBreak)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Gets la sélection en cours
        /// </summary>
        public IListedDetailedElementType Current
        {
            get { return _select; }
        }

        /// <summary>
        /// Gets le filtre statique actuellement sélectionné dans l'arbre
        /// Null si pas de filtre sélectionné
        /// </summary>
        public IListedDetailedElementFeatureFilterSet CurrentStaticFilter
        {
            get {
                // The filter node and its parent share one Identifier, so only the selected node's
                // text shows which one is chosen. SetNavigationPoint clears SelectedNode, so this
                // returns null after a navigation.
                if (Current == null || typesAndFilters == null || !typesAndFilters.ContainsKey(Current.Identifier) || tvMain.SelectedNode == null || typesAndFilters[Current.Identifier].Name != tvMain.SelectedNode.Text)
                    return null;
                return typesAndFilters[Current.Identifier];
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Disigner Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListedDetailedElementTypeTree));
            this.pnlSpace = new System.Windows.Forms.Panel();
            this.ilMain = new System.Windows.Forms.ImageList(this.components);
            this.tvMain = new ExtendedTreeView();
            this.SuspendLayout();

            this.pnlSpace.BackColor = System.Drawing.SystemColors.Window;
            this.pnlSpace.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSpace.Location = new System.Drawing.Point(1, 1);
            this.pnlSpace.Name = "pnlSpace";
            this.pnlSpace.Size = new System.Drawing.Size(174, 5);
            this.pnlSpace.TabIndex = 1;

            // ilMain
            this.ilMain.ImageStream = ((System.Windows.Forms.ImageListStreamer) (resources.GetObject("ilMain.ImageStream")));
            this.ilMain.TransparentColor = System.Drawing.Color.Transparent;
            this.ilMain.Images.SetKeyName(0,           "Transparent.png");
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
        #endregion Component Disigner Code

        private System.Windows.Forms.Panel pnlSpace;
        private System.Windows.Forms.ImageList ilMain;
        private ExtendedTreeView tvMain;
        private System.ComponentModel.IContainer components;
    }
}
