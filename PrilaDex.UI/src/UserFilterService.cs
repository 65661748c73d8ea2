using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs;

namespace PrilaDex.UI
{
  /// <summary>
  /// Filtry użytkownika: zestawy warunków zapisane pod nazwą dla typu elementów listy. Filtry są trzymane
  /// przez czas działania programu.
  /// </summary>
  public static class UserFilterService
  {
    private class UserFilterSet : IListedDetailedElementFeatureFilterSet
    {
      public Guid Identifier { get; set; }
      public string Name { get; set; }
      public IListedDetailedElementType ParentType { get; set; }
      public List<IListedDetailedElementFeatureGroupValue> Filters { get; set; }
      public bool ShowOnTree { get { return false; } }
    }

    private static readonly Dictionary<Guid, List<IListedDetailedElementFeatureFilterSet>> _filters = new Dictionary<Guid, List<IListedDetailedElementFeatureFilterSet>>();

    /// <summary>Zmieniły się filtry użytkownika danego typu</summary>
    public static event NotifyEventHandler<IListedDetailedElementType> UserFiltersChanged;

    /// <summary>Użytkownik wybrał filtr (nazwa; null - warunki bez nazwy)</summary>
    public static event Action<string> UserFilterSelected;

    /// <summary>
    /// Filtry użytkownika dla typu (kopia listy)
    /// </summary>
    public static IResult GetUserFilters(out List<IListedDetailedElementFeatureFilterSet> filterSets, IListedDetailedElementType type)
    {
      lock (_filters)
      {
        List<IListedDetailedElementFeatureFilterSet> sets;
        filterSets = _filters.TryGetValue(type.Identifier, out sets) ? new List<IListedDetailedElementFeatureFilterSet>(sets) : new List<IListedDetailedElementFeatureFilterSet>();
      }
      return new CResult("UserFilterService.GetUserFilters");
    }

    /// <summary>
    /// Zapisuje filtr pod nazwą; filtr o tej nazwie dla typu zostaje zastąpiony.
    /// </summary>
    public static IResult SaveUserFilter(string name, IListedDetailedElementType type, List<IListedDetailedElementFeatureGroupValue> filters)
    {
      CResult result = new CResult("UserFilterService.SaveUserFilter");
      if (string.IsNullOrEmpty(name))
      {
        result.Add(new ArgumentException("Filtr musi mieć nazwę.", "name"));
        return result;
      }
      lock (_filters)
      {
        List<IListedDetailedElementFeatureFilterSet> sets;
        if (!_filters.TryGetValue(type.Identifier, out sets))
          _filters.Add(type.Identifier, sets = new List<IListedDetailedElementFeatureFilterSet>());
        sets.RemoveAll(s => s.Name == name);
        sets.Add(new UserFilterSet { Identifier = Guid.NewGuid(), Name = name, ParentType = type, Filters = new List<IListedDetailedElementFeatureGroupValue>(filters) });
      }
      _Changed(type);
      return result;
    }

    /// <summary>
    /// Usuwa filtr użytkownika
    /// </summary>
    public static IResult DeleteUserFilter(Guid identifier, IListedDetailedElementType type)
    {
      lock (_filters)
      {
        List<IListedDetailedElementFeatureFilterSet> sets;
        if (_filters.TryGetValue(type.Identifier, out sets))
          sets.RemoveAll(s => s.Identifier == identifier);
      }
      _Changed(type);
      return new CResult("UserFilterService.DeleteUserFilter");
    }

    /// <summary>
    /// Informuje o wyborze filtra
    /// </summary>
    public static void FilterSelected(string name)
    {
      Action<string> handler = UserFilterSelected;
      if (handler != null)
        handler(name);
    }

    private static void _Changed(IListedDetailedElementType type)
    {
      NotifyEventHandler<IListedDetailedElementType> handler = UserFiltersChanged;
      if (handler != null)
        handler(type);
    }
  }
}
