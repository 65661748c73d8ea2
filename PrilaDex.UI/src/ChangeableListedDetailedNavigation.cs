using System;
using System.Drawing;

namespace PrilaDex.UI
{
  /// <summary>
  /// Usługa definiująca grupę nawigacji typu <see cref="Controls.ListedDetailedElementTypeTree"/> bez grup predefiniowanych
  /// </summary>
  public class ChangeableListedDetailedNavigation : ListedDetailedNavigation
  {
    /// <summary>
    /// Tworzy nową instancję klasy <see cref="ChangeableListedDetailedNavigation"/>
    /// </summary>
    /// <param name="identifier">Identyfikator grupy</param>
    /// <param name="title">Tytuł grupy</param>
    /// <param name="helpKey">Słowo kluczowe pomocy kontekstowej</param>
    /// <param name="image">Wizerunek w rozmiarze 24x24</param>
    /// <param name="smallImage">Wizerunek w rozmiarze 16x16</param>
    /// <param name="performDataLoadDuringRefreshHandler">Metoda wywoływana przed inicjacją nawigacji</param>
    public ChangeableListedDetailedNavigation(
        Guid identifier, string title, string helpKey, Image image, Image smallImage, NotifyEventHandler performDataLoadDuringRefreshHandler)
        : base(identifier, title, helpKey, image, smallImage, performDataLoadDuringRefreshHandler)
    {
    }

    /// <summary>
    /// Dodaje element nawigacji do grupy nawigacji. W przypadku <see cref="ChangeableListedDetailedNavigation"/> element dodawany jest do tych zmiennych.
    /// </summary>
    /// <param name="element">Element definiujący pojedynczą postać nawigacji</param>
    public void AddChangeableElement(INavigationElement element)
    {
      // The element is ignored until FinishInitialization has created the changeable map, and also
      // when the user lacks its functionality.
      this._AddChangeableElement(element);
    }
  }//public class ChangeableListedDetailedNavigation : ListedDetailedNavigation
}//namespace PrilaDex.UI
