using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs;

namespace PrilaDex.UI
{
  /// <summary>
  /// Podstawa prostych cech elementu listy (kolumn). Klasy pochodne podają własny identyfikator, nazwę,
  /// nagłówek i nazwę elementu XML (implementując ponownie <see cref="IListedDetailedElementFeature"/>);
  /// ta klasa podaje rodzaj cechy i zachowanie kolumny.
  /// </summary>
  public abstract class SimpleFeature : IListedDetailedElementFeature
  {
    private readonly ListedDetailedElementFeatureType _type;

    protected SimpleFeature(ListedDetailedElementFeatureType type)
    {
      _type = type;
    }

    /// <summary>Identyfikator cechy (podaje klasa pochodna)</summary>
    public Guid Identifier
    {
      get { return Guid.Empty; }
    }

    /// <summary>Identyfikator cechy bez tworzenia jej instancji (podaje klasa pochodna)</summary>
    public static Guid GetIdentifier()
    {
      return Guid.Empty;
    }

    /// <summary>Nazwa cechy: nagłówek kolumny podany przez klasę pochodną</summary>
    public string Name
    {
      get { return ((IListedDetailedElementFeature)this).Text; }
    }

    /// <summary>Nagłówek kolumny (podaje klasa pochodna)</summary>
    public string Text
    {
      get { return string.Empty; }
    }

    /// <summary>Nazwa cechy w oknie filtrów (podaje klasa pochodna)</summary>
    public string FeatureName
    {
      get { return string.Empty; }
    }

    /// <summary>Nazwa elementu XML (podaje klasa pochodna)</summary>
    public string XmlElementName
    {
      get { return string.Empty; }
    }

    /// <summary>Cecha prosta nie jest stała: jej filtr można zmieniać</summary>
    public virtual bool Fixed
    {
      get { return false; }
    }

    /// <summary>Cecha prosta nie wybiera wartości z elementów innego typu</summary>
    public IListedDetailedElementType GetElementType()
    {
      return null;
    }

    public ListedDetailedElementFeatureType FeatureType
    {
      get { return _type; }
    }

    public virtual bool Visible
    {
      get { return true; }
    }

    public virtual bool Searchable
    {
      get { return true; }
    }

    /// <summary>Szerokość kolumny; 0 - domyślna szerokość listy</summary>
    public virtual int ColumnWidth
    {
      get { return 0; }
    }
  }

  /// <summary>Cecha tekstowa</summary>
  public abstract class SimpleTextFeature : SimpleFeature
  {
    protected SimpleTextFeature() : base(ListedDetailedElementFeatureType.Text)
    {
    }
  }

  /// <summary>Cecha tekstowa ukryta, bez wyszukiwania (np. identyfikator elementu)</summary>
  public abstract class SimpleHiddenNonSearchableTextFeature : SimpleTextFeature
  {
    public override bool Visible
    {
      get { return false; }
    }

    public override bool Searchable
    {
      get { return false; }
    }
  }

  /// <summary>Cecha liczbowa całkowita</summary>
  public abstract class SimpleIntegerFeature : SimpleFeature
  {
    protected SimpleIntegerFeature() : base(ListedDetailedElementFeatureType.Integer32)
    {
    }
  }

  /// <summary>Cecha kwotowa</summary>
  public abstract class SimpleMoneyFeature : SimpleFeature
  {
    protected SimpleMoneyFeature() : base(ListedDetailedElementFeatureType.Money)
    {
    }
  }

  /// <summary>Cecha tak/nie</summary>
  public abstract class SimpleYesNoFeature : SimpleFeature
  {
    protected SimpleYesNoFeature() : base(ListedDetailedElementFeatureType.Switch)
    {
    }
  }

  /// <summary>
  /// Podstawa elementu listy: identyfikator i typ podaje klasa pochodna, tekst elementu - <see cref="GetPresentationString"/>
  /// </summary>
  public abstract class CListedDetailedElement
  {
    public abstract Guid Identifier { get; }

    public abstract IListedDetailedElementType Type { get; }

    /// <summary>Tekst elementu na liście; domyślnie tekst obiektu</summary>
    public virtual string GetPresentationString()
    {
      return base.ToString();
    }
  }

  /// <summary>
  /// Podstawa działania listy na elementach typu <typeparamref name="T"/>
  /// </summary>
  public abstract class BaseListedDetailedAction<T> where T : class, IListedDetailedElement
  {
    /// <summary>Czy działanie jest dostępne</summary>
    public virtual bool Enabled
    {
      get { return true; }
    }

    /// <summary>Po działaniu lista czytana jest na nowo</summary>
    public virtual RefreshMode RefreshModeAfterAction
    {
      get { return RefreshMode.Whole; }
    }

    public abstract bool AllowEmptyAction { get; }

    public virtual bool GetEnableState(IList<IListedDetailedElement> elements)
    {
      return Enabled;
    }

    /// <summary>Wykonuje działanie na elementach typu <typeparamref name="T"/> spośród podanych</summary>
    public IResult Perform(List<IListedDetailedElement> elements)
    {
      List<T> typed = new List<T>();
      if (elements != null)
        foreach (IListedDetailedElement element in elements)
        {
          T item = element as T;
          if (item != null)
            typed.Add(item);
        }
      return _Perform(typed);
    }

    /// <summary>Wykonuje działanie bez zaznaczonych elementów</summary>
    public IResult Perform()
    {
      return _Perform(new List<T>());
    }

    protected abstract IResult _Perform(List<T> elements);
  }

  /// <summary>
  /// Działanie listy, które działa także bez zaznaczonych elementów (np. dodawanie)
  /// </summary>
  public abstract class BaseAllowEmptyAction<T> : BaseListedDetailedAction<T> where T : class, IListedDetailedElement
  {
    public override bool AllowEmptyAction
    {
      get { return true; }
    }

    protected override IResult _Perform(List<T> elements)
    {
      return _Perform();
    }

    protected abstract IResult _Perform();
  }

  /// <summary>
  /// Działanie listy na zaznaczonych elementach (np. usuwanie); bez zaznaczenia niedostępne
  /// </summary>
  public abstract class BaseNotAllowEmptyAction<T> : BaseListedDetailedAction<T> where T : class, IListedDetailedElement
  {
    public override bool AllowEmptyAction
    {
      get { return false; }
    }

    public override bool GetEnableState(IList<IListedDetailedElement> elements)
    {
      return elements != null && elements.Count > 0 && Enabled;
    }
  }

  /// <summary>
  /// Porządek listy według jednej cechy, rosnąco
  /// </summary>
  public class ListedDetailedSorter : IListedDetailedSorter
  {
    public ListedDetailedSorter(IListedDetailedElementFeature parentFeature)
    {
      ParentFeature = parentFeature;
    }

    public IListedDetailedElementFeature ParentFeature { get; private set; }

    public bool Descending
    {
      get { return false; }
    }
  }

  /// <summary>
  /// Podstawa warunku filtra na jednej cesze (wartości warunku jako lista)
  /// </summary>
  public class BaseListedDetailedElementFeatureFilterValue : IListedDetailedElementFeatureFilterValue
  {
    public BaseListedDetailedElementFeatureFilterValue(IListedDetailedElementFeature parentFeature, ListedDetailedElementFeatureFilterType filterType, List<object> values)
    {
      ParentFeature = parentFeature;
      FilterType = filterType;
      FilerValue = values;
    }

    public IListedDetailedElementFeature ParentFeature { get; private set; }

    public ListedDetailedElementFeatureFilterType FilterType { get; private set; }

    public object FilerValue { get; private set; }
  }
}
