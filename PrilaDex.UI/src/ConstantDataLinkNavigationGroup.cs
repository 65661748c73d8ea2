using System;
using Lorvomex.Common.Defs;
using System.Windows.Forms;
using System.Drawing;
using PrilaDex.UI.Controls;
using System.Collections.Generic;

namespace PrilaDex.UI
{
  /// <summary>
  /// Usługa definiująca grupę nawigacji typu <see cref="LinkNavigation"/>
  /// </summary>
  public class ConstantDataLinkNavigationGroup : INavigationGroup
  {
    #region Private fields

    /// <summary>
    /// This group has a single fixed control and no separate list elements; the navigator only
    /// holds link groups.
    /// </summary>
    private Guid _id;
    private string _title;
    private string _helpKey;
    private Image _normal;
    private Image _small;
    private Control _ctrl;
    private LinkNavigation _nav;
    private NotifyEventHandler _perform;

    #endregion

    #region Constructor

    /// <summary>
    /// Tworzy nową instancję klasy <see cref="ConstantDataLinkNavigationGroup"/>
    /// </summary>
    /// <param name="identifier">Identyfikator grupy</param>
    /// <param name="title">Tytuł grupy</param>
    /// <param name="helpKey">Słowo kluczowe pomocy kontekstowej</param>
    /// <param name="image">Wizerunek w rozmiarze 24x24</param>
    /// <param name="smallImage">Wizerunek w rozmiarze 16x16</param>
    /// <param name="constantControl">Standardowa kontrola zawierająca inne elementy okna, nie tylko nawigator, ani lista szczegółów danego zbioru</param>
    public ConstantDataLinkNavigationGroup(
        Guid identifier,
        string title,
        string helpKey,
        Image image,
        Image smallImage,
        Control constantControl,
        NotifyEventHandler performDataLoadDuringRefreshHandler)
    {
      // Only references are stored; the control is set up elsewhere, and this group only triggers
      // reloads.
      _id = identifier;
      _title = title;
      _helpKey = helpKey;
      _normal = image;
      _small = smallImage;

      // Nie można inicjować interfejsu w panelu, bo robią to inne, 
      // odpowiedzialne za to usługi. Tu tylko załatwiamy reloada.
      this._ctrl = constantControl;

      // Górny panel z zakładkami i ew. filtrami
      this._nav = new LinkNavigation();
      // The navigator starts hidden; the hosting code decides when to show it.
      this._nav.Visible = false;

      // When this handler is null, FinishInitialization does nothing, so the links are never
      // rebuilt.
      this._perform = performDataLoadDuringRefreshHandler;
    }

    #endregion

    #region Public Properties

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
      // A null functionality means no extra rights check for the group.
      get { return null; }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Tworzy kontrolkę (o tytule <see cref="Name"/>) zawierającą elementarną listę
    /// </summary>
    public Control ProvideListControl()
    {
      // The same control instance is returned on every call; no new list control is built.
      return this._ctrl;
    }

    /// <summary>
    /// Zwraca typ elementów zawierający nazwę typu oraz sposób jego zachowania
    /// </summary>
    public IListedDetailedElementType ProvideElementType()
    {
      // No element type is exposed, so callers must accept null here.
      return null;
    }

    /// <summary>
    /// Dodaje element nawigacji do grupy nawigacji
    /// </summary>
    /// <param name="element">Element definiujący pojedynczą postać nawigacji</param>
    public void AddElement(INavigationElement element)
    {
      // Nie ma atomów - jest jeden wielki blok informacji
    }

    /// <summary>
    /// Dodaje grupę linków do nawigacji
    /// </summary>
    public void AddLinkGroup(string groupName, IEnumerable<ILinkElement> links)
    {
      this._nav.AddNavigationGroup(groupName, links);
    }

    /// <summary>
    /// Wykonuje nawigację
    /// </summary>
    public void Perform()
    {
      // Perform is passed straight to the link navigator.
      this._nav.Perform();
    }

    /// <summary>
    /// Odświeża dane widoczne na ekranie tak by odpowiadały aktualnym wartościom w bazie
    /// </summary>
    public void Refresh()
    {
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
      // The body is empty, so the result always succeeds whatever identifier is given.
      CResult result = new CResult("ConstantDataLinkNavigationGroup.SetNavigationPoint");
      try
      {
      }
      catch (Exception e)
      {
        result.Add(e);
      }
      return result;
    }

    /// <summary>
    /// The old link groups are cleared before the handler runs, so the handler can add the groups
    /// again without duplicates.
    /// </summary>
    public void FinishInitialization()
    {
      if (this._perform != null)
      {
        this._nav.ClearGroups();
        // The handler is expected to refill the links through AddLinkGroup before the navigation
        // is performed.
        this._perform();
        this.Perform();
      }
    }

    #endregion

    #region Public Events

    /// <summary>
    /// Zdarzenie wywoływane po zmianie punktu nawigacji
    /// </summary>
    public event NotifyEventHandler Selected;

    /// <summary>
    /// Zdarzenie wywoływane przed ewentualną zmianą punktu nawigacji
    /// </summary>
    public event NotifyEventHandler<System.ComponentModel.CancelEventArgs> Selecting;

    #endregion
  }//public class ConstantDataLinkNavigationGroup : INavigationGroup
}//namespace PrilaDex.UI
