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
  /// Usługa definiująca grupę nawigacji typu <see cref="ListedDetailedElementTypeTree"/>
  /// </summary>
  public abstract class ListedDetailedNavigation : INavigationGroup
  {
    private Guid _id;
    private string _title;
    private string _helpKey;
    private Image _normal;
    private Image _small;
    private ListedDetailedElementTypeTree _nav;
    /// <summary>
    /// One entry per type identifier; this set of types is what the tree is filled from.
    /// </summary>
    private Dictionary<Guid, IListedDetailedElementType> _types;
    /// <summary>
    /// Fixed elements survive a refresh; changeable ones are cleared and rebuilt by the handler.
    /// </summary>
    private Dictionary<Guid, INavigationElement> _fixed;
    private Dictionary<Guid, INavigationElement> _changeable;
    /// <summary>
    /// When this is null, FinishInitialization only fills the tree from the types already stored.
    /// </summary>
    private NotifyEventHandler _refresh;

    /// <summary>
    /// Tworzy nową instancję klasy <see cref="ListedDetailedNavigation"/>
    /// </summary>
    /// <param name="identifier">Identyfikator grupy</param>
    /// <param name="title">Tytuł grupy</param>
    /// <param name="helpKey">Słowo kluczowe pomocy kontekstowej</param>
    /// <param name="image">Wizerunek w rozmiarze 24x24</param>
    /// <param name="smallImage">Wizerunek w rozmiarze 16x16</param>
    protected ListedDetailedNavigation(
        Guid identifier, string title, string helpKey, Image image, Image smallImage)
        : this(identifier, title, helpKey, image, smallImage, null)
    { }

    /// <summary>
    /// Tworzy nową instancję klasy <see cref="ListedDetailedNavigation"/>
    /// </summary>
    /// <param name="identifier">Identyfikator grupy</param>
    /// <param name="title">Tytuł grupy</param>
    /// <param name="helpKey">Słowo kluczowe pomocy kontekstowej</param>
    /// <param name="image">Wizerunek w rozmiarze 24x24</param>
    /// <param name="smallImage">Wizerunek w rozmiarze 16x16</param>
    /// <param name="performDataLoadDuringRefreshHandler">Metoda wywoływana przed inicjacją nawigacji</param>
    protected ListedDetailedNavigation(
        Guid identifier, string title, string helpKey, Image image, Image smallImage, NotifyEventHandler performDataLoadDuringRefreshHandler)
    {
      _id = identifier;
      _title = title;
      _helpKey = helpKey;
      _normal = image;
      _small = smallImage;
      _fixed = new Dictionary<Guid, INavigationElement>();
      _changeable = new Dictionary<Guid, INavigationElement>();

      _nav = new ListedDetailedElementTypeTree();
      // Tree selection events are passed on as this group's own Selecting and Selected events.
      _nav.Selected += new NotifyEventHandler(_nav_TypeSelected);
      _nav.Selecting += new NotifyEventHandler<CancelEventArgs>(_nav_TypeSelecting);
      _nav.Visible = false;

      _types = new Dictionary<Guid, IListedDetailedElementType>();
      _refresh = performDataLoadDuringRefreshHandler;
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
      get { return null; }
    }

    /// <summary>
    /// Tworzy kontrolkę (o tytule <see cref="Name"/>) zawierającą listę filtrowanych elementów
    /// </summary>
    public Control ProvideListControl()
    {
      // Fixed elements are looked up before changeable ones when both share an identifier.
      if (this._nav.Current != null && this._fixed.ContainsKey(this._nav.Current.Identifier))
        return this._fixed[this._nav.Current.Identifier].ListControl;
      else
        if (this._nav.Current != null && this._changeable.ContainsKey(this._nav.Current.Identifier))
        return this._changeable[this._nav.Current.Identifier].ListControl;
      else
        return null;
    }

    /// <summary>
    /// Zwraca typ elementów zawierający nazwę typu oraz sposób jego zachowania
    /// </summary>
    public IListedDetailedElementType ProvideElementType()
    {
      // The tree's current node is the element type; it is null when nothing is selected.
      return this._nav.Current;
    }

    /// <summary>
    /// Wykonuje nawigację
    /// </summary>
    public void Perform()
    {
    }

    /// <summary>
    /// Dodaje element nawigacji do grupy nawigacji
    /// </summary>
    /// <param name="element">Element definiujący pojedynczą postać nawigacji</param>
    public void AddElement(INavigationElement element)
    {
      // Add throws on a duplicate type or child identifier, so each fixed type may be added only
      // once.
      this._types.Add(element.ConnectedType.Identifier, element.ConnectedType);
      element.ListControl.Visible = false;
      this._fixed.Add(element.ChildIdentifier, element);
    }

    /// <summary>
    /// Odświeża dane widoczne na ekranie tak by odpowiadały aktualnym wartościom w bazie
    /// </summary>
    public void Refresh()
    {
      if (this._nav.Current != null && this._fixed.ContainsKey(this._nav.Current.Identifier))
        this._fixed[this._nav.Current.Identifier].Refresh();
      if (this._nav.Current != null && this._changeable.ContainsKey(this._nav.Current.Identifier))
        this._changeable[this._nav.Current.Identifier].Refresh();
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
      CResult result = new CResult("ListedDetailedNavigation.SetNavigationPoint");
      try
      {
        // The tree must accept the point first; if it fails, no element is updated.
        if (result.Add(this._nav.SetNavigationPoint(navigationElementIdentifier)).Error)
          return result;

        if (this._fixed.ContainsKey(navigationElementIdentifier))
          this._fixed[navigationElementIdentifier].SetNavigationPoint(navigationLabelExtension, filters);

        if (this._changeable.ContainsKey(navigationElementIdentifier))
          this._changeable[navigationElementIdentifier].SetNavigationPoint(navigationLabelExtension, filters);
      }
      catch (Exception e)
      {
        result.Add(e);
      }
      return result;
    }

    /// <summary>
    /// Inicjuje pozostałe elementy nawigacji
    /// </summary>
    public void FinishInitialization()
    {
      if (this._refresh != null)
      {
        if (this._changeable == null)
          this._changeable = new Dictionary<Guid, INavigationElement>();
        else
        {
          // The types are rebuilt from the fixed elements only, so the handler can add the
          // changeable types again without duplicates.
          this._types.Clear();
          this._changeable.Clear();
          foreach (KeyValuePair<Guid, INavigationElement> pair in this._fixed)
            this._types.Add(pair.Value.ConnectedType.Identifier, pair.Value.ConnectedType);
        }

        // The handler refills the changeable elements through AddChangeableElement before the tree
        // is filled.
        this._refresh();
      }
      // Runs even when there is no handler, so the tree always receives the current set of types.
      this._nav.AddElements(this._types.Values);
    }

    protected void _AddChangeableElement(INavigationElement element)
    {
      if (this._changeable != null)
      {
        // Elements whose functionality the user does not have are silently left out.
        if (!element.Functionality.HasValue || SecurityManager.HasFunctionalityPermission(element.Functionality.Value))
        {
          // Several elements may share a type; the type is added only once.
          if (!this._types.ContainsKey(element.ConnectedType.Identifier))
            this._types.Add(element.ConnectedType.Identifier, element.ConnectedType);
          if (element.ListControl != null)
            element.ListControl.Visible = false;
          // Add throws on a repeated child identifier within one refresh.
          this._changeable.Add(element.ChildIdentifier, element);
        }
      }
    }

    #region EventArgs

    private void _nav_TypeSelecting(CancelEventArgs cancelArgs)
    {
      if (this.Selecting != null)
        this.Selecting(cancelArgs);
    }

    private void _nav_TypeSelected()
    {
      if (this.Selected != null)
        this.Selected();
    }

    /// <summary>
    /// Zdarzenie wywoływane przed ewentualną zmianą punktu nawigacji
    /// </summary>
    public event NotifyEventHandler<CancelEventArgs> Selecting;

    /// <summary>
    /// Zdarzenie wywoływane po zmianie punktu nawigacji
    /// </summary>
    public event NotifyEventHandler Selected;

    #endregion

  }//public class ListedDetailedNavigation : INavigationGroup
}//namespace PrilaDex.UI
