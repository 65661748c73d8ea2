using System;
using Lorvomex.Common.Defs;
using System.Collections.Generic;

namespace PrilaDex.UI
{
  /// <summary>
  /// Cecha, której wartości do filtra podaje słownik (klucz lub identyfikator - opis)
  /// </summary>
  public interface IComboBoxSourceFeature
  {
    /// <summary>Czy pokazywać warunek "różne od"</summary>
    bool ShowDifferent { get; }

    IResult GetElements(bool isFixed, out Dictionary<string, string> elements, ComboBoxElementKey key);
  }

  /// <summary>
  /// Cecha tak/nie z własnymi opisami wartości
  /// </summary>
  public interface IYesNoSourceFeature
  {
    /// <summary>Czy używać opisów poniżej</summary>
    bool Use { get; }
    string YesText { get; }
    string NoText { get; }
  }

  /// <summary>
  /// Warunek na cesze z listą wartości (jedna albo dwie: od-do)
  /// </summary>
  public class SimpleObjetcsFeatureFilterValue : IListedDetailedElementFeatureFilterValue
  {
    public SimpleObjetcsFeatureFilterValue(IListedDetailedElementFeature feature, List<object> values, ListedDetailedElementFeatureFilterType filterType)
    {
      ParentFeature = feature;
      FilterType = filterType;
      FilerValue = values;
    }

    public IListedDetailedElementFeature ParentFeature { get; private set; }
    public ListedDetailedElementFeatureFilterType FilterType { get; private set; }
    public object FilerValue { get; private set; }
  }

  /// <summary>
  /// Warunek tak/nie na cesze
  /// </summary>
  public class SimpleYesNoFeatureFilterValue : SimpleObjetcsFeatureFilterValue
  {
    public SimpleYesNoFeatureFilterValue(IListedDetailedElementFeature feature, bool value, ListedDetailedElementFeatureFilterType filterType)
      : base(feature, new List<object> { value }, filterType)
    {
    }
  }

  /// <summary>
  /// Warunek na dacie (jedna albo dwie: od-do)
  /// </summary>
  public class SimpleDateFeatureFilterValue : SimpleObjetcsFeatureFilterValue
  {
    public SimpleDateFeatureFilterValue(IListedDetailedElementFeature feature, List<DateTime> values, ListedDetailedElementFeatureFilterType filterType)
      : base(feature, values.ConvertAll(v => (object)v), filterType)
    {
    }
  }

  /// <summary>
  /// Warunek: cecha równa wybranemu elementowi
  /// </summary>
  public class SimpleListFeatureFilterValue : SimpleObjetcsFeatureFilterValue
  {
    public SimpleListFeatureFilterValue(IListedDetailedElementFeature feature, IListedDetailedElement element)
      : base(feature, new List<object> { element }, ListedDetailedElementFeatureFilterType.Equal)
    {
    }
  }
}
