/*
 * Represents one edge of a tree: a relation with its own GUID identifier linking a parent node to
 * a child node within a tree, with all three held as integer ids. Read fills the ids from a
 * tree-relation row, and CopyFrom takes them from another ITreeRelation. ParentNode, ChildNode and
 * Tree resolve those ids to objects on demand through FTree and cache what they find. A cached
 * object is fetched again whenever its IntId no longer matches the stored id. An id of zero or
 * less skips the lookup and returns whatever is cached, possibly null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Runtime.InteropServices;
using Lorvomex.Common.Defs;
using TreeItem = Lorvomex.Common.StructTree.Tree.INode;
using Tree = Lorvomex.Common.StructTree.Tree.ITree;

namespace Lorvomex.Common.StructTree.Struct
{
  /// <summary>
  /// Klasa reprezentująca element(wraz z atrybutami) jako element drzewa
  /// </summary>
  [ComVisible(false)]
  public class CTreeRelation : ITreeRelation, IDRInterpreter, ICopyFrom
  {
    CIdentifier id;
    int treeId;
    int parentNodeId;
    int childNodeId;
    TreeItem iParentNode;
    TreeItem iChildNode;
    Lorvomex.Common.StructTree.Tree.ITree iTree;

    public CTreeRelation()
    {

    }

    [DisplayName("Węzeł nadrzędny")]
    public TreeItem ParentNode
    {
      // Example: if CopyFrom sets parentNodeId to 7 while a node with IntId 5 is cached, the next
      // get calls FTree.GetNode with (7, Guid.Empty). If that lookup does not succeed, the node
      // with IntId 5 is still returned.
      get 
      {
        if (parentNodeId > 0)
        {
          if (iParentNode == null || iParentNode.Id.IntId != parentNodeId)
          {
            TreeItem item;
            if (StructTree.Tree.FTree.GetNode(new CIdentifier(parentNodeId, Guid.Empty), out item).Success)
              iParentNode = item;
          }
        }
        return iParentNode; 
      }
    }

    [DisplayName("Węzeł podrzędny")]
    public TreeItem ChildNode
    {
      // Same lookup-and-cache rule as ParentNode, applied to childNodeId.
      get 
      {
        if (childNodeId > 0)
        {
          if (iChildNode == null || iChildNode.Id.IntId != childNodeId)
          {
            TreeItem item;
            if (StructTree.Tree.FTree.GetNode(new CIdentifier(childNodeId, Guid.Empty), out item).Success)
              iChildNode = item;
          }
        }
        return iChildNode;
      }
    }

    [DisplayName("Drzewo")]
    public Lorvomex.Common.StructTree.Tree.ITree Tree
    {
      // Same rule again, resolved through FTree.GetTree using treeId.
      get 
      {
        if (treeId > 0)
        {
          if (iTree == null || iTree.Id.IntId != treeId)
          {
            Lorvomex.Common.StructTree.Tree.ITree tree;
            if (StructTree.Tree.FTree.GetTree(new CIdentifier(treeId, Guid.Empty), out tree).Success)
              iTree = tree;
          }
        }
        return iTree; 
      }
    }

    #region IIdentifiable Members

    [DisplayName("Identyfikator")]
    public IIdentifier Id
    {
      get { return id; }
      set { id = new CIdentifier(value); }
    }

    #endregion

    #region ITreeRelation Members


    public int TreeId
    {
      get { return treeId; }
    }

    public int ParentNodeId
    {
      get { return parentNodeId; }
    }

    public int ChildNodeId
    {
      get { return childNodeId; }
    }

 
    #endregion

    #region IDRInterpreter
    /// <summary>
    /// Only the GUID goes into the identifier. Each integer id keeps its previous value when its
    /// column is DBNull, so an instance that is read twice can keep ids from the earlier row. The
    /// columns argument is not used, and the method always returns true.
    /// </summary>
    public bool Read(DbDataReader dbReader, Dictionary<string, string> columns)
    {
      StructTree.Tree.DSTree.TreeRelationDataTable table = new StructTree.Tree.DSTree.TreeRelationDataTable();
      Guid guid = dbReader.GetGuid(dbReader.GetOrdinal(table.GuidColumn.ColumnName));
      id = new CIdentifier(guid);
      if (!dbReader.IsDBNull(dbReader.GetOrdinal(table.TreeColumn.ColumnName)))
        this.treeId = dbReader.GetInt32(dbReader.GetOrdinal(table.TreeColumn.ColumnName));
      if (!dbReader.IsDBNull(dbReader.GetOrdinal(table.GChildNodeColumn.ColumnName)))
        childNodeId = dbReader.GetInt32(dbReader.GetOrdinal(table.GChildNodeColumn.ColumnName));
      if (!dbReader.IsDBNull(dbReader.GetOrdinal(table.GParentNodeColumn.ColumnName)))
        parentNodeId = dbReader.GetInt32(dbReader.GetOrdinal(table.GParentNodeColumn.ColumnName));
      return true;
    }
    #endregion

    #region ICopyFrom Members

    public void CopyFrom(object source)
    {
      ITreeRelation src = source as ITreeRelation;
      if (src != null)
      {
        id = new CIdentifier(src.Id);
        treeId = src.TreeId;
        parentNodeId = src.ParentNodeId;
        childNodeId = src.ChildNodeId;
      }
    }
    #endregion

    /// <summary>
    /// Relies on id having been set by Read, CopyFrom or the Id setter, because id starts out null.
    /// </summary>
    public override string ToString()
    {
      return id.GuidId.ToString();
    }


  }
}
