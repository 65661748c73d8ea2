namespace Lorvomex.Common.UI.OGS
{
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// Węzeł XML wykorzystywany przy przejazdach po menu OGS 
  /// </summary>
  public class XNode
  {
    #region Pola

    /// <summary>
    /// Element name; ToString falls back to the default text when it is empty.
    /// </summary>
    String tag;

    /// <summary>
    /// Atrybuty 
    /// </summary>
    Dictionary<String, Object> attributes;

    /// <summary>
    /// Text content of the element; it stays null for elements without text.
    /// </summary>
    Object value;

    List<XNode> nodes;

    /// <summary>
    /// Set only by AddNode and RemoveNode, so the parent link stays consistent with the child list.
    /// </summary>
    XNode parent;
    #endregion

    #region Konstruktory

    /// <summary>
    /// Konstruuje węzeł
    /// </summary>
    /// <param name="tag">Nazwa znacznika węzła</param>
    public XNode(String tag)
    {
      this.tag = tag;
      value = null;
      attributes = new Dictionary<String, Object>();
      nodes = new List<XNode>();
    }

    /// <summary>
    /// Konstruuje węzeł
    /// </summary>
    /// <param name="tag">Nazwa znacznika węzła</param>
    /// <param name="value">Wartość zawarta w węźle</param>
    /// <param name="subnodes">Węzły podrzędne</param>
    public XNode(String tag, Object value, params XNode[] subnodes)
      : this(tag)
    {
      this.tag = tag;
      this.value = value;
      foreach (XNode t in subnodes)
        AddNode(t);
    }
    #endregion

    #region Metody okazjonalne

    public void AddAttribute(String attributeName, Object value)
    {
      // An empty or null name is rejected; unlike the indexer setter, a duplicate name throws
      // instead of overwriting.
      if (attributeName == null || attributeName == String.Empty)
        throw new ArgumentException("attributeName == null || == string.empty");
      if (attributes.ContainsKey(attributeName))
        throw new ArgumentException("Atrybut o takiej nazwie już istnieje");
      attributes.Add(attributeName, value);
    }

    /// <summary>
    /// Dodaje węzeł
    /// </summary>
    /// <param name="node">Ciało węzła</param>
    public void AddNode(XNode node)
    {
      if (node == null) 
        throw new ArgumentException("node == null!");
      // The parent is set before the child is listed; a node added to a second parent is not
      // removed from the first, so it would end up in both lists.
      node.Parent = this;
      nodes.Add(node);
    }

    /// <summary>
    /// Usuwa element z listy węzłów
    /// </summary>
    /// <param name="node">Treść węzła</param>
    public void RemoveNode(XNode node)
    {
      if (node == null)
        throw new ArgumentException("node == null!");
      // The parent is cleared even if the node was not a child of this node.
      node.Parent = null;
      nodes.Remove(node);
    }
    #endregion

    #region Indeksatory

    /// <summary>
    /// Udostępnia atrybuty
    /// </summary>
    /// <param name="attribName">Nazwa atrubutu</param>
    /// <returns></returns>
    public Object this[String attribName]
    {
      get
      {
        // A missing attribute reads as null, so a stored null value cannot be told apart from
        // absence without HasAttribute.
        if (!attributes.ContainsKey(attribName)) return null;
        return attributes[attribName];
      }
      set
      {
        // The setter adds or overwrites the attribute; the XML reader relies on this for repeated
        // names.
        if (attributes.ContainsKey(attribName))
        {
          attributes[attribName] = value;
        }
        else
        {
          attributes.Add(attribName, value);
        }
      }
    }

    public XNode this[int index]
    {
      // oferuj tylko getter'a
      get
      {
        // sprawdź czy podany indeks nie wykracza poza dopuszczalne ramy
        if (index < 0 || index >= nodes.Count)
          throw new ArgumentException();
        // zwróć węzeł
        return nodes[index];
      }
    }
    #endregion

    #region Metody

    /// <summary>
    /// Sprawdza czy wskazany element węzła posiada atrybut
    /// </summary>
    /// <param name="attributeName"></param>
    /// <returns></returns>
    public bool HasAttribute(String attributeName)
    {
      return attributes.ContainsKey(attributeName);
    }
    #endregion

    #region Właściwości

    public int AttribsCount
    {
      get { return attributes.Keys.Count; }
    }

    public int NodesCount
    {
      get { return nodes.Count; }
    }

    public Object Value
    {
      get { return value; }
      set { this.value = value; }
    }

    public XNode[] Nodes
    {
      // This returns a copy, so iterating it while nodes are added or removed does not throw.
      get { return nodes.ToArray(); }
    }
    #endregion

    #region Overrides

    /// <summary>
    /// Zwraca opisz obiektu w postaci tekstowej
    /// </summary>
    /// <returns>Opis obiektu w postaci tekstowej</returns>
    public override String ToString()
    {
      if (this.tag != String.Empty)
      {
        // sprawdź czy pod kluczem "id" znajduje się coś
        if (!this.HasAttribute("id"))
          return this.tag;
        else
          return this.tag + ": " + this["id"].ToString();
      }
      return base.ToString();
    }
    #endregion

    #region Nawigacja

    public String XmlTagName
    {
      get { return tag; }
      set { tag = value; }
    }

    public XNode PreviousSibling
    {
      get
      {
        if (Parent == null)
          throw new ArgumentException("This node has no parent");
        // IndexOf uses reference equality; index 0 gives null.
        Int32 index = Parent.nodes.IndexOf(this);
        if (index - 1 >= 0 && Parent.NodesCount > 0)
          return Parent.Nodes[index - 1];
        else
          return null;
      }
    }

    public XNode NextSibling
    {
      get
      {
        if (Parent == null)
          throw new ArgumentException("This node has no parent");
        Int32 index = Parent.nodes.IndexOf(this);
        // For the last child, for example index 2 of 3, this yields null.
        if (index + 1 <= Parent.NodesCount - 1)
          return Parent.Nodes[index + 1];
        else
          return null;
      }
    }

    public XNode Parent
    {
      get { return parent; }
      internal set
      {
        parent = value;
      }
    }
    #endregion

    #region Przechodzenie drzewa

    /// <summary>
    /// Enumerator
    /// </summary>
    /// <returns>Każdy kolejny element drzewa</returns>
    public IEnumerable<XNode> GetAllNodes()
    {
      // Depth-first pre-order traversal that excludes this node; for a root with children A(A1)
      // and B, the order is A, A1, B.
      foreach (XNode node in this.Nodes)
      {
        yield return node;
        foreach (var subnode in node.GetAllNodes())
          yield return subnode;
      }
    }
		#endregion
	}
}
