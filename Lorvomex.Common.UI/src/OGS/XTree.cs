namespace Lorvomex.Common.UI.OGS
{
  using System;

  public class XTree
  {
    #region Pola

    XNode root;

    #endregion

    #region Konstruktory

    /// <summary>
    /// Konstruuje wyidualizowane drzewo
    /// </summary>
    public XTree()
    {
      // A synthetic holder element receives the top-level XML elements during reading.
      root = new XNode("XROOT");
    }

    /// <summary>
    /// Konstruuje XTree na bazie XmlTextReader
    /// </summary>
    /// <param name="xml">Element XML</param>
    public XTree(System.Xml.XmlTextReader xml)
      : this()
    {
      ReadXml(xml, root);
      if (root.NodesCount > 0)
      {
        // The first real element becomes the root and is detached; any further top-level nodes are
        // dropped. With empty input the placeholder root is kept.
        root = root[0];
        root.Parent = null;
      }
    }
    #endregion

    #region Custom implementacja Reader'a XMLa

    /// <summary>
    /// Recursive descent Reader XMLa
    /// </summary>
    /// <param name="xml"></param>
    /// <param name="parent"></param>
    /// <returns></returns>
    bool ReadXml(System.Xml.XmlTextReader xml, XNode parent)
    {
      bool bRes = false;
      try
      {
        XNode newNode = null;
        // Each call reads one level; the first Read moves from the reader's current position into
        // the content.
        bRes = xml.Read(); // Read the root element.
        while (bRes)
        {
          // jeżeli jesteśmy w "tekście" to jest to wartość
          switch (xml.NodeType)
          {
            case System.Xml.XmlNodeType.Text:
              {
                // Later text within the same element replaces earlier text, so only the last text
                // run is kept.
                parent.Value = xml.Value;
                bRes = xml.Read();
                break;
              }
            case System.Xml.XmlNodeType.EndElement:
              {
                // przeczytaj dalej bo może jesteśmy już na końcu
                bRes = xml.Read();
                // Returning here ends this level; the read past the end tag is handed back so the
                // caller continues with the next sibling.
                return bRes;
              }
            case System.Xml.XmlNodeType.Element:
              {
                // w innym wypadku dodawaj kolejny węzeł
                newNode = new XNode(xml.Name, null);

                // podlinkuj nowy węzeł do drzewa
                parent.AddNode(newNode);

                // sprawdź czy element ma atrybuty
                if (xml.HasAttributes)
                {
                  // Duplicate attribute names overwrite through the indexer instead of throwing as
                  // AddAttribute would.
                  while (xml.MoveToNextAttribute())
                    // ustaw jego atrybuty
                    newNode[xml.Name] = xml.HasValue ? xml.Value : null;
                  // wróć do elementu, do którego należą atrybuty
                  xml.MoveToElement();
                }
                // sprawdź czy jesteśmy już na końcu
                if (!xml.IsEmptyElement)
                  // wzywaj się rekurencyjnie
                  bRes = ReadXml(xml, newNode);
                else
                  // nie było żadnego zejścia do dołu więc porostu przeczytaj kolejną 
                  // linię
                  bRes = xml.Read();
                break;
              }
            // Comments, whitespace, declarations and other node kinds are skipped.
            default: { bRes = xml.Read(); break; } //jeżeli nie powyższe -> to czytaj co się da
          } //switch
        }// while
      }
      catch (Exception exc)
      {
        throw exc;
      }
      return bRes;
    }
    #endregion

    #region Właściwości

    /// <summary>
    /// This is true only while the root has no children, which also holds after loading an element
    /// that has no children.
    /// </summary>
    public Boolean Empty { get { return (root.NodesCount == 0); } }

    public XNode Root { get { return root; } set { root = value; } }
    #endregion

    #region Operacje na zawartości drzewa

    /// <summary>
    /// Zwraca węzeł mający wskazany atrybut
    /// </summary>
    /// <param name="attributeName">Nazwa atrybutu</param>
    /// <param name="attributeValue">Wartość atrybutu</param>
    /// <returns>Węzeł spełniający warunki wyszukiwania</returns>
    public XNode GetNodeWithAttribute(String attributeName, Object attributeValue)
    {
      return GetNodeWithAttributeRecursive(root, attributeName, attributeValue, true);
    }

    /// <summary>
    /// Implementuje recursive-descent procedurę wyszukiwania węzła mającego 
    /// wskazany atrybut
    /// </summary>
    /// <param name="n">Obecnie przetwarzany węzeł</param>
    /// <param name="attributeName">Nazwa potrzebnego atrybutu</param>
    /// <param name="attributeValue">Wartość potrzebnego atrybutu</param>
    /// <param name="compareValue">Czy porównywać wartość (prawda) czy wyszukiwać 
    /// samą nazwę atrybutu</param>
    /// <returns>Wskazany węzeł lub null na okoliczność braku węzła</returns>
    XNode GetNodeWithAttributeRecursive(XNode n, String attributeName, 
      Object attributeValue, Boolean compareValue)
    {
      // sprawdź warunek wyszukiwania
      if (compareValue)
      {
        // The comparison is made on string forms, so 5 and "5" match; a null attributeValue throws
        // here.
        if (n.HasAttribute(attributeName) && 
          System.Convert.ToString(n[attributeName]) == attributeValue.ToString())
          return n;
      }
      else
      {
        if (n.HasAttribute(attributeName))
          return n;
      }
      // wezwij się rekursywnie dla dzieci roota 
      foreach (XNode sn in n.Nodes)
      {
        // The search is depth-first and the first match in document order is returned.
        XNode result = GetNodeWithAttributeRecursive(sn, attributeName, attributeValue, compareValue);
        // jeżeli coś znalazł to zwróć znalezione
        if (result != null) return result;
      }
      // jak nie znaleziono to zwróć nulla
      return null;
    }

    /// <summary>
    /// Wyszukuje i usuwa wskazany węzeł
    /// </summary>
    /// <param name="attributeName">Nazwa atrybutu</param>
    /// <param name="attributeValue">Wartość atrybutu</param>
    /// <returns>Prawdę w sytuacji kiedy udało się zlokalizować i usunąć węzeł</returns>
    public Boolean RemoveNodeWithAttribute(String attributeName, Object attributeValue)
    {
      // The search starts at the root itself, so the root can match but, having no parent, is
      // never removed, and false is returned.
      return RemoveNodeWithAttributeRecursive(root, attributeName, attributeValue, true);
    }

    /// <summary>
    /// Recursive Descent Method of removing node
    /// </summary>
    /// <param name="n"></param>
    /// <param name="attributeName"></param>
    /// <param name="attributeValue"></param>
    /// <param name="compareValue"></param>
    /// <returns>True, if node has been found and removed</returns>
    Boolean RemoveNodeWithAttributeRecursive(XNode n, String attributeName, Object attributeValue, Boolean compareValue)
    {
      // deklaruj tymczasową zmienną
      XNode tempNode = GetNodeWithAttributeRecursive(n, attributeName, attributeValue, compareValue);
      
      // sprawdź czy skadciś pochodzimy i czy coś znalazłeś
      if (tempNode != null && tempNode.Parent != null)
      {
        // usuń
        tempNode.Parent.RemoveNode(tempNode);
        // i zwróć fakt sukcesu
        return true;
      }
      // jeżeli nie znalazłeś to zwróć falsza
      else return false;
    }
    #endregion
  }
}
