/*
 * A tree-shaped structure that adds a root node and three relation-type identifiers to
 * CStructureBase. The first three constructors use FTreeStructures.GUID_TREE_RELATION as the class
 * id, and the copy and data-row constructors leave that to the base. AllNodes flattens the tree by
 * recursing from Root. Setting Populate clears the root and, when true, hands this instance to
 * FTreeStructures.Populate. Each relation-id property looks up its relation type through
 * FTreeStructures until it finds one, then caches that id.
 */
using System;
using System.Runtime.InteropServices;

using Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Struct
{
  /// <summary>
  /// Klasa reprezentująca struktury drzewiaste.
  /// </summary>
  [Serializable]
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [ProgId("LorvomexCOM.CTreeStructure.20.0")]
  sealed public class CTreeStructure : CStructureBase, ITreeStructure
  {
    public CTreeStructure()
    {
      m_ClassId = FTreeStructures.GUID_TREE_RELATION;
    }

    public CTreeStructure(string name, string description)
      : base(name, description)
    {
      m_ClassId = FTreeStructures.GUID_TREE_RELATION;
    }

    public CTreeStructure(string name, string description, Struct.ITreeNode root, IIdentifier id)
      : base(name, description, id, FTreeStructures.GUID_TREE_RELATION, new System.Collections.Generic.List<Struct.IRelationType>())
    {
      m_Root = root;
    }

    public CTreeStructure(ITreeStructure iStructure)
      : base(iStructure)
    {
      m_Root = iStructure.Root;
    }

    public CTreeStructure(DataSetStruct.StructuresRow row)
      : base(row)
    { }

    private Struct.ITreeNode m_Root;

    /// <summary>
    /// Property reprezentujący korzeń drzewa. 
    /// </summary>
    public Struct.ITreeNode Root
    {
      get { return m_Root; }
      set { m_Root = value; }
    }

    /// <summary>
    /// Zwraca wszystkie wezły drzewa. Powinno być używane w przypadku gdy drzewo jest dostępne lokalnie. 
    /// Nie powinno być używane w przypadku gdy drzewo dostępne jest za pośrednictwem serwera (ObjectRemote), np. RDS lub COM.
    /// </summary>
    [ComVisible(false)]
    public System.Collections.Generic.IEnumerable<ITreeNode> AllNodes
    {
      // Builds a new list on every read, so editing the list does not change the tree. A null root
      // yields an empty list.
      get
      {
        System.Collections.Generic.List<Struct.ITreeNode> itemList = new System.Collections.Generic.List<Struct.ITreeNode>();
        if (m_Root != null)
        {
          itemList.Add(m_Root);
          itemList.AddRange(_Nodes(m_Root));
        }
        return itemList;
      }
    }

    /// <summary>
    /// Returns all descendants without the node itself: first the node's direct children, then each
    /// child's subtree in turn. Example: for root R with children A and B, where A has child C,
    /// this returns A, B, C, and AllNodes puts R in front to give R, A, B, C.
    /// </summary>
    private System.Collections.Generic.IEnumerable<ITreeNode> _Nodes(Struct.ITreeNode node)
    {
      System.Collections.Generic.List<Struct.ITreeNode> itemList = new System.Collections.Generic.List<Struct.ITreeNode>();
      if (node.Children.Count > 0)
      {
        itemList.AddRange(node.Children);
        foreach (Struct.ITreeNode child in node.Children)
        {
          itemList.AddRange(_Nodes(child));
        }
      }
      return itemList;
    }

    private IIdentifier m_TreeRelationId;
    private IIdentifier m_AttributesRelationId;
    private IIdentifier m_ElementsRelationId;

    /// <summary>
    /// While no id is cached, each read asks FTreeStructures.GetTreeRelationType for this
    /// structure's Id and the tree-relation GUID, and passes the result to EVRIVIKUtility.Verify. A
    /// found type's id is cached. A cached id is returned wrapped in a new CIdentifier, while a
    /// null or empty one is returned as it is.
    /// </summary>
    public IIdentifier TreeRelationId
    {
      get
      {
        if (CIdentifier.IsNullOrEmpty(m_TreeRelationId))
        {
          Struct.IRelationType iType;
          EVRIVIKUtility.Verify(FTreeStructures.GetTreeRelationType(Id, FTreeStructures.GUID_TREE_RELATION, out iType));
          if (iType != null)
            m_TreeRelationId = iType.Id;
        }
        if (CIdentifier.IsNullOrEmpty(m_TreeRelationId))
          return m_TreeRelationId;
        else
          return new CIdentifier(m_TreeRelationId);
      }
    }

    /// <summary>
    /// Same lookup-and-cache rule as TreeRelationId, using the attributes-relation GUID.
    /// </summary>
    public IIdentifier AttributesRelationId
    {
      get
      {
        if (CIdentifier.IsNullOrEmpty(m_AttributesRelationId))
        {
          Struct.IRelationType iType;
          EVRIVIKUtility.Verify(FTreeStructures.GetTreeRelationType(Id, FTreeStructures.GUID_ATTRIBUTES_RELATION, out iType));
          if (iType != null)
            m_AttributesRelationId = iType.Id;
        }
        if (CIdentifier.IsNullOrEmpty(m_AttributesRelationId))
          return m_AttributesRelationId;
        else
          return new CIdentifier(m_AttributesRelationId);
      }
    }

    /// <summary>
    /// Same lookup-and-cache rule as TreeRelationId, using the elements-relation GUID.
    /// </summary>
    public IIdentifier ElementsRelationId
    {
      get
      {
        if (CIdentifier.IsNullOrEmpty(m_ElementsRelationId))
        {
          Struct.IRelationType iType;
          EVRIVIKUtility.Verify(FTreeStructures.GetTreeRelationType(Id, FTreeStructures.GUID_ELEMENTS_RELATION, out iType));
          if (iType != null)
            m_ElementsRelationId = iType.Id;
        }
        if (CIdentifier.IsNullOrEmpty(m_ElementsRelationId))
          return m_ElementsRelationId;
        else
          return new CIdentifier(m_ElementsRelationId);
      }
    }

    /// <summary>
    /// Setting false only drops the root. Setting true drops it and then calls
    /// FTreeStructures.Populate. The getter reports just whether Root is non-null, not whether
    /// population ran.
    /// </summary>
    public bool Populate
    {
      set
      {
        m_Root = null;
        if (value)
        {
          EVRIVIKUtility.Verify(FTreeStructures.Populate(this));
        }
      }
      get
      {
        return m_Root != null;
      }
    }

  }
}
