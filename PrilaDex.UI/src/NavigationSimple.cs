using System.Drawing;
using System.Threading.Tasks;
using PrilaDex.UI;

namespace PrilaDex.Interfaces
{
  /// <summary>
  /// Element nawigacji w drzewie typów, którego typ listy powstaje dopiero na żądanie
  /// </summary>
  public interface INavigationSimpleElement : INavigationElement
  {
    /// <summary>Tekst węzła</summary>
    string Text { get; set; }

    /// <summary>Obrazek węzła</summary>
    Image Image { get; set; }

    /// <summary>Zestaw filtrów listy elementu; null - bez filtrów</summary>
    IListedDetailedElementFeatureFilterSet Filter { get; }
  }
}

namespace PrilaDex.UI
{
  /// <summary>
  /// Procedura podająca typ listy (z procedurą tworzenia szczegółów) dla elementu nawigacji na żądanie
  /// </summary>
  public delegate ListedDetailedElementsSimpleType GetListedDetailedElementTypeFromSimple();

  /// <summary>
  /// Zadania pomocnicze
  /// </summary>
  public static class Extensions
  {
    /// <summary>Zadanie kończące się po podanym czasie (ms)</summary>
    public static Task TaskDelay(int milliseconds)
    {
      return Task.Delay(milliseconds);
    }
  }
}
