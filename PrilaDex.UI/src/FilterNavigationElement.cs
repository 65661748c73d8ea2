using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PrilaDex.UI.Controls;
using Lorvomex.Common.Defs;

namespace PrilaDex.UI
{
  /// <summary>
  /// Usługa definiująca element nawigacji dla kontrolki <see cref="FilterNavigation"/>
  /// </summary>
  public class FilterNavigationElement : INavigationElement
  {
    /// <summary>
    /// This identifier is also the navigation key in FilterNavigationGroup.
    /// </summary>
    private Guid _child;
    private ListedDetailed _ctrl;

    /// <summary>
    /// Tworzy nową instancję klasy <see cref="FilterNavigationElement"/>
    /// </summary>
    /// <param name="set">Stały filtr elementu</param>
    /// <param name="allowUserFilters">Czy typ elementu występuje w filtrach typu użytkownika</param>
    public FilterNavigationElement(INavigationDetails<IListedDetailedElementFeatureFilterSet> set, bool allowUserFilters)
    {
      this._child = set.ConnectedElement.Identifier;
      // Each element owns its own list control, built once at construction.
      this._ctrl = new ListedDetailed();
      // The list label is the parent type's name; fixed filters follow the caller's setting for
      // user filters.
      this._ctrl.InitializeByType(
          set.ConnectedElement.ParentType,
          set.ConnectedElement.ParentType.Name,
          set.ConnectedElement.Filters,
          set.GetDetailsControl,
          false, false, allowUserFilters, false, true, false);
    }

    /// <summary>
    /// Tworzy nową instancję klasy <see cref="FilterNavigationElement"/>
    /// </summary>
    /// <param name="filterSet">Zestaw filtrów typy użytkownika przypisany do danego typu elementów</param>
    /// <param name="detailControlHandler">Metoda wywoływana przy tworzeniu kontrolki szczegółów filtrowanego elementu</param>
    public FilterNavigationElement(IListedDetailedElementFeatureFilterSet filterSet, GetDetailedControlHandler detailControlHandler)
    {
      this._child = filterSet.Identifier;
      this._ctrl = new ListedDetailed();
      // User-created filter sets always allow user filters, unlike fixed sets.
      this._ctrl.InitializeByType(
          filterSet.ParentType,
          filterSet.ParentType.Name,
          filterSet.Filters,
          detailControlHandler,
          false, false, true, false, true, false);
    }

    /// <summary>
    /// Definiuje nadrzędny element dla zdefiniowanego elementu nawigacji
    /// </summary>
    public Guid ParentIdentifier
    {
      // Filter elements have no parent in the navigation.
      get { return Guid.Empty; }
    }

    /// <summary>
    /// Definiuje element zdefiniowany w nawigacji 
    /// </summary>
    public Guid ChildIdentifier
    {
      get { return this._child; }
    }

    /// <summary>
    /// Definiuje zdefiniowany w nawigacji typ do którego przynależy <see cref="ChildIdentifier"/>
    /// </summary>
    public IListedDetailedElementType ConnectedType
    {
      // Returns null, so this element cannot be added through ListedDetailedNavigation.AddElement,
      // which reads ConnectedType.Identifier.
      get { return null; }
    }

    /// <summary>
    /// Kontrolka używana do prezentacji elementu zdefiniowanego powyżej
    /// </summary>
    public Control ListControl
    {
      get { return this._ctrl; }
    }

    /// <summary>
    /// Definiuje prawo wymagane do przeglądu zdefiniowanego elementu.
    /// </summary>
    public ApplicationFuncionality? Functionality
    {
      // A null functionality means no rights check for this element.
      get { return null; }
    }

    /// <summary>
    /// Odświeża dane wyświetlanego elementu
    /// </summary>
    public void Refresh()
    {
      this._ctrl.RefreshData();
    }

    /// <summary>
    /// Definiuje sposób wyświetlania danego filtra na liście filtrów zestawu
    /// </summary>
    /// <param name="navigationLabelExtension">Tekst użyty przy twrzeniu etykiety w nawigacji</param>
    /// <param name="filters">Filtry jakie zostaną wykorzystane przy ustawieniu punktu nawigacji</param>
    public void SetNavigationPoint(string navigationLabelExtension, List<IListedDetailedElementFeatureGroupValue> filters)
    {
      this._ctrl.SetNavigationPoint(navigationLabelExtension, filters);
    }
  }//class FilterNavigationElement : INavigationElement
}//namespace PrilaDex.UI
