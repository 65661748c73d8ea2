using System;
using System.Drawing;

namespace PrilaDex.UI
{
  /// <summary>
  /// Usługa definiująca grupę nawigacji typu <see cref="Controls.ListedDetailedElementTypeTree"/> bez grup predefiniowanych
  /// </summary>
  public class FixedListedDetailedNavigation : ListedDetailedNavigation
  {
    /// <summary>
    /// Tworzy nową instancję klasy <see cref="FixedListedDetailedNavigation"/>
    /// </summary>
    /// <param name="identifier">Identyfikator grupy</param>
    /// <param name="title">Tytuł grupy</param>
    /// <param name="helpKey">Słowo kluczowe pomocy kontekstowej</param>
    /// <param name="image">Wizerunek w rozmiarze 24x24</param>
    /// <param name="smallImage">Wizerunek w rozmiarze 16x16</param>
    public FixedListedDetailedNavigation(
        Guid identifier, string title, string helpKey, Image image, Image smallImage)
        : base(identifier, title, helpKey, image, smallImage)
    {
    }
  }//public class FixedListedDetailedNavigation : ListedDetailedNavigation
}//namespace PrilaDex.UI
