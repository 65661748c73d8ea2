using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs;

namespace PrilaDex.UI
{
  /// <summary>
  /// Funkcjonalność aplikacji, od której uprawnienia zależy dostęp (np. do grupy nawigacji);
  /// wartością jest identyfikator uprawnienia.
  /// </summary>
  public struct ApplicationFuncionality
  {
    /// <summary>Banki (rachunki bankowe, e-Przelewy)</summary>
    public static readonly ApplicationFuncionality Banks = new ApplicationFuncionality(new Guid("bb3a47dd-85bf-4647-8c34-5adf0fa74d59"));

    private readonly Guid _identifier;

    public ApplicationFuncionality(Guid identifier)
    {
      _identifier = identifier;
    }

    public static implicit operator Guid(ApplicationFuncionality functionality)
    {
      return functionality._identifier;
    }
  }

  /// <summary>
  /// Element grupy nawigacji: lista (albo inna kontrolka) pokazywana po wybraniu elementu
  /// </summary>
  public interface INavigationElement
  {
    /// <summary>Identyfikator grupy, do której należy</summary>
    Guid ParentIdentifier { get; }

    /// <summary>Identyfikator elementu w grupie</summary>
    Guid ChildIdentifier { get; }

    /// <summary>Typ elementów listy</summary>
    IListedDetailedElementType ConnectedType { get; }

    /// <summary>Kontrolka pokazywana dla elementu</summary>
    System.Windows.Forms.Control ListControl { get; }

    /// <summary>Funkcjonalność, której uprawnienie jest wymagane; null - bez wymagań</summary>
    ApplicationFuncionality? Functionality { get; }

    void Refresh();

    void SetNavigationPoint(string navigationLabelExtension, List<IListedDetailedElementFeatureGroupValue> filters);
  }

  /// <summary>
  /// Szczegóły elementu nawigacji: element połączony i procedura tworząca jego szczegóły
  /// </summary>
  public interface INavigationDetails<T>
  {
    T ConnectedElement { get; }

    PrilaDex.UI.Controls.GetDetailedControlHandler GetDetailsControl { get; }
  }

  /// <summary>
  /// Grupa nawigacji (pasek z elementami)
  /// </summary>
  public interface INavigationGroup
  {
    Guid Identifier { get; }
    string Name { get; }
    string HelpKeyWord { get; }
    System.Drawing.Image NavigationImage { get; }
    System.Drawing.Image SmallNavigationImage { get; }

    /// <summary>Kontrolka grupy w panelu nawigacji</summary>
    System.Windows.Forms.Control NavigationControl { get; }

    /// <summary>Funkcjonalność, której uprawnienie jest wymagane; null - bez wymagań</summary>
    ApplicationFuncionality? Functionality { get; }

    /// <summary>Kontrolka bieżącego elementu (lista)</summary>
    System.Windows.Forms.Control ProvideListControl();

    /// <summary>Typ elementów bieżącej listy</summary>
    IListedDetailedElementType ProvideElementType();

    void AddElement(INavigationElement element);

    /// <summary>Kończy budowę grupy przed dodaniem jej do nawigacji</summary>
    void FinishInitialization();

    /// <summary>Wybór grupy</summary>
    void Perform();

    void Refresh();

    IResult SetNavigationPoint(Guid navigationElementIdentifier, string navigationLabelExtension, List<IListedDetailedElementFeatureGroupValue> filters);

    /// <summary>Przed zmianą wyboru w grupie (można ją anulować)</summary>
    event NotifyEventHandler<System.ComponentModel.CancelEventArgs> Selecting;

    /// <summary>Po zmianie wyboru w grupie</summary>
    event NotifyEventHandler Selected;
  }

  /// <summary>
  /// Nawigacja okna głównego
  /// </summary>
  public interface INavigationManager
  {
    void ClearNavigation();

    IResult AddNavigationGroup(INavigationGroup group);

    IResult SetNavigationPoint(Guid navigationGroupIdentifier, Guid navigationElementIdentifier, string navigationLabelExtension, List<IListedDetailedElementFeatureGroupValue> filters);
  }

  /// <summary>
  /// Miejsce pozycji paska stanu
  /// </summary>
  public enum Position
  {
    /// <summary>We własnym panelu (zarejestrowanym pod identyfikatorem pozycji)</summary>
    PositionPanel,
    /// <summary>W środkowym panelu</summary>
    PositionCenter
  }

  /// <summary>
  /// Pozycja paska stanu
  /// </summary>
  public class StatusItem
  {
    public string ID { get; set; }
    public Position Position { get; set; }
    public string Label { get; set; }
    public System.Drawing.Image Image { get; set; }
    public string Tip { get; set; }
    public EventHandler CallBack { get; set; }
  }

  /// <summary>
  /// Panel paska stanu zarezerwowany dla pozycji o identyfikatorze <see cref="StatusItemID"/>
  /// </summary>
  public class StatusPanelSettings
  {
    public StatusPanelSettings(int width)
    {
      Width = width;
      TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      BorderStyle = System.Windows.Forms.Border3DStyle.Flat;
      BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.None;
    }

    public string StatusItemID { get; set; }
    public int Width { get; set; }
    public System.Drawing.ContentAlignment TextAlign { get; set; }
    public System.Windows.Forms.Border3DStyle BorderStyle { get; set; }
    public System.Windows.Forms.ToolStripStatusLabelBorderSides BorderSides { get; set; }
  }

  /// <summary>
  /// Start aplikacji: miejsce, w którym okno główne podaje odbiorców pozycji paska stanu
  /// </summary>
  public static class ApplicationStarter
  {
    private static NotifyEventHandler<List<StatusItem>, bool> _statusSet;
    private static NotifyEventHandler<string> _space;

    /// <summary>Odbiorca nowych (albo czyszczonych) pozycji paska stanu</summary>
    public static IResult RegisterStatusSetNotifier(NotifyEventHandler<List<StatusItem>, bool> notifier)
    {
      _statusSet = notifier;
      return new CResult("ApplicationStarter.RegisterStatusSetNotifier");
    }

    /// <summary>Odbiorca rezerwacji miejsca (panelu) na pasku stanu</summary>
    public static IResult RegisterSpaceNotifier(NotifyEventHandler<string> notifier)
    {
      _space = notifier;
      return new CResult("ApplicationStarter.RegisterSpaceNotifier");
    }
  }
}
