/*
 * Gives list types fixed, empty answers for everything but what derived types supply. Help
 * keywords and the XML name are empty strings. Parent is Guid.Empty, and inheritance, partial
 * reading and a default sorter are all off. Every element query yields an empty list or a zero
 * count, with a new CResult to which nothing is added.
 */
using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs;

namespace PrilaDex.UI
{
  /// <summary>
  /// Typ listy bez elementów i cech (np. ekran ustawień pokazywany w nawigacji zamiast listy): typy pochodne podają
  /// identyfikator, nazwę, pomoc, obrazek i dostępność, a ta klasa resztę - puste listy, żadnych działań.
  /// </summary>
  public abstract class SimpleListedDetailedElementType
  {
    /// <summary>
    /// Each instance creates these three lists once, and the properties hand out those same
    /// objects, so anything a caller adds stays visible on later reads.
    /// </summary>
    private readonly List<IListedDetailedElementTypeAction> _listActions = new List<IListedDetailedElementTypeAction>();
    private readonly List<IListedDetailedElementAction> _elementActions = new List<IListedDetailedElementAction>();
    private readonly List<IListedDetailedElementFeature> _features = new List<IListedDetailedElementFeature>();

    public string HelpKeyWordForFilter
    {
      get { return ""; }
    }

    public string HelpKeyWordForChooseElement
    {
      get { return ""; }
    }

    public string HelpKeyWordForChooseElements
    {
      get { return ""; }
    }

    /// <summary>Bez typu nadrzędnego</summary>
    public Guid Parent
    {
      get { return Guid.Empty; }
    }

    public string XmlElementName
    {
      get { return ""; }
    }

    public List<IListedDetailedElementTypeAction> ListActions
    {
      get { return _listActions; }
    }

    public List<IListedDetailedElementAction> ElementActions
    {
      get { return _elementActions; }
    }

    public List<IListedDetailedElementFeature> Features
    {
      get { return _features; }
    }

    public bool InheritFromParent
    {
      get { return false; }
    }

    public IResult GetElements(out List<IListedDetailedElement> elements, List<IListedDetailedElementFeatureGroupValue> filters)
    {
      elements = new List<IListedDetailedElement>();
      return new CResult("SimpleListedDetailedElementType.GetElements");
    }

    public IResult GetElementsByGuids(out List<IListedDetailedElement> elements, List<Guid> guids)
    {
      elements = new List<IListedDetailedElement>();
      return new CResult("SimpleListedDetailedElementType.GetElementsByGuids");
    }

    public IListedDetailedSorter DefaultSorter
    {
      get { return null; }
    }

    public bool PartialReadEnabled
    {
      get { return false; }
    }

    /// <summary>
    /// Ignores visibleFeatures and delegates to GetElements, so the result is the same empty list.
    /// </summary>
    public IResult GetPartialElements(out List<IListedDetailedElement> elements, List<IListedDetailedElementFeature> visibleFeatures, List<IListedDetailedElementFeatureGroupValue> filters)
    {
      return GetElements(out elements, filters);
    }

    /// <summary>
    /// A count of 0 matches GetElements, which never returns elements.
    /// </summary>
    public IResult GetElementsCount(out int elementsCount, List<IListedDetailedElementFeatureGroupValue> filters)
    {
      elementsCount = 0;
      return new CResult("SimpleListedDetailedElementType.GetElementsCount");
    }
  }
}
