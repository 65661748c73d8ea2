/*
 * Holds one node of a tree: the base class is built from the given element, attributes come from a
 * separate attributes element, and the node also holds a list of attached elements and its child
 * nodes. Children and Parent are separate fields and neither setter nor list updates the other, so
 * whoever builds the tree must add each child to Children and set its Parent.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Struct
{
    /// <summary>
    /// Węzeł struktury drzewiastej: element (kopia) wraz z atrybutami węzła (atrybuty rozszerzone
    /// elementu atrybutów), elementami przypiętymi do węzła i węzłami podrzędnymi.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class CTreeNode : CElement, ITreeNode
    {
        private readonly ITreeStructure m_TreeStructure;
        private readonly IExAttribute[] m_Attributes;
        private readonly List<IElement> m_Elements;
        private readonly List<ITreeNode> m_Children = new List<ITreeNode>();
        private ITreeNode m_Parent;

        /// <summary>
        /// Węzeł elementu <paramref name="element"/>; bez elementu atrybutów węzeł nie ma atrybutów.
        /// </summary>
        public CTreeNode(ITreeStructure treeStructure, IElement element, IElement attributesElement, List<IElement> elements)
            : base(element)
        {
            m_TreeStructure = treeStructure;
            // When there is no attributes element, or it has no extended attributes, the node gets
            // an empty array, so Attributes is never null.
            m_Attributes = attributesElement != null && attributesElement.ExtendedAttributes != null
                ? attributesElement.ExtendedAttributes
                : new IExAttribute[0];
            // A null list becomes a new empty list. Otherwise the caller's list object is stored
            // as is, so changes made through either reference show in the other.
            m_Elements = elements ?? new List<IElement>();
        }

        [ComVisible(false)]
        public List<ITreeNode> Children
        {
            get { return m_Children; }
        }

        /// <summary>
        /// Identyfikatory węzłów podrzędnych, w kolejności <see cref="Children"/>.
        /// </summary>
        [ComVisible(false)]
        public IEnumerable<IIdentifier> ChildrenIds
        {
            get
            {
                // Builds a new list on each read, so the result is a snapshot and later changes to
                // Children do not alter it.
                List<IIdentifier> ids = new List<IIdentifier>(m_Children.Count);
                foreach (ITreeNode child in m_Children)
                    ids.Add(child.Id);
                return ids;
            }
        }

        public ITreeNode Parent
        {
            get { return m_Parent; }
            // Setting Parent does not add this node to the new parent's Children or remove it from
            // the old one.
            set { m_Parent = value; }
        }

        public IExAttribute[] Attributes
        {
            get { return m_Attributes; }
        }

        [ComVisible(false)]
        public List<IElement> Elements
        {
            get { return m_Elements; }
        }

        public ITreeStructure TreeStructure
        {
            get { return m_TreeStructure; }
        }
    }
}
