using System;
using System.Collections.Generic;
using System.Drawing;

namespace PrilaDex.UI
{
  /// <summary>
  /// Grupa paska nawigacji okna głównego (strona domowa, ustawienia, zadania w tle...)
  /// </summary>
  public interface INavigationBarGroup
  {
    /// <summary>Identyfikator położenia grupy; inne elementy dołączają się do grupy po nim</summary>
    Guid Identifier { get; }

    /// <summary>Tytuł grupy</summary>
    string Name { get; }

    /// <summary>Wizerunek w rozmiarze 24x24</summary>
    Image NavigationImage { get; }

    /// <summary>Wizerunek w rozmiarze 16x16</summary>
    Image SmallNavigationImage { get; }
  }

  /// <summary>
  /// Nawigator pokazujący kontrolki zdefiniowane przez <see cref="ICustomShowControl"/>
  /// </summary>
  public interface ICustomControlNavigator
  {
    /// <summary>Pokazuje kontrolkę; true, gdy kontrolka została pokazana</summary>
    bool PerformControlShow(ICustomShowControl controlToShow);
  }

  /// <summary>
  /// Wspólna część grup paska nawigacji: identyfikator, tytuł i wizerunki
  /// </summary>
  public abstract class NavigationBarGroupBase : INavigationBarGroup
  {
    private Guid _id;
    private string _title;
    private Image _normal;
    private Image _small;

    protected NavigationBarGroupBase(Guid identifier, Image image, string title, Image smallImage)
    {
      _id = identifier;
      _normal = image;
      _title = title;
      _small = smallImage;
    }

    public Guid Identifier
    {
      get { return _id; }
    }

    public string Name
    {
      get { return _title; }
    }

    public Image NavigationImage
    {
      get { return _normal; }
    }

    public Image SmallNavigationImage
    {
      get { return _small; }
    }
  }

  /// <summary>
  /// Grupa paska nawigacji złożona z podgrup elementów (<see cref="NavigationBarElementGroup"/>)
  /// </summary>
  public class GroupedNavigationBarGroup : NavigationBarGroupBase
  {
    private List<NavigationBarElementGroup> _groups = new List<NavigationBarElementGroup>();

    /// <param name="identifier">Identyfikator położenia grupy</param>
    /// <param name="image">Wizerunek w rozmiarze 24x24</param>
    /// <param name="title">Tytuł grupy</param>
    /// <param name="smallImage">Wizerunek w rozmiarze 16x16</param>
    public GroupedNavigationBarGroup(Guid identifier, Image image, string title, Image smallImage)
      : base(identifier, image, title, smallImage)
    {
    }

    /// <summary>Podgrupy elementów w kolejności dodania</summary>
    public IEnumerable<NavigationBarElementGroup> ElementGroups
    {
      get { return _groups; }
    }

    /// <summary>Dodaje podgrupę elementów na koniec grupy</summary>
    public void AddElementGroup(NavigationBarElementGroup elementGroup)
    {
      _groups.Add(elementGroup);
    }
  }

  /// <summary>
  /// Grupa paska nawigacji będąca listą elementów (<see cref="NavigationBarElement"/>)
  /// </summary>
  public class ListNavigationBarGroup : NavigationBarGroupBase
  {
    private List<NavigationBarElement> _elements = new List<NavigationBarElement>();

    /// <param name="identifier">Identyfikator położenia grupy</param>
    /// <param name="image">Wizerunek w rozmiarze 24x24</param>
    /// <param name="title">Tytuł grupy</param>
    /// <param name="smallImage">Wizerunek w rozmiarze 16x16</param>
    public ListNavigationBarGroup(Guid identifier, Image image, string title, Image smallImage)
      : base(identifier, image, title, smallImage)
    {
    }

    /// <summary>Elementy grupy w kolejności wyświetlania</summary>
    public IEnumerable<NavigationBarElement> Elements
    {
      get { return _elements; }
    }

    /// <summary>Wstawia element na podanej pozycji listy</summary>
    public void InsertElement(int index, NavigationBarElement element)
    {
      _elements.Insert(index, element);
    }
  }

  /// <summary>
  /// Podgrupa elementów (z nagłówkiem) grupy <see cref="GroupedNavigationBarGroup"/>
  /// </summary>
  public class NavigationBarElementGroup
  {
    private Guid _id;
    private string _title;

    /// <param name="identifier">Identyfikator położenia podgrupy</param>
    /// <param name="title">Nagłówek podgrupy</param>
    public NavigationBarElementGroup(Guid identifier, string title)
    {
      _id = identifier;
      _title = title;
    }

    public Guid Identifier
    {
      get { return _id; }
    }

    public string Name
    {
      get { return _title; }
    }
  }

  /// <summary>
  /// Element paska nawigacji; przy wyborze wywołuje procedurę <see cref="Param6"/>
  /// </summary>
  public class NavigationBarElement
  {
    private Image _normal;
    private string _title;
    private string _helpKey;
    private bool _enabled;
    private ApplicationFuncionality? _functionality;

    /// <param name="standardImage">Wizerunek elementu</param>
    /// <param name="title">Etykieta elementu</param>
    /// <param name="helpKeyWord">Słowo kluczowe pomocy kontekstowej</param>
    /// <param name="enabled">Czy element jest dostępny</param>
    /// <param name="functionality">Funkcjonalność wymagana do wyboru elementu; null - bez wymagań</param>
    public NavigationBarElement(Image standardImage, string title, string helpKeyWord, bool enabled, ApplicationFuncionality? functionality)
    {
      _normal = standardImage;
      _title = title;
      _helpKey = helpKeyWord;
      _enabled = enabled;
      _functionality = functionality;
    }

    public Image StandardImage
    {
      get { return _normal; }
    }

    public string Title
    {
      get { return _title; }
    }

    public string HelpKeyWord
    {
      get { return _helpKey; }
    }

    public bool Enabled
    {
      get { return _enabled; }
    }

    public ApplicationFuncionality? Functionality
    {
      get { return _functionality; }
    }

    /// <summary>Procedura wykonywana przy wyborze elementu</summary>
    public ReturnEventHandler<bool> Param6 { get; set; }

    /// <summary>Wybór elementu: wywołuje <see cref="Param6"/>; false, gdy nie ma procedury lub element jest niedostępny</summary>
    public bool Perform()
    {
      if (!_enabled || Param6 == null)
        return false;
      return Param6();
    }
  }

  /// <summary>
  /// Link w nawigacji <see cref="Controls.LinkNavigation"/>
  /// </summary>
  public interface ILinkElement
  {
    /// <summary>Tekst linku</summary>
    string Name { get; }

    /// <summary>Wykonuje akcję linku</summary>
    void Perform();
  }
}
