using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PrilaDex.Tools;
using PrilaDex.UI.Controls;
using Lorvomex.Common.Defs;

namespace PrilaDex.UI
{
  /// <summary>
  /// Usługa definiująca grupę nawigacji typu <see cref="FilterNavigation"/>
  /// </summary>
  public class FilterNavigationGroup : INavigationGroup
  {
    /// <summary>
    /// Keys are filter identifiers shared between the navigator, the list controls and the fixed
    /// filter elements.
    /// </summary>
    private Guid _id;
    private string _title;
    private string _helpKey;
    private Image _normal;
    private Image _small;
    private FilterNavigation _nav;
    /// <summary>
    /// List elements shown for each filter identifier; this is rebuilt by FinishInitialization.
    /// </summary>
    private Dictionary<Guid, INavigationElement> _edt;
    /// <summary>
    /// Maps each registered user-filter group key to the handler that builds detail controls for
    /// that group's filters.
    /// </summary>
    private Dictionary<Guid, GetDetailedControlHandler> _refresh;
    /// <summary>
    /// Fixed filter elements are kept so they can be added again whenever the list is rebuilt.
    /// </summary>
    private List<FilterNavigationElement> _fixed;
    private ApplicationFuncionality? _functionality;

    /// <summary>
    /// Tworzy nową instancję klasy <see cref="FilterNavigationGroup"/>
    /// </summary>
    /// <param name="identifier">Identyfikator grupy</param>
    /// <param name="title">Tytuł grupy</param>
    /// <param name="helpKey">Słowo kluczowe pomocy kontekstowej</param>
    /// <param name="image">Wizerunek w rozmiarze 24x24</param>
    /// <param name="smallImage">Wizerunek w rozmiarze 16x16</param>
    /// <param name="functionality">Funkcjonalność jaką mile widziany jest sprawdzić przy wyświetlaniu nawigacji tej grupy</param>
    public FilterNavigationGroup(
        Guid identifier,
        string title,
        string helpKey,
        Image image,
        Image smallImage,
        ApplicationFuncionality? functionality)
    {
      _id = identifier;
      _title = title;
      _helpKey = helpKey;
      _normal = image;
      _small = smallImage;
      _functionality = functionality;
      _edt = new Dictionary<Guid, INavigationElement>();
      _refresh = new Dictionary<Guid, GetDetailedControlHandler>();
      _fixed = new List<FilterNavigationElement>();

      _nav = new FilterNavigation();
      // A filter chosen in the navigator is passed on as this group's Selected event.
      _nav.FilterSelected += new NotifyEventHandler(_nav_FilterSelected);
      _nav.Visible = false;

      // These static events keep a reference to this group, so the group stays reachable as long
      // as the service holds its handlers.
      UserFilterService.UserFiltersChanged += new NotifyEventHandler<IListedDetailedElementType>(UserFilterService_UserFiltersChanged);
      UserFilterService.UserFilterSelected += new Action<string>(UserFilterService_UserFilterSelected);
    }

    /// <summary>
    /// Identyfikator grupy
    /// </summary>
    public Guid Identifier
    {
      get { return this._id; }
    }

    /// <summary>
    /// Tytuł grupy
    /// </summary>
    public string Name
    {
      get { return this._title; }
    }

    /// <summary>
    /// Słowo kluczowe pomocy kontekstowej
    /// </summary>
    public string HelpKeyWord
    {
      get { return this._helpKey; }
    }

    /// <summary>
    /// Wizerunek w rozmiarze 24x24
    /// </summary>
    public Image NavigationImage
    {
      get { return this._normal; }
    }

    /// <summary>
    /// Wizerunek w rozmiarze 16x16
    /// </summary>
    public Image SmallNavigationImage
    {
      get { return this._small; }
    }

    /// <summary>
    /// Kontrolka zawierająca nawigator
    /// </summary>
    public Control NavigationControl
    {
      get { return this._nav; }
    }

    /// <summary>
    /// Definiuje wymagane prawa do przeglądu elementów. 
    /// 
    /// Funkcjonalność zwracana przez tę właściwość sprawdzana jest w kontekście bieżącego użytkownika.
    /// <para>Niemożliwy jest dostęp do elementu, dla którego podana funkcjonalność nie jest włączona.</para>
    /// </summary>
    public ApplicationFuncionality? Functionality
    {
      get { return this._functionality; }
    }

    /// <summary>
    /// Tworzy kontrolkę (o tytule <see cref="Name"/>) zawierającą listę filtrowanych elementów
    /// </summary>
    public Control ProvideListControl()
    {
      // Returns null when nothing is selected or the selected filter has no element yet.
      if (this._nav.Current != null && this._edt.ContainsKey(this._nav.Current.Identifier))
        return this._edt[this._nav.Current.Identifier].ListControl;
      else
        return null;
    }

    /// <summary>
    /// Zwraca typ elementów zawierający nazwę typu oraz sposób jego zachowania
    /// </summary>
    public IListedDetailedElementType ProvideElementType()
    {
      // This assumes a filter is selected; Current is used without a null check.
      return this._nav.Current.ParentType;
    }

    /// <summary>
    /// Dodaje element nawigacji do grupy nawigacji
    /// </summary>
    /// <param name="element">Element definiujący pojedynczą postać nawigacji</param>
    public void AddElement(INavigationElement element)
    {
      // Lists stay hidden until the host shows the selected one.
      element.ListControl.Visible = false;
      // Dictionary.Add throws if the identifier is already present, so each filter identifier may
      // appear only once until the list is cleared.
      this._edt.Add(element.ChildIdentifier, element);
    }

    /// <summary>
    /// Dodaje grupę stałych predefiniowanych filtrów
    /// </summary>
    /// <param name="groupName">Nazwa grupy</param>
    /// <param name="filterDetails">Lista stałych filtrów</param>
    /// <param name="allowUserFilters">Czy dany typ elementu jest filtrowany elementami z grupy filtrów przypisanych do tego typu (zakładamy, że <paramref name="filterDetails"/> nie przystają do żadnego z tych filtrów)</param>
    public void AddFixedFilterGroup(
        string groupName,
        List<INavigationDetails<IListedDetailedElementFeatureFilterSet>> filterDetails,
        bool allowUserFilters)
    {
      List<IListedDetailedElementFeatureFilterSet> filterSet = new List<IListedDetailedElementFeatureFilterSet>();
      foreach (INavigationDetails<IListedDetailedElementFeatureFilterSet> details in filterDetails)
      {
        filterSet.Add(details.ConnectedElement);
        // Fixed elements are only stored here; they become visible lists when FinishInitialization
        // runs.
        this._fixed.Add(new FilterNavigationElement(details, allowUserFilters));
      }
      this._nav.AddNavigationGroup(groupName, filterSet);
    }

    /// <summary>
    /// Rejestruje grupę, w której znajdować będą się predefiniowane przez użytkownika filtry
    /// </summary>
    /// <param name="groupName">Nazwa grupy</param>
    /// <param name="elementType">Typ filtrowanego typu elementów</param>
    /// <param name="detailControlHandler">Metoda       używana przy tworzeniu szczegółów o filtrowanym elemencie</param>
    public void RegisterUserFilterGroup(string groupName, IListedDetailedElementType elementType, GetDetailedControlHandler detailControlHandler)
    {
      // The key returned by the navigator when the group is registered ties the group's filters to
      // this handler.
      this._refresh.Add(this._nav.RegisterNavigationGroup(groupName, elementType), detailControlHandler);
    }

    /// <summary>
    /// Inicjuje pozostałe elementy nawigacji
    /// </summary>
    public void FinishInitialization()
    {
      #region Usuwam poprzednie listy. Trudno dostac do ich grup, wiec dokonujemy czystki.
      // Old lists are hidden before the map is cleared, since the map is their only reference
      // here.
      foreach (KeyValuePair<Guid, INavigationElement> pair in this._edt)
        pair.Value.ListControl.Visible = false;
      this._edt.Clear();
      #endregion

      #region Dodaję stałe zestawy filtrów.
      // Fixed filters go in first, so a user filter with the same identifier makes Add throw.
      foreach (FilterNavigationElement element in this._fixed)
        this.AddElement(element);
      #endregion

      #region Dodaj filtry tworzone przez użytkownika
      // Groups with no registered handler or with a null filter list are skipped.
      foreach (KeyValuePair<Guid, List<IListedDetailedElementFeatureFilterSet>> pair in this._nav.RefreshRegisteredGroups())
        if (this._refresh.ContainsKey(pair.Key) && pair.Value != null)
        {
          foreach (IListedDetailedElementFeatureFilterSet item in pair.Value)
            this.AddElement(new FilterNavigationElement(item, this._refresh[pair.Key]));
        }
      #endregion
    }

    /// <summary>
    /// Wykonuje nawigację
    /// </summary>
    public void Perform()
    {
      this._nav.Perform();
    }

    /// <summary>
    /// Odświeża dane widoczne na ekranie tak by odpowiadały aktualnym wartościom w bazie
    /// </summary>
    public void Refresh()
    {
      if (this._nav.Current != null && this._edt.ContainsKey(this._nav.Current.Identifier))
        this._edt[this._nav.Current.Identifier].Refresh();
    }

    /// <summary>
    /// Administruje sposób wyświetlania nawigacji
    /// </summary>
    /// <param name="navigationElementIdentifier">Identyfikator elementu nawigacji</param>
    /// <param name="navigationLabelExtension">Tekst użyty przy twrzeniu etykiety w nawigacji</param>
    /// <param name="filters">Filtry jakie zostaną wykorzystane przy ustawieniu punktu nawigacji</param>
    /// <returns>Niepowodzenie, gdy <paramref name="navigationElementIdentifier"/> jest niezdefiniowany</returns>
    public IResult SetNavigationPoint(Guid navigationElementIdentifier, string navigationLabelExtension, List<IListedDetailedElementFeatureGroupValue> filters)
    {
      CResult result = new CResult("FilterNavigationGroup.SetNavigationPoint");
      try
      {
        // The navigator must accept the point first; if it fails, the list is left unchanged.
        if (result.Add(this._nav.SetNavigationPoint(navigationElementIdentifier)).Error)
          return result;

        // A point the navigator accepts but that has no element only moves the selection.
        if (this._edt.ContainsKey(navigationElementIdentifier))
          this._edt[navigationElementIdentifier].SetNavigationPoint(navigationLabelExtension, filters);
      }
      catch (Exception e)
      {
        result.Add(e);
      }
      return result;
    }

    private void UserFilterService_UserFilterSelected(string name)
    {
      foreach (FilterGroup group in this._nav.Groups)
      {
        // Only the first group that finds the named filter selects it.
        if (group.SelectFilterElement(name)) break;
      }
    }

    private void _nav_FilterSelected()
    {
      if (this.Selected != null)
        this.Selected();
    }

    private void UserFilterService_UserFiltersChanged(IListedDetailedElementType parameter)
    {
      // Any change to user filters rebuilds every list in this group, whatever type was passed.
      this.FinishInitialization();
    }

    /// <summary>
    /// Zdarzenie wywoływane po zmianie punktu nawigacji
    /// </summary>
    public event NotifyEventHandler Selected;

    /// <summary>
    /// Zdarzenie wywoływane przed ewentualną zmianą punktu nawigacji
    /// </summary>
    public event NotifyEventHandler<System.ComponentModel.CancelEventArgs> Selecting;
  }//public class FilterNavigationGroup : INavigationGroup
}//namespace PrilaDex.UI
