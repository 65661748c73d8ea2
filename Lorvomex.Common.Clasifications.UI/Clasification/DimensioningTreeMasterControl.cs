using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorvomex.Common.UI.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace Lorvomex.Common.Clasifications.UI.Clasification
{
    /// <summary>
    /// Drzewo wymiarowania: rekordy klasyfikowane przez klasyfikację (TreeListElement) jako węzły drzewa.
    /// InitData podaje klasyfikację i elementy, AddElementsColumn dodaje kolumny elementów, w których węzeł
    /// pokazuje nazwę swojego elementu (wołający czyta nazwy z kolumny tabeli typu o tej samej nazwie).
    /// </summary>
    public class DimensioningTreeMasterControl : DaltedorManagedControl
    {
        private readonly TreeList m_Tree;
        private readonly List<TreeListColumn> m_ElementsColumns = new List<TreeListColumn>();
        private Guid m_ClasificationGuid = Guid.Empty;

        public DimensioningTreeMasterControl()
        {
            m_Tree = new TreeList();
            m_Tree.Dock = DockStyle.Fill;
            m_Tree.OptionsBehavior.Editable = false;
            m_Tree.OptionsBehavior.AutoPopulateColumns = false;
            Controls.Add(m_Tree);

            m_label = "Wymiarowanie";
        }

        /// <summary>
        /// Guid klasyfikacji, której rekordy pokazuje drzewo.
        /// </summary>
        public Guid ClasificationGuid
        {
            get { return m_ClasificationGuid; }
        }

        /// <summary>
        /// Drzewo elementów.
        /// </summary>
        public TreeList Tree
        {
            get { return m_Tree; }
        }

        /// <summary>
        /// Ustawia klasyfikację i dodaje jej elementy jako węzły: pod węzłem elementu o kluczu parentId albo,
        /// dla Guid.Empty, na najwyższym poziomie drzewa.
        /// </summary>
        public void InitData(Guid clasificationGuid, Guid parentId, List<TreeListElement> elements)
        {
            m_ClasificationGuid = clasificationGuid;

            TreeListNode parentNode = null;
            if (parentId != Guid.Empty)
            {
                parentNode = FindElementNode(m_Tree.Nodes, parentId);
                if (parentNode == null)
                    throw new ArgumentException("Brak elementu nadrzędnego w drzewie wymiarowania", "parentId");
            }

            m_Tree.BeginUnboundLoad();
            try
            {
                foreach (TreeListElement element in elements)
                {
                    TreeListNode node = m_Tree.AppendNode(new object[m_Tree.Columns.Count], parentNode, element);
                    foreach (TreeListColumn column in m_ElementsColumns)
                        node.SetValue(column, element.Name);
                }
            }
            finally
            {
                m_Tree.EndUnboundLoad();
            }
        }

        /// <summary>
        /// Dodaje kolumnę elementów; każdy węzeł pokazuje w niej nazwę swojego elementu.
        /// </summary>
        public void AddElementsColumn(string fieldName, string caption, bool visible, bool readOnly)
        {
            TreeListColumn column = m_Tree.Columns.AddField(fieldName);
            column.Caption = caption;
            column.OptionsColumn.ReadOnly = readOnly;
            column.OptionsColumn.AllowEdit = !readOnly;
            column.Visible = visible;
            m_ElementsColumns.Add(column);

            foreach (TreeListNode node in AllNodes(m_Tree.Nodes))
            {
                TreeListElement element = node.Tag as TreeListElement;
                if (element != null)
                    node.SetValue(column, element.Name);
            }
        }

        private static TreeListNode FindElementNode(TreeListNodes nodes, Guid id)
        {
            foreach (TreeListNode node in AllNodes(nodes))
            {
                TreeListElement element = node.Tag as TreeListElement;
                if (element != null && element.Id is Guid && (Guid)element.Id == id)
                    return node;
            }
            return null;
        }

        private static IEnumerable<TreeListNode> AllNodes(TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                yield return node;
                if (node.HasChildren)
                    foreach (TreeListNode child in AllNodes(node.Nodes))
                        yield return child;
            }
        }
    }
}
