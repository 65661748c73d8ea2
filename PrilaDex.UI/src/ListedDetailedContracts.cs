using System;
using System.Collections.Generic;
using System.Drawing;
using Lorvomex.Common.Defs;

namespace PrilaDex.UI
{
  /// <summary>
  /// Zakres odświeżenia listy po działaniu
  /// </summary>
  public enum RefreshMode
  {
    Whole,
    Element,
    NewList,
    Remove,
    Status,
    Change,
    Document
  }

  /// <summary>
  /// Rodzaj cechy elementu (kolumny listy)
  /// </summary>
  public enum ListedDetailedElementFeatureType
  {
    Text,
    Abstract,
    Date,
    DateTime,
    Decimal,
    Int,
    Integer32,
    NullableInteger32,
    Money,
    NullableMoney,
    Switch,
    SingleSelectionElement,
    DictionaryElementWitTypeIdInt32Like,
    DictionaryElementWitTypeIdInt32SingleSelection,
    DictionaryElementWitTypeIdKeyInt16SingleSelection,
    DictionaryElementWitTypeIdStringLike,
    DictionaryElementWitTypeIdStringSingleSelection,
    DictionaryElementWitTypeKeySingleSelection
  }

  /// <summary>
  /// Rodzaj warunku filtra na cesze
  /// </summary>
  public enum ListedDetailedElementFeatureFilterType
  {
    Clear,
    Equal,
    EqualTo,
    NotEqual,
    Grater,
    Smaler,
    BetwenTwoValues,
    Like,
    NotLike,
    Contains,
    StartWith,
    EndWith
  }

  /// <summary>
  /// Stan dostępności elementu dla użytkownika
  /// </summary>
  public class EnableState
  {
    public EnableState()
    {
      Enable = true;
      Reason = "";
    }

    /// <summary>Czy dostępny</summary>
    public bool Enable { get; set; }

    /// <summary>Powód niedostępności</summary>
    public string Reason { get; set; }
  }

  /// <summary>
  /// Element listy
  /// </summary>
  public interface IListedDetailedElement
  {
    Guid Identifier { get; }

    /// <summary>Typ elementu</summary>
    IListedDetailedElementType Type { get; }

    /// <summary>Tekst wartości cechy o danym identyfikatorze</summary>
    string GetFeatureValue(Guid featureIdentifier);
  }

  /// <summary>
  /// Element listy podający wartości cech z typem (do sortowania i formatowania)
  /// </summary>
  public interface IListedDetailedElementDetails
  {
    IDisplayFeatureValue GetDisplayFeatureValue(Guid featureIdentifier);
  }

  /// <summary>
  /// Wartość cechy pokazywana na liście
  /// </summary>
  public interface IDisplayFeatureValue
  {
    string Text { get; }
    Type Type { get; }
    object Value { get; }
  }

  /// <summary>
  /// Cecha elementu (kolumna listy, pole filtra)
  /// </summary>
  public interface IListedDetailedElementFeature
  {
    Guid Identifier { get; }
    string Name { get; }
    /// <summary>Nagłówek kolumny</summary>
    string Text { get; }
    /// <summary>Nazwa cechy w oknie filtrów</summary>
    string FeatureName { get; }
    /// <summary>Cecha stała: jej filtr nie może być zmieniany</summary>
    bool Fixed { get; }
    /// <summary>Typ elementów, z których wybiera się wartość cechy (cecha <see cref="ListedDetailedElementFeatureType.SingleSelectionElement"/>)</summary>
    IListedDetailedElementType GetElementType();
    string XmlElementName { get; }
    ListedDetailedElementFeatureType FeatureType { get; }
    bool Visible { get; }
    bool Searchable { get; }
    int ColumnWidth { get; }
  }

  /// <summary>
  /// Wartość filtra na jednej cesze
  /// </summary>
  public interface IListedDetailedElementFeatureFilterValue
  {
    IListedDetailedElementFeature ParentFeature { get; }
    ListedDetailedElementFeatureFilterType FilterType { get; }
    /// <summary>Wartości warunku: lista (List&lt;object&gt;) jednej albo dwóch (od-do) wartości</summary>
    object FilerValue { get; }
  }

  /// <summary>
  /// Grupa wartości filtra: wszystkie muszą być spełnione (<see cref="RequireAllValues"/>) albo którakolwiek
  /// </summary>
  public interface IListedDetailedElementFeatureGroupValue
  {
    bool RequireAllValues { get; }
    List<IListedDetailedElementFeatureFilterValue> FilterValues { get; }
  }

  /// <summary>
  /// Grupa wartości filtra
  /// </summary>
  public class BaseListedDetailedElementFeatureFilterGroup : IListedDetailedElementFeatureGroupValue
  {
    public BaseListedDetailedElementFeatureFilterGroup(bool requireAllValues)
    {
      RequireAllValues = requireAllValues;
      FilterValues = new List<IListedDetailedElementFeatureFilterValue>();
    }

    /// <summary>
    /// Grupa z podanymi warunkami
    /// </summary>
    public BaseListedDetailedElementFeatureFilterGroup(bool requireAllValues, params IListedDetailedElementFeatureFilterValue[] filterValues)
      : this(requireAllValues)
    {
      FilterValues.AddRange(filterValues);
    }

    public bool RequireAllValues { get; private set; }

    public List<IListedDetailedElementFeatureFilterValue> FilterValues { get; private set; }
  }

  /// <summary>
  /// Warunek tekstowy na cesze (np. zawiera tekst wyszukiwania)
  /// </summary>
  public class SimpleStringFeatureFilterValue : IListedDetailedElementFeatureFilterValue
  {
    public SimpleStringFeatureFilterValue(IListedDetailedElementFeature feature, string value, ListedDetailedElementFeatureFilterType filterType)
    {
      ParentFeature = feature;
      FilterType = filterType;
      FilerValue = new List<object> { value };
    }

    public IListedDetailedElementFeature ParentFeature { get; private set; }

    public ListedDetailedElementFeatureFilterType FilterType { get; private set; }

    public object FilerValue { get; private set; }
  }

  /// <summary>
  /// Zapamiętany zestaw filtrów (filtr użytkownika)
  /// </summary>
  public interface IListedDetailedElementFeatureFilterSet
  {
    Guid Identifier { get; }
    string Name { get; }
    /// <summary>Typ elementów listy, dla której zapisano filtr</summary>
    IListedDetailedElementType ParentType { get; }
    List<IListedDetailedElementFeatureGroupValue> Filters { get; }
    /// <summary>Czy zestaw ma własny węzeł w drzewie nawigacji (zamiast w liście filtrów)</summary>
    bool ShowOnTree { get; }
  }

  /// <summary>
  /// Porządek elementów listy
  /// </summary>
  public interface IListedDetailedSorter
  {
    /// <summary>Cecha, według której porządkuje</summary>
    IListedDetailedElementFeature ParentFeature { get; }
    bool Descending { get; }
  }

  /// <summary>
  /// Działanie na elementach listy
  /// </summary>
  public interface IListedDetailedElementAction
  {
    string Name { get; }
    string ButtonName { get; }
    Image ButtonImage { get; }
    Image ContextMenuImage { get; }
    RefreshMode RefreshModeAfterAction { get; }
    bool GetEnableState(IList<IListedDetailedElement> elements);
    IResult Perform(List<IListedDetailedElement> elements);
  }

  /// <summary>
  /// Działanie listy (także bez zaznaczonych elementów)
  /// </summary>
  public interface IListedDetailedElementTypeAction : IListedDetailedElementAction
  {
    /// <summary>Czy działa bez zaznaczonych elementów</summary>
    bool AllowEmptyAction { get; }
    IResult Perform();
  }

  /// <summary>
  /// Działanie listy, które dostaje zestaw filtrów listy
  /// </summary>
  public interface IListedDetailedFilteredElementTypeAction : IListedDetailedElementTypeAction
  {
    IListedDetailedElementFeatureFilterSet FilterSet { get; set; }
  }

  /// <summary>
  /// Typ elementów listy
  /// </summary>
  public interface IListedDetailedElementType
  {
    Guid Identifier { get; }
    string Name { get; }
    string HelpKeyWordForFilter { get; }
    string HelpKeyWordForChooseElement { get; }
    string HelpKeyWordForChooseElements { get; }
    string HelpKeyWordForList { get; }
    Image ListImage { get; }
    Guid Parent { get; }
    string XmlElementName { get; }
    List<IListedDetailedElementTypeAction> ListActions { get; }
    List<IListedDetailedElementAction> ElementActions { get; }
    List<IListedDetailedElementFeature> Features { get; }
    bool InheritFromParent { get; }
    IResult GetElements(out List<IListedDetailedElement> elements, List<IListedDetailedElementFeatureGroupValue> filters);
    IResult GetElementsByGuids(out List<IListedDetailedElement> elements, List<Guid> guids);
    IListedDetailedSorter DefaultSorter { get; }
    bool PartialReadEnabled { get; }
    IResult GetPartialElements(out List<IListedDetailedElement> elements, List<IListedDetailedElementFeature> visibleFeatures, List<IListedDetailedElementFeatureGroupValue> filters);
    IResult GetElementsCount(out int elementsCount, List<IListedDetailedElementFeatureGroupValue> filters);
    EnableState Enable { get; }
  }

  /// <summary>
  /// Kontrolka szczegółów elementu listy
  /// </summary>
  public interface IListedDetailedControl
  {
    bool CanEdit { get; }
    System.Windows.Forms.Control Control { get; }
    Size MinimalRequiredSize { get; }
    event NotifyEventHandler ChangesRejected;
    event NotifyEventHandler ElementChanged;
    event NotifyEventHandler<IListedDetailedElement> ElementSet;
    void ClearElement(out bool forceCancel);
    IResult PerformSave();
    void SetElement(IListedDetailedElement elementToEdit, NotifyEventHandler<RefreshMode, IListedDetailedElement> refreshHandler, out bool forceCancel, out bool documentExists);
    bool SetElementUnchanged();
  }

  /// <summary>
  /// Kontrolka szczegółów, która sama czyta element na nowo (po działaniu na nim)
  /// </summary>
  public interface IListedDetailedRefreshable
  {
    IListedDetailedElement RefreshElement(IListedDetailedElementType type);
  }

  /// <summary>
  /// Wynik procedury tworzącej kontrolkę szczegółów (<see cref="Controls.GetDetailedControlHandler"/>)
  /// </summary>
  public interface DetailedControlResult : IListedDetailedControl
  {
  }

  /// <summary>
  /// Kontrolka z minimalnym rozmiarem
  /// </summary>
  public interface ISizeControlledElement
  {
    Size MinimalRequiredSize { get; }
  }

  /// <summary>
  /// Kontrolka, która może poprosić o zamknięcie okna
  /// </summary>
  public interface ICloseControl
  {
    event NotifyEventHandler CloseControl;
  }

  /// <summary>
  /// Kontrolka ze słowem kluczowym pomocy
  /// </summary>
  public interface IHelpInfo
  {
    string HelpKeyWord { get; }
  }

  /// <summary>
  /// Kontrolka pytana przed zamknięciem (np. o niezapisane zmiany)
  /// </summary>
  public interface IAskBeforeClosing
  {
    ReturnEventHandler<bool> CanClose { get; }
  }
}

namespace PrilaDex.UI
{
  /// <summary>
  /// Czym kluczowane są pozycje listy wyboru cechy: identyfikatorem albo kluczem (kodem)
  /// </summary>
  public enum ComboBoxElementKey
  {
    ID,
    Key
  }
}
